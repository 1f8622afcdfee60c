/*
 * Checks search rules that need no window: character diffs, Excel column letters, and how
 * SearchOpt turns a typed number, date or file-pattern list into a search type. It also checks how
 * XlsApi lists and reads the sheets of a book, and how it writes a result book whose text keeps a
 * colour and strike per character. The two workbook tests write real files under the temp folder,
 * each with a unique name. They call OpenExcelApplication before their XlsApi calls and
 * CloseExcelApplication or ReleaseObject after.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using NPOI.XSSF.UserModel;
using info.valdarix.DraroTec.api;
using info.valdarix.DraroTec.data;
using Xunit;

namespace DraroTec.Tests
{
    public class RulesTests
    {
        [Fact]
        public void DiffCharGivesTheChangedSpansOfBothStrings()
        {
            // There are two changes. The "c" at 2 became "XY" at 2. The "e" at 4 was dropped,
            // which shows as a zero-length span at 5 in the new string, the place of the kept "f".
            DiffResult[] diffs = DiffMgr.DiffChar("abcdef", "abXYdf");
            // Only entries with Mod set are changed spans; the unchanged runs are dropped here.
            var mods = diffs.Where(d => d.Mod).ToArray();

            Assert.Equal(2, mods.Length);
            Assert.Equal(new[] { 2, 1, 2, 2 }, new[] { mods[0].OrgStart, mods[0].OrgLength, mods[0].ModStart, mods[0].ModLength });
            Assert.Equal(new[] { 4, 1, 5, 0 }, new[] { mods[1].OrgStart, mods[1].OrgLength, mods[1].ModStart, mods[1].ModLength });
            Assert.DoesNotContain(DiffMgr.DiffChar("same", "same"), d => d.Mod);
            // An empty old string gives a single change that covers all three new characters, and
            // ToString lists its four numbers in this order.
            Assert.Equal("Mod, OrgStart:0, OrgLen:0, ModStart:0, ModLen:3", DiffMgr.DiffChar("", "new").Single().ToString());
        }

        /// <summary>
        /// The index is zero-based: 26 is the first two-letter column, 701 is the last one, and
        /// 16383 is the last column an .xlsx sheet allows.
        /// </summary>
        [Theory]
        [InlineData(0, "A")]
        [InlineData(25, "Z")]
        [InlineData(26, "AA")]
        [InlineData(701, "ZZ")]
        [InlineData(702, "AAA")]
        [InlineData(16383, "XFD")]
        public void ColumnLettersFollowExcel(int index, string letters)
        {
            Assert.Equal(letters, DataUtil.GetExcelLines(index));
            // Both DataUtil classes must give the same letters for every index.
            Assert.Equal(letters, info.valdarix.Common.api.DataUtil.GetExcelLines(index));
        }

        [Fact]
        public void NumberKeyThatIsNoNumberMakesAnErrorSearch()
        {
            var opt = new SearchOpt("*.xlsx", "/tmp", false, new SearchTarget(false, true, false));
            // "12.5" parses, so the option becomes a number search with that key.
            opt.SetSearchNum("12.5");
            Assert.Equal(DraroTecConst.SEARCH_TYPE.NUMBER, opt.SearchType);
            Assert.Equal(12.5, opt.SearchKeyNum);

            // A key that does not parse turns the same option into an error search.
            opt.SetSearchNum("abc");
            Assert.Equal(DraroTecConst.SEARCH_TYPE.ERROR, opt.SearchType);
        }

        [Fact]
        public void DateKeyLeavesEmptyPartsOpenAndABadPartFailsAll()
        {
            var opt = new SearchOpt("*.xlsx", "/tmp", false, new SearchTarget(false, true, false));
            // The parts are year, month, day, hour, minute and second; an empty string or null
            // leaves that part null, so it stays open.
            opt.SetSearchDate("2024", "", "5", null, "30", "");
            Assert.Equal(DraroTecConst.SEARCH_TYPE.DATE, opt.SearchType);
            Assert.Equal(new int?[] { 2024, null, 5, null, 30, null },
                new[] { opt.SearchYear, opt.SearchMonth, opt.SearchDate, opt.SearchHour, opt.SearchMin, opt.SearchSec });

            // One part that is not a number fails the whole date, and the year read before it is
            // reset to 0 rather than kept.
            opt.SetSearchDate("2024", "x", "5", null, null, null);
            Assert.Equal(DraroTecConst.SEARCH_TYPE.ERROR, opt.SearchType);
            Assert.Equal(0, opt.SearchYear);
        }

        [Fact]
        public void FilePatternListIsSplitAtSemicolonsAndTrimmed()
        {
            var opt = new SearchOpt("*.xls; *.xlsx", "/tmp", false, new SearchTarget(false, true, false));
            Assert.Equal(new[] { "*.xls", "*.xlsx" }, opt.GetSearchDirList());
        }

        [Fact]
        public void SheetsAreListedAndReadFromA1ZeroBasedAndTrimmedToTheLastUsedCell()
        {
            string path = Path.Combine(Path.GetTempPath(), "drarotec-" + Guid.NewGuid().ToString("N") + ".xlsx");
            var book = new XSSFWorkbook();
            var sheet = book.CreateSheet("S");
            // Only C3 and E5 hold values, so the last used cell is at zero-based row 4, column 3.
            sheet.CreateRow(2).CreateCell(2).SetCellValue("x");
            sheet.CreateRow(4).CreateCell(3).SetCellValue(2.5);
            book.CreateSheet("Empty");
            using (var stream = File.Create(path))
            {
                book.Write(stream);
            }
            // The chart sheet is added to the saved package directly, after NPOI has written the
            // file.
            AddChartSheet(path);

            var api = new XlsApi();
            api.OpenExcelApplication();
            // A path that does not exist gives an empty list rather than an exception.
            var none = api.GetSheetDataList(path + ".none", "false");
            var sheets = api.GetSheetDataList(path, "false");
            var names = api.GetSheetNameList(path);
            api.CloseExcelApplication();

            Assert.Empty(none);
            Assert.Equal(new[] { "S", "Empty", "Chart1" }, names);
            // The chart sheet is among the names but has no data entry.
            Assert.Equal(new[] { "S", "Empty" }, sheets.Select(x => x.Name));
            object[,] data = sheets[0].rngData;
            // Data starts at A1 even though the leading rows and columns are empty, so it is 5
            // rows by 4 columns and its indexes equal the zero-based numbers used to create the
            // cells.
            Assert.Equal(new[] { 5, 4 }, new[] { data.GetLength(0), data.GetLength(1) });
            Assert.Equal("x", data[2, 2]);
            Assert.Equal(2.5, data[4, 3]);
            Assert.Null(data[0, 0]);
            Assert.Equal(4, sheets[0].lineWidth.Count);
            // A sheet with no cells reports zero rows.
            Assert.Equal(0, sheets[1].rowCnt);
        }

        /// <summary>Adds the chart sheet "Chart1" after the sheets of an .xlsx.</summary>
        private static void AddChartSheet(string path)
        {
            // The edits register the new part's content type, link it from the workbook and list
            // it as a third sheet; sheetId 3 follows the two sheets NPOI wrote.
            using (var zip = new ZipArchive(File.Open(path, FileMode.Open), ZipArchiveMode.Update))
            {
                Insert(zip, "[Content_Types].xml", "</Types>", "<Override PartName=\"/xl/chartsheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.chartsheet+xml\"/>");
                Insert(zip, "xl/_rels/workbook.xml.rels", "</Relationships>", "<Relationship Id=\"rIdChart\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/chartsheet\" Target=\"chartsheets/sheet1.xml\"/>");
                Insert(zip, "xl/workbook.xml", "</sheets>", "<sheet name=\"Chart1\" sheetId=\"3\" r:id=\"rIdChart\"/>");
                using (var writer = new StreamWriter(zip.CreateEntry("xl/chartsheets/sheet1.xml").Open()))
                {
                    writer.Write("<chartsheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"/>");
                }
            }
        }

        /// <summary>
        /// Reads the whole named entry, deletes it and writes a new entry under the same name with
        /// text put before each occurrence of before. The entry must exist, and if before is absent
        /// the entry is rewritten unchanged.
        /// </summary>
        private static void Insert(ZipArchive zip, string name, string before, string text)
        {
            ZipArchiveEntry entry = zip.GetEntry(name);
            string xml;
            using (var reader = new StreamReader(entry.Open()))
            {
                xml = reader.ReadToEnd();
            }
            entry.Delete();
            using (var writer = new StreamWriter(zip.CreateEntry(name).Open()))
            {
                writer.Write(xml.Replace(before, text + before));
            }
        }

        [Fact]
        public void ExcelOutputGivesEachCharacterOfTheFontColumnItsColourAndStrike()
        {
            string dir = Path.Combine(Path.GetTempPath(), "drarotec-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The result book is expected in this folder; the variable stays set for the rest of
            // the test process.
            Environment.SetEnvironmentVariable("DRAROTEC_EXCEL_OUT", dir);
            var font = new info.valdarix.Common.data.FontText();
            font.AddChar("a", System.Drawing.Color.Red, false);
            font.AddChar("b", System.Drawing.Color.Black, true);

            var api = new XlsApi();
            api.OpenExcelApplication();
            api.NewAddWorkbookForSearchResultWithFont(new[,] { { "No.", "Value" }, { "1", "ab" } }, 1,
                new System.Collections.Generic.List<info.valdarix.Common.data.FontText> { font }, new System.Collections.Generic.List<int> { 35, 70 });
            // The file is read only after ReleaseObject, and the test expects it as Book1.xlsx.
            api.ReleaseObject();

            // Open reads the file into memory, so the book is parsed without holding the file
            // open.
            var book = (XSSFWorkbook)Ui.Open(Path.Combine(dir, "Book1.xlsx"));
            var text = (XSSFRichTextString)book.GetSheetAt(0).GetRow(1).GetCell(1).RichStringCellValue;
            Assert.Equal("ab", text.String);
            Assert.Equal(new byte[] { 255, 0, 0 }, ((XSSFFont)text.GetFontAtIndex(0)).GetXSSFColor().RGB);
            Assert.False(text.GetFontAtIndex(0).IsStrikeout);
            Assert.True(text.GetFontAtIndex(1).IsStrikeout);
            // NPOI gives column widths in 1/256 of a character, so this is a width of 10
            // characters.
            Assert.Equal(10 * 256, book.GetSheetAt(0).GetColumnWidth(1));
        }
    }
}
