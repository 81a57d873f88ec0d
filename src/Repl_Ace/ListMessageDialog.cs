/*
 * Shows a caption, a message and a read-only multiline list in a modal dialog owned by the caller.
 */
using System.Windows.Forms;

namespace Repl_Ace
{
    /// <summary>
    /// メッセージとファイルの一覧を表示するダイアログ
    /// </summary>
    public partial class ListMessageDialog : Form
    {
        public ListMessageDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// メッセージと一覧(1行に1件)をモーダル表示する
        /// </summary>
        public void ShowListMessage(IWin32Window pOwner, string pMessage, string pList, string pCaption)
        {
            this.Text = pCaption;
            this.lblMessage.Text = pMessage;
            this.txtList.Text = pList;
            // The caret goes to the start with nothing selected, so the list opens at its top.
            this.txtList.SelectionStart = 0;
            this.txtList.SelectionLength = 0;
            this.ShowDialog(pOwner);
            // The form is disposed after closing, so each message needs a new instance.
            this.Dispose();
        }
    }
}
