/*
 * When the output rail's IC reports voltage mode, reorders the tabs of two tab controls and
 * selects the new first tab in each. Each reorder reads the items by position, removes them, then
 * inserts them at new positions. Any other control type leaves both tab controls unchanged.
 */
using System.Windows;
using System.Windows.Controls;
namespace GalroNia
{
    /// <summary>
    /// Interaction logic for LoopCompCtrl.xaml
    /// </summary>
    public partial class LoopCompCtrl : Control
    {
        /// <summary>
        /// Needs at least three load transient tabs and five loop compensation tabs, or an index
        /// read throws. It reorders by position, so a second call permutes the tabs again.
        /// </summary>
        public void UpdateTabItemOrder()
        {

            // This is an exact, case-sensitive string match.
            if (outputRailData.icPara.ControlType == "VoltageMode")
            {

            //    ///       Update Load Transient Curve Sequence
                object loadTransientBuckCurveDataGridTabItem = LoadTransientCurveDataGridTabControl.Items[0];
                object loadTransientOverCurrentCurveDataGridTabItem = LoadTransientCurveDataGridTabControl.Items[1];
                object loadTransientOverShootCurveDataGridTabItem = LoadTransientCurveDataGridTabControl.Items[2];

                // Removing from the highest index down keeps the lower indices valid; removing
                // index 0 first would shift the others, and a later RemoveAt(2) would then be out
                // of range.
                LoadTransientCurveDataGridTabControl.Items.RemoveAt(2);
                LoadTransientCurveDataGridTabControl.Items.RemoveAt(1);
                LoadTransientCurveDataGridTabControl.Items.RemoveAt(0);

                // Only the first two tabs swap, so original positions 0,1,2 end up in the order
                // 1,0,2.
                LoadTransientCurveDataGridTabControl.Items.Insert(0, loadTransientOverCurrentCurveDataGridTabItem);
                LoadTransientCurveDataGridTabControl.Items.Insert(1, loadTransientBuckCurveDataGridTabItem);
                LoadTransientCurveDataGridTabControl.Items.Insert(2, loadTransientOverShootCurveDataGridTabItem);

                ((TabItem)loadTransientOverCurrentCurveDataGridTabItem).IsSelected = true;

                //    ///       Update Loop Compensation Curve Sequence
                object loopCompVCBCurveDataGridTabItem = LoopCompCurveDataGridTabControl.Items[0];
                object loopCompPhaseCurveDataGridTabItem = LoopCompCurveDataGridTabControl.Items[1];
                object loopCompVCBIntegralCurveDataGridTabItem = LoopCompCurveDataGridTabControl.Items[2];
                object loopCompVCBDerivativeCurveDataGridTabItem = LoopCompCurveDataGridTabControl.Items[3];
                object loopCompESRCurveDataGridTabItem = LoopCompCurveDataGridTabControl.Items[4];

                LoopCompCurveDataGridTabControl.Items.RemoveAt(4);
                LoopCompCurveDataGridTabControl.Items.RemoveAt(3);
                LoopCompCurveDataGridTabControl.Items.RemoveAt(2);
                LoopCompCurveDataGridTabControl.Items.RemoveAt(1);
                LoopCompCurveDataGridTabControl.Items.RemoveAt(0);

                // Original positions 0 to 4 end up in the order 3,2,0,4,1.
                LoopCompCurveDataGridTabControl.Items.Insert(0, loopCompVCBDerivativeCurveDataGridTabItem);
                LoopCompCurveDataGridTabControl.Items.Insert(1, loopCompVCBIntegralCurveDataGridTabItem);
                LoopCompCurveDataGridTabControl.Items.Insert(2, loopCompVCBCurveDataGridTabItem);
                LoopCompCurveDataGridTabControl.Items.Insert(3, loopCompESRCurveDataGridTabItem);
                LoopCompCurveDataGridTabControl.Items.Insert(4, loopCompPhaseCurveDataGridTabItem);

                ((TabItem)loopCompVCBDerivativeCurveDataGridTabItem).IsSelected = true;
            }

        }

    }
}
