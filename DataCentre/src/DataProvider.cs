/*
 * Provides ADO.NET helpers for one SQL Server catalog. Each call builds a fresh, already opened
 * connection through CreateSQLConnection, runs a statement or stored procedure, and closes and
 * disposes that connection before returning. The server comes from DBPath, with a fixed fallback
 * host when it is empty. The stored-procedure overloads map positional params arrays onto fixed
 * parameter names and turn null entries into DBNull. The table readers and ExecProcNoQuery return
 * null or false on an exception, while ExecNoQuery and the scalar methods let it reach the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace DataCentre
{
    [Serializable]
    public class DataProvider : MarshalByRefObject
    {
        /// <summary>
        /// Server name used by CreateSQLConnection. An empty value is replaced there by the
        /// fallback host, which is written back here, so DBPath reads non-empty after the first
        /// connection.
        /// </summary>
        private string m_DBPath = "";
        public DataProvider()
        {
        }

        /// <summary>
        /// Created on the first read of Instance. The public constructor still allows separate
        /// objects, each with its own DBPath.
        /// </summary>
        private static DataProvider m_Instance = null;

        public static DataProvider Instance
        {
            get 
            {
                if (m_Instance == null)
                {
                    m_Instance = new DataProvider();
                }
                return m_Instance;
            }

        }

        public string DBPath
        {
            get
            {
                return m_DBPath;
            }
            set
            {
                m_DBPath = value;
            }
        }

        #region Base methods
        /// <summary>
        /// 根据指定的SQL语句检索数据表,返回一个数据表
        /// </summary>
        /// <returns></returns>
        public DataTable GetDataTable(string strSQL, string tableName)
        {
            // CreateSQLConnection returns an open connection. A bad statement, a bad table name or
            // a connection failure ends in the catch and returns null rather than an empty table.
            try
            {
                SqlConnection Conn = CreateSQLConnection();
                SqlDataAdapter dataAdapter = new SqlDataAdapter(strSQL, Conn);
                DataTable dataTable = new DataTable(tableName);
                // Fill leaves an already opened connection open, hence the explicit Close and
                // Dispose that follow.
                dataAdapter.Fill(dataTable);
                Conn.Close();
                Conn.Dispose();
                return dataTable;
            }
            catch
            {
                return null;
            }
        }
        
        /// <summary>
        /// 调用存储过程返回设备数据表
        /// </summary>
        /// <param name="procName">存储过程名称</param>
        /// <param name="lstField">查询条件数组</param>
        /// <returns>存储过程返回DataTable的值</returns>
        public DataTable GetDataTable(string procName,params object[] lstField)
        {
            try
            {
                
                // Goes through the shared Instance, not this object. On a provider built with new,
                // this method therefore connects with Instance's DBPath and not its own.
                SqlConnection SqlConn = Instance.CreateSQLConnection();

                SqlCommand cmd = new SqlCommand(procName, SqlConn);
                cmd.CommandType = CommandType.StoredProcedure;

                // All six parameters are always sent in this order, so lstField needs at least six
                // entries. A shorter array throws on indexing and the method returns null.
                SqlParameter param0 = cmd.Parameters.Add("@EquiptID", SqlDbType.VarChar);
                SqlParameter param1 = cmd.Parameters.Add("@EquiptName", SqlDbType.NVarChar);
                SqlParameter param2 = cmd.Parameters.Add("@StartReadTime", SqlDbType.NVarChar);
                SqlParameter param3 = cmd.Parameters.Add("@EndReadTime", SqlDbType.NVarChar);
                SqlParameter param4 = cmd.Parameters.Add("@Status", SqlDbType.SmallInt);
                SqlParameter param5 = cmd.Parameters.Add("@UserID", SqlDbType.BigInt);

                if (lstField[0] != null)
                {
                    param0.Value = lstField[0].ToString();
                }
                else
                {
                    param0.Value = System.DBNull.Value;
                }
                if (lstField[1] != null)
                {
                    param1.Value = lstField[1].ToString();
                }
                else
                {
                    param1.Value = System.DBNull.Value;
                }
                // The date range is applied only when both ends are given; if either is null, both
                // become DBNull. Each date is reduced to a short date string in the current
                // culture, so the time of day is dropped.
                if (lstField[2] != null && lstField[3] != null)
                {
                    param2.Value = Convert.ToDateTime(lstField[2]).ToShortDateString();
                    param3.Value = Convert.ToDateTime(lstField[3]).ToShortDateString();
                }
                else
                {
                    param2.Value = System.DBNull.Value;
                    param3.Value = System.DBNull.Value;
                }
                if (lstField[4] != null)
                {
                    // Converted to a 64-bit integer for a SmallInt parameter. A value outside
                    // -32768..32767 fails at execution, and the caller gets null.
                    param4.Value = Convert.ToInt64(lstField[4]);
                }
                else
                {
                    param4.Value = System.DBNull.Value;
                }
                if (lstField[5] != null)
                {
                    // Sent as text to a BigInt parameter and converted by the provider at
                    // execution. Non-numeric text fails there and yields null.
                    param5.Value = lstField[5].ToString();
                }
                else
                {
                    param5.Value = System.DBNull.Value;
                }
                
                SqlDataAdapter sda1 = new SqlDataAdapter(cmd);
                DataTable dtTemp = new DataTable();
                sda1.Fill(dtTemp);

                SqlConn.Close();
                SqlConn.Dispose();

                return dtTemp;
                
            }
            catch (Exception ex)
            {
                
                return null;
            }
        }
        /// <summary>
        /// Runs a stored procedure with no parameters, with the same connection handling and
        /// null-on-failure result as the overloads above.
        /// </summary>
        public DataTable GetDataTable(string procName)
        {
            try
            {

                SqlConnection SqlConn = Instance.CreateSQLConnection();

                SqlCommand cmd = new SqlCommand(procName, SqlConn);
                cmd.CommandType = CommandType.StoredProcedure;


                SqlDataAdapter sda1 = new SqlDataAdapter(cmd);
                DataTable dtTemp = new DataTable();
                sda1.Fill(dtTemp);

                SqlConn.Close();
                SqlConn.Dispose();

                return dtTemp;

            }
            catch (Exception ex)
            {

                return null;
            }
        }

        /// <summary>
        /// 调用存储过程返回客户信息表
        /// </summary>
        /// <param name="procName"></param>
        /// <param name="lstClient"></param>
        /// <returns></returns>
        public DataTable GetClientDataTable(string procName, params object[] lstClient)
        {
            try
            {
                // Uses the shared Instance's connection settings, like the overload above.
                SqlConnection SqlConn = Instance.CreateSQLConnection();

                SqlCommand cmd = new SqlCommand(procName, SqlConn);
                cmd.CommandType = CommandType.StoredProcedure;

                // Seven parameters are bound in this order, so lstClient needs at least seven
                // entries, or the method returns null.
                SqlParameter param0 = cmd.Parameters.Add("@UserID", SqlDbType.BigInt);
                SqlParameter param1 = cmd.Parameters.Add("@UserName", SqlDbType.NVarChar);
                SqlParameter param2 = cmd.Parameters.Add("@Company", SqlDbType.NVarChar);
                SqlParameter param3 = cmd.Parameters.Add("@Province", SqlDbType.NVarChar);
                SqlParameter param4 = cmd.Parameters.Add("@City", SqlDbType.NVarChar);
                SqlParameter param5 = cmd.Parameters.Add("@County", SqlDbType.NVarChar);
                SqlParameter param6 = cmd.Parameters.Add("@Address", SqlDbType.NVarChar);

                if (lstClient[0] != null)
                {
                    // A non-numeric UserID throws during Convert.ToInt64 and the method returns
                    // null.
                    param0.Value = Convert.ToInt64(lstClient[0]);
                }
                else
                {
                    param0.Value = System.DBNull.Value;
                }
                if (lstClient[1] != null)
                {
                    param1.Value = lstClient[1].ToString();
                }
                else
                {
                    param1.Value = System.DBNull.Value;
                }
                if (lstClient[2] != null)
                {
                    param2.Value = lstClient[2].ToString();
                }
                else
                {
                    param2.Value = System.DBNull.Value;
                }
                if (lstClient[3] != null)
                {
                    // Province is passed as the object itself, without ToString, unlike the other
                    // text fields.
                    param3.Value = lstClient[3];
                }
                else
                {
                    param3.Value = System.DBNull.Value;
                }
                if (lstClient[4] != null)
                {
                    param4.Value = lstClient[4].ToString();
                }
                else
                {
                    param4.Value = System.DBNull.Value;
                }
                if (lstClient[5] != null)
                {
                    param5.Value = lstClient[5].ToString();
                }
                else
                {
                    param5.Value = System.DBNull.Value;
                }
                if (lstClient[6] != null)
                {
                    param6.Value = lstClient[6].ToString();
                }
                else
                {
                    param6.Value = System.DBNull.Value;
                }

                SqlDataAdapter sda1 = new SqlDataAdapter(cmd);
                DataTable dtTemp = new DataTable();
                sda1.Fill(dtTemp);

                SqlConn.Close();
                SqlConn.Dispose();

                return dtTemp;
            }
            catch (Exception ex)
            {

                return null;
            }
        }

        /// <summary>
        /// 调用无返回值的SQL语句,返回执行该sql后受影响行数
        /// </summary>
        /// <param name="strSQL">Sql语句</param>
        /// <returns>数据库受影响行数</returns>
        public int ExecNoQuery(string strSQL)
        {
            // No try here: connection or SQL errors propagate to the caller. The count is the rows
            // affected by INSERT, UPDATE or DELETE, and -1 for other statements.
            SqlConnection SqlConn = CreateSQLConnection();

            SqlCommand cmd = new SqlCommand(strSQL, SqlConn);

            int n = cmd.ExecuteNonQuery();

            SqlConn.Close();
            SqlConn.Dispose();

            return n;
        }

        /// <summary>
        /// 调用无返回值的存储过程
        /// </summary>
        /// <param name="procName">存储过程名称</param>
        /// <param name="rtData">采集数据</param>
        /// <returns>是否执行成功</returns>
        public bool ExecProcNoQuery(string procName, Models.CollectedData rtData)
        {
            try
            {
                // Every field of the collected record is bound to a fixed parameter name and
                // passed as it is, with no null handling.
                SqlConnection SqlConn = CreateSQLConnection();

                SqlCommand cmd = new SqlCommand(procName, SqlConn);
                cmd.CommandType = CommandType.StoredProcedure;

                SqlParameter param0 = cmd.Parameters.Add("@EquiptID", SqlDbType.VarChar);
                SqlParameter param1 = cmd.Parameters.Add("@Available", SqlDbType.TinyInt);
                SqlParameter param2 = cmd.Parameters.Add("@ReadTime", SqlDbType.DateTime);
                SqlParameter param3 = cmd.Parameters.Add("@CH1", SqlDbType.Float);
                SqlParameter param4 = cmd.Parameters.Add("@CH2", SqlDbType.Float);
                SqlParameter param5 = cmd.Parameters.Add("@CH3", SqlDbType.Float);
                SqlParameter param6 = cmd.Parameters.Add("@CH4", SqlDbType.Float);
                SqlParameter param7 = cmd.Parameters.Add("@CH5", SqlDbType.Float);
                SqlParameter param8 = cmd.Parameters.Add("@CH6", SqlDbType.Float);
                SqlParameter param9 = cmd.Parameters.Add("@CH7", SqlDbType.Float);
                SqlParameter param10 = cmd.Parameters.Add("@CH8", SqlDbType.Float);
                SqlParameter param11 = cmd.Parameters.Add("@Status", SqlDbType.SmallInt);

                param0.Value = rtData.EquiptID;
                param1.Value = rtData.Availale;
                param2.Value = rtData.ReadTime;
                param3.Value = rtData.CH1;
                param4.Value = rtData.CH2;
                param5.Value = rtData.CH3;
                param6.Value = rtData.CH4;
                param7.Value = rtData.CH5;
                param8.Value = rtData.CH6;
                param9.Value = rtData.CH7;
                param10.Value = rtData.CH8;
                param11.Value = rtData.Status;

                cmd.ExecuteNonQuery();

                SqlConn.Close();
                SqlConn.Dispose();
                return true;
            }
            catch (Exception ex)
            {

                return false;
            }
        }

        /// <summary>
        /// 调用无返回值的存储过程
        /// </summary>
        /// <param name="procName">存储过程名称</param>
        /// <param name="timeThreshold">时间阈值</param>
        /// <returns>是否执行成功</returns>
        public bool ExecProcNoQuery(string procName,ushort timeThreshold)
        {
            try
            {
                SqlConnection SqlConn = CreateSQLConnection();

                SqlCommand cmd = new SqlCommand(procName, SqlConn);
                cmd.CommandType = CommandType.StoredProcedure;

                // A ushort above 32767 does not fit SmallInt, so such a threshold fails at
                // execution and returns false.
                SqlParameter param0 = cmd.Parameters.Add("@TimeThreshold", SqlDbType.SmallInt);
                
                param0.Value = timeThreshold;
                
                int n = cmd.ExecuteNonQuery();

                SqlConn.Close();
                SqlConn.Dispose();
                // ExecuteNonQuery gives -1 when no row count is reported, for example under SET
                // NOCOUNT ON. Such a procedure therefore reports false even though it ran.
                if (n < 0)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {

                return false;
            }
        }

        /// <summary>
        /// 调用返回首行首列值的SQL语句
        /// </summary>
        /// <param name="strSQL">Sql语句</param>
        /// <returns>Sql语句返回第一行第一列的对象值(object)</returns>
        public object ExecScalar(string strSQL)
        {
            SqlConnection SqlConn = CreateSQLConnection();

            SqlCommand cmd = new SqlCommand(strSQL, SqlConn);

            // ExecuteScalar gives null when the result has no rows and DBNull when the first cell
            // is SQL NULL. Callers must tell these apart.
            object o = cmd.ExecuteScalar();

            SqlConn.Close();
            SqlConn.Dispose();

            return o;
        }

        /// <summary>
        /// 执行存储过程返回第一行第一列数据
        /// </summary>
        /// <param name="procName">存储过程名称</param>
        /// <returns>object</returns>
        public object ExecProcScalar(string procName)
        {
            SqlConnection SqlConn = CreateSQLConnection();

            SqlCommand cmd = new SqlCommand(procName, SqlConn);
            cmd.CommandType = CommandType.StoredProcedure;

            object o = cmd.ExecuteScalar();

            SqlConn.Close();
            SqlConn.Dispose();

            return o;
        }

        public object ExecProcScalar(string procName, string pID)
        {
            SqlConnection SqlConn = CreateSQLConnection();

            SqlCommand cmd = new SqlCommand(procName, SqlConn);
            cmd.CommandType = CommandType.StoredProcedure;

            // The single argument is always bound to @p1, so the target procedure must declare
            // that parameter name.
            SqlParameter param0 = cmd.Parameters.Add("@p1", SqlDbType.VarChar);
            param0.Value = pID;
            
            object o = cmd.ExecuteScalar();

            SqlConn.Close();
            SqlConn.Dispose();

            return o;
        }

        /// <summary>
        /// 获得连接对象实例
        /// </summary>
        /// <returns></returns>
        public SqlConnection CreateSQLConnection()
        {
            // An empty DBPath falls back to a fixed host, and the value is kept in the field.
            if (m_DBPath.Length == 0) m_DBPath = "203.0.113.10";
            string strDBFile = string.Format("{0}", m_DBPath);
            // The catalog and credentials are fixed; only the server part varies with DBPath.
            string strConn =  string.Format("Data Source={0};Initial Catalog=NetworkTransducer;User ID=MRP;Password=YOUR_PASSWORD", strDBFile);
            SqlConnection SqlConn = new SqlConnection(strConn);
            // A new SqlConnection is always Closed, so this always opens it. Callers receive an
            // open connection that they must close and dispose.
            if (SqlConn.State == ConnectionState.Closed)
            {
                SqlConn.Open();
            }
            return SqlConn;
        }
        #endregion


    }
}
