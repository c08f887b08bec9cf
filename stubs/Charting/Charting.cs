// Stand-in for the WPF Toolkit's charting (System.Windows.Controls.DataVisualization.Charting), which no registry serves: a chart draws its title, each axis with its labels and title, each line series as a line placed through its axes and each pie series as slices coloured from its palette.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Windows.Markup;
using System.Windows.Media;

namespace System.Windows.Controls.DataVisualization.Charting
{
    /// <summary>A chart: its title on top, its axes in bands left of and below the plot area, its series over the plot area.</summary>
    [ContentProperty("Series")]
    public class Chart : Control
    {
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(object), typeof(Chart),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender));

        private const double AxisBand = 50.0;

        // The axes, then the series: the chart's visual children.
        private readonly List<Control> parts = new List<Control>();

        private bool partsChanged = true;

        static Chart()
        {
            BackgroundProperty.OverrideMetadata(typeof(Chart), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        }

        public Chart()
        {
            Series.CollectionChanged += OnPartsChanged;
            Axes.CollectionChanged += OnPartsChanged;
        }

        public object Title
        {
            get => GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public ObservableCollection<DataPointSeries> Series { get; } = new ObservableCollection<DataPointSeries>();

        public ObservableCollection<NumericAxis> Axes { get; } = new ObservableCollection<NumericAxis>();

        protected override int VisualChildrenCount => parts.Count;

        protected override Visual GetVisualChild(int index) => parts[index];

        /// <summary>The series' dependent range axis where it has one, else the chart's first axis of that orientation.</summary>
        internal NumericAxis AxisOf(DataPointSeries series, AxisOrientation orientation)
        {
            if (orientation == AxisOrientation.Y && series.DependentRangeAxis != null)
            {
                return series.DependentRangeAxis;
            }
            return Axes.FirstOrDefault(axis => axis.Orientation == orientation);
        }

        /// <summary>Lays out and draws the axes and series again, after their data or limits changed.</summary>
        internal void Refresh()
        {
            InvalidateArrange();
            foreach (Control part in parts)
            {
                part.InvalidateVisual();
            }
        }

        internal static FormattedText Text(Control control, string text)
        {
            return new FormattedText(text, CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                new Typeface(control.FontFamily, control.FontStyle, control.FontWeight, control.FontStretch), control.FontSize, control.Foreground,
                VisualTreeHelper.GetDpi(control).PixelsPerDip);
        }

        private void OnPartsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            partsChanged = true;
            InvalidateMeasure();
        }

        protected override Size MeasureOverride(Size constraint)
        {
            if (partsChanged)
            {
                partsChanged = false;
                foreach (Control part in parts)
                {
                    RemoveVisualChild(part);
                }
                parts.Clear();
                foreach (NumericAxis axis in Axes.Concat(Series.Select(series => series.DependentRangeAxis)))
                {
                    if (axis != null && !parts.Contains(axis))
                    {
                        parts.Add(axis);
                    }
                }
                parts.AddRange(Series);
                foreach (Control part in parts)
                {
                    AddVisualChild(part);
                }
            }
            foreach (Control part in parts)
            {
                part.Measure(constraint);
            }
            return new Size();
        }

        protected override Size ArrangeOverride(Size arrangeSize)
        {
            List<NumericAxis> axes = parts.OfType<NumericAxis>().ToList();
            List<LineSeries> lines = Series.OfType<LineSeries>().ToList();
            Dictionary<NumericAxis, int> bands = new Dictionary<NumericAxis, int>();
            foreach (NumericAxis axis in axes)
            {
                axis.Fit(lines.SelectMany(series => series.Values().Select(value =>
                    AxisOf(series, AxisOrientation.X) == axis ? value.X : AxisOf(series, AxisOrientation.Y) == axis ? value.Y : double.NaN)));
                // An axis that would label like one before it shares that one's band and leaves the labels to it.
                NumericAxis twin = bands.Keys.FirstOrDefault(other => other.LabelsAlike(axis));
                axis.ShowsLabels = twin == null;
                bands[axis] = twin != null ? bands[twin] : bands.Keys.Count(other => other.ShowsLabels && other.Orientation == axis.Orientation);
            }
            double left = AxisBand * axes.Count(axis => axis.ShowsLabels && axis.Orientation == AxisOrientation.Y) + 8.0;
            double bottom = AxisBand * axes.Count(axis => axis.ShowsLabels && axis.Orientation == AxisOrientation.X) + 8.0;
            double top = Title == null ? 8.0 : FontSize * 2.0 + 8.0;
            Rect plot = new Rect(left, top, Math.Max(0.0, arrangeSize.Width - left - 24.0), Math.Max(0.0, arrangeSize.Height - top - bottom));
            foreach (NumericAxis axis in axes)
            {
                axis.Arrange(axis.Orientation == AxisOrientation.X
                    ? new Rect(plot.Left, plot.Bottom + bands[axis] * AxisBand, plot.Width, AxisBand)
                    : new Rect(plot.Left - (bands[axis] + 1) * AxisBand, plot.Top, AxisBand, plot.Height));
            }
            foreach (DataPointSeries series in Series)
            {
                series.Arrange(plot);
            }
            return arrangeSize;
        }

        /// <summary>
        /// No legend is drawn and series titles are never shown here, unlike the toolkit's chart,
        /// which lists each series' title in a legend beside the plot area.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            // Transparent where no background is set, so the mouse is seen over the whole chart.
            drawingContext.DrawRectangle(Background ?? Brushes.Transparent, null, new Rect(RenderSize));
            if (Title != null)
            {
                FormattedText title = Text(this, Title.ToString());
                drawingContext.DrawText(title, new Point((ActualWidth - title.Width) / 2.0, 8.0));
            }
        }
    }

    /// <summary>A series of data points taken from ItemsSource; the chart lays it over its plot area.</summary>
    public class DataPointSeries : Control
    {
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(object), typeof(DataPointSeries));

        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(DataPointSeries), new PropertyMetadata(null, OnItemsSourceChanged));

        // Colours of the series in the order of the chart's series, and of slices without a palette.
        protected static readonly Brush[] Colours =
            { Brushes.SteelBlue, Brushes.Firebrick, Brushes.OliveDrab, Brushes.MediumPurple, Brushes.DarkCyan, Brushes.DarkOrange };

        public DataPointSeries()
        {
            ClipToBounds = true;
        }

        public object Title
        {
            get => GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public string IndependentValuePath { get; set; }

        public string DependentValuePath { get; set; }

        public NumericAxis DependentRangeAxis { get; set; }

        /// <summary>Each item's independent (X) and dependent (Y) value, read through the value paths; NaN where not a number.</summary>
        internal IEnumerable<Point> Values()
        {
            if (ItemsSource == null)
            {
                yield break;
            }
            foreach (object item in ItemsSource)
            {
                yield return new Point(Value(item, IndependentValuePath), Value(item, DependentValuePath));
            }
        }

        private static double Value(object item, string path)
        {
            object value = item?.GetType().GetProperty(path)?.GetValue(item);
            return value == null || value is string ? double.NaN : Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        private static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DataPointSeries series = (DataPointSeries)d;
            if (e.OldValue is INotifyCollectionChanged oldItems)
            {
                oldItems.CollectionChanged -= series.OnItemsChanged;
            }
            if (e.NewValue is INotifyCollectionChanged newItems)
            {
                newItems.CollectionChanged += series.OnItemsChanged;
            }
            series.OnItemsChanged(series, null);
        }

        private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            (VisualParent as Chart)?.Refresh();
        }
    }

    /// <summary>A series drawn as a line through its points.</summary>
    public class LineSeries : DataPointSeries
    {
        /// <summary>The points of the line on the plot area, as last drawn.</summary>
        public PointCollection Points { get; set; } = new PointCollection();

        protected override void OnRender(DrawingContext drawingContext)
        {
            Chart chart = VisualParent as Chart;
            NumericAxis independentAxis = chart?.AxisOf(this, AxisOrientation.X);
            NumericAxis dependentAxis = chart?.AxisOf(this, AxisOrientation.Y);
            Points = new PointCollection();
            // Where the chart has no axis of an orientation, this stub draws nothing for the
            // series. The toolkit's line series instead creates a fitting axis and adds it to the
            // chart.
            if (independentAxis == null || dependentAxis == null)
            {
                return;
            }
            foreach (Point value in Values())
            {
                Point point = new Point(independentAxis.GetPlotAreaCoordinate(value.X).Value, ActualHeight - dependentAxis.GetPlotAreaCoordinate(value.Y).Value);
                // A point that an axis cannot place (NaN, or off a log axis) is left out.
                if (!double.IsNaN(point.X + point.Y) && !double.IsInfinity(point.X + point.Y))
                {
                    Points.Add(point);
                }
            }
            // Only the line is drawn here, with no marker at each point, unlike the toolkit, whose
            // line series also draws a data point for every item.
            if (Points.Count > 1)
            {
                PathFigure line = new PathFigure(Points[0], new[] { new PolyLineSegment(Points, true) }, false);
                drawingContext.DrawGeometry(null, new Pen(Colours[chart.Series.IndexOf(this) % Colours.Length], 2.0), new PathGeometry(new[] { line }));
            }
        }
    }

    /// <summary>A series drawn as a pie, coloured from its palette.</summary>
    public class PieSeries : DataPointSeries
    {
        public static readonly DependencyProperty PaletteProperty =
            DependencyProperty.Register("Palette", typeof(Collection<ResourceDictionary>), typeof(PieSeries),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        public Collection<ResourceDictionary> Palette
        {
            get => (Collection<ResourceDictionary>)GetValue(PaletteProperty);
            set => SetValue(PaletteProperty, value);
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            List<double> values = Values().Select(value => value.Y).ToList();
            double total = values.Where(value => value > 0.0 && !double.IsInfinity(value)).Sum();
            Point centre = new Point(ActualWidth / 2.0, ActualHeight / 2.0);
            double radius = Math.Min(ActualWidth, ActualHeight) / 2.0;
            if (total <= 0.0 || radius <= 0.0)
            {
                return;
            }
            Pen border = new Pen(Brushes.White, 1.0);
            double angle = -Math.PI / 2.0;
            for (int i = 0; i < values.Count; i++)
            {
                if (!(values[i] > 0.0) || double.IsInfinity(values[i]))
                {
                    continue;
                }
                double sweep = 2.0 * Math.PI * values[i] / total;
                if (sweep > 2.0 * Math.PI - 1e-9)
                {
                    drawingContext.DrawEllipse(SliceBrush(i), border, centre, radius, radius);
                }
                else
                {
                    PathFigure slice = new PathFigure(centre, new PathSegment[]
                    {
                        new LineSegment(new Point(centre.X + radius * Math.Cos(angle), centre.Y + radius * Math.Sin(angle)), true),
                        new ArcSegment(new Point(centre.X + radius * Math.Cos(angle + sweep), centre.Y + radius * Math.Sin(angle + sweep)),
                            new Size(radius, radius), 0.0, sweep > Math.PI, SweepDirection.Clockwise, true)
                    }, true);
                    drawingContext.DrawGeometry(SliceBrush(i), border, new PathGeometry(new[] { slice }));
                }
                angle += sweep;
            }
        }

        /// <summary>The Background set by the "DataPointStyle" style of the palette entry for the i-th item, the entries taken in turn.</summary>
        private Brush SliceBrush(int i)
        {
            // Only a Background setter of the palette entry's DataPointStyle is read here. The
            // toolkit applies the whole style to each slice, so its other setters also take effect
            // there.
            if (Palette != null && Palette.Count > 0 && Palette[i % Palette.Count]["DataPointStyle"] is Style style)
            {
                foreach (Setter setter in style.Setters.OfType<Setter>())
                {
                    if (setter.Property == BackgroundProperty && setter.Value is Brush brush)
                    {
                        return brush;
                    }
                }
            }
            return Colours[i % Colours.Length];
        }
    }

    public enum AxisOrientation
    {
        X,
        Y
    }

    /// <summary>An axis over doubles, from Minimum to Maximum (else the data's range), mapped linearly onto its length; the chart lays it along the plot area.</summary>
    public abstract class NumericAxis : Control
    {
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(object), typeof(NumericAxis),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty MinimumProperty =
            DependencyProperty.Register("Minimum", typeof(double?), typeof(NumericAxis), new PropertyMetadata(null, OnLimitChanged));

        public static readonly DependencyProperty MaximumProperty =
            DependencyProperty.Register("Maximum", typeof(double?), typeof(NumericAxis), new PropertyMetadata(null, OnLimitChanged));

        private Range<IComparable> actualRange;

        public object Title
        {
            get => GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public double? Minimum
        {
            get => (double?)GetValue(MinimumProperty);
            set => SetValue(MinimumProperty, value);
        }

        public double? Maximum
        {
            get => (double?)GetValue(MaximumProperty);
            set => SetValue(MaximumProperty, value);
        }

        public AxisOrientation Orientation { get; set; }

        protected Range<IComparable> ActualRange
        {
            get => actualRange;
            set
            {
                actualRange = value;
                OnActualRangeChanged(value);
            }
        }

        protected double ActualLength => GetLength(new Size(ActualWidth, ActualHeight));

        /// <summary>False where another axis of the chart labels alike and draws the labels.</summary>
        internal bool ShowsLabels { get; set; } = true;

        private static void OnLimitChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            NumericAxis axis = (NumericAxis)d;
            if (axis.Minimum.HasValue && axis.Maximum.HasValue && axis.Minimum.Value <= axis.Maximum.Value)
            {
                axis.ActualRange = new Range<IComparable>(axis.Minimum.Value, axis.Maximum.Value);
            }
            (axis.VisualParent as Chart)?.Refresh();
        }

        /// <summary>Sets the range from Minimum and Maximum, taking the data's lowest or highest value for a limit not set.</summary>
        internal void Fit(IEnumerable<double> values)
        {
            double minimum = Minimum ?? double.PositiveInfinity;
            double maximum = Maximum ?? double.NegativeInfinity;
            foreach (double value in values.Where(value => !double.IsNaN(value) && !double.IsInfinity(value)))
            {
                minimum = Minimum ?? Math.Min(minimum, value);
                maximum = Maximum ?? Math.Max(maximum, value);
            }
            if (minimum == maximum)
            {
                minimum -= 1.0;
                maximum += 1.0;
            }
            if (minimum < maximum)
            {
                ActualRange = new Range<IComparable>(minimum, maximum);
            }
        }

        internal bool LabelsAlike(NumericAxis other)
        {
            return other.GetType() == GetType() && other.Orientation == Orientation && Equals(other.ActualRange, ActualRange);
        }

        /// <summary>The axis line, a label at each of GetLabelValues' values within the range, and the title.</summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            if (!ShowsLabels)
            {
                return;
            }
            bool vertical = Orientation == AxisOrientation.Y;
            double length = ActualLength;
            Pen pen = new Pen(Foreground, 1.0);
            drawingContext.DrawLine(pen, new Point(vertical ? ActualWidth : 0.0, 0.0), new Point(ActualWidth, vertical ? ActualHeight : 0.0));
            foreach (IComparable value in GetLabelValues(RenderSize))
            {
                double position = GetPlotAreaCoordinate(value).Value;
                if (!(position >= -0.5 && position <= length + 0.5))
                {
                    continue;
                }
                FormattedText label = Chart.Text(this, Convert.ToDouble(value).ToString("G6", CultureInfo.CurrentCulture));
                if (vertical)
                {
                    drawingContext.DrawLine(pen, new Point(ActualWidth - 4.0, length - position), new Point(ActualWidth, length - position));
                    drawingContext.DrawText(label, new Point(ActualWidth - 6.0 - label.Width, length - position - label.Height / 2.0));
                }
                else
                {
                    drawingContext.DrawLine(pen, new Point(position, 0.0), new Point(position, 4.0));
                    drawingContext.DrawText(label, new Point(position - label.Width / 2.0, 6.0));
                }
            }
            if (Title != null)
            {
                FormattedText title = Chart.Text(this, Title.ToString());
                if (vertical)
                {
                    drawingContext.PushTransform(new RotateTransform(-90.0));
                    drawingContext.DrawText(title, new Point(-(length + title.Width) / 2.0, 0.0));
                    drawingContext.Pop();
                }
                else
                {
                    drawingContext.DrawText(title, new Point((length - title.Width) / 2.0, ActualHeight - title.Height));
                }
            }
        }

        protected virtual void OnActualRangeChanged(Range<IComparable> range)
        {
        }

        protected double GetLength(Size availableSize)
        {
            if (ActualWidth == 0.0 && ActualHeight == 0.0)
            {
                return 0.0;
            }
            return Orientation == AxisOrientation.Y ? availableSize.Height : availableSize.Width;
        }

        public virtual UnitValue GetPlotAreaCoordinate(object value)
        {
            return GetPlotAreaCoordinate(value, ActualRange, ActualLength);
        }

        protected virtual UnitValue GetPlotAreaCoordinate(object value, Range<IComparable> currentRange, double length)
        {
            if (!currentRange.HasData)
            {
                return UnitValue.NaN();
            }
            double minimum = Convert.ToDouble(currentRange.Minimum);
            double maximum = Convert.ToDouble(currentRange.Maximum);
            return new UnitValue((Convert.ToDouble(value) - minimum) * length / (maximum - minimum), Unit.Pixels);
        }

        protected virtual IComparable GetValueAtPosition(UnitValue value)
        {
            if (!ActualRange.HasData || ActualLength == 0.0)
            {
                return null;
            }
            double minimum = Convert.ToDouble(ActualRange.Minimum);
            double maximum = Convert.ToDouble(ActualRange.Maximum);
            return minimum + value.Value * (maximum - minimum) / ActualLength;
        }

        protected abstract IEnumerable<IComparable> GetMajorTickMarkValues(Size availableSize);

        protected virtual IEnumerable<IComparable> GetMinorTickMarkValues(Size availableSize)
        {
            yield break;
        }

        protected virtual IEnumerable<IComparable> GetLabelValues(Size availableSize)
        {
            return GetMajorTickMarkValues(availableSize);
        }
    }

    /// <summary>A numeric axis; Interval is the spacing of its ticks, else a step of 1, 2 or 5 times a power of ten about every 80 pixels.</summary>
    public class LinearAxis : NumericAxis
    {
        public static readonly DependencyProperty IntervalProperty =
            DependencyProperty.Register("Interval", typeof(double?), typeof(LinearAxis),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        public double? Interval
        {
            get => (double?)GetValue(IntervalProperty);
            set => SetValue(IntervalProperty, value);
        }

        protected override IEnumerable<IComparable> GetMajorTickMarkValues(Size availableSize)
        {
            if (!ActualRange.HasData)
            {
                yield break;
            }
            double minimum = Convert.ToDouble(ActualRange.Minimum);
            double maximum = Convert.ToDouble(ActualRange.Maximum);
            double interval = Interval ?? 0.0;
            if (!(interval > 0.0) || (maximum - minimum) / interval > 1000.0)
            {
                double step = (maximum - minimum) / Math.Max(1.0, Math.Floor(GetLength(availableSize) / 80.0));
                double power = Math.Pow(10.0, Math.Floor(Math.Log10(step)));
                interval = power * (step <= power ? 1.0 : step <= 2.0 * power ? 2.0 : step <= 5.0 * power ? 5.0 : 10.0);
            }
            for (double i = Math.Ceiling(minimum / interval - 1e-9); i * interval <= maximum + interval * 1e-9; i++)
            {
                yield return i * interval;
            }
        }
    }

    /// <summary>A label on a numeric axis.</summary>
    public class NumericAxisLabel : Control
    {
    }
}
