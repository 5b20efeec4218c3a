/*
 * Carries the To, From and Contex text of one email as three strings that stay null until set;
 * nothing here checks address format.
 */
using System;

namespace Module
{
    [Serializable]
    public class EmailPack
    {
        private String m_to;
        private String m_contex;
        private String m_from;

        public String To
        {
            set { m_to = value; }
            get { return m_to; }
        }
        public String Contex
        {
            set { m_contex = value; }
            get { return m_contex; }
        }
        public String From
        {
            set { m_from = value; }
            get { return m_from; }
        }
    }
}
