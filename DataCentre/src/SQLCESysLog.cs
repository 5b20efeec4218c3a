/*
 * Records user operations in tab_syslog and keeps one current-status row per device in
 * tab_DeviceStatus, using the static SQLCEHelper methods. As in SQLCEHistroyData, the constructor
 * writes SQLCEHelper's static connection string. It must therefore run before any call here, and
 * it changes the database for every other SQLCEHelper user. SetDevStatus updates or inserts a
 * device's row keyed by its Key, GetDevStatus reads those rows back into ModuleInfo objects, and
 * DeleteDevStatus empties the table. Delete and GetList work on the log and append a raw SQL
 * filter after "where".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlServerCe;
using Tools;


namespace DataCentre
{
    /// <summary>
    /// 数据访问类:tab_syslog
    /// </summary>
    public class SQLCESyslog : IOledSysLog
    {
        public SQLCESyslog(string Connstring)
        {
            SQLCEHelper.connectionString = Connstring;
        }

        public void Add(Module.SysLogInfo model)
        {
            // Inserts one log entry with the user name, the operation text and its date. The three
            // placeholders pair by position with the parameter array below.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into tab_syslog(");
            strSql.Append("[m_username],[m_Operate],[m_OperateDate])");
            strSql.Append(" values (");
            strSql.Append("@m_username,@m_Operate,@m_OperateDate)");
            SqlCeParameter[] parameters = {
					new SqlCeParameter("@m_username", SqlDbType.NVarChar,50),
					new SqlCeParameter("@m_Operate", SqlDbType.NVarChar,255),
					new SqlCeParameter("@m_OperateDate", SqlDbType.DateTime)};
            parameters[0].Value = model.UserName;
            parameters[1].Value = model.Operate;
            parameters[2].Value = model.OperateDate;
            SQLCEHelper.ExecuteSql(strSql.ToString(), parameters);
        }
        public IList<Module.ModuleInfo> GetDevStatus(string @where)
        {
            // Builds one ModuleInfo per tab_DeviceStatus row, filling only Address, DevName,
            // TempValue and HumiValue. @where is a verbatim identifier for the name where. It must
            // not be null, because Length is read from it; an empty string reads every row.
            IList<Module.ModuleInfo> lst = new List<Module.ModuleInfo>();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from tab_DeviceStatus");
            if (@where.Length > 0)
            {
                strSql.Append(" where " + @where);
            }
            // The using block disposes the reader whether the loop finishes or an exception leaves
            // it.
            using (SqlCeDataReader rd=SQLCEHelper.ExecuteReader(strSql.ToString()))
            {
            while(rd.Read())
            {
                Module.ModuleInfo info = new Module.ModuleInfo();
                ushort devAddr;
                // For Ethernet devices, DevAddr holds IP address text (see SetDevStatus). That
                // text does not parse as a ushort, so their Address stays at its default. Numeric
                // addresses from 0 to 65535 are copied.
                if (UInt16.TryParse(rd["DevAddr"].ToString(), out devAddr))
                {
                    info.Address = devAddr;
                }
                info.DevName=rd["DevName"].ToString();
                // The stored values are converted from text with Convert.ToUInt16, which accepts
                // only whole numbers from 0 to 65535. Text such as "23.5", a negative value or the
                // empty string from a NULL column throws and ends the whole read.
                info.TempValue = Convert.ToUInt16(rd["TempValue"].ToString());
                info.HumiValue=Convert.ToUInt16(rd["HumiValue"].ToString());
                lst.Add(info);
            }
            }
            return lst;
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        public bool Delete(string Sqlwhere)
        {

            // Follows the same rules as the history Delete: the filter is raw SQL, a null or empty
            // filter clears the whole log, and true means at least one row was removed.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from tab_syslog ");
            if (!string.IsNullOrEmpty(Sqlwhere))
            {
                strSql.Append(" where " + Sqlwhere);
            }
            int rows = SQLCEHelper.ExecuteSql(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public DataSet GetList(string strWhere)
        {
            // Returns the user, operation and date of the log entries that pass strWhere, oldest
            // first. strWhere must not be null, and a blank string returns the whole log.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select m_username,m_Operate,m_OperateDate ");
            strSql.Append(" FROM tab_syslog ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by m_operatedate ");
            return SQLCEHelper.Query(strSql.ToString());
        }

        public bool DeleteDevStatus()
        {
            // Removes every device status row. Returns false when the table was already empty,
            // because no row was affected.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from tab_DeviceStatus ");
            int rows = SQLCEHelper.ExecuteSql(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool SetDevStatus(Module.ModuleInfo Dev)
        {
            // Stores the device's current readings, statistics and alarm limits in
            // tab_DeviceStatus, keyed by Dev.Key in the DevID column. An existing row for that key
            // is updated; otherwise a new row is inserted. Returns whether the write changed any
            // rows.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from tab_DeviceStatus");
            strSql.Append(" where DevID=@DevID");
            SqlCeParameter[] parameters = { new SqlCeParameter("@DevID",SqlDbType.NVarChar,50)};
            parameters[0].Value = Dev.Key;
            // The count(1) query for this DevID is handed to SQLCEHelper.Exists, whose result
            // chooses between the update branch and the insert branch.
            if (SQLCEHelper.Exists(strSql.ToString(), parameters))
            {

                StringBuilder str = new StringBuilder();
                str.Append("update tab_DeviceStatus set ");
                str.Append("DevAddr=@DevAddr,");
                str.Append("DevName=@DevName,");
                str.Append("DevModel=@DevModel,");
                str.Append("DevStatus=@DevStatus,");
                str.Append("DevAlarmStatus=@DevAlarmStatus,");
                str.Append("TempValue=@TempValue,");
                str.Append("HumiValue=@HumiValue,");
                str.Append("TempMaxValue=@TempMaxValue,");
                str.Append("TempMinValue=@TempMinValue,");
                str.Append("TempAvgValue=@TempAvgValue,");
                str.Append("HumiMaxValue=@HumiMaxValue,");
                str.Append("HumiMinValue=@HumiMinValue,");
                str.Append("HumiAvgValue=@HumiAvgValue,");
                str.Append("TempMaxAlarm=@TempMaxAlarm,");
                str.Append("TempMinAlarm=@TempMinAlarm,");
                str.Append("HumiMaxAlarm=@HumiMaxAlarm,");
                str.Append("HumiMinAlarm=@HumiMinAlarm");
                str.Append(" where DevID=@DevID");
                // The update array puts DevID last, while the insert array below puts it first, so
                // the indexes shift by one between the branches. For example, DevName is
                // parameter[1] here and parameter[2] in the insert.
                SqlCeParameter[] parameter = {
					new SqlCeParameter("@DevAddr", SqlDbType.NVarChar,50),
					new SqlCeParameter("@DevName", SqlDbType.NVarChar,255),
					new SqlCeParameter("@DevModel", SqlDbType.NVarChar,50),
                    new SqlCeParameter("@DevStatus", SqlDbType.NVarChar,50),
                    new SqlCeParameter("@DevAlarmStatus", SqlDbType.Int),
                    new SqlCeParameter("@TempValue", SqlDbType.Float),
                    new SqlCeParameter("@HumiValue", SqlDbType.Float),
                    new SqlCeParameter("@TempMaxValue", SqlDbType.Float),
                    new SqlCeParameter("@TempMinValue", SqlDbType.Float),
                    new SqlCeParameter("@TempAvgValue", SqlDbType.Float),
                    new SqlCeParameter("@HumiMaxValue", SqlDbType.Float),
                    new SqlCeParameter("@HumiMinValue", SqlDbType.Float),
                    new SqlCeParameter("@HumiAvgValue", SqlDbType.Float),
                    new SqlCeParameter("@TempMaxAlarm", SqlDbType.Float),
                    new SqlCeParameter("@TempMinAlarm", SqlDbType.Float),
                    new SqlCeParameter("@HumiMaxAlarm", SqlDbType.Float),
                    new SqlCeParameter("@HumiMinAlarm", SqlDbType.Float),
                    new SqlCeParameter("@DevID", SqlDbType.NVarChar,50)
                    };
                // Ethernet and Ethernet_1 devices store their IP address text in DevAddr, and all
                // other types store their numeric Address. GetDevStatus parses this column back
                // into a ushort.
                if (Dev.DevType == Module.DeviceModel.DeviceType.Ethernet || Dev.DevType == Module.DeviceModel.DeviceType.Ethernet_1)
                {
                    parameter[0].Value = Dev.IPAddress.ToString();
                }
                else
                {
                    parameter[0].Value = Dev.Address.ToString();
                }
                parameter[1].Value = Dev.DevName;
                parameter[2].Value = Dev.TypeName;
                parameter[3].Value = Dev.DevStatus;
                // Every update writes the fixed value 55 to DevAlarmStatus, while the insert
                // branch writes 0. A device's first row therefore starts at 0, and the first
                // update replaces it.
                parameter[4].Value = 55;
                parameter[5].Value = Dev.TempValue;
                parameter[6].Value = Dev.HumiValue;
                parameter[7].Value = Dev.TempMaxValue;
                parameter[8].Value = Dev.TempMinValue;
                parameter[9].Value = Dev.TempAvgValue;
                parameter[10].Value = Dev.HumiMaxValue;
                parameter[11].Value = Dev.HumiMinValue;
                parameter[12].Value = Dev.HumiAvgValue;
                // The model's TempTopAlarmValue, TempButAlarmValue, HumiTopAlarmValue and
                // HumiButAlarmValue fill TempMaxAlarm, TempMinAlarm, HumiMaxAlarm and
                // HumiMinAlarm, in that order.
                parameter[13].Value = Dev.TempTopAlarmValue;
                parameter[14].Value = Dev.TempButAlarmValue;
                parameter[15].Value = Dev.HumiTopAlarmValue;
                parameter[16].Value = Dev.HumiButAlarmValue;
                parameter[17].Value = Dev.Key;
                // Convert.ToBoolean on the affected-row count gives true for any nonzero count and
                // false for 0.
                return Convert.ToBoolean(SQLCEHelper.ExecuteSql(str.ToString(), parameter));
            }
            else
            {
                StringBuilder str = new StringBuilder();
                str.Append("insert into tab_DeviceStatus(");
                str.Append("[DevID],[DevAddr],[DevName],[DevModel],[DevStatus],[DevAlarmStatus],[TempValue],[HumiValue],[TempMaxValue],[TempMinValue],[TempAvgValue],");
                str.Append("[HumiMaxValue],[HumiMinValue],[HumiAvgValue],[TempMaxAlarm],[TempMinAlarm],[HumiMaxAlarm],[HumiMinAlarm])");
                str.Append(" values (");
                str.Append("@DevID,@DevAddr,@DevName,@DevModel,@DevStatus,@DevAlarmStatus,@TempValue,@HumiValue,@TempMaxValue,@TempMinValue,@TempAvgValue,");
                str.Append("@HumiMaxValue,@HumiMinValue,@HumiAvgValue,@TempMaxAlarm,@TempMinAlarm,@HumiMaxAlarm,@HumiMinAlarm)");
                SqlCeParameter[] parameter = {
					new SqlCeParameter("@DevID", SqlDbType.NVarChar,50),
					new SqlCeParameter("@DevAddr", SqlDbType.NVarChar,50),
					new SqlCeParameter("@DevName", SqlDbType.NVarChar,255),
					new SqlCeParameter("@DevModel", SqlDbType.NVarChar,50),
                    new SqlCeParameter("@DevStatus", SqlDbType.NVarChar,50),
                    new SqlCeParameter("@DevAlarmStatus", SqlDbType.Int),
                    new SqlCeParameter("@TempValue", SqlDbType.Float),
                    new SqlCeParameter("@HumiValue", SqlDbType.Float),
                    new SqlCeParameter("@TempMaxValue", SqlDbType.Float),
                    new SqlCeParameter("@TempMinValue", SqlDbType.Float),
                    new SqlCeParameter("@TempAvgValue", SqlDbType.Float),
                    new SqlCeParameter("@HumiMaxValue", SqlDbType.Float),
                    new SqlCeParameter("@HumiMinValue", SqlDbType.Float),
                    new SqlCeParameter("@HumiAvgValue", SqlDbType.Float),
                    new SqlCeParameter("@TempMaxAlarm", SqlDbType.Float),
                    new SqlCeParameter("@TempMinAlarm", SqlDbType.Float),
                    new SqlCeParameter("@HumiMaxAlarm", SqlDbType.Float),
                    new SqlCeParameter("@HumiMinAlarm", SqlDbType.Float)
                    };
                // DevID takes Dev.Key, the same value the existence check searched for, so the
                // next call for this device takes the update branch.
                parameter[0].Value = Dev.Key;
                if (Dev.DevType == Module.DeviceModel.DeviceType.Ethernet || Dev.DevType == Module.DeviceModel.DeviceType.Ethernet_1)
                {
                    parameter[1].Value = Dev.IPAddress.ToString();
                }
                else
                {
                    parameter[1].Value = Dev.Address.ToString();
                }
                parameter[2].Value = Dev.DevName;
                parameter[3].Value = Dev.TypeName;
                parameter[4].Value = Dev.DevStatus;
                parameter[5].Value = 0;
                parameter[6].Value = Dev.TempValue;
                parameter[7].Value = Dev.HumiValue;
                parameter[8].Value = Dev.TempMaxValue;
                parameter[9].Value = Dev.TempMinValue;
                parameter[10].Value = Dev.TempAvgValue;
                parameter[11].Value = Dev.HumiMaxValue;
                parameter[12].Value = Dev.HumiMinValue;
                parameter[13].Value = Dev.HumiAvgValue;
                parameter[14].Value = Dev.TempTopAlarmValue;
                parameter[15].Value = Dev.TempButAlarmValue;
                parameter[16].Value = Dev.HumiTopAlarmValue;
                parameter[17].Value = Dev.HumiButAlarmValue;
                // As in the update branch, the inserted-row count becomes the returned bool.
                return Convert.ToBoolean(SQLCEHelper.ExecuteSql(str.ToString(), parameter));
            }

        }
    }
}
