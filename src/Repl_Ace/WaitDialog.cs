/*
 * A modal progress dialog that starts a caller-supplied BackgroundWorker when shown and refuses to
 * close until ForceClose is called. A user close or the cancel button only calls CancelAsync,
 * which the worker itself has to observe. BackgroundWorker, and Argument if needed, must be set
 * before showing. A Dispose requested while the modal loop runs only sets mDisposeWhenClosed, and
 * DestroyHandle carries the dispose out once the loop ends.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Repl_Ace
{
    /// <summary>
    /// 処理待ちダイアログ
    /// 表示されるとバックグラウンド処理を開始し、処理の終了後に ForceClose で閉じられる
    /// </summary>
    public partial class WaitDialog : Form
    {
        private BackgroundWorker mBackgroundWorker;
        private object mArgument;
        private bool mForceClosing;
        /// <summary>
        /// Set by Dispose while the dialog is still modal, and consumed once in DestroyHandle.
        /// </summary>
        private bool mDisposeWhenClosed;

        public WaitDialog()
        {
            this.InitializeComponent();
            this.mForceClosing = false;
        }

        /// <summary>
        /// 表示時に開始するバックグラウンド処理
        /// </summary>
        public BackgroundWorker BackgroundWorker
        {
            set { this.mBackgroundWorker = value; }
        }

        /// <summary>
        /// バックグラウンド処理に渡す引数
        /// </summary>
        public object Argument
        {
            set { this.mArgument = value; }
        }

        public string Message
        {
            set { this.lblMessage.Text = value; }
        }

        public ProgressBar ProgressBar
        {
            get { return this.pbProgress; }
        }

        public void DisableCancelation()
        {
            this.btnCancel.Enabled = false;
        }

        public void EnableCancelation()
        {
            this.btnCancel.Enabled = true;
        }

        /// <summary>
        /// 処理の終了後にダイアログを閉じる
        /// </summary>
        public void ForceClose()
        {
            // After disposal ForceClose does nothing.
            if (!this.IsDisposed)
            {
                // Set before Close so that FormClosing lets this close through.
                this.mForceClosing = true;
                this.Close();
            }
        }

        private void WaitDialog_Shown(object sender, EventArgs e)
        {
            // RunWorkerAsync throws if the worker is already busy, so each showing needs an idle
            // worker.
            this.mBackgroundWorker.RunWorkerAsync(this.mArgument);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Disabling the button makes later clicks and close attempts send no repeat request,
            // until EnableCancelation is called.
            this.btnCancel.Enabled = false;
            this.mBackgroundWorker.CancelAsync();
        }

        /// <summary>
        /// ShowDialog destroys the handle when its loop is over: a Dispose asked for during the
        /// loop is done then.
        /// </summary>
        protected override void DestroyHandle()
        {
            base.DestroyHandle();
            if (this.mDisposeWhenClosed)
            {
                // Cleared before Dispose so the deferred dispose happens only once.
                this.mDisposeWhenClosed = false;
                this.Dispose();
            }
        }

        private void WaitDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 処理中にユーザーが閉じようとした場合は中止の要求とし、閉じるのは処理の終了後
            if (!this.mForceClosing)
            {
                e.Cancel = true;
                // The close is cancelled every time, but the cancel request is forwarded only
                // while the button is enabled.
                if (this.btnCancel.Enabled)
                {
                    this.btnCancel_Click(this.btnCancel, e);
                }
            }
        }
    }
}
