// Stand-in for the Microsoft Chart Controls (System.Windows.Forms.DataVisualization.Charting).
// Mono's own assembly of that name throws NotImplementedException from BeginInit, ChartAreas.Add
// and new Series, so the history and multi-device chart screens could not open. This one keeps the
// members the program calls: chart areas stacked top to bottom, each with the line series that name
// it, drawn against the point index (the program adds points with a time text as X, which the real
// control also plots by index and shows as the axis label); the legend, a point's tooltip and
// printing through a PrintDocument (Printing.Print / PrintPreview). It is built under its own
// assembly name so that Mono does not load its framework copy in its place.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Draws line charts. Adding to ChartAreas, Series or a series' Points calls back into the
    /// Chart, which then invalidates itself. OnPaint and the print page handler both go through
    /// Draw, which lays out a legend strip and one plot rectangle per area. DrawArea then asks
    /// Range for the limits of the series bound to that area, where a series with an empty
    /// ChartArea goes to the first area, and maps each point's X and first Y into the rectangle.
    /// OnMouseMove repeats Layout and Range to choose the tooltip to show.
    /// </summary>
    public enum SeriesChartType { Point, FastPoint, Bubble, Line, Spline, StepLine, FastLine }
    public enum ChartDashStyle { NotSet, Dash, DashDot, DashDotDot, Dot, Solid }
    public enum TextOrientation { Auto, Horizontal, Rotated90, Rotated270, Stacked }
    public enum Docking { Top, Right, Bottom, Left }
    public enum MarkerStyle { None, Square, Circle, Diamond, Triangle, Cross, Star4, Star5, Star6, Star10 }
    public enum IntervalAutoMode { FixedCount, VariableCount }
    public enum ChartColorPalette { None, Bright, Grayscale, Excel, Light, Pastel, EarthTones, SemiTransparent, Berry, Chocolate, Fire, SeaGreen, BrightPastel }

    public class NamedCollection<T> : Collection<T> where T : class
    {
        readonly Func<T, string> name;
        readonly Action<T> changed;
        internal NamedCollection(Func<T, string> name, Action<T> changed = null) { this.name = name; this.changed = changed; }
        public T this[string key]
        {
            get
            {
                T item = this.FirstOrDefault(x => name(x) == key);
                if (item == null) throw new ArgumentException("No chart element named " + key);
                return item;
            }
        }
        protected override void InsertItem(int index, T item)
        {
            if (this.Any(x => name(x) == name(item)))
                throw new ArgumentException("A chart element with the name '" + name(item) + "' already exists.");
            base.InsertItem(index, item);
            changed?.Invoke(item);
        }
        protected override void ClearItems()
        {
            base.ClearItems();
            changed?.Invoke(null);
        }
    }

    /// <summary>
    /// Enabled is stored but never read, so this stub draws no grid lines, unlike the Microsoft
    /// chart, which draws major grid lines while they are enabled.
    /// </summary>
    public class Grid { public bool Enabled { get; set; } = true; }
    /// <summary>
    /// Format is ignored here and Y labels are always written as "0.0", while the Microsoft chart
    /// formats axis labels with it.
    /// </summary>
    public class LabelStyle { public string Format { get; set; } }
    /// <summary>
    /// ZoomReset does nothing in this stub, which never zooms; in the Microsoft chart it undoes the
    /// given number of zoom steps.
    /// </summary>
    public class AxisScaleView { public void ZoomReset(int numberOfViews) { } }

    public class Axis
    {
        public bool IsStartedFromZero { get; set; } = true;
        public Grid MajorGrid { get; } = new Grid();
        public string Title { get; set; } = "";
        public TextOrientation TextOrientation { get; set; }
        public StringAlignment TitleAlignment { get; set; } = StringAlignment.Center;
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public IntervalAutoMode IntervalAutoMode { get; set; }
        public AxisScaleView ScaleView { get; } = new AxisScaleView();
    }

    /// <summary>
    /// None of these settings is read: this stub draws no cursor and allows no range selection,
    /// unlike the Microsoft chart, where these flags let the user place a cursor and select a range
    /// with the mouse.
    /// </summary>
    public class Cursor
    {
        public bool IsUserEnabled { get; set; }
        public bool IsUserSelectionEnabled { get; set; }
        public Color LineColor { get; set; } = Color.Red;
        public ChartDashStyle LineDashStyle { get; set; } = ChartDashStyle.Solid;
    }

    public class ChartArea
    {
        public ChartArea() : this("") { }
        public ChartArea(string name) { Name = name; }
        public string Name { get; set; }
        public Color BackColor { get; set; } = Color.Empty;
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public Cursor CursorX { get; } = new Cursor();
        public Cursor CursorY { get; } = new Cursor();
    }

    public class Legend
    {
        public Legend() : this("") { }
        public Legend(string name) { Name = name; }
        public string Name { get; set; }
        /// <summary>
        /// Docking and Alignment are ignored: Draw always puts the legend in a strip across the
        /// top, while the Microsoft chart places it on the docked side.
        /// </summary>
        public Docking Docking { get; set; } = Docking.Right;
        public StringAlignment Alignment { get; set; }
    }

    public class DataPoint
    {
        public double XValue { get; set; }
        public double[] YValues { get; set; }
        public string AxisLabel { get; set; } = "";
        public string ToolTip { get; set; } = "";
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        /// <summary>Redraws the chart that shows these points.</summary>
        internal Action Changed;
        protected override void InsertItem(int index, DataPoint item) { base.InsertItem(index, item); Changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(); }
        /// <summary>A text or DateTime X becomes the point's axis label, the point sits at its index; Y texts are read as numbers.</summary>
        public int AddXY(object xValue, params object[] yValue)
        {
            DataPoint p = new DataPoint { XValue = Count + 1 };
            if (xValue is string || xValue is DateTime)
                p.AxisLabel = xValue is DateTime ? ((DateTime)xValue).ToString() : (string)xValue;
            else
                p.XValue = Convert.ToDouble(xValue, CultureInfo.CurrentCulture);
            p.YValues = yValue.Select(y => Convert.ToDouble(y, CultureInfo.CurrentCulture)).ToArray();
            Add(p);
            return Count - 1;
        }
    }

    public class Series
    {
        public Series() : this("") { }
        public Series(string name) { Name = name; }
        public string Name { get; set; }
        public string ChartArea { get; set; } = "";
        /// <summary>
        /// ChartType, the marker settings and IsValueShownAsLabel are never read, so every series
        /// is drawn as a plain line; the Microsoft chart draws points, splines, steps, markers and
        /// value labels as these ask.
        /// </summary>
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Line;
        public string LegendText { get; set; } = "";
        public Color Color { get; set; } = Color.Empty;
        public int BorderWidth { get; set; } = 1;
        public MarkerStyle MarkerStyle { get; set; }
        public Color MarkerColor { get; set; } = Color.Empty;
        public int MarkerBorderWidth { get; set; } = 1;
        public bool IsValueShownAsLabel { get; set; }
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class PrintingManager
    {
        readonly Chart chart;
        internal PrintingManager(Chart chart)
        {
            this.chart = chart;
            PrintDocument = new PrintDocument();
            PrintDocument.PrintPage += (s, e) => chart.Draw(e.Graphics, e.MarginBounds);
        }
        public PrintDocument PrintDocument { get; set; }
        /// <summary>Prints the chart on one page, after the print dialog when showPrintDialog.</summary>
        public void Print(bool showPrintDialog)
        {
            if (showPrintDialog)
                using (PrintDialog dlg = new PrintDialog { Document = PrintDocument })
                    if (dlg.ShowDialog() != DialogResult.OK) return;
            PrintDocument.Print();
        }
        public void PrintPreview()
        {
            using (PrintPreviewDialog dlg = new PrintPreviewDialog { Document = PrintDocument })
                dlg.ShowDialog();
        }
    }

    public class Chart : Control, ISupportInitialize
    {
        static readonly Color[] Colors = { Color.FromArgb(65, 140, 240), Color.FromArgb(252, 180, 65), Color.FromArgb(224, 64, 10), Color.FromArgb(5, 100, 146), Color.FromArgb(191, 191, 191), Color.FromArgb(26, 59, 105) };
        readonly ToolTip tip = new ToolTip();
        string shownTip;

        public Chart()
        {
            ChartAreas = new NamedCollection<ChartArea>(a => a.Name);
            Series = new NamedCollection<Series>(s => s.Name, s => { if (s != null) s.Points.Changed = Invalidate; Invalidate(); });
            Legends = new NamedCollection<Legend>(l => l.Name);
            Printing = new PrintingManager(this);
            BackColor = Color.White;
            DoubleBuffered = true;
        }

        public NamedCollection<ChartArea> ChartAreas { get; private set; }
        public NamedCollection<Series> Series { get; private set; }
        public NamedCollection<Legend> Legends { get; private set; }
        public PrintingManager Printing { get; private set; }
        /// <summary>Colours of series that set none: Grayscale gives greys, the others shift the base colours.</summary>
        public ChartColorPalette Palette { get { return palette; } set { palette = value; Invalidate(); } }
        ChartColorPalette palette = ChartColorPalette.BrightPastel;

        public void BeginInit() { }
        public void EndInit() { Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics, ClientRectangle);
        }

        /// <summary>Plot rectangle of each area: the legend line on top, then the areas one under the other.</summary>
        Rectangle[] Layout(Rectangle bounds, int legendHeight)
        {
            int n = Math.Max(ChartAreas.Count, 1), top = bounds.Top + legendHeight, h = (bounds.Height - legendHeight) / n;
            return Enumerable.Range(0, ChartAreas.Count).Select(i => Rectangle.FromLTRB(bounds.Left + 60, top + i * h + 10, bounds.Right - 15, top + (i + 1) * h - 35)).ToArray();
        }

        Color ColorOf(Series s)
        {
            if (!s.Color.IsEmpty) return s.Color;
            int i = Series.IndexOf(s);
            if (palette == ChartColorPalette.Grayscale) return Color.FromArgb(40 + 30 * (i % 6), 40 + 30 * (i % 6), 40 + 30 * (i % 6));
            return Colors[(i + (int)palette) % Colors.Length];
        }

        internal void Draw(Graphics g, Rectangle bounds)
        {
            g.FillRectangle(new SolidBrush(BackColor), bounds);
            using (Font font = new Font(FontFamily.GenericSansSerif, 8f))
            {
                int legendHeight = Legends.Count > 0 ? 20 : 0, x = bounds.Left + 60;
                if (Legends.Count > 0)
                    foreach (Series s in Series)
                    {
                        string text = string.IsNullOrEmpty(s.LegendText) ? s.Name : s.LegendText;
                        using (Pen pen = new Pen(ColorOf(s), 2)) g.DrawLine(pen, x, bounds.Top + 10, x + 15, bounds.Top + 10);
                        g.DrawString(text, font, Brushes.Black, x + 18, bounds.Top + 3);
                        x += 25 + (int)g.MeasureString(text, font).Width;
                    }
                Rectangle[] plots = Layout(bounds, legendHeight);
                for (int i = 0; i < ChartAreas.Count; i++)
                    DrawArea(g, font, ChartAreas[i], plots[i]);
            }
        }

        void Range(ChartArea area, out double xmin, out double xmax, out double ymin, out double ymax)
        {
            DataPoint[] pts = Series.Where(s => s.ChartArea == area.Name || (s.ChartArea == "" && area == ChartAreas[0])).SelectMany(s => s.Points).ToArray();
            xmin = pts.Length == 0 ? 0 : pts.Min(p => p.XValue); xmax = pts.Length == 0 ? 1 : pts.Max(p => p.XValue);
            ymin = pts.Length == 0 ? 0 : pts.Min(p => p.YValues[0]); ymax = pts.Length == 0 ? 1 : pts.Max(p => p.YValues[0]);
            if (area.AxisY.IsStartedFromZero) { ymin = Math.Min(ymin, 0); ymax = Math.Max(ymax, 0); }
            if (xmax <= xmin) xmax = xmin + 1;
            if (ymax <= ymin) ymax = ymin + 1;
            double pad = (ymax - ymin) * 0.05; ymin -= pad; ymax += pad;
        }

        void DrawArea(Graphics g, Font font, ChartArea area, Rectangle plot)
        {
            if (!area.BackColor.IsEmpty) g.FillRectangle(new SolidBrush(area.BackColor), plot);
            g.DrawRectangle(Pens.Black, plot);
            double xmin, xmax, ymin, ymax;
            Range(area, out xmin, out xmax, out ymin, out ymax);
            Func<double, float> px = v => plot.Left + (float)((v - xmin) / (xmax - xmin) * plot.Width);
            Func<double, float> py = v => plot.Bottom - (float)((v - ymin) / (ymax - ymin) * plot.Height);
            for (int k = 0; k <= 4; k++)
            {
                double v = ymin + (ymax - ymin) * k / 4;
                g.DrawString(v.ToString("0.0"), font, Brushes.Black, plot.Left - 40, py(v) - 6);
            }
            g.DrawString(area.AxisY.Title, font, Brushes.Black, plot.Left - 58, plot.Top);
            foreach (Series s in Series.Where(s => s.ChartArea == area.Name || (s.ChartArea == "" && area == ChartAreas[0])))
            {
                PointF[] pts = s.Points.Select(p => new PointF(px(p.XValue), py(p.YValues[0]))).ToArray();
                using (Pen pen = new Pen(ColorOf(s), s.BorderWidth))
                    if (pts.Length > 1) g.DrawLines(pen, pts);
                    else if (pts.Length == 1) g.FillEllipse(pen.Brush, pts[0].X - 2, pts[0].Y - 2, 4, 4);
            }
            DataPoint[] labelled = Series.SelectMany(s => s.Points).Where(p => p.AxisLabel != "").GroupBy(p => p.XValue).Select(gr => gr.First()).ToArray();
            for (int k = 0; labelled.Length > 0 && k < 3; k++)
            {
                DataPoint p = labelled[(labelled.Length - 1) * k / 2];
                g.DrawString(p.AxisLabel, font, Brushes.Black, Math.Min(px(p.XValue) - 40, plot.Right - 100), plot.Bottom + 3);
            }
        }

        /// <summary>Shows the tooltip of the point nearest the mouse.</summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Rectangle[] plots = Layout(ClientRectangle, Legends.Count > 0 ? 20 : 0);
            for (int i = 0; i < ChartAreas.Count; i++)
            {
                if (!plots[i].Contains(e.Location)) continue;
                double xmin, xmax, ymin, ymax;
                Range(ChartAreas[i], out xmin, out xmax, out ymin, out ymax);
                double x = xmin + (e.X - plots[i].Left) * (xmax - xmin) / plots[i].Width;
                DataPoint p = Series.Where(s => s.ChartArea == ChartAreas[i].Name).SelectMany(s => s.Points).Where(q => q.ToolTip != "").OrderBy(q => Math.Abs(q.XValue - x)).FirstOrDefault();
                if (p != null && p.ToolTip != shownTip) { shownTip = p.ToolTip; tip.SetToolTip(this, p.ToolTip); }
            }
        }
    }
}
