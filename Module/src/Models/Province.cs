/*
 * Holds a read-only record of an integer PCode, a name and an NCode. Nothing in the class writes
 * these fields, so a new instance returns 0, null and 0.
 */
using System;

namespace Models
{
    [Serializable]
    public class Province : MarshalByRefObject
    {
        private int m_pCode;
        private String m_pName;
        private int m_nCode;

        public int PCode
        {
            get { return m_pCode; }
        }

        public String PName
        {
            get { return m_pName; }
        }

        public int NCode
        {
            get { return m_nCode; }
        }
    }
}
