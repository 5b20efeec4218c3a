/*
 * Holds one named set of alarm limits: a Top and a But limit for temperature and for humidity,
 * plus one enable flag each. A new instance has every limit at 0 and every flag false. Nothing
 * here checks that a Top limit exceeds its But limit, and nothing links a flag to its limit beyond
 * the shared name.
 */
using System;

namespace Module
{
    [Serializable]
    public class AlarmPresets
    {
        private string m_Name        ;
        private float m_TempTopAlarm ;
        private float m_TempButAlarm ;
        private float m_HumiTopAlarm ;
        private float m_HumiButAlarm ;
        /// <summary>
        /// All four flags default to false; only an explicit assignment sets any of them.
        /// </summary>
        private bool  m_TempTopEn    ;
        private bool  m_TempButEn    ;
        private bool  m_HumiTopEn    ;
        private bool  m_HumiButEn    ;

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public float TempTopAlarm
        {
            get { return m_TempTopAlarm; }
            set { m_TempTopAlarm = value; }
        }
        public float TempButAlarm
        {
            get { return m_TempButAlarm; }
            set { m_TempButAlarm = value; }
        }
        public float HumiTopAlarm
        {
            get { return m_HumiTopAlarm; }
            set { m_HumiTopAlarm = value; }
        }
        public float HumiButAlarm
        {
            get { return m_HumiButAlarm; }
            set { m_HumiButAlarm = value; }
        }
        public bool TempTopEn
        {
            get { return m_TempTopEn; }
            set { m_TempTopEn = value; }
        }
        public bool TempButEn
        {
            get { return m_TempButEn; }
            set { m_TempButEn = value; }
        }
        public bool HumiTopEn
        {
            get { return m_HumiTopEn; }
            set { m_HumiTopEn = value; }
        }
        public bool HumiButEn
        {
            get { return m_HumiButEn; }
            set { m_HumiButEn = value; }
        }
    }
}
