/*
 * Forwards system-log writes and reads, plus device-status records, to one access object chosen by
 * a type code. Log reads are either returned as a DataSet or mapped into SysLogInfo objects. The
 * mapping reads the m_-prefixed columns. Device status goes through the same dal: DeleteDevStatus,
 * SetDevStatus and GetDevStatus pass straight through. A DataType outside 0 to 2 leaves dal null.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Module;
using System.Collections;
namespace DataCentre
{
	/// <summary>
	/// 系统日志业务逻辑类
	/// </summary>
	public class BLLSyslog
	{
		/// <summary>
		/// The one access object used for both log and device-status calls.
		/// </summary>
		private readonly IOledSysLog dal ;
		public BLLSyslog(int DataType, string connstring)
		{
			// 0 gives OledSysLog, 1 SqlSyslog and 2 SQLCESyslog.
			switch (DataType)
			{
				case 0:
					dal = new OledSysLog(connstring);
					break;
                case 1:
                    dal = new SqlSyslog(connstring);
                    break;
                case 2:
                    dal = new SQLCESyslog(connstring);
                    break;
			}
		}

        /// <summary>
        /// 增加一条数据日志
        /// </summary>
        public void Add(SysLogInfo model)
        {
            dal.Add(model);
        }

        /// <summary>
        /// 删除一条数据日志
        /// </summary>
        public bool Delete(string strWhere)
        {
            // The filter string reaches dal as is; the bool is dal's result.
            return dal.Delete(strWhere);        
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
        public List<SysLogInfo> GetModelList(string strWhere)
        {
            // Only the first table of the DataSet is mapped.
            DataSet ds = dal.GetList(strWhere);
            return DataTableToList(ds.Tables[0]);
        }

        /// <summary>
        /// 将DataTabel转化成实体对象列表
        /// </summary>
        public List<SysLogInfo> DataTableToList(DataTable dt)
        {
            // Always a new list, which is empty when there are no rows.
            List<SysLogInfo> modelList = new List<SysLogInfo>();
            int rowsCount = dt.Rows.Count;
            if (rowsCount > 0)
            {
                SysLogInfo model;
                for (int n = 0; n < rowsCount; n++)
                {
                    model = new SysLogInfo();
                    // Columns carry an m_ prefix here, unlike the property names.
                    model.UserName = dt.Rows[n]["m_username"].ToString();
                    model.Operate = dt.Rows[n]["m_Operate"].ToString();
                    // An empty or DBNull date keeps the default OperateDate rather than throwing
                    // in DateTime.Parse.
                    if (dt.Rows[n]["m_OperateDate"].ToString() != "")
                    {
                        model.OperateDate = DateTime.Parse(dt.Rows[n]["m_OperateDate"].ToString());
                    }
                    modelList.Add(model);
                }
            }
            return modelList;
        }

        public bool DeleteDevStatus()
        {
            return dal.DeleteDevStatus();
        }

        /// <summary>
        /// Passes the whole ModuleInfo to dal and returns its success flag.
        /// </summary>
        public bool SetDevStatus(ModuleInfo Dev)
        {
            return dal.SetDevStatus(Dev);
        }

        public IList<ModuleInfo> GetDevStatus(string where)
        {
            // dal builds the ModuleInfo list itself; no mapping happens in this class.
            return dal.GetDevStatus(where);
        }
	}
}
