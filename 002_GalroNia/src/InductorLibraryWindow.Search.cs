using System;
using System.Linq;
using System.Windows;

namespace GalroNia
{
    public partial class InductorLibraryWindow : Window
    {
        /// <summary>
        /// All vendor parts narrowed by every filled header search box.
        /// </summary>
        public IQueryable<Inductor> FindPart(PrideDor prideDor)
        {
            // This refreshes the search values and the empty flags the filter reads. The query is
            // deferred, so those fields are read when the result is enumerated.
            GetSearchEntries();
            // The vendor list is already in memory here, so these conditions run as ordinary C#,
            // not as a database query.
            return ApplySearchEntries(AllLTDataBaseInductors(prideDor));
        }

        /// <summary>
        /// The suggested vendor parts narrowed by every filled header search box.
        /// </summary>
        public IQueryable<Inductor> FindSuggestedPart(PrideDor prideDor)
        {
            GetSearchEntries();
            // AllSuggestedLTDataBaseInductors also calls GetApplicationParameters, so that refresh
            // comes after this one.
            return ApplySearchEntries(AllSuggestedLTDataBaseInductors(prideDor));
        }

        /// <summary>
        /// All user parts narrowed by every filled header search box.
        /// </summary>
        public IQueryable<CustInductor> FindUserPart(LTCustDataBaseEntities lTCustDataBaseEntities)
        {
            GetSearchEntries();
            return ApplySearchEntries(AllOblaLioDataBaseInductors(lTCustDataBaseEntities));
        }

        /// <summary>
        /// The suggested user parts narrowed by every filled header search box.
        /// </summary>
        public IQueryable<CustInductor> FindSuggestedUserPart(LTCustDataBaseEntities lTCustDataBaseEntities)
        {
            GetSearchEntries();
            return ApplySearchEntries(AllSuggestedOblaLioDataBaseInductors(lTCustDataBaseEntities));
        }

        /// <summary>
        /// Text boxes match case-insensitive substrings. Inductance matches within +/- Ltol of the
        /// entry, DCR up to (1 + DCRTol) times it, Isat and the heating current from IsatTol and
        /// IheatTol times it; the other numbers are upper limits (the tooltips say the same).
        /// </summary>
        private IQueryable<Inductor> ApplySearchEntries(IQueryable<Inductor> parts)
        {
            // Each condition is ORed with its box's empty flag, so an empty box passes every part.
            // Example: Inductance 10 with Ltol 0.2 accepts 8 to 12, and DCR 5 with DCRTol 0.1
            // accepts up to 5.5. A part with no TempRiseCurrent fails that test whenever its box
            // is filled. The AECQ flag is matched against its text form, so typing true finds
            // True.
            return from Part in parts
                   where (Convert.ToString(Part.Vendor).IndexOf(tbVendorSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbVendorEmpty)
                   && (Convert.ToString(Part.PartName).IndexOf(tbPartNameSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbPartNameEmpty)
                   && ((Part.Inductance >= Inductance * (1.0 - Ltol) && Part.Inductance <= Inductance * (1.0 + Ltol)) || tbInductanceEmpty)
                   && (Part.LToleranceAbs <= LToleranceAbs || tbLToleranceAbsEmpty)
                   && (Part.DCR <= DCR * (1.0 + DCRTol) || tbDCREmpty)
                   && (Part.DCRToleranceAbs <= DCRToleranceAbs || tbDCRToleranceAbsEmpty)
                   && (Part.IsatCurrent >= IsatCurrent * IsatTol || tbIsatCurrentEmpty)
                   && (Part.IsatLDecPercent <= IsatLDecPercent || tbIsatLDecPercentEmpty)
                   && (Part.TempRiseCurrent >= TempRiseCurrent * IheatTol || tbTempRiseCurrentEmpty)
                   && (Part.TempRiseTemp <= TempRiseTemp || tbTempRiseTempEmpty)
                   && (Convert.ToString(Part.CoreType).IndexOf(tbCoreTypeSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbCoreTypeEmpty)
                   && (Part.Length <= Length || tbLengthEmpty)
                   && (Part.Width <= Width || tbWidthEmpty)
                   && (Part.Height <= Height || tbHeightEmpty)
                   && (Part.MaxOperatingVoltage <= MaxOperatingVoltage || tbMaxOperatingVoltageEmpty)
                   && (Part.MaxOperatingTemperature <= MaxOperatingTemperature || tbMaxOperatingTemperatureEmpty)
                   && (Convert.ToString(Part.AECQ200Qualified).IndexOf(tbAECQ200QualifiedSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbAECQ200QualifiedEmpty)
                   select Part;
        }

        /// <summary>
        /// The same filters for the user parts.
        /// </summary>
        private IQueryable<CustInductor> ApplySearchEntries(IQueryable<CustInductor> parts)
        {
            // This must stay identical to the Inductor overload so vendor and user parts filter
            // the same way. Change both together.
            return from Part in parts
                   where (Convert.ToString(Part.Vendor).IndexOf(tbVendorSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbVendorEmpty)
                   && (Convert.ToString(Part.PartName).IndexOf(tbPartNameSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbPartNameEmpty)
                   && ((Part.Inductance >= Inductance * (1.0 - Ltol) && Part.Inductance <= Inductance * (1.0 + Ltol)) || tbInductanceEmpty)
                   && (Part.LToleranceAbs <= LToleranceAbs || tbLToleranceAbsEmpty)
                   && (Part.DCR <= DCR * (1.0 + DCRTol) || tbDCREmpty)
                   && (Part.DCRToleranceAbs <= DCRToleranceAbs || tbDCRToleranceAbsEmpty)
                   && (Part.IsatCurrent >= IsatCurrent * IsatTol || tbIsatCurrentEmpty)
                   && (Part.IsatLDecPercent <= IsatLDecPercent || tbIsatLDecPercentEmpty)
                   && (Part.TempRiseCurrent >= TempRiseCurrent * IheatTol || tbTempRiseCurrentEmpty)
                   && (Part.TempRiseTemp <= TempRiseTemp || tbTempRiseTempEmpty)
                   && (Convert.ToString(Part.CoreType).IndexOf(tbCoreTypeSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbCoreTypeEmpty)
                   && (Part.Length <= Length || tbLengthEmpty)
                   && (Part.Width <= Width || tbWidthEmpty)
                   && (Part.Height <= Height || tbHeightEmpty)
                   && (Part.MaxOperatingVoltage <= MaxOperatingVoltage || tbMaxOperatingVoltageEmpty)
                   && (Part.MaxOperatingTemperature <= MaxOperatingTemperature || tbMaxOperatingTemperatureEmpty)
                   && (Convert.ToString(Part.AECQ200Qualified).IndexOf(tbAECQ200QualifiedSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbAECQ200QualifiedEmpty)
                   select Part;
        }
    }
}
