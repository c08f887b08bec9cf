/*
 * Records a move of a LineArrow comment so it can be undone and redone. The caller supplies both
 * the old and the new position and size. Execute changes nothing. Undo puts the arrow back at the
 * old left and top, then takes the arrow's handle thumbs off the canvas; they are found by name.
 * Redo moves the arrow to the new left and top and leaves the handles alone. Both Undo and Redo do
 * nothing once the arrow is no longer on the canvas.
 */
using System;
using System.Windows;
using Microsoft.Expression.Controls;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Collections.Generic;

namespace PellaRen
{
    class DragLineComment : IDiagramCommand
    {
        #region Properties

        DesignCanvas _designCanvas;
        public DesignCanvas designCanvas
        {
            get { return _designCanvas; }
            set { _designCanvas = value; }
        }

        LineArrow _linecomment;
        public LineArrow linecomment
        {
            get { return _linecomment; }
            set { _linecomment = value; }
        }

        double _arrowsize;
        public double arrowsize
        {
            get { return _arrowsize; }
            set { _arrowsize = value; }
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
        /// Only the canvas and the arrow are checked for null; the numeric values are stored as
        /// given.
        /// </summary>
        public DragLineComment(DesignCanvas canvas, LineArrow Linecomment, double Arrowsize, double Top, double Left, double Height, double Width, double newTop, double newLeft, double newHeight, double newWidth)
        {
            if (canvas == null)
                throw new ArgumentNullException("canvas");
            if (Linecomment == null)
                throw new ArgumentNullException("Linecomment");

            this.designCanvas = canvas;
            this.linecomment = Linecomment;
            this.arrowsize = Arrowsize;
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

            // Does nothing if the arrow has been taken off the canvas since the command was
            // created.
            if (linecomment != null && designCanvas.Children.Contains(linecomment))
            {
                // Undo restores only the position; it writes no width or height to the arrow.
                Canvas.SetLeft(linecomment, left);
                Canvas.SetTop(linecomment, top);
                // Matching handles are gathered first and removed in a second loop, because
                // removing from Children inside the foreach would change the collection while it
                // is being enumerated.
                List<Thumb> lstelements = new List<Thumb>();
                // Each child is cast to FrameworkElement so that its Name can be read; a child of
                // any other type would throw InvalidCastException.
                foreach (FrameworkElement d in designCanvas.Children)
                {
                    // Handles are matched by the arrow's name plus the handle suffix.
                    if (d.Name.Contains(linecomment.Name) )
                    {
                        // The match is by substring. For an arrow named A1, the outer test also
                        // lets A10_Start through, but it is dropped here because it does not
                        // contain A1_Start. A name such as XA1_Start would still match.
                        if (d.Name.Contains(linecomment.Name + "_Start"))
                        {
                            // "as Thumb" gives null for a matching child that is not a Thumb, and
                            // that null is still added to the list.
                            lstelements.Add(d as Thumb);
                        }
                        else if (d.Name.Contains(linecomment.Name + "_Mid"))
                        {
                            lstelements.Add(d as Thumb);
                        }
                        else if (d.Name.Contains(linecomment.Name + "_End"))
                        {
                            lstelements.Add(d as Thumb);
                        }
                    }
                }

                // Runs after the scan ends, so each collected handle is removed once.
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
            if (linecomment != null && designCanvas.Children.Contains(linecomment))
            {
                // Only the position is applied. Any handles that Undo removed are not put back
                // here.
                Canvas.SetLeft(linecomment, newleft);
                Canvas.SetTop(linecomment, newtop);
            }
        }


        /// <summary>
        /// Gets the title/description of this command
        /// </summary>
        public string Title
        {
            // No space is inserted: an arrow named Line1 gives DragLine1.
            get { return "Drag" + linecomment.Name; }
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
