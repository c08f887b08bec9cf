/*
 * Runs the power-tree calculation for every design tab when the calculate action fires, as one
 * method making several passes over each tab's canvas children. The first pass outlines
 * unconnected parts in red, reports them, and rejects any tab whose input-to-output net edges form
 * a loop. If no loop is found, a downward pass carries voltages from each Power source through the
 * nets. An upward pass then derives currents from Loads back toward their sources, and
 * SolveNetList finishes nets that join more parts. Finally, limit violations are coloured red and
 * each tab gets a power summary, or on a fault the summaries are removed and the failing tab is
 * selected, using the shared faulty flag and dCanvasWrong canvas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Globalization;
using Microsoft.Win32;
using System.IO.Compression;

using System.Diagnostics;
using System.Printing;
using System.Windows.Xps.Packaging;

namespace PellaRen
{
    // Arrangement of the Main Window
    public partial class MainWindow : Window
    {
        // Calculation function
        public void CalcClick(object sender, RoutedEventArgs e)
        {
            // Reset is called before anything else. The stopwatch then times the whole
            // calculation, and the wait cursor stays set until both are undone at the end of the
            // method.
            Reset();
            Stopwatch stopWatch = Stopwatch.StartNew();
            Mouse.OverrideCursor = Cursors.Wait;
            // faulty stops the later passes once any check fails. dCanvasWrong starts as a fresh
            // canvas that belongs to no tab, so unless a check stores the failing tab's canvas
            // here, the fault branch at the end selects no tab.
            bool faulty = false; DesignCanvas dCanvasWrong = new DesignCanvas();
            
            #region Checking if there are any empty boxes and detects loops

            // Each tab is checked on its own. A loop in any tab sets faulty, which skips the
            // solution pass for every tab, while unconnected parts only produce a message.
            foreach (var T in designTabs.Items)
            {
                CloseableTabItem tabItem = (CloseableTabItem)T;
                DesignTabContainer tabContainer = tabItem.Content as DesignTabContainer;
                // Each tab's canvas is found by looking up the part named dCanvas in the
                // container's template, the same lookup used by every later pass.
                DesignCanvas dCanvas = tabContainer.Template.FindName("dCanvas", tabContainer) as DesignCanvas;
                // stack1 and stack2 are parallel lists. Entry k of stack1 is the input net and
                // entry k of stack2 the output net of one edge through a part, so together they
                // describe the directed net graph used for loop detection.
                List<string> stack1 = new List<string>();
                List<string> stack2 = new List<string>();
                bool loopDetected = false;
                // There is one counter per entry of elementTypes, in the same order, so index k
                // counts the unconnected parts of type elementTypes[k].
                int[] singleElementsErrors = new int[7];
                string[] elementTypes = { "Power", "Load", "Single", "LDO", "Dual", "Resistor", "Capacitor" };
                string totalErrors = "";

                // Fill the stacks with Input and Output NetID
                foreach (UIElement titem in dCanvas.Children)
                {
                    // Each part's outline is first set back to black, so red from an earlier run
                    // disappears once the part is connected. A part missing a required net is
                    // counted, outlined red and left out of the edge lists.
                    if (titem is Power)
                    {
                        var power_ = titem as Power; power_.OuterRect.Stroke = Brushes.Black;
                        if (power_.NetID == null) { singleElementsErrors[0] += 1; power_.OuterRect.Stroke = Brushes.Red; }
                    }
                    else if (titem is Load)
                    {
                        var load_ = titem as Load; load_.OuterRect.Stroke = Brushes.Black;
                        if (load_.NetID == null) { singleElementsErrors[1] += 1; load_.OuterRect.Stroke = Brushes.Red; }
                    }
                    else if (titem is Single)
                    {
                        var single_ = titem as Single; single_.OuterRect.Stroke = Brushes.Black;
                        if (single_.InputNetID == null || single_.OutputNetID == null) { singleElementsErrors[2] += 1; single_.OuterRect.Stroke = Brushes.Red; }
                        else { stack1.Add(single_.InputNetID); stack2.Add(single_.OutputNetID); }
                    }
                    else if (titem is LDO)
                    {
                        var ldo_ = titem as LDO; ldo_.OuterRect.Stroke = Brushes.Black;
                        if (ldo_.InputNetID == null || ldo_.OutputNetID == null) { singleElementsErrors[3] += 1; ldo_.OuterRect.Stroke = Brushes.Red; }
                        else { stack1.Add(ldo_.InputNetID); stack2.Add(ldo_.OutputNetID); }
                    }
                    else if (titem is Dual)
                    {
                        var dual_ = titem as Dual; dual_.OuterRect.Stroke = Brushes.Black;
                        // A Dual needs its input and at least one output. Each wired output
                        // becomes its own edge from the shared input, so a Dual with both outputs
                        // wired adds two entries to each list.
                        if (dual_.InputNetID == null || (dual_.OutputNetID1 == null && dual_.OutputNetID2 == null)) { singleElementsErrors[4] += 1; dual_.OuterRect.Stroke = Brushes.Red; }
                        else { if (dual_.OutputNetID1 != null) { stack1.Add(dual_.InputNetID); stack2.Add(dual_.OutputNetID1); } if (dual_.OutputNetID2 != null) { stack1.Add(dual_.InputNetID); stack2.Add(dual_.OutputNetID2); } }
                    }
                    else if (titem is Resistor)
                    {
                        var resistor_ = titem as Resistor; resistor_.OuterRect.Stroke = Brushes.Black;
                        if (resistor_.InputNetID == null || resistor_.OutputNetID == null) { singleElementsErrors[5] += 1; resistor_.OuterRect.Stroke = Brushes.Red; }
                        else { stack1.Add(resistor_.InputNetID); stack2.Add(resistor_.OutputNetID); }
                    }
                    else if (titem is Capacitor)
                    {
                        var capacitor_ = titem as Capacitor; capacitor_.OuterRect.Stroke = Brushes.Black;
                        if (capacitor_.InputNetID == null || capacitor_.OutputNetID == null) { singleElementsErrors[6] += 1; capacitor_.OuterRect.Stroke = Brushes.Red; }
                        else { stack1.Add(capacitor_.InputNetID); stack2.Add(capacitor_.OutputNetID); }
                    }
                }

                // count_ walks elementTypes alongside the counters to build one message line per
                // type with errors. For example, counts {0,0,2,1,0,0,0} give "There are 2 Single
                // elements not connected." and "There is an LDO element not connected."
                int count_ = 0;
                foreach (int element in singleElementsErrors)
                {
                    if (element > 0)
                    {
                        if (element == 1)
                        {
                            // Index 3 is LDO, which takes "an" instead of "a".
                            if (count_ == 3) { totalErrors+=  "There is an " + elementTypes[count_] + " element not connected." + Environment.NewLine; }
                            else { totalErrors += "There is a " + elementTypes[count_] + " element not connected." + Environment.NewLine; }
                        }
                        else { totalErrors += "There are " + element + " " + elementTypes[count_] + " elements not connected." + Environment.NewLine; }
                    }
                    count_++;
                }
                if (totalErrors != "" && totalErrors != null)
                {
                    // The stopwatch is paused while the modal message box is open, so time spent
                    // waiting for the user is not counted. The same pattern is used around the
                    // other messages.
                    stopWatch.Stop(); MessageBox.Show(totalErrors); stopWatch.Start();
                }

                // Uses the first element on stack and checks output if it is input of another.
                // Continues until the stack is empty 
                while (stack1.Count > 0 && !loopDetected)
                {
                    // Loop detection works by repeated removal. An edge whose input net is no
                    // edge's output is fed from outside the graph, so it is removed and the scan
                    // restarts from index 0. If a full scan finds no such edge while edges remain,
                    // every remaining edge is fed by another, which means a cycle.
                    for (int i = 0; i < stack1.Count; i++)
                    {
                        // Example: edges A→B and B→C give stack1 [A,B] and stack2 [B,C]. A is no
                        // output, so A→B goes; then B is not in [C], so B→C goes and the lists
                        // empty without a loop. With A→B and B→A, both inputs are outputs, so the
                        // last index is reached and loopDetected is set.
                        string netIDInputs = stack1[i];
                        // The same index is removed from both lists so they stay aligned. stack2
                        // is trimmed first, using the index looked up in stack1 before that list
                        // changes.
                        if (!stack2.Contains(netIDInputs)) { stack2.RemoveAt(stack1.IndexOf(netIDInputs)); stack1.RemoveAt(stack1.IndexOf(netIDInputs)); break; }
                        else
                        {
                            if (i == stack1.Count - 1) { loopDetected = true; break; }
                        }
                    }
                }

                // Only a loop sets faulty in this region, and the tab with the loop is not stored
                // in dCanvasWrong.
                if (loopDetected) {
                    stopWatch.Stop(); MessageBox.Show("There is a loop in the system."); stopWatch.Start();
                    faulty = true; 
                }
            }
            #endregion

            // The solution pass runs only if no tab had a loop. Within it, any fault breaks out of
            // the tab loop, so later tabs are not solved.
            if (!faulty){
                foreach (var T in designTabs.Items)
                {
                    CloseableTabItem tabItem = (CloseableTabItem)T;
                    if (faulty) { break; }

                    #region Solution Algorithm
                    DesignTabContainer tabContainer = tabItem.Content as DesignTabContainer;
                    DesignCanvas dCanvas = tabContainer.Template.FindName("dCanvas", tabContainer) as DesignCanvas;
                    // stack is a work list of nets still to be propagated downstream. It is seeded
                    // with the output nets of parts fed directly by a Power.
                    List<NetConnection> stack = new List<NetConnection>();
                    List<NetConnection> parallelLoadStack = new List<NetConnection>();

                    // Make the NetConnection colors/width/voltage fixed 
                    foreach (UIElement elem in dCanvas.Children)
                    {
                        FrameworkElement element = (FrameworkElement)elem;
                        // Canvas children are identified by a substring of their Name, so only
                        // elements whose name contains "Power" start this pass. Each Power's net
                        // lists the parts it feeds.
                        if (element.Name.Contains("Power"))
                        {
                            Power p = (dynamic)element as Power;
                            if (p.NetID != null)
                            {
                                NetConnection nC = dCanvas.findNetConnectionByID(p.NetID);
                                List<string> childrenID = new List<string>();
                                // The part IDs are copied so that removing the Power's own ID
                                // below leaves the net's own PartIDList unchanged.
                                for (int n = 0; n < nC.PartIDList.Count; n++)
                                {
                                    childrenID.Add(nC.PartIDList[n]);
                                }

                                // Every part directly on the Power's net receives the Power's Vout
                                // as its input voltage.
                                double lastVoltage = p.Vout;

                                // The Power itself appears on its own net, so it is dropped before
                                // the children are visited.
                                if (childrenID.Contains(p.ID)) childrenID.Remove(p.ID);
                                
                                for (n = 0; n < childrenID.Count; n++)
                                {
                                    if (childrenID[n].Contains("Single"))
                                    {
                                        Single single_ = (dynamic)dCanvas.findSingleByID(childrenID[n].ToString()) as Single;
                                        single_.Vin = lastVoltage;
                                        // A converter whose input is below Vinmin stops the
                                        // calculation: it is highlighted and its canvas is stored
                                        // for tab selection. The break leaves the child loop, and
                                        // the later checks on faulty leave the element and tab
                                        // loops too.
                                        if (single_.Vin < single_.Vinmin)
                                        {
                                            MessageBox.Show("There is a Vin fault for a Converter: Vin < Vinmin");
                                            faulty = true; single_.LText.Background = Brushes.Red; dCanvasWrong = dCanvas;
                                            break;
                                        }
                                        else
                                        {
                                            single_.LText.Background = Brushes.White;
                                            single_.Label_in.Content = single_.Vin + "V, " + single_.Iin + "A"; single_.Label_out.Content = single_.Vo + "V, " + single_.Io + "A";
                                            // Only the output net is queued, and only once,
                                            // because the downstream pass needs the nets a part
                                            // drives, not the net it draws from.
                                            if (single_.InputNetID != null && single_.OutputNetID != null) { if (!stack.Contains(dCanvas.findNetConnectionByID(single_.OutputNetID))) stack.Add(dCanvas.findNetConnectionByID(single_.OutputNetID)); }
                                        }
                                    }
                                    else if (childrenID[n].Contains("Load"))
                                    {
                                        Load load_ = (dynamic)dCanvas.findLoadByID(childrenID[n].ToString()) as Load;
                                        load_.Vin = lastVoltage;
                                        // The input label shows 0 A for a disabled load; otherwise
                                        // it shows the peak or the nominal current depending on
                                        // PkSel.
                                        if(!load_.EnableStatus) load_.Label_in.Content = load_.Vin + "V, 0A";
                                        else { if (load_.PkSel) load_.Label_in.Content = load_.Vin + "V, " + load_.Ipeak + "A"; else load_.Label_in.Content = load_.Vin + "V, " + load_.Inom + "A"; }
                                    }
                                    else if (childrenID[n].Contains("Resistor"))
                                    {
                                        Resistor resistor_ = (dynamic)dCanvas.findResistorByID(childrenID[n].ToString()) as Resistor;
                                        resistor_.Vin = lastVoltage; resistor_.LText.Background = Brushes.White;
                                        // The output voltage is the input voltage times the
                                        // converted enable flag. No drop is applied yet, because
                                        // the current through the resistor is known only after the
                                        // upward pass.
                                        resistor_.Vo = ConvertBoolToInt(resistor_.EnableStatus) * lastVoltage;
                                        resistor_.Label_in.Content = resistor_.Vin + "V, " + resistor_.OutputCurrent + "A";

                                        // A resistor with an output net but no input net marks the
                                        // calculation faulty and stops it, without showing a
                                        // message.
                                        if (resistor_.InputNetID == null && resistor_.OutputNetID != null)
                                        {
                                            faulty = true; dCanvasWrong = dCanvas; break;
                                        }
                                        else
                                        {
                                            resistor_.LText.Background = Brushes.White;
                                            if (resistor_.InputNetID != null && resistor_.OutputNetID != null)
                                            {
                                                if (!stack.Contains(dCanvas.findNetConnectionByID(resistor_.OutputNetID))) stack.Add(dCanvas.findNetConnectionByID(resistor_.OutputNetID));
                                                if (!parallelLoadStack.Contains(dCanvas.findNetConnectionByID(resistor_.OutputNetID))) parallelLoadStack.Add(dCanvas.findNetConnectionByID(resistor_.OutputNetID));
                                            }
                                        }
                                    }
                                    else if (childrenID[n].Contains("LDO"))
                                    {
                                        LDO ldo_ = (dynamic)dCanvas.findLDOByID(childrenID[n].ToString()) as LDO;
                                        ldo_.Vin = lastVoltage;

                                        // The dropout rule keeps the output at least Vdropout
                                        // below the input while enabled. Example: Vo 3.3 V, Vin
                                        // 3.5 V and Vdropout 0.3 V give 3.3 > 3.2, so the LDO is
                                        // flagged; with Vin 3.7 V it passes. A disabled LDO is not
                                        // flagged here.
                                        if (ldo_.Vo > ldo_.Vin - ldo_.Vdropout && ldo_.EnableStatus)
                                        {
                                            MessageBox.Show("There is a DROPOUT fault for an LDO: Vin < (Vout +Vdropout)");
                                            faulty = true; ldo_.LText.Background = Brushes.Red; dCanvasWrong = dCanvas;
                                            break;
                                        }
                                        else { ldo_.LText.Background = Brushes.White; }
                                        if (ldo_.InputNetID != null && ldo_.OutputNetID != null) { if (!stack.Contains(dCanvas.findNetConnectionByID(ldo_.OutputNetID))) stack.Add(dCanvas.findNetConnectionByID(ldo_.OutputNetID)); }
                                    }
                                    else if (childrenID[n].Contains("DualControl"))
                                    {
                                        // Dual parts are matched by "DualControl" in this pass and
                                        // by "Dual" in the later passes. Every wired output gets
                                        // its own entry in the work list.
                                        Dual dual_ = (dynamic)dCanvas.findDualByID(childrenID[n].ToString()) as Dual;
                                        dual_.Vin = lastVoltage;
                                        if (dual_.Vin < dual_.Vinmin)
                                        {
                                            MessageBox.Show("There is a Vin fault for a Converter: Vin < Vinmin");
                                            faulty = true; dual_.LText.Background = Brushes.Red; dCanvasWrong = dCanvas;
                                            break;
                                        }
                                        else
                                        {
                                            dual_.LText.Background = Brushes.White;
                                            dual_.Label_in.Content = dual_.Vin + "V, " + dual_.Iin + "A"; dual_.Label_out1.Content = dual_.Vo1 + "V, " + dual_.Io1 + "A"; dual_.Label_out2.Content = dual_.Vo2 + "V, " + dual_.Io2 + "A";
                                            // Each wired Dual output is queued.
                                            if (dual_.InputNetID != null && (dual_.OutputNetID1 != null || dual_.OutputNetID2 != null))
                                            { if (dual_.OutputNetID1 != null && !stack.Contains(dCanvas.findNetConnectionByID(dual_.OutputNetID1))) { stack.Add(dCanvas.findNetConnectionByID(dual_.OutputNetID1)); } if (dual_.OutputNetID2 != null && !stack.Contains(dCanvas.findNetConnectionByID(dual_.OutputNetID2))) { stack.Add(dCanvas.findNetConnectionByID(dual_.OutputNetID2)); } }
                                        }
                                            
                                    }
                                    else if (childrenID[n].Contains("Capacitor"))
                                    {
                                        // A capacitor passes its input voltage straight through to
                                        // its output.
                                        Capacitor capacitor_ = (dynamic)dCanvas.findCapacitorByID(childrenID[n].ToString()) as Capacitor;
                                        capacitor_.Vin = lastVoltage; capacitor_.Vo = lastVoltage;

                                        capacitor_.Label_in.Content = capacitor_.Vin + "V, " + capacitor_.OutputCurrent + "A";

                                        if (capacitor_.InputNetID != null && capacitor_.OutputNetID != null)
                                        {
                                            if (!stack.Contains(dCanvas.findNetConnectionByID(capacitor_.OutputNetID))) stack.Add(dCanvas.findNetConnectionByID(capacitor_.OutputNetID));
                                            if (!parallelLoadStack.Contains(dCanvas.findNetConnectionByID(capacitor_.OutputNetID))) parallelLoadStack.Add(dCanvas.findNetConnectionByID(capacitor_.OutputNetID));
                                        }
                                    }
                                }
                            }
                        }
                        // These two checks carry a fault found inside the child loop out through
                        // the element loop and then the tab loop.
                        if (faulty) break;
                    }
                    if (faulty) break;

                    // Propagate the output voltages downstream through the nets
                    int stackElementCounter = stack.Count;
                    // This downward pass takes nets from the front of stack and finds each net's
                    // driving voltage. Every part whose input is on the net receives that voltage
                    // and queues its own output net, so voltages spread level by level until the
                    // list is empty. Nets can be queued more than once, since no duplicate check
                    // is made here.
                    while (stackElementCounter > 0)
                    {
                        NetConnection nC = stack[0];
                        // The driving voltage is the Vo of the part whose output is this net. If
                        // several parts drive it, the last one in PartIDList wins; if none does,
                        // it stays 0.
                        double lastVoltage = 0;
                        for (int i = 0; i < nC.PartIDList.Count; i++)
                        {
                            string partID = nC.PartIDList[i];
                            if (partID.Contains("Single") && dCanvas.findSingleByID(partID).OutputNetID == nC.ID)
                            {
                                lastVoltage = dCanvas.findSingleByID(partID).Vo;
                            }
                            else if (partID.Contains("LDO") && dCanvas.findLDOByID(partID).OutputNetID == nC.ID)
                            {
                                lastVoltage = dCanvas.findLDOByID(partID).Vo;
                            }
                            else if (partID.Contains("Resistor") && dCanvas.findResistorByID(partID).OutputNetID == nC.ID)
                            {
                                lastVoltage = dCanvas.findResistorByID(partID).Vo;
                            }
                            else if (partID.Contains("Dual"))
                            {
                                // A Dual has two outputs, so the net is compared with each output
                                // ID to pick Vo1 or Vo2.
                                Dual dualSource = dCanvas.findDualByID(partID);
                                if (dualSource.OutputNetID1 == nC.ID) lastVoltage = dualSource.Vo1;
                                else if (dualSource.OutputNetID2 == nC.ID) lastVoltage = dualSource.Vo2;
                            }
                            else if (partID.Contains("Capacitor") && dCanvas.findCapacitorByID(partID).OutputNetID == nC.ID)
                            {
                                lastVoltage = dCanvas.findCapacitorByID(partID).Vo;
                            }
                        }

                        // The second scan gives lastVoltage as Vin to the parts whose input is on
                        // this net. Loads take it without a side check, since a Load has only one
                        // net.
                        for (int j = 0; j < nC.PartIDList.Count; j++)
                        {
                            string partID = nC.PartIDList[j];
                            if (partID.Contains("Single"))
                            {
                                Single single_ = dCanvas.findSingleByID(partID);
                                if (single_.InputNetID == nC.ID)
                                {
                                    single_.Vin = lastVoltage;
                                    stack.Add(dCanvas.findNetConnectionByID(single_.OutputNetID));
                                }
                            }
                            else if (partID.Contains("LDO"))
                            {
                                LDO ldo_ = dCanvas.findLDOByID(partID);
                                if (ldo_.InputNetID == nC.ID)
                                {
                                    ldo_.Vin = lastVoltage;
                                    stack.Add(dCanvas.findNetConnectionByID(ldo_.OutputNetID));
                                }
                                // The dropout check runs for every LDO on the net, including one
                                // whose output is this net, using the Vin it currently has. Its
                                // break only leaves this scan, and the faulty check after the scan
                                // ends the pass.
                                if (ldo_.Vo > ldo_.Vin - ldo_.Vdropout && ldo_.EnableStatus)
                                {
                                    MessageBox.Show("There is a DROPOUT fault for an LDO: Vin < (Vout +Vdropout)");
                                    faulty = true; ldo_.LText.Background = Brushes.Red; dCanvasWrong = dCanvas;
                                    break;
                                }
                                ldo_.LText.Background = Brushes.White;
                                ldo_.Label_in.Content = ldo_.Vin + "V, " + ldo_.Iout + "A"; ldo_.Label_out.Content = ldo_.Vo + "V, " + ldo_.Iout + "A";
                            }
                            else if (partID.Contains("Resistor"))
                            {
                                Resistor resistor_ = dCanvas.findResistorByID(partID);
                                if (resistor_.InputNetID == nC.ID)
                                {
                                    // Resistor and Capacitor outputs equal their inputs here. The
                                    // resistor's drop is applied in the upward pass, once its
                                    // current is known.
                                    resistor_.Vin = lastVoltage; resistor_.Vo = lastVoltage;
                                    resistor_.LText.Background = Brushes.White;
                                    resistor_.Label_in.Content = resistor_.Vin + "V, " + Math.Round(resistor_.OutputCurrent, 3) + "A";
                                    resistor_.Label_out.Content = resistor_.Vo + "V, " + Math.Round(resistor_.OutputCurrent, 3) + "A";
                                    stack.Add(dCanvas.findNetConnectionByID(resistor_.OutputNetID));
                                }
                            }
                            else if (partID.Contains("Dual"))
                            {
                                Dual dual_ = dCanvas.findDualByID(partID);
                                if (dual_.InputNetID == nC.ID)
                                {
                                    dual_.Vin = lastVoltage;
                                    dual_.Label_in.Content = dual_.Vin + "V, " + dual_.Iin + "A"; dual_.Label_out1.Content = dual_.Vo1 + "V, " + dual_.Io1 + "A"; dual_.Label_out2.Content = dual_.Vo2 + "V, " + dual_.Io2 + "A";
                                    if (dual_.OutputNetID1 != null) stack.Add(dCanvas.findNetConnectionByID(dual_.OutputNetID1));
                                    if (dual_.OutputNetID2 != null) stack.Add(dCanvas.findNetConnectionByID(dual_.OutputNetID2));
                                }
                            }
                            else if (partID.Contains("Load"))
                            {
                                Load load_ = dCanvas.findLoadByID(partID);
                                load_.Vin = lastVoltage;
                                if (!load_.EnableStatus) load_.Label_in.Content = load_.Vin + "V, 0A";
                                else if (load_.PkSel)
                                {
                                    // ql is the load's peak or nominal current times the converted
                                    // enable flag, and it is shown next to the propagated voltage.
                                    double ql = ConvertBoolToInt(load_.EnableStatus) * load_.Ipeak;
                                    load_.Label_in.Content = lastVoltage + "V, " + ql + "A";
                                }
                                else
                                {
                                    double ql = ConvertBoolToInt(load_.EnableStatus) * load_.Inom;
                                    load_.Label_in.Content = lastVoltage + "V, " + ql + "A";
                                }
                            }
                            else if (partID.Contains("Capacitor"))
                            {
                                Capacitor capacitor_ = dCanvas.findCapacitorByID(partID);
                                if (capacitor_.InputNetID == nC.ID)
                                {
                                    capacitor_.Vin = lastVoltage; capacitor_.Vo = lastVoltage;
                                    capacitor_.Label_in.Content = capacitor_.Vin + "V, " + Math.Round(capacitor_.OutputCurrent, 3) + "A";
                                    capacitor_.Label_out.Content = capacitor_.Vo + "V, " + Math.Round(capacitor_.OutputCurrent, 3) + "A";
                                    stack.Add(dCanvas.findNetConnectionByID(capacitor_.OutputNetID));
                                }
                            }
                        }
                        if (faulty) break;

                        // After each net, Check_currentsharing is given the current work list and
                        // canvas. A false result stops the calculation with a message and without
                        // storing dCanvasWrong.
                        if (!Check_currentsharing(stack, dCanvas))
                        {
                            MessageBox.Show("Please make sure all current sharing parts have the same output voltage");
                            faulty = true;
                            break;
                        }
                        // The processed front net is removed and the count re-read, so nets added
                        // during this step keep the loop running.
                        stack.Remove(stack[0]);
                        stackElementCounter = stack.Count;
                    }
                    if (faulty) break;

                    // Nets are grouped by how many parts they join. A two-part net goes to
                    // load_stack if either part is a Load, else to resistor_stack. A net of three
                    // or more goes to intermLoad_stack if any part is a Load, else to
                    // independentElements_stack. Nets with fewer than two parts go in no list.
                    List<NetConnection> load_stack = new List<NetConnection>();
                    List<NetConnection> resistor_stack = new List<NetConnection>();
                    List<NetConnection> intermLoad_stack = new List<NetConnection>();
                    List<NetConnection> independentElements_stack = new List<NetConnection>();

                    // elementController collects the IDs of parts whose currents have been set. It
                    // is handed to SolveUpStreamSingleControlNet and SolveNetList, and the list
                    // returned by the former replaces it.
                    List<string> elementController = new List<string>();
                    foreach (UIElement elem in dCanvas.Children)
                    {
                        FrameworkElement element = (FrameworkElement)elem;
                        if (element.Name.Contains("NetConnection"))
                        {
                            NetConnection netConnection_ = (dynamic)element as NetConnection;
                            if (netConnection_.PartIDList.Count == 2)
                            {
                                if (netConnection_.PartIDList[0].Contains("Load") || netConnection_.PartIDList[1].Contains("Load"))
                                {
                                    load_stack.Add(netConnection_);
                                }
                                else
                                {
                                    resistor_stack.Add(netConnection_);
                                }
                            }
                            else if (netConnection_.PartIDList.Count > 2)
                            {
                                bool hasLoad = false;
                                for (int t_ = 0; t_ < netConnection_.PartIDList.Count; t_++)
                                {
                                    if (netConnection_.PartIDList[t_].Contains("Load"))
                                    {
                                        hasLoad = true;
                                        // The Contains check keeps a net that has several Loads
                                        // from being added more than once.
                                        if (!intermLoad_stack.Contains(netConnection_)) intermLoad_stack.Add(netConnection_);
                                    }
                                }
                                if (!hasLoad)
                                {
                                    independentElements_stack.Add(netConnection_);
                                }
                            }
                            
                        }
                    }
                    // In this upward pass, each two-part load net pairs a Load with the part that
                    // feeds it. The feeding part's output current is set from the load's demand,
                    // the part is solved, and the pass may continue to its input net through
                    // SolveUpStreamSingleControlNet.
                    while (load_stack.Count > 0)
                    {
                        var retrieveTheNetConnection = load_stack[0];
                        // Fresh placeholders are created for every part type, so each variable has
                        // a value even though only one branch below assigns it.
                        Load load_ = new Load(); LDO tempLDO_ = new LDO(); Single tempContr_ = new Single(); Resistor resistor_ = new Resistor(); Power power_ = new Power(); Dual dual_ = new Dual(); Capacitor capacitor_ = new Capacitor();

                        #region Upward Stack
                        // indexForLoad ends as the index of the non-Load part. If the Load is at
                        // index 0 its partner is at 1; otherwise it stays 0.
                        int indexForLoad = 0;
                        if (retrieveTheNetConnection.PartIDList[0].Contains("Load"))
                        {
                            load_ = dCanvas.findLoadByID(retrieveTheNetConnection.PartIDList[0]);
                            indexForLoad = 1;
                        }
                        else if (retrieveTheNetConnection.PartIDList[1].Contains("Load"))
                        {
                            load_ = dCanvas.findLoadByID(retrieveTheNetConnection.PartIDList[1]);
                        }

                        if (retrieveTheNetConnection.PartIDList[indexForLoad].Contains("Single"))
                        {
                            tempContr_ = dCanvas.findSingleByID(retrieveTheNetConnection.PartIDList[indexForLoad]);
                            // The demand adds Inom times the converted NomSel to Ipeak times the
                            // converted PkSel. That sum is multiplied by the converted enable
                            // flags of the converter and the load before the converter is solved.
                            tempContr_.Io = ConvertBoolToInt(tempContr_.EnableStatus) * ConvertBoolToInt(load_.EnableStatus) * (ConvertBoolToInt(load_.NomSel) * load_.Inom + ConvertBoolToInt(load_.PkSel) * load_.Ipeak);
                            SolveConverter(tempContr_);
                            if (!elementController.Contains(tempContr_.ID)) elementController.Add(tempContr_.ID);
                            if (!elementController.Contains(load_.ID)) elementController.Add(load_.ID);

                            var findNetConnectionTemp = dCanvas.findNetConnectionByID(tempContr_.InputNetID);
                            // The upstream step runs only when CheckNetfromList accepts the
                            // converter's input net against resistor_stack, and the returned list
                            // replaces elementController.
                            if (CheckNetfromList(findNetConnectionTemp, resistor_stack)) { elementController = SolveUpStreamSingleControlNet(findNetConnectionTemp, tempContr_.ID, dCanvas, resistor_stack, elementController); }
                        }

                        else if (retrieveTheNetConnection.PartIDList[indexForLoad].Contains("LDO"))
                        {
                            tempLDO_ = dCanvas.findLDOByID(retrieveTheNetConnection.PartIDList[indexForLoad]);
                            tempLDO_.Iout = ConvertBoolToInt(tempLDO_.EnableStatus) * ConvertBoolToInt(load_.EnableStatus) * (ConvertBoolToInt(load_.NomSel) * load_.Inom + ConvertBoolToInt(load_.PkSel) * load_.Ipeak);
                            // The output label is written before SolveLDO, from Iout and the
                            // converted enable flag times Vo.
                            tempLDO_.Label_out.Content = ConvertBoolToInt(tempLDO_.EnableStatus) * tempLDO_.Vo + "V, " + tempLDO_.Iout + "A";

                            if (!elementController.Contains(tempLDO_.ID)) elementController.Add(tempLDO_.ID);
                            if (!elementController.Contains(load_.ID)) elementController.Add(load_.ID);
                            SolveLDO(tempLDO_);

                            // After solving, the LDO is checked for dropout and then against
                            // Vinmin. Either fault highlights it, stores the canvas and breaks out
                            // of the load loop; the faulty check after that loop then ends the tab
                            // loop.
                            if (tempLDO_.Vo > tempLDO_.Vin - tempLDO_.Vdropout && tempLDO_.EnableStatus)
                            {
                                MessageBox.Show("There is a DROPOUT fault for an LDO: Vin < (Vout +Vdropout)");
                                faulty = true; tempLDO_.LText.Background = Brushes.Red; dCanvasWrong = dCanvas;
                                break;
                            }
                            
                            if (tempLDO_.Vin < tempLDO_.Vinmin && faulty == false)
                            {
                                MessageBox.Show("There is a Vin < Vinmin fault for an LDO");
                                faulty = true; tempLDO_.LText.Background = Brushes.Red; dCanvasWrong = dCanvas;
                                break;
                            }
                            if (faulty == false) tempLDO_.LText.Background = Brushes.White;
                            var findNetConnectionTemp = dCanvas.findNetConnectionByID(tempLDO_.InputNetID);
                            if (CheckNetfromList(findNetConnectionTemp, resistor_stack)) { elementController = SolveUpStreamSingleControlNet(findNetConnectionTemp, tempLDO_.ID, dCanvas, resistor_stack, elementController); }

                        }

                        else if (retrieveTheNetConnection.PartIDList[indexForLoad].Contains("Resistor"))
                        {
                            resistor_ = dCanvas.findResistorByID(retrieveTheNetConnection.PartIDList[indexForLoad]);
                            resistor_.OutputCurrent = ConvertBoolToInt(resistor_.EnableStatus) * ConvertBoolToInt(load_.EnableStatus) * (ConvertBoolToInt(load_.NomSel) * load_.Inom + ConvertBoolToInt(load_.PkSel) * load_.Ipeak);
                            // Worked example with the converted enable flag at 1: Vin 5 V,
                            // resistance 0.1 Ω and current 2 A give Vo = 5 − 0.1 × 2 = 4.8 V, and
                            // the load's Vin becomes 4.8 V. The loss below is then 2² × 0.1 = 0.4
                            // W.
                            resistor_.Vo = ConvertBoolToInt(resistor_.EnableStatus) * (resistor_.Vin - resistor_.Resistance * resistor_.OutputCurrent);
                            load_.Vin = resistor_.Vo;
                            resistor_.PLoss = Math.Pow(resistor_.OutputCurrent, 2) * resistor_.Resistance;
                            double ql = ConvertBoolToInt(load_.EnableStatus) * (ConvertBoolToInt(load_.PkSel) * load_.Ipeak + ConvertBoolToInt(load_.NomSel) * load_.Inom);
                            load_.Label_in.Content = load_.Vin + "V, " + ql + "A";
                            resistor_.Label_in.Content = resistor_.Vin + "V, " + resistor_.OutputCurrent + "A";
                            resistor_.Label_out.Content = resistor_.Vo + "V, " + resistor_.OutputCurrent + "A";
                            resistor_.Label_Ploss.Content = "Loss=" + resistor_.PLoss + "W";


                            if (!elementController.Contains(resistor_.ID)) elementController.Add(resistor_.ID);
                            if (!elementController.Contains(load_.ID)) elementController.Add(load_.ID);

                            var findNetConnectionTemp = dCanvas.findNetConnectionByID(resistor_.InputNetID);

                            // Exceeding PLossMax only turns the resistor's text red. Unlike the
                            // converter faults, it does not stop the calculation.
                            if (resistor_.PLoss > resistor_.PLossMax)
                            {
                                resistor_.LText.Background = Brushes.Red;
                                
                            }
                            else
                            {
                                resistor_.LText.Background = Brushes.White;
                            }
                            if (CheckNetfromList(findNetConnectionTemp, resistor_stack)) { elementController = SolveUpStreamSingleControlNet(findNetConnectionTemp, resistor_.ID, dCanvas, resistor_stack, elementController); }

                        }
                        else if (retrieveTheNetConnection.PartIDList[indexForLoad].Contains("Power"))
                        {
                            // A load fed straight from a Power sets that source's Iout. Exceeding
                            // Iout_max colours the source red but is not a fault, and no upstream
                            // step follows because the Power is the root.
                            power_ = dCanvas.findPowerByID(retrieveTheNetConnection.PartIDList[indexForLoad]);
                            power_.Iout = ConvertBoolToInt(power_.EnableStatus) * ConvertBoolToInt(load_.EnableStatus) * (ConvertBoolToInt(load_.NomSel) * load_.Inom + ConvertBoolToInt(load_.PkSel) * load_.Ipeak);
                            if (power_.Iout > power_.Iout_max) { power_.PText.Background = Brushes.Red; }
                            else { power_.PText.Background = Brushes.White; }
                            power_.Label_out.Content = ConvertBoolToInt(power_.EnableStatus) * power_.Vout + "V, " + Math.Round(power_.Iout, 2) + "A";

                            if (!elementController.Contains(load_.ID)) elementController.Add(load_.ID);
                        }
                        else if (retrieveTheNetConnection.PartIDList[indexForLoad].Contains("Dual"))
                        {
                            dual_ = dCanvas.findDualByID(retrieveTheNetConnection.PartIDList[indexForLoad]);
                            var outputNetID1 = dCanvas.findNetConnectionByID(dual_.OutputNetID1);
                            var outputNetID2 = dCanvas.findNetConnectionByID(dual_.OutputNetID2);
                            // Four layouts of a Dual are handled in turn. Both outputs may be on
                            // this one net, or only one output wired, or both outputs on separate
                            // load nets still in load_stack. Or one output is on this load's net
                            // while the other is not waiting in load_stack.
                            if (dual_.OutputNetID1 == dual_.OutputNetID2 && dual_.OutputNetID2 == retrieveTheNetConnection.ID)
                            {
                                double ql = ConvertBoolToInt(load_.EnableStatus) * (ConvertBoolToInt(load_.NomSel) * load_.Inom + ConvertBoolToInt(load_.PkSel) * load_.Ipeak);

                                // With both outputs on the same net, the load is shared. With both
                                // enabled it splits evenly, so ql 2 A gives Io1 = Io2 = 1 A. With
                                // one enabled, that output carries all of it; with neither, both
                                // are zero.
                                if (dual_.EnableStatus1 == false && dual_.EnableStatus2 == false) { dual_.Io1 = 0; dual_.Io2 = 0; }
                                else if (dual_.EnableStatus1 == false && dual_.EnableStatus2 == true) { dual_.Io1 = 0; dual_.Io2 = ql; }
                                else if (dual_.EnableStatus1 == true && dual_.EnableStatus2 == false) { dual_.Io1 = ql; dual_.Io2 = 0; }
                                else if (dual_.EnableStatus1 == true && dual_.EnableStatus2 == true) { dual_.Io1 = ql / 2; dual_.Io2 = dual_.Io1; }
                                    
                                SolveDualControl(dual_);
                                if (!elementController.Contains(dual_.ID)) elementController.Add(dual_.ID);
                                if (!elementController.Contains(load_.ID)) elementController.Add(load_.ID);
                                var findNetConnectionTemp = dCanvas.findNetConnectionByID(dual_.InputNetID);
                                if (CheckNetfromList(findNetConnectionTemp, resistor_stack)) { elementController = SolveUpStreamSingleControlNet(findNetConnectionTemp, dual_.ID, dCanvas, resistor_stack, elementController); }
                            }
                            else if ((dual_.OutputNetID1 == null || dual_.OutputNetID2 == null) && dual_.OutputNetID1 != dual_.OutputNetID2)
                            {
                                // setFlag records which output is wired, so the unwired output
                                // gets no current.
                                bool setFlag1 = true, setFlag2 = true;
                                if (dual_.OutputNetID1 == null) setFlag1 = false;
                                if (dual_.OutputNetID2 == null) setFlag2 = false;

                                double ql = ConvertBoolToInt(load_.EnableStatus)* (ConvertBoolToInt(load_.NomSel) * load_.Inom + ConvertBoolToInt(load_.PkSel) * load_.Ipeak);
                                dual_.Io1 = ConvertBoolToInt(dual_.EnableStatus1) * ConvertBoolToInt(setFlag1) * ql;
                                dual_.Io2 = ConvertBoolToInt(dual_.EnableStatus2) * ConvertBoolToInt(setFlag2) * ql;
                            
                                SolveDualControl(dual_);
                                if (!elementController.Contains(dual_.ID)) elementController.Add(dual_.ID);
                                if (!elementController.Contains(load_.ID)) elementController.Add(load_.ID);
                                var findNetConnectionTemp = dCanvas.findNetConnectionByID(dual_.InputNetID);
                                if (CheckNetfromList(findNetConnectionTemp, resistor_stack)) { elementController = SolveUpStreamSingleControlNet(findNetConnectionTemp, dual_.ID, dCanvas, resistor_stack, elementController); }
                            }
                            else if (load_stack.Contains(outputNetID1) && load_stack.Contains(outputNetID2) && outputNetID1.ID != outputNetID2.ID)
                            {
                                double ql = ConvertBoolToInt(load_.EnableStatus) * (ConvertBoolToInt(load_.NomSel) * load_.Inom + ConvertBoolToInt(load_.PkSel) * load_.Ipeak);
                                // The output that feeds this load takes its current. The other
                                // output's current is read from the Load on its own net, found by
                                // the same index 0 or 1 check as above.
                                if (load_.NetID == dual_.OutputNetID1)
                                {
                                    dual_.Io1 = ConvertBoolToInt(dual_.EnableStatus1) * ql;
                                    var temp = dCanvas.findNetConnectionByID(dual_.OutputNetID2);
                                    Load load__ = new Load();
                                    if (temp.PartIDList[0].Contains("Load"))
                                    {
                                        load__ = dCanvas.findLoadByID(temp.PartIDList[0]);
                                        indexForLoad = 1;
                                    }
                                    else if (temp.PartIDList[1].Contains("Load"))
                                    {
                                        load__ = dCanvas.findLoadByID(temp.PartIDList[1]);
                                    }
                                    double ql2 = ConvertBoolToInt(load__.EnableStatus) * (ConvertBoolToInt(load__.NomSel) * load__.Inom + ConvertBoolToInt(load__.PkSel) * load__.Ipeak);
                                    dual_.Io2 = ConvertBoolToInt(dual_.EnableStatus2) * ql2;
                                }
                                else if (load_.NetID == dual_.OutputNetID2)
                                {
                                    dual_.Io2 = ConvertBoolToInt(dual_.EnableStatus2) * ql;
                                    var temp = dCanvas.findNetConnectionByID(dual_.OutputNetID1);
                                    Load load__ = new Load();
                                    if (temp.PartIDList[0].Contains("Load"))
                                    {
                                        load__ = dCanvas.findLoadByID(temp.PartIDList[0]);
                                        indexForLoad = 1;
                                    }
                                    else if (temp.PartIDList[1].Contains("Load"))
                                    {
                                        load__ = dCanvas.findLoadByID(temp.PartIDList[1]);
                                    }
                                    double ql2 = ConvertBoolToInt(load__.EnableStatus) * (ConvertBoolToInt(load__.NomSel) * load__.Inom + ConvertBoolToInt(load__.PkSel) * load__.Ipeak);
                                    dual_.Io1 = ConvertBoolToInt(dual_.EnableStatus1) * ql2;
                                }
                                
                                SolveDualControl(dual_);
                                if (!elementController.Contains(dual_.ID)) elementController.Add(dual_.ID);
                                if (!elementController.Contains(load_.ID)) elementController.Add(load_.ID);
                                var findNetConnectionTemp = dCanvas.findNetConnectionByID(dual_.InputNetID);
                                if (CheckNetfromList(findNetConnectionTemp, resistor_stack)) { elementController = SolveUpStreamSingleControlNet(findNetConnectionTemp, dual_.ID, dCanvas, resistor_stack, elementController); }

                            }
                            else if (dual_.OutputNetID1 == load_.NetID && !load_stack.Contains(outputNetID2))
                            {
                                // In this and the next case, only one output current is set and
                                // the load recorded. SolveDualControl is not called, and the Dual
                                // itself is not added to elementController.
                                double ql = ConvertBoolToInt(load_.EnableStatus) * (ConvertBoolToInt(load_.NomSel) * load_.Inom + ConvertBoolToInt(load_.PkSel) * load_.Ipeak);
                                dual_.Io1 = ConvertBoolToInt(dual_.EnableStatus1) * ql;
                                if (!elementController.Contains(load_.ID)) elementController.Add(load_.ID);
                            }
                            else if (dual_.OutputNetID2 == load_.NetID && !load_stack.Contains(outputNetID1))
                            {
                                // Here the load's enable flag is applied after the sum rather than
                                // inside ql, which gives the same product.
                                double ql = ConvertBoolToInt(load_.NomSel) * load_.Inom + ConvertBoolToInt(load_.PkSel) * load_.Ipeak;
                                dual_.Io2 = ConvertBoolToInt(dual_.EnableStatus2) * ConvertBoolToInt(load_.EnableStatus) * ql;
                                if (!elementController.Contains(load_.ID)) elementController.Add(load_.ID);
                            }
                            
                        }
                        else if (retrieveTheNetConnection.PartIDList[indexForLoad].Contains("Capacitor"))
                        {
                            capacitor_ = dCanvas.findCapacitorByID(retrieveTheNetConnection.PartIDList[indexForLoad]);
                            capacitor_.OutputCurrent = ConvertBoolToInt(capacitor_.EnableStatus) * ConvertBoolToInt(load_.EnableStatus) * (ConvertBoolToInt(load_.NomSel) * load_.Inom + ConvertBoolToInt(load_.PkSel) * load_.Ipeak);
                            // As in the downward pass, a capacitor passes its input voltage to its
                            // output, and the load behind it takes that voltage.
                            capacitor_.Vo = capacitor_.Vin;
                            load_.Vin = capacitor_.Vo;
                            double ql = ConvertBoolToInt(load_.EnableStatus) * (ConvertBoolToInt(load_.PkSel) * load_.Ipeak + ConvertBoolToInt(load_.NomSel) * load_.Inom);
                            if (load_.EnableStatus) { load_.Label_in.Content = load_.Vin + "V, " + ql + "A"; }
                            else load_.Label_in.Content = load_.Vin + "V, 0A";
                            capacitor_.Label_in.Content = Math.Round(capacitor_.Vin, 3) + "V, " + Math.Round(capacitor_.OutputCurrent, 3) + "A";
                            capacitor_.Label_out.Content = Math.Round(capacitor_.Vo, 3) + "V, " + Math.Round(capacitor_.OutputCurrent, 3) + "A";

                            if (!elementController.Contains(capacitor_.ID)) elementController.Add(capacitor_.ID);
                            if (!elementController.Contains(load_.ID)) elementController.Add(load_.ID);

                            var findNetConnectionTemp = dCanvas.findNetConnectionByID(capacitor_.InputNetID);
                            if (CheckNetfromList(findNetConnectionTemp, resistor_stack)) { elementController = SolveUpStreamSingleControlNet(findNetConnectionTemp, capacitor_.ID, dCanvas, resistor_stack, elementController); }

                        }
                        #endregion Upward Stack
                        
                        // Removal by reference ends the loop once every load net has been visited;
                        // a fault breaks out earlier.
                        load_stack.Remove(retrieveTheNetConnection);
                    }
                    if (faulty) break;
                    
                    // SolveNetList handles the remaining nets in the order independent,
                    // load-bearing, then two-part non-load nets on each pass. The loop ends once
                    // all three lists are empty or after 1000 passes, so nets that never get
                    // solved cannot keep it running.
                    int counter = 0;
                    while ((resistor_stack.Count > 0 || intermLoad_stack.Count > 0 || independentElements_stack.Count > 0) && counter<1000)
                    {
                        if(independentElements_stack.Count>0) SolveNetList(dCanvas, independentElements_stack, elementController);
                        if (intermLoad_stack.Count > 0)
                        {
                            SolveNetList(dCanvas, intermLoad_stack, elementController);
                        }
                        if (resistor_stack.Count > 0)
                        {
                            SolveNetList(dCanvas, resistor_stack, elementController);
                        }
                        counter++;
                    }
                    #endregion Solution Algorithm
                }
            }
            
            #region Change the Faulty position
            // This runs for every tab whether or not a fault occurred. Each output label is reset
            // to black, then turned red when its current exceeds the part's maximum, or for an LDO
            // also when it falls below Ioutmin.
            foreach (var T in designTabs.Items)
            {
                CloseableTabItem tabItem = (CloseableTabItem)T;
                DesignTabContainer tabContainer = tabItem.Content as DesignTabContainer;
                DesignCanvas dCanvas = tabContainer.Template.FindName("dCanvas", tabContainer) as DesignCanvas;


                foreach (UIElement elem in dCanvas.Children)
                {
                    if (elem is Power)
                    {
                        var power_ = elem as Power; power_.Label_out.Foreground = Brushes.Black;
                        if (power_.Iout > power_.Iout_max) { power_.Label_out.Foreground = Brushes.Red; }
                    }
                    if (elem is Single)
                    {
                        var single_ = elem as Single; single_.Label_out.Foreground = Brushes.Black;
                        if (single_.Io > single_.Iomax) { single_.Label_out.Foreground = Brushes.Red; }
                    }
                    if (elem is LDO)
                    {
                        var ldo_ = elem as LDO; ldo_.Label_out.Foreground = Brushes.Black;
                        if (ldo_.Iout > ldo_.Ioutmax || ldo_.Iout < ldo_.Ioutmin) { ldo_.Label_out.Foreground = Brushes.Red; }
                    }
                    if (elem is Dual)
                    {
                        var dual_ = elem as Dual; dual_.Label_out1.Foreground = Brushes.Black; dual_.Label_out2.Foreground = Brushes.Black;
                        if (dual_.Io1 > dual_.Io1max) { dual_.Label_out1.Foreground = Brushes.Red; }
                        if (dual_.Io2 > dual_.Io2max) { dual_.Label_out2.Foreground = Brushes.Red; }
                    }
                }
            }
            #endregion


            #region Sum of Power
            // On success, each tab gets a summary. Source power sums Vout × Iout, load power sums
            // Vin times the selected current, and area sums SolutionX × SolutionY of the enabled
            // converters.
            if (!faulty)
            {
                foreach (var T in designTabs.Items)
                {
                    CloseableTabItem tabItem = (CloseableTabItem)T;
                    DesignTabContainer tabContainer = tabItem.Content as DesignTabContainer;
                    DesignCanvas dCanvas = tabContainer.Template.FindName("dCanvas", tabContainer) as DesignCanvas;
                    double sum_of_power = 0; double sum_of_load = 0; double sum_of_area = 0;

                    foreach (UIElement elem in dCanvas.Children)
                    {
                        FrameworkElement element = (FrameworkElement)elem;
                        if (element.Name.Contains("Power"))
                        {
                            Power p = (dynamic)element as Power;
                            sum_of_power += p.Vout * p.Iout;
                        }
                        else if (element.Name.Contains("Load"))
                        {
                            Load p = (dynamic)element as Load;
                            // A Load with no ChildrenID entries gets Vin 0 and its label
                            // rewritten, so it adds nothing to sum_of_load.
                            if (p.ChildrenID.Count == 0)
                            {
                                p.Vin = 0;
                                if (!p.EnableStatus) p.Label_in.Content = p.Vin + "V, 0A";
                                else { if (p.PkSel) p.Label_in.Content = p.Vin + "V, " + p.Ipeak + "A"; else p.Label_in.Content = p.Vin + "V, " + p.Inom + "A"; }
                            }
                            sum_of_load += ConvertBoolToInt(p.EnableStatus)* p.Vin * (ConvertBoolToInt(p.PkSel) * p.Ipeak + ConvertBoolToInt(p.NomSel) * p.Inom);
                        }
                        else if (element.Name.Contains("Single"))
                        {
                            Single p = (dynamic)element as Single;
                            if (p.EnableStatus)
                            {
                                // With lengthMetric "mm", each area is multiplied by 645.16, so 2
                                // × 3 becomes 3870.96; any other setting adds the plain product.
                                if (lengthMetric == "mm") sum_of_area += p.SolutionX * p.SolutionY * Convert.ToDouble("645.16", CultureInfo.InvariantCulture); else sum_of_area += p.SolutionX * p.SolutionY;
                            }

                        }
                        else if (element.Name.Contains("LDO"))
                        {
                            LDO p = (dynamic)element as LDO;
                            if (p.EnableStatus)
                            {
                                if (lengthMetric == "mm") sum_of_area += p.SolutionX * p.SolutionY * Convert.ToDouble("645.16", CultureInfo.InvariantCulture); else sum_of_area += p.SolutionX * p.SolutionY;
                            }
                        }
                        else if (element.Name.Contains("Dual"))
                        {
                            Dual p = (dynamic)element as Dual;
                            // A Dual's area counts when either of its outputs is enabled.
                            if (p.EnableStatus1 || p.EnableStatus2)
                            {
                                if (lengthMetric == "mm") sum_of_area += p.SolutionX * p.SolutionY * Convert.ToDouble("645.16", CultureInfo.InvariantCulture); else sum_of_area += p.SolutionX * p.SolutionY;
                            }
                        }
                    }
                    // If no load power was found, the summary shows zero source and load power but
                    // still reports the collected area.
                    if (sum_of_load != 0) DisplaySummary(sum_of_power, sum_of_load, sum_of_area, dCanvas);
                    else DisplaySummary(0, 0, sum_of_area, dCanvas);

                }
            }
            else if(faulty)
            {
                // On a fault, the first SummaryReport on each canvas is removed. The break is
                // needed because Children is changed during its enumeration, and continuing the
                // foreach would throw.
                foreach (var T in designTabs.Items)
                {
                    CloseableTabItem tabItem = (CloseableTabItem)T;
                    DesignTabContainer tabContainer = tabItem.Content as DesignTabContainer;
                    DesignCanvas dCanvas = tabContainer.Template.FindName("dCanvas", tabContainer) as DesignCanvas;
                    foreach (UIElement elem in dCanvas.Children)
                    {
                        FrameworkElement element = (FrameworkElement)elem;
                        if (element.Name.Contains("SummaryReport")) 
                        { 
                            SummaryReport sr_ = (dynamic)element as SummaryReport; 
                            dCanvas.Children.Remove(sr_); 
                            break; 
                        }
                    }

                    // The tab whose canvas was stored in dCanvasWrong is selected, so the
                    // red-marked part is on screen.
                    if (dCanvas == dCanvasWrong)
                    {
                        tabItem.IsSelected = true;
                    }
                }
            }
            #endregion

            // The wait cursor set at the start is cleared on every path that reaches this point.
            // The elapsed time is written to the trace only in debug mode.
            stopWatch.Stop(); Mouse.OverrideCursor = null;
            if (debugMode)
            {
                Trace.WriteLine("Calculation completed in " + stopWatch.Elapsed.TotalSeconds + " seconds.");
            }
        }
    }
}
