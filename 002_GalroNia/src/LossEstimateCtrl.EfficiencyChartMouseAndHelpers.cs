/*
 * Handles the efficiency chart's user input and the helpers the control uses with it. Edits in the
 * MOSFET text box only trigger a recalculation when focus leaves the box. A left double-click
 * opens a dialog that sets the three main axis ranges, and the chosen values are copied onto the
 * other axes. Mouse movement snaps a crosshair to the nearest sampled load and reads the matching
 * efficiency and power loss from lists that share one index. The remaining helpers count output
 * rails, run part-name queries and rebuild a settings object from a saved XML file by reflection.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Documents;
using System.Windows.Threading;
using System.Windows.Input;
using System.Collections;
using System.Linq;
using System.Xml.Linq;
using System.Reflection;
using System.Globalization; 
#endregion

namespace GalroNia
{
    public partial class LossEstimateCtrl : Control
    {
        /// <summary>
        /// Only sets a flag, so typing each character does not recalculate; the work waits for the
        /// focus-loss handler below.
        /// </summary>
        private void MosfetTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            MosfetTextBoxTextChanged = true;
        }

        private void MosfetTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Recalculates only if the text changed since the last focus loss. The flag is then
            // cleared, so leaving the box again without edits does nothing.
            if (MosfetTextBoxTextChanged)
            {
                UpdateForEfficiencyEstimates(false);
            }
            MosfetTextBoxTextChanged = false;
        }

        /// <summary>
        /// Opens the axes dialog only on a left double-click and only when cursor data exists.
        /// </summary>
        private void EfficiencyChart2_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
            {
                if (EfficiencyForCursors.Count != 0)
                {
                    // The current minimum, maximum and interval of each of the three axes are read
                    // here and passed to the dialog as its starting values.
                    double LoadAxisMinimum = Convert.ToDouble(LoadAxis.Minimum);
                    double LoadAxisMaximum = Convert.ToDouble(LoadAxis.Maximum);
                    double LoadAxisInterval = Convert.ToDouble(LoadAxis.Interval);

                    double EffAxisMinimum = Convert.ToDouble(EffAxis.Minimum);
                    double EffAxisMaximum = Convert.ToDouble(EffAxis.Maximum);
                    double EffAxisInterval = Convert.ToDouble(EffAxis.Interval);

                    double PLossAxisMinimum = Convert.ToDouble(PLossAxis.Minimum);
                    double PLossAxisMaximum = Convert.ToDouble(PLossAxis.Maximum);
                    double PLossAxisInterval = Convert.ToDouble(PLossAxis.Interval);

                    editAxesPreferences = new EditAxesPreferences(LoadAxisMinimum, LoadAxisMaximum, LoadAxisInterval,
                        EffAxisMinimum, EffAxisMaximum, EffAxisInterval,
                        PLossAxisMinimum, PLossAxisMaximum, PLossAxisInterval);
                    // ShowDialog blocks until the dialog closes, so buttonOkPressed is final when
                    // it is read below.
                    editAxesPreferences.ShowDialog();

                    // If the dialog was not confirmed, every axis keeps its previous range.
                    if (editAxesPreferences.buttonOkPressed == true)
                    {
                        LoadAxis.Minimum = editAxesPreferences.xAxisMin;
                        LoadAxis.Maximum = editAxesPreferences.xAxisMax;
                        LoadAxis.Interval = editAxesPreferences.xAxisInterval;

                        EffAxis.Minimum = editAxesPreferences.yAxisMin;
                        EffAxis.Maximum = editAxesPreferences.yAxisMax;
                        EffAxis.Interval = editAxesPreferences.yAxisInterval;

                        PLossAxis.Minimum = editAxesPreferences.y2AxisMin;
                        PLossAxis.Maximum = editAxesPreferences.y2AxisMax;
                        PLossAxis.Interval = editAxesPreferences.y2AxisInterval;

                        // Must run after the three main axes are assigned, because the copies read
                        // from them. The Freeze axes and XyAxis/XxAxis follow the load axis.
                        // Y1Axis/X1Axis follow the efficiency axis, and Y2Axis/X2Axis follow the
                        // power-loss axis.
                        FreezeLoadAxis.Minimum = LoadAxis.Minimum;
                        FreezeLoadAxis.Maximum = LoadAxis.Maximum;
                        FreezeLoadAxis.Interval = LoadAxis.Interval;

                        FreezeEffAxis.Minimum = EffAxis.Minimum;
                        FreezeEffAxis.Maximum = EffAxis.Maximum;
                        FreezeEffAxis.Interval = EffAxis.Interval;

                        FreezePLossAxis.Minimum = PLossAxis.Minimum;
                        FreezePLossAxis.Maximum = PLossAxis.Maximum;
                        FreezePLossAxis.Interval = PLossAxis.Interval;

                        XyAxis.Minimum = LoadAxis.Minimum;
                        XyAxis.Maximum = LoadAxis.Maximum;
                        XyAxis.Interval = LoadAxis.Interval;

                        Y1Axis.Minimum = EffAxis.Minimum;
                        Y1Axis.Maximum = EffAxis.Maximum;
                        Y1Axis.Interval = EffAxis.Interval;

                        Y2Axis.Minimum = PLossAxis.Minimum;
                        Y2Axis.Maximum = PLossAxis.Maximum;
                        Y2Axis.Interval = PLossAxis.Interval;

                        XxAxis.Minimum = LoadAxis.Minimum;
                        XxAxis.Maximum = LoadAxis.Maximum;
                        XxAxis.Interval = LoadAxis.Interval;

                        X1Axis.Minimum = EffAxis.Minimum;
                        X1Axis.Maximum = EffAxis.Maximum;
                        X1Axis.Interval = EffAxis.Interval;

                        X2Axis.Minimum = PLossAxis.Minimum;
                        X2Axis.Maximum = PLossAxis.Maximum;
                        X2Axis.Interval = PLossAxis.Interval;
                    }
                }
            }

        }

        /// <summary>
        /// The position is taken relative to the efficiency series area, so X is measured from that
        /// area's left edge.
        /// </summary>
        private void EfficiencyChart2_MouseMove(object sender, MouseEventArgs e)
        {
            Point ch = e.GetPosition(EfficiencySeries);
            // All six limits must be set, because the casts below to double would fail on a null
            // limit.
            if ((LoadAxis.Minimum != null) &&
                (LoadAxis.Maximum != null) &&
                (EffAxis.Minimum != null) &&
                (EffAxis.Maximum != null) &&
                (PLossAxis.Minimum != null) &&
                (PLossAxis.Maximum != null))
            {
                double xmin = (double)LoadAxis.Minimum;
                double xmax = (double)LoadAxis.Maximum;

                double ymin = (double)EffAxis.Minimum;
                double ymax = (double)EffAxis.Maximum;

                double y2min = (double)PLossAxis.Minimum;
                double y2max = (double)PLossAxis.Maximum;

                double w = EfficiencySeries.ActualWidth;
                double h = EfficiencySeries.ActualHeight;
                double h2 = PLossSeries.ActualHeight;

                // Maps pixel X linearly onto the load range. For example, with xmin 0, xmax 10,
                // width 200 and X 50, the load is 0 + (50/200)·10 = 2.5.
                double cursorLoad = (xmin + (ch.X / w) * (xmax - xmin));
                double cursorEfficiency = 0;
                double cursorPowerLoss = 0;

                // Snaps to the nearest sampled load, so the readout always shows a real data point
                // rather than an interpolated one.
                cursorLoad = FindClosest(LoadCurrentForCursors, cursorLoad);

                // Finds the first position holding the snapped value. If the load list is empty,
                // FindClosest returns 0, IndexOf gives -1 and the guard below returns.
                int index = LoadCurrentForCursors.IndexOf(LoadCurrentForCursors.Where(a => a == cursorLoad).FirstOrDefault());
                // Also stops when the efficiency or power-loss list is shorter than the index, so
                // the three lists never need to be read past their ends.
                if (index < 0 || index >= EfficiencyForCursors.Count || index >= PowerLossForCursors.Count)
                {
                    return;
                }

                cursorEfficiency = EfficiencyForCursors[index];
                cursorPowerLoss = PowerLossForCursors[index];

                // Clamping keeps the crosshair inside the plotted ranges. For example, an
                // efficiency of 101 with ymax 100 becomes 100. The text boxes then show the
                // clamped values too.
                if (cursorLoad < xmin)
                {
                    cursorLoad = xmin;
                }
                else if (cursorLoad > xmax)
                {
                    cursorLoad = xmax;
                }

                if (cursorEfficiency < ymin)
                {
                    cursorEfficiency = ymin;
                }
                else if (cursorEfficiency > ymax)
                {
                    cursorEfficiency = ymax;
                }

                if (cursorPowerLoss < y2min)
                {
                    cursorPowerLoss = y2min;
                }
                else if (cursorPowerLoss > y2max)
                {
                    cursorPowerLoss = y2max;
                }

                // Values are rounded to two decimals and formatted with the current culture.
                tbLoadCurrent.Text = Convert.ToString(Math.Round(cursorLoad, 2));
                tbEfficiency.Text = Convert.ToString(Math.Round(cursorEfficiency, 2));
                tbPLoss.Text = Convert.ToString(Math.Round(cursorPowerLoss, 2));

                // Each crosshair line is a two-point series. The two horizontal lines span the
                // whole load range at the cursor's efficiency and power loss. The two vertical
                // lines stand at the cursor load and span the full efficiency or power-loss range.
                List<KeyValuePair<double, double>> listy1 = new List<KeyValuePair<double, double>>();
                listy1.Add(new KeyValuePair<double, double>(xmin, cursorEfficiency));
                listy1.Add(new KeyValuePair<double, double>(xmax, cursorEfficiency));
                Y1Series.ItemsSource = listy1;

                List<KeyValuePair<double, double>> listy2 = new List<KeyValuePair<double, double>>();
                listy2.Add(new KeyValuePair<double, double>(xmin, cursorPowerLoss));
                listy2.Add(new KeyValuePair<double, double>(xmax, cursorPowerLoss));
                Y2Series.ItemsSource = listy2;

                List<KeyValuePair<double, double>> listx1 = new List<KeyValuePair<double, double>>();
                listx1.Add(new KeyValuePair<double, double>(cursorLoad, ymin));
                listx1.Add(new KeyValuePair<double, double>(cursorLoad, ymax));
                X1Series.ItemsSource = listx1;

                List<KeyValuePair<double, double>> listx2 = new List<KeyValuePair<double, double>>();
                listx2.Add(new KeyValuePair<double, double>(cursorLoad, y2min));
                listx2.Add(new KeyValuePair<double, double>(cursorLoad, y2max));
                X2Series.ItemsSource = listx2;
            }
        }

        /// <summary>
        /// Turns the output-count enum into a number. Any value other than One to Four counts as
        /// one rail.
        /// </summary>
        private double GetNumOfOutputRails(ConverterSpec convSpec)
        {
            double NumOfOutRails;

            switch (convSpec.OutputNum)
            {
                case ConverterSpec.enumOutputNum.One:
                    NumOfOutRails = 1;
                    break;
                case ConverterSpec.enumOutputNum.Two:
                    NumOfOutRails = 2;
                    break;
                case ConverterSpec.enumOutputNum.Three:
                    NumOfOutRails = 3;
                    break;
                case ConverterSpec.enumOutputNum.Four:
                    NumOfOutRails = 4;
                    break;
                default:
                    NumOfOutRails = 1;
                    break;
            }
            return NumOfOutRails;
        }

        /// <summary>
        /// Orders the values by their distance from x and breaks ties by the smaller value. For
        /// numbers {1, 3} and x = 2, both are 1 away, so the result is 1. An empty list gives 0,
        /// the default double.
        /// </summary>
        private double FindClosest(List<double> numbers, double x)
        {
            return numbers
            .Select(number => new { Number = number, Difference = Math.Abs(number - x) }) // Map
            .OrderBy(pair => pair.Difference) // Sort ascending by the differences
            .ThenBy(pair => pair.Number) // Sort ascending by the actual number in case of draw
            .ThenByDescending(pair => pair.Number)
            .Select(pair => pair.Number) // Unmap
            .FirstOrDefault(); // Take the first
        }

        /// <summary>
        /// Each of these query methods returns a deferred query that matches PartName exactly.
        /// Nothing runs until the caller enumerates the result.
        /// </summary>
        private IQueryable<PartList> GetPartList(PrideDor prideDor, string PartName)
        {
            return from Part in prideDor.PartLists
                   where Part.PartName == PartName
                   select Part;
        }
        public IQueryable<InternalComponent> GetIntComp(PrideDor prideDor, string partName)
        {
            return from Part in prideDor.InternalComponents
                   where Part.PartName == partName
                   select Part;
        }

        private IQueryable<IcParameter> GetIcParameters(PrideDor prideDor, string PartName)
        {
            return from Part in prideDor.IcParameters
                   where Part.PartName == PartName
                   select Part;
        }

        /// <summary>
        /// Starts from a default instance, so a missing file or missing elements still return a
        /// usable object. Each ProgramUserInfo element produces a fresh object, so only the last
        /// one is kept.
        /// </summary>
        private ProgramUserInfo mtdGetSavedProgramUserInfo(string fileName)
        {
            ProgramUserInfo progUserInf = new ProgramUserInfo();

            // Is null when loading failed; the error has already been shown to the user by then.
            XElement serializedData = LoadSerializedDataFromFile(fileName);
            if (serializedData != null)
            {
                IEnumerable<XElement> programUserInfoSettings = serializedData.Elements("ProgramUserInfos").Elements("ProgramUserInfo");
                foreach (XElement xe in programUserInfoSettings)
                {
                    progUserInf = (ProgramUserInfo)DeserializeXmlToClass(xe, progUserInf);
                }
            }
            return progUserInf;
        }

        /// <summary>
        /// Any load error is shown as a message box with its stack trace, and null is returned
        /// instead of rethrowing the exception.
        /// </summary>
        private XElement LoadSerializedDataFromFile(string fileName)
        {
            XElement xmlTree;
            try
            {
                xmlTree = XElement.Load(fileName);
            }
            catch (Exception expt)
            {
                MessageBox.Show(expt.StackTrace, expt.Message, MessageBoxButton.OK, MessageBoxImage.Error);
                return null;
            }
            return xmlTree;
        }

        /// <summary>
        /// Builds a new instance of the argument's runtime type, which needs a public parameterless
        /// constructor. It sets each public property that has a child element of the same name.
        /// Properties without a matching element keep the new instance's defaults; the values of
        /// the passed object are never copied.
        /// </summary>
        private Object DeserializeXmlToClass(XElement xml, Object Class)
        {
            Type typeOfClass = Class.GetType();
            Object newObject = Activator.CreateInstance(typeOfClass);
            PropertyInfo[] properties = typeOfClass.GetProperties();
            for (int i = 0; i < properties.Count(); ++i)
            {
                if (xml.Element(properties[i].Name) != null)
                {
                    //get type of properties
                    //set value of properties
                    Object obj = new Object();

                    //check to see if it is an enum first
                    if (properties[i].PropertyType.IsEnum)
                    {
                        // Enum text is tried case-insensitively against enumTopology, then
                        // enumOutputNum, then enumType, and the first one that parses supplies the
                        // value.
                        ConverterSpec.enumTopology enumTest;
                        if (Enum.TryParse(xml.Element(properties[i].Name).Value, true, out enumTest))
                            obj = enumTest;
                        else
                        {
                            ConverterSpec.enumOutputNum enumTest1;
                            if (Enum.TryParse(xml.Element(properties[i].Name).Value, true, out enumTest1))
                                obj = enumTest1;
                            else
                            {
                                ConverterSpec.enumType enumTest2;
                                if (Enum.TryParse(xml.Element(properties[i].Name).Value, true, out enumTest2))
                                    obj = enumTest2;
                            }
                        }
                    }
                    else
                        obj = Convert.ChangeType(xml.Element(properties[i].Name).Value, properties[i].PropertyType, CultureInfo.InvariantCulture);

                    Object[] param = new Object[] { obj };
                    // Assigns through the property's public setter found by name on the new
                    // object.
                    newObject.GetType().GetProperty(properties[i].Name).GetSetMethod().Invoke(newObject, param);
                }
            }
            return newObject;
        }
    }
}
