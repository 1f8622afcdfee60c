/*
 * Carries one written row to the progress handler: its No, the new value and the two progress
 * messages taken from the shared ProgressStatus.
 */
namespace info.valdarix.DraroTec.data
{
    public class UpdateRowResult
    {
        private bool _isUpdate = false;
        /// <summary>
        /// Stays 0 until it is set; UpdateExcel sets it to the row's No.
        /// </summary>
        private decimal _compRowNo = 0;
        private string _compValue;
        private string _getMessage1;
        private string _getMessage2;

        /// <summary>
        /// 更新成否プロパティ
        /// </summary>
        public bool IsUpdate
        {
            get { return this._isUpdate; }
            set { this._isUpdate = value; }
        }

        /// <summary>
        /// 更新前Noプロパティ
        /// </summary>
        public decimal CompRowNo
        {
            get { return this._compRowNo; }
            set { this._compRowNo = value; }
        }

        /// <summary>
        /// 更新前項目値プロパティ
        /// </summary>
        public string CompValue
        {
            get { return this._compValue; }
            set { this._compValue = value; }
        }

        /// <summary>
        /// プログレスバーメッセージ１プロパティ
        /// </summary>
        public string GetMessage1
        {
            get { return this._getMessage1; }
            set { this._getMessage1 = value; }
        }

        /// <summary>
        /// プログレスバーメッセージ２プロパティ
        /// </summary>
        public string GetMessage2
        {
            get { return this._getMessage2; }
            set { this._getMessage2 = value; }
        }

        public UpdateRowResult(info.valdarix.Common.data.ProgressStatus sts)
        {
            // The messages are copied here, so later changes to the shared status do not alter
            // what this report shows; sts must not be null.
            this.GetMessage1 = sts.Msg1;
            this.GetMessage2 = sts.Msg2;
        }
    }
}
