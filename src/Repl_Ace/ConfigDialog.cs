/*
 * Edits application settings in a modal, tabbed dialog. A caller assigns BasicConf, whose setter
 * copies each setting into the controls and then runs click handlers that enable or disable the
 * custom-path boxes; the caller may also supply a delegate that resets window layouts. When the
 * dialog closes with OK, ConfigDialog_FormClosing calls btnOK_Click, which checks each enabled
 * custom path on disk and either cancels the close through mForceClosing or writes the controls
 * back into the settings and calls RegulateConfig. The radio handlers and browse buttons only
 * switch which boxes are editable and fill them from folder or file pickers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace Repl_Ace
{
    public partial class ConfigDialog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.CheckBox chkBackup;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.CheckBox chkMemoryStep3;
        private System.Windows.Forms.CheckBox chkMemoryStep1;
        private System.Windows.Forms.Button btnWindowDefault;
        private System.Windows.Forms.CheckBox chkMemoryWindow;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.RadioButton rbEditorCustom;
        private System.Windows.Forms.TextBox txtEditorDefault;
        private System.Windows.Forms.RadioButton rbEditorDefault;
        private System.Windows.Forms.Button btnEditorCustomReference;
        private System.Windows.Forms.TextBox txtEditorCustom;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.GroupBox grpBackupFolder;
        private System.Windows.Forms.RadioButton rbBackupFolderCustom;
        private System.Windows.Forms.TextBox txtBackupFolderDefault;
        private System.Windows.Forms.RadioButton rbBackupFolderDefault;
        private System.Windows.Forms.Button btnBackupFolderCustomReference;
        private System.Windows.Forms.TextBox txtBackupFolderCustom;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.GroupBox grpSimulationFolder;
        private System.Windows.Forms.RadioButton rbSimulationFolderSamePlace;
        private System.Windows.Forms.RadioButton rbSimulationFolderCustom;
        private System.Windows.Forms.TextBox txtSimulationFolderDefault;
        private System.Windows.Forms.RadioButton rbSimulationFolderDefault;
        private System.Windows.Forms.Button btnSimulationFolderCustomReference;
        private System.Windows.Forms.TextBox txtSimulationFolderCustom;
        private System.Windows.Forms.GroupBox grpBOM;
        private System.Windows.Forms.RadioButton rbAddBOMIfExists;
        private System.Windows.Forms.RadioButton rbAddBOM;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbResultFolderSamePlace;
        private System.Windows.Forms.RadioButton rbResultFolderCustom;
        private System.Windows.Forms.Button btnResultFolderReference;
        private System.Windows.Forms.TextBox txtResultFolder;
        private System.Windows.Forms.RadioButton rbNotAddBOM;

        /// <summary>
        /// Checked for null in Dispose; InitializeComponent never assigns it, so that branch is
        /// skipped.
        /// </summary>
        private System.ComponentModel.Container components;
        /// <summary>
        /// Settings being edited, set through BasicConf; the OK path writes every control value
        /// back into it.
        /// </summary>
        private BasicConfig mBasicConf;
        /// <summary>
        /// Called by btnWindowDefault_Click with no null check, so it must be set before that
        /// button can be pressed.
        /// </summary>
        private ForceDefaultWindowPropertiesDelegate mForceDefaultWindowProperties;
        /// <summary>
        /// True lets the next close go through; btnOK_Click clears it when a path fails its check,
        /// and ConfigDialog_FormClosing sets it back to true after reading it.
        /// </summary>
        private bool mForceClosing;

        /// <summary>
        /// Builds the controls. If InitializeComponent throws, the half-built form is disposed
        /// before the exception is rethrown, so no window handles are left behind.
        /// </summary>
        public ConfigDialog()
        {
			try
			{
				InitializeComponent();
				// Starts true so that a close with no failed check, such as Cancel, is never
				// blocked.
				mForceClosing = true;
        	}
			catch
			{
				Dispose();
				throw;
			}
		}

        /// <summary>
        /// The finally block makes sure base.Dispose runs even if disposing the component container
        /// throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
				if (disposing) 
				{
					if (components != null) 
					{
						components.Dispose();
					}
				}
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Builds the six tabs in this order: backup, result, memory, editor, simulation, BOM. That
        /// order fixes the SelectedIndex values 0, 1, 3 and 4 that btnOK_Click uses to jump to a
        /// tab with a bad path.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigDialog));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblVersion = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.grpBackupFolder = new System.Windows.Forms.GroupBox();
            this.rbBackupFolderCustom = new System.Windows.Forms.RadioButton();
            this.txtBackupFolderDefault = new System.Windows.Forms.TextBox();
            this.rbBackupFolderDefault = new System.Windows.Forms.RadioButton();
            this.btnBackupFolderCustomReference = new System.Windows.Forms.Button();
            this.txtBackupFolderCustom = new System.Windows.Forms.TextBox();
            this.chkBackup = new System.Windows.Forms.CheckBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbResultFolderSamePlace = new System.Windows.Forms.RadioButton();
            this.rbResultFolderCustom = new System.Windows.Forms.RadioButton();
            this.btnResultFolderReference = new System.Windows.Forms.Button();
            this.txtResultFolder = new System.Windows.Forms.TextBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.chkMemoryStep3 = new System.Windows.Forms.CheckBox();
            this.chkMemoryStep1 = new System.Windows.Forms.CheckBox();
            this.btnWindowDefault = new System.Windows.Forms.Button();
            this.chkMemoryWindow = new System.Windows.Forms.CheckBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.rbEditorCustom = new System.Windows.Forms.RadioButton();
            this.txtEditorDefault = new System.Windows.Forms.TextBox();
            this.rbEditorDefault = new System.Windows.Forms.RadioButton();
            this.btnEditorCustomReference = new System.Windows.Forms.Button();
            this.txtEditorCustom = new System.Windows.Forms.TextBox();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.grpSimulationFolder = new System.Windows.Forms.GroupBox();
            this.rbSimulationFolderSamePlace = new System.Windows.Forms.RadioButton();
            this.rbSimulationFolderCustom = new System.Windows.Forms.RadioButton();
            this.txtSimulationFolderDefault = new System.Windows.Forms.TextBox();
            this.rbSimulationFolderDefault = new System.Windows.Forms.RadioButton();
            this.btnSimulationFolderCustomReference = new System.Windows.Forms.Button();
            this.txtSimulationFolderCustom = new System.Windows.Forms.TextBox();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.grpBOM = new System.Windows.Forms.GroupBox();
            this.rbNotAddBOM = new System.Windows.Forms.RadioButton();
            this.rbAddBOMIfExists = new System.Windows.Forms.RadioButton();
            this.rbAddBOM = new System.Windows.Forms.RadioButton();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.grpBackupFolder.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.grpSimulationFolder.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.grpBOM.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(327, 239);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(246, 239);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(12, 9);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(154, 12);
            this.lblVersion.TabIndex = 0;
            this.lblVersion.Text = "Repl-Ace on .NET - Ver.1.0.3";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Location = new System.Drawing.Point(14, 54);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(390, 179);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.grpBackupFolder);
            this.tabPage1.Controls.Add(this.chkBackup);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(382, 154);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "バックアップ";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // grpBackupFolder
            // 
            this.grpBackupFolder.Controls.Add(this.rbBackupFolderCustom);
            this.grpBackupFolder.Controls.Add(this.txtBackupFolderDefault);
            this.grpBackupFolder.Controls.Add(this.rbBackupFolderDefault);
            this.grpBackupFolder.Controls.Add(this.btnBackupFolderCustomReference);
            this.grpBackupFolder.Controls.Add(this.txtBackupFolderCustom);
            this.grpBackupFolder.Location = new System.Drawing.Point(6, 28);
            this.grpBackupFolder.Name = "grpBackupFolder";
            this.grpBackupFolder.Size = new System.Drawing.Size(370, 119);
            this.grpBackupFolder.TabIndex = 1;
            this.grpBackupFolder.TabStop = false;
            this.grpBackupFolder.Text = "バックアップの保存先";
            // 
            // rbBackupFolderCustom
            // 
            this.rbBackupFolderCustom.AutoSize = true;
            this.rbBackupFolderCustom.Location = new System.Drawing.Point(6, 65);
            this.rbBackupFolderCustom.Name = "rbBackupFolderCustom";
            this.rbBackupFolderCustom.Size = new System.Drawing.Size(82, 16);
            this.rbBackupFolderCustom.TabIndex = 2;
            this.rbBackupFolderCustom.Text = "指定する(&C)";
            this.rbBackupFolderCustom.UseVisualStyleBackColor = true;
            this.rbBackupFolderCustom.Click += new System.EventHandler(this.rbBackupFolderCustom_Click);
            // 
            // txtBackupFolderDefault
            // 
            this.txtBackupFolderDefault.Location = new System.Drawing.Point(6, 40);
            this.txtBackupFolderDefault.MaxLength = 0;
            this.txtBackupFolderDefault.Name = "txtBackupFolderDefault";
            this.txtBackupFolderDefault.ReadOnly = true;
            this.txtBackupFolderDefault.Size = new System.Drawing.Size(276, 19);
            this.txtBackupFolderDefault.TabIndex = 1;
            this.txtBackupFolderDefault.WordWrap = false;
            // 
            // rbBackupFolderDefault
            // 
            this.rbBackupFolderDefault.AutoSize = true;
            this.rbBackupFolderDefault.Checked = true;
            this.rbBackupFolderDefault.Location = new System.Drawing.Point(6, 18);
            this.rbBackupFolderDefault.Name = "rbBackupFolderDefault";
            this.rbBackupFolderDefault.Size = new System.Drawing.Size(83, 16);
            this.rbBackupFolderDefault.TabIndex = 0;
            this.rbBackupFolderDefault.TabStop = true;
            this.rbBackupFolderDefault.Text = "デフォルト(&D)";
            this.rbBackupFolderDefault.UseVisualStyleBackColor = true;
            this.rbBackupFolderDefault.Click += new System.EventHandler(this.rbBackupFolderDefault_Click);
            // 
            // btnBackupFolderCustomReference
            // 
            this.btnBackupFolderCustomReference.AutoSize = true;
            this.btnBackupFolderCustomReference.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnBackupFolderCustomReference.Image = ((System.Drawing.Image)(resources.GetObject("btnBackupFolderCustomReference.Image")));
            this.btnBackupFolderCustomReference.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBackupFolderCustomReference.Location = new System.Drawing.Point(288, 85);
            this.btnBackupFolderCustomReference.Name = "btnBackupFolderCustomReference";
            this.btnBackupFolderCustomReference.Size = new System.Drawing.Size(76, 23);
            this.btnBackupFolderCustomReference.TabIndex = 4;
            this.btnBackupFolderCustomReference.Text = "参照(&R)";
            this.btnBackupFolderCustomReference.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBackupFolderCustomReference.UseVisualStyleBackColor = true;
            this.btnBackupFolderCustomReference.Click += new System.EventHandler(this.btnBackupFolderCustomReference_Click);
            // 
            // txtBackupFolderCustom
            // 
            this.txtBackupFolderCustom.Location = new System.Drawing.Point(6, 87);
            this.txtBackupFolderCustom.MaxLength = 0;
            this.txtBackupFolderCustom.Name = "txtBackupFolderCustom";
            this.txtBackupFolderCustom.Size = new System.Drawing.Size(276, 19);
            this.txtBackupFolderCustom.TabIndex = 3;
            this.txtBackupFolderCustom.WordWrap = false;
            // 
            // chkBackup
            // 
            this.chkBackup.AutoSize = true;
            this.chkBackup.Checked = true;
            this.chkBackup.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBackup.Location = new System.Drawing.Point(6, 6);
            this.chkBackup.Name = "chkBackup";
            this.chkBackup.Size = new System.Drawing.Size(123, 16);
            this.chkBackup.TabIndex = 0;
            this.chkBackup.Text = "バックアップを作成(&B)";
            this.chkBackup.UseVisualStyleBackColor = true;
            this.chkBackup.Click += new System.EventHandler(this.chkBackup_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(382, 154);
            this.tabPage2.TabIndex = 5;
            this.tabPage2.Text = "処理結果";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbResultFolderSamePlace);
            this.groupBox1.Controls.Add(this.rbResultFolderCustom);
            this.groupBox1.Controls.Add(this.btnResultFolderReference);
            this.groupBox1.Controls.Add(this.txtResultFolder);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(370, 141);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "処理結果の扱い";
            // 
            // rbResultFolderSamePlace
            // 
            this.rbResultFolderSamePlace.AutoSize = true;
            this.rbResultFolderSamePlace.Checked = true;
            this.rbResultFolderSamePlace.Location = new System.Drawing.Point(6, 18);
            this.rbResultFolderSamePlace.Name = "rbResultFolderSamePlace";
            this.rbResultFolderSamePlace.Size = new System.Drawing.Size(155, 16);
            this.rbResultFolderSamePlace.TabIndex = 0;
            this.rbResultFolderSamePlace.TabStop = true;
            this.rbResultFolderSamePlace.Text = "元のファイルを上書きする(&S)";
            this.rbResultFolderSamePlace.UseVisualStyleBackColor = true;
            this.rbResultFolderSamePlace.Click += new System.EventHandler(this.rbResultFolderSamePlace_Click);
            // 
            // rbResultFolderCustom
            // 
            this.rbResultFolderCustom.AutoSize = true;
            this.rbResultFolderCustom.Location = new System.Drawing.Point(6, 40);
            this.rbResultFolderCustom.Name = "rbResultFolderCustom";
            this.rbResultFolderCustom.Size = new System.Drawing.Size(234, 16);
            this.rbResultFolderCustom.TabIndex = 1;
            this.rbResultFolderCustom.Text = "指定した場所に同名のファイルを作成する(&C)";
            this.rbResultFolderCustom.UseVisualStyleBackColor = true;
            this.rbResultFolderCustom.Click += new System.EventHandler(this.rbResultFolderCustom_Click);
            // 
            // btnResultFolderReference
            // 
            this.btnResultFolderReference.AutoSize = true;
            this.btnResultFolderReference.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnResultFolderReference.Image = ((System.Drawing.Image)(resources.GetObject("btnResultFolderReference.Image")));
            this.btnResultFolderReference.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnResultFolderReference.Location = new System.Drawing.Point(288, 60);
            this.btnResultFolderReference.Name = "btnResultFolderReference";
            this.btnResultFolderReference.Size = new System.Drawing.Size(76, 23);
            this.btnResultFolderReference.TabIndex = 3;
            this.btnResultFolderReference.Text = "参照(&R)";
            this.btnResultFolderReference.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnResultFolderReference.UseVisualStyleBackColor = true;
            this.btnResultFolderReference.Click += new System.EventHandler(this.btnResultFolderReference_Click);
            // 
            // txtResultFolder
            // 
            this.txtResultFolder.Location = new System.Drawing.Point(6, 62);
            this.txtResultFolder.MaxLength = 0;
            this.txtResultFolder.Name = "txtResultFolder";
            this.txtResultFolder.Size = new System.Drawing.Size(276, 19);
            this.txtResultFolder.TabIndex = 2;
            this.txtResultFolder.WordWrap = false;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.chkMemoryStep3);
            this.tabPage3.Controls.Add(this.chkMemoryStep1);
            this.tabPage3.Controls.Add(this.btnWindowDefault);
            this.tabPage3.Controls.Add(this.chkMemoryWindow);
            this.tabPage3.Location = new System.Drawing.Point(4, 21);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(382, 154);
            this.tabPage3.TabIndex = 1;
            this.tabPage3.Text = "終了時の記憶事項";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // chkMemoryStep3
            // 
            this.chkMemoryStep3.AutoSize = true;
            this.chkMemoryStep3.Checked = true;
            this.chkMemoryStep3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMemoryStep3.Location = new System.Drawing.Point(6, 57);
            this.chkMemoryStep3.Name = "chkMemoryStep3";
            this.chkMemoryStep3.Size = new System.Drawing.Size(259, 16);
            this.chkMemoryStep3.TabIndex = 3;
            this.chkMemoryStep3.Text = "Step 3 【置換処理の内容を設定する】 の内容(&3)";
            this.chkMemoryStep3.UseVisualStyleBackColor = true;
            // 
            // chkMemoryStep1
            // 
            this.chkMemoryStep1.AutoSize = true;
            this.chkMemoryStep1.Checked = true;
            this.chkMemoryStep1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMemoryStep1.Location = new System.Drawing.Point(6, 35);
            this.chkMemoryStep1.Name = "chkMemoryStep1";
            this.chkMemoryStep1.Size = new System.Drawing.Size(214, 16);
            this.chkMemoryStep1.TabIndex = 2;
            this.chkMemoryStep1.Text = "Step 1 【対象ファイルを探す】 の内容(&1)";
            this.chkMemoryStep1.UseVisualStyleBackColor = true;
            // 
            // btnWindowDefault
            // 
            this.btnWindowDefault.AutoSize = true;
            this.btnWindowDefault.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnWindowDefault.Location = new System.Drawing.Point(165, 6);
            this.btnWindowDefault.Name = "btnWindowDefault";
            this.btnWindowDefault.Size = new System.Drawing.Size(106, 23);
            this.btnWindowDefault.TabIndex = 1;
            this.btnWindowDefault.Text = "デフォルトに戻す(&D)";
            this.btnWindowDefault.UseVisualStyleBackColor = true;
            this.btnWindowDefault.Click += new System.EventHandler(this.btnWindowDefault_Click);
            // 
            // chkMemoryWindow
            // 
            this.chkMemoryWindow.AutoSize = true;
            this.chkMemoryWindow.Checked = true;
            this.chkMemoryWindow.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMemoryWindow.Location = new System.Drawing.Point(6, 10);
            this.chkMemoryWindow.Name = "chkMemoryWindow";
            this.chkMemoryWindow.Size = new System.Drawing.Size(153, 16);
            this.chkMemoryWindow.TabIndex = 0;
            this.chkMemoryWindow.Text = "ウィンドウの位置・大きさ(&W)";
            this.chkMemoryWindow.UseVisualStyleBackColor = true;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.rbEditorCustom);
            this.tabPage4.Controls.Add(this.txtEditorDefault);
            this.tabPage4.Controls.Add(this.rbEditorDefault);
            this.tabPage4.Controls.Add(this.btnEditorCustomReference);
            this.tabPage4.Controls.Add(this.txtEditorCustom);
            this.tabPage4.Location = new System.Drawing.Point(4, 21);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(382, 154);
            this.tabPage4.TabIndex = 2;
            this.tabPage4.Text = "既定のエディタ";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // rbEditorCustom
            // 
            this.rbEditorCustom.AutoSize = true;
            this.rbEditorCustom.Location = new System.Drawing.Point(6, 53);
            this.rbEditorCustom.Name = "rbEditorCustom";
            this.rbEditorCustom.Size = new System.Drawing.Size(82, 16);
            this.rbEditorCustom.TabIndex = 2;
            this.rbEditorCustom.Text = "指定する(&C)";
            this.rbEditorCustom.UseVisualStyleBackColor = true;
            this.rbEditorCustom.Click += new System.EventHandler(this.rbEditorCustom_Click);
            // 
            // txtEditorDefault
            // 
            this.txtEditorDefault.Location = new System.Drawing.Point(6, 28);
            this.txtEditorDefault.MaxLength = 0;
            this.txtEditorDefault.Name = "txtEditorDefault";
            this.txtEditorDefault.ReadOnly = true;
            this.txtEditorDefault.Size = new System.Drawing.Size(288, 19);
            this.txtEditorDefault.TabIndex = 1;
            this.txtEditorDefault.WordWrap = false;
            // 
            // rbEditorDefault
            // 
            this.rbEditorDefault.AutoSize = true;
            this.rbEditorDefault.Checked = true;
            this.rbEditorDefault.Location = new System.Drawing.Point(6, 6);
            this.rbEditorDefault.Name = "rbEditorDefault";
            this.rbEditorDefault.Size = new System.Drawing.Size(83, 16);
            this.rbEditorDefault.TabIndex = 0;
            this.rbEditorDefault.TabStop = true;
            this.rbEditorDefault.Text = "デフォルト(&D)";
            this.rbEditorDefault.UseVisualStyleBackColor = true;
            this.rbEditorDefault.Click += new System.EventHandler(this.rbEditorDefault_Click);
            // 
            // btnEditorCustomReference
            // 
            this.btnEditorCustomReference.AutoSize = true;
            this.btnEditorCustomReference.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnEditorCustomReference.Image = ((System.Drawing.Image)(resources.GetObject("btnEditorCustomReference.Image")));
            this.btnEditorCustomReference.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnEditorCustomReference.Location = new System.Drawing.Point(300, 73);
            this.btnEditorCustomReference.Name = "btnEditorCustomReference";
            this.btnEditorCustomReference.Size = new System.Drawing.Size(76, 23);
            this.btnEditorCustomReference.TabIndex = 4;
            this.btnEditorCustomReference.Text = "参照(&R)";
            this.btnEditorCustomReference.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnEditorCustomReference.UseVisualStyleBackColor = true;
            this.btnEditorCustomReference.Click += new System.EventHandler(this.btnEditorCustomReference_Click);
            // 
            // txtEditorCustom
            // 
            this.txtEditorCustom.Location = new System.Drawing.Point(6, 75);
            this.txtEditorCustom.MaxLength = 0;
            this.txtEditorCustom.Name = "txtEditorCustom";
            this.txtEditorCustom.Size = new System.Drawing.Size(288, 19);
            this.txtEditorCustom.TabIndex = 3;
            this.txtEditorCustom.WordWrap = false;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.grpSimulationFolder);
            this.tabPage5.Location = new System.Drawing.Point(4, 21);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(382, 154);
            this.tabPage5.TabIndex = 3;
            this.tabPage5.Text = "シミュレーション(シンプル)";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // grpSimulationFolder
            // 
            this.grpSimulationFolder.Controls.Add(this.rbSimulationFolderSamePlace);
            this.grpSimulationFolder.Controls.Add(this.rbSimulationFolderCustom);
            this.grpSimulationFolder.Controls.Add(this.txtSimulationFolderDefault);
            this.grpSimulationFolder.Controls.Add(this.rbSimulationFolderDefault);
            this.grpSimulationFolder.Controls.Add(this.btnSimulationFolderCustomReference);
            this.grpSimulationFolder.Controls.Add(this.txtSimulationFolderCustom);
            this.grpSimulationFolder.Location = new System.Drawing.Point(6, 6);
            this.grpSimulationFolder.Name = "grpSimulationFolder";
            this.grpSimulationFolder.Size = new System.Drawing.Size(370, 141);
            this.grpSimulationFolder.TabIndex = 7;
            this.grpSimulationFolder.TabStop = false;
            this.grpSimulationFolder.Text = "置換後をアプリケーションで開く際の 一時ファイルの作成場所";
            // 
            // rbSimulationFolderSamePlace
            // 
            this.rbSimulationFolderSamePlace.AutoSize = true;
            this.rbSimulationFolderSamePlace.Location = new System.Drawing.Point(6, 112);
            this.rbSimulationFolderSamePlace.Name = "rbSimulationFolderSamePlace";
            this.rbSimulationFolderSamePlace.Size = new System.Drawing.Size(149, 16);
            this.rbSimulationFolderSamePlace.TabIndex = 12;
            this.rbSimulationFolderSamePlace.Text = "対象ファイルと同じ場所(&S)";
            this.rbSimulationFolderSamePlace.UseVisualStyleBackColor = true;
            this.rbSimulationFolderSamePlace.Click += new System.EventHandler(this.rbSimulationFolderSamePlace_Click);
            // 
            // rbSimulationFolderCustom
            // 
            this.rbSimulationFolderCustom.AutoSize = true;
            this.rbSimulationFolderCustom.Location = new System.Drawing.Point(6, 65);
            this.rbSimulationFolderCustom.Name = "rbSimulationFolderCustom";
            this.rbSimulationFolderCustom.Size = new System.Drawing.Size(82, 16);
            this.rbSimulationFolderCustom.TabIndex = 9;
            this.rbSimulationFolderCustom.Text = "指定する(&C)";
            this.rbSimulationFolderCustom.UseVisualStyleBackColor = true;
            this.rbSimulationFolderCustom.Click += new System.EventHandler(this.rbSimulationFolderCustom_Click);
            // 
            // txtSimulationFolderDefault
            // 
            this.txtSimulationFolderDefault.Location = new System.Drawing.Point(6, 40);
            this.txtSimulationFolderDefault.MaxLength = 0;
            this.txtSimulationFolderDefault.Name = "txtSimulationFolderDefault";
            this.txtSimulationFolderDefault.ReadOnly = true;
            this.txtSimulationFolderDefault.Size = new System.Drawing.Size(276, 19);
            this.txtSimulationFolderDefault.TabIndex = 8;
            this.txtSimulationFolderDefault.WordWrap = false;
            // 
            // rbSimulationFolderDefault
            // 
            this.rbSimulationFolderDefault.AutoSize = true;
            this.rbSimulationFolderDefault.Checked = true;
            this.rbSimulationFolderDefault.Location = new System.Drawing.Point(6, 18);
            this.rbSimulationFolderDefault.Name = "rbSimulationFolderDefault";
            this.rbSimulationFolderDefault.Size = new System.Drawing.Size(83, 16);
            this.rbSimulationFolderDefault.TabIndex = 7;
            this.rbSimulationFolderDefault.TabStop = true;
            this.rbSimulationFolderDefault.Text = "デフォルト(&D)";
            this.rbSimulationFolderDefault.UseVisualStyleBackColor = true;
            this.rbSimulationFolderDefault.Click += new System.EventHandler(this.rbSimulationFolderDefault_Click);
            // 
            // btnSimulationFolderCustomReference
            // 
            this.btnSimulationFolderCustomReference.AutoSize = true;
            this.btnSimulationFolderCustomReference.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnSimulationFolderCustomReference.Image = ((System.Drawing.Image)(resources.GetObject("btnSimulationFolderCustomReference.Image")));
            this.btnSimulationFolderCustomReference.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSimulationFolderCustomReference.Location = new System.Drawing.Point(288, 85);
            this.btnSimulationFolderCustomReference.Name = "btnSimulationFolderCustomReference";
            this.btnSimulationFolderCustomReference.Size = new System.Drawing.Size(76, 23);
            this.btnSimulationFolderCustomReference.TabIndex = 11;
            this.btnSimulationFolderCustomReference.Text = "参照(&R)";
            this.btnSimulationFolderCustomReference.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSimulationFolderCustomReference.UseVisualStyleBackColor = true;
            this.btnSimulationFolderCustomReference.Click += new System.EventHandler(this.btnSimulationFolderCustomReference_Click);
            // 
            // txtSimulationFolderCustom
            // 
            this.txtSimulationFolderCustom.Location = new System.Drawing.Point(6, 87);
            this.txtSimulationFolderCustom.MaxLength = 0;
            this.txtSimulationFolderCustom.Name = "txtSimulationFolderCustom";
            this.txtSimulationFolderCustom.Size = new System.Drawing.Size(276, 19);
            this.txtSimulationFolderCustom.TabIndex = 10;
            this.txtSimulationFolderCustom.WordWrap = false;
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.grpBOM);
            this.tabPage6.Location = new System.Drawing.Point(4, 21);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(382, 154);
            this.tabPage6.TabIndex = 4;
            this.tabPage6.Text = "Unicode";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // grpBOM
            // 
            this.grpBOM.Controls.Add(this.rbNotAddBOM);
            this.grpBOM.Controls.Add(this.rbAddBOMIfExists);
            this.grpBOM.Controls.Add(this.rbAddBOM);
            this.grpBOM.Location = new System.Drawing.Point(6, 6);
            this.grpBOM.Name = "grpBOM";
            this.grpBOM.Size = new System.Drawing.Size(370, 141);
            this.grpBOM.TabIndex = 0;
            this.grpBOM.TabStop = false;
            this.grpBOM.Text = "Unicode系に変換した場合のByte Order Mark";
            // 
            // rbNotAddBOM
            // 
            this.rbNotAddBOM.AutoSize = true;
            this.rbNotAddBOM.Location = new System.Drawing.Point(6, 62);
            this.rbNotAddBOM.Name = "rbNotAddBOM";
            this.rbNotAddBOM.Size = new System.Drawing.Size(77, 16);
            this.rbNotAddBOM.TabIndex = 2;
            this.rbNotAddBOM.Text = "取り除く(&N)";
            this.rbNotAddBOM.UseVisualStyleBackColor = true;
            // 
            // rbAddBOMIfExists
            // 
            this.rbAddBOMIfExists.AutoSize = true;
            this.rbAddBOMIfExists.Location = new System.Drawing.Point(6, 40);
            this.rbAddBOMIfExists.Name = "rbAddBOMIfExists";
            this.rbAddBOMIfExists.Size = new System.Drawing.Size(186, 16);
            this.rbAddBOMIfExists.TabIndex = 1;
            this.rbAddBOMIfExists.Text = "変換前にあった場合のみ付ける(&E)";
            this.rbAddBOMIfExists.UseVisualStyleBackColor = true;
            // 
            // rbAddBOM
            // 
            this.rbAddBOM.AutoSize = true;
            this.rbAddBOM.Checked = true;
            this.rbAddBOM.Location = new System.Drawing.Point(6, 18);
            this.rbAddBOM.Name = "rbAddBOM";
            this.rbAddBOM.Size = new System.Drawing.Size(92, 16);
            this.rbAddBOM.TabIndex = 0;
            this.rbAddBOM.TabStop = true;
            this.rbAddBOM.Text = "必ず付ける(&A)";
            this.rbAddBOM.UseVisualStyleBackColor = true;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "exe";
            this.openFileDialog1.Filter = "エディタ(*.exe)|*.exe";
            this.openFileDialog1.RestoreDirectory = true;
            this.openFileDialog1.ShowReadOnly = true;
            this.openFileDialog1.Title = "エディタの指定";
            // 
            // ConfigDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(414, 278);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "設定";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConfigDialog_FormClosing);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.grpBackupFolder.ResumeLayout(false);
            this.grpBackupFolder.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.grpSimulationFolder.ResumeLayout(false);
            this.grpSimulationFolder.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.grpBOM.ResumeLayout(false);
            this.grpBOM.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// The value must not be null, because the setter reads its members at once.
        /// </summary>
        public BasicConfig BasicConf
        {
            get
            {
                return mBasicConf;
            }
            set
            {
                // Keeps the object so that btnOK_Click can write the edited values back into it.
                mBasicConf = value;

                chkBackup.Checked = mBasicConf.Backup;
                // Within one group, checking a radio button unchecks the others. If both the
                // default and custom flags are true, the later custom assignment wins; if both are
                // false, neither button ends up checked.
                rbBackupFolderDefault.Checked = mBasicConf.BackupFolderDefault;
                // Removing any trailing backslashes first avoids a doubled separator. For example,
                // a startup path of X:\Tools\ gives X:\Tools\Backup.
                txtBackupFolderDefault.Text = Application.StartupPath.TrimEnd(new char[] { '\\' }) + @"\Backup";
                rbBackupFolderCustom.Checked = mBasicConf.BackupFolderCustom;
                // The saved custom path is shown only when custom is selected; otherwise the box
                // starts empty.
                txtBackupFolderCustom.Text = mBasicConf.BackupFolderCustom ? mBasicConf.BackupFolder : "";
                rbResultFolderSamePlace.Checked = mBasicConf.ResultFolderSamePlace;
                rbResultFolderCustom.Checked = mBasicConf.ResultFolderCustom;
                txtResultFolder.Text = mBasicConf.ResultFolderCustom ? mBasicConf.ResultFolder : "";
                chkMemoryWindow.Checked = mBasicConf.MemoryWindow;
                chkMemoryStep1.Checked = mBasicConf.MemoryStep1;
                chkMemoryStep3.Checked = mBasicConf.MemoryStep3;
                rbEditorDefault.Checked = mBasicConf.EditorDefault;
                txtEditorDefault.Text = "notepad.exe";
                rbEditorCustom.Checked = mBasicConf.EditorCustom;
                txtEditorCustom.Text = mBasicConf.EditorCustom ? mBasicConf.Editor : "";
                rbSimulationFolderDefault.Checked = mBasicConf.SimulationFolderDefault;
                txtSimulationFolderDefault.Text = Application.StartupPath.TrimEnd(new char[] { '\\' }) + @"\Simulation";
                rbSimulationFolderCustom.Checked = mBasicConf.SimulationFolderCustom;
                txtSimulationFolderCustom.Text = mBasicConf.SimulationFolderCustom ? mBasicConf.SimulationFolder : "";
                rbSimulationFolderSamePlace.Checked = mBasicConf.SimulationFolderSamePlace;
                rbAddBOM.Checked = mBasicConf.AddBOM;
                rbAddBOMIfExists.Checked = mBasicConf.AddBOMIfExists;
                rbNotAddBOM.Checked = mBasicConf.NotAddBOM;

                // Calling the handlers directly brings the Enabled states in line with the values
                // just loaded. Each folder or editor handler reads only the Custom radio, so
                // calling the Default one covers every state of its group.
                chkBackup_Click(chkBackup, new System.EventArgs());
                rbBackupFolderDefault_Click(rbBackupFolderDefault, new System.EventArgs());
                rbResultFolderSamePlace_Click(rbResultFolderSamePlace, new System.EventArgs());
                rbEditorDefault_Click(rbEditorDefault, new System.EventArgs());
                rbSimulationFolderDefault_Click(rbSimulationFolderDefault, new System.EventArgs());
            }
        }

        public ForceDefaultWindowPropertiesDelegate ForceDefaultWindowProperties
        {
            set
            {
                mForceDefaultWindowProperties = value;
            }
        }

        //Okボタンがクリックされたとき
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // A child control reports Enabled as false while its group is disabled, so the custom
            // backup folder is checked only when backup is on and Custom is chosen.
            // Directory.Exists returns false for an empty string, so a blank custom path fails.
            if (txtBackupFolderCustom.Enabled && !Directory.Exists(txtBackupFolderCustom.Text))
            {
                MessageBox.Show("バックアップ先のフォルダ指定に誤りがあります。", Text);
                // Switches to the tab that holds the bad field so the focus call can reach it.
                tabControl1.SelectedIndex = 0;
                txtBackupFolderCustom.Focus();
                // This runs from ConfigDialog_FormClosing while btnOK's DialogResult.OK closes
                // the form; clearing the flag makes it cancel that close so the user can correct
                // the folder.
                mForceClosing = false;
            }
            else if (txtResultFolder.Enabled && !Directory.Exists(txtResultFolder.Text))
            {
                // Tab index 1 is the result tab, the second one added.
                MessageBox.Show("処理結果のフォルダ指定に誤りがあります。", Text);
                tabControl1.SelectedIndex = 1;
                txtResultFolder.Focus();
                // Only the first failing check is reported; the user fixes it and presses OK again
                // to reach the next one.
                mForceClosing = false;
            }
            else if (txtEditorCustom.Enabled && !File.Exists(txtEditorCustom.Text))
            {
                MessageBox.Show("エディタの指定に誤りがあります。", Text);
                tabControl1.SelectedIndex = 3;
                txtEditorCustom.Focus();
                mForceClosing = false;
            }
            else if (txtSimulationFolderCustom.Enabled && !Directory.Exists(txtSimulationFolderCustom.Text))
            {
                MessageBox.Show("シミュレーション用一時ファイルの作成先のフォルダ指定に誤りがあります。", Text);
                tabControl1.SelectedIndex = 4;
                txtSimulationFolderCustom.Focus();
                mForceClosing = false;
            }
            else
            {
                // Runs only when every enabled path exists. Custom texts are stored even when
                // their box is disabled, so a path typed earlier is saved along with the settings.
                mBasicConf.Backup = chkBackup.Checked;
                mBasicConf.BackupFolderDefault = rbBackupFolderDefault.Checked;
                mBasicConf.BackupFolderCustom = rbBackupFolderCustom.Checked;
                mBasicConf.BackupFolder = txtBackupFolderCustom.Text;
                mBasicConf.ResultFolderSamePlace = rbResultFolderSamePlace.Checked;
                mBasicConf.ResultFolderCustom = rbResultFolderCustom.Checked;
                mBasicConf.ResultFolder = txtResultFolder.Text;
                mBasicConf.MemoryWindow = chkMemoryWindow.Checked;
                mBasicConf.MemoryStep1 = chkMemoryStep1.Checked;
                mBasicConf.MemoryStep3 = chkMemoryStep3.Checked;
                mBasicConf.EditorDefault = rbEditorDefault.Checked;
                mBasicConf.EditorCustom = rbEditorCustom.Checked;
                mBasicConf.Editor = txtEditorCustom.Text;
                mBasicConf.SimulationFolderDefault = rbSimulationFolderDefault.Checked;
                mBasicConf.SimulationFolderCustom = rbSimulationFolderCustom.Checked;
                mBasicConf.SimulationFolder = txtSimulationFolderCustom.Text;
                mBasicConf.SimulationFolderSamePlace = rbSimulationFolderSamePlace.Checked;
                mBasicConf.AddBOM = rbAddBOM.Checked;
                mBasicConf.AddBOMIfExists = rbAddBOMIfExists.Checked;
                mBasicConf.NotAddBOM = rbNotAddBOM.Checked;

                // Called after all fields are set, so it sees the complete new set of values.
                mBasicConf.RegulateConfig();
            }
        }

        //キャンセルボタンがクリックされたとき
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
        }

        //バックアップを作成のチェックボックスがクリックされたとき
        private void chkBackup_Click(object sender, System.EventArgs e)
        {
            // Turns the whole folder group on or off, so its custom box and browse button follow
            // the checkbox as well.
            grpBackupFolder.Enabled = chkBackup.Checked;
        }

        //バックアップ作成先をデフォルトとするがクリックされたとき
        private void rbBackupFolderDefault_Click(object sender, System.EventArgs e)
        {
            // Clicking Default leaves Custom unchecked, so this disables the custom box and its
            // button.
            txtBackupFolderCustom.Enabled = rbBackupFolderCustom.Checked;
            btnBackupFolderCustomReference.Enabled = rbBackupFolderCustom.Checked;
        }

        //バックアップ作成先を指定するがクリックされたとき
        private void rbBackupFolderCustom_Click(object sender, System.EventArgs e)
        {
            txtBackupFolderCustom.Enabled = rbBackupFolderCustom.Checked;
            btnBackupFolderCustomReference.Enabled = rbBackupFolderCustom.Checked;
            // Focus moves to the path box only when Custom has just been selected.
            if (rbBackupFolderCustom.Checked)
            {
                txtBackupFolderCustom.Focus();
            }
        }

        //処理結果を元のファイルに上書きするがクリックされたとき
        private void rbResultFolderSamePlace_Click(object sender, System.EventArgs e)
        {
            // Overwriting the source file needs no folder, so the box stays disabled unless Custom
            // is checked.
            txtResultFolder.Enabled = rbResultFolderCustom.Checked;
            btnResultFolderReference.Enabled = rbResultFolderCustom.Checked;
        }

        //処理結果を指定するがクリックされたとき
        private void rbResultFolderCustom_Click(object sender, System.EventArgs e)
        {
            txtResultFolder.Enabled = rbResultFolderCustom.Checked;
            btnResultFolderReference.Enabled = rbResultFolderCustom.Checked;
            if (rbResultFolderCustom.Checked)
            {
                txtResultFolder.Focus();
            }
        }

        //エディタをデフォルトとするがクリックされたとき
        private void rbEditorDefault_Click(object sender, System.EventArgs e)
        {
            // Shares its logic with rbEditorCustom_Click; both read only rbEditorCustom.
            txtEditorCustom.Enabled = rbEditorCustom.Checked;
            btnEditorCustomReference.Enabled = rbEditorCustom.Checked;
        }

        //エディタを指定するがクリックされたとき
        private void rbEditorCustom_Click(object sender, System.EventArgs e)
        {
            txtEditorCustom.Enabled = rbEditorCustom.Checked;
            btnEditorCustomReference.Enabled = rbEditorCustom.Checked;

            if (rbEditorCustom.Checked)
            {
                txtEditorCustom.Focus();
            }
        }

        //シミュレーション用一時ファイルの作成場所をデフォルトとするがクリックされたとき
        private void rbSimulationFolderDefault_Click(object sender, System.EventArgs e)
        {
            // Default, Custom and SamePlace in this group all derive their state from the Custom
            // radio alone.
            txtSimulationFolderCustom.Enabled = rbSimulationFolderCustom.Checked;
            btnSimulationFolderCustomReference.Enabled = rbSimulationFolderCustom.Checked;
        }

        //シミュレーション用一時ファイルの作成場所を指定するがクリックされたとき
        private void rbSimulationFolderCustom_Click(object sender, System.EventArgs e)
        {
            txtSimulationFolderCustom.Enabled = rbSimulationFolderCustom.Checked;
            btnSimulationFolderCustomReference.Enabled = rbSimulationFolderCustom.Checked;

            if (rbSimulationFolderCustom.Checked)
            {
                txtSimulationFolderCustom.Focus();
            }
        }

        //シミュレーション用一時ファイルの作成場所を対象ファイルと同じ場所とするがクリックされたとき
        private void rbSimulationFolderSamePlace_Click(object sender, System.EventArgs e)
        {
            txtSimulationFolderCustom.Enabled = rbSimulationFolderCustom.Checked;
            btnSimulationFolderCustomReference.Enabled = rbSimulationFolderCustom.Checked;
        }

        //ウィンドウの位置・大きさをデフォルトに戻すボタンがクリックされたとき
        private void btnWindowDefault_Click(object sender, System.EventArgs e)
        {
            // The reset runs only after the user confirms with OK; Cancel leaves the window
            // settings as they are.
            if (MessageBox.Show("メイン画面や、選択ツールなどの子画面の位置や大きさをデフォルトに戻します。", Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.OK)
            {
                mForceDefaultWindowProperties();
            }
        }

        //バックアップ作成先(指定する)の参照ボタンがクリックされたとき
        private void btnBackupFolderCustomReference_Click(object sender, System.EventArgs e)
        {
            // Seeds the picker with the current text; the box is overwritten only when the user
            // confirms, so cancelling keeps what was typed.
            txtBackupFolderCustom.Focus();
            folderBrowserDialog1.SelectedPath = txtBackupFolderCustom.Text;
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                txtBackupFolderCustom.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// Follows the same pattern as the backup browse button, applied to the result folder.
        /// </summary>
        private void btnResultFolderReference_Click(object sender, System.EventArgs e)
        {
            txtResultFolder.Focus();
            folderBrowserDialog1.SelectedPath = txtResultFolder.Text;
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                txtResultFolder.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        //エディタ(指定する)の参照ボタンがクリックされたとき
        private void btnEditorCustomReference_Click(object sender, System.EventArgs e)
        {
            txtEditorCustom.Focus();
            // Preloads the file name so the picker opens on the current editor; the dialog's
            // filter allows only .exe files.
            openFileDialog1.FileName = txtEditorCustom.Text;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                txtEditorCustom.Text = openFileDialog1.FileName;
            }
        }

        //シミュレーション用一時ファイルの作成場所(指定する)の参照ボタンがクリックされたとき
        private void btnSimulationFolderCustomReference_Click(object sender, System.EventArgs e)
        {
            txtSimulationFolderCustom.Focus();
            // Uses the same folder picker instance as the other browse buttons, so its last chosen
            // path is replaced here by the current text.
            folderBrowserDialog1.SelectedPath = txtSimulationFolderCustom.Text;
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                txtSimulationFolderCustom.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        //ダイアログが閉じられたとき
        private void ConfigDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is cancelled only when an OK-click validation failed and cleared
            // mForceClosing; the flag is then reset to true, so the next close attempt, whether
            // OK, Cancel or the title bar, goes through unless validation fails again.
            // OK is checked here, as the form closes: Mono raises FormClosing before the button's
            // Click, so a check in Click would come too late to keep the form open.
            if (DialogResult == DialogResult.OK)
            {
                // Any close without OK, including Cancel or the title bar, skips both the checks
                // and the write-back, so the settings keep their loaded values.
                btnOK_Click(btnOK, e);
            }
            e.Cancel = !mForceClosing;
            mForceClosing = true;
        }
    }
}
