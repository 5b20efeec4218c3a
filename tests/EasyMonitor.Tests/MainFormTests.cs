/*
 * Exercises FrmMain's private project, monitoring and display routines without showing the window,
 * calling them by reflection on a fresh FrmMain for each test. Tests set Program.Param,
 * Program.ErrorDlg and the static MyControl flags themselves before calling, because those
 * routines read them. Devices are built directly as ModuleInfo objects and added to
 * Program.Param.Controls under their Key. Tests that change global state, such as the language,
 * culture or a running service, undo it before returning, since later tests in the collection see
 * it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Module;
using Tools;
using Xunit;

namespace EasyMonitor.Tests
{
    [Collection("Program.Param")]
    public class MainFormTests
    {
        /// <summary>
        /// Invokes a private instance method of FrmMain by name; a wrong name makes GetMethod
        /// return null and the test fails.
        /// </summary>
        private static object Call(FrmMain f, string name, params object[] args)
        {
            return typeof(FrmMain).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, args);
        }

        private static T Field<T>(FrmMain f, string name)
        {
            return (T)typeof(FrmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
        }

        /// <summary>
        /// Builds an RS485 device; the int address is cast to the ushort that ModuleInfo stores.
        /// </summary>
        private static ModuleInfo Device(string name, int address)
        {
            ModuleInfo m = new ModuleInfo();
            m.DevName = name;
            m.Address = (ushort)address;
            m.DevType = DeviceModel.DeviceType.RS485;
            return m;
        }

        [Fact]
        public void Project_SavedAndOpened_KeepsDevicesAndRebuildsTheMap()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".cfg");
            using (FrmMain f = new FrmMain())
            {
                Program.ErrorDlg = new FrmErrorLog();
                Program.Param = new Config();
                Program.Param.PrjectName = "冷库";
                foreach (ModuleInfo m in new[] { Device("一号", 1), Device("二号", 2) })
                    Program.Param.Controls.Add(m.Key, m);
                MyControl.Modified = true;
                Call(f, "SaveFile", file);
                // Saving clears the unsaved-changes flag.
                Assert.False(MyControl.Modified);

                Program.Param = new Config();
                // Opening into a blank Config must restore the project name and both devices and
                // remember the file as the default path.
                Call(f, "OpenFile", file);
                Assert.Equal("冷库", Program.Param.PrjectName);
                Assert.Equal(file, Program.DefaultPath);
                Assert.Equal(2, ((System.Collections.IList)Call(f, "GetControls")).Count);
                // GetConfig gives null for a file that does not exist.
                Assert.Null(Call(f, "GetConfig", Path.Combine(Path.GetTempPath(), "missing.cfg")));
            }
            File.Delete(file);
        }

        [Fact]
        public void RunStatus_StartsTheServicesTheSettingsAsk_AndStopStatusEndsThem()
        {
            using (FrmMain f = new FrmMain())
            {
                Program.ErrorDlg = new FrmErrorLog();
                Program.Param = new Config();
                Program.Param.Scan485 = false;
                Program.Param.EnableEth = true;
                // Binding to port 0 and stopping again yields a port that is free at that moment,
                // for the Ethernet service to listen on.
                TcpListener probe = new TcpListener(System.Net.IPAddress.Loopback, 0);
                probe.Start();
                Program.Param.EthPort = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                IntPtr handle = f.Handle;   // as when shown: the service threads' events go through BeginInvoke

                Call(f, "RunStatus");
                Assert.True(MyControl.RunStatus);
                Thread.Sleep(500);
                // Starting monitoring also turns on history recording; the 500 ms sleep lets the
                // service threads start.
                Assert.True(Field<bool>(f, "m_HistoryData"));
                using (TcpClient c = new TcpClient())
                    c.Connect("127.0.0.1", Program.Param.EthPort);

                Call(f, "StopStatus");
                Assert.False(MyControl.RunStatus);
                Thread.Sleep(500);
                // Once stopped, the listener is closed, so a connect to the same port is refused.
                Assert.Throws<SocketException>(() => new TcpClient().Connect("127.0.0.1", Program.Param.EthPort));
            }
        }

        [Fact]
        public void NewProject_MapWithoutPictureOrSize_FillsItsPane()
        {
            using (FrmMain f = new FrmMain())
            {
                Program.Param = new Config();
                Call(f, "ReadConfig");
                // With no map picture or size set, the map panel takes the full size of the
                // split's first pane.
                Assert.Equal(Field<SplitContainer>(f, "splitContainer1").Panel1.Size, Field<Panel>(f, "panel_Main").Size);
            }
        }

        [Fact]
        public void StopStatus_SwitchesTheControlBoardOff()
        {
            // the control board stand-in on a pty (Mono's SerialPort needs LD_PRELOAD of stubs/devices/ptyserial.c)
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
            string link = Path.Combine(Path.GetTempPath(), "em-board-" + Guid.NewGuid().ToString("N"));
            Process board = Process.Start(new ProcessStartInfo("python3", "-u " + Path.Combine(root, "stubs/devices/loggers.py") + " --identify= --board " + link)
                { UseShellExecute = false, RedirectStandardOutput = true });
            string log = "";
            // Output lines arrive on another thread, so the log is appended under a lock on the
            // process.
            board.OutputDataReceived += (s, e) => { lock (board) log += e.Data + "\n"; };
            board.BeginOutputReadLine();
            try
            {
                for (int i = 0; i < 100 && !log.Contains("pty ready"); i++) Thread.Sleep(50);
                using (FrmMain f = new FrmMain())
                {
                    Program.ErrorDlg = new FrmErrorLog();
                    Program.Param = new Config { UseControlBoard = true, BeepEN = true };
                    Program.Param.CtrlBoardComm.PortName = link;
                    MyControl.RunStatus = true;
                    Call(f, "ControlBoard", true);   // an alarm pass
                    for (int i = 0; i < 40 && !log.Contains("relay A on"); i++) Thread.Sleep(50);
                    Assert.Contains("board: relay A on", log);
                    Call(f, "StopStatus");
                    Thread.Sleep(300);
                    lock (board)
                    {
                        // Only the last relay A and beeper lines count, so earlier on messages do
                        // not matter as long as stopping switched both off.
                        Assert.EndsWith("relay A off", log.Split('\n').Last(l => l.Contains("relay A")));
                        Assert.EndsWith("beeper off", log.Split('\n').Last(l => l.Contains("beeper")));
                    }
                }
            }
            finally
            {
                Process.Start("kill", board.Id.ToString()).WaitForExit();   // TERM: the stand-in ends its socat
                board.WaitForExit();
            }
        }

        [Fact]
        public void EnglishMode_ReloadedWindowTakesEnglishCaptionsAndTable()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".cfg");
            using (FrmMain f = new FrmMain())
            {
                Program.Param = new Config { Language = 1 };
                Call(f, "SaveFile", file);   // 语言 → English saves, then ReLoadFrm makes a new window
            }
            try
            {
                using (FrmMain en = new FrmMain())
                {
                    // The menu and the alarm table's column come up in English once the saved
                    // language is read again.
                    Assert.Equal("System", Field<ToolStripMenuItem>(en, "menu_Sys").Text);
                    Assert.Equal("Alarm Type", Field<ColumnHeader>(en, "columnHeader2").Text);
                    // the alarm switches in FrmMain.MailAndDisplay and FrmMain.SaveAndAlarms match these English texts
                    Assert.Equal("Upper temperature limit", Lauguage.Lan.GetEn("温度上限"));
                }
            }
            finally
            {
                // Puts the language and UI culture back to Chinese so later tests in the
                // collection see the default captions.
                new Lauguage.Lan(0);
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
                Program.Param = new Config();
                File.Delete(file);
            }
        }

        [Fact]
        public void DeviceTree_TellsRootAreaAndDeviceApart()
        {
            using (FrmMain f = new FrmMain())
            {
                Program.Param = new Config();
                NodeInfo area = new NodeInfo();
                area.Number = "A1";
                area.Name = "一区";
                area.ParentID = "$0";
                // A top-level area has ParentID "$0"; a device is placed in it when its ClassName
                // equals the area's Number.
                Program.Param.NodeInfos.Add(area.ID, area);
                ModuleInfo m = Device("一号", 1);
                m.ClassName = "A1";
                Program.Param.Controls.Add(m.Key, m);

                Call(f, "InitTreeList");
                TreeNode root = Field<TreeView>(f, "treeView1").Nodes[0];
                // The area node is the root's second child; its tag has Module 0, the next level
                // 1, and the device level 2, and the device's tag carries its Key as ID.
                TreeNode placed = root.Nodes[1];
                Assert.Equal(0, ((NodeTag)placed.Tag).Module);
                Assert.Equal(1, ((NodeTag)placed.Nodes[0].Tag).Module);
                Assert.Equal(2, ((NodeTag)placed.Nodes[0].Nodes[0].Tag).Module);
                Assert.Equal(m.Key, ((NodeTag)placed.Nodes[0].Nodes[0].Tag).ID);
            }
        }

        [Fact]
        public void TreePropertyMenu_OpensTheSelectedDevicesDialog()
        {
            using (FrmMain f = new FrmMain())
            {
                Program.ErrorDlg = new FrmErrorLog();
                Program.Param = new Config();
                // With verification off, the property menu opens the device dialog directly, with
                // no password prompt.
                MyControl.Verification = false;
                ModuleInfo m = Device("一号", 1);
                m.ClassName = string.Empty;
                Program.Param.Controls.Add(m.Key, m);
                Call(f, "InitControls");
                Call(f, "InitTreeList");
                TreeView tree = Field<TreeView>(f, "treeView1");
                // A device with an empty ClassName sits three levels down, under the root's first
                // branch.
                tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes[0];

                ControlConfig shown = null;
                System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 50 };
                t.Tick += (s, e) =>
                {
                    foreach (Form open in Application.OpenForms)
                        if (open is ControlConfig) { shown = (ControlConfig)open; break; }
                    // Cancel closes the dialog once it is seen, so menu_Property_Click returns and
                    // the test can check which device it was given.
                    if (shown != null) shown.DialogResult = DialogResult.Cancel;
                };
                t.Start();
                Call(f, "menu_Property_Click", null, EventArgs.Empty);
                t.Stop();
                Assert.NotNull(shown);
                Assert.Same(m, shown.GetModuleInfo);
            }
        }

        [Fact]
        public void AlarmList_SortsByClickedColumnBothWays_WithoutALogin()
        {
            using (FrmMain f = new FrmMain())
            {
                Program.Param = new Config();
                Call(f, "InitSystem");
                ListView list = Field<ListView>(f, "listAlarm");
                IntPtr created = list.Handle; // Mono's ListView sorts only once its handle exists
                foreach (string v in new[] { "35.5", "-5", "60" })
                    list.Items.Add(new ListViewItem(new[] { "Logger", "温度上限", v, "" }));
                // The first click on column 2 sorts it ascending, putting -5 first; the second
                // click on the same column reverses the order, putting 60 first.
                Call(f, "listAlarm_ColumnClick", list, new ColumnClickEventArgs(2));
                Assert.Equal("-5", list.Items[0].SubItems[2].Text);
                Call(f, "listAlarm_ColumnClick", list, new ColumnClickEventArgs(2));
                Assert.Equal("60", list.Items[0].SubItems[2].Text);
            }
        }
    }
}
