/*
 * Manages instrument rows in the RealTimeData table and the readings stored with them. New
 * instruments are inserted and deleted with parameterised SQL on short-lived connections. Reading
 * updates and timeout marking go through stored procedures in DataProvider. GetRealTimeData fills
 * a single RealTimeData record from the first row of a procedure, with defaults for NULL channel
 * values. GetHistoryData sends six optional filters to a procedure as nulls or values. Failures
 * come back as false or null.
 */
using System;
using System.Data;
using Models;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace DataCentre
{
    /// <summary>
    /// As a MarshalByRefObject, remoting callers reach this object through a proxy.
    /// </summary>
    [Serializable] //必须有序列化标记
    public class dalEquiptment : MarshalByRefObject //必须有这个继承
    {
        /// <summary>
        /// Built on the first read of Instance and reused after that.
        /// </summary>
        private static dalEquiptment m_Instance = null;
        public static dalEquiptment Instance //至少从逻辑上（业务逻辑上）保证只有一个实例
        {
            get
            {
                if (m_Instance == null)
                    m_Instance = new dalEquiptment(); //先构建一个，保证此实例提供功能是完整的
                return m_Instance;
            }
        }

        /// <summary>
        /// null becomes '', so a null id or name is stored or matched as an empty string.
        /// </summary>
        private static SqlParameter Param(string name, object value)
        {
            return new SqlParameter(name, value ?? string.Empty);
        }

        /// <summary>
        /// A fresh connection per statement, closed in finally whether or not the statement throws.
        /// </summary>
        private static int ExecParamNoQuery(string strSQL, params SqlParameter[] parameters)
        {
            SqlConnection conn = DataProvider.Instance.CreateSQLConnection();
            try
            {
                if (conn.State != ConnectionState.Open)
                    conn.Open();
                using (SqlCommand cmd = new SqlCommand(strSQL, conn))
                {
                    cmd.Parameters.AddRange(parameters);
                    return cmd.ExecuteNonQuery();
                }
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        public bool IsEquiptExist(string equiptID)  //仪器管理---检验该仪器是否已存在---是否已被添加
        {
            try
            {
                // Any non-null result counts as existing. An error also returns false, so it looks
                // the same as an unknown instrument.
                object o = DataProvider.Instance.ExecProcScalar("GetEquiptID", equiptID);
                if (o == null)
                    return false;
                else
                    return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool AddNewEquipt(Equiptment equiptment) //仪器管理---录入新仪器
        {
            try
            {
                // Only the id and name are written; every other column takes whatever the table
                // supplies.
                string strSQL = "INSERT INTO RealTimeData(REquiptID,REquiptName) VALUES(@EquiptID,@EquiptName)";
                int row = ExecParamNoQuery(strSQL, Param("@EquiptID", equiptment.EquiptID), Param("@EquiptName", equiptment.EquiptName));
                if (row > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool UpdateHTData(CollectedData rtHTData)  //数据接收---更新有效仪器温度信息
        {
            try
            {
                // The whole CollectedData object is a single argument; DataProvider maps it to the
                // procedure's inputs.
                Boolean b = DataProvider.Instance.ExecProcNoQuery("UpdateHTData", rtHTData);
                if (b)
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool UpdateTimeoutStatus(ushort timeout)  //数据接收---判定是否有超时
        {
            try
            {
                // timeout goes to SetTimeOutStatus unchanged; the result is the provider's success
                // flag.
                bool b = DataProvider.Instance.ExecProcNoQuery("SetTimeOutStatus", timeout);
                if (b)
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public IList<RealTimeData> GetRealTimeData(string equiptID, string  password) //获取实时数据
        {
            SqlConnection conn = DataProvider.Instance.CreateSQLConnection();
            SqlCommand cmd=null;
            SqlDataReader reader=null;
            try
            {
                IList<RealTimeData> RTList = new List<RealTimeData>();
                RealTimeData record = new RealTimeData();
                cmd = new SqlCommand("GetRealTimeData", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                // The id and password are typed VarChar parameters of the GetRealTimeData
                // procedure.
                SqlParameter equiptmentID = cmd.Parameters.Add("@EquiptID", SqlDbType.VarChar);
                SqlParameter mPassword = cmd.Parameters.Add("@Password", SqlDbType.VarChar);
                equiptmentID.Value = equiptID;
                mPassword.Value = password;
                reader = cmd.ExecuteReader();
                if (reader.HasRows)
                {
                    // Only the first row is read, so the returned list holds at most one record.
                    reader.Read();
                    record.EquiptID = reader["REquiptID"].ToString();
                    record.EquiptName = reader["REquiptName"].ToString();
                    // RAvailable and RReadTime have no DBNull check. A NULL in either throws, and
                    // the catch returns null.
                    record.Availale = Convert.ToByte(reader["RAvailable"]);
                    record.ReadTime = Convert.ToDateTime(reader["RReadTime"]);
                    // A NULL channel reads as 0. Further down, a NULL status becomes 1, a NULL
                    // user id 0 and a NULL password "".
                    if (!(reader["RCH1"] is DBNull)) record.CH1 = Convert.ToSingle(reader["RCH1"]);
                    else record.CH1 = 0;
                    if (!(reader["RCH2"] is DBNull)) record.CH2 = Convert.ToSingle(reader["RCH2"]);
                    else record.CH2 = 0;
                    if (!(reader["RCH3"] is DBNull)) record.CH3 = Convert.ToSingle(reader["RCH3"]);
                    else record.CH3 = 0;
                    if (!(reader["RCH4"] is DBNull)) record.CH4 = Convert.ToSingle(reader["RCH4"]);
                    else record.CH4 = 0;
                    if (!(reader["RCH5"] is DBNull)) record.CH5 = Convert.ToSingle(reader["RCH5"]);
                    else record.CH5 = 0;
                    if (!(reader["RCH6"] is DBNull)) record.CH6 = Convert.ToSingle(reader["RCH6"]);
                    else record.CH6 = 0;
                    if (!(reader["RCH7"] is DBNull)) record.CH7 = Convert.ToSingle(reader["RCH7"]);
                    else record.CH7 = 0;
                    if (!(reader["RCH8"] is DBNull)) record.CH8 = Convert.ToSingle(reader["RCH8"]);
                    else record.CH8 = 0;
                    if (!(reader["RStatus"] is DBNull)) record.Status = Convert.ToInt16(reader["RStatus"]);
                    else record.Status = 1;
                    if (!(reader["CUserID"] is DBNull)) record.UserID = Convert.ToInt64(reader["CUserID"]);
                    else record.UserID = 0;
                    if (!(reader["CPwd"] is DBNull)) record.Password = reader["CPwd"].ToString();
                    else record.Password = "";
                    RTList.Add(record);
                    return RTList;
                }
                else
                    return null;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                // The reader may be null if the failure came before ExecuteReader ran.
                if (reader != null) reader.Close();
                cmd.Dispose();
                conn.Close();
                conn.Dispose();
            }
        }

        public System.Data.DataTable GetHistoryData(string equiptID, string equiptName, string startReadTime, string  //查询历史数据，不自动关闭DataTable
                                           endReadTime, string status,string userID)
        {
            try
            {
                // Six positional arguments for GetHistoryData, in the order the procedure expects.
                object[] para = new object[6];
                if (equiptID != string.Empty) para[0] = equiptID;
                else para[0] = null;
                if (equiptName != "") para[1] = equiptName;
                else para[1] = null;
                // The time range is sent only when both ends are given. A start time with an empty
                // end time sends null for both, so no time filter applies.
                if (startReadTime != string.Empty && endReadTime != string.Empty)
                {
                    para[2] = startReadTime;
                    para[3] = endReadTime;
                }
                else
                {
                    para[2] = null;
                    para[3] = null;
                }
                if (status != string.Empty) para[4] = status;
                else para[4] = null;
                if (userID != string.Empty) para[5] = userID;
                else para[5] = null;
                // The table is returned to the caller directly.
                System.Data.DataTable data = DataProvider.Instance.GetDataTable("GetHistoryData", para);
                return data;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public bool Delete(string equiptID)    //删除数据
        {
            try
            {
                string strSQL = "DELETE FROM RealTimeData WHERE REquiptID=@EquiptID";
                // Returns true only when at least one row with that id was removed.
                int row = ExecParamNoQuery(strSQL, Param("@EquiptID", equiptID));
                if (row > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception)
            { return false; }
        }
    }
}
