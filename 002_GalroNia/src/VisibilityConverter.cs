/*
 * Three converters gate a UI element on a numeric availability code and the ReleaseType setting,
 * which is read from Settings.Default on each Convert call. Only the exact codes 0, 1 and 2 are
 * tested. Any other code, or a release type other than "Customer", "FAE" or "Factory", keeps the
 * initial Collapsed or false. Converter2 shows an element only for code 1 under FAE or Factory,
 * Converter3 only for code 2 under any of the three release types, and the IsEnabled converter
 * enables code 2 everywhere and code 1 under FAE or Factory.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace GalroNia
{
    [ValueConversionAttribute(typeof(double), typeof(System.Windows.Visibility))]
    public class DesignToolAvailableToVisibilityConverter2 : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The cast needs a boxed double, so an int or a string throws InvalidCastException.
            // The comparisons below are exact, so 1.0000001 matches no branch.
            double DesignToolAvailable = (double)value;                        

            //using the setting of the release type the design tool will it be possible to use a given regulator

                string ReleaseType = GalroNia.Properties.Settings.Default.ReleaseType;
                // This starting value is what every unmatched path returns.
                System.Windows.Visibility visibilty = Visibility.Collapsed;

                // Release type names match by exact, case-sensitive text; an empty or unknown
                // setting falls to default.
                switch (ReleaseType)
                {
                    // Under Customer all three codes collapse, so this converter shows nothing for
                    // that release type.
                    case "Customer":
                        if (DesignToolAvailable == 0)
                        {
                            visibilty = Visibility.Collapsed; //for the Customer disable all non released
                        }
                        else if (DesignToolAvailable == 1)
                        {
                            visibilty = Visibility.Collapsed;
                        }
                        else if (DesignToolAvailable == 2)
                        {
                            visibilty = Visibility.Collapsed;
                        }
                        break;
                    // Under FAE only code 1 is Visible.
                    case "FAE":
                        if (DesignToolAvailable == 0)
                        {
                            visibilty = Visibility.Collapsed;
                        }
                        else if (DesignToolAvailable == 1)
                        {
                            visibilty = Visibility.Visible; ;
                        }
                        else if (DesignToolAvailable == 2)
                        {
                            visibilty = Visibility.Collapsed;
                        }
                        break;
                    // Factory gives the same result as FAE in this converter.
                    case "Factory":
                        if (DesignToolAvailable == 0)
                        {
                            visibilty = Visibility.Collapsed;
                        }
                        else if (DesignToolAvailable == 1)
                        {
                            visibilty = Visibility.Visible; ;
                        }
                        else if (DesignToolAvailable == 2)
                        {
                            visibilty = Visibility.Collapsed;
                        }
                        break;
                    default:
                        // An unknown release type collapses every code.
                        visibilty = Visibility.Collapsed;
                        break;
                };
            
            return (visibilty);
        }

        /// <summary>
        /// The conversion is one-way, and writing back throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    [ValueConversionAttribute(typeof(double), typeof(System.Windows.Visibility))]
    public class DesignToolAvailableToVisibilityConverter3 : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The shape matches Converter2, but here code 2 is the only Visible case.
            double DesignToolAvailable = (double)value;
            //using the setting of the release type the design tool will it be possible to use a given regulator

            string ReleaseType = GalroNia.Properties.Settings.Default.ReleaseType;
            System.Windows.Visibility visibilty = Visibility.Collapsed;

            // All three release types give the same table, so ReleaseType matters only by being
            // one of the known names. Example: Customer with code 2 gives Visible, and with code 1
            // gives Collapsed.
            switch (ReleaseType)
            {
                case "Customer":
                    if (DesignToolAvailable == 0)
                    {
                        visibilty = Visibility.Collapsed; //for the Customer disable all non released
                    }
                    else if (DesignToolAvailable == 1)
                    {
                        visibilty = Visibility.Collapsed;
                    }
                    else if (DesignToolAvailable == 2)
                    {
                        visibilty = Visibility.Visible;
                    }
                    break;
                case "FAE":
                    if (DesignToolAvailable == 0)
                    {
                        visibilty = Visibility.Collapsed;
                    }
                    else if (DesignToolAvailable == 1)
                    {
                        visibilty = Visibility.Collapsed;
                    }
                    else if (DesignToolAvailable == 2)
                    {
                        visibilty = Visibility.Visible;
                    }
                    break;
                case "Factory":
                    if (DesignToolAvailable == 0)
                    {
                        visibilty = Visibility.Collapsed;
                    }
                    else if (DesignToolAvailable == 1)
                    {
                        visibilty = Visibility.Collapsed;
                    }
                    else if (DesignToolAvailable == 2)
                    {
                        visibilty = Visibility.Visible;
                    }
                    break;
                default:
                    // An unknown release type collapses even code 2.
                    visibilty = Visibility.Collapsed;
                    break;
            };

            return (visibilty);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }


    [ValueConversionAttribute(typeof(double), typeof(System.Boolean))]
    public class DesignToolAvailableToIsEnabledConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a boxed double; other boxed types throw on this cast.
            double DesignToolAvailable = (double)value;
            //using the setting of the release type the design tool will it be possible to use a given regulator

            string ReleaseType = GalroNia.Properties.Settings.Default.ReleaseType;
            // This false is the result for unmatched codes and unknown release types.
            Boolean visibilty = false;

            switch (ReleaseType)
            {
                // Customer enables only code 2.
                case "Customer":
                    if (DesignToolAvailable == 0)
                    {
                        visibilty = false; //for the Customer disable all non released
                    }
                    else if (DesignToolAvailable == 1)
                    {
                        visibilty = false;
                    }
                    else if (DesignToolAvailable == 2)
                    {
                        visibilty = true;
                    }
                    break;
                // FAE enables codes 1 and 2 and disables 0. For example, FAE with code 1 gives
                // true, while Converter3 still collapses an element with that code.
                case "FAE":
                    if (DesignToolAvailable == 0)
                    {
                        visibilty = false;
                    }
                    else if (DesignToolAvailable == 1)
                    {
                        visibilty = true; ;
                    }
                    else if (DesignToolAvailable == 2)
                    {
                        visibilty = true;
                    }
                    break;
                // Factory gives the same result as FAE.
                case "Factory":
                    if (DesignToolAvailable == 0)
                    {
                        visibilty = false;
                    }
                    else if (DesignToolAvailable == 1)
                    {
                        visibilty = true;
                    }
                    else if (DesignToolAvailable == 2)
                    {
                        visibilty = true;
                    }
                    break;
                default:
                    // An unknown release type disables every code.
                    visibilty = false;
                    break;
            };

            return (visibilty);
        }

        /// <summary>
        /// The conversion is one-way, and writing back throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
