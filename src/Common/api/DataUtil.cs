/*
 * Converts sheet positions and blocks of cell values into Excel-style forms. GetExcelRange builds
 * an A1-style range string from a start cell and counts, using GetExcelLines to turn a zero-based
 * column index into column letters. One TrimingData overload cuts a 1-based array down to its used
 * part by scanning for the last non-empty row and column. The other takes a block from a flat
 * row-major list. IsSameData compares two arrays cell by cell as text.
 */
using System;
using System.Collections.Generic;
using info.valdarix.Common.data;

namespace info.valdarix.Common.api
{
    public class DataUtil
    {
        /// <summary>
        /// 水色シリーズのExcel範囲を取得します。
        /// </summary>
        /// <param name="excelSheetData">Excelデータ</param>
        /// <returns></returns>
        public string GetExcelRange(ExcelSheetData excelSheetData)
        {
            // Only when both counts are zero is the range shown as "-:-"; a single zero count
            // still builds a range.
            if (excelSheetData.rowCnt == 0 && excelSheetData.lineCnt == 0)
            {
                return "-:-";
            }

            // 開始セル
            string startRange = GetExcelLines(excelSheetData.startLine - 1)
                              + excelSheetData.startRow;

            // 終了セル
            string endRange = GetExcelLines(excelSheetData.startLine - 1 + excelSheetData.lineCnt - 1)
                            + (excelSheetData.startRow + excelSheetData.rowCnt - 1);

            // startLine and startRow are 1-based. With startLine 2, startRow 3, lineCnt 3 and
            // rowCnt 4, the start is GetExcelLines(1) + 3 = "B3" and the end is GetExcelLines(3) +
            // 6 = "D6", giving "B3:D6".
            return startRange + ":" + endRange;
        }

        /// <summary>
        /// Excelシート位置を返します。（MS Excelの場合）
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        public static string GetExcelLines(int line)
        {
            string ret = string.Empty;
            if (line < 702)
            {
                int firstLetter = 0;
                int secondLetter = 0;

                // Indexes below 702 need at most two letters, and the first letter is offset by
                // one because a single letter has no prefix. 25 gives "Z", 27 gives firstLetter 1
                // and secondLetter 1, so "AB", and 701 gives "ZZ".
                firstLetter = line / 26;
                secondLetter = line % 26;
                if (firstLetter != 0)
                {
                    ret += (Char)(65 + firstLetter - 1);
                }
                ret += (Char)(65 + secondLetter);
            }
            else
            {
                int firstLetter = 0;
                int lastTwoLetters = 0;
                int secondLetter = 0;
                int thirdLetter = 0;

                // From 702 on, 26 is subtracted so that the names after the single letters fall
                // into blocks of 676. For example, 702 gives firstLetter 1 and lastTwoLetters 0,
                // so "AAA".
                firstLetter = (line - 26) / 676;
                lastTwoLetters = (line - 26) % 676;
                secondLetter = lastTwoLetters / 26;
                thirdLetter = lastTwoLetters % 26;
                if (firstLetter != 0)
                {
                    ret += (Char)(65 + firstLetter - 1);
                }
                if (firstLetter != 0 || secondLetter != 0)
                {
                    if (firstLetter == 0)
                    {
                        ret += (Char)(65 + secondLetter - 1);
                    }
                    else
                    {
                        ret += (Char)(65 + secondLetter);
                    }
                }
                ret += (Char)(65 + thirdLetter);
            }

            return ret;
        }

        /// <summary>
        /// データの縦横実データ部分を求めて切り取る
        /// </summary>
        /// <param name="data">オリジナルデータ</param>
        /// <returns>実データ部分</returns>
        public object[,] TrimingData(object[,] data)
        {
            if (data == null)
            {
                return null;
            }

            // The bounds are read from the array, but the copy below writes data[i, j] to wk[i -
            // 1, j - 1]. The array must therefore start at index 1 in both dimensions, as Excel
            // range values do.
            int r1 = data.GetLowerBound(0);
            int r2 = data.GetUpperBound(0);
            int l1 = data.GetLowerBound(1);
            int l2 = data.GetUpperBound(1);

