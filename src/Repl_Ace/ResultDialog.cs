/*
 * Shows the outcome of a replace run in two list views, a summary and a detail, each on its own
 * tab. From here a file can be opened in the configured editor or in its default application, the
 * visible list can be saved as tab-separated text, and every listed file can be restored from
 * backup. A restore runs on a background worker behind a modal WaitDialog. The progress and
 * completion handlers share mTempSet with that worker, and mWD is the dialog they update and then
 * close. The owner must assign the config objects before any of these events fire.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Repl_Ace {
    public unsafe partial class ResultDialog : Form {
        /// <summary>
        /// Supplies Editor, used to open files, and BackupFolder, passed to the restore; both are
        /// read only when an event fires.
        /// </summary>
        private BasicConfig  mBasicConf;
        /// <summary>
        /// Shared with the restore worker: FileList holds the rows to restore, and FileNum and
        /// MaxNum drive the progress bar.
        /// </summary>
        private TemporarySetting  mTempSet;
        /// <summary>
        /// ResultTSVFolder is where the save dialog opens, and it is updated after each successful
        /// save.
        /// </summary>
        private FolderConfig mFolderConf;
        /// <summary>
        /// A new WaitDialog is made for each restore and kept here so the progress and completion
        /// handlers can update and close it.
        /// </summary>
        private WaitDialog mWD;
        private ResultDialogConfig  mConfig;

        public  ResultDialog(){
            InitializeComponent();
        }

        /// <summary>
        /// 設定情報
        /// </summary>
        public ResultDialogConfig Config{
            // Each read first copies the dialog's current layout and selected tab into mConfig, so
            // callers always get the live state; mConfig must already be assigned.
            get {
                WriteConfig();
                return mConfig;
            }
            // Assigning applies the stored layout and tab at once, but only if the config says a
            // saved one exists.
            set {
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
            // Opens the menu at the link's own top-left corner.
            Point pos = new Point(0, 0);
            mnuResultList.Show(sender as LinkLabel, pos);
        }

        /// <summary>
        /// 置換リストクリック時の実行内容
        /// </summary>
        private void lstResultList_MouseClick(object sender, MouseEventArgs e) {
            ListViewItem item;
            // Only a right click on a row opens the menu. The row is selected first because the
            // menu handlers act on SelectedItems[0]; MultiSelect is off, so this replaces any
            // earlier selection.
            if (e.Button == MouseButtons.Right) {
                Point pos = e.Location;
                item = ((ListView)sender).GetItemAt(pos.X, pos.Y);
                if (item != null) {
                    item.Selected = true;
                    mnuCurrentItem.Show((ListView)sender, pos);
                }
            }
        }

        /// <summary>
        /// 置換リストダブルクリック時の実行内容
        /// </summary>
        private void lstResultList_MouseDoubleClick(object sender, MouseEventArgs e) {
            ListViewItem item = ((ListView)sender).GetItemAt(e.Location.X, e.Location.Y);

            if (item != null) {
                item.Selected = true;
                // Double-clicking a row flips its checked state and opens the file, whose full
                // path is the item's Name, in the configured editor. The path is quoted so that a
                // path with spaces reaches the editor as one argument.
                item.Checked = !item.Checked;
                try {
                    System.Diagnostics.Process.Start(mBasicConf.Editor, "\"" + item.Name + "\"");
                } catch (Exception ex) {
                    MessageBox.Show("エディタを起動できません。\n\n" + ex.Message, this.Text);
                }
            }
        }

        /// <summary>
        /// 表示しているタブのファイルをバックアップから戻す
        /// </summary>
        private void bwRestoreBackup_DoWork(object sender, DoWorkEventArgs e) {
            // The work is delegated to ReplAceUtility, given this worker, the event args, the
            // start message, the shared mTempSet and the backup folder; it reports progress
            // through ProgressState objects.
            ReplAceUtility.ProcessBackupFiles(bwRestoreBackup, e, "バックアップから戻しています...", mTempSet, mBasicConf.BackupFolder, true);
        }

        /// <summary>
        /// バックグラウンド処理進捗状況に応じたメッセージ、進捗状況の表示
        /// </summary>
        private void bwRestoreBackup_ProgressChanged(object sender, ProgressChangedEventArgs e) {
            // Whichever state arrives, 1 is written through state.ProgressEnd after the switch.
            // That pointer write is why the class is declared unsafe.
            ProgressState state = (ProgressState)e.UserState;

            switch (state.State) {
                //処理開始
                case ProgressState.MODE_START_VALUE:
                    // At the start, the visible tab's rows are copied into mTempSet.FileList.
                    // Name, the full file path, is set on each copy because Find matches on Name.
                    mWD.Message = state.Message;
                    if (tabResultList.SelectedIndex == 0) {
                        foreach (ListViewItem original in this.lstResultListSummary.Items) {
                            ListViewItem copy = (ListViewItem)original.Clone();
                            copy.Name = original.Name;
                            mTempSet.FileList.Items.Add(copy);
                        }
                    }
                    else {
                        // The detail list may show one file on several rows, so a row is added
                        // only if no row with that path is already in FileList.
                        foreach (ListViewItem original in this.lstResultListDetail.Items) {
                            ListViewItem copy = (ListViewItem)original.Clone();
                            copy.Name = original.Name;
                            ListViewItem[] found = mTempSet.FileList.Items.Find(copy.Name, false);
                            if (found.Length == 0) {
                                mTempSet.FileList.Items.Add(copy);
                            }
                        }
                    }
                    break;

                //処理
                case ProgressState.MODE_SHOW_VALUE:
                    // The percent uses integer division: with FileNum 3 and MaxNum 8 the bar shows
                    // 3*100/8 = 37.
                    mTempSet.NextFileNum = mTempSet.FileNum;
                    mWD.ProgressBar.Value = mTempSet.FileNum * 100 / mTempSet.MaxNum;
                    break;

                //エラー終了
                case ProgressState.MODE_END_SHOW_VALUE:
                    // On an error end, the wait dialog is closed before the message box so the
                    // message is not hidden behind it.
                    ReplAceUtility.CloseChildWindow(this, mWD);
                    MessageBox.Show(state.Message, this.Text);
                    break;
            }

            *state.ProgressEnd = 0x01;
        }

        /// <summary>
        /// バックグラウンド処理終了時のメッセージ
        /// </summary>
        private void bwRestoreBackup_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            string errFileList;
            CompleteState complete;
            ListMessageDialog lmd;
            // On success, an empty Argument means every file came back; otherwise Argument holds
            // the failed files, shown in a ListMessageDialog.
            if (e.Cancelled || ((CompleteState)e.Result).State) {
                ReplAceUtility.CloseChildWindow(this, mWD);
                complete = (CompleteState)e.Result;
                errFileList = (String)complete.Argument;
                if (errFileList == "") {
                    MessageBox.Show("バックアップから戻しました。", this.Text);
                } else {
                    lmd = new ListMessageDialog();
                    lmd.ShowListMessage(this, "バックアップから戻せないファイルがありました。", errFileList, this.Text);
                }
            }
            // FileList is disposed and cleared after every run, whatever the result, so no rows
            // carry over into the next restore.
            if (mTempSet.FileList != null) {
                mTempSet.FileList.Dispose();
            }
            mTempSet.FileList = null;
        }

        /// <summary>
        /// 処理結果を保存メニューをクリックしたときの実行内容
        /// </summary>
        private void mnuResultList_Save_Click(object sender, EventArgs e) {
            ListView list;
            String line;
            int i;
            
            // The save dialog opens in the folder of the last successful save.
            saveFileDialog1.InitialDirectory = mFolderConf.ResultTSVFolder;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK) {
                StreamWriter sw;
                this.UseWaitCursor = true;

                try {
                    // 書き込みオブジェクトはエラーのときも閉じる
                    using (sw = File.CreateText(saveFileDialog1.FileName)) {
                        // Only the visible tab's list is written.
                        if (tabResultList.SelectedIndex == 0) {
                            list = lstResultListSummary;
                        } else {
                            list = lstResultListDetail;
                        }

                        // Column titles are joined with tabs, five fields for the summary and four
                        // for the detail. Each row then writes its subitems in the same way, so a
                        // row with fewer subitems yields fewer fields.
                        line = "";
                        i = 0;
                        foreach (ColumnHeader column in list.Columns) {
                            line = line + (i == 0 ? "" : "\t") + column.Text;
                            ++i;
                        }
                        sw.WriteLine(line);
                        foreach (ListViewItem item in list.Items) {
                            line = "";
                            i = 0;
                            foreach (ListViewItem.ListViewSubItem subItem in item.SubItems) {
                                line = line + (i == 0 ? "" : "\t") + subItem.Text;
                                ++i;
                            }
                            sw.WriteLine(line);
                        }
                    }
                    // Runs only after the using block has finished writing, so a failed save
                    // leaves the remembered folder unchanged.
                    mFolderConf.ResultTSVFolder = Path.GetDirectoryName(saveFileDialog1.FileName);
                } catch (Exception ex) {
                    MessageBox.Show("処理結果を保存できません。\n\n" + ex.Message, this.Text);
                }
                // Reached after both success and a caught error, so the wait cursor never sticks.
                this.UseWaitCursor = false;
            }
        }
    
        /// <summary>
        /// すべてバックアップから戻すメニューをクリックしたときの実行内容
        /// </summary>
        private void mnuReplaceList_Restore_Click(object sender, EventArgs e) {
            ListView list;

            // Cancel is the default button, so pressing Enter does not start a restore.
            if (MessageBox.Show("バックアップから戻します。", this.Text
                    , MessageBoxButtons.OKCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) != DialogResult.OK) {
                return;
            }

            if (tabResultList.SelectedIndex == 0) {
                list = lstResultListSummary;
            } else {
                list = lstResultListDetail;
            }
            
            // An empty list is rejected here, before any wait dialog or worker is involved.
            if (list.Items.Count == 0) {
                MessageBox.Show("バックアップから戻すファイルがありません。", this.Text);
                return;
            }

            // The bar runs from 0 to 100 to match the percent set in the progress handler. The
            // dialog is given the worker and the argument false, and is shown modally until the
            // handlers close it.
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
            ListView list;
            ListViewItem item;

            if (tabResultList.SelectedIndex == 0) {
                list = lstResultListSummary;
            } else {
                list = lstResultListDetail;
            }

            if (list.SelectedItems.Count == 0) {
                MessageBox.Show("ファイルが選択されていません。", this.Text);
                return;
            }

            // MultiSelect is off, so at most one row is selected; the right-click handler selects
            // it before this menu opens.
            item = list.SelectedItems[0];
            try {
                // The item's Name is quoted, so a path containing spaces reaches the editor as one
                // argument.
                System.Diagnostics.Process.Start(mBasicConf.Editor, "\"" + item.Name + "\"");
            } catch (Exception ex) {
                MessageBox.Show("エディタを起動できません。\n\n" + ex.Message, this.Text);
            }
        }

        /// <summary>
        /// 既定のアプリケーションで開くメニューをクリックしたときの実行内容
        /// </summary>
        private void mnuCurrentItem_Application_Click(object sender, EventArgs e) {
            ListView list;
            ListViewItem item;

            if (tabResultList.SelectedIndex == 0) {
                list = lstResultListSummary;
            } else {
                list = lstResultListDetail;
            }

            if (list.SelectedItems.Count == 0) {
                MessageBox.Show("ファイルが選択されていません。", this.Text);
                return;
            }

            item = list.SelectedItems[0];
            try {
                // Giving Process.Start only the path lets the shell open the file with the
                // application registered for its type.
                System.Diagnostics.Process.Start(item.Name);
            } catch (Exception ex) {
                MessageBox.Show("アプリケーションを起動できません。\n\n" + ex.Message, this.Text);
            }
        }

        #endregion
        
        /// <summary>
        /// ダイアログ情報の読み込み
        /// </summary>
        private void ReadConfig(){

			// Without a saved config, the designer layout and the first tab stay as they are.
			if (mConfig.ExistsConfig) {
				mConfig.LoadDialogConfig(this);
				tabResultList.SelectedIndex = mConfig.Tab;
			}
		}

        /// <summary>
        /// ダイアログ情報の保存
        /// </summary>
        private void WriteConfig(){

            // Layout is saved first, then the selected tab index, which ReadConfig restores after
            // loading the layout.
            mConfig.SaveDialogConfig(this);
	        
			mConfig.Tab = tabResultList.SelectedIndex;
		}

    }
}
