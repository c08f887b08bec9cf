/*
 * Keeps one output rail's capacitor values, switching-frequency setup and selectable parameter
 * lists in step with the chosen IC and the derating switch. InitialOutputRailData runs a fixed,
 * part-type-specific sequence of initializers. The list builders among them parse en-US strings
 * from the part data into lists of strings formatted in the current culture, which later readers
 * such as GetFixedAthValue and UpdateVsenseMaxSelectionList consume. DerateCapacitances moves four
 * capacitor groups (input bulk, input ceramic, output ceramic Coc, output bulk Cob) between
 * nominal and derated values. When a group has no stored nominal value, it fills that group from
 * the capacitor database by part number.
 */
using GalroNia;
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Xps;

namespace GalroNia
{
    public partial class OutputRailData : System.Windows.Controls.Control
    {
        /// <summary>
        /// Handles each of the four capacitor groups in turn with the same pattern. When enabled, a
        /// group with a complete curve is derated directly. A group with no user data at all is
        /// cleared. A group with only a rating and a no-voltage value gets an assumed curve and is
        /// then derated. When disabled, a derated value goes back to its no-voltage value, or an
        /// empty group is filled from the database. Input groups are derated at NomVin and output
        /// groups at OutputVol.
        /// </summary>
        public void DerateCapacitances(bool isDeratingEnabled)
        {
            if (isDeratingEnabled)
            {
                // The first check decides whether the stored derating curve is complete enough to
                // use. The second decides whether the user has left this capacitor blank, so it
                // should be reset rather than partly filled.
                bool isAnyCinNecessaryInfoMissing = CheckIfCapInfoMissing(this.CinAtNoVoltage, this.CinAtHalfRated, this.CinAtFullRated, this.CinVoltageRating);
                bool isAllCinUserEnteredInfoMissing = CheckIfAllUserEnteredCapInfoMissing(this.CinAtNoVoltage, this.Cin, this.CinManufacturer, this.CinPartNumber, 0, this.CinESR);
                // A complete curve takes priority over the blank check, so a fully described part
                // is always derated even when other fields are empty.
                if (!isAnyCinNecessaryInfoMissing)
                {
                    // CinDerated is passed in as well as assigned the result, so
                    // FindDeratedCapacitance can see the previous derated value for this group.
                    CinDerated = circuitPara.FindDeratedCapacitance(Cin,
                                                                    CinAtNoVoltage,
                                                                    CinAtHalfRated,
                                                                    CinAtFullRated,
                                                                    CinVoltageRating,
                                                                    NomVin,
                                                                    "Cin Bulk",
                                                                    CinDerated);

                    // The nominal Cin is replaced by the derated value. The disabled branch later
                    // recognizes this state by comparing Cin with Math.Round(CinDerated, 12).
                    // Rounding to 12 decimal places turns 0.0000047123456789 into 0.000004712346.
                    Cin = Math.Round(CinDerated, 12);
                        
                }
                else if (isAllCinUserEnteredInfoMissing)
                {
                    // Every field of this group is zeroed or emptied together, including part
                    // number, manufacturer and ESR. This keeps a half-cleared capacitor from being
                    // treated as partly described on the next pass.
                    CinVoltageRating = 0;
                    CinAtNoVoltage = 0;
                    CinAtHalfRated = 0;
                    CinAtFullRated = 0;
                    CinDerated = 0;
                    Cin = 0;
                    CinPartNumber = "";
                    CinManufacturer = "";
                    CinESR = 0;
                   
                }
                else
                {
                    // The partial-data fallback needs both a voltage rating and a no-voltage
                    // capacitance. Without them nothing is changed and Cin keeps its current
                    // value.
                    if((CinVoltageRating != 0)&&(CinAtNoVoltage != 0))
                    {
                        // An assumed curve is built from the no-voltage value: half of it at half
                        // rating and a quarter at full rating. For CinAtNoVoltage = 10e-6 this
                        // gives 5e-6 and 2.5e-6. These values are stored back on the rail, so the
                        // next call sees a complete curve and takes the first branch.
                        CinAtHalfRated = 0.5 * CinAtNoVoltage;
                        CinAtFullRated = 0.25 * CinAtNoVoltage;
                        // This fallback derates the input capacitor at NomVin, like the branch
                        // with full data.
                        CinDerated = circuitPara.FindDeratedCapacitance(Cin,
                                                                CinAtNoVoltage,
                                                                CinAtHalfRated,
                                                                CinAtFullRated,
                                                                CinVoltageRating,
                                                                NomVin,
                                                                "Cin Bulk",
                                                                CinDerated);
                        Cin = Math.Round(CinDerated, 12);
                    }

                }

                // Same three-way handling as the bulk input capacitor, applied to the ceramic
                // input capacitor and also derated at NomVin.
                bool isAnyCinCeramicNecessaryInfoMissing = CheckIfCapInfoMissing(this.CinCeramicAtNoVoltage, this.CinCeramicAtHalfRated, this.CinCeramicAtFullRated, this.CinCeramicVoltageRating);
                bool isAllCinCeramicUserEnteredInfoMissing = CheckIfAllUserEnteredCapInfoMissing(this.CinCeramicAtNoVoltage, this.CinCeramic, this.CinCeramicManufacturer, this.CinCeramicPartNumber, 0, this.CinCeramicESR);
                if (!isAnyCinCeramicNecessaryInfoMissing)
                {
                    CinCeramicDerated = circuitPara.FindDeratedCapacitance(CinCeramic,
                                                                           CinCeramicAtNoVoltage,
                                                                           CinCeramicAtHalfRated,
                                                                           CinCeramicAtFullRated,
                                                                           CinCeramicVoltageRating,
                                                                           NomVin,
                                                                           "Cin Ceramic",
                                                                           CinCeramicDerated);

                    // The same Math.Round(…, 12) form is used here, so the equality test in the
                    // disabled branch can find this value again.
                    CinCeramic = Math.Round(CinCeramicDerated, 12);
                }
                else if (isAllCinCeramicUserEnteredInfoMissing)
                {

                    // Clears the ceramic input group completely, including its part number,
                    // manufacturer and ESR.
                    CinCeramicVoltageRating = 0;
                    CinCeramicAtNoVoltage = 0;
                    CinCeramicAtHalfRated = 0;
                    CinCeramicAtFullRated = 0;
                    CinCeramicDerated = 0;
                    CinCeramic = 0;
                    CinCeramicPartNumber = "";
                    CinCeramicManufacturer = "";
                    CinCeramicESR = 0;

                }
                else
                {
                    // Fallback curve for the ceramic input capacitor: 50% and 25% of the
                    // no-voltage value, used only when both the rating and the no-voltage
                    // capacitance are nonzero.
                    if ((CinCeramicVoltageRating != 0) && (CinCeramicAtNoVoltage != 0))
                    {
                        CinCeramicAtHalfRated = 0.5 * CinCeramicAtNoVoltage;
                        CinCeramicAtFullRated = 0.25 * CinCeramicAtNoVoltage;
                        CinCeramicDerated = circuitPara.FindDeratedCapacitance(CinCeramic,
                                                                               CinCeramicAtNoVoltage,
                                                                               CinCeramicAtHalfRated,
                                                                               CinCeramicAtFullRated,
                                                                               CinCeramicVoltageRating,
                                                                               NomVin,
                                                                               "Cin Ceramic",
                                                                               CinCeramicDerated);
                        CinCeramic = Math.Round(CinCeramicDerated, 12);
                    }

                }

                // The output ceramic group is checked the same way, but its blank check also
                // includes ESLc and ESRc, and its part data is stored under the CeramicCapacitor
                // names.
                bool isAnyCocNecessaryInfoMissing = CheckIfCapInfoMissing(this.CocAtNoVoltage, this.CocAtHalfRated, this.CocAtFullRated, this.CocVoltageRating);
                bool isAllCocUserEnteredInfoMissing = CheckIfAllUserEnteredCapInfoMissing(this.CocAtNoVoltage, this.Coc, this.CeramicCapacitorManufacturer, this.CeramicCapacitorPartNumber, this.ESLc, this.ESRc);
                if (!isAnyCocNecessaryInfoMissing)
                {
                    // Output capacitors are derated at OutputVol, not NomVin, because they sit at
                    // the rail voltage.
                    CocDerated = circuitPara.FindDeratedCapacitance(Coc,
                                                                    CocAtNoVoltage,
                                                                    CocAtHalfRated,
                                                                    CocAtFullRated,
                                                                    CocVoltageRating,
                                                                    OutputVol,
                                                                    "Cout Ceramic",
                                                                    CocDerated);
                    Coc = Math.Round(CocDerated, 12);

                }
                else if (isAllCocUserEnteredInfoMissing)
                {
                    // Clearing this group also zeroes ESLc, which the input groups do not have.
                    CocVoltageRating = 0;
                    CocAtNoVoltage = 0;
                    CocAtHalfRated = 0;
                    CocAtFullRated = 0;
                    CocDerated = 0;
                    Coc = 0;
                    CeramicCapacitorPartNumber = "";
                    CeramicCapacitorManufacturer = "";
                    ESRc = 0;
                    ESLc = 0;
                  
                }
                else
                {
                    // Fallback curve for the output ceramic capacitor, built from its no-voltage
                    // value with the same half and quarter ratios.
                    if ((CocVoltageRating != 0) && (CocAtNoVoltage != 0))
                    {
                        CocAtHalfRated = 0.5 * CocAtNoVoltage;
                        CocAtFullRated = 0.25 * CocAtNoVoltage;
                        CocDerated = circuitPara.FindDeratedCapacitance(Coc,
                                                                        CocAtNoVoltage,
                                                                        CocAtHalfRated,
                                                                        CocAtFullRated,
                                                                        CocVoltageRating,
                                                                        OutputVol,
                                                                        "Cout Ceramic", 
                                                                        CobDerated);
                        Coc = Math.Round(CocDerated, 12);
                    }

                }


                // The output bulk group uses the BulkCapacitor part fields and ESLb and ESRb in
                // its blank check.
                bool isAnyCobNecessaryInfoMissing = CheckIfCapInfoMissing(this.CobAtNoVoltage, this.CobAtHalfRated, this.CobAtFullRated, this.CobVoltageRating);
                bool isAllCobUserEnteredInfoMissing = CheckIfAllUserEnteredCapInfoMissing(this.CobAtNoVoltage, this.Cob, this.BulkCapacitorManufacturer, this.BulkCapacitorPartNumber, this.ESLb, this.ESRb);
                if (!isAnyCobNecessaryInfoMissing)
                {
                    // Derated at OutputVol. The result replaces Cob the same way the other groups
                    // are replaced.
                    CobDerated = circuitPara.FindDeratedCapacitance(Cob,
                                                                    CobAtNoVoltage,
                                                                    CobAtHalfRated,
                                                                    CobAtFullRated,
                                                                    CobVoltageRating,
                                                                    OutputVol,
                                                                    "Cout Bulk",
                                                                    CobDerated);
                    Cob = Math.Round(CobDerated, 12);

                }
                else if (isAllCobUserEnteredInfoMissing)
                {
                    // Resets every field of the output bulk group, including ESRb and ESLb.
                    CobVoltageRating = 0;
                    CobAtNoVoltage = 0;
                    CobAtHalfRated = 0;
                    CobAtFullRated = 0;
                    CobDerated = 0;
                    Cob = 0;
                    BulkCapacitorPartNumber = "";
                    BulkCapacitorManufacturer = "";
                    ESRb = 0;
                    ESLb = 0;
                }
                else
                {
                    // Fallback for the output bulk capacitor. As in the other groups, the assumed
                    // half- and full-rating values persist after the call.
                    if ((CobVoltageRating != 0) && (CobAtNoVoltage != 0))
                    {
                        CobAtHalfRated = 0.5 * CobAtNoVoltage;
                        CobAtFullRated = 0.25 * CobAtNoVoltage;
                        CobDerated = circuitPara.FindDeratedCapacitance(Cob,
                                                                        CobAtNoVoltage,
                                                                        CobAtHalfRated,
                                                                        CobAtFullRated,
                                                                        CobVoltageRating,
                                                                        OutputVol,
                                                                        "Cout Bulk",
                                                                        CobDerated);
                        Cob = Math.Round(CobDerated, 12);
                    }

                }
            }
            else
            {
                // With derating off, a nonzero CinAtNoVoltage means a nominal value is already
                // known. Only the database fallback below is skipped.
                if (CinAtNoVoltage != 0)
                {
                    // Cin is restored only if it still equals the derated value this method wrote.
                    // If the user has since typed a different Cin, the two no longer match and
                    // that entry is kept.
                    if (Cin == Math.Round(CinDerated, 12))
                        Cin = Math.Round(CinAtNoVoltage, 12);
                }
                else
                {
                    // The temporaries start at 0, so any database column that is null stays 0 and
                    // shows up as missing in CheckIfCapInfoMissing.
                    double tempCapacitance = 0;
                    double tempCapacitanceAtHalfVoltage = 0;
                    double tempCapacitanceAtFullVoltage =  0;
                    double tempVoltageRating = 0;
                    // This initial value is overwritten before it is read whenever a part number
                    // is present. With no part number, the group stays untouched.
                    bool isThereCapInfoMissing = true;
                    // A null or empty part number means there is nothing to look up, so the group
                    // is left as it is.
                    if (this.CinPartNumber=="" || this.CinPartNumber == null)
                    {
                    }
                    else
                    {
                        // A new database context is opened for this single lookup and disposed
                        // once the values have been copied into locals.
                        PrideDor db = new PrideDor();
                        // The query runs twice, once for Any and again for First. When several
                        // rows match the part number, only the first row is used.
                        bool isCorrespondingCapExists = (GetCapacitors(db, CinPartNumber)).Any();
                        if (isCorrespondingCapExists)
                        {
                            Capacitor capacitor = (GetCapacitors(db, CinPartNumber)).First();
                            // Each nullable column is copied only when present. A missing column
                            // leaves its temporary at 0.
                            if (capacitor.Capacitance != null) tempCapacitance = (double)capacitor.Capacitance;
                            if (capacitor.CapacitanceAtHalfRatedVoltage != null) tempCapacitanceAtHalfVoltage = (double)capacitor.CapacitanceAtHalfRatedVoltage;
                            if (capacitor.CapacitanceAtFullRatedVoltage != null) tempCapacitanceAtFullVoltage = (double)capacitor.CapacitanceAtFullRatedVoltage;
                            if (capacitor.VoltageRating != null) tempVoltageRating = (double)capacitor.VoltageRating;
                        }
                        // The context is released before the values are checked. Everything needed
                        // has already been copied into the double locals.
                        db.Dispose();


                        // The database values are checked in raw form, before being multiplied by
                        // u, using the same completeness rule applied to user-entered curves.
                        isThereCapInfoMissing = CheckIfCapInfoMissing(tempCapacitance,
                                                                                tempCapacitanceAtHalfVoltage,
                                                                                tempCapacitanceAtFullVoltage,
                                                                                tempVoltageRating);
                        if (!isThereCapInfoMissing)
                        {
                            // A complete record fills the whole curve and sets Cin to the
                            // no-voltage value, so the rail starts from the catalogue nominal.
                            // Capacitances are multiplied by u and rounded to 12 decimals, while
                            // the voltage rating is copied unchanged.
                            this.CinAtNoVoltage = Math.Round(tempCapacitance * u, 12); Cin = this.CinAtNoVoltage;
                            this.CinAtHalfRated = Math.Round(tempCapacitanceAtHalfVoltage * u, 12);
                            this.CinAtFullRated = Math.Round(tempCapacitanceAtFullVoltage * u, 12);
                            this.CinVoltageRating = tempVoltageRating;
                        }
                        else
                        {
                            // With an incomplete record, only the no-voltage capacitance is kept,
                            // and only if it is nonzero. Cin itself is not changed in this case.
                            if (tempCapacitance!= 0) this.CinAtNoVoltage = Math.Round(tempCapacitance * u, 12);
                        }
                    }
                }

                // Same restore-or-lookup logic for the ceramic input capacitor, keyed by
                // CinCeramicPartNumber.
                if (CinCeramicAtNoVoltage != 0)
                {
                    // CinCeramic is reset to its no-voltage value only if it still holds the exact
                    // derated value written earlier.
                    if (CinCeramic == Math.Round(CinCeramicDerated, 12))
                        CinCeramic = Math.Round(CinCeramicAtNoVoltage, 12);
                }
                else
                {
                    double tempCapacitance = 0;
                    double tempCapacitanceAtHalfVoltage = 0;
                    double tempCapacitanceAtFullVoltage = 0;
                    double tempVoltageRating = 0;
                    bool isThereCapInfoMissing = true;
                    // A null or empty ceramic input part number skips the lookup.
                    if (this.CinCeramicPartNumber=="" || this.CinCeramicPartNumber==null)
                    {
                    }
                    else
                    {
                        PrideDor db = new PrideDor();
                        // Looks up the ceramic input part. When there is no match, all temporaries
                        // stay 0 and the incomplete-data path stores nothing.
                        bool isCorrespondingCapExists = (GetCapacitors(db, CinCeramicPartNumber)).Any();
                        if (isCorrespondingCapExists)
                        {
                            Capacitor capacitor = (GetCapacitors(db, CinCeramicPartNumber)).First();
                            if (capacitor.Capacitance != null) tempCapacitance = (double)capacitor.Capacitance;
                            if (capacitor.CapacitanceAtHalfRatedVoltage != null) tempCapacitanceAtHalfVoltage = (double)capacitor.CapacitanceAtHalfRatedVoltage;
                            if (capacitor.CapacitanceAtFullRatedVoltage != null) tempCapacitanceAtFullVoltage = (double)capacitor.CapacitanceAtFullRatedVoltage;
                            if (capacitor.VoltageRating != null) tempVoltageRating = (double)capacitor.VoltageRating;
                        }
                        db.Dispose();
                        // The completeness check on the looked-up values decides between filling
                        // the full curve and keeping only the nominal value.
                        isThereCapInfoMissing = CheckIfCapInfoMissing(tempCapacitance,
                                                                                tempCapacitanceAtHalfVoltage,
                                                                                tempCapacitanceAtFullVoltage,
                                                                                tempVoltageRating);
                        if (!isThereCapInfoMissing)
                        {
                            // Fills the ceramic input curve from the catalogue, multiplied by u
                            // and rounded to 12 decimals. CinCeramic is also set to the nominal.
                            this.CinCeramicAtNoVoltage = Math.Round(tempCapacitance * u, 12); CinCeramic = this.CinCeramicAtNoVoltage;
                            this.CinCeramicAtHalfRated = Math.Round(tempCapacitanceAtHalfVoltage * u, 12);
                            this.CinCeramicAtFullRated = Math.Round(tempCapacitanceAtFullVoltage * u, 12);
                            this.CinCeramicVoltageRating = tempVoltageRating;
                        }
                        else
                        {
                            // Incomplete catalogue data: only a nonzero nominal capacitance is
                            // stored, and CinCeramic keeps its current value.
                            if (tempCapacitance != 0) this.CinCeramicAtNoVoltage = Math.Round(tempCapacitance * u, 12);
                        }
                    }
                }

                // The output bulk group is handled before the output ceramic group here, the
                // reverse of the enabled branch. The groups do not read each other's fields, so
                // the order has no effect on the result.
                if (CobAtNoVoltage != 0)
                {
                    // Undoes derating for Cob only when the user has not changed it since it was
                    // derated.
                    if (Cob == Math.Round(CobDerated, 12))
                        Cob = Math.Round(CobAtNoVoltage, 12);
                }
                else
                {
                    double tempCapacitance = 0;
                    double tempCapacitanceAtHalfVoltage = 0;
                    double tempCapacitanceAtFullVoltage = 0;
                    double tempVoltageRating = 0;
                    bool isThereCapInfoMissing = true;
                    // The output bulk lookup uses BulkCapacitorPartNumber, and a null or empty
                    // value skips it.
                    if (this.BulkCapacitorPartNumber == "" || this.BulkCapacitorPartNumber == null)
                    {
                    }
                    else
                    {
                        PrideDor db = new PrideDor();
                        // When several rows match, only the first is used, because First is taken
                        // from the same query.
                        bool isCorrespondingCapExists = (GetCapacitors(db, BulkCapacitorPartNumber)).Any();
                        if (isCorrespondingCapExists)
                        {
                            Capacitor capacitor = (GetCapacitors(db, BulkCapacitorPartNumber)).First();
                            if (capacitor.Capacitance != null) tempCapacitance = (double)capacitor.Capacitance;
                            if (capacitor.CapacitanceAtHalfRatedVoltage != null) tempCapacitanceAtHalfVoltage = (double)capacitor.CapacitanceAtHalfRatedVoltage;
                            if (capacitor.CapacitanceAtFullRatedVoltage != null) tempCapacitanceAtFullVoltage = (double)capacitor.CapacitanceAtFullRatedVoltage;
                            if (capacitor.VoltageRating != null) tempVoltageRating = (double)capacitor.VoltageRating;
                        }
                        db.Dispose();
                        // The same completeness rule as the other groups, applied to the bulk
                        // part's catalogue values.
                        isThereCapInfoMissing = CheckIfCapInfoMissing(tempCapacitance,
                                                                                tempCapacitanceAtHalfVoltage,
                                                                                tempCapacitanceAtFullVoltage,
                                                                                tempVoltageRating);
                        if (!isThereCapInfoMissing)
                        {
                            // A complete catalogue record sets the output bulk curve and makes Cob
                            // equal to its nominal value.
                            this.CobAtNoVoltage = Math.Round(tempCapacitance * u, 12); Cob = this.CobAtNoVoltage;
                            this.CobAtHalfRated = Math.Round(tempCapacitanceAtHalfVoltage * u, 12);
                            this.CobAtFullRated = Math.Round(tempCapacitanceAtFullVoltage * u, 12);
                            this.CobVoltageRating = tempVoltageRating;
                        }
                        else
                        {
                            // Keeps a nonzero nominal from an incomplete record without changing
                            // Cob.
                            if (tempCapacitance != 0) this.CobAtNoVoltage = Math.Round(tempCapacitance * u, 12);
                        }
                    }
                }

                // The output ceramic group, keyed by CeramicCapacitorPartNumber, follows the same
                // restore-or-lookup pattern.
                if (CocAtNoVoltage != 0)
                {
                    // Coc goes back to CocAtNoVoltage only if it is still the value the enabled
                    // branch derived.
                    if (Coc == Math.Round(CocDerated, 12))
                        Coc = Math.Round(CocAtNoVoltage, 12);
                }
                else
                {
                    double tempCapacitance = 0;
                    double tempCapacitanceAtHalfVoltage = 0;
                    double tempCapacitanceAtFullVoltage = 0;
                    double tempVoltageRating = 0;
                    bool isThereCapInfoMissing = true;
                    // The lookup is skipped when no output ceramic part number is set.
                    if (this.CeramicCapacitorPartNumber == "" || this.CeramicCapacitorPartNumber == null)
                    {
                    }
                    else
                    {
                        PrideDor db = new PrideDor();
                        // Looks up the output ceramic part by its number and copies the first
                        // match.
                        bool isCorrespondingCapExists = (GetCapacitors(db, CeramicCapacitorPartNumber)).Any();
                        if (isCorrespondingCapExists)
                        {
                            Capacitor capacitor = (GetCapacitors(db, CeramicCapacitorPartNumber)).First();
                            if (capacitor.Capacitance != null) tempCapacitance = (double)capacitor.Capacitance;
                            if (capacitor.CapacitanceAtHalfRatedVoltage != null) tempCapacitanceAtHalfVoltage = (double)capacitor.CapacitanceAtHalfRatedVoltage;
                            if (capacitor.CapacitanceAtFullRatedVoltage != null) tempCapacitanceAtFullVoltage = (double)capacitor.CapacitanceAtFullRatedVoltage;
                            if (capacitor.VoltageRating != null) tempVoltageRating = (double)capacitor.VoltageRating;
                        }
                        db.Dispose();
                        // Decides whether the output ceramic catalogue record is complete enough
                        // to define a full curve.
                        isThereCapInfoMissing = CheckIfCapInfoMissing(tempCapacitance,
                                                                                tempCapacitanceAtHalfVoltage,
                                                                                tempCapacitanceAtFullVoltage,
                                                                                tempVoltageRating);
                        if (!isThereCapInfoMissing)
                        {
                            // Fills the output ceramic curve from the catalogue and sets Coc to
                            // the nominal value.
                            this.CocAtNoVoltage = Math.Round(tempCapacitance * u, 12); Coc = this.CocAtNoVoltage;
                            this.CocAtHalfRated = Math.Round(tempCapacitanceAtHalfVoltage * u, 12);
                            this.CocAtFullRated = Math.Round(tempCapacitanceAtFullVoltage * u, 12);
                            this.CocVoltageRating = tempVoltageRating;
                        }
                        else
                        {
                            // Partial catalogue data only gives CocAtNoVoltage a value, and only
                            // when it is nonzero.
                            if (tempCapacitance != 0) this.CocAtNoVoltage = Math.Round(tempCapacitance * u, 12);
                        }
                    }
                }

            }
        }

        
        /// <summary>
        /// Picks one fixed Ath value from the lists built by InitializeFixedAthSelectionListAll.
        /// The first entry of the low list (Item1) is used for LOW_RANGE and the first entry of the
        /// high list (Item2) for HIGH_RANGE. It returns 0 when the tuple is null. Item1 must hold
        /// at least one entry whenever the tuple exists, and Item2 must too when the HIGH_RANGE
        /// entry is read.
        /// </summary>
        private double GetFixedAthValue()
        {
            double fixedAthValue = 0;
            if (this.FixedAthSelectionListAll != null)
            {
               
                // An empty high list means the Ath string had no ';', so there is a single value
                // in Item1 and IlimSelection is not consulted.
                if (this.FixedAthSelectionListAll.Item2.Count() != 0)
                {
                    // In this mode the chosen value can also be scaled by the current-sensing
                    // configuration. If IlimSelection is neither range, the value stays 0 here,
                    // unlike the independent branch below.
                    if (this.FixedAthDependsOnCurrentSensingConfigurationType == true)
                    {
                        switch(Convert.ToString(CurrentSensingConfigurationType))
                        {
                            case "0":
                                // Configuration type "0" multiplies the listed value by
                                // LowToStdDCRAthFactor. If Item1[0] were 2 and the factor 1.5,
                                // LOW_RANGE would give 3.
                                if (this.IlimSelection == "LOW_RANGE") fixedAthValue = Convert.ToDouble(this.FixedAthSelectionListAll.Item1[0]) * LowToStdDCRAthFactor;
                                if (this.IlimSelection == "HIGH_RANGE") fixedAthValue = Convert.ToDouble(this.FixedAthSelectionListAll.Item2[0]) * LowToStdDCRAthFactor;
                                break;
                            // Type "2" and every other type use the listed value unscaled, so
                            // these two cases give identical results.
                            case "2":
                                if (this.IlimSelection == "LOW_RANGE") fixedAthValue = Convert.ToDouble(this.FixedAthSelectionListAll.Item1[0]);
                                if (this.IlimSelection == "HIGH_RANGE") fixedAthValue = Convert.ToDouble(this.FixedAthSelectionListAll.Item2[0]);
                                break;
                            default:
                                if (this.IlimSelection == "LOW_RANGE") fixedAthValue = Convert.ToDouble(this.FixedAthSelectionListAll.Item1[0]);
                                if (this.IlimSelection == "HIGH_RANGE") fixedAthValue = Convert.ToDouble(this.FixedAthSelectionListAll.Item2[0]);
                                break;
                        }
                    
                    }
                    else
                    {
                        // Without the configuration dependency, any IlimSelection other than the
                        // two named ranges falls back to the low-range value instead of 0.
                        if (this.IlimSelection == "LOW_RANGE") fixedAthValue = Convert.ToDouble(this.FixedAthSelectionListAll.Item1[0]);
                        else if (this.IlimSelection == "HIGH_RANGE") fixedAthValue = Convert.ToDouble(this.FixedAthSelectionListAll.Item2[0]);
                        else fixedAthValue = Convert.ToDouble(this.FixedAthSelectionListAll.Item1[0]);
                    }
                }
                else
                {
                    // The single-value case from InitializeFixedAthSelectionListAll, where the
                    // high list was left empty.
                    fixedAthValue = Convert.ToDouble(this.FixedAthSelectionListAll.Item1[0]);
                }
                
            }

            return fixedAthValue;
        }