            int row = 0;
            // Walks the rows from the bottom and stops at the first row that holds a cell with
            // non-empty text; with 1-based rows, that index is also the count of used rows.
            for (int i = r2; i >= r1; i--)
            {
                for (int j = l1; j <= l2; j++)
                {
                    if (data[i, j] != null && !string.IsNullOrEmpty(data[i, j].ToString()))
                    {
                        row = i;
                        break;
                    }

                }

                if (row != 0)
                {
                    // ブレイク
                    break;
                }
            }

            int line = 0;
            // Runs the same search over the columns from the right, giving the count of used
            // columns.
            for (int i = l2; i >= l1; i--)
            {
                for (int j = r1; j <= r2; j++)
                {
                    if (data[j, i] != null && !string.IsNullOrEmpty(data[j, i].ToString()))
                    {
                        line = i;
                        break;
                    }

                }

                if (line != 0)
                {
                    // ブレイク
                    break;
                }
            }

            // For example, a 1..5 by 1..4 array whose last non-empty row is 3 and last non-empty
            // column is 2 yields a zero-based 3 by 2 copy of its top-left cells.
            object[,] wk = new object[row, line];
            for (int i = r1; i <= row; i++)
            {
                for (int j = l1; j <= line; j++)
                {
                    wk[i - 1, j - 1] = data[i, j];
                }
            }

            return wk;
        }

        /// <summary>
        /// データの縦横実データ部分を求めて切り取る
        /// </summary>
        /// <param name="data">オリジナルデータ</param>
        /// <returns>実データ部分</returns>
        public object[,] TrimingData(List<object> data, int rowCnt, int lineCnt, int validRow, int validLine)
        {
            if (data == null || data.Count == 0)
            {
                return null;
            }

            // data holds rows of lineCnt values each, in row-major order. Only the top-left block
            // of validRow by validLine is copied, so validLine must not exceed lineCnt.
            object[,] wk = new object[validRow, validLine];

            for (int i = 0; i < validRow; i++)
            {
                for (int j = 0; j < validLine; j++)
                {
                    // With lineCnt 5, i 2 and j 1, n is 11, which is the second value of the third
                    // row.
                    int n = i * lineCnt + j;


                    wk[i, j] = data[n];
                }
            }

            return wk;
        }

        /// <summary>
        /// 同じデータ化判定を行います。
        /// </summary>
        /// <param name="data1">オリジナルデータ</param>
        /// <param name="data2">比較用データ</param>
        /// <returns>true:統一データ、false:違うデータ</returns>
        public bool IsSameData(object[,] data1, object[,] data2)
        {
            if (data1 == null && data2 == null)
            {
                return true;
            }
            else if (data1 == null && data2 != null)
            {
                return false;
            }
            else if (data1 != null && data2 == null)
            {
                return false;
            }

            int d1_r1 = data1.GetLowerBound(0);
            int d1_r2 = data1.GetUpperBound(0);
            int d1_l1 = data1.GetLowerBound(1);
            int d1_l2 = data1.GetUpperBound(1);

            int d2_r1 = data2.GetLowerBound(0);
            int d2_r2 = data2.GetUpperBound(0);
            int d2_l1 = data2.GetLowerBound(1);
            int d2_l2 = data2.GetUpperBound(1);

            // Arrays with different bounds are never equal, even when they have the same size.
            if (d1_r1 != d2_r1 || d1_r2 != d2_r2 || d1_l1 != d2_l1 || d1_l2 != d2_l2)
            {
                return false;
            }

            for (int i = d1_r1; i <= d1_r2; i++)
            {
                for (int j = d1_l1; j <= d1_l2; j++)
                {
                    // Cells are compared by ToString, with null treated as empty text, so null
                    // equals "" and the number 1 equals the string "1".
                    string val1 = data1[i, j] != null ? data1[i, j].ToString() : string.Empty;
                    string val2 = data2[i, j] != null ? data2[i, j].ToString() : string.Empty;

                    if (val1 != val2)
                    {
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
