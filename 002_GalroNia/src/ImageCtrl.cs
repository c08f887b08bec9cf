using System.Windows.Controls;

namespace GalroNia
{
    /// <summary>
    /// The schematic and viewer image placed on the design canvas; its own type so the canvas
    /// can tell it from the other images it holds.
    /// </summary>
    class ImageCtrl : Image
    {
    }
}
