using System.Windows.Controls;
using System.Windows;

namespace GalroNia
{
    /// <summary>
    /// Declares no members of its own, so all of its content comes from its control template.
    /// </summary>
    public class OutputRailDataDisplayCompNetwork2 : Control
    {
    }
}
