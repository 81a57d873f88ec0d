namespace Repl_Ace
{
    public partial class Repl_Ace_Main : System.Windows.Forms.Form
    {
        /// <summary>
        /// Designer-built layout; the file list and Step 1 group share the same drag handlers.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Repl_Ace_Main));
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.bwSearch = new System.ComponentModel.BackgroundWorker();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gbStep3 = new System.Windows.Forms.GroupBox();
            this.btnConfig = new System.Windows.Forms.Button();
            this.chkForce = new System.Windows.Forms.CheckBox();
            this.gbPlan = new System.Windows.Forms.GroupBox();
            this.btnReplace = new System.Windows.Forms.Button();
            this.btnPattern = new System.Windows.Forms.Button();
            this.txtComment = new System.Windows.Forms.TextBox();
            this.lblComment = new System.Windows.Forms.Label();
            this.btnPlanUpdate = new System.Windows.Forms.Button();
            this.btnPlanAdd = new System.Windows.Forms.Button();
            this.chkLFIsChar = new System.Windows.Forms.CheckBox();
            this.chkICase = new System.Windows.Forms.CheckBox();
            this.chkMultiLine = new System.Windows.Forms.CheckBox();
            this.chkRegex = new System.Windows.Forms.CheckBox();
            this.txtReplace = new System.Windows.Forms.TextBox();
            this.lblReplace = new System.Windows.Forms.Label();
            this.txtPattern = new System.Windows.Forms.TextBox();
            this.lblPattern = new System.Windows.Forms.Label();
            this.btnPlanDelete = new System.Windows.Forms.Button();
            this.btnPlanDown = new System.Windows.Forms.Button();
            this.btnPlanUp = new System.Windows.Forms.Button();
            this.btnExecute = new System.Windows.Forms.Button();
            this.lnkPlanListCheck = new System.Windows.Forms.LinkLabel();
            this.lnkPlanListUncheck = new System.Windows.Forms.LinkLabel();
            this.lnkPlanListOther = new System.Windows.Forms.LinkLabel();
            this.lstPlanList = new System.Windows.Forms.ListView();
            this.colPLSeq = new System.Windows.Forms.ColumnHeader();
            this.colPLPattern = new System.Windows.Forms.ColumnHeader();
            this.colPLReplace = new System.Windows.Forms.ColumnHeader();
            this.colPLICase = new System.Windows.Forms.ColumnHeader();
            this.colPLRegex = new System.Windows.Forms.ColumnHeader();
            this.colPLMultiLine = new System.Windows.Forms.ColumnHeader();
            this.colPLLFIsChar = new System.Windows.Forms.ColumnHeader();
            this.colPLComment = new System.Windows.Forms.ColumnHeader();
            this.lblPlanFileName = new System.Windows.Forms.Label();
            this.gbStep2 = new System.Windows.Forms.GroupBox();
            this.lnkFileListCheck = new System.Windows.Forms.LinkLabel();
            this.lnkFileListUncheck = new System.Windows.Forms.LinkLabel();
            this.lnkFileListOther = new System.Windows.Forms.LinkLabel();
            this.lstFileList = new System.Windows.Forms.ListView();
            this.colFLName = new System.Windows.Forms.ColumnHeader();
            this.colFLSize = new System.Windows.Forms.ColumnHeader();
            this.colFLExt = new System.Windows.Forms.ColumnHeader();
            this.colFLPlace = new System.Windows.Forms.ColumnHeader();
            this.colFLDate = new System.Windows.Forms.ColumnHeader();
            this.colFLCharsetFrom = new System.Windows.Forms.ColumnHeader();
            this.colFLCRLFFrom = new System.Windows.Forms.ColumnHeader();
            this.colFLCharSetTo = new System.Windows.Forms.ColumnHeader();
            this.colFLCRLFTo = new System.Windows.Forms.ColumnHeader();
            this.lblFileList = new System.Windows.Forms.Label();
            this.gbStep1 = new System.Windows.Forms.GroupBox();
            this.lblDir = new System.Windows.Forms.Label();
            this.btnDirHistory = new System.Windows.Forms.Button();
            this.chkCharset = new System.Windows.Forms.CheckBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.lblFilePattern = new System.Windows.Forms.Label();
            this.txtFilePattern = new System.Windows.Forms.TextBox();
            this.chkSubFolder = new System.Windows.Forms.CheckBox();
            this.btnReference = new System.Windows.Forms.Button();
            this.txtDir = new System.Windows.Forms.TextBox();
            this.mnuReplace = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuReplace_Zoom = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReplace_MultiLine = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPattern = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuPattern_Zoom = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPattern_MultiLine = new System.Windows.Forms.ToolStripMenuItem();
            this.bwCharset = new System.ComponentModel.BackgroundWorker();
            this.mnuFileList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuFileList_Selected = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileList_Selected_Charset = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileList_Selected_FromCharset = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileList_Selected_ToCharset = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileList_Selected_FromToCharset = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileList_Selected_ToCRLF = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileList_Selected_ToCRLF_CRLF = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileList_Selected_ToCRLF_CR = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileList_Selected_ToCRLF_LF = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileList_Selected_ToCRLF_Original = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileList_Selected_CnvCharset = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileList_Selected_CnvCharsetNormal = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileList_Selected_CnvCharsetForce = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileList_Selected_RestoreBackup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileList_Selected_DeleteBackup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileList_DefaultCharset = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileList_DefaultCRLF = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileList_DefaultCRLF_CRLF = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileList_DefaultCRLF_LF = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileList_DefaultCRLF_CR = new System.Windows.Forms.ToolStripMenuItem();
            this.bwCnvCharset = new System.ComponentModel.BackgroundWorker();
            this.bwFromCharset = new System.ComponentModel.BackgroundWorker();
            this.bwToCharset = new System.ComponentModel.BackgroundWorker();
            this.mnuCurrentItem = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCurrentItem_Editor = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCurrentItem_Application = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCurrentItem_Charset = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCurrentItem_FromToCharset = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCurrentItem_FromCharset = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCurrentItem_ToCharset = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem18 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCurrentItem_ToCRLF = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCurrentItem_ToCRLF_CRLF = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCurrentItem_ToCRLF_CR = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCurrentItem_ToCRLF_LF = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCurrentItem_ToCRLF_Original = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCurrentItem_CnvCharset = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCurrentItem_CnvCharsetNormal = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCurrentItem_CnvCharsetForce = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCurrentItem_SelectionToPattern = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCurrentItem_SelectionToReplace = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCurrentItem_Simulation = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCurrentItem_SimulationAdvance = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCurrentItem_RestoreBackup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCurrentItem_DeleteBackup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPlanList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuPlanList_OpenPlan = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPlanList_SavePlan = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPlanList_ClearPlan = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPlanList_Preset = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPlanList_Preset_Child = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.bwFromToCharset = new System.ComponentModel.BackgroundWorker();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.bwSimulation = new System.ComponentModel.BackgroundWorker();
            this.mnuDir = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.bwReplace = new System.ComponentModel.BackgroundWorker();
            this.bwRestoreBackup = new System.ComponentModel.BackgroundWorker();
            this.bwDeleteBackup = new System.ComponentModel.BackgroundWorker();
            this.bwToCRLF = new System.ComponentModel.BackgroundWorker();
            this.bwDraggedSearch = new System.ComponentModel.BackgroundWorker();
            this.tableLayoutPanel1.SuspendLayout();
            this.gbStep3.SuspendLayout();
            this.gbPlan.SuspendLayout();
            this.gbStep2.SuspendLayout();
            this.gbStep1.SuspendLayout();
            this.mnuReplace.SuspendLayout();
            this.mnuPattern.SuspendLayout();
            this.mnuFileList.SuspendLayout();
            this.mnuCurrentItem.SuspendLayout();
            this.mnuPlanList.SuspendLayout();
            this.SuspendLayout();
            // 
            // bwSearch
            // 
            this.bwSearch.WorkerReportsProgress = true;
            this.bwSearch.WorkerSupportsCancellation = true;
            this.bwSearch.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwSearch_DoWork);
            this.bwSearch.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwSearch_RunWorkerCompleted);
            this.bwSearch.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwSearch_ProgressChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.gbStep3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.gbStep2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.gbStep1, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 99F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30.78704F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 69.21296F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(557, 531);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // gbStep3
            // 
            this.gbStep3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gbStep3.Controls.Add(this.btnConfig);
            this.gbStep3.Controls.Add(this.chkForce);
            this.gbStep3.Controls.Add(this.gbPlan);
            this.gbStep3.Controls.Add(this.btnPlanDelete);
            this.gbStep3.Controls.Add(this.btnPlanDown);
            this.gbStep3.Controls.Add(this.btnPlanUp);
            this.gbStep3.Controls.Add(this.btnExecute);
            this.gbStep3.Controls.Add(this.lnkPlanListCheck);
            this.gbStep3.Controls.Add(this.lnkPlanListUncheck);
            this.gbStep3.Controls.Add(this.lnkPlanListOther);
            this.gbStep3.Controls.Add(this.lstPlanList);
            this.gbStep3.Controls.Add(this.lblPlanFileName);
            this.gbStep3.Location = new System.Drawing.Point(3, 235);
            this.gbStep3.Name = "gbStep3";
            this.gbStep3.Size = new System.Drawing.Size(551, 293);
            this.gbStep3.TabIndex = 2;
            this.gbStep3.TabStop = false;
            this.gbStep3.Text = "Step 3 【置換処理の内容を設定する】";
            // 
            // btnConfig
            // 
            this.btnConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnConfig.Location = new System.Drawing.Point(6, 260);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Size = new System.Drawing.Size(62, 27);
            this.btnConfig.TabIndex = 9;
            this.btnConfig.Text = "設定(&V)";
            this.toolTip1.SetToolTip(this.btnConfig, "設定ウィンドウを開きます");
            this.btnConfig.UseVisualStyleBackColor = true;
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // chkForce
            // 
            this.chkForce.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chkForce.AutoSize = true;
            this.chkForce.Location = new System.Drawing.Point(309, 266);
            this.chkForce.Name = "chkForce";
            this.chkForce.Size = new System.Drawing.Size(168, 16);
            this.chkForce.TabIndex = 10;
            this.chkForce.Text = "文字セットを強制的に変換(&W)";
            this.toolTip1.SetToolTip(this.chkForce, "オンにすると、文字セット変換を強制的に行います\r\n変換できない文字は「?」に置き換えられます");
            this.chkForce.UseVisualStyleBackColor = true;
            // 
            // gbPlan
            // 
            this.gbPlan.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbPlan.Controls.Add(this.btnReplace);
            this.gbPlan.Controls.Add(this.btnPattern);
            this.gbPlan.Controls.Add(this.txtComment);
            this.gbPlan.Controls.Add(this.lblComment);
            this.gbPlan.Controls.Add(this.btnPlanUpdate);
            this.gbPlan.Controls.Add(this.btnPlanAdd);
            this.gbPlan.Controls.Add(this.chkLFIsChar);
            this.gbPlan.Controls.Add(this.chkICase);
            this.gbPlan.Controls.Add(this.chkMultiLine);
            this.gbPlan.Controls.Add(this.chkRegex);
            this.gbPlan.Controls.Add(this.txtReplace);
            this.gbPlan.Controls.Add(this.lblReplace);
            this.gbPlan.Controls.Add(this.txtPattern);
            this.gbPlan.Controls.Add(this.lblPattern);
            this.gbPlan.Location = new System.Drawing.Point(6, 125);
            this.gbPlan.Name = "gbPlan";
            this.gbPlan.Size = new System.Drawing.Size(539, 129);
            this.gbPlan.TabIndex = 8;
            this.gbPlan.TabStop = false;
            // 
            // btnReplace
            // 
            this.btnReplace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReplace.Image = ((System.Drawing.Image)(resources.GetObject("btnReplace.Image")));
            this.btnReplace.Location = new System.Drawing.Point(509, 51);
            this.btnReplace.Margin = new System.Windows.Forms.Padding(2);
            this.btnReplace.Name = "btnReplace";
            this.btnReplace.Size = new System.Drawing.Size(25, 25);
            this.btnReplace.TabIndex = 7;
            this.btnReplace.UseVisualStyleBackColor = true;
            this.btnReplace.Click += new System.EventHandler(this.btnReplace_Click);
            // 
            // btnPattern
            // 
            this.btnPattern.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPattern.Image = ((System.Drawing.Image)(resources.GetObject("btnPattern.Image")));
            this.btnPattern.Location = new System.Drawing.Point(509, 26);
            this.btnPattern.Margin = new System.Windows.Forms.Padding(2);
            this.btnPattern.Name = "btnPattern";
            this.btnPattern.Size = new System.Drawing.Size(25, 25);
            this.btnPattern.TabIndex = 4;
            this.btnPattern.UseVisualStyleBackColor = true;
            this.btnPattern.Click += new System.EventHandler(this.btnPattern_Click);
            // 
            // txtComment
            // 
            this.txtComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtComment.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtComment.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtComment.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtComment.Location = new System.Drawing.Point(98, 101);
            this.txtComment.MaxLength = 0;
            this.txtComment.Name = "txtComment";
            this.txtComment.Size = new System.Drawing.Size(406, 19);
            this.txtComment.TabIndex = 13;
            this.toolTip1.SetToolTip(this.txtComment, "処理内容を説明するコメントを入力します\r\nコメントは処理に影響しません");
            this.txtComment.WordWrap = false;
            this.txtComment.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtComment_KeyPress);
            this.txtComment.Enter += new System.EventHandler(this.txtComment_Enter);
            // 
            // lblComment
            // 
            this.lblComment.AutoSize = true;
            this.lblComment.Location = new System.Drawing.Point(32, 104);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(60, 12);
            this.lblComment.TabIndex = 12;
            this.lblComment.Text = "コメント(&U)：";
            // 
            // btnPlanUpdate
            // 
            this.btnPlanUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPlanUpdate.Image = ((System.Drawing.Image)(resources.GetObject("btnPlanUpdate.Image")));
            this.btnPlanUpdate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPlanUpdate.Location = new System.Drawing.Point(446, -1);
            this.btnPlanUpdate.Margin = new System.Windows.Forms.Padding(2);
            this.btnPlanUpdate.Name = "btnPlanUpdate";
            this.btnPlanUpdate.Size = new System.Drawing.Size(63, 25);
            this.btnPlanUpdate.TabIndex = 1;
            this.btnPlanUpdate.Text = "更新";
            this.btnPlanUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.btnPlanUpdate, "上の処理一覧にてハイライトされたアイテムを下部の入力内容で置き換えます");
            this.btnPlanUpdate.UseVisualStyleBackColor = true;
            this.btnPlanUpdate.Click += new System.EventHandler(this.btnPlanUpdate_Click);
            // 
            // btnPlanAdd
            // 
            this.btnPlanAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPlanAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnPlanAdd.Image")));
            this.btnPlanAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPlanAdd.Location = new System.Drawing.Point(379, -1);
            this.btnPlanAdd.Margin = new System.Windows.Forms.Padding(2);
            this.btnPlanAdd.Name = "btnPlanAdd";
            this.btnPlanAdd.Size = new System.Drawing.Size(63, 25);
            this.btnPlanAdd.TabIndex = 0;
            this.btnPlanAdd.Text = "追加";
            this.btnPlanAdd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.btnPlanAdd, "下部の入力内容を処理一覧にアイテムとして追加します");
            this.btnPlanAdd.UseVisualStyleBackColor = true;
            this.btnPlanAdd.Click += new System.EventHandler(this.btnPlanAdd_Click);
            // 
            // chkLFIsChar
            // 
            this.chkLFIsChar.AutoSize = true;
            this.chkLFIsChar.Location = new System.Drawing.Point(376, 79);
            this.chkLFIsChar.Name = "chkLFIsChar";
            this.chkLFIsChar.Size = new System.Drawing.Size(155, 16);
            this.chkLFIsChar.TabIndex = 11;
            this.chkLFIsChar.Text = "改行(\\n)を文字とみなす(&T)";
            this.toolTip1.SetToolTip(this.chkLFIsChar, "オンにすると、メタ文字「.」が改行(\\\\n)にマッチします");
            this.chkLFIsChar.UseVisualStyleBackColor = true;
            this.chkLFIsChar.CheckedChanged += new System.EventHandler(this.chkLFIsChar_CheckedChanged);
            // 
            // chkICase
            // 
            this.chkICase.AutoSize = true;
            this.chkICase.Location = new System.Drawing.Point(6, 79);
            this.chkICase.Name = "chkICase";
            this.chkICase.Size = new System.Drawing.Size(158, 16);
            this.chkICase.TabIndex = 8;
            this.chkICase.Text = "大文字／小文字の区別(&Q)";
            this.toolTip1.SetToolTip(this.chkICase, "オンにすると、大文字と小文字を区別します");
            this.chkICase.UseVisualStyleBackColor = true;
            // 
            // chkMultiLine
            // 
            this.chkMultiLine.AutoSize = true;
            this.chkMultiLine.Location = new System.Drawing.Point(291, 79);
            this.chkMultiLine.Name = "chkMultiLine";
            this.chkMultiLine.Size = new System.Drawing.Size(79, 16);
            this.chkMultiLine.TabIndex = 10;
            this.chkMultiLine.Text = "行モード(&S)";
            this.toolTip1.SetToolTip(this.chkMultiLine, "オンにすると、行モードで処理します\r\nメタ文字「^」が行頭、メタ文字「$」が行末にマッチします");
            this.chkMultiLine.UseVisualStyleBackColor = true;
            this.chkMultiLine.CheckedChanged += new System.EventHandler(this.chkMultiLine_CheckedChanged);
            // 
            // chkRegex
            // 
            this.chkRegex.AutoSize = true;
            this.chkRegex.Location = new System.Drawing.Point(170, 79);
            this.chkRegex.Name = "chkRegex";
            this.chkRegex.Size = new System.Drawing.Size(116, 16);
            this.chkRegex.TabIndex = 9;
            this.chkRegex.Text = "正規表現を使う(&R)";
            this.toolTip1.SetToolTip(this.chkRegex, "オンにすると、正規表現を使用できます");
            this.chkRegex.UseVisualStyleBackColor = true;
            this.chkRegex.CheckedChanged += new System.EventHandler(this.chkRegex_CheckedChanged);
            // 
            // txtReplace
            // 
            this.txtReplace.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtReplace.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtReplace.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtReplace.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtReplace.Location = new System.Drawing.Point(98, 54);
            this.txtReplace.MaxLength = 0;
            this.txtReplace.Name = "txtReplace";
            this.txtReplace.Size = new System.Drawing.Size(411, 19);
            this.txtReplace.TabIndex = 6;
            this.txtReplace.WordWrap = false;
            this.txtReplace.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtReplace_KeyPress);
            this.txtReplace.Enter += new System.EventHandler(this.txtReplace_Enter);
            // 
            // lblReplace
            // 
            this.lblReplace.AutoSize = true;
            this.lblReplace.Location = new System.Drawing.Point(5, 57);
            this.lblReplace.Name = "lblReplace";
            this.lblReplace.Size = new System.Drawing.Size(86, 12);
            this.lblReplace.TabIndex = 5;
            this.lblReplace.Text = "置換文字列(&P)：";
            // 
            // txtPattern
            // 
            this.txtPattern.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPattern.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtPattern.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtPattern.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtPattern.Location = new System.Drawing.Point(98, 29);
            this.txtPattern.MaxLength = 0;
            this.txtPattern.Name = "txtPattern";
            this.txtPattern.Size = new System.Drawing.Size(411, 19);
            this.txtPattern.TabIndex = 3;
            this.txtPattern.WordWrap = false;
            this.txtPattern.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPattern_KeyPress);
            this.txtPattern.Enter += new System.EventHandler(this.txtPattern_Enter);
            // 
            // lblPattern
            // 
            this.lblPattern.AutoSize = true;
            this.lblPattern.Location = new System.Drawing.Point(6, 32);
            this.lblPattern.Name = "lblPattern";
            this.lblPattern.Size = new System.Drawing.Size(87, 12);
            this.lblPattern.TabIndex = 2;
            this.lblPattern.Text = "検索文字列(&O)：";
            // 
            // btnPlanDelete
            // 
            this.btnPlanDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPlanDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnPlanDelete.Image")));
            this.btnPlanDelete.Location = new System.Drawing.Point(520, 88);
            this.btnPlanDelete.Margin = new System.Windows.Forms.Padding(2);
            this.btnPlanDelete.Name = "btnPlanDelete";
            this.btnPlanDelete.Size = new System.Drawing.Size(25, 25);
            this.btnPlanDelete.TabIndex = 7;
            this.toolTip1.SetToolTip(this.btnPlanDelete, "ハイライトされたアイテムを削除します[Deleteキー]");
            this.btnPlanDelete.UseVisualStyleBackColor = true;
            this.btnPlanDelete.Click += new System.EventHandler(this.btnPlanDelete_Click);
            // 
            // btnPlanDown
            // 
            this.btnPlanDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPlanDown.Image = ((System.Drawing.Image)(resources.GetObject("btnPlanDown.Image")));
            this.btnPlanDown.Location = new System.Drawing.Point(520, 59);
            this.btnPlanDown.Margin = new System.Windows.Forms.Padding(2);
            this.btnPlanDown.Name = "btnPlanDown";
            this.btnPlanDown.Size = new System.Drawing.Size(25, 25);
            this.btnPlanDown.TabIndex = 6;
            this.toolTip1.SetToolTip(this.btnPlanDown, "ハイライトされたアイテムを一つ下に移動させます[Ctrl + ↓キー]");
            this.btnPlanDown.UseVisualStyleBackColor = true;
            this.btnPlanDown.Click += new System.EventHandler(this.btnPlanDown_Click);
            // 
            // btnPlanUp
            // 
            this.btnPlanUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPlanUp.Image = ((System.Drawing.Image)(resources.GetObject("btnPlanUp.Image")));
            this.btnPlanUp.Location = new System.Drawing.Point(520, 30);
            this.btnPlanUp.Margin = new System.Windows.Forms.Padding(2);
            this.btnPlanUp.Name = "btnPlanUp";
            this.btnPlanUp.Size = new System.Drawing.Size(25, 25);
            this.btnPlanUp.TabIndex = 5;
            this.toolTip1.SetToolTip(this.btnPlanUp, "ハイライトされたアイテムを一つ上に移動させます[Ctrl + ↑キー]");
            this.btnPlanUp.UseVisualStyleBackColor = true;
            this.btnPlanUp.Click += new System.EventHandler(this.btnPlanUp_Click);
            // 
            // btnExecute
            // 
            this.btnExecute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExecute.Location = new System.Drawing.Point(483, 260);
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.Size = new System.Drawing.Size(62, 27);
            this.btnExecute.TabIndex = 11;
            this.btnExecute.Text = "実行(&X)";
            this.toolTip1.SetToolTip(this.btnExecute, "ファイル一覧でチェックがオンになっているものに対し、処理一覧でチェックがオンになっているアイテムを適用します\r\n処理一覧にアイテムがない場合は、下部の入力内容を適用します");
            this.btnExecute.UseVisualStyleBackColor = true;
            this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
            // 
            // lnkPlanListCheck
            // 
            this.lnkPlanListCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkPlanListCheck.AutoSize = true;
            this.lnkPlanListCheck.Location = new System.Drawing.Point(360, 15);
            this.lnkPlanListCheck.Name = "lnkPlanListCheck";
            this.lnkPlanListCheck.Size = new System.Drawing.Size(58, 12);
            this.lnkPlanListCheck.TabIndex = 2;
            this.lnkPlanListCheck.TabStop = true;
            this.lnkPlanListCheck.Text = "すべて選択";
            this.toolTip1.SetToolTip(this.lnkPlanListCheck, "置換処理一覧の全てのアイテムのチェックをオンにします");
            this.lnkPlanListCheck.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPlanListCheck_LinkClicked);
            // 
            // lnkPlanListUncheck
            // 
            this.lnkPlanListUncheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkPlanListUncheck.AutoSize = true;
            this.lnkPlanListUncheck.Location = new System.Drawing.Point(424, 15);
            this.lnkPlanListUncheck.Name = "lnkPlanListUncheck";
            this.lnkPlanListUncheck.Size = new System.Drawing.Size(58, 12);
            this.lnkPlanListUncheck.TabIndex = 3;
            this.lnkPlanListUncheck.TabStop = true;
            this.lnkPlanListUncheck.Text = "すべて解除";
            this.toolTip1.SetToolTip(this.lnkPlanListUncheck, "置換処理一覧の全てのアイテムのチェックをオフにします");
            this.lnkPlanListUncheck.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPlanListUncheck_LinkClicked);
            // 
            // lnkPlanListOther
            // 
            this.lnkPlanListOther.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkPlanListOther.AutoSize = true;
            this.lnkPlanListOther.Location = new System.Drawing.Point(488, 15);
            this.lnkPlanListOther.Name = "lnkPlanListOther";
            this.lnkPlanListOther.Size = new System.Drawing.Size(51, 12);
            this.lnkPlanListOther.TabIndex = 4;
            this.lnkPlanListOther.TabStop = true;
            this.lnkPlanListOther.Text = "他の機能";
            this.lnkPlanListOther.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPlanListOther_LinkClicked);
            // 
            // lstPlanList
            // 
            this.lstPlanList.AllowDrop = true;
            this.lstPlanList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstPlanList.CheckBoxes = true;
            this.lstPlanList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                        this.colPLSeq,
                        this.colPLPattern,
                        this.colPLReplace,
                        this.colPLICase,
                        this.colPLRegex,
                        this.colPLMultiLine,
                        this.colPLLFIsChar,
                        this.colPLComment});
            this.lstPlanList.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lstPlanList.FullRowSelect = true;
            this.lstPlanList.GridLines = true;
            this.lstPlanList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstPlanList.HideSelection = false;
            this.lstPlanList.Location = new System.Drawing.Point(6, 30);
            this.lstPlanList.MultiSelect = false;
            this.lstPlanList.Name = "lstPlanList";
            this.lstPlanList.Size = new System.Drawing.Size(509, 89);
            this.lstPlanList.TabIndex = 1;
            this.lstPlanList.UseCompatibleStateImageBehavior = false;
            this.lstPlanList.View = System.Windows.Forms.View.Details;
            this.lstPlanList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstPlanList_MouseDoubleClick);
            this.lstPlanList.SelectedIndexChanged += new System.EventHandler(this.lstPlanList_SelectedIndexChanged);
            this.lstPlanList.Enter += new System.EventHandler(this.lstPlanList_Enter);
            this.lstPlanList.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstPlanList_DragDrop);
            this.lstPlanList.DragEnter += new System.Windows.Forms.DragEventHandler(this.lstPlanList_DragEnter);
            this.lstPlanList.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.lstPlanList_PreviewKeyDown);
            // 
            // colPLSeq
            // 
            this.colPLSeq.Text = "順序";
            this.colPLSeq.Width = 50;
            // 
            // colPLPattern
            // 
            this.colPLPattern.Text = "検索文字列";
            this.colPLPattern.Width = 150;
            // 
            // colPLReplace
            // 
            this.colPLReplace.Text = "置換文字列";
            this.colPLReplace.Width = 150;
            // 
            // colPLICase
            // 
            this.colPLICase.Text = "大小文字区別";
            this.colPLICase.Width = 90;
            // 
            // colPLRegex
            // 
            this.colPLRegex.Text = "正規表現";
            this.colPLRegex.Width = 65;
            // 
            // colPLMultiLine
            // 
            this.colPLMultiLine.Text = "行モード";
            this.colPLMultiLine.Width = 90;
            // 
            // colPLLFIsChar
            // 
            this.colPLLFIsChar.Text = "改行＝文字";
            this.colPLLFIsChar.Width = 100;
            // 
            // colPLComment
            // 
            this.colPLComment.Text = "コメント";
            this.colPLComment.Width = 400;
            // 
            // lblPlanFileName
            // 
            this.lblPlanFileName.AutoSize = true;
            this.lblPlanFileName.Location = new System.Drawing.Point(6, 15);
            this.lblPlanFileName.MaximumSize = new System.Drawing.Size(290, 0);
            this.lblPlanFileName.Name = "lblPlanFileName";
            this.lblPlanFileName.Size = new System.Drawing.Size(0, 12);
            this.lblPlanFileName.TabIndex = 0;
            // 
            // gbStep2
            // 
            this.gbStep2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbStep2.Controls.Add(this.lnkFileListCheck);
            this.gbStep2.Controls.Add(this.lnkFileListUncheck);
            this.gbStep2.Controls.Add(this.lnkFileListOther);
            this.gbStep2.Controls.Add(this.lstFileList);
            this.gbStep2.Controls.Add(this.lblFileList);
            this.gbStep2.Location = new System.Drawing.Point(3, 102);
            this.gbStep2.Name = "gbStep2";
            this.gbStep2.Size = new System.Drawing.Size(551, 127);
            this.gbStep2.TabIndex = 1;
            this.gbStep2.TabStop = false;
            this.gbStep2.Text = "Step 2 【対象ファイルを選ぶ】";
            // 
            // lnkFileListCheck
            // 
            this.lnkFileListCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkFileListCheck.AutoSize = true;
            this.lnkFileListCheck.Location = new System.Drawing.Point(360, 15);
            this.lnkFileListCheck.Name = "lnkFileListCheck";
            this.lnkFileListCheck.Size = new System.Drawing.Size(58, 12);
            this.lnkFileListCheck.TabIndex = 2;
            this.lnkFileListCheck.TabStop = true;
            this.lnkFileListCheck.Text = "すべて選択";
            this.toolTip1.SetToolTip(this.lnkFileListCheck, "ファイル一覧の全てのファイルのチェックをオンにします");
            this.lnkFileListCheck.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkFileListCheck_LinkClicked);
            // 
            // lnkFileListUncheck
            // 
            this.lnkFileListUncheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkFileListUncheck.AutoSize = true;
            this.lnkFileListUncheck.Location = new System.Drawing.Point(424, 15);
            this.lnkFileListUncheck.Name = "lnkFileListUncheck";
            this.lnkFileListUncheck.Size = new System.Drawing.Size(58, 12);
            this.lnkFileListUncheck.TabIndex = 3;
            this.lnkFileListUncheck.TabStop = true;
            this.lnkFileListUncheck.Text = "すべて解除";
            this.toolTip1.SetToolTip(this.lnkFileListUncheck, "ファイル一覧の全てのファイルのチェックをオフにします");
            this.lnkFileListUncheck.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkFileListUncheck_LinkClicked);
            // 
            // lnkFileListOther
            // 
            this.lnkFileListOther.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkFileListOther.AutoSize = true;
            this.lnkFileListOther.Location = new System.Drawing.Point(488, 15);
            this.lnkFileListOther.Name = "lnkFileListOther";
            this.lnkFileListOther.Size = new System.Drawing.Size(51, 12);
            this.lnkFileListOther.TabIndex = 4;
            this.lnkFileListOther.TabStop = true;
            this.lnkFileListOther.Text = "他の機能";
            this.lnkFileListOther.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkFileListOther_LinkClicked);
            // 
            // lstFileList
            // 
            this.lstFileList.AllowDrop = true;
            this.lstFileList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstFileList.CheckBoxes = true;
            this.lstFileList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                        this.colFLName,
                        this.colFLSize,
                        this.colFLExt,
                        this.colFLPlace,
                        this.colFLDate,
                        this.colFLCharsetFrom,
                        this.colFLCRLFFrom,
                        this.colFLCharSetTo,
                        this.colFLCRLFTo});
            this.lstFileList.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lstFileList.FullRowSelect = true;
            this.lstFileList.GridLines = true;
            this.lstFileList.HideSelection = false;
            this.lstFileList.Location = new System.Drawing.Point(6, 30);
            this.lstFileList.Name = "lstFileList";
            this.lstFileList.Size = new System.Drawing.Size(539, 91);
            this.lstFileList.TabIndex = 1;
            this.lstFileList.UseCompatibleStateImageBehavior = false;
            this.lstFileList.View = System.Windows.Forms.View.Details;
            this.lstFileList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstFileList_MouseDoubleClick);
            this.lstFileList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lstFileList_MouseClick);
            this.lstFileList.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstFileList_DragDrop);
            this.lstFileList.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstFileList_ColumnClick);
            this.lstFileList.DragEnter += new System.Windows.Forms.DragEventHandler(this.lstFileList_DragEnter);
            this.lstFileList.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lstFileList_KeyPress);
            // 
            // colFLName
            // 
            this.colFLName.Text = "ファイル名";
            this.colFLName.Width = 240;
            // 
            // colFLSize
            // 
            this.colFLSize.Text = "サイズ";
            this.colFLSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colFLSize.Width = 70;
            // 
            // colFLExt
            // 
            this.colFLExt.Text = "拡張子";
            // 
            // colFLPlace
            // 
            this.colFLPlace.Text = "場所";
            this.colFLPlace.Width = 300;
            // 
            // colFLDate
            // 
            this.colFLDate.Text = "日時";
            this.colFLDate.Width = 120;
            // 
            // colFLCharsetFrom
            // 
            this.colFLCharsetFrom.Text = "変換前文字セット";
            this.colFLCharsetFrom.Width = 150;
            // 
            // colFLCRLFFrom
            // 
            this.colFLCRLFFrom.Text = "変換前改行文字";
            this.colFLCRLFFrom.Width = 104;
            // 
            // colFLCharSetTo
            // 
            this.colFLCharSetTo.Text = "変換後文字セット";
            this.colFLCharSetTo.Width = 150;
            // 
            // colFLCRLFTo
            // 
            this.colFLCRLFTo.Text = "変換後改行文字";
            this.colFLCRLFTo.Width = 104;
            // 
            // lblFileList
            // 
            this.lblFileList.AutoSize = true;
            this.lblFileList.Location = new System.Drawing.Point(6, 15);
            this.lblFileList.Name = "lblFileList";
            this.lblFileList.Size = new System.Drawing.Size(155, 12);
            this.lblFileList.TabIndex = 0;
            this.lblFileList.Text = "0 個のファイルが見つかりました。";
            // 
            // gbStep1
            // 
            this.gbStep1.AllowDrop = true;
            this.gbStep1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbStep1.Controls.Add(this.lblDir);
            this.gbStep1.Controls.Add(this.btnDirHistory);
            this.gbStep1.Controls.Add(this.chkCharset);
            this.gbStep1.Controls.Add(this.btnSearch);
            this.gbStep1.Controls.Add(this.lblFilePattern);
            this.gbStep1.Controls.Add(this.txtFilePattern);
            this.gbStep1.Controls.Add(this.chkSubFolder);
            this.gbStep1.Controls.Add(this.btnReference);
            this.gbStep1.Controls.Add(this.txtDir);
            this.gbStep1.Location = new System.Drawing.Point(3, 3);
            this.gbStep1.Name = "gbStep1";
            this.gbStep1.Size = new System.Drawing.Size(551, 93);
            this.gbStep1.TabIndex = 0;
            this.gbStep1.TabStop = false;
            this.gbStep1.Text = "Step 1 【対象ファイルを探す】";
            this.gbStep1.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstFileList_DragDrop);
            this.gbStep1.DragEnter += new System.Windows.Forms.DragEventHandler(this.lstFileList_DragEnter);
            // 
            // lblDir
            // 
            this.lblDir.AutoSize = true;
            this.lblDir.Location = new System.Drawing.Point(6, 21);
            this.lblDir.Name = "lblDir";
            this.lblDir.Size = new System.Drawing.Size(83, 12);
            this.lblDir.TabIndex = 0;
            this.lblDir.Text = "検索する場所(&I)";
            // 
            // btnDirHistory
            // 
            this.btnDirHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDirHistory.Image = ((System.Drawing.Image)(resources.GetObject("btnDirHistory.Image")));
            this.btnDirHistory.Location = new System.Drawing.Point(445, 15);
            this.btnDirHistory.Margin = new System.Windows.Forms.Padding(2);
            this.btnDirHistory.Name = "btnDirHistory";
            this.btnDirHistory.Size = new System.Drawing.Size(25, 25);
            this.btnDirHistory.TabIndex = 2;
            this.toolTip1.SetToolTip(this.btnDirHistory, "検索した場所の履歴を表示します");
            this.btnDirHistory.UseVisualStyleBackColor = true;
            this.btnDirHistory.Click += new System.EventHandler(this.btnDirHistory_Click);
            // 
            // chkCharset
            // 
            this.chkCharset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkCharset.AutoSize = true;
            this.chkCharset.Location = new System.Drawing.Point(223, 70);
            this.chkCharset.Name = "chkCharset";
            this.chkCharset.Size = new System.Drawing.Size(247, 16);
            this.chkCharset.TabIndex = 7;
            this.chkCharset.Text = "文字セットを判定しながら検索(遅くなります)(&M)";
            this.toolTip1.SetToolTip(this.chkCharset, "オンにすると、文字セットを判定しながらファイルを検索します\r\nファイルのサイズによっては、検索が非常に遅くなる恐れがあります\r\nまた、判定結果は100" +
                    "%信頼できるものではありません");
            this.chkCharset.UseVisualStyleBackColor = true;
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.AutoSize = true;
            this.btnSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnSearch.Image = ((System.Drawing.Image)(resources.GetObject("btnSearch.Image")));
            this.btnSearch.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSearch.Location = new System.Drawing.Point(476, 63);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(69, 27);
            this.btnSearch.TabIndex = 8;
            this.btnSearch.Text = "検索(&N)";
            this.btnSearch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.btnSearch, "指定された条件で検索を開始します");
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // lblFilePattern
            // 
            this.lblFilePattern.AutoSize = true;
            this.lblFilePattern.Location = new System.Drawing.Point(6, 48);
            this.lblFilePattern.Name = "lblFilePattern";
            this.lblFilePattern.Size = new System.Drawing.Size(90, 12);
            this.lblFilePattern.TabIndex = 4;
            this.lblFilePattern.Text = "検索ファイル名(&K)";
            // 
            // txtFilePattern
            // 
            this.txtFilePattern.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFilePattern.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtFilePattern.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtFilePattern.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtFilePattern.Location = new System.Drawing.Point(99, 45);
            this.txtFilePattern.MaxLength = 0;
            this.txtFilePattern.Name = "txtFilePattern";
            this.txtFilePattern.Size = new System.Drawing.Size(371, 19);
            this.txtFilePattern.TabIndex = 5;
            this.toolTip1.SetToolTip(this.txtFilePattern, "検索するファイル名を指定します\r\nワイルドカード(?,*)を使用できます");
            this.txtFilePattern.WordWrap = false;
            this.txtFilePattern.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFilePattern_KeyDown);
            this.txtFilePattern.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFilePattern_KeyPress);
            this.txtFilePattern.Enter += new System.EventHandler(this.txtFilePattern_Enter);
            // 
            // chkSubFolder
            // 
            this.chkSubFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkSubFolder.AutoSize = true;
            this.chkSubFolder.Checked = true;
            this.chkSubFolder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSubFolder.Location = new System.Drawing.Point(86, 70);
            this.chkSubFolder.Name = "chkSubFolder";
            this.chkSubFolder.Size = new System.Drawing.Size(132, 16);
            this.chkSubFolder.TabIndex = 6;
            this.chkSubFolder.Text = "サブフォルダも含める(&L)";
            this.toolTip1.SetToolTip(this.chkSubFolder, "オンにすると、サブフォルダを含めて検索します");
            this.chkSubFolder.UseVisualStyleBackColor = true;
            // 
            // btnReference
            // 
            this.btnReference.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReference.AutoSize = true;
            this.btnReference.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnReference.Image = ((System.Drawing.Image)(resources.GetObject("btnReference.Image")));
            this.btnReference.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnReference.Location = new System.Drawing.Point(476, 14);
            this.btnReference.Name = "btnReference";
            this.btnReference.Size = new System.Drawing.Size(69, 25);
            this.btnReference.TabIndex = 3;
            this.btnReference.Text = "参照(&J)";
            this.btnReference.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.btnReference, "検索する場所を選択します");
            this.btnReference.UseVisualStyleBackColor = true;
            this.btnReference.Click += new System.EventHandler(this.btnReference_Click);
            // 
            // txtDir
            // 
            this.txtDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDir.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.txtDir.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
            this.txtDir.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtDir.Location = new System.Drawing.Point(99, 18);
            this.txtDir.MaxLength = 0;
            this.txtDir.Name = "txtDir";
            this.txtDir.Size = new System.Drawing.Size(346, 19);
            this.txtDir.TabIndex = 1;
            this.toolTip1.SetToolTip(this.txtDir, "検索する場所を指定します");
            this.txtDir.WordWrap = false;
            this.txtDir.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDir_KeyDown);
            this.txtDir.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDir_KeyPress);
            this.txtDir.Enter += new System.EventHandler(this.txtDir_Enter);
            // 
            // mnuReplace
            // 
            this.mnuReplace.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.mnuReplace_Zoom,
                        this.mnuReplace_MultiLine});
            this.mnuReplace.Name = "mnuReplace";
            this.mnuReplace.Size = new System.Drawing.Size(137, 48);
            // 
            // mnuReplace_Zoom
            // 
            this.mnuReplace_Zoom.Name = "mnuReplace_Zoom";
            this.mnuReplace_Zoom.Size = new System.Drawing.Size(136, 22);
            this.mnuReplace_Zoom.Text = "ズーム";
            this.mnuReplace_Zoom.Click += new System.EventHandler(this.mnuReplace_Zoom_Click);
            // 
            // mnuReplace_MultiLine
            // 
            this.mnuReplace_MultiLine.Name = "mnuReplace_MultiLine";
            this.mnuReplace_MultiLine.Size = new System.Drawing.Size(136, 22);
            this.mnuReplace_MultiLine.Text = "複数行入力";
            this.mnuReplace_MultiLine.Click += new System.EventHandler(this.mnuReplace_MultiLine_Click);
            // 
            // mnuPattern
            // 
            this.mnuPattern.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.mnuPattern_Zoom,
                        this.mnuPattern_MultiLine});
            this.mnuPattern.Name = "mnuPattern";
            this.mnuPattern.Size = new System.Drawing.Size(137, 48);
            // 
            // mnuPattern_Zoom
            // 
            this.mnuPattern_Zoom.Name = "mnuPattern_Zoom";
            this.mnuPattern_Zoom.Size = new System.Drawing.Size(136, 22);
            this.mnuPattern_Zoom.Text = "ズーム";
            this.mnuPattern_Zoom.Click += new System.EventHandler(this.mnuPattern_Zoom_Click);
            // 
            // mnuPattern_MultiLine
            // 
            this.mnuPattern_MultiLine.Name = "mnuPattern_MultiLine";
            this.mnuPattern_MultiLine.Size = new System.Drawing.Size(136, 22);
            this.mnuPattern_MultiLine.Text = "複数行入力";
            this.mnuPattern_MultiLine.Click += new System.EventHandler(this.mnuPattern_MultiLine_Click);
            // 
            // bwCharset
            // 
            this.bwCharset.WorkerReportsProgress = true;
            this.bwCharset.WorkerSupportsCancellation = true;
            this.bwCharset.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwCharset_DoWork);
            this.bwCharset.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwCharset_RunWorkerCompleted);
            this.bwCharset.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwCharset_ProgressChanged);
            // 
            // mnuFileList
            // 
            this.mnuFileList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.mnuFileList_Selected,
                        this.toolStripMenuItem1,
                        this.mnuFileList_DefaultCharset,
                        this.mnuFileList_DefaultCRLF});
            this.mnuFileList.Name = "mnuFileList";
            this.mnuFileList.Size = new System.Drawing.Size(209, 76);
            // 
            // mnuFileList_Selected
            // 
            this.mnuFileList_Selected.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.mnuFileList_Selected_Charset,
                        this.toolStripMenuItem3,
                        this.mnuFileList_Selected_FromCharset,
                        this.mnuFileList_Selected_ToCharset,
                        this.mnuFileList_Selected_FromToCharset,
                        this.toolStripMenuItem11,
                        this.mnuFileList_Selected_ToCRLF,
                        this.toolStripMenuItem4,
                        this.mnuFileList_Selected_CnvCharset,
                        this.toolStripMenuItem8,
                        this.mnuFileList_Selected_RestoreBackup,
                        this.mnuFileList_Selected_DeleteBackup});
            this.mnuFileList_Selected.Name = "mnuFileList_Selected";
            this.mnuFileList_Selected.Size = new System.Drawing.Size(208, 22);
            this.mnuFileList_Selected.Text = "選択されたファイル";
            // 
            // mnuFileList_Selected_Charset
            // 
            this.mnuFileList_Selected_Charset.Name = "mnuFileList_Selected_Charset";
            this.mnuFileList_Selected_Charset.Size = new System.Drawing.Size(244, 22);
            this.mnuFileList_Selected_Charset.Text = "文字セットを判定";
            this.mnuFileList_Selected_Charset.Click += new System.EventHandler(this.mnuFileList_Selected_Charset_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(241, 6);
            // 
            // mnuFileList_Selected_FromCharset
            // 
            this.mnuFileList_Selected_FromCharset.Name = "mnuFileList_Selected_FromCharset";
            this.mnuFileList_Selected_FromCharset.Size = new System.Drawing.Size(244, 22);
            this.mnuFileList_Selected_FromCharset.Text = "＜変換前＞文字セットを強制";
            // 
            // mnuFileList_Selected_ToCharset
            // 
            this.mnuFileList_Selected_ToCharset.Name = "mnuFileList_Selected_ToCharset";
            this.mnuFileList_Selected_ToCharset.Size = new System.Drawing.Size(244, 22);
            this.mnuFileList_Selected_ToCharset.Text = "＜変換後＞文字セットを強制";
            // 
            // mnuFileList_Selected_FromToCharset
            // 
            this.mnuFileList_Selected_FromToCharset.Name = "mnuFileList_Selected_FromToCharset";
            this.mnuFileList_Selected_FromToCharset.Size = new System.Drawing.Size(244, 22);
            this.mnuFileList_Selected_FromToCharset.Text = "＜変換前後＞文字セットを強制";
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Size = new System.Drawing.Size(241, 6);
            // 
            // mnuFileList_Selected_ToCRLF
            // 
            this.mnuFileList_Selected_ToCRLF.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.mnuFileList_Selected_ToCRLF_CRLF,
                        this.mnuFileList_Selected_ToCRLF_CR,
                        this.mnuFileList_Selected_ToCRLF_LF,
                        this.toolStripMenuItem12,
                        this.mnuFileList_Selected_ToCRLF_Original});
            this.mnuFileList_Selected_ToCRLF.Name = "mnuFileList_Selected_ToCRLF";
            this.mnuFileList_Selected_ToCRLF.Size = new System.Drawing.Size(244, 22);
            this.mnuFileList_Selected_ToCRLF.Text = "＜変換後＞改行文字を強制";
            // 
            // mnuFileList_Selected_ToCRLF_CRLF
            // 
            this.mnuFileList_Selected_ToCRLF_CRLF.Name = "mnuFileList_Selected_ToCRLF_CRLF";
            this.mnuFileList_Selected_ToCRLF_CRLF.Size = new System.Drawing.Size(160, 22);
            this.mnuFileList_Selected_ToCRLF_CRLF.Tag = "3";
            this.mnuFileList_Selected_ToCRLF_CRLF.Text = "CR+LF(\\r\\n)";
            this.mnuFileList_Selected_ToCRLF_CRLF.Click += new System.EventHandler(this.mnuFileList_Selected_ToCRLF_Child_Click);
            // 
            // mnuFileList_Selected_ToCRLF_CR
            // 
            this.mnuFileList_Selected_ToCRLF_CR.Name = "mnuFileList_Selected_ToCRLF_CR";
            this.mnuFileList_Selected_ToCRLF_CR.Size = new System.Drawing.Size(160, 22);
            this.mnuFileList_Selected_ToCRLF_CR.Tag = "1";
            this.mnuFileList_Selected_ToCRLF_CR.Text = "CR(\\r)";
            this.mnuFileList_Selected_ToCRLF_CR.Click += new System.EventHandler(this.mnuFileList_Selected_ToCRLF_Child_Click);
            // 
            // mnuFileList_Selected_ToCRLF_LF
            // 
            this.mnuFileList_Selected_ToCRLF_LF.Name = "mnuFileList_Selected_ToCRLF_LF";
            this.mnuFileList_Selected_ToCRLF_LF.Size = new System.Drawing.Size(160, 22);
            this.mnuFileList_Selected_ToCRLF_LF.Tag = "2";
            this.mnuFileList_Selected_ToCRLF_LF.Text = "LF(\\n)";
            this.mnuFileList_Selected_ToCRLF_LF.Click += new System.EventHandler(this.mnuFileList_Selected_ToCRLF_Child_Click);
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.Size = new System.Drawing.Size(157, 6);
            // 
            // mnuFileList_Selected_ToCRLF_Original
            // 
            this.mnuFileList_Selected_ToCRLF_Original.Name = "mnuFileList_Selected_ToCRLF_Original";
            this.mnuFileList_Selected_ToCRLF_Original.Size = new System.Drawing.Size(160, 22);
            this.mnuFileList_Selected_ToCRLF_Original.Tag = "100";
            this.mnuFileList_Selected_ToCRLF_Original.Text = "強制指定を解除";
            this.mnuFileList_Selected_ToCRLF_Original.Click += new System.EventHandler(this.mnuFileList_Selected_ToCRLF_Child_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(241, 6);
            // 
            // mnuFileList_Selected_CnvCharset
            // 
            this.mnuFileList_Selected_CnvCharset.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.mnuFileList_Selected_CnvCharsetNormal,
                        this.mnuFileList_Selected_CnvCharsetForce});
            this.mnuFileList_Selected_CnvCharset.Name = "mnuFileList_Selected_CnvCharset";
            this.mnuFileList_Selected_CnvCharset.Size = new System.Drawing.Size(244, 22);
            this.mnuFileList_Selected_CnvCharset.Text = "文字セット変換を今すぐ実行";
            // 
            // mnuFileList_Selected_CnvCharsetNormal
            // 
            this.mnuFileList_Selected_CnvCharsetNormal.Name = "mnuFileList_Selected_CnvCharsetNormal";
            this.mnuFileList_Selected_CnvCharsetNormal.Size = new System.Drawing.Size(148, 22);
            this.mnuFileList_Selected_CnvCharsetNormal.Text = "通常の変換";
            this.mnuFileList_Selected_CnvCharsetNormal.Click += new System.EventHandler(this.mnuFileList_Selected_CnvCharsetNormal_Click);
            // 
            // mnuFileList_Selected_CnvCharsetForce
            // 
            this.mnuFileList_Selected_CnvCharsetForce.Name = "mnuFileList_Selected_CnvCharsetForce";
            this.mnuFileList_Selected_CnvCharsetForce.Size = new System.Drawing.Size(148, 22);
            this.mnuFileList_Selected_CnvCharsetForce.Text = "強制的に変換";
            this.mnuFileList_Selected_CnvCharsetForce.Click += new System.EventHandler(this.mnuFileList_Selected_CnvCharsetForce_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(241, 6);
            // 
            // mnuFileList_Selected_RestoreBackup
            // 
            this.mnuFileList_Selected_RestoreBackup.Name = "mnuFileList_Selected_RestoreBackup";
            this.mnuFileList_Selected_RestoreBackup.Size = new System.Drawing.Size(244, 22);
            this.mnuFileList_Selected_RestoreBackup.Text = "バックアップから戻す";
            this.mnuFileList_Selected_RestoreBackup.Click += new System.EventHandler(this.mnuFileList_Selected_RestoreBackup_Click);
            // 
            // mnuFileList_Selected_DeleteBackup
            // 
            this.mnuFileList_Selected_DeleteBackup.Name = "mnuFileList_Selected_DeleteBackup";
            this.mnuFileList_Selected_DeleteBackup.Size = new System.Drawing.Size(244, 22);
            this.mnuFileList_Selected_DeleteBackup.Text = "バックアップを消す";
            this.mnuFileList_Selected_DeleteBackup.Click += new System.EventHandler(this.mnuFileList_Selected_DeleteBackup_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(205, 6);
            // 
            // mnuFileList_DefaultCharset
            // 
            this.mnuFileList_DefaultCharset.Name = "mnuFileList_DefaultCharset";
            this.mnuFileList_DefaultCharset.Size = new System.Drawing.Size(208, 22);
            this.mnuFileList_DefaultCharset.Text = "デフォルトの文字セット";
            // 
            // mnuFileList_DefaultCRLF
            // 
            this.mnuFileList_DefaultCRLF.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.mnuFileList_DefaultCRLF_CRLF,
                        this.mnuFileList_DefaultCRLF_LF,
                        this.mnuFileList_DefaultCRLF_CR});
            this.mnuFileList_DefaultCRLF.Name = "mnuFileList_DefaultCRLF";
            this.mnuFileList_DefaultCRLF.Size = new System.Drawing.Size(208, 22);
            this.mnuFileList_DefaultCRLF.Text = "デフォルトの改行文字";
            // 
            // mnuFileList_DefaultCRLF_CRLF
            // 
            this.mnuFileList_DefaultCRLF_CRLF.CheckOnClick = true;
            this.mnuFileList_DefaultCRLF_CRLF.Name = "mnuFileList_DefaultCRLF_CRLF";
            this.mnuFileList_DefaultCRLF_CRLF.Size = new System.Drawing.Size(152, 22);
            this.mnuFileList_DefaultCRLF_CRLF.Tag = "3";
            this.mnuFileList_DefaultCRLF_CRLF.Text = "CR+LF(\\r\\n)";
            this.mnuFileList_DefaultCRLF_CRLF.Click += new System.EventHandler(this.mnuFileList_DefaultCRLF_CRLF_Click);
            // 
            // mnuFileList_DefaultCRLF_LF
            // 
            this.mnuFileList_DefaultCRLF_LF.CheckOnClick = true;
            this.mnuFileList_DefaultCRLF_LF.Name = "mnuFileList_DefaultCRLF_LF";
            this.mnuFileList_DefaultCRLF_LF.Size = new System.Drawing.Size(152, 22);
            this.mnuFileList_DefaultCRLF_LF.Tag = "2";
            this.mnuFileList_DefaultCRLF_LF.Text = "LF(\\n)";
            this.mnuFileList_DefaultCRLF_LF.Click += new System.EventHandler(this.mnuFileList_DefaultCRLF_LF_Click);
            // 
            // mnuFileList_DefaultCRLF_CR
            // 
            this.mnuFileList_DefaultCRLF_CR.CheckOnClick = true;
            this.mnuFileList_DefaultCRLF_CR.Name = "mnuFileList_DefaultCRLF_CR";
            this.mnuFileList_DefaultCRLF_CR.Size = new System.Drawing.Size(152, 22);
            this.mnuFileList_DefaultCRLF_CR.Tag = "1";
            this.mnuFileList_DefaultCRLF_CR.Text = "CR(\\r)";
            this.mnuFileList_DefaultCRLF_CR.Click += new System.EventHandler(this.mnuFileList_DefaultCRLF_CR_Click);
            // 
            // bwCnvCharset
            // 
            this.bwCnvCharset.WorkerReportsProgress = true;
            this.bwCnvCharset.WorkerSupportsCancellation = true;
            this.bwCnvCharset.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwCnvCharset_DoWork);
            this.bwCnvCharset.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwCnvCharset_RunWorkerCompleted);
            this.bwCnvCharset.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwCnvCharset_ProgressChanged);
            // 
            // bwFromCharset
            // 
            this.bwFromCharset.WorkerReportsProgress = true;
            this.bwFromCharset.WorkerSupportsCancellation = true;
            this.bwFromCharset.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwFromCharset_DoWork);
            this.bwFromCharset.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwFromCharset_RunWorkerCompleted);
            this.bwFromCharset.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwFromCharset_ProgressChanged);
            // 
            // bwToCharset
            // 
            this.bwToCharset.WorkerReportsProgress = true;
            this.bwToCharset.WorkerSupportsCancellation = true;
            this.bwToCharset.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwToCharset_DoWork);
            this.bwToCharset.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwToCharset_RunWorkerCompleted);
            this.bwToCharset.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwToCharset_ProgressChanged);
            // 
            // mnuCurrentItem
            // 
            this.mnuCurrentItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.mnuCurrentItem_Editor,
                        this.mnuCurrentItem_Application,
                        this.toolStripMenuItem2,
                        this.mnuCurrentItem_Charset,
                        this.toolStripSeparator3,
                        this.mnuCurrentItem_FromToCharset,
                        this.mnuCurrentItem_FromCharset,
                        this.mnuCurrentItem_ToCharset,
                        this.toolStripMenuItem18,
                        this.mnuCurrentItem_ToCRLF,
                        this.toolStripMenuItem10,
                        this.mnuCurrentItem_CnvCharset,
                        this.toolStripMenuItem6,
                        this.mnuCurrentItem_SelectionToPattern,
                        this.mnuCurrentItem_SelectionToReplace,
                        this.toolStripMenuItem5,
                        this.mnuCurrentItem_Simulation,
                        this.mnuCurrentItem_SimulationAdvance,
                        this.toolStripMenuItem7,
                        this.mnuCurrentItem_RestoreBackup,
                        this.mnuCurrentItem_DeleteBackup});
            this.mnuCurrentItem.Name = "mnuFileList";
            this.mnuCurrentItem.Size = new System.Drawing.Size(255, 354);
            // 
            // mnuCurrentItem_Editor
            // 
            this.mnuCurrentItem_Editor.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold);
            this.mnuCurrentItem_Editor.Name = "mnuCurrentItem_Editor";
            this.mnuCurrentItem_Editor.Size = new System.Drawing.Size(254, 22);
            this.mnuCurrentItem_Editor.Text = "エディタで開く";
            this.mnuCurrentItem_Editor.Click += new System.EventHandler(this.mnuCurrentItem_Editor_Click);
            // 
            // mnuCurrentItem_Application
            // 
            this.mnuCurrentItem_Application.Name = "mnuCurrentItem_Application";
            this.mnuCurrentItem_Application.Size = new System.Drawing.Size(254, 22);
            this.mnuCurrentItem_Application.Text = "既定のアプリケーションで開く";
            this.mnuCurrentItem_Application.Click += new System.EventHandler(this.mnuCurrentItem_Application_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(251, 6);
            // 
            // mnuCurrentItem_Charset
            // 
            this.mnuCurrentItem_Charset.Name = "mnuCurrentItem_Charset";
            this.mnuCurrentItem_Charset.Size = new System.Drawing.Size(254, 22);
            this.mnuCurrentItem_Charset.Text = "文字セットを判定";
            this.mnuCurrentItem_Charset.Click += new System.EventHandler(this.mnuCurrentItem_Charset_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(251, 6);
            // 
            // mnuCurrentItem_FromToCharset
            // 
            this.mnuCurrentItem_FromToCharset.Name = "mnuCurrentItem_FromToCharset";
            this.mnuCurrentItem_FromToCharset.Size = new System.Drawing.Size(254, 22);
            this.mnuCurrentItem_FromToCharset.Text = "＜変換前後＞文字セットを強制";
            // 
            // mnuCurrentItem_FromCharset
            // 
            this.mnuCurrentItem_FromCharset.Name = "mnuCurrentItem_FromCharset";
            this.mnuCurrentItem_FromCharset.Size = new System.Drawing.Size(254, 22);
            this.mnuCurrentItem_FromCharset.Text = "＜変換前＞文字セットを強制";
            // 
            // mnuCurrentItem_ToCharset
            // 
            this.mnuCurrentItem_ToCharset.Name = "mnuCurrentItem_ToCharset";
            this.mnuCurrentItem_ToCharset.Size = new System.Drawing.Size(254, 22);
            this.mnuCurrentItem_ToCharset.Text = "＜変換後＞文字セットを強制";
            // 
            // toolStripMenuItem18
            // 
            this.toolStripMenuItem18.Name = "toolStripMenuItem18";
            this.toolStripMenuItem18.Size = new System.Drawing.Size(251, 6);
            // 
            // mnuCurrentItem_ToCRLF
            // 
            this.mnuCurrentItem_ToCRLF.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.mnuCurrentItem_ToCRLF_CRLF,
                        this.mnuCurrentItem_ToCRLF_CR,
                        this.mnuCurrentItem_ToCRLF_LF,
                        this.toolStripSeparator1,
                        this.mnuCurrentItem_ToCRLF_Original});
            this.mnuCurrentItem_ToCRLF.Name = "mnuCurrentItem_ToCRLF";
            this.mnuCurrentItem_ToCRLF.Size = new System.Drawing.Size(254, 22);
            this.mnuCurrentItem_ToCRLF.Text = "＜変換後＞改行文字を強制";
            // 
            // mnuCurrentItem_ToCRLF_CRLF
            // 
            this.mnuCurrentItem_ToCRLF_CRLF.Name = "mnuCurrentItem_ToCRLF_CRLF";
            this.mnuCurrentItem_ToCRLF_CRLF.Size = new System.Drawing.Size(160, 22);
            this.mnuCurrentItem_ToCRLF_CRLF.Tag = "3";
            this.mnuCurrentItem_ToCRLF_CRLF.Text = "CR+LF(\\r\\n)";
            this.mnuCurrentItem_ToCRLF_CRLF.Click += new System.EventHandler(this.mnuCurrentItem_ToCRLF_Child_Click);
            // 
            // mnuCurrentItem_ToCRLF_CR
            // 
            this.mnuCurrentItem_ToCRLF_CR.Name = "mnuCurrentItem_ToCRLF_CR";
            this.mnuCurrentItem_ToCRLF_CR.Size = new System.Drawing.Size(160, 22);
            this.mnuCurrentItem_ToCRLF_CR.Tag = "1";
            this.mnuCurrentItem_ToCRLF_CR.Text = "CR(\\r)";
            this.mnuCurrentItem_ToCRLF_CR.Click += new System.EventHandler(this.mnuCurrentItem_ToCRLF_Child_Click);
            // 
            // mnuCurrentItem_ToCRLF_LF
            // 
            this.mnuCurrentItem_ToCRLF_LF.Name = "mnuCurrentItem_ToCRLF_LF";
            this.mnuCurrentItem_ToCRLF_LF.Size = new System.Drawing.Size(160, 22);
            this.mnuCurrentItem_ToCRLF_LF.Tag = "2";
            this.mnuCurrentItem_ToCRLF_LF.Text = "LF(\\n)";
            this.mnuCurrentItem_ToCRLF_LF.Click += new System.EventHandler(this.mnuCurrentItem_ToCRLF_Child_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(157, 6);
            // 
            // mnuCurrentItem_ToCRLF_Original
            // 
            this.mnuCurrentItem_ToCRLF_Original.Name = "mnuCurrentItem_ToCRLF_Original";
            this.mnuCurrentItem_ToCRLF_Original.Size = new System.Drawing.Size(160, 22);
            this.mnuCurrentItem_ToCRLF_Original.Tag = "100";
            this.mnuCurrentItem_ToCRLF_Original.Text = "強制指定を解除";
            this.mnuCurrentItem_ToCRLF_Original.Click += new System.EventHandler(this.mnuCurrentItem_ToCRLF_Child_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(251, 6);
            // 
            // mnuCurrentItem_CnvCharset
            // 
            this.mnuCurrentItem_CnvCharset.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.mnuCurrentItem_CnvCharsetNormal,
                        this.mnuCurrentItem_CnvCharsetForce});
            this.mnuCurrentItem_CnvCharset.Name = "mnuCurrentItem_CnvCharset";
            this.mnuCurrentItem_CnvCharset.Size = new System.Drawing.Size(254, 22);
            this.mnuCurrentItem_CnvCharset.Text = "文字セット変換を今すぐ実行";
            // 
            // mnuCurrentItem_CnvCharsetNormal
            // 
            this.mnuCurrentItem_CnvCharsetNormal.Name = "mnuCurrentItem_CnvCharsetNormal";
            this.mnuCurrentItem_CnvCharsetNormal.Size = new System.Drawing.Size(148, 22);
            this.mnuCurrentItem_CnvCharsetNormal.Text = "通常の変換";
            this.mnuCurrentItem_CnvCharsetNormal.Click += new System.EventHandler(this.mnuCurrentItem_CnvCharsetNormal_Click);
            // 
            // mnuCurrentItem_CnvCharsetForce
            // 
            this.mnuCurrentItem_CnvCharsetForce.Name = "mnuCurrentItem_CnvCharsetForce";
            this.mnuCurrentItem_CnvCharsetForce.Size = new System.Drawing.Size(148, 22);
            this.mnuCurrentItem_CnvCharsetForce.Text = "強制的に変換";
            this.mnuCurrentItem_CnvCharsetForce.Click += new System.EventHandler(this.mnuCurrentItem_CnvCharsetForce_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(251, 6);
            // 
            // mnuCurrentItem_SelectionToPattern
            // 
            this.mnuCurrentItem_SelectionToPattern.Name = "mnuCurrentItem_SelectionToPattern";
            this.mnuCurrentItem_SelectionToPattern.Size = new System.Drawing.Size(254, 22);
            this.mnuCurrentItem_SelectionToPattern.Text = "選択 → 検索文字列";
            this.mnuCurrentItem_SelectionToPattern.Click += new System.EventHandler(this.mnuCurrentItem_SelectionToPattern_Click);
            // 
            // mnuCurrentItem_SelectionToReplace
            // 
            this.mnuCurrentItem_SelectionToReplace.Name = "mnuCurrentItem_SelectionToReplace";
            this.mnuCurrentItem_SelectionToReplace.Size = new System.Drawing.Size(254, 22);
            this.mnuCurrentItem_SelectionToReplace.Text = "選択 → 置換文字列";
            this.mnuCurrentItem_SelectionToReplace.Click += new System.EventHandler(this.mnuCurrentItem_SelectionToReplace_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(251, 6);
            // 
            // mnuCurrentItem_Simulation
            // 
            this.mnuCurrentItem_Simulation.Name = "mnuCurrentItem_Simulation";
            this.mnuCurrentItem_Simulation.Size = new System.Drawing.Size(254, 22);
            this.mnuCurrentItem_Simulation.Text = "置換シミュレーション(シンプル)";
            this.mnuCurrentItem_Simulation.Click += new System.EventHandler(this.mnuCurrentItem_Simulation_Click);
            // 
            // mnuCurrentItem_SimulationAdvance
            // 
            this.mnuCurrentItem_SimulationAdvance.Name = "mnuCurrentItem_SimulationAdvance";
            this.mnuCurrentItem_SimulationAdvance.Size = new System.Drawing.Size(254, 22);
            this.mnuCurrentItem_SimulationAdvance.Text = "置換シミュレーション(詳細)";
            this.mnuCurrentItem_SimulationAdvance.Click += new System.EventHandler(this.mnuCurrentItem_SimulationAdvance_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(251, 6);
            // 
            // mnuCurrentItem_RestoreBackup
            // 
            this.mnuCurrentItem_RestoreBackup.Name = "mnuCurrentItem_RestoreBackup";
            this.mnuCurrentItem_RestoreBackup.Size = new System.Drawing.Size(254, 22);
            this.mnuCurrentItem_RestoreBackup.Text = "バックアップから戻す";
            this.mnuCurrentItem_RestoreBackup.Click += new System.EventHandler(this.mnuCurrentItem_RestoreBackup_Click);
            // 
            // mnuCurrentItem_DeleteBackup
            // 
            this.mnuCurrentItem_DeleteBackup.Name = "mnuCurrentItem_DeleteBackup";
            this.mnuCurrentItem_DeleteBackup.Size = new System.Drawing.Size(254, 22);
            this.mnuCurrentItem_DeleteBackup.Text = "バックアップを消す";
            this.mnuCurrentItem_DeleteBackup.Click += new System.EventHandler(this.mnuCurrentItem_DeleteBackup_Click);
            // 
            // mnuPlanList
            // 
            this.mnuPlanList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.mnuPlanList_OpenPlan,
                        this.mnuPlanList_SavePlan,
                        this.toolStripMenuItem9,
                        this.mnuPlanList_ClearPlan,
                        this.toolStripMenuItem13,
                        this.mnuPlanList_Preset});
            this.mnuPlanList.Name = "mnuPlanList";
            this.mnuPlanList.Size = new System.Drawing.Size(221, 104);
            // 
            // mnuPlanList_OpenPlan
            // 
            this.mnuPlanList_OpenPlan.Name = "mnuPlanList_OpenPlan";
            this.mnuPlanList_OpenPlan.Size = new System.Drawing.Size(220, 22);
            this.mnuPlanList_OpenPlan.Text = "処理プランを開く";
            this.mnuPlanList_OpenPlan.Click += new System.EventHandler(this.mnuPlanList_OpenPlan_Click);
            // 
            // mnuPlanList_SavePlan
            // 
            this.mnuPlanList_SavePlan.Name = "mnuPlanList_SavePlan";
            this.mnuPlanList_SavePlan.Size = new System.Drawing.Size(220, 22);
            this.mnuPlanList_SavePlan.Text = "処理プランの保存";
            this.mnuPlanList_SavePlan.Click += new System.EventHandler(this.mnuPlanList_SavePlan_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(217, 6);
            // 
            // mnuPlanList_ClearPlan
            // 
            this.mnuPlanList_ClearPlan.Name = "mnuPlanList_ClearPlan";
            this.mnuPlanList_ClearPlan.Size = new System.Drawing.Size(220, 22);
            this.mnuPlanList_ClearPlan.Text = "処理プランをすべて削除";
            this.mnuPlanList_ClearPlan.Click += new System.EventHandler(this.mnuPlanList_ClearPlan_Click);
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.Size = new System.Drawing.Size(217, 6);
            // 
            // mnuPlanList_Preset
            // 
            this.mnuPlanList_Preset.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.mnuPlanList_Preset_Child});
            this.mnuPlanList_Preset.Name = "mnuPlanList_Preset";
            this.mnuPlanList_Preset.Size = new System.Drawing.Size(220, 22);
            this.mnuPlanList_Preset.Text = "プリセットアイテムの追加";
            // 
            // mnuPlanList_Preset_Child
            // 
            this.mnuPlanList_Preset_Child.Name = "mnuPlanList_Preset_Child";
            this.mnuPlanList_Preset_Child.Size = new System.Drawing.Size(136, 22);
            this.mnuPlanList_Preset_Child.Text = "ありません";
            this.mnuPlanList_Preset_Child.Click += new System.EventHandler(this.mnuPlanList_Preset_Child_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "xml";
            this.openFileDialog1.Filter = "処理プラン(*.xml)|*.xml|簡易処理プラン(*.pln)|*.pln";
            this.openFileDialog1.RestoreDirectory = true;
            this.openFileDialog1.ShowReadOnly = true;
            this.openFileDialog1.Title = "処理プランを開く";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "pln";
            this.saveFileDialog1.Filter = "処理プラン(*.xml)|*.xml|簡易処理プラン(*.pln)|*.pln";
            this.saveFileDialog1.RestoreDirectory = true;
            this.saveFileDialog1.Title = "処理プランの保存";
            // 
            // bwFromToCharset
            // 
            this.bwFromToCharset.WorkerReportsProgress = true;
            this.bwFromToCharset.WorkerSupportsCancellation = true;
            this.bwFromToCharset.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwFromToCharset_DoWork);
            this.bwFromToCharset.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwFromToCharset_RunWorkerCompleted);
            this.bwFromToCharset.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwFromToCharset_ProgressChanged);
            // 
            // bwSimulation
            // 
            this.bwSimulation.WorkerReportsProgress = true;
            this.bwSimulation.WorkerSupportsCancellation = true;
            this.bwSimulation.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwSimulation_DoWork);
            this.bwSimulation.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwSimulation_RunWorkerCompleted);
            this.bwSimulation.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwSimulation_ProgressChanged);
            // 
            // mnuDir
            // 
            this.mnuDir.Name = "mnuDir";
            this.mnuDir.Size = new System.Drawing.Size(61, 4);
            // 
            // bwReplace
            // 
            this.bwReplace.WorkerReportsProgress = true;
            this.bwReplace.WorkerSupportsCancellation = true;
            this.bwReplace.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwReplace_DoWork);
            this.bwReplace.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwReplace_RunWorkerCompleted);
            this.bwReplace.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwReplace_ProgressChanged);
            // 
            // bwRestoreBackup
            // 
            this.bwRestoreBackup.WorkerReportsProgress = true;
            this.bwRestoreBackup.WorkerSupportsCancellation = true;
            this.bwRestoreBackup.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwRestoreBackup_DoWork);
            this.bwRestoreBackup.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwRestoreBackup_RunWorkerCompleted);
            this.bwRestoreBackup.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwRestoreBackup_ProgressChanged);
            // 
            // bwDeleteBackup
            // 
            this.bwDeleteBackup.WorkerReportsProgress = true;
            this.bwDeleteBackup.WorkerSupportsCancellation = true;
            this.bwDeleteBackup.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwDeleteBackup_DoWork);
            this.bwDeleteBackup.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwDeleteBackup_RunWorkerCompleted);
            this.bwDeleteBackup.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwDeleteBackup_ProgressChanged);
            // 
            // bwToCRLF
            // 
            this.bwToCRLF.WorkerReportsProgress = true;
            this.bwToCRLF.WorkerSupportsCancellation = true;
            this.bwToCRLF.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwToCRLF_DoWork);
            this.bwToCRLF.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwToCRLF_RunWorkerCompleted);
            this.bwToCRLF.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwToCRLF_ProgressChanged);
            // 
            // bwDraggedSearch
            // 
            this.bwDraggedSearch.WorkerReportsProgress = true;
            this.bwDraggedSearch.WorkerSupportsCancellation = true;
            this.bwDraggedSearch.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwDraggedSearch_DoWork);
            this.bwDraggedSearch.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwDraggedSearch_RunWorkerCompleted);
            this.bwDraggedSearch.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwDraggedSearch_ProgressChanged);
            // 
            // Repl_Ace_Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(562, 536);
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Icon = (System.Drawing.Icon)(resources.GetObject("$this.Icon"));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(570, 570);
            this.Name = "Repl_Ace_Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Repl-Ace on .NET";
            this.Shown += new System.EventHandler(this.Repl_Ace_Main_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Repl_Ace_Main_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Repl_Ace_Main_KeyDown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.gbStep3.ResumeLayout(false);
            this.gbStep3.PerformLayout();
            this.gbPlan.ResumeLayout(false);
            this.gbPlan.PerformLayout();
            this.gbStep2.ResumeLayout(false);
            this.gbStep2.PerformLayout();
            this.gbStep1.ResumeLayout(false);
            this.gbStep1.PerformLayout();
            this.mnuReplace.ResumeLayout(false);
            this.mnuPattern.ResumeLayout(false);
            this.mnuFileList.ResumeLayout(false);
            this.mnuCurrentItem.ResumeLayout(false);
            this.mnuPlanList.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
