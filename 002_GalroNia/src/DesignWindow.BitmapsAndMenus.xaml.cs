namespace GalroNia
{
    using GalroNia.Properties;
    using System;
    using System.Data.SqlServerCe;
    using System.Diagnostics;
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.DataVisualization.Charting;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Imaging;
    using System.Windows.Threading;

    /// <summary>
    /// Interaction logic for DesignWindow.xaml
    /// </summary>
    public partial class DesignWindow : System.Windows.Window
    {

        /// <summary>
        /// Records individual canvas to the image at 300 dpi 
        /// </summary>
        /// <param name="canvas">System.Windows.Controls.Canvas</param>
        /// <returns> BitmapImage </returns>
        private BitmapImage getBitmapImageOfCanvas(Canvas canvas)
        {
            // Store original transform and then remove layout transform to encompass full chart (not visible part)
            Transform canvasTransform = canvas.LayoutTransform;
            // Clearing the layout transform makes Measure and Arrange use the canvas's own
            // unscaled size, so the whole drawing is captured and not just its scaled on-screen
            // form.
            canvas.LayoutTransform = null;

            // Get the size of canvas *** Note that from user interface visible size is desired
            Size size = new Size(canvas.ActualWidth, canvas.ActualHeight);

            // Ask Canvas Panel to arrange the object to occupy the desired area.
            // Has to call Measure first then Arrange function.
            canvas.Measure(size);
            // Arrange must follow Measure. Without this pass, Render can capture a stale or empty
            // layout.
            canvas.Arrange(new Rect(size));

            // Calculate desired rendering size 
            double rndrHeight = Convert.ToInt32(size.Height / 96 * 300);
            // Converts 96-dpi device units to 300-dpi pixels. For example, 400 units wide gives
            // 400 / 96 * 300 = 1250 pixels. Convert.ToInt32 rounds to the nearest whole pixel, and
            // a zero-size canvas gives a zero dimension.
            double rndrWidth = Convert.ToInt32(size.Width / 96 * 300);

            // Create a render bitmap and push the Canvas to it 
            RenderTargetBitmap renderBitmap = new RenderTargetBitmap((Int32)rndrWidth, (Int32)rndrHeight, 300, 300, System.Windows.Media.PixelFormats.Pbgra32);
            // Rendering happens while the transform is still cleared. The original transform is
            // put back only after encoding.
            renderBitmap.Render(canvas);

            // Create memory stream to save the bitmap
            MemoryStream outStream = new MemoryStream();

            // Use png image encoder to save the bitmap
            PngBitmapEncoder img = new PngBitmapEncoder();
            img.Frames.Add(BitmapFrame.Create(renderBitmap));
            // The PNG bytes stay in this memory stream, which the returned image reads from.
            img.Save(outStream);
            outStream.Seek(0, SeekOrigin.Begin);

            // Transform back the original canvas size
            canvas.LayoutTransform = canvasTransform;

            // Create bitmap for returning
            BitmapImage bitmapImage = new BitmapImage();
            bitmapImage.BeginInit();
            bitmapImage.StreamSource = outStream;
            // EndInit decodes the PNG into the returned image.
            bitmapImage.EndInit();
            return bitmapImage;
        }

        /// <summary>
        /// Rotates the bitMap Image
        /// </summary>
        private TransformedBitmap getRotatedBitMapImage(BitmapImage bitmap, double rotationAngle)
        {
            TransformedBitmap transformedBitmap = new TransformedBitmap();
            transformedBitmap.BeginInit();
            transformedBitmap.Source = bitmap;
            // The angle is in degrees. TransformedBitmap accepts only multiples of 90.
            transformedBitmap.Transform = new RotateTransform(rotationAngle);
            transformedBitmap.EndInit();
            return transformedBitmap;
        }

        /// <summary>
        /// Records individual Viewbox to the image*
        /// </summary>
        /// <param name="viewbox">System.Windows.Controls.Viewbox</param>
        /// <returns>BitmapImage</returns>
        private BitmapImage getBitmapImageOfViewbox(Viewbox viewbox)
        {
            // Store original transform and then remove layout transform to encompass full chart (not visible part)
            Transform viewboxTransform = viewbox.LayoutTransform;
            // Same steps as for the canvas: clear the transform, lay out at the actual size, then
            // render at 300 dpi.
            viewbox.LayoutTransform = null;

            // Get the size of canvas *** Note that from user interface visible size is desired
            Size size = new Size(viewbox.ActualWidth, viewbox.ActualHeight);

            // Ask Canvas Panel to arrange the object to occupy the desired area.
            // Has to call Measure first then Arrange function.
            viewbox.Measure(size);
            viewbox.Arrange(new Rect(size));

            // Calculate desired rendering size 
            double rndrHeight = Convert.ToInt32(size.Height / 96 * 300);
            // For example, 192 units high gives 192 / 96 * 300 = 600 pixels.
            double rndrWidth = Convert.ToInt32(size.Width / 96 * 300);

            // Create a render bitmap and push the Canvas to it 
            RenderTargetBitmap renderBitmap = new RenderTargetBitmap((Int32)rndrWidth, (Int32)rndrHeight, 300, 300, System.Windows.Media.PixelFormats.Pbgra32);
            renderBitmap.Render(viewbox);

            // Create memory stream to save the bitmap
            MemoryStream outStream = new MemoryStream();

            // Use png image encoder to save the bitmap
            PngBitmapEncoder img = new PngBitmapEncoder();
            img.Frames.Add(BitmapFrame.Create(renderBitmap));
            img.Save(outStream);
            outStream.Seek(0, SeekOrigin.Begin);

            // Transform back the original canvas size
            viewbox.LayoutTransform = viewboxTransform;
            viewbox.LayoutTransform = viewboxTransform;

            // Create bitmap for returning
            BitmapImage bitmapImage = new BitmapImage();
            bitmapImage.BeginInit();
            bitmapImage.StreamSource = outStream;
            bitmapImage.EndInit();
            return bitmapImage;
        }
        
        #region MenuItemClicking Stuff

        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
        }

        private void MenuItemHelpFile_Click(object sender, RoutedEventArgs e)
        {
            string helpLocation = AppDomain.CurrentDomain.BaseDirectory + @"Help\GalroNia.chm";
            // The path is relative to the application's base directory. The shell opens the file
            // with whatever program is associated with .chm files.
            Process.Start(helpLocation);
        }

        private void MenuAbout_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show("Install Ver: GalroNia II v" + Properties.Settings.Default.GalroNiaVer + ".4.9" +" , Update Ver" + Properties.Settings.Default.GalroNiaUpdateVer + ". " +Properties.Settings.Default.GalroNiaUpdateVerDate + "\n\nInstall Date : " + Properties.Settings.Default.InstallationDate + " \n"
                + "Release : " + Properties.Settings.Default.ReleaseType + " \n"
                + "Last Synced : " + Properties.Settings.Default.LastRecordedSyncDate + " \n"
                + "Username : " + Properties.Settings.Default.UpgradedReleaseUserName + " \n"
                + "Login Info Last Saved : " + Properties.Settings.Default.LastRecordedLoginInfoSaveDate + " \n"
                + "\nFor GalroNia Support Contact : support@designtool.example "
                , "About GalroNia II v" + Properties.Settings.Default.GalroNiaVer + ".4.9", MessageBoxButton.OK, MessageBoxImage.Information); 
        }

        private void menuExit_Click(object sender, RoutedEventArgs e)
        {
            // This flag is set before any Close call so the closing logic can see that the exit
            // came from this menu. Each branch that keeps the window open resets it.
            userWantsToExitDirectly = true;
            if (NeedToSave)
            {
                System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show("Are you sure? Would you like to Save your Project before Exiting?", "Exiting", System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question);
                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    if (NeedToSaveAs)
                    {
                        bool saveAsPromptClosed = SaveProjectAs();
                        // When the Save As prompt reports it was closed, the direct-exit flag is
                        // cleared and the project stays open.
                        if (saveAsPromptClosed) { userWantsToExitDirectly = false; return; }
                    }
                    else
                    {
                       SaveProject();
                    }
                    Close();
                    // Shutdown follows Close so the whole application ends, not just this window.
                    System.Windows.Application.Current.Shutdown();

                }
                else if (result == System.Windows.Forms.DialogResult.No)
                {
                    Close();
                    System.Windows.Application.Current.Shutdown();
                }
                else if (result == System.Windows.Forms.DialogResult.Cancel)
                {
                    // Cancel keeps the project open and clears the exit intent.
                    userWantsToExitDirectly = false;
                }
            }
            else
            {
                // Nothing is unsaved, so only the window is closed here. Shutdown is not called on
                // this path.
                Close();
            }
            
        }

        private void menuNewProject_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show("Are you sure you want to Exit from this Project?", "Closing Project", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question);
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                // This flag is set before Close so the closing logic can tell a new-project
                // request apart from an exit.
                userWantsToStartNewProject = true;
                Close();
            }
            else if (result == System.Windows.Forms.DialogResult.Cancel)
            {
            }
        }
        #endregion

        #region EVENT HANDLERS FOR TOOLBAR

        /// <summary>
        /// Handling the Print
        /// </summary>
        public void butPrintSummaryReport_Click(object sender, RoutedEventArgs e)
        {           
            // Printing goes straight to the summary report with no unsaved-work check.
            PrintProject();
            
        }

       #endregion

    }
}
