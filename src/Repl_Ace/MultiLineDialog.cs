/*
 * Shows a multi-line string for editing and turns it back into single-line regex text. The Content
 * setter unescapes break and control escapes, detects which line breaks the text holds, reports
 * them in lblCaution, shows the text with CR+LF breaks and preselects the break type, showing NUL
 * characters as U+FFFF. When OK is clicked, btnOK_Click rebuilds the chosen breaks, restores NULs
 * and writes escape text into MultiLineStr, either through Regex.Escape or by escaping only
 * control characters. Config carries the break choice and the escape checkbox in and out through
 * ReadConfig and WriteConfig.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Repl_Ace
{
    public partial class MultiLineDialog : Form
    {
        /// <summary>
        /// Stays null until OK or Cancel is clicked; Cancel leaves it empty and OK leaves the
        /// escaped result.
        /// </summary>
        private string mMultiLineStr = null;
        /// <summary>
        /// Set by the Content setter for each break kind found; mNULL is also read by btnOK_Click
        /// to decide whether U+FFFF goes back to NUL.
        /// </summary>
        private bool mCRLF;
        private bool mCR;
        private bool mLF;
        private bool mNULL;
        /// <summary>
        /// Must be set through Config before Config is read, since WriteConfig writes into it.
        /// </summary>
        private MultiLineDialogConfig mConfig;

        public MultiLineDialog()
        {
            this.InitializeComponent();
        }


        /// <summary>
        /// configプロパティの設定値
        /// </summary>
        public MultiLineDialogConfig Config
        {
            get
            {
                // Copies the current dialog state into the config first, so the caller gets the
                // choices made in this dialog.
                this.WriteConfig();
                return this.mConfig;
            }
            set
            {
                this.mConfig = value;
                this.ReadConfig();
            }
        }

        /// <summary>
        /// 複数行文字列を設定する
        /// </summary>
        public string Content
        {
            set
            {
                // The escapes that OK writes (\r, \n, \t, \f, \v, \x00) are turned back into
                // characters first, so "a\\r\\nb" is analysed as "a", CR, LF, "b"; any other escape,
                // such as \w or \\, stays as it is.
                string ll_content = Regex.Replace(value, @"\\([rntfv]|x00)|\\.", pMatch => pMatch.Groups[1].Success ? Regex.Unescape(pMatch.Value) : pMatch.Value);

                // A lone CR is one with no LF after it and a lone LF one with no CR before it, so
                // one at the very start or end of the text counts too.
                this.mCRLF = Regex.IsMatch(ll_content, "\r\n");
                this.mCR = Regex.IsMatch(ll_content, "\r(?!\n)");
                this.mLF = Regex.IsMatch(ll_content, "(?<!\r)\n");
                this.mNULL = Regex.IsMatch(ll_content, "\0");

                // Mixed cases are checked before single ones, and each mixed case turns every
                // break into CR+LF and selects CR+LF; for example a CR+LF b LF c matches the third
                // branch and shows as a CR+LF b CR+LF c.
                if (this.mCRLF && this.mCR && this.mLF)
                {
                    this.lblCaution.Text = "改行文字が混在しています(CR+LF、CR、LF)。";
                    this.lblCaution.ForeColor = Color.Red;
                    // CR+LF comes first in the alternation, so a pair becomes one break rather
                    // than two.
                    this.txtContent.Text = Regex.Replace(ll_content, "\r\n|\r|\n", "\r\n");
                    this.cmbCRLF.SelectedIndex = 0;
                }
                else if (this.mCRLF && this.mCR)
                {
                    this.lblCaution.Text = "改行文字が混在しています(CR+LF、CR)。";
                    this.lblCaution.ForeColor = Color.Red;
                    this.txtContent.Text = Regex.Replace(ll_content, "\r\n?", "\r\n");
                    this.cmbCRLF.SelectedIndex = 0;
                }
                else if (this.mCRLF && this.mLF)
                {
                    this.lblCaution.Text = "改行文字が混在しています(CR+LF、LF)。";
                    this.lblCaution.ForeColor = Color.Red;
                    this.txtContent.Text = Regex.Replace(ll_content, "\r?\n", "\r\n");
                    this.cmbCRLF.SelectedIndex = 0;
                }
                else if (this.mCR && this.mLF)
                {
                    this.lblCaution.Text = "改行文字が混在しています(CR、LF)。";
                    this.lblCaution.ForeColor = Color.Red;
                    this.txtContent.Text = Regex.Replace(ll_content, "\r|\n", "\r\n");
                    this.cmbCRLF.SelectedIndex = 0;
                }
                else if (this.mCRLF)
                {
                    this.lblCaution.Text = "改行文字は CR+LF です。";
                    this.lblCaution.ForeColor = Color.Black;
                    this.txtContent.Text = ll_content;
                    this.cmbCRLF.SelectedIndex = 0;
                }
                else if (this.mCR)
                {
                    this.lblCaution.Text = "改行文字は CR です。";
                    this.lblCaution.ForeColor = Color.Black;
                    // The text box always gets CR+LF breaks, while the combo keeps the original
                    // kind so OK can write it back.
                    this.txtContent.Text = Regex.Replace(ll_content, "\r", "\r\n");
                    this.cmbCRLF.SelectedIndex = 1;
                }
                else if (this.mLF)
                {
                    this.lblCaution.Text = "改行文字は LF です。";
                    this.lblCaution.ForeColor = Color.Black;
                    this.txtContent.Text = Regex.Replace(ll_content, "\n", "\r\n");
                    this.cmbCRLF.SelectedIndex = 2;
                }
                else
                {
                    // With no break found the combo keeps its previous or config-loaded choice.
                    this.lblCaution.Text = "改行文字は検出されませんでした。";
                    this.lblCaution.ForeColor = Color.Black;
                    this.txtContent.Text = ll_content;
                }

                if (this.mNULL)
                {
                    // Appends a second line to the break message and turns it red even when the
                    // breaks were uniform.
                    this.lblCaution.Text += "\nNull文字が検出されました(\\xFFFFで代替します)。";
                    this.lblCaution.ForeColor = Color.Red;
                    this.txtContent.Text = Regex.Replace(this.txtContent.Text, "\0", "\xFFFF");
                }

                // カーソルを先頭へ
                this.txtContent.SelectionStart = 0;
                this.txtContent.SelectionLength = 0;
            }
        }

        /// <summary>
        /// 複数行文字列を取得する
        /// </summary>
        public string MultiLineStr
        {
            get
            {
                return (this.mMultiLineStr);
            }
        }


        /// <summary>
        /// 改行文字列が存在するか
        /// </summary>
        public bool ExistsCRLF
        {
            get
            {
                // Checks the text as currently edited, where breaks may be CR+LF or LF, not the
                // value given to Content.
                return Regex.IsMatch(this.txtContent.Text , "\r\n|\r|\n");
            }
        }

        /// <summary>
        /// OKボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.cmbCRLF.SelectedIndex == 0)
            {
                // A break in the text box is CR+LF as Content set it, or LF as typed (Mono gives
                // LF for Enter), so one replacement turns each into the chosen break.
                this.mMultiLineStr = Regex.Replace(this.txtContent.Text, "\r?\n", "\r\n");
            }
            else if (this.cmbCRLF.SelectedIndex == 1)
            {
                this.mMultiLineStr = Regex.Replace(this.txtContent.Text, "\r?\n", "\r");
            }
            else if (this.cmbCRLF.SelectedIndex == 2)
            {
                this.mMultiLineStr = Regex.Replace(this.txtContent.Text, "\r?\n", "\n");
            }
            else
            {
                this.mMultiLineStr = this.txtContent.Text;  // ここへはこない想定
            }

            // Only text that came in through Content with a NUL gets U+FFFF turned back into NUL.
            if (mNULL)
            {
                this.mMultiLineStr = Regex.Replace(this.mMultiLineStr, "\xFFFF", "\0");
            }

            if (this.chkQuot.Checked)
            {
                // Regex.Escape also writes the CR and LF left by the break choice as \r and \n
                // text, along with metacharacters; for example a.b followed by CR+LF becomes
                // a\.b\r\n.
                this.mMultiLineStr = Regex.Escape(this.mMultiLineStr);
                //< Null文字がEscapeの対象に含まれていないので改めて変換する
                this.mMultiLineStr = Regex.Replace(this.mMultiLineStr, "\0", "\\x00");
            }
            else
            {
                // Without escaping, metacharacters and backslashes pass through as typed, and only
                // NUL and the control characters become escape text, which the Content setter can
                // read back.
                this.mMultiLineStr = Regex.Replace(this.mMultiLineStr, "\0", "\\x00");
                this.mMultiLineStr = Regex.Replace(this.mMultiLineStr, "\n", "\\n");
                this.mMultiLineStr = Regex.Replace(this.mMultiLineStr, "\t", "\\t");
                this.mMultiLineStr = Regex.Replace(this.mMultiLineStr, "\r", "\\r");
                this.mMultiLineStr = Regex.Replace(this.mMultiLineStr, "\f", "\\f");
                this.mMultiLineStr = Regex.Replace(this.mMultiLineStr, "\v", "\\v");
            }
        }

        /// <summary>
        /// キャンセルボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Leaves MultiLineStr empty after Cancel; the button's DialogResult of Cancel then
            // closes the form.
            this.mMultiLineStr = "";
        }

        /// <summary>
        /// キー入力
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtContent_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key presses in the text box go to a shared helper with the same sender and
            // arguments.
            ReplAceUtility.InvokeCtrlA(sender, e);
        }

        /// <summary>
        /// コンフィグ読込
        /// </summary>
        private void ReadConfig()
        {
            // Settings reach the controls only when the config reports a stored one; otherwise the
            // designer defaults stay, with the combo left as it is until Content picks a break.
            if (this.mConfig.ExistsConfig)
            {
                this.mConfig.LoadDialogConfig(this);
                this.cmbCRLF.SelectedIndex = this.mConfig.CRLF;
                this.chkQuot.Checked = this.mConfig.Quot;
            }
        }

        /// <summary>
        /// コンフィグ保存
        /// </summary>
        private void WriteConfig()
        {
            // The reverse of ReadConfig: the dialog is handed to SaveDialogConfig, then the break
            // index and checkbox state are stored.
            this.mConfig.SaveDialogConfig(this);
            this.mConfig.CRLF = this.cmbCRLF.SelectedIndex;
            this.mConfig.Quot = this.chkQuot.Checked;
        }
    }
}
