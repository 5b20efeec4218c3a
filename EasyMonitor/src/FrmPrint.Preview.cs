/*
 * Shows a PrintDocument in a modal print preview and steps its zoom and first shown page from
 * toolbar buttons, keeping the steps in the Zoom and Page fields.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using Tools;
using Module;
using Lauguage;

namespace EasyMonitor
{
    public partial class FrmPrint : Form
    {
        public FrmPrint()
        {
            InitializeComponent();
        }

        public void ShowDialog(PrintDocument doc)
        {
            printPreviewControl1.Document = doc;
            this.ShowDialog();
        }

        private void tool_max_Click(object sender, EventArgs e)
        {
            // Zoom counts tenths, so 10 becomes 11 and shows at 1.1. The count stops at 30, which
            // is 3.0.
            if (((++Zoom) >= 30)) Zoom = 30;
            printPreviewControl1.Zoom = Zoom * 0.1f;
        }

        private void tool_min_Click(object sender, EventArgs e)
        {
            // The count stops at 1, so the smallest zoom is 0.1.
            if (((--Zoom) <= 1)) Zoom = 1;
            printPreviewControl1.Zoom = Zoom * 0.1f;
        }

        private void tool_BackPage_Click(object sender, EventArgs e)
        {
            // Page 0 is the first page, so stepping back never goes below it.
            if ((--Page) <= 0) Page = 0;
            printPreviewControl1.StartPage = Page;
        }

        private void tool_NextPage_Click(object sender, EventArgs e)
        {
            Page++;
            printPreviewControl1.StartPage = Page;
        }
    }
}
