// SCAFFOLD (temporary; replaced by the real TH_Monitor.Chart; delete this file then)
using System.Drawing;
using System.Windows.Forms;
namespace TH_Monitor
{
    public class Chart : Control
    {
        public Color EndColor { get; set; } public Color StartColor { get; set; } public Color LineColor { get; set; }
        public Color SetLineColor { get; set; } public Color SetBackColor { get; set; }
        public int LeftOffset { get; set; } public int RightOffset { get; set; } public int SetPointCount { get; set; }
        public float Max { get; set; } public float Min { get; set; }
        public bool LinearGradient { get; set; } public bool SetAutoSize { get; set; } public bool SetMousePoint { get; set; } public bool ShowGrid { get; set; }
        public string Title { get; set; }
        public void CreateCurve(int i, string name, Color c) { } public void AddValue(int i, float v) { } public void PushTime(string t) { }
        public void UpdateBmp() { } public void Clear() { }
    }
}
