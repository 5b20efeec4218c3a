/*
 * Reads and writes sensor history records in tab_HistoryData through DbHelperOleDb, implementing
 * IDALHistoryData. The records hold temperature, humidity, dew point, position and speed fields.
 * Construction sets DbHelperOleDb's shared static connection string, which also governs every
 * other class that uses that helper. Queries are assembled as text: device address, type and
 * ParentID are bound through positional OleDbParameter arrays, while times, channel numbers, row
 * counts and WHERE fragments from callers are written into the SQL directly. Read methods return
 * DataSets ordered by DateTime, or a single model built from the first row.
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
    /// 数据访问类:Access数据库的历史数据
    /// </summary>
    public class OledHistroyData : IDALHistoryData
    {
        /// <summary>
        /// Replaces the connection string used by all DbHelperOleDb callers, not just by this
        /// instance.
        /// </summary>
        public OledHistroyData(string Connstring)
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
            try
            {
                // Only ItemKeys that occur more than once are affected, and among those rows only
                // the one with the lowest DataID per key survives. For rows 4, 7 and 12 with key K
                // and row 5 alone with key L, rows 7 and 12 are deleted and row 5 is untouched.
                // Errors are swallowed and reported as 0.
                string strSql = "delete from tab_HistoryData where itemkey in (select itemkey from tab_HistoryData group by itemkey having count(itemkey) > 1) and dataid not in (select min(dataid) from tab_HistoryData group by itemkey having count(itemkey)>1)";
                return DbHelperOleDb.ExecuteSql(strSql);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 判断实时数据是否存在
        /// </summary>
        /// <param name="dt">时间</param>
        /// <param name="equipid">地址</param>
        /// <param name="devtype">设备类型</param>
        /// <returns></returns>
        public bool DataExist(DateTime dt, string equipid, string devtype)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select DevName from tab_historydata where");
            strSql.Append(" devaddress=@DevAddress and ");
            strSql.Append(" devtype=@DevType and ");
            // A datediff of 0 seconds matches records stored within the same second as dt. dt is
            // written into the SQL as the text DateTime.ToString produces under the current
            // culture.
            strSql.Append("datediff('s',[datetime],'" + dt.ToString() + "')=0");
            OleDbParameter[] parameters = {
                    new OleDbParameter("@DevAddress", OleDbType.VarChar,50),
                    new OleDbParameter("@DevType", OleDbType.VarChar,50)};
            // A null address or type is matched as an empty string.
            parameters[0].Value = equipid ?? string.Empty;
            parameters[1].Value = devtype ?? string.Empty;
            DataSet ds = DbHelperOleDb.Query(strSql.ToString(), parameters);
            // With no matching row, obj stays null and the method returns false.
            object obj = ds.Tables[0].Rows.Count > 0 ? ds.Tables[0].Rows[0][0] : null;
            // Only a non-null DevName in the first matching row counts as existing.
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
        /// 判断实时数据是否存在
        /// </summary>
        /// <param name="dt">时间</param>
        /// <param name="equipid">地址</param>
        /// <param name="devtype">设备类型</param>
        /// <returns></returns>
        public bool DataExist(DateTime dt, string equipid, string devtype,byte channel)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select DevName from tab_historydata where");
            strSql.Append(" devaddress=@DevAddress and ");
            strSql.Append(" devtype=@DevType and ");
            // The byte channel is concatenated as a plain number, so 3 gives Channel=3, while
            // address and type stay bound parameters.
            strSql.Append(" Channel=" + channel + " and ");
            strSql.Append("datediff('s',[datetime],'" + dt.ToString() + "')=0");
            OleDbParameter[] parameters = {
                    new OleDbParameter("@DevAddress", OleDbType.VarChar,50),
                    new OleDbParameter("@DevType", OleDbType.VarChar,50)};
            parameters[0].Value = equipid ?? string.Empty;
            parameters[1].Value = devtype ?? string.Empty;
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
        /// 判断实时数据是否存在
        /// </summary>
        /// <param name="dt">时间</param>
        /// <param name="equipid">地址</param>
        /// <param name="devtype">设备类型</param>
        /// <returns></returns>
        public bool DataExist(DateTime dt, string equipid, string devtype, string parentID, byte channel)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select DevName from tab_historydata where");
            strSql.Append(" devaddress=@DevAddress and ");
            strSql.Append(" devtype=@DevType and ");
            // Adds channel and ParentID to the match. ParentID is the third placeholder, so it is
            // also the third entry in the array.
            strSql.Append(" Channel=" + channel + " and ");
            strSql.Append(" ParentID=@ParentID and ");
            strSql.Append("datediff('s',[datetime],'" + dt.ToString() + "')=0");
            OleDbParameter[] parameters = {
                    new OleDbParameter("@DevAddress", OleDbType.VarChar,50),
                    new OleDbParameter("@DevType", OleDbType.VarChar,50),
                    new OleDbParameter("@ParentID", OleDbType.VarChar,50)};
            parameters[0].Value = equipid ?? string.Empty;
            parameters[1].Value = devtype ?? string.Empty;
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
        public void Add(HistoryDataInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into tab_HistoryData(");
            // Nineteen columns, with [DateTime] in brackets. The VALUES placeholders must follow
            // this order exactly, because OLE DB binds them by position.
            strSql.Append("DevName,DevLocation,DevKey,TempValue,HumiValue,DewValue,TempAlarmRange,HumiAlarmRange,[DateTime],SaveTime,DevType,DevAddress,TempUnit,latitude,Longitude,speed,ParentID,Channel,ItemKey)");
            strSql.Append(" values (");
            strSql.Append("@DevName,@DevLocation,@DevKey,@TempValue,@HumiValue,@DewValue,@TempAlarmRange,@HumiAlarmRange,@DateTime,@SaveTime,@DevType,@DevAddress,@TempUnit,@latitude,@Longitude,@speed,@ParentID,@Channel,@ItemKey)");
            // Each parameter's type and size must line up with the column at the same index;
            // SaveTime is bound as text, and TempUnit is declared one character long.
            OleDbParameter[] parameters = {new OleDbParameter("@DevName",OleDbType.VarChar,50),
					new OleDbParameter("@DevLocation", OleDbType.VarChar,255),
					new OleDbParameter("@DevKey", OleDbType.VarChar,50),
					new OleDbParameter("@TempValue", OleDbType.Single),
					new OleDbParameter("@HumiValue", OleDbType.Single),
					new OleDbParameter("@DewValue", OleDbType.Single),
					new OleDbParameter("@TempAlarmRange", OleDbType.VarChar,50),
					new OleDbParameter("@HumiAlarmRange", OleDbType.VarChar,50),
					new OleDbParameter("@DateTime", OleDbType.Date),
					new OleDbParameter("@SaveTime", OleDbType.VarChar),
					new OleDbParameter("@DevType", OleDbType.VarChar,50),
					new OleDbParameter("@DevAddress", OleDbType.VarChar,50),
					new OleDbParameter("@TempUnit", OleDbType.VarChar,1),
					new OleDbParameter("@latitude", OleDbType.VarChar,50),
					new OleDbParameter("@Longitude", OleDbType.VarChar,50),
					new OleDbParameter("@speed", OleDbType.VarChar,50),
                    new OleDbParameter("@ParentID", OleDbType.VarChar,50),
                    new OleDbParameter("@Channel", OleDbType.Integer),
                    new OleDbParameter("@ItemKey", OleDbType.VarChar,50)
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
            // The model's Time string goes into SaveTime, and Address goes into DevAddress.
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
            // The row count is ignored, so failures appear only as exceptions.
            DbHelperOleDb.ExecuteSql(strSql.ToString(), parameters);
        }


        public void ConnectInit()
        {

        }

        /// <summary>
        /// 采用事务的方式执行批量写入数据
        /// </summary>
        /// <param name="SQLStringList"></param>
        public void InsertDataSqlTran(ArrayList SQLStringList)
        {
            // Runs the given statements in one transaction; a failure rolls back all of them and
            // rethrows.
            DbHelperOleDb.ExecuteSqlTran(SQLStringList);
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
            // A null Key or ParentID becomes an empty string, both for writing and for matching.
            parameters[0].Value = (object)model.Key ?? string.Empty;
            parameters[1].Value = (object)model.ParentID ?? string.Empty;
            // VirtualComm rows are found by ParentID and by Channel equal to StartRegisterAddr,
            // written in as a number. Meter and all other device types use identical SQL that
            // matches ParentID and DevAddress equal to Address, written in as quoted text.
            if (model.DevType == Module.DeviceModel.DeviceType.VirtualComm)
            {
                // DevKey comes before ParentID in the statement, matching the order of the
                // parameter array.
                Where = "update tab_HistoryData set DevKey=@DevKey where DevType='" + model.DevType.ToString() + "' and Channel=" + model.StartRegisterAddr.ToString() + " and ParentID=@ParentID";
                result = DbHelperOleDb.ExecuteSql(Where, parameters);
            }
            else if (model.DevType == Module.DeviceModel.DeviceType.Meter)
            {
                Where = "update tab_HistoryData set DevKey=@DevKey where DevType='" + model.DevType.ToString() + "' and ParentID=@ParentID and DevAddress='" + model.Address.ToString() + "'";
                result = DbHelperOleDb.ExecuteSql(Where, parameters);
            }
            else
            {
                Where = "update tab_HistoryData set DevKey=@DevKey where DevType='" + model.DevType.ToString() + "' and ParentID=@ParentID and DevAddress='" + model.Address.ToString() + "'";
                result = DbHelperOleDb.ExecuteSql(Where, parameters);
            }
            // The number of rows whose DevKey changed, or 0 if none matched.
            return result;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(HistoryDataInfo model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update tab_HistoryData set ");
            strSql.Append("DevName=@DevName,");
            strSql.Append("DevLocation=@DevLocation,");
            strSql.Append("TempValue=@TempValue,");
            strSql.Append("HumiValue=@HumiValue,");
            // Only name, location, temperature, humidity and timestamp are rewritten; dew point,
            // ranges and the other fields keep their stored values.
            strSql.Append("[DateTime]=@DateTime");
            strSql.Append(" where DataID=@DataID");
            // Bound by position: the five SET values first, then DataID for the WHERE clause.
            OleDbParameter[] parameters = {
										
					new OleDbParameter("@DevName", OleDbType.VarChar,50),
					new OleDbParameter("@DevLocation", OleDbType.VarChar,255),
					new OleDbParameter("@TempValue", OleDbType.Single),
					new OleDbParameter("@HumiValue", OleDbType.Single),
					new OleDbParameter("@DateTime", OleDbType.Date),
					new OleDbParameter("@DataID", OleDbType.VarChar,10)};
            parameters[0].Value = model.DevName;
            parameters[1].Value = model.DevLocation;
            parameters[2].Value = model.TempValue;
            parameters[3].Value = model.HumiValue;
            parameters[4].Value = model.DateTime;
            parameters[5].Value = model.DataID;
            int rows = DbHelperOleDb.ExecuteSql(strSql.ToString(), parameters);
            // True when at least one row with that DataID was updated.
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
        public bool Delete(string Sqlwhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from tab_HistoryData ");
            // A null or empty Sqlwhere leaves the statement without a WHERE clause, which deletes
            // every row; any other text is appended as raw SQL.
            if (!string.IsNullOrEmpty(Sqlwhere))
            {
                strSql.Append(" where "+ Sqlwhere);
            }
            OleDbParameter[] parameters = {
			};           
            int rows = DbHelperOleDb.ExecuteSql(strSql.ToString(), parameters);
            // True when at least one row was deleted.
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
        public HistoryDataInfo GetModel()
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select DataID,DevName,DevLocation,DevKey,DevType,TempValue,HumiValue,DewValue,TempAlarmRange,HumiAlarmRange,[DateTime],SaveTime,DevAddress,TempUnit,latitude,Longitude,speed,ParentID from tab_HistoryData ");
            // There is no filter or ordering, so the model comes from whichever row the database
            // returns first.
            strSql.Append(" where 1=1 ");
            OleDbParameter[] parameters = {
			};           
            HistoryDataInfo model = new HistoryDataInfo();
            DataSet ds = DbHelperOleDb.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                model.DataID = ds.Tables[0].Rows[0]["DataID"].ToString();
                model.DevName = ds.Tables[0].Rows[0]["DevName"].ToString();
                model.DevLocation = ds.Tables[0].Rows[0]["DevLocation"].ToString();
                model.DevKey = ds.Tables[0].Rows[0]["DevKey"].ToString();
                // Null numeric cells become empty strings, and Convert.ToSingle throws
                // FormatException on them, so a row with a null temperature, humidity or dew point
                // cannot be loaded.
                model.TempValue = System.Convert.ToSingle(ds.Tables[0].Rows[0]["TempValue"].ToString());
                model.HumiValue = System.Convert.ToSingle(ds.Tables[0].Rows[0]["HumiValue"].ToString());
                model.DewValue = System.Convert.ToSingle(ds.Tables[0].Rows[0]["DewValue"].ToString());
                model.TempAlarmRange = ds.Tables[0].Rows[0]["TempAlarmRange"].ToString();
                model.HumiAlarmRange = ds.Tables[0].Rows[0]["HumiAlarmRange"].ToString();
                model.DevType = ds.Tables[0].Rows[0]["DevType"].ToString();
                model.Address = ds.Tables[0].Rows[0]["DevAddress"].ToString();
                model.TempUnit = ds.Tables[0].Rows[0]["TempUnit"].ToString();
                // Latitude, longitude and speed are kept as text, the same type Add writes them
                // with.
                model.Longitude = (ds.Tables[0].Rows[0]["Longitude"].ToString());
                model.Latitude = (ds.Tables[0].Rows[0]["latitude"].ToString());
                model.Speed = ds.Tables[0].Rows[0]["speed"].ToString();
                model.ParentID = ds.Tables[0].Rows[0]["ParentID"].ToString();
                // DateTime is parsed only when present; otherwise the model keeps its default
                // value.
                if (ds.Tables[0].Rows[0]["DateTime"].ToString() != "")
                {
                    model.DateTime = DateTime.Parse(ds.Tables[0].Rows[0]["DateTime"].ToString());
                }
                // SaveTime is copied as text only when it is not empty; otherwise the model's Time
                // is left untouched.
                if (ds.Tables[0].Rows[0]["SaveTime"].ToString() != "")
                {
                    model.Time = ds.Tables[0].Rows[0]["SaveTime"].ToString();
                }
                return model;
            }
            else
            {
                // Null means the table has no rows.
                return null;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetDataEdit(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Columns are aliased to display captions for an editing view, and callers read them
            // by these aliases.
            strSql.Append("select DataID as 编号,DevName as 设备名称,DevType as 设备类型,DevLocation as 位置 ,TempValue as 温度值,HumiValue as 湿度值,[DateTime] as 保存时间");           
            strSql.Append(" FROM tab_HistoryData ");
            // strWhere must not be null, because Trim is called on it. A blank string returns all
            // rows, and any other text is raw SQL after WHERE.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by [DateTime]");
            return DbHelperOleDb.Query(strSql.ToString());
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Selects DataID and the columns Add writes, except Channel and ItemKey.
            strSql.Append("select DataID,DevName,DevLocation,DevKey,TempValue,HumiValue,DewValue,TempAlarmRange,HumiAlarmRange,[DateTime],SaveTime,DevType,DevAddress,TempUnit,latitude,Longitude,speed,ParentID ");
            strSql.Append(" FROM tab_HistoryData ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // Ascending DateTime order, so the oldest record comes first.
            strSql.Append(" order by [DateTime]");
            return DbHelperOleDb.Query(strSql.ToString());
        }

        /// <summary>
        /// Returns all columns of the earliest count records, by DateTime, that satisfy strWhere.
        /// count is written into TOP directly, so 10 yields "select top 10 *"; strWhere must not be
        /// null.
        /// </summary>
        public DataSet GetCompareData(int count, string strWhere)
        { 
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top " + count + " *");
            strSql.Append(" FROM tab_HistoryData ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by [DateTime]");
            return DbHelperOleDb.Query(strSql.ToString());
        }
        #endregion
    }
}
