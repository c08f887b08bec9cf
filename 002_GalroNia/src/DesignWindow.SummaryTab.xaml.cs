/*
 * Backs the design window's summary tab and some canvas actions: a table of package sizes, lookups
 * of each rail's packages, running per-component index counters, panning and zooming of the
 * summary view, printing and PNG export of the summary Viewbox, CSV export of the BOM grid, the
 * solutions library, and inserting or pasting notation labels. The drag handlers share
 * lastDragPointSummaryPage, which is set on left-button-down, read on move and cleared on
 * button-up. The wheel handler stores the cursor position so the scroll-changed handler can keep
 * that point still after a zoom. Printing and PNG export both clear the Viewbox's LayoutTransform,
 * render it and then restore the transform.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;
using System.Windows.Threading;
using System.Windows.Media;
using System.Diagnostics;
using System.Media;
using System.Windows.Media.Animation;
using Microsoft.SqlServer.Server;
using System.Windows.Media.Imaging;
using System.ComponentModel;
using System.Windows.Documents;



namespace GalroNia
{
    /// <summary>
    /// Interaction logic for DesignWindow.xaml
    /// </summary>
    public partial class DesignWindow : Window
    {
        #region Function_GetSurfaceMountDropDownListDimensions
        //
        //  Function to get surface mount DropDownList Dimensions
        //
        private Tuple<double, double,double> GetSurfaceMountDropDownListDimensions(string sizeSelection)
        {
            // The three sizes start at zero, so a selection not listed below returns (0, 0, 0)
            // rather than throwing; callers cannot tell an unknown package from one whose
            // dimensions are all zero.
            double length = 0;
            double width = 0;
            double height = 0;

            // Matching is exact and case-sensitive, including spaces and hyphens. "MLP 3X3"
            // matches but "MLP 3x3" or "MLP3X3" falls through to zeros. Both the "D-PAK" and
            // "DPAK" spellings have entries, as do "D2-PAK" and "D2PAK", so either selection text
            // finds a size.
            switch (sizeSelection)
            {
                // Chip
                case "0603":
                    // Traced example: "0805" sets (2, 1.25, 1.3), and the tuple returned below
                    // carries those as Item1, Item2 and Item3.
                    length = 1.6;
                    width = .8;
                    height = .9;
                    break;
                case "0805":
                    length = 2;
                    width = 1.25;
                    height = 1.3;
                    break;
                case "1206":
                    length = 3.2;
                    width = 1.6;
                    height = 1.5;
                    break;
                case "1210":
                    length = 3.2;
                    width = 2.5;
                    height = 1.7;
                    break;
                case "2512":
                    length = 6.3;
                    width = 3.2;
                    height = .635;
                    break;
                case "2010":
                    length = 5;
                    width = 2.5;
                    height = .74;
                    break;
                case "2818":
                    length = 7.1;
                    width = 4.6;
                    height = .813;
                    break;
                case "1020":
                    length = 5.08;
                    width = 2.54;
                    height = .635;
                    break;
                // Tantalum
                case "A5":
                    // The tantalum entries are keyed by case code alone, so one code gives one
                    // size whatever the part's value. "C" and "D" hold identical numbers here.
                    length = 5.4;
                    width = 4.3;
                    height = 4.3;
                    break;
                case "B6":
                    length = 5.3;
                    width = 5.3;
                    height = 6;
                    break;
                case "B9":
                    length = 5;
                    width = 5;
                    height = 9;
                    break;
                case "C":
                    length = 8;
                    width = 8;
                    height = 5.8;
                    break;
                case "C6":
                    length = 6.3;
                    width = 6.3;
                    height = 6;
                    break;
                case "C9":
                    length = 6.3;
                    width = 6.3;
                    height = 9;
                    break;
                case "C10":
                    length = 9.9;
                    width = 6.6;
                    height = 6.6;
                    break;
                case "D":
                    length = 8;
                    width = 8;
                    height = 5.8;
                    break;
                case "D2E":
                    length = 7.3;
                    width = 4.3;
                    height = 1.8;
                    break;
                case "D4D":
                    length = 7.3;
                    width = 4.3;
                    height = 3.6;
                    break;
                case "D8":
                    length = 8;
                    width = 8;
                    height = 7.7;
                    break;
                case "E7":
                    length = 8.3;
                    width = 8.3;
                    height = 7;
                    break;
                case "E9":
                    length = 8;
                    width = 8;
                    height = 9;
                    break;
                case "E12":
                    length = 8;
                    width = 8;
                    height = 12;
                    break;
                case "E13":
                    length = 8;
                    width = 8;
                    height = 13;
                    break;
                case "F":
                    length = 8;
                    width = 8;
                    height = 10.2;
                    break;
                case "F8":
                    length = 7.9;
                    width = 10.3;
                    height = 10.3;
                    break;
                case "F12":
                    length = 10.3;
                    width = 10.3;
                    height = 12.7;
                    break;
                case "F13":
                    length = 10;
                    width = 10;
                    height = 13;
                    break;
                case "G":
                    length = 10;
                    width = 10;
                    height = 10.2;
                    break;
                // Mosfets
                case "D-PAK":
                    length = 10.41;
                    width = 6.73;
                    height = 2.38;
                    break;
                case "D2-PAK":
                    length = 15.88;
                    width = 10.67;
                    height = 4.83;
                    break;
                case "LFPAK":
                    length = 6.1;
                    width = 4.9;
                    height = 1.1;
                    break;
                case "MLP 3X3":
                    length = 3.3;
                    width = 3.3;
                    height = .85;
                    break;
                case "PG-TDSON-8":
                    length = 6.35;
                    width = 5.35;
                    height = 1.1;
                    break;
                case "PG-TISON":
                    length = 6.1;
                    width = 5.1;
                    height = 1.15;
                    break;
                case "POWER 33":
                    length = 3.4;
                    width = 3.4;
                    height = 1.05;
                    break;
                case "POWER 56":
                    length = 6;
                    width = 5;
                    height = 1.1;
                    break;
                case "POWER PAK-SO8":
                    length = 6.25;
                    width = 5.26;
                    height = 1.12;
                    break;
                case "POWER PAK-SO8L":
                    length = 6.15;
                    width = 5.13;
                    height = 1.1;
                    break;
                case "SO-8":
                    length = 6.2;
                    width = 5;
                    height = 1.75;
                    break;
                case "SuperSOT-6":
                    length = 3;
                    width = 3;
                    height = 1.22;
                    break;
                case "WPAK2":
                    length = 6.2;
                    width = 5.3;
                    height = .85;
                    break;
                // Schottkys 
                case "POWERDI5":
                    length = 6.6;
                    width = 4.05;
                    height = 1.15;
                    break;
                case "SMC":
                    length = 8.13;
                    width = 6.1;
                    height = 2.41;
                    break;
                case "DPAK":
                    length = 10.41;
                    width = 6.73;
                    height = 2.38;
                    break;
                case "U-DFN3030-8":
                    length = 3;
                    width = 3;
                    height = .6;
                    break;
                case "D2PAK":
                    length = 15.87;
                    width = 10.66;
                    height = 4.82;
                    break;
                case "TO-277A":
                    length = 6.65;
                    width = 4.75;
                    height = 1.2;
                    break;
            }

            // The tuple order is length, width, height, which matches the L, W, H column order
            // written by the BOM export further down.
            return new Tuple<double, double, double>(length, width, height);
        }
        #endregion

        #region Function_GetComponentPackage


        // Pass in a rail and a component and the function will return the package for that component
        string GetComponentPackage(OutputRailData newOutputRailData, string name, int Stage)
        {
            // This starts empty and is returned as is when the name has no case below. That
            // includes "Lo" and "Ls", which the index counters handle but this switch does not.
            string componentPackage = "";
            // The names are the same component keys used by the index counter methods. Each case
            // reads one package string from the given rail, and only the MOSFET cases also look at
            // the topology and stage.
            switch (name)
            {
                case "Cob":
                    {
                        componentPackage = newOutputRailData.BulkCapacitorPackage;
                        break;
                    }
                case "Coc":
                    {
                        componentPackage = newOutputRailData.CeramicCapacitorPackage;
                        break;
                    }
                case "Cinb":
                    {
                        componentPackage = newOutputRailData.CinPackage;
                        break;
                    }
                case "Cinc":
                    {
                        componentPackage = newOutputRailData.CinCeramicPackage;
                        break;
                    }
                case "Rsense":
                    {
                        componentPackage = newOutputRailData.RsensePackage;
                        break;
                    }
                case "RinSense":
                    {
                        componentPackage = newOutputRailData.RinSensePackage;
                        break;
                    }
                case "RoutSense":
                    {
                        componentPackage = newOutputRailData.RoutSensePackage;
                        break;
                    }
                case "Cobf":
                    {
                        componentPackage = newOutputRailData.BulkFilterCapacitorPackage;
                        break;
                    }
                case "Cocf":
                    {
                        componentPackage = newOutputRailData.CeramicFilterCapacitorPackage;
                        break;
                    }
                case "Qcontrol":
                    {
                        // partTopology is window state, not a parameter, so the result depends on
                        // the topology selected when this is called. Only "Buck-Boost" has two
                        // sets of switches. For example, Stage 2 under "Buck-Boost" reads
                        // ControlMosfetPackageStage2, while any other topology reads Stage 1
                        // whatever Stage is passed.
                        if (partTopology == "Buck-Boost")
                        {
                            if (Stage == 1)
                            {
                                componentPackage = newOutputRailData.lossEstimateCtrl.ControlMosfetPackageStage1;
                            }
                            else
                            {
                                componentPackage = newOutputRailData.lossEstimateCtrl.ControlMosfetPackageStage2;
                            }
                        }
                        else
                        {
                            componentPackage = newOutputRailData.lossEstimateCtrl.ControlMosfetPackageStage1;
                        }
                        break;
                    }
                // "Mctrl" follows the same path as "Qcontrol" and returns the same control MOSFET
                // package. Likewise "Msync" below mirrors "Qsync".
                case "Mctrl":
                    {
                        if (partTopology == "Buck-Boost")
                        {
                            if (Stage == 1)
                            {
                                componentPackage = newOutputRailData.lossEstimateCtrl.ControlMosfetPackageStage1;
                            }
                            else
                            {
                                componentPackage = newOutputRailData.lossEstimateCtrl.ControlMosfetPackageStage2;
                            }
                        }
                        else
                        {
                            componentPackage = newOutputRailData.lossEstimateCtrl.ControlMosfetPackageStage1;
                        }
                        break;
                    }
                case "Qsync":
                    {
                        if (partTopology == "Buck-Boost")
                        {
                            if (Stage == 1)
                            {
                                componentPackage = newOutputRailData.lossEstimateCtrl.SyncMosfetPackageStage1;
                            }
                            else
                            {
                                componentPackage = newOutputRailData.lossEstimateCtrl.SyncMosfetPackageStage2;
                            }
                        }
                        else
                        {
                            componentPackage = newOutputRailData.lossEstimateCtrl.SyncMosfetPackageStage1;
                        }
                        break;
                    }
                case "Msync":
                    {
                        if (partTopology == "Buck-Boost")
                        {
                            if (Stage == 1)
                            {
                                componentPackage = newOutputRailData.lossEstimateCtrl.SyncMosfetPackageStage1;
                            }
                            else
                            {
                                componentPackage = newOutputRailData.lossEstimateCtrl.SyncMosfetPackageStage2;
                            }
                        }
                        else
                        {
                            componentPackage = newOutputRailData.lossEstimateCtrl.SyncMosfetPackageStage1;
                        }
                        break;
                    }
                // The sync diode's package is one rail-level value, so Stage and topology play no
                // part here.
                case "Dsync":
                    {
                        componentPackage = newOutputRailData.SchottkyPackage;
                        break;
                    }
            }
            return componentPackage;
        }
        #endregion

        #region Function_GetHighestComponentIndex
        //Function to get highest index of each component
        double GetHighestComponentIndex(string name)
        {
            // A name with no case returns 0, the same value a counter has before anything is added
            // to it.
            double highestIndex = 0;

            switch (name)
            {
                case "Cob":
                    {
                        highestIndex = highestIndexCob;
                        break;
                    }
                case "Coc":
                    {
                        highestIndex = highestIndexCoc;
                        break;
                    }
                case "Lo":
                    {
                        highestIndex = highestIndexLo;
                        break;
                    }
                case "Qcontrol":
                    {
                        highestIndex = highestIndexQcontrol;
                        break;
                    }
                // "Mctrl" and "Qcontrol" read one shared counter, as do "Msync" and "Qsync".
                // Indices handed out under one name therefore keep counting up under the other.
                case "Mctrl":
                    {
                        highestIndex = highestIndexQcontrol;
                        break;
                    }
                case "Qsync":
                    {
                        highestIndex = highestIndexQsync;
                        break;
                    }
                case "Msync":
                    {
                        highestIndex = highestIndexQsync;
                        break;
                    }
                case "Dsync":
                    {
                        highestIndex = highestIndexDsync;
                        break;
                    }
                case "Rsense":
                    {
                        highestIndex = highestIndexRsense;
                        break;
                    }
                case "Cinb":
                    {
                        highestIndex = highestIndexCin;
                        break;
                    }
                case "Cinc":
                    {
                        highestIndex = highestIndexCinCeramic;
                        break;
                    }
                case "RinSense":
                    {
                        highestIndex = highestIndexRinSense;
                        break;
                    }
                case "RoutSense":
                    {
                        highestIndex = highestIndexRoutSense;
                        break;
                    }
                case "Ls":
                    {
                        highestIndex = highestIndexLs;
                        break;
                    }
                case "Cocf":
                    {
                        highestIndex = highestIndexCocf;
                        break;
                    }
                case "Cobf":
                    {
                        highestIndex = highestIndexCobf;
                        break;
                    }
            }
            
            // This returns the counter's current value without changing it, so reading it
            // repeatedly gives the same number until UpdateHighestComponentIndex adds to it.
            return highestIndex;
        }
        #endregion

        #region Function_UpdateHighestComponentIndex
        //Function to update highest index of each component
        void UpdateHighestComponentIndex(string name, double count)
        {
            // Each case adds count to the window-level counter that GetHighestComponentIndex
            // reads. For example, if highestIndexCob is 2 and this is called with ("Cob", 3), a
            // later GetHighestComponentIndex("Cob") returns 5. An unrecognised name changes
            // nothing, and a negative count lowers the counter.
            switch (name)
            {
                case "Cob":
                    {
                        highestIndexCob += count;
                        break;
                    }
                case "Coc":
                    {
                        highestIndexCoc += count;
                        break;
                    }
                case "Lo":
                    {
                        highestIndexLo += count;
                        break;
                    }
                case "Qcontrol":
                    {
                        highestIndexQcontrol += count;
                        break;
                    }
                // This adds to highestIndexQcontrol, the same counter "Qcontrol" uses. The
                // aliasing must match GetHighestComponentIndex, or a read and an update would
                // touch different counters.
                case "Mctrl":
                    {
                        highestIndexQcontrol += count;
                        break;
                    }
                case "Qsync":
                    {
                        highestIndexQsync += count;
                        break;
                    }
                case "Msync":
                    {
                        highestIndexQsync += count;
                        break;
                    }
                case "Dsync":
                    {
                        highestIndexDsync += count;
                        break;
                    }
                case "Rsense":
                    {
                        highestIndexRsense += count;
                        break;
                    }
                case "Cinb":
                    {
                        highestIndexCin += count;
                        break;
                    }
                case "Cinc":
                    {
                        highestIndexCinCeramic  += count;
                        break;
                    }
                case "RinSense":
                    {
                        highestIndexRinSense += count;
                        break;
                    }
                case "RoutSense":
                    {
                        highestIndexRoutSense += count;
                        break;
                    }
                case "Cobf":
                    {
                        highestIndexCobf += count;
                        break;
                    }
                case "Cocf":
                    {
                        highestIndexCocf += count;
                        break;
                    }
                case "Ls":
                    {
                        highestIndexLs += count;
                        break;
                    }
            }

        }
        #endregion
        #region SummaryTab_Button_&_ScrollViewer_Functions

        private void butZoomInSummaryTab_Click(object sender, RoutedEventArgs e)
        {
            // Zoom in, out and fit all go through the canvas. The change in extent that follows
            // raises ScrollChanged, where the offset is corrected.
            summaryPageCanvas.ZoomIn();
        }

        private void butZoomOutSummaryTab_Click(object sender, RoutedEventArgs e)
        {
            summaryPageCanvas.ZoomOut();
        }

        private void butZoomFitSummaryTab_Click(object sender, RoutedEventArgs e)
        {
            ZoomFitSummaryTab();
        }

        void ZoomFitSummaryTab()
        {
            // The current visible viewport size is passed so the canvas can scale its content to
            // fit what the scroll viewer shows now.
            summaryPageCanvas.ZoomFit(PowerDesignSummaryScrollViewer.ViewportHeight, PowerDesignSummaryScrollViewer.ViewportWidth);
        }

        private void OnMouseMoveSummaryPage(object sender, MouseEventArgs e)
        {
            // The element under the pointer decides whether this move pans. Pointing at text
            // leaves normal text interaction alone.
            Type type = Mouse.DirectlyOver.GetType();

            if (type.Name != "TextBoxView" && type.Name != "TextBlock")
            {
                // A value here means a drag started in OnMouseLeftButtonDownSummaryPage and has
                // not yet been ended by button-up.
                if (lastDragPointSummaryPage.HasValue)
                {
                    Point posNow = e.GetPosition(PowerDesignSummaryScrollViewer);

                    // Deltas are in scroll viewer coordinates. Because the viewer has captured the
                    // mouse, moves outside it still arrive here.
                    double dX = posNow.X - lastDragPointSummaryPage.Value.X;
                    double dY = posNow.Y - lastDragPointSummaryPage.Value.Y;

                    // The anchor moves to the current point each time, so every event scrolls only
                    // by the step since the last one and the steps do not pile up.
                    lastDragPointSummaryPage = posNow;


                    // Offsets are reduced by the delta so the content follows the pointer.
                    // Dragging 30 right moves HorizontalOffset from, say, 200 to 170.
                    // ScrollToHorizontalOffset clamps to the scrollable range.
                    PowerDesignSummaryScrollViewer.ScrollToHorizontalOffset(PowerDesignSummaryScrollViewer.HorizontalOffset - dX);
                    PowerDesignSummaryScrollViewer.ScrollToVerticalOffset(PowerDesignSummaryScrollViewer.VerticalOffset - dY);

                }
            }
        }

        private void OnMouseLeftButtonDownSummaryPage(object sender, MouseButtonEventArgs e)
        {
            // A drag does not start over buttons, text, text boxes or borders, so those elements
            // keep their own click handling.
            Type type = Mouse.DirectlyOver.GetType();

            if (type.Name != "ButtonChrome" && type.Name != "TextBlock" && type.Name != "TextBoxView" && type.Name != "Border")
            {
                Point pos = e.GetPosition(PowerDesignSummaryScrollViewer);
                // Only presses inside the viewport start a drag. A press on a scrollbar, which
                // lies outside ViewportWidth or ViewportHeight, is left to the scrollbar.
                if (pos.X <= PowerDesignSummaryScrollViewer.ViewportWidth && pos.Y < PowerDesignSummaryScrollViewer.ViewportHeight) //make sure we still can use the scrollbar
                {
                    PowerDesignSummaryScrollViewer.Cursor = Cursors.Hand;
                    // Storing the point is what turns on panning in OnMouseMoveSummaryPage.
                    lastDragPointSummaryPage = pos;
                
                    // Capture keeps move and button-up events coming to the viewer even if the
                    // pointer leaves it, so the drag always ends in
                    // OnMouseLeftButtonUpSummaryPage.
                    Mouse.Capture(PowerDesignSummaryScrollViewer);
                }
            }
        }

        private void OnPreviewMouseWheelSummaryPage(object sender, MouseWheelEventArgs e)
        {
            // The cursor's position on grid2 is recorded before zooming.
            // OnScrollViewerScrollChangedSummaryPage then compares it with the position after the
            // extent changes and scrolls so the same content point stays under the cursor.
            lastMousePositionOnTargetSummaryPage = Mouse.GetPosition(grid2);

            if (e.Delta > 0)
            {
                summaryPageCanvas.ZoomIn();
            }
            if (e.Delta < 0)
            {
                summaryPageCanvas.ZoomOut();
            }
            // Marking the event handled stops the ScrollViewer from also scrolling vertically on
            // the same wheel turn. A Delta of zero only records the position.
            e.Handled = true;
        }

        private void OnMouseLeftButtonUpSummaryPage(object sender, MouseButtonEventArgs e)
        {
            // This resets the cursor, releases capture and clears the anchor. Once the anchor is
            // null, further moves do not pan until the next press.
            PowerDesignSummaryScrollViewer.Cursor = Cursors.Arrow;
            PowerDesignSummaryScrollViewer.ReleaseMouseCapture();
            lastDragPointSummaryPage = null;
        }

        void OnScrollViewerScrollChangedSummaryPage(object sender, ScrollChangedEventArgs e)
        {
            if (Mouse.DirectlyOver != null)
            {
                Type type = Mouse.DirectlyOver.GetType();

                if (type.Name != "TextBoxView" && type.Name != "TextBlock")
                {

                    // The code runs only when the extent changed, which is what a zoom causes.
                    // Ordinary scrolling, including the scrolls this handler makes itself, leaves
                    // the extent alone and passes through.
                    if (e.ExtentHeightChange != 0 || e.ExtentWidthChange != 0)
                    {
                        Point? targetBefore = null;
                        Point? targetNow = null;

                        // With no stored wheel position, as for the zoom buttons, the viewport
                        // centre is used as the fixed point. That works only if a previous centre
                        // on grid2 has been stored.
                        if (!lastMousePositionOnTargetSummaryPage.HasValue)
                        {
                            if (lastCenterPositionOnTargetSummaryPage.HasValue)
                            {
                                var centerOfViewport = new Point(PowerDesignSummaryScrollViewer.ViewportWidth / 2,
                                                                 PowerDesignSummaryScrollViewer.ViewportHeight / 2);
                                Point centerOfTargetNow =
                                    PowerDesignSummaryScrollViewer.TranslatePoint(centerOfViewport, grid2);

                                targetBefore = lastCenterPositionOnTargetSummaryPage;
                                targetNow = centerOfTargetNow;
                            }
                        }
                        else
                        {
                            // The stored wheel position is paired with where that same grid point
                            // now sits under the cursor. The difference is how far the zoom moved
                            // it.
                            targetBefore = lastMousePositionOnTargetSummaryPage;
                            targetNow = Mouse.GetPosition(grid2);

                            // The stored position is cleared so a later extent change not caused
                            // by the wheel does not reuse a stale point.
                            lastMousePositionOnTargetSummaryPage = null;
                        }


                        if (targetBefore.HasValue)
                        {
                            double dXInTargetPixels = targetNow.Value.X - targetBefore.Value.X;
                            double dYInTargetPixels = targetNow.Value.Y - targetBefore.Value.Y;

                            // The multiplier converts a shift measured in grid2 pixels into scroll
                            // pixels. For example, if grid2 is 1000 wide and the extent is 2000, a
                            // point that moved 10 in grid2 needs the offset changed by 20.
                            double multiplicatorX = e.ExtentWidth / grid2.Width;
                            double multiplicatorY = e.ExtentHeight / grid2.Height;

                            double newOffsetX = PowerDesignSummaryScrollViewer.HorizontalOffset -
                                                dXInTargetPixels * multiplicatorX;
                            double newOffsetY = PowerDesignSummaryScrollViewer.VerticalOffset -
                                                dYInTargetPixels * multiplicatorY;

                            // grid2.Width and Height are NaN when not set explicitly, and then so
                            // are the offsets. In that case the handler stops without scrolling.
                            if (double.IsNaN(newOffsetX) || double.IsNaN(newOffsetY))
                            {
                                return;
                            }

                            PowerDesignSummaryScrollViewer.ScrollToHorizontalOffset(newOffsetX);
                            PowerDesignSummaryScrollViewer.ScrollToVerticalOffset(newOffsetY);
                        }
                    }
                }

            }
        }

    
        private void butPrintSummaryTab_Click(object sender, RoutedEventArgs e)
        {
           // The Desktop path is built and checked for null by the callee but is not used to write
           // a file; printing goes through the print dialog.
           string filename = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\" + converterSpec.PartName + "_summary.png";
            Uri filenameUri = new Uri(filename);
            PrintDialogPrintCanvasAsPDFSummaryPage(filenameUri, this.canvasViewBox);
        }

        public void PrintDialogPrintCanvasAsPDFSummaryPage(Uri path, Viewbox canvasViewBox)
        {
            // A non-null Uri is the only precondition. The Uri's path is not read any further.
            if (path == null) return; //If the URI is null, exit the function.

            // PDF printer seems to require use of LayoutTransform, not ScaleTransform. This varies so we store what the current transform is and restore it later
            Transform curLayoutTransform = canvasViewBox.LayoutTransform;
            // The current transform is kept so it can be restored at the end, after the render has
            // been made without it.
            canvasViewBox.LayoutTransform = null;

            Size size = new Size(canvasViewBox.ActualWidth, canvasViewBox.ActualHeight);
            // Measure and arrange the surface
            // implicitly expands viewbox height and width so the entire aspect ratio is shown and nothing is occluded for the render step
            canvasViewBox.Measure(size);
            // Measure and Arrange at the actual size lay the Viewbox out with no transform, so the
            // bitmap below captures the whole content.
            canvasViewBox.Arrange(new Rect(size));

            // The bitmap is made at 96 dpi, so its pixel size equals the Viewbox's size in
            // device-independent units, truncated to whole pixels.
            RenderTargetBitmap rtb = new RenderTargetBitmap((int)size.Width, (int)size.Height, 96d, 96d, PixelFormats.Pbgra32);
            // Render the canvasViewBox object
            rtb.Render(canvasViewBox);

            DrawingVisual dv = new DrawingVisual();
            DrawingContext dc = dv.RenderOpen();

            PrintDialog printDialog = new PrintDialog();
            // The dialog blocks until closed. Its PrintableArea values below reflect the printer
            // and paper chosen in it.
            bool? printConfirmed = printDialog.ShowDialog();
            // Find the printable size
            double printableWidth = printDialog.PrintableAreaWidth;
            double printableHeight = printDialog.PrintableAreaHeight;

            // Figure out whether to use the width ratio or height ratio
            double widthRatio = printableWidth / rtb.Width;
            double heightRatio = printableHeight / rtb.Height;
            // The smaller ratio scales the image uniformly so it fits both dimensions. For
            // example, a 1200×800 render on an 816×1056 area gives ratios 0.68 and 1.32, so 0.68
            // is used and the image prints at 816×544.
            double selectedRatio = Math.Min(heightRatio, widthRatio);

            double newWidth = rtb.Width * selectedRatio;
            double newHeight = rtb.Height * selectedRatio;


            // The size is computed from the printable area of the printer and paper chosen in the
            // dialog.
            if (printConfirmed == true)
            {
                System.Drawing.Printing.PrintDocument doc = new System.Drawing.Printing.PrintDocument();

                doc.PrinterSettings.DefaultPageSettings.PrinterResolution.X = 300;

                // The image is drawn at the origin at the fitted size, and the context is closed
                // before PrintVisual so the visual's content is complete.
                dc.DrawImage(rtb, new Rect() { Width = newWidth, Height = newHeight });
                dc.Close();

                printDialog.PrintVisual(dv, converterSpec.PartName + "_summary");
            }

            // The transform is put back whether or not printing was confirmed, so the on-screen
            // view returns to its previous zoom.
            canvasViewBox.LayoutTransform = curLayoutTransform;

        }

        private void butSaveSummaryTabAsImage_Click(object sender, RoutedEventArgs e)
        {
            // As with printing, this path is only checked for null by the callee. The file
            // location comes from the save dialog.
            string filename = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + @"\SummaryPNG.png";
            Uri filenameUri = new Uri(filename);
            SaveFileDialogSaveSummaryPageCanvasAsPNG(filenameUri, this.canvasViewBox);
        }

        public void SaveFileDialogSaveSummaryPageCanvasAsPNG(Uri path, Viewbox canvasViewBox)
        {
            if (path == null) return; //If the URI is null, exit the function.

            // Workaround to prevent cut-off content. We store the current layout transform, clear it and restore it after the render operation.
            Transform curLayoutTransform = canvasViewBox.LayoutTransform;
            canvasViewBox.LayoutTransform = null;

            Size size = new Size(canvasViewBox.ActualWidth, canvasViewBox.ActualHeight);
            // Measure and arrange the surface
            // implicitly expands viewbox height and width so the entire aspect ratio is shown and nothing is occluded for the render step
            canvasViewBox.Measure(size);
            canvasViewBox.Arrange(new Rect(size));

            // 300 dpi - normalized to 96 dpi default resolution settings
            int renderHeight = Convert.ToInt32((size.Height / 96) * 300);
            // The size is scaled from 96 dpi to 300 dpi so the PNG has more pixels than the screen
            // layout. For example, a 960×480 Viewbox renders to 3000×1500 pixels.
            int renderWidth = Convert.ToInt32((size.Width / 96) * 300);

            // The bitmap declares 300 dpi to match the pixel count, so at 300 dpi it keeps the
            // on-screen layout's size.
            RenderTargetBitmap rtb = new RenderTargetBitmap(renderWidth, renderHeight, 300d, 300d, PixelFormats.Pbgra32);
            // Render the canvasViewBox object
            rtb.Render(canvasViewBox);

            // Configure save file dialog box
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            // The suggested name is based on the part name. The filter limits the choices to .png.
            dlg.FileName = converterSpec.PartName + "_summary";          // Default file name
            dlg.DefaultExt = ".text";                                    // Default file extension
            dlg.Filter = "PNG (.png)|*.png";                             // Filter files by extension
            dlg.Title = "Export Summary";

            // Show save file dialog box and save if it is not cancelled by user
            bool? result = dlg.ShowDialog();

            // Process save file dialog box results
            if (result == true)
            {
                // Save document
                string filename = dlg.FileName;

                // FileMode.Create overwrites an existing file of that name. The using block closes
                // the stream even if encoding throws.
                using (FileStream stream = new FileStream(dlg.FileName, FileMode.Create))
                {
                    PngBitmapEncoder encoder = new PngBitmapEncoder();
                    encoder.Frames.Add(BitmapFrame.Create(rtb));
                    encoder.Save(stream);
                }

            }

            // Restore transform settings for canvasViewBox
            canvasViewBox.LayoutTransform = curLayoutTransform;
        }
        #endregion
 #region Export BOM to .csv file

        #region butExportBOM_Click
        private void ExportBOMData_Click(object sender, RoutedEventArgs e)
        {
            // A click while an export is running is ignored, since RunWorkerAsync on a busy worker
            // would throw.
            if (!backgroundWorkerForBOM.IsBusy)
                backgroundWorkerForBOM.RunWorkerAsync();
        }

        /// <summary>
        /// Writes the bill of materials as it stands in the BOM grid to a .csv file the user picks.
        /// The file dialog and the copy of the rows run on the window's thread.
        /// </summary>
        private void backgroundWorkerForBOM_DoWork(object sender, DoWorkEventArgs e)
        {
            // Both locals are filled inside Dispatcher.Invoke and read after it returns. Invoke is
            // synchronous, so the values are set before the code below runs.
            string fileName = null;
            List<BOMPartData> parts = null;
            // The dialog and the grid collection belong to the window's thread, so both are
            // touched only inside this callback. The rest of the export runs on the worker thread.
            Dispatcher.Invoke(() =>
            {
                Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
                dlg.FileName = converterSpec.PartName + "_BOM";
                dlg.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + "User\\Exported\\";
                dlg.DefaultExt = ".csv";
                dlg.Filter = "Comma-separated values (.csv)|*.csv";
                dlg.Title = "Export BOM Data";
                if (dlg.ShowDialog(this) == true) fileName = dlg.FileName;
                // The rows are copied into a list so later edits to the grid do not change the
                // list being written. The copy is taken even when the dialog is cancelled.
                parts = _BOMPartsCollection.ToList();
            });
            // A cancelled dialog leaves fileName null, and the export ends without writing
            // anything.
            if (fileName == null) return;

            List<string> lines = new List<string>();
            // The header has twelve columns, in the same order as the cells array below.
            lines.Add("Name,Value,Count,Type,Mfr. Name,Mfr. Part #,Output Rail,Package,L(mm),W(mm),H(mm),User Note");
            foreach (BOMPartData part in parts)
            {
                object[] cells = { part.ComponentName, part.ComponentValue, part.ComponentCount, part.ComponentType, part.ComponentMfr, part.ComponentMfrPartNum,
                                   part.ComponentOutputRailNum, part.ComponentPackageDropDownText, part.ComponentLength, part.ComponentWidth, part.ComponentHeight, part.ComponentUserNote };
                // Every cell is quoted and inner quotes are doubled, so commas and quotes in notes
                // stay inside one field. For example, He said "hi" becomes "He said ""hi""".
                // Invariant culture keeps 1.25 as 1.25 rather than 1,25, and a null cell becomes
                // "".
                lines.Add(string.Join(",", cells.Select(c => "\"" + Convert.ToString(c, System.Globalization.CultureInfo.InvariantCulture).Replace("\"", "\"\"") + "\"")));
            }
            // An existing file is overwritten. An exception thrown here is carried to
            // RunWorkerCompleted through e.Error.
            File.WriteAllLines(fileName, lines);
        }

        private void backgroundWorkerForBOM_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Exceptions from DoWork come back as e.Error on completion, and the full exception
            // text is shown in a message box.
            if (e.Error != null)
            {
                System.Windows.Forms.MessageBox.Show("Error. Details: " + (e.Error as Exception).ToString());
            }
        }
        #endregion
#endregion
 #region Solutions Library
        #region butSolutionLibraryPage_Click
        private void butOpenSolutionLibrary_Click(object sender, RoutedEventArgs e)
        {
            // The BOM, footprint and performance data are refreshed first so the library window
            // gets current values.
            UpdateBOMData();
            UpdateFootprintCalcs();
            UpdatePerformanceSpecsData();

            // Estimate efficiency for current input
            for (int i = 0; i < outputRailDataList.Count; i++)
            {
                // Efficiency estimates are recalculated for every rail without forcing any display
                // update, so the library sees values for the current input.
                outputRailDataList[i].lossEstimateCtrl.UpdateForEfficiencyEstimates(false /* do not force any display update */);
            }

            // The rail list, this window and the spec are passed in, and ShowDialog blocks until
            // the library window closes.
            SolutionsLibraryWindow solutionsLibraryWindow = new SolutionsLibraryWindow("Solutions", outputRailDataList, this, converterSpec);
            solutionsLibraryWindow.ShowDialog();

            if (solutionsLibraryWindow.DialogResult == true)
            {

            }
        }
        #endregion
