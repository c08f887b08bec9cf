/*
 * Records a resize of one diagram element, either a base part or a symbol, so that it can be
 * undone and redone. The constructor takes the element's current state as the resized state and
 * reads the earlier state from fields that still hold it: the width and height thumbs for a part,
 * and the cached p1, p2, left and top for a symbol. Execute copies the new state into those
 * fields. Undo and Redo apply the old or the new state, and for parts they also lay out terminals,
 * buttons, labels and attached wires again. Only parts carry wires; for a symbol the wire lists
 * stay empty.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PellaRen {

    /// <summary>
    /// Undoable resize of a single element; what it stores depends on whether the element is a part
    /// or a symbol.
    /// </summary>
    internal class Resize : IDiagramCommand {

        private BaseUIElement buie;
        /// <summary>
        /// Size change of a part; Undo subtracts it from the current size and Redo adds it.
        /// </summary>
        private double deltaWidth;
        private double deltaHeight;

        /// <summary>
        /// For a Line, p1 and p2 are its end points; a Label or Rectangle uses only p1, with X as
        /// the width and Y as the height.
        /// </summary>
        private Point p1old = new Point();
        private Point p2old = new Point();
        private Point p1new = new Point();
        private Point p2new = new Point();
        /// <summary>
        /// The old offsets come from the symbol's cached left and top, and the new ones from its
        /// canvas position at construction.
        /// </summary>
        private double leftold = 0;
        private double topold = 0;
        private double leftnew = 0;
        private double topnew = 0;

        /// <summary>
        /// Filled only for base parts; index i lines up with oldPoints and newPoints.
        /// </summary>
        private List<Wire> wires = new List<Wire>();
        private List<PointCollection> oldPoints = new List<PointCollection>();
        private List<PointCollection> newPoints = new List<PointCollection>();

        /// <summary>
        /// The new canvas position is captured for every element type, but each branch below saves
        /// a different kind of before-and-after state.
        /// </summary>
        public Resize(BaseUIElement resizePart, List<Wire> wirelist, List<PointCollection> oldPointsList, List<PointCollection> newPointsList) {

            buie = resizePart;
            leftnew = Canvas.GetLeft(buie as System.Windows.UIElement);
            topnew = Canvas.GetTop(buie as System.Windows.UIElement);
            if (buie.Type == GeneralType.BasePart) {
                BasePart newBuie = buie as BasePart;
                // The thumbs still hold the earlier size; for example, a Width of 150 with
                // widthThumb 100 gives a deltaWidth of 50.
                deltaWidth = newBuie.Width - newBuie.widthThumb;
                deltaHeight = newBuie.Height - newBuie.heightThumb;
                wires = wirelist;
                oldPoints = oldPointsList;
                newPoints = newPointsList;
            } else if (buie.Type == GeneralType.Symbol) {
                Symbol newBuie = buie as Symbol;
                p1old = newBuie.p1;
                p2old = newBuie.p2;
                leftold = newBuie.left;
                topold = newBuie.top;
                // For a Line, the new end points are read from the drawn line and its caps are
                // redrawn to fit them.
                if (newBuie.SubType == SubType.Line) {
                    p1new = new Point(newBuie.Line.X1, newBuie.Line.Y1);
                    p2new = new Point(newBuie.Line.X2, newBuie.Line.Y2);
                    newBuie.AdjustCaps(newBuie.startCap, newBuie.endCap, newBuie.thickness);
                } else if (newBuie.SubType == SubType.Label) {
                    // For a Label or a Rectangle only p1new is set, with the width in X and the
                    // height in Y; p2new stays at (0, 0).
                    p1new = new Point(newBuie.TextBlock.Width, newBuie.TextBlock.Height);
                } else if (newBuie.SubType == SubType.Rectangle) {
                    p1new = new Point(newBuie.Rectangle.Width, newBuie.Rectangle.Height);
                }
            }
        }

        /// <summary>
        /// Commits the new state so that the cached fields match the screen; nothing is moved on
        /// the canvas.
        /// </summary>
        public void Execute() {
            if (buie.Type == GeneralType.BasePart) {
                BasePart newBuie = buie as BasePart;
                // Setting the thumbs to the current size makes the next resize measure its delta
                // from this size.
                newBuie.widthThumb = newBuie.Width;
                newBuie.heightThumb = newBuie.Height;
                for (int i = 0; i < wires.Count; i++) {
                    wires[i].points = new PointCollection();
                    // Only the stored points are replaced; the polyline itself is not changed
                    // here.
                    foreach (Point p in newPoints[i]) wires[i].points.Add(p);
                }
            } else if (buie.Type == GeneralType.Symbol) {
                Symbol newBuie = buie as Symbol;
                newBuie.left = leftnew;
                newBuie.top = topnew;
                newBuie.p1 = p1new;
                newBuie.p2 = p2new;
                // Runs for every symbol subtype and makes the text box ten units larger than the
                // text block in each direction.
                newBuie.TextBox.Width = newBuie.TextBlock.Width + 10;
                newBuie.TextBox.Height = newBuie.TextBlock.Height + 10;
            }
        } //End Execute

        /// <summary>
        /// Applies the delta in reverse to the current size, so it depends on the part still being
        /// at its resized size when called.
        /// </summary>
        public void Undo() {
            if (buie.Type == GeneralType.BasePart) {
                BasePart newBuie = buie as BasePart;
                newBuie.Width -= deltaWidth;
                newBuie.Height -= deltaHeight;

                //  Update thumb variables used for undo/redo of resize
                newBuie.widthThumb = newBuie.Width;
                newBuie.heightThumb = newBuie.Height;

                //  Move terminals according to dimension change
                newBuie.AdjustTerminals();

                //  Adjust size of any buttons and labels within buie
                if (newBuie.SubType == SubType.Converter || newBuie.SubType == SubType.LDO) {
                    // Buttons are square, with a side of min(Height/4, Width/6); for example,
                    // Height 80 and Width 90 give 20 against 15, so the side is 15.
                    double buttonWidth = newBuie.Height / 4;
                    if (buttonWidth > newBuie.Width / 6) buttonWidth = newBuie.Width / 6;

                    newBuie.ButtonGalroNia.Width = buttonWidth;
                    newBuie.ButtonGalroNia.Height = buttonWidth;
                    newBuie.ButtonLTSpice.Width = buttonWidth;
                    newBuie.ButtonLTSpice.Height = buttonWidth;
                } else if (newBuie.SubType == SubType.Resistor) {
                    // The label spans the full width and a third of the height; resistor types
                    // other than 0, 4 and 5 instead get half the height and a top margin set by
                    // type.
                    newBuie.SymbolLabel.Height = newBuie.Height / 3;
                    newBuie.SymbolLabel.Width = newBuie.Width;
                    if (newBuie.ResistorType != 0 && newBuie.ResistorType != 4 && newBuie.ResistorType != 5) {
                        newBuie.SymbolLabel.Height = newBuie.Height / 2;
                        // With a Height of 60 the top margin comes to 22 for type 1, 1 for type 2
                        // and 19 for type 3; any other type keeps its current margin.
                        if (newBuie.ResistorType == 1) {
                            newBuie.SymbolLabel.Margin = new System.Windows.Thickness(0, newBuie.Height * 11 / 30, 0, 0);
                        } else if (newBuie.ResistorType == 2) {
                            newBuie.SymbolLabel.Margin = new System.Windows.Thickness(0, newBuie.Height / 60, 0, 0);
                        } else if (newBuie.ResistorType == 3) {
                            newBuie.SymbolLabel.Margin = new System.Windows.Thickness(0, newBuie.Height * 19 / 60, 0, 0);
                        }
                    }
                }
                // Attached wires get their routes from before the resize back, in both the
                // polyline and the stored points.
                for (int i = 0; i < wires.Count; i++) {
                    wires[i].Polyline.Points = new PointCollection();
                    wires[i].points = new PointCollection();
                    foreach (Point p in oldPoints[i]) {
                        wires[i].Polyline.Points.Add(p);
                        wires[i].points.Add(p);
                    }
                }
            } else if (buie.Type == GeneralType.Symbol) {
                Symbol newBuie = buie as Symbol;
                if (newBuie.SubType == SubType.Line) {
                    // A Line gets back its old position, end points, cached fields and caps.
                    Canvas.SetLeft(newBuie, leftold);
                    Canvas.SetTop(newBuie, topold);
                    newBuie.Line.X1 = p1old.X;
                    newBuie.Line.Y1 = p1old.Y;
                    newBuie.Line.X2 = p2old.X;
                    newBuie.Line.Y2 = p2old.Y;
                    newBuie.p1 = p1old;
                    newBuie.p2 = p2old;
                    newBuie.left = leftold;
                    newBuie.top = topold;
                    newBuie.AdjustCaps(newBuie.startCap, newBuie.endCap, newBuie.thickness);
                } else if (newBuie.SubType == SubType.Label) {
                    Canvas.SetLeft(newBuie, leftold);
                    Canvas.SetTop(newBuie, topold);
                    // A zero in either stored coordinate is taken to mean no recorded size; NaN
                    // sets the WPF width and height back to Auto so the text sizes to its content.
                    if (p1old.X != 0 && p1old.Y != 0) {
                        newBuie.TextBlock.Width = p1old.X;
                        newBuie.TextBlock.Height = p1old.Y;
                        newBuie.TextBox.Width = p1old.X + 10;
                        newBuie.TextBox.Height = p1old.Y + 10;
                    } else {
                        newBuie.TextBlock.Width = double.NaN;
                        newBuie.TextBlock.Height = double.NaN;
                        newBuie.TextBox.Width = double.NaN;
                        newBuie.TextBox.Height = double.NaN;
                    }
                    newBuie.left = leftold;
                    newBuie.top = topold;
                } else if (newBuie.SubType == SubType.Rectangle) {
                    // A Rectangle gets back its old position and its old width and height from
                    // p1old.
                    Canvas.SetLeft(newBuie, leftold);
                    Canvas.SetTop(newBuie, topold);
                    newBuie.Rectangle.Width = p1old.X;
                    newBuie.Rectangle.Height = p1old.Y;
                    newBuie.left = leftold;    
                    newBuie.top = topold;
                }
            }            
        } //End Undo

        /// <summary>
        /// Mirror of Undo: it adds the delta to the current size and applies the new symbol state
        /// captured in the constructor.
        /// </summary>
        public void Redo() {
            if (buie.Type == GeneralType.BasePart) {
                BasePart newBuie = buie as BasePart;
                newBuie.Width += deltaWidth;
                newBuie.Height += deltaHeight;

                //  Update thumb variables used for undo/redo of resize
                newBuie.widthThumb = newBuie.Width;
                newBuie.heightThumb = newBuie.Height;

                //  Move terminals according to dimension change
                newBuie.AdjustTerminals();

                //  Adjust size of any buttons and labels within buie
                if (newBuie.SubType == SubType.Converter || newBuie.SubType == SubType.LDO) {
                    // Same button and label layout as in Undo, computed from the size after the
                    // delta has been added.
                    double buttonWidth = newBuie.Height / 4;
                    if (buttonWidth > newBuie.Width / 6) buttonWidth = newBuie.Width / 6;

                    newBuie.ButtonGalroNia.Width = buttonWidth;
                    newBuie.ButtonGalroNia.Height = buttonWidth;
                    newBuie.ButtonLTSpice.Width = buttonWidth;
                    newBuie.ButtonLTSpice.Height = buttonWidth;
                } else if (newBuie.SubType == SubType.Resistor) {
                    newBuie.SymbolLabel.Height = newBuie.Height / 3;
                    newBuie.SymbolLabel.Width = newBuie.Width;
                    if (newBuie.ResistorType != 0 && newBuie.ResistorType != 4 && newBuie.ResistorType != 5) {
                        newBuie.SymbolLabel.Height = newBuie.Height / 2;
                        if (newBuie.ResistorType == 1) {
                            newBuie.SymbolLabel.Margin = new System.Windows.Thickness(0, newBuie.Height * 11 / 30, 0, 0);
                        } else if (newBuie.ResistorType == 2) {
                            newBuie.SymbolLabel.Margin = new System.Windows.Thickness(0, newBuie.Height / 60, 0, 0);
                        } else if (newBuie.ResistorType == 3) {
                            newBuie.SymbolLabel.Margin = new System.Windows.Thickness(0, newBuie.Height * 19 / 60, 0, 0);
                        }
                    }
                }
                // Attached wires take the routes recorded after the resize, in both the polyline
                // and the stored points.
                for (int i = 0; i < wires.Count; i++) {
                    wires[i].Polyline.Points = new PointCollection();
                    wires[i].points = new PointCollection();
                    foreach (Point p in newPoints[i]) {
                        wires[i].Polyline.Points.Add(p);
                        wires[i].points.Add(p);
                    }
                }
            } else if (buie.Type == GeneralType.Symbol) {
                Symbol newBuie = buie as Symbol;
                if (newBuie.SubType == SubType.Line) {
                    Canvas.SetLeft(newBuie, leftnew);
                    Canvas.SetTop(newBuie, topnew);
                    newBuie.Line.X1 = p1new.X;
                    newBuie.Line.Y1 = p1new.Y;
                    newBuie.Line.X2 = p2new.X;
                    newBuie.Line.Y2 = p2new.Y;
                    newBuie.p1 = p1new;
                    newBuie.p2 = p2new;
                    newBuie.left = leftnew;
                    newBuie.top = topnew;
                    newBuie.AdjustCaps(newBuie.startCap, newBuie.endCap, newBuie.thickness);
                } else if (newBuie.SubType == SubType.Label) {
                    Canvas.SetLeft(newBuie, leftnew);
                    Canvas.SetTop(newBuie, topnew);                    
                    // Unlike Undo, the captured size is applied without the zero check.
                    newBuie.TextBlock.Width = p1new.X;
                    newBuie.TextBlock.Height = p1new.Y;
                    newBuie.TextBox.Width = p1new.X + 10;
                    newBuie.TextBox.Height = p1new.Y + 10;
                    newBuie.left = leftnew;
                    newBuie.top = topnew;
                } else if (newBuie.SubType == SubType.Rectangle) {
                    // A Rectangle takes its new position and its new width and height from p1new.
                    Canvas.SetLeft(newBuie, leftnew);
                    Canvas.SetTop(newBuie, topnew);
                    newBuie.Rectangle.Width = p1new.X;
                    newBuie.Rectangle.Height = p1new.Y;
                    newBuie.left = leftnew;
                    newBuie.top = topnew;
                }
            }               
        } //End Redo

        /// <summary>
        /// Names the subtype and ID of the resized element.
        /// </summary>
        public string Title {
            get {
                return "Resize " + buie.SubType.ToString() + " " + buie.ID.ToString();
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
    } //End command Resize
} //End namespace
