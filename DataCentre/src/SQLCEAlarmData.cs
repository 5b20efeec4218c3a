/*
 * Stores, updates and reads alarm records in the tab_AlarmData table through SQL Server Compact,
 * as one implementation of IDALAlarmData. The constructor puts the connection string into the
 * static SQLCEHelper, and every later call runs through that helper. Each method builds one SQL
 * statement, binds SqlCeParameter values by their array position, and hands the statement to
 * SQLCEHelper. Writes cover single inserts, batches of caller-built statements, rewriting DevKey
 * for a device, edits by DataID, marking alarms as handled, and removing duplicate ItemKey rows.
 * Reads return either one model or a DataSet sorted by alarm time.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlServerCe;
using System.Collections;

namespace DataCentre
{
    /// <summary>
    /// 数据访问类:AlarmData
    /// </summary>
    public class SQLCEAlarmData : IDALAlarmData
    {
        #region "构造函数"
        /// <summary>
        /// Assigns the string to a static member of SQLCEHelper rather than to this instance, so
        /// every SQLCEHelper call in the process uses whichever connection string was set last.
        /// </summary>
        public SQLCEAlarmData(string Connstring)
        {
            SQLCEHelper.connectionString = Connstring;
        }
        #endregion  BasicMethod

        #region  BasicMethod
        /// <summary>
        /// 插入数据语句集
        /// </summary>
        /// <param name="SQLStringList"></param>
        public void InsertDataSqlTran(ArrayList SQLStringList)
        {
            // The caller's list of ready-made SQL statements goes straight to
            // SQLCEHelper.ExecuteSqlTran; nothing here builds, checks or reorders them.
            SQLCEHelper.ExecuteSqlTran(SQLStringList);
        }
        /// <summary>
        /// 删除重复数据
        /// </summary>
        /// <returns></returns>
        public int DeleteTheDuplicates()
        {
            try
            {
                // For each ItemKey this keeps only the row with the smallest DataID and deletes
                // the rest. For example, rows with ItemKey A and DataIDs 3, 7 and 9 leave only 3.
                // Rows whose ItemKey is NULL also fall into one group, so only one of them
                // survives.
                string sql = "DELETE FROM tab_AlarmData WHERE dataid not in (select min(dataid) from tab_AlarmData group by itemkey)";
                return SQLCEHelper.ExecuteSql(sql);
            }
            catch
            {
                // Every exception is swallowed here, so a result of 0 means either that there were
                // no duplicates or that the delete failed.
                return 0;
            }
        }
        /// <summary>
        /// 判断一条记录是否存在
        /// 唯一性确定一条记录的关键字为设备地址、时间、设备类型
        /// </summary>
        public bool DataExist(DateTime dt, string equipid, string devtype)
        {
            // Looks for an existing row that has the same address, the same device type and an
            // alarm time in the same second, and answers whether one was found.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select DevName from tab_AlarmData where");
            strSql.Append(" DevAddr=@DevAddr and ");
            strSql.Append(" DevType=@DevType and ");
            // datediff in seconds counts the second boundaries crossed. Times of 10:00:05.2 and
            // 10:00:05.9 give 0 and match, but 10:00:05.9 and 10:00:06.1 give 1 and do not match,
            // even though they are only 0.2 s apart.
            strSql.Append("datediff(s,[datetime],@DateTime)=0");
            SqlCeParameter[] parameters = {
					new SqlCeParameter("@DevAddr", SqlDbType.NVarChar,50),
					new SqlCeParameter("@DevType", SqlDbType.NVarChar,50),
					new SqlCeParameter("@DateTime", SqlDbType.DateTime)};
            // Appending an empty string turns a null argument into an empty string, so the
            // parameters are never null.
            parameters[0].Value = equipid + "";
            parameters[1].Value = devtype + "";
            parameters[2].Value = dt;

            DataSet ds = SQLCEHelper.Query(strSql.ToString(), parameters);
            object obj = null;
            // Only the first returned row is looked at. The answer is true only when that row's
            // DevName is not NULL, so a matching row with a NULL DevName still gives false.
            if (ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0][0] != DBNull.Value)
            {
                obj = ds.Tables[0].Rows[0][0];
            }
            if (obj == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Runs the same check as the three-argument overload but also requires ParentID to match,
        /// so a row with the same address, type and second under another parent counts as absent.
        /// </summary>
        public bool DataExist(DateTime dt, string equipid, string devtype, string parentID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select DevName from tab_AlarmData where");
            strSql.Append(" DevAddr=@DevAddr and ");
            strSql.Append(" DevType=@DevType and ");
            strSql.Append(" ParentID=@ParentID and ");
            strSql.Append("datediff(s,[datetime],@DateTime)=0");
            SqlCeParameter[] parameters = {
					new SqlCeParameter("@DevAddr", SqlDbType.NVarChar,50),
					new SqlCeParameter("@DevType", SqlDbType.NVarChar,50),
					new SqlCeParameter("@ParentID", SqlDbType.NVarChar,50),
					new SqlCeParameter("@DateTime", SqlDbType.DateTime)};
            parameters[0].Value = equipid + "";
            parameters[1].Value = devtype + "";
            // A null parentID becomes an empty string here, so it matches only rows whose ParentID
            // is an empty string, never rows where it is NULL.
            parameters[2].Value = parentID + "";
            parameters[3].Value = dt;

            DataSet ds = SQLCEHelper.Query(strSql.ToString(), parameters);
            object obj = null;
            if (ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0][0] != DBNull.Value)
            {
                obj = ds.Tables[0].Rows[0][0];
            }
            if (obj == null)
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
        public void Add(Module.AlarmDataInfo model)
        {
             // Inserts one alarm row without giving a DataID. The array below is filled by index,
             // so each position must stay in line with both the parameter names and the model
             // fields assigned to it.
             StringBuilder strSql=new StringBuilder();
                        strSql.Append("insert into tab_AlarmData(");
                        strSql.Append("DevName,DevLocation,DevKey,AlarmType,DataValue,AlarmRange,DateTime,DevType,DevAddr,Channel,ParentID,ItemKey)");
                        strSql.Append(" values (");
                        strSql.Append("@DevName,@DevLocation,@DevKey,@AlarmType,@DataValue,@AlarmRange,@DateTime,@DevType,@DevAddr,@Channel,@ParentID,@ItemKey)");
                        SqlCeParameter[] parameters = {
					new SqlCeParameter("@DevName", SqlDbType.NVarChar,50),
					new SqlCeParameter("@DevLocation", SqlDbType.NVarChar,255),
					new SqlCeParameter("@DevKey", SqlDbType.NVarChar,50),
					new SqlCeParameter("@AlarmType", SqlDbType.NVarChar,50),
					new SqlCeParameter("@DataValue", SqlDbType.Float),
					new SqlCeParameter("@AlarmRange", SqlDbType.NVarChar,50),
					new SqlCeParameter("@DateTime", SqlDbType.DateTime),
					new SqlCeParameter("@DevType", SqlDbType.NVarChar,50),
					new SqlCeParameter("@DevAddr", SqlDbType.NVarChar,50),
					new SqlCeParameter("@Channel", SqlDbType.Int),
                new SqlCeParameter("@ParentID", SqlDbType.NVarChar, 50),
                new SqlCeParameter("@ItemKey", SqlDbType.NVarChar, 50)};

            parameters[0].Value = model.DevName;
            parameters[1].Value = model.DevLocation;
            parameters[2].Value = model.DevKey;
            parameters[3].Value = model.AlarmType;
            parameters[4].Value = model.DataValue;
            parameters[5].Value = model.AlarmRange;
            parameters[6].Value = model.DateTime;
            parameters[7].Value = model.DevType;
            parameters[8].Value = model.DevAddress;
            parameters[9].Value = model.Channel;
            parameters[10].Value = model.ParentID;
            parameters[11].Value = model.ItemKey;
            // The number returned by ExecuteSql is not used, so the caller gets no row count back
            // from Add.
            SQLCEHelper.ExecuteSql(strSql.ToString(), parameters);
        }
       
        /// <summary>
        /// 同步设备Key
        /// </summary>
        /// <param name="Address"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Sync(int Address, Module.ModuleInfo model) 
       
        {
            // Sets DevKey to model.Key on the stored alarm rows of one device, and chooses the
            // match columns by model.DevType.
            int i = 0;
            string sql = string.Empty;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update tab_AlarmData set ");
            strSql.Append("DevKey=@DevKey ");
            // Un16Holding03FC rows are matched on Channel instead of DevAddr, with Channel
            // compared to the text of StartRegisterAddr. For example, a StartRegisterAddr of 40
            // updates rows under the same ParentID whose Channel equals 40.
            if (model.DevType == Module.DeviceModel.DeviceType.Un16Holding03FC)
            {
                sql = "update tab_AlarmData set DevKey=@DevKey where DevType=@DevType and Channel=@Channel and ParentID=@ParentID";
                SqlCeParameter[] parameters = {
					new SqlCeParameter("@DevKey", SqlDbType.NVarChar,50),
					new SqlCeParameter("@DevType", SqlDbType.NVarChar,50),
					new SqlCeParameter("@Channel", SqlDbType.NVarChar,50),
					new SqlCeParameter("@ParentID", SqlDbType.NVarChar,50)};
                // model.Key + "" writes an empty string, not NULL, when Key is null.
                parameters[0].Value = model.Key + "";
                parameters[1].Value = model.DevType.ToString();
                parameters[2].Value = model.StartRegisterAddr.ToString();
                parameters[3].Value = model.ParentID + "";
                i = SQLCEHelper.ExecuteSql(sql, parameters);
            }
            else if (model.DevType == Module.DeviceModel.DeviceType.SZCGQ)
            {
                // SZCGQ devices are matched on type, ParentID and the text of model.Address.
                sql = "update tab_AlarmData set DevKey=@DevKey where DevType=@DevType and ParentID=@ParentID and DevAddr=@DevAddr";
                SqlCeParameter[] parameters = {
					new SqlCeParameter("@DevKey", SqlDbType.NVarChar,50),
					new SqlCeParameter("@DevType", SqlDbType.NVarChar,50),
					new SqlCeParameter("@ParentID", SqlDbType.NVarChar,50),
					new SqlCeParameter("@DevAddr", SqlDbType.NVarChar,50)};
                parameters[0].Value = model.Key + "";
                parameters[1].Value = model.DevType.ToString();
                parameters[2].Value = model.ParentID + "";
                parameters[3].Value = model.Address.ToString();
                i = SQLCEHelper.ExecuteSql(sql, parameters);
            }
            else
            {
                // Every other device type uses the same match as SZCGQ.
                sql = "update tab_AlarmData set DevKey=@DevKey where DevType=@DevType and ParentID=@ParentID and DevAddr=@DevAddr";
                SqlCeParameter[] parameters = {
					new SqlCeParameter("@DevKey", SqlDbType.NVarChar,50),
					new SqlCeParameter("@DevType", SqlDbType.NVarChar,50),
					new SqlCeParameter("@ParentID", SqlDbType.NVarChar,50),
					new SqlCeParameter("@DevAddr", SqlDbType.NVarChar,50)};
                parameters[0].Value = model.Key + "";
                parameters[1].Value = model.DevType.ToString();
                parameters[2].Value = model.ParentID + "";
                parameters[3].Value = model.Address.ToString();
                i = SQLCEHelper.ExecuteSql(sql, parameters);
            }
            // Returns the count from whichever branch ran; 0 when no row matched.
            return i;
        }
        /// <summary>
        /// 修改一条数据
        /// </summary>
        public bool Update(Module.AlarmDataInfo model)
        {
            // Rewrites the name, location, alarm type, value, range and time of the row whose
            // DataID matches. DevKey, DevType, DevAddr, Channel, ParentID and ItemKey keep their
            // stored values.
            StringBuilder strSql=new StringBuilder();
                        strSql.Append("update tab_AlarmData set ");
                        strSql.Append("DevName=@DevName,");
                        strSql.Append("DevLocation=@DevLocation,");
                        strSql.Append("AlarmType=@AlarmType,");
                        strSql.Append("DataValue=@DataValue,");
                        strSql.Append("AlarmRange=@AlarmRange,");
                        strSql.Append("DateTime=@DateTime");
                        strSql.Append(" where DataID=@DataID");
                        SqlCeParameter[] parameters = {
					new SqlCeParameter("@DevName", SqlDbType.NVarChar,50),
					new SqlCeParameter("@DevLocation", SqlDbType.NVarChar,255),
					new SqlCeParameter("@AlarmType", SqlDbType.NVarChar,50),
					new SqlCeParameter("@DataValue", SqlDbType.Float),
					new SqlCeParameter("@AlarmRange", SqlDbType.NVarChar,50),
					new SqlCeParameter("@DateTime", SqlDbType.DateTime),
					new SqlCeParameter("@DataID", SqlDbType.NVarChar,10)};
            parameters[0].Value = model.DevName;
            parameters[1].Value = model.DevLocation;
            parameters[2].Value = model.AlarmType;
            parameters[3].Value = model.DataValue;
            parameters[4].Value = model.AlarmRange;
            parameters[5].Value = model.DateTime;
            parameters[6].Value = model.DataID;
            int rows = SQLCEHelper.ExecuteSql(strSql.ToString(), parameters);
            // True when at least one row changed; a DataID that matches nothing gives false.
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
        /// 报警处理并存入报警信息
        /// </summary>
        /// <param name="alarmtype">报警类型</param>
        /// <param name="value">报警值</param>
        /// <param name="time">报警时间</param>
        /// <param name="UserName">报警处理人</param>
        /// <param name="Method">具体方法</param>
        /// <returns></returns>
        public bool AlarmHandle(string alarmtype, float value, DateTime time, string UserName, string Method)
        {
            // Records how, by whom and when an alarm was handled. Rows are found by alarm type,
            // value and exact timestamp, unlike the whole-second match in DataExist.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update tab_AlarmData set ");
            strSql.Append("HandlingMethod=@HandlingMethod,");
            strSql.Append("HandlingUser=@HandlingUser,");
            strSql.Append("HandlingTime=@HandlingTime");
            // Every row that meets all three conditions is updated, so repeated identical alarms
            // are all marked handled together.
            strSql.Append(" where alarmtype=@AlarmType and DataValue=@DataValue and [DateTime]=@DateTime");
            SqlCeParameter[] parameters = {
					new SqlCeParameter("@HandlingMethod", SqlDbType.NVarChar,255),
					new SqlCeParameter("@HandlingUser",SqlDbType.NVarChar,50),
                    new SqlCeParameter("@HandlingTime",SqlDbType.DateTime),
                    new SqlCeParameter("@AlarmType", SqlDbType.NVarChar,50),
                    new SqlCeParameter("@DataValue", SqlDbType.Float),
                    new SqlCeParameter("@DateTime", SqlDbType.DateTime)};

            parameters[0].Value = Method;
            parameters[1].Value = UserName;
            // The handling time is the local clock at the moment of this call, not the alarm's own
            // time.
            parameters[2].Value = DateTime.Now;
            parameters[3].Value = alarmtype;
            parameters[4].Value = value;
            parameters[5].Value = time;

            int rows = SQLCEHelper.ExecuteSql(strSql.ToString(), parameters);
            // True means at least one row was marked.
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
        /// 删除全部数据
        /// </summary>
        public bool Delete()
        {
            // Empties tab_AlarmData completely; there is no condition and nothing is bound.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("delete from tab_AlarmData ");
            SqlCeParameter[] parameters = {
			};

            int rows = SQLCEHelper.ExecuteSql(strSql.ToString(), parameters);
            // Returns false when the table was already empty, because no rows were affected.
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
        /// 得到一个对象实体
        /// </summary>
        public Module.AlarmDataInfo GetModel()
        {
                        // Has no filter and no ORDER BY, so the row returned is whichever the
                        // engine gives first. Channel, ParentID and ItemKey are not selected and
                        // are not filled.
                        StringBuilder strSql=new StringBuilder();
                        strSql.Append("select DataID,DevName,DevLocation,DevKey,AlarmType,DataValue,AlarmRange,DateTime,DevType,DevAddr from tab_AlarmData ");
            strSql.Append(" where 1=1 ");
            SqlCeParameter[] parameters = {
			};

            Module.AlarmDataInfo model = new Module.AlarmDataInfo();
            DataSet ds = SQLCEHelper.Query(strSql.ToString(), parameters);

            if (ds.Tables[0].Rows.Count > 0)
            {
                model.DevName = ds.Tables[0].Rows[0]["DevName"].ToString();
                model.DataID = ds.Tables[0].Rows[0]["DataID"].ToString();
                model.DevLocation = ds.Tables[0].Rows[0]["DevLocation"].ToString();
                model.DevKey = ds.Tables[0].Rows[0]["DevKey"].ToString();
                model.AlarmType = ds.Tables[0].Rows[0]["AlarmType"].ToString();
                // The value is read through its string form, so the column must hold a non-NULL
                // number for Convert.ToSingle to succeed.
                model.DataValue = Convert.ToSingle(ds.Tables[0].Rows[0]["DataValue"].ToString());
                model.AlarmRange = ds.Tables[0].Rows[0]["AlarmRange"].ToString();
                // A NULL time reads as an empty string; in that case the model keeps the DateTime
                // it was created with.
                if (ds.Tables[0].Rows[0]["DateTime"].ToString() != "")
                {
                    model.DateTime = DateTime.Parse(ds.Tables[0].Rows[0]["DateTime"].ToString());
                }
                model.DevType = ds.Tables[0].Rows[0]["DevType"].ToString();
                model.DevAddress = ds.Tables[0].Rows[0]["DevAddr"].ToString();
                return model;
            }
            else
            {
                // An empty table gives null, not an empty model.
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            // Returns every column, including the three handling columns.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select DataID,DevName,DevLocation,[DevKey],AlarmType,DataValue,AlarmRange,[DateTime],DevType,DevAddr,HandlingMethod,HandlingUser,HandlingTime ");
            strSql.Append(" FROM tab_AlarmData ");
            // strWhere is inserted word for word after WHERE, so it must be a complete condition
            // written with this table's column names. A blank or whitespace-only value returns all
            // rows, and a null value throws on Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // Rows come back with the oldest alarm first.
            strSql.Append(" order by DateTime");
            return SQLCEHelper.Query(strSql.ToString());
        }
        /// <summary>
        /// 获得数据列表：用于编辑阶段
        /// </summary>
        public DataSet GetListEdit(string strWhere)
        {
            // Applies the same filter and sort as GetList but returns only seven columns, renamed
            // with Chinese captions for display: number, device name, location, alarm type, alarm
            // value, set range and alarm time. DevKey, type, address and handling columns are left
            // out.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select DataID as 编号, DevName as 设备名称,DevLocation as 设备位置,AlarmType as 报警类型,DataValue as 报警值,AlarmRange as 报警设定范围,[DateTime] as 报警时间 ");
            strSql.Append(" FROM tab_AlarmData ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // The sort uses the underlying DateTime column, which the select list renames only in
            // the output.
            strSql.Append(" order by DateTime");
            return SQLCEHelper.Query(strSql.ToString());

        }
        #endregion  Method
    }
}
