/*
 * Carries one Module.ModuleInfo for a device-parameter sync event.
 */
using System;

namespace EasyMonitor
{
    /// <summary>
    /// 设备参数同步事件参数
    /// </summary>
    public class SynDevEventArgs : EventArgs
    {
        public Module.ModuleInfo ModuleInfo { get; set; }
    }
}
