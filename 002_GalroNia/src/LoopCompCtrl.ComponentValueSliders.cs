/*
 * Handles edits to LoopCompCtrl's compensation-part and operating-point controls. Each edit is
 * written into outputRailData, and UpdateValuesAndPlots is then called to recompute and redraw.
 * For Rth and the capacitors, typed text is parsed for the current culture and passed to
 * circuitPara's find method. The result is scaled from kOhm or pF to ohms or farads and stored,
 * while the matching slider stays in the entered units. Each part slider shows one of several
 * overlapping sub-ranges at a time, and its Update…Slider_Range method swaps to the neighbouring
 * sub-range, simulating a mouse-up, when a drag reaches a boundary. Buck-Boost mode selection, a
 * mode-dependent button and clearing of the chart cursors on mouse leave make up the rest.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Resources;
using System.Windows.Shapes;
using System.Windows.Controls.DataVisualization;
using System.Xml.Serialization;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data.Common;
using System.Xml.Linq;
using System.Data.SqlServerCe;
using System.Globalization;
using System.Windows.Input;
using System.Numerics;
using MathNet.Numerics.Interpolation;
using Microsoft.Win32;
using System.Data.OleDb;
using System.Windows.Controls.DataVisualization.Charting;

namespace GalroNia
{
    public partial class LoopCompCtrl : Control
    {
        #region Resistor and Capacitor Value Selection

        #region RESISTOR Rth

        /// <summary>
        /// Only Enter does anything here. Typed text in a box wired to this handler takes effect on
        /// Enter or when keyboard focus leaves.
        /// </summary>
        private void textboxCtrl_KeyDown(object sender, KeyEventArgs e)
        {
            if( e.Key == Key.Enter )
                textboxCtrl_TextChanged(sender) ;
        }

        /// <summary>
        /// This is the second commit path, so a value that is typed and then left by tabbing or
        /// clicking elsewhere is applied the same way as one confirmed with Enter.
        /// </summary>
        private void textboxCtrl_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            textboxCtrl_TextChanged(sender);
        }

        /// <summary>
        /// Both commit paths above share this method. sender is accepted but never read, so every
        /// textbox using these handlers triggers the same whole recompute rather than an update of
        /// its own value alone.
        /// </summary>
        private void textboxCtrl_TextChanged(object sender)
        {
            UpdateValuesAndPlots();
        }

        /// <summary>
        /// Commits a typed Rth. The text is parsed with the current culture's name, so the decimal
        /// separator of that culture is honoured. Only Item2 of the returned tuple is used as the
        /// number; Item1 is not consulted before the value is passed on.
        /// </summary>
        private void RthtextboxCtrl_LostFocus(object sender, RoutedEventArgs e)
        {
            // The cast uses as, so the handler assumes it is wired only to a TextBox; any other
            // sender leaves textbox null and reading Text throws.
            TextBox textbox = sender as TextBox;

            string culture = CultureInfo.CurrentCulture.Name;
            var CheckIfNumAndReturnData = CheckIfNumAndReturnManyConsiderCulture(textbox.Text, culture);
            double TargetValueEntry = CheckIfNumAndReturnData.Item2;

            //find nearest value
            double FoundResistorNearTargetValue = outputRailData.circuitPara.FindResistorValue(TargetValueEntry);
            // Example: if the lookup returns 4.99, outputRailData.Rth becomes 4990 ohms. The
            // slider call below receives the unscaled 4.99, so the slider works in kOhm while
            // outputRailData holds ohms.
            double Scale = 1e3 ;		//input user resistor is in kOhm 
            // The stored value is the one returned by FindResistorValue, not the raw entry. Both
            // arguments of the range call that follows are that same value, which selects the
            // equal-value branch of UpdateRthSlider_Range.
            outputRailData.Rth = FoundResistorNearTargetValue * Scale;

            //// Also update the slider here after getting the TextBox Value,
            UpdateRthSlider_Range(FoundResistorNearTargetValue,FoundResistorNearTargetValue);
        }

        /// <summary>
        /// Enter commits at once by reusing the LostFocus logic, passing the key event as its
        /// RoutedEventArgs. Tab is left out; it normally moves focus, and leaving the box runs the
        /// LostFocus commit anyway. Every other key, including digits and Backspace, widens the
        /// slider while the user is still typing.
        /// </summary>
        private void RthtextboxCtrl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
                RthtextboxCtrl_LostFocus(sender, e);
            else if (e.Key != Key.Tab)
            {
                SetRthSliderToFullRange();
            }
        }

        /// <summary>
        /// Widens RthSlider to 0–499, which covers both sub-ranges used by UpdateRthSlider_Range
        /// (0–23.2 and 22.6–499), so any entry can be shown before it is committed.
        /// </summary>
        public void SetRthSliderToFullRange()
        {
            // if IcPara for resistor is NOT allowing for selectable resistor value, 
            // set the Resistor slider range to the full range
            if (outputRailData.icPara.HasSelectableRth)
                return;

            // This line is reached only when HasSelectableRth is false; when it is true the method
            // returns first and the slider limits stay as they were.
            RthSlider.Minimum = 0.0;
            // 499 equals xRange1_Max in UpdateRthSlider_Range, so the two values have to be
            // changed together.
            RthSlider.Maximum = 499.0;
        }

        #endregion

        #region CAPACITOR Cth
        /// <summary>
        /// Follows the same path as the Rth handler: culture-aware parse, lookup through
        /// FindCapacitorValue, scaling to farads into outputRailData.Cth, then the slider range
        /// call with the unscaled pF value.
        /// </summary>
        private void CthtextboxCtrl_LostFocus(object sender, RoutedEventArgs e)
        {
            // Like the Rth handler, this needs a TextBox sender, or reading Text throws.
            TextBox textbox = sender as TextBox;

            string culture = CultureInfo.CurrentCulture.Name;
            var CheckIfNumAndReturnData = CheckIfNumAndReturnManyConsiderCulture(textbox.Text, culture);
            double TargetValueEntry = CheckIfNumAndReturnData.Item2;

            //find nearest value

            double FoundCapacitorNearTargetValue = outputRailData.circuitPara.FindCapacitorValue(TargetValueEntry);
            // Example: a looked-up value of 330 is stored as 330 × 10^-12, i.e. 330 pF expressed
            // in farads. Every capacitor handler in this file uses this same factor.
            double Scale = Math.Pow( 10 , -12);		//input user capacitor is in pF  
            outputRailData.Cth = FoundCapacitorNearTargetValue * Scale;

            //// Also update the slider here after getting the TextBox Value,
            UpdateCthSlider_Range(FoundCapacitorNearTargetValue,FoundCapacitorNearTargetValue);
        }

        /// <summary>
        /// Uses the same key rule as Rth: Enter commits, Tab passes through, and any other key
        /// widens CthSlider to its full range.
        /// </summary>
        private void CthtextboxCtrl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
                CthtextboxCtrl_LostFocus(sender, e);
            else if (e.Key != Key.Tab)
            {
                SetCthSliderToFullRange();
            }
        }

        /// <summary>
        /// Unlike SetRthSliderToFullRange, this has no part-capability check, so CthSlider is
        /// always widened to 0–Meg. Meg is also the top of the highest sub-range in
        /// UpdateCthSlider_Range.
        /// </summary>
        public void SetCthSliderToFullRange()
        {
            CthSlider.Minimum = 0.0;
            CthSlider.Maximum = Meg;
        }
        #endregion

        #region CAPACITOR Cthp
        /// <summary>
        /// The same flow as Cth, but the result goes to outputRailData.Cthp and the slider handled
        /// is CthpSlider.
        /// </summary>
        private void CthptextboxCtrl_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox textbox = sender as TextBox;

            string culture = CultureInfo.CurrentCulture.Name;
            var CheckIfNumAndReturnData = CheckIfNumAndReturnManyConsiderCulture(textbox.Text, culture);
            double TargetValueEntry = CheckIfNumAndReturnData.Item2;

            //find nearest value
            double FoundCapacitorNearTargetValue = outputRailData.circuitPara.FindCapacitorValue(TargetValueEntry);
            
            // Same pF-to-farad factor as the other capacitor entries, so outputRailData.Cthp is
            // held in farads.
            double Scale = Math.Pow( 10 , -12);		//input user capacitor is in pF  
            outputRailData.Cthp = FoundCapacitorNearTargetValue * Scale;

            //// Also update the slider here after getting the TextBox Value,
            UpdateCthpSlider_Range(FoundCapacitorNearTargetValue,FoundCapacitorNearTargetValue);
        }

        /// <summary>
        /// Enter commits through the LostFocus handler, and any key other than Tab widens
        /// CthpSlider.
        /// </summary>
        private void CthptextboxCtrl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
                CthptextboxCtrl_LostFocus(sender, e);
            else if (e.Key != Key.Tab)
            {
                SetCthpSliderToFullRange();
            }
        }

        /// <summary>
        /// The full range 0–Meg matches the top sub-range of UpdateCthpSlider_Range.
        /// </summary>
        public void SetCthpSliderToFullRange()
        {
            CthpSlider.Minimum = 0.0;
            CthpSlider.Maximum = Meg;
        }
        #endregion Cthp

        #region CAPACITOR Cc
        /// <summary>
        /// The same flow again; the looked-up pF value goes into outputRailData.Ccomp and drives
        /// CcompSlider.
        /// </summary>
        private void CcomptextboxCtrl_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox textbox = sender as TextBox;

            string culture = CultureInfo.CurrentCulture.Name;
            var CheckIfNumAndReturnData = CheckIfNumAndReturnManyConsiderCulture(textbox.Text, culture);
            double TargetValueEntry = CheckIfNumAndReturnData.Item2;

            //find nearest value
            double FoundCapacitorNearTargetValue = outputRailData.circuitPara.FindCapacitorValue(TargetValueEntry);

            double Scale = Math.Pow( 10 , -12 );		//input user capacitor is in pF  
            // outputRailData.Ccomp is held in farads, while CcompSlider, like the other capacitor
            // sliders, works in pF.
            outputRailData.Ccomp = FoundCapacitorNearTargetValue * Scale;

            //// Also update the slider here after getting the TextBox Value,
            UpdateCcompSlider_Range(FoundCapacitorNearTargetValue,FoundCapacitorNearTargetValue);
        }

        /// <summary>
        /// Enter commits, Tab passes through, and any other key widens CcompSlider to 0–Meg.
        /// </summary>
        private void CcomptextboxCtrl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
                CcomptextboxCtrl_LostFocus(sender, e);
            else if (e.Key != Key.Tab)
            {
                SetCcompSliderToFullRange();
            }
        }

        /// <summary>
        /// Matches the top bound of UpdateCcompSlider_Range, which also ends at Meg.
        /// </summary>
        public void SetCcompSliderToFullRange()
        {
            CcompSlider.Minimum = 0.0;
            CcompSlider.Maximum = Meg;
        }

        #endregion Cc

        #region CAPACITOR CFT 
        /// <summary>
        /// The result is written to outputRailData.CfbTopActual, and the slider that follows is
        /// CtopSlider, although the method names here use Cff.
        /// </summary>
        private void CfftextboxCtrl_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox textbox = sender as TextBox;

            string culture = CultureInfo.CurrentCulture.Name;
            var CheckIfNumAndReturnData = CheckIfNumAndReturnManyConsiderCulture(textbox.Text, culture);
            double TargetValueEntry = CheckIfNumAndReturnData.Item2;

            //find nearest value
            double FoundCapacitorNearTargetValue = outputRailData.circuitPara.FindCapacitorValue(TargetValueEntry);

            double Scale = Math.Pow( 10 , -12);		//input user capacitor is in pF  
            // CfbTopActual is held in farads; the slider call below keeps the pF value.
            outputRailData.CfbTopActual = FoundCapacitorNearTargetValue * Scale;

            //// Also update the slider here after getting the TextBox Value,
            UpdateCffSlider_Range(FoundCapacitorNearTargetValue, FoundCapacitorNearTargetValue);

        }

        /// <summary>
        /// Enter commits through CfftextboxCtrl_LostFocus, and any key other than Tab widens
        /// CtopSlider.
        /// </summary>
        private void CfftextboxCtrl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
                CfftextboxCtrl_LostFocus(sender, e);
            else if (e.Key != Key.Tab)
            {
                SetCffSliderToFullRange();
            }
        }

        /// <summary>
        /// The full range stops at 10000, the top of xRange1 in UpdateCffSlider_Range. Unlike Cth,
        /// Cthp and Cc, it does not use Meg.
        /// </summary>
        public void SetCffSliderToFullRange()
        {
            CtopSlider.Minimum = 0.0 ;
            CtopSlider.Maximum = 10000.0 ;
        }
        #endregion CAPACITOR CFT

        #region CAPACITOR CFL
        
        /// <summary>
        /// The result is written to outputRailData.CfbBotActual, and the slider is CbotSlider.
        /// </summary>
        private void CflttextboxCtrl_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox textbox = sender as TextBox;

            string culture = CultureInfo.CurrentCulture.Name;
            var CheckIfNumAndReturnData = CheckIfNumAndReturnManyConsiderCulture(textbox.Text, culture);
            double TargetValueEntry = CheckIfNumAndReturnData.Item2;

            //find nearest value
            double FoundCapacitorNearTargetValue = outputRailData.circuitPara.FindCapacitorValue(TargetValueEntry);

            double Scale = Math.Pow( 10 , -12)   ;		//input user capacitor is in pF  
            // CfbBotActual is held in farads, computed from the looked-up pF value.
            outputRailData.CfbBotActual = FoundCapacitorNearTargetValue * Scale;

            //// Also update the slider here after getting the TextBox Value,
            UpdateCfltSlider_Range(FoundCapacitorNearTargetValue, FoundCapacitorNearTargetValue);
        }

        /// <summary>
        /// Enter commits through CflttextboxCtrl_LostFocus, and any key other than Tab widens
        /// CbotSlider.
        /// </summary>
        private void CflttextboxCtrl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
                CflttextboxCtrl_LostFocus(sender, e);
            else if (e.Key != Key.Tab)
            {
                SetCfltSliderToFullRange();
            }
        }

        /// <summary>
        /// The limits match the 0–10000 span covered by the two sub-ranges of
        /// UpdateCfltSlider_Range.
        /// </summary>
        public void SetCfltSliderToFullRange()
        {
            CbotSlider.Minimum = 0.0 ;
            CbotSlider.Maximum = 10000.0 ;
        }
        #endregion CAPACITOR CFL

        #region Ztop and Zbot
        /// <summary>
        /// The recompute runs only after DesignWindowIsLoaded is true. Changes made before that
        /// only move the slider and leave the plots as they were.
        /// </summary>
        private void Z1Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            /// Check if IC is loaded first before updating !! 
            if (DesignWindowIsLoaded)
            {
                /// Update here if and only if the IC is loaded 
                UpdateValuesAndPlots();
            }
        }

        /// <summary>
        /// Same loaded guard as Z1; only the value source differs.
        /// </summary>
        private void Z2Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            /// Check if IC is loaded first before updating !! 
            if (DesignWindowIsLoaded)
            {
                UpdateValuesAndPlots();
            }
        }
        #endregion Z1 Z2

        #region P1 and P2
        /// <summary>
        /// Recomputes for P1 changes only once the design window is flagged loaded.
        /// </summary>
        private void P1Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (DesignWindowIsLoaded)
            {
                UpdateValuesAndPlots();
            }
        }

        /// <summary>
        /// Same guard for P2.
        /// </summary>
        private void P2Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (DesignWindowIsLoaded)
            {
                UpdateValuesAndPlots();
            }
        }
        #endregion P1 and P2

        /// <summary>
        /// Same guard; the compensator gain has no range switching, so the change goes straight to
        /// the recompute.
        /// </summary>
        private void CompensatorGainSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (DesignWindowIsLoaded)
            {
                /// Update Right Away since we are changing value directly 
                UpdateValuesAndPlots();
            }
        }

        /// <summary>
        /// Unchecks checkboxSetActualToTarget each time keyboard focus leaves this textbox, whether
        /// or not the text was changed.
        /// </summary>
        private void VoltageModeCompTB_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            checkboxSetActualToTarget.IsChecked = false;
        }

        /// <summary>
        /// A separate handler on logical focus loss does the recompute; it does not touch the
        /// checkbox.
        /// </summary>
        private void VoltageModeCompTB_LostFocus(object sender, RoutedEventArgs e)
        {
            UpdateValuesAndPlots();
        }

        /// <summary>
        /// Issues a left-button-up at the current cursor position through mouse_event, reading
        /// screen coordinates from the Windows Forms Cursor. The range-switch methods call this so
        /// that a thumb drag in progress ends at the moment the slider's Minimum and Maximum change
        /// under the pointer.
        /// </summary>
        private void SimulateMouseUp()
        {
            int posX = System.Windows.Forms.Cursor.Position.X;
            int posY = System.Windows.Forms.Cursor.Position.Y;
            const uint MOUSEEVENTF_LEFTUP = 0x4;
            mouse_event(MOUSEEVENTF_LEFTUP | 0x8000, posX, posY, 0, 0);
        }

        #region Rth Slider
        /// <summary>
        /// The sub-range is adjusted from e.OldValue to e.NewValue before UpdateValuesAndPlots
        /// runs, so the slider already has its new limits when the recompute happens.
        /// </summary>
        private void RthSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (DesignWindowIsLoaded)
            {
                UpdateRthSlider_Range(e.OldValue, e.NewValue);

                UpdateValuesAndPlots();

            }
        }

        /// <summary>
        /// Splits Rth into two overlapping sub-ranges in kOhm, 0–23.2 and 22.6–499, and picks one
        /// from NextValue. Values up to 22.6 use the low range and anything above uses the high
        /// range. Example: dragging up from 22 to exactly 23.2 lands on the low range's top, so the
        /// mouse is released and the slider becomes 22.6–499 with 23.2 still inside it.
        /// </summary>
        public void UpdateRthSlider_Range(double CurrentValue, double NextValue)
        {
            // if IcPara for resistor is NOT allowing for selectable resistor value, 
            // the Resistor slider range is switched between the ranges below
            if (outputRailData.icPara.HasSelectableRth)
                return;

            // These hold the chosen limits and value. They are separate from the fixed xRange0_Min
            // and xRange0_Max constants below, despite the similar names.
            double xRange0Min;
            double xRange0Max;
            double xValue;

            // The overlap from 22.6 to 23.2 means a value at either boundary lies inside both
            // sub-ranges, so switching never leaves the current value outside the new limits.
            double xRange0_Min = 0;
            double xRange0_Max = 23.2;
            double xRange1_Min = 22.6;
            double xRange1_Max = 499.0;

            /// determine which range to use 
            if (CurrentValue == NextValue)
            {

                // The test uses <=, so 22.6 itself belongs to the low range.
                if (NextValue <= xRange1_Min)
                {
                    xRange0Min = xRange0_Min;
                    xRange0Max = xRange0_Max;
                    xValue = NextValue;
                }
                else
                {
                    xRange0Min = xRange1_Min;
                    xRange0Max = xRange1_Max;
                    xValue = NextValue;
                }
            }
            else
            {

                // Same classification as the equal-value branch, this time for a real change
                // coming from the slider.
                if (NextValue <= xRange1_Min)
                {
                    xRange0Min = xRange0_Min;
                    xRange0Max = xRange0_Max;
                    xValue = NextValue;
                }
                else
                {
                    xRange0Min = xRange1_Min;
                    xRange0Max = xRange1_Max;
                    xValue = NextValue;
                }
                /// if you are increasing the Value 
                ///         SpecialCase is MAximum value for that current range 
                /// if you are decreasing the Value
                ///         SpecialCase is MINIMum value for that current range 

                if (CurrentValue < NextValue)
                {
                    // Uses an exact double comparison, so it fires only when NextValue is exactly
                    // 23.2, the low range's Maximum. Since 23.2 is above 22.6, the limits set here
                    // match those already chosen above, and the added effect is the simulated
                    // mouse-up.
                    if (NextValue == xRange0_Max)
                    {
                        SimulateMouseUp();
                        xRange0Min = xRange1_Min;
                        xRange0Max = xRange1_Max;
                        xValue = NextValue;
                    }

                }
                else if (CurrentValue > NextValue)
                {
                    // Fires when the value decreases onto exactly 22.6, the high range's Minimum.
                    // The classification above already gives 0–23.2 for it, and this branch adds
                    // the mouse-up.
                    if (NextValue == xRange1_Min)
                    {
                        SimulateMouseUp();
                        xRange0Min = xRange0_Min;
                        xRange0Max = xRange0_Max;
                        xValue = NextValue;
                    }

                }

                // Minimum is set before Maximum. Going up at 23.2, the new Minimum of 22.6 is
                // still below the old Maximum of 23.2; going down at 22.6, Minimum becomes 0 and
                // then Maximum 23.2. Neither order puts Minimum above Maximum at any step.
                RthSlider.Minimum = xRange0Min;
                RthSlider.Maximum = xRange0Max;
                // In this path NextValue is already the slider's value, so this assignment does
                // not change it.
                RthSlider.Value = xValue;
            }
        }
        #endregion Rth Slider

        #region Cth Slider
        /// <summary>
        /// Same order as for Rth: the sub-range is adjusted first, then the recompute runs.
        /// </summary>
        private void CthSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (DesignWindowIsLoaded)
            {
                UpdateCthSlider_Range(e.OldValue, e.NewValue);

                UpdateValuesAndPlots();

            }
        }

        /// <summary>
        /// Uses four overlapping Cth sub-ranges in pF: 0–330, 300–11000, 10000–110000 and
        /// 100000–Meg. Values up to 300 use the first, values above 300 up to 10000 the second,
        /// values above 10000 up to 100000 the third, and anything higher the fourth. Example: 5000
        /// gives 300–11000, and exactly 10000 does too, because each upper test is inclusive.
        /// Unlike the Rth version, there is no HasSelectableRth check.
        /// </summary>
        public void UpdateCthSlider_Range(double CurrentValue, double NextValue)
        {
            double xRange0Min;
            double xRange0Max;
            double xValue;

            // Each range top overlaps the next range's bottom (330 over 300, 11000 over 10000,
            // 110000 over 100000), so a value that triggers a switch is valid in both ranges.
            double xRange0_Min = 0;
            double xRange0_Max = 330;
            double xRange1_Min = 300;
            double xRange1_Max = 11000;

            double xRange2_Min = 10000;
            double xRange2_Max = 110000;
            double xRange3_Min = 100000;
            // Meg is the same upper bound used by SetCthSliderToFullRange.
            double xRange3_Max = Meg;
            /// determine which range to use 
            if (CurrentValue == NextValue)
            {

                // There is no lower-bound test, so zero also falls into the first range.
                if (NextValue <= xRange1_Min)
                {
                    xRange0Min = xRange0_Min;
                    xRange0Max = xRange0_Max;
                    xValue = NextValue;
                }
                else if (NextValue > xRange1_Min && NextValue <= xRange2_Min)
                {
                    xRange0Min = xRange1_Min;
                    xRange0Max = xRange1_Max;
                    xValue = NextValue;
                }
                else if (NextValue > xRange2_Min && NextValue <= xRange3_Min)
                {
                    xRange0Min = xRange2_Min;
                    xRange0Max = xRange2_Max;
                    xValue = NextValue;
                }
                else
                {
                    xRange0Min = xRange3_Min;
                    xRange0Max = xRange3_Max;
                    xValue = NextValue;
                }
            }
            else
            {

                // Repeats the four-way classification for a value that came from the slider.
                if (NextValue <= xRange1_Min)
                {
                    xRange0Min = xRange0_Min;
                    xRange0Max = xRange0_Max;
                    xValue = NextValue;
                }
                else if (NextValue > xRange1_Min && NextValue <= xRange2_Min)
                {
                    xRange0Min = xRange1_Min;
                    xRange0Max = xRange1_Max;
                    xValue = NextValue;
                }
                else if (NextValue > xRange2_Min && NextValue <= xRange3_Min)
                {
                    xRange0Min = xRange2_Min;
                    xRange0Max = xRange2_Max;
                    xValue = NextValue;
                }
                else
                {
                    xRange0Min = xRange3_Min;
                    xRange0Max = xRange3_Max;
                    xValue = NextValue;
                }
                /// if you are increasing the Value 
                ///         SpecialCase is MAximum value for that current range 
                /// if you are decreasing the Value
                ///         SpecialCase is MINIMum value for that current range 

                if (CurrentValue < NextValue)
                {
                    /// Capacitor 
                    if (NextValue == xRange0_Max)
                    {
                        // Increasing onto exactly 330: since 330 is above 300, the classification
                        // already chose 300–11000, and this branch adds the mouse-up.
                        SimulateMouseUp();
                        xRange0Min = xRange1_Min;
                        xRange0Max = xRange1_Max;
                        xValue = NextValue;
                    }
                    else if (NextValue == xRange1_Max)
                    {
                        // Increasing onto exactly 11000: it is above 10000, so 10000–110000 was
                        // already chosen, and the drag is ended here.
                        SimulateMouseUp();
                        xRange0Min = xRange2_Min;
                        xRange0Max = xRange2_Max;
                        xValue = NextValue;
                    }
                    else if (NextValue == xRange2_Max)
                    {
                        // Increasing onto exactly 110000 switches to the top range, 100000–Meg,
                        // and ends the drag.
                        SimulateMouseUp();
                        xRange0Min = xRange3_Min;
                        xRange0Max = xRange3_Max;
                        xValue = NextValue;
                    }
                }
                else if (CurrentValue > NextValue)
                {
                    if (NextValue == xRange3_Min)
                    {
                        // Decreasing onto exactly 100000: the inclusive test above already put it
                        // in 10000–110000, and this adds the mouse-up.
                        SimulateMouseUp();
                        xRange0Min = xRange2_Min;
                        xRange0Max = xRange2_Max;
                        xValue = NextValue;
                    }
                    else if (NextValue == xRange2_Min)
                    {
                        // Decreasing onto exactly 10000 gives 300–11000 and ends the drag.
                        SimulateMouseUp();
                        xRange0Min = xRange1_Min;
                        xRange0Max = xRange1_Max;
                        xValue = NextValue;
                    }
                    else if (NextValue == xRange1_Min)
                    {
                        // Decreasing onto exactly 300 gives 0–330 and ends the drag.
                        SimulateMouseUp();
                        xRange0Min = xRange0_Min;
                        xRange0Max = xRange0_Max;
                        xValue = NextValue;
                    }
                }

                // Example: switching up at 330, Minimum 300 is set while the old Maximum 330 still
                // holds. Switching down at 300, Minimum 0 is set first and then Maximum 330, which
                // is above 300. The overlaps keep every step consistent.
                CthSlider.Minimum = xRange0Min;
                CthSlider.Maximum = xRange0Max;
                CthSlider.Value = xValue;
            }
        }
        #endregion Cth Slider

        #region Cthp Slider
        /// <summary>
        /// The same handler pattern as Cth, applied to CthpSlider.
        /// </summary>
        private void CthpSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (DesignWindowIsLoaded)
            {
                UpdateCthpSlider_Range(e.OldValue, e.NewValue);

                UpdateValuesAndPlots();

            }
        }

        /// <summary>
        /// The ranges are identical to UpdateCthSlider_Range, and the two copies need the same
        /// edits to stay consistent with their 0–Meg full-range methods.
        /// </summary>
        public void UpdateCthpSlider_Range(double CurrentValue, double NextValue)
        {
            double xRange0Min;
            double xRange0Max;
            double xValue;

            double xRange0_Min = 0;
            double xRange0_Max = 330;
            double xRange1_Min = 300;
            double xRange1_Max = 11000;

            double xRange2_Min = 10000;
            double xRange2_Max = 110000;
            double xRange3_Min = 100000;
            // The top bound Meg is shared with SetCthpSliderToFullRange.
            double xRange3_Max = Meg;
            /// determine which range to use 
            if (CurrentValue == NextValue)
            {

                if (NextValue <= xRange1_Min)
                {
                    xRange0Min = xRange0_Min;
                    xRange0Max = xRange0_Max;
                    xValue = NextValue;
                }
                else if (NextValue > xRange1_Min && NextValue <= xRange2_Min)
                {
                    xRange0Min = xRange1_Min;
                    xRange0Max = xRange1_Max;
                    xValue = NextValue;
                }
                else if (NextValue > xRange2_Min && NextValue <= xRange3_Min)
                {
                    xRange0Min = xRange2_Min;
                    xRange0Max = xRange2_Max;
                    xValue = NextValue;
                }
                else
                {
                    xRange0Min = xRange3_Min;
                    xRange0Max = xRange3_Max;
                    xValue = NextValue;
                }
            }
            else
            {

                if (NextValue <= xRange1_Min)
                {
                    xRange0Min = xRange0_Min;
                    xRange0Max = xRange0_Max;
                    xValue = NextValue;
                }
                else if (NextValue > xRange1_Min && NextValue <= xRange2_Min)
                {
                    xRange0Min = xRange1_Min;
                    xRange0Max = xRange1_Max;
                    xValue = NextValue;
                }
                else if (NextValue > xRange2_Min && NextValue <= xRange3_Min)
                {
                    xRange0Min = xRange2_Min;
                    xRange0Max = xRange2_Max;
                    xValue = NextValue;
                }
                else
                {
                    xRange0Min = xRange3_Min;
                    xRange0Max = xRange3_Max;
                    xValue = NextValue;
                }
                /// if you are increasing the Value 
                ///         SpecialCase is MAximum value for that current range 
                /// if you are decreasing the Value
                ///         SpecialCase is MINIMum value for that current range 

                if (CurrentValue < NextValue)
                {
                    /// Capacitor 
                    if (NextValue == xRange0_Max)
                    {
                        // Increasing onto exactly 330 moves CthpSlider to 300–11000 and releases
                        // the mouse.
                        SimulateMouseUp();
                        xRange0Min = xRange1_Min;
                        xRange0Max = xRange1_Max;
                        xValue = NextValue;
                    }
                    else if (NextValue == xRange1_Max)
                    {
                        SimulateMouseUp();
                        xRange0Min = xRange2_Min;
                        xRange0Max = xRange2_Max;
                        xValue = NextValue;
                    }
                    else if (NextValue == xRange2_Max)
                    {
                        SimulateMouseUp();
                        xRange0Min = xRange3_Min;
                        xRange0Max = xRange3_Max;
                        xValue = NextValue;
                    }
                }
                else if (CurrentValue > NextValue)
                {
                    if (NextValue == xRange3_Min)
                    {
                        // Decreasing onto exactly 100000 moves CthpSlider to 10000–110000 and
                        // releases the mouse.
                        SimulateMouseUp();
                        xRange0Min = xRange2_Min;
                        xRange0Max = xRange2_Max;
                        xValue = NextValue;
                    }
                    else if (NextValue == xRange2_Min)
                    {
                        SimulateMouseUp();
                        xRange0Min = xRange1_Min;
                        xRange0Max = xRange1_Max;
                        xValue = NextValue;
                    }
                    else if (NextValue == xRange1_Min)
                    {
                        SimulateMouseUp();
                        xRange0Min = xRange0_Min;
                        xRange0Max = xRange0_Max;
                        xValue = NextValue;
                    }
                }

                // Writes only CthpSlider; the Cth and Cc sliders are not affected.
                CthpSlider.Minimum = xRange0Min;
                CthpSlider.Maximum = xRange0Max;
                CthpSlider.Value = xValue;
            }
        }

        #endregion Cthp Slider

        #region Cc Slider
        /// <summary>
        /// The same handler pattern, applied to CcompSlider.
        /// </summary>
        private void CcompSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (DesignWindowIsLoaded)
            {
                UpdateCcompSlider_Range(e.OldValue, e.NewValue);

                UpdateValuesAndPlots();

            }
        }

        /// <summary>
        /// Uses the same four overlapping pF ranges as Cth and Cthp, applied to CcompSlider.
        /// </summary>
        public void UpdateCcompSlider_Range(double CurrentValue, double NextValue)
        {
            double xRange0Min;
            double xRange0Max;
            double xValue;

            double xRange0_Min = 0;
            double xRange0_Max = 330;
            double xRange1_Min = 300;
            double xRange1_Max = 11000;

            double xRange2_Min = 10000;
            double xRange2_Max = 110000;
            double xRange3_Min = 100000;
            // Meg here matches SetCcompSliderToFullRange.
            double xRange3_Max = Meg;
            /// determine which range to use 
            if (CurrentValue == NextValue)
            {

                if (NextValue <= xRange1_Min)
                {
                    xRange0Min = xRange0_Min;
                    xRange0Max = xRange0_Max;
                    xValue = NextValue;
                }
                else if (NextValue > xRange1_Min && NextValue <= xRange2_Min)
                {
                    xRange0Min = xRange1_Min;
                    xRange0Max = xRange1_Max;
                    xValue = NextValue;
                }
                else if (NextValue > xRange2_Min && NextValue <= xRange3_Min)
                {
                    xRange0Min = xRange2_Min;
                    xRange0Max = xRange2_Max;
                    xValue = NextValue;
                }
                else
                {
                    xRange0Min = xRange3_Min;
                    xRange0Max = xRange3_Max;
                    xValue = NextValue;
                }
            }
            else
            {

                if (NextValue <= xRange1_Min)
                {
                    xRange0Min = xRange0_Min;
                    xRange0Max = xRange0_Max;
                    xValue = NextValue;
                }
                else if (NextValue > xRange1_Min && NextValue <= xRange2_Min)
                {
                    xRange0Min = xRange1_Min;
                    xRange0Max = xRange1_Max;
                    xValue = NextValue;
                }
                else if (NextValue > xRange2_Min && NextValue <= xRange3_Min)
                {
                    xRange0Min = xRange2_Min;
                    xRange0Max = xRange2_Max;
                    xValue = NextValue;
                }
                else
                {
                    xRange0Min = xRange3_Min;
                    xRange0Max = xRange3_Max;
                    xValue = NextValue;
                }
                /// if you are increasing the Value 
                ///         SpecialCase is MAximum value for that current range 
                /// if you are decreasing the Value
                ///         SpecialCase is MINIMum value for that current range 

                if (CurrentValue < NextValue)
                {
                    /// Capacitor 
                    if (NextValue == xRange0_Max)
                    {
                        // Increasing onto exactly 330 moves CcompSlider to 300–11000 and releases
                        // the mouse.
                        SimulateMouseUp();
                        xRange0Min = xRange1_Min;
                        xRange0Max = xRange1_Max;
                        xValue = NextValue;
                    }
                    else if (NextValue == xRange1_Max)
                    {
                        SimulateMouseUp();
                        xRange0Min = xRange2_Min;
                        xRange0Max = xRange2_Max;
                        xValue = NextValue;
                    }
                    else if (NextValue == xRange2_Max)
                    {
                        SimulateMouseUp();
                        xRange0Min = xRange3_Min;
                        xRange0Max = xRange3_Max;
                        xValue = NextValue;
                    }
                }
                else if (CurrentValue > NextValue)
                {
                    if (NextValue == xRange3_Min)
                    {
                        SimulateMouseUp();
                        xRange0Min = xRange2_Min;
                        xRange0Max = xRange2_Max;
                        xValue = NextValue;
                    }
                    else if (NextValue == xRange2_Min)
                    {
                        SimulateMouseUp();
                        xRange0Min = xRange1_Min;
                        xRange0Max = xRange1_Max;
                        xValue = NextValue;
                    }
                    else if (NextValue == xRange1_Min)
                    {
                        SimulateMouseUp();
                        xRange0Min = xRange0_Min;
                        xRange0Max = xRange0_Max;
                        xValue = NextValue;
                    }
                }

                // Writes CcompSlider only; its value stays as NextValue.
                CcompSlider.Minimum = xRange0Min;
                CcompSlider.Maximum = xRange0Max;
                CcompSlider.Value = xValue;
            }
        }
        #endregion Cc Slider

        #region Cft Slider
        /// <summary>
        /// The Cff handler drives CtopSlider through UpdateCffSlider_Range, then recomputes.
        /// </summary>
        private void CffSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (DesignWindowIsLoaded)
            {
                UpdateCffSlider_Range(e.OldValue, e.NewValue);

                UpdateValuesAndPlots();

            }
        }

        /// <summary>
        /// Uses two sub-ranges, 0–330 and 300–10000, so the top range ends at 10000 rather than the
        /// 11000 of Cth, matching SetCffSliderToFullRange. Example: 500 gives 300–10000, and 300
        /// gives 0–330.
        /// </summary>
        public void UpdateCffSlider_Range(double CurrentValue, double NextValue)
        {
            double xRange0Min;
            double xRange0Max;
            double xValue;

            double xRange0_Min = 0;
            double xRange0_Max = 330;
            double xRange1_Min = 300;
            double xRange1_Max = 10000;

            /// determine which range to use 
            if (CurrentValue == NextValue)
            {

                // The test uses <=, so 300 belongs to the low range, as it does for the Cth
                // ranges.
                if (NextValue <= xRange1_Min)
                {
                    xRange0Min = xRange0_Min;
                    xRange0Max = xRange0_Max;
                    xValue = NextValue;
                }
                else
                {
                    xRange0Min = xRange1_Min;
                    xRange0Max = xRange1_Max;
                    xValue = NextValue;
                }
            }
            else
            {

                if (NextValue <= xRange1_Min)
                {
                    xRange0Min = xRange0_Min;
                    xRange0Max = xRange0_Max;
                    xValue = NextValue;
                }
                else
                {
                    xRange0Min = xRange1_Min;
                    xRange0Max = xRange1_Max;
                    xValue = NextValue;
                }


                /// if you are increasing the Value 
                ///         SpecialCase is MAximum value for that current range 
                /// if you are decreasing the Value
                ///         SpecialCase is MINIMum value for that current range 

                if (CurrentValue < NextValue)
                {
                    /// Capacitor 
                    if (NextValue == xRange0_Max)
                    {
                        // Increasing onto exactly 330 switches to 300–10000 and ends the drag.
                        SimulateMouseUp();
                        xRange0Min = xRange1_Min;
                        xRange0Max = xRange1_Max;
                        xValue = NextValue;
                    }

                }
                else if (CurrentValue > NextValue)
                {
                    // Decreasing onto exactly 300 switches to 0–330 and ends the drag.
                    if (NextValue == xRange1_Min)
                    {
                        SimulateMouseUp();
                        xRange0Min = xRange0_Min;
                        xRange0Max = xRange0_Max;
                        xValue = NextValue;
                    }

                }


                // Minimum is set before Maximum, which the 300–330 overlap keeps consistent in
                // both directions.
                CtopSlider.Minimum = xRange0Min;
                CtopSlider.Maximum = xRange0Max;
                CtopSlider.Value = xValue;
            }
        }
        #endregion Cft Slider

        #region Clt Slider
        /// <summary>
        /// The same pattern for CbotSlider through UpdateCfltSlider_Range.
        /// </summary>
        private void CfltSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (DesignWindowIsLoaded)
            {
                UpdateCfltSlider_Range(e.OldValue, e.NewValue);

                UpdateValuesAndPlots();

            }
        }

        /// <summary>
        /// Identical ranges to UpdateCffSlider_Range (0–330 and 300–10000), applied to CbotSlider.
        /// </summary>
        public void UpdateCfltSlider_Range(double CurrentValue, double NextValue)
        {
            double xRange0Min;
            double xRange0Max;
            double xValue;

            double xRange0_Min = 0;
            double xRange0_Max = 330;
            double xRange1_Min = 300;
            double xRange1_Max = 10000;

            /// determine which range to use 
            if (CurrentValue == NextValue)
            {

                if (NextValue <= xRange1_Min)
                {
                    xRange0Min = xRange0_Min;
                    xRange0Max = xRange0_Max;
                    xValue = NextValue;
                }
                else
                {
                    xRange0Min = xRange1_Min;
                    xRange0Max = xRange1_Max;
                    xValue = NextValue;
                }
            }
            else
            {

                if (NextValue <= xRange1_Min)
                {
                    xRange0Min = xRange0_Min;
                    xRange0Max = xRange0_Max;
                    xValue = NextValue;
                }
                else
                {
                    xRange0Min = xRange1_Min;
                    xRange0Max = xRange1_Max;
                    xValue = NextValue;
                }


                /// if you are increasing the Value 
                ///         SpecialCase is MAximum value for that current range 
                /// if you are decreasing the Value
                ///         SpecialCase is MINIMum value for that current range 

                if (CurrentValue < NextValue)
                {
                    /// Capacitor 
                    if (NextValue == xRange0_Max)
                    {
                        // Increasing onto exactly 330 switches CbotSlider to 300–10000 and
                        // releases the mouse.
                        SimulateMouseUp();
                        xRange0Min = xRange1_Min;
                        xRange0Max = xRange1_Max;
                        xValue = NextValue;
                    }

                }
                else if (CurrentValue > NextValue)
                {
                    if (NextValue == xRange1_Min)
                    {
                        // Decreasing onto exactly 300 switches CbotSlider to 0–330 and releases
                        // the mouse.
                        SimulateMouseUp();
                        xRange0Min = xRange0_Min;
                        xRange0Max = xRange0_Max;
                        xValue = NextValue;
                    }

                }


                // Writes only CbotSlider; CtopSlider keeps its own range.
                CbotSlider.Minimum = xRange0Min;
                CbotSlider.Maximum = xRange0Max;
                CbotSlider.Value = xValue;
            }
        }


        #endregion Clt Slider

        #endregion Resistor and Capacitor Value Selection





        /// <summary>
        /// Sets outputRailData.Mode and ModeChanged from the part topology. Buck and Boost parts
        /// get a fixed mode and never report a change, while Buck-Boost chooses per input voltage.
        /// A topology string matching no case leaves both fields as they were.
        /// </summary>
        public void CheckOperatingModeForBuckBoost(string PartTopology)
        {

            switch (PartTopology)
            {
                case ("Buck"):
                    // ModeChanged is false even if Mode previously held a different value.
                    outputRailData.ModeChanged = false;
                    outputRailData.Mode = PartTopology;
                    break;

                case ("Boost"):
                    outputRailData.ModeChanged = false;
                    outputRailData.Mode = PartTopology;
                    break;



                case ("Buck-Boost"):
                    // Boost when VinToCalc is at or below OutputVol. Equal voltages count as Boost,
                    // like the "_Boost" parameter rows read at equality.
                    string newMode = (outputRailData.VinToCalc <= outputRailData.OutputVol) ? "Boost" : "Buck";

                    // On the first evaluation Mode is null, so the choice is recorded without
                    // counting as a change, and UpdateInfoForModeChange is not called.
                    if (outputRailData.Mode == null)
                    {
                        outputRailData.Mode = newMode;
                        outputRailData.ModeChanged = false;
                    }
                    else
                    {
                        // Example: with OutputVol 5 and Mode "Buck", VinToCalc dropping from 12 to
                        // 4.5 gives "Boost". ModeChanged becomes true and UpdateInfoForModeChange
                        // runs once; later calls at 4.5 leave ModeChanged false.
                        if (outputRailData.Mode != newMode)
                        {
                            outputRailData.Mode = newMode;
                            outputRailData.ModeChanged = true;
                        }
                        else
                            outputRailData.ModeChanged = false;

                    } 
                    // Reached only for Buck-Boost, and true only after a real switch between Buck
                    // and Boost.
                    if(outputRailData. ModeChanged)
                    {
                    outputRailData.UpdateInfoForModeChange();
                    }
                    break;
            }

        }

        /// <summary>
        /// Template.FindName needs the control template to be applied and to contain a Button named
        /// butEquivalentCircuitOutputImpedance; otherwise btn is null and setting its properties
        /// throws. Only Mode "Buck" shows and enables the button. Any other Mode, including "Boost"
        /// and null, hides and disables it.
        /// </summary>
        public void UpdateFeaturesBasedOnMode()
        {
            Button btn;
            if (outputRailData.Mode == "Buck")
            {
                btn = this.Template.FindName("butEquivalentCircuitOutputImpedance", this) as Button;
                btn.Visibility = System.Windows.Visibility.Visible;
                btn.IsEnabled = true;
            }
            else
            {
                btn = this.Template.FindName("butEquivalentCircuitOutputImpedance", this) as Button;
                // Hidden rather than Collapsed keeps the button's layout space, so neighbouring
                // elements do not move when the mode changes.
                btn.Visibility = System.Windows.Visibility.Hidden;
                btn.IsEnabled = false;
            }
        }

        /// <summary>
        /// This handler has no DesignWindowIsLoaded guard, so every change recomputes. For
        /// Buck-Boost parts NomVin follows VinToCalc, but this handler does not itself call
        /// CheckOperatingModeForBuckBoost.
        /// </summary>
        private void VinToCalcSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            outputRailData.VinToCalc = VinToCalcSlider.Value;
            if (outputRailData.PartTopology == "Buck-Boost") outputRailData.NomVin = outputRailData.VinToCalc;
            UpdateValuesAndPlots();
        }
        /// <summary>
        /// The output current slider value is stored directly, unscaled, and then a recompute runs.
        /// </summary>
        private void IoToCalcSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            outputRailData.IoToCalc = IoToCalcSlider.Value;
            UpdateValuesAndPlots();
        }
        /// <summary>
        /// Copies the step-high slider into LoadStepHigh, with no loaded guard.
        /// </summary>
        private void StepHighSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            outputRailData.LoadStepHigh = stepHighSlider.Value;
            UpdateValuesAndPlots();
        }

        /// <summary>
        /// Copies the step-low slider into LoadStepLow; nothing here keeps it below LoadStepHigh.
        /// </summary>
        private void StepLowSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            outputRailData.LoadStepLow = stepLowSlider.Value;
            UpdateValuesAndPlots();
        }

        /// <summary>
        /// The slider value is divided by u before it is stored as LoadStepSlewRate.
        /// </summary>
        private void SlewRateSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            outputRailData.LoadStepSlewRate = slewRateSlider.Value / u;
            UpdateValuesAndPlots();
        }
        #region Line Cursors for mouse events
        
        /// <summary>
        /// Resets the shared frequency, gain and phase readouts to "0" and points all four cursor
        /// series at clearSeries, so the crosshair lines disappear once the pointer leaves the
        /// chart.
        /// </summary>
        private void LoadTransientMethod2_Chart_MouseLeave(object sender, MouseEventArgs e)
        {
            tbFrequency.Text = Convert.ToString(0);
            tbGain.Text = Convert.ToString(0);
            tbPhase.Text = Convert.ToString(0);
            (LoadTransientMethod2_Series_VCrossX as DataPointSeries).ItemsSource = clearSeries;
            (LoadTransientMethod2_Series_VCrossY as DataPointSeries).ItemsSource = clearSeries;
            (LoadTransientMethod2_Series_ICrossX as DataPointSeries).ItemsSource = clearSeries;
            (LoadTransientMethod2_Series_ICrossY as DataPointSeries).ItemsSource = clearSeries;

        }
        /// <summary>
        /// Same reset for the LG2 chart; the three readout textboxes are shared by every chart in
        /// this region.
        /// </summary>
        private void LG2_Chart_MouseLeave(object sender, MouseEventArgs e)
        {
            tbFrequency.Text = Convert.ToString(0);
            tbGain.Text = Convert.ToString(0);
            tbPhase.Text = Convert.ToString(0);
            (LG2_Series_GainCrossX as DataPointSeries).ItemsSource = clearSeries;
            (LG2_Series_GainCrossY as DataPointSeries).ItemsSource = clearSeries;
            (LG2_Series_PhaseCrossX as DataPointSeries).ItemsSource = clearSeries;
            (LG2_Series_PhaseCrossY as DataPointSeries).ItemsSource = clearSeries;

        }
        /// <summary>
        /// Clears the LG chart's gain and phase cursor lines and zeroes the shared readouts.
        /// </summary>
        private void LG_Chart_MouseLeave(object sender, MouseEventArgs e)
        {
            tbFrequency.Text = Convert.ToString(0);
            tbGain.Text = Convert.ToString(0);
            tbPhase.Text = Convert.ToString(0);
            (LG_Series_GainCrossX as DataPointSeries).ItemsSource = clearSeries;
            (LG_Series_GainCrossY as DataPointSeries).ItemsSource = clearSeries;
            (LG_Series_PhaseCrossX as DataPointSeries).ItemsSource = clearSeries;
            (LG_Series_PhaseCrossY as DataPointSeries).ItemsSource = clearSeries;

        }
        /// <summary>
        /// Clears the FB chart's cursor series and zeroes the shared readouts.
        /// </summary>
        private void FB_Chart_MouseLeave(object sender, MouseEventArgs e)
        {
            tbFrequency.Text = Convert.ToString(0);
            tbGain.Text = Convert.ToString(0);
            tbPhase.Text = Convert.ToString(0);
            (FB_Series_GainCrossX as DataPointSeries).ItemsSource = clearSeries;
            (FB_Series_GainCrossY as DataPointSeries).ItemsSource = clearSeries;
            (FB_Series_PhaseCrossX as DataPointSeries).ItemsSource = clearSeries;
            (FB_Series_PhaseCrossY as DataPointSeries).ItemsSource = clearSeries;

        }
        /// <summary>
        /// Clears the IthToVout cursor series, although the handler is named Ith2Vout.
        /// </summary>
        private void Ith2Vout_Chart_MouseLeave(object sender, MouseEventArgs e)
        {
            tbFrequency.Text = Convert.ToString(0);
            tbGain.Text = Convert.ToString(0);
            tbPhase.Text = Convert.ToString(0);
            (IthToVout_Series_GainCrossX as DataPointSeries).ItemsSource = clearSeries;
            (IthToVout_Series_GainCrossY as DataPointSeries).ItemsSource = clearSeries;
            (IthToVout_Series_PhaseCrossX as DataPointSeries).ItemsSource = clearSeries;
            (IthToVout_Series_PhaseCrossY as DataPointSeries).ItemsSource = clearSeries;

        }
        /// <summary>
        /// Clears the compensator chart's cursor series and zeroes the shared readouts, like the
        /// other handlers in this region.
        /// </summary>
        private void Comp_Chart_MouseLeave(object sender, MouseEventArgs e)
        {
            tbFrequency.Text = Convert.ToString(0);
            tbGain.Text = Convert.ToString(0);
            tbPhase.Text = Convert.ToString(0);
            (Compensator_Series_GainCrossX as DataPointSeries).ItemsSource = clearSeries;
            (Compensator_Series_GainCrossY as DataPointSeries).ItemsSource = clearSeries;
            (Compensator_Series_PhaseCrossX as DataPointSeries).ItemsSource = clearSeries;
            (Compensator_Series_PhaseCrossY as DataPointSeries).ItemsSource = clearSeries;

        }
        #endregion
    }
}
