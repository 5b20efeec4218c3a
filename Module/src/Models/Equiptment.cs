/*
 * Pairs an equipment ID with a display name. Either build it empty and set both properties, or
 * pass both to the two-argument constructor, which stores them unchanged, nulls included.
 */
using System;

namespace Models
{
    [Serializable]
    public class Equiptment  :MarshalByRefObject
    {
        private String m_equiptID;
        private String m_equiptName;

        public Equiptment()
        { }

        public Equiptment(String EquiptID, String EquiptName)
        {
            m_equiptID = EquiptID;
            m_equiptName = EquiptName;
        }

        public String EquiptID
        {
            get { return m_equiptID; }
            set { m_equiptID = value; }
        }

        public String EquiptName
        {
            get { return m_equiptName; }
            set { m_equiptName = value; }
        }
    }
}
