/*
 * Creates the main form, gives it the command-line arguments, and runs it on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace Repl_Ace
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのエントリポイント
        /// コマンドラインで渡されたパスは、ドロップされたファイルと同様に検索される
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Repl_Ace_Main li_Main = new Repl_Ace_Main();
            li_Main.Arguments = args;
            // Shows the form and blocks until it closes.
            Application.Run(li_Main);
        }
    }
}
