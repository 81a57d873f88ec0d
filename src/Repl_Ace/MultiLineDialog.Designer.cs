namespace Repl_Ace
{
    partial class MultiLineDialog
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows フォーム デザイナ で生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiLineDialog));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtContent = new System.Windows.Forms.TextBox();
            this.chkQuot = new System.Windows.Forms.CheckBox();
            this.cmbCRLF = new System.Windows.Forms.ComboBox();
            this.lblCRLF = new System.Windows.Forms.Label();
            this.lblCaution = new System.Windows.Forms.Label();
            this.lblContent = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(305, 331);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(224, 331);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtContent
            // 
            this.txtContent.AcceptsReturn = true;
            this.txtContent.AcceptsTab = true;
            this.txtContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtContent.BackColor = System.Drawing.SystemColors.Window;
            this.txtContent.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtContent.Location = new System.Drawing.Point(12, 60);
            this.txtContent.MaxLength = 0;
            this.txtContent.Multiline = true;
            this.txtContent.Name = "txtContent";
            this.txtContent.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtContent.Size = new System.Drawing.Size(368, 241);
            this.txtContent.TabIndex = 2;
            this.txtContent.WordWrap = false;
            this.txtContent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtContent_KeyPress);
            // 
            // chkQuot
            // 
            this.chkQuot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chkQuot.AutoSize = true;
            this.chkQuot.Checked = true;
            this.chkQuot.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkQuot.Location = new System.Drawing.Point(222, 309);
            this.chkQuot.Name = "chkQuot";
            this.chkQuot.Size = new System.Drawing.Size(158, 16);
            this.chkQuot.TabIndex = 5;
            this.chkQuot.Text = "メタ文字を自動で無効化(&E)";
            this.chkQuot.UseVisualStyleBackColor = true;
            // 
            // cmbCRLF
            // 
            this.cmbCRLF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbCRLF.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCRLF.Items.AddRange(new object[] {
            "CR + LF (\\r\\n)",
            "CR (\\r)",
            "LF (\\n)"});
            this.cmbCRLF.Location = new System.Drawing.Point(87, 307);
            this.cmbCRLF.Name = "cmbCRLF";
            this.cmbCRLF.Size = new System.Drawing.Size(102, 20);
            this.cmbCRLF.TabIndex = 4;
            // 
            // lblCRLF
            // 
            this.lblCRLF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCRLF.AutoSize = true;
            this.lblCRLF.Location = new System.Drawing.Point(12, 310);
            this.lblCRLF.Name = "lblCRLF";
            this.lblCRLF.Size = new System.Drawing.Size(69, 12);
            this.lblCRLF.TabIndex = 3;
            this.lblCRLF.Text = "改行文字(&R)";
            // 
            // lblCaution
            // 
            this.lblCaution.AutoEllipsis = true;
            this.lblCaution.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblCaution.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCaution.Location = new System.Drawing.Point(10, 9);
            this.lblCaution.Name = "lblCaution";
            this.lblCaution.Size = new System.Drawing.Size(370, 27);
            this.lblCaution.TabIndex = 0;
            this.lblCaution.Text = "改行文字メッセージ";
            // 
            // lblContent
            // 
            this.lblContent.AutoSize = true;
            this.lblContent.Location = new System.Drawing.Point(10, 45);
            this.lblContent.Name = "lblContent";
            this.lblContent.Size = new System.Drawing.Size(45, 12);
            this.lblContent.TabIndex = 1;
            this.lblContent.Text = "内容(&C)";
            // 
            // MultiLineDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(392, 366);
            this.Controls.Add(this.lblContent);
            this.Controls.Add(this.lblCaution);
            this.Controls.Add(this.lblCRLF);
            this.Controls.Add(this.cmbCRLF);
            this.Controls.Add(this.chkQuot);
            this.Controls.Add(this.txtContent);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(200, 200);
            this.Name = "MultiLineDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "複数行入力ツール";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.Button btnOK;
        internal System.Windows.Forms.TextBox txtContent;
        internal System.Windows.Forms.CheckBox chkQuot;
        internal System.Windows.Forms.ComboBox cmbCRLF;
        internal System.Windows.Forms.Label lblCRLF;
        internal System.Windows.Forms.Label lblCaution;
        internal System.Windows.Forms.Label lblContent;
    }
}
