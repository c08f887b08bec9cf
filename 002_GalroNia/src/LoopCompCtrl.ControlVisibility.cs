/*
 * Decides which loop-compensation inputs, suggestions, sliders, curve tabs and group boxes this
 * control shows, based on the converter topology, the control mode and the selected IC's
 * parameters in outputRailData.icPara. UpdateControlVisibility runs a fixed sequence of
 * independent checks that write to overlapping sets of controls, so a later check overrides an
 * earlier one. For example, the voltage-mode check hides the Cth, Rth and Cthp controls even after
 * the internal-compensation check has shown them. Most checks only hide controls and leave them
 * untouched when their condition is false. The feedback-network displays are looked up in the
 * applied control template, so that template must be in place before the method is called.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GalroNia;

public partial class LoopCompCtrl : Control
{
    #region public method
    /// <summary>
    /// Reads the partTopology, controlType and supportsSynchronousSyncFet fields, the IC parameters
    /// in outputRailData and the ReleaseType application setting, and writes only to UI elements;
    /// it computes no design values. In WPF, Visibility.Hidden keeps an element's layout space, so
    /// hidden inputs leave gaps rather than collapsing their grid rows.
    /// </summary>
    public void UpdateControlVisibility()
    {
        // Only the header text is cleared; the group box itself stays visible, and a header
        // cleared by an earlier call is not restored when the flag is true.
        if (supportsSynchronousSyncFet == false)
            ChartsGroupBox.Header = "";

        // Uses the partTopology and controlType fields, whereas the later blocks read ControlType
        // from outputRailData.icPara; the two sources are not cross-checked here. Nothing in this
        // block is reverted when the topology is something else.
        if (partTopology == "Boost" || partTopology == "Buck-Boost")
        {
            //These rely on the top and bottom compensation, so its not used in the typical case
            tbVoStepPercent.Visibility = Visibility.Hidden;
            lblVoStepPercent.Visibility = Visibility.Hidden;
            lblVoStepPercentUnits.Visibility = Visibility.Hidden;
            LoadTransientCurveGroupBox.Visibility = Visibility.Hidden;
            // For these topologies the output impedance tab is hidden only when controlType is
            // exactly AverageCurrentMode; the string comparison is case-sensitive.
            if (controlType == "AverageCurrentMode")
                OutputImpedanceCurveTab.Visibility = Visibility.Hidden;



            // The feed-forward capacitor entry and its slider are hidden here; the
            // voltage-program-type check further down hides the same set again for some ICs, and
            // this is harmless because both write Hidden.
            CtopSlider.Visibility = Visibility.Hidden;
            lblCff.Visibility = Visibility.Hidden;
            tbCff.Visibility = Visibility.Hidden;
            lblCffUnits.Visibility = Visibility.Hidden;

            lblCfbTopSuggest.Visibility = Visibility.Hidden;
            tbCfbTopSuggest.Visibility = Visibility.Hidden;
            lblCfbTopSuggestUnits.Visibility = Visibility.Hidden;

            // Load-step high/low and slew-rate inputs are hidden together with the load transient
            // curve group above.
            stepHighSlider.Visibility = Visibility.Hidden;
            stepLowSlider.Visibility = Visibility.Hidden;
            lblStepHighSlider.Visibility = Visibility.Hidden;
            lblStepHighSliderUnits.Visibility = Visibility.Hidden;
            lblStepLowSlider.Visibility = Visibility.Hidden;
            lblStepLowSliderUnits.Visibility = Visibility.Hidden;
            tbStepHighSlider.Visibility = Visibility.Hidden;
            tbStepLowSlider.Visibility = Visibility.Hidden;



            slewRateSlider.Visibility = Visibility.Hidden;
            lblSlewRateSlider.Visibility = Visibility.Hidden;
            tbSlewRateSlider.Visibility = Visibility.Hidden;
            lblSlewRateSliderUnits.Visibility = Visibility.Hidden;
            lblLoadStep.Visibility = Visibility.Hidden;

            // Desired and maximum phase boost entries are hidden along with the suggested bottom
            // feedback capacitor that follows.
            lblPhsBoostDesired.Visibility = Visibility.Hidden;
            tbPhaseBoostDesired.Visibility = Visibility.Hidden;
            lblPhsBoostDesiredUnits.Visibility = Visibility.Hidden;
            lblMaxPhaseBoost.Visibility = Visibility.Hidden;
            tbMaxPhaseBoost.Visibility = Visibility.Hidden;
            lblMaxPhaseBoostUnits.Visibility = Visibility.Hidden;

            lblCfbBotSuggest.Visibility = Visibility.Hidden;
            tbCfbBotSuggest.Visibility = Visibility.Hidden;
            lblCfbBotSuggestUnits.Visibility = Visibility.Hidden;

            // Hidden rows keep their space, so the remaining labels are moved by setting the
            // Grid.Row attached property directly: the feedback divider label goes to row 7, and
            // the phase margin label, box and units go to row 4. These numbers must match the grid
            // layout in the template, and they are not reset if the topology changes back.
            lblFeedbackDivider.SetValue(Grid.RowProperty, 7);
            lblPhaseMarginDesired.SetValue(Grid.RowProperty, 4);
            tbPhaseMarginDesired.SetValue(Grid.RowProperty, 4);
            lblPhaseMarginDesiredUnits.SetValue(Grid.RowProperty, 4);
            // The RHP zero readout is shown only here; for Buck-Boost its label is renamed to say
            // it applies to the boost side.
            lblRHPZero.Visibility = Visibility.Visible;
            tbRHPZero.Visibility = Visibility.Visible;
            lblRHPZeroUnits.Visibility = Visibility.Visible;
            if (partTopology == "Buck-Boost")
                lblRHPZero.Content = "RHP Zero (Boost)";

        }


        // Chooses which compensation set is shown: the external Cth/Rth/Cthp group or the single
        // Ccomp group. An IC without internal compensation shows Cth/Rth/Cthp. If the internal
        // compensation can be disabled, CompConfigurationType decides. If it cannot be disabled,
        // Ccomp is shown when the IC has an ITH pin.
        if (outputRailData.icPara.HasInterComp)
        {
            if (outputRailData.icPara.CanDisableInterComp)
            {
                // CompConfigurationType 0 shows the external Cth/Rth/Cthp set with the controller
                // heading and hides Ccomp, the same layout as the no-internal-compensation case
                // further down. Values other than 0 and 1 change nothing in this block.
                if (outputRailData.CompConfigurationType == 0)
                {
                    lblSuggestCth.Visibility = Visibility.Visible;
                    tbSuggestCth.Visibility = Visibility.Visible;
                    lblSuggestCthUnits.Visibility = Visibility.Visible;
                    CthSlider.Visibility = Visibility.Visible;
                    lblCth.Visibility = Visibility.Visible;
                    tbCth.Visibility = Visibility.Visible;
                    lblCthUnits.Visibility = Visibility.Visible;

                    lblSuggestRth.Visibility = Visibility.Visible;
                    tbSuggestRth.Visibility = Visibility.Visible;
                    lblSuggestRthUnits.Visibility = Visibility.Visible;
                    RthSlider.Visibility = Visibility.Visible;
                    lblRth.Visibility = Visibility.Visible;
                    tbRth.Visibility = Visibility.Visible;
                    lblRthUnits.Visibility = Visibility.Visible;

                    lblSuggestCthp.Visibility = Visibility.Visible;
                    tbSuggestCthp.Visibility = Visibility.Visible;
                    lblSuggestCthpUnits.Visibility = Visibility.Visible;
                    CthpSlider.Visibility = Visibility.Visible;
                    lblCthp.Visibility = Visibility.Visible;
                    tbCthp.Visibility = Visibility.Visible;
                    lblCthpUnits.Visibility = Visibility.Visible;

                    CompensationLabelForNonControllers.Visibility = Visibility.Hidden;
                    CompensationLabelForControllers.Visibility = Visibility.Visible;
                    lblSuggestCcomp.Visibility = Visibility.Hidden;
                    tbSuggestCcomp.Visibility = Visibility.Hidden;
                    lblSuggestCcompUnits.Visibility = Visibility.Hidden;
                    CcompSlider.Visibility = Visibility.Hidden;
                    lblCcomp.Visibility = Visibility.Hidden;
                    tbCcomp.Visibility = Visibility.Hidden;
                    lblCcompUnits.Visibility = Visibility.Hidden;
                }
                else if (outputRailData.CompConfigurationType == 1)
                {
                    // Type 1 hides both compensation groups and both headings, so this block
                    // leaves no compensation inputs visible.
                    lblSuggestCth.Visibility = Visibility.Hidden;
                    tbSuggestCth.Visibility = Visibility.Hidden;
                    lblSuggestCthUnits.Visibility = Visibility.Hidden;
                    CthSlider.Visibility = Visibility.Hidden;
                    lblCth.Visibility = Visibility.Hidden;
                    tbCth.Visibility = Visibility.Hidden;
                    lblCthUnits.Visibility = Visibility.Hidden;

                    lblSuggestRth.Visibility = Visibility.Hidden;
                    tbSuggestRth.Visibility = Visibility.Hidden;
                    lblSuggestRthUnits.Visibility = Visibility.Hidden;
                    RthSlider.Visibility = Visibility.Hidden;
                    lblRth.Visibility = Visibility.Hidden;
                    tbRth.Visibility = Visibility.Hidden;
                    lblRthUnits.Visibility = Visibility.Hidden;

                    lblSuggestCthp.Visibility = Visibility.Hidden;
                    tbSuggestCthp.Visibility = Visibility.Hidden;
                    lblSuggestCthpUnits.Visibility = Visibility.Hidden;
                    CthpSlider.Visibility = Visibility.Hidden;
                    lblCthp.Visibility = Visibility.Hidden;
                    tbCthp.Visibility = Visibility.Hidden;
                    lblCthpUnits.Visibility = Visibility.Hidden;

                    CompensationLabelForNonControllers.Visibility = Visibility.Hidden;
                    CompensationLabelForControllers.Visibility = Visibility.Hidden;
                    lblSuggestCcomp.Visibility = Visibility.Hidden;
                    tbSuggestCcomp.Visibility = Visibility.Hidden;
                    lblSuggestCcompUnits.Visibility = Visibility.Hidden;
                    CcompSlider.Visibility = Visibility.Hidden;
                    lblCcomp.Visibility = Visibility.Hidden;
                    tbCcomp.Visibility = Visibility.Hidden;
                    lblCcompUnits.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                // When the internal compensation cannot be disabled, the external Cth/Rth/Cthp set
                // is always hidden.
                lblSuggestCth.Visibility = Visibility.Hidden;
                tbSuggestCth.Visibility = Visibility.Hidden;
                lblSuggestCthUnits.Visibility = Visibility.Hidden;
                CthSlider.Visibility = Visibility.Hidden;
                lblCth.Visibility = Visibility.Hidden;
                tbCth.Visibility = Visibility.Hidden;
                lblCthUnits.Visibility = Visibility.Hidden;

                lblSuggestRth.Visibility = Visibility.Hidden;
                tbSuggestRth.Visibility = Visibility.Hidden;
                lblSuggestRthUnits.Visibility = Visibility.Hidden;
                RthSlider.Visibility = Visibility.Hidden;
                lblRth.Visibility = Visibility.Hidden;
                tbRth.Visibility = Visibility.Hidden;
                lblRthUnits.Visibility = Visibility.Hidden;

                lblSuggestCthp.Visibility = Visibility.Hidden;
                tbSuggestCthp.Visibility = Visibility.Hidden;
                lblSuggestCthpUnits.Visibility = Visibility.Hidden;
                CthpSlider.Visibility = Visibility.Hidden;
                lblCthp.Visibility = Visibility.Hidden;
                tbCthp.Visibility = Visibility.Hidden;
                lblCthpUnits.Visibility = Visibility.Hidden;

                // Without an ITH pin neither heading is shown; with one, only the non-controller
                // heading is shown.
                if (outputRailData.icPara.HasNoITHPin)
                {
                    CompensationLabelForNonControllers.Visibility = Visibility.Hidden;
                    CompensationLabelForControllers.Visibility = Visibility.Hidden;
                }
                else
                {
                    CompensationLabelForNonControllers.Visibility = Visibility.Visible;
                    CompensationLabelForControllers.Visibility = Visibility.Hidden;
                }

                // The Ccomp suggestion and slider are shown only when the IC has an ITH pin;
                // without one they are not hidden here either, so they keep whatever visibility
                // they already had.
                if (!outputRailData.icPara.HasNoITHPin)
                {
                    lblSuggestCcomp.Visibility = Visibility.Visible;
                    tbSuggestCcomp.Visibility = Visibility.Visible;
                    lblSuggestCcompUnits.Visibility = Visibility.Visible;
                }

                if (!outputRailData.icPara.HasNoITHPin)
                {
                    CcompSlider.Visibility = Visibility.Visible;
                    lblCcomp.Visibility = Visibility.Visible;
                    tbCcomp.Visibility = Visibility.Visible;
                    lblCcompUnits.Visibility = Visibility.Visible;

                }

                // ReleaseType is read from the application settings and may be null. Only the
                // exact string Factory shows the two extra curve tabs, and null or any other value
                // hides them. This check exists only in this branch, so for other ICs the tabs
                // keep their current visibility.
                string? releaseType = Properties.Settings.Default.ReleaseType;

                if (releaseType == "Factory")
                    IthToVoutCurveTab.Visibility = Visibility.Visible;
                else
                    IthToVoutCurveTab.Visibility = Visibility.Hidden;

                if (releaseType == "Factory")
                    CompensatorCurveTab.Visibility = Visibility.Visible;
                else
                    CompensatorCurveTab.Visibility = Visibility.Hidden;

            }

        }
        else
        {
            // No internal compensation: external Cth, Rth and Cthp are all shown with the
            // controller heading, and Ccomp is hidden. The later voltage-mode check can still hide
            // the Cth/Rth/Cthp set again.
            lblSuggestCth.Visibility = Visibility.Visible;
            tbSuggestCth.Visibility = Visibility.Visible;
            lblSuggestCthUnits.Visibility = Visibility.Visible;
            CthSlider.Visibility = Visibility.Visible;
            lblCth.Visibility = Visibility.Visible;
            tbCth.Visibility = Visibility.Visible;
            lblCthUnits.Visibility = Visibility.Visible;

            lblSuggestRth.Visibility = Visibility.Visible;
            tbSuggestRth.Visibility = Visibility.Visible;
            lblSuggestRthUnits.Visibility = Visibility.Visible;
            RthSlider.Visibility = Visibility.Visible;
            lblRth.Visibility = Visibility.Visible;
            tbRth.Visibility = Visibility.Visible;
            lblRthUnits.Visibility = Visibility.Visible;

            lblSuggestCthp.Visibility = Visibility.Visible;
            tbSuggestCthp.Visibility = Visibility.Visible;
            lblSuggestCthpUnits.Visibility = Visibility.Visible;
            CthpSlider.Visibility = Visibility.Visible;
            lblCthp.Visibility = Visibility.Visible;
            tbCthp.Visibility = Visibility.Visible;
            lblCthpUnits.Visibility = Visibility.Visible;

            CompensationLabelForNonControllers.Visibility = Visibility.Hidden;
            CompensationLabelForControllers.Visibility = Visibility.Visible;

            lblSuggestCcomp.Visibility = Visibility.Hidden;
            tbSuggestCcomp.Visibility = Visibility.Hidden;
            lblSuggestCcompUnits.Visibility = Visibility.Hidden;
            CcompSlider.Visibility = Visibility.Hidden;
            lblCcomp.Visibility = Visibility.Hidden;
            tbCcomp.Visibility = Visibility.Hidden;
            lblCcompUnits.Visibility = Visibility.Hidden;



        }

        // VoutProgType 1 and 6 hide the feedback divider label, phase boost, maximum phase boost
        // and the whole feedback-capacitor section, plus the feedback curve tab and both feedback
        // network displays. Any value other than 1, 2 or 6 leaves this section as the earlier
        // blocks set it.
        if (outputRailData.icPara.VoutProgType == 1 || outputRailData.icPara.VoutProgType == 6)
        {
            lblFeedbackDivider.Visibility = Visibility.Hidden;
            lblPhsBoostDesired.Visibility = Visibility.Hidden;
            tbPhaseBoostDesired.Visibility = Visibility.Hidden;
            lblPhsBoostDesiredUnits.Visibility = Visibility.Hidden;

            CtopSlider.Visibility = Visibility.Hidden;
            lblCff.Visibility = Visibility.Hidden;
            tbCff.Visibility = Visibility.Hidden;
            lblCffUnits.Visibility = Visibility.Hidden;

            CbotSlider.Visibility = Visibility.Hidden;
            lblCflt.Visibility = Visibility.Hidden;
            tbClt.Visibility = Visibility.Hidden;
            lblCfltUnits.Visibility = Visibility.Hidden;

            lblCfbTopSuggest.Visibility = Visibility.Hidden;
            tbCfbTopSuggest.Visibility = Visibility.Hidden;
            lblCfbTopSuggestUnits.Visibility = Visibility.Hidden;

            lblCfbBotSuggest.Visibility = Visibility.Hidden;
            tbCfbBotSuggest.Visibility = Visibility.Hidden;
            lblCfbBotSuggestUnits.Visibility = Visibility.Hidden;

            lblMaxPhaseBoost.Visibility = Visibility.Hidden;
            tbMaxPhaseBoost.Visibility = Visibility.Hidden;
            lblMaxPhaseBoostUnits.Visibility = Visibility.Hidden;

            FeedbackCurveTab.Visibility = Visibility.Hidden;

            // Both network displays are template parts looked up by name with this control as the
            // templated parent, and the cast result is used directly. The template must therefore
            // already be applied and contain both names with these types.
            var outputRailDataDisplayFBNetwork =
                Template.FindName("outputRailDataDisplayFBNetwork", this) as OutputRailDataDisplayFBNetwork;
            outputRailDataDisplayFBNetwork.Visibility = Visibility.Hidden;

            var outputRailDataDisplayFBNetwork2 =
                Template.FindName("outputRailDataDisplayFBNetwork2", this) as OutputRailDataDisplayFBNetwork2;
            outputRailDataDisplayFBNetwork2.Visibility = Visibility.Hidden;
        }
        else if (outputRailData.icPara.VoutProgType == 2)
        {
            // VoutProgType 2 hides the same capacitor inputs, sliders, feedback tab and network
            // displays as types 1 and 6, but keeps the feedback divider label and the phase boost
            // and maximum phase boost entries.
            tbCff.Visibility = Visibility.Hidden;
            lblCff.Visibility = Visibility.Hidden;
            lblCffUnits.Visibility = Visibility.Hidden;

            tbClt.Visibility = Visibility.Hidden;
            lblCflt.Visibility = Visibility.Hidden;
            lblCfltUnits.Visibility = Visibility.Hidden;

            tbCfbTopSuggest.Visibility = Visibility.Hidden;
            lblCfbTopSuggest.Visibility = Visibility.Hidden;
            lblCfbTopSuggestUnits.Visibility = Visibility.Hidden;

            tbCfbBotSuggest.Visibility = Visibility.Hidden;
            lblCfbBotSuggest.Visibility = Visibility.Hidden;
            lblCfbBotSuggestUnits.Visibility = Visibility.Hidden;

            CtopSlider.Visibility = Visibility.Hidden;
            CbotSlider.Visibility = Visibility.Hidden;

            FeedbackCurveTab.Visibility = Visibility.Hidden;

            var outputRailDataDisplayFBNetwork =
                Template.FindName("outputRailDataDisplayFBNetwork", this) as OutputRailDataDisplayFBNetwork;
            outputRailDataDisplayFBNetwork.Visibility = Visibility.Hidden;

            var outputRailDataDisplayFBNetwork2 =
                Template.FindName("outputRailDataDisplayFBNetwork2", this) as OutputRailDataDisplayFBNetwork2;
            outputRailDataDisplayFBNetwork2.Visibility = Visibility.Hidden;
        }

        // Any nonzero RemoteSenseAmpR hides the suggested top and bottom feedback capacitors,
        // whatever the topology or voltage program type.
        if (outputRailData.icPara.RemoteSenseAmpR != 0)
        {
            tbCfbTopSuggest.Visibility = Visibility.Hidden;
            lblCfbTopSuggest.Visibility = Visibility.Hidden;
            lblCfbTopSuggestUnits.Visibility = Visibility.Hidden;

            tbCfbBotSuggest.Visibility = Visibility.Hidden;
            lblCfbBotSuggest.Visibility = Visibility.Hidden;
            lblCfbBotSuggestUnits.Visibility = Visibility.Hidden;
        }

        // The ControlType check is split in two. This one hides the voltage-mode views for every
        // other mode, and the next one switches the standard views off and the voltage-mode views
        // on. The comparison is exact and case-sensitive.
        if (outputRailData.icPara.ControlType != "VoltageMode")
        {
            LoopCompCurveTab_2.Visibility = Visibility.Hidden;
            LoopGainVoltageModeGroupBox.Visibility = Visibility.Hidden;
            SuggestedCompensationVoltageModeGroupBox.Visibility = Visibility.Hidden;
        }

        // Runs after the compensation block, so it overrides any Visible set there for Cth, Rth,
        // Cthp and their sliders. The Ccomp group is not touched and keeps the state chosen above.
        if (outputRailData.icPara.ControlType == "VoltageMode")
        {
            lblCfbTopSuggest.Visibility = Visibility.Hidden;
            tbCfbTopSuggest.Visibility = Visibility.Hidden;
            lblCfbTopSuggestUnits.Visibility = Visibility.Hidden;

            lblCfbBotSuggest.Visibility = Visibility.Hidden;
            tbCfbBotSuggest.Visibility = Visibility.Hidden;
            lblCfbBotSuggestUnits.Visibility = Visibility.Hidden;

            lblSuggestCth.Visibility = Visibility.Hidden;
            tbSuggestCth.Visibility = Visibility.Hidden;
            lblSuggestCthUnits.Visibility = Visibility.Hidden;

            lblSuggestRth.Visibility = Visibility.Hidden;
            tbSuggestRth.Visibility = Visibility.Hidden;
            lblSuggestRthUnits.Visibility = Visibility.Hidden;

            lblSuggestCthp.Visibility = Visibility.Hidden;
            tbSuggestCthp.Visibility = Visibility.Hidden;
            lblSuggestCthpUnits.Visibility = Visibility.Hidden;

            lblCff.Visibility = Visibility.Hidden;
            tbCff.Visibility = Visibility.Hidden;
            lblCffUnits.Visibility = Visibility.Hidden;
            CtopSlider.Visibility = Visibility.Hidden;

            lblCflt.Visibility = Visibility.Hidden;
            tbClt.Visibility = Visibility.Hidden;
            lblCfltUnits.Visibility = Visibility.Hidden;
            CbotSlider.Visibility = Visibility.Hidden;

            lblCth.Visibility = Visibility.Hidden;
            tbCth.Visibility = Visibility.Hidden;
            lblCthUnits.Visibility = Visibility.Hidden;
            CthSlider.Visibility = Visibility.Hidden;

            lblRth.Visibility = Visibility.Hidden;
            tbRth.Visibility = Visibility.Hidden;
            lblRthUnits.Visibility = Visibility.Hidden;
            RthSlider.Visibility = Visibility.Hidden;

            lblCthp.Visibility = Visibility.Hidden;
            tbCthp.Visibility = Visibility.Hidden;
            lblCthpUnits.Visibility = Visibility.Hidden;
            CthpSlider.Visibility = Visibility.Hidden;


            FeedbackCurveTab.Visibility = Visibility.Hidden;

            // The standard suggested-compensation and loop-gain group boxes are swapped for their
            // voltage-mode counterparts.
            SuggestedCompensationGroupBox.Visibility = Visibility.Hidden;
            LoopGainGroupBox.Visibility = Visibility.Hidden;

            LoopGainVoltageModeGroupBox.Visibility = Visibility.Visible;
            SuggestedCompensationVoltageModeGroupBox.Visibility = Visibility.Visible;
        }

        if (outputRailData.icPara.ControlType == "VoltageMode")
        {
            // Renames the control-to-output plot title and its checkbox caption for voltage mode;
            // other modes keep the text they already have.
            ControlToOutputTextBlock.Text = "Comp To Vout";
            checkboxPlotIthToVout.Content = "Show Comp To Vout Plot";
        }

        // For ICs with a selectable internal Rth, the Rth slider is limited to the supported
        // values and its text box becomes read-only, and a Gm slider is set up the same way and
        // shown. Both lists must be non-empty, because Min() and Max() on an empty
        // DoubleCollection throw InvalidOperationException.
        if (outputRailData.icPara.HasSelectableRth)
        {
            var supportedRthList = GetRthSelectionList();
            var RthSliderTickCollection = new DoubleCollection();
            // Copies each supported value into a tick collection. For a list of 10, 20 and 47, the
            // ticks are 10, 20 and 47, Minimum becomes 10 and Maximum 47. Min and Max are taken
            // from the collection, so the list need not be sorted.
            for (var tickCount = 0; tickCount < (supportedRthList.Count()); tickCount++)
                RthSliderTickCollection.Add(supportedRthList[tickCount]);

            // Ticks only mark positions; whether the slider snaps to them depends on
            // IsSnapToTickEnabled, which this method does not set.
            RthSlider.Ticks = RthSliderTickCollection;
            RthSlider.Minimum = RthSliderTickCollection.Min();
            RthSlider.Maximum = RthSliderTickCollection.Max();
            // Rth can then only be changed through the slider, not typed in. A fixed background
            // brush parsed from an ARGB hex string is applied to the box, and both labels are
            // renamed to mark Rth as internal.
            tbRth.IsReadOnly = true;

            var converter = new BrushConverter();
            var brush = (SolidColorBrush)converter.ConvertFromString("#FFFFFFA3");
            tbRth.Background = brush;
            lblSuggestRth.Content = "Int. Rth Sug";
            lblRth.Content = "Int. Rth";

            //Gm slider settings

            var supportedGmList = GetGmSelectionList();
            // Gm ticks, minimum and maximum are built the same way as for Rth, from
            // GetGmSelectionList. The Gm text box stays editable, since only tbRth is made
            // read-only.
            var GmSliderTickCollection = new DoubleCollection();
            for (var tickCount = 0; tickCount < (supportedGmList.Count()); tickCount++)
                GmSliderTickCollection.Add(supportedGmList[tickCount]);

            GmSlider.Ticks = GmSliderTickCollection;
            GmSlider.Minimum = GmSliderTickCollection.Min();
            GmSlider.Maximum = GmSliderTickCollection.Max();

            // The Gm controls are shown only here; when HasSelectableRth is false, this method
            // does not hide them.
            GmSlider.Visibility = Visibility.Visible;
            lblGm.Visibility = Visibility.Visible;
            tbGm.Visibility = Visibility.Visible;
            lblGmUnits.Visibility = Visibility.Visible;
        }
    }
    #endregion
}
