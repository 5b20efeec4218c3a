/*
 * Exercises the device dialogs end to end: the new-device form, the password prompt, the
 * per-device settings form and the bulk edit grid. Each test builds a fresh Config in
 * Program.Param, adds devices through DevProperty the way the program does, and then checks what
 * OnOK accepts or refuses. OnOK returns null when the input is taken and the message text when it
 * is refused. Modal dialogs opened by MyControl.ShowProperty are driven by a WinForms timer that
 * fills and confirms whichever modal form is on top.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Module;
using Tools;
using Xunit;

namespace EasyMonitor.Tests
{
    /// <summary>
    /// The tests read and replace the static Program.Param, so they share an xUnit collection, and
    /// xUnit never runs tests of one collection in parallel.
    /// </summary>
    [Collection("Program.Param")]
    public class DeviceDialogTests
    {
        /// <summary>
        /// Adds one device through the dialog. It asserts that OnOK accepts the input and that the
        /// dialog made exactly one device, then registers that ModuleInfo under its Key, which OnOK
        /// itself leaves to the caller.
        /// </summary>
        private static ModuleInfo AddDevice(string name, int address)
        {
            using (DevProperty dp = new DevProperty())
            {
                dp.txt_Name.Text = name;
                dp.num_Address.Value = address;
                Assert.Null(dp.OnOK());
                Assert.Equal(1, dp.DevCount);
                Program.Param.Controls.Add(dp.GetModuleInfo.Key, dp.GetModuleInfo);
                return dp.GetModuleInfo;
            }
        }

        [Fact]
        public void AddTwoDevices_ThenEditNameAndLimitsThroughMyControl_AreKept()
        {
            Program.Param = new Config();
            ModuleInfo a = AddDevice("Room", 1);
            AddDevice("Hall", 2);
            // Values come back unordered from the dictionary, so the addresses are sorted before
            // comparing; this also proves the two dialogs did not collide on an address.
            Assert.Equal(new ushort[] { 1, 2 }, Program.Param.Controls.Values.Select(m => m.Address).OrderBy(x => x));

            // With verification on, ShowProperty first asks for the password, and FrmCheckout
            // compares the typed text against Password as hashed by Tools.MD5.MDString.
            MyControl.Verification = true;
            MyControl.Password = Tools.MD5.MDString("1234");
            MyControl mc = new MyControl(a);
            // Answers the modal dialogs that ShowProperty opens: the password prompt, then the device dialog.
            Timer t = new Timer { Interval = 50 };
            // Each tick looks only at the last modal form, so the prompt is answered first and the
            // device dialog on a later tick once the prompt has closed.
            t.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal);
                if (f is FrmCheckout) { ((FrmCheckout)f).txt_Password.Text = "1234"; ((FrmCheckout)f).btn_OK_Click(null, EventArgs.Empty); }
                if (f is ControlConfig)
                {
                    ControlConfig cc = (ControlConfig)f;
                    cc.txt_Name.Text = "Cold room";
                    cc.chk_TempTop.Checked = true;
                    cc.num_TempTop.Value = 8;
                    cc.num_TempBut.Value = 2;
                    // Temperature top 8 above bottom 2 passes the limit check, so OnOK returns
                    // null and writes the values into the device.
                    Assert.Null(cc.OnOK());
                }
            };
            t.Start();
            mc.ShowProperty();
            t.Stop();

            ModuleInfo kept = Program.Param.Controls[a.Key];
            // The edited device must still be the very object in Program.Param.Controls, not a
            // copy held by the control.
            Assert.Same(kept, mc.ModuleInfo);
            Assert.Equal("Cold room", kept.DevName);
            Assert.True(kept.TempTopEn);
            Assert.Equal(8f, kept.TempTopAlarmValue);
            Assert.Equal(2f, kept.TempButAlarmValue);
        }

        [Fact]
        public void Checkout_RefusesEmptyAndWrongPassword_AcceptsRight()
        {
            MyControl.Password = Tools.MD5.MDString("1234");
            using (FrmCheckout f = new FrmCheckout())
            {
                Assert.NotNull(f.CheckPassword());
                f.txt_Password.Text = "4321";
                Assert.NotNull(f.CheckPassword());
                f.txt_Password.Text = "1234";
                f.btn_OK_Click(null, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, f.DialogResult);
            }
        }

        [Fact]
        public void NewDevice_EmptyNameOrTakenAddress_Refused()
        {
            Program.Param = new Config();
            AddDevice("Room", 5);
            using (DevProperty dp = new DevProperty())
            {
                // A name of only a space counts as empty.
                dp.txt_Name.Text = " ";
                Assert.Equal("设备名称不能为空，请输入！", dp.OnOK());
                dp.txt_Name.Text = "Hall";
                dp.num_Address.Value = 4;
                dp.num_DevCount.Value = 2; // 4 and 5: 5 is taken
                // StartsWith, because the refusal goes on to name the address.
                Assert.StartsWith("设备地址已经存在", dp.OnOK());
                dp.txt_IP.Text = "127.0.0.1"; // another endpoint: free
                Assert.Null(dp.OnOK());
                Assert.Equal(2, dp.DevCount);
            }
        }

        [Fact]
        public void ControlConfig_RefusesBadLimitsAndIp_CommReadOnlyWhileRunning()
        {
            ModuleInfo m = new ModuleInfo();
            using (ControlConfig cc = new ControlConfig())
            {
                // The second argument marks monitoring as running, which locks the communication
                // fields.
                cc.LoadInfo(m, true);
                Assert.False(cc.num_Address.Enabled);
                Assert.False(cc.txt_IP.Enabled);
                cc.num_HumiTop.Value = 30;
                cc.num_HumiBut.Value = 30;
                // The top limit must be strictly greater than the bottom, so 30 against 30 is
                // refused.
                Assert.Equal("报警上限必须大于报警下限！", cc.OnOK());
                cc.num_HumiBut.Value = 20;
                cc.txt_IP.Text = "127.0.0.x";
                Assert.Equal("请输入合法的IP地址！", cc.OnOK());
                // A refused OnOK leaves the device untouched: its humidity bottom is still the
                // default 0, not the 20 typed into the form.
                Assert.Equal(0f, m.HumiButAlarmValue);
            }
        }

        [Fact]
        public void DevEdit_RefusesDuplicateAddress_SavesEdits()
        {
            Program.Param = new Config();
            ModuleInfo a = AddDevice("Room", 1);
            AddDevice("Hall", 2);
            using (FrmDevEdit f = new FrmDevEdit())
            {
                // Each grid row carries its ModuleInfo in Tag; column 2 holds the address and
                // column 0 the name.
                DataGridViewRow row = f.dgv_Dev.Rows.Cast<DataGridViewRow>().First(r => r.Tag == a);
                row.Cells[2].Value = "2";
                Assert.StartsWith("设备地址已经存在", f.OnOK());
                // The refused edit left the address at 1.
                Assert.Equal(1, a.Address);
                row.Cells[2].Value = "3";
                row.Cells[0].Value = "Store";
                Assert.Null(f.OnOK());
            }
            // Only the accepted OnOK writes the grid's name and address into the device.
            Assert.Equal("Store", a.DevName);
            Assert.Equal(3, a.Address);
        }
    }
}
