/*
 * Holds the program's settings as typed properties over ApplicationSettingsBase, each getter
 * reading its value by key from the base indexer and casting it to the property type. All of them
 * are application-scoped and read-only except TMS_UploadTime, which is user-scoped and has a
 * setter. Other code reads them through the shared Default instance. For example, the DataIntface
 * Service client takes its endpoint from EasyMonitor_DataIntface_Service when it is constructed.
 */
namespace EasyMonitor.Properties
{
    /// <summary>
    /// 应用程序设置（默认值可在 EasyMonitor.exe.config 中修改）
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Created once, when the class is first used. Synchronized wraps it so that the one shared
        /// instance locks around reads and writes made from several threads.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("0")]
        public int InterfaceType
        {
            // The key string must match the property name exactly. The base indexer returns the
            // value already converted from its stored text, so the cast only unboxes it.
            get { return ((int)(this["InterfaceType"])); }
        }

        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool TMS_Enable
        {
            get { return ((bool)(this["TMS_Enable"])); }
        }

        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool TMS_OutputLog
        {
            get { return ((bool)(this["TMS_OutputLog"])); }
        }

        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("3")]
        public int TMS_ErrorOtMsg
        {
            get { return ((int)(this["TMS_ErrorOtMsg"])); }
        }

        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("http://127.0.0.1:9005/tms")]
        public string TMS_InterfaceURL
        {
            get { return ((string)(this["TMS_InterfaceURL"])); }
        }

        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("/realtime")]
        public string TMS_RealTimeURL
        {
            get { return ((string)(this["TMS_RealTimeURL"])); }
        }

        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("/history")]
        public string TMS_HistoryURL
        {
            get { return ((string)(this["TMS_HistoryURL"])); }
        }

        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("/alarm")]
        public string TMS_AlarmURL
        {
            get { return ((string)(this["TMS_AlarmURL"])); }
        }

        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("")]
        public string TMS_appkey
        {
            get { return ((string)(this["TMS_appkey"])); }
        }

        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("")]
        public string TMS_appsecret
        {
            get { return ((string)(this["TMS_appsecret"])); }
        }

        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("http://127.0.0.1:9005/Service/")]
        public string JsonBaseURL
        {
            get { return ((string)(this["JsonBaseURL"])); }
        }

        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("http://127.0.0.1:9000/Service.asmx")]
        public string EasyMonitor_DataIntface_Service
        {
            // Read by the DataIntface Service constructor as its SOAP endpoint, so changing it in
            // the config redirects the offline-data calls without rebuilding.
            get { return ((string)(this["EasyMonitor_DataIntface_Service"])); }
        }

        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("http://127.0.0.1:9005/Service/DataExchangeService.asmx")]
        public string EasyMonitor_RemoteDataExchange
        {
            get { return ((string)(this["EasyMonitor_RemoteDataExchange"])); }
        }

        /// <summary>
        /// User-scoped, so unlike the properties above it can be assigned at run time. A new value
        /// lasts only for the current run unless Save is called, which writes it to the user's own
        /// settings file rather than to the application config.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("1")]
        public int TMS_UploadTime
        {
            get { return ((int)(this["TMS_UploadTime"])); }
            set { this["TMS_UploadTime"] = value; }
        }
    }
}
