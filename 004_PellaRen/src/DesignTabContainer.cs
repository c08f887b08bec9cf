using System.Windows.Controls;
using System.Windows;

namespace PellaRen
{
    /// <summary>
    /// Empty content control, kept as a named holder type for a design tab.
    /// </summary>
    public class DesignTabContainer : ContentControl
    {
        /// <summary>
        /// Class for holding design tab
        /// </summary>
        public DesignTabContainer()
        {
        }
    }
}