        /// <summary>
        /// Sets NIc to the number of ICs needed to carry NPh phases at PhasesNum phases per IC,
        /// which is NPh divided by PhasesNum rounded up. For NPh = 5 and PhasesNum = 2, DivRem
        /// gives 2 with remainder 1, so NIc becomes 3. PhasesNum must be nonzero, or DivRem throws.
        /// </summary>
        private void UpdateNIc()
        {
            int balancedPhaseNumber = Convert.ToInt32(PhasesNum);
            int wholeIcCount;
            int remainder;
            wholeIcCount = Math.DivRem(Convert.ToInt32(NPh), balancedPhaseNumber, out remainder);
            // A negative remainder, which occurs only for a negative NPh, matches neither test and
            // leaves NIc unchanged.
            if (remainder == 0) this.NIc = wholeIcCount;
            else if (remainder > 0) this.NIc = wholeIcCount + 1;
        }

        private static void OnIlimValueChanged(System.Windows.DependencyObject obj, System.Windows.DependencyPropertyChangedEventArgs args)
        {
        }

        private static void OnRLIMValueChanged(System.Windows.DependencyObject obj, System.Windows.DependencyPropertyChangedEventArgs args)
        {
        }

        private static void OnRPROGValueChanged(System.Windows.DependencyObject obj, System.Windows.DependencyPropertyChangedEventArgs args)
        {
        }

