// Stand-in for the WPF Toolkit's DataVisualization (System.Windows.Controls.DataVisualization), which no registry serves: the range, unit value, title and palette types that the charts and their callers use.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace System.Windows.Controls.DataVisualization
{
    /// <summary>A range of values; without data it has no minimum or maximum.</summary>
    public struct Range<T> where T : IComparable
    {
        public Range(T minimum, T maximum)
        {
            if (minimum.CompareTo(maximum) > 0) throw new InvalidOperationException("The minimum is above the maximum.");
            HasData = true;
            Minimum = minimum;
            Maximum = maximum;
        }

        public bool HasData { get; }

        public T Minimum { get; }

        public T Maximum { get; }
    }

    public enum Unit
    {
        Pixels
    }

    /// <summary>A value with its unit.</summary>
    public struct UnitValue
    {
        public UnitValue(double value, Unit unit)
        {
            Value = value;
            Unit = unit;
        }

        public double Value { get; }

        public Unit Unit { get; }

        public static UnitValue NaN() => new UnitValue(double.NaN, Unit.Pixels);
    }

    /// <summary>A chart or axis title.</summary>
    public class Title : ContentControl
    {
    }

    /// <summary>A set of resource dictionaries, e.g. a pie chart's palette.</summary>
    public class ResourceDictionaryCollection : Collection<ResourceDictionary>
    {
    }
}
