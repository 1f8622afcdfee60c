/*
 * Carries one progress report from the background update to the form. It holds the row number and
 * value just written plus the two status messages, all taken from a ProgressUpdateStatus when the
 * object is built.
 */
using info.valdarix.DraroTec.data;

namespace info.valdarix.DraroTec.forms
{
    public class UpdateRowData
    {
        /// <summary>
        /// 更新した行番号
        /// </summary>
        private decimal _CompRowNo;
        public decimal CompRowNo
        {
            get { return this._CompRowNo; }
            set { this._CompRowNo = value; }
        }

        /// <summary>
        /// 更新した更新値
        /// </summary>
        private string _CompValue;
        public string CompValue
        {
            get { return this._CompValue; }
            set { this._CompValue = value; }
        }

        /// <summary>
        /// メッセージ１
        /// </summary>
        private string _GetMessage1;
        public string GetMessage1
        {
            set { this._GetMessage1 = value; }
            get { return this._GetMessage1; }
        }

        /// <summary>
        /// メッセージ２
        /// </summary>
        private string _GetMessage2;
        public string GetMessage2
        {
            set { this._GetMessage2 = value; }
            get { return this._GetMessage2; }
        }

        /// <summary>
        /// 現在の状態から各表示メッセージ・更新行情報を作成する
        /// </summary>
        public UpdateRowData(ProgressUpdateStatus sts)
        {
            // 更新行、及び更新値
            this.CompRowNo = sts.CompRowNo;
            this.CompValue = sts.CompValue;

            //個別メッセージの取得
            this.GetMessage1 = sts.GetMessage1();
            // Each value is read once, here, so the report keeps what the status held at
            // construction. This holds even while the worker goes on changing the shared status
            // before the UI thread reads the report.
            this.GetMessage2 = sts.GetMessage2();
        }
    }
}
