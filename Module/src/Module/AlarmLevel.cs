/*
 * Names an alarm level and pairs it with a temperature value and a humidity value. The only
 * constructor needs all three, and each stays writable afterwards.
 */
using System;

namespace Module
{
    [Serializable]
    public class AlarmLevel
    {
        public AlarmLevel(string Name, float tValue, float hValue)
        {
            LevelName = Name;
            LevelValueTemp = tValue;
            LevelValueHumi = hValue;
        }

        public string LevelName
        { get; set; }

        public float LevelValueTemp
        { get; set; }
        public float LevelValueHumi
        { get; set; }
    }
}
