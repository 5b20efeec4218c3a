/*
 * Declares writing, deleting and listing system log entries, plus saving, clearing and filtered
 * reading of device connection status as ModuleInfo objects.
 */
using Module;
using System.Collections.Generic;
using System.Data;

namespace DataCentre {
    /// <summary>
    /// 接口层OledSysLog
    /// </summary>
    public interface IOledSysLog {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        void Add(SysLogInfo model);

        bool Delete(string Sqlwhere);

        DataSet GetList(string strWhere);
        #region  设备连接状态
        bool SetDevStatus(ModuleInfo Dev);

        bool DeleteDevStatus();

        IList<ModuleInfo> GetDevStatus(string where);
        #endregion
    }
}
