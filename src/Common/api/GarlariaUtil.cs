/*
 * Static helpers that test for a null or empty string, release an object only when it is a COM
 * object, and gather file paths matching a list of search patterns. The file search lists one
 * directory pattern by pattern and drops repeated paths. It then sorts that directory's list and,
 * when asked, recurses into each subdirectory and appends their lists after it.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace info.valdarix.Common.api
{
    public class GarlariaUtil
    {
        //
        // Objectが空かどうかを判別する
        // @param str  Object
        // @return  判別結果(true: Objectがnullの場合、空文字の場合、文字列長が0の場合)
        //
        public static bool IsNullOrWhiteSpace(string str)
        {
            // Returns true only for null or ""; a string of spaces such as " " gives false,
            // because nothing trims the string or checks for whitespace.
            if (String.IsNullOrEmpty(str) || str.Length == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// COMの参照を解放する。COMオブジェクトでなければ解放するものはない。
        /// </summary>
        public static void ReleaseComObject(object o)
        {
            if (System.Runtime.InteropServices.Marshal.IsComObject(o))
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(o);
            }
        }

        //
        // 検索(最深部まで検索)
        //
        public static string[] GetFilesMostDeep(
            string stRootPath, List<string> searchDirList, bool isSubDir)
        {
            List<string> allFils = new List<string>();

            foreach (string s in searchDirList)
            {
                string sSearch = s.Trim();
                // Each entry is trimmed, so a pattern such as " *.doc" in the list still matches.
                foreach (string fil in Directory.GetFiles(stRootPath, sSearch))
                {
                    // Patterns can overlap, for example "*.doc" and "a*" both match "a.doc", so
                    // each path is kept only once per directory.
                    if (allFils.Contains(fil) == false)
                    {
                        allFils.Add(fil);
                    }
                }
            }
            // Only this directory's files are sorted. Files from subdirectories are appended
            // afterwards, so the result runs directory by directory, depth first, rather than in
            // one global order.
            allFils.Sort();

            if (isSubDir == true)
            {
                foreach (string fol in Directory.GetDirectories(stRootPath))
                {
                    // The same patterns and recursion flag go down every level, so with isSubDir
                    // true the whole tree below stRootPath is searched.
                    string[] filsSub = GetFilesMostDeep(fol, searchDirList, isSubDir);
                    if (filsSub != null)
                    {
                        allFils.AddRange(filsSub);
                    }
                }
            }

            string[] allFilsArray = new string[allFils.Count];
            allFils.CopyTo(allFilsArray, 0); //配列にコピー
            return (allFilsArray);
        }
    }
}
