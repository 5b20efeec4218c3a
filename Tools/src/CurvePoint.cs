/*
 * Holds one curve sample, a temperature and a humidity reading plus its time as a string, each
 * property reading or writing its private field without checks.
 */
namespace Tools
{
    /// <summary>
    /// 曲线点类
    /// </summary>
    public class CurvePoint 
    {
        #region Public Properties
        /// <summary>
        /// 温度值
        /// </summary>
        public float TempValue
        {
            get
            {
                return m_tempvalue;
            }
            set
            {
                // Any float is stored as given, including NaN or infinity, since no range is
                // enforced.
                m_tempvalue = value;
            }
        }
        /// <summary>
        /// 湿度值
        /// </summary>
        public float HumiValue
        {
            get
            {
                return m_humivalue;
            }
            set
            {
                m_humivalue = value;
            }
        }
        /// <summary>
        /// 时间
        /// </summary>
        public string Time
        {
            get
            {
                return m_time;
            }
            set
            {
                // The time is never parsed here, so its format is whatever the caller supplies,
                // and null is accepted.
                m_time = value;
            }
        }
        #endregion

        #region Private Properties
        /// <summary>
        /// 温度
        /// </summary>
        float m_tempvalue;
        /// <summary>
        /// 湿度
        /// </summary>
        float m_humivalue;
        /// <summary>
        /// 曲线点时间
        /// </summary>
        string m_time;
        #endregion
    }
}
