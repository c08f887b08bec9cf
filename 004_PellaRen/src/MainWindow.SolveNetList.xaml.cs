/*
 * Works out the currents and voltages for a list of nets on the design canvas. Each net that has
 * enough information is solved, and solved nets are removed from the caller's list. For each net,
 * the member parts are split into drivers, whose output feeds the net, and the remaining parts on
 * it. IDreadyParts is shared with the caller, grows here, and records which parts already hold
 * valid values. A net whose first driver is a resistor first has the resistor current solved as a
 * quadratic, and the resistor's output voltage is pushed to its consumers. Once every non-driver
 * part is ready, their currents are summed, split evenly among the drivers, and each driver is
 * re-solved through SolveConverter, SolveLDO or SolveDualControl.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace PellaRen
{
    /// <summary>
    /// the graphic interface
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// solution method nr2
        /// </summary>
        private void SolveNetList(DesignCanvas designCanvas, List<NetConnection> ComplexNet_List,List<string>IDreadyParts)
        {
            // Solved nets are collected here and removed only after the outer loop. Removing from
            // ComplexNet_List while it is indexed by x would shift later nets down and skip one.
            List<NetConnection> NetConRemove = new List<NetConnection>();
            // One pass per net. A net whose non-driver parts are not all ready is not added to
            // NetConRemove, so it stays in the caller's list unchanged.
            for (int x = 0; x < ComplexNet_List.Count; x++)
            {
                NetConnection ConcurrentNetConnection = ComplexNet_List[x];
                // Starts as a copy of every part on the net. Drivers are removed from it below,
                // leaving the parts that draw from the net, plus any part that sits on the net
                // without counting as a driver.
                List<string> PartIDCheck = new List<string>();
            for (int b = 0; b < ConcurrentNetConnection.PartIDList.Count; b++)
                {
                    PartIDCheck.Add( ConcurrentNetConnection.PartIDList[b]);
                }                
                // Gathers this net's drivers in PartIDList order. Its first entry decides whether
                // the resistor branch runs, and its count is the base of the divisor for the even
                // current split.
                List<string> List2 = new List<string>();
                // Filled only inside the resistor branch, with parts reached through the output
                // net of a capacitor on this net.
                List<string> ConverterList = new List<string>();
                // Corrects the split divisor for dual parts whose two outputs are both on this
                // net. It goes up by 1 when both outputs are enabled, so the part takes two
                // shares, and down by 1 when both are disabled, so it takes none.
                int DualBonus = 0;
                int NumEnabled = 0;
                // The part type is read from a substring of the ID, tested in the order Single,
                // LDO, Resistor, Power, Dual, Capacitor, and the first match picks the branch.
                // Each find call looks the part up again by ID.
                for (int t = 0; t < ConcurrentNetConnection.PartIDList.Count; t++)
                {
                    if (ConcurrentNetConnection.PartIDList[t].Contains("Single"))
                    {
                        // A Single is a driver only when its output is this net and its input is
                        // connected. A Single with no input net is never a driver and is marked
                        // ready instead.
                        if (designCanvas.findSingleByID(ConcurrentNetConnection.PartIDList[t]).OutputNetID == ConcurrentNetConnection.ID && designCanvas.findSingleByID(ConcurrentNetConnection.PartIDList[t]).InputNetID != null)
                        {
                            List2.Add(ConcurrentNetConnection.PartIDList[t]);
                            PartIDCheck.Remove(ConcurrentNetConnection.PartIDList[t]);
                            if (designCanvas.findSingleByID(ConcurrentNetConnection.PartIDList[t]).EnableStatus)
                                NumEnabled++;
                        }
                        // A part with no input net, or no output net below, is marked ready with
                        // the values it already holds. The Contains guard keeps IDreadyParts free
                        // of duplicates from these branches.
                        if (designCanvas.findSingleByID(ConcurrentNetConnection.PartIDList[t]).InputNetID == null)
                        {
                            if (!IDreadyParts.Contains(ConcurrentNetConnection.PartIDList[t]))
                            {
                                IDreadyParts.Add(ConcurrentNetConnection.PartIDList[t]);
                            }
                        }
                        if (designCanvas.findSingleByID(ConcurrentNetConnection.PartIDList[t]).OutputNetID == null)
                        {
                            if (!IDreadyParts.Contains(ConcurrentNetConnection.PartIDList[t]))
                            {
                                IDreadyParts.Add(ConcurrentNetConnection.PartIDList[t]);
                            }
                        }
                    }
                    else if (ConcurrentNetConnection.PartIDList[t].Contains("LDO"))
                    {
                        // LDOs use the same driver and readiness rules as Singles, including the
                        // requirement of a connected input net.
                        if (designCanvas.findLDOByID(ConcurrentNetConnection.PartIDList[t]).OutputNetID == ConcurrentNetConnection.ID && designCanvas.findLDOByID(ConcurrentNetConnection.PartIDList[t]).InputNetID != null)
                        {
                            List2.Add(ConcurrentNetConnection.PartIDList[t]);
                            PartIDCheck.Remove(ConcurrentNetConnection.PartIDList[t]);
                            if (designCanvas.findLDOByID(ConcurrentNetConnection.PartIDList[t]).EnableStatus)
                                NumEnabled++;
                        }
                        if (designCanvas.findLDOByID(ConcurrentNetConnection.PartIDList[t]).InputNetID == null)
                        {
                            if (!IDreadyParts.Contains(ConcurrentNetConnection.PartIDList[t]))
                            {
                                IDreadyParts.Add(ConcurrentNetConnection.PartIDList[t]);
                            }
                        }
                        if (designCanvas.findLDOByID(ConcurrentNetConnection.PartIDList[t]).OutputNetID == null)
                        {
                            if (!IDreadyParts.Contains(ConcurrentNetConnection.PartIDList[t]))
                            {
                                IDreadyParts.Add(ConcurrentNetConnection.PartIDList[t]);
                            }
                        }
                    }
                    else if (ConcurrentNetConnection.PartIDList[t].Contains("Resistor"))
                    {
                        // A resistor drives the net whenever its output is this net. Unlike Single
                        // and LDO, its input net is not checked, and it is never marked ready for
                        // a missing input.
                        if (designCanvas.findResistorByID(ConcurrentNetConnection.PartIDList[t]).OutputNetID == ConcurrentNetConnection.ID)
                        {
                            List2.Add(ConcurrentNetConnection.PartIDList[t]);
                            PartIDCheck.Remove(ConcurrentNetConnection.PartIDList[t]);
                            if (designCanvas.findResistorByID(ConcurrentNetConnection.PartIDList[t]).EnableStatus)
                                NumEnabled++;
                        }
                        if (designCanvas.findResistorByID(ConcurrentNetConnection.PartIDList[t]).OutputNetID == null)
                        {
                            if (!IDreadyParts.Contains(ConcurrentNetConnection.PartIDList[t]))
                            {
                                IDreadyParts.Add(ConcurrentNetConnection.PartIDList[t]);
                            }
                        }

                    }
                    else if (ConcurrentNetConnection.PartIDList[t].Contains("Power"))
                    {
                        // A power part whose NetID is this net becomes a driver. This branch never
                        // marks it ready.
                        if (designCanvas.findPowerByID(ConcurrentNetConnection.PartIDList[t]).NetID == ConcurrentNetConnection.ID)
                        {
                            List2.Add(ConcurrentNetConnection.PartIDList[t]);
                            PartIDCheck.Remove(ConcurrentNetConnection.PartIDList[t]);
                            if (designCanvas.findPowerByID(ConcurrentNetConnection.PartIDList[t]).EnableStatus)
                                NumEnabled++;
                        }
                    }
                    else if (ConcurrentNetConnection.PartIDList[t].Contains("Dual"))
                    {
                        // A dual drives the net if either output is on it. The Contains guard
                        // gives it only one List2 entry even when both outputs match.
                        if (designCanvas.findDualByID(ConcurrentNetConnection.PartIDList[t]).OutputNetID1 == ConcurrentNetConnection.ID ||
                            designCanvas.findDualByID(ConcurrentNetConnection.PartIDList[t]).OutputNetID2 == ConcurrentNetConnection.ID)
                        {
                            if (!List2.Contains(ConcurrentNetConnection.PartIDList[t]))
                                List2.Add(ConcurrentNetConnection.PartIDList[t]);
                            PartIDCheck.Remove(ConcurrentNetConnection.PartIDList[t]);
                            // Example: both outputs here and both enabled gives DualBonus 1, so
                            // with one other driver the divisor becomes 2 + 1 = 3. One enabled and
                            // one disabled output leaves DualBonus unchanged.
                            if (designCanvas.findDualByID(ConcurrentNetConnection.PartIDList[t]).OutputNetID1 == designCanvas.findDualByID(ConcurrentNetConnection.PartIDList[t]).OutputNetID2)
                            {
                                if (designCanvas.findDualByID(ConcurrentNetConnection.PartIDList[t]).EnableStatus1 &&
                                    designCanvas.findDualByID(ConcurrentNetConnection.PartIDList[t]).EnableStatus2)
                                    DualBonus++;
                                else
                                    if (!designCanvas.findDualByID(ConcurrentNetConnection.PartIDList[t]).EnableStatus1 &&
                                    !designCanvas.findDualByID(ConcurrentNetConnection.PartIDList[t]).EnableStatus2)
                                    DualBonus--;
                            }

                        }
                        // A dual is marked ready here only when both of its outputs are
                        // unconnected.
                        if (designCanvas.findDualByID(ConcurrentNetConnection.PartIDList[t]).OutputNetID1 == null && designCanvas.findDualByID(ConcurrentNetConnection.PartIDList[t]).OutputNetID2 == null)
                        {
                            if (!IDreadyParts.Contains(ConcurrentNetConnection.PartIDList[t]))
                            {
                                IDreadyParts.Add(ConcurrentNetConnection.PartIDList[t]);
                            }
                        }

                    }
                    else if (ConcurrentNetConnection.PartIDList[t].Contains("Capacitor"))
                    {
                        // Capacitors count as drivers by output net alone, like resistors. Their
                        // enable status is not counted.
                        if (designCanvas.findCapacitorByID(ConcurrentNetConnection.PartIDList[t]).OutputNetID == ConcurrentNetConnection.ID)
                        {
                            List2.Add(ConcurrentNetConnection.PartIDList[t]);
                            PartIDCheck.Remove(ConcurrentNetConnection.PartIDList[t]);
                        }
                        if (designCanvas.findCapacitorByID(ConcurrentNetConnection.PartIDList[t]).OutputNetID == null)
                        {
                            if (!IDreadyParts.Contains(ConcurrentNetConnection.PartIDList[t]))
                            {
                                IDreadyParts.Add(ConcurrentNetConnection.PartIDList[t]);
                            }
                        }
                    }
                    // Checked by its own if rather than in the chain above. A load not yet ready
                    // has its label written from its current Vin: 0A when disabled, otherwise the
                    // peak or nominal current chosen by PkSel. It is then marked ready at once.
                    if (ConcurrentNetConnection.PartIDList[t].Contains("Load"))
                    {
                        if (!IDreadyParts.Contains(ConcurrentNetConnection.PartIDList[t]))
                        {
                            Load LoadV = designCanvas.findLoadByID(ConcurrentNetConnection.PartIDList[t]);
                            if (LoadV.EnableStatus == false)
                            {
                                LoadV.Label_in.Content = Math.Round(LoadV.Vin, 3) + "V, " + "0A";
                            }
                            else
                            {
                                if (LoadV.PkSel)
                                    LoadV.Label_in.Content = Math.Round(LoadV.Vin, 3) + "V, " + LoadV.Ipeak + "A";
                                else
                                    LoadV.Label_in.Content = Math.Round(LoadV.Vin, 3) + "V, " + LoadV.Inom + "A";
                            }
                            IDreadyParts.Add(ConcurrentNetConnection.PartIDList[t]);
                        }
                    }               
                }
                // A net with no driving part skips this branch. Only a net whose
                // first driver is a Resistor takes this branch. The resistor current must be
                // solved before the even split below can run.
                if (List2.Count > 0 && List2[0].Contains("Resistor"))
                {
                    // The local Vin starts at the resistor's input voltage. The loop below raises
                    // it and builds POutTotal, the power drawn through the resistor, from the
                    // parts on the net.
                    double ohms = 0;
                    double Vin = 0;
                    double POutTotal = 0;
                    bool PartsReady = true;
                    Resistor A = designCanvas.findResistorByID(List2[0]);
                    ohms = A.Resistance;
                    Vin = A.Vin;
                    for (int m = 0; m < PartIDCheck.Count; m++)//Loop to do the necessary p' output calculations
                    {
                        // If any part is not ready, PartsReady becomes false and the loop stops.
                        // The quadratic is then skipped without a message, and the net keeps
                        // waiting with its values unchanged.
                        if (IDreadyParts.Contains(PartIDCheck[m]))
                        {
                            if (PartIDCheck[m].Contains("Single"))
                            {
                                Single SingleNow = designCanvas.findSingleByID(PartIDCheck[m]);
                                // Converter input power is output power times 100 over efficiency,
                                // so efficiency is in percent. The bool-to-int terms choose EffNom
                                // when UseNomEff is set and Effpk otherwise, and zero the term
                                // when disabled. Example: Vo 5, Io 2, EffNom 80 gives 5·2·100/80 =
                                // 12.5 W.
                                POutTotal += Convert.ToInt32(SingleNow.EnableStatus) * ((SingleNow.Vo * SingleNow.Io * 100) * Convert.ToInt32(SingleNow.EnableStatus) / (Convert.ToInt32(SingleNow.UseNomEff) * SingleNow.EffNom + Convert.ToInt32(!SingleNow.UseNomEff) * SingleNow.Effpk));
                            }
                            else if (PartIDCheck[m].Contains("Dual"))
                            {
                                Dual DualNow = designCanvas.findDualByID(PartIDCheck[m]);
                                // Each dual output adds its own input power. Its efficiency comes
                                // from the two separate flags UseNomEff and UsePkEff, whose
                                // selected terms are summed.
                                POutTotal += Convert.ToInt32(DualNow.EnableStatus1) * ((DualNow.Vo1 * DualNow.Io1 * 100) * Convert.ToInt32(DualNow.EnableStatus1) / (Convert.ToInt32(DualNow.UseNomEff1) * DualNow.EffNom1 + Convert.ToInt32(DualNow.UsePkEff1) * DualNow.EffPk1));
                                POutTotal += Convert.ToInt32(DualNow.EnableStatus2) * ((DualNow.Vo2 * DualNow.Io2 * 100) * Convert.ToInt32(DualNow.EnableStatus2) / (Convert.ToInt32(DualNow.UseNomEff2) * DualNow.EffNom2 + Convert.ToInt32(DualNow.UsePkEff2) * DualNow.EffPk2));
                            }
                            else if (PartIDCheck[m].Contains("LDO"))
                            {
                                LDO LDONow = designCanvas.findLDOByID(PartIDCheck[m]);
                                Vin += Convert.ToInt32(LDONow.EnableStatus) * (A.Resistance * LDONow.Iout*Convert.ToInt32(LDONow.EnableStatus));
                                POutTotal += Convert.ToInt32(LDONow.EnableStatus) * (A.Vin * LDONow.Iout * Convert.ToInt32(LDONow.EnableStatus));
                            }
                            else if (PartIDCheck[m].Contains("Load"))
                            {
                                Load LoadNow = designCanvas.findLoadByID(PartIDCheck[m]);
                                // Loads add the same two terms, with the current picked by NomSel
                                // and PkSel. If both flags are set the two currents add, and if
                                // neither is set the load adds nothing.
                                Vin += Convert.ToInt32(LoadNow.EnableStatus)*(A.Resistance * Convert.ToInt32(LoadNow.EnableStatus) * (Convert.ToInt32(LoadNow.NomSel) * LoadNow.Inom + Convert.ToInt32(LoadNow.PkSel) * LoadNow.Ipeak));
                                POutTotal += Convert.ToInt32(LoadNow.EnableStatus) * (A.Vin * Convert.ToInt32(LoadNow.EnableStatus) * (Convert.ToInt32(LoadNow.NomSel) * LoadNow.Inom + Convert.ToInt32(LoadNow.PkSel) * LoadNow.Ipeak));
                            }
                            else if (PartIDCheck[m].Contains("Capacitor"))
                            {
                                Capacitor CaNow = designCanvas.findCapacitorByID(PartIDCheck[m]);
                                // The code looks through a capacitor on this net. Parts on its
                                // output net, other than the capacitor and parts already on this
                                // net, go into ConverterList and their demand is counted as if
                                // drawn straight from the resistor.
                                NetConnection capOutputNet = designCanvas.findNetConnectionByID(CaNow.OutputNetID);
                                for (int x1 = 0; x1 < capOutputNet.PartIDList.Count; x1++)
                                {
                                    // Contains tests the ID as a substring, so any ID containing
                                    // the capacitor's ID is skipped as well.
                                    if (!capOutputNet.PartIDList[x1].Contains(CaNow.ID))
                                    {
                                        if (!PartIDCheck.Contains(capOutputNet.PartIDList[x1]))
                                            ConverterList.Add(capOutputNet.PartIDList[x1]);
                                    }
                                }
                                // The gathered parts are not checked against IDreadyParts, so
                                // their stored values are used as they stand. A Single here uses
                                // Effpk whenever UseNomEff is false.
                                for (int m1 = 0; m1 < ConverterList.Count; m1++)
                                {
                                    if (ConverterList[m1].Contains("Load"))
                                    {
                                        Load LoadNow = designCanvas.findLoadByID(ConverterList[m1]);
                                        Vin += A.Resistance * Convert.ToInt32(LoadNow.EnableStatus) * (Convert.ToInt32(LoadNow.NomSel) * LoadNow.Inom + Convert.ToInt32(LoadNow.PkSel) * LoadNow.Ipeak);
                                        POutTotal += A.Vin * Convert.ToInt32(LoadNow.EnableStatus) * (Convert.ToInt32(LoadNow.NomSel) * LoadNow.Inom + Convert.ToInt32(LoadNow.PkSel) * LoadNow.Ipeak);
                                    }
                                    if (ConverterList[m1].Contains("Single"))
                                    {
                                        Single S1 = designCanvas.findSingleByID(ConverterList[m1]);
                                        POutTotal += S1.Vo * S1.Io * 100 * Convert.ToInt32(S1.EnableStatus) / (Convert.ToInt32(S1.UseNomEff) * S1.EffNom + Convert.ToInt32(!S1.UseNomEff) * S1.Effpk);
                                    }
                                    if (ConverterList[m1].Contains("LDO"))
                                    {
                                        LDO LDO1 = designCanvas.findLDOByID(ConverterList[m1]);
                                        Vin += A.Resistance * LDO1.Iout * Convert.ToInt32(LDO1.EnableStatus);
                                        POutTotal += A.Vin * LDO1.Iout * Convert.ToInt32(LDO1.EnableStatus);
                                    }
                                    if (ConverterList[m1].Contains("Dual"))
                                    {
                                        Dual Dual1 = designCanvas.findDualByID(ConverterList[m1]);
                                        POutTotal += Dual1.Vo1 * Dual1.Io1 * 100 * Convert.ToInt32(Dual1.EnableStatus1) / (Convert.ToInt32(Dual1.UseNomEff1) * Dual1.EffNom1 + Convert.ToInt32(Dual1.UsePkEff1) * Dual1.EffPk1);
                                        POutTotal += Dual1.Vo2 * Dual1.Io2 * 100 * Convert.ToInt32(Dual1.EnableStatus2) / (Convert.ToInt32(Dual1.UseNomEff2) * Dual1.EffNom2 + Convert.ToInt32(Dual1.UsePkEff2) * Dual1.EffPk2);
                                    }
                                }
                            }
                        }
                        else
                        {
                            PartsReady = false;
                            break;
                        }
                    }

                    // The arguments (ohms, −Vin, POutTotal) are the coefficients of R·I² − Vin·I +
                    // P = 0. This comes from requiring that the power left after the resistor
                    // drop, (Vin − I·R)·I, meets the demand. The && skips the check while parts
                    // are not ready.
                    if (PartsReady && CheckForRealSolution(ohms, -1 * Vin, POutTotal) == true)//Solving for the resistor!
                    {
                        // Clears a red background set on an earlier pass when no real solution was
                        // found.
                        if (A.LText.Background == Brushes.Red)
                            A.LText.Background = Brushes.White;
                        double sol1 = Sol1_QuadraticEquation(ohms, -1 * Vin, POutTotal);
                        double sol2 = Sol2_QuadraticEquation(ohms, -1 * Vin, POutTotal);
                        // The smaller non-negative root is kept. Example: R 1, Vin 10, P 16 gives
                        // roots 2 and 8, so OutputCurrent is 2. Vo is then 10 − 2·1 = 8, and 8 V ·
                        // 2 A meets the 16 W demand.
                        if (sol1 >= 0 && sol2 >= 0)
                        {
                            if (sol1 < sol2)
                                A.OutputCurrent = sol1;
                            else
                                A.OutputCurrent = sol2;
                        }
                        else if (sol1 >= 0 && sol2 < 0)
                        {
                            A.OutputCurrent = sol1;
                        }
                        else if (sol1 < 0 && sol2 >= 0)
                        {
                            A.OutputCurrent = sol2;
                        }
                        else if(sol1 <0 && sol2 < 0)
                        {
                            // With both roots negative, OutputCurrent is not assigned. The lines
                            // below still run using the value the resistor held before.
                            A.LText.Background = Brushes.Red;
                            MessageBox.Show("The resistor and other parts connecting to it do not have the values to provide the system with a Positive current. Please change them to avoid negative roots.");
                        }

                        // Vo is taken from A.Vin, not from the local Vin raised in the loop. A
                        // disabled resistor gets Vo 0. In the example above, the loss is (10 −
                        // 8)·2 = 4 W.
                        A.Vo = Convert.ToInt32(A.EnableStatus) * (A.Vin - A.OutputCurrent * A.Resistance);
                        A.Label_out.Content = Math.Round(A.Vo,3) + "V, " + Math.Round(A.OutputCurrent, 3) + "A";
                        A.Label_in.Content = Math.Round(A.Vin, 3) + "V, " + Math.Round(A.OutputCurrent, 3) + "A";
                        A.PLoss =(A.Vin - A.Vo)*A.OutputCurrent;
                        // Losses of 1000 W or more are shown in kW with one decimal, so 1500 W
                        // reads Loss=1.5kW.
                        if (A.PLoss >= 1000)
                            A.Label_Ploss.Content = "Loss=" + Math.Round(A.PLoss / 1000,1) + "kW";
                        else A.Label_Ploss.Content = "Loss=" + Math.Round(A.PLoss, 1) + "W";
                        // A loss of exactly zero is shown in red, the same as a loss above
                        // PLossMax.
                        if (A.PLoss == 0 || A.PLoss > A.PLossMax)
                            A.Label_Ploss.Foreground = Brushes.Red;
                        else
                            A.Label_Ploss.Foreground = Brushes.Black;

                        
                        if (!IDreadyParts.Contains(A.ID))
                            IDreadyParts.Add(A.ID);
                        // With the resistor now ready, its Vo is pushed into every non-driver part
                        // on the net. Converters are re-solved, and each part is marked ready
                        // whatever its result.
                        for (int m = 0; m < PartIDCheck.Count; m++)//Update the outputs backwards
                        {
                            if (PartIDCheck[m].Contains("Single"))
                            {
                                Single SingleNow = designCanvas.findSingleByID(PartIDCheck[m]);
                                SingleNow.Vin = A.Vo;
                                // Iin is input power over the new Vin, set before SolveConverter
                                // runs. With Vo 5, Io 2, EffNom 80 and Vin 8, Iin = 1000/640 ≈
                                // 1.56 A.
                                SingleNow.Iin = SingleNow.Vo * SingleNow.Io * 100 / (SingleNow.Vin * (Convert.ToInt32(SingleNow.UseNomEff) * SingleNow.EffNom + Convert.ToInt32(!SingleNow.UseNomEff) * SingleNow.Effpk));
                                SolveConverter(SingleNow);
                                // A converter whose new input is below Vinmin gets a message and a
                                // red background. One at or above Vinmin is reset to white.
                                if (SingleNow.Vin < SingleNow.Vinmin)
                                {
                                    MessageBox.Show("There is a Vin fault for a Converter: Vin < Vinmin");
                                    SingleNow.LText.Background = Brushes.Red;
                                }
                                else if (SingleNow.Vin >= SingleNow.Vinmin)
                                {
                                    SingleNow.LText.Background = Brushes.White;
                                }
                                if (!IDreadyParts.Contains(SingleNow.ID))
                                    IDreadyParts.Add(SingleNow.ID);
                            }
                            else if (PartIDCheck[m].Contains("LDO"))
                            {
                                LDO LDONow = designCanvas.findLDOByID(PartIDCheck[m]);
                                // LDO and dual inputs only receive the new voltage. Their currents
                                // are left to SolveLDO and SolveDualControl.
                                LDONow.Vin = A.Vo;
                                SolveLDO(LDONow);
                                if (LDONow.Vin < LDONow.Vinmin)
                                {
                                    MessageBox.Show("There is a Vin fault for a LDO: Vin < Vinmin");
                                    LDONow.LText.Background = Brushes.Red;
                                }
                                else
                                {
                                    LDONow.LText.Background = Brushes.White;
                                }
                                if (!IDreadyParts.Contains(LDONow.ID))
                                    IDreadyParts.Add(LDONow.ID);
                            }
                            else if (PartIDCheck[m].Contains("Dual"))
                            {
                                Dual DualNow = designCanvas.findDualByID(PartIDCheck[m]);
                                DualNow.Vin = A.Vo;
                                SolveDualControl(DualNow);
                                if (DualNow.Vin < DualNow.Vinmin)
                                {
                                    MessageBox.Show("There is a Vin fault for a DualControl: Vin < Vinmin");
                                    DualNow.LText.Background = Brushes.Red;
                                }
                                else
                                {
                                    DualNow.LText.Background = Brushes.White;
                                }
                                if (!IDreadyParts.Contains(DualNow.ID))
                                    IDreadyParts.Add(DualNow.ID);
                            }
                            else if (PartIDCheck[m].Contains("Load"))
                            {
                                Load LoadNow = designCanvas.findLoadByID(PartIDCheck[m]);
                                // Only the label changes: it shows the enable-scaled peak or
                                // nominal current at the new voltage.
                                LoadNow.Vin = A.Vo;
                                if (LoadNow.PkSel)
                                {
                                    double I = Convert.ToInt32(LoadNow.EnableStatus) * LoadNow.Ipeak;
                                    LoadNow.Label_in.Content = Math.Round(LoadNow.Vin, 3) + "V, " + I + "A";
                                }
                                else
                                {
                                    double I = Convert.ToInt32(LoadNow.EnableStatus) * LoadNow.Inom;
                                    LoadNow.Label_in.Content = Math.Round(LoadNow.Vin, 3) + "V, " + I + "A";
                                }
                                
                                if (!IDreadyParts.Contains(LoadNow.ID))
                                    IDreadyParts.Add(LoadNow.ID);
                            }

                            else if (PartIDCheck[m].Contains("Capacitor"))
                            {
                                Capacitor CapNow = designCanvas.findCapacitorByID(PartIDCheck[m]);
                                // The capacitor passes voltage through unchanged. Its shown
                                // current is the stored OutputCurrent, zeroed when disabled.
                                CapNow.Vin = A.Vo;
                                CapNow.Vo = CapNow.Vin;
                                double I = Convert.ToInt32(CapNow.EnableStatus) * CapNow.OutputCurrent;
                                CapNow.Label_in.Content = Math.Round(CapNow.Vin , 3) + "V, " + Math.Round(I, 3) + "A";
                                CapNow.Label_out.Content = Math.Round(CapNow.Vo, 3) + "V, " + Math.Round(I, 3) + "A";
                                if (!IDreadyParts.Contains(CapNow.ID))
                                    IDreadyParts.Add(CapNow.ID);
                            }
                            else if (PartIDCheck[m].Contains("Power"))
                            {
                                Power Po = designCanvas.findPowerByID(PartIDCheck[m]);
                                // A power part left among the consumers takes the resistor's full
                                // current as its Iout.
                                Po.Iout = A.OutputCurrent;
                                double I = Convert.ToInt32(Po.EnableStatus) * Po.Iout;
                                Po.Label_out.Content = Math.Round(Po.Vout, 3) + "V, " + Math.Round(I, 3) + "A";
                                if (!IDreadyParts.Contains(Po.ID))
                                    IDreadyParts.Add(Po.ID);
                            }
                        }
                        // Parts found through capacitors get the same voltage. They are marked
                        // ready even though they were not in PartIDCheck.
                        for (int n = 0; n < ConverterList.Count; n++)
                        {
                            if (ConverterList[n].Contains("Single"))
                            {
                                Single SingleNow = designCanvas.findSingleByID(ConverterList[n]);
                                SingleNow.Vin = A.Vo;
                                // Unlike the Single update above, Iin here is set to the
                                // resistor's whole current rather than computed from the
                                // converter's own output power.
                                SingleNow.Iin = A.OutputCurrent;
                                SolveConverter(SingleNow);
                                if (SingleNow.Vin < SingleNow.Vinmin)
                                {
                                    MessageBox.Show("There is a Vin fault for a Converter: Vin < Vinmin");
                                    SingleNow.LText.Background = Brushes.Red;
                                }
                                else
                                {
                                    SingleNow.LText.Background = Brushes.White;
                                }
                                if (!IDreadyParts.Contains(SingleNow.ID))
                                    IDreadyParts.Add(SingleNow.ID);
                            }
                            else if (ConverterList[n].Contains("LDO"))
                            {
                                LDO LDONow = designCanvas.findLDOByID(ConverterList[n]);
                                LDONow.Vin = A.Vo;
                                SolveLDO(LDONow);
                                if (LDONow.Vin < LDONow.Vinmin)
                                {
                                    MessageBox.Show("There is a Vin fault for a LDO: Vin < Vinmin");
                                    LDONow.LText.Background = Brushes.Red;
                                }
                                else
                                {
                                    LDONow.LText.Background = Brushes.White;
                                }
                                if (!IDreadyParts.Contains(LDONow.ID))
                                    IDreadyParts.Add(LDONow.ID);
                            }
                            else if (ConverterList[n].Contains("Dual"))
                            {
                                Dual DualNow = designCanvas.findDualByID(ConverterList[n]);
                                DualNow.Vin = A.Vo;
                                SolveDualControl(DualNow);
                                if (DualNow.Vin < DualNow.Vinmin)
                                {
                                    MessageBox.Show("There is a Vin fault for a DualControl: Vin < Vinmin");
                                    DualNow.LText.Background = Brushes.Red;
                                }
                                else
                                {
                                    DualNow.LText.Background = Brushes.White;
                                }
                                if (!IDreadyParts.Contains(DualNow.ID))
                                    IDreadyParts.Add(DualNow.ID);
                            }
                            else if (ConverterList[n].Contains("Load"))
                            {
                                // Loads reached through a capacitor only get their label updated
                                // with the new voltage.
                                Load LoadNow = designCanvas.findLoadByID(ConverterList[n]);
                                LoadNow.Vin = A.Vo;
                                if (LoadNow.PkSel)
                                {
                                    double I = Convert.ToInt32(LoadNow.EnableStatus) * LoadNow.Ipeak;
                                    LoadNow.Label_in.Content = Math.Round(LoadNow.Vin, 3) + "V, " + I + "A";
                                }
                                else
                                {
                                    double I = Convert.ToInt32(LoadNow.EnableStatus) * LoadNow.Inom;
                                    LoadNow.Label_in.Content = Math.Round(LoadNow.Vin, 3) + "V, " + I + "A";
                                }
                                if (!IDreadyParts.Contains(LoadNow.ID))
                                    IDreadyParts.Add(LoadNow.ID);
                            }
                        }
                    }
                    else if (PartsReady)
                    {
                        // Reached when every part was ready but CheckForRealSolution reported no
                        // real root. No current or voltage is changed; only the marker and message
                        // are shown.
                        A.LText.Background = Brushes.Red;
                        MessageBox.Show("The resistor and other parts connecting to it do not have the values to provide the system with a real solution. Please change them to avoid imaginary roots.");
                    }
                }
                // Counts the non-driver parts not yet ready, including any just made ready in the
                // resistor branch. The split below runs only when this count reaches zero, which
                // is also the case for an empty PartIDCheck.
                int ConVerCount = PartIDCheck.Count;
                for (int m = 0; m < PartIDCheck.Count; m++)
                {
                    if (IDreadyParts.Contains(PartIDCheck[m]))
                    {
                        ConVerCount--;
                    }
                }
                if (ConVerCount == 0)
                {
                    double I1 = 0;
                    // I1 is the total current drawn from the net. Bool-to-int factors drop
                    // disabled parts and parts with no output net. Power parts left in PartIDCheck
                    // add nothing.
                    for (int y2 = 0; y2 < PartIDCheck.Count; y2++)
                    {
                        if (PartIDCheck[y2].Contains("Load"))
                        {
                            Load Loadx = designCanvas.findLoadByID(PartIDCheck[y2]);
                            I1 += Convert.ToInt32(Loadx.EnableStatus) * (Convert.ToInt32(Loadx.NomSel) * Loadx.Inom + Convert.ToInt32(Loadx.PkSel) * Loadx.Ipeak);
                        }
                        else if (PartIDCheck[y2].Contains("Single"))
                        {
                            Single Sin = designCanvas.findSingleByID(PartIDCheck[y2]);
                            // For a Single on this net, its input current is the amount it draws.
                            I1 += Convert.ToInt32(Sin.OutputNetID != null) * Convert.ToInt32(Sin.EnableStatus) * Sin.Iin;
                        }
                        else if (PartIDCheck[y2].Contains("LDO"))
                        {
                            LDO LD = designCanvas.findLDOByID(PartIDCheck[y2]);
                            I1 += Convert.ToInt32(LD.OutputNetID != null) * Convert.ToInt32(LD.EnableStatus) * LD.Iout;
                        }
                        else if (PartIDCheck[y2].Contains("Resistor"))
                        {
                            Resistor Rs = designCanvas.findResistorByID(PartIDCheck[y2]);
                            I1 += Convert.ToInt32(Rs.OutputNetID != null) * Convert.ToInt32(Rs.EnableStatus) * Rs.OutputCurrent;
                        }
                        else if (PartIDCheck[y2].Contains("Dual"))
                        {
                            Dual Dx = designCanvas.findDualByID(PartIDCheck[y2]);
                            // A dual's Iin is added with no check on enable status or connection.
                            I1 += Dx.Iin;
                        }
                        else if (PartIDCheck[y2].Contains("Capacitor"))
                        {
                            Capacitor CapNow = designCanvas.findCapacitorByID(PartIDCheck[y2]);
                            I1 += Convert.ToInt32(CapNow.OutputNetID != null) * Convert.ToInt32(CapNow.EnableStatus) * CapNow.OutputCurrent;
                        }
                    }
                    // Each driver gets I1 / (List2.Count + DualBonus). Example: a Single plus a
                    // dual with both outputs here and enabled gives 3 shares, so with I1 = 3 A the
                    // Single and each dual output get 1 A. If both dual outputs are disabled, the
                    // divisor is 1 and the Single takes all 3 A.
                    for (int un = 0; un < List2.Count; un++)
                    {
                        if (List2[un].Contains("Single"))
                        {
                            Single SingleNow = designCanvas.findSingleByID(List2[un]);
                            SingleNow.Io = I1 / (List2.Count+DualBonus);
                            SolveConverter(SingleNow);
                            if (SingleNow.Vin < SingleNow.Vinmin)
                            {
                                MessageBox.Show("There is a Vin fault for a Converter: Vin < Vinmin");
                                SingleNow.LText.Background = Brushes.Red;
                            }
                            else
                            {
                                SingleNow.LText.Background = Brushes.White;
                            }
                            IDreadyParts.Add(SingleNow.ID);
                        }
                        else if (List2[un].Contains("LDO"))
                        {
                            LDO LDONow = designCanvas.findLDOByID(List2[un]);
                            LDONow.Iout = I1 / (List2.Count+DualBonus);
                            SolveLDO(LDONow);
                            if (LDONow.Vin < LDONow.Vinmin)
                            {
                                MessageBox.Show("There is a Vin fault for a LDO: Vin < Vinmin");
                                LDONow.LText.Background = Brushes.Red;
                            }
                            else
                            {
                                LDONow.LText.Background = Brushes.White;
                            }
                            IDreadyParts.Add(LDONow.ID);
                        }
                        else if (List2[un].Contains("Dual"))
                        {
                            Dual DualNow = designCanvas.findDualByID(List2[un]);
                            // These three ifs are independent. A dual with both outputs connected
                            // and output 2 disabled runs both the first block and the third.
                            if (DualNow.OutputNetID1 != null && (DualNow.OutputNetID2 == null || DualNow.EnableStatus2 == false))
                            {
                                DualNow.Io1 = I1 / (List2.Count+DualBonus);
                                DualNow.Io2 = 0;
                                SolveDualControl(DualNow);
                                if (!IDreadyParts.Contains(DualNow.ID))
                                    IDreadyParts.Add(DualNow.ID);

                            }
                            // Mirror of the block above for a dual whose output 1 is unconnected.
                            // It puts the share on output 2 and zeroes output 1.
                            if (DualNow.OutputNetID1 == null && (DualNow.OutputNetID2 != null || DualNow.EnableStatus1 == false))
                            {
                                DualNow.Io1 = 0;
                                DualNow.Io2 = I1 / (List2.Count+DualBonus);
                                SolveDualControl(DualNow);
                                if (!IDreadyParts.Contains(DualNow.ID))
                                    IDreadyParts.Add(DualNow.ID);

                            }
                            if (DualNow.OutputNetID1 != null && DualNow.OutputNetID2 != null)
                            {
                                // With both outputs on this net, each output takes one share,
                                // zeroed if that output is disabled. This matches the extra or
                                // missing share counted in DualBonus.
                                if (DualNow.OutputNetID1 == DualNow.OutputNetID2)
                                {
                                    DualNow.Io1 = I1 / (List2.Count+DualBonus);
                                    DualNow.Io1 = DualNow.Io1 * Convert.ToInt32(DualNow.EnableStatus1);
                                    DualNow.Io2 = I1 / (List2.Count+DualBonus);
                                    DualNow.Io2 = DualNow.Io2 * Convert.ToInt32(DualNow.EnableStatus2);
                                    SolveDualControl(DualNow);
                                    if (!IDreadyParts.Contains(DualNow.ID))
                                        IDreadyParts.Add(DualNow.ID);
                                }
                                else if (DualNow.OutputNetID1 == ComplexNet_List[x].ID)
                                {
                                    // When the outputs feed different nets, only output 1's
                                    // current comes from this net. The dual is solved only if
                                    // every part on both output nets is the dual itself, already
                                    // ready, or a driver of this net. Otherwise it is neither
                                    // solved nor marked ready here, though Io1 keeps its share.
                                    DualNow.Io1 = I1 / (List2.Count+DualBonus);
                                    DualNow.Io1 = DualNow.Io1 * Convert.ToInt32(DualNow.EnableStatus1);
                                    bool outputsReady = true;
                                    for (int t = 0; t < designCanvas.findNetConnectionByID(DualNow.OutputNetID1).PartIDList.Count; t++)
                                    {
                                        NetConnection N1 = new NetConnection();
                                        N1 = designCanvas.findNetConnectionByID(DualNow.OutputNetID1);
                                        string PartID = N1.PartIDList[t];
                                        if (!PartID.Contains(DualNow.ID) && !IDreadyParts.Contains(PartID) && !List2.Contains(PartID))
                                        {
                                            outputsReady = false;
                                            break;
                                        }
                                    }
                                    if (outputsReady)
                                    {
                                        for (int t = 0; t < designCanvas.findNetConnectionByID(DualNow.OutputNetID2).PartIDList.Count; t++)
                                        {
                                            NetConnection N1 = new NetConnection();
                                            N1 = designCanvas.findNetConnectionByID(DualNow.OutputNetID2);
                                            string PartID = N1.PartIDList[t];
                                            if (!PartID.Contains(DualNow.ID) && !IDreadyParts.Contains(PartID) && !List2.Contains(PartID))
                                            {
                                                outputsReady = false;
                                                break;
                                            }
                                        }
                                    }
                                    if (outputsReady)
                                    {
                                        SolveDualControl(DualNow);
                                        IDreadyParts.Add(DualNow.ID);
                                    }
                                }
                                else if (DualNow.OutputNetID2 == ComplexNet_List[x].ID)
                                {
                                    // Same as the output 1 case with the roles of the two outputs
                                    // swapped. Here output 2's share is set and both output nets
                                    // are checked before solving.
                                    DualNow.Io2 = I1 / (List2.Count+DualBonus);
                                    DualNow.Io2 = DualNow.Io2 * Convert.ToInt32(DualNow.EnableStatus2);
                                    bool outputsReady = true;
                                    for (int t = 0; t < designCanvas.findNetConnectionByID(DualNow.OutputNetID2).PartIDList.Count; t++)
                                    {
                                        string PartID = designCanvas.findNetConnectionByID(DualNow.OutputNetID2).PartIDList[t];
                                        if (!PartID.Contains(DualNow.ID) && !IDreadyParts.Contains(PartID) && !List2.Contains(PartID))
                                        {
                                            outputsReady = false;
                                            break;
                                        }
                                    }
                                    if (outputsReady)
                                    {
                                        for (int t = 0; t < designCanvas.findNetConnectionByID(DualNow.OutputNetID1).PartIDList.Count; t++)
                                        {
                                            string PartID = designCanvas.findNetConnectionByID(DualNow.OutputNetID1).PartIDList[t];
                                            if (!PartID.Contains(DualNow.ID) && !IDreadyParts.Contains(PartID) && !List2.Contains(PartID))
                                            {
                                                outputsReady = false;
                                                break;
                                            }
                                        }
                                    }
                                    if (outputsReady)
                                    {
                                        SolveDualControl(DualNow);
                                        IDreadyParts.Add(DualNow.ID);
                                    }
                                }
                            }
                            // The Vin check runs whether or not the dual was solved in this pass.
                            if (DualNow.Vin < DualNow.Vinmin)
                            {
                                MessageBox.Show("There is a Vin fault for a DualControl: Vin < Vinmin");
                                DualNow.LText.Background = Brushes.Red;
                            }
                            else
                            {
                                DualNow.LText.Background = Brushes.White;
                            }
                        }
                        else if (List2[un].Contains("Power"))
                        {
                            // A power driver takes its share as Iout. Its label shows Vout times
                            // the enable flag, so a disabled source reads 0V. This branch does not
                            // mark it ready.
                            Power Power = designCanvas.findPowerByID(List2[un]);
                            Power.Iout = 1*I1 / (List2.Count+DualBonus);
                            Power.Label_out.Content = Convert.ToInt32(Power.EnableStatus) * Power.Vout + "V, " + Math.Round(Power.Iout, 3) + "A";
                        }
                        else if (List2[un].Contains("Resistor"))
                        {

                        }
                        else if (List2[un].Contains("Capacitor"))
                        {
                            // A capacitor driver takes its share as OutputCurrent. Its labels use
                            // its stored Vin and Vo, which this block does not change.
                            Capacitor CapNow = designCanvas.findCapacitorByID(List2[un]);
                            CapNow.OutputCurrent = I1 / (List2.Count+DualBonus);
                            double I = Convert.ToInt32(CapNow.EnableStatus) * CapNow.OutputCurrent;
                            CapNow.Label_in.Content = Math.Round(CapNow.Vin, 3) + "V, " + Math.Round(I, 3) + "A";
                            CapNow.Label_out.Content = Math.Round(CapNow.Vo, 3) + "V, " + Math.Round(I, 3) + "A";
                            IDreadyParts.Add(CapNow.ID);
                        }
                    }
                    // Only nets whose non-driver parts were all ready reach this point. Every
                    // other net stays in ComplexNet_List.
                    NetConRemove.Add(ComplexNet_List[x]);
                }
            }
            // Removal is by reference, one entry per solved net, after all nets have been visited.
            for (int b = 0; b < NetConRemove.Count; b++)
            {
                ComplexNet_List.Remove(NetConRemove[b]);
            }
        }
    }
}
