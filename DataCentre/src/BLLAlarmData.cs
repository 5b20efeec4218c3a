/*
 * Selects one alarm-data access object from a numeric type code and forwards nearly every call to
 * it unchanged. The constructor stores an IDALAlarmData implementation in dal, and every later
 * method uses that one instance. Read calls return dal's DataSet directly. GetModelList also turns
 * the first table of that DataSet into AlarmDataInfo objects through DataTableToList. A DataType
 * other than 0, 1 or 2 leaves dal null, so any later call throws NullReferenceException.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Module;
using System.Collections;
namespace DataCentre
{
	/// <summary>
	/// 报警数据业务逻辑类
	/// </summary>
	public class BLLAlarmData
	{
		/// <summary>
		/// Set once by the constructor and never replaced; every public method delegates to it.
		/// </summary>
		private readonly IDALAlarmData dal;
		public BLLAlarmData(int DataType,string Connstring)
		{
			// 0 gives OledAlarmData, 1 SqlAlarmData and 2 SQLCEAlarmData; there is no default
			// branch.
			switch (DataType)
			{
				case 0:
					dal = new OledAlarmData(Connstring);
					break;
                case 1:
                    dal = new SqlAlarmData(Connstring);
                    break;
                case 2:
                    dal = new SQLCEAlarmData(Connstring);
                    break;
			}
		}

        #region ExtensionMethod
        /// <summary>
        /// Returns dal's count as is; this layer adds no checks.
        /// </summary>
        public int DeleteTheDuplicates()
        {
            return dal.DeleteTheDuplicates();
        }

        /// <summary>
        /// The list is handed over untouched; dal decides how its entries are executed.
        /// </summary>
        public void InsertDataSqlTran(ArrayList SQLStringList)
        {
            dal.InsertDataSqlTran(SQLStringList);
        }

        public void Add(AlarmDataInfo model)
        {
            dal.Add(model);
        }

        /// <summary>
        /// Address and model go to dal unchanged, and its int result comes back unchanged.
        /// </summary>
        public int Sync(int Address, ModuleInfo model)
        {
            return dal.Sync(Address, model);
        }

        public bool Update(AlarmDataInfo model)
        {
            return dal.Update(model);
        }

        public bool AlarmHandle(string alarmtype, float value, DateTime time, string UserName, string Method)
        {
            return dal.AlarmHandle(alarmtype, value, time, UserName, Method);
        }

        /// <summary>
        /// The four-argument overload also narrows the check by parentid; both return dal's answer
        /// directly.
        /// </summary>
        public bool DataExist(DateTime dt, string equipid, string alarmtype)
        {
            return dal.DataExist(dt, equipid, alarmtype);
        }

        public bool DataExist(DateTime dt, string equipid, string alarmtype, string parentid)
        {
            return dal.DataExist(dt, equipid, alarmtype, parentid);
        }

        public bool Delete()
        {
            return dal.Delete();
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public AlarmDataInfo GetModel()
        {
            return dal.GetModel();
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }

        /// <summary>
        /// 获得报警编辑数据列表
        /// </summary>
        public DataSet GetListEdit(string strWhere)
        {
            return dal.GetListEdit(strWhere);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<AlarmDataInfo> GetModelList(string strWhere)
        {
            // Only Tables[0] is converted, so a DataSet with no tables makes this throw rather
            // than return an empty list.
            DataSet ds = dal.GetList(strWhere);
            return DataTableToList(ds.Tables[0]);
        }
        /// <summary>
        /// 将DataTabel转化成实体对象列表
        /// </summary>
        public List<AlarmDataInfo> DataTableToList(DataTable dt)
        {
            // A new list is always returned, so an empty table gives an empty list, never null.
            List<AlarmDataInfo> modelList = new List<AlarmDataInfo>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                AlarmDataInfo model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new AlarmDataInfo();
                    // Columns are looked up by name, so a result set without any of these columns
                    // throws and the whole conversion stops.
                    model.DevName = dt.Rows[n]["DevName"].ToString();
                    model.DevLocation = dt.Rows[n]["DevLocation"].ToString();
                    model.DevKey = dt.Rows[n]["DevKey"].ToString();
                    model.AlarmType = dt.Rows[n]["AlarmType"].ToString();
                    // Unlike the time columns, DataValue has no empty check. A DBNull value
                    // becomes "" through ToString, and Convert.ToSingle("") throws
                    // FormatException. Text is parsed with the current culture.
                    model.DataValue = Convert.ToSingle(dt.Rows[n]["DataValue"].ToString());
                    model.AlarmRange = dt.Rows[n]["AlarmRange"].ToString();
                    // The column is named DevAddr, but the property is DevAddress.
                    model.DevAddress = dt.Rows[n]["DevAddr"].ToString();
                    model.DevType = dt.Rows[n]["DevType"].ToString();
                    model.HandlingMethod = dt.Rows[n]["HandlingMethod"].ToString();
                    model.HandlingUser = dt.Rows[n]["HandlingUser"].ToString();
                    // DBNull.ToString() gives "", so a null HandlingTime keeps the model's default
                    // value instead of failing in DateTime.Parse.
                    if (dt.Rows[n]["HandlingTime"].ToString() != "")
                    {
                        model.HandlingTime = DateTime.Parse(dt.Rows[n]["HandlingTime"].ToString());
                    }

                    if (dt.Rows[n]["DateTime"].ToString() != "")
                    {
                        model.DateTime = DateTime.Parse(dt.Rows[n]["DateTime"].ToString());
                    }
                    modelList.Add(model);
                }
            }
            return modelList;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetAllList()
        {
            // Goes through this class's GetList, so it reaches the same dal call as a filtered
            // query.
            return GetList("");
        }

        #endregion  BasicMethod
        #region  ExtensionMethod

        #endregion  ExtensionMethod
    }
}
