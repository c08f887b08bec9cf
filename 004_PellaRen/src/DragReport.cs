/*
 * Records a move or resize of a SummaryReport on the design canvas. The caller supplies the before
 * and after left, top, height and width. Execute changes nothing. Undo restores the old position,
 * and restores the old size only in the dimensions that actually changed. Redo applies the new
 * position, raising negative coordinates to 0, and then the changed dimensions.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace PellaRen
{
    /// <summary>
    /// Command object that can undo/redo moving or resizing a summary report.
    /// </summary>
    class DragReport : IDiagramCommand
    {

        #region Properties

        DesignCanvas _designCanvas;
        public DesignCanvas designCanvas
        {
            get { return _designCanvas; }
            set { _designCanvas = value; }
        }

        SummaryReport _report;
        public SummaryReport Report
        {
            get { return _report; }
            set { _report = value; }
        }

        double _top;
        public double Top
        {
            get { return _top; }
            set { _top = value; }
        }

        double _left;
        public double Left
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

        double _newTop;
        public double newTop
        {
            get { return _newTop; }
            set { _newTop = value; }
        }

        double _newLeft;
        public double newLeft
        {
            get { return _newLeft; }
            set { _newLeft = value; }
        }

        double _newHeight;
        public double newHeight
        {
            get { return _newHeight; }
            set { _newHeight = value; }
        }

        double _newWidth;
        public double newWidth
        {
            get { return _newWidth; }
            set { _newWidth = value; }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the DragReport class.
        /// </summary>
        public DragReport(DesignCanvas canvas, SummaryReport report, double top, double left, double Height, double Width, double newtop,  double newleft, double newheight, double newwidth)
        {
            // Only the canvas and the report are checked for null; the geometry values are stored
            // as given.
            if (canvas == null)
                throw new ArgumentNullException("canvas");
            if (report == null)
                throw new ArgumentNullException("Summary report");

            this.designCanvas = canvas;
            this.Report = report;
            this.Top = top;
            this.Left = left;
            this.height = Height;
            this.width = Width;
            this.newTop = newtop;
            this.newLeft = newleft;
            this.newHeight = newheight;
            this.newWidth = newwidth;

        }
        #endregion


        #region Command Members

        /// <summary>
        /// Performs the command
        /// </summary>
        public void Execute()
        {
            // The test only checks that the report is on the canvas; the empty block means Execute
            // never changes the report.
            if (Report != null && designCanvas.Children.Contains(Report))
            { }
        }
        

        /// <summary>
        /// Undoes the command
        /// </summary>
        public void Undo()
        {
            // Does nothing once the report has been removed from the canvas.
            if (Report != null && designCanvas.Children.Contains(Report))
            { 
                Canvas.SetLeft(Report, Left);
                Canvas.SetTop(Report, Top);
                // Size is written back only in a dimension that changed. With height 200 and
                // newHeight 200, Height is not assigned, so a pure move leaves the report's
                // current size as it is.
                if (height != newHeight) { Report.Height = height; }
                if (width != newWidth) { Report.Width = width; }
            }
        }

        
        /// <summary>
        /// Redoes the command
        /// </summary>
        public void Redo()
        {
                // Redo moves the report to the new position first and then checks the result
                // against the canvas origin.
                Canvas.SetLeft(Report, newLeft);
                Canvas.SetTop(Report, newTop);

                // Negative coordinates are raised to 0. A newLeft of -15 puts the report at left
                // 0, while Undo writes its stored values without any such check.
                if (Canvas.GetLeft(Report) < 0)
                { Canvas.SetLeft(Report, 0); }

                if (Canvas.GetTop(Report) < 0)
                { Canvas.SetTop(Report, 0); }
                // Uses the same changed-dimension test as Undo, this time writing the new values.
                if (height != newHeight) { Report.Height = newHeight; }
                if (width != newWidth) { Report.Width = newWidth; }
           
        }


        /// <summary>
        /// Gets the title/description of this command
        /// </summary>
        public string Title
        {
            // No separator: a report named Summary1 gives DragSummary1.
            get { return "Drag" + Report.Name; }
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