#endregion
    
 #region Insert Label
        private void MenuItemInsertLabel_Click(object sender, RoutedEventArgs e)
        {
            // The new label gets a fixed 140×40 size at (10, 10) on the design canvas, with a
            // transparent background and blue 16-point text.
            NotationLabelCtrl textLabelCtrl = new NotationLabelCtrl();
            textLabelCtrl.MinHeight = 10;
            textLabelCtrl.MinWidth = 20;
            textLabelCtrl.Height = 40;
            textLabelCtrl.Width = 140;
            textLabelCtrl.Background = Brushes.Transparent;
            textLabelCtrl.Foreground = Brushes.Blue;
            textLabelCtrl.FontWeight = FontWeights.Normal;
            textLabelCtrl.FontSize = 16;
            Canvas.SetLeft(textLabelCtrl, 10);
            Canvas.SetTop(textLabelCtrl, 10);
            designCanvas.Children.Add(textLabelCtrl);
        }
        #endregion

 #region Ctrl-V Paste
        //
        // Insert Copy/Paste Copied content (NotationLabelControls only) into current canvas
        //
        private void menuItemPaste_Click(object sender, RoutedEventArgs e)
        {
            // Paste reads a fixed resource file in the temp folder. The folder check below decides
            // whether the read is tried at all.
            string filename = AppDomain.CurrentDomain.BaseDirectory + @"\Program Resources\Temp\Resource.ltpc";
            string filepath = AppDomain.CurrentDomain.BaseDirectory + @"\Program Resources\Temp";

            bool exists = System.IO.Directory.Exists(filepath);
            bool isEmpty = true;
            if (exists)
                isEmpty = System.IO.Directory.GetFiles(filepath).Length == 0;

            // The read happens only if the temp folder exists and holds at least one file.
            if (!isEmpty)
                mtdReadCopiedElementsFromConfigFile(filename);
        }

        /// <summary>
        /// Reads a copied notation label like a saved one, plus the origin it had when copied,
        /// which places the pasted labels.
        /// </summary>
        private NotationLabelCtrl DeserializeCopiedNotationLabelCtrl(XElement notationLabelCtrlXML)
        {
            // Deserializing this way uses the same routine as a saved label. Only the copied
            // origin is read in addition.
            NotationLabelCtrl notationLabelCtrl = DeserializeNotationLabelCtrl(notationLabelCtrlXML, PartName, Properties.Settings.Default.GalroNiaUpdateVer);
            // Point.Parse reads the "x,y" text stored with the copied label. A missing
            // origOriginPoint element makes this throw.
            notationLabelCtrl.origOriginPoint = Point.Parse(notationLabelCtrlXML.Element("origOriginPoint").Value);
            return notationLabelCtrl;
        }

        public void mtdReadCopiedElementsFromConfigFile(string fileName)
        {
            // A null result skips all placement, but the canvas is still invalidated at the end.
            XElement loadedData = LoadSerializedDataFromFile(fileName);

            List<NotationLabelCtrl> newNLDCTRLList = new List<NotationLabelCtrl>();
            double maxX = 0;
            double maxY = 0;

            if (loadedData != null)
            {
                // Only NotationLabelControl elements under NotationLabelControls are read, so any
                // other copied content in the file is ignored.
                IEnumerable<XElement> xNLDCtrlList = loadedData.Elements("NotationLabelControls").Elements("NotationLabelControl");
                foreach (XElement xnldCtrl in xNLDCtrlList)
                {
                    NotationLabelCtrl nldCtrl = DeserializeCopiedNotationLabelCtrl(xnldCtrl);
                    newNLDCTRLList.Add(nldCtrl);
                }

                // The largest X and the largest Y are found separately, so their corner may not
                // belong to any single label. Both start at 0, so if all origins are negative the
                // corner is (0, 0).
                foreach (NotationLabelCtrl nldCtrl in newNLDCTRLList)
                {
                    if (nldCtrl.origOriginPoint.X > maxX)
                        maxX = nldCtrl.origOriginPoint.X;
                    if (nldCtrl.origOriginPoint.Y > maxY)
                        maxY = nldCtrl.origOriginPoint.Y;
                }

                Point maxOrigin = new Point(maxX, maxY);
                // Each label is shifted so that corner lands at the cursor. For example, origins
                // (100, 50) and (300, 200) with the cursor at (400, 400) give a shift of (100,
                // 200), placing the labels at (200, 250) and (400, 400).
                Point pasteOrigin = Mouse.GetPosition(designCanvas);
                double reDifferentialX = (pasteOrigin.X - maxOrigin.X);
                double reDifferentialY = (pasteOrigin.Y - maxOrigin.Y);


                // Position (paste) NotationLabelControls
                foreach (NotationLabelCtrl nldCtrl in newNLDCTRLList)
                {
                    Point orP = new Point(nldCtrl.origOriginPoint.X, nldCtrl.origOriginPoint.Y);
                    // The cast to int truncates positions toward zero.
                    Canvas.SetLeft(nldCtrl, (int)(orP.X + reDifferentialX));
                    Canvas.SetTop(nldCtrl, (int)(orP.Y + reDifferentialY));

                    // The label is added to the canvas before GetLabelCtrlOrigPoints is called on
                    // it, so that call sees the label already in place at its new position.
                    designCanvas.Children.Add(nldCtrl);
                    nldCtrl.GetLabelCtrlOrigPoints();
                }
            }

            // The redraw is requested once after all labels are placed, even when nothing was
            // loaded.
            designCanvas.InvalidateVisual();
        }
        #endregion
    }
}
