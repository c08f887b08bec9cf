/*
 * Resizes the item that contains this thumb from its top edge on a canvas, snapping the new top to
 * a four-pixel grid while keeping the bottom edge fixed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace GalroNia
{
    public class TopThumb : Thumb
    {
        const int GRIDSIZE = 4;
        public TopThumb()
        {
            DragDelta += new DragDeltaEventHandler(this.TopThumb_DragDelta);
        }

        private void TopThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            // The resized item is the thumb's grandparent in the visual tree, and if that is not a
            // Control, nothing is resized.
            Control designerItem = VisualTreeHelper.GetParent(VisualTreeHelper.GetParent(this)) as Control;
            TextboxCtrl textBoxCtrl = designerItem as TextboxCtrl; ;
            if (designerItem != null)
            {
                double height = designerItem.ActualHeight;
                // Shrinking below MinHeight clamps the height and leaves the top where it is.
                if (height - e.VerticalChange < designerItem.MinHeight)
                {
                    designerItem.Height = designerItem.MinHeight;
                }
                else
                {
                    double top = Canvas.GetTop(designerItem);
                    // As an example, a top of 10 and a drag of 7 give (int)(17/4)*4 = 16. The
                    // height becomes 10 + height - 16, so the bottom edge stays in place.
                    Canvas.SetTop(designerItem, (int)((top + e.VerticalChange)/GRIDSIZE)*GRIDSIZE);
                    designerItem.Height = (top + height) - (int)((top + e.VerticalChange)/GRIDSIZE)*GRIDSIZE;
                }
             }
            this.Cursor = Cursors.SizeNS;
        }

    }
}
