/*
 * Draws live line charts in a WinForms control. Callers register curves by integer index, feed
 * values and time labels, then call UpdateBmp, which renders everything into an off-screen bitmap
 * that OnPaint copies to the screen. AddValue and PushTime only store data, and nothing appears
 * until UpdateBmp runs. Clear, resizing and mouse movement (when SetMousePoint is on) redraw by
 * themselves. The vertical range comes from Max and Min or, when those are unusable or SetAutoSize
 * is on, from the curves' own extremes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TH_Monitor
{
    /// <summary>
    /// 实时曲线控件：每个序号一条曲线，绘制曲线、网格、标题和时间轴
    /// </summary>
    public class Chart : Control, ISupportInitialize
    {
        /// <summary>
        /// Sorted by index, so the legend lists curves left to right in ascending index order,
        /// whatever order they were created in.
        /// </summary>
        internal SortedList<int, Curve> m_Curves = new SortedList<int, Curve>();
        /// <summary>
        /// Time labels, kept to at most SetPointCount entries by PushTime. Only the oldest and the
        /// newest are drawn.
        /// </summary>
        internal Queue<string> m_Times = new Queue<string>();
        private Bitmap m_Bmp;
        /// <summary>
        /// Stays Point.Empty until the mouse moves with SetMousePoint on. (0,0) lies above the
        /// plot, whose top is a text line plus 6 pixels down, so no cursor is drawn before then.
        /// </summary>
        private Point m_Mouse = Point.Empty;

        public Color StartColor { get; set; }
        public Color EndColor { get; set; }
        public Color LineColor { get; set; }
        public Color SetLineColor { get; set; }
        public Color SetBackColor { get; set; }
        public int LeftOffset { get; set; }
        public int RightOffset { get; set; }
        public int SetPointCount { get; set; }
        public float Max { get; set; }
        public float Min { get; set; }
        public bool LinearGradient { get; set; }
        public bool SetAutoSize { get; set; }
        public bool SetMousePoint { get; set; }
        public bool ShowGrid { get; set; }
        public string Title { get; set; }

        public Chart()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            // Each curve copies this value when it is created, so it has to be set before
            // CreateCurve to take effect for those curves.
            this.SetPointCount = 500;
        }

        public void BeginInit() { }

        public void EndInit() { }

        /// <summary>
        /// 创建一条曲线
        /// </summary>
        public void CreateCurve(int index, string name, Color color)
        {
            Curve curve = new Curve(name, color);
            curve.WCount = this.SetPointCount;
            // Assigning by index replaces any curve already stored under that index.
            m_Curves[index] = curve;
        }

        /// <summary>
        /// 向曲线加入一个数据点，超过点数时丢弃最早的点
        /// </summary>
        public void AddValue(int index, float value)
        {
            if (!m_Curves.ContainsKey(index))
                return;
            CurvePoint point = new CurvePoint();
            point.Value = value;
            point.Time = m_Times.Count > 0 ? null : string.Empty;
            m_Curves[index].Point = point;
        }

        /// <summary>
        /// 加入当前数据点的时间
        /// </summary>
        public void PushTime(string time)
        {
            // Needs SetPointCount of at least 1. With 500, the 501st push drops the oldest label
            // first, keeping 500.
            if (m_Times.Count >= this.SetPointCount)
                m_Times.Dequeue();
            m_Times.Enqueue(time);
        }

        public void Clear()
        {
            foreach (Curve curve in m_Curves.Values)
                curve.Clear();
            m_Times.Clear();
            UpdateBmp();
        }

        /// <summary>
        /// 重画曲线图
        /// </summary>
        public void UpdateBmp()
        {
            // A minimized or zero-sized control would make the Bitmap constructor throw, so the
            // old image is kept instead.
            if (this.Width <= 0 || this.Height <= 0)
                return;
            Bitmap bmp = new Bitmap(this.Width, this.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                Draw(g, new Rectangle(0, 0, this.Width, this.Height));
            }
            // The old bitmap is disposed only after the new one is in place, so m_Bmp never refers
            // to a disposed image when OnPaint runs.
            Bitmap old = m_Bmp;
            m_Bmp = bmp;
            if (old != null)
                old.Dispose();
            this.Invalidate();
        }

        private void Draw(Graphics g, Rectangle rect)
        {
            if (this.LinearGradient)
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(rect, this.StartColor, this.EndColor, LinearGradientMode.Vertical))
                    g.FillRectangle(brush, rect);
            }
            else
            {
                g.Clear(this.SetBackColor);
            }
            int top = this.Font.Height + 6;
            // The plot area leaves LeftOffset and RightOffset at the sides, a text line plus 6
            // pixels above for title and legend, and the same below for time labels. Math.Max
            // keeps width and height at least 1, so the later divisions by them cannot be by zero.
            Rectangle plot = new Rectangle(rect.Left + this.LeftOffset, top, Math.Max(1, rect.Width - this.LeftOffset - this.RightOffset), Math.Max(1, rect.Height - top - this.Font.Height - 6));
            float max = this.Max, min = this.Min;
            // Auto range applies when it is asked for, or when Max is not above Min, as when both
            // keep their default of 0.
            if (this.SetAutoSize || max <= min)
            {
                max = float.MinValue;
                min = float.MaxValue;
                foreach (Curve curve in m_Curves.Values)
                {
                    if (curve.Count == 0) continue;
                    max = Math.Max(max, curve.Max);
                    min = Math.Min(min, curve.Min);
                }
                // No curve has points, so the scan left max below min, and a fixed 0 to 100 range
                // is used instead.
                if (max < min) { max = 100; min = 0; }
                // Widens a flat range: all values 5 gives 4 to 6, which keeps max - min nonzero
                // for the scaling below.
                if (max - min < 1) { max += 1; min -= 1; }
            }
            using (Pen pen = new Pen(this.SetLineColor))
            using (Brush text = new SolidBrush(this.LineColor))
            {
                g.DrawRectangle(pen, plot);
                for (int i = 0; i <= 4; i++)
                {
                    // Five levels from bottom to top. With min 0 and max 100 the labels read 0.0,
                    // 25.0, 50.0, 75.0 and 100.0. Grid lines are drawn only at the three inner
                    // levels, since the frame covers the outer two.
                    int y = plot.Bottom - plot.Height * i / 4;
                    if (this.ShowGrid && i > 0 && i < 4)
                        g.DrawLine(pen, plot.Left, y, plot.Right, y);
                    g.DrawString((min + (max - min) * i / 4).ToString("0.0"), this.Font, text, rect.Left + 1, y - this.Font.Height / 2);
                }
                if (!string.IsNullOrEmpty(this.Title))
                    g.DrawString(this.Title, this.Font, text, plot.Left, 3);
                // Snapshot in queue order, oldest first. The oldest label goes under the left edge
                // and the newest is right-aligned under the right edge.
                string[] times = m_Times.ToArray();
                if (times.Length > 0)
                {
                    g.DrawString(times[0], this.Font, text, plot.Left, plot.Bottom + 3);
                    SizeF size = g.MeasureString(times[times.Length - 1], this.Font);
                    g.DrawString(times[times.Length - 1], this.Font, text, plot.Right - size.Width, plot.Bottom + 3);
                }
                // Legend entries start after the title plus a 10-pixel gap, or at the plot's left
                // edge when there is no title.
                float legend = plot.Left + (string.IsNullOrEmpty(this.Title) ? 0 : g.MeasureString(this.Title, this.Font).Width + 10);
                foreach (Curve curve in m_Curves.Values)
                {
                    if (!curve.Show) continue;
                    using (Pen cp = new Pen(curve.Color, 1.5f))
                    {
                        PointF[] pts = new PointF[curve.Count];
                        for (int i = 0; i < pts.Length; i++)
                        {
                            float v = curve.Point.Value;
                            // Spaces points so that SetPointCount of them span the plot width, and
                            // a curve holding fewer points fills only the left part. With width
                            // 499 and 500 points, each step is 1 pixel.
                            float x = this.SetPointCount > 1 ? plot.Left + (float)plot.Width * i / (this.SetPointCount - 1) : plot.Left;
                            // Maps min to the plot bottom and max to its top.
                            pts[i] = new PointF(x, plot.Bottom - (v - min) * plot.Height / (max - min));
                        }
                        // DrawLines needs at least two points, so a curve with one point draws
                        // only its legend entry.
                        if (pts.Length > 1)
                            g.DrawLines(cp, pts);
                        g.DrawLine(cp, legend, top / 2, legend + 12, top / 2);
                        string name = curve.Title;
                        if (this.SetMousePoint && pts.Length > 0 && plot.Contains(m_Mouse))
                        {
                            // Inverts the x spacing to find the point under the mouse, clamped to
                            // the points present. With plot left 50, width 499 and 500 points,
                            // mouse x 150 selects index 100.
                            int idx = Math.Min(pts.Length - 1, Math.Max(0, (int)Math.Round((m_Mouse.X - plot.Left) * (this.SetPointCount - 1) / (float)plot.Width)));
                            // Turns the point's pixel y back into a data value, the inverse of the
                            // y mapping above, and shows it with one decimal after the curve name.
                            name += ":" + (min + (plot.Bottom - pts[idx].Y) * (max - min) / plot.Height).ToString("0.0");
                            g.DrawLine(pen, pts[idx].X, plot.Top, pts[idx].X, plot.Bottom);
                        }
                        g.DrawString(name, this.Font, text, legend + 14, 3);
                        // Advances past the text plus 24 pixels, which leaves room for the next
                        // entry's 14-pixel swatch offset and a gap.
                        legend += g.MeasureString(name, this.Font).Width + 24;
                    }
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Before the first UpdateBmp there is no image, so only the background colour is
            // shown.
            if (m_Bmp != null)
                e.Graphics.DrawImage(m_Bmp, 0, 0);
            else
                e.Graphics.Clear(this.SetBackColor);
            base.OnPaint(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (this.SetMousePoint)
            {
                m_Mouse = e.Location;
                // Every move rebuilds the whole bitmap so that the cursor line and legend values
                // follow the mouse.
                UpdateBmp();
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Rebuilds at the new size, since the old bitmap no longer matches the control.
            UpdateBmp();
        }
    }
}
