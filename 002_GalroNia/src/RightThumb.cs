/*
 * A drag handle that resizes the control two levels above it in the visual tree horizontally,
 * snapping the new width down to a multiple of four and never going below that control's MinWidth.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace GalroNia
{
    public class RightThumb : Thumb
    {
        private const int GRIDSIZE = 4;

        public RightThumb()
        {
            base.DragDelta += RightThumb_DragDelta;
        }

        private void RightThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            Control control = VisualTreeHelper.GetParent(VisualTreeHelper.GetParent(this)) as Control;
            TextboxCtrl textboxCtrl = control as TextboxCtrl;
            if (control != null)
            {
                double actualWidth = control.ActualWidth;
                if (actualWidth + e.HorizontalChange < control.MinWidth)
                {
                    control.Width = control.MinWidth;
                }
                else
                {
                    // Truncates to a multiple of 4, e.g. width 100 dragged by 7 gives 107, stored
                    // as 104.
                    control.Width = (int)((actualWidth + e.HorizontalChange) / 4) * 4;
                }
            }
            base.Cursor = Cursors.SizeWE;
        }
    }
}
