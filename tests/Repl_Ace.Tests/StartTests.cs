/*
 * Tests the main form's start-up and its settings. One test checks that the charset menus, image
 * and icon load, that settings written to basic.cfg on close come back in a new form, and that the
 * chosen default charset stays checked. One test checks that forcing the charset before conversion
 * runs over every checked row while the wait dialog is up and disposes of that dialog afterwards.
 * One test checks that a failed check in the settings dialog keeps the dialog open with its edits
 * until a valid folder is given.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;
using static Repl_Ace.Tests.FormTestHelper;

namespace Repl_Ace.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartsWithCharsetMenusAndKeepsSettingsAcrossARestart()
        {
            string simulation = NewFolder();
            Repl_Ace_Main form = NewMainForm();
            form.Show();

            // codepages.cfg fills each charset menu: nine code pages and two separators
            ToolStripMenuItem defaultCharset = Get<ToolStripMenuItem>(form, "mnuFileList_DefaultCharset");
            // Item 0 carries code page 932 in its Tag, and the current-item from/to charset menu
            // has the same eleven entries.
            Assert.Equal(11, defaultCharset.DropDownItems.Count);
            Assert.Equal(932, defaultCharset.DropDownItems[0].Tag);
            Assert.Equal(11, Get<ToolStripMenuItem>(form, "mnuCurrentItem_FromToCharset").DropDownItems.Count);
            Assert.NotNull(Get<Button>(form, "btnSearch").Image);
            Assert.NotNull(form.Icon);

            form.BasicConf.Backup = false;
            form.BasicConf.SimulationFolderDefault = false;
            form.BasicConf.SimulationFolderCustom = true;
            form.BasicConf.SimulationFolder = simulation;
            Click(form, "mnuFileList_DefaultCharset_Child_Click", defaultCharset.DropDownItems[1]);
            form.Close();

            // Closing the form writes the settings; the custom simulation folder appears as a
            // "SimulationFolder=" line in basic.cfg.
            Assert.Contains("SimulationFolder=" + simulation, File.ReadAllLines(Path.Combine(ProgramFolder, "basic.cfg")));
            Repl_Ace_Main again = StartMainForm();
            Assert.False(again.BasicConf.Backup);
            Assert.True(again.BasicConf.SimulationFolderCustom);
            Assert.Equal(simulation, again.BasicConf.SimulationFolder);
            Assert.True(((ToolStripMenuItem)Get<ToolStripMenuItem>(again, "mnuFileList_DefaultCharset").DropDownItems[1]).Checked);
            // The restarted form is never shown, so it is disposed rather than closed.
            again.Dispose();
        }

        [Fact]
        public void ForcingTheCharsetBeforeRunsBehindTheWaitDialogToItsEnd()
        {
            Repl_Ace_Main form = NewMainForm();
            form.Show();
            ListView files = Get<ListView>(form, "lstFileList");
            // Row 3 is left unchecked among 25 rows, so the forced charset must skip it, and the
            // last row shows that the run went to its end.
            for (int i = 0; i < 25; i++)
            {
                ListViewItem item = new ListViewItem(new[] { "f" + i + ".txt", "1", ".txt", "/tmp", "", "", "", "", "" });
                // Name holds the row's full path, in the form that the search fills in.
                item.Name = "/tmp\\f" + i + ".txt";
                item.Checked = i != 3;
                files.Items.Add(item);
            }
            ToolStripMenuItem shiftJis = (ToolStripMenuItem)Get<ToolStripMenuItem>(form, "mnuFileList_Selected_FromCharset").DropDownItems[0];

            Click(form, "mnuFileList_Selected_FromCharset_Child_Click", shiftJis);

            Assert.Equal("【強制】" + Encoding.GetEncoding(932).EncodingName, files.Items[24].SubItems[5].Text);
            Assert.Equal(932, files.Items[0].SubItems[5].Tag);
            Assert.Null(files.Items[3].SubItems[5].Tag);
            Assert.True(Get<WaitDialog>(form, "mWD").IsDisposed);
            form.Close();
        }

        [Fact]
        public void AFailedCheckKeepsTheSettingsDialogOpenWithItsEdits()
        {
            string backups = NewFolder();
            Repl_Ace_Main form = NewMainForm();
            form.Show();
            DialogResult afterFailure = DialogResult.OK;
            int tab = -1;
            List<string> messages;

            using (DialogAnswerer answers = new DialogAnswerer().On("ConfigDialog", dialog =>
            {
                // Choosing a custom backup folder without typing one makes the first OK fail its
                // check.
                Get<RadioButton>(dialog, "rbBackupFolderCustom").PerformClick();
                Get<RadioButton>(dialog, "rbAddBOM").PerformClick();
                Get<TabControl>(dialog, "tabControl1").SelectedIndex = 5;
                Get<Button>(dialog, "btnOK").PerformClick();
                // A close that was cancelled takes back the button's DialogResult.
                afterFailure = dialog.DialogResult;
                // After the failure the selected tab changes from 5 to 0, which the assertions
                // below check.
                tab = Get<TabControl>(dialog, "tabControl1").SelectedIndex;
                Get<TextBox>(dialog, "txtBackupFolderCustom").Text = backups;
                Get<Button>(dialog, "btnOK").PerformClick();
            }))
            {
                Click(form, "btnConfig_Click");
                messages = answers.Messages;
            }

            Assert.Equal(new[] { "バックアップ先のフォルダ指定に誤りがあります。" }, messages);
            Assert.Equal(DialogResult.None, afterFailure);
            Assert.Equal(0, tab);
            // The BOM choice made before the failed OK is still in place when the second OK
            // succeeds.
            Assert.True(form.BasicConf.AddBOM);
            Assert.Equal(backups, form.BasicConf.BackupFolder);
            form.Close();
        }
    }
}
