/*
 * Declares three flat message shapes whose members are all public string fields with no behaviour.
 * The first is a real-time record with upper and lower limits and a status. The second is a data
 * item carrying StorehouseID and QYID, and the third is a smaller item with address, readings,
 * position, channel and time. Numbers and times travel as text, so callers format and parse them
 * themselves.
 */
namespace Module
{
    public class RealTimeJsonModule
    {
        public string QYID;
        public string UploadPW;
        public string EquipID;
        public string EquipAddress;
        public string EquipType;
        public string EquipName;
        public string EquipLocation;
        public string CycleTime;
        public string TempUpper;
        public string TempLower;
        public string HumiUpper;
        public string HumiLower;
        public string Temp;
        public string Humi;
        public string Longitude;
        public string Latitude;
        public string Channel;
        public string EquipTime;
        public string EquipStatus;
    }

    public class DataItemJsonModule
    {
        public string StorehouseID;
        public string UploadPW;
        public string EquipID;
        public string EquipAddr;
        public string DataType;
        public string Temp;
        public string Humi;
        public string Longitude;
        public string Latitude;
        public string Channel;
        public string UpdateTime;
        public string QYID;
    }

    public class Json_DataItem
    {
        public string EquipAddr;
        public string Temp;
        public string Humi;
        public string Longitude;
        /// <summary>
        /// This is the only lower-case member name. Anything that maps by member name sees
        /// "latitude" here but "Latitude" in the other two classes.
        /// </summary>
        public string latitude;
        public string Channel;
        public string UpdateTime;
    }
}
