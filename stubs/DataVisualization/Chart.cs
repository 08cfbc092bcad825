// Stand-in for System.Windows.Forms.DataVisualization on Mono, whose Chart throws on Series.Add.
// It holds only the members the program calls and draws each series plainly: columns side by
// side, lines joined, scaled to the data.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType
    {
        Line,
        Column
    }

    public class ChartArea
    {
        public string Name { get; set; }
    }

    public class DataPoint
    {
        public double XValue { get; set; }
        public double[] YValues { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Control owner;

        internal DataPointCollection(Control owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, DataPoint item)
        {
            base.InsertItem(index, item);
            owner.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            owner.Invalidate();
        }
    }

    public class Series
    {
        public string Name { get; set; }
        /// <summary>
        /// When no value is set, ChartType here is Line, the enum's first member, while the
        /// library's Series defaults to Column.
        /// </summary>
        public SeriesChartType ChartType { get; set; }
        public DataPointCollection Points { get; private set; }

        /// <summary>
        /// Here a Series can only be made through SeriesCollection.Add, while the library's Series
        /// also has public constructors.
        /// </summary>
        internal Series(Control owner)
        {
            Points = new DataPointCollection(owner);
        }
    }

    public class SeriesCollection : Collection<Series>
    {
        private readonly Control owner;

        internal SeriesCollection(Control owner)
        {
            this.owner = owner;
        }

        public Series this[string name]
        {
            get { return this.First(s => s.Name == name); }
        }

        public Series Add(string name)
        {
            var series = new Series(owner) { Name = name };
            Add(series);
            return series;
        }
    }

    public class Chart : Control
    {
        private static readonly Color[] palette = { Color.SteelBlue, Color.OrangeRed, Color.SeaGreen, Color.Goldenrod, Color.MediumPurple };

        public SeriesCollection Series { get; private set; }
        /// <summary>
        /// ChartAreas is only stored here, and OnPaint draws every series across the whole control
        /// with no axes, labels or legend, unlike the library's Chart, which draws series inside a
        /// ChartArea with axes.
        /// </summary>
        public Collection<ChartArea> ChartAreas { get; private set; }

        public Chart()
        {
            Series = new SeriesCollection(this);
            ChartAreas = new Collection<ChartArea>();
            BackColor = Color.White;
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var values = Series.SelectMany(s => s.Points).Select(p => p.YValues[0]).ToList();
            if (values.Count == 0)
            {
                return;
            }
            double max = Math.Max(values.Max(), 0), min = Math.Min(values.Min(), 0);
            if (max == min)
            {
                max = min + 1;
            }
            Func<double, float> top = v => (float)((max - v) / (max - min) * (Height - 1));
            float slot = (float)Width / Series.Max(s => s.Points.Count);
            var columns = Series.Where(s => s.ChartType == SeriesChartType.Column).ToList();
            for (int k = 0; k < Series.Count; k++)
            {
                var points = Series[k].Points;
                using (var brush = new SolidBrush(palette[k % palette.Length]))
                using (var pen = new Pen(brush, 2))
                {
                    if (Series[k].ChartType == SeriesChartType.Column)
                    {
                        float width = slot / columns.Count;
                        for (int i = 0; i < points.Count; i++)
                        {
                            float y = top(points[i].YValues[0]), zero = top(0);
                            e.Graphics.FillRectangle(brush, i * slot + columns.IndexOf(Series[k]) * width, Math.Min(y, zero), Math.Max(width - 1, 1), Math.Abs(zero - y));
                        }
                    }
                    else if (points.Count > 1)
                    {
                        e.Graphics.DrawLines(pen, points.Select((p, i) => new PointF(i * slot + slot / 2, top(p.YValues[0]))).ToArray());
                    }
                }
            }
        }
    }
}
