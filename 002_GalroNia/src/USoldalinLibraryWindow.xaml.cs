/*
 * Computes derived ratings for every inductor in the custom database and returns them as a query:
 * footprint area, DCR loss, a DCR-times-area figure and, with traditional DCR sensing, a sensed
 * ripple voltage.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Data.Entity;
using System.Windows.Forms.DataVisualization.Charting;
using System.Data.SqlServerCe;

namespace GalroNia
{
    /// <summary>
    /// Interaction logic for InductorLibraryWindow.xaml
    /// </summary>
    public partial class InductorLibraryWindow : Window
    {
        #region Queryable Actions (i.e., user extras ratings and ...)

        public IQueryable<CustInductor> GetUserExtraRatings(LTCustDataBaseEntities lTCustDataBaseEntities)
        {
            // ToList loads every row into memory so each object's computed fields can be set.
            var allLTCustDataBaseInductors = AllOblaLioDataBaseInductors(lTCustDataBaseEntities).ToList();

            for (int i = 0; i < allLTCustDataBaseInductors.Count; i++)
            {
                allLTCustDataBaseInductors[i].FootprintArea = Math.Round(Convert.ToDouble(allLTCustDataBaseInductors[i].Length * allLTCustDataBaseInductors[i].Width),1);
                allLTCustDataBaseInductors[i].Loss = Math.Round(CalcDCRLoss(Convert.ToDouble(allLTCustDataBaseInductors[i].DCR), Convert.ToDouble(allLTCustDataBaseInductors[i].Inductance)), 3);
                // Must run after the FootprintArea line because it reuses that rounded area; e.g.
                // Length 2.5 and Width 2.0 give 5.0, and DCR 3 gives 15.0.
                allLTCustDataBaseInductors[i].DCRAreaFOM = Math.Round(Convert.ToDouble(allLTCustDataBaseInductors[i].DCR * allLTCustDataBaseInductors[i].FootprintArea), 1);
                if (isTraditionalDCRSensing)
                    allLTCustDataBaseInductors[i].VDCRpp = Math.Round(CalcInductorVsensepp(Convert.ToDouble(allLTCustDataBaseInductors[i].DCR), Convert.ToDouble(allLTCustDataBaseInductors[i].Inductance)) / m, 1);
            }
       
            // This wraps the in-memory list, so later queries run in memory rather than against
            // the database.
            var UserExtraRatingsQry = allLTCustDataBaseInductors.AsQueryable();

            return UserExtraRatingsQry;
        }
        #endregion
    }
}
