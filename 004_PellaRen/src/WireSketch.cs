using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PellaRen
{
    /// <summary>
    /// This class provides a control that draws a wire along a path geometry
    /// </summary>
    class WireSketch : Control
    {


        private PathGeometry _pathGeometry;

        public PathGeometry PathGeometry
        {
            get { return _pathGeometry; }
            set { _pathGeometry = value; }
        }

        /// <summary>
        /// The geometry is drawn as given; a null path leaves the control with nothing to draw.
        /// </summary>
        public WireSketch(PathGeometry path)
        {
            this.PathGeometry = path;
        }
        protected override void OnRender(DrawingContext drawingContext)
        {
            // A 1-unit navy pen traces the path, and the transparent fill keeps the inside of the
            // path responsive to hit testing.
            Pen pen = new Pen(Brushes.Navy, 1);

            drawingContext.DrawGeometry(Brushes.Transparent, pen, PathGeometry);

            // Calling InvalidateVisual from inside OnRender schedules another render, so the
            // control repaints on every layout pass.
            InvalidateVisual();
        }
    }
}
