/*
 * Print-preview form state: zoom starts at 10, matching the slider's initial value; page index
 * starts at 0.
 */
using System.Windows.Forms;
using System.Drawing.Printing;
using Tools;
using Module;

namespace EasyMonitor
{
    public partial class FrmPrint : Form
    {
        private int Zoom = 10;
        private int Page = 0;

    }
}
