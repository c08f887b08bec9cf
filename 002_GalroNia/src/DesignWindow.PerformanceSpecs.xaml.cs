/*
 * Fills the summary tab of the design window with one row of formatted results per output rail,
 * plus a list of design warnings. UpdatePerformanceSpecsData is the entry point. It sets the
 * table's columns from rail 0's topology and walks every rail, turning circuit, loss and loop
 * values into strings with units. It collects them into parallel lists grouped in tuples, then
 * hands them to LoadPerformanceSpecsData and LoadWarningsMessagesData, which clear and refill the
 * bound collections. The shared warnings list gets per-rail messages added or removed on each
 * pass, and each rail's VoutRipplePercent is written back as a side effect.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

using GalroNia;
using System.Windows.Forms;

using MathNet.Numerics.LinearAlgebra.Double;
using MathNet.Numerics.LinearAlgebra;

namespace GalroNia
{
	public partial class DesignWindow : global::System.Windows.Window, global::System.Windows.Markup.IComponentConnector, global::System.Windows.Markup.IStyleConnector {

        /// <summary>
        /// Holds the duty column's original header, captured on the first update, so it can be put
        /// back after a Boost or Buck-Boost design has replaced it with "Duty Max".
        /// </summary>
        private object summaryPageDutyHeaderDefault;

        /// <summary>
        /// Can be called repeatedly: each call rebuilds both collections from scratch and brings
        /// the shared warnings list in line with the current rail results.
        /// </summary>
        public void UpdatePerformanceSpecsData()
        {
            // Only rail 0's topology sets the column layout for the whole table. Other topologies
            // make the columns visible again and restore the original header. An empty
            // outputRailDataList throws here, because index 0 is read before any count check.
            if (summaryPageDutyHeaderDefault == null)
                summaryPageDutyHeaderDefault = SummaryPageDutyColumn.Header;
            // The comparison is an exact, case-sensitive string match, so any other spelling of
            // the topology falls into the else branch and shows all columns.
            if (outputRailDataList[0].PartTopology == "Boost" || outputRailDataList[0].PartTopology == "Buck-Boost")
            {
                SummaryPageDutyColumn.Header = "Duty Max";
                SummaryPageIoStepLowColumn.Visibility = Visibility.Collapsed;
                SummaryPageIoStepHighColumn.Visibility = Visibility.Collapsed;
                SummaryPageIoStepSlewColumn.Visibility = Visibility.Collapsed;
                SummaryPageDeltaVoStepColumn.Visibility = Visibility.Collapsed;
                SummaryPageDeltaVoStepPercentColumn.Visibility = Visibility.Collapsed;
            }
            else
            {
                // Restores the object captured on the first call, so a header set in XAML survives
                // a switch from Boost back to another topology.
                SummaryPageDutyColumn.Header = summaryPageDutyHeaderDefault;
                SummaryPageIoStepLowColumn.Visibility = Visibility.Visible;
                SummaryPageIoStepHighColumn.Visibility = Visibility.Visible;
                SummaryPageIoStepSlewColumn.Visibility = Visibility.Visible;
                SummaryPageDeltaVoStepColumn.Visibility = Visibility.Visible;
                SummaryPageDeltaVoStepPercentColumn.Visibility = Visibility.Visible;
            }

            // The title and project line come from rail 0 only, even when several rails are listed
            // in the table.
            string tempTitle = outputRailDataList[0].PartName + " Supply Design Summary ";
            lblSummaryTabProjectTitle.Content = tempTitle;
            string tempProjectName = outputRailDataList[0].ProjectName;
            // Date and designer are appended only when they are neither null nor empty, each after
            // a comma and two spaces, so a missing field leaves no stray separator.
            if (outputRailDataList[0].ProjectDate != "" && outputRailDataList[0].ProjectDate != null) tempProjectName += ",  " + outputRailDataList[0].ProjectDate;
            if (outputRailDataList[0].ProjectDesigner != "" && outputRailDataList[0].ProjectDesigner != null) tempProjectName += ",  " + outputRailDataList[0].ProjectDesigner;
            lblSummaryTabProjectName.Content = tempProjectName;

            // Each group is a tuple of parallel string lists holding one entry per rail at the
            // same index. The group is wrapped in a list that only ever gets one tuple, and the
            // loaders read only index 0.
            List<Tuple<List<String>, List<String>, List<String>, List<String>, List<String>, List<String>, List<String>>> listPerformanceSpecs1 =
			new List<Tuple<List<String>, List<String>, List<String>, List<String>, List<String>, List<String>, List<String>>>();
            List<String> railNumber = new List<String>();
            List<String> vOutActual = new List<String>();
            List<String> milliVoutRipple = new List<String>();
            List<string> percVoutRipple = new List<string>();
            List<string> vinMin = new List<string>();
            List<string> vinNom = new List<string>();
            List<string> vinMax = new List<string>();

            List<Tuple<List<String>, List<String>, List<String>, List<String>, List<String>, List<String>, List<String>>> listPerformanceSpecs2 =
			new List<Tuple<List<String>, List<String>, List<String>, List<String>, List<String>, List<String>, List<String>>>();
            List<String> ampsOutput = new List<String>();
            List<string> ampsIlRipple = new List<String>();
            List<string> percIlRipple = new List<string>();
            List<string> mvVsenseRipple = new List<string>();
            List<string> ampsIoutDCLimit = new List<string>();
            List<string> ampsIlPkAtIoutDCLimit = new List<string>();
            List<string> ampsIlPk = new List<string>();

            List<Tuple<List<String>, List<String>>> listPerformanceSpecs3 =
			new List<Tuple<List<String>, List<String>>>();
            List<string> efficiency = new List<string>();
            List<string> powerLoss = new List<string>();

            List<Tuple<List<String>, List<String>>> listPerformanceSpecs4 =
			new List<Tuple<List<String>, List<String>>>();
            List<string> BWkHz = new List<string>();
            List<string> PMdegs = new List<string>();

            List<Tuple<List<String>, List<String>, List<String>, List<String>, List<String>>> listPerformanceSpecs5 =
            new List<Tuple<List<String>, List<String>, List<String>, List<String>, List<String>>>();
            List<string> amperesLoadStepLow = new List<string>();
            List<string> amperesLoadStepHigh = new List<string>();
            List<string> ampereSlewRates = new List<string>();
            List<string> milliVoLoadStep = new List<string>();
            List<string> percVoLoadStep = new List<string>();

            List<Tuple<List<String>, List<String>, List<String>, List<String>>> listPerformanceSpecs6 =
            new List<Tuple<List<String>, List<String>, List<String>, List<String>>>();
            List<string> dutyCycle = new List<string>();
            List<string> tonnsAtVinMax = new List<string>();
            List<string> toffnsAtVinMin = new List<string>();
            List<string> fswkHz = new List<string>();

            List<Tuple<List<String>>> listPerformanceSpecs7 =
			new List<Tuple<List<String>>>();
            List<String> errorPF1 = new List<String>();

           

            // timeScalingFactor is 1e-3, which makes the unit conversions below exact powers of
            // ten. Dividing a value in volts by it gives millivolts: 0.0123 V becomes 12.3 mV.
            double timeScalingFactor;
            timeScalingFactor = 1 / Math.Pow(10, 3);

            // Equals 1e-6. Multiplying a slew rate in A/s by it gives A/µs: 2e6 A/s becomes 2
            // A/µs.
            double timeScalingFactor2 = timeScalingFactor * timeScalingFactor;

            // Equals 1e-9. Dividing a time in seconds by it gives nanoseconds: 1.5e-7 s becomes
            // 150 ns.
            double timeScalingFactor3 = timeScalingFactor * timeScalingFactor * timeScalingFactor;

            double _TonMin = outputRailDataList[0].TonMin / timeScalingFactor3;
            double _ToffMin = outputRailDataList[0].ToffMin / timeScalingFactor3;

            // Every list gets one entry per rail in rail order, so index k means rail k+1 in every
            // column. The three sense lists are the exception, as noted at the sensing branch.
            for (int k = 0; k < outputRailDataList.Count(); k++)
            {
                railNumber.Add(Convert.ToString(k + 1));
                // With the output LC filter on, the remote (after-filter) voltage and ripple are
                // shown, rounded to 2 decimals. Without it, the nominal OutputVol is shown
                // unrounded, next to the local ripple.
                if (outputRailDataList[k].OutputLCFilterEnabled)
                {
                    vOutActual.Add(Convert.ToString(Math.Round(outputRailDataList[k].circuitPara.OutputVoltageRemoteActual, 2)) + " V");
                    milliVoutRipple.Add(Convert.ToString(Math.Round(outputRailDataList[k].circuitPara.VoutRemoteRipplePkPk / timeScalingFactor, 2)) + " mV");
                    percVoutRipple.Add(Convert.ToString(Math.Round(outputRailDataList[k].circuitPara.VoutRemoteRipplePercent, 1)) + " %");
                }
                else
                {
                    vOutActual.Add(Convert.ToString(outputRailDataList[k].OutputVol) + " V");
                    milliVoutRipple.Add(Convert.ToString(Math.Round(outputRailDataList[k].circuitPara.VoutRipplePkPk / timeScalingFactor, 2)) + " mV");
                    percVoutRipple.Add(Convert.ToString(Math.Round(outputRailDataList[k].circuitPara.VoutRipplePercent, 1)) + " %");
                }
                // Writes back into the rail model as a fraction, whichever branch ran above: 1.5 %
                // is stored as 0.015. The source is always the local ripple percent, and rounding
                // to 10 places only trims floating-point noise.
                outputRailDataList[k].VoutRipplePercent = Math.Round(outputRailDataList[k].circuitPara.VoutRipplePercent / 100.0, 10);

                ampsOutput.Add(Convert.ToString(outputRailDataList[k].OutputCur) + " A");
                ampsIlRipple.Add(Convert.ToString(Math.Round(outputRailDataList[k].circuitPara.CurRipple, 2) + " A"));
                percIlRipple.Add(Convert.ToString(Math.Round(outputRailDataList[k].circuitPara.CurRipplePercent, 1)) + " %");
                ampsIlPk.Add(Convert.ToString(Math.Round(outputRailDataList[k].circuitPara.PeakCur, 2)) + " A");
                // Types 0 and 2 take the DCR-sensing results, and types 1 and 3 take the Rsense
                // results. Any other type adds nothing to these three lists, so they line up with
                // the other columns only when every rail uses one of these four types.
                if (outputRailDataList[k].CurrentSensingConfigurationType == 0 || outputRailDataList[k].CurrentSensingConfigurationType == 2)
                {
                    mvVsenseRipple.Add(Convert.ToString(Math.Round(outputRailDataList[k].circuitPara.VsenseRipplePkPkDCR / timeScalingFactor, 2)) + "mV");
                    ampsIoutDCLimit.Add(Convert.ToString(Math.Round(outputRailDataList[k].circuitPara.OutputCurrentLimitActualDCR, 2)) + " A");
                    ampsIlPkAtIoutDCLimit.Add(Convert.ToString(Math.Round(outputRailDataList[k].circuitPara.InductorPeakAtActualDCRSensingCurrentLimit, 2)) + " A");
                }
                else if (outputRailDataList[k].CurrentSensingConfigurationType == 1 || outputRailDataList[k].CurrentSensingConfigurationType == 3)
                {
                    mvVsenseRipple.Add(Convert.ToString(Math.Round(outputRailDataList[k].circuitPara.VsenseRipplePkPkRsense / timeScalingFactor, 2)) + " mV");
                    ampsIoutDCLimit.Add(Convert.ToString(Math.Round(outputRailDataList[k].circuitPara.OutputCurrentLimitActualRsense, 2)) + " A");
                    ampsIlPkAtIoutDCLimit.Add(Convert.ToString(Math.Round(outputRailDataList[k].circuitPara.InductorPeakAtActualRsenseCurrentLimit, 2)) + " A");
                }

                // Efficiency and loss come straight from the rail's loss estimator, without
                // rounding here.
                efficiency.Add(Convert.ToString(outputRailDataList[k].lossEstimateCtrl.RailEfficiency) + " %");
                powerLoss.Add(Convert.ToString(outputRailDataList[k].lossEstimateCtrl.RailPLoss) + " W");

                BWkHz.Add(Convert.ToString(outputRailDataList[k].BW) + " kHz");
                PMdegs.Add(Convert.ToString(outputRailDataList[k].PM) + " deg");
                
                string phaseMarginMessage;
                // The add and remove branches build the same text, so the remove finds the message
                // an earlier call added. If the two strings differ, a fixed rail's warning is
                // never cleared. The Contains check stops duplicates when the update runs
                // repeatedly.
                if (outputRailDataList[k].PM < 30)
                { 
                    phaseMarginMessage = "Rail #" + Convert.ToString(k + 1) +  " : Phase margin is less than 30deg. A phase margin > 45deg is recommended.";
                    if (!warnings.Contains(phaseMarginMessage))
                        warnings.Add(phaseMarginMessage);
                }
                else
                {
                    phaseMarginMessage = "Rail #" + Convert.ToString(k + 1) + " : Phase margin is less than 30deg. A phase margin > 45deg is recommended.";
                    if (warnings.Contains(phaseMarginMessage))
                        warnings.Remove(phaseMarginMessage);
                }

                string halfFswGainMessage;
                // Same add-or-remove pattern, driven by the loop compensator's flag for gain at
                // half the switching frequency. The two message strings must stay identical.
                if (outputRailDataList[k].loopCompCtrl.GainAtHalfFswSpecHasError)
                {
                    halfFswGainMessage = "Rail #" + Convert.ToString(k + 1) + " : Gain at half switching frequency higher than recommended, a gain less than -6dB is recommended.";
                    if (!warnings.Contains(halfFswGainMessage))
                        warnings.Add(halfFswGainMessage);
                }
                else
                {
                    halfFswGainMessage = "Rail #" + Convert.ToString(k + 1) + " : Gain at half switching frequency higher than recommended, a gain less than -6dB is recommended.";
                    if (warnings.Contains(halfFswGainMessage))
                        warnings.Remove(halfFswGainMessage);
                }

                amperesLoadStepLow.Add(Convert.ToString(outputRailDataList[k].LoadStepLow) + " A");
                amperesLoadStepHigh.Add(Convert.ToString(outputRailDataList[k].LoadStepHigh) + " A");
                // The slew rate is stored in A/s and shown in A/µs through the 1e-6 factor.
                ampereSlewRates.Add(Convert.ToString(outputRailDataList[k].LoadStepSlewRate * timeScalingFactor2) + " A/µs");

                milliVoLoadStep.Add(Convert.ToString(outputRailDataList[k].DeltaVoLoadStep) + " mV");
                // DeltaVoLoadStep is in millivolts, so it is scaled to volts before dividing by
                // the output voltage. For example, 50 mV on a 1.0 V rail gives 0.05 / 1.0 × 100 =
                // 5, shown as "+/-5 %". With an OutputVol of 0, the double division gives infinity
                // or NaN rather than throwing.
                double deltaVoStep = outputRailDataList[k].DeltaVoLoadStep * timeScalingFactor;
                percVoLoadStep.Add("+/-" + Convert.ToString(Math.Round(deltaVoStep / outputRailDataList[k].OutputVol * 100, 1)) + " %");

                // Only an exact "Boost" uses the duty cycle at minimum input voltage. Buck-Boost
                // gets the general duty value, even though it shares the "Duty Max" header.
                if (outputRailDataList[k].PartTopology == "Boost")
                    dutyCycle.Add(Convert.ToString(Math.Round(outputRailDataList[k].circuitPara.DutyCycleAtVinMinDisplay, 2)) + " %");
                else
                    dutyCycle.Add(Convert.ToString(Math.Round(outputRailDataList[k].circuitPara.DutyCycleDisplay, 2)) + " %");
                // On-time is taken at maximum input and off-time at minimum input, both converted
                // to whole nanoseconds.
                tonnsAtVinMax.Add(Convert.ToString(Math.Round(outputRailDataList[k].circuitPara.TonAtVinMax / timeScalingFactor3, 0)) + " ns");
                toffnsAtVinMin.Add(Convert.ToString(Math.Round(outputRailDataList[k].circuitPara.ToffAtVinMin / timeScalingFactor3, 0)) + " ns");

                vinMin.Add(Convert.ToString(outputRailDataList[k].MinVin) + " V");
                vinNom.Add(Convert.ToString(outputRailDataList[k].NomVin) + " V");
                vinMax.Add(Convert.ToString(outputRailDataList[k].MaxVin) + " V");

                // Switching frequency is stored in Hz: 500000 becomes "500 kHz".
                fswkHz.Add(Convert.ToString(outputRailDataList[k].SwitchingFreq / 1000.0) + " kHz");

            }

            // Grouping follows the table's column sections, and LoadPerformanceSpecsData unpacks
            // the tuple items in exactly this order.
            listPerformanceSpecs1.Add(Tuple.Create(railNumber, vOutActual, milliVoutRipple, percVoutRipple, vinMin, vinNom, vinMax));
            listPerformanceSpecs2.Add(Tuple.Create(ampsOutput, ampsIlRipple, percIlRipple, mvVsenseRipple, ampsIoutDCLimit, ampsIlPkAtIoutDCLimit, ampsIlPk));
            listPerformanceSpecs3.Add(Tuple.Create(efficiency, powerLoss));
            listPerformanceSpecs4.Add(Tuple.Create(BWkHz, PMdegs));
            listPerformanceSpecs5.Add(Tuple.Create(amperesLoadStepLow, amperesLoadStepHigh, ampereSlewRates, milliVoLoadStep, percVoLoadStep));
            listPerformanceSpecs6.Add(Tuple.Create(dutyCycle, tonnsAtVinMax, toffnsAtVinMin, fswkHz));
            // Passes the window's own warnings list rather than a copy, so the loader reads the
            // messages just added or removed above.
            listPerformanceSpecs7.Add(Tuple.Create<List<string>>(this.warnings));
            this.LoadPerformanceSpecsData(listPerformanceSpecs1, listPerformanceSpecs2, listPerformanceSpecs3, listPerformanceSpecs4, listPerformanceSpecs5, listPerformanceSpecs6);
            this.LoadWarningsMessagesData(listPerformanceSpecs7);
        }

        /// <summary>
        /// Clears first so that a repeat call replaces rows instead of appending them. The row
        /// count comes from the rail-number list, so every other list must have at least that many
        /// entries; a shorter one throws ArgumentOutOfRangeException partway through, leaving a
        /// partly filled table.
        /// </summary>
        public void LoadPerformanceSpecsData(List<Tuple<List<String>, List<String>, List<String>, List<String>, List<String>, List<String>, List<String>>> listPerformanceSpecs1,
			List<Tuple<List<String>, List<String>, List<String>, List<String>, List<String>, List<String>, List<String>>> listPerformanceSpecs2, 
			List<Tuple<List<String>, List<String>>> listPerformanceSpecs3, List<Tuple<List<String>, List<String>>> listPerformanceSpecs4, 
			List<Tuple<List<String>, List<String>, List<String>, List<String>, List<String>>> listPerformanceSpecs5, 
			List<Tuple<List<String>, List<String>, List<String>, List<String>>> listPerformanceSpecs6)
        {
            _PerformanceSpecsCollection.Clear();

            // This is zero when there are no rails, which leaves the collection empty. The [0]
            // access still needs the wrapping list to hold one tuple.
            int listLength1 = listPerformanceSpecs1[0].Item1.Count();

            for (int i = 0; i < listLength1; i++)
            {
                // The TonMin and ToffMin fields receive the on-time at maximum input and the
                // off-time at minimum input built by the update method.
                _PerformanceSpecsCollection.Add(new PerformanceSpecsData()
                {
                    OutputRailNumber = listPerformanceSpecs1[0].Item1[i],
                    OutputVoltage = listPerformanceSpecs1[0].Item2[i],
                    VoutRipplePkPk = listPerformanceSpecs1[0].Item3[i],
                    VoutRipplePercent = listPerformanceSpecs1[0].Item4[i],
                    VinMin = listPerformanceSpecs1[0].Item5[i],
                    VinNom = listPerformanceSpecs1[0].Item6[i],
                    VinMax = listPerformanceSpecs1[0].Item7[i],

                    OutputCurrent = listPerformanceSpecs2[0].Item1[i],
                    ILRipplePkPk = listPerformanceSpecs2[0].Item2[i],
                    ILRipplePercent = listPerformanceSpecs2[0].Item3[i],
                    VsenseRipplePkPk = listPerformanceSpecs2[0].Item4[i],
                    IoutDCLimit = listPerformanceSpecs2[0].Item5[i],
                    ILPkAtIoutDCLimit = listPerformanceSpecs2[0].Item6[i],
                    ILPk = listPerformanceSpecs2[0].Item7[i],

                    Efficiency = listPerformanceSpecs3[0].Item1[i],
                    PLoss = listPerformanceSpecs3[0].Item2[i],

                    BW = listPerformanceSpecs4[0].Item1[i],
                    PM = listPerformanceSpecs4[0].Item2[i],

                    IoStepLow = listPerformanceSpecs5[0].Item1[i],
                    IoStepHigh = listPerformanceSpecs5[0].Item2[i],
                    IoStepSlew = listPerformanceSpecs5[0].Item3[i],
                    DeltaVoStep = listPerformanceSpecs5[0].Item4[i],
                    DeltaVoStepPercent = listPerformanceSpecs5[0].Item5[i],

                    Duty = listPerformanceSpecs6[0].Item1[i],
                    TonMin = listPerformanceSpecs6[0].Item2[i],
                    ToffMin = listPerformanceSpecs6[0].Item3[i],
                    Fsw = listPerformanceSpecs6[0].Item4[i],

                });
            }
        }

        /// <summary>
        /// Rebuilds the bound warnings collection from the single tuple's list, one row per
        /// message, in the order the messages were added.
        /// </summary>
        public void LoadWarningsMessagesData(List<Tuple<List<String>>> listPerformanceSpecs7)
        { 
            _WarningMessageCollection.Clear();

            int listLength7 = listPerformanceSpecs7[0].Item1.Count();

            for (int i = 0; i < listLength7; i++)
            { 
                _WarningMessageCollection.Add(new WarningMessageData()
                {
                    Message = listPerformanceSpecs7[0].Item1[i],
                });
            }
        }

        /// <summary>
        /// Returns the backing collection instance itself, so bindings observe later adds and
        /// removes without needing a property-change notice.
        /// </summary>
        public ObservableCollection<BOMPartData> BOMPartsCollection
        {
            get
            {
                return _BOMPartsCollection;
            }
        }


    } 
}