        private static void OnSlopeValueChanged(System.Windows.DependencyObject obj, System.Windows.DependencyPropertyChangedEventArgs args)
        {
        }

        private static void OnGmValueChanged(System.Windows.DependencyObject obj, System.Windows.DependencyPropertyChangedEventArgs args)
        {
        }

        /// <summary>
        /// Prepares a rail for its part type by running that type's initializers in a fixed order.
        /// It then derives a minimum load current for configuration type 1, and fills the
        /// slope-compensation table for generic parts. A partType other than the three listed runs
        /// none of the initializers, but the steps after the switch still run.
        /// </summary>
        public void InitialOutputRailData(bool CanDoUltraLowDCRSensing,
                                          bool CanDoUltraLowRsenseSensing,
                                          OutputRailData projectOutputRailData)
        {
            // MinIoToCalc is reset first, so it stays 0 unless the configuration-type-1
            // calculation below sets it.
            MinIoToCalc = 0;

            // The calls within each case depend on their order. For example, the Rth, Gm and
            // fixed-Ath lists are built before MergeInternalComponent, and the Ilim range
            // selection is built after the Vsense list, which UpdateVsenseMaxSelectionList
            // consumes.
            switch (partType)
            {
                case "uModule":
                    InitializeRthSelectionList();
                    InitializeGmSelectionList();
                    InitializeFixedAthSelectionListAll();
                    // The current-sense configuration can be taken from projectOutputRailData, the
                    // rail's saved project data. It is set here, before the Vsense and slope lists
                    // are built, because InitializeVsenseMaxSelectionListAll reads
                    // CurrentSensingConfigurationType when scaling the Ilim ranges.
                    InitializeCurrentSenseConfigurationType(CanDoUltraLowDCRSensing,
                                                            CanDoUltraLowRsenseSensing,
                                                            projectOutputRailData);
                    MergeInternalComponent();

                    tempInitializeDividerSelection();
                    InitializeFeedbackRes();
                    InitializeLoadStepHigh();
                    tempInitializeNIc();
                    InitializeVsenseMaxSelectionListAll();
                    InitializeSlopeSelectionList();
                    tempInitializeIlimRangeSelection();

                    // The uModule path sets the switching frequency after the selection lists,
                    // while the Controller path sets it near the start. Neither order depends on
                    // the lists.
                    InitializeSwitchingFreq(switchingFreqNom);
                    tempInitializeVbias();
                    tempInitializeVinD();
                    tempInitializeNumOfSchottky();
                    InitializeFcDesired();
                    break;

                case "Monolithic":
                    // Monolithic parts settle the synchronous or non-synchronous configuration
                    // first. They skip the current-sense configuration and slope list, but add
                    // InitializeLo and tempInitializeIlim.
                    InitializeSynchronousOrNonSynchronousConfigurationType();

                   
                    InitializeRthSelectionList();
                    InitializeGmSelectionList();
                    InitializeFixedAthSelectionListAll();
                    MergeInternalComponent();

                    InitializeFeedbackRes();
                    InitializeLo();
                    InitializeLoadStepHigh();
                    tempInitializeNIc();
                    tempInitializeVbias();
                    InitializeVsenseMaxSelectionListAll();
                    tempInitializeIlim();
                    tempInitializeVinD();
                    tempInitializeNumOfSchottky();
                    InitializeFcDesired();
                    break;

                case "Controller":
                    // Controller parts run the longest sequence. It starts with the slave phase
                    // count and includes current-sense and RLIM initialization that the other part
                    // types do not run.
                    tempInitializeNPhSlave();
                    InitializeRthSelectionList();
                    InitializeGmSelectionList();
                    InitializeFixedAthSelectionListAll();
                    InitializeSwitchingFreq(switchingFreqNom);
                    InitializeCurrentSenseConfigurationType(CanDoUltraLowDCRSensing,
                                                            CanDoUltraLowRsenseSensing,
                                                            projectOutputRailData);
                    InitializeSynchronousOrNonSynchronousConfigurationType();
                    tempInitializeDividerSelection();
                    InitializeFeedbackRes();
                    InitializeLo();
                    InitializeVsenseMaxSelectionListAll();
                    InitializeSlopeSelectionList();
                    tempInitializeIlimRangeSelection();
                    tempInitializeIlim();
                    InitializeCurrentSense();
                    InitializeLoadStepHigh();
                    tempInitializeNIc();
                    tempInitializeRLIM();
                    tempInitializeVbias();
                    tempInitializeVinD();
                    tempInitializeNumOfSchottky();
                    InitializeFcDesired();
                    break;
            }

           
            // The minimum-load calculation runs only when
            // SynchronousOrNonSynchronousConfigurationType is 1. For any other type, the flag
            // stays true and the block is skipped.
            bool isTonTimeEstNeeded = true;
            if (this.SynchronousOrNonSynchronousConfigurationType == 1)
                isTonTimeEstNeeded = false;

            double RdsSw = lossEstimateCtrl.RdsControlStage1 / lossEstimateCtrl.NumOfControlMosfetsStage1;//Rds(on) estimation for the switch FET
            double Vf = Vforward;//diode forward voltage 


           //Time Estimation begin for Ton and Toff

            if (!isTonTimeEstNeeded)
            {
                // The minimum current is (Vf + Vin)(Vin − Vout)·TonMin² divided by (Vout +
                // Vf)·2·(1/fsw)·Lo. With Vf = 0.5, Vin = 12, Vout = 5, TonMin = 1e-6, fsw = 500e3
                // and Lo = 10e-6, the numerator is 8.75e-11 and the denominator 2.2e-10, giving
                // about 0.398, which is stored as 0.4.
                double minIoToCalcTemp = ((Vf + VinToCalc) * (VinToCalc - OutputVol) * Math.Pow(TonMin, 2)) / ((OutputVol + Vf) * 2 * (1/ SwitchingFreq) * Lo);
                this.MinIoToCalc = Math.Round(minIoToCalcTemp, 1);
                // IoToCalc is raised to this minimum only if it is below the unrounded value. A
                // larger load current set by the user is kept.
                if(IoToCalc < minIoToCalcTemp)
                {
                    IoToCalc = Math.Round(minIoToCalcTemp, 1);
                }
            }
        
            //Load Light Ton and Toff calculation end

            if (partIsGeneric)
            {
                icPara.IlimOfSlopeCompSlope = Ilim;
                // The loop fills indices 0 through 100 inclusive, so SlopCompSlop must have at
                // least 101 elements. Every point gets the same design slope, giving a flat table.
                for (int k1 = 0;k1<=100;k1++)
                {
                    icPara.SlopCompSlop[k1] = SlopeCompSlopePointForDesign;
                }
            }
                
        }


