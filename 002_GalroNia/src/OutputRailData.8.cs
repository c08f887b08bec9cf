using System.Windows;
using System.Windows.Controls;

namespace GalroNia
{
    public partial class OutputRailData:Control
    {
    }
}
