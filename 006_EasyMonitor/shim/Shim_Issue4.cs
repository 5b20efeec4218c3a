// SCAFFOLD (temporary; replaced by the real dialogs of issue 4; delete this file then)
using System.Windows.Forms;
using Module;
namespace EasyMonitor
{
    public class DevProperty : Form
    {
        public DialogResult ShowDevProperty(ModuleInfo info) { throw new System.NotImplementedException(); }
        public ModuleInfo GetModuleInfo { get { throw new System.NotImplementedException(); } }
        public int DevCount;
    }
    public class FrmDevEdit : Form { }
}
