/*
 * Shows text in a read-only box and turns the part the user selects into a search pattern. The
 * Content setter records which line breaks (CR+LF, lone CR, lone LF) and NUL characters the text
 * holds, reports them in a label, and shows the text with every break as CR+LF and every NUL as
 * U+FFFF. On OK, the selection is mapped back to the original breaks and NULs, then either
 * regex-escaped or given printable escapes for control characters. Mixed breaks pass through
 * escaping as a placeholder, which then becomes an alternation pattern. The Config setter must run
 * before the getter, which saves the dialog state.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace Repl_Ace {
  public class SelectionDialog : System.Windows.Forms.Form
  {
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.TextBox txtContent;
    private System.Windows.Forms.CheckBox chkQuot;
    private System.Windows.Forms.Label lblCaution;
    private System.Windows.Forms.Label lblContent;
    private System.ComponentModel.Container components = null;

    private string mSelectionStr;
    /// <summary>
    /// Set by Content and read by btnOK_Click; both test them in the same branch order, so the
    /// mapping back matches the display conversion.
    /// </summary>
    private bool mCRLF, mCR, mLF, mNULL;

    private SelectionDialogConfig mConfig;

    public SelectionDialog()
    {
      InitializeComponent();
    }

    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectionDialog));
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnOK = new System.Windows.Forms.Button();
      this.txtContent = new System.Windows.Forms.TextBox();
      this.chkQuot = new System.Windows.Forms.CheckBox();
      this.lblCaution = new System.Windows.Forms.Label();
      this.lblContent = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(305, 331);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 5;
      this.btnCancel.Text = "キャンセル";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // btnOK
      // 
      this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Location = new System.Drawing.Point(224, 331);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex = 4;
      this.btnOK.Text = "OK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // txtContent
      // 
      this.txtContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.txtContent.BackColor = System.Drawing.SystemColors.Window;
      this.txtContent.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.txtContent.Location = new System.Drawing.Point(12, 60);
      this.txtContent.MaxLength = 0;
      this.txtContent.Multiline = true;
      this.txtContent.Name = "txtContent";
      this.txtContent.ReadOnly = true;
      this.txtContent.ScrollBars = System.Windows.Forms.ScrollBars.Both;
      this.txtContent.Size = new System.Drawing.Size(368, 243);
      this.txtContent.TabIndex = 2;
      this.txtContent.WordWrap = false;
      this.txtContent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtContent_KeyPress);
      // 
      // chkQuot
      // 
      this.chkQuot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.chkQuot.AutoSize = true;
      this.chkQuot.Checked = true;
      this.chkQuot.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkQuot.Location = new System.Drawing.Point(222, 309);
      this.chkQuot.Name = "chkQuot";
      this.chkQuot.Size = new System.Drawing.Size(158, 16);
      this.chkQuot.TabIndex = 3;
      this.chkQuot.Text = "メタ文字を自動で無効化(&E)";
      this.chkQuot.UseVisualStyleBackColor = true;
      // 
      // lblCaution
      // 
      this.lblCaution.AutoEllipsis = true;
      this.lblCaution.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.lblCaution.ForeColor = System.Drawing.SystemColors.ControlText;
      this.lblCaution.Location = new System.Drawing.Point(10, 9);
      this.lblCaution.Name = "lblCaution";
      this.lblCaution.Size = new System.Drawing.Size(370, 27);
      this.lblCaution.TabIndex = 0;
      this.lblCaution.Text = "改行文字メッセージ";
      // 
      // lblContent
      // 
      this.lblContent.AutoSize = true;
      this.lblContent.Location = new System.Drawing.Point(10, 45);
      this.lblContent.Name = "lblContent";
      this.lblContent.Size = new System.Drawing.Size(45, 12);
      this.lblContent.TabIndex = 1;
      this.lblContent.Text = "内容(&C)";
      // 
      // SelectionDialog
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(392, 366);
      this.Controls.Add(this.lblContent);
      this.Controls.Add(this.lblCaution);
      this.Controls.Add(this.chkQuot);
      this.Controls.Add(this.txtContent);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.btnCancel);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(200, 200);
      this.Name = "SelectionDialog";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "選択ツール";
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    // クライアントは取得前に Config を設定していること。
    public SelectionDialogConfig Config {
      // If Config was never set, mConfig is null and the getter throws NullReferenceException.
      get {
        WriteConfig(); // この段階でダイアログは即刻非表示なので write 
        return mConfig;
      }
      set {
        mConfig = value;
        ReadConfig(); // ダイアログは起動前なので明示的に read
      }
    }

    public string Content {
      set {
        // 先頭BOM除去（BOMの日本語コード変換不具合対策）
        value = Regex.Replace(value, "^\uFEFF", "");

        // The lookarounds keep each break in one class; for "a\r\nb\rc", mCRLF and mCR are true
        // and mLF is false, because its \n follows \r.
        mCRLF = Regex.IsMatch(value, "\r\n");
        mCR = Regex.IsMatch(value, "\r(?!\n)");
        mLF = Regex.IsMatch(value, "(?<!\r)\n");
        mNULL = Regex.IsMatch(value, "\0");
        
        // TextBox は 改行を \r\n で扱わなければならず、また
        // 入力値の改行が \r のみの場合は lblCaution が正確に
        // 現す情報と TextBox が表示する情報が違ってくるため
        // CRLF にあわせて調整する必要があるが、
        // 選択文字列の調整は OK ボタン押下時に行う。

        if (mCRLF && mCR && mLF) {
          lblCaution.Text = "改行文字が混在しています(CR+LF、CR、LF)。";
          lblCaution.ForeColor = Color.Red;
          // For "a\r\nb\rc\nd" the alternation tries \r\n first, giving "a\r\nb\r\nc\r\nd" with no
          // doubled breaks.
          txtContent.Text = Regex.Replace(value, @"\r\n|\r|\n", "\r\n");

        } else if (mCRLF && mCR) {
          lblCaution.Text = "改行文字が混在しています(CR+LF、CR)。";
          lblCaution.ForeColor = Color.Red;
          txtContent.Text = Regex.Replace(value, "\r\n?", "\r\n");

        } else if (mCRLF && mLF) {
          lblCaution.Text = "改行文字が混在しています(CR+LF、LF)。";
          lblCaution.ForeColor = Color.Red;
          txtContent.Text = Regex.Replace(value, "\r?\n", "\r\n");

        } else if (mCR && mLF) {
          lblCaution.Text = "改行文字が混在しています(CR、LF)。";
          lblCaution.ForeColor = Color.Red;
          txtContent.Text = Regex.Replace(value, @"\r|\n", "\r\n");

        } else if (mCRLF) {
          lblCaution.Text = "改行文字は CR+LF です。";
          lblCaution.ForeColor = Color.Black;
          txtContent.Text = value;

        } else if (mCR) {
          lblCaution.Text = "改行文字は CR です。";
          lblCaution.ForeColor = Color.Black;
          // With only lone CRs present, each \r can simply gain a \n.
          txtContent.Text = Regex.Replace(value, @"\r", "\r\n");

        } else if (mLF) {
          lblCaution.Text = "改行文字は LF です。";
          lblCaution.ForeColor = Color.Black;
          txtContent.Text = Regex.Replace(value, @"\n", "\r\n");

        } else {
          lblCaution.Text = "改行文字は検出されませんでした。";
          lblCaution.ForeColor = Color.Black;
          txtContent.Text = value;
        }

        if (mNULL) {
          lblCaution.Text += "\nNull文字が検出されました(\\uFFFFで代替します)。";
          lblCaution.ForeColor = Color.Red;
          // Runs after the break conversion, on the displayed text, so it applies in every branch.
          txtContent.Text = Regex.Replace(txtContent.Text, "\0", "\uFFFF");
        }

        // Leaves the caret at the start with nothing selected, so pressing OK at once yields an
        // empty selection.
        txtContent.SelectionStart = 0;
        txtContent.SelectionLength = 0;
      }
    }

    public string SelectionStr {
      get { return mSelectionStr; }
    }

    public bool ExistsCRLF {
      // Tests the displayed selection, where every break is already CR+LF.
      get { return Regex.IsMatch(txtContent.SelectedText, @"\r\n|\r|\n"); }
    }

    private void btnOK_Click(object sender, System.EventArgs e)
    {
      if (mCRLF && mCR && mLF) {
        // In mixed cases each displayed CR+LF becomes a placeholder holding only letters, '!', '&'
        // and '-', so it survives the escaping below; at the end it becomes a pattern for all the
        // break kinds seen.
        mSelectionStr = Regex.Replace(txtContent.SelectedText, @"\r\n", "!!!!Repl-AceOnDotNetCRLF&CR&LFConfused!!!!");
      } else if (mCRLF && mCR) {
        mSelectionStr = Regex.Replace(txtContent.SelectedText, @"\r\n", "!!!!Repl-AceOnDotNetCRLF&CRConfused!!!!");
      } else if (mCRLF && mLF) {
        mSelectionStr = Regex.Replace(txtContent.SelectedText, @"\r\n", "!!!!Repl-AceOnDotNetCRLF&LFConfused!!!!");
      } else if (mCR && mLF) {
        mSelectionStr = Regex.Replace(txtContent.SelectedText, @"\r\n", "!!!!Repl-AceOnDotNetCR&LFConfused!!!!");
      } else if (mCRLF) {
        mSelectionStr = txtContent.SelectedText;
      } else if (mCR) {
        // Reverses the display conversion, so the selection gets its original lone CR back.
        mSelectionStr = Regex.Replace(txtContent.SelectedText, @"\r\n", "\r");
      } else if (mLF) { 
        mSelectionStr = Regex.Replace(txtContent.SelectedText, @"\r\n", "\n");
      } else {
        mSelectionStr = txtContent.SelectedText;
      }

      if (mNULL) {
        // Restores the NULs that Content showed as U+FFFF.
        mSelectionStr = Regex.Replace(mSelectionStr, "\uFFFF", "\0");
      }

      if (chkQuot.Checked) {
        mSelectionStr = Regex.Escape(mSelectionStr);
        // Writes each NUL as the pattern text \x00.
        mSelectionStr = Regex.Replace(mSelectionStr, "\0", @"\x00"); // 不正エスケープ文字対策
      } else {
        // Metacharacters stay active; control characters become printable escapes, e.g. a tab
        // becomes backslash-t.
        mSelectionStr = Regex.Replace(mSelectionStr, "\0", @"\x00");
        mSelectionStr = Regex.Replace(mSelectionStr, "\n", @"\n");
        mSelectionStr = Regex.Replace(mSelectionStr, "\t", @"\t");
        mSelectionStr = Regex.Replace(mSelectionStr, "\r", @"\r");
        mSelectionStr = Regex.Replace(mSelectionStr, "\f", @"\f");
        mSelectionStr = Regex.Replace(mSelectionStr, "\v", @"\v");
      }

      if (mCRLF && mCR && mLF) {
        // For example, with CR+LF and CR mixed, each placeholder becomes \r\n?, which matches
        // either form.
        mSelectionStr = Regex.Replace(mSelectionStr, "!!!!Repl-AceOnDotNetCRLF&CR&LFConfused!!!!", @"(?:\r\n|\r|\n)");
      } else if (mCRLF && mCR) {
        mSelectionStr = Regex.Replace(mSelectionStr, "!!!!Repl-AceOnDotNetCRLF&CRConfused!!!!", @"\r\n?");
      } else if (mCRLF && mLF) {
        mSelectionStr = Regex.Replace(mSelectionStr, "!!!!Repl-AceOnDotNetCRLF&LFConfused!!!!", @"\r?\n");
      } else if (mCR && mLF) {
        mSelectionStr = Regex.Replace(mSelectionStr, "!!!!Repl-AceOnDotNetCR&LFConfused!!!!", @"(?:\r|\n)");
      }
    }

    private void btnCancel_Click(object sender, System.EventArgs e)
    {
      // Cancel leaves SelectionStr empty, so a caller never gets an earlier selection.
      mSelectionStr = "";
    }

    private void txtContent_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
      // ctrl-A 押下時の全選択
      ReplAceUtility.InvokeCtrlA(sender, e);
    }

    private void ReadConfig()
    {
      // Without a saved config, the designer defaults stay (chkQuot checked).
      if (mConfig.ExistsConfig) {
        mConfig.LoadDialogConfig(this);
        chkQuot.Checked = mConfig.Quot;
      }
    }

    private void WriteConfig()
    {
      // Records the current layout and the chkQuot state in mConfig.
      mConfig.SaveDialogConfig(this);
      mConfig.Quot = chkQuot.Checked;
    }
  }
}
