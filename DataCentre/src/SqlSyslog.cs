/*
 * Stores operator log entries in tab_syslog and keeps a per-device status snapshot in
 * tab_DeviceStatus. It uses the static SQLHelper connection string, which the constructor
 * overwrites. SetDevStatus is the snapshot's write path: it checks for a row whose DevID equals
 * the device Key, then updates that row or inserts a new one. GetDevStatus reads the snapshot back
 * into ModuleInfo objects but fills only address, name, temperature and humidity. String filters
 * are appended after WHERE as raw SQL text.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using Module;
namespace DataCentre
{
      public class SqlSyslog:IOledSysLog
    {
      /// <summary>
      /// Like the other data classes here, replaces SQLHelper's static connection string for the
      /// whole process.
      /// </summary>
      public SqlSyslog(string Connstring)
      {
          SQLHelper.connectionString = Connstring;
      }
        /// <summary>
        /// Appends one log entry and returns nothing. The three values are bound by array index in
        /// the same order as the parameter list.
        /// </summary>
        public void Add(SysLogInfo model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into tab_syslog(");
			strSql.Append("[m_username],[m_Operate],[m_OperateDate])");
			strSql.Append(" values (");
			strSql.Append("@m_username,@m_Operate,@m_OperateDate)");
			SqlParameter[] parameters = {
					new SqlParameter("@m_username", SqlDbType.NVarChar,50),
					new SqlParameter("@m_Operate", SqlDbType.NVarChar,255),
					new SqlParameter("@m_OperateDate", SqlDbType.DateTime)};
			parameters[0].Value = model.UserName;
			parameters[1].Value = model.Operate;
			parameters[2].Value = model.OperateDate;

			SQLHelper.ExecuteSql(strSql.ToString(),parameters);
		}
      /// <summary>
      /// A null or empty filter deletes the whole log; returns true only when at least one row was
      /// removed. ExecuteSql is called without parameters here, so the filter must carry its values
      /// as literals.
      /// </summary>
      public bool Delete(string Sqlwhere)
		{			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from tab_syslog ");
            if (!string.IsNullOrEmpty(Sqlwhere))
                strSql.Append(" where "+Sqlwhere);
			int rows=SQLHelper.ExecuteSql(strSql.ToString()); 
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
      /// <summary>
      /// Returns the user, operation and date of matching entries, oldest first. strWhere must be
      /// non-null because of the Trim call, and blank text means all entries.
      /// </summary>
      public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
            strSql.Append("select m_username,m_Operate,m_OperateDate ");
			strSql.Append(" FROM tab_syslog ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			strSql.Append(" order by m_operatedate ");
            return SQLHelper.Query(strSql.ToString());			
		}
      /// <summary>
      /// Empties tab_DeviceStatus with no filter. Returns false when the table was already empty.
      /// </summary>
      public bool DeleteDevStatus()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from tab_DeviceStatus ");
            
            int rows = SQLHelper.ExecuteSql(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
      /// <summary>
      /// where must be non-null because its Length is read; an empty string returns every device
      /// row.
      /// </summary>
      public IList<ModuleInfo> GetDevStatus(string where)
      {
          IList<ModuleInfo> list = new List<ModuleInfo>();

          StringBuilder strSql = new StringBuilder();
          strSql.Append("select * from tab_DeviceStatus");
          if (where.Length>0)
          {
              strSql.Append(" where "+where);
          }
         
          // The using block disposes the reader when the loop finishes or throws.
          using (SqlDataReader sdr = SQLHelper.ExecuteReader(strSql.ToString()))
          {
          while (sdr.Read())
          {
              ModuleInfo dev = new ModuleInfo();
              ushort devAddr;
              // For T7900 and Wifi devices, SetDevStatus writes IP address text into DevAddr; such
              // values fail UInt16 parsing and leave Address at its default. Numeric text in
              // 0..65535 is accepted: "12" sets Address 12, while "70000" overflows and is
              // skipped.
              if (UInt16.TryParse(sdr["DevAddr"].ToString(), out devAddr))
                  dev.Address = devAddr;
              dev.DevName = sdr["DevName"].ToString();
              // A NULL temperature or humidity becomes an empty string, which Convert.ToSingle
              // rejects with FormatException.
              dev.TempValue = Convert.ToSingle(sdr["TempValue"].ToString());
              dev.HumiValue = Convert.ToSingle(sdr["HumiValue"].ToString());
              list.Add(dev);
          }
          }
          return list;
      }
      /// <summary>
      /// Upserts the status row keyed by Dev.Key. A count query chooses between update and insert,
      /// and the result is true when the chosen statement reports a non-zero row count.
      /// </summary>
      public bool SetDevStatus(Module.ModuleInfo Dev)
      {
          
          //检查记录是否存在
          StringBuilder strSql = new StringBuilder();
          strSql.Append("select count(1) from tab_DeviceStatus");
          strSql.Append(" where DevID=@DevID");
          SqlParameter[] searchParameters = { new SqlParameter("@DevID", SqlDbType.NVarChar, 50) };
          searchParameters[0].Value = Dev.Key;
          if (SQLHelper.Exists(strSql.ToString(), searchParameters))
          {
              strSql = new StringBuilder();
              strSql.Append("update tab_DeviceStatus set ");
              strSql.Append("DevAddr=@DevAddr,");
              strSql.Append("DevName=@DevName,");
              strSql.Append("DevModel=@DevModel,");
              strSql.Append("DevStatus=@DevStatus,");
              strSql.Append("DevAlarmStatus=@DevAlarmStatus,");
              strSql.Append("TempValue=@TempValue,");
              strSql.Append("HumiValue=@HumiValue,");
              strSql.Append("TempMaxValue=@TempMaxValue,");
              strSql.Append("TempMinValue=@TempMinValue,");
              strSql.Append("TempAvgValue=@TempAvgValue,");
              strSql.Append("HumiMaxValue=@HumiMaxValue,");
              strSql.Append("HumiMinValue=@HumiMinValue,");
              strSql.Append("HumiAvgValue=@HumiAvgValue,");
              strSql.Append("TempMaxAlarm=@TempMaxAlarm,");
              strSql.Append("TempMinAlarm=@TempMinAlarm,");
              strSql.Append("HumiMaxAlarm=@HumiMaxAlarm,");
              strSql.Append("HumiMinAlarm=@HumiMinAlarm");
              strSql.Append(" where DevID=@DevID");
              // In this array DevID is last, at index 17, to match the WHERE clause. The insert
              // array below puts it first, so the two index sequences are offset by one and
              // assignments cannot be copied between branches.
              SqlParameter[] parameters = {
					new SqlParameter("@DevAddr", SqlDbType.NVarChar,50),
					new SqlParameter("@DevName", SqlDbType.NVarChar,255),
					new SqlParameter("@DevModel", SqlDbType.NVarChar,50),
					new SqlParameter("@DevStatus", SqlDbType.NVarChar,50),
					new SqlParameter("@DevAlarmStatus", SqlDbType.Int),
					new SqlParameter("@TempValue", SqlDbType.Float),
					new SqlParameter("@HumiValue", SqlDbType.Float),
					new SqlParameter("@TempMaxValue", SqlDbType.Float),
					new SqlParameter("@TempMinValue", SqlDbType.Float),
					new SqlParameter("@TempAvgValue", SqlDbType.Float),
					new SqlParameter("@HumiMaxValue", SqlDbType.Float),
					new SqlParameter("@HumiMinValue", SqlDbType.Float),
					new SqlParameter("@HumiAvgValue", SqlDbType.Float),
					new SqlParameter("@TempMaxAlarm", SqlDbType.Float),
					new SqlParameter("@TempMinAlarm", SqlDbType.Float),
					new SqlParameter("@HumiMaxAlarm", SqlDbType.Float),
					new SqlParameter("@HumiMinAlarm", SqlDbType.Float),
					new SqlParameter("@DevID", SqlDbType.NVarChar,50)};
              // T7900 and Wifi devices store their IPAddress text as DevAddr; every other type
              // stores the numeric Address.
              if (Dev.DevType == Module.DeviceModel.DeviceType.T7900 || Dev.DevType == Module.DeviceModel.DeviceType.Wifi)              
                  parameters[0].Value = Dev.IPAddress.ToString();
              else
                  parameters[0].Value = Dev.Address.ToString();
              parameters[1].Value = Dev.DevName;
              parameters[2].Value = Dev.TypeName;
              parameters[3].Value = Dev.DevStatus;
              // An update always writes the literal 55 to DevAlarmStatus, whatever the device
              // reports; the insert branch writes 0 instead.
              parameters[4].Value = 55;
              parameters[5].Value = Dev.TempValue;
              parameters[6].Value = Dev.HumiValue;
              parameters[7].Value = Dev.TempMaxValue;
              parameters[8].Value = Dev.TempMinValue;
              parameters[9].Value = Dev.TempAvgValue;
              parameters[10].Value = Dev.HumiMaxValue;
              parameters[11].Value = Dev.HumiMinValue;
              parameters[12].Value = Dev.HumiAvgValue;
              // The model's TempTop/TempBut and HumiTop/HumiBut alarm values fill the Max/Min
              // alarm columns, in that pairing.
              parameters[13].Value = Dev.TempTopAlarmValue;
              parameters[14].Value = Dev.TempButAlarmValue;
              parameters[15].Value = Dev.HumiTopAlarmValue;
              parameters[16].Value = Dev.HumiButAlarmValue;
              parameters[17].Value = Dev.Key;
              // Convert.ToBoolean on the int row count gives false for 0 and true for any other
              // value.
              return Convert.ToBoolean(SQLHelper.ExecuteSql(strSql.ToString(), parameters));
             
          }
          else
          {
              strSql = new StringBuilder();
              strSql.Append("insert into tab_DeviceStatus(");
              strSql.Append("[DevID],[DevAddr],[DevName],[DevModel],[DevStatus],[DevAlarmStatus],[TempValue],[HumiValue],[TempMaxValue],[TempMinValue],[TempAvgValue],");
              strSql.Append("[HumiMaxValue],[HumiMinValue],[HumiAvgValue],[TempMaxAlarm],[TempMinAlarm],[HumiMaxAlarm],[HumiMinAlarm])");
              strSql.Append(" values (");
              strSql.Append("@DevID,@DevAddr,@DevName,@DevModel,@DevStatus,@DevAlarmStatus,@TempValue,@HumiValue,@TempMaxValue,@TempMinValue,@TempAvgValue,");
              strSql.Append("@HumiMaxValue,@HumiMinValue,@HumiAvgValue,@TempMaxAlarm,@TempMinAlarm,@HumiMaxAlarm,@HumiMinAlarm)");
              SqlParameter[] parameters = {
					new SqlParameter("@DevID", SqlDbType.NVarChar,50),
					new SqlParameter("@DevAddr", SqlDbType.NVarChar,50),
					new SqlParameter("@DevName", SqlDbType.NVarChar,255),
					new SqlParameter("@DevModel", SqlDbType.NVarChar,50),
					new SqlParameter("@DevStatus", SqlDbType.NVarChar,50),
					new SqlParameter("@DevAlarmStatus", SqlDbType.Int),
					new SqlParameter("@TempValue", SqlDbType.Float),
					new SqlParameter("@HumiValue", SqlDbType.Float),
					new SqlParameter("@TempMaxValue", SqlDbType.Float),
					new SqlParameter("@TempMinValue", SqlDbType.Float),
					new SqlParameter("@TempAvgValue", SqlDbType.Float),
					new SqlParameter("@HumiMaxValue", SqlDbType.Float),
					new SqlParameter("@HumiMinValue", SqlDbType.Float),
					new SqlParameter("@HumiAvgValue", SqlDbType.Float),
					new SqlParameter("@TempMaxAlarm", SqlDbType.Float),
					new SqlParameter("@TempMinAlarm", SqlDbType.Float),
					new SqlParameter("@HumiMaxAlarm", SqlDbType.Float),
					new SqlParameter("@HumiMinAlarm", SqlDbType.Float)};
              parameters[0].Value = Dev.Key;
              if (Dev.DevType == Module.DeviceModel.DeviceType.T7900 || Dev.DevType == Module.DeviceModel.DeviceType.Wifi)
                  parameters[1].Value = Dev.IPAddress.ToString();
              else
                  parameters[1].Value = Dev.Address.ToString();
              parameters[2].Value = Dev.DevName;
              parameters[3].Value = Dev.TypeName;
              parameters[4].Value = Dev.DevStatus;
              parameters[5].Value = 0;
              parameters[6].Value = Dev.TempValue;
              parameters[7].Value = Dev.HumiValue;
              parameters[8].Value = Dev.TempMaxValue;
              parameters[9].Value = Dev.TempMinValue;
              parameters[10].Value = Dev.TempAvgValue;
              parameters[11].Value = Dev.HumiMaxValue;
              parameters[12].Value = Dev.HumiMinValue;
              parameters[13].Value = Dev.HumiAvgValue;
              parameters[14].Value = Dev.TempTopAlarmValue;
              parameters[15].Value = Dev.TempButAlarmValue;
              parameters[16].Value = Dev.HumiTopAlarmValue;
              parameters[17].Value = Dev.HumiButAlarmValue;
              return Convert.ToBoolean(SQLHelper.ExecuteSql(strSql.ToString(), parameters));
          }

      }
      
    }
}
