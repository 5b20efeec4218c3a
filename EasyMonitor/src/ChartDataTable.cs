/*
 * Holds a string key together with a DataTable, both stored as public fields set by the
 * constructor.
 */
using System.Data;

namespace EasyMonitor
{
    public class ChartDataTable
    {
        public string Key;
        public DataTable Table;
        public ChartDataTable(string key, DataTable dt)
        {
            Key = key;
            Table = dt;
        }
    }


}
