/*
 * Stores and reads two database tables over OLE DB through the static DbHelperOleDb helper. One
 * table, tab_syslog, is an operation log; the other, tab_DeviceStatus, holds one status row per
 * device. The constructor writes the connection string into a static field of that helper, so
 * every class that sets it shares one value, and the most recently constructed instance decides
 * the database for all of them. Log rows go in through Add and come back through GetList sorted by
 * date. Device rows are inserted or updated by SetDevStatus, keyed on DevID, and read back by
 * GetDevStatus as ModuleInfo objects. Delete, GetList and GetDevStatus place their filter text
 * directly after WHERE, so callers pass a complete SQL condition.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using System.Collections.Generic;
using Module;
namespace DataCentre
{
      public class OledSysLog:IOledSysLog
    {
      public OledSysLog(string Connstring)
      {
          // This is a static assignment; OledUserLogin's constructor writes the same field, so
          // whichever of the two is created last sets the database for both.
          DbHelperOleDb.connectstring = Connstring;
      }
        public void Add(SysLogInfo model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into tab_syslog(");
			strSql.Append("[m_username],[m_Operate],[m_OperateDate])");
			strSql.Append(" values (");
			strSql.Append("@m_username,@m_Operate,@m_OperateDate)");
			// OLE DB binds these parameters by position rather than by name, so this array must
			// stay in the same order as the placeholders in the VALUES list.
			OleDbParameter[] parameters = {
					new OleDbParameter("@m_username", OleDbType.VarChar,50),
					new OleDbParameter("@m_Operate", OleDbType.VarChar,255),
					new OleDbParameter("@m_OperateDate", OleDbType.Date)};
			parameters[0].Value = model.UserName;
			parameters[1].Value = model.Operate;
			parameters[2].Value = model.OperateDate;

			DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}
      /// <summary>
      /// Deletes log rows matching Sqlwhere, a bare condition such as "m_username='x'"; a null or
      /// empty value removes every row. It returns true only if at least one row was deleted, so an
      /// empty table or a condition that matches nothing gives false.
      /// </summary>
      public bool Delete(string Sqlwhere)
		{			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from tab_syslog ");
            if (!string.IsNullOrEmpty(Sqlwhere))
                strSql.Append(" where "+Sqlwhere);
			int rows=DbHelperOleDb.ExecuteSql(strSql.ToString()); 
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
      /// Returns log rows oldest first, in ascending m_operatedate order. strWhere must not be
      /// null, because Trim is called on it; an empty or whitespace-only string means no filter.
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
            return DbHelperOleDb.Query(strSql.ToString());			
		}
      /// <summary>
      /// Clears every row of tab_DeviceStatus with no condition. It returns false when the table
      /// was already empty, because no rows were affected.
      /// </summary>
      public bool DeleteDevStatus()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from tab_DeviceStatus ");
            
            int rows = DbHelperOleDb.ExecuteSql(strSql.ToString());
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
      /// Reads device rows into ModuleInfo objects, filling only Address, DevName, TempValue and
      /// HumiValue; the other columns that SetDevStatus writes are not read here. where must not be
      /// null because its Length is read; an empty string selects all rows.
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
         
          DataSet ds = DbHelperOleDb.Query(strSql.ToString());
          foreach (DataRow sdr in ds.Tables[0].Rows)
          {
              ModuleInfo dev = new ModuleInfo();
              ushort devAddr;
              if (UInt16.TryParse(sdr["DevAddr"].ToString(), out devAddr))
                  dev.Address = devAddr;
              dev.DevName = sdr["DevName"].ToString();
              // Values are converted through their string form. A NULL column becomes an empty
              // string, which Convert.ToSingle rejects with a FormatException that ends the whole
              // read.
              dev.TempValue = Convert.ToSingle(sdr["TempValue"].ToString());
              dev.HumiValue = Convert.ToSingle(sdr["HumiValue"].ToString());
              list.Add(dev);
          }
          return list;
      }
      /// <summary>
      /// Inserts or updates the tab_DeviceStatus row whose DevID equals Dev.Key, first counting
      /// matching rows to choose the branch. It returns true when the chosen statement affected at
      /// least one row.
      /// </summary>
      public bool SetDevStatus(Module.ModuleInfo Dev)
      {
          
          //检查记录是否存在
          StringBuilder strSql = new StringBuilder();
          strSql.Append("select count(1) from tab_DeviceStatus");
          strSql.Append(" where DevID=@DevID");
          // This lookup uses its own parameter array; the update and insert branches below each
          // build a separate one.
          OleDbParameter[] searchParameters = { new OleDbParameter("@DevID", OleDbType.VarChar, 50) };
          searchParameters[0].Value = Dev.Key;
          if (DbHelperOleDb.Exists(strSql.ToString(), searchParameters))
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
              // The order follows the SET list, with DevID last for the WHERE clause, because OLE
              // DB matches parameters by position. Reordering either list without the other writes
              // values into the wrong columns.
              OleDbParameter[] parameters = {
					new OleDbParameter("@DevAddr", OleDbType.VarChar,50),
					new OleDbParameter("@DevName", OleDbType.VarChar,255),
					new OleDbParameter("@DevModel", OleDbType.VarChar,50),
					new OleDbParameter("@DevStatus", OleDbType.VarChar,50),
					new OleDbParameter("@DevAlarmStatus", OleDbType.Integer),
					new OleDbParameter("@TempValue", OleDbType.Single),
					new OleDbParameter("@HumiValue", OleDbType.Single),
					new OleDbParameter("@TempMaxValue", OleDbType.Single),
					new OleDbParameter("@TempMinValue", OleDbType.Single),
					new OleDbParameter("@TempAvgValue", OleDbType.Single),
					new OleDbParameter("@HumiMaxValue", OleDbType.Single),
					new OleDbParameter("@HumiMinValue", OleDbType.Single),
					new OleDbParameter("@HumiAvgValue", OleDbType.Single),
					new OleDbParameter("@TempMaxAlarm", OleDbType.Single),
					new OleDbParameter("@TempMinAlarm", OleDbType.Single),
					new OleDbParameter("@HumiMaxAlarm", OleDbType.Single),
					new OleDbParameter("@HumiMinAlarm", OleDbType.Single),
					new OleDbParameter("@DevID", OleDbType.VarChar,50)};
              // T7900 and Wifi devices are stored by their IP address text and all others by their
              // numeric Address, so the DevAddr column holds both forms.
              if (Dev.DevType == Module.DeviceModel.DeviceType.T7900 || Dev.DevType == Module.DeviceModel.DeviceType.Wifi)              
                  parameters[0].Value = Dev.IPAddress.ToString();
              else
                  parameters[0].Value = Dev.Address.ToString();
              parameters[1].Value = Dev.DevName;
              parameters[2].Value = Dev.TypeName;
              parameters[3].Value = Dev.DevStatus;
              // DevAlarmStatus is written as the constant 55 in this branch and as 0 in the insert
              // branch; no value from Dev feeds this column.
              parameters[4].Value = 55;
              parameters[5].Value = Dev.TempValue;
              parameters[6].Value = Dev.HumiValue;
              parameters[7].Value = Dev.TempMaxValue;
              parameters[8].Value = Dev.TempMinValue;
              parameters[9].Value = Dev.TempAvgValue;
              parameters[10].Value = Dev.HumiMaxValue;
              parameters[11].Value = Dev.HumiMinValue;
              parameters[12].Value = Dev.HumiAvgValue;
              parameters[13].Value = Dev.TempTopAlarmValue;
              parameters[14].Value = Dev.TempButAlarmValue;
              parameters[15].Value = Dev.HumiTopAlarmValue;
              parameters[16].Value = Dev.HumiButAlarmValue;
              parameters[17].Value = Dev.Key;
              // Convert.ToBoolean on the affected-row count gives true for any non-zero count and
              // false for zero.
              return Convert.ToBoolean(DbHelperOleDb.ExecuteSql(strSql.ToString(), parameters));
             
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
              // In this array DevID comes first, matching the INSERT column list, whereas in the
              // update array it comes last.
              OleDbParameter[] parameters = {
					new OleDbParameter("@DevID", OleDbType.VarChar,50),
					new OleDbParameter("@DevAddr", OleDbType.VarChar,50),
					new OleDbParameter("@DevName", OleDbType.VarChar,255),
					new OleDbParameter("@DevModel", OleDbType.VarChar,50),
					new OleDbParameter("@DevStatus", OleDbType.VarChar,50),
					new OleDbParameter("@DevAlarmStatus", OleDbType.Integer),
					new OleDbParameter("@TempValue", OleDbType.Single),
					new OleDbParameter("@HumiValue", OleDbType.Single),
					new OleDbParameter("@TempMaxValue", OleDbType.Single),
					new OleDbParameter("@TempMinValue", OleDbType.Single),
					new OleDbParameter("@TempAvgValue", OleDbType.Single),
					new OleDbParameter("@HumiMaxValue", OleDbType.Single),
					new OleDbParameter("@HumiMinValue", OleDbType.Single),
					new OleDbParameter("@HumiAvgValue", OleDbType.Single),
					new OleDbParameter("@TempMaxAlarm", OleDbType.Single),
					new OleDbParameter("@TempMinAlarm", OleDbType.Single),
					new OleDbParameter("@HumiMaxAlarm", OleDbType.Single),
					new OleDbParameter("@HumiMinAlarm", OleDbType.Single)};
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
              return Convert.ToBoolean(DbHelperOleDb.ExecuteSql(strSql.ToString(), parameters));
          }

      }
      
    }
}
