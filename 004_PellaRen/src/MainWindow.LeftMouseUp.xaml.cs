/*
 * Handles pointer actions on the design canvas of the focused tab. On left mouse-up, the current
 * Mode string picks one of three paths: a wire drag becomes an undoable DragWire command, a
 * ScreenCapture region is copied to the clipboard as an image, or, otherwise, the rubber-band
 * rectangle groupSelrect selects and highlights the elements it encloses. WireDrag must run before
 * the mouse-up, because it sets Mode, MovingWireID and each wire's before-drag points, which the
 * mouse-up then reads. WireClicked hit-tests straight wires and WiringAfterClickOnWire starts a
 * route from the hit point. Reset undoes the selection highlights, clears the "Null"-sentinel IDs
 * and removes temporary shapes and handle thumbs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Input;
using System.Windows.Resources;
using System.Windows.Threading;
using System.Runtime.InteropServices;



namespace PellaRen
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Imports the GDI DeleteObject function under a clearer name, so the HBITMAP created
        /// during screen capture can be released.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
        private static extern bool DeleteGdiObject(IntPtr hObject);

        //Round the point values.
        private List<Point> RoundingPointsFromPointlist(List<Point> list)
        {
            // Each point is rounded to three decimal places and written back into the same list,
            // so the caller's list is changed and the same instance is returned. For example,
            // (10.12345, 4.9996) becomes (10.123, 5).
            for (int i = 0; i < list.Count; i++)
            {
                double X1 = Math.Round(list[i].X, 3);
                double Y1 = Math.Round(list[i].Y, 3);
                list[i] = new Point(X1, Y1);
            }
            return list;
        }

        private void WireGotClicked( WireControl wire, Cursor cursor)
        {

        }

        /// <summary>
        /// Starts a route from a point on an existing wire. It acts only while the cursor is Cross
        /// and no first part is recorded yet (FirstPartID still holds the sentinel "Null"), so only
        /// the first click of a route lands here. The start point is projected onto the wire,
        /// Routing() is called, and the wire's ID and net are stored as the route's first part.
        /// </summary>
        private void WiringAfterClickOnWire(WireControl wire, DesignCanvas designCanvas, Point MousePosition, Cursor cursor)
        {
            // A SizeWE wire is one whose hit test in WireClicked compares Y against its span and X
            // against FPoint.X, so it runs vertically and is dragged sideways.
            if (wire.cursortype == Cursors.SizeWE)
            {
                if (cursor == Cursors.Cross)
                {
                    if (FirstPartID == "Null")
                    {
                        // Snap to the vertical wire: X is taken from the wire, and only the
                        // mouse's Y is kept. For example, a wire at X=120 clicked at (123, 80)
                        // starts at (120, 80).
                        startPoint = new Point( wire.FPoint.X, MousePosition.Y);
                        Routing();

                        // The wire's ID and net are recorded after Routing() is called, so
                        // Routing() still sees FirstPartID as "Null" during this click.
                        FirstPartID = wire.ID;
                        FirstPartNetID = wire.NetId;                           
                                               
                        this.Cursor = Cursors.Pen;//Change the cursor from cross to pen

                    }
                }
            }
            // A SizeNS wire runs horizontally, so the start point keeps the mouse's X and takes Y
            // from the wire's FPoint.
            if (wire.cursortype == Cursors.SizeNS)
            {
                if (cursor == Cursors.Cross)//In case the drawing has not been started yet
                {
                    if (FirstPartID == "Null")
                    {
                        startPoint = new Point(MousePosition.X, wire.FPoint.Y);
                        Routing();

                        FirstPartID = wire.ID;
                        FirstPartNetID = wire.NetId;
                        
                                                                           
                        this.Cursor = Cursors.Pen;//Change the cursor from cross to pen
                    }
                }
            }
        }
        /// <summary>
        /// Hit-tests every canvas child whose Name contains "Wire" and returns the first
        /// WireControl under the mouse, or null if none is hit. Along the wire, the mouse must lie
        /// strictly between FPoint and SPoint, in either order. Across the wire, it must lie within
        /// one StrokeThickness of the wire's line.
        /// </summary>
        private WireControl WireClicked(DesignCanvas designCanvas, Point MousePosition)
        {
            //This method is used to check if the user has clicked on the wire.
            // If yes, then what type of wire had been clicked so that the same cursor can further be used to go in certain specific direction.

            bool disableElement = false;
            // This placeholder instance is never returned, because disableElement stays false
            // unless a real wire replaced it.
            WireControl button = new WireControl();

            foreach (FrameworkElement child in designCanvas.Children) //Looking inside the designCanvas to search wire
            {
                if (child.Name.Contains("Wire"))//Search wire in the designCanvas
                {

                    WireControl myWire = child as WireControl;
                    
                    if (myWire.cursortype == Cursors.SizeNS)
                    {
                        // The two halves of the OR accept the span whichever endpoint is larger.
                        // With FPoint.X=10, SPoint.X=110 and a mouse X of 60, the first half fails
                        // and the second succeeds. An X of exactly 10 or 110 fails both, so wire
                        // ends never count as hits.
                        if (MousePosition.X < myWire.FPoint.X && MousePosition.X > myWire.SPoint.X || MousePosition.X > myWire.FPoint.X && MousePosition.X < myWire.SPoint.X)
                        {
                            // Tolerance across a horizontal wire: with FPoint.Y=50 and thickness
                            // 2, Y must lie strictly between 48 and 52.
                            if (MousePosition.Y > myWire.FPoint.Y-myWire.Wirepath.StrokeThickness && MousePosition.Y < myWire.FPoint.Y+myWire.Wirepath.StrokeThickness )
                            {
                                button = myWire;
                          
                                disableElement = true;
                                break;
                            }
                           
                        }

                    }
                    if (myWire.cursortype == Cursors.SizeWE)
                    {

                        if (MousePosition.Y < myWire.FPoint.Y && MousePosition.Y > myWire.SPoint.Y || MousePosition.Y > myWire.FPoint.Y && MousePosition.Y < myWire.SPoint.Y)
                        {
                            // For vertical wires the X tolerance is inclusive (>= and <=), unlike
                            // the strict Y test used for horizontal wires above.
                            if (MousePosition.X >= myWire.FPoint.X-myWire.Wirepath.StrokeThickness  && MousePosition.X <= myWire.FPoint.X + myWire.Wirepath.StrokeThickness)
                            {
                                button = myWire;
                               
                                disableElement = true;
                                break;
                            }

                        }
                    }
                }
                              
            }
            // The first matching wire in Children order wins because of the break statements, so
            // later overlapping wires are never returned.
            if (disableElement == false)
            {               
                return null;
            }
            else
            {
                return button;
            }
        }



        #region//Mouse Event on designCanvas
        
        /// <summary>
        /// Left mouse-up on the design canvas. It finishes whatever the Mode string says is in
        /// progress: a wire drag, a screen capture, or, by default, a rubber-band group selection.
        /// </summary>
        private void designCanvas_LeftMouseUp(object sender, RoutedEventArgs e)
        {
            // Everything here works on the canvas of the currently focused tab; this can be null,
            // and each branch checks for that where it uses the canvas.
            DesignCanvas designCanvas = FindFocusDesignCanvas(designTabs);

            if (this.Mode == "WireDrag")
            {                
                if (designCanvas != null)
                {
                    // MovingWireID was set by WireDrag when the drag began, and the wire is looked
                    // up by that ID on this canvas.
                    WireControl wire = designCanvas.findWireControlByID(this.MovingWireID);

                    // The release position is rounded to three decimals, the same precision
                    // RoundingPointsFromPointlist applies to point lists.
                    Point currentPos = Mouse.GetPosition(designCanvas);
                    currentPos.X = Math.Round(currentPos.X, 3);
                    currentPos.Y = Math.Round(currentPos.Y, 3);

                    // The wire has already been moved during the drag, so its current endpoints
                    // are the after-drag state, while FPointB4Drag/SPointB4Drag were captured by
                    // WireDrag.
                    wire.FPointAfterDrag = wire.FPoint;
                    wire.SPointAfterDrag = wire.SPoint;

                    // The command carries both before and after endpoints, so the undo/redo
                    // service can restore or reapply the drag.
                    DragWire dragwire = new DragWire(designCanvas, wire.ID, wire.FPointB4Drag, wire.SPointB4Drag, wire.FPointAfterDrag, wire.SPointAfterDrag,currentPos);
                    CloseableTabItem curTab = designTabs.SelectedItem as CloseableTabItem;
                    // The command goes through the selected tab's own undo/redo service, so each
                    // tab keeps its own history; the Can Undo/Redo state is refreshed right
                    // afterwards.
                    curTab.undoredoservice.Execute(dragwire);
                    updateCanUndoRedostatus();
                }

                // These resets run even when no canvas is focused, so a drag always ends back in
                // Select mode with MovingWireID at the "Null" sentinel.
                this.Cursor = Cursors.Arrow;
                MovingWireID = "Null";
                Mode = "Select";

            }
            else if (this.Mode == "ScreenCapture")
            {
                // A region of 1 pixel or less in either dimension is ignored. Mode stays
                // ScreenCapture here, and Clipboard_Rect is removed from the canvas later by
                // Reset.
                if (Clipboard_Rect.Width > 1 && Clipboard_Rect.Height > 1)
                {
                    // The System.Drawing bitmap is disposed by the using block once the WPF copy
                    // has been put on the clipboard.
                    using (System.Drawing.Bitmap img = GetScreenRegion(Clipboard_Rect))
                    {
                        // The HBITMAP from GetHbitmap is a GDI handle that
                        // CreateBitmapSourceFromHBitmap copies from; it is deleted once the copy
                        // has been made.
                        IntPtr hBitmap = img.GetHbitmap();
                        try
                        {
                            BitmapSource temp = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
                            Clipboard.SetImage(temp);
                        }
                        finally
                        {
                            DeleteGdiObject(hBitmap);
                        }
                    }
                }
            }

            else//If Mode is not wireDraw i.e. this mode is selected, then do following:
            {
                // Default (select) path: group selection is applied only if a rubber-band
                // rectangle is present on the canvas.
                if (designCanvas != null)
                 {
                     if (designCanvas.Children.Contains(groupSelrect))
                     {
                         // The previous selection list is emptied before the rectangle is tested,
                         // so the new selection replaces the old one rather than adding to it.
                         ElementSelList.Clear();
                         double hgttop = 0;
                         double hgtleft = 0;
                         double hgtright = 0;
                         double hgtbottom = 0;
                         // The rectangle's bounds come from its attached Canvas position plus its
                         // Width and Height.
                         hgttop = Canvas.GetTop(groupSelrect);
                         hgtleft = Canvas.GetLeft(groupSelrect);
                         hgtright = hgtleft + groupSelrect.Width;
                         hgtbottom = hgttop + groupSelrect.Height;

                         // A NaN Top or Left means the rectangle was never positioned, so no
                         // element is tested, but the rectangle is still removed at the end.
                         if (!double.IsNaN(hgttop) && !double.IsNaN(hgtleft))
                         {
                             // Elements are told apart by substrings of their Name, and the first
                             // matching branch wins, so the order of these tests matters for names
                             // that contain more than one key.
                             foreach (FrameworkElement child in designCanvas.Children)
                             {
                                 if (child.Name.Contains("LoadControl"))
                                 {
                                     Load myLoad = child as Load;

                                     // Loads get a 100 pixel allowance on the left. For example,
                                     // with the rectangle at left 50, top 20, size 300x200 (right
                                     // 350, bottom 220), a Load at left 0, top 40, size 200x100
                                     // passes: 40>20, 0+100=100>50, 0+200=200<350 and
                                     // 40+100=140<220. It is selected even though its left edge
                                     // lies outside the rectangle.
                                     if (Canvas.GetTop(myLoad) > hgttop && Canvas.GetLeft(myLoad) + 100 > hgtleft && Canvas.GetLeft(myLoad) + myLoad.Width < hgtright && Canvas.GetTop(myLoad) + myLoad.Height < hgtbottom)
                                     {
                                         // Selection is shown by a white outline plus a blur of
                                         // radius 4; Reset sets the stroke back to black and
                                         // clears the effect.
                                         BlurEffect p = new BlurEffect();
                                         p.Radius = 4;
                                        myLoad.OuterRect.Stroke = Brushes.White;
                                        myLoad.OuterRect.Effect = p;

                                        // The Contains check keeps the list free of duplicates if
                                        // an element is matched again.
                                        if (!ElementSelList.Contains(myLoad))
                                            ElementSelList.Add(myLoad);
                                     }
                                 }
                                 else if (child.Name.Contains("Power"))
                                 {
                                     Power myPower = child as Power;

                                     // Power elements use the allowance on the right instead:
                                     // their width is reduced by 100 before the right-edge test,
                                     // and the left edge must be fully inside.
                                     if (Canvas.GetTop(myPower) > hgttop && Canvas.GetLeft(myPower) > hgtleft && Canvas.GetLeft(myPower) + myPower.Width-100 < hgtright && Canvas.GetTop(myPower) + myPower.Height < hgtbottom)
                                     {
                                         BlurEffect p = new BlurEffect();
                                         p.Radius = 4;
                                        myPower.OuterRect.Stroke = Brushes.White;
                                        myPower.OuterRect.Effect = p;

                                        if (!ElementSelList.Contains(myPower))
                                            ElementSelList.Add(myPower);
                                     }
                                 }
                                 else if (child.Name.Contains("SingleControl"))
                                 {
                                     Single mySingle = child as Single;

                                     // Single, LDO, Resistor and Capacitor allow 100 pixels on
                                     // both the left and right and 30 at the bottom; Dual below
                                     // allows 50 at the bottom.
                                     if (Canvas.GetTop(mySingle) > hgttop && Canvas.GetLeft(mySingle) + 100 > hgtleft && Canvas.GetLeft(mySingle) + mySingle.Width - 100 < hgtright && Canvas.GetTop(mySingle) + mySingle.Height - 30 < hgtbottom)
                                     {
                                         BlurEffect p = new BlurEffect();
                                         p.Radius = 4;
                                        mySingle.OuterRect.Stroke = Brushes.White;
                                        mySingle.OuterRect.Effect = p;

                                        if (!ElementSelList.Contains(mySingle))
                                            ElementSelList.Add(mySingle);
                                     }
                                 }
                                 else if (child.Name.Contains("LDOControl"))
                                 {
                                     LDO myLDO = child as LDO;

                                     if (Canvas.GetTop(myLDO) > hgttop && Canvas.GetLeft(myLDO) + 100 > hgtleft && Canvas.GetLeft(myLDO) + myLDO.Width - 100 < hgtright && Canvas.GetTop(myLDO) + myLDO.Height - 30 < hgtbottom)
                                     {
                                         BlurEffect p = new BlurEffect();
                                         p.Radius = 4;
                                         myLDO.OuterRect.Stroke = Brushes.White;
                                         myLDO.OuterRect.Effect = p;

                                         if (!ElementSelList.Contains(myLDO))
                                             ElementSelList.Add(myLDO);
                                     }
                                 }
                                 else if (child.Name.Contains("ResistorControl"))
                                 {
                                     Resistor myResistor = child as Resistor;

                                     if (Canvas.GetTop(myResistor) > hgttop && Canvas.GetLeft(myResistor) + 100 > hgtleft && Canvas.GetLeft(myResistor) + myResistor.Width - 100 < hgtright && Canvas.GetTop(myResistor) + myResistor.Height - 30 < hgtbottom)
                                     {
                                         BlurEffect p = new BlurEffect();
                                         p.Radius = 4;
                                         myResistor.OuterRect.Stroke = Brushes.White;
                                         myResistor.OuterRect.Effect = p;

                                         if (!ElementSelList.Contains(myResistor))
                                             ElementSelList.Add(myResistor);
                                     }
                                 }
                                 else if (child.Name.Contains("DualControl"))
                                 {
                                     Dual myDual = child as Dual;

                                     if (Canvas.GetTop(myDual) > hgttop && Canvas.GetLeft(myDual) + 100 > hgtleft && Canvas.GetLeft(myDual) + myDual.Width - 100 < hgtright && Canvas.GetTop(myDual) + myDual.Height - 50 < hgtbottom)
                                     {
                                         BlurEffect p = new BlurEffect();
                                         p.Radius = 4;
                                         myDual.OuterRect.Effect = p;
                                         myDual.OuterRect.Stroke = Brushes.White;

                                         if (!ElementSelList.Contains(myDual))
                                             ElementSelList.Add(myDual);
                                     }
                                 }
                                 else if (child.Name.Contains("Capacitor"))
                                 {
                                     Capacitor myCapacitor = child as Capacitor;

                                     if (Canvas.GetTop(myCapacitor) > hgttop && Canvas.GetLeft(myCapacitor) + 100 > hgtleft && Canvas.GetLeft(myCapacitor) + myCapacitor.Width - 100 < hgtright && Canvas.GetTop(myCapacitor) + myCapacitor.Height - 30 < hgtbottom)
                                     {
                                         BlurEffect p = new BlurEffect();
                                         p.Radius = 4;
                                         myCapacitor.OuterRect.Stroke = Brushes.White;
                                         myCapacitor.OuterRect.Effect = p;

                                         if (!ElementSelList.Contains(myCapacitor))
                                             ElementSelList.Add(myCapacitor);
                                     }
                                 }

                                     else if (child.Name.Contains ("Wire"))
                                 {
                                     // Wires are never part of a group selection, so they are
                                     // skipped.
                                     continue;
                                 }
                                 else if (child.Name.Contains("TextControl"))
                                 {
                                     // Text boxes must lie fully inside the rectangle, and they
                                     // are highlighted through their inner MyText with a white
                                     // background and a blur.
                                     Text_box txt = child as Text_box;

                                     if (Canvas.GetTop(txt) > hgttop && Canvas.GetLeft(txt) > hgtleft && Canvas.GetLeft(txt) + txt.Width < hgtright && Canvas.GetTop(txt) + txt.Height < hgtbottom)
                                     {
                                         BlurEffect p = new BlurEffect();
                                         p.Radius = 4;
                                         txt.MyText.Background = Brushes.White;
                                         txt.MyText.Effect = p;
                                         txt.MyText.BorderBrush = Brushes.Transparent;

                                         if (!ElementSelList.Contains(txt))
                                             ElementSelList.Add(txt);
                                     }
                                 }
                                 else if ((child.Name.Contains("LineComment") || child.Name.Contains("ArrowComment")) && !child.Name.Contains("Start") && !child.Name.Contains("Mid") && !child.Name.Contains("End"))
                                 {
                                     // Names that also contain Start, Mid or End belong to the
                                     // handle thumbs of a comment line, not the line itself, so
                                     // those are excluded here.
                                     Microsoft.Expression.Controls.LineArrow myLine = child as Microsoft.Expression.Controls.LineArrow;

                                     if (Canvas.GetTop(myLine) > hgttop && Canvas.GetLeft(myLine) > hgtleft && Canvas.GetLeft(myLine) + myLine.Width < hgtright && Canvas.GetTop(myLine) + myLine.Height< hgtbottom)
                                     {
                                         BlurEffect p = new BlurEffect();
                                         p.Radius = 4;
                                         myLine.Effect = p;
                                         // While selected, the line's stroke is set to its
                                         // Foreground brush.
                                         myLine.Stroke = myLine.Foreground;

                                         if (!ElementSelList.Contains(myLine))
                                             ElementSelList.Add(myLine);
                                     }
                                 }
                                 else if (child.Name.Contains("RectangleComment") && !child.Name.Contains("RectDrag") && !child.Name.Contains("RectRsz"))
                                 {
                                     // Names containing RectDrag or RectRsz are the drag and
                                     // resize thumbs of a rectangle comment, so they are excluded
                                     // from selection.
                                     Rectangle rctlist = child as Rectangle;

                                     if (Canvas.GetTop(rctlist) > hgttop && Canvas.GetLeft(rctlist) > hgtleft && Canvas.GetLeft(rctlist) + rctlist.Width < hgtright && Canvas.GetTop(rctlist) + rctlist.Height < hgtbottom)
                                     {
                                         BlurEffect p = new BlurEffect();
                                         p.Radius = 4;
                                         rctlist.Effect = p;
                                         // The rectangle's OpacityMask is used as its stroke only
                                         // when it holds a real brush, meaning neither null nor
                                         // Transparent.
                                         if (rctlist.OpacityMask != Brushes.Transparent && rctlist.OpacityMask != null)
                                             rctlist.Stroke = rctlist.OpacityMask;

                                         if (!ElementSelList.Contains(rctlist))
                                             ElementSelList.Add(rctlist);
                                     }
                                 }
                             }


                         }
                         // The rubber-band rectangle is removed from the canvas once the selection
                         // has been evaluated.
                         designCanvas.Children.Remove(groupSelrect);
                     }
                 }
            }
        }


        //When mouse left click drag happens.
        private void WireDrag(object source, RoutedEventArgs args)
        {
            // Handler for the start of a wire drag. The wire raising the event is taken from
            // OriginalSource; this handler sets up the state that designCanvas_LeftMouseUp reads
            // when the button is released.
            WireControl wire = args.OriginalSource as WireControl;


            this.Mode = "WireDrag";
            
            // The endpoints are captured before any movement, so the DragWire command can later
            // undo back to them.
            wire.FPointB4Drag = wire.FPoint;
            wire.SPointB4Drag = wire.SPoint;

            MovingWireID = wire.ID;
            // The cursor takes the wire's own resize cursor (SizeNS or SizeWE), which also tells
            // which direction the wire moves in.
            this.Cursor = wire.cursortype;
        }

        /// <summary>
        /// Turns a mouse point into an orthogonal segment end from secondendPoint. Negative
        /// coordinates are first clamped to 0, then the dominant axis decides the direction. Point
        /// is a value type, so the clamping only changes the local copy.
        /// </summary>
        public Point FindEndPoint(Point point)
        {
            if(point.X<0)
                point.X=0;
            if(point.Y<0)
                point.Y=0;


            // Example: with secondendPoint at (100,100) and the point at (180,130), the shifts are
            // 80 and 30, so the result is the horizontal end (180,100). A tie, where the two
            // shifts are equal, also goes horizontal because of >=.
            double horizontalShift = point.X - secondendPoint.X;
            double verticalShift = point.Y - secondendPoint.Y;

            if (Math.Abs(horizontalShift) >= Math.Abs(verticalShift))
            {
                return new Point(point.X, secondendPoint.Y);
            }
            else
            {
                return new Point(secondendPoint.X, point.Y);
            }
        }
        #endregion

        #region //Mouse Event on mainCanvas
        
        private void ResetShortcut(object sender, RoutedEventArgs e)
        {
            Reset();
        }

        /// <summary>
        /// Right-button handler: any mouse event with the right button held cancels the current
        /// mode through Reset.
        /// </summary>
        private void ResetMode(object sender, MouseEventArgs e)
        {
            if (e.RightButton == MouseButtonState.Pressed)
            {
                Reset();
            }
        }
        private void MainWindow_MouseDoubleClick(object sender, MouseEventArgs e)
        {       
        }
        #endregion

        //Call this method once drawing is done and you want to come to select option
        private void Reset()
        {
            // Returns the window to Select mode and removes the temporary state that drawing,
            // wiring or selecting left behind on the focused canvas.
            Mode = "Select";
            this.Cursor = Cursors.Arrow;
            DesignCanvas designCanvas = FindFocusDesignCanvas(designTabs);

            if (designCanvas != null)
            {


                // The guide lines and sketch shapes are shared instances, removed only if they are
                // currently children of this canvas.
                if (designCanvas.Children.Contains(verticalLine))
                {
                    designCanvas.Children.Remove(verticalLine);
                }
                if (designCanvas.Children.Contains(horizontalLine))
                {
                    designCanvas.Children.Remove(horizontalLine);
                }
                if (designCanvas.Children.Contains(sketchline))
                {
                    designCanvas.Children.Remove(sketchline);                    
                }
                if (designCanvas.Children.Contains(sketch))
                {
                    designCanvas.Children.Remove(sketch);                   
                }
                if (designCanvas.Children.Contains(linesketch))
                    designCanvas.Children.Remove(linesketch);
            }
            // Undoes the selection highlight of each selected element, matched by runtime type.
            // Components go back to a black outline with no effect, and text boxes go back to
            // transparent border and background.
            if (ElementSelList.Count > 0)
            {
                for (int i = 0; i < ElementSelList.Count; i++)
                {

                    if (ElementSelList[i] is Single)
                        {
                            Single myList = ElementSelList[i] as Single;
                            myList.OuterRect.Stroke = Brushes.Black;
                            myList.OuterRect.Effect = null;
                        }
                    else if (ElementSelList[i] is Load)
                        {
                            Load myList = ElementSelList[i] as Load;
                            myList.OuterRect.Stroke = Brushes.Black;
                            myList.OuterRect.Effect = null;
                        }
                    else if (ElementSelList[i] is Power)
                        {
                            Power myList = ElementSelList[i] as Power;
                            myList.OuterRect.Stroke = Brushes.Black;
                            myList.OuterRect.Effect = null;
                        }
                    else if (ElementSelList[i] is Dual)
                        {
                            Dual myList = ElementSelList[i] as Dual;
                            myList.OuterRect.Stroke = Brushes.Black;
                            myList.OuterRect.Effect = null;
                        }
                    else if (ElementSelList[i] is Resistor)
                        {
                            Resistor myList = ElementSelList[i] as Resistor;
                            myList.OuterRect.Stroke = Brushes.Black;
                            myList.OuterRect.Effect = null;
                        }
                    else if (ElementSelList[i] is LDO)
                        {
                            LDO myList = ElementSelList[i] as LDO;
                            myList.OuterRect.Stroke = Brushes.Black;
                            myList.OuterRect.Effect = null;
                        }
                    else if (ElementSelList[i] is Capacitor)
                        {
                            Capacitor myList = ElementSelList[i] as Capacitor;
                            myList.OuterRect.Stroke = Brushes.Black;
                            myList.OuterRect.Effect = null;
                        }
                    else if (ElementSelList[i] is Text_box)
                        {
                            Text_box myList = ElementSelList[i] as Text_box;

                            myList.MyText.BorderBrush = Brushes.Transparent;
                            myList.MyText.Background = Brushes.Transparent;
                            myList.Background = Brushes.Transparent;
                            myList.MyText.Effect = null;
                        }
                    else if (ElementSelList[i] is Microsoft.Expression.Controls.LineArrow)
                        {
                            // For comment lines and rectangles only the blur is cleared; the
                            // stroke set during selection is left as it is.
                            Microsoft.Expression.Controls.LineArrow myList = ElementSelList[i] as Microsoft.Expression.Controls.LineArrow;
                            myList.Effect = null;
                        }
                    else if (ElementSelList[i] is Rectangle)
                        {
                            Rectangle myList = ElementSelList[i] as Rectangle;
                            myList.Effect = null;
                        }
                    

                }
                ElementSelList.Clear();
            }            
            // The string "Null" is the sentinel that WiringAfterClickOnWire checks, so resetting
            // FirstPartID lets the next Cross click start a new route.
            redundancy = false;
            currentWireID = "Null";
            FirstPartID = "Null";

            if (designCanvas != null)
            {
                // Handle thumbs are collected first and removed afterwards, because removing from
                // Children while the foreach is walking it would break the enumeration.
                List<Thumb> ThumbList = new List<Thumb>();
                foreach (FrameworkElement child in designCanvas.Children)
                {
                    if (child.Name.Contains("_Start"))
                        ThumbList.Add(child as Thumb);
                    else if (child.Name.Contains("_End"))
                        ThumbList.Add(child as Thumb);
                    else if (child.Name.Contains("_Mid"))
                        ThumbList.Add(child as Thumb);
                    else if (child.Name.Contains("_RectDrag"))
                        ThumbList.Add(child as Thumb);
                    else if (child.Name.Contains("_RectRsz"))
                        ThumbList.Add(child as Thumb);
                }
                for (int i = 0; i < ThumbList.Count; i++)
                    designCanvas.Children.Remove(ThumbList[i]);
    
            // The rubber-band rectangle and the capture rectangle are also removed here, which is
            // what ends a ScreenCapture, since that mouse-up path leaves Clipboard_Rect on the
            // canvas.
            if (designCanvas.Children.Contains(groupSelrect))
                         designCanvas.Children.Remove(groupSelrect);


            if (designCanvas.Children.Contains(Clipboard_Rect))
            { 
                designCanvas.Children.Remove(Clipboard_Rect);
            }
            }
        }
    }
}
