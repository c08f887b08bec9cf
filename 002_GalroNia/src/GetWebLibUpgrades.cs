/*
 * Reads a text listing into a four-column DataTable and keeps a version token from its header
 * line. The constructor does all the work: it defines the Name, Size, Date and CRC32 columns,
 * takes WebVersion from the first line, then turns each later tab-separated line into one row in
 * file order.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using System.Resources;

using System.IO;
using System.Data.SqlServerCe;
using System.Data;
using Microsoft.Win32;

using System.Windows.Threading;


namespace GalroNia
{
    class GetWebLibUpgrades
    {
        public System.Data.DataTable dtWebLib = new System.Data.DataTable();
        public string WebVersion;



        public GetWebLibUpgrades(string strCompletePath)
        {

            
            dtWebLib.Columns.Add(new DataColumn("Name", typeof(string)));
            dtWebLib.Columns.Add(new DataColumn("Size", typeof(long)));
            dtWebLib.Columns.Add(new DataColumn("Date", typeof(DateTime)));
            dtWebLib.Columns.Add(new DataColumn("CRC32", typeof(string)));



            using (var reader = new StreamReader(strCompletePath))
            {

            //Get first line and throwaway year comment
            //64_ver 15.7.0.9     28th Sept 2014
            string s = reader.ReadLine();

            string[] Vinfo;
            Vinfo = s.Split(' ');

            // Index 1 is the text after the first space; a header with no space throws
            // IndexOutOfRangeException, and an empty file leaves s null so Split throws first.
            WebVersion = Vinfo[1];

            //Get remainder of lines.
            //10A1B_R_53_Rg10.fll	135520	21-08-2014	1410EEF4
            while ((s = reader.ReadLine()) != null)
            {
                // Fields are read by position, so a line with fewer than four tab-separated fields
                // throws when a missing index is read.
                string[] Finfo = s.Split('\t');

                DataRow drUser = dtWebLib.NewRow();
                drUser[0] = Finfo[0];
                // Convert.ToInt32 throws on a non-numeric size or one beyond Int32 range.
                drUser[1] = Convert.ToInt32(Finfo[1]);

                //This was throwing up errors for Chinese and Russian Locales. Resolved with below. Dates were originally saved as '21-08-2014'
                IFormatProvider provider = new System.Globalization.CultureInfo("en-US", true);
                //http://support.microsoft.com/kb/929093
                //http://msdn.microsoft.com/en-us/library/system.globalization.cultureinfo.invariantculture(v=vs.110).aspx
                try
                {
                    string dateTimeStr = Finfo[2];
                    DateTime parsedDate = DateTime.Parse(dateTimeStr, System.Globalization.CultureInfo.InvariantCulture);
                    drUser[2] = parsedDate;
                }
                catch (Exception ex)
                {
                    // A date that fails to parse only shows a message; the Date cell stays empty
                    // and the row is still added.
                    System.Windows.MessageBox.Show("GalroNia Web Library Upgrades DateTime to Parse : " + Finfo[2] + " " + ex.ToString());
                }

                drUser[3] = Finfo[3];

                dtWebLib.Rows.Add(drUser);

            }
            reader.Dispose();

            }

  

        }






    }




}
