/*
 * Event handlers for the main form's plan list, input boxes, option checkboxes and the file list's
 * context menus. The plan list holds numbered rows whose column 0 is the order number and whose
 * columns 1 onward hold pattern, replacement, flags and comment. Batch operations on checked files
 * each create a fresh wait dialog, give it a BackgroundWorker and an Argument, and block in
 * ShowDialog while the worker runs. Per-file menu items act on the first selected file row,
 * storing forced code pages and line-ending choices in that row's sub-item Text and Tag. Plan
 * edits also feed the pattern, replacement and comment history dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Repl_Ace
{
    public partial class Repl_Ace_Main : Form
    {
        /// <summary>
        /// Moves the selected plan row down one place by swapping its contents with the row below,
        /// not by moving the ListViewItem itself. Example: with rows 1, 2, 3 and row 2 selected,
        /// rows 2 and 3 exchange columns 1 onward and their checked states, while the numbers 1, 2,
        /// 3 stay in place.
        /// </summary>
        private void btnPlanDown_Click(object sender, EventArgs e)
        {
            ListViewItem selected, lower, copy;
            int index;

            if (lstPlanList.SelectedItems.Count != 0)
            {
                try
                {
                    selected = lstPlanList.SelectedItems[0];
                    index = selected.Index;
                    // Nothing happens when the last row is selected, because there is no row below
                    // it.
                    if (index < lstPlanList.Items.Count - 1)
                    {
                        lower = lstPlanList.Items[index + 1];
                        // The clone keeps the selected row's checked state and texts, because the
                        // next steps overwrite them before they are written into the lower row.
                        copy = (ListViewItem)selected.Clone();
                        copy.Checked = selected.Checked;
                        selected.Checked = lower.Checked;
                        // The loop starts at 1 so the order number in column 0 stays with its
                        // position.
                        for (int ci = 1; ci < selected.SubItems.Count; ci++)
                        {
                            selected.SubItems[ci].Text = lower.SubItems[ci].Text;
                        }
                        lower.Checked = copy.Checked;
                        for (int ci = 1; ci < lower.SubItems.Count; ci++)
                        {
                            lower.SubItems[ci].Text = copy.SubItems[ci].Text;
                        }
                        // Moving the selection keeps the same plan contents highlighted after the
                        // swap, and EnsureVisible scrolls the list so the row can be seen.
                        lower.Selected = true;
                        lstPlanList.EnsureVisible(lower.Index);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception during the swap is shown with its message rather than escaping
                    // the handler.
                    MessageBox.Show("処理順の繰下げに失敗しました。\n\n" + ex.Message, this.Text);
                }
            }
        }

        /// <summary>
        /// Removes the selected plan row, renumbers every remaining row from 1, and selects the row
        /// that took its place.
        /// </summary>
        private void btnPlanDelete_Click(object sender, EventArgs e)
        {
            ListViewItem item;
            int index;

            if (lstPlanList.SelectedItems.Count != 0)
            {
                item = lstPlanList.SelectedItems[0];
                index = item.Index;
                item.Remove();
                // Renumbering runs over all rows so the numbers stay 1..n with no gaps after the
                // removal.
                for (int i = 0; i < lstPlanList.Items.Count; i++)
                {
                    lstPlanList.Items[i].Text = (i + 1).ToString();
                }
                if (lstPlanList.Items.Count == 0)
                {
                    /*何もしない*/
                }
                else
                {
                    // The selection stays at the removed row's position when a row now fills it.
                    // Otherwise it falls back to the new last row. Example: with 3 rows, deleting
                    // index 2 leaves 2 rows, so 2 <= 2 and index 1 is selected.
                    if (lstPlanList.Items.Count > index)
                    {
                        lstPlanList.Items[index].Selected = true;
                    }
                    else if (lstPlanList.Items.Count <= index)
                    {
                        lstPlanList.Items[lstPlanList.Items.Count - 1].Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// All three text boxes pass key presses to the same shared helper, and on entry each box
        /// selects its whole text.
        /// </summary>
        private void txtPattern_KeyPress(object sender, KeyPressEventArgs e)
        {
            ReplAceUtility.InvokeCtrlA(sender, e);
        }
        private void txtPattern_Enter(object sender, EventArgs e)
        {
            txtPattern.SelectAll();
        }
        private void txtReplace_KeyPress(object sender, KeyPressEventArgs e)
        {
            ReplAceUtility.InvokeCtrlA(sender, e);
        }
        private void txtReplace_Enter(object sender, EventArgs e)
        {
            txtReplace.SelectAll();
        }
        private void txtComment_KeyPress(object sender, KeyPressEventArgs e)
        {
            ReplAceUtility.InvokeCtrlA(sender, e);
        }
        private void txtComment_Enter(object sender, EventArgs e)
        {
            txtComment.SelectAll();
        }

        /// <summary>
        /// Multi-line and line-feed-as-character options only apply to regular expressions, so they
        /// are disabled while the regex box is unchecked.
        /// </summary>
        private void chkRegex_CheckedChanged(object sender, EventArgs e)
        {
            chkMultiLine.Enabled = chkRegex.Checked;
            chkLFIsChar.Enabled = chkRegex.Checked;
        }

        /// <summary>
        /// Keeps the multi-line and line-feed-as-character options mutually exclusive while they
        /// are enabled.
        /// </summary>
        private void chkMultiLine_CheckedChanged(object sender, EventArgs e)
        {
            if (chkMultiLine.Enabled && chkMultiLine.Checked && chkLFIsChar.Checked)
            {
                // Unchecking the other box raises its own handler, but that handler's condition is
                // then false, so the two handlers do not call each other in a loop.
                chkLFIsChar.Checked = false;
            }
        }

        private void chkLFIsChar_CheckedChanged(object sender, EventArgs e)
        {
            if (chkLFIsChar.Enabled && chkLFIsChar.Checked && chkMultiLine.Checked)
            {
                chkMultiLine.Checked = false;
            }
        }

        /// <summary>
        /// Pops up the pattern menu at the button's top-left corner. Point (0,0) is relative to the
        /// button.
        /// </summary>
        private void btnPattern_Click(object sender, EventArgs e)
        {
            Point p = new Point(0, 0);
            mnuPattern.Show(btnPattern, p);
        }

        private void btnReplace_Click(object sender, EventArgs e)
        {
            Point p = new Point(0, 0);
            mnuReplace.Show(btnReplace, p);
        }

        /// <summary>
        /// Checks that at least one file is checked and that there is something to run, either a
        /// checked plan row or a non-empty pattern, then asks for confirmation before starting the
        /// replace worker.
        /// </summary>
        private void btnExecute_Click(object sender, EventArgs e)
        {
            if (lstFileList.CheckedItems.Count == 0)
            {
                MessageBox.Show("ファイルが選択されていません。", this.Text);
            }
            else if (lstPlanList.CheckedItems.Count == 0 && txtPattern.Text == "")
            {
                MessageBox.Show("処理する内容がありません。", this.Text);
            }
            else if (MessageBox.Show("処理を開始します。", this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.OK)
            {
                mWDA = new WaitDialogAdvance();
                mWDA.ProgressBar1.Style = ProgressBarStyle.Blocks;
                mWDA.ProgressBar1.Minimum = 0;
                // The first bar counts checked files, one step per file. Its maximum falls back to
                // 1 so the range is never 0..0.
                if (lstFileList.CheckedItems.Count == 0)
                {
                    mWDA.ProgressBar1.Maximum = 1;
                }
                else
                {
                    mWDA.ProgressBar1.Maximum = lstFileList.CheckedItems.Count;
                }
                mWDA.ProgressBar1.Value = 0;
                mWDA.ProgressBar2.Style = ProgressBarStyle.Blocks;
                mWDA.ProgressBar2.Minimum = 0;
                // When no plan row is checked, the earlier check guarantees that txtPattern has
                // text, and the second bar counts that input as a single step.
                if (lstPlanList.CheckedItems.Count == 0)
                {
                    mWDA.ProgressBar2.Maximum = 1;
                }
                else
                {
                    mWDA.ProgressBar2.Maximum = lstPlanList.CheckedItems.Count;
                }
                mWDA.ProgressBar2.Value = 0;
                // bwReplace receives false as its Argument through the dialog. ShowDialog blocks
                // here until the dialog closes.
                mWDA.BackgroundWorker = bwReplace;
                mWDA.Argument = false;
                mWDA.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the settings dialog on the current configuration and gives it the reset delegate.
        /// The configuration is replaced only when the dialog returns OK, and the dialog is
        /// disposed either way.
        /// </summary>
        private void btnConfig_Click(object sender, EventArgs e)
        {
            ConfigDialog cd = new ConfigDialog();
            cd.BasicConf = mBasicConf;
            cd.ForceDefaultWindowProperties = ForceDefaultWindowProperties;
            if (cd.ShowDialog() == DialogResult.OK)
            {
                mBasicConf = cd.BasicConf;
            }
            cd.Dispose();
        }

        /// <summary>
        /// Copies the clicked menu item's text into the folder box, so the item text itself is the
        /// folder path.
        /// </summary>
        private void mnuDir_Child_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem mi = (ToolStripMenuItem)sender;

            txtDir.Text = mi.Text;
        }

        /// <summary>
        /// Sets the default code page from the clicked item's Tag, which must hold a boxed int,
        /// then checks only that item among the submenu's ToolStripMenuItems, like a radio group.
        /// </summary>
        private void mnuFileList_DefaultCharset_Child_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem mi = (ToolStripMenuItem)sender;

            mCharsetConf.DefaultCodePage = (int)mi.Tag;
            foreach (ToolStripItem mi2 in mnuFileList_DefaultCharset.DropDownItems)
            {
                // Items whose exact type name is not ToolStripMenuItem, such as separators, are
                // skipped because they have no Checked property.
                if (mi2.GetType().Name == "ToolStripMenuItem")
                {
                    ((ToolStripMenuItem)mi2).Checked = mi2 == mi;
                }
            }
        }

        /// <summary>
        /// The three line-ending handlers differ only in the CRLF_PATTERN value they store as the
        /// default. Each then checks the clicked item and clears the others in the same submenu.
        /// </summary>
        private void mnuFileList_DefaultCRLF_CRLF_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem mi = (ToolStripMenuItem)sender;

            mCharsetConf.DefaultCRLF = (int)CRLF_PATTERN.CRLF;
            foreach (ToolStripItem mi2 in mnuFileList_DefaultCRLF.DropDownItems)
            {
                if (mi2.GetType().Name == "ToolStripMenuItem")
                {
                    ((ToolStripMenuItem)mi2).Checked = mi2 == mi;
                }
            }
        }
        private void mnuFileList_DefaultCRLF_CR_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem mi = (ToolStripMenuItem)sender;

            mCharsetConf.DefaultCRLF = (int)CRLF_PATTERN.CR;
            foreach (ToolStripItem mi2 in mnuFileList_DefaultCRLF.DropDownItems)
            {
                if (mi2.GetType().Name == "ToolStripMenuItem")
                {
                    ((ToolStripMenuItem)mi2).Checked = mi2 == mi;
                }
            }
        }

        private void mnuFileList_DefaultCRLF_LF_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem mi = (ToolStripMenuItem)sender;

            mCharsetConf.DefaultCRLF = (int)CRLF_PATTERN.LF;
            foreach (ToolStripItem mi2 in mnuFileList_DefaultCRLF.DropDownItems)
            {
                if (mi2.GetType().Name == "ToolStripMenuItem")
                {
                    ((ToolStripMenuItem)mi2).Checked = mi2 == mi;
                }
            }
        }

        /// <summary>
        /// Starts charset detection for all checked files. The WaitDialog bar runs on a 0 to 100
        /// scale, and the worker gets a null Argument.
        /// </summary>
        private void mnuFileList_Selected_Charset_Click(object sender, EventArgs e)
        {
            if (lstFileList.CheckedItems.Count == 0)
            {
                MessageBox.Show("判定するファイルが選択されていません。", this.Text);
            }
            else
            {
                mWD = new WaitDialog();
                mWD.ProgressBar.Style = ProgressBarStyle.Blocks;
                mWD.ProgressBar.Minimum = 0;
                mWD.ProgressBar.Maximum = 100;
                mWD.ProgressBar.Value = 0;
                mWD.BackgroundWorker = bwCharset;
                mWD.Argument = null;
                mWD.ShowDialog();
            }
        }

        /// <summary>
        /// Each of the following batch handlers starts a different worker on the checked files,
        /// passing the clicked submenu item's Tag as the Argument.
        /// </summary>
        private void mnuFileList_Selected_FromCharset_Child_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem mi = (ToolStripMenuItem)sender;

            if (lstFileList.CheckedItems.Count == 0)
            {
                MessageBox.Show("ファイルが選択されていません。", this.Text);
            }
            else
            {
                mWD = new WaitDialog();
                mWD.ProgressBar.Style = ProgressBarStyle.Blocks;
                mWD.ProgressBar.Minimum = 0;
                mWD.ProgressBar.Maximum = 100;
                mWD.ProgressBar.Value = 0;
                mWD.BackgroundWorker = bwFromCharset;
                // Charset menu Tags are cast directly, so they must hold boxed ints holding code
                // page numbers.
                mWD.Argument = (int)mi.Tag;
                mWD.ShowDialog();
            }
        }

        private void mnuFileList_Selected_ToCharset_Child_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem mi = (ToolStripMenuItem)sender;

            if (lstFileList.CheckedItems.Count == 0)
            {
                MessageBox.Show("ファイルが選択されていません。", this.Text);
            }
            else
            {
                mWD = new WaitDialog();
                mWD.ProgressBar.Style = ProgressBarStyle.Blocks;
                mWD.ProgressBar.Minimum = 0;
                mWD.ProgressBar.Maximum = 100;
                mWD.ProgressBar.Value = 0;
                mWD.BackgroundWorker = bwToCharset;
                mWD.Argument = (int)mi.Tag;
                mWD.ShowDialog();
            }
        }

        private void mnuFileList_Selected_FromToCharset_Child_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem mi = (ToolStripMenuItem)sender;

            if (lstFileList.CheckedItems.Count == 0)
            {
                MessageBox.Show("ファイルが選択されていません。", this.Text);
            }
            else
            {
                mWD = new WaitDialog();
                mWD.ProgressBar.Style = ProgressBarStyle.Blocks;
                mWD.ProgressBar.Minimum = 0;
                mWD.ProgressBar.Maximum = 100;
                mWD.ProgressBar.Value = 0;
                mWD.BackgroundWorker = bwFromToCharset;
                mWD.Argument = (int)mi.Tag;
                mWD.ShowDialog();
            }
        }

        /// <summary>
        /// Starts the line-ending conversion worker for all checked files, using the line-ending
        /// code chosen from the submenu.
        /// </summary>
        private void mnuFileList_Selected_ToCRLF_Child_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem mi = (ToolStripMenuItem)sender;

            if (lstFileList.CheckedItems.Count == 0)
            {
                MessageBox.Show("ファイルが選択されていません。", this.Text);
            }
            else
            {
                mWD = new WaitDialog();
                mWD.ProgressBar.Style = ProgressBarStyle.Blocks;
                mWD.ProgressBar.Minimum = 0;
                mWD.ProgressBar.Maximum = 100;
                mWD.ProgressBar.Value = 0;
                mWD.BackgroundWorker = bwToCRLF;
                // Line-ending menu Tags hold strings, unlike the charset Tags, so the value is
                // parsed rather than unboxed. A non-numeric Tag would throw FormatException.
                mWD.Argument = int.Parse((string)mi.Tag);
                mWD.ShowDialog();
            }
        }

        /// <summary>
        /// Batch charset conversion in the mode that stops a file's conversion if characters would
        /// be garbled. Cancel is the default button.
        /// </summary>
        private void mnuFileList_Selected_CnvCharsetNormal_Click(object sender, EventArgs e)
        {
            if (lstFileList.CheckedItems.Count == 0)
            {
                MessageBox.Show("変換するファイルが選択されていません。", this.Text);
            }
            else if (MessageBox.Show("文字セットと改行文字の変換を開始します。\n" +
                                     "文字化けが発生する場合、そのファイルの文字セット変換は中断されます。",
                      this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                mWD = new WaitDialog();
                mWD.ProgressBar.Style = ProgressBarStyle.Blocks;
                mWD.ProgressBar.Minimum = 0;
                mWD.ProgressBar.Maximum = 100;
                mWD.ProgressBar.Value = 0;
                mWD.BackgroundWorker = bwCnvCharset;
                // For bwCnvCharset, true marks this stop-on-garble mode and false marks the force
                // mode below. The single-file path in ConvertSelectedCharset uses the opposite
                // sense, with force=false for this mode.
                mWD.Argument = true;
                mWD.ShowDialog();
            }
        }

        /// <summary>
        /// Batch conversion in the mode where characters that cannot be mapped into the target
        /// charset become "?".
        /// </summary>
        private void mnuFileList_Selected_CnvCharsetForce_Click(object sender, EventArgs e)
        {
            if (lstFileList.CheckedItems.Count == 0)
            {
                MessageBox.Show("変換するファイルが選択されていません。", this.Text);
            }
            else if (MessageBox.Show("文字セットと改行文字の変換を開始します。\n" +
                                     "変換後の文字セットにマップできない文字は、" +
                                     "全て「?」に変換されます。",
                      this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                mWD = new WaitDialog();
                mWD.ProgressBar.Style = ProgressBarStyle.Blocks;
                mWD.ProgressBar.Minimum = 0;
                mWD.ProgressBar.Maximum = 100;
                mWD.ProgressBar.Value = 0;
                mWD.BackgroundWorker = bwCnvCharset;
                mWD.Argument = false;
                mWD.ShowDialog();
            }
        }

        /// <summary>
        /// The restore and delete backup batch handlers confirm first, then hand the checked files
        /// to their workers with false as the Argument.
        /// </summary>
        private void mnuFileList_Selected_RestoreBackup_Click(object sender, EventArgs e)
        {
            if (lstFileList.CheckedItems.Count == 0)
            {
                MessageBox.Show("バックアップから戻すファイルが選択されていません。", this.Text);
            }
            else if (MessageBox.Show("バックアップから戻します。",
                      this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                mWD = new WaitDialog();
                mWD.ProgressBar.Style = ProgressBarStyle.Blocks;
                mWD.ProgressBar.Minimum = 0;
                mWD.ProgressBar.Maximum = 100;
                mWD.ProgressBar.Value = 0;
                mWD.BackgroundWorker = bwRestoreBackup;
                mWD.Argument = false;
                mWD.ShowDialog();
            }
        }

        private void mnuFileList_Selected_DeleteBackup_Click(object sender, EventArgs e)
        {
            if (lstFileList.CheckedItems.Count == 0)
            {
                MessageBox.Show("バックアップを削除するファイルが選択されていません。", this.Text);
            }
            else if (MessageBox.Show("バックアップを削除します。",
                      this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                mWD = new WaitDialog();
                mWD.ProgressBar.Style = ProgressBarStyle.Blocks;
                mWD.ProgressBar.Minimum = 0;
                mWD.ProgressBar.Maximum = 100;
                mWD.ProgressBar.Value = 0;
                mWD.BackgroundWorker = bwDeleteBackup;
                mWD.Argument = false;
                mWD.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the first selected file in the configured editor. The row's Name holds the file
        /// path, which is quoted so paths with spaces pass as one argument.
        /// </summary>
        private void mnuCurrentItem_Editor_Click(object sender, EventArgs e)
        {
            if (lstFileList.SelectedItems.Count == 0)
            {
                MessageBox.Show("ファイルが選択されていません。", this.Text);
            }
            else
            {
                ListViewItem item = lstFileList.SelectedItems[0];
                try
                {
                    // A missing or unstartable editor raises an exception, which is reported
                    // instead of crashing.
                    System.Diagnostics.Process.Start(mBasicConf.Editor, "\"" + item.Name + "\"");
                }
                catch (Exception ex)
                {
                    MessageBox.Show("エディタを起動できません。\n\n" + ex.Message, this.Text);
                }
            }
        }

        /// <summary>
        /// Passes the file path itself to Process.Start, so the system decides which program opens
        /// it.
        /// </summary>
        private void mnuCurrentItem_Application_Click(object sender, EventArgs e)
        {
            if (lstFileList.SelectedItems.Count == 0)
            {
                MessageBox.Show("ファイルが選択されていません。", this.Text);
            }
            else
            {
                ListViewItem item = lstFileList.SelectedItems[0];
                try
                {
                    System.Diagnostics.Process.Start(item.Name);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("アプリケーションを起動できません。\n\n" + ex.Message, this.Text);
                }
            }
        }

        /// <summary>
        /// Opens a dialog on the selected file's contents. The chosen selection goes into the
        /// pattern box here, and into the replacement box in the next handler.
        /// </summary>
        private void mnuCurrentItem_SelectionToPattern_Click(object sender, EventArgs e)
        {
            if (lstFileList.SelectedItems.Count == 0)
            {
                MessageBox.Show("ファイルが選択されていません。", this.Text);
            }
            else
            {
                ListViewItem item = lstFileList.SelectedItems[0];
                ShowSelectionDialog(item, txtPattern);
            }
        }

        private void mnuCurrentItem_SelectionToReplace_Click(object sender, EventArgs e)
        {
            if (lstFileList.SelectedItems.Count == 0)
            {
                MessageBox.Show("ファイルが選択されていません。", this.Text);
            }
            else
            {
                ListViewItem item = lstFileList.SelectedItems[0];
                ShowSelectionDialog(item, txtReplace);
            }
        }

        /// <summary>
        /// Forces the selected file's source charset. Column 5 shows the encoding name with a
        /// forced marker, and its Tag keeps the code page.
        /// </summary>
        private void mnuCurrentItem_FromCharset_Child_Click(object sender, EventArgs e)
        {
            ListViewItem item;
            ToolStripMenuItem mi = (ToolStripMenuItem)sender;
            int ci;

            if (lstFileList.SelectedItems.Count == 0)
            {
                MessageBox.Show("ファイルが選択されていません。", this.Text);
            }
            else
            {
                item = lstFileList.SelectedItems[0];
                ci = (int)mi.Tag;
                // The Tag is null until a code page is known. When it already equals the chosen
                // code page the column is left untouched, so the marker is not reapplied. A
                // non-int Tag would make the unboxing cast throw.
                if (item.SubItems[5].Tag == null ||
                    ci != (int)item.SubItems[5].Tag)
                {
                    // Encoding.GetEncoding throws for a code page the platform does not support.
                    item.SubItems[5].Text = "【強制】" + Encoding.GetEncoding(ci).EncodingName;
                    item.SubItems[5].Tag = ci;
                }
            }
        }

        /// <summary>
        /// Same as the source charset handler, but writes the target charset into column 7.
        /// </summary>
        private void mnuCurrentItem_ToCharset_Child_Click(object sender, EventArgs e)
        {
            ListViewItem item;
            ToolStripMenuItem mi = (ToolStripMenuItem)sender;
            int ci;

            if (lstFileList.SelectedItems.Count == 0)
            {
                MessageBox.Show("ファイルが選択されていません。", this.Text);
            }
            else
            {
                item = lstFileList.SelectedItems[0];
                ci = (int)mi.Tag;
                if (item.SubItems[7].Tag == null ||
                    ci != (int)item.SubItems[7].Tag)
                {
                    item.SubItems[7].Text = "【強制】" + Encoding.GetEncoding(ci).EncodingName;
                    item.SubItems[7].Tag = ci;
                }
            }
        }

        /// <summary>
        /// Forces the source and target charsets to the same code page, checking columns 5 and 7
        /// separately so only the one that differs is rewritten.
        /// </summary>
        private void mnuCurrentItem_FromToCharset_Child_Click(object sender, EventArgs e)
        {
            ListViewItem item;
            ToolStripMenuItem mi = (ToolStripMenuItem)sender;
            int ci;

            if (lstFileList.SelectedItems.Count == 0)
            {
                MessageBox.Show("ファイルが選択されていません。", this.Text);
            }
            else
            {
                item = lstFileList.SelectedItems[0];
                ci = (int)mi.Tag;
                if (item.SubItems[5].Tag == null ||
                    ci != (int)item.SubItems[5].Tag)
                {
                    item.SubItems[5].Text = "【強制】" + Encoding.GetEncoding(ci).EncodingName;
                    item.SubItems[5].Tag = ci;
                }
                if (item.SubItems[7].Tag == null ||
                    ci != (int)item.SubItems[7].Tag)
                {
                    item.SubItems[7].Text = "【強制】" + Encoding.GetEncoding(ci).EncodingName;
                    item.SubItems[7].Tag = ci;
                }
            }
        }

        /// <summary>
        /// Forces the selected file's line ending in column 8. The special value 100 removes the
        /// forced choice instead.
        /// </summary>
        private void mnuCurrentItem_ToCRLF_Child_Click(object sender, EventArgs e)
        {
            ListViewItem item;
            ToolStripMenuItem mi = (ToolStripMenuItem)sender;
            int ci;

            if (lstFileList.SelectedItems.Count == 0)
            {
                MessageBox.Show("ファイルが選択されていません。", this.Text);
            }
            else
            {
                item = lstFileList.SelectedItems[0];
                ci = int.Parse((String)mi.Tag);
                // Clearing the forced value copies column 6's text and Tag back into column 8, so
                // column 8 again shows whatever column 6 holds.
                if (ci == 100) //'100'は、強制解除
                {
                    item.SubItems[8].Text = item.SubItems[6].Text;
                    item.SubItems[8].Tag = item.SubItems[6].Tag;
                }
                else if (item.SubItems[8].Tag == null ||
                         ci != (int)item.SubItems[8].Tag)
                {
                    // The display text comes from the shared CRLFString helper, and the Tag keeps
                    // the numeric code that later comparisons unbox.
                    item.SubItems[8].Text = "【強制】" + ReplAceUtility.CRLFString(ci);
                    item.SubItems[8].Tag = ci;
                }
            }
        }

        /// <summary>
        /// Runs a simulation on the selected file through bwSimulation after the same empty-input
        /// checks that Execute uses. The bar counts checked plan rows, or one step for the pattern
        /// box alone.
        /// </summary>
        private void mnuCurrentItem_Simulation_Click(object sender, EventArgs e)
        {
            int steps;

            if (lstFileList.SelectedItems.Count == 0)
            {
                MessageBox.Show("ファイルが選択されていません。", this.Text);
                return;
            }
            else if (lstPlanList.CheckedItems.Count == 0 && txtPattern.Text == "")
            {
                MessageBox.Show("処理する内容がありません。", this.Text);
                return;
            }
            else
            {
                mWD = new WaitDialog();
                mWD.ProgressBar.Style = ProgressBarStyle.Blocks;
                mWD.ProgressBar.Minimum = 0;
                if (lstPlanList.CheckedItems.Count == 0)
                {
                    steps = 1;
                }
                else
                {
                    steps = lstPlanList.CheckedItems.Count;
                }
                mWD.ProgressBar.Maximum = steps;
                mWD.ProgressBar.Value = 0;
                mWD.BackgroundWorker = bwSimulation;
                mWD.Argument = false;
                mWD.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the advanced simulation dialog for the selected file with its charsets and the
        /// plan to apply. The dialog's settings are kept in mSimDAConf between uses.
        /// </summary>
        private void mnuCurrentItem_SimulationAdvance_Click(object sender, EventArgs e)
        {
            ListViewItem item, planItem;

            if (lstFileList.SelectedItems.Count == 0)
            {
                MessageBox.Show("ファイルが選択されていません。", this.Text);
                return;
            }
            else
            {
                item = lstFileList.SelectedItems[0];
                mSimDA = new SimulationDialogAdvance();
                mSimDA.Config = mSimDAConf;
                mSimDA.Path = item.Name;
                // Without a detected or forced code page in a column's Tag, the dialog gets the
                // fixed code page 437.
                if (item.SubItems[5].Tag != null)
                {
                    mSimDA.FromCodePage = (int)item.SubItems[5].Tag;
                }
                else
                {
                    mSimDA.FromCodePage = 437;
                }
                if (item.SubItems[7].Tag != null)
                {
                    mSimDA.ToCodePage = (int)item.SubItems[7].Tag;
                }
                else
                {
                    mSimDA.ToCodePage = 437;
                }
                // Checked plan rows take priority. The pattern box is used only when no plan row
                // is checked.
                if (lstPlanList.CheckedItems.Count > 0)
                {
                    foreach (ListViewItem checkedPlan in lstPlanList.CheckedItems)
                    {
                        // Each row is cloned because a ListViewItem can belong to only one
                        // ListView, and adding the original to the dialog's list would throw.
                        mSimDA.PlanList.Items.Add((ListViewItem)checkedPlan.Clone());
                    }
                }
                else if (txtPattern.Text != "")
                {
                    // Builds one unnumbered row, "-", in the plan list's column order: pattern,
                    // replacement, ignore-case, regex, multi-line, line-feed-as-character,
                    // comment. ○ means on and × means off.
                    planItem = new ListViewItem("-");
                    planItem.SubItems.Add(txtPattern.Text);
                    planItem.SubItems.Add(txtReplace.Text);
                    if (chkICase.Checked) { planItem.SubItems.Add("○"); } else { planItem.SubItems.Add("×"); }
                    if (chkRegex.Checked) { planItem.SubItems.Add("○"); } else { planItem.SubItems.Add("×"); }
                    // The multi-line and line-feed flags count as on only while regex is checked,
                    // the same as their enabled state on the form.
                    if (chkRegex.Checked && chkMultiLine.Checked) { planItem.SubItems.Add("○"); } else { planItem.SubItems.Add("×"); }
                    if (chkRegex.Checked && chkLFIsChar.Checked) { planItem.SubItems.Add("○"); } else { planItem.SubItems.Add("×"); }
                    planItem.SubItems.Add(txtComment.Text);
                    mSimDA.PlanList.Items.Add(planItem);
                }
                else
                {
                    // With neither a checked plan nor a pattern, the already created dialog is
                    // disposed and the field cleared before returning.
                    MessageBox.Show("処理する内容がありません。", this.Text);
                    mSimDA.Dispose();
                    mSimDA = null;
                    return;
                }
                // The configuration is read back after the modal dialog closes, so changes made
                // inside it persist into the next simulation.
                mSimDA.ShowDialog();
                mSimDAConf = mSimDA.Config;
                
                mSimDA.Dispose();
                mSimDA = null;
            }
        }

        /// <summary>
        /// Detects the charset of the first selected file on the UI thread. Any exception is
        /// reported along with the file path.
        /// </summary>
        private void mnuCurrentItem_Charset_Click(object sender, EventArgs e)
        {
            if (lstFileList.SelectedItems.Count == 0)
            {
                MessageBox.Show("ファイルが選択されていません。", this.Text);
            }
            else
            {
                try
                {
                    DetectCharset(lstFileList.SelectedItems[0]);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("文字セットを判定できません。\n\n" + lstFileList.SelectedItems[0].Name + "\n\n" + ex.Message, this.Text);
                }
            }
        }

        /// <summary>
        /// Converts only the selected file after confirmation, using the stop-on-garble mode
        /// (force=false). The next handler uses force mode (force=true).
        /// </summary>
        private void mnuCurrentItem_CnvCharsetNormal_Click(object sender, EventArgs e)
        {
            if (lstFileList.SelectedItems.Count == 0)
            {
                MessageBox.Show("ファイルが選択されていません。", this.Text);
            }
            else if (MessageBox.Show("文字セットと改行文字の変換を開始します。\n" +
                                     "文字化けが発生する場合、そのファイルの文字セット変換は中断されます。",
                      this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                ConvertSelectedCharset(false);
            }
        }

        private void mnuCurrentItem_CnvCharsetForce_Click(object sender, EventArgs e)
        {
            if (lstFileList.SelectedItems.Count == 0)
            {
                MessageBox.Show("ファイルが選択されていません。", this.Text);
            }
            else if (MessageBox.Show("文字セットと改行文字の変換を開始します。\n" +
                                     "変換後の文字セットにマップできない文字は、" +
                                     "全て「?」に変換されます。",
                      this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                ConvertSelectedCharset(true);
            }
        }

        // 選択されたファイルの文字セット変換(できなければその理由を表示)
        private void ConvertSelectedCharset(bool force)
        {
            // ConvertCharset returns an empty string on success. Any other text is an error
            // message to show.
            string errMsg = ConvertCharset(lstFileList.SelectedItems[0], force);

            if (errMsg != "")
            {
                MessageBox.Show(errMsg, this.Text);
            }
        }

        /// <summary>
        /// Restores or deletes the selected file's backup directly on the UI thread, using the
        /// configured backup folder, and reports success or the helper's error text.
        /// </summary>
        private void mnuCurrentItem_RestoreBackup_Click(object sender, EventArgs e)
        {
            string errMsg = null;

            if (lstFileList.SelectedItems.Count == 0)
            {
                MessageBox.Show("ファイルが選択されていません。", this.Text);
            }
            else if (MessageBox.Show("バックアップから戻します。",
                      this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                if (ReplAceUtility.RestoreBackupFile(lstFileList.SelectedItems[0].Name, mBasicConf.BackupFolder, false, out errMsg))
                {
                    MessageBox.Show("バックアップから戻しました。", this.Text);
                }
                else
                {
                    MessageBox.Show(errMsg, this.Text);
                }
            }
        }

        private void mnuCurrentItem_DeleteBackup_Click(object sender, EventArgs e)
        {
            string errMsg = null;

            if (lstFileList.SelectedItems.Count == 0)
            {
                MessageBox.Show("ファイルが選択されていません。", this.Text);
            }
            else if (MessageBox.Show("バックアップを削除します。",
                      this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                if (ReplAceUtility.DeleteBackupFile(lstFileList.SelectedItems[0].Name, mBasicConf.BackupFolder, false, out errMsg))
                {
                    MessageBox.Show("バックアップを削除しました。", this.Text);
                }
                else
                {
                    MessageBox.Show(errMsg, this.Text);
                }
            }
        }

        /// <summary>
        /// Appends the input boxes as a new checked plan row numbered count+1. For example, with 3
        /// rows the new row is numbered 4. An empty pattern is rejected.
        /// </summary>
        private void btnPlanAdd_Click(object sender, EventArgs e)
        {
            ListViewItem item = null;

            if (txtPattern.Text == "")
            {
                MessageBox.Show("検索文字列が入力されていません。", this.Text);
            }
            else
            {
                // 下部の入力内容を、チェックした処理として末尾に追加
                item = PlanItemFromInput((lstPlanList.Items.Count + 1).ToString());
                item.Checked = true;
                lstPlanList.Items.Add(item);
                item.EnsureVisible();
                AddPlanHistories();
            }
        }

        /// <summary>
        /// Overwrites the highlighted plan row with the input boxes while keeping its number and
        /// checked state.
        /// </summary>
        private void btnPlanUpdate_Click(object sender, EventArgs e)
        {
            ListViewItem item = null;
            ListViewItem input = null;

            if (lstPlanList.SelectedItems.Count == 0)
            {
                MessageBox.Show("更新する処理が選択されていません。", this.Text);
            }
            else if (txtPattern.Text == "")
            {
                MessageBox.Show("検索文字列が入力されていません。", this.Text);
            }
            else
            {
                // 順序はそのまま、ハイライトされた処理を下部の入力内容で置き換え
                item = lstPlanList.SelectedItems[0];
                // A temporary row is built with the existing number, and only columns 1 onward are
                // copied, so it must have at least as many sub-items as the target.
                input = PlanItemFromInput(item.Text);
                for (int i = 1; i < item.SubItems.Count; i++)
                {
                    item.SubItems[i].Text = input.SubItems[i].Text;
                }
                AddPlanHistories();
            }
        }

        // 検索文字列・置換文字列・コメントを履歴に加える
        private void AddPlanHistories()
        {
            // The history dictionaries act as sets keyed by text, with empty values. Existing keys
            // are skipped so Add does not throw on duplicates, and empty text is recorded too.
            if (!mPatternHistory.ContainsKey(txtPattern.Text))
            {
                mPatternHistory.Add(txtPattern.Text, "");
            }
            if (!mReplaceHistory.ContainsKey(txtReplace.Text))
            {
                mReplaceHistory.Add(txtReplace.Text, "");
            }
            if (!mCommentHistory.ContainsKey(txtComment.Text))
            {
                mCommentHistory.Add(txtComment.Text, "");
            }
            // PrepareHistories runs after the dictionaries change so their new entries are picked
            // up.
            PrepareHistories();
        }

        /// <summary>
        /// Replaces the plan with a chosen file. The &amp;&amp; stops OpenPlan from running when
        /// the dialog is cancelled, and the last folder is remembered only when loading succeeds.
        /// </summary>
        private void mnuPlanList_OpenPlan_Click(object sender, EventArgs e)
        {
            openFileDialog1.InitialDirectory = mFolderConf.LastPlanFolder;
            if (openFileDialog1.ShowDialog() == DialogResult.OK && OpenPlan(openFileDialog1.FileName))
            {
                mFolderConf.LastPlanFolder = Path.GetDirectoryName(openFileDialog1.FileName);
            }
        }

        private void mnuPlanList_SavePlan_Click(object sender, EventArgs e)
        {
            string errMsg = null;

            saveFileDialog1.InitialDirectory = mFolderConf.LastPlanFolder;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Saves every row of the plan list. Only on success are the folder and the plan
                // file name label updated.
                if (ReplAceUtility.SavePlan(saveFileDialog1.FileName, lstPlanList, out errMsg))
                {
                    mFolderConf.LastPlanFolder = Path.GetDirectoryName(saveFileDialog1.FileName);
                    lblPlanFileName.Text = Path.GetFileName(saveFileDialog1.FileName);
                }
                else
                {
                    MessageBox.Show("処理プランを保存できません。\n\n" + saveFileDialog1.FileName + "\n\n" + errMsg, this.Text);
                }
            }
        }

        /// <summary>
        /// Appends a preset plan's rows after the current ones, leaving the plan file name label
        /// unchanged.
        /// </summary>
        private void mnuPlanList_Preset_Child_Click(object sender, EventArgs e)
        {
            ListViewItem[] plans = null;
            string errMsg = null;
            string path = (string)((ToolStripMenuItem)sender).Tag;

            // プリセットがない場合の「ありません」には、ファイルがない
            if (path == null)
            {
                // A null Tag marks the placeholder entry that has no file, so the click does
                // nothing.
                return;
            }
            if (!ReplAceUtility.LoadPlan(path, out plans, out errMsg))
            {
                MessageBox.Show("プリセットを開けません。\n\n" + path + "\n\n" + errMsg, this.Text);
                return;
            }
            // プリセットの処理を、順序を続けて末尾に追加
            foreach (ListViewItem plan in plans)
            {
                // Loaded rows are renumbered to continue the current sequence. For example, with 3
                // existing rows, a 2-row preset becomes rows 4 and 5.
                plan.Text = (lstPlanList.Items.Count + 1).ToString();
                lstPlanList.Items.Add(plan);
            }
        }

        private void lstPlanList_DragDrop(object sender, DragEventArgs e)
        {
            // lstPlanList_DragEnter が受け付けるのは、処理プランのファイル一つだけ
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Only the first dropped path is opened, and OpenPlan reports any failure itself,
                // so its result is not needed here.
                OpenPlan(((string[])e.Data.GetData(DataFormats.FileDrop))[0]);
            }
        }

        // 処理プランを開いて処理一覧と置き換える(開けなければその理由を表示)
        private bool OpenPlan(string path)
        {
            ListViewItem[] plans = null;
            string errMsg = null;

            // On failure the current list is left unchanged, and the helper's error text is shown
            // with the path.
            if (!ReplAceUtility.LoadPlan(path, out plans, out errMsg))
            {
                MessageBox.Show("処理プランを開けません。\n\n" + path + "\n\n" + errMsg, this.Text);
                return false;
            }
            // The old rows are cleared before the loaded ones are added, so the file replaces the
            // plan rather than adding to it.
            lstPlanList.Items.Clear();
            lstPlanList.Items.AddRange(plans);
            lblPlanFileName.Text = Path.GetFileName(path);
            return true;
        }

        /// <summary>
        /// Removes every plan row after confirmation, with OK as the default button.
        /// </summary>
        private void mnuPlanList_ClearPlan_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("処理プランをすべてクリアします。", this.Text,
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.OK)
            {
                lstPlanList.Items.Clear();
            }
        }
    }
}
