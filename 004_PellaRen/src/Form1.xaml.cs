using System.Windows;
using System.Windows.Controls;

namespace PellaRen
{
     public partial class App : Application
    {
    }
}
