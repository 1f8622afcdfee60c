/*
 * Shows a version dialog. The constructor builds the designer layout, takes the title from a
 * constant and replaces the default version label with the caller's string. Clicking the link
 * label opens its text through the shell, and OK closes the form.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

using info.valdarix.DraroTec.api;
using info.valdarix.DraroTec.data;

namespace info.valdarix.DraroTec.forms {
    public class VersionForm : Form {

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// The version label can only be set after InitializeComponent has created it, and this
        /// replaces the designer's default text.
        /// </summary>
        public VersionForm(string programVersion) {
            InitializeComponent();
            InitializeObjects();
            lblVersion.Text = programVersion;
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VersionForm));
            this.pictIco = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.linkLblHp = new System.Windows.Forms.LinkLabel();
            this.lblCo = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictIco)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictIco
            // 
            this.pictIco.Image = ((System.Drawing.Image)(resources.GetObject("pictIco.Image")));
            this.pictIco.Location = new System.Drawing.Point(3, 3);
            this.pictIco.Name = "pictIco";
            this.pictIco.Size = new System.Drawing.Size(100, 88);
            this.pictIco.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictIco.TabIndex = 0;
            this.pictIco.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.linkLblHp);
            this.panel1.Controls.Add(this.lblCo);
            this.panel1.Controls.Add(this.lblVersion);
            this.panel1.Controls.Add(this.lblTitle);
            this.panel1.Controls.Add(this.pictIco);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(288, 142);
            this.panel1.TabIndex = 1;
            // 
            // linkLblHp
            // 
            this.linkLblHp.AutoSize = true;
            this.linkLblHp.Location = new System.Drawing.Point(170, 94);
            this.linkLblHp.Name = "linkLblHp";
            this.linkLblHp.Size = new System.Drawing.Size(111, 12);
            this.linkLblHp.TabIndex = 4;
            this.linkLblHp.TabStop = true;
            this.linkLblHp.Text = "http://www.editor-tools.example";
            this.linkLblHp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLblHp_LinkClicked);
            // 
            // lblCo
            // 
            this.lblCo.AutoSize = true;
            this.lblCo.Location = new System.Drawing.Point(16, 115);
            this.lblCo.Name = "lblCo";
            this.lblCo.Size = new System.Drawing.Size(265, 12);
            this.lblCo.TabIndex = 3;
            this.lblCo.Text = "Copyright (C) 2012 Sample Works. All Rights Reserved.";
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblVersion.Location = new System.Drawing.Point(205, 41);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(76, 16);
            this.lblVersion.TabIndex = 2;
            this.lblVersion.Text = "Ver 1.0.0";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("MS UI Gothic", 21.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTitle.Location = new System.Drawing.Point(123, 12);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(161, 29);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "DraroTec";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(225, 160);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // VersionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(308, 190);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.panel1);
            this.Name = "VersionForm";
            this.Text = "バージョン情報";
            ((System.ComponentModel.ISupportInitialize)(this.pictIco)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Windows フォーム デザイナで使用される変数
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.PictureBox pictIco;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.LinkLabel linkLblHp;
        private System.Windows.Forms.Label lblCo;
        private System.Windows.Forms.Button btnOk;
        #endregion

        #region リソースのクリーンアップ
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing) {
            // InitializeComponent never creates a container, so components stays null here and
            // only the base cleanup runs.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region リンクラベル
        /// <summary>
        /// リンク
        /// </summary>
        private void linkLblHp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            try {
                // The label's own text is handed to the shell to open. Any failure is caught and
                // logged instead of propagating out of the click handler.
                Process.Start(linkLblHp.Text);
            } catch {
                LogUtil.Error("リンクの接続に失敗しました。", true);
            }
        }
        #endregion

        #region オブジェクトの処理
        /// <summary>
        /// ウィンドウ表示処理
        /// </summary>
        private void InitializeObjects() {
            // Overrides the designer's title with the constant text.
            this.Text = DraroTecConst.COMMON_TEXT.TXT_VERSION;
        }
        #endregion

        #region ボタン
        private void btnOk_Click(object sender, EventArgs e) {
            // Closing is the only thing the OK button does.
            this.Close();
        }
        #endregion

    }
}
