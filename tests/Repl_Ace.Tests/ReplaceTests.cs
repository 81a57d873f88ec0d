/*
 * Checks the Step 3 replacement run and ReplAceUtility.ExecuteReplace beneath it. AddPlan puts
 * checked rows straight into the plan list. Execute clicks 実行 with an answerer that confirms
 * message boxes and copies the result dialog's summary rows. The form tests run whole plans over
 * searched files. Simulate and Write call ExecuteReplace directly: Simulate sets the simulation
 * flag so only the returned text changes, and Write lets the file itself be rewritten. Together
 * they cover conversions and sequence numbers in replacement text, file placeholders, byte order
 * marks, charset and line-ending conversion, result folders and backups.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;
using static Repl_Ace.Tests.FormTestHelper;

namespace Repl_Ace.Tests
{
    public class ReplaceTests
    {
        private static readonly Encoding ShiftJis = Encoding.GetEncoding(932);
        private const string Sentence = "日本語のテキストです。これはテスト用のファイルです。\r\n";

        /// <summary>
        /// A checked row of the plan list, as the plan list holds it.
        /// </summary>
        public static void AddPlan(Repl_Ace_Main form, string pattern, string replace, bool regex, bool icase = false, string comment = "")
        {
            ListView plans = Get<ListView>(form, "lstPlanList");
            // The cells are the number, pattern, replacement, ○ or × for icase and for regex, two
            // × flags and the comment; the number follows the rows already in the list.
            ReplAceListViewItem row = new ReplAceListViewItem(new[] {
                (plans.Items.Count + 1).ToString(), pattern, replace, icase ? "○" : "×", regex ? "○" : "×", "×", "×", comment });
            row.Checked = true;
            plans.Items.Add(row);
        }

        /// <summary>
        /// Runs Step 3's 実行 as a user does: confirms the start and reads the result dialog.
        /// </summary>
        public static List<string> Execute(Repl_Ace_Main form, List<string> messages = null)
        {
            List<string> summary = new List<string>();
            using (DialogAnswerer answers = new DialogAnswerer().On("ResultDialog", dialog =>
            {
                foreach (ListViewItem row in ((ResultDialog)dialog).ResultListSummary.Items)
                {
                    // Each summary row becomes file name|count|two flag cells, so the asserts
                    // compare one string per file.
                    summary.Add(string.Join("|", new[] { row.Text, row.SubItems[2].Text, row.SubItems[3].Text, row.SubItems[4].Text }));
                }
            }))
            {
                Click(form, "btnExecute_Click");
                if (messages != null)
                {
                    messages.AddRange(answers.Messages);
                }
            }
            return summary;
        }

        [Fact]
        public void ThePlanChangesTheCheckedFilesWithBackupsAndShowsTheResults()
        {
            string folder = NewFolder();
            string backups = NewFolder();
            // a.txt is Shift_JIS with CR+LF; b.txt has nothing any rule matches; c.txt has two
            // lines that are just x.
            File.WriteAllBytes(Path.Combine(folder, "a.txt"), ShiftJis.GetBytes(Sentence + "値=abc\r\n値=def\r\nX Y x\r\n"));
            File.WriteAllText(Path.Combine(folder, "b.txt"), "nothing here\n");
            File.WriteAllText(Path.Combine(folder, "c.txt"), "x\nx\n");
            Repl_Ace_Main form = SearchTests.Searched(folder, true);
            form.BasicConf.BackupFolder = backups;
            // Rule 1 upper-cases the value after each 値=, rule 2 replaces a line that is only x
            // with the file name and a three-digit sequence, and rule 3 changes x plainly.
            AddPlan(form, "値=(\\w+)", "V=${CONV_Upper($1)}", true, comment: "大文字");
            AddPlan(form, "^x$", "${EXTEND_FileNoExt}-${EXTEND_SeqFmt000}", true);
            AddPlan(form, "x", "z", false);
            ListViewItem c = SearchTests.Row(form, "c.txt");
            // Giving c.txt's row code page 1200 and line-ending setting 3 makes its file be
            // written as UTF-16 with CR+LF, as the asserts after the run show.
            c.SubItems[7].Tag = 1200;
            c.SubItems[8].Tag = 3;
            // Column 5 of the second rule is the multi-line flag, which lets ^x$ match each line
            // of c.txt rather than only the whole text.
            Get<ListView>(form, "lstPlanList").Items[1].SubItems[5].Text = "○";

            List<string> summary = Execute(form);

            // Rule 3 changed both X and x, giving 4 replacements in a.txt with the two values;
            // b.txt is unchanged and gets no backup.
            Assert.Equal(Sentence + "V=ABC\r\nV=DEF\r\nz Y z\r\n", ShiftJis.GetString(File.ReadAllBytes(Path.Combine(folder, "a.txt"))));
            Assert.Equal("nothing here\n", File.ReadAllText(Path.Combine(folder, "b.txt")));
            Assert.Equal(Encoding.Unicode.GetBytes("c-001\r\nc-002\r\n"), File.ReadAllBytes(Path.Combine(folder, "c.txt")));
            Assert.Equal(Sentence + "値=abc\r\n値=def\r\nX Y x\r\n", ShiftJis.GetString(File.ReadAllBytes(backups + folder + "/a.txt")));
            Assert.False(File.Exists(backups + folder + "/b.txt"));
            Assert.Contains("a.txt|4||", summary);
            Assert.Contains("b.txt|0||", summary);
            // c.txt's two lines became c-001 and c-002, and rule 3 then found no x; its row now
            // shows the new code page and line ending.
            Assert.Contains("c.txt|2|あり|あり", summary);
            Assert.Equal(1200, c.SubItems[5].Tag);
            Assert.Equal("CR+LF(\\r\\n)", c.SubItems[8].Text);
            form.Close();
        }

        [Fact]
        public void ARunIntoAResultFolderShowsTheWrittenFileAndLeavesTheRowAsItWas()
        {
            string folder = NewFolder();
            string results = NewFolder();
            File.WriteAllBytes(Path.Combine(folder, "a.txt"), ShiftJis.GetBytes(Sentence + "値=abc\r\n"));
            Repl_Ace_Main form = SearchTests.Searched(folder, true);
            form.BasicConf.BackupFolder = NewFolder();
            form.BasicConf.ResultFolderSamePlace = false;
            form.BasicConf.ResultFolder = results;
            SearchTests.Select(form, "a.txt");
            Click(form, "mnuCurrentItem_ToCharset_Child_Click", CharsetItem(form, "mnuCurrentItem_ToCharset", 65001));
            AddPlan(form, "abc", "xyz", false);
            // With a result folder, the output goes under it at the source's full path, while the
            // source and its row keep Shift_JIS.
            string written = results + folder + "/a.txt";
            List<string> names = new List<string>();

            // A second run reads the unchanged source again, so the written file is the same both
            // times and the summary names it each time.
            for (int run = 0; run < 2; run++)
            {
                using (new DialogAnswerer().On("ResultDialog", dialog => names.Add(((ResultDialog)dialog).ResultListSummary.Items[0].Name)))
                {
                    Click(form, "btnExecute_Click");
                }
                Assert.Equal(Encoding.UTF8.GetBytes(Sentence + "値=xyz\r\n"), File.ReadAllBytes(written));
            }

            Assert.Equal(new[] { written, written }, names);
            Assert.Equal(ShiftJis.GetBytes(Sentence + "値=abc\r\n"), File.ReadAllBytes(Path.Combine(folder, "a.txt")));
            Assert.Equal(932, SearchTests.Row(form, "a.txt").SubItems[5].Tag);
            form.Close();
        }

        [Fact]
        public void APatternThatDoesNotCompileGivesItsMessageAndTouchesNothing()
        {
            string folder = NewFolder();
            File.WriteAllText(Path.Combine(folder, "a.txt"), "abc");
            Repl_Ace_Main form = SearchTests.Searched(folder, true);
            AddPlan(form, "a", "b", false);
            AddPlan(form, "(b", "c", true);
            List<string> messages = new List<string>();

            List<string> summary = Execute(form, messages);

            Assert.Empty(summary);
            // The first message is the start confirmation and the second reports the bad pattern
            // with its order number; no summary appears and a.txt is untouched.
            Assert.StartsWith("検索文字列に誤りがあります。(順序 2)", messages[1]);
            Assert.Equal("abc", File.ReadAllText(Path.Combine(folder, "a.txt")));
            // The wait dialog has been disposed after the failed compile.
            Assert.True(Get<WaitDialogAdvance>(form, "mWDA").IsDisposed);
            form.Close();
        }

        /// <summary>
        /// ExecuteReplace in simulation mode on a UTF-8 file holding the text: the text after.
        /// </summary>
        private static string Simulate(string text, string[] patterns, string[] replaces, bool regex = true, string fileName = "file.txt")
        {
            // The text is written as UTF-8 and passed with code page 65001 on both sides and no
            // line-ending change, so only the replacement alters it.
            string path = Path.Combine(NewFolder(), fileName);
            File.WriteAllText(path, text);
            Regex[] compiled = new Regex[patterns.Length];
            string[] replacesCompiled = new string[patterns.Length];
            string err = null;
            for (int i = 0; i < patterns.Length; i++)
            {
                compiled[i] = ReplAceUtility.CompileRegex(patterns[i], true, regex, false, false, ref err);
                replacesCompiled[i] = ReplAceUtility.CompileReplace(replaces[i], regex, ref err);
            }
            string before, after;
            ReplaceResult[] results;
            // The next-to-last flag turns on simulation: the before and after texts come back, and
            // the file, checked below, stays as written.
            Assert.Equal(0, ReplAceUtility.ExecuteReplace(null, null, false, path, "", "", 65001, 65001, 0, 0, false, true,
                compiled, replacesCompiled, new string[patterns.Length], false, true, out before, out after, out results, out err));
            Assert.Equal(text, before);
            Assert.Equal(text, File.ReadAllText(path));
            return after;
        }

        [Theory]
        [InlineData("Upper", "abc", "ABC")]
        [InlineData("Lower", "ABC", "abc")]
        [InlineData("Narrow", "ＡＢＣガ", "ABCｶﾞ")]
        [InlineData("Wide", "ABCｶﾞ", "ＡＢＣガ")]
        [InlineData("Hiragana", "カタカナ", "かたかな")]
        [InlineData("Katakana", "ひらがな", "ヒラガナ")]
        public void EachConversionChangesTheReplacedText(string kind, string text, string converted)
        {
            // ^(\S+) without multi-line matches only the first word, so the second copy still
            // shows the text before conversion.
            Assert.Equal("[" + converted + "] " + text, Simulate(text + " " + text, new[] { "^(\\S+)" }, new[] { "[${CONV_" + kind + "($1)}]" }));
        }

        [Fact]
        public void NestedConversionsApplyInsideOut()
        {
            // Wide runs first, turning ab into ａｂ, and Upper then gives ＡＢ.
            Assert.Equal("<ＡＢ>", Simulate("ab", new[] { "(\\w+)" }, new[] { "<${CONV_Upper(${CONV_Wide($1)})}>" }));
        }

        [Fact]
        public void SequenceNumbersFollowTheirSettingsAndStartAgainInEachRule()
        {
            // From 5 replaces From 1 and each match adds 2, so 05 and 07 fit under To 8. The next
            // value, 09, would pass it, so the last two matches stay x. The setting placeholders
            // add no text of their own.
            Assert.Equal("05 07 x x", Simulate("x x x x", new[] { "x" },
                new[] { "${EXTEND_SeqFrom1}${EXTEND_SeqFrom5}${EXTEND_SeqIncrement2}${EXTEND_SeqTo8}${EXTEND_SeqFmt00}" }));
            // The second rule starts its count at 1 again, giving 1-1 and 2-2 after the first
            // rule's a1 and a2.
            Assert.Equal("a1-1 a2-2", Simulate("a a", new[] { "a", "(\\d)" }, new[] { "a${EXTEND_SeqFmt}", "$1-${EXTEND_SeqFmt}" }));
        }

        [Fact]
        public void FilePlaceholdersNameTheFileAndStayLiteralInPlainRules()
        {
            Assert.Equal("note|txt|note.txt", Simulate("x", new[] { "x" }, new[] { "${EXTEND_FileNoExt}|${EXTEND_FileExt}|${EXTEND_File}" }, true, "note.txt"));
            // In a plain rule the placeholder is copied as written.
            Assert.Equal("${EXTEND_File}", Simulate("x", new[] { "x" }, new[] { "${EXTEND_File}" }, false));
        }

        /// <summary>
        /// ExecuteReplace writing a file: the bytes it then holds.
        /// </summary>
        private static byte[] Write(byte[] content, int from, int to, int fromCRLF, int toCRLF, bool addBOM, bool addBOMIfExists, bool force, out ReplaceResult[] results)
        {
            string path = Path.Combine(NewFolder(), "file.txt");
            File.WriteAllBytes(path, content);
            string err = null, before, after;
            Regex[] rules = { ReplAceUtility.CompileRegex("a", true, false, false, false, ref err) };
            // Every write replaces the single a with b, so only the BOM, charset and line-ending
            // handling vary between calls.
            Assert.Equal(0, ReplAceUtility.ExecuteReplace(null, null, false, path, "", "", from, to, fromCRLF, toCRLF, addBOM, addBOMIfExists,
                rules, new[] { "b" }, new[] { "" }, force, false, out before, out after, out results, out err));
            return File.ReadAllBytes(path);
        }

        [Fact]
        public void AByteOrderMarkIsWrittenAlwaysAsBeforeOrNever()
        {
            byte[] withBOM = Encoding.UTF8.GetPreamble();
            byte[] a = Encoding.UTF8.GetBytes("a");
            byte[] bomA = new byte[] { 0xEF, 0xBB, 0xBF, (byte)'a' };
            byte[] bomB = new byte[] { 0xEF, 0xBB, 0xBF, (byte)'b' };
            ReplaceResult[] results;

            // addBOM adds a BOM, addBOMIfExists keeps only a BOM already present, and with both
            // off any BOM is dropped.
            Assert.Equal(bomB, Write(a, 65001, 65001, 0, 0, true, false, false, out results));
            Assert.Equal(bomB, Write(bomA, 65001, 65001, 0, 0, false, true, false, out results));
            Assert.Equal(new[] { (byte)'b' }, Write(a, 65001, 65001, 0, 0, false, true, false, out results));
            Assert.Equal(new[] { (byte)'b' }, Write(bomA, 65001, 65001, 0, 0, false, false, false, out results));
            Assert.Equal(3, withBOM.Length);
        }

        [Fact]
        public void ACharacterTheTargetLacksIsRefusedOrForcedToAQuestionMark()
        {
            byte[] text = Encoding.UTF8.GetBytes("aé日");
            ReplaceResult[] results;

            // Without force the charset change is refused: the file stays UTF-8 with only the
            // replacement, and the second result entry records the refusal.
            Assert.Equal(Encoding.UTF8.GetBytes("bé日"), Write(text, 65001, 932, 0, 0, false, false, false, out results));
            Assert.Equal("文字セット変換(中断)", results[1].Comment);
            Assert.Equal(65001, results[0].ToCodepage);

            // Forced, é becomes ?, while 日 has a Shift_JIS form and is kept.
            Assert.Equal(ShiftJis.GetBytes("b?日"), Write(text, 65001, 932, 0, 0, false, false, true, out results));
            Assert.Equal("文字セット変換", results[1].Comment);
            Assert.Equal(932, results[1].ToCodepage);
            Assert.Equal(ShiftJis.EncodingName, results[0].ToCharset);
        }

        [Fact]
        public void LineBreaksBecomeTheTargetLineEndingOnlyWhenItDiffers()
        {
            ReplaceResult[] results;

            // From setting 4 to setting 2, the CR+LF, the lone CR and the LF all become LF, and a
            // line-ending conversion entry is added.
            Assert.Equal(Encoding.ASCII.GetBytes("b\nc\nd\n"), Write(Encoding.ASCII.GetBytes("a\r\nc\rd\n"), 20127, 20127, 4, 2, false, false, false, out results));
            Assert.Equal("改行文字変換", results[1].Comment);
            Assert.Equal(2, results[0].ToCRLF);

            // When the source and target settings are both 3, no line-ending entry is added, so
            // the replacement entry is the only one.
            Assert.Equal(Encoding.ASCII.GetBytes("b\r\nc\r\n"), Write(Encoding.ASCII.GetBytes("a\r\nc\r\n"), 20127, 20127, 3, 3, false, false, false, out results));
            Assert.Single(results);
        }

        [Fact]
        public void AResultFolderLeavesTheFileAndAFailedBackupTouchesNothing()
        {
            string folder = NewFolder();
            string path = Path.Combine(folder, "f.txt");
            string results = NewFolder();
            string blocked = Path.Combine(NewFolder(), "file");
            File.WriteAllText(path, "a");
            File.WriteAllText(blocked, "");
            string err = null, before, after;
            ReplaceResult[] replaced;
            Regex[] rules = { ReplAceUtility.CompileRegex("a", true, false, false, false, ref err) };

            // With a result folder, the output goes under it at the source's full path and the
            // source keeps a.
            Assert.Equal(0, ReplAceUtility.ExecuteReplace(null, null, false, path, results, "", 20127, 20127, 0, 0, false, false,
                rules, new[] { "b" }, new[] { "" }, false, false, out before, out after, out replaced, out err));
            Assert.Equal("a", File.ReadAllText(path));
            Assert.Equal("b", File.ReadAllText(results + path));

            // blocked is a file, so no backup folder can be made under it; the call fails with its
            // message and the source is left unwritten.
            Assert.NotEqual(0, ReplAceUtility.ExecuteReplace(null, null, false, path, "", blocked, 20127, 20127, 0, 0, false, false,
                rules, new[] { "b" }, new[] { "" }, false, false, out before, out after, out replaced, out err));
            Assert.StartsWith("バックアップ用フォルダを作成できません。", err);
            Assert.Equal("a", File.ReadAllText(path));
        }
    }
}
