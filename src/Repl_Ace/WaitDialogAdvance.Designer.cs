namespace Repl_Ace
{
    partial class WaitDialogAdvance
    {
        #region Windows フォーム デザイナ で生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMessage2 = new System.Windows.Forms.Label();
            this.pbProgress2 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // lblMessage2
            // 
            this.lblMessage2.AutoEllipsis = true;
            this.lblMessage2.Location = new System.Drawing.Point(12, 64);
            this.lblMessage2.Name = "lblMessage2";
            this.lblMessage2.Size = new System.Drawing.Size(368, 24);
            this.lblMessage2.TabIndex = 3;
            // 
            // pbProgress2
            // 
            this.pbProgress2.Location = new System.Drawing.Point(12, 91);
            this.pbProgress2.Name = "pbProgress2";
            this.pbProgress2.Size = new System.Drawing.Size(368, 20);
            this.pbProgress2.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(305, 119);
            this.btnCancel.TabIndex = 5;
            // 
            // WaitDialogAdvance
            // 
            this.ClientSize = new System.Drawing.Size(392, 151);
            this.Controls.Add(this.pbProgress2);
            this.Controls.Add(this.lblMessage2);
            this.Name = "WaitDialogAdvance";
            this.ResumeLayout(false);
        }

        #endregion
        internal System.Windows.Forms.Label lblMessage2;
        internal System.Windows.Forms.ProgressBar pbProgress2;
    }
}
