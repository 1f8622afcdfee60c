/*
 * Searches workbooks for a key while a progress dialog stays open, and collects the matches into
 * results. The constructor wires the BackgroundWorker events. Load resets the progress status and
 * starts DoWork on a worker thread. DoWork lists the files with GetFilesMostDeep and opens each
 * workbook through XlsApi. It then scans every sheet's cell array with SearchSub (plus
 * SearchSub_Date for serial dates), or scans every sheet's shape texts inline, and reports
 * progress through the shared ProgressStatus. The cancel button asks the worker to stop, and
 * RunWorkerCompleted closes the dialog whether the worker finished, was cancelled or failed.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Diagnostics;
using info.valdarix.DraroTec.api;
using info.valdarix.DraroTec.data;

namespace info.valdarix.DraroTec.forms
{
    /// <summary>
    /// 検索処理中画面です。
    /// </summary>
	public partial class SearchWaitForm : Form
	{
        /// <summary>
        /// Options passed in by the constructor; OnLoad hands them to the worker as its argument,
        /// and DoWork reads them from there rather than from this field.
        /// </summary>
        SearchOpt SearchOpt;

        /// <summary>
        /// Built fresh by DoWork after the file list is made. It holds the matches found so far if
        /// the search is cancelled, and is set to null by RunWorkerCompleted when the worker fails.
        /// </summary>
        public List<SearchResultData> results;

        // 2010/02/23 時分秒検索用に基準日付を定義 ADD START
        DateTime BaseDate = new DateTime(1899, 12, 30, 0, 0, 0);
        // 2010/02/23 時分秒検索用に基準日付を定義 ADD END

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SearchWaitForm(SearchOpt arg)
		{
			//
			// デザイナ サポートに必要です。
			//
			InitializeComponent();
			
			// The search starts only from Load, so the worker never runs before the dialog is
			// shown.
			this.Load += new EventHandler(OnLoad);
			// DoWork runs on a pool thread. The completed and progress handlers are raised through
			// the worker on the thread that started it, here the UI thread, so they may touch the
			// labels.
			this.backgroundWorker1.DoWork += new DoWorkEventHandler(DoWork);
			this.backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RunWorkerCompleted);
			this.backgroundWorker1.ProgressChanged += new ProgressChangedEventHandler(ProgressChanged);

            // Kept so OnLoad can pass it to RunWorkerAsync.
            SearchOpt = arg;
		}

        /// <summary>
        /// BackgroundWorkerのメイン処理から呼ばれる進捗表示内容の変更をするメソッドです。
        /// </summary>
        private void ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // DoWork passes the ProgressStatus object itself as UserState, so the labels show
            // whatever that object holds at the moment this handler runs.
            ProgressStatus status = (ProgressStatus)e.UserState;
            this.lblMsg1.Text = status.GetMessage1();
            this.lblMsg2.Text = status.GetMessage2();
        }

		private void OnLoad(Object sender, EventArgs e) {
			// DoWork and the cancel button obtain their status the same way, through
			// ProgressStatus.Instance.
			ProgressStatus status = ProgressStatus.Instance();
 			status.SetStart();
			this.lblMsg1.Text = status.GetMessage1();
			this.lblMsg2.Text = status.GetMessage2();
			// The options go in as the worker argument, and DoWork reads them back from
			// e.Argument.
			backgroundWorker1.RunWorkerAsync(this.SearchOpt);
		}

        /// <summary>
        /// メイン処理です。
        /// </summary>
        private void DoWork(object sender, DoWorkEventArgs e)
        {
            ProgressStatus status = ProgressStatus.Instance();
            // Regex r stays null unless IsRegex is set; the regex branches below use r only in
            // that case.
            SearchOpt searchOpt = (SearchOpt)e.Argument;
            Regex r = null;

            // The pattern is built once per run and reused for every cell and shape. Without
            // IsUpperAndLower it ignores case, like the plain search.
            if (searchOpt.IsRegex)
            {
                r = new Regex(searchOpt.SearchKey, searchOpt.IsUpperAndLower ? RegexOptions.None : RegexOptions.IgnoreCase);
            }
            // The whole file list is gathered before Excel is opened, so its length can set the
            // progress maximum.
            string[] files = GetFilesMostDeep(searchOpt.SearchDir, searchOpt);
            status.MaxCnt = files.Length;
            backgroundWorker1.ReportProgress(status.GetParcent(), status);

            results = new List<SearchResultData>();
            XlsApi api = new XlsApi();

            // Numbers matches across all files; pre-increment makes the first result 1.
            int seqNo = 0;
            try
            {
                // Opened inside try so the finally block closes the Excel application on success,
                // cancel and error.
                api.OpenExcelApplication();
                status.NowCnt = 0;
                foreach (string file in files)
                {
                    // Counted before the cancel check, so progress counts the file being started.
                    status.NowCnt++;
                    if (this.backgroundWorker1.CancellationPending)
                    {
                        LogUtil.Trace("Cancel1");
                        e.Cancel = true;
                        return;
                    }
                    // Returns the sheet count; a negative value skips the file entirely, with no
                    // progress report and no CloseExcel call for it.
                    int cnt = api.OpenExcel(file, true);
                    if (cnt >= 0)
                    {
                        status.SetFileName(file);
                        this.backgroundWorker1.ReportProgress(status.GetParcent(), status);

                        for (int idx = 0; idx < cnt; idx++)
                        {
                            // The target picks one mode for the whole run: cell values or shape
                            // texts, never both.
                            if (!searchOpt.Target.IsShape)
                            {
                                // ワークシート
                                ExcelSheetData sheet = api.GetSheetData(idx, "false", null);
                                // Sheets with no data array are skipped without a cancel check.
                                if (sheet != null && sheet.rngData != null)
                                {
                                    // Cancellation is polled per file and per sheet, so a sheet
                                    // already being scanned is finished first; the open workbook
                                    // is closed here, and the application in finally.
                                    if (this.backgroundWorker1.CancellationPending)
                                    {
                                        LogUtil.Trace("Cancel1");
                                        e.Cancel = true;
                                        api.CloseExcel();
                                        return;
                                    }
                                    // Bounds are read from the array itself, so any base works;
                                    // the first dimension is rows and the second columns, and
                                    // SearchSub receives the column before the row.
                                    int maxRow = sheet.rngData.GetLowerBound(0);
                                    int maxRowEnd = sheet.rngData.GetUpperBound(0);
                                    int maxCol = sheet.rngData.GetLowerBound(1);
                                    int maxColEnd = sheet.rngData.GetUpperBound(1);
                                    for (int r1 = maxRow; r1 <= maxRowEnd; r1++)
                                    {
                                        for (int r2 = maxCol; r2 <= maxColEnd; r2++)
                                        {
                                            string val = SearchSub(sheet.rngData[r1, r2], searchOpt, r, api, sheet.Index, r2, r1);
                                            if (val != null)
                                            {
                                                // 2010/02/23 時分秒検索が正しく動作しない不具合を修正 MOD START
                                                if (searchOpt.SearchType == DraroTecConst.SEARCH_TYPE.DATE && sheet.rngData[r1, r2].GetType() == typeof(double))
                                                {
                                                    // For a numeric cell under a date search, SearchSub
                                                    // already matched the serial's components. The
                                                    // returned cell text must also contain each
                                                    // requested component to be kept.
                                                    if (SearchSub_Date(val, searchOpt))
                                                    {
                                                        results.Add(new SearchResultData(++seqNo, file, sheet.Name, r2, r1, val));
                                                    }
                                                }
                                                else
                                                {
                                                    // String, number and DateTime matches are recorded
                                                    // as soon as SearchSub returns text.
                                                    results.Add(new SearchResultData(++seqNo, file, sheet.Name, r2, r1, val));
                                                }
                                                // 2010/02/23 時分秒検索が正しく動作しない不具合を修正 MOD END
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // シェイプ
                                ExcelSheetShapeData sheet = api.GetSheetShapeData(idx);
                                if (sheet != null && sheet.shapeList != null)
                                {
                                    if (this.backgroundWorker1.CancellationPending)
                                    {
                                        LogUtil.Trace("Cancel1");
                                        e.Cancel = true;
                                        api.CloseExcel();
                                        return;
                                    }
                                    // The loop index i is recorded in the result as the shape's
                                    // position in the sheet's list.
                                    for (int i = 0; i < sheet.shapeList.Count; i++)
                                    {
                                        ShapeData shape = sheet.shapeList[i];
                                        string targetVal = shape.Value;
                                        string srcVal = targetVal;
                                        string searchKey = searchOpt.SearchKey;

                                        // The plain and equality matches compare lower-cased
                                        // copies; the stored result keeps the original
                                        // shape.Value.
                                        if (!searchOpt.IsUpperAndLower)
                                        {
                                            srcVal = targetVal.ToLower();
                                            searchKey = searchOpt.SearchKey.ToLower();
                                        }

                                        if (searchOpt.IsRegex)
                                        {
                                            // srcVal is lower-cased when IsUpperAndLower is
                                            // false, and the pattern then ignores case.
                                            Match m = r.Match(srcVal);
                                            if (m.Success)
                                            {
                                                results.Add(new SearchResultData(++seqNo, file, sheet.Name, i, shape.Name, shape.Value, shape.GrpParentName));
                                            }

                                        }
                                        else if (searchOpt.IsCellEq)
                                        {
                                            // Equality mode needs the whole shape text to equal
                                            // the key after any lower-casing.
                                            if (srcVal == searchKey)
                                            {
                                                results.Add(new SearchResultData(++seqNo, file, sheet.Name, i, shape.Name, shape.Value, shape.GrpParentName));
                                            }
                                        }
                                        else
                                        {
                                            // Substring mode; with an empty key IndexOf returns 0,
                                            // so every shape matches.
                                            if (srcVal.IndexOf(searchKey) >= 0)
                                            {
                                                results.Add(new SearchResultData(++seqNo, file, sheet.Name, i, shape.Name, shape.Value, shape.GrpParentName));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Closed once per opened workbook, after all of its sheets.
                        api.CloseExcel();
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged before RunWorkerCompleted reports it.
                LogUtil.Error(ex.Message);
                // The exception goes on to RunWorkerCompleted, which shows it and closes the form.
                throw ex;
            }
            finally
            {
                // Runs even after a cancel return or a rethrow.
                api.CloseExcelApplication();
            }
        }

        /// <summary>
        /// 紐付け対象を検索します。
        /// </summary>
        private string SearchSub(Object val, SearchOpt searchOpt, Regex r, XlsApi api, int sheetIdx, int colIdx, int rowIdx)
        {
            // Text search applies only to non-null values; null cells fall through and return null
            // at the end.
            if (val != null && searchOpt.SearchType == DraroTecConst.SEARCH_TYPE.STRING)
            {
                // Up to two passes. Pass 0 tests the raw value's ToString. Pass 1 runs only when
                // IsGetText is set and the value is a Double, and then tests the text GetCellData
                // returns. Any other value stops after pass 0.
                for (int type = 0; type < 2; type++)
                {
                    string v = null;
                    if (type == 0)
                    {
                        v = val.ToString();
                    }
                    else
                    {
                        if (searchOpt.IsGetText && type == 1 && val.GetType() == typeof(Double))
                        {
                            v = api.GetCellData(sheetIdx, colIdx, rowIdx);
                        }
                        else
                        {
                            break;
                        }
                    }

                    // Lower-cases both sides when case is ignored, so "ABC" and key "abc" match.
                    string srcVal = v;
                    string searchKey = searchOpt.SearchKey;
                    if (!searchOpt.IsUpperAndLower)
                    {
                        srcVal = v.ToLower();
                        searchKey = searchOpt.SearchKey.ToLower();
                    }

                    if (searchOpt.IsRegex)
                    {
                        Match m = r.Match(srcVal);
                        if (m.Success)
                        {
                            // A pass-0 hit returns the text from GetCellData; a pass-1 hit returns
                            // v, which already holds that text.
                            if (type != 1)
                            {
                                return api.GetCellData(sheetIdx, colIdx, rowIdx);
                            }
                            else
                            {
                                return v;
                            }
                        }
                    }
                    else if (searchOpt.IsCellEq)
                    {
                        if (srcVal == searchKey)
                        {
                            if (type != 1)
                            {
                                return api.GetCellData(sheetIdx, colIdx, rowIdx);
                            }
                            else
                            {
                                return v;
                            }
                        }
                    }
                    else
                    {
                        // Substring match; an empty key matches any non-null cell because IndexOf
                        // of an empty string is 0.
                        if (srcVal.IndexOf(searchKey) >= 0)
                        {
                            if (type != 1)
                            {
                                return api.GetCellData(sheetIdx, colIdx, rowIdx);
                            }
                            else
                            {
                                return v;
                            }
                        }
                    }
                }
            }
            // Exact double equality. A key of 3 matches a cell holding 3.0 but not 3.0000001, and
            // only Double values qualify.
            if (val != null && searchOpt.SearchType == DraroTecConst.SEARCH_TYPE.NUMBER && val.GetType() == typeof(Double) && (searchOpt.SearchKeyNum == (Double)val))
            {
                return api.GetCellData(sheetIdx, colIdx, rowIdx);
            }
            // Each component the user set must be equal to be a hit. Components left null are
            // ignored, and when all six are null nothing matches.
            if (searchOpt.SearchType == DraroTecConst.SEARCH_TYPE.DATE)
            {
                // 2010/02/23 時分秒検索が正しく動作しない不具合を修正 ADD START
                // 年違い
                // 月違い
                // 日違い
                // 時違い
                if (val != null && val.GetType() == typeof(DateTime))
                {
                    // DateTime cell values are split into their own year to second fields.
                    DateTime dt = (DateTime)val;
                    int year = dt.Year;
                    int month = dt.Month;
                    int date = dt.Day;
                    int hour = dt.Hour;
                    int min = dt.Minute;
                    int sec = dt.Second;
                    if (searchOpt.SearchYear == null & searchOpt.SearchMonth == null & searchOpt.SearchDate == null
                        & searchOpt.SearchHour == null & searchOpt.SearchMin == null & searchOpt.SearchSec == null)
                    {
                        return null;
                    }
                    Boolean isTarget = true;
                    if (searchOpt.SearchYear != null && searchOpt.SearchYear != year)
                    {
                        isTarget = false;
                    }
                    if (searchOpt.SearchMonth != null && searchOpt.SearchMonth != month)
                    {
                        isTarget = false;
                    }
                    if (searchOpt.SearchDate != null && searchOpt.SearchDate != date)
                    {
                        isTarget = false;
                    }
                    if (searchOpt.SearchHour != null && searchOpt.SearchHour != hour)
                    {
                        isTarget = false;
                    }
                    if (searchOpt.SearchMin != null && searchOpt.SearchMin != min)
                    {
                        isTarget = false;
                    }
                    if (searchOpt.SearchSec != null && searchOpt.SearchSec != sec)
                    {
                        isTarget = false;
                    }
                    if (isTarget)
                    {
                        return api.GetCellData(sheetIdx, colIdx, rowIdx);
                    }
                    else
                    {
                        return null;

                    }

                }
                else if (val != null && (val.GetType() == typeof(double)))
                {
                    // A Double is read as a day serial counted from BaseDate, 30 Dec 1899. The
                    // whole part is added as days and the fraction is split by truncation into
                    // hours, minutes and seconds. For 1.5, dv1 is 1, giving one day after the
                    // base, and dv2 is 0.5, giving hour 12, minute 0, second 0.
                    double dval = (Double)val;
                    // 時分秒
                    Double dv1 = Math.Truncate(dval);
                    Double dv2 = dval - dv1;
                    DateTime dt = BaseDate.AddDays(dv1);
                    int hour = (int)(Math.Truncate(dv2 * 24));
                    int min = (int)(Math.Truncate(((dv2 * 24) - hour) * 60));
                    int sec = (int)Math.Truncate((((dv2 * 24) - hour) * 60 - min) * 60);
                    int year = dt.Year;
                    int month = dt.Month;
                    int date = dt.Day;
                    if (searchOpt.SearchYear == null & searchOpt.SearchMonth == null & searchOpt.SearchDate == null
                     & searchOpt.SearchHour == null & searchOpt.SearchMin == null & searchOpt.SearchSec == null)
                    {
                        return null;
                    }
                    Boolean isTarget = true;
                    // The same component checks as the DateTime branch, applied to the values
                    // decoded from the serial.
                    if (searchOpt.SearchYear != null && searchOpt.SearchYear != year)
                    {
                        isTarget = false;
                    }
                    if (searchOpt.SearchMonth != null && searchOpt.SearchMonth != month)
                    {
                        isTarget = false;
                    }
                    if (searchOpt.SearchDate != null && searchOpt.SearchDate != date)
                    {
                        isTarget = false;
                    }
                    if (searchOpt.SearchHour != null && searchOpt.SearchHour != hour)
                    {
                        isTarget = false;
                    }
                    if (searchOpt.SearchMin != null && searchOpt.SearchMin != min)
                    {
                        isTarget = false;
                    }
                    if (searchOpt.SearchSec != null && searchOpt.SearchSec != sec)
                    {
                        isTarget = false;
                    }
                    if (isTarget)
                    {
                        return api.GetCellData(sheetIdx, colIdx, rowIdx);
                    }
                    else
                    {
                        return null;

                    }
                }
                // 2010/02/23 時分秒検索が正しく動作しない不具合を修正 ADD END
            }

            // Reached for a null value, a Double that failed the number test, a non-Double under
            // number search, or a date search on a value that is neither DateTime nor Double.
            return null;
        }

        // 2010/02/23 時分秒検索が正しく動作しない不具合を修正 ADD START
        /// <summary>
        /// 日付が一致しているかを調べます。
        /// </summary>
        /// <param name="val">対象値</param>
        /// <param name="searchOpt">検索オプション</param>
        /// <returns>一致していれば true</returns>
        private Boolean SearchSub_Date(string val, SearchOpt searchOpt)
        {
            // Starts true and is cleared by any requested component missing from the text, so no
            // requested component means a match.
            Boolean isTarget = true;

            if (searchOpt.SearchYear != null)
            {
                // Each check is a substring test on the decimal form: a requested hour of 5 passes
                // for any text containing the digit 5 anywhere, such as "15" or "2005".
                if (val.IndexOf(searchOpt.SearchYear.ToString()) < 0)
                {
                    isTarget = false;
                }
            }
            if (searchOpt.SearchMonth != null)
            {
                if (val.IndexOf(searchOpt.SearchMonth.ToString()) < 0)
                {
                    isTarget = false;
                }
            }
            if (searchOpt.SearchDate != null)
            {
                if (val.IndexOf(searchOpt.SearchDate.ToString()) < 0)
                {
                    isTarget = false;
                }
            }
            if (searchOpt.SearchHour != null)
            {
                if (val.IndexOf(searchOpt.SearchHour.ToString()) < 0)
                {
                    isTarget = false;
                }
            }
            if (searchOpt.SearchMin != null)
            {
                if (val.IndexOf(searchOpt.SearchMin.ToString()) < 0)
                {
                    isTarget = false;
                }
            }
            if (searchOpt.SearchSec != null)
            {
                if (val.IndexOf(searchOpt.SearchSec.ToString()) < 0)
                {
                    isTarget = false;
                }
            }
            return isTarget;
        }
        // 2010/02/23 時分秒検索が正しく動作しない不具合を修正 ADD END

        /// <summary>
        /// BackgroundWorkerのCompleteイベントに登録したメソッドです。
        /// </summary>
        private void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on success, cancel and error alike, so the dialog always closes when the worker
            // ends. An error is shown and leaves no results, so no result tab opens.
            if (e.Error != null)
            {
                // results is cleared here only on error, so the caller sees null after a failure.
                results = null;
                MessageBox.Show(string.Format(DraroTecConst.MESSAGE.E0023, e.Error.Message));
            }
            this.Close();
        }

        /// <summary>
        /// キャンセルボタンのイベントです。
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The worker polls the cancel request; this flag also marks the shared progress status
            // as cancelled.
            ProgressStatus status = ProgressStatus.Instance();
            // CancelAsync only sets CancellationPending. The worker stops at its next per-file or
            // per-sheet check, and RunWorkerCompleted then closes the dialog.
            backgroundWorker1.CancelAsync();
            status.IsCancel = true;
            // Disabled so a second click cannot repeat the request.
            btnCancel.Enabled = false;
        }

        /// <summary>
        /// 指定したディレクトリ以下のファイルを再帰的に検索します。
        /// </summary>
        /// <param name="stRootPath">検索対象ディレクトリ</param>
        /// <returns>検索されたファイルリスト</returns>
        public static string[] GetFilesMostDeep(string stRootPath, SearchOpt searchOpt)
        {
            // Collects matches in this directory only: each trimmed pattern is passed to
            // Directory.GetFiles, which does not descend. A file matched by two patterns is added
            // once.
            List<String> arPath = new List<string>();

            foreach (var s in searchOpt.GetSearchDirList())
            {
                string x = s.Trim();
                // Each pattern's result is looked up in the list with Contains, so the work grows
                // with the square of the files in one folder.
                string[] t = Directory.GetFiles(stRootPath, x);
                foreach (var u in t)
                {
                    if (!arPath.Contains(u))
                    {
                        arPath.Add(u);
                    }

                }
            }
            // Only this folder's files are sorted. Subfolder results are appended after them as
            // blocks, each already ordered the same way, in the order GetDirectories returns the
            // subfolders.
            arPath.Sort();

            // Recursion goes into every subfolder with the same options and reaches any depth.
            if (searchOpt.IsSubDir)
            {
                foreach (string stChildPath in Directory.GetDirectories(stRootPath))
                {
                    string[] arChildPath = GetFilesMostDeep(stChildPath, searchOpt);
                    if(arChildPath!=null)
                        arPath.AddRange(arChildPath);
                }
            }

            // Copies to an array; with no matches this is an empty array, not null.
            string[] arPathAll = new string[arPath.Count];
            arPath.CopyTo(arPathAll, 0);
            return arPathAll;
        }

    }
}
