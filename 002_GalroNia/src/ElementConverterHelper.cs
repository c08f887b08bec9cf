/*
 * WPF value converters turn stored doubles into text-box strings scaled by a fixed factor, and
 * turn edited text back into doubles. Convert usually maps 0 to null so a zero shows as an empty
 * box, and some map out-of-range values to the text "OPEN". ConvertBack parses the text and
 * applies the same factor in reverse. ValuetoStringConverter adds a culture-tolerant parser,
 * StringtoStringConverter blanks the text "0", and the last two classes rescale doubles without
 * any text.
 */
using System;
using System.Globalization;
using System.Numerics;
using System.Windows;
using System.Windows.Data;

namespace GalroNia
{
    [ValueConversionAttribute(typeof(System.Double), typeof(System.String))]
    public class ValuetoStringConverter : IValueConverter
    {
        //------------------------------------------------------------------------------------------
        //support functions

        public Tuple<bool, double> CheckIfNumAndReturnManyConsiderCulture(object Expression, System.Globalization.CultureInfo culture)
        {
            // Text containing OPEN is returned as ten times this value, 10,000,000.
            int Open_ConversionFactor = 1000000;

            bool Res;
            double notused1;
            // The current culture is read from CultureInfo.CurrentCulture on each call. Its
            // decimal separator is swapped for the en-US one before parsing, so under a
            // comma-decimal culture "3,3" becomes "3.3" and parses as 3.3.
            string CurrentCultureName = System.Globalization.CultureInfo.CurrentCulture.Name;
            string newCultureName = "en-US"; //use en-US to define dp as this should work for unshipped product
            System.Globalization.NumberFormatInfo newCulture = new System.Globalization.CultureInfo(newCultureName, false).NumberFormat;
            System.Globalization.NumberFormatInfo CurrentCulture = new System.Globalization.CultureInfo(CurrentCultureName, false).NumberFormat;
            String DecimalPoint = newCulture.NumberDecimalSeparator;
            String CurDecimalPoint = CurrentCulture.NumberDecimalSeparator;
            String InputValue = Expression.ToString();
            String adjInputValue = InputValue.Replace(CurDecimalPoint, DecimalPoint);

            // NumberStyles.Any with en-US also accepts signs, currency symbols, exponents and
            // group separators.
            Res = double.TryParse(adjInputValue, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.GetCultureInfo(newCultureName), out notused1);

            // The fallbacks run only when the first parse fails, and the first one that matches
            // decides the result.
            if (!Res)
            {
                // Expression must be non-null because ToString is called on it; empty text counts
                // as a valid 0.
                if (Expression.ToString() == "")
                {
                    notused1 = 0;
                    Res = true;
                }
                else if (Expression.ToString().IndexOf("OPEN", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    // Text containing OPEN in any letter case, for example "open", maps to
                    // 10,000,000 and counts as valid.
                    notused1 = Open_ConversionFactor * 10;
                    Res = true;
                }
                else if (CurrentCultureName != "en-US") //check if the current cultureinfo is comma based
                {
                    // As a last try under a culture other than en-US, commas and single quotes
                    // both become periods and the text is parsed invariantly. Under a
                    // comma-decimal culture, "1'5" becomes 1.5 this way. A result of 0 is not
                    // accepted here, so Res stays false.
                    string SingleQuote = "'";
                    string Comma = ",";
                    string Period = ".";
                    string adjVoltage = Expression.ToString().Replace(Comma, Period).Replace(SingleQuote, Period);
                    double Voltage;
                    double.TryParse(adjVoltage, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out Voltage);

                    if (Voltage != 0)
                    {
                        notused1 = Voltage;
                        Res = true;
                    }
                }
            }
            // Item1 reports whether any rule accepted the text. Item2 holds the value, which is 0
            // when none did, because a failed TryParse writes 0 to its out value.
            return new Tuple<bool, double>(Res, notused1);
        }

        //------------------------------------------------------------------------------------------

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // value must be a boxed double. Zero shows as an empty box; any other value is rounded
            // to 3 places and formatted with the current culture, so 3.14159 becomes "3.142".
            if ((double)value == 0.0)
                return null;
            else
                return Math.Round((double)value, 3).ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null and empty text give 0. Other text goes through the parser, and Item2 is used
            // even when Item1 is false, so unparsable text also becomes 0 and "OPEN" becomes
            // 10,000,000.
            if (value == null)
                return 0;
            else
                if (value.ToString() == "")
                    return 0;
                else
                    return CheckIfNumAndReturnManyConsiderCulture(value, culture).Item2;
        }

    }

