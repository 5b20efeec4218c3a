/*
 * Drives FrmMain and FrmMasterHost through their private members by reflection to check two
 * master-host jobs: a wireless node under a host taking live readings and going offline with it,
 * and a 433 host's serial port being opened. Both tests replace the static Program.Param and set a
 * fresh Config again at the end, and the shared collection keeps them from running alongside other
 * tests that touch it.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Module;
using Tools;
using Xunit;

namespace EasyMonitor.Tests
{
    /// <summary>
    /// Faults met running the master-host jobs from the program's start.
    /// </summary>
    [Collection("Program.Param")]
    public class MasterHostRunTests
    {
        /// <summary>
        /// Finds the method by name alone among non-public instance methods, so an overloaded name
        /// makes GetMethod throw and a missing one gives a NullReferenceException; the method's own
        /// exceptions arrive wrapped in TargetInvocationException.
        /// </summary>
        private static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        [Fact]
        public void InsertedHostNodes_ShowLiveValues_AndGoOfflineWithTheirHost()
        {
            using (FrmMain f = new FrmMain())
            {
                Program.ErrorDlg = new FrmErrorLog();
                Program.Param = new Config();
                // the node as FrmMasterHost's "insert devices" adds it
                ModuleInfo node = new ModuleInfo { DevName = "未命名2", DevType = DeviceModel.DeviceType.无线节点, ParentID = "127.0.0.1", Address = 2 };
                Program.Param.Controls.Add(node.Key, node);
                Call(f, "InitControls");
                // With this node the only entry in Program.Param.Controls, InitControls builds one
                // control, which is why index 0 is taken as the node's.
                MyControl mc = (MyControl)((IList)Call(f, "GetControls"))[0];

                MH6401_RealTime rt = new MH6401_RealTime { IP = "127.0.0.1" };
                // Both keys match the node: the frame's IP is its ParentID and the item's Address
                // is its Address.
                rt.ClistList.Add(new MH6401_Item { Address = 2, Flag = 0x80, TempValue = -5.2f, HumiValue = 40f });
                Call(f, "OnRealTimeAvailable", rt);
                Assert.Equal(-5.2f, mc.TempValue);

                // Set first, so the false asserted next can only come from OnDataError for the
                // node's host IP.
                mc.IsOnline = true;
                Call(f, "OnDataError", "127.0.0.1");
                Assert.False(mc.IsOnline);
                Program.Param = new Config();
            }
        }

        [Fact]
        public void Refresh433Host_OpensItsSerialPort()
        {
            Program.Param = new Config();
            Program.Param.GetHost433.Add(new Host433Info { Address = 1, HostPort = "/nonexistent/mh433", BaudRate = 9600 });
            // closes any message box, so a refused port name cannot hold the test
            Timer close = new Timer { Interval = 50 };
            close.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal);
                if (box != null) box.DialogResult = DialogResult.OK;
            };
            using (FrmMasterHost f = new FrmMasterHost())
            {
                IntPtr handle = f.Handle;
                ListView hosts = (ListView)typeof(FrmMasterHost).GetField("listView1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                close.Start();
                Call(f, "getMasterInfo", "1:/nonexistent/mh433:0:9600:串口");
                // Polls at most 40 times at 25 ms, about one second, until the first row's status
                // column (SubItems[4]) is filled.
                for (int i = 0; i < 40 && hosts.Items[0].SubItems[4].Text == ""; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(25);
                }
                close.Stop();
                // the port was tried (and is missing), not refused as a bad TCP port number
                Assert.Equal(Lauguage.Lan.GetEn("主机连接失败"), hosts.Items[0].SubItems[4].Text);
            }
            Program.Param = new Config();
        }
    }
}
