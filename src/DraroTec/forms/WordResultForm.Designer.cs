namespace info.valdarix.DraroTec.forms
{
    partial class WordResultForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.txtContentsNo = new System.Windows.Forms.TextBox();
            this.txtReplaceBefore = new System.Windows.Forms.TextBox();
            this.txtReplaceAfter = new System.Windows.Forms.TextBox();
            this.btnReplace = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.grpEdit = new System.Windows.Forms.GroupBox();
            this.scEditView = new System.Windows.Forms.SplitContainer();
            this.lblContentNo = new System.Windows.Forms.Label();
            this.lblFile = new System.Windows.Forms.Label();
            this.txtPathName = new System.Windows.Forms.TextBox();
            this.lblPath = new System.Windows.Forms.Label();
            this.scEditText = new System.Windows.Forms.SplitContainer();
            this.textBefore = new System.Windows.Forms.RichTextBox();
            this.textAfter = new System.Windows.Forms.RichTextBox();
            this.scResult = new System.Windows.Forms.SplitContainer();
            this.scEditMain = new System.Windows.Forms.SplitContainer();
            this.btnExcelOut = new System.Windows.Forms.Button();
            this.grpReplace = new System.Windows.Forms.GroupBox();
            this.lblChangeStr = new System.Windows.Forms.Label();
            this.lblSearchStr = new System.Windows.Forms.Label();
            this.grdMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.delToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            this.grpEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scEditView)).BeginInit();
            this.scEditView.Panel1.SuspendLayout();
            this.scEditView.Panel2.SuspendLayout();
            this.scEditView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scEditText)).BeginInit();
            this.scEditText.Panel1.SuspendLayout();
            this.scEditText.Panel2.SuspendLayout();
            this.scEditText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scResult)).BeginInit();
            this.scResult.Panel1.SuspendLayout();
            this.scResult.Panel2.SuspendLayout();
            this.scResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scEditMain)).BeginInit();
            this.scEditMain.Panel1.SuspendLayout();
            this.scEditMain.Panel2.SuspendLayout();
            this.scEditMain.SuspendLayout();
            this.grpReplace.SuspendLayout();
            this.grdMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "grdResult";
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.Size = new System.Drawing.Size(1014, 268);
            this.dataGridView1.TabIndex = 0;
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new System.Drawing.Point(69, 28);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.ReadOnly = true;
            this.txtFileName.Size = new System.Drawing.Size(311, 19);
            this.txtFileName.TabIndex = 1;
            // 
            // txtContentsNo
            // 
            this.txtContentsNo.Location = new System.Drawing.Point(514, 3);
            this.txtContentsNo.Name = "txtContentsNo";
            this.txtContentsNo.ReadOnly = true;
            this.txtContentsNo.Size = new System.Drawing.Size(264, 19);
            this.txtContentsNo.TabIndex = 2;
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
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editToolStripMenuItem});
            this.contextMenuStrip.Name = "grdMenuStrip1";
            this.contextMenuStrip.Size = new System.Drawing.Size(143, 26);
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
            this.scEditView.Panel1.Controls.Add(this.lblContentNo);
            this.scEditView.Panel1.Controls.Add(this.lblFile);
            this.scEditView.Panel1.Controls.Add(this.txtPathName);
            this.scEditView.Panel1.Controls.Add(this.lblPath);
            this.scEditView.Panel1.Controls.Add(this.txtFileName);
            this.scEditView.Panel1.Controls.Add(this.txtContentsNo);
            // 
            // scEditView.Panel2
            // 
            this.scEditView.Panel2.Controls.Add(this.scEditText);
            this.scEditView.Size = new System.Drawing.Size(1008, 179);
            this.scEditView.SplitterDistance = 51;
            this.scEditView.TabIndex = 7;
            // 
            // lblContentNo
            // 
            this.lblContentNo.AutoSize = true;
            this.lblContentNo.Location = new System.Drawing.Point(438, 8);
            this.lblContentNo.Name = "lblContentNo";
            this.lblContentNo.Size = new System.Drawing.Size(67, 12);
            this.lblContentNo.TabIndex = 8;
            this.lblContentNo.Text = "ContentsNo.";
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
            this.scEditText.Panel1.Controls.Add(this.textBefore);
            // 
            // scEditText.Panel2
            // 
            this.scEditText.Panel2.Controls.Add(this.textAfter);
            this.scEditText.Size = new System.Drawing.Size(1008, 124);
            this.scEditText.SplitterDistance = 499;
            this.scEditText.TabIndex = 7;
            // 
            // textBefore
            // 
            this.textBefore.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBefore.Location = new System.Drawing.Point(0, 0);
            this.textBefore.Name = "txtBefore";
            this.textBefore.ReadOnly = true;
            this.textBefore.Size = new System.Drawing.Size(499, 124);
            this.textBefore.TabIndex = 0;
            this.textBefore.Text = "";
            // 
            // textAfter
            // 
            this.textAfter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textAfter.Location = new System.Drawing.Point(0, 0);
            this.textAfter.Name = "txtAfter";
            this.textAfter.Size = new System.Drawing.Size(505, 124);
            this.textAfter.TabIndex = 1;
            this.textAfter.Text = "";
            // 
            // scResult
            // 
            this.scResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scResult.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.scResult.Location = new System.Drawing.Point(0, 0);
            this.scResult.Name = "scResut";
            this.scResult.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scResult.Panel1
            // 
            this.scResult.Panel1.Controls.Add(this.dataGridView1);
            // 
            // scResult.Panel2
            // 
            this.scResult.Panel2.Controls.Add(this.scEditMain);
            this.scResult.Size = new System.Drawing.Size(1014, 542);
            this.scResult.SplitterDistance = 268;
            this.scResult.TabIndex = 12;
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
            this.btnExcelOut.Location = new System.Drawing.Point(837, 35);
            this.btnExcelOut.Name = "btnExcelOut";
            this.btnExcelOut.Size = new System.Drawing.Size(75, 23);
            this.btnExcelOut.TabIndex = 12;
            this.btnExcelOut.Text = "Excel出力";
            this.btnExcelOut.UseVisualStyleBackColor = true;
            this.btnExcelOut.Click += new System.EventHandler(this.btnExcelOut_Click);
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
            // grdMenuStrip
            // 
            this.grdMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.delToolStripMenuItem});
            this.grdMenuStrip.Name = "contextMenuStrip1";
            this.grdMenuStrip.Size = new System.Drawing.Size(101, 26);
            // 
            // delToolStripMenuItem
            // 
            this.delToolStripMenuItem.Name = "delToolStripMenuItem";
            this.delToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.delToolStripMenuItem.Text = "削除";
            // 
            // WordResultForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1014, 542);
            this.Controls.Add(this.scResult);
            this.Name = "WordResultForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ResultForm";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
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
            this.scResult.Panel1.ResumeLayout(false);
            this.scResult.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scResult)).EndInit();
            this.scResult.ResumeLayout(false);
            this.scEditMain.Panel1.ResumeLayout(false);
            this.scEditMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scEditMain)).EndInit();
            this.scEditMain.ResumeLayout(false);
            this.grpReplace.ResumeLayout(false);
            this.grpReplace.PerformLayout();
            this.grdMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TextBox txtFileName;
        private System.Windows.Forms.TextBox txtContentsNo;
        private System.Windows.Forms.TextBox txtReplaceBefore;
        private System.Windows.Forms.TextBox txtReplaceAfter;
        private System.Windows.Forms.Button btnReplace;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.GroupBox grpEdit;
        private System.Windows.Forms.SplitContainer scResult;
        private System.Windows.Forms.SplitContainer scEditMain;
        private System.Windows.Forms.GroupBox grpReplace;
        private System.Windows.Forms.SplitContainer scEditView;
        private System.Windows.Forms.SplitContainer scEditText;
        private System.Windows.Forms.Label lblContentNo;
        private System.Windows.Forms.Label lblFile;
        private System.Windows.Forms.TextBox txtPathName;
        private System.Windows.Forms.Label lblPath;
        private System.Windows.Forms.RichTextBox textBefore;
        private System.Windows.Forms.RichTextBox textAfter;
        private System.Windows.Forms.Label lblChangeStr;
        private System.Windows.Forms.Label lblSearchStr;
        private System.Windows.Forms.ContextMenuStrip grdMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem delToolStripMenuItem;
        private System.Windows.Forms.Button btnExcelOut;
    }
}
