/*
 * Loads and saves the main form's settings and remembered state, and handles the form's list, text
 * box and menu events. ReadBasicConfig creates every settings object and history, fills them from
 * Key=Value files beside the program, builds the charset and preset menus, and through
 * ReadMemories restores the remembered windows, the Step 1 and Step 3 fields and the plan list.
 * Closing runs the reverse through WriteBasicConfig and WriteMemories. The history dictionaries
 * are shared: searches add entries, and PrepareHistories reorders them and refreshes the menu and
 * auto-complete lists. Each modal dialog receives its settings object and hands it back afterwards
 * for saving.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Repl_Ace
{
    public partial class Repl_Ace_Main : Form
    {
        // デフォルトに戻された後なら、終了時にメイン画面の位置や大きさを記憶しない
        private bool mWindowDefault;
        /// <summary>
        /// Write-only: stores the command-line arguments, which the Shown handler sends to the
        /// dragged-files search when there is at least one.
        /// </summary>
        public string[] Arguments {
            set { mArgs = value; }
        }
        /// <summary>
        /// Setting this swaps the object the form saves on close; ReadBasicConfig replaces whatever
        /// is here with a fresh object.
        /// </summary>
        public BasicConfig BasicConf {
            get { return mBasicConf; }
            set { mBasicConf = value; }
        }
        /// <summary>
        /// Puts the main window back to a centre-screen start and its normal-state bounds, and
        /// drops the dialogs' remembered places by giving each a fresh settings object; the flag
        /// set below keeps WriteMemories from saving the main window afterwards.
        /// </summary>
        public void ForceDefaultWindowProperties()
        {
            // Layout is suspended on the panels, the menu and the form so the size, place and
            // settings changes below are laid out once at the resume calls, which run in the same
            // order.
            this.tableLayoutPanel1.SuspendLayout();
            this.gbStep2.SuspendLayout();
            this.gbStep1.SuspendLayout();
            this.mnuFileList.SuspendLayout();
            this.SuspendLayout();

            this.StartPosition = FormStartPosition.CenterScreen;
            // RestoreBounds is the bounds the form has when neither maximized nor minimized, so a
            // maximized window gets its normal size and place back.
            this.Size = this.RestoreBounds.Size;
            this.Location = this.RestoreBounds.Location;

            // Fresh objects replace whatever the dialogs handed back this session, so those
            // gathered places and sizes are not what WriteMemories saves.
            this.mMDConf = new MultiLineDialogConfig();
            this.mRDConf = new ResultDialogConfig();
            this.mSelDConf = new SelectionDialogConfig();
            this.mSimDConf = new SimulationDialogConfig();
            this.mSimDAConf = new SimulationDialogAdvanceConfig();
            this.mZDConf = new ZoomDialogConfig();
            // 終了時にはメイン画面の位置や大きさを記憶しない
            this.mWindowDefault = true;

            this.tableLayoutPanel1.ResumeLayout();
            this.gbStep2.ResumeLayout();
            this.gbStep1.ResumeLayout();
            this.mnuFileList.ResumeLayout();
            this.ResumeLayout();
        }
        /// <summary>
        /// Creates the settings the form uses and reads basic.cfg, charset.cfg and folder.cfg
        /// beside the program. A missing file or key keeps the default.
        /// </summary>
        private unsafe void ReadBasicConfig()
        {
            Dictionary<string, string> lh_Conf;

            // Every settings object and history is recreated before any file is read, so keys
            // missing from a file leave the constructor defaults and the histories start empty
            // until ReadMemories fills them.
            this.mBasicConf = new BasicConfig();
            this.mCharsetConf = new CharsetConfig();
            this.mFolderConf = new FolderConfig();
            this.mTempSet = new TemporarySetting();
            this.mMDConf = new MultiLineDialogConfig();
            this.mRDConf = new ResultDialogConfig();
            this.mSelDConf = new SelectionDialogConfig();
            this.mSimDConf = new SimulationDialogConfig();
            this.mSimDAConf = new SimulationDialogAdvanceConfig();
            this.mZDConf = new ZoomDialogConfig();
            this.mDirHistory = new Dictionary<string, string>();
            this.mFilePatternHistory = new Dictionary<string, string>();
            this.mPatternHistory = new Dictionary<string, string>();
            this.mReplaceHistory = new Dictionary<string, string>();
            this.mCommentHistory = new Dictionary<string, string>();
            // 文字セット判定(Dispose で解放する)
            this.mIML2 = (IMultiLanguage2*)Marshal.AllocHGlobal(sizeof(IMultiLanguage2));

            // 基本設定
            lh_Conf = ReadConfigFile("basic.cfg");
            // Each setting passes its current value as the fallback: a missing key or an
            // unparsable value such as Backup=yes keeps the default, while Backup=true or
            // Backup=True replaces it.
            mBasicConf.Backup = ConfigBool(lh_Conf, "Backup", mBasicConf.Backup);
            mBasicConf.BackupFolderDefault = ConfigBool(lh_Conf, "BackupFolderDefault", mBasicConf.BackupFolderDefault);
            mBasicConf.BackupFolderCustom = ConfigBool(lh_Conf, "BackupFolderCustom", mBasicConf.BackupFolderCustom);
            mBasicConf.ResultFolderSamePlace = ConfigBool(lh_Conf, "ResultFolderSamePlace", mBasicConf.ResultFolderSamePlace);
            mBasicConf.ResultFolderCustom = ConfigBool(lh_Conf, "ResultFolderCustom", mBasicConf.ResultFolderCustom);
            mBasicConf.MemoryWindow = ConfigBool(lh_Conf, "MemoryWindow", mBasicConf.MemoryWindow);
            mBasicConf.MemoryStep1 = ConfigBool(lh_Conf, "MemoryStep1", mBasicConf.MemoryStep1);
            mBasicConf.MemoryStep3 = ConfigBool(lh_Conf, "MemoryStep3", mBasicConf.MemoryStep3);
            mBasicConf.EditorDefault = ConfigBool(lh_Conf, "EditorDefault", mBasicConf.EditorDefault);
            mBasicConf.EditorCustom = ConfigBool(lh_Conf, "EditorCustom", mBasicConf.EditorCustom);
            mBasicConf.SimulationFolderDefault = ConfigBool(lh_Conf, "SimulationFolderDefault", mBasicConf.SimulationFolderDefault);
            mBasicConf.SimulationFolderCustom = ConfigBool(lh_Conf, "SimulationFolderCustom", mBasicConf.SimulationFolderCustom);
            mBasicConf.SimulationFolderSamePlace = ConfigBool(lh_Conf, "SimulationFolderSamePlace", mBasicConf.SimulationFolderSamePlace);
            mBasicConf.AddBOM = ConfigBool(lh_Conf, "AddBOM", mBasicConf.AddBOM);
            mBasicConf.AddBOMIfExists = ConfigBool(lh_Conf, "AddBOMIfExists", mBasicConf.AddBOMIfExists);
            mBasicConf.NotAddBOM = ConfigBool(lh_Conf, "NotAddBOM", mBasicConf.NotAddBOM);
            // String settings take the rest of the line as it stands, so a key followed by nothing
            // after '=' replaces the default with an empty string.
            mBasicConf.BackupFolder = ConfigString(lh_Conf, "BackupFolder", mBasicConf.BackupFolder);
            mBasicConf.ResultFolder = ConfigString(lh_Conf, "ResultFolder", mBasicConf.ResultFolder);
            mBasicConf.Editor = ConfigString(lh_Conf, "Editor", mBasicConf.Editor);
            mBasicConf.SimulationFolder = ConfigString(lh_Conf, "SimulationFolder", mBasicConf.SimulationFolder);

            // 文字セット設定
            lh_Conf = ReadConfigFile("charset.cfg");
            // PrepareCharsetMenu, which runs below, checks the menu items against these two
            // values, so they must be read first.
            mCharsetConf.DefaultCodePage = ConfigInt(lh_Conf, "DefaultCodePage", mCharsetConf.DefaultCodePage);
            mCharsetConf.DefaultCRLF = ConfigInt(lh_Conf, "DefaultCRLF", mCharsetConf.DefaultCRLF);

            // フォルダ設定
            lh_Conf = ReadConfigFile("folder.cfg");
            mFolderConf.ResultTSVFolder = ConfigString(lh_Conf, "ResultTSVFolder", mFolderConf.ResultTSVFolder);
            mFolderConf.LastPlanFolder = ConfigString(lh_Conf, "LastPlanFolder", mFolderConf.LastPlanFolder);

            // These run only after the three files are read: the charset menu marks the default
            // code page and line ending just loaded, and ReadMemories depends on the Memory flags
            // from basic.cfg.
            PrepareCharsetMenu();
            PreparePresetMenu();
            ReadMemories();
        }
        /// <summary>
        /// Writes basic.cfg, charset.cfg and folder.cfg, and shows the message of each that
        /// fails.
        /// </summary>
        private void WriteBasicConfig()
        {
            string ls_ErrMsg;

            ls_ErrMsg = "";
            // The same message variable is passed to all three writes; each failed write shows
            // whatever message its WriteConfig left there.
            if (!mBasicConf.WriteConfig(ref ls_ErrMsg)) {
                MessageBox.Show(ls_ErrMsg, this.Text);
            }
            if (!mCharsetConf.WriteConfig(ref ls_ErrMsg)) {
                MessageBox.Show(ls_ErrMsg, this.Text);
            }
            if (!mFolderConf.WriteConfig(ref ls_ErrMsg)) {
                MessageBox.Show(ls_ErrMsg, this.Text);
            }
            // Remembered state is written after the basic settings, under the Memory flags as they
            // stand at closing.
            WriteMemories();
        }
        /// <summary>
        /// Restores what 終了時の記憶事項 remembers, each when its option is on: the places of
        /// the main window and the dialogs (window.cfg), Step 1 (step1.cfg) and Step 3 (step3.cfg,
        /// its plan in step3.xml).
        /// </summary>
        private void ReadMemories()
        {
            Dictionary<string, string> lh_Conf;
            ChildDialogConfig li_Main;
            ListViewItem[] lia_Plans;
            string ls_ErrMsg;
            string ls_Plan;

            // Each block reads its file only when its Memory flag is on, so turning a flag off
            // leaves the old file unread rather than deleted.
            if (mBasicConf.MemoryWindow) {
                lh_Conf = ReadConfigFile("window.cfg");
                // The main window's place goes through a temporary dialog-settings object and is
                // applied to the form only when Main.Width is in the file.
                li_Main = new ChildDialogConfig();
                if (ReadDialogConfig(lh_Conf, "Main", li_Main)) {
                    li_Main.LoadDialogConfig(this);
                }
                if (ReadDialogConfig(lh_Conf, "MultiLineDialog", mMDConf)) {
                    // A dialog's extra keys are read only when its Width key was found, matching
                    // WriteMemories, which writes them only together with the size and place.
                    mMDConf.CRLF = ConfigInt(lh_Conf, "MultiLineDialog.CRLF", mMDConf.CRLF);
                    mMDConf.Quot = ConfigBool(lh_Conf, "MultiLineDialog.Quot", mMDConf.Quot);
                }
                if (ReadDialogConfig(lh_Conf, "ResultDialog", mRDConf)) {
                    mRDConf.Tab = ConfigInt(lh_Conf, "ResultDialog.Tab", mRDConf.Tab);
                }
                if (ReadDialogConfig(lh_Conf, "SelectionDialog", mSelDConf)) {
                    mSelDConf.Quot = ConfigBool(lh_Conf, "SelectionDialog.Quot", mSelDConf.Quot);
                }
                ReadSimulationConfig(lh_Conf, "SimulationDialog", mSimDConf);
                ReadSimulationConfig(lh_Conf, "SimulationDialogAdvance", mSimDAConf);
                // The font is parsed with the invariant-culture converter, the same one
                // WriteMemories uses, so the saved font string reads back under other regional
                // settings.
                if (ReadDialogConfig(lh_Conf, "ZoomDialog", mZDConf) && lh_Conf.ContainsKey("ZoomDialog.ContentFont")) {
                    mZDConf.ContentFont = (Font)new FontConverter().ConvertFromInvariantString(lh_Conf["ZoomDialog.ContentFont"]);
                }
            }
            if (mBasicConf.MemoryStep1) {
                lh_Conf = ReadConfigFile("step1.cfg");
                // Each field keeps what it already holds when its key is missing.
                this.txtDir.Text = ConfigString(lh_Conf, "Dir", this.txtDir.Text);
                this.txtFilePattern.Text = ConfigString(lh_Conf, "FilePattern", this.txtFilePattern.Text);
                this.chkSubFolder.Checked = ConfigBool(lh_Conf, "SubFolder", this.chkSubFolder.Checked);
                this.chkCharset.Checked = ConfigBool(lh_Conf, "Charset", this.chkCharset.Checked);
                // History entries are appended to the dictionaries ReadBasicConfig just created
                // empty.
                ReadHistory(lh_Conf, "DirHistory", this.mDirHistory);
                ReadHistory(lh_Conf, "FilePatternHistory", this.mFilePatternHistory);
            }
            if (mBasicConf.MemoryStep3) {
                lh_Conf = ReadConfigFile("step3.cfg");
                this.txtPattern.Text = ConfigString(lh_Conf, "Pattern", this.txtPattern.Text);
                this.txtReplace.Text = ConfigString(lh_Conf, "Replace", this.txtReplace.Text);
                this.txtComment.Text = ConfigString(lh_Conf, "Comment", this.txtComment.Text);
                this.chkICase.Checked = ConfigBool(lh_Conf, "ICase", this.chkICase.Checked);
                this.chkRegex.Checked = ConfigBool(lh_Conf, "Regex", this.chkRegex.Checked);
                this.chkMultiLine.Checked = ConfigBool(lh_Conf, "MultiLine", this.chkMultiLine.Checked);
                this.chkLFIsChar.Checked = ConfigBool(lh_Conf, "LFIsChar", this.chkLFIsChar.Checked);
                this.chkForce.Checked = ConfigBool(lh_Conf, "Force", this.chkForce.Checked);
                ReadHistory(lh_Conf, "PatternHistory", this.mPatternHistory);
                ReadHistory(lh_Conf, "ReplaceHistory", this.mReplaceHistory);
                ReadHistory(lh_Conf, "CommentHistory", this.mCommentHistory);
                // The plan list is stored as XML beside the program; its rows are added after any
                // the list already has.
                ls_Plan = Application.StartupPath.TrimEnd(new char[] { '\\' }) + "\\step3.xml";
                if (File.Exists(ls_Plan)) {
                    if (ReplAceUtility.LoadPlan(ls_Plan, out lia_Plans, out ls_ErrMsg)) {
                        this.lstPlanList.Items.AddRange(lia_Plans);
                    }
                    else {
                        // A plan file that fails to load is reported, leaves the list as it was
                        // and does not stop the start-up.
                        MessageBox.Show("処理プランを開けません。\n\n" + ls_Plan + "\n\n" + ls_ErrMsg, this.Text);
                    }
                }
            }
            // Runs even when both Memory flags are off, so the history menu and auto-complete
            // lists are rebuilt every time, empty when nothing was read.
            PrepareHistories();
        }
        /// <summary>
        /// Writes what 終了時の記憶事項 remembers, each when its option is on. A dialog whose
        /// settings are the defaults is not written, nor the main window after デフォルトに戻す.
        /// </summary>
        private void WriteMemories()
        {
            List<string> lsl_Lines;
            ChildDialogConfig li_Main;
            string ls_ErrMsg;
            string ls_Plan;

            if (mBasicConf.MemoryWindow) {
                // window.cfg is rewritten in full from this list, so a dialog that adds no lines
                // loses its earlier entry.
                lsl_Lines = new List<string>();
                // After ForceDefaultWindowProperties no Main keys are written, so at the next
                // start ReadMemories finds no Main.Width and the form keeps its own place.
                if (!this.mWindowDefault) {
                    li_Main = new ChildDialogConfig();
                    li_Main.SaveDialogConfig(this);
                    WriteDialogConfig(lsl_Lines, "Main", li_Main);
                }
                if (WriteDialogConfig(lsl_Lines, "MultiLineDialog", mMDConf)) {
                    lsl_Lines.Add("MultiLineDialog.CRLF=" + mMDConf.CRLF);
                    lsl_Lines.Add("MultiLineDialog.Quot=" + mMDConf.Quot);
                }
                if (WriteDialogConfig(lsl_Lines, "ResultDialog", mRDConf)) {
                    lsl_Lines.Add("ResultDialog.Tab=" + mRDConf.Tab);
                }
                if (WriteDialogConfig(lsl_Lines, "SelectionDialog", mSelDConf)) {
                    lsl_Lines.Add("SelectionDialog.Quot=" + mSelDConf.Quot);
                }
                WriteSimulationConfig(lsl_Lines, "SimulationDialog", mSimDConf);
                WriteSimulationConfig(lsl_Lines, "SimulationDialogAdvance", mSimDAConf);
                if (WriteDialogConfig(lsl_Lines, "ZoomDialog", mZDConf) && mZDConf.ContentFont != null) {
                    lsl_Lines.Add("ZoomDialog.ContentFont=" + new FontConverter().ConvertToInvariantString(mZDConf.ContentFont));
                }
                // The file is written even when the list is empty, which clears every remembered
                // place.
                WriteConfigFile("window.cfg", lsl_Lines);
            }
            if (mBasicConf.MemoryStep1) {
                lsl_Lines = new List<string>();
                // Flags are written with bool.ToString, giving True or False, which ConfigBool
                // parses back.
                lsl_Lines.Add("Dir=" + this.txtDir.Text);
                lsl_Lines.Add("FilePattern=" + this.txtFilePattern.Text);
                lsl_Lines.Add("SubFolder=" + this.chkSubFolder.Checked);
                lsl_Lines.Add("Charset=" + this.chkCharset.Checked);
                WriteHistory(lsl_Lines, "DirHistory", this.mDirHistory);
                WriteHistory(lsl_Lines, "FilePatternHistory", this.mFilePatternHistory);
                WriteConfigFile("step1.cfg", lsl_Lines);
            }
            if (mBasicConf.MemoryStep3) {
                lsl_Lines = new List<string>();
                lsl_Lines.Add("Pattern=" + this.txtPattern.Text);
                lsl_Lines.Add("Replace=" + this.txtReplace.Text);
                lsl_Lines.Add("Comment=" + this.txtComment.Text);
                lsl_Lines.Add("ICase=" + this.chkICase.Checked);
                lsl_Lines.Add("Regex=" + this.chkRegex.Checked);
                lsl_Lines.Add("MultiLine=" + this.chkMultiLine.Checked);
                lsl_Lines.Add("LFIsChar=" + this.chkLFIsChar.Checked);
                lsl_Lines.Add("Force=" + this.chkForce.Checked);
                WriteHistory(lsl_Lines, "PatternHistory", this.mPatternHistory);
                WriteHistory(lsl_Lines, "ReplaceHistory", this.mReplaceHistory);
                WriteHistory(lsl_Lines, "CommentHistory", this.mCommentHistory);
                WriteConfigFile("step3.cfg", lsl_Lines);
                ls_Plan = Application.StartupPath.TrimEnd(new char[] { '\\' }) + "\\step3.xml";
                // SavePlan is called on every close while MemoryStep3 is on, whatever the list
                // holds.
                if (!ReplAceUtility.SavePlan(ls_Plan, this.lstPlanList, out ls_ErrMsg)) {
                    MessageBox.Show("処理プランを保存できません。\n\n" + ls_Plan + "\n\n" + ls_ErrMsg, this.Text);
                }
            }
        }
        // Size, place and state of a dialog, when its settings exist (not the defaults).
        private static bool WriteDialogConfig(List<string> pLines, string pName, ChildDialogConfig pConf)
        {
            // A false return also tells the callers to skip the dialog's extra keys, so a dialog's
            // lines are written all together or not at all.
            if (!pConf.ExistsConfig) {
                return false;
            }
            // Example: for ZoomDialog with width 640 this adds ZoomDialog.Width=640, followed by
            // Height, Left, Top and the two state flags.
            pLines.Add(pName + ".Width=" + pConf.Width);
            pLines.Add(pName + ".Height=" + pConf.Height);
            pLines.Add(pName + ".Left=" + pConf.Left);
            pLines.Add(pName + ".Top=" + pConf.Top);
            pLines.Add(pName + ".Maximized=" + pConf.Maximized);
            pLines.Add(pName + ".Minimized=" + pConf.Minimized);
            return true;
        }
        private static bool ReadDialogConfig(Dictionary<string, string> pConf, string pName, ChildDialogConfig pDialog)
        {
            // Width decides whether the dialog counts as saved; once it is present, each other key
            // that is missing or unparsable keeps the object's current value.
            if (!pConf.ContainsKey(pName + ".Width")) {
                return false;
            }
            pDialog.Width = ConfigInt(pConf, pName + ".Width", pDialog.Width);
            pDialog.Height = ConfigInt(pConf, pName + ".Height", pDialog.Height);
            pDialog.Left = ConfigInt(pConf, pName + ".Left", pDialog.Left);
            pDialog.Top = ConfigInt(pConf, pName + ".Top", pDialog.Top);
            pDialog.Maximized = ConfigBool(pConf, pName + ".Maximized", pDialog.Maximized);
            pDialog.Minimized = ConfigBool(pConf, pName + ".Minimized", pDialog.Minimized);
            return true;
        }
        private static void WriteSimulationConfig(List<string> pLines, string pName, SimulationDialogConfig pConf)
        {
            // The scroll keys follow the common size and place keys and are written only with
            // them.
            if (WriteDialogConfig(pLines, pName, pConf)) {
                pLines.Add(pName + ".Vertical=" + pConf.Vertical);
                pLines.Add(pName + ".Horizontal=" + pConf.Horizontal);
                pLines.Add(pName + ".SyncScroll=" + pConf.SyncScroll);
            }
        }
        private static void ReadSimulationConfig(Dictionary<string, string> pConf, string pName, SimulationDialogConfig pDialog)
        {
            if (ReadDialogConfig(pConf, pName, pDialog)) {
                pDialog.Vertical = ConfigBool(pConf, pName + ".Vertical", pDialog.Vertical);
                pDialog.Horizontal = ConfigBool(pConf, pName + ".Horizontal", pDialog.Horizontal);
                pDialog.SyncScroll = ConfigBool(pConf, pName + ".SyncScroll", pDialog.SyncScroll);
            }
        }
        // A history as numbered keys, oldest first.
        private static void WriteHistory(List<string> pLines, string pName, Dictionary<string, string> pHistory)
        {
            int li_Cnt = 0;

            // Numbering starts at 0 and follows the dictionary's enumeration order, e.g.
            // DirHistory0=C:\a, DirHistory1=C:\b; ReadHistory counts up from 0 the same way.
            foreach (string ls_Key in pHistory.Keys) {
                pLines.Add(pName + li_Cnt + "=" + ls_Key);
                li_Cnt++;
            }
        }
        private static void ReadHistory(Dictionary<string, string> pConf, string pName, Dictionary<string, string> pHistory)
        {
            // Reading stops at the first missing number: with PatternHistory0 and PatternHistory2
            // in the file, only entry 0 is read. A value already present is skipped, since a
            // Dictionary cannot hold the same key twice.
            for (int i = 0; pConf.ContainsKey(pName + i); i++) {
                if (!pHistory.ContainsKey(pConf[pName + i])) {
                    pHistory.Add(pConf[pName + i], "");
                }
            }
        }
        /// <summary>
        /// Writes Key=Value lines into a settings file beside the program, and shows the message
        /// when it cannot.
        /// </summary>
        private void WriteConfigFile(string pName, List<string> pLines)
        {
            string ls_Path;

            // The path is the program folder with any trailing backslash removed, plus a backslash
            // and the name, so a folder given as C:\App\ still yields C:\App\basic.cfg.
            ls_Path = Application.StartupPath.TrimEnd(new char[] { '\\' }) + "\\" + pName;
            try {
                // WriteAllLines replaces the whole file; an error such as an unwritable folder is
                // only reported, and the caller goes on.
                File.WriteAllLines(ls_Path, pLines.ToArray());
            }
            catch (Exception li_This) {
                MessageBox.Show("設定ファイルに書き込めませんでした。\n\n" + ls_Path + "\n\n" + li_This.Message, this.Text);
            }
        }
        /// <summary>
        /// Reads the Key=Value lines of a settings file beside the program; the value is
        /// everything after the first '='. A file that does not exist gives no keys.
        /// </summary>
        private Dictionary<string, string> ReadConfigFile(string pName)
        {
            Dictionary<string, string> lh_Conf;
            string ls_Path;
            int li_Pos;

            lh_Conf = new Dictionary<string, string>();
            ls_Path = Application.StartupPath.TrimEnd(new char[] { '\\' }) + "\\" + pName;
            try {
                // A missing file is not an error: the empty dictionary makes every Config lookup
                // return its fallback.
                if (File.Exists(ls_Path)) {
                    foreach (string ls_Line in File.ReadAllLines(ls_Path)) {
                        li_Pos = ls_Line.IndexOf('=');
                        // A line with no '=' or starting with '=' gives -1 or 0 here and is
                        // skipped; Pattern=a=b gives key Pattern and value a=b, and a key repeated
                        // later in the file overwrites the earlier one.
                        if (li_Pos > 0) {
                            lh_Conf[ls_Line.Substring(0, li_Pos)] = ls_Line.Substring(li_Pos + 1);
                        }
                    }
                }
            }
            catch (Exception li_This) {
                // On a read error the keys gathered before it are still returned.
                MessageBox.Show("設定ファイルを読み込めませんでした。\n\n" + ls_Path + "\n\n" + li_This.Message, this.Text);
            }
            return lh_Conf;
        }
        private static bool ConfigBool(Dictionary<string, string> pConf, string pKey, bool pDefault)
        {
            bool lb_Value;

            // Example: Regex=False gives false and Regex=TRUE gives true, as bool.TryParse ignores
            // case; Regex=no fails to parse and gives pDefault.
            return pConf.ContainsKey(pKey) && bool.TryParse(pConf[pKey], out lb_Value) ? lb_Value : pDefault;
        }
        private static int ConfigInt(Dictionary<string, string> pConf, string pKey, int pDefault)
        {
            int li_Value;

            // int.TryParse uses the current culture; a value that is not a whole number or lies
            // outside the int range gives pDefault, e.g. Width=12.5 or Width=99999999999.
            return pConf.ContainsKey(pKey) && int.TryParse(pConf[pKey], out li_Value) ? li_Value : pDefault;
        }
        private static string ConfigString(Dictionary<string, string> pConf, string pKey, string pDefault)
        {
            // The stored value is returned with no trimming or parsing.
            return pConf.ContainsKey(pKey) ? pConf[pKey] : pDefault;
        }
        private void PrepareCharsetMenu()
        {
            Encoding li_Enc, li_DefaultEnc;
            StreamReader li_Reader;
            string[] lsa_Temp;
            ToolStripMenuItem li_MItem, li_MItem2, li_MItem3, li_MItem4, li_MItem5, li_MItem6, li_MItem7;
            int li_Cnt;
            string ls_Work;

            li_Reader = null;
            li_Cnt = 0;
            // Any other value of DefaultCRLF leaves all three line-ending items unchecked.
            if (mCharsetConf.DefaultCRLF == (int)CRLF_PATTERN.CRLF) {
                this.mnuFileList_DefaultCRLF_CRLF.Checked = true;
            }
            else if (mCharsetConf.DefaultCRLF == (int)CRLF_PATTERN.CR) {
                this.mnuFileList_DefaultCRLF_CR.Checked = true;
            }
            else if (mCharsetConf.DefaultCRLF == (int)CRLF_PATTERN.LF) {
                this.mnuFileList_DefaultCRLF_LF.Checked = true;
            }
            try {
                // File.OpenText reads the file as UTF-8; if it is missing, this throws, the
                // charset menus stay empty and the error is shown.
                li_Reader = File.OpenText(Application.StartupPath.TrimEnd(new char[] { '\\' }) + "\\codepages.cfg");
                // The default encoding is looked up before the loop, so an unknown DefaultCodePage
                // throws before any menu item is made.
                li_DefaultEnc = Encoding.GetEncoding(mCharsetConf.DefaultCodePage);
                while (!li_Reader.EndOfStream) {
                    ls_Work = li_Reader.ReadLine();
                    // A line of just '-' puts a separator at the same place in all seven charset
                    // menus, keeping them parallel.
                    if (ls_Work == "-") {
                        mnuFileList_DefaultCharset.DropDownItems.Add(new ToolStripSeparator());
                        mnuFileList_Selected_FromCharset.DropDownItems.Add(new ToolStripSeparator());
                        mnuFileList_Selected_ToCharset.DropDownItems.Add(new ToolStripSeparator());
                        mnuFileList_Selected_FromToCharset.DropDownItems.Add(new ToolStripSeparator());
                        mnuCurrentItem_FromCharset.DropDownItems.Add(new ToolStripSeparator());
                        mnuCurrentItem_ToCharset.DropDownItems.Add(new ToolStripSeparator());
                        mnuCurrentItem_FromToCharset.DropDownItems.Add(new ToolStripSeparator());
                    }
                    else {
                        // Length is tested first, so Substring never runs on an empty line; lines
                        // starting with # are skipped.
                        if (ls_Work.Length == 0 || ls_Work.Substring(0, 1) == "#") {
                            continue;
                        }
                        // The line is split at '=' and at null characters; a line with neither
                        // yields one part and is ignored, and the part before the first of them
                        // must be a code page number.
                        lsa_Temp = ls_Work.Split(new char[] { '=', '\0' });
                        if (lsa_Temp.Length > 1) {
                            // A first part that is not a number, or a code page the system lacks,
                            // throws; the handler then stops reading, keeping the items added so
                            // far.
                            li_Enc = Encoding.GetEncoding(Convert.ToInt32(lsa_Temp[0]));
                            li_MItem = new ToolStripMenuItem(li_Enc.EncodingName);
                            // Each of the seven items carries the code page number in Tag for its
                            // click handler; their text is the encoding's display name, not the
                            // text after '='.
                            li_MItem.Tag = li_Enc.CodePage;
                            // Only the default-charset item checks on click and starts checked
                            // when it matches the default code page; the other six act as
                            // commands.
                            li_MItem.CheckOnClick = true;
                            li_MItem.Click += new EventHandler(mnuFileList_DefaultCharset_Child_Click);
                            li_MItem.Checked = li_DefaultEnc.CodePage == li_Enc.CodePage;
                            li_MItem2 = new ToolStripMenuItem(li_Enc.EncodingName);
                            li_MItem2.Tag = li_Enc.CodePage;
                            li_MItem2.CheckOnClick = false;
                            li_MItem2.Click += new EventHandler(mnuFileList_Selected_FromCharset_Child_Click);
                            li_MItem3 = new ToolStripMenuItem(li_Enc.EncodingName);
                            li_MItem3.Tag = li_Enc.CodePage;
                            li_MItem3.CheckOnClick = false;
                            li_MItem3.Click += new EventHandler(mnuFileList_Selected_ToCharset_Child_Click);
                            li_MItem4 = new ToolStripMenuItem(li_Enc.EncodingName);
                            li_MItem4.Tag = li_Enc.CodePage;
                            li_MItem4.CheckOnClick = false;
                            li_MItem4.Click += new EventHandler(mnuFileList_Selected_FromToCharset_Child_Click);
                            li_MItem5 = new ToolStripMenuItem(li_Enc.EncodingName);
                            li_MItem5.Tag = li_Enc.CodePage;
                            li_MItem5.CheckOnClick = false;
                            li_MItem5.Click += new EventHandler(mnuCurrentItem_FromCharset_Child_Click);
                            li_MItem6 = new ToolStripMenuItem(li_Enc.EncodingName);
                            li_MItem6.Tag = li_Enc.CodePage;
                            li_MItem6.CheckOnClick = false;
                            li_MItem6.Click += new EventHandler(mnuCurrentItem_ToCharset_Child_Click);
                            li_MItem7 = new ToolStripMenuItem(li_Enc.EncodingName);
                            li_MItem7.Tag = li_Enc.CodePage;
                            li_MItem7.CheckOnClick = false;
                            li_MItem7.Click += new EventHandler(mnuCurrentItem_FromToCharset_Child_Click);
                            mnuFileList_DefaultCharset.DropDownItems.Add(li_MItem);
                            mnuFileList_Selected_FromCharset.DropDownItems.Add(li_MItem2);
                            mnuFileList_Selected_ToCharset.DropDownItems.Add(li_MItem3);
                            mnuFileList_Selected_FromToCharset.DropDownItems.Add(li_MItem4);
                            mnuCurrentItem_FromCharset.DropDownItems.Add(li_MItem5);
                            mnuCurrentItem_ToCharset.DropDownItems.Add(li_MItem6);
                            mnuCurrentItem_FromToCharset.DropDownItems.Add(li_MItem7);
                            li_Cnt++;
                            // The code page array is grown to the new count before the page is
                            // stored at the last index, so CodePages[k] holds the code page of the
                            // k-th non-separator entry, counting from 0.
                            mCharsetConf.PrepareCodePagesArray(li_Cnt);
                            mCharsetConf.CodePages[li_Cnt - 1] = li_Enc.CodePage;
                        }
                    }
                }
            }
            catch (Exception li_This) {
                MessageBox.Show("文字セット定義 読み込み中にエラーが発生しました。\n" + li_This.Message, this.Text);
            }
            finally {
                // 読み込み途中のエラーでもファイルを閉じる
                if (li_Reader != null) {
                    li_Reader.Close();
                }
            }
        }
        private void PreparePresetMenu()
        {
            ToolStripMenuItem li_MItem;
            string[] lsa_Array;

            lsa_Array = ReplAceUtility.GetPresetItems();
            // A null list leaves the preset menu as it is; otherwise the menu is cleared and
            // rebuilt, one item per entry.
            if (lsa_Array != null) {
                this.mnuPlanList_Preset.DropDownItems.Clear();
                foreach (string ls_Plan in lsa_Array) {
                    // The item shows the file name without folder or extension, while Tag keeps
                    // the full string for the click handler.
                    li_MItem = new ToolStripMenuItem(Path.GetFileNameWithoutExtension(ls_Plan));
                    li_MItem.Tag = ls_Plan;
                    li_MItem.CheckOnClick = false;
                    li_MItem.Click += new System.EventHandler(mnuPlanList_Preset_Child_Click);
                    this.mnuPlanList_Preset.DropDownItems.Add(li_MItem);
                }
            }
        }
        /// <summary>
        /// Fills the folder history menu (newest first) and the auto-complete lists of the text
        /// boxes from the histories.
        /// </summary>
        private void PrepareHistories()
        {
            ToolStripMenuItem li_MItem;

            // The text boxes hold the entries just added. A Dictionary puts a key that was
            // removed and added again back into its old slot, so each is moved to the end here
            // to keep the histories in the order of use.
            this.mDirHistory = MoveToNewest(this.mDirHistory, this.txtDir.Text);
            this.mFilePatternHistory = MoveToNewest(this.mFilePatternHistory, this.txtFilePattern.Text);
            this.mPatternHistory = MoveToNewest(this.mPatternHistory, this.txtPattern.Text);
            this.mReplaceHistory = MoveToNewest(this.mReplaceHistory, this.txtReplace.Text);
            this.mCommentHistory = MoveToNewest(this.mCommentHistory, this.txtComment.Text);

            // Keys run oldest to newest and each item is inserted at the top, so the newest folder
            // comes first: keys A, B, C give menu items C, B, A.
            this.mnuDir.Items.Clear();
            foreach (string ls_Dir in this.mDirHistory.Keys) {
                li_MItem = new ToolStripMenuItem(ls_Dir);
                li_MItem.Click += new EventHandler(mnuDir_Child_Click);
                this.mnuDir.Items.Insert(0, li_MItem);
            }
            // The folder history gets no auto-complete list here; it is reached through the menu.
            SetAutoComplete(this.txtFilePattern, this.mFilePatternHistory);
            SetAutoComplete(this.txtPattern, this.mPatternHistory);
            SetAutoComplete(this.txtReplace, this.mReplaceHistory);
            SetAutoComplete(this.txtComment, this.mCommentHistory);
        }
        private static Dictionary<string, string> MoveToNewest(Dictionary<string, string> pHistory, string pKey)
        {
            Dictionary<string, string> lh_History;

            // If the key is absent the same dictionary comes back untouched; otherwise a new one
            // is built, so callers must store the result.
            if (!pHistory.ContainsKey(pKey)) {
                return pHistory;
            }
            lh_History = new Dictionary<string, string>();
            // Example: keys A, B, C moved for B give A, C, B, and the value stored with B is kept.
            foreach (KeyValuePair<string, string> li_Pair in pHistory) {
                if (li_Pair.Key != pKey) {
                    lh_History.Add(li_Pair.Key, li_Pair.Value);
                }
            }
            lh_History.Add(pKey, pHistory[pKey]);
            return lh_History;
        }
        private static void SetAutoComplete(TextBox pTextBox, Dictionary<string, string> pHistory)
        {
            string[] lsa_Keys;

            // Keys are copied in enumeration order and replace the whole custom source, so entries
            // removed from a history also leave the list.
            lsa_Keys = new string[pHistory.Count];
            pHistory.Keys.CopyTo(lsa_Keys, 0);
            pTextBox.AutoCompleteCustomSource.Clear();
            pTextBox.AutoCompleteCustomSource.AddRange(lsa_Keys);
        }
        private void ShowSelectionDialog(ListViewItem pItem, TextBox pTextBox)
        {
            Encoding li_Enc;
            char[] lc_Array;
            byte[] lba_Buffer;
            string ls_Buffer;

            try {
                // The whole file is read into memory, using the list item's Name as its path.
                lba_Buffer = File.ReadAllBytes(pItem.Name);
                // SubItems[5].Tag holds the code page set for this file; without one, the bytes
                // are decoded with code page 437.
                if (pItem.SubItems[5].Tag != null) {
                    lc_Array = Encoding.GetEncoding((int)pItem.SubItems[5].Tag).GetChars(lba_Buffer);
                }
                else {
                    lc_Array = Encoding.GetEncoding(437).GetChars(lba_Buffer);
                }
                // Once the string is built the byte and char arrays are resized to zero, so the
                // locals no longer refer to the large buffers while the dialog is open.
                Array.Resize<Byte>(ref lba_Buffer, 0);
                ls_Buffer = new String(lc_Array, 0, lc_Array.Length);
                Array.Resize<char>(ref lc_Array, 0);
            }
            catch (Exception li_This) {
                // A read or decode failure shows the file's path and returns before any dialog is
                // made.
                MessageBox.Show("選択ツールを表示できません。\n\n" +
                    pItem.Name + "\n\n" + li_This.Message, this.Text);
                return;
            }
            this.mSelD = new SelectionDialog();
            this.mSelD.Config = this.mSelDConf;
            this.mSelD.Content = ls_Buffer;
            // On OK the chosen text goes into the given box and regular expressions are turned on;
            // MultiLine stays checked only if it was checked and the selection has no line break.
            if (this.mSelD.ShowDialog() == DialogResult.OK) {
                pTextBox.Text = this.mSelD.SelectionStr;
                chkRegex.Checked = true;
                chkMultiLine.Checked = chkMultiLine.Checked && !this.mSelD.ExistsCRLF;
            }
            // The dialog's settings are taken back whether it closed with OK or not, so its last
            // size and place are saved at exit.
            this.mSelDConf = this.mSelD.Config;
            this.mSelD.Dispose();
            this.mSelD = null;
        }

        #region event

        /// <summary>
        /// Settings are written on every close; the close is never cancelled here.
        /// </summary>
        private void Repl_Ace_Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            // save basic config
            WriteBasicConfig();
        }
        private void Repl_Ace_Main_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+O and Ctrl+S call the open and save plan handlers directly, as if their menu
            // items were clicked.
            if (e.Control) {
                if (e.KeyCode == Keys.O) {
                    mnuPlanList_OpenPlan_Click(this.mnuPlanList_OpenPlan, new EventArgs());
                }
                else if (e.KeyCode == Keys.S) {
                    mnuPlanList_SavePlan_Click(this.mnuPlanList_SavePlan, new EventArgs());
                }
            }
        }
        private void Repl_Ace_Main_Shown(object sender, EventArgs e)
        {
            // From Command line ?
            if (mArgs.Length > 0) {
                // if App was called from command line
                this.lstFileList.Items.Clear();
                // Command-line paths go through the same worker as files dropped on the list,
                // under a modal wait dialog with a marquee bar.
                this.mWD = new WaitDialog();
                this.mWD.ProgressBar.Style = ProgressBarStyle.Marquee;
                this.mWD.BackgroundWorker = bwDraggedSearch;
                this.mWD.Argument = mArgs;
                this.mWD.ShowDialog();
            }
        }
        private void txtDir_KeyDown(object sender, KeyEventArgs e)
        {
            // ブランク
        }
        private void txtDir_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Ctrl+A handling is shared through InvokeCtrlA by the text boxes and the file list.
            ReplAceUtility.InvokeCtrlA(sender, e);
        }
        private void txtDir_Enter(object sender, EventArgs e)
        {
            this.txtDir.SelectAll();
        }
        private void txtFilePattern_KeyPress(object sender, KeyPressEventArgs e)
        {
            ReplAceUtility.InvokeCtrlA(sender, e);
        }
        private void txtFilePattern_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the file pattern box starts the search as if the button were clicked.
            if (e.KeyCode == Keys.Return) {
                btnSearch_Click(this.btnSearch, new System.EventArgs());
            }
        }
        private void txtFilePattern_Enter(object sender, EventArgs e)
        {
            this.txtFilePattern.SelectAll();
        }
        private void btnDirHistory_Click(object sender, EventArgs e)
        {
            Point lpt;

            lpt = new Point(0, 0);
            // The folder history menu opens at the button's top-left corner.
            this.mnuDir.Show(this.btnDirHistory, lpt);
        }
        private void btnReference_Click(object sender, EventArgs e)
        {
            // The folder box gets the focus first and the dialog starts at its current text; the
            // text changes only on OK.
            this.txtDir.Focus();
            this.folderBrowserDialog1.SelectedPath = this.txtDir.Text;
            if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK) {
                this.txtDir.Text = this.folderBrowserDialog1.SelectedPath;
            }
        }
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // A folder that does not exist is refused before the histories or the list change.
            if (!Directory.Exists(this.txtDir.Text)) {
                MessageBox.Show("指定されたフォルダは存在しません。", this.Text);
            }
            else {
                // The folder and pattern just searched are removed and added again, and
                // PrepareHistories then makes each the newest entry before rebuilding the menu and
                // lists.
                if (this.mDirHistory.ContainsKey(this.txtDir.Text)) {
                    this.mDirHistory.Remove(this.txtDir.Text);
                }
                this.mDirHistory.Add(this.txtDir.Text, "");
                if (this.mFilePatternHistory.ContainsKey(this.txtFilePattern.Text)) {
                    this.mFilePatternHistory.Remove(this.txtFilePattern.Text);
                }
                this.mFilePatternHistory.Add(this.txtFilePattern.Text, "");
                this.PrepareHistories();
                this.lstFileList.Items.Clear();
                this.mWD = new WaitDialog();
                this.mWD.ProgressBar.Style = ProgressBarStyle.Marquee;
                this.mWD.BackgroundWorker = bwSearch;
                // Argument is null here, unlike the dragged search, which is given the paths.
                this.mWD.Argument = null;
                this.mWD.ShowDialog();
            }
        }
        private void lnkFileListCheck_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            foreach (ListViewItem li_Item in this.lstFileList.Items) {
                li_Item.Checked = true;
            }
        }
        private void lnkFileListUncheck_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            foreach (ListViewItem li_Item in this.lstFileList.Items) {
                li_Item.Checked = false;
            }
        }
        private void lnkFileListOther_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Point lpt;

            lpt = new Point(0, 0);
            this.mnuFileList.Show(this.lnkFileListOther, lpt);
        }
        private void lstFileList_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Clicking the sorted column again flips the direction; another column starts
            // ascending, so column 2 clicked twice sorts ascending, then descending.
            if (this.mTempSet.ClickedColumn == e.Column) {
                this.mTempSet.Ascending = !this.mTempSet.Ascending;
            }
            else {
                this.mTempSet.Ascending = true;
            }
            this.mTempSet.ClickedColumn = e.Column;
            // A new comparer is set on each click, which makes the ListView sort again with it.
            this.lstFileList.ListViewItemSorter = new ListViewItemComparer(e.Column, this.mTempSet.Ascending);
        }
        private void lstFileList_KeyPress(object sender, KeyPressEventArgs e)
        {
            ReplAceUtility.InvokeCtrlA(sender, e);
        }
        private void lstFileList_MouseClick(object sender, MouseEventArgs e)
        {
            Point lpt;
            ListViewItem li_ItemMain;

            // Right-click selects only the item under the pointer and opens the item menu there; a
            // click on empty space shows nothing.
            if (e.Button == MouseButtons.Right) {
                lpt = e.Location;
                li_ItemMain = this.lstFileList.GetItemAt(lpt.X, lpt.Y);
                if (li_ItemMain != null) {
                    li_ItemMain.Selected = true;
                    foreach (ListViewItem item in this.lstFileList.Items) {
                        if (li_ItemMain != item) {
                            item.Selected = false;
                        }
                    }
                    this.mnuCurrentItem.Show(lstFileList, lpt);
                }
            }
        }
        private void lstFileList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Point lpt;
            ListViewItem li_ItemMain;

            lpt = e.Location;
            li_ItemMain = this.lstFileList.GetItemAt(lpt.X, lpt.Y);
            if (li_ItemMain != null) {
                li_ItemMain.Selected = true;
                foreach (ListViewItem item in this.lstFileList.Items) {
                    if (li_ItemMain != item) {
                        item.Selected = false;
                    }
                }
                // A double-click flips the item's check and opens the file in the configured
                // editor, its path in quotes so spaces survive.
                li_ItemMain.Checked = !li_ItemMain.Checked;
                try {
                    Process.Start(this.mBasicConf.Editor, "\"" + li_ItemMain.Name + "\"");
                }
                catch (Exception li_This) {
                    // An editor that cannot be started only shows the error; the flipped check
                    // stays.
                    MessageBox.Show("エディタを起動できません。\n\n" + li_This.Message, this.Text);
                }
            }
        }
        private void lstFileList_DragDrop(object sender, DragEventArgs e)
        {
            string[] lsa_Array;

            if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                lsa_Array = (string[])e.Data.GetData(DataFormats.FileDrop);
                // Any non-empty drop replaces the list with the results of the dragged search over
                // the dropped paths.
                if (lsa_Array.Length > 0) {
                    this.lstFileList.Items.Clear();
                    this.mWD = new WaitDialog();
                    this.mWD.ProgressBar.Style = ProgressBarStyle.Marquee;
                    this.mWD.BackgroundWorker = bwDraggedSearch;
                    this.mWD.Argument = lsa_Array;
                    this.mWD.ShowDialog();
                }
            }
        }
        private void lstFileList_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                // Any file drop is accepted here; the plan list also checks the count and
                // extension.
                e.Effect = DragDropEffects.Copy;
            }
            else {
                e.Effect = DragDropEffects.None;
            }
        }
        private void lnkPlanListCheck_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            foreach (ListViewItem li_Item in this.lstPlanList.Items) {
                li_Item.Checked = true;
            }
        }
        private void lnkPlanListUncheck_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            foreach (ListViewItem li_Item in this.lstPlanList.Items) {
                li_Item.Checked = false;
            }
        }
        private void lnkPlanListOther_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Point lpt;

            lpt = new Point(0, 0);
            this.mnuPlanList.Show(this.lnkPlanListOther, lpt);
        }
        private void lstPlanList_Enter(object sender, EventArgs e)
        {
            // Entering the list loads the selected plan into the Step 3 fields, as a selection
            // change does.
            lstPlanList_SelectedIndexChanged(sender, e);
        }
        private void lstPlanList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListViewItem li_Focused;

            if (this.lstPlanList.SelectedItems.Count > 0) {
                li_Focused = this.lstPlanList.SelectedItems[0];
                // Plan columns: 1 pattern, 2 replacement, 3 to 6 the four options with ○ for on, 7
                // comment; the MultiLine and LFIsChar boxes are checked only when the regex column
                // is on.
                this.txtPattern.Text = li_Focused.SubItems[1].Text;
                this.txtReplace.Text = li_Focused.SubItems[2].Text;
                this.chkICase.Checked = li_Focused.SubItems[3].Text == "○";
                this.chkRegex.Checked = li_Focused.SubItems[4].Text == "○";
                this.chkMultiLine.Checked = this.chkRegex.Checked && li_Focused.SubItems[5].Text == "○";
                this.chkLFIsChar.Checked = this.chkRegex.Checked && li_Focused.SubItems[6].Text == "○";
                this.txtComment.Text = li_Focused.SubItems[7].Text;
                li_Focused.EnsureVisible();
            }
            else {
                // With nothing selected the three text boxes are emptied while the check boxes
                // keep their state.
                this.txtPattern.Text = "";
                this.txtReplace.Text = "";
                this.txtComment.Text = "";
            }
        }
        private void lstPlanList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Point lpt;
            ListViewItem li_Item;
            ListViewItem.ListViewSubItem li_SubItem;

            lpt = e.Location;
            li_Item = this.lstPlanList.GetItemAt(lpt.X, lpt.Y);
            if (li_Item != null) {
                li_Item.Selected = true;
                li_SubItem = li_Item.GetSubItemAt(lpt.X, lpt.Y);
                if (li_SubItem != null) {
                    // Double-clicking the pattern, replacement or comment cell opens the zoom
                    // dialog with ZoomKind 0, 1 or 2 and writes the text back on OK; the option
                    // cells toggle in place.
                    if (li_SubItem == li_Item.SubItems[1]) {
                        mZD = new ZoomDialog();
                        mZD.Config = this.mZDConf;
                        mZD.DefaultCRLF = this.mCharsetConf.DefaultCRLF;
                        mZD.Content = li_Item.SubItems[1].Text;
                        mZD.ZoomKind = 0;
                        if (mZD.ShowDialog() == DialogResult.OK) {
                            li_Item.SubItems[1].Text = mZD.ZoomStr;
                        }
                        this.mZDConf = this.mZD.Config;
                        this.mZD.Dispose();
                        this.mZD = null;
                    }
                    else if (li_SubItem == li_Item.SubItems[2]) {
                        mZD = new ZoomDialog();
                        mZD.Config = this.mZDConf;
                        mZD.DefaultCRLF = this.mCharsetConf.DefaultCRLF;
                        mZD.Content = li_Item.SubItems[2].Text;
                        mZD.ZoomKind = 1;
                        if (mZD.ShowDialog() == DialogResult.OK) {
                            li_Item.SubItems[2].Text = mZD.ZoomStr;
                        }
                        this.mZDConf = this.mZD.Config;
                        this.mZD.Dispose();
                        this.mZD = null;
                    }
                    else if (li_SubItem == li_Item.SubItems[3]) {
                        li_SubItem.Text = li_SubItem.Text == "○" ? "×" : "○";
                    }
                    else if (li_SubItem == li_Item.SubItems[4]) {
                        // Turning the regex cell off also turns off columns 5 and 6, as the Step 3
                        // boxes use them only with regex on.
                        li_SubItem.Text = li_SubItem.Text == "○" ? "×" : "○";
                        if (li_SubItem.Text == "×") {
                            li_Item.SubItems[5].Text = "×";
                            li_Item.SubItems[6].Text = "×";
                        }
                    }
                    else if (li_SubItem == li_Item.SubItems[5]) {
                        // Columns 5 and 6 exclude each other: with 5 ○ and 6 ×, a double-click on
                        // 6 gives 5 × and 6 ○.
                        li_SubItem.Text = li_SubItem.Text == "○" ? "×" : "○";
                        if (li_SubItem.Text == "○") {
                            li_Item.SubItems[6].Text = "×";
                        }
                    }
                    else if (li_SubItem == li_Item.SubItems[6]) {
                        li_SubItem.Text = li_SubItem.Text == "○" ? "×" : "○";
                        if (li_SubItem.Text == "○") {
                            li_Item.SubItems[5].Text = "×";
                        }
                    }
                    else if (li_SubItem == li_Item.SubItems[7]) {
                        mZD = new ZoomDialog();
                        mZD.Config = this.mZDConf;
                        mZD.DefaultCRLF = this.mCharsetConf.DefaultCRLF;
                        mZD.Content = li_Item.SubItems[7].Text;
                        mZD.ZoomKind = 2;
                        if (mZD.ShowDialog() == DialogResult.OK) {
                            li_Item.SubItems[7].Text = mZD.ZoomStr;
                        }
                        this.mZDConf = this.mZD.Config;
                        this.mZD.Dispose();
                        this.mZD = null;
                    }
                }
                // Every double-click on a row also flips its check, whichever cell was hit.
                li_Item.Checked = !li_Item.Checked;
            }
        }
        private void lstPlanList_DragEnter(object sender, DragEventArgs e)
        {
            string[] lsa_Array;

            if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                lsa_Array = (string[])e.Data.GetData(DataFormats.FileDrop);
                // Exactly one file ending in .xml or .pln is accepted; the comparison is
                // case-sensitive, so .XML is refused.
                if (lsa_Array.Length == 1) {
                    if (Path.GetExtension(lsa_Array[0]) == ".xml" ||
                        Path.GetExtension(lsa_Array[0]) == ".pln") {
                        e.Effect = DragDropEffects.Copy;
                    }
                    else {
                        e.Effect = DragDropEffects.None;
                    }
                }
                else {
                    e.Effect = DragDropEffects.None;
                }
            }
            else {
                // operate with not files
                e.Effect = DragDropEffects.None;
            }
        }
        // The row moves before the list moves its selection: under Mono the selection has
        // already moved when KeyDown comes.
        private void lstPlanList_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Delete and Ctrl+Up or Ctrl+Down run the delete and move buttons' handlers.
            if (e.KeyCode == Keys.Delete) {
                btnPlanDelete_Click(this.btnPlanDelete, new EventArgs());
            }
            else if (e.Control) {
                if (e.KeyCode == Keys.Up) {
                    btnPlanUp_Click(this.btnPlanUp, new EventArgs());
                }
                else if (e.KeyCode == Keys.Down) {
                    btnPlanDown_Click(this.btnPlanDown, new EventArgs());
                }
            }
        }
        private void btnPlanUp_Click(object sender, EventArgs e)
        {
            ListViewItem li_ItemUpper, li_ItemSelected, li_ItemCopy;
            int li_ItemIndex;

            // Rows are not moved: the check and the texts of SubItems 1 onward are swapped with
            // the row above, while the first column stays with its row.
            if (lstPlanList.SelectedItems.Count != 0) {
                try {
                    li_ItemSelected = lstPlanList.SelectedItems[0];
                    li_ItemIndex = li_ItemSelected.Index;
                    if (li_ItemIndex > 0) {
                        li_ItemUpper = lstPlanList.Items[li_ItemIndex - 1];
                        // The clone keeps the selected row's values, which are overwritten before
                        // being copied to the upper row.
                        li_ItemCopy = (ListViewItem)li_ItemSelected.Clone();
                        li_ItemCopy.Checked = li_ItemSelected.Checked;
                        li_ItemSelected.Checked = li_ItemUpper.Checked;
                        for (int i = 1; i < li_ItemSelected.SubItems.Count; i++) {
                            li_ItemSelected.SubItems[i].Text = li_ItemUpper.SubItems[i].Text;
                        }
                        li_ItemUpper.Checked = li_ItemCopy.Checked;
                        for (int i = 1; i < li_ItemUpper.SubItems.Count; i++) {
                            li_ItemUpper.SubItems[i].Text = li_ItemCopy.SubItems[i].Text;
                        }
                        // Selecting the upper row makes the selection follow the moved contents: a
                        // plan at index 3 ends at index 2, still selected; at index 0 nothing
                        // happens.
                        li_ItemUpper.Selected = true;
                        lstPlanList.EnsureVisible(li_ItemUpper.Index);
                    }
                }
                catch (Exception li_This) {
                    MessageBox.Show("処理順の繰上げに失敗しました。\n\n" + li_This.Message, this.Text);
                }
            }
        }
        #endregion
    }
}
