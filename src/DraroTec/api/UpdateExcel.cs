/*
 * Writes edited values back into Excel workbooks on a background worker while a wait form shows
 * progress. DoWork receives the list of edits, groups them by file, and for each file opens the
 * workbook, writes each row in No order to a cell or shape, and saves the file. Before writing, it
 * rereads the current text and asks the user what to do when that text no longer matches the value
 * found earlier. Each written row is reported through ReportProgress. ProgressChanged then updates
 * the wait form and the grid row on the form passed in.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using info.valdarix.DraroTec.data;
using info.valdarix.DraroTec.forms;
using info.valdarix.Common.api;
using info.valdarix.Common.data;
using info.valdarix.Common.UI.forms;
using ProgressStatus = info.valdarix.Common.data.ProgressStatus;
using ExcelCellData = info.valdarix.DraroTec.data.ExcelCellData;

namespace info.valdarix.DraroTec.api
{
    public class UpdateExcel : BgWorker
    {
        /// <summary>
        /// The form whose grid receives each written value through UpdateGridText.
        /// </summary>
        private info.valdarix.DraroTec.forms.ExcelResultForm _parentForm;

        /// <summary>
        /// 更新結果数プロパティ
        /// </summary>
        public int ResultCnt { get; set; }

        #region コンストラクター
        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="resForm"></param>
        public UpdateExcel(info.valdarix.DraroTec.forms.ExcelResultForm resForm)
        {
            this.Init();

            this._parentForm = resForm;
            this.bgWorker.DoWork += new DoWorkEventHandler(this.bgWorker_DoWork);
            this.bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgWorker_RunWorkerCompleted);
            this.bgWorker.ProgressChanged += new ProgressChangedEventHandler(this.bgWorker_ProgressChanged);
        }
        #endregion // コンストラクター

        #region 処理
        /// <summary>
        /// 進捗状況変更時の処理。
        /// 画面のDataGridViewの値を更新し、
        /// 進捗状況も表示する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void bgWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // VIewに表示できるデータ
            UpdateRowResult sts = (UpdateRowResult)e.UserState;

            // UserState is the UpdateRowResult built in DoWork, whose message text was copied when
            // that row was written, so the labels show that row's state even if the worker has
            // moved on.
            this.waitForm.SetMsg1(sts.GetMessage1);
            this.waitForm.SetMsg2(sts.GetMessage2);
            LogUtil.Debug("sts.CompRowNo=[" + sts.CompRowNo + "]", true);
            // CompRowNo is a decimal; decimal.ToInt32 drops any fraction and throws
            // OverflowException for values outside the int range.
            this._parentForm.UpdateGridText(decimal.ToInt32(sts.CompRowNo), sts.CompValue);
        }

        /// <summary>
        /// バックグラウンド処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // ステータスインスタンス取得
            ProgressStatus sts = ProgressStatus.Instance();

            List<SearchResultData> editList = (List<SearchResultData>)e.Argument;
            // Collects the distinct file names in the order they first appear, so each workbook is
            // opened once even when its edits are not adjacent in the list.
            List<string> fileNames = new List<string>();
            foreach (SearchResultData item in editList)
            {
                if (!fileNames.Contains(item.FullFileName))
                {
                    fileNames.Add(item.FullFileName);
                }
            }

            // 処理対象数をセット
            sts.MaxCnt = editList.Count;

            using (XlsApi excel = new XlsApi())
            {
                this.ResultCnt = 0;

                try
                {
                    excel.OpenExcelApplication();

                    // NowCnt counts rows across all files, measured against MaxCnt, the number of
                    // edits, so progress advances per row rather than per file.
                    sts.NowCnt = 0;
                    // 更新対象ファイル繰り返し
                    foreach (string file in fileNames)
                    {
                        // Cancel処理
                        if (this.bgWorker.CancellationPending)
                        {
                            // Cancellation is checked only before a file is opened. A cancel
                            // therefore takes effect after the current workbook is saved, and
                            // files already saved keep their changes.
                            LogUtil.Trace("Cancel1", false);
                            e.Cancel = true;
                            return;
                        }

                        bool isQuit = false;
                        excel.OpenExcel(file, false);
                        var rows = editList.Where(x => x.FullFileName == file).OrderBy(x => x.No);

                        // 対象ファイルの情報を行ごとに繰り返し
                        bool isGroup = editList.Any(x => x.FullFileName == file && x.IsGroup);

                        // isGroup applies to the whole file: it is true if any edit in the file is
                        // a grouped shape, and it is passed to every shape read in that file.
                        foreach (var row in rows)
                        {
                            sts.NowCnt++;
                            sts.SetFileName(row.FileName);

                            int col = (int)row.Cell_X;
                            int line = (int)row.Cell_Y;

                            ExcelCellData excelCellData = null;
                            string kind = string.Empty;
                            if ( !row.IsShape )
                            {
                                excelCellData = excel.GetCellData( row.SheetName, col, line );
                                kind = DraroTecConst.TEXT.CELL;
                            }
                            else
                            {
                                excelCellData = excel.GetShapeData( row.SheetName, row.Shape, isGroup );
                                kind = DraroTecConst.TEXT.TEXTBOX_SHAPE;
                            }
                            // row.Value is the text found when the edit was made. If the cell or
                            // shape now shows different text, the user chooses. Yes writes anyway.
                            // No, the default button, skips the row; NowCnt still advances, but
                            // the row is neither counted nor reported. Cancel stops work on this
                            // file.
                            if ( row.Value != excelCellData.Text )
                            {
                                Console.WriteLine(GarlariaConst.MESSAGE.E0019 + " cell[" + row.Value + "]: now[" + excelCellData.Text + "]");
                                string msgText = string.Format( GarlariaConst.MESSAGE.I0019, kind, excelCellData.Text, row.EditValue );
                                DialogResult result = MessageBox.Show( msgText, GarlariaConst.MESSAGE.E0019, MessageBoxButtons.YesNoCancel,
                                                           MessageBoxIcon.Warning,
                                                           MessageBoxDefaultButton.Button2 );
                                if ( result == DialogResult.No )
                                {
                                    continue;
                                }
                                else if ( result == DialogResult.Cancel )
                                {
                                    isQuit = true;
                                    break;
                                }
                            }
                            if ( !row.IsShape )
                            {
                                excel.UpdateCellData( row.SheetName, col, line, row.EditValue, excelCellData );
                            }
                            else
                            {
                                excel.UpdateShapeData( row.SheetName, row.Shape, row.EditValue, excelCellData );
                            }

                            this.ResultCnt += 1;

                            LogUtil.Debug("upd.No=[" + row.No + "]", false);


                            // 更新結果
                            UpdateRowResult sts1 = new UpdateRowResult(sts);
                            // A new result object is built for each row, because ReportProgress
                            // hands its state to the UI thread asynchronously and a reused object
                            // could change before it is read.
                            sts1.CompRowNo = row.No;
                            sts1.CompValue = row.EditValue;

                            //進捗状況を更新する
                            this.bgWorker.ReportProgress(sts.GetParcent(), sts1);
                        }

                        // After Cancel in the dialog, this workbook is closed without saving and
                        // no later file is opened, while files handled earlier stay saved.
                        if (isQuit)
                        {
                            // Excel保存なしで終了
                            excel.CloseExcel();
                            break;
                        }
                        else
                        {
                            excel.CloseExcelAsSave();
                        }
                    }
                }
                finally
                {
                    // Runs on every exit, including the cancel return and exceptions from Excel
                    // calls, so CloseExcelApplication is called each time.
                    excel.CloseExcelApplication();
                }
            }
        }
        #endregion // 処理
    }
}
