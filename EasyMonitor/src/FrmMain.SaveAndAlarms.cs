/*
 * Runs the background history recorder and the alarm recording and upload paths for the sensor
 * controls in panel_Main. SaveDataThread polls every Tools.MyControl about every 500 ms inside the
 * configured collection window. When a device is due by its normal or alarm interval, it builds a
 * Module.HistoryDataInfo record, enqueues it on QHistoryList and queues SaveDataDealThread unless
 * SaveingFlag is set; uploads and the third-party interface are optional extras. SaveAlarmData
 * writes one alarm to the database, the event list and AlarmSortedList, queues uploads, and sends
 * email or SMS within per-device counters. The uploaders post JSON to JsonBaseURL +
 * "UploadAlarmData" and retry a bounded number of times, 200 ms apart.
 */
namespace EasyMonitor
{
    public partial class FrmMain : System.Windows.Forms.Form
    {

        /// <summary>
        /// Makes 100000 passes over panel_Main. On each pass it builds and enqueues one history
        /// record per MyControl, with no checks on enable, online, status or interval. It then
        /// queues SaveDataDealThread once at the end. The record fields are built the same way as
        /// in SaveDataThread.
        /// </summary>
        void testFunction()
        {
        for (int i = 0; i < 100000; i++) {
        foreach (object o in panel_Main.Controls) {
        System.Type type = o.GetType();
        if (type == typeof(Tools.MyControl)) {
        Tools.MyControl Obj = (Tools.MyControl)o;
        // Formatting Now with "yyyy-MM-dd HH:mm:ss" and parsing it back drops fractional seconds.
        // For example, 10:05:37.812 is stored as 10:05:37.
        Obj.ModuleInfo.LastSaveDateTime = System.Convert.ToDateTime(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        System.DateTime Value = Obj.ModuleInfo.LastSaveDateTime;
        Module.HistoryDataInfo X = new Module.HistoryDataInfo();
        X.DevName = Obj.ModuleInfo.DevName;
        // The stored record time is cut to the minute, so 10:05:37 is saved as 10:05:00 and Time
        // becomes "10:05:00".
        X.DateTime = System.Convert.ToDateTime(Value.ToString("yyyy-MM-dd HH:mm:00"));
        X.Time = Value.ToString("HH:mm:00");
        X.DevKey = Obj.ModuleInfo.Key;
        // Rounding goes through the "N1" string, so 23.46 becomes "23.5" and then 23.5f. DewValue
        // below is copied without rounding.
        X.TempValue = System.Convert.ToSingle(Obj.TempValue.ToString("N1"));
        X.HumiValue = System.Convert.ToSingle(Obj.HumiValue.ToString("N1"));
        X.DewValue = Obj.DewValue;
        X.DevLocation = Obj.ModuleInfo.DevLocation;
        X.TempAlarmRange = Obj.ModuleInfo.TempButAlarmValue.ToString() +
         " ～ " +
        Obj.ModuleInfo.TempTopAlarmValue.ToString();
        X.HumiAlarmRange = Obj.ModuleInfo.HumiButAlarmValue.ToString() +
         " ～ " +
        Obj.ModuleInfo.HumiTopAlarmValue.ToString();
        X.DevType = Obj.ModuleInfo.TypeName;
        // If either coordinate is null, both are reset to "0", and the next check does the same
        // for empty strings. These defaults are written back into ModuleInfo, not only into the
        // record.
        if (Obj.ModuleInfo.Longitude == null || Obj.ModuleInfo.Latitude == null) {
        Obj.ModuleInfo.Longitude = (
        "0");
        Obj.ModuleInfo.Latitude = (
        "0");
        }
        if (! (Obj.ModuleInfo.Longitude.Length > 0 && Obj.ModuleInfo.Latitude.Length > 0)) {
        Obj.ModuleInfo.Longitude = (
        "0");
        Obj.ModuleInfo.Latitude = (
        "0");
        }
        if (Obj.ModuleInfo.Speed == null) {
        Obj.ModuleInfo.Speed = (
        "0");
        }
        if (! (Obj.ModuleInfo.Speed.Length > 0)) {
        Obj.ModuleInfo.Speed = (
        "0");
        }
        X.Speed = Obj.ModuleInfo.Speed;
        X.Longitude = Obj.ModuleInfo.Longitude;
        X.Latitude = Obj.ModuleInfo.Latitude;
        X.ParentID = Obj.ModuleInfo.ParentID;
        X.Channel = (int)Obj.ModuleInfo.StartRegisterAddr;
        if (! Obj.ModuleInfo.TempUnit) {
        X.TempUnit = "℃";
        }
        else {
        X.TempUnit = "℉";
        }
        // The LAN-style types use IPAddress, except DefaultLanratorBase or LanratorSolarSystem on
        // DevCommMode 2, which store PassWord. LanratorMini counts here only on DevCommMode 1; on
        // any other mode it falls to the numeric Address.
        if (
        (Obj.ModuleInfo.DevType == Module.DeviceModel.DeviceType.DefaultLanratorBase ||
        Obj.ModuleInfo.DevType == Module.DeviceModel.DeviceType.LanratorSolarSystem ||
        (
        Obj.ModuleInfo.DevType == Module.DeviceModel.DeviceType.LanratorMini &&
        Obj.ModuleInfo.DevCommMode == 1)
        ||
        Obj.ModuleInfo.DevType == Module.DeviceModel.DeviceType.LanratorWirelessBase)
        ||
        Obj.ModuleInfo.DevType == Module.DeviceModel.DeviceType.DefaultTimer) {
        if ((Obj.ModuleInfo.DevType == Module.DeviceModel.DeviceType.DefaultLanratorBase ||
        Obj.ModuleInfo.DevType == Module.DeviceModel.DeviceType.LanratorSolarSystem) &&
        Obj.ModuleInfo.DevCommMode == 2) {
        X.Address = Obj.ModuleInfo.PassWord;
        }
        else {
        X.Address = Obj.ModuleInfo.IPAddress;
        }
        }
        else {
        X.Address = Obj.ModuleInfo.Address.ToString();
        }
        QHistoryList.Enqueue(X);
        }
        }
        }
        // The queued records are handed to SaveDataDealThread on the thread pool only if
        // SaveingFlag is false at this moment.
        if (!SaveingFlag) {
        System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(SaveDataDealThread), null);
        }
        }

