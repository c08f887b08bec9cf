/*
 * Handles moving and resizing parts and symbols on the system canvas, keeps the wires attached to
 * them in right-angled runs, records each finished move or resize as an undoable edit, and zooms
 * the canvas. DragPart runs on every drag step: it selects the dragged element if needed, works
 * out an offset rounded to 5 units, shifts the whole selection and then shifts or re-routes the
 * wires. MoveEnd, ResizeEnd and SymbolResizeEnd compare each wire's committed points list with its
 * live Polyline points and pass old and new copies to Move or Resize edits through undoRedoStack.
 * MainWindow.mode is shared state: DragPart switches Select to Move, and the end handlers set it
 * back to Select. UpdateWireTerminalLocation and UpdateWirePoints pin wire ends to terminal
 * positions, and the UpdateWires overloads maintain the StartWires and EndWires neighbour lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace PellaRen
{
    /// <summary>
    /// Tab for editing a single system layout
    /// </summary>
    public partial class SystemTab : TabItem
    {
        // -------------------- Edit Stuff ------------------------ //

        /// <summary>
        /// Move any selected objects
        /// </summary>
        public void DragPart(object sender, RoutedEventArgs e)
        {
            // Gives this tab keyboard focus at the start of every drag step.
            this.Focus();

            ClearMouseLeftDown();

            // A drag only moves things when starting from Select or continuing a Move; in any
            // other mode, such as ResizePart, the handler does nothing after clearing the
            // left-button state.
            if (MainWindow.mode == Mode.Select || MainWindow.mode == Mode.Move)
            {
                MainWindow.mode = Mode.Move;

                BaseUIElement source = e.Source as BaseUIElement;
                double moveX = 0;  // How far to move, default 0
                double moveY = 0;  // How far to move, default 0

                if (source.Type == GeneralType.BasePart)
                {
                    BasePart part = e.Source as BasePart;
                    // Dragging a part that is not yet selected replaces the whole selection with
                    // that part alone; dragging one that is already selected keeps the group, so
                    // every selected element moves together.
                    if (!selectedParts.Contains(part) || selectedParts.Count == 0)     // If the part is not selected or is the first part, select it
                    {
                        ClearSelectedParts();
                        selectedParts.Add(part);

                        MainWindow.debugWrite("Selected Parts:\r\n");
                        MainWindow.debugWrite("\t" + part.SubType + " " + part.ID + "\r\n");

                        // Hightlight the part
                        part.MainThumb.Background = Brushes.Aqua;
                        part.MainThumb.Opacity = .3;
                        part.Rectangle.StrokeThickness = 3;
                        part.Rectangle.Stroke = Brushes.Aqua;
                    }
                    // The offset is measured relative to the part, so once the part has been
                    // shifted by this step, the next event only sees the remaining distance; each
                    // call applies an increment, not the total.
                    Point mousePosition = Mouse.GetPosition(part);
                    // Rounds the offset to a multiple of 5: a delta of 12.4 gives 12.4/5 = 2.48,
                    // rounded to 2, so 10; a delta of 13 gives 2.6, rounded to 3, so 15.
                    // Math.Round rounds halves to even, so 12.5 gives 2.5, rounded to 2, so 10.
                    moveX = Math.Round((mousePosition.X - part.mouseLocation.X) / 5) * 5;
                    moveY = Math.Round((mousePosition.Y - part.mouseLocation.Y) / 5) * 5;

                    // Snap to snap points
                    Point newMove = GetSnapPoints(part, new Point(), new Point(moveX, moveY), 20);
                    // The offset returned by GetSnapPoints replaces the 5-rounded values for both
                    // axes, so the snap result wins over the grid rounding for the whole
                    // selection.
                    moveX = newMove.X;
                    moveY = newMove.Y;
                }
                else if (source.Type == GeneralType.Symbol)
                {
                    Symbol symbol = e.Source as Symbol;
                    if (!selectedSymbols.Contains(symbol) || selectedSymbols.Count == 0)     // If the part is not selected or is the first part, select it
                    {
                        ClearSelectedParts();
                        selectedSymbols.Add(symbol);

                        MainWindow.debugWrite("Selected Symbols:\r\n");
                        MainWindow.debugWrite("\t" + symbol.SubType + " " + symbol.ID + "\r\n");

                        // Hightlight the part
                        symbol.Opacity = .3;
                        // For lines and rectangles the previous stroke brush is kept in
                        // symbol.color before painting it aqua; labels change only their
                        // background, so nothing is saved for them.
                        if (symbol.SubType == SubType.Line)
                        {
                            symbol.color = symbol.Line.Stroke;
                            symbol.Line.Stroke = Brushes.Aqua;
                        }
                        else if (symbol.SubType == SubType.Label)
                            symbol.Label.Background = Brushes.Aqua;
                        else if (symbol.SubType == SubType.Rectangle)
                        {
                            symbol.color = symbol.Rectangle.Stroke;
                            symbol.Rectangle.Stroke = Brushes.Aqua;
                        }
                    }
                    // Symbols measure from startingPoint instead of mouseLocation and are rounded
                    // to 5 units with no snapping step.
                    moveX = Math.Round((Mouse.GetPosition(symbol).X - symbol.startingPoint.X) / 5) * 5;
                    moveY = Math.Round((Mouse.GetPosition(symbol).Y - symbol.startingPoint.Y) / 5) * 5;
                }
                
                // Move the parts
                foreach (BasePart part in selectedParts)
                {
                    // Every selected part and symbol gets the same offset, even though it was
                    // measured only on the element under the mouse, so the group keeps its
                    // relative layout.
                    Canvas.SetLeft(part, Canvas.GetLeft(part) + moveX);
                    Canvas.SetTop(part, Canvas.GetTop(part) + moveY);
                }
                // Move the symbols
                foreach (Symbol symbol in selectedSymbols)
                {
                    Canvas.SetLeft(symbol, Canvas.GetLeft(symbol) + moveX);
                    Canvas.SetTop(symbol, Canvas.GetTop(symbol) + moveY);
                }

                // Find the nets that need to move
                List<int> nets = GetEnclosedNetsToMove(selectedParts);

                // Wires are shifted or re-routed here. The loop casts every canvas child to
                // BaseUIElement, so the canvas is expected to hold only such elements. Nets
                // returned by GetEnclosedNetsToMove are translated as a whole.
                foreach (BaseUIElement element in systemCanvas.Children)
                {
                    if (element.Type == GeneralType.Wire)
                    {
                        Wire wire = element as Wire;

                        // Check if the wire is one the nets to move, else check if it needs to be lengthened at both ends
                        int needToMove = 0; // 0 = don't move, 1 = need to lengthen start point, 2 = need to end end point, 3 = move the wire
                        // Codes combine as follows: a start on a selected part gives 1, an end on
                        // a selected part gives 2, and both ends give 1 and then 3. A wire in one
                        // of the listed nets is set to 3 whatever its ends say.
                        if (wire.StartTerminal != null)
                            if (selectedParts.Contains(FindPartByID(wire.StartTerminal.basePartID)))
                                needToMove = 1;
                        if (wire.EndTerminal != null)
                            if (selectedParts.Contains(FindPartByID(wire.EndTerminal.basePartID)))
                                if (needToMove == 1)
                                    needToMove = 3;
                                else
                                    needToMove = 2;
                        if (nets.Contains(wire.Net))
                            needToMove = 3;

                        // Both ends move with the selection, so every point gets the same offset
                        // and the wire's shape is unchanged.
                        if (needToMove == 3)
                        {
                            PointCollection newPoints = new PointCollection();
                            foreach (Point p in wire.Polyline.Points)
                            {
                                newPoints.Add(new Point(p.X + moveX, p.Y + moveY));
                            }

                            wire.Polyline.Points = newPoints;

                            // Each end marker's margin is set 5 units up and left of its wire end,
                            // so the markers follow the translated points.
                            wire.EllipseStart.Margin = new Thickness(wire.Polyline.Points[0].X - 5, wire.Polyline.Points[0].Y - 5, 0, 0);
                            wire.EllipseEnd.Margin = new Thickness(wire.Polyline.Points[wire.Polyline.Points.Count - 1].X - 5, wire.Polyline.Points[wire.Polyline.Points.Count - 1].Y - 5, 0, 0);
                        }
                        else if (needToMove == 1)   // Start Point
                        {
                            // With three or more points, point 2 stays fixed and points 0 and 1
                            // are rebuilt as an L. For example, take P0=(50,100), P1=(80,100),
                            // P2=(80,150) and an offset of (10,5). Then xMove=10+(50-80)=-20 and
                            // yMove=5+(100-150)=-45. P1 becomes (80,105) and P0 becomes (60,105),
                            // which is the old start moved by (10,5), with the vertical segment
                            // kept.
                            if (wire.Polyline.Points.Count > 2)
                            {
                                double xMove = moveX + (wire.Polyline.Points[0].X - wire.Polyline.Points[2].X);
                                double yMove = moveY + (wire.Polyline.Points[0].Y - wire.Polyline.Points[2].Y);

                                if (wire.Polyline.Points[1].X == wire.Polyline.Points[2].X)
                                {
                                    wire.Polyline.Points[1] = new Point(wire.Polyline.Points[2].X, wire.Polyline.Points[2].Y + yMove);
                                    wire.Polyline.Points[0] = new Point(wire.Polyline.Points[1].X + xMove, wire.Polyline.Points[1].Y);
                                }
                                else
                                {
                                    wire.Polyline.Points[1] = new Point(wire.Polyline.Points[2].X + xMove, wire.Polyline.Points[2].Y);
                                    wire.Polyline.Points[0] = new Point(wire.Polyline.Points[1].X, wire.Polyline.Points[1].Y + yMove);
                                }
                            }
                            else if (wire.Polyline.Points.Count == 2)
                            {
                                // A straight two-point wire gains a corner. For example, take
                                // (50,100),(50,200) and an offset of (10,5). The start becomes
                                // (50,105), and (60,105) is inserted in front, giving
                                // (60,105),(50,105),(50,200). With a zero moveX the inserted point
                                // repeats its neighbour.
                                if (wire.Polyline.Points[0].X == wire.Polyline.Points[1].X)
                                {
                                    wire.Polyline.Points[0] = new Point(wire.Polyline.Points[0].X, wire.Polyline.Points[0].Y + moveY);
                                    wire.Polyline.Points.Insert(0,new Point(wire.Polyline.Points[0].X + moveX, wire.Polyline.Points[0].Y));
                                }
                                else
                                {
                                    wire.Polyline.Points[0] = new Point(wire.Polyline.Points[0].X + moveX, wire.Polyline.Points[0].Y);
                                    wire.Polyline.Points.Insert(0, new Point(wire.Polyline.Points[0].X, wire.Polyline.Points[0].Y + moveY));
                                }

                            }
                            wire.EllipseStart.Margin = new Thickness(wire.Polyline.Points[0].X - 5, wire.Polyline.Points[0].Y - 5, 0, 0);
                        }
                        else if (needToMove == 2)   // End Point
                        {
                            // Mirrors the start-point case using the last three points: the
                            // third-from-last point stays fixed and the last two are rebuilt as an
                            // L ending at the end offset by (moveX, moveY).
                            if (wire.Polyline.Points.Count > 2)
                            {
                                double xMove = moveX + (wire.Polyline.Points[wire.Polyline.Points.Count - 1].X - wire.Polyline.Points[wire.Polyline.Points.Count - 3].X);
                                double yMove = moveY + (wire.Polyline.Points[wire.Polyline.Points.Count - 1].Y - wire.Polyline.Points[wire.Polyline.Points.Count - 3].Y);

                                if (wire.Polyline.Points[wire.Polyline.Points.Count - 2].X == wire.Polyline.Points[wire.Polyline.Points.Count - 3].X)
                                {
                                    wire.Polyline.Points[wire.Polyline.Points.Count - 2] = new Point(wire.Polyline.Points[wire.Polyline.Points.Count - 3].X, wire.Polyline.Points[wire.Polyline.Points.Count - 3].Y + yMove);
                                    wire.Polyline.Points[wire.Polyline.Points.Count - 1] = new Point(wire.Polyline.Points[wire.Polyline.Points.Count - 2].X + xMove, wire.Polyline.Points[wire.Polyline.Points.Count - 2].Y);
                                }
                                else
                                {
                                    wire.Polyline.Points[wire.Polyline.Points.Count - 2] = new Point(wire.Polyline.Points[wire.Polyline.Points.Count - 3].X + xMove, wire.Polyline.Points[wire.Polyline.Points.Count - 3].Y);
                                    wire.Polyline.Points[wire.Polyline.Points.Count - 1] = new Point(wire.Polyline.Points[wire.Polyline.Points.Count - 2].X, wire.Polyline.Points[wire.Polyline.Points.Count - 2].Y + yMove);
                                }
                            }
                            else if (wire.Polyline.Points.Count == 2)
                            {
                                // Mirrors the two-point start case at the end: the end is shifted
                                // along one axis and a new end point is appended, shifted along
                                // the other.
                                if (wire.Polyline.Points[wire.Polyline.Points.Count - 1].X == wire.Polyline.Points[wire.Polyline.Points.Count - 2].X)
                                {
                                    wire.Polyline.Points[wire.Polyline.Points.Count - 1] = new Point(wire.Polyline.Points[wire.Polyline.Points.Count - 1].X, wire.Polyline.Points[wire.Polyline.Points.Count - 1].Y + moveY);
                                    wire.Polyline.Points.Add(new Point(wire.Polyline.Points[wire.Polyline.Points.Count - 1].X + moveX, wire.Polyline.Points[wire.Polyline.Points.Count - 1].Y));
                                }
                                else
                                {
                                    wire.Polyline.Points[wire.Polyline.Points.Count - 1] = new Point(wire.Polyline.Points[wire.Polyline.Points.Count - 1].X + moveX, wire.Polyline.Points[wire.Polyline.Points.Count - 1].Y);
                                    wire.Polyline.Points.Add(new Point(wire.Polyline.Points[wire.Polyline.Points.Count - 1].X, wire.Polyline.Points[wire.Polyline.Points.Count - 1].Y + moveY));
                                }

                            }
                            // Only the marker of the end that moved is repositioned; the start
                            // marker stays where it was.
                            wire.EllipseEnd.Margin = new Thickness(wire.Polyline.Points[wire.Polyline.Points.Count - 1].X - 5, wire.Polyline.Points[wire.Polyline.Points.Count - 1].Y - 5, 0, 0);
                        }

                        // Re-routing can leave repeated points, for example when moveX or moveY is
                        // 0. Every wire, including ones that were not moved, has those points
                        // pruned here.
                        WireCleanDuplicatePoints(wire);
                    }
                }
            }
        }

        /// <summary>
        /// Works on the displayed Polyline.Points and on the committed points list separately, so
        /// the two can differ in length. Within each list, the later point of an equal adjacent
        /// pair is removed.
        /// </summary>
        public void WireCleanDuplicatePoints(Wire w)
        {
            for (int i = 1; i < w.Polyline.Points.Count; i++)
            {
                if (w.Polyline.Points[i] == w.Polyline.Points[i - 1])
                {
                    w.Polyline.Points.RemoveAt(i);
                }
            }
            for (int i = 1; i < w.points.Count; i++)
            {
                if (w.points[i] == w.points[i - 1])
                {
                    w.points.RemoveAt(i);
                }
            }
        }
        /// <summary>
        /// Move End of the drag of parts and symbols after the mouse is up
        /// </summary>
        public void MoveEnd(object sender, RoutedEventArgs e)
        {
            // The total move is the first selected part's current canvas position minus its stored
            // left and top values. Symbols are used only when no part is selected. With nothing
            // selected, the offset stays (0,0).
            Point movePart = new Point(0, 0);
            if (selectedParts.Count != 0)
            {
                movePart = new Point(Canvas.GetLeft(selectedParts[0]) - selectedParts[0].left, Canvas.GetTop(selectedParts[0]) - selectedParts[0].top);
            }
            else if (selectedSymbols.Count != 0)
            {
                movePart = new Point(Canvas.GetLeft(selectedSymbols[0]) - selectedSymbols[0].left, Canvas.GetTop(selectedSymbols[0]) - selectedSymbols[0].top);
            }

            if (MainWindow.mode == Mode.Move)
            {
                // A net offset of zero, such as a click without dragging or a drag back to the
                // start, records no edit.
                if (movePart.X != 0 || movePart.Y != 0)
                {
                    List<Wire> wires = new List<Wire>();
                    List<PointCollection> olds = new List<PointCollection>();
                    List<PointCollection> news = new List<PointCollection>();

                    // Snapshots only the wires whose live polyline now differs from their
                    // committed points, after first pruning repeated points in both lists.
                    foreach (BaseUIElement twire in systemCanvas.Children)
                    {
                        if (twire.Type == GeneralType.Wire)
                        {
                            Wire wire = twire as Wire;
                            WireCleanDuplicatePoints(wire);
                            if (!wire.points.SequenceEqual(wire.Polyline.Points))
                            {
                                wires.Add(wire);

                                // The old and new shapes are copied point by point into fresh
                                // collections, so later changes to the wire's live lists do not
                                // alter what the edit stored.
                                PointCollection old = new PointCollection();
                                foreach (Point p in wire.points)
                                {
                                    old.Add(p);
                                }
                                olds.Add(old);

                                PointCollection New = new PointCollection();
                                foreach (Point p in wire.Polyline.Points)
                                {
                                    New.Add(p);
                                }
                                news.Add(New);
                            }
                        }
                    }

                    // The Move edit receives the selection lists, the total offset and the wire
                    // snapshots at matching indices, and goes through undoRedoStack.Execute; the
                    // undo and redo buttons are then refreshed.
                    Move edit = new Move(this, selectedParts, selectedSymbols, movePart.X, movePart.Y, wires, olds, news);
                    undoRedoStack.Execute(edit);
                    UpdateUndoRedoButtons();
                }
            }
            // Only a Move returns to Select; any other mode set elsewhere is left as it is.
            if (MainWindow.mode == Mode.Move)
                MainWindow.mode = Mode.Select;
        }

        /// <summary>
        /// Resize the part
        /// </summary>
        public void ResizePart(object sender, RoutedEventArgs e)
        {
            // Runs while a part is being resized and moves every wire end tied to that part to the
            // terminal's canvas position: TerminalLocation relative to the part, plus the part's
            // Left and Top. No edit is recorded here; ResizeEnd does that.
            ClearMouseLeftDown();

            BasePart basepart = e.Source as BasePart;

            foreach (BaseUIElement twire in systemCanvas.Children)
            {
                if (twire.Type == GeneralType.Wire)
                {
                    Wire wire = twire as Wire;

                    if (wire.StartTerminal != null)
                        if (wire.StartTerminal.basePartID == basepart.ID)
                        {
                            // The start point moves to the terminal first, because the corner
                            // rules below test against the updated point 0.
                            wire.Polyline.Points[0] = new Point(basepart.TerminalLocation(wire.StartTerminal).X + Canvas.GetLeft(basepart), basepart.TerminalLocation(wire.StartTerminal).Y + Canvas.GetTop(basepart));

                            // With three or more points, the corner at index 1 is realigned so
                            // that both segments stay horizontal or vertical. If segment 1–2 is
                            // vertical, point 1 takes point 2's X and the terminal's Y.
                            if (wire.Polyline.Points.Count > 2)
                            {
                                if (wire.Polyline.Points[1].X == wire.Polyline.Points[2].X)
                                    wire.Polyline.Points[1] = new Point(wire.Polyline.Points[2].X, basepart.TerminalLocation(wire.StartTerminal).Y + Canvas.GetTop(basepart));
                                else
                                    wire.Polyline.Points[1] = new Point(basepart.TerminalLocation(wire.StartTerminal).X + Canvas.GetLeft(basepart), wire.Polyline.Points[2].Y);
                            }
                            else if (wire.Polyline.Points.Count == 2)
                            {

                                // A two-point wire gets a corner inserted at index 1. For example,
                                // take (50,100),(50,200) with the terminal now at (60,120). Point
                                // 0 becomes (60,120), its X no longer matches 50, and (60,200) is
                                // inserted, giving (60,120),(60,200),(50,200).
                                if (wire.Polyline.Points[0].X == wire.Polyline.Points[1].X)
                                    wire.Polyline.Points.Insert(1, new Point(wire.Polyline.Points[1].X, basepart.TerminalLocation(wire.StartTerminal).Y + Canvas.GetTop(basepart)));
                                else
                                    wire.Polyline.Points.Insert(1, new Point(basepart.TerminalLocation(wire.StartTerminal).X + Canvas.GetLeft(basepart), wire.Polyline.Points[1].Y));

                            }
                        }
                    if (wire.EndTerminal != null)
                        if (wire.EndTerminal.basePartID == basepart.ID)
                        {
                            // The end is handled the same way with the last three points. On a
                            // two-point wire the corner is inserted at index 1, which lies between
                            // the two ends.
                            wire.Polyline.Points[wire.Polyline.Points.Count - 1] = new Point(basepart.TerminalLocation(wire.EndTerminal).X + Canvas.GetLeft(basepart), basepart.TerminalLocation(wire.EndTerminal).Y + Canvas.GetTop(basepart));

                            if (wire.Polyline.Points.Count > 2)
                            {
                                if (wire.Polyline.Points[wire.Polyline.Points.Count - 2].X == (wire.Polyline.Points[wire.Polyline.Points.Count - 3].X))
                                    wire.Polyline.Points[wire.Polyline.Points.Count - 2] = new Point(wire.Polyline.Points[wire.Polyline.Points.Count - 3].X, basepart.TerminalLocation(wire.EndTerminal).Y + Canvas.GetTop(basepart));
                                else
                                    wire.Polyline.Points[wire.Polyline.Points.Count - 2] = new Point(basepart.TerminalLocation(wire.EndTerminal).X + Canvas.GetLeft(basepart), wire.Polyline.Points[wire.Polyline.Points.Count - 3].Y);
                            }
                            else if (wire.Polyline.Points.Count == 2)
                            {

                                if (wire.Polyline.Points[wire.Polyline.Points.Count - 1].X == wire.Polyline.Points[wire.Polyline.Points.Count - 2].X)
                                    wire.Polyline.Points.Insert(1, new Point(wire.Polyline.Points[wire.Polyline.Points.Count - 2].X, basepart.TerminalLocation(wire.EndTerminal).Y + Canvas.GetTop(basepart)));
                                else
                                    wire.Polyline.Points.Insert(1, new Point(basepart.TerminalLocation(wire.EndTerminal).X + Canvas.GetLeft(basepart), wire.Polyline.Points[wire.Polyline.Points.Count - 2].Y));

                            }
                        }
                }
            }
        }

        /// <summary>
        /// Resizing the parts after the mouse is up
        /// </summary>
        public void ResizeEnd(object sender, RoutedEventArgs e)
        {
            this.Focus();
            // The edit is recorded only in ResizePart mode, and only when widthThumb or
            // heightThumb differs from the part's Width or Height.
            BasePart part = e.Source as BasePart;

            if (MainWindow.mode == Mode.ResizePart)
                if (part.widthThumb != part.Width || part.heightThumb != part.Height)
                {
                    // Wire snapshots are built as in MoveEnd, but without pruning repeated points
                    // first.
                    List<Wire> wires = new List<Wire>();
                    List<PointCollection> olds = new List<PointCollection>();
                    List<PointCollection> news = new List<PointCollection>();

                    foreach (BaseUIElement twire in systemCanvas.Children)
                    {
                        if (twire.Type == GeneralType.Wire)
                        {
                            Wire wire = twire as Wire;
                            if (wire.points != wire.Polyline.Points)
                            {
                                wires.Add(wire);

                                PointCollection old = new PointCollection();
                                foreach (Point p in wire.points)
                                {
                                    old.Add(p);
                                }
                                olds.Add(old);

                                PointCollection New = new PointCollection();
                                foreach (Point p in wire.Polyline.Points)
                                {
                                    New.Add(p);
                                }
                                news.Add(New);
                            }
                        }
                    }

                    // The Resize edit receives the part and the wire snapshots at matching
                    // indices.
                    Resize edit = new Resize(part, wires, olds, news);
                    undoRedoStack.Execute(edit);
                    UpdateUndoRedoButtons();
                }
            // The mode returns to Select whether or not an edit was recorded.
            MainWindow.mode = Mode.Select;

        }

        /// <summary>
        /// Resizing symbols after the mouse is up
        /// </summary>
        public void SymbolResizeEnd(object sender, RoutedEventArgs e)
        {
            this.Focus();
            Symbol sym = e.Source as Symbol;

            if (MainWindow.mode == Mode.ResizePart)
                if (sym.SubType == SubType.Line)
                {
                    // Normalises a line so that its smaller X becomes 0 and the symbol's Left
                    // absorbs the difference. For example, X1=30, X2=10 and Left=100 become
                    // Left=110, X1=20, X2=0, and the line still spans 110 to 130 on the canvas.
                    if (sym.Line.X1 < sym.Line.X2)
                    {
                        Canvas.SetLeft(sym, Canvas.GetLeft(sym) + sym.Line.X1);
                        sym.Line.X2 -= sym.Line.X1;
                        sym.Line.X1 = 0;
                    }
                    else
                    {
                        Canvas.SetLeft(sym, Canvas.GetLeft(sym) + sym.Line.X2);
                        sym.Line.X1 -= sym.Line.X2;
                        sym.Line.X2 = 0;
                    }
                    // Y is normalised the same way, moving Top by the smaller of Y1 and Y2.
                    if (sym.Line.Y1 < sym.Line.Y2)
                    {
                        Canvas.SetTop(sym, Canvas.GetTop(sym) + sym.Line.Y1);
                        sym.Line.Y2 -= sym.Line.Y1;
                        sym.Line.Y1 = 0;

                    }
                    else
                    {
                        Canvas.SetTop(sym, Canvas.GetTop(sym) + sym.Line.Y2);
                        sym.Line.Y1 -= sym.Line.Y2;
                        sym.Line.Y2 = 0;
                    }
                    // Symbol resizes never touch wires, so the edit receives empty wire and
                    // snapshot lists.
                    Resize edit = new Resize(sym, new List<Wire>(), new List<PointCollection>(), new List<PointCollection>());
                    undoRedoStack.Execute(edit);
                    UpdateUndoRedoButtons();
                }
                else if (sym.SubType == SubType.Label)
                {
                    // The label's border brush and thickness are cleared before the edit is
                    // recorded.
                    sym.Label.BorderBrush = Brushes.Transparent; // Hide border
                    sym.Label.BorderThickness = new Thickness(0); // Hide border

                    Resize edit = new Resize(sym, new List<Wire>(), new List<PointCollection>(), new List<PointCollection>());
                    undoRedoStack.Execute(edit);
                    UpdateUndoRedoButtons();
                }
                else if (sym.SubType == SubType.Rectangle)
                {
                    Resize edit = new Resize(sym, new List<Wire>(), new List<PointCollection>(), new List<PointCollection>());
                    undoRedoStack.Execute(edit);
                    UpdateUndoRedoButtons();
                }
            System.Windows.IInputElement captured = Mouse.Captured;
            // The mode always returns to Select, even when no edit was recorded.
            MainWindow.mode = Mode.Select;
        }

        /// <summary>
            /// Update the terminal location that a wire is connected to
            /// </summary>
        public void UpdateWireTerminalLocation(Wire w)
        {
            // Each wire end tied to a terminal is moved to that terminal's canvas position. Both
            // Polyline.Points and points are updated in step, so the live and committed shapes
            // stay aligned. Point 1 is read, so the wire needs at least two points.
            BasePart part = new BasePart();

            if (w.StartTerminal != null)
            {
                BaseUIElement partElement = FindPartByID(w.StartTerminal.basePartID);
                if (partElement != null)
                {
                    part = partElement as BasePart;
                    Point p = new Point(part.TerminalLocation(w.StartTerminal).X + Canvas.GetLeft(part), part.TerminalLocation(w.StartTerminal).Y + Canvas.GetTop(part));
                    // Nothing changes when the end already sits on the terminal.
                    if (w.Polyline.Points[0] != p)
                    {
                        w.Polyline.Points[0] = p; // update polyline
                        w.points[0] = p;  // update points
                        
                        // If the new end lands on the neighbouring point, that neighbour is
                        // dropped from both lists.
                        if (w.Polyline.Points[1] == w.Polyline.Points[0]) //remove duplicate point
                        {
                            w.Polyline.Points.RemoveAt(1);
                            w.points.RemoveAt(1);
                        }
                        else if (w.Polyline.Points[1].X != w.Polyline.Points[0].X && w.StartTerminal.terminalType != Terminal.TerminalIO.Aux) // fix 90 degree angle
                        {
                            // A two-point wire first gets a corner. For example, (60,120),(50,200)
                            // becomes (60,120),(50,120),(50,200), and the assignment below leaves
                            // the inserted point unchanged.
                            if (w.Polyline.Points.Count == 2)
                            {
                                w.Polyline.Points.Insert(1,new Point(w.Polyline.Points[1].X, w.Polyline.Points[0].Y));
                                w.points.Insert(1, new Point(w.points[1].X, w.points[0].Y));
                            }
                            w.Polyline.Points[1] = new Point(w.Polyline.Points[1].X, w.Polyline.Points[0].Y);
                            w.points[1] = new Point(w.points[1].X, w.points[0].Y);
                        }
                    }
                }
            }

            // Mirrors the start case for the end terminal, using the last and second-to-last
            // points of both lists.
            if (w.EndTerminal != null)
            {

                BaseUIElement partElement = FindPartByID(w.EndTerminal.basePartID);
                if (partElement != null)
                {
                    part = partElement as BasePart;
                    Point p = new Point(part.TerminalLocation(w.EndTerminal).X + Canvas.GetLeft(part), part.TerminalLocation(w.EndTerminal).Y + Canvas.GetTop(part));
                    if (w.Polyline.Points[w.Polyline.Points.Count - 1] != p)
                    {
                        w.Polyline.Points[w.Polyline.Points.Count - 1] = p; // update polyline
                        w.points[w.points.Count - 1] = p; // update points
                            
                        if (w.Polyline.Points[w.Polyline.Points.Count - 2] == w.Polyline.Points[w.Polyline.Points.Count - 1]) //remove duplicate point
                        {
                            w.Polyline.Points.RemoveAt(w.Polyline.Points.Count - 2);
                            w.points.RemoveAt(w.points.Count - 2);
                        }
                        else if (w.Polyline.Points[w.Polyline.Points.Count - 2].X != w.Polyline.Points[w.Polyline.Points.Count - 1].X && w.EndTerminal.terminalType != Terminal.TerminalIO.Aux) // fix 90 degree angle
                        {
                            if (w.Polyline.Points.Count == 2)
                            {
                                w.Polyline.Points.Insert(1, new Point(w.Polyline.Points[w.Polyline.Points.Count - 2].X, w.Polyline.Points[w.Polyline.Points.Count - 1].Y));
                                w.points.Insert(1, new Point(w.points[w.points.Count - 2].X, w.points[w.points.Count - 1].Y));
                            }
                            w.Polyline.Points[w.Polyline.Points.Count - 2] = new Point(w.Polyline.Points[w.Polyline.Points.Count - 2].X, w.Polyline.Points[w.Polyline.Points.Count - 1].Y);
                            w.points[w.points.Count - 2] = new Point(w.points[w.points.Count - 2].X, w.points[w.points.Count - 1].Y);
                        }
                    }
                }
            }
        }

        // ------------------- Edit Stuff -------------------------- //
        // ------------------- Zoom -------------------------------- //

        public void systemCanvas_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Ctrl with the wheel zooms in for a positive Delta and out otherwise. Marking the
            // preview event as handled stops the wheel from also scrolling the viewer.
            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                if (e.Delta > 0)
                    ZoomInButton_Click(this, new RoutedEventArgs());
                else
                    ZoomOutButton_Click(this, new RoutedEventArgs());
                e.Handled = true;
            }
        }

        public void ZoomInButton_Click(object sender, RoutedEventArgs e)
        {
            // Each step multiplies zoom by 1.1 while it is at most 1.75. Starting from 1.0, the
            // steps give 1.1, 1.21, 1.331, 1.4641, 1.61051 and 1.771561, after which zooming in
            // stops.
            if (zoom <= 1.75)
            {
                zoom = zoom * 1.1;

                ScaleTransform st = new ScaleTransform();
                st.ScaleX = zoom;
                st.ScaleY = zoom;
                // Using LayoutTransform instead of RenderTransform makes the scaled canvas take
                // part in layout, so the scroll viewer's extent grows with it.
                systemCanvas.LayoutTransform = st;

                // Both scroll offsets are multiplied by the new total zoom factor.
                this.systemCanvasScrollViewer.ScrollToHorizontalOffset(this.systemCanvasScrollViewer.HorizontalOffset * zoom);
                this.systemCanvasScrollViewer.ScrollToVerticalOffset(this.systemCanvasScrollViewer.VerticalOffset * zoom);

                MainWindow.debugWrite("Zoom = %" + Math.Round(zoom * 100) + "\r\n");
            }
        }

        /// <summary>
        /// Tells the wires that meet wire at point about it: each one adds wire to the neighbour
        /// list of its end that lies on point.
        /// </summary>
        public void UpdateWires(Wire wire, Point point, List<Wire> wires)
        {
            // Skips null entries, the wire itself and wires with no points. The start is tested
            // before the end, so a wire whose two ends both lie on point updates only StartWires.
            // A wire is never added twice to the same list.
            foreach (Wire w in wires)
            {
                if (w == null || w == wire || w.Polyline.Points.Count == 0)
                    continue;
                List<Wire> neighbours = null;
                if (w.Polyline.Points[0] == point)
                    neighbours = w.StartWires;
                else if (w.Polyline.Points[w.Polyline.Points.Count - 1] == point)
                    neighbours = w.EndWires;
                if (neighbours != null && !neighbours.Contains(wire))
                    neighbours.Add(wire);
            }
        }

        /// <summary>
        /// Points the given wires at newWire wherever their neighbour lists held oldWire.
        /// </summary>
        public void UpdateWires(Wire newWire, Wire oldWire, List<Wire> wires)
        {
            // Both neighbour lists of each wire are checked. When newWire is already in a list,
            // the oldWire entry is removed instead of replaced, so no duplicate appears. Only the
            // first occurrence of oldWire in each list is changed.
            foreach (Wire w in wires)
            {
                if (w == null)
                    continue;
                foreach (List<Wire> neighbours in new List<Wire>[] { w.StartWires, w.EndWires })
                {
                    int index = neighbours.IndexOf(oldWire);
                    if (index < 0)
                        continue;
                    if (neighbours.Contains(newWire))
                        neighbours.RemoveAt(index);
                    else
                        neighbours[index] = newWire;
                }
            }
        }

        /// <summary>
        /// Brings every wire on the canvas in line after a change: its ends follow the terminals
        /// they are tied to, and repeated points are dropped.
        /// </summary>
        public void UpdateWirePoints()
        {
            // Only wires with a positive ID and more than one point are updated; the point count
            // meets UpdateWireTerminalLocation's need for a second point. Terminal positions are
            // applied before pruning, because moving an end can create a repeated point.
            foreach (UIElement element in systemCanvas.Children)
            {
                Wire wire = element as Wire;
                if (wire != null && wire.ID > 0 && wire.Polyline.Points.Count > 1)
                {
                    UpdateWireTerminalLocation(wire);
                    WireCleanDuplicatePoints(wire);
                }
            }
        }
    }
}
