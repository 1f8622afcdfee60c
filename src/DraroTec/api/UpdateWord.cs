/*
 * Writes edited values from search result rows back into Word documents on a BackgroundWorker
 * while the base class shows a WaitForm. The rows are grouped by file, so each document is opened
 * once. For each row, the text in the document is compared with the value recorded at search time,
 * and the user is asked before a changed target is overwritten. Each written row is reported so
 * that ProgressChanged updates the wait form and the matching row of the result grid. ResultCnt
 * counts the written rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using info.valdarix.Common.api;
using info.valdarix.Common.UI.forms;
using info.valdarix.Common.data;
using info.valdarix.DraroTec.data;
using info.valdarix.DraroTec.forms;
using System.Windows.Forms;
using ProgressStatus = info.valdarix.Common.data.ProgressStatus;


namespace info.valdarix.DraroTec.api
{
    public class UpdateWord : BgWorker
    {
        private int ResultCnt_ = 0;
        public int ResultCnt
        {
            get { return ResultCnt_; }
            set { this.ResultCnt_ = value; }
        }
        private WordResultForm WordResultForm_ = null;

        public UpdateWord(WordResultForm resForm) : base()
        {
            // Init runs again after the base constructor and replaces bgWorker with a new
            // BackgroundWorker. The handlers below attach to this instance, which ShowWait later
            // passes to the WaitForm.
            Init();
            WordResultForm_ = resForm;
            bgWorker.DoWork += new DoWorkEventHandler(bgWorker_DoWork);
            bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgWorker_RunWorkerCompleted);
            bgWorker.ProgressChanged += new ProgressChangedEventHandler(bgWorker_ProgressChanged);
        }
        public override void bgWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Replaces the base handler because DoWork reports an UpdateRowResult, not a
            // ProgressStatus.
            UpdateRowResult sts = (UpdateRowResult)e.UserState;
            waitForm.SetMsg1(sts.GetMessage1);
            waitForm.SetMsg2(sts.GetMessage2);
            LogUtil.Debug("sts.CompRowNo=[" + sts.CompRowNo + "]");
            // decimal.ToInt32 truncates the row number and throws OverflowException outside the
            // int range.
            WordResultForm_.UpdateGridText(decimal.ToInt32(sts.CompRowNo), sts.CompValue);

        }
        public override void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            ProgressStatus sts = ProgressStatus.Instance();

            // e.Argument must be a List<SearchResultData>; the cast throws otherwise.
            List<SearchResultData> DataList = (List<SearchResultData>)e.Argument;
            List<string> SearchFileList = new List<string>();
            // Builds the distinct file list in first-seen order, so rows for files A, B, A give
            // [A, B].
            foreach(SearchResultData sData in DataList)
            {
                if (!SearchFileList.Contains(sData.FullFileName))
                {
                    SearchFileList.Add(sData.FullFileName);
                }
            }
            // The maximum counts rows, not files. NowCnt also advances for skipped rows, so the
            // percentage moves even when nothing is written.
            sts.MaxCnt = DataList.Count;
            string file = null;
            {
                WordApi word = new WordApi();
                ResultCnt = 0;
                try
                {
                    word.OpenApplication();
                    sts.NowCnt = 0;
                    foreach (string file_ in SearchFileList)
                    {
                        file = file_;
                        // Cancellation is checked only between files, so a file that is already
                        // open is finished first. The finally block still closes Word.
                        if (bgWorker.CancellationPending)
                        {
                            LogUtil.Trace("Cancel1", false);
                            e.Cancel = true;
                            return;
                        }
                        bool BreakFlg = false;
                        word.OpenWord(file, false);
                        // Takes this file's rows in No order.
                        foreach (SearchResultData sData in DataList.Where(x => x.FullFileName == file).OrderBy(x => x.No))
                        {
                            sts.NowCnt++;
                            sts.SetFileName(sData.FileName);
                            string editStr = null;
                            string msg = String.Empty;
                            if (!sData.IsShape)
                            {

                                // ContentsNo is a string; int.Parse throws FormatException if it
                                // is not an integer.
                                editStr = word.GetTextData(int.Parse(sData.ContentsNo));
                                msg = DraroTecConst.TEXT.RD_TEXT;
                            }
                            else
                            {
                                // The second argument is true when any row of this file is a
                                // group, and is the same for every shape in the file.
                                editStr = word.GetShapeData(sData.Shape, DataList.Where(x => x.FullFileName == file && x.IsGroup).Any());
                                msg = DraroTecConst.TEXT.TEXTBOX_SHAPE;
                            }

                            // A mismatch means the document changed after the search. Yes
                            // overwrites anyway, No skips the row without a progress report, and
                            // Cancel stops this file and all later files. The default button is
                            // No.
                            if (sData.Value != editStr)
                            {
                                Console.WriteLine(Common.data.GarlariaConst.MESSAGE.E0019 + " cell[" + sData.Value + "]: now[" + editStr + "]");

                                string msg2 = string.Format(Common.data.GarlariaConst.MESSAGE.I0019, msg, editStr, sData.EditValue);
                                DialogResult rslt = MessageBox.Show(msg2, Common.data.GarlariaConst.MESSAGE.E0019, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                                if(rslt== DialogResult.No)
                                {
                                    continue;

                                }else if(rslt == DialogResult.Cancel)
                                {
                                    BreakFlg = true;
                                    break;
                                }

                            }

                            if (!sData.IsShape)
                            {
                                word.UpdateTextData(int.Parse(sData.ContentsNo), sData.EditValue);
                            }
                            else
                            {
                                word.UpdateShapeData(sData.Shape, sData.EditValue);
                            }
                            ResultCnt++;
                            LogUtil.Debug("upd.No=[" + sData.No + "]", false);
                            UpdateRowResult uData = new UpdateRowResult(sts);
                            uData.CompRowNo = sData.No;
                            uData.CompValue = sData.EditValue;
                            // A new UpdateRowResult is built for each report, so the row number
                            // and value read later by ProgressChanged belong to this row.
                            bgWorker.ReportProgress(sts.GetParcent(), uData);
                        }
                        // A cancelled file is closed with CloseWord instead of CloseWordAsSave,
                        // and no later file is processed.
                        if (BreakFlg)
                        {
                            word.CloseWord();
                            break;
                        }
                        word.CloseWordAsSave();
                    }
                }
                finally
                {
                    // Runs on a normal finish, on a cancellation return and on an exception, so
                    // the Word application is closed and released in every case.
                    word.CloseApplication();
                    word.ReleaseObject();

                }
            }

            return;

        }
    }
}