        /// <summary>
        /// Long-running history loop meant for a pool thread. It runs while
        /// Tools.MyControl.RunStatus is true and writes nothing itself: records go to QHistoryList,
        /// and upload or third-party work is started from here.
        /// </summary>
        private void SaveDataThread(object obj)
        {
        // m_HistoryData keeps a second call from starting another loop while one is running. It is
        // cleared only after the loop exits.
        if (m_HistoryData)return;
        m_HistoryData = true;
        // Waits 10 s before the first scan.
        System.Threading.Thread.Sleep(10000);
        DataCentre.BLLHistoryData HistoryData = new DataCentre.BLLHistoryData
        (Program.Param.DataBaseType, Program.Param.ConnectionString);
        InsterSysEvents(LAN_EV_SYSINFO, LAN_MSG_DATA_THREAD_OK);
        foreach(object o in panel_Main.Controls)
        {
        System.Type type = o.GetType();
        if (type == typeof(Tools.MyControl)) {
        Tools.MyControl Obj = (Tools.MyControl)o;
        // Every device's baseline is set to the current minute with zero seconds. Started at
        // 10:00:42 with NormalSaveFrq 5, the first normal save is due at 10:05:00.
        Obj.ModuleInfo.LastSaveDateTime = System.Convert.ToDateTime
        (System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:00"));
        }
        }
        while (Tools.MyControl.RunStatus) {
        try {
        // Outside the CheckTime window no device is examined and no SaveDataDealThread is queued;
        // the loop only sleeps 500 ms and checks again.
        if (CheckTime(
        Program.Param.CollectFirstHour,
        Program.Param.CollectFirstMinute,
        Program.Param.CollectFinishHour,
        Program.Param.CollectFinishMinute)) {
        foreach (object o in panel_Main.Controls) {
        System.Type type = o.GetType();
        if (type == typeof(Tools.MyControl)) {
        Tools.MyControl Obj = (Tools.MyControl)o;
        // A device is eligible when it is enabled, has SaveData set, is online and reports the
        // "正常" status text. It is also eligible when it reports the "报警" status text and
        // ProductValidation is true, in which case Enable, SaveData and IsOnline are not checked.
        if ((Obj.Enable && Obj.ModuleInfo.SaveData && Obj.IsOnline &&
        Obj.ModuleInfo.DevStatus == Lauguage.Lan.GetEn("正常"))
        ||
        ((Obj.ModuleInfo.DevStatus ==
        Lauguage.Lan.GetEn("报警")) &&
        Obj.ProductValidation
        )
        ) {
        // With RunMode set, the normal interval applies while AlarmStatus is false and
        // AlarmSaveFrq applies while it is true. Both intervals count from the same
        // LastSaveDateTime.
        if (Obj.ModuleInfo.RunMode) {
        // For example, with LastSaveDateTime 10:05:37 and NormalSaveFrq 5, the next normal save
        // comes on the first pass at or after 10:10:37. The midnight clause also forces one save
        // in the IsZeroTime window while ZeroTimeFlag is false.
        if ((
        System.DateTime.Now >= Obj.ModuleInfo.LastSaveDateTime.AddMinutes(
        Obj.ModuleInfo.NormalSaveFrq) || (IsZeroTime(10) &&
        !Obj.ModuleInfo.ZeroTimeFlag)) &&
        !Obj.AlarmStatus) {
        // This code only ever sets ZeroTimeFlag, which limits the forced midnight save to one per
        // device while the flag stays true.
        if (IsZeroTime(10) && !Obj.ModuleInfo.ZeroTimeFlag)
        Obj.ModuleInfo.ZeroTimeFlag = true;
        // The interval restarts from the actual save second, not from the minute stamped on the
        // record.
        Obj.ModuleInfo.LastSaveDateTime = System.Convert.ToDateTime
        (System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        System.DateTime Value = Obj.ModuleInfo.LastSaveDateTime;
        Module.HistoryDataInfo X = new Module.HistoryDataInfo();
        X.DevName = Obj.ModuleInfo.DevName;
        X.DateTime = System.Convert.ToDateTime(Value.ToString("yyyy-MM-dd HH:mm:00"));
        X.Time = Value.ToString("HH:mm:00");
        X.DevKey = Obj.ModuleInfo.Key;
        X.TempValue = System.Convert.ToSingle(Obj.TempValue.ToString("N1"));
        X.HumiValue = System.Convert.ToSingle(Obj.HumiValue.ToString("N1"));
        X.DewValue = Obj.DewValue;
        X.DevLocation = Obj.ModuleInfo.DevLocation;
        X.TempAlarmRange = Obj.ModuleInfo.TempButAlarmValue.ToString() +
         " ～ " +
        Obj.ModuleInfo.TempTopAlarmValue.ToString();
        X.HumiAlarmRange = Obj.ModuleInfo.HumiButAlarmValue.ToString() +
         " ～ " +
        Obj.ModuleInfo.HumiTopAlarmValue.ToString();
        X.DevType = Obj.ModuleInfo.TypeName;
        if (Obj.ModuleInfo.Longitude == null || Obj.ModuleInfo.Latitude == null) {
        Obj.ModuleInfo.Longitude = (
        "0");
        Obj.ModuleInfo.Latitude = (
        "0");
        }
        if (! (Obj.ModuleInfo.Longitude.Length > 0 && Obj.ModuleInfo.Latitude.Length > 0)) {
        Obj.ModuleInfo.Longitude = (
        "0");
        Obj.ModuleInfo.Latitude = (
        "0");
        }
        if (Obj.ModuleInfo.Speed == null) {
        Obj.ModuleInfo.Speed = (
        "0");
        }
        if (! (Obj.ModuleInfo.Speed.Length > 0)) {
        Obj.ModuleInfo.Speed = (
        "0");
        }
        X.Speed = Obj.ModuleInfo.Speed;
        X.Longitude = Obj.ModuleInfo.Longitude;
        X.Latitude = Obj.ModuleInfo.Latitude;
        X.ParentID = Obj.ModuleInfo.ParentID;
        X.Channel = (int)Obj.ModuleInfo.StartRegisterAddr;
        if (! Obj.ModuleInfo.TempUnit) {
        X.TempUnit = "℃";
        }
        else {
        X.TempUnit = "℉";
        }
        if (
        (Obj.ModuleInfo.DevType == Module.DeviceModel.DeviceType.DefaultLanratorBase ||
        Obj.ModuleInfo.DevType == Module.DeviceModel.DeviceType.LanratorSolarSystem ||
        (
        Obj.ModuleInfo.DevType == Module.DeviceModel.DeviceType.LanratorMini &&
        Obj.ModuleInfo.DevCommMode == 1)
        || Obj.ModuleInfo.DevType == Module.DeviceModel.DeviceType.LanratorWirelessBase)
        || Obj.ModuleInfo.DevType == Module.DeviceModel.DeviceType.DefaultTimer) {
        if ((Obj.ModuleInfo.DevType == Module.DeviceModel.DeviceType.DefaultLanratorBase ||
        Obj.ModuleInfo.DevType == Module.DeviceModel.DeviceType.LanratorSolarSystem) &&
        Obj.ModuleInfo.DevCommMode == 2) {
        X.Address = Obj.ModuleInfo.PassWord;
        }
        else {
        X.Address = Obj.ModuleInfo.IPAddress;
        }
        }
        else {
        X.Address = Obj.ModuleInfo.Address.ToString();
        }
        QHistoryList.Enqueue(X);
        // The upload receives the control and the minute-truncated record time. It runs on the
        // thread pool, so this loop does not wait for it.
        if (Program.Param.EnableUpload) {
        System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback
        (UplaodHistoryDataToServer),
        new UploadDataObject(Obj, X.DateTime)
        );
        }
        // The third-party call runs on this thread with the unrounded TempValue and HumiValue and
        // the minute-formatted time string.
        if (EasyMonitor.Properties.Settings.Default.TMS_Enable) {
        ThirdParty_DataIntface_HistroyData(
        Obj.ModuleInfo.DevName,
        Obj.ModuleInfo.Code,
        Obj.ModuleInfo.DevLocation,
        Value.ToString("yyyy-MM-dd HH:mm:00"), Obj.TempValue, Obj.HumiValue,
        0, 0, 0);
        }
        }
        // This is a separate check, not an else: a record is saved while in alarm once
        // AlarmSaveFrq minutes have passed since LastSaveDateTime. For example, the last save at
        // 10:00:20 with AlarmSaveFrq 1 is followed by a save on the first pass at or after
        // 10:01:20.
        if (Obj.AlarmStatus) {
        if (System.DateTime.Now >= Obj.ModuleInfo.LastSaveDateTime.AddMinutes(Obj.ModuleInfo.AlarmSaveFrq)) {
        Obj.ModuleInfo.LastSaveDateTime = System.Convert.ToDateTime
        (System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        System.DateTime Value = Obj.ModuleInfo.LastSaveDateTime;
        Module.HistoryDataInfo X = new Module.HistoryDataInfo();
        X.DevName = Obj.ModuleInfo.DevName;
        X.DateTime = System.Convert.ToDateTime(Value.ToString("yyyy-MM-dd HH:mm:00"));
        X.Time = Value.ToString("HH:mm:00");
        X.DevKey = Obj.ModuleInfo.Key;
        X.TempValue = System.Convert.ToSingle(Obj.TempValue.ToString("N1"));
        X.HumiValue = System.Convert.ToSingle(Obj.HumiValue.ToString("N1"));
        X.DewValue = Obj.DewValue;
        X.DevLocation = Obj.ModuleInfo.DevLocation;
        X.TempAlarmRange = Obj.ModuleInfo.TempButAlarmValue.ToString() +
         " ～ " +
        Obj.ModuleInfo.TempTopAlarmValue.ToString();
        X.HumiAlarmRange = Obj.ModuleInfo.HumiButAlarmValue.ToString() +
         " ～ " +
        Obj.ModuleInfo.HumiTopAlarmValue.ToString();
        X.DevType = Obj.ModuleInfo.TypeName;
        if (Obj.ModuleInfo.Longitude == null || Obj.ModuleInfo.Latitude == null) {
        Obj.ModuleInfo.Longitude = (
        "0");
        Obj.ModuleInfo.Latitude = (
        "0");
        }
        if (! (Obj.ModuleInfo.Longitude.Length > 0 && Obj.ModuleInfo.Latitude.Length > 0)) {
        Obj.ModuleInfo.Longitude = (
        "0");
        Obj.ModuleInfo.Latitude = (
        "0");
        }
        if (Obj.ModuleInfo.Speed == null) {
        Obj.ModuleInfo.Speed = (
        "0");
        }
        if (! (Obj.ModuleInfo.Speed.Length > 0)) {
        Obj.ModuleInfo.Speed = (
        "0");
        }
        X.Speed = Obj.ModuleInfo.Speed;
        X.Longitude = Obj.ModuleInfo.Longitude;
        X.Latitude = Obj.ModuleInfo.Latitude;
        X.ParentID = Obj.ModuleInfo.ParentID;
        X.Channel = (int)Obj.ModuleInfo.StartRegisterAddr;
        if (! Obj.ModuleInfo.TempUnit) {
        X.TempUnit = "℃";
        }
        else {
        X.TempUnit = "℉";
        }
        if (
        (Obj.ModuleInfo.DevType == Module.DeviceModel.DeviceType.DefaultLanratorBase ||
        Obj.ModuleInfo.DevType == Module.DeviceModel.DeviceType.LanratorSolarSystem ||
        (Obj.ModuleInfo.DevType == Module.DeviceModel.DeviceType.LanratorMini &&
        Obj.ModuleInfo.DevCommMode == 1))
        ||
        Obj.ModuleInfo.DevType == Module.DeviceModel.DeviceType.LanratorWirelessBase
        ||
        Obj.ModuleInfo.DevType == Module.DeviceModel.DeviceType.DefaultTimer) {
        if ((Obj.ModuleInfo.DevType == Module.DeviceModel.DeviceType.DefaultLanratorBase ||
        Obj.ModuleInfo.DevType == Module.DeviceModel.DeviceType.LanratorSolarSystem) &&
        Obj.ModuleInfo.DevCommMode == 2) {
        X.Address = Obj.ModuleInfo.PassWord;
        }
        else {
        X.Address = Obj.ModuleInfo.IPAddress;
        }
        }
        else {
        X.Address = Obj.ModuleInfo.Address.ToString();
        }
        QHistoryList.Enqueue(X);
        if (Program.Param.EnableUpload) {
        System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback
        (UplaodHistoryDataToServer),
        new UploadDataObject(Obj, X.DateTime)
        );
        }
        if (EasyMonitor.Properties.Settings.Default.TMS_Enable) {
        ThirdParty_DataIntface_HistroyData(Obj.ModuleInfo.DevName, Obj.ModuleInfo.Code,
        Obj.ModuleInfo.DevLocation,
        Value.ToString("yyyy-MM-dd HH:mm:00"), Obj.TempValue, Obj.HumiValue,
        0, 0, 0);
        }
        }
        }
        }
        else {
        // With RunMode false, a record is saved on the first eligible pass regardless of interval
        // or alarm state, and RunMode is then set to true.
        Obj.ModuleInfo.LastSaveDateTime = System.Convert.ToDateTime
        (System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        System.DateTime Value = Obj.ModuleInfo.LastSaveDateTime;
        Module.HistoryDataInfo X = new Module.HistoryDataInfo();
        X.DevName = Obj.ModuleInfo.DevName;
        X.DateTime = System.Convert.ToDateTime(Value.ToString("yyyy-MM-dd HH:mm:00"));
        X.Time = Value.ToString("HH:mm:00");
        X.DevKey = Obj.ModuleInfo.Key;
        X.TempValue = System.Convert.ToSingle(Obj.TempValue.ToString("N1"));
        X.HumiValue = System.Convert.ToSingle(Obj.HumiValue.ToString("N1"));
        X.DewValue = Obj.DewValue;
        X.DevLocation = Obj.ModuleInfo.DevLocation;
        X.TempAlarmRange = Obj.ModuleInfo.TempButAlarmValue.ToString() +
         " ～ " +
        Obj.ModuleInfo.TempTopAlarmValue.ToString();
        X.HumiAlarmRange = Obj.ModuleInfo.HumiButAlarmValue.ToString() +
         " ～ " +
        Obj.ModuleInfo.HumiTopAlarmValue.ToString();
        X.DevType = Obj.ModuleInfo.TypeName;
        if (Obj.ModuleInfo.Longitude == null || Obj.ModuleInfo.Latitude == null) {
        Obj.ModuleInfo.Longitude = (
        "0");
        Obj.ModuleInfo.Latitude = (
        "0");
        }
        if (! (Obj.ModuleInfo.Longitude.Length > 0 && Obj.ModuleInfo.Latitude.Length > 0)) {
        Obj.ModuleInfo.Longitude = (
        "0");
        Obj.ModuleInfo.Latitude = (
        "0");
        }
        if (Obj.ModuleInfo.Speed == null) {
        Obj.ModuleInfo.Speed = (
        "0");
        }
        if (! (Obj.ModuleInfo.Speed.Length > 0)) {
        Obj.ModuleInfo.Speed = (
        "0");
        }
        X.Speed = Obj.ModuleInfo.Speed;
        X.Longitude = Obj.ModuleInfo.Longitude;
        X.Latitude = Obj.ModuleInfo.Latitude;
        X.ParentID = Obj.ModuleInfo.ParentID;
        X.Channel = (int)Obj.ModuleInfo.StartRegisterAddr;
        if (! Obj.ModuleInfo.TempUnit) {
        X.TempUnit = "℃";
        }
        else {
        X.TempUnit = "℉";
        }
        // In this branch every listed LAN-style type, including base and solar types on
        // DevCommMode 2, is stored with IPAddress.
        if (
        (Obj.ModuleInfo.DevType == Module.DeviceModel.DeviceType.DefaultLanratorBase ||
        Obj.ModuleInfo.DevType == Module.DeviceModel.DeviceType.LanratorSolarSystem ||
        (Obj.ModuleInfo.DevType == Module.DeviceModel.DeviceType.LanratorMini &&
        Obj.ModuleInfo.DevCommMode == 1))
        ||
        Obj.ModuleInfo.DevType == Module.DeviceModel.DeviceType.LanratorWirelessBase
        ||
        Obj.ModuleInfo.DevType == Module.DeviceModel.DeviceType.DefaultTimer) {
        X.Address = Obj.ModuleInfo.IPAddress;
        }
        else {
        X.Address = Obj.ModuleInfo.Address.ToString();
        }
        QHistoryList.Enqueue(X);
        Obj.ModuleInfo.RunMode = true;
        if (Program.Param.EnableUpload) {
        System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback
        (UplaodHistoryDataToServer),
        new UploadDataObject(Obj, X.DateTime)
        );
        }
        if (EasyMonitor.Properties.Settings.Default.TMS_Enable) {
        ThirdParty_DataIntface_HistroyData(
        Obj.ModuleInfo.DevName,
        Obj.ModuleInfo.Code, Obj.ModuleInfo.DevLocation,
        Value.ToString("yyyy-MM-dd HH:mm:00"), Obj.TempValue, Obj.HumiValue,
        0, 0, 0);
        }
        } //else
        }//if
        }
        }
        // Once per pass inside the window, the queue is handed to SaveDataDealThread unless
        // SaveingFlag is set.
        if (!SaveingFlag) {
        System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(SaveDataDealThread), null);
        }
        }
        // The 500 ms pause sets the polling rate. Interval checks are therefore accurate to about
        // half a second.
        System.Threading.Thread.Sleep(500);
        }
        catch (System.Exception er) {
        // An exception in any device's processing abandons the rest of that pass. It is logged
        // with the "数据服务错误" prefix and followed by a 10 s pause before the loop resumes.
        InsterSysEvents(LAN_EV_SYSINFO, Lauguage.Lan.GetEn("数据服务错误") + er.Message);
        System.Threading.Thread.Sleep(10000);
        }
        }
        // The guard is cleared and an exit event logged only when RunStatus turns false, so the
        // thread can then be started again.
        m_HistoryData = false;
        InsterSysEvents(LAN_EV_SYSINFO, LAN_MSG_DATA_THREAD_EXIT);
    }

