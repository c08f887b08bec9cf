/*
 * Hosts one editable system diagram on a canvas and keeps a shared properties panel in step with
 * what is selected. The constructor attaches routed-event handlers to the tab, so events raised by
 * parts, terminals, wires and symbols inside it reach one set of handlers. It also styles the
 * helper symbols (wire preview, summary report, drag-select box) and loads the panel's default
 * colours from saved settings. The two selection collections re-run UpdatePropertiesExpander on
 * every change, and that method hides every panel section before it shows the ones for a single
 * selected part or symbol. The display-setting check boxes control which symbols and converter
 * labels are visible. Two handlers start outside programs for a part: GalroNia, with either a
 * linked design or a converter spec written as XML, and the part's simulator schematic.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Serialization;

namespace PellaRen
{
    /// <summary>
    /// Interaction logic for SystemTab.xaml
    /// </summary>
    public partial class SystemTab : TabItem
    {
        /// <summary>
        /// Window that created the tab; the constructor sets it once.
        /// </summary>
        private MainWindow mainWindow;

        /// <summary>
        /// Builds the tab in this order: the XAML elements, then the tab identity, then the event
        /// wiring, then the helper-symbol styling, and last the properties panel and its defaults.
        /// Field initializers have already run, so addPart, wireToDraw, currentWire, summaryReport
        /// and dragSelect exist before the body touches them.
        /// </summary>
        public SystemTab(MainWindow m, string headerName, int IDArg)
        {
            // Must run first, because headerLabel, headerTextBox, PropertiesExpander, systemCanvas
            // and the scroll viewer are null until the XAML is loaded.
            InitializeComponent();
            mainWindow = m;
            this.headerLabel.Content = headerName;
            this.headerTextBox.Text = headerName;
            // The placeholder part and wire get the negative IDs -1 and -2, so an ID lookup
            // matches them only when asked for exactly those values.
            addPart.ID = -1;
            wireToDraw.ID = -2;

            ID = IDArg;

            //Part click and drag event handlers
            this.AddHandler(BasePart.ClickPart_Event, new RoutedEventHandler(ClickPart));
            // A handler added to the tab runs for these events as they route through it from any
            // child element, so one registration covers every part on the canvas, including parts
            // added later.
            this.AddHandler(BasePart.DragPart_Event, new RoutedEventHandler(DragPart));
            this.AddHandler(BasePart.MoveEnd_Event, new RoutedEventHandler(MoveEnd));
            this.AddHandler(BasePart.Resize_Event, new RoutedEventHandler(ResizePart));
            this.AddHandler(BasePart.ResizeEnd_Event, new RoutedEventHandler(ResizeEnd));
            this.AddHandler(BasePart.MouseEnter_Event, new RoutedEventHandler(BasePartTooltip));
            this.AddHandler(BasePart.DoubleClick_Event, new RoutedEventHandler(ExpandProperties));
            this.AddHandler(BasePart.LaunchGalroNia_Event, new RoutedEventHandler(LaunchGalroNia));
            this.AddHandler(BasePart.LaunchLTspice_Event, new RoutedEventHandler(LaunchLTspice));

            //hook up terminal boxes
            this.AddHandler(Terminal.TerminalClick_Event, new RoutedEventHandler(TerminalClick));

            //wire event handlers
            this.AddHandler(Wire.WireClick_Event, new RoutedEventHandler(WireClick));
            // Adjust, delete and move events from every wire come through here, so each wire does
            // not need its own subscription.
            this.AddHandler(Wire.WireAdjust_Event, new RoutedEventHandler(WireAdjust));
            this.AddHandler(Wire.WireDelete_Event, new RoutedEventHandler(WireDelete));
            this.AddHandler(Wire.WireMove_Event, new RoutedEventHandler(WireMove));
            this.AddHandler(Wire.MouseEnter_Event, new RoutedEventHandler(WireTooltip));

            //Symbol event handlers
            this.AddHandler(Symbol.SymbolClick_Event, new RoutedEventHandler(ClickPart));
            // The two line end points and the four rectangle corners each get their own handler,
            // so a drag changes only the chosen point or corner.
            this.AddHandler(Symbol.LineResizePoint1_Event, new RoutedEventHandler(LineResizePoint1));
            this.AddHandler(Symbol.LineResizePoint2_Event, new RoutedEventHandler(LineResizePoint2));
            this.AddHandler(Symbol.LabelBottomRight_Event, new RoutedEventHandler(LabelResizeBottomRight));
            this.AddHandler(Symbol.TextBoxTextChanged_Event, new RoutedEventHandler(UpdatePropertiesExpanderCommentBox));
            // When a label's text box loses focus, UpdateText receives the edited text.
            // TextChanged feeds the comment box in the properties panel while the user is still
            // typing.
            this.AddHandler(Symbol.TextBoxLostFocus_Event, new RoutedEventHandler(UpdateText));
            this.AddHandler(Symbol.RectangleTopLeft_Event, new RoutedEventHandler(RectangleResizeTopLeft));
            this.AddHandler(Symbol.RectangleBottomRight_Event, new RoutedEventHandler(RectangleResizeBottomRight));
            this.AddHandler(Symbol.RectangleBottomLeft_Event, new RoutedEventHandler(RectangleResizeBottomLeft));
            this.AddHandler(Symbol.RectangleTopRight_Event, new RoutedEventHandler(RectangleResizeTopRight));
            // Symbol move and move-end events reuse DragPart and MoveEnd, just as symbol clicks
            // reuse ClickPart, so parts and symbols are moved by the same code.
            this.AddHandler(Symbol.SymbolMove_Event, new RoutedEventHandler(DragPart));
            this.AddHandler(Symbol.SymbolMoveEnd_Event, new RoutedEventHandler(MoveEnd));
            this.AddHandler(Symbol.SymbolResizeEnd_Event, new RoutedEventHandler(SymbolResizeEnd));

            //Properties Expander Event Handler
            this.AddHandler(PropertyStackPanel.DisplaySettingsChanged_Event, new RoutedEventHandler(AdjustDisplaySettings));

            //Create a summaryReport
            currentWire.Line.Stroke = Brushes.Green;
            // The wire preview is drawn green and 3 units thick. It is hidden from hit testing so
            // it does not catch the clicks meant for the terminals under the cursor, and its
            // rectangle is hidden so only the line shows.
            currentWire.Line.StrokeThickness = 3;
            currentWire.IsHitTestVisible = false;
            currentWire.Rectangle.Visibility = Visibility.Hidden;

            // The summary report is a label symbol. For labels, thickness holds the font size,
            // which is why it is 24 like both font sizes. The properties panel later shows
            // thickness in its font-size box.
            summaryReport.SubType = SubType.SummaryReport;
            summaryReport.TextBlock.FontSize = 24;
            summaryReport.TextBox.FontSize = 24;
            summaryReport.thickness = 24;
            summaryReport.Line.Visibility = Visibility.Hidden;
            summaryReport.Rectangle.Visibility = Visibility.Hidden;
            summaryReport.Label.Visibility = Visibility.Visible;

            //Move the summaryReport to the top left corner of the canvas
            Canvas.SetLeft(summaryReport, 0);
            Canvas.SetTop(summaryReport, 0);

            // The drag-select box also ignores hit testing, so the mouse keeps reaching the parts
            // beneath it while the box is dragged. Its line is hidden, leaving the rectangle
            // outline.
            dragSelect.IsHitTestVisible = false;
            dragSelect.Line.Visibility = Visibility.Hidden;

            // Any add, remove or clear in either selection collection rebuilds the properties
            // panel through UpdatePropertiesExpander.
            selectedParts.CollectionChanged += UpdatePropertiesExpander;
            selectedSymbols.CollectionChanged += UpdatePropertiesExpander;

            //Populate the properties window in the same order everytime
            PropertiesExpander.Content = new PropertyStackPanel(this);
            // Content was assigned on the line above, so this cast returns that same panel.
            PropertyStackPanel x = PropertiesExpander.Content as PropertyStackPanel;

            //Set all defaults.
            System.Drawing.Color c = Properties.Settings.Default.BackgroundColor;
            x.ColorPickerDefaultBackgroundColor.SelectedColor = System.Windows.Media.Color.FromArgb(c.A, c.R, c.G, c.B);
            // Only the background colour is applied to the canvas at once. The other defaults
            // below just fill their pickers.
            this.systemCanvasScrollViewer.Background = new System.Windows.Media.SolidColorBrush(x.ColorPickerDefaultBackgroundColor.SelectedColor);

            c = Properties.Settings.Default.TextFontColor;
            x.ColorPickerDefaultTextFontColor.SelectedColor = System.Windows.Media.Color.FromArgb(c.A, c.R, c.G, c.B);

            c = Properties.Settings.Default.PowerColor;
            x.ColorPickerDefaultPowerSourceColor.SelectedColor = System.Windows.Media.Color.FromArgb(c.A, c.R, c.G, c.B);

            c = Properties.Settings.Default.ConverterColor;
            x.ColorPickerDefaultConverterColor.SelectedColor = System.Windows.Media.Color.FromArgb(c.A, c.R, c.G, c.B);

            c = Properties.Settings.Default.LDOColor;
            x.ColorPickerDefaultLDOColor.SelectedColor = System.Windows.Media.Color.FromArgb(c.A, c.R, c.G, c.B);

            c = Properties.Settings.Default.CapacitorColor;
            x.ColorPickerDefaultCapacitorColor.SelectedColor = System.Windows.Media.Color.FromArgb(c.A, c.R, c.G, c.B);

            c = Properties.Settings.Default.ResistorColor;
            x.ColorPickerDefaultResistorColor.SelectedColor = System.Windows.Media.Color.FromArgb(c.A, c.R, c.G, c.B);

            c = Properties.Settings.Default.LoadColor;
            x.ColorPickerDefaultLoadColor.SelectedColor = System.Windows.Media.Color.FromArgb(c.A, c.R, c.G, c.B);

            c = Properties.Settings.Default.NetColor;
            x.ColorPickerDefaultNetColor.SelectedColor = System.Windows.Media.Color.FromArgb(c.A, c.R, c.G, c.B);
        }

        /// <summary>
        /// Identifier of this tab, passed in when the tab is built.
        /// </summary>
        int _ID = 0;
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        /// The public field and the PartIndex property read and write the same counter.
        /// </summary>
        public int PartIDIndex = 0;
        public int PartIndex
        {
            get { return PartIDIndex; }
            set { PartIDIndex = value; }
        }

        private ObservableCollection<BasePart> _selectedParts = new ObservableCollection<BasePart>();
        /// <summary>
        /// Replacing the whole collection through this setter writes the new selection to the debug
        /// log, or notes that it was cleared when the collection is empty.
        /// </summary>
        public ObservableCollection<BasePart> selectedParts
        {
            get { return _selectedParts; }
            set 
            { 
                _selectedParts = value;
                if (_selectedParts.Count > 0)
                {
                    MainWindow.debugWrite("Selected Parts:\r\n");
                    foreach (BasePart p in _selectedParts)
                        MainWindow.debugWrite("\t" + p.SubType.ToString() + " " + p.ID + "\r\n");
                }
                else
                    MainWindow.debugWrite("Selected Parts Cleared\r\n");
            }
        }
        /// <summary>
        /// Parts collected during a drag select, kept apart from the observable selection.
        /// </summary>
        private List<BasePart> dragSelectParts = new List<BasePart>();

        private ObservableCollection<Symbol> _selectedSymbols = new ObservableCollection<Symbol>();
        /// <summary>
        /// The setter logs the symbols like selectedParts does. When exactly one symbol and no part
        /// is selected, it also retitles the panel with the symbol's subtype.
        /// </summary>
        public ObservableCollection<Symbol> selectedSymbols
        {
            get { return _selectedSymbols; }
            set
            {
                _selectedSymbols = value;
                if (_selectedSymbols.Count > 0)
                {
                    MainWindow.debugWrite("Selected Symbols:\r\n");
                    foreach (Symbol s in _selectedSymbols)
                        MainWindow.debugWrite("\t" + s.SubType.ToString() + " " + s.ID + "\r\n");
                    // Only the title is set here. The other sections are left as they are until
                    // UpdatePropertiesExpander runs.
                    if (_selectedSymbols.Count == 1 && selectedParts.Count == 0)
                    {
                        PropertyStackPanel x = PropertiesExpander.Content as PropertyStackPanel;
                        x.Title.Text = selectedSymbols[0].SubType.ToString();
                        x.Title.Background = System.Windows.Media.Brushes.White;
                    }
                }
                else
                    MainWindow.debugWrite("Selected Symbols Cleared\r\n");
            }
        }
        private List<Symbol> dragSelectSymbols = new List<Symbol>();
        /// <summary>
        /// Helper elements shared by the tab's editing handlers. Each is created once with the tab
        /// and styled in the constructor.
        /// </summary>
        public BasePart addPart = new BasePart();
        public Symbol addSymbol = new Symbol();
        public Symbol summaryReport = new Symbol();
        public Wire wireToDraw = new Wire();
        public Symbol currentWire = new Symbol();
        public Symbol dragSelect = new Symbol();

        /// <summary>
        /// These totals start as NaN. NaN fails every comparison, including with itself, so code
        /// reading them must test with double.IsNaN.
        /// </summary>
        public double totalPowerIn = double.NaN;
        public double totalPowerLoss = double.NaN;
        public double totalSolutionSize = double.NaN;
        /// <summary>
        /// Zoom factor of the canvas; 1.0 is unscaled.
        /// </summary>
        public double zoom = 1.0;

        /// <summary>
        /// Undo and redo history for this tab only. Each tab has its own history.
        /// </summary>
        public UndoRedo undoRedoStack = new UndoRedo();

        public int splitWireIndex = -1;

        /// <summary>
        /// Returns the element on the canvas with a particular ID
        /// </summary>
        /// <returns>returns part if found, else returns null</returns>
        public BaseUIElement FindPartByID(int ID)
        {
            // Scans the canvas children in drawing order and returns the first match, so if two
            // elements share an ID the earlier one wins. The foreach casts every child to
            // BaseUIElement, so the canvas must hold only such elements.
            foreach (BaseUIElement be in systemCanvas.Children)
                if (be.ID == ID) return be;
            return null;
        }

        public List<BaseUIElement> allParts = new List<BaseUIElement>();
        /// <summary>
        /// Same linear search as FindPartByID, but over the allParts list rather than the canvas,
        /// so it finds only elements that were added to that list.
        /// </summary>
        public BaseUIElement FindAllPartByID(int ID)
        {
            foreach (BaseUIElement be in allParts)
                if (be.ID == ID) return be;
            return null;
        }


        /// <summary>
        /// Returns a list of wires that are of a particular net.
        /// </summary>
        /// <returns>Wires of the net</returns>
        public List<Wire> GetNetWires(int Net)
        {
            // Collects every wire on the canvas whose Net equals the argument, in canvas order. It
            // returns an empty list, never null, when none match.
            List<Wire> returnNetWires = new List<Wire>();
            foreach (BaseUIElement be in systemCanvas.Children)
                if (be.Type == GeneralType.Wire)
                {
                    Wire w = be as Wire;
                    if (w.Net == Net)
                        returnNetWires.Add(w);
                }
            return returnNetWires;
        }

        /// <summary>
        /// Double-click handler. It opens the panel if it is closed and focuses the name box with
        /// its text selected, so typing replaces the name at once.
        /// </summary>
        public void ExpandProperties(Object source, RoutedEventArgs e)
        {
            PropertyStackPanel x = PropertiesExpander.Content as PropertyStackPanel;
            //if not already opened then open it
            if (!PropertiesExpander.IsExpanded)
            {
                PropertiesExpander.IsExpanded = true;
                // Marks that the double click opened the panel, so the next selection change
                // closes it again instead of refilling it.
                x.doubleClickedOpen = true;
            }
            x.TextBoxName.Focus();
            x.TextBoxName.SelectAll();
        }

        /// <summary>
        /// Runs on every change to either selection collection. It clears the panel first, so with
        /// no selection, or with more than one item selected, every section stays hidden. With
        /// exactly one part, or exactly one symbol, only that item's sections are shown. For
        /// example, one converter selected with no symbols shows the basics plus the converter
        /// input and output sections.
        /// </summary>
        public void UpdatePropertiesExpander(Object source, EventArgs e)
        {
            PropertyStackPanel x = PropertiesExpander.Content as PropertyStackPanel;

            //clear the properties expander
            PropertiesExpanderCollapseAll();

            // A flag set by a double click is used up by a single selection change: the panel
            // closes and the flag is cleared.
            if (x.doubleClickedOpen)
            {
                PropertiesExpander.IsExpanded = false;
                x.doubleClickedOpen = false;
            }
            else
            {
                //determine what gets updated in expander
                if (selectedParts.Count == 1 && selectedSymbols.Count == 0)
                {
                    x.part = selectedParts[0];
                    x.symbol = null;
                    PropertiesExpanderShowPartBasics();
                    // A part subtype not listed below gets only the basic name and comment
                    // sections.
                    if (x.part.SubType == SubType.Converter)
                        PropertiesExpanderShowConverter();
                    else if (x.part.SubType == SubType.Load)
                        PropertiesExpanderShowLoad();
                    else if (x.part.SubType == SubType.Power)
                        PropertiesExpanderShowPower();
                    else if (x.part.SubType == SubType.LDO)
                        PropertiesExpanderShowLDO();
                    else if (x.part.SubType == SubType.Resistor)
                        PropertiesExpanderShowResistor();
                    else if (x.part.SubType == SubType.Net)
                        PropertiesExpanderShowNet();
                    else if (x.part.SubType == SubType.Capacitor)
                        PropertiesExpanderShowCapacitor();
                }
                else if (selectedSymbols.Count == 1 && selectedParts.Count == 0)
                {
                    x.symbol = selectedSymbols[0];
                    x.part = null;
                    x.Visibility = Visibility.Visible;
                    x.StackPanelSymbolColor.Visibility = Visibility.Visible;
                    x.StackPanelTitle.Visibility = Visibility.Visible;
                    x.SymbolComments.Visibility = Visibility.Visible;

                    x.Title.Text = x.symbol.SubType.ToString();
                    x.Title.Foreground = x.symbol.color;
                    x.Title.Background = System.Windows.Media.Brushes.White;

                    // The as-cast gives null for a brush that is not a SolidColorBrush, and
                    // reading .Color then throws, so symbol colours must be solid brushes.
                    x.ColorPickerSymbol.SelectedColor = (x.symbol.color as SolidColorBrush).Color;
                    if (x.symbol.SubType == SubType.Label || x.symbol.SubType == SubType.SummaryReport)
                    {
                        x.StackPanelText.Visibility = Visibility.Visible;
                        // For text symbols, thickness holds the font size. The combo box selects
                        // it only if one of its items equals the value.
                        x.ComboBoxTextFontSize.SelectedItem = x.symbol.thickness;
                        // Skipped while the comment box has focus, so a refresh during typing does
                        // not overwrite what the user is entering.
                        if (!x.SymbolComments.IsFocused)
                            x.SymbolComments.Text = x.symbol.comments;

                        if (x.symbol.SubType == SubType.SummaryReport)
                        {
                            // The summary report has the text settings, but its comment box is
                            // hidden.
                            x.SymbolComments.Visibility = Visibility.Hidden;
                        }
                    }
                    else if (x.symbol.SubType == SubType.Line)
                    {
                        x.StackPanelSymbolStrokeThickness.Visibility = Visibility.Visible;
                        x.StackPanelSymbolStyle.Visibility = Visibility.Visible;
                        x.StackPanelLineCap1.Visibility = Visibility.Visible;
                        x.StackPanelLineCap2.Visibility = Visibility.Visible;
                        // The cap settings are stored as combo-box indexes and written straight
                        // back as SelectedIndex.
                        x.ComboBoxLineCap1.SelectedIndex = x.symbol.startCap;
                        x.ComboBoxLineCap2.SelectedIndex = x.symbol.endCap;
                        x.ComboBoxSymbolStrokeThickness.SelectedItem = x.symbol.thickness;
                        x.ComboBoxSymbolStyle.SelectedIndex = 0;
                        // The dash pattern is matched by its string form: {5, 2} selects style 1,
                        // {1, 3} selects style 2, and any other pattern, including none, stays at
                        // style 0.
                        if (x.symbol.dash.ToString() == new DoubleCollection { 5, 2 }.ToString())
                            x.ComboBoxSymbolStyle.SelectedIndex = 1;
                        else if (x.symbol.dash.ToString() == new DoubleCollection { 1, 3 }.ToString())
                            x.ComboBoxSymbolStyle.SelectedIndex = 2;
                    }
                    else if (x.symbol.SubType == SubType.Rectangle)
                    {
                        // Rectangles get the same thickness and style controls as lines, but no
                        // end caps.
                        x.StackPanelSymbolStrokeThickness.Visibility = Visibility.Visible;
                        x.StackPanelSymbolStyle.Visibility = Visibility.Visible;
                        x.ComboBoxSymbolStrokeThickness.SelectedItem = x.symbol.thickness;
                        x.ComboBoxSymbolStyle.SelectedIndex = 0;
                        if (x.symbol.dash.ToString() == new DoubleCollection { 5, 2 }.ToString())
                            x.ComboBoxSymbolStyle.SelectedIndex = 1;
                        else if (x.symbol.dash.ToString() == new DoubleCollection { 1, 3 }.ToString())
                            x.ComboBoxSymbolStyle.SelectedIndex = 2;
                    }
                }
            }
        }

        /// <summary>
        /// Shows only the title and the display-settings section, and opens the panel. The debug
        /// box is ticked when debug mode is on, but it is never unticked here.
        /// </summary>
        public void PropertyExpanderSettings()
        {
            PropertyStackPanel x = PropertiesExpander.Content as PropertyStackPanel;

            PropertiesExpanderCollapseAll();
            PropertiesExpander.IsExpanded = true;
            x.Visibility = Visibility.Visible;
            x.StackPanelTitle.Visibility = Visibility.Visible;
            x.StackPanelSettings.Visibility = Visibility.Visible;
            x.Title.Text = "Display Settings";
            x.Title.Background = Brushes.White;
            if (MainWindow.debugMode)
                x.CheckBoxDebug.IsChecked = true;
        }

        /// <summary>
        /// Returns the panel to a blank state: every section hidden, scrolled to the top, and a
        /// black title. Each Show method builds on this, so sections from the previous selection do
        /// not remain.
        /// </summary>
        protected void PropertiesExpanderCollapseAll()
        {
            PropertyStackPanel x = PropertiesExpander.Content as PropertyStackPanel;
            x.Visibility = Visibility.Hidden;
            x.StackPanelTitle.Visibility = Visibility.Hidden;
            x.StackPanelBasePart.Visibility = Visibility.Hidden;
            x.StackPanelConverter.Visibility = Visibility.Hidden;
            x.StackPanelConverterOutput.Visibility = Visibility.Hidden;
            x.StackPanelPower.Visibility = Visibility.Hidden;
            x.StackPanelLoad.Visibility = Visibility.Hidden;
            x.StackPanelResistor.Visibility = Visibility.Hidden;
            x.StackPanelComments.Visibility = Visibility.Hidden;
            x.StackPanelSymbolColor.Visibility = Visibility.Hidden;
            x.StackPanelSymbolStrokeThickness.Visibility = Visibility.Hidden;
            x.StackPanelSymbolStyle.Visibility = Visibility.Hidden;
            x.StackPanelText.Visibility = Visibility.Hidden;
            x.StackPanelLineCap1.Visibility = Visibility.Hidden;
            x.StackPanelLineCap2.Visibility = Visibility.Hidden;
            x.StackPanelSummaryReport.Visibility = Visibility.Hidden;
            x.StackPanelSettings.Visibility = Visibility.Hidden;
            x.StackPanelCommentsAsLabel.Visibility = Visibility.Hidden;
            x.ButtonSwitchVisualConverter.Visibility = Visibility.Hidden;

            UpdatePropertiesExpanderScrolling();
            x.ScrollViewerPropertiesExpander.ScrollToVerticalOffset(0);

            x.Title.Foreground = Brushes.Black;
        }

        /// <summary>
        /// Shows the name and comment sections shared by every part. The title takes the part's
        /// rectangle fill as its background, so the header matches the part's colour on the canvas.
        /// </summary>
        protected void PropertiesExpanderShowPartBasics()
        {
            PropertyStackPanel x = PropertiesExpander.Content as PropertyStackPanel;
            x.Visibility = Visibility.Visible;
            x.StackPanelBasePart.Visibility = Visibility.Visible;
            x.StackPanelTitle.Visibility = Visibility.Visible;
            x.StackPanelComments.Visibility = Visibility.Visible;

            x.Title.Text = x.part.SubType.ToString();
            x.Title.Background = x.part.Rectangle.Fill;
            x.TextBoxName.Text = x.part.name;
            x.TextBoxComments.Text = x.part.comments;
        }

        /// <summary>
        /// All three voltage radio buttons are cleared first, then one is set from ResistorType: 0
        /// selects typical, 1 minimum, 2 maximum. Any other value leaves none checked.
        /// </summary>
        protected void PropertiesExpanderShowPower()
        {
            PropertiesExpanderSlimBasicProperties();
            PropertiesExpanderNameVisualOption();
            PropertyStackPanel x = PropertiesExpander.Content as PropertyStackPanel;

            x.StackPanelPower.Visibility = Visibility.Visible;
            x.RadioButtonVMin.IsChecked = false;
            x.RadioButtonVTyp.IsChecked = false;
            x.RadioButtonVMax.IsChecked = false;
            if (x.part.ResistorType == 0)
                x.RadioButtonVTyp.IsChecked = true;
            else if (x.part.ResistorType == 1)
                x.RadioButtonVMin.IsChecked = true;
            else if (x.part.ResistorType == 2)
                x.RadioButtonVMax.IsChecked = true;

            // Output limits are read only when the source has exactly one output terminal.
            // Otherwise the boxes keep their previous text.
            if (x.part.OutputTerminals.Children.Count == 1)
            {
                Terminal t = x.part.OutputTerminals.Children[0] as Terminal;
                x.TextBoxPowerVoutMin.Text = t.voutMin.ToString();
                x.TextBoxPowerVoutTyp.Text = t.vout.ToString();
                x.TextBoxPowerVoutMax.Text = t.voutMax.ToString();
                x.TextBoxPowerIoutMax.Text = t.ioutMax.ToString();
            }
        }

        /// <summary>
        /// Fills the converter view: the wide basics, the IC fields, the input range and then the
        /// outputs. The input range boxes start pale turquoise and turn navajo white when the
        /// present input voltage is outside the range.
        /// </summary>
        protected void PropertiesExpanderShowConverter()
        {
            PropertiesExpanderWideBasicProperties();
            PropertiesExpanderNameVisualOption();
            PropertiesExpanderLinkedFiles();
            PropertyStackPanel x = PropertiesExpander.Content as PropertyStackPanel;

            x.StackPanelConverter.Visibility = Visibility.Visible;
            x.StackPanelConverterOutput.Visibility = Visibility.Visible;
            x.TextBoxICPartNumber.Text = x.part.partNumber;
            x.TextBoxSolutionSizeX.Text = x.part.solutionSizex.ToString();
            x.TextBoxSolutionSizeY.Text = x.part.solutionSizey.ToString();
            x.TextBoxSolutionArea.Text = x.part.solutionArea.ToString();
            x.ComboBoxTopology.SelectedIndex = x.part.topology;
            x.ComboBoxConverterType.SelectedIndex = x.part.converterType;

            if (x.part.InputTerminals.Children.Count == 1)
            {
                Terminal t = x.part.InputTerminals.Children[0] as Terminal;
                x.TextBoxVinMin.Text = t.vinMin.ToString();
                x.TextBoxVinMax.Text = t.vinMax.ToString();
                x.TextBoxVinMin.Background = System.Windows.Media.Brushes.PaleTurquoise;
                x.TextBoxVinMax.Background = System.Windows.Media.Brushes.PaleTurquoise;

                if (t.voltage != double.NaN)
                {
                    // Negative rails are tested with the sign reversed. With vinMin 4.5 a voltage
                    // of 3.3 is flagged (3.3 < 4.5). With vinMin -4.5 a voltage of -3.3 is flagged
                    // (-3.3 > -4.5). A voltage of 0 or NaN fails both tests, so nothing is
                    // flagged.
                    if (t.voltage > 0 && t.voltage < t.vinMin || t.voltage < 0 && t.voltage > t.vinMin)
                        x.TextBoxVinMin.Background = System.Windows.Media.Brushes.NavajoWhite;

                    // Same rule for the upper limit. With vinMax 5.5, a voltage of 6 is flagged.
                    // With vinMax -5.5, a voltage of -6 is flagged.
                    if (t.voltage > 0 && t.voltage > t.vinMax || t.voltage < 0 && t.voltage < t.vinMax)
                        x.TextBoxVinMax.Background = System.Windows.Media.Brushes.NavajoWhite;
                }
            }

            // Output terminals are shown by a separate method that the LDO view shares.
            PropertiesExpanderShowConverterOutputs();
        }

        /// <summary>
        /// Same fields and range colouring as the converter view, except that it does not make
        /// StackPanelConverterOutput visible itself before listing the outputs.
        /// </summary>
        protected void PropertiesExpanderShowLDO()
        {
            PropertiesExpanderWideBasicProperties();
            PropertiesExpanderNameVisualOption();
            PropertiesExpanderLinkedFiles();
            PropertyStackPanel x = PropertiesExpander.Content as PropertyStackPanel;

            x.StackPanelConverter.Visibility = Visibility.Visible;
            x.TextBoxICPartNumber.Text = x.part.partNumber;
            x.TextBoxSolutionSizeX.Text = x.part.solutionSizex.ToString();
            x.TextBoxSolutionSizeY.Text = x.part.solutionSizey.ToString();
            x.TextBoxSolutionArea.Text = x.part.solutionArea.ToString();
            x.ComboBoxTopology.SelectedIndex = x.part.topology;
            x.ComboBoxConverterType.SelectedIndex = x.part.converterType;
            double v = double.NaN;
            if (x.part.InputTerminals.Children.Count == 1)
            {
                Terminal t = x.part.InputTerminals.Children[0] as Terminal;
                x.TextBoxVinMin.Text = t.vinMin.ToString();
                x.TextBoxVinMax.Text = t.vinMax.ToString();
                x.TextBoxVinMin.Background = System.Windows.Media.Brushes.PaleTurquoise;
                x.TextBoxVinMax.Background = System.Windows.Media.Brushes.PaleTurquoise;

                if (t.voltage != double.NaN)
                {
                    v = t.voltage;
                    if (t.voltage > 0 && t.voltage < t.vinMin || t.voltage < 0 && t.voltage > t.vinMin)
                        x.TextBoxVinMin.Background = System.Windows.Media.Brushes.NavajoWhite;

                    if (t.voltage > 0 && t.voltage > t.vinMax || t.voltage < 0 && t.voltage < t.vinMax)
                        x.TextBoxVinMax.Background = System.Windows.Media.Brushes.NavajoWhite;
                }
            }
            
            PropertiesExpanderShowConverterOutputs();
        }

        /// <summary>
        /// Applies the tab's display settings: symbols, the summary report, and the converters'
        /// and LDOs' efficiency, power loss and input and output labels show only while their
        /// boxes are ticked.
        /// </summary>
        public void UpdateDisplaySettings()
        {
            // IsChecked is a nullable bool and is compared with false, so an unset check box
            // counts as ticked and its items stay visible.
            PropertyStackPanel psp = PropertiesExpander.Content as PropertyStackPanel;
            // Symbols and the summary report collapse and give up their layout space. Converter
            // labels below are only Hidden, so they keep their space.
            Visibility symbols = psp.CheckBoxSymbolVisibility.IsChecked == false ? Visibility.Collapsed : Visibility.Visible;
            Visibility efficiency = psp.CheckBoxConverterEfficiency.IsChecked == false ? Visibility.Hidden : Visibility.Visible;
            Visibility powerLoss = psp.CheckBoxConverterPloss.IsChecked == false ? Visibility.Hidden : Visibility.Visible;
            Visibility input = psp.CheckBoxConverterInput.IsChecked == false ? Visibility.Hidden : Visibility.Visible;
            Visibility output = psp.CheckBoxConverterOutput.IsChecked == false ? Visibility.Hidden : Visibility.Visible;
            summaryReport.Visibility = psp.CheckBoxSummaryReportVisibility.IsChecked == false ? Visibility.Collapsed : Visibility.Visible;

            foreach (UIElement element in systemCanvas.Children)
            {
                Symbol symbol = element as Symbol;
                BasePart part = element as BasePart;
                // Only symbols with a positive ID follow the symbol box, which leaves zero- and
                // negative-ID helper symbols alone. The summary report is left out because it
                // follows its own box.
                if (symbol != null && symbol.ID > 0 && symbol != summaryReport)
                    symbol.Visibility = symbols;
                else if (part != null && (part.SubType == SubType.Converter || part.SubType == SubType.LDO))
                {
                    part.TextBlockEfficiency.Visibility = efficiency;
                    part.TextBlockPowerLoss.Visibility = powerLoss;
                    foreach (Terminal terminal in part.InputTerminals.Children)
                        terminal.Terminal_Label.Visibility = input;
                    foreach (Terminal terminal in part.OutputTerminals.Children)
                        terminal.Terminal_Label.Visibility = output;
                }
            }
        }

        /// <summary>
        /// Routed handler for the panel's settings-changed event; it logs the change and reapplies
        /// all settings.
        /// </summary>
        public void AdjustDisplaySettings(object sender, RoutedEventArgs e)
        {
            MainWindow.debugWrite("Display Settings Changed\r\n");
            UpdateDisplaySettings();
        }

        /// <summary>
        /// Ends any label edit: the text box is hidden and the text shown. A text box that loses
        /// focus this way passes a changed text on through its lost-focus event (UpdateText).
        /// </summary>
        public void SetLabelHideTextBox()
        {
            // Only labels whose text box is showing are switched back. Other symbols and labels
            // not being edited are untouched.
            foreach (UIElement element in systemCanvas.Children)
            {
                Symbol symbol = element as Symbol;
                if (symbol != null && symbol.SubType == SubType.Label && symbol.TextBox.Visibility == Visibility.Visible)
                {
                    symbol.TextBlock.Visibility = Visibility.Visible;
                    symbol.TextBox.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Opens the part in GalroNia, which is installed one folder above this program. A linked
        /// .ltpc design is opened as it is. Otherwise the part's input range and outputs are handed
        /// over as a converter spec in Temp\Search.ltpc, which GalroNia reads from its
        /// "PrineVo III" folder when it is started with the argument "PrineVo".
        /// </summary>
        public void LaunchGalroNia(object sender, RoutedEventArgs e)
        {
            // The event source must be a BasePart. Both launch handlers take the part from
            // e.Source.
            BasePart part = e.Source as BasePart;
            MainWindow.debugWrite("Launch GalroNia: " + part.SubType + " " + part.ID + "\r\n");

            // The trailing separator is removed so that GetDirectoryName returns the parent
            // folder. For example, a base folder X\Bin\ becomes X\Bin, whose parent X is where
            // GalroNia.exe is looked for.
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
            string galroNia = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(baseDirectory), "GalroNia.exe");
            // By default the linked design path is passed in quotes, so a path with spaces reaches
            // GalroNia as one argument.
            string arguments = "\"" + part.powerCADPath + "\"";
            try
            {
                // An empty path means no linked design, so a search spec is built from the part's
                // own values instead.
                if (part.powerCADPath == "")
                {
                    ConverterSpec spec = new ConverterSpec();
                    spec.LastSavedFilesCultureInfo = System.Globalization.CultureInfo.CurrentCulture.Name;
                    spec.NPara = 1;
                    // The part's topology and type boxes list the spec's values in order, from All.
                    spec.Topology = (ConverterSpec.enumTopology)(part.topology + 1);
                    spec.Type = (ConverterSpec.enumType)(part.converterType + 1);
                    if (part.InputTerminals.Children.Count > 0)
                    {
                        // The input range set on the part, else the input voltage of the last calculation.
                        Terminal input = part.InputTerminals.Children[0] as Terminal;
                        // For each end of the range, a NaN limit falls back to the last calculated
                        // input voltage. If that is NaN too, SpecValue writes 0. For example,
                        // vinMin NaN and voltage 12 gives MinVin 12.
                        spec.MinVin = SpecValue(Double.IsNaN(input.vinMin) ? input.voltage : input.vinMin);
                        spec.MaxVin = SpecValue(Double.IsNaN(input.vinMax) ? input.voltage : input.vinMax);
                        // Without a calculated voltage, the nominal is the midpoint of the range.
                        // For example, a minimum of 4.5 and a maximum of 5.5 gives NomVin 5.
                        spec.NomVin = SpecValue(Double.IsNaN(input.voltage) ? (spec.MinVin + spec.MaxVin) / 2 : input.voltage);
                    }
                    // At most the first four output terminals are used. With none, OutputNum keeps
                    // the spec's own default.
                    List<Terminal> outputs = part.OutputTerminals.Children.Cast<Terminal>().Take(4).ToList();
                    if (outputs.Count > 0)
                        spec.OutputNum = (ConverterSpec.enumOutputNum)outputs.Count;
                    // Four zeros are appended, so indexes 0 to 3 always exist. For example, two
                    // outputs give [v1, v2, 0, 0, 0, 0], and outputs 3 and 4 are written as 0.
                    double[] vout = outputs.Select(t => SpecValue(t.vout)).Concat(new double[4]).ToArray();
                    double[] iout = outputs.Select(t => SpecValue(t.ioutMax)).Concat(new double[4]).ToArray();
                    spec.OutputVol1 = vout[0]; spec.OutputCur1 = iout[0];
                    spec.OutputVol2 = vout[1]; spec.OutputCur2 = iout[1];
                    spec.OutputVol3 = vout[2]; spec.OutputCur3 = iout[2];
                    spec.OutputVol4 = vout[3]; spec.OutputCur4 = iout[3];

                    // The XML is built field by field under Root/ConverterSpecs/ConverterSpec, in
                    // the element order listed here, rather than by serializing the spec object.
                    System.Xml.Linq.XElement search = new System.Xml.Linq.XElement("Root",
                        new System.Xml.Linq.XElement("ConverterSpecs",
                            new System.Xml.Linq.XElement("ConverterSpec",
                                new System.Xml.Linq.XElement("LastSavedFilesCultureInfo", spec.LastSavedFilesCultureInfo),
                                new System.Xml.Linq.XElement("OutputNum", spec.OutputNum),
                                new System.Xml.Linq.XElement("MinVin", spec.MinVin),
                                new System.Xml.Linq.XElement("NomVin", spec.NomVin),
                                new System.Xml.Linq.XElement("MaxVin", spec.MaxVin),
                                new System.Xml.Linq.XElement("OutputVol1", spec.OutputVol1),
                                new System.Xml.Linq.XElement("OutputCur1", spec.OutputCur1),
                                new System.Xml.Linq.XElement("OutputVol2", spec.OutputVol2),
                                new System.Xml.Linq.XElement("OutputCur2", spec.OutputCur2),
                                new System.Xml.Linq.XElement("OutputVol3", spec.OutputVol3),
                                new System.Xml.Linq.XElement("OutputCur3", spec.OutputCur3),
                                new System.Xml.Linq.XElement("OutputVol4", spec.OutputVol4),
                                new System.Xml.Linq.XElement("OutputCur4", spec.OutputCur4),
                                new System.Xml.Linq.XElement("NPara", spec.NPara),
                                new System.Xml.Linq.XElement("Topology", spec.Topology),
                                new System.Xml.Linq.XElement("Type", spec.Type))));
                    // The file goes in a Temp folder beside the program. CreateDirectory does
                    // nothing if the folder exists, and Save overwrites any earlier Search.ltpc.
                    string searchPath = System.IO.Path.Combine(baseDirectory, "Temp", "Search.ltpc");
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(searchPath));
                    search.Save(searchPath);
                    // The argument is switched only after the file has been saved. If building or
                    // saving the spec throws, GalroNia is not started and the error goes to the
                    // message box.
                    arguments = "PrineVo";
                }
                // If starting the process fails, for example because GalroNia.exe is not found,
                // the catch shows the path that was tried.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(galroNia, arguments));
            }
            catch (Exception exception)
            {
                MessageBox.Show(galroNia + " : \n\n" + exception.Message, "Error opening GalroNia Instance");
            }
        }

        /// <summary>
        /// Turns NaN into 0, so the spec never carries NaN. All other values pass through
        /// unchanged.
        /// </summary>
        private static double SpecValue(double value)
        {
            return Double.IsNaN(value) ? 0 : value;
        }

        /// <summary>
        /// Opens the part's linked simulator schematic (.asc) with the program Windows associates
        /// with it.
        /// </summary>
        public void LaunchLTspice(object sender, RoutedEventArgs e)
        {
            // A part with no linked schematic does nothing and shows no message.
            BasePart part = e.Source as BasePart;
            if (part.spicePath == "")
                return;
            MainWindow.debugWrite("Launch the simulator: " + part.spicePath + "\r\n");
            try
            {
                // The schematic path is passed as the program to start. Failures such as a missing
                // file or no associated program end in the catch, which shows the path.
                System.Diagnostics.Process.Start(part.spicePath);
            }
            catch (Exception exception)
            {
                MessageBox.Show(part.spicePath + " : \n\n" + exception.Message, "Error opening the simulator");
            }
        }
    }
}
