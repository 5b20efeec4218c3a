using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Module;
using Tools;
using Xunit;

namespace EasyMonitor.Tests
{
    /// <summary>
    /// The network jobs through FrmMain's own members (reached by reflection), each against a server
    /// on 127.0.0.1 started by the test.
    /// </summary>
    [Collection("Program.Param")]
    public class NetworkJobTests : IDisposable
    {
        /// <summary>
        /// A unique file per test instance, so parallel runs and leftovers never share a database.
        /// </summary>
        readonly string db = Path.Combine(Path.GetTempPath(), "em-net-" + Guid.NewGuid().ToString("N") + ".sdf");
        /// <summary>
        /// Written by server threads and read by the test, so every access is under lock(got).
        /// </summary>
        readonly List<string> got = new List<string>();
        readonly FrmMain frm;
        readonly MyControl dev;

        public NetworkJobTests()
        {
            frm = new FrmMain();
            IntPtr handle = frm.Handle;   // as when shown: the threads' events go through BeginInvoke, which Wait pumps
            Program.Param = new Config();
            Program.Param.DataBaseType = 2;
            Program.Param.ConnectionString = "Data Source=" + db;
            Program.Param.QYID = "QY01";
            // TempTopAlarmValue 30 against the 35.5 set below puts the device over its upper
            // limit, the value the alarm tests pass along.
            ModuleInfo m = new ModuleInfo { DevName = "冷库A", Address = 1, DevType = DeviceModel.DeviceType.XTI_TH, Code = "C01", TempTopAlarmValue = 30 };
            Program.Param.Controls.Add(m.Key, m);
            // The control wraps the same ModuleInfo stored in Program.Param, and it is added to
            // the form's panel_Main so the form holds it among its controls.
            dev = new MyControl(m);
            dev.TempValue = 35.5f;
            dev.HumiValue = 50f;
            ((Panel)Field("panel_Main")).Controls.Add(dev);
        }

        /// <summary>
        /// The form goes first, then the database file it may have used.
        /// </summary>
        public void Dispose() { frm.Dispose(); File.Delete(db); }

        object Field(string name) { return typeof(FrmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm); }

