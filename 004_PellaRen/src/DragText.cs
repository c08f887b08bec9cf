/*
 * Records one drag or resize of a text box on a design canvas as an undoable command holding its
 * bounds before and after. The constructor takes both snapshots, so the caller must capture the
 * old left, top, height and width before the change and the new ones after it. Undo writes the old
 * position back, and the old size wherever it differs from the new. Redo applies the new position,
 * raises negative coordinates to zero, then applies the new size where it changed.
 */
using System;
using System.Windows;
using System.Windows.Controls;


namespace PellaRen
{
    class DragText : IDiagramCommand
    {
        DesignCanvas _designCanvas;
        Text_box _textlabel;
        double _top;
        double _left;
        double _height;
        double _width;
        double _newTop;
        double _newLeft;
        double _newHeight;
        double _newWidth;
        public DesignCanvas designCanvas 
        { 
            get { return _designCanvas; }
            set { _designCanvas = value; }
        }
        public Text_box textlabel 
        { 
            get { return _textlabel; }
            set { _textlabel = value;} 
        }
        public double Top 
        { 
            get { return _top; }
            set { _top = value; }
        }
        public double Left 
        { 
            get { return _left; }
            set { _left = value; }
        }
        public double height 
        { 
            get { return _height; }
            set { _height = value; }
        }
        public double width 
        { 
            get { return _width; }
            set { _width = value; }
        }
        public double newTop 
        { 
            get { return _newTop; }
            set { _newTop = value; }
        }
        public double newLeft 
        { 
            get { return _newLeft; }
            set { _newLeft = value; }
        }
        public double newHeight 
        { 
            get { return _newHeight; }
            set { _newHeight = value; }
        }
        public double newWidth 
        { 
            get { return _newWidth; }
            set { _newWidth = value; }
        }
        /// <summary>
        /// Throws ArgumentNullException for a null canvas or text box; the four old values come
        /// before the four new ones, in the order top, left, height, width.
        /// </summary>
        public DragText(DesignCanvas canvas, Text_box text, double top, double left, double Height, double Width, double newtop, double newleft, double newheight, double newwidth)
        {
            if (canvas == null)
                throw new ArgumentNullException("canvas");
            if (text == null)
                throw new ArgumentNullException("text");
            this.designCanvas = canvas;
            this.textlabel = text;
            this.Top = top;
            this.Left = left;
            this.height = Height;
            this.width = Width;
            this.newTop = newtop;
            this.newLeft = newleft;
            this.newHeight = newheight;
            this.newWidth = newwidth;
        }
        public void Execute()
        {
            if (this.textlabel != null && this.designCanvas.Children.Contains(this.textlabel))
            {


            }
        }
        public void Undo()
        {
            // Undo does nothing once the text box is no longer a child of the canvas.
            if (this.textlabel != null && this.designCanvas.Children.Contains(this.textlabel))
            {
                Canvas.SetLeft(this.textlabel, this.Left);
                Canvas.SetTop(this.textlabel, this.Top);
               
                // Size is written only for a dimension that changed, so a plain move with height
                // 40 before and after leaves Height untouched.
                if (height != newHeight)
                    textlabel.Height = height;
                if (width != newWidth)
                    textlabel.Width = width;

            }



        }
        public void Redo()
        {


           
            // Redo first places the box at the recorded new position.
            Canvas.SetLeft(this.textlabel, this.newLeft);
            Canvas.SetTop(this.textlabel, this.newTop);


            // A new left of -15 is read back and set to 0, so the box never sits left of or above
            // the canvas origin after Redo.
            if (System.Windows.Controls.Canvas.GetLeft(this.textlabel) < 0)
            System.Windows.Controls.Canvas.SetLeft(this.textlabel, 0);
            if (System.Windows.Controls.Canvas.GetTop(this.textlabel) < 0)
            System.Windows.Controls.Canvas.SetTop(this.textlabel, 0);
            if (height != newHeight)
                textlabel.Height = newHeight;
            if (width != newWidth)
                textlabel.Width = newWidth;


        }
        /// <summary>
        /// The title is "Drag" followed by the text box's ID, and assigned values are discarded.
        /// </summary>
        public string Title { get { return "Drag" + textlabel.ID;} set { ;} }
        public int Grouping { get { return 0; } set { ; } }

    }
}
