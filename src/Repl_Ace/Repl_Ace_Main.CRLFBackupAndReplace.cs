/*
 * Runs the background-worker side of several file-list operations on the main form: forcing the
 * target line ending, restoring or deleting backups, simulating a replacement on one file, and
 * replacing across the checked files, along with progress and completion handling for a charset
 * change. Each DoWork creates temporary ListViews in mTempSet and posts a MODE_START_VALUE report,
 * so that the ProgressChanged handler on the UI thread can clone the checked or selected rows into
 * them. The shown workers then read file and plan rows only from those copies. Later reports pass
 * counters through mTempSet (FileNum, NextFileNum, MaxNum), which the UI side uses to copy changed
 * columns back and to move the progress bar. The completion handlers write back any rows the
 * reports did not cover, close the waiting dialog, show a result dialog or message where there is
 * one, and dispose and clear the temporary lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Repl_Ace
{
    public unsafe partial class Repl_Ace_Main : Form
    {
        // 文字セットを変更 進捗時
        private void bwFromToCharset_ProgressChanged(
            object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            int i;
            // Every branch ends by setting the flag behind state.ProgressEnd to 1, so the worker
            // that posted this report can tell the UI side has finished handling it.
            ProgressState state = (ProgressState)e.UserState;

            // UI スレッド(別スレッドはリストビューにアクセスできない)
            switch (state.State)
            {
                // Fills the ListView that the worker created in mTempSet with clones of the
                // checked rows, in CheckedItems order. Index i in the copy and index i in
                // lstFileList.CheckedItems then refer to the same file, and the later copy-back
                // loops depend on that.
                case ProgressState.MODE_START_VALUE:
                    mWD.Message = state.Message;
                    // チェックしたリストビューを ListView にコピー
                    foreach (ListViewItem lstitem in lstFileList.CheckedItems)
                    {
                        ListViewItem item = (ListViewItem)lstitem.Clone();
                        // The key is set here so the clone carries the same Name as its source
                        // row.
                        item.Name = lstitem.Name;
                        mTempSet.FileList.Items.Add(item);
                    }
                    break;
                case ProgressState.MODE_SHOW_VALUE:
                    // 文字セットを書き換え
                    if (mTempSet.FileList != null)
                    {
                        // Writes back only the rows processed since the previous report, from
                        // NextFileNum up to but not including FileNum. Columns 5 and 7, text and
                        // tag, are copied from the worker's copy into the matching checked row.
                        for (i = mTempSet.NextFileNum; i < mTempSet.FileNum; i++)
                        {
                            if (i >= 0)
                            {
                                // 変更後 文字セット
                                lstFileList.CheckedItems[i].SubItems[5].Text =
                                    mTempSet.FileList.Items[i].SubItems[5].Text;
                                lstFileList.CheckedItems[i].SubItems[5].Tag =
                                    mTempSet.FileList.Items[i].SubItems[5].Tag;
                                // 変更後(置換後) 文字セット
                                lstFileList.CheckedItems[i].SubItems[7].Text =
                                    mTempSet.FileList.Items[i].SubItems[7].Text;
                                lstFileList.CheckedItems[i].SubItems[7].Tag =
                                    mTempSet.FileList.Items[i].SubItems[7].Tag;
                            }
                        }
                    }
                    // Marks everything up to FileNum as written back. The completion handler
                    // starts from this index and copies only what remains.
                    mTempSet.NextFileNum = mTempSet.FileNum;
                    // Percentage of files done. For example, 40 of 150 files gives 40*100/150 = 26
                    // with integer division.
                    mWD.ProgressBar.Value = mTempSet.FileNum * 100 / mTempSet.MaxNum;
                    break;
                // Posted when the worker stops with a message. The waiting dialog is closed before
                // the message box, so the box is not hidden behind the dialog.
                case ProgressState.MODE_END_SHOW_VALUE:
                    // 終了処理
                    // 待ち状態ダイアログを閉じて親フォームをアクティブにする
                    ReplAceUtility.CloseChildWindow(this, mWD);
                    // エラーメッセージ
                    MessageBox.Show(state.Message, this.Text);
                    break;
            }
            *state.ProgressEnd = 1;
        }

        // 文字セットを変更 完了時
        private void bwFromToCharset_RunWorkerCompleted(
            object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The wrap-up block runs when the worker was cancelled or its CompleteState.State is
            // true. Because e.Cancelled is tested first with ||, the cast of e.Result is not
            // evaluated on a cancelled run.
            int i;

            // 問答無用キャンセル
            if (e.Cancelled
                || ((CompleteState)e.Result).State)
            {
                // Once the wrap-up has started it cannot be aborted, so the dialog's cancel button
                // is turned off before the remaining rows are copied.
                if (mWD != null)
                {
                    // キャンセルボタンを不可にする
                    mWD.DisableCancelation();
                    // メッセージを変更
                    mWD.Message = "終了処理中(中止できません)…";
                }
                // 一時保存したリストビューがあれば 残っている分を書き換え
                if (mTempSet.FileList != null)
                {
                    // The bar switches from marquee to a counted bar covering only the rows not
                    // yet written back.
                    if (mWD != null)
                    {
                        // マーキースタイルから連続スタイルへ
                        mWD.ProgressBar.Style = ProgressBarStyle.Continuous;
                        // プログレスバー最大値設定
                        mWD.ProgressBar.Maximum = 
                            mTempSet.FileNum - (mTempSet.NextFileNum - 1);
                        // Maximum is FileNum - (NextFileNum - 1), which is one more than the rows
                        // left. For example, FileNum 53 and NextFileNum 40 give 14, and the loop
                        // below advances the bar 13 times.
                        mWD.ProgressBar.Value = 0;
                    }

                    // Copies the rows that the last progress report did not cover, the same way
                    // the progress handler does. This covers the final partial batch and any rows
                    // left when the worker stopped early.
                    for (i = mTempSet.NextFileNum; i < mTempSet.FileNum; i++)
                    {
                        if (i >= 0)
                        {
                            // 変更後 文字セット
                            lstFileList.CheckedItems[i].SubItems[5].Text =
                                mTempSet.FileList.Items[i].SubItems[5].Text;
                            lstFileList.CheckedItems[i].SubItems[5].Tag =
                                mTempSet.FileList.Items[i].SubItems[5].Tag;
                            // 変更後(置換後) 文字セット
                            lstFileList.CheckedItems[i].SubItems[7].Text =
                                mTempSet.FileList.Items[i].SubItems[7].Text;
                            lstFileList.CheckedItems[i].SubItems[7].Tag =
                                mTempSet.FileList.Items[i].SubItems[7].Tag;
                        }
                        // プログレスバー
                        if (mWD != null)
                        {
                            // Advances once per remaining row, whether or not the index guard let
                            // the copy happen.
                            mWD.ProgressBar.Value = mWD.ProgressBar.Value + 1;
                        }
                    }
                }

                // 待ち状態ダイアログを閉じて親フォームをアクティブにする
                ReplAceUtility.CloseChildWindow(this, mWD);
            }

            // リストビューにフォーカスセット
            // (ボタンにフォーカスがあるとコンテキストメニュー使えない)
            lstFileList.Focus();

            // 一時保存したリストビューを開放
            if (mTempSet.FileList != null)
            {
                // The temporary list is disposed and cleared on every path, including when the
                // wrap-up block was skipped.
                mTempSet.FileList.Dispose();
            }
            // A null FileList is what the progress and completion guards check, so clearing it
            // also keeps a later call from reading rows that have been disposed.
            mTempSet.FileList = null;
        }

        // 変換後 改行文字を強制
        private void bwToCRLF_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // On the worker thread, fills column 8 (target line ending) of every copied row from
            // the requested line-ending code. It never touches lstFileList; the UI handlers copy
            // the column back in batches.
            int toCRLF;

            // A CompleteState is in place before anything else, so the completion handler can
            // always cast e.Result when the run is not cancelled.
            e.Result = new CompleteState();
            // The argument is a line-ending code. The value 100 selects the branch that keeps each
            // file's source line ending.
            toCRLF = (int)e.Argument;
            // Created here and filled with the checked rows by bwToCRLF_ProgressChanged when the
            // start report below is handled.
            mTempSet.FileList = new ListView();

            // The Items.Count read a few lines down relies on the UI-side copy having filled
            // FileList by the time this call returns.
            ReplAceUtility.WaitingProgress(bwToCRLF, new ProgressState(ProgressState.MODE_START_VALUE, "変換後 改行文字 強制中..."));

            // Resets the counters shared with the UI handlers. FileNum counts rows done, and
            // NextFileNum is the first row not yet copied back.
            mTempSet.FileNum = 0;
            mTempSet.NextFileNum = 0;
            // MaxNum is the number of checked rows, used as the denominator for the percentage.
            mTempSet.MaxNum = mTempSet.FileList.Items.Count;
            // Iterates over the worker's own copy, so the UI-owned list is never read from this
            // thread.
            foreach (ListViewItem lstitem in mTempSet.FileList.Items)
            {
                // 中止要求があったら
                if (ReplAceUtility.Canceled(bwToCRLF, e, true))
                {
                    // Stops at the current FileNum. The completion handler copies back rows up to
                    // that count, so rows already changed here still reach lstFileList.
                    break;
                }

                // 元の改行文字のまま
                if (toCRLF == 100)
                {
                    // Keeps the source line ending: column 6's text and tag become column 8's.
                    lstitem.SubItems[8].Text = lstitem.SubItems[6].Text;
                    lstitem.SubItems[8].Tag = lstitem.SubItems[6].Tag;
                }
                else
                {
                    // The forced value is written only when it differs from the code in column 8's
                    // tag. Files that already match keep their current column 8.
                    if (lstitem.SubItems[8].Tag == null || toCRLF != (int)lstitem.SubItems[8].Tag)
                    {
                        // 変更後(置換後) 改行文字
                        lstitem.SubItems[8].Text = "【強制】"
                                                        + ReplAceUtility.CRLFString(toCRLF);
                        // The tag holds the numeric code and the text holds a readable label.
                        // Later steps such as ReplaceItem read the tag.
                        lstitem.SubItems[8].Tag = toCRLF;
                    }
                }

                // FileNum is incremented only after the row is finished, so a report never copies
                // back a half-updated row.
                mTempSet.FileNum++;
                // Reports every 20 files, at FileNum 20, 40, 60 and so on. A final partial batch,
                // such as files 41 to 53, is left for bwToCRLF_RunWorkerCompleted.
                if ((mTempSet.FileNum % 20) == 0)
                {
                    // 進捗状態を報告
                    ReplAceUtility.WaitingProgress(bwToCRLF, new ProgressState(ProgressState.MODE_SHOW_VALUE));
                }
            }
        }

        // 変換後 改行文字を強制 進捗時
        private void bwToCRLF_ProgressChanged(
            object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            int i;
            // Works like bwFromToCharset_ProgressChanged, but copies back column 8 only.
            ProgressState state = (ProgressState)e.UserState;

            // UI スレッド(別スレッドはリストビューにアクセスできない)
            switch (state.State)
            {
                // Builds the worker's copy of the checked rows. CheckedItems order fixes the row
                // indexes that the copy-back below relies on.
                case ProgressState.MODE_START_VALUE:
                    mWD.Message = state.Message;
                    // チェックしたリストビューを ListView にコピー
                    foreach (ListViewItem lstitem in lstFileList.CheckedItems)
                    {
                        ListViewItem item = (ListViewItem)lstitem.Clone();
                        item.Name = lstitem.Name;
                        mTempSet.FileList.Items.Add(item);
                    }
                    break;
                case ProgressState.MODE_SHOW_VALUE:
                    // 改行文字を書き換え
                    for (i = mTempSet.NextFileNum; i < mTempSet.FileNum; i++)
                    {
                        // Copies text and tag of column 8 for each row finished since the last
                        // report, matching rows by index in CheckedItems.
                        if (i >= 0)
                        {
                            // 変更後(置換後) 改行文字
                            lstFileList.CheckedItems[i].SubItems[8].Text =
                                mTempSet.FileList.Items[i].SubItems[8].Text;
                            lstFileList.CheckedItems[i].SubItems[8].Tag =
                                mTempSet.FileList.Items[i].SubItems[8].Tag;
                        }
                    }
                    // After this, the completion handler starts copying from this index.
                    mTempSet.NextFileNum = mTempSet.FileNum;
                    // With at least 20 files done at each report, MaxNum is at least 20 here. For
                    // example, 60 of 75 gives 80.
                    mWD.ProgressBar.Value = mTempSet.FileNum * 100 / mTempSet.MaxNum;
                    break;
                // The waiting dialog is closed before the message box so the box stays in front.
                case ProgressState.MODE_END_SHOW_VALUE:
                    // 終了処理
                    // 待ち状態ダイアログを閉じて親フォームをアクティブにする
                    ReplAceUtility.CloseChildWindow(this, mWD);
                    // エラーメッセージ
                    MessageBox.Show(state.Message, this.Text);
                    break;
            }
            *state.ProgressEnd = 1;
        }

        // 変換後 改行文字を強制 完了時
        private void bwToCRLF_RunWorkerCompleted(
            object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Same wrap-up as the charset handler, copying only column 8. The cast of e.Result is
            // reached only when e.Cancelled is false.
            int i;

            // 問答無用キャンセル
            if (e.Cancelled
                || ((CompleteState)e.Result).State)
            {
                // The cancel button is turned off because the copy-back below has to run to
                // completion.
                if (mWD != null)
                {
                    // キャンセルボタンを不可にする
                    mWD.DisableCancelation();
                    // メッセージを変更
                    mWD.Message = "終了処理中(中止できません)…";
                }
                // 一時保存したリストビューがあれば 残っている分を書き換え
                if (mTempSet.FileList != null)
                {
                    // The bar covers the rows left after the last 20-file report. For example, 53
                    // files with NextFileNum 40 gives Maximum 14.
                    if (mWD != null)
                    {
                        // マーキースタイルから連続スタイルへ
                        mWD.ProgressBar.Style = ProgressBarStyle.Continuous;
                        // プログレスバー最大値設定
                        mWD.ProgressBar.Maximum =
                            mTempSet.FileNum - (mTempSet.NextFileNum - 1);
                        // Starts from zero so the loop below fills the bar from empty.
                        mWD.ProgressBar.Value = 0;
                    }

                    // Copies rows NextFileNum through FileNum - 1, which the progress handler
                    // never saw.
                    for (i = mTempSet.NextFileNum; i < mTempSet.FileNum; i++)
                    {
                        if (i >= 0)
                        {
                            // 変更後(置換後) 改行文字
                            lstFileList.CheckedItems[i].SubItems[8].Text =
                                mTempSet.FileList.Items[i].SubItems[8].Text;
                            lstFileList.CheckedItems[i].SubItems[8].Tag =
                                mTempSet.FileList.Items[i].SubItems[8].Tag;
                        }
                        // プログレスバー
                        if (mWD != null)
                        {
                            // One step per remaining row.
                            mWD.ProgressBar.Value = mWD.ProgressBar.Value + 1;
                        }
                    }
                }

                // 待ち状態ダイアログを閉じて親フォームをアクティブにする
                ReplAceUtility.CloseChildWindow(this, mWD);
            }

            // リストビューにフォーカスセット
            // (ボタンにフォーカスがあるとコンテキストメニュー使えない)
            lstFileList.Focus();

            // 一時保存したリストビューを開放
            if (mTempSet.FileList != null)
            {
                // The temporary list is released whether or not the wrap-up ran.
                mTempSet.FileList.Dispose();
            }
            // Cleared so the next operation starts from null.
            mTempSet.FileList = null;
        }

        // バックアップから戻す 処理中
        private void bwRestoreBackup_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // All file work is done by ReplAceUtility.ProcessBackupFiles over mTempSet and the
            // configured backup folder. The final true argument is the only difference from
            // bwDeleteBackup_DoWork.
            ReplAceUtility.ProcessBackupFiles(bwRestoreBackup, e, "バックアップから戻しています...", mTempSet, mBasicConf.BackupFolder, true);
        }

        // バックアップから戻す 進捗時
        private void bwRestoreBackup_ProgressChanged(
            object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // Unlike the charset and line-ending handlers, these reports copy nothing back into
            // the list; they only move the bar.
            ProgressState state = (ProgressState)e.UserState;

            // UI スレッド(別スレッドはリストビューにアクセスできない)
            switch (state.State)
            {
                case ProgressState.MODE_START_VALUE:
                    mWD.Message = state.Message;
                    // チェックしたリストビューを ListView にコピー
                    foreach (ListViewItem lstitem in lstFileList.CheckedItems)
                    {
                        ListViewItem item = (ListViewItem)lstitem.Clone();
                        item.Name = lstitem.Name;
                        mTempSet.FileList.Items.Add(item);
                    }
                    break;
                // Only the counter and the percentage change here. For example, FileNum 30 of
                // MaxNum 120 shows 25.
                case ProgressState.MODE_SHOW_VALUE:
                    mTempSet.NextFileNum = mTempSet.FileNum;
                    mWD.ProgressBar.Value = mTempSet.FileNum * 100 / mTempSet.MaxNum;
                    break;
                case ProgressState.MODE_END_SHOW_VALUE:
                    // 終了処理
                    // 待ち状態ダイアログを閉じて親フォームをアクティブにする
                    ReplAceUtility.CloseChildWindow(this, mWD);
                    // エラーメッセージ
                    MessageBox.Show(state.Message, this.Text);
                    break;
            }
            *state.ProgressEnd = 1;
        }

        // バックアップから戻す 完了時
        private void bwRestoreBackup_RunWorkerCompleted(
            object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Reads the worker's CompleteState.Argument as the text of any failures. An empty
            // string means every file was restored.
            string restoreErr;

            // 問答無用キャンセル
            if (e.Cancelled
                || ((CompleteState)e.Result).State)
            {
                // 待ち状態ダイアログを閉じて親フォームをアクティブにする
                ReplAceUtility.CloseChildWindow(this, mWD);

                // The failure text goes to ListMessageDialog unchanged, so its layout is whatever
                // ProcessBackupFiles put in Argument.
                restoreErr = (string)((CompleteState)e.Result).Argument;

                // Only an exactly empty string counts as success. Any other text, including
                // whitespace, opens the list dialog.
                if (restoreErr == "")
                {
                    // バックアップから戻しました
                    MessageBox.Show("バックアップから戻しました。", this.Text);
                }
                else
                {
                    // バックアップから戻せないファイルがありました
                    ListMessageDialog dlg = new ListMessageDialog();
                    // The first string is the heading and restoreErr is the list body.
                    dlg.ShowListMessage(this,
                                "バックアップから戻せないファイルがありました。",
                                restoreErr, this.Text);
                }
            }

            // リストビューにフォーカスセット
            // (ボタンにフォーカスがあるとコンテキストメニュー使えない)
            lstFileList.Focus();

            // 一時保存したリストビューを開放
            if (mTempSet.FileList != null)
            {
                // Released on both the success and the skipped paths.
                mTempSet.FileList.Dispose();
            }
            mTempSet.FileList = null;
        }

        // バックアップを削除 処理中
        private void bwDeleteBackup_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Same call as the restore worker, with false as the final argument and a different
            // progress message.
            ReplAceUtility.ProcessBackupFiles(bwDeleteBackup, e, "バックアップを削除しています...", mTempSet, mBasicConf.BackupFolder, false);
        }

        // リストビューからバックアップを削除
        private void bwDeleteBackup_ProgressChanged(
            object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // Same pattern as the restore progress handler: clones the checked rows on start, then
            // only updates the counter and the bar.
            ProgressState state = (ProgressState)e.UserState;

            // UI スレッド(別スレッドはリストビューにアクセスできない)
            switch (state.State)
            {
                case ProgressState.MODE_START_VALUE:
                    mWD.Message = state.Message;
                    // チェックしたリストビューを ListView にコピー
                    foreach (ListViewItem lstitem in lstFileList.CheckedItems)
                    {
                        ListViewItem item = (ListViewItem)lstitem.Clone();
                        item.Name = lstitem.Name;
                        mTempSet.FileList.Items.Add(item);
                    }
                    break;
                // No columns change for a delete, so nothing is copied back into lstFileList.
                case ProgressState.MODE_SHOW_VALUE:
                    mTempSet.NextFileNum = mTempSet.FileNum;
                    mWD.ProgressBar.Value = mTempSet.FileNum * 100 / mTempSet.MaxNum;
                    break;
                case ProgressState.MODE_END_SHOW_VALUE:
                    // 終了処理
                    // 待ち状態ダイアログを閉じて親フォームをアクティブにする
                    ReplAceUtility.CloseChildWindow(this, mWD);
                    // エラーメッセージ
                    MessageBox.Show(state.Message, this.Text);
                    break;
            }
            *state.ProgressEnd = 1;
        }

        // バックアップを削除 完了時
        private void bwDeleteBackup_RunWorkerCompleted(
            object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Same structure as the restore completion: an empty Argument string means success,
            // and anything else is listed.
            string deleteErr;

            // 問答無用キャンセル
            if (e.Cancelled
                || ((CompleteState)e.Result).State)
            {
                // 待ち状態ダイアログを閉じて親フォームをアクティブにする
                ReplAceUtility.CloseChildWindow(this, mWD);

                // Argument is expected to be a string here. The replace worker stores an array in
                // the same field, so each completion handler must match its own worker.
                deleteErr = (string)((CompleteState)e.Result).Argument;

                // Only an exactly empty string counts as success.
                if (deleteErr == "")
                {
                    // バックアップを削除しました
                    MessageBox.Show("バックアップを削除しました。", this.Text);
                }
                else
                {
                    // バックアップを削除できないファイルがありました
                    ListMessageDialog dlg = new ListMessageDialog();
                    // Shows the heading with deleteErr as the list body.
                    dlg.ShowListMessage(this,
                                "削除できないバックアップがありました。",
                                deleteErr, this.Text);
                }
            }

            // リストビューにフォーカスセット
            // (ボタンにフォーカスがあるとコンテキストメニュー使えない)
            lstFileList.Focus();

            // 一時保存したリストビューを開放
            if (mTempSet.FileList != null)
            {
                // The temporary list is disposed and cleared whatever the outcome.
                mTempSet.FileList.Dispose();
            }
            mTempSet.FileList = null;
        }

        // シミュレーション 処理中
        private void bwSimulation_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs a replacement on a single file without writing it. The results and before/after
            // text are left in mTempSet for the completion handler to show.
            Regex[] regexes;
            string[] replaces;
            string[] comments;
            string errMsg;
            string unsimulated;
            string simulated;
            ReplaceResult[] results;
            CompleteState complete = new CompleteState();

            // The same CompleteState is kept in a local so that later failures only need to set
            // complete.State.
            e.Result = complete;
            // Both lists start empty. The start report fills FileList with the first selected row
            // and PlanList with the checked plans.
            mTempSet.FileList = new ListView();
            mTempSet.PlanList = new ListView();
            // Cleared first so no results from a previous run remain if this one fails.
            mTempSet.Results = null;

            // UI スレッドで選択したファイルとチェックした置換計画をコピー
            ReplAceUtility.WaitingProgress(bwSimulation, new ProgressState(ProgressState.MODE_START_VALUE, "置換シミュレーション 準備中..."));

            // An empty PlanList (no checked plans) compiles a single rule from the input fields. A
            // compile error ends the run before any file is read.
            if (!CompileRules(mTempSet.PlanList, out regexes, out replaces, out comments, out errMsg))
            {
                // A false State makes the completion handler take its else branch, so no
                // simulation dialog opens.
                complete.State = false;
                ReplAceUtility.WaitingProgress(bwSimulation, new ProgressState(ProgressState.MODE_END_SHOW_VALUE, errMsg));
                return;
            }

            // 置換計画ごとに進捗(状態1)を報告しながら、ファイルに書き込まずに置換
            if (ReplaceItem(mTempSet.FileList.Items[0], bwSimulation, e, regexes, replaces, comments, false, true,
                            out unsimulated, out simulated, out results, out errMsg) != 0)
            {
                // 中止、またはファイルを読めなかった場合は結果を表示しない
                complete.State = false;
                // On cancellation no message is shown. Otherwise the error from ReplaceItem is
                // shown and the waiting dialog is closed by the same report.
                if (!ReplAceUtility.Canceled(bwSimulation, e, false))
                {
                    ReplAceUtility.WaitingProgress(bwSimulation, new ProgressState(ProgressState.MODE_END_SHOW_VALUE, errMsg));
                }
                // Results stay null, and the completion handler does not read them because State
                // is false.
                return;
            }
            // Results are stored only on success. The completion handler reads them with indexes
            // matching the plan rows, Results[0] when no plan is checked.
            mTempSet.Results = results;
            mTempSet.UnsimulatedStr = unsimulated;
            mTempSet.SimulatedStr = simulated;
        }

        // シミュレーション
        private void bwSimulation_ProgressChanged(
            object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            ListViewItem newitem;
            // The start branch copies one selected file and the checked plans. Each later report
            // changes the message and advances the bar by one.
            ProgressState state = (ProgressState)e.UserState;

            // UI スレッド(別スレッドはリストビューにアクセスできない)
            switch (state.State)
            {
                // Only the first selected row is copied, so lstFileList must have at least one
                // selected row when this worker starts.
                case ProgressState.MODE_START_VALUE:
                    mWD.Message = state.Message;
                    // 置換テスト用ファイルパスを ListView にコピー
                    newitem = (ListViewItem)lstFileList.SelectedItems[0].Clone();
                    // The Name key, which ReplaceItem passes on as the file path, is set on the
                    // copy.
                    newitem.Name = lstFileList.SelectedItems[0].Name;
                    mTempSet.FileList.Items.Add(newitem);

                    // 計画リストを ListView にコピー
                    foreach (ListViewItem temp in lstPlanList.CheckedItems)
                    {
                        // Plan clones get no Name here; the simulation path reads plan rows by
                        // position only.
                        newitem = (ListViewItem)temp.Clone();
                        mTempSet.PlanList.Items.Add(newitem);
                    }
                    break;
                // Each report moves the bar one step and shows the worker's message.
                case ProgressState.MODE_SHOW_VALUE:
                    mWD.Message = state.Message;
                    mWD.ProgressBar.Value = mWD.ProgressBar.Value + 1;
                    break;
                case ProgressState.MODE_END_SHOW_VALUE:
                    // 終了処理
                    // 待ち状態ダイアログを閉じて親フォームをアクティブにする
                    ReplAceUtility.CloseChildWindow(this, mWD);
                    // エラーメッセージ
                    MessageBox.Show(state.Message, this.Text);
                    break;
            }
            *state.ProgressEnd = 1;
        }

        // シミュレーション 完了時
        private void bwSimulation_RunWorkerCompleted(
            object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // When the run succeeded, fills a SimulationDialog from the worker's results and shows
            // it modally. Otherwise it only cleans up.
            int planCount;
            ListViewItem newitem;
            ListViewItem baseItem;
            ListViewItem basePlanItem;

            // 問答無用キャンセル
            if (e.Cancelled
                || ((CompleteState)e.Result).State)
            {
                // No cancel is possible from here on. The message tells the user the closing work
                // is running.
                if (mWD != null)
                {
                    // キャンセルボタンを不可にする
                    mWD.DisableCancelation();
                    // メッセージを変更
                    mWD.Message = "終了処理中(中止できません)…";
                }

                // 置換テスト用ファイルパス
                planCount = 0;
                // The single file row copied at start. Its Name is the file path and its columns 7
                // hold the target charset.
                baseItem = mTempSet.FileList.Items[0];

                // シミュレーションダイアログの作成
                mSimD = new SimulationDialog();
                // The saved dialog settings are restored into the new dialog. After ShowDialog
                // they are read back into mSimDConf.
                mSimD.Config = mSimDConf;

                // 置換計画リストのデータでシミュレーションダイアログの
                // 結果リストビューを初期化する
                if (mTempSet.PlanList.Items.Count == 0)
                {
                    // With no checked plans, builds one row the same way PlanItemFromInput does,
                    // with the matched count inserted as the second column.
                    newitem = new ListViewItem("-");
                    // 置換対象行数
                    newitem.SubItems.Add(mTempSet.Results[0].MatchedCount.ToString("#,##0"));
                    // パターン
                    newitem.SubItems.Add(txtPattern.Text);
                    // 置換文字列
                    newitem.SubItems.Add(txtReplace.Text);
                    // 大文字小文字を同一視
                    if (chkICase.Checked)
                    {
                        newitem.SubItems.Add("○");
                    }
                    else
                    {
                        newitem.SubItems.Add("×");
                    }
                    // 正規表現 を使う
                    if (chkRegex.Checked)
                    {
                        newitem.SubItems.Add("○");
                    }
                    else
                    {
                        newitem.SubItems.Add("×");
                    }
                    // 複数行モード
                    if (chkRegex.Checked && chkMultiLine.Checked)
                    {
                        // Multi-line mode is shown as on only when regex mode is also on, matching
                        // how the rule itself is built.
                        newitem.SubItems.Add("○");
                    }
                    else
                    {
                        newitem.SubItems.Add("×");
                    }
                    // \nも改行文字扱い
                    if (chkRegex.Checked && chkLFIsChar.Checked)
                    {
                        // Shown as on only when both regex mode and the newline-as-character
                        // option are checked.
                        newitem.SubItems.Add("○");
                    }
                    else
                    {
                        newitem.SubItems.Add("×");
                    }
                    // コメント
                    newitem.SubItems.Add(txtComment.Text);
                    // This single row pairs with Results[0].
                    mSimD.ResultList.Items.Add(newitem);
                }
                else
                {
                    foreach (ListViewItem temp in mTempSet.PlanList.Items)
                    {
                        // Each checked plan is cloned and gets its matched count inserted at
                        // column 1. planCount pairs the n-th plan row with Results[n], which
                        // assumes one result per plan in the same order.
                        basePlanItem = (ListViewItem)temp.Clone();
                        // 置換対象行数
                        basePlanItem.SubItems.Insert(1,
                                                     new ListViewItem.ListViewSubItem(
                                                         basePlanItem,
                                                         mTempSet.Results[planCount].MatchedCount.ToString("#,##0")));
                        mSimD.ResultList.Items.Add(basePlanItem);
                        // With three plans, Results[0], Results[1] and Results[2] are read in
                        // turn.
                        planCount++;
                    }
                }
                
                // フォーム初期化情報
                // 置換テスト用ファイルパス
                mSimD.Path = baseItem.Name;
                
                // 置換シミュレーション フォルダ
                if (mBasicConf.SimulationFolderSamePlace)
                {
                    // フォルダ指定と同じ位置を採用なら、フォルダ名をセット
                    mSimD.SimulationFolder = Path.GetDirectoryName(baseItem.Name);
                }
                else
                {
                    // Otherwise the folder is the one fixed in the basic settings.
                    mSimD.SimulationFolder = mBasicConf.SimulationFolder;
                }
                
                // 変換後 文字セット
                if (baseItem.SubItems[7].Tag != null)
                {
                    // Uses the file's target code page when column 7 has a tag.
                    mSimD.ToCodePage = (int)baseItem.SubItems[7].Tag;
                }
                else
                {
                    // With no target tag, the dialog gets 437 even when column 5 holds a source
                    // code page. ReplaceItem handles the same case by falling back to the source
                    // code page.
                    mSimD.ToCodePage = 437;
                }
                
                // 起動に使うソフト
                mSimD.Editor = mBasicConf.Editor;

                // 置換対象外行
                mSimD.UnsimulatedStr = mTempSet.UnsimulatedStr;
                // シミュレーション結果行
                mSimD.SimulatedStr = mTempSet.SimulatedStr;

                // 待ち状態ダイアログを閉じて親フォームをアクティブにする
                ReplAceUtility.CloseChildWindow(this, mWD);

                // 一時保存したリストビューを開放
                if (mTempSet.FileList != null)
                {
                    // The temporary lists are released before the modal dialog opens, since
                    // everything the dialog needs has already been copied into it.
                    mTempSet.FileList.Dispose();
                }
                if (mTempSet.PlanList != null)
                {
                    mTempSet.PlanList.Dispose();
                }

                // Cleared while the dialog is up, so FileList and PlanList are null during its
                // lifetime.
                mTempSet.FileList = null;
                mTempSet.PlanList = null;

                // シミュレーションダイアログをモーダル表示
                mSimD.ShowDialog(this);

                // シミュレーションダイアログの設定
                mSimDConf = mSimD.Config;

                // シミュレーションダイアログを開放
                mSimD.Dispose();
                // Cleared so that mSimD refers to a dialog only while one is open.
                mSimD = null;
            }
            else
            {
                // 待ち状態ダイアログを閉じて親フォームをアクティブにする
                ReplAceUtility.CloseChildWindow(this, mWD);

                // 一時保存したリストビューを開放
                if (mTempSet.FileList != null)
                {
                    // On failure or cancellation only cleanup runs. The waiting dialog is closed
                    // here as well as possibly in the end report.
                    mTempSet.FileList.Dispose();
                }
                if (mTempSet.PlanList != null)
                {
                    mTempSet.PlanList.Dispose();
                }

                mTempSet.FileList = null;
                mTempSet.PlanList = null;
            }
        }

        // 置換実行 処理中
        private void bwReplace_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Replaces in every checked file with the compiled plan and collects one ReplaceResult
            // array per file into complete.Argument. This runs on the worker thread and works only
            // on the copied rows.
            Regex[] regexes;
            string[] replaces;
            string[] comments;
            string errMsg;
            string unsimulated;
            string simulated;
            ReplaceResult[] fileResults;
            ReplaceResult failed;
            List<ReplaceResult[]> results = new List<ReplaceResult[]>();
            CompleteState complete = new CompleteState();

            // The result object is set before any early return, so the completion handler can read
            // it.
            e.Result = complete;
            // Filled by bwReplace_ProgressChanged on the start report: the checked file rows and
            // the checked plan rows, both with their Name keys.
            mTempSet.FileList = new ListView();
            mTempSet.PlanList = new ListView();

            // UI スレッドでチェックしたファイルと置換計画をコピー
            ReplAceUtility.WaitingProgress(bwReplace, new ProgressState(ProgressState.MODE_START_VALUE, "置換処理 準備中..."));

            // 置換計画が正しくなければ、どのファイルも処理しない
            if (!CompileRules(mTempSet.PlanList, out regexes, out replaces, out comments, out errMsg))
            {
                // An invalid plan stops the whole run before any file is opened.
                complete.State = false;
                ReplAceUtility.WaitingProgress(bwReplace, new ProgressState(ProgressState.MODE_END_SHOW_VALUE, errMsg));
                return;
            }

            // Files are handled in CheckedItems order, and the results list keeps the same order.
            foreach (ListViewItem item in mTempSet.FileList.Items)
            {
                // 中止要求があったら、処理済みのファイルの結果を残して終了
                if (ReplAceUtility.Canceled(bwReplace, e, false))
                {
                    // Results already gathered are still passed on, because Argument is set after
                    // the loop.
                    break;
                }
                // State 2 makes the progress handler advance the per-file bar and reset the
                // per-plan bar.
                ReplAceUtility.WaitingProgress(bwReplace, new ProgressState(2, "置換中: " + item.Text));

                // A zero return means success. The force flag comes from the chkForce checkbox,
                // and simulation is false, so files are written.
                if (ReplaceItem(item, bwReplace, e, regexes, replaces, comments, chkForce.Checked, false,
                                out unsimulated, out simulated, out fileResults, out errMsg) == 0)
                {
                    // One array per file. The completion handler groups rows by file name and
                    // folder, not by this array boundary.
                    results.Add(fileResults);
                }
                else if (ReplAceUtility.Canceled(bwReplace, e, false))
                {
                    // A failure caused by cancellation ends the loop without adding a failure row.
                    break;
                }
                else
                {
                    // 処理できなかったファイルは、その理由を結果に残す(置換箇所がないので一覧の行は変えない)
                    failed = new ReplaceResult();
                    // The failure row uses the same file name and folder the successful rows
                    // carry, so it gets its own summary line in the result dialog.
                    failed.FileName = item.Text;
                    // Column 3 of the file row holds the folder.
                    failed.Place = item.SubItems[3].Text;
                    // Any run of newlines becomes one space so the message fits on one list row.
                    // For example, "a\n\nb" becomes "a b".
                    failed.Comment = Regex.Replace(errMsg, "\n+", " ");
                    results.Add(new ReplaceResult[] { failed });
                }
            }
            // Stored as ReplaceResult[][]. bwReplace_RunWorkerCompleted casts Argument back to
            // that type.
            complete.Argument = results.ToArray();
        }

        // 置換計画(チェックされた処理、なければ下部の入力内容)をコンパイル
        private bool CompileRules(ListView planList, out Regex[] regexes, out string[] replaces, out string[] comments, out string errMsg)
        {
            // Picks the rules, then lets ReplAceUtility.CompilePlan produce parallel arrays of
            // regexes, replacements and comments, or an error message.
            ListViewItem[] rules;

            if (planList.Items.Count == 0)
            {
                // With no plan rows, the input fields below the list form one rule, numbered "-".
                rules = new ListViewItem[] { PlanItemFromInput("-") };
            }
            else
            {
                rules = new ListViewItem[planList.Items.Count];
                // Copies the rows into an array in list order, so the rule order follows the plan
                // list.
                planList.Items.CopyTo(rules, 0);
            }
            // The result is returned unchanged. False means errMsg holds the reason and the out
            // arrays should not be used.
            return ReplAceUtility.CompilePlan(rules, out regexes, out replaces, out comments, out errMsg);
        }

        // ファイル一覧の行のファイルを、列5～8の文字セット・改行文字と設定のバックアップ・出力先・BOMで置換
        // (文字セットが未判定なら 437、変換後が未指定なら変換前のまま)
        private int ReplaceItem(ListViewItem item, System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e,
                                Regex[] regexes, string[] replaces, string[] comments, bool force, bool simulation,
                                out string unsimulated, out string simulated, out ReplaceResult[] results, out string errMsg)
        {
            // Column 5's tag is the source code page. With no tag, 437 is used.
            int fromCodePage = item.SubItems[5].Tag != null ? (int)item.SubItems[5].Tag : 437;
            // Column 6's tag is the source line ending. With no tag, 0 is used.
            int fromCRLF = item.SubItems[6].Tag != null ? (int)item.SubItems[6].Tag : 0;

            // An empty result folder is passed when results go next to the source, and an empty
            // backup folder when backups are off. Missing target tags in columns 7 and 8 fall back
            // to the source values. For example, untagged columns 5 and 7 give 437 for both the
            // source and the target code page.
            return ReplAceUtility.ExecuteReplace(worker, e, true, item.Name,
                                                 mBasicConf.ResultFolderSamePlace ? "" : mBasicConf.ResultFolder,
                                                 mBasicConf.Backup ? mBasicConf.BackupFolder : "",
                                                 fromCodePage,
                                                 item.SubItems[7].Tag != null ? (int)item.SubItems[7].Tag : fromCodePage,
                                                 fromCRLF,
                                                 item.SubItems[8].Tag != null ? (int)item.SubItems[8].Tag : fromCRLF,
                                                 mBasicConf.AddBOM, mBasicConf.AddBOMIfExists,
                                                 regexes, replaces, comments, force, simulation,
                                                 out unsimulated, out simulated, out results, out errMsg);
        }

        // 下部の入力内容から置換計画の行を作る(行モードと改行＝文字は正規表現のときのみ)
        private ListViewItem PlanItemFromInput(string seq)
        {
            // Column order is sequence, pattern, replacement, ignore case, regex, multi-line,
            // newline-as-character, comment. The same order is used for the checked plan rows, so
            // CompilePlan can read either kind the same way.
            return new ReplAceListViewItem(new string[] {
                seq,
                txtPattern.Text,
                txtReplace.Text,
                chkICase.Checked ? "○" : "×",
                chkRegex.Checked ? "○" : "×",
                chkRegex.Checked && chkMultiLine.Checked ? "○" : "×",
                chkRegex.Checked && chkLFIsChar.Checked ? "○" : "×",
                txtComment.Text });
        }

        // 置換実行
        private void bwReplace_ProgressChanged(
            object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            ListViewItem temp;
            // This handler drives the two-bar waiting dialog mWDA: bar 1 counts files and bar 2
            // counts steps within the current file.
            ProgressState state = (ProgressState)e.UserState;

            // UI スレッド(別スレッドはリストビューにアクセスできない)
            switch (state.State)
            {
                // Both copies keep their Name keys, and the file order here is the order the
                // worker processes files in.
                case ProgressState.MODE_START_VALUE:  // チェックしたリストビューを ListView にコピー
                    mWDA.Message1 = state.Message;
                    foreach (ListViewItem chkitem in lstFileList.CheckedItems)
                    {
                        temp = (ListViewItem)chkitem.Clone();
                        // The key is set so ReplaceItem receives the file's full path as
                        // item.Name.
                        temp.Name = chkitem.Name;
                        mTempSet.FileList.Items.Add(temp);
                    }

                    // 選択した置換計画を lstPlanList にコピー
                    foreach (ListViewItem planitem in lstPlanList.CheckedItems)
                    {
                        temp = (ListViewItem)planitem.Clone();
                        // Plans keep CheckedItems order, which becomes the rule order in
                        // CompileRules.
                        temp.Name = planitem.Name;
                        mTempSet.PlanList.Items.Add(temp);
                    }
                    
                    break;
                // Nothing is shown for this state during a replace.
                case ProgressState.MODE_SHOW_VALUE:
                    break;
                // Posted once per file by the worker before ReplaceItem runs.
                case 2:  // 全体の進捗
                    mWDA.Message1 = state.Message;
                    // Bar 1 advances by one file per report.
                    mWDA.ProgressBar1.Value = mWDA.ProgressBar1.Value + 1;
                    // Resets bar 2 so each file starts its inner progress from zero.
                    mWDA.ProgressBar2.Value = 0;
                    break;
                // State 3 updates the second message and advances bar 2 by one step.
                case 3:
                    mWDA.Message2 = state.Message;
                    mWDA.ProgressBar2.Value = mWDA.ProgressBar2.Value + 1;
                    break;
                // Closes mWDA rather than mWD, because this operation uses the two-bar dialog.
                case ProgressState.MODE_END_SHOW_VALUE:  // 終了処理
                    // 待ち状態ダイアログを閉じて親フォームをアクティブにする
                    ReplAceUtility.CloseChildWindow(this, mWDA);
                    // エラーメッセージ
                    MessageBox.Show(state.Message, this.Text);
                    break;
            }
            *state.ProgressEnd = 1;
        }

        // 置換実行
        private void bwReplace_RunWorkerCompleted(
            object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Turns the per-file result arrays into detail rows, one per result, and summary rows,
            // one per file. Files that changed get their charset and line-ending columns refreshed
            // in lstFileList, and then the result dialog is shown.
            ReplaceResult[][] retResult;
            ListViewItem resultitem;
            ListViewItem newitem;
            ListViewItem[] fileRows;
            ListViewItem[] lastFileRows;
            int matchCount;
            bool baseCharsetConverted;
            bool baseCRLFConverted;
            string baseFile;
            string basePlace;
            string charsetComment;
            string crlfComment;
            int baseToCodepage;
            string baseToCharset;
            int baseToCRLF;

            // 問答無用キャンセル
            if (e.Cancelled
                || ((CompleteState)e.Result).State)
            {
                // The closing work cannot be cancelled once it has started.
                if (mWDA != null)
                {
                    // キャンセルボタンを不可にする
                    mWDA.DisableCancelation();
                    // メッセージを変更
                    mWDA.Message1 = "終了処理中(中止できません)…";
                    // The per-step message is cleared because no file is being processed any more.
                    mWDA.Message2 = "";
                }

                // 置換結果を取り出す
                retResult = (ReplaceResult[][])((CompleteState)e.Result).Argument;

                // 置換結果を結果リストビューに格納する
                // 置換結果ダイアログの作成
                mRD = new ResultDialog();
                // The dialog gets the saved dialog settings, the basic and folder settings, and
                // mTempSet. Config is read back after ShowDialog.
                mRD.Config = mRDConf;
                mRD.BasicConf = mBasicConf;
                mRD.TempSet = mTempSet;
                mRD.FolderConf = mFolderConf;

                // Without at least one result in the first file's array, the dialog is shown with
                // empty lists.
                if (retResult.Length != 0 && retResult[0].Length != 0)
                {
                    if (mWDA != null)
                    {
                        // プログレスバー最大値設定
                        mWDA.ProgressBar1.Maximum = retResult.Length;
                        // Set for the first file's array here, and set again for each array inside
                        // the loop.
                        mWDA.ProgressBar2.Maximum = retResult[0].Length;
                        // プログレスバーゼロクリア
                        mWDA.ProgressBar1.Value = 0;
                        mWDA.ProgressBar2.Value = 0;
                    }

                    // The "base" values describe the file whose results are being summed. They
                    // start with the first result's file.
                    baseFile = retResult[0][0].FileName;
                    basePlace = retResult[0][0].Place;
                    baseToCodepage = retResult[0][0].ToCodepage;
                    baseToCharset = retResult[0][0].ToCharset;
                    // A file's target charset and line ending are taken from its first result
                    // only.
                    baseToCRLF = retResult[0][0].ToCRLF;

                    // Totals for the current base file, reset each time the file or folder
                    // changes.
                    matchCount = 0;
                    baseCharsetConverted = false;
                    baseCRLFConverted = false;

                    // Walks every result in order. A new file is detected by a change of file name
                    // or folder, not by the start of a new array.
                    foreach (ReplaceResult[] groupResult in retResult)
                    {
                        if (mWDA != null)
                        {
                            // プログレスバー最大値設定
                            mWDA.ProgressBar2.Maximum = groupResult.Length;
                            mWDA.ProgressBar2.Value = 0;
                        }

                        foreach (ReplaceResult repResult in groupResult)
                        {
                            // Detail row columns: file name, folder, matched count with thousands
                            // separators, comment.
                            resultitem = new ListViewItem(repResult.FileName);
                            resultitem.SubItems.Add(repResult.Place);
                            resultitem.SubItems.Add(repResult.MatchedCount.ToString("#,##0"));
                            resultitem.SubItems.Add(repResult.Comment);
                            // The key is folder plus file name joined by the system's separator, the
                            // same form Find uses against lstFileList.
                            resultitem.Name = Path.Combine(repResult.Place, repResult.FileName);

                            // 置換パターンごとの結果
                            mRD.ResultListDetail.Items.Add(resultitem);

                            // ファイル毎の結果(非同一ファイル名 or 非同一フォルダ名 なら)
                            if (baseFile != repResult.FileName || basePlace != repResult.Place)
                            {
                                // When the file or folder changes, a summary row is written for
                                // the previous base file with its total matched count and "あり"
                                // marks for conversions.
                                newitem = new ListViewItem(baseFile);
                                newitem.SubItems.Add(basePlace);
                                // Formatted with separators. For example, 1234 shows as 1,234.
                                newitem.SubItems.Add(matchCount.ToString("#,##0"));
                                // 文字セット変換・改行文字変換の有無
                                if (baseCharsetConverted)
                                {
                                    if (baseCRLFConverted)
                                    {
                                        charsetComment = "あり";
                                        crlfComment = "あり";
                                    }
                                    else
                                    {
                                        charsetComment = "あり";
                                        crlfComment = "";
                                    }
                                }
                                else if (baseCRLFConverted)
                                {
                                    charsetComment = "";
                                    crlfComment = "あり";
                                }
                                else
                                {
                                    charsetComment = "";
                                    crlfComment = "";
                                }
                                newitem.SubItems.Add(charsetComment);
                                newitem.SubItems.Add(crlfComment);
                                // Same key form as the detail rows and as lstFileList's Name, so
                                // Find below can match the row.
                                newitem.Name = Path.Combine(basePlace, baseFile);

                                // ファイルごとの結果
                                mRD.ResultListSummary.Items.Add(newitem);

                                // A file gets its list row refreshed only if something matched or
                                // a conversion took place.
                                if (matchCount > 0 || baseCharsetConverted || baseCRLFConverted)
                                {
                                    // リストビューの当ファイル 文字セット・改行文字を書き換え
                                    fileRows = lstFileList.Items.Find(newitem.Name, false);
                                    // A file whose row is not found, or is no longer in the list,
                                    // is skipped without error.
                                    if (fileRows.Length > 0)
                                    {
                                        // 置換後 文字セットを最初のファイルに戻す
                                        fileRows[0].SubItems[5].Text = baseToCharset;
                                        // Columns 5 and 6 (source) are set to the target values,
                                        // because the file on disk now has the target charset and
                                        // line ending. Columns 7 and 8 are set to the same values.
                                        fileRows[0].SubItems[5].Tag = baseToCodepage;

                                        // 置換後 改行文字を最初のファイルに戻す
                                        fileRows[0].SubItems[6].Text = ReplAceUtility.CRLFString(baseToCRLF);
                                        // The tag keeps the numeric code and the text is its label
                                        // from CRLFString.
                                        fileRows[0].SubItems[6].Tag = baseToCRLF;

                                        // 変更後(置換後) 文字セット
                                        fileRows[0].SubItems[7].Text = baseToCharset;
                                        fileRows[0].SubItems[7].Tag = baseToCodepage;

                                        // 変更後(置換後) 改行文字
                                        fileRows[0].SubItems[8].Text = ReplAceUtility.CRLFString(baseToCRLF);
                                        fileRows[0].SubItems[8].Tag = baseToCRLF;
                                    }
                                }

                                // The current result becomes the new base, and its values feed the
                                // next summary row.
                                baseFile = repResult.FileName;
                                basePlace = repResult.Place;
                                baseToCodepage = repResult.ToCodepage;
                                baseToCharset = repResult.ToCharset;
                                baseToCRLF = repResult.ToCRLF;

                                // Counts are reset before the current result is added below, so it
                                // counts toward its own file.
                                matchCount = 0;
                                baseCharsetConverted = false;
                                baseCRLFConverted = false;
                            }
                            // The count and the conversions are taken after a possible reset, so
                            // the current result counts toward its own file.
                            matchCount = matchCount + repResult.MatchedCount;

                            // 文字セットの変換があったか
                            if (!baseCharsetConverted
                                && repResult.Comment == "文字セット変換")
                            {
                                // A charset conversion is recognised by the exact comment
                                // "文字セット変換" on a result row. Once set, the flag stays on until the
                                // file changes.
                                baseCharsetConverted = true;
                            }

                            // 改行文字の変換を行ったか
                            if (!baseCRLFConverted
                                && repResult.Comment == "改行文字変換")
                            {
                                // A line-ending conversion is likewise recognised by the comment
                                // "改行文字変換".
                                baseCRLFConverted = true;
                            }

                            if (mWDA != null)
                            {
                                // プログレスバー
                                mWDA.ProgressBar2.Value = mWDA.ProgressBar2.Value + 1;
                            }
                        } // foreach (ReplaceResult repResult in groupResult)

                        // Bar 1 advances once per result array.
                        if (mWDA != null)
                        {
                            // プログレスバー
                            mWDA.ProgressBar1.Value = mWDA.ProgressBar1.Value + 1;
                        }
                    } // foreach (ReplaceResult[] groupResult in retResult)

                    // The loop writes a summary only when the file changes, so the last base
                    // file's summary is written here. For example, results A(2), A(3), B(0)
                    // produce A with 5 inside the loop and B with 0 here.
                    newitem = new ListViewItem(baseFile);
                    newitem.SubItems.Add(basePlace);
                    newitem.SubItems.Add(matchCount.ToString("#,##0"));
                    // 文字セット変換・改行文字変換の有無
                    if (baseCharsetConverted)
                    {
                        if (baseCRLFConverted)
                        {
                            charsetComment = "あり";
                            crlfComment = "あり";
                        }
                        else
                        {
                            charsetComment = "あり";
                            crlfComment = "";
                        }
                    }
                    else if (baseCRLFConverted)
                    {
                        charsetComment = "";
                        crlfComment = "あり";
                    }
                    else
                    {
                        charsetComment = "";
                        crlfComment = "";
                    }
                    newitem.SubItems.Add(charsetComment);
                    newitem.SubItems.Add(crlfComment);
                    newitem.Name = Path.Combine(basePlace, baseFile);

                    // ファイルごとの結果
                    mRD.ResultListSummary.Items.Add(newitem);

                    // The same refresh rule as inside the loop, applied to the last file.
                    if (matchCount > 0 || baseCharsetConverted || baseCRLFConverted)
                    {
                        // リストビューの当ファイル 文字セット・改行文字を書き換え
                        lastFileRows = lstFileList.Items.Find(newitem.Name, false);
                        // Updates only the first row matching the key.
                        if (lastFileRows.Length > 0)
                        {
                            // 置換後 文字セットを最初のファイルに戻す
                            lastFileRows[0].SubItems[5].Text = baseToCharset;
                            lastFileRows[0].SubItems[5].Tag = baseToCodepage;

                            // 置換後 改行文字を最初のファイルに戻す
                            lastFileRows[0].SubItems[6].Text = ReplAceUtility.CRLFString(baseToCRLF);
                            lastFileRows[0].SubItems[6].Tag = baseToCRLF;

                            // 変更後(置換後) 文字セット
                            lastFileRows[0].SubItems[7].Text = baseToCharset;
                            lastFileRows[0].SubItems[7].Tag = baseToCodepage;

                            // 変更後(置換後) 改行文字
                            lastFileRows[0].SubItems[8].Text = ReplAceUtility.CRLFString(baseToCRLF);
                            lastFileRows[0].SubItems[8].Tag = baseToCRLF;
                        }
                    }
                } // if (retResult.Length != 0 && retResult[0].Length != 0)

                // 待ち状態ダイアログを閉じて親フォームをアクティブにする
                ReplAceUtility.CloseChildWindow(this, mWDA);

                // 一時保存したリストビューを開放
                if (mTempSet.FileList != null)
                {
                    // The temporary lists are released before the modal dialog, which takes its
                    // data from mRD's own lists.
                    mTempSet.FileList.Dispose();
                }
                if (mTempSet.PlanList != null)
                {
                    mTempSet.PlanList.Dispose();
                }

                // Both are cleared, so the next run starts from null.
                mTempSet.FileList = null;
                mTempSet.PlanList = null;

                // 結果ダイアログをモーダル表示
                mRD.ShowDialog(this);

                // 置換結果ダイアログの設定
                mRDConf = mRD.Config;

                // 結果ダイアログを開放
                mRD.Dispose();
                // Cleared so that mRD refers to a dialog only while it is shown.
                mRD = null;
            }
            else
            {
                // 待ち状態ダイアログを閉じて親フォームをアクティブにする
                ReplAceUtility.CloseChildWindow(this, mWDA);

                // 一時保存したリストビューを開放
                if (mTempSet.FileList != null)
                {
                    // When the run was not accepted, only the waiting dialog is closed and the
                    // temporary lists are released.
                    mTempSet.FileList.Dispose();
                }
                if (mTempSet.PlanList != null)
                {
                    mTempSet.PlanList.Dispose();
                }

                mTempSet.FileList = null;
                mTempSet.PlanList = null;
            }
        }
    }
}
