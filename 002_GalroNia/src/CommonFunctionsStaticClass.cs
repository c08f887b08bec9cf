using System;
using System.Globalization;
using System.Linq;
using System.Windows;

namespace GalroNia
{
    /// <summary>
    /// Entry checks shared by the part library windows. Windows that hold their own copy of a
    /// method use that copy; the others reach these through `using static`.
    /// </summary>
    public static class CommonFunctionsStaticClass
    {
        /// <summary>
        /// Returns (parsed, value); empty text counts as a valid 0, and text containing OPEN counts
        /// as 10,000,000.
        /// </summary>
        public static Tuple<bool, double> CheckIfNumAndReturnManyConsiderCulture(object Expression, string cultureInfo)
        {
            bool b;
            double scrub;
            b = double.TryParse(Convert.ToString(Expression), NumberStyles.Any, CultureInfo.GetCultureInfo(cultureInfo), out scrub);
            if (!b)
            {
                if (Convert.ToString(Expression) == "")
                {
                    scrub = 0;
                    b = true;
                }
                else if (Convert.ToString(Expression).IndexOf("OPEN", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    scrub = 10 * 1000000.0;
                    b = true;
                }
                else if (cultureInfo != "en-US")
                {
                    string myNewString = Convert.ToString(Expression).Replace(",", ".").Replace("'", ".");
                    double myTemp;
                    double.TryParse(myNewString, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out myTemp);
                    if (myTemp != 0)
                    {
                        scrub = myTemp;
                        b = true;
                    }
                }
            }
            return new Tuple<bool, double>(b, scrub);
        }

        /// <summary>
        /// Parses as en-US after changing commas to dots; on failure the user is warned and the
        /// value is 0.
        /// </summary>
        public static Tuple<bool, double> CheckIfNumAndReturnMany(string Expression, string variableName, string cultureInfo)
        {
            decimal number;
            bool b = decimal.TryParse(Expression.Replace(",", "."), NumberStyles.Any, CultureInfo.GetCultureInfo("en-US"), out number);
            if (b == false)
            {
                MessageBox.Show("Invalid Number for " + variableName + " Entry", "Invalid Entry Found", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            return new Tuple<bool, double>(b, Convert.ToDouble(number));
        }

        /// <summary>
        /// Like CheckIfNumAndReturnMany, but a blank entry is valid and gives null (an optional
        /// column left empty).
        /// </summary>
        public static Tuple<bool, double?> CheckIfNumAndReturnManyNullable(string Expression, string variableName, string cultureInfo)
        {
            if (string.IsNullOrWhiteSpace(Expression))
            {
                return new Tuple<bool, double?>(true, null);
            }
            Tuple<bool, double> number = CheckIfNumAndReturnMany(Expression, variableName, cultureInfo);
            return new Tuple<bool, double?>(number.Item1, number.Item2);
        }

        /// <summary>
        /// Same parsing as CheckIfNumAndReturnMany without a message; anything unparsable gives 0.
        /// </summary>
        public static double ReturnDoubleFromString(string Expression)
        {
            decimal number;
            bool b = decimal.TryParse(Expression.Replace(",", "."), NumberStyles.Any, CultureInfo.GetCultureInfo("en-US"), out number);
            return b ? Convert.ToDouble(number) : 0;
        }

        /// <summary>
        /// A search box is empty when it is blank or still holds its "Search" placeholder.
        /// </summary>
        public static bool IsEmptyEntry(string entry)
        {
            return entry.IndexOf("Search", StringComparison.CurrentCultureIgnoreCase) != -1 || entry == "";
        }

        /// <summary>
        /// Checks a text entry for a new user part. Blank text and punctuation other than
        /// - @ # &amp; ( ) . , ; = + are rejected with a warning (a "Description" may hold any
        /// character). Returns (valid, entry).
        /// </summary>
        public static Tuple<bool, string> CheckStringEntry(string entryToCheck, string variableName)
        {
            var validInput = true;
            bool isNull = entryToCheck == null;
            bool isWhitespace = isNull || entryToCheck.All(Char.IsWhiteSpace);

            for (var i = 0; !isNull && i < entryToCheck.Length; i++)
            {
                string compareToChar = entryToCheck[i].ToString();
                if (variableName != "Description" && compareToChar.All(Char.IsPunctuation) && compareToChar != "-" && compareToChar != "@" && compareToChar != "#" && compareToChar != "&" && compareToChar != "(" && compareToChar != ")" && compareToChar != "." && compareToChar != "," && compareToChar != ";" && compareToChar != "=" && compareToChar != "+")
                {
                    MessageBox.Show("Please Enter Valid" + variableName + "\n" + variableName + " can't contain any of the following characters: \n \\ /  : * ? < > | ", "Invalid Entry Found : '" + compareToChar + "'", MessageBoxButton.OK, MessageBoxImage.Warning);
                    validInput = false;
                    break;
                }
                else if (variableName != "Description" && compareToChar.All(Char.IsSeparator) && compareToChar != " ")
                {
                    MessageBox.Show("Please Enter Valid" + variableName, "Invalid Entry Found : '" + compareToChar + "'", MessageBoxButton.OK, MessageBoxImage.Warning);
                    validInput = false;
                    break;
                }
                else if (variableName != "Description" && compareToChar.All(Char.IsSymbol) && compareToChar != "=" && compareToChar != "+" && compareToChar != "-")
                {
                    MessageBox.Show("Please Enter Valid" + variableName, "Invalid Entry Found : '" + compareToChar + "'", MessageBoxButton.OK, MessageBoxImage.Warning);
                    validInput = false;
                    break;
                }
            }

            if (isWhitespace)
            {
                MessageBox.Show("Please Enter" + variableName, "Empty Entry Found", MessageBoxButton.OK, MessageBoxImage.Warning);
                validInput = false;
            }

            return new Tuple<bool, string>(validInput, entryToCheck);
        }

        /// <summary>
        /// Reads a yes/no column of a new user part: "true"/"false" in any case. A blank entry is
        /// valid and gives null, stored as NULL. Anything else is rejected with a warning.
        /// </summary>
        public static Tuple<bool, bool?> CheckStringEntryForBool(string entryToCheck, string variableName)
        {
            if (string.IsNullOrWhiteSpace(entryToCheck))
            {
                return new Tuple<bool, bool?>(true, null);
            }
            bool value;
            if (bool.TryParse(entryToCheck.Trim(), out value))
            {
                return new Tuple<bool, bool?>(true, value);
            }
            MessageBox.Show("Please Enter True or False for " + variableName, "Invalid Entry Found", MessageBoxButton.OK, MessageBoxImage.Warning);
            return new Tuple<bool, bool?>(false, null);
        }
    }
}
