/*
 * Computes derived ratings (footprint area, DCR loss, DCR-area figure and, when traditional DCR
 * sensing is on, VDCRpp) on each library inductor in memory, then returns the filled list as a
 * queryable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;


namespace GalroNia
{
    /// <summary>
    /// Interaction logic for InductorLibraryWindow.xaml
    /// </summary>
    /// 

   
    public partial class InductorLibraryWindow : System.Windows.Window
    {

        public IQueryable<Inductor> GetExtraRatings( PrideDor prideDor )
        {
            // The query is copied into an indexable list so the loop can edit each item in place
            // and return those same objects.
            List<Inductor> InductorDataBaseList = AllLTDataBaseInductors( prideDor).ToList();
            for (int i = 0; i < InductorDataBaseList.Count(); i++)
            {               
                // Rounded to one decimal, e.g. Length 5 and Width 4 give 20.0.
                InductorDataBaseList[i].FootprintArea = Math.Round(Convert.ToDouble(InductorDataBaseList[i].Length * InductorDataBaseList[i].Width),1);
                InductorDataBaseList[i].Loss = Math.Round(CalcDCRLoss(Convert.ToDouble(InductorDataBaseList[i].DCR), Convert.ToDouble(InductorDataBaseList[i].Inductance)),3);
                // Reads the FootprintArea rounded just above, so that line must run first; DCR 2
                // with area 20.0 gives 40.0.
                InductorDataBaseList[i].DCRAreaFOM = Math.Round(Convert.ToDouble(InductorDataBaseList[i].DCR * InductorDataBaseList[i].FootprintArea),1);
                // When this is false, VDCRpp is left as loaded; otherwise the sense value is
                // divided by m before rounding.
                if (isTraditionalDCRSensing == true)
                    InductorDataBaseList[i].VDCRpp = Math.Round((CalcInductorVsensepp(Convert.ToDouble(InductorDataBaseList[i].DCR), Convert.ToDouble(InductorDataBaseList[i].Inductance))) / m, 1);
            }
            return InductorDataBaseList.AsQueryable<Inductor>();
        }

    }

}
