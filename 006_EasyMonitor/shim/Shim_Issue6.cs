// SCAFFOLD (temporary; replaced by the real dialogs of issue 6; delete this file then)
using System.Windows.Forms;
using Module;
namespace EasyMonitor
{
    public class FrmLogin : Form { public DialogResult ShowDialog(bool b) { throw new System.NotImplementedException(); } }
    public class FrmAddUser : Form { }
    public class FrmAboutBox : Form { }
    public class FrmSyslog : Form { }
    public class FrmAddressBooks : Form
    {
        public DialogResult ShowDialog(string title, string label, string regex) { throw new System.NotImplementedException(); }
        public AddressBook AddressBook { get { throw new System.NotImplementedException(); } }
    }
    public class FrmNodeSet : Form
    {
        public string NodeNumber, NodeName, Address, Drug, Type;
        public DialogResult EditNode(NodeInfo node) { throw new System.NotImplementedException(); }
    }
    public class FrmRegisteredUser : Form { public string QYID, UploadPassowrd; }
    public class FrmWait : Form { public void Show(string msg) { throw new System.NotImplementedException(); } }
    public class FrmAlarmHandle : Form { public string Method; }
}
