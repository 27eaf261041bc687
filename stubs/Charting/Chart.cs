// A stand-in for the chart of System.Windows.Forms.DataVisualization: Mono's own throws
// NotImplementedException as soon as a chart area is added, and no package serves a chart for
// net48. It holds only the members that LR_Model_Parameter uses and paints each series' points as
// columns from zero.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Legends are never drawn, and every series is painted in one SteelBlue brush. The library
    /// draws its legends and gives each series its own palette color.
    /// </summary>
    public class Chart : Control, ISupportInitialize
    {
        public Chart()
        {
            ChartAreas = new ChartNamedElementCollection<ChartArea>(this);
            Legends = new ChartNamedElementCollection<Legend>(this);
            Series = new ChartNamedElementCollection<Series>(this);
            BackColor = Color.White;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public ChartNamedElementCollection<ChartArea> ChartAreas { get; private set; }
        public ChartNamedElementCollection<Legend> Legends { get; private set; }
        public ChartNamedElementCollection<Series> Series { get; private set; }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            double MinX = double.MaxValue, MaxX = double.MinValue, MinY = 0, MaxY = 0;
            foreach (Series series in Series)
            {
                foreach (DataPoint point in series.Points)
                {
                    MinX = Math.Min(MinX, point.XValue);
                    MaxX = Math.Max(MaxX, point.XValue);
                    MinY = Math.Min(MinY, point.YValues[0]);
                    MaxY = Math.Max(MaxY, point.YValues[0]);
                }
            }
            if (ChartAreas.Count > 0)
            {
                Axis AxisX = ChartAreas[0].AxisX;
                MinX = double.IsNaN(AxisX.Minimum) ? MinX : AxisX.Minimum;
                MaxX = double.IsNaN(AxisX.Maximum) ? MaxX : AxisX.Maximum;
            }
            if (MaxX <= MinX)
            {
                MinX -= 1;
                MaxX = MinX + 2;
            }
            if (MaxY == MinY)
            {
                MaxY = 1;
            }
            Rectangle Plot = new Rectangle(60, 10, Math.Max(1, Width - 70), Math.Max(1, Height - 20));
            Func<double, float> ToX = x => (float)(Plot.Left + (x - MinX) / (MaxX - MinX) * Plot.Width);
            Func<double, float> ToY = y => (float)(Plot.Bottom - (y - MinY) / (MaxY - MinY) * Plot.Height);
            float ColumnWidth = (float)(0.6 * Plot.Width / (MaxX - MinX));
            e.Graphics.SetClip(Plot);
            using (Brush ColumnBrush = new SolidBrush(Color.SteelBlue))
            {
                foreach (Series series in Series)
                {
                    foreach (DataPoint point in series.Points)
                    {
                        float Top = Math.Min(ToY(0), ToY(point.YValues[0]));
                        float Height = Math.Abs(ToY(0) - ToY(point.YValues[0]));
                        e.Graphics.FillRectangle(ColumnBrush, ToX(point.XValue) - ColumnWidth / 2, Top, ColumnWidth, Height);
                    }
                }
            }
            e.Graphics.ResetClip();
            e.Graphics.DrawRectangle(Pens.Black, Plot);
            e.Graphics.DrawLine(Pens.Gray, Plot.Left, ToY(0), Plot.Right, ToY(0));
            e.Graphics.DrawString(MaxY.ToString("G3"), Font, Brushes.Black, 0, Plot.Top);
            e.Graphics.DrawString(MinY.ToString("G3"), Font, Brushes.Black, 0, Plot.Bottom - Font.Height);
        }
    }

    public abstract class ChartNamedElement
    {
        public string Name { get; set; }
        internal Chart Chart { get; set; }

        internal void Invalidate()
        {
            if (Chart != null)
            {
                Chart.Invalidate();
            }
        }
    }

    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        private readonly Chart chart;

        internal ChartNamedElementCollection(Chart chart)
        {
            this.chart = chart;
        }

        public T this[string name]
        {
            get
            {
                foreach (T item in this)
                {
                    if (item.Name == name)
                    {
                        return item;
                    }
                }
                throw new ArgumentException("No chart element is named " + name + ".");
            }
        }

        protected override void InsertItem(int index, T item)
        {
            item.Chart = chart;
            base.InsertItem(index, item);
            chart.Invalidate();
        }
    }

    public class ChartArea : ChartNamedElement
    {
        public ChartArea()
        {
            AxisX = new Axis(this);
        }

        public Axis AxisX { get; private set; }
    }

    public class Axis
    {
        private readonly ChartArea area;
        private double minimum = double.NaN;
        private double maximum = double.NaN;

        internal Axis(ChartArea area)
        {
            this.area = area;
        }

        /// <summary>The left end of the axis; NaN takes it from the points.</summary>
        public double Minimum
        {
            get { return minimum; }
            set { minimum = value; area.Invalidate(); }
        }

        /// <summary>The right end of the axis; NaN takes it from the points.</summary>
        public double Maximum
        {
            get { return maximum; }
            set { maximum = value; area.Invalidate(); }
        }
    }

    public class Legend : ChartNamedElement
    {
    }

    public class Series : ChartNamedElement
    {
        public Series()
        {
            Points = new DataPointCollection(this);
        }

        /// <summary>
        /// ChartArea and Legend are stored but never read here, so every series is drawn in one
        /// frame. The library places each series in its named area and legend. IsVisibleInLegend
        /// starts false here, unlike the library, where it starts true.
        /// </summary>
        public string ChartArea { get; set; }
        public string Legend { get; set; }
        public bool IsVisibleInLegend { get; set; }
        public DataPointCollection Points { get; private set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Series series;

        internal DataPointCollection(Series series)
        {
            this.series = series;
        }

        public int AddXY(double xValue, double yValue)
        {
            Add(new DataPoint(xValue, yValue));
            return Count - 1;
        }

        protected override void InsertItem(int index, DataPoint item)
        {
            base.InsertItem(index, item);
            series.Invalidate();
        }
    }

    public class DataPoint
    {
        public DataPoint(double xValue, double yValue)
        {
            XValue = xValue;
            YValues = new double[] { yValue };
        }

        public double XValue { get; set; }
        public double[] YValues { get; set; }
    }
}
