/*
 * A WPF user control that stands for one regulator block on a design canvas. It keeps the block's
 * electrical settings, board-size values and file paths as dependency properties and shows a
 * voltage/current summary in two labels. A double-click or a context-menu item opens a modal
 * property dialog, and the edited text is parsed back into those properties. Dragging snaps the
 * block's terminals to nearby snap points and scrolls the page near its edges, and resizing stays
 * inside fixed bounds. Cursor state is shared with the main window, and the control reports drags,
 * resizes, terminal clicks and button clicks to ancestors through bubbling routed events.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Threading;
using System.IO;
using Microsoft.Win32;
using System.Printing;

namespace PellaRen
{
    /// <summary>
    /// Interaction logic for LDO.xaml
    /// </summary>
   
    public partial class LDO : UserControl, IIdentifiable, IDraggable, IResizable
    {
        /// <summary>
        /// Raised by the colour item of the context menu with this control as the source; because
        /// it bubbles, any ancestor that registered a handler for it receives it.
        /// </summary>
        public static readonly RoutedEvent LDO_ColorChange_Event = EventManager.RegisterRoutedEvent("LDOColorChange", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(LDO));
        
        //Converter name
        public static readonly DependencyProperty PartNameProperty = DependencyProperty.Register("LDOName", typeof(string), typeof(LDO), new PropertyMetadata("LDO"));

        /// <summary>
        /// Defaults to an empty string, so the dialog's ICPartNumber.ToString() call works before
        /// the user ever sets a part number.
        /// </summary>
        public static readonly DependencyProperty ICPartNumberProperty = DependencyProperty.Register("ICPartNumber", typeof(string), typeof(LDO), new PropertyMetadata(""));

        /// <summary>
        /// Defaults to null; the comment stays null until a dialog is confirmed, and only then is
        /// it copied from the dialog's comment box.
        /// </summary>
        public static readonly DependencyProperty LDOCommentProperty = DependencyProperty.Register("LDOComment", typeof(string), typeof(LDO), new PropertyMetadata(null));

        /// <summary>
        /// Vin is read only by the constructor when it builds the input label, and it is rounded
        /// there to three decimals.
        /// </summary>
        public static readonly DependencyProperty VinProperty = DependencyProperty.Register("Vin", typeof(double), typeof(LDO), new PropertyMetadata(15.00));
        /// <summary>
        /// No method in this file assigns Iout, so both labels show its default of 0 A unless
        /// another class sets it.
        /// </summary>
        public static readonly DependencyProperty IoutProperty = DependencyProperty.Register("Iout", typeof(double), typeof(LDO), new PropertyMetadata(0.00));
        public static readonly DependencyProperty IoutminProperty = DependencyProperty.Register("Ioutmin", typeof(double), typeof(LDO), new PropertyMetadata(0.1));
        public static readonly DependencyProperty IoutmaxProperty = DependencyProperty.Register("Ioutmax", typeof(double), typeof(LDO), new PropertyMetadata(10.00));
        public static readonly DependencyProperty VinminProperty = DependencyProperty.Register("Vinmin", typeof(double), typeof(LDO), new PropertyMetadata(4.5));
        public static readonly DependencyProperty VinmaxProperty = DependencyProperty.Register("Vinmax", typeof(double), typeof(LDO), new PropertyMetadata(20.00));
        /// <summary>
        /// Vdropout is edited in the dialog; if parsing fails it falls back to 0.1, not to this
        /// default of 0.3.
        /// </summary>
        public static readonly DependencyProperty VdropoutProperty = DependencyProperty.Register("Vdropout", typeof(double), typeof(LDO), new PropertyMetadata(0.3));
        public static readonly DependencyProperty VoProperty = DependencyProperty.Register("Vo", typeof(double), typeof(LDO), new PropertyMetadata(10.00));
        public static readonly DependencyProperty VominProperty = DependencyProperty.Register("Vomin", typeof(double), typeof(LDO), new PropertyMetadata(2.00));
        public static readonly DependencyProperty VomaxProperty = DependencyProperty.Register("Vomax", typeof(double), typeof(LDO), new PropertyMetadata(15.00));
        /// <summary>
        /// SolutionX and SolutionY are kept in the unit that is not millimetres. In "mm" mode the
        /// dialog shows them multiplied by 25.4, and the entered value is divided by 25.4 when it
        /// is saved.
        /// </summary>
        public static readonly DependencyProperty SolutionXProperty = DependencyProperty.Register("SolutionX", typeof(double), typeof(LDO), new PropertyMetadata(1.00));
        public static readonly DependencyProperty SolutionYProperty = DependencyProperty.Register("SolutionY", typeof(double), typeof(LDO), new PropertyMetadata(1.00));
        public static readonly DependencyProperty SolutionAreaProperty = DependencyProperty.Register("SolutionArea", typeof(double), typeof(LDO), new PropertyMetadata(1.00));
        /// <summary>
        /// Both path properties default to null; the CAD and Spice button handlers treat null and
        /// empty string the same way.
        /// </summary>
        public static readonly DependencyProperty LTPCADPathProperty = DependencyProperty.Register("LTPCADPath", typeof(string), typeof(LDO), new PropertyMetadata(null));
        public static readonly DependencyProperty LTSpicePathProperty = DependencyProperty.Register("LTSpicePath", typeof(string), typeof(LDO), new PropertyMetadata(null));
        /// <summary>
        /// These eight DC/AC values are never edited through the dialog. Note that VinDCmin and
        /// VinDCmax share the same default of 2.0.
        /// </summary>
        public static readonly DependencyProperty VinDCminProperty = DependencyProperty.Register("VinDCmin", typeof(double), typeof(LDO), new PropertyMetadata(2.00));
        public static readonly DependencyProperty VinDCmaxProperty = DependencyProperty.Register("VinDCmax", typeof(double), typeof(LDO), new PropertyMetadata(2.00));
        public static readonly DependencyProperty VinACpkProperty = DependencyProperty.Register("VinACpk", typeof(double), typeof(LDO), new PropertyMetadata(0.00));
        public static readonly DependencyProperty VinACvalleyProperty = DependencyProperty.Register("VinACvalley", typeof(double), typeof(LDO), new PropertyMetadata(0.00));
        public static readonly DependencyProperty VoDCminProperty = DependencyProperty.Register("VoDCmin", typeof(double), typeof(LDO), new PropertyMetadata(2.00));
        public static readonly DependencyProperty VoDCmaxProperty = DependencyProperty.Register("VoDCmax", typeof(double), typeof(LDO), new PropertyMetadata(15.00));
        public static readonly DependencyProperty VoACpkProperty = DependencyProperty.Register("VoACpk", typeof(double), typeof(LDO), new PropertyMetadata(0.00));
        public static readonly DependencyProperty VoACvalleyProperty = DependencyProperty.Register("VoACvalley", typeof(double), typeof(LDO), new PropertyMetadata(0.00));


        /// <summary>
        /// Connectivity identifiers and terminal coordinates. No code in this file reads or writes
        /// them, and the two lists are null until someone assigns them.
        /// </summary>
        public string ID { get; set; }
        public string InputNetID { get; set; }
        public string OutputNetID { get; set; }
        public List<string> ParentID { get; set; }
        public List<string> ChildrenID { get; set; }
        public Point InputTerminalCoord { get; set; }
        public Point OutputTerminalCoord { get; set; }

        /// <summary>
        /// Before/after pairs for position and size. The drag and resize handlers fill them at
        /// start and at completion, so a listener of the completion events can compare the old
        /// value with the new one.
        /// </summary>
        public double TopBeforeDrag { get; set; }
        public double LeftBeforeDrag { get; set; }
        public double TopAfterDrag { get; set; }
        public double LeftAfterDrag { get; set; }
        public double HeightBeforeResize { get; set; }
        public double HeightAfterResize { get; set; }
        public double WidthBeforeResize { get; set; }
        public double WidthAfterResize { get; set; }
        /// <summary>
        /// Set to true in the constructor and flipped by the enable button handler, OnClick.
        /// </summary>
        public bool EnableStatus { get; set; }

        /// <summary>
        /// Pointer position relative to this control, captured when a body drag starts.
        /// </summary>
        private Point CursorLocation { get; set; }
        /// <summary>
        /// AppMainWindow is set in the constructor and used for cursor, snapping and tab access.
        /// mainWindow is set by a field initializer, which runs before the constructor body, and is
        /// used only for lengthMetric. Both come from an 'as' cast, so either is null if the
        /// application's main window is not a MainWindow.
        /// </summary>
        private MainWindow AppMainWindow { get; set; }
        private MainWindow mainWindow = Application.Current.MainWindow as MainWindow;

        /// <summary>
        /// Wrapper over PartNameProperty. The dialog's OK path sets it from the text box LText
        /// after that box is bound to the dialog.
        /// </summary>
        public string ConverterName
        {
            get
            {
                return (string)GetValue(PartNameProperty);
            }
            set
            {
                SetValue(PartNameProperty, value);
            }
        }

        public string ICPartNumber
        {
            get
            {
                return (string)GetValue(ICPartNumberProperty);
            }
            set
            {
                SetValue(ICPartNumberProperty, value);
            }
        }

        public string LDOComment
        {
            get
            {
                return (string)GetValue(LDOCommentProperty);
            }
            set
            {
                SetValue(LDOCommentProperty, value);
            }
        }

        /// <summary>
        /// Typed wrappers like this one store values in the dependency property system, so XAML
        /// bindings and styles see the same value that code reads.
        /// </summary>
        public double Vin
        {
            get
            {
                return (double)GetValue(VinProperty);
            }
            set
            {
                SetValue(VinProperty, value);
            }
        }
        public double Iout
        {
            get
            {
                return (double)GetValue(IoutProperty);
            }
            set
            {
                SetValue(IoutProperty, value);
            }
        }

        public double Ioutmin
        {
            get
            {
                return (double)GetValue(IoutminProperty);
            }
            set
            {
                SetValue(IoutminProperty, value);
            }
        }

        public double Ioutmax
        {
            get
            {
                return (double)GetValue(IoutmaxProperty);
            }
            set
            {
                SetValue(IoutmaxProperty, value);
            }
        }

        public double Vinmin
        {
            get
            {
                return (double)GetValue(VinminProperty);
            }
            set
            {
                SetValue(VinminProperty, value);
            }
        }

        public double Vinmax
        {
            get
            {
                return (double)GetValue(VinmaxProperty);
            }
            set
            {
                SetValue(VinmaxProperty, value);
            }
        }
        public double Vdropout
        {
            get
            {
                return (double)GetValue(VdropoutProperty);
            }
            set
            {
                SetValue(VdropoutProperty, value);
            }
        }
        /// <summary>
        /// Vo is the value shown on the output label. It is replaced from the dialog's Vout box
        /// when the dialog is confirmed.
        /// </summary>
        public double Vo
        {
            get
            {
                return (double)GetValue(VoProperty);
            }
            set
            {
                SetValue(VoProperty, value);
            }
        }
        public double Vomin
        {
            get
            {
                return (double)GetValue(VominProperty);
            }
            set
            {
                SetValue(VominProperty, value);
            }
        }
        public double Vomax
        {
            get
            {
                return (double)GetValue(VomaxProperty);
            }
            set
            {
                SetValue(VomaxProperty, value);
            }
        }

        /// <summary>
        /// The dialog reads and writes these two through a factor of 25.4 when
        /// MainWindow.lengthMetric is "mm"; see LDOPartBinding.
        /// </summary>
        public double SolutionX
        {
            get
            {
                return (double)GetValue(SolutionXProperty);
            }
            set
            {
                SetValue(SolutionXProperty, value);
            }
        }
        public double SolutionY
        {
            get
            {
                return (double)GetValue(SolutionYProperty);
            }
            set
            {
                SetValue(SolutionYProperty, value);
            }
        }
        public double SolutionArea
        {
            get
            {
                return (double)GetValue(SolutionAreaProperty);
            }
            set
            {
                SetValue(SolutionAreaProperty, value);
            }
        }

        public string LTPCADPath
        {
            get
            {
                return (string)GetValue(LTPCADPathProperty);
            }
            set
            {
                SetValue(LTPCADPathProperty, value);
            }
        }
        public string LTSpicePath
        {
            get
            {
                return (string)GetValue(LTSpicePathProperty);
            }
            set
            {
                SetValue(LTSpicePathProperty, value);
            }
        }

        public double VinDCmin
        {
            get
            {
                return (double)GetValue(VinDCminProperty);
            }
            set
            {
                SetValue(VinDCminProperty, value);
            }
        }
        public double VinDCmax
        {
            get
            {
                return (double)GetValue(VinDCmaxProperty);
            }
            set
            {
                SetValue(VinDCmaxProperty, value);
            }
        }
        public double VinACpk
        {
            get
            {
                return (double)GetValue(VinACpkProperty);
            }
            set
            {
                SetValue(VinACpkProperty, value);
            }
        }
        public double VinACvalley
        {
            get
            {
                return (double)GetValue(VinACvalleyProperty);
            }
            set
            {
                SetValue(VinACvalleyProperty, value);
            }
        }
        public double VoDCmin
        {
            get
            {
                return (double)GetValue(VoDCminProperty);
            }
            set
            {
                SetValue(VoDCminProperty, value);
            }
        }
        public double VoDCmax
        {
            get
            {
                return (double)GetValue(VoDCmaxProperty);
            }
            set
            {
                SetValue(VoDCmaxProperty, value);
            }
        }
        public double VoACpk
        {
            get
            {
                return (double)GetValue(VoACpkProperty);
            }
            set
            {
                SetValue(VoACpkProperty, value);
            }
        }
        public double VoACvalley
        {
            get
            {
                return (double)GetValue(VoACvalleyProperty);
            }
            set
            {
                SetValue(VoACvalleyProperty, value);
            }
        }

        /// <summary>
        /// Sets up the control: hooks the double-click and preview mouse-down handlers, builds the
        /// labels from the default property values, and seeds every before/after field from the
        /// current size and position.
        /// </summary>
        public LDO()
        {
            // Must run first, because the named elements used below, such as Label_in, Label_out
            // and the thumbs, are created by it.
            InitializeComponent();

            this.MouseDoubleClick += new MouseButtonEventHandler(LDOMouseDoubleClick);
            this.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(LDOMouseDown);

            EnableStatus = true;

            // With the defaults Vin = 15 and Iout = 0, Label_in reads "15V, 0A" and Label_out
            // reads "10V, 0A". Numbers are formatted with the current culture.
            Label_in.Content = Math.Round(Vin, 3) + "V, " + Iout + "A";
            Label_out.Content = Vo + "V, " + Iout + "A";

            HeightAfterResize = HeightBeforeResize = this.Height;
            WidthAfterResize = WidthBeforeResize = this.Width;
            // Canvas.Left and Canvas.Top default to NaN when they are not set. A control that has
            // not been placed yet therefore starts with NaN in all four position fields.
            LeftAfterDrag = LeftBeforeDrag = Canvas.GetLeft(this);
            TopAfterDrag = TopBeforeDrag = Canvas.GetTop(this);

            AppMainWindow = Application.Current.MainWindow as MainWindow;
        }

        //The DoubleClick function defines what will happen after the
        //component has been double clicked
        private void LDOMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Opens the dialog only when the double-click lands on the body. The pointer must not
            // be over a terminal or the resize thumb, no button may be pressed, and the body
            // cursor must be Hand. BaseThumb_MouseEnter sets Hand only when the main window cursor
            // was Arrow, so a double-click while in another cursor mode does nothing.
            if (!InputTerminalRect.IsMouseOver
                && !InputTerminalButton.IsPressed
                && !OutputTerminalRect.IsMouseOver
                && !OutputTerminalButton.IsPressed
                && !EnableButton.IsPressed
                && !CADbutton.IsPressed
                && !PThumb_BR.IsMouseOver
                && !SpiceButton.IsPressed
                && BaseThumb.Cursor == Cursors.Hand)
            {
                LDOPartBinding();
            }
        }

        //This function will apply to the settings button of the context menu
        //It calls the LDOPartBinding() so that open a new pop-up window to adjust settings
        private void ChangeLDOSetting_Click(object sender, RoutedEventArgs e)
        {
            // The context-menu path skips the double-click checks and always opens the dialog.
            LDOPartBinding();
        }

        //The function will open pop-up window to adjust LDO settings
        public void LDOPartBinding()
        {
            // A new dialog is created on every call, so edits from an earlier, cancelled dialog
            // are not kept.
            LDOPropertyWindow LDOPropertyWindow = new LDOPropertyWindow();
            LDOPropertyWindow.Text_input.Text = LText.Text;
            LDOPropertyWindow.ICPartNumber_input.Text = ICPartNumber.ToString();
            LDOPropertyWindow.Vinmin_input.Text = Vinmin.ToString();
            LDOPropertyWindow.Vinmax_input.Text = Vinmax.ToString();
            LDOPropertyWindow.Vomin_input.Text = Vomin.ToString();
            LDOPropertyWindow.Vomax_input.Text = Vomax.ToString();
            LDOPropertyWindow.Vout.Text = Vo.ToString();
            LDOPropertyWindow.Io_min.Text = Ioutmin.ToString();
            LDOPropertyWindow.Io_max.Text = Ioutmax.ToString();
            LDOPropertyWindow.Vdropout.Text = Vdropout.ToString();
            LDOPropertyWindow.LTSpicePath.Text = LTSpicePath; //Save path
            LDOPropertyWindow.LTPCADPath.Text = LTPCADPath; //Save path
            LDOPropertyWindow.SolutionArea.Text = SolutionArea.ToString();

            // Example in "mm" mode: a stored SolutionX of 1.00 is shown as 25.4. In any other mode
            // it is shown unchanged.
            if (mainWindow.lengthMetric == "mm")
            {
                LDOPropertyWindow.Solution_x.Text = (SolutionX * Double.Parse("25.4")).ToString();
                LDOPropertyWindow.Solution_y.Text = (SolutionY * Double.Parse("25.4")).ToString();
            }
            else
            {
                LDOPropertyWindow.Solution_x.Text = SolutionX.ToString();
                LDOPropertyWindow.Solution_y.Text = SolutionY.ToString();
            }
            // Cuts the text to four characters without rounding. For example, 1.23 × 25.4 = 31.242
            // is shown as "31.2". Because the save path reads this box back, an unedited value
            // returns as 31.2 / 25.4 ≈ 1.228.
            if (LDOPropertyWindow.Solution_x.Text.Length > 4) LDOPropertyWindow.Solution_x.Text = LDOPropertyWindow.Solution_x.Text.Substring(0, 4);
            if (LDOPropertyWindow.Solution_y.Text.Length > 4) LDOPropertyWindow.Solution_y.Text = LDOPropertyWindow.Solution_y.Text.Substring(0, 4);

            LDOPropertyWindow.CommentBox.Text = LDOComment;
            // ShowDialog blocks here until the dialog closes, so everything below sees the final
            // state of the dialog.
            LDOPropertyWindow.ShowDialog();

            // If OK was not pressed, no property changes and the labels stay as they were.
            if (LDOPropertyWindow.OK_btn_click)
            {
                // Binds LText.Text to the dialog's Text_input, so the shown name follows that box.
                // Each call replaces the previous binding with one that targets the new dialog.
                // ConverterName receives a one-time copy.
                Binding myBinding = new Binding();
                myBinding.Source = LDOPropertyWindow.Text_input;
                myBinding.Path = new PropertyPath("Text");

                this.LText.SetBinding(TextBox.TextProperty, myBinding);
                ConverterName = LText.Text.ToString();
                LDOComment = LDOPropertyWindow.CommentBox.Text;

                try
                {
                    ICPartNumber = LDOPropertyWindow.ICPartNumber_input.Text.ToString();
                }
                catch
                {
                    // On failure the part number becomes an empty string and the remaining fields
                    // are still processed.
                    MessageBox.Show("Illegal characters are used for IC Part Number. Temporarily reset it to Empty");
                    ICPartNumber = "";
                }

                string temp;

                // Example: "3,3" becomes "3.3" and parses to 3.3. "1.234,5" becomes "1.234.5",
                // which fails to parse, so a message is shown and Vo becomes 0.
                try
                {
                    temp = LDOPropertyWindow.Vout.Text.ToString();
                    // Each numeric field swaps commas for dots, then parses with the invariant
                    // culture. A field that fails shows a message and takes the fallback named in
                    // it, and the remaining fields are still read.
                    temp = ParseStr_CommaForDouble(temp);
                    Vo = Convert.ToDouble(temp, CultureInfo.InvariantCulture);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for Vout. Temporarily reset it to 0");
                    temp = "0";
                    // The fallback parses "0" with the current culture; that text gives 0 in any
                    // culture.
                    Vo = Convert.ToDouble(temp);
                }

                try
                {
                    temp = LDOPropertyWindow.Vinmin_input.Text.ToString();
                    temp = ParseStr_CommaForDouble(temp);
                    Vinmin = Convert.ToDouble(temp, CultureInfo.InvariantCulture);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for Vinmin. Temporarily reset it to 0");
                    temp = "0";
                    Vinmin = Convert.ToDouble(temp);
                }

                try
                {
                    // The fallback for Vinmax is the Vinmin value assigned just above, so the
                    // order of these blocks matters. If Vinmin also failed, Vinmax becomes 0.
                    temp = LDOPropertyWindow.Vinmax_input.Text.ToString();
                    temp = ParseStr_CommaForDouble(temp);
                    Vinmax = Convert.ToDouble(temp, CultureInfo.InvariantCulture);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for Vinmax. Temporarily reset it to Vinmin value");
                    // Vinmin is formatted and parsed back with the same current culture, so the
                    // value survives the round trip.
                    temp = Vinmin.ToString();
                    Vinmax = Convert.ToDouble(temp);
                }

                try
                {
                    temp = LDOPropertyWindow.Vomin_input.Text.ToString();
                    temp = ParseStr_CommaForDouble(temp);
                    Vomin = Convert.ToDouble(temp, CultureInfo.InvariantCulture);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for Vomin. Temporarily reset it to 0");
                    temp = "0";
                    Vomin = Convert.ToDouble(temp);
                }
                try
                {
                    // Like Vinmax, this fallback uses the Vomin value parsed in the previous
                    // block.
                    temp = LDOPropertyWindow.Vomax_input.Text.ToString();
                    temp = ParseStr_CommaForDouble(temp);
                    Vomax = Convert.ToDouble(temp, CultureInfo.InvariantCulture);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for Vomax. Temporarily reset it to Vomin");
                    temp = Vomin.ToString();
                    Vomax = Convert.ToDouble(temp);
                }

                try
                {
                    // Ioutmax is parsed before Ioutmin, so its fallback uses the Ioutmin value
                    // from before this dialog. Example: old Ioutmin 0.1, new entries "abc" and
                    // "0.5" give Ioutmax 0.1 and Ioutmin 0.5.
                    temp = LDOPropertyWindow.Io_max.Text.ToString();
                    temp = ParseStr_CommaForDouble(temp);
                    Ioutmax = Convert.ToDouble(temp, CultureInfo.InvariantCulture);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for Iomax. Temporarily reset it to Iomin");
                    temp = Ioutmin.ToString();
                    Ioutmax = Convert.ToDouble(temp);
                }

                try
                {
                    temp = LDOPropertyWindow.Io_min.Text.ToString();
                    temp = ParseStr_CommaForDouble(temp);
                    Ioutmin = Convert.ToDouble(temp, CultureInfo.InvariantCulture);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for Iomin. Temporarily reset it to 0");
                    temp = "0";
                    Ioutmin = Convert.ToDouble(temp);
                }


                try
                {
                    temp = LDOPropertyWindow.Vdropout.Text.ToString();
                    temp = ParseStr_CommaForDouble(temp);
                    Vdropout = Convert.ToDouble(temp, CultureInfo.InvariantCulture);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for Vdropout. Temporarily reset it to 0.1");
                    temp = "0.1";
                    // The fallback text contains a dot, so it is parsed with the invariant culture
                    // to give 0.1 in every locale.
                    Vdropout = Convert.ToDouble(temp, CultureInfo.InvariantCulture);
                }

                // The dialog has no boxes for the eight DC/AC values, so each keeps its own value.
                try
                {
                    VinDCmin = Convert.ToDouble(VinDCmin);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for VinDCmin. Temporarily reset it to 0");
                    temp = "0";
                    VinDCmin = Convert.ToDouble(temp);
                }

                try
                {
                    VinDCmax = Convert.ToDouble(VinDCmax);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for VinDCmax. Temporarily reset it to 0");
                    temp = "0";
                    VinDCmax = Convert.ToDouble(temp);
                }

                try
                {
                    VinACpk = Convert.ToDouble(VinACpk);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for VinACpk. Temporarily reset it to 0");
                    temp = "0";
                    VinACpk = Convert.ToDouble(temp);
                }

                try
                {
                    VinACvalley = Convert.ToDouble(VinACvalley);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for VinACvalley. Temporarily reset it to 0");
                    temp = "0";
                    VinACvalley = Convert.ToDouble(temp);
                }

                try
                {
                    VoDCmin = Convert.ToDouble(VoDCmin);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for VoDCmin. Temporarily reset it to 0");
                    temp = "0";
                    VoDCmin = Convert.ToDouble(temp);
                }

                try
                {
                    VoDCmax = Convert.ToDouble(VoDCmax);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for VoDCmax. Temporarily reset it to 0");
                    temp = "0";
                    VoDCmax = Convert.ToDouble(temp);
                }

                try
                {
                    VoACpk = Convert.ToDouble(VoACpk);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for VoACpk. Temporarily reset it to 0");
                    temp = "0";
                    VinACpk = Convert.ToDouble(temp);
                }

                try
                {
                    VoACvalley = Convert.ToDouble(VoACvalley);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for VoACvalley. Temporarily reset it to 0");
                    temp = "0";
                    VoACvalley = Convert.ToDouble(temp);
                }


                // Parsed with the current culture and without the comma swap, unlike the
                // electrical fields. In "mm" mode the entry is converted back, for example "38.1"
                // / 25.4 = 1.5.
                try
                {
                    temp = LDOPropertyWindow.Solution_x.Text.ToString();
                    SolutionX = Convert.ToDouble(temp);
                    if (mainWindow.lengthMetric == "mm")
                        SolutionX = SolutionX / 25.4;
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for Solution-X. Temporarily reset it to 1");
                    temp = "1";
                    SolutionX = Convert.ToDouble(temp);
                }

                try
                {
                    temp = LDOPropertyWindow.Solution_y.Text.ToString();
                    SolutionY = Convert.ToDouble(temp);
                    if (mainWindow.lengthMetric == "mm")
                        SolutionY = SolutionY / 25.4;
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for Solution-Y. Temporarily reset it to 1");
                    temp = "1";
                    SolutionY = Convert.ToDouble(temp);
                }

                // SolutionArea goes through no unit conversion in either direction.
                try
                {
                    temp = LDOPropertyWindow.SolutionArea.Text.ToString();
                    SolutionArea = Convert.ToDouble(temp);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for SolutionArea. Temporarily reset it to 1");
                    temp = "1";
                    SolutionArea = Convert.ToDouble(temp);
                }

                try
                {
                    // The paths are stored exactly as typed. The button handlers check whether the
                    // file exists only when a button is clicked.
                    LTSpicePath = LDOPropertyWindow.LTSpicePath.Text.ToString();
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for LTSpice Path. Temporarily reset it to Empty");
                    LTSpicePath = "";
                }
                try
                {
                    LTPCADPath = LDOPropertyWindow.LTPCADPath.Text.ToString();
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for GalroNia Path. Temporarily reset it to Empty");
                    LTPCADPath = "";
                }

                // Only the output label is refreshed, with Vo and Iout rounded to three decimals;
                // this method leaves Label_in unchanged.
                Label_out.Content = Vo + "V, " + Math.Round(Iout, 3) + "A";
            }
        }

        //Convert the string which contains "," to the Double-typed value
        //There are countries that take "," as the decimal separator instead of ".", so this can tolerate such countries
        private string ParseStr_CommaForDouble(string temp)
        {
            if (temp.Contains(","))
                temp = temp.Replace(",", ".");
            return temp;
        }

        //The function will allow the component to be resized by dragging
        private void ChangeSize(object sender, DragDeltaEventArgs e)
        {
            double yAdjust = LDOControl.Height + e.VerticalChange;
            double xAdjust = LDOControl.Width + e.HorizontalChange;

            // Example: a width of 480 dragged by +40 gives 520, which is clamped to 500. A width
            // of 360 dragged by −30 gives 330, which becomes 355.
            if (xAdjust <= 355)
                xAdjust = 355;
            else if (xAdjust >= 500)
                xAdjust = 500;

            if (yAdjust <= 100)
                yAdjust = 100;
            else if (yAdjust >= 150)
                yAdjust = 150;

            // LDOControl is typed as LDO here, since it carries LDO members such as
            // LeftBeforeDrag. The new size is applied to it.
            LDOControl.Width = xAdjust;
            LDOControl.Height = yAdjust;

            //Maximum String Length Configuration
            LDOControl.LText.MaxLength = (int)Convert.ToInt16((LDOControl.Width - 32) / 8);
        }

        //The function is for dragging and it is entered every time it is clicked and moved right after
        //It sets the restriction when dragging a component to align with other pins
        private void Thumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            // Moves the block only while the body cursor is Hand, the same condition the
            // double-click uses. Other cursor modes leave the position unchanged.
            if (this.BaseThumb.Cursor == Cursors.Hand)
            {
                double left = Canvas.GetLeft(LDOControl);
                double top = Canvas.GetTop(LDOControl);
                double click_X = CursorLocation.X;
                double click_Y = CursorLocation.Y;

                Point temp = new Point(Mouse.GetPosition(this).X + left, Mouse.GetPosition(this).Y + top);

                // Terminal anchor points: the left terminal sits 101 units in from the left edge
                // and the right terminal 101 units in from the right edge. Their height is (Height
                // − 30) / 2 below the top. Example: left 200, width 400 and a horizontal change of
                // 5 give xLeft 306 and xRight 504.
                double xLeft = left + 101.0 + e.HorizontalChange;
                double yTop = top + (this.Height - 30) / 2 + e.VerticalChange;
                double xRight = left + this.Width - 101.0 + e.HorizontalChange;

                {
                    //Align the terminals to the nearby valid terminal pins
                    xLeft = AppMainWindow.GetXSnapPoints(xLeft, 15.0, new List<UIElement>() { this });
                    xRight = AppMainWindow.GetXSnapPoints(xRight, 15.0, new List<UIElement>() { this });
                    yTop = AppMainWindow.GetYSnapPoints(yTop, 15.0, new List<UIElement>() { this });
                }

                // The left anchor wins whenever it moved. The right anchor is used only when it
                // alone moved, and xRight − 101 − (Width − 202) places the right terminal exactly
                // on xRight. If neither moved, the result is left plus the horizontal change.
                bool twoDragChanged = xLeft != left + 101.0 + e.HorizontalChange;

                if (xRight != left + this.Width - 101.0 + e.HorizontalChange && !twoDragChanged)
                {
                    Canvas.SetLeft(LDOControl, xRight - 101.0 - (this.Width - 202.0));
                }
                else
                {
                    Canvas.SetLeft(LDOControl, xLeft - 101.0);
                }

                // Inverts the yTop formula so that the terminal height lands on the chosen y
                // value.
                Canvas.SetTop(LDOControl, yTop - (this.Height - 30) / 2);

                // Takes the scroll viewer from the selected tab's template so the control can be
                // kept inside the visible part of the canvas.
                CloseableTabItem currentPage = AppMainWindow.designTabs.SelectedItem as CloseableTabItem;
                ScrollViewer scrollViewer = new ScrollViewer();
                if (currentPage != null)
                {
                    var container = currentPage.Content as DesignTabContainer;
                    scrollViewer = container.Template.FindName("scrollViewer", container) as ScrollViewer;
                }

                // Scroll offsets are divided by Zoom to convert them to canvas units. Horizontally
                // the block may go 100 units past either edge. Example: offset 400 at zoom 2 puts
                // the left limit at −100 + 200 = 100. When the block crosses a limit, the view
                // scrolls 10 units and the block is pinned to the limit.
                if (Canvas.GetLeft(LDOControl) < -100.0 + scrollViewer.HorizontalOffset / currentPage.Zoom)
                {
                    scrollViewer.ScrollToHorizontalOffset(scrollViewer.HorizontalOffset - 10);
                    Canvas.SetLeft(LDOControl, -100.0 + scrollViewer.HorizontalOffset / currentPage.Zoom);
                }
                else if (Canvas.GetLeft(LDOControl) > 100.0 - this.Width + (scrollViewer.HorizontalOffset + scrollViewer.ViewportWidth) / currentPage.Zoom)
                {
                    scrollViewer.ScrollToHorizontalOffset(scrollViewer.HorizontalOffset + 10);
                    Canvas.SetLeft(LDOControl, 100.0 - this.Width + (scrollViewer.HorizontalOffset + scrollViewer.ViewportWidth) / currentPage.Zoom);
                }

                // Vertically there is no 100-unit allowance: the top edge is held at the top of
                // the viewport and the bottom edge at its bottom.
                if (Canvas.GetTop(LDOControl) < scrollViewer.VerticalOffset / currentPage.Zoom)
                {
                    scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - 10);
                    Canvas.SetTop(LDOControl, scrollViewer.VerticalOffset / currentPage.Zoom);
                }
                else if (Canvas.GetTop(LDOControl) > -this.Height + (scrollViewer.VerticalOffset + scrollViewer.ViewportHeight) / currentPage.Zoom)
                {
                    scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset + 10);
                    Canvas.SetTop(LDOControl, -this.Height + (scrollViewer.VerticalOffset + scrollViewer.ViewportHeight) / currentPage.Zoom);
                }

                // Raised on every drag delta, after the final position is set, so listeners see
                // the position that was just applied.
                RaiseEvent(new RoutedEventArgs(LDOBeingDragged_Event, this));
            }
        }


        //The Thumb object is mounted at the right bottom part so that when the mouse enters it the cursor
        //will be changed to the resizing symbol
        private void PThumb_BR_MouseEnter(object sender, MouseEventArgs e)
        {
            if (AppMainWindow.Cursor == Cursors.Arrow)
            {
                AppMainWindow.Cursor = Cursors.SizeNWSE;
                PThumb_BR.Cursor = Cursors.SizeNWSE;
            }
            else
                BaseThumb.Cursor = AppMainWindow.Cursor;
        }

        private void PThumb_BR_MouseLeave(object sender, MouseEventArgs e)
        {
            // Restores the Arrow cursor only if the resize cursor is still in effect, so a cursor
            // set meanwhile by another mode is kept.
            if (AppMainWindow.Cursor == Cursors.SizeNWSE)
            {
                AppMainWindow.Cursor = Cursors.Arrow;
                PThumb_BR.Cursor = Cursors.Arrow;
            }
        }

        //This is a similar property as the PThumb_BR property above but instead of resizing, it changes
        //the cursor to the drag symbol when the mouse enters the body
        private void BaseThumb_MouseEnter(object sender, MouseEventArgs e)
        {
            if (AppMainWindow.Cursor == Cursors.Arrow)
            {
                AppMainWindow.Cursor = Cursors.Hand;
                BaseThumb.Cursor = Cursors.Hand;
            }
            else
                BaseThumb.Cursor = AppMainWindow.Cursor;
        }

        private void BaseThumb_MouseLeave(object sender, MouseEventArgs e)
        {
            if (AppMainWindow.Cursor == Cursors.Hand)
            {
                AppMainWindow.Cursor = Cursors.Arrow;
                BaseThumb.Cursor = Cursors.Arrow;
            }
        }

        //The color button at the context menu
        private void ChangeColorSetting_Click(object sender, RoutedEventArgs e)
        {
            // The control takes no colour action itself; it only reports the request through the
            // routed event.
            RaiseEvent(new RoutedEventArgs(LDO_ColorChange_Event, this));
        }

        //This is activated when the dragging started
        private void BaseThumb_DragStarted(object sender, DragStartedEventArgs e)
        {
            // Records the starting position and size, and the grab point, before any drag delta
            // changes them.
            LDOControl.LeftBeforeDrag = Canvas.GetLeft(LDOControl);
            LDOControl.TopBeforeDrag = Canvas.GetTop(LDOControl);
            LDOControl.HeightBeforeResize = LDOControl.Height;
            LDOControl.WidthBeforeResize = LDOControl.Width;

            LDOControl.CursorLocation = Mouse.GetPosition(this);
        }

        //This is activated when the dragging is completed
        private void BaseThumb_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            // Stores the final position and then raises the completion event, so handlers read
            // both the before and the after values.
            LDOControl.LeftAfterDrag = Canvas.GetLeft(LDOControl);
            LDOControl.TopAfterDrag = Canvas.GetTop(LDOControl);

            LDOControl.RaiseEvent(new RoutedEventArgs(LDODragComplete_Event, this));
        }

        private void ShowLDOComment_Click(object sender, RoutedEventArgs e)
        {
            // Show and Hide only change the visibility of the comment element; the comment text
            // itself is not touched.
            CommentText.Visibility = Visibility.Visible;
        }

        private void HideLDOComment_Click(object sender, RoutedEventArgs e)
        {
            CommentText.Visibility = Visibility.Collapsed;
        }

        //The enable button toggles the enabled status
        private void OnClick(object sender, RoutedEventArgs e)
        {
            // A green button first forces EnableStatus to true, and then the toggle below runs.
            // Brushes returns shared instances, so comparing against Brushes.GreenYellow matches a
            // background taken from it. Trace: starting with EnableStatus true gives red/false on
            // the first click and green/true on the second.
            if (EnableButton.Background == Brushes.GreenYellow)
            {
                EnableStatus = true;
            }

            if (EnableStatus == true)
            {
                EnableButton.Background = Brushes.Red;
                EnableStatus = false;
            }
            else
            {
                EnableButton.Background = Brushes.GreenYellow;
                EnableStatus = true;
            }
        }

        //This is a function that is activated when the resizing starts
        private void PThumb_BR_ResizeStarted(object sender, DragStartedEventArgs e)
        {
            //This gets triggered when something touches the component Thumb object in the bottom right corner...
            LDOControl.HeightBeforeResize = LDOControl.Height;
            // The position fields are not touched when a resize starts; they are set only when it
            // completes.
            LDOControl.WidthBeforeResize = LDOControl.Width;
        }

        //This is a function that is activated when the resizing completes
        private void PThumb_BR_ResizeCompleted(object sender, DragCompletedEventArgs e)
        {
            // After a resize, the current position is copied into both the before and the after
            // fields. A resize therefore never looks like a move to code that compares them.
            LDOControl.LeftAfterDrag = Canvas.GetLeft(LDOControl);
            LDOControl.TopAfterDrag = Canvas.GetTop(LDOControl);
            LDOControl.LeftBeforeDrag = LDOControl.LeftAfterDrag;
            LDOControl.TopBeforeDrag = LDOControl.TopAfterDrag;

            LDOControl.HeightAfterResize = LDOControl.Height;
            LDOControl.WidthAfterResize = LDOControl.Width;

            LDOControl.RaiseEvent(new RoutedEventArgs(LDOResizeComplete_Event, this));
        }

        /// <summary>
        /// Hooks the terminal button clicks once the template is applied. The null checks skip any
        /// button that does not exist.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            if (InputTerminalButton != null)
            {
                InputTerminalButton.Click += new RoutedEventHandler(InputTerminal_Click);
            }
            if (OutputTerminalButton != null)
            {
                OutputTerminalButton.Click += new RoutedEventHandler(OutputTerminal_Click);
            }
        }

        //Condition when a mouse enters the input and output pin
        private void TerminalMouseEnter(object sender, MouseEventArgs e)
        {
            // The crosshair cursor is set only when the pointer comes from the Hand or Arrow
            // state, so other cursor modes are left alone.
            if ((AppMainWindow.Cursor == Cursors.Hand || AppMainWindow.Cursor == Cursors.Arrow) && AppMainWindow.Cursor != Cursors.Pen)
            {
                AppMainWindow.Cursor = Cursors.Cross;
                BaseThumb.Cursor = Cursors.Cross;
            }
        }

        //Condition when a mouse leaves the input and output pin
        private void TerminalMouseLeave(object sender, MouseEventArgs e)
        {
            // While the main window's Mode is "Wiring", the crosshair stays on after the pointer
            // leaves a terminal.
            if ((AppMainWindow.Cursor == Cursors.Cross) && AppMainWindow.Cursor != Cursors.Pen && AppMainWindow.Mode != "Wiring")
            {
                AppMainWindow.Cursor = Cursors.Arrow;
                BaseThumb.Cursor = Cursors.Arrow;
            }
        }

        //The function will set the status of the pins when the pins are clicked
        private void InputTerminal_Click(object sender, RoutedEventArgs e)
        {
            // Each terminal raises its own event with this control as the source, so a listener
            // can tell which end of which block was clicked.
            RaiseEvent(new RoutedEventArgs(InputTerminal_ClickEvent, this));
        }

        private void OutputTerminal_Click(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(OutputTerminal_ClickEvent, this));
        }


        /// <summary>
        /// Runs on the preview (tunnelling) mouse-down, before child elements handle the press. It
        /// reports a press only when the pointer is over the body thumb.
        /// </summary>
        private void LDOMouseDown(Object sender, MouseButtonEventArgs e)
        {
            if (BaseThumb.IsMouseOver)
            {
                RaiseEvent(new RoutedEventArgs(LDOMouseDown_Event, this));
            }
            
        }

        //This function opens the GalroNia file set in the properties
        private void CADbutton_Click(object sender, RoutedEventArgs e)
        {
            // Opens the stored file through Process.Start only when the path is non-empty and the
            // file exists. In every other case, including when Process.Start throws, it raises
            // CADButton_ClickEvent.
            if (LTPCADPath != null && LTPCADPath != string.Empty)
            {
                if (File.Exists(LTPCADPath))
                {
                    try { Process.Start(LTPCADPath); }
                    catch { RaiseEvent(new RoutedEventArgs(CADButton_ClickEvent, this)); }
                }
                else
                {
                    RaiseEvent(new RoutedEventArgs(CADButton_ClickEvent, this));
                }
            }
            else
            {
                RaiseEvent(new RoutedEventArgs(CADButton_ClickEvent, this));
            }
        }

        //This function opens the LTSpice file set in the properties
        private void Spicebutton_Click(object sender, RoutedEventArgs e)
        {
            // Same flow as the CAD button, but for the LTSpicePath file and
            // SpiceButton_ClickEvent.
            if (LTSpicePath != null && LTSpicePath != string.Empty)
            {
                if (File.Exists(LTSpicePath))
                {
                    try { Process.Start(LTSpicePath); }
                    catch { RaiseEvent(new RoutedEventArgs(SpiceButton_ClickEvent, this)); }
                }
                else
                {
                    RaiseEvent(new RoutedEventArgs(SpiceButton_ClickEvent, this));
                }
            }
            else
            {
                RaiseEvent(new RoutedEventArgs(SpiceButton_ClickEvent, this));
            }
        }

        /// <summary>
        /// These registrations run during static field initialisation, before any LDO instance
        /// exists. The handlers above raise them with RaiseEvent, and all of them bubble to
        /// ancestor elements.
        /// </summary>
        public static readonly RoutedEvent LDODragComplete_Event = EventManager.RegisterRoutedEvent("LDODragComplete", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(LDO));
        public static readonly RoutedEvent LDOResizeComplete_Event = EventManager.RegisterRoutedEvent("LDOResizeComplete", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(LDO));
        public static readonly RoutedEvent LDOBeingDragged_Event = EventManager.RegisterRoutedEvent("LDOBeingDragged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(LDO));
        public static readonly RoutedEvent InputTerminal_ClickEvent = EventManager.RegisterRoutedEvent("InputTerminalClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(LDO));
        public static readonly RoutedEvent OutputTerminal_ClickEvent = EventManager.RegisterRoutedEvent("OutputTerminalClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(LDO));
        public static readonly RoutedEvent LDOMouseDown_Event = EventManager.RegisterRoutedEvent("LDOMouseDown", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(LDO));
        public static readonly RoutedEvent CADButton_ClickEvent = EventManager.RegisterRoutedEvent("CADButtonClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(LDO));
        public static readonly RoutedEvent SpiceButton_ClickEvent = EventManager.RegisterRoutedEvent("SpiceButtonClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(LDO));
    }
}
