/*
 * Serves the inductor library window: vendor buttons open web pages, three scroll handlers keep
 * the two library grids and the add-part row aligned horizontally, the AEC-Q checkbox toggles a
 * filter, and two helpers compute per-part figures. One vendor button builds a parametric search
 * query from the current rail design. It picks its current formulas by Topology and opens the
 * query through the shell. The other vendor buttons open fixed pages. Every launch reports a
 * Win32Exception in a message box. CalcDCRLoss and CalcInductorVsensepp scale a part's DCR and
 * inductance and then branch on Topology; for Buck-Boost they also branch on Mode and on VinD
 * against the output voltage.
 */
using System;
using System.Data.OleDb;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Linq.Expressions;
using System.Windows.Media;
using System.Windows.Input; 

namespace GalroNia
{
    /// <summary>
    /// Interaction logic for InductorLibraryWindow.xaml
    /// </summary>
    public partial class InductorLibraryWindow : Window
    {
        #region Main Window Methods
        /// <summary>
        /// Builds a parametric inductor search from the rail design and opens it with the default
        /// handler. The inductance window is ±Ltol around inductanceRecommended, so 10 with a
        /// tolerance of 0.2 gives 8 to 12. All four cases build the same query shape. They differ
        /// only in how the per-phase average current and the peak current at the limit are
        /// computed.
        /// </summary>
        private void butWurth_Click(object sender, RoutedEventArgs e)
        {
            // Called before any value below is read, so the tolerance, recommended inductance and
            // rail data come after whatever it loads.
            GetApplicationParameters();

            double lowInductance = inductanceRecommended * (1 - Ltol);
            double highInductance = inductanceRecommended * (1 + Ltol);

            // The low end of the range scaled by u; only the Boost and Buck-Boost average-current
            // calls take it.
            double LoStep1 = lowInductance * u;
            double IavgPerPhase;
            double irms_mosfetPerPhase;
            double Isatpulse_tdk;
            double IsatPulse;
            // The rated-current filter is the per-phase average times this factor: 5 A per phase
            // gives a 6 A minimum.
            double irms_coef = 1.2;
            string Url;
            // Topology is matched as an exact string. Any other value, including null, falls to
            // default, which repeats the Buck formulas.
            switch (Topology)
            {
                case "Buck":
                    IavgPerPhase = outputRailData.circuitPara.CalcPhaseCur(outputRailData.OutputCur, outputRailData.NPh);
                    IsatPulse = IavgPerPhase * irms_coef;
                    // The peak inductor current at the desired current limit, evaluated at MaxVin,
                    // becomes the Isat minimum in the query.
                    Isatpulse_tdk = outputRailData.circuitPara.CalcInductorPeakAtDesiredCurrentLimit(outputRailData.OutputCur, outputRailData.MarginIoLimit, outputRailData.NPh, outputRailData.MaxVin, outputRailData.OutputVol, outputRailData.circuitPara.LoSuggest, outputRailData.SwitchingFreq);
                    // Every number goes through cultureInfoOfHeadQuarters, so its format follows
                    // that culture rather than the thread's current one. Output current is divided
                    // by NPh, so 20 A over 4 phases gives 5. Switching frequency is divided by
                    // 1000 and rounded to 3 places, so 500000 becomes 500. Ripple percent is
                    // rounded to 2 places. Mode is inserted as text ahead of "Converter".
                    Url = @"http://www.we-online.com/redexpert/#/module/4/productdata/L/gte:" + lowInductance.ToString(cultureInfoOfHeadQuarters) + "uH+lte:" + highInductance.ToString(cultureInfoOfHeadQuarters) + "uH/Ir/gte:" + IsatPulse.ToString(cultureInfoOfHeadQuarters) + "A/Isat/gte:"+ Isatpulse_tdk.ToString(cultureInfoOfHeadQuarters) + "A/type/Single/applicationbar/" + outputRailData.Mode +
                "Converter/on/input/" + outputRailData.MinVin.ToString(cultureInfoOfHeadQuarters) + "V+" + outputRailData.NomVin.ToString(cultureInfoOfHeadQuarters) + "V+" + outputRailData.MaxVin.ToString(cultureInfoOfHeadQuarters) + "V/output/" + outputRailData.OutputVol.ToString(cultureInfoOfHeadQuarters) + "V+" + (outputRailData.OutputCur / outputRailData.NPh).ToString(cultureInfoOfHeadQuarters) + "A/chip/" + System.Math.Round(outputRailData.SwitchingFreq / 1000, 3).ToString(cultureInfoOfHeadQuarters) + "kHz/inductor/" + System.Math.Round(outputRailData.InductorRipplePercentDesired, 2).ToString(cultureInfoOfHeadQuarters) + "/diode/0V";
                    // Only Win32Exception is caught, for example when the shell cannot open the
                    // URL. It is shown in a message box, and any other exception propagates out of
                    // the handler.
                    try
                    {
                        System.Diagnostics.Process.Start(Url);
                    }
                    catch (System.ComponentModel.Win32Exception we)
                    {
                        MessageBox.Show(we.Message);
                    }
                    break;
                case "Boost":
                    // The boost average inductor current uses VinD, the output voltage, both
                    // switch on-resistances, the sync or non-sync configuration and the forward
                    // voltage, evaluated at LoStep1.
                    IavgPerPhase = outputRailData.circuitPara.CalcILAvgBoost(outputRailData.VinD, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.NPh, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, LoStep1, outputRailData.NPh);
                    IsatPulse = IavgPerPhase * irms_coef;
                    // The boost peak uses its own function, fed with VinD instead of MaxVin.
                    Isatpulse_tdk = outputRailData.circuitPara.CalcInductorPeakAtDesiredCurrentLimitBoost(outputRailData.OutputCur, outputRailData.MarginIoLimit, outputRailData.NPh, outputRailData.VinD, outputRailData.OutputVol, outputRailData.circuitPara.LoSuggest, outputRailData.SwitchingFreq, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward);
                    Url = @"http://www.we-online.com/redexpert/#/module/4/productdata/L/gte:" + lowInductance.ToString(cultureInfoOfHeadQuarters) + "uH+lte:" + highInductance.ToString(cultureInfoOfHeadQuarters) + "uH/Ir/gte:" + IsatPulse.ToString(cultureInfoOfHeadQuarters) + "A/Isat/gte:" + Isatpulse_tdk.ToString(cultureInfoOfHeadQuarters) + "A/type/Single/applicationbar/" + outputRailData.Mode +
                "Converter/on/input/" + outputRailData.MinVin.ToString(cultureInfoOfHeadQuarters) + "V+" + outputRailData.NomVin.ToString(cultureInfoOfHeadQuarters) + "V+" + outputRailData.MaxVin.ToString(cultureInfoOfHeadQuarters) + "V/output/" + outputRailData.OutputVol.ToString(cultureInfoOfHeadQuarters) + "V+" + (outputRailData.OutputCur / outputRailData.NPh).ToString(cultureInfoOfHeadQuarters) + "A/chip/" + System.Math.Round(outputRailData.SwitchingFreq / 1000, 3).ToString(cultureInfoOfHeadQuarters) + "kHz/inductor/" + System.Math.Round(outputRailData.InductorRipplePercentDesired, 2).ToString(cultureInfoOfHeadQuarters) + "/diode/0V";
                    try
                    {
                        System.Diagnostics.Process.Start(Url);
                    }
                    catch (System.ComponentModel.Win32Exception we)
                    {
                        MessageBox.Show(we.Message);
                    }
                    break;
                case "Buck-Boost":
                    // Buck-Boost always takes the boost average formula here, whatever Mode is.
                    // This differs from the Mode test in CalcDCRLoss.
                    IavgPerPhase = outputRailData.circuitPara.CalcILAvgBoost(outputRailData.VinD, outputRailData.OutputVol, outputRailData.OutputCur, outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.NPh, outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward, LoStep1, outputRailData.NPh);
                    IsatPulse = IavgPerPhase * irms_coef;
                    // The peak uses the buck-style function but is evaluated at VinD rather than
                    // MaxVin.
                    Isatpulse_tdk = outputRailData.circuitPara.CalcInductorPeakAtDesiredCurrentLimit(outputRailData.OutputCur, outputRailData.MarginIoLimit, outputRailData.NPh, outputRailData.VinD, outputRailData.OutputVol, outputRailData.circuitPara.LoSuggest, outputRailData.SwitchingFreq);
                    Url = @"http://www.we-online.com/redexpert/#/module/4/productdata/L/gte:" + lowInductance.ToString(cultureInfoOfHeadQuarters) + "uH+lte:" + highInductance.ToString(cultureInfoOfHeadQuarters) + "uH/Ir/gte:" + IsatPulse.ToString(cultureInfoOfHeadQuarters) + "A/Isat/gte:"+ Isatpulse_tdk.ToString(cultureInfoOfHeadQuarters) + "A/type/Single/applicationbar/" + outputRailData.Mode +
                "Converter/on/input/" + outputRailData.MinVin.ToString(cultureInfoOfHeadQuarters) + "V+" + outputRailData.NomVin.ToString(cultureInfoOfHeadQuarters) + "V+" + outputRailData.MaxVin.ToString(cultureInfoOfHeadQuarters) + "V/output/" + outputRailData.OutputVol.ToString(cultureInfoOfHeadQuarters) + "V+" + (outputRailData.OutputCur / outputRailData.NPh).ToString(cultureInfoOfHeadQuarters) + "A/chip/" + System.Math.Round(outputRailData.SwitchingFreq / 1000, 3).ToString(cultureInfoOfHeadQuarters) + "kHz/inductor/" + System.Math.Round(outputRailData.InductorRipplePercentDesired, 2).ToString(cultureInfoOfHeadQuarters) + "/diode/0V";
                    try
                    {
                        System.Diagnostics.Process.Start(Url);
                    }
                    catch (System.ComponentModel.Win32Exception we)
                    {
                        MessageBox.Show(we.Message);
                    }
                    break;
                default:
                    // Default mirrors the Buck case exactly, so an unrecognised topology is
                    // treated as Buck.
                    IavgPerPhase = outputRailData.circuitPara.CalcPhaseCur(outputRailData.OutputCur, outputRailData.NPh);
                    IsatPulse = IavgPerPhase * irms_coef;
                    Isatpulse_tdk = outputRailData.circuitPara.CalcInductorPeakAtDesiredCurrentLimit(outputRailData.OutputCur, outputRailData.MarginIoLimit, outputRailData.NPh, outputRailData.MaxVin, outputRailData.OutputVol, outputRailData.circuitPara.LoSuggest, outputRailData.SwitchingFreq);
                    Url = @"http://www.we-online.com/redexpert/#/module/4/productdata/L/gte:" + lowInductance.ToString(cultureInfoOfHeadQuarters) + "uH+lte:" + highInductance.ToString(cultureInfoOfHeadQuarters) + "uH/Ir/gte:" + IsatPulse.ToString(cultureInfoOfHeadQuarters) + "A/Isat/gte:" + Isatpulse_tdk.ToString(cultureInfoOfHeadQuarters) + "A/type/Single/applicationbar/" + outputRailData.Mode +
                "Converter/on/input/" + outputRailData.MinVin.ToString(cultureInfoOfHeadQuarters) + "V+" + outputRailData.NomVin.ToString(cultureInfoOfHeadQuarters) + "V+" + outputRailData.MaxVin.ToString(cultureInfoOfHeadQuarters) + "V/output/" + outputRailData.OutputVol.ToString(cultureInfoOfHeadQuarters) + "V+" + (outputRailData.OutputCur / outputRailData.NPh).ToString(cultureInfoOfHeadQuarters) + "A/chip/" + System.Math.Round(outputRailData.SwitchingFreq / 1000, 3).ToString(cultureInfoOfHeadQuarters) + "kHz/inductor/" + System.Math.Round(outputRailData.InductorRipplePercentDesired, 2).ToString(cultureInfoOfHeadQuarters) + "/diode/0V";
                    try
                    {
                        System.Diagnostics.Process.Start(Url);
                    }
                    catch (System.ComponentModel.Win32Exception we)
                    {
                        MessageBox.Show(we.Message);
                    }
                    break;
            }
        }
        /// <summary>
        /// Opens a fixed vendor page with no design values attached; a failed launch is reported
        /// the same way as the parametric search.
        /// </summary>
        private void butVishay_Click(object sender, RoutedEventArgs e)
        {
            string Url;
            Url = @"http://www.vishay.com/inductors/power-inductors/";
            try
            {
                System.Diagnostics.Process.Start(Url);
            }
            catch (System.ComponentModel.Win32Exception we)
            {
                MessageBox.Show(we.Message);
            }
        }

