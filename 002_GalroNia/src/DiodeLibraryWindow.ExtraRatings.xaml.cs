/*
 * Loads the diodes returned for one of two databases, sets each one's footprint area to length
 * times width and its loss from its forward voltage through CalcNonSynchronousDiodeLoss, then
 * returns the list as a queryable. The two methods differ only in their source and entity type.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Documents;

namespace GalroNia
{
    /// <summary>
    /// Interaction logic for DiodeLibraryWindow.xaml
    /// </summary>
    public partial class DiodeLibraryWindow : Window
    {
        #region recalc DiodeRatings
        public IQueryable<Diode> GetExtraRatings(PrideDor prideDor)
        {

            // ToList runs the query once, so the computed values land on these objects, and later
            // queries on the result run over the list in memory.
            List<Diode> listOfDiodes = AllLTDataBaseDiodes(prideDor).ToList();
            for (int i = 0; i < listOfDiodes.Count(); i++)
            {
                Diode d = listOfDiodes[i];
                // For example, length 5 and width 4 give an area of 20.
                d.FootprintArea = listOfDiodes[i].Length * listOfDiodes[i].Width;
                // The loss is rounded to three decimals, so 0.12345 becomes 0.123.
                listOfDiodes[i].Loss = Math.Round(CalcNonSynchronousDiodeLoss(Convert.ToDouble(listOfDiodes[i].VF)), 3);
            }
            return listOfDiodes.AsQueryable();                        
        }
        #endregion

        public IQueryable<CustDiode> GetUserExtraRatings(LTCustDataBaseEntities lTCustDataBaseEntities)
        {
            // This is the same pass as above, applied to the user database's diodes.
            List<CustDiode> listOfDiodes = AllLTCustDataBaseDiodes(lTCustDataBaseEntities).ToList();
            for (int i = 0; i < listOfDiodes.Count(); i++)
            {
                CustDiode d = listOfDiodes[i];
                d.FootprintArea = listOfDiodes[i].Length * listOfDiodes[i].Width;
                listOfDiodes[i].Loss = Math.Round(CalcNonSynchronousDiodeLoss(Convert.ToDouble(listOfDiodes[i].VF)), 3);
            }
            return listOfDiodes.AsQueryable();
        }
    }
}
