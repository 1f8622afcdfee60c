using System.ComponentModel;
using System.Windows.Forms;
using info.valdarix.Common.UI.forms;
#pragma warning disable CS1591

namespace info.valdarix.Common.api
{
    /// <summary>
    /// Base for background jobs shown behind a modal wait dialog; subclasses override DoWork and
    /// ProgressChanged and hook the handlers themselves.
    /// </summary>
    public class BgWorker
    {
        public delegate void CompleteEvent(object arg);
        public delegate void CancelEvent(object arg);
        public CompleteEvent cmpEvent;
        public CancelEvent cclEvent;
        public BackgroundWorker bgWorker;
        public WaitForm waitForm;
        public BgWorker()
        {
            Init();
        }
        /// <summary>
        /// Replaces bgWorker each time it is called, so handlers must be attached after the last
        /// call.
        /// </summary>
        public void Init()
        {
            LogUtil.Debug("★BgWorker_Init", false);
            bgWorker = new BackgroundWorker();
            bgWorker.WorkerReportsProgress = true;
            bgWorker.WorkerSupportsCancellation = true;
        }

        private void ShowWait(string title, string startMsg,object arg=null)
        {
            LogUtil.Debug("★BgWorker_ShowWait", false);
            waitForm = new WaitForm(title, bgWorker, startMsg, arg);
            // ShowDialog blocks the caller until the dialog is closed, which RunWorkerCompleted
            // does. A closed modal dialog is not disposed by itself.
            waitForm.ShowDialog();
            waitForm.Dispose();
        }

        public void StartWorker(string  title, string startMsg, object arg = null)
        {
            ShowWait(title, startMsg, arg);
        }
        public virtual void bgWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // UserState must be a ProgressStatus here; jobs that report another type must override
            // this method.
            Common.data.ProgressStatus sts = (Common.data.ProgressStatus)e.UserState;
            waitForm.SetMsg1(sts.Msg1);
            waitForm.SetMsg2(sts.Msg2);

        }
        public virtual void bgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        public void bgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            LogUtil.Debug("★BgWorker_RunWorkerCompleted", false);
            // Closing the dialog is what releases the ShowDialog call in StartWorker.
            waitForm.Close();
            // An error in the work is shown, so what the caller reports next is not taken for a
            // full run.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
         
        }

    }

}
