using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using static GalroNia.CommonFunctionsStaticClass;

namespace GalroNia
{
    public partial class DiodeLibraryWindow : Window
    {
        /// <summary>
        /// All vendor parts narrowed by every filled header search box.
        /// </summary>
        public IQueryable<Diode> FindPart(PrideDor prideDor)
        {
            GetSearchEntries();
            return ApplySearchEntries(AllLTDataBaseDiodes(prideDor));
        }

        /// <summary>
        /// The suggested vendor parts (rated for the rail, with loss) narrowed by the search boxes.
        /// </summary>
        public IQueryable<Diode> FindSuggestedPart(PrideDor prideDor)
        {
            GetSearchEntries();
            return ApplySearchEntries(AllSuggestedLTDataBaseDiodes(prideDor));
        }

        /// <summary>
        /// All user parts narrowed by every filled header search box.
        /// </summary>
        public IQueryable<CustDiode> FindUserPart(LTCustDataBaseEntities lTCustDataBaseEntities)
        {
            GetSearchEntries();
            return ApplySearchEntries(AllLTCustDataBaseDiodes(lTCustDataBaseEntities));
        }

        /// <summary>
        /// The suggested user parts narrowed by every filled header search box.
        /// </summary>
        public IQueryable<CustDiode> FindSuggestedUserPart(LTCustDataBaseEntities lTCustDataBaseEntities)
        {
            GetSearchEntries();
            return ApplySearchEntries(AllSuggestedLTCustDataBaseDiodes(lTCustDataBaseEntities));
        }