        /// <summary>
        /// Same pattern as the other fixed vendor buttons: a constant address and a message box on
        /// Win32Exception.
        /// </summary>
        private void butVitec_Click(object sender, RoutedEventArgs e)
        {
            string Url;
            Url = @"http://www.viteccorp.com/";
            try
            {
                System.Diagnostics.Process.Start(Url);
            }
            catch (System.ComponentModel.Win32Exception we)
            {
                MessageBox.Show(we.Message);
            }
        }

        /// <summary>
        /// Fixed vendor page, no query parameters.
        /// </summary>
        private void butTDK_Click(object sender, RoutedEventArgs e)
        {
            string Url;
            Url = @"http://www.tdk.com/inductors.php";
            try
            {
                System.Diagnostics.Process.Start(Url);
            }
            catch (System.ComponentModel.Win32Exception we)
            {
                MessageBox.Show(we.Message);
            }
        }

        /// <summary>
        /// Fixed vendor page, no query parameters.
        /// </summary>
        private void butToko_Click(object sender, RoutedEventArgs e)
        {
            string Url;
            Url = @"http://www.toko.co.jp/top/en/index.html";
            try
            {
                System.Diagnostics.Process.Start(Url);
            }
            catch (System.ComponentModel.Win32Exception we)
            {
                MessageBox.Show(we.Message);
            }
        }

