/*
 * Shows a fixed dialog while a BackgroundWorker supplied by the caller runs, and lets the user
 * stop it. The constructor resets the shared ProgressStatus with the start message and shows its
 * two messages. The Load event then starts the worker with the stored argument, so the work begins
 * only once the form is shown. Both the cancel button and closing the form set the shared IsCancel
 * flag and call CancelAsync. The worker's handlers send text back through SetMsg1 and SetMsg2.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using info.valdarix.Common.api;
using info.valdarix.Common.data;

namespace info.valdarix.Common.UI.forms
{
    public class WaitForm : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblMsg1;
        private System.ComponentModel.BackgroundWorker bkWorker;
        private System.Windows.Forms.Label lblMsg2;
        private System.Windows.Forms.Button btnCancel;

        #region アトリビュート
        /// <summary>
        /// Passed unchanged to RunWorkerAsync, so it reaches the worker's DoWork handler as
        /// DoWorkEventArgs.Argument; it is null when the caller omits it.
        /// </summary>
        private Object _arg;
        /// <summary>
        /// Supplied by the caller and only started or cancelled here; CancelAsync throws
        /// InvalidOperationException unless the worker's WorkerSupportsCancellation is true.
        /// </summary>
        private BackgroundWorker _bgWorker;
        #endregion // アトリビュート

        /// <summary>
        /// Disposeメソッドのオーバーライド
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaitForm));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblMsg1 = new System.Windows.Forms.Label();
            this.bkWorker = new System.ComponentModel.BackgroundWorker();
            this.lblMsg2 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(12, 25);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(132, 121);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // lblMsg1
            // 
            this.lblMsg1.ForeColor = System.Drawing.Color.Blue;
            this.lblMsg1.Location = new System.Drawing.Point(170, 48);
            this.lblMsg1.Name = "lblMsg1";
            this.lblMsg1.Size = new System.Drawing.Size(179, 23);
            this.lblMsg1.TabIndex = 0;
            this.lblMsg1.Text = "lblMsg1";
            this.lblMsg1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bkWorker
            // 
            this.bkWorker.WorkerReportsProgress = true;
            this.bkWorker.WorkerSupportsCancellation = true;
            // 
            // lblMsg2
            // 
            this.lblMsg2.ForeColor = System.Drawing.Color.Blue;
            this.lblMsg2.Location = new System.Drawing.Point(170, 71);
            this.lblMsg2.Name = "lblMsg2";
            this.lblMsg2.Size = new System.Drawing.Size(179, 23);
            this.lblMsg2.TabIndex = 1;
            this.lblMsg2.Text = "lblMsg2";
            this.lblMsg2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(274, 126);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // WaitForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(377, 172);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblMsg2);
            this.Controls.Add(this.lblMsg1);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchWaitForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "検索中・・・";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="worker"></param>
        public WaitForm(string title, BackgroundWorker worker, string startMsg, object arg = null)
        {
            InitializeComponent();
            this.Text = title;
            // The designer placeholder text is cleared, so nothing shows until the progress
            // messages are set below.
            this.lblMsg1.Text = string.Empty;
            this.lblMsg2.Text = string.Empty;
            this._bgWorker = worker;
            this._arg = arg;

            // SetStart runs before Msg1 and Msg2 are read, so the labels show the state it sets
            // rather than older values.
            ProgressStatus sts = ProgressStatus.Instance();
            sts.SetStart(startMsg);
            this.SetMsg1(sts.Msg1);
            this.SetMsg2(sts.Msg2);

            // 実行タイミングを指定
            this.Load += new EventHandler(WaitForm_RunWorker);
            this.FormClosing += new FormClosingEventHandler(WaitForm_Closing);
        }

        /// <summary>
        /// 画面クローズ時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void WaitForm_Closing(object sender, FormClosingEventArgs e)
        {
            ProgressStatus sts = ProgressStatus.Instance();

            // The flag keeps cancellation from running twice: once the cancel button has set it,
            // closing the form skips CancelAsync and leaves the button alone. The close itself is
            // never blocked here.
            if ( !sts.IsCancel )
            {
                sts.IsCancel = true;

                this._bgWorker.CancelAsync();
                this.btnCancel.Enabled = false;
            }
            LogUtil.Debug( "★WaitForm_Closing", false );
        }

        /// <summary>
        /// 画面ロード時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void WaitForm_RunWorker(object sender, EventArgs e)
        {
            LogUtil.Debug("★WaitForm_RunWorker", false);
            // これがないとイベントが動かないよ！

            this._bgWorker.RunWorkerAsync(this._arg);
        }

        /// <summary>
        /// キャンセルボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this._bgWorker.CancelAsync();

            ProgressStatus sts = ProgressStatus.Instance();
            sts.IsCancel = true;

            this.btnCancel.Enabled = false;
            LogUtil.Debug("★WaitForm_Canceled", false);
        }

        /// <summary>
        /// メッセージ１設定処理
        /// </summary>
        /// <param name="msg"></param>
        public void SetMsg1(string msg)
        {
            this.lblMsg1.Text = msg;
        }

        /// <summary>
        /// メッセージ２設定処理
        /// </summary>
        /// <param name="msg"></param>
        public void SetMsg2(string msg)
        {
            this.lblMsg2.Text = msg;
        }
    }
}
