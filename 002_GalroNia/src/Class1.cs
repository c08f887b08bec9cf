/*
 * Declares an empty internal class whose constructor does nothing.
 */
using System.Windows;
using System.Windows.Controls;

using Microsoft.Win32;


namespace GalroNia
{
    class Class1
    {
        public Class1()
        {

        }
    }
}
