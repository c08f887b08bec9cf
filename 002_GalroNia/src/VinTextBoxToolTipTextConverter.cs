/*
 * Builds the tooltip for one of the three voltage boxes from the Max, Nom and Min strings and the
 * box name in values[3]. It runs the same ordering checks as the colour and font-weight
 * converters. The tooltip names the field while the box's value fits, and describes the conflict
 * once it does not. Unknown box names get an empty string, and ConvertBack is not supported.
 */
using System;
using System.Windows.Data;

namespace GalroNia
{
    [ValueConversionAttribute(typeof(double), typeof(String))]
    public class VinTextBoxToolTipTextConverter : IMultiValueConverter
    {
        //-----------------------------------------------------
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            String ReturnValue = "";

            Double Max;
            // Failed parses, including blank text, compare as 0, so an empty Nom with Min 3 shows
            // the Nom conflict message.
            Boolean res_Max = Double.TryParse((string)values[0], out Max);

            Double Nom;
            Boolean res_Nom = Double.TryParse((string)values[1], out Nom);

            Double Min;
            Boolean res_Min = Double.TryParse((string)values[2], out Min);

            String nameString = (string)values[3];

            switch (nameString)
            {
                case "MaxVinTextBox":
                    // Example: Max 12 with Nom 15 selects the "Max. Vin entered is less than Nom.
                    // or Min. values" text.
                    if ((Max >= Nom) && (Min <= Max))
                    { ReturnValue ="Maximum Input Voltage"; }
                    else
                    {
                        ReturnValue = "Max. Vin entered is less than Nom. or Min. values";
                    }
                    break;
                case "NomVinTextBox":
                    if ((Nom <= Max) && (Min <= Nom))
                    { ReturnValue = "Nominal Input Voltage"; }
                    else
                    {
                        ReturnValue = "Nom. Vin entered is greater than Max. or less than Min. values";
                    }
                    break;
                case "MinVinTextBox":
                    if ((Min <= Nom) && (Max >= Min))
                    { ReturnValue = "Minimum Input Voltage"; }
                    else
                    {
                        ReturnValue = "Min. Vin entered is greater than Nom. or Max. values";
                    }
                    break;
                default:
                    // Unmatched names return the initial empty string.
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
