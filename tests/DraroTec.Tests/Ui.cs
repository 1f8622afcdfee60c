/*
 * Runs all window code on one background STA thread, fills and clicks controls through the forms'
 * private fields by reflection, and answers message boxes from a watcher thread. It also builds
 * and reads the NPOI workbooks the tests search. Run is the way in: StartMain, NewCondition and
 * Click touch controls and belong inside an action given to Run, so forms are made and used on
 * that one thread. Dialogs runs beside it, because a modal message box blocks that thread until
 * something answers it. Test parallelization is off for the assembly, so only one test drives the
 * shared thread at a time.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using info.valdarix.DraroTec.forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DraroTec.Tests
{
    /// <summary>Drives the program's windows the way a user does, and makes the workbooks they work on.</summary>
    public static class Ui
    {
        /// <summary>
        /// Actions for the window thread, which reads this queue for as long as the process lives.
        /// </summary>
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        /// <summary>Runs the action on the one thread where all the tests' windows live.</summary>
        public static void Run(Action action)
        {
            // The exception is caught on the window thread and kept here so it can be thrown on
            // the caller's thread; one left to escape on that thread would end the process.
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    try
                    {
                        action();
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                    // Set after the catch, so the caller is released whether or not the action
                    // failed.
                    done.Set();
                });
                // Blocks until the action has run, so Run must not be called from inside an action
                // or it waits on its own queue forever.
                done.Wait();
            }
            if (error != null)
            {
                // The original exception is kept as the inner exception, with its stack trace.
                throw new Exception(error.Message, error);
            }
        }

        /// <summary>
        /// Field initializers run before this body, so the queue exists when the thread starts on
        /// the first use of Ui.
        /// </summary>
        static Ui()
        {
            var thread = new Thread(() =>
            {
                foreach (Action action in work.GetConsumingEnumerable())
                {
                    action();
                }
            }) { IsBackground = true };
            // Windows Forms needs a single-threaded apartment, and it can only be set before
            // Start.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// GetField does not return private fields declared in a base class, so each base type is
        /// searched in turn. If no type has the field, field stays null and GetValue throws; a
        /// wrong T fails the cast.
        /// </summary>
        public static T Get<T>(object owner, string name)
        {
            Type type = owner.GetType();
            FieldInfo field = null;
            while (field == null && type != null)
            {
                field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                type = type.BaseType;
            }
            return (T)field.GetValue(owner);
        }

        /// <summary>
        /// Menu and toolbar items, and buttons, are clicked as a user would, which raises their
        /// Click handlers; any other field type fails the cast to Button.
        /// </summary>
        public static void Click(object owner, string name)
        {
            object item = Get<object>(owner, name);
            if (item is ToolStripItem)
            {
                ((ToolStripItem)item).PerformClick();
            }
            else
            {
                ((Button)item).PerformClick();
            }
        }

        public static EditExMain StartMain()
        {
            var main = new EditExMain(new string[0], "1.04.03.0");
            main.Show();
            // Lets the new window handle the messages that Show queued before a test touches it.
            Application.DoEvents();
            return main;
        }

        /// <summary>Opens a new condition tab and fills it; a cell search for text unless changed.</summary>
        public static ConditionForm NewCondition(EditExMain main, string key, string dir)
        {
            Click(main, "New_MenuItem");
            // The newest condition form is assumed to be the last value of cndFrms.
            ConditionForm condition = main.cndFrms.Values.Last();
            Get<TextBox>(condition, "txtSearchKey").Text = key;
            Get<TextBox>(condition, "txtDir").Text = dir;
            return condition;
        }

        /// <summary>Answers each message box that opens, in order, and keeps their texts.</summary>
        public sealed class Dialogs : IDisposable
        {
            private readonly Queue<DialogResult> answers;
            private readonly Thread thread;
            /// <summary>
            /// Volatile, so the watcher sees the flag set by Dispose on another thread.
            /// </summary>
            private volatile bool stop;
            /// <summary>
            /// Filled under a lock on itself, so read it under the same lock or after Dispose.
            /// </summary>
            public readonly List<string> Texts = new List<string>();

            public Dialogs(params DialogResult[] answers)
            {
                this.answers = new Queue<DialogResult>(answers);
                thread = new Thread(Watch) { IsBackground = true };
                thread.Start();
            }

            private void Watch()
            {
                var answered = new HashSet<Form>();
                while (!stop)
                {
                    Thread.Sleep(100);
                    Form box;
                    lock (Texts)
                    {
                        // Only visible boxes not yet answered count, so a box that is still
                        // closing is not recorded twice.
                        box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && !answered.Contains(f) && f.Visible);
                        if (box == null)
                        {
                            continue;
                        }
                        answered.Add(box);
                        Texts.Add(Get<string>(box, "msgbox_text"));
                    }
                    // Once the given answers run out, every further box gets OK.
                    DialogResult answer = answers.Count > 0 ? answers.Dequeue() : DialogResult.OK;
                    // Setting DialogResult closes a modal form; it must happen on the box's own
                    // thread, so it is posted without waiting.
                    box.BeginInvoke((Action)(() => box.DialogResult = answer));
                }
            }

            public void Dispose()
            {
                stop = true;
                // Can wait up to one more 100 ms sleep; after this, Texts no longer changes.
                thread.Join();
            }
        }

        /// <summary>
        /// dir/a.xlsx: sheet Data (A1 "Hello World", B1 "hello", B3 1234 as "#,##0", C3 42, D3 45413 (the
        /// serial of 2024/5/1, unformatted), A4 2024/5/6, B4 13:45, C4 "HelloWorld"; text box "TextBox 1",
        /// rectangle "Rectangle 2", group "Group 3" of "TextBox 4" and "Rectangle 5") and sheet Second (B2
        /// "second hello");
        /// dir/sub/b.xls: sheet Old (A1 "HELLO again", B1 42, a text box "xls box hello").
        /// </summary>
        public static string MakeWorkbooks()
        {
            string dir = Path.Combine(Path.GetTempPath(), "drarotec-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "sub"));

            var book = new XSSFWorkbook();
            ISheet sheet = book.CreateSheet("Data");
            IRow row = sheet.CreateRow(0);
            row.CreateCell(0).SetCellValue("Hello World");
            row.CreateCell(1).SetCellValue("hello");
            row = sheet.CreateRow(2);
            // B3 has a display format, so its shown text differs from its stored value.
            Format(row.CreateCell(1), 1234, "#,##0");
            row.CreateCell(2).SetCellValue(42);
            row.CreateCell(3).SetCellValue(45413);
            row = sheet.CreateRow(3);
            Format(row.CreateCell(0), new DateTime(2024, 5, 6).ToOADate(), "yyyy/m/d");
            // 13.75 / 24 of a day is 13:45.
            Format(row.CreateCell(1), 13.75 / 24, "h:mm");
            row.CreateCell(2).SetCellValue("HelloWorld");
            var drawing = (XSSFDrawing)sheet.CreateDrawingPatriarch();
            // Zero-based columns 5 to 8 and rows 1 to 4; the three shapes use rows that do not
            // overlap.
            XSSFTextBox box = drawing.CreateTextbox(new XSSFClientAnchor(0, 0, 0, 0, 5, 1, 8, 4));
            box.SetText("Box text hello");
            box.GetCTShape().nvSpPr.cNvPr.name = "TextBox 1";
            // The flag marks the shape as a text box in the drawing XML; the rectangle lacks it.
            box.GetCTShape().nvSpPr.cNvSpPr.txBox = true;
            XSSFSimpleShape rect = drawing.CreateSimpleShape(new XSSFClientAnchor(0, 0, 0, 0, 5, 6, 8, 9));
            rect.SetText("Shape hello");
            rect.GetCTShape().nvSpPr.cNvPr.name = "Rectangle 2";
            XSSFShapeGroup group = drawing.CreateGroup(new XSSFClientAnchor(0, 0, 0, 0, 5, 10, 9, 14));
            group.GetCTGroupShape().nvGrpSpPr.cNvPr.name = "Group 3";
            // Child anchors use the group's own coordinates, with the two children side by side.
            XSSFTextBox inner = group.CreateTextbox(new XSSFChildAnchor(0, 0, 100, 100));
            inner.SetText("Grouped hello");
            inner.GetCTShape().nvSpPr.cNvPr.name = "TextBox 4";
            XSSFSimpleShape other = group.CreateSimpleShape(new XSSFChildAnchor(100, 0, 200, 100));
            other.SetText("Other");
            other.GetCTShape().nvSpPr.cNvPr.name = "Rectangle 5";
            book.CreateSheet("Second").CreateRow(1).CreateCell(1).SetCellValue("second hello");
            Save(book, Path.Combine(dir, "a.xlsx"));

            var old = new HSSFWorkbook();
            ISheet oldSheet = old.CreateSheet("Old");
            oldSheet.CreateRow(0).CreateCell(0).SetCellValue("HELLO again");
            oldSheet.GetRow(0).CreateCell(1).SetCellValue(42);
            var textbox = (HSSFTextbox)((HSSFPatriarch)oldSheet.CreateDrawingPatriarch()).CreateTextbox(new HSSFClientAnchor(0, 0, 0, 0, 3, 1, 5, 3));
            textbox.String = new HSSFRichTextString("xls box hello");
            Save(old, Path.Combine(dir, "sub", "b.xls"));
            return dir;
        }

        public static IWorkbook Open(string path)
        {
            using (var stream = new MemoryStream(File.ReadAllBytes(path)))
            {
                // WorkbookFactory chooses the .xls or .xlsx reader from the content.
                return WorkbookFactory.Create(stream);
            }
        }

        private static void Format(ICell cell, double value, string format)
        {
            cell.SetCellValue(value);
            // Each call makes a new style, so one cell's format never reaches another cell.
            ICellStyle style = cell.Sheet.Workbook.CreateCellStyle();
            style.DataFormat = cell.Sheet.Workbook.CreateDataFormat().GetFormat(format);
            cell.CellStyle = style;
        }

        private static void Save(IWorkbook book, string path)
        {
            using (var stream = File.Create(path))
            {
                book.Write(stream);
            }
        }
    }
}
