/*
 * WPF binding converters that rescale numbers between a stored source value and a displayed value
 * by a fixed factor per class. Convert divides by the class constant on the way to the target, and
 * ConvertBack multiplies by it on the way back, so a round trip returns the original value up to
 * floating-point rounding. The classes marked as double-to-double work on boxed doubles, while the
 * string classes parse text, scale it and return text. The classes share no state, and each holds
 * only its own constant.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace GalroNia
{
    /// <summary>
    /// Convert and ConvertBack cast value straight to double, so the bound value must be a boxed
    /// double; any other type, including null, throws. For example, 4.7e-9 converts to about 4.7,
    /// and about 4.7 converts back to 4.7e-9.
    /// </summary>
    [ValueConversion(typeof(Double), typeof(Double))]
    public class nValuetoValueConverter : IValueConverter
    {
        const Double n = 1e-9;
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (double)value / n;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (double)value * n;
        }
    }

    [ValueConversion(typeof(Double), typeof(Double))]
    public class uValuetoValueConverter : IValueConverter
    {
        const Double u = 1e-6;
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (double)value / u;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (double)value * u;
        }
    }

    [ValueConversion(typeof(Double), typeof(Double))]
    public class mValuetoValueConverter : IValueConverter
    {
        const Double m = 1e-3;
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (double)value / m;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (double)value * m;
        }
    }

    /// <summary>
    /// Because the factor here is 1e3, Convert shows a source of 2500 as 2.5, and ConvertBack turns
    /// an entered 5 into 5000.
    /// </summary>
    [ValueConversion(typeof(Double), typeof(Double))]
    public class kValuetoValueConverter : IValueConverter
    {
        const Double k = 1e3;
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (double)value / k;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (double)value * k;
        }
    }

    /// <summary>
    /// Parses the text as a Decimal, scales it by p and returns text; the n and m string converters
    /// follow the same steps with other factors.
    /// </summary>
    [ValueConversion(typeof(string), typeof(string))]
    public class pStringtoStringConverter : IValueConverter
    {
        const Double p = 1.0000000000000002e-12;
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string wantedCulture = "en-US";
            // A null source is treated as zero, which ends as an empty string below.
            if (value == null) value = 0;
            // Commas become dots and parsing uses en-US, so "4,7" and "4.7" both read as 4.7
            // whatever the user's culture. The result is formatted with the current culture, which
            // may write a comma, and this replacement is what lets such a displayed value parse
            // again.
            var valString = value.ToString().Replace(",", ".");
            Decimal output;
            // The TryParse result is not checked, so text that fails to parse leaves output at 0.
            Decimal.TryParse(valString, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.GetCultureInfo(wantedCulture), out output);
            var outputDouble = System.Convert.ToDouble(output);
            // Zero displays as an empty field rather than "0", whether it came from a real zero, a
            // null or unparseable text.
            if (outputDouble == 0) return ""; else return (outputDouble / p).ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string wantedCulture = "en-US";
            // Unlike Convert, this method has no null check, so a null value from the target
            // throws NullReferenceException.
            var valString = value.ToString().Replace(",", ".");
            Decimal output;
            Decimal.TryParse(valString, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.GetCultureInfo(wantedCulture), out output);
            var outputDouble = System.Convert.ToDouble(output);
            // The source receives a string rather than a number, and zero comes back as an empty
            // string.
            if (outputDouble == 0) return ""; else return (outputDouble * p).ToString();
        }
    }

    [ValueConversion(typeof(string), typeof(string))]
    public class uStringtoStringConverter : IValueConverter
    {
        const Double u = 1e-6;
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unlike the p, n and m string converters, zero and a null value are shown as "0".
            double output;
            // Parses with the current culture and no comma replacement, so "4,7" is read
            // differently depending on culture; a failed parse gives 0, which shows as "0", not
            // empty.
            double.TryParse(System.Convert.ToString(value), System.Globalization.NumberStyles.Any, CultureInfo.CurrentCulture, out output);
            return (output / u).ToString(culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double output;
            // This parses with the binding culture, while Convert parses with the current culture;
            // the two agree only when those cultures match.
            double.TryParse(value.ToString(), System.Globalization.NumberStyles.Any, culture, out output);
            // The result is formatted with the current culture, not with the culture passed in.
            return (output * u).ToString();
        }
    }

    /// <summary>
    /// The steps match the p string converter; only the factor differs.
    /// </summary>
    [ValueConversion(typeof(string), typeof(string))]
    public class nStringtoStringConverter : IValueConverter
    {
        const Double n = 1e-9;
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string wantedCulture = "en-US";
            if (value == null) value = 0;
            var valString = value.ToString().Replace(",", ".");
            Decimal output;
            Decimal.TryParse(valString, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.GetCultureInfo(wantedCulture), out output);
            var outputDouble = System.Convert.ToDouble(output);
            if (outputDouble == 0) return ""; else return (outputDouble / n).ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string wantedCulture = "en-US";
            var valString = value.ToString().Replace(",", ".");
            Decimal output;
            Decimal.TryParse(valString, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.GetCultureInfo(wantedCulture), out output);
            var outputDouble = System.Convert.ToDouble(output);
            if (outputDouble == 0) return ""; else return (outputDouble * n).ToString();
        }
    }

    [ValueConversion(typeof(string), typeof(string))]
    public class mStringtoStringConverter : IValueConverter
    {
        const Double m = 1e-3;
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null) value = 0;
            string wantedCulture = "en-US";
            var valString = value.ToString().Replace(",", ".");
            Decimal output;
            Decimal.TryParse(valString, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.GetCultureInfo(wantedCulture), out output);
            var outputDouble = System.Convert.ToDouble(output);
            // For example, "0,002" becomes "0.002", parses to 0.002, and after dividing by 1e-3 it
            // displays as 2.
            if (outputDouble == 0) return ""; else return (outputDouble / m).ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string wantedCulture = "en-US";
            var valString = value.ToString().Replace(",", ".");
            Decimal output;
            Decimal.TryParse(valString, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.GetCultureInfo(wantedCulture), out output);
            var outputDouble = System.Convert.ToDouble(output);
            if (outputDouble == 0) return ""; else return (outputDouble* m).ToString();
        }
    }

    /// <summary>
    /// Follows the u string converter's pattern rather than the Decimal-based one: there is no
    /// comma replacement, and zero shows as "0".
    /// </summary>
    [ValueConversion(typeof(string), typeof(string))]
    public class kStringtoStringConverter : IValueConverter
    {
        const Double k = 1e3;
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double output;
            // There is no null guard, so a null value throws NullReferenceException. Unparseable
            // text becomes 0 and shows as "0". In an en-US culture, "2500" gives "2.5".
            double.TryParse(value.ToString(), System.Globalization.NumberStyles.Any, CultureInfo.CurrentCulture, out output);
            return (output / k).ToString(culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double output;
            // Parses with the binding culture, multiplies by 1e3 and formats with the current
            // culture, so "5" returns "5000".
            double.TryParse(value.ToString(), System.Globalization.NumberStyles.Any, culture, out output);
            return (output * k).ToString();
        }
    }
}
