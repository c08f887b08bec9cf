using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;

namespace GalroNia
{
    public partial class OutputRailData:Control
    {
    }
}
