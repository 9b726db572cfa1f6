// Stand-in for System.Windows.Forms.DataVisualization.Charting, compiled into the program where the
// framework's assembly is not referenced: Mono's throws NotImplementedException as soon as a chart area or
// a series is added. It holds only what MainForm and ListActions call, with the real chart's signatures,
// and draws each point of its series as a bar scaled to the largest value, with the point's label under it.
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control
    {
        public Chart()
        {
            Series = new SeriesCollection(this);
            ResizeRedraw = true;
        }
        public Collection<ChartArea> ChartAreas { get; } = new Collection<ChartArea>();
        public SeriesCollection Series { get; }

        protected override void OnPaint(PaintEventArgs e)
        {
            var points = Series.SelectMany(s => s.Points).ToList();
            if (points.Count == 0)
                return;
            var max = points.Max(p => p.YValues[0]);
            float width = (float)Width / points.Count, height = Height - Font.Height;
            for (int i = 0; i < points.Count; i++)
            {
                var bar = (float)(height * points[i].YValues[0] / max);
                e.Graphics.FillRectangle(Brushes.SteelBlue, i * width + 1, height - bar, width - 2, bar);
                e.Graphics.DrawString(points[i].AxisLabel, Font, Brushes.Black, i * width, height);
            }
        }
    }

    public class ChartArea { }

    public class SeriesCollection : Collection<Series>
    {
        private readonly Chart _chart;
        internal SeriesCollection(Chart chart)
        {
            _chart = chart;
        }
        public Series this[string name] => this.First(s => s.Name == name);

        protected override void InsertItem(int index, Series item)
        {
            item.Points.Chart = _chart;
            base.InsertItem(index, item);
        }
    }

    public class Series
    {
        public Series(string name)
        {
            Name = name;
        }
        public string Name { get; }
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class DataPoint
    {
        public string AxisLabel { get; set; }
        public double[] YValues { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        internal Chart Chart;
        public int AddXY(object xValue, params object[] yValue)
        {
            Add(new DataPoint { AxisLabel = xValue.ToString(), YValues = yValue.Select(Convert.ToDouble).ToArray() });
            return Count - 1;
        }

        protected override void InsertItem(int index, DataPoint item)
        {
            base.InsertItem(index, item);
            Chart?.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Chart?.Invalidate();
        }
    }
}
