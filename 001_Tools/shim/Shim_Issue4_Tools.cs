// SCAFFOLD (temporary, to be replaced by the real dialogs of issue 4; delete this file then)
using System.Windows.Forms;
namespace Tools
{
    public class FrmCheckout : Form { }
    public class ControlConfig : Form
    {
        public DialogResult ShowDialog(Module.ModuleInfo info, bool runStatus) { throw new System.NotImplementedException(); }
        public Module.ModuleInfo GetModuleInfo { get { throw new System.NotImplementedException(); } }
    }
}
