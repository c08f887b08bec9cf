/*
 * Declares a Control subclass with no members of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace GalroNia
{
    public class OutputRailDataDisplayFBNetwork2 : Control
    {

    }

}
