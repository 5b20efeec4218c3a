/*
 * Runs each device job through the program's own classes against fake loggers: serial polling via
 * MyControl, and the scan, auto-download and sync forms against an in-process UDP Modbus-TCP
 * logger or an RS485 logger on a socat pty. Frames are built with the program's CRC helper, so a
 * bad CRC is the only change a test needs to make one invalid. Private form fields and handlers
 * are reached by reflection. Pump keeps the message loop running until a condition holds, because
 * replies are handed back to the UI thread. Tests that touch Program.Param or the serial port put
 * both back in a finally or at the end.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Module;
using Tools;
using Xunit;

namespace EasyMonitor.Tests
{
    /// <summary>
    /// The device jobs, each through the program's classes against logger frames.
    /// </summary>
    [Collection("Program.Param")]
    public class DeviceJobTests
    {
        /// <summary>
        /// Appends the program's CRC to a frame body, so a test frame passes the same check a real
        /// reply must pass.
        /// </summary>
        private static byte[] Rtu(params byte[] body)
        {
            byte[] crc = CRC.calculateCRC(ref body, body.Length);
            return body.Concat(crc).ToArray();
        }

        // Real-time reply of logger addr: humidity, temperature (x10), T-top alarm byte.
        private static byte[] RealTime(byte addr, short humi, short temp, byte tempTop)
        {
            // Values go in as big-endian words scaled by ten: temp 250 becomes bytes 0x00, 0xFA
            // and reads back as 25.0.
            return Rtu(addr, 3, 0x10, (byte)(humi >> 8), (byte)humi, (byte)(temp >> 8), (byte)temp,
                0, tempTop, 0, 0, 0, 0, 0, 0, 0, 0, 0x05, 0xCD);
        }

        /// <summary>
        /// CreateControl forces the window handle so replies can be marshalled to the UI thread;
        /// the assert makes sure that happened.
        /// </summary>
        private static MyControl Logger(ushort addr, DeviceModel.DeviceType type = DeviceModel.DeviceType.RS485)
        {
            MyControl.RunStatus = true;   // replies are taken only while monitoring runs
            ModuleInfo info = new ModuleInfo { DevType = type, Address = addr, ErrorCount = 1 };
            MyControl mc = new MyControl(info);
            mc.CreateControl();
            Assert.NotEqual(IntPtr.Zero, mc.Handle);
            return mc;
        }

        private static void Pump(Func<bool> done)
        {
            // Runs the message loop for at most 200 × 25 ms, about 5 s, stopping early once done()
            // holds, then pumps once more so any last posted update is applied.
            for (int i = 0; i < 200 && !done(); i++) { Application.DoEvents(); Thread.Sleep(25); }
            Application.DoEvents();
        }

        /// <summary>
        /// Reads a private instance field by name; a wrong name gives a null FieldInfo and the test
        /// fails with an exception.
        /// </summary>
        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        // Answers Yes (or OK) to each box the sync form opens.
        private static System.Windows.Forms.Timer Yes()
        {
            System.Windows.Forms.Timer yes = new System.Windows.Forms.Timer { Interval = 50 };
            yes.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal);
                // Setting DialogResult on a modal form closes it; the sync form itself is excluded
                // so only its message boxes are answered.
                if (box != null && !(box is FrmSynDev)) box.DialogResult = DialogResult.Yes;
            };
            return yes;
        }

        /// <summary>A UDP logger on 127.0.0.1: answers each Modbus-TCP request with reply(pdu).</summary>
        private sealed class UdpLogger : IDisposable
        {
            /// <summary>
            /// Port 0 lets the system pick a free loopback port, which Port then reports to the
            /// code under test.
            /// </summary>
            private readonly UdpClient m_Udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            public int Port { get { return ((IPEndPoint)m_Udp.Client.LocalEndPoint).Port; } }

            public UdpLogger(Func<byte[], byte[]> reply)
            {
                // The receive loop runs until Dispose closes the socket, which makes Receive throw
                // and ends the thread; a null reply sends nothing, as a silent logger would.
                new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            IPEndPoint peer = null;
                            byte[] req = m_Udp.Receive(ref peer);
                            // The first 7 bytes are the Modbus-TCP header, so reply sees only the
                            // PDU starting at the function code.
                            byte[] r = reply(req.Skip(7).ToArray());
                            if (r != null) m_Udp.Send(r, r.Length, peer);
                        }
                    }
                    catch (Exception) { }
                }) { IsBackground = true }.Start();
            }

            public static byte[] Mbap(params byte[] pdu)
            {
                // The header's length field counts the unit byte plus the PDU, hence pdu.Length +
                // 1; the unit id is always 1.
                return new byte[] { 3, 0x39, 0, 0, 0, (byte)(pdu.Length + 1), 1 }.Concat(pdu).ToArray();
            }

            public void Dispose() { m_Udp.Close(); }
        }

        [Fact]
        public void Poll_TwoLoggers_ValuesTaken_PastLimitAlarms_SilentGoesOffline()
        {
            MyControl a = Logger(1), b = Logger(2);
            // The first 8 bytes of the poll command are compared: logger address, function 3,
            // start and count, then the CRC.
            Assert.Equal(new byte[] { 1, 3, 0, 0, 0, 8, 0x44, 0x0C }, a.GetCommandBytes.Take(8));
            Assert.Equal(2, b.GetCommandBytes[0]);
            a.ReceiveBytes = RealTime(1, 600, 250, 0);
            b.ReceiveBytes = RealTime(2, 450, 355, 1);
            Pump(() => a.IsOnline && b.IsOnline);

            // Humidity 600 and temperature 250 in tenths give 60.0 and 25.0.
            Assert.Equal(25.0f, a.TempValue);
            Assert.Equal(60.0f, a.HumiValue);
            Assert.False(a.TempTopAlarm);
            Assert.Equal(35.5f, b.TempValue);
            // Only logger b sent 1 in the alarm byte, so only b raises the top alarm; its 355
            // reads as 35.5.
            Assert.True(b.TempTopAlarm);

            // An ETH_TH logger sends a temperature below zero as a two's-complement word: 0xFFCE is -5.0.
            MyControl c = Logger(3, DeviceModel.DeviceType.ETH_TH);
            c.ReceiveBytes = Rtu(3, 3, 4, 0x02, 0x58, 0xFF, 0xCE);
            Pump(() => c.IsOnline);
            Assert.Equal(-5.0f, c.TempValue);
            Assert.Equal(60.0f, c.HumiValue);

            for (int i = 0; i < 3; i++) b.TimeOut();   // ErrorCount + 2 silent polls
            Pump(() => !b.IsOnline);
            MyControl.RunStatus = false;
            Assert.False(b.IsOnline);
            Assert.True(a.IsOnline);
        }

        [Fact]
        public void Poll_ReplyWithBadCrc_IsNotTaken()
        {
            MyControl mc = Logger(1);
            byte[] frame = RealTime(1, 600, 355, 1);
            // Flipping the last CRC byte makes the frame fail its check while the data stays the
            // same.
            frame[frame.Length - 1] ^= 0xFF;
            mc.ReceiveBytes = frame;
            // The condition never holds, so this pumps the full 5 s to give a wrongly taken frame
            // time to show up.
            Pump(() => false);
            MyControl.RunStatus = false;
            Assert.Equal(0f, mc.TempValue);
            Assert.False(mc.TempTopAlarm);
        }

        [Fact]
        public void ScanUdp_FindsLogger_OkStaysDisabledInTrial()
        {
            // Answers any function-3 read with humidity 0x0258 (600) and temperature 0xFF9C (-100
            // as two's complement), so the row should show 60 and -10.
            using (UdpLogger logger = new UdpLogger(p => p[0] == 3 ? UdpLogger.Mbap(3, 4, 0x02, 0x58, 0xFF, 0x9C) : null))
            using (FrmScanDrv f = new FrmScanDrv())
            {
                f.CreateControl();
                Assert.NotEqual(IntPtr.Zero, f.Handle);
                Field<TextBox>(f, "txt_IPs").Text = "127.0.0.1";
                Field<TextBox>(f, "txt_IPe").Text = "127.0.0.1";
                Field<NumericUpDown>(f, "num_ScanPort").Value = logger.Port;
                Field<NumericUpDown>(f, "num_AddStart").Value = 1;
                Field<NumericUpDown>(f, "num_AddEnd").Value = 2;
                Field<CheckBox>(f, "chk_Scan485").Checked = false;
                Field<CheckBox>(f, "chk_ScanTCP").Checked = true;
                Field<CheckBox>(f, "chk_udpBroadCast").Checked = false;
                Call(f, "btn_Scan_Click", null, EventArgs.Empty);
                // The scan button is re-enabled when the scan finishes, which marks the end of the
                // background scan.
                Pump(() => Field<Button>(f, "btn_Scan").Enabled);

                ListViewItem row = Field<ListView>(f, "listView1").Items.Cast<ListViewItem>().Single();
                Assert.Equal("127.0.0.1", row.Text);
                Assert.Equal("-10", row.SubItems[1].Text);
                Assert.Equal("60", row.SubItems[2].Text);
                Assert.False(Field<Button>(f, "btn_OK").Enabled);
            }
        }

        [Fact]
        public void AutoDownloadUdp_StoresEachRecordOnce_WithFullYear()
        {
            // A 254-byte segment carrying two 10-byte records at offsets 4 and 14, each with year
            // since 2000, month, day, hour and minute in its first five bytes, then humidity and
            // temperature words; Rtu then appends a CRC.
            byte[] segment = new byte[254];
            segment[1] = 1; segment[3] = 2;
            // 0x0258 is 600 and 0x00F5 is 245, so the first record stores 60.0 and 24.5; the
            // second's 0x0253 and 0xFF9C give 59.5 and -10.0.
            new byte[] { 24, 5, 1, 10, 0, 0, 0x02, 0x58, 0x00, 0xF5 }.CopyTo(segment, 4);
            new byte[] { 24, 5, 1, 10, 1, 30, 0x02, 0x53, 0xFF, 0x9C }.CopyTo(segment, 14);
            segment = Rtu(segment);
            int closed = 0;
            Func<byte[], byte[]> reply = p =>
            {
                // The read at register 0x22 is answered with the single word 2.
                if (p[0] == 3 && p[1] == 0 && p[2] == 0x22) return UdpLogger.Mbap(3, 2, 0, 2);
                // Segment reads get the raw CRC frame, with no Modbus-TCP header, and only when
                // the count byte is 1; other requests get no reply.
                if (p[0] == 3 && p[1] == 0x10) return p[4] == 1 ? segment : null;
                // Each function-6 write is counted and echoed; the test expects exactly one.
                if (p[0] == 6) { closed++; return UdpLogger.Mbap(p.Take(5).ToArray()); }
                return null;
            };
            using (UdpLogger logger = new UdpLogger(reply))
            using (FrmAutoDownload f = new FrmAutoDownload())
            {
                f.CreateControl();
                Assert.NotEqual(IntPtr.Zero, f.Handle);
                ModuleInfo info = new ModuleInfo { DevName = "LAN_1", DevType = DeviceModel.DeviceType.LAN, DevCommMode = 1, IPAddress = "127.0.0.1", Port = logger.Port };
                FrmMain.SaveDataBuff.Clear();
                Call(f, "DownLoad_TCP", info);

                HistoryDataInfo[] saved = FrmMain.SaveDataBuff.ToArray();
                FrmMain.SaveDataBuff.Clear();
                // The year byte 24 is stored as 2024, and each record appears once even though the
                // segment is fetched by its own read.
                Assert.Equal(new[] { new DateTime(2024, 5, 1, 10, 0, 0), new DateTime(2024, 5, 1, 10, 1, 0) }, saved.Select(h => h.DateTime));
                Assert.Equal(new[] { 24.5f, -10.0f }, saved.Select(h => h.TempValue));
                Assert.Equal(new[] { 60.0f, 59.5f }, saved.Select(h => h.HumiValue));
                Assert.Equal(1, closed);
            }
        }
            [Fact]
        public void SyncUdp_ReadsSettings_WritesChangedLimit_SetsClock()
        {
            byte[] written = null, clock = null;
            Func<byte[], byte[]> reply = p =>
            {
                if (p[0] == 3 && p[2] == 12)   // regs 12..33: T-top 30.0, T-bottom 0, H-top 80.0, H-bottom 20.0, all enabled
                    return UdpLogger.Mbap(new byte[] { 3, 44, 0x01, 0x2C, 0, 1, 0, 0, 0, 1, 0x03, 0x20, 0, 1, 0, 0xC8, 0, 1 }.Concat(new byte[27]).Concat(new byte[] { 3 }).ToArray());   // save mode 3
                if (p[0] == 0x10 && p[2] == 12) written = p;
                if (p[0] == 0x10 && p[2] == 0x24) clock = p;
                // Every function-16 write is echoed back as its first five PDU bytes, the form a
                // write reply takes; reads other than the settings read go unanswered.
                return p[0] == 0x10 ? UdpLogger.Mbap(p.Take(5).ToArray()) : null;
            };
            System.Windows.Forms.Timer yes = Yes();
            using (UdpLogger logger = new UdpLogger(reply))
            {
                Program.Param = new Config();
                ModuleInfo info = new ModuleInfo { DevName = "TP_1", DevType = DeviceModel.DeviceType.TP501E, IPAddress = "127.0.0.1", Port = logger.Port };
                Program.Param.Controls.Add(info.Key, info);
                using (FrmSynDev f = new FrmSynDev())
                {
                    f.CreateControl();
                    Field<ListView>(f, "listView1").Items[0].Checked = true;
                    yes.Start();
                    Call(f, "btn_DEV2PC_Click", null, EventArgs.Empty);
                    Assert.Equal(30f, info.TempTopAlarmValue);
                    Assert.Equal(80f, info.HumiTopAlarmValue);
                    // The device's save mode 3 shows as index 2 in the form's list.
                    Assert.Equal(2, Field<ComboBox>(f, "cmb_SaveMode").SelectedIndex);   // the third save mode

                    info.TempTopAlarmValue = 8f;
                    Call(f, "btn_PC2DEV_Click", null, EventArgs.Empty);
                    Call(f, "btn_SynTime_Click", null, EventArgs.Empty);
                    // After the device's T-top of 30.0 was read, the edited 8.0 is written as the
                    // word 80 at the first register value, which starts at PDU offset 6 of a
                    // function-16 write.
                    Assert.Equal(new byte[] { 0, 80 }, written.Skip(6).Take(2));

                    Field<NumericUpDown>(f, "num_TempTop").Value = 33.5m;   // 报警参数 → 下移设备 sends the form's limits
                    Call(f, "btn_Down2DEV_Click", null, EventArgs.Empty);
                    yes.Stop();
                }
                // The later download sends the form's 33.5 as the word 0x014F (335), replacing the
                // earlier write.
                Assert.Equal(new byte[] { 0x01, 0x4F }, written.Skip(6).Take(2));
                // The clock write carries the year as two digits.
                Assert.Equal(DateTime.Now.Year - 2000, clock[9]);
                Program.Param = new Config();
            }
        }

        [Fact]
        public void SyncSerial_AfterUdpLogger_SendsOnlyItsFrame_ClearTakesTheWholeEcho()
        {
            // An RS485 logger on a socat pty: it keeps each request and echoes its head a byte at a time, as a line paces it.
            string link = Path.Combine(Path.GetTempPath(), "em-syn-" + Guid.NewGuid().ToString("N"));
            // socat links two ptys: the program opens link, and the fake logger opens link.dev.
            Process socat = Process.Start("socat", "pty,raw,echo=0,link=" + link + " pty,raw,echo=0,link=" + link + ".dev");
            List<byte[]> requests = new List<byte[]>();
            try
            {
                for (int i = 0; i < 100 && !File.Exists(link + ".dev"); i++) Thread.Sleep(50);
                using (SerialPort device = new SerialPort(link + ".dev"))
                using (UdpLogger logger = new UdpLogger(p => UdpLogger.Mbap(p.Take(5).ToArray())))
                {
                    device.Open();
                    new Thread(() =>
                    {
                        try
                        {
                            while (true)
                            {
                                while (device.BytesToRead == 0) Thread.Sleep(2);
                                // Waits for the whole request to arrive before reading, so each
                                // request is kept as one entry.
                                Thread.Sleep(20);
                                byte[] req = new byte[device.BytesToRead];
                                device.Read(req, 0, req.Length);
                                lock (requests) requests.Add(req);
                                // The reply is the request's first six bytes plus a CRC, sent a
                                // byte at a time with 5 ms gaps, so the program must keep reading
                                // until the whole echo is in.
                                foreach (byte b in Rtu(req.Take(6).ToArray())) { device.Write(new[] { b }, 0, 1); Thread.Sleep(5); }
                            }
                        }
                        catch (Exception) { }
                    }) { IsBackground = true }.Start();

                    Program.Param = new Config();
                    // Allows 500 ms for each reply, enough for the slow byte-by-byte echo.
                    Program.Param.CommSetting.AckTime = 500;
                    Communication.InitPort();
                    // InitPort comes first, then the pty link is set as the port the program
                    // opens.
                    Communication.PortName = link;
                    ModuleInfo udp = new ModuleInfo { Key = "a", DevName = "TP_1", DevType = DeviceModel.DeviceType.TP501E, IPAddress = "127.0.0.1", Port = logger.Port };
                    ModuleInfo rtu = new ModuleInfo { Key = "b", DevName = "THD_1", DevType = DeviceModel.DeviceType.THD_HM, Address = 1 };
                    Program.Param.Controls.Add(udp.Key, udp);
                    Program.Param.Controls.Add(rtu.Key, rtu);
                    System.Windows.Forms.Timer yes = Yes();
                    using (FrmSynDev f = new FrmSynDev())
                    {
                        f.CreateControl();
                        ListView list = Field<ListView>(f, "listView1");
                        list.Items[0].Checked = list.Items[1].Checked = true;
                        yes.Start();
                        Call(f, "btn_SynTime_Click", null, EventArgs.Empty);
                        Call(f, "btn_DeleteData_Click", null, EventArgs.Empty);
                        yes.Stop();
                        lock (requests) Assert.Equal(new[] { 23, 8 }, requests.Select(r => r.Length));   // the clock frame, then the clear frame
                        // The serial logger's row takes image 1 once its jobs have completed.
                        Assert.Equal(1, list.Items[1].ImageIndex);
                    }
                }
            }
            finally
            {
                // Resets the port and the config so later tests in the collection do not find this
                // pty, which socat.Kill then removes.
                Communication.InitPort();
                Program.Param = new Config();
                socat.Kill();
            }
        }
    }
}
