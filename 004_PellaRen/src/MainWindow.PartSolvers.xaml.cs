/*
 * Solves the operating point of three power parts on a design canvas (a Single converter, an LDO
 * and a Dual part with two outputs) and writes voltages, currents, losses and efficiency into
 * their labels. Each solver first finds the DesignCanvas in designTabs that holds the part. If the
 * part's input net joins exactly two parts and one is a Resistor whose output net is that net, the
 * solver works out the resistor's current and the voltage left after its drop. For Single and Dual
 * loads that current comes from the quadratic helpers, because the load draws a fixed power. The
 * LDO takes its own output current as the resistor current. Results are written back onto both the
 * part and the resistor, so later solves and labels read these updated fields.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;


using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Effects;


namespace PellaRen
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// The quadratic a·x² + b·x + c has real roots when the discriminant b² − 4ac is zero or
        /// positive, and this returns true in that case. Both constant-power solvers call it before
        /// Sol1/Sol2, so the square roots there only run on a non-negative value.
        /// </summary>
        bool CheckForRealSolution(double a, double b, double c)
        {
            double temp = Math.Pow(b, 2) - 4 * a * c;
            if (temp < 0)
                return false;
            return true;
        }

        /// <summary>
        /// Root that takes +√ of the discriminant. For A=1, B=−10, C=16 the discriminant is
        /// 100−64=36, so the result is (10+6)/2 = 8.
        /// </summary>
        double Sol1_QuadraticEquation(double A, double B, double C)
        {
            double temp = 0;
            temp = Math.Pow(B, 2) - (4 * A * C);
            return (-B + Math.Pow(temp, 0.5)) / (2 * A);
        }

        /// <summary>
        /// Root that takes −√ of the discriminant. For A=1, B=−10, C=16 it gives (10−6)/2 = 2. When
        /// A is positive this is the smaller of the two roots.
        /// </summary>
        double Sol2_QuadraticEquation(double A, double B, double C)
        {
            double temp = 0;
            temp = Math.Pow(B, 2) - (4 * A * C);
            return (-B - Math.Pow(temp, 0.5)) / (2 * A);
        }

        /// <summary>
        /// Sets the converter's input voltage and current, and those of any resistor feeding it,
        /// then shows its loss. The converter is treated as a constant-power load: it draws Vo·Io
        /// divided by its efficiency in percent.
        /// </summary>
        void SolveConverter(PellaRen.Single converter)
        {
            // Stays a new, empty canvas if no tab holds the converter. If several tabs did, the
            // last match would win. Every later net and part lookup goes through this canvas.
            DesignCanvas tempDesCanvas = new DesignCanvas();
            foreach (CloseableTabItem tabItem in designTabs.Items)
            {
                DesignTabContainer tempDesContainer = tabItem.Content as DesignTabContainer;
                DesignCanvas tempCanvas = tempDesContainer.Template.FindName("dCanvas", tempDesContainer) as DesignCanvas;
                if (tempCanvas.Children.Contains(converter))
                    tempDesCanvas = tempCanvas;
            }

            // With no input net the converter gets no input, so Vin and Iin are zeroed and the
            // output label is forced to 0V,0A.
            if (converter.InputNetID == null)
            {
                converter.Iin = 0;
                converter.Vin = 0;
                converter.Label_in.Content = converter.Vin + "V, " + Math.Round(converter.Iin, 3) + "A";
                converter.Label_out.Content = "0V,0A";
            }
            else if (converter.InputNetID != null)
            {
                // The resistor solve runs only for a point-to-point net of exactly two parts. Any
                // other count skips it, and Vin keeps its earlier value for the current formula
                // below.
                if (((tempDesCanvas).findNetConnectionByID(converter.InputNetID) as NetConnection).PartIDList.Count == 2)
                {
                    NetConnection connection = (tempDesCanvas).findNetConnectionByID(converter.InputNetID) as NetConnection;

                    for (int i = 0; i < connection.PartIDList.Count; i++)
                    {
                        // Parts are recognised as resistors only by the text "Resistor" inside
                        // their ID string.
                        if (connection.PartIDList[i].Contains("Resistor"))
                        {
                            Resistor resistor = ((tempDesCanvas)).findResistorByID(connection.PartIDList[i]) as Resistor;

                            // Only a resistor whose output net is this net, meaning it sits
                            // upstream and feeds the converter, is solved here.
                            if (resistor.OutputNetID == connection.ID)
                            {
                                // Eff is EffNom when UseNomEff is set, otherwise Effpk. Both are
                                // percentages, which is why the power below is scaled by 100.
                                converter.Eff = ConvertBoolToInt(converter.UseNomEff) * converter.EffNom + ConvertBoolToInt(!converter.UseNomEff) * converter.Effpk;
                                // With source voltage Vin, resistance R and current I, the
                                // converter sees Vin − I·R. Its power P therefore satisfies (Vin −
                                // I·R)·I = P, which rearranges to R·I² − Vin·I + P = 0. That gives
                                // a = R, b = −Vin and c = Vo·Io·100/Eff.
                                if (CheckForRealSolution(resistor.Resistance, (-1 * resistor.Vin), (converter.Vo * converter.Io * 100) / (ConvertBoolToInt(converter.UseNomEff) * converter.EffNom + ConvertBoolToInt(!converter.UseNomEff) * converter.Effpk)))
                                {
                                    double temp1 = Sol1_QuadraticEquation(resistor.Resistance, (-1 * resistor.Vin), (converter.Vo * converter.Io * 100) / converter.Eff);
                                    double temp2 = Sol2_QuadraticEquation(resistor.Resistance, (-1 * resistor.Vin), (converter.Vo * converter.Io * 100) / converter.Eff);
                                    // Both roots give the same power. Picking the smaller
                                    // non-negative one leaves the higher voltage at the converter.
                                    // Example: R=1, Vin=10, P=16 gives roots 8 and 2, so I=2 A and
                                    // the converter sees 10 − 2 = 8 V, and 8·2 = 16 W.
                                    if (temp1 >= 0 && temp2 >= 0)
                                    {
                                        if (temp1 < temp2)
                                            resistor.OutputCurrent = temp1;
                                        else
                                            resistor.OutputCurrent = temp2;
                                    }
                                    else if (temp1 >= 0 && temp2 < 0)
                                    {
                                        resistor.OutputCurrent = temp1;
                                    }
                                    else if (temp1 < 0 && temp2 >= 0)
                                    {
                                        resistor.OutputCurrent = temp2;
                                    }
                                    else if (temp1 < 0 && temp2 < 0)
                                    {
                                        // OutputCurrent is not assigned in this case, so the
                                        // voltage, label and loss steps below still run with the
                                        // resistor's previous current.
                                        resistor.LText.Background = Brushes.Red;
                                        MessageBox.Show("The resistor and other parts connecting to it do not have the values " +
                                                        "to provide the system with a Positive current. Please change them to avoid negative roots.");
                                    }
                                    // The resistor's EnableStatus scales the result, so a disabled
                                    // resistor passes 0 V. The resistor's output and the
                                    // converter's input share this one voltage.
                                    converter.Vin = ConvertBoolToInt(resistor.EnableStatus) * (resistor.Vin - resistor.OutputCurrent * resistor.Resistance);
                                    resistor.Vo = converter.Vin;
                                    converter.Iin = resistor.OutputCurrent;
                                    resistor.Label_out.Content = Math.Round(resistor.Vo, 3) + "V, " + Math.Round(resistor.OutputCurrent, 3) + "A";
                                    resistor.Label_in.Content = Math.Round(resistor.Vin, 3) + "V, " + Math.Round(resistor.OutputCurrent, 3) + "A";
                                    // Resistor loss is its voltage drop times its current. For
                                    // example, a 2 V drop at 2 A gives 4 W and the label reads
                                    // "Loss=4W".
                                    resistor.PLoss = (resistor.Vin - resistor.Vo) * resistor.OutputCurrent;
                                    // At 1000 W and above the loss is shown in kW to one decimal,
                                    // so 1500 shows as "Loss=1.5kW". Below that it is shown in W
                                    // to two decimals.
                                    if (resistor.PLoss >= 1000)
                                        resistor.Label_Ploss.Content = "Loss=" + Math.Round(resistor.PLoss / 1000, 1) + "kW";
                                    else
                                        resistor.Label_Ploss.Content = "Loss=" + Math.Round(resistor.PLoss, 2) + "W";
                                    // The resistor's loss turns red when it is exactly zero or
                                    // above its PLossMax limit.
                                    if (resistor.PLoss == 0 || resistor.PLoss > resistor.PLossMax)
                                        resistor.Label_Ploss.Foreground = Brushes.Red;
                                    else
                                        resistor.Label_Ploss.Foreground = Brushes.Black;
                      
                                }
                                else
                                {
                                    // A negative discriminant leaves all resistor and converter
                                    // values unchanged, with only the marker and message shown.
                                    resistor.LText.Background = Brushes.Red;
                                    MessageBox.Show("The resistor and other parts connecting to it do not have the values " +
                                      "to provide the system with a real solution. Please change them to avoid imaginary roots.");
                                }
                            }
                        }
                    }
                }
                // Input current is recomputed from the converter's own output power and the input
                // voltage, with efficiency taken as a fraction. In the example above, 16 W / (8 V
                // · 1.0) = 2 A, which matches the resistor current. A disabled converter draws 0
                // A.
                if (ConvertBoolToInt(converter.EnableStatus) != 0)
                    converter.Iin = ConvertBoolToInt(converter.EnableStatus) * ((converter.Vo * converter.Io) / ((converter.Vin) * (ConvertBoolToInt(converter.UseNomEff) * converter.EffNom / 100 + ConvertBoolToInt(!converter.UseNomEff) * converter.Effpk / 100)));
                else converter.Iin = 0;

                converter.Label_in.Content = Math.Round(converter.Vin, 3) + "V, " + Math.Round(converter.Iin, 3) + "A";
                converter.Label_out.Content = converter.Vo + "V, " + Math.Round(converter.Io, 3) + "A";
            }

            // An unconnected output zeroes Io only after Iin was computed from it. The relabel and
            // the loss below then count input power against zero output.
            if (converter.OutputNetID == null)
            {
                converter.Io = 0;
                converter.Label_in.Content = converter.Vin + "V, " + Math.Round(converter.Iin, 3) + "A";
                converter.Label_out.Content = converter.Vo + "V, " + Math.Round(converter.Io, 3) + "A";
            }

            double temp;
            // Loss is input power minus output power, shown in W below 1000 and in kW from 1000
            // up. For example, 10 W in and 8 W out gives "Loss=2W".
            temp = (converter.Iin * converter.Vin) - (converter.Io * converter.Vo);
            if (temp < 1000)
            {
                converter.Label_Ploss.Content = "Loss=" + Math.Round(temp, 2) + "W";
            }
            else
            {
                converter.Label_Ploss.Content = "Loss=" + Math.Round((temp / 1000), 1) + "kW";
            }

            // A loss of exactly zero is marked red, as with the resistor's loss.
            if (temp == 0)
            {
                converter.Label_Ploss.Foreground = Brushes.Red;
            }
            else
            {
                converter.Label_Ploss.Foreground = Brushes.Black;
            } 

        }

        /// <summary>
        /// Solves an LDO: input current equals output current Iout, so the upstream resistor's drop
        /// follows directly with no quadratic. Loss and efficiency come from the gap between Vin
        /// and Vo.
        /// </summary>
        void SolveLDO(PellaRen.LDO ldo)
        {
            // Same canvas search as SolveConverter: the last tab whose canvas contains the part
            // wins, or an empty canvas is used.
            DesignCanvas tempDesCanvas = new DesignCanvas();
            foreach (CloseableTabItem tabItem in designTabs.Items)
            {
                DesignTabContainer tempDesContainer = tabItem.Content as DesignTabContainer;
                DesignCanvas tempCanvas = tempDesContainer.Template.FindName("dCanvas", tempDesContainer) as DesignCanvas;
                if (tempCanvas.Children.Contains(ldo))
                    tempDesCanvas = tempCanvas;
            }

            // With no input net, Vin, Vo and Iout are zeroed. The labels below then show 0 values
            // and the efficiency uses Vo/Vin with both at zero.
            if (ldo.InputNetID == null)
            {
                ldo.Iout = 0;
                ldo.Vin = 0;
                ldo.Vo = 0;
                ldo.Iout = 0;
            }
            else if (ldo.InputNetID != null)
            {
                // The same rule as for the converter: only a two-part net fed by a resistor's
                // output is solved, and otherwise Vin keeps its earlier value.
                if (((tempDesCanvas).findNetConnectionByID(ldo.InputNetID) as NetConnection).PartIDList.Count == 2)
                {
                    NetConnection connection = (tempDesCanvas).findNetConnectionByID(ldo.InputNetID) as NetConnection;

                    for (int i = 0; i < connection.PartIDList.Count; i++)
                    {
                        if (connection.PartIDList[i].Contains("Resistor"))
                        {
                            Resistor resistor = ((tempDesCanvas)).findResistorByID(connection.PartIDList[i]) as Resistor;

                            if (resistor.OutputNetID == connection.ID)
                            {
                                // The resistor carries the LDO's output current unchanged. This is
                                // read before an unconnected output zeroes Iout further down.
                                resistor.OutputCurrent = ldo.Iout;
                                // The input voltage is the resistor's source voltage minus I·R, or
                                // 0 when the resistor is disabled. For example, 5 V − 0.5 A·1 Ω =
                                // 4.5 V.
                                ldo.Vin = ConvertBoolToInt(resistor.EnableStatus) * (resistor.Vin - resistor.OutputCurrent * resistor.Resistance);
                                resistor.Vo = ldo.Vin;
                                resistor.Label_out.Content = Math.Round(resistor.Vo, 3) + "V, " + Math.Round(resistor.OutputCurrent, 3) + "A";
                                resistor.Label_in.Content = Math.Round(resistor.Vin, 3) + "V, " + Math.Round(resistor.OutputCurrent, 3) + "A";
                                resistor.PLoss = (resistor.Vin - resistor.Vo) * resistor.OutputCurrent;
                                if (resistor.PLoss >= 1000)
                                    resistor.Label_Ploss.Content = "Loss=" + Math.Round(resistor.PLoss / 1000, 1) + "kW";
                                else
                                    resistor.Label_Ploss.Content = "Loss=" + Math.Round(resistor.PLoss, 2) + "W";
                                if (resistor.PLoss == 0 || resistor.PLoss > resistor.PLossMax)
                                    resistor.Label_Ploss.Foreground = Brushes.Red;
                                else
                                    resistor.Label_Ploss.Foreground = Brushes.Black;
                            }
                        }
                    }
                }
            }
            // An unconnected output zeroes Iout after the resistor was already solved with the old
            // value. The LDO labels and loss below use zero.
            if (ldo.OutputNetID == null)
            {
                ldo.Iout = 0;
            }

            // Both labels show Iout, since input and output current are the same for this part.
            ldo.Label_in.Content = Math.Round(ldo.Vin, 3) + "V, " + Math.Round(ldo.Iout, 3) + "A";
            ldo.Label_out.Content = Math.Round(ldo.Vo, 3) + "V, " + Math.Round(ldo.Iout, 3) + "A";
            
            double temp;
            // Loss is Iout·(Vin − Vo). For example, Vin=5, Vo=3.3 and Iout=0.5 give 0.85 W.
            temp = ldo.Iout * ldo.Vin - ldo.Iout * ldo.Vo;
            if (temp < 1000)
            {
                ldo.Label_Ploss.Content = "Loss=" + Math.Round(temp, 2) + "W";
            }
            else
            {
                ldo.Label_Ploss.Content = "Loss=" + Math.Round((temp / 1000), 1) + "kW";
            }

            if (temp == 0)
            {
                ldo.Label_Ploss.Foreground = Brushes.Red;
            }
            else
            {
                ldo.Label_Ploss.Foreground = Brushes.Black;
            } 

            // Efficiency is Vo/Vin in percent to one decimal, so 3.3 V from 5 V reads "Eff=66%". A
            // disabled LDO always shows 0%.
            if (ldo.EnableStatus == true)
            {
                ldo.Label_Eff.Content = "Eff=" + Math.Round((ldo.Vo * 100) / ldo.Vin, 1) + "%";
                
            }
            else
            {
                ldo.Label_Eff.Content = "Eff= 0%";
            }
        }

        /// <summary>
        /// Solves a Dual part whose two outputs draw constant power from one input. The same
        /// resistor quadratic uses the summed power, then each channel's input current and loss are
        /// shown on its own labels.
        /// </summary>
        void SolveDualControl(Dual DualControl)
        {
            // Same canvas search as the other solvers, keyed on this Dual part.
            DesignCanvas tempDesCanvas = new DesignCanvas();
            foreach (CloseableTabItem tabItem in designTabs.Items)
            {
                DesignTabContainer tempDesContainer = tabItem.Content as DesignTabContainer;
                DesignCanvas tempCanvas = tempDesContainer.Template.FindName("dCanvas", tempDesContainer) as DesignCanvas;
                if (tempCanvas.Children.Contains(DualControl))
                    tempDesCanvas = tempCanvas;
            }

            // With no input net everything is zeroed, and none of the labels are updated, because
            // all label writes sit in the connected branch.
            if (DualControl.InputNetID == null)
            {
                DualControl.Vin = 0;
                DualControl.Iin = 0;
                DualControl.Vo1 = 0;
                DualControl.Vo2 = 0;
                DualControl.Io1 = 0;
                DualControl.Io2 = 0;
            }
            else if (DualControl.InputNetID != null)
            {
                // Resistor solving runs only for a two-part input net whose resistor outputs into
                // it, as for the other parts.
                if (((tempDesCanvas).findNetConnectionByID(DualControl.InputNetID) as NetConnection).PartIDList.Count == 2)
                {
                    NetConnection connection = (tempDesCanvas).findNetConnectionByID(DualControl.InputNetID) as NetConnection;

                    for (int i = 0; i < connection.PartIDList.Count; i++)
                    {
                        if (connection.PartIDList[i].Contains("Resistor"))
                        {
                            Resistor resistor = ((tempDesCanvas)).findResistorByID(connection.PartIDList[i]) as Resistor;

                            if (resistor.OutputNetID == connection.ID)
                            {

                                // Each enabled channel adds Vo·Io·100 divided by its efficiency
                                // percentage. The efficiency term is built from UseNomEff/EffNom
                                // plus UsePkEff/EffPk. A disabled channel adds nothing.
                                double totalPower = 0;
                                totalPower = totalPower + ConvertBoolToInt(DualControl.EnableStatus1) * ((DualControl.Vo1 * DualControl.Io1 * 100 * ConvertBoolToInt(DualControl.EnableStatus1)) / (ConvertBoolToInt(DualControl.UseNomEff1) * DualControl.EffNom1 + ConvertBoolToInt(DualControl.UsePkEff1) * DualControl.EffPk1));
                                totalPower = totalPower + ConvertBoolToInt(DualControl.EnableStatus2) * ((DualControl.Vo2 * DualControl.Io2 * 100 * ConvertBoolToInt(DualControl.EnableStatus2)) / (ConvertBoolToInt(DualControl.UseNomEff2) * DualControl.EffNom2 + ConvertBoolToInt(DualControl.UsePkEff2) * DualControl.EffPk2));

                                // The quadratic is R·I² − Vin·I + totalPower = 0, the same form as
                                // for the converter but with the summed power.
                                if (CheckForRealSolution(resistor.Resistance, (-1 * resistor.Vin), totalPower))
                                {
                                    double root1 = Sol1_QuadraticEquation(resistor.Resistance, (-1 * resistor.Vin), totalPower);
                                    double root2 = Sol2_QuadraticEquation(resistor.Resistance, (-1 * resistor.Vin), totalPower);
                                    // Example: R=0.5, Vin=12 and 10 W total give roots of about
                                    // 23.14 and 0.864. The smaller, 0.864 A, is taken, leaving
                                    // about 11.57 V at the input (11.57·0.864 ≈ 10 W).
                                    if (root1 >= 0 && root2 >= 0)
                                    {
                                        if (root1 < root2)
                                            resistor.OutputCurrent = root1;
                                        else
                                            resistor.OutputCurrent = root2;
                                    }
                                    else if (root1 >= 0 && root2 < 0)
                                    {
                                        resistor.OutputCurrent = root1;
                                    }
                                    else if (root1 < 0 && root2 >= 0)
                                    {
                                        resistor.OutputCurrent = root2;
                                    }
                                    else if (root1 < 0 && root2 < 0)
                                    {
                                        resistor.LText.Background = Brushes.Red;
                                        MessageBox.Show("The resistor and other parts connecting to it do not have the values " +
                                                        "to provide the system with a Positive current. Please change them to avoid negative roots.");
                                    }
                                    // The solved voltage feeds both the resistor's output and this
                                    // part's Vin. The Iin written on the next line is replaced by
                                    // the per-channel sum further down.
                                    DualControl.Vin = ConvertBoolToInt(resistor.EnableStatus) * (resistor.Vin - resistor.OutputCurrent * resistor.Resistance);
                                    resistor.Vo = DualControl.Vin;
                                    DualControl.Iin = resistor.OutputCurrent;
                                    resistor.Label_out.Content = Math.Round(resistor.Vo, 3) + "V, " + Math.Round(resistor.OutputCurrent, 3) + "A";
                                    resistor.Label_in.Content = Math.Round(resistor.Vin, 3) + "V, " + Math.Round(resistor.OutputCurrent, 3) + "A";
                                    resistor.PLoss = (resistor.Vin - resistor.Vo) * resistor.OutputCurrent;
                                    if (resistor.PLoss >= 1000)
                                        resistor.Label_Ploss.Content = "Loss=" + Math.Round(resistor.PLoss / 1000, 1) + "kW";
                                    else
                                        resistor.Label_Ploss.Content = "Loss=" + Math.Round(resistor.PLoss, 2) + "W";
                                    if (resistor.PLoss == 0 || resistor.PLoss > resistor.PLossMax)
                                        resistor.Label_Ploss.Foreground = Brushes.Red;
                                    else
                                        resistor.Label_Ploss.Foreground = Brushes.Black;
                                }
                                else
                                {
                                    resistor.LText.Background = Brushes.Red;
                                    MessageBox.Show("The resistor and other parts connecting to it do not have the values " +
                                      "to provide the system with a real solution. Please change them to avoid imaginary roots.");
                                }
                            }
                        }
                    }
                }

                double temp1, temp2;

                // Each channel's input current is its output power over Vin times its efficiency
                // fraction. Peak efficiency is chosen by !UseNomEff here, not by UsePkEff. For
                // example, 5 V·2 A at 100% from 10 V gives 1 A.
                if (DualControl.EnableStatus1 == true)
                {
                    temp1 = (DualControl.Vo1 * DualControl.Io1) / ((DualControl.Vin) * (ConvertBoolToInt(DualControl.UseNomEff1) * (DualControl.EffNom1 / 100) + ConvertBoolToInt(!DualControl.UseNomEff1) * DualControl.EffPk1 / 100));
                    temp1 = ConvertBoolToInt(DualControl.EnableStatus1) * temp1;
                    
                }
                else
                {
                    temp1 = 0;
                }

                if (DualControl.EnableStatus2 == true)
                {
                    temp2 = (DualControl.Vo2 * DualControl.Io2) / ((DualControl.Vin) * (ConvertBoolToInt(DualControl.UseNomEff2) * (DualControl.EffNom2 / 100) + ConvertBoolToInt(!DualControl.UseNomEff2) * DualControl.EffPk2 / 100));
                    temp2 = ConvertBoolToInt(DualControl.EnableStatus2) * temp2;
                }
                else
                temp2 = 0;

                // The total input current is the sum of the two channel currents, computed from
                // Vin whether or not a resistor was solved.
                DualControl.Iin = temp1 + temp2;

                // These flags only decide whether a channel's output power is subtracted in its
                // loss. Io1 and Io2 themselves are zeroed at the end of the method.
                bool OutPut1connected = true;
                bool OutPut2connected = true;

                if (DualControl.OutputNetID1 == null)
                    OutPut1connected = false;
                if (DualControl.OutputNetID2 == null)
                    OutPut2connected = false;

               

                DualControl.Label_in.Content = Math.Round(DualControl.Vin, 3) + "V, " + Math.Round(DualControl.Iin, 3) + "A";
                DualControl.Label_out1.Content = DualControl.Vo1 + "V, " + Math.Round(DualControl.Io1, 3) + "A";
                DualControl.Label_out2.Content = DualControl.Vo2 + "V, " + Math.Round(DualControl.Io2, 3) + "A";

                double temp, temp3;

               // A channel's loss is its share of input power minus its output power. That output
               // power is counted only when the channel's output net is connected and the channel
               // is enabled, so an open output reports all its input power as loss.
               temp = (temp1 * DualControl.Vin) - ConvertBoolToInt(OutPut1connected)*(DualControl.Io1*ConvertBoolToInt(DualControl.EnableStatus1)*DualControl.Vo1);
               temp3 = (temp2 * DualControl.Vin) - ConvertBoolToInt(OutPut2connected) * (DualControl.Io2 * ConvertBoolToInt(DualControl.EnableStatus2) * DualControl.Vo2);

               //Just some code to interpret temp appropriately
                if (temp < 1000)
                {
                    DualControl.Label_Ploss1.Content = "Loss1=" + Math.Round(temp, 2) + "W";
                }
                else
                {
                    DualControl.Label_Ploss1.Content = "Loss1=" + Math.Round((temp / 1000), 1) + "kW";
                }

                if (temp3 < 1000)
                {
                    DualControl.Label_Ploss2.Content = "Loss2=" + Math.Round(temp3, 2) + "W";
                }
                else
                {
                    DualControl.Label_Ploss2.Content = "Loss2=" + Math.Round((temp3 / 1000), 1) + "kW";
                }

                // Each loss label turns red when its channel's loss is exactly zero, which
                // includes a disabled channel.
                if (temp == 0)
                {
                    DualControl.Label_Ploss1.Foreground = Brushes.Red;
                }
                else
                {
                    DualControl.Label_Ploss1.Foreground = Brushes.Black;
                }

                if (temp3 == 0)
                {
                    DualControl.Label_Ploss2.Foreground = Brushes.Red;
                }
                else
                {
                    DualControl.Label_Ploss2.Foreground = Brushes.Black;
                } 
            }
            // Io1 and Io2 are zeroed for unconnected outputs only after all currents, losses and
            // labels were computed. The zero therefore takes effect on the next solve.
            if (DualControl.OutputNetID1 == null)
                DualControl.Io1 = 0;
            if (DualControl.OutputNetID2 == null)
                DualControl.Io2 = 0;
        }
    }
}
