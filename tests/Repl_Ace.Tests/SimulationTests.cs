/*
 * Tests the replacement simulation on one Shift_JIS file with CR+LF endings and three rules, two
 * of which match and one which does not. The simple dialog shows match counts and lines before and
 * after, and writes the result to a simulation folder or beside the file, and then opens it in the
 * editor. The detailed dialog shows the text after only the rules up to the selected one. Both
 * check that the original file's bytes stay unchanged. Each dialog is driven from inside the
 * DialogAnswerer callback while it is open.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;
using static Repl_Ace.Tests.FormTestHelper;

namespace Repl_Ace.Tests
{
    public class SimulationTests
    {
        /// <summary>
        /// Two lines of the form "key=value" give each of the first two rules two matches.
        /// </summary>
        private const string Text = "日本語のテキストです。これはテスト用のファイルです。\r\nkey=abc\r\nkey=def\r\n";

        /// <summary>
        /// A Shift_JIS file, searched with detection and selected, and a plan of three rules.
        /// </summary>
        private static Repl_Ace_Main Prepared(string folder)
        {
            File.WriteAllBytes(Path.Combine(folder, "sim.txt"), Encoding.GetEncoding(932).GetBytes(Text));
            Repl_Ace_Main form = SearchTests.Searched(folder, true);
            SearchTests.Select(form, "sim.txt");
            // The rules apply in order: the literal "key" becomes "値", then the regex turns "=abc"
            // into ":ABC" through CONV_Upper on the captured group, and "nothing" matches nothing.
            ReplaceTests.AddPlan(form, "key", "値", false);
            ReplaceTests.AddPlan(form, "=(\\w+)", ":${CONV_Upper($1)}", true);
            ReplaceTests.AddPlan(form, "nothing", "x", false);
            return form;
        }

        [Fact]
        public void TheSimpleSimulationShowsCountsAndTextsAndOpensTheResult()
        {
            string folder = NewFolder();
            string simulation = NewFolder();
            Repl_Ace_Main form = Prepared(folder);
            form.BasicConf.SimulationFolder = simulation;
            // /bin/true stands in as the editor: it exits at once, so the editor button returns
            // without anything further happening.
            form.BasicConf.Editor = "/bin/true";
            List<string> counts = new List<string>();
            List<string> lines = new List<string>();

            using (new DialogAnswerer().On("SimulationDialog", dialog =>
            {
                foreach (ListViewItem row in ((SimulationDialog)dialog).ResultList.Items)
                {
                    counts.Add(row.SubItems[1].Text);
                }
                foreach (ListViewItem row in Get<ListView>(dialog, "lstLines").Items)
                {
                    lines.Add(row.SubItems[1].Text + "|" + row.SubItems[2].Text);
                }
                // Choosing the horizontal layout here is checked in the second run, which shows
                // that the choice is kept between dialogs.
                Get<RadioButton>(dialog, "rbHorizontal").Checked = true;
                Click(dialog, "btnEditor_Click");
            }))
            {
                Click(form, "mnuCurrentItem_Simulation_Click");
            }

            Assert.Equal(new[] { "2", "2", "0" }, counts);
            // Index 1 is the file's second line, "key=abc", after both matching rules have run.
            Assert.Equal("key=abc|値:ABC", lines[1]);
            Assert.Equal(Encoding.GetEncoding(932).GetBytes(Text), File.ReadAllBytes(Path.Combine(folder, "sim.txt")));
            // The simulation copy keeps the Shift_JIS encoding and the CR+LF endings, and differs
            // from the source only in the two replaced values.
            Assert.Equal(Text.Replace("key=abc", "値:ABC").Replace("key=def", "値:DEF"),
                Encoding.GetEncoding(932).GetString(File.ReadAllBytes(Path.Combine(simulation, "sim.txt"))));

            // Beside the file itself, the result does not take the file's place.
            form.BasicConf.SimulationFolderSamePlace = true;
            bool horizontal = false;
            using (new DialogAnswerer().On("SimulationDialog", dialog =>
            {
                horizontal = Get<RadioButton>(dialog, "rbHorizontal").Checked;
                Click(dialog, "btnEditor_Click");
            }))
            {
                Click(form, "mnuCurrentItem_Simulation_Click");
            }
            Assert.True(horizontal);
            Assert.Equal(Encoding.GetEncoding(932).GetBytes(Text), File.ReadAllBytes(Path.Combine(folder, "sim.txt")));
            // With the same-place setting, the copy is written beside the source with
            // ".simulation" put before the extension.
            Assert.True(File.Exists(Path.Combine(folder, "sim.simulation.txt")));
            form.Close();
        }

        [Fact]
        public void TheDetailedSimulationShowsTheTextAfterTheRulesUpToTheSelectedOne()
        {
            string folder = NewFolder();
            Repl_Ace_Main form = Prepared(folder);
            List<string> counts = new List<string>();
            string afterFirst = null;

            using (new DialogAnswerer().On("SimulationDialogAdvance", dialog =>
            {
                ListView results = ((SimulationDialog)dialog).ResultList;
                foreach (ListViewItem row in results.Items)
                {
                    counts.Add(row.SubItems[1].Text + " " + row.SubItems[2].Text);
                }
                results.Items[0].Selected = true;
                afterFirst = Get<ListView>(dialog, "lstLines").Items[2].SubItems[2].Text;
            }))
            {
                Click(form, "mnuCurrentItem_SimulationAdvance_Click");
            }

            // Each row in the detailed list pairs a rule's match count with its search pattern.
            Assert.Equal(new[] { "2 key", "2 =(\\w+)", "0 nothing" }, counts);
            Assert.Equal("値=def", afterFirst);
            Assert.Equal(Encoding.GetEncoding(932).GetBytes(Text), File.ReadAllBytes(Path.Combine(folder, "sim.txt")));
            form.Close();
        }
    }
}
