/*
 * Tests how Step 1 lists files and reads their charsets and line endings. MakeFolder builds a
 * fixed set of encoded files, Searched runs the search on them, and Row and Select find rows by
 * file name so that each test can check their columns or act on them. SimulationTests and
 * StartTests reuse these helpers. Each test opens its own form on a new folder and closes it at
 * the end. Columns 5 to 8 of a row carry code pages and line-ending codes in their Tag, and
 * display text in their Text.
 */
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;
using static Repl_Ace.Tests.FormTestHelper;

namespace Repl_Ace.Tests
{
    public class SearchTests
    {
        /// <summary>
        /// Two sentences and a second line, each ending in LF, so the text is long enough for
        /// detection; MakeFolder turns the LFs into CR+LF for the Shift_JIS copy.
        /// </summary>
        private const string Japanese = "日本語のテキストです。これはテスト用のファイルです。\n漢字とひらがなとカタカナ。\n";

        /// <summary>
        /// A folder with Shift_JIS (CR+LF), EUC-JP (LF) and UTF-8 (mixed) files, and a subfolder
        /// with an ASCII file.
        /// </summary>
        public static string MakeFolder()
        {
            string folder = NewFolder();
            // Replacing "\n" with "\r\n" gives this file only CR+LF endings, which the first test
            // reads back as line-ending code 3.
            File.WriteAllBytes(Path.Combine(folder, "sjis.txt"), Encoding.GetEncoding(932).GetBytes(Japanese.Replace("\n", "\r\n")));
            File.WriteAllBytes(Path.Combine(folder, "euc.txt"), Encoding.GetEncoding(51932).GetBytes(Japanese));
            // The first line ends in CR+LF and the second in LF, so this file is the mixed case
            // shown as "混在(CR+LF,LF)".
            File.WriteAllBytes(Path.Combine(folder, "utf8.txt"), Encoding.UTF8.GetBytes("日本語のテキストです。\r\nこれはテスト用のファイルです。\n"));
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            // The bytes are plain ASCII with CR-only endings, so detection gives code page 20127
            // and line-ending code 1.
            File.WriteAllText(Path.Combine(folder, "sub", "ascii.csv"), "a,b\rc,d\r");
            return folder;
        }

        /// <summary>
        /// The main form after Step 1's search of the folder, with or without detection.
        /// </summary>
        public static Repl_Ace_Main Searched(string folder, bool detect)
        {
            // The form is shown before the controls are set, and the search handler then runs on
            // those values.
            Repl_Ace_Main form = NewMainForm();
            form.Show();
            Get<TextBox>(form, "txtDir").Text = folder;
            Get<CheckBox>(form, "chkCharset").Checked = detect;
            Click(form, "btnSearch_Click");
            return form;
        }

        /// <summary>
        /// The row alone selected, as a right click on it leaves the list.
        /// </summary>
        public static ListViewItem Select(Repl_Ace_Main form, string fileName)
        {
            // Clearing first leaves this row as the only selected one, so the current-item menu
            // commands act on it alone.
            Get<ListView>(form, "lstFileList").SelectedItems.Clear();
            Row(form, fileName).Selected = true;
            // The row is looked up again rather than kept in a local variable, and the result is
            // the same item.
            return Row(form, fileName);
        }

        public static ListViewItem Row(Repl_Ace_Main form, string fileName)
        {
            foreach (ListViewItem item in Get<ListView>(form, "lstFileList").Items)
            {
                // Rows match on their displayed file name, not on the full path kept in Name. If
                // two folders hold files of the same name, the first row wins, and an unknown name
                // gives null.
                if (item.Text == fileName)
                {
                    return item;
                }
            }
            return null;
        }

        [Fact]
        public void SearchWithSubfoldersDetectsCharsetsAndLineEndings()
        {
            string folder = MakeFolder();

            Repl_Ace_Main form = Searched(folder, true);

            // Four rows means the search also went into "sub", because chkSubFolder is left at its
            // starting value.
            Assert.Equal(4, Get<ListView>(form, "lstFileList").Items.Count);
            ListViewItem sjis = Row(form, "sjis.txt");
            // The row's Name holds the full path, and column 3 holds the folder the file is in.
            Assert.Equal(Path.Combine(folder, "sjis.txt"), sjis.Name);
            Assert.Equal(folder, sjis.SubItems[3].Text);
            Assert.Equal(932, sjis.SubItems[5].Tag);
            // 3 is the code for CR+LF, as in LineEndingsAreTold, and column 8 shows the same
            // ending as text.
            Assert.Equal(3, sjis.SubItems[6].Tag);
            Assert.Equal(932, sjis.SubItems[7].Tag);
            Assert.Equal("CR+LF(\\r\\n)", sjis.SubItems[8].Text);
            Assert.Equal(51932, Row(form, "euc.txt").SubItems[5].Tag);
            Assert.Equal("混在(CR+LF,LF)", Row(form, "utf8.txt").SubItems[6].Text);
            ListViewItem ascii = Row(form, "ascii.csv");
            Assert.Equal(Path.Combine(folder, "sub"), ascii.SubItems[3].Text);
            Assert.Equal(20127, ascii.SubItems[5].Tag);
            Assert.Equal(1, ascii.SubItems[8].Tag);
            Assert.Equal("4 個のファイルが見つかりました。", Get<Label>(form, "lblFileList").Text);
            // After a search, the folder menu has the searched folder as its first entry.
            Assert.Equal(folder, Get<ContextMenuStrip>(form, "mnuDir").Items[0].Text);
            form.Close();
        }

