using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;

namespace PellaRen
{
    /// <summary>
    /// A tab item that can be closed by the user.
    /// </summary>
    
    public class CloseableTabItem : TabItem
    {
        static CloseableTabItem()
        {
            CloseTabEvent = EventManager.RegisterRoutedEvent("CloseTab", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CloseableTabItem));
            // Without this key, the plain TabItem style applies, so the PART_Close and
            // ContentPanel template parts are absent and neither closing nor renaming works.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(CloseableTabItem), new FrameworkPropertyMetadata(typeof(CloseableTabItem)));
        }

        /// <summary>
        /// Raised when the tab is closed.
        /// </summary>
        public static readonly RoutedEvent CloseTabEvent;


        /// <summary>
        /// Raised when the tab item is closed.
        /// </summary>
        public event RoutedEventHandler CloseTab
        {
            add { AddHandler(CloseTabEvent, value); }
            remove { RemoveHandler(CloseTabEvent, value); }
        }
        public UndoRedo undoredoservice = new UndoRedo();

        public double Zoom;
        private string kr;
           public string ID{
            get
            {
                return this.kr;
            }
            set
            {
                this.kr = value;
            }
           }

         
        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Each template part is optional; if it is missing, that feature is silently
            // unavailable.
            if (GetTemplateChild("PART_Close") is Button closeButton) closeButton.Click += closeButton_Click;
            if (GetTemplateChild("ContentPanel") is DockPanel panel) panel.MouseDown += CloseableTabItem_MouseDown;

        }

        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
            // The tab never removes itself; the event bubbles so an ancestor can handle it and
            // take the tab out.
            RaiseEvent(new RoutedEventArgs(CloseableTabItem.CloseTabEvent, this));
        }



        private void CloseableTabItem_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // MouseDown fires for any button; only the right button opens the rename dialog.
            if (e.RightButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                var window = new TabRenameWindow();
                window.ShowDialog();
                // The header changes only when the dialog was confirmed and the text is non-empty.
                if (window.OK_btn_click && window.Text_input.Text!="")
                    this.Header = window.Text_input.Text;

            }

        }
    }
}
