/*
 * Records a move or resize of a Rectangle comment so it can be undone and redone. The caller
 * passes the old and new left, top, width and height. Execute changes nothing. Undo restores the
 * old position and size, then removes the rectangle's handle thumbs from the canvas, finding them
 * by name. Redo applies the new position and size and leaves the handles alone. Both Undo and Redo
 * do nothing once the rectangle is no longer a child of the canvas.
 */
using System;
using System.Windows;
using Microsoft.Expression.Controls;
using System.Windows.Shapes;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Collections.Generic;

namespace PellaRen
{
    class DragRectangleComment : IDiagramCommand
    {
        #region Properties

        DesignCanvas _designCanvas;
        public DesignCanvas designCanvas
        {
            get { return _designCanvas; }
            set { _designCanvas = value; }
        }

        /// <summary>
        /// The rectangle being moved. Its Name also acts as the prefix used to find its handle
        /// thumbs.
        /// </summary>
        Rectangle _rect;
        public Rectangle rect
        {
            get { return _rect; }
            set { _rect = value; }
        }


        double _top;
        public double top
        {
            get { return _top; }
            set { _top = value; }
        }

        double _left;
        public double left
        {
            get { return _left; }
            set { _left = value; }
        }
        double _height;
        public double height
        {
            get { return _height; }
            set { _height = value; }
        }

        double _width;
        public double width
        {
            get { return _width; }
            set { _width = value; }
        }

        double _newtop;
        public double newtop
        {
            get { return _newtop; }
            set { _newtop = value; }
        }

        double _newleft;
        public double newleft
        {
            get { return _newleft; }
            set { _newleft = value; }
        }
        double _newheight;
        public double newheight
        {
            get { return _newheight; }
            set { _newheight = value; }
        }

        double _newwidth;
        public double newwidth
        {
            get { return _newwidth; }
            set { _newwidth = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Only the canvas and the rectangle are checked for null; the eight numbers are stored
        /// without checks.
        /// </summary>
        public DragRectangleComment(DesignCanvas canvas, Rectangle Rect, double Top, double Left, double Height, double Width, double newTop , double newLeft , double newHeight , double newWidth )
            {
                if (canvas == null)
                    throw new ArgumentNullException("canvas");
                if (Rect == null)
                    throw new ArgumentNullException("Rectanglecomment");

                this.designCanvas = canvas;
                this.rect = Rect;
                this.top = Top;
                this.left = Left;
                this.height = Height;
                this.width = Width;
                this.newtop = newTop;
                this.newleft = newLeft;
                this.newheight = newHeight;
                this.newwidth = newWidth;

            }
            #endregion


        #region Command Members

        /// <summary>
        /// Performs the command
        /// </summary>
        public void Execute()
        {
            //Do nothings.

        }

        /// <summary>
        /// Undoes the command
        /// </summary>
        public void Undo()
        {

            // Does nothing if the rectangle has been taken off the canvas.
            if (rect != null && designCanvas.Children.Contains(rect))
            {
                // Unlike the line command, Undo here restores both position and size.
                Canvas.SetLeft(rect, left);
                Canvas.SetTop(rect, top);
                rect.Width = width;
                rect.Height = height;
                // The handles are collected first and removed afterwards, so Children is not
                // changed while the foreach is enumerating it.
                List<Thumb> lstelements = new List<Thumb>();
                foreach (FrameworkElement d in designCanvas.Children)
                {
                    // Handles are matched by the rectangle's name plus "_RectDrag" or "_RectRsz".
                    if (d.Name.Contains(rect.Name + "_RectDrag") || d.Name.Contains(rect.Name + "_RectRsz"))
                    {
                        // A matching child that is not a Thumb is added as null.
                        lstelements.Add(d as Thumb);
                    }
                }

                for (int i = 0; i < lstelements.Count; i++)
                {
                    designCanvas.Children.Remove(lstelements[i]);
                }   
            }
        }


        /// <summary>
        /// Redoes the command
        /// </summary>
        public void Redo()
        {
            if (rect != null && designCanvas.Children.Contains(rect))
            {
                // Applies the new position and size together; the handles are left as they are.
                Canvas.SetLeft(rect, newleft);
                Canvas.SetTop(rect, newtop);
                rect.Width = newwidth;
                rect.Height = newheight;
            }
        }


        /// <summary>
        /// Gets the title/description of this command
        /// </summary>
        public string Title
        {
            // No separator: a rectangle named Note gives DragNote.
            get { return "Drag" + rect.Name; }
            set { }
        }

        public int Grouping
        {
            // Always 0; the setter throws away any value.
            get { return 0; }
            set { }
        }
        #endregion



    }
}
