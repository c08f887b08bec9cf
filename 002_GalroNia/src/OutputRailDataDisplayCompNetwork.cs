/*
 * Empty WPF control type; its constructor adds no behaviour.
 */
using System.Windows.Controls;

namespace GalroNia
{
    public class OutputRailDataDisplayCompNetwork : Control
    {
        public OutputRailDataDisplayCompNetwork()
        {
        }
    }
}
