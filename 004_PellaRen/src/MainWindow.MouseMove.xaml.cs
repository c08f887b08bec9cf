/*
 * Moves things on the focused design canvas as the pointer moves, choosing the work by the string
 * in Mode. State is kept across events in fields such as MouseDrag_startingPoint, ElementSelList
 * and reusable shapes (groupSelrect, Clipboard_Rect, the guide lines), which are added to the
 * canvas once and then only repositioned. A one-time startup check may show a welcome prompt
 * before any canvas work. With a focused canvas it drags groups of wires, box-selects or deletes
 * parts, sizes a capture frame, previews lines and rectangles, and draws wiring crosshairs and
 * part alignment guides. Several actions complete on the first move after the button is released,
 * and updateNodes ends every pass.
 */
using Microsoft.Expression.Controls;
using Microsoft.Win32;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Xml.Linq;
using System.Linq;
using System.Collections.Generic;
using System.Printing;

namespace PellaRen
{
    public partial class MainWindow : System.Windows.Window
    {
        /// <summary>
        /// Runs for every pointer move over the window and never for a button-up by itself. Steps
        /// that finish a gesture, such as issuing deletions or creating a rectangle, happen on the
        /// first move seen after the left button is released.
        /// </summary>
        protected override void OnMouseMove(System.Windows.Input.MouseEventArgs e)
        {
            string mouseCursor = this.Cursor.ToString();
            // DC is whatever FindFocusDesignCanvas returns for the tab control. When it is null,
            // only the startup check below runs and every canvas branch is skipped.
            DesignCanvas DC = FindFocusDesignCanvas(designTabs);

            // The startup check stays live until check_employeestatus is set to true further down.
            // After that, each later move pays only this one flag test.
            if (!check_employeestatus)
            {
                // Check_employee is local and starts false on every pass, so only a Yes given
                // during this very event can set it.
                bool Check_employee = false;

                // The prompt appears at most once. welcomeMessageFlag moves from 0 to 1 before the
                // dialog opens, so a move that arrives while the dialog is up does not open a
                // second one. Debug mode skips the dialog entirely.
                if (!debugMode && welcomeMessageFlag == 0)
                {
                    welcomeMessageFlag = 1;

                    // A Yes answer marks the user as confirmed. Any other answer leaves
                    // Check_employee false.
                    if (MessageBox.Show("This is strictly for Contoso Semiconductor internal use only. Are you currently a Contoso Semiconductor employee?", "WELCOME TO PRINEVO TOOL", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        Check_employee = true;

                        // Quick-start settings add two visible changes after a Yes, but only when
                        // a canvas is focused: a tinted background and a fixed frame size.
                        if (quickStartSettings)
                        {
                            if (DC != null)
                            {
                                // The tint is Tan with alpha 90 out of 255, about 35 percent
                                // opaque, so the canvas contents stay visible through it.
                                SolidColorBrush newBrush = new SolidColorBrush(Color.FromArgb(90, Colors.Tan.R, Colors.Tan.G, Colors.Tan.B));
                                // The colour change is wrapped in a ChangeColor action that
                                // records the old background, then run through the tab's undo/redo
                                // service, so it can be undone like a user edit. The cast requires
                                // the current background to be a SolidColorBrush, or it throws.
                                ChangeColor canvasColor = new ChangeColor(DC, (SolidColorBrush)DC.Background, newBrush);

                                // Ctab's undo service is used without a null test, so the selected
                                // tab must be a CloseableTabItem whenever DC is non-null.
                                CloseableTabItem Ctab = designTabs.SelectedItem as CloseableTabItem;
                                Ctab.undoredoservice.Execute(canvasColor);

                                // The frame is put back to normal state first, so the 1000 by 750
                                // size set next is the one actually shown rather than a stored
                                // restore size.
                                MainFrame.WindowState = WindowState.Normal;
                                MainFrame.Width = 1000;
                                MainFrame.Height = 750;
                            }
                        }
                    }
                }

                // Debug mode reveals the undo panel and the label that the selection and capture
                // branches write their mouse-capture status into.
                if (debugMode)
                {
                    UndoPanel.Visibility = Visibility.Visible;
                    DebugLabel.Visibility = Visibility.Visible;
                }

                // welcomeMessageFlag becomes 1 as soon as the prompt is shown, so once the prompt
                // has appeared this block runs and clears ShowActivated. Setting
                // check_employeestatus ends the startup check for all later moves.
                if (Check_employee || debugMode || welcomeMessageFlag == 1)
                {
                    ShowActivated = false;
                    check_employeestatus = true;
                }

                // The window closes only when none of the three conditions above held and the
                // ShowActivated window property is still true.
                if (ShowActivated)
                    this.Close();
            }

            // Every branch below needs a focused canvas. Each branch tests Mode by itself, and
            // updateNodes runs after all of them.
            if (DC != null)
            {
                // Mode is WireDrag.
                if (Mode == "WireDrag")
                {
                    if (DC != null)
                    {
                        // The cursor chosen on button-down decides the direction. SizeNS shifts a
                        // group vertically and SizeWE shifts it horizontally; any other cursor
                        // moves nothing in this mode.
                        WireControl wire = DC.findWireControlByID(MovingWireID); // This is the mouse down wire.
                        if (this.Cursor == Cursors.SizeNS)
                        {
                            Point movedDragPoint = e.GetPosition(DC);
                            int i;
                            // Two working lists are used. One holds the IDs of wires that move as
                            // a whole; the other holds keys naming single endpoints of connecting
                            // wires that must follow.
                            List<string> horizontalParalCloseWire_temp = new List<string>();
                            List<string> verticalParalCloseWire_temp = new List<string>();
                            // Rounding to three decimals keeps coordinates derived from the
                            // pointer at that precision. The exact equality tests between
                            // endpoints below only match when coordinates agree to the last digit.
                            movedDragPoint.X = Math.Round(movedDragPoint.X, 3);
                            movedDragPoint.Y = Math.Round(movedDragPoint.Y, 3);

                            // MoveRatio is a signed distance, not a ratio: the gap between the
                            // pointer and the dragged wire's FPoint.Y as it stands at this event.
                            // Example: FPoint.Y 100 and pointer Y 112.3456, rounded to 112.346,
                            // give 12.346 downward; a pointer at 95 gives -5. Because the gap is
                            // measured from the current position, the shifts do not pile up over
                            // successive events.
                            double MoveRatio = movedDragPoint.Y - wire.FPoint.Y;

                            // SimilarWireList's return value replaces the empty list passed in and
                            // names the wires that move together with the dragged one.
                            horizontalParalCloseWire_temp = SimilarWireList(wire, horizontalParalCloseWire_temp, DC);
                            // This first pass only collects; nothing moves until it ends. The
                            // tests compare connectors against the dragged wire's FPoint.Y as it
                            // was before this event's shift.
                            for (i = 0; i < horizontalParalCloseWire_temp.Count; i++)
                            {
                                string HWireID = horizontalParalCloseWire_temp[i].ToString();
                                WireControl HParalWire = DC.findWireControlByID(HWireID);
                                // ChildrenID lists what each grouped wire touches. Only IDs
                                // containing "Wire" that are not already in the group are
                                // candidates, since a grouped wire is moved whole anyway.
                                for (int j = 0; j < HParalWire.ChildrenID.Count; j++)
                                {
                                    string tmpID = HParalWire.ChildrenID[j].ToString();
                                    if ((tmpID.Contains("Wire")) && (!horizontalParalCloseWire_temp.Contains(tmpID)))
                                    {
                                        WireControl connectingwire = DC.findWireControlByID(tmpID);
                                        // A connector is considered only if its cursortype differs
                                        // from the dragged wire's. Only the end lying exactly on
                                        // the dragged wire's Y is recorded, and FPoint wins when
                                        // both ends match, so at most one end per connector is
                                        // queued.
                                        if (connectingwire.cursortype != wire.cursortype)
                                        {
                                            if (connectingwire.FPoint.Y == wire.FPoint.Y)
                                            {
                                                // The key is the wire ID followed by "FPoint". The
                                                // moving loop below strips the suffix back off with
                                                // Replace. The Contains test stops a connector
                                                // shared by two grouped wires from being shifted
                                                // twice.
                                                string pointKey = connectingwire.ID + "FPoint";
                                                if (!verticalParalCloseWire_temp.Contains(pointKey))
                                                    verticalParalCloseWire_temp.Add(pointKey);
                                            }
                                            else if (connectingwire.SPoint.Y == wire.FPoint.Y)
                                            {
                                                // Same as above for the second endpoint, keyed with
                                                // the "SPoint" suffix.
                                                string pointKey = connectingwire.ID + "SPoint";
                                                if (!verticalParalCloseWire_temp.Contains(pointKey))
                                                    verticalParalCloseWire_temp.Add(pointKey);
                                            }
                                        }
                                    }
                                }
                            }

                            // Grouped wires move rigidly: both endpoints get the same vertical
                            // offset, X stays as it was, and DrawWire re-renders each wire from
                            // its new points.
                            for (i = 0; i < horizontalParalCloseWire_temp.Count; i++)
                            {
                                string MovingID = horizontalParalCloseWire_temp[i].ToString();
                                WireControl MovingWire = DC.findWireControlByID(MovingID);
                                MovingWire.FPoint = new Point(MovingWire.FPoint.X, MovingWire.FPoint.Y + MoveRatio);
                                MovingWire.SPoint = new Point(MovingWire.SPoint.X, MovingWire.SPoint.Y + MoveRatio);
                                MovingWire.DrawWire();
                            }

                            // For each connector key, only the recorded end moves, so the
                            // connector stretches or shrinks and stays attached to the shifted
                            // group. Example: a connector from (50,100) to (50,40) with an FPoint
                            // key becomes (50,112.346) to (50,40) for a shift of 12.346.
                            for (i = 0; i < verticalParalCloseWire_temp.Count; i++)
                            {
                                string MovingID = verticalParalCloseWire_temp[i].ToString();

                                if (MovingID.Contains("FPoint"))
                                {
                                    // The key minus its suffix is the wire ID passed to
                                    // findWireControlByID.
                                    string wireID = MovingID.Replace("FPoint", "").Trim();
                                    WireControl MovingWire = DC.findWireControlByID(wireID);
                                    MovingWire.FPoint = new Point(MovingWire.FPoint.X, MovingWire.FPoint.Y + MoveRatio);
                                    MovingWire.DrawWire();
                                }

                                if (MovingID.Contains("SPoint"))
                                {
                                    string wireID = MovingID.Replace("SPoint", "").Trim();
                                    WireControl MovingWire = DC.findWireControlByID(wireID);
                                    MovingWire.SPoint = new Point(MovingWire.SPoint.X, MovingWire.SPoint.Y + MoveRatio);
                                    MovingWire.DrawWire();
                                }
                            }
                        }

                        // This case mirrors the SizeNS one with the axes swapped. The list roles
                        // swap with them: verticalParalCloseWire_temp holds the moving group and
                        // horizontalParalCloseWire_temp holds the endpoint keys.
                        if (this.Cursor == Cursors.SizeWE)
                        {
                            Point movedDragPoint = e.GetPosition(DC);
                            int i;
                            List<string> verticalParalCloseWire_temp = new List<string>();
                            List<string> horizontalParalCloseWire_temp = new List<string>();
                            movedDragPoint.X = Math.Round(movedDragPoint.X, 3);
                            movedDragPoint.Y = Math.Round(movedDragPoint.Y, 3);

                            // Example: FPoint.X 200 and pointer X 190 give -10, so the group and
                            // each matched connector end move 10 units left.
                            double MoveRatio = movedDragPoint.X - wire.FPoint.X;

                            // The group again comes from SimilarWireList, collected before
                            // anything moves, for the same reason as the vertical case.
                            verticalParalCloseWire_temp = SimilarWireList(wire, verticalParalCloseWire_temp, DC);
                            for (i = 0; i < verticalParalCloseWire_temp.Count; i++)
                            {
                                string VWireID = verticalParalCloseWire_temp[i].ToString();
                                WireControl VParalWire = DC.findWireControlByID(VWireID);
                                for (int j = 0; j < VParalWire.ChildrenID.Count; j++)
                                {
                                    string tmpID = VParalWire.ChildrenID[j].ToString();
                                    if ((tmpID.Contains("Wire")) && (!verticalParalCloseWire_temp.Contains(tmpID)))
                                    {
                                        WireControl connectingwire = DC.findWireControlByID(tmpID);
                                        // Connectors qualify by an endpoint whose X equals the
                                        // dragged wire's FPoint.X. FPoint is preferred when both
                                        // ends match.
                                        if (connectingwire.cursortype != wire.cursortype)
                                        {
                                            if (connectingwire.FPoint.X == wire.FPoint.X)
                                            {
                                                string pointKey = connectingwire.ID + "FPoint";
                                                if (!horizontalParalCloseWire_temp.Contains(pointKey))
                                                    horizontalParalCloseWire_temp.Add(pointKey);
                                            }
                                            else if (connectingwire.SPoint.X == wire.FPoint.X)
                                            {
                                                string pointKey = connectingwire.ID + "SPoint";
                                                if (!horizontalParalCloseWire_temp.Contains(pointKey))
                                                    horizontalParalCloseWire_temp.Add(pointKey);
                                            }
                                        }
                                    }
                                }
                            }

                            // Rigid translation of the group along X; Y coordinates are untouched.
                            for (i = 0; i < verticalParalCloseWire_temp.Count; i++)
                            {
                                string MovingID = verticalParalCloseWire_temp[i].ToString();
                                WireControl MovingWire = DC.findWireControlByID(MovingID);
                                MovingWire.FPoint = new Point(MovingWire.FPoint.X + MoveRatio, MovingWire.FPoint.Y);
                                MovingWire.SPoint = new Point(MovingWire.SPoint.X + MoveRatio, MovingWire.SPoint.Y);
                                MovingWire.DrawWire();
                            }

                            // Only the recorded end of each connector moves along X, which keeps
                            // it joined to the shifted group.
                            for (i = 0; i < horizontalParalCloseWire_temp.Count; i++)
                            {
                                string MovingID = horizontalParalCloseWire_temp[i].ToString();

                                if (MovingID.Contains("FPoint"))
                                {
                                    string wireID = MovingID.Replace("FPoint", "").Trim();
                                    WireControl MovingWire = DC.findWireControlByID(wireID);
                                    MovingWire.FPoint = new Point(MovingWire.FPoint.X + MoveRatio, MovingWire.FPoint.Y);
                                    MovingWire.DrawWire();
                                }

                                if (MovingID.Contains("SPoint"))
                                {
                                    string wireID = MovingID.Replace("SPoint", "").Trim();
                                    WireControl MovingWire = DC.findWireControlByID(wireID);
                                    MovingWire.SPoint = new Point(MovingWire.SPoint.X + MoveRatio, MovingWire.SPoint.Y);
                                    MovingWire.DrawWire();
                                }
                            }
                        }
                    }
                } // Draging Wire Selected


                // First Step : Remove Error Display Precondition Lines
                if (Mode == "Select" || Mode == "Delete" || Mode == "Paste")
                {
                    // The crosshair guides that Wiring mode leaves on the canvas are taken off as
                    // soon as one of these modes is active, so they do not sit over a selection.
                    if (DC.Children.Contains(verticalLine))
                    { DC.Children.Remove(verticalLine); }
                    if (DC.Children.Contains(horizontalLine))
                    { DC.Children.Remove(horizontalLine); }


                    //**************************************
                    CloseableTabItem CtabItem = designTabs.SelectedItem as CloseableTabItem;

                    // ScrollerTemp starts as a new, unattached ScrollViewer. It is replaced by the
                    // tab template's element named scrollViewer when a tab is selected. FindName
                    // together with the as cast yields null when no such ScrollViewer exists.
                    ScrollViewer ScrollerTemp = new ScrollViewer();

                    if (CtabItem != null)
                    {
                        DesignTabContainer containerTmp = CtabItem.Content as DesignTabContainer;
                        ScrollerTemp = containerTmp.Template.FindName("scrollViewer", containerTmp) as ScrollViewer;
                    }

                    // X2Temp and Y2Temp are the pointer in canvas units. They are then clamped to
                    // the visible part of the canvas, so the box never grows past what the user
                    // can see.
                    double X2Temp = e.GetPosition(DC).X;
                    double Y2Temp = e.GetPosition(DC).Y;
                    bool startPointIsNotIn = false;

                    if (ScrollerTemp != null)
                    {
                        // Scroll offsets and viewport sizes are in screen units, and dividing by
                        // Zoom gives canvas units. Example: HorizontalOffset 200, ViewportWidth
                        // 800 and Zoom 2 give a visible X range of 100 to 500; a pointer at 600 is
                        // clamped to 500 and one at 50 to 100.
                        if (X2Temp < (ScrollerTemp.HorizontalOffset) / CtabItem.Zoom) X2Temp = ScrollerTemp.HorizontalOffset / CtabItem.Zoom;
                        if (X2Temp > (ScrollerTemp.HorizontalOffset / CtabItem.Zoom + ScrollerTemp.ViewportWidth / CtabItem.Zoom)) X2Temp = ScrollerTemp.HorizontalOffset / CtabItem.Zoom + (ScrollerTemp.ViewportWidth / CtabItem.Zoom);
                        if (Y2Temp < (ScrollerTemp.VerticalOffset) / CtabItem.Zoom) Y2Temp = (ScrollerTemp.VerticalOffset) / CtabItem.Zoom;
                        if (Y2Temp > ((ScrollerTemp.VerticalOffset / CtabItem.Zoom) + ScrollerTemp.ViewportHeight / CtabItem.Zoom)) Y2Temp = (ScrollerTemp.VerticalOffset / CtabItem.Zoom) + (ScrollerTemp.ViewportHeight / CtabItem.Zoom);
                    }


                    // The drag start is tested against the same visible range. A start outside it
                    // means no box is drawn for this drag.
                    if ((MouseDrag_startingPoint.X < (ScrollerTemp.HorizontalOffset) / CtabItem.Zoom)
                        || (MouseDrag_startingPoint.X > (ScrollerTemp.HorizontalOffset) / CtabItem.Zoom + ScrollerTemp.ViewportWidth / CtabItem.Zoom)
                        || (MouseDrag_startingPoint.Y < (ScrollerTemp.VerticalOffset) / CtabItem.Zoom)
                        || (MouseDrag_startingPoint.Y > (ScrollerTemp.VerticalOffset) / CtabItem.Zoom + ScrollerTemp.ViewportHeight / CtabItem.Zoom))
                        startPointIsNotIn = true;
                    else startPointIsNotIn = false;

                    // The deltas are signed. A negative value means the pointer is left of or
                    // above the start, which decides the corner the box is anchored at below.
                    double dragDeltaX = X2Temp - MouseDrag_startingPoint.X;
                    double dragDeltaY = Y2Temp - MouseDrag_startingPoint.Y;

                    double XabsValue = Math.Abs(dragDeltaX);
                    double YabsValue = Math.Abs(dragDeltaY);

                    // A start Y of exactly 0 with no vertical movement is treated like a start
                    // outside the view, so no box appears in that case.
                    if (MouseDrag_startingPoint.Y == 0 && dragDeltaY == 0)
                        startPointIsNotIn = true;

                    // Box selection runs only while the left button is held and the drag began in
                    // view. A Hand or SizeNWSE cursor also keeps the press from being treated as a
                    // box selection here.
                    if (e.LeftButton == MouseButtonState.Pressed && (startPointIsNotIn == false) && (this.Cursor != Cursors.Hand) && (this.Cursor != Cursors.SizeNWSE))
                    {
                        /* - Record the beginning point of drawing rectangle
                         * - When drag Select, Cursors.Hand
                         * - When drag move, is Cursors.SizeAll.
                         */
                        if (DC.Children.Contains(groupSelrect))
                        {
                            // The mouse is captured only once the box is already on the canvas,
                            // that is from the second qualifying move of a drag. Moves that leave
                            // the window then keep arriving. Before that point any capture is
                            // released.
                            this.CaptureMouse();
                            DebugLabel.Content = "Captured Mouse Move";
                        }
                        else
                        {
                            this.ReleaseMouseCapture();
                            DebugLabel.Content = "Released else Mouse Move";
                        }
                        //************************RESETING STATES*******************************************************
                        foreach (UIElement element1 in ElementSelList)
                        {
                            FrameworkElement element = element1 as FrameworkElement;
                            if (element.Name.Contains("LoadControl"))
                            {
                                // Each part kind is reset the same way: no effect and a black
                                // outer stroke. This undoes the red blur or cyan stroke set during
                                // hit testing.
                                Load obj2 = element as Load;
                                obj2.OuterRect.Effect = null;
                                obj2.OuterRect.Stroke = Brushes.Black;
                                continue;
                            }
                            else if (element.Name.Contains("PowerControl"))
                            {
                                Power obj2 = element as Power;
                                obj2.OuterRect.Effect = null;
                                obj2.OuterRect.Stroke = Brushes.Black;
                                continue;
                            }
                            else if (element.Name.Contains("SingleControl"))
                            {
                                Single obj2 = element as Single;
                                obj2.OuterRect.Effect = null;
                                obj2.OuterRect.Stroke = Brushes.Black;
                                continue;
                            }
                            else if (element.Name.Contains("LDOControl"))
                            {
                                LDO obj2 = element as LDO;
                                obj2.OuterRect.Effect = null;
                                obj2.OuterRect.Stroke = Brushes.Black;
                                continue;
                            }
                            else if (element.Name.Contains("ResistorControl"))
                            {
                                Resistor obj2 = element as Resistor;
                                obj2.OuterRect.Effect = null;
                                obj2.OuterRect.Stroke = Brushes.Black;
                                continue;
                            }
                            else if (element.Name.Contains("DualControl"))
                            {
                                Dual obj2 = element as Dual;
                                obj2.OuterRect.Effect = null;
                                obj2.OuterRect.Stroke = Brushes.Black;
                                continue;
                            }
                            else if (element.Name.Contains("CapacitorControl"))
                            {
                                Capacitor obj2 = element as Capacitor;
                                obj2.OuterRect.Effect = null;
                                obj2.OuterRect.Stroke = Brushes.Black;
                                continue;
                            }
                            else if (element.Name.Contains("Wire"))
                            {
                                // Wires only lose their effect; their stroke is left alone.
                                WireControl obj2 = element as WireControl;
                                obj2.Effect = null;
                                continue;
                            }
                            else if (element.Name.Contains("TextControl"))
                            {
                                // Text boxes return to a transparent border and background at
                                // thickness 1, which reverses the thicker red border used in
                                // Delete mode.
                                Text_box obj2 = element as Text_box;
                                obj2.MyText.Effect = null;
                                obj2.MyText.BorderBrush = Brushes.Transparent;
                                obj2.MyText.BorderThickness = new Thickness(1);
                                obj2.MyText.Background = Brushes.Transparent;
                                continue;
                            }

                            else if ((element.Name.Contains("LineComment") || element.Name.Contains("ArrowComment")) && (!element.Name.Contains("Start")) && (!element.Name.Contains("Mid")) && (!element.Name.Contains("End")))
                            {
                                // Line and arrow comments take back the stroke that the hit test
                                // stored in Foreground. Names containing Start, Mid or End are
                                // kept out of this branch.
                                LineArrow obj2 = element as LineArrow;
                                obj2.Stroke = obj2.Foreground;
                                obj2.Effect = null;
                                continue;
                            }
                            else if (element.Name.Contains("RectangleComment") && (!element.Name.Contains("RectDrag")) && (!element.Name.Contains("RectRsz")))
                            {
                                // Rectangle comments keep their own stroke in OpacityMask while
                                // highlighted, and it is copied back from there. Names containing
                                // RectDrag or RectRsz are kept out of this branch.
                                System.Windows.Shapes.Rectangle obj2 = element as System.Windows.Shapes.Rectangle;
                                if ((obj2.OpacityMask != new SolidColorBrush(Colors.Transparent)) && (obj2.OpacityMask != null))
                                {
                                    obj2.Stroke = obj2.OpacityMask;
                                }
                                obj2.Effect = null;
                                continue;
                            }
                        }
                        //*********************************************************************************

                        if ((YabsValue >= 2) || (XabsValue >= 2))
                        {
                            // Width and Left are normalized so the box always spans from the start
                            // to the pointer. Example: start X 300 and pointer X 350 give Width 50
                            // and Left 300. A pointer at X 250 gives dragDeltaX -50, then Width 50
                            // and Left 250.
                            if (dragDeltaX > 0)
                            {
                                groupSelrect.Width = dragDeltaX;
                                Canvas.SetLeft(groupSelrect, X2Temp - groupSelrect.Width);
                            }
                            else
                            {
                                groupSelrect.Width = dragDeltaX * -1;
                                Canvas.SetLeft(groupSelrect, X2Temp);
                            }

                            // The vertical extent is normalized the same way: Height is the size
                            // of the delta, and Top is the smaller of the start and pointer Y.
                            if (dragDeltaY > 0)
                            {
                                groupSelrect.Height = dragDeltaY;
                                Canvas.SetTop(groupSelrect, Y2Temp - groupSelrect.Height);
                            }
                            else
                            {
                                groupSelrect.Height = dragDeltaY * -1;
                                Canvas.SetTop(groupSelrect, Y2Temp);
                            }

                            // The box is drawn with a dashed black outline, 4-unit dashes, at
                            // thickness 2.
                            groupSelrect.Stroke = Brushes.Black;

                            DoubleCollection drawingGroup = new DoubleCollection();
                            drawingGroup.Add(4);
                            groupSelrect.StrokeDashArray = drawingGroup;
                            groupSelrect.StrokeThickness = 2.0;

                            // The fill colour shows the mode: orange for Delete, cyan for Select
                            // or Paste, both at 10 percent opacity.
                            SolidColorBrush newBrush = new SolidColorBrush();
                            if (Mode == "Delete")
                            { newBrush = new SolidColorBrush(Colors.Orange); }
                            else if (Mode == "Select" || Mode == "Paste")
                            { newBrush = new SolidColorBrush(Colors.Cyan); }
                            newBrush.Opacity = 0.1;
                            if (newBrush != new SolidColorBrush(Colors.Transparent))
                            { groupSelrect.Fill = newBrush; }
                            ElementSelList.Clear();
                            WireSelList.Clear();
                        }

                        // ** For loop and recheck ** //
                        double posTempY = 0;
                        double posTempX = 0;
                        double posTempRight = 0;
                        double posTempBottom = 0;

                        if ((groupSelrect.Width >= 2) || (groupSelrect.Height >= 2))
                        {
                            posTempY = Canvas.GetTop(groupSelrect);
                            posTempX = Canvas.GetLeft(groupSelrect);
                            posTempRight = posTempX + groupSelrect.Width;
                            posTempBottom = posTempY + groupSelrect.Height;
                        }

                        // Canvas.GetTop and GetLeft return NaN for an element whose position was
                        // never set, so the scan waits until the box has been placed at least
                        // once.
                        if (!(double.IsNaN(posTempY)) && !(double.IsNaN(posTempX)))
                        {
                            // Each canvas child is tested against the box. A hit is highlighted by
                            // mode and added to ElementSelList without duplicates, and continue
                            // skips the rest of the chain.
                            foreach (object xe_obj in DC.Children)
                            {
                                FrameworkElement element = xe_obj as FrameworkElement;

                                if (element.Name.Contains("LoadControl"))
                                {
                                    Load obj2 = element as Load;
                                    // Load containment is loose on the left: the left edge may sit
                                    // up to 100 units left of the box, while the top, right and
                                    // bottom edges must lie strictly inside. Example: for a box
                                    // spanning X 100 to 600, a Load at Left 20 with Width 400
                                    // passes, since 120 > 100 and 420 < 600.
                                    if ((Canvas.GetTop(obj2) > posTempY && (Canvas.GetLeft(obj2) + 100 > (posTempX)) && (Canvas.GetLeft(obj2) + obj2.Width < (posTempRight)) && (Canvas.GetTop(obj2) + obj2.Height < (posTempBottom))))
                                    {
                                        if (Mode == "Delete")
                                        {
                                            // Delete mode marks a hit with a red stroke and a blur
                                            // of radius 4. Select and Paste only turn the stroke
                                            // cyan. The hit is recorded in both cases.
                                            BlurEffect newBlurEffect1 = new BlurEffect();
                                            newBlurEffect1.Radius = 4;
                                            obj2.OuterRect.Stroke = Brushes.Red;
                                            obj2.OuterRect.Effect = newBlurEffect1;
                                        }
                                        else if (Mode == "Select" || Mode == "Paste")
                                        {
                                            obj2.OuterRect.Stroke = Brushes.Cyan;
                                        }
                                        if (!ElementSelList.Contains(obj2))
                                            ElementSelList.Add(obj2);
                                        continue;
                                    }
                                }
                                else if (element.Name.Contains("Power"))
                                {
                                    Power obj2 = element as Power;
                                    // For Power parts the right edge is tested 100 units short of
                                    // the part's true right side, so the box may leave the last
                                    // 100 units of the part outside.
                                    if ((Canvas.GetTop(obj2) > posTempY && (Canvas.GetLeft(obj2) + 100 > (posTempX)) && (Canvas.GetLeft(obj2) + obj2.Width - 100 < (posTempRight)) && (Canvas.GetTop(obj2) + obj2.Height < (posTempBottom))))
                                    {
                                        if (Mode == "Delete")
                                        {
                                            BlurEffect newBlurEffect1 = new BlurEffect();
                                            newBlurEffect1.Radius = 4;
                                            obj2.OuterRect.Stroke = Brushes.Red;
                                            obj2.OuterRect.Effect = newBlurEffect1;
                                        }
                                        else if (Mode == "Select" || Mode == "Paste")
                                        {
                                            obj2.OuterRect.Stroke = Brushes.Cyan;
                                        }
                                        if (!ElementSelList.Contains(obj2))
                                            ElementSelList.Add(obj2);
                                        continue;
                                    }
                                }
                                else if (element.Name.Contains("Single"))
                                {
                                    Single obj2 = element as Single;
                                    // Single, LDO, Resistor and Capacitor parts also relax the
                                    // bottom edge by 30. Example: a Single at Left 200, Top 50,
                                    // Width 300, Height 130 passes a box whose left is below 300,
                                    // top below 50, right beyond 400 and bottom beyond 150.
                                    if ((Canvas.GetTop(obj2) > posTempY && (Canvas.GetLeft(obj2) + 100 > (posTempX)) && (Canvas.GetLeft(obj2) + obj2.Width - 100 < (posTempRight)) && (Canvas.GetTop(obj2) + obj2.Height - 30 < (posTempBottom))))
                                    {
                                        if (Mode == "Delete")
                                        {
                                            BlurEffect newBlurEffect1 = new BlurEffect();
                                            newBlurEffect1.Radius = 4;
                                            obj2.OuterRect.Stroke = Brushes.Red;
                                            obj2.OuterRect.Effect = newBlurEffect1;
                                        }
                                        else if (Mode == "Select" || Mode == "Paste")
                                        {
                                            obj2.OuterRect.Stroke = Brushes.Cyan;
                                        }

                                        if (!ElementSelList.Contains(obj2))
                                            ElementSelList.Add(obj2);
                                        continue;
                                    }
                                }
                                else if (element.Name.Contains("LDOControl"))
                                {
                                    LDO obj2 = element as LDO;
                                    if ((Canvas.GetTop(obj2) > posTempY && (Canvas.GetLeft(obj2) + 100 > (posTempX)) && (Canvas.GetLeft(obj2) + obj2.Width - 100 < (posTempRight)) && (Canvas.GetTop(obj2) + obj2.Height - 30 < (posTempBottom))))
                                    {
                                        if (Mode == "Delete")
                                        {
                                            BlurEffect newBlurEffect1 = new BlurEffect();
                                            newBlurEffect1.Radius = 4;
                                            obj2.OuterRect.Stroke = Brushes.Red;
                                            obj2.OuterRect.Effect = newBlurEffect1;
                                        }
                                        else if (Mode == "Select" || Mode == "Paste")
                                        {
                                            obj2.OuterRect.Stroke = Brushes.Cyan;
                                        }

                                        if (!ElementSelList.Contains(obj2))
                                            ElementSelList.Add(obj2);
                                        continue;
                                    }
                                }
                                else if (element.Name.Contains("ResistorControl"))
                                {
                                    Resistor obj2 = element as Resistor;
                                    if ((Canvas.GetTop(obj2) > posTempY && (Canvas.GetLeft(obj2) + 100 > (posTempX)) && (Canvas.GetLeft(obj2) + obj2.Width - 100 < (posTempRight)) && (Canvas.GetTop(obj2) + obj2.Height - 30 < (posTempBottom))))
                                    {
                                        if (Mode == "Delete")
                                        {
                                            BlurEffect newBlurEffect1 = new BlurEffect();
                                            newBlurEffect1.Radius = 4;
                                            obj2.OuterRect.Stroke = Brushes.Red;
                                            obj2.OuterRect.Effect = newBlurEffect1;
                                        }
                                        else if (Mode == "Select" || Mode == "Paste")
                                        {
                                            obj2.OuterRect.Stroke = Brushes.Cyan;
                                        }

                                        if (!ElementSelList.Contains(obj2))
                                            ElementSelList.Add(obj2);
                                        continue;
                                    }
                                }
                                else if (element.Name.Contains("Dual"))
                                {
                                    Dual obj2 = element as Dual;
                                    // Dual parts relax the bottom edge by 50 instead of 30.
                                    if ((Canvas.GetTop(obj2) > posTempY && (Canvas.GetLeft(obj2) + 100 > (posTempX)) && (Canvas.GetLeft(obj2) + obj2.Width - 100 < (posTempRight)) && (Canvas.GetTop(obj2) + obj2.Height - 50 < (posTempBottom))))
                                    {
                                        if (Mode == "Delete")
                                        {
                                            BlurEffect newBlurEffect1 = new BlurEffect();
                                            newBlurEffect1.Radius = 4;
                                            obj2.OuterRect.Effect = newBlurEffect1;
                                            obj2.OuterRect.Stroke = Brushes.Red;
                                        }
                                        else if (Mode == "Select" || Mode == "Paste")
                                        {
                                            obj2.OuterRect.Stroke = Brushes.Cyan;
                                        }
                                        if (!ElementSelList.Contains(obj2))
                                            ElementSelList.Add(obj2);
                                        continue;
                                    }
                                }
                                else if (element.Name.Contains("CapacitorControl"))
                                {
                                    Capacitor obj2 = element as Capacitor;
                                    if ((Canvas.GetTop(obj2) > posTempY && (Canvas.GetLeft(obj2) + 100 > (posTempX)) && (Canvas.GetLeft(obj2) + obj2.Width - 100 < (posTempRight)) && (Canvas.GetTop(obj2) + obj2.Height - 30 < (posTempBottom))))
                                    {
                                        if (Mode == "Delete")
                                        {
                                            BlurEffect newBlurEffect1 = new BlurEffect();
                                            newBlurEffect1.Radius = 4;
                                            obj2.OuterRect.Stroke = Brushes.Red;
                                            obj2.OuterRect.Effect = newBlurEffect1;
                                        }
                                        else if (Mode == "Select" || Mode == "Paste")
                                        {
                                            obj2.OuterRect.Stroke = Brushes.Cyan;
                                        }
                                        if (!ElementSelList.Contains(obj2))
                                            ElementSelList.Add(obj2);
                                        continue;
                                    }
                                }
                                else if (element.Name.Contains("Wire"))
                                {
                                    // Wires are never added by this box scan; they are skipped
                                    // outright.
                                    continue;
                                }
                                else if (element.Name.Contains("TextControl"))
                                {
                                    Text_box obj2 = element as Text_box;
                                    // Text boxes, line or arrow comments and rectangle comments
                                    // need strict containment on all four sides, with no
                                    // allowance.
                                    if ((Canvas.GetTop(obj2) > posTempY) && (Canvas.GetLeft(obj2) > posTempX) && (Canvas.GetLeft(obj2) + obj2.Width < (posTempRight)) && (Canvas.GetTop(obj2) + obj2.Height < (posTempBottom)))
                                    {
                                        if (Mode == "Delete")
                                        {
                                            BlurEffect newBlurEffect1 = new BlurEffect();
                                            newBlurEffect1.Radius = 4;
                                            // In Delete mode a text box gets a red border of
                                            // thickness 1.2 and a blur.
                                            obj2.MyText.BorderBrush = Brushes.Red;
                                            obj2.MyText.BorderThickness = new Thickness(1.2);
                                            obj2.MyText.Effect = newBlurEffect1;
                                        }
                                        else if (Mode == "Select" || Mode == "Paste")
                                        { obj2.MyText.BorderBrush = Brushes.Cyan; }
                                        if (!ElementSelList.Contains(obj2))
                                            ElementSelList.Add(obj2);
                                        continue;
                                    }
                                }
                                else if ((element.Name.Contains("LineComment") || element.Name.Contains("ArrowComment")) && (!element.Name.Contains("Start")) && (!element.Name.Contains("Mid")) && (!element.Name.Contains("End")))
                                {
                                    LineArrow obj2 = element as LineArrow;
                                    if ((Canvas.GetTop(obj2) > posTempY) && (Canvas.GetLeft(obj2) > posTempX) && (Canvas.GetLeft(obj2) + obj2.Width < (posTempRight)) && (Canvas.GetTop(obj2) + obj2.Height < (posTempBottom)))
                                    {
                                        if (Mode == "Delete")
                                        {
                                            BlurEffect newBlurEffect2 = new BlurEffect();
                                            newBlurEffect2.Radius = 4;
                                            obj2.Effect = newBlurEffect2;
                                            // The comment's current stroke is parked in Foreground
                                            // before the highlight colour overwrites it. The reset
                                            // loop reads it back from there on the next qualifying
                                            // move.
                                            obj2.Foreground = obj2.Stroke;
                                            obj2.Stroke = Brushes.Red;
                                        }
                                        else if (Mode == "Select" || Mode == "Paste")
                                        {
                                            obj2.Foreground = obj2.Stroke;
                                            obj2.Stroke = Brushes.Cyan;
                                        }
                                        if (!ElementSelList.Contains(obj2))
                                            ElementSelList.Add(obj2);
                                        continue;
                                    }
                                }
                                else if (element.Name.Contains("RectangleComment") && (!element.Name.Contains("RectDrag")) && (!element.Name.Contains("RectRsz")))
                                {
                                    System.Windows.Shapes.Rectangle obj2 = element as System.Windows.Shapes.Rectangle;
                                    if ((Canvas.GetTop(obj2) > posTempY) && (Canvas.GetLeft(obj2) > posTempX) && (Canvas.GetLeft(obj2) + obj2.Width < (posTempRight)) && (Canvas.GetTop(obj2) + obj2.Height < (posTempBottom)))
                                    {
                                        // The rectangle comment's own stroke is saved in
                                        // OpacityMask before highlighting, for the reset loop to
                                        // restore. This happens for every hit, whatever the mode.
                                        obj2.OpacityMask = obj2.Stroke;

                                        if (Mode == "Delete")
                                        {
                                            BlurEffect newBlurEffect2 = new BlurEffect();
                                            newBlurEffect2.Radius = 4;
                                            obj2.Effect = newBlurEffect2;
                                            obj2.Stroke = Brushes.Red;
                                        }
                                        else if (Mode == "Select" || Mode == "Paste")
                                        {
                                            obj2.Stroke = Brushes.Cyan;
                                        }
                                        if (!ElementSelList.Contains(obj2))
                                            ElementSelList.Add(obj2);
                                        continue;
                                    }
                                }
                            }
                        }

                        // The box joins the canvas on the first qualifying move. Its presence is
                        // what turns on mouse capture at the start of the following moves.
                        if (!(DC.Children.Contains(groupSelrect)))
                        {
                            DC.Children.Add(groupSelrect);
                        }
                    }
                    else if (e.LeftButton == MouseButtonState.Released)
                    {
                        /* 
                         * When drag select is pressed, this "if" Function is run.
                         */

                        this.ReleaseMouseCapture();
                        // With the button up, the box is emptied and removed on every move. The
                        // start point follows the pointer, so until the next press
                        // MouseDrag_startingPoint holds the pointer's most recent position.
                        DebugLabel.Content = "Released Mouse Up Moved";
                        groupSelrect.Width = 0;
                        groupSelrect.Height = 0;
                        DC.Children.Remove(groupSelrect);

                        MouseDrag_startingPoint.X = e.GetPosition(DC).X;
                        MouseDrag_startingPoint.Y = e.GetPosition(DC).Y;

                        // Deletion needs a non-empty selection whose first element is still on
                        // this canvas, and Delete mode.
                        if (ElementSelList.Count > 0)
                        {
                            // This branch runs on every mouse move while the button is up.
                            // ElementSelList is cleared once the deletion is issued, so the same
                            // deletion is not issued again on a later move, even after an undo.
                            if ((DC.Children.Contains(ElementSelList[0])) && (Mode == "Delete"))
                            {
                                // pasteType2 counts up from 1 and is handed to each CutAndDelete
                                // action in turn: the first element gets 1, the second 2, and so
                                // on.
                                int pasteType2 = 1;
                                foreach (UIElement element in ElementSelList)
                                {
                                    List<List<UIElement>> CutDelList1 = new List<List<UIElement>>();
                                    // getDeleteParts returns four lists for the element, which are
                                    // passed to CutAndDelete in order. Each element becomes its
                                    // own action, executed through the selected tab's undo/redo
                                    // service.
                                    CutDelList1 = getDeleteParts(element);
                                    CutAndDelete CutDelete_action = new CutAndDelete(DC, CutDelList1[0],
                                                                                            CutDelList1[1],
                                                                                            CutDelList1[2],
                                                                                            CutDelList1[3],
                                                                                            pasteType2);
                                    CtabItem.undoredoservice.Execute(CutDelete_action);
                                    pasteType2 += 1;
                                }
                                // Undo and redo availability is refreshed once after the whole
                                // batch, not after each element.
                                updateCanUndoRedostatus();
                                ElementSelList.Clear();
                            }
                        }
                    }
                }

                // Screen-capture sizing uses the same visible-area clamping as the selection box,
                // but only while the cursor is neither SizeNWSE nor Hand.
                if (Mode == "ScreenCapture" && (this.Cursor != Cursors.SizeNWSE) && (this.Cursor != Cursors.Hand))
                {
                    if (DC.Children.Contains(verticalLine))
                    { DC.Children.Remove(verticalLine); }
                    if (DC.Children.Contains(horizontalLine))
                    { DC.Children.Remove(horizontalLine); }


                    //**************************************
                    CloseableTabItem CtabItem = designTabs.SelectedItem as CloseableTabItem;

                    // The scroll viewer lookup, the clamping of the pointer and the start-point
                    // test all repeat the selection branch, with Zoom converting screen offsets to
                    // canvas units.
                    ScrollViewer ScrollerTemp = new ScrollViewer();

                    if (CtabItem != null)
                    {
                        DesignTabContainer containerTmp = CtabItem.Content as DesignTabContainer;
                        ScrollerTemp = containerTmp.Template.FindName("scrollViewer", containerTmp) as ScrollViewer;
                    }

                    double X2Temp = e.GetPosition(DC).X;
                    double Y2Temp = e.GetPosition(DC).Y;
                    bool startPointIsNotIn = false;


                    if (ScrollerTemp != null)
                    {
                        if (X2Temp < (ScrollerTemp.HorizontalOffset) / CtabItem.Zoom) X2Temp = ScrollerTemp.HorizontalOffset / CtabItem.Zoom;
                        if (X2Temp > (ScrollerTemp.HorizontalOffset / CtabItem.Zoom + ScrollerTemp.ViewportWidth / CtabItem.Zoom)) X2Temp = ScrollerTemp.HorizontalOffset / CtabItem.Zoom + (ScrollerTemp.ViewportWidth / CtabItem.Zoom);
                        if (Y2Temp < (ScrollerTemp.VerticalOffset) / CtabItem.Zoom) Y2Temp = (ScrollerTemp.VerticalOffset) / CtabItem.Zoom;
                        if (Y2Temp > ((ScrollerTemp.VerticalOffset / CtabItem.Zoom) + ScrollerTemp.ViewportHeight / CtabItem.Zoom)) Y2Temp = (ScrollerTemp.VerticalOffset / CtabItem.Zoom) + (ScrollerTemp.ViewportHeight / CtabItem.Zoom);
                    }



                    if ((MouseDrag_startingPoint.X < (ScrollerTemp.HorizontalOffset) / CtabItem.Zoom)
                        || (MouseDrag_startingPoint.X > (ScrollerTemp.HorizontalOffset) / CtabItem.Zoom + ScrollerTemp.ViewportWidth / CtabItem.Zoom)
                        || (MouseDrag_startingPoint.Y < (ScrollerTemp.VerticalOffset) / CtabItem.Zoom)
                        || (MouseDrag_startingPoint.Y > (ScrollerTemp.VerticalOffset) / CtabItem.Zoom + ScrollerTemp.ViewportHeight / CtabItem.Zoom))
                        startPointIsNotIn = true;
                    else startPointIsNotIn = false;

                    double dragDeltaX = X2Temp - MouseDrag_startingPoint.X;
                    double dragDeltaY = Y2Temp - MouseDrag_startingPoint.Y;

                    double XabsValue = Math.Abs(dragDeltaX);
                    double YabsValue = Math.Abs(dragDeltaY);

                    // As in selection, a start Y of 0 with no vertical movement counts as outside
                    // the view.
                    if (MouseDrag_startingPoint.Y == 0 && dragDeltaY == 0)
                        startPointIsNotIn = true;

                    // Unlike selection, there is no 2-unit dead zone, and the mouse is captured on
                    // every pressed move.
                    if (e.LeftButton == MouseButtonState.Pressed && (startPointIsNotIn == false))
                    {
                        this.CaptureMouse();

                        // The frame is normalized like the selection box. A zero delta takes the
                        // first branch here, which gives Width 0 at the pointer's X.
                        if (dragDeltaX >= 0)
                        {
                            Clipboard_Rect.Width = dragDeltaX;
                            Canvas.SetLeft(Clipboard_Rect, X2Temp - Clipboard_Rect.Width);
                        }
                        else
                        {
                            Clipboard_Rect.Width = dragDeltaX * -1;
                            Canvas.SetLeft(Clipboard_Rect, X2Temp);
                        }

                        if (dragDeltaY >= 0)
                        {
                            Clipboard_Rect.Height = dragDeltaY;
                            Canvas.SetTop(Clipboard_Rect, Y2Temp - Clipboard_Rect.Height);
                        }
                        else
                        {
                            Clipboard_Rect.Height = dragDeltaY * -1;
                            Canvas.SetTop(Clipboard_Rect, Y2Temp);
                        }

                        // The capture frame is a thick gray outline at 30 percent opacity with a
                        // transparent fill, so the area inside it stays fully visible.
                        SolidColorBrush newBrush = new SolidColorBrush(Colors.Gray);
                        newBrush.Opacity = 0.3;

                        Clipboard_Rect.StrokeThickness = 5;
                        Clipboard_Rect.Stroke = newBrush;
                        Clipboard_Rect.Fill = Brushes.Transparent;

                        if (!(DC.Children.Contains(Clipboard_Rect)))
                        {
                            DC.Children.Add(Clipboard_Rect);
                        }
                    }
                    else if (e.LeftButton == MouseButtonState.Released)
                    {
                        // On release only the mouse capture is dropped. Clipboard_Rect stays on
                        // the canvas at its last size and position.
                        this.ReleaseMouseCapture();
                        DebugLabel.Content = "Released Clipboard";
                    }
                }
                //===================================================================================================
                //basic shapes/points
                if ((Mode == "CreateLine: 2ndPt" || Mode == "CreateArrow: 2ndPt") && (DC != null))
                {
                    // While the second point is chosen, the preview line keeps the start point it
                    // already has and its end follows the pointer. It is drawn thin and green and
                    // added to the canvas once.
                    linesketch.X2 = e.GetPosition(DC).X;
                    linesketch.Y2 = e.GetPosition(DC).Y;
                    linesketch.Stroke = Brushes.Green;
                    linesketch.StrokeThickness = 1;
                    if (!(DC.Children.Contains(linesketch)))
                    { DC.Children.Add(linesketch); }

                }

                else if (Mode == "CreateRectangle: 2ndPt")
                {
                    // The rectangle preview follows the pointer while the button is held. It is
                    // anchored at MouseDrag_startingPoint and normalized like the selection box,
                    // with no dead zone.
                    if (e.LeftButton == MouseButtonState.Pressed)
                    {
                        double X2Temp = e.GetPosition(DC).X;
                        double dragDeltaX = X2Temp - MouseDrag_startingPoint.X;

                        double Y2Temp = e.GetPosition(DC).Y;
                        double dragDeltaY = Y2Temp - MouseDrag_startingPoint.Y;

                        double XabsValue = Math.Abs(dragDeltaX);
                        double YabsValue = Math.Abs(dragDeltaY);

                        if (dragDeltaX > 0)
                        {
                            rectsketch.Width = dragDeltaX;
                            Canvas.SetLeft(rectsketch, X2Temp - rectsketch.Width);
                        }
                        else
                        {
                            rectsketch.Width = dragDeltaX * -1;
                            Canvas.SetLeft(rectsketch, X2Temp);
                        }

                        if (dragDeltaY > 0)
                        {
                            rectsketch.Height = dragDeltaY;
                            Canvas.SetTop(rectsketch, Y2Temp - rectsketch.Height);
                        }
                        else
                        {
                            rectsketch.Height = dragDeltaY * -1;
                            Canvas.SetTop(rectsketch, Y2Temp);
                        }

                        rectsketch.Stroke = Brushes.Black;
                        rectsketch.StrokeThickness = 2;

                        if (!(DC.Children.Contains(rectsketch)))
                        { DC.Children.Add(rectsketch); }
                    }

                    else if (e.LeftButton == MouseButtonState.Released)
                    {
                        // The first move after release creates the rectangle at the pointer's
                        // position, then removes the preview.
                        CreateRectangle(e.GetPosition(DC));
                        if (DC.Children.Contains(rectsketch))
                            DC.Children.Remove(rectsketch);
                    }

                }
                //********************************************************************************
                if (Mode == "Wiring" && (DC != null))
                {
                    //Both Wire of line Moving***************************************************
                    if (this.Cursor == Cursors.Pen)
                    {
                        // With the Pen cursor, sketchline runs from secondendPoint to the point
                        // FindEndPoint derives from the pointer. It is computed fresh on every
                        // move.
                        sketchline.X1 = secondendPoint.X; sketchline.X2 = FindEndPoint(e.GetPosition(DC)).X;
                        sketchline.Y1 = secondendPoint.Y; sketchline.Y2 = FindEndPoint(e.GetPosition(DC)).Y;

                        // A vertical sketch has its free end's Y snapped and a horizontal one its
                        // X, via GetYSnapPoints or GetXSnapPoints with 15 and an empty element
                        // list. A diagonal sketch is left unsnapped.
                        if (sketchline.X1 == sketchline.X2)
                        {
                            sketchline.Y2 = GetYSnapPoints(sketchline.Y2, double.Parse("15"), new List<UIElement>());
                        }
                        else if (sketchline.Y1 == sketchline.Y2)
                        {
                            sketchline.X2 = GetXSnapPoints(sketchline.X2, double.Parse("15"), new List<UIElement>());
                        }

                        sketchline.Stroke = Brushes.Green;
                        sketchline.StrokeThickness = 1;
                        DoubleCollection DashArray1 = new DoubleCollection();
                        if (!(DC.Children.Contains(sketchline)))
                        {
                            DC.Children.Add(sketchline);
                        }
                    }

                    //*************************************************************************
                    //To find the contacting point and check if pointer is in suitable position
                    ///////// Vertical
                    verticalLine.X1 = e.GetPosition(DC).X; verticalLine.X2 = verticalLine.X1; verticalLine.Y1 = 0; verticalLine.Y2 = DC.ActualHeight;
                    // The crosshair guides are dashed gray lines: a vertical one through the
                    // pointer spanning the canvas's full height, and a horizontal one spanning its
                    // full width.
                    verticalLine.Stroke = Brushes.SlateGray;

                    DoubleCollection DashArray = new DoubleCollection();
                    DashArray.Add(4); DashArray.Add(4);
                    verticalLine.StrokeDashArray = DashArray;
                    verticalLine.StrokeDashCap = PenLineCap.Round;

                    // The guide lines are shared by all tabs, and adding an element that another
                    // panel already holds would throw. If they still sit on another canvas, both
                    // are removed from it first.
                    if (verticalLine.Parent != DC && verticalLine.Parent != null)
                    {
                        DesignCanvas tmpDC = verticalLine.Parent as DesignCanvas;
                        tmpDC.Children.Remove(verticalLine); tmpDC.Children.Remove(horizontalLine);
                    }

                    if (!(DC.Children.Contains(verticalLine)))
                    {
                        DC.Children.Add(verticalLine);
                    }

                    /////// Horizontal
                    horizontalLine.X1 = 0; horizontalLine.X2 = DC.ActualWidth; horizontalLine.Y1 = e.GetPosition(DC).Y; horizontalLine.Y2 = horizontalLine.Y1;
                    horizontalLine.Stroke = Brushes.SlateGray;
                    DashArray = new DoubleCollection();
                    DashArray.Add(4); DashArray.Add(4);
                    horizontalLine.StrokeDashArray = DashArray;
                    horizontalLine.StrokeDashCap = PenLineCap.Round;


                    if (!(DC.Children.Contains(horizontalLine)))
                    {
                        DC.Children.Add(horizontalLine);
                    }
                    //************************************
                }
                //********************************************************************************
                if (Mode.Contains("DragPart"))
                {
                    // Mode holds "DragPart" followed by the part's ID, and stripping the prefix
                    // leaves the ID for the lookups below. The tests use Contains and are separate
                    // ifs, so an ID containing more than one part word runs each matching block.
                    string draggedPartID = Mode;
                    draggedPartID = draggedPartID.Replace("DragPart", "").Trim();
                    if (draggedPartID.Contains("Load"))
                    {
                        Load tmpLoad = DC.findLoadByID(draggedPartID);

                        // e.GetPosition(DC).Y minus e.GetPosition(tmpLoad).Y gives the part's top
                        // edge in canvas coordinates, so the guides follow the part rather than
                        // the pointer. Load guides run from the canvas's left edge to the pointer,
                        // 5 units above and below the part's middle. Example: top 200 and Height
                        // 80 give lines at 235 and 245.
                        loadinputupper.X1 = 0; loadinputupper.X2 = (e.GetPosition(DC)).X; loadinputupper.Y1 = (e.GetPosition(DC)).Y - e.GetPosition(tmpLoad).Y + tmpLoad.Height / 2 - 5; loadinputupper.Y2 = loadinputupper.Y1;
                        loadinputupper.Stroke = Brushes.IndianRed;

                        DoubleCollection DashArray = new DoubleCollection();
                        DashArray.Add(4); DashArray.Add(4);
                        loadinputupper.StrokeDashArray = DashArray;
                        loadinputupper.StrokeDashCap = PenLineCap.Round;

                        if (!(DC.Children.Contains(loadinputupper)))
                        {
                            DC.Children.Add(loadinputupper);
                        }

                        // The lower line mirrors the upper one at 5 units below the middle, so the
                        // pair is always 10 units apart.
                        loadinputlower.X1 = 0; loadinputlower.X2 = (e.GetPosition(DC)).X; loadinputlower.Y1 = (e.GetPosition(DC)).Y - e.GetPosition(tmpLoad).Y + tmpLoad.Height / 2 + 5; loadinputlower.Y2 = loadinputlower.Y1;
                        loadinputlower.Stroke = Brushes.IndianRed;

                        DoubleCollection DashArray1 = new DoubleCollection();
                        DashArray1.Add(4); DashArray1.Add(4);
                        loadinputlower.StrokeDashArray = DashArray;
                        loadinputlower.StrokeDashCap = PenLineCap.Round;

                        if (!(DC.Children.Contains(loadinputlower)))
                        {
                            DC.Children.Add(loadinputlower);
                        }
                    }

                    if (draggedPartID.Contains("Power"))
                    {
                        Power tmpPower = DC.findPowerByID(draggedPartID);

                        // Power guides start at the canvas's right edge instead, at the same
                        // offsets around the part's middle.
                        poweroutputupper.X1 = DC.ActualWidth; poweroutputupper.X2 = (e.GetPosition(DC)).X; poweroutputupper.Y1 = (e.GetPosition(DC)).Y - e.GetPosition(tmpPower).Y + tmpPower.Height / 2 - 5; poweroutputupper.Y2 = poweroutputupper.Y1;
                        poweroutputupper.Stroke = Brushes.IndianRed;

                        DoubleCollection DashArray = new DoubleCollection();
                        DashArray.Add(4); DashArray.Add(4);
                        poweroutputupper.StrokeDashArray = DashArray;
                        poweroutputupper.StrokeDashCap = PenLineCap.Round;

                        if (!(DC.Children.Contains(poweroutputupper)))
                        {
                            DC.Children.Add(poweroutputupper);
                        }

                        poweroutputlower.X1 = DC.ActualWidth; poweroutputlower.X2 = (e.GetPosition(DC)).X; poweroutputlower.Y1 = (e.GetPosition(DC)).Y - e.GetPosition(tmpPower).Y + tmpPower.Height / 2 + 5; poweroutputlower.Y2 = poweroutputlower.Y1;
                        poweroutputlower.Stroke = Brushes.IndianRed;

                        DoubleCollection DashArray1 = new DoubleCollection();
                        DashArray1.Add(4); DashArray1.Add(4);
                        poweroutputlower.StrokeDashArray = DashArray1;
                        poweroutputlower.StrokeDashCap = PenLineCap.Round;

                        if (!(DC.Children.Contains(poweroutputlower)))
                        {
                            DC.Children.Add(poweroutputlower);
                        }
                    }

                    if (draggedPartID.Contains("Single"))
                    {
                        Single tmpSingle = DC.findSingleByID(draggedPartID);

                        // Single parts get guides on both sides, centred on the middle of Height
                        // minus 30. Example: top 50 and Height 130 put the centre at 100 and the
                        // lines at 95 and 105.
                        converteroutputupper.X1 = DC.ActualWidth; converteroutputupper.X2 = (e.GetPosition(DC)).X; converteroutputupper.Y1 = (e.GetPosition(DC)).Y - e.GetPosition(tmpSingle).Y + (tmpSingle.Height - 30) / 2 - 5; converteroutputupper.Y2 = converteroutputupper.Y1;
                        converteroutputupper.Stroke = Brushes.IndianRed;

                        DoubleCollection DashArray = new DoubleCollection();
                        DashArray.Add(4); DashArray.Add(4);
                        converteroutputupper.StrokeDashArray = DashArray;
                        converteroutputupper.StrokeDashCap = PenLineCap.Round;

                        if (!(DC.Children.Contains(converteroutputupper)))
                        {
                            DC.Children.Add(converteroutputupper);
                        }

                        converteroutputlower.X1 = DC.ActualWidth; converteroutputlower.X2 = (e.GetPosition(DC)).X; converteroutputlower.Y1 = (e.GetPosition(DC)).Y - e.GetPosition(tmpSingle).Y + (tmpSingle.Height - 30) / 2 + 5; converteroutputlower.Y2 = converteroutputlower.Y1;
                        converteroutputlower.Stroke = Brushes.IndianRed;

                        DoubleCollection DashArray1 = new DoubleCollection();
                        DashArray1.Add(4); DashArray1.Add(4);
                        converteroutputlower.StrokeDashArray = DashArray1;
                        converteroutputlower.StrokeDashCap = PenLineCap.Round;

                        if (!(DC.Children.Contains(converteroutputlower)))
                        {
                            DC.Children.Add(converteroutputlower);
                        }


                        // The input pair starts at the canvas's left edge and sits at the same two
                        // heights as the output pair.
                        converterinputupper.X1 = 0; converterinputupper.X2 = (e.GetPosition(DC)).X; converterinputupper.Y1 = (e.GetPosition(DC)).Y - e.GetPosition(tmpSingle).Y + (tmpSingle.Height - 30) / 2 - 5; converterinputupper.Y2 = converterinputupper.Y1;
                        converterinputupper.Stroke = Brushes.IndianRed;

                        DoubleCollection DashArray2 = new DoubleCollection();
                        DashArray2.Add(4); DashArray2.Add(4);
                        converterinputupper.StrokeDashArray = DashArray2;
                        converterinputupper.StrokeDashCap = PenLineCap.Round;

                        if (!(DC.Children.Contains(converterinputupper)))
                        {
                            DC.Children.Add(converterinputupper);
                        }

                        converterinputlower.X1 = 0; converterinputlower.X2 = (e.GetPosition(DC)).X; converterinputlower.Y1 = (e.GetPosition(DC)).Y - e.GetPosition(tmpSingle).Y + (tmpSingle.Height - 30) / 2 + 5; converterinputlower.Y2 = converterinputlower.Y1;
                        converterinputlower.Stroke = Brushes.IndianRed;

                        DoubleCollection DashArray3 = new DoubleCollection();
                        DashArray3.Add(4); DashArray3.Add(4);
                        converterinputlower.StrokeDashArray = DashArray3;
                        converterinputlower.StrokeDashCap = PenLineCap.Round;

                        if (!(DC.Children.Contains(converterinputlower)))
                        {
                            DC.Children.Add(converterinputlower);
                        }
                    }

                    if (draggedPartID.Contains("LDO"))
                    {
                        // LDO parts reuse the same four converter guide lines as Single, with the
                        // same Height minus 30 centre. Whichever block runs last in a move leaves
                        // its positions on them.
                        LDO tmpLDO = DC.findLDOByID(draggedPartID);

                        converteroutputupper.X1 = DC.ActualWidth; converteroutputupper.X2 = (e.GetPosition(DC)).X; converteroutputupper.Y1 = (e.GetPosition(DC)).Y - e.GetPosition(tmpLDO).Y + (tmpLDO.Height - 30) / 2 - 5; converteroutputupper.Y2 = converteroutputupper.Y1;
                        converteroutputupper.Stroke = Brushes.IndianRed;

                        DoubleCollection DashArray = new DoubleCollection();
                        DashArray.Add(4); DashArray.Add(4);
                        converteroutputupper.StrokeDashArray = DashArray;
                        converteroutputupper.StrokeDashCap = PenLineCap.Round;

                        if (!(DC.Children.Contains(converteroutputupper)))
                        {
                            DC.Children.Add(converteroutputupper);
                        }

                        converteroutputlower.X1 = DC.ActualWidth; converteroutputlower.X2 = (e.GetPosition(DC)).X; converteroutputlower.Y1 = (e.GetPosition(DC)).Y - e.GetPosition(tmpLDO).Y + (tmpLDO.Height - 30) / 2 + 5; converteroutputlower.Y2 = converteroutputlower.Y1;
                        converteroutputlower.Stroke = Brushes.IndianRed;

                        DoubleCollection DashArray1 = new DoubleCollection();
                        DashArray1.Add(4); DashArray1.Add(4);
                        converteroutputlower.StrokeDashArray = DashArray1;
                        converteroutputlower.StrokeDashCap = PenLineCap.Round;

                        if (!(DC.Children.Contains(converteroutputlower)))
                        {
                            DC.Children.Add(converteroutputlower);
                        }


                        converterinputupper.X1 = 0; converterinputupper.X2 = (e.GetPosition(DC)).X; converterinputupper.Y1 = (e.GetPosition(DC)).Y - e.GetPosition(tmpLDO).Y + (tmpLDO.Height - 30) / 2 - 5; converterinputupper.Y2 = converterinputupper.Y1;
                        converterinputupper.Stroke = Brushes.IndianRed;

                        DoubleCollection DashArray2 = new DoubleCollection();
                        DashArray2.Add(4); DashArray2.Add(4);
                        converterinputupper.StrokeDashArray = DashArray2;
                        converterinputupper.StrokeDashCap = PenLineCap.Round;

                        if (!(DC.Children.Contains(converterinputupper)))
                        {
                            DC.Children.Add(converterinputupper);
                        }

                        converterinputlower.X1 = 0; converterinputlower.X2 = (e.GetPosition(DC)).X; converterinputlower.Y1 = (e.GetPosition(DC)).Y - e.GetPosition(tmpLDO).Y + (tmpLDO.Height - 30) / 2 + 5; converterinputlower.Y2 = converterinputlower.Y1;
                        converterinputlower.Stroke = Brushes.IndianRed;

                        DoubleCollection DashArray3 = new DoubleCollection();
                        DashArray3.Add(4); DashArray3.Add(4);
                        converterinputlower.StrokeDashArray = DashArray3;
                        converterinputlower.StrokeDashCap = PenLineCap.Round;

                        if (!(DC.Children.Contains(converterinputlower)))
                        {
                            DC.Children.Add(converterinputlower);
                        }
                    }

                    if (draggedPartID.Contains("Resistor"))
                    {
                        Resistor tmpResistor = DC.findResistorByID(draggedPartID);

                        // Resistors centre on Height minus 15 instead. Example: top 0 and Height
                        // 75 give a centre of 30 and lines at 25 and 35.
                        converteroutputupper.X1 = DC.ActualWidth; converteroutputupper.X2 = (e.GetPosition(DC)).X; converteroutputupper.Y1 = (e.GetPosition(DC)).Y - e.GetPosition(tmpResistor).Y + (tmpResistor.Height - 15) / 2 - 5; converteroutputupper.Y2 = converteroutputupper.Y1;
                        converteroutputupper.Stroke = Brushes.IndianRed;

                        DoubleCollection DashArray = new DoubleCollection();
                        DashArray.Add(4); DashArray.Add(4);
                        converteroutputupper.StrokeDashArray = DashArray;
                        converteroutputupper.StrokeDashCap = PenLineCap.Round;

                        if (!(DC.Children.Contains(converteroutputupper)))
                        {
                            DC.Children.Add(converteroutputupper);
                        }

                        converteroutputlower.X1 = DC.ActualWidth; converteroutputlower.X2 = (e.GetPosition(DC)).X; converteroutputlower.Y1 = (e.GetPosition(DC)).Y - e.GetPosition(tmpResistor).Y + (tmpResistor.Height - 15) / 2 + 5; converteroutputlower.Y2 = converteroutputlower.Y1;
                        converteroutputlower.Stroke = Brushes.IndianRed;

                        DoubleCollection DashArray1 = new DoubleCollection();
                        DashArray1.Add(4); DashArray1.Add(4);
                        converteroutputlower.StrokeDashArray = DashArray1;
                        converteroutputlower.StrokeDashCap = PenLineCap.Round;

                        if (!(DC.Children.Contains(converteroutputlower)))
                        {
                            DC.Children.Add(converteroutputlower);
                        }


                        converterinputupper.X1 = 0; converterinputupper.X2 = (e.GetPosition(DC)).X; converterinputupper.Y1 = (e.GetPosition(DC)).Y - e.GetPosition(tmpResistor).Y + (tmpResistor.Height - 15) / 2 - 5; converterinputupper.Y2 = converterinputupper.Y1;
                        converterinputupper.Stroke = Brushes.IndianRed;

                        DoubleCollection DashArray2 = new DoubleCollection();
                        DashArray2.Add(4); DashArray2.Add(4);
                        converterinputupper.StrokeDashArray = DashArray2;
                        converterinputupper.StrokeDashCap = PenLineCap.Round;

                        if (!(DC.Children.Contains(converterinputupper)))
                        {
                            DC.Children.Add(converterinputupper);
                        }

                        converterinputlower.X1 = 0; converterinputlower.X2 = (e.GetPosition(DC)).X; converterinputlower.Y1 = (e.GetPosition(DC)).Y - e.GetPosition(tmpResistor).Y + (tmpResistor.Height - 15) / 2 + 5; converterinputlower.Y2 = converterinputlower.Y1;
                        converterinputlower.Stroke = Brushes.IndianRed;

                        DoubleCollection DashArray3 = new DoubleCollection();
                        DashArray3.Add(4); DashArray3.Add(4);
                        converterinputlower.StrokeDashArray = DashArray3;
                        converterinputlower.StrokeDashCap = PenLineCap.Round;

                        if (!(DC.Children.Contains(converterinputlower)))
                        {
                            DC.Children.Add(converterinputlower);
                        }
                    }

                    if (draggedPartID.Contains("Dual"))
                    {
                        Dual tmpDual = DC.findDualByID(draggedPartID);

                        // Dual parts get two output pairs and one input pair. Example: top 100 and
                        // Height 250 put output 1 at 130 and 140 (35 below the top, then minus and
                        // plus 5), output 2 at 260 and 270 (Height minus 85), and the inputs at
                        // 195 and 205 (half of Height minus 50).
                        DualControloutput1upper.X1 = DC.ActualWidth; DualControloutput1upper.X2 = (e.GetPosition(DC)).X; DualControloutput1upper.Y1 = (e.GetPosition(DC)).Y - e.GetPosition(tmpDual).Y + 35 - 5; DualControloutput1upper.Y2 = DualControloutput1upper.Y1;
                        DualControloutput1upper.Stroke = Brushes.IndianRed;

                        DoubleCollection DashArray = new DoubleCollection();
                        DashArray.Add(4); DashArray.Add(4);
                        DualControloutput1upper.StrokeDashArray = DashArray;
                        DualControloutput1upper.StrokeDashCap = PenLineCap.Round;

                        if (!(DC.Children.Contains(DualControloutput1upper)))
                        {
                            DC.Children.Add(DualControloutput1upper);
                        }

                        DualControloutput1lower.X1 = DC.ActualWidth; DualControloutput1lower.X2 = (e.GetPosition(DC)).X; DualControloutput1lower.Y1 = (e.GetPosition(DC)).Y - e.GetPosition(tmpDual).Y + 35 + 5; DualControloutput1lower.Y2 = DualControloutput1lower.Y1;
                        DualControloutput1lower.Stroke = Brushes.IndianRed;

                        DoubleCollection DashArray1 = new DoubleCollection();
                        DashArray1.Add(4); DashArray1.Add(4);
                        DualControloutput1lower.StrokeDashArray = DashArray;
                        DualControloutput1lower.StrokeDashCap = PenLineCap.Round;

                        if (!(DC.Children.Contains(DualControloutput1lower)))
                        {
                            DC.Children.Add(DualControloutput1lower);
                        }


                        DualControloutput2upper.X1 = DC.ActualWidth; DualControloutput2upper.X2 = (e.GetPosition(DC)).X; DualControloutput2upper.Y1 = (e.GetPosition(DC)).Y - e.GetPosition(tmpDual).Y + tmpDual.Height - 50 - 35 - 5; DualControloutput2upper.Y2 = DualControloutput2upper.Y1;
                        DualControloutput2upper.Stroke = Brushes.IndianRed;

                        DoubleCollection DashArray2 = new DoubleCollection();
                        DashArray2.Add(4); DashArray2.Add(4);
                        DualControloutput2upper.StrokeDashArray = DashArray2;
                        DualControloutput2upper.StrokeDashCap = PenLineCap.Round;

                        if (!(DC.Children.Contains(DualControloutput2upper)))
                        {
                            DC.Children.Add(DualControloutput2upper);
                        }

                        DualControloutput2lower.X1 = DC.ActualWidth; DualControloutput2lower.X2 = (e.GetPosition(DC)).X; DualControloutput2lower.Y1 = (e.GetPosition(DC)).Y - e.GetPosition(tmpDual).Y + tmpDual.Height - 50 - 35 + 5; DualControloutput2lower.Y2 = DualControloutput2lower.Y1;
                        DualControloutput2lower.Stroke = Brushes.IndianRed;

                        DoubleCollection DashArray3 = new DoubleCollection();
                        DashArray3.Add(4); DashArray3.Add(4);
                        DualControloutput2lower.StrokeDashArray = DashArray2;
                        DualControloutput2lower.StrokeDashCap = PenLineCap.Round;

                        if (!(DC.Children.Contains(DualControloutput2lower)))
                        {
                            DC.Children.Add(DualControloutput2lower);
                        }


                        DualControlinputupper.X1 = 0; DualControlinputupper.X2 = (e.GetPosition(DC)).X; DualControlinputupper.Y1 = (e.GetPosition(DC)).Y - e.GetPosition(tmpDual).Y + (tmpDual.Height - 50) / 2 - 5; DualControlinputupper.Y2 = DualControlinputupper.Y1;
                        DualControlinputupper.Stroke = Brushes.IndianRed;

                        DoubleCollection DashArray4 = new DoubleCollection();
                        DashArray4.Add(4); DashArray4.Add(4);
                        DualControlinputupper.StrokeDashArray = DashArray4;
                        DualControlinputupper.StrokeDashCap = PenLineCap.Round;

                        if (!(DC.Children.Contains(DualControlinputupper)))
                        {
                            DC.Children.Add(DualControlinputupper);
                        }

                        DualControlinputlower.X1 = 0; DualControlinputlower.X2 = (e.GetPosition(DC)).X; DualControlinputlower.Y1 = (e.GetPosition(DC)).Y - e.GetPosition(tmpDual).Y + (tmpDual.Height - 50) / 2 + 5; DualControlinputlower.Y2 = DualControlinputlower.Y1;
                        DualControlinputlower.Stroke = Brushes.IndianRed;

                        DoubleCollection DashArray5 = new DoubleCollection();
                        DashArray5.Add(4); DashArray5.Add(4);
                        DualControlinputlower.StrokeDashArray = DashArray5;
                        DualControlinputlower.StrokeDashCap = PenLineCap.Round;

                        if (!(DC.Children.Contains(DualControlinputlower)))
                        {
                            DC.Children.Add(DualControlinputlower);
                        }
                    }

                    if (draggedPartID.Contains("Capacitor"))
                    {
                        Capacitor tmpCapacitor = DC.findCapacitorByID(draggedPartID);

                        // Capacitors centre on plain Height/2 like Load, but get guides on both
                        // sides through the shared converter lines.
                        converteroutputupper.X1 = DC.ActualWidth; converteroutputupper.X2 = (e.GetPosition(DC)).X; converteroutputupper.Y1 = (e.GetPosition(DC)).Y - e.GetPosition(tmpCapacitor).Y + tmpCapacitor.Height / 2 - 5; converteroutputupper.Y2 = converteroutputupper.Y1;
                        converteroutputupper.Stroke = Brushes.IndianRed;

                        DoubleCollection DashArray = new DoubleCollection();
                        DashArray.Add(4); DashArray.Add(4);
                        converteroutputupper.StrokeDashArray = DashArray;
                        converteroutputupper.StrokeDashCap = PenLineCap.Round;

                        if (!(DC.Children.Contains(converteroutputupper)))
                        {
                            DC.Children.Add(converteroutputupper);
                        }

                        converteroutputlower.X1 = DC.ActualWidth; converteroutputlower.X2 = (e.GetPosition(DC)).X; converteroutputlower.Y1 = (e.GetPosition(DC)).Y - e.GetPosition(tmpCapacitor).Y + tmpCapacitor.Height / 2 + 5; converteroutputlower.Y2 = converteroutputlower.Y1;
                        converteroutputlower.Stroke = Brushes.IndianRed;

                        DoubleCollection DashArray1 = new DoubleCollection();
                        DashArray1.Add(4); DashArray1.Add(4);
                        converteroutputlower.StrokeDashArray = DashArray1;
                        converteroutputlower.StrokeDashCap = PenLineCap.Round;

                        if (!(DC.Children.Contains(converteroutputlower)))
                        {
                            DC.Children.Add(converteroutputlower);
                        }


                        converterinputupper.X1 = 0; converterinputupper.X2 = (e.GetPosition(DC)).X; converterinputupper.Y1 = ((e.GetPosition(DC)).Y - e.GetPosition(tmpCapacitor).Y) + tmpCapacitor.Height / 2 - 5; converterinputupper.Y2 = converterinputupper.Y1;
                        converterinputupper.Stroke = Brushes.IndianRed;

                        DoubleCollection DashArray2 = new DoubleCollection();
                        DashArray2.Add(4); DashArray2.Add(4);
                        converterinputupper.StrokeDashArray = DashArray2;
                        converterinputupper.StrokeDashCap = PenLineCap.Round;

                        if (!(DC.Children.Contains(converterinputupper)))
                        {
                            DC.Children.Add(converterinputupper);
                        }

                        converterinputlower.X1 = 0; converterinputlower.X2 = (e.GetPosition(DC)).X; converterinputlower.Y1 = ((e.GetPosition(DC)).Y - e.GetPosition(tmpCapacitor).Y) + tmpCapacitor.Height / 2 + 5; converterinputlower.Y2 = converterinputlower.Y1;
                        converterinputlower.Stroke = Brushes.IndianRed;

                        DoubleCollection DashArray3 = new DoubleCollection();
                        DashArray3.Add(4); DashArray3.Add(4);
                        converterinputlower.StrokeDashArray = DashArray3;
                        converterinputlower.StrokeDashCap = PenLineCap.Round;

                        if (!(DC.Children.Contains(converterinputlower)))
                        {
                            DC.Children.Add(converterinputlower);
                        }
                    }
                }
                // updateNodes runs after every mode branch on each move over a focused canvas,
                // including moves that changed nothing.
                updateNodes();
            }
        }
    }
}
