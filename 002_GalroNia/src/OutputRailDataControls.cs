/*
 * Provides a Thumb that drags the control holding it across a Canvas in steps of four units, plus
 * two Control subclasses that add no members of their own.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Data.Common;
using System.Windows.Controls.DataVisualization;
using System.Windows.Controls.DataVisualization.Charting;
using Microsoft.Win32;
using Math = System.Math;

namespace GalroNia
{
    public class OutputRailDataDisplayFBNetwork : Control
    {
        public OutputRailDataDisplayFBNetwork()
        {
        }
    }

    public class BaseThumb : Thumb
    {
        private const int GRIDSIZE = 4;
        public BaseThumb()
        {
            this.DragDelta += BaseThumb_DragDelta;
        }

        /// <summary>
        /// Moves the thumb's visual grandparent, if that is a Control, and snaps each new position
        /// to a multiple of GRIDSIZE by integer truncation. For example, left 10 with a change of 7
        /// gives 17 / 4 = 4.25, truncated to 4, so the new left is 16. Truncation rounds toward
        /// zero, so a result of -5 becomes -4.
        /// </summary>
        private void BaseThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            Control item = VisualTreeHelper.GetParent(VisualTreeHelper.GetParent(this)) as Control;
            if (item != null)
            {
                double left = Canvas.GetLeft(item);
                double top = Canvas.GetTop(item);

                Canvas.SetLeft(item, (int)((left + e.HorizontalChange) / GRIDSIZE) * GRIDSIZE);
                Canvas.SetTop(item, (int)((top + e.VerticalChange) / GRIDSIZE) * GRIDSIZE);
            }
        }
    }

    public class OutputRailDataDisplayMOSFETMiller : Control
    {
        public OutputRailDataDisplayMOSFETMiller()
        {
        }
    }
}
