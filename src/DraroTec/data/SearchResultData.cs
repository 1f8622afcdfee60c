/*
 * Holds one search hit. The file path is split into directory, file name and full path, together
 * with either a cell address, a shape or a contents number, depending on the constructor used.
 * Every constructor starts Select as false and copies the found text into both Value and
 * EditValue. Shape hits are marked by IsShape, and IsGroup is derived from GrpParentName. GetList
 * flattens the fields into a fixed positional order.
 */
namespace info.valdarix.DraroTec.data
{
    using System.Collections.Generic;
    using System.IO;
    using info.valdarix.Common.data;

    /// <summary>
    /// DraroTecのFindの結果を保持するクラス
    /// </summary>
    public class SearchResultData
    {
        /// <summary>Selectの選択状態</summary>
        private bool sel;

        /// <summary>Selectの表示番号</summary>
        private decimal no;

        /// <summary>ファイル名（パス）</summary>
        private string pathName;

        /// <summary>ファイル名（ファイル名）</summary>
        private string fileName;

        /// <summary>ファイル名（物理ファイルパス）</summary>
        private string fullFileName;

        /// <summary>エクセルシート名</summary>
        private string sheetName;

        /// <summary>エクセルセル番地</summary>
        private string cell;

        /// <summary>エクセルセル番地(Ｘ座標)</summary>
        private decimal cell_X;

        /// <summary>エクセルセル番地(Ｙ座標)</summary>
        private decimal cell_Y;

        /// <summary>Shape名</summary>
        private string shape;

        /// <summary>Shapeのインデックス（オートシェイプ対応）</summary>
        private int shapeIdx;

        /// <summary>見積内訳番号</summary>
        private string contentsNo;

        /// <summary>
        /// The text found by the search; each constructor that takes a value assigns it both here
        /// and to EditValue.
        /// </summary>
        private string value;

        /// <summary>
        /// Starts as the same string as Value.
        /// </summary>
        private string editValue;

        /// <summary>trueならShapeの情報。</summary>
        private bool isShape;

        /// <summary>
        /// Empty unless a shape constructor passes a parent; IsGroup reads it.
        /// </summary>
        private string grpParentName;

        /// <summary>
        /// Only the Cell constructor and the sheet-aware Shape constructor can set it; the others
        /// leave it null.
        /// </summary>
        private FontText fontText;

        /// <summary>Selectの選択状態</summary>
        public bool Select
        {
            get
            {
                return this.sel;
            }

            set
            {
                this.sel = value;
            }
        }

        /// <summary>Selectの表示番号</summary>
        public decimal No
        {
            // Stored as decimal although every constructor takes an int, which converts implicitly
            // without loss.
            get
            {
                return this.no;
            }

            set
            {
                this.no = value;
            }
        }

        /// <summary>ファイル名（パス）</summary>
        public string PathName
        {
            get
            {
                return this.pathName;
            }

            set
            {
                this.pathName = value;
            }
        }

        /// <summary>ファイル名（ファイル名）</summary>
        public string FileName
        {
            get
            {
                return this.fileName;
            }

            set
            {
                this.fileName = value;
            }
        }

        /// <summary>ファイル名（物理ファイルパス）</summary>
        public string FullFileName
        {
            get
            {
                return this.fullFileName;
            }

            set
            {
                this.fullFileName = value;
            }
        }

        /// <summary>エクセルシート名</summary>
        public string SheetName
        {
            get
            {
                return this.sheetName;
            }

            set
            {
                this.sheetName = value;
            }
        }

        /// <summary>エクセルセル番地</summary>
        public string Cell
        {
            get
            {
                return this.cell;
            }

            set
            {
                this.cell = value;
            }
        }

        /// <summary>エクセルセル番地(Ｘ座標)</summary>
        public decimal Cell_X
        {
            get
            {
                return this.cell_X;
            }

            set
            {
                this.cell_X = value;
            }
        }

        /// <summary>エクセルセル番地(Ｙ座標)</summary>
        public decimal Cell_Y
        {
            // Zero-based row, because Cell shows y + 1 as the row number.
            get
            {
                return this.cell_Y;
            }

            set
            {
                this.cell_Y = value;
            }
        }

