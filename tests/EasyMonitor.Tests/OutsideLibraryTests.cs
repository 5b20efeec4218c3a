/*
 * Checks two forms that rely on outside libraries: FrmConfig must show a QR code built from QYID
 * and UploadCode, and frmReportHistory must bind its DataTable to its grid. Both replace
 * Program.Param, which the shared collection guards.
 */
using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Module;
using Xunit;

namespace EasyMonitor.Tests
{
    [Collection("Program.Param")]
    public class OutsideLibraryTests
    {
        [Fact]
        public void Settings_ShowTheUploadAccountAsQrCode()
        {
            Program.Param = new Config();
            Program.Param.QYID = "A1";
            Program.Param.UploadCode = "B2";
            using (FrmConfig form = new FrmConfig())
            {
                PictureBox box = (PictureBox)typeof(FrmConfig).GetField("pictureBox1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                Bitmap qr = (Bitmap)box.Image;
                // QRCodeScale 3: every module is 3 px; a 4-module quiet zone surrounds a version 1+ symbol (21 + 4k modules).
                Assert.Equal(qr.Width, qr.Height);
                Assert.Equal(0, qr.Width % 3);
                // Modules per side after removing the quiet zone, 4 modules on each side; an 87 px
                // image gives 29 - 8 = 21, a version 1 symbol.
                int modules = qr.Width / 3 - 8;
                Assert.True(modules >= 21 && (modules - 21) % 4 == 0);
                // Pixel (1,1) falls in the quiet zone, which is white.
                Assert.Equal(255, qr.GetPixel(1, 1).R);
                // Pixel (13,13) is module (4,4), the outer corner of the top-left finder pattern,
                // which is always dark.
                Assert.Equal(0, qr.GetPixel(13, 13).R);
            }
        }
    
        [Fact]
        public void HistoryReport_ShowsTheRowsOfTheQuery()
        {
            Program.Param = new Config();
            Program.UserInfo = new UserInfo();
            DataTable dt = new DataTable("HistoryData");
            dt.Columns.Add("DevName");
            dt.Columns.Add("TempValue", typeof(float));
            dt.Rows.Add("一号", 21.5f);
            dt.Rows.Add("二号", 22.5f);
            using (frmReportHistory report = new frmReportHistory(dt, 30, 0, 80, 20, false))
            {
                // Invoked directly because the form is never shown, so Load would not fire.
                typeof(frmReportHistory).GetMethod("frmReportHistory_Load", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(report, new object[] { report, EventArgs.Empty });
                Control viewer = report.Controls[0];
                DataGridView grid = (DataGridView)viewer.Controls[0];
                // The first child of the viewer control must be a grid bound to the very same
                // DataTable.
                Assert.Same(dt, grid.DataSource);
                Assert.False(((Microsoft.Reporting.WinForms.ReportViewer)viewer).ShowExportButton);
            }
        }
    }
}