        [Fact]
        public void SearchWithoutSubfoldersOrDetectionLeavesTheCharsetColumnsEmpty()
        {
            string folder = MakeFolder();
            Repl_Ace_Main form = NewMainForm();
            form.Show();
            Get<TextBox>(form, "txtDir").Text = folder;
            // In the pattern "s?is.*", "?" matches exactly one character, so only sjis.txt
            // matches; euc.txt, utf8.txt and the file in "sub" are left out.
            Get<TextBox>(form, "txtFilePattern").Text = "s?is.*";
            Get<CheckBox>(form, "chkSubFolder").Checked = false;

            Click(form, "btnSearch_Click");

            ListView files = Get<ListView>(form, "lstFileList");
            Assert.Single(files.Items);
            // Without detection, column 5 has empty text and a null Tag, and so does the
            // line-ending Tag in column 8.
            Assert.Equal("", files.Items[0].SubItems[5].Text);
            Assert.Null(files.Items[0].SubItems[5].Tag);
            Assert.Null(files.Items[0].SubItems[8].Tag);
            form.Close();
        }

        [Fact]
        public void ANonexistentFolderGivesTheProgramsMessage()
        {
            Repl_Ace_Main form = NewMainForm();
            form.Show();
            Get<TextBox>(form, "txtDir").Text = Path.Combine(NewFolder(), "none");

            // The answerer collects each message box shown while it is in scope; the array check
            // proves exactly one was shown.
            using (DialogAnswerer answers = new DialogAnswerer())
            {
                Click(form, "btnSearch_Click");
                Assert.Equal(new[] { "指定されたフォルダは存在しません。" }, answers.Messages);
            }
            form.Close();
        }

        [Fact]
        public void PathsOnTheCommandLineAreListedLikeDroppedFiles()
        {
            string folder = MakeFolder();
            // One file and one folder are given; the folder is expanded into the one file it
            // holds, so two rows appear.
            Repl_Ace_Main form = StartMainForm(Path.Combine(folder, "euc.txt"), Path.Combine(folder, "sub"));

            form.Show();

            ListView files = Get<ListView>(form, "lstFileList");
            Assert.Equal(2, files.Items.Count);
            Assert.Equal(Path.Combine(folder, "euc.txt"), Row(form, "euc.txt").Name);
            Assert.Equal(Path.Combine(folder, "sub", "ascii.csv"), Row(form, "ascii.csv").Name);
            form.Close();
        }

        [Fact]
        public void DetectionOnTheCheckedFilesAndOnOneRowFillsTheColumns()
        {
            Repl_Ace_Main form = Searched(MakeFolder(), false);
            // Unchecking euc.txt leaves it out of the checked-files detection, which fills only
            // the other rows.
            Row(form, "euc.txt").Checked = false;

            Click(form, "mnuFileList_Selected_Charset_Click");

            Assert.Equal(932, Row(form, "sjis.txt").SubItems[7].Tag);
            Assert.Equal(1, Row(form, "ascii.csv").SubItems[6].Tag);
            Assert.Null(Row(form, "euc.txt").SubItems[5].Tag);

            Select(form, "euc.txt");
            Click(form, "mnuCurrentItem_Charset_Click");

            // Detection on the current row fills euc.txt alone; its column 5 shows the encoding's
            // name, and line-ending code 2 means LF.
            Assert.Equal(Encoding.GetEncoding(51932).EncodingName, Row(form, "euc.txt").SubItems[5].Text);
            Assert.Equal(2, Row(form, "euc.txt").SubItems[8].Tag);
            form.Close();
        }

