/*
 * Wraps placing a part on a system tab's canvas as an undoable diagram command. The constructor
 * only records the tab, part and coordinates. Execute adds the part to the canvas, positions it,
 * copies the position into the part's own left/top fields and registers it in the tab's part list.
 * Undo takes it off the canvas, and Redo puts it back at the same spot without registering it
 * again.
 */
namespace PellaRen
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    class AddPart : IDiagramCommand
    {
        SystemTab tab;
        BasePart part;
        double left, top;

        public AddPart(SystemTab systemTab, BasePart addPart, double partLeft, double partTop)
        {
            tab = systemTab;
            part = addPart;
            left = partLeft;
            top = partTop;
        }

        public void Execute()
        {
            MainWindow.debugWrite("Execute: AddPart " + part.Type + " " + part.ID + " at (" + left + "," + top + ")\r\n");

            // Placement happens only for a non-null part whose coordinates are both strictly
            // positive, so a part requested at left 0 or top 0 is silently left off the canvas.
            if (part != null && left > 0 && top > 0)
            {
                tab.systemCanvas.Children.Add(part);
                Canvas.SetLeft(part, left);
                Canvas.SetTop(part, top);
                part.left = left;
                part.top = top;

                tab.allParts.Add(part);
            }
        }

        public void Undo()
        {
            MainWindow.debugWrite("Undo: AddPart " + part.Type + " " + part.ID + " at (" + left + "," + top + ")\r\n");

            // Checked first so undoing a skipped placement changes nothing.
            if (tab.systemCanvas.Children.Contains((UIElement)part))
            {
                tab.systemCanvas.Children.Remove((UIElement)part);
            }
        }

        public void Redo()
        {
            MainWindow.debugWrite("Redo: AddPart " + part.Type + " " + part.ID + " at (" + left + "," + top + ")\r\n");

            if (part != null && left > 0 && top > 0)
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
            get { return "Add " + part.GetType().ToString(); }
            set { }
        }

        public int Grouping
        {
            get { return 0; }
            set { }
        }


    }
}
