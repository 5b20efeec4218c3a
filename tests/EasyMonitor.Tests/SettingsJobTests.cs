/*
 * Drives the settings, password, alarm-level and travel-track forms on a fresh SQL CE file,
 * calling their private click handlers through reflection. Handlers that respond with message
 * boxes are run under Answering, whose timer closes each box and records its text, so a test can
 * count refusals. The constructor replaces Program.Param and sets an administrator user with
 * master and SMS rights. The class shares the xUnit collection with the other tests that replace
 * this static state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataCentre;
using Module;
using Xunit;

namespace EasyMonitor.Tests
{
    /// <summary>System settings, password change, alarm settings and the travel
    /// track, through the program's own forms on a SQL CE file.</summary>
    [Collection("Program.Param")]
    public class SettingsJobTests : IDisposable
    {
        /// <summary>
        /// A new file for each test; DBPath also points at it.
        /// </summary>
        readonly string db = Path.Combine(Path.GetTempPath(), "em-set-" + Guid.NewGuid().ToString("N") + ".sdf");

        public SettingsJobTests()
        {
            Program.Param = new Config { DataBaseType = 2, ConnectionString = "Data Source=" + db, DBPath = db };
            Program.UserInfo = new UserInfo { UserName = "admin", Master = true, SmsSeting = true };
        }

        public void Dispose() { File.Delete(db); }

        static T F<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>
        /// Invokes a private event handler with a null sender and empty arguments.
        /// </summary>
        static void Call(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        /// <summary>Runs the handler, answering each message box it shows with its default button; gives the boxes' texts.</summary>
        static List<string> Answering(Action run)
        {
            List<string> shown = new List<string>();
            Timer t = new Timer { Interval = 50 };
            // Every 50 ms the top modal MessageBoxForm is closed. Its recorded text is that of the
            // first child control with more than three characters, falling back to the box caption
            // when there is none.
            t.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.GetType().Name == "MessageBoxForm");
                if (box != null) { shown.Add(box.Controls.Cast<Control>().Select(c => c.Text).FirstOrDefault(x => x.Length > 3) ?? box.Text); box.Close(); }
            };
            t.Start();
            try { run(); } finally { t.Stop(); }
            // The number of entries tells how many boxes the handler showed.
            return shown;
        }

        [Fact]
        public void Settings_OpenOnTheFirstPage_OkWritesIntervalPortsAndMailAccount_MailFieldsRequired()
        {
            using (FrmConfig frm = new FrmConfig())
            {
                frm.Show();
                // The form opens on panel P1, with the other pages hidden.
                Assert.True(F<Panel>(frm, "P1").Visible);
                Assert.All(new[] { "P2", "P3", "P4", "P5", "P10", "P11" }, p => Assert.False(F<Panel>(frm, p).Visible));

                F<NumericUpDown>(frm, "num_Freq").Value = 60;
                F<NumericUpDown>(frm, "num_WebPort").Value = 8099;
                // Unchecking the default account makes the mail fields required. With an empty
                // SMTP server, OK shows one box and saves nothing, so CollectFrequency does not
                // become 60.
                F<CheckBox>(frm, "chk_DefaultAccount").Checked = false;
                F<TextBox>(frm, "txt_smtp").Text = "";
                Assert.Single(Answering(() => Call(frm, "btn_OK_Click")));     // no mail server: refused
                Assert.NotEqual(60, Program.Param.CollectFrequency);

                F<TextBox>(frm, "txt_smtp").Text = "127.0.0.1";
                F<TextBox>(frm, "txt_email").Text = "monitor";
                F<TextBox>(frm, "txtmailaddress").Text = "monitor@example.com";
                F<TextBox>(frm, "txt_mailpassword").Text = "secret";
                // With all four mail fields filled, OK saves. The values are checked on
                // Program.Param after the form is disposed.
                Answering(() => Call(frm, "btn_OK_Click"));
            }
            Assert.Equal(60, Program.Param.CollectFrequency);
            Assert.Equal(8099, Program.Param.WebPort);
            Assert.Equal("127.0.0.1", Program.Param.Smtp);
            Assert.False(Program.Param.DefaultAccount);
            // The database type set by the constructor is left untouched.
            Assert.Equal(2, Program.Param.DataBaseType);
        }

        [Fact]
        public void ChangePassword_OldPasswordMustMatch_NewOneThenLogsIn()
        {
            // On a new file admin logs in with the password admin, which sets the Program.UserInfo
            // that the dialog below compares against.
            using (FrmLogin login = new FrmLogin()) { login.txt_UserName.Text = "admin"; login.txt_Password.Text = "admin"; Assert.Null(login.Login()); }
            using (FrmChangePassword frm = new FrmChangePassword())
            {
                // A wrong old password keeps the dialog from closing with OK.
                F<TextBox>(frm, "txt_OldPassword").Text = "wrong";
                F<TextBox>(frm, "txt_NewPassword").Text = "new1";
                F<TextBox>(frm, "txt_ComformPassword").Text = "new1";
                Answering(() => Call(frm, "btn_OK_Click"));
                Assert.NotEqual(DialogResult.OK, frm.DialogResult);

                F<TextBox>(frm, "txt_OldPassword").Text = "admin";
                Answering(() => Call(frm, "btn_OK_Click"));
                Assert.Equal(DialogResult.OK, frm.DialogResult);
            }
            // After the change the old password is refused and the new one accepted.
            using (FrmLogin login = new FrmLogin()) { login.txt_UserName.Text = "admin"; login.txt_Password.Text = "admin"; Assert.NotNull(login.Login()); }
            using (FrmLogin login = new FrmLogin()) { login.txt_UserName.Text = "admin"; login.txt_Password.Text = "new1"; Assert.Null(login.Login()); }
        }

        [Fact]
        public void AlarmSettings_LevelAddedIsListedOnReopen_EmptyNameRefused()
        {
            using (FrmAlarmConfig frm = new FrmAlarmConfig())
            {
                // Adding a level with no name shows one box and adds nothing.
                Assert.Single(Answering(() => Call(frm, "btn_AddAlarmLevel_Click")));   // no name
                F<TextBox>(frm, "txt_AlarmLevelName").Text = "L1";
                F<NumericUpDown>(frm, "num_TempLevelValue").Value = 8;
                F<NumericUpDown>(frm, "num_HumiLevelValue").Value = 80;
                Call(frm, "btn_AddAlarmLevel_Click");
                // Btn_OK_Click saves the level list. The reopened form shows exactly one level,
                // with its name, temperature and humidity in that order.
                Call(frm, "Btn_OK_Click");
            }
            using (FrmAlarmConfig frm = new FrmAlarmConfig())
            {
                ListViewItem level = F<ListView>(frm, "lsAlarmLevel").Items.Cast<ListViewItem>().Single();
                Assert.Equal(new[] { "L1", "8", "80" }, level.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
            }
        }

        [Fact]
        public void TravelTrack_ListsTheLastSevenDaysOfTheVehicleWithPositions()
        {
            BLLHistoryData history = new BLLHistoryData(2, Program.Param.ConnectionString);
            // For each car, h from 0 to 39 lies one day back (plus h minutes) and h from 40 to 47
            // lies nine days back, so 40 readings fall within the last seven days.
            for (int h = 0; h < 48; h++)
                foreach (string key in new[] { "CAR-1", "CAR-2" })
                    history.Add(new HistoryDataInfo { DevName = key, DevLocation = "", DevKey = key, TempValue = 5, HumiValue = 50, TempAlarmRange = "", HumiAlarmRange = "",
                        DateTime = DateTime.Now.AddDays(h < 40 ? -1 : -9).AddMinutes(h), DevType = "DC_02", Address = "1", TempUnit = "C", ParentID = "", ItemKey = key + h,
                        Longitude = (113.9 + h / 1000.0).ToString("0.000"), Latitude = "22.5" });
            int rows = 0; string lon = null;
            // A fresh error log; an empty txt_Point afterwards shows that loading the track logged
            // no error.
            Program.ErrorDlg = new FrmErrorLog();
            using (FrmTravelingTrack frm = new FrmTravelingTrack())
            {
                Timer t = new Timer { Interval = 100 };
                // The list is read once the form is modal, and the form is then closed so that
                // ShowHistroyData returns.
                t.Tick += (s, e) => { if (!frm.Modal) return; t.Stop(); ListView list = F<ListView>(frm, "listView1"); rows = list.Items.Count; lon = list.Items[0].SubItems[2].Text; frm.Close(); };
                t.Start();
                frm.ShowHistroyData("CAR-1", DeviceModel.DeviceType.DC_02);
            }
            Assert.Equal("", F<TextBox>(Program.ErrorDlg, "txt_Point").Text);
            Assert.Equal(40, rows);
            // Column 2 of the first row holds a longitude.
            Assert.StartsWith("113.9", lon);
        }
    }
}
