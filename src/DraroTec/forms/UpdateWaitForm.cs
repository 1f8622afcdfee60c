/*
 * Writes edited search results back into Excel files on a background worker while the form shows
 * progress and offers a cancel button. Loading the form resets the shared progress status and
 * hands the result list to the worker. The worker opens the Excel application once, then works
 * file by file: it reads each target cell or shape, asks the user when the text has changed since
 * the search, writes the edited value and reports progress. ProgressChanged then updates the
 * labels and the parent form's grid row, and on completion the form closes and shows any error.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using info.valdarix.DraroTec.api;
using info.valdarix.DraroTec.data;


namespace info.valdarix.DraroTec.forms
{
    ///-------------------------------------------------------------------
    /// <summary>
    ///   更新時のプログレスバー制御用のフォームクラス</summary>
    ///-------------------------------------------------------------------
    public partial class UpdateWaitForm : Form
    {
        ///-------------------------------------------------------------------
        /// <summary>
        ///   更新対象の検索結果格納用リスト</summary>
        ///-------------------------------------------------------------------
        public List<SearchResultData> Results;

        ///-------------------------------------------------------------------
        /// <summary>
        ///   更新結果の件数</summary>
        ///-------------------------------------------------------------------
        public int ResultCnt { get; set; }

        ///-------------------------------------------------------------------
        /// <summary>
        ///   親フォーム</summary>
        ///-------------------------------------------------------------------
        private ResultForm resFrm;

        ///-------------------------------------------------------------------
        /// <summary>
        ///   コンストラクタ</summary>
        /// <param name="results">更新対象検索結果</param>
        /// <param name="resFrm">親フォーム</param>
        ///-------------------------------------------------------------------
        public UpdateWaitForm(List<SearchResultData> results, ResultForm resFrm)
        {
            // InitializeComponent must run first because it creates backgroundWorker1, and the
            // handler wiring below needs that worker to exist.
            InitializeComponent();

            this.Load += new EventHandler(OnLoad);
            this.backgroundWorker1.DoWork += new DoWorkEventHandler(DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(WorkCompleted);
            this.backgroundWorker1.ProgressChanged += new ProgressChangedEventHandler(ProgressChanged);

            this.Results = results;

            // The parent form is stored so that ProgressChanged can pass each written row to its
            // UpdateGridText.
            this.resFrm = resFrm;
        }

        ///-------------------------------------------------------------------
        /// <summary>
        ///   進捗状況の変化イベント</summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">        イベント引数</param>
        ///-------------------------------------------------------------------
        private void ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            //各データ
            UpdateRowData rowData = (UpdateRowData)e.UserState;
            //個別メッセージの設定
            this.lblMsg1.Text = rowData.GetMessage1;
            // BackgroundWorker raises ProgressChanged on the thread that started it, which here is
            // the UI thread, so the labels and the parent grid can be touched directly.
            this.lblMsg2.Text = rowData.GetMessage2;

            LogUtil.Debug("sts.CompRowNo=[" + rowData.CompRowNo + "]", true);

            // decimal.ToInt32 drops any fraction and throws OverflowException for a row number
            // outside the int range.
            this.resFrm.UpdateGridText(decimal.ToInt32(rowData.CompRowNo),rowData.CompValue);
        }

        ///-------------------------------------------------------------------
        /// <summary>
        ///   ロードイベント</summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">        イベント引数</param>
        ///-------------------------------------------------------------------
        void OnLoad(object sender, System.EventArgs e)
        {
            // SetStart clears the cancel flag and sets the first message. The second label shows
            // whatever the shared status still holds, which is empty on the first run.
            // RunWorkerAsync then passes Results to DoWork as its argument.
            ProgressStatus sts = ProgressStatus.Instance();
            sts.SetStart();
            //個別メッセージの設定
            this.lblMsg1.Text = sts.GetMessage1();
            this.lblMsg2.Text = sts.GetMessage2();

            //更新処理
            //バックグラウンドで検索処理を開始する
            this.backgroundWorker1.RunWorkerAsync(this.Results);
        }

        ///-------------------------------------------------------------------
        /// <summary>
        ///   別スレッドで処理を実行</summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">        イベント引数</param>
        ///-------------------------------------------------------------------
        private void DoWork(object sender, DoWorkEventArgs e)
        {
            //シングルトン(同じものを共有する)
            ProgressUpdateStatus sts = ProgressUpdateStatus.Instance();

            //引数の情報を検索結果に変換する
            List<SearchResultData> results = (List<SearchResultData>)e.Argument;

            //取得したファイルのリストを作成する(重複を除外する）
            List<string> fileList = new List<string>();
            //   GroupByだとListの順序が入れ替わるため、WinVistaでは
            //   描画順とリストの順序の違いによるエラーが発生する可能性があったため
            //   単純リストに変更

            foreach (SearchResultData result in results)
            {
                // Distinct files are kept in first-appearance order, so results for files A, B, A
                // give A then B.
                if (!fileList.Contains(result.FullFileName))
                {
                    fileList.Add(result.FullFileName);
                }
            }

            // ファイルの件数分処理
            sts.MaxCnt = results.Count;

            // MaxCnt was set just above to the number of result rows, not files, so the percentage
            // tracks rows: with 8 rows each row reached adds 12.5 percent.
            XlsApi XlsApi = new XlsApi();//インスタンスの生成
            // ResultCnt counts only the rows actually written.
            this.ResultCnt = 0;

            try
            {
                //複数のFILEを行ったり来たりすると、エラーが発生することがある？のでループの
                //外側でアプリケーションオブジェクトを起動しておく
                XlsApi.OpenExcelApplication();

                sts.NowCnt = 0;
                foreach (string file in fileList)
                {
                    // Cancellation is checked only here, before each file is opened, so a cancel
                    // pressed during a file takes effect after that file is saved. Setting
                    // e.Cancel marks the run as cancelled, and the return still passes through
                    // finally.
                    if (backgroundWorker1.CancellationPending)
                    {
                        LogUtil.Trace("Cancel1", false);
                        e.Cancel = true;
                        return;
                    }

                    // Only the Cancel answer in the mismatch dialog below sets isCanceled. The
                    // IsGroupChild check that follows is true when any result in this file is
                    // grouped, and that single flag goes to every shape lookup in the file.
                    bool isCanceled = false;

                    //ファイルをオープン
                    XlsApi.OpenExcel(file, false);

                    //ファイル内にグループシェイプがあるかどうかチェック
                    bool IsGroupChild = results.Any(x => x.FullFileName == file && x.IsGroup);

                    //ファイル単位の検索結果で処理
                    foreach (SearchResultData res in from x in results
                                                     where x.FullFileName == file
                                                     orderby x.No ascending
                                                     select x)
                    {
                        // NowCnt rises before the mismatch check, so rows the user skips still
                        // count toward the percentage.
                        sts.NowCnt++;
                        sts.SetFileName(res.FileName);

                        //ブック→シートの順に目的のシートにアクティブを書き込み
                        int X = decimal.ToInt32(res.Cell_X);
                        // X and Y are used only for cell reads and writes, never for shapes.
                        int Y = decimal.ToInt32(res.Cell_Y);

                        //セルに関するデータ
                        ExcelCellData cellData = null;
                        string modeName = string.Empty;

                        if (!res.IsShape)
                        {
                            //セルを取得
                            cellData = XlsApi.GetCellData(res.SheetName, X, Y);
                            modeName = "セル";
                        }
                        else
                        {
                            //シェイプを取得
                            cellData = XlsApi.GetShapeData(res.SheetName, res.Shape, IsGroupChild);
                            modeName = "シェイプ";
                        }


                        //排他チェックを実施する(検索時の値と等しいか）
                        if (res.Value != cellData.Text)
                        {
                            //同じでは無い場合は障害を通知するメッセージを表示する
                            System.Console.WriteLine("排他エラー。cell["
                                + res.Value + "]: now[" + cellData.Text + "]");

                            // The value recorded at search time is compared with the current text
                            // by exact string equality, so any change at all raises this prompt,
                            // which shows both the current value and the new one.
                            string msg = "検索時より、" + modeName + "の値が変更されています。\n更新しても良いですか？";

                            msg += "\n現在の値=\n[" + cellData.Text + "]";
                            msg += "\n更新する値=\n[" + res.EditValue + "]";

                            // Button2 is the default, so pressing Enter answers No.
                            DialogResult rs = MessageBox.Show(msg, "排他エラー",
                            MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning,
                            MessageBoxDefaultButton.Button2);

                            // No or Cancelなら処理を中断する
                            if (rs == DialogResult.No)
                            {
                                // No skips only this row: nothing is written, counted or reported,
                                // and the loop goes on to the next row of the same file.
                                continue;
                            }
                            else
                            if (rs == DialogResult.Cancel)
                            {
                                // Cancel ends this file's rows and flags the file, so below it is
                                // closed without saving and the outer loop stops; files finished
                                // earlier stay saved. Yes falls through to the update.
                                isCanceled = true;
                                //中断した時はファイルを閉じる必要がある
                                break;
                            }
                        }

                        //更新
                        if (!res.IsShape)
                        {
                            XlsApi.UpdateCellData(res.SheetName, X, Y, res.EditValue, cellData);
                        }
                        else
                        {
                            XlsApi.UpdateShapeData(res.SheetName, res.Shape, res.EditValue, cellData);
                        }

                        this.ResultCnt++;

                        // The row number and value go into the shared status, and ReportProgress
                        // wraps them in a new UpdateRowData so the UI thread sees this row's
                        // values even after the worker moves on.
                        LogUtil.Debug("upd.No=[" + res.No + "]", false);
                        //行番号
                        sts.CompRowNo = res.No;
                        //更新値
                        sts.CompValue = res.EditValue;
                        //ここで進捗状態をUIスレッドに伝えている
                        backgroundWorker1.ReportProgress(sts.GetParcent(), new UpdateRowData(sts));
                    }   //検索結果で環境

                    //断念したらファイルを閉じて終了する
                    if (isCanceled)
                    {
                        //ファイルクローズ
                        XlsApi.CloseExcel();
                        // Without a cancel the file is closed with saving, so each file's writes
                        // are kept before the next file opens.
                        break;//キャンセル
                    }

                    // ファイルクローズ
                    XlsApi.CloseExcelAsSave();
                }
            }
            finally
            {
                // finally closes the Excel application on every exit, whether a normal end, the
                // cancel return or an exception. An exception then reaches WorkCompleted as
                // e.Error.
                XlsApi.CloseExcelApplication();
            }
        }

        ///-------------------------------------------------------------------
        /// <summary>
        ///   処理完了イベント</summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">        イベント引数</param>
        ///-------------------------------------------------------------------
        private void WorkCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //まずは自分を閉じる
            this.Close();
            // An error in the work is shown, so the count the caller reports next is not taken
            // for a full run.
            if (e.Error != null)
            {
                // The form is closed before the message appears, and a cancelled run, which
                // carries no error, closes without any message.
                MessageBox.Show(e.Error.Message);
            }
        }

        ///-------------------------------------------------------------------
        /// <summary>
        ///   キャンセルボタンクリック</summary>
        /// <param name="sender">イベントの発生元</param>
        /// <param name="e">        イベント引数</param>
        ///-------------------------------------------------------------------
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            // CancelAsync sets the CancellationPending flag that DoWork checks before each file,
            // and IsCancel is set on the shared ProgressStatus. Disabling the button stops
            // repeated clicks from sending further requests.
            ProgressStatus sts = ProgressStatus.Instance();

            //キャンセル用に進捗状態を保持するオブジェクトに値をセットする
            this.backgroundWorker1.CancelAsync();
            //キャンセルフラグをONにする
            sts.IsCancel = true;

            //連続クリック防止
            this.btnCancel.Enabled = false;
        }
    }
}
