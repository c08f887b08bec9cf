/*
 * A thumb that resizes the control two levels above it in the visual tree while dragged
 * vertically. The new height is snapped down to a multiple of 4 pixels, or clamped to the
 * control's MinHeight.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace GalroNia
{
    public class BottomThumb : Thumb
    {
        const int GRIDSIZE = 4;

        public BottomThumb()
        {
            DragDelta += new DragDeltaEventHandler(this.BottomThumb_DragDelta);
        }

        private void BottomThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            // If the grandparent is not a Control, the drag only sets the cursor.
            Control designerItem = VisualTreeHelper.GetParent(VisualTreeHelper.GetParent(this)) as Control;
            if (designerItem != null)
            {
                double heightOld = designerItem.ActualHeight;
                if (heightOld + e.VerticalChange < designerItem.MinHeight)
                {
                    designerItem.Height = designerItem.MinHeight;
                }
                else
                {
                    // The int cast truncates toward zero, e.g. 103 + 6 = 109, then 109 / 4 =
                    // 27.25, so the height becomes 27 * 4 = 108.
                    designerItem.Height = (int)((heightOld + e.VerticalChange) / 4) * 4;
                }
            }
            Cursor = Cursors.SizeNS;
        }

    }
}