        [Fact]
        public void TheEditorGetsTheRowsPathAsAFileOfThisSystem()
        {
            string folder = NewFolder();
            File.WriteAllText(Path.Combine(folder, "with space.txt"), "x");
            string editor = Path.Combine(NewFolder(), "editor.sh");
            string log = editor + ".log";
            // The script writes its first argument to a temporary file and then renames it, so the
            // log appears only once it is complete; reading it shows the path with its space came
            // through as one argument.
            File.WriteAllText(editor, "#!/bin/sh\nprintf '%s' \"$1\" > \"" + log + ".tmp\" && mv \"" + log + ".tmp\" \"" + log + "\"\n");
            Process.Start("chmod", "+x \"" + editor + "\"").WaitForExit();
            Repl_Ace_Main form = Searched(folder, false);
            form.BasicConf.Editor = editor;
            Select(form, "with space.txt");

            Click(form, "mnuCurrentItem_Editor_Click");

            // The loop polls for the log for at most about five seconds, that is 500 tries of 10
            // ms, because the editor runs as a separate process.
            for (int i = 0; i < 500 && !File.Exists(log); i++)
            {
                System.Threading.Thread.Sleep(10);
            }
            Assert.Equal(Path.Combine(folder, "with space.txt"), File.ReadAllText(log));

            // A double click, in the list or in the result dialog, tells of an editor that is not
            // there, and the program goes on.
            form.BasicConf.Editor = Path.Combine(folder, "no-editor");
            ResultDialog results = new ResultDialog();
            // The result dialog shares the form's settings, so it also points at the editor that
            // does not exist.
            results.BasicConf = form.BasicConf;
            results.ResultListSummary.Items.Add("with space.txt");
            results.Show();
            using (DialogAnswerer answers = new DialogAnswerer())
            {
                Call(form, "lstFileList_MouseDoubleClick", Get<ListView>(form, "lstFileList"), DoubleClickOn(Row(form, "with space.txt")));
                Call(results, "lstResultList_MouseDoubleClick", results.ResultListSummary, DoubleClickOn(results.ResultListSummary.Items[0]));
                // Two messages prove that both double clicks reported the missing editor and that
                // neither stopped the program.
                Assert.Equal(2, answers.Messages.FindAll(m => m.StartsWith("エディタを起動できません。")).Count);
            }
            results.Close();
            form.Close();
        }

        private static MouseEventArgs DoubleClickOn(ListViewItem row)
        {
            // The click is one pixel inside the row's top-left corner so that it lands on the row,
            // and 2 is the click count.
            return new MouseEventArgs(MouseButtons.Left, 2, row.Bounds.X + 1, row.Bounds.Y + 1, 0);
        }

        [Fact]
        public void AnUndetectableFileGetsTheDefaultCharset()
        {
            string folder = NewFolder();
            // Three katakana characters in Shift_JIS are too short to detect, so the charset set
            // as the default is used.
            File.WriteAllBytes(Path.Combine(folder, "short.txt"), Encoding.GetEncoding(932).GetBytes("テスト"));
            Repl_Ace_Main form = NewMainForm();
            form.Show();
            ToolStripMenuItem defaultCharset = Get<ToolStripMenuItem>(form, "mnuFileList_DefaultCharset");
            // Choosing item 1 of the default-charset menu sets the default that the assertion
            // below reads back as code page 51932.
            Click(form, "mnuFileList_DefaultCharset_Child_Click", defaultCharset.DropDownItems[1]);
            Get<TextBox>(form, "txtDir").Text = folder;
            Get<CheckBox>(form, "chkCharset").Checked = true;

            Click(form, "btnSearch_Click");

            ListViewItem row = Get<ListView>(form, "lstFileList").Items[0];
            Assert.Equal(51932, row.SubItems[5].Tag);
            // The text has no line break, so its line-ending code is 0.
            Assert.Equal(0, row.SubItems[6].Tag);
            form.Close();
        }

        /// <summary>
        /// Each case fixes one code: 0 none, 1 CR, 2 LF, 3 CR+LF, 4 CR with CR+LF and LF, 5 CR+LF
        /// with CR, 6 LF with CR+LF, and 7 CR with LF.
        /// </summary>
        [Theory]
        [InlineData("a", 0)]
        [InlineData("a\rb", 1)]
        [InlineData("a\nb\n", 2)]
        [InlineData("a\r\nb", 3)]
        [InlineData("\ra\r\nb\n", 4)]
        [InlineData("a\r\nb\r", 5)]
        [InlineData("\na\r\n", 6)]
        [InlineData("a\rb\n", 7)]
        public void LineEndingsAreTold(string text, int crlf)
        {
            Assert.Equal(crlf, ReplAceUtility.DetectCRLF(text));
        }

        [Fact]
        public void ForcingALineEndingChangesOnlyTheCheckedRowsThatDiffer()
        {
            Repl_Ace_Main form = Searched(MakeFolder(), true);
            Row(form, "ascii.csv").Checked = false;
            ToolStripMenuItem crlf = Get<ToolStripMenuItem>(form, "mnuFileList_Selected_ToCRLF_CRLF");

            Click(form, "mnuFileList_Selected_ToCRLF_Child_Click", crlf);

            // sjis.txt already ends in CR+LF, so its text gets no 【強制】 mark. euc.txt ends in LF,
            // so it is changed and marked. The unchecked ascii.csv keeps code 1.
            Assert.Equal("CR+LF(\\r\\n)", Row(form, "sjis.txt").SubItems[8].Text);
            Assert.Equal("【強制】CR+LF(\\r\\n)", Row(form, "euc.txt").SubItems[8].Text);
            Assert.Equal(3, Row(form, "euc.txt").SubItems[8].Tag);
            Assert.Equal(1, Row(form, "ascii.csv").SubItems[8].Tag);
            form.Close();
        }
    }
}
