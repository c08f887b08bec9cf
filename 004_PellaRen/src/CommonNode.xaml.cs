/*
 * WPF user control built from its XAML markup that holds string identifiers: its own ID, a NetId
 * and child IDs.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace PellaRen
{
    public partial class CommonNode : UserControl, IIdentifiable
    {
        public CommonNode()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starts as null, so callers must assign a list before adding child IDs.
        /// </summary>
        public List<string> ChildrenID { get; set; }

        public string NetId { get; set; }

        public string ID { get; set; }
    }
}
