/*
 * Walks a power-distribution schematic backward, from a part whose input current is known toward
 * the supply, one two-part net at a time. SolveUpStreamSingleControlNet takes a net and the part
 * already solved below it, and picks the other part on that net. It copies the downstream current
 * into that part's output current and solves the part, either through SolveConverter, SolveLDO or
 * SolveDualControl or with inline resistor and capacitor arithmetic. It then recurses along that
 * part's input net. Every level shares and changes the caller's net list and ready-ID list: a net
 * is removed before the walk moves past it, and recursion only enters nets still present in the
 * list, matched by reference. The helpers at the end turn booleans into 0/1 multipliers and search
 * lists by substring or by reference.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Microsoft.Win32;
using System.IO;
using System.Windows.Threading;
using IOPath = System.IO.Path;

#endregion

namespace PellaRen
{
    public partial class MainWindow : Window
    {
        #region Stage3: Solver

        #region SolveUpStreamSingleControlNet

        /// <summary>
        /// Solves the upstream neighbour of crntElementID across Uppernet and keeps climbing until
        /// it reaches a Power part, a net no longer in TwopartsNet_woL_List, or a DualControl that
        /// is left unsolved. Each level that recurses has already removed its own net, so the list
        /// shrinks at every step and the walk ends. Solved part IDs are appended to IDreadyParts
        /// without duplicates. The method returns that same list object, not a copy, so callers see
        /// the additions through either reference. Part types are told apart only by substrings of
        /// their IDs.
        /// </summary>
        public List<string> SolveUpStreamSingleControlNet(NetConnection Uppernet, string crntElementID, DesignCanvas designCanvas, List<NetConnection> TwopartsNet_woL_List, List<string> IDreadyParts)
        {
            #region declaration

            // Placeholder instances that the matching branch overwrites with the part found on the
            // canvas; only the branch whose type matches the upstream ID uses its variable.
            LDO LDO = new LDO();
            Single Single = new Single();
            Resistor Res = new Resistor();
            Power Power = new Power();
            Load Load = new Load();
            Dual Dual = new Dual();
            Capacitor Cap = new Capacitor();

            // Second set of placeholders, used for the parts hanging off a capacitor's output net
            // when a resistor feeds that capacitor, and for the downstream DualControl.
            LDO LDO1 = new LDO();
            Single Single1 = new Single();
            Resistor Res1 = new Resistor();
            Power Power1 = new Power();
            Dual Dual1 = new Dual();
            Capacitor Cap1 = new Capacitor();
            // Becomes true only when the downstream part is itself a DualControl; it decides
            // whether the upstream DualControl is solved and the walk continues.
            bool neednetpart = false;

            #endregion

            #region calculation

            // Uppernet is expected to hold two parts, the current element and its upstream
            // neighbour. k indexes the neighbour: 0 unless entry 0 contains crntElementID.
            // Example: PartIDList ["Power1","Single2"] with crntElementID "Single2" gives k=0, so
            // Power1 is the upstream part. The test is a substring match, so entry 0 "Single12"
            // with crntElementID "Single1" also gives k=1.
            int k = 0;
            if (Uppernet.PartIDList[0].Contains(crntElementID)) k = 1;

            // The upstream type is chosen by the first matching substring in the order Single,
            // LDO, Resistor, Power, DualControl, Capacitor.
            if (Uppernet.PartIDList[k].Contains("Single"))
            {
                Single = designCanvas.findSingleByID(Uppernet.PartIDList[k]);
                if (crntElementID.Contains("Single"))
                {
                    // The upstream converter's output current equals what the downstream part
                    // draws, multiplied by the upstream part's own enable flag, so a disabled part
                    // carries 0 A. Each downstream type exposes its drawn current under a
                    // different property (Iin, Iout or OutputCurrent).
                    Single.Io = ConvertBoolToInt(Single.EnableStatus) * designCanvas.findSingleByID(crntElementID).Iin;
                }
                else if (crntElementID.Contains("LDO"))
                {
                    Single.Io = ConvertBoolToInt(Single.EnableStatus) * designCanvas.findLDOByID(crntElementID).Iout;
                }
                else if (crntElementID.Contains("Resistor"))
                {
                    Single.Io = ConvertBoolToInt(Single.EnableStatus) * designCanvas.findResistorByID(crntElementID).OutputCurrent;
                }
                else if (crntElementID.Contains("Dual"))
                {
                    Single.Io = ConvertBoolToInt(Single.EnableStatus) * designCanvas.findDualByID(crntElementID).Iin;
                }
                else if (crntElementID.Contains("Capacitor"))
                {
                    Single.Io = ConvertBoolToInt(Single.EnableStatus) * designCanvas.findCapacitorByID(crntElementID).OutputCurrent;
                }
                // Io must be set before SolveConverter runs, because the converter's input side is
                // solved from this output current; that input current is what the next recursion
                // level reads.
                SolveConverter(Single);
                // The net is removed before recursing, so that CheckNetfromList at deeper levels
                // can never re-enter it.
                TwopartsNet_woL_List.Remove(Uppernet);
                if (!IDreadyParts.Contains(Single.ID)) IDreadyParts.Add(Single.ID);

                // The next net up is the converter's input net, and this converter becomes
                // crntElementID for the next level.
                NetConnection InputNet = designCanvas.findNetConnectionByID(Single.InputNetID);
                // The recursion happens only if the input net is still pending; otherwise the walk
                // stops here and the shared lists return to the caller.
                if (CheckNetfromList(InputNet, TwopartsNet_woL_List)) SolveUpStreamSingleControlNet(InputNet, Single.ID, designCanvas, TwopartsNet_woL_List, IDreadyParts);
            }
            #region not Single
            else if (Uppernet.PartIDList[k].Contains("LDO"))
            {
                // Same pattern as the Single branch, with Iout as the LDO's output current and
                // SolveLDO deriving its input side.
                LDO = designCanvas.findLDOByID(Uppernet.PartIDList[k]);
                if (crntElementID.Contains("Single"))
                {
                    LDO.Iout = ConvertBoolToInt(LDO.EnableStatus) * designCanvas.findSingleByID(crntElementID).Iin;
                }
                else if (crntElementID.Contains("LDO"))
                {
                    LDO.Iout = ConvertBoolToInt(LDO.EnableStatus) * designCanvas.findLDOByID(crntElementID).Iout;
                }
                else if (crntElementID.Contains("Resistor"))
                {
                    LDO.Iout = ConvertBoolToInt(LDO.EnableStatus) * designCanvas.findResistorByID(crntElementID).OutputCurrent;
                }
                else if (crntElementID.Contains("Dual"))
                {
                    LDO.Iout = ConvertBoolToInt(LDO.EnableStatus) * designCanvas.findDualByID(crntElementID).Iin;
                }
                else if (crntElementID.Contains("Capacitor"))
                {
                    LDO.Iout = ConvertBoolToInt(LDO.EnableStatus) * designCanvas.findCapacitorByID(crntElementID).OutputCurrent;
                }
                SolveLDO(LDO);
                TwopartsNet_woL_List.Remove(Uppernet);
                if (!IDreadyParts.Contains(LDO.ID)) IDreadyParts.Add(LDO.ID);
                NetConnection InputNet = designCanvas.findNetConnectionByID(LDO.InputNetID);
                if (CheckNetfromList(InputNet, TwopartsNet_woL_List)) SolveUpStreamSingleControlNet(InputNet, LDO.ID, designCanvas, TwopartsNet_woL_List, IDreadyParts);
            }
            else if (Uppernet.PartIDList[k].Contains("Resistor"))
            {
                // A resistor is solved inline rather than by a helper. Its output current and
                // voltage drop depend on what sits downstream, and a capacitor below it is looked
                // through to the loads behind it.
                Res = designCanvas.findResistorByID(Uppernet.PartIDList[k]);
                if (crntElementID.Contains("Single"))
                {
                    Res.OutputCurrent = ConvertBoolToInt(Res.EnableStatus) * designCanvas.findSingleByID(crntElementID).Iin;
                }
                else if (crntElementID.Contains("LDO"))
                {
                    Res.OutputCurrent = ConvertBoolToInt(Res.EnableStatus) * designCanvas.findLDOByID(crntElementID).Iout;
                }
                else if (crntElementID.Contains("Resistor"))
                {
                    // Two resistors in a row only raise a message. OutputCurrent and Vo keep their
                    // existing values, and the code below still relabels the resistor and
                    // continues upstream.
                    MessageBox.Show("Please do not have resistors in series");
                }
                else if (crntElementID.Contains("Dual"))
                {
                    Res.OutputCurrent = ConvertBoolToInt(Res.EnableStatus) * designCanvas.findDualByID(crntElementID).Iin;
                }
                else if (crntElementID.Contains("Capacitor"))
                {
                    // With a capacitor below, the resistor's current is worked out from the parts
                    // on the capacitor's output net, because the capacitor passes current through
                    // unchanged.
                    Cap1 = designCanvas.findCapacitorByID(crntElementID);
                    NetConnection outputNet = designCanvas.findNetConnectionByID(Cap1.OutputNetID);
                    List<UIElement> SideParts = new List<UIElement>();
                    // Each other part on the output net overwrites Res.OutputCurrent, so with
                    // several parts the last one processed decides the value.
                    for (int j = 0; j < outputNet.PartIDList.Count; j++)
                    {
                        // Skips the capacitor's own entry in its output net's part list.
                        if (outputNet.PartIDList[j] != Cap1.ID)
                        {
                            if (outputNet.PartIDList[j].Contains("Single"))
                            {
                                Single1 = designCanvas.findSingleByID(outputNet.PartIDList[j]);
                                // Initial estimate from the converter's stored input current,
                                // gated by the capacitor's enable flag; the quadratic below
                                // replaces it when a real root exists.
                                Res.OutputCurrent = ConvertBoolToInt(Cap1.EnableStatus) * designCanvas.findSingleByID(outputNet.PartIDList[j]).Iin;
                                Res.Vo = ConvertBoolToInt(Res.EnableStatus) * (Res.Vin - Res.OutputCurrent * Res.Resistance);

                                // Picks the nominal or peak efficiency by adding the two values,
                                // each multiplied by a 0/1 flag; exactly one term survives.
                                Single1.Eff = ConvertBoolToInt(Single1.UseNomEff) * Single1.EffNom + ConvertBoolToInt(!Single1.UseNomEff) * Single1.Effpk;
                                // Models the converter as a constant-power load P = Vo·Io·100/Eff,
                                // with Eff in percent. Its input voltage is Vin − I·R, so (Vin −
                                // I·R)·I = P, which rearranges to R·I² − Vin·I + P = 0. These
                                // coefficients are passed as R, −Vin and P. The discriminant check
                                // guards against complex roots.
                                if (CheckForRealSolution(Res.Resistance, -1 * Res.Vin, Single1.Vo * Single1.Io * 100 / (ConvertBoolToInt(Single1.UseNomEff) * Single1.EffNom + ConvertBoolToInt(!Single1.UseNomEff) * Single1.Effpk)))
                                {
                                    // Example: R=1, Vin=12, P=20 gives roots 2 A and 10 A. Both
                                    // are non-negative, so the smaller, 2 A, is kept, leaving 10 V
                                    // at the converter; 10 V × 2 A matches the 20 W demand.
                                    double temp1 = Sol1_QuadraticEquation(Res.Resistance, -1 * Res.Vin, Single1.Vo * Single1.Io * 100 / Single1.Eff);
                                    double temp2 = Sol2_QuadraticEquation(Res.Resistance, -1 * Res.Vin, Single1.Vo * Single1.Io * 100 / Single1.Eff);
                                    // Of two valid roots, the smaller current keeps the higher
                                    // voltage at the converter and the lower resistor loss.
                                    if (temp1 >= 0 && temp2 >= 0)
                                    {
                                        if (temp1 < temp2) Res.OutputCurrent = temp1; else Res.OutputCurrent = temp2;
                                    }
                                    else if (temp1 >= 0 && temp2 < 0)
                                    {
                                        Res.OutputCurrent = temp1;
                                    }
                                    else if (temp1 < 0 && temp2 >= 0)
                                    {
                                        Res.OutputCurrent = temp2;
                                    }
                                    else if (temp1 < 0 && temp2 < 0)
                                    {
                                        // When neither root is non-negative, the resistor text
                                        // turns red and a message appears. OutputCurrent keeps the
                                        // estimate from the enable-gated Iin above.
                                        Res.LText.Background = Brushes.Red;
                                        MessageBox.Show("The resistor and other parts connecting to it do not have the values to provide the system with a Positive current. Please change them to avoid negative roots.");
                                    }
                                    // The converter's input voltage is the supply side minus the
                                    // I·R drop, and it is forced to 0 when the resistor is
                                    // disabled.
                                    Single1.Vin = ConvertBoolToInt(Res.EnableStatus) * (Res.Vin - Res.OutputCurrent * Res.Resistance);
                                    Res.Vo = Single1.Vin;
                                    Single1.Iin = Res.OutputCurrent;
                                    Res.Label_out.Content = Math.Round(Res.Vo, 3) + "V, " + Math.Round(Res.OutputCurrent, 3) + "A";
                                    Res.Label_in.Content = Math.Round(Res.Vin, 3) + "V, " + Math.Round(Res.OutputCurrent, 3) + "A";
                                    // Dissipation is the voltage across the resistor times its
                                    // current.
                                    Res.PLoss = (Res.Vin - Res.Vo) * Res.OutputCurrent;
                                    // Losses of 1000 W or more are shown in kW with one decimal,
                                    // for example 1530 W shows as "Loss=1.5kW"; smaller losses
                                    // show in W with two decimals.
                                    if (Res.PLoss >= 1000) Res.Label_Ploss.Content = "Loss=" + Math.Round((Res.PLoss / 1000), 1) + "kW"; else Res.Label_Ploss.Content = "Loss=" + Math.Round((Res.PLoss), 2) + "W";
                                    // Red marks a loss of exactly zero or a loss above PLossMax.
                                    if (Res.PLoss == 0 || Res.PLoss > Res.PLossMax)Res.Label_Ploss.Foreground = Brushes.Red; else Res.Label_Ploss.Foreground = Brushes.Black;
                                }
                                else
                                {
                                    Res.LText.Background = Brushes.Red;
                                    MessageBox.Show("The resistor and other parts connecting to it do not have the values to provide the system with a real solution. Please change them to avoid imaginary roots.");
                                }
                                // The converter is solved again from the Vin and Iin just written
                                // to it.
                                SolveConverter(designCanvas.findSingleByID(outputNet.PartIDList[j]));
                            }
                            else if (outputNet.PartIDList[j].Contains("LDO"))
                            {
                                LDO1 = designCanvas.findLDOByID(outputNet.PartIDList[j]);
                                // An LDO passes its output current straight through to its input,
                                // so the resistor current is the LDO's Iout with no quadratic. The
                                // LDO's input voltage is the plain ohmic drop, which the resistor
                                // enable flag does not gate.
                                Res.OutputCurrent = ConvertBoolToInt(Cap1.EnableStatus) * designCanvas.findLDOByID(outputNet.PartIDList[j]).Iout;
                                Res.Vo = ConvertBoolToInt(Res.EnableStatus) * (Res.Vin - Res.OutputCurrent * Res.Resistance);
                                LDO1.Vin = Res.Vin - Res.OutputCurrent * Res.Resistance;
                                Res.Label_out.Content = Math.Round(Res.Vo, 3) + "V, " + Math.Round(Res.OutputCurrent, 3) + "A";
                                Res.Label_in.Content = Math.Round(Res.Vin, 3) + "V, " + Math.Round(Res.OutputCurrent, 3) + "A";
                                Res.PLoss = (Res.Vin - Res.Vo) * Res.OutputCurrent;
                                if (Res.PLoss >= 1000) Res.Label_Ploss.Content = "Loss=" + Math.Round((Res.PLoss / 1000), 1) + "kW"; else Res.Label_Ploss.Content = "Loss=" + Math.Round((Res.PLoss), 2) + "W";
                                if (Res.PLoss == 0 || Res.PLoss > Res.PLossMax) Res.Label_Ploss.Foreground = Brushes.Red; else Res.Label_Ploss.Foreground = Brushes.Black;
                                // SolveLDO runs after LDO1.Vin is updated, so that it works from
                                // the voltage behind the resistor.
                                SolveLDO(designCanvas.findLDOByID(outputNet.PartIDList[j]));
                            }
                            else if (outputNet.PartIDList[j].Contains("Resistor"))
                            {
                            }
                            else if (outputNet.PartIDList[j].Contains("Dual"))
                            {
                                Dual1 = designCanvas.findDualByID(outputNet.PartIDList[j]);
                                // Estimate from the DualControl's stored Iin, replaced below when
                                // the quadratic has a real root.
                                Res.OutputCurrent = ConvertBoolToInt(Cap1.EnableStatus) * designCanvas.findDualByID(outputNet.PartIDList[j]).Iin;
                                Res.Vo = ConvertBoolToInt(Res.EnableStatus) * (Res.Vin - Res.OutputCurrent * Res.Resistance);

                                // Despite its name, eff sums the input power of both outputs. Each
                                // term is Vo·Io·100 divided by the chosen efficiency in percent
                                // and multiplied by that output's enable flag, so the
                                // constant-power quadratic treats the whole dual part as one load.
                                double eff = 0;
                                eff += (Dual1.Vo1 * Dual1.Io1 * 100 * (ConvertBoolToInt(Dual1.EnableStatus1))) / (ConvertBoolToInt(Dual1.UseNomEff1) * Dual1.EffNom1 + ConvertBoolToInt(Dual1.UsePkEff1) * Dual1.EffPk1);
                                eff += (Dual1.Vo2 * Dual1.Io2 * 100 * (ConvertBoolToInt(Dual1.EnableStatus2))) / (ConvertBoolToInt(Dual1.UseNomEff2) * Dual1.EffNom2 + ConvertBoolToInt(Dual1.UsePkEff2) * Dual1.EffPk2);
                                // Same equation R·I² − Vin·I + P = 0 as the Single case, with the
                                // summed power as P.
                                if (CheckForRealSolution(Res.Resistance, -1 * Res.Vin, eff))
                                {
                                    double temp1 = Sol1_QuadraticEquation(Res.Resistance, -1 * Res.Vin, eff);
                                    double temp2 = Sol2_QuadraticEquation(Res.Resistance, -1 * Res.Vin, eff);
                                    if (temp1 >= 0 && temp2 >= 0)
                                    {
                                        if (temp1 < temp2) Res.OutputCurrent = temp1; else Res.OutputCurrent = temp2;
                                    }
                                    else if (temp1 >= 0 && temp2 < 0)
                                    {
                                        Res.OutputCurrent = temp1;
                                    }
                                    else if (temp1 < 0 && temp2 >= 0)
                                    {
                                        Res.OutputCurrent = temp2;
                                    }
                                    else if (temp1 < 0 && temp2 < 0)
                                    {
                                        Res.LText.Background = Brushes.Red;
                                        MessageBox.Show("The resistor and other parts connecting to it do not have the values to provide the system with a Positive current. Please change them to avoid negative roots.");
                                    }
                                    // Unlike the Single case, the DualControl's input voltage here
                                    // is not gated by the resistor enable flag.
                                    Dual1.Vin = Res.Vin - Res.OutputCurrent * Res.Resistance;
                                    Res.Vo = Dual1.Vin;
                                    Dual1.Iin = Res.OutputCurrent;
                                    Res.Label_out.Content = Math.Round(Res.Vo, 3) + "V, " + Math.Round(Res.OutputCurrent, 3) + "A";
                                    Res.Label_in.Content = Math.Round(Res.Vin, 3) + "V, " + Math.Round(Res.OutputCurrent, 3) + "A";
                                    Res.PLoss = (Res.Vin - Res.Vo) * Res.OutputCurrent;
                                    if (Res.PLoss >= 1000) Res.Label_Ploss.Content = "Loss=" + Math.Round((Res.PLoss / 1000), 1) + "kW"; else Res.Label_Ploss.Content = "Loss=" + Math.Round((Res.PLoss), 2) + "W";
                                    if (Res.PLoss == 0 || Res.PLoss > Res.PLossMax) Res.Label_Ploss.Foreground = Brushes.Red; else Res.Label_Ploss.Foreground = Brushes.Black;
                                }
                                else
                                {
                                    Res.LText.Background = Brushes.Red;
                                    MessageBox.Show("The resistor and other parts connecting to it do not have the values to provide the system with a real solution. Please change them to avoid imaginary roots.");
                                }
                                // SolveDualControl runs with the new Vin and Iin in place.
                                SolveDualControl(designCanvas.findDualByID(outputNet.PartIDList[j]));
                            }
                            else if (outputNet.PartIDList[j].Contains("Load"))
                            {
                                Load = designCanvas.findLoadByID(outputNet.PartIDList[j]);
                                // A load's current is Inom or Ipeak according to its selection
                                // flags; both are added, so with both flags set the sum is used.
                                // The load's enable flag does not gate this value.
                                Res.OutputCurrent = ConvertBoolToInt(Load.NomSel) * Load.Inom + ConvertBoolToInt(Load.PkSel) * Load.Ipeak;
                                Res.Vo = ConvertBoolToInt(Res.EnableStatus) * (Res.Vin - Res.OutputCurrent * Res.Resistance);

                                // The load label shows the selected current gated by the load's
                                // enable flag, while the resistor current above is not gated.
                                if (Load.PkSel)
                                {
                                    double current = ConvertBoolToInt(Load.EnableStatus) * Load.Ipeak;
                                    Load.Vin = Res.Vo;
                                    Load.Label_in.Content = Math.Round(Res.Vo, 3) + "V, " + current + "A";
                                }
                                else
                                {
                                    double current = ConvertBoolToInt(Load.EnableStatus) * Load.Inom;
                                    Load.Label_in.Content = Math.Round(Res.Vo, 3) + "V, " + current + "A";
                                    Load.Vin = Res.Vo;
                                }
                            }
                        }
                        // Runs at the end of each loop pass, including the pass that skips the
                        // capacitor itself. It recomputes the resistor output voltage from the
                        // latest current and gives the capacitor that current.
                        Res.Vo = ConvertBoolToInt(Res.EnableStatus) * (Res.Vin - Res.OutputCurrent * Res.Resistance);
                        Cap1.OutputCurrent = Res.OutputCurrent;
                        Cap1.Vin = Res.Vo;
                        // The capacitor is treated as having no drop, so its input and output
                        // voltages both equal the resistor's output voltage.
                        Cap1.Vo = Res.Vo;
                        Cap1.Label_out.Content = Math.Round(Cap1.Vo, 3) + "V, " + Math.Round(Cap1.OutputCurrent, 3) + "A";
                        Cap1.Label_in.Content = Math.Round(Cap1.Vin, 3) + "V, " + Math.Round(Cap1.OutputCurrent, 3) + "A";
                    }
                }

                // Relabels the resistor for every downstream type. Here loss under 1000 W is
                // rounded to one decimal, whereas the inner branches use two.
                Res.Label_out.Content = Math.Round(Res.Vo, 3) + "V, " + Math.Round(Res.OutputCurrent, 3) + "A";
                Res.Label_in.Content = Math.Round(Res.Vin, 3) + "V, " + Math.Round(Res.OutputCurrent, 3) + "A";
                Res.PLoss = (Res.Vin - Res.Vo) * Res.OutputCurrent;
                if (Res.PLoss >= 1000) Res.Label_Ploss.Content = "Loss=" + Math.Round((Res.PLoss / 1000), 1) + "kW"; else Res.Label_Ploss.Content = "Loss=" + Math.Round((Res.PLoss), 1) + "W";
                if (Res.PLoss == 0 || Res.PLoss > Res.PLossMax) Res.Label_Ploss.Foreground = Brushes.Red; else Res.Label_Ploss.Foreground = Brushes.Black;
                // Removed before recursing, so the resistor's input net becomes the next level and
                // this net is never revisited.
                TwopartsNet_woL_List.Remove(Uppernet);
                if (!IDreadyParts.Contains(Res.ID)) IDreadyParts.Add(Res.ID);

                NetConnection InputNet = designCanvas.findNetConnectionByID(Res.InputNetID);
                if (CheckNetfromList(InputNet, TwopartsNet_woL_List)) SolveUpStreamSingleControlNet(InputNet, Res.ID, designCanvas, TwopartsNet_woL_List, IDreadyParts);
            }
            #endregion
            #region ending loads, power and capacitor nets
            else if (Uppernet.PartIDList[k].Contains("Power"))
            {
                // Power is the end of the walk: it records the drawn current, relabels, removes
                // the net and returns without recursing. It is not added to IDreadyParts.
                Power = designCanvas.findPowerByID(Uppernet.PartIDList[k]);
                if (crntElementID.Contains("Single")) Power.Iout = ConvertBoolToInt(Power.EnableStatus) * designCanvas.findSingleByID(crntElementID).Iin;
                else if (crntElementID.Contains("LDO")) Power.Iout = ConvertBoolToInt(Power.EnableStatus) * designCanvas.findLDOByID(crntElementID).Iout;
                else if (crntElementID.Contains("Resistor")) Power.Iout = ConvertBoolToInt(Power.EnableStatus) * designCanvas.findResistorByID(crntElementID).OutputCurrent;
                else if (crntElementID.Contains("Dual")) Power.Iout = ConvertBoolToInt(Power.EnableStatus) * designCanvas.findDualByID(crntElementID).Iin;
                else if (crntElementID.Contains("Capacitor")) Power.Iout = ConvertBoolToInt(Power.EnableStatus) * designCanvas.findCapacitorByID(crntElementID).OutputCurrent;
                // Vout is printed unrounded; only the current is rounded to three decimals.
                Power.Label_out.Content = Power.Vout + "V, " + Math.Round(Power.Iout, 3) + "A";
                TwopartsNet_woL_List.Remove(Uppernet);
            }
            else if (Uppernet.PartIDList[k].Contains("DualControl"))
            {
                // The downstream part's input net is compared with each of the DualControl's two
                // output nets to decide which output carries its current.
                Dual = designCanvas.findDualByID(Uppernet.PartIDList[k]);
                if (crntElementID.Contains("Single"))
                {
                    Single = designCanvas.findSingleByID(crntElementID);
                    // The three tests are exclusive: output 1 only, output 2 only, or both outputs
                    // tied to the same net. In the last case the current is split evenly, for
                    // example 3 A gives 1.5 A on each output.
                    if (Single.InputNetID == Dual.OutputNetID1 && Single.InputNetID != Dual.OutputNetID2)
                        Dual.Io1 = ConvertBoolToInt(Dual.EnableStatus1) * Single.Iin;
                    if (Single.InputNetID != Dual.OutputNetID1 && Single.InputNetID == Dual.OutputNetID2)
                        Dual.Io2 = ConvertBoolToInt(Dual.EnableStatus2) * Single.Iin;
                    // With both outputs on one net, Io2 copies Io1, which is gated by
                    // EnableStatus1 only.
                    if (Single.InputNetID == Dual.OutputNetID1 && Single.InputNetID == Dual.OutputNetID2)
                    {
                        Dual.Io1 = ConvertBoolToInt(Dual.EnableStatus1) * Single.Iin / 2;
                        Dual.Io2 = Dual.Io1;
                    }
                }
                else if (crntElementID.Contains("LDO"))
                {
                    LDO = designCanvas.findLDOByID(crntElementID);
                    if (LDO.InputNetID == Dual.OutputNetID1 && LDO.InputNetID != Dual.OutputNetID2)
                        Dual.Io1 = ConvertBoolToInt(Dual.EnableStatus1) * LDO.Iout;
                    if (LDO.InputNetID != Dual.OutputNetID1 && LDO.InputNetID == Dual.OutputNetID2)
                        Dual.Io2 = ConvertBoolToInt(Dual.EnableStatus2) * LDO.Iout;
                    if (LDO.InputNetID == Dual.OutputNetID1 && LDO.InputNetID == Dual.OutputNetID2)
                    {
                        Dual.Io1 = ConvertBoolToInt(Dual.EnableStatus1) * LDO.Iout / 2;
                        Dual.Io2 = Dual.Io1;
                    }
                }
                else if (crntElementID.Contains("Resistor"))
                {
                    Res = designCanvas.findResistorByID(crntElementID);
                    if (Res.InputNetID == Dual.OutputNetID1 && Res.InputNetID != Dual.OutputNetID2)
                        Dual.Io1 = ConvertBoolToInt(Dual.EnableStatus1) * Res.OutputCurrent;
                    if (Res.InputNetID != Dual.OutputNetID1 && Res.InputNetID == Dual.OutputNetID2)
                        Dual.Io2 = ConvertBoolToInt(Dual.EnableStatus2) * Res.OutputCurrent;
                    if (Res.InputNetID == Dual.OutputNetID1 && Res.InputNetID == Dual.OutputNetID2)
                    {
                        Dual.Io1 = ConvertBoolToInt(Dual.EnableStatus1) * Res.OutputCurrent / 2;
                        Dual.Io2 = Dual.Io1;
                    }
                }
                else if (crntElementID.Contains("DualControl"))
                {
                    Dual1 = designCanvas.findDualByID(crntElementID);
                    if (Dual1.InputNetID == Dual.OutputNetID1 && Dual1.InputNetID != Dual.OutputNetID2)
                    {
                        Dual.Io1 = ConvertBoolToInt(Dual.EnableStatus1) * Dual1.Iin;
                        // A null second output net means output 2 is unconnected, so its current
                        // is 0 and the DualControl can be solved now.
                        if (Dual.OutputNetID2 == null)
                        {
                            Dual.Io2 = 0;
                            neednetpart = true;
                        }
                    }
                    if (Dual1.InputNetID != Dual.OutputNetID1 && Dual1.InputNetID == Dual.OutputNetID2)
                    {
                        Dual.Io2 = ConvertBoolToInt(Dual.EnableStatus2) * Dual1.Iin;
                        if (Dual.OutputNetID1 == null)
                        {
                            Dual.Io1 = 0;
                            neednetpart = true;
                        }
                    }
                    // Both outputs on the same net feeding one DualControl means the whole load is
                    // known, so the part is marked ready to solve.
                    if (Dual1.InputNetID == Dual.OutputNetID1 && Dual1.InputNetID == Dual.OutputNetID2)
                    {
                        Dual.Io1 = ConvertBoolToInt(Dual.EnableStatus1) * Dual1.Iin / 2;
                        Dual.Io2 = Dual.Io1;
                        neednetpart = true;
                    }
                }
                else if (crntElementID.Contains("Capacitor"))
                {
                    Cap = designCanvas.findCapacitorByID(crntElementID);
                    if (Cap.InputNetID == Dual.OutputNetID1 && Cap.InputNetID != Dual.OutputNetID2)
                        Dual.Io1 = ConvertBoolToInt(Dual.EnableStatus1) * Cap.OutputCurrent;
                    if (Cap.InputNetID != Dual.OutputNetID1 && Cap.InputNetID == Dual.OutputNetID2)
                        Dual.Io2 = ConvertBoolToInt(Dual.EnableStatus2) * Cap.OutputCurrent;
                    if (Cap.InputNetID == Dual.OutputNetID1 && Cap.InputNetID == Dual.OutputNetID2)
                    {
                        Dual.Io1 = ConvertBoolToInt(Dual.EnableStatus1) * Cap.OutputCurrent / 2;
                        Dual.Io2 = Dual.Io1;
                    }
                }
                // Without neednetpart, the DualControl's output currents are updated but it is not
                // solved, its net stays in the list and the walk stops at this level.
                if (neednetpart)
                {
                    SolveDualControl(Dual);
                    TwopartsNet_woL_List.Remove(Uppernet);
                    if (!IDreadyParts.Contains(Dual.ID)) IDreadyParts.Add(Dual.ID);
                    NetConnection InputNet = designCanvas.findNetConnectionByID(Dual.InputNetID);
                    if (CheckNetfromList(InputNet, TwopartsNet_woL_List)) SolveUpStreamSingleControlNet(InputNet, Dual.ID, designCanvas, TwopartsNet_woL_List, IDreadyParts);
                }
            }
            else if (Uppernet.PartIDList[k].Contains("Capacitor"))
            {
                // A capacitor passes its downstream current through unchanged. Its input voltage
                // is then taken from a resistor that feeds its input net, if there is one.
                Cap = designCanvas.findCapacitorByID(Uppernet.PartIDList[k]);
                if (crntElementID.Contains("Single"))
                {
                    Cap.OutputCurrent = ConvertBoolToInt(Cap.EnableStatus) * designCanvas.findSingleByID(crntElementID).Iin;
                }
                else if (crntElementID.Contains("LDO"))
                {
                    Cap.OutputCurrent = ConvertBoolToInt(Cap.EnableStatus) * designCanvas.findLDOByID(crntElementID).Iout;
                }
                else if (crntElementID.Contains("Resistor"))
                {
                    Cap.OutputCurrent = ConvertBoolToInt(Cap.EnableStatus) * designCanvas.findResistorByID(crntElementID).OutputCurrent;
                }
                else if (crntElementID.Contains("Dual"))
                {
                    Cap.OutputCurrent = ConvertBoolToInt(Cap.EnableStatus) * designCanvas.findDualByID(crntElementID).Iin;
                }
                else if (crntElementID.Contains("Capacitor"))
                {
                    // Parallel capacitors only raise a message; OutputCurrent keeps its prior
                    // value.
                    MessageBox.Show("Please combine multiple capacitors in parallel into one");
                }
                // Scans the capacitor's input net for resistors, and only a resistor whose
                // OutputNetID is this net counts as feeding the capacitor.
                NetConnection PreviousNet = designCanvas.findNetConnectionByID(Cap.InputNetID);
                for (int l = 0; l < PreviousNet.PartIDList.Count; l++)
                {
                    if (PreviousNet.PartIDList[l].Contains("Resistor"))
                    {
                        Resistor Res2 = designCanvas.findResistorByID(PreviousNet.PartIDList[l]);
                        if (Res2.OutputNetID == PreviousNet.ID)
                        {
                            Res2.OutputCurrent = Cap.OutputCurrent;
                            // Ohmic drop: the capacitor input equals the resistor input minus I·R,
                            // for example 12 V − 0.5 A × 4 Ω = 10 V.
                            Cap.Vin = Res2.Vin - Res2.OutputCurrent * Res2.Resistance;

                            Res2.Vo = Cap.Vin;
                            Res2.Label_out.Content = Math.Round(Res2.Vo, 3) + "V, " + Math.Round(Res2.OutputCurrent, 3) + "A";
                            Res2.Label_in.Content = Math.Round(Res2.Vin, 3) + "V, " + Math.Round(Res2.OutputCurrent, 3) + "A";
                            Res2.PLoss = (Res2.Vin - Res2.Vo) * Res2.OutputCurrent;
                            if (Res2.PLoss >= 1000) Res2.Label_Ploss.Content = "Loss=" + Math.Round((Res2.PLoss / 1000), 1) + "kW"; else Res2.Label_Ploss.Content = "Loss=" + Math.Round((Res2.PLoss), 2) + "W";
                            if (Res2.PLoss == 0 || Res2.PLoss > Res2.PLossMax) Res2.Label_Ploss.Foreground = Brushes.Red; else Res2.Label_Ploss.Foreground = Brushes.Black;

                        }
                    }
                }

                // Cap.Vo is not recomputed in this branch, so the output label shows whatever
                // voltage the capacitor already held.
                Cap.Label_in.Content = Math.Round(Cap.Vin, 3) + "V, " + Math.Round(Cap.OutputCurrent, 3) + "A";
                Cap.Label_out.Content = Math.Round(Cap.Vo, 3) + "V, " + Math.Round(Cap.OutputCurrent, 3) + "A";
                TwopartsNet_woL_List.Remove(Uppernet);
                if (!IDreadyParts.Contains(Cap.ID)) IDreadyParts.Add(Cap.ID);

                NetConnection InputNet = designCanvas.findNetConnectionByID(Cap.InputNetID);
                if (CheckNetfromList(InputNet, TwopartsNet_woL_List)) SolveUpStreamSingleControlNet(InputNet, Cap.ID, designCanvas, TwopartsNet_woL_List, IDreadyParts);
            }
            #endregion
            #endregion

            // Returns the shared IDreadyParts list after all recursion below this level has
            // finished.
            return IDreadyParts;
        }

        #endregion

        #region Utility functions

        /// <summary>
        /// Used throughout as a 0/1 multiplier, so that a disabled part or an unselected option
        /// contributes nothing to a product or sum.
        /// </summary>
        public int ConvertBoolToInt(bool statement)
        {
            if (statement)
                return 1;
            else
                return 0;
        }
        /// <summary>
        /// Returns true as soon as any entry contains ID as a substring, so searching "Single1"
        /// also matches an entry "Single12"; an empty list gives false.
        /// </summary>
        public bool CheckIDfromList(string ID, List<string> IDlist)
        {
            bool check = false;
            for (int i = 0; i < IDlist.Count; i++)
            {
                if (IDlist[i].Contains(ID))
                {
                    check = true;
                    break;
                }
            }
            return check;
        }
        /// <summary>
        /// Matches by object reference, not by ID, so a different NetConnection instance with the
        /// same ID does not count.
        /// </summary>
        public bool CheckNetfromList(NetConnection net, List<NetConnection> NetConnList)
        {
            bool check = false;
            for (int i = 0; i < NetConnList.Count; i++)
            {
                if (ReferenceEquals(NetConnList[i], net))
                {
                    check = true;
                    break;
                }
            }
            return check;
        }
        /// <summary>
        /// Scans the whole list and keeps the last matching index, using the same substring test as
        /// CheckIDfromList.
        /// </summary>
        public int ReturnIndex(string ID, List<string> list)//find the index that contains the searched ID in a list of strings
        {
            int index = 0;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Contains(ID))
                    index = i;
            }
            // Returns 0 both when no entry matches and when only the first entry matches.
            return index;
        }

        #endregion

        #endregion
    }
}
