/*
 * Shows a file's text before and after replacement, either as one list of numbered line pairs or
 * as two side-by-side lists whose scrolling can be kept in step. The caller fills the write-only
 * properties before showing, and the Load handler then splits both texts into lines and fills
 * every list. Config copies its saved state into the controls when it is assigned, and copies the
 * controls back into itself whenever it is read, so reading it after the dialog closes captures
 * the user's layout choices. The editor button writes the replaced text to a temporary file in the
 * chosen code page and opens it in the external application.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Repl_Ace
{
    /// <summary>
    /// 置換シミュレーション(シンプル)
    /// 処理ごとの置換対象数と、置換前後の内容を並べて表示する。
    /// </summary>
    public partial class SimulationDialog : Form
    {
        protected string mPath;
        private string mSimulationFolder;
        protected int mToCodePage;
        private string mEditor;
        /// <summary>
        /// Both texts start as "" so ShowTexts can run even if the caller never sets them;
        /// splitting "" gives one empty element, so the list shows a single row "1" with empty
        /// columns.
        /// </summary>
        private string mUnsimulatedStr;
        private string mSimulatedStr;
        /// <summary>
        /// Top line last copied between the two side-by-side lists; both lists start at 0, matching
        /// this default.
        /// </summary>
        private int mTopIndex;
        private SimulationDialogConfig mConfig;

        public SimulationDialog()
        {
            this.InitializeComponent();
            this.mUnsimulatedStr = "";
            this.mSimulatedStr = "";
        }

        /// <summary>
        /// 設定情報(取得時にダイアログの状態を書き込む)
        /// </summary>
        public SimulationDialogConfig Config
        {
            get
            {
                // mConfig must already be assigned, because WriteConfig dereferences it before the
                // object is returned.
                this.WriteConfig();
                return this.mConfig;
            }
            set
            {
                this.mConfig = value;
                this.ReadConfig();
            }
        }

        /// <summary>
        /// 処理一覧(順序、置換対象数、処理一覧の各列)
        /// </summary>
        public ListView ResultList
        {
            get { return this.lstResultList; }
        }

        /// <summary>
        /// シミュレーションしたファイル
        /// </summary>
        public string Path
        {
            set
            {
                this.mPath = value;
                this.lblPath.Text = value;
            }
        }

        /// <summary>
        /// 置換後をアプリケーションで開く際の一時ファイルの作成場所
        /// </summary>
        public string SimulationFolder
        {
            set { this.mSimulationFolder = value; }
        }

        /// <summary>
        /// 一時ファイルの文字セット
        /// </summary>
        public int ToCodePage
        {
            set { this.mToCodePage = value; }
        }

        /// <summary>
        /// 置換後を開くアプリケーション
        /// </summary>
        public string Editor
        {
            set
            {
                this.mEditor = value;
                // A null editor hides the button, so btnEditor_Click is reachable only when an
                // application is set.
                this.btnEditor.Visible = value != null;
            }
        }

        /// <summary>
        /// 置換前の内容(表示時に表示する)
        /// </summary>
        public string UnsimulatedStr
        {
            set { this.mUnsimulatedStr = value; }
        }

        /// <summary>
        /// 置換後の内容(表示時に表示する)
        /// </summary>
        public string SimulatedStr
        {
            set { this.mSimulatedStr = value; }
        }

        private void SimulationDialog_Load(object sender, EventArgs e)
        {
            this.ShowTexts();
        }

        /// <summary>
        /// 置換前後の内容を、行ごとの一覧と、それぞれの全体に表示
        /// </summary>
        protected void ShowTexts()
        {
            // "\r\n" comes first in the alternation so a CRLF counts as one break, not two:
            // "a\r\nb" gives ["a","b"], while "a\n" gives ["a",""] with a trailing empty line.
            string[] before = Regex.Split(this.mUnsimulatedStr, "\r\n|\r|\n");
            string[] after = Regex.Split(this.mSimulatedStr, "\r\n|\r|\n");

            this.lstLines.BeginUpdate();
            this.lstLines.Items.Clear();
            // The row count is the longer side. With 3 lines before and 2 after, row 3 gets an
            // empty after column.
            for (int i = 0; i < Math.Max(before.Length, after.Length); i++)
            {
                this.lstLines.Items.Add(new ReplAceListViewItem(new string[] {
                    (i + 1).ToString(),
                    i < before.Length ? before[i] : "",
                    i < after.Length ? after[i] : "" }));
            }
            this.lstLines.EndUpdate();

            // Both layouts are always filled, so switching the radio buttons needs no refill.
            this.lstUnsimulated.Items.Clear();
            this.lstUnsimulated.Items.AddRange(before);
            this.lstSimulated.Items.Clear();
            this.lstSimulated.Items.AddRange(after);
        }

        private void rbVertical_CheckedChanged(object sender, EventArgs e)
        {
            this.lstLines.Visible = this.rbVertical.Checked;
            this.splTexts.Visible = !this.rbVertical.Checked;
        }

        /// <summary>
        /// スクロール連動: 一方の先頭行が変わったら、もう一方を同じ行にする
        /// </summary>
        private void tmrSyncScroll_Tick(object sender, EventArgs e)
        {
            // Polled by a timer. It does nothing unless syncing is on and the side-by-side view is
            // showing.
            if (!this.chkSyncScroll.Checked || !this.splTexts.Visible)
            {
                return;
            }
            // The before list is checked first, so if both lists moved since the last tick, its
            // position wins. mTopIndex keeps the index just applied, so the next tick does not
            // copy it back.
            if (this.lstUnsimulated.TopIndex != this.mTopIndex)
            {
                this.mTopIndex = this.lstUnsimulated.TopIndex;
                // Clamps to the other list's last index and never below 0: with mTopIndex 50 and
                // 30 items the result is 29, and with an empty list it is 0.
                this.lstSimulated.TopIndex = Math.Min(this.mTopIndex, Math.Max(this.lstSimulated.Items.Count - 1, 0));
            }
            else if (this.lstSimulated.TopIndex != this.mTopIndex)
            {
                this.mTopIndex = this.lstSimulated.TopIndex;
                this.lstUnsimulated.TopIndex = Math.Min(this.mTopIndex, Math.Max(this.lstUnsimulated.Items.Count - 1, 0));
            }
        }

        /// <summary>
        /// 置換後の内容を、一時ファイルの作成場所にファイル名のまま書き出してアプリケーションで開く
        /// (対象ファイルと同じ場所の場合は、元のファイルを上書きしない名前にする)
        /// </summary>
        private void btnEditor_Click(object sender, EventArgs e)
        {
            // 外部のアプリケーションに渡すので、システムの区切り文字の完全パスにする
            string path = System.IO.Path.GetFullPath(System.IO.Path.Combine(this.mSimulationFolder, System.IO.Path.GetFileName(this.mPath)));

            try
            {
                // If the temporary folder is the file's own folder, ".simulation" goes before the
                // extension, so "memo.txt" becomes "memo.simulation.txt" and the original is not
                // overwritten.
                if (path == System.IO.Path.GetFullPath(this.mPath))
                {
                    path = System.IO.Path.GetFullPath(System.IO.Path.Combine(this.mSimulationFolder, System.IO.Path.GetFileNameWithoutExtension(this.mPath)
                         + ".simulation" + System.IO.Path.GetExtension(this.mPath)));
                }
                // CreateDirectory creates any missing folders and does nothing if the folder
                // already exists.
                Directory.CreateDirectory(this.mSimulationFolder);
                // Encoding.GetEncoding throws for an unknown code page; the catch below reports
                // that like any write failure.
                File.WriteAllBytes(path, Encoding.GetEncoding(this.mToCodePage).GetBytes(this.mSimulatedStr));
                // The path is quoted so that spaces in it stay one argument.
                Process.Start(this.mEditor, "\"" + path + "\"");
            }
            catch (Exception ex)
            {
                MessageBox.Show("置換後の内容を開けません。\n\n" + path + "\n\n" + ex.Message, this.Text);
            }
        }

        private void ReadConfig()
        {
            // Without saved settings the designer defaults stay; LoadDialogConfig is given the
            // dialog itself.
            if (this.mConfig.ExistsConfig)
            {
                this.mConfig.LoadDialogConfig(this);
                this.rbVertical.Checked = this.mConfig.Vertical;
                this.rbHorizontal.Checked = this.mConfig.Horizontal;
                this.chkSyncScroll.Checked = this.mConfig.SyncScroll;
            }
        }

        private void WriteConfig()
        {
            // Runs on every read of Config, so the values reflect the controls at that moment.
            this.mConfig.SaveDialogConfig(this);
            this.mConfig.Vertical = this.rbVertical.Checked;
            this.mConfig.Horizontal = this.rbHorizontal.Checked;
            this.mConfig.SyncScroll = this.chkSyncScroll.Checked;
        }
    }
}
