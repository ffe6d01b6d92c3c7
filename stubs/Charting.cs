// Stand-in for System.Windows.Forms.DataVisualization.Charting (Mono's assembly throws as soon as
// a series is added, and no chart for net48 is served here): only the members this project calls.
// The chart draws each enabled series of its first area as lines scaled to that area, with the
// series names as a legend.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum ScrollType
    {
        Last
    }

    public enum SeriesChartType
    {
        Line
    }

    public class Chart : Control
    {
        private static readonly Color[] palette =
        {
            Color.RoyalBlue, Color.OrangeRed, Color.SeaGreen, Color.DarkViolet, Color.Goldenrod,
            Color.DeepSkyBlue, Color.Crimson, Color.OliveDrab, Color.SaddleBrown, Color.HotPink
        };

        public Chart()
        {
            ChartAreas = new ChartAreaCollection(this);
            Series = new SeriesCollection(this);
            Legends = new LegendCollection(this);
            BackColor = Color.White;
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public ChartAreaCollection ChartAreas { get; private set; }

        public SeriesCollection Series { get; private set; }

        public LegendCollection Legends { get; private set; }

        internal void Changed()
        {
            if (IsHandleCreated && !InvokeRequired) Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ChartAreas.Count == 0) return;
            Graphics g = e.Graphics;
            Series[] shown = Series.Where(s => s.Enabled).ToArray();
            int legendWidth = Legends.Count > 0 && Series.Count > 0
                ? (int)Series.Max(s => g.MeasureString(s.Name, Font).Width) + 40 : 0;
            Rectangle area = new Rectangle(60, 10, Math.Max(1, Width - 80 - legendWidth), Math.Max(1, Height - 40));
            g.DrawRectangle(Pens.Gray, area);

            DataPoint[] all = shown.SelectMany(s => s.Points).ToArray();
            if (all.Length > 0)
            {
                double minX = all.Min(p => p.XValue), maxX = all.Max(p => p.XValue);
                double minY = all.Min(p => p.YValue), maxY = all.Max(p => p.YValue);
                if (maxX == minX) { minX -= 1; maxX += 1; }
                if (maxY == minY) { minY -= 1; maxY += 1; }
                Func<DataPoint, PointF> place = p => new PointF(
                    area.Left + (float)((p.XValue - minX) / (maxX - minX) * area.Width),
                    area.Bottom - (float)((p.YValue - minY) / (maxY - minY) * area.Height));
                foreach (Series s in shown)
                {
                    PointF[] line = s.Points.Select(place).ToArray();
                    using (Pen pen = new Pen(ColorOf(s), 2))
                    {
                        if (line.Length > 1) g.DrawLines(pen, line);
                        else if (line.Length == 1) g.DrawEllipse(pen, line[0].X - 2, line[0].Y - 2, 4, 4);
                    }
                }
                g.DrawString(maxY.ToString("G6"), Font, Brushes.Black, 2, area.Top);
                g.DrawString(minY.ToString("G6"), Font, Brushes.Black, 2, area.Bottom - Font.Height);
                bool dates = all[0].XIsDate;
                g.DrawString(Label(minX, dates), Font, Brushes.Black, area.Left, area.Bottom + 4);
                string last = Label(maxX, dates);
                g.DrawString(last, Font, Brushes.Black, area.Right - g.MeasureString(last, Font).Width, area.Bottom + 4);
            }

            if (legendWidth == 0) return;
            for (int i = 0; i < Series.Count; i++)
            {
                int y = area.Top + i * (Font.Height + 4);
                using (SolidBrush brush = new SolidBrush(Series[i].Enabled ? ColorOf(Series[i]) : Color.LightGray))
                {
                    g.FillRectangle(brush, area.Right + 10, y + 3, 16, Font.Height - 6);
                }
                g.DrawString(Series[i].Name, Font, Brushes.Black, area.Right + 30, y);
            }
        }

        private Color ColorOf(Series s)
        {
            return palette[Series.IndexOf(s) % palette.Length];
        }

        private static string Label(double x, bool date)
        {
            return date ? DateTime.FromOADate(x).ToString("HH:mm:ss") : x.ToString("G6");
        }
    }

    /// <summary>
    /// A list of chart parts that tells its owner of each change, so that the chart redraws.
    /// </summary>
    public class ChartElementCollection<T> : Collection<T>
    {
        private readonly Action changed;

        internal ChartElementCollection(Action changed)
        {
            this.changed = changed;
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            changed();
        }
    }

    public class ChartAreaCollection : ChartElementCollection<ChartArea>
    {
        internal ChartAreaCollection(Chart chart) : base(chart.Changed) { }
    }

    public class LegendCollection : ChartElementCollection<Legend>
    {
        internal LegendCollection(Chart chart) : base(chart.Changed) { }
    }

    public class SeriesCollection : ChartElementCollection<Series>
    {
        private readonly Chart chart;

        internal SeriesCollection(Chart chart) : base(chart.Changed)
        {
            this.chart = chart;
        }

        /// <summary>
        /// Series names are not checked here, so two series may share one name; the library's
        /// collection throws ArgumentException when the name is already taken.
        /// </summary>
        protected override void InsertItem(int index, Series item)
        {
            item.Chart = chart;
            base.InsertItem(index, item);
        }
    }

    public class ChartArea
    {
        public ChartArea()
        {
            AxisX = new Axis();
        }

        public string Name { get; set; }

        public Axis AxisX { get; private set; }
    }

    public class Axis
    {
        public Axis()
        {
            ScaleView = new AxisScaleView();
        }

        public AxisScaleView ScaleView { get; private set; }
    }

    /// <summary>
    /// Scroll does nothing in this stub, whereas the library's Scroll moves a zoomed view to the
    /// given end of the axis.
    /// </summary>
    public class AxisScaleView
    {
        /// <summary>
        /// The stand-in never zooms, so the whole axis is always in view and there is nothing to
        /// scroll to.
        /// </summary>
        public void Scroll(ScrollType scrollType)
        {
        }
    }

    public class Legend
    {
        public string Name { get; set; }
    }

    public class Series
    {
        private bool enabled = true;

        public Series(string name)
        {
            Name = name;
            Points = new DataPointCollection(this);
        }

        public string Name { get; set; }

        /// <summary>
        /// With one enum member the default here is Line, while the library's series default to
        /// Column.
        /// </summary>
        public SeriesChartType ChartType { get; set; }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Changed(); }
        }

        public DataPointCollection Points { get; private set; }

        internal Chart Chart { get; set; }

        internal void Changed()
        {
            if (Chart != null) Chart.Changed();
        }
    }

    public class DataPoint
    {
        public double XValue { get; set; }

        public double YValue { get; set; }

        internal bool XIsDate { get; set; }
    }

    public class DataPointCollection : ChartElementCollection<DataPoint>
    {
        internal DataPointCollection(Series series) : base(series.Changed)
        {
        }

        /// <summary>
        /// Adds one point. A DateTime X is kept as an OLE date, a number as itself, and any other
        /// X (such as a string) as the point's position, counted from 1.
        /// </summary>
        public int AddXY(object xValue, params object[] yValue)
        {
            DataPoint point = new DataPoint { YValue = Convert.ToDouble(yValue[0], CultureInfo.InvariantCulture) };
            if (xValue is DateTime)
            {
                point.XValue = ((DateTime)xValue).ToOADate();
                point.XIsDate = true;
            }
            else if (xValue is IConvertible && !(xValue is string))
            {
                point.XValue = Convert.ToDouble(xValue, CultureInfo.InvariantCulture);
            }
            else
            {
                point.XValue = Count + 1;
            }
            Add(point);
            return Count - 1;
        }

        /// <summary>
        /// Replaces the points with pairs of the two lists, which must be of the same length.
        /// </summary>
        public void DataBindXY(IEnumerable xValue, params IEnumerable[] yValues)
        {
            object[] xs = xValue.Cast<object>().ToArray();
            object[] ys = yValues[0].Cast<object>().ToArray();
            if (xs.Length != ys.Length)
            {
                throw new ArgumentException("The X and Y lists differ in length.");
            }
            Clear();
            for (int i = 0; i < xs.Length; i++)
            {
                AddXY(xs[i], ys[i]);
            }
        }
    }
}
