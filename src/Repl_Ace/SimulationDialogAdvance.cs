using System;
using System.Windows.Forms;

namespace Repl_Ace
{
    // Placeholder until the issue "Simulation".
    public class SimulationDialogAdvance : Form
    {
        public SimulationDialogAdvance() { throw new NotImplementedException(); }
        public SimulationDialogAdvanceConfig Config { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public ListView PlanList { get { throw new NotImplementedException(); } }
        public string Path { set { throw new NotImplementedException(); } }
        public int FromCodePage { set { throw new NotImplementedException(); } }
        public int ToCodePage { set { throw new NotImplementedException(); } }
    }
}
