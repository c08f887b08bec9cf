/*
 * Picks the font weight for one of the three voltage boxes from the same four strings the colour
 * converters use: the Max, Nom and Min texts plus the box name. A box whose value breaks one of
 * the two comparisons involving its own value in Min <= Nom <= Max is drawn bold. All others,
 * including unknown names, stay normal. ConvertBack is not supported.
 */
using System;
using System.Windows.Data;

namespace GalroNia
{
    [ValueConversionAttribute(typeof(double), typeof(System.Windows.FontWeight))]
    public class FontWeightConverter : IMultiValueConverter
    {
        //-----------------------------------------------------
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            System.Windows.FontWeight ReturnValue = System.Windows.FontWeights.Normal;

            Double Max;
            // Unparsed or empty text leaves the number at 0. With Max "10", Nom "" and Min "3",
            // the Nom box fails 3 <= 0 and turns bold.
            Boolean res_Max = Double.TryParse((string)values[0], out Max);

            Double Nom;
            Boolean res_Nom = Double.TryParse((string)values[1], out Nom);

            Double Min;
            Boolean res_Min = Double.TryParse((string)values[2], out Min);

            String nameString = (string)values[3];

            // The box name is matched by exact, case-sensitive text; an unmatched name keeps
            // Normal.
            switch (nameString)
            {
                case "MaxVinTextBox":
                    if ((Max >= Nom) && (Min <= Max))
                    { }
                    else
                    {
                        ReturnValue = System.Windows.FontWeights.Bold;
                    }
                    break;
                case "NomVinTextBox":
                    if ((Nom <= Max) && (Min <= Nom))
                    { }
                    else
                    {
                        ReturnValue = System.Windows.FontWeights.Bold;
                    }
                    break;
                case "MinVinTextBox":
                    // Equal values pass, so Min and Nom both "5" keep the Min box normal.
                    if ((Min <= Nom) && (Max >= Min))
                    { }
                    else
                    {
                        ReturnValue = System.Windows.FontWeights.Bold;
                    }
                    break;
                default:
                    break;
            };


            return (ReturnValue);
        }

        /// <summary>
        /// The conversion is one-way and throws if a binding writes back.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("Cannot convert back");
        }
    }    
}