        /// <summary>
        /// Text boxes match case-insensitive substrings; VRRM and ID are lower limits and the other
        /// numbers upper limits, as the tooltips say.
        /// </summary>
        private IQueryable<Diode> ApplySearchEntries(IQueryable<Diode> parts)
        {
            return from Part in parts
                   where (Convert.ToString(Part.Vendor).IndexOf(tbVendorSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbVendorEmpty)
                   && (Convert.ToString(Part.PartName).IndexOf(tbPartNameSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbPartNameEmpty)
                   && (Part.VF <= VF || tbVFEmpty)
                   && (Part.VRRM >= VRRM || tbVRRMEmpty)
                   && (Part.ID >= ID || tbIDEmpty)
                   && (Convert.ToString(Part.Package).IndexOf(tbPackageSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbPackageEmpty)
                   && (Convert.ToString(Part.Type).IndexOf(tbTypeSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbTypeEmpty)
                   && (Part.Length <= Length || tbLengthEmpty)
                   && (Part.Width <= Width || tbWidthEmpty)
                   && (Part.Height <= Height || tbHeightEmpty)
                   && (Convert.ToString(Part.Type2).IndexOf(tbType2Search.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbType2Empty)
                   && (Part.CjAtHalfVRRM <= CjAtHalfVRRM || tbCjAtHalfVRRMEmpty)
                   && (Part.IReverseAt25C <= IReverseAt25C || tbIReverseAt25CEmpty)
                   && (Part.IReverseAt125C <= IReverseAt125C || tbIReverseAt125CEmpty)
                   && (Part.TrrAt25C <= TrrAt25C || tbTrrAt25CEmpty)
                   && (Convert.ToString(Part.AECQ200Qualified).IndexOf(tbAECQ200QualifiedSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbAECQ200QualifiedEmpty)
                   select Part;
        }

        /// <summary>
        /// The same filters for the user parts.
        /// </summary>
        private IQueryable<CustDiode> ApplySearchEntries(IQueryable<CustDiode> parts)
        {
            return from Part in parts
                   where (Convert.ToString(Part.Vendor).IndexOf(tbVendorSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbVendorEmpty)
                   && (Convert.ToString(Part.PartName).IndexOf(tbPartNameSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbPartNameEmpty)
                   && (Part.VF <= VF || tbVFEmpty)
                   && (Part.VRRM >= VRRM || tbVRRMEmpty)
                   && (Part.ID >= ID || tbIDEmpty)
                   && (Convert.ToString(Part.Package).IndexOf(tbPackageSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbPackageEmpty)
                   && (Convert.ToString(Part.Type).IndexOf(tbTypeSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbTypeEmpty)
                   && (Part.Length <= Length || tbLengthEmpty)
                   && (Part.Width <= Width || tbWidthEmpty)
                   && (Part.Height <= Height || tbHeightEmpty)
                   && (Convert.ToString(Part.Type2).IndexOf(tbType2Search.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbType2Empty)
                   && (Part.CjAtHalfVRRM <= CjAtHalfVRRM || tbCjAtHalfVRRMEmpty)
                   && (Part.IReverseAt25C <= IReverseAt25C || tbIReverseAt25CEmpty)
                   && (Part.IReverseAt125C <= IReverseAt125C || tbIReverseAt125CEmpty)
                   && (Part.TrrAt25C <= TrrAt25C || tbTrrAt25CEmpty)
                   && (Convert.ToString(Part.AECQ200Qualified).IndexOf(tbAECQ200QualifiedSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0 || tbAECQ200QualifiedEmpty)
                   select Part;
        }

        /// <summary>
        /// The user parts in the order of GetFinalList: by VF, then by ID.
        /// </summary>
        private List<CustDiode> GetCustFinalList(List<CustDiode> incomingList)
        {
            return incomingList.OrderBy(p => p.VF).ThenBy(p => p.ID).ToList();
        }

        /// <summary>
        /// True while every search box is blank or still holds its placeholder, or while the boxes
        /// do not exist yet.
        /// </summary>
        public bool AllSearchEntriesAreEmpty()
        {
            if (tbVendorSearch == null)
                return true;
            return IsEmptyEntry(tbVendorSearch.Text) && IsEmptyEntry(tbPartNameSearch.Text)
                && IsEmptyEntry(tbVFSearch.Text) && IsEmptyEntry(tbVRRMSearch.Text) && IsEmptyEntry(tbIDSearch.Text)
                && IsEmptyEntry(tbPackageSearch.Text) && IsEmptyEntry(tbTypeSearch.Text)
                && IsEmptyEntry(tbLengthSearch.Text) && IsEmptyEntry(tbWidthSearch.Text) && IsEmptyEntry(tbHeightSearch.Text)
                && IsEmptyEntry(tbType2Search.Text) && IsEmptyEntry(tbCjAtHalfVRRMSearch.Text)
                && IsEmptyEntry(tbIReverseAt25CSearch.Text) && IsEmptyEntry(tbIReverseAt125CSearch.Text)
                && IsEmptyEntry(tbTrrAt25CSearch.Text) && IsEmptyEntry(tbAECQ200QualifiedSearch.Text);
        }

        /// <summary>
        /// Conduction loss of one free-wheeling diode with forward drop vf on this rail, per phase:
        /// the buck form for Buck (and Buck-Boost in buck mode), the boost form otherwise.
        /// </summary>
        private double CalcNonSynchronousDiodeLoss(double vf)
        {
            // The diode is what this window chooses, so the rail is taken as non-synchronous (1).
            double nonSynchronous = 1;
            string topology = outputRailData.icPara.Topology.ToString();
            if (topology == "Buck" || (topology == "BuckBoost" && outputRailData.Mode == "Buck"))
                return outputRailData.circuitPara.CalcPLossmaxOnNonSynchronousDiode(outputRailData.OutputCur, outputRailData.NPh, vf,
                    outputRailData.NomVin, outputRailData.OutputVol, nonSynchronous);
            return outputRailData.circuitPara.CalcPLossmaxOnNonSynchronousDiodeBoost(outputRailData.OutputCur, outputRailData.NPh, vf,
                outputRailData.NomVin, outputRailData.OutputVol, nonSynchronous, outputRailData.lossEstimateCtrl.RdsControlStage1,
                outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.Lo, outputRailData.SwitchingFreq);
        }
    }
}
