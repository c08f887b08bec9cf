/*
 * Lets the user pick an inductor for one output rail and pushes that change through every rail's
 * calculations. The control's DataContext is the rail's OutputRailData, and OutputRailDataList
 * must hold an entry for each rail number before the select button is used. A chosen part fills
 * the four text boxes and the rail's inductor fields. UpdateCalculations then reruns circuit
 * parameters, plots and loss estimates for every rail, and pressing Enter in any of the boxes or
 * leaving one reruns them too.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.Generic;

namespace GalroNia
{
    public class OutputRailDataDisplayComponentL : Control
    {
        private Grid InductorParaGrid;
        private TextBox LTextBox;
        private TextBox DCRTextBox;
        private TextBox InductorPartNumberTextBox;
        private TextBox InductorManufacturerTextBox;

        /// <summary>
        /// The template must contain each named element: a missing one leaves a null field, and the
        /// event subscription that follows it throws.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            this.InductorParaGrid = this.Template.FindName("InductorParaGrid", this) as Grid;
            var inductorSelectButton = this.Template.FindName("InductorSelectButton", this) as Button;
            inductorSelectButton.Click += new RoutedEventHandler(inductorSelectButton_Click);

            this.LTextBox = this.Template.FindName("LTextBox", this) as TextBox;
            this.LTextBox.KeyDown += new KeyEventHandler(TextBox_KeyDown);
            this.LTextBox.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(TextBox_LostKeyboardFocus);
            this.DCRTextBox = this.Template.FindName("DCRTextBox", this) as TextBox;
            this.DCRTextBox.KeyDown += new KeyEventHandler(TextBox_KeyDown);
            this.DCRTextBox.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(TextBox_LostKeyboardFocus);
            this.InductorPartNumberTextBox = this.Template.FindName("InductorPartNumberTextBox", this) as TextBox;
            this.InductorPartNumberTextBox.KeyDown += new KeyEventHandler(TextBox_KeyDown);
            this.InductorPartNumberTextBox.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(TextBox_LostKeyboardFocus);
            this.InductorManufacturerTextBox = this.Template.FindName("InductorManufacturerTextBox", this) as TextBox;
            this.InductorManufacturerTextBox.KeyDown += new KeyEventHandler(TextBox_KeyDown);
            this.InductorManufacturerTextBox.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(TextBox_LostKeyboardFocus);
        }

        /// <summary>
        /// Holds the last inductor picked from the library and starts as a fresh instance until a
        /// dialog returns true.
        /// </summary>
        Inductorpara Inductorpara = new Inductorpara();
        /// <summary>
        /// Indexed by RailNumber minus one in the click handler, so it needs an entry for every
        /// rail number before any click.
        /// </summary>
        public List<OutputRailData> OutputRailDataList = new List<OutputRailData>();
        public OutputRailDataDisplayComponentL()
        {
        }

        public void inductorSelectButton_Click(Object sender, RoutedEventArgs e)
        {
            InductorLibraryWindow InductorLibraryWindow = new InductorLibraryWindow("Inductors", (OutputRailData)this.DataContext);
            // Rail numbers are one-based, so RailNumber 3 writes slot 2. An index past the list's
            // end throws ArgumentOutOfRangeException, and a value outside the Int16 range throws
            // OverflowException.
            int RowNumber = Convert.ToInt16(((OutputRailData)this.DataContext).RailNumber);
            // Stores the bound rail in its slot so that the recalculation loop works on this same
            // object.
            OutputRailDataList[RowNumber - 1] = (OutputRailData)this.DataContext;
            InductorLibraryWindow.ShowDialog();
            // DialogResult is nullable, and cancelling or closing the dialog leaves it false or
            // null, so nothing changes.
            if (InductorLibraryWindow.DialogResult == true)
            {
                Inductorpara = InductorLibraryWindow.selectedInductor;
                LTextBox.Text = Convert.ToString(Inductorpara.Inductance);
                DCRTextBox.Text = Convert.ToString(Inductorpara.DCR);
                InductorPartNumberTextBox.Text = Inductorpara.PartName;
                InductorManufacturerTextBox.Text = Inductorpara.Vendor;
                // The rail's inductor fields must be written before the recalculation, which reads
                // every rail from the list.
                UpdateInductorInfoToOutputRailData();
                UpdateCalculations();
            }
        }

        /// <summary>
        /// Copies the picked part's size and current ratings into the bound rail. It then derives
        /// the winding-to-ambient thermal resistance from the heating current, that current's
        /// temperature rise and the rail's own DCR, rounded to one decimal place.
        /// </summary>
        private void UpdateInductorInfoToOutputRailData()
        {
            ((OutputRailData)this.DataContext).InductorLength = Inductorpara.Length;
            ((OutputRailData)this.DataContext).InductorWidth = Inductorpara.Width;
            ((OutputRailData)this.DataContext).InductorHeight = Inductorpara.Height;
            ((OutputRailData)this.DataContext).InductorIsat = Inductorpara.IsatCurrent;
            ((OutputRailData)this.DataContext).InductorIheat = Inductorpara.TempRiseCurrent;
            ((OutputRailData)this.DataContext).InductorTheat = Inductorpara.TempRiseTemp;
            ((OutputRailData)this.DataContext).InductorThetaWA =
                Math.Round(((OutputRailData)this.DataContext).circuitPara.CalcInductorThetaWA(((OutputRailData)this.DataContext).InductorIheat, 
                ((OutputRailData)this.DataContext).InductorTheat, ((OutputRailData)this.DataContext).DCR),1);
        }

        /// <summary>
        /// Recalculates each rail in list order, passing rail 0's topology and the whole list every
        /// time, so an edit to one rail feeds into every rail's results; an empty list does
        /// nothing.
        /// </summary>
        private void UpdateCalculations()
        {
            for (int i = 0; i < OutputRailDataList.Count(); i++)
            {
                //Update the Circuit Parameters, Loop Compensation and Performance
                OutputRailDataList[i].circuitPara.UpdateCircuitPara(OutputRailDataList[0].PartTopology, OutputRailDataList);

                for (int j = 0; j < OutputRailDataList.Count(); j++)
                {
                    // With two or more rails, every rail takes the input RMS currents of the rail
                    // at index 1, overwriting its own values; a single rail keeps its own.
                    if (OutputRailDataList.Count() > 1)
                    {
                        OutputRailDataList[j].circuitPara.IinRMS = OutputRailDataList[1].circuitPara.IinRMS;
                        OutputRailDataList[j].circuitPara.IinRMSAtVinMax = OutputRailDataList[1].circuitPara.IinRMSAtVinMax;
                    }
                }
                
                // Within each pass, the plot and loss updates for rail i follow that rail's
                // circuit update.
                OutputRailDataList[i].loopCompCtrl.UpdateBodePlot(false);
                OutputRailDataList[i].loopCompCtrl.UpdateFeedbackPlot();
                OutputRailDataList[i].loopCompCtrl.UpdateOutputImpedancePlot();
                OutputRailDataList[i].loopCompCtrl.UpdateIthToVoutPlot();
                OutputRailDataList[i].loopCompCtrl.UpdateCompensatorPlot();
                OutputRailDataList[i].loopCompCtrl.UpdateLoadTransientMethod2Plot(false);
                OutputRailDataList[i].lossEstimateCtrl.UpdateForEfficiencyEstimates(false);
            }

        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter triggers the update, and other keys just edit the text.
            if (e.Key == Key.Enter)
                UpdateCalculations();
        }

        private void TextBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Leaving a box commits an edit even without Enter, and each loss of focus redoes the
            // full recalculation for all rails.
            UpdateCalculations();
        }

    }
}
