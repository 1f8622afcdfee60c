namespace info.valdarix.DraroTec.forms
{
    public partial class WordConditionForm
    {
        /// <summary>
        /// リソースをすべて解放します。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true、破棄しない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSelectDir = new System.Windows.Forms.Button();
            this.lblSearchKey = new System.Windows.Forms.Label();
            this.lblFile = new System.Windows.Forms.Label();
            this.lblDir = new System.Windows.Forms.Label();
            this.chkUpperLower = new System.Windows.Forms.CheckBox();
            this.chkRegex = new System.Windows.Forms.CheckBox();
            this.chkSubDir = new System.Windows.Forms.CheckBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.fbdDir = new System.Windows.Forms.FolderBrowserDialog();
            this.grpOpt = new System.Windows.Forms.GroupBox();
            this.cmbFile = new System.Windows.Forms.ComboBox();
            this.grpTarget = new System.Windows.Forms.GroupBox();
            this.chkShape = new System.Windows.Forms.CheckBox();
            this.chkText = new System.Windows.Forms.CheckBox();
            this.txtSearchKey = new System.Windows.Forms.ComboBox();
            this.txtDir = new System.Windows.Forms.ComboBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.grpOpt.SuspendLayout();
            this.grpTarget.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSelectDir
            // 
            this.btnSelectDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectDir.Location = new System.Drawing.Point(363, 61);
            this.btnSelectDir.Name = "btnSelectDir";
            this.btnSelectDir.Size = new System.Drawing.Size(22, 23);
            this.btnSelectDir.TabIndex = 4;
            this.btnSelectDir.Text = "...";
            this.btnSelectDir.UseVisualStyleBackColor = true;
            this.btnSelectDir.Click += new System.EventHandler(this.btnSelectDir_Click);
            // 
            // lblSearchKey
            // 
            this.lblSearchKey.AutoSize = true;
            this.lblSearchKey.Location = new System.Drawing.Point(12, 18);
            this.lblSearchKey.Name = "lblSearchKey";
            this.lblSearchKey.Size = new System.Drawing.Size(84, 12);
            this.lblSearchKey.TabIndex = 4;
            this.lblSearchKey.Text = "検索する文字列";
            // 
            // lblFile
            // 
            this.lblFile.AutoSize = true;
            this.lblFile.Location = new System.Drawing.Point(12, 42);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(82, 12);
            this.lblFile.TabIndex = 5;
            this.lblFile.Text = "検索するファイル";
            // 
            // lblDir
            // 
            this.lblDir.AutoSize = true;
            this.lblDir.Location = new System.Drawing.Point(14, 68);
            this.lblDir.Name = "lblDir";
            this.lblDir.Size = new System.Drawing.Size(83, 12);
            this.lblDir.TabIndex = 6;
            this.lblDir.Text = "検索するフォルダ";
            // 
            // chkUpperLower
            // 
            this.chkUpperLower.AutoSize = true;
            this.chkUpperLower.Location = new System.Drawing.Point(13, 45);
            this.chkUpperLower.Name = "chkUpperLower";
            this.chkUpperLower.Size = new System.Drawing.Size(136, 16);
            this.chkUpperLower.TabIndex = 5;
            this.chkUpperLower.Text = "大文字・小文字の区別";
            this.chkUpperLower.UseVisualStyleBackColor = true;
            this.chkUpperLower.CheckedChanged += new System.EventHandler(this.upperLower_CheckedChanged);
            // 
            // chkRegex
            // 
            this.chkRegex.AutoSize = true;
            this.chkRegex.Location = new System.Drawing.Point(13, 22);
            this.chkRegex.Name = "chkRegex";
            this.chkRegex.Size = new System.Drawing.Size(72, 16);
            this.chkRegex.TabIndex = 6;
            this.chkRegex.Text = "正規表現";
            this.chkRegex.UseVisualStyleBackColor = true;
            this.chkRegex.CheckedChanged += new System.EventHandler(this.regex_CheckedChanged);
            // 
            // chkSubDir
            // 
            this.chkSubDir.AutoSize = true;
            this.chkSubDir.Location = new System.Drawing.Point(112, 89);
            this.chkSubDir.Name = "chkSubDir";
            this.chkSubDir.Size = new System.Drawing.Size(111, 16);
            this.chkSubDir.TabIndex = 7;
            this.chkSubDir.Text = "サブフォルダも検索";
            this.chkSubDir.UseVisualStyleBackColor = true;
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.Location = new System.Drawing.Point(313, 189);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 8;
            this.btnSearch.Text = "検索";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // grpOpt
            // 
            this.grpOpt.Controls.Add(this.chkUpperLower);
            this.grpOpt.Controls.Add(this.chkRegex);
            this.grpOpt.Location = new System.Drawing.Point(14, 110);
            this.grpOpt.Name = "grpOpt";
            this.grpOpt.Size = new System.Drawing.Size(209, 72);
            this.grpOpt.TabIndex = 9;
            this.grpOpt.TabStop = false;
            this.grpOpt.Text = "検索オプション";
            // 
            // cmbFile
            // 
            this.cmbFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbFile.FormattingEnabled = true;
            this.cmbFile.Location = new System.Drawing.Point(111, 38);
            this.cmbFile.Name = "cmbFile";
            this.cmbFile.Size = new System.Drawing.Size(246, 20);
            this.cmbFile.TabIndex = 10;
            // 
            // grpTarget
            // 
            this.grpTarget.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpTarget.Controls.Add(this.chkShape);
            this.grpTarget.Controls.Add(this.chkText);
            this.grpTarget.Location = new System.Drawing.Point(229, 110);
            this.grpTarget.Name = "groupBox1";
            this.grpTarget.Size = new System.Drawing.Size(156, 72);
            this.grpTarget.TabIndex = 24;
            this.grpTarget.TabStop = false;
            this.grpTarget.Text = "検索対象";
            // 
            // chkShape
            // 
            this.chkShape.AutoSize = true;
            this.chkShape.Location = new System.Drawing.Point(17, 45);
            this.chkShape.Name = "chkShape";
            this.chkShape.Size = new System.Drawing.Size(124, 16);
            this.chkShape.TabIndex = 8;
            this.chkShape.Text = "テキストボックス・図形";
            this.chkShape.UseVisualStyleBackColor = true;
            // 
            // chkText
            // 
            this.chkText.AutoSize = true;
            this.chkText.Location = new System.Drawing.Point(17, 22);
            this.chkText.Name = "chkText";
            this.chkText.Size = new System.Drawing.Size(60, 16);
            this.chkText.TabIndex = 7;
            this.chkText.Text = "テキスト";
            this.chkText.UseVisualStyleBackColor = true;
            // 
            // txtSearchKey
            // 
            this.txtSearchKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSearchKey.FormattingEnabled = true;
            this.txtSearchKey.Location = new System.Drawing.Point(111, 13);
            this.txtSearchKey.Name = "txtSearchKey";
            this.txtSearchKey.Size = new System.Drawing.Size(246, 20);
            this.txtSearchKey.TabIndex = 25;
            // 
            // txtDir
            // 
            this.txtDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDir.FormattingEnabled = true;
            this.txtDir.Location = new System.Drawing.Point(111, 63);
            this.txtDir.Name = "txtDir";
            this.txtDir.Size = new System.Drawing.Size(246, 20);
            this.txtDir.TabIndex = 26;
            // 
            // btnClear
            // 
            this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClear.Location = new System.Drawing.Point(246, 189);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(61, 23);
            this.btnClear.TabIndex = 27;
            this.btnClear.Text = "クリア";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // WordConditionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 224);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.txtDir);
            this.Controls.Add(this.txtSearchKey);
            this.Controls.Add(this.grpTarget);
            this.Controls.Add(this.chkSubDir);
            this.Controls.Add(this.cmbFile);
            this.Controls.Add(this.grpOpt);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.lblDir);
            this.Controls.Add(this.lblFile);
            this.Controls.Add(this.lblSearchKey);
            this.Controls.Add(this.btnSelectDir);
            this.MinimumSize = new System.Drawing.Size(416, 262);
            this.Name = "WordConditionForm";
            this.ShowIcon = false;
            this.Text = "ConditionForm";
            this.grpOpt.ResumeLayout(false);
            this.grpOpt.PerformLayout();
            this.grpTarget.ResumeLayout(false);
            this.grpTarget.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnSelectDir;
        private System.Windows.Forms.Label lblSearchKey;
        private System.Windows.Forms.Label lblFile;
        private System.Windows.Forms.Label lblDir;
        private System.Windows.Forms.CheckBox chkUpperLower;
        private System.Windows.Forms.CheckBox chkRegex;
        private System.Windows.Forms.CheckBox chkSubDir;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.FolderBrowserDialog fbdDir;
        private System.Windows.Forms.GroupBox grpOpt;
        private System.Windows.Forms.ComboBox cmbFile;
        private System.Windows.Forms.GroupBox grpTarget;
        private System.Windows.Forms.ComboBox txtSearchKey;
        private System.Windows.Forms.ComboBox txtDir;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.CheckBox chkShape;
        private System.Windows.Forms.CheckBox chkText;

    }
}
