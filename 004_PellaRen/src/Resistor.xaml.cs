/*
 * Implements a WPF control for a resistive part that sits on a design canvas in MainWindow. It
 * keeps its electrical ratings in dependency properties and edits them through a modal
 * ResistorPropertyWindow. It also lets the user drag, resize and wire the part. Drag, resize,
 * terminal and mouse-down actions are turned into bubbling routed events so an ancestor can
 * respond, and the drag and resize handlers store before/after geometry for those listeners to
 * read. The main window's Cursor is shared state: BaseThumb's cursor is set from it, and a Hand
 * cursor on BaseThumb is what allows dragging and double-click editing. Drag snapping and edge
 * auto-scrolling use the main window's snap helpers and the selected design tab's scroll viewer
 * and zoom.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Printing;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
namespace PellaRen
{
    public partial class Resistor : UserControl, IIdentifiable, IDraggable, IResizable
    {
        /// <summary>
        /// Raised by ChangeColorSetting_Click with this control as source, and bubbles up so an
        /// ancestor handler can act on the part that asked.
        /// </summary>
        public static readonly RoutedEvent Resistor_ColorChange_Event =
           EventManager.RegisterRoutedEvent("ResistorColorChange", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Resistor));
        /// <summary>
        /// The registered name is "ResistorName", but the CLR wrapper below is ConverterName, so
        /// code uses ConverterName while the property system knows it as ResistorName; the default
        /// is "RESISTOR".
        /// </summary>
        public static readonly DependencyProperty PartNameProperty = DependencyProperty.Register("ResistorName", typeof(string), typeof(Resistor), new PropertyMetadata("RESISTOR"));
        /// <summary>
        /// No metadata is given, so the default is null until the dialog's comment box is accepted
        /// once.
        /// </summary>
        public static readonly DependencyProperty ResistorCommentProperty = DependencyProperty.Register("ResistorComment", typeof(string), typeof(Resistor));
        /// <summary>
        /// Vin, Vo and OutputCurrent default to 0 and, in this file, are read only to build the
        /// terminal labels in the constructor.
        /// </summary>
        public static readonly DependencyProperty VinProperty = DependencyProperty.Register("Vin", typeof(double), typeof(Resistor), new PropertyMetadata((double)0.0));
        public static readonly DependencyProperty VoProperty = DependencyProperty.Register("Vo", typeof(double), typeof(Resistor), new PropertyMetadata((double)0.0));
        public static readonly DependencyProperty IoProperty = DependencyProperty.Register("OutputCurrent", typeof(double), typeof(Resistor), new PropertyMetadata((double)0.0));
        /// <summary>
        /// Default resistance is 0.01, while the fallback after a failed parse in
        /// ResistorPartBinding is 0.001.
        /// </summary>
        public static readonly DependencyProperty ResistanceProperty = DependencyProperty.Register("Resistance", typeof(double), typeof(Resistor), new PropertyMetadata((double)(0.01)));
        /// <summary>
        /// Defaults give an input range of 4.5 to 20 and, below, an output range of 2 to 15; these
        /// four are the only ranges the dialog edits.
        /// </summary>
        public static readonly DependencyProperty VinminProperty = DependencyProperty.Register("Vinmin", typeof(double), typeof(Resistor), new PropertyMetadata((double)(4.5)));
        public static readonly DependencyProperty VinmaxProperty = DependencyProperty.Register("Vinmax", typeof(double), typeof(Resistor), new PropertyMetadata((double)(20.0)));
        /// <summary>
        /// The DC and AC input/output values have no dialog fields; they keep these defaults unless
        /// other code sets them.
        /// </summary>
        public static readonly DependencyProperty VinDCminProperty = DependencyProperty.Register("VinDCmin", typeof(double), typeof(Resistor), new PropertyMetadata((double)(2.0)));
        public static readonly DependencyProperty VinDCmaxProperty = DependencyProperty.Register("VinDCmax", typeof(double), typeof(Resistor), new PropertyMetadata((double)(2.0)));
        public static readonly DependencyProperty VinACpkProperty = DependencyProperty.Register("VinACpk", typeof(double), typeof(Resistor), new PropertyMetadata((double)(0.0)));
        public static readonly DependencyProperty VinACvalleyProperty = DependencyProperty.Register("VinACvalley", typeof(double), typeof(Resistor), new PropertyMetadata((double)(0.0)));
        public static readonly DependencyProperty VominProperty = DependencyProperty.Register("Vomin", typeof(double), typeof(Resistor), new PropertyMetadata((double)(2.0)));
        public static readonly DependencyProperty VomaxProperty = DependencyProperty.Register("Vomax", typeof(double), typeof(Resistor), new PropertyMetadata((double)(15.0)));
        public static readonly DependencyProperty VoDCminProperty = DependencyProperty.Register("VoDCmin", typeof(double), typeof(Resistor), new PropertyMetadata((double)(2.0)));
        public static readonly DependencyProperty VoDCmaxProperty = DependencyProperty.Register("VoDCmax", typeof(double), typeof(Resistor), new PropertyMetadata((double)(15.0)));
        public static readonly DependencyProperty VoACpkProperty = DependencyProperty.Register("VoACpk", typeof(double), typeof(Resistor), new PropertyMetadata((double)(0.0)));
        public static readonly DependencyProperty VoACvalleyProperty = DependencyProperty.Register("VoACvalley", typeof(double), typeof(Resistor), new PropertyMetadata((double)(0.0)));
        /// <summary>
        /// PLoss defaults to 100 and PLossMax to 1; only PLossMax is shown and edited in the
        /// dialog.
        /// </summary>
        public static readonly DependencyProperty PLossProperty = DependencyProperty.Register("PLoss", typeof(double), typeof(Resistor), new PropertyMetadata((double)(100.0)));
        public static readonly DependencyProperty PLossMaxProperty = DependencyProperty.Register("PLossMax", typeof(double), typeof(Resistor), new PropertyMetadata((double)(1.0)));
        /// <summary>
        /// SolutionX, SolutionY and SolutionArea default to 1 and are neither read nor written in
        /// this file.
        /// </summary>
        public static readonly DependencyProperty SolutionXProperty = DependencyProperty.Register("SolutionX", typeof(double), typeof(Resistor), new PropertyMetadata((double)(1.0)));
        public static readonly DependencyProperty SolutionYProperty = DependencyProperty.Register("SolutionY", typeof(double), typeof(Resistor), new PropertyMetadata((double)(1.0)));
        public static readonly DependencyProperty SolutionAreaProperty = DependencyProperty.Register("SolutionArea", typeof(double), typeof(Resistor), new PropertyMetadata((double)(1.0)));

        /// <summary>
        /// Raised from BaseThumb_DragCompleted after LeftAfterDrag/TopAfterDrag are stored, so a
        /// handler can compare them with the before-drag values.
        /// </summary>
        public static readonly RoutedEvent ResistorDragComplete_Event =
            EventManager.RegisterRoutedEvent("ResistorDragComplete", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Resistor));
        /// <summary>
        /// Raised after a resize ends or the resize thumb is double-clicked; the size and position
        /// snapshots are already updated when it fires.
        /// </summary>
        public static readonly RoutedEvent ResistorResizeComplete_Event =
            EventManager.RegisterRoutedEvent("ResistorResizeComplete", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Resistor));
        /// <summary>
        /// Raised on every drag delta, not only once per drag, so handlers run many times during
        /// one move.
        /// </summary>
        public static readonly RoutedEvent ResistorBeingDragged_Event =
            EventManager.RegisterRoutedEvent("ResistorBeingDragged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Resistor));

        /// <summary>
        /// Terminal click events carry this control as source, letting a handler tell which part
        /// and which terminal was clicked.
        /// </summary>
        public static readonly RoutedEvent InputTerminal_ClickEvent =
            EventManager.RegisterRoutedEvent("InputTerminalClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Resistor));
        public static readonly RoutedEvent OutputTerminal_ClickEvent =
            EventManager.RegisterRoutedEvent("OutputTerminalClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Resistor));
        /// <summary>
        /// Raised from the tunnelling PreviewMouseLeftButtonDown handler only when the press is
        /// over BaseThumb.
        /// </summary>
        public static readonly RoutedEvent ResistorMouseDown_Event =
            EventManager.RegisterRoutedEvent("ResistorMouseDown", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Resistor));

        /// <summary>
        /// Plain backing fields with no change notification; only the dependency properties below
        /// can take part in bindings.
        /// </summary>
        private string id;
        private string inputNetID;
        private string outputNetID;
        /// <summary>
        /// Neither list is created here, so both stay null until code outside this file assigns
        /// them.
        /// </summary>
        private List<string> parentID;
        private List<string> childrenID;
        private Point inputTerminalCoord;
        private Point outputTerminalCoord;
        /// <summary>
        /// Geometry snapshots: B values are taken at drag or resize start, A values at the end, and
        /// ancestors read both pairs after the completion events.
        /// </summary>
        private double topB;
        private double leftB;
        private double topA;
        private double leftA;
        private double heightB;
        private double heightA;
        private double widthB;
        private double widthA;

        /// <summary>
        /// Starts true in the constructor and is flipped by OnClick together with EnableButton's
        /// colour.
        /// </summary>
        private bool enableStatus;
        /// <summary>
        /// Set at drag start to the pointer position relative to this control; it is not read
        /// elsewhere in this file.
        /// </summary>
        private Point cursorLocation;
        /// <summary>
        /// Set once in the constructor from Application.Current.MainWindow; the cursor, snap and
        /// scroll code all go through it.
        /// </summary>
        private MainWindow window;
        /// <summary>
        /// Identity of the part, stored in a plain field with no validation or uniqueness check
        /// here.
        /// </summary>
        public string ID {
            get { return this.id;  }
            set { this.id = value;  }
        }

        /// <summary>
        /// Net identifiers for the two terminals, stored as given; nothing in this file sets them.
        /// </summary>
        public string InputNetID
        {
            get { return this.inputNetID; }
            set { this.inputNetID = value; }
        }

        public string OutputNetID
        {
            get { return this.outputNetID; }
            set { this.outputNetID = value; }
        }

        public List<string> ParentID
        {
            get { return this.parentID; }
            set { this.parentID = value; }
        }

        public List<string> ChildrenID
        {
            get { return this.childrenID; }
            set { this.childrenID = value; }
        }

        /// <summary>
        /// Terminal points are stored as given; the drag code in this file never updates them.
        /// </summary>
        public Point InputTerminalCoord
        {
            get { return this.inputTerminalCoord; } 
            set { this.inputTerminalCoord = value; }
        }

        public Point OutputTerminalCoord
        {
            get { return this.outputTerminalCoord; }
            set { this.outputTerminalCoord = value; }
        }

        /// <summary>
        /// Written by BaseThumb_DragStarted and, after a resize, set equal to the after-drag
        /// position because resizing does not move the part.
        /// </summary>
        public double TopBeforeDrag
        {
            get { return topB; }
            set { topB = value; }
        }

        public double LeftBeforeDrag
        {
            get { return leftB; }
            set { leftB = value; }
        }

        public double TopAfterDrag
        {
            get { return topA; }
            set { topA = value; }
        }

        public double LeftAfterDrag
        {
            get { return leftA; }
            set { leftA = value; }
        }

        /// <summary>
        /// Written at drag or resize start; the double-click reset leaves it unchanged and updates
        /// only the after-resize values.
        /// </summary>
        public double HeightBeforeResize
        {
            get { return heightB; }
            set { heightB = value; }
        }

        public double HeightAfterResize
        {
            get { return heightA; }
            set { heightA = value; }
        }

        public double WidthBeforeResize
        {
            get { return widthB; }
            set { widthB = value; }
        }

        public double WidthAfterResize
        {
            get { return widthA; }
            set { widthA = value; }
        }

        /// <summary>
        /// Describes the enable button state; only OnClick in this file changes it after
        /// construction.
        /// </summary>
        public bool EnableStatus
        {
            get { return this.enableStatus; }
            set { this.enableStatus = value; }
        }

        /// <summary>
        /// Private, so only this control's handlers set it, through ResistorControl in
        /// BaseThumb_DragStarted.
        /// </summary>
        private Point CursorLocation
        {
            get { return this.cursorLocation; }
            set { this.cursorLocation = value; }
        }

        private MainWindow ParentWindow
        {
            get { return this.window; }
            set { this.window = value; }
        }

        /// <summary>
        /// Wrapper for PartNameProperty; ResistorPartBinding sets it from LText after the dialog
        /// closes with OK.
        /// </summary>
        public string ConverterName
        {
            get
            { return (string)GetValue(PartNameProperty); }
            set
            { SetValue(PartNameProperty, value); }
        }

        public string ResistorComment
        {
            get
            { return (string)GetValue(ResistorCommentProperty); }
            set
            { SetValue(ResistorCommentProperty, value); }
        }

        /// <summary>
        /// The following wrappers only cast GetValue and call SetValue; the dependency property
        /// defaults above decide their start values.
        /// </summary>
        public double Vin
        {
            get
            { return (double)GetValue(VinProperty); }
            set
            { SetValue(VinProperty, value); }
        }

        public double Vo
        {
            get
            { return (double)GetValue(VoProperty); }
            set
            { SetValue(VoProperty, value); }
        }

        public double OutputCurrent
        {
            get
            { return (double)GetValue(IoProperty); }
            set
            { SetValue(IoProperty, value); }
        }

        /// <summary>
        /// Shown to and parsed back from the dialog's Resistance box; any double is accepted,
        /// including zero or negative values.
        /// </summary>
        public double Resistance
        {
            get
            { return (double)GetValue(ResistanceProperty); }
            set
            { SetValue(ResistanceProperty, value); }
        }

        public double Vinmin
        {
            get
            { return (double)GetValue(VinminProperty); }
            set
            { SetValue(VinminProperty, value); }
        }

        public double Vinmax
        {
            get
            { return (double)GetValue(VinmaxProperty); }
            set
            { SetValue(VinmaxProperty, value); }
        }

        public double VinDCmin
        {
            get
            { return (double)GetValue(VinDCminProperty); }
            set
            { SetValue(VinDCminProperty, value); }
        }

        public double VinDCmax
        {
            get
            { return (double)GetValue(VinDCmaxProperty); }
            set
            { SetValue(VinDCmaxProperty, value); }
        }

        public double VinACpk
        {
            get
            { return (double)GetValue(VinACpkProperty); }
            set
            { SetValue(VinACpkProperty, value); }
        }

        public double VinACvalley
        {
            get
            { return (double)GetValue(VinACvalleyProperty); }
            set
            { SetValue(VinACvalleyProperty, value); }
        }

        public double Vomin
        {
            get
            { return (double)GetValue(VominProperty); }
            set
            { SetValue(VominProperty, value); }
        }

        public double Vomax
        {
            get
            { return (double)GetValue(VomaxProperty); }
            set
            { SetValue(VomaxProperty, value); }
        }

        public double VoDCmin
        {
            get
            { return (double)GetValue(VoDCminProperty); }
            set
            { SetValue(VoDCminProperty, value); }
        }

        public double VoDCmax
        {
            get
            { return (double)GetValue(VoDCmaxProperty); }
            set
            { SetValue(VoDCmaxProperty, value); }
        }

        public double VoACpk
        {
            get
            { return (double)GetValue(VoACpkProperty); }
            set
            { SetValue(VoACpkProperty, value); }
        }

        public double VoACvalley
        {
            get
            { return (double)GetValue(VoACvalleyProperty); }
            set
            { SetValue(VoACvalleyProperty, value); }
        }

        /// <summary>
        /// Not shown in the dialog; the dialog's Ploss box edits PLossMax instead.
        /// </summary>
        public double PLoss
        {
            get
            { return (double)GetValue(PLossProperty); }
            set
            { SetValue(PLossProperty, value); }
        }

        public double PLossMax
        {
            get
            { return (double)GetValue(PLossMaxProperty); }
            set
            { SetValue(PLossMaxProperty, value); }
        }

        /// <summary>
        /// Plain dependency property wrappers with no callbacks, so setting them triggers nothing
        /// in this control.
        /// </summary>
        public double SolutionX
        {
            get
            { return (double)GetValue(SolutionXProperty); }
            set
            { SetValue(SolutionXProperty, value); }
        }

        public double SolutionY
        {
            get
            { return (double)GetValue(SolutionYProperty); }
            set
            { SetValue(SolutionYProperty, value); }
        }

        public double SolutionArea
        {
            get
            { return (double)GetValue(SolutionAreaProperty); }
            set
            { SetValue(SolutionAreaProperty, value); }
        }

        /// <summary>
        /// Builds the control with the resistor image shown, the part enabled, and geometry
        /// snapshots taken from whatever the XAML and canvas give at construction time.
        /// </summary>
        public Resistor()
        {
            // Must run before any named element such as Label_in, the images or BaseThumb is
            // touched below, because it creates them from the XAML.
            InitializeComponent();
            // The double-click handler opens the editor; the preview handler sees left presses
            // before child elements can handle them.
            MouseDoubleClick += ResistorMouseDoubleClick;
            PreviewMouseLeftButtonDown += ResistorMouseDown;
            EnableStatus = true;

            // Built once from the defaults, e.g. "0V, 0A"; Vin and Vo are rounded to 3 decimals
            // but OutputCurrent is not, and the labels are not refreshed later in this file.
            Label_in.Content = Math.Round(Vin,3) + "V, " + OutputCurrent + "A";
            Label_out.Content = Math.Round(Vo, 3) + "V, " + OutputCurrent + "A";

            // Before and after snapshots start equal, so a first comparison shows no change.
            this.HeightAfterResize = this.HeightBeforeResize = this.Height;
            this.WidthAfterResize = this.WidthBeforeResize = this.Width;
            // Canvas.GetLeft and GetTop return NaN when the attached value is not set, so these
            // four snapshots are NaN unless the element already has a canvas position.
            this.LeftAfterDrag = Canvas.GetLeft(this);
            this.TopAfterDrag = Canvas.GetTop(this);
            this.LeftBeforeDrag = Canvas.GetLeft(this);
            this.TopBeforeDrag = Canvas.GetTop(this);
            // Exactly one of the four images is visible at a time; that visibility is the only
            // record of the chosen kind and ResistorPartBinding reads it back.
            ResistorImage.Visibility           = Visibility.Visible;
            RdsImage.Visibility                = Visibility.Hidden;
            DCRImage.Visibility                = Visibility.Hidden;
            RonImage.Visibility                = Visibility.Hidden;
            // The cast gives null if the application's main window is not a MainWindow, and the
            // cursor and drag handlers call ParentWindow without a null check.
            this.ParentWindow = System.Windows.Application.Current.MainWindow as MainWindow;

        }

        /// <summary>
        /// Opens the editor only when the double-click is not on a terminal, the enable button or
        /// the resize thumb, and BaseThumb's cursor is Hand, which the cursor handlers set only in
        /// the normal move state.
        /// </summary>
        private void ResistorMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (!InputTerminalRect.IsMouseOver && !InputTerminalButton.IsPressed &&
                !OutputTerminalRect.IsMouseOver && !OutputTerminalButton.IsPressed && !EnableButton.IsPressed
                && !PThumb_BR.IsMouseOver && this.BaseThumb.Cursor == Cursors.Hand)
                this.ResistorPartBinding();
        }

        /// <summary>
        /// Context command that opens the same editor as the double-click.
        /// </summary>
        private void ChangeResistorSetting_Click(object sender, RoutedEventArgs e)
        {
            ResistorPartBinding();
        }

        /// <summary>
        /// Fills a new modal dialog from the current values, shows it, and only on OK writes each
        /// field back. Numbers are parsed with commas turned into dots and invariant culture, and a
        /// field that fails shows a message and takes a fallback. Vinmin is parsed before Vinmax
        /// and Vomin before Vomax because each max falls back to its min.
        /// </summary>
        public void ResistorPartBinding()
        {
            ResistorPropertyWindow window = new ResistorPropertyWindow();

            window.Text_input.Text      = LText.Text;
            // ToString uses the current culture, so where that culture writes a comma decimal, 4.5
            // shows as "4,5"; ParseStr_CommaForDouble turns it back into a dot before parsing.
            window.Vinmin_input.Text = Vinmin.ToString();
            window.Vinmax_input.Text = Vinmax.ToString();
            window.Vomin_input.Text = Vomin.ToString();
            window.Vomax_input.Text = Vomax.ToString();


            window.Resistance.Text      = Resistance.ToString();
            window.Ploss.Text = PLossMax.ToString();
            // The dialog's radio choice mirrors whichever image is visible; if none were visible,
            // no option would be checked.
            if (ResistorImage.Visibility == Visibility.Visible)
            {
                window.SelectResistor.IsChecked = true;
                window.SelectDCR.IsChecked = false;
                window.SelectRds.IsChecked = false;
                window.SelectRon.IsChecked = false;
            }
            else if (DCRImage.Visibility == Visibility.Visible)
            {
                window.SelectResistor.IsChecked = false;
                window.SelectDCR.IsChecked = true;
                window.SelectRds.IsChecked = false;
                window.SelectRon.IsChecked = false;
            }
            else if (RdsImage.Visibility == Visibility.Visible)
            {
                window.SelectResistor.IsChecked = false;
                window.SelectDCR.IsChecked = false;
                window.SelectRds.IsChecked = true;
                window.SelectRon.IsChecked = false;
            }
            else if (RonImage.Visibility == Visibility.Visible)
            {
                window.SelectResistor.IsChecked = false;
                window.SelectDCR.IsChecked = false;
                window.SelectRds.IsChecked = false;
                window.SelectRon.IsChecked = true;
            }

            window.CommentBox.Text      = ResistorComment;



            // ShowDialog blocks until the dialog closes; OK_btn_click tells OK apart from cancel
            // or closing, and nothing is written back unless it is true.
            window.ShowDialog();
            if (window.OK_btn_click)
            {
                // LText.Text is bound to the dialog's text box, so it takes the accepted name at
                // once, and the closed dialog stays referenced by this binding.
                Binding binding = new Binding();
                binding.Source = window.Text_input;
                binding.Path = new PropertyPath("Text");
                LText.SetBinding(TextBox.TextProperty, binding);
                // Read after SetBinding because the binding has already moved the dialog text into
                // LText.
                ConverterName = LText.Text.ToString();
                ResistorComment = window.CommentBox.Text;

                string temp;

                // Example: "1,5" becomes "1.5" and parses to 1.5; "1,000.5" becomes "1.000.5",
                // throws FormatException, and the catch below sets 0.
                try
                {
                    temp = window.Vinmin_input.Text.ToString();
                    temp = ParseStr_CommaForDouble(temp);
                    this.Vinmin = Convert.ToDouble(temp, CultureInfo.InvariantCulture);

                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for Vinmin. Temporarily reset it to 0");
                    temp = "0";
                    // "0" parses the same in any culture, so the fallback needs no culture
                    // argument.
                    this.Vinmin = Convert.ToDouble(temp);
                }

                try
                {
                    temp = window.Vinmax_input.Text.ToString();
                    temp = ParseStr_CommaForDouble(temp);
                    this.Vinmax = Convert.ToDouble(temp, CultureInfo.InvariantCulture);

                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for Vinmax. Temporarily reset it to Vinmin value");
                    // Fallback goes through Vinmin.ToString and back with the current culture on
                    // both sides; for example, Vinmin 4.5 gives Vinmax 4.5.
                    temp = Vinmin.ToString();
                    this.Vinmax = Convert.ToDouble(temp);
                }

                try
                {
                    temp = window.Vomin_input.Text.ToString();
                    temp = ParseStr_CommaForDouble(temp);
                    this.Vomin = Convert.ToDouble(temp, CultureInfo.InvariantCulture);

                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for Vomin. Temporarily reset it to 0");
                    temp = "0";
                    this.Vomin = Convert.ToDouble(temp);
                }

                try
                {
                    temp = window.Vomax_input.Text.ToString();
                    temp = ParseStr_CommaForDouble(temp);
                    this.Vomax = Convert.ToDouble(temp, CultureInfo.InvariantCulture);

                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for Vomax. Temporarily reset it to Vomin");
                    // Same pattern as Vinmax: uses the Vomin value just parsed, or its 0 fallback.
                    temp = Vomin.ToString();
                    this.Vomax = Convert.ToDouble(temp);
                }


                try
                {
                    temp = window.Ploss.Text.ToString();
                    temp = ParseStr_CommaForDouble(temp);
                    this.PLossMax = Convert.ToDouble(temp, CultureInfo.InvariantCulture);

                }
                catch
                {
                    // Fallback 1 matches the PLossMax default.
                    MessageBox.Show("Illegal characters are used for Plossmax. Temporarily reset it to 1");
                    temp = "1";
                    this.PLossMax = Convert.ToDouble(temp);
                }
                try
                {
                    temp = window.Resistance.Text.ToString();
                    temp = ParseStr_CommaForDouble(temp);
                    this.Resistance = Convert.ToDouble(temp, CultureInfo.InvariantCulture);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for Resistance. Temporarily reset it to 0.001");
                    // Parsed with the invariant culture because "0.001" uses a dot, which some
                    // current cultures would not read as a decimal separator.
                    temp = "0.001";
                    this.Resistance = Convert.ToDouble(temp, CultureInfo.InvariantCulture);
                }
                
                // The dialog has no boxes for the eight DC/AC values, so each keeps its own value.
                try
                {
                    // Each value is converted from its own current double and assigned back, so it
                    // stays as it was.
                    this.VinDCmin = Convert.ToDouble(VinDCmin);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for VinDCmin. Temporarily reset it to 0");
                    temp = "0";
                    this.VinDCmin = Convert.ToDouble(temp);
                }
                try
                {
                    this.VinDCmax = Convert.ToDouble(VinDCmax);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for VinDCmax. Temporarily reset it to 0");
                    temp = "0";
                    this.VinDCmax = Convert.ToDouble(temp);
                }
                try
                {
                    this.VinACpk = Convert.ToDouble(VinACpk);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for VinACpk. Temporarily reset it to 0");
                    temp = "0";
                    this.VinACpk = Convert.ToDouble(temp);
                }
                try
                {
                    this.VinACvalley = Convert.ToDouble(VinACvalley);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for VinACvalley. Temporarily reset it to 0");
                    temp = "0";
                    this.VinACvalley = Convert.ToDouble(temp);
                }
                try
                {
                    this.VoDCmin = Convert.ToDouble(VoDCmin);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for VoDCmin. Temporarily reset it to 0");
                    temp = "0";
                    this.VoDCmin = Convert.ToDouble(temp);
                }
                try
                {
                    this.VoDCmax = Convert.ToDouble(VoDCmax);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for VoDCmax. Temporarily reset it to 0");
                    temp = "0";
                    this.VoDCmax = Convert.ToDouble(temp);
                }
                try
                {
                    this.VoACpk = Convert.ToDouble(VoACpk);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for VoACpk. Temporarily reset it to 0");
                    temp = "0";
                    this.VinACpk = Convert.ToDouble(temp);
                }
                try
                {
                    this.VoACvalley = Convert.ToDouble(VoACvalley);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for VoACvalley. Temporarily reset it to 0");
                    temp = "0";
                    this.VoACvalley = Convert.ToDouble(temp);
                }




                // Maps the chosen option to the single visible image; if no option is checked, the
                // previous visibility is kept.
                if (window.SelectResistor.IsChecked == true)
                {
                    ResistorImage.Visibility = Visibility.Visible;
                    RdsImage.Visibility = Visibility.Hidden;
                    DCRImage.Visibility = Visibility.Hidden;
                    RonImage.Visibility = Visibility.Hidden;
                }
                else if (window.SelectRds.IsChecked == true)
                {

                    ResistorImage.Visibility = Visibility.Hidden;
                    RdsImage.Visibility = Visibility.Visible;
                    DCRImage.Visibility = Visibility.Hidden;
                    RonImage.Visibility = Visibility.Hidden;
                }
                else if (window.SelectDCR.IsChecked == true)
                {
                    ResistorImage.Visibility = Visibility.Hidden;
                    RdsImage.Visibility = Visibility.Hidden;
                    DCRImage.Visibility = Visibility.Visible;
                    RonImage.Visibility = Visibility.Hidden;
                }
                else if (window.SelectRon.IsChecked == true)
                {
                    ResistorImage.Visibility = Visibility.Hidden;
                    RdsImage.Visibility = Visibility.Hidden;
                    DCRImage.Visibility = Visibility.Hidden;
                    RonImage.Visibility = Visibility.Visible;
                }
            }
        }
        
        /// <summary>
        /// Replaces every comma with a dot so the invariant-culture parse accepts comma decimals;
        /// thousands separators in the input end up as extra dots and cause a parse error.
        /// </summary>
        private string ParseStr_CommaForDouble(string temp)
        {
            if (temp.Contains(","))
                temp = temp.Replace(",", ".");
            return temp;
        }

        /// <summary>
        /// Adds the resize thumb's drag delta to the current size and clamps width to 260–400 and
        /// height to 71–150. Example: width 380 with +50 gives 430, which is clamped to 400.
        /// </summary>
        private void ChangeSize(object sender, DragDeltaEventArgs e)
        {
            double yAdjust = this.ResistorControl.Height + e.VerticalChange;
            double xAdjust = this.ResistorControl.Width + e.HorizontalChange;

            if (xAdjust <= 260)
                xAdjust = 260;
            else if (xAdjust >= 400)
                xAdjust = 400;
            if (yAdjust <= 71)
                yAdjust = 71;
            else if (yAdjust >= 150)
                yAdjust = 150;
            this.ResistorControl.Width = xAdjust;
            this.ResistorControl.Height = yAdjust;
            // Limits name length to the width: (260-32)/8 = 28.5 gives 28 and (400-32)/8 = 46;
            // Convert.ToInt16 rounds to the nearest value, ties to even.
            this.ResistorControl.LText.MaxLength = (int)Convert.ToInt16((ResistorControl.Width - 32) / 8);
        }

        /// <summary>
        /// Moves the part only while BaseThumb shows the Hand cursor, snapping three anchor points
        /// to nearby guides and then auto-scrolling the design view when the part passes the
        /// visible edges.
        /// </summary>
        private void Thumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            if (this.BaseThumb.Cursor == Cursors.Hand)
            {
                double yAdjust = Canvas.GetTop(this.ResistorControl);
                double xAdjust = Canvas.GetLeft(this.ResistorControl);

                // The anchors are 101 px in from the left edge, 101 px in from the right edge, and
                // (Height-15)/2 below the top.
                double temp_left = xAdjust + 101 + e.HorizontalChange;
                double temp_top = yAdjust + (this.Height - 15) / 2 + e.VerticalChange;
                double temp_right = xAdjust + this.Width - 101 + e.HorizontalChange;

                // Check if this point is close to X snap points
                temp_left = ParentWindow.GetXSnapPoints(temp_left, 15, new List<UIElement> { this });
                // Each anchor snaps within 15 px, with this control excluded from the candidate
                // snap points.
                temp_right = ParentWindow.GetXSnapPoints(temp_right, 15, new List<UIElement> { this });
                temp_top = ParentWindow.GetYSnapPoints(temp_top, 15, new List<UIElement> { this });
                
                // If snapped by left point, avoid snap by right point
                bool isSnapped = (temp_left != xAdjust + 101 + e.HorizontalChange);
                if (temp_right != xAdjust + this.Width - 101 + e.HorizontalChange && !isSnapped)
                    Canvas.SetLeft(this.ResistorControl, temp_right + 101 - this.Width);
                else
                    Canvas.SetLeft(this.ResistorControl, temp_left - 101);

                // Applies the vertical snap by turning the anchor back into a top edge.
                Canvas.SetTop(this.ResistorControl, temp_top - (this.Height - 15) / 2);
                
                // Scroll offsets are in screen pixels, so they are divided by the tab's Zoom to
                // get canvas units; the scroll viewer is found by name in the tab container's
                // template.
                CloseableTabItem selectedItem = ParentWindow.designTabs.SelectedItem as CloseableTabItem;
                ScrollViewer scV = new ScrollViewer();
                if (selectedItem != null)
                {
                    DesignTabContainer vsContainer = selectedItem.Content as DesignTabContainer;
                    scV = vsContainer.Template.FindName("scrollViewer", vsContainer) as ScrollViewer;
                }
                // A part may go 100 canvas units past the left visible edge before the view
                // scrolls 10 px and the part is clamped; e.g. HorizontalOffset 400 at Zoom 2 puts
                // that limit at Left = 100.
                if (Canvas.GetLeft(this.ResistorControl) < -100 + scV.HorizontalOffset / selectedItem.Zoom)
                {
                    scV.ScrollToHorizontalOffset(scV.HorizontalOffset - 10);
                    Canvas.SetLeft(this.ResistorControl, -100 + scV.HorizontalOffset / selectedItem.Zoom);
                }

                else if (Canvas.GetLeft(this.ResistorControl) > 100 - this.Width + (scV.HorizontalOffset + scV.ViewportWidth) / selectedItem.Zoom)
                {
                    scV.ScrollToHorizontalOffset(scV.HorizontalOffset + 10);
                    Canvas.SetLeft(this.ResistorControl, 100 - this.Width + (scV.HorizontalOffset + scV.ViewportWidth) / selectedItem.Zoom);
                }

                // Vertical limits have no slack: the top edge must stay inside the viewport top,
                // and the bottom edge inside the viewport bottom.
                if (Canvas.GetTop(this.ResistorControl) < scV.VerticalOffset / selectedItem.Zoom)
                {
                    scV.ScrollToVerticalOffset(scV.VerticalOffset - 10);
                    Canvas.SetTop(this.ResistorControl, scV.VerticalOffset / selectedItem.Zoom);
                }

                else if (Canvas.GetTop(this.ResistorControl) > -this.Height + (scV.VerticalOffset + scV.ViewportHeight) / selectedItem.Zoom)
                {
                    scV.ScrollToVerticalOffset(scV.VerticalOffset + 10);
                    Canvas.SetTop(this.ResistorControl, -this.Height + (scV.VerticalOffset + scV.ViewportHeight) / selectedItem.Zoom);
                }

                // Raised after the final position is set, so handlers see the snapped and clamped
                // location.
                RaiseEvent(new RoutedEventArgs(Resistor.ResistorBeingDragged_Event, this));
            }
        }

        /// <summary>
        /// Double-clicking the resize thumb restores the 285 x 71 default size, giving MaxLength 32
        /// from (285-32)/8 = 31.625 rounded.
        /// </summary>
        private void PThumb_BR_DoubleClick(object sender, MouseEventArgs e)
        {
            this.ResistorControl.Width = 285;
            this.ResistorControl.Height = 71;
            ResistorControl.LText.MaxLength = (int)Convert.ToInt16((ResistorControl.Width - 32) / 8);
            ResistorControl.LeftAfterDrag = Canvas.GetLeft(this.ResistorControl);
            ResistorControl.TopAfterDrag = Canvas.GetTop(this.ResistorControl);

            // Resizing does not move the part, so the before-drag position is set equal to the
            // after-drag position.
            ResistorControl.LeftBeforeDrag = ResistorControl.LeftAfterDrag;
            ResistorControl.TopBeforeDrag = ResistorControl.TopAfterDrag;
            // HeightBeforeResize and WidthBeforeResize are not changed here, so listeners compare
            // this size with the snapshot from the last drag or resize start.
            ResistorControl.HeightAfterResize = ResistorControl.Height;
            ResistorControl.WidthAfterResize = ResistorControl.Width;
            ResistorControl.RaiseEvent(new RoutedEventArgs(Resistor.ResistorResizeComplete_Event, this));
        }

        /// <summary>
        /// The resize cursor is taken only from the Arrow state, so a cursor another mode has set
        /// on the main window is left alone.
        /// </summary>
        private void PThumb_BR_MouseEnter(object sender, MouseEventArgs e)
        {
            if (ParentWindow.Cursor == Cursors.Arrow)
            {
                ParentWindow.Cursor = Cursors.SizeNWSE;
                this.PThumb_BR.Cursor = Cursors.SizeNWSE;
            }

        }

        /// <summary>
        /// Restores Arrow only if this control's resize cursor is still the one in effect.
        /// </summary>
        private void PThumb_BR_MouseLeave(object sender, MouseEventArgs e)
        {
            if (ParentWindow.Cursor == Cursors.SizeNWSE)
            {
                ParentWindow.Cursor = Cursors.Arrow;
                this.PThumb_BR.Cursor = Cursors.Arrow;
            }

        }
        /// <summary>
        /// In any cursor state other than Arrow, BaseThumb copies the window cursor instead of
        /// Hand, which keeps dragging and double-click editing off in that mode.
        /// </summary>
        private void BaseThumb_MouseEnter(object sender, MouseEventArgs e)
        {
            if (ParentWindow.Cursor == Cursors.Arrow)
            {
                ParentWindow.Cursor = Cursors.Hand;
                this.BaseThumb.Cursor = Cursors.Hand;
            }
            else
            {
                this.BaseThumb.Cursor = ParentWindow.Cursor;
            }

        }

        /// <summary>
        /// Returns to Arrow only from Hand, so a cursor that another mode has set stays as it is.
        /// </summary>
        private void BaseThumb_MouseLeave(object sender, MouseEventArgs e)
        {
            if (ParentWindow.Cursor == Cursors.Hand)
            {
                ParentWindow.Cursor = Cursors.Arrow;
                this.BaseThumb.Cursor = Cursors.Arrow;
            }


        }

        /// <summary>
        /// Only raises the event; any colour change is left to whatever handles it higher in the
        /// tree.
        /// </summary>
        private void ChangeColorSetting_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseEvent(new RoutedEventArgs(Resistor.Resistor_ColorChange_Event, this));
        }

        /// <summary>
        /// Records the end position, then raises the event so handlers can pair it with the values
        /// stored at drag start.
        /// </summary>
        private void BaseThumb_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            ResistorControl.LeftAfterDrag = Canvas.GetLeft(this.ResistorControl);
            ResistorControl.TopAfterDrag = Canvas.GetTop(this.ResistorControl);
            ResistorControl.RaiseEvent(new RoutedEventArgs(Resistor.ResistorDragComplete_Event, this));
        }

        /// <summary>
        /// Snapshots position, size and pointer location before any DragDelta moves the part.
        /// </summary>
        private void BaseThumb_DragStarted(object sender, DragStartedEventArgs e)
        {
            ResistorControl.LeftBeforeDrag = Canvas.GetLeft(ResistorControl);
            ResistorControl.TopBeforeDrag = Canvas.GetTop(ResistorControl);
            ResistorControl.HeightBeforeResize = ResistorControl.Height;
            ResistorControl.WidthBeforeResize = ResistorControl.Width;
            ResistorControl.CursorLocation = Mouse.GetPosition(this);
        }

        /// <summary>
        /// Visible shows the comment; Collapsed in the hide handler removes it from layout instead
        /// of only hiding it.
        /// </summary>
        private void ShowResistorComment_Click(object sender, RoutedEventArgs e)
        {
            CommentText.Visibility = Visibility.Visible;
        }

        private void HideResistorComment_Click(object sender, RoutedEventArgs e)
        {
            CommentText.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Toggles enable state and button colour. A GreenYellow background first forces
        /// EnableStatus true, so the next branch always turns it red and false. Starting from the
        /// constructor's true: first click gives red/false, second gives green/true. The check
        /// compares brush objects, so it matches when the background was set from
        /// Brushes.GreenYellow.
        /// </summary>
        private void OnClick(object sender, RoutedEventArgs e)
        {
            if (EnableButton.Background == Brushes.GreenYellow)
                EnableStatus = true;
            if (EnableStatus == true)
            {
                EnableButton.Background = Brushes.Red; //change the button color from green to red
                EnableStatus = false;
            }

            else
            {
                EnableButton.Background = Brushes.GreenYellow; //change the button color from red to green
                EnableStatus = true;
            }

        }

        /// <summary>
        /// Only size is recorded; position is taken at the end because resizing from the
        /// bottom-right corner does not move the part.
        /// </summary>
        private void PThumb_BR_ResizeStarted(object sender, DragStartedEventArgs e)
        {
            ResistorControl.HeightBeforeResize = ResistorControl.Height;
            ResistorControl.WidthBeforeResize = ResistorControl.Width;
        }

        /// <summary>
        /// Stores the current position as both before and after values and the new size as after
        /// values, then raises the resize event.
        /// </summary>
        private void PThumb_BR_ResizeCompleted(object sender, DragCompletedEventArgs e)
        {
            ResistorControl.LeftAfterDrag = Canvas.GetLeft(ResistorControl);
            ResistorControl.TopAfterDrag = Canvas.GetTop(ResistorControl);

            ResistorControl.LeftBeforeDrag = ResistorControl.LeftAfterDrag;
            ResistorControl.TopBeforeDrag = ResistorControl.TopAfterDrag;
            ResistorControl.HeightAfterResize = ResistorControl.Height;
            ResistorControl.WidthAfterResize = ResistorControl.Width;
            ResistorControl.RaiseEvent(new RoutedEventArgs(Resistor.ResistorResizeComplete_Event, this));
        }

        /// <summary>
        /// Hooks the terminal buttons' Click events to the handlers that re-raise them as this
        /// control's routed events; each button is checked for null first.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            if (InputTerminalButton != null)
                InputTerminalButton.Click += new RoutedEventHandler(InputTerminalButton_Click);

            if (OutputTerminalButton != null)
                OutputTerminalButton.Click += new RoutedEventHandler(OutputTerminalButton_Click);
        }

        /// <summary>
        /// Switches to the Cross cursor from Hand or Arrow; since BaseThumb also gets Cross,
        /// dragging and double-click editing are off while the pointer is over a terminal.
        /// </summary>
        private void TerminalMouseEnter(object sender, MouseEventArgs e)
        {
            if (ParentWindow.Cursor == Cursors.Hand || (ParentWindow.Cursor == Cursors.Arrow && ParentWindow.Cursor != Cursors.Pen))
            {
                ParentWindow.Cursor = Cursors.Cross;
                this.BaseThumb.Cursor = Cursors.Cross;
            }
        }

        /// <summary>
        /// Keeps Cross while the main window's Mode is "Wiring", so the wiring cursor survives
        /// leaving a terminal; otherwise it returns to Arrow.
        /// </summary>
        private void TerminalMouseLeave(object sender, MouseEventArgs e)
        {
            if (ParentWindow.Cursor == Cursors.Cross && ParentWindow.Cursor != Cursors.Pen && ParentWindow.Mode != "Wiring")
            {
                ParentWindow.Cursor = Cursors.Arrow;
                this.BaseThumb.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Re-raises the button click as a bubbling event with this control as source.
        /// </summary>
        private void OutputTerminalButton_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseEvent(new RoutedEventArgs(OutputTerminal_ClickEvent, this));
        }

        private void InputTerminalButton_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseEvent(new RoutedEventArgs(InputTerminal_ClickEvent, this));
        }

        /// <summary>
        /// PreviewMouseLeftButtonDown tunnels, so this runs before BaseThumb handles the press; the
        /// event is raised only for presses over BaseThumb, not over terminals or buttons outside
        /// it.
        /// </summary>
        private void ResistorMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (this.BaseThumb.IsMouseOver)
            {
                this.RaiseEvent(new RoutedEventArgs(Resistor.ResistorMouseDown_Event, this));
            }
        }

        private void OutputTerminalButton_Click_1(object sender, RoutedEventArgs e)
        {
        }
    }
}
