/*
 * Handles mouse wheel zoom and horizontal scrolling, gathers connected wires that share a cursor
 * type, and starts a wire sketch on the focused design canvas. Routing writes the shared fields
 * startPoint, secondendPoint, endPoint, pathsegmentCollection, pathfigure, pathfigureCollection,
 * pathgeometry and sketch, and reads startPoint, which must already be set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Printing;
using System.Windows.Xps;
using System.Media;
using System.Windows.Automation;
using System.Windows.Documents;

namespace PellaRen
{
    /// <summary>
    /// MainWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MainWindow : Window
    {
        private void MouseWheel(object sender, MouseWheelEventArgs e)
        {
            CloseableTabItem selectedTab = designTabs.SelectedItem as CloseableTabItem;
            DesignTabContainer container;
            var scrollviewer = new ScrollViewer();
            if (Keyboard.Modifiers == ModifierKeys.Control)
            {
                // Ctrl with the wheel turned forward zooms in through the same handler as the
                // button. Marking the event handled keeps the wheel from also scrolling the view.
                if (e.Delta > 0)
                {
                    ZoomInButton_Click(sender, new RoutedEventArgs());
                    e.Handled = true;
                }
                else
                {
                    ZoomOutButton_Click(sender, new RoutedEventArgs());
                    e.Handled = true;
                }
            }
            else if (Keyboard.Modifiers == ModifierKeys.Shift)
            {
                // With no selected tab, the Shift case leaves the event unhandled.
                if (selectedTab != null)
                {
                    container = selectedTab.Content as DesignTabContainer;
                    // The scroll viewer is found by name inside the container's control template,
                    // not among its logical children.
                    scrollviewer = container.Template.FindName("scrollViewer", container) as ScrollViewer;

                    // A negative delta moves the view right by 100 units, so an offset of 250
                    // becomes 350; a positive delta moves it left by the same step.
                    if (e.Delta < 0)
                    {
                        scrollviewer.ScrollToHorizontalOffset(scrollviewer.HorizontalOffset + 100);
                        e.Handled = true;
                    }
                    else
                    {
                        scrollviewer.ScrollToHorizontalOffset(scrollviewer.HorizontalOffset - 100);
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Walks the wire tree depth first, adding to IDlist in place and returning it. A child is
        /// followed only if its ID contains "Wire", is not yet listed and has the same cursortype
        /// object as its parent. The listed check stops cycles from recursing forever.
        /// </summary>
        private List<string> SimilarWireList(WireControl wire, List<string> IDlist, DesignCanvas designCanvas)
        {
            if (!IDlist.Contains(wire.ID))
                IDlist.Add(wire.ID);
            for (int i = 0; i < wire.ChildrenID.Count; i++)
            {
                if (wire.ChildrenID[i].Contains("Wire") && !IDlist.Contains(wire.ChildrenID[i]))
                {
                    WireControl childWire = designCanvas.findWireControlByID(wire.ChildrenID[i]);
                    if ((object)childWire.cursortype == (object)wire.cursortype)
                    {
                        IDlist.Add(childWire.ID);
                        IDlist = SimilarWireList(childWire, IDlist, designCanvas);
                    }
                }
            }
            return IDlist;
        }

        private void RoutingWiringPath(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                if (Mode == "Wiring" && this.Cursor == Cursors.Cross)
                {
                }
            }
        }

        private void Routing()
        {
            DesignCanvas designCanvas = FindFocusDesignCanvas(designTabs);
            bool IntersectFlag = false;
            // Each new sketch resets secondendPoint to the start, and endPoint is the mouse
            // position relative to the focused canvas.
            secondendPoint = startPoint;
            endPoint = Mouse.GetPosition(FindFocusDesignCanvas(designTabs));

            // The segment collection starts empty and stays in a field, so segments added to it
            // later extend this open figure.
            pathsegmentCollection = new System.Windows.Media.PathSegmentCollection();
            pathfigure = new PathFigure();
            pathfigure.StartPoint = startPoint;
            pathfigure.IsClosed = false;
            pathfigure.Segments = pathsegmentCollection;
            pathfigureCollection = new System.Windows.Media.PathFigureCollection();
            pathfigureCollection.Add(pathfigure);

            pathgeometry = new System.Windows.Media.PathGeometry();
            pathgeometry.Figures = pathfigureCollection;


            sketch = new WireSketch(pathgeometry);
            designCanvas.Children.Add(sketch);            
        }
    }
}
