/*
 * A DataSet named dsHistory holding one table, HistoryData, which starts empty with no columns
 * defined here.
 */
using System;
using System.Data;

namespace EasyMonitor
{
    /// <summary>
    /// 历史数据报表的数据集，表 HistoryData 为报表数据源 dsHistoryData
    /// </summary>
    [Serializable]
    public class dsHistory : DataSet
    {
        public dsHistory()
        {
            this.DataSetName = "dsHistory";
            this.Tables.Add(new DataTable("HistoryData"));
        }
    }
}
