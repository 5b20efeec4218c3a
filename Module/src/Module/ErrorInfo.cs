/*
 * Carries one error record, made of a name, a point, a text and a time, as plain settable
 * properties with no validation.
 */
using System;

namespace Module
{
    /// <summary>
    /// Not marked [Serializable], so runtime formatters refuse to serialize it.
    /// </summary>
    public class ErrorInfo
    {
        private string m_SubName;
        private string m_Point;
        private string m_Contex;
        /// <summary>
        /// ErrDateTime reads this field, so it returns DateTime.MinValue until set.
        /// </summary>
        private DateTime m_Datetime;

        public string SubName
        {
            set { m_SubName = value; }
            get { return m_SubName; }
        }
        public string Point
        {
            set { m_Point = value; }
            get { return m_Point; }
        }
        public string Contex
        {
            set { m_Contex = value; }
            get { return m_Contex; }
        }
        public DateTime ErrDateTime
        {
            set { m_Datetime = value; }
            get { return m_Datetime; }
        }
    }
}
