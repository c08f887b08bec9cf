/*
 * Two multi-value converters choose the text brush for the three voltage boxes from the Max, Nom
 * and Min strings and the box name in values[3]. Each box is checked against the two comparisons
 * involving its own value in Min <= Nom <= Max. A passing box, or one with an unknown name, keeps
 * black text. On failure the first class returns white and the second returns red; neither
 * supports ConvertBack.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace GalroNia
{
    [ValueConversionAttribute(typeof(double), typeof(System.Windows.Media.Brush))]
    public class ForegroundColorConverter : IMultiValueConverter
    {
        //-----------------------------------------------------
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            System.Windows.Media.Brush ReturnValue = Brushes.Black;

            Double Max;
            // values[0] to values[2] must be strings or null, since a non-string throws on the
            // cast; failed parses, including blank fields, compare as 0.
            Boolean res_Max = Double.TryParse((string)values[0], out Max);

            Double Nom;
            Boolean res_Nom = Double.TryParse((string)values[1], out Nom);

            Double Min;
            Boolean res_Min = Double.TryParse((string)values[2], out Min);

            String nameString = (string)values[3];

            switch (nameString)
            {
                case "MaxVinTextBox":
                    // Example: Max 12 and Nom 15 fail 12 >= 15, so the Max box gets white text.
                    if ((Max >= Nom) && (Min <= Max))
                    { }
                    else
                    {
                        ReturnValue = Brushes.White;
                    }
                    break;
                case "NomVinTextBox":
                    // Equal values pass, so Max, Nom and Min all 12 keep black text.
                    if ((Nom <= Max) && (Min <= Nom))
                    { }
                    else
                    {
                        ReturnValue = Brushes.White;
                    }
                    break;
                case "MinVinTextBox":
                    if ((Min <= Nom) && (Max >= Min))
                    { }
                    else
                    {
                        ReturnValue = Brushes.White;
                    }
                    break;
                default:
                    break;
            };

            return (ReturnValue);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("Cannot convert back");
        }
    }

    /// <summary>
    /// The checks are the same as in ForegroundColorConverter; only the failure brush differs, red
    /// instead of white.
    /// </summary>
    [ValueConversionAttribute(typeof(double), typeof(System.Windows.Media.Brush))]
    public class ForegroundColorConverter2 : IMultiValueConverter
    {
        //-----------------------------------------------------
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {            
            System.Windows.Media.Brush ReturnValue = Brushes.Black;

            Double Max;
            Boolean res_Max = Double.TryParse((string)values[0], out Max);

            Double Nom;
            Boolean res_Nom = Double.TryParse((string)values[1], out Nom);

            Double Min;
            Boolean res_Min = Double.TryParse((string)values[2], out Min);

            String nameString = (string)values[3];

            switch (nameString)
            {
                case "MaxVinTextBox":
                    if ((Max >= Nom) && (Min <= Max))
                    { }
                    else
                    {
                        ReturnValue = Brushes.Red;
                    }
                    break;
                case "NomVinTextBox":
                    if ((Nom <= Max) && (Min <= Nom))
                    { }
                    else
                    {
                        ReturnValue = Brushes.Red;
                    }
                    break;
                case "MinVinTextBox":
                    // Example: Min 20, Nom 15, Max 24 fails 20 <= 15, so the Min box text turns
                    // red.
                    if ((Min <= Nom) && (Max >= Min))
                    { }
                    else
                    {
                        ReturnValue = Brushes.Red;
                    }
                    break;
                default:
                    // Unknown names keep Brushes.Black.
                    break;
            };

            return (ReturnValue);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("Cannot convert back");
        }
    }

}
