/*
 * A WPF control that the user drags across a zoomable design canvas by its thumb, recording canvas
 * position and size before and after each move. Drag start stores the old position and size, each
 * drag step shifts the control and scrolls the current tab's scroll viewer when the control passes
 * a visible edge, and drag completion stores the new position. Two bubbling routed events let
 * ancestors react while the drag runs and once it ends. Mouse enter and leave on the thumb switch
 * the shared main-window cursor between Arrow and Hand, and only the Hand cursor lets a drag move
 * the control.
 */
using MessageBox = System.Windows.MessageBox;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace PellaRen
{
    public partial class SummaryReport: IDraggable, IResizable
    {
        /// <summary>
        /// Bubbles up from the control on every drag step that moves it.
        /// </summary>
        public static readonly RoutedEvent SummaryReportBeingDragged_Event =
    EventManager.RegisterRoutedEvent("SummaryReportBeingDragged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SummaryReport));
        /// <summary>
        /// Raised after LeftAfterDrag and TopAfterDrag are stored, so handlers can read both the
        /// before and after positions.
        /// </summary>
        public static readonly RoutedEvent SummaryReportDragComplete_Event =
    EventManager.RegisterRoutedEvent("SummaryReportDragComplete", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SummaryReport));
        public SummaryReport()
        {
            InitializeComponent();
            // This is null if the main window is not a MainWindow, and the handlers below
            // dereference it.
            parent = Application.Current.MainWindow as MainWindow;
        }
        /// <summary>
        /// Canvas coordinates taken in DragStarted and DragCompleted.
        /// </summary>
        double topBeforeDrag;

        public double TopBeforeDrag
        {
            get { return topBeforeDrag; }
            set { topBeforeDrag = value; }
        }
        double leftBeforeDrag;

        public double LeftBeforeDrag
        {
            get { return leftBeforeDrag; }
            set { leftBeforeDrag = value; }
        }
        double topAfterDrag;

        public double TopAfterDrag
        {
            get { return topAfterDrag; }
            set { topAfterDrag = value; }
        }
        double leftAfterDrag;

        public double LeftAfterDrag
        {
            get { return leftAfterDrag; }
            set { leftAfterDrag = value; }
        }
        /// <summary>
        /// DragStarted sets each before and after size pair to the current size, since a move does
        /// not resize.
        /// </summary>
        double heightBeforeResize;

        public double HeightBeforeResize
        {
            get { return heightBeforeResize; }
            set { heightBeforeResize = value; }
        }
        double heightAfterResize;

        public double HeightAfterResize
        {
            get { return heightAfterResize; }
            set { heightAfterResize = value; }
        }
        double widthBeforeResize;

        public double WidthBeforeResize
        {
            get { return widthBeforeResize; }
            set { widthBeforeResize = value; }
        }
        double widthAfterResize;

        public double WidthAfterResize
        {
            get { return widthAfterResize; }
            set { widthAfterResize = value; }
        }
        MainWindow parent;

        public MainWindow Parent
        {
            get { return parent; }
            set { parent = value; }
        }
        private void SummaryReport_DragDelta(object sender, DragDeltaEventArgs e)
        {
            // Any cursor other than Hand, copied from the main window in BaseThumb_MouseEnter,
            // leaves the control where it is.
            if (BaseThumb.Cursor == Cursors.Hand)
            {
                double left = Canvas.GetLeft(SumReport);
                double top = Canvas.GetTop(SumReport);
                Canvas.SetLeft(SumReport, left + e.HorizontalChange);
                Canvas.SetTop(SumReport, top + e.VerticalChange);
                CloseableTabItem currTab = parent.designTabs.SelectedItem as CloseableTabItem;
                DesignTabContainer currContainer;
                ScrollViewer canvasScroller = new ScrollViewer();
                if (currTab != null)
                {
                    currContainer = currTab.Content as DesignTabContainer;
                    // The scroller is looked up by the name "scrollViewer" in the template of the
                    // selected tab's DesignTabContainer.
                    canvasScroller = currContainer.Template.FindName("scrollViewer", currContainer) as ScrollViewer;
                }
                // Offsets are in screen pixels and canvas positions are unzoomed. For example,
                // with HorizontalOffset 200 and Zoom 2, the visible left edge is canvas x 100, so
                // a Left of 90 scrolls left by 10 and snaps Left to the re-read offset divided by
                // the zoom.
                if (Canvas.GetLeft(SumReport) < canvasScroller.HorizontalOffset / currTab.Zoom)
                {
                    canvasScroller.ScrollToHorizontalOffset(canvasScroller.HorizontalOffset - 10);
                    Canvas.SetLeft(SumReport, canvasScroller.HorizontalOffset / currTab.Zoom);
                }
                else if (Canvas.GetLeft(SumReport) > -this.Width + (canvasScroller.HorizontalOffset + canvasScroller.ViewportWidth) / currTab.Zoom)
                {
                    canvasScroller.ScrollToHorizontalOffset(canvasScroller.HorizontalOffset + 10);
                    Canvas.SetLeft(SumReport, -this.Width + (canvasScroller.HorizontalOffset + canvasScroller.ViewportWidth) / currTab.Zoom);
                }
                // The vertical axis follows the same clamp-and-scroll rule, using Height and
                // ViewportHeight.
                if (Canvas.GetTop(SumReport) < canvasScroller.VerticalOffset / currTab.Zoom)
                {
                    canvasScroller.ScrollToVerticalOffset(canvasScroller.VerticalOffset - 10);
                    Canvas.SetTop(SumReport, canvasScroller.VerticalOffset / currTab.Zoom);
                }
                else if (Canvas.GetTop(SumReport) > -this.Height + (canvasScroller.VerticalOffset + canvasScroller.ViewportHeight) / currTab.Zoom)
                {
                    canvasScroller.ScrollToVerticalOffset(canvasScroller.VerticalOffset + 10);
                    Canvas.SetTop(SumReport, -this.Height + (canvasScroller.VerticalOffset + canvasScroller.ViewportHeight) / currTab.Zoom);
                }
                RaiseEvent(new RoutedEventArgs(SummaryReportBeingDragged_Event, this));
            }
        }


        private void DragCompleted(object sender, DragCompletedEventArgs e)
        {
            LeftAfterDrag = Canvas.GetLeft(this);
            TopAfterDrag = Canvas.GetTop(this);
            RaiseEvent(new RoutedEventArgs(SummaryReportDragComplete_Event, this));
        }
        private void DragStarted(object sender, DragStartedEventArgs e)
        {
            // The place before the move, and the size, which a move keeps, are what DragReport
            // puts back on undo.
            LeftBeforeDrag = Canvas.GetLeft(this);
            TopBeforeDrag = Canvas.GetTop(this);
            HeightBeforeResize = HeightAfterResize = Height;
            WidthBeforeResize = WidthAfterResize = Width;
        }
        private void Thumb_MouseLeave(object sender, MouseEventArgs e)
        {
            // Only a Hand cursor that entering set is reset, so another cursor mode on the main
            // window survives leaving.
            if (parent.Cursor == Cursors.Hand)
            {
                parent.Cursor = Cursors.Arrow;
                BaseThumb.Cursor = Cursors.Arrow;
            }
            BaseThumb.Opacity = 0.0;
        }
        private void BaseThumb_MouseEnter(object sender, MouseEventArgs e)
        {
            // Hand is set only from Arrow; otherwise the thumb copies the main window's cursor,
            // which blocks dragging in SummaryReport_DragDelta.
            if (parent.Cursor == Cursors.Arrow)
            {
                parent.Cursor = Cursors.Hand;
                BaseThumb.Cursor = Cursors.Hand;
            }
            else
            {
                BaseThumb.Cursor = parent.Cursor;
            }
            // A faint highlight of 0.1 shows while the pointer is over the thumb, and leaving the
            // thumb sets it back to 0.
            BaseThumb.Opacity = 0.1;
        }
    }
}
