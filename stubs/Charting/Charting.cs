// Stand-in for the WPF Toolkit's charting (System.Windows.Controls.DataVisualization.Charting), which no registry serves: charts, series and axes keep the values set on them and draw nothing.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Markup;
using System.Windows.Media;

namespace System.Windows.Controls.DataVisualization.Charting
{
    /// <summary>A chart: its title, series and axes.</summary>
    [ContentProperty("Series")]
    public class Chart : Control
    {
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(object), typeof(Chart));

        public object Title
        {
            get => GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public Collection<DataPointSeries> Series { get; } = new Collection<DataPointSeries>();

        public Collection<NumericAxis> Axes { get; } = new Collection<NumericAxis>();
    }

    /// <summary>A series of data points taken from ItemsSource.</summary>
    public class DataPointSeries : Control
    {
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(object), typeof(DataPointSeries));

        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(DataPointSeries));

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
    }

    /// <summary>A series drawn as a line through its points.</summary>
    public class LineSeries : DataPointSeries
    {
        public PointCollection Points { get; set; } = new PointCollection();
    }

    /// <summary>A series drawn as a pie, coloured from its palette.</summary>
    public class PieSeries : DataPointSeries
    {
        public static readonly DependencyProperty PaletteProperty =
            DependencyProperty.Register("Palette", typeof(Collection<ResourceDictionary>), typeof(PieSeries));

        public Collection<ResourceDictionary> Palette
        {
            get => (Collection<ResourceDictionary>)GetValue(PaletteProperty);
            set => SetValue(PaletteProperty, value);
        }
    }

    public enum AxisOrientation
    {
        X,
        Y
    }

    /// <summary>An axis over doubles, from Minimum to Maximum, mapped linearly onto its length.</summary>
    public class NumericAxis : Control
    {
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(object), typeof(NumericAxis));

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

        private static void OnLimitChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            NumericAxis axis = (NumericAxis)d;
            if (axis.Minimum.HasValue && axis.Maximum.HasValue && axis.Minimum.Value <= axis.Maximum.Value)
            {
                axis.ActualRange = new Range<IComparable>(axis.Minimum.Value, axis.Maximum.Value);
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

        protected virtual IEnumerable<IComparable> GetMajorTickMarkValues(Size availableSize)
        {
            if (ActualRange.HasData)
            {
                yield return ActualRange.Minimum;
                yield return ActualRange.Maximum;
            }
        }

        protected virtual IEnumerable<IComparable> GetMinorTickMarkValues(Size availableSize)
        {
            yield break;
        }

        protected virtual IEnumerable<IComparable> GetLabelValues(Size availableSize)
        {
            return GetMajorTickMarkValues(availableSize);
        }
    }

    /// <summary>A numeric axis; Interval is the spacing of its ticks.</summary>
    public class LinearAxis : NumericAxis
    {
        public static readonly DependencyProperty IntervalProperty =
            DependencyProperty.Register("Interval", typeof(double?), typeof(LinearAxis));

        public double? Interval
        {
            get => (double?)GetValue(IntervalProperty);
            set => SetValue(IntervalProperty, value);
        }
    }

    /// <summary>A label on a numeric axis.</summary>
    public class NumericAxisLabel : Control
    {
    }
}
