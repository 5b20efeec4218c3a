/*
 * Holds a record of three strings, sID, sParentID and sName, all null until set. A record can name
 * another through sParentID, but nothing here checks that the ID exists or that the chain ends.
 */
using System;

namespace Module
{
    [Serializable]
    public class Class
    {
        public Class()
        { }

        private string _sid;
        public string sID
        {
            set { this._sid = value; }
            get { return this._sid; }
        }

        private string _sparentid;
        public string sParentID
        {
            set { this._sparentid = value; }
            get { return this._sparentid; }
        }

        private string _sname;
        public string sName
        {
            set { this._sname = value; }
            get { return this._sname; }
        }
    }
}
