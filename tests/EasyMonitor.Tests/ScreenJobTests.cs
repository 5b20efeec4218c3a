/*
 * Exercises the history, alarm, chart and error-log screens against a throwaway SQL CE file that
 * the constructor fills before each test. Every test reads and writes the static Program.Param, so
 * the class sits in the shared xUnit collection, which keeps it from running in parallel with the
 * other classes in that collection. Forms are driven by calling their handlers directly and
 * reading their private controls through reflection. Where a screen blocks in a modal call, a
 * WinForms timer started beforehand reads the result and closes the form.
 */
using System;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DataCentre;
using Module;
using Xunit;

namespace EasyMonitor.Tests
{
    /// <summary>
    /// The data screens on a SQL CE file holding readings and alarms of
    /// two devices over two days (hourly; A above 8 ℃ raises an alarm).
    /// </summary>
    [Collection("Program.Param")]
    public class ScreenJobTests : IDisposable
    {
        /// <summary>
        /// A fresh file name for each test instance, so each test starts with its own database;
        /// Dispose removes it.
        /// </summary>
        readonly string db = Path.Combine(Path.GetTempPath(), "em-sj-" + Guid.NewGuid().ToString("N") + ".sdf");
        static readonly DateTime Day = new DateTime(2024, 5, 1);

        /// <summary>
        /// xUnit builds a new instance for each test, so this seeding runs once per test. Each of
        /// the two devices gets 48 hourly readings from Day. Only device 1 at hours 0, 12, 24 and
        /// 36 reads above the 2~8 range, which gives exactly four alarm rows, all for device 1.
        /// </summary>
        public ScreenJobTests()
        {
            Program.Param = new Config { DataBaseType = 2, ConnectionString = "Data Source=" + db };
            BLLHistoryData history = new BLLHistoryData(2, Program.Param.ConnectionString);
            BLLAlarmData alarm = new BLLAlarmData(2, Program.Param.ConnectionString);
            for (ushort a = 1; a <= 2; a++)
            {
                ModuleInfo m = new ModuleInfo { Key = "DEV-" + a, DevName = "冷库" + a, Address = a };
                Program.Param.Controls.Add(m.Key, m);
                for (int h = 0; h < 48; h++)
                {
                    // Example: a = 1 and h = 12 gives 12 % 12 == 0, so the reading is 9.5 and
                    // raises an alarm; device 2 always reads 5.0 and never alarms.
                    float temp = a == 1 && h % 12 == 0 ? 9.5f : 5.0f;
                    history.Add(new HistoryDataInfo { DevName = m.DevName, DevLocation = "", DevKey = m.Key, TempValue = temp, HumiValue = 50, DewValue = temp > 8 ? 1 : 0,
                        TempAlarmRange = "2~8", HumiAlarmRange = "20~80", DateTime = Day.AddHours(h), DevType = "RS485", Address = a.ToString(), TempUnit = "C", ParentID = "", ItemKey = m.Key + h });
                    // Each alarm row copies the time and ItemKey of its reading, so every alarm
                    // has a matching history row.
                    if (temp > 8)
                        alarm.Add(new AlarmDataInfo { DevName = m.DevName, DevLocation = "", DevKey = m.Key, AlarmType = "温度上限", DataValue = temp, AlarmRange = "2~8",
                            DateTime = Day.AddHours(h), DevType = "RS485", DevAddress = a.ToString(), ParentID = "", ItemKey = m.Key + h });
                }
            }
        }

        public void Dispose() { File.Delete(db); }

        /// <summary>
        /// Reads a private instance field by name. A misspelled name makes GetField return null,
        /// and the call then fails with a NullReferenceException instead of a clear message.
        /// </summary>
        static T F<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>
        /// Sets the form's start and end pickers, which the search handlers read the range from.
        /// </summary>
        static void Range(Form form, DateTime start, DateTime end)
        {
            F<DateTimePicker>(form, "dpStart").Value = start;
            F<DateTimePicker>(form, "dpEnd").Value = end;
        }

