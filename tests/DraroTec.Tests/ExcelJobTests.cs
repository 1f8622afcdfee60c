/*
 * Drives the program's windows as a user would: from the main window through condition tabs to the
 * result tabs that searches open. The tests check the result grids, the dialog messages and the
 * workbooks on disk. Every search goes through Search, which requires exactly one new result tab
 * and turns its grid into "file/sheet/place=value" strings, so a whole result compares as one
 * joined line. Replace, update, output and edit all act on the grid of such a result tab, so they
 * follow a search. Files and captured console output are read back only after the windows have
 * acted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using info.valdarix.DraroTec.data;
using info.valdarix.DraroTec.forms;
using NPOI.SS.UserModel;
using Xunit;

namespace DraroTec.Tests
{
    /// <summary>The program's jobs, started and clicked through as a user does, on workbooks the tests make.</summary>
    public class ExcelJobTests
    {
        /// <summary>
        /// xUnit creates a new instance for every test and every theory case, so MakeWorkbooks runs
        /// again for each of them.
        /// </summary>
        private readonly string dir = Ui.MakeWorkbooks();

        /// <summary>Searches from a new condition tab and gives the result tab with its hits as "file/sheet/place=value".</summary>
        private static ExcelResultForm Search(EditExMain main, ConditionForm condition, out List<string> hits)
        {
            // The counts before and after prove that the click opened exactly one result tab. Only
            // then is the last of rstFrms.Values taken as that tab.
            int before = main.rstFrms.Count;
            Ui.Click(condition, "btnSearch");
            Assert.Equal(before + 1, main.rstFrms.Count);
            var result = (ExcelResultForm)main.rstFrms.Values.Last();
            hits = Hits(result);
            return result;
        }

        private ExcelResultForm SearchShapes(EditExMain main, string key, out List<string> hits)
        {
            ConditionForm condition = Ui.NewCondition(main, key, dir);
            // This selects shape search on the new condition tab before the search runs.
            Ui.Get<RadioButton>(condition, "rbShape").Checked = true;
            return Search(main, condition, out hits);
        }

        private static List<string> Hits(ExcelResultForm result)
        {
            // A row whose Shape column holds a string shows that string as its place; any other
            // row shows its Cell. For example, "a.xlsx/Data/B1=hello". An unnamed shape still
            // gives a string, so its place is empty, as in "b.xls/Old/=xls box hello".
            return Ui.Get<DataGridView>(result, "grdResult").Rows.Cast<DataGridViewRow>()
                .Select(r => ((DataRowView)r.DataBoundItem).Row)
                .Select(r => r["FileName"] + "/" + r["SheetName"] + "/" + (r["Shape"] is string ? r["Shape"] : r["Cell"]) + "=" + r["Value"])
                .ToList();
        }

        [Fact]
        public void MainWindowShowsVersionMenusAndTopPage()
        {
            Ui.Run(() =>
            {
                EditExMain main = Ui.StartMain();
                var tabs = Ui.Get<TabControl>(main, "tabMainCtl");
                var topMenu = Ui.Get<ToolStripMenuItem>(main, "TopPage_MenuItem");
                // The title carries the version and the top page is the first tab. Its menu item
                // stays disabled while that page is open.
                Assert.Contains("1.04.03.0", main.Text);
                Assert.Equal("トップページ", tabs.TabPages[0].Text);
                Assert.False(topMenu.Enabled);

                // Closing the top page leaves no tab and enables the menu item again, so the page
                // can be reopened.
                main.topFrm.Close();
                Assert.Equal(0, tabs.TabPages.Count);
                Assert.True(topMenu.Enabled);
                Ui.Click(main, "New_MenuItem");
                Ui.Click(main, "New_MenuItem");
                // The second condition tab gets the suffix (2), and the newest tab becomes the
                // selected one, at index 1.
                Assert.Equal(new[] { "検索条件", "検索条件(2)" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Text));
                Assert.Equal(1, tabs.SelectedIndex);
                topMenu.PerformClick();
                // Reopening the top page adds it after the two condition tabs, at index 2, not in
                // front of them.
                Assert.Equal("トップページ", tabs.TabPages[2].Text);

                Ui.Click(main, "VersionMenuItem");
                // Single also proves that exactly one version window is open. Its OK button must
                // dispose it, not just hide it.
                Form version = Application.OpenForms.Cast<Form>().Single(f => f is VersionForm);
                Assert.Equal("1.04.03.0", Ui.Get<Label>(version, "lblVersion").Text);
                Ui.Click(version, "btnOk");
                Assert.True(version.IsDisposed);
                main.Close();
            });
        }

        [Fact]
        public void SearchRefusesAMissingKeyThenAMissingFolderAndTellsOfABadPattern()
        {
            Ui.Run(() =>
            {
                EditExMain main = Ui.StartMain();
                using (var dialogs = new Ui.Dialogs())
                {
                    // Three refusals come in this order: an empty key, a folder that does not
                    // exist under dir, and the regular expression "(", which lacks its closing
                    // parenthesis.
                    Ui.Click(Ui.NewCondition(main, "", dir), "btnSearch");
                    Ui.Click(Ui.NewCondition(main, "hello", Path.Combine(dir, "none")), "btnSearch");
                    ConditionForm condition = Ui.NewCondition(main, "(", dir);
                    Ui.Get<CheckBox>(condition, "chkRegex").Checked = true;
                    Ui.Click(condition, "btnSearch");
                    // The first two messages are compared whole. The third is checked only up to
                    // the bracket that opens its detail.
                    Assert.Equal(new[] { "検索条件が指定されていません。", "検索フォルダが存在しません。" }, dialogs.Texts.Take(2));
                    Assert.StartsWith("データが読み込みできませんでした。[", dialogs.Texts[2]);
                }
                // None of the three refused searches may open a result tab.
                Assert.Empty(main.rstFrms);
                main.Close();
            });
        }

        /// <summary>
        /// With no option, the key matches case-insensitively anywhere in a cell of either file.
        /// chkUpperLower keeps only the lowercase hits, and chkEq keeps only the cell equal to the
        /// key. A regex ignores case, since ^h.*d$ and ^H.*D$ give the same two cells. The key
        /// 1,234 finds B3 only with chkText. An empty expected string means no hits at all.
        /// </summary>
        [Theory]
        [InlineData("hello", "", "a.xlsx/Data/A1=Hello World|a.xlsx/Data/B1=hello|a.xlsx/Data/C4=HelloWorld|a.xlsx/Second/B2=second hello|b.xls/Old/A1=HELLO again")]
        [InlineData("hello", "chkUpperLower", "a.xlsx/Data/B1=hello|a.xlsx/Second/B2=second hello")]
        [InlineData("hello", "chkEq", "a.xlsx/Data/B1=hello")]
        [InlineData("^h.*d$", "chkRegex", "a.xlsx/Data/A1=Hello World|a.xlsx/Data/C4=HelloWorld")]
        [InlineData("^H.*D$", "chkRegex", "a.xlsx/Data/A1=Hello World|a.xlsx/Data/C4=HelloWorld")]
        [InlineData("1,234", "chkText", "a.xlsx/Data/B3=1,234")]
        [InlineData("1,234", "", "")]
        public void TextSearchFollowsItsOptions(string key, string option, string expected)
        {
            Ui.Run(() =>
            {
                EditExMain main = Ui.StartMain();
                ConditionForm condition = Ui.NewCondition(main, key, dir);
                // An empty option leaves every check box at its default.
                if (option != "")
                {
                    Ui.Get<CheckBox>(condition, option).Checked = true;
                }
                List<string> hits;
                Search(main, condition, out hits);
                Assert.Equal(expected, string.Join("|", hits));
                main.Close();
            });
        }

        /// <summary>
        /// 数値 compares numbers: 42 hits C3 and B1 of b.xls, while the non-number "forty" hits
        /// nothing. 日付 takes the year, month, day, hour and minute boxes. 2024/5/6 hits A4, and a
        /// day later hits nothing. With the year left empty, month 5 and day 1 still find D3, and
        /// the time 13:45 alone finds B4.
        /// </summary>
        [Theory]
        [InlineData("数値", "42", "", "", "", "", "a.xlsx/Data/C3=42|b.xls/Old/B1=42")]
        [InlineData("数値", "forty", "", "", "", "", "")]
        [InlineData("日付", "", "2024", "5", "6", "", "a.xlsx/Data/A4=2024/5/6")]
        [InlineData("日付", "", "2024", "5", "7", "", "")]
        [InlineData("日付", "", "", "5", "1", "", "a.xlsx/Data/D3=45413")]
        [InlineData("日付", "", "", "", "", "13:45", "a.xlsx/Data/B4=13:45")]
        public void NumberAndDateSearchMatchTheCellValue(string type, string key, string year, string month, string day, string time, string expected)
        {
            Ui.Run(() =>
            {
                EditExMain main = Ui.StartMain();
                ConditionForm condition = Ui.NewCondition(main, key, dir);
                Ui.Get<ComboBox>(condition, "cmbSearchType").SelectedItem = type;
                Ui.Get<TextBox>(condition, "txtSearchYear").Text = year;
                Ui.Get<TextBox>(condition, "txtSearchMonth").Text = month;
                Ui.Get<TextBox>(condition, "txtSearchDate").Text = day;
                // The hour and minute boxes are filled only when a time is given, so "13:45" gives
                // 13 and 45.
                if (time != "")
                {
                    Ui.Get<TextBox>(condition, "txtSearchHour").Text = time.Split(':')[0];
                    Ui.Get<TextBox>(condition, "txtSearchMin").Text = time.Split(':')[1];
                }
                List<string> hits;
                Search(main, condition, out hits);
                Assert.Equal(expected, string.Join("|", hits));
                main.Close();
            });
        }

        [Fact]
        public void SubFolderAndFilePatternPickTheFiles()
        {
            Ui.Run(() =>
            {
                EditExMain main = Ui.StartMain();
                List<string> hits;
                ConditionForm condition = Ui.NewCondition(main, "hello", dir);
                // With subfolders off, b.xls is not searched, so only the four hits of a.xlsx
                // remain.
                Ui.Get<CheckBox>(condition, "chkSubDir").Checked = false;
                Search(main, condition, out hits);
                Assert.DoesNotContain(hits, h => h.StartsWith("b.xls"));
                Assert.Equal(4, hits.Count);

                condition = Ui.NewCondition(main, "hello", dir);
                // The pattern *.xls must leave a.xlsx out, so only the single hit in b.xls
                // remains.
                Ui.Get<ComboBox>(condition, "cmbFile").Text = "*.xls";
                Search(main, condition, out hits);
                Assert.Equal(new[] { "b.xls/Old/A1=HELLO again" }, hits);
                main.Close();
            });
        }

        [Fact]
        public void ShapeSearchFindsTextBoxesShapesAndGroupedShapes()
        {
            Ui.Run(() =>
            {
                EditExMain main = Ui.StartMain();
                List<string> hits;
                ExcelResultForm result = SearchShapes(main, "hello", out hits);
                // The hits cover a text box, a plain shape, a text box inside a group (listed
                // under its own name, TextBox 4) and the unnamed box of b.xls.
                Assert.Equal(new[]
                {
                    "a.xlsx/Data/TextBox 1=Box text hello", "a.xlsx/Data/Rectangle 2=Shape hello",
                    "a.xlsx/Data/TextBox 4=Grouped hello", "b.xls/Old/=xls box hello"
                }, hits);
                var grid = Ui.Get<DataGridView>(result, "grdResult");
                // Only the grouped row, index 2, gets a light green shape cell. The loose text box
                // in row 0 does not.
                Assert.Equal(Color.LightGreen, grid[DraroTecConst.RESULT_GRID_COL_NAME.SHAPE, 2].Style.BackColor);
                Assert.NotEqual(Color.LightGreen, grid[DraroTecConst.RESULT_GRID_COL_NAME.SHAPE, 0].Style.BackColor);
                main.Close();
            });
        }

        [Fact]
        public void ReplaceDeleteAndUpdateWriteTheCellsBackAskingAboutChangedOnes()
        {
            Ui.Run(() =>
            {
                EditExMain main = Ui.StartMain();
                List<string> hits;
                ExcelResultForm result = Search(main, Ui.NewCondition(main, "hello", dir), out hits);
                var grid = Ui.Get<DataGridView>(result, "grdResult");

                // An empty search string replaces nothing.
                Ui.Get<TextBox>(result, "txtReplaceAfter").Text = "Bye";
                Ui.Get<TextBox>(result, "txtReplaceBefore").Text = "";
                Ui.Click(result, "btnReplace");
                Assert.Equal("hello", grid[DraroTecConst.RESULT_GRID_COL_NAME.EDIT_VALUE, 1].Value);
                Ui.Get<TextBox>(result, "txtReplaceBefore").Text = "hello";
                Ui.Click(result, "btnReplace");
                // Replacing hello with Bye selects row 1, B1=hello. Row 0, "Hello World", has no
                // lowercase hello and stays unselected, so its cell is left alone in the file at
                // the end.
                Assert.Equal("True", grid[DraroTecConst.RESULT_GRID_COL_NAME.SELECT, 1].Value.ToString());
                Assert.Equal("False", grid[DraroTecConst.RESULT_GRID_COL_NAME.SELECT, 0].Value.ToString());

                // 削除 on the row of "HelloWorld" (no change) leaves four rows.
                grid.CurrentCell = grid[DraroTecConst.RESULT_GRID_COL_NAME.PATH_NAME, 2];
                Ui.Click(result, "delToolStripMenuItem");
                Assert.Equal(4, grid.Rows.Count);

                // The cell of "second hello" is changed in the file after the search.
                IWorkbook book = Ui.Open(Path.Combine(dir, "a.xlsx"));
                book.GetSheet("Second").GetRow(1).GetCell(1).SetCellValue("changed outside");
                using (var stream = File.Create(Path.Combine(dir, "a.xlsx")))
                {
                    book.Write(stream);
                }

                // Three messages appear. The second shows the value changed outside, and the No
                // answered to it leaves B2 as it is. The third reports [1/2]: one of the two
                // selected rows was written.
                using (var dialogs = new Ui.Dialogs(DialogResult.Yes, DialogResult.No, DialogResult.OK))
                {
                    Ui.Click(result, "btnUpdate");
                    Assert.Equal(3, dialogs.Texts.Count);
                    Assert.Contains("changed outside", dialogs.Texts[1]);
                    Assert.Contains("[1/2]", dialogs.Texts[2]);
                }

                book = Ui.Open(Path.Combine(dir, "a.xlsx"));
                // B1 was written, A1 was never selected and B2 was declined. The written row then
                // shows its new value on a light gray cell.
                Assert.Equal("Bye", book.GetSheet("Data").GetRow(0).GetCell(1).StringCellValue);
                Assert.Equal("Hello World", book.GetSheet("Data").GetRow(0).GetCell(0).StringCellValue);
                Assert.Equal("changed outside", book.GetSheet("Second").GetRow(1).GetCell(1).StringCellValue);
                Assert.Equal("Bye", grid[DraroTecConst.RESULT_GRID_COL_NAME.VALUE, 1].Value);
                Assert.Equal(Color.LightGray, grid[DraroTecConst.RESULT_GRID_COL_NAME.VALUE, 1].Style.BackColor);
                main.Close();
            });
        }

        [Fact]
        public void UpdateThatFailsSaysSoBeforeItsCount()
        {
            Ui.Run(() =>
            {
                EditExMain main = Ui.StartMain();
                List<string> hits;
                ExcelResultForm result = Search(main, Ui.NewCondition(main, "hello", dir), out hits);
                Ui.Get<TextBox>(result, "txtReplaceAfter").Text = "Bye";
                Ui.Click(result, "btnReplace");
                // The workbook holding the selected rows is deleted after the replace, so the
                // update cannot write it, and the third message is the cancellation notice.
                File.Delete(Path.Combine(dir, "a.xlsx"));
                using (var dialogs = new Ui.Dialogs(DialogResult.Yes))
                {
                    Ui.Click(result, "btnUpdate");
                    Assert.Equal(3, dialogs.Texts.Count);
                    Assert.Equal("更新がキャンセルされました。", dialogs.Texts[2]);
                }
                main.Close();
            });
        }

        [Fact]
        public void UpdateWritesTheTextOfShapesAndGroupedShapes()
        {
            // This run writes Bye into every shape found. The second run starts a fresh main
            // window and searches for "bye", which the case-insensitive default matches, so the
            // new text must be in the files themselves.
            Ui.Run(() =>
            {
                EditExMain main = Ui.StartMain();
                List<string> hits;
                ExcelResultForm result = SearchShapes(main, "hello", out hits);
                Ui.Get<TextBox>(result, "txtReplaceAfter").Text = "Bye";
                Ui.Click(result, "btnReplace");
                using (new Ui.Dialogs(DialogResult.Yes, DialogResult.OK))
                {
                    Ui.Click(result, "btnUpdate");
                }
                main.Close();
            });
            Ui.Run(() =>
            {
                EditExMain main = Ui.StartMain();
                List<string> hits;
                SearchShapes(main, "bye", out hits);
                Assert.Equal(new[]
                {
                    "a.xlsx/Data/TextBox 1=Box text Bye", "a.xlsx/Data/Rectangle 2=Shape Bye",
                    "a.xlsx/Data/TextBox 4=Grouped Bye", "b.xls/Old/=xls box Bye"
                }, hits);
                main.Close();
            });
        }

        [Fact]
        public void ExcelOutputWritesTheGridToANewWorkbook()
        {
            // The output folder comes from this environment variable, here the test folder, where
            // Book1.xlsx is read back below.
            Environment.SetEnvironmentVariable("DRAROTEC_EXCEL_OUT", dir);
            Ui.Run(() =>
            {
                EditExMain main = Ui.StartMain();
                List<string> hits;
                ExcelResultForm result = Search(main, Ui.NewCondition(main, "hello", dir), out hits);
                var grid = Ui.Get<DataGridView>(result, "grdResult");
                Ui.Click(result, "btnExcelOut");

                ISheet sheet = Ui.Open(Path.Combine(dir, "Book1.xlsx")).GetSheetAt(0);
                // The expected sheet has a header row of "No." and the names of the visible grid
                // columns. Then comes one row per grid row, numbered from 1, with every value as a
                // string.
                var headers = new[] { "No." }.Concat(grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.Name));
                Assert.Equal(headers, sheet.GetRow(0).Cells.Select(c => c.StringCellValue));
                Assert.Equal(grid.Rows.Count + 1, sheet.PhysicalNumberOfRows);
                for (int i = 0; i < grid.Rows.Count; i++)
                {
                    var expected = new[] { (i + 1).ToString() }.Concat(grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => grid[c.Index, i].Value.ToString()));
                    Assert.Equal(expected, sheet.GetRow(i + 1).Cells.Select(c => c.StringCellValue));
                }
                main.Close();
            });
        }

        [Fact]
        public void EditInExcelShowsTheCellOrShapeOfTheRow()
        {
            // The Excel edit is reported on console output, so Console.Out is captured here. It is
            // restored in finally even if the run fails.
            var output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try
            {
                Ui.Run(() =>
                {
                    EditExMain main = Ui.StartMain();
                    List<string> hits;
                    ExcelResultForm result = Search(main, Ui.NewCondition(main, "hello", dir), out hits);
                    var grid = Ui.Get<DataGridView>(result, "grdResult");
                    // Row 1 is B1 of Data and must be reported as "[Data] B1".
                    grid.CurrentCell = grid[DraroTecConst.RESULT_GRID_COL_NAME.PATH_NAME, 1];
                    Ui.Click(result, "editToolStripMenuItem");

                    // The only shape holding "grouped" is the text box inside a group. Editing its
                    // row must report the group, Group 3, rather than TextBox 4.
                    result = SearchShapes(main, "grouped", out hits);
                    Ui.Click(result, "editToolStripMenuItem");
                    main.Close();
                });
            }
            finally
            {
                Console.SetOut(console);
            }
            string file = Path.Combine(dir, "a.xlsx");
            Assert.Contains("Excel: " + file + " [Data] B1", output.ToString());
            Assert.Contains("Excel: " + file + " [Data] shape Group 3", output.ToString());
        }
    }
}