        /// <summary>Shape名</summary>
        public string Shape
        {
            get
            {
                return this.shape;
            }

            set
            {
                this.shape = value;
            }
        }

        /// <summary>Shapeのインデックス（オートシェイプ対応）</summary>
        public int ShapeIdx
        {
            get
            {
                return this.shapeIdx;
            }

            set
            {
                this.shapeIdx = value;
            }
        }

        /// <summary>見積内訳番号</summary>
        public string ContentsNo
        {
            get
            {
                return this.contentsNo;
            }

            set
            {
                this.contentsNo = value;
            }
        }

        public string Value
        {
            get
            {
                return this.value;
            }

            set
            {
                this.value = value;
            }
        }

        public string EditValue
        {
            get
            {
                return this.editValue;
            }

            set
            {
                this.editValue = value;
            }
        }

        /// <summary>trueならShapeの情報。</summary>
        public bool IsShape
        {
            get
            {
                return this.isShape;
            }

            set
            {
                this.isShape = value;
            }
        }

        public string GrpParentName
        {
            get
            {
                return this.grpParentName;
            }

            set
            {
                this.grpParentName = value;
            }
        }

        public FontText FontText
        {
            get
            {
                return this.fontText;
            }

            set
            {
                this.fontText = value;
            }
        }

        public bool IsGroup
        {
            // False for both null and "", so non-shape hits are never groups.
            get
            {
                return !string.IsNullOrEmpty(this.GrpParentName);
            }
        }

        /// <summary>
        /// コンストラクタ(Excel以外)
        /// </summary>
        /// <param name="fileNm">ファイル名</param>
        /// <param name="sheetNm">シート名</param>
        public SearchResultData(int no, string fileNm, string sheetNm = null)
        {
            // Path.GetDirectoryName("C:\a\b.xlsx") gives "C:\a" and GetFileName gives "b.xlsx";
            // for a root path the directory comes back null. Cell is "" here, whereas the shape
            // constructors use null.
            this.Select = false;
            this.No = no;
            this.PathName = Path.GetDirectoryName(fileNm);
            this.FileName = Path.GetFileName(fileNm);
            this.FullFileName = fileNm;
            this.SheetName = sheetNm;
            this.Cell = string.Empty;
            this.Cell_X = 0;
            this.Cell_Y = 0;
            this.Shape = null;
            this.ShapeIdx = 0;
            this.ContentsNo = string.Empty;
            this.Value = string.Empty;
            this.EditValue = string.Empty;
            this.IsShape = false;
            this.GrpParentName = string.Empty;
            this.FontText = null;
        }

        /// <summary>
        /// コンストラクタ(Cell)
        /// </summary>
        /// <param name="fileNm">ファイル名</param>
        /// <param name="sheetNm">シート名</param>
        /// <param name="x">Ｘ座標</param>
        /// <param name="y">Ｙ座標</param>
        /// <param name="value">文字列</param>
        /// <param name="fontText">Cellに表示する合成フォント情報</param>
        public SearchResultData(int no, string fileNm, string sheetNm, int x, int y, string value, FontText fontText = null)
        {
            this.Select = false;
            this.No = no;
            this.PathName = Path.GetDirectoryName(fileNm);
            this.FileName = Path.GetFileName(fileNm);
            this.FullFileName = fileNm;
            this.SheetName = sheetNm;
            // The column text comes from GetExcelLines(x), followed by the one-based row. The
            // parentheses make the addition numeric: with y = 4 the row is "5", whereas without
            // them string concatenation would produce "41".
            this.Cell = info.valdarix.Common.api.DataUtil.GetExcelLines(x) + (y + 1);
            this.Cell_X = x;
            this.Cell_Y = y;
            this.Shape = null;
            this.ShapeIdx = 0;
            this.ContentsNo = string.Empty;
            this.Value = value;
            this.EditValue = value;
            this.IsShape = false;
            this.GrpParentName = string.Empty;
            this.FontText = fontText;
        }

