// SCAFFOLD (temporary; replaced by the real dialogs of issue 7; delete this file then)
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Module;
namespace EasyMonitor
{
    public class FrmDownLoad : Form { public delegate void StartSave(); public event StartSave StartSaveEvent; }
    public class FrmUSBDownload : Form { }
    public class FrmUplaodData : Form { }
    public class FrmHistroyDataEdit : Form { }
    public class FrmCompare : Form { }
    public class FrmDataPrintGuide : Form { public DialogResult ShowDialog(IList<HistoryDataInfo> list) { throw new System.NotImplementedException(); } }
    public class frmReportAlarm : Form { public frmReportAlarm(DataTable dt) { } }
    public class FrmLoadDataPro : Form { public DialogResult ShowDialog(string msg) { throw new System.NotImplementedException(); } }
}