    /// <summary>
    /// Both directions work the same way: null and the exact text "0" become an empty string, and
    /// anything else passes through as its ToString text.
    /// </summary>
    [ValueConversionAttribute(typeof(System.String), typeof(System.String))]
    public class StringtoStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string text;
            if (value == null)
                text = "";
            else
                text = value.ToString();
            if (text == "0")
                text = "";
            return text;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string text;
            if (value == null)
                text = "";
            else
                text = value.ToString();
            if (text == "0")
                text = "";
            return text;
        }
    }

    [ValueConversionAttribute(typeof(System.Double), typeof(System.String))]
    public class kValuetoStringConverter : IValueConverter
    {
        const double k = 1000;
        const double Meg = 1e+6;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {            
            // Zero shows empty, and negative values or values of 1e8 or more show "OPEN". Any
            // other value is divided by 1000 and rounded to 2 places, so 4700 becomes "4.7" and
            // 12340 becomes "12.34".
            if ((double)value == 0.0)
                return null;            
            else
                if ((double)value < 0.0)
                return "OPEN";
            else
                if ((double)value >= 1e+8)
                    return "OPEN";
                else                
                    return Math.Round((double)value / k, 2).ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null gives 0, while "OPEN" and empty text give 1e12, which Convert shows as "OPEN"
            // again because it is at least 1e8.
            if (value == null)
                return 0;
            else                
                if (value.ToString() == "OPEN")                
                    return 1e+12;                
                else
                    if (value.ToString() == "")
                    return 1e+12;
                else
                {
                    // The text is parsed with the current culture and multiplied by 1000, so "4.7"
                    // becomes 4700 when "." is the current separator; unparsable text becomes 0.
                    double d;
                    double.TryParse(value.ToString(), out d);
                    return d * k;
                }
        }
    }

    [ValueConversionAttribute(typeof(System.Double), typeof(System.String))]
    public class mValuetoStringConverter : IValueConverter
    {
        const double m = 1e-3;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value is divided by 1e-3 and rounded to 2 places, so 0.0025 shows as "2.5".
            if ((double)value == 0.0)
                return null;
            else
                return Math.Round((double)value / m, 2).ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null and empty text give 0. Other text is parsed with the current culture and
            // multiplied by 1e-3, so "2.5" gives 0.0025 and unparsable text gives 0.
            if (value == null)
                return 0;
            else
                if (value.ToString() == "")
                return 0;
            else
            {
                double d;
                double.TryParse(value.ToString(), out d);
                return d * m;
            }
        }
    }

    [ValueConversionAttribute(typeof(System.Double), typeof(System.String))]
    public class uValuetoStringConverter : IValueConverter
    {
        const double u = 1e-6;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value is divided by 1e-6 and rounded to 3 places, so 4.7e-6 shows as "4.7".
            if ((double)value == 0.0)
                return null;
            else
                return Math.Round((double)value / u, 3).ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null is replaced by 0 before parsing, and empty or unparsable text also ends as 0
            // because a failed TryParse writes 0.
            if (value == null)
                value = 0;
            double d;
            double.TryParse(value.ToString(), out d);
            return d * u;
        }
    }

    [ValueConversionAttribute(typeof(System.Double), typeof(System.String))]
    public class nValuetoStringConverter : IValueConverter
    {
        const double na = 1e-9;
        
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value is divided by 1e-9 and rounded to 2 places, so 1.5e-8 shows as "15".
            if ((double)value == 0.0)
                return null;
            else
                return Math.Round((double)value / na, 2).ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // value must be non-null because ToString is called first; empty and unparsable text
            // both give 0.
            if (value.ToString() == "")
                return 0;
            else
            {
                double d;
                double.TryParse(value.ToString(), out d);
                return d * na;
            }
        }
    }

    [ValueConversionAttribute(typeof(System.Double), typeof(System.String))]
    public class pValuetoStringConverter : IValueConverter
    {
        const double p = 1.0000000000000002e-12;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Zero shows empty and negatives show "OPEN". Any other value is divided by p and
            // rounded to a whole number, so 2.2e-11 shows as "22".
            if ((double)value == 0.0)
                return null;
            else
                if ((double)value < 0.0)
                    return "OPEN";
                else
                    return Math.Round((double)value / p, 0).ToString();                        
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // "OPEN" is not matched here, so like any unparsable text it yields 0, as do null and
            // empty text.
            if (value == null || value.ToString() == "")
                return 0;
            else
            {
                double d;
                double.TryParse(value.ToString(), out d);
                return d * p;
            }
        }
    }

    [ValueConversionAttribute(typeof(double), typeof(double))]
    public class ValuetouValueConverter : IValueConverter
    {
        const double u = 1e-6;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Convert multiplies by 1e-6 and ConvertBack divides by it, so 5 becomes 5e-6; both
            // directions need a boxed double.
            return (double)value * u;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return (double)value / u;
        }
    }

    [ValueConversionAttribute(typeof(double), typeof(double))]
    public class pValuetoValueConverter : IValueConverter
    {
        const double p = 1.0000000000000002e-12;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // This runs opposite to ValuetouValueConverter: Convert divides by p and ConvertBack
            // multiplies, so 2.2e-11 becomes about 22.
            return (double)value / p;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return (double)value * p;
        }
    }
}
