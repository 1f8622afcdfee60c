/*
 * Collects search conditions from the user, runs the search in a waiting dialog and hands the
 * results to the parent window. The constructor builds the controls, attaches its handlers and
 * then calls setDefaultItems, whose selections fire those handlers to set the first enabled state.
 * The chosen search type drives doChangeSearchType, and the option check boxes and target radio
 * buttons keep each other consistent through doChangeStrOpt. btnSearch_Click builds a SearchOpt,
 * checks the input and folder, runs SearchWaitForm modally and forwards a non-null result list to
 * the EditExMain parent. windowId links this window to a tab in that parent.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

using info.valdarix.DraroTec.api;
using info.valdarix.DraroTec.data;

namespace info.valdarix.DraroTec.forms {
    public partial class ConditionForm : Form {

        /// <summary>
        /// ウィンドウIDプロパティ
        /// </summary>
        private string windowIdValue;
        /// <summary>
        /// Activation and closing pass this value to the parent to select or remove the matching
        /// tab; it stays null unless the creator assigns it.
        /// </summary>
        public string windowId {
            get { return windowIdValue; }
            set { windowIdValue = value; }
        }

        #region イベント処理
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ConditionForm() {
            // Must run first, because InitializeObjects and the event wiring below use the
            // controls it creates.
            InitializeComponent();
            InitializeObjects();

            /**
             * イベント
             */
            this.FormClosed += new FormClosedEventHandler(_FormClosed);
            // Activated fires each time this window takes focus, so the parent's tab for it is
            // reselected on every switch back.
            this.Activated += new EventHandler(_FormActivated);
            // DragEnter decides whether a dragged item is accepted, and DragDrop copies the
            // accepted folder path into the box.
            txtDir.AllowDrop = true;
            txtDir.DragEnter += new DragEventHandler(_DirDragEnter);
            txtDir.DragDrop += new DragEventHandler(_DirDragDrop);
            // Attached before setDefaultItems so that selecting the default type there already
            // runs doChangeSearchType.
            cmbSearchType.SelectedIndexChanged += new EventHandler(_SearchTypeSelected);

            // Called after all handlers are attached; the Checked and SelectedItem assignments
            // inside it fire them.
            setDefaultItems();

        }
        /// <summary>
        /// DragEnterイベント
        /// </summary>
        private void _DirDragEnter(object sender, DragEventArgs e) {
            // Only file-drop data is considered; anything else leaves e.Effect at None, so the
            // drop is refused.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] datas = (string[])e.Data.GetData(DataFormats.FileDrop);
                // Several items are refused so the box holds one folder; dragging two folders
                // shows the no-drop cursor.
                if (datas.Length > 1)
                {
                    return;
                }
                foreach (string data in datas) {
                    // Any item that is not an existing directory, such as a plain file, returns
                    // before the effect is set.
                    if (!System.IO.Directory.Exists(data))
                    {
                        return;
                    }
                }
                // Copy is the effect that permits the drop, which then reaches _DirDragDrop.
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// DragDropイベント
        /// </summary>
        private void _DirDragDrop(object sender, DragEventArgs e) {
            string[] datas = (string[])(e.Data.GetData(DataFormats.FileDrop));
            // DragDrop only follows an accepted DragEnter, so this is normally one existing
            // folder; the length check keeps the single-item rule.
            if (datas.Length == 1)
            {
                txtDir.Text = datas[0];
            }
        }

        /// <summary>
        /// 検索文字列 コンボボックス変更時処理
        /// </summary>
        private void _SearchTypeSelected(object sender, EventArgs e) {
            // Passes the displayed text, so doChangeSearchType matches against the item strings
            // added in setDefaultItems.
            doChangeSearchType(cmbSearchType.Text);
        }

        /// <summary>
        /// デフォルトのコンボアイテム等の設定を行う
        /// </summary>
        private void setDefaultItems() {
            /**
             * 検索ファイル
             */
            cmbFile.Items.Add("*.xls;*.xlsx");
            // The first entry joins two patterns with a semicolon and is the default; whatever
            // text the combo shows, typed text included, goes to SearchOpt as the file pattern.
            cmbFile.Items.Add("*.xlsx");
            cmbFile.Items.Add("*.xls");
            cmbFile.SelectedItem = "*.xls;*.xlsx";
            /**
             * 検索オプション
             */
            chkSubDir.Checked = true;
            chkUpperLower.Checked = false;
            // These start disabled, but choosing the string type at the end runs doChangeStrOpt,
            // and checking rbCell fires rbCell_CheckedChanged, which enables chkText again.
            chkRegex.Enabled = false;
            chkEq.Enabled = false;
            chkText.Enabled = false;
            cmbSearchType.Items.Add("文字列");
            cmbSearchType.Items.Add("数値");
            cmbSearchType.Items.Add("日付");
            // Raises _SearchTypeSelected, which enables the key box, disables the date fields and
            // applies doChangeStrOpt.
            cmbSearchType.SelectedItem = "文字列";
            /**
             * 検索対象
             */
            rbCell.Checked = true;
        }

        /// <summary>
        /// FormClosedイベント
        /// </summary>
        private void _FormClosed(object sender, FormClosedEventArgs e) {
            // Closing removes this window's tab from the parent, found by windowId.
            doFormClosed();
        }

        /// <summary>
        /// アクティベイトイべント
        /// </summary>
        private void _FormActivated(object sender, EventArgs e) {
            doFormActivate();
        }

        /// <summary>
        /// 参照ボタン押下
        /// </summary>
        private void btnSelectDir_Click(object sender, EventArgs e) {
            // Only an OK result overwrites txtDir, so cancelling keeps the current path.
            folderBrowser.Description = "フォルダを指定してください。";
            folderBrowser.ShowNewFolderButton = true;
            DialogResult sResult = folderBrowser.ShowDialog(this);
            if (sResult == DialogResult.OK)
            {
                txtDir.Text = folderBrowser.SelectedPath;
            }
        }

        /// <summary>
        /// 検索ボタン押下
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e) {
            // The common part of the options is built first: file pattern, folder, subfolder flag
            // and a SearchTarget from the two target radio buttons. The type-specific term is
            // added below.
            SearchOpt sOpt = new SearchOpt(cmbFile.Text, txtDir.Text, chkSubDir.Checked, new SearchTarget(false, rbCell.Checked, rbShape.Checked));
            // If the type text matches none of the three branches, no term is set and the folder
            // check still runs.
            if (cmbSearchType.Text == "文字列")
            {
                if (string.IsNullOrEmpty(txtSearchKey.Text))
                {
                    MessageBox.Show(DraroTecConst.MESSAGE.E0003);
                    return;
                }
                // Flags come from the option boxes as they stand; the last argument is always
                // false here.
                sOpt.SetSearchStr(txtSearchKey.Text, chkRegex.Checked, chkUpperLower.Checked, chkEq.Checked, chkText.Checked, false);
            }
            else if (cmbSearchType.Text == "数値")
            {
                if (string.IsNullOrEmpty(txtSearchKey.Text))
                {
                    MessageBox.Show(DraroTecConst.MESSAGE.E0003);
                    return;
                }
                // The key is passed as typed; it is not parsed as a number here.
                sOpt.SetSearchNum(txtSearchKey.Text);
            }
            else if (cmbSearchType.Text == "日付")
            {
                // Refused only when all six parts are blank; a single part, for example just a
                // year, is enough, and every part is passed on as raw text.
                if (string.IsNullOrEmpty(txtSearchYear.Text)
                    && string.IsNullOrEmpty(txtSearchMonth.Text)
                    && string.IsNullOrEmpty(txtSearchDate.Text)
                    && string.IsNullOrEmpty(txtSearchHour.Text)
                    && string.IsNullOrEmpty(txtSearchMin.Text)
                    && string.IsNullOrEmpty(txtSearchSec.Text))
                {
                    MessageBox.Show(DraroTecConst.MESSAGE.E0003);
                    return;
                }
                sOpt.SetSearchDate(txtSearchYear.Text, txtSearchMonth.Text, txtSearchDate.Text,
                                   txtSearchHour.Text, txtSearchMin.Text, txtSearchSec.Text);
            }

            // This check comes after the key checks, so an empty key is reported before a missing
            // folder.
            if (!System.IO.Directory.Exists(sOpt.SearchDir))
            {
                MessageBox.Show(DraroTecConst.MESSAGE.E0001);
                return;
            }
            // ShowDialog blocks until the wait form closes, and only then are its results read.
            SearchWaitForm form = new SearchWaitForm(sOpt);
            form.ShowDialog();
            List<SearchResultData> sList = form.results;
            // A search that failed has no results and has already shown why.
            if (sList == null)
            {
                form.Dispose();
                return;
            }

            foreach (SearchResultData srd in sList) {
                // Each result is written to the console; the list itself is passed on unchanged.
                Console.WriteLine(srd.ToString());
            }
            // A form shown with ShowDialog is not disposed on close, so it is released here once
            // its results have been taken.
            form.Dispose();
            ((EditExMain)this.ParentForm).InitResultForm(sList, sOpt);
        }
        #endregion

        #region コンボボックスの処理
        /// <summary>
        /// 検索文字列　コンボボックスの値変更時の処理
        /// </summary>
        private void doChangeSearchType(string searchType) {
            // The defaults match the string case and each branch overrides them; for example, the
            // numeric type gives strEnable true, numEnable true and dateEnable false.
            bool strEnable = true;
            bool dateEnable = false;
            bool numEnable = false;

            if (searchType == "数値")
            {
                strEnable = true;
                dateEnable = false;
                numEnable = true;
            }
            else if (searchType == "日付")
            {
                strEnable = false;
                dateEnable = true;
            }
            else
            {
                strEnable = true;
                dateEnable = false;
            }

            txtSearchKey.Enabled = strEnable;
            if (numEnable)
            {
                // A numeric key turns the input method editor off so that digits are typed
                // directly; the other types leave it to the user.
                txtSearchKey.ImeMode = ImeMode.Disable;
            }
            else
            {
                txtSearchKey.ImeMode = ImeMode.NoControl;
            }

            txtSearchYear.Enabled = dateEnable;
            txtSearchMonth.Enabled = dateEnable;
            txtSearchDate.Enabled = dateEnable;
            txtSearchHour.Enabled = dateEnable;
            txtSearchMin.Enabled = dateEnable;
            txtSearchSec.Enabled = dateEnable;

            // Only a plain string search uses the four option boxes; for numeric and date searches
            // all four are disabled.
            if (strEnable && !numEnable)
            {
                doChangeStrOpt();
            }
            else
            {
                chkRegex.Enabled = false;
                chkUpperLower.Enabled = false;
                chkText.Enabled = false;
                chkEq.Enabled = false;
            }

            // Focus moves to the key box for string and numeric searches, otherwise to the year
            // field.
            if (strEnable)
            {
                txtSearchKey.Select();
            }
            else
            {
                txtSearchYear.Select();
            }
        }
        #endregion

        /// <summary>
        /// 検索オプションのチェック処理
        /// </summary>
        private void doChangeStrOpt() {
            // Regex excludes case sensitivity and exact match, and either of those excludes regex.
            // Checking exact match disables regex, and unchecking it enables regex again.
            if (chkRegex.Checked)
            {
                chkUpperLower.Enabled = false;
                chkEq.Enabled = false;
            }
            else
            {
                chkUpperLower.Enabled = true;
                chkEq.Enabled = true;
            }

            if (chkEq.Checked || chkUpperLower.Checked)
            {
                chkRegex.Enabled = false;
            }
            else 
            {
                chkRegex.Enabled = true;
            }

            // chkText follows the target: it is enabled for cells and disabled for shapes, and
            // left as it was if neither button is checked.
            if (rbCell.Checked)
            {
                chkText.Enabled = true;
            }

            if (rbShape.Checked)
            {
                chkText.Enabled = false;
            }
        }

        /// <summary>
        /// 正規表現変更時イベント
        /// </summary>
        private void chkRegex_CheckedChanged(object sender, EventArgs e) {
            // All three option boxes rerun the same rules, so the enabled state follows every
            // change.
            doChangeStrOpt();
        }

        /// <summary>
        /// 文字列/大/小区別変更時イベント
        /// </summary>
        private void chkUpper_CheckedChanged(object sender, EventArgs e) {
            doChangeStrOpt();
        }

        /// <summary>
        /// 完全一致変更時イベント
        /// </summary>
        private void chkEq_CheckedChanged(object sender, EventArgs e) {
            doChangeStrOpt();
        }

        /// <summary>
        /// 検索対象イベント（セル）
        /// </summary>
        private void rbCell_CheckedChanged(object sender, EventArgs e) {
            // A cell target allows every search type and the text retrieval option.
            cmbSearchType.Enabled = true;
            chkText.Enabled = true;
        }

        /// <summary>
        /// 検索対象イベント（図形）
        /// </summary>
        private void rbShape_CheckedChanged(object sender, EventArgs e) {
            // A shape target forces the first type; if the index changes, _SearchTypeSelected runs
            // before the combo and chkText are disabled here.
            cmbSearchType.SelectedIndex = 0;
            cmbSearchType.Enabled = false;
            chkText.Enabled = false;
        }

        #region ウィンドウ・オブジェクトの処理
        /// <summary>
        /// ウィンドウ表示処理
        /// </summary>
        private void InitializeObjects() {
            // Replaces the designer's placeholder title with the constant text.
            this.Text = DraroTecConst.TEXT.SEARCH_CONDITION;
        }

        /// <summary>
        /// ウィンドウを閉じた時にtabPageから消す
        /// </summary>
        private void doFormClosed() {
            ((EditExMain)this.MdiParent).DeleteTabPages(windowId);
        }

        /// <summary>
        /// ウィンドウのアクティベイト時にtabPageを有効にする
        /// </summary>
        private void doFormActivate() {
            ((EditExMain)this.ParentForm).SelectTabPages(windowId);
        }
        #endregion
    }
}
