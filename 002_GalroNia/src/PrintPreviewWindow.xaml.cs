using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Xps.Packaging;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media.Animation;

namespace GalroNia
{
    /// <summary>
    /// Interaction logic for PrintPreviewWindow.xaml
    /// </summary>
    public partial class PrintPreviewWindow : Window
    {
        string PartName;
        bool isLandScape = false;
        bool LayoutUpdated = false;
        PrintDialog dialog = new PrintDialog();
        /// <summary>
        /// Opening rotates the pages once to landscape; isLandScape starts false, so
        /// Rotate_Landscape always runs here.
        /// </summary>
        public PrintPreviewWindow(FixedDocument doc, string partName)
        {
            InitializeComponent();
            this.PartName = partName;
            this.myDocumentViewer.Document = doc;
            Rotate_Landscape();
        }

        public PrintPreviewWindow()
        {
            InitializeComponent();
        }

        private void Button_Click_Landscape(object sender, RoutedEventArgs e)
        {
            Rotate_Landscape();

        }


        private void Button_Click_Portrait(object sender, RoutedEventArgs e)
        {
            Rotate_Portrait();
        }

        private void CommandBinding_PreviewExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Printing happens here in the preview handler, so Executed has nothing left to do.
            // Nothing is printed if the dialog is cancelled or the viewer has not yet raised
            // LayoutUpdated.
            if ((bool)dialog.ShowDialog())
                if (LayoutUpdated)
                    dialog.PrintDocument(myDocumentViewer.Document.DocumentPaginator, this.PartName + " Summary Report");
            
        }

        private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {

        }
		
		// This method takes the angle of rotation (90, 180, or 270 degrees)
		// and rotates the pages of the displayed FixedDocument.
		private void rotateDocument(double rotationAngle)
		{
			FixedDocument fixedDoc = (FixedDocument)myDocumentViewer.Document;
			foreach (PageContent pageContent in fixedDoc.Pages)
			{
				// Compute the size of the new target rectangle, with is 
				// rotated from the original page.
				Size newSize = 
					new Size(pageContent.Child.Height, pageContent.Child.Width);

				// Width and height are swapped on both the page root and its PageContent, so a
				// 600x800 page becomes 800x600 and the page box follows the rotated content.
				pageContent.Child.Height = newSize.Height;
				pageContent.Child.Width = newSize.Width;
				pageContent.Height = newSize.Height;
				pageContent.Width = newSize.Width;
				// Rotate the page content to go in the new target rectangle.
				TransformGroup transformGroup = new TransformGroup();
				transformGroup.Children.Add(new RotateTransform(rotationAngle));
				// After rotating, the coordinate system has moved and it
				// is necessary to translate the rotated page.
				if (rotationAngle == 90)
					transformGroup.Children.Add(new TranslateTransform(newSize.Width, 0));
				else if (rotationAngle == 180)
					transformGroup.Children.Add(
						new TranslateTransform(newSize.Width, newSize.Height));
				else if (rotationAngle == 270)
					transformGroup.Children.Add(new TranslateTransform(0, newSize.Height));
				// Each call replaces the previous transform rather than adding to it, so the angle
				// is absolute: 0 returns to upright and 270 is landscape.
				pageContent.Child.RenderTransform = transformGroup;	
				
				// IMPORTANT: Since WPF does not create a visual 
				// tree when the page is instantiated, it is necessary
				// to call Measure and Arrange to force layout so page
				// contents will be correct when printed.
				pageContent.Measure(newSize);
				pageContent.Arrange(new Rect(newSize));
				pageContent.UpdateLayout();
				
				// Clearing and reassigning the document makes the viewer repaint with the new page
				// sizes.
				myDocumentViewer.Document = null;
				myDocumentViewer.InvalidateVisual();
				myDocumentViewer.Document = fixedDoc;
			}

			UpdatePrintPreviewLayout();
		}
		
		private void Rotate_Landscape()
		{
			// The flag keeps repeated clicks from swapping width and height again, which would
			// undo the rotation.
			if (!isLandScape)
			{
				rotateDocument(270);
				isLandScape = true;
			}
		}
		
		private void Rotate_Portrait()
		{
			if (isLandScape)
			{
				rotateDocument(0);
				isLandScape = false;
				// Only the portrait path sets the print ticket's orientation.
				dialog.PrintTicket.PageOrientation = System.Printing.PageOrientation.Portrait;
			}
		}
		
		private void UpdatePrintPreviewLayout()
		{
		}
		
		private void myDocumentViewer_LayoutUpdated(object sender, EventArgs e)
		{
			LayoutUpdated = true;
		}
		
		/// <summary>
		/// Busy-waits on the calling thread for sec seconds, so the window stops responding while
		/// it runs.
		/// </summary>
		private void waitTimer(int sec) 
		{
			DateTime startTime = DateTime.Now;
			DateTime stopTime;
			stopTime = startTime.AddSeconds(sec);

			do
			{
				// wait
			} while (stopTime > DateTime.Now);
		}

    }
}
