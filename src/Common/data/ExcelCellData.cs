namespace info.valdarix.Common.data
{
    /// <summary>
    /// Excelの取得セルの書式、値、表示形式情報を格納するクラス
    /// </summary>
    public class ExcelCellData
    {
        private string _text;
        private object _value;
        private string _numberFormat;

        /// <summary>
        /// Excel Text属性 プロパティ
        /// </summary>
        public string Text { get { return _text; } set { _text = value; } }
        /// <summary>
        /// Excel Value属性 プロパティ
        /// </summary>
        public object Value { get { return _value; } set { _value = value; } }
        /// <summary>
        /// Excel NumberFormat属性 プロパティ
        /// </summary>
        /// <remarks>
        /// NumberFormat属性＋Value属性から書式付文字列を作成しなおすために使用する
        /// </remarks>
        public string NumberFormat { get{ return _numberFormat; } set { _numberFormat = value; } }
        
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="text">Text属性</param>
        /// <param name="value">Value属性</param>
        /// <param name="numFormat">NumberFormat属性</param>
        public ExcelCellData( string text, object value, string numFormat )
        {
            // Text is the displayed string, which the updater compares against the searched value.
            // Value and NumberFormat keep what is needed to rebuild it.
            this.Text = text;
            this.Value = value;
            this.NumberFormat = numFormat;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="text">Text属性</param>
        public ExcelCellData( string text )
        {
            // Value and NumberFormat stay null with this constructor, so code reading them must
            // allow for null.
            this.Text = text;
        }
    }
}
