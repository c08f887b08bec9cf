/*
 * Recomputes the Bode data for the compensator tab: when that tab is selected,
 * UpdateCompensatorPlot sweeps 100 log-spaced frequencies through a TransferFunc model chosen by
 * partTopology. It stores gain and phase both in fixed-size arrays and in frequency-keyed lists
 * that chart series can bind to. For Buck, and for Buck-Boost in Buck mode, it also marks the
 * actual compensator's two zeroes and two poles. Ticked check boxes add a target compensator built
 * from the Z1, Z2, P1 and P2 targets and an ITH-to-Vout reference curve with its own markers. It
 * then sizes both axes over every overlay, places a vertical strip and sets the title; the series
 * clear call runs first and the load call runs last.
 */
#region PackageImport
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Annotations;
using System.Windows.Annotations.Storage;
using System.Windows.Controls;
using System.Windows.Documents;
using MathNet.Numerics;
using System.Numerics;
using System.Windows.Threading;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Media.Effects;
using System.Xml.Serialization;
using System.Windows.Xps.Packaging;
using System.Windows.Xps;
using System.Windows.Resources;
#endregion

namespace GalroNia
{
    public partial class LoopCompCtrl
    {
        // Plot and update compensator network impedance and curves
        public void UpdateCompensatorPlot()
        {
            // Nothing is computed unless the compensator tab is the selected one. While another
            // tab is showing, every list field, marker array and axis field keeps its previous
            // contents. Code that brings this tab into view therefore has to call the method again
            // to get curves that match the current rail data. Returning early also spares up to
            // three 100-point sweeps on every parameter change made while the tab is hidden.
            if (CompensatorCurveTab.IsSelected)
            {
                // Runs before any list field is replaced, while the series still refer to the
                // previous pass's lists. The rebuilt lists are handed over only at the very end
                // through LoadAllCompensatorSeries. These two calls bracket the whole
                // recomputation and have to stay in that order: clear first, load last, with every
                // list and axis field assigned in between.
                ClearAllCompensatorSeries();
                
                // One TransferFunc instance serves every compensator evaluation in this pass. Each
                // sweep point and each single-frequency marker query goes through its As or
                // AsBoost method with the same rail parameters. A marker evaluated at some
                // frequency therefore gets the same gain the curve would show there, whether or
                // not that frequency falls exactly on a sweep point.
                TransferFunc Compensator_pt = new TransferFunc();
                bool IsValueToBeDeterminedCompensator = false;
                // The result lists are replaced with new empty lists on each pass, not cleared in
                // place. A path that does not fill one of them, such as the Boost path for
                // markers, leaves that list empty rather than carrying points over. List objects
                // from the previous pass that are still referenced elsewhere, such as through the
                // copy fields assigned at the end, are left as they were.
                compensator_Gain = new List<KeyValuePair<double, double>>();
                compensator_Phase = new List<KeyValuePair<double, double>>();
                // The pole and zero lists each hold only the marker points: two entries apiece for
                // the actual compensator when a Buck-style path runs, and no entries otherwise.
                compensator_GainPoles = new List<KeyValuePair<double, double>>();
                compensator_GainZeroes = new List<KeyValuePair<double, double>>();
                // The target lists stay empty unless the plot-target check box is ticked inside a
                // Buck-style path. GetAxisMinMaxInterval still receives them near the end, so an
                // empty list has to be acceptable input there.
                targetCompensator_Gain = new List<KeyValuePair<double, double>>();
                targetCompensator_Phase = new List<KeyValuePair<double, double>>();
                // Target pole and zero lists get two entries each, placed at the target
                // frequencies themselves, only when the target overlay is built.
                targetCompensator_GainPoles = new List<KeyValuePair<double, double>>();
                targetCompensator_GainZeroes = new List<KeyValuePair<double, double>>();
                // The ITH-to-Vout reference lists likewise start empty. They are filled only when
                // the ITH-to-Vout check box is ticked under the Buck topology or under Buck-Boost
                // in Buck mode.
                ithToVoutReference_Gain = new List<KeyValuePair<double, double>>();
                ithToVoutReference_Phase = new List<KeyValuePair<double, double>>();
                // For this reference, the pole list receives two identical entries for the LC
                // double pole and the zero list receives one entry for the ESR zero.
                ithToVoutReference_GainPoles = new List<KeyValuePair<double, double>>();
                ithToVoutReference_GainZeroes = new List<KeyValuePair<double, double>>();

                // partTopology is matched by exact string. Only "Buck", "Boost" and "Buck-Boost"
                // have cases and there is no default. Any other value, including a different
                // capitalisation or surrounding spaces, skips all curve building. Control then
                // falls through to the axis, strip and title code with every list empty.
                switch (partTopology)
                {
                    // Buck path: plots the actual compensator, marks its two zeroes and two poles,
                    // and can overlay the target compensator and the ITH-to-Vout reference. The
                    // Buck-Boost case in Buck mode repeats these steps under its own local names.
                    // A change to one of the two paths normally needs the same change in the
                    // other, or the two topologies will plot differently for the same data.
                    case "Buck":
                    {
                        // The five feedback-network parts passed to As in the R3, C3, R2, C1, C2
                        // positions. They are locals, so the target block further down can
                        // overwrite them without touching outputRailData. Every actual-curve
                        // calculation that needs the actual parts, including the four marker
                        // frequencies, has to run before that overwrite.
                        double C1, R2, C3, R3, C2;
                        // IsChecked is a nullable bool, so comparing with true treats both
                        // unchecked and indeterminate as not ticked. When ticked, the actual curve
                        // is built from parts derived from the targets rather than from the stored
                        // part values. If the target overlay is shown too, the two curves then
                        // coincide.
                        if (checkboxSetActualToTarget.IsChecked == true)
                        {
                            // The derived parts depend on each other, so this order is required.
                            // C1 comes from the top feedback resistor and the compensator gain,
                            // and R2 needs C1 and the Z1 target. C3 needs the top resistor and Z2,
                            // R3 needs C3 and P1, and C2 needs R2 and P2. Moving a line above the
                            // line that produces its input breaks this chain.
                            C1 = outputRailData.circuitPara.CalcUserC1(outputRailData.RfbTopActual, outputRailData.CompensatorGain);
                            R2 = outputRailData.circuitPara.CalcUserR2(C1, outputRailData.Z1);
                            C3 = outputRailData.circuitPara.CalcUserC3(outputRailData.RfbTopActual, outputRailData.Z2);
                            R3 = outputRailData.circuitPara.CalcUserR3(C3, outputRailData.P1);
                            C2 = outputRailData.circuitPara.CalcUserC2(R2, outputRailData.P2);
                        }
                        else
                        {
                            // Otherwise the part values stored on outputRailData are used as they
                            // stand. Nothing in this method checks them, so zero or negative
                            // entries flow straight into the sweep and into the pole and zero
                            // frequency formulas below.
                            C1 = outputRailData.C1;
                            R2 = outputRailData.R2;
                            C3 = outputRailData.C3;
                            R3 = outputRailData.R3;
                            C2 = outputRailData.C2;
                        }

                        // Exactly 100 points are produced, indices 0 through 99. GainY5, PhaseY5
                        // and AxisX5 must each hold at least 100 elements, or the store throws
                        // IndexOutOfRangeException partway through. The series would then not be
                        // reloaded for this pass.
                        for (int i = 0; i < 100; i++)
                        {

                            // Frequencies are spaced evenly in log10: point i sits at
                            // 10^(LogMINFREQ + i × PlotStep). For example, with LogMINFREQ 1 and
                            // PlotStep 0.05, point 0 is 10, point 20 is 10^2 = 100, and point 99
                            // is 10^5.95, about 891,000. The grid then spans just under five
                            // decades. Every sweep in this method uses this same formula, so
                            // actual, target and reference points share x values index by index.
                            double t = Math.Pow(10, LogMINFREQ + i * PlotStep);
                            // As returns the compensator's complex response at frequency t. Its
                            // inputs are the internal and external ITH components, the amplifier
                            // parameters, phase and IC counts, the feedback parts chosen above,
                            // the non-ideal amplifier settings and the divider options. Arguments
                            // are positional and many neighbours are doubles, so a swapped pair
                            // such as R3 and C3 would still compile but give a different curve.
                            Complex response = Compensator_pt.As(t, outputRailData.Cthp,
                                                             outputRailData.intComponents.IntCthp,
                                                             outputRailData.Cth,
                                                             outputRailData.intComponents.IntCth,
                                                             outputRailData.Rth,
                                                             outputRailData.intComponents.IntRth,
                                                             outputRailData.icPara.Roth,
                                                             outputRailData.icPara.Gm,
                                                             outputRailData.CompConfigurationType,
                                                             outputRailData.icPara.CanDisableInterComp,
                                                             outputRailData.icPara.HasInterComp,
                                                             outputRailData.Ccomp,
                                                             outputRailData.NPh,
                                                             outputRailData.icPara.CanDisableOtherGmForPara,
                                                             outputRailData.NIc,
                                                             outputRailData.icPara.ControlType,
                                                             outputRailData.RfbTopActual, R3, C3, R2, C1, C2,
                                                             outputRailData.icPara.IncludeNonIdealEASpecs,
                                                             outputRailData.icPara.NonIdealEAAvol,
                                                             outputRailData.icPara.NonIdealEAGBW,
                                                             outputRailData.icPara.NonIdealEASlope,
                                                             outputRailData.icPara.RthAreParalleledForPolyPhase,
                                                             outputRailData.icPara.IsMasterSlave,
                                                             outputRailData.NPhSlave, outputRailData.icPara.ExcludeFBDividerGain, outputRailData.R1, outputRailData.icPara.HasInterCthpOnly, outputRailData.icPara.CompensatorHFPole, outputRailData.icPara.CanDisableOtherRothForPara);
                            // Gain and PhaseDeg reduce the complex response to the two plotted
                            // numbers. Each point is stored twice: in the fixed arrays indexed by
                            // i, and in the key/value lists keyed by frequency. The lists are what
                            // the axis-range helper and the series loader receive later on.
                            GainY5[i] = Gain(response);
                            PhaseY5[i] = PhaseDeg(response);
                            AxisX5[i] = t;
                            // Points are appended in sweep order. The lists are therefore sorted
                            // by rising frequency whenever PlotStep is positive, and by falling
                            // frequency if it were negative.
                            compensator_Gain.Add(new KeyValuePair<double, double>(t, GainY5[i]));
                            compensator_Phase.Add(new KeyValuePair<double, double>(t, PhaseY5[i]));
                        }

                        //finding the two zeroes in Compensator
                        double zeroFreq = outputRailData.circuitPara.CalcfZ1Actual(outputRailData.icPara.ControlType, partTopology, outputRailData.NPh, outputRailData.RfbTopActual, outputRailData.RfbBotActual, R2, R3, C1, C2, C3);
                        // The first zero frequency comes from CalcfZ1Actual, applied to the
                        // control type, topology, phase count, both feedback resistors and the
                        // chosen parts. The response is then evaluated at exactly that frequency,
                        // with the same As arguments as the sweep. The zero marker's height is
                        // therefore the curve's own gain there, even when the frequency falls
                        // between two sweep points.
                        Complex zeroType = Compensator_pt.As(zeroFreq, outputRailData.Cthp,
                                                                   outputRailData.intComponents.IntCthp,
                                                                   outputRailData.Cth,
                                                                   outputRailData.intComponents.IntCth,
                                                                   outputRailData.Rth,
                                                                   outputRailData.intComponents.IntRth,
                                                                   outputRailData.icPara.Roth,
                                                                   outputRailData.icPara.Gm,
                                                                   outputRailData.CompConfigurationType,
                                                                   outputRailData.icPara.CanDisableInterComp,
                                                                   outputRailData.icPara.HasInterComp,
                                                                   outputRailData.Ccomp,
                                                                   outputRailData.NPh,
                                                                   outputRailData.icPara.CanDisableOtherGmForPara,
                                                                   outputRailData.NIc,
                                                                   outputRailData.icPara.ControlType,
                                                                   outputRailData.RfbTopActual, R3, C3, R2, C1, C2,
                                                                   outputRailData.icPara.IncludeNonIdealEASpecs,
                                                                   outputRailData.icPara.NonIdealEAAvol,
                                                                   outputRailData.icPara.NonIdealEAGBW,
                                                                   outputRailData.icPara.NonIdealEASlope,
                                                                   outputRailData.icPara.RthAreParalleledForPolyPhase,
                                                                   outputRailData.icPara.IsMasterSlave,
                                                                   outputRailData.NPhSlave,
                                                                   outputRailData.icPara.ExcludeFBDividerGain, outputRailData.R1, outputRailData.icPara.HasInterCthpOnly, outputRailData.icPara.CompensatorHFPole, outputRailData.icPara.CanDisableOtherRothForPara);
                        // Only the magnitude is kept for a marker; the phase at the zero is not
                        // stored in any marker array or list.
                        double zeroGain = this.Gain(zeroType);
                        if (zeroGain == double.PositiveInfinity || zeroGain == double.NegativeInfinity || zeroGain == double.NaN || zeroFreq == double.PositiveInfinity || zeroFreq == double.NegativeInfinity || zeroFreq == double.NaN)
                            IsValueToBeDeterminedCompensator = true;
                        // The second zero uses CalcfZ2Actual with the same ten arguments as
                        // CalcfZ1Actual, and its gain is found the same way.
                        double zero2Freq = outputRailData.circuitPara.CalcfZ2Actual(outputRailData.icPara.ControlType, partTopology, outputRailData.NPh, outputRailData.RfbTopActual, outputRailData.RfbBotActual, R2, R3, C1, C2, C3);
                        // This is the same As argument list as the sweep, with only the frequency
                        // changed. In this case As is called ten times: the actual sweep, four
                        // actual markers, the target sweep and four target markers. All ten must
                        // change together when As's parameters change.
                        Complex zero2Type = Compensator_pt.As(zero2Freq, outputRailData.Cthp,
                                                                         outputRailData.intComponents.IntCthp,
                                                                         outputRailData.Cth,
                                                                         outputRailData.intComponents.IntCth,
                                                                         outputRailData.Rth,
                                                                         outputRailData.intComponents.IntRth,
                                                                         outputRailData.icPara.Roth,
                                                                         outputRailData.icPara.Gm,
                                                                         outputRailData.CompConfigurationType,
                                                                         outputRailData.icPara.CanDisableInterComp,
                                                                         outputRailData.icPara.HasInterComp,
                                                                         outputRailData.Ccomp,
                                                                         outputRailData.NPh,
                                                                         outputRailData.icPara.CanDisableOtherGmForPara,
                                                                         outputRailData.NIc,
                                                                         outputRailData.icPara.ControlType,
                                                                         outputRailData.RfbTopActual, R3, C3, R2, C1, C2,
                                                                         outputRailData.icPara.IncludeNonIdealEASpecs,
                                                                         outputRailData.icPara.NonIdealEAAvol,
                                                                         outputRailData.icPara.NonIdealEAGBW,
                                                                         outputRailData.icPara.NonIdealEASlope,
                                                                         outputRailData.icPara.RthAreParalleledForPolyPhase,
                                                                         outputRailData.icPara.IsMasterSlave,
                                                                         outputRailData.NPhSlave,
                                                                         outputRailData.icPara.ExcludeFBDividerGain, outputRailData.R1, outputRailData.icPara.HasInterCthpOnly, outputRailData.icPara.CompensatorHFPole, outputRailData.icPara.CanDisableOtherRothForPara);
                        double zeroGain2 = this.Gain(zero2Type);
                        if (zeroGain2 == double.PositiveInfinity || zeroGain2 == double.NegativeInfinity || zeroGain2 == double.NaN || zero2Freq == double.PositiveInfinity || zero2Freq == double.NegativeInfinity || zero2Freq == double.NaN)
                            IsValueToBeDeterminedCompensator = true;

                        // The two poles follow the same pattern through CalcfP1Actual and
                        // CalcfP2Actual. Nothing here sorts the results, so pole 1 is simply
                        // whatever the first formula returns and may lie above pole 2 for some
                        // part values.
                        double poleFreq = outputRailData.circuitPara.CalcfP1Actual(outputRailData.icPara.ControlType, partTopology, outputRailData.NPh, outputRailData.RfbTopActual, outputRailData.RfbBotActual, R2, R3, C1, C2, C3);
                        // Gain at the first pole, evaluated with the same model and arguments as
                        // the curve so the marker sits on it.
                        Complex poleType = Compensator_pt.As(poleFreq, outputRailData.Cthp,
                                                           outputRailData.intComponents.IntCthp,
                                                           outputRailData.Cth,
                                                           outputRailData.intComponents.IntCth,
                                                           outputRailData.Rth,
                                                           outputRailData.intComponents.IntRth,
                                                           outputRailData.icPara.Roth,
                                                           outputRailData.icPara.Gm,
                                                           outputRailData.CompConfigurationType,
                                                           outputRailData.icPara.CanDisableInterComp,
                                                           outputRailData.icPara.HasInterComp,
                                                           outputRailData.Ccomp,
                                                           outputRailData.NPh,
                                                           outputRailData.icPara.CanDisableOtherGmForPara,
                                                           outputRailData.NIc,
                                                           outputRailData.icPara.ControlType,
                                                           outputRailData.RfbTopActual, R3, C3, R2, C1, C2,
                                                           outputRailData.icPara.IncludeNonIdealEASpecs,
                                                           outputRailData.icPara.NonIdealEAAvol,
                                                           outputRailData.icPara.NonIdealEAGBW,
                                                           outputRailData.icPara.NonIdealEASlope,
                                                           outputRailData.icPara.RthAreParalleledForPolyPhase,
                                                           outputRailData.icPara.IsMasterSlave,
                                                           outputRailData.NPhSlave,
                                                           outputRailData.icPara.ExcludeFBDividerGain, outputRailData.R1, outputRailData.icPara.HasInterCthpOnly, outputRailData.icPara.CompensatorHFPole, outputRailData.icPara.CanDisableOtherRothForPara);
                        double poleGain = this.Gain(poleType);
                        if (poleGain == double.PositiveInfinity || poleGain == double.NegativeInfinity || poleGain == double.NaN || poleFreq == double.PositiveInfinity || poleFreq == double.NegativeInfinity || poleFreq == double.NaN)
                            IsValueToBeDeterminedCompensator = true;
                        // The second pole comes from CalcfP2Actual with the same arguments as the
                        // other three marker formulas.
                        double pole2Freq = outputRailData.circuitPara.CalcfP2Actual(outputRailData.icPara.ControlType, partTopology, outputRailData.NPh, outputRailData.RfbTopActual, outputRailData.RfbBotActual, R2, R3, C1, C2, C3);
                        Complex pole2Type = Compensator_pt.As(pole2Freq, outputRailData.Cthp,
                                                                           outputRailData.intComponents.IntCthp,
                                                                           outputRailData.Cth,
                                                                           outputRailData.intComponents.IntCth,
                                                                           outputRailData.Rth,
                                                                           outputRailData.intComponents.IntRth,
                                                                           outputRailData.icPara.Roth,
                                                                           outputRailData.icPara.Gm,
                                                                           outputRailData.CompConfigurationType,
                                                                           outputRailData.icPara.CanDisableInterComp,
                                                                           outputRailData.icPara.HasInterComp,
                                                                           outputRailData.Ccomp,
                                                                           outputRailData.NPh,
                                                                           outputRailData.icPara.CanDisableOtherGmForPara,
                                                                           outputRailData.NIc,
                                                                           outputRailData.icPara.ControlType,
                                                                           outputRailData.RfbTopActual, R3, C3, R2, C1, C2,
                                                                           outputRailData.icPara.IncludeNonIdealEASpecs,
                                                                           outputRailData.icPara.NonIdealEAAvol,
                                                                           outputRailData.icPara.NonIdealEAGBW,
                                                                           outputRailData.icPara.NonIdealEASlope,
                                                                           outputRailData.icPara.RthAreParalleledForPolyPhase,
                                                                           outputRailData.icPara.IsMasterSlave,
                                                                           outputRailData.NPhSlave,
                                                                           outputRailData.icPara.ExcludeFBDividerGain, outputRailData.R1, outputRailData.icPara.HasInterCthpOnly, outputRailData.icPara.CompensatorHFPole, outputRailData.icPara.CanDisableOtherRothForPara);
                        double pole2Gain = this.Gain(pole2Type);
                        if (pole2Gain == double.PositiveInfinity || pole2Gain == double.NegativeInfinity || pole2Gain == double.NaN || pole2Freq == double.PositiveInfinity || pole2Freq == double.NegativeInfinity || pole2Freq == double.NaN)
                            IsValueToBeDeterminedCompensator = true;

                        // The marker arrays are indexed 0 and 1 for the two zeroes and the two
                        // poles. AxisX5_Zeroes, CompensatorGain_Zeroes, AxisX5_Poles and
                        // CompensatorGain_Poles therefore need at least two elements each. Unlike
                        // the lists, these arrays are not replaced at the start of the method, so
                        // only paths that reach these lines overwrite them.
                        AxisX5_Zeroes[0] = zeroFreq;
                        CompensatorGain_Zeroes[0] = zeroGain;
                        AxisX5_Zeroes[1] = zero2Freq;
                        CompensatorGain_Zeroes[1] = zeroGain2;

                        // Index 0 holds the CalcfP1Actual pole and index 1 the CalcfP2Actual pole,
                        // mirroring the zero arrays just above.
                        AxisX5_Poles[0] = poleFreq;
                        CompensatorGain_Poles[0] = poleGain;
                        AxisX5_Poles[1] = pole2Freq;
                        CompensatorGain_Poles[1] = pole2Gain;

                        // Each marker list gets its entries in a fixed order, first then second,
                        // keyed by frequency. A zero or non-finite frequency is added as it is;
                        // nothing here filters it out.
                        compensator_GainPoles.Add(new KeyValuePair<double, double>(poleFreq, poleGain));
                        compensator_GainPoles.Add(new KeyValuePair<double, double>(pole2Freq, pole2Gain));
                        // Zero entries are added after pole entries, but each goes to its own
                        // list, so that ordering matters only within each list.
                        compensator_GainZeroes.Add(new KeyValuePair<double, double>(zeroFreq, zeroGain));
                        compensator_GainZeroes.Add(new KeyValuePair<double, double>(zero2Freq, zeroGain2));

                        // Target overlay: the parts are rebuilt from the targets with the same
                        // chain used above, then a second 100-point sweep and four markers are
                        // computed. This overwrites the locals C1 through C2 after every
                        // actual-curve calculation has already used them. Any new actual-curve
                        // step has to be placed above this block.
                        if (checkboxPlotTargetCompensator.IsChecked == true)
                        {
                            // The derivation order is the same as in the set-actual-to-target
                            // branch: C1, then R2 from C1, C3, R3 from C3, and C2 from R2. When
                            // set-actual-to-target is also ticked, these values equal those
                            // already used for the actual curve.
                            C1 = outputRailData.circuitPara.CalcUserC1(outputRailData.RfbTopActual, outputRailData.CompensatorGain);
                            R2 = outputRailData.circuitPara.CalcUserR2(C1, outputRailData.Z1);
                            C3 = outputRailData.circuitPara.CalcUserC3(outputRailData.RfbTopActual, outputRailData.Z2);
                            R3 = outputRailData.circuitPara.CalcUserR3(C3, outputRailData.P1);
                            C2 = outputRailData.circuitPara.CalcUserC2(R2, outputRailData.P2);

                            // The target sweep writes into TargetCompensatorGainY5,
                            // TargetCompensatorPhaseY5 and AxisX5_2, which also need at least 100
                            // elements each. It uses the same frequency grid as the actual sweep.
                            for (int i = 0; i < 100; i++)
                            {

                                // Same log-spaced frequency formula as the actual sweep, so target
                                // point i and actual point i share the same frequency.
                                double t = Math.Pow(10, LogMINFREQ + i * PlotStep);
                                // This call is identical to the actual-curve call except that R3,
                                // C3, R2, C1 and C2 now hold the target-derived parts.
                                Complex response = Compensator_pt.As(t, outputRailData.Cthp,
                                                                 outputRailData.intComponents.IntCthp,
                                                                 outputRailData.Cth,
                                                                 outputRailData.intComponents.IntCth,
                                                                 outputRailData.Rth,
                                                                 outputRailData.intComponents.IntRth,
                                                                 outputRailData.icPara.Roth,
                                                                 outputRailData.icPara.Gm,
                                                                 outputRailData.CompConfigurationType,
                                                                 outputRailData.icPara.CanDisableInterComp,
                                                                 outputRailData.icPara.HasInterComp,
                                                                 outputRailData.Ccomp,
                                                                 outputRailData.NPh,
                                                                 outputRailData.icPara.CanDisableOtherGmForPara,
                                                                 outputRailData.NIc,
                                                                 outputRailData.icPara.ControlType,
                                                                 outputRailData.RfbTopActual, R3, C3, R2, C1, C2,
                                                                 outputRailData.icPara.IncludeNonIdealEASpecs,
                                                                 outputRailData.icPara.NonIdealEAAvol,
                                                                 outputRailData.icPara.NonIdealEAGBW,
                                                                 outputRailData.icPara.NonIdealEASlope,
                                                                 outputRailData.icPara.RthAreParalleledForPolyPhase,
                                                                 outputRailData.icPara.IsMasterSlave,
                                                                 outputRailData.NPhSlave, outputRailData.icPara.ExcludeFBDividerGain, outputRailData.R1, outputRailData.icPara.HasInterCthpOnly, outputRailData.icPara.CompensatorHFPole, outputRailData.icPara.CanDisableOtherRothForPara);
                                // Stored twice like the actual curve: in the target arrays and in
                                // the frequency-keyed target lists.
                                TargetCompensatorGainY5[i] = Gain(response);
                                TargetCompensatorPhaseY5[i] = PhaseDeg(response);
                                AxisX5_2[i] = t;
                                targetCompensator_Gain.Add(new KeyValuePair<double, double>(t, TargetCompensatorGainY5[i]));
                                targetCompensator_Phase.Add(new KeyValuePair<double, double>(t, TargetCompensatorPhaseY5[i]));
                            }

                            // Target markers are placed directly at the Z1, Z2, P1 and P2 target
                            // frequencies instead of being recomputed from the parts through the
                            // CalcfZ and CalcfP formulas. The gain at each one is evaluated on the
                            // target curve, so each marker sits on that curve at the requested
                            // frequency.
                            double targetzeroFreq = outputRailData.Z1;
                            // Uses the target-derived parts still held in the locals, so this
                            // evaluates the target compensator, not the actual one.
                            Complex targetzeroType = Compensator_pt.As(targetzeroFreq, outputRailData.Cthp,
                                                                       outputRailData.intComponents.IntCthp,
                                                                       outputRailData.Cth,
                                                                       outputRailData.intComponents.IntCth,
                                                                       outputRailData.Rth,
                                                                       outputRailData.intComponents.IntRth,
                                                                       outputRailData.icPara.Roth,
                                                                       outputRailData.icPara.Gm,
                                                                       outputRailData.CompConfigurationType,
                                                                       outputRailData.icPara.CanDisableInterComp,
                                                                       outputRailData.icPara.HasInterComp,
                                                                       outputRailData.Ccomp,
                                                                       outputRailData.NPh,
                                                                       outputRailData.icPara.CanDisableOtherGmForPara,
                                                                       outputRailData.NIc,
                                                                       outputRailData.icPara.ControlType,
                                                                       outputRailData.RfbTopActual, R3, C3, R2, C1, C2,
                                                                       outputRailData.icPara.IncludeNonIdealEASpecs,
                                                                       outputRailData.icPara.NonIdealEAAvol,
                                                                       outputRailData.icPara.NonIdealEAGBW,
                                                                       outputRailData.icPara.NonIdealEASlope,
                                                                       outputRailData.icPara.RthAreParalleledForPolyPhase,
                                                                       outputRailData.icPara.IsMasterSlave,
                                                                       outputRailData.NPhSlave,
                                                                       outputRailData.icPara.ExcludeFBDividerGain, outputRailData.R1, outputRailData.icPara.HasInterCthpOnly, outputRailData.icPara.CompensatorHFPole, outputRailData.icPara.CanDisableOtherRothForPara);
                            // Only the gain is kept, as with the actual markers.
                            double targetzeroGain = this.Gain(targetzeroType);
                            // The second target zero is the Z2 target frequency itself.
                            double targetzero2Freq = outputRailData.Z2;
                            Complex targetzero2Type = Compensator_pt.As(targetzero2Freq, outputRailData.Cthp,
                                                                             outputRailData.intComponents.IntCthp,
                                                                             outputRailData.Cth,
                                                                             outputRailData.intComponents.IntCth,
                                                                             outputRailData.Rth,
                                                                             outputRailData.intComponents.IntRth,
                                                                             outputRailData.icPara.Roth,
                                                                             outputRailData.icPara.Gm,
                                                                             outputRailData.CompConfigurationType,
                                                                             outputRailData.icPara.CanDisableInterComp,
                                                                             outputRailData.icPara.HasInterComp,
                                                                             outputRailData.Ccomp,
                                                                             outputRailData.NPh,
                                                                             outputRailData.icPara.CanDisableOtherGmForPara,
                                                                             outputRailData.NIc,
                                                                             outputRailData.icPara.ControlType,
                                                                             outputRailData.RfbTopActual, R3, C3, R2, C1, C2,
                                                                             outputRailData.icPara.IncludeNonIdealEASpecs,
                                                                             outputRailData.icPara.NonIdealEAAvol,
                                                                             outputRailData.icPara.NonIdealEAGBW,
                                                                             outputRailData.icPara.NonIdealEASlope,
                                                                             outputRailData.icPara.RthAreParalleledForPolyPhase,
                                                                             outputRailData.icPara.IsMasterSlave,
                                                                             outputRailData.NPhSlave,
                                                                             outputRailData.icPara.ExcludeFBDividerGain, outputRailData.R1, outputRailData.icPara.HasInterCthpOnly, outputRailData.icPara.CompensatorHFPole, outputRailData.icPara.CanDisableOtherRothForPara);
                            double targetzero2Gain = this.Gain(targetzero2Type);
                            // Target P1 and P2 are handled like the zeroes, and their gains fill
                            // the target pole arrays at indices 0 and 1.
                            double targetpoleFreq = outputRailData.P1;
                            Complex targetpoleType = Compensator_pt.As(targetpoleFreq, outputRailData.Cthp,
                                                                       outputRailData.intComponents.IntCthp,
                                                                       outputRailData.Cth,
                                                                       outputRailData.intComponents.IntCth,
                                                                       outputRailData.Rth,
                                                                       outputRailData.intComponents.IntRth,
                                                                       outputRailData.icPara.Roth,
                                                                       outputRailData.icPara.Gm,
                                                                       outputRailData.CompConfigurationType,
                                                                       outputRailData.icPara.CanDisableInterComp,
                                                                       outputRailData.icPara.HasInterComp,
                                                                       outputRailData.Ccomp,
                                                                       outputRailData.NPh,
                                                                       outputRailData.icPara.CanDisableOtherGmForPara,
                                                                       outputRailData.NIc,
                                                                       outputRailData.icPara.ControlType,
                                                                       outputRailData.RfbTopActual, R3, C3, R2, C1, C2,
                                                                       outputRailData.icPara.IncludeNonIdealEASpecs,
                                                                       outputRailData.icPara.NonIdealEAAvol,
                                                                       outputRailData.icPara.NonIdealEAGBW,
                                                                       outputRailData.icPara.NonIdealEASlope,
                                                                       outputRailData.icPara.RthAreParalleledForPolyPhase,
                                                                       outputRailData.icPara.IsMasterSlave,
                                                                       outputRailData.NPhSlave,
                                                                       outputRailData.icPara.ExcludeFBDividerGain, outputRailData.R1, outputRailData.icPara.HasInterCthpOnly, outputRailData.icPara.CompensatorHFPole, outputRailData.icPara.CanDisableOtherRothForPara);
                            double targetpoleGain = this.Gain(targetpoleType);
                            // The second target pole is the P2 target frequency itself, evaluated
                            // on the target curve.
                            double targetpole2Freq = outputRailData.P2;
                            Complex targetpole2Type = Compensator_pt.As(targetpole2Freq, outputRailData.Cthp,
                                                                             outputRailData.intComponents.IntCthp,
                                                                             outputRailData.Cth,
                                                                             outputRailData.intComponents.IntCth,
                                                                             outputRailData.Rth,
                                                                             outputRailData.intComponents.IntRth,
                                                                             outputRailData.icPara.Roth,
                                                                             outputRailData.icPara.Gm,
                                                                             outputRailData.CompConfigurationType,
                                                                             outputRailData.icPara.CanDisableInterComp,
                                                                             outputRailData.icPara.HasInterComp,
                                                                             outputRailData.Ccomp,
                                                                             outputRailData.NPh,
                                                                             outputRailData.icPara.CanDisableOtherGmForPara,
                                                                             outputRailData.NIc,
                                                                             outputRailData.icPara.ControlType,
                                                                             outputRailData.RfbTopActual, R3, C3, R2, C1, C2,
                                                                             outputRailData.icPara.IncludeNonIdealEASpecs,
                                                                             outputRailData.icPara.NonIdealEAAvol,
                                                                             outputRailData.icPara.NonIdealEAGBW,
                                                                             outputRailData.icPara.NonIdealEASlope,
                                                                             outputRailData.icPara.RthAreParalleledForPolyPhase,
                                                                             outputRailData.icPara.IsMasterSlave,
                                                                             outputRailData.NPhSlave,
                                                                             outputRailData.icPara.ExcludeFBDividerGain, outputRailData.R1, outputRailData.icPara.HasInterCthpOnly, outputRailData.icPara.CompensatorHFPole, outputRailData.icPara.CanDisableOtherRothForPara);
                            double targetpole2Gain = this.Gain(targetpole2Type);

                            // The target marker arrays need two elements each. They are written
                            // only when the target box is ticked under a Buck-style path and
                            // otherwise keep their earlier contents, while the target lists start
                            // empty on every call.
                            AxisX5_TargetZeroes[0] = targetzeroFreq;
                            TargetCompensatorGain_Zeroes[0] = targetzeroGain;
                            AxisX5_TargetZeroes[1] = targetzero2Freq;
                            TargetCompensatorGain_Zeroes[1] = targetzero2Gain;
                            // Pole arrays follow the same layout as the actual ones: index 0 for
                            // P1, index 1 for P2.
                            AxisX5_TargetPoles[0] = targetpoleFreq;
                            TargetCompensatorGain_Poles[0] = targetpoleGain;
                            AxisX5_TargetPoles[1] = targetpole2Freq;
                            TargetCompensatorGain_Poles[1] = targetpole2Gain;

                            // Same entry order as the actual marker lists: first pole, second
                            // pole, first zero, second zero.
                            targetCompensator_GainPoles.Add(new KeyValuePair<double, double>(targetpoleFreq, targetpoleGain));
                            targetCompensator_GainPoles.Add(new KeyValuePair<double, double>(targetpole2Freq, targetpole2Gain));
                            targetCompensator_GainZeroes.Add(new KeyValuePair<double, double>(targetzeroFreq, targetzeroGain));
                            targetCompensator_GainZeroes.Add(new KeyValuePair<double, double>(targetzero2Freq, targetzero2Gain));
                        }

                        // ITH-to-Vout reference: this evaluates Gcv over the same frequency grid,
                        // using its own TransferFunc instance. It also places markers at the LC
                        // double pole and the output-capacitor ESR zero frequencies that
                        // circuitPara holds.
                        if (checkboxPlotIthToVout.IsChecked == true)
                        {
                            // A separate instance from Compensator_pt; the compensator calls above
                            // do not use it.
                            TransferFunc Vout_VITH_pt = new TransferFunc();
                            // hasSync starts true, and only a configuration type of exactly 1
                            // clears it. Any other value, 0 included, is passed to Gcv as
                            // synchronous.
                            bool hasSync = true;

                            if (outputRailData.SynchronousOrNonSynchronousConfigurationType == 1)
                                hasSync = false;

                            double RdsonControl = Convert.ToDouble(outputRailData.lossEstimateCtrl.RdsControlStage1) / outputRailData.lossEstimateCtrl.NumOfControlMosfetsStage1;
                            if (outputRailData.lossEstimateCtrl.NumOfControlMosfetsStage1 == 0) RdsonControl = 0;
                            double RdsonSync = Convert.ToDouble(outputRailData.lossEstimateCtrl.RdsSyncStage1) / outputRailData.lossEstimateCtrl.NumOfSyncMosfetsStage1;
                            if (outputRailData.lossEstimateCtrl.NumOfSyncMosfetsStage1 == 0) RdsonSync = 0;
                            // Vforward and TonMin are read once into locals and then used
                            // unchanged by all three Gcv calls in this block.
                            double Vforward = outputRailData.Vforward;
                            double TonMin = Convert.ToDouble(outputRailData.TonMin);
                            // The Coc group starts as the plain rail values. The tuple is seeded
                            // with the same four, so when no internal capacitor is merged, Coc,
                            // ESRc, ESLc and Numc reach Gcv unchanged.
                            double Coc = outputRailData.Coc;
                            double ESRc = outputRailData.ESRc;
                            double ESLc = outputRailData.ESLc;
                            double Numc = outputRailData.Numc;
                            // The seed keeps Item1 to Item4 equal to the external values, matching
                            // the locals when the merge below is skipped.
                            Tuple<double, double, double, double> vout_vith_tuple = new Tuple<double, double, double, double>(Coc, ESRc, ESLc, Numc);
                            // Internal output capacitance is merged only when the IC reports
                            // having it and all four internal values are non-zero: capacitance,
                            // ESR, ESL and count. If any one is zero, the internal part is ignored
                            // entirely rather than partly included.
                            if ((bool)(outputRailData.icPara.HasInterOutputCap &&
                                outputRailData.intComponents.IntOutputC != 0 &&
                                outputRailData.intComponents.IntOutputESR != 0 &&
                                outputRailData.intComponents.IntOutputESL != 0 &&
                                outputRailData.intComponents.IntOutputCNum != 0))
                            {
                                // CombineIntAndExtCoutAndReturnEquivParams takes the internal set
                                // first, then the external set. Its result is read as equivalent
                                // capacitance, ESR, ESL and count, in the Item1 to Item4 order
                                // used below.
                                vout_vith_tuple = CombineIntAndExtCoutAndReturnEquivParams(
                                                            outputRailData.intComponents.IntOutputC,
                                                            outputRailData.intComponents.IntOutputESR,
                                                            outputRailData.intComponents.IntOutputESL,
                                                            outputRailData.intComponents.IntOutputCNum,
                                                            outputRailData.Coc, outputRailData.ESRc,
                                                            outputRailData.ESLc,
                                                            outputRailData.Numc);
                                // The four locals are replaced so that every later Gcv call, sweep
                                // and markers alike, sees the equivalent bank instead of the
                                // external one.
                                Coc = vout_vith_tuple.Item1;
                                ESRc = vout_vith_tuple.Item2;
                                ESLc = vout_vith_tuple.Item3;
                                Numc = vout_vith_tuple.Item4;
                            }

                            // Third sweep on the same grid. Results go to
                            // ITHToVoutReferenceGainY5, ITHToVoutReferencePhaseY5 and AxisX5_3,
                            // which need at least 100 elements each.
                            for (int i = 0; i < 100; i++)
                            {

                                // Same grid as the other sweeps, so reference point i lines up in
                                // frequency with compensator point i.
                                double t = Math.Pow(10, LogMINFREQ + i * PlotStep);
                                // Gcv's inputs are positional. They cover the Cob and Coc groups
                                // (the Coc group possibly merged above), operating point,
                                // switching frequency, inductor, sense network, slope compensation
                                // and control type. Switch resistances and forward drop,
                                // sense-amplifier internals, the Cobf and Cocf groups, Ls, DCRs
                                // and the LC-filter flags follow. Gcv is called six times in this
                                // method, so a signature change has to reach all six.
                                Complex response = Vout_VITH_pt.Gcv(t,
                                                                        outputRailData.Cob,
                                                                        outputRailData.ESRb,
                                                                        outputRailData.ESLb,
                                                                        outputRailData.Numb,

                                                                        Coc,
                                                                        ESRc, ESLc, Numc,

                                                                        outputRailData.VinToCalc,
                                                                        outputRailData.OutputVol,
                                                                        outputRailData.IoToCalc,
                                                                        outputRailData.SwitchingFreq,
                                                                        outputRailData.Lo,
                                                                        outputRailData.DCR,
                                                                        outputRailData.SenseC,
                                                                        outputRailData.SenseRs,
                                                                        outputRailData.SenseRp,
                                                                        outputRailData.icPara.SlopCompSlop,
                                                                        outputRailData.Rsense,
                                                                        outputRailData.CurrentSensingConfigurationType,
                                                                        outputRailData.Ilim,
                                                                        outputRailData.icPara.Vith,
                                                                        outputRailData.icPara.IlimOfSlopeCompSlope,
                                                                        outputRailData.NPh,
                                                                        outputRailData.icPara.ControlType,
                                                                        outputRailData.icPara.CurrentSenseDCPathGainKc,
                                                                        outputRailData.SenseRsDC,
                                                                        outputRailData.SenseCDC,
                                                                        outputRailData.intComponents.UltraLowDCRSensingInternalRx,
                                                                        outputRailData.intComponents.UltraLowDCRSensingInternalCx,
                                                                        hasSync,
                                                                        TonMin,
                                                                        outputRailData.lossEstimateCtrl.RdsControlStage1,
                                                                        Vforward,
                                                                        outputRailData.PartTopology,
                                                                        outputRailData.OutputCur,
                                                                        outputRailData.lossEstimateCtrl.RdsControlStage1,
                                                                        outputRailData.lossEstimateCtrl.RdsSyncStage1,
                                                                        outputRailData.icPara.IoutProgType,
                                                                        outputRailData.IlimRangeSelectedMaxValue,
                                                                        outputRailData.SenseCdcr2, dcrSensingNetworkHasCdcr2,
                                                                        outputRailData.icPara.Amod,
                                                                        outputRailData.Mode,
                                                                        outputRailData.icPara.HasNoKcGainForStdDCRSensing,
                                                                        outputRailData.icPara.HasAthFixed, outputRailData.FixedAth,
                                                                        outputRailData.icPara.CurrentSensingAmpRx,
                                                                        outputRailData.icPara.CurrentSensingAmpGm,
                                                                        outputRailData.icPara.CurrentSensingAmpRcs1,
                                                                        outputRailData.icPara.CurrentSensingAmpRcs2,
                                                                        outputRailData.icPara.CurrentSensingAmpCcs1,
                                                                        outputRailData.icPara.CurrentSensingAmpCcs2,
                                                                        outputRailData.icPara.CurrentSensingAmpRcs3,
                                                                        outputRailData.icPara.CurrentSensingAmpCcs3,
                                                                        outputRailData.icPara.CurrentSensingAmpRceaFilter,
                                                                        outputRailData.icPara.CurrentSensingAmpCceaFilter,
                                                                        outputRailData.icPara.CanDoUltraLowDCRSensing,
                                                                        outputRailData.icPara.CanDoUltraLowRsenseSensing,
                                                                        outputRailData.SenseRsDC2,
                                                                        outputRailData.Cobf,
                                                                        outputRailData.ESRbf,
                                                                        outputRailData.ESLbf,
                                                                        outputRailData.Numbf,
                                                                        outputRailData.Cocf,
                                                                        outputRailData.ESRcf,
                                                                        outputRailData.ESLcf,
                                                                        outputRailData.Numcf,
                                                                        outputRailData.Ls,
                                                                        outputRailData.DCRs,
                                                                        outputRailData.OutputLCFilterEnabled,
                                                                        outputRailData.OutputLCFilterSensingIsLocal,
                                                                        outputRailData.OutputLCFilterSensingIsRemote);

                                // Stored twice like the compensator curve: in the reference arrays
                                // and in the frequency-keyed lists used for axis sizing.
                                ITHToVoutReferenceGainY5[i] = Gain(response);
                                ITHToVoutReferencePhaseY5[i] = PhaseDeg(response);
                                AxisX5_3[i] = t;
                                ithToVoutReference_Gain.Add(new KeyValuePair<double, double>(t, ITHToVoutReferenceGainY5[i]));
                                ithToVoutReference_Phase.Add(new KeyValuePair<double, double>(t, ITHToVoutReferencePhaseY5[i]));
                            }

                            // The LC double-pole frequency is read from circuitPara, not computed
                            // here. It reflects whatever circuitPara last calculated, and this
                            // method does not refresh it.
                            double polefreqvt = outputRailData.circuitPara.LCDoublePole;
                            // Gain at the double-pole frequency, using the same Gcv inputs as the
                            // sweep so the marker sits on the reference curve.
                            Complex polevt = Vout_VITH_pt.Gcv(polefreqvt,
                                                                        outputRailData.Cob,
                                                                        outputRailData.ESRb,
                                                                        outputRailData.ESLb,
                                                                        outputRailData.Numb,

                                                                        Coc,
                                                                        ESRc, ESLc, Numc,

                                                                        outputRailData.VinToCalc,
                                                                        outputRailData.OutputVol,
                                                                        outputRailData.IoToCalc,
                                                                        outputRailData.SwitchingFreq,
                                                                        outputRailData.Lo,
                                                                        outputRailData.DCR,
                                                                        outputRailData.SenseC,
                                                                        outputRailData.SenseRs,
                                                                        outputRailData.SenseRp,
                                                                        outputRailData.icPara.SlopCompSlop,
                                                                        outputRailData.Rsense,
                                                                        outputRailData.CurrentSensingConfigurationType,
                                                                        outputRailData.Ilim,
                                                                        outputRailData.icPara.Vith,
                                                                        outputRailData.icPara.IlimOfSlopeCompSlope,
                                                                        outputRailData.NPh,
                                                                        outputRailData.icPara.ControlType,
                                                                        outputRailData.icPara.CurrentSenseDCPathGainKc,
                                                                        outputRailData.SenseRsDC,
                                                                        outputRailData.SenseCDC,
                                                                        outputRailData.intComponents.UltraLowDCRSensingInternalRx,
                                                                        outputRailData.intComponents.UltraLowDCRSensingInternalCx,
                                                                        hasSync,
                                                                        TonMin,
                                                                        outputRailData.lossEstimateCtrl.RdsControlStage1,
                                                                        Vforward,
                                                                        outputRailData.PartTopology,
                                                                        outputRailData.OutputCur,
                                                                        outputRailData.lossEstimateCtrl.RdsControlStage1,
                                                                        outputRailData.lossEstimateCtrl.RdsSyncStage1,
                                                                        outputRailData.icPara.IoutProgType,
                                                                        outputRailData.IlimRangeSelectedMaxValue,
                                                                        outputRailData.SenseCdcr2, dcrSensingNetworkHasCdcr2,
                                                                        outputRailData.icPara.Amod,
                                                                        outputRailData.Mode,
                                                                        outputRailData.icPara.HasNoKcGainForStdDCRSensing,
                                                                        outputRailData.icPara.HasAthFixed, outputRailData.FixedAth,
                                                                        outputRailData.icPara.CurrentSensingAmpRx,
                                                                        outputRailData.icPara.CurrentSensingAmpGm,
                                                                        outputRailData.icPara.CurrentSensingAmpRcs1,
                                                                        outputRailData.icPara.CurrentSensingAmpRcs2,
                                                                        outputRailData.icPara.CurrentSensingAmpCcs1,
                                                                        outputRailData.icPara.CurrentSensingAmpCcs2,
                                                                        outputRailData.icPara.CurrentSensingAmpRcs3,
                                                                        outputRailData.icPara.CurrentSensingAmpCcs3,
                                                                        outputRailData.icPara.CurrentSensingAmpRceaFilter,
                                                                        outputRailData.icPara.CurrentSensingAmpCceaFilter,
                                                                        outputRailData.icPara.CanDoUltraLowDCRSensing,
                                                                        outputRailData.icPara.CanDoUltraLowRsenseSensing,
                                                                        outputRailData.SenseRsDC2,
                                                                        outputRailData.Cobf,
                                                                        outputRailData.ESRbf,
                                                                        outputRailData.ESLbf,
                                                                        outputRailData.Numbf,
                                                                        outputRailData.Cocf,
                                                                        outputRailData.ESRcf,
                                                                        outputRailData.ESLcf,
                                                                        outputRailData.Numcf,
                                                                        outputRailData.Ls,
                                                                        outputRailData.DCRs,
                                                                        outputRailData.OutputLCFilterEnabled,
                                                                        outputRailData.OutputLCFilterSensingIsLocal,
                                                                        outputRailData.OutputLCFilterSensingIsRemote);
                            // This one gain value is used for both pole markers below.
                            double polevt_gain = Gain(polevt);


                            // The ESR-zero frequency is also taken as circuitPara already holds
                            // it. Its gain is obtained from another Gcv call.
                            double zerofreqvt = outputRailData.circuitPara.CoutBulkESRZero;
                            Complex zerovt = Vout_VITH_pt.Gcv(zerofreqvt,
                                                                        outputRailData.Cob,
                                                                        outputRailData.ESRb,
                                                                        outputRailData.ESLb,
                                                                        outputRailData.Numb,

                                                                        Coc,
                                                                        ESRc, ESLc, Numc,

                                                                        outputRailData.VinToCalc,
                                                                        outputRailData.OutputVol,
                                                                        outputRailData.OutputCur,
                                                                        outputRailData.SwitchingFreq,
                                                                        outputRailData.Lo,
                                                                        outputRailData.DCR,
                                                                        outputRailData.SenseC,
                                                                        outputRailData.SenseRs,
                                                                        outputRailData.SenseRp,
                                                                        outputRailData.icPara.SlopCompSlop,
                                                                        outputRailData.Rsense,
                                                                        outputRailData.CurrentSensingConfigurationType,
                                                                        outputRailData.Ilim,
                                                                        outputRailData.icPara.Vith,
                                                                        outputRailData.icPara.IlimOfSlopeCompSlope,
                                                                        outputRailData.NPh,
                                                                        outputRailData.icPara.ControlType,
                                                                        outputRailData.icPara.CurrentSenseDCPathGainKc,
                                                                        outputRailData.SenseRsDC,
                                                                        outputRailData.SenseCDC,
                                                                        outputRailData.intComponents.UltraLowDCRSensingInternalRx,
                                                                        outputRailData.intComponents.UltraLowDCRSensingInternalCx,
                                                                        hasSync,
                                                                        TonMin,
                                                                        outputRailData.lossEstimateCtrl.RdsControlStage1,
                                                                        Vforward,
                                                                        outputRailData.PartTopology,
                                                                        outputRailData.OutputCur,
                                                                        outputRailData.lossEstimateCtrl.RdsControlStage1,
                                                                        outputRailData.lossEstimateCtrl.RdsSyncStage1,
                                                                        outputRailData.icPara.IoutProgType,
                                                                        outputRailData.IlimRangeSelectedMaxValue,
                                                                        outputRailData.SenseCdcr2, dcrSensingNetworkHasCdcr2,
                                                                        outputRailData.icPara.Amod,
                                                                        outputRailData.Mode,
                                                                        outputRailData.icPara.HasNoKcGainForStdDCRSensing,
                                                                        outputRailData.icPara.HasAthFixed, outputRailData.FixedAth,
                                                                        outputRailData.icPara.CurrentSensingAmpRx,
                                                                        outputRailData.icPara.CurrentSensingAmpGm,
                                                                        outputRailData.icPara.CurrentSensingAmpRcs1,
                                                                        outputRailData.icPara.CurrentSensingAmpRcs2,
                                                                        outputRailData.icPara.CurrentSensingAmpCcs1,
                                                                        outputRailData.icPara.CurrentSensingAmpCcs2,
                                                                        outputRailData.icPara.CurrentSensingAmpRcs3,
                                                                        outputRailData.icPara.CurrentSensingAmpCcs3,
                                                                        outputRailData.icPara.CurrentSensingAmpRceaFilter,
                                                                        outputRailData.icPara.CurrentSensingAmpCceaFilter,
                                                                        outputRailData.icPara.CanDoUltraLowDCRSensing,
                                                                        outputRailData.icPara.CanDoUltraLowRsenseSensing,
                                                                        outputRailData.SenseRsDC2,
                                                                        outputRailData.Cobf,
                                                                        outputRailData.ESRbf,
                                                                        outputRailData.ESLbf,
                                                                        outputRailData.Numbf,
                                                                        outputRailData.Cocf,
                                                                        outputRailData.ESRcf,
                                                                        outputRailData.ESLcf,
                                                                        outputRailData.Numcf,
                                                                        outputRailData.Ls,
                                                                        outputRailData.DCRs,
                                                                        outputRailData.OutputLCFilterEnabled,
                                                                        outputRailData.OutputLCFilterSensingIsLocal,
                                                                        outputRailData.OutputLCFilterSensingIsRemote);
                            // Gain at the ESR zero, used for the single zero marker.
                            double zerovt_gain = Gain(zerovt);

                            // The double pole is drawn as two markers at the same frequency and
                            // height, filling indices 0 and 1 of the pole arrays. Only index 0 of
                            // the zero arrays is written, so those arrays need just one element.
                            ITHToVoutReferenceGain_Poles[0] = polevt_gain;
                            ITHToVoutReferenceGain_Poles[1] = polevt_gain;
                            AxisX5_LCDoublePole[0] = polefreqvt;
                            AxisX5_LCDoublePole[1] = polefreqvt;
                            // ITHToVoutReferenceGain_Zeroes and AxisX5_CoutBulkESRZeroes both use
                            // index 0 only.
                            ITHToVoutReferenceGain_Zeroes[0] = zerovt_gain;
                            AxisX5_CoutBulkESRZeroes[0] = zerofreqvt;

                            // Two identical entries are added on purpose, one per pole of the
                            // double pole, matching the two array slots above.
                            ithToVoutReference_GainPoles.Add(new KeyValuePair<double, double>(polefreqvt, polevt_gain));
                            ithToVoutReference_GainPoles.Add(new KeyValuePair<double, double>(polefreqvt, polevt_gain));
                            // One ESR-zero entry, keyed by its frequency.
                            ithToVoutReference_GainZeroes.Add(new KeyValuePair<double, double>(zerofreqvt, zerovt_gain));

                        }

                        // Leaves the switch. The shared axis, strip and title code below runs for
                        // every topology, including one that matched no case.
                        break;
                    }
                    // Boost path: only the compensator curve is swept, through AsBoost. AsBoost
                    // takes no feedback-network parts, non-ideal amplifier settings or divider
                    // options. No markers, target or ITH-to-Vout curves are produced, so those
                    // lists stay empty and the two plot check boxes have no effect.
                    case "Boost":

                        // Same 100-point grid and 100-element array requirement as the Buck sweep.
                        for (int i = 0; i < 100; i++)
                        {

                            // Same log-spaced frequency formula as every other sweep in the
                            // method.
                            double t = Math.Pow(10, LogMINFREQ + i * PlotStep);
                            // After NIc, AsBoost expects IsMasterSlave, NPhSlave,
                            // RthAreParalleledForPolyPhase, ControlType, CompensatorHFPole and
                            // CanDisableOtherRothForPara. That order differs from As, so copying
                            // an argument list between the two calls would misplace values.
                            Complex response = Compensator_pt.AsBoost(t, outputRailData.Cthp,
                                                                 outputRailData.intComponents.IntCthp,
                                                                 outputRailData.Cth,
                                                                 outputRailData.intComponents.IntCth,
                                                                 outputRailData.Rth,
                                                                 outputRailData.intComponents.IntRth,
                                                                 outputRailData.icPara.Roth,
                                                                 outputRailData.icPara.Gm,
                                                                 outputRailData.CompConfigurationType,
                                                                 outputRailData.icPara.CanDisableInterComp,
                                                                 outputRailData.icPara.HasInterComp,
                                                                 outputRailData.Ccomp,
                                                                 outputRailData.NPh,
                                                                 outputRailData.icPara.CanDisableOtherGmForPara,
                                                                 outputRailData.NIc,
                                                                 outputRailData.icPara.IsMasterSlave,
                                                                 outputRailData.NPhSlave, outputRailData.icPara.RthAreParalleledForPolyPhase, outputRailData.icPara.ControlType, outputRailData.icPara.CompensatorHFPole, outputRailData.icPara.CanDisableOtherRothForPara);
                            // Same double storage as the Buck curve: GainY5, PhaseY5 and AxisX5,
                            // plus the compensator lists.
                            GainY5[i] = Gain(response);
                            PhaseY5[i] = PhaseDeg(response);
                            AxisX5[i] = t;
                            compensator_Gain.Add(new KeyValuePair<double, double>(t, GainY5[i]));
                            compensator_Phase.Add(new KeyValuePair<double, double>(t, PhaseY5[i]));
                        }

                        // Leaves the switch after the single sweep; the marker arrays are not
                        // written on this path.
                        break;

                    // Buck-Boost picks its compensator model from outputRailData.Mode. Exactly
                    // "Buck" reuses the full Buck procedure, and exactly "Boost" runs the single
                    // AsBoost sweep. Any other Mode string produces no curves and leaves every
                    // list empty.
                    case "Buck-Boost":

                        // In this branch, the same Mode value is also passed to Gcv as one of its
                        // arguments.
                        if (outputRailData.Mode == "Buck")
                        {
                            // Local copies of the five feedback parts under Buck-Boost-specific
                            // names. They fill the same As positions as C1 to C2 in the Buck case.
                            // The target block overwrites them after the actual calculations, just
                            // as it does there.
                            double C1tofb5actual;
                            double R2tofb5actual;
                            double C3tofb5actual;
                            double R3tofb5actual;
                            double C2tofb5actual;

                            // Same nullable check as the Buck case: only a definite tick builds
                            // the actual curve from the targets.
                            if (checkboxSetActualToTarget.IsChecked == true)
                            {
                                // Same dependency chain as the Buck case: C1, then R2 from C1, C3,
                                // R3 from C3, and C2 from R2.
                                C1tofb5actual = outputRailData.circuitPara.CalcUserC1(outputRailData.RfbTopActual, outputRailData.CompensatorGain);
                                R2tofb5actual = outputRailData.circuitPara.CalcUserR2(C1tofb5actual, outputRailData.Z1);
                                C3tofb5actual = outputRailData.circuitPara.CalcUserC3(outputRailData.RfbTopActual, outputRailData.Z2);
                                R3tofb5actual = outputRailData.circuitPara.CalcUserR3(C3tofb5actual, outputRailData.P1);
                                C2tofb5actual = outputRailData.circuitPara.CalcUserC2(R2tofb5actual, outputRailData.P2);
                            }
                            else
                            {
                                // Otherwise the stored part values are used unchanged.
                                C1tofb5actual = outputRailData.C1;
                                R2tofb5actual = outputRailData.R2;
                                C3tofb5actual = outputRailData.C3;
                                R3tofb5actual = outputRailData.R3;
                                C2tofb5actual = outputRailData.C2;
                            }

                            // Same 100-point sweep into GainY5, PhaseY5 and AxisX5 as the Buck
                            // case.
                            for (int i = 0; i < 100; i++)
                            {

                                // Same frequency formula as every other sweep.
                                double t = Math.Pow(10, LogMINFREQ + i * PlotStep);
                                // Same As argument order as the Buck sweep, with the tofb5actual
                                // locals in the R3, C3, R2, C1, C2 positions.
                                Complex response = Compensator_pt.As(t, outputRailData.Cthp,
                                                                 outputRailData.intComponents.IntCthp,
                                                                 outputRailData.Cth,
                                                                 outputRailData.intComponents.IntCth,
                                                                 outputRailData.Rth,
                                                                 outputRailData.intComponents.IntRth,
                                                                 outputRailData.icPara.Roth,
                                                                 outputRailData.icPara.Gm,
                                                                 outputRailData.CompConfigurationType,
                                                                 outputRailData.icPara.CanDisableInterComp,
                                                                 outputRailData.icPara.HasInterComp,
                                                                 outputRailData.Ccomp,
                                                                 outputRailData.NPh,
                                                                 outputRailData.icPara.CanDisableOtherGmForPara,
                                                                 outputRailData.NIc,
                                                                 outputRailData.icPara.ControlType,
                                                                 outputRailData.RfbTopActual, R3tofb5actual, C3tofb5actual, R2tofb5actual, C1tofb5actual, C2tofb5actual,
                                                                 outputRailData.icPara.IncludeNonIdealEASpecs,
                                                                 outputRailData.icPara.NonIdealEAAvol,
                                                                 outputRailData.icPara.NonIdealEAGBW,
                                                                 outputRailData.icPara.NonIdealEASlope,
                                                                 outputRailData.icPara.RthAreParalleledForPolyPhase,
                                                                 outputRailData.icPara.IsMasterSlave,
                                                                 outputRailData.NPhSlave, outputRailData.icPara.ExcludeFBDividerGain, outputRailData.R1, outputRailData.icPara.HasInterCthpOnly, outputRailData.icPara.CompensatorHFPole, outputRailData.icPara.CanDisableOtherRothForPara);
                                // Same storage as the Buck curve.
                                GainY5[i] = Gain(response);
                                PhaseY5[i] = PhaseDeg(response);
                                AxisX5[i] = t;
                                compensator_Gain.Add(new KeyValuePair<double, double>(t, GainY5[i]));
                                compensator_Phase.Add(new KeyValuePair<double, double>(t, PhaseY5[i]));
                            }

                            //finding the two zeroes in Compensator
                            double zeroFreq = outputRailData.circuitPara.CalcfZ1Actual(outputRailData.icPara.ControlType, partTopology, outputRailData.NPh, outputRailData.RfbTopActual, outputRailData.RfbBotActual, R2tofb5actual, R3tofb5actual, C1tofb5actual, C2tofb5actual, C3tofb5actual);
                            // The marker formulas here receive partTopology, which is "Buck-Boost"
                            // in this case, not the Mode string. CalcfZ1Actual and its siblings
                            // therefore see the topology rather than the active mode.
                            Complex zeroType = Compensator_pt.As(zeroFreq, outputRailData.Cthp,
                                                                       outputRailData.intComponents.IntCthp,
                                                                       outputRailData.Cth,
                                                                       outputRailData.intComponents.IntCth,
                                                                       outputRailData.Rth,
                                                                       outputRailData.intComponents.IntRth,
                                                                       outputRailData.icPara.Roth,
                                                                       outputRailData.icPara.Gm,
                                                                       outputRailData.CompConfigurationType,
                                                                       outputRailData.icPara.CanDisableInterComp,
                                                                       outputRailData.icPara.HasInterComp,
                                                                       outputRailData.Ccomp,
                                                                       outputRailData.NPh,
                                                                       outputRailData.icPara.CanDisableOtherGmForPara,
                                                                       outputRailData.NIc,
                                                                       outputRailData.icPara.ControlType,
                                                                       outputRailData.RfbTopActual, R3tofb5actual, C3tofb5actual, R2tofb5actual, C1tofb5actual, C2tofb5actual,
                                                                       outputRailData.icPara.IncludeNonIdealEASpecs,
                                                                       outputRailData.icPara.NonIdealEAAvol,
                                                                       outputRailData.icPara.NonIdealEAGBW,
                                                                       outputRailData.icPara.NonIdealEASlope,
                                                                       outputRailData.icPara.RthAreParalleledForPolyPhase,
                                                                       outputRailData.icPara.IsMasterSlave,
                                                                       outputRailData.NPhSlave,
                                                                       outputRailData.icPara.ExcludeFBDividerGain, outputRailData.R1, outputRailData.icPara.HasInterCthpOnly, outputRailData.icPara.CompensatorHFPole, outputRailData.icPara.CanDisableOtherRothForPara);
                            // Magnitude only, as in the Buck case.
                            double zeroGain = this.Gain(zeroType);
                            if (zeroGain == double.PositiveInfinity || zeroGain == double.NegativeInfinity || zeroGain == double.NaN || zeroFreq == double.PositiveInfinity || zeroFreq == double.NegativeInfinity || zeroFreq == double.NaN)
                                IsValueToBeDeterminedCompensator = true;
                            // Second zero, with the same arguments as the first formula.
                            double zero2Freq = outputRailData.circuitPara.CalcfZ2Actual(outputRailData.icPara.ControlType, partTopology, outputRailData.NPh, outputRailData.RfbTopActual, outputRailData.RfbBotActual, R2tofb5actual, R3tofb5actual, C1tofb5actual, C2tofb5actual, C3tofb5actual);
                            Complex zero2Type = Compensator_pt.As(zero2Freq, outputRailData.Cthp,
                                                                             outputRailData.intComponents.IntCthp,
                                                                             outputRailData.Cth,
                                                                             outputRailData.intComponents.IntCth,
                                                                             outputRailData.Rth,
                                                                             outputRailData.intComponents.IntRth,
                                                                             outputRailData.icPara.Roth,
                                                                             outputRailData.icPara.Gm,
                                                                             outputRailData.CompConfigurationType,
                                                                             outputRailData.icPara.CanDisableInterComp,
                                                                             outputRailData.icPara.HasInterComp,
                                                                             outputRailData.Ccomp,
                                                                             outputRailData.NPh,
                                                                             outputRailData.icPara.CanDisableOtherGmForPara,
                                                                             outputRailData.NIc,
                                                                             outputRailData.icPara.ControlType,
                                                                             outputRailData.RfbTopActual, R3tofb5actual, C3tofb5actual, R2tofb5actual, C1tofb5actual, C2tofb5actual,
                                                                             outputRailData.icPara.IncludeNonIdealEASpecs,
                                                                             outputRailData.icPara.NonIdealEAAvol,
                                                                             outputRailData.icPara.NonIdealEAGBW,
                                                                             outputRailData.icPara.NonIdealEASlope,
                                                                             outputRailData.icPara.RthAreParalleledForPolyPhase,
                                                                             outputRailData.icPara.IsMasterSlave,
                                                                             outputRailData.NPhSlave,
                                                                             outputRailData.icPara.ExcludeFBDividerGain, outputRailData.R1, outputRailData.icPara.HasInterCthpOnly, outputRailData.icPara.CompensatorHFPole, outputRailData.icPara.CanDisableOtherRothForPara);
                            double zeroGain2 = this.Gain(zero2Type);
                            if (zeroGain2 == double.PositiveInfinity || zeroGain2 == double.NegativeInfinity || zeroGain2 == double.NaN || zero2Freq == double.PositiveInfinity || zero2Freq == double.NegativeInfinity || zero2Freq == double.NaN)
                                IsValueToBeDeterminedCompensator = true;

                            // First pole, from CalcfP1Actual with the same argument set.
                            double poleFreq = outputRailData.circuitPara.CalcfP1Actual(outputRailData.icPara.ControlType, partTopology, outputRailData.NPh, outputRailData.RfbTopActual, outputRailData.RfbBotActual, R2tofb5actual, R3tofb5actual, C1tofb5actual, C2tofb5actual, C3tofb5actual);
                            Complex poleType = Compensator_pt.As(poleFreq, outputRailData.Cthp,
                                                               outputRailData.intComponents.IntCthp,
                                                               outputRailData.Cth,
                                                               outputRailData.intComponents.IntCth,
                                                               outputRailData.Rth,
                                                               outputRailData.intComponents.IntRth,
                                                               outputRailData.icPara.Roth,
                                                               outputRailData.icPara.Gm,
                                                               outputRailData.CompConfigurationType,
                                                               outputRailData.icPara.CanDisableInterComp,
                                                               outputRailData.icPara.HasInterComp,
                                                               outputRailData.Ccomp,
                                                               outputRailData.NPh,
                                                               outputRailData.icPara.CanDisableOtherGmForPara,
                                                               outputRailData.NIc,
                                                               outputRailData.icPara.ControlType,
                                                               outputRailData.RfbTopActual, R3tofb5actual, C3tofb5actual, R2tofb5actual, C1tofb5actual, C2tofb5actual,
                                                               outputRailData.icPara.IncludeNonIdealEASpecs,
                                                               outputRailData.icPara.NonIdealEAAvol,
                                                               outputRailData.icPara.NonIdealEAGBW,
                                                               outputRailData.icPara.NonIdealEASlope,
                                                               outputRailData.icPara.RthAreParalleledForPolyPhase,
                                                               outputRailData.icPara.IsMasterSlave,
                                                               outputRailData.NPhSlave,
                                                               outputRailData.icPara.ExcludeFBDividerGain, outputRailData.R1, outputRailData.icPara.HasInterCthpOnly, outputRailData.icPara.CompensatorHFPole, outputRailData.icPara.CanDisableOtherRothForPara);
                            double poleGain = this.Gain(poleType);
                            if (poleGain == double.PositiveInfinity || poleGain == double.NegativeInfinity || poleGain == double.NaN || poleFreq == double.PositiveInfinity || poleFreq == double.NegativeInfinity || poleFreq == double.NaN)
                                IsValueToBeDeterminedCompensator = true;
                            // Second pole, from CalcfP2Actual; nothing here orders it against the
                            // first.
                            double pole2Freq = outputRailData.circuitPara.CalcfP2Actual(outputRailData.icPara.ControlType, partTopology, outputRailData.NPh, outputRailData.RfbTopActual, outputRailData.RfbBotActual, R2tofb5actual, R3tofb5actual, C1tofb5actual, C2tofb5actual, C3tofb5actual);
                            Complex pole2Type = Compensator_pt.As(pole2Freq, outputRailData.Cthp,
                                                                               outputRailData.intComponents.IntCthp,
                                                                               outputRailData.Cth,
                                                                               outputRailData.intComponents.IntCth,
                                                                               outputRailData.Rth,
                                                                               outputRailData.intComponents.IntRth,
                                                                               outputRailData.icPara.Roth,
                                                                               outputRailData.icPara.Gm,
                                                                               outputRailData.CompConfigurationType,
                                                                               outputRailData.icPara.CanDisableInterComp,
                                                                               outputRailData.icPara.HasInterComp,
                                                                               outputRailData.Ccomp,
                                                                               outputRailData.NPh,
                                                                               outputRailData.icPara.CanDisableOtherGmForPara,
                                                                               outputRailData.NIc,
                                                                               outputRailData.icPara.ControlType,
                                                                               outputRailData.RfbTopActual, R3tofb5actual, C3tofb5actual, R2tofb5actual, C1tofb5actual, C2tofb5actual,
                                                                               outputRailData.icPara.IncludeNonIdealEASpecs,
                                                                               outputRailData.icPara.NonIdealEAAvol,
                                                                               outputRailData.icPara.NonIdealEAGBW,
                                                                               outputRailData.icPara.NonIdealEASlope,
                                                                               outputRailData.icPara.RthAreParalleledForPolyPhase,
                                                                               outputRailData.icPara.IsMasterSlave,
                                                                               outputRailData.NPhSlave,
                                                                               outputRailData.icPara.ExcludeFBDividerGain, outputRailData.R1, outputRailData.icPara.HasInterCthpOnly, outputRailData.icPara.CompensatorHFPole, outputRailData.icPara.CanDisableOtherRothForPara);
                            double pole2Gain = this.Gain(pole2Type);
                            if (pole2Gain == double.PositiveInfinity || pole2Gain == double.NegativeInfinity || pole2Gain == double.NaN || pole2Freq == double.PositiveInfinity || pole2Freq == double.NegativeInfinity || pole2Freq == double.NaN)
                                IsValueToBeDeterminedCompensator = true;

                            // Writes the same two-element marker arrays as the Buck case, so
                            // whichever path ran last determines their contents.
                            AxisX5_Zeroes[0] = zeroFreq;
                            CompensatorGain_Zeroes[0] = zeroGain;
                            AxisX5_Zeroes[1] = zero2Freq;
                            CompensatorGain_Zeroes[1] = zeroGain2;

                            AxisX5_Poles[0] = poleFreq;
                            CompensatorGain_Poles[0] = poleGain;
                            AxisX5_Poles[1] = pole2Freq;
                            CompensatorGain_Poles[1] = pole2Gain;

                            // Same entry order as the Buck case: first pole, second pole, then the
                            // two zeroes.
                            compensator_GainPoles.Add(new KeyValuePair<double, double>(poleFreq, poleGain));
                            compensator_GainPoles.Add(new KeyValuePair<double, double>(pole2Freq, pole2Gain));
                            compensator_GainZeroes.Add(new KeyValuePair<double, double>(zeroFreq, zeroGain));
                            compensator_GainZeroes.Add(new KeyValuePair<double, double>(zero2Freq, zeroGain2));

                            // Target overlay for Buck mode: the same steps as the Buck case,
                            // overwriting the tofb5actual locals after the actual markers are
                            // done.
                            if (checkboxPlotTargetCompensator.IsChecked == true)
                            {
                                // Same derivation chain, producing target-derived parts.
                                C1tofb5actual = outputRailData.circuitPara.CalcUserC1(outputRailData.RfbTopActual, outputRailData.CompensatorGain);
                                R2tofb5actual = outputRailData.circuitPara.CalcUserR2(C1tofb5actual, outputRailData.Z1);
                                C3tofb5actual = outputRailData.circuitPara.CalcUserC3(outputRailData.RfbTopActual, outputRailData.Z2);
                                R3tofb5actual = outputRailData.circuitPara.CalcUserR3(C3tofb5actual, outputRailData.P1);
                                C2tofb5actual = outputRailData.circuitPara.CalcUserC2(R2tofb5actual, outputRailData.P2);

                                // Target sweep into TargetCompensatorGainY5,
                                // TargetCompensatorPhaseY5 and AxisX5_2.
                                for (int i = 0; i < 100; i++)
                                {

                                    double t = Math.Pow(10, LogMINFREQ + i * PlotStep);
                                    // Identical to the actual call except that the locals now hold
                                    // target-derived parts.
                                    Complex response = Compensator_pt.As(t, outputRailData.Cthp,
                                                                     outputRailData.intComponents.IntCthp,
                                                                     outputRailData.Cth,
                                                                     outputRailData.intComponents.IntCth,
                                                                     outputRailData.Rth,
                                                                     outputRailData.intComponents.IntRth,
                                                                     outputRailData.icPara.Roth,
                                                                     outputRailData.icPara.Gm,
                                                                     outputRailData.CompConfigurationType,
                                                                     outputRailData.icPara.CanDisableInterComp,
                                                                     outputRailData.icPara.HasInterComp,
                                                                     outputRailData.Ccomp,
                                                                     outputRailData.NPh,
                                                                     outputRailData.icPara.CanDisableOtherGmForPara,
                                                                     outputRailData.NIc,
                                                                     outputRailData.icPara.ControlType,
                                                                     outputRailData.RfbTopActual, R3tofb5actual, C3tofb5actual, R2tofb5actual, C1tofb5actual, C2tofb5actual,
                                                                     outputRailData.icPara.IncludeNonIdealEASpecs,
                                                                     outputRailData.icPara.NonIdealEAAvol,
                                                                     outputRailData.icPara.NonIdealEAGBW,
                                                                     outputRailData.icPara.NonIdealEASlope,
                                                                     outputRailData.icPara.RthAreParalleledForPolyPhase,
                                                                     outputRailData.icPara.IsMasterSlave,
                                                                     outputRailData.NPhSlave, outputRailData.icPara.ExcludeFBDividerGain, outputRailData.R1, outputRailData.icPara.HasInterCthpOnly, outputRailData.icPara.CompensatorHFPole, outputRailData.icPara.CanDisableOtherRothForPara);
                                    TargetCompensatorGainY5[i] = Gain(response);
                                    TargetCompensatorPhaseY5[i] = PhaseDeg(response);
                                    AxisX5_2[i] = t;
                                    targetCompensator_Gain.Add(new KeyValuePair<double, double>(t, TargetCompensatorGainY5[i]));
                                    targetCompensator_Phase.Add(new KeyValuePair<double, double>(t, TargetCompensatorPhaseY5[i]));
                                }

                                // Target markers sit directly at Z1, Z2, P1 and P2, with their
                                // gains evaluated on the target curve.
                                double targetzeroFreq = outputRailData.Z1;
                                Complex targetzeroType = Compensator_pt.As(targetzeroFreq, outputRailData.Cthp,
                                                                           outputRailData.intComponents.IntCthp,
                                                                           outputRailData.Cth,
                                                                           outputRailData.intComponents.IntCth,
                                                                           outputRailData.Rth,
                                                                           outputRailData.intComponents.IntRth,
                                                                           outputRailData.icPara.Roth,
                                                                           outputRailData.icPara.Gm,
                                                                           outputRailData.CompConfigurationType,
                                                                           outputRailData.icPara.CanDisableInterComp,
                                                                           outputRailData.icPara.HasInterComp,
                                                                           outputRailData.Ccomp,
                                                                           outputRailData.NPh,
                                                                           outputRailData.icPara.CanDisableOtherGmForPara,
                                                                           outputRailData.NIc,
                                                                           outputRailData.icPara.ControlType,
                                                                           outputRailData.RfbTopActual, R3tofb5actual, C3tofb5actual, R2tofb5actual, C1tofb5actual, C2tofb5actual,
                                                                           outputRailData.icPara.IncludeNonIdealEASpecs,
                                                                           outputRailData.icPara.NonIdealEAAvol,
                                                                           outputRailData.icPara.NonIdealEAGBW,
                                                                           outputRailData.icPara.NonIdealEASlope,
                                                                           outputRailData.icPara.RthAreParalleledForPolyPhase,
                                                                           outputRailData.icPara.IsMasterSlave,
                                                                           outputRailData.NPhSlave,
                                                                           outputRailData.icPara.ExcludeFBDividerGain, outputRailData.R1, outputRailData.icPara.HasInterCthpOnly, outputRailData.icPara.CompensatorHFPole, outputRailData.icPara.CanDisableOtherRothForPara);
                                double targetzeroGain = this.Gain(targetzeroType);
                                double targetzero2Freq = outputRailData.Z2;
                                Complex targetzero2Type = Compensator_pt.As(targetzero2Freq, outputRailData.Cthp,
                                                                                 outputRailData.intComponents.IntCthp,
                                                                                 outputRailData.Cth,
                                                                                 outputRailData.intComponents.IntCth,
                                                                                 outputRailData.Rth,
                                                                                 outputRailData.intComponents.IntRth,
                                                                                 outputRailData.icPara.Roth,
                                                                                 outputRailData.icPara.Gm,
                                                                                 outputRailData.CompConfigurationType,
                                                                                 outputRailData.icPara.CanDisableInterComp,
                                                                                 outputRailData.icPara.HasInterComp,
                                                                                 outputRailData.Ccomp,
                                                                                 outputRailData.NPh,
                                                                                 outputRailData.icPara.CanDisableOtherGmForPara,
                                                                                 outputRailData.NIc,
                                                                                 outputRailData.icPara.ControlType,
                                                                                 outputRailData.RfbTopActual, R3tofb5actual, C3tofb5actual, R2tofb5actual, C1tofb5actual, C2tofb5actual,
                                                                                 outputRailData.icPara.IncludeNonIdealEASpecs,
                                                                                 outputRailData.icPara.NonIdealEAAvol,
                                                                                 outputRailData.icPara.NonIdealEAGBW,
                                                                                 outputRailData.icPara.NonIdealEASlope,
                                                                                 outputRailData.icPara.RthAreParalleledForPolyPhase,
                                                                                 outputRailData.icPara.IsMasterSlave,
                                                                                 outputRailData.NPhSlave,
                                                                                 outputRailData.icPara.ExcludeFBDividerGain, outputRailData.R1, outputRailData.icPara.HasInterCthpOnly, outputRailData.icPara.CompensatorHFPole, outputRailData.icPara.CanDisableOtherRothForPara);
                                double targetzero2Gain = this.Gain(targetzero2Type);
                                double targetpoleFreq = outputRailData.P1;
                                Complex targetpoleType = Compensator_pt.As(targetpoleFreq, outputRailData.Cthp,
                                                                           outputRailData.intComponents.IntCthp,
                                                                           outputRailData.Cth,
                                                                           outputRailData.intComponents.IntCth,
                                                                           outputRailData.Rth,
                                                                           outputRailData.intComponents.IntRth,
                                                                           outputRailData.icPara.Roth,
                                                                           outputRailData.icPara.Gm,
                                                                           outputRailData.CompConfigurationType,
                                                                           outputRailData.icPara.CanDisableInterComp,
                                                                           outputRailData.icPara.HasInterComp,
                                                                           outputRailData.Ccomp,
                                                                           outputRailData.NPh,
                                                                           outputRailData.icPara.CanDisableOtherGmForPara,
                                                                           outputRailData.NIc,
                                                                           outputRailData.icPara.ControlType,
                                                                           outputRailData.RfbTopActual, R3tofb5actual, C3tofb5actual, R2tofb5actual, C1tofb5actual, C2tofb5actual,
                                                                           outputRailData.icPara.IncludeNonIdealEASpecs,
                                                                           outputRailData.icPara.NonIdealEAAvol,
                                                                           outputRailData.icPara.NonIdealEAGBW,
                                                                           outputRailData.icPara.NonIdealEASlope,
                                                                           outputRailData.icPara.RthAreParalleledForPolyPhase,
                                                                           outputRailData.icPara.IsMasterSlave,
                                                                           outputRailData.NPhSlave,
                                                                           outputRailData.icPara.ExcludeFBDividerGain, outputRailData.R1, outputRailData.icPara.HasInterCthpOnly, outputRailData.icPara.CompensatorHFPole, outputRailData.icPara.CanDisableOtherRothForPara);
                                double targetpoleGain = this.Gain(targetpoleType);
                                double targetpole2Freq = outputRailData.P2;
                                Complex targetpole2Type = Compensator_pt.As(targetpole2Freq, outputRailData.Cthp,
                                                                                 outputRailData.intComponents.IntCthp,
                                                                                 outputRailData.Cth,
                                                                                 outputRailData.intComponents.IntCth,
                                                                                 outputRailData.Rth,
                                                                                 outputRailData.intComponents.IntRth,
                                                                                 outputRailData.icPara.Roth,
                                                                                 outputRailData.icPara.Gm,
                                                                                 outputRailData.CompConfigurationType,
                                                                                 outputRailData.icPara.CanDisableInterComp,
                                                                                 outputRailData.icPara.HasInterComp,
                                                                                 outputRailData.Ccomp,
                                                                                 outputRailData.NPh,
                                                                                 outputRailData.icPara.CanDisableOtherGmForPara,
                                                                                 outputRailData.NIc,
                                                                                 outputRailData.icPara.ControlType,
                                                                                 outputRailData.RfbTopActual, R3tofb5actual, C3tofb5actual, R2tofb5actual, C1tofb5actual, C2tofb5actual,
                                                                                 outputRailData.icPara.IncludeNonIdealEASpecs,
                                                                                 outputRailData.icPara.NonIdealEAAvol,
                                                                                 outputRailData.icPara.NonIdealEAGBW,
                                                                                 outputRailData.icPara.NonIdealEASlope,
                                                                                 outputRailData.icPara.RthAreParalleledForPolyPhase,
                                                                                 outputRailData.icPara.IsMasterSlave,
                                                                                 outputRailData.NPhSlave,
                                                                                 outputRailData.icPara.ExcludeFBDividerGain, outputRailData.R1, outputRailData.icPara.HasInterCthpOnly, outputRailData.icPara.CompensatorHFPole, outputRailData.icPara.CanDisableOtherRothForPara);
                                double targetpole2Gain = this.Gain(targetpole2Type);

                                // Same two-element target arrays as the Buck case.
                                AxisX5_TargetZeroes[0] = targetzeroFreq;
                                TargetCompensatorGain_Zeroes[0] = targetzeroGain;
                                AxisX5_TargetZeroes[1] = targetzero2Freq;
                                TargetCompensatorGain_Zeroes[1] = targetzero2Gain;
                                AxisX5_TargetPoles[0] = targetpoleFreq;
                                TargetCompensatorGain_Poles[0] = targetpoleGain;
                                AxisX5_TargetPoles[1] = targetpole2Freq;
                                TargetCompensatorGain_Poles[1] = targetpole2Gain;

                                // Same entry order as the Buck target lists.
                                targetCompensator_GainPoles.Add(new KeyValuePair<double, double>(targetpoleFreq, targetpoleGain));
                                targetCompensator_GainPoles.Add(new KeyValuePair<double, double>(targetpole2Freq, targetpole2Gain));
                                targetCompensator_GainZeroes.Add(new KeyValuePair<double, double>(targetzeroFreq, targetzeroGain));
                                targetCompensator_GainZeroes.Add(new KeyValuePair<double, double>(targetzero2Freq, targetzero2Gain));
                            }

                            // ITH-to-Vout reference for Buck mode. It follows the Buck case, and
                            // Gcv receives Mode, which is "Buck" here.
                            if (checkboxPlotIthToVout.IsChecked == true)
                            {
                                // Separate TransferFunc instance for the reference, as in the Buck
                                // case.
                                TransferFunc Vout_VITH_pt = new TransferFunc();
                                // Same rule: only a configuration type of exactly 1 clears
                                // hasSync.
                                bool hasSync = true;

                                if (outputRailData.SynchronousOrNonSynchronousConfigurationType == 1)
                                    hasSync = false;

                                double RdsonControl = Convert.ToDouble(outputRailData.lossEstimateCtrl.RdsControlStage1) / outputRailData.lossEstimateCtrl.NumOfControlMosfetsStage1;
                                if (outputRailData.lossEstimateCtrl.NumOfControlMosfetsStage1 == 0) RdsonControl = 0;
                                double RdsonSync = Convert.ToDouble(outputRailData.lossEstimateCtrl.RdsSyncStage1) / outputRailData.lossEstimateCtrl.NumOfSyncMosfetsStage1;
                                if (outputRailData.lossEstimateCtrl.NumOfSyncMosfetsStage1 == 0) RdsonSync = 0;
                                // Read once and used by all three Gcv calls in this block.
                                double Vforward = outputRailData.Vforward;
                                double TonMin = Convert.ToDouble(outputRailData.TonMin);
                                // External Coc-group values, replaced below only if the internal
                                // bank is merged.
                                double Coc = outputRailData.Coc;
                                double ESRc = outputRailData.ESRc;
                                double ESLc = outputRailData.ESLc;
                                double Numc = outputRailData.Numc;
                                // The seed matches the locals so that skipping the merge leaves
                                // them unchanged.
                                Tuple<double, double, double, double> vout_vith_tuple = new Tuple<double, double, double, double>(Coc, ESRc, ESLc, Numc);
                                // Same all-four-non-zero rule for merging internal output
                                // capacitance.
                                if ((bool)(outputRailData.icPara.HasInterOutputCap &&
                                    outputRailData.intComponents.IntOutputC != 0 &&
                                    outputRailData.intComponents.IntOutputESR != 0 &&
                                    outputRailData.intComponents.IntOutputESL != 0 &&
                                    outputRailData.intComponents.IntOutputCNum != 0))
                                {
                                    // Internal set first, then external, as in the Buck case.
                                    vout_vith_tuple = CombineIntAndExtCoutAndReturnEquivParams(
                                                                outputRailData.intComponents.IntOutputC,
                                                                outputRailData.intComponents.IntOutputESR,
                                                                outputRailData.intComponents.IntOutputESL,
                                                                outputRailData.intComponents.IntOutputCNum,
                                                                outputRailData.Coc, outputRailData.ESRc,
                                                                outputRailData.ESLc,
                                                                outputRailData.Numc);
                                    Coc = vout_vith_tuple.Item1;
                                    ESRc = vout_vith_tuple.Item2;
                                    ESLc = vout_vith_tuple.Item3;
                                    Numc = vout_vith_tuple.Item4;
                                }

                                // Reference sweep into ITHToVoutReferenceGainY5,
                                // ITHToVoutReferencePhaseY5 and AxisX5_3.
                                for (int i = 0; i < 100; i++)
                                {

                                    double t = Math.Pow(10, LogMINFREQ + i * PlotStep);
                                    // Same positional Gcv argument list as the Buck case.
                                    Complex response = Vout_VITH_pt.Gcv(t,
                                                                            outputRailData.Cob,
                                                                            outputRailData.ESRb,
                                                                            outputRailData.ESLb,
                                                                            outputRailData.Numb,

                                                                            Coc,
                                                                            ESRc, ESLc, Numc,

                                                                            outputRailData.VinToCalc,
                                                                            outputRailData.OutputVol,
                                                                            outputRailData.IoToCalc,
                                                                            outputRailData.SwitchingFreq,
                                                                            outputRailData.Lo,
                                                                            outputRailData.DCR,
                                                                            outputRailData.SenseC,
                                                                            outputRailData.SenseRs,
                                                                            outputRailData.SenseRp,
                                                                            outputRailData.icPara.SlopCompSlop,
                                                                            outputRailData.Rsense,
                                                                            outputRailData.CurrentSensingConfigurationType,
                                                                            outputRailData.Ilim,
                                                                            outputRailData.icPara.Vith,
                                                                            outputRailData.icPara.IlimOfSlopeCompSlope,
                                                                            outputRailData.NPh,
                                                                            outputRailData.icPara.ControlType,
                                                                            outputRailData.icPara.CurrentSenseDCPathGainKc,
                                                                            outputRailData.SenseRsDC,
                                                                            outputRailData.SenseCDC,
                                                                            outputRailData.intComponents.UltraLowDCRSensingInternalRx,
                                                                            outputRailData.intComponents.UltraLowDCRSensingInternalCx,
                                                                            hasSync,
                                                                            TonMin,
                                                                            outputRailData.lossEstimateCtrl.RdsControlStage1,
                                                                            Vforward,
                                                                            outputRailData.PartTopology,
                                                                            outputRailData.OutputCur,
                                                                            outputRailData.lossEstimateCtrl.RdsControlStage1,
                                                                            outputRailData.lossEstimateCtrl.RdsSyncStage1,
                                                                            outputRailData.icPara.IoutProgType,
                                                                            outputRailData.IlimRangeSelectedMaxValue,
                                                                            outputRailData.SenseCdcr2, dcrSensingNetworkHasCdcr2,
                                                                            outputRailData.icPara.Amod,
                                                                            outputRailData.Mode,
                                                                            outputRailData.icPara.HasNoKcGainForStdDCRSensing,
                                                                            outputRailData.icPara.HasAthFixed, outputRailData.FixedAth,
                                                                            outputRailData.icPara.CurrentSensingAmpRx,
                                                                            outputRailData.icPara.CurrentSensingAmpGm,
                                                                            outputRailData.icPara.CurrentSensingAmpRcs1,
                                                                            outputRailData.icPara.CurrentSensingAmpRcs2,
                                                                            outputRailData.icPara.CurrentSensingAmpCcs1,
                                                                            outputRailData.icPara.CurrentSensingAmpCcs2,
                                                                            outputRailData.icPara.CurrentSensingAmpRcs3,
                                                                            outputRailData.icPara.CurrentSensingAmpCcs3,
                                                                            outputRailData.icPara.CurrentSensingAmpRceaFilter,
                                                                            outputRailData.icPara.CurrentSensingAmpCceaFilter,
                                                                            outputRailData.icPara.CanDoUltraLowDCRSensing,
                                                                            outputRailData.icPara.CanDoUltraLowRsenseSensing,
                                                                            outputRailData.SenseRsDC2,
                                                                            outputRailData.Cobf,
                                                                            outputRailData.ESRbf,
                                                                            outputRailData.ESLbf,
                                                                            outputRailData.Numbf,
                                                                            outputRailData.Cocf,
                                                                            outputRailData.ESRcf,
                                                                            outputRailData.ESLcf,
                                                                            outputRailData.Numcf,
                                                                            outputRailData.Ls,
                                                                            outputRailData.DCRs,
                                                                            outputRailData.OutputLCFilterEnabled,
                                                                            outputRailData.OutputLCFilterSensingIsLocal,
                                                                            outputRailData.OutputLCFilterSensingIsRemote);

                                    // Same double storage as the Buck reference curve.
                                    ITHToVoutReferenceGainY5[i] = Gain(response);
                                    ITHToVoutReferencePhaseY5[i] = PhaseDeg(response);
                                    AxisX5_3[i] = t;
                                    ithToVoutReference_Gain.Add(new KeyValuePair<double, double>(t, ITHToVoutReferenceGainY5[i]));
                                    ithToVoutReference_Phase.Add(new KeyValuePair<double, double>(t, ITHToVoutReferencePhaseY5[i]));
                                }

                                // The double-pole frequency is read from circuitPara as it stands.
                                double polefreqvt = outputRailData.circuitPara.LCDoublePole;
                                // Gain at the double pole, used for both pole slots.
                                Complex polevt = Vout_VITH_pt.Gcv(polefreqvt,
                                                                            outputRailData.Cob,
                                                                            outputRailData.ESRb,
                                                                            outputRailData.ESLb,
                                                                            outputRailData.Numb,

                                                                            Coc,
                                                                            ESRc, ESLc, Numc,

                                                                            outputRailData.VinToCalc,
                                                                            outputRailData.OutputVol,
                                                                            outputRailData.IoToCalc,
                                                                            outputRailData.SwitchingFreq,
                                                                            outputRailData.Lo,
                                                                            outputRailData.DCR,
                                                                            outputRailData.SenseC,
                                                                            outputRailData.SenseRs,
                                                                            outputRailData.SenseRp,
                                                                            outputRailData.icPara.SlopCompSlop,
                                                                            outputRailData.Rsense,
                                                                            outputRailData.CurrentSensingConfigurationType,
                                                                            outputRailData.Ilim,
                                                                            outputRailData.icPara.Vith,
                                                                            outputRailData.icPara.IlimOfSlopeCompSlope,
                                                                            outputRailData.NPh,
                                                                            outputRailData.icPara.ControlType,
                                                                            outputRailData.icPara.CurrentSenseDCPathGainKc,
                                                                            outputRailData.SenseRsDC,
                                                                            outputRailData.SenseCDC,
                                                                            outputRailData.intComponents.UltraLowDCRSensingInternalRx,
                                                                            outputRailData.intComponents.UltraLowDCRSensingInternalCx,
                                                                            hasSync,
                                                                            TonMin,
                                                                            outputRailData.lossEstimateCtrl.RdsControlStage1,
                                                                            Vforward,
                                                                            outputRailData.PartTopology,
                                                                            outputRailData.OutputCur,
                                                                            outputRailData.lossEstimateCtrl.RdsControlStage1,
                                                                            outputRailData.lossEstimateCtrl.RdsSyncStage1,
                                                                            outputRailData.icPara.IoutProgType,
                                                                            outputRailData.IlimRangeSelectedMaxValue,
                                                                            outputRailData.SenseCdcr2, dcrSensingNetworkHasCdcr2,
                                                                            outputRailData.icPara.Amod,
                                                                            outputRailData.Mode,
                                                                            outputRailData.icPara.HasNoKcGainForStdDCRSensing,
                                                                            outputRailData.icPara.HasAthFixed, outputRailData.FixedAth,
                                                                            outputRailData.icPara.CurrentSensingAmpRx,
                                                                            outputRailData.icPara.CurrentSensingAmpGm,
                                                                            outputRailData.icPara.CurrentSensingAmpRcs1,
                                                                            outputRailData.icPara.CurrentSensingAmpRcs2,
                                                                            outputRailData.icPara.CurrentSensingAmpCcs1,
                                                                            outputRailData.icPara.CurrentSensingAmpCcs2,
                                                                            outputRailData.icPara.CurrentSensingAmpRcs3,
                                                                            outputRailData.icPara.CurrentSensingAmpCcs3,
                                                                            outputRailData.icPara.CurrentSensingAmpRceaFilter,
                                                                            outputRailData.icPara.CurrentSensingAmpCceaFilter,
                                                                            outputRailData.icPara.CanDoUltraLowDCRSensing,
                                                                            outputRailData.icPara.CanDoUltraLowRsenseSensing,
                                                                            outputRailData.SenseRsDC2,
                                                                            outputRailData.Cobf,
                                                                            outputRailData.ESRbf,
                                                                            outputRailData.ESLbf,
                                                                            outputRailData.Numbf,
                                                                            outputRailData.Cocf,
                                                                            outputRailData.ESRcf,
                                                                            outputRailData.ESLcf,
                                                                            outputRailData.Numcf,
                                                                            outputRailData.Ls,
                                                                            outputRailData.DCRs,
                                                                            outputRailData.OutputLCFilterEnabled,
                                                                            outputRailData.OutputLCFilterSensingIsLocal,
                                                                            outputRailData.OutputLCFilterSensingIsRemote);
                                // One value shared by both double-pole markers.
                                double polevt_gain = Gain(polevt);


                                // The ESR-zero frequency is also read from circuitPara unchanged.
                                double zerofreqvt = outputRailData.circuitPara.CoutBulkESRZero;
                                Complex zerovt = Vout_VITH_pt.Gcv(zerofreqvt,
                                                                            outputRailData.Cob,
                                                                            outputRailData.ESRb,
                                                                            outputRailData.ESLb,
                                                                            outputRailData.Numb,

                                                                            Coc,
                                                                            ESRc, ESLc, Numc,

                                                                            outputRailData.VinToCalc,
                                                                            outputRailData.OutputVol,
                                                                            outputRailData.OutputCur,
                                                                            outputRailData.SwitchingFreq,
                                                                            outputRailData.Lo,
                                                                            outputRailData.DCR,
                                                                            outputRailData.SenseC,
                                                                            outputRailData.SenseRs,
                                                                            outputRailData.SenseRp,
                                                                            outputRailData.icPara.SlopCompSlop,
                                                                            outputRailData.Rsense,
                                                                            outputRailData.CurrentSensingConfigurationType,
                                                                            outputRailData.Ilim,
                                                                            outputRailData.icPara.Vith,
                                                                            outputRailData.icPara.IlimOfSlopeCompSlope,
                                                                            outputRailData.NPh,
                                                                            outputRailData.icPara.ControlType,
                                                                            outputRailData.icPara.CurrentSenseDCPathGainKc,
                                                                            outputRailData.SenseRsDC,
                                                                            outputRailData.SenseCDC,
                                                                            outputRailData.intComponents.UltraLowDCRSensingInternalRx,
                                                                            outputRailData.intComponents.UltraLowDCRSensingInternalCx,
                                                                            hasSync,
                                                                            TonMin,
                                                                            outputRailData.lossEstimateCtrl.RdsControlStage1,
                                                                            Vforward,
                                                                            outputRailData.PartTopology,
                                                                            outputRailData.OutputCur,
                                                                            outputRailData.lossEstimateCtrl.RdsControlStage1,
                                                                            outputRailData.lossEstimateCtrl.RdsSyncStage1,
                                                                            outputRailData.icPara.IoutProgType,
                                                                            outputRailData.IlimRangeSelectedMaxValue,
                                                                            outputRailData.SenseCdcr2, dcrSensingNetworkHasCdcr2,
                                                                            outputRailData.icPara.Amod,
                                                                            outputRailData.Mode,
                                                                            outputRailData.icPara.HasNoKcGainForStdDCRSensing,
                                                                            outputRailData.icPara.HasAthFixed, outputRailData.FixedAth,
                                                                            outputRailData.icPara.CurrentSensingAmpRx,
                                                                            outputRailData.icPara.CurrentSensingAmpGm,
                                                                            outputRailData.icPara.CurrentSensingAmpRcs1,
                                                                            outputRailData.icPara.CurrentSensingAmpRcs2,
                                                                            outputRailData.icPara.CurrentSensingAmpCcs1,
                                                                            outputRailData.icPara.CurrentSensingAmpCcs2,
                                                                            outputRailData.icPara.CurrentSensingAmpRcs3,
                                                                            outputRailData.icPara.CurrentSensingAmpCcs3,
                                                                            outputRailData.icPara.CurrentSensingAmpRceaFilter,
                                                                            outputRailData.icPara.CurrentSensingAmpCceaFilter,
                                                                            outputRailData.icPara.CanDoUltraLowDCRSensing,
                                                                            outputRailData.icPara.CanDoUltraLowRsenseSensing,
                                                                            outputRailData.SenseRsDC2,
                                                                            outputRailData.Cobf,
                                                                            outputRailData.ESRbf,
                                                                            outputRailData.ESLbf,
                                                                            outputRailData.Numbf,
                                                                            outputRailData.Cocf,
                                                                            outputRailData.ESRcf,
                                                                            outputRailData.ESLcf,
                                                                            outputRailData.Numcf,
                                                                            outputRailData.Ls,
                                                                            outputRailData.DCRs,
                                                                            outputRailData.OutputLCFilterEnabled,
                                                                            outputRailData.OutputLCFilterSensingIsLocal,
                                                                            outputRailData.OutputLCFilterSensingIsRemote);
                                double zerovt_gain = Gain(zerovt);

                                // Same layout as the Buck case: two identical pole slots and one
                                // zero slot.
                                ITHToVoutReferenceGain_Poles[0] = polevt_gain;
                                ITHToVoutReferenceGain_Poles[1] = polevt_gain;
                                AxisX5_LCDoublePole[0] = polefreqvt;
                                AxisX5_LCDoublePole[1] = polefreqvt;
                                ITHToVoutReferenceGain_Zeroes[0] = zerovt_gain;
                                AxisX5_CoutBulkESRZeroes[0] = zerofreqvt;

                                // Two identical entries for the double pole and one for the ESR
                                // zero.
                                ithToVoutReference_GainPoles.Add(new KeyValuePair<double, double>(polefreqvt, polevt_gain));
                                ithToVoutReference_GainPoles.Add(new KeyValuePair<double, double>(polefreqvt, polevt_gain));
                                ithToVoutReference_GainZeroes.Add(new KeyValuePair<double, double>(zerofreqvt, zerovt_gain));
                            }

                        }
                        else if (outputRailData.Mode == "Boost")
                        {
                            // Mode "Boost": the same single AsBoost sweep as the Boost topology,
                            // with no markers or overlays.
                            for (int i = 0; i < 100; i++)
                            {

                                double t = Math.Pow(10, LogMINFREQ + i * PlotStep);
                                // Same AsBoost argument order as the Boost case.
                                Complex response = Compensator_pt.AsBoost(t, outputRailData.Cthp,
                                                                     outputRailData.intComponents.IntCthp,
                                                                     outputRailData.Cth,
                                                                     outputRailData.intComponents.IntCth,
                                                                     outputRailData.Rth,
                                                                     outputRailData.intComponents.IntRth,
                                                                     outputRailData.icPara.Roth,
                                                                     outputRailData.icPara.Gm,
                                                                     outputRailData.CompConfigurationType,
                                                                     outputRailData.icPara.CanDisableInterComp,
                                                                     outputRailData.icPara.HasInterComp,
                                                                     outputRailData.Ccomp,
                                                                     outputRailData.NPh,
                                                                     outputRailData.icPara.CanDisableOtherGmForPara,
                                                                     outputRailData.NIc,
                                                                     outputRailData.icPara.IsMasterSlave,
                                                                     outputRailData.NPhSlave, outputRailData.icPara.RthAreParalleledForPolyPhase, outputRailData.icPara.ControlType, outputRailData.icPara.CompensatorHFPole, outputRailData.icPara.CanDisableOtherRothForPara);
                                // Same storage as the other compensator sweeps.
                                GainY5[i] = Gain(response);
                                PhaseY5[i] = PhaseDeg(response);
                                AxisX5[i] = t;
                                compensator_Gain.Add(new KeyValuePair<double, double>(t, GainY5[i]));
                                compensator_Phase.Add(new KeyValuePair<double, double>(t, PhaseY5[i]));
                            }
                        }

                        // Leaves the switch; the code below runs for every Buck-Boost mode,
                        // including one that produced no data.
                        break;
                }

                // Each axis range is worked out from five series together: the live curve, its
                // frozen and imported copies, the ITH-to-Vout reference and the target. Gain and
                // phase are sized separately, with the same final argument 4. Each returned tuple
                // is read as minimum, maximum and interval.
                Tuple<double, double, double> userChoice_Axis_compensator = GetAxisMinMaxInterval(compensator_Gain, compensator_GainFreeze, compensator_GainImported, ithToVoutReference_Gain, targetCompensator_Gain, 4);
                Tuple<double, double, double> userChoice_Axis2_compensator = GetAxisMinMaxInterval(compensator_Phase, compensator_PhaseFreeze, compensator_PhaseImported, ithToVoutReference_Phase, targetCompensator_Phase, 4);
                // These six fields are read again just below, so the strips take the new limits.
                GMin_Compensator = userChoice_Axis_compensator.Item1;
                GMax_Compensator = userChoice_Axis_compensator.Item2;
                GInterval_Compensator = userChoice_Axis_compensator.Item3;
                // The phase limits come from the second tuple and are used by the phase strip.
                PMin_Compensator = userChoice_Axis2_compensator.Item1;
                PMax_Compensator = userChoice_Axis2_compensator.Item2;
                PInterval_Compensator = userChoice_Axis2_compensator.Item3;

                // FindZero scans GainY over 100 points and returns an index that is then applied
                // to AxisX. These are the arrays without the 5 suffix, so the strip's frequency
                // comes from those arrays rather than from this method's sweeps. The returned
                // index has to be valid for AxisX.
                int indexCompensator = FindZero(GainY, 100);
                // The gain strip is a vertical segment: two points with the same frequency, one at
                // the gain minimum and one at the maximum just computed.
                var valueGainStrip_Compensator = new List<KeyValuePair<double, double>>();
                // Both strip points use AxisX at the same index, which is what makes the segment
                // vertical.
                valueGainStrip_Compensator.Add(new KeyValuePair<double, double>(AxisX[indexCompensator], GMin_Compensator));
                valueGainStrip_Compensator.Add(new KeyValuePair<double, double>(AxisX[indexCompensator], GMax_Compensator));
                ((DataPointSeries)Compensator_Series_GainStrip).ItemsSource = valueGainStrip_Compensator;

                // The phase strip uses the same frequency, running from the phase minimum to the
                // phase maximum, so the two charts mark the same frequency.
                var valuePhaseStrip_Compensator = new List<KeyValuePair<double, double>>();
                valuePhaseStrip_Compensator.Add(new KeyValuePair<double, double>(AxisX[indexCompensator], PMin_Compensator));
                valuePhaseStrip_Compensator.Add(new KeyValuePair<double, double>(AxisX[indexCompensator], PMax_Compensator));
                ((DataPointSeries)Compensator_Series_PhaseStrip).ItemsSource = valuePhaseStrip_Compensator;

                // For example, rail 2 with an output of 1.2 gives "Rail #2 (1.2V) Compensator".
                // Convert.ToString formats the voltage with the current culture, so under a
                // comma-decimal culture it reads 1,2V.
                string compensatorChartTitle = "Rail #" + Convert.ToString(outputRailData.RailNumber) + " (" + Convert.ToString(outputRailData.OutputVol) + "V) Compensator";
                // Only the gain chart's title is set here.
                Compensator_Chart_Gain.Title = compensatorChartTitle;

                // The copy fields are given the same list objects, not duplicates, because List is
                // a reference type. The next call builds new lists instead of clearing these, so
                // the copies keep this pass's points until the method reaches this line again.
                compensator_GainCopy = compensator_Gain;
                compensator_PhaseCopy = compensator_Phase;
                // Runs last, once every list, marker array and axis field for this pass is in
                // place.
                LoadAllCompensatorSeries();
            }
        }   
    }
}
