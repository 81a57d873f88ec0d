using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Repl_Ace {
    public unsafe partial class ResultDialog : Form {
        private BasicConfig  mBasicConf;
        private TemporarySetting  mTempSet;
        private FolderConfig mFolderConf;
        private WaitDialog mWD;
        private ResultDialogConfig  mConfig;

        public  ResultDialog(){
            InitializeComponent();
        }

        /// <summary>
        /// 設定情報
        /// </summary>
        public ResultDialogConfig Config{
            get {
                // Reading Config first copies the current dialog state and selected tab into the
                // settings object, so callers always get up-to-date values.
                WriteConfig();
                return mConfig;
            }
            set {
                // Setting Config applies the stored layout right away, so it should be assigned
                // after the dialog's controls exist.
                mConfig = value;
                ReadConfig();
            }
        }

        /// <summary>
        /// 置換リスト概要の参照
        /// </summary>
        public ListView  ResultListSummary{
           get{ 
               return lstResultListSummary;
           }
        }
        
        /// <summary>
        /// 置換リスト詳細の参照
        /// </summary>
        public ListView ResultListDetail {
            get {
                return lstResultListDetail;
            }
        }

        /// <summary>
        /// その他機能の基本設定参照ポインタ
        /// </summary>
        public BasicConfig BasicConf {
            set { mBasicConf = value; }
        }

        /// <summary>
        /// その他機能の設定参照ポインタ
        /// </summary>
        public TemporarySetting  TempSet {
            set { mTempSet = value; }
        }

        /// <summary>
        /// フォルダ設定の参照ポインタ
        /// </summary>
        public FolderConfig  FolderConf
        {
            set { mFolderConf = value; }
        }

#region イベント

        /// <summary>
        /// 置換リストに移動するリンクをクリックしたときの実行内容
        /// </summary>
        private void lnkReplaceList_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            Point mPos = new Point(0, 0);
            mnuResultList.Show(sender as LinkLabel, mPos);
        }

        /// <summary>
        /// 置換リストクリック時の実行内容
        /// </summary>
        private void lstResultList_MouseClick(object sender, MouseEventArgs e) {
            ListViewItem mItem = null;
            if (e.Button == MouseButtons.Right) {
                Point mPos = e.Location;
                // The row under the pointer is selected before the menu opens, because the menu
                // handlers act on SelectedItems[0] of the visible tab.
                mItem = ((ListView)sender).GetItemAt(e.Location.X, e.Location.Y);
                if (mItem != null) {
                    mItem.Selected = true;
                    mPos = e.Location;
                    mnuCurrentItem.Show((ListView)sender, mPos);
                }
            }
        }

        /// <summary>
        /// 置換リストダブルクリック時の実行内容
        /// </summary>
        private void lstResultList_MouseDoubleClick(object sender, MouseEventArgs e) {
            ListViewItem mItem = null;

            mItem = ((ListView)sender).GetItemAt(e.Location.X, e.Location.Y);
            if (mItem != null) {
                mItem.Selected = true;
                // Double-clicking a row flips its checked state and opens the file, whose full
                // path is the item's Name, in the configured editor. The path is quoted so that a
                // path with spaces reaches the editor as one argument.
                mItem.Checked = mItem.Checked ? false : true;
                try {
                    System.Diagnostics.Process p = System.Diagnostics.Process.Start(mBasicConf.Editor, "\"" + mItem.Name + "\"");
                } catch (Exception ex) {
                    MessageBox.Show("エディタを起動できません。\n\n" + ex.Message, this.Text);
                }
            }
        }

        /// <summary>
        /// 表示しているタブのファイルをバックアップから戻す
        /// </summary>
        private void bwRestoreBackup_DoWork(object sender, DoWorkEventArgs e) {
            ReplAceUtility.ProcessBackupFiles(bwRestoreBackup, e, "バックアップから戻しています...", mTempSet, mBasicConf.BackupFolder, true);
        }

        /// <summary>
        /// バックグラウンド処理進捗状況に応じたメッセージ、進捗状況の表示
        /// </summary>
        private void bwRestoreBackup_ProgressChanged(object sender, ProgressChangedEventArgs e) {
            ProgressState  mProgressState = null;

            mProgressState = (ProgressState)e.UserState;
            switch (mProgressState.State) {
                //処理開始
                case ProgressState.MODE_START_VALUE:
                    mWD.Message = mProgressState.Message;
                    // The list to restore follows the visible tab. Each row is cloned because an
                    // item cannot belong to two ListViews, and Name is copied by hand since it
                    // holds the full path that later lookups and Process.Start rely on.
                    if (tabResultList.SelectedIndex == 0) {
                        foreach (ListViewItem mItemOri in this.lstResultListSummary.Items) {
                            ListViewItem mItemClone = (ListViewItem)mItemOri.Clone();
                            mItemClone.Name = mItemOri.Name;
                            mTempSet.FileList.Items.Add(mItemClone);
                        }
                    }
                    else {
                        foreach (ListViewItem mItemOri in this.lstResultListDetail.Items) {
                            ListViewItem mItemClone = (ListViewItem)mItemOri.Clone();
                            mItemClone.Name = mItemOri.Name;
                            // The detail tab can hold several rows for one file, so rows are added
                            // only once per path; Find matches on Name, the full path.
                            ListViewItem[] mItems = mTempSet.FileList.Items.Find(mItemClone.Name, false);
                            if (mItems.Length == 0) {
                                mTempSet.FileList.Items.Add(mItemClone);
                            }
                        }
                    }
                    break;

                //処理
                case ProgressState.MODE_SHOW_VALUE:
                    mTempSet.NextFileNum = mTempSet.FileNum;
                    // Scales the file counter to the 0..100 bar set up before the wait dialog
                    // opens, e.g. 3 of 12 files gives 3 * 100 / 12 = 25. MaxNum must be nonzero by
                    // the time a ProcessFile report arrives.
                    mWD.ProgressBar.Value = mTempSet.FileNum * 100 / mTempSet.MaxNum;
                    break;

                //エラー終了
                case ProgressState.MODE_END_SHOW_VALUE:
                    ReplAceUtility.CloseChildWindow(this, mWD);
                    MessageBox.Show(mProgressState.Message, this.Text);
                    break;
            }

            // Marks the report as handled on the UI thread; this is set after every state,
            // including ones the switch does not match, so the worker side can see the handler
            // ran.
            *mProgressState.ProgressEnd = 0x01;
        }

        /// <summary>
        /// バックグラウンド処理終了時のメッセージ
        /// </summary>
        private void bwRestoreBackup_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            string  mErrFileList = null;
            CompleteState mCompleteState = null;
            ListMessageDialog mLMD = null;
            // A completion that is neither cancelled nor reports State true shows no message, but
            // the shared file list is still released below either way.
            if (e.Cancelled || ((CompleteState)e.Result).State) {
                ReplAceUtility.CloseChildWindow(this, mWD);
                mCompleteState = (CompleteState)e.Result;
                // An empty string means every file came back; otherwise the text lists the files
                // that failed and is shown in a list dialog.
                mErrFileList = (String)mCompleteState.Argument;
                if (mErrFileList == "") {
                    MessageBox.Show("バックアップから戻しました。", this.Text);
                } else {
                    mLMD = new ListMessageDialog();
                    mLMD.ShowListMessage(this, "バックアップから戻せないファイルがありました。", mErrFileList, this.Text);
                }
            }
            // The file list is disposed and cleared after every run, so the next restore starts
            // from an empty reference and Start has to fill a fresh list.
            if (mTempSet.FileList != null) {
                mTempSet.FileList.Dispose();
            }
            mTempSet.FileList = null;
        }

        /// <summary>
        /// 処理結果を保存メニューをクリックしたときの実行内容
        /// </summary>
        private void mnuResultList_Save_Click(object sender, EventArgs e) {
            ListView  mRL = null;
            String mOutStr = null;
            int i;
            
            saveFileDialog1.InitialDirectory = mFolderConf.ResultTSVFolder;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK) {
                StreamWriter mSW = null;
                // The wait cursor is turned off after the catch, so it also clears when saving
                // fails.
                this.UseWaitCursor = true;

                try {
                    // 書き込みオブジェクトはエラーのときも閉じる
                    using (mSW = File.CreateText(saveFileDialog1.FileName)) {
                        if (tabResultList.SelectedIndex == 0) {
                            mRL = lstResultListSummary;
                        } else {
                            mRL = lstResultListDetail;
                        }

                        // The first line holds the column headers, then one line per row, with cells
                        // joined by tabs and no quoting, so a tab inside a cell shifts the columns.
                        mOutStr = "";
                        i = 0;
                        foreach (ColumnHeader mColumn in mRL.Columns) {
                            mOutStr = mOutStr + (i == 0 ? "" : "\t") + mColumn.Text;
                            ++i;
                        }
                        mSW.WriteLine(mOutStr);
                        foreach (ListViewItem mItem in mRL.Items) {
                            mOutStr = "";
                            i = 0;
                            foreach (ListViewItem.ListViewSubItem mSubItem in mItem.SubItems) {
                                mOutStr = mOutStr + (i == 0 ? "" : "\t") + mSubItem.Text;
                                ++i;
                            }
                            mSW.WriteLine(mOutStr);
                        }
                        mSW.Flush();
                        mSW.Close();
                    }
                    // The folder is remembered only after a successful write, so the next save
                    // opens where the last one went.
                    mFolderConf.ResultTSVFolder = Path.GetDirectoryName(saveFileDialog1.FileName);
                } catch (Exception ex) {
                    MessageBox.Show("処理結果を保存できません。\n\n" + ex.Message, this.Text);
                }
                this.UseWaitCursor = false;
            }
        }
    
        /// <summary>
        /// すべてバックアップから戻すメニューをクリックしたときの実行内容
        /// </summary>
        private void mnuReplaceList_Restore_Click(object sender, EventArgs e) {
            ListView  mRL = null;

            // The default button is Cancel, so pressing Enter does not restore files by accident.
            if (MessageBox.Show("バックアップから戻します。", this.Text
                    , MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) != DialogResult.OK) {
                return;
            }

            if (tabResultList.SelectedIndex == 0) {
                mRL = lstResultListSummary;
            } else {
                mRL = lstResultListDetail;
            }
            
            // An empty list is refused here so the worker never starts with nothing to restore.
            if (mRL.Items.Count == 0) {
                MessageBox.Show("バックアップから戻すファイルがありません。", this.Text);
                return;
            }

            // The wait dialog drives bwRestoreBackup and stays modal until the worker finishes;
            // mWD is kept in a field because the progress and completion handlers close it.
            mWD = new WaitDialog();
            mWD.ProgressBar.Style = ProgressBarStyle.Blocks;
            mWD.ProgressBar.Minimum = 0;
            mWD.ProgressBar.Maximum = 100;
            mWD.ProgressBar.Value = 0;
            mWD.BackgroundWorker = bwRestoreBackup;
            mWD.Argument = false;
            mWD.ShowDialog();
        }

        /// <summary>
        /// エディタで開くメニューをクリックしたときの実行内容
        /// </summary>
        private void mnuCurrentItem_Editor_Click(object sender, EventArgs e) {
            ListView  mRL = null;
            Exception mEx = null;
            ListViewItem mItem = null;

            if (tabResultList.SelectedIndex == 0) {
                mRL = lstResultListSummary;
            } else {
                mRL = lstResultListDetail;
            }

            if (mRL.SelectedItems.Count == 0) {
                MessageBox.Show("ファイルが選択されていません。", this.Text);
                return;
            }

            mItem = mRL.SelectedItems[0];
            try {
                // The item's Name is quoted, so a path containing spaces reaches the editor as one
                // argument.
                System.Diagnostics.Process mP = System.Diagnostics.Process.Start(mBasicConf.Editor, "\"" + mItem.Name + "\"");
            } catch (Exception ex) {
                mEx = ex;
                MessageBox.Show("エディタを起動できません。\n\n" + mEx.Message, this.Text);
            }
        }

        /// <summary>
        /// 既定のアプリケーションで開くメニューをクリックしたときの実行内容
        /// </summary>
        private void mnuCurrentItem_Application_Click(object sender, EventArgs e) {
            ListView  mRL = null;
            Exception mEx = null;
            ListViewItem mItem = null;

            if (tabResultList.SelectedIndex == 0) {
                mRL = lstResultListSummary;
            } else {
                mRL = lstResultListDetail;
            }

            if (mRL.SelectedItems.Count == 0) {
                MessageBox.Show("ファイルが選択されていません。", this.Text);
                return;
            }

            mItem = mRL.SelectedItems[0];
            try {
                // Starting the path itself opens it with the application the shell associates with
                // it.
                System.Diagnostics.Process mP = System.Diagnostics.Process.Start(mItem.Name);
            } catch (Exception ex) {
                mEx = ex;
                MessageBox.Show("アプリケーションを起動できません。\n\n" + mEx.Message, this.Text);
            }
        }

        #endregion
        
        /// <summary>
        /// ダイアログ情報の読み込み
        /// </summary>
        private void ReadConfig(){

			// A saved tab index is restored only when saved settings exist; otherwise the
			// designer's first tab stays selected.
			if (mConfig.ExistsConfig) {
				mConfig.LoadDialogConfig(this);
				tabResultList.SelectedIndex = mConfig.Tab;
			}
		}

        /// <summary>
        /// ダイアログ情報の保存
        /// </summary>
        private void WriteConfig(){

            mConfig.SaveDialogConfig(this);
	        
			// The tab is stored after SaveDialogConfig runs.
			mConfig.Tab = tabResultList.SelectedIndex;
		}

    }
}
