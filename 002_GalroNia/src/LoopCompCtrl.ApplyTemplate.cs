/*
 * Connects the LoopCompCtrl template to code once WPF applies it. Each named chart, axis, series,
 * tab, grid, button, slider, text box, label, check box and progress bar is fetched with
 * Template.FindName and kept in a field or local, and handlers defined elsewhere in the class are
 * attached to it. Chart titles are built from the rail number, and for the Ith-to-Vout pair also
 * from the control type. The rail's IC parameters, the topology and the release setting then
 * decide which component panels, export buttons and LC filter button are shown. Voltage-mode check
 * box defaults are set before UpdateControlVisibility runs, a Windows Forms load-transient chart
 * gets two aligned areas and a legend, and UpdateChartVisibilities ends the setup.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.XPath;
using System.Linq;
using System.Windows.Threading;
using System.Windows.Forms.DataVisualization.Charting;
using System.Media;
using System.Windows.Controls.DataVisualization.Charting;
using System.Xml.Serialization;
using System.Windows.Controls.Primitives;
using Microsoft.Win32;
using MathNet.Numerics;
using MathNet.Numerics.LinearAlgebra.Complex;
using MathNet.Numerics.LinearAlgebra;

namespace GalroNia
{
    public partial class LoopCompCtrl : System.Windows.Controls.Control
    {
        /// <summary>
        /// WPF calls this when the control template is applied, usually during the first layout
        /// pass, and every FindName lookup here depends on Template holding that instance. The
        /// fields outputRailData, designWindow, icAbsMax, partTopology and numOfElementsMax are
        /// read in this method, so they must be set before the template is applied. A null
        /// outputRailData throws at the first title built below.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Lets the base Control finish its own template handling before this override starts
            // taking named parts out of the template.
            base.OnApplyTemplate();

            // Template.FindName(name, this) searches the template instance applied to this control
            // and returns null when no element has that name. The as cast also gives null when the
            // element has another type. Charts are used at once for their title and mouse events,
            // so a chart name missing from the XAML, or one of the wrong type, throws
            // NullReferenceException here.
            FB_Chart_Gain = Template.FindName("FB_Chart_Gain", this) as System.Windows.Controls.DataVisualization.Charting.Chart;

            // Builds the feedback chart title from the rail number. For example, RailNumber 2
            // gives "Rail #2 Feedback Divider Network".
            string title = "Rail #" + Convert.ToString(outputRailData.RailNumber) + " Feedback Divider Network";
            FB_Chart_Gain.Title = title;

            // The gain and phase charts of the feedback pair share FB_Chart_MouseMove and
            // FB_Chart_MouseLeave. Those handlers therefore run for movement over either chart and
            // receive that chart as sender.
            FB_Chart_Gain.MouseMove += new System.Windows.Input.MouseEventHandler(FB_Chart_MouseMove);//added to fix legend boxValue display formatting leftover from last time the chart was used, refreshed every mouse move
            FB_Chart_Gain.MouseLeave += new System.Windows.Input.MouseEventHandler(FB_Chart_MouseLeave);//added to fix legend boxValue display formatting leftover from last time the chart was used, refreshed every mouse move
            // Each plot keeps one axis per overlay: the live curve, Freeze, CrossX, CrossY, Strip
            // and Imported. Axes are only stored here and, unlike the charts, are not used in this
            // method. A name that fails to match shows up as a null field wherever the axis is
            // used later.
            FB_Axis_GainFreq = Template.FindName("FB_Axis_GainFreq", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            FB_Axis_Gain = Template.FindName("FB_Axis_Gain", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            FB_Axis_GainFreeze = Template.FindName("FB_Axis_GainFreeze", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            FB_Axis_GainCrossX = Template.FindName("FB_Axis_GainCrossX", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            FB_Axis_GainCrossY = Template.FindName("FB_Axis_GainCrossY", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            FB_Axis_GainStrip = Template.FindName("FB_Axis_GainStrip", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;

            // The name string must match the x:Name in the template exactly, including case, or
            // this field stays null.
            FB_Axis_GainImported = Template.FindName("FB_Axis_GainImported", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;


            // The LineSeries fields mirror the axis fields one for one (Gain, Freeze, CrossX,
            // CrossY, Strip, Imported), so each overlay has a series and an axis with the same
            // suffix.
            FB_Series_Gain = Template.FindName("FB_Series_Gain", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            FB_Series_GainFreeze = Template.FindName("FB_Series_GainFreeze", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            FB_Series_GainCrossX = Template.FindName("FB_Series_GainCrossX", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            FB_Series_GainCrossY = Template.FindName("FB_Series_GainCrossY", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            FB_Series_GainStrip = Template.FindName("FB_Series_GainStrip", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;

            FB_Series_GainImported = Template.FindName("FB_Series_GainImported", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
           
            // The feedback phase chart gets the same two handlers as the gain chart but no title.
            // In this method only the gain chart of each frequency pair is titled.
            FB_Chart_Phase =  Template.FindName("FB_Chart_Phase", this) as System.Windows.Controls.DataVisualization.Charting.Chart;
            FB_Chart_Phase.MouseMove += new System.Windows.Input.MouseEventHandler(FB_Chart_MouseMove);//added to fix legend boxValue display formatting leftover from last time the chart was used, refreshed every mouse move
            FB_Chart_Phase.MouseLeave+= new System.Windows.Input.MouseEventHandler(FB_Chart_MouseLeave);//added to fix legend boxValue display formatting leftover from last time the chart was used, refreshed every mouse move
            // Phase-side axes for the feedback chart, one per overlay, matching the gain side.
            FB_Axis_PhaseFreq = Template.FindName("FB_Axis_PhaseFreq", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            FB_Axis_Phase = Template.FindName("FB_Axis_Phase", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            FB_Axis_PhaseFreeze = Template.FindName("FB_Axis_PhaseFreeze", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            FB_Axis_PhaseCrossX = Template.FindName("FB_Axis_PhaseCrossX", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            FB_Axis_PhaseCrossY = Template.FindName("FB_Axis_PhaseCrossY", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            FB_Axis_PhaseStrip = Template.FindName("FB_Axis_PhaseStrip", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            FB_Axis_PhaseImported = Template.FindName("FB_Axis_PhaseImported", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            FB_Series_Phase = Template.FindName("FB_Series_Phase", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            FB_Series_PhaseFreeze = Template.FindName("FB_Series_PhaseFreeze", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            FB_Series_PhaseCrossX = Template.FindName("FB_Series_PhaseCrossX", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            FB_Series_PhaseCrossY = Template.FindName("FB_Series_PhaseCrossY", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            FB_Series_PhaseStrip = Template.FindName("FB_Series_PhaseStrip", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            FB_Series_PhaseImported = Template.FindName("FB_Series_PhaseImported", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            //ICtoVout//ICtoVout//ICtoVout//ICtoVout//ICtoVout//ICtoVout//ICtoVout//ICtoVout//ICtoVout//ICtoVout//ICtoVout//ICtoVout//ICtoVout
            IthToVout_Chart_Gain = Template.FindName("IthToVout_Chart_Gain", this) as System.Windows.Controls.DataVisualization.Charting.Chart;
            // Default title for the Ith-to-Vout pair. For example, RailNumber 1 gives "Rail #1 ITH
            // to Vout".
            string title3 = "Rail #" + Convert.ToString(outputRailData.RailNumber) + " ITH to Vout";
            // The control type is compared as an exact, case-sensitive string, so any other
            // spelling keeps the ITH title. With RailNumber 1 and ControlType "VoltageMode" the
            // title becomes "Rail #1 Comp to Vout".
            if (outputRailData.icPara.ControlType == "VoltageMode")
            {
                title3 = "Rail #" + Convert.ToString(outputRailData.RailNumber) + " Comp to Vout";
            }
            // The chosen title goes only on the gain chart of the Ith-to-Vout pair.
            IthToVout_Chart_Gain.Title = title3;
            // Both charts of this pair share Ith2Vout_Chart_MouseMove and
            // Ith2Vout_Chart_MouseLeave, which are separate from the feedback handlers.
            IthToVout_Chart_Gain.MouseMove += new System.Windows.Input.MouseEventHandler(Ith2Vout_Chart_MouseMove);//added to fix legend boxValue display formatting leftover from last time the chart was used, refreshed every mouse move
            IthToVout_Chart_Gain.MouseLeave += new System.Windows.Input.MouseEventHandler(Ith2Vout_Chart_MouseLeave);//added to fix legend boxValue display formatting leftover from last time the chart was used, refreshed every mouse move



            //added new charts and data grids for vth to vout
            IthToVout_Axis_GainFreq = Template.FindName("IthToVout_Axis_GainFreq", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            // Gain-side axes for the Ith-to-Vout plot, one per overlay: live, Freeze, CrossX,
            // CrossY, Strip and Imported.
            IthToVout_Axis_Gain = Template.FindName("IthToVout_Axis_Gain", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            IthToVout_Axis_GainFreeze = Template.FindName("IthToVout_Axis_GainFreeze", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            IthToVout_Axis_GainCrossX = Template.FindName("IthToVout_Axis_GainCrossX", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            IthToVout_Axis_GainCrossY = Template.FindName("IthToVout_Axis_GainCrossY", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            IthToVout_Axis_GainStrip = Template.FindName("IthToVout_Axis_GainStrip", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;


            IthToVout_Axis_GainImported = Template.FindName("IthToVout_Axis_GainImported", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;


            // Series fields that match the Ith-to-Vout gain axes, one per overlay.
            IthToVout_Series_Gain = Template.FindName("IthToVout_Series_Gain", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            IthToVout_Series_GainFreeze = Template.FindName("IthToVout_Series_GainFreeze", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            IthToVout_Series_GainCrossX = Template.FindName("IthToVout_Series_GainCrossX", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            IthToVout_Series_GainCrossY = Template.FindName("IthToVout_Series_GainCrossY", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            IthToVout_Series_GainStrip = Template.FindName("IthToVout_Series_GainStrip", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;


            IthToVout_Series_GainImported = Template.FindName("IthToVout_Series_GainImported", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;


            // Phase chart of the Ith-to-Vout pair. It uses the same handlers as its gain chart and
            // gets no title.
            IthToVout_Chart_Phase = Template.FindName("IthToVout_Chart_Phase", this) as System.Windows.Controls.DataVisualization.Charting.Chart;
            IthToVout_Chart_Phase.MouseMove += new System.Windows.Input.MouseEventHandler(Ith2Vout_Chart_MouseMove);//added to fix legend boxValue display formatting leftover from last time the chart was used, refreshed every mouse move
            IthToVout_Chart_Phase.MouseLeave += new System.Windows.Input.MouseEventHandler(Ith2Vout_Chart_MouseLeave);//added to fix legend boxValue display formatting leftover from last time the chart was used, refreshed every mouse move
            // Phase-side axes for the Ith-to-Vout plot, mirroring the gain side.
            IthToVout_Axis_PhaseFreq = Template.FindName("IthToVout_Axis_PhaseFreq", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            IthToVout_Axis_Phase = Template.FindName("IthToVout_Axis_Phase", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            IthToVout_Axis_PhaseFreeze = Template.FindName("IthToVout_Axis_PhaseFreeze", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            IthToVout_Axis_PhaseCrossX = Template.FindName("IthToVout_Axis_PhaseCrossX", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            IthToVout_Axis_PhaseCrossY = Template.FindName("IthToVout_Axis_PhaseCrossY", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            IthToVout_Axis_PhaseStrip = Template.FindName("IthToVout_Axis_PhaseStrip", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;

            IthToVout_Axis_PhaseImported = Template.FindName("IthToVout_Axis_PhaseImported", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;

            // Phase series for the Ith-to-Vout plot, one per phase axis.
            IthToVout_Series_Phase = Template.FindName("IthToVout_Series_Phase", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            IthToVout_Series_PhaseFreeze = Template.FindName("IthToVout_Series_PhaseFreeze", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            IthToVout_Series_PhaseCrossX = Template.FindName("IthToVout_Series_PhaseCrossX", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            IthToVout_Series_PhaseCrossY = Template.FindName("IthToVout_Series_PhaseCrossY", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            IthToVout_Series_PhaseStrip = Template.FindName("IthToVout_Series_PhaseStrip", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;

            IthToVout_Series_PhaseImported = Template.FindName("IthToVout_Series_PhaseImported", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            //LOOP_COMPENSATOR//LOOP_COMPENSATOR//LOOP_COMPENSATOR//LOOP_COMPENSATOR//LOOP_COMPENSATOR//LOOP_COMPENSATOR//LOOP_COMPENSATOR
            Compensator_Chart_Gain = Template.FindName("Compensator_Chart_Gain", this) as System.Windows.Controls.DataVisualization.Charting.Chart;
            // Compensator title. For example, RailNumber 3 gives "Rail #3 Compensator". Unlike the
            // Ith-to-Vout title, it does not change with the control type.
            string title2 = "Rail #" + Convert.ToString(outputRailData.RailNumber) + " Compensator";
            Compensator_Chart_Gain.Title = title2;
            // Both compensator charts share Comp_Chart_MouseMove and Comp_Chart_MouseLeave.
            Compensator_Chart_Gain.MouseMove += new System.Windows.Input.MouseEventHandler(Comp_Chart_MouseMove);//added to fix legend boxValue display formatting leftover from last time the chart was used, refreshed every mouse move
            Compensator_Chart_Gain.MouseLeave += new System.Windows.Input.MouseEventHandler(Comp_Chart_MouseLeave);//added to fix legend boxValue display formatting leftover from last time the chart was used, refreshed every mouse move
            // The compensator gain chart carries more overlays than the other plots. Besides the
            // live, Freeze, CrossX, CrossY, Strip and Imported axes, it has Poles and Zeroes axes
            // and further sets for the Ith-to-Vout and Target curves.
            Compensator_Axis_GainFreq = Template.FindName("Compensator_Axis_GainFreq", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            Compensator_Axis_Gain = Template.FindName("Compensator_Axis_Gain", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            // These Poles and Zeroes axes belong to the compensator's own curve. The Ith-to-Vout
            // and Target curves below each have their own pole and zero pair.
            Compensator_Axis_GainPoles = Template.FindName("Compensator_Axis_GainPoles", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            Compensator_Axis_GainZeroes = Template.FindName("Compensator_Axis_GainZeroes", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            Compensator_Axis_GainFreeze = Template.FindName("Compensator_Axis_GainFreeze", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            Compensator_Axis_GainCrossX = Template.FindName("Compensator_Axis_GainCrossX", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            Compensator_Axis_GainCrossY = Template.FindName("Compensator_Axis_GainCrossY", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            Compensator_Axis_GainStrip = Template.FindName("Compensator_Axis_GainStrip", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;

            Compensator_Axis_GainImported = Template.FindName("Compensator_Axis_GainImported", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;


            // Axes for drawing the Ith-to-Vout curve inside the compensator chart, each with its
            // own pole and zero axes. checkboxPlotIthToVout, wired further down, has Checked and
            // Unchecked handlers named after this curve.
            Compensator_Axis_GainIthToVout = Template.FindName("Compensator_Axis_GainIthToVout", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            Compensator_Axis_IthToVoutGainPoles = Template.FindName("Compensator_Axis_IthToVoutGainPoles", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            Compensator_Axis_IthToVoutGainZeroes = Template.FindName("Compensator_Axis_IthToVoutGainZeroes", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            // Target-curve axes with their own pole and zero axes. checkboxPlotTargetCompensator,
            // whose handlers carry this curve's name, is forced on for voltage-mode parts near the
            // end of this method.
            Compensator_Axis_GainTarget = Template.FindName("Compensator_Axis_GainTarget", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            Compensator_Axis_TargetGainPoles = Template.FindName("Compensator_Axis_TargetGainPoles", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            Compensator_Axis_TargetGainZeroes = Template.FindName("Compensator_Axis_TargetGainZeroes", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            // Compensator gain series in the same order as the axes: live curve, Poles, Zeroes,
            // then the shared overlays.
            Compensator_Series_Gain = Template.FindName("Compensator_Series_Gain", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            Compensator_Series_GainPoles = Template.FindName("Compensator_Series_GainPoles", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            Compensator_Series_GainZeroes = Template.FindName("Compensator_Series_GainZeroes", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            Compensator_Series_GainFreeze = Template.FindName("Compensator_Series_GainFreeze", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            Compensator_Series_GainCrossX = Template.FindName("Compensator_Series_GainCrossX", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            Compensator_Series_GainCrossY = Template.FindName("Compensator_Series_GainCrossY", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            Compensator_Series_GainStrip = Template.FindName("Compensator_Series_GainStrip", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;

            Compensator_Series_GainImported = Template.FindName("Compensator_Series_GainImported", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;


            // Series for the Ith-to-Vout and Target curves on the compensator gain chart, each
            // followed by its pole and zero series.
            Compensator_Series_GainIthToVout = Template.FindName("Compensator_Series_GainIthToVout", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            Compensator_Series_IthToVoutGainPoles = Template.FindName("Compensator_Series_IthToVoutGainPoles", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            Compensator_Series_IthToVoutGainZeroes = Template.FindName("Compensator_Series_IthToVoutGainZeroes", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            Compensator_Series_GainTarget = Template.FindName("Compensator_Series_GainTarget", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            Compensator_Series_TargetGainPoles = Template.FindName("Compensator_Series_TargetGainPoles", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            Compensator_Series_TargetGainZeroes = Template.FindName("Compensator_Series_TargetGainZeroes", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;

            // Compensator phase chart. It has Ith-to-Vout and Target axes and series but no pole
            // or zero axes; those exist only on the gain side.
            Compensator_Chart_Phase = Template.FindName("Compensator_Chart_Phase", this) as System.Windows.Controls.DataVisualization.Charting.Chart;
            Compensator_Chart_Phase.MouseMove += new System.Windows.Input.MouseEventHandler(Comp_Chart_MouseMove);//added to fix legend boxValue display formatting leftover from last time the chart was used, refreshed every mouse move
            Compensator_Chart_Phase.MouseLeave += new System.Windows.Input.MouseEventHandler(Comp_Chart_MouseLeave);//added to fix legend boxValue display formatting leftover from last time the chart was used, refreshed every mouse move
            // Phase-side axes for the compensator's own curve and the shared overlays.
            Compensator_Axis_PhaseFreq = Template.FindName("Compensator_Axis_PhaseFreq", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            Compensator_Axis_Phase = Template.FindName("Compensator_Axis_Phase", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            Compensator_Axis_PhaseFreeze = Template.FindName("Compensator_Axis_PhaseFreeze", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            Compensator_Axis_PhaseCrossX = Template.FindName("Compensator_Axis_PhaseCrossX", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            Compensator_Axis_PhaseCrossY = Template.FindName("Compensator_Axis_PhaseCrossY", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            Compensator_Axis_PhaseStrip = Template.FindName("Compensator_Axis_PhaseStrip", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;

            Compensator_Axis_PhaseImported = Template.FindName("Compensator_Axis_PhaseImported", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;

            // Phase axes for the Ith-to-Vout and Target curves on the compensator phase chart.
            Compensator_Axis_PhaseIthToVout = Template.FindName("Compensator_Axis_PhaseIthToVout", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            Compensator_Axis_PhaseTarget = Template.FindName("Compensator_Axis_PhaseTarget", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            // Compensator phase series, one per phase axis above.
            Compensator_Series_Phase = Template.FindName("Compensator_Series_Phase", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            Compensator_Series_PhaseFreeze = Template.FindName("Compensator_Series_PhaseFreeze", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            Compensator_Series_PhaseCrossX = Template.FindName("Compensator_Series_PhaseCrossX", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            Compensator_Series_PhaseCrossY = Template.FindName("Compensator_Series_PhaseCrossY", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            Compensator_Series_PhaseStrip = Template.FindName("Compensator_Series_PhaseStrip", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;

            Compensator_Series_PhaseImported = Template.FindName("Compensator_Series_PhaseImported", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;


            // Phase series for the Ith-to-Vout and Target curves.
            Compensator_Series_PhaseIthToVout = Template.FindName("Compensator_Series_PhaseIthToVout", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            Compensator_Series_PhaseTarget = Template.FindName("Compensator_Series_PhaseTarget", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;

            //LG//LG//LG//LG//LG//LG//LG//LG//LG//LG//LG//LG//LG//LG//LG//LG//LG//LG//LG//LG//LG//LG//LG//LG//LG//LG//LG//LG//LG
            LG_Chart_Gain = Template.FindName("LG_Chart_Gain", this) as System.Windows.Controls.DataVisualization.Charting.Chart;
            // Loop-gain title. For example, RailNumber 4 gives "Rail #4 Loop Gain".
            string title1 = "Rail #" + Convert.ToString(outputRailData.RailNumber) + " Loop Gain";
            LG_Chart_Gain.Title = title1;
            // Both LG charts share LG_Chart_MouseMove and LG_Chart_MouseLeave.
            LG_Chart_Gain.MouseMove += new System.Windows.Input.MouseEventHandler(LG_Chart_MouseMove);//added to fix legend boxValue display formatting leftover from last time the chart was used, refreshed every mouse move
            LG_Chart_Gain.MouseLeave += new System.Windows.Input.MouseEventHandler(LG_Chart_MouseLeave);//added to fix legend boxValue display formatting leftover from last time the chart was used, refreshed every mouse move
            // LG gain axes: live, Freeze, CrossX, CrossY, Strip and Imported. This pair has no
            // Target axis.
            LG_Axis_GainFreq = Template.FindName("LG_Axis_GainFreq", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            LG_Axis_Gain = Template.FindName("LG_Axis_Gain", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;

            LG_Axis_GainFreeze = Template.FindName("LG_Axis_GainFreeze", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            LG_Axis_GainCrossX = Template.FindName("LG_Axis_GainCrossX", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            LG_Axis_GainCrossY = Template.FindName("LG_Axis_GainCrossY", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            LG_Axis_GainStrip = Template.FindName("LG_Axis_GainStrip", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;

            LG_Axis_GainImported = Template.FindName("LG_Axis_GainImported", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;


            // LG gain series, one per axis above.
            LG_Series_Gain = Template.FindName("LG_Series_Gain", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            LG_Series_GainFreeze = Template.FindName("LG_Series_GainFreeze", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            LG_Series_GainCrossX = Template.FindName("LG_Series_GainCrossX", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            LG_Series_GainCrossY = Template.FindName("LG_Series_GainCrossY", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            LG_Series_GainStrip = Template.FindName("LG_Series_GainStrip", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;

            LG_Series_GainImported = Template.FindName("LG_Series_GainImported", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;


            // LG phase chart, with the same handlers as the LG gain chart and no title.
            LG_Chart_Phase = Template.FindName("LG_Chart_Phase", this) as System.Windows.Controls.DataVisualization.Charting.Chart;
            LG_Chart_Phase.MouseMove += new System.Windows.Input.MouseEventHandler(LG_Chart_MouseMove);//added to fix legend boxValue display formatting leftover from last time the chart was used, refreshed every mouse move
            LG_Chart_Phase.MouseLeave += new System.Windows.Input.MouseEventHandler(LG_Chart_MouseLeave);//added to fix legend boxValue display formatting leftover from last time the chart was used, refreshed every mouse move
            // LG phase axes, mirroring the gain side.
            LG_Axis_PhaseFreq = Template.FindName("LG_Axis_PhaseFreq", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            LG_Axis_Phase = Template.FindName("LG_Axis_Phase", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            LG_Axis_PhaseFreeze = Template.FindName("LG_Axis_PhaseFreeze", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            LG_Axis_PhaseCrossX = Template.FindName("LG_Axis_PhaseCrossX", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            LG_Axis_PhaseCrossY = Template.FindName("LG_Axis_PhaseCrossY", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            LG_Axis_PhaseStrip = Template.FindName("LG_Axis_PhaseStrip", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;

            LG_Axis_PhaseImported = Template.FindName("LG_Axis_PhaseImported", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;

            // LG phase series, one per phase axis.
            LG_Series_Phase = Template.FindName("LG_Series_Phase", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            LG_Series_PhaseFreeze = Template.FindName("LG_Series_PhaseFreeze", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            LG_Series_PhaseCrossX = Template.FindName("LG_Series_PhaseCrossX", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            LG_Series_PhaseCrossY = Template.FindName("LG_Series_PhaseCrossY", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            LG_Series_PhaseStrip = Template.FindName("LG_Series_PhaseStrip", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;

            LG_Series_PhaseImported = Template.FindName("LG_Series_PhaseImported", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;

            // A second loop-gain pair, LG2, with its own fields and handlers. It differs from LG
            // by having a Target overlay on both gain and phase.
            LG2_Chart_Gain = Template.FindName("LG2_Chart_Gain", this) as System.Windows.Controls.DataVisualization.Charting.Chart;
            // Produces the same text as the LG title, so both loop-gain pairs read alike, for
            // example "Rail #4 Loop Gain".
            string title4 = "Rail #" + Convert.ToString(outputRailData.RailNumber) + " Loop Gain";
            LG2_Chart_Gain.Title = title4;
            // LG2 charts use LG2_Chart_MouseMove and LG2_Chart_MouseLeave, not the LG handlers.
            LG2_Chart_Gain.MouseMove += new System.Windows.Input.MouseEventHandler(LG2_Chart_MouseMove);//added to fix legend boxValue display formatting leftover from last time the chart was used, refreshed every mouse move
            LG2_Chart_Gain.MouseLeave += new System.Windows.Input.MouseEventHandler(LG2_Chart_MouseLeave);//added to fix legend boxValue display formatting leftover from last time the chart was used, refreshed every mouse move
            // LG2 gain axes, one per overlay.
            LG2_Axis_GainFreq = Template.FindName("LG2_Axis_GainFreq", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            LG2_Axis_Gain = Template.FindName("LG2_Axis_Gain", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;

            LG2_Axis_GainFreeze = Template.FindName("LG2_Axis_GainFreeze", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            LG2_Axis_GainCrossX = Template.FindName("LG2_Axis_GainCrossX", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            LG2_Axis_GainCrossY = Template.FindName("LG2_Axis_GainCrossY", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            LG2_Axis_GainStrip = Template.FindName("LG2_Axis_GainStrip", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;

            LG2_Axis_GainImported = Template.FindName("LG2_Axis_GainImported", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;

            // Target axis that only LG2 has among the two loop-gain pairs.
            LG2_Axis_GainTarget = Template.FindName("LG2_Axis_GainTarget", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;

            // LG2 gain series, matching the axes above.
            LG2_Series_Gain = Template.FindName("LG2_Series_Gain", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            LG2_Series_GainFreeze = Template.FindName("LG2_Series_GainFreeze", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            LG2_Series_GainCrossX = Template.FindName("LG2_Series_GainCrossX", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            LG2_Series_GainCrossY = Template.FindName("LG2_Series_GainCrossY", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            LG2_Series_GainStrip = Template.FindName("LG2_Series_GainStrip", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;

            LG2_Series_GainImported = Template.FindName("LG2_Series_GainImported", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;

            // Target series that pairs with LG2_Axis_GainTarget.
            LG2_Series_GainTarget = Template.FindName("LG2_Series_GainTarget", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;

            // LG2 phase chart, with the same handlers as its gain chart and no title.
            LG2_Chart_Phase = Template.FindName("LG2_Chart_Phase", this) as System.Windows.Controls.DataVisualization.Charting.Chart;
            LG2_Chart_Phase.MouseMove += new System.Windows.Input.MouseEventHandler(LG2_Chart_MouseMove);//added to fix legend boxValue display formatting leftover from last time the chart was used, refreshed every mouse move
            LG2_Chart_Phase.MouseLeave += new System.Windows.Input.MouseEventHandler(LG2_Chart_MouseLeave);//added to fix legend boxValue display formatting leftover from last time the chart was used, refreshed every mouse move
            // LG2 phase axes, mirroring the gain side.
            LG2_Axis_PhaseFreq = Template.FindName("LG2_Axis_PhaseFreq", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            LG2_Axis_Phase = Template.FindName("LG2_Axis_Phase", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            LG2_Axis_PhaseFreeze = Template.FindName("LG2_Axis_PhaseFreeze", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            LG2_Axis_PhaseCrossX = Template.FindName("LG2_Axis_PhaseCrossX", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            LG2_Axis_PhaseCrossY = Template.FindName("LG2_Axis_PhaseCrossY", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            LG2_Axis_PhaseStrip = Template.FindName("LG2_Axis_PhaseStrip", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;

            LG2_Axis_PhaseImported = Template.FindName("LG2_Axis_PhaseImported", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;

            // Phase-side Target axis for LG2.
            LG2_Axis_PhaseTarget = Template.FindName("LG2_Axis_PhaseTarget", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            // LG2 phase series, one per phase axis.
            LG2_Series_Phase = Template.FindName("LG2_Series_Phase", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            LG2_Series_PhaseFreeze = Template.FindName("LG2_Series_PhaseFreeze", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            LG2_Series_PhaseCrossX = Template.FindName("LG2_Series_PhaseCrossX", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            LG2_Series_PhaseCrossY = Template.FindName("LG2_Series_PhaseCrossY", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            LG2_Series_PhaseStrip = Template.FindName("LG2_Series_PhaseStrip", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;

            LG2_Series_PhaseImported = Template.FindName("LG2_Series_PhaseImported", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;


            // Phase-side Target series for LG2, paired with LG2_Axis_PhaseTarget.
            LG2_Series_PhaseTarget = Template.FindName("LG2_Series_PhaseTarget", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;

            //LoadTransientMethod2//LoadTransientMethod2//LoadTransientMethod2//LoadTransientMethod2//LoadTransientMethod2//LoadTransientMethod2
            LoadTransientMethod2_VChart = Template.FindName("LoadTransientMethod2_VChart", this) as System.Windows.Controls.DataVisualization.Charting.Chart;
            // Load-transient title, for example "Rail #2 Load Transient" for RailNumber 2. It is
            // set only on the voltage chart.
            string title5 = "Rail #" + Convert.ToString(outputRailData.RailNumber) + " Load Transient";
            LoadTransientMethod2_VChart.Title = title5;
            // Unlike the frequency-domain pairs, both load-transient charts also handle a double
            // click through LoadTransientChartMethod2_MouseDoubleClick.
            LoadTransientMethod2_VChart.MouseMove += new System.Windows.Input.MouseEventHandler(LoadTransientMethod2_Chart_MouseMove);//added to fix legend boxValue display formatting leftover from last time the chart was used, refreshed every mouse move
            LoadTransientMethod2_VChart.MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(LoadTransientChartMethod2_MouseDoubleClick);
            // Leave handler that the voltage chart shares with the current chart below.
            LoadTransientMethod2_VChart.MouseLeave += new System.Windows.Input.MouseEventHandler(LoadTransientMethod2_Chart_MouseLeave);

            // Voltage-chart axes: a time axis, the value axis, and Freeze, CrossX, CrossY and
            // Imported overlays. The load-transient charts have no Strip overlay.
            LoadTransientMethod2_Axis_VTime = Template.FindName("LoadTransientMethod2_Axis_VTime", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            LoadTransientMethod2_Axis_V = Template.FindName("LoadTransientMethod2_Axis_V", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            LoadTransientMethod2_Axis_VFreeze = Template.FindName("LoadTransientMethod2_Axis_VFreeze", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            LoadTransientMethod2_Axis_VCrossX = Template.FindName("LoadTransientMethod2_Axis_VCrossX", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            LoadTransientMethod2_Axis_VCrossY = Template.FindName("LoadTransientMethod2_Axis_VCrossY", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;

            LoadTransientMethod2_Axis_VImported = Template.FindName("LoadTransientMethod2_Axis_VImported", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;


            // Voltage-chart series matching those axes, again without a Strip series.
            LoadTransientMethod2_Series_V = Template.FindName("LoadTransientMethod2_Series_V", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            LoadTransientMethod2_Series_VFreeze = Template.FindName("LoadTransientMethod2_Series_VFreeze", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            LoadTransientMethod2_Series_VCrossX = Template.FindName("LoadTransientMethod2_Series_VCrossX", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            LoadTransientMethod2_Series_VCrossY = Template.FindName("LoadTransientMethod2_Series_VCrossY", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;

            LoadTransientMethod2_Series_VImported = Template.FindName("LoadTransientMethod2_Series_VImported", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;



            // Current chart of the load-transient pair. It gets the same move, double-click and
            // leave handlers as the voltage chart.
            LoadTransientMethod2_IChart = Template.FindName("LoadTransientMethod2_IChart", this) as System.Windows.Controls.DataVisualization.Charting.Chart;
            LoadTransientMethod2_IChart.MouseMove += new System.Windows.Input.MouseEventHandler(LoadTransientMethod2_Chart_MouseMove);//added to fix legend boxValue display formatting leftover from last time the chart was used, refreshed every mouse move
            // Double-click handler shared with the voltage chart.
            LoadTransientMethod2_IChart.MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(LoadTransientChartMethod2_MouseDoubleClick);

            LoadTransientMethod2_IChart.MouseLeave += new System.Windows.Input.MouseEventHandler(LoadTransientMethod2_Chart_MouseLeave);
            // Current-chart axes, the same set as on the voltage chart.
            LoadTransientMethod2_Axis_ITime = Template.FindName("LoadTransientMethod2_Axis_ITime", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            LoadTransientMethod2_Axis_I = Template.FindName("LoadTransientMethod2_Axis_I", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            LoadTransientMethod2_Axis_IFreeze = Template.FindName("LoadTransientMethod2_Axis_IFreeze", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            LoadTransientMethod2_Axis_ICrossX = Template.FindName("LoadTransientMethod2_Axis_ICrossX", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            LoadTransientMethod2_Axis_ICrossY = Template.FindName("LoadTransientMethod2_Axis_ICrossY", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;

            LoadTransientMethod2_Axis_IImported = Template.FindName("LoadTransientMethod2_Axis_IImported", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;


            // Current-chart series, one per current axis.
            LoadTransientMethod2_Series_I = Template.FindName("LoadTransientMethod2_Series_I", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            LoadTransientMethod2_Series_IFreeze = Template.FindName("LoadTransientMethod2_Series_IFreeze", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            LoadTransientMethod2_Series_ICrossX = Template.FindName("LoadTransientMethod2_Series_ICrossX", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            LoadTransientMethod2_Series_ICrossY = Template.FindName("LoadTransientMethod2_Series_ICrossY", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;

            LoadTransientMethod2_Series_IImported = Template.FindName("LoadTransientMethod2_Series_IImported", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;


            //OutputImpedance//OutputImpedance//OutputImpedance//OutputImpedance//OutputImpedance//OutputImpedance//OutputImpedance//
            OutputImpedance_Chart_Gain = Template.FindName("OutputImpedance_Chart_Gain", this) as System.Windows.Controls.DataVisualization.Charting.Chart;
            // Output-impedance title. For example, RailNumber 1 gives "Rail #1 Output Impedance".
            string title6 = "Rail #" + Convert.ToString(outputRailData.RailNumber) + " Output Impedance";
            OutputImpedance_Chart_Gain.Title = title6;
            // Both output-impedance charts share OutputImpedance_Chart_MouseMove and
            // OutputImpedance_Chart_MouseLeave.
            OutputImpedance_Chart_Gain.MouseMove += new System.Windows.Input.MouseEventHandler(OutputImpedance_Chart_MouseMove);//added to fix legend boxValue display formatting leftover from last time the chart was used, refreshed every mouse move
            OutputImpedance_Chart_Gain.MouseLeave += new System.Windows.Input.MouseEventHandler(OutputImpedance_Chart_MouseLeave);//added to fix legend boxValue display formatting leftover from last time the chart was used, refreshed every mouse move
            // The frequency axis stays a LinearAxis while the magnitude axes are cast to
            // LogarithmicAxis5. The template must declare those elements with that type, because
            // an as cast to the wrong type gives null instead of throwing.
            ZOUT_Axis_GainFreq = Template.FindName("ZOUT_Axis_GainFreq", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            ZOUT_Axis_Gain = Template.FindName("ZOUT_Axis_Gain", this) as LogarithmicAxis5;
            ZOUT_Axis_GainFreeze = Template.FindName("ZOUT_Axis_GainFreeze", this) as LogarithmicAxis5;
            ZOUT_Axis_GainCrossX = Template.FindName("ZOUT_Axis_GainCrossX", this) as LogarithmicAxis5;
            ZOUT_Axis_GainCrossY = Template.FindName("ZOUT_Axis_GainCrossY", this) as LogarithmicAxis5;
            // The Strip axis on the magnitude chart is a LinearAxis, unlike the other magnitude
            // overlays, which are LogarithmicAxis5.
            ZOUT_Axis_GainStrip = Template.FindName("ZOUT_Axis_GainStrip", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            ZOUT_Axis_GainImported = Template.FindName("ZOUT_Axis_GainImported", this) as LogarithmicAxis5;
            // Impedance magnitude series, one per overlay axis.
            ZOUT_Series_Gain = Template.FindName("ZOUT_Series_Gain", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            ZOUT_Series_GainFreeze = Template.FindName("ZOUT_Series_GainFreeze", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            ZOUT_Series_GainCrossX = Template.FindName("ZOUT_Series_GainCrossX", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            ZOUT_Series_GainCrossY = Template.FindName("ZOUT_Series_GainCrossY", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            ZOUT_Series_GainStrip = Template.FindName("ZOUT_Series_GainStrip", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;

            ZOUT_Series_GainImported = Template.FindName("ZOUT_Series_GainImported", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;

            // Output-impedance phase chart. All of its axes are LinearAxis.
            OutputImpedance_Chart_Phase = Template.FindName("OutputImpedance_Chart_Phase", this) as System.Windows.Controls.DataVisualization.Charting.Chart;
            OutputImpedance_Chart_Phase.MouseMove += new System.Windows.Input.MouseEventHandler(OutputImpedance_Chart_MouseMove);//added to fix legend boxValue display formatting leftover from last time the chart was used, refreshed every mouse move
            OutputImpedance_Chart_Phase.MouseLeave += new System.Windows.Input.MouseEventHandler(OutputImpedance_Chart_MouseLeave);//added to fix legend boxValue display formatting leftover from last time the chart was used, refreshed every mouse move
            // Phase axes for the output impedance, one per overlay.
            ZOUT_Axis_PhaseFreq = Template.FindName("ZOUT_Axis_PhaseFreq", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            ZOUT_Axis_Phase = Template.FindName("ZOUT_Axis_Phase", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            ZOUT_Axis_PhaseFreeze = Template.FindName("ZOUT_Axis_PhaseFreeze", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            ZOUT_Axis_PhaseCrossX = Template.FindName("ZOUT_Axis_PhaseCrossX", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            ZOUT_Axis_PhaseCrossY = Template.FindName("ZOUT_Axis_PhaseCrossY", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;
            ZOUT_Axis_PhaseStrip = Template.FindName("ZOUT_Axis_PhaseStrip", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;

            ZOUT_Axis_PhaseImported = Template.FindName("ZOUT_Axis_PhaseImported", this) as System.Windows.Controls.DataVisualization.Charting.LinearAxis;

            // Phase series for the output impedance.
            ZOUT_Series_Phase = Template.FindName("ZOUT_Series_Phase", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            ZOUT_Series_PhaseFreeze = Template.FindName("ZOUT_Series_PhaseFreeze", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            ZOUT_Series_PhaseCrossX = Template.FindName("ZOUT_Series_PhaseCrossX", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            ZOUT_Series_PhaseCrossY = Template.FindName("ZOUT_Series_PhaseCrossY", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;
            ZOUT_Series_PhaseStrip = Template.FindName("ZOUT_Series_PhaseStrip", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;

            ZOUT_Series_PhaseImported = Template.FindName("ZOUT_Series_PhaseImported", this) as System.Windows.Controls.DataVisualization.Charting.LineSeries;

            // Tab control that holds the curve tabs. This method only stores it and attaches no
            // handler.
            LoopCompCurveDataGridTabControl = Template.FindName("LoopCompCurveDataGridTabControl", this) as System.Windows.Controls.TabControl;

            // Tab items for each curve family, including two loop-curve tabs. They are stored
            // without handlers.
            LoopCompCurveTab = Template.FindName("LoopCompCurveTab", this) as System.Windows.Controls.TabItem;
            LoopCompCurveTab_2 = Template.FindName("LoopCompCurveTab_2", this) as System.Windows.Controls.TabItem;

            FeedbackCurveTab = Template.FindName("FeedbackCurveTab", this) as System.Windows.Controls.TabItem;

            OutputImpedanceCurveTab = Template.FindName("OutputImpedanceCurveTab", this) as System.Windows.Controls.TabItem;
            IthToVoutCurveTab = Template.FindName("IthToVoutCurveTab", this) as System.Windows.Controls.TabItem;
            CompensatorCurveTab = Template.FindName("CompensatorCurveTab", this) as System.Windows.Controls.TabItem;
            LoadTransientCurveMethod2Tab = Template.FindName("LoadTransientCurveMethod2Tab", this) as System.Windows.Controls.TabItem;

            //outputRailDataDisplay
            OutputRailDataDisplay outputRailDataDisplay1 = new OutputRailDataDisplay(outputRailData, designWindow,icAbsMax);
            // A new OutputRailDataDisplay is built in code rather than taken from the template,
            // and receives the rail, the design window and icAbsMax. Its DataContext is the same
            // rail, so its bindings resolve against outputRailData.
            outputRailDataDisplay1.DataContext = outputRailData;

            // The Grid.Row attached value is set before the display is added to the grid below, so
            // it lands in row 0 of DesignSpecsAndComponentsDataGrid.
            outputRailDataDisplay1.SetValue(System.Windows.Controls.Grid.RowProperty, 0);
            // The field keeps a reference to the display built in code.
            outputRailDataDisplay = outputRailDataDisplay1;

            // The inductor and output-capacitor panels come from the template. Each gets the rail
            // as DataContext and the design window's full rail list through OutputRailDataList.
            outputRailDataDisplayComponentL = Template.FindName("outputRailDataDisplayComponentL", this) as OutputRailDataDisplayComponentL;
            outputRailDataDisplayComponentL.DataContext = outputRailData;
            outputRailDataDisplayComponentL.OutputRailDataList = designWindow.outputRailDataList;
            outputRailDataDisplayComponentCout = Template.FindName("outputRailDataDisplayComponentCout", this) as OutputRailDataDisplayComponentCout;
            outputRailDataDisplayComponentCout.DataContext = outputRailData;
            outputRailDataDisplayComponentCout.OutputRailDataList = designWindow.outputRailDataList;
            // The full compensation-network panel is made visible here. The later rules for the
            // inductor, the ITH pin and the control type may hide it again.
            OutputRailDataDisplayCompNetwork outputRailDataDisplayCompNetwork1 = Template.FindName("outputRailDataDisplayCompNetwork", this) as OutputRailDataDisplayCompNetwork;
            outputRailDataDisplayCompNetwork1.DataContext = outputRailData;
            outputRailDataDisplayCompNetwork1.Visibility = Visibility.Visible;
            // The simple compensation-network panel starts hidden. It is shown only for parts with
            // HasInterInductor, and the HasNoITHPin rule can hide it again afterwards.
            OutputRailDataDisplaySimpleCompNetwork outputRailDataDisplaySimpleCompNetwork1 = Template.FindName("outputRailDataDisplaySimpleCompNetwork", this) as OutputRailDataDisplaySimpleCompNetwork;
            outputRailDataDisplaySimpleCompNetwork1 .DataContext = outputRailData;
            outputRailDataDisplaySimpleCompNetwork1.Visibility = Visibility.Hidden;

            // No visibility is set on the first feedback-network panel here. It keeps the
            // template's value until the voltage-mode, VoutProgType or topology rules below hide
            // it.
            OutputRailDataDisplayFBNetwork outputRailDataDisplayFBNetwork1 = Template.FindName("outputRailDataDisplayFBNetwork", this) as OutputRailDataDisplayFBNetwork;
            outputRailDataDisplayFBNetwork1.DataContext = outputRailData;

            // The second feedback-network panel starts hidden and is shown only in the Boost and
            // Buck-Boost case below.
            OutputRailDataDisplayFBNetwork2 outputRailDataDisplayFBNetwork21 = Template.FindName("outputRailDataDisplayFBNetwork2", this) as OutputRailDataDisplayFBNetwork2;
            outputRailDataDisplayFBNetwork21.DataContext = outputRailData;
            outputRailDataDisplayFBNetwork21.Visibility = Visibility.Hidden;

            // The second compensation-network panel starts hidden and is shown only for
            // voltage-mode parts.
            OutputRailDataDisplayCompNetwork2 outputRailDataDisplayCompNetwork21 = Template.FindName("outputRailDataDisplayCompNetwork2", this) as OutputRailDataDisplayCompNetwork2;
            outputRailDataDisplayCompNetwork21.DataContext = outputRailData;
            outputRailDataDisplayCompNetwork21.Visibility = Visibility.Hidden;


            // Host grid for the display built in code; Children.Add puts the display in the visual
            // tree. A WPF element can have only one logical parent, so adding the same display
            // instance to a second panel would throw.
            System.Windows.Controls.Grid designSpecsAndComponentsDataGrid = Template.FindName("DesignSpecsAndComponentsDataGrid", this) as System.Windows.Controls.Grid;
            designSpecsAndComponentsDataGrid.Children.Add(outputRailDataDisplay1);

            // The print and save-image buttons for each chart family are kept only as locals;
            // after this method only their Click handlers refer to them.
            System.Windows.Controls.Button butPrintLoopChart = Template.FindName("butPrintLoopChart", this) as System.Windows.Controls.Button;
            System.Windows.Controls.Button butSaveLoopChartImage = Template.FindName("butSaveLoopChartImage", this) as System.Windows.Controls.Button;
            //loop feedback

            System.Windows.Controls.Button butPrintFeedbackChart = Template.FindName("butPrintFeedbackChart", this) as System.Windows.Controls.Button;
            // Save-image button for the feedback chart, paired with its print button.
            System.Windows.Controls.Button butSaveFeedbackChartImage = Template.FindName("butSaveFeedbackChartImage", this) as System.Windows.Controls.Button;
            //lt2v
            System.Windows.Controls.Button butPrintIthToVoutChart = Template.FindName("butPrintIthToVoutChart", this) as System.Windows.Controls.Button;
            // Save-image button for the Ith-to-Vout chart, paired with its print button.
            System.Windows.Controls.Button butSaveIthToVoutChartImage = Template.FindName("butSaveIthToVoutChartImage", this) as System.Windows.Controls.Button;

            System.Windows.Controls.Button butPrintCompensatorChart = Template.FindName("butPrintCompensatorChart", this) as System.Windows.Controls.Button;
            System.Windows.Controls.Button butSaveCompensatorChartImage = Template.FindName("butSaveCompensatorChartImage", this) as System.Windows.Controls.Button;

            System.Windows.Controls.Button butPrintOutputImpedanceChart = Template.FindName("butPrintOutputImpedanceChart", this) as System.Windows.Controls.Button;
            System.Windows.Controls.Button butSaveOutputImpedanceChartImage = Template.FindName("butSaveOutputImpedanceChartImage", this) as System.Windows.Controls.Button;
            // Extra output-impedance button handled by butEquivalentCircuitOutputImpedance_Click.
            System.Windows.Controls.Button butEquivalentCircuitOutputImpedance = Template.FindName("butEquivalentCircuitOutputImpedance", this) as System.Windows.Controls.Button;

            System.Windows.Controls.Button butPrintLoadTransientMethod2Chart = Template.FindName("butPrintLoadTransientMethod2Chart", this) as System.Windows.Controls.Button;
            System.Windows.Controls.Button butSaveLoadTransientMethod2ChartImage = Template.FindName("butSaveLoadTransientMethod2ChartImage", this) as System.Windows.Controls.Button;

            // LC filter button. Whether it is shown depends on the topology and control type
            // below.
            System.Windows.Controls.Button butOutputLCFilter = Template.FindName("butOutputLCFilter", this) as System.Windows.Controls.Button;


            // Each button gets one Click handler named after it. All of these buttons must exist
            // in the template, because Click is used right after the lookups.
            butPrintLoopChart.Click += new RoutedEventHandler(butPrintLoopChart_Click);
            butSaveLoopChartImage.Click += new RoutedEventHandler(butSaveLoopChartImage_Click);
            butPrintFeedbackChart.Click += new RoutedEventHandler(butPrintFeedbackChart_Click);
            butSaveFeedbackChartImage.Click += new RoutedEventHandler(butSaveFeedbackChartImage_Click);

            //lt2v
            butPrintIthToVoutChart.Click += new RoutedEventHandler(butPrintIthToVoutChart_Click);
            butSaveIthToVoutChartImage.Click += new RoutedEventHandler(butSaveIthToVoutChartImage_Click);

            butPrintCompensatorChart.Click += new RoutedEventHandler(butPrintCompensatorChart_Click);
            butSaveCompensatorChartImage.Click += new RoutedEventHandler(butSaveCompensatorChartImage_Click);

            butPrintOutputImpedanceChart.Click += new RoutedEventHandler(butPrintOutputImpedanceChart_Click);
            butSaveOutputImpedanceChartImage.Click += new RoutedEventHandler(butSaveOutputImpedanceChartImage_Click);
            // Click handler for the equivalent-circuit button.
            butEquivalentCircuitOutputImpedance.Click += new RoutedEventHandler(butEquivalentCircuitOutputImpedance_Click);

            butPrintLoadTransientMethod2Chart.Click += new RoutedEventHandler(butPrintLoadTransientMethod2Chart_Click);
            butSaveLoadTransientMethod2ChartImage.Click += new RoutedEventHandler(butSaveLoadTransientMethod2ChartImage_Click);

            // The LC filter handler is attached whether or not the button is later made visible; a
            // hidden button cannot be clicked.
            butOutputLCFilter.Click += new RoutedEventHandler(butOutputLCFilter_Click);

            //bodePlotChartDataGrid
            System.Windows.Controls.Grid bodePlotChartDataGridWPFVersion = Template.FindName("BodePlotChartDataGrid", this) as System.Windows.Controls.Grid;
            // Both loop data grids bind to this control, so their bindings resolve against
            // LoopCompCtrl's own properties rather than the rail.
            bodePlotChartDataGrid = bodePlotChartDataGridWPFVersion;
            bodePlotChartDataGrid.DataContext = this;
            System.Windows.Controls.Grid bodePlotChartDataGridWPFVersion_2 = Template.FindName("BodePlotChartDataGrid_2", this) as System.Windows.Controls.Grid;
            bodePlotChartDataGrid_2 = bodePlotChartDataGridWPFVersion_2;
            bodePlotChartDataGrid_2.DataContext = this;


            //feedbackChartDataGrid
            System.Windows.Controls.Grid feedbackChartDataGridWPFVersion = Template.FindName("FeedbackChartDataGrid", this) as System.Windows.Controls.Grid;
            // Feedback data grid, bound to the control itself.
            feedbackChartDataGrid = feedbackChartDataGridWPFVersion;
            feedbackChartDataGrid.DataContext = this;

            //ithToVoutChartDataGrid
            System.Windows.Controls.Grid ithToVoutChartDataGridWPFVersion = Template.FindName("IthToVoutChartDataGrid", this) as System.Windows.Controls.Grid;
            // Ith-to-Vout data grid, bound to the control itself.
            ithToVoutChartDataGrid = ithToVoutChartDataGridWPFVersion;
            ithToVoutChartDataGrid.DataContext = this;


            //compensatorChartDataGrid
            System.Windows.Controls.Grid compensatorChartDataGridWPFVersion = Template.FindName("CompensatorChartDataGrid", this) as System.Windows.Controls.Grid;
            // Compensator data grid, bound to the control itself.
            compensatorChartDataGrid = compensatorChartDataGridWPFVersion;
            compensatorChartDataGrid.DataContext = this;

            //outputImpedanceChartDataGrid
            System.Windows.Controls.Grid outputImpedanceChartDataGridWPFVersion = Template.FindName("OutputImpedanceChartDataGrid", this) as System.Windows.Controls.Grid;
            // Output-impedance data grid, bound to the control itself.
            outputImpedanceChartDataGrid = outputImpedanceChartDataGridWPFVersion;
            outputImpedanceChartDataGrid.DataContext = this;

            //loadTransientMethod2SpecGrid
            System.Windows.Controls.Grid loadTransientMethod2SpecGridWPFVersion = Template.FindName("LoadTransientMethod2SpecGrid", this) as System.Windows.Controls.Grid;
            // Load-transient spec grid, bound to the control itself.
            loadTransientMethod2SpecGrid = loadTransientMethod2SpecGridWPFVersion;
            loadTransientMethod2SpecGrid.DataContext = this;

            // Three export buttons, one each for the Bode, output-impedance and transient views,
            // get their handlers now. They stay in whatever state the template gives them unless
            // the release check below enables them.
            System.Windows.Controls.Button butExportToLTSpiceBode = Template.FindName("butExportToLTSpiceBode", this) as System.Windows.Controls.Button;
            // Click handler for the Bode export button.
            butExportToLTSpiceBode.Click += new RoutedEventHandler(butExportToLTSpiceBode_Click);

            // Export button for the output-impedance view.
            System.Windows.Controls.Button butExportToLTSpiceOutputImpedance = Template.FindName("butExportToLTSpiceOutputImpedance", this) as System.Windows.Controls.Button;
            butExportToLTSpiceOutputImpedance.Click += new RoutedEventHandler(butExportToLTSpiceOutputImpedance_Click);

            // Export button for the transient view.
            System.Windows.Controls.Button butExportToLTSpiceLoadTransient = Template.FindName("butExportToLTSpiceLoadTransient", this) as System.Windows.Controls.Button;
            butExportToLTSpiceLoadTransient.Click += new RoutedEventHandler(butExportToLTSpiceLoadTransient_Click);

            // The release type is read from the application settings. It decides whether the
            // export buttons may appear.
            string releaseType = GalroNia.Properties.Settings.Default.ReleaseType;
            // Only the exact values "Factory" and "FAE" pass. The == comparison is ordinal and
            // case-sensitive, so any other release type, or a null setting, skips all three
            // buttons.
            if (releaseType == "Factory" || releaseType == "FAE")
            {
                // Each export button is shown and enabled only when the design window's check
                // returns true for its key: "Bode", "Zout" or "Tran". The three checks are
                // independent, so any subset of buttons may appear.
                if (designWindow.checkIfExportToLTSpiceLoopExists("Bode"))
                {
                    butExportToLTSpiceBode.Visibility = Visibility.Visible;
                    butExportToLTSpiceBode.IsEnabled = true;
                }
                if (designWindow.checkIfExportToLTSpiceLoopExists("Zout"))
                {
                    butExportToLTSpiceOutputImpedance.Visibility = Visibility.Visible;
                    butExportToLTSpiceOutputImpedance.IsEnabled = true;
                }
                if (designWindow.checkIfExportToLTSpiceLoopExists("Tran"))
                {
                    butExportToLTSpiceLoadTransient.Visibility = Visibility.Visible;
                    butExportToLTSpiceLoadTransient.IsEnabled = true;
                }
            }
            
            // The LC filter button appears only when partTopology is "Buck" and the control type
            // is peak or valley current mode. In every other case it keeps the template's
            // visibility and enabled state; for example, "Buck" with ControlType "VoltageMode"
            // leaves it unchanged.
            if (partTopology == "Buck")
            {
                if (outputRailData.icPara.ControlType == "PeakCurrentMode" || outputRailData.icPara.ControlType == "ValleyCurrentMode")
                {
                    butOutputLCFilter.Visibility = Visibility.Visible;
                    butOutputLCFilter.IsEnabled = true;
                }
            }

           // The panel rules below run in order, and later ones can undo earlier ones. A part with
           // both HasInterInductor and HasNoITHPin ends with the simple compensation network
           // hidden, because the ITH-pin rule runs second.
           if (outputRailData.icPara.HasInterInductor)
            {
                //hide outputRailDataDisplayComponentL
                outputRailDataDisplayComponentL.Visibility = Visibility.Hidden;

                //hide outputRailDataDisplayCompNetwork 
                outputRailDataDisplayCompNetwork1.Visibility = Visibility.Hidden;

                //display outputRailDataDisplaySimpleCompNetwork
                outputRailDataDisplaySimpleCompNetwork1.Visibility = Visibility.Visible;
            }

            // With no ITH pin, both compensation-network panels are hidden. CompNetwork2 is still
            // shown afterwards if the part is voltage mode.
            if (outputRailData.icPara.HasNoITHPin)
            {
                //hide outputRailDataDisplayCompNetwork 
                outputRailDataDisplayCompNetwork1.Visibility = Visibility.Hidden;

                //hide outputRailDataDisplaySimpleCompNetwork
                outputRailDataDisplaySimpleCompNetwork1.Visibility = Visibility.Hidden;
            }

            // Voltage mode swaps the compensation panel for CompNetwork2 and hides the first
            // feedback panel. The same ControlType test also retitles the Ith-to-Vout chart above
            // and sets two check boxes further down.
            if (outputRailData.icPara.ControlType == "VoltageMode")
            {
                //hide outputRailDataDisplayCompNetwork 
                outputRailDataDisplayCompNetwork1.Visibility = Visibility.Hidden;

                //display outputRailDataDisplayCompNetwork2 
                outputRailDataDisplayCompNetwork21.Visibility = Visibility.Visible;

                //hide outputRailDataDisplayFBNetwork
                outputRailDataDisplayFBNetwork1.Visibility = Visibility.Hidden;
            }

            // When VoutProgType equals 1 the first feedback-network panel is hidden. Other values
            // leave it as it is.
            if (outputRailData.icPara.VoutProgType == 1)
            {
                //hide outputRailDataDisplayFBNetwork
                outputRailDataDisplayFBNetwork1.Visibility = Visibility.Hidden;
            }

            // Shows the second feedback panel instead of the first when the rail's PartTopology is
            // "Boost" or partTopology is "Buck-Boost". For example, with partTopology "Buck-Boost"
            // and VoutProgType 1, FBNetwork2 still ends visible, because this rule runs last.
            if ( outputRailData.PartTopology == "Boost" || partTopology == "Buck-Boost")
            {
                //hide outputRailDataDisplayFBNetwork
                outputRailDataDisplayFBNetwork1.Visibility = Visibility.Hidden;

                //display outputRailDataDisplayFBNetwork2
                outputRailDataDisplayFBNetwork21.Visibility = Visibility.Visible;
            }

            // The loop-compensation data grid binds to the rail.
            System.Windows.Controls.Grid loopCompDataGrid = Template.FindName("LoopCompDataGrid", this) as System.Windows.Controls.Grid;
            loopCompDataGrid.DataContext = outputRailData;

            // The suggested-compensation grids bind to the rail's circuitPara, not to the rail
            // itself, so their binding paths are relative to that object.
            System.Windows.Controls.Grid suggestedCompensationDataGrid = Template.FindName("SuggestedCompensationDataGrid", this) as System.Windows.Controls.Grid;
            suggestedCompensationDataGrid.DataContext = outputRailData.circuitPara;

            // LoadTransientSpecGrid is only a local here, unlike loadTransientMethod2SpecGrid
            // above, and it binds to the control.
            System.Windows.Controls.Grid loadTransientSpecGrid = Template.FindName("LoadTransientSpecGrid", this) as System.Windows.Controls.Grid;
            loadTransientSpecGrid.DataContext = this;

            // The plot-info grid binds to the rail.
            System.Windows.Controls.Grid plotInfoDataGrid = Template.FindName("PlotInfoDataGrid", this) as System.Windows.Controls.Grid;
            plotInfoDataGrid.DataContext = outputRailData;

            // The voltage-mode loop grid binds to the rail, like its non-voltage-mode twin.
            System.Windows.Controls.Grid loopCompVoltageModeDataGrid = Template.FindName("LoopCompVoltageModeDataGrid", this) as System.Windows.Controls.Grid;
            loopCompVoltageModeDataGrid.DataContext = outputRailData;

            // The voltage-mode suggested-compensation grid binds to circuitPara, like its twin.
            System.Windows.Controls.Grid suggestedCompensationVoltageModeDataGrid = Template.FindName("SuggestedCompensationVoltageModeDataGrid", this) as System.Windows.Controls.Grid;
            suggestedCompensationVoltageModeDataGrid.DataContext = outputRailData.circuitPara;

            //ButStartSimu
            System.Windows.Controls.Button butStartSimu = Template.FindName("ButStartSimu", this) as System.Windows.Controls.Button;
            // Click handler for the simulation start button.
            butStartSimu.Click += new RoutedEventHandler(butStartSimu_Click);
            //ImportLoopGainData
            System.Windows.Controls.Button butImportLoopGainData = Template.FindName("ImportLoopGainData", this) as System.Windows.Controls.Button;
            // The loop-gain, feedback, output-impedance, Ith-to-Vout and compensator data each get
            // an Import, an Export and a ClearImport button, found by names without the but
            // prefix.
            butImportLoopGainData.Click += new RoutedEventHandler(butImportLoopGainData_Click);
            //ExportLoopGainData
            System.Windows.Controls.Button butExportLoopGainData = Template.FindName("ExportLoopGainData", this) as System.Windows.Controls.Button;
            butExportLoopGainData.Click += new RoutedEventHandler(butExportLoopGainData_Click);
            //ClearImportLoopGainData
            System.Windows.Controls.Button butClearImportLoopGainData = Template.FindName("ClearImportLoopGainData", this) as System.Windows.Controls.Button;
            // ClearImport handler for the loop-gain data.
            butClearImportLoopGainData.Click += new RoutedEventHandler(butClearImportLoopGainData_Click);

            //ImportFeedbackData
            System.Windows.Controls.Button butImportFeedbackData = Template.FindName("ImportFeedbackData", this) as System.Windows.Controls.Button;
            // Import, export and clear buttons for the feedback data.
            butImportFeedbackData.Click += new RoutedEventHandler(butImportFeedbackData_Click);
            //ExportFeedbackData
            System.Windows.Controls.Button butExportFeedbackData = Template.FindName("ExportFeedbackData", this) as System.Windows.Controls.Button;
            butExportFeedbackData.Click += new RoutedEventHandler(butExportFeedbackData_Click);
            //ClearImportFeedbackData
            System.Windows.Controls.Button butClearImportFeedbackData = Template.FindName("ClearImportFeedbackData", this) as System.Windows.Controls.Button;
            butClearImportFeedbackData.Click += new RoutedEventHandler(butClearImportFeedbackData_Click);

            //ImportOutputImpedanceData
            System.Windows.Controls.Button butImportOutputImpedanceData = Template.FindName("ImportOutputImpedanceData", this) as System.Windows.Controls.Button;
            // Import, export and clear buttons for the output-impedance data.
            butImportOutputImpedanceData.Click += new RoutedEventHandler(butImportOutputImpedanceData_Click);
            //ExportOutputImpedanceData
            System.Windows.Controls.Button butExportOutputImpedanceData = Template.FindName("ExportOutputImpedanceData", this) as System.Windows.Controls.Button;
            butExportOutputImpedanceData.Click += new RoutedEventHandler(butExportOutputImpedanceData_Click);
            //ClearImportOutputImpedanceData
            System.Windows.Controls.Button butClearImportOutputImpedanceData = Template.FindName("ClearImportOutputImpedanceData", this) as System.Windows.Controls.Button;
            butClearImportOutputImpedanceData.Click += new RoutedEventHandler(butClearImportOutputImpedanceData_Click);

            //ImportIthToVoutData
            System.Windows.Controls.Button butImportIthToVoutData = Template.FindName("ImportIthToVoutData", this) as System.Windows.Controls.Button;
            // Import, export and clear buttons for the Ith-to-Vout data.
            butImportIthToVoutData.Click += new RoutedEventHandler(butImportIthToVoutData_Click);
            //ExportIthToVoutData
            System.Windows.Controls.Button butExportIthToVoutData = Template.FindName("ExportIthToVoutData", this) as System.Windows.Controls.Button;
            butExportIthToVoutData.Click += new RoutedEventHandler(butExportIthToVoutData_Click);
            //ClearImportIthToVoutData
            System.Windows.Controls.Button butClearImportIthToVoutData = Template.FindName("ClearImportIthToVoutData", this) as System.Windows.Controls.Button;
            butClearImportIthToVoutData.Click += new RoutedEventHandler(butClearImportIthToVoutData_Click);


            //ImportCompensatorData
            System.Windows.Controls.Button butImportCompensatorData = Template.FindName("ImportCompensatorData", this) as System.Windows.Controls.Button;
            // Import, export and clear buttons for the compensator data.
            butImportCompensatorData.Click += new RoutedEventHandler(butImportCompensatorData_Click);
            //ExportCompensatorData
            System.Windows.Controls.Button butExportCompensatorData = Template.FindName("ExportCompensatorData", this) as System.Windows.Controls.Button;
            butExportCompensatorData.Click += new RoutedEventHandler(butExportCompensatorData_Click);
            //ClearImportCompensatorData
            System.Windows.Controls.Button butClearImportCompensatorData = Template.FindName("ClearImportCompensatorData", this) as System.Windows.Controls.Button;
            butClearImportCompensatorData.Click += new RoutedEventHandler(butClearImportCompensatorData_Click);

            //Slider
            Slider ctopSliderCtrl = Template.FindName("CtopSlider", this) as Slider;
            // The slider named CtopSlider drives CffSlider_ValueChanged. It is stored again below
            // in the CtopSlider field, next to the Cff label and text box.
            ctopSliderCtrl.ValueChanged += new RoutedPropertyChangedEventHandler<double>(CffSlider_ValueChanged);

            Slider cbotSliderCtrl = Template.FindName("CbotSlider", this) as Slider;
            // The slider named CbotSlider drives CfltSlider_ValueChanged. It is later stored in
            // the CbotSlider field, next to the Cflt label.
            cbotSliderCtrl.ValueChanged += new RoutedPropertyChangedEventHandler<double>(CfltSlider_ValueChanged);

            // The Cthp, Ccomp, Cth and Rth sliders are wired through locals here. Their fields are
            // filled further down by a second lookup of the same names, which returns the same
            // elements.
            Slider cthpSliderCtrl = Template.FindName("CthpSlider", this) as Slider;
            cthpSliderCtrl.ValueChanged += new RoutedPropertyChangedEventHandler<double>(CthpSlider_ValueChanged);

            Slider ccompSliderCtrl = Template.FindName("CcompSlider", this) as Slider;
            ccompSliderCtrl.ValueChanged += new RoutedPropertyChangedEventHandler<double>(CcompSlider_ValueChanged);

            Slider cthSliderCtrl = Template.FindName("CthSlider", this) as Slider;
            cthSliderCtrl.ValueChanged += new RoutedPropertyChangedEventHandler<double>(CthSlider_ValueChanged);

            Slider rthSliderCtrl = Template.FindName("RthSlider", this) as Slider;
            rthSliderCtrl.ValueChanged += new RoutedPropertyChangedEventHandler<double>(RthSlider_ValueChanged);

            // The Vin and Io sliders are kept in fields as well as wired to their handlers.
            this.VinToCalcSlider = Template.FindName("VinToCalcSlider", this) as Slider;
            this.VinToCalcSlider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(VinToCalcSlider_ValueChanged);

            this.IoToCalcSlider = Template.FindName("IoToCalcSlider", this) as Slider;
            this.IoToCalcSlider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(IoToCalcSlider_ValueChanged);

            // The step-high, step-low and slew-rate sliders are stored in fields. Their text boxes
            // are looked up further down.
            this.stepHighSlider = Template.FindName("StepHighSlider", this) as Slider;
            this.stepHighSlider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(StepHighSlider_ValueChanged);

            this.stepLowSlider = Template.FindName("StepLowSlider", this) as Slider;
            this.stepLowSlider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(StepLowSlider_ValueChanged);

            this.slewRateSlider = Template.FindName("SlewRateSlider", this) as Slider;
            this.slewRateSlider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(SlewRateSlider_ValueChanged);

            // The Z1, Z2, P1 and P2 sliders each get their own handler and are kept in fields.
            this.z1Slider = Template.FindName("Z1Slider", this) as Slider;
            this.z1Slider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Z1Slider_ValueChanged);
            this.z2Slider = Template.FindName("Z2Slider", this) as Slider;
            this.z2Slider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(Z2Slider_ValueChanged);

            this.p1Slider = Template.FindName("P1Slider", this) as Slider;
            this.p1Slider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(P1Slider_ValueChanged);
            this.p2Slider = Template.FindName("P2Slider", this) as Slider;
            this.p2Slider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(P2Slider_ValueChanged);

            // The compensator gain slider is kept only in a local; the control holds no field for
            // it after this method.
            Slider CompensatorGainSlider = Template.FindName("CompensatorGainSlider", this) as Slider;
            CompensatorGainSlider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(CompensatorGainSlider_ValueChanged);

            LoadTransientCurveDataGridTabControl = Template.FindName("LoadTransientCurveDataGridTabControl", this) as System.Windows.Controls.TabControl;
            // SelectionChanged is a bubbling routed event. The handler therefore also fires when
            // the selection changes in any Selector nested inside the tabs, such as a ComboBox or
            // ListBox, not only when the user switches tabs.
            LoadTransientCurveDataGridTabControl.SelectionChanged += new SelectionChangedEventHandler(LoadTransientCurveDataGridTabControl_SelectionChanged);

            // The design-target text boxes share textboxCtrl_KeyDown and
            // textboxCtrl_LostKeyboardFocus, so one piece of input logic handles the desired Fc,
            // phase boost and phase margin.
            tbFcDesired = Template.FindName("tbFcDesired", this) as System.Windows.Controls.TextBox;
            tbFcDesired.KeyDown += new System.Windows.Input.KeyEventHandler(textboxCtrl_KeyDown);
            tbFcDesired.LostKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler(textboxCtrl_LostKeyboardFocus);

            tbPhaseBoostDesired = Template.FindName("tbPhaseBoostDesired", this) as System.Windows.Controls.TextBox;
            tbPhaseBoostDesired.KeyDown += new System.Windows.Input.KeyEventHandler(textboxCtrl_KeyDown);
            tbPhaseBoostDesired.LostKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler(textboxCtrl_LostKeyboardFocus);

            tbPhaseMarginDesired = Template.FindName("tbPhaseMarginDesired", this) as System.Windows.Controls.TextBox;
            tbPhaseMarginDesired.KeyDown += new System.Windows.Input.KeyEventHandler(textboxCtrl_KeyDown);
            tbPhaseMarginDesired.LostKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler(textboxCtrl_LostKeyboardFocus);

            // Result and readout boxes, stored without handlers.
            tbPhaseMargin = Template.FindName("tbPhaseMargin", this) as System.Windows.Controls.TextBox;
            tbBandwidth = Template.FindName("tbBandwidth", this) as System.Windows.Controls.TextBox;
            tbGainAtHalfFsw = Template.FindName("tbGainAtHalfFsw", this) as System.Windows.Controls.TextBox;

            // Vo step percent box, stored without handlers.
            tbVoStepPercent = Template.FindName("tbVoStepPercent", this) as System.Windows.Controls.TextBox;

            tbFrequency = Template.FindName("tbFrequency", this) as System.Windows.Controls.TextBox;
            tbGain = Template.FindName("tbGain", this) as System.Windows.Controls.TextBox;
            tbPhase = Template.FindName("tbPhase", this) as System.Windows.Controls.TextBox;

            // Text boxes for the Io and load-step slider values, stored without handlers.
            tbIoToCalc = Template.FindName("tbIoToCalc", this) as System.Windows.Controls.TextBox;
            tbStepHighSlider = Template.FindName("tbStepHighSlider", this) as System.Windows.Controls.TextBox;
            tbStepLowSlider = Template.FindName("tbStepLowSlider", this) as System.Windows.Controls.TextBox;
            tbSlewRateSlider = Template.FindName("tbSlewRateSlider", this) as System.Windows.Controls.TextBox;

            // The voltage-mode target boxes use the same shared key and focus handlers as their
            // current-mode twins.
            tbFcDesiredVoltageMode = Template.FindName("tbFcDesiredVoltageMode", this) as System.Windows.Controls.TextBox;
            tbFcDesiredVoltageMode.KeyDown += new System.Windows.Input.KeyEventHandler(textboxCtrl_KeyDown);
            tbFcDesiredVoltageMode.LostKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler(textboxCtrl_LostKeyboardFocus);

            tbPhaseMarginDesiredVoltageMode = Template.FindName("tbPhaseMarginDesiredVoltageMode", this) as System.Windows.Controls.TextBox;
            tbPhaseMarginDesiredVoltageMode.KeyDown += new System.Windows.Input.KeyEventHandler(textboxCtrl_KeyDown);
            tbPhaseMarginDesiredVoltageMode.LostKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler(textboxCtrl_LostKeyboardFocus);

            // TextBlock stored in a field, with no handler attached.
            ControlToOutputTextBlock = Template.FindName("ControlToOutputTextBlock", this) as System.Windows.Controls.TextBlock;


            // Each check box gets a pair of Checked and Unchecked handlers. WPF raises these only
            // when IsChecked actually changes, so setting the value a box already has raises
            // nothing.
            checkboxFreeze = Template.FindName("checkIsFreeze", this) as System.Windows.Controls.CheckBox;
            checkboxFreeze.Checked += new System.Windows.RoutedEventHandler(checkboxFreeze_Checked);
            checkboxFreeze.Unchecked += new System.Windows.RoutedEventHandler(checkboxFreeze_Unchecked);

            // Target-compensator check box. Its handlers are attached before the voltage-mode
            // default further down sets IsChecked, so that default can run them.
            checkboxPlotTargetCompensator = Template.FindName("checkIsPlotTargetCompensator", this) as System.Windows.Controls.CheckBox;
            checkboxPlotTargetCompensator.Checked += new System.Windows.RoutedEventHandler(checkboxPlotTargetCompensator_Checked);
            checkboxPlotTargetCompensator.Unchecked += new System.Windows.RoutedEventHandler(checkboxPlotTargetCompensator_Unchecked);

            // Ith-to-Vout plot check box, which is also set for voltage-mode parts further down.
            checkboxPlotIthToVout = Template.FindName("checkIsPlotIthToVout", this) as System.Windows.Controls.CheckBox;
            checkboxPlotIthToVout.Checked += new System.Windows.RoutedEventHandler(checkboxPlotIthToVout_Checked);
            checkboxPlotIthToVout.Unchecked += new System.Windows.RoutedEventHandler(checkboxPlotIthToVout_Unchecked);

            // SetActualToTarget check box with its pair of handlers.
            checkboxSetActualToTarget = Template.FindName("checkIsSetActualToTarget", this) as System.Windows.Controls.CheckBox;
            checkboxSetActualToTarget.Checked += new System.Windows.RoutedEventHandler(checkboxSetActualToTarget_Checked);
            checkboxSetActualToTarget.Unchecked += new System.Windows.RoutedEventHandler(checkboxSetActualToTarget_Unchecked);

            // The group boxes are stored in fields. UpdateControlVisibility is called only after
            // they, and every label and text box below, have been assigned.
            ChartsGroupBox = Template.FindName("ChartsGroupBox", this) as System.Windows.Controls.GroupBox;
            LoadTransientCurveGroupBox = Template.FindName("LoadTransientCurveGroupBox", this) as System.Windows.Controls.GroupBox;

            this.SuggestedCompensationGroupBox = Template.FindName("SuggestedCompensationGroupBox", this) as System.Windows.Controls.GroupBox;
            this.LoopGainGroupBox = Template.FindName("LoopGainGroupBox", this) as System.Windows.Controls.GroupBox;
            this.PlotInfoGroupBox = Template.FindName("PlotInfoGroupBox", this) as System.Windows.Controls.GroupBox;

            this.SuggestedCompensationVoltageModeGroupBox = Template.FindName("SuggestedCompensationVoltageModeGroupBox", this) as System.Windows.Controls.GroupBox;
            this.LoopGainVoltageModeGroupBox = Template.FindName("LoopGainVoltageModeGroupBox", this) as System.Windows.Controls.GroupBox;

            // From here on, most labels and boxes come as label, value and units triples stored in
            // fields.
            lblVoStepPercent = Template.FindName("lblVoStepPercent", this) as System.Windows.Controls.Label;
            lblVoStepPercentUnits = Template.FindName("lblVoStepPercentUnits", this) as System.Windows.Controls.Label;

            // Poles-and-zeroes label, stored without a handler.
            lblPolesZeroes = Template.FindName("lblPolesZeroes", this) as System.Windows.Controls.Label;

            // Suggested Cth, Rth, Cthp and Ccomp each come as a label, a text box and a units
            // label.
            lblSuggestCth = Template.FindName("lblSuggestCth", this) as System.Windows.Controls.Label;
            tbSuggestCth = Template.FindName("tbSuggestCth", this) as System.Windows.Controls.TextBox;
            lblSuggestCthUnits = Template.FindName("lblSuggestCthUnits", this) as System.Windows.Controls.Label;

            lblSuggestRth = Template.FindName("lblSuggestRth", this) as System.Windows.Controls.Label;
            tbSuggestRth = Template.FindName("tbSuggestRth", this) as System.Windows.Controls.TextBox;
            lblSuggestRthUnits = Template.FindName("lblSuggestRthUnits", this) as System.Windows.Controls.Label;

            // Stored label. A second label, for controllers, follows the Ccomp triple.
            CompensationLabelForNonControllers = Template.FindName("CompensationLabelForNonControllers", this) as System.Windows.Controls.Label;

            lblSuggestCthp = Template.FindName("lblSuggestCthp", this) as System.Windows.Controls.Label;
            tbSuggestCthp = Template.FindName("tbSuggestCthp", this) as System.Windows.Controls.TextBox;
            lblSuggestCthpUnits = Template.FindName("lblSuggestCthpUnits", this) as System.Windows.Controls.Label;

            lblSuggestCcomp = Template.FindName("lblSuggestCcomp", this) as System.Windows.Controls.Label;
            tbSuggestCcomp = Template.FindName("tbSuggestCcomp", this) as System.Windows.Controls.TextBox;
            lblSuggestCcompUnits = Template.FindName("lblSuggestCcompUnits", this) as System.Windows.Controls.Label;
            CompensationLabelForControllers = Template.FindName("CompensationLabelForControllers", this) as System.Windows.Controls.Label; ;

            // The Gm slider, label, units label and text box are stored. No Gm handler is attached
            // here.
            GmSlider = Template.FindName("GmSlider", this) as Slider;
            lblGm = Template.FindName("lblGm", this) as System.Windows.Controls.Label;
            lblGmUnits = Template.FindName("lblGmUnits", this) as System.Windows.Controls.Label;
            tbGm = Template.FindName("tbGm", this) as System.Windows.Controls.TextBox;

            // The RthSlider field receives the element already wired through rthSliderCtrl above.
            // tbRth uses LostFocus, which tracks logical focus, so switching to another window
            // does not raise it, while moving focus within the window does.
            RthSlider = Template.FindName("RthSlider", this) as Slider;
            lblRth = Template.FindName("lblRth", this) as System.Windows.Controls.Label;
            lblRthUnits = Template.FindName("lblRthUnits", this) as System.Windows.Controls.Label;
            tbRth = Template.FindName("tbRth", this) as System.Windows.Controls.TextBox;
            // The Rth text box commits through its own LostFocus and KeyDown handlers rather than
            // the shared textboxCtrl pair.
            tbRth.LostFocus += new RoutedEventHandler(RthtextboxCtrl_LostFocus);
            tbRth.KeyDown += new System.Windows.Input.KeyEventHandler(RthtextboxCtrl_KeyDown);

            // Cth triple with its slider. tbCth has its own LostFocus and KeyDown handlers.
            CthSlider = Template.FindName("CthSlider", this) as Slider;
            lblCth = Template.FindName("lblCth", this) as System.Windows.Controls.Label;
            lblCthUnits = Template.FindName("lblCthUnits", this) as System.Windows.Controls.Label;
            tbCth = Template.FindName("tbCth", this) as System.Windows.Controls.TextBox;
            tbCth.LostFocus += new RoutedEventHandler(CthtextboxCtrl_LostFocus);
            tbCth.KeyDown += new System.Windows.Input.KeyEventHandler(CthtextboxCtrl_KeyDown);


            // Cthp triple with its slider and its own handlers.
            CthpSlider = Template.FindName("CthpSlider", this) as Slider;
            lblCthp = Template.FindName("lblCthp", this) as System.Windows.Controls.Label;
            lblCthpUnits = Template.FindName("lblCthpUnits", this) as System.Windows.Controls.Label;
            tbCthp = Template.FindName("tbCthp", this) as System.Windows.Controls.TextBox;
            tbCthp.LostFocus += new RoutedEventHandler(CthptextboxCtrl_LostFocus);
            tbCthp.KeyDown += new System.Windows.Input.KeyEventHandler(CthptextboxCtrl_KeyDown);

            // Ccomp triple with its slider and its own handlers.
            CcompSlider = Template.FindName("CcompSlider", this) as Slider;
            lblCcomp = Template.FindName("lblCcomp", this) as System.Windows.Controls.Label;
            lblCcompUnits = Template.FindName("lblCcompUnits", this) as System.Windows.Controls.Label;
            tbCcomp = Template.FindName("tbCcomp", this) as System.Windows.Controls.TextBox;
            tbCcomp.LostFocus += new RoutedEventHandler(CcomptextboxCtrl_LostFocus);
            tbCcomp.KeyDown += new System.Windows.Input.KeyEventHandler(CcomptextboxCtrl_KeyDown);

            // Feedback-divider label, stored without a handler.
            lblFeedbackDivider = Template.FindName("lblFeedbackDivider", this) as System.Windows.Controls.Label;

            lblPhsBoostDesired = Template.FindName("lblPhsBoostDesired", this) as System.Windows.Controls.Label;
            tbPhaseBoostDesired = Template.FindName("tbPhaseBoostDesired", this) as System.Windows.Controls.TextBox;
            lblPhsBoostDesiredUnits = Template.FindName("lblPhsBoostDesiredUnits", this) as System.Windows.Controls.Label;

            // RHPZero label, box and units label, stored without handlers.
            lblRHPZero = Template.FindName("lblRHPZero", this) as System.Windows.Controls.Label;
            tbRHPZero = Template.FindName("tbRHPZero", this) as System.Windows.Controls.TextBox;
            lblRHPZeroUnits = Template.FindName("lblRHPZeroUnits", this) as System.Windows.Controls.Label;

            // Phase-margin target label and units label.
            lblPhaseMarginDesired = Template.FindName("lblPhaseMarginDesired", this) as System.Windows.Controls.Label;
            lblPhaseMarginDesiredUnits = Template.FindName("lblPhaseMarginDesiredUnits", this) as System.Windows.Controls.Label;

            // Cff group: the CtopSlider element already wired to CffSlider_ValueChanged, its
            // label, tbCff and the units label. tbCff commits through CfftextboxCtrl_LostFocus and
            // CfftextboxCtrl_KeyDown.
            CtopSlider = Template.FindName("CtopSlider", this) as Slider;
            lblCff = Template.FindName("lblCff", this) as System.Windows.Controls.Label;
            tbCff = Template.FindName("tbCff", this) as System.Windows.Controls.TextBox;
            lblCffUnits = Template.FindName("lblCffUnits", this) as System.Windows.Controls.Label;
            tbCff.LostFocus += new RoutedEventHandler(CfftextboxCtrl_LostFocus);
            tbCff.KeyDown += new System.Windows.Input.KeyEventHandler(CfftextboxCtrl_KeyDown);

            // Cflt group: the CbotSlider element, lblCflt, the tbClt text box and the units label.
            // tbClt uses the Cflt handlers.
            CbotSlider = Template.FindName("CbotSlider", this) as Slider;
            lblCflt = Template.FindName("lblCflt", this) as System.Windows.Controls.Label;
            tbClt = Template.FindName("tbClt", this) as System.Windows.Controls.TextBox;
            lblCfltUnits = Template.FindName("lblCfltUnits", this) as System.Windows.Controls.Label;
            tbClt.LostFocus += new RoutedEventHandler(CflttextboxCtrl_LostFocus);
            tbClt.KeyDown += new System.Windows.Input.KeyEventHandler(CflttextboxCtrl_KeyDown);

            // Suggested CfbTop and CfbBot triples, stored without handlers.
            lblCfbTopSuggest = Template.FindName("lblCfbTopSuggest", this) as System.Windows.Controls.Label;
            tbCfbTopSuggest = Template.FindName("tbCfbTopSuggest", this) as System.Windows.Controls.TextBox;
            lblCfbTopSuggestUnits = Template.FindName("lblCfbTopSuggestUnits", this) as System.Windows.Controls.Label;
            lblCfbBotSuggest = Template.FindName("lblCfbBotSuggest", this) as System.Windows.Controls.Label;
            tbCfbBotSuggest = Template.FindName("tbCfbBotSuggest", this) as System.Windows.Controls.TextBox;
            lblCfbBotSuggestUnits = Template.FindName("lblCfbBotSuggestUnits", this) as System.Windows.Controls.Label;

            // The voltage-mode component boxes C1, R2, C3, R3 and C2 each get two
            // LostKeyboardFocus handlers. Handlers for the same routed event on one element run in
            // the order they were added, so VoltageModeCompTB_LostKeyboardFocus runs before
            // textboxCtrl_LostKeyboardFocus each time focus leaves.
            tbUserC1 = Template.FindName("tbUserC1", this) as System.Windows.Controls.TextBox;
            tbUserC1.LostKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler(VoltageModeCompTB_LostKeyboardFocus);
            tbUserC1.KeyDown += new System.Windows.Input.KeyEventHandler(textboxCtrl_KeyDown);
            tbUserC1.LostKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler(textboxCtrl_LostKeyboardFocus);

            // Same two-handler order as tbUserC1: the voltage-mode handler runs first, then the
            // shared one.
            tbUserR2 = Template.FindName("tbUserR2", this) as System.Windows.Controls.TextBox;
            tbUserR2.LostKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler(VoltageModeCompTB_LostKeyboardFocus);
            tbUserR2.KeyDown += new System.Windows.Input.KeyEventHandler(textboxCtrl_KeyDown);
            tbUserR2.LostKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler(textboxCtrl_LostKeyboardFocus);

            tbUserC3 = Template.FindName("tbUserC3", this) as System.Windows.Controls.TextBox;
            tbUserC3.LostKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler(VoltageModeCompTB_LostKeyboardFocus);
            tbUserC3.KeyDown += new System.Windows.Input.KeyEventHandler(textboxCtrl_KeyDown);
            tbUserC3.LostKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler(textboxCtrl_LostKeyboardFocus);

            tbUserR3 = Template.FindName("tbUserR3", this) as System.Windows.Controls.TextBox;
            tbUserR3.LostKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler(VoltageModeCompTB_LostKeyboardFocus);
            tbUserR3.KeyDown += new System.Windows.Input.KeyEventHandler(textboxCtrl_KeyDown);
            tbUserR3.LostKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler(textboxCtrl_LostKeyboardFocus);

            tbUserC2 = Template.FindName("tbUserC2", this) as System.Windows.Controls.TextBox;
            tbUserC2.LostKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler(VoltageModeCompTB_LostKeyboardFocus);
            tbUserC2.KeyDown += new System.Windows.Input.KeyEventHandler(textboxCtrl_KeyDown);
            tbUserC2.LostKeyboardFocus += new System.Windows.Input.KeyboardFocusChangedEventHandler(textboxCtrl_LostKeyboardFocus);

            // Calculated counterparts of the user component boxes, stored without handlers.
            tbCalcUserC1 = Template.FindName("tbCalcUserC1", this) as System.Windows.Controls.TextBox;
            tbCalcUserR2 = Template.FindName("tbCalcUserR2", this) as System.Windows.Controls.TextBox;
            tbCalcUserC3 = Template.FindName("tbCalcUserC3", this) as System.Windows.Controls.TextBox;
            tbCalcUserR3 = Template.FindName("tbCalcUserR3", this) as System.Windows.Controls.TextBox;
            tbCalcUserC2 = Template.FindName("tbCalcUserC2", this) as System.Windows.Controls.TextBox;

            // Max phase boost triple and the load-step slider labels, stored without handlers.
            lblMaxPhaseBoost = Template.FindName("lblMaxPhaseBoost", this) as System.Windows.Controls.Label;
            tbMaxPhaseBoost = Template.FindName("tbMaxPhaseBoost", this) as System.Windows.Controls.TextBox;
            lblMaxPhaseBoostUnits = Template.FindName("lblMaxPhaseBoostUnits", this) as System.Windows.Controls.Label;
            lblStepHighSlider = Template.FindName("lblStepHighSlider", this) as System.Windows.Controls.Label;
            lblStepHighSliderUnits = Template.FindName("lblStepHighSliderUnits", this) as System.Windows.Controls.Label;

            lblStepLowSlider = Template.FindName("lblStepLowSlider", this) as System.Windows.Controls.Label;

            lblStepLowSliderUnits = Template.FindName("lblStepLowSliderUnits", this) as System.Windows.Controls.Label;

            lblSlewRateSlider = Template.FindName("lblSlewRateSlider", this) as System.Windows.Controls.Label;

            lblSlewRateSliderUnits = Template.FindName("lblSlewRateSliderUnits", this) as System.Windows.Controls.Label;

            // Load-step label, stored without a handler.
            lblLoadStep = Template.FindName("lblLoadStep", this) as System.Windows.Controls.Label;

            // Frequency, gain and phase readout labels with their units labels.
            lblFreq = Template.FindName("lblFreq", this) as System.Windows.Controls.Label;
            lblFreqUnits = Template.FindName("lblFreqUnits", this) as System.Windows.Controls.Label;
            lblGain = Template.FindName("lblGain", this) as System.Windows.Controls.Label;
            lblGainUnits = Template.FindName("lblGainUnits", this) as System.Windows.Controls.Label;
            lblPhase = Template.FindName("lblPhase", this) as System.Windows.Controls.Label;
            lblPhaseUnits = Template.FindName("lblPhaseUnits", this) as System.Windows.Controls.Label;
            // Voltage-mode default: target compensator on, Ith-to-Vout off. The handlers are
            // already attached, so Checked runs only if the target box was not already checked,
            // and Unchecked runs only if the Ith-to-Vout box was not already unchecked. Neither
            // box is touched here for other control types.
            if (outputRailData.icPara.ControlType == "VoltageMode")
            {
                checkboxPlotTargetCompensator.IsChecked = true;
                checkboxPlotIthToVout.IsChecked = false;
            }
            // Runs after every label, text box, slider and group box above is assigned and after
            // the voltage-mode check box defaults. The progress bars and the Windows Forms
            // load-transient chart below are assigned only after it returns.
            UpdateControlVisibility();

            // These are Windows Forms progress bars fetched from the template, so their colours
            // use System.Drawing types rather than WPF brushes.
            progBar1 = Template.FindName("pBar1", this) as System.Windows.Forms.ProgressBar;
            progBar1.Minimum = 0;
            // The maximum is numOfElementsMax, so the bar is full once that many elements are
            // counted. WinForms throws ArgumentOutOfRangeException if Maximum is negative or if
            // Value is later set outside Minimum to Maximum.
            progBar1.Maximum = numOfElementsMax;
            progBar1.ForeColor = System.Drawing.Color.Lime;

            // pBar1B through pBar1E repeat the range and colour of pBar1.
            progBar1B = Template.FindName("pBar1B", this) as System.Windows.Forms.ProgressBar;
            progBar1B.Minimum = 0;
            progBar1B.Maximum = numOfElementsMax;
            progBar1B.ForeColor = System.Drawing.Color.Lime;

            progBar1C = Template.FindName("pBar1C", this) as System.Windows.Forms.ProgressBar;
            progBar1C.Minimum = 0;
            progBar1C.Maximum = numOfElementsMax;
            progBar1C.ForeColor = System.Drawing.Color.Lime;

            progBar1D = Template.FindName("pBar1D", this) as System.Windows.Forms.ProgressBar;
            progBar1D.Minimum = 0;
            progBar1D.Maximum = numOfElementsMax;
            progBar1D.ForeColor = System.Drawing.Color.Lime;

            progBar1E = Template.FindName("pBar1E", this) as System.Windows.Forms.ProgressBar;
            progBar1E.Minimum = 0;
            progBar1E.Maximum = numOfElementsMax;
            progBar1E.ForeColor = System.Drawing.Color.Lime;

            // pBar2 uses a 0 to 100 percentage scale independent of numOfElementsMax. For example,
            // a Value of 50 fills half the bar.
            progBar2 = Template.FindName("pBar2", this) as System.Windows.Forms.ProgressBar;
            progBar2.Minimum = 0;
            progBar2.Maximum = 100;
            progBar2.ForeColor = System.Drawing.Color.Green;
            // Windows Forms chart for the load transient, styled entirely in code: background
            // gradient, border and skin.
            loadTransientChart = Template.FindName("LoadTransientChart", this) as System.Windows.Forms.DataVisualization.Charting.Chart;
            // The TopBottom gradient blends from BackColor at the top to BackSecondaryColor,
            // white, at the bottom.
            loadTransientChart.BackColor = System.Drawing.Color.FromArgb(211, 223, 240);
            loadTransientChart.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            loadTransientChart.BackSecondaryColor = System.Drawing.Color.White;
            // Solid border line, two pixels wide, in the given colour.
            loadTransientChart.BorderlineColor = System.Drawing.Color.FromArgb(26, 59, 105);
            loadTransientChart.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            loadTransientChart.BorderlineWidth = 2;
            // The Emboss border skin frames the chart.
            loadTransientChart.BorderSkin.SkinStyle = System.Windows.Forms.DataVisualization.Charting.BorderSkinStyle.Emboss;
            // First chart area, named CurrentChartArea, for Iout and iL against time in
            // microseconds. The second area's alignment refers to it by this name.
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea("CurrentChartArea");
            chartArea1.Area3DStyle.Enable3D = false;
            // The axis lines and major grid lines of both axes use one colour, with
            // MOUSEEVENTF_MIDDLEUP as all four ARGB components. Color.FromArgb throws
            // ArgumentException if a component is outside 0 to 255.
            chartArea1.AxisX.LineColor = System.Drawing.Color.FromArgb(MOUSEEVENTF_MIDDLEUP, MOUSEEVENTF_MIDDLEUP, MOUSEEVENTF_MIDDLEUP, MOUSEEVENTF_MIDDLEUP);
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.FromArgb(MOUSEEVENTF_MIDDLEUP, MOUSEEVENTF_MIDDLEUP, MOUSEEVENTF_MIDDLEUP, MOUSEEVENTF_MIDDLEUP);
            chartArea1.AxisY.LineColor = System.Drawing.Color.FromArgb(MOUSEEVENTF_MIDDLEUP, MOUSEEVENTF_MIDDLEUP, MOUSEEVENTF_MIDDLEUP, MOUSEEVENTF_MIDDLEUP);
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.FromArgb(MOUSEEVENTF_MIDDLEUP, MOUSEEVENTF_MIDDLEUP, MOUSEEVENTF_MIDDLEUP, MOUSEEVENTF_MIDDLEUP);
            chartArea1.BackColor = System.Drawing.Color.White;

            // The axis titles carry their own padding spaces and units. The same time title is
            // repeated on the voltage area.
            chartArea1.AxisX.Title = " Time (μs) ";
            chartArea1.AxisY.Title = " Iout (A) , iL (A) ";
            // Each title gets a new bold 10-point Font object.
            chartArea1.AxisX.TitleFont = new System.Drawing.Font("Trebuchet MS", 10f, System.Drawing.FontStyle.Bold);
            chartArea1.AxisY.TitleFont = new System.Drawing.Font("Trebuchet MS", 10f, System.Drawing.FontStyle.Bold);


            // Added first, so it is index 0 in ChartAreas.
            loadTransientChart.ChartAreas.Add(chartArea1);
            // Second area, named VoltageChartArea, for Vout against time. Series reach an area
            // through its name.
            System.Windows.Forms.DataVisualization.Charting.ChartArea VoCurrentChartArea = new System.Windows.Forms.DataVisualization.Charting.ChartArea("VoltageChartArea");
            VoCurrentChartArea.Area3DStyle.Enable3D = false;
            VoCurrentChartArea.AxisX.LineColor = System.Drawing.Color.FromArgb(MOUSEEVENTF_MIDDLEUP, MOUSEEVENTF_MIDDLEUP, MOUSEEVENTF_MIDDLEUP, MOUSEEVENTF_MIDDLEUP);
            VoCurrentChartArea.AxisX.MajorGrid.LineColor = System.Drawing.Color.FromArgb(MOUSEEVENTF_MIDDLEUP, MOUSEEVENTF_MIDDLEUP, MOUSEEVENTF_MIDDLEUP, MOUSEEVENTF_MIDDLEUP);
            VoCurrentChartArea.AxisY.LineColor = System.Drawing.Color.FromArgb(MOUSEEVENTF_MIDDLEUP, MOUSEEVENTF_MIDDLEUP, MOUSEEVENTF_MIDDLEUP, MOUSEEVENTF_MIDDLEUP);
            VoCurrentChartArea.AxisY.MajorGrid.LineColor = System.Drawing.Color.FromArgb(MOUSEEVENTF_MIDDLEUP, MOUSEEVENTF_MIDDLEUP, MOUSEEVENTF_MIDDLEUP, MOUSEEVENTF_MIDDLEUP);
            VoCurrentChartArea.BackColor = System.Drawing.Color.White;
            // AlignWithChartArea names the first area so the two plots line up along time. The
            // string must match "CurrentChartArea" exactly.
            VoCurrentChartArea.AlignWithChartArea = "CurrentChartArea";
            VoCurrentChartArea.AxisX.Title = " Time (μs) ";
            VoCurrentChartArea.AxisY.Title = " Vout (V) ";
            VoCurrentChartArea.AxisX.TitleFont = new System.Drawing.Font("Trebuchet MS", 10f, System.Drawing.FontStyle.Bold);
            VoCurrentChartArea.AxisY.TitleFont = new System.Drawing.Font("Trebuchet MS", 10f, System.Drawing.FontStyle.Bold);
            // Added second, so it is index 1 in ChartAreas.
            loadTransientChart.ChartAreas.Add(VoCurrentChartArea);
            // Legend named LoadTransientLegend. Series point to it through that name.
            System.Windows.Forms.DataVisualization.Charting.Legend LoadTransientLegend = new System.Windows.Forms.DataVisualization.Charting.Legend("LoadTransientLegend");
            // Centred, transparent, and docked at the bottom of the chart.
            LoadTransientLegend.Alignment = System.Drawing.StringAlignment.Center;
            LoadTransientLegend.BackColor = System.Drawing.Color.Transparent;
            LoadTransientLegend.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            LoadTransientLegend.Enabled = false;
            LoadTransientLegend.Font = new System.Drawing.Font("Trebuchet MS", 10f, System.Drawing.FontStyle.Bold);
            // IsTextAutoFit lets the legend shrink its text to fit. Enabled ends as true, so the
            // legend is shown.
            LoadTransientLegend.IsTextAutoFit = true;
            LoadTransientLegend.Enabled = true;
            // Registers the legend with the chart.
            loadTransientChart.Legends.Add(LoadTransientLegend);



            // Chart visibilities are set from the rail after every chart, axis, series and Forms
            // control field in this method has been assigned.
            UpdateChartVisibilities(outputRailData);
        }
    }
}
