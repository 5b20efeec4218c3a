/*
 * Keeps a named, colored data series as a sliding window: setting Point appends a sample and drops
 * the oldest once WCount is reached, while reading Point cycles through the stored samples.
 */
using System.Collections.Generic;
using System.Drawing;

namespace TH_Monitor
{
public class Curve
{
    bool m_show = false;//是否显示
    Color m_color;
    string m_title;
    int m_wcount;
    public int WCount
    {
        get { return m_wcount; }
        set { m_wcount = value; }
    }
    /// <summary>
    /// Updated only by the Point setter, from starting values 0 and 100; Clear and eviction leave
    /// both unchanged.
    /// </summary>
    float m_max = 0;//最大值
    public float Max
    {
        get { return m_max; }
    }
    float m_min = 100;//最小值
    public float Min
    {
        get { return m_min; }
    }
    Queue<CurvePoint> m_value = new Queue<CurvePoint>();
    public Curve(string name, Color color)
    {
        m_show = true;
        this.m_color = color;
        this.m_title = name;
    }
    public string Title
    {
        get { return m_title; }
        set { this.m_title = value; }
    }
    public Color Color
    {
        get { return m_color; }
        set { this.m_color = value; }
    }

    public bool Show
    {
        get { return m_show; }
        set { m_show = value; }
    }
    public int Count
    {
        get { return m_value.Count; }
    }
    public void Clear()
    {
        m_value.Clear();
    }
    public CurvePoint Point
    {
        set
        {
            if (value.Value > m_max)
                m_max = value.Value;
            if (value.Value < m_min)
                m_min = value.Value;


            // With WCount 3 holding a,b,c, setting d evicts a, leaving b,c,d.
            if (m_value.Count >= m_wcount)
            {
                m_value.Dequeue();
            }

            m_value.Enqueue(value);

        }
        get
        {
            // Rotates head to tail, so repeated reads return points oldest first and Count reads
            // restore the order; an empty queue throws.
            CurvePoint temp = m_value.Dequeue();
            m_value.Enqueue(temp);
            return temp;
        }

    }
}
}
