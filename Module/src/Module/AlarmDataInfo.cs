/*
 * Describes one alarm event: device identity, type and location, the channel, the measured value,
 * the alarm type and range, the event time, and how, by whom and when it was handled. ItemKey is
 * rebuilt on every read by concatenating DevName, DevType, Channel and DateTime and hashing the
 * text with MD5 through EncryptStr. The key therefore changes whenever any of those four
 * properties changes.
 */
using System;
using System.Web.Security;

namespace Module
{
    [Serializable]
    public class AlarmDataInfo
    {
        public AlarmDataInfo()
        {
        }

        /// <summary>
        /// Returns the hex digest that FormsAuthentication produces for PWD. Format 0 selects SHA1
        /// (40 hex characters) and 1 selects MD5 (32 hex characters). Any other Format matches no
        /// case and returns the empty string.
        /// </summary>
        private string EncryptStr(string PWD, int Format)  //Format 0 ---sha1     1-----md5
        {
            string result = "";
            switch (Format)
            {
                case 0:
                    result = FormsAuthentication.HashPasswordForStoringInConfigFile(PWD, "SHA1");
                    break;
                case 1:

                    result = FormsAuthentication.HashPasswordForStoringInConfigFile(PWD, "MD5");
                    break;
            }
            return result;
        }

        private string _ItemKey;
        public string ItemKey
        {
            // No separator is inserted, so DevName "AB" with DevType "C" and DevName "A" with
            // DevType "BC" give the same key for the same channel and time. Null strings
            // concatenate as empty. DateTime.ToString() follows the current culture, so one event
            // can hash differently under another culture setting.
            get { return this.EncryptStr(this._devname + this._devtype + this._channel.ToString() + this._datetime.ToString(), 1); }
            set { _ItemKey = value; }
        }
        private int _channel;
        public int Channel
        {
            get { return this._channel; }
            set { this._channel = value; }
        }
        private string _parentID;
        public string ParentID
        {
            get { return this._parentID; }
            set { this._parentID = value; }
        }

        private string _HandlingMethod;
        public string HandlingMethod
        {
            get { return this._HandlingMethod; }
            set { this._HandlingMethod = value; }
        }
        private string _HandlingUser;
        public string HandlingUser
        {
            get { return this._HandlingUser; }
            set { this._HandlingUser = value; }
        }
        private DateTime _HandlingTime;
        public DateTime HandlingTime
        {
            get { return this._HandlingTime; }
            set { this._HandlingTime = value; }
        }

        private string _dataid;
        public string DataID
        {
            get { return this._dataid; }
            set { this._dataid = value; }
        }
        private string _devaddr;
        public string DevAddress
        {
            get { return this._devaddr; }
            set { this._devaddr = value; }
        }
        private string _devtype;
        public string DevType
        {
            get { return this._devtype; }
            set { this._devtype = value; }
        }
        private string _devname;
        public string DevName
        {
            get { return this._devname; }
            set { this._devname = value; }
        }
        private string _devlocation;
        public string DevLocation
        {
            get { return this._devlocation; }
            set { this._devlocation = value; }
        }
        private string _DevKey;
        public string DevKey
        {
            get { return this._DevKey; }
            set { this._DevKey = value; }
        }
        private string _alarmtype;
        public string AlarmType
        {
            get { return this._alarmtype; }
            set { this._alarmtype = value; }
        }
        private float _datavalue = 0;
        public float DataValue
        {
            get { return this._datavalue; }
            set { this._datavalue = value; }
        }
        private string _alarmrange;
        public string AlarmRange
        {
            get { return this._alarmrange; }
            set { this._alarmrange = value; }
        }
        private DateTime _datetime;
        public DateTime DateTime
        {
            get { return this._datetime; }
            set { this._datetime = value; }
        }
    }
}
