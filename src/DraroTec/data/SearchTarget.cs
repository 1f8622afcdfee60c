/*
 * Flags name which parts of a file a search covers: sheets, cells, text and shapes. Each
 * constructor sets all four flags.
 */
namespace info.valdarix.DraroTec.data
{
    public class SearchTarget
    {
        private bool isSheet;
        public bool IsSheet
        {
            get { return isSheet; }
            set { isSheet = value; }
        }
        private bool isCell;
        public bool IsCell
        {
            get { return isCell; }
            set { isCell = value; }
        }
        private bool isText;
        public bool IsText
        {
            get { return isText; }
            set { isText = value; }
        }
        private bool isShape;
        public bool IsShape
        {
            get { return isShape; }
            set { isShape = value; }
        }

        //
        // デフォルトコンストラクタ
        //
        public SearchTarget()
        {
            this.IsSheet = false;
            this.IsCell = false;
            this.IsText = false;
            this.IsShape = false;
        }
        //
        // Excelコンストラクタ
        //
        public SearchTarget(bool isSheet, bool isCell, bool isShape)
        {
            // This form cannot select text, so IsText is always false.
            this.IsSheet = isSheet;
            this.IsCell = isCell;
            this.IsText = false;
            this.IsShape = isShape;
        }
        //
        // Wordコンストラクタ
        //
        public SearchTarget(bool isText, bool isShape)
        {
            // This form cannot select sheets or cells, so both are always false.
            this.IsSheet = false;
            this.IsCell = false;
            this.IsText = isText;
            this.IsShape = isShape;
        }
    }
}
