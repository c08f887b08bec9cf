/*
 * Recomputes per-rail design data, loop and efficiency plots, and input-error displays on demand,
 * mostly when the user switches tabs, with each tab index running its own update passes over
 * outputRailDataList. Textbox edits go through
 * UpdateOutputRailDataListOutputRailDataAndCircuitPara, which maps a rail name to a list index and
 * recomputes that rail or every rail, then refreshes save options and any open design-curves
 * window. Several methods keep shared quantities tied across rails (input voltages, input RMS
 * current, EXTVCC) by copying one source value into every rail and recomputing.
 * SetTextboxCtrlStyleAndUpdateWarnings colors a textbox by severity and can append a rail-prefixed
 * message to the shared warnings list.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Microsoft.Win32;
using arrow = System.Windows.Documents.Hyperlink;
using shapes = System.Windows.Shapes;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Serialization;
using System.Linq.Expressions;
using System.Windows.Media.Animation;
using System.Diagnostics;//allows easy stopwatch to profile parts of code
using GalroNia;
using Winforms = System.Windows.Forms;


namespace GalroNia
{
    public partial class DesignWindow : Window
    {
        // Whenever another tab gets selected, we update the calculations accordingly just before showing the tab.
        private void tabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            bool eventCameFromTabControl = false; //You could have multiple TabControls, each with its own events coming in
            // SelectionChanged is a routed event that bubbles, so selections in nested controls
            // such as combo boxes inside a tab also arrive here; only events raised by a
            // TabControl itself are handled.
            if (e.OriginalSource.GetType() == typeof(System.Windows.Controls.TabControl))
                eventCameFromTabControl = true;

            // Tab switches that happen before the tabs are initialized are ignored, so none of the
            // rail-dependent updates run before the rails are set up.
            if (eventCameFromTabControl == true && tabsAreInitialized == true)
            {
                // The updates below can take a while, so a wait cursor is shown until the switch
                // statement finishes.
                this.Cursor = Cursors.Wait;
                TabControl tabControl = sender as TabControl;

                TabItem tabItem = tabControl.SelectedItem as TabItem;
                // Unchecked before any recomputation so that values recalculated below are not
                // paired with a stale checked state.
                uncheck_checkboxSetActualToTarget(); // Uncheck box that might have changed the velue of the controls

                switch (tabControl.SelectedIndex)
                {
                    case 0://ICinfo
                        // Passing null for both arguments makes the update loop recompute every
                        // rail rather than a single one.
                        UpdateOutputRailDataListOutputRailDataAndCircuitPara(null, null); //to reset warning strings
                        UpdateSchematicTextboxCtrlWarnings();
                        InitializeVoltageModeTargetPolesAndZeroes();
                        break;
                    case 1:// Loss Estimate
                        UpdateLossEstimateTabsDataDisplayErrors();
                        break;
                    case 2://Loopcomp
                        UpdateOutputRailDataListLoopPlots(false);
                        UpdateLoopCompTabControlVisibility();
                        UpdateLoopCompTabsDataDisplayErrors();
                        break;
                    case 3:// Results
                        // The Results tab passes true where the Loop Comp tab passes false, so the
                        // plot and efficiency code can tell which page asked for them.
                        UpdateOutputRailDataListLoopPlots(true);
                        UpdateForEfficiencyEstimates(true);
                        UpdateBOMData();
                        UpdatePerformanceSpecsData();
                        break;
                    default:
                        break;
                }
                this.Cursor = Cursors.Arrow;
            }

        }
       

        /// <summary>
        /// For each rail, the loss-estimate display is first re-read as if the user had edited it,
        /// then its errors are refreshed; the one-time simulation runs only for parts whose IC
        /// parameters report an internal MOSFET.
        /// </summary>
        private void UpdateLossEstimateTabsDataDisplayErrors()
        {
            if (outputRailDataList.Count() != 0)
            {
                for (int i = 0; i < outputRailDataList.Count(); i++)
                {
                    outputRailDataList[i].lossEstimateCtrl.outputRailDataDisplay.OutputRailDataDisplayTextBox_TextUpdatedByUser();
                    outputRailDataList[i].lossEstimateCtrl.outputRailDataDisplay.UpdateOutputRailDataDisplayErrors();
                    if (outputRailDataList[i].icPara.HasInterMOSFET)
                        outputRailDataList[i].lossEstimateCtrl.simulateOnceAtStartUp();
                }

            }
        }

        /// <summary>
        /// Same two-step refresh as the loss-estimate tab, applied to each rail's loop-compensation
        /// display, with no simulation step.
        /// </summary>
        private void UpdateLoopCompTabsDataDisplayErrors()
        {
            if (outputRailDataList.Count() != 0)
            {
                for (int i = 0; i < outputRailDataList.Count(); i++)
                {
                    outputRailDataList[i].loopCompCtrl.outputRailDataDisplay.OutputRailDataDisplayTextBox_TextUpdatedByUser();
                    outputRailDataList[i].loopCompCtrl.outputRailDataDisplay.UpdateOutputRailDataDisplayErrors();
                }

            }
        }


        public void UpdateSchematicTabsDataDisplayErrors()
        {
            // The system-level display is shared by all rails and is refreshed only when at least
            // one rail exists and the display has been created.
            if (outputRailDataList.Count() != 0)
            {
                if (systemDisplayCommon != null)
                {
                    systemDisplayCommon.SystemDataDisplayTextBox_TextUpdatedByUser();
                    systemDisplayCommon.UpdateSystemDataDisplayErrors();
                }
            }
        }
        // This function updates the output rail data and the design curves.
        // A textbox that is relevant only to one Output Rail (like Vmax for regulator 1) would only
        // update the Output Rail properties of the specified Output Rail.
        public void UpdateOutputRailDataListOutputRailDataAndCircuitPara(string TextBoxValueType, string TextBoxOutputRailNum)
        {
            int outputArrayNum = 0;
            // Maps the textbox's rail name to its list index, e.g. "OutputRail3" gives 2; null or
            // any other name falls back to rail 0.
            switch (TextBoxOutputRailNum)
            {
                case "OutputRail1":
                    outputArrayNum = 0;
                    break;
                case "OutputRail2":
                    outputArrayNum = 1;
                    break;
                case "OutputRail3":
                    outputArrayNum = 2;
                    break;
                case "OutputRail4":
                    outputArrayNum = 3;
                    break;
                default:
                    outputArrayNum = 0;
                    break;
            }
 
            if (isMasterSlaveDesignTool)
            {
                // In master/slave designs the phase counts come from the check's tuple: Item1 sets
                // the master phase count and Item2 sets the slave phase count.
                outputRailDataList[outputArrayNum].NPh = CheckNumPhasesMasterSlaveDesigns(outputArrayNum).Item1;
                outputRailDataList[outputArrayNum].NPhSlave = CheckNumPhasesMasterSlaveDesigns(outputArrayNum).Item2;
            }

            // A switching-frequency resistor change ("Rfreq" or "Rfreq2") can affect the other
            // rails, so with more than one rail every rail has to be recomputed instead of only
            // the edited one.
            bool needToUpdateAllTabsUponChangingAssociatedRailRFREQ = false;

            if(outputRailDataList.Count() > 1)
                if (TextBoxValueType == "Rfreq" || TextBoxValueType == "Rfreq2")
                    needToUpdateAllTabsUponChangingAssociatedRailRFREQ = true;
            



            if (outputRailDataList.Count() != 0)
            {
                for (int i = 0; i < outputRailDataList.Count(); i++)
                {
                    // Both arguments null is the full-refresh case, used on page switches, and it
                    // updates each rail in turn.
                    if (TextBoxValueType == null && TextBoxOutputRailNum == null) // updates everything, usually on page switch
                    {
                        outputRailDataList[i].UpdateOutputRailData(TextBoxValueType, outputRailDataList);
                    }
                    else
                    {
                        // Otherwise the call targets the edited rail's index on each pass, unless
                        // the Rfreq case above requires the current loop rail to be updated.
                        if (!needToUpdateAllTabsUponChangingAssociatedRailRFREQ)
                            outputRailDataList[outputArrayNum].UpdateOutputRailData(TextBoxValueType, outputRailDataList);
                        else
                            outputRailDataList[i].UpdateOutputRailData(TextBoxValueType, outputRailDataList);
                    }
                }
            }
            // Clears the pending-edit flag now that the rail data reflects the latest entries.
            NeedToUpdateData_UserEntryPossiblyChangedRecently = false;
            UpdateSaveOptions(true,false,false,false,null);

            // Design curves are recomputed only while their window is open, which avoids the work
            // when nobody can see them.
            if(designCurves.windowIsOpen)
                designCurves.UpdateDesignCurves(this,true);
        }

   

        /// <summary>
        /// Copies the minimum, nominal and maximum input voltage and the Vin used for calculation
        /// from the given rail into every rail, including the source rail, then recomputes each
        /// rail's data and circuit parameters so the input supply stays common.
        /// </summary>
        public void UpdateOutputRailDataListOutputRailDataToKeepVinsTied(OutputRailData outputData)
        {
            if (outputRailDataList.Count() != 0)
            {
                for (int i = 0; i < outputRailDataList.Count(); i++)
                {
                    outputRailDataList[i].MinVin = outputData.MinVin;
                    outputRailDataList[i].NomVin = outputData.NomVin;
                    outputRailDataList[i].MaxVin = outputData.MaxVin;
                    outputRailDataList[i].VinToCalc = outputData.VinToCalc;
                    outputRailDataList[i].UpdateOutputRailData(null,outputRailDataList);
                    outputRailDataList[i].circuitPara.UpdateCircuitPara(outputRailDataList[i].PartTopology, outputRailDataList);
                    // Runs after each rail's circuit parameters are recomputed, so the tied input
                    // RMS current follows the latest values.
                    UpdateAllRailsIinRMS();
                }
            }
            UpdateSaveOptions(true, false, false, false, null);
        }


        /// <summary>
        /// Full recompute of every rail's data and circuit parameters, followed by a single refresh
        /// of schematic warnings and save options once all rails are done.
        /// </summary>
        public void UpdateAllOutputRailDataAndCircuitPara()
        {
            if (outputRailDataList.Count() != 0)
            {
                for (int i = 0; i < outputRailDataList.Count(); i++)
                {
                    outputRailDataList[i].UpdateOutputRailData(null, outputRailDataList);
                    outputRailDataList[i].circuitPara.UpdateCircuitPara(outputRailDataList[i].PartTopology, outputRailDataList);
                }
            }
            UpdateSchematicTextboxCtrlWarnings();
            UpdateSaveOptions(true, false, false, false, null);
        }


        public void UpdateAllRailsIinRMS()
        {
            // With more than one rail, every rail takes rail index 1's input RMS currents; with
            // two rails, rail 0 gets rail 1's values and rail 1 keeps its own. With a single rail
            // nothing changes.
            for (int i = 0; i < outputRailDataList.Count(); i++)
            {
                if (outputRailDataList.Count() > 1)
                {
                    outputRailDataList[i].circuitPara.IinRMS = outputRailDataList[1].circuitPara.IinRMS;
                    outputRailDataList[i].circuitPara.IinRMSAtVinMax = outputRailDataList[1].circuitPara.IinRMSAtVinMax;
                }
            }
        }

        public void UpdateToTieExtvccsAndUpdateRdsOnValues(double oldExtvcc, double newExtvcc)
        {
            // An EXTVCC below the first rail's Vdr is treated as 0, e.g. with Vdr = 5 a new value
            // of 4.5 becomes 0, and that 0 is what every rail receives.
            if (newExtvcc < outputRailDataList[0].icPara.Vdr)
                newExtvcc = 0;

            for (int i = 0; i < outputRailDataList.Count(); i++)
            {
                outputRailDataList[i].lossEstimateCtrl.ExtvccVoltage = newExtvcc;
                // The RdsOn update is given both the previous and the new EXTVCC, and only
                // afterwards is the new value stored as oldExtvcc so it serves as the previous
                // value on the next change.
                outputRailDataList[i].lossEstimateCtrl.UpdateAllRailsMosfetsRdsOnValues(oldExtvcc, newExtvcc);
                outputRailDataList[i].lossEstimateCtrl.oldExtvcc = newExtvcc;
            }
        }

        private void UpdateLoopCompTabControlVisibility()
        {
            // Lets each rail's loop-compensation control decide which of its parts are shown
            // before the plots and error displays are refreshed for the Loop Comp tab.
            if (outputRailDataList.Count() != 0)
            {
                for (int i = 0; i < outputRailDataList.Count(); i++)
                {
                    outputRailDataList[i].loopCompCtrl.UpdateControlVisibility();
                    
                }
            }
        }

        // In order to speed up the program, we calculate plots on as needed basis (tab switching).  The logic in the function below
        // updates plot data for all output rails in one shot when we go to Loop Comp page.
        public void UpdateOutputRailDataListLoopPlots(bool isRequestedByBOMPage)
        {
            // Plot data is built lazily per tab switch: each rail recomputes its six loop plots
            // here, and the request flag is passed only to the Bode and load-transient plots.
            if (outputRailDataList.Count() != 0)
            {
                for (int i = 0; i < outputRailDataList.Count(); i++)
                {
                    outputRailDataList[i].loopCompCtrl.UpdateBodePlot(isRequestedByBOMPage);
                    outputRailDataList[i].loopCompCtrl.UpdateFeedbackPlot();
                    outputRailDataList[i].loopCompCtrl.UpdateOutputImpedancePlot();
                    outputRailDataList[i].loopCompCtrl.UpdateIthToVoutPlot();
                    outputRailDataList[i].loopCompCtrl.UpdateCompensatorPlot();
                    outputRailDataList[i].loopCompCtrl.UpdateLoadTransientMethod2Plot(isRequestedByBOMPage);
                }
            }

        }
        public void UpdateForEfficiencyEstimates(bool isRequestedByBOMPage)
        {
            // Forwards the request flag to each rail's loss-estimate control, which does the
            // actual efficiency calculation.
            if (outputRailDataList.Count() != 0)
            {
                for (int i = 0; i < outputRailDataList.Count(); i++)
                {
                    outputRailDataList[i].lossEstimateCtrl.UpdateForEfficiencyEstimates(isRequestedByBOMPage);
                }
            }
        }

   
        /// <summary>
        /// The style string selects the colors: "Hard" gives white bold text on red, "Soft" gives
        /// black bold text on orange, and "SoftCap" gives blue bold text on pastel blue with a
        /// purple border. Any other string leaves the textbox styling unchanged, but a warning can
        /// still be recorded.
        /// </summary>
        private void SetTextboxCtrlStyleAndUpdateWarnings(TextboxCtrl tbox, string toolTipText, string styleDescription,
                                                        bool showAlways, bool showWarningForDCRSensingOnly, 
                                                        bool showWarningForRsenseSensingOnly, double currentSensingConfigurationType)
        {
            System.Windows.Media.BrushConverter brushConverter = new System.Windows.Media.BrushConverter();
            System.Windows.Media.SolidColorBrush pastelBlue = (System.Windows.Media.SolidColorBrush)
                                                              brushConverter.ConvertFromString("#FFA0F4FF");
            System.Windows.Media.SolidColorBrush pastelYellow = (System.Windows.Media.SolidColorBrush)
                                                              brushConverter.ConvertFromString("#FFFFFFA3");

            if (styleDescription == "Hard")
            {
                tbox.Background = System.Windows.Media.Brushes.Red;
                tbox.Foreground = System.Windows.Media.Brushes.White;
                tbox.FontWeight = FontWeights.Bold;
                tbox.ToolTip = toolTipText;
            }
            else if (styleDescription == "Soft")
            {
                tbox.Background = System.Windows.Media.Brushes.Orange;
                tbox.Foreground = System.Windows.Media.Brushes.Black;
                tbox.FontWeight = FontWeights.Bold;
                tbox.ToolTip = toolTipText;
            }
            else if (styleDescription == "SoftCap")
            {
                tbox.Background = pastelBlue;
                tbox.Foreground = System.Windows.Media.Brushes.Blue;
                tbox.FontWeight = FontWeights.Bold;
                tbox.BorderBrush = System.Windows.Media.Brushes.Purple;
                tbox.ToolTip = toolTipText;
            }

            // Because && binds tighter than ||, a warning is added when showAlways is set, when
            // the DCR-only flag is set and sensing is SeriesDCRsense or InductorDirectLDCR, or
            // when the Rsense-only flag is set and sensing is RsenseSeriesWithSw. The rail number
            // comes from stripping "OutputRail" from the name, so "OutputRail2" yields "Rail #2 "
            // followed by the tooltip text; Convert.ToInt16 throws if the remainder is not a
            // number.
            if (showWarningForDCRSensingOnly && (currentSensingConfigurationType == (double)SenseElement.configtype.SeriesDCRsense || currentSensingConfigurationType == (double)SenseElement.configtype.InductorDirectLDCR) || showWarningForRsenseSensingOnly && currentSensingConfigurationType == (double)SenseElement.configtype.RsenseSeriesWithSw || showAlways)
                warnings.Add("Rail #" + Convert.ToInt16(tbox.OutputRailNum.ToString().Replace("OutputRail",""))+ " " + toolTipText);
        }
    }
    //end public class DesignWindow
}
//end namespace
