using System;
using System.IO;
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
        private static object Call(FrmMain f, string name, params object[] args)
        {
            return typeof(FrmMain).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, args);
        }

        private static T Field<T>(FrmMain f, string name)
        {
            return (T)typeof(FrmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
        }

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
                Assert.False(MyControl.Modified);

                Program.Param = new Config();
                Call(f, "OpenFile", file);
                Assert.Equal("冷库", Program.Param.PrjectName);
                Assert.Equal(file, Program.DefaultPath);
                Assert.Equal(2, ((System.Collections.IList)Call(f, "GetControls")).Count);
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
                TcpListener probe = new TcpListener(System.Net.IPAddress.Loopback, 0);
                probe.Start();
                Program.Param.EthPort = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();

                Call(f, "RunStatus");
                Assert.True(MyControl.RunStatus);
                Thread.Sleep(500);
                Assert.True(Field<bool>(f, "m_HistoryData"));
                using (TcpClient c = new TcpClient())
                    c.Connect("127.0.0.1", Program.Param.EthPort);

                Call(f, "StopStatus");
                Assert.False(MyControl.RunStatus);
                Thread.Sleep(500);
                Assert.Throws<SocketException>(() => new TcpClient().Connect("127.0.0.1", Program.Param.EthPort));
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
                Program.Param.NodeInfos.Add(area.ID, area);
                ModuleInfo m = Device("一号", 1);
                m.ClassName = "A1";
                Program.Param.Controls.Add(m.Key, m);

                Call(f, "InitTreeList");
                TreeNode root = Field<TreeView>(f, "treeView1").Nodes[0];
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
                MyControl.Verification = false;
                ModuleInfo m = Device("一号", 1);
                m.ClassName = string.Empty;
                Program.Param.Controls.Add(m.Key, m);
                Call(f, "InitControls");
                Call(f, "InitTreeList");
                TreeView tree = Field<TreeView>(f, "treeView1");
                tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes[0];

                ControlConfig shown = null;
                System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 50 };
                t.Tick += (s, e) =>
                {
                    foreach (Form open in Application.OpenForms)
                        if (open is ControlConfig) { shown = (ControlConfig)open; break; }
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
                Call(f, "listAlarm_ColumnClick", list, new ColumnClickEventArgs(2));
                Assert.Equal("-5", list.Items[0].SubItems[2].Text);
                Call(f, "listAlarm_ColumnClick", list, new ColumnClickEventArgs(2));
                Assert.Equal("60", list.Items[0].SubItems[2].Text);
            }
        }
    }
}
