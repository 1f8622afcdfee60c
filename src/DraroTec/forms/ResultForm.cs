/*
 * Lists search hits, which are cells or shapes in Excel workbooks, in a grid bound to a DataTable,
 * lets the user edit a replacement text per row, and sends the ticked rows to an update form. The
 * constructor wires the events and stores the results and the cell-or-shape mode. SetResultData
 * must then run to build the columns, bind the table and load the first selection. Selecting a row
 * fills the edit view through SelectSearchValue; DiffText highlights the changed characters, and
 * ColorGrid paints the row and sets its 変更 tick. The handlers share rowidx, isExcel and
 * resultList, and btnUpdate_Click builds SearchResultData items for UpdateWaitForm.
 */
using info.valdarix.DraroTec.api;
using info.valdarix.DraroTec.data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace info.valdarix.DraroTec.forms
{
    /// <summary>
    /// An MDI child window of EditExMain; windowId names the tab that the parent selects on
    /// activation and removes on close.
    /// </summary>
    public class ResultForm : Form
    {
        /// <summary>
        /// Owns both context menus, which are created with it as their container, so Dispose
        /// releases them through this container.
        /// </summary>
        private IContainer components;
        private DataGridView grdResult;
        private TextBox txtFileName;
        private TextBox txtSheetName;
        private TextBox txtCell;
        private TextBox txtReplaceBefore;
        private TextBox txtReplaceAfter;
        private Button btnReplace;
        private Button btnUpdate;
        private ContextMenuStrip grdMenuStrip1;
        private ToolStripMenuItem grdMenuStrip1_editToolStripMenuItem;
        private GroupBox grpEdit;
        private SplitContainer scResut;
        private SplitContainer scEditMain;
        private GroupBox grpReplace;
        private SplitContainer scEditView;
        private SplitContainer scEditText;
        private Label lblCell;
        private Label lblSheet;
        private Label lblFile;
        private TextBox txtPathName;
        private Label lblPath;
        private RichTextBox txtBefore;
        private RichTextBox txtAfter;
        private Label label2;
        private Label label1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem contextMenuStrip1_delToolStripMenuItem;

        /// <summary>
        /// Creates the DataSet that SetResultData fills and binds to the grid.
        /// </summary>
        private DataUtil util;
        /// <summary>
        /// The results passed to the constructor. In shape mode the group parent name is looked up
        /// here by file, sheet and shape name, not read from the grid's table.
        /// </summary>
        private List<SearchResultData> resultList;
        /// <summary>
        /// Resultが複数起動する場合のIDT
        /// </summary>
        public string windowId { get; set; }

        /// <summary>
        /// 選択された行番号
        /// </summary>
        private int rowidx;

        /// <summary>
        /// Excel用置換の場合にTrue
        /// </summary>
        private bool isExcel;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="results">検索結果</param>
        /// <param name="searchOpt">検索オプション</param>
        public ResultForm(List<SearchResultData> results, SearchOpt searchOpt)
        {
            // The event hookups below dereference the controls, so this call has to come first.
            InitializeComponent();

            // With no argument only the base title is set; SetResultData later appends the search
            // key and the hit count.
            this.SetTitle();

            //イベント定義
            this.FormClosed += new FormClosedEventHandler(this.ResultForm_FormClosed);
            this.Activated += new EventHandler(this.ResultForm_Activated);
            // SetResultData removes this handler while it builds and binds the grid, then adds it
            // back, so it stays attached exactly once.
            this.grdResult.SelectionChanged += new EventHandler(this.grdResult_SelectionChanged);
            this.grdResult.CellContextMenuStripNeeded += new DataGridViewCellContextMenuStripNeededEventHandler(this.grdResult_CellContextMenuStripNeeded);
            // CellLeave commits the pending edit so that ColorGrid reads the typed value.
            this.grdResult.CellLeave += new DataGridViewCellEventHandler(this.grdResult_CellLeave);

            this.grdMenuStrip1_editToolStripMenuItem.Click += new EventHandler(this.grdMenuStrip1_editToolStripMenuItem_Click);
            this.contextMenuStrip1_delToolStripMenuItem.Click += new EventHandler(this.contextMenuStrip1_delToolStripMenuItem_Click);

            // Leaving the edit box writes its text back into the 編集値 cell of the row last loaded.
            this.txtAfter.LostFocus += new EventHandler(this.txtAfter_LostFocus);

            util = new DataUtil();
            // The search key prefills the replace-from box, and SetResultData shows it in the
            // title.
            this.txtReplaceBefore.Text = searchOpt.SearchKey;

            // Target.IsShape selects shape mode, which switches the column names, the Excel jump
            // and the update path from cell coordinates to shape and group parent.
            isExcel = searchOpt.Target.IsShape;
            this.resultList = results;
        }

        /// <summary>
        /// 使用中のリソースを解放
        /// </summary>
        /// <param name="disposing">マネージリソースを破棄する場合にTrue</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on explicit disposal; the base class then
            // disposes the form and its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The grid fills the upper pane of scResut. The lower pane holds the
        /// edit view and the replace box and is fixed with a minimum of 170, so resizing the window
        /// grows the grid.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.grdResult = new DataGridView();
            this.txtFileName = new TextBox();
            this.txtSheetName = new TextBox();
            this.txtCell = new TextBox();
            this.txtReplaceBefore = new TextBox();
            this.txtReplaceAfter = new TextBox();
            this.btnReplace = new Button();
            this.btnUpdate = new Button();
            this.grdMenuStrip1 = new ContextMenuStrip(this.components);
            this.grdMenuStrip1_editToolStripMenuItem = new ToolStripMenuItem();
            this.grpEdit = new GroupBox();
            this.scEditView = new SplitContainer();
            this.lblCell = new Label();
            this.lblSheet = new Label();
            this.lblFile = new Label();
            this.txtPathName = new TextBox();
            this.lblPath = new Label();
            this.scEditText = new SplitContainer();
            this.txtBefore = new RichTextBox();
            this.txtAfter = new RichTextBox();
            this.scResut = new SplitContainer();
            this.scEditMain = new SplitContainer();
            this.grpReplace = new GroupBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.contextMenuStrip1_delToolStripMenuItem = new ToolStripMenuItem();
            ((ISupportInitialize)(this.grdResult)).BeginInit();
            this.grdMenuStrip1.SuspendLayout();
            this.grpEdit.SuspendLayout();
            ((ISupportInitialize)(this.scEditView)).BeginInit();
            this.scEditView.Panel1.SuspendLayout();
            this.scEditView.Panel2.SuspendLayout();
            this.scEditView.SuspendLayout();
            ((ISupportInitialize)(this.scEditText)).BeginInit();
            this.scEditText.Panel1.SuspendLayout();
            this.scEditText.Panel2.SuspendLayout();
            this.scEditText.SuspendLayout();
            ((ISupportInitialize)(this.scResut)).BeginInit();
            this.scResut.Panel1.SuspendLayout();
            this.scResut.Panel2.SuspendLayout();
            this.scResut.SuspendLayout();
            ((ISupportInitialize)(this.scEditMain)).BeginInit();
            this.scEditMain.Panel1.SuspendLayout();
            this.scEditMain.Panel2.SuspendLayout();
            this.scEditMain.SuspendLayout();
            this.grpReplace.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdResult
            // 
            this.grdResult.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdResult.Dock = DockStyle.Fill;
            this.grdResult.Location = new Point(0, 0);
            this.grdResult.Name = "grdResult";
            this.grdResult.RowTemplate.Height = 21;
            this.grdResult.Size = new Size(1014, 270);
            this.grdResult.TabIndex = 0;
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new Point(69, 28);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.ReadOnly = true;
            this.txtFileName.Size = new Size(311, 19);
            this.txtFileName.TabIndex = 1;
            // 
            // txtSheetName
            // 
            this.txtSheetName.Location = new Point(514, 3);
            this.txtSheetName.Name = "txtSheetName";
            this.txtSheetName.ReadOnly = true;
            this.txtSheetName.Size = new Size(264, 19);
            this.txtSheetName.TabIndex = 2;
            // 
            // txtCell
            // 
            this.txtCell.Location = new Point(514, 29);
            this.txtCell.Name = "txtCell";
            this.txtCell.ReadOnly = true;
            this.txtCell.Size = new Size(150, 19);
            this.txtCell.TabIndex = 3;
            // 
            // txtReplaceBefore
            // 
            this.txtReplaceBefore.Location = new Point(109, 14);
            this.txtReplaceBefore.Name = "txtReplaceBefore";
            this.txtReplaceBefore.Size = new Size(271, 19);
            this.txtReplaceBefore.TabIndex = 7;
            // 
            // txtReplaceAfter
            // 
            this.txtReplaceAfter.Location = new Point(109, 39);
            this.txtReplaceAfter.Name = "txtReplaceAfter";
            this.txtReplaceAfter.Size = new Size(271, 19);
            this.txtReplaceAfter.TabIndex = 8;
            // 
            // btnReplace
            // 
            this.btnReplace.Location = new Point(390, 35);
            this.btnReplace.Name = "btnReplace";
            this.btnReplace.Size = new Size(75, 23);
            this.btnReplace.TabIndex = 9;
            this.btnReplace.Text = "一括置換";
            this.btnReplace.UseVisualStyleBackColor = true;
            this.btnReplace.Click += new EventHandler(this.btnReplace_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnUpdate.Location = new Point(927, 35);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new Size(75, 23);
            this.btnUpdate.TabIndex = 10;
            this.btnUpdate.Text = "更新";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new EventHandler(this.btnUpdate_Click);
            // 
            // grdMenuStrip1
            // 
            this.grdMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.grdMenuStrip1_editToolStripMenuItem});
            this.grdMenuStrip1.Name = "grdMenuStrip1";
            this.grdMenuStrip1.Size = new Size(143, 26);
            // 
            // grdMenuStrip1_editToolStripMenuItem
            // 
            this.grdMenuStrip1_editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.grdMenuStrip1_editToolStripMenuItem.Size = new Size(142, 22);
            this.grdMenuStrip1_editToolStripMenuItem.Text = "Excelで編集";
            // 
            // grpEdit
            // 
            this.grpEdit.Controls.Add(this.scEditView);
            this.grpEdit.Dock = DockStyle.Fill;
            this.grpEdit.Location = new Point(0, 0);
            this.grpEdit.Name = "grpEdit";
            this.grpEdit.Size = new Size(1014, 195);
            this.grpEdit.TabIndex = 11;
            this.grpEdit.TabStop = false;
            this.grpEdit.Text = "編集用View";
            // 
            // scEditView
            // 
            this.scEditView.Dock = DockStyle.Fill;
            this.scEditView.FixedPanel = FixedPanel.Panel1;
            this.scEditView.Location = new Point(3, 15);
            this.scEditView.Name = "scEditView";
            this.scEditView.Orientation = Orientation.Horizontal;
            // 
            // scEditView.Panel1
            // 
            this.scEditView.Panel1.Controls.Add(this.lblCell);
            this.scEditView.Panel1.Controls.Add(this.lblSheet);
            this.scEditView.Panel1.Controls.Add(this.lblFile);
            this.scEditView.Panel1.Controls.Add(this.txtPathName);
            this.scEditView.Panel1.Controls.Add(this.lblPath);
            this.scEditView.Panel1.Controls.Add(this.txtFileName);
            this.scEditView.Panel1.Controls.Add(this.txtSheetName);
            this.scEditView.Panel1.Controls.Add(this.txtCell);
            // 
            // scEditView.Panel2
            // 
            this.scEditView.Panel2.Controls.Add(this.scEditText);
            this.scEditView.Size = new Size(1008, 177);
            this.scEditView.SplitterDistance = 51;
            this.scEditView.TabIndex = 7;
            // 
            // lblCell
            // 
            this.lblCell.AutoSize = true;
            this.lblCell.Location = new Point(454, 31);
            this.lblCell.Name = "lblCell";
            this.lblCell.Size = new Size(25, 12);
            this.lblCell.TabIndex = 9;
            this.lblCell.Text = "セル";
            // 
            // lblSheet
            // 
            this.lblSheet.AutoSize = true;
            this.lblSheet.Location = new Point(454, 9);
            this.lblSheet.Name = "lblSheet";
            this.lblSheet.Size = new Size(45, 12);
            this.lblSheet.TabIndex = 8;
            this.lblSheet.Text = "シート名";
            // 
            // lblFile
            // 
            this.lblFile.AutoSize = true;
            this.lblFile.Location = new Point(9, 31);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new Size(51, 12);
            this.lblFile.TabIndex = 7;
            this.lblFile.Text = "ファイル名";
            // 
            // txtPathName
            // 
            this.txtPathName.Location = new Point(69, 3);
            this.txtPathName.Name = "txtPathName";
            this.txtPathName.ReadOnly = true;
            this.txtPathName.Size = new Size(311, 19);
            this.txtPathName.TabIndex = 6;
            // 
            // lblPath
            // 
            this.lblPath.AutoSize = true;
            this.lblPath.Location = new Point(9, 9);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new Size(36, 12);
            this.lblPath.TabIndex = 5;
            this.lblPath.Text = "パス名";
            // 
            // scEditText
            // 
            this.scEditText.Dock = DockStyle.Fill;
            this.scEditText.Location = new Point(0, 0);
            this.scEditText.Name = "scEditText";
            // 
            // scEditText.Panel1
            // 
            this.scEditText.Panel1.Controls.Add(this.txtBefore);
            // 
            // scEditText.Panel2
            // 
            this.scEditText.Panel2.Controls.Add(this.txtAfter);
            this.scEditText.Size = new Size(1008, 122);
            this.scEditText.SplitterDistance = 499;
            this.scEditText.TabIndex = 7;
            // 
            // txtBefore
            // 
            this.txtBefore.Dock = DockStyle.Fill;
            this.txtBefore.Location = new Point(0, 0);
            this.txtBefore.Name = "txtBefore";
            this.txtBefore.ReadOnly = true;
            this.txtBefore.Size = new Size(499, 122);
            this.txtBefore.TabIndex = 0;
            this.txtBefore.Text = "";
            // 
            // txtAfter
            // 
            this.txtAfter.Dock = DockStyle.Fill;
            this.txtAfter.Location = new Point(0, 0);
            this.txtAfter.Name = "txtAfter";
            this.txtAfter.Size = new Size(505, 122);
            this.txtAfter.TabIndex = 1;
            this.txtAfter.Text = "";
            // 
            // scResut
            // 
            this.scResut.Dock = DockStyle.Fill;
            this.scResut.FixedPanel = FixedPanel.Panel2;
            this.scResut.Location = new Point(0, 0);
            this.scResut.Name = "scResut";
            this.scResut.Orientation = Orientation.Horizontal;
            // 
            // scResut.Panel1
            // 
            this.scResut.Panel1.Controls.Add(this.grdResult);
            // 
            // scResut.Panel2
            // 
            this.scResut.Panel2.Controls.Add(this.scEditMain);
            this.scResut.Panel2MinSize = 170;
            this.scResut.Size = new Size(1014, 542);
            this.scResut.SplitterDistance = 270;
            this.scResut.TabIndex = 12;
            // 
            // scEditMain
            // 
            this.scEditMain.Dock = DockStyle.Fill;
            this.scEditMain.FixedPanel = FixedPanel.Panel2;
            this.scEditMain.Location = new Point(0, 0);
            this.scEditMain.Name = "scEditMain";
            this.scEditMain.Orientation = Orientation.Horizontal;
            // 
            // scEditMain.Panel1
            // 
            this.scEditMain.Panel1.Controls.Add(this.grpEdit);
            // 
            // scEditMain.Panel2
            // 
            this.scEditMain.Panel2.Controls.Add(this.grpReplace);
            this.scEditMain.Panel2.Controls.Add(this.btnUpdate);
            this.scEditMain.Panel2MinSize = 50;
            this.scEditMain.Size = new Size(1014, 268);
            this.scEditMain.SplitterDistance = 195;
            this.scEditMain.TabIndex = 13;
            // 
            // grpReplace
            // 
            this.grpReplace.Controls.Add(this.label2);
            this.grpReplace.Controls.Add(this.btnReplace);
            this.grpReplace.Controls.Add(this.label1);
            this.grpReplace.Controls.Add(this.txtReplaceBefore);
            this.grpReplace.Controls.Add(this.txtReplaceAfter);
            this.grpReplace.Location = new Point(3, 0);
            this.grpReplace.Name = "grpReplace";
            this.grpReplace.Size = new Size(479, 64);
            this.grpReplace.TabIndex = 7;
            this.grpReplace.TabStop = false;
            this.grpReplace.Text = "一括置換";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(9, 42);
            this.label2.Name = "label2";
            this.label2.Size = new Size(87, 12);
            this.label2.TabIndex = 11;
            this.label2.Text = "置換後の文字列";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(9, 17);
            this.label1.Name = "label1";
            this.label1.Size = new Size(84, 12);
            this.label1.TabIndex = 10;
            this.label1.Text = "検索する文字列";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.contextMenuStrip1_delToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(153, 48);
            // 
            // contextMenuStrip1_delToolStripMenuItem
            // 
            this.contextMenuStrip1_delToolStripMenuItem.Name = "delToolStripMenuItem";
            this.contextMenuStrip1_delToolStripMenuItem.Size = new Size(152, 22);
            this.contextMenuStrip1_delToolStripMenuItem.Text = "削除";
            // 
            // ResultForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1014, 542);
            this.Controls.Add(this.scResut);
            this.Name = "ResultForm";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "ResultForm";
            ((ISupportInitialize)(this.grdResult)).EndInit();
            this.grdMenuStrip1.ResumeLayout(false);
            this.grpEdit.ResumeLayout(false);
            this.scEditView.Panel1.ResumeLayout(false);
            this.scEditView.Panel1.PerformLayout();
            this.scEditView.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.scEditView)).EndInit();
            this.scEditView.ResumeLayout(false);
            this.scEditText.Panel1.ResumeLayout(false);
            this.scEditText.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.scEditText)).EndInit();
            this.scEditText.ResumeLayout(false);
            this.scResut.Panel1.ResumeLayout(false);
            this.scResut.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.scResut)).EndInit();
            this.scResut.ResumeLayout(false);
            this.scEditMain.Panel1.ResumeLayout(false);
            this.scEditMain.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.scEditMain)).EndInit();
            this.scEditMain.ResumeLayout(false);
            this.grpReplace.ResumeLayout(false);
            this.grpReplace.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region イベント

        /// <summary>
        /// [編集値]を編集用Viewへ反映
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e">イベント</param>
        private void txtAfter_LostFocus(object sender, EventArgs e)
        {
            // rowidx is the row last loaded by SelectSearchValue. The edited text goes back to
            // that row, not to the row that has focus now. With no rows, or after the last row
            // was deleted, there is no row to write back to.
            if (this.grdResult.Rows.Count <= this.rowidx)
            {
                return;
            }
            // The column is looked up by its name. DiffText then recolours the two rich text
            // boxes, and ColorGrid recomputes the row's colour and 変更 tick from the new text.
            this.grdResult["編集値", this.rowidx].Value = this.txtAfter.Text;
            this.DiffText();
            this.ColorGrid(this.rowidx);
        }

        /// <summary>
        /// グリッド上での右クリックでコンテキストメニューを表示
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e">イベント</param>
        private void grdResult_CellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs e)
        {
            //行ヘッダ用コンテキストメニュー
            if (e.RowIndex >= 0 && e.ColumnIndex < 0)
            {
                // Column index -1 is the row header, which gets the delete menu; return skips the
                // test below. The top-left corner, at -1,-1, gets no menu.
                e.ContextMenuStrip = this.contextMenuStrip1;
                return;
            }
            //行選択メニュー
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                // Data cells get the "Excelで編集" menu; column headers, at row -1, get none.
                e.ContextMenuStrip = this.grdMenuStrip1;
            }
        }

        /// <summary>
        /// Grid下側の編集用エリアを展開
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e">イベント</param>
        private void grdResult_SelectionChanged(object sender, EventArgs e)
        {
            // The order matters. SelectSearchValue first updates rowidx and the text boxes, so
            // DiffText compares the newly loaded texts and ColorGrid repaints the newly selected
            // row.
            this.SelectSearchValue();
            this.DiffText();
            this.ColorGrid(this.rowidx);
        }

        /// <summary>
        /// 画面上に[編集値]を反映した直後、一旦Gridへセット。
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e">イベント</param>
        private void grdResult_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            // Pushes the editing control's text into the cell; without this, ColorGrid would still
            // see the value from before the edit.
            dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
            // e.RowIndex is the row being left, so this repaints the row that was just edited.
            this.ColorGrid(e.RowIndex);
        }

        /// <summary>
        /// Excelで編集
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e">イベント</param>
        private void grdMenuStrip1_editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the hit's workbook in Excel at its cell or shape.
            XlsApi xls = new XlsApi();
            if (this.grdResult.SelectedCells.Count > 0)
            {
                int rowidx = this.grdResult.SelectedCells[0].RowIndex;
            }

            // The row comes from the binding manager's current position on the bound table, not
            // from the selected cells above.
            BindingManagerBase bm = grdResult.BindingContext[this.grdResult.DataSource, this.grdResult.DataMember];

            // The grid is bound to a DataTable, whose binding list yields DataRowView items, so
            // this cast holds; the row gives access to fields that have no grid column, such as
            // FullFileName.
            DataRowView dRowView = (DataRowView)bm.Current;
            DataRow dr = dRowView.Row;
            string fileName = (string)dr["FullFileName"];
            // If the workbook no longer exists, message E0017 is shown with the path and Excel is
            // not opened.
            if (!File.Exists(fileName))
            {
                MessageBox.Show(DraroTecConst.MESSAGE.E0017
                    + "[" + fileName + "]");
                return;
            }
            string sheetName = (string)dr["SheetName"];
            if (!this.isExcel)
            {
                string cellX = (string)dr["Cell_X"];
                string cellY = (string)dr["Cell_Y"];
                // Both coordinates start at 1 and keep any value parsed before a failure; if
                // Cell_X parses to 5 and Cell_Y fails, the call receives 5 and 1.
                int cell_X = 1;
                int cell_Y = 1;
                try
                {
                    cell_X = int.Parse(cellX);
                    cell_Y = int.Parse(cellY);
                }
                catch
                {

                }

                // Cell mode opens the workbook at the sheet and the numeric coordinates.
                xls.ActiveExcelForEdit(fileName, sheetName, cell_X, cell_Y);
            }
            else
            {
                // In shape mode the first matching entry in resultList supplies the group parent;
                // with no match an empty string is passed.
                string shapeName = (string)dr["Shape"];

                var ret = this.resultList
                .Where(x => x.FullFileName == fileName && x.SheetName == sheetName && x.Shape == shapeName)
                .FirstOrDefault();

                string grpParent = ret != null ? ret.GrpParentName : string.Empty;

                xls.ActiveExcelForEditShape(fileName, sheetName, shapeName, grpParent);
            }
        }

        /// <summary>
        /// 削除
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e">イベント</param>
        private void contextMenuStrip1_delToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Removes the row of the first selected cell. Afterwards rowidx can point past the
            // last row, and the Rows.Count guards in txtAfter_LostFocus and ColorGrid cover that
            // case.
            if (this.grdResult.SelectedCells.Count > 0)
            {
                int rowIdex = this.grdResult.SelectedCells[0].RowIndex;
                this.grdResult.Rows.RemoveAt(rowIdex);
            }
        }

        /// <summary>
        /// すべての行の[変更]をONにする
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e">イベント</param>
        private void CheckAll_Click(object sender, EventArgs e)
        {
            this.grdResult.ClearSelection();
            for (int i = 0; i < this.grdResult.Rows.Count; i++)
            {
                // Index 0 is 変更, because SetResultData adds the checkbox column first.
                this.grdResult.Rows[i].Cells[0].Value = true;
            }
            // RefreshEdit redraws any cell in edit mode with its new value.
            this.grdResult.RefreshEdit();
        }

        /// <summary>
        /// すべての行の[変更]をOFFにする
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e">イベント</param>
        private void UncheckAll_Click(object sender, EventArgs e)
        {
            this.grdResult.ClearSelection();
            for (int i = 0; i < this.grdResult.Rows.Count; i++)
            {
                // As in CheckAll_Click, index 0 is the 変更 checkbox column.
                this.grdResult.Rows[i].Cells[0].Value = false;
            }
            this.grdResult.RefreshEdit();
        }

        /// <summary>
        /// 閉じる際にタブ用のメニューを削除
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e">イベント</param>
        private void ResultForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            ((EditExMain)this.MdiParent).DeleteTabPages(windowId);
        }

        /// <summary>
        /// フォーカスが当たった際にタブ用のメニューを選択
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e">イベント</param>
        private void ResultForm_Activated(object sender, EventArgs e)
        {
            ((EditExMain)this.ParentForm).SelectTabPages(windowId);
        }


        #endregion
        #region publicメソッド

        /// <summary>
        /// タイトルに検索文字を設定して完了。
        /// </summary>
        /// <param name="results">対象行</param>
        public void SetResultData(List<SearchResultData> results)
        {
            // For key "abc" and 12 results the title becomes the base title followed by " [abc]
            // 12件".
            this.SetTitle(" [" + this.txtReplaceBefore.Text + "] " + results.Count.ToString() + "件");
            // Detached so that adding columns and binding data do not run SelectSearchValue and
            // ColorGrid on a partly built grid.
            this.grdResult.SelectionChanged -= new EventHandler(this.grdResult_SelectionChanged);

            // 変更 is bound to the table's Select field; ColorGrid, btnUpdate_Click and
            // UpdateGridText find it by this name.
            DataGridViewCheckBoxColumn checkColmn = new DataGridViewCheckBoxColumn();
            checkColmn.Name = "変更";
            checkColmn.Width = 35;
            checkColmn.DataPropertyName = "Select";
            checkColmn.CellTemplate = new DataGridViewCheckBoxCell();

            // Each column Name is the key that every grdResult["name", row] lookup in this class
            // uses, so renaming one means changing all of those lookups. DataPropertyName ties
            // each column to a field of the table that util creates.
            DataGridViewColumn Column01 = new DataGridViewColumn();
            Column01.Name = "パス名";
            Column01.Width = 200;
            Column01.DataPropertyName = "PathName";
            Column01.CellTemplate = new DataGridViewTextBoxCell();
            Column01.ReadOnly = true;
            Column01.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            DataGridViewColumn Column04 = new DataGridViewColumn();
            Column04.Name = "ファイル名";
            Column04.Width = 130;
            Column04.DataPropertyName = "FileName";
            Column04.CellTemplate = new DataGridViewTextBoxCell();
            Column04.ReadOnly = true;
            Column04.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            DataGridViewColumn Column02 = new DataGridViewColumn();
            Column02.Name = "シート名";
            Column02.Width = 90;
            Column02.DataPropertyName = "SheetName";
            Column02.CellTemplate = new DataGridViewTextBoxCell();
            Column02.ReadOnly = true;
            Column02.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Only one of セル and シェイプ exists in a given grid, so every lookup by either name sits
            // in a branch on the same isExcel flag.
            DataGridViewColumn Column03 = new DataGridViewColumn();
            if (!this.isExcel)
            {
                Column03.Name = "セル";
                Column03.DataPropertyName = "Cell";
                Column03.Width = 35;
            }
            else
            {
                Column03.Name = "シェイプ";
                Column03.DataPropertyName = "Shape";
                Column03.Width = 115;
            }
            Column03.CellTemplate = new DataGridViewTextBoxCell();
            Column03.ReadOnly = true;
            Column03.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // The value column always binds CellValue; only its header and width depend on the
            // mode.
            DataGridViewColumn Column05 = new DataGridViewColumn();
            if (!this.isExcel)
            {
                Column05.Name = "セルの値";
                Column05.Width = 220;
            }
            else
            {
                Column05.Name = "シェイプの値";
                Column05.Width = 180;
            }
            Column05.DataPropertyName = "CellValue";
            Column05.CellTemplate = new DataGridViewTextBoxCell();
            Column05.ReadOnly = true;
            Column05.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            Column05.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // 編集値 is the only text column left editable, and it binds EditValue.
            DataGridViewColumn Column06 = new DataGridViewColumn();
            Column06.Name = "編集値";
            if (!this.isExcel)
            {
                Column06.Width = 220;
            }
            else
            {
                Column06.Width = 180;
            }
            Column06.DataPropertyName = "EditValue";
            Column06.CellTemplate = new DataGridViewTextBoxCell();
            Column06.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            Column06.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // The add order sets the display order and the column indices; 変更 ends up at index 0.
            this.grdResult.Columns.Add(checkColmn);
            this.grdResult.Columns.Add(Column01);
            this.grdResult.Columns.Add(Column04);
            this.grdResult.Columns.Add(Column02);
            this.grdResult.Columns.Add(Column03);
            this.grdResult.Columns.Add(Column05);
            this.grdResult.Columns.Add(Column06);

            // With generation off, table fields such as FullFileName, Cell_X and Cell_Y get no
            // columns but stay readable through the bound rows.
            this.grdResult.AutoGenerateColumns = false;
            DataSet dataSet = this.util.CreateDataSet();

            this.util.SetDataSet(dataSet, results);
            // btnUpdate_Click casts DataSource back to DataTable, so it has to stay a DataTable.
            this.grdResult.DataSource = dataSet.Tables[0];

            // Without the new-row line, Rows.Count equals the number of data rows, which every row
            // loop and bounds check here relies on.
            this.grdResult.AllowUserToAddRows = false;
            this.grdResult.RowHeadersWidth = 60;
            this.grdResult.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            for (int i = 0; i < this.grdResult.Rows.Count; i++)
            {
                // Row headers are 1-based, so row 0 shows "1". results[i] is read in step with
                // grid row i, so the table has to keep the order of results.
                this.grdResult.Rows[i].HeaderCell.Value = (i + 1).ToString();
                if (this.isExcel && results[i].IsGroup)
                {
                    // In shape mode, rows for grouped shapes get a light green シェイプ cell.
                    this.grdResult["シェイプ", i].Style.BackColor = Color.LightGreen;
                }
            }

            // Loads the initial selection into the edit view before the handler is attached again.
            this.SelectSearchValue();
            this.grdResult.SelectionChanged += new EventHandler(this.grdResult_SelectionChanged);
            // The form is activated, and the parent is then told to select this window's tab.
            this.Activate();
            ((EditExMain)this.ParentForm).SelectTabPages(windowId);
        }

        /// <summary>
        /// グリッドの文字を置換して結果を導出
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e">イベント</param>
        private void btnReplace_Click(object sender, EventArgs e)
        {
            string beforeWord = this.txtReplaceBefore.Text;
            string afterWord = this.txtReplaceAfter.Text;
            // An empty search string has nothing to replace.
            if (beforeWord.Length == 0)
            {
                return;
            }

            // Replaces every occurrence in every row, ticked or not; with "ab" to "X", "abcab"
            // becomes "XcX". ColorGrid then ticks each row whose text now differs from its
            // original and unticks any that match again.
            for (int i = 0; i < this.grdResult.RowCount; i++)
            {
                string text = this.grdResult["編集値", i].Value.ToString();
                this.grdResult["編集値", i].Value = text.Replace(beforeWord, afterWord);
                this.ColorGrid(i);
            }

            // Reloads the edit view so txtAfter shows the replaced text before DiffText highlights
            // it.
            this.SelectSearchValue();
            this.DiffText();
        }

        #endregion
        #region privateメソッド

        /// <summary>
        /// Row、Colから座標の値を取得。
        /// </summary>
        /// <param name="colIndex">行</param>
        /// <param name="rowIndex">列</param>
        /// <returns>対象ユル値</returns>
        private string GetValueFromGrid(int colIndex, int rowIndex)
        {
            return this.grdResult[rowIndex, colIndex].Value.ToString();
        }

        /// <summary>
        /// グリッドの選択された部分で最後に選ばれた1行目の対象結果を編集用テキストにセットする。
        /// </summary>
        private void SelectSearchValue()
        {
            // Uses only the first cell enumerated, through the break below. With nothing selected
            // the loop body never runs, so rowidx and the boxes keep their previous values.
            foreach (DataGridViewCell cell in this.grdResult.SelectedCells)
            {
                int rowIndex = cell.RowIndex;
                // This row is the one that txtAfter_LostFocus writes back to.
                this.rowidx = rowIndex;
                this.txtPathName.Text = this.grdResult["パス名", rowIndex].Value.ToString();
                this.txtFileName.Text = this.grdResult["ファイル名", rowIndex].Value.ToString();
                this.txtSheetName.Text = this.grdResult["シート名", rowIndex].Value.ToString();
                // The cell-or-shape and value columns are read by the name that matches the mode.
                if (!this.isExcel)
                {
                    this.txtCell.Text = this.grdResult["セル", rowIndex].Value.ToString();
                    this.txtBefore.Text = this.grdResult["セルの値", rowIndex].Value.ToString();
                }
                else
                {
                    this.txtCell.Text = this.grdResult["シェイプ", rowIndex].Value.ToString();
                    this.txtBefore.Text = this.grdResult["シェイプの値", rowIndex].Value.ToString();
                }

                // The editable box shows the current edit value, which may already differ from the
                // original above.
                this.txtAfter.Text = this.grdResult["編集値", rowIndex].Value.ToString();
                break;
            }
        }

        /// <summary>
        /// リッチテキスト上で編集文字を表示する
        /// </summary>
        private void DiffText()
        {
            // Selecting all text and resetting the background clears the highlights left from the
            // previous row before new ones are applied.
            this.txtBefore.SelectAll();
            this.txtAfter.SelectAll();
            this.txtBefore.SelectionBackColor = Control.DefaultBackColor;
            this.txtAfter.SelectionBackColor = Control.DefaultBackColor;
            // DiffChar compares the two texts character by character. Each result flagged Mod
            // gives a range in the original and a range in the edited text, and these are painted
            // with the two configured colours.
            DiffResult[] diffs = DiffMgr.DiffChar(this.txtBefore.Text, this.txtAfter.Text);
            foreach (DiffResult diff in diffs)
            {
                if (diff.Mod)
                {
                    this.txtBefore.Select(diff.OrgStart, diff.OrgLength);
                    this.txtBefore.SelectionBackColor = Config.Instance().BgColor1;

                    this.txtAfter.Select(diff.ModStart, diff.ModLength);
                    this.txtAfter.SelectionBackColor = Config.Instance().BgColor2;
                }
            }
        }

        /// <summary>
        /// Grid上の背景色を変更する
        /// </summary>
        /// <param name="rowIndex">行</param>
        private void ColorGrid(int rowIndex)
        {
            // A row past the end, for example rowidx after the last row was deleted, clears the
            // edit view instead of indexing the grid.
            if (this.grdResult.Rows.Count <= rowIndex)
            {
                this.ClearSelect();
                return;
            }

            // A null cell counts as an empty string, so a null value and "" compare equal.
            string before = string.Empty;
            if (!this.isExcel)
            {
                if (this.grdResult["セルの値", rowIndex].Value != null)
                {
                    before = this.grdResult["セルの値", rowIndex].Value.ToString();
                }
            }
            else
            {
                if (this.grdResult["シェイプの値", rowIndex].Value != null)
                {
                    before = this.grdResult["シェイプの値", rowIndex].Value.ToString();
                }
            }

            string after = string.Empty;
            if (this.grdResult["編集値", rowIndex].Value != null)
            {
                after = this.grdResult["編集値", rowIndex].Value.ToString();
            }

            // With an original of "abc" and an edit of "abd", the cell turns yellow and 変更 is
            // ticked; reverting to "abc" turns it white and unticks it. A tick set by hand is
            // therefore overwritten whenever this runs for the row.
            if (before != after) //変更あり
            {
                // A null 編集値 leaves the colour and the tick unchanged in both branches.
                if (this.grdResult["編集値", rowIndex].Value != null)
                {
                    this.grdResult["編集値", rowIndex].Style.BackColor = Color.Yellow;
                    this.grdResult["変更", rowIndex].Value = true;
                }
            }
            else
            {
                if (this.grdResult["編集値", rowIndex].Value != null)
                {
                    this.grdResult["編集値", rowIndex].Style.BackColor = Color.White;
                    this.grdResult["変更", rowIndex].Value = false;
                }
            }
        }

        /// <summary>
        /// Gridを指定行で更新
        /// </summary>
        /// <param name="rowCnt">行</param>
        /// <param name="value">値</param>
        public void UpdateGridText(int rowCnt, string value)
        {
            // Makes the row's original and edit values equal to the new value, so the row no
            // longer counts as changed, and greys the value cell. rowCnt is a grid row index, like
            // the i that btnUpdate_Click passes first to SearchResultData.
            LogUtil.Debug("UpdateGridText[" + rowCnt + "][" + value + "]", true);

            if (!this.isExcel)
            {
                this.grdResult["セルの値", rowCnt].Value = value;
                this.grdResult["セルの値", rowCnt].Style.BackColor = Color.LightGray;
            }
            else
            {
                this.grdResult["シェイプの値", rowCnt].Value = value;
                this.grdResult["シェイプの値", rowCnt].Style.BackColor = Color.LightGray;
            }
            this.grdResult["編集値", rowCnt].Value = value;
            this.grdResult["編集値", rowCnt].Style.BackColor = Color.White;
            this.grdResult["変更", rowCnt].Value = false;
        }

        /// <summary>
        /// 編集用Viewで編集したデータを反映順する
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e">イベント</param>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // Set when any shape row has a group parent, which adds the ungrouping warning to the
            // confirmation.
            bool isExistTarget = false;
            List<SearchResultData> updateList = new List<SearchResultData>();

            for (int i = 0; i < this.grdResult.RowCount; i++)
            {
                // The checkbox value is compared as a string against bool.ToString, "True".
                if (this.grdResult["変更", i].Value.ToString() == true.ToString())
                {
                    string pathName = this.grdResult["パス名", i].Value.ToString();
                    string fileName = this.grdResult["ファイル名", i].Value.ToString();
                    string sheetName = this.grdResult["シート名", i].Value.ToString();

                    string cellName = string.Empty;
                    string before = string.Empty;
                    if (!this.isExcel)
                    {
                        cellName = this.grdResult["セル", i].Value.ToString();
                        before = this.grdResult["セルの値", i].Value.ToString();
                    }
                    else
                    {
                        cellName = this.grdResult["シェイプ", i].Value.ToString();
                        before = this.grdResult["シェイプの値", i].Value.ToString();
                    }
                    string after = this.grdResult["編集値", i].Value.ToString();

                    // Rebuilt from the path and file names; it has to equal the table's
                    // FullFileName for the lookups below to match.
                    string file = Path.Combine(pathName, fileName);

                    if (!this.isExcel)
                    {
                        int cellX = 0;
                        int cellY = 0;
                        // Finds the first table row with the same file, sheet and cell name and
                        // parses its numeric coordinates; if none matches, both stay 0.
                        var table = (DataTable)this.grdResult.DataSource;
                        for (int rowIdx = 0; rowIdx < table.Rows.Count; rowIdx++)
                        {
                            string fullFileName = table.Rows[rowIdx]["FullFileName"].ToString();
                            string wSheetName = table.Rows[rowIdx]["SheetName"].ToString();
                            string wCell = table.Rows[rowIdx]["Cell"].ToString();
                            if (file == fullFileName && sheetName == wSheetName && cellName == wCell)
                            {
                                string wCell_X = table.Rows[rowIdx]["Cell_X"].ToString();
                                string wCell_Y = table.Rows[rowIdx]["Cell_Y"].ToString();
                                cellX = int.Parse(wCell_X);
                                cellY = int.Parse(wCell_Y);
                                break;
                            }
                        }
                        // The first argument is the grid row index i.
                        var result = new SearchResultData(i, file, sheetName, cellX, cellY, before);
                        result.EditValue = after;
                        updateList.Add(result);
                    }
                    else
                    {
                        // In shape mode the group parent comes from resultList, as in the Excel
                        // jump; with no match it is an empty string.
                        var ret = this.resultList
                                            .Where(x => x.FullFileName == file && x.SheetName == sheetName && x.Shape == cellName)
                                            .FirstOrDefault();
                        string grpParent = ret != null ? ret.GrpParentName : string.Empty;

                        if (!string.IsNullOrEmpty(grpParent))
                        {
                            isExistTarget = true;
                        }

                        // Shape rows pass -1 in the coordinate position, followed by the shape
                        // name and the group parent.
                        SearchResultData result = new SearchResultData(i, file, sheetName, -1, cellName, before, grpParent);
                        result.EditValue = after;
                        updateList.Add(result);
                    }
                }
            }

            // With no ticked rows a message is shown and no update form opens.
            if (updateList.Count == 0)
            {
                MessageBox.Show("更新対象がありません。");
                return;
            }

            String message = string.Empty;

            // The confirmation text names cells or shapes to match the mode.
            if (!this.isExcel)
            {
                message = message + "変更のチェックボックスが「ON」となっているセルの情報を変更します。";
            }
            else
            {
                message = message + "変更のチェックボックスが「ON」となっているシェイプの情報を変更します。";
            }
            message = message + "\n実際のExcelファイルを更新しても良いですか？";

            // The ungrouping warning is appended only in shape mode and only when at least one
            // ticked shape has a group parent.
            if (this.isExcel)
            {
                if (isExistTarget)
                {
                    message = message + "\n※注）グループ化されているシェイプを更新する際に、そのシートのグループ化は全て解除されます。";
                }
            }
            // Yes is the default button; only No returns before the update.
            DialogResult dr =
                    MessageBox.Show(message, "更新の確認",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1);
            if (dr == DialogResult.No)
            {
                return;
            }

            //更新中待機画面を呼び出し
            UpdateWaitForm form = new UpdateWaitForm(updateList, this);
            // Runs modally; the form receives this window, which exposes UpdateGridText. A
            // ResultCnt above 0 is reported as done, for example "[3/5]", and 0 as cancelled.
            form.ShowDialog();
            //終わったら完了メッセージ
            if (form.ResultCnt > 0)
            {
                MessageBox.Show("更新が完了しました。[" + form.ResultCnt.ToString() + "/" + updateList.Count.ToString() + "]");
            }
            else
            {
                MessageBox.Show("更新がキャンセルされました。");
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // explicitly.
            form.Dispose();
        }

        /// <summary>
        /// Form名編集
        /// </summary>
        /// <param name="add">付加データ</param>
        private void SetTitle(string add = null)
        {
            // Only null gives the bare title; any other string, even an empty one, is appended to
            // it.
            if (add == null)
            {
                this.Text = DraroTecConst.TEXT.RESULT;
            }
            else
            {
                this.Text = DraroTecConst.TEXT.RESULT + add;
            }
        }

        /// <summary>
        /// 対象がない場合、テキストボックスをクリア
        /// </summary>
        private void ClearSelect()
        {
            // Runs when ColorGrid gets a row past the end, so the edit view does not keep showing
            // a row that no longer exists.
            this.txtFileName.Text = string.Empty;
            this.txtPathName.Text = string.Empty;
            this.txtSheetName.Text = string.Empty;
            this.txtCell.Text = string.Empty;
            this.txtBefore.Text = string.Empty;
            this.txtAfter.Text = string.Empty;
        }
        #endregion
    }
}