    /// <summary>
    /// Returns true only in the first t seconds after a half-day boundary check. For example, at
    /// 00:00:05 the hour is 0, so x becomes 13:00:05. Since x.Hour is over 12, the hour-0,
    /// minute-0, second ≤ 10 test passes.
    /// </summary>
    private bool IsZeroTime(ushort t)
    //Zero time.
    {
    if (System.DateTime.Now.Hour > 12) {
    if ((System.DateTime.Now.Hour == 0 && System.DateTime.Now.Minute == 0 &&
    System.DateTime.Now.Second >= 0 && System.DateTime.Now.Second <= t)) {
    return true;
    }
    }
    else {
    // Shifts the current time forward by (13 − Hour) hours. The hour of x decides whether the
    // midnight or the noon test is used.
    System.DateTime x = System.DateTime.Now.AddHours(12 - System.DateTime.Now.Hour + 1);
    if (x.Hour > 12) {
    if ((System.DateTime.Now.Hour == 0 && System.DateTime.Now.Minute == 0 &&
    System.DateTime.Now.Second >= 0 && System.DateTime.Now.Second <= t)) {
    return true;
    }
    }
    else {
    if ((System.DateTime.Now.Hour == 12 && System.DateTime.Now.Minute == 0 &&
    System.DateTime.Now.Second >= 0 && System.DateTime.Now.Second <= t)) {
    return true;
    }
    }
    }
    return false;
    }

