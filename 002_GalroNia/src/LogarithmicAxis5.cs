/*
 * Maps numeric chart values to pixel positions on a base-10 logarithmic scale and back, extending
 * the DataVisualization NumericAxis. When the framework reports a new actual range, it is also
 * stored as a double range. Coordinate lookups turn the IComparable range into doubles through
 * ValueHelper and place a value at length × log10(value/min) / log10(max/min). Major, label and
 * minor values come from fixed lists spanning 0.01 to 100. These lists are produced only when the
 * range has data, its two ends differ and the available length is nonzero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;

namespace GalroNia
{
  
  [StyleTypedPropertyAttribute(Property = "AxisLabelStyle", StyleTargetType = typeof(NumericAxisLabel))]
    [StyleTypedPropertyAttribute(Property = "MajorTickMarkStyle", StyleTargetType = typeof(System.Windows.Shapes.Line))]
    [StyleTypedPropertyAttribute(Property = "TitleStyle", StyleTargetType = typeof(System.Windows.Controls.DataVisualization.Title))]
    [TemplatePartAttribute(Name = "AxisGrid", Type = typeof(Grid))]
    [TemplatePartAttribute(Name = "AxisTitle", Type = typeof(System.Windows.Controls.DataVisualization.Title))]
    [StyleTypedPropertyAttribute(Property = "GridLineStyle", StyleTargetType = typeof(System.Windows.Shapes.Line))]
    [StyleTypedPropertyAttribute(Property = "MinorTickMarkStyle", StyleTargetType = typeof(System.Windows.Shapes.Line))]
    public class LogarithmicAxis5 : NumericAxis
    {
        /// <summary>
        /// Backing store for ActualDoubleRange, holding the default range until
        /// OnActualRangeChanged first assigns it.
        /// </summary>
        System.Windows.Controls.DataVisualization.Range<double> actualDoubleRange = default(System.Windows.Controls.DataVisualization.Range<double>);
        
        public LogarithmicAxis5()
        {
            ActualRange = new System.Windows.Controls.DataVisualization.Range<IComparable>(1.0, 2.0);
        }

        /// <summary>
        /// Double-typed copy of ActualRange, written only by OnActualRangeChanged.
        /// </summary>
        protected System.Windows.Controls.DataVisualization.Range<double> ActualDoubleRange
        {
            get
            {
                return actualDoubleRange;
            }
            private set
            {
                actualDoubleRange = value;
            }
        }

      
        protected override void OnActualRangeChanged(System.Windows.Controls.DataVisualization.Range<IComparable> range)
        {
            // Set before the base call, so the stored double range already matches the new range
            // while the base handler runs.
            ActualDoubleRange = ValueHelper.ToDoubleRange(range);
            base.OnActualRangeChanged(range);
        }
     
      
        public override System.Windows.Controls.DataVisualization.UnitValue GetPlotAreaCoordinate(object value)
        {
            return base.GetPlotAreaCoordinate(value);
        }

      
        protected override System.Windows.Controls.DataVisualization.UnitValue GetPlotAreaCoordinate(object value, System.Windows.Controls.DataVisualization.Range<IComparable> currentRange, double length)
        {
            // Converts the IComparable range to doubles and hands off to the private overload,
            // which does the logarithmic math.
            return GetPlotAreaCoordinate(value, (System.Windows.Controls.DataVisualization.Range<double>)ValueHelper.ToDoubleRange(currentRange), length);
        }

      
        System.Windows.Controls.DataVisualization.UnitValue GetPlotAreaCoordinate(object value, System.Windows.Controls.DataVisualization.Range<double> currentRange, double length)
        {
            if (currentRange.HasData)
            {
                double num = ValueHelper.ToDouble(value);
                // Example: range 0.01 to 100 with length 400 gives log10(10000) = 4, so 100 pixels
                // per decade; the value 1 lands at 400 / 4 × log10(100) = 200 pixels. A value or
                // minimum of zero or below makes Math.Log10 return an infinity or NaN.
                return new System.Windows.Controls.DataVisualization.UnitValue(length / Math.Log10(currentRange.Maximum / currentRange.Minimum) * Math.Log10(num / currentRange.Minimum), System.Windows.Controls.DataVisualization.Unit.Pixels);
            }
            // A range without data has no scale, so the position is NaN.
            return System.Windows.Controls.DataVisualization.UnitValue.NaN();
        }

       
        protected override IComparable GetValueAtPosition(System.Windows.Controls.DataVisualization.UnitValue value)
        {
          
          
            System.Windows.Controls.DataVisualization.Range<IComparable> actualRange = ActualRange;
            IComparable result;
            // With no data or a zero length there is no scale to invert, so the result is null and
            // the division by ActualLength is never reached.
            if (actualRange.HasData && ActualLength != 0.0)
            {
                if (value.Unit == System.Windows.Controls.DataVisualization.Unit.Pixels)
                {
                    double value2 = value.Value;
                    System.Windows.Controls.DataVisualization.Range<double> actualDoubleRange = ValueHelper.ToDoubleRange(this.ActualRange);
                     // Inverse of the coordinate formula: min × 10^(pixels × log10(max/min) /
                     // length). Example: 200 pixels on range 0.01 to 100 with length 400 gives
                     // 10^(200 × 4 / 400) × 0.01 = 1.
                     result = Math.Pow(10.0, value2 * Math.Log10(actualDoubleRange.Maximum / actualDoubleRange.Minimum) / this.ActualLength) * actualDoubleRange.Minimum;
                }
                else
                {
                    // Only pixel units are handled; any other unit throws.
                    throw new NotImplementedException();
                }
            }
            else
            {
                result = null;
            }
            return result;

        }

      
        protected override IEnumerable<IComparable> GetMajorTickMarkValues(Size availableSize)
        {
            // Boxes each double from GetMajorValues as IComparable; GetLabelValues uses the same
            // source, so every major tick gets a label.
            return from IComparable d in GetMajorValues(availableSize)
                   select d;
        }

       
        protected override IEnumerable<IComparable> GetLabelValues(Size availableSize)
        {
            return from IComparable d in GetMajorValues(availableSize)
                   select d;
        }

      
        /// <summary>
        /// Yields one value per decade from 0.01 to 100, whatever the current range is.
        /// </summary>
        protected virtual IEnumerable<double> GetMajorValues(Size availableSize)
        {
            // The ends are compared through ValueHelper because they are IComparable. Equal ends
            // would make log10(max/min) zero, which is the divisor in the coordinate formula.
            if (ActualRange.HasData && ValueHelper.Compare(ActualRange.Minimum, ActualRange.Maximum) != 0 && GetLength(availableSize) != 0.0)
            {
                yield return 1.0 / 100.0;
                yield return 1.0 / 10.0;
                yield return 1.0;
                yield return 10.0;
                yield return 100.0;
            }
        }

        protected override IEnumerable<IComparable> GetMinorTickMarkValues(Size availableSize)
        {
            return from IComparable d in GetMinorValues(availableSize)
                   select d;
        }

       
        /// <summary>
        /// Yields 1 to 9 within each decade from 0.01 to 100, closing with 100: 37 values. Each
        /// decade start matches a major value.
        /// </summary>
        protected virtual IEnumerable<double> GetMinorValues(Size availableSize)
        {
            if (ActualRange.HasData && ValueHelper.Compare(ActualRange.Minimum, ActualRange.Maximum) != 0 && GetLength(availableSize) != 0.0)
            {
                yield return 1.0 / 100.0;
                yield return 2.0 / 100.0;
                yield return 3.0 / 100.0;
                yield return 4.0 / 100.0;
                yield return 5.0 / 100.0;
                yield return 6.0 / 100.0;
                yield return 7.0 / 100.0;
                yield return 8.0 / 100.0;
                yield return 9.0 / 100.0;
                yield return 1.0 / 10.0;
                yield return 2.0 / 10.0;
                yield return 3.0 / 10.0;
                yield return 4.0 / 10.0;
                yield return 5.0 / 10.0;
                yield return 6.0 / 10.0;
                yield return 7.0 / 10.0;
                yield return 8.0 / 10.0;
                yield return 9.0 / 10.0;
                yield return 1.0;
                yield return 2.0;
                yield return 3.0;
                yield return 4.0;
                yield return 5.0;
                yield return 6.0;
                yield return 7.0;
                yield return 8.0;
                yield return 9.0;
                yield return 10.0;
                yield return 20.0;
                yield return 30.0;
                yield return 40.0;
                yield return 50.0;
                yield return 60.0;
                yield return 70.0;
                yield return 80.0;
                yield return 90.0;
                yield return 100.0;
            }
        }
    }

    public static class ValueHelper
    {
        /// <summary>
        /// Invariant culture, so string input is parsed with '.' as the decimal separator whatever
        /// the thread culture is.
        /// </summary>
        public static double ToDouble(object value)
        {
            return Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Extension method. The ends are unboxed straight to double, so any other boxed type, such
        /// as an int, throws InvalidCastException.
        /// </summary>
        public static System.Windows.Controls.DataVisualization.Range<double> ToDoubleRange(this System.Windows.Controls.DataVisualization.Range<IComparable> range)
        {
            if (!range.HasData)
            {
                // An empty range maps to the default double range instead of unboxing its
                // endpoints.
                return default(System.Windows.Controls.DataVisualization.Range<double>);
            }
            return new System.Windows.Controls.DataVisualization.Range<double>((double)range.Minimum, (double)range.Maximum);
        }

        /// <summary>
        /// Compares the value of two objects, if either is null the non-null is considered 'greater'. If both are null then they are equal.
        /// </summary>
        /// <param name="left">The left object.</param>
        /// <param name="right">The right object.</param>
        public static int Compare(IComparable left, IComparable right)
        {
            if (left == null && right == null)
            {
                return 0;
            }
            if (left == null && right != null)
            {
                return -1;
            }
            if (left != null && right == null)
            {
                return 1;
            }
            // Both are non-null here, so the left object's CompareTo decides the order.
            return left.CompareTo(right);
        }
    }
}
