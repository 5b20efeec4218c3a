/*
 * Declares the data-access contract for history records: existence checks keyed by time, equipment
 * id and device type, writes, sync from a device address, and queries filtered by a condition
 * string that return a DataSet.
 */
using Module;
using System;
using System.Collections;
using System.Data;

namespace DataCentre {
    public interface IDALHistoryData {
        /// <summary>
        /// 删除数据库中重复的数据
        /// </summary>
        /// <returns>受影响的行数</returns>
        int DeleteTheDuplicates();

        void InsertDataSqlTran(ArrayList SQLStringList);

        bool DataExist(DateTime dt, string equipid, string devtype);

        /// <summary>
        /// This overload adds a channel byte, so records from different channels of one device at
        /// the same time can be told apart.
        /// </summary>
        bool DataExist(DateTime dt, string equipid, string devtype, byte channel);                          // 判断是否有重复数据的函数

        bool DataExist(DateTime dt, string equipid, string devtype, string parentID, byte channel);

        #region Add/Update
        void Add(HistoryDataInfo model);

        bool Update(HistoryDataInfo model);
        /// <summary>
        /// 数据同步到DataCenter中
        /// </summary>
        /// <param name="Address">设备地址</param>
        /// <param name="model">数据内容</param>
        int Sync(int Address, ModuleInfo model);
        #endregion

        #region  BasicMethod
        /// <summary>
        /// Takes a raw condition string, as GetList and GetDataEdit do, so callers build the filter
        /// text themselves.
        /// </summary>
        bool Delete(string strWhere);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        HistoryDataInfo GetModel();

        /// <summary>
        /// 按语句查找设备数据记录
        /// </summary>
        DataSet GetList(string strWhere);

        DataSet GetDataEdit(string strWhere);
        /// <summary>
        /// 返回最近的一定数量的数据
        /// </summary>
        DataSet GetCompareData(int count, string strWhere);

        void ConnectInit();
        #endregion
    }
}
