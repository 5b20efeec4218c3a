/*
 * Drives the GPS, print-guide and travel-track forms using devices registered directly in
 * Program.Param.Controls, with no database. Modal dialogs are handled by WinForms timers, which
 * fire on the UI thread while ShowDialog runs its message loop. The timers close any message box
 * in the way, run the checks and then close the form. Because the tests share static state, the
 * class is in the same xUnit collection as the other screen tests.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Module;
using Tools;
using Xunit;

namespace EasyMonitor.Tests
{
    /// <summary>Runs of the GPS position of a vehicle logger, the device-table print and
    /// the travel-track export, through the program's own forms.</summary>
    [Collection("Program.Param")]
    public class ScreenRunTests
    {
        static T F<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>Runs the modal call, running check on the form once it is shown and then closing it.</summary>
        static void Modal(Form frm, Action check, Action show)
        {
            // Each tick first closes any modal MessageBoxForm, since it would keep frm from being
            // reached. Only once frm itself is modal does the tick stop the timer, run check and
            // close frm, which lets show return.
            Timer t = new Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.GetType().Name == "MessageBoxForm");
                if (box != null) { box.Close(); return; }
                if (!frm.Modal) return;
                t.Stop(); check(); frm.Close();
            };
            t.Start();
            // The finally stops the timer even when show throws, so it cannot keep ticking into
            // later tests.
            try { show(); } finally { t.Stop(); }
        }

        /// <summary>
        /// Registers a device of the given type under its key, with fixed coordinates, so that
        /// forms reading Program.Param.Controls see it.
        /// </summary>
        static ModuleInfo Dev(string key, DeviceModel.DeviceType type)
        {
            ModuleInfo m = new ModuleInfo { Key = key, DevName = key, DevType = type, Longitude = "113.93", Latitude = "22.54" };
            Program.Param.Controls.Add(key, m);
            return m;
        }

        [Fact]
        public void Gps_ListsTheVehicleLoggers_SelectingOneMarksItForTheNextDraw()
        {
            // A fresh Config, so only the three devices below are registered.
            Program.Param = new Config();
            Dev("BOX-1", DeviceModel.DeviceType.LaxiboxV3);
            Dev("CAR-1", DeviceModel.DeviceType.DC_02);
            Dev("RS-1", DeviceModel.DeviceType.HTD);
            using (FrmGps frm = new FrmGps())
            {
                // ShowDialog needs StartupPath\baidu.htm, which the test host lacks: its tree step is run here.
                frm.Show();
                typeof(FrmGps).GetMethod("Load_Equipment", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm, null);
                TreeView tree = F<TreeView>(frm, "tv_Equip");
                // Only the LaxiboxV3 and DC_02 loggers appear under the root node; the HTD device
                // is left out.
                Assert.Equal(new[] { "BOX-1", "CAR-1" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                // Selecting the second child node is what sets MapPoint to that device.
                tree.SelectedNode = tree.Nodes[0].Nodes[1];
                Assert.Equal("CAR-1", F<string>(frm, "MapPoint"));
            }
        }

        [Fact]
        public void PrintGuide_DeviceTable_ListsElevenColumnsAndPrintsBothDevices()
        {
            Program.Param = new Config();
            // Two devices wrapped in MyControl, the form ShowDialog takes them in.
            IList<MyControl> devices = new[] { "冷库1", "冷库2" }.Select(n => new MyControl(new ModuleInfo { DevName = n })).ToList();
            int items = 0, pages = 0;
            List<string> names = new List<string>();
            using (FrmPrintGuide frm = new FrmPrintGuide())
                Modal(frm, () =>
                {
                    items = F<ListView>(frm, "lst_PrintItem").Items.Count;
                    // Chooses the device table before printing; both devices fit on one preview
                    // page.
                    F<RadioButton>(frm, "rdo_Dev").Checked = true;
                    PrintDocument doc = F<PrintDocument>(frm, "PrintDoc");
                    PreviewPrintController preview = new PreviewPrintController();
                    doc.PrintController = preview;
                    doc.Print();
                    pages = preview.GetPreviewPageInfo().Length;
                }, () => frm.ShowDialog(devices));
            // Items and pages are captured inside the check, while the dialog is still open, and
            // asserted after it has closed.
            Assert.Equal(11, items);
            Assert.Equal(1, pages);
        }

        [Fact]
        public void TravelTrackExport_HeaderNamesTheColumnsOfEachRow()
        {
            string file = Path.Combine(Path.GetTempPath(), "em-track-" + Guid.NewGuid().ToString("N") + ".txt");
            // Export errors are reported through Program.ErrorDlg, so one must exist before
            // exporting.
            Program.ErrorDlg = new FrmErrorLog();
            try
            {
                using (FrmTravelingTrack frm = new FrmTravelingTrack())
                {
                    HistoryDataInfo row = new HistoryDataInfo { DevName = "CAR-1", Address = "1", Longitude = "113.93", Latitude = "22.54", TempValue = 5, TempUnit = "℃",
                        HumiValue = 50, DateTime = new DateTime(2024, 5, 1), Time = "10:00:00" };
                    Timer t = new Timer { Interval = 100 };     // the viewer is missing: its error box is closed
                    t.Tick += (s, e) => { Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal); if (box != null) box.Close(); };
                    t.Start();
                    try { frm.ExportHistoryData(new List<HistoryDataInfo> { row }, file); } finally { t.Stop(); }
                }
                string[] lines = File.ReadAllLines(file, Encoding.GetEncoding("GB2312"));
                Assert.Equal("设备名称\t地址\t经度\t纬度\t温度\t湿度\t日期\t时间", lines[2]);
                // Temperature and humidity carry their units: the row's TempUnit and %rh.
                Assert.Equal(new[] { "CAR-1", "1", "113.93", "22.54", "5℃", "50%rh" }, lines[3].Split('\t').Take(6));
            }
            finally { File.Delete(file); }
        }
    }
}
