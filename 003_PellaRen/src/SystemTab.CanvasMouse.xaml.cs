/*
 * Handles the mouse on the system canvas of a SystemTab, and prepares part terminals before a
 * power calculation. A left press starts the interaction chosen by MainWindow.mode: a drag box, a
 * part outline, a text, line or rectangle symbol, or a screenshot frame, in most cases with the
 * canvas capturing the mouse. Mouse moves resize or move the element in progress, and the release
 * commits it through undoRedoStack or drops it. The drag box, the part outline and the symbol
 * being drawn live in the shared fields dragSelect, addPart and addSymbol, and the items under the
 * box in dragSelectParts and dragSelectSymbols, which ClearMouseLeftDown restores and empties.
 * Positions are mostly rounded to multiples of 5 canvas units, and GetSnapPoints pulls wire ends
 * onto nearby terminals; TerminalGroupValidation and ResetCalculationVariables serve the
 * calculation.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;
using System.Data;

namespace PellaRen
{
    public partial class SystemTab : TabItem
    {
        /// <summary>
        /// Checks each group of joined terminals against a resistor rule. A group may hold any
        /// number of resistor inputs or a single resistor output, but never both, and never two
        /// outputs. An input seen after an output fails, and an output seen after any resistor
        /// terminal fails. Example: input then output fails at the output, output then input fails
        /// at the input, and two inputs pass. Terminals of other kinds of parts are ignored.
        /// </summary>
        public bool TerminalGroupValidation(List<List<Terminal>> terminalGroups)
        {
            if (terminalGroups.Count > 0)
            {
                foreach (List<Terminal> terminalGroup in terminalGroups)
                {
                    // The flags start over for each group, so the rule holds within a group and
                    // not across groups.
                    bool hasResistorInput = false;
                    bool hasResistorOutput = false;
                    foreach (Terminal terminal in terminalGroup)
                    {
                        // Terminals know their part only by ID; when the lookup gives null the
                        // terminal is skipped by the check below.
                        BaseUIElement part = FindPartByID(terminal.basePartID);
                        if (part != null && part.SubType == SubType.Resistor)
                        {
                            if (terminal.terminalType == Terminal.TerminalIO.Input)
                            {
                                if (hasResistorOutput)
                                    return false;
                                hasResistorInput = true;
                            }
                            if (terminal.terminalType == Terminal.TerminalIO.Output)
                            {
                                if (hasResistorInput || hasResistorOutput)
                                    return false;
                                hasResistorOutput = true;
                            }
                        }
                    }
                }
            }
            else
            {
                // An empty list of groups counts as invalid, not as trivially valid.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Clears the results of an earlier calculation and seeds the terminals for a new one. NaN
        /// marks a value the calculation still has to find, while numbers set here come from the
        /// parts' own settings. The totals become NaN, the summary report leaves the canvas, and
        /// its rows in the property panel are hidden.
        /// </summary>
        public void ResetCalculationVariables()
        {
            totalPowerIn = double.NaN;
            totalPowerLoss = double.NaN;
            totalSolutionSize = double.NaN;
            // The report is taken off the canvas so it no longer shows totals that were just
            // cleared.
            systemCanvas.Children.Remove(summaryReport);
            PropertyStackPanel propertyStackPanel = PropertiesExpander.Content as PropertyStackPanel;
            // The title and summary rows are collapsed only when the summary row is showing.
            if (propertyStackPanel.StackPanelSummaryReport.Visibility == Visibility.Visible)
            {
                propertyStackPanel.StackPanelTitle.Visibility = Visibility.Collapsed;
                propertyStackPanel.StackPanelSummaryReport.Visibility = Visibility.Collapsed;
            }
            // Each child is handled as a BaseUIElement; only parts get their terminals reset.
            foreach (BaseUIElement baseUIElement in systemCanvas.Children)
            {
                if (baseUIElement.Type == GeneralType.BasePart)
                {
                    BasePart basePart = baseUIElement as BasePart;
                    basePart.ResetBasePartCalculationVariables();
                    // The power this part needs at its input is zeroed and marked not ready, so
                    // the calculation has to work it out again.
                    basePart.requiredInputPower = 0;
                    basePart.requiredInputPowerReady = false;
                    //Stays true while no input is a load or wired
                    bool inputsUnconnected = true;
                    foreach (Terminal terminal in basePart.InputTerminals.Children)
                    {
                        // A load input has a known current: ipeak when loadType is true, inom
                        // otherwise. Its voltage is left unknown.
                        if (terminal.subType == SubType.Load)
                        {
                            inputsUnconnected = false;
                            terminal.voltage = double.NaN;
                            if (terminal.loadType)
                                terminal.current = terminal.ipeak;
                            else
                                terminal.current = terminal.inom;
                        }
                        else
                        {
                            // Other inputs start with unknown current. The wire scan below only
                            // decides whether this part counts as connected.
                            terminal.current = double.NaN;
                            foreach (BaseUIElement element in systemCanvas.Children)
                            {
                                if (element.Type == GeneralType.Wire)
                                {
                                    Wire wire = element as Wire;
                                    if (wire.StartTerminal == terminal || wire.EndTerminal == terminal)
                                    {
                                        inputsUnconnected = false;
                                        // One wire on the terminal is enough to mark the part
                                        // connected, so the scan stops there.
                                        break;
                                    }
                                }
                            }
                            terminal.voltage = double.NaN;
                        }
                        terminal.UpdateTerminalLabel();
                    }
                    // Outputs start from vout. Power outputs use voutMin when ResistorType is 1
                    // and voutMax when it is 2. Resistor outputs have no set voltage and start
                    // unknown.
                    foreach (Terminal terminal in basePart.OutputTerminals.Children)
                    {
                        if (terminal.subType != SubType.Resistor)
                        {
                            terminal.voltage = terminal.vout;
                            if (terminal.subType == SubType.Power)
                            {
                                if (basePart.ResistorType == 1)
                                    terminal.voltage = terminal.voutMin;
                                else if (basePart.ResistorType == 2)
                                    terminal.voltage = terminal.voutMax;
                            }
                        }
                        else
                        {
                            terminal.voltage = double.NaN;
                        }
                        // An output current is set to 0 only for a non-power part whose inputs
                        // have no load and no wire. A power part, or any part with a load or wired
                        // input, leaves the current for the calculation to find.
                        if (inputsUnconnected && basePart.SubType != SubType.Power)
                            terminal.current = 0;
                        else
                            terminal.current = double.NaN;
                        terminal.UpdateTerminalLabel();
                    }
                }
            }
        }

        //Overwrite mouse Events
        public void systemCanvas_MouseMove(object sender, MouseEventArgs e)
        {
            //Drag select
            if ((MainWindow.mode == Mode.Select || MainWindow.mode == Mode.Delete) && systemCanvas.IsMouseCaptured && Mouse.LeftButton == MouseButtonState.Pressed)
            {
                //Display Rectangle 
                if (!systemCanvas.Children.Contains(dragSelect))
                {
                    // The box joins the canvas on the first move, so a press released without
                    // moving never shows it.
                    systemCanvas.Children.Add(dragSelect);

                }
                if (MainWindow.mode == Mode.Select)
                {
                    dragSelect.Rectangle.Fill = Brushes.Aqua;
                }
                else if (MainWindow.mode == Mode.Delete)
                {
                    dragSelect.Rectangle.Fill = Brushes.Red;
                }
                // The size is the distance from startingPoint to the mouse, rounded to a multiple
                // of 5. Example: start (100,100) and mouse (123,87) give width 25 (23/5 = 4.6,
                // rounded to 5) and height 15 (13/5 = 2.6, rounded to 3).
                dragSelect.Rectangle.Height = Math.Round(Math.Abs((Mouse.GetPosition(systemCanvas).Y - dragSelect.startingPoint.Y) / 5)) * 5;
                dragSelect.Rectangle.Width = Math.Round(Math.Abs((Mouse.GetPosition(systemCanvas).X - dragSelect.startingPoint.X) / 5)) * 5;
                dragSelect.Height = dragSelect.Rectangle.Height;
                dragSelect.Width = dragSelect.Rectangle.Width;
                // When the drag goes up or left, the box's top or left edge moves to the mouse,
                // rounded, so the box reaches from the mouse back toward the start.
                if (Mouse.GetPosition(systemCanvas).Y >= dragSelect.startingPoint.Y)
                    Canvas.SetTop(dragSelect, dragSelect.startingPoint.Y);
                else
                    Canvas.SetTop(dragSelect, Math.Round(Mouse.GetPosition(systemCanvas).Y / 5) * 5);
                if (Mouse.GetPosition(systemCanvas).X >= dragSelect.startingPoint.X)
                    Canvas.SetLeft(dragSelect, dragSelect.startingPoint.X);
                else
                    Canvas.SetLeft(dragSelect, Math.Round(Mouse.GetPosition(systemCanvas).X / 5) * 5);
                //Color in parts
                foreach (BaseUIElement baseUIElement in systemCanvas.Children)
                {
                    // Every item is tested again on each move, so an item leaves the drag list
                    // when the box shrinks past it.
                    if (baseUIElement.Type == GeneralType.BasePart)
                    {
                        BasePart basePart = baseUIElement as BasePart;
                        // A part counts only when its whole rendered area lies inside the box.
                        if (Canvas.GetTop(basePart) >= Canvas.GetTop(dragSelect) && Canvas.GetLeft(basePart) >= Canvas.GetLeft(dragSelect) && Canvas.GetTop(basePart) + basePart.ActualHeight <= Canvas.GetTop(dragSelect) + dragSelect.Rectangle.Height && Canvas.GetLeft(basePart) + basePart.ActualWidth <= Canvas.GetLeft(dragSelect) + dragSelect.Rectangle.Width)
                        {
                            // Parts that are already selected keep their look and are not added to
                            // the drag list a second time.
                            if (!selectedParts.Contains(basePart) && !dragSelectParts.Contains(basePart))
                            {
                                dragSelectParts.Add(basePart);
                                // The highlight is aqua, or red in Delete mode, matching the box
                                // fill.
                                basePart.MainThumb.Opacity = 0.30;
                                basePart.Rectangle.StrokeThickness = 3;
                                basePart.MainThumb.Background = Brushes.Aqua;
                                basePart.Rectangle.Stroke = Brushes.Aqua;
                                if (MainWindow.mode == Mode.Delete)
                                {
                                    basePart.MainThumb.Background = Brushes.Red;
                                    basePart.Rectangle.Stroke = Brushes.Red;

                                }
                            }
                        }
                        else
                        {
                            // Only parts that this drag highlighted are restored. The outline goes
                            // back to black, except for nets, capacitors and parts with a nonzero
                            // VisualType, which get a transparent outline.
                            if (dragSelectParts.Contains(basePart))
                            {
                                dragSelectParts.Remove(basePart);
                                basePart.MainThumb.Background = Brushes.Transparent;
                                basePart.MainThumb.Opacity = 0.00;
                                basePart.Rectangle.StrokeThickness = 2;
                                if (basePart.SubType != SubType.Net && basePart.SubType != SubType.Capacitor && basePart.VisualType == 0)
                                    basePart.Rectangle.Stroke = Brushes.Black;
                                else
                                    basePart.Rectangle.Stroke = Brushes.Transparent;
                            }
                        }

                    }
                    else if (baseUIElement.Type == GeneralType.Symbol)
                    {
                        Symbol symbol = baseUIElement as Symbol;
                        // The drag box is itself a Symbol on the canvas, so it must not test
                        // itself.
                        if (symbol != dragSelect)
                        {
                            if (Canvas.GetTop(symbol) >= Canvas.GetTop(dragSelect) && Canvas.GetLeft(symbol) >= Canvas.GetLeft(dragSelect) && Canvas.GetTop(symbol) + symbol.ActualHeight <= Canvas.GetTop(dragSelect) + dragSelect.Rectangle.Height && Canvas.GetLeft(symbol) + symbol.ActualWidth <= Canvas.GetLeft(dragSelect) + dragSelect.Rectangle.Width)
                            {
                                if (!selectedSymbols.Contains(symbol) && !dragSelectSymbols.Contains(symbol))
                                {
                                    dragSelectSymbols.Add(symbol);
                                    symbol.Opacity = 0.3;
                                    if (symbol.SubType == SubType.Label)
                                    {
                                        symbol.Label.Background = Brushes.Aqua;
                                        if (MainWindow.mode == Mode.Delete)
                                        {
                                            symbol.Label.Background = Brushes.Red;
                                        }
                                    }


                                    else if (symbol.SubType == SubType.Line)
                                    {
                                        // The line's own stroke is saved in color before the
                                        // highlight replaces it, so it can be put back when the
                                        // line leaves the box.
                                        symbol.color = symbol.Line.Stroke;

                                        symbol.Line.Stroke = Brushes.Aqua;
                                        if (MainWindow.mode == Mode.Delete)
                                        {
                                            symbol.Line.Stroke = Brushes.Red;
                                        }
                                    }

                                    else if (symbol.SubType == SubType.Rectangle)
                                    {
                                        // The rectangle's stroke is saved in the same way as a
                                        // line's.
                                        symbol.color = symbol.Rectangle.Stroke;

                                        symbol.Rectangle.Stroke = Brushes.Aqua;
                                        if (MainWindow.mode == Mode.Delete)
                                        {
                                            symbol.Rectangle.Stroke = Brushes.Red;
                                        }
                                    }

                                }
                            }
                            else
                            {
                                if (dragSelectSymbols.Contains(symbol))
                                {
                                    dragSelectSymbols.Remove(symbol);
                                    // Opacity returns to full, undoing the 0.3 set when the symbol
                                    // entered the box.
                                    symbol.Opacity = 1.00;
                                    if (symbol.SubType == SubType.Label)
                                    {
                                        symbol.TextBlock.Foreground = symbol.color;
                                        symbol.Label.Background = Brushes.Transparent;
                                    }
                                    else if (symbol.SubType == SubType.Line)
                                    {
                                        symbol.Line.Stroke = symbol.color;

                                    }
                                    else if (symbol.SubType == SubType.Rectangle)
                                    {
                                        symbol.Rectangle.Stroke = symbol.color;

                                    }


                                }
                            }

                        }
                    }
                }
            }
            //Paste Mode
            else if (MainWindow.mode == Mode.Paste)
            {
                //Calculate offset 
                double left = Math.Round(Mouse.GetPosition(systemCanvas).X / 5) * 5;
                // The mouse position, rounded to multiples of 5, is the anchor, and each item's
                // left and top are added to it as offsets. So the whole pasted group moves with
                // the mouse and keeps its layout.
                double top = Math.Round(Mouse.GetPosition(systemCanvas).Y / 5) * 5;
                foreach (BasePart basePart in selectedParts)
                {
                    Canvas.SetLeft(basePart, basePart.left + left);
                    Canvas.SetTop(basePart, basePart.top + top);
                }
                foreach (Symbol symbol in selectedSymbols)
                {
                    Canvas.SetLeft(symbol, symbol.left + left);
                    Canvas.SetTop(symbol, symbol.top + top);
                }

            }
            //Wire Mode
            else if (MainWindow.mode == Mode.Wire && wireToDraw.Polyline.Points.Count > 0)
            {
                // The preview segment starts at the last fixed point of the wire being drawn.
                currentWire.Line.X1 = wireToDraw.Polyline.Points[wireToDraw.Polyline.Points.Count - 1].X;
                currentWire.Line.Y1 = wireToDraw.Polyline.Points[wireToDraw.Polyline.Points.Count - 1].Y;

                //Horizontal 
                if (Math.Abs(Mouse.GetPosition(systemCanvas).X - currentWire.Line.X1) > Math.Abs(Mouse.GetPosition(systemCanvas).Y - currentWire.Line.Y1))
                {
                    // The segment follows whichever axis the mouse has moved further along, with
                    // its far end kept on that axis and rounded. GetSnapPoints with no part
                    // returns the offset to a terminal within 20 units on both axes, or (0,0) if
                    // there is none. Example: an end at (200,100) with a terminal at (210,95) gets
                    // the offset (10,-5) and ends at (210,95).
                    Point point = GetSnapPoints(null,new Point(Math.Round(Mouse.GetPosition(systemCanvas).X / 5) * 5, currentWire.Line.Y1), new Point(0, 0), 20);
                    currentWire.Line.X2 = Math.Round(Mouse.GetPosition(systemCanvas).X / 5) * 5 + point.X;
                    currentWire.Line.Y2 = currentWire.Line.Y1 + point.Y ;
                }
                //Vertical
                else
                {
                    // In the vertical case x stays at the segment's start and y follows the mouse;
                    // the same terminal snap applies.
                    Point point = GetSnapPoints(null, new Point(currentWire.Line.X1, Math.Round(Mouse.GetPosition(systemCanvas).Y / 5) * 5), new Point(0, 0), 20);
                    currentWire.Line.X2 = currentWire.Line.X1 + point.X ;
                    currentWire.Line.Y2 = Math.Round(Mouse.GetPosition(systemCanvas).Y / 5) * 5 + point.Y ;
                }


                // The preview line is added once, on the first move after the wire has a point.
                if (!systemCanvas.Children.Contains(currentWire))
                {
                    systemCanvas.Children.Add(currentWire);
                }
            }
            //Create Mode, mouse_enter doesn't fire when we switch to create mode with the mouse in the canvas, so it needs to be called from here.
            else if (MainWindow.mode.ToString().Contains("Create"))
            {
                // UpdateMode moves the part outline to the mouse on every move, and rebuilds it if
                // the part kind has changed.
                UpdateMode();
            }
            else if (MainWindow.mode == Mode.SymbolText && systemCanvas.Children.Contains(addSymbol) && Mouse.LeftButton == MouseButtonState.Pressed)
            {
                // While the button is held, the label follows the mouse.
                Canvas.SetLeft(addSymbol, Math.Round(Mouse.GetPosition(systemCanvas).X / 5 * 5));
                Canvas.SetTop(addSymbol, Math.Round(Mouse.GetPosition(systemCanvas).Y / 5 * 5));
            }
            else if (MainWindow.mode == Mode.SymbolLine && systemCanvas.Children.Contains(addSymbol) && Mouse.LeftButton == MouseButtonState.Pressed)
            {
                //If ctrl is held, snap to X or Y axis 
                if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                {
                    // With Ctrl held, the line stays vertical when the mouse is no further off
                    // horizontally than vertically, and horizontal otherwise. The free coordinate
                    // is rounded to a multiple of 5. Example: start (50,50) and mouse (58,90) give
                    // 10 ≤ 40, so the end is (50,90).
                    if (Math.Abs(addSymbol.Line.X1 - Math.Round(Mouse.GetPosition(systemCanvas).X / 5) * 5) <= Math.Abs(addSymbol.Line.Y1 - Math.Round(Mouse.GetPosition(systemCanvas).Y / 5) * 5))
                    {
                        addSymbol.Line.X2 = addSymbol.Line.X1;
                        addSymbol.Line.Y2 = Math.Round(Mouse.GetPosition(systemCanvas).Y / 5) * 5 ;
                    }
                    else
                    {
                        addSymbol.Line.X2 = Math.Round(Mouse.GetPosition(systemCanvas).X / 5) * 5 ;
                        addSymbol.Line.Y2 = addSymbol.Line.Y1;
                    }
                }
                else
                {
                    // Without Ctrl the far end follows the mouse in both directions.
                    addSymbol.Line.X2 = Math.Round(Mouse.GetPosition(systemCanvas).X / 5 * 5);
                    addSymbol.Line.Y2 = Math.Round(Mouse.GetPosition(systemCanvas).Y / 5 * 5);

                }



            }
            else if ((MainWindow.mode == Mode.SymbolRectangle || MainWindow.mode == Mode.Screenshot) && systemCanvas.Children.Contains(addSymbol) && Mouse.LeftButton == MouseButtonState.Pressed)
            {
                // The rectangle or screenshot frame is sized and placed the same way as the drag
                // box, from startingPoint to the mouse.
                addSymbol.Rectangle.Height = Math.Round(Math.Abs((Mouse.GetPosition(systemCanvas).Y - addSymbol.startingPoint.Y) / 5)) * 5;
                addSymbol.Rectangle.Width = Math.Round(Math.Abs((Mouse.GetPosition(systemCanvas).X - addSymbol.startingPoint.X) / 5)) * 5;
                addSymbol.Height = addSymbol.Rectangle.Height;
                addSymbol.Width = addSymbol.Rectangle.Width;
                if (Mouse.GetPosition(systemCanvas).Y >= addSymbol.startingPoint.Y)
                    Canvas.SetTop(addSymbol, addSymbol.startingPoint.Y);
                else
                    Canvas.SetTop(addSymbol, Math.Round(Mouse.GetPosition(systemCanvas).Y / 5) * 5);
                if (Mouse.GetPosition(systemCanvas).X >= addSymbol.startingPoint.X)
                    Canvas.SetLeft(addSymbol, addSymbol.startingPoint.X);
                else
                    Canvas.SetLeft(addSymbol, Math.Round(Mouse.GetPosition(systemCanvas).X / 5) * 5);
            }
        }
        /// <summary>
        /// Starts what the current mode calls for. MouseMove updates it and
        /// systemCanvas_MouseLeftButtonUp completes it. Most branches capture the mouse on the
        /// canvas, so moves and the release still reach it when the pointer leaves.
        /// </summary>
        public void systemCanvas_MouseLeftButtonDown(object sender, MouseEventArgs e)
        {
            if (MainWindow.mode == Mode.Select || MainWindow.mode == Mode.Delete)
            {
                // A box already on the canvas means a drag is in progress, so this press sets
                // nothing up again.
                if (!systemCanvas.Children.Contains(dragSelect))
                {
                    dragSelect.Rectangle.Stroke = Brushes.Black;
                    if (MainWindow.mode == Mode.Select)
                    {
                        dragSelect.Rectangle.Fill = Brushes.Aqua;
                    }
                    else if (MainWindow.mode == Mode.Delete)
                    {
                        dragSelect.Rectangle.Fill = Brushes.Red;

                    }                    dragSelect.Rectangle.Opacity = 0.15;
                    // The outline is dashed, 4 on and 4 off, measured in stroke thicknesses.
                    dragSelect.Rectangle.StrokeDashArray = new DoubleCollection(new List<double>() { 4, 4 });
                    dragSelect.Rectangle.Width = 0;
                    dragSelect.Rectangle.Height = 0;
                    // MouseMove grows the box only while the canvas holds the capture, so without
                    // this line the drag would draw nothing.
                    systemCanvas.CaptureMouse();

                    // The start is rounded to multiples of 5, the same steps the box's size uses.
                    dragSelect.startingPoint = new Point(Math.Round(Mouse.GetPosition(systemCanvas).X / 5) * 5, Math.Round(Mouse.GetPosition(systemCanvas).Y / 5) * 5);
                    MainWindow.debugWrite("Drag Select: Start (" + dragSelect.startingPoint.ToString() + ")\r\n");
                    // Fresh lists collect the items this drag highlights.
                    dragSelectParts = new List<BasePart>();
                    dragSelectSymbols = new List<Symbol>();
                    // A plain press replaces the selection. With Shift or Ctrl held the selection
                    // is kept, and the release adds the box's items to it.
                    if (!Keyboard.IsKeyDown(Key.LeftShift) && !Keyboard.IsKeyDown(Key.LeftCtrl) && !Keyboard.IsKeyDown(Key.RightShift) && !Keyboard.IsKeyDown(Key.RightCtrl))
                    {
                        MainWindow.debugWrite("Canvas Click: Left Mouse Down\r\n");
                        if (selectedParts.Count > 0 || selectedSymbols.Count > 0)
                        {
                            ClearSelectedParts();
                        }
                    }
                    else
                    {
                        MainWindow.debugWrite("Canvas Click: Shift + Left Mouse Down\r\n");
                    }

                }
            }
            else if (MainWindow.mode == Mode.CreatePower || MainWindow.mode == Mode.CreateSingle || MainWindow.mode == Mode.CreateDual || MainWindow.mode == Mode.CreateLDO || MainWindow.mode == Mode.CreateResistor || MainWindow.mode == Mode.CreateCapacitor || MainWindow.mode == Mode.CreateNet)

            {

                // The outline from UpdateMode gets a thicker border while the button is down; the
                // release turns it into a real part.
                if (systemCanvas.Children.Contains(addPart))
                {
                    addPart.Rectangle.StrokeThickness = 3;

                }
            }



            else if (MainWindow.mode == Mode.SymbolText)
            {

                // The label preview gets the default text in its text block, its text box and its
                // comments.
                addSymbol.SubType = SubType.Label;
                addSymbol.Label.Opacity = 1;
                addSymbol.TextBlock.Text = "Add Text";
                addSymbol.comments = "Add Text";
                addSymbol.TextBox.Text = addSymbol.TextBlock.Text.ToString();

                if (!systemCanvas.Children.Contains(addSymbol))
                {
                    systemCanvas.Children.Add(addSymbol);

                }
                Canvas.SetLeft(addSymbol, Math.Round(Mouse.GetPosition(systemCanvas).X / 5 * 5));
                Canvas.SetTop(addSymbol, Math.Round(Mouse.GetPosition(systemCanvas).Y / 5 * 5));
                // The cursor is hidden while the label is held, so only the label marks where it
                // will land.
                this.Cursor = Cursors.None;


                systemCanvas.CaptureMouse();

            }
            else if (MainWindow.mode == Mode.SymbolLine)
            {

                // The line starts with both ends at the mouse, so it has no length until the mouse
                // moves.
                addSymbol.SubType = SubType.Line;
                addSymbol.Height = addSymbol.Line.Height;
                addSymbol.Line.Stroke = Brushes.Black;

                addSymbol.Line.Opacity = 1;
                addSymbol.Line.X1 = Math.Round(Mouse.GetPosition(systemCanvas).X / 5 * 5);
                addSymbol.Line.Y1 = Math.Round(Mouse.GetPosition(systemCanvas).Y / 5 * 5);
                addSymbol.Line.X2 = addSymbol.Line.X1;
                addSymbol.Line.Y2 = addSymbol.Line.Y1;
                if (!systemCanvas.Children.Contains(addSymbol))
                {
                    systemCanvas.Children.Add(addSymbol);

                }
                systemCanvas.CaptureMouse();



            }
            else if (MainWindow.mode == Mode.SymbolRectangle || MainWindow.mode == Mode.Screenshot)
            {
                // Rectangles and screenshot frames share the rectangle symbol; a frame is drawn
                // gray instead of black.
                addSymbol.SubType = SubType.Rectangle;
                addSymbol.Rectangle.Stroke = Brushes.Black;
                if (MainWindow.mode == Mode.Screenshot)
                {
                    addSymbol.Rectangle.Stroke = Brushes.Gray;
                }
                addSymbol.Rectangle.Opacity = 1;
                addSymbol.Rectangle.Width = 0;
                addSymbol.Rectangle.Height = 0;
                if (!systemCanvas.Children.Contains(addSymbol))
                {
                    systemCanvas.Children.Add(addSymbol);

                }
                systemCanvas.CaptureMouse();
                // startingPoint is the fixed corner that MouseMove resizes from.
                addSymbol.startingPoint = new Point(Math.Round(Mouse.GetPosition(systemCanvas).X / 5) * 5, Math.Round(Mouse.GetPosition(systemCanvas).Y / 5) * 5);
            }

        }

        /// <summary>
        /// Ends what a press on the canvas began: the drag box selects or deletes what it holds, a
        /// part or symbol being drawn is added, a wire being drawn gets its next bend, pasted
        /// items are dropped, and a screenshot frame is copied to the clipboard. Every change goes
        /// through the undo stack.
        /// </summary>
        public void systemCanvas_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (MainWindow.mode == Mode.Select || MainWindow.mode == Mode.Delete)
            {
                // A press without movement never added the box, so only the capture is released. A
                // selection cleared at the press stays cleared.
                if (systemCanvas.Children.Contains(dragSelect))
                {
                    MainWindow.debugWrite("Drag Select: End (" + dragSelectParts.Count + " parts, " + dragSelectSymbols.Count + " symbols)\r\n");
                    // The enclosed items are gathered before ClearMouseLeftDown empties the drag
                    // lists.
                    List<BaseUIElement> enclosed = dragSelectParts.Cast<BaseUIElement>().Concat(dragSelectSymbols).ToList();
                    if (MainWindow.mode == Mode.Select)
                    {
                        // The box highlight is the selection highlight, so the items keep it.
                        foreach (BasePart basePart in dragSelectParts)
                            selectedParts.Add(basePart);
                        foreach (Symbol symbol in dragSelectSymbols)
                            selectedSymbols.Add(symbol);
                        // The lists are replaced before ClearMouseLeftDown runs, so it finds them
                        // empty and leaves the highlight on the newly selected items.
                        dragSelectParts = new List<BasePart>();
                        dragSelectSymbols = new List<Symbol>();
                        ClearMouseLeftDown();
                    }
                    else
                    {
                        // In Delete mode the highlights are removed first. Then the enclosed
                        // items, together with what WireUpdate returns for them, go into a single
                        // Delete command, so one undo restores them all.
                        ClearMouseLeftDown();
                        // An empty box adds no undo step.
                        if (enclosed.Count > 0)
                        {
                            undoRedoStack.Execute(new Delete(this, enclosed, WireUpdate(enclosed)));
                            UpdateUndoRedoButtons();
                        }
                    }
                }
                else
                    ClearMouseLeftDown();
            }
            else if (MainWindow.mode.ToString().Contains("Create") && systemCanvas.Children.Contains(addPart))
            {
                // The counter is advanced first, so the new part takes the incremented ID. It gets
                // the outline's kind and position; the outline itself keeps ID -1.
                PartIDIndex++;
                BasePart part = new BasePart(addPart.SubType, PartIDIndex);
                undoRedoStack.Execute(new AddPart(this, part, Canvas.GetLeft(addPart), Canvas.GetTop(addPart)));
                UpdateUndoRedoButtons();
                // A fresh outline replaces the pressed one for the next part.
                systemCanvas.Children.Remove(addPart);
                // The old outline was removed, so UpdateMode builds a new one at the mouse for the
                // next part.
                UpdateMode();
            }
            else if (MainWindow.mode == Mode.Wire && wireToDraw.Polyline.Points.Count > 0 && systemCanvas.Children.Contains(currentWire))
            {
                // A click on the canvas fixes the previewed segment: its end becomes the next
                // bend of the wire being drawn. A preview pulled off its axis by a nearby terminal
                // is not fixed, so the wire's start stays on its terminal.
                if (currentWire.Line.X2 == currentWire.Line.X1 || currentWire.Line.Y2 == currentWire.Line.Y1)
                    wireToDraw.AddPoint(new Point(currentWire.Line.X2, currentWire.Line.Y2));
            }
            else if (MainWindow.mode == Mode.Paste)
            {
                // The pasted items already stand where the preview put them. Paste records them on
                // the undo stack, and the mode then returns to Select.
                systemCanvas.ReleaseMouseCapture();
                undoRedoStack.Execute(new Paste(this, selectedParts, selectedSymbols));
                UpdateUndoRedoButtons();
                mainWindow.SelectMode();
            }
            else if ((MainWindow.mode == Mode.SymbolText || MainWindow.mode == Mode.SymbolLine || MainWindow.mode == Mode.SymbolRectangle) && systemCanvas.Children.Contains(addSymbol))
            {
                systemCanvas.ReleaseMouseCapture();
                this.Cursor = null;
                // The preview leaves the canvas; a new symbol with its own ID is built from its
                // values.
                systemCanvas.Children.Remove(addSymbol);

                // symbol stays null for a line of zero length or a rectangle with no area, so
                // nothing is added.
                Symbol symbol = null;
                double left = Canvas.GetLeft(addSymbol);
                double top = Canvas.GetTop(addSymbol);
                if (MainWindow.mode == Mode.SymbolLine)
                {
                    // The drawn line is in canvas coordinates; the new symbol sits at the top left
                    // corner of the line's box.
                    Point p1 = new Point(addSymbol.Line.X1, addSymbol.Line.Y1);
                    Point p2 = new Point(addSymbol.Line.X2, addSymbol.Line.Y2);
                    // Example: a line from (80,40) to (20,60) gives left 20 and top 40.
                    left = Math.Min(p1.X, p2.X);
                    top = Math.Min(p1.Y, p2.Y);
                    if (p1 != p2)
                        symbol = new Symbol(PartIDIndex + 1, SubType.Line, p1, p2);
                }
                else if (MainWindow.mode == Mode.SymbolRectangle)
                {
                    // Only the rectangle's size is passed, as the first point; left and top give
                    // its position.
                    if (addSymbol.Rectangle.Width > 0 && addSymbol.Rectangle.Height > 0)
                        symbol = new Symbol(PartIDIndex + 1, SubType.Rectangle, new Point(addSymbol.Rectangle.Width, addSymbol.Rectangle.Height), new Point());
                }
                else
                {
                    // A label copies the preview's text, text box content and comments.
                    symbol = new Symbol(PartIDIndex + 1, SubType.Label, new Point(), new Point());
                    symbol.TextBlock.Text = addSymbol.TextBlock.Text;
                    symbol.TextBox.Text = addSymbol.TextBox.Text;
                    symbol.comments = addSymbol.comments;
                }

                if (symbol != null)
                {
                    // The counter is advanced only when a symbol is added, matching the
                    // PartIDIndex + 1 it was built with.
                    PartIDIndex++;
                    undoRedoStack.Execute(new AddSymbol(this, symbol, left, top));
                    UpdateUndoRedoButtons();
                }
            }
            else if (MainWindow.mode == Mode.Screenshot && systemCanvas.Children.Contains(addSymbol))
            {
                systemCanvas.ReleaseMouseCapture();
                // The frame is read before the preview is removed, so it shows the final drag.
                Rect frame = new Rect(Canvas.GetLeft(addSymbol), Canvas.GetTop(addSymbol), addSymbol.Rectangle.Width, addSymbol.Rectangle.Height);
                systemCanvas.Children.Remove(addSymbol);
                if (frame.Width > 0 && frame.Height > 0)
                {
                    // The frame is drawn on the tab's background colour, at the canvas's own scale.
                    systemCanvas.UpdateLayout();
                    DrawingVisual visual = new DrawingVisual();
                    using (DrawingContext context = visual.RenderOpen())
                    {
                        // The background is painted first, so transparent areas of the canvas come
                        // out in the tab's colour.
                        context.DrawRectangle(systemCanvasScrollViewer.Background, null, new Rect(frame.Size));
                        VisualBrush canvasBrush = new VisualBrush(systemCanvas);
                        canvasBrush.ViewboxUnits = BrushMappingMode.Absolute;
                        // An absolute Viewbox picks the frame's region in canvas units. The brush
                        // fills a rectangle of the frame's own size, so the copy is at scale 1.
                        canvasBrush.Viewbox = frame;
                        context.DrawRectangle(canvasBrush, null, new Rect(frame.Size));
                    }
                    // At 96 DPI one bitmap pixel matches one canvas unit. The frame's size is
                    // truncated to whole pixels.
                    System.Windows.Media.Imaging.RenderTargetBitmap screenshot = new System.Windows.Media.Imaging.RenderTargetBitmap((int)frame.Width, (int)frame.Height, 96, 96, PixelFormats.Pbgra32);
                    screenshot.Render(visual);
                    System.Windows.Clipboard.SetImage(screenshot);
                    MainWindow.debugWrite("Screenshot: " + frame.ToString() + "\r\n");
                }
                // Screenshot mode ends after one frame, whether or not an image was copied.
                mainWindow.SelectMode();
            }
        }

        /// <summary>
        /// Drops a drag box that a press on the canvas started: the box leaves the canvas, the
        /// items it highlighted get their normal look back, and the canvas lets the mouse go.
        /// </summary>
        public void ClearMouseLeftDown()
        {
            // The parts get the same restore as in MouseMove when a part leaves the box.
            foreach (BasePart basePart in dragSelectParts)
            {
                basePart.MainThumb.Background = Brushes.Transparent;
                basePart.MainThumb.Opacity = 0.00;
                basePart.Rectangle.StrokeThickness = 2;
                if (basePart.SubType != SubType.Net && basePart.SubType != SubType.Capacitor && basePart.VisualType == 0)
                    basePart.Rectangle.Stroke = Brushes.Black;
                else
                    basePart.Rectangle.Stroke = Brushes.Transparent;
            }
            // Lines and rectangles get back the stroke saved in color; labels lose their
            // background.
            foreach (Symbol symbol in dragSelectSymbols)
            {
                symbol.Opacity = 1.00;
                if (symbol.SubType == SubType.Label)
                    symbol.Label.Background = Brushes.Transparent;
                else if (symbol.SubType == SubType.Line)
                    symbol.Line.Stroke = symbol.color;
                else if (symbol.SubType == SubType.Rectangle)
                    symbol.Rectangle.Stroke = symbol.color;
            }
            // New empty lists make a second call do nothing to these items.
            dragSelectParts = new List<BasePart>();
            dragSelectSymbols = new List<Symbol>();

            if (systemCanvas.Children.Contains(dragSelect))
                systemCanvas.Children.Remove(dragSelect);
            // Capture is released only in Select and Delete mode, so a capture held for a symbol
            // being drawn is kept.
            if ((MainWindow.mode == Mode.Select || MainWindow.mode == Mode.Delete) && systemCanvas.IsMouseCaptured)
                systemCanvas.ReleaseMouseCapture();
        }

        /// <summary>
        /// In a Create mode, shows the part to be placed half transparent under the mouse, on the
        /// 5-unit grid. It is rebuilt when the mode asks for another kind of part. The outline
        /// keeps ID -1 and takes no mouse input, so the canvas gets the click that places the part.
        /// </summary>
        public void UpdateMode()
        {
            SubType subType;
            // Modes without a case here return without touching the outline.
            switch (MainWindow.mode)
            {
                case Mode.CreatePower: subType = SubType.Power; break;
                case Mode.CreateSingle: subType = SubType.Converter; break;
                case Mode.CreateLDO: subType = SubType.LDO; break;
                case Mode.CreateResistor: subType = SubType.Resistor; break;
                case Mode.CreateCapacitor: subType = SubType.Capacitor; break;
                case Mode.CreateLoad: subType = SubType.Load; break;
                case Mode.CreateNet: subType = SubType.Net; break;
                default: return;
            }

            // The outline is rebuilt only when it is missing or of another kind; otherwise the
            // same outline just moves.
            if (!systemCanvas.Children.Contains(addPart) || addPart.SubType != subType)
            {
                systemCanvas.Children.Remove(addPart);
                // GetSnapPoints skips parts with an ID of 0 or less, so nothing snaps to the
                // outline.
                addPart = new BasePart(subType, -1);
                addPart.Opacity = 0.5;
                addPart.IsHitTestVisible = false;
                systemCanvas.Children.Add(addPart);
            }
            // Example: the mouse at (127,43) puts the outline at (125,45).
            Canvas.SetLeft(addPart, Math.Round(Mouse.GetPosition(systemCanvas).X / 5) * 5);
            Canvas.SetTop(addPart, Math.Round(Mouse.GetPosition(systemCanvas).Y / 5) * 5);
        }

        /// <summary>
        /// Snaps to the terminals of the parts on the canvas. The moving points are the terminals
        /// of part and of the other selected parts, or point when part is null; each is shifted by
        /// move. When one of them then lies within range of a terminal of another part on both
        /// axes, move is corrected so that it lands on the nearest such terminal. Returns the
        /// corrected move; with move (0,0) that is the offset that puts point on the terminal.
        /// </summary>
        public Point GetSnapPoints(BasePart part, Point point, Point move, int range)
        {
            // With a part, the moving points are its terminals and those of the selected parts,
            // and the targets are the terminals of every other placed part.
            List<Point> moving = new List<Point>();
            List<Point> targets = new List<Point>();
            if (part == null)
                moving.Add(point);

            foreach (UIElement element in systemCanvas.Children)
            {
                BasePart basePart = element as BasePart;
                // Children that are not parts, and parts with an ID of 0 or less such as the
                // Create outline, give no points.
                if (basePart == null || basePart.ID <= 0)
                    continue;
                // With part null nothing on the canvas moves, so every part's terminals are
                // targets.
                bool isMoving = part != null && (basePart == part || selectedParts.Contains(basePart));
                foreach (Panel terminals in new Panel[] { basePart.InputTerminals, basePart.OutputTerminals, basePart.AuxTerminals })
                {
                    foreach (Terminal terminal in terminals.Children)
                    {
                        // TerminalLocation is relative to the part, so the part's canvas position
                        // is added.
                        Point location = basePart.TerminalLocation(terminal);
                        location.Offset(Canvas.GetLeft(basePart), Canvas.GetTop(basePart));
                        if (isMoving)
                            moving.Add(location);
                        else
                            targets.Add(location);
                    }
                }
            }

            // When no pair is in range, the move comes back unchanged.
            Point snapped = move;
            double nearest = double.MaxValue;
            foreach (Point from in moving)
            {
                foreach (Point to in targets)
                {
                    // The distance is measured after the move. Both axes must be within range, and
                    // the nearest pair is chosen by the sum of both. Example: range 20, point
                    // (0,0), move (100,0) and a terminal at (115,8) give dx 15 and dy 8, so the
                    // result is (115,8).
                    double dx = to.X - (from.X + move.X);
                    double dy = to.Y - (from.Y + move.Y);
                    // The strict comparison keeps the first of several equally near pairs.
                    if (Math.Abs(dx) <= range && Math.Abs(dy) <= range && Math.Abs(dx) + Math.Abs(dy) < nearest)
                    {
                        nearest = Math.Abs(dx) + Math.Abs(dy);
                        snapped = new Point(move.X + dx, move.Y + dy);
                    }
                }
            }
            return snapped;
        }
    }
}
