/*
 * Exercises the MH6401 host protocol against FakeHost, an in-process TCP server on a free loopback
 * port, and the forms that use it: adding a host, downloading records to an LG file and importing
 * them, and downloading and deleting from the host list. FakeHost serves each connection on its
 * own thread and answers each command by its second byte, while its Served and DeleteClosed fields
 * let a test see what the program did on the wire. Tests start a job, then block on a
 * ManualResetEvent set from the job's events, or pump the message loop when a form is involved.
 * Tests that set MyControl.RunStatus clear it again in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Tools;
using Xunit;

namespace EasyMonitor.Tests
{
    public class MasterHostTests
    {
        /// <summary>In-process MH6401 host on 127.0.0.1 answering the 0x55 frames.</summary>
        sealed class FakeHost : IDisposable
        {
            /// <summary>
            /// Port 0 lets the OS pick a free port, which the constructor reads back into Port so
            /// each test gets its own.
            /// </summary>
            readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            public int Port;
            public volatile bool Mute;
            /// <summary>
            /// Sent whole as the reply to 0x83, and its length is put in the 0x84 reply, so a test
            /// sets the record text before connecting.
            /// </summary>
            public byte[] Records = new byte[0];
            /// <summary>
            /// Incremented with Interlocked because every connection runs Serve on its own thread.
            /// </summary>
            public int Served;                   // connections taken
            public volatile bool DeleteClosed;   // the program closed a connection it deleted through

            public FakeHost()
            {
                listener.Start();
                Port = ((IPEndPoint)listener.LocalEndpoint).Port;
                // The accept loop ends when Dispose stops the listener and AcceptTcpClient throws;
                // it and the per-client threads are background threads so they never keep the test
                // process alive.
                new Thread(() => { try { while (true) { TcpClient c = listener.AcceptTcpClient(); new Thread(() => Serve(c)) { IsBackground = true }.Start(); } } catch { } }) { IsBackground = true }.Start();
            }

            /// <summary>
            /// Treats each Read as one command and looks only at its second byte; unknown commands
            /// get no reply.
            /// </summary>
            void Serve(TcpClient c)
            {
                byte[] cmd = new byte[8];
                // Kept per connection: the first 0x81 on a connection is answered, later ones on
                // the same connection are not.
                bool deleted = false;
                Interlocked.Increment(ref Served);
                try
                {
                    NetworkStream s = c.GetStream();
                    // Loops until the client closes its end, when Read returns 0, or the stream
                    // throws.
                    while (s.Read(cmd, 0, 8) > 0)
                    {
                        byte[] r = null;
                        // A muted host still reads each command but never replies, so the client
                        // sees only silence.
                        if (Mute) continue;
                        switch (cmd[1])
                        {
                            // power alarm, host 3, V1, 2 entries: addr xx Th Tl Hh Hl flag
                            case 0x57: r = new byte[] { 0x55, 0xD7, 3, 0, 2, 1, 0, 0x00, 0xFA, 0x02, 0x58, 0x80, 2, 0, 0xFF, 0x9C, 0x01, 0x90, 0x81 }; break;
                            // Bytes 5 and 6 carry Records.Length high byte first; a 300-byte body
                            // gives 0x01 and 0x2C, and the byte casts wrap any length past 65535.
                            case 0x84: r = new byte[] { 0x55, 0x84, 3, 0, 0, (byte)(Records.Length >> 8), (byte)Records.Length, 0, 0, 0, 0 }; break;
                            case 0x83: r = Records; break;
                            case 0x81: if (!deleted) r = new byte[] { 0x55, 0x81, 3, 1, 0, 0, 0, 0 }; deleted = true; break;
                        }
                        if (r != null) s.Write(r, 0, r.Length);
                    }
                    // Reached only when the client closed the connection; each connection that
                    // ends overwrites the flag with whether it saw a delete.
                    DeleteClosed = deleted;
                }
                catch { }
                c.Close();
            }

            /// <summary>
            /// Stopping the listener ends the accept loop; connections already open are left to
            /// their own threads.
            /// </summary>
            public void Dispose() { listener.Stop(); }
        }

        [Fact]
        public void RealTime_LiveValuesArriveThroughMH6401()
        {
            using (FakeHost host = new FakeHost())
            {
                MH6401_RealTime got = null;
                ManualResetEvent done = new ManualResetEvent(false);
                MH6401 mh = new MH6401("127.0.0.1", host.Port, 300);
                mh.RealTimeAvailable += d => { got = d; done.Set(); };
                // Set only around Run and cleared in finally, so a failed wait does not leave it
                // set for later tests.
                MyControl.RunStatus = true;
                try
                {
                    mh.Run();
                    Assert.True(done.WaitOne(5000));
                }
                finally { MyControl.RunStatus = false; }

                // Every value checked below comes from the fake's 0x57 reply.
                Assert.Equal("127.0.0.1", got.IP);
                Assert.True(got.PowerFlag);
                Assert.Equal(new[] { 1, 2 }, got.ClistList.Select(i => i.Address));
                Assert.Equal(new[] { 25.0f, -10.0f }, got.ClistList.Select(i => i.TempValue));
                Assert.Equal(new[] { 60.0f, 40.0f }, got.ClistList.Select(i => i.HumiValue));
                Assert.Equal(new byte[] { 0x80, 0x81 }, got.ClistList.Select(i => i.Flag));
            }
        }

        [Fact]
        public void RealTime_HostThatStopsAnswering_GoesOffline()
        {
            // Mute lets the connection succeed but leaves every command unanswered, so only the
            // silence can trigger the offline event.
            using (FakeHost host = new FakeHost { Mute = true })
            {
                string offline = null;
                ManualResetEvent done = new ManualResetEvent(false);
                MH6401 mh = new MH6401("127.0.0.1", host.Port, 300);
                mh.Master_OffLine += (id, ip, msg) => { offline = ip; done.Set(); };
                MyControl.RunStatus = true;
                try
                {
                    mh.Run();
                    // Allows up to 20 seconds, since going offline depends on the job's own wait
                    // and retry timing.
                    Assert.True(done.WaitOne(20000));
                }
                finally { MyControl.RunStatus = false; }
                Assert.Equal("127.0.0.1", offline);
            }
        }

        [Fact]
        public void Delete_HostRecordsAreDeleted()
        {
            using (FakeHost host = new FakeHost())
                Assert.True(new Host("127.0.0.1", host.Port).Delete());
        }

        [Fact]
        public void AddMasterHost_MalformedIpRefused_NetworkHostAccepted()
        {
            using (FrmAddMasterHost f = new FrmAddMasterHost())
            {
                // Three parts instead of four, so CheckInput returns a message instead of null.
                f.txt_IP.Text = "192.168.1";
                Assert.NotNull(f.CheckInput());
                f.txt_IP.Text = "127.0.0.1";
                f.num_Port.Value = 8001;
                // Called directly with a null sender; with a valid IP and port it closes the
                // dialog with OK and fills MasterHost.
                f.btn_OK_Click(null, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, f.DialogResult);
                Assert.Equal(Module.DeviceModel.HostModel.网络, f.GetHostModel);
                Assert.Equal("127.0.0.1", f.MasterHost.MasterHostIP);
                Assert.Equal(8001, f.MasterHost.Port);
            }
        }

        /// <summary>DB-backed (SQL CE stand-in): download to Temp\*.LG, then FrmDevSel imports the file.</summary>
        [Fact]
        public void Download_RecordsToLgFile_ImportedByFrmDevSel()
        {
            // The second line, the one starting with 250, is expected to end up as alarm data
            // rather than as a record item.
            const string lines = "0 2024-05-01 10:00:00 23.5 55.0 1 1\r\n250 2024-05-01 10:05:00 0 0 1 0\r\n";
            using (FakeHost host = new FakeHost { Records = Encoding.ASCII.GetBytes(lines) })
            {
                MH6401_Record record = null;
                ManualResetEvent done = new ManualResetEvent(false);
                MH6401 mh = new MH6401("127.0.0.1", host.Port, 300);
                // Keeps the last record raised; Complete and ErrorMessage both release the wait,
                // so an error shows as a failed assertion below instead of a 10-second timeout.
                mh.RecordDataAvailable += (r, last) => record = r;
                mh.Complete += (id, ip, msg) => done.Set();
                mh.ErrorMessage += (id, ip, msg) => done.Set();
                mh.Download();
                Assert.True(done.WaitOne(10000));

                MH6401_Item item = Assert.Single(record.RecordList);
                Assert.Equal(1, item.Address);
                Assert.Equal(0, item.Flag);
                Assert.Equal(23.5f, item.TempValue);
                Assert.Equal(new DateTime(2024, 5, 1, 10, 0, 0), item.RecordDate);
                // Takes the newest LG file for the host's IP, since earlier runs can leave older
                // ones in the Temp folder beside the program.
                string file = new DirectoryInfo(Path.Combine(Application.StartupPath, "Temp")).GetFiles("127.0.0.1*.LG")
                    .OrderByDescending(f => f.LastWriteTime).First().FullName;
                // The file must hold exactly the bytes the host sent.
                Assert.Equal(lines, File.ReadAllText(file));
                // a reading of an address with no node, after the node's own line
                File.WriteAllText(file, lines.Insert(lines.IndexOf("250"), "0 2024-05-01 10:01:00 21.0 50.0 1 9\r\n"));

                Program.Param.DataBaseType = 2;
                // A new database file name per run, so no rows are left over from an earlier run.
                Program.Param.ConnectionString = "Data Source=" + Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".sdf");
                // a node as FrmMasterHost inserts it: 无线节点, TransportNumber = the host's address (the records' channel)
                Module.ModuleInfo node = new Module.ModuleInfo { DevName = "一号节点", DevType = Module.DeviceModel.DeviceType.无线节点, TransportNumber = "1", Address = 1 };
                Program.Param.Controls.Add(node.Key, node);
                using (FrmDevSel ds = new FrmDevSel())
                {
                    // Reading Handle creates the window, as showing the form would, without
                    // displaying it.
                    IntPtr handle = ds.Handle;
                    ManualResetEvent saved = new ManualResetEvent(false);
                    ds.StartSaveEvent += () => saved.Set();
                    ListView lv = (ListView)typeof(FrmDevSel).GetField("listView1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ds);
                    // The row holds the file path as text and Tag and is checked, with the four
                    // other columns filled by the test.
                    ListViewItem row = new ListViewItem(file) { Tag = file, Checked = true };
                    row.SubItems.AddRange(new[] { "0", "2", "0", "" });
                    lv.Items.Add(row);
                    typeof(FrmDevSel).GetMethod("tool_Run_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ds, new object[] { null, EventArgs.Empty });
                    DateTime until = DateTime.Now.AddSeconds(10);
                    // WaitOne(50) also serves as the pause between DoEvents calls; the loop gives
                    // up after 10 seconds.
                    while (!saved.WaitOne(50) && DateTime.Now < until)
                        Application.DoEvents();
                    Assert.True(saved.WaitOne(0));
                }
                // The node's own line is saved under the node's key.
                Assert.Contains(FrmMain.SaveDataBuff.ToArray(), h => h.TempValue == 23.5f && h.DateTime == new DateTime(2024, 5, 1, 10, 0, 0) && h.DevKey == node.Key);
                // The inserted line for an address with no node is saved but not under the node's
                // key or name.
                Assert.Contains(FrmMain.SaveDataBuff.ToArray(), h => h.TempValue == 21.0f && h.DevKey != node.Key && h.DevName != node.DevName);
                // The row asked for has the timestamp of the line starting with 250, the one
                // missing from the record items.
                Assert.True(new DataCentre.BLLAlarmData(2, Program.Param.ConnectionString).DataExist(new DateTime(2024, 5, 1, 10, 5, 0), "", "", "1"));
            }
        }

        /// <summary>FrmMasterHost: 上传数据 downloads the checked host alone, each record under its own node; 数据库 (delete) closes its connection.</summary>
        [Fact]
        public void HostForm_DownloadsTheCheckedHost_RecordsUnderTheirOwnNode_DeleteClosesItsConnection()
        {
            // Both lines are addressed to the checked host; the second carries the address with no
            // node, as in the download test.
            const string lines = "0 2024-05-02 10:00:00 23.5 55.0 1 1\r\n0 2024-05-02 10:01:00 21.0 50.0 1 9\r\n";
            using (FakeHost checkedHost = new FakeHost { Records = Encoding.ASCII.GetBytes(lines) })
            using (FakeHost otherHost = new FakeHost())
            {
                Program.Param = new Module.Config { DataBaseType = 2, ConnectionString = "Data Source=" + Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".sdf") };
                // Two hosts on the same IP with different ports; only the first list row is
                // checked below, so only checkedHost may be contacted.
                Program.Param.MasterHost = new List<Module.MasterHostInfo> { new Module.MasterHostInfo { MasterHostIP = "127.0.0.1", Port = checkedHost.Port },
                    new Module.MasterHostInfo { MasterHostIP = "127.0.0.1", Port = otherHost.Port } };
                Module.ModuleInfo node = new Module.ModuleInfo { DevName = "二号节点", DevType = Module.DeviceModel.DeviceType.无线节点, ParentID = "127.0.0.1", Address = 1 };
                Program.Param.Controls.Add(node.Key, node);
                // Cleared so the count below sees only what this download saves.
                FrmMain.SaveDataBuff.Clear();
                using (FrmMasterHost f = new FrmMasterHost())
                {
                    IntPtr handle = f.Handle;
                    ((ListView)typeof(FrmMasterHost).GetField("listView1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).Items[0].Checked = true;
                    typeof(FrmMasterHost).GetMethod("tool_UploadData_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
                    // Waits at most 200 times at 25 ms, about 5 seconds, for both records to be
                    // queued.
                    for (int i = 0; i < 200 && FrmMain.SaveDataBuff.Count < 2; i++) { Application.DoEvents(); Thread.Sleep(25); }
                    Module.HistoryDataInfo[] saved = FrmMain.SaveDataBuff.ToArray();
                    FrmMain.SaveDataBuff.Clear();
                    // No connection at all reached the unchecked host.
                    Assert.Equal(0, otherHost.Served);
                    Assert.Equal(node.Key, saved.Single(h => h.TempValue == 23.5f).DevKey);
                    // The line for the address with no node must not be filed under this node's
                    // name.
                    Assert.NotEqual(node.DevName, saved.Single(h => h.TempValue == 21.0f).DevName);

                    // The argument joins the host's IP, its port and a 0 with colons.
                    typeof(FrmMasterHost).GetMethod("delMasterData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { "127.0.0.1:" + checkedHost.Port + ":0" });
                    // Waits up to one second for the fake to see the connection closed after its
                    // delete.
                    for (int i = 0; i < 40 && !checkedHost.DeleteClosed; i++) Thread.Sleep(25);
                    Assert.True(checkedHost.DeleteClosed);
                }
                Program.Param = new Module.Config();
            }
        }
    }
}
