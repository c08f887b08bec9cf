/*
 * Checks, summarises and places reports for the parts on a design canvas. Check_currentsharing
 * walks every net and flags parts whose output voltages disagree on the same net. DisplaySummary
 * replaces any existing summary report with a new one that shows input and output power, loss,
 * efficiency and solution size, and places it below the lowest component that Highest_y_value
 * finds. SummaryReportDragComplete turns a finished move or resize of that report into a
 * DragReport on the current tab's undo/redo service, so the change can be undone. CalculatorClick
 * calls Reset and then starts an external calculator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Markup;
using System.Xml.Linq;
using System.Windows.Xps;
using System.IO.Packaging;
using System.Printing;
using System.Windows.Xps.Packaging;
namespace PellaRen
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Calls Reset, then starts the program named calc through Process.Start, which relies on
        /// the operating system to resolve that name.
        /// </summary>
        public void CalculatorClick(object sender, RoutedEventArgs e)
        {
            Reset();
            System.Diagnostics.Process proc = System.Diagnostics.Process.Start("calc");

        }
        /// <summary>
        /// Returns false if any net has two output-driving parts with different output voltages,
        /// and paints the Red background on the label of each part that disagrees; returns true for
        /// an empty list or when every net agrees.
        /// </summary>
        private Boolean Check_currentsharing(List<NetConnection> netList, DesignCanvas designCanvas)
        {
            // Stays true unless a mismatch is found; a mismatch on one net never resets it for
            // later nets.
            Boolean NetResult = true;
            for (int i = 0; i < netList.Count; i++)
            {
                NetConnection nextNet = netList[i];
                // The "Nothing"/"Found" flag and the reference voltage are reset for each net, so
                // each net is compared only against its own first output part.
                string foundMatchingPartsVoltage = "Nothing";
                double partsVoltage = 0;
                // Only parts whose output net is this net take part; parts on the net through an
                // input, or whose ID matches none of the names below, are skipped.
                for (int j = 0; j < nextNet.PartIDList.Count; j++)
                {
                    // IDs are matched by substring in this order, so an ID containing "Single" is
                    // always treated as a Single part first.
                    if (nextNet.PartIDList[j].Contains("Single") && designCanvas.findSingleByID(nextNet.PartIDList[j]).OutputNetID == nextNet.ID)
                    {
                        // The first matching part sets the reference voltage; each later part must
                        // equal it exactly, since the doubles are compared with !=.
                        if (foundMatchingPartsVoltage == "Nothing")
                        {
                            partsVoltage = designCanvas.findSingleByID(nextNet.PartIDList[j]).Vo;
                            foundMatchingPartsVoltage = "Found";
                        }
                        else if (foundMatchingPartsVoltage == "Found" && partsVoltage != designCanvas.findSingleByID(nextNet.PartIDList[j]).Vo)
                        {
                            // The part found later is highlighted, not the reference. For example,
                            // a net listing a Single at 3.3 and then an LDO at 1.8 marks the LDO
                            // red. The break ends the scan of this net only, so other nets are
                            // still checked.
                            NetResult = false;
                            designCanvas.findSingleByID(nextNet.PartIDList[j]).LText.Background = Brushes.Red;
                            break;
                        }
                    }
                    else if (nextNet.PartIDList[j].Contains("LDO") && designCanvas.findLDOByID(nextNet.PartIDList[j]).OutputNetID == nextNet.ID)
                    {
                        // nextLDO holds the part found by findLDOByID, but the lines below look
                        // the part up again rather than reuse it.
                        LDO nextLDO = designCanvas.findLDOByID(nextNet.PartIDList[j]);

                        if (foundMatchingPartsVoltage == "Nothing")
                        {
                            partsVoltage = designCanvas.findLDOByID(nextNet.PartIDList[j]).Vo;
                            foundMatchingPartsVoltage = "Found";
                        }
                        else if (foundMatchingPartsVoltage == "Found" && partsVoltage != designCanvas.findLDOByID(nextNet.PartIDList[j]).Vo)
                        {
                            NetResult = false;
                            designCanvas.findLDOByID(nextNet.PartIDList[j]).LText.Background = Brushes.Red;
                            break;
                        }
                    }
                    else if (nextNet.PartIDList[j].Contains("Dual"))
                    {
                        // A Dual part has two outputs, and each output is compared separately
                        // against this net.
                        if (designCanvas.findDualByID(nextNet.PartIDList[j]).OutputNetID1 == nextNet.ID)
                        {
                            if (foundMatchingPartsVoltage == "Nothing")
                            {
                                partsVoltage = designCanvas.findDualByID(nextNet.PartIDList[j]).Vo1;
                                foundMatchingPartsVoltage = "Found";
                            }
                            else if (foundMatchingPartsVoltage == "Found" && partsVoltage != designCanvas.findDualByID(nextNet.PartIDList[j]).Vo1)
                            {
                                NetResult = false;
                                designCanvas.findDualByID(nextNet.PartIDList[j]).LText.Background = Brushes.Red;
                                // This break leaves the loop over parts, so output 2 of this Dual
                                // is not checked once output 1 mismatches.
                                break;
                            }
                        }
                        // If both outputs of one Dual feed the same net, Vo1 becomes the reference
                        // and a different Vo2 on that same part fails the check.
                        if (designCanvas.findDualByID(nextNet.PartIDList[j]).OutputNetID2 == nextNet.ID)
                        {
                            if (foundMatchingPartsVoltage == "Nothing")
                            {
                                partsVoltage = designCanvas.findDualByID(nextNet.PartIDList[j]).Vo2;
                                foundMatchingPartsVoltage = "Found";
                            }
                            else if (foundMatchingPartsVoltage == "Found" && partsVoltage != designCanvas.findDualByID(nextNet.PartIDList[j]).Vo2)
                            {
                                NetResult = false;
                                designCanvas.findDualByID(nextNet.PartIDList[j]).LText.Background = Brushes.Red;
                                break;
                            }
                        }

                    }
                    else if (nextNet.PartIDList[j].Contains("Capacitor") && designCanvas.findCapacitorByID(nextNet.PartIDList[j]).OutputNetID == nextNet.ID)
                    {
                        // Capacitors take part in the check in the same way as Single parts,
                        // through their OutputNetID and Vo.
                        if (foundMatchingPartsVoltage == "Nothing")
                        {
                            partsVoltage = designCanvas.findCapacitorByID(nextNet.PartIDList[j]).Vo;
                            foundMatchingPartsVoltage = "Found";
                        }
                        else if (foundMatchingPartsVoltage == "Found" && partsVoltage != designCanvas.findCapacitorByID(nextNet.PartIDList[j]).Vo)
                        {
                            NetResult = false;
                            designCanvas.findCapacitorByID(nextNet.PartIDList[j]).LText.Background = Brushes.Red;
                            break;
                        }
                    }
                }
            }
            return NetResult;
        }
        /// <summary>
        /// Rebuilds the summary report from totals the caller has already computed; the solution
        /// size is shown in the unit held by the lengthMetric field.
        /// </summary>
        private void DisplaySummary(double Inpower, double Outpower, double SolutionSize, DesignCanvas designCanvas)
        {

            // Removes at most one existing report. The break is needed because removing an item
            // from Children while the foreach continues would invalidate the enumerator.
            foreach (FrameworkElement item in designCanvas.Children)
            {
                if (item.Name.Contains("SummaryReport"))
                {
                    SummaryReport temp = item as SummaryReport;
                    designCanvas.Children.Remove(temp);
                    break;
                }
            }

            SummaryReport newSummary = new SummaryReport();
            // This name is what the removal loop above looks for on the next call, which keeps a
            // single report on the canvas.
            newSummary.Name = "SummaryReport";


            SummaryReport s1 = newSummary as SummaryReport;
            // Takes the current _zindex value and advances it, so the new report is stacked above
            // elements placed earlier.
            Canvas.SetZIndex(s1, _zindex++);


            double tempEfficiency;
            double totalPowerLoss;
            // Example: Inpower 10 and Outpower 8.5 give a loss of 1.5 W and an efficiency of 85%.
            // If Inpower is 0, the double division yields infinity or NaN instead of throwing.
            totalPowerLoss = Inpower - Outpower;
            tempEfficiency = (Outpower * 100 / Inpower);

            newSummary.FontSize = 16;
            newSummary.FontWeight = FontWeights.Bold;
            newSummary.Text.Content = "Summary Report:\n";

            // Powers and loss are rounded to 2 decimals and efficiency to 1 decimal, for display
            // only.
            newSummary.Text.Content += "  Total Input Power     =   " + Math.Round(Inpower, 2) + "W\n";
            newSummary.Text.Content += "  Total Output Power   =   " + Math.Round(Outpower, 2) + "W\n";
            newSummary.Text.Content += "  Total Power Loss       =   " + Math.Round(totalPowerLoss, 2) + "W\n";
            newSummary.Text.Content += "  Total Efficiency         =   " + Math.Round(tempEfficiency, 1) + "%\n";
            newSummary.Text.Content += "  Total Solution size     =   " + Math.Round(SolutionSize, 2) + " ";
            // Any lengthMetric value other than "mm" or "In" falls back to the generic "Unit²"
            // label.
            if (lengthMetric == "mm")
                newSummary.Text.Content += "mm²";
            else if (lengthMetric == "In")
                newSummary.Text.Content += "In²";
            else
                newSummary.Text.Content += "Unit²";
            
            designCanvas.Children.Add(newSummary);

            Canvas.SetLeft(newSummary, 20);
            // Placed 20 to the right of the canvas edge and 20 below the lowest component bottom
            // found by Highest_y_value.
            Canvas.SetTop(newSummary, (Highest_y_value(designCanvas) + 20));
        }
        /// <summary>
        /// Runs when a drag or resize of a SummaryReport completes. It does nothing unless the
        /// cursor is Hand.
        /// </summary>
        private void SummaryReportDragComplete(object source, RoutedEventArgs args)
        {
            if (this.Cursor == System.Windows.Input.Cursors.Hand)
            {
                SummaryReport newSummary = args.OriginalSource as SummaryReport;
                DesignCanvas designCanvas = FindFocusDesignCanvas(designTabs);

                // A DragReport is recorded when the report's position or size differs from the
                // values captured before the gesture. A click with no change adds nothing to the
                // undo history.
                if (designTabs != null && (newSummary.LeftAfterDrag != newSummary.LeftBeforeDrag || newSummary.TopAfterDrag != newSummary.TopBeforeDrag)
                    || (newSummary.HeightAfterResize != newSummary.HeightBeforeResize || newSummary.WidthAfterResize != newSummary.WidthBeforeResize))
                {
                    // The before values come from the report's BeforeDrag/BeforeResize properties.
                    // The after values use the report's current Height and Width as the final
                    // size.
                    DragReport newDrag = new DragReport(designCanvas, newSummary, newSummary.TopBeforeDrag, newSummary.LeftBeforeDrag
                        , newSummary.HeightBeforeResize, newSummary.WidthBeforeResize
                             , newSummary.TopAfterDrag, newSummary.LeftAfterDrag
                             , newSummary.Height, newSummary.Width);
                    CloseableTabItem curTab = designTabs.SelectedItem as CloseableTabItem;
                    // Executing the DragReport through the selected tab's undo/redo service puts
                    // the move on that tab's own history. updateCanUndoRedostatus then refreshes
                    // the undo/redo availability.
                    curTab.undoredoservice.Execute(newDrag);
                    updateCanUndoRedostatus();
                }
                // Each of the four converter input/output elements is removed only if it is on
                // this canvas; Contains is checked first because they may not be present.
                if (designCanvas.Children.Contains(converteroutputupper))
                    designCanvas.Children.Remove(converteroutputupper);
                if (designCanvas.Children.Contains(converteroutputlower))
                    designCanvas.Children.Remove(converteroutputlower);
                if (designCanvas.Children.Contains(converterinputupper))
                    designCanvas.Children.Remove(converterinputupper);
                if (designCanvas.Children.Contains(converterinputlower))
                    designCanvas.Children.Remove(converterinputlower);

                // Returns the editor to "Select" mode once the gesture is finished.
                Mode = "Select";
            }
        }

        /// <summary>
        /// Returns the largest bottom edge (top plus height) among children whose names contain
        /// Power, LoadControl, DualControl, SingleControl, LDO or Resistor. It returns 0 when there
        /// are none, which puts the summary at top 20.
        /// </summary>
        private double Highest_y_value(DesignCanvas designCanvas)
        {

            // Starts at 0, and each qualifying child can only raise it.
            double highesttop = 0;
            foreach (FrameworkElement child in designCanvas.Children)
            {
                if (child.Name.Contains("Power") || child.Name.Contains("LoadControl") || child.Name.Contains("DualControl") || child.Name.Contains("SingleControl") || child.Name.Contains("LDO") || child.Name.Contains("Resistor"))
                {
                    if (child.Name.Contains("Power"))
                    {
                        Power temp1 = child as Power;
                        if (highesttop < Canvas.GetTop(temp1) + temp1.Height)
                        {
                            // The limit is applied per element by its top, not to the result. With
                            // a canvas Height of 1000, a part at top 850 and height 60 gives 800,
                            // while a later part at top 790 and height 60 still raises the value
                            // to 850.
                            if (Canvas.GetTop(temp1) < designCanvas.Height - 200)
                            {

                                highesttop = Convert.ToDouble(Canvas.GetTop(temp1) + temp1.Height);
                            }
                            else
                            {
                                highesttop = Convert.ToDouble(designCanvas.Height - 200);
                            }
                        }
                    }
                    if (child.Name.Contains("LoadControl"))
                    {
                        Load temp1 = child as Load;
                        if (highesttop < Canvas.GetTop(temp1) + temp1.Height)
                        {
                            if (Canvas.GetTop(temp1) < designCanvas.Height - 200)
                            {

                                highesttop = Convert.ToDouble(Canvas.GetTop(temp1) + temp1.Height);
                            }
                            else
                            {
                                highesttop = Convert.ToDouble(designCanvas.Height - 200);
                            }
                        }
                    }
                    if (child.Name.Contains("SingleControl"))
                    {
                        Single temp1 = child as Single;
                        if (highesttop < Canvas.GetTop(temp1) + temp1.Height)
                        {
                            if (Canvas.GetTop(temp1) < designCanvas.Height - 200)
                            {

                                highesttop = Convert.ToDouble(Canvas.GetTop(temp1) + temp1.Height);
                            }
                            else
                            {
                                highesttop = Convert.ToDouble(designCanvas.Height - 200);
                            }
                        }
                    }
                    if (child.Name.Contains("LDO"))
                    {
                        LDO temp1 = child as LDO;
                        if (highesttop < Canvas.GetTop(temp1) + temp1.Height)
                        {
                            if (Canvas.GetTop(temp1) < designCanvas.Height - 200)
                            {

                                highesttop = Convert.ToDouble(Canvas.GetTop(temp1) + temp1.Height);
                            }
                            else
                            {
                                highesttop = Convert.ToDouble(designCanvas.Height - 200);
                            }
                        }
                    }

                    if (child.Name.Contains("Resistor"))
                    {
                        Resistor temp1 = child as Resistor;
                        if (highesttop < Canvas.GetTop(temp1) + temp1.Height)
                        {
                            if (Canvas.GetTop(temp1) < designCanvas.Height - 200)
                            {

                                highesttop = Convert.ToDouble(Canvas.GetTop(temp1) + temp1.Height);
                            }
                            else
                            {
                                highesttop = Convert.ToDouble(designCanvas.Height - 200);
                            }
                        }
                    }
                    if (child.Name.Contains("Capacitor"))
                    {
                        Capacitor temp1 = child as Capacitor;
                        if (highesttop < Canvas.GetTop(temp1) + temp1.Height)
                        {
                            if (Canvas.GetTop(temp1) < designCanvas.Height - 200)
                            {

                                highesttop = Convert.ToDouble(Canvas.GetTop(temp1) + temp1.Height);
                            }
                            else
                            {
                                highesttop = Convert.ToDouble(designCanvas.Height - 200);
                            }
                        }
                    }
                    if (child.Name.Contains("DualControl"))
                    {
                        Dual temp1 = child as Dual;
                        if (highesttop < Canvas.GetTop(temp1) + temp1.Height)
                        {
                            if (Canvas.GetTop(temp1) < designCanvas.Height - 200)
                            {

                                highesttop = Convert.ToDouble(Canvas.GetTop(temp1) + temp1.Height);
                            }
                            else
                            {
                                highesttop = Convert.ToDouble(designCanvas.Height - 200);
                            }
                        }
                    }

                }
            }
            // DisplaySummary adds 20 to this value to set the report's Top.
            return highesttop;
        }
    }
}