        /// <summary>
        /// Fixed vendor page, no query parameters.
        /// </summary>
        private void butSumida_Click(object sender, RoutedEventArgs e)
        {
            string Url;
            Url = @"http://www.sumida.com/en/products/power_main.php";
            try
            {
                System.Diagnostics.Process.Start(Url);
            }
            catch (System.ComponentModel.Win32Exception we)
            {
                MessageBox.Show(we.Message);
            }
        }

        /// <summary>
        /// Fixed vendor page, landing on a power-inductor product list.
        /// </summary>
        private void butPulse_Click(object sender, RoutedEventArgs e)
        {
            string Url;
            Url = @"http://productfinder.pulseeng.com/productList/POWER/INDUCTORS";
            try
            {
                System.Diagnostics.Process.Start(Url);
            }
            catch (System.ComponentModel.Win32Exception we)
            {
                MessageBox.Show(we.Message);
            }
        }

        #endregion

        #region Misc methods
        /// <summary>
        /// Copies the default grid's horizontal offset to the user grid and the add-part row. The
        /// grid's inner ScrollViewer is looked up in the visual tree on every event. Setting a
        /// viewer to the offset it already has produces no further change, so the three handlers
        /// settle after one round of calling each other.
        /// </summary>
        private void InductorLibraryDataGrid_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // The first ScrollViewer found depth-first inside the other grid is the one that gets
            // moved.
            ScrollViewer scrollViewer = FindDescendant(UserInductorLibraryDataGrid, typeof(ScrollViewer)) as ScrollViewer;
            scrollViewer.ScrollToHorizontalOffset(e.HorizontalOffset);
            AddNewPartScrollViewer.ScrollToHorizontalOffset(e.HorizontalOffset);
        }

