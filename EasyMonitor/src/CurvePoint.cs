/*
 * Defines a single curve sample that pairs a float value with its time stored as text.
 */
namespace TH_Monitor
{
/// <summary>
/// 数据点
/// </summary>
public class CurvePoint
{
    float m_value;//数据
    string m_time;//数据点的时间
    public float Value
    {
        get { return m_value; }
        set { this.m_value = value; }
    }
    public string Time
    {
        get { return m_time; }
        set { m_time = value; }
    }
}
}
