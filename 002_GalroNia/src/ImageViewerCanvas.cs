/*
 * Sizes a WPF canvas to the bounding box of its positioned children plus a 10-unit margin, and
 * zooms it by replacing its LayoutTransform with a uniform ScaleTransform built from the shared
 * scale field. Zoom steps compound because each zoom method rescales that field. Printing drops
 * the zoom, lays the canvas out at its own size, prints it and then restores the zoom.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GalroNia
{
    class ImageViewerCanvas : Canvas
    {
        private double scale = 1.0;
        private const double scaleFactor = 0.9;

        /// <summary>
        /// Custom implementation of MeasureOverride that ignores child elements
        /// with NaN sizes.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            Size desiredSize = new Size(0, 0);

            // Measure each of the Canvas.Children
            foreach (UIElement element in this.Children)
            {
                double x = Canvas.GetLeft(element);
                double y = Canvas.GetTop(element);

                // Children with no Left or Top set count as placed at the origin.
                x = double.IsNaN(x) ? 0 : x;
                y = double.IsNaN(y) ? 0 : y;

                // measure desired size for each child
                element.Measure(constraint);

                Size childDesiredSize = element.DesiredSize;
                if (!double.IsNaN(childDesiredSize.Width) && !double.IsNaN(childDesiredSize.Height))
                {
                    // Keeps the farthest right edge, e.g. Left 40 and width 100 gives 140.
                    desiredSize.Width = Math.Max(desiredSize.Width, x + childDesiredSize.Width);
                    desiredSize.Height = Math.Max(desiredSize.Height, y + childDesiredSize.Height);
                }
            }

            desiredSize.Width += 10;
            desiredSize.Height += 10;

            return desiredSize;
        }

        public void ZoomIn()
        {
            // Each step enlarges by 1/0.9, about 11 percent, so one ZoomIn followed by one ZoomOut
            // returns to the prior scale, up to rounding.
            scale /= scaleFactor;
            ScaleTransform st = new ScaleTransform(scale, scale);
            this.LayoutTransform = st;
        }

        public void ZoomOut()
        {
            scale *= scaleFactor;
            ScaleTransform st = new ScaleTransform(scale, scale);
            this.LayoutTransform = st;
        }

        public void ZoomFit(double viewPortHeight, double viewPortWidth)
        {
            if (viewPortHeight > 20 && viewPortWidth > 20)
            {
                // Divides by the displayed height, so the new scale becomes (viewport - 10) /
                // ActualHeight. For example, height 500, scale 2 and viewport 510 give a factor of
                // 0.5 and a new scale of 1.0.
                double scaleYFactor = (viewPortHeight - 10) / (this.ActualHeight * scale);
                double scaleXFactor = (viewPortWidth - 10) / (this.ActualWidth * scale);

                // The smaller factor makes both dimensions fit.
                scale *= (scaleYFactor < scaleXFactor) ? scaleYFactor : scaleXFactor;

                ScaleTransform st = new ScaleTransform(scale, scale);
                this.LayoutTransform = st;
            }
        }

        public void PrintCanvas()
        {
            System.Windows.Controls.PrintDialog printDlg = new System.Windows.Controls.PrintDialog();
            if ((bool)printDlg.ShowDialog().GetValueOrDefault())
            {
                System.Windows.Media.Transform tempTransform = this.LayoutTransform;
                // Clearing the zoom makes measure, arrange and printing use the unscaled size.
                this.LayoutTransform = null;

                Size canvasSize = new Size(this.ActualWidth, this.ActualHeight);
                this.Measure(canvasSize);

                this.Arrange(new Rect(canvasSize));
                printDlg.PrintVisual(this, "Typical Waveforms");

                this.LayoutTransform = tempTransform;
            }
        }
    }
}
