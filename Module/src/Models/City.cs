/*
 * Holds a read-only record of an integer CCode, a name and a PCode. Nothing in the class writes
 * these fields, so a new instance returns 0, null and 0.
 */
using System;

namespace Models
{
    [Serializable]
    public class City : MarshalByRefObject
    {
        private int m_cCode;
        private String m_cName;
        private int m_pCode;

        public int CCode
        {
            get { return m_cCode; }
        }

        public String CName
        {
            get { return m_cName; }
        }

        public int PCode
        {
            get { return m_pCode; }
        }
    }
}