        [Fact]
        public void History_FirstDeviceOverTheFirstDay_GridCountAndChart_EmptyRangeCountsNone()
        {
            using (FrmHistroyData frm = new FrmHistroyData())
            {
                // Shown first so that the form's Load handling runs before its controls are used.
                frm.Show();
                F<ListView>(frm, "lst_Equip").Items[0].Checked = true;
                // The end is one second before the next midnight, so hours 0 to 23 of device 1
                // match and the hour-24 reading does not: 24 rows.
                Range(frm, Day, Day.AddDays(1).AddSeconds(-1));
                frm.btn_Find_Click(null, EventArgs.Empty);

                DataGridView grid = F<DataGridView>(frm, "dgvHistory");
                Assert.Equal(24, grid.Rows.Count);
                Assert.All(grid.Rows.Cast<DataGridViewRow>(), r => Assert.Equal("冷库1", r.Cells[0].Value));
                // Row 0 is hour 0, one of the 9.5 readings, hence the alarm text in column 9.
                Assert.Equal("温度上限", grid[9, 0].Value);
                Assert.Equal("共找到24条记录", F<ToolStripStatusLabel>(frm, "lab_findInfo").Text);
                // The chart gets one point for each reading found.
                Assert.Equal(24, F<Chart>(frm, "chart1").Series.Max(s => s.Points.Count));

                // A range days after the seeded data matches nothing; the grid and status line
                // must be cleared rather than keep the earlier 24 rows.
                Range(frm, Day.AddDays(5), Day.AddDays(6));
                frm.btn_Find_Click(null, EventArgs.Empty);
                Assert.Equal(0, grid.Rows.Count);
                Assert.Equal("共找到0条记录", F<ToolStripStatusLabel>(frm, "lab_findInfo").Text);
            }

            // 查找 with its time filter unchecked: every reading of the checked device, of any day.
            using (FrmFindHistroyData find = new FrmFindHistroyData())
            {
                F<ListView>(find, "listView1").Items[0].Checked = true;
                F<CheckBox>(find, "checkBox1").Checked = false;
                // The private btn_OK_Click builds find.SqlString, and that query is then run
                // directly through the BLL: 48 rows, covering both seeded days of device 1.
                find.GetType().GetMethod("btn_OK_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(find, new object[] { null, EventArgs.Empty });
                Assert.Equal(48, new BLLHistoryData(2, Program.Param.ConnectionString).GetList(find.SqlString).Tables[0].Rows.Count);
            }

            // Opened for one device (the device tree's history item): its readings of the last week are listed.
            BLLHistoryData history = new BLLHistoryData(2, Program.Param.ConnectionString);
            // Three readings within the last three hours. The expected count of 3 relies on the
            // seeded readings at Day lying more than a week before the clock.
            for (int h = 1; h <= 3; h++)
                history.Add(new HistoryDataInfo { DevName = "冷库1", DevLocation = "", DevKey = "DEV-1", TempValue = 5, HumiValue = 50, TempAlarmRange = "2~8", HumiAlarmRange = "20~80",
                    DateTime = DateTime.Now.AddHours(-h), DevType = "RS485", Address = "1", TempUnit = "C", ParentID = "", ItemKey = "DEV-1-now" + h });
            // Starting at -1 tells a timer that never fired apart from an empty grid.
            int rows = -1;
            using (FrmHistroyData frm = new FrmHistroyData())
            {
                // The check runs from a timer tick on the UI thread while the form is showing; the
                // tick then closes the form so the call below can return.
                Timer t = new Timer { Interval = 200 };
                t.Tick += (s, e) => { t.Stop(); rows = F<DataGridView>(frm, "dgvHistory").Rows.Count; frm.Close(); };
                t.Start();
                frm.ShowHistroyData("DEV-1");
            }
            Assert.Equal(3, rows);
        }

        [Fact]
        public void AlarmRecords_Query_PrintGuidePreviewsTheFoundAlarms()
        {
            int pages = 0, rows = 0;
            using (FrmAlarmData frm = new FrmAlarmData())
            {
                frm.Show();
                // Day to Day plus two days covers all four seeded alarms.
                Range(frm, Day, Day.AddDays(2));
                frm.btn_Find_Click(null, EventArgs.Empty);
                Assert.Equal(4, F<DataGridView>(frm, "dgvAlarmData").Rows.Count);

                // The tick looks up the print guide that tool_Print_Click opened; Single throws if
                // none or several are open.
                Timer t = new Timer { Interval = 200 };
                t.Tick += (s, e) =>
                {
                    t.Stop();
                    FrmAlarmPrintGuide guide = Application.OpenForms.OfType<FrmAlarmPrintGuide>().Single();
                    PrintDocument doc = F<PrintDocument>(guide, "PrintDoc");
                    // PreviewPrintController renders the pages into memory, so no printer is
                    // needed and the pages can be counted.
                    doc.PrintController = new PreviewPrintController();
                    doc.Print();
                    pages = ((PreviewPrintController)doc.PrintController).GetPreviewPageInfo().Length;
                    // Rowindex is read after printing: the four alarm rows, which the asserts
                    // below expect on a single page.
                    rows = F<int>(guide, "Rowindex");
                    guide.Close();
                };
                t.Start();
                frm.tool_Print_Click(null, EventArgs.Empty);
            }
            Assert.Equal(1, pages);
            Assert.Equal(4, rows);
        }

        [Fact]
        public void EquipChart_TwoDevicesChecked_OneTemperatureCurvePerDevice()
        {
            using (FrmEquipChart frm = new FrmEquipChart())
            {
                frm.Show();
                Range(frm, Day, Day.AddDays(2));
                // Checking the items, with no find call, is enough for the screen to draw. Each
                // checked device gets a series named after its DevName with a temperature suffix.
                F<ListView>(frm, "lst_Equip").Items[0].Checked = true;
                F<ListView>(frm, "lst_Equip").Items[1].Checked = true;

                Chart chart = F<Chart>(frm, "chart1");
                Assert.Equal(48, chart.Series["冷库1-温度"].Points.Count);
                // Point 0 is hour 0 of device 1, a 9.5 reading.
                Assert.Equal(9.5, chart.Series["冷库1-温度"].Points[0].YValues[0]);
                Assert.Equal(48, chart.Series["冷库2-温度"].Points.Count);
            }
        }

        [Fact]
        public void ErrorLog_ShowsTheLoggedErrorWhenAllowed()
        {
            // ShowErrorDlg lets InsertErrorInfo make the dialog visible.
            Program.Param.ShowErrorDlg = true;
            using (FrmErrorLog dlg = new FrmErrorLog())
            {
                dlg.InsertErrorInfo(new ErrorInfo { SubName = "tool_Find_Click", Point = "no such table", Contex = "at DataFilter", ErrDateTime = Day });
                dlg.InsertErrorInfo(new ErrorInfo { SubName = "ExportHistoryData", Point = "disk full", Contex = "at Export", ErrDateTime = Day });
                Assert.True(dlg.Visible);
                // After two inserts the dialog shows the last error, and the counter reads
                // position 2 of 2.
                Assert.Equal("disk full", F<TextBox>(dlg, "txt_Point").Text);
                Assert.Equal("当前2 共2条错误信息", F<Label>(dlg, "lab_Count").Text);
            }
        }
    }
}
