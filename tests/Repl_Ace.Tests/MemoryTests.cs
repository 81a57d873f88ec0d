/*
 * Checks that window places, Step 1 fields and Step 3 plans come back after the main form is
 * closed and started again. Restart sets the three memory options on the closing form, closes it
 * and shows a new form read from the settings files. Each restart therefore tests the options as
 * the closing form held them. NewMainForm begins each test with no settings files left by an
 * earlier one.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using static Repl_Ace.Tests.FormTestHelper;

namespace Repl_Ace.Tests
{
    public class MemoryTests
    {
        /// <summary>
        /// Closes the form with the option on or off, as the settings dialog leaves it, and
        /// starts the program again.
        /// </summary>
        private static Repl_Ace_Main Restart(Repl_Ace_Main form, bool window, bool step1, bool step3)
        {
            // The options are set just before Close, so the closing form saves according to them.
            form.BasicConf.MemoryWindow = window;
            form.BasicConf.MemoryStep1 = step1;
            form.BasicConf.MemoryStep3 = step3;
            form.Close();
            Repl_Ace_Main again = StartMainForm();
            again.Show();
            return again;
        }

        [Fact]
        public void WindowPlacesComeBackUnlessTheOptionIsOffOrTheyWereReset()
        {
            Repl_Ace_Main form = NewMainForm();
            form.Show();
            form.Bounds = new Rectangle(40, 50, 700, 650);
            // The handler sets the zoom dialog's bounds and the answerer then closes it, so the
            // place kept is 70 from the top and 420 wide.
            using (new DialogAnswerer().On("ZoomDialog", zoom => zoom.Bounds = new Rectangle(60, 70, 420, 380)))
            {
                Click(form, "mnuPattern_Zoom_Click");
            }

            form = Restart(form, true, true, true);
            Assert.Equal(new Rectangle(40, 50, 700, 650), form.Bounds);
            ZoomDialogConfig zoomConf = Get<ZoomDialogConfig>(form, "mZDConf");
            Assert.Equal(420, zoomConf.Width);
            Assert.Equal(70, zoomConf.Top);
            Assert.NotNull(zoomConf.ContentFont);

            // With the window option off on close, the next start has no zoom dialog settings and
            // centres the main form.
            form = Restart(form, false, true, true);
            Assert.False(Get<ZoomDialogConfig>(form, "mZDConf").ExistsConfig);
            Assert.Equal(FormStartPosition.CenterScreen, form.StartPosition);

            form.BasicConf.MemoryWindow = true;
            form.Bounds = new Rectangle(30, 30, 600, 600);
            // Resetting the window properties wins over the option being on, so the next start is
            // centred again.
            form.ForceDefaultWindowProperties();
            form = Restart(form, true, true, true);
            Assert.Equal(FormStartPosition.CenterScreen, form.StartPosition);
            form.Close();
        }

        [Fact]
        public void StepOneComesBackUnlessTheOptionIsOff()
        {
            string folder = NewFolder();
            Repl_Ace_Main form = NewMainForm();
            form.Show();
            Get<TextBox>(form, "txtDir").Text = folder;
            Get<TextBox>(form, "txtFilePattern").Text = "*.txt";
            Get<CheckBox>(form, "chkSubFolder").Checked = false;
            Get<CheckBox>(form, "chkCharset").Checked = true;
            // A search stores the folder as the first entry of the folder history and the pattern
            // for autocompletion.
            Click(form, "btnSearch_Click");

            form = Restart(form, true, true, true);
            Assert.Equal(folder, Get<TextBox>(form, "txtDir").Text);
            Assert.Equal("*.txt", Get<TextBox>(form, "txtFilePattern").Text);
            Assert.False(Get<CheckBox>(form, "chkSubFolder").Checked);
            Assert.True(Get<CheckBox>(form, "chkCharset").Checked);
            Assert.Equal(folder, Get<ContextMenuStrip>(form, "mnuDir").Items[0].Text);
            Assert.True(Get<TextBox>(form, "txtFilePattern").AutoCompleteCustomSource.Contains("*.txt"));

            // With Step 1 off on close, the next start has an empty folder box and no folder
            // history.
            form = Restart(form, true, false, true);
            Assert.Equal("", Get<TextBox>(form, "txtDir").Text);
            Assert.Empty(Get<ContextMenuStrip>(form, "mnuDir").Items);
            form.Close();
        }

        [Fact]
        public void StepThreeComesBackUnlessTheOptionIsOff()
        {
            Repl_Ace_Main form = NewMainForm();
            form.Show();
            // One row is added straight to the list and a second through the Add button, and the
            // first is then unchecked to show that check states are kept.
            ReplaceTests.AddPlan(form, "a", "b", false);
            Get<TextBox>(form, "txtPattern").Text = "pattern";
            Get<CheckBox>(form, "chkRegex").Checked = true;
            Get<TextBox>(form, "txtComment").Text = "二行目";
            Click(form, "btnPlanAdd_Click");
            Get<ListView>(form, "lstPlanList").Items[0].Checked = false;
            Get<CheckBox>(form, "chkForce").Checked = true;

            form = Restart(form, true, true, true);
            ListView plans = Get<ListView>(form, "lstPlanList");
            Assert.Equal(2, plans.Items.Count);
            Assert.False(plans.Items[0].Checked);
            // Column 7 of a plan row holds the comment.
            Assert.Equal("二行目", plans.Items[1].SubItems[7].Text);
            Assert.Equal("pattern", Get<TextBox>(form, "txtPattern").Text);
            Assert.True(Get<CheckBox>(form, "chkRegex").Checked);
            Assert.True(Get<CheckBox>(form, "chkForce").Checked);
            Assert.True(Get<TextBox>(form, "txtPattern").AutoCompleteCustomSource.Contains("pattern"));

            // With Step 3 off on close, the next start has no plans and an empty pattern box.
            form = Restart(form, true, true, false);
            Assert.Empty(Get<ListView>(form, "lstPlanList").Items);
            Assert.Equal("", Get<TextBox>(form, "txtPattern").Text);
            form.Close();
        }
    }
}