    /// <summary>
    /// Calls ResetPoint on each Tools.MyControl in panel_Main; other control types are skipped.
    /// </summary>
    private void ResetControlsPoint()
    {
    foreach (object o in panel_Main.Controls) {
    System.Type type = o.GetType();
    if (type == typeof(Tools.MyControl)) {
    Tools.MyControl Obj = (Tools.MyControl)o;
    Obj.ResetPoint();
    }
    }
    }

    /// <summary>
    /// Pool-thread worker that reports a power failure. obj is the failure time, converted to text
    /// for UpdateTime. The device fields are left empty because a power alarm has no device.
    /// </summary>
    private void UploadPowerOffToService(object obj)
    {
    int x = 0;
    try {
    while (true) {
    try {
    System.Collections.Generic.IList<Module.DataItemJsonModule> DataItemList = new System.Collections.Generic.List<Module.DataItemJsonModule>();
    Module.DataItemJsonModule Item = new Module.DataItemJsonModule();
    Item.Channel = "";
    Item.DataType = "16";
    Item.EquipAddr = "";
    Item.EquipID = "";
    Item.Humi = "";
    Item.Temp = "";
    // obj.ToString() is used as given. SavePowerAlarmData passes Time.ToString(), so the format
    // follows the current culture.
    Item.UpdateTime = obj.ToString();
    Item.UploadPW = Program.Param.UploadCode;
    Item.QYID = Program.Param.QYID;
    Item.Latitude = "";
    Item.Longitude = "";
    Item.StorehouseID = "0";
    DataItemList.Add(Item);
    // A Request result of 0 or less counts as a failure. The counter allows 30 retries 200 ms
    // apart, which is 31 attempts in about 6 s, and exceptions use the same counter. After that
    // the report is dropped.
    if (HttpUtils.HttpHelper.Request(EasyMonitor.Properties.Settings.Default.JsonBaseURL +
    "UploadAlarmData",
    "strJSONArray=" + HttpUtils.JsonHelper.ScriptSerializer<System.Collections.Generic.IList<Module.DataItemJsonModule>>
     (DataItemList)) <= 0) {
    //send fail
    if (x++ < 30) {
    System.Threading.Thread.Sleep(200);
    continue;
    }
    }
    break;
    }
    catch {
    if (x++ < 30) {
    System.Threading.Thread.Sleep(200);
    continue;
    }
    break;
    }
    }
    }
    catch {
    }
    }

