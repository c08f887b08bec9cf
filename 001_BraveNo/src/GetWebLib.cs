/*
 * Loads a text listing into a DataTable with Name, Size, Date and CRC32 columns. The constructor
 * reads a version token from the first line, then turns each later tab-separated line into one
 * row.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Windows;
/// <summary>
/// Summary description for GetWebLib
/// </summary>
namespace BraveNo
{
    class GetWebLib
    {
        public DataTable dtWebLib = new DataTable();
        public string WebVersion;

        public GetWebLib(string strCompletePath)
        {
            this.dtWebLib.Columns.Add(new System.Data.DataColumn("Name", typeof(string)));
            this.dtWebLib.Columns.Add(new System.Data.DataColumn("Size", typeof(Int64)));
            this.dtWebLib.Columns.Add(new System.Data.DataColumn("Date", typeof(DateTime)));
            this.dtWebLib.Columns.Add(new System.Data.DataColumn("CRC32", typeof(string)));

            using (StreamReader sr = new StreamReader(strCompletePath))
            {
                //Read each page
                String line = sr.ReadLine();
                String[] splitline;
                String[] split;

                //VERSION 2.0
                splitline = (line.Split(' '));
                // The version is the second space-separated token of the first line, so a first
                // line without a space throws here.
                WebVersion = splitline[1];

                while ((line = sr.ReadLine()) != null)
                {
                    // Each line needs at least four tab-separated fields, or the indexing below
                    // throws.
                    split = (line.Split('\t'));

                    DataRow newrow = this.dtWebLib.NewRow();
                    newrow[0] = split[0];
                    // The Size column is Int64, but the value is parsed as Int32, so a size
                    // outside Int32 range throws.
                    newrow[1] = Convert.ToInt32(split[1]);
                    string strDate = split[2];

                    //2015-May-06 12:05:49
                    IFormatProvider culture = new CultureInfo("en-US", true);

                    try
                    {
                        DateTime newDateFormat = DateTime.Parse(strDate, CultureInfo.InvariantCulture);
                        // The parsed time is treated as local and shifted to UTC before storing.
                        DateTime dateUTC = newDateFormat.ToUniversalTime();
                        newrow[2] = dateUTC;
                    }
                    catch (Exception ex)
                    {
                        // After this message, the row is still added, with Date left as DBNull.
                        MessageBox.Show("Updater Web Library DateTime to Parse : " + strDate + " " + ex.ToString());
                    }

                    newrow[3] = split[3];

                    dtWebLib.Rows.Add(newrow);
                }
                sr.Dispose();
            }
        }
    }
}
