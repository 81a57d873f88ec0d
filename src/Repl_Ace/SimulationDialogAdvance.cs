/*
 * Runs the replacement itself instead of taking ready-made texts. The caller fills PlanList with
 * one row per replacement step and sets the path and code pages. On Shown, every step is applied
 * once and ResultList gets each step's match count; selecting a row reruns the steps from the
 * first through the selected one and refreshes the before and after texts. Both paths go through
 * Simulate, which compiles the chosen plan rows and passes them to ReplAceUtility.ExecuteReplace.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Repl_Ace
{
    /// <summary>
    /// 置換シミュレーション(詳細)
    /// 対象ファイルを自ら読み、処理ごとの置換対象数と置換前後の内容を表示する。
    /// 処理を選ぶと、先頭からその処理までを適用した内容を表示する。
    /// </summary>
    public class SimulationDialogAdvance : SimulationDialog
    {
        private int mFromCodePage;
        private ListView mPlanList;

        public SimulationDialogAdvance()
        {
            // This list is never added to the form's controls; it only carries the rows the caller
            // fills.
            this.mPlanList = new ListView();
            this.Text = "置換シミュレーション(詳細)";
            // Setting null hides the editor button for this dialog.
            this.Editor = null;
            // SelectedIndexChanged also fires when a selection is cleared; the handler ignores an
            // empty selection.
            this.ResultList.SelectedIndexChanged += new EventHandler(this.ResultList_SelectedIndexChanged);
            this.Shown += new EventHandler(this.SimulationDialogAdvance_Shown);
        }

        public new SimulationDialogAdvanceConfig Config
        {
            // Values set through this property are of the derived type, so the cast succeeds for
            // them.
            get { return (SimulationDialogAdvanceConfig)base.Config; }
            set { base.Config = value; }
        }

        public int FromCodePage
        {
            set { this.mFromCodePage = value; }
        }

        /// <summary>
        /// 処理一覧(処理一覧と同じ列の行)
        /// </summary>
        public ListView PlanList
        {
            get { return this.mPlanList; }
        }

        /// <summary>
        /// すべての処理を適用し、処理ごとの置換対象数を表示
        /// </summary>
        private void SimulationDialogAdvance_Shown(object sender, EventArgs e)
        {
            ReplaceResult[] results;
            string[] texts;

            // On failure Simulate has already shown the reason, and the dialog closes before any
            // rows are added.
            if (!this.Simulate(this.mPlanList.Items.Count, out results))
            {
                this.Close();
                return;
            }
            for (int i = 0; i < this.mPlanList.Items.Count; i++)
            {
                // One extra slot, because the count is inserted as column 1 and the plan's other
                // columns shift right: a plan row with text plus 2 subitems gives [text, count,
                // sub1, sub2].
                texts = new string[this.mPlanList.Items[i].SubItems.Count + 1];
                texts[0] = this.mPlanList.Items[i].Text;
                // Plan row i is paired with results[i]. "#,##0" adds group separators, such as
                // 12345 shown as 12,345 under a culture that uses commas.
                texts[1] = results[i].MatchedCount.ToString("#,##0");
                for (int j = 1; j < this.mPlanList.Items[i].SubItems.Count; j++)
                {
                    texts[j + 1] = this.mPlanList.Items[i].SubItems[j].Text;
                }
                this.ResultList.Items.Add(new ReplAceListViewItem(texts));
            }
        }

        private void ResultList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReplaceResult[] results;

            if (this.ResultList.SelectedItems.Count > 0)
            {
                // Index + 1 turns the zero-based row into a step count, so selecting the third row
                // applies steps 1 to 3. The result is ignored; after a failure the earlier texts
                // stay.
                this.Simulate(this.ResultList.SelectedItems[0].Index + 1, out results);
            }
        }

        /// <summary>
        /// 先頭から pCount 個の処理を適用した置換前後の内容を表示(できなければその理由を表示)
        /// </summary>
        private bool Simulate(int pCount, out ReplaceResult[] pResults)
        {
            // pCount must not exceed the plan's row count, or the copy below indexes past the end.
            ListViewItem[] plans = new ListViewItem[pCount];
            Regex[] regexes;
            string[] replaces;
            string[] comments;
            string errMsg;
            string unsimulated;
            string simulated;

            pResults = null;
            for (int i = 0; i < pCount; i++)
            {
                plans[i] = this.mPlanList.Items[i];
            }
            // Short-circuit: ExecuteReplace runs only if compiling succeeds. A nonzero return
            // counts as failure, and either failure leaves its text in errMsg.
            if (!ReplAceUtility.CompilePlan(plans, out regexes, out replaces, out comments, out errMsg)
                || ReplAceUtility.ExecuteReplace(null, null, false, this.mPath, "", "", this.mFromCodePage, this.mToCodePage, 0, 0, false, false,
                                                 regexes, replaces, comments, false, true,
                                                 out unsimulated, out simulated, out pResults, out errMsg) != 0)
            {
                MessageBox.Show(errMsg, this.Text);
                return false;
            }
            this.UnsimulatedStr = unsimulated;
            this.SimulatedStr = simulated;
            // Load has already shown empty texts by the time Shown runs, so the lists must be
            // refilled here.
            this.ShowTexts();
            return true;
        }
    }
}