        /// <summary>
        /// Copies only Vdr from the saved IcPara for this output, and only when Vdr is adjustable
        /// on this IC. A null list, a short list or a null entry leaves the current Vdr unchanged.
        /// outputNumber is used as a zero-based index.
        /// </summary>
        public void LoadAnySavedIcParaNecessary(List<IcPara> projectIcParaList, int outputNumber)
        {
            if (isVdrAdjustable)
            {
                if (projectIcParaList != null)
                {
                    if (projectIcParaList.Count() > outputNumber)
                    {
                        if (projectIcParaList[outputNumber] != null)
                        {
                            this.icPara.Vdr = projectIcParaList[outputNumber].Vdr;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Sets up the frequency inputs according to FreqSetType. Type 7 sets SwitchingFreq from
        /// the nominal value scaled by k, but only when no frequency is set yet. Type 4
        /// recalculates Rfreq from the desired frequency and the rail voltages. Other types change
        /// nothing.
        /// </summary>
        private void InitializeSwitchingFreq(double switchingFreqNom)
        {
            if (icPara.FreqSetType == 7)
            {
                // A nonzero SwitchingFreq, such as one loaded from a saved project, is kept as is.
                if (this.SwitchingFreq == 0) SwitchingFreq = switchingFreqNom * k;
            }

            if (icPara.FreqSetType == 4)
            {
                // The current Rfreq and Rfreq2 are passed in, and the suggested value is rounded
                // to 2 decimals before replacing Rfreq.
                Rfreq = Math.Round(circuitPara.CalcSuggestRfreq(this.SwitchingFreqDesired,
                                                                this.NomVin,
                                                                this.OutputVol,
                                                                this.Vvon,
                                                                this.Vb,
                                                                this.Rfreq2,
                                                                this.Rfreq), 2);
            }
        }

        /// <summary>
        /// Turns IlimSelectionsString into the low/high tuple VsenseMaxSelectionListAll and then
        /// refreshes the active list. For IoutProgType "2", ';' separates the two ranges and ','
        /// separates values within a range. Any other type is treated as a single ';'-separated
        /// list. Input is parsed as en-US, and the stored strings use the current culture.
        /// </summary>
        private void InitializeVsenseMaxSelectionListAll()
        {
            string previousCultureInfo = ConvSpc.LastSavedFilesCultureInfo;
            string currentSystemCulture = CultureInfo.CurrentCulture.Name;
            string targetCulture = "en-US";
            System.Globalization.CultureInfo targetCultureInfo = new System.Globalization.CultureInfo(targetCulture);
            List<double> IlimToBeCalculated = new List<double>();
            string[] parenthesisSeperators = new string[] { ";" };
            string[] columnSeperators = new string[] { "," };

            if (this.IlimSelectionsString != null)
            {
                switch (Convert.ToString(icPara.IoutProgType))
                {
                    // Two ranges are expected, so the string must contain at least two non-empty
                    // ';' groups, or strHighLow0[1] throws.
                    case "2":

                        if (IlimRangeDependsOnCurrentSensingConfigurationType)
                        {
                            // Each range is split twice into separate arrays. One copy is
                            // rewritten with current-culture strings, and the other (the "double"
                            // arrays) with en-US strings, so the values can be parsed back
                            // reliably.
                            string[] strHighLow0 = IlimSelectionsString.Split(parenthesisSeperators,
                            System.StringSplitOptions.RemoveEmptyEntries);
                            string[] lowRange0 = strHighLow0[0].Split(columnSeperators,
                                                                    System.StringSplitOptions.RemoveEmptyEntries);
                            string[] highRange0 = strHighLow0[1].Split(columnSeperators,
                                                                     System.StringSplitOptions.RemoveEmptyEntries);

                            string[] lowRange0double = strHighLow0[0].Split(columnSeperators,
                                                                    System.StringSplitOptions.RemoveEmptyEntries);
                            string[] highRange0double = strHighLow0[1].Split(columnSeperators,
                                                                     System.StringSplitOptions.RemoveEmptyEntries);

                            switch (Convert.ToString(CurrentSensingConfigurationType))
                            {
                                case "0":

                                    // For configuration type "0", each value is scaled by
                                    // LowToStdDCRIlimFactor and rounded to 4 places, with
                                    // midpoints rounding away from zero. With a factor of 2,
                                    // "0.05,0.1;0.2" becomes a low range of 0.1 and 0.2 and a high
                                    // range of 0.4.
                                    for (int i = 0; i < lowRange0.Length; i++)
                                    {
                                        double tempParsedDouble = CheckIfNumAndReturnManyConsiderCulture(lowRange0[i], targetCulture).Item2;
                                        tempParsedDouble *= LowToStdDCRIlimFactor;//Ilim
                                        lowRange0[i] = Convert.ToString(Math.Round(tempParsedDouble, 4, MidpointRounding.AwayFromZero));
                                        // The en-US copy is what the list builder below reads
                                        // back, so the later parse does not depend on the
                                        // machine's decimal separator.
                                        lowRange0double[i] = Convert.ToString(Math.Round(tempParsedDouble, 4, MidpointRounding.AwayFromZero),targetCultureInfo);

                                    }

                                    for (int i = 0; i < highRange0.Length; i++)
                                    {
                                        double tempParsedDouble = CheckIfNumAndReturnManyConsiderCulture(highRange0[i], targetCulture).Item2;
                                        tempParsedDouble *= LowToStdDCRIlimFactor;//Ilim
                                        highRange0[i] = Convert.ToString(Math.Round(tempParsedDouble, 4, MidpointRounding.AwayFromZero));
                                        highRange0double[i] = Convert.ToString(Math.Round(tempParsedDouble, 4, MidpointRounding.AwayFromZero), targetCultureInfo);

                                    }
                                    break;

                                // Types "2" and default leave the values unscaled. The en-US
                                // copies still hold the original text, which parses the same way.
                                case "2":
                                    //It's not like Vsense values have to be modified based on current sensing configuration type
                                    break;

                                default:
                                    break;
                            }

                            List<string> LowRangeList = new List<string>();
                            List<string> HighRangeList = new List<string>();

                            for (int i = 0; i < lowRange0.Length; i++)
                            {
                                // Parsing the en-US text and calling ToString with no culture
                                // produces the value in the current culture, as shown to the user.
                                string str = ((double.Parse(lowRange0double[i], System.Globalization.CultureInfo.GetCultureInfo(targetCulture)))).ToString();
                                LowRangeList.Add(str);
                            }

                            for (int i = 0; i < highRange0.Length; i++)
                            {
                                string str = ((double.Parse(highRange0double[i], System.Globalization.CultureInfo.GetCultureInfo(targetCulture)))).ToString();
                                HighRangeList.Add(str);
                            }

                            VsenseMaxSelectionListAll = Tuple.Create(LowRangeList, HighRangeList);
                        }
                        else
                        {
                            // Without the configuration dependency, the two ranges are parsed
                            // directly from the source string with no scaling.
                            string[] strHighLow = IlimSelectionsString.Split(parenthesisSeperators,
                            System.StringSplitOptions.RemoveEmptyEntries);
                            string[] lowRange = strHighLow[0].Split(columnSeperators,
                                                                    System.StringSplitOptions.RemoveEmptyEntries);
                            string[] highRange = strHighLow[1].Split(columnSeperators,
                                                                     System.StringSplitOptions.RemoveEmptyEntries);

                            List<string> LowRangeList = new List<string>();
                            List<string> HighRangeList = new List<string>();
                       
                            for (int i = 0; i < lowRange.Length; i++)
                            {
                                string str = ((double.Parse(lowRange[i], System.Globalization.CultureInfo.GetCultureInfo(targetCulture)))).ToString();
                                LowRangeList.Add(str);
                            }

                            for (int i = 0; i < highRange.Length; i++)
                            {
                                string str = ((double.Parse(highRange[i], System.Globalization.CultureInfo.GetCultureInfo(targetCulture)))).ToString();
                                HighRangeList.Add(str);
                            }

                            VsenseMaxSelectionListAll = Tuple.Create(LowRangeList, HighRangeList);
                        }
                        break;

                    default:

                        // In this branch only ';' splits the string, so each piece must be one
                        // en-US number. The high list is left empty, which downstream code reads
                        // as a single range.
                        string[] singleRange = IlimSelectionsString.Split(parenthesisSeperators,
                        System.StringSplitOptions.RemoveEmptyEntries);

                        List<string> SingleRangeList = new List<string>();
                        List<string> EmptyRangeList = new List<string>();

                        for (int i = 0; i < singleRange.Length; i++)
                        {
                            string str = ((double.Parse(singleRange[i], System.Globalization.CultureInfo.GetCultureInfo(targetCulture)))).ToString();
                            SingleRangeList.Add(str);
                        }

                        VsenseMaxSelectionListAll = Tuple.Create(SingleRangeList, EmptyRangeList);
                        break;
                }

               
                // The active list is refreshed only when a source string exists. A null string
                // leaves both the tuple and the active list as they were.
                UpdateVsenseMaxSelectionList(null);
            }
        }

        /// <summary>
        /// Builds FixedAthSelectionListAll from FixedAthString, but only for ICs with HasAthFixed.
        /// A ';' splits the string into comma-separated low and high lists. Without ';' the whole
        /// string is one en-US value placed in the low list, with the high list left empty.
        /// GetFixedAthValue relies on that empty high list to detect the single-value case.
        /// </summary>
        private void InitializeFixedAthSelectionListAll()
        {
            string targetCulture = "en-US";
            List<double> AthFixedToBeCalculated = new List<double>();
            string[] parenthesisSeperators = new string[] { ";" };
            string[] columnSeperators = new string[] { "," };

            if (this.FixedAthString != null)
            {
                if (icPara.HasAthFixed)
                {
                    if (this.FixedAthString.Contains(";"))
                    {

                        // When ';' is present, the string must have two non-empty groups, or
                        // strHighLow[1] throws.
                        string[] strHighLow = FixedAthString.Split(parenthesisSeperators,
                    System.StringSplitOptions.RemoveEmptyEntries);
                        string[] lowRange = strHighLow[0].Split(columnSeperators,
                                                                System.StringSplitOptions.RemoveEmptyEntries);
                        string[] highRange = strHighLow[1].Split(columnSeperators,
                                                                 System.StringSplitOptions.RemoveEmptyEntries);

                        List<string> LowRangeList = new List<string>();
                        List<string> HighRangeList = new List<string>();

                        for (int i = 0; i < lowRange.Length; i++)
                        {
                            string str = ((double.Parse(lowRange[i], System.Globalization.CultureInfo.GetCultureInfo(targetCulture)))).ToString();
                            LowRangeList.Add(str);
                        }

                        for (int i = 0; i < highRange.Length; i++)
                        {
                            string str = ((double.Parse(highRange[i], System.Globalization.CultureInfo.GetCultureInfo(targetCulture)))).ToString();
                            HighRangeList.Add(str);
                        }

                        FixedAthSelectionListAll = Tuple.Create(LowRangeList, HighRangeList);
                    }
                    else
                    {
                        List<string> LowRangeList = new List<string>();
                        List<string> HighRangeList = new List<string>();
                        // Without ';', a comma is not treated as a separator, so the entire string
                        // goes to double.Parse as one number.
                        string str = ((double.Parse(FixedAthString, System.Globalization.CultureInfo.GetCultureInfo(targetCulture)))).ToString();
                        LowRangeList.Add(str);
                        FixedAthSelectionListAll = Tuple.Create(LowRangeList, HighRangeList);
                    }
                }
            }
        }

        /// <summary>
        /// Builds SlopeSelectionList only for IoutProgType "3", splitting the string on ';' and
        /// storing each en-US number in current-culture form. For other types, or a null string,
        /// the existing list is left untouched.
        /// </summary>
        private void InitializeSlopeSelectionList()
        {
            string targetCulture = "en-US";
            string[] parenthesisSeperators = new string[] { ";" };

            if (this.SlopeSelectionsString != null)
            {
                switch (Convert.ToString(icPara.IoutProgType))
                {
                    case "3":

                        string[] strArra = SlopeSelectionsString.Split(parenthesisSeperators,
                        System.StringSplitOptions.RemoveEmptyEntries);

                        List<string> SlopeValueList = new List<string>();

                        for (int i = 0; i < strArra.Length; i++)
                        {
                            string str = ((double.Parse(strArra[i], System.Globalization.CultureInfo.GetCultureInfo(targetCulture)))).ToString();
                            SlopeValueList.Add(str);
                        }

                        SlopeSelectionList = SlopeValueList;

                        break;

                    default:
                        break;

                }
            }
        }

        /// <summary>
        /// Builds GmSelectionList from comma-separated en-US values, each divided by m and rounded
        /// to 3 places for display. It also makes sure Gm and icPara.Gm agree. A non-null string on
        /// an IC without HasSelectableGm changes nothing.
        /// </summary>
        private void InitializeGmSelectionList()
        {
            string targetCulture = "en-US";
            string[] columnSeperators = new string[] { "," };

            if (this.GmSelectionsString != null)
            {
                if (icPara.HasSelectableGm)
                {
                    string[] GmSelections = GmSelectionsString.Split(columnSeperators,
                                                             System.StringSplitOptions.RemoveEmptyEntries);
                    List<string> GmValueList = new List<string>();
                    for (int i = 0; i < GmSelections.Length; i++)
                    {
                        double GmUnroundedValue = ((double.Parse(GmSelections[i], System.Globalization.CultureInfo.GetCultureInfo(targetCulture)))); ;
                        // The division by m happens before rounding. Only the display string is
                        // rounded, while Gm itself is rebuilt below at 7-place precision.
                        double GmRoundedValue = Math.Round((GmUnroundedValue / m), 3);
                        string GmRoundedString = GmRoundedValue.ToString();
                        GmValueList.Add(GmRoundedString);
                    }
                    GmSelectionList = GmValueList;

                    // A Gm of 0 means none is chosen yet, so the first listed option is converted
                    // back with m. An existing Gm, such as a saved one, is kept and copied to
                    // icPara.
                    if (Gm == 0)
                    {
                        // Rounding the display value first and then multiplying by m means the
                        // initial Gm carries the 3-place rounding of the list entry.
                        double GmInitialValue = Math.Round(Convert.ToDouble(GmSelectionList[0]) * m, 7);
                        Gm = GmInitialValue;
                        icPara.Gm = Gm;
                    }
                    else
                    {
                        icPara.Gm = Gm;
                    }

                }
            }
            else
            {
                // With no selection string, the list holds just the IC's fixed Gm, so the selector
                // shows a single value.
                List<string> GmValueList = new List<string>();
                double GmUnroundedValue =  icPara.Gm ;
                double GmRoundedValue = Math.Round((GmUnroundedValue / m), 3);
                string GmRoundedString = GmRoundedValue.ToString();
                GmValueList.Add(GmRoundedString);
                GmSelectionList = GmValueList;

            }

        }

        /// <summary>
        /// Builds RthSelectionList from comma-separated en-US values, each divided by k and rounded
        /// to 3 places. With no selection string, the list holds only the current Rth. A non-null
        /// string on an IC without HasSelectableRth changes nothing.
        /// </summary>
        private void InitializeRthSelectionList()
        {
            string targetCulture = "en-US";
            string[] columnSeperators = new string[] { "," };

            if (this.RthSelectionsString != null)
            {
                if (icPara.HasSelectableRth)
                {
                    // Rth is captured before RthSelectionList is assigned and written back
                    // afterwards. Whatever Rth held before this call is what it holds after it,
                    // even if setting the list changed it.
                    double oldOrInitialRth = Rth;
                    string[] RthSelections = RthSelectionsString.Split(columnSeperators,
                                                                System.StringSplitOptions.RemoveEmptyEntries);
                    List<string> RthValueList = new List<string>();
                    for (int i = 0; i < RthSelections.Length; i++)
                    {
                        double RthUnroundedValue = ((double.Parse(RthSelections[i], System.Globalization.CultureInfo.GetCultureInfo(targetCulture)))); ;
                        double RthRoundedValue = Math.Round((RthUnroundedValue / k), 3);
                        string RthRoundedString = RthRoundedValue.ToString();
                        RthValueList.Add(RthRoundedString);
                    }
                    RthSelectionList = RthValueList;
                    Rth = oldOrInitialRth;

                }
            }
            else
            {
                List<string> RthValueList = new List<string>();
                // When there are no selections, the current Rth is the only entry, scaled by k and
                // rounded to 3 places like the selectable values.
                double RthUnroundedValue = Rth;
                double RthRoundedValue = Math.Round((RthUnroundedValue / k), 3);
                string RthRoundedString = RthRoundedValue.ToString();
                RthValueList.Add(RthRoundedString);
                RthSelectionList = RthValueList;
            }
        }
    }
}
