/*
 * Reads a text file into a DataTable with Name, Size, Date and CRC32 columns. The second
 * space-separated word of the first line is kept as WebVersion. Each later line is split on tabs
 * into one row. The reader is opened in the constructor and closed once the table is filled.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;

namespace GalroNia
{
	class GetWebLib
	{
        public string WebVersion;

		/// <summary>
		/// Filled only by the constructor: one row for each line after the first, in file order.
		/// </summary>
		public DataTable dtWebLib = new DataTable();

        public GetWebLib(string strCompletePath)
		{
			dtWebLib.Columns.Add(new DataColumn("Name", typeof(string)));
			dtWebLib.Columns.Add(new DataColumn("Size", typeof(long)));
			dtWebLib.Columns.Add(new DataColumn("Date", typeof(DateTime)));
            dtWebLib.Columns.Add(new DataColumn("CRC32", typeof(string)));

			using (StreamReader sr = new StreamReader(strCompletePath))  //read the inductor-weblib.text file
			{
                // Web version is first line in text file
                string strLine = sr.ReadLine();

				string[] strArray = strLine.Split(' ');
				
                // Index 1 is the text between the first and second space, so a first line of "ver
                // 12" gives "12". A first line with no space throws here.
                WebVersion = strArray[1];

                while ((strLine = sr.ReadLine()) != null) // Read files SQlite Size and CRC32 from the GalroNia-weblib.txt
                {
                    // Fields 0 to 3 fill the four columns in order, and any extra tab-separated
                    // fields are ignored.
                    string[] strArraySize = strLine.Split('\t');

                    DataRow row = dtWebLib.NewRow();

                    row[0] = strArraySize[0];
                    row[1] = Convert.ToInt32(strArraySize[1]);

                    try
                    {
                        IFormatProvider iFP = new CultureInfo("en-US", true);
                        var strResult = strArraySize[2];
                        // Parsing uses the invariant culture, so the file's dates must be in that
                        // format whatever the machine's locale. If parsing fails, a message box
                        // shows the bad text and the row is still added with its Date left empty.
                        DateTime DTresult = DateTime.Parse(strResult, System.Globalization.CultureInfo.InvariantCulture);
                        row[2] = DTresult;
                    }
                    catch (Exception exc)
                    {
                        System.Windows.MessageBox.Show("GalroNia Web Library DateTime to Parse : " + strArraySize[2] + " " + exc.ToString()); ;
                    }
                    row[3] = strArraySize[3];

                    dtWebLib.Rows.Add(row);

                }
                sr.Dispose();
			}
		}
	}
}
