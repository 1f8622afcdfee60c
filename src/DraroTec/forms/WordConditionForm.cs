/*
 * Loads the word-search history and option flags from DraroTecConfig into the form's combo boxes
 * and check boxes, and lets the user pick a folder by dialog or by dropping a single directory.
 * When searching, it first checks the entered conditions, then writes them back to the
 * configuration and saves it, then reloads the history lists. It then runs SearchWord and passes
 * the text and shape result sets to the parent EditExMain form. The regular-expression and case
 * check boxes lock each other through upperLower_Enabled.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using info.valdarix.Common.data;
using info.valdarix.DraroTec.api;
using info.valdarix.Common.api;
using info.valdarix.Common.UI;
using info.valdarix.DraroTec.data;

namespace info.valdarix.DraroTec.forms
{
    public partial class WordConditionForm : info.valdarix.Common.UI.Base.GarlariaFormBase
    {


        #region "初期化処理・コンストラクタ"

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WordConditionForm()
        {
            // InitializeComponent wires the CheckedChanged handlers, so the check box values that
            // initialize later sets from the configuration already update the enabled states
            // through upperLower_Enabled.
            InitializeComponent();

            // Runs after InitializeComponent so the constant texts replace the captions the
            // designer set.
            changeTextAndSize();

            //ドロップできるようにする
            this.txtDir.AllowDrop = true;
            //イベントハンドラを追加
            this.txtDir.DragEnter +=
                new System.Windows.Forms.DragEventHandler(this.txt_DragEnter);
            this.txtDir.DragDrop +=
                new System.Windows.Forms.DragEventHandler(this.txt_DragDrop);

            initialize();
            
        }

        /// <summary>
        /// Only captions change here; no control size or position is touched.
        /// </summary>
        private void changeTextAndSize()
        {
            this.lblSearchKey.Text = DraroTecConst.TEXT.SEARCH_STRING;
            this.lblFile.Text = DraroTecConst.TEXT.SEARCH_FILE;
            this.lblDir.Text = DraroTecConst.TEXT.SEARCH_FOLDER;
            this.chkSubDir.Text = DraroTecConst.TEXT.SEARCH_SUBFOLDER;
            this.grpOpt.Text = DraroTecConst.TEXT.SEARCH_OPTION;
            this.chkRegex.Text = DraroTecConst.TEXT.REGULAR_EXP;
            this.chkUpperLower.Text = DraroTecConst.TEXT.DISTINCT_UC_LC;
            this.grpTarget.Text = DraroTecConst.TEXT.TARGET_SEARCH;
            this.chkText.Text = DraroTecConst.TEXT.RD_TEXT;
            this.chkShape.Text = DraroTecConst.TEXT.TEXTBOX_SHAPE;

            this.btnSearch.Text = DraroTecConst.TEXT.SEARCH;
            this.btnClear.Text = GarlariaConst.COMMON_TEXT.BTN_CLEAR;
        }

        /// <summary>
        /// ドラッグされているのがファイルであればドロップ効果を Copy にする
        /// </summary>
        private void txt_DragEnter(object sender,
            System.Windows.Forms.DragEventArgs e)
        {
            // A drop is allowed only when exactly one existing directory is dragged; returning
            // early leaves Effect without Copy. For example, two folders give Length 2, and a
            // single file fails Directory.Exists.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] dropFiles = (string[])e.Data.GetData(
                    DataFormats.FileDrop);
                //1つのみ有効
                if (dropFiles.Length > 1)
                {
                    return;
                }
                //ファイルがディレクトリであるかを確認　⇒　ディレクトリを指定してください。
                foreach (string f in dropFiles)
                {
                    if (!System.IO.Directory.Exists(f))
                    {
                        return;
                    }
                }
                    e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// ドロップされたとき、TextBox にファイル名を表示する
        /// </summary>
        private void txt_DragDrop(object sender,
            System.Windows.Forms.DragEventArgs e)
        {
            // ドロップされたファイル名一覧を取得する
            string[] dropFiles = (string[])e.Data.GetData(
                DataFormats.FileDrop);
            // Checked again here because the drop data is read anew; with one entry its path
            // becomes the folder text.
            if (dropFiles.Length == 1)
            {
                //最初の表示
                this.txtDir.Text = dropFiles[0];
            }
        }

        /// <summary>
        /// 初期表示
        /// </summary>
        private void initialize()
        {
            // History lists are filled first, then the flags; each flag change can fire
            // CheckedChanged and re-run upperLower_Enabled.
            setTarget();
            this.chkSubDir.Checked = DraroTecConfig.WordSearchSubDir;
            this.chkUpperLower.Checked = DraroTecConfig.WordSearchUpperLower;
            this.chkRegex.Checked = DraroTecConfig.WordSearchRegex;
            this.chkText.Checked = DraroTecConfig.WordSearchTargetText;
            this.chkShape.Checked = DraroTecConfig.WordSearchTargetShape;
        }

        /// <summary>
        /// 初期表示
        /// </summary>
        private void setTarget(bool wFileFlg = true)
        {
            //検索文字列
            this.txtSearchKey.Items.Clear();
            // Rebuilds the list from scratch, so calling this again after a save shows the updated
            // history without duplicated items from earlier loads.
            for (int i = 0; i < DraroTecConfig.WordSearchString.Count(); i++)
            {
                this.txtSearchKey.Items.Add(
                    DraroTecConfig.WordSearchString.GetValue(i)); 
            }

            //検索ファイル
            this.cmbFile.Items.Clear();
            for (int i = 0; i < DraroTecConfig.WordSearchFile.Count(); i++)
            {
                this.cmbFile.Items.Add(
                    DraroTecConfig.WordSearchFile.GetValue(i));
            }
            // With true, the first history entry is selected. The search click passes false so the
            // values just typed are not replaced by a history entry.
            if (wFileFlg)
            {
                this.cmbFile.SelectedIndex = 0;
            }

            //検索ディレクトリ
            this.txtDir.Items.Clear();
            for (int i = 0; i < DraroTecConfig.WordSearchDir.Count(); i++)
            {
                this.txtDir.Items.Add(DraroTecConfig.WordSearchDir.GetValue(i));
            }

            if (wFileFlg)
            {
                // The folder list is selected only when it has at least one entry.
                if (DraroTecConfig.WordSearchDir.Count() > 0)
                {
                    this.txtDir.SelectedIndex = 0;
                }
            }
        }

        #endregion

        #region "イベント"

        /// <summary>
        /// Presets SelectedPath from the current text so the dialog opens at the folder already
        /// entered.
        /// </summary>
        private void btnSelectDir_Click(object sender, EventArgs e)
        {
            this.fbdDir.Description = GarlariaConst.MESSAGE.I0005;
            this.fbdDir.SelectedPath = this.txtDir.Text;

            //ユーザーが新しいフォルダを作成できるようにする
            //デフォルトでTrue
            this.fbdDir.ShowNewFolderButton = true;

            //ダイアログを表示する
            if (this.fbdDir.ShowDialog(this) == DialogResult.OK)
            {
                //選択されたディレクトリ
                this.txtDir.Text = this.fbdDir.SelectedPath;
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // The target and options are built before validation, so the checks below read the
            // folder through the SearchOpt instance.
            SearchTarget wTarget = new SearchTarget(this.chkText.Checked, this.chkShape.Checked);

            //オプション情報SearchOptをインスタンス化
            SearchOpt info = new SearchOpt(this.cmbFile.Text, this.txtDir.Text, this.chkSubDir.Checked, wTarget);

            // Checks run in order: empty key, missing folder, then no target chosen. The first
            // failure shows its message and stops, so nothing is saved.
            if (string.IsNullOrEmpty(this.txtSearchKey.Text))
            {
                MessageBox.Show(GarlariaConst.MESSAGE.E0003);
                return;
            }

            //検索文字列
            info.SetSearchStr(this.txtSearchKey.Text, this.chkRegex.Checked, this.chkUpperLower.Checked);

            //ディレクトリが存在していない場合
            if (!System.IO.Directory.Exists(info.SearchDir))
            {
                //エラーメッセージ
                MessageBox.Show(GarlariaConst.MESSAGE.E0001);
                //処理を抜ける
                return;
            }

            // At least one of text or shape must be checked, or the search has no target.
            if (!this.chkText.Checked && !this.chkShape.Checked)
            {
                //エラーメッセージ
                MessageBox.Show(GarlariaConst.MESSAGE.E0002);
                //処理を抜ける
                return;
            }

            //条件を保持する
            this.setSearchCondition(info);

            //条件を設定表示する
            this.setTarget(false);

            //検索を行う
            SearchWord word = new SearchWord();
            // Runs the search through StartWorker with a caption and a message; results are read
            // afterwards from word.results.
            word.StartWorker(GarlariaConst.COMMON_TEXT.TXT_EXE_SEARCH, GarlariaConst.MESSAGE.I0017, info);

            // Results are forwarded only when non-null. The parent form must be an EditExMain for
            // the casts below.
            if (word.results != null)
            {
                //メイン画面に表示する
                if (info.Target.IsText)
                {
                    ((EditExMain)this.ParentForm).InitWordResultForm(word.results.ResultsText, info, DraroTecConst.SEARCH_TARGET.TEXT);
                }
                // Not an else branch: when both targets are checked, two result views are opened,
                // one per result set.
                if (info.Target.IsShape)
                {
                    ((EditExMain)this.ParentForm).InitWordResultForm(word.results.ResultsShape, info, DraroTecConst.SEARCH_TARGET.SHAPE);
                }
            }
        }

        /// <summary>
        /// Each history list is read, extended with the current value and assigned back through its
        /// property before SaveConfig writes everything.
        /// </summary>
        private void setSearchCondition(SearchOpt info)
        {
            //設定検索文字列
            ListItem list = DraroTecConfig.WordSearchString;
            list.Add(info.SearchKey);
            DraroTecConfig.WordSearchString = list;

            //設定検索ファイル
            ListItem listfile = DraroTecConfig.WordSearchFile;
            listfile.Add(info.SearchFile);
            DraroTecConfig.WordSearchFile = listfile;

            //設定検索フォルダ
            ListItem listdir = DraroTecConfig.WordSearchDir;
            listdir.Add(info.SearchDir);
            DraroTecConfig.WordSearchDir = listdir;

            //設定大文字・小文字を区別する・正規表現使用する・サブフォルダも検索
            DraroTecConfig.WordSearchSubDir = info.IsSubDir;
            DraroTecConfig.WordSearchRegex = info.IsRegex;
            DraroTecConfig.WordSearchUpperLower = info.IsUpperAndLower;
            DraroTecConfig.WordSearchTargetText = info.Target.IsText;
            DraroTecConfig.WordSearchTargetShape = info.Target.IsShape;

            //条件事項をアプリ設定ファイルに保存
            DraroTecConfig.SaveConfig(true);
            
        }

        /// <summary>
        /// Both check boxes share one routine, so the enabled state depends on the current pair of
        /// values, not on which box changed.
        /// </summary>
        private void regex_CheckedChanged(object sender, EventArgs e)
        {
            this.upperLower_Enabled();
        }

        private void upperLower_CheckedChanged(object sender, EventArgs e)
        {
            this.upperLower_Enabled();
        }

        private void cmbFile_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.upperLower_Enabled();
        }

        /// <summary>
        /// 正規表現、大文字・小文字区別 制御
        /// </summary>
        private void upperLower_Enabled()
        {
            //正規表現使用ONの場合、大文字・小文字区別OFFを使用不可
            if (chkRegex.Checked)
            {
                // Regex on disables the case box; for example, checking regex greys out case
                // sensitivity until regex is cleared.
                this.chkUpperLower.Enabled = false;
            }
            else
            {
                this.chkUpperLower.Enabled = true;
            }
            //大文字の区別する場合、正規表現使用OFFは使用不可
            if (chkUpperLower.Checked)
            {
                // Likewise, case sensitivity on disables regex. If the configuration loads both as
                // checked, both boxes end up disabled.
                this.chkRegex.Enabled = false;
            }
            else
            {
                this.chkRegex.Enabled = true;
            }
        }

        /// <summary>
        /// Restores fixed defaults rather than saved configuration; nothing is written to
        /// DraroTecConfig here.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            this.txtSearchKey.Text = string.Empty;
            this.cmbFile.Text = DraroTecConst.TEXT.DEFAULT_EXT_WORD;
            this.txtDir.Text = string.Empty;
            this.chkSubDir.Checked = true;
            // Clearing both boxes fires CheckedChanged, so both become enabled again after the
            // reset.
            this.chkUpperLower.Checked = false;
            this.chkRegex.Checked = false;
            this.chkText.Checked = true;
            this.chkShape.Checked = false;
        }




        #endregion


    }
}