        /// <summary>
        /// Mirror of the handler above, with the user grid as the source and the default grid as
        /// the target.
        /// </summary>
        private void UserInductorLibraryDataGrid_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            ScrollViewer scrollViewer = FindDescendant(InductorLibraryDataGrid, typeof(ScrollViewer)) as ScrollViewer;
            scrollViewer.ScrollToHorizontalOffset(e.HorizontalOffset);
            AddNewPartScrollViewer.ScrollToHorizontalOffset(e.HorizontalOffset);
        }

        /// <summary>
        /// An offset of 0 is skipped, so scrolling the add-part row back to the far left leaves
        /// both grids where they are. Any other offset is copied to both grids.
        /// </summary>
        private void AddNewPartScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (e.HorizontalOffset != 0)
            {
                ScrollViewer defaultLibraryScrollViewer = FindDescendant(InductorLibraryDataGrid, typeof(ScrollViewer)) as ScrollViewer;
                defaultLibraryScrollViewer.ScrollToHorizontalOffset(e.HorizontalOffset);
                ScrollViewer userLibraryScrollViewer = FindDescendant(UserInductorLibraryDataGrid, typeof(ScrollViewer)) as ScrollViewer;
                userLibraryScrollViewer.ScrollToHorizontalOffset(e.HorizontalOffset);
            }
        }

        /// <summary>
        /// Depth-first, pre-order search below startingFrom for the first element whose runtime
        /// type equals typeDescendant exactly. startingFrom itself is not tested. The result is
        /// null when nothing matches or no visual children exist yet.
        /// </summary>
        private DependencyObject FindDescendant(DependencyObject startingFrom, Type typeDescendant)
        {
            DependencyObject foundElement = null;
            int totalChildren = VisualTreeHelper.GetChildrenCount(startingFrom);
            for (int c = 0; c < totalChildren; c++)
            {
                DependencyObject thisElement = VisualTreeHelper.GetChild(startingFrom, c);
                // Exact type equality, so a subclass of the requested type does not match.
                if (typeDescendant == thisElement.GetType())
                {
                    foundElement = thisElement;
                    break;
                }
                else
                {
                    // Searches this child's subtree before its later siblings; a non-null result
                    // stops the loop, and null moves on to the next sibling.
                    foundElement = FindDescendant(thisElement, typeDescendant);
                    if (foundElement != null)
                        break;
                }
            }
            return foundElement;
        }

        private void Window_MouseMove(object sender, MouseEventArgs e)
        {
        }
        /// <summary>
        /// On checked
        /// Switch to only show AEC-Q parts
        /// </summary>
        private void AECQOnlyCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, and Convert.ToBoolean turns null into false. The flag
            // is then set, and the library redrawn, from the box's current state.
            showAECQOnly =  Convert.ToBoolean(AECQOnlyCheckBox.IsChecked);
            RefreshLibraryDisplay();
        }
        /// <summary>
        /// on unchecked
        /// </summary>
        private void AECQOnlyCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            // Reads the box the same way as the Checked handler, so both handlers leave
            // showAECQOnly matching the control.
            showAECQOnly = Convert.ToBoolean(AECQOnlyCheckBox.IsChecked);
            RefreshLibraryDisplay();
        }
        #endregion Misc methods

        #region Utilities
        /// <summary>
        /// Calculate DCR loss based on Buck and Boost architecture defined in outputRailData
        /// </summary>
        /// <param name="thisDCR">DCR mOhm format</param>
        /// <param name="thisLo">Inductance uH format</param>
        private double CalcDCRLoss(double thisDCR, double thisLo)
        {
            // DCR and inductance arrive in mOhm and uH and are scaled by m and u before any loss
            // formula sees them.
            thisDCR = thisDCR * m;
            thisLo = thisLo * u;
            double InductorDCRLoss = 0;
            // A fresh LossFunc is created on each call, so no state carries from one part to the
            // next.
            LossFunc llossFunc = new LossFunc();
            // select by architecture
            switch (Topology)
            {
                // Buck loss uses NomVin together with the winding thermal resistance, ambient
                // temperature and the DCR derating flag.
                case "Buck":
                    InductorDCRLoss = llossFunc.CalcDCRLoss(outputRailData.NomVin, outputRailData.OutputVol, 
                        outputRailData.OutputCur, thisLo, outputRailData.SwitchingFreq, thisDCR, outputRailData.NPh,
                        outputRailData.InductorThetaWA, outputRailData.Ta, outputRailData.DcrDeratingEnabled);
                    break;

                case "Boost":
                    // Boost loss additionally takes both MOSFET on-resistances, the sync
                    // configuration and the forward voltage, and uses VinD as the input.
                    InductorDCRLoss = llossFunc.CalcDCRLossBoost(outputRailData.VinD, outputRailData.OutputVol,
                        outputRailData.OutputCur, thisLo, outputRailData.SwitchingFreq, thisDCR, outputRailData.NPh,
                        outputRailData.lossEstimateCtrl.controlMOSparaStage1.Rdson, 
                        outputRailData.lossEstimateCtrl.syncMOSparaStage1.Rdson, 
                        outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward,
                        outputRailData.InductorThetaWA, outputRailData.Ta, outputRailData.DcrDeratingEnabled);
                    break;

                case "Buck-Boost":
                    // Buck-Boost uses the buck loss formula only when Mode is "Buck" and VinD
                    // exceeds the output voltage. Otherwise it uses the boost loss formula.
                    if (outputRailData.Mode == "Buck" && outputRailData.VinD > outputRailData.OutputVol)
                    {
                        // calculation done in Buck mode
                        InductorDCRLoss = llossFunc.CalcDCRLoss(outputRailData.NomVin, outputRailData.OutputVol,
                            outputRailData.OutputCur, thisLo, outputRailData.SwitchingFreq, thisDCR, outputRailData.NPh,
                            outputRailData.InductorThetaWA, outputRailData.Ta, outputRailData.DcrDeratingEnabled);
                    }
                    else {
                        // calculation done in Boost mode
                        InductorDCRLoss = llossFunc.CalcDCRLossBoost(outputRailData.VinD, outputRailData.OutputVol,
                            outputRailData.OutputCur, thisLo, outputRailData.SwitchingFreq, thisDCR, outputRailData.NPh,
                            outputRailData.lossEstimateCtrl.controlMOSparaStage1.Rdson,
                            outputRailData.lossEstimateCtrl.syncMOSparaStage1.Rdson,
                            outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward,
                            outputRailData.InductorThetaWA, outputRailData.Ta, outputRailData.DcrDeratingEnabled);
                    }
                    break;

                default:
                    // select buck mode
                    InductorDCRLoss = llossFunc.CalcDCRLoss(outputRailData.NomVin, outputRailData.OutputVol,
                        outputRailData.OutputCur, thisLo, outputRailData.SwitchingFreq, thisDCR, outputRailData.NPh,
                        outputRailData.InductorThetaWA, outputRailData.Ta, outputRailData.DcrDeratingEnabled);
                    break;
            }
            return InductorDCRLoss;
        }
        /// <summary>
        /// Returns the peak-to-peak voltage across the part's DCR, computed as ripple current times
        /// scaled DCR. A 2 A ripple through a scaled DCR of 0.005 gives 0.01.
        /// </summary>
        private double CalcInductorVsensepp(double thisDCR, double thisLo)
        {
            thisDCR = thisDCR * m;
            thisLo = thisLo * u;
            double InductorVsensepp = 0;
            double inductorCurRipple;
            // Same branching as CalcDCRLoss. The ripple formulas take the scaled inductance but
            // not the DCR.
            switch (Topology)
            {
                case "Buck":
                    inductorCurRipple = outputRailData.circuitPara.CalcCurRipple(outputRailData.NomVin,
                        outputRailData.OutputVol, thisLo, outputRailData.SwitchingFreq);
                    break;

                case "Boost":
                    // Boost ripple also depends on output current, switch on-resistances, phase
                    // count, sync configuration and forward voltage, evaluated at VinD.
                    inductorCurRipple = outputRailData.circuitPara.CalcCurRippleBoost(outputRailData.VinD,
                            outputRailData.OutputVol, thisLo, outputRailData.SwitchingFreq, outputRailData.OutputCur,
                            outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.NPh,
                            outputRailData.SynchronousOrNonSynchronousConfigurationType , outputRailData.Vforward); 
                    break;

                case "Buck-Boost":
                    // Buck ripple is used only when Mode is "Buck" and VinD exceeds the output
                    // voltage; otherwise the boost formula applies.
                    if (outputRailData.Mode == "Buck" && outputRailData.VinD > outputRailData.OutputVol)
                    {
                        inductorCurRipple = outputRailData.circuitPara.CalcCurRipple(outputRailData.NomVin,
                        outputRailData.OutputVol, thisLo, outputRailData.SwitchingFreq);
                    }
                    else
                    {
                        inductorCurRipple = outputRailData.circuitPara.CalcCurRippleBoost(outputRailData.VinD,
                            outputRailData.OutputVol, thisLo, outputRailData.SwitchingFreq, outputRailData.OutputCur,
                            outputRailData.lossEstimateCtrl.RdsControlStage1, outputRailData.lossEstimateCtrl.RdsSyncStage1, outputRailData.NPh,
                            outputRailData.SynchronousOrNonSynchronousConfigurationType, outputRailData.Vforward);
                    }
                    break;

                default:
                    // An unrecognised topology falls back to the buck ripple at NomVin.
                    inductorCurRipple = outputRailData.circuitPara.CalcCurRipple(outputRailData.NomVin,
                        outputRailData.OutputVol, thisLo, outputRailData.SwitchingFreq);
                    break;
            }
            // DCR enters the result only here, as a plain product with the ripple.
            InductorVsensepp = inductorCurRipple * thisDCR;
            return InductorVsensepp;
        }
        #endregion Utilities
    }
}
