/*
 * Wraps a history-data access object chosen by a type code and forwards calls to it. Reads come
 * back as a DataSet, or as HistoryDataInfo lists built by DataTableToList. Both GetModelList and
 * GetCompareData convert the first table with that same mapper. The mapper turns empty
 * temperature, humidity and dew readings into 0 rather than failing. A DataType outside 0 to 2
 * leaves dal null, and later calls then throw.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Module;
using System.Collections;
namespace DataCentre
{
	/// <summary>
	/// 历史数据业务逻辑类HistroyData
	/// </summary>
	public class BLLHistoryData
	{
		/// <summary>
		/// Assigned once in the constructor; shared by every method.
		/// </summary>
		private readonly IDALHistoryData dal;
        public BLLHistoryData(int DataType,string Connstring)
		{
			// 0 gives OledHistroyData, 1 SqlHistroyData and 2 SQLCEHistroyData; there is no
			// default branch.
			switch (DataType)
			{
				case 0:
					dal = new OledHistroyData(Connstring);
					break;
                case 1:
                    dal = new SqlHistroyData(Connstring);
                    break;
                case 2:
                    dal = new SQLCEHistroyData(Connstring);
                    break;
			}
		}

        #region ExtensionMethod
        public int DeleteTheDuplicates()
        {
            return dal.DeleteTheDuplicates();
        } 
        
        /// <summary>
        /// Only forwards; what initialising the connection involves is up to dal.
        /// </summary>
        public void ConnectInit()
        {
            dal.ConnectInit();
        }

        public bool DataExist(DateTime dt, string equipid, string devtype)
        {
            return dal.DataExist(dt, equipid, devtype);
        }

        /// <summary>
        /// This overload also matches on parentID and the channel byte; the result comes straight
        /// from dal.
        /// </summary>
        public bool DataExist(DateTime dt, string equipid, string devtype, string parentID,byte channel)
        {
            return dal.DataExist(dt, equipid, devtype, parentID,channel);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add(HistoryDataInfo model)
        {
            dal.Add(model);
        }

        /// <summary>
        /// The list goes to dal unchanged.
        /// </summary>
        public void InsertDataSqlTran(ArrayList SQLStringList)
        {
            dal.InsertDataSqlTran(SQLStringList);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(HistoryDataInfo model)
        {
            return dal.Update(model);
        }


        /// <summary>
        /// Returns dal's int result without interpretation.
        /// </summary>
        public int Sync(int Address, ModuleInfo model)
        {
            return dal.Sync(Address, model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string strWhere)
        {
            return dal.Delete(strWhere);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public HistoryDataInfo GetModel()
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
        /// 获得数据列表
        /// </summary>
        public List<HistoryDataInfo> GetModelList(string strWhere)
        {
            // Only Tables[0] is converted; other tables in the DataSet are ignored.
            DataSet ds = dal.GetList(strWhere);
            return DataTableToList(ds.Tables[0]);
        }
        /// <summary>
        /// 将DataTabel转化成实体对象列表
        /// </summary>
        public List<HistoryDataInfo> DataTableToList(DataTable dt)
        {
            // Always returns a new list, which is empty when the table has no rows.
            List<HistoryDataInfo> modelList = new List<HistoryDataInfo>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                HistoryDataInfo model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new HistoryDataInfo();
                    // Each column is read by name, so a result set missing one throws and stops
                    // the whole conversion.
                    model.DataID = dt.Rows[n]["DataID"].ToString();
                    model.DevName = dt.Rows[n]["DevName"].ToString();
                    model.DevLocation = dt.Rows[n]["DevLocation"].ToString();
                    model.DevKey = dt.Rows[n]["DevKey"].ToString();
                    // DBNull turns into "" through ToString, so a missing reading is stored as 0f.
                    // That makes it look the same as a real zero. For example, a DBNull TempValue
                    // gives 0f, while the text "23.5" gives 23.5f under the current culture.
                    if (string.IsNullOrEmpty(dt.Rows[n]["TempValue"].ToString()))
                    {
                        model.TempValue = 0f;
                    }
                    else
                    {
                        model.TempValue = Convert.ToSingle(dt.Rows[n]["TempValue"].ToString());
                    }
                    if (string.IsNullOrEmpty(dt.Rows[n]["HumiValue"].ToString()))
                    {
                        model.HumiValue = 0f;
                    }
                    else
                    {
                        model.HumiValue = Convert.ToSingle(dt.Rows[n]["HumiValue"].ToString());
                    }
                    if (string.IsNullOrEmpty(dt.Rows[n]["DewValue"].ToString()))
                    {
                        model.DewValue = 0f;
                    }
                    else
                    {
                        model.DewValue = Convert.ToSingle(dt.Rows[n]["DewValue"].ToString());
                    }
                    model.TempAlarmRange = dt.Rows[n]["TempAlarmRange"].ToString();
                    model.HumiAlarmRange = dt.Rows[n]["HumiAlarmRange"].ToString();
                    model.DevType = dt.Rows[n]["DevType"].ToString();
                    // The DevAddress column feeds the Address property.
                    model.Address = dt.Rows[n]["DevAddress"].ToString();
                    model.TempUnit = dt.Rows[n]["TempUnit"].ToString();
                    model.Longitude = dt.Rows[n]["Longitude"].ToString();
                    // latitude and speed are lower case here. DataTable lookup by name falls back
                    // to a case-insensitive match when there is no exact one.
                    model.Latitude = dt.Rows[n]["latitude"].ToString();
                    model.Speed = dt.Rows[n]["speed"].ToString();
                    model.ParentID = dt.Rows[n]["ParentID"].ToString();

                    // An empty or DBNull DateTime leaves the model's default value instead of
                    // reaching DateTime.Parse.
                    if (dt.Rows[n]["DateTime"].ToString() != "")
                    {
                        model.DateTime = DateTime.Parse(dt.Rows[n]["DateTime"].ToString());
                    }
                    // SaveTime is kept as raw text in Time and is not parsed.
                    model.Time = dt.Rows[n]["SaveTime"].ToString();
                    modelList.Add(model);
                }
            }
            return modelList;
        }

        public IList<HistoryDataInfo> GetCompareData(int count, string strWhere)
        {
            // count and strWhere go to dal unchanged. The first table is then mapped with the same
            // rules as GetModelList.
            DataSet ds = dal.GetCompareData(count, strWhere);
            return DataTableToList(ds.Tables[0]);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetAllList()
        {
            return GetList("");
        }

        /// <summary>
        /// 获得历史数据编辑数据列表
        /// </summary>
        public DataSet GetDataEdit(string strWhere)
        {
            // Returns dal's editing DataSet without conversion.
            return dal.GetDataEdit(strWhere);
        }

        #endregion  ExtensionMethod
    }
}