        /// <summary>
        /// Picks the first non-public instance method whose name and parameter count match, so two
        /// overloads with the same count cannot be told apart.
        /// </summary>
        object Call(string name, params object[] args)
        {
            MethodInfo mi = typeof(FrmMain).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
                .First(x => x.Name == name && x.GetParameters().Length == args.Length);
            try { return mi.Invoke(frm, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        /// <summary>
        /// Listens on port 0 and releases it at once, to get a free port number for servers that
        /// need it before they start.
        /// </summary>
        static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// The third column of every event row, one per line; used as the failure message and
        /// searched for expected event text.
        /// </summary>
        string Events { get { return string.Join("\n", ((ListView)Field("listEvents")).Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text)); } }

        /// <summary>HTTP server keeping "path body" of each request into got and answering reply(path).</summary>
        HttpListener Serve(out string baseUrl, Func<string, string> reply)
        {
            // Takes its port from FreePort, because HttpListener needs a full prefix before it
            // starts.
            baseUrl = "http://127.0.0.1:" + FreePort() + "/";
            HttpListener l = new HttpListener();
            l.Prefixes.Add(baseUrl);
            l.Start();
            // Answered through callbacks, so no thread is left waiting on the listener after it closes.
            AsyncCallback answer = null;
            answer = ar =>
            {
                try
                {
                    // After the listener closes, EndGetContext throws and the empty catch ends the
                    // callback chain.
                    HttpListenerContext c = l.EndGetContext(ar);
                    // Re-armed before handling, so the next request can be accepted while this one
                    // is answered.
                    l.BeginGetContext(answer, null);
                    string body = new StreamReader(c.Request.InputStream).ReadToEnd();
                    // Stored as the path, a space, and the URL-decoded body, which the tests split
                    // on the first space or search in.
                    lock (got) got.Add(c.Request.Url.AbsolutePath + " " + WebUtility.UrlDecode(body));
                    byte[] b = Encoding.UTF8.GetBytes(reply(c.Request.Url.AbsolutePath));
                    c.Response.ContentType = "text/xml; charset=utf-8";
                    c.Response.OutputStream.Write(b, 0, b.Length);
                    c.Response.Close();
                }
                catch { }
            };
            l.BeginGetContext(answer, null);
            return l;
        }

        /// <summary>Minimal SMTP responder: keeps the RCPT TO lines; refuse answers 550 to RCPT.</summary>
        int Smtp(bool refuse)
        {
            // Accepts a single connection and then stops listening, so every message must come
            // over that one session.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            new Thread(() =>
            {
                try
                {
                    using (TcpClient c = l.AcceptTcpClient())
                    {
                        // A 10-second timeout lets a stalled client end the thread through the
                        // exception instead of leaving it blocked.
                        c.ReceiveTimeout = 10000;
                        StreamReader r = new StreamReader(c.GetStream());
                        StreamWriter w = new StreamWriter(c.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
                        w.WriteLine("220 test");
                        string line;
                        while ((line = r.ReadLine()) != null)
                        {
                            if (line.StartsWith("RCPT")) { lock (got) got.Add(line); w.WriteLine(refuse ? "550 refused" : "250 OK"); }
                            else if (line.StartsWith("DATA")) { w.WriteLine("354 go"); while (r.ReadLine() != ".") { } w.WriteLine("250 queued"); }
                            else if (line.StartsWith("QUIT")) { w.WriteLine("221 bye"); break; }
                            else w.WriteLine("250 OK");
                        }
                    }
                }
                catch { }
                l.Stop();
            }) { IsBackground = true }.Start();
            // The listener is already started, so the port can be returned before the thread runs.
            return ((IPEndPoint)l.LocalEndpoint).Port;
        }

        static bool Wait(Func<bool> done, int ms = 15000)
        {
            // Checks every 100 ms up to ms / 100 times, so the default 15000 gives 150 rounds,
            // pumping messages each time.
            for (int i = 0; i < ms / 100 && !done(); i++) { Application.DoEvents(); Thread.Sleep(100); }
            // One last pump and check, so an event posted during the final sleep still counts.
            Application.DoEvents();
            return done();
        }

        [Fact]
        public void Alarm_IsMailedToTwoAddressesAndTextedToTwoNumbers()
        {
            string pty = Path.Combine(Path.GetTempPath(), "em-gsm-" + Guid.NewGuid().ToString("N"));
            string modem = pty + ".py", log = pty + ".log";
            // A tiny modem: OK to each AT line, "> " after AT+CMGS, +CMGS after Ctrl-Z; keeps the AT+CMGS lines.
            File.WriteAllText(modem, "import os,sys\nb=b''\nwhile True:\n c=os.read(0,1)\n if not c: break\n b+=c\n"
                + " if c==b'\\x1a': os.write(1,b'\\r\\n+CMGS: 1\\r\\nOK\\r\\n'); b=b''\n"
                + " elif c==b'\\r' and b.startswith(b'AT'):\n  open(sys.argv[1],'ab').write(b+b'\\n') if b.startswith(b'AT+CMGS') else 0\n"
                + "  os.write(1,b'\\r\\n> ' if b.startswith(b'AT+CMGS') else b'\\r\\nOK\\r\\n'); b=b''\n");
            // socat makes a pseudo-terminal reachable at the pty path and runs the modem script on
            // its other end with the log path as argument; the test needs socat and python3 on the
            // machine.
            Process socat = Process.Start(new ProcessStartInfo("socat", "pty,link=" + pty + ",raw,echo=0 EXEC:\"python3 -u " + modem + " " + log + "\"") { UseShellExecute = false });
            try
            {
                // The link appears only once socat is up, so the port name is usable after this.
                Assert.True(Wait(() => File.Exists(pty), 5000));
                Program.Param.DefaultAccount = false;
                Program.Param.Smtp = "127.0.0.1";
                // Accepts every recipient.
                Program.Param.SmtpPort = Smtp(false);
                Program.Param.EmailAddress = "monitor@example.org";
                Program.Param.SmsCommSetting.PortName = pty;
                dev.ModuleInfo.EmailAlarm = dev.ModuleInfo.SmsAlarm = true;
                foreach (string a in new[] { "ops1@example.org", "ops2@example.org" })
                    dev.ModuleInfo.AlarmEmail.Add(a, new AddressBook { Number = a });
                foreach (string n in new[] { "13800000001", "13800000002" })
                {
                    dev.ModuleInfo.AlarmTel.Add(n, new AddressBook { Number = n });
                    // The numbers go both on the device and in the global AlarmTel list.
                    Program.Param.AlarmTel.Add(n, new AddressBook { Number = n });
                }

                Call("SaveAlarmData", dev, "温度上限", 35.5f, true);

                // Exactly two RCPT lines, one per address, over the responder's single connection.
                Assert.True(Wait(() => { lock (got) return got.Count == 2; }), Events);
                Assert.Equal(new[] { "RCPT TO:<ops1@example.org>", "RCPT TO:<ops2@example.org>" }, got);
                // The script logs one AT+CMGS line per text, so two lines mean both numbers were
                // texted.
                Assert.True(Wait(() => File.Exists(log) && File.ReadAllLines(log).Length == 2, 20000), Events);
                Assert.Contains("\"00310033003800300030003000300030003000300032\"", File.ReadAllText(log)); // UCS2 "13800000002"
                // The alarm itself is stored once in the database.
                Assert.Single(new DataCentre.BLLAlarmData(2, Program.Param.ConnectionString).GetModelList(string.Empty));
            }
            finally
            {
                // Waits up to 5 seconds for the form's SMS flag to drop before the modem process
                // is killed.
                Wait(() => !(bool)Field("m_SendSms_Flag"), 5000);
                socat.Kill();
                socat.WaitForExit();
                File.Delete(modem);
                File.Delete(log);
            }
        }

        [Fact]
        public void RefusedMail_IsReportedInTheEvents()
        {
            Program.Param.DefaultAccount = false;
            Program.Param.Smtp = "127.0.0.1";
            // Answers 550 to every RCPT, so the send fails.
            Program.Param.SmtpPort = Smtp(true);
            Program.Param.EmailAddress = "monitor@example.org";
            dev.ModuleInfo.EmailAlarm = true;
            dev.ModuleInfo.AlarmEmail.Add("ops1@example.org", new AddressBook { Number = "ops1@example.org" });

            Call("SaveAlarmData", dev, "温度上限", 35.5f, true);

            // The failure has to reach the event list.
            Assert.True(Wait(() => Events.Contains("报警邮件发送失败")), Events);
        }

        [Fact]
        public void Platform_ReceivesDevicesReadingsAlarmAndDeletion()
        {
            string url;
            // Every path gets ResultCode 1.
            using (Serve(out url, p => "{\"ResultCode\":1}"))
            {
                // The jobs build their request URLs from this base, so the four paths below all
                // land on the local listener.
                Properties.Settings.Default["JsonBaseURL"] = url + "Service/";
                Program.Param.EnableUpload = true;
                Call("UploadEquipment");
                Call("UplaodHistoryDataToServer", new UploadDataObject(dev, new DateTime(2024, 5, 1, 10, 0, 0)));
                Call("UploadAlarmToService", new UploadAlarmObject(dev, "温度上限", 35.5f, true, "2024-05-01 10:00:00"));
                // Passed as a ready-made query string holding QYID, the device key and channel 0.
                Call("DeleteRemoteEquipment", "strQYID=QY01&strEquipID=" + dev.ModuleInfo.Key + "&intChannel=0");
            }
            // Requests are expected in the order of the calls, checked after the listener has
            // closed.
            Assert.Equal(new[] { "/Service/UploadEquipment", "/Service/UploadHistoryData", "/Service/UploadAlarmData", "/Service/DeleteEquipment" },
                got.Select(g => g.Split(' ')[0]));
            Assert.Contains("\"EquipName\":\"冷库A\"", got[0]);
            Assert.Contains("\"UpdateTime\":\"2024-05-01 10:00:00\"", got[1]);
            Assert.Contains("\"DataType\":\"1\"", got[2]);
            Assert.Contains("strEquipID=" + dev.ModuleInfo.Key, got[3]);
        }

        [Fact]
        public void PlatformErrorCode_FailsTheDeviceUpload()
        {
            string url;
            // ResultCode 0 for every request.
            using (Serve(out url, p => "{\"ResultCode\":0}"))
            {
                Properties.Settings.Default["JsonBaseURL"] = url + "Service/";
                // Call unwraps the invocation exception, so this is the job's own exception and
                // message.
                Exception e = Assert.ThrowsAny<Exception>(() => Call("UploadEquipment"));
                Assert.Equal("平台未接受上传的设备数据", e.Message);
            }
        }

        [Fact]
        public void Tms_HistoryIsUploadedWithItsSignature()
        {
            string url;
            using (Serve(out url, p => "{\"code\":200}"))
            {
                // Three settings enable the job and point it at the local listener with appkey K.
                Properties.Settings.Default["TMS_Enable"] = true;
                Properties.Settings.Default["TMS_InterfaceURL"] = url + "tms";
                Properties.Settings.Default["TMS_appkey"] = "K";
                // DataPacking is replaced through reflection with the packer DPFactory.Create(2)
                // returns.
                typeof(FrmMain).GetField("DataPacking", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(frm, HttpUtils.DPFactory.Create(2));
                Call("ThirdParty_DataIntface_HistroyData", "冷库A", "C01", "", "2024-05-01 10:00:00", 25.1f, 60.2f, 0, 0, 0);
                // The upload runs in the background, so the test waits for the one request.
                Assert.True(Wait(() => { lock (got) return got.Count == 1; }));
                // Switched back off so later tests do not upload to TMS.
                Properties.Settings.Default["TMS_Enable"] = false;
            }
            // Only the prefix up to the appkey is checked; the rest of the path is not.
            Assert.StartsWith("/tms/history/K/", got[0]);
            Assert.Contains("\"code\":\"C01\"", got[0]);
            // The trailing comma makes sure the number is 25.1 exactly, not 25.1 followed by more
            // digits.
            Assert.Contains("\"temperature\":25.1,", got[0]);
        }

        [Fact]
        public void OfflineData_IsFetchedThroughServiceAsmx()
        {
            string url;
            // A SOAP reply holding one RealTimeData row for device SN1.
            string soap = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + "<GetOffLineDataV2Response xmlns=\"http://tempuri.org/\"><GetOffLineDataV2Result><RealTimeData><EquiptID>SN1</EquiptID>"
                + "<ReadTime>2024-05-01T10:00:00</ReadTime><CH1>21.5</CH1><CH2>55</CH2><CH3>0</CH3><CH4>0</CH4><CH5>0</CH5><CH6>0</CH6></RealTimeData>"
                + "</GetOffLineDataV2Result></GetOffLineDataV2Response></soap:Body></soap:Envelope>";
            // Cleared so the Dequeue below takes this download's row.
            FrmMain.SaveDataBuff.Clear();
            ModuleInfo w = new ModuleInfo { DevName = "WIFI_1", DevType = DeviceModel.DeviceType.WIFI_HT, IPAddress = "127.0.0.1" };
            using (Serve(out url, p => soap))
            using (FrmAutoDownload dlg = new FrmAutoDownload())
            {
                // The job sends its request to this address.
                Properties.Settings.Default["EasyMonitor_DataIntface_Service"] = url + "Service.asmx";
                // Runs synchronously, so the request and the saved row are already there when it
                // returns.
                typeof(FrmAutoDownload).GetMethod("DownLoad_Ser", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dlg, new object[] { w });
            }
            // The request names the device by its IPAddress.
            Assert.Contains("<ip>127.0.0.1</ip>", got[0]);
            HistoryDataInfo h = FrmMain.SaveDataBuff.Dequeue();
            Assert.Equal(new DateTime(2024, 5, 1, 10, 0, 0), h.DateTime);
            Assert.Equal(21.5f, h.TempValue);
            // The row is filed under the WIFI device's key, not under the EquiptID from the reply.
            Assert.Equal(w.Key, h.DevKey);
        }

        [Fact]
        public void PushServer_GetsDeviceListAndRecords()
        {
            // A history row written straight to the database, for the program to send back on
            // request.
            new DataCentre.BLLHistoryData(2, Program.Param.ConnectionString).Add(new HistoryDataInfo
            { DevKey = dev.ModuleInfo.Key, DevName = "冷库A", DateTime = new DateTime(2024, 5, 1, 10, 0, 0), TempValue = 25.5f, HumiValue = 60f });
            // The test plays the remote server and the program connects to it as a client.
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            Program.Param.RemoteIP = "127.0.0.1";
            Program.Param.RemotePort = ((IPEndPoint)server.LocalEndpoint).Port;
            // Starts the client with a null state argument.
            Call("RemoteClientThread", new object[] { null });
            using (TcpClient c = server.AcceptTcpClient())
            {
                NetworkStream s = c.GetStream();
                Func<byte, List<object>> ask = cmd =>
                {
                    // Each request is a 10-byte frame beginning with 0x55 and ending with 0xAA,
                    // with the command in its second byte.
                    s.Write(new byte[] { 0x55, cmd, 0, 24, 5, 1, 24, 5, 1, 0xAA }, 0, 10);
                    MemoryStream buf = new MemoryStream();
                    byte[] b = new byte[65536];
                    while (true)
                    {
                        int n = s.Read(b, 0, b.Length);
                        buf.Write(b, 0, n);
                        byte[] all = buf.ToArray();
                        // Reads until the buffer ends with the 10-byte end frame, since replies
                        // can arrive in any number of pieces.
                        if (all.Length >= 10 && all.Skip(all.Length - 10).SequenceEqual(new byte[] { 0x55, 1, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xAA })) break;
                    }
                    buf.Position = 0;
                    List<object> objs = new List<object>();
                    while (buf.Length - buf.Position > 10) objs.Add(new BinaryFormatter().Deserialize(buf));
                    return objs;
                };
                // Command 1 returns one object, the device's ModuleInfo.
                Assert.Equal("冷库A", ((ModuleInfo)ask(1).Single()).DevName);
                // Command 2 returns one list of comma-joined rows: key, name, time, temperature
                // and humidity as written above.
                Assert.Equal(new[] { dev.ModuleInfo.Key + ",冷库A,2024-05-01 10:00:00,25.5,60" }, (List<string>)ask(2).Single());
            }
            // The client is already closed by the using block; the program has to notice the lost
            // connection and log it.
            server.Stop();
            Assert.True(Wait(() => Events.Contains("远程服务器已经断开")), Events);
            Thread.Sleep(300);   // the client's own thread finishes writing the event before the form goes
        }

        [Fact]
        public void WebServer_ShowsLiveValuesOnTheSettingsPort()
        {
            // Online, so the page shows the live value.
            dev.IsOnline = true;
            Program.Param.WebPort = FreePort();
            // The page as the timer builds it (WebDataProcess reads web\index.htm beside the exe,
            // which under the test host is not this folder).
            string page = (string)Call("DealString", File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "web", "index.htm")));
            // With the page and both flags set by hand, the web thread serves without waiting for
            // the timer.
            typeof(FrmMain).GetField("HtmlData", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(frm, page);
            typeof(FrmMain).GetField("m_DataProces_Flag", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(frm, true);
            typeof(FrmMain).GetField("m_HtmlFile_Flag", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(frm, true);
            Call("WebServerThread", new object[] { null });
            try
            {
                // Encoding.Default decodes the page so the degree sign compares correctly.
                WebClient wc = new WebClient { Encoding = Encoding.Default };
                foreach (string host in new[] { "127.0.0.1", "localhost" })
                    Assert.Contains("35.5 ℃", wc.DownloadString("http://" + host + ":" + Program.Param.WebPort + "/"));
            }
            finally
            {
                // Stopped in finally, so the port is released even when an assertion fails.
                Call("StopWebProcess");
            }
        }
    }
}
