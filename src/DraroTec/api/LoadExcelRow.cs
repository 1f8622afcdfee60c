/*
 * Runs on a background worker and copies each search hit's row from its source workbook into one
 * newly added workbook, reporting progress after every row. DoWork receives the result list as its
 * argument and builds a list of distinct files. For each file it opens the workbook, copies the
 * file's hits in No order, and closes it with a save. The shared ProgressStatus instance carries
 * the counts and current file name with each progress report. The finally block activates and
 * releases the Excel objects whether the run completes, is cancelled, or throws.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using info.valdarix.Common.api;
using info.valdarix.Common.data;
using info.valdarix.DraroTec.data;
using info.valdarix.DraroTec.forms;

namespace info.valdarix.DraroTec.api
{
    public class LoadExcelRow : BgWorker
    {
        //リザルト画面
        private ExcelResultForm resForm;
        //登録件数
        public int ResultCnt { get; set; }

        //コンストラクタ
        public LoadExcelRow(ExcelResultForm resForm)
        {
            Init();
            this.resForm = resForm;
            bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork);
            bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted);
            bgWorker.ProgressChanged += new ProgressChangedEventHandler(bgWorker_ProgressChanged);
        }

        //重い処理をここに書く
        public override void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            //進捗状況管理クラス取得
            ProgressStatus progStatus = ProgressStatus.Instance();
            //引数からリザルトのリスト取得
            List<SearchResultData> result = (List<SearchResultData>)e.Argument;

            //ファイル重複なしリスト
            List<string> files = new List<string>();
            // Keeps each file once, in first-seen order, so a workbook is opened only once however
            // many hits it has.
            foreach (SearchResultData res in result)
            {
                if (!files.Contains(res.FullFileName))
                {
                    files.Add(res.FullFileName);
                }
            }
            //取り込み件数を代入
            progStatus.MaxCnt = result.Count;

            //Excelクラスインスタンス化
            {
                ExcelApi api = new ExcelApi();
                //件数初期化
                ResultCnt = 0;
                // The cancel return and any exception both still pass through the finally cleanup.
                try
                {
                    //Excel起動
                    api.OpenApplication();
                    //新しいExcelファイル作ってそこに取り込み
                    api.NewAddWorkbookForCopyRowData();

                    //進捗取得
                    progStatus.NowCnt = 0;

                    //対象ファイルリスト
                    foreach (string file in files)
                    {
                        //キャンセルリクエストチェック
                        if (bgWorker.CancellationPending)
                        {
                            // Cancellation is checked only between files, so a file already opened
                            // has all of its rows copied before the request is seen.
                            LogUtil.Trace("Cancel1");
                            e.Cancel = true;
                            return;
                        }

                        // Nothing in the loop sets this to true, so each file is closed through
                        // CloseExcelAsSave.
                        bool isUpdateCordinates = false;

                        //ファイル名からExcelオープン
                        api.OpenExcel(file, false);

                        //対象結果リストのうち、該当ファイルのみ取得
                        //Noでソートしておく
                        var bySheet = from res in result
                                      where res.FullFileName == file
                                      orderby res.No
                                      select res;

                        // Rows go out grouped by file in first-seen order and sorted by No within
                        // each file.
                        foreach (SearchResultData res in bySheet)
                        {
                            // NowCnt counts rows across all files against MaxCnt, which is the
                            // total number of hits, not the number of files.
                            progStatus.NowCnt++;
                            progStatus.SetFileName(res.FileName);
                            //行数を取得
                            int rowIdx = Convert.ToInt32(res.Cell_Y);
                            //行のみすべてコピー
                            api.CopyRowData(ResultCnt, res.SheetName, res.Cell_Y);
                            // The count is passed to CopyRowData before it is incremented, so the
                            // first copied row gets 0, the next 1, and so on. After the run it
                            // holds the number of rows copied.
                            ResultCnt++;

                            LogUtil.Debug("ld.No=[" + res.No + "]");

                            //処理が終わるたびにイベントを送信する
                            bgWorker.ReportProgress(progStatus.GetParcent(), progStatus);
                        }

                        //お片付け
                        if (isUpdateCordinates)
                        {
                            api.CloseExcel();
                        }
                        else
                        {
                            api.CloseExcelAsSave();
                        }
                    }//foreach
                }
                finally
                {
                    // Runs on success, cancel or error, so Excel is brought forward and its
                    // objects are released in every case.
                    api.ActiveExcel();
                    api.ReleaseObjectNew();
                    api.ReleaseObject();
                }
            }
        }
    }
}
