// Stand-in for Microsoft Office's Excel automation interface (Microsoft.Office.Interop.Excel),
// which needs Excel itself, a host program these machines lack. Only the members DraroTec calls
// are here. The workbook work is done on the file through NPOI (.xls and .xlsx); what Excel's
// window would show (a selected cell or shape) is printed on standard output instead.
// Ungroup only splits a group in this object model: the file keeps the group when it is saved.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Office.Core;
using NPOI.HSSF.UserModel;
using NPOI.OpenXmlFormats.Dml.Spreadsheet;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        private bool visible;

        public Application()
        {
            Workbooks = new Workbooks(this);
        }

        public Workbooks Workbooks { get; private set; }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (visible)
                {
                    foreach (Workbook book in Workbooks.Books)
                    {
                        book.ShowNew();
                    }
                }
            }
        }

        /// <summary>
        /// Closes every book without saving, whereas Excel asks about unsaved changes.
        /// </summary>
        public void Quit()
        {
            foreach (Workbook book in Workbooks.Books.ToList())
            {
                book.Close(false);
            }
        }
    }

    public class Workbooks
    {
        internal readonly List<Workbook> Books = new List<Workbook>();
        private readonly Application app;

        internal Workbooks(Application app)
        {
            this.app = app;
        }

        public int Count
        {
            get { return Books.Count; }
        }

        /// <summary>
        /// Only a number is accepted here; a workbook name, which Excel also takes, makes
        /// Convert.ToInt32 throw.
        /// </summary>
        public Workbook this[object index]
        {
            get { return Books[Convert.ToInt32(index) - 1]; }
        }

        /// <summary>
        /// Of the optional arguments only ReadOnly is read; Password and the rest are ignored,
        /// whereas Excel uses them.
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null,
            object Password = null, object WriteResPassword = null, object IgnoreReadOnlyRecommended = null,
            object Origin = null, object Delimiter = null, object Editable = null, object Notify = null,
            object Converter = null, object AddToMru = null, object Local = null, object CorruptLoad = null)
        {
            IWorkbook npoiBook;
            using (var stream = new MemoryStream(File.ReadAllBytes(Filename)))
            {
                npoiBook = WorkbookFactory.Create(stream);
            }
            var book = new Workbook(app, npoiBook, Path.GetFullPath(Filename), ReadOnly is bool && (bool)ReadOnly);
            Books.Add(book);
            return book;
        }

        /// <summary>
        /// Template is ignored and a blank .xlsx book with one sheet, Sheet1, is made; Excel
        /// creates the book from the given template.
        /// </summary>
        public Workbook Add(object Template = null)
        {
            var npoiBook = new XSSFWorkbook();
            npoiBook.CreateSheet("Sheet1");
            var book = new Workbook(app, npoiBook, null, false);
            Books.Add(book);
            return book;
        }
    }

    public class Workbook
    {
        internal readonly Application App;
        internal readonly IWorkbook Book;
        private readonly bool readOnly;
        private int newNo;

        internal Workbook(Application app, IWorkbook book, string fullName, bool readOnly)
        {
            App = app;
            Book = book;
            FullName = fullName;
            this.readOnly = readOnly;
            Sheets = new Sheets(this);
        }

        public string FullName { get; private set; }

        public string Name
        {
            // Until ShowNew runs, newNo is 0, so an unsaved book is called Book0; Excel numbers
            // new books from Book1.
            get { return FullName != null ? Path.GetFileName(FullName) : "Book" + newNo; }
        }

        public Sheets Sheets { get; private set; }

        /// <summary>
        /// Does nothing, whereas Excel makes this the active workbook.
        /// </summary>
        public void Activate()
        {
        }

        /// <summary>
        /// Saves only when SaveChanges is true, and Filename is ignored; with SaveChanges omitted
        /// Excel would ask the user, but here changes are dropped.
        /// </summary>
        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null)
        {
            if (SaveChanges is bool && (bool)SaveChanges && FullName != null && !readOnly)
            {
                Save(FullName);
            }
            App.Workbooks.Books.Remove(this);
        }

        /// <summary>A new workbook that Excel would show is saved as a file, whose path is printed.</summary>
        internal void ShowNew()
        {
            if (FullName != null)
            {
                return;
            }
            string dir = Environment.GetEnvironmentVariable("DRAROTEC_EXCEL_OUT") ?? Path.GetTempPath();
            do
            {
                newNo++;
                FullName = Path.Combine(dir, "Book" + newNo + ".xlsx");
            }
            while (File.Exists(FullName));
            Save(FullName);
            Console.WriteLine("Excel: new workbook " + FullName);
        }

        private void Save(string path)
        {
            using (var stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                Book.Write(stream);
            }
        }
    }

    public class Sheets
    {
        private readonly Workbook book;
        private readonly Dictionary<int, object> sheets = new Dictionary<int, object>();

        internal Sheets(Workbook book)
        {
            this.book = book;
        }

        public int Count
        {
            get { return book.Book.NumberOfSheets; }
        }

        /// <summary>1-based; a chart sheet is a Chart, not a Worksheet.</summary>
        public dynamic this[object index]
        {
            get
            {
                int i = Convert.ToInt32(index) - 1;
                if (!sheets.ContainsKey(i))
                {
                    ISheet sheet = book.Book.GetSheetAt(i);
                    sheets[i] = sheet is XSSFChartSheet ? (object)new Chart(sheet.SheetName) : new Worksheet(book, sheet);
                }
                return sheets[i];
            }
        }
    }

    public class Chart
    {
        internal Chart(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public class Worksheet
    {
        internal readonly Workbook Book;
        internal readonly ISheet Sheet;
        private Shapes shapes;

        internal Worksheet(Workbook book, ISheet sheet)
        {
            Book = book;
            Sheet = sheet;
        }

        public string Name
        {
            get { return Sheet.SheetName; }
        }

        public Range Cells
        {
            // Always the .xlsx grid size, even for an .xls book, whose sheets in Excel have 65536
            // rows and 256 columns.
            get { return new Range(this, 1, 1, 1048576, 16384); }
        }

        public Range Range
        {
            get { return Cells; }
        }

        /// <summary>From the first to the last row and column that hold a cell; A1 on an empty sheet.</summary>
        public Range UsedRange
        {
            get
            {
                int r1 = int.MaxValue, r2 = 0, c1 = int.MaxValue, c2 = 0;
                foreach (IRow row in Sheet)
                {
                    if (row.LastCellNum <= 0)
                    {
                        continue;
                    }
                    r1 = Math.Min(r1, row.RowNum + 1);
                    r2 = Math.Max(r2, row.RowNum + 1);
                    c1 = Math.Min(c1, row.FirstCellNum + 1);
                    c2 = Math.Max(c2, row.LastCellNum);
                }
                return r2 == 0 ? new Range(this, 1, 1, 1, 1) : new Range(this, r1, c1, r2, c2);
            }
        }

        public Shapes Shapes
        {
            get { return shapes ?? (shapes = new Shapes(this)); }
        }

        /// <summary>
        /// Does nothing, whereas Excel makes this the active sheet.
        /// </summary>
        public void Activate()
        {
        }
    }

    public class Range
    {
        private readonly Worksheet ws;
        private readonly int r1, c1, r2, c2;

        internal Range(Worksheet ws, int r1, int c1, int r2, int c2)
        {
            this.ws = ws;
            this.r1 = r1;
            this.c1 = c1;
            this.r2 = r2;
            this.c2 = c2;
        }

        /// <summary>[row, column] counts from this range's top left; ["A1", "C5"] names cells of the sheet.</summary>
        public Range this[object a, object b = null]
        {
            get
            {
                if (a is string)
                {
                    var from = new CellReference((string)a);
                    var to = b is string ? new CellReference((string)b) : from;
                    return new Range(ws, from.Row + 1, from.Col + 1, to.Row + 1, to.Col + 1);
                }
                int row = r1 + Convert.ToInt32(a) - 1;
                int col = c1 + Convert.ToInt32(b) - 1;
                return new Range(ws, row, col, row, col);
            }
        }

        public int Row
        {
            get { return r1; }
        }

        public int Column
        {
            get { return c1; }
        }

        public Lines Rows
        {
            get { return new Lines(r2 - r1 + 1); }
        }

        public Lines Columns
        {
            get { return new Lines(c2 - c1 + 1); }
        }

        public Range Next
        {
            get { return new Range(ws, r1, c1 + 1, r1, c1 + 1); }
        }

        public double ColumnWidth
        {
            set { ws.Sheet.SetColumnWidth(c1 - 1, (int)(value * 256)); }
        }

        /// <summary>Width in points of the range's columns.</summary>
        public double Width
        {
            get
            {
                double width = 0;
                for (int c = c1; c <= c2; c++)
                {
                    width += ws.Sheet.GetColumnWidthInPixels(c - 1) * 0.75;
                }
                return width;
            }
        }

        /// <summary>One cell: its value; several: a 1-based object[rows, columns].</summary>
        public dynamic Value
        {
            get { return get_Value(); }
        }

        public object get_Value(object RangeValueDataType = null)
        {
            if (r1 == r2 && c1 == c2)
            {
                return CellValue(GetCell(r1, c1, false));
            }
            var values = (object[,])Array.CreateInstance(typeof(object), new[] { r2 - r1 + 1, c2 - c1 + 1 }, new[] { 1, 1 });
            for (int r = r1; r <= r2; r++)
            {
                IRow row = ws.Sheet.GetRow(r - 1);
                for (int c = c1; row != null && c <= c2; c++)
                {
                    values[r - r1 + 1, c - c1 + 1] = CellValue(row.GetCell(c - 1));
                }
            }
            return values;
        }

        /// <summary>
        /// Only the top-left cell is written and RangeValueDataType is ignored; Excel writes the
        /// value into every cell of the range.
        /// </summary>
        public void set_Value(object RangeValueDataType, object value)
        {
            ICell cell = GetCell(r1, c1, true);
            if (value == null)
            {
                cell.SetBlank();
            }
            else if (value is DateTime)
            {
                cell.SetCellValue((DateTime)value);
            }
            else if (value is bool)
            {
                cell.SetCellValue((bool)value);
            }
            else if (value is string)
            {
                cell.SetCellValue((string)value);
            }
            else
            {
                cell.SetCellValue(Convert.ToDouble(value));
            }
        }

        /// <summary>The text the cell shows under its number format.</summary>
        public string Text
        {
            get
            {
                ICell cell = GetCell(r1, c1, false);
                if (cell == null)
                {
                    return string.Empty;
                }
                var formatter = new DataFormatter();
                try
                {
                    return formatter.FormatCellValue(cell, ws.Book.Book.GetCreationHelper().CreateFormulaEvaluator());
                }
                catch (Exception)
                {
                    return Convert.ToString(CellValue(cell));
                }
            }
        }

        public string NumberFormat
        {
            get
            {
                ICell cell = GetCell(r1, c1, false);
                return cell == null ? "General" : cell.CellStyle.GetDataFormatString();
            }
            set
            {
                ICell cell = GetCell(r1, c1, true);
                ICellStyle style = ws.Book.Book.CreateCellStyle();
                style.CloneStyleFrom(cell.CellStyle);
                style.DataFormat = ws.Book.Book.CreateDataFormat().GetFormat(value);
                cell.CellStyle = style;
            }
        }

        public Characters get_Characters(object Start, object Length)
        {
            return new Characters(this, Convert.ToInt32(Start), Convert.ToInt32(Length));
        }

        internal IRichTextString RichText
        {
            get { return GetCell(r1, c1, true).RichStringCellValue; }
        }

        internal void SetRichText(IRichTextString text)
        {
            GetCell(r1, c1, true).SetCellValue(text);
        }

        internal IWorkbook Book
        {
            get { return ws.Book.Book; }
        }

        public object Select()
        {
            if (ws.Book.App.Visible)
            {
                Console.WriteLine("Excel: " + ws.Book.FullName + " [" + ws.Name + "] " + new CellReference(r1 - 1, c1 - 1).FormatAsString());
            }
            return true;
        }

        private ICell GetCell(int row, int col, bool create)
        {
            IRow r = ws.Sheet.GetRow(row - 1) ?? (create ? ws.Sheet.CreateRow(row - 1) : null);
            if (r == null)
            {
                return null;
            }
            return r.GetCell(col - 1) ?? (create ? r.CreateCell(col - 1) : null);
        }

        /// <summary>As Excel gives it: text, a number as double, a date-formatted number as DateTime, empty as null.</summary>
        private static object CellValue(ICell cell)
        {
            if (cell == null)
            {
                return null;
            }
            CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
            switch (type)
            {
                case CellType.String:
                    return cell.StringCellValue;
                case CellType.Numeric:
                    if (DateUtil.IsCellDateFormatted(cell))
                    {
                        return DateUtil.GetJavaDate(cell.NumericCellValue);
                    }
                    return cell.NumericCellValue;
                case CellType.Boolean:
                    return cell.BooleanCellValue;
                case CellType.Error:
                    return (int)cell.ErrorCellValue;
                default:
                    return null;
            }
        }
    }

    public class Lines
    {
        internal Lines(int count)
        {
            Count = count;
        }

        public int Count { get; private set; }
    }

    /// <summary>A span of a cell's text; its Font colours or strikes that span.</summary>
    public class Characters
    {
        private readonly Range range;
        private readonly int start, length;
        private readonly Shape shape;

        internal Characters(Range range, int start, int length)
        {
            this.range = range;
            this.start = start;
            this.length = length;
            Font = new Font(this);
        }

        /// <summary>
        /// Font is left null for a shape's text, whereas Excel gives every Characters object a
        /// Font.
        /// </summary>
        internal Characters(Shape shape)
        {
            this.shape = shape;
        }

        public Font Font { get; private set; }

        public string Text
        {
            get { return shape.GetText(); }
            set { shape.SetText(value); }
        }

        /// <summary>Gives the span a new font with the colour and strikethrough set so far.</summary>
        internal void Apply(byte[] rgb, bool? strike)
        {
            var text = (XSSFRichTextString)range.RichText;
            var font = (XSSFFont)range.Book.CreateFont();
            if (rgb != null)
            {
                font.SetColor(new XSSFColor(rgb));
            }
            font.IsStrikeout = strike == true;
            text.ApplyFont(start - 1, Math.Min(start - 1 + length, text.Length), font);
            range.SetRichText(text);
        }
    }

    public class Font
    {
        private readonly Characters characters;
        private byte[] rgb;
        private bool? strike;

        internal Font(Characters characters)
        {
            this.characters = characters;
        }

        /// <summary>An OLE colour (0x00BBGGRR), as ColorTranslator.ToOle gives it.</summary>
        public object Color
        {
            set
            {
                int ole = Convert.ToInt32(value);
                rgb = new[] { (byte)(ole & 0xFF), (byte)((ole >> 8) & 0xFF), (byte)((ole >> 16) & 0xFF) };
                characters.Apply(rgb, strike);
            }
        }

        public object Strikethrough
        {
            set
            {
                strike = Convert.ToBoolean(value);
                characters.Apply(rgb, strike);
            }
        }
    }

    public class Shapes : ShapeView<Shape>
    {
        internal Shapes(Worksheet ws)
        {
            var xssf = ws.Sheet as XSSFSheet;
            var hssf = ws.Sheet as HSSFSheet;
            if (xssf != null && xssf.GetDrawingPatriarch() != null)
            {
                // NPOI lists the shapes inside a group at the top level too: those are left to their group.
                List<XSSFShape> all = xssf.GetDrawingPatriarch().GetShapes();
                var inGroups = new HashSet<object>(all.OfType<XSSFShapeGroup>().SelectMany(g => Members(g.GetCTGroupShape())));
                Items.AddRange(all.Where(s => !inGroups.Contains(Ct(s))).Select(s => new Shape(ws, s)));
            }
            else if (hssf != null && hssf.DrawingPatriarch != null)
            {
                Items.AddRange(((HSSFPatriarch)hssf.DrawingPatriarch).Children
                    .Where(s => !(s is HSSFComment)).Select(s => new Shape(ws, s)));
            }
        }

        private static IEnumerable<object> Members(CT_GroupShape group)
        {
            return group.Shapes.Cast<object>().Concat(group.Pictures).Concat(group.Connectors)
                .Concat(group.Groups).Concat(group.Groups.SelectMany(Members));
        }

        private static object Ct(XSSFShape shape)
        {
            if (shape is XSSFSimpleShape)
            {
                return ((XSSFSimpleShape)shape).GetCTShape();
            }
            if (shape is XSSFShapeGroup)
            {
                return ((XSSFShapeGroup)shape).GetCTGroupShape();
            }
            if (shape is XSSFPicture)
            {
                return ((XSSFPicture)shape).GetCTPicture();
            }
            return shape is XSSFConnector ? ((XSSFConnector)shape).GetCTConnector() : (object)shape;
        }
    }

    public class Shape
    {
        private readonly Worksheet ws;
        private readonly object shape;
        private readonly List<Shape> items = new List<Shape>();

        internal Shape(Worksheet ws, object shape)
        {
            this.ws = ws;
            this.shape = shape;
            var xGroup = shape as XSSFShapeGroup;
            var hGroup = shape as HSSFShapeGroup;
            if (xGroup != null)
            {
                CT_GroupShape ct = xGroup.GetCTGroupShape();
                XSSFDrawing drawing = xGroup.GetDrawing();
                Name = ct.nvGrpSpPr.cNvPr.name;
                Type = MsoShapeType.msoGroup;
                items.AddRange(ct.Shapes.Select(s => new Shape(ws, new GroupItem(drawing, s))));
                items.AddRange(ct.Groups.Select(g => new Shape(ws, new XSSFShapeGroup(drawing, g))));
            }
            else if (hGroup != null)
            {
                Name = hGroup.ShapeName ?? string.Empty;
                Type = MsoShapeType.msoGroup;
                items.AddRange(hGroup.Children.Select(s => new Shape(ws, s)));
            }
            else if (shape is XSSFSimpleShape)
            {
                CT_Shape ct = ((XSSFSimpleShape)shape).GetCTShape();
                Name = ct.nvSpPr.cNvPr.name;
                Type = ct.nvSpPr.cNvSpPr != null && ct.nvSpPr.cNvSpPr.txBox ? MsoShapeType.msoTextBox : MsoShapeType.msoAutoShape;
            }
            else if (shape is HSSFSimpleShape)
            {
                Name = ((HSSFShape)shape).ShapeName ?? string.Empty;
                Type = shape is HSSFTextbox ? MsoShapeType.msoTextBox
                    : ((HSSFSimpleShape)shape).ShapeType == HSSFSimpleShape.OBJECT_TYPE_LINE ? MsoShapeType.msoLine : MsoShapeType.msoAutoShape;
            }
            else
            {
                Name = shape is XSSFShape ? ((XSSFShape)shape).ShapeName : ((HSSFShape)shape).ShapeName;
                Type = shape is XSSFConnector ? MsoShapeType.msoLine : MsoShapeType.msoPicture;
            }
        }

        public string Name { get; private set; }

        public MsoShapeType Type { get; private set; }

        public IEnumerable GroupItems
        {
            get { return items; }
        }

        public TextFrame TextFrame
        {
            get { return new TextFrame(this); }
        }

        /// <summary>
        /// Returns nothing, while Excel's Ungroup returns the ungrouped shapes as a ShapeRange.
        /// </summary>
        public void Ungroup()
        {
            ws.Shapes.Replace(this, items);
        }

        public void Select(object Replace = null)
        {
            if (ws.Book.App.Visible)
            {
                Console.WriteLine("Excel: " + ws.Book.FullName + " [" + ws.Name + "] shape " + Name);
            }
        }

        internal string GetText()
        {
            if (shape is XSSFSimpleShape)
            {
                return ((XSSFSimpleShape)shape).Text;
            }
            var text = shape is HSSFSimpleShape ? ((HSSFSimpleShape)shape).String : null;
            return text == null ? string.Empty : text.String;
        }

        /// <summary>Lines separated by "\n" become the shape's paragraphs.</summary>
        internal void SetText(string value)
        {
            var xShape = shape as XSSFSimpleShape;
            if (xShape != null)
            {
                xShape.ClearText();
                foreach (string line in value.Split('\n'))
                {
                    xShape.AddNewTextParagraph(line);
                }
            }
            else
            {
                ((HSSFSimpleShape)shape).String = new HSSFRichTextString(value);
            }
        }

        /// <summary>A shape inside a group, which NPOI does not list itself.</summary>
        private class GroupItem : XSSFSimpleShape
        {
            internal GroupItem(XSSFDrawing drawing, CT_Shape ctShape) : base(drawing, ctShape)
            {
            }
        }
    }

    public class TextFrame
    {
        private readonly Shape shape;

        internal TextFrame(Shape shape)
        {
            this.shape = shape;
        }

        /// <summary>
        /// Start and Length are ignored, so the whole text of the shape is read or replaced; Excel
        /// limits it to that span.
        /// </summary>
        public Characters Characters(object Start = null, object Length = null)
        {
            return new Characters(shape);
        }
    }
}

namespace Microsoft.Office.Core
{
    public enum MsoShapeType
    {
        msoAutoShape = 1,
        msoCallout = 2,
        msoGroup = 6,
        msoLine = 9,
        msoPicture = 13,
        msoTextBox = 17
    }
}
