/*
 * Pairs a control with a timestamp for a data upload, plus a retry counter starting at zero.
 */
using System;
using Tools;
using Module;

namespace EasyMonitor
{
    public class UploadDataObject
    {
        public MyControl Equip;
        public DateTime Time;
        public int Retry = 0;
        public UploadDataObject(MyControl equip, DateTime time)
        {
            this.Equip = equip;
            this.Time = time;
        }
    }
}
