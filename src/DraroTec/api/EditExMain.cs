/*
 * Excel-grid helpers and the MDI shell of a tool that compares Excel data. DataUtil builds a
 * result table, turns zero-based column indexes into letters, trims grids to their filled area,
 * reshapes flat lists into 2-D arrays and compares grids as text. EditExMain hosts the condition,
 * result, top-page and log child forms, each tied to a tab whose Name equals the child's windowId;
 * picking a tab activates the matching child. TopForm closes its tab when it closes and selects
 * its tab when activated. LogForm shows trace lines in debug mode.
 */
namespace info.valdarix.DraroTec.api
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using info.valdarix.DraroTec.data;
    using System.Diagnostics;

    public class DataUtil
    {
        /// <summary>
        /// Builds a DataSet holding one unnamed table with 15 columns; Columns.Add(name) gives each
        /// column the string type. SetDataSet fills rows by position, so this column order must
        /// match the order of the values that SearchResultData.GetList returns.
        /// </summary>
        public DataSet CreateDataSet()
        {
	        DataSet ds = new DataSet();
	        DataTable dt = ds.Tables.Add();

	        dt.Columns.Add("Select");
	        dt.Columns.Add("No");
	        dt.Columns.Add("PathName");
	        dt.Columns.Add("FileName");
	        dt.Columns.Add("FullFileName");
	        dt.Columns.Add("SheetName");
	        dt.Columns.Add("Cell");
	        dt.Columns.Add("Cell_X");
	        dt.Columns.Add("Cell_Y");
	        dt.Columns.Add("ContentsNo");
	        dt.Columns.Add("CellValue");
	        dt.Columns.Add("EditValue");
	        dt.Columns.Add("Shape");
			dt.Columns.Add("ShapeIdx");
			dt.Columns.Add("FontText");

	        return ds;
        }
        /// <summary>
        /// Adds one row per result to the first table and returns the same DataSet it was given,
        /// now changed. Values map to columns by position only.
        /// </summary>
        public DataSet SetDataSet(DataSet ds, List<SearchResultData> results)
        {
            foreach(SearchResultData data in results)
            {
                ds.Tables[0].Rows.Add(data.GetList().ToArray());
            }
	        return ds;
        }

		/// <summary>
		/// Builds an A1-style range from the 1-based startLine (column) and startRow, shifting the
		/// column down by one for GetExcelLines. Example: startLine 2, startRow 3, lineCnt 3,
		/// rowCnt 4 gives top "B3" and bottom column index 1+3-1=3 ("D") with row 3+4-1=6, so
		/// "B3:D6".
		/// </summary>
		public string GetExcelRange(ExcelSheetData excelSheetData)
		{
			// The placeholder is returned only when both counts are zero.
			if(excelSheetData.rowCnt == 0 && excelSheetData.lineCnt == 0)
			{
				return "-:-";
			}

			string top = GetExcelLines(excelSheetData.startLine - 1) + excelSheetData.startRow.ToString();
			string bottom = GetExcelLines(excelSheetData.startLine - 1 + excelSheetData.lineCnt - 1) + (excelSheetData.startRow + excelSheetData.rowCnt - 1).ToString();
			return top + ":" + bottom;
		}

		/// <summary>
		/// Converts a zero-based column index to Excel letters, so 0 gives "A", 25 gives "Z" and 26
		/// gives "AA". Two-letter names cover indexes 26 to 701 (26 + 26*26 = 702), which is why
		/// 702 is the cut-off.
		/// </summary>
		public static string GetExcelLines(int line)
		{
            string letter = string.Empty;

            if(line < 702)
	        {
                int firstLetter = 0;
                int secondLetter = 0;

                // Example: 27 gives 27/26 = 1, which writes 'A', and 27%26 = 1, which writes 'B',
                // so the result is "AB". A quotient of zero writes no first letter.
                firstLetter = line / 26;
        		secondLetter = line % 26;

        		if (firstLetter != 0)
        		{
        			letter += (char)('A' + firstLetter - 1);
        		}
        		letter += (char)('A' + secondLetter);
	        }
	        else
	        {
	            int firstLetter = 0;
                int lastTwoLetters = 0;
                int secondLetter = 0;
                int thirdLetter = 0;

                // Subtracting 26 removes the one-letter names, so each block of 676 shares one
                // first letter. Example: 702 gives (702-26)/676 = 1 with remainder 0, so the
                // result is "AAA". 16383 gives 24, 5 and 3, so the result is "XFD".
                firstLetter = (line - 26) / 676;
                lastTwoLetters = (line - 26) % 676;
                secondLetter = lastTwoLetters / 26;
        		thirdLetter = lastTwoLetters % 26;

        		if (firstLetter != 0)
        		{
        			letter += (char)('A' + firstLetter - 1);
        		}

        		if (firstLetter != 0 || secondLetter != 0)
        		{
                    // Once a first letter is written, the middle letter counts from 'A' with no
                    // offset, so a middle value of 0 writes 'A'.
                    if(firstLetter == 0)
                    {
        			    letter += (char)('A' + secondLetter - 1);
                    }
                    else
                    {
        			    letter += (char)('A' + secondLetter);
                    }
        		}
        		letter += (char)('A' + thirdLetter);
	        }
	        return letter;
		}

        /// <summary>
        /// Trims a grid to its last row and last column that hold a non-empty cell, giving a new
        /// zero-based array. The copy shifts every index down by one and uses the found indexes as
        /// sizes, so the input must have lower bounds of 1. If no cell has text, the result is a
        /// 0x0 array, not null.
        /// </summary>
        public object[,] TrimingData(object[,] data)
        {
            if (data == null)
            {
                return null;
            }

            int rowCntS = data.GetLowerBound(0);
            int rowCntE = data.GetUpperBound(0);
            int colCntS = data.GetLowerBound(1);
            int colCntE = data.GetUpperBound(1);
            int validRow = 0;

            // Scans rows upward from the bottom. The inner break leaves only the column loop, so
            // the check below it stops the outer scan at the first row that has content.
            for (int cntR = rowCntE; cntR >= rowCntS; cntR--)
            {
                for (int cntC = colCntS; cntC <= colCntE; cntC++)
                {
                    if (data[cntR, cntC] != null && !string.IsNullOrEmpty(data[cntR, cntC].ToString()))
                    {
                        validRow = cntR;
                        break;
                    }
                }
                if (validRow != 0)
                {
                    break;
                }
            }

            int validCol = 0;

            // Same scan by columns, right to left. Example: a 5x4 grid whose lowest filled row is
            // 3 and rightmost filled column is 2 gives a 3x2 result.
            for (int cntC = colCntE; cntC >= colCntS; cntC--)
            {
                for (int cntR = rowCntS; cntR <= rowCntE; cntR++)
                {
                    if (data[cntR, cntC] != null && !string.IsNullOrEmpty(data[cntR, cntC].ToString()))
                    {
                        validCol = cntC;
                        break;
                    }
                }
                if (validCol != 0)
                {
                    break;
                }
            }

            object[,] retData = new object[validRow, validCol];

            for (int cntR = rowCntS; cntR <= validRow; cntR++)
            {
                for (int cntC = colCntS; cntC <= validCol; cntC++)
                {
                    retData[cntR - 1, cntC - 1] = data[cntR, cntC];
                }
            }

            return retData;
        }

		/// <summary>
		/// Reads a row-major flat list with lineCnt values per row and copies its top-left validRow
		/// x validLine block into a zero-based 2-D array. A null or empty list gives null.
		/// validLine must not exceed lineCnt, or values from the next row are picked up. The list
		/// must hold at least (validRow-1)*lineCnt + validLine items.
		/// </summary>
		public object[,] TrimingData(List<object> data, int rowCnt, int lineCnt, int validRow, int validLine)
        {
            if (data == null || data.Count == 0)
            {
                return null;
            }


            object[,] retData = new object[validRow, validLine];

            for (int cntR = 0; cntR < validRow; cntR++)
            {
                for (int cntC = 0; cntC < validLine; cntC++)
                {
					// Example: with lineCnt 4, the cell at row 2, column 1 comes from index 2*4+1
					// = 9.
					int idx = cntR * lineCnt + cntC;
                    retData[cntR, cntC] = data[idx];
                }
            }

            return retData;
        }


        /// <summary>
        /// Two null grids count as equal, and exactly one null grid counts as different. Grids with
        /// different lower or upper bounds are never equal, even if they hold the same values.
        /// </summary>
        public bool IsSameData(object[,] data1, object[,] data2)
        {
            if(data1 == null && data2 == null)
            {
                return true;
            }
            else if(data1 == null && data2 != null)
            {
                return false;
            }
            else if(data1 != null && data2 == null)
            {
                return false;
            }

            int rowCntS1 = data1.GetLowerBound(0);
            int rowCntE1 = data1.GetUpperBound(0);
            int colCntS1 = data1.GetLowerBound(1);
            int colCntE1 = data1.GetUpperBound(1);
            int rowCntS2 = data2.GetLowerBound(0);
            int rowCntE2 = data2.GetUpperBound(0);
            int colCntS2 = data2.GetLowerBound(1);
            int colCntE2 = data2.GetUpperBound(1);

            if(rowCntS1 != rowCntS2 || rowCntE1 != rowCntE2 || colCntS1 != colCntS2 || colCntE1 != colCntE2)
            {
                return false;
            }

            for (int cntR = rowCntS1; cntR <= rowCntE1; cntR++)
            {
                for (int cntC = colCntS1; cntC <= colCntE1; cntC++)
                {
                    // Cells are compared by their ToString text, with null read as an empty
                    // string. So null equals "" and the number 1 equals the text "1". The
                    // comparison is ordinal and case-sensitive.
                    string str1 = data1[cntR, cntC] != null ? data1[cntR, cntC].ToString() : string.Empty;
                    string str2 = data2[cntR, cntC] != null ? data2[cntR, cntC].ToString() : string.Empty;

                    if(str1 != str2)
                    {
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
namespace info.valdarix.DraroTec.data
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using info.valdarix.DraroTec.api;

    /// <summary>
    /// GetExcelRange reads startRow and startLine as 1-based row and column numbers, and reads
    /// rowCnt and lineCnt as the range's height and width.
    /// </summary>
    public class ExcelSheetData
    {
        public int Index { get; set; }
        public string DispFormat { get; set; }
        public string Name { get; set; }
        public object[,] rngData { get; set; }
        public int startRow { get;  set; }
        public int startLine { get;  set; }
        public int rowCnt { get;  set; }
        public int lineCnt { get;  set; }
        public List<double> lineWidth { get; set; }
    }

    public class ExcelCellData
    {
        public string Text { get; set; }
        public object Value { get; set; }
        public string NumberFormat { get; set; }

        public ExcelCellData(string text, object value, string numFormat)
        {
            this.Text = text;
            this.Value = value;
            this.NumberFormat = numFormat;
        }
        /// <summary>
        /// This constructor leaves Value and NumberFormat null.
        /// </summary>
        public ExcelCellData(string text)
        {
            this.Text = text;
        }
    }
}
namespace info.valdarix.DraroTec.forms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using info.valdarix.DraroTec.api;
    using info.valdarix.DraroTec.data;
    using System.Diagnostics;

    public partial class EditExMain : Form
    {

        /// <summary>
        /// Designer layout. IsMdiContainer makes the form host its child windows in an MdiClient,
        /// which EditExMain_Shown looks up. ReplaceLangTxt later overwrites the menu texts and the
        /// title set here.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditExMain));
			this.pnlHeader = new System.Windows.Forms.Panel();
			this.tabMainCtl = new System.Windows.Forms.TabControl();
			this.pnlFooter = new System.Windows.Forms.Panel();
			this.lblMessage = new System.Windows.Forms.Label();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.New_MenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.TopPage_MenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.VersionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pnlHeader.SuspendLayout();
			this.pnlFooter.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlHeader
			// 
			this.pnlHeader.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
			this.pnlHeader.Controls.Add(this.tabMainCtl);
			this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlHeader.Location = new System.Drawing.Point(0, 26);
			this.pnlHeader.Name = "pnlHeader";
			this.pnlHeader.Size = new System.Drawing.Size(1034, 30);
			this.pnlHeader.TabIndex = 2;
			// 
			// tabMainCtl
			// 
			this.tabMainCtl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabMainCtl.Location = new System.Drawing.Point(0, 0);
			this.tabMainCtl.Name = "tabMainCtl";
			this.tabMainCtl.SelectedIndex = 0;
			this.tabMainCtl.Size = new System.Drawing.Size(1034, 30);
			this.tabMainCtl.TabIndex = 0;
			// 
			// pnlFooter
			// 
			this.pnlFooter.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this.pnlFooter.Controls.Add(this.lblMessage);
			this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlFooter.Location = new System.Drawing.Point(0, 644);
			this.pnlFooter.Name = "pnlFooter";
			this.pnlFooter.Size = new System.Drawing.Size(1034, 18);
			this.pnlFooter.TabIndex = 3;
			// 
			// lblMessage
			// 
			this.lblMessage.AutoSize = true;
			this.lblMessage.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this.lblMessage.ForeColor = System.Drawing.Color.Blue;
			this.lblMessage.Location = new System.Drawing.Point(4, 3);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(0, 12);
			this.lblMessage.TabIndex = 1;
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.New_MenuItem,
            this.TopPage_MenuItem,
            this.HelpMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(1034, 26);
			this.menuStrip1.TabIndex = 5;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// New_MenuItem
			// 
			this.New_MenuItem.Name = "New_MenuItem";
			this.New_MenuItem.Size = new System.Drawing.Size(68, 22);
			this.New_MenuItem.Text = "新規条件";
			this.New_MenuItem.Click += new System.EventHandler(this.New_MenuItem_Click);
			// 
			// TopPage_MenuItem
			// 
			this.TopPage_MenuItem.Name = "TopPage_MenuItem";
			this.TopPage_MenuItem.Size = new System.Drawing.Size(92, 22);
			this.TopPage_MenuItem.Text = "トップページ";
			this.TopPage_MenuItem.Click += new System.EventHandler(this.TopPage_MenuItem_Click);
			// 
			// HelpMenuItem
			// 
			this.HelpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.VersionMenuItem});
			this.HelpMenuItem.Name = "HelpMenuItem";
			this.HelpMenuItem.Size = new System.Drawing.Size(56, 22);
			this.HelpMenuItem.Text = "ヘルプ";
			// 
			// VersionMenuItem
			// 
			this.VersionMenuItem.Name = "VersionMenuItem";
			this.VersionMenuItem.Size = new System.Drawing.Size(136, 22);
			this.VersionMenuItem.Text = "バージョン";
			this.VersionMenuItem.Click += new System.EventHandler(this.VersionMenuItem_Click);
			// 
			// EditExMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.ClientSize = new System.Drawing.Size(1034, 662);
			this.Controls.Add(this.pnlFooter);
			this.Controls.Add(this.pnlHeader);
			this.Controls.Add(this.menuStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.IsMdiContainer = true;
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "EditExMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "GarlariaDiffex （Excel比較ツール）";
			this.pnlHeader.ResumeLayout(false);
			this.pnlFooter.ResumeLayout(false);
			this.pnlFooter.PerformLayout();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        private System.ComponentModel.IContainer components;

        private Panel pnlHeader;
        private TabControl tabMainCtl;
        private Panel pnlFooter;
        private Label lblMessage;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem New_MenuItem;
        private ToolStripMenuItem TopPage_MenuItem;
        private ToolStripMenuItem HelpMenuItem;
        private ToolStripMenuItem VersionMenuItem;
    }

	public partial class EditExMain : Form
    {
		/// <summary>
		/// Static bases for window keys. Each key is the base plus a counter kept on the instance,
		/// formatted as four digits, so the first condition is "1001" and the first result is
		/// "5001". Neither can equal topKey "0000".
		/// </summary>
		private static int conditionKey = 1000;
		private static int resultKey = 5000;

        private const string topKey = "0000";

        /// <summary>
        /// Both dictionaries are keyed by windowId, which is also the Name of the child's tab page,
        /// so ActiveTabForm can find a child from the selected tab.
        /// </summary>
        public Dictionary<string, ConditionForm> cndFrms = new Dictionary<string, ConditionForm>();
        public Dictionary<string, Form> rstFrms = new Dictionary<string, Form>();

        private string[] param;
        private string pgVer;
        public TopForm topFrm = null;
		public LogForm logFrm = null;
        private VersionForm verFrm = null;

		/// <summary>
		/// Reading this property increments the counter, so read it once per form and store the
		/// value. A second read uses up a number, and the tab suffix in AddTabPages then counts
		/// that skipped number too.
		/// </summary>
		public string ConditionKey
		{
			get
			{
				this.conditionInc++;
				return string.Format("{0:D4}", conditionKey + conditionInc); 
			}
		}
		public string ResultKey
		{
			get
			{
				this.resultInc++;
				return string.Format("{0:D4}", resultKey + resultInc); 
			}
		}

        private int conditionInc = 0;
		private int resultInc = 0;

		public List<ExcelSheetData> leftSheets { get; set; }
		public List<ExcelSheetData> rightSheets { get; set; }

        /// <summary>
        /// InitializeComponent must run before ReplaceLangTxt, because that method writes to the
        /// menu items. The version is appended after ReplaceLangTxt has replaced the title, so it
        /// stays in the final title.
        /// </summary>
        public EditExMain(string[] args, string pgVer)
        {
            LogUtil.Trace("DfExcelMain start", true);

            this.InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                          | ControlStyles.DoubleBuffer, true);
            this.ReplaceLangTxt();

            this.param = args;

            this.Text = this.Text + " (" + pgVer + ")";
            this.pgVer = pgVer;

            this.tabMainCtl.SelectedIndexChanged += new EventHandler(this.tabMainCtl_SelectedIndexChanged);
            this.FormClosed += new FormClosedEventHandler(this.EditExMain_FormClosed);
            this.Shown += new EventHandler(this.EditExMain_Shown);

			// The log form is created and registered with LogUtil only in debug mode.
			// EditExMain_Shown uses the same flag before it touches logFrm.
			if(Config.Instance().IsDebug)
			{
				this.logFrm = new LogForm();
				this.logFrm.MdiParent = this;
				LogUtil.Instance().SetLogForm(this.logFrm);
			}

            this.initTopForm(args);
        }

        /// <summary>
        /// ActiveTabForm is also called directly, so the first child is activated whether or not
        /// setting SelectedIndex raises the change event.
        /// </summary>
        void EditExMain_Shown(object sender, EventArgs e)
        {
            this.tabMainCtl.SelectedIndex = 0;
            ActiveTabForm(0);

            // Navigation happens only when the flag is set, matching initTopForm, which creates
            // topFrm only in that case.
            if(Config.Instance().TopPageDispFlg)
            {
                this.topFrm.WebNavigate(Config.Instance().TopPageUrl);
            }

			// The MdiClient is found among the form's own controls so the debug log form can be
			// placed inside the child area. It is pinned to the right edge at 300 pixels wide,
			// with a 5-pixel margin.
			MdiClient mdiClient = null;
			foreach (Control c in this.Controls)
			{
				if (c is MdiClient)
				{
					mdiClient = (MdiClient)c;
					break;
				}
			}

			if(Config.Instance().IsDebug)
			{
				this.logFrm.Top = 0;
				this.logFrm.Left = mdiClient.Width - 300 - 5;
				this.logFrm.Width = 300;
				this.logFrm.Height = mdiClient.Height - 5;
				
				this.logFrm.Show();
			}
        }

        /// <summary>
        /// When the main window closes, the Excel application is closed through XlsApi.
        /// </summary>
        void EditExMain_FormClosed(object sender, FormClosedEventArgs e)
        {
			XlsApi xlsApi = new XlsApi();
			xlsApi.CloseExcelApplication();
        }

        private void tabMainCtl_SelectedIndexChanged(object sender, EventArgs e)
        {
            int idx = this.tabMainCtl.SelectedIndex;

            ActiveTabForm(idx);
        }

        /// <summary>
        /// Opens the top page as the first child and adds its tab. Disabling the menu item keeps a
        /// second top page from being opened while this one is shown; DeleteTabPages turns it back
        /// on.
        /// </summary>
        private void initTopForm(string[] param)
        {
            this.SuspendLayout();

            if(Config.Instance().TopPageDispFlg)
            {
                this.topFrm = new TopForm();
                this.topFrm.windowId = topKey;
                this.topFrm.MdiParent = this;
                this.topFrm.Show();
                this.topFrm.Activate();
                AddTabPages(topKey, DraroTecConst.COMMON_TEXT.TXT_MENU_TOP_PAGE);
                this.TopPage_MenuItem.Enabled = false;
            }

            this.ResumeLayout(false);
        }

        /// <summary>
        /// An out-of-range index returns before ActiveMdiChild is read. Any index that is in range
        /// needs an active child, because its WindowState is copied onto the target so a maximized
        /// window stays maximized across tab switches.
        /// </summary>
        private void ActiveTabForm(int index)
        {
            LogUtil.Trace("ActiveTabForm start Idx=[" + index + "]", true);

            if (index < 0 || index >= this.tabMainCtl.TabPages.Count)
            {
                return;
            }

            FormWindowState nowState = this.ActiveMdiChild.WindowState;
           
            string key = this.tabMainCtl.TabPages[index].Name;
            LogUtil.Debug("Key=[" + key + "]", true);
            if (key == topKey)
            {
                this.topFrm.WindowState = nowState;
                this.topFrm.Activate();
            }

            // The key is checked against the top page and both dictionaries. A key found in none
            // of them only causes a refresh.
            if (this.cndFrms.ContainsKey(key))
            {
                this.cndFrms[key].WindowState = nowState;
                this.cndFrms[key].Activate();
            }
            if (this.rstFrms.ContainsKey(key))
            {
                this.rstFrms[key].WindowState = nowState;
                this.rstFrms[key].Activate();
            }

            Refresh();
        }

        /// <summary>
        /// The key is read once and used for the dictionary, the tab and windowId. AddTabPages
        /// reads resultInc for the tab suffix, so it must run after ResultKey has been read.
        /// </summary>
        public void InitResultForm(List<SearchResultData> results, SearchOpt searchOpt)
        {
            LogUtil.Trace("InitResultForm start", false);

            ExcelResultForm resultForm = new ExcelResultForm(results, searchOpt,
                searchOpt.Target.IsShape ? DraroTecConst.SEARCH_TARGET.SHAPE : DraroTecConst.SEARCH_TARGET.CELL);
            resultForm.windowId = this.ResultKey;

            this.rstFrms.Add(resultForm.windowId, resultForm);

            resultForm.MdiParent = this;
            AddTabPages(resultForm.windowId, DraroTecConst.TEXT.RESULT);
            resultForm.Show();

            resultForm.SetResultData(results);
        }

        /// <summary>
        /// Uses up a result number like InitResultForm but adds its tab directly, so word-result
        /// tabs get a fixed text with no "(n)" suffix.
        /// </summary>
        public void InitWordResultForm(List<SearchResultData> results, SearchOpt searchOpt, int searchTarget)
        {
            LogUtil.Trace("InitWordResultForm start", false);

            WordResultForm resultForm = new WordResultForm(results, searchOpt, searchTarget);
            resultForm.windowId = this.ResultKey;

            this.rstFrms.Add(resultForm.windowId, resultForm);

            resultForm.MdiParent = this;
            this.tabMainCtl.TabPages.Add(resultForm.windowId, DraroTecConst.TEXT.TAB_WORD_RESULT);
            resultForm.Show();

            resultForm.SetResultData(results);
        }

        public void SetTabEnabled(bool enabled)
        {
            this.tabMainCtl.Enabled = enabled;
        }

        /// <summary>
        /// Each counter has been incremented by the key getter, so it equals the number of keys
        /// issued. The first tab has no suffix and later ones get "(n)": the third condition tab
        /// reads SEARCH_CONDITION + "(3)". Any other page name adds no tab and returns null.
        /// </summary>
        private string AddTabPages(string key, string pageNm)
        {
            if(pageNm == DraroTecConst.TEXT.SEARCH_CONDITION)
            {
				string conTxt = string.Format("({0})", this.conditionInc.ToString());

				if (this.conditionInc == 1)
				{
					conTxt = string.Empty;
				}
                this.tabMainCtl.TabPages.Add(key, DraroTecConst.TEXT.SEARCH_CONDITION + conTxt);
                return DraroTecConst.TEXT.SEARCH_CONDITION + conTxt;
            }
            else if (pageNm == DraroTecConst.TEXT.RESULT)
            {
				string conTxt = string.Format("({0})", this.resultInc.ToString());
				if (this.resultInc == 1)
				{
					conTxt = string.Empty;
				}

				this.tabMainCtl.TabPages.Add(key, DraroTecConst.TEXT.RESULT + conTxt);
                return DraroTecConst.TEXT.RESULT + conTxt;
            }
            else if (pageNm == DraroTecConst.COMMON_TEXT.TXT_MENU_TOP_PAGE)
            {
                this.tabMainCtl.TabPages.Add(key, DraroTecConst.COMMON_TEXT.TXT_MENU_TOP_PAGE);
                return DraroTecConst.COMMON_TEXT.TXT_MENU_TOP_PAGE;
            }

            return null;
        }

        /// <summary>
        /// SelectedIndexChanged is unhooked while the page is removed, so the selection change
        /// caused by removal does not run ActiveTabForm on a child that is closing.
        /// </summary>
        public void DeleteTabPages(string windowId)
        {
            if (windowId == topKey)
            {
                this.TopPage_MenuItem.Enabled = true;
            }
            this.tabMainCtl.SelectedIndexChanged -= new EventHandler(this.tabMainCtl_SelectedIndexChanged);
            this.tabMainCtl.TabPages.RemoveByKey(windowId);
            this.tabMainCtl.SelectedIndexChanged += new EventHandler(this.tabMainCtl_SelectedIndexChanged);
        }

        /// <summary>
        /// Called from a child's Activated event. Selecting the tab raises SelectedIndexChanged,
        /// which activates the matching child. A key with no tab is ignored.
        /// </summary>
        public void SelectTabPages(string windowId)
        {
            int idx = this.tabMainCtl.TabPages.IndexOfKey(windowId);

            if (idx >= 0)
            {
                this.tabMainCtl.SelectTab(idx);
            }
        }

        public void SetMessage(string msg)
        {
            this.lblMessage.Text = msg;
        }

        private void New_MenuItem_Click(object sender, EventArgs e)
        {
            LogUtil.Trace("新規条件 start", true);

            // 条件画面
            ConditionForm conditionForm = new ConditionForm();
            conditionForm.windowId = this.ConditionKey;

            this.cndFrms.Add(conditionForm.windowId, conditionForm);

            conditionForm.MdiParent = this;
            // Unhooked as in DeleteTabPages: a first page is selected on adding, before any child is active.
            this.tabMainCtl.SelectedIndexChanged -= new EventHandler(this.tabMainCtl_SelectedIndexChanged);
            // The returned tab text also becomes the window title, so the window and its tab show
            // the same "(n)" suffix.
            string pageNm = AddTabPages(conditionForm.windowId, DraroTecConst.TEXT.SEARCH_CONDITION);
            this.tabMainCtl.SelectedIndexChanged += new EventHandler(this.tabMainCtl_SelectedIndexChanged);
            conditionForm.Text = pageNm;
            conditionForm.Show();

            this.param = new string[0];

            LogUtil.Trace("新規条件 end", true);
        }

        /// <summary>
        /// Does the same steps as initTopForm, and also navigates at once because EditExMain_Shown
        /// does not run again. Nothing happens when the flag is off.
        /// </summary>
        private void TopPage_MenuItem_Click(object sender, EventArgs e)
        {
            LogUtil.Trace("トップページ start", true);

            if (Config.Instance().TopPageDispFlg)
            {
                this.topFrm = new TopForm();
                this.topFrm.windowId = topKey;
                this.topFrm.MdiParent = this;
                this.topFrm.Show();
                this.topFrm.Activate();
                AddTabPages(topKey, DraroTecConst.COMMON_TEXT.TXT_MENU_TOP_PAGE);
                this.TopPage_MenuItem.Enabled = false;
                this.topFrm.WebNavigate(Config.Instance().TopPageUrl);

            }

            LogUtil.Trace("トップページ end", true);
        }

        /// <summary>
        /// The version window is a separate top-level form, not an MDI child. It is reused while
        /// open and created again once it has been closed and disposed.
        /// </summary>
        private void VersionMenuItem_Click(object sender, EventArgs e)
        {
            if (this.verFrm == null || this.verFrm.IsDisposed)
            {
                this.verFrm = new VersionForm(this.pgVer);
                this.verFrm.Show();
            }
            else
            {
                this.verFrm.Activate();
            }

        }

        /// <summary>
        /// Replaces the designer texts with the language constants.
        /// </summary>
        private void ReplaceLangTxt()
        {
            this.Text = "DraroTec（" + DraroTecConst.TEXT.EXCEL_CMP_TOOL + "）";

            this.New_MenuItem.Text = DraroTecConst.TEXT.MENU_NEW_CONDITION;
            this.TopPage_MenuItem.Text = DraroTecConst.COMMON_TEXT.TXT_MENU_TOP_PAGE;
            this.HelpMenuItem.Text = DraroTecConst.COMMON_TEXT.TXT_MENU_HELP;
            this.VersionMenuItem.Text = DraroTecConst.COMMON_TEXT.TXT_MENU_HELP_VERSION;

        }

    }

}
namespace info.valdarix.DraroTec.forms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using info.valdarix.DraroTec.api;
    using info.valdarix.DraroTec.data;
    using System.Diagnostics;
    
    public partial class TopForm : Form
    {
		
        /// <summary>
        /// Panel1 starts collapsed, so only the browser shows and the read-only address box stays
        /// hidden.
        /// </summary>
        private void InitializeComponent()
        {
			this.webBrowser1 = new System.Windows.Forms.WebBrowser();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.txtWebAdr = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// webBrowser1
			// 
			this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webBrowser1.Location = new System.Drawing.Point(0, 0);
			this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser1.Name = "webBrowser1";
			this.webBrowser1.Size = new System.Drawing.Size(1012, 540);
			this.webBrowser1.TabIndex = 0;
			this.webBrowser1.Url = new System.Uri("", System.UriKind.Relative);
			// 
			// splitContainer1
			// 
			this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.IsSplitterFixed = true;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Margin = new System.Windows.Forms.Padding(1);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.txtWebAdr);
			this.splitContainer1.Panel1Collapsed = true;
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.webBrowser1);
			this.splitContainer1.Size = new System.Drawing.Size(1014, 542);
			this.splitContainer1.SplitterDistance = 25;
			this.splitContainer1.SplitterWidth = 1;
			this.splitContainer1.TabIndex = 1;
			// 
			// txtWebAdr
			// 
			this.txtWebAdr.BackColor = System.Drawing.SystemColors.ControlLight;
			this.txtWebAdr.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtWebAdr.Location = new System.Drawing.Point(0, 0);
			this.txtWebAdr.Name = "txtWebAdr";
			this.txtWebAdr.ReadOnly = true;
			this.txtWebAdr.Size = new System.Drawing.Size(148, 19);
			this.txtWebAdr.TabIndex = 0;
			// 
			// TopForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1014, 542);
			this.Controls.Add(this.splitContainer1);
			this.Name = "TopForm";
			this.Text = "TopPage";
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);

        }
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        private System.ComponentModel.IContainer components;

        private WebBrowser webBrowser1;
        private SplitContainer splitContainer1;
        private TextBox txtWebAdr;

        /// <summary>
        /// Windows IDを取得、設定する
        /// </summary>
        public string windowId {get; set;}

        /// <summary>
        /// TopForm クラスのインスタンスを初期化する
        /// </summary>
        public TopForm()
        {
            this.InitializeComponent();
            this.ReplaceLangTxt();

            // Ties this child to its tab in the parent: closing removes the tab and activation
            // selects it. Both casts require the parent to be an EditExMain.
            this.FormClosed += new FormClosedEventHandler(TopForm_FormClosed);
            this.Activated += new EventHandler(TopForm_Activated);
        }

        /// <summary>
        /// 画面読み込み完了時のイベントを処理する。
        /// </summary>
        /// <param name="sender">イベントの発生源（TopForm）</param>
        /// <param name="e">イベントの引数</param>
        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
			if(this.ParentForm != null)
			{
				if(this.webBrowser1.Url != null)
				{
				}
			}
        }

        /// <summary>
        /// Stores the URL in the hidden address box, then starts navigation. Each call attaches
        /// another DocumentCompleted handler.
        /// </summary>
        public void WebNavigate(string url)
        {
            this.txtWebAdr.Text = url;
            this.webBrowser1.Navigate(url);
            this.webBrowser1.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
        }
        /// <summary>
        /// Closed時のイベントを処理する。
        /// </summary>
        /// <param name="sender">イベントの発生源（TopForm）</param>
        /// <param name="e">イベントの引数</param>
        private void TopForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            ((EditExMain)this.MdiParent).DeleteTabPages(this.windowId);
        }

        /// <summary>
        /// Activated時のイベントを処理する。
        /// </summary>
        /// <param name="sender">イベントの発生源（TopForm）</param>
        /// <param name="e">イベントの引数</param>
        void TopForm_Activated(object sender, EventArgs e)
        {
            ((EditExMain)this.ParentForm).SelectTabPages(this.windowId);
        }

        private void ReplaceLangTxt()
        {
            // Uses the same constant as the tab text, so the window title and the tab match.
            this.Text = DraroTecConst.COMMON_TEXT.TXT_MENU_TOP_PAGE;
        }
    }
}
namespace info.valdarix.DraroTec.forms
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;
	using info.valdarix.DraroTec.api;
	using info.valdarix.DraroTec.data;
	using System.Diagnostics;

	public partial class LogForm : Form
	{
		
		/// <summary>
		/// Multiline with a vertical scrollbar. Manual start position lets EditExMain_Shown set Top
		/// and Left directly.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtLog = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// txtLog
			// 
			this.txtLog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtLog.Location = new System.Drawing.Point(0, 0);
			this.txtLog.Multiline = true;
			this.txtLog.Name = "txtLog";
			this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtLog.Size = new System.Drawing.Size(696, 168);
			this.txtLog.TabIndex = 0;
			// 
			// LogForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(696, 168);
			this.Controls.Add(this.txtLog);
			this.Name = "LogForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "LogForm";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components;
		public LogForm()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// HideSelection is set to false so the box keeps its caret at the end and scrolls to each
		/// new line even while another window has focus. The disposed check stops writes after the
		/// form has closed. Each message is followed by CRLF.
		/// </summary>
		public void AddLog(string msg)
		{
			if(this.txtLog != null && !this.txtLog.IsDisposed)
			{
				this.txtLog.HideSelection = false;
				this.txtLog.AppendText(msg + "\r\n");
			}
		}

		private TextBox txtLog;

	}

}
