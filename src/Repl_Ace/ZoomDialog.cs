/*
 * A modal Windows Forms dialog that gives a pattern or replacement string a larger edit box and
 * inserts regex constructs and ${...} placeholders at the caret from four context menus opened by
 * link labels. The caller assigns Config (restores layout and font), DefaultCRLF, ZoomKind
 * (chooses which menus and items are enabled) and Content, shows the dialog, then reads ZoomStr,
 * which holds the text after OK and an empty string after Cancel. Every menu handler ends in
 * InsertExtendReplace, either directly or through ChangeSelectedString, which first rewrites the
 * selected text. TextChanged strips CRLF pairs and tabs as they appear, restoring the caret
 * position that KeyDown recorded.
 */
using System;
using System.Text.RegularExpressions;

using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Repl_Ace {
	public partial class ZoomDialog : System.Windows.Forms.Form {
		/// <summary>
		/// Designer-created controls; the four ContextMenuStrip fields are created with the
		/// components container, and each is shown by the handler of one LinkLabel.
		/// </summary>
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.TextBox txtContent;
		private System.Windows.Forms.LinkLabel lnkFont;
		private System.Windows.Forms.FontDialog fontDialog1;
		private System.Windows.Forms.LinkLabel lnkExtendFileReplace;
		private System.Windows.Forms.ContextMenuStrip mnuExtendFileReplace;
		private System.Windows.Forms.LinkLabel lnkExtendSeqReplace;
		private System.Windows.Forms.ContextMenuStrip mnuExtendSeqReplace;
		private System.Windows.Forms.ToolStripMenuItem mnuExtendFileReplace_FileOnly;
		private System.Windows.Forms.ToolStripMenuItem mnuExtendFileReplace_FileNoExt;
		private System.Windows.Forms.ToolStripMenuItem mnuExtendFileReplace_FileFullPath;
		private System.Windows.Forms.ToolStripMenuItem mnuExtendFileReplace_FileExt;
		private System.Windows.Forms.ToolStripMenuItem mnuExtendFileReplace_FileDirectory;
		private System.Windows.Forms.ToolStripMenuItem mnuExtendFileReplace_FileFolder;
		private System.Windows.Forms.ToolStripMenuItem mnuExtendSeqReplace_SeqFrom;
		private System.Windows.Forms.ToolStripMenuItem mnuExtendSeqReplace_SeqFmt;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem mnuExtendSeqReplace_SeqTo;
		private System.Windows.Forms.ToolStripMenuItem mnuExtendSeqReplace_SeqIncrement;
		private System.Windows.Forms.Label lblContent;
		private System.Windows.Forms.LinkLabel lnkMetaChar;
		private System.Windows.Forms.ContextMenuStrip mnuMetaChar;
		private System.Windows.Forms.ToolStripMenuItem mnuMetaChar_CRLF;
		private System.Windows.Forms.ToolStripMenuItem mnuMetaChar_Tab;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem mnuMetaChar_Hat;
		private System.Windows.Forms.ToolStripMenuItem mnuMetaChar_Dollar;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem mnuMetaChar_Char;
		private System.Windows.Forms.ToolStripMenuItem mnuMetaChar_Numeric;
		private System.Windows.Forms.ToolStripMenuItem mnuMetaChar_NotNumeric;
		private System.Windows.Forms.LinkLabel lnkSelected;
		private System.Windows.Forms.ContextMenuStrip mnuSelected;
		private System.Windows.Forms.ToolStripMenuItem mnuSelected_GroupEnable;
		private System.Windows.Forms.ToolStripMenuItem mnuSelected_Escape;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem mnuSelected_Disable;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
		private System.Windows.Forms.ToolStripMenuItem mnuSelected_Before;
		private System.Windows.Forms.ToolStripMenuItem mnuSelected_After;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
		private System.Windows.Forms.ToolStripMenuItem mnuSelected_NotBefore;
		private System.Windows.Forms.ToolStripMenuItem mnuSelected_NotAfter;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
		private System.Windows.Forms.ToolStripMenuItem mnuSelected_VerticalLine;
		private System.Windows.Forms.ToolStripMenuItem mnuSelected_Bracket;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
		private System.Windows.Forms.ToolStripMenuItem mnuSelected_AsteriskQuestion;
		private System.Windows.Forms.ToolStripMenuItem mnuSelected_PlusQuestion;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
		private System.Windows.Forms.ToolStripMenuItem mnuSelected_Asterisk;
		private System.Windows.Forms.ToolStripMenuItem mnuSelected_Plus;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
		private System.Windows.Forms.ToolStripMenuItem mnuSelected_Question;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem12;
		private System.Windows.Forms.ToolStripMenuItem mnuSelected_RepeatToN;
		private System.Windows.Forms.ToolStripMenuItem mnuSelected_RepeatFromMToN;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem13;
		private System.Windows.Forms.ToolStripMenuItem mnuSelected_Hex;
		private System.Windows.Forms.ToolStripMenuItem mnuSelected_RepeatFromM;
		private System.Windows.Forms.ToolStripMenuItem mnuSelected_BracketHat;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem11;
		private System.Windows.Forms.ToolStripMenuItem mnuSelected_Convert;
		private System.Windows.Forms.ToolStripMenuItem mnuSelected_Convert_Upper;
		private System.Windows.Forms.ToolStripMenuItem mnuSelected_Convert_Lower;
		private System.Windows.Forms.ToolStripMenuItem mnuSelected_Convert_Narrow;
		private System.Windows.Forms.ToolStripMenuItem mnuSelected_Convert_Wide;
		private System.Windows.Forms.ToolStripMenuItem mnuSelected_Convert_Hiragana;
		private System.Windows.Forms.ToolStripMenuItem mnuSelected_Convert_Katakana;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region フィールド
		/// <summary>
		/// Result read through ZoomStr; only the OK and Cancel click handlers set it, so it stays
		/// null if the dialog closes any other way.
		/// </summary>
		private string mZoomStr;
		/// <summary>
		/// Caret position recorded on every KeyDown, before the key edits the text, and used by
		/// TextChanged to put the caret back after stripping.
		/// </summary>
		private int mSelStart;
		/// <summary>
		/// Compared against CRLF_PATTERN values when the newline menu item is clicked; left at zero
		/// unless DefaultCRLF is set.
		/// </summary>
		private int mDefaultCRLF;
		/// <summary>
		/// Must be assigned through Config before the Config getter is read, since WriteConfig
		/// dereferences it.
		/// </summary>
		private ZoomDialogConfig mConfig;
		#endregion

		#region コンストラクタ
		public ZoomDialog() {
			// If InitializeComponent throws, the half-built form is disposed before the exception
			// is rethrown.
			try {
				// この呼び出しは、Windows フォーム デザイナで必要です。
				InitializeComponent();

			} catch {
				base.Dispose(true);
				throw;
			}
		}
		#endregion

		#region ライフタイム関連
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		private void DisposeComponents() {
			// The container is created at the start of InitializeComponent and owns the context
			// menus built with it, so disposing it releases them.
			if(this.components != null) {
				this.components.Dispose();
			}
		}
		#endregion

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZoomDialog));
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.txtContent = new System.Windows.Forms.TextBox();
			this.lnkFont = new System.Windows.Forms.LinkLabel();
			this.fontDialog1 = new System.Windows.Forms.FontDialog();
			this.lnkExtendFileReplace = new System.Windows.Forms.LinkLabel();
			this.mnuExtendFileReplace = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuExtendFileReplace_FileOnly = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuExtendFileReplace_FileNoExt = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuExtendFileReplace_FileFullPath = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuExtendFileReplace_FileExt = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuExtendFileReplace_FileDirectory = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuExtendFileReplace_FileFolder = new System.Windows.Forms.ToolStripMenuItem();
			this.lnkExtendSeqReplace = new System.Windows.Forms.LinkLabel();
			this.mnuExtendSeqReplace = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuExtendSeqReplace_SeqFmt = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuExtendSeqReplace_SeqFrom = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuExtendSeqReplace_SeqTo = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuExtendSeqReplace_SeqIncrement = new System.Windows.Forms.ToolStripMenuItem();
			this.lblContent = new System.Windows.Forms.Label();
			this.lnkMetaChar = new System.Windows.Forms.LinkLabel();
			this.mnuMetaChar = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuMetaChar_CRLF = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuMetaChar_Tab = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuMetaChar_Hat = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuMetaChar_Dollar = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuMetaChar_Char = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuMetaChar_Numeric = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuMetaChar_NotNumeric = new System.Windows.Forms.ToolStripMenuItem();
			this.lnkSelected = new System.Windows.Forms.LinkLabel();
			this.mnuSelected = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuSelected_Escape = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuSelected_GroupEnable = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSelected_Disable = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuSelected_Before = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSelected_After = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuSelected_NotBefore = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSelected_NotAfter = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuSelected_VerticalLine = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSelected_Bracket = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSelected_BracketHat = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuSelected_AsteriskQuestion = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSelected_PlusQuestion = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuSelected_Asterisk = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSelected_Plus = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuSelected_Question = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuSelected_RepeatFromM = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSelected_RepeatToN = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSelected_RepeatFromMToN = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuSelected_Hex = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuSelected_Convert = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSelected_Convert_Upper = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSelected_Convert_Lower = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSelected_Convert_Narrow = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSelected_Convert_Wide = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSelected_Convert_Hiragana = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSelected_Convert_Katakana = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuExtendFileReplace.SuspendLayout();
			this.mnuExtendSeqReplace.SuspendLayout();
			this.mnuMetaChar.SuspendLayout();
			this.mnuSelected.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(305, 331);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 8;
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
			this.btnOK.TabIndex = 7;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// txtContent
			// 
			this.txtContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtContent.BackColor = System.Drawing.SystemColors.Window;
			this.txtContent.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.txtContent.HideSelection = false;
			this.txtContent.Location = new System.Drawing.Point(12, 45);
			this.txtContent.MaxLength = 0;
			this.txtContent.Multiline = true;
			this.txtContent.Name = "txtContent";
			this.txtContent.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtContent.Size = new System.Drawing.Size(368, 280);
			this.txtContent.TabIndex = 1;
			this.txtContent.TextChanged += new System.EventHandler(this.txtContent_TextChanged);
			this.txtContent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtContent_KeyDown);
			this.txtContent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtContent_KeyPress);
			// 
			// lnkFont
			// 
			this.lnkFont.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lnkFont.AutoSize = true;
			this.lnkFont.Location = new System.Drawing.Point(12, 336);
			this.lnkFont.Name = "lnkFont";
			this.lnkFont.Size = new System.Drawing.Size(62, 12);
			this.lnkFont.TabIndex = 6;
			this.lnkFont.TabStop = true;
			this.lnkFont.Text = "表示フォント";
			this.lnkFont.Click += new System.EventHandler(this.lnkFont_Click);
			// 
			// fontDialog1
			// 
			this.fontDialog1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			// 
			// lnkExtendFileReplace
			// 
			this.lnkExtendFileReplace.AutoSize = true;
			this.lnkExtendFileReplace.Location = new System.Drawing.Point(162, 9);
			this.lnkExtendFileReplace.Name = "lnkExtendFileReplace";
			this.lnkExtendFileReplace.Size = new System.Drawing.Size(126, 12);
			this.lnkExtendFileReplace.TabIndex = 4;
			this.lnkExtendFileReplace.TabStop = true;
			this.lnkExtendFileReplace.Text = "対象ファイル名による置換";
			this.lnkExtendFileReplace.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkExtendFileReplace_LinkClicked);
			// 
			// mnuExtendFileReplace
			// 
			this.mnuExtendFileReplace.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuExtendFileReplace_FileOnly,
            this.mnuExtendFileReplace_FileNoExt,
            this.mnuExtendFileReplace_FileFullPath,
            this.mnuExtendFileReplace_FileExt,
            this.mnuExtendFileReplace_FileDirectory,
            this.mnuExtendFileReplace_FileFolder});
			this.mnuExtendFileReplace.Name = "mnuExtendFileReplace";
			this.mnuExtendFileReplace.Size = new System.Drawing.Size(257, 136);
			// 
			// mnuExtendFileReplace_FileOnly
			// 
			this.mnuExtendFileReplace_FileOnly.Name = "mnuExtendFileReplace_FileOnly";
			this.mnuExtendFileReplace_FileOnly.Size = new System.Drawing.Size(256, 22);
			this.mnuExtendFileReplace_FileOnly.Text = "ファイル名で置換";
			this.mnuExtendFileReplace_FileOnly.ToolTipText = "C:\\Folder\\SubFolder\\FileName.ext の FileName.ext で置換します";
			this.mnuExtendFileReplace_FileOnly.Click += new System.EventHandler(this.mnuExtendFileReplace_FileOnly_Click);
			// 
			// mnuExtendFileReplace_FileNoExt
			// 
			this.mnuExtendFileReplace_FileNoExt.Name = "mnuExtendFileReplace_FileNoExt";
			this.mnuExtendFileReplace_FileNoExt.Size = new System.Drawing.Size(256, 22);
			this.mnuExtendFileReplace_FileNoExt.Text = "拡張子を除いたファイル名で置換";
			this.mnuExtendFileReplace_FileNoExt.ToolTipText = "C:\\Folder\\SubFolder\\FileName.ext の FileName で置換します";
			this.mnuExtendFileReplace_FileNoExt.Click += new System.EventHandler(this.mnuExtendFileReplace_FileNoExt_Click);
			// 
			// mnuExtendFileReplace_FileFullPath
			// 
			this.mnuExtendFileReplace_FileFullPath.Name = "mnuExtendFileReplace_FileFullPath";
			this.mnuExtendFileReplace_FileFullPath.Size = new System.Drawing.Size(256, 22);
			this.mnuExtendFileReplace_FileFullPath.Text = "フルパスで置換";
			this.mnuExtendFileReplace_FileFullPath.ToolTipText = "C:\\Folder\\SubFolder\\FileName.ext で置換します";
			this.mnuExtendFileReplace_FileFullPath.Click += new System.EventHandler(this.mnuExtendFileReplace_FileFullPath_Click);
			// 
			// mnuExtendFileReplace_FileExt
			// 
			this.mnuExtendFileReplace_FileExt.Name = "mnuExtendFileReplace_FileExt";
			this.mnuExtendFileReplace_FileExt.Size = new System.Drawing.Size(256, 22);
			this.mnuExtendFileReplace_FileExt.Text = "拡張子で置換";
			this.mnuExtendFileReplace_FileExt.ToolTipText = "C:\\Folder\\SubFolder\\FileName.ext の ext で置換します";
			this.mnuExtendFileReplace_FileExt.Click += new System.EventHandler(this.mnuExtendFileReplace_FileExt_Click);
			// 
			// mnuExtendFileReplace_FileDirectory
			// 
			this.mnuExtendFileReplace_FileDirectory.Name = "mnuExtendFileReplace_FileDirectory";
			this.mnuExtendFileReplace_FileDirectory.Size = new System.Drawing.Size(256, 22);
			this.mnuExtendFileReplace_FileDirectory.Text = "ディレクトリ名で置換";
			this.mnuExtendFileReplace_FileDirectory.ToolTipText = "C:\\Folder\\SubFolder\\FileName.ext の C:\\Folder\\SubFolder で置換します";
			this.mnuExtendFileReplace_FileDirectory.Click += new System.EventHandler(this.mnuExtendFileReplace_FileDirectory_Click);
			// 
			// mnuExtendFileReplace_FileFolder
			// 
			this.mnuExtendFileReplace_FileFolder.Name = "mnuExtendFileReplace_FileFolder";
			this.mnuExtendFileReplace_FileFolder.Size = new System.Drawing.Size(256, 22);
			this.mnuExtendFileReplace_FileFolder.Text = "親フォルダ名で置換";
			this.mnuExtendFileReplace_FileFolder.ToolTipText = "C:\\Folder\\SubFolder\\FileName.ext の SubFolder で置換します";
			this.mnuExtendFileReplace_FileFolder.Click += new System.EventHandler(this.mnuExtendFileReplace_FileFolder_Click);
			// 
			// lnkExtendSeqReplace
			// 
			this.lnkExtendSeqReplace.AutoSize = true;
			this.lnkExtendSeqReplace.Location = new System.Drawing.Point(294, 9);
			this.lnkExtendSeqReplace.Name = "lnkExtendSeqReplace";
			this.lnkExtendSeqReplace.Size = new System.Drawing.Size(80, 12);
			this.lnkExtendSeqReplace.TabIndex = 5;
			this.lnkExtendSeqReplace.TabStop = true;
			this.lnkExtendSeqReplace.Text = "連番による置換";
			this.lnkExtendSeqReplace.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkExtendSeqReplace_LinkClicked);
			// 
			// mnuExtendSeqReplace
			// 
			this.mnuExtendSeqReplace.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuExtendSeqReplace_SeqFmt,
            this.toolStripMenuItem1,
            this.mnuExtendSeqReplace_SeqFrom,
            this.mnuExtendSeqReplace_SeqTo,
            this.mnuExtendSeqReplace_SeqIncrement});
			this.mnuExtendSeqReplace.Name = "mnuExtendFileReplace";
			this.mnuExtendSeqReplace.Size = new System.Drawing.Size(137, 98);
			// 
			// mnuExtendSeqReplace_SeqFmt
			// 
			this.mnuExtendSeqReplace_SeqFmt.Name = "mnuExtendSeqReplace_SeqFmt";
			this.mnuExtendSeqReplace_SeqFmt.Size = new System.Drawing.Size(136, 22);
			this.mnuExtendSeqReplace_SeqFmt.Text = "連番で置換";
			this.mnuExtendSeqReplace_SeqFmt.ToolTipText = "連番で置換します\r\n書式を指定することもできます\r\n\r\n左に0を埋める4桁の連番の場合：「${EXTEND_SeqFmt000" +
				"0}」\r\n\r\n書式を指定しない場合は、数値を単純に文字列化したもので置換されます";
			this.mnuExtendSeqReplace_SeqFmt.Click += new System.EventHandler(this.mnuExtendSeqReplace_SeqFmt_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(133, 6);
			// 
			// mnuExtendSeqReplace_SeqFrom
			// 
			this.mnuExtendSeqReplace_SeqFrom.Name = "mnuExtendSeqReplace_SeqFrom";
			this.mnuExtendSeqReplace_SeqFrom.Size = new System.Drawing.Size(136, 22);
			this.mnuExtendSeqReplace_SeqFrom.Text = "開始値指定";
			this.mnuExtendSeqReplace_SeqFrom.ToolTipText = "連番の開始値を「SeqFrom」の後に指定します\r\n\r\n5から開始する場合の例：${EXTEND_SeqFrom5}" +
				"\r\n\r\n複数指定した場合、最後の指定のみが使われます";
			this.mnuExtendSeqReplace_SeqFrom.Click += new System.EventHandler(this.mnuExtendSeqReplace_SeqFrom_Click);
			// 
			// mnuExtendSeqReplace_SeqTo
			// 
			this.mnuExtendSeqReplace_SeqTo.Name = "mnuExtendSeqReplace_SeqTo";
			this.mnuExtendSeqReplace_SeqTo.Size = new System.Drawing.Size(136, 22);
			this.mnuExtendSeqReplace_SeqTo.Text = "終了値指定";
			this.mnuExtendSeqReplace_SeqTo.ToolTipText = "連番の終了値を「SeqTo」の後に指定します\r\n\r\n20で終了する場合の例：${EXTEND_SeqTo20}\r\n\r\n" +
				"複数指定した場合、最後の指定のみが使われます";
			this.mnuExtendSeqReplace_SeqTo.Click += new System.EventHandler(this.mnuExtendSeqReplace_SeqTo_Click);
			// 
			// mnuExtendSeqReplace_SeqIncrement
			// 
			this.mnuExtendSeqReplace_SeqIncrement.Name = "mnuExtendSeqReplace_SeqIncrement";
			this.mnuExtendSeqReplace_SeqIncrement.Size = new System.Drawing.Size(136, 22);
			this.mnuExtendSeqReplace_SeqIncrement.Text = "増分値指定";
			this.mnuExtendSeqReplace_SeqIncrement.ToolTipText = "連番の増分値を「SeqIncrement」の後に指定します\r\n\r\n2ずつ増分する場合の例：${EXTEND_SeqIncrement2}" +
				"\r\n\r\n複数指定した場合、最後の指定のみが使われます";
			this.mnuExtendSeqReplace_SeqIncrement.Click += new System.EventHandler(this.mnuExtendSeqReplace_SeqIncrement_Click);
			// 
			// lblContent
			// 
			this.lblContent.AutoSize = true;
			this.lblContent.Location = new System.Drawing.Point(12, 30);
			this.lblContent.Name = "lblContent";
			this.lblContent.Size = new System.Drawing.Size(45, 12);
			this.lblContent.TabIndex = 0;
			this.lblContent.Text = "内容(&C)";
			// 
			// lnkMetaChar
			// 
			this.lnkMetaChar.AutoSize = true;
			this.lnkMetaChar.Location = new System.Drawing.Point(12, 9);
			this.lnkMetaChar.Name = "lnkMetaChar";
			this.lnkMetaChar.Size = new System.Drawing.Size(45, 12);
			this.lnkMetaChar.TabIndex = 2;
			this.lnkMetaChar.TabStop = true;
			this.lnkMetaChar.Text = "メタ文字";
			this.lnkMetaChar.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkMetaChar_LinkClicked);
			// 
			// mnuMetaChar
			// 
			this.mnuMetaChar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMetaChar_CRLF,
            this.mnuMetaChar_Tab,
            this.toolStripMenuItem2,
            this.mnuMetaChar_Hat,
            this.mnuMetaChar_Dollar,
            this.toolStripMenuItem3,
            this.mnuMetaChar_Char,
            this.mnuMetaChar_Numeric,
            this.mnuMetaChar_NotNumeric});
			this.mnuMetaChar.Name = "mnuExtendFileReplace";
			this.mnuMetaChar.Size = new System.Drawing.Size(144, 170);
			// 
			// mnuMetaChar_CRLF
			// 
			this.mnuMetaChar_CRLF.Name = "mnuMetaChar_CRLF";
			this.mnuMetaChar_CRLF.Size = new System.Drawing.Size(143, 22);
			this.mnuMetaChar_CRLF.Text = "改行";
			this.mnuMetaChar_CRLF.ToolTipText = "\\r\\n, \\r, \\n";
			this.mnuMetaChar_CRLF.Click += new System.EventHandler(this.mnuMetaChar_CRLF_Click);
			// 
			// mnuMetaChar_Tab
			// 
			this.mnuMetaChar_Tab.Name = "mnuMetaChar_Tab";
			this.mnuMetaChar_Tab.Size = new System.Drawing.Size(143, 22);
			this.mnuMetaChar_Tab.Text = "タブ";
			this.mnuMetaChar_Tab.ToolTipText = "\\t";
			this.mnuMetaChar_Tab.Click += new System.EventHandler(this.mnuMetaChar_Tab_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(140, 6);
			// 
			// mnuMetaChar_Hat
			// 
			this.mnuMetaChar_Hat.Name = "mnuMetaChar_Hat";
			this.mnuMetaChar_Hat.Size = new System.Drawing.Size(143, 22);
			this.mnuMetaChar_Hat.Text = "先頭";
			this.mnuMetaChar_Hat.ToolTipText = "^";
			this.mnuMetaChar_Hat.Click += new System.EventHandler(this.mnuMetaChar_Hat_Click);
			// 
			// mnuMetaChar_Dollar
			// 
			this.mnuMetaChar_Dollar.Name = "mnuMetaChar_Dollar";
			this.mnuMetaChar_Dollar.Size = new System.Drawing.Size(143, 22);
			this.mnuMetaChar_Dollar.Text = "終端";
			this.mnuMetaChar_Dollar.ToolTipText = "$";
			this.mnuMetaChar_Dollar.Click += new System.EventHandler(this.mnuMetaChar_Dollar_Click);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(140, 6);
			// 
			// mnuMetaChar_Char
			// 
			this.mnuMetaChar_Char.Name = "mnuMetaChar_Char";
			this.mnuMetaChar_Char.Size = new System.Drawing.Size(143, 22);
			this.mnuMetaChar_Char.Text = "任意の1文字";
			this.mnuMetaChar_Char.ToolTipText = ".";
			this.mnuMetaChar_Char.Click += new System.EventHandler(this.mnuMetaChar_Char_Click);
			// 
			// mnuMetaChar_Numeric
			// 
			this.mnuMetaChar_Numeric.Name = "mnuMetaChar_Numeric";
			this.mnuMetaChar_Numeric.Size = new System.Drawing.Size(143, 22);
			this.mnuMetaChar_Numeric.Text = "数字";
			this.mnuMetaChar_Numeric.ToolTipText = "\\d";
			this.mnuMetaChar_Numeric.Click += new System.EventHandler(this.mnuMetaChar_Numeric_Click);
			// 
			// mnuMetaChar_NotNumeric
			// 
			this.mnuMetaChar_NotNumeric.Name = "mnuMetaChar_NotNumeric";
			this.mnuMetaChar_NotNumeric.Size = new System.Drawing.Size(143, 22);
			this.mnuMetaChar_NotNumeric.Text = "数字以外";
			this.mnuMetaChar_NotNumeric.ToolTipText = "\\D";
			this.mnuMetaChar_NotNumeric.Click += new System.EventHandler(this.mnuMetaChar_NotNumeric_Click);
			// 
			// lnkSelected
			// 
			this.lnkSelected.AutoSize = true;
			this.lnkSelected.Location = new System.Drawing.Point(63, 9);
			this.lnkSelected.Name = "lnkSelected";
			this.lnkSelected.Size = new System.Drawing.Size(93, 12);
			this.lnkSelected.TabIndex = 3;
			this.lnkSelected.TabStop = true;
			this.lnkSelected.Text = "選択された文字列";
			this.lnkSelected.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSelected_LinkClicked);
			// 
			// mnuSelected
			// 
			this.mnuSelected.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSelected_Escape,
            this.toolStripMenuItem4,
            this.mnuSelected_GroupEnable,
            this.mnuSelected_Disable,
            this.toolStripMenuItem5,
            this.mnuSelected_Before,
            this.mnuSelected_After,
            this.toolStripMenuItem6,
            this.mnuSelected_NotBefore,
            this.mnuSelected_NotAfter,
            this.toolStripMenuItem7,
            this.mnuSelected_VerticalLine,
            this.mnuSelected_Bracket,
            this.mnuSelected_BracketHat,
            this.toolStripMenuItem8,
            this.mnuSelected_AsteriskQuestion,
            this.mnuSelected_PlusQuestion,
            this.toolStripMenuItem9,
            this.mnuSelected_Asterisk,
            this.mnuSelected_Plus,
            this.toolStripMenuItem10,
            this.mnuSelected_Question,
            this.toolStripMenuItem12,
            this.mnuSelected_RepeatFromM,
            this.mnuSelected_RepeatToN,
            this.mnuSelected_RepeatFromMToN,
            this.toolStripMenuItem13,
            this.mnuSelected_Hex,
            this.toolStripMenuItem11,
            this.mnuSelected_Convert});
			this.mnuSelected.Name = "mnuExtendFileReplace";
			this.mnuSelected.Size = new System.Drawing.Size(295, 504);
			// 
			// mnuSelected_Escape
			// 
			this.mnuSelected_Escape.Name = "mnuSelected_Escape";
			this.mnuSelected_Escape.Size = new System.Drawing.Size(294, 22);
			this.mnuSelected_Escape.Text = "非メタ文字化";
			this.mnuSelected_Escape.ToolTipText = "選択した文字列内のメタ文字を無効化します";
			this.mnuSelected_Escape.Click += new System.EventHandler(this.mnuSelected_Escape_Click);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(291, 6);
			// 
			// mnuSelected_GroupEnable
			// 
			this.mnuSelected_GroupEnable.Name = "mnuSelected_GroupEnable";
			this.mnuSelected_GroupEnable.Size = new System.Drawing.Size(294, 22);
			this.mnuSelected_GroupEnable.Text = "グループ化(参照可能)";
			this.mnuSelected_GroupEnable.ToolTipText = "選択した文字列を括弧で囲みます\r\n\\1 や $1 で参照できます";
			this.mnuSelected_GroupEnable.Click += new System.EventHandler(this.mnuSelected_GroupEnable_Click);
			// 
			// mnuSelected_Disable
			// 
			this.mnuSelected_Disable.Name = "mnuSelected_Disable";
			this.mnuSelected_Disable.Size = new System.Drawing.Size(294, 22);
			this.mnuSelected_Disable.Text = "グループ化(参照不可能)";
			this.mnuSelected_Disable.ToolTipText = "選択した文字列を括弧で囲みます\r\nただし、\\1 や $1 で参照されないようにします";
			this.mnuSelected_Disable.Click += new System.EventHandler(this.mnuSelected_Disable_Click);
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new System.Drawing.Size(291, 6);
			// 
			// mnuSelected_Before
			// 
			this.mnuSelected_Before.Name = "mnuSelected_Before";
			this.mnuSelected_Before.Size = new System.Drawing.Size(294, 22);
			this.mnuSelected_Before.Text = "この文字列が前に置かれている";
			this.mnuSelected_Before.ToolTipText = "選択した文字列を(?<=)で囲みます";
			this.mnuSelected_Before.Click += new System.EventHandler(this.mnuSelected_Before_Click);
			// 
			// mnuSelected_After
			// 
			this.mnuSelected_After.Name = "mnuSelected_After";
			this.mnuSelected_After.Size = new System.Drawing.Size(294, 22);
			this.mnuSelected_After.Text = "この文字列が後に続いている";
			this.mnuSelected_After.ToolTipText = "選択した文字列を(?=)で囲みます";
			this.mnuSelected_After.Click += new System.EventHandler(this.mnuSelected_After_Click);
			// 
			// toolStripMenuItem6
			// 
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			this.toolStripMenuItem6.Size = new System.Drawing.Size(291, 6);
			// 
			// mnuSelected_NotBefore
			// 
			this.mnuSelected_NotBefore.Name = "mnuSelected_NotBefore";
			this.mnuSelected_NotBefore.Size = new System.Drawing.Size(294, 22);
			this.mnuSelected_NotBefore.Text = "この文字列が前に置かれていない";
			this.mnuSelected_NotBefore.ToolTipText = "選択した文字列を(?<!)で囲みます";
			this.mnuSelected_NotBefore.Click += new System.EventHandler(this.mnuSelected_NotBefore_Click);
			// 
			// mnuSelected_NotAfter
			// 
			this.mnuSelected_NotAfter.Name = "mnuSelected_NotAfter";
			this.mnuSelected_NotAfter.Size = new System.Drawing.Size(294, 22);
			this.mnuSelected_NotAfter.Text = "この文字列が後に続かない";
			this.mnuSelected_NotAfter.ToolTipText = "選択した文字列を(?!)で囲みます";
			this.mnuSelected_NotAfter.Click += new System.EventHandler(this.mnuSelected_NotAfter_Click);
			// 
			// toolStripMenuItem7
			// 
			this.toolStripMenuItem7.Name = "toolStripMenuItem7";
			this.toolStripMenuItem7.Size = new System.Drawing.Size(291, 6);
			// 
			// mnuSelected_VerticalLine
			// 
			this.mnuSelected_VerticalLine.Name = "mnuSelected_VerticalLine";
			this.mnuSelected_VerticalLine.Size = new System.Drawing.Size(294, 22);
			this.mnuSelected_VerticalLine.Text = "いずれかの文字(先着優先)";
			this.mnuSelected_VerticalLine.ToolTipText = "選択した文字列を | で区切ります";
			this.mnuSelected_VerticalLine.Click += new System.EventHandler(this.mnuSelected_VerticalLine_Click);
			// 
			// mnuSelected_Bracket
			// 
			this.mnuSelected_Bracket.Name = "mnuSelected_Bracket";
			this.mnuSelected_Bracket.Size = new System.Drawing.Size(294, 22);
			this.mnuSelected_Bracket.Text = "いずれかの文字";
			this.mnuSelected_Bracket.ToolTipText = "選択した文字列を[]で囲みます";
			this.mnuSelected_Bracket.Click += new System.EventHandler(this.mnuSelected_Bracket_Click);
			// 
			// mnuSelected_BracketHat
			// 
			this.mnuSelected_BracketHat.Name = "mnuSelected_BracketHat";
			this.mnuSelected_BracketHat.Size = new System.Drawing.Size(294, 22);
			this.mnuSelected_BracketHat.Text = "これら以外の文字";
			this.mnuSelected_BracketHat.ToolTipText = "選択した文字列を[^]で囲みます";
			this.mnuSelected_BracketHat.Click += new System.EventHandler(this.mnuSelected_BracketHat_Click);
			// 
			// toolStripMenuItem8
			// 
			this.toolStripMenuItem8.Name = "toolStripMenuItem8";
			this.toolStripMenuItem8.Size = new System.Drawing.Size(291, 6);
			// 
			// mnuSelected_AsteriskQuestion
			// 
			this.mnuSelected_AsteriskQuestion.Name = "mnuSelected_AsteriskQuestion";
			this.mnuSelected_AsteriskQuestion.Size = new System.Drawing.Size(294, 22);
			this.mnuSelected_AsteriskQuestion.Text = "0 ～ 最初に途切れるまで連続";
			this.mnuSelected_AsteriskQuestion.ToolTipText = "*? を付加します(最短一致)";
			this.mnuSelected_AsteriskQuestion.Click += new System.EventHandler(this.mnuSelected_AsteriskQuestion_Click);
			// 
			// mnuSelected_PlusQuestion
			// 
			this.mnuSelected_PlusQuestion.Name = "mnuSelected_PlusQuestion";
			this.mnuSelected_PlusQuestion.Size = new System.Drawing.Size(294, 22);
			this.mnuSelected_PlusQuestion.Text = "1 ～ 最初に途切れるまで連続";
			this.mnuSelected_PlusQuestion.ToolTipText = "+? を付加します(最短一致)";
			this.mnuSelected_PlusQuestion.Click += new System.EventHandler(this.mnuSelected_PlusQuestion_Click);
			// 
			// toolStripMenuItem9
			// 
			this.toolStripMenuItem9.Name = "toolStripMenuItem9";
			this.toolStripMenuItem9.Size = new System.Drawing.Size(291, 6);
			// 
			// mnuSelected_Asterisk
			// 
			this.mnuSelected_Asterisk.Name = "mnuSelected_Asterisk";
			this.mnuSelected_Asterisk.Size = new System.Drawing.Size(294, 22);
			this.mnuSelected_Asterisk.Text = "0 ～ 一致できるところまで連続";
			this.mnuSelected_Asterisk.ToolTipText = "* を付加します(最長一致)";
			this.mnuSelected_Asterisk.Click += new System.EventHandler(this.mnuSelected_Asterisk_Click);
			// 
			// mnuSelected_Plus
			// 
			this.mnuSelected_Plus.Name = "mnuSelected_Plus";
			this.mnuSelected_Plus.Size = new System.Drawing.Size(294, 22);
			this.mnuSelected_Plus.Text = "1 ～ 一致できるところまで連続";
			this.mnuSelected_Plus.ToolTipText = "+ を付加します(最長一致)";
			this.mnuSelected_Plus.Click += new System.EventHandler(this.mnuSelected_Plus_Click);
			// 
			// toolStripMenuItem10
			// 
			this.toolStripMenuItem10.Name = "toolStripMenuItem10";
			this.toolStripMenuItem10.Size = new System.Drawing.Size(291, 6);
			// 
			// mnuSelected_Question
			// 
			this.mnuSelected_Question.Name = "mnuSelected_Question";
			this.mnuSelected_Question.Size = new System.Drawing.Size(294, 22);
			this.mnuSelected_Question.Text = "ないかも(0 ～ 1回)";
			this.mnuSelected_Question.ToolTipText = "? を付加します";
			this.mnuSelected_Question.Click += new System.EventHandler(this.mnuSelected_Question_Click);
			// 
			// toolStripMenuItem12
			// 
			this.toolStripMenuItem12.Name = "toolStripMenuItem12";
			this.toolStripMenuItem12.Size = new System.Drawing.Size(291, 6);
			// 
			// mnuSelected_RepeatFromM
			// 
			this.mnuSelected_RepeatFromM.Name = "mnuSelected_RepeatFromM";
			this.mnuSelected_RepeatFromM.Size = new System.Drawing.Size(294, 22);
			this.mnuSelected_RepeatFromM.Text = "繰り返し m ～ ∞回";
			this.mnuSelected_RepeatFromM.ToolTipText = "{m,} を付加します\r\nm の部分に数値を指定してください";
			this.mnuSelected_RepeatFromM.Click += new System.EventHandler(this.mnuSelected_RepeatFromM_Click);
			// 
			// mnuSelected_RepeatToN
			// 
			this.mnuSelected_RepeatToN.Name = "mnuSelected_RepeatToN";
			this.mnuSelected_RepeatToN.Size = new System.Drawing.Size(294, 22);
			this.mnuSelected_RepeatToN.Text = "繰り返し 0 ～ n回";
			this.mnuSelected_RepeatToN.ToolTipText = "{,n} を付加します\r\nn の部分に数値を指定してください";
			this.mnuSelected_RepeatToN.Click += new System.EventHandler(this.mnuSelected_RepeatToN_Click);
			// 
			// mnuSelected_RepeatFromMToN
			// 
			this.mnuSelected_RepeatFromMToN.Name = "mnuSelected_RepeatFromMToN";
			this.mnuSelected_RepeatFromMToN.Size = new System.Drawing.Size(294, 22);
			this.mnuSelected_RepeatFromMToN.Text = "繰り返し m ～ n回";
			this.mnuSelected_RepeatFromMToN.ToolTipText = "{m,n} を付加します\r\nm と n の部分に数値を指定してください";
			this.mnuSelected_RepeatFromMToN.Click += new System.EventHandler(this.mnuSelected_RepeatFromMToN_Click);
			// 
			// toolStripMenuItem13
			// 
			this.toolStripMenuItem13.Name = "toolStripMenuItem13";
			this.toolStripMenuItem13.Size = new System.Drawing.Size(291, 6);
			// 
			// mnuSelected_Hex
			// 
			this.mnuSelected_Hex.Name = "mnuSelected_Hex";
			this.mnuSelected_Hex.Size = new System.Drawing.Size(294, 22);
			this.mnuSelected_Hex.Text = "ASCII 16進指定 → UNICODE 16進指定";
			this.mnuSelected_Hex.ToolTipText = "選択された文字列が \\x00 のようなASCII 16進数指定の場合、それをUNICODE指定(\\u0000)に変換します\r" +
				"\n処理対象ファイルの文字コード指定を「OEM アメリカ合衆国」にすると、うまく処理されるでし" +
				"ょう";
			this.mnuSelected_Hex.Click += new System.EventHandler(this.mnuSelected_Hex_Click);
			// 
			// toolStripMenuItem11
			// 
			this.toolStripMenuItem11.Name = "toolStripMenuItem11";
			this.toolStripMenuItem11.Size = new System.Drawing.Size(291, 6);
			// 
			// mnuSelected_Convert
			// 
			this.mnuSelected_Convert.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSelected_Convert_Upper,
            this.mnuSelected_Convert_Lower,
            this.mnuSelected_Convert_Narrow,
            this.mnuSelected_Convert_Wide,
            this.mnuSelected_Convert_Hiragana,
            this.mnuSelected_Convert_Katakana});
			this.mnuSelected_Convert.Name = "mnuSelected_Convert";
			this.mnuSelected_Convert.Size = new System.Drawing.Size(294, 22);
			this.mnuSelected_Convert.Text = "特殊変換";
			// 
			// mnuSelected_Convert_Upper
			// 
			this.mnuSelected_Convert_Upper.Name = "mnuSelected_Convert_Upper";
			this.mnuSelected_Convert_Upper.Size = new System.Drawing.Size(160, 22);
			this.mnuSelected_Convert_Upper.Text = "大文字に変換";
			this.mnuSelected_Convert_Upper.Click += new System.EventHandler(this.mnuSelected_Convert_Upper_Click);
			// 
			// mnuSelected_Convert_Lower
			// 
			this.mnuSelected_Convert_Lower.Name = "mnuSelected_Convert_Lower";
			this.mnuSelected_Convert_Lower.Size = new System.Drawing.Size(160, 22);
			this.mnuSelected_Convert_Lower.Text = "小文字に変換";
			this.mnuSelected_Convert_Lower.Click += new System.EventHandler(this.mnuSelected_Convert_Lower_Click);
			// 
			// mnuSelected_Convert_Narrow
			// 
			this.mnuSelected_Convert_Narrow.Name = "mnuSelected_Convert_Narrow";
			this.mnuSelected_Convert_Narrow.Size = new System.Drawing.Size(160, 22);
			this.mnuSelected_Convert_Narrow.Text = "半角に変換";
			this.mnuSelected_Convert_Narrow.Click += new System.EventHandler(this.mnuSelected_Convert_Narrow_Click);
			// 
			// mnuSelected_Convert_Wide
			// 
			this.mnuSelected_Convert_Wide.Name = "mnuSelected_Convert_Wide";
			this.mnuSelected_Convert_Wide.Size = new System.Drawing.Size(160, 22);
			this.mnuSelected_Convert_Wide.Text = "全角に変換";
			this.mnuSelected_Convert_Wide.Click += new System.EventHandler(this.mnuSelected_Convert_Wide_Click);
			// 
			// mnuSelected_Convert_Hiragana
			// 
			this.mnuSelected_Convert_Hiragana.Name = "mnuSelected_Convert_Hiragana";
			this.mnuSelected_Convert_Hiragana.Size = new System.Drawing.Size(160, 22);
			this.mnuSelected_Convert_Hiragana.Text = "ひらがなに変換";
			this.mnuSelected_Convert_Hiragana.Click += new System.EventHandler(this.mnuSelected_Convert_Hiragana_Click);
			// 
			// mnuSelected_Convert_Katakana
			// 
			this.mnuSelected_Convert_Katakana.Name = "mnuSelected_Convert_Katakana";
			this.mnuSelected_Convert_Katakana.Size = new System.Drawing.Size(160, 22);
			this.mnuSelected_Convert_Katakana.Text = "カタカナに変換";
			this.mnuSelected_Convert_Katakana.Click += new System.EventHandler(this.mnuSelected_Convert_Katakana_Click);
			// 
			// ZoomDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(392, 366);
			this.Controls.Add(this.lnkSelected);
			this.Controls.Add(this.lnkMetaChar);
			this.Controls.Add(this.lnkFont);
			this.Controls.Add(this.txtContent);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.lnkExtendFileReplace);
			this.Controls.Add(this.lnkExtendSeqReplace);
			this.Controls.Add(this.lblContent);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(300, 300);
			this.Name = "ZoomDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ズーム";
			this.mnuExtendFileReplace.ResumeLayout(false);
			this.mnuExtendSeqReplace.ResumeLayout(false);
			this.mnuMetaChar.ResumeLayout(false);
			this.mnuSelected.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region プロパティ
		/// <summary>
		/// The getter first copies the dialog state and current font into mConfig, so reading it
		/// after the dialog closes captures what the user left; the setter applies the stored state
		/// at once, so assign it before showing the dialog.
		/// </summary>
		public ZoomDialogConfig Config {
			get { WriteConfig(); return mConfig; }
			set { mConfig = value; ReadConfig(); }
		}

		/// <summary>
		/// Write-only; decides which escape the newline menu item inserts.
		/// </summary>
		public int DefaultCRLF {
			set { mDefaultCRLF = value; }
		}

		public string Content {
			set {
				// Assigning Text raises TextChanged, which strips CRLF pairs and tabs from the
				// incoming value.
				this.txtContent.Text = value;

				// Resetting the caret to the start after the assignment also overrides the
				// position TextChanged may have restored.
				this.txtContent.SelectionStart = 0;
				this.txtContent.SelectionLength = 0;
			}
		}
		/// <summary>
		/// Recognised values are 0, 1 and 2; any other value enables the two left links, disables
		/// the extend links, the regex meta items and the selection items, and leaves only the hex
		/// item on.
		/// </summary>
		public int ZoomKind {
			set {
				// Value 2 disables both left links and all the menus they open, leaving only plain
				// editing.
				this.lnkSelected.Enabled = (value != 2);
				this.lnkMetaChar.Enabled = (value != 2);

				// File-name and sequence placeholders are offered only for value 1.
				this.lnkExtendFileReplace.Enabled = (value == 1);
				this.lnkExtendSeqReplace.Enabled = (value == 1);

				// Newline and tab items are never touched here, so with value 1 the meta menu
				// offers only those two.
				this.mnuMetaChar_Char.Enabled = (value == 0);
				this.mnuMetaChar_Dollar.Enabled = (value == 0);
				this.mnuMetaChar_Hat.Enabled = (value == 0);
				this.mnuMetaChar_Numeric.Enabled = (value == 0);
				this.mnuMetaChar_NotNumeric.Enabled = (value == 0);

				// Separators are in Items too, so they are switched with the rest; the two lines
				// after the loop must stay after it to override its result.
				foreach(ToolStripItem mnu in this.mnuSelected.Items) {
					mnu.Enabled = (value == 0);
				}
				// Hex conversion stays on for 0 and 1; Convert is on only for 1, so with 0 every
				// selection item except Convert is enabled.
				this.mnuSelected_Hex.Enabled = (value != 2);
				this.mnuSelected_Convert.Enabled = (value == 1);
			}
		}
		public string ZoomStr {
			get { return this.mZoomStr; }
		}
		#endregion

		#region イベント
		private void btnOK_Click(object sender, System.EventArgs e) {
			// The button's DialogResult of OK closes the dialog after this handler runs.
			this.mZoomStr = this.txtContent.Text;
		}

		private void btnCancel_Click(object sender, System.EventArgs e) {
			// Cancel reports an empty string rather than null.
			this.mZoomStr = "";
		}

		private void txtContent_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			ReplAceUtility.InvokeCtrlA(sender, e);
		}

		private void lnkMetaChar_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			// Each menu opens at the top-left corner of the link that was clicked, (0,0) being in
			// the link's client coordinates.
			Point mnuPoint = new Point(0, 0);
			this.mnuMetaChar.Show(this.lnkMetaChar, mnuPoint);
		}

		private void lnkSelected_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			Point mnuPoint = new Point(0, 0);
			this.mnuSelected.Show(this.lnkSelected, mnuPoint);
		}

		private void lnkExtendFileReplace_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			Point mnuPoint = new Point(0, 0);
			this.mnuExtendFileReplace.Show(this.lnkExtendFileReplace, mnuPoint);
		}

		private void lnkExtendSeqReplace_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			Point mnuPoint = new Point(0, 0);
			this.mnuExtendSeqReplace.Show(this.lnkExtendSeqReplace, mnuPoint);
		}

		private void lnkFont_Click(object sender, System.EventArgs e) {
			// Seeding the font dialog with the current font makes it open on that font; cancelling
			// leaves the text box unchanged.
			this.fontDialog1.Font = this.txtContent.Font;
			if(this.fontDialog1.ShowDialog() == DialogResult.OK) {
				this.txtContent.Font = this.fontDialog1.Font;
			}
		}

		/// <summary>
		/// CR, LF and CRLF choose \r, \n or \r\n. Any other value of DefaultCRLF (including the
		/// default NOCHANGE) inserts nothing.
		/// </summary>
		private void mnuMetaChar_CRLF_Click(object sender, System.EventArgs e) {
			if(this.mDefaultCRLF == (int)CRLF_PATTERN.CR) {
				InsertExtendReplace(@"\r", -1);
			} else if(this.mDefaultCRLF == (int)CRLF_PATTERN.LF) {
				InsertExtendReplace(@"\n", -1);
			} else if(this.mDefaultCRLF == (int)CRLF_PATTERN.CRLF) {
				InsertExtendReplace(@"\r\n", -1);
			}
		}

		/// <summary>
		/// These meta items replace the current selection with a fixed token and leave the caret
		/// just after it, with nothing selected.
		/// </summary>
		private void mnuMetaChar_Tab_Click(object sender, System.EventArgs e) {
			InsertExtendReplace(@"\t", -1);
		}

		private void mnuMetaChar_Hat_Click(object sender, System.EventArgs e) {
			InsertExtendReplace("^", -1);
		}

		private void mnuMetaChar_Dollar_Click(object sender, System.EventArgs e) {
			InsertExtendReplace("$", -1);
		}

		private void mnuMetaChar_Char_Click(object sender, System.EventArgs e) {
			InsertExtendReplace(".", -1);
		}

		private void mnuMetaChar_Numeric_Click(object sender, System.EventArgs e) {
			InsertExtendReplace(@"\d", -1);
		}

		private void mnuMetaChar_NotNumeric_Click(object sender, System.EventArgs e) {
			InsertExtendReplace(@"\D", -1);
		}

		private void mnuSelected_Escape_Click(object sender, System.EventArgs e) {
			// Regex.Escape makes every meta character in the selection literal, for example "a.b"
			// becomes "a\.b".
			ChangeSelectedString(true, false, false, "", "", "", -1);
		}

		private void mnuSelected_GroupEnable_Click(object sender, System.EventArgs e) {
			// The head escape matches a leading "?", so a selection "?ab" becomes "(\?ab)" instead
			// of being read as a "(?" group construct.
			ChangeSelectedString(false, false, false, @"\?", "(", ")", -1);
		}

		private void mnuSelected_Disable_Click(object sender, System.EventArgs e) {
			// Non-capturing, so later $1 or \1 references do not count this group.
			ChangeSelectedString(false, false, false, "", "(?:", ")", -1);
		}

		private void mnuSelected_Before_Click(object sender, System.EventArgs e) {
			ChangeSelectedString(false, false, false, "", "(?<=", ")", -1);
		}

		private void mnuSelected_After_Click(object sender, System.EventArgs e) {
			ChangeSelectedString(false, false, false, "", "(?=", ")", -1);
		}

		private void mnuSelected_NotBefore_Click(object sender, System.EventArgs e) {
			ChangeSelectedString(false, false, false, "", "(?<!", ")", -1);
		}

		private void mnuSelected_NotAfter_Click(object sender, System.EventArgs e) {
			ChangeSelectedString(false, false, false, "", "(?!", ")", -1);
		}

		private void mnuSelected_VerticalLine_Click(object sender, System.EventArgs e) {
			// Each selected character becomes an alternative: "abc" becomes "a|b|c".
			ChangeSelectedString(false, true, false, "", "", "", -1);
		}

		private void mnuSelected_Bracket_Click(object sender, System.EventArgs e) {
			// A leading "^" is escaped so the class is not negated: "^ab" becomes "[\^ab]".
			ChangeSelectedString(false, false, false, @"\^", "[", "]", -1);
		}

		private void mnuSelected_BracketHat_Click(object sender, System.EventArgs e) {
			ChangeSelectedString(false, false, false, "", "[^", "]", -1);
		}

		/// <summary>
		/// A single selected character takes the quantifier directly ("a" becomes "a*?"); longer
		/// selections are grouped first so the quantifier covers all of them ("ab" becomes
		/// "(ab)*?"). The four handlers below follow the same rule.
		/// </summary>
		private void mnuSelected_AsteriskQuestion_Click(object sender, System.EventArgs e) {
			if(this.txtContent.SelectionLength == 1) {
				ChangeSelectedString(false, false, false, "", "", "*?", -1);
			} else {
				ChangeSelectedString(false, false, false, @"\?", "(", ")*?", -1);
			}
		}

		private void mnuSelected_PlusQuestion_Click(object sender, System.EventArgs e) {
			if(this.txtContent.SelectionLength == 1) {
				ChangeSelectedString(false, false, false, "", "", "+?", -1);
			} else {
				ChangeSelectedString(false, false, false, @"\?", "(", ")+?", -1);
			}
		}

		private void mnuSelected_Asterisk_Click(object sender, System.EventArgs e) {
			if(this.txtContent.SelectionLength == 1) {
				ChangeSelectedString(false, false, false, "", "", "*", -1);
			} else {
				ChangeSelectedString(false, false, false, @"\?", "(", ")*", -1);
			}
		}

		private void mnuSelected_Plus_Click(object sender, System.EventArgs e) {
			if(this.txtContent.SelectionLength == 1) {
				ChangeSelectedString(false, false, false, "", "", "+", -1);
			} else {
				ChangeSelectedString(false, false, false, @"\?", "(", ")+", -1);
			}
		}

		private void mnuSelected_Question_Click(object sender, System.EventArgs e) {
			if(this.txtContent.SelectionLength == 1) {
				ChangeSelectedString(false, false, false, "", "", "?", -1);
			} else {
				ChangeSelectedString(false, false, false, @"\?", "(", ")?", -1);
			}
		}

		/// <summary>
		/// With "a" selected, "a{m,}" is inserted and InsertExtendReplace selects from index 2 for
		/// 2 characters, "m,"; the next line narrows that to "m" so typing replaces only the
		/// placeholder.
		/// </summary>
		private void mnuSelected_RepeatFromM_Click(object sender, System.EventArgs e) {
			if(this.txtContent.SelectionLength == 1) {
				ChangeSelectedString(false, false, false, "", "", "{m,}", 2);
			} else {
				ChangeSelectedString(false, false, false, @"\?", "(", "){m,}", 2);
			}
			// Also runs when ChangeSelectedString returned early on an empty selection, giving a
			// one-character selection at the caret.
			this.txtContent.SelectionLength = 1;
		}

		private void mnuSelected_RepeatToN_Click(object sender, System.EventArgs e) {
			if(this.txtContent.SelectionLength == 1) {
				// "a{,n}" has length 5, so the selection starts at 0 + 5 - 2 = 3 with length 1,
				// which is the "n".
				ChangeSelectedString(false, false, false, "", "", "{,n}", 1);
			} else {
				ChangeSelectedString(false, false, false, @"\?", "(", "){,n}", 1);
			}
		}

		private void mnuSelected_RepeatFromMToN_Click(object sender, System.EventArgs e) {
			if(this.txtContent.SelectionLength == 1) {
				// "a{m,n}" has length 6, so the selection starts at 0 + 6 - 4 = 2 with length 3,
				// covering "m,n".
				ChangeSelectedString(false, false, false, "", "", "{m,n}", 3);
			} else {
				ChangeSelectedString(false, false, false, @"\?", "(", "){m,n}", 3);
			}
		}

		private void mnuSelected_Hex_Click(object sender, System.EventArgs e) {
			ChangeSelectedString(false, false, true, "", "", "", -1);
		}

		private void mnuSelected_Convert_Upper_Click(object sender, System.EventArgs e) {
			// The selection is wrapped as a call inside one placeholder, for example "abc" becomes
			// "${CONV_Upper(abc)}".
			ChangeSelectedString(false, false, false, "", "${CONV_Upper" + "(", ")}", -1);
		}

		private void mnuSelected_Convert_Lower_Click(object sender, System.EventArgs e) {
			ChangeSelectedString(false, false, false, "", "${CONV_Lower" + "(", ")}", -1);
		}

		private void mnuSelected_Convert_Narrow_Click(object sender, System.EventArgs e) {
			ChangeSelectedString(false, false, false, "", "${CONV_Narrow" + "(", ")}", -1);
		}

		private void mnuSelected_Convert_Wide_Click(object sender, System.EventArgs e) {
			ChangeSelectedString(false, false, false, "", "${CONV_Wide" + "(", ")}", -1);
		}

		private void mnuSelected_Convert_Hiragana_Click(object sender, System.EventArgs e) {
			ChangeSelectedString(false, false, false, "", "${CONV_Hiragana" + "(", ")}", -1);
		}

		private void mnuSelected_Convert_Katakana_Click(object sender, System.EventArgs e) {
			ChangeSelectedString(false, false, false, "", "${CONV_Katakana" + "(", ")}", -1);
		}

		private void mnuExtendFileReplace_FileOnly_Click(object sender, System.EventArgs e) {
			// File-name placeholders are inserted as whole tokens at the caret, replacing any
			// selection.
			InsertExtendReplace("${EXTEND_FileOnly}", -1);
		}

		private void mnuExtendFileReplace_FileNoExt_Click(object sender, System.EventArgs e) {
			InsertExtendReplace("${EXTEND_FileNoExt}", -1);
		}

		private void mnuExtendFileReplace_FileFullPath_Click(object sender, System.EventArgs e) {
			InsertExtendReplace("${EXTEND_FileFullPath}", -1);
		}

		private void mnuExtendFileReplace_FileExt_Click(object sender, System.EventArgs e) {
			InsertExtendReplace("${EXTEND_FileExt}", -1);
		}

		private void mnuExtendFileReplace_FileDirectory_Click(object sender, System.EventArgs e) {
			InsertExtendReplace("${EXTEND_FileDirectory}", -1);
		}

		private void mnuExtendFileReplace_FileFolder_Click(object sender, System.EventArgs e) {
			InsertExtendReplace("${EXTEND_FileFolder}", -1);
		}

		private void mnuExtendSeqReplace_SeqFmt_Click(object sender, System.EventArgs e) {
			InsertExtendReplace("${EXTEND_SeqFmt}", -1);
		}

		private void mnuExtendSeqReplace_SeqFrom_Click(object sender, System.EventArgs e) {
			// A select length of 0 leaves the caret just before the closing "}", ready for a
			// number such as ${EXTEND_SeqFrom5}.
			InsertExtendReplace("${EXTEND_SeqFrom}", 0);
		}

		private void mnuExtendSeqReplace_SeqTo_Click(object sender, System.EventArgs e) {
			InsertExtendReplace("${EXTEND_SeqTo}", 0);
		}

		private void mnuExtendSeqReplace_SeqIncrement_Click(object sender, System.EventArgs e) {
			InsertExtendReplace("${EXTEND_SeqIncrement}", 0);
		}

		private void txtContent_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			// Saved before the keystroke changes the text, so it is the position to return to if
			// the key inserted a stripped character.
			this.mSelStart = this.txtContent.SelectionStart;
		}

		private void txtContent_TextChanged(object sender, System.EventArgs e) {
			// The pattern uses real CR, LF and tab characters, not backslash escapes, so the
			// "\r\n" and "\t" text inserted by the menus is kept; a lone CR or LF is not matched.
			if(Regex.IsMatch(this.txtContent.Text, "\r\n|\t")) {
				// Assigning Text raises TextChanged again, but the second pass finds no match, so
				// it does not loop.
				this.txtContent.Text = Regex.Replace(this.txtContent.Text, "\r\n|\t", string.Empty);
				this.txtContent.SelectionStart = this.mSelStart;
			}
		}
		#endregion

		#region プライベート メソッド
		private void InsertExtendReplace(string pStr, int pSelectLengthAfterInsert) {
			// Saved before the assignment below, because replacing Text resets the selection.
			int selStart = this.txtContent.SelectionStart;

			// The selection is replaced by pStr: with "xyz" and "y" selected, inserting "Q" gives
			// "xQz".
			this.txtContent.Text
				= this.txtContent.Text.Substring(0, this.txtContent.SelectionStart)
				+ pStr
				+ this.txtContent.Text.Substring(this.txtContent.SelectionStart + this.txtContent.SelectionLength);
			// The new selection ends one character before the end of pStr and is
			// pSelectLengthAfterInsert long; for -1 this gives selStart + pStr.Length, the caret
			// right after the insert.
			this.txtContent.SelectionStart = selStart + pStr.Length - (pSelectLengthAfterInsert + 1);
			this.txtContent.SelectionLength = (pSelectLengthAfterInsert == -1) ? 0 : pSelectLengthAfterInsert;
			// Focus returns to the text box, which the menu click had taken it from.
			this.txtContent.Focus();
		}

		/// <summary>
		/// Changes the selected text (meta characters made literal, characters separated by "|",
		/// or \xNN turned into \u00NN), wraps it in pBefore and pAfter, and puts it back through
		/// InsertExtendReplace. A selection that starts with what pHeadEscape matches gets that
		/// character escaped, so that it stays literal after pBefore. No selection changes nothing.
		/// </summary>
		private void ChangeSelectedString(bool pEscape, bool pVerticalLine, bool pHex, string pHeadEscape, string pBefore, string pAfter, int pSelectLengthAfterInsert) {
			string selected = this.txtContent.SelectedText;

			// An empty selection leaves the text and caret as they were.
			if(selected.Length == 0) {
				return;
			}
			// At most one transformation runs, checked in the order escape, alternation, hex.
			if(pEscape) {
				selected = Regex.Escape(selected);
			} else if(pVerticalLine) {
				selected = string.Join("|", selected.ToCharArray());
			} else if(pHex) {
				selected = Regex.Replace(selected, @"\\x([0-9A-Fa-f]{2})", @"\u00$1");
			}
			// pHeadEscape is a regex; anchored with "^", it only tests the first character of the
			// transformed text.
			if(pHeadEscape != "" && Regex.IsMatch(selected, "^" + pHeadEscape)) {
				selected = "\\" + selected;
			}
			// The wrapped text replaces the selection, and the select length passes through
			// unchanged.
			InsertExtendReplace(pBefore + selected + pAfter, pSelectLengthAfterInsert);
		}

		private void ReadConfig() {
			// Without a stored configuration the designer layout and default font stay; a null
			// stored font also keeps the current one.
			if(this.mConfig.ExistsConfig) {
				this.mConfig.LoadDialogConfig(this);
				if(this.mConfig.ContentFont != null) {
					this.txtContent.Font = this.mConfig.ContentFont;
				}
			}
		}

		private void WriteConfig() {
			// Dialog state is saved first, then the current text-box font is recorded.
			this.mConfig.SaveDialogConfig(this);
			this.mConfig.ContentFont = this.txtContent.Font;
		}
		#endregion

		protected override void Dispose(bool disposing) {
			if(disposing) {
				// The finally block makes sure the base form is disposed even if disposing the
				// component container throws.
				try {
					DisposeComponents();
				} finally {
					base.Dispose(disposing);
				}
			} else {
				base.Dispose(disposing);
			}
		}
	}
}
