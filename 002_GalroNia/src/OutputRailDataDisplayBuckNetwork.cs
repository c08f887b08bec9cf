/*
 * A templated WPF control with no behaviour beyond its empty constructor.
 */
using System.Windows;
using System.Windows.Controls;

namespace GalroNia
{
    public class OutputRailDataDisplayBuckNetwork : Control
    {
        public OutputRailDataDisplayBuckNetwork()
        {
        }
    }
}
