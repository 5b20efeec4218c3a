/*
 * Reads and writes temperature and humidity history rows in tab_HistoryData through the static
 * SQLHelper. The constructor stores the connection string in SQLHelper's static field. Every
 * instance, and the syslog and user classes that do the same, therefore share whichever string was
 * set last. Inserts, existence checks, DevKey sync and single-row updates bind their values as
 * SqlParameters. The list, edit, compare and delete methods append the caller's filter text
 * directly after WHERE.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections;
using Module;

namespace DataCentre
{

    /// <summary>
    /// Implements IDALHistoryData over SQL Server and holds no fields of its own; all connection
    /// state lives in SQLHelper.
    /// </summary>
    public class SqlHistroyData : IDALHistoryData
    {
        /// <summary>
        /// Overwrites SQLHelper.connectionString. Constructing this object redirects every later
        /// SQLHelper call in the process, not only the calls made through this instance.
        /// </summary>
        public SqlHistroyData(string Connstring)
        {
            SQLHelper.connectionString = Connstring;
        }
        /// <summary>
        /// 删除重复数据
        /// </summary>
        /// <returns></returns>
        public int DeleteTheDuplicates()
        {
            // Any exception is swallowed and reported as 0, the same value a run that finds no
            // duplicates would give.
            try
            {
                // For each ItemKey that occurs more than once, only the row with the smallest
                // DataID is kept. Example: ItemKey K on DataIDs 3, 7 and 9 has minimum 3, so 7 and
                // 9 are deleted and 3 survives. A key with a single row is never touched, because
                // the first subquery lists only keys with a count above one. count(itemkey) skips
                // NULL keys, so rows without an ItemKey are never deleted here.
                string sqlStr = "delete from tab_HistoryData where itemkey in (select itemkey from tab_HistoryData group by itemkey having count(itemkey) > 1) and dataid not in (select min(dataid) from tab_HistoryData group by itemkey having count(itemkey)>1)";
                return SQLHelper.ExecuteSql(sqlStr);
            }
            catch { return 0; }
        }
        /// <summary>
        /// 采用Tran方式插入
        /// </summary>
        /// <param name="SQLStringList"></param>
        public void InsertDataSqlTran(System.Collections.ArrayList SQLStringList)
        {
            // Nothing here inspects the list; its contents go straight to
            // SQLHelper.ExecuteSqlTran, and no result is returned to the caller.
            SQLHelper.ExecuteSqlTran(SQLStringList);
        }
        /// <summary>
        /// Checks whether a history row exists for this device address and type within the same
        /// second as dt. datediff(s, ...) counts second boundaries crossed. So 10:00:00.200 and
        /// 10:00:00.900 give 0 and match, while 10:00:00.900 and 10:00:01.100 give 1 and do not,
        /// even though they are closer.
        /// </summary>
        public bool DataExist(DateTime dt, string equipid, string devtype)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select DevName from tab_historydata where");
            strSql.Append(" devaddress=@devaddress and ");
            strSql.Append(" devtype=@devtype and ");
            strSql.Append("datediff(s,[datetime],@datetime)=0");
            SqlParameter[] parameters = {
					new SqlParameter("@devaddress", SqlDbType.NVarChar,50),
					new SqlParameter("@devtype", SqlDbType.NVarChar,50),
					new SqlParameter("@datetime", SqlDbType.DateTime)};
            // A null address or type is sent as an empty string, so it matches rows stored with
            // empty text; NULL columns in the table never satisfy the equality test.
            parameters[0].Value = (object)equipid ?? string.Empty;
            parameters[1].Value = (object)devtype ?? string.Empty;
            parameters[2].Value = dt;
            DataSet ds = SQLHelper.Query(strSql.ToString(), parameters);
            // Only the row count is read and the DevName values are ignored; two or more matching
            // rows also return true.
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
        /// Same second-level match as the overload above, narrowed to one channel.
        /// </summary>
        public bool DataExist(DateTime dt, string equipid, string devtype, byte channel)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select DevName from tab_historydata where");
            strSql.Append(" devaddress=@devaddress and ");
            strSql.Append(" devtype=@devtype and ");
            // The channel is written into the SQL text as a literal rather than bound; being a
            // byte, it can only render as digits from 0 to 255.
            strSql.Append(" Channel=" + channel.ToString() + " and ");
            strSql.Append("datediff(s,[datetime],@datetime)=0");
            SqlParameter[] parameters = {
					new SqlParameter("@devaddress", SqlDbType.NVarChar,50),
					new SqlParameter("@devtype", SqlDbType.NVarChar,50),
					new SqlParameter("@datetime", SqlDbType.DateTime)};
            parameters[0].Value = (object)equipid ?? string.Empty;
            parameters[1].Value = (object)devtype ?? string.Empty;
            parameters[2].Value = dt;
            DataSet ds = SQLHelper.Query(strSql.ToString(), parameters);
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
        /// Adds a ParentID equality to the channel overload. A null parentid is sent as empty text,
        /// like the other strings.
        /// </summary>
        public bool DataExist(DateTime dt, string equipid, string devtype, string parentid, byte channel)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select DevName from tab_historydata where");
            strSql.Append(" devaddress=@devaddress and ");
            strSql.Append(" devtype=@devtype and ");
            strSql.Append(" Channel=" + channel.ToString() + " and ");
            strSql.Append(" ParentID=@ParentID and ");
            strSql.Append("datediff(s,[datetime],@datetime)=0");
            // SqlClient binds these by name, so their order need not follow the SQL text. The
            // Value assignments below go by array index, though, so index 2 is ParentID and index
            // 3 is the datetime.
            SqlParameter[] parameters = {
					new SqlParameter("@devaddress", SqlDbType.NVarChar,50),
					new SqlParameter("@devtype", SqlDbType.NVarChar,50),
					new SqlParameter("@ParentID", SqlDbType.NVarChar,50),
					new SqlParameter("@datetime", SqlDbType.DateTime)};
            parameters[0].Value = (object)equipid ?? string.Empty;
            parameters[1].Value = (object)devtype ?? string.Empty;
            parameters[2].Value = (object)parentid ?? string.Empty;
            parameters[3].Value = dt;
            DataSet ds = SQLHelper.Query(strSql.ToString(), parameters);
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
        /// Inserts one history row with all nineteen columns bound from the model. The int returned
        /// by ExecuteSql is discarded, so callers get no row count.
        /// </summary>
        public void Add(Module.HistoryDataInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into tab_HistoryData(");
            strSql.Append("DevName,DevLocation,DevKey,TempValue,HumiValue,DewValue,TempAlarmRange,HumiAlarmRange,[DateTime],[SaveTime],DevType,DevAddress,TempUnit,latitude,Longitude,speed,ParentID,Channel,ItemKey)");
            strSql.Append(" values (");
            strSql.Append("@DevName,@DevLocation,@DevKey,@TempValue,@HumiValue,@DewValue,@TempAlarmRange,@HumiAlarmRange,@DateTime,@SaveTime,@DevType,@DevAddress,@TempUnit,@latitude,@Longitude,@speed,@ParentID,@Channel,@ItemKey)");
            // Each Value assignment below is by array index and must stay aligned with this list;
            // inserting a parameter in the middle shifts every later index.
            SqlParameter[] parameters = {
					new SqlParameter("@DevName", SqlDbType.NVarChar,255),
					new SqlParameter("@DevLocation", SqlDbType.NVarChar,255),
					new SqlParameter("@DevKey", SqlDbType.NVarChar,50),
					new SqlParameter("@TempValue", SqlDbType.Float),
					new SqlParameter("@HumiValue", SqlDbType.Float),
					new SqlParameter("@DewValue", SqlDbType.Float),
					new SqlParameter("@TempAlarmRange", SqlDbType.NVarChar,50),
					new SqlParameter("@HumiAlarmRange", SqlDbType.NVarChar,50),
					new SqlParameter("@DateTime", SqlDbType.DateTime),
					new SqlParameter("@SaveTime", SqlDbType.NVarChar,50),
					new SqlParameter("@DevType", SqlDbType.NVarChar,50),
                    new SqlParameter("@DevAddress",SqlDbType.NVarChar,50),
                    new SqlParameter("@TempUnit",SqlDbType.NVarChar,1),
                    new SqlParameter("@latitude",SqlDbType.NVarChar,50),
                    new SqlParameter("@Longitude",SqlDbType.NVarChar,50),
                    new SqlParameter("@speed",SqlDbType.NVarChar,50),
                    new SqlParameter("@ParentID",SqlDbType.NVarChar,50),
                    new SqlParameter("@Channel",SqlDbType.Int),
                    new SqlParameter("@ItemKey",SqlDbType.NVarChar,50)};
            parameters[0].Value = model.DevName;
            parameters[1].Value = model.DevLocation;
            parameters[2].Value = model.DevKey;
            parameters[3].Value = model.TempValue;
            parameters[4].Value = model.HumiValue;
            parameters[5].Value = model.DewValue;
            parameters[6].Value = model.TempAlarmRange;
            parameters[7].Value = model.HumiAlarmRange;
            parameters[8].Value = model.DateTime;
            // model.Time fills the SaveTime column, which is bound as NVarChar text of size 50,
            // not as a DateTime.
            parameters[9].Value = model.Time;
            parameters[10].Value = model.DevType;
            parameters[11].Value = model.Address;
            parameters[12].Value = model.TempUnit;
            parameters[13].Value = model.Latitude;
            parameters[14].Value = model.Longitude;
            parameters[15].Value = model.Speed;
            parameters[16].Value = model.ParentID;
            parameters[17].Value = model.Channel;
            parameters[18].Value = model.ItemKey;
            SQLHelper.ExecuteSql(strSql.ToString(), parameters);

        }

        /// <summary>
        /// Delegates straight to SQLHelper.ConnectInit without adding anything.
        /// </summary>
        public void ConnectInit()
        {
            SQLHelper.ConnectInit();
        }

        /// <summary>
        /// 同步设备(正确的设备对象）
        /// </summary>
        /// <param name="model">通信同步过来的设备</param>
        /// <returns></returns>
        public int Sync(int Address, ModuleInfo model)
        {
            // Rewrites DevKey on the existing history rows of the given device and returns the int
            // from ExecuteSql, where 0 means no row matched. All branches share one parameter
            // array, and each statement references only the names it needs.
            int IsSucess = 0;
            string Sql = String.Empty;

            StringBuilder strSql = new StringBuilder();
            strSql.Append("update tab_HistoryData set ");
            strSql.Append("DevKey=@DevKey ");
            SqlParameter[] parameters = {
					new SqlParameter("@DevKey", SqlDbType.NVarChar,50),
					new SqlParameter("@DevType", SqlDbType.NVarChar,50),
					new SqlParameter("@ParentID", SqlDbType.NVarChar,50),
					new SqlParameter("@DevAddress", SqlDbType.NVarChar,50),
					new SqlParameter("@Channel", SqlDbType.NVarChar,50)};
            // A null Key or ParentID is sent as empty text. DevType, Address and StartRegisterAddr
            // are converted to strings to fill the NVarChar parameters.
            parameters[0].Value = (object)model.Key ?? string.Empty;
            parameters[1].Value = model.DevType.ToString();
            parameters[2].Value = (object)model.ParentID ?? string.Empty;
            parameters[3].Value = model.Address.ToString();
            // @Channel is filled from StartRegisterAddr, so Environment devices are matched by
            // comparing that value with the Channel column.
            parameters[4].Value = model.StartRegisterAddr.ToString();
            // Environment devices are identified by type, channel and parent; every other type is
            // identified by type, parent and address. Example: an Environment device with
            // StartRegisterAddr 3 under parent P updates rows with its DevType, Channel '3' and
            // ParentID P, whatever their DevAddress.
            if (model.DevType == Module.DeviceModel.DeviceType.Environment)
            {
                Sql = "update tab_HistoryData set DevKey=@DevKey where DevType=@DevType and Channel=@Channel and ParentID=@ParentID";
                IsSucess = SQLHelper.ExecuteSql(Sql, parameters);

            }
            else if (model.DevType == Module.DeviceModel.DeviceType.SubDevice)
            {
                Sql = "update tab_HistoryData set DevKey=@DevKey where DevType=@DevType and ParentID=@ParentID and DevAddress=@DevAddress";
                IsSucess = SQLHelper.ExecuteSql(Sql, parameters);
            }
            else
            {
                Sql = "update tab_HistoryData set DevKey=@DevKey where DevType=@DevType and ParentID=@ParentID and DevAddress=@DevAddress";
                IsSucess = SQLHelper.ExecuteSql(Sql, parameters);
            }
            return IsSucess;
        }


        /// <summary>
        /// Overwrites the name, location, temperature, humidity and timestamp of the row whose
        /// DataID matches. DewValue, the alarm ranges, DevKey and the other columns keep their
        /// stored values. Returns true when at least one row changed, and false when no DataID
        /// matched.
        /// </summary>
        public bool Update(HistoryDataInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update tab_HistoryData set ");
            strSql.Append("DevName=@DevName,");
            strSql.Append("DevLocation=@DevLocation,");
            strSql.Append("TempValue=@TempValue,");
            strSql.Append("HumiValue=@HumiValue,");
            strSql.Append("[DateTime]=@DateTime");
            strSql.Append(" where DataID=@DataID");
            SqlParameter[] parameters = {
					new SqlParameter("@DevName", SqlDbType.NVarChar,50),
					new SqlParameter("@DevLocation", SqlDbType.NVarChar,255),
					new SqlParameter("@TempValue", SqlDbType.Float),
					new SqlParameter("@HumiValue", SqlDbType.Float),
					new SqlParameter("@DateTime", SqlDbType.DateTime),
					new SqlParameter("@DataID", SqlDbType.NVarChar,10)};
            parameters[0].Value = model.DevName;
            parameters[1].Value = model.DevLocation;
            parameters[2].Value = model.TempValue;
            parameters[3].Value = model.HumiValue;
            parameters[4].Value = model.DateTime;
            parameters[5].Value = model.DataID;

            int rows = SQLHelper.ExecuteSql(strSql.ToString(), parameters);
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
        /// A null or empty filter leaves out WHERE and deletes every row in the table. Otherwise
        /// the text is appended verbatim, so it must be a complete SQL condition. Returns true only
        /// if some row was removed.
        /// </summary>
        public bool Delete(string Sqlwhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from tab_HistoryData ");
            if (!string.IsNullOrEmpty(Sqlwhere))
                strSql.Append(" where " + Sqlwhere);
            SqlParameter[] parameters = { };
            int rows = SQLHelper.ExecuteSql(strSql.ToString(), parameters);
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
        /// Reads the first row of an unfiltered, unordered select, so which row comes back is up to
        /// the server; returns null when the table is empty. Channel and ItemKey are not read into
        /// the model.
        /// </summary>
        public HistoryDataInfo GetModel()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select DataID,DevName,DevLocation,DevKey,TempValue,HumiValue,DewValue,TempAlarmRange,HumiAlarmRange,[DateTime],SaveTime,DevType,DevAddress,TempUnit,latitude,Longitude,speed,ParentID from tab_HistoryData ");
            strSql.Append(" where 1=1 ");
            SqlParameter[] parameters = {

            };
            Module.HistoryDataInfo model = new Module.HistoryDataInfo();
            DataSet ds = SQLHelper.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                model.DataID = ds.Tables[0].Rows[0]["DataID"].ToString();
                model.DevName = ds.Tables[0].Rows[0]["DevName"].ToString();
                model.DevLocation = ds.Tables[0].Rows[0]["DevLocation"].ToString();
                model.DevKey = ds.Tables[0].Rows[0]["DevKey"].ToString();
                // TempValue, HumiValue and DewValue must hold numbers. A NULL turns into an empty
                // string here, and Convert.ToSingle throws FormatException on that.
                model.TempValue = Convert.ToSingle((ds.Tables[0].Rows[0]["TempValue"].ToString()));
                model.HumiValue = Convert.ToSingle((ds.Tables[0].Rows[0]["HumiValue"].ToString()));
                model.DewValue = Convert.ToSingle((ds.Tables[0].Rows[0]["DewValue"].ToString()));
                model.TempAlarmRange = ds.Tables[0].Rows[0]["TempAlarmRange"].ToString();
                model.HumiAlarmRange = ds.Tables[0].Rows[0]["HumiAlarmRange"].ToString();
                model.DevType = ds.Tables[0].Rows[0]["DevType"].ToString();
                model.Address = ds.Tables[0].Rows[0]["DevAddress"].ToString();
                model.TempUnit = ds.Tables[0].Rows[0]["TempUnit"].ToString();
                model.Longitude = ds.Tables[0].Rows[0]["Longitude"].ToString();
                model.Latitude = ds.Tables[0].Rows[0]["latitude"].ToString();
                model.Speed = ds.Tables[0].Rows[0]["speed"].ToString();
                model.ParentID = ds.Tables[0].Rows[0]["ParentID"].ToString();
                // DateTime and SaveTime are assigned only when the column text is non-empty, so a
                // NULL leaves the model's default value in place.
                if (ds.Tables[0].Rows[0]["DateTime"].ToString() != "")
                {
                    model.DateTime = DateTime.Parse(ds.Tables[0].Rows[0]["DateTime"].ToString());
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
        /// Returns rows for editing with each column renamed to a Chinese display caption, so
        /// readers of this DataSet must use the aliases, such as 编号 for DataID. strWhere must not
        /// be null, since Trim is called on it. Blank text returns all rows, oldest first.
        /// </summary>
        public DataSet GetDataEdit(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select DataID as 编号,DevName as 设备名称,DevType as 设备类型,DevLocation as 位置 ,TempValue as 温度值,HumiValue as 湿度值,[DateTime] as 保存时间");
            strSql.Append(" FROM tab_HistoryData ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by [DateTime]");
            return SQLHelper.Query(strSql.ToString());
        }
        /// <summary>
        /// Returns DataID and every column Add writes except Channel and ItemKey, ordered oldest
        /// first. strWhere must be non-null; blank text means no filter.
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append("select DataID,DevName,DevLocation,DevKey,DevAddress,TempValue,HumiValue,DewValue,TempAlarmRange,HumiAlarmRange,[DateTime],SaveTime,DevType,TempUnit,latitude,Longitude,speed,ParentID ");
            strSql.Append(" FROM tab_HistoryData ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by DateTime");
            return SQLHelper.Query(strSql.ToString());
        }
        /// <summary>
        /// Returns the first count matching rows by ascending [DateTime], that is, the earliest
        /// readings. Example: count 10 builds "select top 10* FROM tab_HistoryData" plus the filter
        /// and "order by [DateTime]". The count is formatted into the SQL text; 0 yields no rows.
        /// </summary>
        public DataSet GetCompareData(int count, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top " + count.ToString());
            strSql.Append("* FROM tab_HistoryData ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by [DateTime]");
            return SQLHelper.Query(strSql.ToString());
        }
    }

}
