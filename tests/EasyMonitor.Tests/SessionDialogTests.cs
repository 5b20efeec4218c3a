/*
 * Checks the login, user, system-log, address-book, node and alarm-handling dialogs by filling
 * their input controls and calling their accept methods directly, so no dialog is ever shown. Each
 * accept method returns a non-null message when it refuses the input and null when it succeeds.
 * The tests then read the dialog's result properties or query the BLL classes. Each test instance
 * points Program.Param at an empty SQL CE file in its own temporary directory and sets an operator
 * user, whose name ends up in the log and alarm-handling rows.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DataCentre;
using Module;
using Xunit;

namespace EasyMonitor.Tests
{
    /// <summary>The session dialogs through their OK logic and the BLL classes they call. DB-backed tests
    /// use the SQL CE backend (DataBaseType 2) on a new .sdf file each.</summary>
    public class SessionDialogTests : IDisposable
    {
        /// <summary>
        /// One directory per test instance; Dispose deletes it together with the database inside.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "em-session-" + Guid.NewGuid().ToString("N"));

        public SessionDialogTests()
        {
            Directory.CreateDirectory(dir);
            // Only the database fields of Program.Param are changed; the rest of the shared config
            // is kept.
            Program.Param.DataBaseType = 2;
            Program.Param.ConnectionString = "Data Source =" + Path.Combine(dir, "Data.sdf");
            // The operator op is the user recorded by the log and alarm-handling writes below.
            Program.UserInfo = new UserInfo { UserName = "op" };
        }

        public void Dispose() { Directory.Delete(dir, true); }

        // FrmConfig btn_New → FrmAddUser; rights are indexes into its list (FrmConfig's listView1 order)
        private static string AddUser(string name, string pw, string confirm, params int[] rights)
        {
            using (FrmAddUser f = new FrmAddUser())
            {
                f.txt_UserName.Text = name;
                f.txt_Password.Text = pw;
                f.txt_Confirm.Text = confirm;
                foreach (int i in rights) f.lst_Authority.SetItemChecked(i, true);
                return f.AddUser();
            }
        }

        /// <summary>
        /// Returns null on success, which also replaces Program.UserInfo with the logged-in user; a
        /// refused login leaves it unchanged.
        /// </summary>
        private static string Login(string name, string pw)
        {
            using (FrmLogin f = new FrmLogin())
            {
                f.txt_UserName.Text = name;
                f.txt_Password.Text = pw;
                return f.Login();
            }
        }

        [Fact]
        public void AddedUser_LogsInWithItsRights_WrongPasswordRefused_SwitchUser()
        {
            Assert.Null(AddUser("clerk", "pw1", "pw1", 3, 6));     // AlarmView, DataView
            Assert.Null(AddUser("boss", "pw2", "pw2", 9, 13));     // ConfigSys, SoftExit
            // A second clerk is refused, even with a different password and no rights.
            Assert.NotNull(AddUser("clerk", "x", "x"));            // name exists
            using (FrmAddUser f = new FrmAddUser())                // labelled as FrmConfig's listView1
                Assert.Equal("报警数据查看 历史数据查看 退出软件", f.lst_Authority.Items[3] + " " + f.lst_Authority.Items[6] + " " + f.lst_Authority.Items[13]);

            Assert.Null(Login("clerk", "pw1"));
            UserInfo u = Program.UserInfo;
            Assert.Equal("clerk", u.UserName);
            // Only the two checked rights are set; all the others stay false.
            Assert.True(u.AlarmView && u.DataView);
            Assert.False(u.ConfigSys || u.SoftExit || u.EditDev || u.Master);
            // The stored password is its MD5.MDString hash, not the plain text.
            Assert.Equal(Tools.MD5.MDString("pw1"), u.Password);   // what FrmChangePassword compares with

            Assert.NotNull(Login("boss", "pw1"));                   // wrong password
            Assert.NotNull(Login("nobody", "pw1"));                 // unknown user
            // Still the same instance: both failed logins left the clerk logged in.
            Assert.Same(u, Program.UserInfo);

            Assert.Null(Login("boss", "pw2"));                      // switch user (exit check)
            Assert.True(Program.UserInfo.ConfigSys && Program.UserInfo.SoftExit);
            // The boss has only the rights checked for it, so DataView is off.
            Assert.False(Program.UserInfo.DataView);
        }

        [Fact]
        public void AddUser_RefusesEmptyNameAndDifferentPasswords()
        {
            // A name made of a single space counts as empty.
            Assert.NotNull(AddUser(" ", "a", "a"));
            Assert.NotNull(AddUser("clerk", "a", "b"));
        }

        [Fact]
        public void Syslog_ListsTheLinesOfTheChosenDays()
        {
            // One line from three days ago; the default query covers only today, so this line is
            // hidden at first.
            new BLLSyslog(2, Program.Param.ConnectionString).Add(new SysLogInfo { UserName = "op", Operate = "old", OperateDate = DateTime.Now.AddDays(-3) });
            Assert.Null(AddUser("clerk", "pw", "pw"));              // writes "新建用户clerk"

            using (FrmSyslog f = new FrmSyslog())
            {
                f.Query();                                          // today
                Assert.Single(f.lst_Log.Items);
                // SubItems 1 and 2 hold the user and the operation.
                Assert.Equal("op", f.lst_Log.Items[0].SubItems[1].Text);
                Assert.Equal("新建用户clerk", f.lst_Log.Items[0].SubItems[2].Text);

                f.dtp_Start.Value = DateTime.Now.AddDays(-3);
                // With the start moved back three days both lines show, the older one first.
                f.Query();
                Assert.Equal("old", f.lst_Log.Items[0].SubItems[2].Text);
                Assert.Equal(2, f.lst_Log.Items.Count);
            }
        }

        [Fact]
        public void AddressBooks_SmsNumberAndEmail_CheckedAgainstCallersPatterns()
        {
            // Each row holds a pattern, an input it rejects and an input it accepts.
            string[,] cases = {
                { @"^\d{11}|\d{13}", "12345", "13800138000" },                                         // FrmAlarmConfig Btn_AddTel
                { @"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*", "ops.example.com", "ops@example.com" } // Btn_AddEmail
            };
            for (int i = 0; i < 2; i++)
            {
                using (FrmAddressBooks f = new FrmAddressBooks())
                {
                    // The caller sets m_Regex before Accept, which checks txt_Number against it.
                    f.m_Regex = cases[i, 0];
                    f.txt_Number.Text = cases[i, 1];
                    Assert.NotNull(f.Accept());
                    // A refused entry leaves the dialog open, with DialogResult not OK.
                    Assert.NotEqual(DialogResult.OK, f.DialogResult);

                    f.txt_Number.Text = cases[i, 2];
                    f.txt_Name.Text = "Wang";
                    Assert.Null(f.Accept());
                    // On success AddressBook carries the typed number and name.
                    Assert.Equal(cases[i, 2], f.AddressBook.Number);
                    Assert.Equal("Wang", f.AddressBook.Name);
                }
            }
        }

        [Fact]
        public void NodeSet_AddsAndEditsAnAreaNode()
        {
            // A unique number, because Program.Param.NodeInfos is shared and may hold nodes from
            // other tests.
            string number = "N" + Guid.NewGuid().ToString("N");
            NodeInfo node = new NodeInfo();
            using (FrmNodeSet f = new FrmNodeSet())
            {
                f.txt_Number.Text = number;
                Assert.NotNull(f.Accept());                         // no name
                f.txt_Name.Text = "Cold room";
                f.txt_Type.Text = "2-8";
                Assert.Null(f.Accept());
                // FrmConfig btn_NewNode_Click
                node.Number = f.NodeNumber; node.Name = f.NodeName; node.Type = f.Type;
                // The later lookup and removal by number rely on node.ID being that number.
                Program.Param.NodeInfos.Add(node.ID, node);
            }
            try
            {
                using (FrmNodeSet f = new FrmNodeSet())
                {
                    f.txt_Number.Text = number;
                    f.txt_Name.Text = "Again";
                    // Accept refuses a number that is already in Program.Param.NodeInfos.
                    Assert.NotNull(f.Accept());                     // number in use
                }
                using (FrmNodeSet f = new FrmNodeSet())
                {
                    // LoadNode edits the registered instance, so the changes appear on node
                    // itself, and Type keeps its earlier value.
                    f.LoadNode(Program.Param.NodeInfos[number]);    // FrmConfig btn_EditNode → EditNode
                    f.txt_Name.Text = "Cold room 2";
                    f.txt_Drug.Text = "Vaccine";
                    Assert.Null(f.Accept());
                }
                Assert.Equal("Cold room 2", node.Name);
                Assert.Equal("Vaccine", node.Drug);
                Assert.Equal("2-8", node.Type);
            }
            finally { Program.Param.NodeInfos.Remove(number); }
        }

        [Fact]
        public void AlarmHandle_TwoAlarms_MethodStored()
        {
            BLLAlarmData bll = new BLLAlarmData(2, Program.Param.ConnectionString);
            DateTime t = new DateTime(2024, 5, 1, 10, 0, 0);
            // Two alarms a minute apart, each with its own type, value and time.
            bll.Add(new AlarmDataInfo { DevName = "A", DevKey = "A", AlarmType = "温度上限", DataValue = 35.5f, DateTime = t });
            bll.Add(new AlarmDataInfo { DevName = "B", DevKey = "B", AlarmType = "温度下限", DataValue = 1.5f, DateTime = t.AddMinutes(1) });

            using (FrmAlarmHandle f = new FrmAlarmHandle())
            {
                // A method made only of whitespace is refused.
                f.txt_Method.Text = "  ";
                Assert.NotNull(f.Accept());
                f.txt_Method.Text = "开窗通风";
                Assert.Null(f.Accept());
                // FrmMain btn_Handle_Click, for each checked alarm
                Assert.True(bll.AlarmHandle("温度上限", 35.5f, t, Program.UserInfo.UserName, f.Method));
                Assert.True(bll.AlarmHandle("温度下限", 1.5f, t.AddMinutes(1), Program.UserInfo.UserName, f.Method));
            }
            // An empty filter returns every alarm row, and both rows carry the method and the
            // operator.
            var all = bll.GetModelList("");
            Assert.Equal(2, all.Count);
            foreach (AlarmDataInfo a in all)
            {
                Assert.Equal("开窗通风", a.HandlingMethod);
                Assert.Equal("op", a.HandlingUser);
            }
        }
    }
}
