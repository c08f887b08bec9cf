/*
 * Two WPF multi-value converters pick the background brush for one of three voltage text boxes by
 * checking that the entered maximum, nominal and minimum values stay in order. Each binding passes
 * four strings: the Max, Nom and Min texts, then the name of the box being coloured. A box whose
 * own value breaks a comparison in Min <= Nom <= Max gets Brushes.Red. Any other box, including a
 * name not in the switch, keeps the converter's default brush. The two classes differ only in that
 * default, and neither supports ConvertBack.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace GalroNia
{
    [ValueConversion(typeof(double), typeof(System.Windows.Media.Brush))]
    public class BackgroundColorConverter : IMultiValueConverter
    {
        //-----------------------------------------------------
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A new BrushConverter builds both brushes from fixed strings on each call, and the
            // as-cast yields SolidColorBrush instances.
            System.Windows.Media.BrushConverter bc = new System.Windows.Media.BrushConverter();
            System.Windows.Media.SolidColorBrush WtoGBrush = bc.ConvertFromString("#FFA0F4FF") as SolidColorBrush;
            System.Windows.Media.SolidColorBrush POTBrush = bc.ConvertFromString("#FFFFFFA3") as SolidColorBrush;

            // WtoGBrush is the result for every passing box and every unknown name; only the error
            // branches replace it.
            Brush ReturnValue = WtoGBrush;

            Double Max;
            // values[0] to values[2] must be strings or null, in Max, Nom, Min order, since a
            // non-string throws on the cast. A failed parse, including empty text or null, leaves
            // the number at 0, so a blank field is compared as 0.
            Boolean res_Max = Double.TryParse((string)values[0], out Max);

            Double Nom;
            Boolean res_Nom = Double.TryParse((string)values[1], out Nom);

            Double Min;
            Boolean res_Min = Double.TryParse((string)values[2], out Min);

            // values[3] chooses which box's rule applies and is matched by exact, case-sensitive
            // text.
            String nameString = (string)values[3];

            switch (nameString)
            {
                case "MaxVinTextBox":
                    // Example: Max "12", Nom "15", Min "5" fails 12 >= 15, so the Max box turns
                    // red.
                    if ((Max >= Nom) && (Min <= Max))
                    { }
                    else
                    {
                        ReturnValue = Brushes.Red;
                    }
                    break;
                case "NomVinTextBox":
                    // Nom must lie between Min and Max inclusive; with Max 12 and Nom 15 it fails
                    // and turns red.
                    if ((Nom <= Max) && (Min <= Nom))
                    { }
                    else
                    {
                        ReturnValue = Brushes.Red;
                    }
                    break;
                case "MinVinTextBox":
                    // Equal values pass, so Min 12, Nom 12, Max 12 keeps the default brush.
                    if ((Min <= Nom) && (Max >= Min))
                    { }
                    else
                    {
                        ReturnValue = Brushes.Red;
                    }
                    break;
                // Unknown names return the default brush unchanged.
                default:
                    break;
            };

            return (ReturnValue);
        }

        /// <summary>
        /// The conversion is one-way; a binding that pushes a brush back to its sources gets this
        /// exception.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("Cannot convert back");
        }
    }

    /// <summary>
    /// The checks are the same as in BackgroundColorConverter, but a passing box gets POTBrush
    /// instead of WtoGBrush; only the red error case is shared.
    /// </summary>
    [ValueConversionAttribute(typeof(double), typeof(System.Windows.Media.Brush))]
    public class BackgroundColorConverterForReadOnly : IMultiValueConverter
    {
        //-----------------------------------------------------
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            System.Windows.Media.BrushConverter bc = new System.Windows.Media.BrushConverter();
            System.Windows.Media.SolidColorBrush WtoGBrush = bc.ConvertFromString("#FFA0F4FF") as SolidColorBrush;
            System.Windows.Media.SolidColorBrush POTBrush = bc.ConvertFromString("#FFFFFFA3") as SolidColorBrush;

            // POTBrush is the default here, returned for passing boxes and unknown names.
            Brush ReturnValue = POTBrush;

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
                    if ((Min <= Nom) && (Max >= Min))
                    { }
                    else
                    {
                        ReturnValue = Brushes.Red;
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

}
