namespace GalroNia
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Runtime.InteropServices;
    using System.Linq.Expressions;
    using System.Data.Objects;
    using System.Data.SqlClient;

    /// <summary>
    /// Besides the culture-aware number check, this holds a part query by name and a COM release
    /// helper.
    /// </summary>
    internal class OpenUpdateWorkbook
    {
        /// <summary>
        /// CheckIfNumAndReturnManyConsiderCulture - is a function that checks if Expression is a number and return a tuple.
        /// </summary>
        /// <param name="Expression">Expression is a string and this is the value to be checked.</param>
        /// <param name="cultureInfo">cultureInfo is the culture Information string and is the string to be checked</param>
        /// <returns>A tuple comprising two items. The first item is a boolean variable that determines if Expression is a number and the second item is a double
        /// that returns the double equivalent of Expression if Expression is indeed a number.</returns>
        ///
        public Tuple<bool, double> CheckIfNumAndReturnManyConsiderCulture(Object Expression, string cultureInfo)
        {

#region CheckIfNumAndReturnManyConsiderCulture
            bool parseSuccess;           
            double value;



           
            
                //--Check First if it can really be changed to Double nature as it is
               parseSuccess = double.TryParse(Convert.ToString(Expression), System.Globalization.NumberStyles.Any & ~System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.GetCultureInfo(cultureInfo), out value);


            //--If all goes well, then that is the return value sent back in the return tuple pair
                if(parseSuccess == false)
                {

                    //--given expression is a string-empty, return a 0 as value with a true in the parseSuccess
                    if(Convert.ToString(Expression) == "")
                    {
                        // An empty entry counts as valid and zero, so a blank field passes
                        // validation.
                        value = 0;
                        parseSuccess = true;;
                    }
                    //--given expression contains 'open'. return a really big value
                    else if(Convert.ToString(Expression).IndexOf("OPEN", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        const double megaOhm = 1000000.0;
                        value = 10 * megaOhm;
                        parseSuccess = true;

                        
                    }
                        else if(cultureInfo != "en-US")
                        {

                            string commaChar = ",";
                            string periodChar = ".";
                            string singleQuoteChar = "'";

                            // "1,5" and "1'5" both become "1.5" before the invariant parse.
                            string expressionInAPeriod = Convert.ToString(Expression).Replace(commaChar, periodChar).Replace(singleQuoteChar, periodChar);
                            double quadrupleTesting;
                            Double.TryParse(expressionInAPeriod, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out quadrupleTesting);
                            // A fallback that parses to exactly 0, or fails, leaves parseSuccess
                            // false, so "0,0" is rejected in this branch.
                            if(quadrupleTesting != 0)
                            {
                                value = quadrupleTesting;
                                parseSuccess = true;   
                            }

                        }
                    

                }

                return Tuple.Create(parseSuccess, value);
   #endregion
        }

        /// <summary>
        /// The query is deferred; it runs against the database only when enumerated, and while
        /// prideDor is still usable.
        /// </summary>
        private System.Linq.IQueryable<PartList> GetPartList(PrideDor prideDor, string PartName)
        {
            IQueryable<PartList> dummy;
            dummy = (from Part in prideDor.PartLists
                     where Part.PartName == PartName
                  select Part);
            return dummy;

        }





        /// <summary>
        /// Releases one reference to a runtime-callable wrapper when obj is a COM object, then
        /// clears the caller's variable in both cases.
        /// </summary>
        private void releaseObject(ref object obj)
        {
            if (obj != null && Marshal.IsComObject(obj))
            {
                // release the COM object for garbage collection and delete the object for now.
                Marshal.ReleaseComObject(obj);
       
            }

            obj = null;

        }







    }

}
