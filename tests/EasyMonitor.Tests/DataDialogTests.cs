/*
 * Drives the download, upload, print, compare and alarm report dialogs through members the tests
 * can reach. Readings are built as logger segment replies and queued by FrmDownLoad.SaveRecords
 * into the static FrmMain.SaveDataBuff. FillDatabase moves that queue into a temporary SQL CE file
 * as history rows plus one alarm each. Program.Param and the queue are static, so the constructor
 * resets both before each test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using DataCentre;
using Module;
using Tools;
using Xunit;

namespace EasyMonitor.Tests
{
    /// <summary>
    /// The data dialogs; the database ones on a new SQL CE (DataBaseType 2) file each.
    /// </summary>
    [Collection("Program.Param")]
    public class DataDialogTests : IDisposable
    {
        readonly string db = Path.Combine(Path.GetTempPath(), "em-dd-" + Guid.NewGuid().ToString("N") + ".sdf");
        static readonly DateTime Day = new DateTime(2024, 5, 1);
        readonly ModuleInfo devA = new ModuleInfo { Key = "DEV-A", DevName = "冷库A", Address = 1 };
        readonly ModuleInfo devB = new ModuleInfo { Key = "DEV-B", DevName = "冷库B", Address = 2 };

        public DataDialogTests()
        {
            Program.Param = new Config();
            Program.Param.Controls.Add(devA.Key, devA);
            Program.Param.Controls.Add(devB.Key, devB);
            FrmMain.SaveDataBuff.Clear();
        }

        /// <summary>
        /// File.Delete does not throw when the file is absent, which is the case for tests that
        /// never call FillDatabase.
        /// </summary>
        public void Dispose() { File.Delete(db); }

        /// <summary>A 256-byte segment reply as a logger sends it: n records from offset 4, CRC last.</summary>
        static byte[] Segment(params byte[][] records)
        {
            byte[] f = new byte[256];
            // Byte 3 carries the record count. Records are 10 bytes each from offset 4, so at most
            // 25 fit before the CRC (4 + 25 × 10 = 254).
            f[0] = 1; f[1] = 3; f[3] = (byte)records.Length;
            for (int i = 0; i < records.Length; i++) records[i].CopyTo(f, 4 + 10 * i);
            // The CRC covers the first 254 bytes and fills the last two, so CRC.checkCRC over all
            // 256 bytes passes.
            byte[] crc = CRC.calculateCRC(ref f, 254);
            f[254] = crc[0]; f[255] = crc[1];
            return f;
        }

        static byte[] Rec(int hour, int min, int humi10, int temp10)
        {
            // Humidity and temperature are 16-bit big-endian tenths: 600 becomes bytes 2 and 88,
            // read as 60.0, and 0xFF9C is -100 when signed, read as -10.0.
            return new byte[] { 24, 5, 1, (byte)hour, (byte)min, 30, (byte)(humi10 >> 8), (byte)humi10, (byte)(temp10 >> 8), (byte)temp10 };
        }

        /// <summary>Readings of both devices on Day (A: 25.0/60.0 at 10:00 and 10:01, B: -10.0 at 10:00) plus one of A the next day.</summary>
        void FillDatabase()
        {
            // Points the shared settings at this test's file, so the dialogs opened later read the
            // same database.
            Program.Param.DataBaseType = 2;
            Program.Param.ConnectionString = "Data Source=" + db;
            // Three records for A: 10:00 and 10:01 on Day, plus a hand-built one at 10:00 the next
            // day with the same 60.0 and 25.0.
            FrmDownLoad.SaveRecords(Segment(Rec(10, 0, 600, 250), Rec(10, 1, 610, 251), new byte[] { 24, 5, 2, 10, 0, 0, 2, 88, 0, 250 }), 4, 3, devA);
            FrmDownLoad.SaveRecords(Segment(Rec(10, 0, 500, 0xFF9C)), 4, 1, devB);
            BLLHistoryData bll = new BLLHistoryData(Program.Param.DataBaseType, Program.Param.ConnectionString);
            BLLAlarmData alarm = new BLLAlarmData(Program.Param.DataBaseType, Program.Param.ConnectionString);
            foreach (HistoryDataInfo h in FrmMain.SaveDataBuff)
            {
                h.ItemKey = h.DevKey + h.DateTime.ToString("yyyyMMddHHmm");
                bll.Add(h);
                // One alarm per reading, which leaves four history rows and four alarms: three of
                // A and one of B.
                alarm.Add(new AlarmDataInfo { DevName = h.DevName, DevLocation = "", DevKey = h.DevKey, AlarmType = "温度上限", DataValue = h.TempValue,
                    AlarmRange = h.TempAlarmRange, DateTime = h.DateTime, DevType = h.DevType, DevAddress = h.Address, ParentID = "", ItemKey = h.ItemKey });
            }
            FrmMain.SaveDataBuff.Clear();
        }

        [Fact]
        public void Download_SegmentReply_QueuesItsRecordsForSaving()
        {
            byte[] reply = Segment(Rec(10, 0, 600, 250), Rec(10, 1, 612, 0xFF9C));
            Assert.True(CRC.checkCRC(ref reply, 256));

            // The count argument comes from byte 3 of the reply, and the call is expected to
            // report the two records it queued.
            Assert.Equal(2, FrmDownLoad.SaveRecords(reply, 4, reply[3], devA));

            HistoryDataInfo[] q = FrmMain.SaveDataBuff.ToArray();
            Assert.Equal(new DateTime(2024, 5, 1, 10, 1, 0), q[1].DateTime);
            Assert.Equal(new[] { 25.0f, -10.0f }, q.Select(x => x.TempValue));
            // Compared to 3 decimal places, because 612 tenths is not exactly 61.2 as a float.
            Assert.Equal(61.2f, q[1].HumiValue, 3);
            Assert.All(q, x => Assert.Equal("DEV-A", x.DevKey));
            Assert.Equal("1", q[0].Address);
        }

        [Fact]
        public void Upload_RefusesNoDeviceChosenAndAnEndBeforeTheStart()
        {
            using (FrmUplaodData dlg = new FrmUplaodData())
            {
                // With no device ticked, Check reports that first; once one is ticked, an end an
                // hour before the start gives the time message.
                Assert.Equal("请选择设备", dlg.Check());
                dlg.lst_Equip.Items[0].Checked = true;
                dlg.dpEnd.Value = dlg.dpStart.Value.AddHours(-1);
                Assert.Equal("结束时间不能早于开始时间", dlg.Check());
            }
        }

        [Fact]
        public void PrintPreview_HistoryRows_LaysOutEveryRowOverPages()
        {
            // 120 one-record segments give one reading a minute from 00:00 to 01:59 (hour i / 60,
            // minute i % 60).
            for (int i = 0; i < 120; i++)
                FrmDownLoad.SaveRecords(Segment(Rec(i / 60, i % 60, 600, 250)), 4, 1, devA);
            using (FrmDataPrintGuide dlg = new FrmDataPrintGuide())
            using (Bitmap page = new Bitmap(850, 1100))
            using (Graphics g = Graphics.FromImage(page))
            {
                dlg.DataItem = FrmMain.SaveDataBuff.ToList();
                dlg.lst_PrintItem.Items[2].Checked = false;
                int pages = 0;
                PrintPageEventArgs e;
                // Calls the PrintPage handler directly, as PrintDocument would, with fresh args
                // for each page until HasMorePages is false; the cap of 20 ends a handler that
                // never finishes.
                do
                {
                    e = new PrintPageEventArgs(g, new Rectangle(100, 100, 650, 900), new Rectangle(0, 0, 850, 1100), null);
                    dlg.PrintDoc_PrintPage(dlg, e);
                    pages++;
                } while (e.HasMorePages && pages < 20);
                // Rowindex reaching 120 means every row was laid out.
                Assert.Equal(120, dlg.Rowindex);
                Assert.InRange(pages, 2, 10);
            }
        }

        [Fact]
        public void Compare_TwoDevicesOverADay_OneRowPerTimeWithBothDevices()
        {
            FillDatabase();
            using (FrmCompare dlg = new FrmCompare())
            {
                dlg.lst_Equip.Items[0].Checked = true;
                dlg.lst_Equip.Items[1].Checked = true;
                dlg.dpStart.Value = Day;
                dlg.dpEnd.Value = Day.AddDays(1).AddSeconds(-1);
                // A has readings at 10:00 and 10:01 on Day and B only at 10:00, while A's next-day
                // reading lies outside the range, so two time rows result.
                DataView view = dlg.LoadCompare().DefaultView;

                Assert.Equal(2, view.Count);
                Assert.Equal(25.0f, (float)view[0]["冷库A 温度"]);
                Assert.Equal(-10.0f, (float)view[0]["冷库B 温度"]);
                // At 10:01 only A has a value, so B's column holds DBNull.
                Assert.Equal(DBNull.Value, view[1]["冷库B 温度"]);
            }
        }

        [Fact]
        public void AlarmReport_ShowsTheAlarmRowsOfBothDevices()
        {
            FillDatabase();
            DataTable dt = new BLLAlarmData(Program.Param.DataBaseType, Program.Param.ConnectionString).GetList("").Tables[0];
            using (frmReportAlarm report = new frmReportAlarm(dt))
            {
                report.Show();
                // GetList("") applies no filter, so all four alarms appear, including the next-day
                // one.
                Assert.Equal(4, report.dgvReport.Rows.Count);
                Assert.EndsWith("4 条记录", report.Text);
            }
        }

        [Fact]
        public void Upload_ADayOfHistory_PostsTheDaysRecordsToThePlatform()
        {
            FillDatabase();
            Program.Param.QYID = "QY1";
            List<string> bodies = new List<string>();
            // Binding to port 0 lets the system pick a free port; stopping the TcpListener
            // releases that port for the HttpListener to use.
            System.Net.Sockets.TcpListener free = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            free.Start();
            Properties.Settings.Default["JsonBaseURL"] = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/Service/";
            free.Stop();
            using (HttpListener listener = new HttpListener())
            {
                listener.Prefixes.Add(Properties.Settings.Default.JsonBaseURL);
                listener.Start();
                // Serves one request, recording its URL-decoded body and path and replying with
                // ResultCode 1. As a background thread, it cannot keep the process alive if no
                // request arrives.
                new Thread(() =>
                {
                    HttpListenerContext c = listener.GetContext();
                    bodies.Add(WebUtility.UrlDecode(new StreamReader(c.Request.InputStream).ReadToEnd()) + " @" + c.Request.Url.AbsolutePath);
                    byte[] ok = Encoding.UTF8.GetBytes("{\"ResultCode\":1}");
                    c.Response.OutputStream.Write(ok, 0, ok.Length);
                    c.Response.Close();
                }) { IsBackground = true }.Start();

                using (FrmUplaodData dlg = new FrmUplaodData())
                {
                    dlg.lst_Equip.Items[0].Checked = true;
                    dlg.dpStart.Value = Day;
                    dlg.dpEnd.Value = Day.AddDays(1).AddSeconds(-1);
                    // Only A is ticked, and its next-day reading lies outside Day, so two records
                    // are uploaded.
                    Assert.Equal(2, dlg.Upload());
                }
            }
            // A single body means both records went in one post, as one JSON array.
            Assert.Single(bodies);
            Assert.StartsWith("strJSONArray=[{", bodies[0]);
            Assert.Contains("\"EquipID\":\"DEV-A\"", bodies[0]);
            Assert.Contains("\"QYID\":\"QY1\"", bodies[0]);
            // The expected value is A's 10:01 reading, written as yyyy-MM-dd HH:mm:ss.
            Assert.Contains("\"UpdateTime\":\"2024-05-01 10:01:00\"", bodies[0]);
            Assert.EndsWith("/Service/UploadHistoryData", bodies[0]);
        }
    }
}
