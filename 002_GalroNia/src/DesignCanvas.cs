using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GalroNia {
    /// <summary>
    /// The canvas which acts as the container for the diagram graph.
    /// </summary>
    internal class DesignCanvas : Canvas  {
        public double scale = 1;
        const double scaleFactor = 0.90;
        /// <summary>
        /// Sizes the canvas to fit its children, so a surrounding ScrollViewer can scroll to every
        /// element. A child with no Left or Top set counts as placed at 0. The result has a 10-unit
        /// margin, and an empty canvas measures 10 by 10.
        /// </summary>
        protected override Size MeasureOverride(Size constraint) {
            Size size = new Size();
            foreach (UIElement element in base.Children) {
               double left = Canvas.GetLeft(element);
               double top = Canvas.GetTop(element);
               left = double.IsNaN(left) ? 0 : left;
               top = double.IsNaN(top) ? 0 : top;
               element.Measure(constraint);

               Size desiredSize = element.DesiredSize;
               if (!double.IsNaN(desiredSize.Width) && !double.IsNaN(desiredSize.Height)) {
                  size.Width = Math.Max(size.Width, left + desiredSize.Width);
                  size.Height = Math.Max(size.Height, top + desiredSize.Height);
               }

            }
            // add margin 
            size.Width += 10;
            size.Height += 10;
            return size;
        }
     
        /// <summary>
        /// Zooms in on the contents of the canvas.
        /// </summary>
        public void ZoomIn() {
           // Dividing by 0.9 makes each step about 1.111 times larger, so one ZoomIn exactly
           // undoes one ZoomOut.
           scale /= scaleFactor;
           ScaleTransform zoom = new ScaleTransform(scale, scale);
           this.LayoutTransform = zoom;
        }

      /// <summary>
      /// Zooms out on the contents of the canvas.
      /// </summary>
      public void ZoomOut() {

         scale *= scaleFactor;
         ScaleTransform zoom = new ScaleTransform(scale, scale);
         this.LayoutTransform = zoom;
         
        
      }
      /// <summary>
      /// Sets the scale so the canvas fills about 90% of the viewport. Viewports of 20 units or
      /// less are ignored. Example: a viewport of 900 by 450 and a canvas of 1000 by 1000 at scale
      /// 1 give 0.81 and 0.405, and the larger of the two, 0.81, is applied.
      /// </summary>
      public void ZoomFit(double viewPortHeight, double viewPortWidth)
      {
            if(viewPortHeight > 20 && viewPortWidth > 20)
            {
                double scaleHeight = viewPortHeight * scaleFactor / (this.ActualHeight * scale);
                double scaleWidth = viewPortWidth * scaleFactor / (this.ActualWidth * scale);
               
                scale *= (scaleHeight < scaleWidth) ? scaleWidth : scaleHeight;
                ScaleTransform zoom = new ScaleTransform(scale, scale);
                this.LayoutTransform = zoom;
            }
      }
      /// <summary>
      /// Prints the visual representation of the canvas.
      /// </summary>
      public void PrintCanvas() {
        System.Windows.Controls.PrintDialog printDlg = new System.Windows.Controls.PrintDialog();
         if (printDlg.ShowDialog().GetValueOrDefault()) {
            // The zoom transform is removed so the canvas prints at its unscaled size. Measure and
            // Arrange then lay it out again at its actual size before PrintVisual. The saved
            // transform is put back after printing.
            Transform transformBackup = this.LayoutTransform;
            this.LayoutTransform = null;
            
            Size size = new Size(this.ActualWidth, this.ActualHeight);
            this.Measure(size);
            this.Arrange(new Rect(size));

            printDlg.PrintVisual(this, "Design Schematic");
            this.LayoutTransform = transformBackup;
         }
      }
    }
}
