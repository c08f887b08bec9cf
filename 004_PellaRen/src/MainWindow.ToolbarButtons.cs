/*
 * Handles the main window's toolbar for the design tabs: zooming in, out and to fit, switching the
 * edit mode for cut, copy, paste and screen capture, grabbing a screen region, and printing. The
 * zoom factor lives in the selected CloseableTabItem's Zoom property and is applied as a fresh
 * ScaleTransform set as the LayoutTransform of the canvas that FindFocusDesignCanvas returns.
 * After zooming, the handlers find the ScrollViewer named "scrollViewer" in the tab's
 * DesignTabContainer template to move or focus it. Zoom to fit and printing both build a bounding
 * box from canvas children recognised by name and pick a power of 1.1 as the new zoom. Printing
 * then renders the canvas to a bitmap file, loads it back as an Image, scales it to the printable
 * area and prints it with a caption.
 */
namespace PellaRen
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Shapes;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using System.Windows.Media.Effects;
    using System.Windows.Controls.Primitives;
    using System.Xml.Linq;
    using System.Printing;

    public partial class MainWindow : System.Windows.Window
    {
        /// <summary>
        /// Multiplies the selected tab's zoom by 1.1 per click while the rounded zoom is below
        /// 6.727, so 1.0 becomes 1.1 and then 1.21. The scroll offsets are left alone here, unlike
        /// in zoom out. Once the limit is reached the zoom is still written back, unchanged.
        /// </summary>
        private void ZoomInButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The canvas and the tab are both looked up from designTabs, so they refer to the tab
            // that is selected at the moment of the click.
            DesignCanvas focusDesignCanvas = this.FindFocusDesignCanvas(this.designTabs);
            CloseableTabItem selectedItem = this.designTabs.SelectedItem as CloseableTabItem;
            // Ctrl+wheel reaches the zoom handlers with no design tab open, and then there is
            // nothing to zoom.
            if (selectedItem == null) return;
            double zoom = selectedItem.Zoom;
            // This new container is only a starting value; it is replaced by the tab's real
            // content before anything uses it.
            DesignTabContainer tabForCanvas = new DesignTabContainer();
            // The value is rounded to three places before the test, so tiny floating-point drift
            // from repeated multiplication by 1.1 does not change which side of the limit it falls
            // on.
            if (Math.Round(zoom, 3) < 6.727)
            {
                zoom *= 1.1;
                // A new transform is built on every step instead of changing the old one, and it
                // scales both axes by the same amount.
                ScaleTransform transform1 = new ScaleTransform();
                transform1.ScaleX = zoom;
                transform1.ScaleY = zoom;
                focusDesignCanvas.LayoutTransform = transform1;
                if (selectedItem != null)
                {
                    // The ScrollViewer comes from the container's control template, so FindName
                    // must be given the container as the templated parent.
                    tabForCanvas = selectedItem.Content as DesignTabContainer;
                    ScrollViewer viewer1 = tabForCanvas.Template.FindName("scrollViewer", tabForCanvas) as ScrollViewer;
                    // Keyboard focus is moved to the tab's scroll viewer after the zoom is
                    // applied.
                    viewer1.Focus();
                }
            }
            // The stored zoom has to match the transform just set, because the next zoom, the fit
            // and printing all start from this value.
            selectedItem.Zoom = zoom;
        }

        /// <summary>
        /// Divides the selected tab's zoom by 1.1 per click while the rounded zoom stays above 1.1
        /// to the power of minus Zstep. Unlike zoom in, it also divides both scroll offsets by 1.1
        /// so they keep pace with the smaller content. For example, a horizontal offset of 220 at
        /// zoom 1.21 becomes 200 at zoom 1.1.
        /// </summary>
        private void ZoomOutButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            DesignCanvas focusDesignCanvas = this.FindFocusDesignCanvas(this.designTabs);
            CloseableTabItem selectedItem = this.designTabs.SelectedItem as CloseableTabItem;
            DesignTabContainer tabForCanvas = new DesignTabContainer();
            if (selectedItem == null) return;
            double zoom = selectedItem.Zoom;
            // The test is made before dividing, so the zoom can end one step below the last value
            // that passed, but it cannot go further down from there.
            if (Math.Round(zoom, 3) > Math.Pow(1.1, Zstep * -1))
            {
                zoom /= 1.1;
                ScaleTransform transform1 = new ScaleTransform();
                transform1.ScaleX = zoom;
                transform1.ScaleY = zoom;
                focusDesignCanvas.LayoutTransform = transform1;
                if (selectedItem != null)
                {
                    tabForCanvas = selectedItem.Content as DesignTabContainer;
                    ScrollViewer viewer1 = tabForCanvas.Template.FindName("scrollViewer", tabForCanvas) as ScrollViewer;
                    // Offsets are measured in scaled pixels, so dividing them by the same factor
                    // as the zoom keeps them pointing at roughly the same place on the canvas.
                    viewer1.ScrollToHorizontalOffset(viewer1.HorizontalOffset / 1.1);
                    viewer1.ScrollToVerticalOffset(viewer1.VerticalOffset / 1.1);
                    viewer1.Focus();
                }
            }
            selectedItem.Zoom = zoom;
        }

        /// <summary>
        /// Picks a zoom that is a power-of-1.1 step from the current one so the bounding box of the
        /// canvas items fits the window. It then scrolls so that the box's top-left corner sits 40
        /// pixels in from the edge. Printing calls this handler as well.
        /// </summary>
        private void ZoomFitButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            DesignCanvas canvas = this.FindFocusDesignCanvas(this.designTabs);
            CloseableTabItem selectedItem = this.designTabs.SelectedItem as CloseableTabItem;
            DesignTabContainer tabForCanvas = new DesignTabContainer();
            double zoom = selectedItem.Zoom;
            double windowHeight = 1, windowWidth = 1;
            MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
            // Both window sizes are divided by the current zoom, which turns them into canvas
            // units and makes them comparable with the item bounds. For example, a window 1300
            // pixels wide at zoom 1.21 gives (1300 - 100) / 1.21, about 991.7 units.
            windowWidth = (mainWindow.ActualWidth - 100) / zoom; //back of envelope: the width of widnow minus the width of the palette and seperation: 5*(padding+border) + palette width
            windowHeight = (mainWindow.ActualHeight - 250) / zoom; // back of envelope:  the height of the window minus height of tabs and ribbon: ribbon height etc etc

            //this section is to find the Top, Bottom, Right, and Left of all items on the canvas
            double top = -1, left = -1, right = -1, bottom = -1;
            // Each child is classified by a substring of its Name, and every branch that matches
            // widens the four bounds. A bound still at -1 counts as not yet set, and the first
            // item that reaches it sets it.
            foreach (FrameworkElement c in canvas.Children)
            {
                // Boxed items are measured from their attached Canvas.Top and Canvas.Left plus
                // their declared Width and Height, which are in canvas units and are not affected
                // by the zoom.
                if (c.Name.Contains("LoadControl"))
                {
                    Load c1 = c as Load;
                    double t = Canvas.GetTop(c1);
                    double l = Canvas.GetLeft(c1);
                    double r = l + c1.Width;
                    double b = t + c1.Height;
                    if (top == -1 || t < top)
                        top = t;
                    if (left == -1 || l < left)
                        left = l;
                    if (right == -1 || r > right)
                        right = r;
                    if (bottom == -1 || b > bottom)
                        bottom = b;
                }

                if (c.Name.Contains("PowerControl"))
                {
                    Power c1 = c as Power;
                    double t = Canvas.GetTop(c1);
                    double l = Canvas.GetLeft(c1);
                    double r = l + c1.Width;
                    double b = t + c1.Height;
                    if (top == -1 || t < top)
                        top = t;
                    if (left == -1 || l < left)
                        left = l;
                    if (right == -1 || r > right)
                        right = r;
                    if (bottom == -1 || b > bottom)
                        bottom = b;
                }

                if (c.Name.Contains("LDOControl"))
                {
                    LDO c1 = c as LDO;
                    double t = Canvas.GetTop(c1);
                    double l = Canvas.GetLeft(c1);
                    double r = l + c1.Width;
                    double b = t + c1.Height;
                    if (top == -1 || t < top)
                        top = t;
                    if (left == -1 || l < left)
                        left = l;
                    if (right == -1 || r > right)
                        right = r;
                    if (bottom == -1 || b > bottom)
                        bottom = b;
                }

                if (c.Name.Contains("SingleControl"))
                {
                    Single c1 = c as Single;
                    double t = Canvas.GetTop(c1);
                    double l = Canvas.GetLeft(c1);
                    double r = l + c1.Width;
                    double b = t + c1.Height;
                    if (top == -1 || t < top)
                        top = t;
                    if (left == -1 || l < left)
                        left = l;
                    if (right == -1 || r > right)
                        right = r;
                    if (bottom == -1 || b > bottom)
                        bottom = b;
                }

                if (c.Name.Contains("ResistorControl"))
                {
                    Resistor c1 = c as Resistor;
                    double t = Canvas.GetTop(c1);
                    double l = Canvas.GetLeft(c1);
                    double r = l + c1.Width;
                    double b = t + c1.Height;
                    if (top == -1 || t < top)
                        top = t;
                    if (left == -1 || l < left)
                        left = l;
                    if (right == -1 || r > right)
                        right = r;
                    if (bottom == -1 || b > bottom)
                        bottom = b;
                }

                if (c.Name.Contains("DualControl"))
                {
                    Dual c1 = c as Dual;
                    double t = Canvas.GetTop(c1);
                    double l = Canvas.GetLeft(c1);
                    double r = l + c1.Width;
                    double b = t + c1.Height;
                    if (top == -1 || t < top)
                        top = t;
                    if (left == -1 || l < left)
                        left = l;
                    if (right == -1 || r > right)
                        right = r;
                    if (bottom == -1 || b > bottom)
                        bottom = b;
                }

                if (c.Name.Contains("CapacitorControl"))
                {
                    Capacitor c1 = c as Capacitor;
                    double t = Canvas.GetTop(c1);
                    double l = Canvas.GetLeft(c1);
                    double r = l + c1.Width;
                    double b = t + c1.Height;
                    if (top == -1 || t < top)
                        top = t;
                    if (left == -1 || l < left)
                        left = l;
                    if (right == -1 || r > right)
                        right = r;
                    if (bottom == -1 || b > bottom)
                        bottom = b;
                }
                // A wire is measured by its two endpoints FPoint and SPoint rather than by its
                // canvas position. Each endpoint is tested against all four bounds, so the box
                // covers the wire whichever way it runs.
                if (c.Name.Contains("Wire"))
                {
                    WireControl c1 = c as WireControl;
                    double FPointX = c1.FPoint.X;
                    double FPointY = c1.FPoint.Y;
                    double SPointX = c1.SPoint.X;
                    double SPointY = c1.SPoint.Y;
                    if (top == -1 || FPointY < top)
                        top = FPointY;
                    if (top == -1 || SPointY < top)
                        top = SPointY;
                    if (left == -1 || FPointX < left)
                        left = FPointX;
                    if (left == -1 || SPointX < left)
                        left = SPointX;
                    if (right == -1 || FPointX > right)
                        right = FPointX;
                    if (right == -1 || SPointX > right)
                        right = SPointX;
                    if (bottom == -1 || FPointY > bottom)
                        bottom = FPointY;
                    if (bottom == -1 || SPointY > bottom)
                        bottom = SPointY;
                }

                if (c.Name.Contains("TextControl"))
                {
                    Text_box c1 = c as Text_box;
                    double t = Canvas.GetTop(c1);
                    double l = Canvas.GetLeft(c1);
                    double r = l + c1.Width;
                    double b = t + c1.Height;
                    if (top == -1 || t < top)
                        top = t;
                    if (left == -1 || l < left)
                        left = l;
                    if (right == -1 || r > right)
                        right = r;
                    if (bottom == -1 || b > bottom)
                        bottom = b;
                }

                // Elements whose names also contain _Start, _End or _Mid are left out, so only the
                // line or arrow element itself adds to the bounds.
                if ((c.Name.Contains("LineComment") || c.Name.Contains("ArrowComment"))
                    && !c.Name.Contains("_Start") && !c.Name.Contains("_End") && !c.Name.Contains("_Mid"))
                {
                    Microsoft.Expression.Controls.LineArrow c1 = c as Microsoft.Expression.Controls.LineArrow;
                    double t = Canvas.GetTop(c1);
                    double l = Canvas.GetLeft(c1);
                    double r = l + c1.Width;
                    double b = t + c1.Height;
                    if (top == -1 || t < top)
                        top = t;
                    if (left == -1 || l < left)
                        left = l;
                    if (right == -1 || r > right)
                        right = r;
                    if (bottom == -1 || b > bottom)
                        bottom = b;
                }

                // As with lines, elements whose names also contain _RectDrag or _RectRsz are
                // skipped, so only the comment rectangle itself is measured.
                if (c.Name.Contains("RectangleComment") && !c.Name.Contains("_RectDrag")
                 && !c.Name.Contains("_RectRsz"))
                {
                    System.Windows.Shapes.Rectangle c1 = c as System.Windows.Shapes.Rectangle;
                    double t = Canvas.GetTop(c1);
                    double l = Canvas.GetLeft(c1);
                    double r = l + c1.Width;
                    double b = t + c1.Height;
                    if (top == -1 || t < top)
                        top = t;
                    if (left == -1 || l < left)
                        left = l;
                    if (right == -1 || r > right)
                        right = r;
                    if (bottom == -1 || b > bottom)
                        bottom = b;
                }

                // The summary report is measured by ActualWidth and ActualHeight, its size after
                // layout, whereas the other branches use the declared Width and Height.
                if (c.Name.Contains("SummaryReport"))
                {
                    SummaryReport c1 = c as SummaryReport;
                    double t = Canvas.GetTop(c1);
                    double l = Canvas.GetLeft(c1);
                    double r = l + c1.ActualWidth;
                    double b = t + c1.ActualHeight;
                    if (top == -1 || t < top)
                        top = t;
                    if (left == -1 || l < left)
                        left = l;
                    if (right == -1 || r > right)
                        right = r;
                    if (bottom == -1 || b > bottom)
                        bottom = b;
                }
            }

            //adding 100 pixels to right and bottom
            right = right + 100; //definitely want 100 because there is a border that cuts off right
            // The 100-unit margin goes only on the right and bottom edges, so the fitted zoom
            // leaves room past the last item on those two sides.
            bottom = bottom + 100;

            // Because the box runs from the leftmost and topmost item rather than from the canvas
            // origin, empty space above and to the left of the items does not count toward the
            // fit.
            double newWidth = right - left;
            double newHeight = bottom - top;

            //compute what the scale factor shoudl be using window height and width
            double winZoomX = newWidth / windowWidth;
            double winZoomY = newHeight / windowHeight;
            // The larger ratio wins, so the dimension that overflows most decides the zoom. For
            // example, content 1500 by 600 in a 1000 by 700 window gives 1.5 and about 0.857, and
            // 1.5 is chosen.
            double newZoom = 1;
            if (winZoomX > winZoomY)
                newZoom = winZoomX;
            if (winZoomX <= winZoomY)
                newZoom = winZoomY;

            //find the Zstep power of 1.1 in our circuit that is closest to the above number - this will be our zoom
            int exponent = 0;
            // For a ratio of 1 or more, the search finds the smallest i with 1.1^i above the
            // ratio. For 1.5, 1.1^4 is about 1.464 and 1.1^5 about 1.611, so i is 5. A ratio from
            // 1 up to 1.1 keeps exponent 0, and so does one that no i below Zstep*2 exceeds.
            if (newZoom >= 1)
            {
                if (newZoom < 1.1)
                    exponent = 0;
                else
                    for (int i = 0; i < Zstep * 2; ++i)
                        if (Math.Pow(1.1, (double)i) > newZoom)
                        {
                            exponent = i;
                            break;
                        }
            }
            else if (newZoom < 1)
            {
                // When the content is smaller than the view, the search finds the smallest i where
                // 1.1^-i drops below newZoom and takes one step fewer. For example, newZoom 0.5
                // gives i = 8, because 1.1^-8 is about 0.467, and the zoom is multiplied by 1.1^7,
                // about 1.95. A value from 0.9 up to 1 leaves the zoom unchanged.
                if (newZoom >= 0.9)
                    exponent = 0;
                else
                    for (int i = 0; i < Zstep * 2; ++i)
                    {
                        double compare = Math.Pow(1.1, (double)i * -1);
                        if (compare < newZoom)
                        {
                            exponent = i - 1;
                            break;
                        }
                    }
            }
            // The same exponent shrinks the zoom when the content is too big and grows it when the
            // content is too small. For example, zoom 1.21 with exponent 5 becomes 1.21 / 1.1^5,
            // about 0.751.
            if (newZoom < 1)
                zoom *= Math.Pow(1.1, exponent);
            else
                zoom *= Math.Pow(1.1, exponent * -1);

            ScaleTransform transform1 = new ScaleTransform();
            transform1.ScaleX = zoom;
            transform1.ScaleY = zoom;
            canvas.LayoutTransform = transform1;
            // The new zoom is stored on the tab so that later zoom clicks and printing continue
            // from the fitted value.
            selectedItem.Zoom = zoom;
            if (selectedItem != null)
            {
                tabForCanvas = selectedItem.Content as DesignTabContainer;
                ScrollViewer viewer1 = tabForCanvas.Template.FindName("scrollViewer", tabForCanvas) as ScrollViewer;
                // Scroll offsets are in scaled pixels, so the canvas bounds are multiplied by the
                // new zoom. For example, left 200 at zoom 0.751 gives 150.2 - 40 = 110.2.
                viewer1.ScrollToHorizontalOffset((left * zoom) - 40);
                viewer1.ScrollToVerticalOffset((top * zoom) - 40);
            }
        }

        /// <summary>
        /// Clears the current state through Reset and then sets Mode to "Delete", which canvas
        /// handlers read to decide what a later click does. The cursor is built from resource bytes
        /// wrapped in a MemoryStream.
        /// </summary>
        private void CutButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Reset();
            Mode = "Delete";
            System.Windows.Input.Cursor cursor = new System.Windows.Input.Cursor(new MemoryStream(PellaRen.Properties.Resources.Cut_Cursor_withArrow));
            this.Cursor = cursor;
        }

        /// <summary>
        /// Follows the same pattern as cut: Reset first, then the mode string "CopyComponents" and
        /// a cursor loaded from resource bytes.
        /// </summary>
        private void CopyButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Reset();
            Mode = "CopyComponents";
            System.Windows.Input.Cursor cursor = new System.Windows.Input.Cursor(new MemoryStream(PellaRen.Properties.Resources.CopyCursor));
            this.Cursor = cursor;
        }

        /// <summary>
        /// Sets the "Paste" mode after Reset, with its own cursor loaded from resource bytes.
        /// </summary>
        private void PasteButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Reset();
            Mode = "Paste";
            System.Windows.Input.Cursor cursor = new System.Windows.Input.Cursor(new MemoryStream(PellaRen.Properties.Resources.copy));
            this.Cursor = cursor;
        }

        /// <summary>
        /// Sets the "ScreenCapture" mode; the rectangle drawn in this mode is the kind of shape
        /// GetScreenRegion captures.
        /// </summary>
        private void ScreenCapture_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Reset();
            Mode = "ScreenCapture";
            System.Windows.Input.Cursor cursor = new System.Windows.Input.Cursor(new MemoryStream(PellaRen.Properties.Resources.CameraCursor));
            this.Cursor = cursor;
        }
        /// <summary>
        /// Copies the screen pixels under the rectangle into a new 32-bit ARGB bitmap and returns
        /// it; the caller owns the bitmap. The pixel size is the rectangle's canvas size times the
        /// tab's zoom. For example, a width of 100.4 at zoom 1.21 gives 121.484, which
        /// Convert.ToInt16 rounds to 121, and a product above 32767 makes it throw.
        /// </summary>
        private System.Drawing.Bitmap GetScreenRegion(System.Windows.Shapes.Rectangle rect)
        {
            //takes a screenshot of the region we are seeing
            DesignCanvas focusCanvas = this.FindFocusDesignCanvas(designTabs) as DesignCanvas;

            // The rectangle is added to the focused canvas when it is missing, because
            // PointToScreen needs the element to be connected to a presentation source.
            if (!focusCanvas.Children.Contains(rect))
            {
                focusCanvas.Children.Add(rect);
            }

            CloseableTabItem ct = designTabs.SelectedItem as CloseableTabItem;

            int i = 0;
            int outline = 0;

            // A side shorter than 9 is raised to 10, while a side of exactly 9 is kept as it is.
            if (rect.Width < 9)
            {
                rect.Width = 10;
            }
            if (rect.Height < 9)
            {
                rect.Height = 10;
            }

            //apply zoom
            int w = System.Convert.ToInt16(rect.Width * ct.Zoom);
            int h = System.Convert.ToInt16(rect.Height * ct.Zoom);
            // The bitmap has the same size as the copied block below, so the copied pixels fill it
            // exactly.
            var region = new System.Drawing.Bitmap(w - i, h - i, System.Drawing.Imaging.PixelFormat.Format32bppArgb); //this is the area we get screenshot of
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(region))
            {
                System.Drawing.Size s = new System.Drawing.Size((int)System.Convert.ToInt16(rect.Width * ct.Zoom), (int)System.Convert.ToInt16(rect.Height * ct.Zoom));
                System.Drawing.CopyPixelOperation op = System.Drawing.CopyPixelOperation.SourceCopy;
                // PointToScreen gives the screen position of the rectangle's top-left corner with
                // the canvas zoom already applied, which matches the zoomed pixel size computed
                // above.
                System.Windows.Point currentPosition = rect.PointToScreen(new System.Windows.Point(0d, 0d)); //choosing the canvas as the position on screen
                // The block of the given size is copied from that screen point to the bitmap's own
                // origin, and SourceCopy replaces the bitmap's pixels outright.
                g.CopyFromScreen((int)System.Convert.ToInt16(currentPosition.X + outline), (int)System.Convert.ToInt16(currentPosition.Y + outline), 0, 0, s, op); //taking the screenshot and saving to region
            }

            return region;
        }
        /// <summary>
        /// If the user confirms the print dialog, this zooms the tab to fit and renders the canvas
        /// into a bitmap file under the Personal folder. It then loads that file into an Image
        /// scaled to the printer's imageable area and prints it above a caption line. If the dialog
        /// is cancelled, nothing after Reset runs.
        /// </summary>
        private void PrintButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Reset();
            System.Windows.Controls.PrintDialog printDialog = new System.Windows.Controls.PrintDialog();
            DesignCanvas focusCanvas = this.FindFocusDesignCanvas(designTabs) as DesignCanvas;
            CloseableTabItem tab = this.designTabs.SelectedItem as CloseableTabItem;
            DesignTabContainer tabForCanvas = new DesignTabContainer();
            // The zoom is read from the selected tab before the dialog opens and is used for the
            // window-size conversion below.
            double zoom = tab.Zoom;
            double windowHeight = 1, windowWidth = 1;
            CloseableTabItem selectedItem = this.designTabs.SelectedItem as CloseableTabItem;
            DesignCanvas designCanvas = new DesignCanvas();
            if (printDialog.ShowDialog() == true)
            {
                DesignCanvas canvas = this.FindFocusDesignCanvas(designTabs);
                //this section is to find the Top, Bottom, Right, and Left of all items on the canvas
                double top = -1, left = -1, right = -1, bottom = -1;
                // This is the same name-based bounding pass as in zoom to fit, except that here no
                // 100-unit margin is added afterwards.
                foreach (FrameworkElement c in canvas.Children)
                {
                    if (c.Name.Contains("LoadControl"))
                    {
                        Load c1 = c as Load;
                        double t = Canvas.GetTop(c1);
                        double l = Canvas.GetLeft(c1);
                        double r = l + c1.Width;
                        double b = t + c1.Height;
                        if (top == -1 || t < top)
                            top = t;
                        if (left == -1 || l < left)
                            left = l;
                        if (right == -1 || r > right)
                            right = r;
                        if (bottom == -1 || b > bottom)
                            bottom = b;
                    }

                    if (c.Name.Contains("PowerControl"))
                    {
                        Power c1 = c as Power;
                        double t = Canvas.GetTop(c1);
                        double l = Canvas.GetLeft(c1);
                        double r = l + c1.Width;
                        double b = t + c1.Height;
                        if (top == -1 || t < top)
                            top = t;
                        if (left == -1 || l < left)
                            left = l;
                        if (right == -1 || r > right)
                            right = r;
                        if (bottom == -1 || b > bottom)
                            bottom = b;
                    }

                    if (c.Name.Contains("LDOControl"))
                    {
                        LDO c1 = c as LDO;
                        double t = Canvas.GetTop(c1);
                        double l = Canvas.GetLeft(c1);
                        double r = l + c1.Width;
                        double b = t + c1.Height;
                        if (top == -1 || t < top)
                            top = t;
                        if (left == -1 || l < left)
                            left = l;
                        if (right == -1 || r > right)
                            right = r;
                        if (bottom == -1 || b > bottom)
                            bottom = b;
                    }

                    if (c.Name.Contains("SingleControl"))
                    {
                        Single c1 = c as Single;
                        double t = Canvas.GetTop(c1);
                        double l = Canvas.GetLeft(c1);
                        double r = l + c1.Width;
                        double b = t + c1.Height;
                        if (top == -1 || t < top)
                            top = t;
                        if (left == -1 || l < left)
                            left = l;
                        if (right == -1 || r > right)
                            right = r;
                        if (bottom == -1 || b > bottom)
                            bottom = b;
                    }

                    if (c.Name.Contains("ResistorControl"))
                    {
                        Resistor c1 = c as Resistor;
                        double t = Canvas.GetTop(c1);
                        double l = Canvas.GetLeft(c1);
                        double r = l + c1.Width;
                        double b = t + c1.Height;
                        if (top == -1 || t < top)
                            top = t;
                        if (left == -1 || l < left)
                            left = l;
                        if (right == -1 || r > right)
                            right = r;
                        if (bottom == -1 || b > bottom)
                            bottom = b;
                    }

                    if (c.Name.Contains("DualControl"))
                    {
                        Dual c1 = c as Dual;
                        double t = Canvas.GetTop(c1);
                        double l = Canvas.GetLeft(c1);
                        double r = l + c1.Width;
                        double b = t + c1.Height;
                        if (top == -1 || t < top)
                            top = t;
                        if (left == -1 || l < left)
                            left = l;
                        if (right == -1 || r > right)
                            right = r;
                        if (bottom == -1 || b > bottom)
                            bottom = b;
                    }

                    if (c.Name.Contains("CapacitorControl"))
                    {
                        Capacitor c1 = c as Capacitor;
                        double t = Canvas.GetTop(c1);
                        double l = Canvas.GetLeft(c1);
                        double r = l + c1.Width;
                        double b = t + c1.Height;
                        if (top == -1 || t < top)
                            top = t;
                        if (left == -1 || l < left)
                            left = l;
                        if (right == -1 || r > right)
                            right = r;
                        if (bottom == -1 || b > bottom)
                            bottom = b;
                    }
                    if (c.Name.Contains("Wire"))
                    {
                        WireControl c1 = c as WireControl;
                        double FPointX = c1.FPoint.X;
                        double FPointY = c1.FPoint.Y;
                        double SPointX = c1.SPoint.X;
                        double SPointY = c1.SPoint.Y;
                        if (top == -1 || FPointY < top)
                            top = FPointY;
                        if (top == -1 || SPointY < top)
                            top = SPointY;
                        if (left == -1 || FPointX < left)
                            left = FPointX;
                        if (left == -1 || SPointX < left)
                            left = SPointX;
                        if (right == -1 || FPointX > right)
                            right = FPointX;
                        if (right == -1 || SPointX > right)
                            right = SPointX;
                        if (bottom == -1 || FPointY > bottom)
                            bottom = FPointY;
                        if (bottom == -1 || SPointY > bottom)
                            bottom = SPointY;
                    }

                    if (c.Name.Contains("TextControl"))
                    {
                        Text_box c1 = c as Text_box;
                        double t = Canvas.GetTop(c1);
                        double l = Canvas.GetLeft(c1);
                        double r = l + c1.Width;
                        double b = t + c1.Height;
                        if (top == -1 || t < top)
                            top = t;
                        if (left == -1 || l < left)
                            left = l;
                        if (right == -1 || r > right)
                            right = r;
                        if (bottom == -1 || b > bottom)
                            bottom = b;
                    }

                    if ((c.Name.Contains("LineComment") || c.Name.Contains("ArrowComment"))
                        && !c.Name.Contains("_Start") && !c.Name.Contains("_End") && !c.Name.Contains("_Mid"))
                    {
                        Microsoft.Expression.Controls.LineArrow c1 = c as Microsoft.Expression.Controls.LineArrow;
                        double t = Canvas.GetTop(c1);
                        double l = Canvas.GetLeft(c1);
                        double r = l + c1.Width;
                        double b = t + c1.Height;
                        if (top == -1 || t < top)
                            top = t;
                        if (left == -1 || l < left)
                            left = l;
                        if (right == -1 || r > right)
                            right = r;
                        if (bottom == -1 || b > bottom)
                            bottom = b;
                    }

                    if (c.Name.Contains("RectangleComment") && !c.Name.Contains("_RectDrag")
                     && !c.Name.Contains("_RectRsz"))
                    {
                        System.Windows.Shapes.Rectangle c1 = c as System.Windows.Shapes.Rectangle;
                        double t = Canvas.GetTop(c1);
                        double l = Canvas.GetLeft(c1);
                        double r = l + c1.Width;
                        double b = t + c1.Height;
                        if (top == -1 || t < top)
                            top = t;
                        if (left == -1 || l < left)
                            left = l;
                        if (right == -1 || r > right)
                            right = r;
                        if (bottom == -1 || b > bottom)
                            bottom = b;
                    }

                    if (c.Name.Contains("SummaryReport"))
                    {
                        SummaryReport c1 = c as SummaryReport;
                        double t = Canvas.GetTop(c1);
                        double l = Canvas.GetLeft(c1);
                        double r = l + c1.ActualWidth;
                        double b = t + c1.ActualHeight;
                        if (top == -1 || t < top)
                            top = t;
                        if (left == -1 || l < left)
                            left = l;
                        if (right == -1 || r > right)
                            right = r;
                        if (bottom == -1 || b > bottom)
                            bottom = b;
                    }
                }

                MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
                // The window area is converted into canvas units with the zoom read before the
                // dialog, in the same way as in zoom to fit.
                windowWidth = (mainWindow.ActualWidth - 100) / zoom; //back of envelope: the width of widnow minus the width of the palette and seperation: 5*(padding+border) + palette width
                windowHeight = (mainWindow.ActualHeight - 250) / zoom; // back of envelope:  the height of the window minus height of tabs and ribbon: ribbon height etc etc

                double newWidth = right - left;
                double newHeight = bottom - top;

                //compute what the scale factor shoudl be using window height and width
                double winZoomX = newWidth / windowWidth;
                double winZoomY = newHeight / windowHeight;
                double newZoom = 1;
                if (winZoomX > winZoomY)
                    newZoom = winZoomX;
                if (winZoomX <= winZoomY)
                    newZoom = winZoomY;

                //find the 0.1 step power of 1.1 in our circuit that is closest to the above number - this will be our zoom
                int exponent = 0;
                // The exponent search is the same as in zoom to fit, so the ratio maps onto the
                // same power-of-1.1 steps.
                if (newZoom >= 1)
                {
                    if (newZoom < 1.1)
                        exponent = 0;
                    else
                        for (int i = 0; i < Zstep * 2; ++i)
                            if (Math.Pow(1.1, (double)i) > newZoom)
                            {
                                exponent = i;
                                break;
                            }
                }
                else if (newZoom < 1)
                {
                    if (newZoom >= 0.9)
                        exponent = 0;
                    else
                        for (int i = 0; i < Zstep * 2; ++i)
                        {
                            double compare = Math.Pow(1.1, (double)i * -1);
                            if (compare < newZoom)
                            {
                                exponent = i - 1;
                                break;
                            }
                        }
                }
                if (newZoom < 1)
                    zoom *= Math.Pow(1.1, exponent);
                else
                    zoom *= Math.Pow(1.1, exponent * -1);

                ScaleTransform transform1 = new ScaleTransform();
                transform1.ScaleX = zoom;
                transform1.ScaleY = zoom;
                focusCanvas.LayoutTransform = transform1;
                // The zoom is stored before the fit handler runs, because that handler starts from
                // the tab's stored zoom.
                selectedItem.Zoom = zoom;
                if (tab != null)
                {
                    tabForCanvas = tab.Content as DesignTabContainer;
                    ScrollViewer viewer1 = tabForCanvas.Template.FindName("scrollViewer", tabForCanvas) as ScrollViewer;
                    // These offsets have no 40-pixel margin; the fit call just below sets the
                    // scroll position again with its own margin.
                    viewer1.ScrollToHorizontalOffset(left * zoom);
                    viewer1.ScrollToVerticalOffset(top * zoom);
                }
                // Zoom to fit runs again from the zoom just stored. It adds its right and bottom
                // margins and scrolls once more, and its result is the zoom in force for the
                // rendering below.
                ZoomFitButton_Click(sender, e);
                // Layout is updated so that the canvas is arranged with its new transform before
                // it is rendered.
                canvas.UpdateLayout();
                System.Windows.Controls.Image image = new System.Windows.Controls.Image();///much easier way to have the entire canvas turned into a bmp.  
                // Bitmaps go to a Temp folder under the Personal special folder, which is created
                // when it is missing.
                string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Temp";
                if(!Directory.Exists(path))
                {
                   Directory.CreateDirectory(path);
                }
                // The file is named after the tab's ID, so printing the same tab again overwrites
                // the earlier file.
                string filename = tab.ID + ".bmp";
                string source = System.IO.Path.Combine(path, filename);
                //in the below sections, we render the canvas into the temp bmp file at the print resolution.  
                // The size runs from the canvas origin to the right and bottom bounds, so space to
                // the left of and above the items is included. Convert.ToInt16 throws above 32767.
                int width = System.Convert.ToInt16(right * zoom);
                if (width == -1)
                    width = 1;
                int height = System.Convert.ToInt16(bottom * zoom);
                if (height == -1)
                    height = 1;
                // Pixel sizes and DPI are both multiplied by PrintResolution, so the logical size
                // stays width by height units while the pixel density rises. For example, a
                // PrintResolution of 3 would turn a width of 601 into 1803 pixels at 288 DPI.
                var rtb = new RenderTargetBitmap(width * PrintResolution, height * PrintResolution, 96 * PrintResolution, 96 * PrintResolution, System.Windows.Media.PixelFormats.Pbgra32);
                rtb.Render(canvas);
                var encoder = new BmpBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(rtb));
                // File.Create overwrites any earlier file of the same name, and the using block
                // closes it before the image reads it back.
                using (Stream stm = File.Create(source))
                {
                    encoder.Save(stm);//saving canvas as a bmp file in temp folder
                    stm.Close();
                    stm.Dispose();
                }
                // The image reads the file only once it has been written; its path is absolute.
                image.Source = new BitmapImage(new Uri(source, UriKind.Absolute));
                // The image gets the unscaled render size in device-independent units, and Fill
                // stretches the high-density bitmap to exactly that size.
                image.Width = width;
                image.Height = height;
                image.Stretch = System.Windows.Media.Stretch.Fill;
                //this section gets printCapabilities and sets the scaled values
                PrintCapabilities printCapabilities = printDialog.PrintQueue.GetPrintCapabilities(printDialog.PrintTicket);
                double newPageWidth, newPageHeight;
                // Both the page and the image are divided by the window size, which then cancels
                // out. The result is min(pageWidth / imageWidth, (pageHeight - 50) / imageHeight).
                // For example, a 600 by 400 image on an 816 by 1056 area gives min(1.36, about
                // 2.515), which is 1.36.
                double checkWidth = image.Width / this.ActualWidth;
                double checkHeight = image.Height / this.ActualHeight;

                // Both branches compute the same values, so the result does not depend on whether
                // the imageable area is wider than it is tall.
                if (printCapabilities.PageImageableArea.ExtentWidth > printCapabilities.PageImageableArea.ExtentHeight)
                {
                    newPageWidth = printCapabilities.PageImageableArea.ExtentWidth / this.ActualWidth;
                    // Fifty units are held back from the height, and the caption TextBlock is
                    // stacked below the image in that space.
                    newPageHeight = (printCapabilities.PageImageableArea.ExtentHeight - 50) / this.ActualHeight;
                    zoom = Math.Min(newPageWidth / checkWidth, newPageHeight / checkHeight);
                }
                else
                {
                    newPageWidth = printCapabilities.PageImageableArea.ExtentWidth / this.ActualWidth;
                    newPageHeight = (printCapabilities.PageImageableArea.ExtentHeight - 50) / this.ActualHeight;
                    zoom = Math.Min(newPageWidth / checkWidth, newPageHeight / checkHeight);
                }
                // The scale goes into the LayoutTransform so that the image's measured size, and
                // therefore its place in the stack panel, grows or shrinks with it.
                image.LayoutTransform = new ScaleTransform(zoom, zoom);//sets the scaletransform as our zoom then we set up a size with width and height and measure and arrange that into printCapabilties
                image.UpdateLayout();
                // The printed elements are never placed in a window, so they must be measured and
                // arranged by hand before PrintVisual can lay them out on the page.
                Size sz = new Size(printCapabilities.PageImageableArea.ExtentWidth, printCapabilities.PageImageableArea.ExtentHeight);
                image.Measure(sz);
                image.Arrange(new Rect(new Point(printCapabilities.PageImageableArea.OriginWidth, printCapabilities.PageImageableArea.OriginHeight), sz));
                // The stack panel puts the image first and the centered caption text below it,
                // with no margin, so both print as one visual.
                StackPanel stackPanel = new StackPanel();//we are creating a stackpanel with the image and our text.  
                stackPanel.Margin = new Thickness(0);
                stackPanel.Children.Add(image);
                TextBlock textBlock = new TextBlock();
                textBlock.Text = "Created by PowerPlanner DesignTool, Example Devices Inc.";
                textBlock.TextAlignment = TextAlignment.Center;
                stackPanel.Children.Add(textBlock);
                stackPanel.Measure(sz);
                stackPanel.Arrange(new Rect(new Point(printCapabilities.PageImageableArea.OriginWidth, printCapabilities.PageImageableArea.OriginHeight), sz));
                // The tab's Name is passed as the description of the print job.
                printDialog.PrintVisual(stackPanel, tab.Name);
            }
        }
    }
}