    /// <summary>
    /// Pool-thread worker that uploads one alarm described by an UploadAlarmObject. The retry count
    /// is kept in e.Retry, so its starting value limits how many retries remain.
    /// </summary>
    private void UploadAlarmToService(object obj)
    {
    try {
    string Mode = string.Empty;
    string Type = string.Empty;
    UploadAlarmObject e = (UploadAlarmObject)obj;
    Tools.MyControl Obj = e.Equip;
    string Address = string.Empty;
    // Base and solar types always report IPAddress. Mini, wireless base and timer report IPAddress
    // only on DevCommMode 1; all other types report the numeric Address.
    if (Obj.ModuleInfo.DevType == Module.DeviceModel.DeviceType.DefaultLanratorBase ||
    Obj.ModuleInfo.DevType == Module.DeviceModel.DeviceType.LanratorSolarSystem) {
    Address = Obj.ModuleInfo.IPAddress;
    }
    else if(Obj.ModuleInfo.DevType == Module.DeviceModel.DeviceType.LanratorMini ||
    Obj.ModuleInfo.DevType == Module.DeviceModel.DeviceType.LanratorWirelessBase ||
    Obj.ModuleInfo.DevType == Module.DeviceModel.DeviceType.DefaultTimer) {
    if (Obj.ModuleInfo.DevCommMode == 1) {
    Address = Obj.ModuleInfo.IPAddress;
    }
    else {
    Address = Obj.ModuleInfo.Address.ToString();
    }
    }
    else {
    Address = Obj.ModuleInfo.Address.ToString();
    }
    while (true) {
    try {
    string AType = "0";
    System.Collections.Generic.IList<Module.DataItemJsonModule> DataItemList = new System.Collections.Generic.List<Module.DataItemJsonModule>();
    Module.DataItemJsonModule Item = new Module.DataItemJsonModule();
    // Both the Chinese and English alarm names map to bit-style codes: temperature upper 1,
    // temperature lower 2, humidity upper 4, humidity lower 8. Any other text leaves AType at "0".
    switch (e.AlarmMode) {
    case "温度上限":
    case "Upper temperature limit":
    AType = "1";
    break;
    case "温度下限":
    case "Lower temperature limit":
    AType = "2";
    break;
    case "Humidity upper limit":
    case "湿度上限":
    AType = "4";
    break;
    case "Lower limit of humidity":
    case "湿度下限":
    AType = "8";
    break;
    }
    Item.Channel = Obj.ModuleInfo.StartRegisterAddr.ToString();
    Item.DataType = AType;
    Item.EquipAddr = Address;
    Item.EquipID = Obj.ModuleInfo.Key;
    // The readings are read from the control at send time, so a retry can carry newer values than
    // those at the alarm moment.
    Item.Humi = Obj.HumiValue.ToString();
    Item.Temp = Obj.TempValue.ToString();
    Item.UpdateTime = e.AlarmTime;
    Item.UploadPW = Program.Param.UploadCode;
    Item.QYID = Program.Param.QYID;
    Item.Latitude = Obj.ModuleInfo.Latitude;
    Item.Longitude = Obj.ModuleInfo.Longitude;
    Item.StorehouseID = "0";
    DataItemList.Add(Item);
    if (HttpUtils.HttpHelper.Request(EasyMonitor.Properties.Settings.Default.JsonBaseURL +
    "UploadAlarmData",
    "strJSONArray=" + HttpUtils.JsonHelper.ScriptSerializer<System.Collections.Generic.IList<Module.DataItemJsonModule>>
     (DataItemList)) <= 0) {
    //send fail
    if (e.Retry++ < 30) {
    // e.Retry is post-incremented. Starting at 0 allows 30 retries 200 ms apart before the alarm
    // is abandoned.
    System.Threading.Thread.Sleep(200);
    continue;
    }
    }
    break;
    }
    catch {
    if (e.Retry++ < 30) {
    System.Threading.Thread.Sleep(200);
    continue;
    }
    break;
    }
    }
    }
    catch {
    }
    }

