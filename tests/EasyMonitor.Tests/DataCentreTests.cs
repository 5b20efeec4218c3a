/*
 * Writes history readings, alarms, system log entries and users through the BLL classes into a
 * fresh SQL CE database, then reads them back with the filter texts the program's forms use. The
 * tests check times, ordering and the stored form of the password. Each test gets its own
 * temporary folder, made in the constructor and removed in Dispose, so no test sees another's
 * rows.
 */
using System;
using System.Data;
using System.IO;
using DataCentre;
using Module;
using Xunit;

namespace EasyMonitor.Tests
{
    /// <summary>DataCentre through the BLL classes on the SQL CE backend (DataBaseType 2), each test
    /// on a new database file that gets its tables from the shipped Schema.sql.</summary>
    [Collection("Program.Param")]
    public class DataCentreTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets a new GUID and its own
        /// folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "em-db-" + Guid.NewGuid().ToString("N"));
        private readonly string conn;
        private static readonly DateTime T0 = new DateTime(2024, 5, 1, 10, 0, 0);

        public DataCentreTests()
        {
            Directory.CreateDirectory(dir);
            conn = "Data Source =" + Path.Combine(dir, "Data.sdf") + ";Password=YOUR_SSCE_PASSWORD";
        }

        /// <summary>
        /// The recursive delete removes the database file together with the folder.
        /// </summary>
        public void Dispose() { Directory.Delete(dir, true); }

        /// <summary>
        /// Time is the reading's time with the seconds forced to 00; for example, T0 plus five
        /// minutes gives "10:05:00". Humidity is fixed at 50.
        /// </summary>
        private static HistoryDataInfo Reading(string key, string addr, float temp, DateTime t)
        {
            return new HistoryDataInfo { DevName = "Dev " + key, DevKey = key, Address = addr, DevType = "RS485", TempValue = temp, HumiValue = 50f, DateTime = t, Time = t.ToString("HH:mm:00") };
        }

        [Fact]
        public void History_TwoDevices_ReadBackByDeviceAndTimeRange()
        {
            BLLHistoryData bll = new BLLHistoryData(2, conn);
            bll.Add(Reading("A", "1", 21.5f, T0));
            bll.Add(Reading("B", "2", 5.5f, T0.AddMinutes(5)));
            bll.Add(Reading("A", "1", 22.5f, T0.AddMinutes(10)));

            // FrmHistroyData: device key and cast('…' as datetime) range
            var a = bll.GetModelList("DevKey='A' and DateTime between cast('2024-05-01 10:00:00' as datetime) and cast('2024-05-01 10:05:00' as datetime) ");
            // Only A's 10:00 reading falls in the 10:00 to 10:05 range; A's other reading is at
            // 10:10, and B is excluded by its key.
            Assert.Single(a);
            Assert.Equal(21.5f, a[0].TempValue);
            Assert.Equal(T0, a[0].DateTime);
            // FrmEquipChart: quoted-string BETWEEN on [DateTime]
            DataSet ds = bll.GetList(" [DateTime] BETWEEN '2024-05-01 10:01:00' AND '2024-05-01 10:10:00' ");
            // The 10:01 start leaves out A's 10:00 reading, so B at 10:05 and A at 10:10 remain,
            // expected in that order.
            Assert.Equal(new[] { "B", "A" }, new[] { ds.Tables[0].Rows[0]["DevKey"], ds.Tables[0].Rows[1]["DevKey"] });
            // datediff(s,…) against dt.ToString() in the current culture
            Assert.True(bll.DataExist(T0.AddMinutes(5), "2", "RS485"));
            // Same time and type, but address 1 has readings only at 10:00 and 10:10, so nothing
            // matches.
            Assert.False(bll.DataExist(T0.AddMinutes(5), "1", "RS485"));
        }

        [Fact]
        public void Alarm_SavedHandledAndReadBack()
        {
            BLLAlarmData bll = new BLLAlarmData(2, conn);
            bll.Add(new AlarmDataInfo { DevName = "Dev A", DevKey = "A", AlarmType = "温度上限", DataValue = 35.7f, DateTime = T0, DevType = "RS485", DevAddress = "1" });

            // FrmMain.MenuHandlers passes the time parsed back from the list's display text
            Assert.True(bll.AlarmHandle("温度上限", 35.7f, Convert.ToDateTime(T0.ToString()), "admin", "开窗通风"));

            // Assert.Single both checks that there is exactly one row and returns it.
            AlarmDataInfo got = Assert.Single(bll.GetModelList(""));
            Assert.Equal("开窗通风", got.HandlingMethod);
            Assert.Equal("admin", got.HandlingUser);
            Assert.Equal(T0, got.DateTime);
        }

        [Fact]
        public void Syslog_WrittenAndListedInTimeOrder()
        {
            BLLSyslog bll = new BLLSyslog(2, conn);
            bll.Add(new SysLogInfo { UserName = "admin", Operate = "退出", OperateDate = T0.AddHours(1) });
            bll.Add(new SysLogInfo { UserName = "admin", Operate = "登录", OperateDate = T0 });

            var logs = bll.GetModelList("m_username='admin'");
            // The logout entry was added first but is dated an hour later, so the expected order
            // shows that the list is sorted by date rather than by insertion.
            Assert.Equal(new[] { "登录", "退出" }, new[] { logs[0].Operate, logs[1].Operate });
            Assert.Equal(T0, logs[0].OperateDate);
        }

        [Fact]
        public void User_AddedThenLogsInWithItsAuthority()
        {
            BLLUserLogin bll = new BLLUserLogin(2, conn);
            bll.Add(new UserInfo { UserName = "op", Password = "1234", Authority = "100000010000000000" });

            Assert.True(bll.Exists("op"));
            Assert.Equal("100000010000000000", bll.Login(new UserInfo { UserName = "op", Password = "1234" }));
            // stored password is the MD5 hex, not the plain text
            Assert.Equal(Tools.MD5.MDString("1234"), bll.GetModelList("username='op'")[0].Password);
        }

        [Fact]
        public void User_WrongPassword_LoginGivesEmpty()
        {
            BLLUserLogin bll = new BLLUserLogin(2, conn);
            bll.Add(new UserInfo { UserName = "op", Password = "1234", Authority = "100000010000000000" });

            // A wrong password yields an empty authority string rather than null or an exception.
            Assert.Equal(string.Empty, bll.Login(new UserInfo { UserName = "op", Password = "4321" }));
        }
    }
}
