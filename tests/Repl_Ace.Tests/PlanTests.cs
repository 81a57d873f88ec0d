/*
 * Checks the Step 3 plan list and its editing dialogs. Input fills the pattern fields, and Rows
 * flattens each plan row into its cell texts joined by |, ending in [v] or [ ] for the check.
 * FileDialogAnswer fills in and confirms a file dialog from the answerer's timer. The tests add,
 * update, save, clear and reload rows, and load a preset. They also run the zoom and multi-line
 * dialogs' text commands, either on their own or through the main form.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static Repl_Ace.Tests.FormTestHelper;

namespace Repl_Ace.Tests
{
    public class PlanTests
    {
        private static void Input(Repl_Ace_Main form, string pattern, string replace, bool regex, bool multiLine, string comment)
        {
            Get<TextBox>(form, "txtPattern").Text = pattern;
            Get<TextBox>(form, "txtReplace").Text = replace;
            Get<CheckBox>(form, "chkRegex").Checked = regex;
            Get<CheckBox>(form, "chkMultiLine").Checked = multiLine;
            Get<TextBox>(form, "txtComment").Text = comment;
        }

        /// <summary>
        /// Comparing these strings before saving and after each reload shows that every cell and
        /// the check state survive the round trip.
        /// </summary>
        private static List<string> Rows(Repl_Ace_Main form)
        {
            List<string> rows = new List<string>();
            foreach (ListViewItem row in Get<ListView>(form, "lstPlanList").Items)
            {
                List<string> cells = new List<string>();
                foreach (ListViewItem.ListViewSubItem cell in row.SubItems)
                {
                    cells.Add(cell.Text);
                }
                rows.Add(string.Join("|", cells) + (row.Checked ? "|[v]" : "|[ ]"));
            }
            return rows;
        }

        /// <summary>
        /// Answers the form's file dialog with the path, as a user types it and presses the button.
        /// </summary>
        private static DialogAnswerer FileDialogAnswer(FileDialog fileDialog, string path)
        {
            // The file dialog runs as a form named DialogForm; its own name box and button are set
            // and pressed, as a user does.
            return new DialogAnswerer().On("DialogForm", dialog =>
            {
                Get<ComboBox>(fileDialog, "fileNameComboBox").Text = path;
                Get<Button>(fileDialog, "openSaveButton").PerformClick();
            });
        }

        [Fact]
        public void APlanSavedAndOpenedAgainInBothFormatsGivesTheSameRows()
        {
            string folder = NewFolder();
            Repl_Ace_Main form = NewMainForm();
            form.Show();
            Input(form, "old", "new", false, false, "");
            Click(form, "btnPlanAdd_Click");
            Input(form, "(\\w+)\\t$", "$1", true, true, "行末");
            Click(form, "btnPlanAdd_Click");
            // Update changes the selected row in place: it keeps number 1 and takes the new
            // pattern, replacement and comment.
            Get<ListView>(form, "lstPlanList").Items[0].Selected = true;
            Input(form, "older", "newer", false, true, "更新");
            Click(form, "btnPlanUpdate_Click");
            Get<ListView>(form, "lstPlanList").Items[1].Checked = false;
            List<string> rows = Rows(form);
            // Multi-line was ticked for this plain row, yet the row shows × there, while the regex
            // row shows ○ in both the regex and multi-line columns.
            Assert.Equal("1|older|newer|×|×|×|×|更新|[v]", rows[0]);
            Assert.Equal("2|(\\w+)\\t$|$1|×|○|○|×|行末|[ ]", rows[1]);

            // Both files are saved through the same menu, and only the file name differs between
            // them.
            foreach (string name in new[] { "plan.xml", "plan.pln" })
            {
                using (FileDialogAnswer(Get<SaveFileDialog>(form, "saveFileDialog1"), Path.Combine(folder, name)))
                {
                    Click(form, "mnuPlanList_SavePlan_Click");
                }
            }
            using (new DialogAnswerer())
            {
                // The answerer confirms the clear; the save has already recorded the folder as the
                // last plan folder.
                Click(form, "mnuPlanList_ClearPlan_Click");
            }
            Assert.Equal(folder, Get<FolderConfig>(form, "mFolderConf").LastPlanFolder);

            // Dropping the XML file on the list loads it, as a drop from a file manager does, and
            // shows its name.
            Call(form, "lstPlanList_DragDrop", null, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { Path.Combine(folder, "plan.xml") }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
            Assert.Equal(rows, Rows(form));
            Assert.Equal("plan.xml", Get<Label>(form, "lblPlanFileName").Text);

            using (FileDialogAnswer(Get<OpenFileDialog>(form, "openFileDialog1"), Path.Combine(folder, "plan.pln")))
            {
                Click(form, "mnuPlanList_OpenPlan_Click");
            }
            Assert.Equal(rows, Rows(form));
            // Loading a plan also adds its patterns to the pattern box's autocompletion.
            Assert.True(Get<TextBox>(form, "txtPattern").AutoCompleteCustomSource.Contains("(\\w+)\\t$"));
            form.Close();
        }

        [Fact]
        public void AddingAndUpdatingNeedAPatternAndASelectedRow()
        {
            Repl_Ace_Main form = NewMainForm();
            form.Show();
            Input(form, "", "x", false, false, "");

            using (DialogAnswerer answers = new DialogAnswerer())
            {
                Click(form, "btnPlanAdd_Click");
                Input(form, "a", "x", false, false, "");
                Click(form, "btnPlanUpdate_Click");
                // Add refuses an empty pattern and Update refuses when no row is selected; each
                // gives one message and the list stays empty.
                Assert.Equal(new[] { "検索文字列が入力されていません。", "更新する処理が選択されていません。" }, answers.Messages);
            }
            Assert.Empty(Get<ListView>(form, "lstPlanList").Items);
            form.Close();
        }

        [Fact]
        public void APresetAddsItsRowsAfterTheListsNumberedOn()
        {
            string preset = Path.Combine(ProgramFolder, "Preset");
            Directory.CreateDirectory(preset);
            // The .pln file holds one tab-separated row: number, pattern, replacement, four flag
            // columns, comment and check mark.
            File.WriteAllText(Path.Combine(preset, "tabs.pln"), "1\t\\t\t    \t×\t○\t×\t×\tタブ\t[v]\n");
            try
            {
                Repl_Ace_Main form = NewMainForm();
                form.Show();
                Input(form, "a", "b", false, false, "");
                Click(form, "btnPlanAdd_Click");
                // The Preset menu shows the file by its name without the extension.
                ToolStripItem item = Get<ToolStripMenuItem>(form, "mnuPlanList_Preset").DropDownItems[0];
                Assert.Equal("tabs", item.Text);

                Click(form, "mnuPlanList_Preset_Child_Click", item);

                // The preset's own number 1 becomes 2, following the row already in the list.
                Assert.Equal("2|\\t|    |×|○|×|×|タブ|[v]", Rows(form)[1]);
                form.Close();
            }
            finally
            {
                // The Preset folder beside the program is removed even when an assert fails, so
                // later forms do not load it.
                Directory.Delete(preset, true);
            }
        }

        /// <summary>
        /// Each case gives the handler, the text, the selection start and length, and the text
        /// expected afterwards. The last case selects nothing and expects no change. The two Plus
        /// cases show that two selected characters are grouped before the + and a single one is
        /// not.
        /// </summary>
        [Theory]
        [InlineData("mnuSelected_Escape_Click", "a.b*", 0, 4, "a\\.b\\*")]
        [InlineData("mnuSelected_GroupEnable_Click", "x?y", 1, 2, "x(\\?y)")]
        [InlineData("mnuSelected_Bracket_Click", "^ab", 0, 3, "[\\^ab]")]
        [InlineData("mnuSelected_BracketHat_Click", "ab", 0, 2, "[^ab]")]
        [InlineData("mnuSelected_VerticalLine_Click", "abc", 0, 3, "a|b|c")]
        [InlineData("mnuSelected_Hex_Click", "\\x41\\x7e", 0, 8, "\\u0041\\u007e")]
        [InlineData("mnuSelected_Plus_Click", "ab", 0, 2, "(ab)+")]
        [InlineData("mnuSelected_Plus_Click", "ab", 0, 1, "a+b")]
        [InlineData("mnuSelected_Escape_Click", "a.b", 1, 0, "a.b")]
        public void TheSelectionMenuChangesTheSelectedText(string handler, string content, int start, int length, string changed)
        {
            // The zoom dialog is built on its own with a fresh config, since these commands act
            // only on its text box.
            ZoomDialog zoom = new ZoomDialog();
            zoom.Config = new ZoomDialogConfig();
            zoom.Content = content;
            zoom.ZoomKind = 0;
            TextBox text = Get<TextBox>(zoom, "txtContent");
            text.SelectionStart = start;
            text.SelectionLength = length;

            Click(zoom, handler);

            Assert.Equal(changed, text.Text);
            zoom.Dispose();
        }

        [Fact]
        public void TheMultiLineDialogTellsALoneCarriageReturnAtTheEnd()
        {
            MultiLineDialog dialog = new MultiLineDialog();
            dialog.Config = new MultiLineDialogConfig();

            dialog.Content = "a\\r";

            // The content is escaped text, a backslash followed by r, and the dialog reads it as a
            // lone CR break at the end.
            Assert.Equal("改行文字は CR です。", Get<Label>(dialog, "lblCaution").Text);
            dialog.Dispose();
        }

        [Fact]
        public void TheMultiLineDialogGivesAPatternWithRegexEscapesBackAsItWas()
        {
            Repl_Ace_Main form = NewMainForm();
            form.Show();
            Get<TextBox>(form, "txtPattern").Text = "(\\w+) bar\\r\\nbaz";
            string shown = null;

            using (new DialogAnswerer().On("MultiLineDialog", dialog =>
            {
                shown = Get<TextBox>(dialog, "txtContent").Text;
                Get<CheckBox>(dialog, "chkQuot").Checked = false;
                Get<Button>(dialog, "btnOK").PerformClick();
            }))
            {
                Click(form, "mnuPattern_MultiLine_Click");
            }

            // The dialog shows the escaped \r\n as real line breaks while \w stays escaped, and OK
            // gives the pattern back as it was.
            Assert.Equal("(\\w+) bar\r\nbaz", shown);
            Assert.Equal("(\\w+) bar\\r\\nbaz", Get<TextBox>(form, "txtPattern").Text);
            form.Close();
        }

        [Theory]
        [InlineData(0, "p1\\r\\np2")]
        [InlineData(1, "p1\\rp2")]
        [InlineData(2, "p1\\np2")]
        public void LinesTypedIntoTheMultiLineDialogComeBackWithTheChosenBreak(int crlf, string replace)
        {
            Repl_Ace_Main form = NewMainForm();
            form.Show();

            using (new DialogAnswerer().On("MultiLineDialog", dialog =>
            {
                // Mono's multi-line text box gives LF for a typed Enter.
                Get<TextBox>(dialog, "txtContent").Text = "p1\np2";
                // Indexes 0, 1 and 2 of the break list give \r\n, \r and \n written as escapes, as
                // the data rows expect.
                Get<ComboBox>(dialog, "cmbCRLF").SelectedIndex = crlf;
                Get<Button>(dialog, "btnOK").PerformClick();
            }))
            {
                Click(form, "mnuReplace_MultiLine_Click");
            }

            Assert.Equal(replace, Get<TextBox>(form, "txtReplace").Text);
            form.Close();
        }
    }
}