        /// <summary>
        /// コンストラクタ(Shape)
        /// </summary>
        /// <param name="fileNm">ファイル名</param>
        /// <param name="sheetNm">シート名</param>
        /// <param name="shapeNm">Shape名</param>
        /// <param name="value">文字列</param>
        /// <param name="grpParent">親のグループ名</param>
        public SearchResultData(int no, string fileNm, string sheetNm, int shapeIdx, string shapeNm, string value, string grpParent, FontText fontText = null)
        {
            this.Select = false;
            this.No = no;
            this.PathName = Path.GetDirectoryName(fileNm);
            this.FileName = Path.GetFileName(fileNm);
            this.FullFileName = fileNm;
            this.SheetName = sheetNm;
            // Null rather than "", so code that tells shapes from cells should use IsShape instead
            // of testing Cell for emptiness.
            this.Cell = null;
            this.Cell_X = 0;
            this.Cell_Y = 0;
            this.Shape = shapeNm;
            this.ShapeIdx = shapeIdx;
            this.ContentsNo = string.Empty;
            this.Value = value;
            this.EditValue = value;
            this.IsShape = true;
            this.GrpParentName = grpParent;
            this.FontText = fontText;
        }

        /// <summary>
        /// コンストラクタ(Ｅし)
        /// </summary>
        /// <param name="fileNm">ファイル名</param>
        /// <param name="contentsNo">見積内訳番号</param>
        /// <param name="value">文字列</param>
        public SearchResultData(int no, string fileNm, string contentsNo, string value)
        {
            // SheetName and Cell are not assigned here and keep their default null, and Cell_X and
            // Cell_Y stay 0. A call with exactly three strings after no selects this overload;
            // four strings select the Shape overload below.
            this.Select = false;
            this.No = no;
            this.PathName = Path.GetDirectoryName(fileNm);
            this.FileName = Path.GetFileName(fileNm);
            this.FullFileName = fileNm;
            this.Shape = null;
            this.ShapeIdx = 0;
            // ToString on a string returns the same text, and a null contentsNo throws
            // NullReferenceException here.
            this.ContentsNo = contentsNo.ToString();
            this.Value = value;
            this.EditValue = value;
            this.IsShape = false;
            this.GrpParentName = string.Empty;
            this.FontText = null;
        }

        /// <summary>
        /// コンストラクタ(Shape)
        /// </summary>
        /// <param name="fileNm">ファイル名</param>
        /// <param name="shapeNm">Shape名</param>
        /// <param name="value">文字列</param>
        /// <param name="grpParent">親のグループ名</param>
        public SearchResultData(int no, string fileNm, string shapeNm, string value, string grpParent)
        {
            this.Select = false;
            this.No = no;
            this.PathName = Path.GetDirectoryName(fileNm);
            this.FileName = Path.GetFileName(fileNm);
            this.FullFileName = fileNm;
            // Uses empty text rather than null for the sheet, and ShapeIdx is always 0 because no
            // index is passed.
            this.SheetName = string.Empty;
            this.Cell = null;
            this.Cell_X = 0;
            this.Cell_Y = 0;
            this.Shape = shapeNm;
            this.ShapeIdx = 0;
            this.ContentsNo = string.Empty;
            this.Value = value;
            this.EditValue = value;
            this.IsShape = true;
            this.GrpParentName = grpParent;
            this.FontText = null;
        }

        /// <summary>
        /// 全情報文字列化
        /// </summary>
        /// <returns>全情報文字列</returns>
        public override string ToString()
        {
            // Prints coordinates rather than Cell or Shape, so every shape hit shows [0][0].
            return "[" + this.FileName + "][" + this.SheetName + "][" + this.Cell_X + "][" + this.Cell_Y + "][" + this.Value + "]";
        }

        /// <summary>
        /// 情報リスト取得(コピー用)
        /// </summary>
        /// <returns>情報リスト</returns>
        public List<object> GetList()
        {
            // Fifteen values in fixed order, from Select through FontText. IsShape, GrpParentName
            // and IsGroup are not included, and anything reading by position depends on this
            // order.
            return new List<object>()
            {
                this.Select,
                this.No,
                this.PathName,
                this.FileName,
                this.FullFileName,
                this.SheetName,
                this.Cell,
                this.Cell_X,
                this.Cell_Y,
                this.ContentsNo,
                this.Value,
                this.EditValue,
                this.Shape,
                this.ShapeIdx,
                this.FontText
            };
        }
    }
}
