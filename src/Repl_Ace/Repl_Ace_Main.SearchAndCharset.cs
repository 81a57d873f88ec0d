/*
 * Drives the main form's search and replace text dialogs and the background jobs that build the
 * file list and set or convert its charset columns. Each job follows one pattern. DoWork runs on a
 * BackgroundWorker and fills the shared scratch list mTempSet.FileList. ProgressChanged runs on
 * the UI thread, copies finished rows into lstFileList every 20 files and writes 1 through
 * state.ProgressEnd. RunWorkerCompleted copies the rows left over, closes the wait dialog mWD and
 * disposes the scratch list. For the charset jobs, DoWork must send MODE_START_VALUE first,
 * because that handler fills the scratch list with clones of the checked rows, which are later
 * matched to lstFileList.CheckedItems by index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Repl_Ace
{
	public partial class Repl_Ace_Main : Form {
		#region 拡大表示 検索文字列用 イベント
		/// <summary>
		/// Opens the zoom editor on the pattern box. ZoomKind 0 marks the search side; the replace
		/// handler passes 1.
		/// </summary>
		private void mnuPattern_Zoom_Click(Object sender, EventArgs e) {
			mZD = new ZoomDialog();
			mZD.Config		= mZDConf;
			mZD.DefaultCRLF	= mCharsetConf.DefaultCRLF;
			mZD.Content		= this.txtPattern.Text;
			mZD.ZoomKind	= 0;

			// Only OK writes the edited text back; Cancel leaves the pattern box untouched.
			if (mZD.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				this.txtPattern.Text	= mZD.ZoomStr;
			}

			// The dialog's settings are stored even after Cancel, so the next zoom dialog opens
			// with the same settings.
			mZDConf	= mZD.Config;
			mZD.Dispose();
			// The field is cleared so no other handler can reach the disposed dialog.
			mZD		= null;
		}

		/// <summary>
		/// Opens the multi-line editor on the pattern box and feeds its result back into the search
		/// options.
		/// </summary>
		private void mnuPattern_MultiLine_Click(Object sender, EventArgs e) {
			mMD = new MultiLineDialog();
			mMD.Config	= mMDConf;
			mMD.Content	= this.txtPattern.Text;

			if (mMD.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				this.txtPattern.Text 	= mMD.MultiLineStr;
				// Text from the multi-line editor is treated as a regular expression, so the regex
				// option is switched on whenever OK is pressed.
				this.chkRegex.Checked	= true;
				// Multi-line mode stays on only if it was already on and the dialog reports no
				// line break (ExistsCRLF false). In every other case it is turned off.
				if (this.chkMultiLine.Checked == true && mMD.ExistsCRLF == false) {
					this.chkMultiLine.Checked = true;
				} else {
					this.chkMultiLine.Checked = false;
				}
			}

			// As with the zoom dialog, the multi-line settings are kept whatever button closed it.
			mMDConf	= mMD.Config;
			mMD.Dispose();
			mMD 	= null;
		}
		#endregion

		#region 拡大表示 置換文字列用 イベント
		/// <summary>
		/// Same flow as the pattern zoom handler, but on the replace box with ZoomKind 1.
		/// </summary>
		private void mnuReplace_Zoom_Click(Object sender, EventArgs e) {
			mZD = new ZoomDialog();
			mZD.Config		= mZDConf;
			mZD.DefaultCRLF	= mCharsetConf.DefaultCRLF;
			mZD.Content		= this.txtReplace.Text;
			mZD.ZoomKind	= 1;

			if (mZD.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				this.txtReplace.Text = mZD.ZoomStr;
			}

			mZDConf	= mZD.Config;
			mZD.Dispose();
			mZD		= null;
		}

		/// <summary>
		/// Same flow as the pattern multi-line handler, but it writes to the replace box. The regex
		/// and multi-line options it sets are the same shared check boxes.
		/// </summary>
		private void mnuReplace_MultiLine_Click(Object sender, EventArgs e) {
			mMD = new MultiLineDialog();
			mMD.Config	= mMDConf;
			mMD.Content	= this.txtReplace.Text;

			if (mMD.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				this.txtReplace.Text 	= mMD.MultiLineStr;
				this.chkRegex.Checked	= true;
				if (this.chkMultiLine.Checked == true && mMD.ExistsCRLF == false) {
					this.chkMultiLine.Checked = true;
				} else {
					this.chkMultiLine.Checked = false;
				}
			}

			mMDConf	= mMD.Config;
			mMD.Dispose();
			mMD 	= null;
		}
		#endregion

		#region 機能イベント ファイル一覧検索
		/// <summary>
		/// ファイル一覧検索 処理中
		/// </summary>
		private void bwSearch_DoWork(Object sender, DoWorkEventArgs e) {
			string	folder;
			string	trgFile;

			// An empty file pattern falls back to "*.*", so every file in the folder is listed.
			folder			= this.txtDir.Text;
			trgFile			= (	this.txtFilePattern.Text == ""
							?	"*.*"
							:	this.txtFilePattern.Text);

			// Search sets the State of this result to false when the starting folder can't be
			// read. RunWorkerCompleted reads it to decide whether to merge rows.
			e.Result		= new CompleteState();

			// Scratch list and counters are reset per run. FileNum counts every file found and
			// ends up in the result label; NextFileNum is reset for the progress handlers that
			// share mTempSet.
			mTempSet.FileList		= new ListView();
			mTempSet.OldDir			= "";
			mTempSet.FileNum		= 0;
			mTempSet.NextFileNum	= 0;

			// pTop is true here, so an unreadable starting folder ends the whole search with a
			// message.
			Search(this.bwSearch, folder, trgFile, true, e);
		}

		/// <summary>
		/// ファイル一覧検索 フォルダ内の検索
		/// pTop は検索を始めたフォルダか。読めないフォルダは、検索を始めたフォルダならメッセージを
		/// 出して終了し、サブフォルダなら読み飛ばす。
		/// </summary>
		private void Search(BackgroundWorker pWorker, string pFolder, string pPattern, bool pTop, DoWorkEventArgs e) {
			string[]	files;
			string[]	dirs;

			try {
				// Both listings are taken before any row is added, so a folder that fails to list
				// contributes no files at all.
				files	= Directory.GetFiles(pFolder, pPattern);
				// Without the subfolder option the folder list is empty, and the recursion below
				// never runs.
				dirs	= (this.chkSubFolder.Checked ? Directory.GetDirectories(pFolder) : new string[0]);
			} catch (Exception ex) {
				// Only a failure at the starting folder is reported. A failing subfolder just
				// returns, and its siblings are still searched.
				if (pTop) {
					((CompleteState)e.Result).State	= false;
					ReplAceUtility.WaitingProgress(pWorker, new ProgressState(ProgressState.MODE_END_SHOW_VALUE, "フォルダを検索できません。\n\n" + pFolder + "\n\n" + ex.Message));
				}
				return;
			}

			// Files of a folder are listed before its subfolders, giving a depth-first order.
			// Cancellation is checked before every file and every subfolder.
			foreach (string file in files) {
				if (ReplAceUtility.Canceled(pWorker, e, true)) {
					return;
				}
				AddFileItem(pWorker, pFolder, file);
			}

			foreach (string dir in dirs) {
				if (ReplAceUtility.Canceled(pWorker, e, true)) {
					return;
				}
				// Subfolders are always searched with pTop false.
				Search(pWorker, dir, pPattern, false, e);
			}
		}

		/// <summary>
		/// ファイル一覧検索 見つかったファイルを一覧に追加(20件ごとに進捗報告)
		/// </summary>
		private void AddFileItem(BackgroundWorker pWorker, string pFolder, string pPath) {
			FileInfo		info;
			ListViewItem	item;

			info	= new FileInfo(pPath);
			// Row layout: 0 name, 1 size with thousands separators, 2 extension without its dot, 3
			// folder, 4 last write time, and 5 to 8 empty until charset detection fills them.
			item	= new ReplAceListViewItem(new string[] {
						info.Name,
						info.Length.ToString("#,##0"),
						info.Extension.TrimStart('.'),
						pFolder,
						info.LastWriteTime.ToString("yyyy/MM/dd HH:mm:ss"),
						"", "", "", "" });
			// Name holds the full path. DetectCharset reads the file through it, and every clone
			// made later copies it by hand.
			item.Name	= Path.Combine(pFolder, info.Name);

			// Detection is optional. A file that can't be read still appears in the list, with
			// columns 5 to 8 blank.
			if (this.chkCharset.Checked) {
				try {
					DetectCharset(item);
				} catch (Exception) {
					// 読めないファイルは判定しないまま一覧に載せる
				}
			}

			mTempSet.FileList.Items.Add(item);
			mTempSet.FileNum++;

			// A report is sent at FileNum 20, 40, 60 and so on. Files after the last multiple of
			// 20 are moved into the visible list by RunWorkerCompleted.
			if (mTempSet.FileNum % 20 == 0) {
				ReplAceUtility.WaitingProgress(pWorker, new ProgressState(ProgressState.MODE_SHOW_VALUE, mTempSet.FileNum.ToString("#,##0") + " 個のファイルが見つかりました…\n" + pFolder));
			}
		}

		/// <summary>
		/// 文字セットと改行文字の判定(列5～8に判定結果を設定する)
		/// 文字セットが判定できなければデフォルトの文字セットとする。
		/// </summary>
		private unsafe void DetectCharset(ListViewItem pItem) {
			byte[]		buffer;
			int			codePage;
			Encoding	enc;
			int			crlf;

			// The whole file is read into memory, both to detect the code page and to decode it
			// for the line-ending check.
			buffer		= File.ReadAllBytes(pItem.Name);
			// A result of 0 means no code page was detected, and the configured default code page
			// is used instead.
			codePage	= mIML2->DetectInputCodepage(buffer);
			enc			= Encoding.GetEncoding(codePage == 0 ? mCharsetConf.DefaultCodePage : codePage);
			// Line endings are detected on the decoded text, so they are read in the chosen
			// encoding.
			crlf		= ReplAceUtility.DetectCRLF(enc.GetString(buffer));

			// Columns 5 and 6 record the detected charset and line ending. Columns 7 and 8, the
			// conversion target, start out identical to them, so an untouched row asks for no
			// change. Each Tag holds the code page or line-ending value that later code casts back
			// to int.
			pItem.SubItems[5].Text	= enc.EncodingName;
			pItem.SubItems[5].Tag	= enc.CodePage;
			pItem.SubItems[6].Text	= ReplAceUtility.CRLFString(crlf);
			pItem.SubItems[6].Tag	= crlf;
			pItem.SubItems[7].Text	= enc.EncodingName;
			pItem.SubItems[7].Tag	= enc.CodePage;
			pItem.SubItems[8].Text	= ReplAceUtility.CRLFString(crlf);
			pItem.SubItems[8].Tag	= crlf;
		}

		/// <summary>
		/// ファイル一覧検索 進捗状況表示 中
		/// ※ 引数の e によって、途中でループ脱出可能。中止ボタンの影響を受ける。
		/// </summary>
		private unsafe void bwSearch_ProgressChanged(Object sender, ProgressChangedEventArgs e) {
			ListViewItem	item;
			ProgressState	state	= (ProgressState)e.UserState;

			// After the switch, 1 is written through state.ProgressEnd for every mode, including
			// ones with no case, which marks this report as handled.
			switch (state.State) {
				case ProgressState.MODE_SHOW_VALUE: {
					// Rows collected since the last report are cloned into the visible list,
					// checked by default, and the scratch list is then cleared. Each report
					// therefore moves only new rows.
					if (mTempSet.FileList != null) {
						foreach (ListViewItem found in mTempSet.FileList.Items) {
							// Name and Tag are set explicitly next to the clone, because the row's
							// path lives in Name.
							item			= (ListViewItem)found.Clone();
							item.Name		= found.Name;
							item.Tag		= found.Tag;
							item.Checked	= true;

							this.lstFileList.Items.Add(item);
						}

						mTempSet.FileList.Items.Clear();
					}

					mWD.Message = state.Message;
				}

				break;

				case ProgressState.MODE_END_SHOW_VALUE: {
					// A failure report (an unreadable starting folder) closes the wait dialog
					// here. That is why RunWorkerCompleted skips its own close when State is
					// false.
					ReplAceUtility.CloseChildWindow(this, mWD);
					MessageBox.Show(state.Message, this.Text);
				}

				break;
			}

			*state.ProgressEnd	= 1;
		}

		/// <summary>
		/// ファイル一覧検索 終了後処理
		/// </summary>
		private void bwSearch_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e) {
			// Rows are merged only if the run was cancelled or State is still true. e.Cancelled is
			// tested first because reading e.Result of a cancelled run throws.
			ListViewItem	item;

			// 検索結果 反映
			if (e.Cancelled || ((CompleteState)e.Result).State) {
				if (mWD != null) {
					mWD.DisableCancelation();	// 中止ボタンを無効にする
					mWD.Message		= "収集した情報を整理中(中止できません)…";
				}

				// The list is marked as sorted ascending before the comparer is attached below.
				mTempSet.Ascending	= true;

				if (mTempSet.FileList != null) {
					try {
						if (mWD != null) {
							mWD.ProgressBar.Style		= ProgressBarStyle.Continuous;
							// The bar counts only the rows still in the scratch list, which are
							// the files found after the last 20-file report.
							mWD.ProgressBar.Maximum		= mTempSet.FileList.Items.Count;
							mWD.ProgressBar.Value 		= 0;
						}

						// Same cloning as in the progress handler, so rows from both paths look
						// alike.
						foreach (ListViewItem found in mTempSet.FileList.Items) {
							item			= (ListViewItem)found.Clone();
							item.Name		= found.Name;
							item.Tag		= found.Tag;
							item.Checked	= true;

							this.lstFileList.Items.Add(item);

							if (mWD != null) {
								mWD.ProgressBar.Value = mWD.ProgressBar.Value + 1;
							}
						}

						// The comparer is attached only after all rows are in, and only if no
						// exception occurred while adding them.
						this.lstFileList.ListViewItemSorter = new ListViewItemComparer();
					} catch (Exception ex) {
						// If adding rows fails, the dialog is closed before the message box so the
						// box isn't hidden behind it.
						ReplAceUtility.CloseChildWindow(this, mWD);
						MessageBox.Show(ex.Message, this.Text);
					}
				}

				ReplAceUtility.CloseChildWindow(this, mWD);	// 終了or完了/中止なのでプロセスダイアログを閉じる
			}

			// Everything from here on runs even when the run failed, so the scratch list is always
			// released and the count label is refreshed.
			this.lstFileList.Focus();

			if (mTempSet.FileList != null) {
				mTempSet.FileList.Dispose();
			}

			mTempSet.FileList	= null;
			// FileNum includes files already moved during progress reports, so the label shows the
			// total found.
			this.lblFileList.Text	= mTempSet.FileNum.ToString("#,##0") + " 個のファイルが見つかりました。";
			this.lblFileList.Refresh();
		}
		#endregion

		#region 機能イベント D&Dでのファイル一覧検索
		/// <summary>
		/// ファイル一覧検索 処理中(ドロップされたファイル・フォルダ、コマンドライン引数)
		/// ファイルはそのまま、フォルダは検索ファイル名で検索する。
		/// </summary>
		private void bwDraggedSearch_DoWork(Object sender, DoWorkEventArgs e) {
			string	trgFile;
			string	path;

			// Same defaults and reset as a folder search, but the paths come from e.Argument
			// (dropped items or command-line arguments).
			trgFile			= (	this.txtFilePattern.Text == ""
							?	"*.*"
							:	this.txtFilePattern.Text);

			e.Result		= new CompleteState();

			mTempSet.FileList		= new ListView();
			mTempSet.OldDir			= "";
			mTempSet.FileNum		= 0;
			mTempSet.NextFileNum	= 0;

			// A dropped folder that can't be read sets State to false through Search, and the next
			// iteration stops the loop.
			foreach (string arg in (string[])e.Argument) {
				// 中止、または読めないフォルダを報告して終了した場合
				if (ReplAceUtility.Canceled(this.bwDraggedSearch, e, true) || !((CompleteState)e.Result).State) {
					break;
				}

				// Full paths make relative command-line arguments resolve against the current
				// directory.
				path	= Path.GetFullPath(arg);
				// Each folder is searched as a starting folder with the file pattern. A single
				// file is added directly, without checking it against the pattern. A path that is
				// neither is ignored.
				if (Directory.Exists(path)) {
					Search(this.bwDraggedSearch, path, trgFile, true, e);
				} else if (File.Exists(path)) {
					AddFileItem(this.bwDraggedSearch, Path.GetDirectoryName(path), path);
				}
			}
		}

		/// <summary>
		/// ファイル一覧検索 進捗状況表示 中
		/// </summary>
		private void bwDraggedSearch_ProgressChanged(Object sender, ProgressChangedEventArgs e) {
			// Dropped-item searches share the folder search's handlers, since both fill the same
			// scratch list.
			bwSearch_ProgressChanged(sender, e);
		}

		/// <summary>
		/// ファイル一覧検索 終了後処理
		/// </summary>
		private void bwDraggedSearch_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e) {
			bwSearch_RunWorkerCompleted(sender, e);
		}
		#endregion

		#region 機能イベント 文字セット強制 共通 バックグラウンド処理
		/// <summary>
		/// 文字セット判定 バックグラウンド処理中
		/// ※ 引数の e によって、途中でループ脱出可能。中止ボタンの影響を受ける。
		/// </summary>
		private void bwCharset_DoWork(object sender, DoWorkEventArgs e) {
			// Charset detection reuses the scratch list, which is filled on the UI thread by the
			// start report below.
			e.Result = new CompleteState();
			mTempSet.FileList = new ListView();

			// The start report makes the UI handler clone every checked row into the scratch list.
			ReplAceUtility.WaitingProgress(this.bwCharset, new ProgressState(ProgressState.MODE_START_VALUE, "文字セット 判定中..."));
			mTempSet.FileNum = 0;
			mTempSet.NextFileNum = 0;
			// MaxNum is read after the start report, because the list is empty until that handler
			// runs. Reading it earlier would always give zero.
			mTempSet.MaxNum = mTempSet.FileList.Items.Count;

			// Items are worked on as clones, so the visible rows change only when a progress
			// handler copies columns 5 to 8 back.
			foreach (ListViewItem work in mTempSet.FileList.Items) {
				if (ReplAceUtility.Canceled(this.bwCharset, e, true)) {
					break;
				}

				// A file that can't be read keeps the charset columns it already had.
				try {
					DetectCharset(work);
				} catch (Exception) {
					// 読めないファイルは判定前のまま
				}

				mTempSet.FileNum++;

				// Reports every 20 files. Each report carries no message, only the new FileNum,
				// which the handler reads from mTempSet.
				if (mTempSet.FileNum % 20 == 0) {
					// 進捗レポート
					ReplAceUtility.WaitingProgress(this.bwCharset, new ProgressState(ProgressState.MODE_SHOW_VALUE));
				}
			}
		}

		/// <summary>
		/// Handles reports for the detection job. Rows are matched by position: clone i is written
		/// back to lstFileList.CheckedItems[i], which relies on the checked rows staying the same
		/// and in the same order while the job runs.
		/// </summary>
		private unsafe void bwCharset_ProgressChanged(object sender, ProgressChangedEventArgs e) {
			int i;
			ProgressState state = (ProgressState)e.UserState;

			switch (state.State) {
				case ProgressState.MODE_START_VALUE: {
					mWD.Message = state.Message;

					// Clones keep Name, the file path, so DetectCharset can open each file on the
					// worker thread.
					foreach (ListViewItem item in this.lstFileList.CheckedItems) {
						ListViewItem work = (ListViewItem)item.Clone();
						work.Name = item.Name;
						mTempSet.FileList.Items.Add(work);
					}
				}
				break;

				case ProgressState.MODE_SHOW_VALUE: {
					if (mTempSet.FileList != null) {
						// Copies columns 5 to 8 for the rows finished since the last report, from
						// NextFileNum up to FileNum minus 1.
						for (i = mTempSet.NextFileNum; i < mTempSet.FileNum; i++) {
							if (i >= 0) {
								this.lstFileList.CheckedItems[i].SubItems[5].Text = mTempSet.FileList.Items[i].SubItems[5].Text;
								this.lstFileList.CheckedItems[i].SubItems[5].Tag = mTempSet.FileList.Items[i].SubItems[5].Tag;
								this.lstFileList.CheckedItems[i].SubItems[6].Text = mTempSet.FileList.Items[i].SubItems[6].Text;
								this.lstFileList.CheckedItems[i].SubItems[6].Tag = mTempSet.FileList.Items[i].SubItems[6].Tag;
								this.lstFileList.CheckedItems[i].SubItems[7].Text = mTempSet.FileList.Items[i].SubItems[7].Text;
								this.lstFileList.CheckedItems[i].SubItems[7].Tag = mTempSet.FileList.Items[i].SubItems[7].Tag;
								this.lstFileList.CheckedItems[i].SubItems[8].Text = mTempSet.FileList.Items[i].SubItems[8].Text;
								this.lstFileList.CheckedItems[i].SubItems[8].Tag = mTempSet.FileList.Items[i].SubItems[8].Tag;
							}
						}
					}

					// The next report starts where this one stopped, so no row is copied twice.
					mTempSet.NextFileNum = mTempSet.FileNum;
					// Progress is a percentage. For example, FileNum 40 with MaxNum 250 gives 4000
					// / 250 = 16.
					mWD.ProgressBar.Value = (mTempSet.FileNum * 100) / mTempSet.MaxNum;
				}
				break;

				case ProgressState.MODE_END_SHOW_VALUE: {
					ReplAceUtility.CloseChildWindow(this, mWD);
					MessageBox.Show(state.Message, this.Text);
				}
				break;
			}

			*state.ProgressEnd = 1;
		}

		private void bwCharset_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
			int i;
			// Same merge rule as the file search: cancelled runs and runs whose State is true get
			// their remaining rows copied.
			if (e.Cancelled || ((CompleteState)e.Result).State) {
				if (mWD != null) {
					mWD.DisableCancelation();
					mWD.Message = "収集した情報を整理中(中止できません)…";
				}

				if (mTempSet.FileList != null) {
					if (mWD != null) {
						mWD.ProgressBar.Style = ProgressBarStyle.Continuous;
						// For example, FileNum 45 and NextFileNum 40 give a Maximum of 45 - 39 =
						// 6. The loop then copies rows 40 to 44 and advances the bar five times.
						mWD.ProgressBar.Maximum = mTempSet.FileNum - (mTempSet.NextFileNum - 1);
						mWD.ProgressBar.Value = 0;
					}

					// Copies the rows finished after the last 20-file report. For a run of 45
					// files, these are rows 40 to 44.
					for (i = mTempSet.NextFileNum; i < mTempSet.FileNum; i++) {
						if (i >= 0) {
							this.lstFileList.CheckedItems[i].SubItems[5].Text = mTempSet.FileList.Items[i].SubItems[5].Text;
							this.lstFileList.CheckedItems[i].SubItems[5].Tag = mTempSet.FileList.Items[i].SubItems[5].Tag;
							this.lstFileList.CheckedItems[i].SubItems[6].Text = mTempSet.FileList.Items[i].SubItems[6].Text;
							this.lstFileList.CheckedItems[i].SubItems[6].Tag = mTempSet.FileList.Items[i].SubItems[6].Tag;
							this.lstFileList.CheckedItems[i].SubItems[7].Text = mTempSet.FileList.Items[i].SubItems[7].Text;
							this.lstFileList.CheckedItems[i].SubItems[7].Tag = mTempSet.FileList.Items[i].SubItems[7].Tag;
							this.lstFileList.CheckedItems[i].SubItems[8].Text = mTempSet.FileList.Items[i].SubItems[8].Text;
							this.lstFileList.CheckedItems[i].SubItems[8].Tag = mTempSet.FileList.Items[i].SubItems[8].Tag;
						}

						if (mWD != null) {
							this.mWD.ProgressBar.Value = this.mWD.ProgressBar.Value + 1;
						}
					}
				}

				ReplAceUtility.CloseChildWindow(this, mWD);
			}

			// The scratch list is disposed whether or not the run succeeded.
			this.lstFileList.Focus();

			if (mTempSet.FileList != null) {
				mTempSet.FileList.Dispose();
			}

			mTempSet.FileList = null;
		}

		/// <summary>
		/// 文字セット変換を今すぐ実行 バックグラウンド処理中
		/// 引数は通常の変換なら true、強制的に変換なら false。
		/// ※ 引数の e によって、途中でループ脱出可能。中止ボタンの影響を受ける。
		/// </summary>
		private void bwCnvCharset_DoWork(object sender, DoWorkEventArgs e) {
			// An argument of true means a normal conversion; false forces it, and force holds the
			// negated value.
			bool			force;
			string			errMsg;
			List<string>	errors;

			e.Result = new CompleteState();

			force = !(bool)e.Argument;
			// Reasons for failed conversions are collected and shown together in a single message
			// at the end.
			errors = new List<string>();
			mTempSet.FileList = new ListView();

			ReplAceUtility.WaitingProgress(this.bwCnvCharset, new ProgressState(ProgressState.MODE_START_VALUE, "文字セット 変換中..."));
			mTempSet.FileNum = 0;
			mTempSet.NextFileNum = 0;
			// As in detection, the count is only valid after the start report has filled the
			// scratch list.
			mTempSet.MaxNum = mTempSet.FileList.Items.Count;

			foreach (ListViewItem work in mTempSet.FileList.Items) {
				if (ReplAceUtility.Canceled(this.bwCnvCharset, e, true)) {
					break;
				}

				// ConvertCharset returns an empty string on success and a reason otherwise.
				errMsg = ConvertCharset(work, force);
				if (errMsg != "") {
					// Runs of line breaks in a reason are collapsed to one space, so each file
					// takes one line of the final message.
					errors.Add(Regex.Replace(errMsg, "\n+", " "));
				}

				mTempSet.FileNum++;

				// After the loop, an end report is always sent. Its message is empty when every
				// file converted, and the handler then closes the dialog without a message box.
				if (mTempSet.FileNum % 20 == 0) {
					// 進捗レポート
					ReplAceUtility.WaitingProgress(this.bwCnvCharset, new ProgressState(ProgressState.MODE_SHOW_VALUE));
				}
			}

			// 変換できなかったファイルの一覧(なければ黙って閉じる)
			ReplAceUtility.WaitingProgress(this.bwCnvCharset, new ProgressState(ProgressState.MODE_END_SHOW_VALUE,
				errors.Count == 0 ? "" : "文字セットを変換できなかったファイルがあります。\n\n" + string.Join("\n", errors.ToArray())));
		}

		/// <summary>
		/// 文字セット・改行文字を列7・8のとおりに変換し、列5・6を変換後の状態にする
		/// 戻り値は変換できなかった理由(変換できたら空文字列)
		/// </summary>
		private string ConvertCharset(ListViewItem pItem, bool pForce) {
			// Runs ReplaceItem with no patterns and no replacements, so the only work left for it
			// is converting the file to the charset and line ending in columns 7 and 8.
			string			unsimulated;
			string			simulated;
			string			errMsg;
			ReplaceResult[]	results;

			// A nonzero return means the file wasn't processed, and ReplaceItem's error message is
			// passed straight back.
			if (ReplaceItem(pItem, null, null, new Regex[0], new string[0], new string[0], pForce, false,
							out unsimulated, out simulated, out results, out errMsg) != 0) {
				return errMsg;
			}

			// 変換したファイルは、今の文字セット・改行文字を表示
			if (results.Length > 0) {
				// Columns 5 and 6 take the charset, code page and line ending from the first
				// result. This happens before the abort check, so they reflect results[0] in both
				// cases.
				pItem.SubItems[5].Text	= results[0].ToCharset;
				pItem.SubItems[5].Tag	= results[0].ToCodepage;
				pItem.SubItems[6].Text	= ReplAceUtility.CRLFString(results[0].ToCRLF);
				pItem.SubItems[6].Tag	= results[0].ToCRLF;
				// This comment text is how ReplaceItem signals that conversion was stopped because
				// characters would be garbled. It is turned into an error naming the file.
				if (results[0].Comment == "文字セット変換(中断)") {
					return "文字化けが発生するため、文字セット変換を中断しました。\n\n" + pItem.Name;
				}
			}
			// No result, or a result without the abort comment, counts as success.
			return "";
		}

		/// <summary>
		/// 文字セット強制 共通 バックグラウンド処理中
		/// ※ 引数の e によって、途中でループ脱出可能。中止ボタンの影響を受ける。
		/// </summary>
		private unsafe void bwCnvCharset_ProgressChanged(object sender, ProgressChangedEventArgs e) {
			int i;
			ProgressState state = (ProgressState)e.UserState;

			// Shares the row copy of the detection handler and adds modes that ReplaceItem can
			// send while it converts.
			switch (state.State) {
				case ProgressState.MODE_START_VALUE: {
					mWD.Message = state.Message;

					foreach (ListViewItem item in this.lstFileList.CheckedItems) {
						ListViewItem work = (ListViewItem)item.Clone();
						work.Name = item.Name;
						mTempSet.FileList.Items.Add(work);
					}

				}
				break;

				case ProgressState.MODE_SHOW_VALUE: {
					if (mTempSet.FileList != null) {
						for (i = mTempSet.NextFileNum; i < mTempSet.FileNum; i++) {
							if (i >= 0) {
								this.lstFileList.CheckedItems[i].SubItems[5].Text = mTempSet.FileList.Items[i].SubItems[5].Text;
								this.lstFileList.CheckedItems[i].SubItems[5].Tag = mTempSet.FileList.Items[i].SubItems[5].Tag;
								this.lstFileList.CheckedItems[i].SubItems[6].Text = mTempSet.FileList.Items[i].SubItems[6].Text;
								this.lstFileList.CheckedItems[i].SubItems[6].Tag = mTempSet.FileList.Items[i].SubItems[6].Tag;
								this.lstFileList.CheckedItems[i].SubItems[7].Text = mTempSet.FileList.Items[i].SubItems[7].Text;
								this.lstFileList.CheckedItems[i].SubItems[7].Tag = mTempSet.FileList.Items[i].SubItems[7].Tag;
								this.lstFileList.CheckedItems[i].SubItems[8].Text = mTempSet.FileList.Items[i].SubItems[8].Text;
								this.lstFileList.CheckedItems[i].SubItems[8].Tag = mTempSet.FileList.Items[i].SubItems[8].Tag;
							}
						}
					}

					mTempSet.NextFileNum = mTempSet.FileNum;
					mWD.ProgressBar.Value = (mTempSet.FileNum * 100) / mTempSet.MaxNum;
				}
				break;

				// The error and log modes need no action here. They still fall through to the
				// ProgressEnd write, so the sender is not left waiting on them.
				case ProgressState.MODE_ERROR: {
					// 共通で参照されないダミー
				}
				break;

				case ProgressState.MODE_LOG: {
					// 共通で参照されないダミー
				}
				break;

				case ProgressState.MODE_END_SHOW_VALUE: {
					ReplAceUtility.CloseChildWindow(this, mWD);

					// An empty message means every file converted, so the dialog closes without a
					// message box.
					if (state.Message != "") {
						MessageBox.Show(state.Message, this.Text);
					}
				}
				break;

				// The two thread modes switch the wait dialog's cancel button off and back on
				// around a stretch of ReplaceItem's work.
				case ProgressState.MODE_ADDTHREADEND: {
					mWD.DisableCancelation();	//※ イレギュラーアプリケーション終了対策
				}
				break;

				case ProgressState.MODE_EXECTHREADEND: {
					mWD.EnableCancelation();	//※ イレギュラーアプリケーション終了対策
				}
				break;
			}

			*state.ProgressEnd = 1;
		}

		/// <summary>
		/// 文字セット強制 共通 終了後処理
		/// </summary>
		private void bwCnvCharset_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
			int i;
			// Same merge as the detection job. The end report may already have closed the dialog,
			// which is why mWD is checked before each use.
			if (e.Cancelled || ((CompleteState)e.Result).State) {
				if (mWD != null) {
					mWD.DisableCancelation();	// 中止ボタンを無効にする
					mWD.Message = "終了処理中(中止できません)…";
				}

				if (mTempSet.FileList != null) {
					if (mWD != null) {
						mWD.ProgressBar.Style = ProgressBarStyle.Continuous;
						mWD.ProgressBar.Maximum = mTempSet.FileNum - (mTempSet.NextFileNum - 1);
						mWD.ProgressBar.Value = 0;
					}

					for (i = mTempSet.NextFileNum; i < mTempSet.FileNum; i++) {
						if (i >= 0) {
							this.lstFileList.CheckedItems[i].SubItems[5].Text = mTempSet.FileList.Items[i].SubItems[5].Text;
							this.lstFileList.CheckedItems[i].SubItems[5].Tag = mTempSet.FileList.Items[i].SubItems[5].Tag;
							this.lstFileList.CheckedItems[i].SubItems[6].Text = mTempSet.FileList.Items[i].SubItems[6].Text;
							this.lstFileList.CheckedItems[i].SubItems[6].Tag = mTempSet.FileList.Items[i].SubItems[6].Tag;
							this.lstFileList.CheckedItems[i].SubItems[7].Text = mTempSet.FileList.Items[i].SubItems[7].Text;
							this.lstFileList.CheckedItems[i].SubItems[7].Tag = mTempSet.FileList.Items[i].SubItems[7].Tag;
							this.lstFileList.CheckedItems[i].SubItems[8].Text = mTempSet.FileList.Items[i].SubItems[8].Text;
							this.lstFileList.CheckedItems[i].SubItems[8].Tag = mTempSet.FileList.Items[i].SubItems[8].Tag;
						}
						if (mWD != null) {
							this.mWD.ProgressBar.Value = this.mWD.ProgressBar.Value + 1;
						}
					}
				}

				ReplAceUtility.CloseChildWindow(this, mWD); // 終了or完了/中止なのでプロセスダイアログを閉じる
			}

			this.lstFileList.Focus();

			if (mTempSet.FileList != null) {
				mTempSet.FileList.Dispose();
			}

			mTempSet.FileList = null;
		}
		#endregion

		#region 機能イベント 文字セット強制 変換前 バックグラウンド処理
		/// <summary>
		/// Marks every checked row's source charset (column 5) as the code page passed in
		/// e.Argument, without touching the files.
		/// </summary>
		private void bwFromCharset_DoWork(object sender, DoWorkEventArgs e) {
			e.Result = new CompleteState();

			// e.Argument is a code page number, and it is passed to Encoding.GetEncoding for the
			// display name.
			int charset = (int)(e.Argument);
			mTempSet.FileList = new ListView();

			ReplAceUtility.WaitingProgress(this.bwFromCharset, new ProgressState(ProgressState.MODE_START_VALUE, "変換前 文字セット 強制中..."));
			mTempSet.FileNum = 0;
			mTempSet.NextFileNum = 0;
			// As in the other charset jobs, the count is read only after the start report has
			// filled the scratch list.
			mTempSet.MaxNum = mTempSet.FileList.Items.Count;

			foreach (ListViewItem work in mTempSet.FileList.Items) {
				if (ReplAceUtility.Canceled(this.bwFromCharset, e, true)) {
					break;
				}

				// A row with no detected code page (Tag null) or a different one is overwritten
				// and flagged with 【強制】. A row already at that code page keeps its text unflagged.
				if (work.SubItems[5].Tag == null || charset != (int)(work.SubItems[5].Tag)) {
					work.SubItems[5].Text = "【強制】" + Encoding.GetEncoding(charset).EncodingName;
					work.SubItems[5].Tag = charset;
				}

				mTempSet.FileNum++;

				if (mTempSet.FileNum % 20 == 0) {
					// 進捗レポート
					ReplAceUtility.WaitingProgress(this.bwFromCharset, new ProgressState(ProgressState.MODE_SHOW_VALUE));
				}
			}
		}

		/// <summary>
		/// 文字セット強制 変換前 バックグラウンド処理中
		/// ※ 引数の e によって、途中でループ脱出可能。中止ボタンの影響を受ける。
		/// </summary>
		private unsafe void bwFromCharset_ProgressChanged(object sender, ProgressChangedEventArgs e) {
			// Only column 5 is copied back, since that is all the source-charset job changes.
			int i;
			ProgressState state = (ProgressState)e.UserState;

			switch (state.State) {
				case ProgressState.MODE_START_VALUE: {
					mWD.Message = state.Message;

					foreach (ListViewItem item in this.lstFileList.CheckedItems) {
						ListViewItem work = (ListViewItem)item.Clone();
						work.Name = item.Name;
						mTempSet.FileList.Items.Add(work);
					}

				}
				break;

				case ProgressState.MODE_SHOW_VALUE: {
					if (mTempSet.FileList != null) {
						for (i = mTempSet.NextFileNum; i < mTempSet.FileNum; i++) {
							if (i >= 0) {
								this.lstFileList.CheckedItems[i].SubItems[5].Text = mTempSet.FileList.Items[i].SubItems[5].Text;
								this.lstFileList.CheckedItems[i].SubItems[5].Tag = mTempSet.FileList.Items[i].SubItems[5].Tag;
							}
						}
					}

					// Same incremental copy and percentage as the other charset handlers.
					mTempSet.NextFileNum = mTempSet.FileNum;
					mWD.ProgressBar.Value = (mTempSet.FileNum * 100) / mTempSet.MaxNum;
				}
				break;

				case ProgressState.MODE_END_SHOW_VALUE: {
					ReplAceUtility.CloseChildWindow(this, mWD);
					MessageBox.Show(state.Message, this.Text);
				}
				break;
			}

			*state.ProgressEnd = 1;
		}

		private void bwFromCharset_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
			int i;
			if (e.Cancelled || ((CompleteState)e.Result).State) {
				if (mWD != null) {
					mWD.DisableCancelation();
					mWD.Message = "終了処理中(中止できません)…";
				}

				if (mTempSet.FileList != null) {
					if (mWD != null) {
						mWD.ProgressBar.Style = ProgressBarStyle.Continuous;
						// Same Maximum rule as the other completion handlers: remaining rows plus
						// one.
						mWD.ProgressBar.Maximum = mTempSet.FileNum - (mTempSet.NextFileNum - 1);
						mWD.ProgressBar.Value = 0;
					}

					for (i = mTempSet.NextFileNum; i < mTempSet.FileNum; i++) {
						if (i >= 0) {
							this.lstFileList.CheckedItems[i].SubItems[5].Text = mTempSet.FileList.Items[i].SubItems[5].Text;
							this.lstFileList.CheckedItems[i].SubItems[5].Tag = mTempSet.FileList.Items[i].SubItems[5].Tag;
						}
						if (mWD != null) {
							this.mWD.ProgressBar.Value = this.mWD.ProgressBar.Value + 1;
						}
					}
				}

				ReplAceUtility.CloseChildWindow(this, mWD);
			}

			this.lstFileList.Focus();

			if (mTempSet.FileList != null) {
				mTempSet.FileList.Dispose();
			}

			mTempSet.FileList = null;
		}
		#endregion

		#region 機能イベント 文字セット強制 変換後 バックグラウンド処理
		/// <summary>
		/// 文字セット強制 変換後 バックグラウンド処理中
		/// ※ 引数の e によって、途中でループ脱出可能。中止ボタンの影響を受ける。
		/// </summary>
		private void bwToCharset_DoWork(object sender, DoWorkEventArgs e) {
			// Same flow as the source-charset job, but it changes the target charset in column 7.
			// A later conversion then writes files in that charset.
			e.Result = new CompleteState();

			int charset = (int)(e.Argument);
			mTempSet.FileList = new ListView();

			ReplAceUtility.WaitingProgress(this.bwToCharset, new ProgressState(ProgressState.MODE_START_VALUE, "変換後 文字セット 強制中..."));
			mTempSet.FileNum = 0;
			mTempSet.NextFileNum = 0;
			mTempSet.MaxNum = mTempSet.FileList.Items.Count;

			foreach (ListViewItem work in mTempSet.FileList.Items) {
				if (ReplAceUtility.Canceled(this.bwToCharset, e, true)) {
					break;
				}

				// Rows whose target is already this code page are skipped, so they keep an
				// unflagged name.
				if (work.SubItems[7].Tag == null || charset != (int)(work.SubItems[7].Tag)) {
					work.SubItems[7].Text = "【強制】" + Encoding.GetEncoding(charset).EncodingName;
					work.SubItems[7].Tag = charset;
				}

				mTempSet.FileNum++;

				if (mTempSet.FileNum % 20 == 0) {
					// 進捗レポート
					ReplAceUtility.WaitingProgress(this.bwToCharset, new ProgressState(ProgressState.MODE_SHOW_VALUE));
				}
			}
		}

		/// <summary>
		/// Only column 7 is copied back, matching what the target-charset job changes.
		/// </summary>
		private unsafe void bwToCharset_ProgressChanged(object sender, ProgressChangedEventArgs e) {
			int i;
			ProgressState state = (ProgressState)e.UserState;

			switch (state.State) {
				case ProgressState.MODE_START_VALUE: {
					mWD.Message = state.Message;

					foreach (ListViewItem item in this.lstFileList.CheckedItems) {
						ListViewItem work = (ListViewItem)item.Clone();
						work.Name = item.Name;
						mTempSet.FileList.Items.Add(work);
					}

				}
				break;

				case ProgressState.MODE_SHOW_VALUE: {
					// Unlike the other handlers, this copy has no null check on the scratch list.
					for (i = mTempSet.NextFileNum; i < mTempSet.FileNum; i++) {
						if (i >= 0) {
							this.lstFileList.CheckedItems[i].SubItems[7].Text = mTempSet.FileList.Items[i].SubItems[7].Text;
							this.lstFileList.CheckedItems[i].SubItems[7].Tag = mTempSet.FileList.Items[i].SubItems[7].Tag;
						}
					}

					mTempSet.NextFileNum = mTempSet.FileNum;
					mWD.ProgressBar.Value = (mTempSet.FileNum * 100) / mTempSet.MaxNum;
				}
				break;

				case ProgressState.MODE_END_SHOW_VALUE: {
					ReplAceUtility.CloseChildWindow(this, mWD);
					MessageBox.Show(state.Message, this.Text);
				}
				break;
			}

			*state.ProgressEnd = 1;
		}

		/// <summary>
		/// Copies column 7 for the rows finished after the last report, then disposes the scratch
		/// list.
		/// </summary>
		private void bwToCharset_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
			int i;
			if (e.Cancelled || ((CompleteState)e.Result).State) {
				if (mWD != null) {
					mWD.DisableCancelation();
					mWD.Message = "終了処理中(中止できません)…";
				}

				if (mTempSet.FileList != null) {
					if (mWD != null) {
						mWD.ProgressBar.Style = ProgressBarStyle.Continuous;
						mWD.ProgressBar.Maximum = mTempSet.FileNum - (mTempSet.NextFileNum - 1);
						mWD.ProgressBar.Value = 0;
					}

					for (i = mTempSet.NextFileNum; i < mTempSet.FileNum; i++) {
						if (i >= 0) {
							this.lstFileList.CheckedItems[i].SubItems[7].Text = mTempSet.FileList.Items[i].SubItems[7].Text;
							this.lstFileList.CheckedItems[i].SubItems[7].Tag = mTempSet.FileList.Items[i].SubItems[7].Tag;
						}
						if (mWD != null) {
							this.mWD.ProgressBar.Value = this.mWD.ProgressBar.Value + 1;
						}
					}
				}

				ReplAceUtility.CloseChildWindow(this, mWD);
			}

			this.lstFileList.Focus();

			if (mTempSet.FileList != null) {
				mTempSet.FileList.Dispose();
			}
			mTempSet.FileList = null;
		}
		#endregion

		#region 機能イベント 文字セット強制 変換前後 バックグラウンド処理
		/// <summary>
		/// 文字セット強制 変換前後 バックグラウンド処理中
		/// ※ 引数の e によって、途中でループ脱出可能。中止ボタンの影響を受ける。
		/// </summary>
		private void bwFromToCharset_DoWork(object sender, DoWorkEventArgs e) {
			// Sets source and target charset together, so that a later conversion reads and writes
			// each file with the same code page.
			e.Result = new CompleteState();

			int charset = (int)(e.Argument);
			mTempSet.FileList = new ListView();

			ReplAceUtility.WaitingProgress(this.bwFromToCharset, new ProgressState(ProgressState.MODE_START_VALUE, "変換前後 文字セット 強制中..."));
			mTempSet.FileNum = 0;
			mTempSet.NextFileNum = 0;
			mTempSet.MaxNum = mTempSet.FileList.Items.Count;

			foreach (ListViewItem work in mTempSet.FileList.Items) {
				if (ReplAceUtility.Canceled(this.bwFromToCharset, e, true)) {
					break;
				}

				// Source and target are checked separately. A row already at the code page on one
				// side is changed and flagged only on the other.
				if (work.SubItems[5].Tag == null || charset != (int)(work.SubItems[5].Tag)) {
					work.SubItems[5].Text = "【強制】" + Encoding.GetEncoding(charset).EncodingName;
					work.SubItems[5].Tag = charset;
				}

				if (work.SubItems[7].Tag == null || charset != (int)(work.SubItems[7].Tag)) {
					work.SubItems[7].Text = "【強制】" + Encoding.GetEncoding(charset).EncodingName;
					work.SubItems[7].Tag = charset;
				}

				mTempSet.FileNum++;

				if (mTempSet.FileNum % 20 == 0) {
					// 進捗レポート
					ReplAceUtility.WaitingProgress(this.bwFromToCharset, new ProgressState(ProgressState.MODE_SHOW_VALUE));
				}
			}
		}
		#endregion
	}
}
