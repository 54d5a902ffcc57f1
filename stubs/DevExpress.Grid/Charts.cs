// Stand-in for DevExpress.XtraCharts (DevExpress WinForms), written for this plug-in; see README.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace DevExpress.XtraCharts
{
    public enum ScaleType { Qualitative, Numerical, DateTime }
    public enum LegendAlignmentHorizontal { LeftOutside, Left, Center, Right, RightOutside }
    public enum LegendAlignmentVertical { TopOutside, Top, Center, Bottom, BottomOutside }
    public enum LegendDirection { TopToBottom, BottomToTop, LeftToRight, RightToLeft }

    /// <summary>An XY line chart that keeps what the code puts in (series, points, titles, diagram) and paints it simply.
    /// Model changes may come from any thread: they only post a repaint, never wait on the UI thread.</summary>
    public class ChartControl : Control, ISupportInitialize
    {
        static readonly Color[] Palette = { Color.SteelBlue, Color.SeaGreen, Color.IndianRed, Color.DarkOrange, Color.MediumPurple, Color.Goldenrod };
        int paintPending;
        public ChartControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
            Series = new SeriesCollection(this); Titles = new ChartTitleCollection(this);
            Legend = new Legend(); Border = new ChartBorder(); SeriesTemplate = new SeriesBase();
        }
        /// <summary>
        /// Stored only: painting never reads it. DevExpress switches the chart's colour scheme by
        /// this name.
        /// </summary>
        public string AppearanceName { get; set; }
        public ChartBorder Border { get; private set; }
        public Legend Legend { get; private set; }
        public object Diagram { get; set; }
        public SeriesCollection Series { get; private set; }
        public SeriesBase SeriesTemplate { get; private set; }
        public ChartTitleCollection Titles { get; private set; }

        /// <summary>Posts one repaint to the UI thread (coalesced); safe from a worker thread while the UI thread is blocked.</summary>
        internal void RequestPaint()
        {
            if (!IsHandleCreated || Interlocked.Exchange(ref paintPending, 1) == 1) return;
            try { BeginInvoke(new MethodInvoker(delegate { paintPending = 0; Invalidate(); })); }
            catch (InvalidOperationException) { paintPending = 0; }
        }

        static double ToX(object arg, int index)
        {
            if (arg is DateTime) return ((DateTime)arg).ToOADate();
            if (arg is IConvertible && !(arg is string)) return Convert.ToDouble(arg);
            double d;
            return double.TryParse(Convert.ToString(arg), out d) ? d : index;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle r = ClientRectangle;
            int top = 6;
            foreach (ChartTitle t in Titles.ToArray().Where(t => t.Visible && !string.IsNullOrEmpty(t.Text)))
            {
                Font f = t.Font ?? Font;
                Size sz = TextRenderer.MeasureText(t.Text, f);
                TextRenderer.DrawText(g, t.Text, f, new Point(r.Left + (r.Width - sz.Width) / 2, top), ForeColor);
                top += sz.Height + 2;
            }
            XYDiagram d = Diagram as XYDiagram;
            if (d == null) return;
            var data = Series.ToArray().Select((s, i) => new { s, i, pts = s.Points.ToArray() }).ToList();
            List<double> xs = data.SelectMany(a => a.pts.Select((q, k) => ToX(q.Argument, k))).ToList();
            List<double> ys = data.SelectMany(a => a.pts.Where(q => q.Values.Length > 0).Select(q => q.Values[0])).ToList();
            var custom = d.AxisX.CustomLabels.Select(c => { double v; return new { c.Name, ok = double.TryParse(c.AxisValueSerializable, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v), v }; }).Where(c => c.ok).ToList();
            xs.AddRange(custom.Select(c => c.v));
            double x0 = xs.Count > 0 ? xs.Min() : 0, x1 = xs.Count > 0 ? xs.Max() : 1, y0 = ys.Count > 0 ? ys.Min() : 0, y1 = ys.Count > 0 ? ys.Max() : 1;
            if (x1 <= x0) x1 = x0 + 1;
            if (y1 <= y0) { y0 -= 1; y1 += 1; }
            if (d.AxisY.Range.SideMarginsEnabled) { double m = (y1 - y0) * 0.05; y0 -= m; y1 += m; }
            if (d.AxisX.Range.SideMarginsEnabled) { double m = (x1 - x0) * 0.05; x0 -= m; x1 += m; }
            int lh = Font.Height;
            bool yTitle = d.AxisY.Title.Visible && !string.IsNullOrEmpty(d.AxisY.Title.Text), xTitle = d.AxisX.Title.Visible && !string.IsNullOrEmpty(d.AxisX.Title.Text);
            if (yTitle) { TextRenderer.DrawText(g, d.AxisY.Title.Text, Font, new Point(r.Left + 4, top), ForeColor); top += lh + 2; }
            Rectangle p = Rectangle.FromLTRB(r.Left + 56, top + lh / 2, r.Right - 12, r.Bottom - 8 - lh * (d.AxisX.Label.Staggered ? 2 : 1) - (xTitle ? lh + 4 : 0));
            if (p.Width < 10 || p.Height < 10) return;
            Func<double, float> px = v => (float)(p.Left + (v - x0) / (x1 - x0) * p.Width), py = v => (float)(p.Bottom - (v - y0) / (y1 - y0) * p.Height);
            g.DrawRectangle(Pens.Gray, p);
            double step = Math.Pow(10, Math.Floor(Math.Log10((y1 - y0) / 5)));
            step *= (y1 - y0) / step > 25 ? 5 : (y1 - y0) / step > 10 ? 2 : 1;
            for (double v = Math.Ceiling(y0 / step) * step; v <= y1; v += step)
            {
                float y = py(v);
                g.DrawLine(Pens.Gainsboro, p.Left + 1, y, p.Right - 1, y);
                string s = v.ToString("0.##");
                Size sz = TextRenderer.MeasureText(s, Font);
                TextRenderer.DrawText(g, s, Font, new Point(p.Left - sz.Width - 2, (int)y - sz.Height / 2), ForeColor);
            }
            var xl = custom.Count > 0 ? custom.Select(c => new { text = c.Name ?? "", c.v }).ToList()
                : Enumerable.Range(0, 6).Select(k => x0 + (x1 - x0) * k / 5).Select(v => new { text = v.ToString("0.##"), v }).ToList();
            int[] lastRight = { int.MinValue, int.MinValue };
            int row = 0;
            foreach (var l in xl.Where(l => l.v >= x0 && l.v <= x1))
            {
                int x = (int)px(l.v), w = TextRenderer.MeasureText(l.text, Font).Width;
                g.DrawLine(Pens.Gray, x, p.Bottom, x, p.Bottom + 3);
                if (x - w / 2 > lastRight[row] + 2)
                {
                    TextRenderer.DrawText(g, l.text, Font, new Point(x - w / 2, p.Bottom + 4 + row * lh), ForeColor);
                    lastRight[row] = x + w / 2;
                }
                if (d.AxisX.Label.Staggered) row = 1 - row;
            }
            if (xTitle)
            {
                Size sz = TextRenderer.MeasureText(d.AxisX.Title.Text, Font);
                TextRenderer.DrawText(g, d.AxisX.Title.Text, Font, new Point(p.Left + (p.Width - sz.Width) / 2, r.Bottom - sz.Height - 4), ForeColor);
            }
            g.SetClip(p);
            foreach (var a in data.Where(a => a.pts.Length > 0))
            {
                LineSeriesView view = a.s.View as LineSeriesView;
                Color c = view != null && !view.Color.IsEmpty ? view.Color : Palette[a.i % Palette.Length];
                PointF[] pts = a.pts.Select((pt, k) => new PointF(px(ToX(pt.Argument, k)), py(pt.Values.Length > 0 ? pt.Values[0] : 0))).ToArray();
                using (Pen pen = new Pen(c, 2))
                    if (pts.Length > 1) g.DrawLines(pen, pts);
                if (view == null || view.LineMarkerOptions.Visible)
                    using (Brush b = new SolidBrush(c))
                        foreach (PointF pt in pts) g.FillRectangle(b, pt.X - 2, pt.Y - 2, 5, 5);
            }
        }

        /// <summary>
        /// Empty, like every BeginInit/EndInit in this file. A change made during initialization
        /// may post a repaint at once, while DevExpress holds chart updates until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>
    /// Visible is never read by OnPaint, so it has no effect on the chart, unlike in DevExpress.
    /// </summary>
    public class ChartBorder { public bool Visible { get; set; } }

    /// <summary>Legend settings (kept; the legend is not drawn).</summary>
    public class Legend
    {
        public LegendAlignmentHorizontal AlignmentHorizontal { get; set; }
        public LegendAlignmentVertical AlignmentVertical { get; set; }
        public LegendDirection Direction { get; set; }
        public int SpacingHorizontal { get; set; }
        public int SpacingVertical { get; set; }
        public bool Visible { get; set; }
    }

    public class Title
    {
        string text;
        bool visible = true;
        internal ChartControl Owner;
        public string Text { get { return text; } set { text = value; if (Owner != null) Owner.RequestPaint(); } }
        public bool Visible { get { return visible; } set { visible = value; if (Owner != null) Owner.RequestPaint(); } }
    }
    public class ChartTitle : Title { public Font Font { get; set; } }

    /// <summary>A list the chart owns; changes repaint the chart. Guarded by a lock since a worker thread may fill it.</summary>
    public class ChartList<T> : IEnumerable<T>
    {
        protected readonly List<T> Items = new List<T>();
        internal ChartControl Owner;
        public int Count { get { lock (Items) return Items.Count; } }
        public T this[int index] { get { lock (Items) return Items[index]; } }
        public void Add(T item) { lock (Items) Items.Add(item); Attach(item); Changed(); }
        public void AddRange(T[] items) { foreach (T item in items) Add(item); }
        public void Clear() { lock (Items) Items.Clear(); Changed(); }
        internal T[] ToArray() { lock (Items) return Items.ToArray(); }
        internal virtual void Attach(T item) { }
        internal virtual void Changed() { if (Owner != null) Owner.RequestPaint(); }
        public IEnumerator<T> GetEnumerator() { return ((IEnumerable<T>)ToArray()).GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
    public class ChartTitleCollection : ChartList<ChartTitle>
    {
        internal ChartTitleCollection(ChartControl owner) { Owner = owner; }
        internal override void Attach(ChartTitle item) { item.Owner = Owner; }
    }
    public class SeriesCollection : ChartList<Series>
    {
        internal SeriesCollection(ChartControl owner) { Owner = owner; }
        internal override void Attach(Series item) { item.Owner = Owner; }
    }
    public class SeriesPointCollection : ChartList<SeriesPoint>
    {
        readonly Series series;
        internal SeriesPointCollection(Series series) { this.series = series; }
        internal override void Changed() { if (series.Owner != null) series.Owner.RequestPaint(); }
    }
    public class CustomAxisLabelCollection : ChartList<CustomAxisLabel> { }

    public class XYDiagram : ISupportInitialize
    {
        public XYDiagram() { AxisX = new Axis(); AxisY = new Axis(); }
        public Axis AxisX { get; private set; }
        public Axis AxisY { get; private set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class Axis
    {
        public Axis() { Title = new AxisTitle(); Range = new AxisRange(); Tickmarks = new Tickmarks(); Label = new AxisLabel(); CustomLabels = new CustomAxisLabelCollection(); }
        public AxisTitle Title { get; private set; }
        public AxisRange Range { get; private set; }
        public Tickmarks Tickmarks { get; private set; }
        public AxisLabel Label { get; private set; }
        public CustomAxisLabelCollection CustomLabels { get; private set; }
    }
    public class AxisTitle : Title { public AxisTitle() { Visible = false; } }
    public class AxisRange { public bool SideMarginsEnabled { get; set; } }
    /// <summary>
    /// MinorVisible is never read, so no minor tickmarks are drawn whatever its value, unlike in
    /// DevExpress.
    /// </summary>
    public class Tickmarks { public bool MinorVisible { get; set; } }
    public class AxisLabel { public bool Staggered { get; set; } }

    /// <summary>An axis label: Name is the text shown at the axis value AxisValueSerializable.</summary>
    public class CustomAxisLabel
    {
        public string Name { get; set; }
        public string AxisValueSerializable { get; set; }
    }

    public class SeriesBase
    {
        public SeriesViewBase View { get; set; }
        public SeriesLabelBase Label { get; set; }
        /// <summary>
        /// Never read. ToX maps every argument to a number by its type, and a string that does not
        /// parse takes its point index. A DevExpress Qualitative scale instead lays arguments out
        /// as evenly spaced categories.
        /// </summary>
        public ScaleType ArgumentScaleType { get; set; }
        public string PointOptionsTypeName { get; set; }
    }

    public class Series : SeriesBase, ISupportInitialize
    {
        internal ChartControl Owner;
        public Series() { Points = new SeriesPointCollection(this); }
        public string Name { get; set; }
        public SeriesPointCollection Points { get; private set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A point: an argument (number or DateTime) and its values; the first value is drawn.</summary>
    public class SeriesPoint
    {
        public SeriesPoint(object argument, params double[] values) { Argument = argument; Values = values ?? new double[0]; }
        public object Argument { get; private set; }
        public double[] Values { get; private set; }
    }

    public abstract class SeriesViewBase { }
    public class LineSeriesView : SeriesViewBase, ISupportInitialize
    {
        public LineSeriesView() { LineMarkerOptions = new Marker(); }
        public Color Color { get; set; }
        public Marker LineMarkerOptions { get; private set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
    public class Marker { public Marker() { Visible = true; } public bool Visible { get; set; } }

    public abstract class SeriesLabelBase { }
    public class PointSeriesLabel : SeriesLabelBase, ISupportInitialize
    {
        /// <summary>
        /// None of these properties is read by OnPaint, so point labels are never drawn even when
        /// Visible is true. DevExpress shows them.
        /// </summary>
        public bool Visible { get; set; }
        public Color LineColor { get; set; }
        public string HiddenSerializableString { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraCharts.Wizard
{
    /// <summary>Placeholder: the namespace is only imported.</summary>
    public class ChartWizard { }
}
