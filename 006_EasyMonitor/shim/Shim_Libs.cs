// SCAFFOLD (temporary; replaced by the stubs/ projects of issue 8; delete this file then)
namespace ThoughtWorks.QRCode.Codec { public class QRCodeEncoder { public int QRCodeScale; public System.Drawing.Bitmap Encode(string s) { throw new System.NotImplementedException(); } } }
namespace GSMMODEM { public class GsmModem { public string ComPort; public int BaudRate; public bool IsOpen; public void Open() { } public void Close() { } public bool SendMsg(string t, string m) { return false; } public string GetMachineNo() { return ""; } } }
namespace EasyMonitor { public class frmReportHistory : System.Windows.Forms.Form { public frmReportHistory(System.Data.DataTable dt, float a, float b, float c, float d, bool e) { } } }
