/*
 * A control attached to a part that holds the electrical values for one input, output or auxiliary
 * connection and shows them on its label. The constructor seeds default limits chosen by terminal
 * kind and part subtype, then sets alignment by kind. UpdateTerminalLabel turns voltage and
 * current into the label text. Clicks are re-raised as a bubbling TerminalClick routed event for
 * ancestor elements, and hovering changes the cursor only in select mode.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace PellaRen
{
    public partial class Terminal : UserControl
    {
        /// <summary>
        /// ID of the owning part; the output tab passes it to FindPartByID to get back to the part.
        /// </summary>
        private int _basePartID;

        /// <summary>
        /// Copied from the part when the terminal is constructed.
        /// </summary>
        public SubType     subType;

        public enum TerminalIO { Input, Output, Aux };
        private TerminalIO _terminalType;

        private int _terminalNumber;

        /// <summary>
        /// NaN marks a value as unknown; UpdateTerminalLabel leaves NaN values off the label.
        /// </summary>
        public double voltage       = Double.NaN;
        public double current       = Double.NaN;
                                    
        /// <summary>
        /// Unlike the NaN fields, vin, iin and iout start at -1.
        /// </summary>
        public double vin           = -1;
        public double iin           = -1;

        public double vinMin        = Double.NaN;
        public double vinMax        = Double.NaN;
        public double inom          = Double.NaN;
        public double ipeak         = Double.NaN;

        public bool loadType = true;

        public double vout          = Double.NaN;
        public double iout          = -1;

        public double voutMin       = Double.NaN;
        public double voutMax       = Double.NaN;
        public double ioutMin       = Double.NaN;
        public double ioutMax       = Double.NaN;

        public double vDropout      = Double.NaN;

        public double effNom        = Double.NaN;
        public double effPeak       = Double.NaN;
        public bool effType         = false; //true = peak, false = nominal

        public Terminal()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Defaults depend on both terminal kind and part subtype; a combination without a branch
        /// keeps every field at its initial NaN or -1.
        /// </summary>
        public Terminal( BasePart bp, TerminalIO terminalTypeArg, int terminalNumberArg )
        {
            this.InitializeComponent();
            _basePartID     = bp.ID;
            subType         = bp.SubType;
            _terminalType   = terminalTypeArg;
            _terminalNumber = terminalNumberArg;
            
            if ( _terminalType == TerminalIO.Input )
            {
                if ( bp.SubType == SubType.Converter )         
                {
                    vinMin      = 4.5;
                    vinMax      = 20.0;
                }
                else if ( bp.SubType == SubType.LDO )   
                {
                    vinMin      = 0.8;
                    vinMax      = 20.0;
                }
                else if ( bp.SubType == SubType.Resistor )   
                {
                    vinMin      = 0.1;
                    vinMax      = 500.0;
                }
                else if ( bp.SubType == SubType.Load )   
                {
                    // Load inputs get current limits rather than voltage limits, and the label
                    // shows the peak current, so 15.0 gives "15A".
                    inom        = 10.0;
                    ipeak       = 15.0;
                    this.Terminal_Label.Content = Math.Round( ipeak, 2 ).ToString() + "A";
                }
            }
            else if ( _terminalType == TerminalIO.Output )
            {
                // Converter and LDO outputs share the 0.6 to 15.0 output range; only converters
                // get efficiencies, and only LDOs get a dropout and a minimum current.
                if ( bp.SubType == SubType.Converter || bp.SubType == SubType.LDO )   
                {
                    voutMin     = 0.6;
                    voutMax     = 15.0;

                    if ( bp.SubType == SubType.Converter )         
                    {
                        vout    = 2.0;
                        // voltage is set together with vout so the label shows the set point, for
                        // example "2V" for a converter.
                        voltage = 2.0;
                        ioutMax = 15.0;
                        effNom  = 90.0;
                        effPeak = 95.0;
                    }
                    else if ( bp.SubType == SubType.LDO )   
                    {
                        vout     = 1.0;
                        voltage  = 1.0;
                        vDropout = 0.2;
                        ioutMin  = 0.1;
                        ioutMax  = 5.0;
                    }
                }
                else if ( bp.SubType == SubType.Power )   
                {
                    vout        = 12.0;
                    voltage     = 12.0;
                    voutMin     = 2.0;
                    voutMax     = 15.0; 
                    ioutMax     = 15.0; 
                }
                // Runs for every output, including subtypes with no defaults, where voltage and
                // current are both NaN and the label becomes empty.
                this.UpdateTerminalLabel();
            }

            if ( _terminalType == TerminalIO.Input )
            {
                this.VerticalAlignment = System.Windows.VerticalAlignment.Top;  
            }
            else if ( _terminalType == TerminalIO.Output )
            {
                this.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            }
            else if ( _terminalType == TerminalIO.Aux )
            {
                // Aux terminals hide their button path and are left-aligned, so only the label
                // shows.
                this.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                this.Terminal_ButtonPath.Visibility = Visibility.Hidden;
            }
        }

        public int basePartID
        {
            get { return _basePartID; }
            set { _basePartID = value; }
        }
        public TerminalIO terminalType
        {
            get { return _terminalType; }
            set { _terminalType = value; }
        }
        public int terminalNumber
        {
            get { return _terminalNumber; }
            set { _terminalNumber = value; }
        }

        /// <summary>
        /// Builds "&lt;voltage&gt;V &lt;current&gt;A" with each value rounded to two decimals:
        /// voltage 1.234 and current 0.5 give "1.23V 0.5A", and NaN voltage with current 2 gives
        /// "2A". A zero or NaN current is left out, and the separating space is added only when a
        /// voltage part was written.
        /// </summary>
        public void UpdateTerminalLabel()
        {
            Terminal_Label.Foreground = Brushes.Black;

            if ( !Double.IsNaN( voltage ) )
            {
                Terminal_Label.Content = Math.Round( voltage, 2 ).ToString() + "V";
            }
            else
            {
                Terminal_Label.Content = "";
            }
            if ( !Double.IsNaN( current ) && current != 0.0 )
            {
                if ( Terminal_Label.Content.ToString() != "" )
                {
                    Terminal_Label.Content += " ";
                }
                Terminal_Label.Content += Math.Round( current, 2 ).ToString() + "A";
            }                    
        }

        /*     __          _____  _    _ _______ _____ _   _  _____      ________ 
         *     \ \        / / _ \| |  | |__   __|_   _| \ | |/ ____|    |  ____|
         *      \ \  /\  / / |_| | |  | |  | |    | | |  \| | |  __     | |__   
         *       \ \/  \/ /|  _  /| |  | |  | |    | | | . ` | | |_ |    |  __|  
         *        \  /\  / | | \ \| |__| |  | |   _| |_| |\  | |__| |  _ | |____ 
         *         \/  \/  |_|  \_\\____/   |_|  |_____|_| \_|\_____| (_)|______| */
        public static readonly RoutedEvent TerminalClick_Event = EventManager.RegisterRoutedEvent("TerminalClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Terminal));

        /*     ______      ________ _   _ _______ _____     _    _          _   _ _____  _      ______ _____   _____ 
         *    |  ____\ \    / /  ____| \ | |__   __/ ____|   | |  | |   /\   | \ | |  __ \| |    |  ____|  __ \ / ____|
         *    | |__   \ \  / /| |__  |  \| |  | | | (___     | |__| |  /  \  |  \| | |  | | |    | |__  | |__) | (___  
         *    |  __|   \ \/ / |  __| | . ` |  | |  \___ \    |  __  | / /\ \ | . ` | |  | | |    |  __| |  _  / \___ \ 
         *    | |____   \  /  | |____| |\  |  | | | ____) |   | |  | |/ ____ \| |\  | |__| | |____| |____| | \ \ ____) |
         *    |______|   \/   |______|_| \_|  |_| |_____/    |_|  |_/_/    \_\_| \_|_____/|______|______|_|  \_\_____/  */
        public void Terminal_Click( object sender, RoutedEventArgs e )
        {
            // Re-raises the button click as TerminalClick with this terminal as the source;
            // because the event bubbles, parents up the tree can handle clicks on any terminal
            // without hooking each button.
            this.RaiseEvent( new RoutedEventArgs( TerminalClick_Event, this ) );
        }
        public void Terminal_MouseEnter( object sender, RoutedEventArgs e )
        {
            // The cursor changes only in Select mode, so hovering in other modes keeps the current
            // cursor.
            if ( MainWindow.mode == Mode.Select )
            {
                this.Cursor = Cursors.Cross;
            }
        }
        public void Terminal_MouseLeave( object sender, RoutedEventArgs e )
        {
            if ( MainWindow.mode == Mode.Select )
            {
                // Setting null clears the local cursor so the inherited one shows again.
                this.Cursor = null;
            }
        }
    }
}
