/*
 * Runs a keyword search over files on a background worker. It collects the files under the search
 * directory and opens each one in turn through WordApi. It matches the key against each paragraph
 * string and each shape value, and stores the hits in a SearchResults object. Progress goes out
 * through the shared ProgressStatus after the file count is known and before each opened file is
 * searched. Cancellation is checked before each file and before each search phase.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;

using info.valdarix.Common.api;
using info.valdarix.Common.data;
using info.valdarix.DraroTec.data;
using ProgressStatus = info.valdarix.Common.data.ProgressStatus;
using ShapeData = info.valdarix.Common.data.ShapeData;

namespace info.valdarix.DraroTec.api
{
    public class SearchWord : BgWorker
    {
        /// <summary>
        /// Holds the results of the last run: partial results if the run was cancelled, and null if
        /// it failed with an exception.
        /// </summary>
        public SearchResults results;

        public SearchWord() : base()
        {
            Init();
            // e.Argument in DoWork is cast to SearchOpt, so the worker must be started with a
            // SearchOpt argument.
            bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork);
            bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted);
            bgWorker.ProgressChanged += new ProgressChangedEventHandler(bgWorker_ProgressChanged);
        }

        //
        // 本処理
        //
        public override void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            //
            // 進捗
            //
            ProgressStatus prog = ProgressStatus.Instance();

            //
            // 検索条件
            //
            SearchOpt opt = (SearchOpt)e.Argument;
            // The pattern is built once per run and reused for every text; when IsRegex is false
            // it stays null and IsSearch uses a plain substring test.
            System.Text.RegularExpressions.Regex cRegex = null;
            if (opt.IsRegex)
            {
                // This runs before the try block, so a bad pattern throws before any application
                // is opened.
                cRegex = new System.Text.RegularExpressions.Regex(opt.SearchKey);
            }

            //
            // 対象ファイルを取得
            //
            string[] files = GarlariaUtil.GetFilesMostDeep(
                opt.SearchDir, opt.GetSearchDirList(), opt.IsSubDir);
            // The number of files found is the 100% mark for GetParcent.
            prog.MaxCnt = files.Length;
            bgWorker.ReportProgress(prog.GetParcent(), prog);
            // Only the lists for the chosen targets exist, and the searches below fill only those
            // lists.
            results = new SearchResults(opt);

            WordApi wdApi = new WordApi();
            // One running number for all hits across both phases and all files: two paragraph hits
            // and then one shape hit are numbered 1, 2 and 3.
            int iRes = 0;
            try
            {
                // The application is opened once for the whole run, and the finally block closes
                // it on completion, cancellation or error.
                wdApi.OpenApplication();
                prog.NowCnt = 0;
                foreach (string file in files)
                {
                    // The count rises before the cancel check and the open, so a file that fails
                    // to open still moves the percentage forward.
                    prog.NowCnt++;
                    if (bgWorker.CancellationPending == true)
                    {
                        LogUtil.Trace("Cancel1");
                        e.Cancel = true;
                        return;
                    }
                    int nopen = wdApi.OpenWord(file);
                    // A negative result from OpenWord skips the file without reporting progress or
                    // calling CloseWord.
                    if (nopen >= 0)
                    {
                        prog.SetFileName(file);
                        bgWorker.ReportProgress(prog.GetParcent(), prog);
                        if (opt.Target.IsText == true)
                        {
                            List<string> slines = wdApi.GetString();
                            // With no paragraph text and no shape target, the file is closed and
                            // skipped; with a shape target, its shapes are still searched below.
                            if ((slines == null || slines.Count == 0) && opt.Target.IsShape == false)
                            {
                                wdApi.CloseWord();
                                continue;
                            }
                            if (bgWorker.CancellationPending == true)
                            {
                                LogUtil.Trace("Cancel1");
                                e.Cancel = true;
                                // The open document is closed before returning; the finally block
                                // then closes the application.
                                wdApi.CloseWord();
                                return;
                            }
                            //
                            // 段落での検索
                            //
                            for (int t = 0; t < slines.Count; t++)
                            {
                                string sValue = slines[t];
                                if (IsSearch(sValue, opt, cRegex))
                                {
                                    results.ResultsText.Add(
                                        new SearchResultData(++iRes, file, (t + 1).ToString(), sValue));
                                }
                            }
                        }
                        if (opt.Target.IsShape == true)
                        {
                            //
                            // 図形での検索
                            //
                            ShapeDataList sdlist = wdApi.GetShapeDataList();
                            // With no shapes, the file is closed here and the loop moves on, so
                            // the CloseWord after this block is not reached for it.
                            if (sdlist.shapeList == null || sdlist.shapeList.Count == 0)
                            {
                                wdApi.CloseWord();
                                continue;
                            }
                            if (bgWorker.CancellationPending == true)
                            {
                                LogUtil.Trace("Cancel1");
                                e.Cancel = true;
                                wdApi.CloseWord();
                                return;
                            }
                            foreach (ShapeData sd in sdlist.shapeList)
                            {
                                if (IsSearch(sd.Value, opt, cRegex))
                                {
                                    // Shape hits also record the shape name and its group parent
                                    // name, which is empty or null for ungrouped shapes.
                                    results.ResultsShape.Add(
                                        new SearchResultData(++iRes, file, sd.Name, sd.Value, sd.GrpParentName));
                                }
                            }
                        }
                        wdApi.CloseWord();
                    }
                }
            }
            catch (Exception excp)
            {
                // Results are discarded and the error is rethrown, so the worker's completion
                // handler receives it.
                LogUtil.Error(excp.Message);
                // A failed search shows no results, not the part found before the error.
                results = null;
                throw excp;
            }
            finally
            {
                wdApi.CloseApplication();
            }
        }

        /// <summary>
        /// Decides whether one text contains the key. Without regex and with case matching off,
        /// both text and key are lowercased: key "Abc" and text "xABCx" become "abc" and "xabcx",
        /// found at index 2, so true.
        /// </summary>
        private bool IsSearch(string sText, SearchOpt opt, System.Text.RegularExpressions.Regex cRegex)
        {
            string sKey = opt.SearchKey;
            // In regex mode the text is never lowercased, so case handling rests on the pattern
            // itself.
            if (opt.IsUpperAndLower == false && opt.IsRegex == false)
            {
                sText = sText.ToLower();
                sKey = opt.SearchKey.ToLower();
            }
            if (opt.IsRegex)
            {
                System.Text.RegularExpressions.Match result = cRegex.Match(sText);
                if (result.Success)
                {
                    return true;
                }
            }
            else
            {
                if (sText.IndexOf(sKey) >= 0)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
