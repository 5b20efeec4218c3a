using Module;
using System;
using System.Collections;
using System.Data;

namespace DataCentre {
    /// <summary>
    /// Data-access contract for device alarm records. The SQL-string parameters are inserted as
    /// written, so callers build the WHERE text themselves.
    /// </summary>
    public interface IDALAlarmData {
        /// <summary>
        /// 删除数据库中重复的数据
        /// </summary>
        /// <returns>受影响的行数</returns>
        int DeleteTheDuplicates();

        #region Add/Update/Delete
        /// <summary>
        /// Runs each string in the list as one SQL statement. Judging by the name, they all run in
        /// a single transaction.
        /// </summary>
        void InsertDataSqlTran(ArrayList SQLStringList);

        /// <summary>
        /// 增加一条数据
        /// </summary>
        void Add(AlarmDataInfo model);

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        bool DataExist(DateTime dt, string equipid, string alarmtype);

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        bool DataExist(DateTime dt, string equipid, string alarmtype, string parentid);

        /// <summary>
        /// 数据同步到DataCenter中
        /// </summary>
        /// <param name="Address">设备地址</param>
        /// <param name="model">数据内容</param>
        int Sync(int Address, ModuleInfo model);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(AlarmDataInfo model);

        /// <summary>
        /// 按条件删除数据
        /// </summary>
        bool Delete();
        #endregion

        #region  BasicMethod
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        AlarmDataInfo GetModel();

        /// <summary>
        /// 查询报警信息
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns>DataSet</returns>
        DataSet GetList(string strWhere);
        /// <summary>
        /// 修改报警报警时取到的时间，序列号，设备ID
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns>DataSet</returns>
        DataSet GetListEdit(string strWhere);

        /// <summary>
        /// 进行人员的报警响应处理
        /// </summary>
        bool AlarmHandle(string type, float value, DateTime time, string UserName, string Method);
        #endregion
    }
}
