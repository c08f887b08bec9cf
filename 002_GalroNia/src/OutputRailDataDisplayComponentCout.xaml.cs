/*
 * A templated control that edits the bulk and ceramic output capacitors of one rail, whose
 * OutputRailData is its DataContext. OnApplyTemplate finds the named template parts and wires the
 * buttons and text boxes. A select button opens a modal capacitor library. On confirm, it fills
 * the text boxes, writes scaled capacitances and the voltage rating into this rail's entry in
 * OutputRailDataList, and copies package dimensions onto the DataContext. Selecting a capacitor,
 * pressing Enter or leaving a text box runs UpdateCalculations, which recomputes circuit
 * parameters and refreshes the loop-compensation plots for every rail in the shared list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace GalroNia
{
    public class OutputRailDataDisplayComponentCout : Control
    {
        /// <summary>
        /// Engineering-prefix multipliers; only u is used here, to scale library capacitances in
        /// the select handlers.
        /// </summary>
        const float
            pi = 3.1415927F,

            k = 1e3F,
            Meg = 1e6F,
            m = 1e-3F,
            u = 1e-6F + 1e-13F,
            na = 1e-9F + 1e-12F,
            p = 1e-12F + 1E-18F;


        /// <summary>
        /// Template parts, assigned only in OnApplyTemplate, so they are null until the template
        /// has been applied.
        /// </summary>
        Grid CapacitorParaGrid;
        TextBox CobTextBox;
        TextBox ESRbTextBox;
        TextBox ESLbTextBox;
        TextBox CocTextBox;
        TextBox ESRcTextBox;
        TextBox ESLcTextBox;
        TextBox BulkCapacitorPartNumberTextBox;
        TextBox BulkCapacitorManufacturerTextBox;
        TextBox CeramicCapacitorPartNumberTextBox;
        TextBox CeramicCapacitorManufacturerTextBox;
        TextBox BulkCapacitorNumTextBox;
        TextBox CeramicCapacitorNumTextBox;

        /// <summary>
        /// Every lookup uses an "as" cast and then dereferences the result, so the template must
        /// contain each named part with the right type, or this method throws
        /// NullReferenceException.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();


            //get the buttons
            CapacitorParaGrid = Template.FindName("CapacitorParaGrid", this) as Grid;
            Button coutBulkSelectButton = Template.FindName("CoutBulkSelectButton", this) as Button;
            coutBulkSelectButton.Click += new RoutedEventHandler(coutBulkSelectButton_Click);
            Button coutCerSelectButton = Template.FindName("CoutCerSelectButton", this) as Button;
            coutCerSelectButton.Click += new RoutedEventHandler(coutCerSelectButton_Click);
            CobTextBox = Template.FindName("CobTextBox", this) as TextBox;
            CobTextBox.KeyDown += new System.Windows.Input.KeyEventHandler(TextBox_KeyDown);
            CobTextBox.LostKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler(TextBox_LostKeyboardFocus);
            ESRbTextBox = Template.FindName("ESRbTextBox", this) as TextBox;
            ESRbTextBox.KeyDown += new System.Windows.Input.KeyEventHandler(TextBox_KeyDown);
            ESRbTextBox.LostKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler(TextBox_LostKeyboardFocus);
            ESLbTextBox = Template.FindName("ESLbTextBox", this) as TextBox;
            ESLbTextBox.KeyDown += new System.Windows.Input.KeyEventHandler(TextBox_KeyDown);
            ESLbTextBox.LostKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler(TextBox_LostKeyboardFocus);
            CocTextBox = Template.FindName("CocTextBox", this) as TextBox;
            CocTextBox.KeyDown += new System.Windows.Input.KeyEventHandler(TextBox_KeyDown);
            CocTextBox.LostKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler(TextBox_LostKeyboardFocus);
            ESRcTextBox = Template.FindName("ESRcTextBox", this) as TextBox;
            ESRcTextBox.KeyDown += new System.Windows.Input.KeyEventHandler(TextBox_KeyDown);
            ESRcTextBox.LostKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler(TextBox_LostKeyboardFocus);
            ESLcTextBox = Template.FindName("ESLcTextBox", this) as TextBox;
            ESLcTextBox.KeyDown += new System.Windows.Input.KeyEventHandler(TextBox_KeyDown);
            ESLcTextBox.LostKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler(TextBox_LostKeyboardFocus);
            BulkCapacitorNumTextBox = Template.FindName("BulkCapacitorNumTextBox", this) as TextBox;
            BulkCapacitorNumTextBox.KeyDown += new System.Windows.Input.KeyEventHandler(TextBox_KeyDown);
            BulkCapacitorNumTextBox.LostKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler(TextBox_LostKeyboardFocus);
            BulkCapacitorPartNumberTextBox = Template.FindName("BulkCapacitorPartNumberTextBox", this) as TextBox;
            BulkCapacitorPartNumberTextBox.KeyDown += new System.Windows.Input.KeyEventHandler(TextBox_KeyDown);
            BulkCapacitorPartNumberTextBox.LostKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler(TextBox_LostKeyboardFocus);
            BulkCapacitorManufacturerTextBox = Template.FindName("BulkCapacitorManufacturerTextBox", this) as TextBox;
            BulkCapacitorManufacturerTextBox.KeyDown += new System.Windows.Input.KeyEventHandler(TextBox_KeyDown);
            BulkCapacitorManufacturerTextBox.LostKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler(TextBox_LostKeyboardFocus);
            CeramicCapacitorPartNumberTextBox = Template.FindName("CeramicCapacitorPartNumberTextBox", this) as TextBox;
            CeramicCapacitorPartNumberTextBox.KeyDown += new System.Windows.Input.KeyEventHandler(TextBox_KeyDown);
            CeramicCapacitorPartNumberTextBox.LostKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler(TextBox_LostKeyboardFocus);
            CeramicCapacitorManufacturerTextBox = Template.FindName("CeramicCapacitorManufacturerTextBox", this) as TextBox;
            CeramicCapacitorManufacturerTextBox.KeyDown += new System.Windows.Input.KeyEventHandler(TextBox_KeyDown);
            CeramicCapacitorManufacturerTextBox.LostKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler(TextBox_LostKeyboardFocus);
            CeramicCapacitorNumTextBox = Template.FindName("CeramicCapacitorNumTextBox", this) as TextBox;
            CeramicCapacitorNumTextBox.KeyDown += new System.Windows.Input.KeyEventHandler(TextBox_KeyDown);
            CeramicCapacitorNumTextBox.LostKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler(TextBox_LostKeyboardFocus);
        }

        /// <summary>
        /// Holds the capacitor from the last confirmed library selection;
        /// UpdateCapacitorDimensionsToOutputRailData reads its dimensions after a select handler
        /// replaces it.
        /// </summary>
        Capacitorpara Capacitorpara = new Capacitorpara();
        /// <summary>
        /// Must be filled from outside with one entry per rail, ordered so that RailNumber n sits
        /// at index n - 1; both select handlers and UpdateCalculations index into it directly.
        /// </summary>
        public List<OutputRailData> OutputRailDataList = new List<OutputRailData>();

        /// <summary>
        /// Opens the library filtered to bulk parts for the current rail and, on OK, applies the
        /// chosen part to the bulk fields.
        /// </summary>
        public void coutBulkSelectButton_Click(object sender, RoutedEventArgs e)
        {

            CapacitorLibraryWindow capWindow = new CapacitorLibraryWindow("Capacitors", (OutputRailData)DataContext, "BULK", "Output");
            // RailNumber is converted to a 1-based index, e.g. rail "2" maps to list slot 1; a
            // RailNumber outside the list's range throws.
            int RailNumIndex = Convert.ToInt16(((OutputRailData)DataContext).RailNumber);
            // Puts the DataContext object itself into the list slot, so the writes through the
            // list below and the dimension writes on DataContext reach the same object.
            OutputRailDataList[RailNumIndex - 1] = (OutputRailData)DataContext;
            // ShowDialog blocks until the window closes; DialogResult is a nullable bool, so a
            // cancelled or closed window (false or null) changes nothing.
            capWindow.ShowDialog();

            if (capWindow.DialogResult == true)
            {
                Capacitorpara = capWindow.selectedCapacitor;

                // The text boxes show the library values unscaled, while the rail data below
                // stores them multiplied by u.
                CobTextBox.Text = Convert.ToString(Capacitorpara.Capacitance);
                ESRbTextBox.Text = Convert.ToString(Capacitorpara.ESR);
                ESLbTextBox.Text = Convert.ToString(Capacitorpara.ESL);
                BulkCapacitorPartNumberTextBox.Text = Capacitorpara.PartName;
                BulkCapacitorManufacturerTextBox.Text = Capacitorpara.Vendor;

                // Scales the library value by u and rounds to 9 decimal places, e.g. 22 becomes
                // about 2.2e-5 and is stored as 0.000022.
                OutputRailDataList[RailNumIndex - 1].CobAtHalfRated = Math.Round((Capacitorpara.CapacitanceAtHalfRatedVoltage) * u, 9);
                OutputRailDataList[RailNumIndex - 1].CobAtFullRated = Math.Round((Capacitorpara.CapacitanceAtFullRatedVoltage) * u, 9);
                OutputRailDataList[RailNumIndex - 1].CobAtNoVoltage = Math.Round((Capacitorpara.CapacitanceAtNoVoltage) * u, 9);
                OutputRailDataList[RailNumIndex - 1].CobVoltageRating = Capacitorpara.VoltageRating;

                // Recalculation runs over all rails, because the circuit parameters of each rail
                // are computed from the whole list.
                UpdateCalculations();
                UpdateCapacitorDimensionsToOutputRailData("Bulk");

            }
        }

        /// <summary>
        /// Mirrors the bulk handler for ceramic parts, writing the Coc fields and ceramic text
        /// boxes instead.
        /// </summary>
        public void coutCerSelectButton_Click(object sender, RoutedEventArgs e)
        {

            CapacitorLibraryWindow capWindow = new CapacitorLibraryWindow("Capacitors", (OutputRailData)DataContext, "CERAMIC", "Output");
            int RailNumIndex = Convert.ToInt16(((OutputRailData)DataContext).RailNumber);
            OutputRailDataList[RailNumIndex - 1] = (OutputRailData)DataContext;
            capWindow.ShowDialog();

            if (capWindow.DialogResult == true)
            {
                Capacitorpara = capWindow.selectedCapacitor;

                CocTextBox.Text = Convert.ToString(Capacitorpara.Capacitance);
                ESRcTextBox.Text = Convert.ToString(Capacitorpara.ESR);
                ESLcTextBox.Text = Convert.ToString(Capacitorpara.ESL);
                CeramicCapacitorPartNumberTextBox.Text = Capacitorpara.PartName;
                CeramicCapacitorManufacturerTextBox.Text = Capacitorpara.Vendor;

                OutputRailDataList[RailNumIndex - 1].CocAtHalfRated = Math.Round((Capacitorpara.CapacitanceAtHalfRatedVoltage) * u, 9);
                OutputRailDataList[RailNumIndex - 1].CocAtFullRated = Math.Round((Capacitorpara.CapacitanceAtFullRatedVoltage) * u, 9);
                OutputRailDataList[RailNumIndex - 1].CocAtNoVoltage = Math.Round((Capacitorpara.CapacitanceAtNoVoltage) * u, 9);
                OutputRailDataList[RailNumIndex - 1].CocVoltageRating = Capacitorpara.VoltageRating;

                UpdateCalculations();
                UpdateCapacitorDimensionsToOutputRailData("Ceramic");
            }
        }

        /// <summary>
        /// Matches the exact, case-sensitive strings "Bulk" or "Ceramic"; any other value leaves
        /// the DataContext unchanged.
        /// </summary>
        private void UpdateCapacitorDimensionsToOutputRailData(string CapacitorType)
        {
            if (CapacitorType == "Bulk")
            {
                ((OutputRailData)DataContext).BulkCapacitorLength = Capacitorpara.Length;
                ((OutputRailData)DataContext).BulkCapacitorWidth = Capacitorpara.Width;
                ((OutputRailData)DataContext).BulkCapacitorHeight = Capacitorpara.Height;
                ((OutputRailData)DataContext).BulkCapacitorPackage = Capacitorpara.CaseSize;
            }
            if (CapacitorType == "Ceramic")
            {
                ((OutputRailData)DataContext).CeramicCapacitorLength = Capacitorpara.Length;
                ((OutputRailData)DataContext).CeramicCapacitorWidth = Capacitorpara.Width;
                ((OutputRailData)DataContext).CeramicCapacitorHeight = Capacitorpara.Height;
                ((OutputRailData)DataContext).CeramicCapacitorPackage = Capacitorpara.CaseSize;
            }
        }

        /// <summary>
        /// For each rail in turn, this recomputes its circuit parameters, syncs the input RMS
        /// currents, and redraws its six plots. An empty list makes the loop do nothing, so index 0
        /// is never read in that case.
        /// </summary>
        private void UpdateCalculations()
        {
            for (int i = 0; i < OutputRailDataList.Count(); i++)
            {
                // Each rail is updated with the first rail's PartTopology and the full list, so
                // rail 0 decides the topology for all rails.
                OutputRailDataList[i].circuitPara.UpdateCircuitPara(OutputRailDataList[0].PartTopology, OutputRailDataList);
                // When there are two or more rails, every rail takes IinRMS and IinRMSAtVinMax
                // from the rail at index 1. This copy repeats after each rail's update, so later
                // rails see the values as they stand at that point.
                for (int j = 0; j < OutputRailDataList.Count(); j++)
                {
                    if (OutputRailDataList.Count() > 1)
                    {
                        OutputRailDataList[j].circuitPara.IinRMS = OutputRailDataList[1].circuitPara.IinRMS;
                        OutputRailDataList[j].circuitPara.IinRMSAtVinMax = OutputRailDataList[1].circuitPara.IinRMSAtVinMax;
                    }
                }
                // The false arguments passed here and to the load-transient plot are the same on
                // every call from this control.
                OutputRailDataList[i].loopCompCtrl.UpdateBodePlot(false);
                OutputRailDataList[i].loopCompCtrl.UpdateFeedbackPlot();
                OutputRailDataList[i].loopCompCtrl.UpdateOutputImpedancePlot();
                OutputRailDataList[i].loopCompCtrl.UpdateIthToVoutPlot();
                OutputRailDataList[i].loopCompCtrl.UpdateCompensatorPlot();
                OutputRailDataList[i].loopCompCtrl.UpdateLoadTransientMethod2Plot(false);
            }
        }

        /// <summary>
        /// Only Enter triggers a recalculation; other keys just edit the text.
        /// </summary>
        private void TextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Enter) { UpdateCalculations(); }
        }

        /// <summary>
        /// Runs whenever a text box loses focus, so pressing Enter and then leaving the box
        /// recalculates twice.
        /// </summary>
        private void TextBox_LostKeyboardFocus(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            UpdateCalculations();
        }
    }
}
