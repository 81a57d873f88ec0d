using System;
using System.Windows.Forms;

namespace Repl_Ace
{
    // Placeholder until the issue "Simulation".
    public class SimulationDialog : Form
    {
        public SimulationDialog() { throw new NotImplementedException(); }
        public SimulationDialogConfig Config { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public ListView ResultList { get { throw new NotImplementedException(); } }
        public string Path { set { throw new NotImplementedException(); } }
        public string SimulationFolder { set { throw new NotImplementedException(); } }
        public int ToCodePage { set { throw new NotImplementedException(); } }
        public string Editor { set { throw new NotImplementedException(); } }
        public string UnsimulatedStr { set { throw new NotImplementedException(); } }
        public string SimulatedStr { set { throw new NotImplementedException(); } }
    }
}
