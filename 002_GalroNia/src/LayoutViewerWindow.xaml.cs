/*
 * Shows the PCB layout image for one part in a canvas. It lets the user save that canvas as a PNG,
 * print it, or open the part's demo board web page. The constructor stores the part name in
 * PartName, which every later step reads, then loads Program Resources\PCB\<part>.png from the
 * application's base directory. When that file is missing, no image is added,
 * LayoutFileNotAvailable becomes true, and the user may open the web page instead. Saving and
 * printing follow one sequence: lift the canvas LayoutTransform, lay the canvas out at its actual
 * size, render it to a 96 dpi bitmap, use that bitmap, then restore the transform so the on-screen
 * zoom or rotation is kept.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Drawing.Imaging;
using System.IO;
using Math = System.Math;
using System.Drawing.Printing;

namespace GalroNia
{
    /// <summary>
    /// Interaction logic for LayoutViewerWindow.xaml
    /// </summary>
    public partial class LayoutViewerWindow : Window
    {
        /// <summary>
        /// Set once in the constructor. It is used for the file name, the tooltip, the default save
        /// name, the print job name and the web page address.
        /// </summary>
        string PartName;

        /// <summary>
        /// InitializeComponent must run first, because LoadLayoutFile and the tooltip line use the
        /// named elements it creates. PartName must be assigned before LoadLayoutFile, since the
        /// missing-file path calls openDemoBoardWebsiteLink, which reads PartName rather than the
        /// argument.
        /// </summary>
        public LayoutViewerWindow(string partName)
        {
            InitializeComponent();
            PartName = partName;
            LoadLayoutFile(partName);
            butFindDemoBoards.ToolTip = "View All " + partName + " Demo Board Files";
        }

        /////////////////////////////////////////////////////////////////////
        private void LoadLayoutFile(string partName)
        {
            // For partName P1 this is the base directory followed by Program Resources\PCB\P1.png.
            // The part name is inserted as given, so it must match the file name.
            var layoutLocation = AppDomain.CurrentDomain.BaseDirectory + "Program Resources\\PCB\\"
            + partName + ".png";

            // When the file is missing, the constructor still completes and the window opens with
            // an empty canvas. Both message boxes appear during construction, before the window is
            // shown.
            if (!File.Exists(layoutLocation))
            {  
                MessageBox.Show("Layout file currently not available for this part.", "Coming Soon", MessageBoxButton.OK, MessageBoxImage.Information);
                LayoutFileNotAvailable = true;
                var result = MessageBox.Show("Would you like to view available demo board files for this part?", "View Demo board files?", MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.Yes) openDemoBoardWebsiteLink();    
            }
            else
            {
                mtdReadImage(layoutLocation);
            }            
        }

        /////////////////////////////////////////////////////////////////////
        private void mtdReadImage(string layoutFileLocation)
        {
            double left = 0;
            double top = 0;

            var imageCtrl = new ImageCtrl()
            {
                Name = "layoutImage",
                SnapsToDevicePixels = true,
                Stretch = Stretch.Uniform,
                Visibility = Visibility.Visible
            };

            Canvas.SetLeft(imageCtrl, left);
            Canvas.SetTop(imageCtrl, top);

            layoutViewerCanvas.Children.Add(imageCtrl);  // This first adds it before assignnent

            // BitmapImage.Width and Height are in device-independent units, not pixels: a
            // 3000-pixel-wide PNG stored at 300 dpi measures 960 units, while one stored at 96 dpi
            // measures 3000. Copying them to the image control shows the file at that measured
            // size.
            BitmapImage bMapImg = new BitmapImage(new Uri(layoutFileLocation));
            imageCtrl.Source = bMapImg;
            imageCtrl.Width = bMapImg.Width;
            imageCtrl.Height = bMapImg.Height;

            // A Canvas does not grow to fit its children, so gridforCanvas is given the image's
            // size to give the layout its extent.
            gridforCanvas.Width = imageCtrl.Width;
            gridforCanvas.Height = imageCtrl.Height;           
        }
            
        /////////////////////////////////////////////////////////////////////
        private void butPrintLayout_Click(object sender, RoutedEventArgs e)
        {
            string pathString =
                System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                    PartName + "_layout .pdf");

            var path = new Uri(pathString);

            PrintDialogPrintCanvasAsPDF(path, layoutViewerCanvas);
        }

        /////////////////////////////////////////////////////////////////////
        private void butSaveLayoutAs_Click(object sender, RoutedEventArgs e)
        {
            string pathString =
                System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                  PartName + "_layout .png");

            var path = new Uri(pathString);

            SaveFileDialogSaveCanvasAsPNG(path, layoutViewerCanvas);
        }
         
        /////////////////////////////////////////////////////////////////////
        public void SaveFileDialogSaveCanvasAsPNG(Uri path, Canvas designCanvas)
        {
            // Returns before touching the canvas, so a null path leaves the transform and layout
            // as they were.
            if (path == null)
                return;

            // Save current canvas transform
            Transform transform = layoutViewerCanvas.LayoutTransform;

            // reset current transform (in case it is scaled or rotated)
            layoutViewerCanvas.LayoutTransform = null;    

            // fix size != actual size
            Size size = new Size(layoutViewerCanvas.ActualWidth, layoutViewerCanvas.ActualHeight);
            // With the transform cleared, measuring and arranging at ActualWidth by ActualHeight
            // lays the canvas out unscaled at the origin. The render below then captures it
            // without zoom, rotation or offset.
            layoutViewerCanvas.Measure(size);
            layoutViewerCanvas.Arrange(new Rect(size));

            // Create the render bitmap
            RenderTargetBitmap renderBitMap = new RenderTargetBitmap((int)size.Width, (int)size.Height, 96d, 96d, PixelFormats.Pbgra32);
            // At 96 dpi one unit is one pixel, and the int casts truncate, so a 960.6 by 640
            // canvas gives a 960 by 640 pixel bitmap; anything outside that rectangle is cut off.
            renderBitMap.Render(layoutViewerCanvas);

            // The canvas is rendered before the dialog opens, so the saved image shows the layout
            // as it was at the click; cancelling skips only the file write.
            var saveDialog = new Microsoft.Win32.SaveFileDialog();
            saveDialog.FileName = PartName + "_layout";
            // The dialog starts in User\Layout under the application's base directory and suggests
            // <part>_layout with a .png extension.
            saveDialog.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + "User\\Layout\\";
            saveDialog.DefaultExt = ".png";
            saveDialog.Filter = "PNG Images|*.png|All Files|*.*";
            saveDialog.Title = "Save Layout Image";

            var result = saveDialog.ShowDialog();
            if (result == true)
            {
                string saveAsFileName = saveDialog.FileName;
                // Save the bitmap to a file                
                using (FileStream strm = new FileStream(saveDialog.FileName, FileMode.Create))
                {
                    // FileMode.Create overwrites an existing file of that name; the save dialog's
                    // default overwrite prompt asks the user first.
                    PngBitmapEncoder encoder = new PngBitmapEncoder();
                    encoder.Frames.Add(BitmapFrame.Create(renderBitMap));
                    encoder.Save(strm);
                }
            }

            // keep the chart zoomed and rotated
            layoutViewerCanvas.LayoutTransform = transform;
        }

        /////////////////////////////////////////////////////////////////////
        public void PrintDialogPrintCanvasAsPDF(Uri path, Canvas layoutViewerCanvas)
        {
            // The canvas parameter has the same name as the window's canvas field and hides it, so
            // every step here acts on the canvas passed in; butPrintLayout_Click passes that same
            // field.
            if (path == null)
                return;

            // Save current canvas transform
            Transform transform = layoutViewerCanvas.LayoutTransform;

            // reset current transform (in case it is scaled or rotated)
            layoutViewerCanvas.LayoutTransform = null;          

            // fix size != actual size
            Size size = new Size(layoutViewerCanvas.ActualWidth, layoutViewerCanvas.ActualHeight);
            layoutViewerCanvas.Measure(size);
            layoutViewerCanvas.Arrange(new Rect(size));

            // Create the render bitmap         
            RenderTargetBitmap renderBitMap = new RenderTargetBitmap((int)size.Width, (int)size.Height, 96d, 96d, PixelFormats.Pbgra32);
            renderBitMap.Render(layoutViewerCanvas);

            // Scale render bitmap to fit page maintaining aspect ratio
            System.Windows.Controls.PrintDialog printDialog = new System.Windows.Controls.PrintDialog();

            // The bitmap is drawn into a DrawingVisual rather than printing the canvas itself, so
            // the page receives the flat, fitted image and the on-screen canvas is not laid out
            // again for the page.
            var ImageCanvas = new DrawingVisual();
            var ImageDrawingContext = ImageCanvas.RenderOpen();

            // The ratio is taken from the printable area after ShowDialog, so it follows the
            // printer and page the user picks. For example, a 2000 by
            // 1000 image on a 768 by 1056 area gives a ratio of min(0.384, 1.056) = 0.384, which
            // prints at 768 by 384.
            bool? dialogResult = printDialog.ShowDialog();
            double pageWidth = printDialog.PrintableAreaWidth;
            double pageHeight = printDialog.PrintableAreaHeight;
            double imageWidth = renderBitMap.Width;
            double imageHeight = renderBitMap.Height;

            double ratioX = pageWidth / imageWidth;
            double ratioY = pageHeight / imageHeight;
            double ratio = Math.Min(ratioY, ratioX);

            double width = imageWidth * ratio;
            double height = imageHeight * ratio;

            // Printing happens only when the dialog returns true; cancelling or closing gives
            // false, and the transform is still restored below.
            if (dialogResult == true)
            {
                PrintDocument printDocument = new PrintDocument();
                printDocument.PrinterSettings.DefaultPageSettings.PrinterResolution.X = 300;

                // The Rect has no X or Y, so the image sits at the top-left of the printable area,
                // at the size fitted by the ratio above.
                ImageDrawingContext.DrawImage(renderBitMap, new System.Windows.Rect { Width = width, Height = height });
                ImageDrawingContext.Close();

                // Output goes to whichever printer the dialog selected; the second argument is the
                // print job's description.
                printDialog.PrintVisual(ImageCanvas, PartName + "_layout");
            }

            // keep the chart zoomed and rotated
            layoutViewerCanvas.LayoutTransform = transform;
        }

        //////////////////////////////////
        // Logic for Layout File Not Found
        public static readonly DependencyProperty LayoutFileNotAvailableProperty =
            DependencyProperty.Register("LayoutFileNotAvailable", typeof(bool), typeof(LayoutViewerWindow), new PropertyMetadata(false));

        /// <summary>
        /// Starts false and is set only in LoadLayoutFile, when the layout file is missing; no code
        /// here sets it back.
        /// </summary>
        public bool LayoutFileNotAvailable
        {
            get { return (bool)GetValue(LayoutFileNotAvailableProperty); }
            set { SetValue(LayoutFileNotAvailableProperty, value); }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void butFindDemoBoards_Click(object sender, RoutedEventArgs e)
        {
            openDemoBoardWebsiteLink();
        }

        /////////////////////////////////////////////////////////////////////
        private void openDemoBoardWebsiteLink()
        {
            // The part name is appended to the address unchanged, and Process.Start receives the
            // whole address as the item to open.
            var part = PartName;

            String targetURL = "http://www.vendor.example/solutions/" + part + "?type=demo";

            try
            {
                System.Diagnostics.Process.Start(targetURL);
            }
            catch (System.ComponentModel.Win32Exception noBrowser)
            {
                // Only Win32Exception is caught, which is raised when no program can open the
                // address, and its message is shown; other exceptions pass out of this method.
                MessageBox.Show(noBrowser.Message);
            }
        }
    }
}
