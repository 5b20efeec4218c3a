/*
 * Reads and writes temperature and humidity history rows in the tab_HistoryData table of a SQL
 * Server Compact database, using the static SQLCEHelper methods. The constructor stores the
 * connection string in SQLCEHelper's static field, which is shared state: constructing this class,
 * or SQLCESyslog, changes the database for every later SQLCEHelper call, so it must run before any
 * query here. Add inserts single readings and DataExist checks whether a reading for a device and
 * second is already stored. DeleteTheDuplicates removes repeats by ItemKey, and Sync rewrites
 * DevKey for one device's rows. The Get methods return DataSets, appending any caller filter as
 * raw SQL text after "where".
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlServerCe;
using System.Collections;
using Tools;
namespace DataCentre
{
	/// <summary>
	/// 数据访问类:tab_HistoryData
	/// </summary>
	public class SQLCEHistroyData:IDALHistoryData
	{
            
            public SQLCEHistroyData(string Connstring)
            {
                // The field is static, so the connection string from the most recently constructed
                // data class is used by all of them.
                SQLCEHelper.connectionString = Connstring;
            }
        /// <summary>
        /// Keeps one row per ItemKey. Among rows whose ItemKey occurs more than once, every row is
        /// deleted except the one with the smallest DataID. For example, rows with ItemKey K and
        /// DataID 4, 7 and 9 lose 7 and 9 and keep 4, while keys that occur only once are
        /// untouched. Returns the affected-row count from ExecuteSql.
        /// </summary>
        public int DeleteTheDuplicates()
        {
            try
            {
                //删除重复内容
                string strom = "delete from tab_HistoryData where itemkey in (select itemkey from tab_HistoryData group by itemkey having count(itemkey) > 1) and dataid not in (select min(dataid) from tab_HistoryData group by itemkey having count(itemkey)>1)";
                // Any exception is caught and the method returns 0, the same result as when no
                // duplicates exist.
                return SQLCEHelper.ExecuteSql(strom);
            }
            catch { return 0; }
              
        }

        public void ConnectInit()
        {
            
        }
        
        public void InsertDataSqlTran(ArrayList SQLStringList)
        {
            // Passes the caller's list of complete SQL statements unchanged to
            // SQLCEHelper.ExecuteSqlTran.
            SQLCEHelper.ExecuteSqlTran(SQLStringList);
        }

        /// <summary>
        /// Returns true when at least one row has the same DevAddress and DevType as the arguments
        /// and a DateTime in the same second as dt. The number of matching rows does not matter.
        /// The DevAddress column is compared with equipid.
        /// </summary>
        public bool DataExist(DateTime dt,string equipid,string devtype)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select DevName from tab_historydata where");
            strSql.Append(" devaddress=@DevAddress and "); 
            strSql.Append(" devtype=@DevType and "  );
            // datediff with unit s counts the second boundaries between the two times, so 0 means
            // both fall in the same second: 10:00:05.2 and 10:00:05.9 match, but 10:00:05.9 and
            // 10:00:06.1 do not. The time is written into the SQL as the text of dt.ToString(), so
            // its format follows the current culture and must be one the database can parse.
            strSql.Append("datediff(s,[datetime],'" + dt.ToString() + "')=0");
            SqlCeParameter[] parameters = {
					new SqlCeParameter("@DevAddress", SqlDbType.NVarChar),
					new SqlCeParameter("@DevType", SqlDbType.NVarChar)};
            // A null argument becomes an empty string. It then matches rows stored with an empty
            // value, not rows where the column is NULL.
            parameters[0].Value = equipid ?? string.Empty;
            parameters[1].Value = devtype ?? string.Empty;

            DataSet ds = SQLCEHelper.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Same check as the three-argument overload, with the extra condition that Channel equals
        /// channel. Because channel is a byte, it is written into the SQL as a plain number from 0
        /// to 255.
        /// </summary>
        public bool DataExist(DateTime dt, string equipid, string devtype,byte channel)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select DevName from tab_historydata where");
            strSql.Append(" devaddress=@DevAddress and ");
            strSql.Append(" devtype=@DevType and ");
            strSql.Append(" Channel=" + channel.ToString() + " and ");
            strSql.Append("datediff(s,[datetime],'" + dt.ToString() + "')=0");
            SqlCeParameter[] parameters = {
					new SqlCeParameter("@DevAddress", SqlDbType.NVarChar),
					new SqlCeParameter("@DevType", SqlDbType.NVarChar)};
            parameters[0].Value = equipid ?? string.Empty;
            parameters[1].Value = devtype ?? string.Empty;

            DataSet ds = SQLCEHelper.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Adds one more condition to the channel overload: ParentID must equal parentid. A null
        /// parentid is treated as an empty string, like the other text arguments.
        /// </summary>
        public bool DataExist(DateTime dt, string equipid, string devtype, string parentid, byte channel)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select DevName from tab_historydata where");
            strSql.Append(" devaddress=@DevAddress and ");
            strSql.Append(" devtype=@DevType and ");
            strSql.Append(" Channel=" + channel.ToString() + " and ");
            strSql.Append(" ParentID=@ParentID and ");
            strSql.Append("datediff(s,[datetime],'" + dt.ToString() + "')=0");
            SqlCeParameter[] parameters = {
					new SqlCeParameter("@DevAddress", SqlDbType.NVarChar),
					new SqlCeParameter("@DevType", SqlDbType.NVarChar),
					new SqlCeParameter("@ParentID", SqlDbType.NVarChar)};
            parameters[0].Value = equipid ?? string.Empty;
            parameters[1].Value = devtype ?? string.Empty;
            parameters[2].Value = parentid ?? string.Empty;

            DataSet ds = SQLCEHelper.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
        public void Add(Module.HistoryDataInfo model)
		{
			// Writes one reading into 19 columns; DataID is not among them. Each placeholder in
			// the values list pairs with the SqlCeParameter at the same position in the array
			// below, and the Value assignments rely on those indexes. A new column therefore needs
			// an entry at the same index in the column list, the placeholders, the array and the
			// assignments.
			StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into tab_HistoryData(");
            strSql.Append("DevName,DevLocation,DevKey,TempValue,HumiValue,DewValue,TempAlarmRange,HumiAlarmRange,[DateTime],[SaveTime],DevType,DevAddress,TempUnit,latitude,Longitude,speed,ParentID,Channel,ItemKey)");
			strSql.Append(" values (");
            strSql.Append("@DevName,@DevLocation,@DevKey,@TempValue,@HumiValue,@DewValue,@TempAlarmRange,@HumiAlarmRange,@DateTime,@SaveTime,@DevType,@DevAddress,@TempUnit,@latitude,@Longitude,@speed,@ParentID,@Channel,@ItemKey)");
            SqlCeParameter[] parameters = {
					new SqlCeParameter("@DevName", SqlDbType.NVarChar,255),
					new SqlCeParameter("@DevLocation", SqlDbType.NVarChar,255),
					new SqlCeParameter("@DevKey", SqlDbType.NVarChar,50),
					new SqlCeParameter("@TempValue", SqlDbType.Float),
					new SqlCeParameter("@HumiValue", SqlDbType.Float),
                    new SqlCeParameter("@DewValue", SqlDbType.Float),
                    new SqlCeParameter("@TempAlarmRange", SqlDbType.NVarChar,50),
                    new SqlCeParameter("@HumiAlarmRange", SqlDbType.NVarChar,50),
					new SqlCeParameter("@DateTime", SqlDbType.DateTime),
					new SqlCeParameter("@SaveTime", SqlDbType.NVarChar,50),
					new SqlCeParameter("@DevType", SqlDbType.NVarChar,50),
					new SqlCeParameter("@DevAddress", SqlDbType.NVarChar,50),
                    new SqlCeParameter("@TempUnit", SqlDbType.NVarChar,1),
                    new SqlCeParameter("@latitude", SqlDbType.NVarChar,50),
                    new SqlCeParameter("@Longitude", SqlDbType.NVarChar,50),
                    new SqlCeParameter("@speed", SqlDbType.NVarChar,50),
                    new SqlCeParameter("@ParentID", SqlDbType.NVarChar,50),
                    new SqlCeParameter("@Channel", SqlDbType.Int),
                    new SqlCeParameter("@ItemKey", SqlDbType.NVarChar,50)
                    };
			parameters[0].Value = model.DevName;
			parameters[1].Value = model.DevLocation;
            parameters[2].Value = model.DevKey;
			parameters[3].Value = model.TempValue;
			parameters[4].Value = model.HumiValue;
            parameters[5].Value = model.DewValue;
            parameters[6].Value = model.TempAlarmRange;
            parameters[7].Value = model.HumiAlarmRange;
			parameters[8].Value = model.DateTime;
			// model.Time is stored as text in SaveTime. model.DateTime is the typed reading time
			// that DataExist and the Get methods compare and sort on.
			parameters[9].Value = model.Time;
			parameters[10].Value = model.DevType;
			parameters[11].Value = model.Address;
            parameters[12].Value = model.TempUnit;
            parameters[13].Value = model.Latitude;
            parameters[14].Value = model.Longitude;
            parameters[15].Value = model.Speed;
            parameters[16].Value = model.ParentID;
            parameters[17].Value = model.Channel;
            // DeleteTheDuplicates groups on ItemKey, so if two rows share an ItemKey, only the one
            // with the smallest DataID survives that cleanup.
            parameters[18].Value = model.ItemKey;
			SQLCEHelper.ExecuteSql(strSql.ToString(),parameters);
		}
        public int Sync(int Address,Module.ModuleInfo model)
        {
            // Sets DevKey to model.Key on one device's history rows and returns the number of rows
            // changed. Rows are always filtered by DevType and ParentID. PC6000 devices are
            // further matched on Channel equal to StartRegisterAddr; every other type is matched
            // on DevAddress equal to model.Address.
            int i = 0;
            string strSql=string.Empty;
            StringBuilder str = new StringBuilder();
            str.Append("update tab_HistoryData set ");
            str.Append("DevKey=@DevKey ");
            SqlCeParameter[] parameters = {
					new SqlCeParameter("@DevKey", SqlDbType.NVarChar),
					new SqlCeParameter("@ParentID", SqlDbType.NVarChar)};
            // Appending "" turns a null Key or ParentID into an empty string, so the parameter is
            // never null.
            parameters[0].Value = model.Key + "";
            parameters[1].Value = model.ParentID + "";
            if (model.DevType == Module.DeviceModel.DeviceType.PC6000)
            {
                // Channel is compared with the register address written as quoted text; for
                // example, StartRegisterAddr 3 gives Channel='3'.
                strSql = "update tab_HistoryData set DevKey=@DevKey where DevType='" + model.DevType.ToString() + "'and Channel='" + model.StartRegisterAddr.ToString() + "' and ParentID=@ParentID";
                i = SQLCEHelper.ExecuteSql(strSql, parameters);
            }
            else if (model.DevType == Module.DeviceModel.DeviceType.YYF)
            {
                // The YYF branch builds exactly the same statement as the default branch below.
                strSql = "update tab_HistoryData set DevKey=@DevKey where DevType='" + model.DevType.ToString() + "' and ParentID=@ParentID and DevAddress='" + model.Address.ToString() + "'";
                i = SQLCEHelper.ExecuteSql(strSql, parameters);
            }
            else
            {
                strSql = "update tab_HistoryData set DevKey=@DevKey where DevType='" + model.DevType.ToString() + "' and ParentID=@ParentID and DevAddress='" + model.Address.ToString() + "'";
                i = SQLCEHelper.ExecuteSql(strSql, parameters);
            }
            return i;
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public bool Update(Module.HistoryDataInfo model)
		{
			// Changes only DevName, DevLocation, TempValue, HumiValue and DateTime of the row
			// whose DataID equals model.DataID; all other columns keep their stored values.
			// Returns true when at least one row was updated and false when no row has that
			// DataID.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update tab_HistoryData set ");
			strSql.Append("DevName=@DevName,");
            strSql.Append("DevLocation=@DevLocation,");
            strSql.Append("TempValue=@TempValue,");
            strSql.Append("HumiValue=@HumiValue,");
            strSql.Append("[DateTime]=@DateTime");
			strSql.Append(" where DataID=@DataID");
			SqlCeParameter[] parameters = {
					new SqlCeParameter("@DevName", SqlDbType.NVarChar,50),
					new SqlCeParameter("@DevLocation", SqlDbType.NVarChar,255),
					new SqlCeParameter("@TempValue", SqlDbType.Float),
                    new SqlCeParameter("@HumiValue", SqlDbType.Float),
					new SqlCeParameter("@DateTime", SqlDbType.DateTime),
					new SqlCeParameter("@DataID", SqlDbType.NVarChar,10)};
			parameters[0].Value = model.DevName;
            parameters[1].Value = model.DevLocation;
            parameters[2].Value = model.TempValue;
            parameters[3].Value = model.HumiValue;
            parameters[4].Value = model.DateTime;
            parameters[5].Value = model.DataID;

			int rows=SQLCEHelper.ExecuteSql(strSql.ToString(),parameters);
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
		/// 删除数据
		/// </summary>
		public bool Delete(string Sqlwhere)
		{
			
			// Sqlwhere is appended as raw SQL after "where". A null or empty value deletes every
			// row of tab_HistoryData. Returns true only when at least one row was removed.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from tab_HistoryData ");
            if (!string.IsNullOrEmpty(Sqlwhere))
            {
                strSql.Append(" where " + Sqlwhere);
            }
			SqlCeParameter[] parameters = {
            
					};
			int rows=SQLCEHelper.ExecuteSql(strSql.ToString(),parameters);
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
        public Module.HistoryDataInfo GetModel()
		{
			
			// Selects the whole table, using the always-true condition 1=1, and maps only the
			// first returned row. There is no ORDER BY, so the database decides which row comes
			// first. Returns null when the table is empty. Channel and ItemKey are not selected,
			// so those model fields keep their defaults.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select DataID,DevName,DevLocation,DevKey,TempValue,HumiValue,DewValue,TempAlarmRange,HumiAlarmRange,[DateTime],SaveTime,DevType,DevAddress,TempUnit,latitude,Longitude,speed,ParentID from tab_HistoryData ");
			strSql.Append(" where 1=1 ");
			SqlCeParameter[] parameters = {
               
					};
            Module.HistoryDataInfo model = new Module.HistoryDataInfo();
			DataSet ds=SQLCEHelper.Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
				model.DataID=ds.Tables[0].Rows[0]["DataID"].ToString();
				model.DevName=ds.Tables[0].Rows[0]["DevName"].ToString();
				model.DevLocation=ds.Tables[0].Rows[0]["DevLocation"].ToString();
                model.DevKey = ds.Tables[0].Rows[0]["DevKey"].ToString();
				// The numeric columns are converted through their text form with Convert.ToSingle.
				// This throws on text that is not a number, including the empty string a NULL
				// column produces.
				model.TempValue=Convert.ToSingle(ds.Tables[0].Rows[0]["TempValue"].ToString());
                model.HumiValue=Convert.ToSingle(ds.Tables[0].Rows[0]["HumiValue"].ToString());
                model.DewValue = Convert.ToSingle(ds.Tables[0].Rows[0]["DewValue"].ToString());
                model.TempAlarmRange = ds.Tables[0].Rows[0]["TempAlarmRange"].ToString();
                model.HumiAlarmRange = ds.Tables[0].Rows[0]["HumiAlarmRange"].ToString();
                model.DevType = ds.Tables[0].Rows[0]["DevType"].ToString();
                model.Address = ds.Tables[0].Rows[0]["DevAddress"].ToString();
                model.TempUnit = ds.Tables[0].Rows[0]["TempUnit"].ToString();
                model.Longitude = ds.Tables[0].Rows[0]["Longitude"].ToString();
                model.Latitude = ds.Tables[0].Rows[0]["latitude"].ToString();
                model.Speed = ds.Tables[0].Rows[0]["speed"].ToString();
                model.ParentID = ds.Tables[0].Rows[0]["ParentID"].ToString();
				// ToString turns DBNull into an empty string, so a NULL DateTime or SaveTime
				// leaves the model's default value instead of being parsed.
				if(ds.Tables[0].Rows[0]["DateTime"].ToString()!="")
				{
					model.DateTime=DateTime.Parse(ds.Tables[0].Rows[0]["DateTime"].ToString());
				}
				if (ds.Tables[0].Rows[0]["SaveTime"].ToString() != "")
				{
                    model.Time = ds.Tables[0].Rows[0]["SaveTime"].ToString();
				}
				return model;
			}
			else
			{
				return null;
			}
		}


		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetDataEdit(string strWhere)
		{
			// Returns DataID, name, type, location, temperature, humidity and reading time under
			// Chinese column aliases, oldest reading first. strWhere must not be null, because
			// Trim is called on it; an empty or blank string returns all rows.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select DataID as 编号,DevName as 设备名称,DevType as 设备类型,DevLocation as 位置 ,TempValue as 温度值,HumiValue as 湿度值,[DateTime] as 保存时间");
			strSql.Append(" FROM tab_HistoryData ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
            strSql.Append(" order by [DateTime]");
			return SQLCEHelper.Query(strSql.ToString());
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
            StringBuilder strSql = new StringBuilder();
            // Returns DataID plus the inserted columns except Channel and ItemKey, sorted by
            // DateTime ascending. The filter follows the same rules as in GetDataEdit.
            strSql.Append("select DataID,DevName,DevLocation,DevKey,DevAddress,TempValue,HumiValue,DewValue,TempAlarmRange,HumiAlarmRange,[DateTime],SaveTime,DevType,TempUnit,latitude,Longitude,speed,ParentID ");
			strSql.Append(" FROM tab_HistoryData ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			strSql.Append(" order by DateTime");
			return SQLCEHelper.Query(strSql.ToString());
		}
        public DataSet GetCompareData(int count,string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Sorts by DateTime ascending and keeps the first count rows, so the result is the
            // oldest count readings that pass the filter. For example, count 10 with a blank
            // strWhere returns the ten earliest rows of the table, with all columns.
            strSql.Append("select top ("+count.ToString()+") ");
            strSql.Append("* FROM tab_HistoryData ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by [DateTime]");
            return SQLCEHelper.Query(strSql.ToString());
        }
    }
}
