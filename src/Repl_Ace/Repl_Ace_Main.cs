/*
 * Declares the main window of a Windows Forms application as a partial Form class. It holds fields
 * for the controls, context menus, file dialogs and background workers, along with configuration
 * objects, helper dialog instances, string-keyed history tables and a raw IMultiLanguage2 pointer.
 * The constructor first builds the controls with InitializeComponent and then calls
 * ReadBasicConfig, disposing the form if either step throws. DisposeComponents releases the
 * components container on its own, apart from the constructor's failure path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Repl_Ace
{
    public unsafe partial class Repl_Ace_Main : Form
    {
        private FolderBrowserDialog folderBrowserDialog1;
        /// <summary>
        /// Each BackgroundWorker field is a separate instance, so different operations can run in
        /// the background side by side. A single worker cannot be started again while its IsBusy is
        /// true, because RunWorkerAsync throws InvalidOperationException in that case.
        /// </summary>
        private BackgroundWorker bwSearch;
        private TableLayoutPanel tableLayoutPanel1;
        private GroupBox gbStep2;
        /// <summary>
        /// The file list's columns are the colFL fields: name, size, extension, place, date, source
        /// and target charset, and source and target line endings.
        /// </summary>
        private ListView lstFileList;
        private ColumnHeader colFLName;
        private ColumnHeader colFLSize;
        private ColumnHeader colFLExt;
        private ColumnHeader colFLPlace;
        private ColumnHeader colFLDate;
        private Label lblFileList;
        private GroupBox gbStep1;
        private Button btnSearch;
        private Label lblFilePattern;
        private TextBox txtFilePattern;
        private CheckBox chkSubFolder;
        private Button btnReference;
        private TextBox txtDir;
        private ColumnHeader colFLCharsetFrom;
        private BackgroundWorker bwCharset;
        private CheckBox chkCharset;
        private LinkLabel lnkFileListOther;
        private ContextMenuStrip mnuFileList;
        private LinkLabel lnkFileListUncheck;
        private LinkLabel lnkFileListCheck;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem mnuFileList_DefaultCharset;
        private ColumnHeader colFLCharSetTo;
        private ToolStripMenuItem mnuFileList_Selected;
        private ToolStripMenuItem mnuFileList_Selected_Charset;
        private ToolStripMenuItem mnuFileList_Selected_FromCharset;
        private ToolStripMenuItem mnuFileList_Selected_ToCharset;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem mnuFileList_Selected_CnvCharset;
        private BackgroundWorker bwCnvCharset;
        private BackgroundWorker bwFromCharset;
        private BackgroundWorker bwToCharset;
        private GroupBox gbStep3;
        private LinkLabel lnkPlanListCheck;
        private LinkLabel lnkPlanListUncheck;
        private LinkLabel lnkPlanListOther;
        /// <summary>
        /// The plan list's columns are the colPL fields. They mirror the plan editor's inputs,
        /// txtPattern, txtReplace, txtComment and the Regex, MultiLine, ICase and LFIsChar check
        /// boxes.
        /// </summary>
        private ListView lstPlanList;
        private ColumnHeader colPLSeq;
        private ColumnHeader colPLPattern;
        private ColumnHeader colPLReplace;
        private ColumnHeader colPLRegex;
        private ColumnHeader colPLMultiLine;
        private ColumnHeader colPLICase;
        private ColumnHeader colPLLFIsChar;
        private Label lblPlanFileName;
        private Button btnExecute;
        private ContextMenuStrip mnuCurrentItem;
        private ToolStripMenuItem mnuCurrentItem_Charset;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem mnuCurrentItem_FromCharset;
        private ToolStripMenuItem mnuCurrentItem_ToCharset;
        private ToolStripSeparator toolStripMenuItem10;
        private ToolStripMenuItem mnuCurrentItem_CnvCharset;
        private ToolStripMenuItem mnuFileList_Selected_CnvCharsetForce;
        private ToolStripMenuItem mnuFileList_Selected_CnvCharsetNormal;
        private ToolStripMenuItem mnuCurrentItem_CnvCharsetNormal;
        private ToolStripMenuItem mnuCurrentItem_CnvCharsetForce;
        private ToolStripMenuItem mnuCurrentItem_Editor;
        private ToolStripMenuItem mnuCurrentItem_Application;
        private ToolStripSeparator toolStripMenuItem2;
        private Button btnPlanUp;
        private Button btnPlanDown;
        private Button btnPlanDelete;
        private GroupBox gbPlan;
        private TextBox txtPattern;
        private Label lblPattern;
        private TextBox txtReplace;
        private Label lblReplace;
        private CheckBox chkLFIsChar;
        private CheckBox chkICase;
        private CheckBox chkMultiLine;
        private CheckBox chkRegex;
        private Button btnPlanAdd;
        private Button btnPlanUpdate;
        private ToolStripMenuItem mnuCurrentItem_SelectionToPattern;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem mnuCurrentItem_SelectionToReplace;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripMenuItem mnuCurrentItem_Simulation;
        private TextBox txtComment;
        private Label lblComment;
        private ColumnHeader colPLComment;
        private ToolStripMenuItem mnuCurrentItem_SimulationAdvance;
        private ToolStripSeparator toolStripMenuItem7;
        private ToolStripMenuItem mnuCurrentItem_RestoreBackup;
        private ToolStripMenuItem mnuCurrentItem_DeleteBackup;
        private ToolStripSeparator toolStripMenuItem8;
        private ToolStripMenuItem mnuFileList_Selected_RestoreBackup;
        private ToolStripMenuItem mnuFileList_Selected_DeleteBackup;
        private ContextMenuStrip mnuPlanList;
        private ToolStripMenuItem mnuPlanList_OpenPlan;
        private ToolStripMenuItem mnuPlanList_SavePlan;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private ContextMenuStrip mnuPattern;
        private ToolStripMenuItem mnuPattern_Zoom;
        private ToolStripMenuItem mnuPattern_MultiLine;
        private ContextMenuStrip mnuReplace;
        private ToolStripMenuItem mnuReplace_Zoom;
        private ToolStripMenuItem mnuReplace_MultiLine;
        private Button btnReplace;
        private Button btnPattern;
        private ToolStripMenuItem mnuFileList_Selected_FromToCharset;
        private BackgroundWorker bwFromToCharset;
        private ToolStripMenuItem mnuCurrentItem_FromToCharset;
        private ToolTip toolTip1;
        private BackgroundWorker bwSimulation;
        private ContextMenuStrip mnuDir;
        private Label lblDir;
        private Button btnDirHistory;
        private BackgroundWorker bwReplace;
        private CheckBox chkForce;
        private ToolStripSeparator toolStripMenuItem9;
        private ToolStripMenuItem mnuPlanList_ClearPlan;
        private ColumnHeader colFLCRLFFrom;
        private ColumnHeader colFLCRLFTo;
        private BackgroundWorker bwRestoreBackup;
        private BackgroundWorker bwDeleteBackup;
        private BackgroundWorker bwToCRLF;
        private ToolStripSeparator toolStripMenuItem11;
        private ToolStripMenuItem mnuFileList_Selected_ToCRLF;
        private ToolStripMenuItem mnuFileList_Selected_ToCRLF_CRLF;
        private ToolStripMenuItem mnuFileList_Selected_ToCRLF_CR;
        private ToolStripMenuItem mnuFileList_Selected_ToCRLF_LF;
        private ToolStripSeparator toolStripMenuItem12;
        private ToolStripMenuItem mnuFileList_Selected_ToCRLF_Original;
        private ToolStripSeparator toolStripMenuItem18;
        private ToolStripMenuItem mnuCurrentItem_ToCRLF;
        private ToolStripMenuItem mnuCurrentItem_ToCRLF_CRLF;
        private ToolStripMenuItem mnuCurrentItem_ToCRLF_CR;
        private ToolStripMenuItem mnuCurrentItem_ToCRLF_LF;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mnuCurrentItem_ToCRLF_Original;
        private BackgroundWorker bwDraggedSearch;
        private ToolStripMenuItem mnuFileList_DefaultCRLF;
        private ToolStripMenuItem mnuFileList_DefaultCRLF_CRLF;
        private ToolStripMenuItem mnuFileList_DefaultCRLF_CR;
        private ToolStripMenuItem mnuFileList_DefaultCRLF_LF;
        private Button btnConfig;
        private ToolStripSeparator toolStripMenuItem13;
        private ToolStripMenuItem mnuPlanList_Preset;
        private ToolStripMenuItem mnuPlanList_Preset_Child;

        private IContainer components;

        /// <summary>
        /// A raw pointer field needs an unsafe context, which is why the class is declared unsafe.
        /// Reading or writing through this pointer has to happen inside unsafe code as well.
        /// </summary>
        private IMultiLanguage2* mIML2;

        /// <summary>
        /// Configuration objects, held in fields so that any method of the form can reach them.
        /// </summary>
        private BasicConfig mBasicConf;

        private TemporarySetting mTempSet;

        private CharsetConfig mCharsetConf;

        private FolderConfig mFolderConf;

        /// <summary>
        /// Helper dialog instances are kept in fields so the same instance can be reused. Each
        /// dialog type is paired by name with a config field declared below it, for example mMD
        /// with mMDConf and mZD with mZDConf.
        /// </summary>
        private WaitDialog mWD;

        private WaitDialogAdvance mWDA;

        private SelectionDialog mSelD;

        private ZoomDialog mZD;

        private MultiLineDialog mMD;

        private SimulationDialog mSimD;

        private SimulationDialogAdvance mSimDA;

        private ResultDialog mRD;

        private MultiLineDialogConfig mMDConf;

        private ResultDialogConfig mRDConf;

        private SelectionDialogConfig mSelDConf;

        private SimulationDialogConfig mSimDConf;

        private SimulationDialogAdvanceConfig mSimDAConf;

        private ZoomDialogConfig mZDConf;

        /// <summary>
        /// Each history table is keyed by string, so a given key appears at most once. Storing the
        /// same key again either replaces its value or throws, depending on whether the indexer or
        /// Add is used.
        /// </summary>
        private Dictionary<string, string> mDirHistory;

        private Dictionary<string, string> mFilePatternHistory;

        private Dictionary<string, string> mPatternHistory;

        private Dictionary<string, string> mReplaceHistory;

        private Dictionary<string, string> mCommentHistory;

        private string[] mArgs;

        public Repl_Ace_Main()
        {
            // This flag is set to true only after both setup calls return. If either call throws,
            // the finally block still sees false.
            bool initialized = false;
            try
            {
                // Controls are built first, so ReadBasicConfig runs only once the control fields
                // have been created.
                this.InitializeComponent();
                this.ReadBasicConfig();
                initialized = true;
            }
            finally
            {
                // The exception is not caught here, so it still reaches the caller. This block
                // only makes sure the partly built form is disposed before the exception leaves
                // the constructor.
                if (!initialized)
                {
                    // This calls the inherited Form disposal with disposing set to true, which
                    // releases the window handle and any child controls that were already created.
                    base.Dispose(true);
                }
            }
        }

        private void DisposeComponents()
        {
            // The container can be null when nothing has assigned it, and this check avoids a
            // NullReferenceException in that case. For the standard Container class, Dispose also
            // disposes each component it holds.
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }
    }
}