    /// <summary>
    /// Records one alarm and fans it out. Uploads go through the thread pool, and a row is stored
    /// when SaveAlarm is set, along with an event entry and AlarmSortedList. Email or SMS is sent
    /// within per-device limits. Mode selects the temperature counters when true and the humidity
    /// counters when false. Exceptions in each stage are caught, so a failed stage does not stop
    /// the next.
    /// </summary>
    private void SaveAlarmData(Tools.MyControl Obj,string AlarmMode,float Value,bool Mode)
    {
    DataCentre.BLLAlarmData BAlarm = new DataCentre.BLLAlarmData
    (Program.Param.DataBaseType, Program.Param.ConnectionString);
    Module.AlarmDataInfo AlarmInfo = new Module.AlarmDataInfo();
    // Rebuilding the time from its parts drops milliseconds. The same second-precision value is
    // used for the stored row, the event and both uploads.
    System.DateTime date = new System.DateTime(System.DateTime.Now.Year,
    System.DateTime.Now.Month, System.DateTime.Now.Day,
    System.DateTime.Now.Hour, System.DateTime.Now.Minute, System.DateTime.Now.Second);
    try {
    try {
    // The two uploads get the same moment in different formats: the service upload gets
    // DateTime.ToString() in the current culture, and the third-party interface gets "yyyy-MM-dd
    // HH:mm:ss".
    if (Program.Param.EnableUpload) {
    System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback
    (UploadAlarmToService),
    new UploadAlarmObject(Obj, AlarmMode, Value, Mode, date.ToString())
    );
    }
    if (EasyMonitor.Properties.Settings.Default.TMS_Enable) {
    System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback
    (ThirdParty_DataIntface_AlarmData),
    new UploadAlarmObject(Obj, AlarmMode, Value, Mode, date.ToString("yyyy-MM-dd HH:mm:ss"))
    );
    }
    }
    catch (System.Exception) {
    }
    AlarmInfo.AlarmType = AlarmMode;
    AlarmInfo.DateTime = date;
    AlarmInfo.DevLocation = Obj.ModuleInfo.DevLocation;
    AlarmInfo.DevName = Obj.ModuleInfo.DevName;
    AlarmInfo.DevKey = Obj.ModuleInfo.Key;
    AlarmInfo.DataValue = Value;

