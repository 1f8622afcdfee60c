/*
 * Shows search hits in a grid, lets the user edit each hit's replacement text and sends the ticked
 * rows to UpdateWord. The constructor only wires events and stores the results, so SetResultData
 * has to build the six named columns and bind a DataTable before the grid has rows. Selecting a
 * row runs three steps in order: UpdateData copies the row into the edit view,
 * DiffCharAndUpdateCellValue paints the differences between the original and edited text, and
 * SetGridColor colors the row and ticks it when its edit differs from the original. Edits reach
 * the EDIT_VALUE cell in three ways: by typing in the grid, by leaving the right-hand edit box, or
 * by bulk replace. btnUpdate_Click then sends every ticked row, and UpdateGridText writes a given
 * value back into a row. Two flags choose between paragraph mode and shape mode throughout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Linq;
using System.IO;
using System.Drawing;

using info.valdarix.DraroTec.data;
using info.valdarix.DraroTec.api;
using info.valdarix.Common.api;
using info.valdarix.Common.UI.Base;
using info.valdarix.Common.data;
using DiffResult = info.valdarix.DraroTec.api.DiffResult;

namespace info.valdarix.DraroTec.forms
{
    public partial class WordResultForm : GarlariaFormBase
    {

        #region フィールド
        /// <summary>
        /// The search results as passed to the constructor. Only shape mode reads them, to find a
        /// shape's group parent name by file path and shape name. Deleting or editing grid rows
        /// does not change this list.
        /// </summary>
        private List<SearchResultData> grd_datas  = null;
        /// <summary>
        /// Grid row currently shown in the edit view. UpdateData sets it from the first selected
        /// cell, and textAfter_LostFocus writes back to it. SetGridColor clears the edit view when
        /// it is at or past the row count, as after the last row is deleted.
        /// </summary>
        private int currRow = 0;
        /// <summary>
        /// True in paragraph mode: column four is CONTENTS_NO and the edit menu opens a document by
        /// paragraph number.
        /// </summary>
        private Boolean SearchTargetContent
        {
            get; set;
        }
        /// <summary>
        /// True in shape mode: column four is SHAPE and group parents are looked up in grd_datas.
        /// </summary>
        private Boolean SearchTargetShape
        {
            get; set;
        }
        #endregion


        #region コンストラクタ

        public WordResultForm(List<SearchResultData> results, SearchOpt searchOpt, int searchTarget)
        {
            InitializeComponent();
            SetText();
            //イベント発火
            dataGridView1.SelectionChanged += new EventHandler(dgr_SelectionChanged);
            // Data cells get the edit menu and row headers get the delete menu; see
            // dataGridView_CellContextMenuStripNeeded.
            dataGridView1.CellContextMenuStripNeeded += new DataGridViewCellContextMenuStripNeededEventHandler(dataGridView_CellContextMenuStripNeeded);
            dataGridView1.CellLeave += new DataGridViewCellEventHandler(dataGridView1_CellLeave);
            editToolStripMenuItem.Click += new EventHandler(menuEdit_Click);
            delToolStripMenuItem.Click += new EventHandler(menuDelete_Click);
            // Text typed in the right-hand edit box reaches the grid only when the box loses
            // focus, not on each keystroke.
            textAfter.LostFocus += new EventHandler(textAfter_LostFocus);

            // Prefills the bulk-replace search box with the key used for the search, so a plain
            // replace acts on the searched text.
            txtReplaceBefore.Text = searchOpt.SearchKey;

            //V1.2.4.2 段落番号にそっても検索
            this.SearchTargetContent = false;
            this.SearchTargetShape = false;
            
            // SEARCH_TARGET.TEXT selects paragraph-content mode, and any other value selects
            // shape mode. Exactly one of the two flags is true after this block, and the rest of
            // the form branches on them.
            if (searchTarget == DraroTecConst.SEARCH_TARGET.TEXT)
            {
                this.SearchTargetContent = true;
            }
            else
            {
                this.SearchTargetShape = true;
            }
            

            // Kept only for lookups. The grid stays empty until SetResultData is called with the
            // rows to show.
            grd_datas = results;
        }

        #endregion

        #region イベント

        /// <summary>
        /// 変更後テキストのフォーカス喪失時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textAfter_LostFocus(object sender, EventArgs e)
        {
            // currRow can point past the end after rows are deleted or when the grid has no rows.
            // In that case the typed text has nowhere to go and is dropped.
            if (dataGridView1.Rows.Count <= currRow)
            {
                return;
            }
            // The edit is written into the cell first so that SetGridColor can compare it with
            // VALUE and tick or untick the row.
            dataGridView1[DraroTecConst.RESULT_GRID_COL_NAME.EDIT_VALUE, currRow].Value = textAfter.Text;
            DiffCharAndUpdateCellValue();

            SetGridColor(currRow);

        }

        /// <summary>
        /// 選択行変更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgr_SelectionChanged(object sender, EventArgs e)
        {
            // Order matters. UpdateData loads the new row into both rich text boxes and moves
            // currRow. The diff then paints those boxes, and SetGridColor uses the updated
            // currRow.
            UpdateData();
            DiffCharAndUpdateCellValue();
            SetGridColor(currRow);

        }

        /// <summary>
        /// セル離脱時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            // Committing before SetGridColor makes a value typed in an EDIT_VALUE cell visible to
            // the comparison. Without the commit the cell would still hold the old value.
            dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
            SetGridColor(e.RowIndex);
        }

        /// <summary>
        /// MenuStrip制御
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView_CellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs e)
        {
            // Column header clicks (RowIndex -1) get no menu. A row header has ColumnIndex -1 and
            // gets the delete menu, and any data cell gets the edit menu.
            if (e.RowIndex >= 0)
            {
                if (e.ColumnIndex >= 0)
                {
                    e.ContextMenuStrip = this.contextMenuStrip;
                }
                else if (e.ColumnIndex < 0)
                {
                    e.ContextMenuStrip = this.grdMenuStrip;
                }
            }
        }

        /// <summary>
        /// 編集原文表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuEdit_Click(object sender, EventArgs e)
        {
            WordApi wrdApi = new WordApi();


            int rowIndex = -1;
            DataGridViewSelectedCellCollection cells = this.dataGridView1.SelectedCells;
            Int32 iCnt = cells.Count;
            if (iCnt > 0)
            {
                rowIndex = cells[0].RowIndex;
            }

            // The row comes from the binding manager's current position, which follows the grid's
            // current cell. FullFileName and ContentsNo are read from the underlying DataRow;
            // FullFileName has no column in the grid.
            BindingManagerBase bmb = this.dataGridView1.BindingContext[this.dataGridView1.DataSource, this.dataGridView1.DataMember];

            DataRowView view = ((DataRowView)(bmb.Current));
            DataRow row = view.Row;

            string fileName = (string)row["FullFileName"];
            string contentsNo = (string)row["ContentsNo"];
            // A missing file is reported with its path, and the method stops before WordApi is
            // asked to open it.
            if (!File.Exists(fileName))
            {
                MessageBox.Show(Common.data.GarlariaConst.MESSAGE.E0018 + "[" + fileName + "]");
                return;
            }
            if (SearchTargetContent)
            {
                wrdApi.ActiveWordForEdit(fileName, contentsNo);
            }
            else
            {
                string shapeName = (string)row["Shape"];
                // Takes the first result with the same full path and shape name. If none matches,
                // the group name passed on is empty.
                SearchResultData srd = grd_datas.Where(x => x.FullFileName == fileName && x.Shape == shapeName).FirstOrDefault();
                string shapeGroupName = srd != null ? srd.GrpParentName : string.Empty;
                wrdApi.ActiveWordForEditShape(fileName, shapeName, shapeGroupName);
            }
        }

        /// <summary>
        /// 対象行を削除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuDelete_Click(object sender, EventArgs e)
        {

            DataGridViewSelectedCellCollection cells = this.dataGridView1.SelectedCells;
            Int32 iCnt = cells.Count;
            if (iCnt > 0)
            {
                // Only the row of the first selected cell is removed, even when several rows are
                // selected. The header numbers of the remaining rows are not renumbered here, and
                // grd_datas keeps the entry.
                int iSel = cells[0].RowIndex;
                this.dataGridView1.Rows.RemoveAt(iSel);
            }

        }

        /// <summary>
        /// 全件選択
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAllSelect_Click(object sender, EventArgs e)
        {
            // Ticks column 0 on every row; that is the SELECT check box column, which
            // SetResultData adds first. RefreshEdit reloads the current cell so that a cell in
            // edit mode shows the new value.
            this.dataGridView1.ClearSelection();
            for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
            {
                this.dataGridView1.Rows[i].Cells[0].Value = true;
            }

            this.dataGridView1.RefreshEdit();
        }

        /// <summary>
        /// 全件選択解除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAllSelectCensel_Click(object sender, EventArgs e)
        {
            // Same as btnAllSelect_Click, but unticks every row.
            this.dataGridView1.ClearSelection();
            for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
            {
                this.dataGridView1.Rows[i].Cells[0].Value = false;
            }

            this.dataGridView1.RefreshEdit();
        }
        #endregion

        #region メソッド

        /// <summary>
        /// データ再作成
        /// </summary>
        /// <param name="results"></param>
        public void SetResultData(List<SearchResultData> results)
        {
            // The title becomes the current title plus a space, the count and the COUNT text; for
            // example, 42 results add " 42" followed by COUNT. Each call appends to the title
            // again and adds six more columns.
            string baseTitle = " ";
            string cnt = results.Count.ToString();
            SetText(baseTitle + cnt + DraroTecConst.TEXT.COUNT);
            // Unhooked while columns are added and the DataSource is bound, because binding can
            // raise SelectionChanged and the handler would read cells of a half-built grid. It is
            // hooked again at the end.
            dataGridView1.SelectionChanged -= new EventHandler(dgr_SelectionChanged);


            //チェックボックス
            DataGridViewCheckBoxColumn column1 = new DataGridViewCheckBoxColumn();
            // Column Names serve both as header text and as the keys every other method uses to
            // index cells, so changing a constant changes both.
            column1.Name = DraroTecConst.RESULT_GRID_COL_NAME.SELECT;
            // Read-only, so the user cannot tick rows by clicking. Ticks come from SetGridColor,
            // UpdateGridText and the select-all handlers.
            column1.ReadOnly = true;
            column1.Width = 35;
            column1.DataPropertyName = "Select";
            column1.CellTemplate = new DataGridViewCheckBoxCell();


            DataGridViewColumn column2 = new DataGridViewColumn();
            column2.Name = DraroTecConst.RESULT_GRID_COL_NAME.PATH_NAME;
            column2.Width = 200;
            column2.DataPropertyName = "PathName";
            column2.CellTemplate = new DataGridViewTextBoxCell();
            column2.ReadOnly = true;
            column2.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            DataGridViewColumn column3 = new DataGridViewColumn();
            column3.Name = DraroTecConst.RESULT_GRID_COL_NAME.FILE_NAME;
            column3.Width = 130;
            column3.DataPropertyName = "FileName";
            column3.CellTemplate = new DataGridViewTextBoxCell();
            column3.ReadOnly = true;
            column3.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            DataGridViewColumn column4 = new DataGridViewColumn();
            // A grid holds either CONTENTS_NO or SHAPE, never both, so every later read of column
            // four must branch on the same flag.
            if (SearchTargetContent)
            {
                column4.Name = DraroTecConst.RESULT_GRID_COL_NAME.CONTENTS_NO;
                column4.DataPropertyName = "ContentsNo";
                column4.Width = 70;
            }
            else
            {
                column4.Name = DraroTecConst.RESULT_GRID_COL_NAME.SHAPE;
                column4.DataPropertyName = "Shape";
                column4.Width = 115;
            }
            column4.CellTemplate = new DataGridViewTextBoxCell();
            column4.ReadOnly = true;
            column4.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            DataGridViewColumn column5 = new DataGridViewColumn();
            column5.Name = DraroTecConst.RESULT_GRID_COL_NAME.VALUE;
            if (SearchTargetContent)
            {
                column5.Width = 250;
            }
            else
            {
                column5.Width = 180;
            }
            column5.DataPropertyName = "Value";
            column5.CellTemplate = new DataGridViewTextBoxCell();
            column5.ReadOnly = true;
            column5.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            column5.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            DataGridViewColumn column6 = new DataGridViewColumn();
            column6.Name = DraroTecConst.RESULT_GRID_COL_NAME.EDIT_VALUE;
            if (SearchTargetContent)
            {
                column6.Width = 250;
            }
            else
            {
                column6.Width = 180;
            }
            // EDIT_VALUE is the only column left editable. Through DataPropertyName, its edits go
            // to the EditValue field of the bound table.
            column6.DataPropertyName = "EditValue";
            column6.CellTemplate = new DataGridViewTextBoxCell();
            column6.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            column6.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;


            // DataGridViewへのカラムデータの設定
            dataGridView1.Columns.Add(column1);
            dataGridView1.Columns.Add(column2);
            dataGridView1.Columns.Add(column3);
            dataGridView1.Columns.Add(column4);
            dataGridView1.Columns.Add(column5);
            dataGridView1.Columns.Add(column6);

            // Set before DataSource so that table fields without a matching column, such as
            // FullFileName read by menuEdit_Click, do not appear as extra columns.
            // btnExcelOut_Click relies on the grid holding only these six.
            dataGridView1.AutoGenerateColumns = false;


            DraroTecUtil data = new DraroTecUtil();
            // DraroTecUtil builds and fills the DataSet, and the grid binds to its first table.
            DataSet dataSet = data.CreateDataSet();
            data.SetDataSet(dataSet, results);

            dataGridView1.DataSource = dataSet.Tables[0];

            //ROWHeader
            dataGridView1.RowHeadersWidth = 60;
            dataGridView1.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            for (int idx = 0; idx < dataGridView1.Rows.Count; idx++)
            {
                dataGridView1.Rows[idx].HeaderCell.Value = (idx + 1).ToString();
                // results[idx] is read by grid position, so this relies on the table rows keeping
                // the order of results. Shapes that are groups get a light green SHAPE cell.
                if (SearchTargetShape && results[idx].IsGroup)
                {
                    dataGridView1[DraroTecConst.RESULT_GRID_COL_NAME.SHAPE, idx].Style.BackColor = System.Drawing.Color.LightGreen;

                }
            }
            // Loads the initially selected row, if there is one, into the edit view while the
            // handler is still unhooked.
            UpdateData();

            dataGridView1.SelectionChanged += new EventHandler(dgr_SelectionChanged);

        }
        /// <summary>
        /// 置換
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReplace_Click(object sender, EventArgs e)
        {
            String before = txtReplaceBefore.Text;
            String after = txtReplaceAfter.Text;
            // Every row is replaced, not only ticked ones. The replacement is ordinal and
            // case-sensitive, and every occurrence is replaced. An empty search string has nothing
            // to replace. SetGridColor then ticks each row that now differs from its original
            // text.
            if (before.Length == 0)
            {
                return;
            }
            for (int i = 0; i < this.dataGridView1.RowCount; i++)
            {
                String beforeTxt = this.dataGridView1[DraroTecConst.RESULT_GRID_COL_NAME.EDIT_VALUE, i].Value.ToString();
                // Example: EDIT_VALUE "aa-aa" with search "aa" and replacement "b" becomes "b-b".
                // VALUE is left untouched and stays the reference for the comparison.
                this.dataGridView1[DraroTecConst.RESULT_GRID_COL_NAME.EDIT_VALUE, i].Value = beforeTxt.Replace(before, after);
                SetGridColor(i);
            }

            // Reloads the edit view so the right-hand box shows the replaced text of the selected
            // row, then repaints the differences.
            UpdateData();
            DiffCharAndUpdateCellValue();
        }

        /// <summary>
        /// Takes the row first and the column second, while the grid indexer takes the column
        /// first, so the arguments are swapped here.
        /// </summary>
        private string GetCellValue(int rowCnt, int colCnt)
        {
            return this.dataGridView1[colCnt, rowCnt].Value.ToString();
        }


        /// <summary>
        /// データ更新
        /// </summary>
        private void UpdateData()
        {
            // Only the first cell in SelectedCells is used; the break ends the loop after it. With
            // no selection nothing changes, currRow included.
            foreach (DataGridViewCell cell in dataGridView1.SelectedCells)
            {
                int rowcount = cell.RowIndex;
                currRow = rowcount;
                this.txtPathName.Text = this.dataGridView1[DraroTecConst.RESULT_GRID_COL_NAME.PATH_NAME, rowcount].Value.ToString();
                this.txtFileName.Text = this.dataGridView1[DraroTecConst.RESULT_GRID_COL_NAME.FILE_NAME, rowcount].Value.ToString();
                if (SearchTargetContent)
                {
                    this.txtContentsNo.Text = this.dataGridView1[DraroTecConst.RESULT_GRID_COL_NAME.CONTENTS_NO, rowcount].Value.ToString();
                }
                else
                {
                    // In shape mode the box labelled ContentsNo shows the shape name.
                    this.txtContentsNo.Text = this.dataGridView1[DraroTecConst.RESULT_GRID_COL_NAME.SHAPE, rowcount].Value.ToString();

                }
                this.textBefore.Text = this.dataGridView1[DraroTecConst.RESULT_GRID_COL_NAME.VALUE, rowcount].Value.ToString();
                this.textAfter.Text = this.dataGridView1[DraroTecConst.RESULT_GRID_COL_NAME.EDIT_VALUE, rowcount].Value.ToString();
                break;
            }
        }

        /// <summary>
        /// 相違確認
        /// </summary>
        private void DiffCharAndUpdateCellValue()
        {
            // Clears earlier highlighting by selecting all text in both boxes and resetting its
            // background before new ranges are painted.
            textBefore.SelectAll();
            textAfter.SelectAll();
            textBefore.SelectionBackColor = Control.DefaultBackColor;
            textAfter.SelectionBackColor = Control.DefaultBackColor;

            // Each result with Mod set gives a range in the original (OrgStart, OrgLength) and one
            // in the edit (ModStart, ModLength). They are painted with BgColor1 and BgColor2. Only
            // the two rich text boxes change; no grid cell is written.
            DiffResult[] results = DiffMgr.DiffChar(textBefore.Text, textAfter.Text);
            foreach (DiffResult result in results)
            {
                if (result.Mod)
                {
                    textBefore.Select(result.OrgStart, result.OrgLength);
                    textBefore.SelectionBackColor = DraroTecConfig.BgColor1;
                    textAfter.Select(result.ModStart, result.ModLength);
                    textAfter.SelectionBackColor = DraroTecConfig.BgColor2;
                }
            }
        }

        /// <summary>
        /// set Grid Color
        /// </summary>
        /// <param name="rowCnt"></param>
        private void SetGridColor(int rowCnt)
        {
            // An index at or past the row count, as after the last row is deleted, clears the edit
            // view instead of coloring a row.
            if (dataGridView1.Rows.Count <= rowCnt)
            {
                ClearForm();
                return;
            }
            // Null cells count as empty strings in the comparison.
            string target = string.Empty;
            if (dataGridView1[DraroTecConst.RESULT_GRID_COL_NAME.VALUE, rowCnt].Value != null)
            {
                target = dataGridView1[DraroTecConst.RESULT_GRID_COL_NAME.VALUE, rowCnt].Value.ToString();
            }
            string replaced = string.Empty;
            if (dataGridView1[DraroTecConst.RESULT_GRID_COL_NAME.EDIT_VALUE, rowCnt].Value != null)
            {
                replaced = dataGridView1[DraroTecConst.RESULT_GRID_COL_NAME.EDIT_VALUE, rowCnt].Value.ToString();
            }

            // Example: VALUE "abc" and EDIT_VALUE "abd" turn the cell yellow and tick SELECT, and
            // editing back to "abc" turns it white and unticks it. A null EDIT_VALUE leaves the
            // row as it is in either branch.
            if (target != replaced)
            {
                if (dataGridView1[DraroTecConst.RESULT_GRID_COL_NAME.EDIT_VALUE, rowCnt].Value != null)
                {
                    dataGridView1[DraroTecConst.RESULT_GRID_COL_NAME.EDIT_VALUE, rowCnt].Style.BackColor = Color.Yellow;
                    //V1.2.4.6 'チェックボックス自動選択
                    this.dataGridView1[DraroTecConst.RESULT_GRID_COL_NAME.SELECT, rowCnt].Value = true;
                }
            }
            else
            {
                if (dataGridView1[DraroTecConst.RESULT_GRID_COL_NAME.EDIT_VALUE, rowCnt].Value != null)
                {
                    dataGridView1[DraroTecConst.RESULT_GRID_COL_NAME.EDIT_VALUE, rowCnt].Style.BackColor = Color.White;
                    //V1.2.4.6 'チェックボックス自動選択解除
                    this.dataGridView1[DraroTecConst.RESULT_GRID_COL_NAME.SELECT, rowCnt].Value = false;
                }
            }
        }

        /// <summary>
        /// Grid Cell Value update
        /// </summary>
        public void UpdateGridText(int rowCnt, string value)
        {
            // Sets VALUE and EDIT_VALUE to the same text, greys VALUE, whitens EDIT_VALUE and
            // unticks the row. A later SetGridColor therefore sees no difference, and
            // btnUpdate_Click skips the row.
            info.valdarix.Common.api.LogUtil.Debug("UpdateGridText[" + rowCnt + "][" + value + "]", true);

            dataGridView1[DraroTecConst.RESULT_GRID_COL_NAME.VALUE, rowCnt].Value = value;
            dataGridView1[DraroTecConst.RESULT_GRID_COL_NAME.VALUE, rowCnt].Style.BackColor = Color.LightGray;
            dataGridView1[DraroTecConst.RESULT_GRID_COL_NAME.EDIT_VALUE, rowCnt].Value = value;
            dataGridView1[DraroTecConst.RESULT_GRID_COL_NAME.EDIT_VALUE, rowCnt].Style.BackColor = Color.White;

            dataGridView1[DraroTecConst.RESULT_GRID_COL_NAME.SELECT, rowCnt].Value = false;
        }

        /// <summary>
        ///    更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            //重複グループ存在
            Boolean checkGrp = false;

            List<SearchResultData> setList = new List<SearchResultData>();
            for (int i = 0; i < this.dataGridView1.RowCount; i++)
            {
                // A row counts as ticked when the cell's text equals true.ToString(), which is
                // "True". A DBNull value converts to an empty string and counts as unticked.
                string select = dataGridView1[DraroTecConst.RESULT_GRID_COL_NAME.SELECT, i].Value.ToString();
                if (select == true.ToString())
                {
                    string pathName = this.dataGridView1[DraroTecConst.RESULT_GRID_COL_NAME.PATH_NAME, i].Value.ToString();
                    string fileName = this.dataGridView1[DraroTecConst.RESULT_GRID_COL_NAME.FILE_NAME, i].Value.ToString();
                    string contentsNo = string.Empty;
                    string value = string.Empty;
                    string changedValue = string.Empty;

                    if (SearchTargetContent)
                    {
                        contentsNo = this.dataGridView1[DraroTecConst.RESULT_GRID_COL_NAME.CONTENTS_NO, i].Value.ToString();
                    }
                    else
                    {
                        //図は「Contents.No」は「Shape」。
                        contentsNo = this.dataGridView1[DraroTecConst.RESULT_GRID_COL_NAME.SHAPE, i].Value.ToString();
                    }
                    value = this.dataGridView1[DraroTecConst.RESULT_GRID_COL_NAME.VALUE, i].Value.ToString();
                    changedValue = this.dataGridView1[DraroTecConst.RESULT_GRID_COL_NAME.EDIT_VALUE, i].Value.ToString();
                    // The full path is rebuilt from the shown path and file name. The grd_datas
                    // lookup below is an exact string match, so the path must be spelled as in the
                    // search results.
                    string fullFileName = Path.Combine(pathName, fileName);


                    if (SearchTargetContent)
                    {
                        //フルパス＋段落名
                        SearchResultData data = new SearchResultData(i, fullFileName, contentsNo, value);
                        // Each entry in setList carries its grid row index i.
                        data.EditValue = changedValue;
                        setList.Add(data);
                    }
                    else
                    {
                        //フルパス＋Shape名
                        SearchResultData srd = grd_datas.Where(x => x.FullFileName == fullFileName && x.Shape == contentsNo).FirstOrDefault();
                        // A ticked shape inside a group sets checkGrp, which adds I0016 to the
                        // confirmation message below.
                        string gpname = srd != null ? srd.GrpParentName : string.Empty;
                        if (!string.IsNullOrEmpty(gpname))
                        { 
                            checkGrp = true;
                        }
                        SearchResultData data = new SearchResultData(i, fullFileName, contentsNo, value, gpname);
                        data.EditValue = changedValue;
                        setList.Add(data);
                    }
                }
            }

            //置換対象存在チェック
            if (setList.Count == 0)
            {
                // With nothing ticked, the user is told so and the method stops before asking for
                // confirmation.
                MessageBox.Show(info.valdarix.Common.data.GarlariaConst.MESSAGE.I0006);
                return;
            }

            // The message is I0014 for paragraphs or I0008 for shapes, then I0015, then I0016 when
            // any ticked shape has a group parent.
            string message = string.Empty;
            //置換テキスト
            if (SearchTargetContent)
            {
                message += Common.data.GarlariaConst.MESSAGE.I0014;
            }
            else
            {

                message += Common.data.GarlariaConst.MESSAGE.I0008;
            }
            message += info.valdarix.Common.data.GarlariaConst.MESSAGE.I0015;

            //置換図形
            if (SearchTargetShape)
            {
                if (checkGrp)
                {
                    message += info.valdarix.Common.data.GarlariaConst.MESSAGE.I0016;
                }
            }

            // Yes is the default button; No returns without changing anything.
            DialogResult tmpResult = MessageBox.Show(message, info.valdarix.Common.data.GarlariaConst.MESSAGE.I0011, MessageBoxButtons.YesNo,
            MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (tmpResult == DialogResult.No)
            {
                return;
            }

            // UpdateWord receives this form and the list. ResultCnt is read right after
            // StartWorker returns and is shown against the ticked count, for example [3/5] when
            // three of five rows were updated.
            UpdateWord uw = new UpdateWord(this);
            uw.StartWorker(Common.data.GarlariaConst.COMMON_TEXT.TXT_EXE_UPDATE, info.valdarix.Common.data.GarlariaConst.MESSAGE.I0018, setList);

            if (uw.ResultCnt > 0)
            {
                MessageBox.Show(info.valdarix.Common.data.GarlariaConst.MESSAGE.I0012 + "[" + uw.ResultCnt.ToString() + "/" + setList.Count.ToString() + "]");
            }
            else
            {
                // Shown when ResultCnt is zero.
                MessageBox.Show(info.valdarix.Common.data.GarlariaConst.MESSAGE.I0013);
            }
        }

        /// <summary>
        /// パラメータによりTextSetting
        /// </summary>
        /// <param name="param"></param>
        private void SetText(string param = null)
        {
            // A non-null param is appended to the current title. The captions below always
            // overwrite the designer text, and the ContentsNo label keeps that text in shape mode
            // too.
            if (param != null)
            {
                this.Text = this.Text + param;
            }
            grpEdit.Text = DraroTecConst.TEXT.EDIT_VIEW;
            lblPath.Text = DraroTecConst.RESULT_GRID_COL_NAME.PATH_NAME;
            lblFile.Text = DraroTecConst.RESULT_GRID_COL_NAME.FILE_NAME;
            lblContentNo.Text = DraroTecConst.RESULT_GRID_COL_NAME.CONTENTS_NO;
            grpReplace.Text = DraroTecConst.TEXT.REPLACE_ALL;
            lblSearchStr.Text = DraroTecConst.TEXT.SEARCH_STRING;
            lblChangeStr.Text = DraroTecConst.TEXT.CHANGED_STRING;
            btnReplace.Text = DraroTecConst.TEXT.REPLACE_ALL;
            btnUpdate.Text = Common.data.GarlariaConst.COMMON_TEXT.BTN_UPDATE;
            btnExcelOut.Text = DraroTecConst.TEXT.BTN_OUTPUT_EXCEL;
            editToolStripMenuItem.Text = Common.data.GarlariaConst.COMMON_TEXT.MENU_WORD_EDIT;
        }

        /// <summary>
        /// 参照値クリア
        /// </summary>
        private void ClearForm()
        {
            // Empties the edit view; the grid itself is left as it is.
            this.txtPathName.Text = string.Empty;
            this.txtFileName.Text = string.Empty;
            this.txtContentsNo.Text = string.Empty;
            this.textBefore.Text = string.Empty;
            this.textAfter.Text = string.Empty;
        }

        /// <summary>
        /// Excel出力
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExcelOut_Click(object sender, EventArgs e)
        {
            System.Console.WriteLine("開始");
            XlsApi exc = new XlsApi();
            try
            {
                //ヘッダー作成
                List<string> headerData = new List<string>();
                List<int> columnSizeData = new List<int>();
                
                //Noのみ先に追加
                headerData.Add("No.");
                // A leading "No." column of width 25 comes first, followed by each visible grid
                // column's name and width.
                columnSizeData.Add(25);
                foreach (DataGridViewColumn c in this.dataGridView1.Columns)
                {
                    if (c.Visible == true)
                    {
                        headerData.Add(c.Name);
                        columnSizeData.Add(c.Width);
                    }
                }

                //Excel用データ作成
                string[,] aryValue = new string[this.dataGridView1.Rows.Count + 1, headerData.Count];

                // Row 0 holds the headers and rows 1 to n hold the grid rows. Example: six visible
                // columns and 10 rows give an 11 by 7 array. Data column j reads grid column j -
                // 1, which lines up with headerData only while every grid column is visible.
                for (int j = 0; j < headerData.Count; j++)
                {
                    aryValue[0, j] = headerData[j];
                }
                for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                {
                    aryValue[i + 1, 0] = (i + 1).ToString();
                    for (int j = 1; j < headerData.Count; j++)
                    {
                        aryValue[i + 1, j] = this.dataGridView1[j - 1, i].Value.ToString();
                    }
                }

                // The spreadsheet application is opened only after the array is complete. The
                // finally block releases XlsApi's objects even when building or writing the
                // workbook throws.
                exc.OpenExcelApplication();
                exc.NewAddWorkbookForSearchResult(aryValue, columnSizeData);

            }
            finally
            {
                exc.ReleaseObject();
            }
            System.Console.WriteLine("終了");
        }
        #endregion
    }
}
