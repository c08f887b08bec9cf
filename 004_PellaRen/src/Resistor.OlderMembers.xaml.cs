using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace PellaRen
{
    /// <summary>
    /// Interaction logic for Resistor.xaml
    /// </summary>
    public partial class Resistor : UserControl
    {
        /// <summary>
        /// The constructor only loads the XAML. CreateResistor sets the ID, ChildrenID and terminal
        /// coordinates after construction, so a Resistor made elsewhere starts with ChildrenID
        /// null.
        /// </summary>
        public Resistor()
        {
            InitializeComponent();
        }

        // Contains Resistor.ID
        public string ID { set; get; }

        // Point coordinate where the terminal starting
        public Point InputTerminalCoord { set; get; }
        /// <summary>
        /// CreateResistor sets the input terminal at left + 101 and the output terminal at left +
        /// Width - 101, both at top + (Height - 15) / 2.
        /// </summary>
        public Point OutputTerminalCoord { set; get; }

        // Contains Net which are connected to the Input and Output terminals.
        public string InputNetID { set; get; }
        /// <summary>
        /// These are null until a wire attaches a net to the terminal.
        /// </summary>
        public string OutputNetID { set; get; }

        // Contains IDs of Wires and Arcs secondary function
        public List<string> ChildrenID { set; get; }

        // To Calculate the difference between before and after moving
        public double LeftBeforeDrag { set; get; }
        /// <summary>
        /// ResistorDragComplete compares the before and after values and records an undo step only
        /// when they differ.
        /// </summary>
        public double TopBeforeDrag { set; get; }
        public double LeftAfterDrag { set; get; }
        public double TopAfterDrag { set; get; }

        // To Calculate the difference between before and after resizing
        public double HeightBeforeResize { set; get; }
        /// <summary>
        /// A change in either dimension alone is enough to record a resize.
        /// </summary>
        public double WidthBeforeResize { set; get; }
        public double HeightAfterResize { set; get; }
        public double WidthAfterResize { set; get; }
    }
}
