/*
 * Checks the charset and line-ending conversion commands of the search result list. Prepared
 * writes a Shift_JIS file and a UTF-8 file that also holds é, searches the folder, and sets each
 * row's target through the row menus. The list menu then converts the checked rows on a worker,
 * while the row menu forces only the selected row. Files, backups, row cells and recorded messages
 * are compared with bytes built from the same sentence.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;
using static Repl_Ace.Tests.FormTestHelper;

namespace Repl_Ace.Tests
{
    public class ConvertTests
    {
        /// <summary>
        /// Kana and kanji with CR+LF breaks, so a conversion to UTF-8 and LF changes both the bytes
        /// and the breaks.
        /// </summary>
        private const string Sentence = "日本語のテキストです。これはテスト用のファイルです。\r\n漢字とひらがなとカタカナ。\r\n";

        /// <summary>
        /// A Shift_JIS file with CR+LF forced to UTF-8 and LF, and a UTF-8 file holding a
        /// character Shift_JIS lacks forced to Shift_JIS, searched with detection.
        /// </summary>
        private static Repl_Ace_Main Prepared(string folder, string backups)
        {
            File.WriteAllBytes(Path.Combine(folder, "sjis.txt"), Encoding.GetEncoding(932).GetBytes(Sentence));
            // é has no Shift_JIS form, which makes this the file that a plain conversion to
            // Shift_JIS refuses.
            File.WriteAllBytes(Path.Combine(folder, "utf8.txt"), Encoding.UTF8.GetBytes(Sentence + "café\r\n"));
            Repl_Ace_Main form = SearchTests.Searched(folder, true);
            form.BasicConf.BackupFolder = backups;
            SearchTests.Select(form, "sjis.txt");
            Click(form, "mnuCurrentItem_ToCharset_Child_Click", CharsetItem(form, "mnuCurrentItem_ToCharset", 65001));
            Click(form, "mnuCurrentItem_ToCRLF_Child_Click", Get<ToolStripMenuItem>(form, "mnuCurrentItem_ToCRLF_LF"));
            SearchTests.Select(form, "utf8.txt");
            Click(form, "mnuCurrentItem_ToCharset_Child_Click", CharsetItem(form, "mnuCurrentItem_ToCharset", 932));
            return form;
        }

        [Fact]
        public void TheListMenuConvertsTheCheckedFilesAndNamesTheRefusedOnes()
        {
            string folder = NewFolder();
            string backups = NewFolder();
            Repl_Ace_Main form = Prepared(folder, backups);
            List<string> messages;

            using (DialogAnswerer answers = new DialogAnswerer())
            {
                Click(form, "mnuFileList_Selected_CnvCharsetNormal_Click");
                // The list conversion runs on the bwCnvCharset worker, so the files and messages
                // are read only after it has ended.
                Finish(form, "bwCnvCharset");
                messages = answers.Messages;
            }

            Assert.Equal(Encoding.UTF8.GetBytes(Sentence.Replace("\r\n", "\n")), File.ReadAllBytes(Path.Combine(folder, "sjis.txt")));
            // The backup sits under the backup folder at the file's full path and keeps the
            // original Shift_JIS bytes.
            Assert.Equal(Encoding.GetEncoding(932).GetBytes(Sentence), File.ReadAllBytes(backups + folder + "/sjis.txt"));
            Assert.Equal(65001, SearchTests.Row(form, "sjis.txt").SubItems[5].Tag);
            Assert.Equal("LF(\\n)", SearchTests.Row(form, "sjis.txt").SubItems[6].Text);
            Assert.Equal(Encoding.UTF8.GetBytes(Sentence + "café\r\n"), File.ReadAllBytes(Path.Combine(folder, "utf8.txt")));
            Assert.Equal(65001, SearchTests.Row(form, "utf8.txt").SubItems[5].Tag);
            // The second message names utf8.txt, which stays UTF-8 and keeps 65001 in its row.
            Assert.Equal(2, messages.Count);
            Assert.Contains("文字化けが発生するため、文字セット変換を中断しました。 " + Path.Combine(folder, "utf8.txt"), messages[1]);
            form.Close();
        }

        [Fact]
        public void TheRowMenuForcesACharacterTheTargetLacksToAQuestionMark()
        {
            string folder = NewFolder();
            Repl_Ace_Main form = Prepared(folder, NewFolder());
            SearchTests.Select(form, "utf8.txt");

            using (DialogAnswerer answers = new DialogAnswerer())
            {
                Click(form, "mnuCurrentItem_CnvCharsetForce_Click");
                Assert.Single(answers.Messages);
            }

            // Forcing writes é as ?, and sjis.txt stays Shift_JIS because only the selected row is
            // converted.
            Assert.Equal(Encoding.GetEncoding(932).GetBytes(Sentence + "caf?\r\n"), File.ReadAllBytes(Path.Combine(folder, "utf8.txt")));
            Assert.Equal(932, SearchTests.Row(form, "utf8.txt").SubItems[5].Tag);
            Assert.Equal(Encoding.GetEncoding(932).GetBytes(Sentence), File.ReadAllBytes(Path.Combine(folder, "sjis.txt")));
            form.Close();
        }
    }
}
