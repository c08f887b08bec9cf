using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace GalroNia
{
    public partial class CapacitorLibraryWindow : System.Windows.Window
    {
        // Sort keys of GetFinalList, built once: ESR first, then the smallest footprint (length,
        // then width).
        private static Func<Capacitor, double?> esrOrder;
        private static Func<Capacitor, double?> lengthOrder;
        private static Func<Capacitor, double?> widthOrder;

        private static double? PartEsr(Capacitor part) { return part.ESR; }
        private static double? PartLength(Capacitor part) { return part.Length; }
        private static double? PartWidth(Capacitor part) { return part.Width; }

        /// <summary>
        /// The user parts in the order of GetFinalList.
        /// </summary>
        private List<CustCapacitor> GetCustFinalList(List<CustCapacitor> incomingList)
        {
            return incomingList.OrderBy(part => part.ESR).ThenBy(part => part.Length).ThenBy(part => part.Width).ToList();
        }

        /// <summary>
        /// Vendor parts whose capacitance is within +/- Ctol of the rail's value and whose voltage
        /// rating lies in the window set by GetApplicationParameters.
        /// </summary>
        public IQueryable<Capacitor> AllSuggestedMelveToCapacitors(PrideDor prideDor)
        {
            GetApplicationParameters();
            return AllMelveToCapacitors(prideDor).Where(part => part.Capacitance >= Capacitance_Sch * (1 - Ctol)
                && part.Capacitance <= Capacitance_Sch * (1 + Ctol)
                && part.VoltageRating >= VcapMin && part.VoltageRating <= VcapMax);
        }

        /// <summary>
        /// Loads the whole user table into memory and filters it there, like AllMelveToCapacitors.
        /// </summary>
        public IQueryable<CustCapacitor> AllSolteZoCapacitors(SolteZoEntities solteZoEntities)
        {
            List<CustCapacitor> allParts = solteZoEntities.CustCapacitors.ToList();
            return allParts.AsQueryable().Where(part => part.Capacitance >= 0
                && ((showAECQOnly == true && part.AECQQualified == true) || showAECQOnly == false));
        }

        /// <summary>
        /// User parts chosen by the same rule as AllSuggestedMelveToCapacitors.
        /// </summary>
        public IQueryable<CustCapacitor> AllSuggestedSolteZoCapacitors(SolteZoEntities solteZoEntities)
        {
            GetApplicationParameters();
            return AllSolteZoCapacitors(solteZoEntities).Where(part => part.Capacitance >= Capacitance_Sch * (1 - Ctol)
                && part.Capacitance <= Capacitance_Sch * (1 + Ctol)
                && part.VoltageRating >= VcapMin && part.VoltageRating <= VcapMax);
        }

        /// <summary>
        /// All vendor parts narrowed by every filled header search box.
        /// </summary>
        public IQueryable<Capacitor> FindPart(PrideDor prideDor)
        {
            GetSearchEntries();
            return ApplySearchEntries(AllMelveToCapacitors(prideDor));
        }

        /// <summary>
        /// The suggested vendor parts narrowed by every filled header search box. The suggested
        /// voltage window is taken first; a filled voltage box then sets its own window.
        /// </summary>
        public IQueryable<Capacitor> FindSuggestedPart(PrideDor prideDor)
        {
            List<Capacitor> suggested = AllSuggestedMelveToCapacitors(prideDor).ToList();
            GetSearchEntries();
            return ApplySearchEntries(suggested.AsQueryable());
        }

        /// <summary>
        /// All user parts narrowed by every filled header search box.
        /// </summary>
        public IQueryable<CustCapacitor> FindUserPart(SolteZoEntities solteZoEntities)
        {
            GetSearchEntries();
            return ApplySearchEntries(AllSolteZoCapacitors(solteZoEntities));
        }

        /// <summary>
        /// The suggested user parts narrowed by every filled header search box.
        /// </summary>
        public IQueryable<CustCapacitor> FindSuggestedUserPart(SolteZoEntities solteZoEntities)
        {
            List<CustCapacitor> suggested = AllSuggestedSolteZoCapacitors(solteZoEntities).ToList();
            GetSearchEntries();
            return ApplySearchEntries(suggested.AsQueryable());
        }

        /// <summary>
        /// Text boxes match case-insensitive substrings. Capacitance matches within +/- Ctol of the
        /// entry, the voltage rating within the window GetSearchEntries set; the derated
        /// capacitances and the ripple current are lower limits, the rest upper limits, as the
        /// tooltips say.
        /// </summary>
        private IQueryable<Capacitor> ApplySearchEntries(IQueryable<Capacitor> parts)
        {
            return from Part in parts
                   where (Convert.ToString(Part.Vendor).IndexOf(tbVendorSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbVendorEmpty)
                   && (Convert.ToString(Part.PartName).IndexOf(tbPartNameSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbPartNameEmpty)
                   && ((Part.Capacitance >= Capacitance * (1 - Ctol) && Part.Capacitance <= Capacitance * (1 + Ctol)) || tbCapacitanceEmpty)
                   && (Part.CapacitanceAtHalfRatedVoltage >= CapacitanceAtHalfRatedVoltage || tbCapacitanceAtHalfRatedVoltageEmpty)
                   && (Part.CapacitanceAtFullRatedVoltage >= CapacitanceAtFullRatedVoltage || tbCapacitanceAtFullRatedVoltageEmpty)
                   && (Part.ESR <= ESR || tbESREmpty)
                   && (Part.ESL <= ESL || tbESLEmpty)
                   && (Part.RippleCurrentRating >= RippleCurrentRating || tbRippleCurrentRatingEmpty)
                   && ((Part.VoltageRating >= VcapMin && Part.VoltageRating <= VcapMax) || tbVoltageRatingEmpty)
                   && (Convert.ToString(Part.Type).IndexOf(tbTypeSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbTypeSearchEmpty)
                   && (Convert.ToString(Part.CaseSize).IndexOf(tbCaseSizeSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbCaseSizeSearchEmpty)
                   && (Part.Length <= Length || tbLengthEmpty)
                   && (Part.Width <= Width || tbWidthEmpty)
                   && (Part.Height <= Height || tbHeightEmpty)
                   && (Part.Diameter <= Diameter || tbDiameterEmpty)
                   && (Convert.ToString(Part.AECQQualified).IndexOf(tbAECQQualifiedSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbAECQQualifiedEmpty)
                   select Part;
        }

        /// <summary>
        /// The same filters for the user parts.
        /// </summary>
        private IQueryable<CustCapacitor> ApplySearchEntries(IQueryable<CustCapacitor> parts)
        {
            return from Part in parts
                   where (Convert.ToString(Part.Vendor).IndexOf(tbVendorSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbVendorEmpty)
                   && (Convert.ToString(Part.PartName).IndexOf(tbPartNameSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbPartNameEmpty)
                   && ((Part.Capacitance >= Capacitance * (1 - Ctol) && Part.Capacitance <= Capacitance * (1 + Ctol)) || tbCapacitanceEmpty)
                   && (Part.CapacitanceAtHalfRatedVoltage >= CapacitanceAtHalfRatedVoltage || tbCapacitanceAtHalfRatedVoltageEmpty)
                   && (Part.CapacitanceAtFullRatedVoltage >= CapacitanceAtFullRatedVoltage || tbCapacitanceAtFullRatedVoltageEmpty)
                   && (Part.ESR <= ESR || tbESREmpty)
                   && (Part.ESL <= ESL || tbESLEmpty)
                   && (Part.RippleCurrentRating >= RippleCurrentRating || tbRippleCurrentRatingEmpty)
                   && ((Part.VoltageRating >= VcapMin && Part.VoltageRating <= VcapMax) || tbVoltageRatingEmpty)
                   && (Convert.ToString(Part.Type).IndexOf(tbTypeSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbTypeSearchEmpty)
                   && (Convert.ToString(Part.CaseSize).IndexOf(tbCaseSizeSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbCaseSizeSearchEmpty)
                   && (Part.Length <= Length || tbLengthEmpty)
                   && (Part.Width <= Width || tbWidthEmpty)
                   && (Part.Height <= Height || tbHeightEmpty)
                   && (Part.Diameter <= Diameter || tbDiameterEmpty)
                   && (Convert.ToString(Part.AECQQualified).IndexOf(tbAECQQualifiedSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbAECQQualifiedEmpty)
                   select Part;
        }
    }
}
