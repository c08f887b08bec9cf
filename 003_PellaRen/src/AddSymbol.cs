/*
 * Places a symbol on a tab's canvas as an undoable diagram command. The constructor stores the
 * tab, symbol and position. Execute adds the symbol to the canvas, copies the position and its
 * shape geometry onto it, and registers it in the tab's part list. Undo takes it off the canvas,
 * and Redo puts it back at the stored position.
 */
using System.Windows;
using System.Windows.Controls;

namespace PellaRen
{
    class AddSymbol : IDiagramCommand
    {
        private SystemTab tab;
        private Symbol part;
        /// <summary>
        /// Canvas coordinates captured at construction, so Redo places the symbol exactly where
        /// Execute did.
        /// </summary>
        private double left, top;

        public AddSymbol(SystemTab systemTab, Symbol addSymbol, double partLeft, double partTop)
        {
            this.tab = systemTab;
            this.part = addSymbol;
            this.left = partLeft;
            this.top = partTop;
        }

        public void Execute()
        {
            MainWindow.debugWrite("Execute: AddSymbol " + this.part.Type + " " + this.part.ID + " at (" + left + "," + top + ")\r\n");

            // Placement happens only for a non-null symbol with both coordinates strictly
            // positive; a position such as (0, 50) leaves the canvas unchanged.
            if ((part != null) && (left > 0) && (top > 0))
            {
                tab.systemCanvas.Children.Add(part);
                Canvas.SetLeft(part, left);
                Canvas.SetTop(part, top);
                // The symbol keeps its own copy of the position besides the Canvas attached
                // properties.
                part.left = left;
                part.top = top;
                // Labels and rectangles store their size (width, height) in p1, and lines store
                // both endpoints in p1 and p2; other subtypes keep their existing points.
                if (part.SubType == SubType.Label)
                {
                    part.p1 = new Point(part.TextBlock.Width, part.TextBlock.Height);
                }
                else if (part.SubType == SubType.Line)
                {
                    part.p1 = new Point(part.Line.X1, part.Line.Y1);
                    part.p2 = new Point(part.Line.X2, part.Line.Y2);
                }
                else if (part.SubType == SubType.Rectangle)
                {
                    part.p1 = new Point(part.Rectangle.Width, part.Rectangle.Height);
                }
                tab.allParts.Add(part);
            }
        }

        public void Undo()
        {
            MainWindow.debugWrite("Undo: AddSymbol " + this.part.Type + " " + this.part.ID + " at (" + left + "," + top + ")\r\n");
            // The check makes a repeated Undo, or an Undo on a symbol already gone from the
            // canvas, do nothing.
            if (tab.systemCanvas.Children.Contains(part))
            {
                tab.systemCanvas.Children.Remove(part);
            }
        }

        public void Redo()
        {
            MainWindow.debugWrite("Redo: AddSymbol " + this.part.Type + " " + this.part.ID + " at (" + left + "," + top + ")\r\n");

            // Redo restores only the canvas placement and the stored left/top.
            if ((part != null) && (left > 0) && (top > 0))
            {
                tab.systemCanvas.Children.Add(part);
                Canvas.SetLeft(part, left);
                Canvas.SetTop(part, top);
                part.left = left;
                part.top = top;
            }
        }

        public string Title
        {
            get
            {
                // Uses the symbol's runtime type name, which includes the namespace, giving for
                // example "Add PellaRen.Symbol".
                return "Add " + part.GetType().ToString();
            }
            set
            {
                // Value not real.
            }
        }

        public int Grouping
        {
            get
            {
                // The getter returns 0 whatever was assigned.
                return 0;
            }
            set
            {
                // Value not real.
            }
        }
    }
}
