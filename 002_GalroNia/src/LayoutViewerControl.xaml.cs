/*
 * A Canvas that reports the area its children cover as its size, and that can be zoomed and
 * printed. MeasureOverride supplies that extent. ZoomIn, ZoomOut and ZoomFit share the scale field
 * and apply it as a LayoutTransform. PrintCanvas removes that transform while it prints and
 * restores it afterwards.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using MathNet.Numerics;
using System.Windows.Controls.DataVisualization.Charting;
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.LinearAlgebra.Double;

namespace GalroNia
{
    internal class LayoutViewerCanvas : Canvas
    {
        /// <summary>
        /// Current zoom factor shared by the three zoom methods; each rebuilds the LayoutTransform
        /// from it, so it must always match the scale on screen.
        /// </summary>
        private double scale = 1.0;
        /// <summary>
        /// Step per zoom: ZoomOut multiplies by 0.9 (1.0 to 0.9) and ZoomIn divides by it (1.0 to
        /// about 1.111), so one of each returns to the start.
        /// </summary>
        private const double scaleFactor = 0.9;

        /// <summary>
        /// A plain Canvas measures as zero size; this override returns the box from the origin to
        /// the farthest child edge instead.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            Size desiredSize = new Size();

            foreach (UIElement element in Children)
            {
                double left = Canvas.GetLeft(element);
                double top = Canvas.GetTop(element);
                // Children with no Left or Top set report NaN and are placed at 0; a child 100
                // wide at Left 50 extends the width to 150.
                left = double.IsNaN(left) ? 0 : left;
                top = double.IsNaN(top) ? 0 : top;
                element.Measure(constraint);

                Size childSize = element.DesiredSize;
                if (!double.IsNaN(childSize.Width) && !double.IsNaN(childSize.Height))
                {
                    desiredSize.Width = Math.Max(desiredSize.Width, left + childSize.Width);
                    desiredSize.Height = Math.Max(desiredSize.Height, top + childSize.Height);
                }
            }

            // Adds a 10-unit margin past the farthest child, so the example above reports a width
            // of 160.
            desiredSize.Width += 10;
            desiredSize.Height += 10;

            return desiredSize;
        }

        public void ZoomIn()
        {
            scale /= scaleFactor;
            ScaleTransform scaleTransform = new ScaleTransform(scale, scale);
            this.LayoutTransform = scaleTransform;
        }

        public void ZoomOut()
        {
            scale *= scaleFactor;
            ScaleTransform scaleTransform = new ScaleTransform(scale, scale);
            this.LayoutTransform = scaleTransform;
        }

        public void ZoomFit(double viewPortHeight, double viewPortWidth)
        {
            // Leaves the scale unchanged if either viewport dimension is 20 or less.
            if ((viewPortHeight > 20) && (viewPortWidth > 20))
            {
                // Actual size times scale gives the size on screen; the smaller ratio wins.
                // Example: viewport 510 by 410, canvas 100 by 200, scale 1: 500/100 = 5 and
                // 400/200 = 2, so scale becomes 2.
                double scaleHeigth = (viewPortHeight - 10) / (this.ActualHeight * scale);
                double scaleWidth = (viewPortWidth - 10) / (this.ActualWidth * scale);
                scale = scale * (scaleHeigth < scaleWidth ? scaleHeigth : scaleWidth);
                ScaleTransform scaleTransform = new ScaleTransform(scale, scale);
                this.LayoutTransform = scaleTransform;
            }
        }

        public void PrintCanvas()
        {
            System.Windows.Controls.PrintDialog printDialog = new PrintDialog();
            if (printDialog.ShowDialog() == true)
            {
                // The canvas is printed at scale 1: the zoom is removed, layout is rerun at the
                // canvas's own size, the visual is printed, and then the saved zoom is put back.
                Transform savedTransform = this.LayoutTransform;
                this.LayoutTransform = null;

                Size printSize = new Size(this.ActualWidth, this.ActualHeight);
                this.Measure(printSize);
                this.Arrange(new Rect(printSize));

                printDialog.PrintVisual(this, "Layout Schematic");

                this.LayoutTransform = savedTransform;
            }
        }
    }
}
