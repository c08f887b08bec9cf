/*
 * Works out which wires to delete and which wire pairs to rejoin when parts and wires are removed,
 * and handles mouse-driven editing of parts, wires and drawn symbols on the system canvas.
 * WireUpdate walks the wire graph through each wire's StartWires, EndWires and terminals, growing
 * one deletion list over several ordered passes and recording surviving pairs in two parallel
 * lists. The tooltip handlers rebuild a Label every time they fire, so the text shows current
 * wiring. The symbol handlers snap the pointer to a 5-unit grid and reshape lines, labels and
 * rectangles. They read the symbol's left, top and p1 as the fixed corner, so those must describe
 * the shape's position before the drag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Input;

namespace PellaRen
{
    public partial class SystemTab : TabItem
    {
        /// <summary>
        /// Returns three lists. Index 0 holds every wire to delete: the ones passed in plus any
        /// found here. Indexes 1 and 2 are parallel lists, where wiresToConnect[i] and
        /// wiresToConnect2[i] are a surviving pair to join. The passes run in order: collect
        /// terminals, take wires left on a deleted terminal, spread deletion along chains, record
        /// junction pairs, then recheck terminals. Each pass reads the wires list that the earlier
        /// passes grew.
        /// </summary>
        public List<List<Wire>> WireUpdate(List<BaseUIElement> deleteList)
        {
            // Terminals are deduplicated with Contains, so a terminal reached twice is examined
            // only once in the later passes.
            List<Terminal> terminals = new List<Terminal>();
            List<Wire> wires = new List<Wire>();
            //pull terminals out of the parts to be deleted as well as wires directly to be deleted and dump them into respective lists
            foreach (BaseUIElement element in deleteList)
            {
                // Only BasePart and Wire elements take part; any other GeneralType in deleteList
                // is ignored here.
                if (element.Type == GeneralType.BasePart)
                {
                    BasePart basePart = element as BasePart;
                    // All three terminal groups are gathered, because a wire on an input, output
                    // or aux terminal loses that endpoint when the part goes.
                    foreach (Terminal terminal in basePart.InputTerminals.Children)
                    {
                        if (!terminals.Contains(terminal))
                            terminals.Add(terminal);
                    }
                    foreach (Terminal terminal in basePart.OutputTerminals.Children)
                    {
                        if (!terminals.Contains(terminal))
                            terminals.Add(terminal);
                    }
                    foreach (Terminal terminal in basePart.AuxTerminals.Children)
                    {
                        if (!terminals.Contains(terminal))
                            terminals.Add(terminal);
                    }
                }
                else if (element.Type == GeneralType.Wire)
                {
                    Wire wire = element as Wire;
                    // Wires named directly are added without a duplicate check; Except in the
                    // later passes treats the list as a set, so a repeat does not change which
                    // neighbours count as surviving.
                    wires.Add(wire);
                }
            }

            // wiresToConnect and wiresToConnect2 always grow together: each Add to one is paired
            // with an Add to the other, so an index in one names the partner in the other.
            List<Wire> wiresToConnect = new List<Wire>();
            List<Wire> wiresToConnect2 = new List<Wire>();
            // Scratch list reused by every pass, holding the neighbours of the current wire or
            // terminal that are not yet marked for deletion.
            List<Wire> elementsToCheck = new List<Wire>();
            //sift through the found terminals
            foreach (Terminal t in terminals)
            {
                Terminal terminal = t;
                // Except(wires) leaves only the unmarked wires at this terminal. With exactly one
                // left, it is marked for deletion; two are handled by the final terminal pass, and
                // three or more are left alone.
                elementsToCheck = GetWiresConnectedToTerminal(terminal).Except(wires).ToList();
                if (elementsToCheck.Count == 1)//if the terminal has one wire connecting to it
                {
                    wires.Add(elementsToCheck[0]);//add the wire to the list
                }
            }

            //sift through list of wires to determine which ones require connections 
            for (int x = 0; x < wires.Count; x++)
            {
                //check start wire end
                elementsToCheck = wires[x].StartWires.Except(wires).ToList();
                // Exactly one surviving wire at this end means a chain may continue through it.
                // The neighbour is pulled in only if it links back to this wire, and the end that
                // links back either has no terminal or has a terminal whose part is itself in
                // deleteList. A neighbour anchored on a surviving part is kept.
                if (elementsToCheck.Count == 1)//a wire is connected to the start of the wire
                {
                    // The null check guards a neighbour whose StartWires list is unset before
                    // Contains is called.
                    if(elementsToCheck[0].StartWires != null)
                        if (elementsToCheck[0].StartWires.Contains(wires[x]))
                        {
                            if (elementsToCheck[0].StartTerminal != null)
                            {
                                // FindPartByID resolves the terminal's owning part from
                                // basePartID, so it can be compared against the elements being
                                // removed.
                                if (elementsToCheck[0].StartWires.Contains(wires[x]) && deleteList.Contains(FindPartByID(elementsToCheck[0].StartTerminal.basePartID)))
                                {//the wire used to be connected to this wire, and was deleted in the explosion
                                    wires.Add(elementsToCheck[0]);
                                    // Setting x to 0 moves the scan back to the front, so wires
                                    // already passed are checked again against the grown list. The
                                    // loop increments next, so the scan resumes at index 1. The
                                    // loop ends once it walks to the end without adding anything.
                                    x = 0;
                                }
                            }
                            else
                            {
                                // No terminal at the linking end means a plain wire-to-wire joint.
                                // For example, if deleted wire A ends only at B, and B's
                                // StartWires lists A with no StartTerminal, then B is added. If
                                // B's far end meets only C in the same way, C follows on a later
                                // step.
                                wires.Add(elementsToCheck[0]);
                                x = 0;
                            }
                                
                        }
                    // Same test for a neighbour that links back through its EndWires, judged
                    // against its EndTerminal instead.
                    if (elementsToCheck[0].EndWires != null)
                        if (elementsToCheck[0].EndWires.Contains(wires[x]))
                        {
                            if (elementsToCheck[0].EndTerminal != null)
                            {
                                if (elementsToCheck[0].EndWires.Contains(wires[x]) && deleteList.Contains(FindPartByID(elementsToCheck[0].EndTerminal.basePartID)))
                                {//the wire used to be connected to this wire, and was deleted in the explosion
                                    wires.Add(elementsToCheck[0]);
                                    x = 0;
                                }
                            }
                            else
                            {
                                wires.Add(elementsToCheck[0]);
                                x = 0;
                            }
                                
                        }
                }
                //check end wire end
                elementsToCheck = wires[x].EndWires.Except(wires).ToList();
                // The same chain test for the end side; each wire is examined at both ends in one
                // iteration.
                if (elementsToCheck.Count == 1)//a wire is connected to the end of the wire
                {
                    if (elementsToCheck[0].StartWires != null)
                        if (elementsToCheck[0].StartWires.Contains(wires[x]))
                        {
                            if (elementsToCheck[0].StartTerminal != null)
                            {
                                if (elementsToCheck[0].StartWires.Contains(wires[x]) && deleteList.Contains(FindPartByID(elementsToCheck[0].StartTerminal.basePartID)))
                                {//the wire used to be connected to this wire, and was deleted in the explosion
                                    wires.Add(elementsToCheck[0]);
                                    x = 0;
                                }
                            }
                            else
                            {
                                wires.Add(elementsToCheck[0]);
                                x = 0;
                            }

                        }
                    if (elementsToCheck[0].EndWires != null)
                        if (elementsToCheck[0].EndWires.Contains(wires[x]))
                        {
                            if (elementsToCheck[0].EndTerminal != null)
                            {
                                if (elementsToCheck[0].EndWires.Contains(wires[x]) && deleteList.Contains(FindPartByID(elementsToCheck[0].EndTerminal.basePartID)))
                                {//the wire used to be connected to this wire, and was deleted in the explosion
                                    wires.Add(elementsToCheck[0]);
                                    x = 0;
                                }
                            }
                            else
                            {
                                wires.Add(elementsToCheck[0]);
                                x = 0;
                            }
                        }
                }
            }

            // Second pass over the finished deletion list. A junction end where exactly two
            // surviving wires meet becomes a pair to reconnect, so the two survivors can be joined
            // once the wire between them is gone.
            for (int x = 0; x < wires.Count; x++)
            {
                //check start wire end
                elementsToCheck = wires[x].StartWires.Except(wires).ToList();
                // StartTerminal == null limits this to wire-to-wire junctions; pairs sitting on a
                // deleted terminal are found in the terminal pass below.
                if (elementsToCheck.Count == 2 && wires[x].StartTerminal == null)//2 wires are connected to the start of the wire
                {
                    // A pair is stored once in either order. If A is already listed with partner
                    // B, a new (A, B) is skipped. If the pair arrives as (B, A), the second branch
                    // finds A with partner B and skips it too. Otherwise the pair is stored with
                    // the wire that is already known placed in wiresToConnect2.
                    if (wiresToConnect.Contains(elementsToCheck[0]))
                    {
                        if (wiresToConnect2[wiresToConnect.IndexOf(elementsToCheck[0])] != elementsToCheck[1])
                        {
                            wiresToConnect.Add(elementsToCheck[1]);
                            wiresToConnect2.Add(elementsToCheck[0]);
                        }
                    }
                    else if (wiresToConnect.Contains(elementsToCheck[1]))
                    {
                        if (wiresToConnect2[wiresToConnect.IndexOf(elementsToCheck[1])] != elementsToCheck[0])
                        {
                            wiresToConnect.Add(elementsToCheck[0]);
                            wiresToConnect2.Add(elementsToCheck[1]);
                        }
                    }
                    else
                    {
                        // Neither wire has been seen before, so the pair is stored in the order
                        // found.
                        wiresToConnect.Add(elementsToCheck[0]);
                        wiresToConnect2.Add(elementsToCheck[1]);
                    }
                }

                //check end wire end
                elementsToCheck = wires[x].EndWires.Except(wires).ToList();
                // Same junction test and pair bookkeeping for the wire's end side.
                if (elementsToCheck.Count == 2 && wires[x].EndTerminal == null)//2 wires are connected to the end of the wire
                {
                    if (wiresToConnect.Contains(elementsToCheck[0]))
                    {
                        if (wiresToConnect2[wiresToConnect.IndexOf(elementsToCheck[0])] != elementsToCheck[1])
                        {
                            wiresToConnect.Add(elementsToCheck[1]);
                            wiresToConnect2.Add(elementsToCheck[0]);
                        }
                    }
                    else if (wiresToConnect.Contains(elementsToCheck[1]))
                    {
                        if (wiresToConnect2[wiresToConnect.IndexOf(elementsToCheck[1])] != elementsToCheck[0])
                        {
                            wiresToConnect.Add(elementsToCheck[0]);
                            wiresToConnect2.Add(elementsToCheck[1]);
                        }
                    }
                    else
                    {
                        wiresToConnect.Add(elementsToCheck[0]);
                        wiresToConnect2.Add(elementsToCheck[1]);
                    }
                }
            }

            //double check to see if there are any wires that are connected to a remaining terminal that didn't show up as deleted earlier. 
            //also checks wires already in deletion list to make sure they need to be deleted
            foreach (Terminal t in terminals)
            {
                Terminal terminal = t;
                // Runs after the chain pass, so wires marked there are excluded. Two survivors on
                // a deleted part's terminal become a pair to join. A single survivor is marked for
                // deletion; this can happen once the chain pass has removed others at the same
                // terminal.
                elementsToCheck = GetWiresConnectedToTerminal(terminal).Except(wires).ToList();
                if (elementsToCheck.Count == 2)//2 wires are connected to the terminal
                {
                    if (wiresToConnect.Contains(elementsToCheck[0]))
                    {
                        if (wiresToConnect2[wiresToConnect.IndexOf(elementsToCheck[0])] != elementsToCheck[1])
                        {
                            wiresToConnect.Add(elementsToCheck[1]);
                            wiresToConnect2.Add(elementsToCheck[0]);
                        }
                    }
                    else if (wiresToConnect.Contains(elementsToCheck[1]))
                    {
                        if (wiresToConnect2[wiresToConnect.IndexOf(elementsToCheck[1])] != elementsToCheck[0])
                        {
                            wiresToConnect.Add(elementsToCheck[0]);
                            wiresToConnect2.Add(elementsToCheck[1]);
                        }
                    }
                    else
                    {
                        wiresToConnect.Add(elementsToCheck[0]);
                        wiresToConnect2.Add(elementsToCheck[1]);
                    }
                }
                else if (elementsToCheck.Count == 1)//a wire is connected to the terminal
                {
                    // Added after the junction pass, so this wire's own neighbours are not
                    // examined for pairs.
                    wires.Add(elementsToCheck[0]);
                }
            }

            // Callers read the result by position: [0] holds deletions, and [1] and [2] hold the
            // parallel pairs.
            return new List<List<Wire>> { wires, wiresToConnect, wiresToConnect2 };
        }

        /// <summary>
        /// Rebuilds the part's tooltip each time the event fires. It lists the subtype and ID and
        /// the z-order, then each non-empty terminal group with the wires and nets attached to each
        /// terminal.
        /// </summary>
        public void BasePartTooltip(object sender, RoutedEventArgs e)
        {
            // Reads OriginalSource and casts with as, so the handler expects the event to come
            // from a BasePart.
            BasePart basePart = e.OriginalSource as BasePart;
            Label toolTipLabel = new Label();
            toolTipLabel.Content = basePart.SubType.ToString() + " " + basePart.ID.ToString();
            // Content is an object, so each + appends to its string form and stores a new string
            // back.
            toolTipLabel.Content = toolTipLabel.Content + "\r\nZIndex = " + Canvas.GetZIndex(basePart);
            if(basePart.InputTerminals.Children.Count > 0)
            {
                toolTipLabel.Content = toolTipLabel.Content + "\r\nInput Terminals:";
                foreach (Terminal terminal in basePart.InputTerminals.Children)
                {
                    // One tab indents terminals under their group, and two tabs indent wires under
                    // their terminal.
                    toolTipLabel.Content = toolTipLabel.Content + "\r\n\tTerminal " + terminal.terminalNumber;
                    List<Wire> wires = GetWiresConnectedToTerminal(terminal);
                    foreach (Wire wire in wires)
                    {
                        toolTipLabel.Content = toolTipLabel.Content + "\r\n\t\tWire " + wire.ID + " (Net " + wire.Net + ")";
                    }
                }
            }
            if (basePart.OutputTerminals.Children.Count > 0)
            {

                toolTipLabel.Content = toolTipLabel.Content + "\r\nOutput Terminals:";
                foreach (Terminal terminal in basePart.OutputTerminals.Children)
                {
                    toolTipLabel.Content = toolTipLabel.Content + "\r\n\tTerminal " + terminal.terminalNumber;
                    List<Wire> wires = GetWiresConnectedToTerminal(terminal);
                    foreach (Wire wire in wires)
                    {
                        toolTipLabel.Content = toolTipLabel.Content + "\r\n\t\tWire " + wire.ID + " (Net " + wire.Net + ")";
                    }
                }
            }
            if (basePart.AuxTerminals.Children.Count > 0)
            {

                toolTipLabel.Content = toolTipLabel.Content + "\r\nAux Terminals:";
                foreach (Terminal terminal in basePart.AuxTerminals.Children)
                {
                    toolTipLabel.Content = toolTipLabel.Content + "\r\n\tTerminal " + terminal.terminalNumber;
                    List<Wire> wires = GetWiresConnectedToTerminal(terminal);
                    foreach (Wire wire in wires)
                    {
                        toolTipLabel.Content = toolTipLabel.Content + "\r\n\t\tWire " + wire.ID + " (Net " + wire.Net + ")";
                    }
                }
            }
            basePart.ToolTip = toolTipLabel;
        }

        public void WireTooltip(object sender, RoutedEventArgs e)
        {
            // Builds a wire's tooltip from its ID, point count and net, then the part at each
            // terminal end and the wires listed at each end.
            Wire wire = e.OriginalSource as Wire;
            Label toolTipLabel = new Label();
            toolTipLabel.Content = "Wire " + wire.ID.ToString() + " (" + wire.Polyline.Points.Count.ToString() + " Points)";
            toolTipLabel.Content = toolTipLabel.Content + "\r\nNet " + wire.Net.ToString();
            if (wire.StartTerminal != null)
            {
                // The terminal stores only its owner's basePartID; FindPartByID turns that into
                // the part whose SubType and ID are shown.
                BasePart part = FindPartByID(wire.StartTerminal.basePartID) as BasePart;
                toolTipLabel.Content = toolTipLabel.Content + "\r\nStart Terminal: " + part.SubType + " " + part.ID;
            }
            // Empty neighbour lists are skipped, so no "Start Wires" heading appears for a wire
            // with nothing at its start.
            if (wire.StartWires.Count > 0)
            {
                toolTipLabel.Content = toolTipLabel.Content + "\r\nStart Wires: ";
                foreach (Wire w in wire.StartWires)
                {
                    toolTipLabel.Content = toolTipLabel.Content + "\r\n\tWire " + w.ID.ToString();
                }
            }
            if (wire.EndTerminal != null)
            {
                BasePart part = FindPartByID(wire.EndTerminal.basePartID) as BasePart;
                toolTipLabel.Content = toolTipLabel.Content + "\r\nEnd Terminal: " + part.SubType + " " + part.ID;
            }
            if (wire.EndWires.Count > 0)
            {
                toolTipLabel.Content = toolTipLabel.Content + "\r\nEnd Wires: ";
                foreach (Wire w in wire.EndWires)
                {
                    toolTipLabel.Content = toolTipLabel.Content + "\r\n\tWire " + w.ID.ToString();
                }
            }
            wire.ToolTip = toolTipLabel;
        }

        public void SymbolMouseDown(object sender, RoutedEventArgs e)
        {
            Symbol symbol = e.Source as Symbol;
            // Stores the press position, in systemCanvas coordinates, on the symbol as
            // startingPoint.
            symbol.startingPoint = Mouse.GetPosition(systemCanvas);
        }

        /// <summary>
        /// Moves point 1 of a line symbol. The pointer is read in the symbol's own coordinates,
        /// matching the Line's X/Y, and snapped with Math.Round(v / 5) * 5. Math.Round rounds
        /// halves to even, so 12.5 snaps to 10 and 17.5 snaps to 20.
        /// </summary>
        public void LineResizePoint1(object sender, RoutedEventArgs e)
        {
            Symbol symbol = e.Source as Symbol;
            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                // With Ctrl held, the line is forced straight by locking the axis whose snapped
                // distance from point 2 is smaller. For example, point 2 at (0,0) and the pointer
                // at (12,48) snap to (10,50); since 10 <= 50, X1 = 0 and Y1 = 50, giving a
                // vertical line. Ties favour vertical.
                if (Math.Abs(Math.Round(Mouse.GetPosition(symbol).X / 5) * 5 - symbol.Line.X2) <= Math.Abs(Math.Round(Mouse.GetPosition(symbol).Y / 5) * 5 - symbol.Line.Y2))
                {
                    symbol.Line.X1 = symbol.Line.X2;
                    symbol.Line.Y1 = Math.Round(Mouse.GetPosition(symbol).Y / 5) * 5;
                }
                else
                {
                    symbol.Line.X1 = Math.Round(Mouse.GetPosition(symbol).X / 5) * 5;
                    symbol.Line.Y1 = symbol.Line.Y2;
                }
            }
            else
            {
                symbol.Line.X1 = Math.Round(Mouse.GetPosition(symbol).X / 5) * 5;
                symbol.Line.Y1 = Math.Round(Mouse.GetPosition(symbol).Y / 5) * 5;
            }
            // AdjustCaps is passed the symbol's own startCap, endCap and thickness, re-applying
            // them to the moved line.
            symbol.AdjustCaps(symbol.startCap, symbol.endCap, symbol.thickness);
        }
        /// <summary>
        /// Mirror of LineResizePoint1 for point 2: X1/Y1 stay fixed, and the same snap and Ctrl
        /// rule apply.
        /// </summary>
        public void LineResizePoint2(object sender, RoutedEventArgs e)
        {
            Symbol symbol = e.Source as Symbol;
            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                if (Math.Abs(symbol.Line.X1 - Math.Round(Mouse.GetPosition(symbol).X / 5) * 5) <= Math.Abs(symbol.Line.Y1 - Math.Round(Mouse.GetPosition(symbol).Y / 5) * 5))
                {
                    symbol.Line.X2 = symbol.Line.X1;
                    symbol.Line.Y2 = Math.Round(Mouse.GetPosition(symbol).Y / 5) * 5;
                }
                else
                {
                    symbol.Line.X2 = Math.Round(Mouse.GetPosition(symbol).X / 5) * 5;
                    symbol.Line.Y2 = symbol.Line.Y1;
                }
            }
            else
            {
                symbol.Line.X2 = Math.Round(Mouse.GetPosition(symbol).X / 5) * 5;
                symbol.Line.Y2 = Math.Round(Mouse.GetPosition(symbol).Y / 5) * 5;
            }
            symbol.AdjustCaps(symbol.startCap, symbol.endCap, symbol.thickness);
        }

        /// <summary>
        /// Resizes a text label by its bottom-right handle against the anchor corner (left, top).
        /// When the snapped pointer moves left of or above the anchor, the label flips: its canvas
        /// position moves to the pointer and the anchor becomes the far edge, so width and height
        /// stay non-negative.
        /// </summary>
        public void LabelResizeBottomRight(object sender, RoutedEventArgs e)
        {
            Symbol symbol = e.Source as Symbol;
            symbol.Label.BorderBrush = Brushes.Black;
            symbol.Label.BorderThickness = new Thickness(1);

            // For example, with left at 100, pointer X 137 snaps to 135, giving width 35. Pointer
            // X 62 snaps to 60, so the label moves to 60 and its width is 100 - 60 = 40.
            if (Math.Round(Mouse.GetPosition(systemCanvas).X / 5) * 5 - symbol.left >= 0)
            {
                Canvas.SetLeft(symbol, symbol.left);
                // Unlike the rectangle handlers there is no minimum here, so a pointer that snaps
                // onto left gives width 0.
                symbol.TextBlock.Width = Math.Round(Mouse.GetPosition(systemCanvas).X/5) * 5 - Canvas.GetLeft(symbol);
            }
            else
            {
                Canvas.SetLeft(symbol, Math.Round(Mouse.GetPosition(systemCanvas).X / 5) * 5);
                symbol.TextBlock.Width = symbol.left - Canvas.GetLeft(symbol);
            }
            // TextBox is given the same size as TextBlock, so either one shows at the size just
            // set.
            symbol.TextBox.Width = symbol.TextBlock.Width;

            if (Math.Round(Mouse.GetPosition(systemCanvas).Y / 5) * 5 - symbol.top >= 0)
            {
                Canvas.SetTop(symbol, symbol.top);
                symbol.TextBlock.Height = Math.Round(Mouse.GetPosition(systemCanvas).Y / 5) * 5 - Canvas.GetTop(symbol);
            }
            else
            {
                Canvas.SetTop(symbol, Math.Round(Mouse.GetPosition(systemCanvas).Y / 5) * 5);
                symbol.TextBlock.Height = symbol.top - Canvas.GetTop(symbol);
            }
            symbol.TextBox.Height = symbol.TextBlock.Height;

            // NaN is WPF's Auto size, letting the symbol take its size from the resized inner
            // element instead of a fixed Width and Height.
            symbol.Width = double.NaN;
            symbol.Height = double.NaN;
        }

        /// <summary>
        /// Text edits go through the undo/redo stack as a ChangeText command rather than being
        /// applied directly, then the undo and redo buttons are refreshed to match the new stack.
        /// </summary>
        public void UpdateText(object sender, RoutedEventArgs e)
        {
            ChangeText changeTextCommand = new ChangeText(this, e.Source as Symbol);
            undoRedoStack.Execute(changeTextCommand);
            UpdateUndoRedoButtons();
        }

        /// <summary>
        /// Drags the top-left corner of a rectangle symbol. The fixed opposite edges are
        /// symbol.left + p1.X horizontally and symbol.top + p1.Y vertically, in canvas coordinates.
        /// </summary>
        public void RectangleResizeTopLeft(object sender, RoutedEventArgs e)
        {
            Symbol symbol = e.Source as Symbol;

            // For example, left 100 and p1.X 50 put the right edge at 150. Pointer X 121 snaps to
            // 120, so the symbol moves to 120 with width 30. A pointer at 150 gives width 0, which
            // is raised to 5 so the rectangle keeps a visible width.
            if (symbol.p1.X + symbol.left - Math.Round(Mouse.GetPosition(systemCanvas).X / 5) * 5 >= 0)
            {
                Canvas.SetLeft(symbol, Math.Round(Mouse.GetPosition(systemCanvas).X / 5) * 5);
                symbol.Rectangle.Width = symbol.p1.X + symbol.left - Canvas.GetLeft(symbol);
                if (symbol.Rectangle.Width == 0)
                {
                    symbol.Rectangle.Width = 5;
                }
            }
            else
            {
                // The pointer is past the fixed edge, so the rectangle flips to start at that
                // edge. Its width is the snapped pointer position measured from the symbol itself
                // rather than from the canvas.
                Canvas.SetLeft(symbol, symbol.left + symbol.p1.X);
                symbol.Rectangle.Width = Math.Round(Mouse.GetPosition(symbol).X / 5) * 5;
            }
            if (symbol.p1.Y + symbol.top - Math.Round(Mouse.GetPosition(systemCanvas).Y / 5) * 5 >= 0)
            {
                Canvas.SetTop(symbol, Math.Round(Mouse.GetPosition(systemCanvas).Y / 5) * 5);
                symbol.Rectangle.Height = symbol.p1.Y + symbol.top - Canvas.GetTop(symbol);
                if (symbol.Rectangle.Height == 0)
                {
                    symbol.Rectangle.Height = 5;
                }
            }
            else
            {
                Canvas.SetTop(symbol, symbol.top + symbol.p1.Y);
                symbol.Rectangle.Height = Math.Round(Mouse.GetPosition(symbol).Y / 5) * 5;
            }


            // Auto size again, so the symbol follows the Rectangle's new Width and Height.
            symbol.Width = double.NaN;
            symbol.Height = double.NaN;
        }
        /// <summary>
        /// Drags the bottom-right corner with (left, top) as the fixed corner. The logic matches
        /// LabelResizeBottomRight, but it sizes the Rectangle and applies the 5-unit minimum only
        /// when the pointer is on or beyond the anchor.
        /// </summary>
        public void RectangleResizeBottomRight(object sender, RoutedEventArgs e)
        {
            Symbol symbol = e.Source as Symbol;

            if (Math.Round(Mouse.GetPosition(systemCanvas).X / 5) * 5 - symbol.left >= 0)
            {
                Canvas.SetLeft(symbol, symbol.left);
                symbol.Rectangle.Width = Math.Round(Mouse.GetPosition(systemCanvas).X / 5) * 5 - Canvas.GetLeft(symbol);
                if (symbol.Rectangle.Width == 0)
                {
                    symbol.Rectangle.Width = 5;
                }
            }
            else
            {
                Canvas.SetLeft(symbol, Math.Round(Mouse.GetPosition(systemCanvas).X / 5) * 5);
                symbol.Rectangle.Width = symbol.left - Canvas.GetLeft(symbol);
            }
            if (Math.Round(Mouse.GetPosition(systemCanvas).Y / 5) * 5 - symbol.top >= 0)
            {
                Canvas.SetTop(symbol, symbol.top);
                symbol.Rectangle.Height = Math.Round(Mouse.GetPosition(systemCanvas).Y / 5) * 5 - Canvas.GetTop(symbol);
                if (symbol.Rectangle.Height == 0)
                {
                    symbol.Rectangle.Height = 5;
                }
            }
            else
            {
                Canvas.SetTop(symbol, Math.Round(Mouse.GetPosition(systemCanvas).Y / 5) * 5);
                symbol.Rectangle.Height = symbol.top - Canvas.GetTop(symbol);
            }
            symbol.Width = double.NaN;
            symbol.Height = double.NaN;
        }
        /// <summary>
        /// Bottom-left corner. The horizontal part follows RectangleResizeTopLeft, with the right
        /// edge at left + p1.X fixed; the vertical part follows RectangleResizeBottomRight, with
        /// top fixed.
        /// </summary>
        public void RectangleResizeBottomLeft(object sender, RoutedEventArgs e)
        {
            Symbol symbol = e.Source as Symbol;

            if (symbol.p1.X + symbol.left - Math.Round(Mouse.GetPosition(systemCanvas).X / 5) * 5 >= 0)
            {
                Canvas.SetLeft(symbol, Math.Round(Mouse.GetPosition(systemCanvas).X / 5) * 5);
                symbol.Rectangle.Width = symbol.p1.X + symbol.left - Canvas.GetLeft(symbol);
                if (symbol.Rectangle.Width == 0)
                {
                    symbol.Rectangle.Width = 5;
                }
            }
            else
            {
                Canvas.SetLeft(symbol, symbol.left + symbol.p1.X);
                symbol.Rectangle.Width = Math.Round(Mouse.GetPosition(symbol).X / 5) * 5;
            }
            if (Math.Round(Mouse.GetPosition(systemCanvas).Y/5) * 5 - symbol.top >= 0)
            {
                Canvas.SetTop(symbol, symbol.top);
                symbol.Rectangle.Height = Math.Round(Mouse.GetPosition(systemCanvas).Y / 5) * 5 - Canvas.GetTop(symbol);
                if (symbol.Rectangle.Height == 0)
                {
                    symbol.Rectangle.Height = 5;
                }
            }
            else
            {
                Canvas.SetTop(symbol, Math.Round(Mouse.GetPosition(systemCanvas).Y / 5) * 5);
                symbol.Rectangle.Height = symbol.top - Canvas.GetTop(symbol);
            }
            symbol.Width = double.NaN;
            symbol.Height = double.NaN;
        }
        /// <summary>
        /// Top-right corner. The horizontal part follows RectangleResizeBottomRight, with left
        /// fixed; the vertical part follows RectangleResizeTopLeft, with the bottom at top + p1.Y
        /// fixed.
        /// </summary>
        public void RectangleResizeTopRight(object sender, RoutedEventArgs e)
        {
            Symbol symbol = e.Source as Symbol;

            if (Math.Round(Mouse.GetPosition(systemCanvas).X / 5) * 5 - symbol.left >= 0)
            {
                Canvas.SetLeft(symbol, symbol.left);
                symbol.Rectangle.Width = Math.Round(Mouse.GetPosition(systemCanvas).X / 5) * 5 - Canvas.GetLeft(symbol);
                if (symbol.Rectangle.Width == 0)
                {
                    symbol.Rectangle.Width = 5;
                }
            }
            else
            {
                Canvas.SetLeft(symbol, Math.Round(Mouse.GetPosition(systemCanvas).X / 5) * 5);
                symbol.Rectangle.Width =  symbol.left - Canvas.GetLeft(symbol);
            }
            // For example, top 40 and p1.Y 60 fix the bottom at 100. Pointer Y 83 snaps to 85, so
            // top moves to 85 and the height is 100 - 85 = 15.
            if (symbol.p1.Y + symbol.top - Math.Round(Mouse.GetPosition(systemCanvas).Y / 5) * 5 >= 0)
            {
                Canvas.SetTop(symbol, Math.Round(Mouse.GetPosition(systemCanvas).Y / 5) * 5);
                symbol.Rectangle.Height = symbol.p1.Y + symbol.top - Canvas.GetTop(symbol);
                if(symbol.Rectangle.Height == 0)
                {
                    symbol.Rectangle.Height = 5;
                }
            }
            else
            {
                Canvas.SetTop(symbol, symbol.top + symbol.p1.Y);
                symbol.Rectangle.Height = Math.Round(Mouse.GetPosition(symbol).Y / 5) * 5;
            }
            symbol.Width = double.NaN;
            symbol.Height = double.NaN;
        }
    }
}
