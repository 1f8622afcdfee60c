/*
 * Shows spreadsheet search hits in a grid and lets the user compare, edit and write back their
 * text, open a hit in Excel, or export the grid to a new workbook. The constructor fixes the mode
 * from the search target: sheet name, cell, or anything else as shape, plus an independent font
 * flag. Columns and data are only set up by SetResultData. Changing the selection runs
 * showEditView, which fills the edit pane and records rowSelectIndex. MarkDiff and
 * UpdateResultGridRowColor then rely on that pane text and index. The constructor's result list
 * stays as the lookup source for font data and group parent names, matched by No or by file, sheet
 * and cell or shape.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using info.valdarix.DraroTec.api;
using info.valdarix.DraroTec.data;
using info.valdarix.Common.api;
using info.valdarix.Common.data;
using info.valdarix.Common.UI.Base;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LogUtil = info.valdarix.DraroTec.api.LogUtil;
using DiffResult = info.valdarix.DraroTec.api.DiffResult;

namespace info.valdarix.DraroTec.forms
{ 
    /// <summary>
    /// Grid rows come from a DataTable bound in SetResultData, while per-hit detail such as
    /// FontText and GrpParentName is always read back from listResultData.
    /// </summary>
    public class ExcelResultForm : GarlariaFormBase
    {
        /// <summary>
        /// The list given to the constructor; it is searched with FirstOrDefault, so when several
        /// entries share a key, only the first match is used.
        /// </summary>
        private List<SearchResultData> listResultData;
        /// <summary>
        /// A field named like its type; it finds a result by its No value and builds the DataSet
        /// that feeds the grid.
        /// </summary>
        private DraroTecUtil DraroTecUtil = new DraroTecUtil();
        /// <summary>
        /// Row whose values showEditView last put in the edit pane. It is not cleared when rows are
        /// deleted, so its readers check it against the row count first.
        /// </summary>
        private int rowSelectIndex;
        /// <summary>
        /// デフォルトフォント
        /// </summary>
        private Font defFont;

        /// <summary>
        /// セルモード
        /// </summary>
        private bool IsCellMode
        {
            get { return isCellMode; }
            set { isCellMode = value; }
        }
        /// <summary>
        /// The constructor sets exactly one of isCellMode, isShapeMode and isDefaultMode; these
        /// three flags decide which grid columns exist.
        /// </summary>
        private bool isCellMode;

        /// <summary>
        /// 図形モード
        /// </summary>
        private bool IsShapeMode
        {
            get { return isShapeMode; }
            set { isShapeMode = value; }
        }
        private bool isShapeMode;

        /// <summary>
        /// シートモード
        /// </summary>
        private bool IsDefaultMode
        {
            get { return isDefaultMode; }
            set { isDefaultMode = value; }
        }
        private bool isDefaultMode;

        /// <summary>
        /// フォント取得モード
        /// </summary>
        private bool IsFontMode
        {
            get { return isFontMode; }
            set { isFontMode = value; }
        }
        /// <summary>
        /// Independent of the three target modes and can be combined with cell or shape mode; when
        /// set, the EditValue column is never added, so the edit-related methods return early.
        /// </summary>
        private bool isFontMode;

        /// <summary>
        /// searchTarget is compared with DraroTecConst.SEARCH_TARGET values; any value other than
        /// SHEET_NAME or CELL falls through to shape mode.
        /// </summary>
        public ExcelResultForm(List<SearchResultData> results, SearchOpt searchOpt, int searchTarget)
        {
            InitializeComponent();
            // A null title leaves the window caption unchanged and only sets label and button
            // texts; SetResultData appends the hit count later.
            AppendTitle(null);

            // Setting MyEvent
            grdResult.SelectionChanged += grdResult_SelectionChanged;
            // Only these handlers are attached here; the Click handlers for the replace, update
            // and export buttons are wired in InitializeComponent.
            grdResult.CellContextMenuStripNeeded += grdResult_CellContextMenuStripNeeded;
            grdResult.CellLeave += grdResult_CellLeave;
            grdResult.CellPainting += grdResult_CellPainting;
            editToolStripMenuItem.Click += editToolStripMenuItem_Click;
            delToolStripMenuItem.Click += delToolStripMenuItem_Click;
            txtAfter.LostFocus += txtAfter_LostFocus;

            // Pre-fills the bulk-replace search box with the original search key, so a replace run
            // matches the search by default.
            txtReplaceBefore.Text = searchOpt.SearchKey;

            IsCellMode = false;
            IsShapeMode = false;
            IsDefaultMode = false;
            if (searchTarget == DraroTecConst.SEARCH_TARGET.SHEET_NAME)
            {
                IsDefaultMode = true;
            }
            else if (searchTarget == DraroTecConst.SEARCH_TARGET.CELL)
            {
                IsCellMode = true;
            }
            else
            {
                IsShapeMode = true;
            }

            // Sheet-name and font searches give nothing to write back, so the replace and update
            // controls are disabled in both cases.
            if (searchTarget == DraroTecConst.SEARCH_TARGET.SHEET_NAME || searchOpt.IsGetFont)
            {
                txtReplaceBefore.Enabled = false;
                txtReplaceAfter.Enabled = false;
                btnReplace.Enabled = false;
                btnUpdate.Enabled = false;
                // For sheet-name results both panes are disabled; for font results only txtAfter
                // is disabled and txtBefore stays enabled.
                if (searchTarget == DraroTecConst.SEARCH_TARGET.SHEET_NAME)
                {
                    txtBefore.Enabled = false;
                    txtAfter.Enabled = false;
                }
                else if (searchOpt.IsGetFont)
                {
                    txtBefore.Enabled = true;
                    txtAfter.Enabled = false;
                }
            }

            IsFontMode = searchOpt.IsGetFont;
            listResultData = results;
            // Copies family, size and style from the current SelectionFont into a separate Font
            // object instead of keeping a reference to the control's font.
            defFont = new Font(txtBefore.SelectionFont.FontFamily, txtBefore.SelectionFont.Size, txtBefore.SelectionFont.Style);

        }

        #region private method

        /// <summary>
        /// Does two kinds of custom painting: row numbers in the row headers, and per-character
        /// colored or struck-through text in the Value column for hits that carry FontText.
        /// </summary>
        private void grdResult_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // A column index below zero means a row header cell. The default parts are painted
            // first, then the 1-based row number is drawn right-aligned in the bounds shrunk by 2
            // pixels on each side, e.g. row index 0 shows "1".
            if (e.ColumnIndex < 0 && e.RowIndex >= 0)
            {
                //セルを描く
                e.Paint(e.ClipBounds, DataGridViewPaintParts.All);

                // 行番号を描く
                var r = e.CellBounds;
                r.Inflate(-2, -2);
                TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(),
                    e.CellStyle.Font, r, e.CellStyle.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
                // Without Handled, the grid would paint the header again over the drawn number.
                e.Handled = true;
            }

            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                // Index 6 follows the column order added in SetResultData: Select, No, Path,
                // FileName, SheetName, Cell or Shape, then Value. So only the Value column in cell
                // or shape mode gets painted here.
                if (e.ColumnIndex != 6)
                {
                    return;
                }

                // The hidden No column is the key back into listResultData. A row with no matching
                // result or no FontText returns without setting Handled and is painted by the grid
                // as usual.
                string no = grdResult[DraroTecConst.RESULT_GRID_COL_NAME.NO, e.RowIndex].Value.ToString();
                SearchResultData searchResultData = DraroTecUtil.GetSearchResultData(listResultData, no);
                if (searchResultData == null || searchResultData.FontText == null)
                {
                    return;
                }
                FontText fontData = searchResultData.FontText;

                // Removing both content parts keeps background, border and selection painting but
                // leaves the text to be drawn below.
                DataGridViewPaintParts paintParts = e.PaintParts & ~(DataGridViewPaintParts.ContentBackground | DataGridViewPaintParts.ContentForeground);
                
                //セルを背景を描画
                e.Paint(e.ClipBounds, paintParts);

                
                Font font = grdResult.DefaultCellStyle.Font;

                // Text starts 5 pixels from the left edge and flush with the top of the cell.
                int paddingH = 5;
                int paddingV = 0;

                StringFormat drawFormat = new StringFormat();

                Rectangle rect = e.CellBounds;

                int charX = rect.X + paddingH;
                int charY = rect.Y + paddingV;

                // Holds the characters of the current line drawn so far. The x position of each
                // next character is measured from this whole prefix, not summed per character.
                string texts = string.Empty;
                foreach(FontChar fontChar in fontData.CharList)
                {
                    #region 改行
                    // A newline is not drawn. It clears the line prefix, resets x to the left
                    // padding and moves y down by the height of a measured space in the grid font.
                    if (fontChar.Character == "\n")
                    {
                        texts = string.Empty;

                        Size spaceSize = TextRenderer.MeasureText(e.Graphics, " ", font);
                        charX = rect.X + paddingH;
                        charY = charY + spaceSize.Height;

                        continue;
                    }
                    #endregion

                    #region フォント色/打ち消し線
                    Font chFont = font;
                    // A struck-through character gets a new Font with Strikeout added to the grid
                    // font's style; any other character reuses the grid font itself.
                    if (fontChar.Strikethrough == true)
                    {
                        chFont = new Font(font.FontFamily, font.Size, font.Style | FontStyle.Strikeout);
                    }

                    SolidBrush charForeColorBrush = new SolidBrush(e.CellStyle.ForeColor);
                    // The brush starts in the cell's fore color and is replaced only when the
                    // character has its own different color.
                    if (fontChar.CharColor != e.CellStyle.ForeColor)
                    {
                        charForeColorBrush.Dispose();
                        charForeColorBrush = new SolidBrush(fontChar.CharColor);
                    }
                    #endregion

                    // セル描画範囲外の場合は描画しない
                    if (charX < rect.X + rect.Width && charY < rect.Y + rect.Height)
                    {
                        // Only the origin of the character is tested against the cell bounds.
                        // Characters past the right or bottom edge are skipped, but the loop still
                        // advances the position.
                        e.Graphics.DrawString(fontChar.Character, chFont, charForeColorBrush, charX, charY, drawFormat);
                    }
                    // The brush and the strikeout font are made for this character only.
                    charForeColorBrush.Dispose();
                    // Only a strikeout font made for this character is disposed; the grid's
                    // default font is shared and must stay alive.
                    if (chFont != font)
                    {
                        chFont.Dispose();
                    }

                    texts += fontChar.Character;
                    Size measureSize = TextRenderer.MeasureText(e.Graphics, texts, font); // 行頭からの文字列の幅で次の描画位置を求める
                    // The left padding applies only to the first character of a line; later ones
                    // start at rect.X plus the prefix width. For example, if "ab" measures 14
                    // pixels, the third character is drawn at rect.X + 14.
                    charX = rect.X + measureSize.Width;
                }                
                // The StringFormat is created once per painted cell and shared by every DrawString
                // call in the loop.
                drawFormat.Dispose();

                // Marks the cell as painted so the grid does not draw the plain Value text over
                // the custom characters.
                e.Handled = true;
            }

        }

        /// <summary>
        /// txtAfter
        /// LostFocus時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtAfter_LostFocus(object sender, EventArgs e)
        {
            // rowSelectIndex can point past the last row after a row was deleted; in that case the
            // typed text is not stored anywhere.
            if (grdResult.Rows.Count <= rowSelectIndex)
            {
                return;
            }
            // Writes the after-pane text into the EditValue cell of the row last shown, then
            // redoes the highlighting and row coloring so the grid and pane agree.
            grdResult[DraroTecConst.RESULT_GRID_COL_NAME.EDIT_VALUE, rowSelectIndex].Value = txtAfter.Text;
            MarkDiff();
            UpdateResultGridRowColor(rowSelectIndex);
        }

        /// <summary>
        /// グリッドSelectionChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdResult_SelectionChanged(object sender, EventArgs e)
        {
            // Order matters: showEditView first loads the new row's texts and updates
            // rowSelectIndex, so MarkDiff compares the new pair and the recolor targets the new
            // row.
            showEditView();
            MarkDiff();
            UpdateResultGridRowColor(rowSelectIndex);
        }

        /// <summary>
        /// グリッドCellLeave
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdResult_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            var grid = (DataGridView)sender;
            // Commits the in-cell edit before recoloring, so a value typed straight into EditValue
            // is compared with Value, not the old cell content.
            grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            UpdateResultGridRowColor(e.RowIndex);
        }

        /// <summary>
        /// グリッドContextMenuStripNeeded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdResult_CellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs e)
        {
            // Right-clicking a row header offers row deletion, and right-clicking a data cell
            // offers opening in Excel. Column headers, where RowIndex is -1, get no menu.
            if (e.RowIndex >= 0 && e.ColumnIndex < 0)
            {
                e.ContextMenuStrip = grdMenuStrip2;
            }
            else if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                e.ContextMenuStrip = grdMenuStrip1;
            }
        }
        
        /// <summary>
        /// メニュー 編集(Excelアプリケーションで開く)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var excelApi = new XlsApi();
            // The current row comes from the binding manager of the bound DataTable. Fields such
            // as FullFileName, Cell_X and Cell_Y are read from the table, even though the grid
            // shows no column for them.
            var bindingManager = this.grdResult.BindingContext[this.grdResult.DataSource, this.grdResult.DataMember];
            DataRowView drv = (DataRowView)bindingManager.Current;
            DataRow dr = drv.Row;

            string fileName = (string)dr["FullFileName"];
            // A missing file shows an error with the path and stops before any Excel call.
            if (File.Exists(fileName) == false)
            {
                // ファイル {0} が見つかりません。
                MessageBox.Show(GarlariaConst.MESSAGE.E0017 + "[" + fileName + "]");
                return;
            }
            string sheetName = (string)dr["SheetName"];

            if (IsCellMode == true)
            {
                // Coordinates fall back to 1 when parsing fails. If Cell_X parses as 5 but Cell_Y
                // does not, the call gets x = 5 and y = 1, because x was assigned before the
                // exception.
                string cell_x = (string)dr["Cell_X"];
                string cell_y = (string)dr["Cell_Y"];
                int x = 1, y = 1;
                try
                {
                    x = int.Parse(cell_x);
                    y = int.Parse(cell_y);
                }
                catch
                {
                    // 文字列→数値の変換失敗時は何もしない。
                }
                excelApi.ActiveExcelForEdit(fileName, sheetName, x, y);
            }
            else if (IsShapeMode == true)
            {
                string shapeName = (string)dr["Shape"];
                // The first result with the same file, sheet and shape name supplies the group
                // parent name; it is empty when there is no match.
                var searchResultData = listResultData.Where(x => (x.FullFileName == fileName) && (x.SheetName == sheetName) && (x.Shape == shapeName)).FirstOrDefault();
                string grpParentName = searchResultData != null ? searchResultData.GrpParentName : string.Empty;
                excelApi.ActiveExcelForEditShape(fileName, sheetName, shapeName, grpParentName);
            }
            else
            {
                // In sheet-name mode there is no cell to go to, so -1, -1 is passed.
                excelApi.ActiveExcelForEdit(fileName, sheetName, -1, -1);
            }

        }

        /// <summary>
        /// メニュー 削除(行削除)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void delToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Removes only the row of the first selected cell. listResultData is left unchanged,
            // so font and group lookups still include the deleted hit.
            if (grdResult.SelectedCells.Count > 0)
            {
                int rowCnt = grdResult.SelectedCells[0].RowIndex;
                grdResult.Rows.RemoveAt(rowCnt);
            }
        }

        /// <summary>
        /// 行選択ボタンクリック動作：選択
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCheckAll_Click(object sender, EventArgs e)
        {
            // Writes true into column 0, the Select checkbox, of every row; RefreshEdit updates a
            // checkbox that is being edited.
            grdResult.ClearSelection();
            for (int i = 0; i < grdResult.Rows.Count; i++)
            {
                grdResult.Rows[i].Cells[0].Value = true;
            }
            grdResult.RefreshEdit();
        }

        /// <summary>
        /// 行選択ボタンクリック動作：選択解除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNotCheckAll_Click(object sender, EventArgs e)
        {
            // Clears column 0 on every row; this is the same loop as selecting all, with false.
            grdResult.ClearSelection();
            for (int i = 0; i < grdResult.Rows.Count; i++)
            {
                grdResult.Rows[i].Cells[0].Value = false;
            }
            grdResult.RefreshEdit();
        }

        /// <summary>
        /// ExcelResultFormをサーチ結果で再構築
        /// </summary>
        /// <param name="results">サーチ結果</param>
        public void SetResultData(List<SearchResultData> results)
        {
            // The hit count is appended to the caption; every call appends again.
            int cnt = results.Count;
            AppendTitle(" " + cnt.ToString() + DraroTecConst.TEXT.COUNT);

            // SelectionChanged is detached while columns and data are built, so showEditView and
            // MarkDiff do not run against a half-built grid. It is attached again only at the end.
            grdResult.SelectionChanged -= this.grdResult_SelectionChanged;

            // Eight column objects are always created. clmCell, clmValue and clmEditValue are only
            // set up and added in cell or shape mode, and clmCell is named CELL or SHAPE depending
            // on the mode.
            DataGridViewCheckBoxColumn clmSelect = new DataGridViewCheckBoxColumn();
            DataGridViewColumn clmNo = new DataGridViewColumn();
            DataGridViewColumn clmPath = new DataGridViewColumn();
            DataGridViewColumn clmFileName = new DataGridViewColumn();
            DataGridViewColumn clmSheetName = new DataGridViewColumn();
            DataGridViewColumn clmCell = new DataGridViewColumn();
            DataGridViewColumn clmValue = new DataGridViewColumn();
            DataGridViewColumn clmEditValue = new DataGridViewColumn();

            // Select列インスタンス
            clmSelect.Name = DraroTecConst.RESULT_GRID_COL_NAME.SELECT;
            // Read-only, so the user cannot tick it by hand; its value is set by
            // UpdateResultGridRowColor, the select-all buttons and UpdateGridText.
            clmSelect.ReadOnly = true;
            clmSelect.Width = 35;
            // Each DataPropertyName must match a column of the DataTable from CreateDataSet, or
            // that grid column stays empty.
            clmSelect.DataPropertyName = "Select";
            clmSelect.CellTemplate = new DataGridViewCheckBoxCell();

            // No列インスタンス
            clmNo.Name = DraroTecConst.RESULT_GRID_COL_NAME.NO;
            clmNo.ReadOnly = true;
            clmNo.Width = 20;
            clmNo.DataPropertyName = "No";
            clmNo.CellTemplate = new DataGridViewTextBoxCell();
            // Hidden, but painting and export use it to find the matching entry in listResultData.
            clmNo.Visible = false;

            // Path列インスタンス
            clmPath.Name = DraroTecConst.RESULT_GRID_COL_NAME.PATH_NAME;
            clmPath.Width = 200;
            clmPath.DataPropertyName = "PathName";
            clmPath.CellTemplate = new DataGridViewTextBoxCell();
            clmPath.ReadOnly = true;
            clmPath.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // FileName列インスタンス
            clmFileName.Name = DraroTecConst.RESULT_GRID_COL_NAME.FILE_NAME;
            clmFileName.Width = 130;
            clmFileName.DataPropertyName = "FileName";
            clmFileName.CellTemplate = new DataGridViewTextBoxCell();
            clmFileName.ReadOnly = true;
            clmFileName.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // SheetName列インスタンス
            clmSheetName.Name = DraroTecConst.RESULT_GRID_COL_NAME.SHEET_NAME;
            clmSheetName.Width = 90;
            clmSheetName.DataPropertyName = "SheetName";
            clmSheetName.CellTemplate = new DataGridViewTextBoxCell();
            clmSheetName.ReadOnly = true;
            clmSheetName.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // Sheet-name results stop after SheetName, so only Select, No, Path, FileName and
            // SheetName exist in that mode.
            if (IsCellMode || IsShapeMode)
            {                
                if (IsCellMode)
                {
                    // Cell列インスタンス
                    clmCell.Name = DraroTecConst.RESULT_GRID_COL_NAME.CELL;
                    clmCell.DataPropertyName = "Cell";
                    clmCell.Width = 35;
                }
                else if (IsShapeMode)
                {
                    // Shape列インスタンス
                    clmCell.Name = DraroTecConst.RESULT_GRID_COL_NAME.SHAPE;
                    clmCell.DataPropertyName = "Shape";
                    clmCell.Width = 115;
                }
                clmCell.CellTemplate = new DataGridViewTextBoxCell();
                clmCell.ReadOnly = true;
                clmCell.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // Value列インスタンス
                clmValue.Name = DraroTecConst.RESULT_GRID_COL_NAME.VALUE;
                if (IsCellMode)
                {
                    clmValue.Width = 220;
                }
                else if (IsShapeMode)
                {
                    clmValue.Width = 180;
                }
                clmValue.DataPropertyName = "Value";
                clmValue.CellTemplate = new DataGridViewTextBoxCell();
                clmValue.ReadOnly = true;
                // Wrapping lets multi-line values grow the row instead of being cut off.
                clmValue.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                clmValue.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // EditValue列インスタンス
                clmEditValue.Name = DraroTecConst.RESULT_GRID_COL_NAME.EDIT_VALUE;
                if (IsCellMode)
                {
                    clmEditValue.Width = 220;
                }
                else if (IsShapeMode)
                {
                    clmEditValue.Width = 180;
                }
                // The only column not set read-only; it holds the pending new text that the update
                // sends to the files.
                clmEditValue.DataPropertyName = "EditValue";
                clmEditValue.CellTemplate = new DataGridViewTextBoxCell();
                clmEditValue.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                clmEditValue.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }


            grdResult.Columns.Add(clmSelect);
            grdResult.Columns.Add(clmNo);
            grdResult.Columns.Add(clmPath);
            grdResult.Columns.Add(clmFileName);
            grdResult.Columns.Add(clmSheetName);
            if (IsCellMode || IsShapeMode)
            {
                grdResult.Columns.Add(clmCell);
                grdResult.Columns.Add(clmValue);
                // In font mode the grid has no EditValue column, which is why the edit and diff
                // paths return before using it.
                if (IsFontMode == false) { grdResult.Columns.Add(clmEditValue); }
            }

            // Automatic column generation is turned off before binding, so only the columns added
            // above are shown.
            grdResult.AutoGenerateColumns = false;
            DataSet ds = DraroTecUtil.CreateDataSet();
            DraroTecUtil.SetDataSet(ds, results);
            // Only the first table of the DataSet is bound.
            grdResult.DataSource = ds.Tables[0];

            grdResult.RowHeadersWidth = 60;
            grdResult.RowHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            // 図形の場合、グループ図形を色付け
            for (int i = 0; i < grdResult.Rows.Count; i++)
            {
                // Grid row i is paired with results[i] by position. In shape mode, group shapes
                // get a light green Shape cell.
                if (IsShapeMode && results[i].IsGroup)
                {
                    grdResult[DraroTecConst.RESULT_GRID_COL_NAME.SHAPE, i].Style.BackColor = Color.LightGreen;
                }
            }

            // Fills the edit pane for whatever the grid selected after binding, which also sets
            // rowSelectIndex.
            showEditView();

            grdResult.SelectionChanged += this.grdResult_SelectionChanged;
        }

        /// <summary>
        /// 一括置換
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReplace_Click(object sender, EventArgs e)
        {
            // Works on every row's EditValue, not only selected rows. String.Replace matches
            // ordinally, so "a" to "b" turns "aXa" into "bXb".
            string str1 = txtReplaceBefore.Text;
            string str2 = txtReplaceAfter.Text;
            // An empty search string has nothing to replace.
            if (str1.Length == 0)
            {
                return;
            }

            for (int i = 0; i < grdResult.RowCount; i++)
            {
                string val = grdResult[DraroTecConst.RESULT_GRID_COL_NAME.EDIT_VALUE, i].Value.ToString();
                grdResult[DraroTecConst.RESULT_GRID_COL_NAME.EDIT_VALUE, i].Value = val.Replace(str1, str2);
                // Recoloring each row also ticks Select on every row whose edited text now differs
                // from Value.
                UpdateResultGridRowColor(i);
            }

            // Reloads the pane from the grid so the after pane shows the replaced text before the
            // diff is redrawn.
            showEditView();
            MarkDiff();
        }

        /// <summary>
        /// グリッドの指定された列の値を返却
        /// </summary>
        /// <param name="rowIndex">行Index</param>
        /// <param name="columnIndex">列Index</param>
        /// <returns></returns>
        private string GetGridValueByCellIndex(int rowIndex, int columnIndex)
        {
            // The DataGridView indexer takes the column first, so the parameters are passed in
            // reverse order.
            return grdResult[columnIndex, rowIndex].Value.ToString();
        }

        /// <summary>
        /// 編集View更新
        /// </summary>
        private void showEditView()
        {
            // Returns inside the first pass, so only the row of the first selected cell is shown.
            // With nothing selected, the pane and rowSelectIndex keep their previous values.
            foreach (DataGridViewCell cell in grdResult.SelectedCells)
            {
                int rowCnt = cell.RowIndex;
                rowSelectIndex = rowCnt;
                string pathName = grdResult[DraroTecConst.RESULT_GRID_COL_NAME.PATH_NAME, rowCnt].Value.ToString();
                string fileName = grdResult[DraroTecConst.RESULT_GRID_COL_NAME.FILE_NAME, rowCnt].Value.ToString();
                string sheetName = grdResult[DraroTecConst.RESULT_GRID_COL_NAME.SHEET_NAME, rowCnt].Value.ToString();
                // Rebuilds the full path from the two visible columns so it can be compared with
                // FullFileName in listResultData.
                string fullFileName = Path.Combine(pathName, fileName);
                txtPathName.Text = pathName;
                txtFileName.Text = fileName;
                txtSheetName.Text = sheetName;
                if (IsCellMode || IsShapeMode)
                {
                    FontText fontData = null;
                    if (IsCellMode)
                    {
                        string cellName = grdResult[DraroTecConst.RESULT_GRID_COL_NAME.CELL, rowCnt].Value.ToString();
                        // Excelデータ一覧から対象のデータを取得しフォント情報を取得する
                        var searchResultData = listResultData.Where(x => (x.FullFileName == fullFileName) && (x.SheetName == sheetName) && (x.Cell == cellName)).FirstOrDefault();
                        if (searchResultData != null)
                        {
                            fontData = searchResultData.FontText;
                        }
                        txtCell.Text = cellName;
                    }
                    else if (IsShapeMode)
                    {
                        string shapeName = grdResult[DraroTecConst.RESULT_GRID_COL_NAME.SHAPE, rowCnt].Value.ToString();
                        // Excelデータ一覧から対象のデータを取得しフォント情報を取得する
                        var searchResultData = listResultData.Where(x => (x.FullFileName == fullFileName) && (x.SheetName == sheetName) && (x.Shape == shapeName)).FirstOrDefault();
                        if (searchResultData != null)
                        {
                            fontData = searchResultData.FontText;
                        }
                        txtCell.Text = shapeName;
                    }

                    // With font data, the text is rebuilt from FontText. Position i in the box is
                    // then styled from CharList entry i: strikeout where set, and each character's
                    // own color.
                    if (fontData != null)
                    {
                        txtBefore.Clear();
                        txtBefore.Text = fontData.GetText();

                        txtBefore.SelectionLength = 0;
                        for (int i=0; i<fontData.CharList.Count; i++)
                        {
                            if (fontData.IsStrikethrough(i) == true)
                            {
                                txtBefore.Select(i, 1);
                                // A new strikeout Font is created for each struck character and
                                // handed to the RichTextBox.
                                Font stFont = new Font(defFont.FontFamily, defFont.Size, defFont.Style | FontStyle.Strikeout);
                                txtBefore.SelectionFont = stFont;
                            }

                            txtBefore.Select(i, 1);
                            txtBefore.SelectionColor = fontData.CharList[i].CharColor;
                        }
                    }
                    else
                    {
                        // Valueの値を設定
                        txtBefore.Text = grdResult[DraroTecConst.RESULT_GRID_COL_NAME.VALUE, rowCnt].Value.ToString();
                    }

                    // Font mode has no EditValue column, so it returns before filling the after
                    // pane.
                    if (IsFontMode == true)
                    {
                        return;
                    }

                    txtAfter.Text = grdResult[DraroTecConst.RESULT_GRID_COL_NAME.EDIT_VALUE, rowCnt].Value.ToString();
                }
                return;
            }
        }

        /// <summary>
        /// 差異を色付け
        /// </summary>
        private void MarkDiff()
        {
            // Sheet-name and font modes have no editable after-text to compare.
            if (IsDefaultMode || IsFontMode)
            {
                return;
            }

            // Resets the whole background of both panes first, so highlights from an earlier
            // comparison do not remain.
            txtBefore.SelectAll();
            txtAfter.SelectAll();
            txtBefore.SelectionBackColor = Control.DefaultBackColor;
            txtAfter.SelectionBackColor = Control.DefaultBackColor;

            // DiffMgr.DiffChar compares the two texts character by character. Only entries flagged
            // Mod are highlighted: their original range in txtBefore with BgColor1, and their
            // changed range in txtAfter with BgColor2.
            DiffResult[] diff = DiffMgr.DiffChar(txtBefore.Text, txtAfter.Text);
            foreach (DiffResult result in diff)
            {                
                if (result.Mod == true)
                {
                    txtBefore.Select(result.OrgStart, result.OrgLength);
                    txtBefore.SelectionBackColor = DraroTecConfig.BgColor1;
                    txtAfter.Select(result.ModStart, result.ModLength);
                    txtAfter.SelectionBackColor = DraroTecConfig.BgColor2;
                }
            }
        }

        /// <summary>
        /// グリッド３行色付け
        /// </summary>
        /// <param name="rowIndex">Index</param>
        private void UpdateResultGridRowColor(int rowIndex)
        {
            // Rows in sheet-name or font mode carry no EditValue to compare, so nothing is
            // colored.
            if (IsDefaultMode || IsFontMode)
            {
                return;
            }

            // An index at or past the row count, as after a deletion, blanks the edit pane
            // instead.
            if (grdResult.Rows.Count <= rowIndex)
            {
                ClearEditView();
                return;
            }

            string valueBefore = string.Empty;
            // A null cell counts as an empty string, so null and "" compare as equal.
            if (grdResult[DraroTecConst.RESULT_GRID_COL_NAME.VALUE, rowIndex].Value != null)
            {
                valueBefore = grdResult[DraroTecConst.RESULT_GRID_COL_NAME.VALUE, rowIndex].Value.ToString();
            }
            string valueAfter = string.Empty;
            if (grdResult[DraroTecConst.RESULT_GRID_COL_NAME.EDIT_VALUE, rowIndex].Value != null)
            {
                valueAfter = grdResult[DraroTecConst.RESULT_GRID_COL_NAME.EDIT_VALUE, rowIndex].Value.ToString();
            }

            // Keeps Select in step with pending changes. With Value "abc" and EditValue "abd", the
            // edit cell turns yellow and Select is ticked; if both are "abc", the cell turns white
            // and Select is cleared.
            if (valueBefore != valueAfter)
            {
                if (grdResult[DraroTecConst.RESULT_GRID_COL_NAME.EDIT_VALUE, rowIndex].Value != null)
                {
                    grdResult[DraroTecConst.RESULT_GRID_COL_NAME.EDIT_VALUE, rowIndex].Style.BackColor = Color.Yellow;
                    grdResult[DraroTecConst.RESULT_GRID_COL_NAME.SELECT, rowIndex].Value = true;
                }
            }
            else
            {
                if (grdResult[DraroTecConst.RESULT_GRID_COL_NAME.EDIT_VALUE, rowIndex].Value != null)
                {
                    grdResult[DraroTecConst.RESULT_GRID_COL_NAME.EDIT_VALUE, rowIndex].Style.BackColor = Color.White;
                    grdResult[DraroTecConst.RESULT_GRID_COL_NAME.SELECT, rowIndex].Value = false;
                }
            }
        }

        /// <summary>
        /// グリッドの行を更新後の値で書き換え
        /// </summary>
        /// <param name="rowCnt">行番号</param>
        /// <param name="value">更新後の値</param>
        public void UpdateGridText(int rowCnt, string value)
        {
            // Logs the row and the new value before changing the grid.
            LogUtil.Debug("UpdateGridText[" + rowCnt + "][" + value + "]", true);

            // After a write-back, the new text becomes both Value and EditValue. Value is greyed
            // to show it was updated, and Select is cleared so the row no longer counts as
            // pending.
            grdResult[DraroTecConst.RESULT_GRID_COL_NAME.VALUE, rowCnt].Value = value;
            grdResult[DraroTecConst.RESULT_GRID_COL_NAME.VALUE, rowCnt].Style.BackColor = Color.LightGray;
            grdResult[DraroTecConst.RESULT_GRID_COL_NAME.EDIT_VALUE, rowCnt].Value = value;
            grdResult[DraroTecConst.RESULT_GRID_COL_NAME.EDIT_VALUE, rowCnt].Style.BackColor = Color.White;

            grdResult[DraroTecConst.RESULT_GRID_COL_NAME.SELECT, rowCnt].Value = false;

        }
        
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // Set when any selected shape belongs to a group; it adds an extra warning to the
            // confirmation text.
            bool isExistGroupShape = false;

            List<SearchResultData> lsEditData = new List<SearchResultData>();
            for (int i = 0; i < grdResult.RowCount; i++)
            {
                // The checkbox value is compared through its string form, so only a value whose
                // text is "True" counts as selected.
                var sel = grdResult[DraroTecConst.RESULT_GRID_COL_NAME.SELECT, i].Value.ToString();
                if (sel == true.ToString())
                {
                    string pathName = grdResult[DraroTecConst.RESULT_GRID_COL_NAME.PATH_NAME, i].Value.ToString();
                    string fileName = grdResult[DraroTecConst.RESULT_GRID_COL_NAME.FILE_NAME, i].Value.ToString();
                    string sheetName = grdResult[DraroTecConst.RESULT_GRID_COL_NAME.SHEET_NAME, i].Value.ToString();
                    string cellName = string.Empty;
                    // Holds the cell address in cell mode or the shape name in shape mode.
                    if (IsCellMode)
                    {
                        cellName = grdResult[DraroTecConst.RESULT_GRID_COL_NAME.CELL, i].Value.ToString();
                    }
                    else if (IsShapeMode)
                    {
                        cellName = grdResult[DraroTecConst.RESULT_GRID_COL_NAME.SHAPE, i].Value.ToString();
                    }
                    string valueBefore = grdResult[DraroTecConst.RESULT_GRID_COL_NAME.VALUE, i].Value.ToString();
                    string valueAfter = grdResult[DraroTecConst.RESULT_GRID_COL_NAME.EDIT_VALUE, i].Value.ToString();
                    string fullFileName = System.IO.Path.Combine(pathName, fileName);

                    // CELLモードの場合、X座標Y座標をDataTableから取得する。
                    int cell_X = 0;
                    int cell_Y = 0;
                    // Coordinates come from the bound DataTable row with the same full path, sheet
                    // and cell. If no row matches, both stay 0; a non-numeric stored value makes
                    // int.Parse throw.
                    var dtSource = (DataTable)grdResult.DataSource;
                    if (IsCellMode)
                    {
                        for (int j = 0; j < dtSource.Rows.Count; j++)
                        {
                            string gridFullFileName = dtSource.Rows[j]["FullFileName"].ToString();
                            string gridSheetName = dtSource.Rows[j]["SheetName"].ToString();
                            string gridCellName = dtSource.Rows[j]["Cell"].ToString();
                            if (fullFileName == gridFullFileName
                                && sheetName == gridSheetName
                                && cellName == gridCellName)
                            {
                                string cell_x_org = dtSource.Rows[j]["Cell_X"].ToString();
                                string cell_y_org = dtSource.Rows[j]["Cell_Y"].ToString();
                                cell_X = int.Parse(cell_x_org);
                                cell_Y = int.Parse(cell_y_org);
                                break;
                            }

                        }
                        // The grid row index i is stored with each edit, together with the
                        // original text and the new EditValue.
                        SearchResultData searchResultData 
                            = new SearchResultData(i, fullFileName, sheetName, cell_X, cell_Y, valueBefore, null);
                        searchResultData.EditValue = valueAfter;
                        lsEditData.Add(searchResultData);
                    }
                    else
                    {
                        // The group parent name is taken from the first matching original result;
                        // it is empty when none matches.
                        var searchResultData = listResultData.Where(x => (x.FullFileName == fullFileName) && (x.SheetName == sheetName) && (x.Shape == cellName)).FirstOrDefault();
                        string grpParentName = searchResultData != null ? searchResultData.GrpParentName : string.Empty;

                        // グループ図形を含んでいるか
                        if (!string.IsNullOrEmpty(grpParentName))
                        {
                            isExistGroupShape = true;
                        }
                        SearchResultData searchResultDataNew
                            = new SearchResultData(i, fullFileName, sheetName, -1, cellName, valueBefore, grpParentName, null);
                        searchResultDataNew.EditValue = valueAfter;
                        lsEditData.Add(searchResultDataNew);
                    }
                }
            }

            // With no ticked rows, an information message is shown and nothing is written.
            if (lsEditData.Count == 0)
            {
                MessageBox.Show(GarlariaConst.MESSAGE.I0006);
                return;
            }
            // The confirmation text is built from message constants: one for cells or one for
            // shapes, then a common part, then the group warning if needed.
            string message = string.Empty;
            if (IsCellMode)
            {
                message += GarlariaConst.MESSAGE.I0007;
            }
            else
            {
                message += GarlariaConst.MESSAGE.I0008;
            }
            message += GarlariaConst.MESSAGE.I0009;
            // 図形グループの内部図形を変更する場合の注意喚起
            if (IsShapeMode)
            {
                if (isExistGroupShape == true)
                {
                    message += GarlariaConst.MESSAGE.I0010;
                }
            }
            // Only Yes continues; the default button is Yes.
            DialogResult result = MessageBox.Show(message, GarlariaConst.MESSAGE.I0011, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (result == DialogResult.No)
            {
                return;
            }

            // The worker receives this form and the list of edits. ResultCnt is read as soon as
            // StartWorker returns.
            var updateExcel = new UpdateExcel(this);
            updateExcel.StartWorker(GarlariaConst.COMMON_TEXT.TXT_EXE_UPDATE
                                    , GarlariaConst.MESSAGE.I0018
                                    , lsEditData);
            

            if (updateExcel.ResultCnt > 0)
            {
                // {0}件のExcelファイルを更新しました。
                MessageBox.Show(GarlariaConst.MESSAGE.I0012 + "[" + updateExcel.ResultCnt.ToString() + "/" + lsEditData.Count.ToString() + "]");
                return;
            }
            else
            {
                // 更新はありませんでした。
                MessageBox.Show(GarlariaConst.MESSAGE.I0013);
            }

        }

        /// <summary>
        /// タイトルへの追記と画面表示文言の設定
        /// </summary>
        /// <param name="title">タイトルに追記する文字列</param>
        private void AppendTitle(string title = null)
        {
            // A null title leaves the caption as it is; label and button texts are set again on
            // every call.
            if (title != null)
            {
                this.Text = this.Text + title;
            }
            grpEdit.Text = DraroTecConst.TEXT.EDIT_VIEW;
            lblPath.Text = DraroTecConst.RESULT_GRID_COL_NAME.PATH_NAME;
            lblFile.Text = DraroTecConst.RESULT_GRID_COL_NAME.FILE_NAME;
            lblSheet.Text = DraroTecConst.RESULT_GRID_COL_NAME.SHEET_NAME;
            lblCell.Text = DraroTecConst.RESULT_GRID_COL_NAME.CELL;
            grpReplace.Text = DraroTecConst.TEXT.REPLACE_ALL;
            lblSearchStr.Text = DraroTecConst.TEXT.SEARCH_STRING;
            lblChangeStr.Text = DraroTecConst.TEXT.CHANGED_STRING;
            btnReplace.Text = DraroTecConst.TEXT.REPLACE_ALL;
            btnUpdate.Text = GarlariaConst.COMMON_TEXT.BTN_UPDATE;
            btnExcelOut.Text = DraroTecConst.TEXT.BTN_OUTPUT_EXCEL;
            editToolStripMenuItem.Text = GarlariaConst.COMMON_TEXT.MENU_EXCEL_EDIT;
        }
        
        /// <summary>
        /// EXCEL出力
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOutput_Click(object sender, EventArgs e)
        {
            // Console markers around the export.
            Console.WriteLine("開始");

            var excelApi = new XlsApi();
            
            try
            {
                var columnNames = new List<string>();
                var columnWidth = new List<int>();

                // The export adds its own "No." column with 1-based row numbers first. It then
                // adds the grid's visible columns by Name and Width, so the hidden No column is
                // left out.
                columnNames.Add("No.");
                columnWidth.Add(25);

                foreach (DataGridViewColumn column in grdResult.Columns)
                {
                    if (column.Visible == true)
                    {
                        columnNames.Add(column.Name);
                        columnWidth.Add(column.Width);
                    }
                }
                // One header row plus one row per grid row. For example, 3 grid rows and 7 visible
                // columns give a 4 by 8 array.
                var result = new string[grdResult.Rows.Count + 1, columnNames.Count];
                for (int i = 0; i < columnNames.Count; i++)
                {
                    result[0, i] = columnNames[i];
                }
                for (int i = 0; i < grdResult.Rows.Count; i++)
                {
                    result[i + 1, 0] = (i + 1).ToString();
                    for (int j = 1; j < columnNames.Count; j++)
                    {
                        // Cells are read by column name, starting after the added "No." column at
                        // index 0.
                        result[i + 1, j] = grdResult.Rows[i].Cells[columnNames[j]].Value.ToString();
                    }
                }

                excelApi.OpenExcelApplication();

                // In font mode, a FontText list with one entry per bound row, or null, is passed
                // with the cell values, so the workbook can carry character formatting.
                if (IsFontMode == true)
                {
                    List<FontText> fontTexts = new List<FontText>();

                    var bindingManager = this.grdResult.BindingContext[this.grdResult.DataSource, this.grdResult.DataMember];
                    for (int i=0; i<bindingManager.Count; i++)
                    {
                        // Moving Position walks every bound row in order, and it leaves the grid's
                        // current row on the last one.
                        bindingManager.Position = i;
                        DataRowView drv = (DataRowView)bindingManager.Current;
                        DataRow dr = drv.Row;

                        string no = (string)dr["No"];
                        // 検索結果一覧から対象の行を探し、フォント情報を取得する。
                        var searchResultData = DraroTecUtil.GetSearchResultData(listResultData, no);
                        if (searchResultData != null)
                        {
                            fontTexts.Add(searchResultData.FontText);
                        } else
                        {
                            fontTexts.Add(null);
                        }
                    }

                    excelApi.NewAddWorkbookForSearchResultWithFont(result, 7, fontTexts, columnWidth);
                } else
                {
                    excelApi.NewAddWorkbookForSearchResult(result, columnWidth);
                }                
            }
            finally
            {
                // Excel objects are released in finally, even if building the array or the
                // workbook throws.
                excelApi.ReleaseObject();
            }

            Console.WriteLine("終了");

        }


        /// <summary>
        /// 画面表示内容を初期化
        /// </summary>
        private void ClearEditView()
        {
            // Empties every pane field, used when the remembered row no longer exists.
            txtFileName.Text = String.Empty;
            txtPathName.Text = String.Empty;
            txtSheetName.Text = String.Empty;
            txtCell.Text = String.Empty;
            txtBefore.Text = String.Empty;
            txtAfter.Text = String.Empty;
        }
        #endregion

        #region Designer
        /// <summary>
        /// Disposes the designer component container, which owns the two context menus.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the result grid on top, then the path, file, sheet and cell fields,
        /// then the before and after rich text boxes side by side, with the replace group and
        /// buttons at the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grdResult = new System.Windows.Forms.DataGridView();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.txtSheetName = new System.Windows.Forms.TextBox();
            this.txtCell = new System.Windows.Forms.TextBox();
            this.txtReplaceBefore = new System.Windows.Forms.TextBox();
            this.txtReplaceAfter = new System.Windows.Forms.TextBox();
            this.btnReplace = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.grdMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.grpEdit = new System.Windows.Forms.GroupBox();
            this.scEditView = new System.Windows.Forms.SplitContainer();
            this.lblCell = new System.Windows.Forms.Label();
            this.lblSheet = new System.Windows.Forms.Label();
            this.lblFile = new System.Windows.Forms.Label();
            this.txtPathName = new System.Windows.Forms.TextBox();
            this.lblPath = new System.Windows.Forms.Label();
            this.scEditText = new System.Windows.Forms.SplitContainer();
            this.txtBefore = new System.Windows.Forms.RichTextBox();
            this.txtAfter = new System.Windows.Forms.RichTextBox();
            this.scResut = new System.Windows.Forms.SplitContainer();
            this.scEditMain = new System.Windows.Forms.SplitContainer();
            this.btnExcelOut = new System.Windows.Forms.Button();
            this.grpReplace = new System.Windows.Forms.GroupBox();
            this.lblChangeStr = new System.Windows.Forms.Label();
            this.lblSearchStr = new System.Windows.Forms.Label();
            this.grdMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.delToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.grdResult)).BeginInit();
            this.grdMenuStrip1.SuspendLayout();
            this.grpEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scEditView)).BeginInit();
            this.scEditView.Panel1.SuspendLayout();
            this.scEditView.Panel2.SuspendLayout();
            this.scEditView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scEditText)).BeginInit();
            this.scEditText.Panel1.SuspendLayout();
            this.scEditText.Panel2.SuspendLayout();
            this.scEditText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scResut)).BeginInit();
            this.scResut.Panel1.SuspendLayout();
            this.scResut.Panel2.SuspendLayout();
            this.scResut.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scEditMain)).BeginInit();
            this.scEditMain.Panel1.SuspendLayout();
            this.scEditMain.Panel2.SuspendLayout();
            this.scEditMain.SuspendLayout();
            this.grpReplace.SuspendLayout();
            this.grdMenuStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdResult
            // 
            this.grdResult.AllowUserToAddRows = false;
            this.grdResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdResult.Location = new System.Drawing.Point(0, 0);
            this.grdResult.Name = "grdResult";
            this.grdResult.RowTemplate.Height = 21;
            this.grdResult.Size = new System.Drawing.Size(1014, 268);
            this.grdResult.TabIndex = 0;
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new System.Drawing.Point(69, 28);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.ReadOnly = true;
            this.txtFileName.Size = new System.Drawing.Size(311, 19);
            this.txtFileName.TabIndex = 1;
            // 
            // txtSheetName
            // 
            this.txtSheetName.Location = new System.Drawing.Point(514, 3);
            this.txtSheetName.Name = "txtSheetName";
            this.txtSheetName.ReadOnly = true;
            this.txtSheetName.Size = new System.Drawing.Size(264, 19);
            this.txtSheetName.TabIndex = 2;
            // 
            // txtCell
            // 
            this.txtCell.Location = new System.Drawing.Point(514, 29);
            this.txtCell.Name = "txtCell";
            this.txtCell.ReadOnly = true;
            this.txtCell.Size = new System.Drawing.Size(150, 19);
            this.txtCell.TabIndex = 3;
            // 
            // txtReplaceBefore
            // 
            this.txtReplaceBefore.Location = new System.Drawing.Point(109, 14);
            this.txtReplaceBefore.Name = "txtReplaceBefore";
            this.txtReplaceBefore.Size = new System.Drawing.Size(271, 19);
            this.txtReplaceBefore.TabIndex = 7;
            // 
            // txtReplaceAfter
            // 
            this.txtReplaceAfter.Location = new System.Drawing.Point(109, 39);
            this.txtReplaceAfter.Name = "txtReplaceAfter";
            this.txtReplaceAfter.Size = new System.Drawing.Size(271, 19);
            this.txtReplaceAfter.TabIndex = 8;
            // 
            // btnReplace
            // 
            this.btnReplace.Location = new System.Drawing.Point(390, 35);
            this.btnReplace.Name = "btnReplace";
            this.btnReplace.Size = new System.Drawing.Size(75, 23);
            this.btnReplace.TabIndex = 9;
            this.btnReplace.Text = "一括置換";
            this.btnReplace.UseVisualStyleBackColor = true;
            this.btnReplace.Click += new System.EventHandler(this.btnReplace_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdate.Location = new System.Drawing.Point(927, 35);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(75, 23);
            this.btnUpdate.TabIndex = 10;
            this.btnUpdate.Text = "更新";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // grdMenuStrip1
            // 
            this.grdMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editToolStripMenuItem});
            this.grdMenuStrip1.Name = "grdMenuStrip1";
            this.grdMenuStrip1.Size = new System.Drawing.Size(143, 26);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.editToolStripMenuItem.Text = "Excelで編集";
            // 
            // grpEdit
            // 
            this.grpEdit.Controls.Add(this.scEditView);
            this.grpEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpEdit.Location = new System.Drawing.Point(0, 0);
            this.grpEdit.Name = "grpEdit";
            this.grpEdit.Size = new System.Drawing.Size(1014, 197);
            this.grpEdit.TabIndex = 11;
            this.grpEdit.TabStop = false;
            this.grpEdit.Text = "編集用View";
            // 
            // scEditView
            // 
            this.scEditView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scEditView.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.scEditView.Location = new System.Drawing.Point(3, 15);
            this.scEditView.Name = "scEditView";
            this.scEditView.Orientation = System.Windows.Forms.Orientation.Horizontal;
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
            this.scEditView.Size = new System.Drawing.Size(1008, 179);
            this.scEditView.SplitterDistance = 51;
            this.scEditView.TabIndex = 7;
            // 
            // lblCell
            // 
            this.lblCell.AutoSize = true;
            this.lblCell.Location = new System.Drawing.Point(447, 31);
            this.lblCell.Name = "lblCell";
            this.lblCell.Size = new System.Drawing.Size(25, 12);
            this.lblCell.TabIndex = 9;
            this.lblCell.Text = "セル";
            // 
            // lblSheet
            // 
            this.lblSheet.AutoSize = true;
            this.lblSheet.Location = new System.Drawing.Point(447, 8);
            this.lblSheet.Name = "lblSheet";
            this.lblSheet.Size = new System.Drawing.Size(45, 12);
            this.lblSheet.TabIndex = 8;
            this.lblSheet.Text = "シート名";
            // 
            // lblFile
            // 
            this.lblFile.AutoSize = true;
            this.lblFile.Location = new System.Drawing.Point(9, 30);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(51, 12);
            this.lblFile.TabIndex = 7;
            this.lblFile.Text = "ファイル名";
            // 
            // txtPathName
            // 
            this.txtPathName.Location = new System.Drawing.Point(69, 3);
            this.txtPathName.Name = "txtPathName";
            this.txtPathName.ReadOnly = true;
            this.txtPathName.Size = new System.Drawing.Size(311, 19);
            this.txtPathName.TabIndex = 6;
            // 
            // lblPath
            // 
            this.lblPath.AutoSize = true;
            this.lblPath.Location = new System.Drawing.Point(9, 7);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new System.Drawing.Size(36, 12);
            this.lblPath.TabIndex = 5;
            this.lblPath.Text = "パス名";
            // 
            // scEditText
            // 
            this.scEditText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scEditText.Location = new System.Drawing.Point(0, 0);
            this.scEditText.Name = "scEditText";
            // 
            // scEditText.Panel1
            // 
            this.scEditText.Panel1.Controls.Add(this.txtBefore);
            // 
            // scEditText.Panel2
            // 
            this.scEditText.Panel2.Controls.Add(this.txtAfter);
            this.scEditText.Size = new System.Drawing.Size(1008, 124);
            this.scEditText.SplitterDistance = 499;
            this.scEditText.TabIndex = 7;
            // 
            // txtBefore
            // 
            this.txtBefore.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtBefore.Location = new System.Drawing.Point(0, 0);
            this.txtBefore.Name = "txtBefore";
            this.txtBefore.ReadOnly = true;
            this.txtBefore.Size = new System.Drawing.Size(499, 124);
            this.txtBefore.TabIndex = 0;
            this.txtBefore.Text = "";
            // 
            // txtAfter
            // 
            this.txtAfter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtAfter.Location = new System.Drawing.Point(0, 0);
            this.txtAfter.Name = "txtAfter";
            this.txtAfter.Size = new System.Drawing.Size(505, 124);
            this.txtAfter.TabIndex = 1;
            this.txtAfter.Text = "";
            // 
            // scResut
            // 
            this.scResut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scResut.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.scResut.Location = new System.Drawing.Point(0, 0);
            this.scResut.Name = "scResut";
            this.scResut.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scResut.Panel1
            // 
            this.scResut.Panel1.Controls.Add(this.grdResult);
            // 
            // scResut.Panel2
            // 
            this.scResut.Panel2.Controls.Add(this.scEditMain);
            this.scResut.Size = new System.Drawing.Size(1014, 542);
            this.scResut.SplitterDistance = 268;
            this.scResut.TabIndex = 12;
            // 
            // scEditMain
            // 
            this.scEditMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scEditMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.scEditMain.Location = new System.Drawing.Point(0, 0);
            this.scEditMain.Name = "scEditMain";
            this.scEditMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scEditMain.Panel1
            // 
            this.scEditMain.Panel1.Controls.Add(this.grpEdit);
            // 
            // scEditMain.Panel2
            // 
            this.scEditMain.Panel2.Controls.Add(this.grpReplace);
            this.scEditMain.Panel2.Controls.Add(this.btnExcelOut);
            this.scEditMain.Panel2.Controls.Add(this.btnUpdate);
            this.scEditMain.Panel2MinSize = 50;
            this.scEditMain.Size = new System.Drawing.Size(1014, 270);
            this.scEditMain.SplitterDistance = 197;
            this.scEditMain.TabIndex = 13;
            // 
            // btnExcelOut
            // 
            this.btnExcelOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExcelOut.Location = new System.Drawing.Point(846, 35);
            this.btnExcelOut.Name = "btnExcelOut";
            this.btnExcelOut.Size = new System.Drawing.Size(75, 23);
            this.btnExcelOut.TabIndex = 11;
            this.btnExcelOut.Text = "Excel出力";
            this.btnExcelOut.UseVisualStyleBackColor = true;
            this.btnExcelOut.Click += new System.EventHandler(this.btnOutput_Click);
            // 
            // grpReplace
            // 
            this.grpReplace.Controls.Add(this.lblChangeStr);
            this.grpReplace.Controls.Add(this.btnReplace);
            this.grpReplace.Controls.Add(this.lblSearchStr);
            this.grpReplace.Controls.Add(this.txtReplaceBefore);
            this.grpReplace.Controls.Add(this.txtReplaceAfter);
            this.grpReplace.Location = new System.Drawing.Point(3, 0);
            this.grpReplace.Name = "grpReplace";
            this.grpReplace.Size = new System.Drawing.Size(479, 64);
            this.grpReplace.TabIndex = 7;
            this.grpReplace.TabStop = false;
            this.grpReplace.Text = "一括置換";
            // 
            // lblChangeStr
            // 
            this.lblChangeStr.AutoSize = true;
            this.lblChangeStr.Location = new System.Drawing.Point(9, 42);
            this.lblChangeStr.Name = "lblChangeStr";
            this.lblChangeStr.Size = new System.Drawing.Size(87, 12);
            this.lblChangeStr.TabIndex = 11;
            this.lblChangeStr.Text = "置換後の文字列";
            // 
            // lblSearchStr
            // 
            this.lblSearchStr.AutoSize = true;
            this.lblSearchStr.Location = new System.Drawing.Point(9, 17);
            this.lblSearchStr.Name = "lblSearchStr";
            this.lblSearchStr.Size = new System.Drawing.Size(84, 12);
            this.lblSearchStr.TabIndex = 10;
            this.lblSearchStr.Text = "検索する文字列";
            // 
            // grdMenuStrip2
            // 
            this.grdMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.delToolStripMenuItem});
            this.grdMenuStrip2.Name = "contextMenuStrip1";
            this.grdMenuStrip2.Size = new System.Drawing.Size(101, 26);
            // 
            // delToolStripMenuItem
            // 
            this.delToolStripMenuItem.Name = "delToolStripMenuItem";
            this.delToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.delToolStripMenuItem.Text = "削除";
            // 
            // ExcelResultForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1014, 542);
            this.Controls.Add(this.scResut);
            this.Name = "ExcelResultForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ResultForm";
            ((System.ComponentModel.ISupportInitialize)(this.grdResult)).EndInit();
            this.grdMenuStrip1.ResumeLayout(false);
            this.grpEdit.ResumeLayout(false);
            this.scEditView.Panel1.ResumeLayout(false);
            this.scEditView.Panel1.PerformLayout();
            this.scEditView.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scEditView)).EndInit();
            this.scEditView.ResumeLayout(false);
            this.scEditText.Panel1.ResumeLayout(false);
            this.scEditText.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scEditText)).EndInit();
            this.scEditText.ResumeLayout(false);
            this.scResut.Panel1.ResumeLayout(false);
            this.scResut.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scResut)).EndInit();
            this.scResut.ResumeLayout(false);
            this.scEditMain.Panel1.ResumeLayout(false);
            this.scEditMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scEditMain)).EndInit();
            this.scEditMain.ResumeLayout(false);
            this.grpReplace.ResumeLayout(false);
            this.grpReplace.PerformLayout();
            this.grdMenuStrip2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private System.ComponentModel.IContainer components = null;
        private DataGridView grdResult;
        private TextBox txtFileName;
        private TextBox txtSheetName;
        private TextBox txtCell;
        private TextBox txtReplaceBefore;
        private TextBox txtReplaceAfter;
        private Button btnReplace;
        private Button btnUpdate;
        /// <summary>
        /// Shown for data cells and holds the open-in-Excel item.
        /// </summary>
        private ContextMenuStrip grdMenuStrip1;
        private ToolStripMenuItem editToolStripMenuItem;
        private GroupBox grpEdit;
        private SplitContainer scResut;
        private SplitContainer scEditMain;
        private GroupBox grpReplace;
        private SplitContainer scEditView;
        private Label lblCell;
        private Label lblSheet;
        private Label lblFile;
        private TextBox txtPathName;
        private Label lblPath;
        private SplitContainer scEditText;
        /// <summary>
        /// Read-only pane with the original text, colored from FontText when available.
        /// </summary>
        private RichTextBox txtBefore;
        /// <summary>
        /// Editable pane whose text is copied into EditValue when it loses focus.
        /// </summary>
        private RichTextBox txtAfter;
        private Label lblChangeStr;
        private Label lblSearchStr;
        private Button btnExcelOut;
        /// <summary>
        /// Shown for row headers and holds the delete-row item.
        /// </summary>
        private ContextMenuStrip grdMenuStrip2;
        private ToolStripMenuItem delToolStripMenuItem;
        #endregion
    }
}
