/*
 * Builds and holds sixteen FieldInfo entries, one each for name, address, location, type,
 * temperature and humidity values, ranges, minimums, maximums, averages, alarm count and status.
 * The constructor creates every entry from a label passed through Lauguage.Lan.GetEn, a number and
 * a flag. The properties then just hand out or replace those objects. Because the class is
 * [Serializable], its private fields are what binary serialization writes, so FieldInfo must be
 * serializable as well for an instance to be stored.
 */
using System;

namespace Module
{
    /// <summary>
    /// 自定义字段类
    /// </summary>
    [Serializable]
    public class Field
    {
        /// <summary>
        /// 初始化各个字段
        /// </summary>
        public Field()
        {

            // Each entry gets the text returned by Lauguage.Lan.GetEn for its Chinese label,
            // followed by a number and a flag passed straight to FieldInfo. Eight entries use 100
            // and eight use 80, and the flag is true for all but four of them.
            m_Name = new FieldInfo(Lauguage.Lan.GetEn("设备名称"), 100, true);
            // Address is one of the four entries built with the flag false; the other three are
            // DevType, TempAvgValue and HumiAvgValue.
            m_Address = new FieldInfo(Lauguage.Lan.GetEn("设备地址"), 80, false);
            m_Location = new FieldInfo(Lauguage.Lan.GetEn("设备位置"), 100, true);
            m_DevType = new FieldInfo(Lauguage.Lan.GetEn("设备类型"), 100, false);
            m_TempValue = new FieldInfo(Lauguage.Lan.GetEn("温度值"), 100, true);
            m_HumiValue = new FieldInfo(Lauguage.Lan.GetEn("湿度值"), 100, true);
            m_TempRange = new FieldInfo(Lauguage.Lan.GetEn("温度范围"), 100, true);
            m_HumiRange = new FieldInfo(Lauguage.Lan.GetEn("湿度范围"), 100, true);
            m_TempMinValue = new FieldInfo(Lauguage.Lan.GetEn("温度最小值"), 80, true);
            m_TempMaxValue = new FieldInfo(Lauguage.Lan.GetEn("温度最大值"), 80, true);
            m_HumiMinValue = new FieldInfo(Lauguage.Lan.GetEn("湿度最小值"), 80, true);
            m_HumiMaxValue = new FieldInfo(Lauguage.Lan.GetEn("湿度最大值"), 80, true);
            // Together with Address, the two averages are the only entries built with 80 and
            // false, while DevType is the only entry built with 100 and false.
            m_TempAvgValue = new FieldInfo(Lauguage.Lan.GetEn("温度平均值"), 80, false);
            m_HumiAvgValue = new FieldInfo(Lauguage.Lan.GetEn("湿度平均值"), 80, false);
            m_AlarmCount = new FieldInfo(Lauguage.Lan.GetEn("报警次数"), 80, true);
            m_Status = new FieldInfo(Lauguage.Lan.GetEn("设备状态"), 100, true);
        }

        /// <summary>
        /// 设备类型
        /// </summary>
        public FieldInfo DevType
        {
            // Like every setter in this class, this stores the given value as is with no null
            // check, so assigning null makes the getter return null afterwards.
            get { return m_DevType; }
            set { m_DevType = value; }
        }

        /// <summary>
        ///温度范围
        /// </summary>
        public FieldInfo TempRange
        {
            get { return m_TempRange; }
            set { m_TempRange = value; }
        }

        /// <summary>
        ///湿度范围
        /// </summary>
        public FieldInfo HumiRange
        {
            get { return m_HumiRange; }
            set { m_HumiRange = value; }
        }

        /// <summary>
        ///设备名称
        /// </summary>
        public FieldInfo Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        ///设备地址
        /// </summary>
        public FieldInfo Address
        {
            get { return m_Address; }
            set { m_Address = value; }
        }

        /// <summary>
        ///设备位置
        /// </summary>
        public FieldInfo Location
        {
            get
            {
                return m_Location;
            }
            set
            {
                m_Location = value;
            }
        }

        /// <summary>
        ///温度值
        /// </summary>
        public FieldInfo TempValue
        {
            get { return m_TempValue; }
            set { m_TempValue = value; }
        }

        /// <summary>
        ///湿度值
        /// </summary>
        public FieldInfo HumiValue
        {
            get { return m_HumiValue; }
            set { m_HumiValue = value; }
        }

        /// <summary>
        ///温度最小值
        /// </summary>
        public FieldInfo TempMinValue
        {
            get { return m_TempMinValue; }
            set { m_TempMinValue = value; }
        }

        /// <summary>
        ///温度最大值
        /// </summary>
        public FieldInfo TempMaxValue
        {
            get { return m_TempMaxValue; }
            set { m_TempMaxValue = value; }
        }

        /// <summary>
        ///湿度最小值
        /// </summary>
        public FieldInfo HumiMinValue
        {
            get { return m_HumiMinValue; }
            set { m_HumiMinValue = value; }
        }

        /// <summary>
        ///湿度最大值
        /// </summary>
        public FieldInfo HumiMaxValue
        {
            get { return m_HumiMaxValue; }
            set { m_HumiMaxValue = value; }
        }

        /// <summary>
        ///温度平均值
        /// </summary>
        public FieldInfo TempAvgValue
        {
            get { return m_TempAvgValue; }
            set { m_TempAvgValue = value; }
        }

        /// <summary>
        ///湿度平均值
        /// </summary>
        public FieldInfo HumiAvgValue
        {
            get { return m_HumiAvgValue; }
            set { m_HumiAvgValue = value; }
        }

        /// <summary>
        ///报警次数
        /// </summary>
        public FieldInfo AlarmCount
        {
            get { return m_AlarmCount; }
            set { m_AlarmCount = value; }
        }

        /// <summary>
        ///状态
        /// </summary>
        public FieldInfo Status
        {
            get { return m_Status; }
            set { m_Status = value; }
        }

        #region 字段声明
        /// <summary>
        /// The declaration order differs from the constructor's order, and nothing in the class
        /// depends on either. The constructor assigns all sixteen fields, so none is null right
        /// after construction.
        /// </summary>
        FieldInfo m_DevType;
        FieldInfo m_TempRange;
        FieldInfo m_HumiRange;
        FieldInfo m_Name;
        FieldInfo m_Address;
        FieldInfo m_Location;
        FieldInfo m_TempValue;
        FieldInfo m_HumiValue;
        FieldInfo m_TempMinValue;
        FieldInfo m_TempMaxValue;
        FieldInfo m_HumiMinValue;
        FieldInfo m_HumiMaxValue;
        FieldInfo m_TempAvgValue;
        FieldInfo m_HumiAvgValue;
        FieldInfo m_AlarmCount;
        FieldInfo m_Status;
        #endregion
    }
}
