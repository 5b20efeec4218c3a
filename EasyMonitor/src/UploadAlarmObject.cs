/*
 * Holds one alarm for upload: the source control, alarm mode, value, a flag, the time as text, and
 * a retry counter that starts at zero.
 */
using Tools;
using Module;

namespace EasyMonitor
{
   public class UploadAlarmObject
    {
        public MyControl Equip;
        public string AlarmMode;
        public float Value;
        public bool Mode;
        public string AlarmTime;
        public int Retry = 0;
        public UploadAlarmObject(MyControl equip, string alarmmode, float value, bool mode, string alarmtime)
        {
            this.Equip = equip;
            this.AlarmMode = alarmmode;
            this.Value = value;
            this.Mode = mode;
            this.AlarmTime = alarmtime;
        }
    }
}
