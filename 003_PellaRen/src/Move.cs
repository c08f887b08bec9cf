/*
 * Records a move of a selection of parts, symbols and wires on a system tab's canvas so that it
 * can be undone and redone. When Execute runs, the elements already sit at their moved positions,
 * so Execute only stores those positions. Undo subtracts the stored delta from each element's
 * canvas position and Redo adds it back. Wires are handled by index: wires, oldPoints and
 * newPoints line up position by position. A wire whose new point list has fewer than two points is
 * spliced out of the wire graph and taken off the canvas; Undo relinks it and puts it back. Each
 * method ends by asking the tab to recompute wire points.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PellaRen {

    /// <summary>
    /// Undoable move command that owns its lists of parts and symbols but keeps the wire and point
    /// lists as the same objects the caller passed in.
    /// </summary>
    internal class Move : IDiagramCommand {

        private SystemTab tab;
        private double deltaX;
        private double deltaY;
        /// <summary>
        /// Filled by copying in the constructor, so later changes to the caller's selection
        /// collections do not change which parts this command shifts.
        /// </summary>
        private List<BasePart> parts = new List<BasePart>();
        private List<Symbol> symbols = new List<Symbol>();
        /// <summary>
        /// Index i here matches index i in oldPoints and newPoints, and all three lists are read in
        /// step by that index.
        /// </summary>
        private List<Wire> wires = new List<Wire>();
        /// <summary>
        /// Routes to put back on Undo, one collection per wire.
        /// </summary>
        private List<PointCollection> oldPoints = new List<PointCollection>();
        /// <summary>
        /// Routes for Execute and Redo; a collection with zero or one point marks the wire for
        /// splicing out instead of rerouting.
        /// </summary>
        private List<PointCollection> newPoints = new List<PointCollection>();

        /// <summary>
        /// Parts and symbols are copied item by item into the command's own lists, while the wire
        /// and point lists are assigned directly, so the command and the caller share them.
        /// </summary>
        public Move(SystemTab systemTab, ObservableCollection<BasePart> listParts, ObservableCollection<Symbol> listSymbols, double xChange, double yChange,
                        List<Wire> wirelist, List<PointCollection> oldPointsList, List<PointCollection> newPointsList) {

            tab = systemTab;
            foreach (BasePart part in listParts) {
                parts.Add(part);
            }
            foreach (Symbol symbol in listSymbols) {
                symbols.Add(symbol);
            }
            deltaX = xChange;
            deltaY = yChange;
            wires = wirelist;
            oldPoints = oldPointsList;
            newPoints = newPointsList;
        }

        /// <summary>
        /// Changes no canvas positions; it copies the current canvas offsets into the cached left
        /// and top fields, commits each wire's new route or removes a collapsed wire, and then
        /// refreshes wire points on the tab.
        /// </summary>
        public void Execute() {
            MainWindow.debugWrite("Execute: Move delta (" + deltaX.ToString() + "," + deltaY.ToString() + ")\r\n");

            foreach (BasePart part in parts) {

                part.left = Canvas.GetLeft(part);
                part.top = Canvas.GetTop(part);
                MainWindow.debugWrite("\t" + part.SubType.ToString() + " " + part.ID + "\r\n");
            }

            for (int i = 0; i < wires.Count; i++) {
                // Two or more points keep the wire and replace its stored route with a fresh
                // collection, so the stored route is never the same object as newPoints[i], which
                // Redo reads again later.
                if (newPoints[i].Count > 1) {

                    wires[i].points = new PointCollection();
                    foreach (Point p in newPoints[i]) wires[i].points.Add(p);

                    MainWindow.debugWrite("\tWire " + wires[i].ID.ToString() + "\r\n");
                } else {
                    // A collapsed wire is spliced out only when at least one of its ends lacks a
                    // terminal; with terminals at both ends the wire is left untouched.
                    if (wires[i].StartTerminal == null || wires[i].EndTerminal == null) {

                        // If neither end has a terminal this stays null, and no terminal is
                        // copied onto the neighbours' empty terminal slots.
                        Terminal connectingTerminal = null;
                        if (wires[i].StartTerminal != null) {
                            connectingTerminal = wires[i].StartTerminal;
                        } else if (wires[i].EndTerminal != null) {
                            connectingTerminal = wires[i].EndTerminal;
                        }
                        // The start neighbours are copied into a separate list before any
                        // neighbour list is edited, and that copy is what gets handed on to the
                        // end neighbours.
                        List<Wire> startConnections = new List<Wire>();
                        List<Wire> endConnections = new List<Wire>();
                        foreach (Wire w in wires[i].StartWires) {
                            startConnections.Add(w);
                        }
                        // Example: in a chain A-B-C where B is this wire, A is at its start and C
                        // at its end, C loses its link to B and gains A, and an empty terminal
                        // slot on that side of C receives the connecting terminal.
                        foreach (Wire w in wires[i].EndWires) {
                            // Only the first matching side of the neighbour is relinked, so if it
                            // links to this wire at its start, its end list is not checked.
                            if (w.StartWires.Contains(wires[i])) {
                                w.StartWires.Remove(wires[i]);
                                foreach (Wire startConnection in startConnections) {
                                    w.StartWires.Add(startConnection);
                                }
                                if (connectingTerminal != null && w.StartTerminal == null) {
                                    w.StartTerminal = connectingTerminal;
                                }
                            } else if (w.EndWires.Contains(wires[i])) {
                                w.EndWires.Remove(wires[i]);
                                foreach (Wire startConnection in startConnections) {
                                    w.EndWires.Add(startConnection);
                                }
                                if (connectingTerminal != null && w.EndTerminal == null) {
                                    w.EndTerminal = connectingTerminal;
                                }
                            }
                            // Every end neighbour is collected, whether or not it was relinked, so
                            // it can be handed on to the start neighbours.
                            endConnections.Add(w);
                        }
                        // Mirror step: in A-B-C, A's link to B is replaced by C, so A and C now
                        // point straight at each other.
                        foreach (Wire w in startConnections) {
                            if (w.StartWires.Contains(wires[i])) {
                                w.StartWires.Remove(wires[i]);
                                foreach (Wire endConnection in endConnections) {
                                    w.StartWires.Add(endConnection);
                                }
                                if (connectingTerminal != null && w.StartTerminal == null) {
                                    w.StartTerminal = connectingTerminal;
                                }
                            } else if (w.EndWires.Contains(wires[i])) {
                                w.EndWires.Remove(wires[i]);
                                foreach (Wire endConnection in endConnections) {
                                    w.EndWires.Add(endConnection);
                                }
                                if (connectingTerminal != null && w.EndTerminal == null) {
                                    w.EndTerminal = connectingTerminal;
                                }
                            }
                        }
                        // The wire's own StartWires and EndWires are left unchanged; Undo reads
                        // them to rebuild the links.
                        tab.systemCanvas.Children.Remove(wires[i]);
                    }
                }
            }

            // Symbols are already at their moved positions as well, so only their cached fields
            // are synced.
            foreach (Symbol symbol in symbols) {

                symbol.left = Canvas.GetLeft(symbol);
                symbol.top = Canvas.GetTop(symbol);
                MainWindow.debugWrite("\t" + symbol.SubType.ToString() + " " + symbol.ID + "\r\n");
            }
            // Called last, after positions and links have been updated.
            tab.UpdateWirePoints();
        }

        /// <summary>
        /// Assumes every element sits at its moved position; subtracting the delta returns it, so
        /// with a delta of (20, -10) a part at (120, 40) goes back to (100, 50).
        /// </summary>
        public void Undo() {
            MainWindow.debugWrite("Undo: Move delta (" + deltaX.ToString() + "," + deltaY.ToString() + ")\r\n");

            foreach (BasePart part in parts) {

                Canvas.SetLeft(part, Canvas.GetLeft(part) - deltaX);
                Canvas.SetTop(part, Canvas.GetTop(part) - deltaY);

                part.left = Canvas.GetLeft(part);
                part.top = Canvas.GetTop(part);
                MainWindow.debugWrite("\t" + part.SubType.ToString() + " " + part.ID + "\r\n");
            }

            for (int i = 0; i < wires.Count; i++) {
                // A wire missing from the canvas is treated as one that Execute or Redo spliced
                // out; it is added back and its neighbours' links are rebuilt from the wire's own
                // unchanged neighbour lists.
                if (!tab.systemCanvas.Children.Contains(wires[i])) {
                    tab.systemCanvas.Children.Add(wires[i]);

                    // Starts as a fresh Terminal, so when neither end has a terminal it matches no
                    // neighbour's terminal; startConnected records whether the terminal came from
                    // the start end (true) or the end end (false).
                    Terminal connectingTerminal = new Terminal();
                    bool startConnected = true;
                    if (wires[i].StartTerminal != null) {
                        connectingTerminal = wires[i].StartTerminal;
                    } else if (wires[i].EndTerminal != null) {
                        connectingTerminal = wires[i].EndTerminal;
                        startConnected = false;
                    }

                    List<Wire> startConnections = new List<Wire>();
                    List<Wire> endConnections = new List<Wire>();
                    foreach (Wire w in wires[i].StartWires) {
                        // A start neighbour is treated as spliced only if it holds every end
                        // neighbour of this wire; those links are then swapped back for the single
                        // link to this wire. With no end neighbours that test says nothing, so the
                        // spliced end is the one that was given the connecting terminal.
                        if (!wires[i].EndWires.Except(w.StartWires).Any() && (wires[i].EndWires.Any() || w.StartTerminal == connectingTerminal)) {
                            // The set difference strips out every end neighbour that the splice
                            // added, and the single link back to this wire is then appended.
                            w.StartWires = w.StartWires.Except(wires[i].EndWires).ToList();
                            w.StartWires.Add(wires[i]);
                            // The terminal is cleared only when it came from the wire's end
                            // terminal, that is, from the side opposite these start neighbours.
                            if (connectingTerminal != null && w.StartTerminal == connectingTerminal && startConnected == false) {
                                w.StartTerminal = null;
                            }
                        }
                        // Example: after A-B-C was spliced, A.EndWires holds C, and C is all of
                        // B's end neighbours, so A.EndWires becomes {B} again.
                        if (!wires[i].EndWires.Except(w.EndWires).Any() && (wires[i].EndWires.Any() || w.EndTerminal == connectingTerminal)) {
                            w.EndWires = w.EndWires.Except(wires[i].EndWires).ToList();
                            w.EndWires.Add(wires[i]);
                            if (connectingTerminal != null && w.EndTerminal == connectingTerminal && startConnected == false) {
                                w.EndTerminal = null;
                            }
                        }
                    }
                    // Mirror of the loop above for end neighbours: it tests against this wire's
                    // start neighbours and clears the terminal only when it came from the wire's
                    // start.
                    foreach (Wire w in wires[i].EndWires) {
                        if (!wires[i].StartWires.Except(w.StartWires).Any() && (wires[i].StartWires.Any() || w.StartTerminal == connectingTerminal)) {
                            w.StartWires = w.StartWires.Except(wires[i].StartWires).ToList();
                            w.StartWires.Add(wires[i]);
                            if (connectingTerminal != null && w.StartTerminal == connectingTerminal && startConnected == true) {
                                w.StartTerminal = null;
                            }
                        }
                        if (!wires[i].StartWires.Except(w.EndWires).Any() && (wires[i].StartWires.Any() || w.EndTerminal == connectingTerminal)) {
                            w.EndWires = w.EndWires.Except(wires[i].StartWires).ToList();
                            w.EndWires.Add(wires[i]);
                            if (connectingTerminal != null && w.EndTerminal == connectingTerminal && startConnected == true) {
                                w.EndTerminal = null;
                            }
                        }
                    }
                }

                //  Update wire
                wires[i].Polyline.Points = new PointCollection();
                // Every wire gets its old route back, spliced or not; the polyline and the stored
                // points each get their own new collection filled from oldPoints[i].
                wires[i].points = new PointCollection();
                foreach (Point p in oldPoints[i]) {
                    wires[i].Polyline.Points.Add(p);
                    wires[i].points.Add(p);
                }
                MainWindow.debugWrite("\tWire " + wires[i].ID.ToString() + "\r\n");
            }

            // Symbols are shifted back the same way as parts, from their current canvas offsets.
            foreach (Symbol symbol in symbols) {
                
                Canvas.SetLeft(symbol, Canvas.GetLeft(symbol) - deltaX);
                Canvas.SetTop(symbol, Canvas.GetTop(symbol) - deltaY);

                symbol.left = Canvas.GetLeft(symbol);
                symbol.top = Canvas.GetTop(symbol);
                MainWindow.debugWrite("\t" + symbol.SubType.ToString() + " " + symbol.ID + "\r\n");
            }

            // Recomputed after the relinking and restored routes, so the tab's points match the
            // state before the move.
            tab.UpdateWirePoints();
        }

        /// <summary>
        /// Repeats the move after an Undo: parts and symbols are shifted forward by the delta from
        /// their current positions, and each wire is rerouted or spliced by the same rules as in
        /// Execute.
        /// </summary>
        public void Redo() {
            MainWindow.debugWrite("Redo: Move delta (" + deltaX.ToString() + "," + deltaY.ToString() + ")\r\n");

            foreach (BasePart part in parts) {
                
                Canvas.SetLeft(part, Canvas.GetLeft(part) + deltaX);
                Canvas.SetTop(part, Canvas.GetTop(part) + deltaY);

                part.left = Canvas.GetLeft(part);
                part.top = Canvas.GetTop(part);
                MainWindow.debugWrite("\t" + part.SubType.ToString() + " " + part.ID + "\r\n");
            }

            for (int i = 0; i < wires.Count; i++) {
                
                // Unlike Execute, the visible polyline is rebuilt as well, since Undo left it
                // showing the old route.
                if (newPoints[i].Count > 1) {
                    wires[i].Polyline.Points = new PointCollection();
                    wires[i].points = new PointCollection();
                    foreach (Point p in newPoints[i]) {
                        wires[i].Polyline.Points.Add(p);
                        wires[i].points.Add(p);
                    }
                } else {
                    // Same splice as in Execute: the neighbours on each side are linked to each
                    // other, empty terminal slots take the wire's terminal, and the wire leaves
                    // the canvas but keeps its own neighbour lists for a later Undo.
                    if (wires[i].StartTerminal == null || wires[i].EndTerminal == null) {

                        Terminal connectingTerminal = null;
                        if (wires[i].StartTerminal != null) {
                            connectingTerminal = wires[i].StartTerminal;
                        } else if (wires[i].EndTerminal != null) {
                            connectingTerminal = wires[i].EndTerminal;
                        }
                        List<Wire> startConnections = new List<Wire>();
                        List<Wire> endConnections = new List<Wire>();
                        foreach (Wire w in wires[i].StartWires) {
                            startConnections.Add(w);
                        }
                        foreach (Wire w in wires[i].EndWires) {
                            if (w.StartWires.Contains(wires[i])) {
                                w.StartWires.Remove(wires[i]);
                                foreach (Wire startConnection in startConnections) {
                                    w.StartWires.Add(startConnection);
                                }
                                if (connectingTerminal != null && w.StartTerminal == null) {
                                    w.StartTerminal = connectingTerminal;
                                }
                            } else if (w.EndWires.Contains(wires[i])) {
                                w.EndWires.Remove(wires[i]);
                                foreach (Wire startConnection in startConnections) {
                                    w.EndWires.Add(startConnection);
                                }
                                if (connectingTerminal != null && w.EndTerminal == null) {
                                    w.EndTerminal = connectingTerminal;
                                }
                            }
                            endConnections.Add(w);
                        }
                        foreach (Wire w in startConnections) {
                            if (w.StartWires.Contains(wires[i])) {
                                w.StartWires.Remove(wires[i]);
                                foreach (Wire endConnection in endConnections) {
                                    w.StartWires.Add(endConnection);
                                }
                                if (connectingTerminal != null && w.StartTerminal == null) {
                                    w.StartTerminal = connectingTerminal;
                                }
                            } else if (w.EndWires.Contains(wires[i])) {
                                w.EndWires.Remove(wires[i]);
                                foreach (Wire endConnection in endConnections) {
                                    w.EndWires.Add(endConnection);
                                }
                                if (connectingTerminal != null && w.EndTerminal == null) {
                                    w.EndTerminal = connectingTerminal;
                                }
                            }
                        }
                        tab.systemCanvas.Children.Remove(wires[i]);
                    }
                }
                MainWindow.debugWrite("\tWire " + wires[i].ID.ToString() + "\r\n");
            }

            foreach (Symbol symbol in symbols) {

                Canvas.SetLeft(symbol, Canvas.GetLeft(symbol) + deltaX);
                Canvas.SetTop(symbol, Canvas.GetTop(symbol) + deltaY);

                symbol.left = Canvas.GetLeft(symbol);
                symbol.top = Canvas.GetTop(symbol);
                MainWindow.debugWrite("\t" + symbol.SubType.ToString() + " " + symbol.ID + "\r\n");
            }

            tab.UpdateWirePoints();
        }

        /// <summary>
        /// One moved part gives its type name; any other count, including zero when only symbols
        /// moved, gives the number of parts, for example "Group Move 3". Symbols are not counted.
        /// </summary>
        public string Title {
            get {
                if (parts.Count == 1)
                    return "Move " + parts[0].GetType().ToString();
                else
                    return "Group Move " + parts.Count.ToString();
            }
            set { }
        }
        
        /// <summary>
        /// Always 0; the setter discards any value.
        /// </summary>
        public int Grouping {
            get { return 0; }
            set { }
        }
    } //End command Move
} //End namespace
