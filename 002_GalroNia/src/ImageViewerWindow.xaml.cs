/*
 * Shows one JPEG from the application's image folder on a canvas and lets the user print that
 * canvas or save it as PNG. The constructor stores the mode and synchronous flag, which
 * GetImageName combines into a file name; LoadImageFile then either sets ImageFileNotAvailable or
 * hands the path to mtdReadImage, which sizes the image and its host grid to the bitmap. Both
 * button handlers rebuild the same name, clear the canvas LayoutTransform, render the canvas to a
 * 96 DPI bitmap and put the transform back afterwards.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using Microsoft.Win32;
using System.IO;
using System.Drawing.Printing;

namespace GalroNia
{
    /// <summary>
    /// Interaction logic for ImageViewerWindow.xaml
    /// </summary>
    public partial class ImageViewerWindow : Window
    {

        string PartName;
        /// <summary>
        /// Fixed at construction; GetImageName reads both on every call, so load, print and save
        /// all use the same name.
        /// </summary>
        string Mode;
        bool IsSynchronous;
        /// <summary>
        /// Loading runs inside the constructor, so a missing file shows its message box before the
        /// window itself appears.
        /// </summary>
        public ImageViewerWindow(string mode, bool isSynchronous)
        {
            InitializeComponent();

            Mode = mode;
            IsSynchronous = isSynchronous;

            string ImageFileName = GetImageName();
            LoadImageFile(ImageFileName);
        }

        /// <summary>
        /// With IsSynchronous true and mode "A" the result is "SyncACCM"; with it false the result
        /// is an empty name, which LoadImageFile still turns into a path.
        /// </summary>
        private string GetImageName()
        {
            string imageName = "";
            if (IsSynchronous)
                imageName = "Sync" + Mode + "CCM";


            return imageName;
        }

        private void LoadImageFile(string fileName) {
            string root = AppDomain.CurrentDomain.BaseDirectory;

            // The path is built from the application base directory rather than the working
            // directory, with the name placed under Program Resources\Images and given a .jpg
            // extension.
            string libraryFileLocation = root + "Program Resources\\Images\\" + fileName + ".jpg";
            if (!File.Exists(libraryFileLocation)) 
            {
                MessageBox.Show("Image file currently not available.", "Coming Soon", MessageBoxButton.OK, MessageBoxImage.Information);
                // The canvas stays empty in this case; the flag is a dependency property, so XAML
                // bindings can react to it.
                ImageFileNotAvailable = true;                          
            }
            else
                mtdReadImage(libraryFileLocation);

        }

        /// <summary>
        /// Adds a new image control at the canvas origin and sizes both it and gridforCanvas to the
        /// bitmap, so the layout around the canvas follows the image size.
        /// </summary>
        private void mtdReadImage(string imageFileLocation)
        {

            int Left = 0;
            int Top = 0;


            // Create a ImageCtrl and set it to the image
            // -----------------------------------------        

            ImageCtrl imageViewerImage = new ImageCtrl();
            imageViewerImage.Name = "waveformsImage";
            imageViewerImage.SnapsToDevicePixels = true;
            imageViewerImage.Stretch = Stretch.Uniform;
            imageViewerImage.Visibility = Visibility.Visible;

            //Set and add 
            Canvas.SetLeft(imageViewerImage, Left);
            Canvas.SetTop(imageViewerImage, Top);
            this.imageViewerCanvas.Children.Add(imageViewerImage);

            // A Uri built from an absolute file path becomes a file URI; a relative path would
            // make the constructor throw UriFormatException.
            Uri SMDrawingUri = new Uri(imageFileLocation);


            BitmapImage myBitmapImage = new BitmapImage(SMDrawingUri);
            imageViewerImage.Source = myBitmapImage; //From URL
            // BitmapImage Width and Height are in device-independent units of 1/96 inch: a
            // 192-pixel-wide image stored at 192 DPI reports Width 96.
            imageViewerImage.Width = myBitmapImage.Width;
            imageViewerImage.Height = myBitmapImage.Height;

            this.gridforCanvas.Width = imageViewerImage.Width;
            this.gridforCanvas.Height = imageViewerImage.Height;


        }

        /// <summary>
        /// The Desktop PDF path is only checked for null by PrintDialogPrintCanvasAsPDF, and a Uri
        /// made here is never null; the printer comes from the dialog.
        /// </summary>
        private void butPrintImage_Click(object sender, RoutedEventArgs e)
        {
            string ImageFileName = GetImageName();

            string fileAndPath = (System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop)) + "\\" + ImageFileName + "_Waveforms" + " .pdf";
            Uri Fullpath = new Uri(fileAndPath);
            PrintDialogPrintCanvasAsPDF(Fullpath, this.imageViewerCanvas);


        }

        /// <summary>
        /// As with printing, the Desktop path only passes the null check; the target file comes
        /// from the save dialog.
        /// </summary>
        private void butSaveImageAs_Click(object sender, RoutedEventArgs e)
        {

            string ImageFileName = GetImageName();
            
            string fileAndPath = (System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop)) + "\\" + ImageFileName + "_Waveforms" + " .png";
            Uri Fullpath = new Uri(fileAndPath);
            SaveFileDialogSaveCanvasAsPNG(Fullpath, this.imageViewerCanvas);
        }

        /// <summary>
        /// Renders imageViewerCanvas to a bitmap before the dialog opens, then writes it as PNG
        /// only if the user confirms; the saved layout transform is restored either way.
        /// </summary>
        public void SaveFileDialogSaveCanvasAsPNG(Uri path, Canvas designCanvas)
        {
            if (path == null) return;

            // Save current Layout Transform...
            var transform = this.imageViewerCanvas.LayoutTransform;
            // Reset current transform (in case it is scaled or rotated)
            this.imageViewerCanvas.LayoutTransform = null;

            // Get the size of canvas...
            Size size = new Size(this.imageViewerCanvas.ActualWidth, this.imageViewerCanvas.ActualHeight);
            // Measure and arrange the surface
            // VERY IMPORTANT
            this.imageViewerCanvas.Measure(size);
            // Measure and Arrange at the canvas's own size place it at 0,0 so Render does not
            // carry its offset within the parent; a canvas whose actual width or height is zero
            // makes the RenderTargetBitmap constructor throw.
            this.imageViewerCanvas.Arrange(new Rect(size));

            // Create a render bitmap and push the surface to it
            RenderTargetBitmap renderBitmap =
              new RenderTargetBitmap(
                (int)size.Width,
                (int)size.Height,
                96d,
                96d,
                PixelFormats.Pbgra32);
            // The (int) casts truncate, so an actual width of 640.7 gives a 640-pixel bitmap; at
            // 96 DPI one layout unit equals one pixel.
            renderBitmap.Render(this.imageViewerCanvas);

            string ImageFileName = GetImageName();

            // Create the file dialog to retrieve the target path
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.FileName = ImageFileName + "_Waveforms";
            // The dialog starts in User\Waveforms under the application base directory and
            // suggests the image name plus "_Waveforms" as the file name.
            dialog.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + "User\\Waveforms\\";
            dialog.DefaultExt = ".png";
            dialog.Filter = "PNG Images|*.png|All Files|*.*";
            dialog.Title = "Save Waveforms Image";
            // ShowDialog returns bool?, so comparing with true treats both false and null as no
            // save; FileMode.Create then overwrites any existing file of that name.
            if (dialog.ShowDialog() == true)
            {

                string fileName = dialog.FileName;

                // Create a file stream for saving image
                using (var fs = new System.IO.FileStream(dialog.FileName, FileMode.Create))
                {
                    // Use png encoder for our data
                    var encoder = new PngBitmapEncoder();
                    // push the rendered bitmap to it
                    encoder.Frames.Add(BitmapFrame.Create(renderBitmap));
                    // save the data to the stream
                    encoder.Save(fs);
                }
            }

            // Restore previously saved layout
            this.imageViewerCanvas.LayoutTransform = transform;



        }

        /// <summary>
        /// Renders the given canvas, asks for a printer, scales the bitmap to fit the printable
        /// area and prints it as a visual; the output goes to whichever printer is chosen in the
        /// dialog.
        /// </summary>
        public void PrintDialogPrintCanvasAsPDF(Uri path, Canvas imageViewerCanvas)
        {
            if (path == null) return;

            // Save current Layout Transform...
            var transform = imageViewerCanvas.LayoutTransform;
            // Reset current transform (in case it is scaled or rotated)
            imageViewerCanvas.LayoutTransform = null;

            // Get the size of canvas...
            Size size = new Size(imageViewerCanvas.ActualWidth, imageViewerCanvas.ActualHeight);
            // Measure and arrange the surface
            // VERY IMPORTANT
            imageViewerCanvas.Measure(size);
            imageViewerCanvas.Arrange(new Rect(size));

            // Create a render bitmap and push the surface to it
            RenderTargetBitmap renderBitmap =
              new RenderTargetBitmap(
                (int)size.Width,
                (int)size.Height,
                96d,
                96d,
                PixelFormats.Pbgra32);
            renderBitmap.Render(imageViewerCanvas);


            //Create a dv to get around any dpi settings
            DrawingVisual drawingVisual = new DrawingVisual();
            // Nothing is drawn into this context unless printing is confirmed; Close commits the
            // drawing to drawingVisual.
            DrawingContext drawingContext = drawingVisual.RenderOpen();


            System.Windows.Controls.PrintDialog printDlg = new System.Windows.Controls.PrintDialog();
            bool? printConfirmed = printDlg.ShowDialog();

            // an image to print  
            Double pageWidth = printDlg.PrintableAreaWidth;
            // The printable area is read whether or not the user confirmed.
            double pageHeight = printDlg.PrintableAreaHeight;

            double imageWidth = renderBitmap.Width;
            double imageHeight = renderBitmap.Height;

            var ratioX = pageWidth / imageWidth;
            var ratioY = pageHeight / imageHeight;
            // Min keeps the whole image on the page with its aspect ratio: a 1000×500 bitmap on an
            // 800×1000 area gives ratioX 0.8, ratioY 2 and ratio 0.8, so it prints at 800×400.
            var ratio = System.Math.Min(ratioY, ratioX);

            var newWidth = imageWidth * ratio;
            var newHeight = imageHeight * ratio;

            if (printConfirmed == true)
            {
                 string ImageFileName = GetImageName();

                    PrintDocument pd1 = new PrintDocument(); //used to print default printer
                    pd1.PrinterSettings.DefaultPageSettings.PrinterResolution.X = 300;

                        // png image for print job

                    drawingContext.DrawImage(renderBitmap, new Rect
                    {
                        Width = newWidth,
                        Height = newHeight
                    });
                    // Close has to come before PrintVisual, because the visual's content is only
                    // committed when the context closes.
                    drawingContext.Close();
                     // The second argument is the job description shown in the print queue.
                     printDlg.PrintVisual(drawingVisual, ImageFileName + "_Waveforms");

            }


            // Restore previously saved layout
            imageViewerCanvas.LayoutTransform = transform;
        }


        /// <summary>
        /// Defaults to false; LoadImageFile is the only place that sets it, and only to true.
        /// </summary>
        public static readonly DependencyProperty ImageFileNotAvailableProperty =
            DependencyProperty.Register("ImageFileNotAvailable", typeof(bool)
            , typeof(ImageViewerWindow), new PropertyMetadata(false));



        public bool ImageFileNotAvailable
        { get { return (bool)GetValue(ImageFileNotAvailableProperty); } set { this.SetValue(ImageFileNotAvailableProperty, value); } }


        /// <summary>
        /// Empty, because loading is done in the constructor.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {



        }
    }
}
