/*
 * xUnit tests drive the main form through its named event handlers and a DialogAnswerer that
 * records message box texts and reacts to named dialogs. They check that backups can be restored
 * or deleted from the file list's menu, the row menu and the result dialog. Each test uses fresh
 * folders. As the assertions show, a backup lies at the backup folder followed by the file's full
 * path.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Repl_Ace.Tests.FormTestHelper;

namespace Repl_Ace.Tests
{
    public class BackupTests
    {
        /// <summary>
        /// Files a.txt and b.txt changed after their backups, and c.txt with none, all listed and
        /// checked, with the backup folder in the settings.
        /// </summary>
        private static Repl_Ace_Main Prepared(string folder, string backups)
        {
            string err;
            foreach (string name in new[] { "a.txt", "b.txt", "c.txt" })
            {
                File.WriteAllText(Path.Combine(folder, name), "before " + name);
            }
            // The backup lands at backups + folder + "/a.txt", the path the later assertions
            // check.
            Assert.True(ReplAceUtility.CreateBackupFile(folder + "\\a.txt", backups, out err));
            Assert.True(ReplAceUtility.CreateBackupFile(folder + "\\b.txt", backups, out err));
            File.WriteAllText(Path.Combine(folder, "a.txt"), "after");
            File.WriteAllText(Path.Combine(folder, "b.txt"), "after");
            Repl_Ace_Main form = SearchTests.Searched(folder, false);
            // Set after the search so that later menu jobs use this backup folder.
            form.BasicConf.BackupFolder = backups;
            return form;
        }

        /// <summary>
        /// Runs a job of the list's menu, confirmed, and gives the list dialog's text, if any.
        /// </summary>
        private static string RunListJob(Repl_Ace_Main form, string handler, List<string> messages)
        {
            string list = null;
            using (DialogAnswerer answers = new DialogAnswerer().On("ListMessageDialog", dialog => list = Get<TextBox>(dialog, "txtList").Text))
            {
                Click(form, handler);
                // Copied inside the using block, while the answerer still holds the messages.
                messages.AddRange(answers.Messages);
            }
            return list;
        }

        [Fact]
        public void RestoringTheCheckedFilesBringsThemBackAndListsTheOnesWithoutBackup()
        {
            string folder = NewFolder(), backups = NewFolder();
            Repl_Ace_Main form = Prepared(folder, backups);
            List<string> messages = new List<string>();

            // All three files are checked, so a and b are restored and c is listed as having no
            // backup.
            string list = RunListJob(form, "mnuFileList_Selected_RestoreBackup_Click", messages);

            Assert.Equal("before a.txt", File.ReadAllText(Path.Combine(folder, "a.txt")));
            Assert.Equal("before b.txt", File.ReadAllText(Path.Combine(folder, "b.txt")));
            // Restoring removes the backup it used.
            Assert.False(File.Exists(backups + folder + "/a.txt"));
            // One CRLF-terminated line per file without a backup, showing the missing backup path
            // with "/".
            Assert.Equal("バックアップなし[" + backups + folder + "/c.txt]\r\n", list);
            form.Close();
        }

        [Fact]
        public void DeletingTheBackupsOfTheCheckedFilesKeepsTheFiles()
        {
            string folder = NewFolder(), backups = NewFolder();
            Repl_Ace_Main form = Prepared(folder, backups);
            // With c.txt unchecked, every checked file has a backup, so no list dialog appears.
            SearchTests.Row(form, "c.txt").Checked = false;
            List<string> messages = new List<string>();

            string list = RunListJob(form, "mnuFileList_Selected_DeleteBackup_Click", messages);

            Assert.Null(list);
            // A confirmation comes before the job and a completion message after it.
            Assert.Equal(new[] { "バックアップを削除します。", "バックアップを削除しました。" }, messages);
            Assert.False(File.Exists(backups + folder + "/b.txt"));
            // Deleting a backup leaves the file's current text alone.
            Assert.Equal("after", File.ReadAllText(Path.Combine(folder, "b.txt")));
            form.Close();
        }

        [Fact]
        public void TheRowMenuRestoresOneFileOrTellsThatItHasNoBackup()
        {
            string folder = NewFolder(), backups = NewFolder();
            Repl_Ace_Main form = Prepared(folder, backups);

            using (DialogAnswerer answers = new DialogAnswerer())
            {
                SearchTests.Select(form, "b.txt");
                Click(form, "mnuCurrentItem_RestoreBackup_Click");
                SearchTests.Select(form, "c.txt");
                Click(form, "mnuCurrentItem_RestoreBackup_Click");
                // Each click gives two messages, a confirmation and a result, so index 1 belongs
                // to b.txt and index 3 to c.txt.
                Assert.Equal("バックアップから戻しました。", answers.Messages[1]);
                Assert.Equal("バックアップがありません。\n\n" + backups + folder + "/c.txt", answers.Messages[3]);
            }
            Assert.Equal("before b.txt", File.ReadAllText(Path.Combine(folder, "b.txt")));
            // a.txt keeps its changed text because only b.txt and c.txt were selected.
            Assert.Equal("after", File.ReadAllText(Path.Combine(folder, "a.txt")));
            form.Close();
        }

        [Fact]
        public void TheRowMenuDeletesOneBackup()
        {
            string folder = NewFolder(), backups = NewFolder();
            Repl_Ace_Main form = Prepared(folder, backups);
            SearchTests.Select(form, "a.txt");

            using (DialogAnswerer answers = new DialogAnswerer())
            {
                Click(form, "mnuCurrentItem_DeleteBackup_Click");
                Assert.Equal("バックアップを削除しました。", answers.Messages[1]);
            }
            Assert.False(File.Exists(backups + folder + "/a.txt"));
            // The other file's backup is untouched.
            Assert.True(File.Exists(backups + folder + "/b.txt"));
            form.Close();
        }

        [Fact]
        public void TheResultDialogRestoresEveryFileOfItsList()
        {
            string folder = NewFolder(), backups = NewFolder();
            File.WriteAllText(Path.Combine(folder, "a.txt"), "x1");
            File.WriteAllText(Path.Combine(folder, "b.txt"), "x2");
            Repl_Ace_Main form = SearchTests.Searched(folder, false);
            // No backups exist beforehand, so the run itself creates them in this folder.
            form.BasicConf.BackupFolder = backups;
            Get<TextBox>(form, "txtPattern").Text = "x";
            Get<TextBox>(form, "txtReplace").Text = "y";
            string during = null;

            using (new DialogAnswerer().On("ResultDialog", dialog =>
            {
                // Read while the result dialog is open, after the replacement has changed "x1" to
                // "y1".
                during = File.ReadAllText(Path.Combine(folder, "a.txt"));
                // Tab 1 is selected so that the restore menu acts on that tab's list.
                Get<TabControl>(dialog, "tabResultList").SelectedIndex = 1;
                Click(dialog, "mnuReplaceList_Restore_Click");
            }))
            {
                Click(form, "btnExecute_Click");
            }

            Assert.Equal("y1", during);
            Assert.Equal("x1", File.ReadAllText(Path.Combine(folder, "a.txt")));
            Assert.Equal("x2", File.ReadAllText(Path.Combine(folder, "b.txt")));
            // As with the menu restore, a restored file's backup is removed.
            Assert.False(File.Exists(backups + folder + "/b.txt"));
            form.Close();
        }

        [Fact]
        public void AStoppedRestoreOfTheResultDialogEndsWithItsMessage()
        {
            string folder = NewFolder(), backups = NewFolder();
            // 25 files give the restore enough steps for the stop to arrive before it ends.
            for (int i = 0; i < 25; i++)
            {
                File.WriteAllText(Path.Combine(folder, "f" + i + ".txt"), "x");
            }
            Repl_Ace_Main form = SearchTests.Searched(folder, false);
            form.BasicConf.BackupFolder = backups;
            Get<TextBox>(form, "txtPattern").Text = "x";
            Get<TextBox>(form, "txtReplace").Text = "y";
            List<string> messages;

            // The stop lands at the latest while the worker reports its 20th file.
            using (DialogAnswerer answers = new DialogAnswerer()
                .On("ResultDialog", dialog => Click(dialog, "mnuReplaceList_Restore_Click"))
                .On("WaitDialog", wait => Click(wait, "btnCancel_Click")))
            {
                Click(form, "btnExecute_Click");
                messages = answers.Messages;
            }

            // The last two messages still confirm and finish the restore even though it was
            // stopped.
            Assert.Equal(new[] { "バックアップから戻します。", "バックアップから戻しました。" }, messages.Skip(messages.Count - 2));
            // At least one file still holds the replaced text, which shows the stop took effect.
            Assert.Contains("y", Directory.GetFiles(folder).Select(File.ReadAllText));
            form.Close();
        }

        [Fact]
        public void BackupsMirrorTheFilesPathAndAMissingOneIsTold()
        {
            string folder = NewFolder(), backups = NewFolder();
            string path = folder + "\\f.txt";
            string err;
            File.WriteAllText(Path.Combine(folder, "f.txt"), "v1");

            // A trailing separator on the backup folder gives the same backup location as none.
            Assert.True(ReplAceUtility.CreateBackupFile(path, backups + "\\", out err));
            Assert.Equal("v1", File.ReadAllText(backups + folder + "/f.txt"));
            File.WriteAllText(Path.Combine(folder, "f.txt"), "v2");
            Assert.True(ReplAceUtility.RestoreBackupFile(path, backups, true, out err));
            Assert.Equal("v1", File.ReadAllText(Path.Combine(folder, "f.txt")));

            // The first restore removed the backup, so a second restore fails and names the
            // missing path.
            Assert.False(ReplAceUtility.RestoreBackupFile(path, backups, true, out err));
            Assert.Equal("バックアップなし[" + backups + folder + "\\f.txt]", err);
            Assert.False(ReplAceUtility.DeleteBackupFile(path, backups, false, out err));
            // Delete reports a missing backup in message-box form with blank lines, unlike the
            // bracketed text that restore uses.
            Assert.Equal("バックアップがありません。\n\n" + backups + folder + "\\f.txt", err);
        }
    }
}
