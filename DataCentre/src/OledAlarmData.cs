/*
 * Reads and writes alarm records in the tab_AlarmData table through DbHelperOleDb, implementing
 * IDALAlarmData. Constructing an instance stores its connection string in DbHelperOleDb's static
 * field, which affects every other user of that helper in the process. Most methods build SQL text
 * with a StringBuilder and bind values through OleDbParameter arrays whose order must match the
 * placeholder order. Their affected-row counts are turned into bool results. Filter strings passed
 * to GetList and GetListEdit are appended verbatim after WHERE.
 */
using System;
using System.Linq;
using System.Data;
using System.Text;
using System.Data.OleDb;
using System.Collections;
using Module;

namespace DataCentre
{
    /// <summary> 
    /// 数据访问类:Access数据库的报警数据
    /// </summary>
    public class OledAlarmData : IDALAlarmData
    {
        /// <summary>
        /// Overwrites the shared static connection string, so the most recently constructed
        /// data-access object decides the database for all calls, including calls from other
        /// classes.
        /// </summary>
        public OledAlarmData(string Connstring)
        {
            DbHelperOleDb.connectstring = Connstring;
        }
        #region public mothed
         /// <summary>
        /// 删除重复数据
        /// </summary>
        /// <returns></returns>
        public int DeleteTheDuplicates()
        {
            // Keeps, for each ItemKey, only the row with the lowest DataID. If rows 3, 5 and 9
            // share one key, rows 5 and 9 are deleted. Any database error is swallowed and
            // reported as 0 rows removed.
            try
            {
                string strSql = "DELETE dataid FROM tab_AlarmData " +
                                "WHERE dataid not in (select min(dataid) from tab_AlarmData group by itemkey)";
                return DbHelperOleDb.ExecuteSql(strSql);
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// 采用事务的方式执行批量写入数据
        /// </summary>
        /// <param name="SQLStringList"></param>
        public void InsertDataSqlTran(ArrayList SQLStringList)
        {
            // Passes the list on unchanged; a failure anywhere rolls back the whole batch and the
            // exception reaches the caller.
            DbHelperOleDb.ExecuteSqlTran(SQLStringList);
        }

        /// <summary>
        /// 判断报警数据是否存在
        /// </summary>
        /// <param name="dt">时间</param>
        /// <param name="equipid">地址</param>
        /// <param name="devtype">设备类型</param>
        /// <returns></returns>
        public bool DataExist(DateTime dt, string equipid, string devtype)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select DevName from tab_AlarmData where");
            strSql.Append(" DevAddr=@DevAddr and ");
            strSql.Append(" DevType=@DevType and ");
            // A datediff of 0 seconds matches rows whose stored time falls in the same second as
            // dt. The address and type are bound as parameters, but dt is written into the SQL as
            // the text DateTime.ToString produces under the current culture.
            strSql.Append("datediff('s',[datetime],'" + dt.ToString() + "')=0");
            OleDbParameter[] parameters = {
                    new OleDbParameter("@DevAddr", OleDbType.VarChar,50),
                    new OleDbParameter("@DevType", OleDbType.VarChar,50)};
            // Null arguments are replaced by empty strings, so a null address only finds rows
            // whose DevAddr is an empty string.
            parameters[0].Value = equipid ?? string.Empty;
            parameters[1].Value = devtype ?? string.Empty;
            DataSet ds = DbHelperOleDb.Query(strSql.ToString(), parameters);
            object obj = ds.Tables[0].Rows.Count > 0 ? ds.Tables[0].Rows[0][0] : null;

            // Only the first row's DevName is checked, so a matching row whose DevName is null
            // still yields false.
            if (obj == null || obj is DBNull)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// 判断报警数据是否存在
        /// </summary>
        /// <param name="dt">时间</param>
        /// <param name="equipid">地址</param>
        /// <param name="devtype">设备类型</param>
        /// <returns></returns>
        public bool DataExist(DateTime dt, string equipid, string devtype, string parentID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select DevName from tab_AlarmData where");
            strSql.Append(" DevAddr=@DevAddr and ");
            strSql.Append(" DevType=@DevType and ");
            strSql.Append(" ParentID=@ParentID and ");
            // Matches the same way as the three-argument overload, further restricted to the given
            // ParentID.
            strSql.Append("datediff('s',[datetime],'" + dt.ToString() + "')=0");
            OleDbParameter[] parameters = {
                    new OleDbParameter("@DevAddr", OleDbType.VarChar,50),
                    new OleDbParameter("@DevType", OleDbType.VarChar,50),
                    new OleDbParameter("@ParentID", OleDbType.VarChar,50)};
            parameters[0].Value = equipid ?? string.Empty;
            parameters[1].Value = devtype ?? string.Empty;
            // Parameter order follows the placeholder order in the SQL: DevAddr, DevType,
            // ParentID.
            parameters[2].Value = parentID ?? string.Empty;
            DataSet ds = DbHelperOleDb.Query(strSql.ToString(), parameters);
            object obj = ds.Tables[0].Rows.Count > 0 ? ds.Tables[0].Rows[0][0] : null;

            if (obj == null || obj is DBNull)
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
        public void Add(AlarmDataInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into tab_AlarmData(");
            strSql.Append("DevName,DevLocation,DevKey,AlarmType,[DataValue],AlarmRange,[DateTime],DevType,DevAddr,Channel,ParentID,ItemKey)");
            strSql.Append(" values (");
            // The twelve placeholders are bound by position. The parameter array below must list
            // its values in this same column order, because the parameter names are not used for
            // matching.
            strSql.Append("@DevName,@DevLocation,@DevKey,@AlarmType,@DataValue,@AlarmRange,@DateTime,@DevType,@DevAddr,@Channel,@ParentID,@ItemKey)");
            OleDbParameter[] parameters = {
					new OleDbParameter("@DevName", OleDbType.VarChar,50),
					new OleDbParameter("@DevLocation", OleDbType.VarChar,255),
					new OleDbParameter("@[DevKey]", OleDbType.VarChar,50),
					new OleDbParameter("@AlarmType", OleDbType.VarChar,50),
					new OleDbParameter("@[DataValue]", OleDbType.Single),
					new OleDbParameter("@AlarmRange", OleDbType.VarChar,50),
					new OleDbParameter("@[DateTime]", OleDbType.Date),
					new OleDbParameter("@DevType", OleDbType.VarChar,50),
					new OleDbParameter("@DevAddr", OleDbType.VarChar,50),
					new OleDbParameter("@Channel", OleDbType.Integer),
                    new OleDbParameter("@ParentID", OleDbType.VarChar,50),
                    new OleDbParameter("@ItemKey", OleDbType.VarChar,50)};
            // Model properties are copied in placeholder order; DevAddress fills the DevAddr
            // column.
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
            // The affected row count is discarded, so a failed insert surfaces only as an
            // exception from the provider.
            DbHelperOleDb.ExecuteSql(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 更新Key
        /// </summary>
        public int Sync(int Address, ModuleInfo model)
        {
            int result = 0;
            string Where = string.Empty;
            OleDbParameter[] parameters = {
                    new OleDbParameter("@DevKey", OleDbType.VarChar,50),
                    new OleDbParameter("@ParentID", OleDbType.VarChar,50)};
            // A null Key or ParentID is written and matched as an empty string.
            parameters[0].Value = (object)model.Key ?? string.Empty;
            parameters[1].Value = (object)model.ParentID ?? string.Empty;
            // VirtualComm devices are matched by ParentID and by Channel equal to
            // StartRegisterAddr. Meter and every other type are matched by ParentID and by DevAddr
            // equal to Address, with identical SQL in both branches.
            if (model.DevType == Module.DeviceModel.DeviceType.VirtualComm)
            {
                // DevKey is bound first and ParentID second, matching the order in which they
                // appear in the statement.
                Where = "update tab_AlarmData set DevKey=@DevKey where DevType='" + model.DevType.ToString() + "'and Channel='" + model.StartRegisterAddr.ToString() + "' and ParentID=@ParentID";
                result = DbHelperOleDb.ExecuteSql(Where, parameters);
            }
            else if (model.DevType == Module.DeviceModel.DeviceType.Meter)
            {
                Where = "update tab_AlarmData set DevKey=@DevKey where DevType='" + model.DevType.ToString() + "' and ParentID=@ParentID and DevAddr='" + model.Address.ToString() + "'";
                result = DbHelperOleDb.ExecuteSql(Where, parameters);
            }
            else
            {
                Where = "update tab_AlarmData set DevKey=@DevKey where DevType='" + model.DevType.ToString() + "' and ParentID=@ParentID and DevAddr='" + model.Address.ToString() + "'";
                result = DbHelperOleDb.ExecuteSql(Where, parameters);
            }           
            // The number of rows whose DevKey was rewritten, or 0 when nothing matched.
            return result;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(AlarmDataInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update tab_AlarmData set ");
            strSql.Append("DevName=@DevName,");
            strSql.Append("DevLocation=@DevLocation,");
            strSql.Append("AlarmType=@AlarmType,");
            strSql.Append("DataValue=@DataValue,");
            strSql.Append("AlarmRange=@AlarmRange,");
            strSql.Append("[DateTime]=[@DateTime]");
            strSql.Append(" where DataiD=@DataID");
            // Seven values are bound by position in SET order, with DataID last for the WHERE
            // clause.
            OleDbParameter[] parameters = {
					
					new OleDbParameter("@DevName", OleDbType.VarChar,50),
					new OleDbParameter("@DevLocation", OleDbType.VarChar,255),
					new OleDbParameter("@AlarmType", OleDbType.VarChar,50),
					new OleDbParameter("@DataValue", OleDbType.Single),
					new OleDbParameter("@AlarmRange", OleDbType.VarChar,50),
					new OleDbParameter("@DateTime", OleDbType.Date),
					new OleDbParameter("@DataID", OleDbType.VarChar,10)};
            

            parameters[0].Value = model.DevName;
            parameters[1].Value = model.DevLocation;
            parameters[2].Value = model.AlarmType;
            parameters[3].Value = model.DataValue;
            parameters[4].Value = model.AlarmRange;
            parameters[5].Value = model.DateTime;
            parameters[6].Value = model.DataID;

            int rows = DbHelperOleDb.ExecuteSql(strSql.ToString(), parameters);
            // True when at least one row with that DataID changed.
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
        /// 删除一条数据
        /// </summary>
        public bool Delete()
        {

            StringBuilder strSql = new StringBuilder();
            // There is no WHERE clause, so every row of tab_AlarmData is removed; the method
            // returns true if the table had any rows.
            strSql.Append("delete from tab_AlarmData ");
            OleDbParameter[] parameters = {
			};

            int rows = DbHelperOleDb.ExecuteSql(strSql.ToString(), parameters);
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
        /// 报警处理
        /// </summary>
        public bool AlarmHandle(string alarmtype, float value, DateTime time, string UserName, string Method)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update tab_AlarmData set ");
            strSql.Append("HandlingMethod=@HandlingMethod,");
            strSql.Append("HandlingUser=@HandlingUser,");
            strSql.Append("HandlingTime=@HandlingTime");
            // Rows are matched on exact alarm type, stored float value and timestamp, so every row
            // that shares all three gets the same handling record.
            strSql.Append(" where alarmtype=@AlarmType and DataValue=@DataValue and [DateTime]=@DateTime");
            OleDbParameter[] parameters = {

					new OleDbParameter("@HandlingMethod", OleDbType.VarChar,255),
					new OleDbParameter("@HandlingUser", OleDbType.VarChar,50),
					new OleDbParameter("@HandlingTime", OleDbType.Date),
					new OleDbParameter("@AlarmType", OleDbType.VarChar,50),
					new OleDbParameter("@DataValue",OleDbType.Single),
                    new OleDbParameter("@DateTime",OleDbType.Date)
};


            parameters[0].Value = Method;
            parameters[1].Value = UserName;
            // The handling time is read from the local clock at the moment of the call; the caller
            // does not supply it.
            parameters[2].Value = DateTime.Now;
            parameters[3].Value = alarmtype;
            parameters[4].Value = value;
            parameters[5].Value = time;


            int rows = DbHelperOleDb.ExecuteSql(strSql.ToString(), parameters);
            // False when no row matched the three criteria.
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
        public AlarmDataInfo GetModel()
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select DataID,DevName,DevLocation,DevKey,AlarmType,DataValue,AlarmRange,[DateTime],DevType,DevAddr,HandlingMethod,HandlingUser,HandlingTime from tab_AlarmData ");
            // There is no filter and no ORDER BY, so the model is built from whichever row the
            // database returns first.
            strSql.Append(" where 1=1 ");
            OleDbParameter[] parameters = {
			};

            AlarmDataInfo model = new AlarmDataInfo();
            DataSet ds = DbHelperOleDb.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                model.DataID = ds.Tables[0].Rows[0]["DataID"].ToString();
                model.DevName = ds.Tables[0].Rows[0]["DevName"].ToString();
                model.DevLocation = ds.Tables[0].Rows[0]["DevLocation"].ToString();
                model.DevKey = ds.Tables[0].Rows[0]["DevKey"].ToString();
                model.AlarmType = ds.Tables[0].Rows[0]["AlarmType"].ToString();
                // A null DataValue becomes an empty string here, and Convert.ToSingle then throws
                // FormatException.
                model.DataValue = System.Convert.ToSingle(ds.Tables[0].Rows[0]["DataValue"].ToString());
                model.AlarmRange = ds.Tables[0].Rows[0]["AlarmRange"].ToString();
                // A null DateTime leaves the model's DateTime at its default value instead of
                // failing in DateTime.Parse.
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
                // Null signals that the table is empty.
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select DataID,DevName,DevLocation,[DevKey],AlarmType,DataValue,AlarmRange,[DateTime],DevType,DevAddr,HandlingMethod,HandlingUser,HandlingTime ");
            strSql.Append(" FROM tab_AlarmData ");
            // strWhere must not be null, because Trim is called on it. A blank string returns
            // every row, and any other text is appended as raw SQL after WHERE.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // Rows come back in ascending DateTime order.
            strSql.Append(" order by DateTime");
            return DbHelperOleDb.Query(strSql.ToString());
        }


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetListEdit(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Columns are aliased to display captions, so consumers address them by those aliases,
            // not by field names.
            strSql.Append("select DataID as 编号 ,DevName as 设备名称,DevLocation as 设备位置,AlarmType as 报警类型,DataValue as 报警值,AlarmRange as 报警设定范围,[DateTime] as 报警时间 ");
            strSql.Append(" FROM tab_AlarmData ");
            // Filters the same way as GetList: strWhere must not be null, and a blank string
            // returns all rows.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by DateTime");
            return DbHelperOleDb.Query(strSql.ToString());
        }

        #endregion
    }
}
