/*
 * Describes one task: its name, vehicle plate, owner contact, upload intervals for normal and
 * alarm states, alarm phone numbers, and per-channel sensor settings held in a string-keyed
 * SortedList of Sensor objects. Each Sensor carries upper and lower alarm limits for temperature
 * and humidity, plus a correction value for each. A new taskInfo starts with channels "0" and "1"
 * already present.
 */
using System;
using System.Collections.Generic;

namespace Module
{
    /// <summary>
    /// Marked serializable, as Sensor is, so formatters that require the attribute can copy the
    /// whole object graph, including both SortedLists; adding a field of a non-serializable type
    /// would break that.
    /// </summary>
    [Serializable]
    public class taskInfo
    {
        //任务名称
        private string m_TaskName;
        //车牌号
        private string m_CarNumber;
       //负责人（所有人）
        private string m_principal;
        //联系方式
        private string m_Principaltel;
        //任务编号
        private string m_tasknumber = null;
        //上传数据间隔(正常状态)
        private int m_UploadTime_Normal;
        //上传数据间隔(报警状态)
        private int m_UploadTime_Alarm;
        //读取参数的时间
        private DateTime m_getParamTime;
        //报警手机号码
        private SortedList<string, string> m_Tel = new SortedList<string, string>();
        //通道参数
        private SortedList<string, Sensor> m_ChannelSetting = new SortedList<string, Sensor>();
        //构造函数
        public taskInfo()
        {
            // Seeds two default channels whose limits and corrections are all zero. Update these
            // through the indexer, because calling Add with "0" or "1" again throws
            // ArgumentException, and assigning ChannelSetting replaces both channels entirely.
            m_ChannelSetting.Add("0", new Sensor());
            m_ChannelSetting.Add("1", new Sensor());
        }
        
        //参数读取时间
        public DateTime GetParamTime { get { return m_getParamTime; } set { m_getParamTime = value; } }
        //任务编号
        public string TaskNumber { get { return m_tasknumber; } set { m_tasknumber = value; } }
        //负责人
        public string Principal { get { return m_principal; } set { m_principal = value; } }
        //负责人电话
        public string PrincipalTel { get { return m_Principaltel; } set { m_Principaltel = value; } }
        //任务名称
        public string TaskName { get { return m_TaskName; } set { m_TaskName= value; } }
        //车牌号
        public string CarNumber { get { return m_CarNumber; } set { m_CarNumber = value; } }

        //上传数据间隔(正常状态)
        public int UploadTime_Normal { get { return m_UploadTime_Normal; } set { m_UploadTime_Normal = value; } }
        //上传数据间隔(报警状态)
        public int UploadTime_Alarm { get { return m_UploadTime_Alarm; } set { m_UploadTime_Alarm = value; } }

        //手机号码
        public SortedList<string, string> Tel { get { return m_Tel; } set { m_Tel = value; } }
        //通道参数
        public SortedList<string, Sensor> ChannelSetting { get { return m_ChannelSetting; } set { m_ChannelSetting = value; } }
    }
    //传感器
    [Serializable]
    public class Sensor
    {
        //上限
        private float m_GetTempTopAlarm;
        //下限
        private float m_GetTempButAlarm;
        //上限
        private float m_GetHumiTopAlarm;
        //下限
        private float m_GetHumiButAlarm;
        //温度校正值
        private float m_TempAdjust;
        //湿度校正值
        private float m_HumiAdjust;

        /// <summary>
        /// Upper and lower alarm limits; nothing here checks that a top value is at least its
        /// matching But value.
        /// </summary>
        public float TempTopAlarm { get { return m_GetTempTopAlarm; } set { m_GetTempTopAlarm = value; } }
        public float TempButAlarm { get { return m_GetTempButAlarm; } set { m_GetTempButAlarm = value; } }
        public float HumiTopAlarm { get { return m_GetHumiTopAlarm; } set { m_GetHumiTopAlarm = value; } }
        public float HumiButAlarm { get { return m_GetHumiButAlarm; } set { m_GetHumiButAlarm = value; } }

        /// <summary>
        /// Correction values stored per channel; this class only holds them and does no arithmetic
        /// with them.
        /// </summary>
        public float TempAdjust { get { return m_TempAdjust; } set { m_TempAdjust = value; } }
        public float HumiAdjust { get { return m_HumiAdjust; } set { m_HumiAdjust = value; } }

    }
}
