/*
 * Two-level progress dialog. The inherited label and bar form the upper level, and its own
 * designer code adds a second pair below them and moves the cancel button down; Message1 and
 * ProgressBar1 only forward to the inherited members.
 */
using System.Windows.Forms;

namespace Repl_Ace
{
    /// <summary>
    /// 処理待ちダイアログ(全体とファイル内の二段の進捗表示)
    /// 上段は WaitDialog のメッセージとプログレスバー
    /// </summary>
    public partial class WaitDialogAdvance : WaitDialog
    {
        public WaitDialogAdvance()
        {
            // The base constructor has already built the base controls, which this call then
            // repositions and extends.
            this.InitializeComponent();
        }

        /// <summary>
        /// 全体(ファイルごと)の進捗メッセージ
        /// </summary>
        public string Message1
        {
            set { this.Message = value; }
        }

        /// <summary>
        /// ファイル内(置換パターンごと)の進捗メッセージ
        /// </summary>
        public string Message2
        {
            set { this.lblMessage2.Text = value; }
        }

        public ProgressBar ProgressBar1
        {
            get { return this.ProgressBar; }
        }

        public ProgressBar ProgressBar2
        {
            get { return this.pbProgress2; }
        }
    }
}
