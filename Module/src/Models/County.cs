/*
 * Holds a read-only record of an integer ACode, a name and a CCode. Nothing in the class writes
 * these fields, so a new instance returns 0, null and 0.
 */
using System;

namespace Models
{
    [Serializable]
    public class County : MarshalByRefObject
    {
        private int m_aCode;
        private String m_aName;
        private int m_cCode;

        public int ACode
        {
            get { return m_aCode; }
        }

        public String AName
        {
            get { return m_aName; }
        }

        public int CCode
        {
            get { return m_cCode; }
        }
    }
}
