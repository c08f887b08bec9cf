/*
 * Recolors the schematic textboxes on the design canvas and flags values that break the part's
 * limits, using the output-rail data and the window's limit fields. The one method first empties
 * the shared warnings collection. It then walks every TextboxCtrl child, resets its colors,
 * weight, tooltip and border according to its display type, and runs the check chosen by its value
 * type. Each violation goes to SetTextboxCtrlStyleAndUpdateWarnings with a message and a severity
 * of "Hard", "Soft" or "SoftCap". Resetting before checking clears an old warning style from most
 * boxes once their value is back in range.
 */
namespace GalroNia
{
    using GalroNia.Properties;
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO.IsolatedStorage;
    using System.Linq;
    using System.Net.Mail;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.DataVisualization.Charting;
    using System.Windows.Documents;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Resources;
    using System.Windows.Xps.Serialization;

    public partial class DesignWindow : Window, IComponentConnector, IStyleConnector
    {
        /// <summary>
        /// Works only from state held in the window: outputRailDataList, designCanvas, the ripple,
        /// Vsense and current-limit fields, partType, partTopology and the warnings collection. It
        /// sets WPF control properties, so it has to run on the thread that owns the canvas. The
        /// per-rail branches index outputRailDataList directly by rail number. Every rail number
        /// that appears on a canvas box therefore needs a matching entry, or the indexer throws.
        /// When the list is empty, the method does nothing beyond clearing warnings.
        /// </summary>
        public void UpdateSchematicTextboxCtrlWarnings()
        {
            // Emptied before any check, so the collection starts this pass with nothing from an
            // earlier run. This happens even when the rail list is empty and no box is restyled.
            warnings.Clear();
            // A single converter builds both brushes below from ARGB hex strings. The brushes are
            // created once per call and shared by every box.
            BrushConverter converter = new BrushConverter();
            // The "as" cast gives null rather than an exception if the converter returns something
            // other than a SolidColorBrush. myBlueBrush marks boxes that hold the user's own
            // specification, and VdrForDesign boxes.
            SolidColorBrush myBlueBrush = (converter.ConvertFromString("#FFA0F4FF") as SolidColorBrush);
            // myYelloBrush is the base background for every display type other than SpecFromUser
            // and SpecFromDesigner.
            SolidColorBrush myYelloBrush = (converter.ConvertFromString("#FFFFFFA3") as SolidColorBrush);
            // Uses the LINQ Count() over the rail list. With no rails, no box is restyled or
            // checked, so canvas boxes keep whatever style they already had.
            if (outputRailDataList.Count() != 0)
            {
                string partName = outputRailDataList[0].PartName;
                // The name of the current UI culture. It is handed with each box's text to
                // CheckIfNumAndReturnManyConsiderCulture, and Item2 of that result is the number
                // every text-based check compares.
                string fmtProvider = CultureInfo.CurrentCulture.Name;
                // TonMin is converted to double and divided by 1e-9, turning seconds into the
                // nanoseconds used by the on-time boxes and messages. For example, 60e-9 gives
                // about 60.
                double baseTimeForTonMinAbsOut = Convert.ToDouble(outputRailDataList[0].TonMin) / 1e-9;
                // Same seconds-to-nanoseconds scaling for the minimum off-time. It gives the hard
                // floor for the ToffAtVinMin check.
                double baseTimeForToffMinAbsOut = Convert.ToDouble(outputRailDataList[0].ToffMin) / 1e-9;
                // VRunMin and VRunMax from the first rail's IC parameters bound the VRUN box.
                // Below the minimum is one hard warning, and above the maximum is another.
                double minRunVoltageOut = outputRailDataList[0].icPara.VRunMin;
                double maxRunVoltageOut = outputRailDataList[0].icPara.VRunMax;
                // IlimMax divided by 1e-3 gives millivolts, matching the "mV" in the IlimReadOnly
                // message. For example, 0.075 becomes 75.
                double ilimBaseOut = Convert.ToDouble(outputRailDataList[0].IlimMax) / 1e-3;
                // The UVLO and OVLO values are read only from the first rail. The four
                // cross-checks near the end compare these same values, whichever rail a box
                // belongs to.
                double userInputVinStartUp = outputRailDataList[0].VinStartUp;
                double userInputVSD_Desired = outputRailDataList[0].VSD_Desired;
                double userInputVOV_Latch_Desired = outputRailDataList[0].VOV_Latch_Desired;
                double userInputVOV_NonLatch_Desired = outputRailDataList[0].VOV_NonLatch_Desired;
                // Converts the ripple headroom percentages to fractions. A headroom of 20.0 gives
                // a tolerance of 0.2, and 25.0 gives a toleranceHigh of 0.25.
                double tolerance = iLRippleMinHardWarningHeadroomPercent / 100;
                double toleranceHigh = iLRippleMaxHardWarningHeadroomPercent / 100;
                // Hard floor for Vsense ripple. With VsenseRippleMin 10 and a tolerance of 0.2,
                // this is 8. Below 8 is a hard warning, from 8 up to but not including 10 is soft,
                // and 10 or more passes.
                double vSenseMinPk_Pk = VsenseRippleMin * (1 - tolerance);
                // Hard band for ripple percentage. With a minimum of 20, a maximum of 40, a
                // tolerance of 0.2 and a toleranceHigh of 0.25, the band runs from 16 to 50.
                // Values between the hard band and the 20 to 40 window only draw soft warnings.
                double iLPk_PkMin = iLRipplePercentMin * (1 - tolerance);
                double iLPk_PkMax = iLRipplePercentMax * (1 + toleranceHigh);

                // For voltage-mode control, the hard band is widened by fixed factors and the
                // headroom fields are ignored. With a 20 to 40 window, hard warnings then start
                // below 2 and above 100. The control type of the first rail applies to the boxes
                // of every rail.
                if (outputRailDataList[0].icPara.ControlType == "VoltageMode")
                {
                    iLPk_PkMin = iLRipplePercentMin * (0.1);
                    iLPk_PkMax = iLRipplePercentMax * (2.5);
                }

                // Soft margin of 1.4 times the absolute minimum. An on-time floor of 60 ns gives a
                // soft limit of 84 ns, so values from 60 up to but not including 84 draw a soft
                // warning.
                double tonMinSoftWarning = baseTimeForTonMinAbsOut * 1.4;
                double toffMinSoftWarning = baseTimeForToffMinAbsOut * 1.4;

                // The first rail's mode decides, for every box, whether the nominal-Vin variants
                // (non-Boost) or the VinD variants (Boost) of the ripple, Vsense and current-limit
                // checks run.
                string partMode = outputRailDataList[0].Mode;

                // Only properties of the children change, never the Children collection itself, so
                // enumerating it with foreach stays valid for the whole loop.
                foreach (UIElement designCanvasChild in designCanvas.Children)
                {
                    // This is an exact type comparison, so an instance of a class derived from
                    // TextboxCtrl would be skipped along with every other kind of canvas child.
                    if (designCanvasChild.GetType() == typeof(TextboxCtrl))
                    {
                        // Converts the rail enum to its numeric value and subtracts one. The
                        // result indexes outputRailDataList only in the four capacitor checks at
                        // the end.
                        int rNumIndex = Convert.ToInt16(((TextboxCtrl)designCanvasChild).OutputRailNum) - 1;

                        // Works out the rail index from the enum's name: "OutputRail2" becomes
                        // "2", then 2 minus 1 gives 1. That rail's CurrentSensingConfigurationType
                        // is computed for every box, including boxes with no check, and is passed
                        // unchanged to each warning call for the box.
                        double currentSensingConfigurationType = outputRailDataList[Convert.ToInt16(((TextboxCtrl)designCanvasChild).OutputRailNum.ToString().Replace("OutputRail", "")) - 1].CurrentSensingConfigurationType;

                        //set primary style
                        if (((TextboxCtrl)designCanvasChild).DisplayType == EnumTypes.enumTextboxDispType.SpecFromUser)
                        {
                            ((TextboxCtrl)designCanvasChild).Background = myBlueBrush;
                            ((TextboxCtrl)designCanvasChild).Foreground = Brushes.Black;
                            ((TextboxCtrl)designCanvasChild).FontWeight = FontWeights.Normal;
                            ((TextboxCtrl)designCanvasChild).ToolTip = null;
                            ((TextboxCtrl)designCanvasChild).ClearValue(Control.BorderBrushProperty);
                        }
                        else if (((TextboxCtrl)designCanvasChild).DisplayType == EnumTypes.enumTextboxDispType.SpecFromDesigner)
                        {
                            // Among designer-specified boxes, only the VdrForDesign one is reset,
                            // and the comparison uses the enum's name. Any other SpecFromDesigner
                            // box keeps the background, tooltip and border it already had before
                            // the warning checks run.
                            if (((TextboxCtrl)designCanvasChild).ValueType.ToString() == "VdrForDesign")
                            {
                                ((TextboxCtrl)designCanvasChild).Background = myBlueBrush;
                                ((TextboxCtrl)designCanvasChild).Foreground = Brushes.Black;
                                ((TextboxCtrl)designCanvasChild).FontWeight = FontWeights.Normal;
                                ((TextboxCtrl)designCanvasChild).ToolTip = null;
                                ((TextboxCtrl)designCanvasChild).ClearValue(Control.BorderBrushProperty);
                            }
                        }
                        else
                        {
                            ((TextboxCtrl)designCanvasChild).Background = myYelloBrush;
                            ((TextboxCtrl)designCanvasChild).Foreground = Brushes.Black;
                            ((TextboxCtrl)designCanvasChild).FontWeight = FontWeights.Normal;
                            ((TextboxCtrl)designCanvasChild).ToolTip = null;
                            ((TextboxCtrl)designCanvasChild).ClearValue(Control.BorderBrushProperty);
                        }

                        //set warning style
                        switch (((TextboxCtrl)designCanvasChild).ValueType)
                        {
                            // Runs only when partType is "uModule". The limit is maxIoutPerPhase
                            // scaled by the warning percentage. For example, 20 A at 120.0 percent
                            // gives 24 A, so an entry of 25 A draws a hard warning.
                            case EnumTypes.enumTextboxValueType.InductorPeakCurrent:
                                {
                                    double text = CheckIfNumAndReturnManyConsiderCulture(((TextboxCtrl)designCanvasChild).Text, fmtProvider).Item2;
                                    double iLPeakIoMaxRatingWarningPercentage = iLPeakIoMaxRatingWarning / 100;
                                    // The ToString in the message below formats iLPeakMax with the
                                    // current culture, so the decimal separator shown follows the
                                    // user's locale.
                                    double iLPeakMax = maxIoutPerPhase * iLPeakIoMaxRatingWarningPercentage;
                                    if (text > iLPeakMax && partType == "uModule") SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Inductor peak current at Vin nom. is too large. An inductor peak current less than " + iLPeakMax.ToString() + "A is recommended", "Hard", true, false, false, currentSensingConfigurationType);
                                    break;
                                }
                            // Same uModule-only limit and arithmetic as the nominal case, applied
                            // to the peak current at VinD, with its own message.
                            case EnumTypes.enumTextboxValueType.InductorPeakCurrentAtVinD:
                                {
                                    double text = CheckIfNumAndReturnManyConsiderCulture(((TextboxCtrl)designCanvasChild).Text, fmtProvider).Item2;
                                    double iLPeakIoMaxRatingWarningPercentage = iLPeakIoMaxRatingWarning / 100;
                                    double iLPeakMax = maxIoutPerPhase * iLPeakIoMaxRatingWarningPercentage;
                                    if (text > iLPeakMax && partType == "uModule") SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Inductor peak current at VinD is too large. An inductor peak current less than " + iLPeakMax.ToString() + "A is recommended", "Hard", true, false, false, currentSensingConfigurationType);

                                    break;
                                }
                            // Nominal-Vin ripple is checked only outside Boost mode. In Boost
                            // mode, the InductorRipplePercentAtVinD case below takes over.
                            case EnumTypes.enumTextboxValueType.InductorRipplePercent:
                                if (partMode != "Boost")
                                {
                                    double text = CheckIfNumAndReturnManyConsiderCulture(((TextboxCtrl)designCanvasChild).Text, fmtProvider).Item2;
                                    // The order of this chain matters, and it uses the 16/50 band
                                    // from the 20/40 example. 15 is hard-low, and 18 is soft-low.
                                    // 55 is hard-high except on uModule parts. In the last test,
                                    // && binds tighter than ||. A uModule entry of 55 therefore
                                    // falls through to a soft warning, as does any entry from 41
                                    // to 50.
                                    if (text < iLPk_PkMin) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Inductor ripple current at Vin nom. is too small. An inductor ripple current percentage between " + iLRipplePercentMin + "% - " + iLRipplePercentMax + "% of maximum load current is recommended", "Hard", true, false, false, currentSensingConfigurationType);
                                    else if (text < iLRipplePercentMin && text >= iLPk_PkMin) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "An inductor ripple current percentage at Vin nom. between " + iLRipplePercentMin + "% - " + iLRipplePercentMax + "% of maximum load current is recommended", "Soft", true, false, false, currentSensingConfigurationType);
                                    else if (text > iLPk_PkMax && partType != "uModule") SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Inductor ripple current at Vin nom. is too large. An Inductor Ripple percentage between " + iLRipplePercentMin + "% - " + iLRipplePercentMax + "% of maximum load current is recommended", "Hard", true, false, false, currentSensingConfigurationType);
                                    else if (text > iLRipplePercentMax && text <= iLPk_PkMax || (text > iLRipplePercentMax && partType == "uModule")) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "An Inductor Ripple percentage at Vin nom. between " + iLRipplePercentMin + "% - " + iLRipplePercentMax + "% of maximum load current is recommended", "Soft", true, false, false, currentSensingConfigurationType);
                                }
                                break;
                            // The desired ripple is checked in every mode. It follows the same
                            // four-step order as the nominal case but has no uModule exemption:
                            // above the hard maximum is always hard.
                            case EnumTypes.enumTextboxValueType.InductorRipplePercentDesired:
                                {
                                    double text = CheckIfNumAndReturnManyConsiderCulture(((TextboxCtrl)designCanvasChild).Text, fmtProvider).Item2;
                                    if (text < iLPk_PkMin) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Desired inductor ripple current is too small. An inductor ripple current percentage between " + iLRipplePercentMin + "% - " + iLRipplePercentMax + "% of maximum load current is recommended", "Hard", true, false, false, currentSensingConfigurationType);
                                    else if (text < iLRipplePercentMin && text >= iLPk_PkMin) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "An inductor ripple current percentage between " + iLRipplePercentMin + "% - " + iLRipplePercentMax + "% of maximum load current is recommended", "Soft", true, false, false, currentSensingConfigurationType);
                                    else if (text > iLPk_PkMax) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Desired inductor ripple current is too large. An inductor ripple current percentage between " + iLRipplePercentMin + "% - " + iLRipplePercentMax + "% of maximum load current is recommended", "Hard", true, false, false, currentSensingConfigurationType);
                                    else if (text > iLRipplePercentMax && text <= iLPk_PkMax) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "An inductor ripple current percentage between " + iLRipplePercentMin + "% - " + iLRipplePercentMax + "% of maximum load current is recommended", "Soft", true, false, false, currentSensingConfigurationType);
                                    break;
                                }
                            case EnumTypes.enumTextboxValueType.InductorRipplePercentAtVinMax:
                                {
                                    // Only an upper limit applies at maximum Vin, and it is soft
                                    // even though it reuses the hard maximum. In the 20/40
                                    // example, 55 is flagged and 45 passes.
                                    double warningThreshold = iLPk_PkMax;
                                    double text = CheckIfNumAndReturnManyConsiderCulture(((TextboxCtrl)designCanvasChild).Text, fmtProvider).Item2;
                                    if (text > warningThreshold) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Inductor ripple current at Vin max. is too large. An Inductor Ripple percentage less than " + warningThreshold + "% of inductor DC current at max load current at max Vin is recommended", "Soft", true, false, false, currentSensingConfigurationType);
                                    break;
                                }
                            case EnumTypes.enumTextboxValueType.InductorRipplePercentAtVinD:
                                // The VinD ripple is checked only in Boost mode, against the plain
                                // minimum and maximum with no headroom. Both sides are soft, so 19
                                // and 41 each draw a soft warning.
                                if (partMode == "Boost")
                                {
                                    double text = CheckIfNumAndReturnManyConsiderCulture(((TextboxCtrl)designCanvasChild).Text, fmtProvider).Item2;
                                    if (text < iLRipplePercentMin) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Inductor ripple current at VinD is too small. An inductor ripple current percentage between " + iLRipplePercentMin + "% - " + iLRipplePercentMax + "% of full load inductor DC current is recommended", "Soft", true, false, false, currentSensingConfigurationType);
                                    else if (text > iLRipplePercentMax) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Inductor ripple current at VinD is too large. An Inductor Ripple percentage between " + iLRipplePercentMin + "% - " + iLRipplePercentMax + "% of full load inductor DC current is recommended", "Soft", true, false, false, currentSensingConfigurationType);
                                }
                                break;
                            case EnumTypes.enumTextboxValueType.InductorValleyCurrentAtNoLoad:
                                {
                                    double text = CheckIfNumAndReturnManyConsiderCulture(((TextboxCtrl)designCanvasChild).Text, fmtProvider).Item2;
                                    // Without a fixed negative current limit, the threshold is
                                    // negative infinity, and no finite number falls below it, so
                                    // no warning is raised. With a limit of -3, an entry of -4
                                    // draws a soft warning.
                                    double hardWarningThreshold = (HasFixedNegCurrentLimit) ? FixedNegCurrentLimit : Double.NegativeInfinity;
                                    if (text < hardWarningThreshold) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Inductor valley current at no load, Vin max. is too large for proper operation in CCM mode, for CCM mode please do not exceed " + hardWarningThreshold.ToString() + "A", "Soft", true, false, false, currentSensingConfigurationType);
                                    break;
                                }
                            // Nominal-Vin Vsense ripple for Rsense sensing, outside Boost mode
                            // only. It uses the hard/soft split from vSenseMinPk_Pk and
                            // VsenseRippleMin. Rsense-related calls in this file pass the flags
                            // false, false, true.
                            case EnumTypes.enumTextboxValueType.VsenseRipplePkPkRsense:
                                if (partMode != "Boost")
                                {
                                    double text = CheckIfNumAndReturnManyConsiderCulture(((TextboxCtrl)designCanvasChild).Text, fmtProvider).Item2;
                                    if (text < vSenseMinPk_Pk)
                                        SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Vsense ripple at Vin nom. is too small. A Vsense Ripple Voltage greater than " + VsenseRippleMin + "mV is recommended", "Hard", false, false, true, currentSensingConfigurationType);
                                    else if (text < VsenseRippleMin && text >= vSenseMinPk_Pk)
                                        SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "A Vsense Ripple Voltage at Vin nom. greater than " + VsenseRippleMin + "mV is recommended", "Soft", false, false, true, currentSensingConfigurationType);
                                }
                                break;
                            // The same Rsense ripple test, run instead of the nominal one when the
                            // first rail is in Boost mode. The messages name VinD.
                            case EnumTypes.enumTextboxValueType.VsenseRipplePkPkRsenseAtVinD:
                                if (partMode == "Boost")
                                {
                                    double text = CheckIfNumAndReturnManyConsiderCulture(((TextboxCtrl)designCanvasChild).Text, fmtProvider).Item2;
                                    if (text < vSenseMinPk_Pk)
                                        SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Vsense ripple at VinD is too small. A Vsense Ripple Voltage greater than " + VsenseRippleMin + "mV is recommended", "Hard", false, false, true, currentSensingConfigurationType);
                                    else if (text < VsenseRippleMin && text >= vSenseMinPk_Pk)
                                        SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "A Vsense Ripple Voltage at VinD greater than " + VsenseRippleMin + "mV is recommended", "Soft", false, false, true, currentSensingConfigurationType);
                                }
                                break;
                            // The DCR-sensing counterpart of the nominal Vsense ripple check.
                            // DCR-related calls in this file pass the flags false, true, false.
                            case EnumTypes.enumTextboxValueType.VsenseRipplePkPkDCR:
                                if (partMode != "Boost")
                                {
                                    double text = CheckIfNumAndReturnManyConsiderCulture(((TextboxCtrl)designCanvasChild).Text, fmtProvider).Item2;
                                    if (text < vSenseMinPk_Pk)
                                        SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Vsense ripple at Vin nom. is too small. A Vsense Ripple Voltage greater than " + VsenseRippleMin + "mV is recommended", "Hard", false, true, false, currentSensingConfigurationType);
                                    else if (text < VsenseRippleMin && text >= vSenseMinPk_Pk)
                                        SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "A Vsense Ripple Voltage at Vin nom. greater than " + VsenseRippleMin + "mV is recommended", "Soft", false, true, false, currentSensingConfigurationType);
                                }
                                break;
                            // The DCR ripple test at VinD, run only in Boost mode, with the same
                            // thresholds as the other three Vsense ripple cases.
                            case EnumTypes.enumTextboxValueType.VsenseRipplePkPkDCRAtVinD:
                                if (partMode == "Boost")
                                {
                                    double text = CheckIfNumAndReturnManyConsiderCulture(((TextboxCtrl)designCanvasChild).Text, fmtProvider).Item2;
                                    if (text < vSenseMinPk_Pk)
                                        SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Vsense ripple at VinD is too small. A Vsense Ripple Voltage greater than " + VsenseRippleMin + "mV is recommended", "Hard", false, true, false, currentSensingConfigurationType);
                                    else if (text < VsenseRippleMin && text >= vSenseMinPk_Pk)
                                        SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "A Vsense Ripple Voltage at VinD greater than " + VsenseRippleMin + "mV is recommended", "Soft", false, true, false, currentSensingConfigurationType);
                                }
                                break;
                            case EnumTypes.enumTextboxValueType.VsensePkDCRSense:
                                {
                                    double text = CheckIfNumAndReturnManyConsiderCulture(((TextboxCtrl)designCanvasChild).Text, fmtProvider).Item2;
                                    // VsenseMaxLimit times 1000 gives millivolts, rounded to whole
                                    // numbers, so 0.0753 becomes 75. The nested ifs check only
                                    // when HasRLIM is set, and 76 or more is then hard.
                                    double hardWarningThreshold = Math.Round(VsenseMaxLimit * 1000, 0);
                                    if (HasRLIM)
                                        if (text > hardWarningThreshold)
                                            SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Vsense peak at Vin nom. is higher than limit for the part. A Vsense peak less than " + hardWarningThreshold + "mV is recommended", "Hard", false, true, false, currentSensingConfigurationType);
                                    break;
                                }
                            case EnumTypes.enumTextboxValueType.VsensePkRsense:
                                {
                                    // Identical limit and HasRLIM gate to the DCR peak case, but
                                    // with the Rsense flag set in the warning call.
                                    double text = CheckIfNumAndReturnManyConsiderCulture(((TextboxCtrl)designCanvasChild).Text, fmtProvider).Item2;
                                    double hardWarningThreshold = Math.Round(VsenseMaxLimit * 1000, 0);
                                    if (HasRLIM)
                                        if (text > hardWarningThreshold)
                                            SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Vsense peak at Vin nom. is higher than limit for the part. A Vsense peak less than " + hardWarningThreshold + "mV is recommended", "Hard", false, false, true, currentSensingConfigurationType);
                                    break;
                                }
                            case EnumTypes.enumTextboxValueType.VsensePkRsenseAtVinD:
                                {
                                    double text = CheckIfNumAndReturnManyConsiderCulture(((TextboxCtrl)designCanvasChild).Text, fmtProvider).Item2;
                                    // The rail index comes from the enum name, as for
                                    // currentSensingConfigurationType, so the rail's own output
                                    // voltage and VinD are used here.
                                    int rNumTmp = Convert.ToInt16(((TextboxCtrl)designCanvasChild).OutputRailNum.ToString().Replace("OutputRail", "")) - 1;
                                    double outputVoltage = outputRailDataList[rNumTmp].OutputVol;
                                    double vinD = outputRailDataList[rNumTmp].VinD;
                                    double computedIlimForPart;

                                    // A VinD below the output voltage selects the boost limit. For
                                    // example, Vout 12 and VinD 8 with IntIlimForBoost 0.05 gives
                                    // a limit of 50 mV. A VinD equal to Vout, or above it, selects
                                    // the buck limit.
                                    if (vinD < outputVoltage)
                                        computedIlimForPart = Math.Round(IntIlimForBoost * 1000, 0);

                                    else
                                        computedIlimForPart = Math.Round(IntIlimForBuck * 1000, 0);

                                    // Checked only when VsenseMaxProgType is "InternalIlim".
                                    // Unlike the nominal peak cases, HasRLIM plays no part here.
                                    if (text > computedIlimForPart && VsenseMaxProgType == "InternalIlim")
                                        SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Vsense peak at VinD is higher than limit for the part. A Vsense peak less than " + computedIlimForPart + "mV is recommended", "Hard", false, false, true, currentSensingConfigurationType);

                                    break;
                                }
                            case EnumTypes.enumTextboxValueType.InductorPeakAtActualRsenseCurrentLimit:
                                {
                                    // The box's text is not parsed. The rail's saturation rating
                                    // is compared with the peak current computed in its circuit
                                    // parameters, and only the four named rail values have a
                                    // branch. For example, an Isat of 10 A against a 12 A peak
                                    // gives a soft warning.
                                    if (((TextboxCtrl)designCanvasChild).OutputRailNum == EnumTypes.enumOutputRailNum.OutputRail1)
                                    {
                                        double iSatMin = outputRailDataList[0].InductorIsat;
                                        double peakILatVinBase = outputRailDataList[0].circuitPara.InductorPeakAtActualRsenseCurrentLimit;
                                        // An Isat of 0 is treated as not entered and skips the
                                        // check, so a missing inductor rating never raises this
                                        // warning.
                                        if (iSatMin < peakILatVinBase && iSatMin != 0) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Inductor Peak Current at Actual Current Limit at Vin nom. Exceeds Inductor's Saturation Current Rating (" + iSatMin + "A).", "Soft", false, false, true, currentSensingConfigurationType);
                                    }
                                    else if (((TextboxCtrl)designCanvasChild).OutputRailNum == EnumTypes.enumOutputRailNum.OutputRail2)
                                    {
                                        double iSatMin = outputRailDataList[1].InductorIsat;
                                        double peakILatVinBase = outputRailDataList[1].circuitPara.InductorPeakAtActualRsenseCurrentLimit;
                                        if (iSatMin < peakILatVinBase && iSatMin != 0) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Inductor Peak Current at Actual Current Limit at Vin nom. Exceeds Inductor's Saturation Current Rating (" + iSatMin + "A).", "Soft", false, false, true, currentSensingConfigurationType);
                                    }
                                    else if (((TextboxCtrl)designCanvasChild).OutputRailNum == EnumTypes.enumOutputRailNum.OutputRail3)
                                    {
                                        double iSatMin = outputRailDataList[2].InductorIsat;
                                        double peakILatVinBase = outputRailDataList[2].circuitPara.InductorPeakAtActualRsenseCurrentLimit;
                                        if (iSatMin < peakILatVinBase && iSatMin != 0) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Inductor Peak Current at Actual Current Limit at Vin nom. Exceeds Inductor's Saturation Current Rating (" + iSatMin + "A).", "Soft", false, false, true, currentSensingConfigurationType);
                                    }
                                    else if (((TextboxCtrl)designCanvasChild).OutputRailNum == EnumTypes.enumOutputRailNum.OutputRail4)
                                    {
                                        double iSatMin = outputRailDataList[3].InductorIsat;
                                        double peakILatVinBase = outputRailDataList[3].circuitPara.InductorPeakAtActualRsenseCurrentLimit;
                                        if (iSatMin < peakILatVinBase && iSatMin != 0) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Inductor Peak Current at Actual Current Limit at Vin nom. Exceeds Inductor's Saturation Current Rating (" + iSatMin + "A).", "Soft", false, false, true, currentSensingConfigurationType);
                                    }
                                    break;
                                }
                            case EnumTypes.enumTextboxValueType.InductorPeakAtActualRsenseCurrentLimitAtVinD:
                                {
                                    // The VinD counterpart: each rail's Isat is compared with its
                                    // peak current at the Rsense current limit at VinD. A zero
                                    // Isat is skipped, and the result is soft.
                                    if (((TextboxCtrl)designCanvasChild).OutputRailNum == EnumTypes.enumOutputRailNum.OutputRail1)
                                    {
                                        double iSatMin = outputRailDataList[0].InductorIsat;
                                        double peakILatVinBase = outputRailDataList[0].circuitPara.InductorPeakAtActualRsenseCurrentLimitAtVinD;
                                        if (iSatMin < peakILatVinBase && iSatMin != 0)
                                            SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Inductor Peak Current at Actual Current Limit at VinD. Exceeds Inductor's Saturation Current Rating (" + iSatMin + "A).", "Soft", false, false, true, currentSensingConfigurationType);
                                    }
                                    else if (((TextboxCtrl)designCanvasChild).OutputRailNum == EnumTypes.enumOutputRailNum.OutputRail2)
                                    {
                                        double iSatMin = outputRailDataList[1].InductorIsat;
                                        double peakILatVinBase = outputRailDataList[1].circuitPara.InductorPeakAtActualRsenseCurrentLimitAtVinD;
                                        if (iSatMin < peakILatVinBase && iSatMin != 0)
                                            SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Inductor Peak Current at Actual Current Limit at VinD Exceeds Inductor's Saturation Current Rating (" + iSatMin + "A).", "Soft", false, false, true, currentSensingConfigurationType);
                                    }
                                    else if (((TextboxCtrl)designCanvasChild).OutputRailNum == EnumTypes.enumOutputRailNum.OutputRail3)
                                    {
                                        double iSatMin = outputRailDataList[2].InductorIsat;
                                        double peakILatVinBase = outputRailDataList[2].circuitPara.InductorPeakAtActualRsenseCurrentLimitAtVinD;
                                        if (iSatMin < peakILatVinBase && iSatMin != 0)
                                            SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Inductor Peak Current at Actual Current Limit at VinD Exceeds Inductor's Saturation Current Rating (" + iSatMin + "A).", "Soft", false, false, true, currentSensingConfigurationType);
                                    }
                                    else if (((TextboxCtrl)designCanvasChild).OutputRailNum == EnumTypes.enumOutputRailNum.OutputRail4)
                                    {
                                        double iSatMin = outputRailDataList[3].InductorIsat;
                                        double peakILatVinBase = outputRailDataList[3].circuitPara.InductorPeakAtActualRsenseCurrentLimitAtVinD;
                                        if (iSatMin < peakILatVinBase && iSatMin != 0)
                                            SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Inductor Peak Current at Actual Current Limit at VinD Exceeds Inductor's Saturation Current Rating (" + iSatMin + "A).", "Soft", false, false, true, currentSensingConfigurationType);
                                    }
                                    break;
                                }
                            case EnumTypes.enumTextboxValueType.InductorPeakAtActualDCRSensingCurrentLimit:
                                {
                                    // The DCR-sensing peak at the actual current limit, checked
                                    // against Isat rail by rail, with the DCR flag in the call. A
                                    // zero Isat skips the check.
                                    if (((TextboxCtrl)designCanvasChild).OutputRailNum == EnumTypes.enumOutputRailNum.OutputRail1)
                                    {
                                        double iSatMin = outputRailDataList[0].InductorIsat;
                                        double peakILatVinBase = outputRailDataList[0].circuitPara.InductorPeakAtActualDCRSensingCurrentLimit;
                                        if (iSatMin < peakILatVinBase && iSatMin != 0) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Inductor Peak Current at Actual Current Limit at Vin nom. Exceeds Inductor's Saturation Current Rating (" + iSatMin + "A).", "Soft", false, true, false, currentSensingConfigurationType);
                                    }
                                    else if (((TextboxCtrl)designCanvasChild).OutputRailNum == EnumTypes.enumOutputRailNum.OutputRail2)
                                    {
                                        double iSatMin = outputRailDataList[1].InductorIsat;
                                        double peakILatVinBase = outputRailDataList[1].circuitPara.InductorPeakAtActualDCRSensingCurrentLimit;
                                        if (iSatMin < peakILatVinBase && iSatMin != 0) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Inductor Peak Current at Actual Current Limit at Vin nom. Exceeds Inductor's Saturation Current Rating (" + iSatMin + "A).", "Soft", false, true, false, currentSensingConfigurationType);
                                    }
                                    else if (((TextboxCtrl)designCanvasChild).OutputRailNum == EnumTypes.enumOutputRailNum.OutputRail3)
                                    {
                                        double iSatMin = outputRailDataList[2].InductorIsat;
                                        double peakILatVinBase = outputRailDataList[2].circuitPara.InductorPeakAtActualDCRSensingCurrentLimit;
                                        if (iSatMin < peakILatVinBase && iSatMin != 0) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Inductor Peak Current at Actual Current Limit at Vin nom. Exceeds Inductor's Saturation Current Rating (" + iSatMin + "A).", "Soft", false, true, false, currentSensingConfigurationType);
                                    }
                                    else if (((TextboxCtrl)designCanvasChild).OutputRailNum == EnumTypes.enumOutputRailNum.OutputRail4)
                                    {
                                        double iSatMin = outputRailDataList[3].InductorIsat;
                                        double peakILatVinBase = outputRailDataList[3].circuitPara.InductorPeakAtActualDCRSensingCurrentLimit;
                                        if (iSatMin < peakILatVinBase && iSatMin != 0) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Inductor Peak Current at Actual Current Limit at Vin nom. Exceeds Inductor's Saturation Current Rating (" + iSatMin + "A).", "Soft", false, true, false, currentSensingConfigurationType);
                                    }
                                    break;
                                }
                            case EnumTypes.enumTextboxValueType.InductorPeakAtActualDCRSensingCurrentLimitAtVinD:
                                {
                                    // The DCR-sensing peak at VinD, handled like the other three
                                    // Isat checks: soft severity, with zero Isat meaning no rating
                                    // is known.
                                    if (((TextboxCtrl)designCanvasChild).OutputRailNum == EnumTypes.enumOutputRailNum.OutputRail1)
                                    {
                                        double iSatMin = outputRailDataList[0].InductorIsat;
                                        double peakILatVinBase = outputRailDataList[0].circuitPara.InductorPeakAtActualDCRSensingCurrentLimitAtVinD;
                                        if (iSatMin < peakILatVinBase && iSatMin != 0)
                                            SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Inductor Peak Current at Actual Current Limit at VinD Exceeds Inductor's Saturation Current Rating (" + iSatMin + "A).", "Soft", false, true, false, currentSensingConfigurationType);
                                    }
                                    else if (((TextboxCtrl)designCanvasChild).OutputRailNum == EnumTypes.enumOutputRailNum.OutputRail2)
                                    {
                                        double iSatMin = outputRailDataList[1].InductorIsat;
                                        double peakILatVinBase = outputRailDataList[1].circuitPara.InductorPeakAtActualDCRSensingCurrentLimitAtVinD;
                                        if (iSatMin < peakILatVinBase && iSatMin != 0)
                                            SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Inductor Peak Current at Actual Current Limit at VinD Exceeds Inductor's Saturation Current Rating (" + iSatMin + "A).", "Soft", false, true, false, currentSensingConfigurationType);
                                    }
                                    else if (((TextboxCtrl)designCanvasChild).OutputRailNum == EnumTypes.enumOutputRailNum.OutputRail3)
                                    {
                                        double iSatMin = outputRailDataList[2].InductorIsat;
                                        double peakILatVinBase = outputRailDataList[2].circuitPara.InductorPeakAtActualDCRSensingCurrentLimitAtVinD;
                                        if (iSatMin < peakILatVinBase && iSatMin != 0)
                                            SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Inductor Peak Current at Actual Current Limit at VinD Exceeds Inductor's Saturation Current Rating (" + iSatMin + "A).", "Soft", false, true, false, currentSensingConfigurationType);
                                    }
                                    else if (((TextboxCtrl)designCanvasChild).OutputRailNum == EnumTypes.enumOutputRailNum.OutputRail4)
                                    {
                                        double iSatMin = outputRailDataList[3].InductorIsat;
                                        double peakILatVinBase = outputRailDataList[3].circuitPara.InductorPeakAtActualDCRSensingCurrentLimitAtVinD;
                                        if (iSatMin < peakILatVinBase && iSatMin != 0)
                                            SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Inductor Peak Current at Actual Current Limit at VinD Exceeds Inductor's Saturation Current Rating (" + iSatMin + "A).", "Soft", false, true, false, currentSensingConfigurationType);
                                    }
                                    break;
                                }
                            case EnumTypes.enumTextboxValueType.TonAtVinMax:
                                {
                                    // Uses the 60 ns example: below 60 is hard, 60 up to but not
                                    // including 84 is soft, and 84 or more passes. The >= in the
                                    // soft test joins the two bands with no gap.
                                    double text = CheckIfNumAndReturnManyConsiderCulture(((TextboxCtrl)designCanvasChild).Text, fmtProvider).Item2;
                                    if (text < baseTimeForTonMinAbsOut) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "On-Time is less than the minimum allowed for the part (" + baseTimeForTonMinAbsOut + "ns)", "Hard", true, false, false, currentSensingConfigurationType);
                                    else if (text >= baseTimeForTonMinAbsOut && text < tonMinSoftWarning) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "A minimum on-time greater than " + tonMinSoftWarning + "ns is recommended", "Soft", true, false, false, currentSensingConfigurationType);
                                    break;
                                }
                            case EnumTypes.enumTextboxValueType.ToffAtVinMin:
                                {
                                    // Same two-band scheme for the off-time at minimum Vin, using
                                    // baseTimeForToffMinAbsOut and its 1.4 times soft limit.
                                    double text = CheckIfNumAndReturnManyConsiderCulture(((TextboxCtrl)designCanvasChild).Text, fmtProvider).Item2;
                                    if (text < baseTimeForToffMinAbsOut) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Off-Time is less than the minimum allowed for the part (" + baseTimeForToffMinAbsOut + "ns)", "Hard", true, false, false, currentSensingConfigurationType);
                                    else if (text >= baseTimeForToffMinAbsOut && text < toffMinSoftWarning) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "A minimum off-time greater than " + toffMinSoftWarning + "ns is recommended", "Soft", true, false, false, currentSensingConfigurationType);
                                    break;
                                }
                            case EnumTypes.enumTextboxValueType.OutputVoltageProgrammed:
                                {
                                    double text = CheckIfNumAndReturnManyConsiderCulture(((TextboxCtrl)designCanvasChild).Text, fmtProvider).Item2;
                                    // The programmed output must lie within 5 percent of the
                                    // rail's desired voltage, measured relative to the desired
                                    // value. The message prints this as 5.
                                    double tolerance_limit = 0.05;
                                    if (((TextboxCtrl)designCanvasChild).OutputRailNum == EnumTypes.enumOutputRailNum.OutputRail1)
                                    {
                                        double realVoutRail1 = outputRailDataList[0].OutputVol;
                                        // A desired 5 V against a programmed 5.3 V gives 0.3 / 5 =
                                        // 0.06, which is more than 0.05, so a hard warning is
                                        // raised. A desired value of 0 makes the ratio infinite
                                        // for any nonzero entry, and 0 against 0 gives NaN, which
                                        // never compares greater.
                                        double diff = Math.Abs((realVoutRail1 - text) / realVoutRail1);
                                        if (diff > tolerance_limit)
                                            SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Vout1 is not within " + tolerance_limit * 100 + "% of desired voltage (" + (realVoutRail1) + "V), please adjust feedback resistor selections", "Hard", true, false, false, currentSensingConfigurationType);
                                    }
                                    else if (((TextboxCtrl)designCanvasChild).OutputRailNum == EnumTypes.enumOutputRailNum.OutputRail2)
                                    {
                                        double realVoutRail2 = outputRailDataList[1].OutputVol;
                                        double diff = Math.Abs((realVoutRail2 - text) / realVoutRail2);
                                        if (diff > tolerance_limit)
                                            SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Vout2 is not within " + tolerance_limit * 100 + "% of desired voltage (" + (realVoutRail2) + "V), please adjust feedback resistor selections", "Hard", true, false, false, currentSensingConfigurationType);
                                    }
                                    else if (((TextboxCtrl)designCanvasChild).OutputRailNum == EnumTypes.enumOutputRailNum.OutputRail3)
                                    {
                                        double realVoutRail3 = outputRailDataList[2].OutputVol;
                                        double diff = Math.Abs((realVoutRail3 - text) / realVoutRail3);
                                        if (diff > tolerance_limit)
                                            SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Vout3 is not within " + tolerance_limit * 100 + "% of desired voltage (" + (realVoutRail3) + "V), please adjust feedback resistor selections", "Hard", true, false, false, currentSensingConfigurationType);
                                    }
                                    else if (((TextboxCtrl)designCanvasChild).OutputRailNum == EnumTypes.enumOutputRailNum.OutputRail4)
                                    {
                                        double realVoutRail4 = outputRailDataList[3].OutputVol;
                                        double diff = Math.Abs((realVoutRail4 - text) / realVoutRail4);
                                        if (diff > tolerance_limit)
                                            SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Vout4 is not within " + tolerance_limit * 100 + "% of desired voltage (" + (realVoutRail4) + "V), please adjust feedback resistor selections", "Hard", true, false, false, currentSensingConfigurationType);
                                    }
                                    break;
                                }
                            case EnumTypes.enumTextboxValueType.OutputCurrentLimitActualDCR:
                                // Checked outside Boost mode only. The comparison uses the rail's
                                // computed DCR limit, not the parsed text.
                                if (partMode != "Boost")
                                {
                                    double text = CheckIfNumAndReturnManyConsiderCulture(((TextboxCtrl)designCanvasChild).Text, fmtProvider).Item2;
                                    if (((TextboxCtrl)designCanvasChild).OutputRailNum == EnumTypes.enumOutputRailNum.OutputRail1)
                                    {
                                        double actualCurrentLimit = outputRailDataList[0].circuitPara.OutputCurrentLimitActualDCR;
                                        double desiredCurrentLimit = outputRailDataList[0].circuitPara.OutputCurrentLimitDesired;
                                        // A desired limit of 0 means none was entered, so the
                                        // rail's maximum output current stands in for it, and the
                                        // warning uses the general flags. For example, an
                                        // OutputCur of 10 A against an actual limit of 9 A is
                                        // hard. A nonzero desired limit uses the DCR flag instead.
                                        if (desiredCurrentLimit == 0)
                                        {
                                            desiredCurrentLimit = outputRailDataList[0].OutputCur;

                                            if (actualCurrentLimit < desiredCurrentLimit)
                                                SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Iout1 limit at Vin nom. is lower than entered max output current (" + desiredCurrentLimit + "A).", "Hard", true, false, false, currentSensingConfigurationType);
                                        }
                                        else if (desiredCurrentLimit != 0 && actualCurrentLimit < desiredCurrentLimit) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Iout1 limit at Vin nom. is lower than desired Iout1 limit (" + desiredCurrentLimit + "A).", "Hard", false, true, false, currentSensingConfigurationType);
                                    }
                                    else if (((TextboxCtrl)designCanvasChild).OutputRailNum == EnumTypes.enumOutputRailNum.OutputRail2)
                                    {
                                        double desiredCurrentLimit = outputRailDataList[1].circuitPara.OutputCurrentLimitDesired;
                                        double actualCurrentLimit = outputRailDataList[1].circuitPara.OutputCurrentLimitActualDCR;
                                        if (desiredCurrentLimit == 0)
                                        {
                                            desiredCurrentLimit = outputRailDataList[1].OutputCur;

                                            if (actualCurrentLimit < desiredCurrentLimit)
                                                SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Iout2 limit at Vin nom. is lower than entered max output current (" + desiredCurrentLimit + "A).", "Hard", true, false, false, currentSensingConfigurationType);
                                        }
                                        else if (desiredCurrentLimit != 0 && actualCurrentLimit < desiredCurrentLimit) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Iout2 limit at Vin nom. is lower than desired Iout2 limit (" + desiredCurrentLimit + "A)", "Hard", false, true, false, currentSensingConfigurationType);
                                    }
                                    else if (((TextboxCtrl)designCanvasChild).OutputRailNum == EnumTypes.enumOutputRailNum.OutputRail3)
                                    {
                                        double desiredCurrentLimit = outputRailDataList[2].circuitPara.OutputCurrentLimitDesired;
                                        double actualCurrentLimit = outputRailDataList[2].circuitPara.OutputCurrentLimitActualDCR;
                                        if (desiredCurrentLimit == 0)
                                        {
                                            desiredCurrentLimit = outputRailDataList[2].OutputCur;

                                            if (actualCurrentLimit < desiredCurrentLimit)
                                                SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Iout3 limit at Vin nom. is lower than entered max output current (" + desiredCurrentLimit + "A).", "Hard", true, false, false, currentSensingConfigurationType);
                                        }
                                        else if (desiredCurrentLimit != 0 && actualCurrentLimit < desiredCurrentLimit) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Iout3 limit at Vin nom. is lower than desired Iout3 limit (" + desiredCurrentLimit + "A)", "Hard", false, true, false, currentSensingConfigurationType);
                                    }
                                    else if (((TextboxCtrl)designCanvasChild).OutputRailNum == EnumTypes.enumOutputRailNum.OutputRail4)
                                    {
                                        double desiredCurrentLimit = outputRailDataList[3].circuitPara.OutputCurrentLimitDesired;
                                        double actualCurrentLimit = outputRailDataList[3].circuitPara.OutputCurrentLimitActualDCR;
                                        if (desiredCurrentLimit == 0)
                                        {
                                            desiredCurrentLimit = outputRailDataList[3].OutputCur;

                                            if (actualCurrentLimit < desiredCurrentLimit)
                                                SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Iout4 limit at Vin nom. is lower than entered max output current (" + desiredCurrentLimit + "A).", "Hard", true, false, false, currentSensingConfigurationType);
                                        }
                                        else if (desiredCurrentLimit != 0 && actualCurrentLimit < desiredCurrentLimit) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Iout4 limit at Vin nom. is lower than desired Iout4 limit (" + desiredCurrentLimit + "A)", "Hard", false, true, false, currentSensingConfigurationType);
                                    }
                                }
                                break;
                            case EnumTypes.enumTextboxValueType.OutputCurrentLimitActualDCRAtVinD:
                                // The VinD form of the DCR limit check, run only in Boost mode. It
                                // uses the same fallback to OutputCur when no desired limit is
                                // set.
                                if (partMode == "Boost")
                                {
                                    double text = CheckIfNumAndReturnManyConsiderCulture(((TextboxCtrl)designCanvasChild).Text, fmtProvider).Item2;
                                    if (((TextboxCtrl)designCanvasChild).OutputRailNum == EnumTypes.enumOutputRailNum.OutputRail1)
                                    {
                                        double actualCurrentLimit = outputRailDataList[0].circuitPara.OutputCurrentLimitActualDCRAtVinD;
                                        double desiredCurrentLimit = outputRailDataList[0].circuitPara.OutputCurrentLimitDesired;
                                        if (desiredCurrentLimit == 0)
                                        {
                                            desiredCurrentLimit = outputRailDataList[0].OutputCur;

                                            if (actualCurrentLimit < desiredCurrentLimit)
                                                SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Iout1 limit at VinD is lower than entered max output current (" + desiredCurrentLimit + "A).", "Hard", true, false, false, currentSensingConfigurationType);
                                        }
                                        else if (desiredCurrentLimit != 0 && actualCurrentLimit < desiredCurrentLimit) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Iout1 limit at VinD is lower than desired Iout1 limit (" + desiredCurrentLimit + "A).", "Hard", false, true, false, currentSensingConfigurationType);
                                    }
                                    else if (((TextboxCtrl)designCanvasChild).OutputRailNum == EnumTypes.enumOutputRailNum.OutputRail2)
                                    {
                                        double desiredCurrentLimit = outputRailDataList[1].circuitPara.OutputCurrentLimitDesired;
                                        double actualCurrentLimit = outputRailDataList[1].circuitPara.OutputCurrentLimitActualDCRAtVinD;
                                        if (desiredCurrentLimit == 0)
                                        {
                                            desiredCurrentLimit = outputRailDataList[1].OutputCur;

                                            if (actualCurrentLimit < desiredCurrentLimit)
                                                SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Iout2 limit at VinD is lower than entered max output current (" + desiredCurrentLimit + "A).", "Hard", true, false, false, currentSensingConfigurationType);
                                        }
                                        else if (desiredCurrentLimit != 0 && actualCurrentLimit < desiredCurrentLimit) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Iout2 limit at VinD is lower than desired Iout2 limit (" + desiredCurrentLimit + "A)", "Hard", false, true, false, currentSensingConfigurationType);
                                    }
                                    else if (((TextboxCtrl)designCanvasChild).OutputRailNum == EnumTypes.enumOutputRailNum.OutputRail3)
                                    {
                                        double desiredCurrentLimit = outputRailDataList[2].circuitPara.OutputCurrentLimitDesired;
                                        double actualCurrentLimit = outputRailDataList[2].circuitPara.OutputCurrentLimitActualDCRAtVinD;
                                        if (desiredCurrentLimit == 0)
                                        {
                                            desiredCurrentLimit = outputRailDataList[2].OutputCur;

                                            if (actualCurrentLimit < desiredCurrentLimit)
                                                SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Iout3 limit at VinD is lower than entered max output current (" + desiredCurrentLimit + "A).", "Hard", true, false, false, currentSensingConfigurationType);
                                        }
                                        else if (desiredCurrentLimit != 0 && actualCurrentLimit < desiredCurrentLimit) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Iout3 limit at VinD is lower than desired Iout3 limit (" + desiredCurrentLimit + "A)", "Hard", false, true, false, currentSensingConfigurationType);
                                    }
                                    else if (((TextboxCtrl)designCanvasChild).OutputRailNum == EnumTypes.enumOutputRailNum.OutputRail4)
                                    {
                                        double desiredCurrentLimit = outputRailDataList[3].circuitPara.OutputCurrentLimitDesired;
                                        double actualCurrentLimit = outputRailDataList[3].circuitPara.OutputCurrentLimitActualDCRAtVinD;
                                        if (desiredCurrentLimit == 0)
                                        {
                                            desiredCurrentLimit = outputRailDataList[3].OutputCur;

                                            if (actualCurrentLimit < desiredCurrentLimit)
                                                SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Iout4 limit at VinD is lower than entered max output current (" + desiredCurrentLimit + "A).", "Hard", true, false, false, currentSensingConfigurationType);
                                        }
                                        else if (desiredCurrentLimit != 0 && actualCurrentLimit < desiredCurrentLimit) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Iout4 limit at VinD is lower than desired Iout4 limit (" + desiredCurrentLimit + "A)", "Hard", false, true, false, currentSensingConfigurationType);
                                    }
                                }
                                break;
                            case EnumTypes.enumTextboxValueType.OutputCurrentLimitActualRsense:
                                // The Rsense version of the nominal current-limit check, outside
                                // Boost mode only. An explicit desired limit here carries the
                                // Rsense flag.
                                if (partMode != "Boost")
                                {
                                    double text = CheckIfNumAndReturnManyConsiderCulture(((TextboxCtrl)designCanvasChild).Text, fmtProvider).Item2;

                                    if (((TextboxCtrl)designCanvasChild).OutputRailNum == EnumTypes.enumOutputRailNum.OutputRail1)
                                    {
                                        double actualCurrentLimit = outputRailDataList[0].circuitPara.OutputCurrentLimitActualRsense;
                                        double desiredCurrentLimit = outputRailDataList[0].circuitPara.OutputCurrentLimitDesired;
                                        if (desiredCurrentLimit == 0)
                                        {
                                            desiredCurrentLimit = outputRailDataList[0].OutputCur;

                                            if (actualCurrentLimit < desiredCurrentLimit)
                                                SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Iout1 limit at Vin nom. is lower than entered max output current (" + desiredCurrentLimit + "A).", "Hard", true, false, false, currentSensingConfigurationType);
                                        }
                                        else if (desiredCurrentLimit != 0 && actualCurrentLimit < desiredCurrentLimit) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Iout1 limit at Vin nom. is lower than desired Iout1 limit (" + desiredCurrentLimit + "A).", "Hard", false, false, true, currentSensingConfigurationType);
                                    }
                                    else if (((TextboxCtrl)designCanvasChild).OutputRailNum == EnumTypes.enumOutputRailNum.OutputRail2)
                                    {
                                        double desiredCurrentLimit = outputRailDataList[1].circuitPara.OutputCurrentLimitDesired;
                                        double actualCurrentLimit = outputRailDataList[1].circuitPara.OutputCurrentLimitActualRsense;
                                        if (desiredCurrentLimit == 0)
                                        {
                                            desiredCurrentLimit = outputRailDataList[1].OutputCur;

                                            if (actualCurrentLimit < desiredCurrentLimit)
                                                SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Iout2 limit at Vin nom. is lower than entered max output current (" + desiredCurrentLimit + "A).", "Hard", true, false, false, currentSensingConfigurationType);
                                        }
                                        else if (desiredCurrentLimit != 0 && actualCurrentLimit < desiredCurrentLimit) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Iout2 limit at Vin nom. is lower than desired Iout2 limit (" + desiredCurrentLimit + "A)", "Hard", false, false, true, currentSensingConfigurationType);
                                    }
                                    else if (((TextboxCtrl)designCanvasChild).OutputRailNum == EnumTypes.enumOutputRailNum.OutputRail3)
                                    {
                                        double desiredCurrentLimit = outputRailDataList[2].circuitPara.OutputCurrentLimitDesired;
                                        double actualCurrentLimit = outputRailDataList[2].circuitPara.OutputCurrentLimitActualRsense;
                                        if (desiredCurrentLimit == 0)
                                        {
                                            desiredCurrentLimit = outputRailDataList[2].OutputCur;

                                            if (actualCurrentLimit < desiredCurrentLimit)
                                                SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Iout3 limit at Vin nom. is lower than entered max output current (" + desiredCurrentLimit + "A).", "Hard", true, false, false, currentSensingConfigurationType);
                                        }
                                        else if (desiredCurrentLimit != 0 && actualCurrentLimit < desiredCurrentLimit) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Iout3 limit at Vin nom. is lower than desired Iout3 limit (" + desiredCurrentLimit + "A)", "Hard", false, false, true, currentSensingConfigurationType);
                                    }
                                    else if (((TextboxCtrl)designCanvasChild).OutputRailNum == EnumTypes.enumOutputRailNum.OutputRail4)
                                    {
                                        double desiredCurrentLimit = outputRailDataList[3].circuitPara.OutputCurrentLimitDesired;
                                        double actualCurrentLimit = outputRailDataList[3].circuitPara.OutputCurrentLimitActualRsense;
                                        if (desiredCurrentLimit == 0)
                                        {
                                            desiredCurrentLimit = outputRailDataList[3].OutputCur;

                                            if (actualCurrentLimit < desiredCurrentLimit)
                                                SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Iout4 limit at Vin nom. is lower than entered max output current (" + desiredCurrentLimit + "A).", "Hard", true, false, false, currentSensingConfigurationType);
                                        }
                                        else if (desiredCurrentLimit != 0 && actualCurrentLimit < desiredCurrentLimit) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Iout4 limit at Vin nom. is lower than desired Iout4 limit (" + desiredCurrentLimit + "A)", "Hard", false, false, true, currentSensingConfigurationType);
                                    }
                                }
                                break;
                            case EnumTypes.enumTextboxValueType.OutputCurrentLimitActualRsenseAtVinD:
                                {
                                    // The VinD Rsense current limit has no mode gate and runs for
                                    // every mode. The text is not parsed, and the rail's
                                    // OutputCurrentLimitActualRsenseAtVinD is compared with the
                                    // desired limit or the OutputCur fallback.
                                    if (((TextboxCtrl)designCanvasChild).OutputRailNum == EnumTypes.enumOutputRailNum.OutputRail1)
                                    {
                                        double actualCurrentLimit = outputRailDataList[0].circuitPara.OutputCurrentLimitActualRsenseAtVinD;
                                        double desiredCurrentLimit = outputRailDataList[0].circuitPara.OutputCurrentLimitDesired;
                                        if (desiredCurrentLimit == 0)
                                        {
                                            desiredCurrentLimit = outputRailDataList[0].OutputCur;

                                            // For a "Buck-Boost" topology, a shortfall at VinD is
                                            // only a soft warning. Every other topology gets a
                                            // hard warning.
                                            if (partTopology == "Buck-Boost")
                                            {
                                                if (actualCurrentLimit < desiredCurrentLimit) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Iout1 limit at VinD is lower than entered max output current (" + desiredCurrentLimit + "A).", "Soft", true, false, false, currentSensingConfigurationType);
                                            }
                                            else
                                            {
                                                if (actualCurrentLimit < desiredCurrentLimit) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Iout1 limit at VinD is lower than entered max output current (" + desiredCurrentLimit + "A).", "Hard", true, false, false, currentSensingConfigurationType);
                                            }
                                        }
                                        else if (desiredCurrentLimit != 0 && actualCurrentLimit < desiredCurrentLimit)
                                        {
                                            // The same topology split applies when an explicit
                                            // desired limit is set, here with the Rsense flag.
                                            if (partTopology == "Buck-Boost") SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Iout1 limit at VinD is lower than desired Iout1 limit (" + desiredCurrentLimit + "A).", "Soft", false, false, true, currentSensingConfigurationType);
                                            else SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Iout1 limit at VinD is lower than desired Iout1 limit (" + desiredCurrentLimit + "A).", "Hard", false, false, true, currentSensingConfigurationType);
                                        }
                                    }
                                    else if (((TextboxCtrl)designCanvasChild).OutputRailNum == EnumTypes.enumOutputRailNum.OutputRail2)
                                    {
                                        double desiredCurrentLimit = outputRailDataList[1].circuitPara.OutputCurrentLimitDesired;
                                        double actualCurrentLimit = outputRailDataList[1].circuitPara.OutputCurrentLimitActualRsenseAtVinD;
                                        if (desiredCurrentLimit == 0)
                                        {
                                            desiredCurrentLimit = outputRailDataList[1].OutputCur;
                                            if (partTopology == "Buck-Boost")
                                            {
                                                if (actualCurrentLimit < desiredCurrentLimit) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Iout2 limit at VinD is lower than entered max output current (" + desiredCurrentLimit + "A).", "Soft", true, false, false, currentSensingConfigurationType);
                                            }
                                            else
                                            {
                                                if (actualCurrentLimit < desiredCurrentLimit) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Iout2 limit at VinD is lower than entered max output current (" + desiredCurrentLimit + "A).", "Hard", true, false, false, currentSensingConfigurationType);
                                            }
                                        }
                                        else if (desiredCurrentLimit != 0 && actualCurrentLimit < desiredCurrentLimit)
                                        {
                                            if (partTopology == "Buck-Boost") SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Iout2 limit at VinD is lower than desired Iout2 limit (" + desiredCurrentLimit + "A)", "Soft", false, false, true, currentSensingConfigurationType);
                                            else SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Iout2 limit at VinD is lower than desired Iout2 limit (" + desiredCurrentLimit + "A)", "Hard", false, false, true, currentSensingConfigurationType);
                                        }
                                    }
                                    else if (((TextboxCtrl)designCanvasChild).OutputRailNum == EnumTypes.enumOutputRailNum.OutputRail3)
                                    {
                                        double desiredCurrentLimit = outputRailDataList[2].circuitPara.OutputCurrentLimitDesired;
                                        double actualCurrentLimit = outputRailDataList[2].circuitPara.OutputCurrentLimitActualRsenseAtVinD;
                                        if (desiredCurrentLimit == 0)
                                        {
                                            desiredCurrentLimit = outputRailDataList[2].OutputCur;
                                            if (partTopology == "Buck-Boost")
                                            {
                                                if (actualCurrentLimit < desiredCurrentLimit) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Iout3 limit at VinD is lower than entered max output current (" + desiredCurrentLimit + "A).", "Soft", true, false, false, currentSensingConfigurationType);
                                            }
                                            else
                                            {
                                                if (actualCurrentLimit < desiredCurrentLimit) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Iout3 limit at VinD is lower than entered max output current (" + desiredCurrentLimit + "A).", "Hard", true, false, false, currentSensingConfigurationType);
                                            }
                                        }
                                        else if (desiredCurrentLimit != 0 && actualCurrentLimit < desiredCurrentLimit)
                                        {
                                            if (partTopology == "Buck-Boost") SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Iout3 limit at VinD is lower than desired Iout3 limit (" + desiredCurrentLimit + "A)", "Soft", false, false, true, currentSensingConfigurationType);
                                            else SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Iout3 limit at VinD is lower than desired Iout3 limit (" + desiredCurrentLimit + "A)", "Hard", false, false, true, currentSensingConfigurationType);
                                        }
                                    }
                                    else if (((TextboxCtrl)designCanvasChild).OutputRailNum == EnumTypes.enumOutputRailNum.OutputRail4)
                                    {
                                        double desiredCurrentLimit = outputRailDataList[3].circuitPara.OutputCurrentLimitDesired;
                                        double actualCurrentLimit = outputRailDataList[3].circuitPara.OutputCurrentLimitActualRsenseAtVinD;
                                        if (desiredCurrentLimit == 0)
                                        {
                                            desiredCurrentLimit = outputRailDataList[3].OutputCur;
                                            if (partTopology == "Buck-Boost")
                                            {
                                                if (actualCurrentLimit < desiredCurrentLimit) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Iout4 limit at VinD is lower than entered max output current (" + desiredCurrentLimit + "A).", "Soft", true, false, false, currentSensingConfigurationType);
                                            }
                                            else
                                            {
                                                if (actualCurrentLimit < desiredCurrentLimit) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Iout4 limit at VinD is lower than entered max output current (" + desiredCurrentLimit + "A).", "Hard", true, false, false, currentSensingConfigurationType);
                                            }
                                        }
                                        else if (desiredCurrentLimit != 0 && actualCurrentLimit < desiredCurrentLimit)
                                        {
                                            if (partTopology == "Buck-Boost") SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Iout4 limit at VinD is lower than desired Iout4 limit (" + desiredCurrentLimit + "A)", "Soft", false, false, true, currentSensingConfigurationType);
                                            else SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Programmed Iout4 limit at VinD is lower than desired Iout4 limit (" + desiredCurrentLimit + "A)", "Hard", false, false, true, currentSensingConfigurationType);
                                        }
                                    }
                                    break;
                                }
                            case EnumTypes.enumTextboxValueType.VSD_Desired:
                                // Both UVLO boxes are flagged whenever the OFF threshold is above
                                // the ON threshold. Equal values pass. For example, an ON of 10 V
                                // with an OFF of 11 V marks both the VSD_Desired box and the
                                // VinStartUp box.
                                if (userInputVSD_Desired > userInputVinStartUp) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Set Input UVLO OFF < UVLO ON", "Hard", true, false, false, currentSensingConfigurationType);
                                break;
                            case EnumTypes.enumTextboxValueType.VinStartUp:
                                if (userInputVinStartUp < userInputVSD_Desired) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Set Input UVLO ON > UVLO OFF", "Hard", true, false, false, currentSensingConfigurationType);
                                break;
                            case EnumTypes.enumTextboxValueType.VOV_Latch_Desired:
                                // The OVLO pair mirrors the UVLO rule: a latch value below the
                                // non-latch value flags both boxes, and equal values pass.
                                if (userInputVOV_Latch_Desired < userInputVOV_NonLatch_Desired) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Set Output OVLO ON > OVLO OFF", "Hard", true, false, false, currentSensingConfigurationType);
                                break;
                            case EnumTypes.enumTextboxValueType.VOV_NonLatch_Desired:
                                if (userInputVOV_NonLatch_Desired > userInputVOV_Latch_Desired) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Set Output OVLO OFF < OVLO ON", "Hard", true, false, false, currentSensingConfigurationType);
                                break;

                            case EnumTypes.enumTextboxValueType.Rsense:
                                {
                                    double rsenseInit = CheckIfNumAndReturnManyConsiderCulture(((TextboxCtrl)designCanvasChild).Text, fmtProvider).Item2;
                                    // The suggested sense resistance, in ohms, is turned into
                                    // milliohms with two decimals. For example, 0.0045 becomes
                                    // 4.5, matching the "mΩ" in the message.
                                    double suggestionR1 = Math.Round(outputRailDataList[0].circuitPara.SuggestRsense * 1000, 2);
                                    // The first rail's mode is used for every rail. A Buck-Boost
                                    // part in Boost mode takes the VinD suggestion instead of the
                                    // nominal one.
                                    if (partTopology == "Buck-Boost" && partMode == "Boost") suggestionR1 = Math.Round(outputRailDataList[0].circuitPara.SuggestRsenseAtVinD * 1000, 2);

                                    double suggestionR2 = 0;
                                    double suggestionR3 = 0;
                                    double suggestionR4 = 0;
                                    // The count guards keep the indexer within the list. A rail
                                    // without an entry keeps a suggestion of 0, and its band then
                                    // shrinks to zero, so any positive entry for that rail is
                                    // flagged.
                                    if (outputRailDataList.Count > 1)
                                    {
                                        suggestionR2 = Math.Round(outputRailDataList[1].circuitPara.SuggestRsense * 1000, 2);
                                        if (partTopology == "Buck-Boost" && partMode == "Boost") suggestionR2 = Math.Round(outputRailDataList[1].circuitPara.SuggestRsenseAtVinD * 1000, 2);
                                    }
                                    if (outputRailDataList.Count > 2)
                                    {
                                        suggestionR3 = Math.Round(outputRailDataList[2].circuitPara.SuggestRsense * 1000, 2);
                                        if (partTopology == "Buck-Boost" && partMode == "Boost") suggestionR3 = Math.Round(outputRailDataList[2].circuitPara.SuggestRsenseAtVinD * 1000, 2);
                                    }
                                    if (outputRailDataList.Count > 3)
                                    {
                                        suggestionR4 = Math.Round(outputRailDataList[3].circuitPara.SuggestRsense * 1000, 2);
                                        if (partTopology == "Buck-Boost" && partMode == "Boost") suggestionR4 = Math.Round(outputRailDataList[3].circuitPara.SuggestRsenseAtVinD * 1000, 2);
                                    }

                                    // Allows plus or minus 50 percent around the suggestion. With
                                    // 4.5 mΩ, anything above 6.75 or below 2.25 is hard, so 7 and
                                    // 2 are flagged while the bounds themselves pass.
                                    double toleranceRsense = 0.5;
                                    // These are separate ifs rather than else-ifs, but a box
                                    // carries exactly one rail value, so at most one of them
                                    // matches.
                                    if (((TextboxCtrl)designCanvasChild).OutputRailNum == EnumTypes.enumOutputRailNum.OutputRail1)
                                    {
                                        if (rsenseInit > (suggestionR1 * (1 + toleranceRsense)) || rsenseInit < (suggestionR1 * (1 - toleranceRsense))) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Selected Rsense is not within 50% of suggested value (" + suggestionR1 + "mΩ).", "Hard", false, false, true, currentSensingConfigurationType);
                                    }
                                    if (((TextboxCtrl)designCanvasChild).OutputRailNum == EnumTypes.enumOutputRailNum.OutputRail2)
                                    {
                                        if (rsenseInit > (suggestionR2 * (1 + toleranceRsense)) || rsenseInit < (suggestionR2 * (1 - toleranceRsense))) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Selected Rsense is not within 50% of suggested value (" + suggestionR2 + "mΩ).", "Hard", false, false, true, currentSensingConfigurationType);
                                    }
                                    if (((TextboxCtrl)designCanvasChild).OutputRailNum == EnumTypes.enumOutputRailNum.OutputRail3)
                                    {
                                        if (rsenseInit > (suggestionR3 * (1 + toleranceRsense)) || rsenseInit < (suggestionR3 * (1 - toleranceRsense))) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Selected Rsense is not within 50% of suggested value (" + suggestionR3 + "mΩ).", "Hard", false, false, true, currentSensingConfigurationType);
                                    }
                                    if (((TextboxCtrl)designCanvasChild).OutputRailNum == EnumTypes.enumOutputRailNum.OutputRail4)
                                    {
                                        if (rsenseInit > (suggestionR4 * (1 + toleranceRsense)) || rsenseInit < (suggestionR4 * (1 - toleranceRsense))) SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Selected Rsense is not within 50% of suggested value (" + suggestionR4 + "mΩ).", "Hard", false, false, true, currentSensingConfigurationType);
                                    }
                                    break;
                                }
                            case EnumTypes.enumTextboxValueType.IlimReadOnly:
                                {
                                    double text = CheckIfNumAndReturnManyConsiderCulture(((TextboxCtrl)designCanvasChild).Text, fmtProvider).Item2;
                                    // Checked only when the first rail's IC has HasRLIM set. The
                                    // limit is the millivolt ilimBaseOut, so in the 75 example an
                                    // entry of 76 is hard and 75 passes.
                                    if (text > ilimBaseOut && outputRailDataList[0].icPara.HasRLIM)
                                        SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Ilim value is greater than maximum allowed for part (" + ilimBaseOut + "mV)", "Hard", true, false, false, currentSensingConfigurationType);
                                    break;
                                }
                            case EnumTypes.enumTextboxValueType.VRUN:
                                {
                                    double text = CheckIfNumAndReturnManyConsiderCulture(((TextboxCtrl)designCanvasChild).Text, fmtProvider).Item2;
                                    // Two independent ifs, so an entry below the minimum and one
                                    // above the maximum each get their own hard message. With
                                    // VRunMin 1.2, an entry of 1.0 is flagged as too low.
                                    if (text < minRunVoltageOut)
                                        SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Run Voltage must be > " + minRunVoltageOut + "V to Enable Regulator", "Hard", true, false, false, currentSensingConfigurationType);
                                    if (text > maxRunVoltageOut)
                                        SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Run Voltage must be < " + maxRunVoltageOut + "V", "Hard", true, false, false, currentSensingConfigurationType);
                                    break;
                                }
                            case EnumTypes.enumTextboxValueType.InputCapC:
                                {
                                    // rNumIndex, from the enum's numeric value, selects the rail.
                                    // The input bulk capacitor's rating is compared with the
                                    // rail's maximum input voltage.
                                    double inputVoltageMax = outputRailDataList[rNumIndex].MaxVin;
                                    double cinVoltageRatingForPart = outputRailDataList[rNumIndex].CinVoltageRating;

                                    // A rating of 0 means it is unknown and skips the hard check.
                                    // The fallback, where && binds before ||, applies only when
                                    // derating is enabled. It raises SoftCap when the capacitance
                                    // equals the no-voltage value while the derated value differs.
                                    // It also raises SoftCap when the rating is 0 but any of the
                                    // three capacitances is nonzero.
                                    if (inputVoltageMax > cinVoltageRatingForPart && cinVoltageRatingForPart != 0)
                                    { SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Cin Bulk Capacitor Voltage Rating Exceeded. Please Choose a Capacitor With Adequate Voltage Rating.", "Hard", true, false, false, currentSensingConfigurationType); }
                                    else if (outputRailDataList[rNumIndex].Cin == (outputRailDataList[rNumIndex].CinAtNoVoltage) && outputRailDataList[rNumIndex].CinDerated != (outputRailDataList[rNumIndex].CinAtNoVoltage) || (cinVoltageRatingForPart == 0 && (outputRailDataList[rNumIndex].CinAtNoVoltage != 0 || outputRailDataList[rNumIndex].CinDerated != 0 || outputRailDataList[rNumIndex].Cin != 0)))
                                        if (outputRailDataList[rNumIndex].CapacitorDeratingEnabled)
                                        { SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Capacitance value is not de-rated. Inadequate information provided to estimate de-rated value. Please check the capacitor's entries in libary.", "SoftCap", true, false, false, currentSensingConfigurationType); }
                                    break;
                                }
                            case EnumTypes.enumTextboxValueType.InputCeramicCapC:
                                {
                                    // The input ceramic capacitor follows the same logic: its
                                    // rating is compared with the rail's maximum input voltage,
                                    // with the same SoftCap fallback when derating cannot be
                                    // estimated.
                                    double inputVoltageMax = outputRailDataList[rNumIndex].MaxVin;
                                    double cinCeramicVoltageRatingForPart = outputRailDataList[rNumIndex].CinCeramicVoltageRating;

                                    // Over-rating is hard only when a nonzero ceramic rating is
                                    // known. Otherwise, the CinCeramic, no-voltage and derated
                                    // values decide the SoftCap case.
                                    if (inputVoltageMax > cinCeramicVoltageRatingForPart && cinCeramicVoltageRatingForPart != 0)
                                    { SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Cin Ceramic Capacitor Voltage Rating Exceeded. Please Choose a Capacitor With Adequate Voltage Rating.", "Hard", true, false, false, currentSensingConfigurationType); }
                                    else if (outputRailDataList[rNumIndex].CinCeramic == (outputRailDataList[rNumIndex].CinCeramicAtNoVoltage) && outputRailDataList[rNumIndex].CinCeramicDerated != (outputRailDataList[rNumIndex].CinCeramicAtNoVoltage) || (cinCeramicVoltageRatingForPart == 0 && (outputRailDataList[rNumIndex].CinCeramicAtNoVoltage != 0 || outputRailDataList[rNumIndex].CinCeramicDerated != 0 || outputRailDataList[rNumIndex].CinCeramic != 0)))
                                        if (outputRailDataList[rNumIndex].CapacitorDeratingEnabled)
                                        { SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Capacitance value is not de-rated. Inadequate information provided to estimate de-rated value. Please check the capacitor's entries in libary.", "SoftCap", true, false, false, currentSensingConfigurationType); }
                                    break;
                                }
                            case EnumTypes.enumTextboxValueType.OutputBulkC:
                                {
                                    // Output capacitors are checked against the rail's output
                                    // voltage rather than its maximum input voltage, using the Cob
                                    // values for the bulk capacitor.
                                    double outputVoltageForBulkCap = outputRailDataList[rNumIndex].OutputVol;
                                    double cobVoltageRatingForPart = outputRailDataList[rNumIndex].CobVoltageRating;

                                    // Uses the same rule as the input capacitors. A known rating
                                    // below the output voltage is hard, and the SoftCap fallback
                                    // needs CapacitorDeratingEnabled.
                                    if (outputVoltageForBulkCap > cobVoltageRatingForPart && cobVoltageRatingForPart != 0)
                                    { SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Cout Bulk Capacitor Voltage Rating Exceeded. Please Choose a Capacitor With Adequate Voltage Rating.", "Hard", true, false, false, currentSensingConfigurationType); }
                                    else if (outputRailDataList[rNumIndex].Cob == (outputRailDataList[rNumIndex].CobAtNoVoltage) && outputRailDataList[rNumIndex].CobDerated != (outputRailDataList[rNumIndex].CobAtNoVoltage) || (cobVoltageRatingForPart == 0 && (outputRailDataList[rNumIndex].CobAtNoVoltage != 0 || outputRailDataList[rNumIndex].CobDerated != 0 || outputRailDataList[rNumIndex].Cob != 0)))
                                        if (outputRailDataList[rNumIndex].CapacitorDeratingEnabled)
                                        { SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Capacitance value is not de-rated. Inadequate information provided to estimate de-rated value. Please check the capacitor's entries in libary.", "SoftCap", true, false, false, currentSensingConfigurationType); }
                                    break;
                                }
                            case EnumTypes.enumTextboxValueType.OutputCeramicC:
                                {
                                    // The output ceramic capacitor uses the Coc fields and the
                                    // rail's output voltage, and it is the last value type this
                                    // switch checks. Boxes of any other value type keep only the
                                    // base style set above.
                                    double outputVoltageForCeramicCap = outputRailDataList[rNumIndex].OutputVol;
                                    double cocVoltageRatingForPart = outputRailDataList[rNumIndex].CocVoltageRating;

                                    // A zero CocVoltageRating skips the hard test. In that case,
                                    // any nonzero Coc, CocAtNoVoltage or CocDerated leads to the
                                    // SoftCap warning when derating is enabled.
                                    if (outputVoltageForCeramicCap > cocVoltageRatingForPart && cocVoltageRatingForPart != 0)
                                    { SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Cout Ceramic Capacitor Voltage Rating Exceeded. Please Choose a Capacitor With Adequate Voltage Rating.", "Hard", true, false, false, currentSensingConfigurationType); }
                                    else if (outputRailDataList[rNumIndex].Coc == (outputRailDataList[rNumIndex].CocAtNoVoltage) && outputRailDataList[rNumIndex].CocDerated != (outputRailDataList[rNumIndex].CocAtNoVoltage) || (cocVoltageRatingForPart == 0 && (outputRailDataList[rNumIndex].CocAtNoVoltage != 0 || outputRailDataList[rNumIndex].CocDerated != 0 || outputRailDataList[rNumIndex].Coc != 0)))
                                        if (outputRailDataList[rNumIndex].CapacitorDeratingEnabled)
                                        { SetTextboxCtrlStyleAndUpdateWarnings((TextboxCtrl)designCanvasChild, "Capacitance value is not de-rated. Inadequate information provided to estimate de-rated value. Please check the capacitor's entries in libary.", "SoftCap", true, false, false, currentSensingConfigurationType); }
                                    break;
                                }
                        }
                    }
                }
            }
        }
    }
}
