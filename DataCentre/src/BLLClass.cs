/*
 * Forwards existence, create, update, delete, count and paged-list calls for Class records to an
 * IOleClass object. Each of the three recognised DataType values builds the same OleClass, so the
 * argument only matters because any other value leaves dal null. Row mapping is not done here.
 * DataTableToList hands each row to dal.DataRowToModel and keeps only the results that are not
 * null.
 */
using System.Data;
using System.Collections.Generic;
using Module;
namespace DataCentre
{
	/// <summary>
	/// 楼宇数据业务逻辑类Class
	/// </summary>
	public class BLLClass
	{
		/// <summary>
		/// Holds the single IOleClass that every method calls.
		/// </summary>
		private readonly IOleClass dal;
		public BLLClass(int DataType,string connstring)
		{
			// Cases 0, 1 and 2 all construct OleClass with the same connection string.
			switch (DataType)
			{
				case 0:
					dal = new OleClass(connstring);
					break;
                case 1:
                    dal = new OleClass(connstring);
                    break;
                case 2:
                    dal = new OleClass(connstring);
                    break;
			}
		}

		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string sID)
		{
			return dal.Exists(sID);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(Class model)
		{
			// Returns dal's success flag; no validation is added at this layer.
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(Class model)
		{
			return dal.Update(model);
		}
        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="sID">编号</param>
        public bool Delete(string sID)
        {

            return dal.Delete(sID);
        }

        /// <summary>
        /// 批量删除数据对象楼宇
        /// </summary>
        public bool DeleteList(string sIDlist)
        {
            // sIDlist reaches dal as a single string, and dal defines its format.
            return dal.DeleteList(sIDlist);
        }

        /// <summary>
        /// 得到一个对象实体（根据楼宇编号）
        /// </summary>
        public Class GetModel(int sID)
        {

            // Lookup by numeric id; the string overload below looks up by name instead.
            return dal.GetModel(sID);
        }

        /// <summary>
        /// 得到一个对象实体（根据楼宇名称）
        /// </summary>
        public Class GetModel(string sName)
        {

            return dal.GetModel(sName);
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
        public List<Class> GetModelList(string strWhere)
        {
            // Only the first table of the DataSet is mapped.
            DataSet ds = dal.GetList(strWhere);
            return DataTableToList(ds.Tables[0]);
        }
        /// <summary>
        /// 将DataTabel转化成实体对象列表
        /// </summary>
        public List<Class> DataTableToList(DataTable dt)
        {
            List<Class> modelList = new List<Class>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                Class model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // Mapping is left to dal so the column names live in one place. The (object)
                    // cast makes the null test a reference comparison even if Class overloads ==.
                    // Rows that map to null are skipped, so the list can be shorter than the
                    // table.
                    model = dal.DataRowToModel(dt.Rows[n]);
                    if ((object)model != null)
                    {
                        modelList.Add(model);
                    }
                }
            }
            return modelList;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetAllList()
        {
            return GetList("");
        }
        /// <summary>
        /// 获得数据总行数
        /// </summary>
        public int GetRecordCount(string strWhere)
        {
            // The filter string goes to dal unchanged, and the count it reports is returned.
            return dal.GetRecordCount(strWhere);
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public DataSet GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
        {
            // The page bounds are passed as given; dal decides whether they are inclusive and how
            // orderby is applied.
            return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
        }
        #endregion  BasicMethod


        #region  ExtensionMethod

        #endregion  ExtensionMethod
    }
}
