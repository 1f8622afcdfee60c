using System;
using System.Drawing;
using System.Windows.Forms;

using info.valdarix.DraroTec.api;
using info.valdarix.DraroTec.data;

namespace info.valdarix.DraroTec.forms {
    partial class ConditionForm {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TextBox txtDir;
        private System.Windows.Forms.Button btnSelectDir;
        private System.Windows.Forms.TextBox txtSearchKey;
        private System.Windows.Forms.Label lblSearchKey;
        private System.Windows.Forms.Label lblFile;
        private System.Windows.Forms.Label lblDir;
        private System.Windows.Forms.CheckBox chkUpperLower;
        private System.Windows.Forms.CheckBox chkRegex;
        private System.Windows.Forms.CheckBox chkSubDir;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.FolderBrowserDialog folderBrowser;
        private System.Windows.Forms.GroupBox grpOpt;
        private System.Windows.Forms.ComboBox cmbFile;
        private System.Windows.Forms.ComboBox cmbSearchType;
        private System.Windows.Forms.TextBox txtSearchYear;
        private System.Windows.Forms.Label lblYear;
        private System.Windows.Forms.TextBox txtSearchMonth;
        private System.Windows.Forms.Label lblMonth;
        private System.Windows.Forms.TextBox txtSearchDate;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblHour;
        private System.Windows.Forms.TextBox txtSearchHour;
        private System.Windows.Forms.Label lblMin;
        private System.Windows.Forms.TextBox txtSearchMin;
        private System.Windows.Forms.Label lblSec;
        private System.Windows.Forms.TextBox txtSearchSec;
        private System.Windows.Forms.CheckBox chkText;
        private System.Windows.Forms.CheckBox chkEq;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbShape;
        private System.Windows.Forms.RadioButton rbCell;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.txtDir = new System.Windows.Forms.TextBox();
            this.btnSelectDir = new System.Windows.Forms.Button();
            this.txtSearchKey = new System.Windows.Forms.TextBox();
            this.lblSearchKey = new System.Windows.Forms.Label();
            this.lblFile = new System.Windows.Forms.Label();
            this.lblDir = new System.Windows.Forms.Label();
            this.chkUpperLower = new System.Windows.Forms.CheckBox();
            this.chkRegex = new System.Windows.Forms.CheckBox();
            this.chkSubDir = new System.Windows.Forms.CheckBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.grpOpt = new System.Windows.Forms.GroupBox();
            this.chkEq = new System.Windows.Forms.CheckBox();
            this.chkText = new System.Windows.Forms.CheckBox();
            this.cmbFile = new System.Windows.Forms.ComboBox();
            this.cmbSearchType = new System.Windows.Forms.ComboBox();
            this.txtSearchYear = new System.Windows.Forms.TextBox();
            this.lblYear = new System.Windows.Forms.Label();
            this.txtSearchMonth = new System.Windows.Forms.TextBox();
            this.lblMonth = new System.Windows.Forms.Label();
            this.txtSearchDate = new System.Windows.Forms.TextBox();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblHour = new System.Windows.Forms.Label();
            this.txtSearchHour = new System.Windows.Forms.TextBox();
            this.lblMin = new System.Windows.Forms.Label();
            this.txtSearchMin = new System.Windows.Forms.TextBox();
            this.lblSec = new System.Windows.Forms.Label();
            this.txtSearchSec = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbShape = new System.Windows.Forms.RadioButton();
            this.rbCell = new System.Windows.Forms.RadioButton();
            this.grpOpt.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtDir
            // 
            this.txtDir.Location = new System.Drawing.Point(111, 91);
            this.txtDir.Name = "txtDir";
            this.txtDir.Size = new System.Drawing.Size(246, 19);
            this.txtDir.TabIndex = 3;
            // 
            // btnSelectDir
            // 
            this.btnSelectDir.Location = new System.Drawing.Point(363, 88);
            this.btnSelectDir.Name = "btnSelectDir";
            this.btnSelectDir.Size = new System.Drawing.Size(22, 23);
            this.btnSelectDir.TabIndex = 4;
            this.btnSelectDir.Text = "...";
            this.btnSelectDir.UseVisualStyleBackColor = true;
            this.btnSelectDir.Click += new EventHandler(this.btnSelectDir_Click);
            // 
            // txtSearchKey
            // 
            this.txtSearchKey.Location = new System.Drawing.Point(111, 14);
            this.txtSearchKey.Name = "txtSearchKey";
            this.txtSearchKey.Size = new System.Drawing.Size(196, 19);
            this.txtSearchKey.TabIndex = 1;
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
            this.lblFile.Location = new System.Drawing.Point(12, 68);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(82, 12);
            this.lblFile.TabIndex = 5;
            this.lblFile.Text = "検索するファイル";
            // 
            // lblDir
            // 
            this.lblDir.AutoSize = true;
            this.lblDir.Location = new System.Drawing.Point(14, 95);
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
            this.chkUpperLower.CheckedChanged += new EventHandler(this.chkUpper_CheckedChanged);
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
            this.chkRegex.CheckedChanged += new EventHandler(this.chkRegex_CheckedChanged);
            // 
            // chkSubDir
            // 
            this.chkSubDir.AutoSize = true;
            this.chkSubDir.Location = new System.Drawing.Point(112, 116);
            this.chkSubDir.Name = "chkSubDir";
            this.chkSubDir.Size = new System.Drawing.Size(111, 16);
            this.chkSubDir.TabIndex = 7;
            this.chkSubDir.Text = "サブフォルダも検索";
            this.chkSubDir.UseVisualStyleBackColor = true;
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(313, 235);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 8;
            this.btnSearch.Text = "検索";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            // 
            // grpOpt
            // 
            this.grpOpt.Controls.Add(this.chkEq);
            this.grpOpt.Controls.Add(this.chkText);
            this.grpOpt.Controls.Add(this.chkUpperLower);
            this.grpOpt.Controls.Add(this.chkRegex);
            this.grpOpt.Location = new System.Drawing.Point(14, 140);
            this.grpOpt.Name = "grpOpt";
            this.grpOpt.Size = new System.Drawing.Size(209, 118);
            this.grpOpt.TabIndex = 9;
            this.grpOpt.TabStop = false;
            this.grpOpt.Text = "検索オプション";
            // 
            // chkEq
            // 
            this.chkEq.AutoSize = true;
            this.chkEq.Location = new System.Drawing.Point(13, 67);
            this.chkEq.Name = "chkEq";
            this.chkEq.Size = new System.Drawing.Size(150, 16);
            this.chkEq.TabIndex = 8;
            this.chkEq.Text = "セル（テキスト）が完全一致";
            this.chkEq.UseVisualStyleBackColor = true;
            this.chkEq.CheckedChanged += new EventHandler(this.chkEq_CheckedChanged);
            // 
            // chkText
            // 
            this.chkText.AutoSize = true;
            this.chkText.Location = new System.Drawing.Point(13, 90);
            this.chkText.Name = "chkText";
            this.chkText.Size = new System.Drawing.Size(158, 16);
            this.chkText.TabIndex = 7;
            this.chkText.Text = "テキストでデータ取得（低速）";
            this.chkText.UseVisualStyleBackColor = true;
            // 
            // cmbFile
            // 
            this.cmbFile.FormattingEnabled = true;
            this.cmbFile.Location = new System.Drawing.Point(111, 64);
            this.cmbFile.Name = "cmbFile";
            this.cmbFile.Size = new System.Drawing.Size(196, 20);
            this.cmbFile.TabIndex = 10;
            // 
            // cmbSearchType
            // 
            this.cmbSearchType.FormattingEnabled = true;
            this.cmbSearchType.Location = new System.Drawing.Point(313, 13);
            this.cmbSearchType.Name = "cmbSearchType";
            this.cmbSearchType.Size = new System.Drawing.Size(72, 20);
            this.cmbSearchType.TabIndex = 11;
            // 
            // txtSearchYear
            // 
            this.txtSearchYear.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtSearchYear.Location = new System.Drawing.Point(111, 39);
            this.txtSearchYear.MaxLength = 4;
            this.txtSearchYear.Name = "txtSearchYear";
            this.txtSearchYear.Size = new System.Drawing.Size(33, 19);
            this.txtSearchYear.TabIndex = 12;
            this.txtSearchYear.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblYear
            // 
            this.lblYear.AutoSize = true;
            this.lblYear.Location = new System.Drawing.Point(146, 42);
            this.lblYear.Name = "lblYear";
            this.lblYear.Size = new System.Drawing.Size(17, 12);
            this.lblYear.TabIndex = 13;
            this.lblYear.Text = "年";
            // 
            // txtSearchMonth
            // 
            this.txtSearchMonth.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtSearchMonth.Location = new System.Drawing.Point(164, 39);
            this.txtSearchMonth.MaxLength = 2;
            this.txtSearchMonth.Name = "txtSearchMonth";
            this.txtSearchMonth.Size = new System.Drawing.Size(24, 19);
            this.txtSearchMonth.TabIndex = 14;
            this.txtSearchMonth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblMonth
            // 
            this.lblMonth.AutoSize = true;
            this.lblMonth.Location = new System.Drawing.Point(190, 42);
            this.lblMonth.Name = "lblMonth";
            this.lblMonth.Size = new System.Drawing.Size(17, 12);
            this.lblMonth.TabIndex = 15;
            this.lblMonth.Text = "月";
            // 
            // txtSearchDate
            // 
            this.txtSearchDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtSearchDate.Location = new System.Drawing.Point(211, 39);
            this.txtSearchDate.MaxLength = 2;
            this.txtSearchDate.Name = "txtSearchDate";
            this.txtSearchDate.Size = new System.Drawing.Size(24, 19);
            this.txtSearchDate.TabIndex = 16;
            this.txtSearchDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new System.Drawing.Point(237, 42);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(17, 12);
            this.lblDate.TabIndex = 17;
            this.lblDate.Text = "日";
            // 
            // lblHour
            // 
            this.lblHour.AutoSize = true;
            this.lblHour.Location = new System.Drawing.Point(278, 42);
            this.lblHour.Name = "lblHour";
            this.lblHour.Size = new System.Drawing.Size(17, 12);
            this.lblHour.TabIndex = 19;
            this.lblHour.Text = "時";
            // 
            // txtSearchHour
            // 
            this.txtSearchHour.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtSearchHour.Location = new System.Drawing.Point(252, 39);
            this.txtSearchHour.MaxLength = 2;
            this.txtSearchHour.Name = "txtSearchHour";
            this.txtSearchHour.Size = new System.Drawing.Size(24, 19);
            this.txtSearchHour.TabIndex = 18;
            this.txtSearchHour.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblMin
            // 
            this.lblMin.AutoSize = true;
            this.lblMin.Location = new System.Drawing.Point(323, 42);
            this.lblMin.Name = "lblMin";
            this.lblMin.Size = new System.Drawing.Size(17, 12);
            this.lblMin.TabIndex = 21;
            this.lblMin.Text = "分";
            // 
            // txtSearchMin
            // 
            this.txtSearchMin.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtSearchMin.Location = new System.Drawing.Point(297, 39);
            this.txtSearchMin.MaxLength = 2;
            this.txtSearchMin.Name = "txtSearchMin";
            this.txtSearchMin.Size = new System.Drawing.Size(24, 19);
            this.txtSearchMin.TabIndex = 20;
            this.txtSearchMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblSec
            // 
            this.lblSec.AutoSize = true;
            this.lblSec.Location = new System.Drawing.Point(368, 42);
            this.lblSec.Name = "lblSec";
            this.lblSec.Size = new System.Drawing.Size(17, 12);
            this.lblSec.TabIndex = 23;
            this.lblSec.Text = "秒";
            // 
            // txtSearchSec
            // 
            this.txtSearchSec.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtSearchSec.Location = new System.Drawing.Point(342, 39);
            this.txtSearchSec.MaxLength = 2;
            this.txtSearchSec.Name = "txtSearchSec";
            this.txtSearchSec.Size = new System.Drawing.Size(24, 19);
            this.txtSearchSec.TabIndex = 22;
            this.txtSearchSec.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbShape);
            this.groupBox1.Controls.Add(this.rbCell);
            this.groupBox1.Location = new System.Drawing.Point(229, 140);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(156, 72);
            this.groupBox1.TabIndex = 24;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "検索対象";
            // 
            // rbShape
            // 
            this.rbShape.AutoSize = true;
            this.rbShape.Location = new System.Drawing.Point(17, 45);
            this.rbShape.Name = "rbShape";
            this.rbShape.Size = new System.Drawing.Size(123, 16);
            this.rbShape.TabIndex = 1;
            this.rbShape.TabStop = true;
            this.rbShape.Text = "テキストボックス・図形";
            this.rbShape.UseVisualStyleBackColor = true;
            this.rbShape.CheckedChanged += new EventHandler(this.rbShape_CheckedChanged);
            // 
            // rbCell
            // 
            this.rbCell.AutoSize = true;
            this.rbCell.Location = new System.Drawing.Point(17, 21);
            this.rbCell.Name = "rbCell";
            this.rbCell.Size = new System.Drawing.Size(43, 16);
            this.rbCell.TabIndex = 0;
            this.rbCell.TabStop = true;
            this.rbCell.Text = "セル";
            this.rbCell.UseVisualStyleBackColor = true;
            this.rbCell.CheckedChanged += new EventHandler(this.rbCell_CheckedChanged);
            // 
            // ConditionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 273);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblSec);
            this.Controls.Add(this.txtSearchSec);
            this.Controls.Add(this.chkSubDir);
            this.Controls.Add(this.lblMin);
            this.Controls.Add(this.txtSearchMin);
            this.Controls.Add(this.lblHour);
            this.Controls.Add(this.txtSearchHour);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.txtSearchDate);
            this.Controls.Add(this.lblMonth);
            this.Controls.Add(this.txtSearchMonth);
            this.Controls.Add(this.lblYear);
            this.Controls.Add(this.txtSearchYear);
            this.Controls.Add(this.cmbSearchType);
            this.Controls.Add(this.cmbFile);
            this.Controls.Add(this.grpOpt);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.lblDir);
            this.Controls.Add(this.lblFile);
            this.Controls.Add(this.lblSearchKey);
            this.Controls.Add(this.txtSearchKey);
            this.Controls.Add(this.btnSelectDir);
            this.Controls.Add(this.txtDir);
            this.Name = "ConditionForm";
            this.Text = "ConditionForm";
            this.grpOpt.ResumeLayout(false);
            this.grpOpt.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