    // The range text comes from the temperature or humidity thresholds, such as "-10 ～ 40". For an
    // unrecognised AlarmMode, AlarmRange is left unset.
    switch (AlarmMode) {
    case "温度上限":
    case "Upper temperature limit":
    case "温度下限":
    case "Lower temperature limit":
    AlarmInfo.AlarmRange = Obj.ModuleInfo.TempButAlarmValue.ToString() + " ～ " +
    Obj.ModuleInfo.TempTopAlarmValue.ToString();
    break;
    case "湿度上限":
    case "Humidity upper limit":
    case "湿度下限":
    case "Lower limit of humidity":
    AlarmInfo.AlarmRange = Obj.ModuleInfo.HumiButAlarmValue.ToString() + " ～ " +
    Obj.ModuleInfo.HumiTopAlarmValue.ToString();
    break;
    }
    AlarmInfo.DevType = Obj.ModuleInfo.TypeName;
    AlarmInfo.Channel = (int)Obj.ModuleInfo.StartRegisterAddr;
    AlarmInfo.ParentID = Obj.ModuleInfo.ParentID;
    if (
        Obj.ModuleInfo.DevType == Module.DeviceModel.DeviceType.DefaultLanratorBase ||
        Obj.ModuleInfo.DevType == Module.DeviceModel.DeviceType.LanratorSolarSystem ||
        (Obj.ModuleInfo.DevType == Module.DeviceModel.DeviceType.LanratorMini &&
        Obj.ModuleInfo.DevCommMode == 1) || Obj.ModuleInfo.DevType == Module.DeviceModel.DeviceType.LanratorWirelessBase
        || Obj.ModuleInfo.DevType == Module.DeviceModel.DeviceType.DefaultTimer) {
    AlarmInfo.DevAddress = Obj.ModuleInfo.IPAddress;
    }
    else {
    AlarmInfo.DevAddress = Obj.ModuleInfo.Address.ToString();
    }
    // Database errors are logged but do not stop the event entry, the AlarmSortedList update or
    // the notifications.
    if (Obj.ModuleInfo.SaveAlarm) {
    try {
    BAlarm.Add(AlarmInfo);
    }
    catch (System.Exception er) {
    InsterSysEvents(LAN_EV_SYSINFO, Lauguage.Lan.GetEn("数据服务错误") + er.Message);
    }
    }
    m_PlayLoop = true;
    InsertAlarmEvnets(AlarmInfo.DevName, AlarmInfo.AlarmType, AlarmInfo.DataValue, AlarmInfo.DateTime);
    // Removing before adding keeps one entry per device Key plus alarm type, replaced by the
    // newest alarm. Add alone would throw on a duplicate key.
    if (AlarmSortedList.ContainsKey(Obj.ModuleInfo.Key + AlarmInfo.AlarmType)) {
    AlarmSortedList.Remove(Obj.ModuleInfo.Key + AlarmInfo.AlarmType);
    AlarmSortedList.Add(Obj.ModuleInfo.Key + AlarmInfo.AlarmType,AlarmInfo);
    }
    else {
    AlarmSortedList.Add(Obj.ModuleInfo.Key+AlarmInfo.AlarmType, AlarmInfo);
    }
    }
    catch (System.Exception) {
    }
    try {
    if (Obj.ModuleInfo.EmailAlarm) {
    if (Mode) {
    // The counter is post-incremented. With SendAlarmCount 3, the counts 0, 1 and 2 send three
    // emails, and later alarms only raise the counter.
    if (Obj.ModuleInfo.SendTempEmailCount++ < Obj.ModuleInfo.SendAlarmCount) {
    CreateEmailAlarm(Obj.ModuleInfo, AlarmInfo, Obj.TempValue, Obj.HumiValue);
    }
    }
    else {
    if (Obj.ModuleInfo.SendHumiEmailCount++ < Obj.ModuleInfo.SendAlarmCount) {
    CreateEmailAlarm(Obj.ModuleInfo, AlarmInfo, Obj.TempValue, Obj.HumiValue);
    }
    }
    }

    if (Obj.ModuleInfo.SmsAlarm) {
    if (Mode) {
    if (Obj.ModuleInfo.SendTempSmsCount++ < Obj.ModuleInfo.SendAlarmCount) {
    CreateSmsAlarm(Obj.ModuleInfo, AlarmInfo, Obj.TempValue, Obj.HumiValue);
    }
    }
    else {
    if (Obj.ModuleInfo.SendHumiSmsCount++ < Obj.ModuleInfo.SendAlarmCount) {
    CreateSmsAlarm(Obj.ModuleInfo, AlarmInfo, Obj.TempValue, Obj.HumiValue);
    }
    }
    }
    // The last alarm time is written in both modes, even when email and SMS are off or their
    // limits have been reached.
    if (Mode) {
    Obj.GetInfo.TempLastAlarmTime = System.DateTime.Now;
    }
    else {
    Obj.GetInfo.HumiLastAlarmTime = System.DateTime.Now;
    }
    }
    catch {
    }
    }

    /// <summary>
    /// Walks the root nodes in order and returns the first match FindTreeNode reports beneath one
    /// of them. It returns null when no root yields a match.
    /// </summary>
    private System.Windows.Forms.TreeNode CallFindNode(string tag,ref System.Windows.Forms.TreeView treeView)
    {
    System.Windows.Forms.TreeNodeCollection coll = treeView.Nodes;
    foreach (System.Windows.Forms.TreeNode r in coll) {
    System.Windows.Forms.TreeNode result = FindTreeNode(tag, r);
    if (result != null) return result;
    }
    return null;
    }

    /// <summary>
    /// Only a true status changes the node: both image indexes are set to 15 and the subtree is
    /// expanded. False, or an id with no node, leaves the tree as it is.
    /// </summary>
    private void OnSetAlarmStatus(string id, bool status)
    {
    System.Windows.Forms.TreeNode Node = CallFindNode(id, ref treeView1);
    if (Node != null) {
    if (status) {
    Node.ImageIndex = 15;
    Node.ImageIndex = 15;
    Node.SelectedImageIndex = 15;
    Node.ExpandAll();
    }
    }
    }

    }
    }
