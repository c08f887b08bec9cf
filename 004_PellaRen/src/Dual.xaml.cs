/*
 * Displays a part with one input terminal and two output terminals on a design canvas, keeps its
 * electrical settings in dependency properties, and reports user actions to its containers as
 * bubbling routed events. Double-clicking the body, or using the settings command, runs
 * DualControlPartBinding. That method copies the settings into a modal DualControlPropertyWindow
 * and, when OK is pressed, parses each field back with a fallback value and refreshes the labels.
 * Dragging BaseThumb snaps the part to reference lines reported by the main window and scrolls the
 * active tab near its edges, while PThumb_BR resizes it within fixed bounds. The main window's
 * Cursor is shared state that decides whether the body behaves as a drag handle (Hand) or a
 * terminal target (Cross).
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Diagnostics;
using System.IO;

namespace PellaRen
{
    /// <summary>
    /// Interaction logic for Dual.xaml
    /// </summary>
    public partial class Dual : UserControl, IIdentifiable, IDraggable, IResizable
    {
        /// <summary>
        /// Read by DualControlPartBinding for lengthMetric; it takes the same cast as MW below and
        /// is filled when the field is initialised, before the constructor body runs.
        /// </summary>
        MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
        /// <summary>
        /// Sets both outputs enabled, nominal efficiency selected and isolation off, then builds
        /// the labels from the dependency property defaults, so a new part reads "0V, 0A", "2.5V,
        /// 0A", "3.3V, 0A", "Eff1=92%" and "Eff2=92%".
        /// </summary>
        public Dual()
        {
            InitializeComponent();
            // Double-click opens the property dialog; the preview mouse-down lets selection be
            // reported before child buttons or thumbs handle the press.
            this.MouseDoubleClick += new MouseButtonEventHandler(DualControlMouseDoubleClick);
            this.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(DualControlMouseDown);
            EnableStatus1 = true;
            EnableStatus2 = true;
            // Vin is rounded to 3 places here, but the output voltages are shown as stored.
            Label_in.Content = Math.Round(Vin, 3) + "V, " + Iin + "A";
            Label_out1.Content = Vo1 + "V, " + Io1 + "A";
            Label_out2.Content = Vo2 + "V, " + Io2 + "A";
           
            UseNomEff1 = true;
            UseNomEff2 = true;
            UsePkEff1 = false;
            UsePkEff2 = false;
            String a;
            String b;
            // The efficiency is picked arithmetically: with UseNomEff1 true and UsePkEff1 false
            // this gives 1*92 + 0*95 = 92. If both flags were true the two values would be added.
            a = Convert.ToString(ConvertBoolToInt(UseNomEff1) * EffNom1 + ConvertBoolToInt(UsePkEff1) * EffPk1);
            Label_Eff1.Content = "Eff1=" + a + "%";
            b = Convert.ToString(ConvertBoolToInt(UseNomEff2) * EffNom2 + ConvertBoolToInt(UsePkEff2) * EffPk2);
            Label_Eff2.Content = "Eff2=" + b + "%";

            // The isolation image is shown only after the dialog selects the isolated topology.
            IsolateStatus = false;
            IsolateImage.Visibility = System.Windows.Visibility.Hidden;

            // Before and after geometry start out equal, so a completion event raised before any
            // real change reports no difference. Canvas.GetLeft and GetTop return NaN until the
            // part has been positioned on a Canvas.
            HeightAfterResize = HeightBeforeResize = this.Height;
            WidthAfterResize = WidthBeforeResize = this.Width;
            LeftAfterDrag = LeftBeforeDrag = Canvas.GetLeft(this);
            TopAfterDrag = TopBeforeDrag = Canvas.GetTop(this);

            // MW is the instance used by the snapping, cursor and scrolling handlers; it and
            // mainWindow refer to the same window.
            MW = Application.Current.MainWindow as MainWindow;
        }

        #region //ROUTED EVENTS//

        //ROUTED EVENT REGISTER
        public static readonly RoutedEvent DualControl_ColorChange_Event = EventManager.RegisterRoutedEvent("DualControlColorChange", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Dual));
        /// <summary>
        /// Every event is registered with Bubble routing and is raised only by this control with
        /// itself as the source, so handlers placed on any ancestor of the part receive them.
        /// </summary>
        public static readonly RoutedEvent DualControlDragComplete_Event = EventManager.RegisterRoutedEvent("DualControlDragComplete", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Dual));
        public static readonly RoutedEvent DualControlResizeComplete_Event = EventManager.RegisterRoutedEvent("DualControlResizeComplete", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Dual));
        public static readonly RoutedEvent DualControlBeingDragged_Event = EventManager.RegisterRoutedEvent("DualControlBeingDragged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Dual));
        /// <summary>
        /// Terminal click events let a container start or finish a wire at a particular terminal;
        /// the output events keep the two outputs apart.
        /// </summary>
        public static readonly RoutedEvent InputTerminal_ClickEvent = EventManager.RegisterRoutedEvent("InputTerminalClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Dual));
        public static readonly RoutedEvent OutputTerminal1_ClickEvent = EventManager.RegisterRoutedEvent("OutputTerminalClick1", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Dual));
        public static readonly RoutedEvent OutputTerminal2_ClickEvent = EventManager.RegisterRoutedEvent("OutputTerminalClick2", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Dual));
        public static readonly RoutedEvent DualControlMouseDown_Event = EventManager.RegisterRoutedEvent("DualControlMouseDown", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Dual));
        /// <summary>
        /// The CAD and Spice events are raised only when the control cannot open the configured
        /// file itself (see CADbutton_Click and Spicebutton_Click).
        /// </summary>
        public static readonly RoutedEvent CADButton_ClickEvent = EventManager.RegisterRoutedEvent("CADButtonClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Dual));
        public static readonly RoutedEvent SpiceButton_ClickEvent = EventManager.RegisterRoutedEvent("SpiceButtonClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Dual));
        
        /// <summary>
        /// Maps true to 1 and false to 0, so that a flag can act as a multiplier when the active
        /// efficiency is chosen.
        /// </summary>
        public int ConvertBoolToInt(Boolean statement)
        {
            if (statement)
                return 1;
            else
                return 0;
        }

        //ROUTED EVENTS
        private void DualControlMouseDoubleClick(object sender, MouseButtonEventArgs e) //Double click on DualControl to change values only if not clicked on a terminal
        {
            // The dialog opens only when the click was not on a terminal, a part button or the
            // resize thumb, and BaseThumb shows the Hand cursor; a Cross or another mode cursor
            // means the part is being wired or used some other way.
            if (!(InputTerminalRect.IsMouseOver || OutputTerminalRect1.IsMouseOver || OutputTerminalRect2.IsMouseOver || InputTerminalButton.IsPressed || EnableButton1.IsPressed || OutputTerminalButton1.IsPressed || EnableButton2.IsPressed || CADbutton.IsPressed || SpiceButton.IsPressed || PThumb_BR.IsMouseOver) && BaseThumb.Cursor == Cursors.Hand)
            {
                DualControlPartBinding(); //Open the part's property window
            }
        }

        /// <summary>
        /// Settings menu entry; unlike a double-click it opens the dialog without checking cursor
        /// or terminal state.
        /// </summary>
        private void ChangeDualControlSetting_Click(object sender, RoutedEventArgs e)
        {
            DualControlPartBinding(); //Open the part's property window
        }

        /// <summary>
        /// Works in two phases. First it copies every setting into a new DualControlPropertyWindow
        /// and blocks on ShowDialog. Then, only if OK_btn_click is true, it reads each field back.
        /// Every numeric field falls back to a fixed value or to a related setting when parsing
        /// throws, and a message box names the field. Cancel leaves every property as it was.
        /// </summary>
        public void DualControlPartBinding()
        {
            //Open properties menu
            DualControlPropertyWindow CCPW = new DualControlPropertyWindow();
            // LText is the label text box on the part; the dialog edits a copy of its text.
            CCPW.Text_input.Text = LText.Text; //LText is label in the part
            CCPW.ICPartNumber_input.Text = ICPartNumber.ToString();
            CCPW.Vinmin_input.Text = Vinmin.ToString();
            CCPW.Vinmax_input.Text = Vinmax.ToString();
            CCPW.VoDualControl1min_input.Text = Vo1min.ToString();
            CCPW.VoDualControl1max_input.Text = Vo1max.ToString();
            CCPW.VoDualControl1.Text = Vo1.ToString();
            CCPW.EffPkDualControl1.Text = EffPk1.ToString();
            CCPW.EffNomDualControl1.Text = EffNom1.ToString();
            /////// LDO 2nd///////
            CCPW.VoDualControl2min_input.Text = Vo2min.ToString();
            CCPW.VoDualControl2max_input.Text = Vo2max.ToString();
            CCPW.VoDualControl2.Text = Vo2.ToString();
            CCPW.IoDualControl1max.Text = Io1max.ToString();
            CCPW.IoDualControl2max.Text = Io2max.ToString();
            CCPW.EffPkDualControl2.Text = EffPk2.ToString();
            CCPW.EffNomDualControl2.Text = EffNom2.ToString();
            /////////////////////////
            CCPW.SolutionArea.Text = SolutionArea.ToString();           
            // Solution sizes are stored in the unit that multiplying by 25.4 turns into
            // millimetres, so they are converted only for display in mm and divided back when OK
            // is pressed.
            if (mainWindow.lengthMetric == "mm")
            {
                CCPW.Solution_x.Text = (SolutionX * double.Parse("25.4")).ToString();
                CCPW.Solution_y.Text = (SolutionY * double.Parse("25.4")).ToString();
            }
            else
            {
                CCPW.Solution_x.Text = (SolutionX).ToString();
                CCPW.Solution_y.Text = (SolutionY).ToString();
            }
            // Only the first four characters are shown, and the cut does not round: 0.33 becomes
            // 8.382 mm, which is shown as 8.38. Whatever text remains is the value parsed back on
            // OK.
            if (CCPW.Solution_x.Text.Length > 4)
                CCPW.Solution_x.Text = CCPW.Solution_x.Text.Substring(0, 4);
            if (CCPW.Solution_y.Text.Length > 4)
                CCPW.Solution_y.Text = CCPW.Solution_y.Text.Substring(0, 4);
            
            // Passes both efficiency radio choices to the dialog so that it opens with the current
            // selection.
            CCPW.NomEffDualControl1_Button.IsChecked = UseNomEff1;
            CCPW.NomEffDualControl2_Button.IsChecked = UseNomEff2;
            CCPW.PkEffDualControl1_Button.IsChecked = UsePkEff1;
            CCPW.PkEffDualControl2_Button.IsChecked = UsePkEff2;

            // SelectedValue matches against the combo boxes' SelectedValuePath, so the stored
            // strings (default "All") must match the values of the dialog's items.
            CCPW.cbTopology.SelectedValue = Topology;
            CCPW.cbType.SelectedValue = CType;
            CCPW.LTSpicePath.Text = LTSpicePath;
            CCPW.LTPCADPath.Text = LTPCADPath;
            // Modal: the code below runs only after the dialog has closed.
            CCPW.ShowDialog();
            
            //If OK btn on the window for part porperty is pressed, assign values
            if (CCPW.OK_btn_click == true)
            {
                // LText is bound to the dialog's Text_input rather than given a copy of its text,
                // so it keeps that binding source after the dialog closes. ConverterName takes a
                // snapshot of the text.
                Binding _textbinding = new Binding();
                _textbinding.Source = CCPW.Text_input;
                _textbinding.Path = new PropertyPath("Text");

                LText.SetBinding(TextBox.TextProperty, _textbinding); //Binding textbox value to "LText"
                ConverterName = LText.Text; //Assign value to partname
                DualControlComment = CCPW.CommentBox.Text;

                try
                {
                    ICPartNumber = CCPW.ICPartNumber_input.Text.ToString();
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for IC Part Number. Temporarily reset it to Empty");
                    ICPartNumber = "";
                }

                // Each numeric field follows the same pattern: replace commas with periods, parse
                // with the invariant culture, and on any exception show a message and use the
                // fallback. So "2,5" and "2.5" both give 2.5 in any locale.
                string temp;
                try
                {
                    temp = CCPW.VoDualControl1.Text.ToString();
                    temp = ParseStr_CommaForDouble(temp);
                    Vo1 = Convert.ToDouble(temp, CultureInfo.InvariantCulture);
                }
                catch
                {
                    // The fallback parses Vo1min with the current culture. Vo1 is read before
                    // Vo1min, so this uses the Vo1min that was in place before the dialog.
                    MessageBox.Show("Illegal characters are used for Vout. Temporarily reset it to Vomin1 value");
                    temp = Vo1min.ToString();
                    Vo1 = Convert.ToDouble(temp);
                }
                try
                {
                    temp = CCPW.VoDualControl2.Text.ToString();
                    temp = ParseStr_CommaForDouble(temp);
                    Vo2 = Convert.ToDouble(temp, CultureInfo.InvariantCulture);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for Vout. Temporarily reset it to Vomin2 value");
                    temp = Vo2min.ToString();
                    Vo2 = Convert.ToDouble(temp);
                }
                // An unparsable maximum current is set to 15, the same as the registered default
                // for Io1max and Io2max.
                try
                {
                    temp = CCPW.IoDualControl2max.Text.ToString();
                    temp = ParseStr_CommaForDouble(temp);
                    Io2max = Convert.ToDouble(temp, CultureInfo.InvariantCulture);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for IoDualControl2max. Temporarily reset it to 15");
                    temp = "15";
                    Io2max = Convert.ToDouble(temp);
                }
                try
                {
                    temp = CCPW.IoDualControl1max.Text.ToString();
                    temp = ParseStr_CommaForDouble(temp);
                    Io1max = Convert.ToDouble(temp, CultureInfo.InvariantCulture);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for IoDualControl1max. Temporarily reset it to 15");
                    temp = "15";
                    Io1max = Convert.ToDouble(temp);
                }
                try
                {
                    // Vinmin is parsed before Vinmax so that the Vinmax fallback below can use the
                    // newly entered minimum.
                    temp = CCPW.Vinmin_input.Text.ToString();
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
                    temp = CCPW.Vinmax_input.Text.ToString();
                    temp = ParseStr_CommaForDouble(temp);
                    Vinmax = Convert.ToDouble(temp, CultureInfo.InvariantCulture);
                }
                catch
                {
                    // With Vinmin just read as 4.5 and Vinmax typed as "abc", Vinmax becomes 4.5.
                    MessageBox.Show("Illegal characters are used for Vinmax. Temporarily reset it to Vinmin value");
                    temp = Vinmin.ToString();
                    Vinmax = Convert.ToDouble(temp);
                }
                // Minimum outputs are read before their maximums, so a bad Vo1max or Vo2max falls
                // back to the new minimum.
                try
                {
                    temp = CCPW.VoDualControl1min_input.Text.ToString();
                    temp = ParseStr_CommaForDouble(temp);
                    Vo1min = Convert.ToDouble(temp, CultureInfo.InvariantCulture);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for Vomin. Temporarily reset it to 0");
                    temp = "0";
                    Vo1min = Convert.ToDouble(temp);
                }

                try
                {
                    temp = CCPW.VoDualControl2min_input.Text.ToString();
                    temp = ParseStr_CommaForDouble(temp);
                    Vo2min = Convert.ToDouble(temp, CultureInfo.InvariantCulture);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for Vomin. Temporarily reset it to 0");
                    temp = "0";
                    Vo2min = Convert.ToDouble(temp);
                }
                try
                {
                    temp = CCPW.VoDualControl1max_input.Text.ToString();
                    temp = ParseStr_CommaForDouble(temp);
                    Vo1max = Convert.ToDouble(temp, CultureInfo.InvariantCulture);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for Vomax. Temporarily reset it to Vomin");
                    temp = Vo1min.ToString();
                    Vo1max = Convert.ToDouble(temp);
                }

                try
                {
                    temp = CCPW.VoDualControl2max_input.Text.ToString();
                    temp = ParseStr_CommaForDouble(temp);
                    Vo2max = Convert.ToDouble(temp, CultureInfo.InvariantCulture);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for Vomax. Temporarily reset it to Vomin");
                    temp = Vo2min.ToString();
                    Vo2max = Convert.ToDouble(temp);
                }

                // A bad peak efficiency becomes 95, the registered default. A bad nominal
                // efficiency below becomes 0.
                try
                {
                    temp = CCPW.EffPkDualControl1.Text.ToString();
                    temp = ParseStr_CommaForDouble(temp);
                    EffPk1 = Convert.ToDouble(temp, CultureInfo.InvariantCulture);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for Effpk1. Temporarily reset it to 95%");
                    temp = "95";
                    EffPk1 = Convert.ToDouble(temp);
                }
                try
                {
                    temp = CCPW.EffPkDualControl2.Text.ToString();
                    temp = ParseStr_CommaForDouble(temp);
                    EffPk2 = Convert.ToDouble(temp, CultureInfo.InvariantCulture);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for Effpk2. Temporarily reset it to 95%");
                    temp = "95";
                    EffPk2 = Convert.ToDouble(temp);
                }

                try
                {
                    temp = CCPW.EffNomDualControl1.Text.ToString();
                    temp = ParseStr_CommaForDouble(temp);
                    EffNom1 = Convert.ToDouble(temp, CultureInfo.InvariantCulture);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for EffNom. Temporarily reset it to 0%");
                    temp = "0";
                    EffNom1 = Convert.ToDouble(temp);
                }
                try
                {
                    temp = CCPW.EffNomDualControl2.Text.ToString();
                    temp = ParseStr_CommaForDouble(temp);
                    EffNom2 = Convert.ToDouble(temp, CultureInfo.InvariantCulture);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for EffNom. Temporarily reset it to 0%");
                    temp = "0";
                    EffNom2 = Convert.ToDouble(temp);
                }
                // Only values above 100 are capped: an entry of 120 is stored as 100, and any
                // value of 100 or less is kept as entered.
                if (EffPk1 > 100)
                    EffPk1 = 100;
                if (EffPk2 > 100)
                    EffPk2 = 100;
                if (EffNom1 > 100)
                    EffNom1 = 100;
                if (EffNom2 > 100)
                    EffNom2 = 100;

                // The output labels show the new voltage together with the current Io1/Io2 rounded
                // to 3 places; nothing in this method changes Io1 or Io2.
                Label_out1.Content = Vo1 + "V, " + Math.Round(Io1, 3) + "A";
                // The peak choice wins when checked. If neither radio button is checked, Eff1 and
                // both flags keep their earlier values.
                if (CCPW.PkEffDualControl1_Button.IsChecked == true)
                {
                    Eff1 = EffPk1;
                    UseNomEff1 = false;
                    UsePkEff1 = true;
                }
                else if (CCPW.NomEffDualControl1_Button.IsChecked == true)
                {
                    UseNomEff1 = true;
                    UsePkEff1 = false;
                    Eff1 = EffNom1;
                }
                // This label text begins "Eff=", while the constructor writes "Eff1=" and "Eff2=".
                Label_Eff1.Content = "Eff=" + Eff1 + "%";

                Label_out2.Content = Vo2 + "V, " + Math.Round(Io2, 3) + "A";
                if (CCPW.PkEffDualControl2_Button.IsChecked == true)
                {
                    Eff2 = EffPk2;
                    UseNomEff2 = false;
                    UsePkEff2 = true;
                }
                else if (CCPW.NomEffDualControl2_Button.IsChecked == true)
                {
                    UseNomEff2 = true;
                    Eff2 = EffNom2;
                    UsePkEff2 = false;
                }
                Label_Eff2.Content = "Eff=" + Eff2 + "%";

                // Solution X, Y and area are parsed with the current culture and skip the comma
                // replacement used above. In mm mode the entered value is divided by 25.4, so 25.4
                // mm is stored as 1.
                try
                {
                    temp = CCPW.Solution_x.Text.ToString();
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
                    temp = CCPW.Solution_y.Text.ToString();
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
                // SolutionArea is stored as entered, with no unit conversion and no link to X or
                // Y.
                try
                {
                    temp = CCPW.SolutionArea.Text.ToString();
                    SolutionArea = Convert.ToDouble(temp);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for SolutionArea. Temporarily reset it to 1");
                    temp = "1";
                    SolutionArea = Convert.ToDouble(temp);
                }

                // Path text is taken as it stands; whether the file exists is checked only when
                // the CAD or Spice button is clicked.
                try
                {
                    LTSpicePath = CCPW.LTSpicePath.Text.ToString();
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for LTSpice Path. Temporarily reset it to Empty");
                    LTSpicePath = "";
                }
                try
                {
                    LTPCADPath = CCPW.LTPCADPath.Text.ToString();
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for GalroNia Path. Temporarily reset it to Empty");
                    LTPCADPath = "";
                }
                // Casting SelectedItem to ComboBoxItem assumes the topology list is made of
                // ComboBoxItem entries. The item's Name, not its value, picks isolation.
                Topology = CCPW.cbTopology.SelectedValue.ToString();
                // Only this branch sets IsolateStatus. Other choices hide the image and leave the
                // flag as it is.
                if (((ComboBoxItem)CCPW.cbTopology.SelectedItem).Name == "cbiTopologyIsolated")
                {
                    IsolateStatus = true;
                    IsolateImage.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    IsolateImage.Visibility = System.Windows.Visibility.Hidden;
                }
                CType = CCPW.cbType.SelectedValue.ToString();
            }
        }

        /// <summary>
        /// Turns every comma into a period so that an invariant-culture parse accepts decimal
        /// commas: "3,3" gives "3.3". Text that uses commas as thousands separators, such as
        /// "1,234.5", becomes "1.234.5" and then fails to parse.
        /// </summary>
        private string ParseStr_CommaForDouble(string temp) //Replace comma (,) to Period (.)
        {
            if (temp.Contains(","))
                temp = temp.Replace(",", ".");
            return temp;
        }

        /// <summary>
        /// Adds the thumb's drag change to the current size and then clamps it. Width stays in
        /// 381..500 and height in 140..170, whichever way the mouse moves.
        /// </summary>
        private void ChangeSize(object sender, DragDeltaEventArgs e) //Call the function when drag the draggable part on right corner of the converter to change the size
        {
            /// Dont let it be too small ///
            double aa = DualControl.Height + e.VerticalChange;
            double bb = DualControl.Width + e.HorizontalChange;
            if (bb <= 381)
                bb = 381;
            else if (bb >= 500)
                bb = 500;
            if (aa <= 140)
                aa = 140;
            else if (aa >= 170)
                aa = 170;
            DualControl.Width = bb;
            DualControl.Height = aa;
            // The label's length limit follows the width at 8 units per character after a 32
            // margin. Convert.ToInt16 rounds to nearest with ties to even: width 381 gives 349/8 =
            // 43.625, which becomes 44, and width 500 gives 58.5, which becomes 58.
            DualControl.LText.MaxLength = (int)Convert.ToInt16((DualControl.Width - 32) / 8); //label can be filled only upto here
        }

        //Dragging the part on the canvas
        private void BaseThumb_DragDelta(object sender, DragDeltaEventArgs e)
        {  
            // Dragging moves the part only while BaseThumb shows Hand; under any other cursor the
            // drag deltas are ignored.
            if (BaseThumb.Cursor == Cursors.Hand)
            {
                // The position is read from the Canvas attached properties, so the part must sit
                // directly on a Canvas for these values to be meaningful.
                double left = Canvas.GetLeft(DualControl), top = Canvas.GetTop(DualControl);
                Point tempPoint = new Point(Mouse.GetPosition(this).X+left, Mouse.GetPosition(this).Y+top);

                double CursorX = CursorLocation.X, CursorY = CursorLocation.Y;

                // Two vertical reference lines lie 101 in from the left and right edges. Each is
                // shifted by the drag delta to give a candidate position before snapping.
                double left_1 = left + 101 + e.HorizontalChange; 
                double right_1 = left + this.Width - 101 + e.HorizontalChange;

                // Three horizontal reference lines: the middle at (Height - 50)/2 below the top,
                // one 35 below the top and one Height - 85 below it. Each includes the vertical
                // drag delta.
                double middle = top + (this.Height - 50) / 2 + e.VerticalChange;

                double top_1 = top + 35 + e.VerticalChange;
                double bottom_1 = top + (this.Height - 85) + e.VerticalChange;

                //Find new location to snap to
                left_1 = MW.GetXSnapPoints(left_1, 15, new List<UIElement> { this });
                right_1 = MW.GetXSnapPoints(right_1, 15, new List<UIElement> { this });

                middle = MW.GetYSnapPoints(middle, 15, new List<UIElement> { this });
                top_1 = MW.GetYSnapPoints(top_1, 15, new List<UIElement> { this });
                bottom_1 = MW.GetYSnapPoints(bottom_1, 15, new List<UIElement> { this });

                // A snap is detected when the main window returns a value different from the one
                // passed in; the part itself is in the exclusion list. For the X placement a left
                // snap wins. The right line is used only when it snapped and the left did not. For
                // example, with left 200, Width 400 and a change of 5, right_1 is 504; if it snaps
                // to 500, Left becomes 500 + 101 - 400 = 201.
                bool xSnap_left = (left_1 != left + 101 + e.HorizontalChange);
                bool xSnap_right = (right_1 != left + this.Width - 101 + e.HorizontalChange);

                bool ySnap_middle = (middle != top + (this.Height - 50) / 2 + e.VerticalChange);
                bool ySnap_bottom = (top_1 != top + 35 + e.VerticalChange);
                bool ySnap_top = (bottom_1 != top + (this.Height - 85) + e.VerticalChange);

                //Apply new snapping
                if (xSnap_right && !xSnap_left)
                    Canvas.SetLeft(DualControl, right_1 + 101 - this.Width);
                else
                    Canvas.SetLeft(DualControl, left_1 - 101);

                // A middle snap takes priority, then the 35 line, then the Height - 85 line. When
                // nothing snaps, the middle branch places Top at top plus the vertical change.
                if (ySnap_bottom && !ySnap_middle)
                    Canvas.SetTop(DualControl, top_1 - 35);
                else if (ySnap_top && !ySnap_middle)
                    Canvas.SetTop(DualControl, bottom_1 - Height + 85);
                else
                    Canvas.SetTop(DualControl, middle - (this.Height - 50) / 2);

                // Tab scrolling.
                CloseableTabItem tab = MW.designTabs.SelectedItem as CloseableTabItem;
                // The new ScrollViewer is a placeholder that is replaced when a tab is selected;
                // the thresholds below use the tab's ScrollViewer and Zoom.
                ScrollViewer SV = new ScrollViewer();
                if (tab != null)
                {
                    //Find the scroll viewer of the selected tab
                    DesignTabContainer tempDTC = tab.Content as DesignTabContainer;
                    // The selected tab's content is expected to be a DesignTabContainer whose
                    // template has a part named "scrollViewer".
                    SV = tempDTC.Template.FindName("scrollViewer", tempDTC) as ScrollViewer;
                }
                //Canvas is scrolled in increments of 10 whenever THIS is dragged to specific points (50+margin)
                if (Canvas.GetLeft(DualControl) < -100 + SV.HorizontalOffset / tab.Zoom)
                {
                    // Offsets are in zoomed pixels, so they are divided by Zoom to get canvas
                    // units. With HorizontalOffset 300 and Zoom 1.5 the limit is -100 + 200 = 100;
                    // a part dragged left of 100 scrolls the view back by 10 and is pinned to the
                    // recomputed limit. The right edge works the same way, allowing 100 of
                    // overhang.
                    SV.ScrollToHorizontalOffset(SV.HorizontalOffset - 10);
                    Canvas.SetLeft(DualControl, -100 + SV.HorizontalOffset / tab.Zoom);
                }
                else if (Canvas.GetLeft(DualControl) > 100 - this.Width + (SV.HorizontalOffset + SV.ViewportWidth) / tab.Zoom)
                {
                    SV.ScrollToHorizontalOffset(SV.HorizontalOffset + 10);
                    Canvas.SetLeft(DualControl, 100 - this.Width + (SV.HorizontalOffset + SV.ViewportWidth) / tab.Zoom);
                }
                // Vertically there is no overhang: the part is held inside the visible canvas, and
                // each step scrolls 10 and pins it to the edge.
                if (Canvas.GetTop(DualControl) < SV.VerticalOffset / tab.Zoom)
                {
                    SV.ScrollToVerticalOffset(SV.VerticalOffset - 10);
                    Canvas.SetTop(DualControl, SV.VerticalOffset / tab.Zoom);
                }
                else if (Canvas.GetTop(DualControl) > -this.Height + (SV.VerticalOffset + SV.ViewportHeight) / tab.Zoom)
                {
                    SV.ScrollToVerticalOffset(SV.VerticalOffset + 10);
                    Canvas.SetTop(DualControl, -this.Height + (SV.VerticalOffset + SV.ViewportHeight) / tab.Zoom);
                }

                // Raised on every drag step after snapping and scrolling, so that listeners can,
                // for example, redraw anything attached to the part's new position.
                this.RaiseEvent(new RoutedEventArgs(DualControlBeingDragged_Event, this));
            }
        }

        /// <summary>
        /// The window cursor is shared mode state; the resize cursor is shown only when no other
        /// mode (Arrow) is active, and it is cleared only if it is still the resize cursor.
        /// </summary>
        private void PThumb_BR_MouseEnter(object sender, MouseEventArgs e)
        {
            if (MW.Cursor == Cursors.Arrow)
            {
                MW.Cursor = Cursors.SizeNWSE;
                PThumb_BR.Cursor = Cursors.SizeNWSE;
            }
        }

        private void PThumb_BR_MouseLeave(object sender, MouseEventArgs e)
        {
            if (MW.Cursor == Cursors.SizeNWSE)
            {
                MW.Cursor = Cursors.Arrow;
                PThumb_BR.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Entering the body in Arrow mode turns both cursors to Hand, which allows dragging and
        /// double-click. In any other mode BaseThumb copies the window cursor, so it is not Hand
        /// and dragging stays off.
        /// </summary>
        private void BaseThumb_MouseEnter(object sender, MouseEventArgs e)
        {
            if (MW.Cursor == Cursors.Arrow)
            {
                MW.Cursor = Cursors.Hand;
                BaseThumb.Cursor = Cursors.Hand;
            }
            else
            {
                BaseThumb.Cursor = MW.Cursor;
            }
        }

        /// <summary>
        /// Leaving restores Arrow only if the cursor is still Hand, so a mode chosen elsewhere is
        /// left as it is.
        /// </summary>
        private void BaseThumb_MouseLeave(object sender, MouseEventArgs e)
        {
            if (MW.Cursor == Cursors.Hand)
            {
                MW.Cursor = Cursors.Arrow;
                BaseThumb.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// The part does not change colours itself; a listener up the tree handles the request.
        /// </summary>
        private void ChangeColorSetting_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseEvent(new RoutedEventArgs(DualControl_ColorChange_Event, this));
        }
        /// <summary>
        /// Records where the part started and where the mouse was inside it. DragCompleted pairs
        /// these with the end position.
        /// </summary>
        private void BaseThumb_DragStarted(object sender, DragStartedEventArgs e)
        {
            //save position before drag for historyList
            DualControl.LeftBeforeDrag = Canvas.GetLeft(DualControl); ;
            DualControl.TopBeforeDrag = Canvas.GetTop(DualControl);

            DualControl.HeightBeforeResize = DualControl.Height;
            DualControl.WidthBeforeResize = DualControl.Width;
            CursorLocation = Mouse.GetPosition(this);
        }
        /// <summary>
        /// The completion event is raised after the after-values are stored, so listeners see both
        /// ends of the move.
        /// </summary>
        private void BaseThumb_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            //save position after drag for historyList
            DualControl.LeftAfterDrag = Canvas.GetLeft(DualControl);
            DualControl.TopAfterDrag = Canvas.GetTop(DualControl);

            DualControl.RaiseEvent(new RoutedEventArgs(DualControlDragComplete_Event, this));
        }

        /// <summary>
        /// Toggles the output's enabled flag and the button colour together. A GreenYellow button
        /// first forces the flag to true, which the next test then turns off: GreenYellow becomes
        /// Red/false, and Red with false becomes GreenYellow/true. Since the constructor sets the
        /// flag true, the first click always disables.
        /// </summary>
        private void EnableButton2_Click(object sender, RoutedEventArgs e) //Enable or disable LDO by color change
        {
            if (EnableButton2.Background == Brushes.GreenYellow) //Enable START or END if it is disabled
            {
                EnableStatus2 = true;
            }
            if (EnableStatus2 == true) //disable
            {
                EnableButton2.Background = Brushes.Red;
                EnableStatus2 = false;
            }
            else //enable
            {
                EnableButton2.Background = Brushes.GreenYellow;
                EnableStatus2 = true;
            }
        }
        /// <summary>
        /// Same toggle for the first output: the background brush is compared by reference with
        /// Brushes.GreenYellow and drives the flag.
        /// </summary>
        private void EnableButton1_Click(object sender, RoutedEventArgs e) //Enable or disable LDO by color change
        {
            if (EnableButton1.Background == Brushes.GreenYellow) //Enable START or END if it is disabled
            {
                EnableStatus1 = true;
            }
            if (EnableStatus1 == true) //disable
            {
                EnableButton1.Background = Brushes.Red;
                EnableStatus1 = false;
            }
            else //enable
            {
                EnableButton1.Background = Brushes.GreenYellow;
                EnableStatus1 = true;
            }
        }

        /// <summary>
        /// Only the size is recorded at the start of a resize; the position is settled when the
        /// resize ends.
        /// </summary>
        private void PThumb_BR_ResizeStarted(object sender, DragStartedEventArgs e)
        {
            DualControl.HeightBeforeResize = DualControl.Height;
            DualControl.WidthBeforeResize = DualControl.Width;

        }

        /// <summary>
        /// A resize does not move the part, so the before and after positions are both set to the
        /// current location, and a listener comparing them sees no move.
        /// </summary>
        private void PThumb_BR_ResizeCompleted(object sender, DragCompletedEventArgs e)
        {
            DualControl.LeftAfterDrag = Canvas.GetLeft(DualControl);
            DualControl.TopAfterDrag = Canvas.GetTop(DualControl);
            DualControl.LeftBeforeDrag = DualControl.LeftAfterDrag;
            DualControl.TopBeforeDrag = DualControl.TopAfterDrag;

            DualControl.HeightAfterResize = DualControl.Height;
            DualControl.WidthAfterResize = DualControl.Width;

            DualControl.RaiseEvent(new RoutedEventArgs(DualControlResizeComplete_Event, this));
        }
        #endregion //ROUTED EVENTS

        #region //VARIABLES//

        //Main window of the application
        private MainWindow MW { get; set; }

        //Connections
        private string id;

        /// <summary>
        /// IDs of the nets attached to each terminal. They are not set here and stay null until
        /// assigned from outside.
        /// </summary>
        public string InputNetID { get; set; }
        public string OutputNetID1 { get; set; }
        public string OutputNetID2 { get; set; }

        /// <summary>
        /// ParentID and ChildrenID are not created here and remain null until a caller assigns
        /// lists.
        /// </summary>
        public List<string> ParentID { get; set; }

        public List<string> ChildrenID { get; set; }

        /// <summary>
        /// Plain accessor over id, the identifier exposed through IIdentifiable.
        /// </summary>
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Terminal positions are stored for callers and are not updated by any of the drag or
        /// resize handlers here.
        /// </summary>
        public Point InputTerminalCoord { get; set; }
        public Point OutputTerminalCoord1 { get; set; }
        public Point OutputTerminalCoord2 { get; set; }

        //drag and resize
                //parameters in its container
        public double TopBeforeDrag { get; set; }
        /// <summary>
        /// The drag, drop, resize-start and resize-end handlers fill these pairs before raising
        /// their completion events.
        /// </summary>
        public double LeftBeforeDrag { get; set; }
        public double TopAfterDrag { get; set; }
        public double LeftAfterDrag { get; set; }
        public double HeightBeforeResize { get; set; }
        public double HeightAfterResize { get; set; }
        public double WidthBeforeResize { get; set; }
        public double WidthAfterResize { get; set; }

        //Enable or disable part
        public bool EnableStatus1 { get; set; }
        /// <summary>
        /// Set by the constructor and the enable buttons; true means the output is enabled.
        /// </summary>
        public bool EnableStatus2 { get; set; }

        //Check current location of cursor when drag
        private Point CursorLocation;

        /// <summary>
        /// Set true only when the isolated topology is chosen in the dialog.
        /// </summary>
        public bool IsolateStatus { get; set; }

        #endregion //VARIABLES

        #region //DependencyProperties//

        //RegisterProperties
        public string ConverterName
        {
            // Stored under the registered name "DualControlName", default "DualControl". The
            // dialog's OK path copies LText into it.
            get { return (string)GetValue(PartNameProperty); }
            set { SetValue(PartNameProperty, value); }
        }
        public string ICPartNumber
        {
            get { return (string)GetValue(ICPartNumberProperty); }
            set { SetValue(ICPartNumberProperty, value); }
        }
        public double EffNom1
        {
            get { return (double)GetValue(EffNom1Property); }
            set { SetValue(EffNom1Property, value); }
        }
        public double EffNom2
        {
            get { return (double)GetValue(EffNom2Property); }
            set { SetValue(EffNom2Property, value); }
        }
        public double EffPk1
        {
            get { return (double)GetValue(EffPk1Property); }
            set { SetValue(EffPk1Property, value); }
        }
        public double EffPk2
        {
            get { return (double)GetValue(EffPk2Property); }
            set { SetValue(EffPk2Property, value); }
        }
        public String DualControlComment
        {
            get { return (string)GetValue(DualControlCommentProperty); }
            set { SetValue(DualControlCommentProperty, value); }
        }
        public double Vin
        {
            get { return (double)GetValue(VinProperty); }
            set { SetValue(VinProperty, value); }
        }
        public double Iin
        {
            get { return (double)GetValue(IinProperty); }
            set { SetValue(IinProperty, value); }
        }
        public double Io1
        {
            get { return (double)GetValue(Io1Property); }
            set { SetValue(Io1Property, value); }
        }
        public double Io1max
        {
            get { return (double)GetValue(Io1maxProperty); }
            set { SetValue(Io1maxProperty, value); }
        }
        public double Io2
        {
            get { return (double)GetValue(Io2Property); }
            set { SetValue(Io2Property, value); }
        }
        public double Io2max
        {
            get { return (double)GetValue(Io2maxProperty); }
            set { SetValue(Io2maxProperty, value); }
        }

        public double Vinmin
        {
            get { return (double)GetValue(VinminProperty); }
            set { SetValue(VinminProperty, value); }
        }
        public double Vinmax
        {
            get { return (double)GetValue(VinmaxProperty); }
            set { SetValue(VinmaxProperty, value); }
        }
        public double VinDCmin
        {
            get { return (double)GetValue(VinDCminProperty); }
            set{ SetValue(VinDCminProperty, value);}
        }
        public double VinDCmax
        {
            get { return (double)GetValue(VinDCmaxProperty); }
            set { SetValue(VinDCmaxProperty, value); }
        }
        public double VinACpk
        {
            get { return (double)GetValue(VinACpkProperty); }
            set { SetValue(VinACpkProperty, value); }
        }
        public double VinACvalley
        {
            get { return (double)GetValue(VinACvalleyProperty); }
            set { SetValue(VinACvalleyProperty, value); }
        }

        public double Vo1
        {
            get { return (double)GetValue(Vo1Property); }
            set { SetValue(Vo1Property, value); }
        }
        public double Vo2
        {
            get { return (double)GetValue(Vo2Property); }
            set { SetValue(Vo2Property, value); }
        }
        public double Vo1min
        {
            get { return (double)GetValue(Vo1minProperty); }
            set { SetValue(Vo1minProperty, value); }
        }
        public double Vo2min
        {
            get { return (double)GetValue(Vo2minProperty); }
            set { SetValue(Vo2minProperty, value); }
        }
        public double Vo1max
        {
            get { return (double)GetValue(Vo1maxProperty); }
            set { SetValue(Vo1maxProperty, value); }
        }
        public double Vo2max
        {
            get { return (double)GetValue(Vo2maxProperty); }
            set { SetValue(Vo2maxProperty, value); }
        }
        public double VoDCmin
        {
            get { return (double)GetValue(VoDCminProperty); }
            set { SetValue(VoDCminProperty, value); }
        }
        public double VoDCmax
        {
            get { return (double)GetValue(VoDCmaxProperty); }
            set { SetValue(VoDCmaxProperty, value); }
        }
        public double VoACpk
        {
            get { return (double)GetValue(VoACpkProperty); }
            set { SetValue(VoACpkProperty, value); }
        }
        public double VoACvalley
        {
            get { return (double)GetValue(VoACvalleyProperty); }
            set { SetValue(VoACvalleyProperty, value); }
        }

        /// <summary>
        /// Plain flags chosen by the dialog's radio buttons. The constructor uses them as 0/1
        /// weights to pick EffNom or EffPk.
        /// </summary>
        public Boolean UseNomEff1 { get; set; }
        public Boolean UseNomEff2 { get; set; }

        public Boolean UsePkEff1 { get; set; }
        public Boolean UsePkEff2 { get; set; }

        /// <summary>
        /// Ordinary properties, not dependency properties. They are set only when the dialog is
        /// accepted, so they stay 0 until then.
        /// </summary>
        public double Eff1 { get; set; }

        public double Eff2 { get; set; }

        public double SolutionX
        {
            get { return (double)GetValue(SolutionXProperty); }
            set { SetValue(SolutionXProperty, value); }
        }
        public double SolutionY
        {
            get { return (double)GetValue(SolutionYProperty); }
            set { SetValue(SolutionYProperty, value); }
        }
        public double SolutionArea
        {
            get { return (double)GetValue(SolutionAreaProperty); }
            set { SetValue(SolutionAreaProperty, value); }
        }
        public string Topology
        {
            get { return (string)GetValue(TopologyProperty); }
            set { SetValue(TopologyProperty, value); }
        }
        public string CType
        {
            get { return (string)GetValue(CTypeProperty); }
            set { SetValue(CTypeProperty, value); }
        }
        public string LTPCADPath
        {
            get { return (string)GetValue(LTPCADPathProperty); }
            set { SetValue(LTPCADPathProperty, value); }
        }
        public string LTSpicePath
        {
            get { return (string)GetValue(LTSpicePathProperty); }
            set { SetValue(LTSpicePathProperty, value); }
        }
        
        /// <summary>
        /// Defaults are written as typed literals (92.0, "All") because WPF rejects a default whose
        /// type differs from the registered property type. The constructor's initial labels come
        /// from these defaults.
        /// </summary>
        public static readonly DependencyProperty PartNameProperty = DependencyProperty.Register("DualControlName", typeof(string), typeof(Dual), new PropertyMetadata("DualControl"));
        public static readonly DependencyProperty ICPartNumberProperty = DependencyProperty.Register("ICPartNumber", typeof(string), typeof(Dual), new PropertyMetadata(""));
        public static readonly DependencyProperty EffNom1Property = DependencyProperty.Register("Effnom1", typeof(double), typeof(Dual), new PropertyMetadata(92.0));
        public static readonly DependencyProperty EffNom2Property = DependencyProperty.Register("Effnom2", typeof(double), typeof(Dual), new PropertyMetadata(92.0));
        public static readonly DependencyProperty EffPk1Property = DependencyProperty.Register("Effpk1", typeof(double), typeof(Dual), new PropertyMetadata(95.0));
        public static readonly DependencyProperty EffPk2Property = DependencyProperty.Register("Effpk2", typeof(double), typeof(Dual), new PropertyMetadata(95.0));
        public static readonly DependencyProperty DualControlCommentProperty = DependencyProperty.Register("DualControlComment", typeof(string), typeof(Dual), new PropertyMetadata(null));
        public static readonly DependencyProperty VinProperty = DependencyProperty.Register("Vin", typeof(double), typeof(Dual), new PropertyMetadata(0.0));
        public static readonly DependencyProperty IinProperty = DependencyProperty.Register("Iin", typeof(double), typeof(Dual), new PropertyMetadata(0.0));
        public static readonly DependencyProperty Io1Property = DependencyProperty.Register("Io1", typeof(double), typeof(Dual), new PropertyMetadata(0.0));
        public static readonly DependencyProperty Io1maxProperty = DependencyProperty.Register("Io1max", typeof(double), typeof(Dual), new PropertyMetadata(15.0));
        public static readonly DependencyProperty Io2Property = DependencyProperty.Register("Io2", typeof(double), typeof(Dual), new PropertyMetadata(0.0));
        public static readonly DependencyProperty Io2maxProperty = DependencyProperty.Register("Io2max", typeof(double), typeof(Dual), new PropertyMetadata(15.0));

        public static readonly DependencyProperty VinminProperty = DependencyProperty.Register("Vinmin", typeof(double), typeof(Dual), new PropertyMetadata(4.5));
        public static readonly DependencyProperty VinmaxProperty = DependencyProperty.Register("Vinmax", typeof(double), typeof(Dual), new PropertyMetadata(20.0));
        public static readonly DependencyProperty VinDCminProperty = DependencyProperty.Register("VinDCmin", typeof(double), typeof(Dual), new PropertyMetadata(2.0));
        public static readonly DependencyProperty VinDCmaxProperty = DependencyProperty.Register("VinDCmax", typeof(double), typeof(Dual), new PropertyMetadata(2.0));
        public static readonly DependencyProperty VinACpkProperty = DependencyProperty.Register("VinACpk", typeof(double), typeof(Dual), new PropertyMetadata(0.0));
        public static readonly DependencyProperty VinACvalleyProperty = DependencyProperty.Register("VinACvalley", typeof(double), typeof(Dual), new PropertyMetadata(0.0));

        public static readonly DependencyProperty Vo1Property = DependencyProperty.Register("Vo1", typeof(double), typeof(Dual), new PropertyMetadata(2.5));
        public static readonly DependencyProperty Vo2Property = DependencyProperty.Register("Vo2", typeof(double), typeof(Dual), new PropertyMetadata(3.3));
        public static readonly DependencyProperty Vo1minProperty = DependencyProperty.Register("Vo1min", typeof(double), typeof(Dual), new PropertyMetadata(2.0));
        public static readonly DependencyProperty Vo2minProperty = DependencyProperty.Register("Vo2min", typeof(double), typeof(Dual), new PropertyMetadata(2.0));
        public static readonly DependencyProperty Vo1maxProperty = DependencyProperty.Register("Vo1max", typeof(double), typeof(Dual), new PropertyMetadata(15.0));
        public static readonly DependencyProperty Vo2maxProperty = DependencyProperty.Register("Vo2max", typeof(double), typeof(Dual), new PropertyMetadata(15.0));
        public static readonly DependencyProperty VoDCminProperty = DependencyProperty.Register("VoDCmin", typeof(double), typeof(Dual), new PropertyMetadata(2.0));
        public static readonly DependencyProperty VoDCmaxProperty = DependencyProperty.Register("VoDCmax", typeof(double), typeof(Dual), new PropertyMetadata(15.0));
        public static readonly DependencyProperty VoACpkProperty = DependencyProperty.Register("VoACpk", typeof(double), typeof(Dual), new PropertyMetadata(0.0));
        public static readonly DependencyProperty VoACvalleyProperty = DependencyProperty.Register("VoACvalley", typeof(double), typeof(Dual), new PropertyMetadata(0.0));
        public static readonly DependencyProperty SolutionXProperty = DependencyProperty.Register("SolutionX", typeof(double), typeof(Dual), new PropertyMetadata(1.0));
        public static readonly DependencyProperty SolutionYProperty = DependencyProperty.Register("SolutionY", typeof(double), typeof(Dual), new PropertyMetadata(1.0));
        public static readonly DependencyProperty SolutionAreaProperty = DependencyProperty.Register("SolutionArea", typeof(double), typeof(Dual), new PropertyMetadata(1.0));
        public static readonly DependencyProperty TopologyProperty = DependencyProperty.Register("Topology", typeof(string), typeof(Dual), new PropertyMetadata("All"));
        public static readonly DependencyProperty CTypeProperty = DependencyProperty.Register("CType", typeof(string), typeof(Dual), new PropertyMetadata("All"));
        public static readonly DependencyProperty LTPCADPathProperty = DependencyProperty.Register("LTPCADPath", typeof(string), typeof(Dual), new PropertyMetadata(null));
        public static readonly DependencyProperty LTSpicePathProperty = DependencyProperty.Register("LTSpicePath", typeof(string), typeof(Dual), new PropertyMetadata(null));
        #endregion //DepPROP


        /// <summary>
        /// These handlers show and hide the comment text on the part; they do not change
        /// DualControlComment.
        /// </summary>
        private void ShowComment_Click(object sender, RoutedEventArgs e)
        {
            CommentText.Visibility = Visibility.Visible;
        }
        private void HideComment_Click(object sender, RoutedEventArgs e)
        {
            CommentText.Visibility = Visibility.Collapsed;
        }
        /// <summary>
        /// Connects each terminal button's Click to a handler that raises the matching routed
        /// event; a null check skips any button that is not present.
        /// </summary>
        public override void OnApplyTemplate() //In .xaml, InputTerminalButton and OutputTerminalButton are defined
        {
            base.OnApplyTemplate();
            if (InputTerminalButton != null)
            {
                InputTerminalButton.Click += new RoutedEventHandler(InputTerminal_Click); //Assign event for clicking input terminal button
               
            }
            if (OutputTerminalButton1 != null)
            {
                OutputTerminalButton1.Click += new RoutedEventHandler(OutputTerminal1_Click); //Assign event for clicking first output terminal button
            }
            if (OutputTerminalButton2 != null)
            {
                OutputTerminalButton2.Click += new RoutedEventHandler(OutputTerminal2_Click); //Assign event for clicking second output terminal button
            }
        }
        /// <summary>
        /// Over a terminal, Hand or Arrow mode switches to the Cross cursor, which the double-click
        /// and drag checks treat as not Hand; other modes keep their cursor.
        /// </summary>
        private void TerminalMouseEnter(object sender, MouseEventArgs e)
        {
            if (this.MW.Cursor == Cursors.Hand || (this.MW.Cursor == Cursors.Arrow && this.MW.Cursor != Cursors.Pen))
            {
                this.MW.Cursor = Cursors.Cross;
                BaseThumb.Cursor = Cursors.Cross;
            }
        }
        private void TerminalMouseLeave(object sender, MouseEventArgs e)
        {
            // Cross is kept while the window's Mode is "Wiring", so the cursor stays a cross as
            // the wire is pulled off the terminal.
            if ((this.MW.Cursor == Cursors.Cross && this.MW.Cursor != Cursors.Pen) && MW.Mode != "Wiring")
            {
                this.MW.Cursor = Cursors.Arrow;
                BaseThumb.Cursor = Cursors.Arrow;
            }
        }
        /// <summary>
        /// Terminal clicks are forwarded as routed events carrying this part as the source, so that
        /// the listener knows which part and terminal were hit.
        /// </summary>
        private void InputTerminal_Click(object sender, RoutedEventArgs e) //input terminal is clicked
        {
            this.RaiseEvent(new RoutedEventArgs(InputTerminal_ClickEvent, this));
        }
        private void OutputTerminal1_Click(object sender, RoutedEventArgs e) //output terminal is clicked
        {
            this.RaiseEvent(new RoutedEventArgs(OutputTerminal1_ClickEvent, this));
        }
        private void OutputTerminal2_Click(object sender, RoutedEventArgs e) //output terminal is clicked
        {
            this.RaiseEvent(new RoutedEventArgs(OutputTerminal2_ClickEvent, this));
        }
        /// <summary>
        /// Handled in the preview phase, and reported only when the press is over the body thumb,
        /// so presses on buttons or terminals do not select the part.
        /// </summary>
        private void DualControlMouseDown(object sender, MouseButtonEventArgs e) //When mouse is down on LDO to be selected, wires need to be highlighted
        {
            if(BaseThumb.IsMouseOver)
                this.RaiseEvent(new RoutedEventArgs(DualControlMouseDown_Event, this));
        }
        /// <summary>
        /// Opens the configured CAD file through Process.Start when the path is set and the file
        /// exists. In every other case, including a throw from Process.Start, it raises
        /// CADButton_ClickEvent so that a listener can handle the request.
        /// </summary>
        private void CADbutton_Click(object sender, RoutedEventArgs e) //Clicking on LTPCAD icon on the part
        {
            if (LTPCADPath != null && LTPCADPath != string.Empty) //If any path is noted in the part's property, it opens it
            {
                if (File.Exists(LTPCADPath))
                {
                    try
                    {
                       Process.Start(LTPCADPath); 
                    }
                    catch
                    {
                        this.RaiseEvent(new RoutedEventArgs(CADButton_ClickEvent, this));
                    }
                }
                else
                {
                    this.RaiseEvent(new RoutedEventArgs(CADButton_ClickEvent, this));
                }
            }
            else
            {
                this.RaiseEvent(new RoutedEventArgs(CADButton_ClickEvent, this));
            }

        }
        /// <summary>
        /// Same flow for the Spice file: it is opened directly when present, and otherwise
        /// SpiceButton_ClickEvent passes the click up the tree.
        /// </summary>
        private void Spicebutton_Click(object sender, RoutedEventArgs e) //Clicking on Spice icon on the part
        {
            if (LTSpicePath != null && LTSpicePath != string.Empty) //If any path is noted in the part's property, it opens it
            {
                if (File.Exists(LTSpicePath))
                {
                    try
                    {
                        Process.Start(LTSpicePath); 
                    }
                    catch
                    {
                        this.RaiseEvent(new RoutedEventArgs(SpiceButton_ClickEvent, this));
                    }
                }
                else
                {
                    this.RaiseEvent(new RoutedEventArgs(SpiceButton_ClickEvent, this));
                }
            }
            else
            {
                this.RaiseEvent(new RoutedEventArgs(SpiceButton_ClickEvent, this));
            }

        }
    }
}
