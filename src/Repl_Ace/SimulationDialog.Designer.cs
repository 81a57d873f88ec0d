namespace Repl_Ace
{
    partial class SimulationDialog
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            this.lblPath = new System.Windows.Forms.Label();
            this.lstResultList = new System.Windows.Forms.ListView();
            this.colSeq = new System.Windows.Forms.ColumnHeader();
            this.colCount = new System.Windows.Forms.ColumnHeader();
            this.colPattern = new System.Windows.Forms.ColumnHeader();
            this.colReplace = new System.Windows.Forms.ColumnHeader();
            this.colICase = new System.Windows.Forms.ColumnHeader();
            this.colRegex = new System.Windows.Forms.ColumnHeader();
            this.colMultiLine = new System.Windows.Forms.ColumnHeader();
            this.colLFIsChar = new System.Windows.Forms.ColumnHeader();
            this.colComment = new System.Windows.Forms.ColumnHeader();
            this.rbVertical = new System.Windows.Forms.RadioButton();
            this.rbHorizontal = new System.Windows.Forms.RadioButton();
            this.chkSyncScroll = new System.Windows.Forms.CheckBox();
            this.lstLines = new System.Windows.Forms.ListView();
            this.colLine = new System.Windows.Forms.ColumnHeader();
            this.colUnsimulated = new System.Windows.Forms.ColumnHeader();
            this.colSimulated = new System.Windows.Forms.ColumnHeader();
            this.splTexts = new System.Windows.Forms.SplitContainer();
            this.lstUnsimulated = new System.Windows.Forms.ListBox();
            this.lstSimulated = new System.Windows.Forms.ListBox();
            this.btnEditor = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.tmrSyncScroll = new System.Windows.Forms.Timer(this.components);
            this.splTexts.Panel1.SuspendLayout();
            this.splTexts.Panel2.SuspendLayout();
            this.splTexts.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPath
            // 
            this.lblPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPath.AutoEllipsis = true;
            this.lblPath.Location = new System.Drawing.Point(10, 9);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new System.Drawing.Size(676, 15);
            this.lblPath.TabIndex = 0;
            // 
            // lstResultList
            // 
            this.lstResultList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstResultList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSeq,
            this.colCount,
            this.colPattern,
            this.colReplace,
            this.colICase,
            this.colRegex,
            this.colMultiLine,
            this.colLFIsChar,
            this.colComment});
            this.lstResultList.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lstResultList.FullRowSelect = true;
            this.lstResultList.GridLines = true;
            this.lstResultList.HideSelection = false;
            this.lstResultList.Location = new System.Drawing.Point(12, 30);
            this.lstResultList.MultiSelect = false;
            this.lstResultList.Name = "lstResultList";
            this.lstResultList.Size = new System.Drawing.Size(676, 110);
            this.lstResultList.TabIndex = 1;
            this.lstResultList.UseCompatibleStateImageBehavior = false;
            this.lstResultList.View = System.Windows.Forms.View.Details;
            // 
            // colSeq
            // 
            this.colSeq.Text = "順序";
            this.colSeq.Width = 50;
            // 
            // colCount
            // 
            this.colCount.Text = "置換箇所";
            this.colCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colCount.Width = 70;
            // 
            // colPattern
            // 
            this.colPattern.Text = "検索文字列";
            this.colPattern.Width = 150;
            // 
            // colReplace
            // 
            this.colReplace.Text = "置換文字列";
            this.colReplace.Width = 150;
            // 
            // colICase
            // 
            this.colICase.Text = "大小文字区別";
            this.colICase.Width = 90;
            // 
            // colRegex
            // 
            this.colRegex.Text = "正規表現";
            this.colRegex.Width = 65;
            // 
            // colMultiLine
            // 
            this.colMultiLine.Text = "行モード";
            this.colMultiLine.Width = 90;
            // 
            // colLFIsChar
            // 
            this.colLFIsChar.Text = "改行＝文字";
            this.colLFIsChar.Width = 100;
            // 
            // colComment
            // 
            this.colComment.Text = "コメント";
            this.colComment.Width = 400;
            // 
            // rbVertical
            // 
            this.rbVertical.AutoSize = true;
            this.rbVertical.Checked = true;
            this.rbVertical.Location = new System.Drawing.Point(12, 148);
            this.rbVertical.Name = "rbVertical";
            this.rbVertical.Size = new System.Drawing.Size(85, 16);
            this.rbVertical.TabIndex = 2;
            this.rbVertical.TabStop = true;
            this.rbVertical.Text = "行ごとに(&V)";
            this.rbVertical.UseVisualStyleBackColor = true;
            this.rbVertical.CheckedChanged += new System.EventHandler(this.rbVertical_CheckedChanged);
            // 
            // rbHorizontal
            // 
            this.rbHorizontal.AutoSize = true;
            this.rbHorizontal.Location = new System.Drawing.Point(110, 148);
            this.rbHorizontal.Name = "rbHorizontal";
            this.rbHorizontal.Size = new System.Drawing.Size(73, 16);
            this.rbHorizontal.TabIndex = 3;
            this.rbHorizontal.Text = "すべて(&H)";
            this.rbHorizontal.UseVisualStyleBackColor = true;
            // 
            // chkSyncScroll
            // 
            this.chkSyncScroll.AutoSize = true;
            this.chkSyncScroll.Checked = true;
            this.chkSyncScroll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSyncScroll.Location = new System.Drawing.Point(210, 148);
            this.chkSyncScroll.Name = "chkSyncScroll";
            this.chkSyncScroll.Size = new System.Drawing.Size(117, 16);
            this.chkSyncScroll.TabIndex = 4;
            this.chkSyncScroll.Text = "スクロール連動(&S)";
            this.chkSyncScroll.UseVisualStyleBackColor = true;
            // 
            // lstLines
            // 
            this.lstLines.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstLines.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colLine,
            this.colUnsimulated,
            this.colSimulated});
            this.lstLines.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lstLines.FullRowSelect = true;
            this.lstLines.GridLines = true;
            this.lstLines.Location = new System.Drawing.Point(12, 170);
            this.lstLines.Name = "lstLines";
            this.lstLines.Size = new System.Drawing.Size(676, 252);
            this.lstLines.TabIndex = 5;
            this.lstLines.UseCompatibleStateImageBehavior = false;
            this.lstLines.View = System.Windows.Forms.View.Details;
            // 
            // colLine
            // 
            this.colLine.Text = "行";
            this.colLine.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colLine.Width = 50;
            // 
            // colUnsimulated
            // 
            this.colUnsimulated.Text = "置換前";
            this.colUnsimulated.Width = 300;
            // 
            // colSimulated
            // 
            this.colSimulated.Text = "置換後";
            this.colSimulated.Width = 300;
            // 
            // splTexts
            // 
            this.splTexts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splTexts.Location = new System.Drawing.Point(12, 170);
            this.splTexts.Name = "splTexts";
            // 
            // splTexts.Panel1
            // 
            this.splTexts.Panel1.Controls.Add(this.lstUnsimulated);
            // 
            // splTexts.Panel2
            // 
            this.splTexts.Panel2.Controls.Add(this.lstSimulated);
            this.splTexts.Size = new System.Drawing.Size(676, 252);
            this.splTexts.SplitterDistance = 336;
            this.splTexts.TabIndex = 6;
            this.splTexts.Visible = false;
            // 
            // lstUnsimulated
            // 
            this.lstUnsimulated.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstUnsimulated.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lstUnsimulated.HorizontalScrollbar = true;
            this.lstUnsimulated.IntegralHeight = false;
            this.lstUnsimulated.Name = "lstUnsimulated";
            this.lstUnsimulated.TabIndex = 0;
            // 
            // lstSimulated
            // 
            this.lstSimulated.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstSimulated.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lstSimulated.HorizontalScrollbar = true;
            this.lstSimulated.IntegralHeight = false;
            this.lstSimulated.Name = "lstSimulated";
            this.lstSimulated.TabIndex = 0;
            // 
            // btnEditor
            // 
            this.btnEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEditor.AutoSize = true;
            this.btnEditor.Location = new System.Drawing.Point(12, 430);
            this.btnEditor.Name = "btnEditor";
            this.btnEditor.Size = new System.Drawing.Size(200, 23);
            this.btnEditor.TabIndex = 7;
            this.btnEditor.Text = "置換後をアプリケーションで開く(&E)";
            this.btnEditor.UseVisualStyleBackColor = true;
            this.btnEditor.Click += new System.EventHandler(this.btnEditor_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(613, 430);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "閉じる";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // tmrSyncScroll
            // 
            this.tmrSyncScroll.Enabled = true;
            this.tmrSyncScroll.Tick += new System.EventHandler(this.tmrSyncScroll_Tick);
            // 
            // SimulationDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(700, 465);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnEditor);
            this.Controls.Add(this.splTexts);
            this.Controls.Add(this.lstLines);
            this.Controls.Add(this.chkSyncScroll);
            this.Controls.Add(this.rbHorizontal);
            this.Controls.Add(this.rbVertical);
            this.Controls.Add(this.lstResultList);
            this.Controls.Add(this.lblPath);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 350);
            this.Name = "SimulationDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "置換シミュレーション";
            this.Load += new System.EventHandler(this.SimulationDialog_Load);
            this.splTexts.Panel1.ResumeLayout(false);
            this.splTexts.Panel2.ResumeLayout(false);
            this.splTexts.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        internal System.Windows.Forms.Label lblPath;
        internal System.Windows.Forms.ListView lstResultList;
        internal System.Windows.Forms.ColumnHeader colSeq;
        internal System.Windows.Forms.ColumnHeader colCount;
        internal System.Windows.Forms.ColumnHeader colPattern;
        internal System.Windows.Forms.ColumnHeader colReplace;
        internal System.Windows.Forms.ColumnHeader colICase;
        internal System.Windows.Forms.ColumnHeader colRegex;
        internal System.Windows.Forms.ColumnHeader colMultiLine;
        internal System.Windows.Forms.ColumnHeader colLFIsChar;
        internal System.Windows.Forms.ColumnHeader colComment;
        internal System.Windows.Forms.RadioButton rbVertical;
        internal System.Windows.Forms.RadioButton rbHorizontal;
        internal System.Windows.Forms.CheckBox chkSyncScroll;
        internal System.Windows.Forms.ListView lstLines;
        internal System.Windows.Forms.ColumnHeader colLine;
        internal System.Windows.Forms.ColumnHeader colUnsimulated;
        internal System.Windows.Forms.ColumnHeader colSimulated;
        internal System.Windows.Forms.SplitContainer splTexts;
        internal System.Windows.Forms.ListBox lstUnsimulated;
        internal System.Windows.Forms.ListBox lstSimulated;
        internal System.Windows.Forms.Button btnEditor;
        internal System.Windows.Forms.Button btnClose;
        internal System.Windows.Forms.Timer tmrSyncScroll;
    }
}
