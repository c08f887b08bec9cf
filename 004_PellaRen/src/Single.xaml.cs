/*
 * Implements a draggable, resizable canvas block with input and output terminals. It shows voltage
 * and current labels (in V and A), an efficiency percentage and an isolation marker, and keeps its
 * electrical, footprint and file-path settings as dependency properties. Double-clicking the body,
 * or the settings command, copies those properties into a modal SingleControlPropertyWindow; on
 * OK, each field is parsed back with its own fallback value. The thumbs move and size the block,
 * snapping to points from MainWindow, panning the selected design tab near its edges, and
 * recording before/after geometry for the bubbling drag and resize events. The main window's
 * cursor serves as shared mode state: hover handlers change it only from expected cursors, and
 * drag and double-click act only while the body shows the hand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace PellaRen
{
    public partial class Single : UserControl, IIdentifiable, IDraggable, IResizable
    {
        #region Members

        /// <summary>
        /// Backing fields for the identity, net and parent/child IDs. The constructor leaves them
        /// unset, so the two lists are null until something assigns them.
        /// </summary>
        string _id;
        string _in_netID;
        string _out_netID;
        List<string> _parent_id;
        List<string> _children_id;
        /// <summary>
        /// Plain stored terminal coordinates; nothing in this class updates them when the block is
        /// dragged or resized.
        /// </summary>
        Point _inTermCoord;
        Point _outTermCoord;
        /// <summary>
        /// Same object as lMainWindow, assigned at the end of the constructor. ConverterPartBinding
        /// reads lengthMetric through this field.
        /// </summary>
        MainWindow mainWindow;
        /// <summary>
        /// Distance handed to MainWindow's X and Y snap-point lookups on every drag step of
        /// BaseThumb.
        /// </summary>
        const double snapDist = 15;


        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }
        
        public string InputNetID
        {
            get { return _in_netID; }
            set { _in_netID = value; }
        }
        
        public string OutputNetID
        {
            get { return _out_netID; }
            set { _out_netID = value; }
        }
        
        public List<string> ParentID
        {
            get { return _parent_id; }
            set { _parent_id = value; }
        }
        
        public List<string> ChildrenID
        {
            get { return _children_id; }
            set { _children_id = value; }
        }
        
        public Point InputTerminalCoord
        {
            get { return _inTermCoord; }
            set { _inTermCoord = value; }
        }
        
        public Point OutputTerminalCoord
        {
            get { return _outTermCoord; }
            set { _outTermCoord = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// The labels are filled from the dependency property defaults: Vin 15 rounded to 3 places,
        /// Iin 0, Vo 10, Io 0 and EffNom 90. A fresh block therefore shows "15V, 0A", "10V, 0A" and
        /// "Eff=90%". Eff itself is not set here and stays 0 until the dialog is confirmed.
        /// </summary>
        public Single()
        {
            InitializeComponent();

            //set enable status to true by default
            this.EnableStatus = true;
            //Subscribe to double click event (for parameter setting window)
            this.MouseDoubleClick += new MouseButtonEventHandler(ConverterMouseDoubleClick);
            // A Preview (tunnelling) handler sees the left press on its way down to child elements
            // such as the thumbs. ConverterMouseDown then filters it to presses over BaseThumb.
            this.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(ConverterMouseDown);

            // Update status bar with prompt with initial parameter information
            Label_in.Content = Math.Round(Vin, 3) + "V, " + this.Iin + "A";
            Label_out.Content = this.Vo + "V, " + this.Io + "A";
            UseNomEff = true;
            Label_Eff.Content = "Eff=" + this.EffNom + "%";
            IsolateStatus = false;
            IsolateImage.Visibility = System.Windows.Visibility.Hidden;

            //to avoid undo during the first resize/drag after loading the control 
            HeightAfterResize = HeightBeforeResize = this.Height;
            WidthAfterResize = WidthBeforeResize = this.Width;
            // Until the block is placed on a canvas, Canvas.GetLeft and GetTop return the attached
            // property default, NaN, so these position pairs can start as NaN.
            LeftAfterDrag = LeftBeforeDrag = Canvas.GetLeft(this);
            TopAfterDrag = TopBeforeDrag = Canvas.GetTop(this);

            // lMainWindow is null if the application's main window is not a MainWindow. Every
            // cursor handler, the snapping in Thumb_DragDelta and the dialog's unit check read
            // through it.
            lMainWindow = System.Windows.Application.Current.MainWindow as MainWindow;
            mainWindow = lMainWindow;
        }

        #endregion

        #region Event handler

        /// <summary>
        /// Opens the settings dialog only for a double click on the plain body. The pointer must
        /// not be over a terminal or the resize thumb, no button may be pressed, and BaseThumb must
        /// show the hand cursor. BaseThumb_MouseEnter sets the hand only from the arrow state, so a
        /// double click in another cursor mode does nothing.
        /// </summary>
        private void ConverterMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (!InputTerminalRect.IsMouseOver && !InputTerminalButton.IsPressed && !OutputTerminalRect.IsMouseOver
                && !OutputTerminalButton.IsPressed && !EnableButton.IsPressed && !CADbutton.IsPressed
                && !PThumb_BR.IsMouseOver && !SpiceButton.IsPressed && BaseThumb.Cursor == Cursors.Hand)
            {
                //open dialog
                ConverterPartBinding();
            }
        }

        /// <summary>
        /// Opens the same settings dialog directly, without the position and cursor checks of the
        /// double-click path.
        /// </summary>
        private void ChangeSingleControlSetting_Click(object sender, RoutedEventArgs e)
        {
            //open dialog
            ConverterPartBinding();
        }

        /// <summary>
        /// Round-trips every setting through a modal SingleControlPropertyWindow: it fills the
        /// fields from the current properties, shows the dialog, and reads the fields back only if
        /// OK_btn_click is set afterwards. Each numeric field is parsed on its own, so a bad entry
        /// falls back to its own value while the rest are still applied. Closing without OK leaves
        /// every property and label untouched.
        /// </summary>
        public void ConverterPartBinding()
        {
            // Create part setting window object
            SingleControlPropertyWindow SingleControlSettingWindow = new SingleControlPropertyWindow();

            // Bind parameters to text property
            SingleControlSettingWindow.Text_input.Text = LText.Text;
            SingleControlSettingWindow.ICPartNumber_input.Text = ICPartNumber.ToString();
            SingleControlSettingWindow.Vinmin_input.Text = Vinmin.ToString();
            SingleControlSettingWindow.Vinmax_input.Text = Vinmax.ToString();
            SingleControlSettingWindow.Vomin_input.Text = Vomin.ToString();
            SingleControlSettingWindow.Vomax_input.Text = Vomax.ToString();
            SingleControlSettingWindow.Iomax.Text = Iomax.ToString();
            SingleControlSettingWindow.Vin_DC_min_input.Text = VinDCmin.ToString();
            SingleControlSettingWindow.Vin_DC_max_input.Text = VinDCmax.ToString();
            SingleControlSettingWindow.Vin_AC_pk_input.Text = VinACpk.ToString();
            SingleControlSettingWindow.Vin_AC_valley_input.Text = VinACvalley.ToString();
            SingleControlSettingWindow.Vo.Text = Vo.ToString();
            SingleControlSettingWindow.Vo_DC_min_input.Text = VoDCmin.ToString();
            SingleControlSettingWindow.Vo_DC_max_input.Text = VoDCmax.ToString();
            SingleControlSettingWindow.Vo_AC_pk_input.Text = VoACpk.ToString();
            SingleControlSettingWindow.Vo_AC_valley_input.Text = VoACvalley.ToString();
            SingleControlSettingWindow.EffPk.Text = Effpk.ToString();
            SingleControlSettingWindow.EffNom.Text = EffNom.ToString();
            SingleControlSettingWindow.EffNom1.Text = EffNom1.ToString();
            SingleControlSettingWindow.EffNom2.Text = EffNom2.ToString();
            SingleControlSettingWindow.EffNom3.Text = EffNom3.ToString();
            SingleControlSettingWindow.EffNom4.Text = EffNom4.ToString();
            // Topology and CType default to "All". They are restored in the combo boxes by value,
            // not by item.
            SingleControlSettingWindow.cbTopology.SelectedValue = Topology;
            SingleControlSettingWindow.cbType.SelectedValue = CType;
            SingleControlSettingWindow.LTSpicePath.Text = LTSpicePath;
            SingleControlSettingWindow.LTPCADPath.Text = LTPCADPath;
            // Footprint values are stored in inches. In mm mode the dialog shows lengths
            // multiplied by 25.4 and the area by 645.16 (25.4 squared). For example, SolutionX 1
            // shows as 25.4 and SolutionArea 1 shows as 645.16.
            if (mainWindow.lengthMetric == "mm")
            {
                // Parsing the constants with InvariantCulture keeps them at 645.16 and 25.4, even
                // where the current culture uses a comma as the decimal mark.
                SingleControlSettingWindow.SolutionArea.Text = (SolutionArea * (double.Parse("645.16", System.Globalization.CultureInfo.InvariantCulture))).ToString();
                SingleControlSettingWindow.Solution_x.Text = (SolutionX * (double.Parse("25.4", System.Globalization.CultureInfo.InvariantCulture))).ToString();
                SingleControlSettingWindow.Solution_y.Text = (SolutionY * (double.Parse("25.4", System.Globalization.CultureInfo.InvariantCulture))).ToString();
            }
            else
            {
                SingleControlSettingWindow.SolutionArea.Text = SolutionArea.ToString();
                SingleControlSettingWindow.Solution_x.Text = SolutionX.ToString();
                SingleControlSettingWindow.Solution_y.Text = SolutionY.ToString();
            }
            // In both unit modes the X and Y text is cut to four characters, and that cut text is
            // what OK reads back. Example in mm mode: 3.14159 in becomes 79.796..., shown as
            // "79.7", and reads back as 79.7 / 25.4 ≈ 3.1378 in. A value of 10000 or more loses
            // whole digits, not just decimals.
            if (SingleControlSettingWindow.Solution_x.Text.Length > 4) SingleControlSettingWindow.Solution_x.Text = SingleControlSettingWindow.Solution_x.Text.Substring(0, 4);
            if (SingleControlSettingWindow.Solution_y.Text.Length > 4) SingleControlSettingWindow.Solution_y.Text = SingleControlSettingWindow.Solution_y.Text.Substring(0, 4);
            SingleControlSettingWindow.CommentBox.Text = ConverterComment;
            // Exactly one of the two radio buttons is checked on opening, matching UseNomEff.
            SingleControlSettingWindow.NomEff_Button.IsChecked = UseNomEff;
            SingleControlSettingWindow.PkEff_Button.IsChecked = !UseNomEff;

            // Show setting window as modal window
            SingleControlSettingWindow.ShowDialog();

            // Set the binding for parameter # box text
            if (SingleControlSettingWindow.OK_btn_click)
            {
                // LText.Text is bound to the dialog's Text_input.Text rather than copied.
                // ConverterName is read from LText right after the binding is set, so it takes the
                // name typed in the dialog.
                Binding partNameBind = new Binding();
                partNameBind.Source = SingleControlSettingWindow.Text_input;
                partNameBind.Path = new PropertyPath("Text");

                //ICPartNumer - do not need validation. Set the format using number without any validation
                LText.SetBinding(TextBox.TextProperty, partNameBind);
                this.ConverterName = LText.Text.ToString();
                this.ConverterComment = SingleControlSettingWindow.CommentBox.Text;

                //Set ICPartNumber
                try
                {
                    // The part number is stored exactly as typed, with no parsing or format check.
                    ICPartNumber = SingleControlSettingWindow.ICPartNumber_input.Text.ToString();
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for IC Part Number. Temporarily reset it to Empty");
                    ICPartNumber = "";
                }

                //Set Vinmin
                try 
                {
                    string tempstr = SingleControlSettingWindow.Vinmin_input.Text.ToString();
                    tempstr = ParseStr_CommaForDouble(tempstr);
                    Vinmin = Convert.ToDouble(tempstr);
                }
                catch 
                {
                    // Each catch shows a message and stores a fallback. The fallback is a constant
                    // or, as for Vinmax and Vomax below, a value already assigned earlier in this
                    // same pass.
                    MessageBox.Show("Illegal characters are used for Vinmin. Temporarily reset it to 0");
                    string tempstr = "0";
                    Vinmin = Convert.ToDouble(tempstr);
                }
                //Set Vinmax
                try 
                {
                    string tempstr = SingleControlSettingWindow.Vinmax_input.Text.ToString();
                    tempstr = ParseStr_CommaForDouble(tempstr);
                    Vinmax = Convert.ToDouble(tempstr);
                }
                catch 
                {
                    // Vinmin was assigned just above, so a bad Vinmax falls back to the Vinmin
                    // just entered, or to 0 if Vinmin was bad too.
                    MessageBox.Show("Illegal characters are used for Vinmax. Temporarily reset it to Vinmin value");
                    string tempstr = Vinmin.ToString();
                    Vinmax = Convert.ToDouble(tempstr);
                }
                //Set Vo
                try
                {
                    // Vo is read before Vomin, so its fallback uses the Vomin value from before
                    // this dialog, not the one parsed below.
                    string tempstr = SingleControlSettingWindow.Vo.Text.ToString();
                    tempstr = ParseStr_CommaForDouble(tempstr);
                    Vo = Convert.ToDouble(tempstr);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for Vo. Temporarily reset it to Vomin value");
                    string tempstr = Vomin.ToString();
                    Vo = Convert.ToDouble(tempstr);
                }
                //Set Vomin
                try 
                {
                    string tempstr = SingleControlSettingWindow.Vomin_input.Text.ToString();
                    tempstr = ParseStr_CommaForDouble(tempstr);
                    Vomin = Convert.ToDouble(tempstr);
                }
                catch 
                {
                    MessageBox.Show("Illegal characters are used for Vomin. Temporarily reset it to 0");
                    string tempstr = "0";
                    Vomin = Convert.ToDouble(tempstr);
                }
                //Set Vomax
                try 
                {
                    // Vomin was parsed in the previous block, so a bad Vomax falls back to the
                    // newly entered Vomin.
                    string tempstr = SingleControlSettingWindow.Vomax_input.Text.ToString();
                    tempstr = ParseStr_CommaForDouble(tempstr);
                    Vomax = Convert.ToDouble(tempstr);
                }
                catch 
                {
                    MessageBox.Show("Illegal characters are used for Vomax. Temporarily reset it to Vomin");
                    string tempstr = Vomin.ToString();
                    Vomax = Convert.ToDouble(tempstr);
                }
                //Set Iomax
                try 
                {
                    // Iomax falls back to 15, the same value as its dependency property default.
                    string tempstr = SingleControlSettingWindow.Iomax.Text.ToString();
                    tempstr = ParseStr_CommaForDouble(tempstr);
                    Iomax = Convert.ToDouble(tempstr);
                }
                catch 
                {
                    MessageBox.Show("Illegal characters are used for Iomax. Temporarily reset it to 15A");
                    string tempstr = "15";
                    Iomax = Convert.ToDouble(tempstr);
                }
                //Set VinDCmin
                try 
                {
                    // All the input and output DC and AC limits below use the same pattern and
                    // fall back to 0.
                    string tempstr = SingleControlSettingWindow.Vin_DC_min_input.Text.ToString();
                    tempstr = ParseStr_CommaForDouble(tempstr);
                    VinDCmin = Convert.ToDouble(tempstr);
                }
                catch
                {
                    MessageBox.Show("Illegal characters are used for VinDCmin. Temporarily reset it to 0");
                    string tempstr = "0";
                    VinDCmin = Convert.ToDouble(tempstr);
                }

                //Set VinDCmax
                try 
                {
                    string tempstr = SingleControlSettingWindow.Vin_DC_max_input.Text.ToString();
                    tempstr = ParseStr_CommaForDouble(tempstr);
                    VinDCmax = Convert.ToDouble(tempstr);
                }
                catch 
                {
                    MessageBox.Show("Illegal characters are used for VinDCmax. Temporarily reset it to 0");
                    string tempstr = "0";
                    VinDCmax = Convert.ToDouble(tempstr);
                }

                //Set VinACpk
                try 
                {
                    string tempstr = SingleControlSettingWindow.Vin_AC_pk_input.Text.ToString();
                    tempstr = ParseStr_CommaForDouble(tempstr);
                    VinACpk = Convert.ToDouble(tempstr);
                }
                catch 
                {
                    MessageBox.Show("Illegal characters are used for VinACpk. Temporarily reset it to 0");
                    string tempstr = "0";
                    VinACpk = Convert.ToDouble(tempstr);
                }
                //Set VinACvalley
                try 
                {
                    string tempstr = SingleControlSettingWindow.Vin_AC_valley_input.Text.ToString();
                    tempstr = ParseStr_CommaForDouble(tempstr);
                    VinACvalley = Convert.ToDouble(tempstr);
                }
                catch 
                {
                    MessageBox.Show("Illegal characters are used for VinACvalley. Temporarily reset it to 0");
                    string tempstr = "0";
                    VinACvalley = Convert.ToDouble(tempstr);
                }
                //Set VoDCmin
                try 
                {
                    string tempstr = SingleControlSettingWindow.Vo_DC_min_input.Text.ToString();
                    tempstr = ParseStr_CommaForDouble(tempstr);
                    VoDCmin = Convert.ToDouble(tempstr);
                }
                catch 
                {
                    MessageBox.Show("Illegal characters are used for VoDCmin. Temporarily reset it to 0");
                    string tempstr = "0";
                    VoDCmin = Convert.ToDouble(tempstr);
                }

                //Set VoDCmax
                try 
                {
                    string tempstr = SingleControlSettingWindow.Vo_DC_max_input.Text.ToString();
                    tempstr = ParseStr_CommaForDouble(tempstr);
                    VoDCmax = Convert.ToDouble(tempstr);
                }
                catch 
                {
                    MessageBox.Show("Illegal characters are used for VoDCmax. Temporarily reset it to 0");
                    string tempstr = "0";
                    VoDCmax = Convert.ToDouble(tempstr);
                }

                //Set VoACpk
                try 
                {
                    string tempstr = SingleControlSettingWindow.Vo_AC_pk_input.Text.ToString();
                    tempstr = ParseStr_CommaForDouble(tempstr);
                    VoACpk = Convert.ToDouble(tempstr);
                }
                catch 
                {
                    MessageBox.Show("Illegal characters are used for VoACpk. Temporarily reset it to 0");
                    string tempstr = "0";
                    VoACpk = Convert.ToDouble(tempstr);
                }

                //Set VoACvalley
                try 
                {
                    string tempstr = SingleControlSettingWindow.Vo_AC_valley_input.Text.ToString();
                    tempstr = ParseStr_CommaForDouble(tempstr);
                    VoACvalley = Convert.ToDouble(tempstr);
                }
                catch 
                {
                    MessageBox.Show("Illegal characters are used for VoACvalley. Temporarily reset it to 0");
                    string tempstr = "0";
                    VoACvalley = Convert.ToDouble(tempstr);
                }

                //Set Effpk
                try 
                {
                    // Effpk falls back to 95, its registered default. EffNom and the four numbered
                    // nominal values fall back to 0.
                    string tempstr = SingleControlSettingWindow.EffPk.Text.ToString();
                    tempstr = ParseStr_CommaForDouble(tempstr);
                    Effpk = Convert.ToDouble(tempstr);
                }
                catch 
                {
                    MessageBox.Show("Illegal characters are used for Effpk. Temporarily reset it to 95%");
                    string tempstr = "95";
                    Effpk = Convert.ToDouble(tempstr);
                }

                //Set EffNom
                try 
                {
                    string tempstr = SingleControlSettingWindow.EffNom.Text.ToString();
                    tempstr = ParseStr_CommaForDouble(tempstr);
                    EffNom = Convert.ToDouble(tempstr);
                }
                catch 
                {
                    MessageBox.Show("Illegal characters are used for EffNom. Temporarily reset it to 0%");
                    string tempstr = "0";
                    EffNom = Convert.ToDouble(tempstr);
                }
                // EffNom1 through EffNom4 follow the same pattern. Unlike Effpk and EffNom, they
                // are not capped at 100 afterwards.
                try 
                {
                    string tempstr = SingleControlSettingWindow.EffNom1.Text.ToString();
                    tempstr = ParseStr_CommaForDouble(tempstr);
                    EffNom1 = Convert.ToDouble(tempstr);
                }
                catch 
                {
                    MessageBox.Show("Illegal characters are used for EffNom1. Temporarily reset it to 0%");
                    string tempstr = "0";
                    EffNom1 = Convert.ToDouble(tempstr);
                }
                try 
                {
                    string tempstr = SingleControlSettingWindow.EffNom2.Text.ToString();
                    tempstr = ParseStr_CommaForDouble(tempstr);
                    EffNom2 = Convert.ToDouble(tempstr);
                }
                catch 
                {
                    MessageBox.Show("Illegal characters are used for EffNom2. Temporarily reset it to 0%");
                    string tempstr = "0";
                    EffNom2 = Convert.ToDouble(tempstr);
                }
                try 
                {
                    string tempstr = SingleControlSettingWindow.EffNom3.Text.ToString();
                    tempstr = ParseStr_CommaForDouble(tempstr);
                    EffNom3 = Convert.ToDouble(tempstr);
                }
                catch 
                {
                    MessageBox.Show("Illegal characters are used for EffNom3. Temporarily reset it to 0%");
                    string tempstr = "0";
                    EffNom3 = Convert.ToDouble(tempstr);
                }
                try 
                {
                    string tempstr = SingleControlSettingWindow.EffNom4.Text.ToString();
                    tempstr = ParseStr_CommaForDouble(tempstr);
                    EffNom4 = Convert.ToDouble(tempstr);
                }
                catch 
                {
                    MessageBox.Show("Illegal characters are used for EffNom4. Temporarily reset it to 0%");
                    string tempstr = "0";
                    EffNom4 = Convert.ToDouble(tempstr);
                }

                //Set Solution X
                try 
                {
                    // Footprint fields are read as the dialog reads them, with a comma or a point
                    // as the decimal mark. They are converted back to inches in mm mode, after the
                    // four-character cut.
                    string tempstr = SingleControlSettingWindow.Solution_x.Text.ToString();
                    SolutionX = Convert.ToDouble(tempstr.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                    // Example in mm mode: the text "25.4" reads back as 1 inch.
                    if (mainWindow.lengthMetric == "mm") SolutionX = SolutionX / 25.4;
                }
                catch 
                {
                    // The fallback of 1 is stored without the mm division, so it means 1 inch in
                    // either unit mode.
                    MessageBox.Show("Illegal characters are used for Solution-X. Temporarily reset it to 1");
                    string tempstr = "1";
                    SolutionX = Convert.ToDouble(tempstr);
                }

                //Set Solution Y
                try 
                {
                    string tempstr = SingleControlSettingWindow.Solution_y.Text.ToString();
                    SolutionY = Convert.ToDouble(tempstr.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                    // Same inch conversion as X: in mm mode "50.8" reads back as 2 inches.
                    if (mainWindow.lengthMetric == "mm") SolutionY = SolutionY / 25.4;
                }
                catch 
                {
                    MessageBox.Show("Illegal characters are used for Solution-Y. Temporarily reset it to 1");
                    string tempstr = "1";
                    SolutionY = Convert.ToDouble(tempstr);
                }
                //Set Solution Area
                try 
                {
                    string tempstr = SingleControlSettingWindow.SolutionArea.Text.ToString();
                    // The area text is not cut to four characters, so it keeps the precision shown
                    // in the dialog.
                    SolutionArea = Convert.ToDouble(tempstr.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                    // Dividing by 645.16 turns square millimetres back into square inches; for
                    // example, 645.16 reads back as 1.
                    if (mainWindow.lengthMetric == "mm") SolutionArea = SolutionArea / 645.16;
                }
                catch 
                {
                    MessageBox.Show("Illegal characters are used for SolutionArea. Temporarily reset it to 1");
                    string tempstr = "1";
                    SolutionArea = Convert.ToDouble(tempstr);
                }
                // Only the two efficiencies that can become Eff are capped at 100. Negative values
                // pass through unchanged.
                if (Effpk > 100.0) Effpk = 100;
                if (EffNom > 100.0) EffNom = 100;

                //Set LTSpice and GalroNia Path
                try {
                // Path text is stored as typed. Whether the file exists is checked only when the
                // matching button on the block is clicked.
                LTSpicePath = SingleControlSettingWindow.LTSpicePath.Text.ToString();
                }catch {
                    MessageBox.Show("Illegal characters are used for LTSpice Path. Temporarily reset it to Empty");
                    LTSpicePath = "";
                }
                try {
                    LTPCADPath = SingleControlSettingWindow.LTPCADPath.Text.ToString();
                }
                catch 
                {
                    MessageBox.Show("Illegal characters are used for GalroNia Path. Temporarily reset it to Empty");
                    LTPCADPath = "";
                }

                //Set Topology and CType
                Topology = SingleControlSettingWindow.cbTopology.SelectedValue.ToString();
                // Isolation is recognised by the selected ComboBoxItem's Name, and the cast
                // requires the dialog's items to be ComboBoxItems. Only the isolated choice
                // changes IsolateStatus; any other choice hides the image but leaves IsolateStatus
                // as it was.
                if (((ComboBoxItem)SingleControlSettingWindow.cbTopology.SelectedItem).Name == "cbiTopologyIsolated")
                {
                    IsolateStatus = true;
                    IsolateImage.Visibility = System.Windows.Visibility.Visible;
                }
                else IsolateImage.Visibility = System.Windows.Visibility.Hidden;

                // CType is taken from the selected value as a string, like Topology above.
                CType = SingleControlSettingWindow.cbType.SelectedValue.ToString();

                //Update Output voltage and current
                Label_out.Content = Vo + "V, " + Math.Round(Io,3) + "A";

                //Check Use Pk or Nom eff
                if (SingleControlSettingWindow.PkEff_Button.IsChecked == true) 
                {
                    // Eff takes the chosen value after the caps above. If neither radio button is
                    // checked, Eff and UseNomEff keep their previous values. Example: EffNom
                    // entered as 104 is capped to 100, so Eff becomes 100 and the label shows
                    // "Eff=100%".
                    Eff = Effpk;
                    UseNomEff = false;
                }
                else if (SingleControlSettingWindow.NomEff_Button.IsChecked == true) 
                {
                    UseNomEff = true;
                    Eff = EffNom;
                }
                // The label shows Eff unrounded, as stored.
                Label_Eff.Content = "Eff=" + Eff + "%";
            }
        }
        
        /// <summary>
        /// Replaces every comma with the current culture's decimal separator; text without a comma
        /// is returned unchanged. In a culture whose separator is already a comma, the replacement
        /// changes nothing.
        /// </summary>
        private string ParseStr_CommaForDouble(string temp) 
        {
            if (temp.Contains(",")) temp = temp.Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            return temp;
        }

        /// <summary>
        /// Resizes from the bottom-right thumb by adding the drag delta to the current size, then
        /// clamps the width to 355–500 and the height to 100–150. Example: a width of 490 with a
        /// +30 horizontal change becomes 520 and is clamped to 500.
        /// </summary>
        private void ChangeSize(object sender, DragDeltaEventArgs e)
        {
            double yAdjust = SingleControl.Height + e.VerticalChange;   //set the height of this control after resizing
            double xAdjust = SingleControl.Width + e.HorizontalChange;  //set the width of this control after resizing

            //set the maximum size and the minimum size of this control
            if (xAdjust <= 355) xAdjust = 355;
            else if (xAdjust >= 500) xAdjust = 500;
            if (yAdjust <= 100) yAdjust = 100;
            else if (yAdjust >= 150) yAdjust = 150;

            SingleControl.Width = xAdjust;
            // After the size is set, the name box's MaxLength follows the width. Convert.ToInt16
            // rounds to nearest with ties to even, so width 355 gives (355-32)/8 = 40.375 → 40 and
            // width 500 gives 58.5 → 58.
            SingleControl.Height = yAdjust;
            //The textbox length is equal to (block width - 32) / 8
            SingleControl.LText.MaxLength = (int)Convert.ToInt16((SingleControl.Width - 32) / 8);
        }
        
        /// <summary>
        /// Moves the block only while BaseThumb shows the hand cursor. It snaps three reference
        /// points at the proposed position after the delta: x1 is 101 units in from the left edge,
        /// x2 is 101 units in from the right edge, and y1 is (Height-30)/2 below the top.
        /// </summary>
        private void Thumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            if(this.BaseThumb.Cursor == Cursors.Hand)
            {
                double left = Canvas.GetLeft(SingleControl);
                double top = Canvas.GetTop(SingleControl);
                double x1 = left + 101 + e.HorizontalChange;
                // With Height 100, y1 sits 35 units below the proposed top.
                double y1 = top + (this.Height-30) / 2 + e.VerticalChange;
                double x2 = left + this.Width - 101 + e.HorizontalChange;

                //get the snap point
                MainWindow mainWindow = lMainWindow;
                // This control is passed as the exclusion list, so the snap lookups ignore the
                // block being moved.
                x1 = mainWindow.GetXSnapPoints(x1, snapDist, new List<UIElement> { this });
                x2 = mainWindow.GetXSnapPoints(x2, snapDist, new List<UIElement> { this });
                y1 = mainWindow.GetYSnapPoints(y1, snapDist, new List<UIElement> { this });

                // A snap on x1 wins; x2 is used only when x1 stayed where it was and x2 moved.
                // Example: Width 355, left 200, delta +5 gives x1 = 306 and x2 = 459. If only x2
                // snaps to 460, the new left is 460 + 101 - 355 = 206.
                bool snapToX2;
                if (x1 != left + 101 + e.HorizontalChange)
                    snapToX2 = false;
                else
                    snapToX2 = true;


                if (x2 != left + this.Width - 101 + e.HorizontalChange && snapToX2)
                {
                    Canvas.SetLeft(SingleControl, (x2 + 101 - this.Width));
                }
                else
                {
                    Canvas.SetLeft(SingleControl, x1 - 101);
                }

                // The top is recovered from the snapped y1 by undoing the same (Height-30)/2
                // offset.
                Canvas.SetTop(SingleControl, (y1 - (this.Height - 30) / 2));

                #region pan
                //canvas scroll if dragging near edge of visible canvas
                DesignTabContainer designTabContainer;

                // The scroll viewer is found by name in the selected design tab's template.
                // Without a selected CloseableTabItem, the code keeps a fresh, unattached
                // ScrollViewer.
                CloseableTabItem selectedDesignTab = mainWindow.designTabs.SelectedItem as CloseableTabItem;
                ScrollViewer scrollViewer = new ScrollViewer();
                if (selectedDesignTab != null)
                {
                    designTabContainer = selectedDesignTab.Content as DesignTabContainer;
                    scrollViewer = designTabContainer.Template.FindName("scrollViewer", designTabContainer) as ScrollViewer;
                }


                //canvas scroll
                if (Canvas.GetLeft(SingleControl) < (-100 + (scrollViewer.HorizontalOffset / selectedDesignTab.Zoom)))
                {
                    // Scroll offsets are divided by the tab's Zoom to convert them to canvas
                    // units. The left edge may go 100 units past the visible left; beyond that,
                    // the view scrolls by 10 and the block is pinned to the limit. Example: offset
                    // 400 at Zoom 2 puts the visible left at 200, so the limit is 100.
                    scrollViewer.ScrollToHorizontalOffset(scrollViewer.HorizontalOffset - 10);
                    Canvas.SetLeft(SingleControl, (-100 + (scrollViewer.HorizontalOffset / selectedDesignTab.Zoom)));
                }
                else if (Canvas.GetLeft(SingleControl) > (100 - this.Width + (((scrollViewer.HorizontalOffset) + scrollViewer.ViewportWidth) / selectedDesignTab.Zoom)))
                {
                    // On the right, the block's right edge may extend 100 units beyond the visible
                    // right edge before the view scrolls by 10 and pins it.
                    scrollViewer.ScrollToHorizontalOffset(scrollViewer.HorizontalOffset + 10);
                    Canvas.SetLeft(SingleControl, 100 - this.Width + (((scrollViewer.HorizontalOffset) + scrollViewer.ViewportWidth) / selectedDesignTab.Zoom));
                }

                if (Canvas.GetTop(SingleControl) < (scrollViewer.VerticalOffset / selectedDesignTab.Zoom))
                {
                    // Vertically there is no 100-unit margin. The top may not pass the visible
                    // top, and the bottom edge may not pass the visible bottom.
                    scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - 10);
                    Canvas.SetTop(SingleControl, (scrollViewer.VerticalOffset / selectedDesignTab.Zoom));
                }
                else if (Canvas.GetTop(SingleControl) > (-this.Height + ((scrollViewer.VerticalOffset + scrollViewer.ViewportHeight) / selectedDesignTab.Zoom)))
                {
                    scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset + 10);
                    Canvas.SetTop(SingleControl, -this.Height + ((scrollViewer.VerticalOffset + scrollViewer.ViewportHeight) / selectedDesignTab.Zoom));
                }
                #endregion

                // Raised on every drag step after snapping and panning, so listeners see the final
                // position for this step.
                this.RaiseEvent(new RoutedEventArgs(ConverterBeingDragged_Event, this));
            }
        }

        /// <summary>
        /// The main window's cursor also marks the editing mode. The resize cursor is set only from
        /// the idle arrow, so other modes are not overwritten.
        /// </summary>
        private void PThumb_BR_MouseEnter(object sender, MouseEventArgs e)
        {
            if (lMainWindow.Cursor == Cursors.Arrow)
            {
                lMainWindow.Cursor = Cursors.SizeNWSE;
                PThumb_BR.Cursor = Cursors.SizeNWSE;
            }
        }

        /// <summary>
        /// Restores the arrow only if the resize cursor is still in place, leaving any other mode's
        /// cursor untouched.
        /// </summary>
        private void PThumb_BR_MouseLeave(object sender, MouseEventArgs e)
        {
            if (lMainWindow.Cursor == Cursors.SizeNWSE)
            {
                lMainWindow.Cursor = Cursors.Arrow;
                PThumb_BR.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// From the arrow state, both cursors become the hand, which is what enables dragging and
        /// double-click. Otherwise BaseThumb copies the current cursor, which blocks those actions
        /// unless that cursor is itself the hand.
        /// </summary>
        private void BaseThumb_MouseEnter(object sender, MouseEventArgs e)
        {
            if (lMainWindow.Cursor == Cursors.Arrow)
            {
                lMainWindow.Cursor = Cursors.Hand;
                BaseThumb.Cursor = Cursors.Hand;
            }
            else BaseThumb.Cursor = lMainWindow.Cursor;
        }

        /// <summary>
        /// Only the hand state is reverted to the arrow; other cursor modes survive the pointer
        /// leaving.
        /// </summary>
        private void BaseThumb_MouseLeave(object sender, MouseEventArgs e)
        {
            if (lMainWindow.Cursor == Cursors.Hand)
            {
                lMainWindow.Cursor = Cursors.Arrow;
                BaseThumb.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// The colour change is left to handlers further up the tree; the event bubbles with this
        /// block as its source.
        /// </summary>
        private void ChangeColorSetting_Click(object sender, RoutedEventArgs e)
        {
            RoutedEventArgs lSConverter_ColorChange_EventArgs = new RoutedEventArgs(Single.SConverter_ColorChange_Event, this);
            this.RaiseEvent(lSConverter_ColorChange_EventArgs);
        }

        /// <summary>
        /// Records the starting position and size as the baseline that pairs with the after-values
        /// written when the drag completes.
        /// </summary>
        private void BaseThumb_DragStarted(object sender, DragStartedEventArgs e)
        {
            SingleControl.LeftBeforeDrag = Canvas.GetLeft(SingleControl);
            SingleControl.TopBeforeDrag = Canvas.GetTop(SingleControl);
            SingleControl.HeightBeforeResize = SingleControl.Height;
            SingleControl.WidthBeforeResize = SingleControl.Width;
            SingleControl.CursorLocation = Mouse.GetPosition(this);
        }

        /// <summary>
        /// Only the position is recorded after a drag; the after-size fields keep whatever the last
        /// resize stored.
        /// </summary>
        private void BaseThumb_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            SingleControl.LeftAfterDrag = Canvas.GetLeft(SingleControl);
            SingleControl.TopAfterDrag = Canvas.GetTop(SingleControl);
            SingleControl.RaiseEvent(new RoutedEventArgs(ConverterDragComplete_Event, this));
        }

        private void ShowSingleControlComment_Click(object sender, RoutedEventArgs e)
        {
            CommentText.Visibility = Visibility.Visible;
        }

        private void HideSingleControlComment_Click(object sender, RoutedEventArgs e)
        {
            CommentText.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Toggles the enable state together with the button colour. A GreenYellow background first
        /// forces EnableStatus to true, so the toggle then always turns such a button red and
        /// disables the block. Trace from the constructor's true: the first click gives Red and
        /// false, and the second gives GreenYellow and true.
        /// </summary>
        private void OnClick(object sender, RoutedEventArgs e)
        {
            if (EnableButton.Background == Brushes.GreenYellow)
            {
                this.EnableStatus = true;
            }

            if (EnableStatus)
            {
                EnableButton.Background = Brushes.Red;
                this.EnableStatus = false;
            }
            else
            {
                EnableButton.Background = Brushes.GreenYellow;
                this.EnableStatus = true;
            }

        }

        #region Store Size & position

        /// <summary>
        /// Stores the size at the start of a resize; the position baseline is refreshed when the
        /// resize completes.
        /// </summary>
        private void PThumb_BR_ResizeStarted(object sender, DragStartedEventArgs e)
        {
            SingleControl.HeightBeforeResize = SingleControl.Height;
            SingleControl.WidthBeforeResize = SingleControl.Width;
        }

        /// <summary>
        /// A resize from the bottom-right thumb does not move the top-left corner. The current
        /// position is therefore written to both the before and after values, alongside the new
        /// size, before the resize event bubbles.
        /// </summary>
        private void PThumb_BR_ResizeCompleted(object sender, DragCompletedEventArgs e)
        {
            SingleControl.LeftAfterDrag = Canvas.GetLeft(SingleControl);
            SingleControl.TopAfterDrag = Canvas.GetTop(SingleControl);

            SingleControl.LeftBeforeDrag = SingleControl.LeftAfterDrag;
            SingleControl.TopBeforeDrag = SingleControl.TopAfterDrag;

            SingleControl.HeightAfterResize = SingleControl.Height;
            SingleControl.WidthAfterResize = SingleControl.Width;

            SingleControl.RaiseEvent(new RoutedEventArgs(ConverterResizeComplete_Event, this));
        }

        #endregion

        #endregion

        #region General constructor and event handler for DependencyProperty - Used for binding use

        #region SConverter Color Change

        //Define color change event
        public static readonly RoutedEvent SConverter_ColorChange_Event = EventManager.RegisterRoutedEvent
            ("SingleControlColorChange", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Single));

        #endregion
        //PartName
        public static readonly DependencyProperty PartNameProperty = DependencyProperty.Register
            ("ConverterName", typeof(string), typeof(Single), new PropertyMetadata("SingleControl"));
        /// <summary>
        /// Defaults to "SingleControl". ConverterPartBinding sets it from LText after OK.
        /// </summary>
        public string ConverterName
        {
            get { return (string)GetValue(Single.PartNameProperty); }
            set { SetValue(Single.PartNameProperty, value); }
        }
        //ICPartNumber
        public static readonly DependencyProperty ICPartNumberProperty = DependencyProperty.Register
            ("ICPartNumber", typeof(string), typeof(Single), new PropertyMetadata(""));
        /// <summary>
        /// Defaults to an empty string and is stored without validation.
        /// </summary>
        public string ICPartNumber
        {
            get { return (string)GetValue(Single.ICPartNumberProperty); }
            set { SetValue(Single.ICPartNumberProperty, value); }
        }

        //EffNom
        public static readonly DependencyProperty EffNomProperty = DependencyProperty.Register
      ("Effnom", typeof(double), typeof(Single), new PropertyMetadata(90.0));
        /// <summary>
        /// Registered under the name "Effnom" with default 90, which is the value the constructor's
        /// label shows. It is capped at 100 on OK.
        /// </summary>
        public double EffNom
        {
            get { return (double)GetValue(Single.EffNomProperty); }
            set { SetValue(Single.EffNomProperty, value); }
        }


        //EffNom2
        public static readonly DependencyProperty EffNom2Property = DependencyProperty.Register
      ("Effnom2", typeof(double), typeof(Single), new PropertyMetadata(91.0));
        /// <summary>
        /// EffNom1 to EffNom4 default to 94, 91, 92 and 93 respectively. In this class they are
        /// only copied to and from the dialog; Eff is chosen from EffNom or Effpk.
        /// </summary>
        public double EffNom2
        {
            get { return (double)GetValue(Single.EffNom2Property); }
            set { SetValue(Single.EffNom2Property, value); }
        }

        //EffNom3
        public static readonly DependencyProperty EffNom3Property = DependencyProperty.Register
      ("Effnom3", typeof(double), typeof(Single), new PropertyMetadata(92.0));
        public double EffNom3
        {
            get { return (double)GetValue(Single.EffNom3Property); }
            set { SetValue(Single.EffNom3Property, value); }
        }

        //EffNom4
        public static readonly DependencyProperty EffNom4Property = DependencyProperty.Register
      ("Effnom4", typeof(double), typeof(Single), new PropertyMetadata(93.0));
        public double EffNom4
        {
            get { return (double)GetValue(Single.EffNom4Property); }
            set { SetValue(Single.EffNom4Property, value); }
        }

        //EffNom1
        public static readonly DependencyProperty EffNom1Property = DependencyProperty.Register
      ("Effnom1", typeof(double), typeof(Single), new PropertyMetadata(94.0));
        public double EffNom1
        {
            get { return (double)GetValue(Single.EffNom1Property); }
            set { SetValue(Single.EffNom1Property, value); }
        }

        //EffPeak
        public static readonly DependencyProperty EffPkProperty = DependencyProperty.Register
      ("Effpeak", typeof(double), typeof(Single), new PropertyMetadata(95.0));
        /// <summary>
        /// Registered as "Effpeak" with default 95. It becomes Eff when the peak radio button is
        /// confirmed.
        /// </summary>
        public double Effpk
        {
            get { return (double)GetValue(Single.EffPkProperty); }
            set { SetValue(Single.EffPkProperty, value); }
        }

        //Comment property
        public static readonly DependencyProperty ConverterCommentProperty = DependencyProperty.Register
            ("ConverterComment", typeof(string), typeof(Single));
        /// <summary>
        /// Registered without default metadata, so it starts as null.
        /// </summary>
        public string ConverterComment
        {
            get { return (string)GetValue(Single.ConverterCommentProperty); }
            set { SetValue(Single.ConverterCommentProperty, value); }
        }

        //Input/Output properties
        public static readonly DependencyProperty VinProperty = DependencyProperty.Register
            ("Vin", typeof(double), typeof(Single), new PropertyMetadata(15.0));
        /// <summary>
        /// Vin and Iin feed the input label only in the constructor; nothing in this class
        /// recalculates them or refreshes that label.
        /// </summary>
        public double Vin
        {
            get { return (double)GetValue(Single.VinProperty); }
            set { SetValue(Single.VinProperty, value); }
        }

        public static readonly DependencyProperty IinProperty = DependencyProperty.Register
            ("Iin", typeof(double), typeof(Single), new PropertyMetadata(0.0));
        public double Iin
        {
            get { return (double)GetValue(Single.IinProperty); }
            set { SetValue(Single.IinProperty, value); }
        }

        public static readonly DependencyProperty VoProperty = DependencyProperty.Register
            ("Vo", typeof(double), typeof(Single), new PropertyMetadata(10.0));
        public double Vo
        {
            get { return (double)GetValue(Single.VoProperty); }
            set { SetValue(Single.VoProperty, value); }
        }

        public static readonly DependencyProperty IoProperty = DependencyProperty.Register
            ("Io", typeof(double), typeof(Single), new PropertyMetadata(0.0));
        /// <summary>
        /// The output label rounds Io to 3 places when it is refreshed after OK.
        /// </summary>
        public double Io
        {
            get { return (double)GetValue(Single.IoProperty); }
            set { SetValue(Single.IoProperty, value); }
        }

        public static readonly DependencyProperty Iout_maxProperty = DependencyProperty.Register
            ("Ioutmax", typeof(double), typeof(Single), new PropertyMetadata(15.0));
        /// <summary>
        /// Registered under the name "Ioutmax" with default 15, which matches the dialog fallback.
        /// </summary>
        public double Iomax
        {
            get { return (double)GetValue(Single.Iout_maxProperty); }
            set { SetValue(Single.Iout_maxProperty, value); }
        }

        public static readonly DependencyProperty VinminProperty = DependencyProperty.Register
            ("Vinmin", typeof(double), typeof(Single), new PropertyMetadata(4.5));
        public double Vinmin
        {
            get { return (double)GetValue(Single.VinminProperty); }
            set { SetValue(Single.VinminProperty, value); }
        }

        public static readonly DependencyProperty VinmaxProperty = DependencyProperty.Register
            ("Vinmax", typeof(double), typeof(Single), new PropertyMetadata(20.0));
        public double Vinmax
        {
            get { return (double)GetValue(Single.VinmaxProperty); }
            set { SetValue(Single.VinmaxProperty, value); }
        }

        public static readonly DependencyProperty VinDCminProperty = DependencyProperty.Register
            ("VinDCmin", typeof(double), typeof(Single), new PropertyMetadata(2.0));
        public double VinDCmin
        {
            get { return (double)GetValue(Single.VinDCminProperty); }
            set { SetValue(Single.VinDCminProperty, value); }
        }

        public static readonly DependencyProperty VinDCmaxProperty = DependencyProperty.Register
            ("VinDCmax", typeof(double), typeof(Single), new PropertyMetadata(2.0));
        public double VinDCmax
        {
            get { return (double)GetValue(Single.VinDCmaxProperty); }
            set { SetValue(Single.VinDCmaxProperty, value); }
        }

        public static readonly DependencyProperty VinACpkProperty = DependencyProperty.Register
            ("VinACpk", typeof(double), typeof(Single), new PropertyMetadata(0.0));
        public double VinACpk
        {
            get { return (double)GetValue(Single.VinACpkProperty); }
            set { SetValue(Single.VinACpkProperty, value); }
        }

        public static readonly DependencyProperty VinACvalleyProperty = DependencyProperty.Register
            ("VinACvalley", typeof(double), typeof(Single), new PropertyMetadata(0.0));
        public double VinACvalley
        {
            get { return (double)GetValue(Single.VinACvalleyProperty); }
            set { SetValue(Single.VinACvalleyProperty, value); }
        }

        public static readonly DependencyProperty VominProperty = DependencyProperty.Register
            ("Vomin", typeof(double), typeof(Single), new PropertyMetadata(2.0));
        public double Vomin
        {
            get { return (double)GetValue(Single.VominProperty); }
            set { SetValue(Single.VominProperty, value); }
        }

        public static readonly DependencyProperty VomaxProperty = DependencyProperty.Register
            ("Vomax", typeof(double), typeof(Single), new PropertyMetadata(15.0));
        public double Vomax
        {
            get { return (double)GetValue(Single.VomaxProperty); }
            set { SetValue(Single.VomaxProperty, value); }
        }

        public static readonly DependencyProperty VoDCminProperty = DependencyProperty.Register
            ("VoDCmin", typeof(double), typeof(Single), new PropertyMetadata(2.0));
        public double VoDCmin
        {
            get { return (double)GetValue(Single.VoDCminProperty); }
            set { SetValue(Single.VoDCminProperty, value); }
        }

        public static readonly DependencyProperty VoDCmaxProperty = DependencyProperty.Register
            ("VoDCmax", typeof(double), typeof(Single), new PropertyMetadata(15.0));
        public double VoDCmax
        {
            get { return (double)GetValue(Single.VoDCmaxProperty); }
            set { SetValue(Single.VoDCmaxProperty, value); }
        }

        public static readonly DependencyProperty VoACpkProperty = DependencyProperty.Register
            ("VoACpk", typeof(double), typeof(Single), new PropertyMetadata(0.0));
        public double VoACpk
        {
            get { return (double)GetValue(Single.VoACpkProperty); }
            set { SetValue(Single.VoACpkProperty, value); }
        }

        public static readonly DependencyProperty VoACvalleyProperty = DependencyProperty.Register
            ("VoACvalley", typeof(double), typeof(Single), new PropertyMetadata(0.0));
        public double VoACvalley
        {
            get { return (double)GetValue(Single.VoACvalleyProperty); }
            set { SetValue(Single.VoACvalleyProperty, value); }
        }


        //Solution size x & y
        public static readonly DependencyProperty SolutionXProperty = DependencyProperty.Register
            ("SolutionX", typeof(double), typeof(Single), new PropertyMetadata(1.0));
        /// <summary>
        /// Footprint values are held in inches with default 1. The mm setting changes only how the
        /// dialog shows and reads them.
        /// </summary>
        public double SolutionX
        {
            get { return (double)GetValue(Single.SolutionXProperty); }
            set { SetValue(Single.SolutionXProperty, value); }
        }

        public static readonly DependencyProperty SolutionYProperty = DependencyProperty.Register
            ("SolutionY", typeof(double), typeof(Single), new PropertyMetadata(1.0));
        public double SolutionY
        {
            get { return (double)GetValue(Single.SolutionYProperty); }
            set { SetValue(Single.SolutionYProperty, value); }
        }

        public static readonly DependencyProperty SolutionAreaProperty = DependencyProperty.Register
            ("SolutionArea", typeof(double), typeof(Single), new PropertyMetadata(1.0));
        /// <summary>
        /// Area in square inches, default 1, converted with 645.16 in mm mode.
        /// </summary>
        public double SolutionArea
        {
            get { return (double)GetValue(Single.SolutionAreaProperty); }
            set { SetValue(Single.SolutionAreaProperty, value); }
        }

        
        //Topology
        public static readonly DependencyProperty TopologyProperty = DependencyProperty.Register
            ("Topology", typeof(string), typeof(Single), new PropertyMetadata("All"));
        /// <summary>
        /// Set from the dialog's selected value. The isolation marker depends on the selected
        /// item's Name, not on this string.
        /// </summary>
        public string Topology
        {
            get { return (string)GetValue(Single.TopologyProperty); }
            set { SetValue(Single.TopologyProperty, value); }
        }

        public static readonly DependencyProperty CTypeProperty = DependencyProperty.Register
            ("CType", typeof(string), typeof(Single), new PropertyMetadata("All"));
        public string CType
        {
            get { return (string)GetValue(Single.CTypeProperty); }
            set { SetValue(Single.CTypeProperty, value); }
        }

        //GalroNia PartNumber Property
        public static readonly DependencyProperty LTPCADPathProperty =
            DependencyProperty.Register("LTPCADPath", typeof(string), typeof(Single));
        /// <summary>
        /// Registered with no default, so it is null until set. CADbutton_Click treats null and
        /// empty the same way.
        /// </summary>
        public string LTPCADPath
        {
            get { return (string)GetValue(Single.LTPCADPathProperty); }
            set { SetValue(Single.LTPCADPathProperty, value); }
        }

        //LTSpice file path Property
        public static readonly DependencyProperty LTSpicePathProperty =
            DependencyProperty.Register
                ("LTSpicePath", typeof(string), typeof(Single));
        /// <summary>
        /// Registered with no default, so it is null until set. Spicebutton_Click treats null and
        /// empty the same way.
        /// </summary>
        public string LTSpicePath
        {
            get { return (string)GetValue(Single.LTSpicePathProperty); }
            set { SetValue(Single.LTSpicePathProperty, value); }
        }

        #endregion

        #region Techniques to moving the control
        /// <summary>
        /// Raised when a drag finishes, after LeftAfterDrag and TopAfterDrag are recorded; it
        /// bubbles with this block as the source.
        /// </summary>
        public static readonly RoutedEvent ConverterDragComplete_Event = EventManager.RegisterRoutedEvent("ConverterDragComplete", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Single));
        /// <summary>
        /// Raised when a resize finishes, after both the size and position values are recorded.
        /// </summary>
        public static readonly RoutedEvent ConverterResizeComplete_Event = EventManager.RegisterRoutedEvent
            ("ConverterResizeComplete", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Single));

        /// <summary>
        /// Raised on every drag step, unlike the two completion events above.
        /// </summary>
        public static readonly RoutedEvent ConverterBeingDragged_Event =
            EventManager.RegisterRoutedEvent("ConverterBeingDragged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Single));
        #endregion

        /// <summary>
        /// Before/after geometry written by the drag and resize handlers. The constructor sets each
        /// before/after pair from the same value.
        /// </summary>
        public double TopBeforeDrag{get;set;}

        public double LeftBeforeDrag{get;set;}

        public double TopAfterDrag{get;set;}

        public double LeftAfterDrag{get;set;}
        
        public double HeightBeforeResize{get;set;}

        public double HeightAfterResize{get;set;}

        public double WidthBeforeResize{get;set;}

        public double WidthAfterResize{get;set;}

        /// <summary>
        /// True after construction and toggled by OnClick together with the enable button's colour.
        /// </summary>
        public bool EnableStatus { get ; set; }

        /// <summary>
        /// False after construction and set to true only when the isolated topology item is
        /// confirmed in the dialog.
        /// </summary>
        public bool IsolateStatus { get; set; }

        /// <summary>
        /// Mirrors which efficiency radio button was last confirmed; the constructor starts it at
        /// true.
        /// </summary>
        public bool UseNomEff { get; set; }

        /// <summary>
        /// The efficiency shown on the label. It is 0 until the dialog is confirmed with one of the
        /// radio buttons checked.
        /// </summary>
        public double Eff { get; set; }

        /// <summary>
        /// Pointer position relative to this control, taken when a body drag starts.
        /// </summary>
        private Point CursorLocation { get; set; }

        //Main window of the application, used for cursor state, snapping and scrolling
        private MainWindow lMainWindow { get; set; }
 
        #region Input & Output Dependency Property

        /// <summary>
        /// Hooks the terminal buttons' Click events so each raises its own bubbling terminal event.
        /// The hooks are skipped when the named buttons are null.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (this.InputTerminalButton != null)
            {
                InputTerminalButton.Click += new RoutedEventHandler(InputTerminal_Click);
            }
            if (this.OutputTerminalButton != null)
            {
                OutputTerminalButton.Click += new RoutedEventHandler(OutputTerminal_Click);
            }
        }

        /// <summary>
        /// From the hand or arrow state, both cursors become the crosshair. Any other cursor, such
        /// as the resize cursor, is left alone.
        /// </summary>
        private void TerminalMouseEnter(object sender, MouseEventArgs e)
        {
            //Change cursor to cross only when mode is designing(not wiring)
            if (lMainWindow.Cursor == Cursors.Hand || (lMainWindow.Cursor == Cursors.Arrow && lMainWindow.Cursor != Cursors.Pen))
            {
                lMainWindow.Cursor = Cursors.Cross;
                BaseThumb.Cursor = Cursors.Cross;
            }
        }

        /// <summary>
        /// Restores the arrow only while the crosshair is showing and lMainWindow.Mode is not
        /// "Wiring", so the crosshair stays after the pointer leaves a terminal in that mode.
        /// </summary>
        private void TerminalMouseLeave(object sender, MouseEventArgs e)
        {
            if (lMainWindow.Cursor == Cursors.Cross && lMainWindow.Cursor != Cursors.Pen && lMainWindow.Mode != "Wiring")
            {
                lMainWindow.Cursor = Cursors.Arrow;
                BaseThumb.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Re-raises the terminal click as InputTerminal_ClickEvent with this block as the source,
        /// for an ancestor to act on.
        /// </summary>
        private void InputTerminal_Click(object sender, RoutedEventArgs e)
        {
            RoutedEventArgs lInputTerumnialClickEventArg = new RoutedEventArgs(Single.InputTerminal_ClickEvent, this);
            this.RaiseEvent(lInputTerumnialClickEventArg);
        }

        /// <summary>
        /// Same as the input terminal, raised as OutputTerminal_ClickEvent.
        /// </summary>
        private void OutputTerminal_Click(object sender, RoutedEventArgs e)
        {
            RoutedEventArgs lOutputTerminalClickEventArg = new RoutedEventArgs(Single.OutputTerminal_ClickEvent, this);
            this.RaiseEvent(lOutputTerminalClickEventArg);
        }

        //Register routed event for left click
        public static readonly RoutedEvent InputTerminal_ClickEvent =
            EventManager.RegisterRoutedEvent("InputTerminalClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Single));
        /// <summary>
        /// Input and output terminal clicks use separate events so handlers can tell the two ends
        /// apart.
        /// </summary>
        public static readonly RoutedEvent OutputTerminal_ClickEvent =
            EventManager.RegisterRoutedEvent("OutputTerminalClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Single));

        //Register routed event for cilcking the control
        public static readonly RoutedEvent ConverterMouseDown_Event =
            EventManager.RegisterRoutedEvent("ConverterMouseDown", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Single));
        /// <summary>
        /// Raised when the CAD file cannot be opened directly, so a handler up the tree can
        /// respond.
        /// </summary>
        public static readonly RoutedEvent CADButton_ClickEvent =
            EventManager.RegisterRoutedEvent("CADButtonClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Single));
        /// <summary>
        /// Raised when the Spice file cannot be opened directly, mirroring CADButton_ClickEvent.
        /// </summary>
        public static readonly RoutedEvent SpiceButton_ClickEvent =
            EventManager.RegisterRoutedEvent("SpiceButtonClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Single));

        /// <summary>
        /// Fires ConverterMouseDown_Event only for presses over the body thumb. The original mouse
        /// event is not marked handled, so BaseThumb still starts its drag.
        /// </summary>
        private void ConverterMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (this.BaseThumb.IsMouseOver)
            {
                //RaiseEvent example - if there are any functions needed to call specific controls.. (original)
                RoutedEventArgs lConverterMouseDownEventArgs = new RoutedEventArgs(Single.ConverterMouseDown_Event, this);
                this.RaiseEvent(lConverterMouseDownEventArgs);
            }
        }

        private int ConverterBoolToInt(bool expression)
        {
            if (expression) return 1;
            else return 0;
        }

        /// <summary>
        /// Opens the file at LTPCADPath with Process.Start when the path is set and the file
        /// exists. A null or empty path, a missing file, or an exception from Process.Start all
        /// raise CADButton_ClickEvent instead, leaving the response to an ancestor.
        /// </summary>
        private void CADbutton_Click(object sender, RoutedEventArgs e)
        {
            if (LTPCADPath != null && LTPCADPath != string.Empty)
            {
                if (System.IO.File.Exists(LTPCADPath))
                {
                    try
                    {
                        System.Diagnostics.Process.Start(LTPCADPath);
                    }
                    catch
                    {
                        RoutedEventArgs ltpcadButtonClickEventArgs = new RoutedEventArgs(Single.CADButton_ClickEvent, this);
                        this.RaiseEvent(ltpcadButtonClickEventArgs);
                    }
                }
                else
                {
                    RoutedEventArgs ltpcadButtonClickEventArgs = new RoutedEventArgs(Single.CADButton_ClickEvent, this);
                    this.RaiseEvent(ltpcadButtonClickEventArgs);
                }
            }
            else
            {
                RoutedEventArgs ltpcadButtonClickEventArgs = new RoutedEventArgs(Single.CADButton_ClickEvent, this);
                this.RaiseEvent(ltpcadButtonClickEventArgs);
            }
        }

        /// <summary>
        /// Uses the same three-way fallback as CADbutton_Click, for LTSpicePath and
        /// SpiceButton_ClickEvent.
        /// </summary>
        private void Spicebutton_Click(object sender, RoutedEventArgs e)
        {
            if (LTSpicePath != null && LTSpicePath != string.Empty)
            {
                if (System.IO.File.Exists(LTSpicePath))
                {
                    try
                    {
                        System.Diagnostics.Process.Start(LTSpicePath);
                    }
                    catch
                    {
                        RoutedEventArgs spicebuttonclickappearanceEventArgs = new RoutedEventArgs(Single.SpiceButton_ClickEvent, this);
                        this.RaiseEvent(spicebuttonclickappearanceEventArgs);
                    }
                }
                else
                {
                    RoutedEventArgs spicebuttonclickappearanceEventArgs = new RoutedEventArgs(Single.SpiceButton_ClickEvent, this);
                    this.RaiseEvent(spicebuttonclickappearanceEventArgs);
                }
            }
            else
            {
                RoutedEventArgs spicebuttonclickappearanceEventArgs = new RoutedEventArgs(Single.SpiceButton_ClickEvent, this);
                this.RaiseEvent(spicebuttonclickappearanceEventArgs);
            }
        }

        #endregion
    }
}
