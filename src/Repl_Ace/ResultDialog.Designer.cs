using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Repl_Ace {
    partial class ResultDialog{

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                try {
                    DisposeComponents();
                }
                finally {
                    base.Dispose(true);
                }
            } else {
                base.Dispose(false);
            }
        }

        private void DisposeComponents() {
            if (components != null) {
                components.Dispose();
            }
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultDialog));
            this.btnClose = new System.Windows.Forms.Button();
            this.lnkResultList = new System.Windows.Forms.LinkLabel();
            this.mnuResultList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuResultList_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuReplaceList_Restore = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCurrentItem = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCurrentItem_Editor = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCurrentItem_Application = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.tabResultList = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.lstResultListSummary = new System.Windows.Forms.ListView();
            this.colSumFileName = new System.Windows.Forms.ColumnHeader();
            this.colSumDir = new System.Windows.Forms.ColumnHeader();
            this.colSumResult = new System.Windows.Forms.ColumnHeader();
            this.colSumCharsetCnv = new System.Windows.Forms.ColumnHeader();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.lstResultListDetail = new System.Windows.Forms.ListView();
            this.colDetFileName = new System.Windows.Forms.ColumnHeader();
            this.colDetDir = new System.Windows.Forms.ColumnHeader();
            this.colDetResult = new System.Windows.Forms.ColumnHeader();
            this.colDetComment = new System.Windows.Forms.ColumnHeader();
            this.bwRestoreBackup = new System.ComponentModel.BackgroundWorker();
            this.colSumCRLFCnv = new System.Windows.Forms.ColumnHeader();
            this.mnuResultList.SuspendLayout();
            this.mnuCurrentItem.SuspendLayout();
            this.tabResultList.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(405, 431);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "閉じる";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // lnkResultList
            // 
            this.lnkResultList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkResultList.AutoSize = true;
            this.lnkResultList.Location = new System.Drawing.Point(438, 9);
            this.lnkResultList.Name = "lnkResultList";
            this.lnkResultList.Size = new System.Drawing.Size(51, 12);
            this.lnkResultList.TabIndex = 1;
            this.lnkResultList.TabStop = true;
            this.lnkResultList.Text = "他の機能";
            this.lnkResultList.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkReplaceList_LinkClicked);
            // 
            // mnuResultList
            // 
            this.mnuResultList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuResultList_Save,
            this.toolStripMenuItem1,
            this.mnuReplaceList_Restore});
            this.mnuResultList.Name = "mnuResultList";
            this.mnuResultList.Size = new System.Drawing.Size(281, 54);
            // 
            // mnuResultList_Save
            // 
            this.mnuResultList_Save.Name = "mnuResultList_Save";
            this.mnuResultList_Save.Size = new System.Drawing.Size(280, 22);
            this.mnuResultList_Save.Text = "処理結果をタブ区切りテキストで保存";
            this.mnuResultList_Save.Click += new System.EventHandler(this.mnuResultList_Save_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(277, 6);
            // 
            // mnuReplaceList_Restore
            // 
            this.mnuReplaceList_Restore.Name = "mnuReplaceList_Restore";
            this.mnuReplaceList_Restore.Size = new System.Drawing.Size(280, 22);
            this.mnuReplaceList_Restore.Text = "すべてバックアップから戻す";
            this.mnuReplaceList_Restore.Click += new System.EventHandler(this.mnuReplaceList_Restore_Click);
            // 
            // mnuCurrentItem
            // 
            this.mnuCurrentItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCurrentItem_Editor,
            this.mnuCurrentItem_Application});
            this.mnuCurrentItem.Name = "mnuCurrentItem";
            this.mnuCurrentItem.Size = new System.Drawing.Size(245, 48);
            // 
            // mnuCurrentItem_Editor
            // 
            this.mnuCurrentItem_Editor.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.mnuCurrentItem_Editor.Name = "mnuCurrentItem_Editor";
            this.mnuCurrentItem_Editor.Size = new System.Drawing.Size(244, 22);
            this.mnuCurrentItem_Editor.Text = "エディタで開く";
            this.mnuCurrentItem_Editor.Click += new System.EventHandler(this.mnuCurrentItem_Editor_Click);
            // 
            // mnuCurrentItem_Application
            // 
            this.mnuCurrentItem_Application.Name = "mnuCurrentItem_Application";
            this.mnuCurrentItem_Application.Size = new System.Drawing.Size(244, 22);
            this.mnuCurrentItem_Application.Text = "既定のアプリケーションで開く";
            this.mnuCurrentItem_Application.Click += new System.EventHandler(this.mnuCurrentItem_Application_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "テキストファイル(*.txt)|*.txt|すべてのファイル(*.*)|*.*";
            this.saveFileDialog1.SupportMultiDottedExtensions = true;
            this.saveFileDialog1.Title = "処理結果の保存";
            // 
            // tabResultList
            // 
            this.tabResultList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabResultList.Controls.Add(this.tabPage1);
            this.tabResultList.Controls.Add(this.tabPage2);
            this.tabResultList.Location = new System.Drawing.Point(3, 24);
            this.tabResultList.Name = "tabResultList";
            this.tabResultList.SelectedIndex = 0;
            this.tabResultList.Size = new System.Drawing.Size(486, 401);
            this.tabResultList.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.lstResultListSummary);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(478, 376);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "概要";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // lstResultListSummary
            // 
            this.lstResultListSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstResultListSummary.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSumFileName,
            this.colSumDir,
            this.colSumResult,
            this.colSumCharsetCnv,
            this.colSumCRLFCnv});
            this.lstResultListSummary.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lstResultListSummary.FullRowSelect = true;
            this.lstResultListSummary.GridLines = true;
            this.lstResultListSummary.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstResultListSummary.HideSelection = false;
            this.lstResultListSummary.Location = new System.Drawing.Point(0, 0);
            this.lstResultListSummary.MultiSelect = false;
            this.lstResultListSummary.Name = "lstResultListSummary";
            this.lstResultListSummary.Size = new System.Drawing.Size(478, 376);
            this.lstResultListSummary.TabIndex = 0;
            this.lstResultListSummary.UseCompatibleStateImageBehavior = false;
            this.lstResultListSummary.View = System.Windows.Forms.View.Details;
            this.lstResultListSummary.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstResultList_MouseDoubleClick);
            this.lstResultListSummary.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lstResultList_MouseClick);
            // 
            // colSumFileName
            // 
            this.colSumFileName.Text = "ファイル";
            this.colSumFileName.Width = 100;
            // 
            // colSumDir
            // 
            this.colSumDir.Text = "場所";
            this.colSumDir.Width = 250;
            // 
            // colSumResult
            // 
            this.colSumResult.Text = "置換箇所";
            this.colSumResult.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colSumResult.Width = 66;
            // 
            // colSumCharsetCnv
            // 
            this.colSumCharsetCnv.Text = "文字セット変換";
            this.colSumCharsetCnv.Width = 104;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.lstResultListDetail);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(478, 376);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "詳細";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // lstResultListDetail
            // 
            this.lstResultListDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstResultListDetail.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colDetFileName,
            this.colDetDir,
            this.colDetResult,
            this.colDetComment});
            this.lstResultListDetail.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lstResultListDetail.FullRowSelect = true;
            this.lstResultListDetail.GridLines = true;
            this.lstResultListDetail.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstResultListDetail.HideSelection = false;
            this.lstResultListDetail.Location = new System.Drawing.Point(0, 0);
            this.lstResultListDetail.MultiSelect = false;
            this.lstResultListDetail.Name = "lstResultListDetail";
            this.lstResultListDetail.Size = new System.Drawing.Size(478, 376);
            this.lstResultListDetail.TabIndex = 14;
            this.lstResultListDetail.UseCompatibleStateImageBehavior = false;
            this.lstResultListDetail.View = System.Windows.Forms.View.Details;
            this.lstResultListDetail.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstResultList_MouseDoubleClick);
            this.lstResultListDetail.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lstResultList_MouseClick);
            // 
            // colDetFileName
            // 
            this.colDetFileName.Text = "ファイル";
            this.colDetFileName.Width = 100;
            // 
            // colDetDir
            // 
            this.colDetDir.Text = "場所";
            this.colDetDir.Width = 250;
            // 
            // colDetResult
            // 
            this.colDetResult.Text = "置換箇所";
            this.colDetResult.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colDetResult.Width = 66;
            // 
            // colDetComment
            // 
            this.colDetComment.Text = "コメント";
            this.colDetComment.Width = 400;
            // 
            // bwRestoreBackup
            // 
            this.bwRestoreBackup.WorkerReportsProgress = true;
            this.bwRestoreBackup.WorkerSupportsCancellation = true;
            this.bwRestoreBackup.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwRestoreBackup_DoWork);
            this.bwRestoreBackup.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwRestoreBackup_RunWorkerCompleted);
            this.bwRestoreBackup.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwRestoreBackup_ProgressChanged);
            // 
            // colSumCRLFCnv
            // 
            this.colSumCRLFCnv.Text = "改行文字変換";
            this.colSumCRLFCnv.Width = 104;
            // 
            // ResultDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(492, 466);
            this.Controls.Add(this.tabResultList);
            this.Controls.Add(this.lnkResultList);
            this.Controls.Add(this.btnClose);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(250, 250);
            this.Name = "ResultDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "処理結果";
            this.mnuResultList.ResumeLayout(false);
            this.mnuCurrentItem.ResumeLayout(false);
            this.tabResultList.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Button btnClose;
        private LinkLabel lnkResultList;
        private ContextMenuStrip mnuResultList;
        private ToolStripMenuItem mnuResultList_Save;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem mnuReplaceList_Restore;
        private ContextMenuStrip mnuCurrentItem;
        private ToolStripMenuItem mnuCurrentItem_Editor;
        private ToolStripMenuItem mnuCurrentItem_Application;
        private SaveFileDialog saveFileDialog1;
        private TabControl tabResultList;
        private TabPage tabPage1;
        private ListView lstResultListSummary;
        private ColumnHeader colSumFileName;
        private ColumnHeader colSumDir;
        private ColumnHeader colSumResult;
        private TabPage tabPage2;
        private ListView lstResultListDetail;
        private ColumnHeader colDetFileName;
        private ColumnHeader colDetDir;
        private ColumnHeader colDetResult;
        private ColumnHeader colDetComment;
        private ColumnHeader colSumCharsetCnv;
        private BackgroundWorker bwRestoreBackup;
        private ColumnHeader colSumCRLFCnv;
    }
}
