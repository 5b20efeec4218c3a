/*
 * Plain data holders pairing a device's key, name and address with its timestamped readings.
 */
using System;
using System.Collections.Generic;

namespace EasyMonitor
{
    public class DataPoint
    {
        public float m_temp;
        public float m_humi;
        public DateTime m_date;
    }

    public class DevDataList
    {
        public string DevKey;
        public string DevName;
        public int DevAddr;
        /// <summary>
        /// Starts as an empty list, so readings can be added directly.
        /// </summary>
        public IList<DataPoint> m_DataPoint = new List<DataPoint>();
    }
}
