/*
 * Gives a line on the focused design canvas three square drag handles at its start, middle and
 * end, and lets the start handle reshape the line. A mouse-down on a line removes handles that
 * belong to other lines and all rectangle handles. It creates and wires this line's handles if
 * none exist, and in Delete mode it removes the handles and deletes the line through the tab's
 * undo/redo service. The line is treated as a box (Canvas left and top, Width, Height) plus a
 * StartCorner telling which corner holds the start point, with the end point at the opposite
 * corner. Dragging the start handle moves that corner, resizes the box, swaps StartCorner when the
 * point crosses the end, and then recentres the middle handle, which findLine and findlineThumb
 * locate again on each drag step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Expression.Media;
using Microsoft.Expression.Controls;
using System.Printing;
using System.Windows.Ink;
using System.Windows.Controls.Primitives;

namespace PellaRen
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {

        /// <summary>
        /// Handles a mouse-down raised with a LineArrow as source. It reads the shared Mode string
        /// and the shared _zindex counter, and it must run before any handle drag because it is
        /// what creates the handles and attaches their drag handlers.
        /// </summary>
        public void LineComment_MouseDown(object source, RoutedEventArgs args)
        {
            // All lookups and edits use the canvas of the focused design tab, so handles on other
            // tabs' canvases are left alone.
            var currentDesigncanvas = FindFocusDesignCanvas(designTabs);

            var line = source as LineArrow;
            // Start, mid and end begin as new unnamed thumbs; the scan below swaps each for the
            // line's own handle when one is on the canvas, and otherwise the new thumb is set up
            // further down.
            var startthumb = new Thumb();
            var midthumb = new Thumb();
            var endthumb = new Thumb();
            var zIndex = new int();
            var dragThumb = new Thumb();
            var resizeThumb = new Thumb();
            var thumbs = new List<Thumb>();
            // Handles are matched to their line by name: "_Start", "_End" or "_Mid" added to the
            // line's name. The whole handle name is compared, so a line whose name is contained in
            // another line's name does not pick up that other line's handles.
            foreach (FrameworkElement ln in currentDesigncanvas.Children)
            {
                if (ln.Name.Contains("_Start"))
                {
                    if (ln.Name == line.Name + "_Start")
                    {
                        startthumb = ln as Thumb;
                    }

                    else
                    {
                        // Handles of any other line are queued for removal, so only the clicked
                        // line keeps start, middle and end handles.
                        thumbs.Add(ln as Thumb);
                    }
                }
                else if (ln.Name.Contains("_End"))
                {
                    if (ln.Name == line.Name + "_End")
                    {
                        endthumb = ln as Thumb;
                    }

                    else
                    {
                        thumbs.Add(ln as Thumb);
                    }
                }
                else if (ln.Name.Contains("_Mid"))
                {
                    if (ln.Name == line.Name + "_Mid")
                    {
                        midthumb = ln as Thumb;
                    }

                    else
                    {
                        thumbs.Add(ln as Thumb);
                    }
                }
                else if (ln.Name.Contains("_RectDrag"))
                {
                    // Rectangle drag and resize handles are always queued for removal, so
                    // selecting a line hides any rectangle's handles.
                    dragThumb = ln as Thumb;
                    thumbs.Add(ln as Thumb);
                }
                else if (ln.Name.Contains("_RectRsz"))
                {
                    resizeThumb = ln as Thumb;
                    thumbs.Add(ln as Thumb);
                }
            }

            // Removal happens after the scan because a collection cannot be changed while a
            // foreach is walking it.
            for (int i = 0; i < thumbs.Count; i++)
            { currentDesigncanvas.Children.Remove(thumbs[i]); }

            // Setup runs only when the scan matched none of the three handles for this line. If
            // only some were found, nothing is created, and when all exist they stay where they
            // are with their handlers already attached.
            if (startthumb.Name == "" && endthumb.Name == "" && midthumb.Name == "")
            {
                // Handles are 10 units square; half of this is subtracted in every position below
                // so the handle's centre, not its top-left, sits on the point.
                double width = 10d;
                startthumb.Name = line.Name + "_Start";
                endthumb.Name = line.Name + "_End";
                midthumb.Name = line.Name + "_Mid";

                startthumb.Width = startthumb.Height = width;
                endthumb.Width = endthumb.Height = width;
                midthumb.Width = midthumb.Height = width;

                startthumb.Opacity = endthumb.Opacity = midthumb.Opacity = 1d;
                startthumb.Background = new SolidColorBrush(Colors.White);

                endthumb.Background = new SolidColorBrush(Colors.White);
                midthumb.Background = new SolidColorBrush(Colors.White);

                // The Contains checks keep the same thumb from being added to the canvas twice.
                if (!currentDesigncanvas.Children.Contains(startthumb))
                    currentDesigncanvas.Children.Add(startthumb);
                if (!currentDesigncanvas.Children.Contains(endthumb))
                    currentDesigncanvas.Children.Add(endthumb);
                if (!currentDesigncanvas.Children.Contains(midthumb))
                    currentDesigncanvas.Children.Add(midthumb);

                // All three handles share one z-index taken from the shared _zindex counter. The
                // post-increment hands out the current value and advances the counter; for
                // example, with _zindex at 7 the handles get 7 and the counter becomes 8.
                zIndex = _zindex++;
                Canvas.SetZIndex(startthumb, zIndex);
                Canvas.SetZIndex(midthumb, zIndex);
                Canvas.SetZIndex(endthumb, zIndex);

                double left;
                double top;

                // The end point sits at the corner opposite StartCorner, and the middle handle
                // sits at the box centre. Example for TopLeft with the box at left 100, top 50, 40
                // wide and 20 high: start handle at (95, 45), end at (135, 65), middle at (115,
                // 55).
                switch (line.StartCorner)
                {
                    // The start is at the bottom-left, so the reference top is the bottom edge,
                    // and the end handle is reached by going right and up.
                    case CornerType.BottomLeft:
                        left = Canvas.GetLeft(line);
                        top = Canvas.GetTop(line) + line.Height;
                        Canvas.SetLeft(startthumb, left - width / 2);
                        Canvas.SetTop(startthumb, top - width / 2);

                        Canvas.SetLeft(endthumb, left + line.Width - width / 2);
                        Canvas.SetTop(endthumb, top - line.Height - width / 2);

                        Canvas.SetLeft(midthumb, left + line.Width / 2 - width / 2);
                        Canvas.SetTop(midthumb, top - line.Height / 2 - width / 2);
                        break;

                    // The start is at the bottom-right, so the end and middle are reached by
                    // subtracting the box size.
                    case CornerType.BottomRight:
                        left = Canvas.GetLeft(line) + line.Width;
                        top = Canvas.GetTop(line) + line.Height;
                        Canvas.SetLeft(startthumb, left - width / 2);
                        Canvas.SetTop(startthumb, top - width / 2);

                        Canvas.SetLeft(endthumb, left - line.Width - width / 2);
                        Canvas.SetTop(endthumb, top - line.Height - width / 2);

                        Canvas.SetLeft(midthumb, left - line.Width / 2 - width / 2);
                        Canvas.SetTop(midthumb, top - line.Height / 2 - width / 2);
                        break;

                    case CornerType.TopLeft:
                        left = Canvas.GetLeft(line);
                        top = Canvas.GetTop(line);
                        Canvas.SetLeft(startthumb, left - width / 2);
                        Canvas.SetTop(startthumb, top - width / 2);

                        Canvas.SetLeft(endthumb, left + line.Width - width / 2);
                        Canvas.SetTop(endthumb, top + line.Height - width / 2);

                        Canvas.SetLeft(midthumb, left + line.Width / 2 - width / 2);
                        Canvas.SetTop(midthumb, top + line.Height / 2 - width / 2);
                        break;

                    // The start is at the top-right, so the end is reached by going left and down.
                    case CornerType.TopRight:
                        left = Canvas.GetLeft(line) + line.Width;
                        top = Canvas.GetTop(line);
                        Canvas.SetLeft(startthumb, left - width / 2);
                        Canvas.SetTop(startthumb, top - width / 2);

                        Canvas.SetLeft(endthumb, left - line.Width - width / 2);
                        Canvas.SetTop(endthumb, top + line.Height - width / 2);

                        Canvas.SetLeft(midthumb, left - line.Width / 2 - width / 2);
                        Canvas.SetTop(midthumb, top + line.Height / 2 - width / 2);
                        break;
                }
                // Handlers are attached only here, on newly created thumbs, so clicking the same
                // line again does not subscribe them a second time.
                startthumb.DragDelta += new DragDeltaEventHandler(StartThumb_DragDelta);
                startthumb.MouseEnter += StartThumb_MouseEnter;
                startthumb.MouseLeave += StartThumb_MouseLeave;
                startthumb.DragStarted += new DragStartedEventHandler(StartThumb_DragStarted);
                startthumb.DragCompleted += new DragCompletedEventHandler(StartThumb_DragCompleted);

                endthumb.DragDelta += new DragDeltaEventHandler(EndThumb_DragDelta);
                endthumb.MouseEnter += EndThumb_MouseEnter;
                endthumb.MouseLeave += EndThumb_MouseLeave;
                endthumb.DragStarted += new DragStartedEventHandler(EndThumb_DragStarted);
                endthumb.DragCompleted += new DragCompletedEventHandler(EndThumb_DragCompleted);

                midthumb.DragDelta += new DragDeltaEventHandler(MidThumb_DragDelta);
                midthumb.MouseEnter += MidThumb_MouseEnter;
                midthumb.MouseLeave += MidThumb_MouseLeave;
                midthumb.DragStarted += new DragStartedEventHandler(MidThumb_DragStarted);
                midthumb.DragCompleted += new DragCompletedEventHandler(MidThumb_DragCompleted);

            }


            // In Delete mode the handles just found or created are taken off the canvas again
            // before the line is deleted.
            if (Mode == "Delete")
            {

                if (startthumb != null && endthumb != null && midthumb != null)
                {
                    if (currentDesigncanvas.Children.Contains(startthumb)) currentDesigncanvas.Children.Remove(startthumb);
                    if (currentDesigncanvas.Children.Contains(endthumb)) currentDesigncanvas.Children.Remove(endthumb);
                    if (currentDesigncanvas.Children.Contains(midthumb)) currentDesigncanvas.Children.Remove(midthumb);
                }

                // The line is deleted on its own only when it is not part of the current
                // selection; when it is, this method leaves it in place.
                if (ElementSelList == null || ElementSelList.Count == 0 || !ElementSelList.Contains(line))
                {
                    List<System.Windows.UIElement> deleteElementList = new List<System.Windows.UIElement>();
                    deleteElementList.Add(line);
                    // Deletion runs as a CutAndDelete command through the selected tab's undo/redo
                    // service so it can be undone. The status refresh afterwards updates the undo
                    // and redo availability.
                    CutAndDelete deleteCommand = new CutAndDelete(currentDesigncanvas, deleteElementList, null, null, null, 0);
                    CloseableTabItem selectedTab = designTabs.SelectedItem as CloseableTabItem;
                    selectedTab.undoredoservice.Execute(deleteCommand);
                    updateCanUndoRedostatus();
                }
            }
        }


        /// <summary>
        /// Moves the line's start point by the drag offset. The box is repositioned and resized so
        /// that the end corner holds still. When the start crosses the end on an axis, that axis's
        /// size would go negative, so it is made positive again and StartCorner is switched to the
        /// corner the start now occupies.
        /// </summary>
        private void StartThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            // The handle is the event's original source; the line and its other handles are looked
            // up from it on the focused canvas.
            var startThumb = e.OriginalSource as Thumb;
            var currentDesigncanvas = FindFocusDesignCanvas(designTabs);
            var line = findLine(startThumb, currentDesigncanvas);
            var midThumb = findlineThumb("_Mid", line, currentDesigncanvas);
            var endThumb = findlineThumb("_End", line, currentDesigncanvas);

            // This is the digit count passed to Math.Round, so values are rounded to one decimal
            // place, not to whole units.
            const int pixel = 1;

            double v = Math.Round(e.VerticalChange, pixel);
            double h = Math.Round(e.HorizontalChange, pixel);

            // Steps smaller than the stroke thickness on both axes are ignored, so the line
            // changes only when the drag reaches that far on one axis. Example: with thickness 2,
            // a change of (1.4, -0.6) does nothing, while (0, 2.0) is applied.
            if (Math.Abs(v) >= line.StrokeThickness || Math.Abs(h) >= line.StrokeThickness)
            {
                if (line != null)
                {
                    switch (line.StartCorner)
                    {
                        // With the start at the top-left, the box's top-left moves with the drag
                        // while the width and height shrink by the same amounts, leaving the
                        // bottom-right end in place. Example: top 50, height 20 and v 5 give top
                        // 55 and height 15.
                        case CornerType.TopLeft:
                            double tr_left = Math.Round(Canvas.GetLeft(line), pixel);
                            double tr_top = Math.Round(Canvas.GetTop(line), pixel);
                            Canvas.SetTop(startThumb, tr_top + v - startThumb.Height / 2);
                            Canvas.SetLeft(startThumb, tr_left + h - startThumb.Width / 2);

                            Canvas.SetTop(line, tr_top + v);
                            Canvas.SetLeft(line, tr_left + h);

                            // When the drag lands exactly on the end, the size is set to the
                            // stroke thickness instead of zero, so the box keeps an extent; each
                            // axis below does the same.
                            if (line.Height - v > 0)
                                line.Height = Math.Round(line.Height - v, pixel);
                            else if (line.Height - v < 0)
                            {
                                // The start was dragged below the end, so the overshoot becomes
                                // the new height and the start becomes a bottom corner. Example:
                                // top 50, height 20 and v 30 give height 10; the start handle's
                                // top is 75, so the box top is 75 - 10 + 5 = 70, which keeps the
                                // end at 70.
                                line.Height = Math.Round(Math.Abs(line.Height - v), pixel);
                                line.StartCorner = CornerType.BottomLeft;
                                Canvas.SetTop(line, Canvas.GetTop(startThumb) - line.Height + startThumb.Height / 2);
                                Canvas.SetLeft(line, Canvas.GetLeft(startThumb) + startThumb.Width / 2);
                            }
                            else if (line.Height - v == 0)
                                line.Height = line.StrokeThickness;

                            if (line.Width - (h) > 0)
                                line.Width = Math.Round(line.Width - h, pixel);
                            else if (line.Width - (h) < 0)
                            {
                                line.Width = Math.Round(Math.Abs(line.Width - (h)), pixel);
                                // This flip keeps whichever vertical side the height check just
                                // chose and swaps only left for right.
                                line.StartCorner = line.StartCorner == CornerType.BottomLeft ? CornerType.BottomRight : CornerType.TopRight;
                                Canvas.SetLeft(line, Canvas.GetLeft(startThumb) - line.Width + startThumb.Width / 2);
                                // For a bottom start corner the box top sits one height above the
                                // start point; for a top start corner it sits at the start point.
                                Canvas.SetTop(line, Canvas.GetTop(startThumb) + startThumb.Height / 2 - (line.StartCorner == CornerType.BottomRight ? line.Height : 0));
                            }
                            else if (line.Width - h == 0)
                                line.Width = line.StrokeThickness;
                            break;

                        // With the start at the top-right, the top moves with the drag and the
                        // height shrinks by v. The left edge stays put and the width grows by h,
                        // because the right edge is the one moving.
                        case CornerType.TopRight:
                            double tl_left = Math.Round(Canvas.GetLeft(line), pixel);
                            double tl_top = Math.Round(Canvas.GetTop(line), pixel);
                            Canvas.SetTop(startThumb, tl_top + v - startThumb.Height / 2);
                            Canvas.SetLeft(startThumb, tl_left + line.Width + h - startThumb.Width / 2);
                            Canvas.SetTop(line, tl_top + v);

                            if (line.Height - v > 0)
                            {
                                line.Height = Math.Round(line.Height - v, pixel);
                            }
                            else if (line.Height - v < 0)
                            {
                                line.Height = Math.Round(Math.Abs(line.Height - v), pixel);
                                line.StartCorner = CornerType.BottomRight;

                                // After a vertical flip, the left edge is taken from the end
                                // handle's centre, which this drag does not move.
                                Canvas.SetLeft(line, Canvas.GetLeft(endThumb) + endThumb.Width / 2);
                                Canvas.SetTop(line, Canvas.GetTop(startThumb) - line.Height + startThumb.Height / 2);
                            }
                            else if (line.Height - v == 0)
                                line.Height = line.StrokeThickness;

                            if (line.Width + (h) > 0)
                            {
                                line.Width = Math.Round(line.Width + h, pixel);
                            }
                            else if (line.Width + (h) < 0)
                            {
                                // The start was dragged left past the end, so it becomes a left
                                // corner and the box's left edge moves to the start handle's
                                // centre.
                                line.Width = Math.Round(Math.Abs(line.Width + (h)), pixel);
                                line.StartCorner = line.StartCorner == CornerType.BottomRight ? CornerType.BottomLeft : CornerType.TopLeft;

                                Canvas.SetLeft(line, Canvas.GetLeft(startThumb) + startThumb.Width / 2);

                                Canvas.SetTop(line, Canvas.GetTop(startThumb) + startThumb.Width / 2 - (line.StartCorner == CornerType.BottomLeft ? line.Height : 0));
                            }
                            else if (line.Width + h == 0)
                            {
                                line.Width = line.StrokeThickness;

                            }
                            break;

                        // With the start at the bottom-left, only the left edge follows h. The
                        // height grows with v because the bottom edge moves, and the width shrinks
                        // by h.
                        case CornerType.BottomLeft:
                            double br_left = Math.Round(Canvas.GetLeft(line), pixel);
                            double br_top = Math.Round(Canvas.GetTop(line), pixel);
                            Canvas.SetTop(startThumb, br_top + line.Height + v - startThumb.Height / 2);
                            Canvas.SetLeft(startThumb, br_left + h - startThumb.Width / 2);

                            Canvas.SetLeft(line, br_left + h);

                            if (line.Height + v > 0)
                                line.Height = Math.Round(line.Height + v, pixel);
                            else if (line.Height + v < 0)
                            {
                                line.Height = Math.Round(Math.Abs(line.Height + v), pixel);

                                // The start was dragged above the end, so it becomes the top-left
                                // and the box's top-left goes to the start handle's centre.
                                line.StartCorner = CornerType.TopLeft;
                                Canvas.SetLeft(line, Canvas.GetLeft(startThumb) + startThumb.Width / 2);
                                Canvas.SetTop(line, Canvas.GetTop(startThumb) + startThumb.Height / 2);
                            }
                            else if (line.Height + v == 0)
                                line.Height = line.StrokeThickness;

                            if (line.Width - (h) > 0)
                                line.Width = Math.Round(line.Width - h, pixel);
                            else if (line.Width - (h) < 0)
                            {
                                line.Width = Math.Round(Math.Abs(line.Width - (h)), pixel);

                                line.StartCorner = line.StartCorner == CornerType.TopLeft ? CornerType.TopRight : CornerType.BottomRight;
                                Canvas.SetLeft(line, Canvas.GetLeft(startThumb) - line.Width + startThumb.Width / 2);
                                Canvas.SetTop(line, Canvas.GetTop(startThumb) + startThumb.Height / 2 - (line.StartCorner == CornerType.BottomRight ? line.Height : 0));
                            }
                            else if (line.Width - h == 0)
                                line.Width = line.StrokeThickness;

                            break;

                        // With the start at the bottom-right, the box's left and top stay fixed,
                        // so only its size follows the drag, growing with both v and h.
                        case CornerType.BottomRight:
                            double bl_left = Math.Round(Canvas.GetLeft(line), pixel);
                            double bl_top = Math.Round(Canvas.GetTop(line), pixel);
                            Canvas.SetTop(startThumb, bl_top + line.Height + v - startThumb.Height / 2);
                            Canvas.SetLeft(startThumb, bl_left + line.Width + h - startThumb.Width / 2);

                            if (line.Height + v > 0)
                                line.Height = Math.Round(line.Height + v, pixel);
                            else if (line.Height + v < 0)
                            {
                                line.Height = Math.Round(Math.Abs(line.Height + v), pixel);

                                line.StartCorner = CornerType.TopRight;
                                // After a vertical flip the end lies on the left, so its handle's
                                // centre gives the box's left edge.
                                Canvas.SetLeft(line, Canvas.GetLeft(endThumb) + endThumb.Width / 2);
                                Canvas.SetTop(line, Canvas.GetTop(startThumb) + startThumb.Height / 2);
                            }
                            else if (line.Height + v == 0)
                                line.Height = line.StrokeThickness;

                            if (line.Width + h > 0)
                                line.Width = Math.Round(line.Width + h, pixel);
                            else if (line.Width + h < 0)
                            {
                                line.Width = Math.Round(Math.Abs(line.Width + h), pixel);

                                line.StartCorner = line.StartCorner == CornerType.TopRight ? CornerType.TopLeft : CornerType.BottomLeft;

                                Canvas.SetLeft(line, Canvas.GetLeft(startThumb) + startThumb.Width / 2);
                                Canvas.SetTop(line, Canvas.GetTop(startThumb) + startThumb.Height / 2 - (line.StartCorner == CornerType.BottomLeft ? line.Height : 0));

                            }
                            else if (line.Width + e.HorizontalChange == 0)
                                line.Width = line.StrokeThickness;

                            break;

                    }
                    // Whichever case ran, the middle handle is recentred on the new box; the end
                    // handle is never moved by this method.
                    Canvas.SetTop(midThumb, Canvas.GetTop(line) + line.Height / 2 - midThumb.Height / 2);
                    Canvas.SetLeft(midThumb, Canvas.GetLeft(line) + line.Width / 2 - midThumb.Width / 2);
                }
            }

        }

        /// <summary>
        /// Shows a hand over the handle only while the cursor is the plain arrow, so a cursor set
        /// for another mode is not replaced.
        /// </summary>
        void StartThumb_MouseEnter(object sender, MouseEventArgs e)
        {
            if (this.Cursor == Cursors.Arrow)
                this.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Puts the arrow back only if the hand is still showing, which undoes just what the enter
        /// handler did.
        /// </summary>
        void StartThumb_MouseLeave(object sender, MouseEventArgs e)
        {
            if (this.Cursor == Cursors.Hand)
                this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Empty; it is attached to each new start handle, and a drag needs no setup step here.
        /// </summary>
        public void StartThumb_DragStarted(object sender, DragStartedEventArgs e)
        {

        }

        /// <summary>
        /// Also empty, so start-handle moves are not recorded as undoable commands when the drag
        /// ends.
        /// </summary>
        public void StartThumb_DragCompleted(object sender, DragCompletedEventArgs e)
        {

        }

    }

}
