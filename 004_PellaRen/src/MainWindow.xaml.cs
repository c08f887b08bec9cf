/*
 * Main window logic for a tabbed schematic editor, where each tab holds a DesignTabContainer whose
 * template supplies a canvas named "dCanvas" that FindFocusDesignCanvas looks up for the selected
 * tab. The constructor registers window-level handlers for routed events that bubble up from the
 * placed parts: terminal clicks, drags, resizes, color changes and text edits. The string Mode,
 * the wiring IDs and the dashed guide lines live on the window, so they are shared across tabs and
 * must be reset or moved whenever the tab or tool changes. Undo and redo use the selected tab's
 * undoredoservice, replaying grouped commands as one step, and updateCanUndoRedostatus then
 * recolors the undo and redo buttons and may autosave.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Linq;
using System.Globalization;
using System.Xml.Linq;
using System.IO.Compression;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Documents;
using System.Runtime.Serialization.Formatters.Binary;



namespace PellaRen
{
    [Serializable]
    public partial class MainWindow : System.Windows.Window
    {

        /// <summary>
        /// Current tool state; the values used here are "Select", "Wiring" and "Paste". Most
        /// handlers put it back to "Select" with an arrow cursor.
        /// </summary>
        public string Mode = "Select";
        public string windowTitle = "PrineVo II V1.1.1";
        public string version = "V2.0 1.1.1";
        public string[] incompatibilityList = new string[] { "V2.0 1.3.0 INCOMPATIBLE TEST" };
        /// <summary>
        /// Empty until a file is opened or saved.
        /// </summary>
        public string openSaveFile = "";
        public bool debugMode = false;
        public bool quickStartSettings = false;
        public int welcomeMessageFlag = 1;

        /// <summary>
        /// Z-order counter kept on the window, not per tab.
        /// </summary>
        public int _zindex = 1;

        /* Index values for adding new controls (independent from children count index) */
        public int powerIndex = 0;
        public int loadIndex = 0;
        public int compIndex = 0;
        public int wireIndex = 0;
        public int netIndex = 0;
        public int DualControlIndex = 0;
        public int resistorIndex = 0;
        public int capacitorIndex = 0;
        public int ldoIndex = 0;
        /// <summary>
        /// Only this counter is advanced in the code shown, and only ever upward. Closing a tab
        /// does not lower it, so tab IDs stay unique for the session.
        /// </summary>
        public int tabIndex = 0;
        public int canvasIndex = 0;
        public int nodeIndex = 0;
        public int textIndex = 0;
        public int lineIndex = 0;
        public int arrowIndex = 0;
        public int rectIndex = 0;

        public bool check_employeestatus = false ;

        /// <summary>
        /// Adorner layer reference for the canvas; it is not assigned in the code shown.
        /// </summary>
        System.Windows.Documents.AdornerLayer layer;

        private Point startPoint;
        private Point endPoint;
        private Point secondendPoint;
        private PathFigure pathfigure;
        private PathSegmentCollection pathsegmentCollection;
        private PathFigureCollection pathfigureCollection;
        private PathGeometry pathgeometry;
        /// <summary>
        /// Cleared by CloseTab together with the wiring IDs, as part of leaving any half-finished
        /// wiring action.
        /// </summary>
        private bool redundancy;
        private double screen_verticalResolution;
        private double screen_horizontalResolution;
        private double ProgressBar_value;

        /// <summary>
        /// Dashed guide lines that cross at the mouse position while in wiring mode. There is one
        /// pair for the whole window, so they must be taken off one tab's canvas before being added
        /// to another.
        /// </summary>
        Line verticalLine = new Line();
        Line horizontalLine = new Line();
        /// <summary>
        /// Terminal stub lines for each part type, created once and kept on the window.
        /// </summary>
        Line loadinputupper = new Line();//line that protrudes from top of component
        Line loadinputlower = new Line();
        Line poweroutputupper = new Line();
        Line poweroutputlower = new Line();
        Line converterinputupper = new Line();//line that protrudes from top of component
        Line converterinputlower = new Line();
        Line converteroutputupper = new Line();
        Line converteroutputlower = new Line();
        Line DualControlinputupper = new Line();//line that protrudes from top of component
        Line DualControlinputlower = new Line();
        Line DualControloutput1upper = new Line();
        Line DualControloutput1lower = new Line();
        Line DualControloutput2upper = new Line();
        Line DualControloutput2lower = new Line();

        //zstep is the amount by which the z index will change from one component to the next
        private int Zstep = 20;

        //string to store the length units for all new resistors
        public string lengthMetric = "Unit";

        /// <summary>
        /// In-progress wire preview. CloseTab removes it from the focused canvas if it is there.
        /// </summary>
        WireSketch sketch;
        Line sketchline = new Line();

        /// <summary>
        /// The string "Null", not a null reference, means no wire or first part is chosen yet.
        /// Comparisons elsewhere must use this string.
        /// </summary>
        private string currentWireID = "Null";
        private string FirstPartID = "Null";
        private string FirstPartNetID = "Null";
        /// <summary>
        /// Wire controls attached to the first chosen part during a connection.
        /// </summary>
        private List<WireControl> FirstPartChildren = new List<WireControl>();

        private string MovingWireID = "Null";

        /// <summary>
        /// Terminal info gathered from the first and second clicks of a wire connection.
        /// </summary>
        private List<string> FirstClickList = new List<string>();
        private List<string> SecondClickList = new List<string>();

        /// <summary>
        /// Reset to (0,0) on every tab switch, so a drag cannot carry its start point into another
        /// tab.
        /// </summary>
        private Point MouseDrag_startingPoint = new Point();

        /// <summary>
        /// Rubber-band rectangle and the elements and wires it has selected.
        /// </summary>
        private Rectangle groupSelrect = new Rectangle();
        private List<UIElement> ElementSelList = new List<UIElement>();
        private List<WireControl> WireSelList = new List<WireControl>();

        /// <summary>
        /// Zero-sized at startup.
        /// </summary>
        private Rectangle Clipboard_Rect = new Rectangle();
        private int n = 0;
        /// <summary>
        /// Counts how often updateCanUndoRedostatus has seen an undoable state. Autosave is skipped
        /// only while it is still 0.
        /// </summary>
        private int actioncount = 0;
        private int PrintResolution = 2;
        Line linesketch = new Line();
        Rectangle rectsketch = new Rectangle();


       /// <summary>
       /// Line geometry recorded before a drag starts; all four values stay 0 until set.
       /// </summary>
       public double line_TopB4Drag=0,line_LeftB4Drag=0,line_HeightB4Drag=0,line_WidthB4Drag=0;
       public double rect_TopB4Drag=0,rect_LeftB4Drag=0,rect_HeightB4Drag=0,rect_WidthB4Drag=0;

        public MainWindow()
        {
            // Forces en-US culture on the UI thread, so number formatting and parsing use '.' as
            // the decimal separator whatever the system locale.
            System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("en-US");
            System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture("en-US");

            currentWireID = "Null";
            FirstPartID = "Null";

            // Must run before Title is set and before any handler or tab work, because designTabs
            // and the panels are created here.
            InitializeComponent();

            Title = windowTitle;

            this.Cursor = Cursors.Arrow;
            Clipboard_Rect.Width = Clipboard_Rect.Height = 0;

            // Handlers are attached to the window with AddHandler, so routed events raised inside
            // any tab's canvas bubble up to these methods.
            this.AddHandler(CloseableTabItem.CloseTabEvent, new RoutedEventHandler(CloseTab));

            this.AddHandler(PellaRen.Power.Terminal_ClickEvent, new RoutedEventHandler(PowerTerminalClick));
            this.AddHandler(PellaRen.Load.Terminal_ClickEvent, new RoutedEventHandler(LoadTerminalClick));
            this.AddHandler(PellaRen.WireControl.WiringSpecialEvent, new RoutedEventHandler(WiringSpecialCase));

            this.AddHandler(PellaRen.Single.InputTerminal_ClickEvent, new RoutedEventHandler(ConverterInputTerminalClick));
            this.AddHandler(PellaRen.Single.OutputTerminal_ClickEvent, new RoutedEventHandler(ConverterOutputTerminalClick));

            this.AddHandler(PellaRen.Resistor.InputTerminal_ClickEvent, new RoutedEventHandler(ResistorInputTerminalClick));
            this.AddHandler(PellaRen.Resistor.OutputTerminal_ClickEvent, new RoutedEventHandler(ResistorOutputTerminalClick));

            this.AddHandler(PellaRen.LDO.InputTerminal_ClickEvent, new RoutedEventHandler(LDOInputTerminalClick));
            this.AddHandler(PellaRen.LDO.OutputTerminal_ClickEvent, new RoutedEventHandler(LDOOutputTerminalClick));

            this.AddHandler(PellaRen.Dual.InputTerminal_ClickEvent, new RoutedEventHandler(DualControlInputTerminalClick));
            this.AddHandler(PellaRen.Dual.OutputTerminal1_ClickEvent, new RoutedEventHandler(DualControlOutput1_TerminalClick));
            this.AddHandler(PellaRen.Dual.OutputTerminal2_ClickEvent, new RoutedEventHandler(DualControlOutput2_TerminalClick));

            this.AddHandler(PellaRen.Capacitor.InputTerminal_ClickEvent, new RoutedEventHandler(CapacitorInputTerminalClick));
            this.AddHandler(PellaRen.Capacitor.OutputTerminal_ClickEvent, new RoutedEventHandler(CapacitorOutputTerminalClick));

            // The Single, Dual and LDO parts share one CAD handler and one Spice handler. The
            // handlers must tell the part apart from the event arguments.
            this.AddHandler(PellaRen.Single.CADButton_ClickEvent, new RoutedEventHandler(ConverterCADButtonClick));
            this.AddHandler(PellaRen.Dual.CADButton_ClickEvent, new RoutedEventHandler(ConverterCADButtonClick));
            this.AddHandler(PellaRen.LDO.CADButton_ClickEvent, new RoutedEventHandler(ConverterCADButtonClick));

            this.AddHandler(PellaRen.Single.SpiceButton_ClickEvent, new RoutedEventHandler(ConverterSpiceButtonClick));
            this.AddHandler(PellaRen.Dual.SpiceButton_ClickEvent, new RoutedEventHandler(ConverterSpiceButtonClick));
            this.AddHandler(PellaRen.LDO.SpiceButton_ClickEvent, new RoutedEventHandler(ConverterSpiceButtonClick));

            // The drag-complete and resize-complete events of each part type go to the same
            // handler, so a resize is treated like a move. Every part's in-progress drag goes to
            // ThumbBeingDragged.
            this.AddHandler(PellaRen.Load.LoadDragComplete_Event, new RoutedEventHandler(LoadDragComplete));
            this.AddHandler(PellaRen.Load.LoadResizeComplete_Event, new RoutedEventHandler(LoadDragComplete));
            this.AddHandler(PellaRen.Load.LoadBeingDragged_Event, new RoutedEventHandler(ThumbBeingDragged));

            this.AddHandler(PellaRen.Power.PowerDragComplete_Event, new RoutedEventHandler(PowerDragComplete));
            this.AddHandler(PellaRen.Power.PowerResizeComplete_Event, new RoutedEventHandler(PowerDragComplete));
            this.AddHandler(PellaRen.Power.PowerBeingDragged_Event, new RoutedEventHandler(ThumbBeingDragged));

            this.AddHandler(PellaRen.Single.ConverterDragComplete_Event, new RoutedEventHandler(ConverterDragComplete));
            this.AddHandler(PellaRen.Single.ConverterResizeComplete_Event, new RoutedEventHandler(ConverterDragComplete));
            this.AddHandler(PellaRen.Single.ConverterBeingDragged_Event, new RoutedEventHandler(ThumbBeingDragged));

            this.AddHandler(PellaRen.Resistor.ResistorDragComplete_Event, new RoutedEventHandler(ResistorDragComplete));
            this.AddHandler(PellaRen.Resistor.ResistorResizeComplete_Event, new RoutedEventHandler(ResistorDragComplete));
            this.AddHandler(PellaRen.Resistor.ResistorBeingDragged_Event, new RoutedEventHandler(ThumbBeingDragged));

            this.AddHandler(PellaRen.LDO.LDODragComplete_Event, new RoutedEventHandler(LDODragComplete));
            this.AddHandler(PellaRen.LDO.LDOResizeComplete_Event, new RoutedEventHandler(LDODragComplete));
            this.AddHandler(PellaRen.LDO.LDOBeingDragged_Event, new RoutedEventHandler(ThumbBeingDragged));

            this.AddHandler(PellaRen.Dual.DualControlDragComplete_Event, new RoutedEventHandler(DualControlDragComplete));
            this.AddHandler(PellaRen.Dual.DualControlResizeComplete_Event, new RoutedEventHandler(DualControlDragComplete));
            this.AddHandler(PellaRen.Dual.DualControlBeingDragged_Event, new RoutedEventHandler(ThumbBeingDragged));

            this.AddHandler(PellaRen.Capacitor.CapacitorDragComplete_Event, new RoutedEventHandler(CapacitorDragComplete));
            this.AddHandler(PellaRen.Capacitor.CapacitorResizeComplete_Event, new RoutedEventHandler(CapacitorDragComplete));
            this.AddHandler(PellaRen.Capacitor.CapacitorBeingDragged_Event, new RoutedEventHandler(ThumbBeingDragged));

            this.AddHandler(PellaRen.SummaryReport.SummaryReportDragComplete_Event, new RoutedEventHandler(SummaryReportDragComplete));
            this.AddHandler(PellaRen.SummaryReport.SummaryReportBeingDragged_Event, new RoutedEventHandler(ThumbBeingDragged));

            this.AddHandler(Text_box.TextDragComplete_Event, new RoutedEventHandler(TextDragComplete));
            this.AddHandler(Text_box.TextResizeComplete_Event, new RoutedEventHandler(TextDragComplete));
            this.AddHandler(Text_box.TextBeingDragged_Event, new RoutedEventHandler(ThumbBeingDragged));

            // ResetMode runs on every mouse button press anywhere in the window.
            this.MouseDown += new MouseButtonEventHandler(ResetMode);

            this.MouseLeftButtonUp+=new MouseButtonEventHandler(designCanvas_LeftMouseUp);
            this.MouseDoubleClick+=new MouseButtonEventHandler(MainWindow_MouseDoubleClick);

            this.AddHandler(PellaRen.Load.LoadMouseDown_Event, new RoutedEventHandler(ThumbMouseDown));
            this.AddHandler(PellaRen.Power.PowerMouseDown_Event, new RoutedEventHandler(ThumbMouseDown));
            this.AddHandler(PellaRen.Single.ConverterMouseDown_Event, new RoutedEventHandler(ThumbMouseDown));
            this.AddHandler(PellaRen.LDO.LDOMouseDown_Event, new RoutedEventHandler(ThumbMouseDown));
            this.AddHandler(PellaRen.Resistor.ResistorMouseDown_Event, new RoutedEventHandler(ThumbMouseDown));
            this.AddHandler(PellaRen.Dual.DualControlMouseDown_Event, new RoutedEventHandler(ThumbMouseDown));
            this.AddHandler(PellaRen.Capacitor.CapacitorMouseDown_Event, new RoutedEventHandler(ThumbMouseDown));
            this.AddHandler(PellaRen.Text_box.TextMouseDown_Event, new RoutedEventHandler(ThumbMouseDown));
            this.AddHandler(PellaRen.WireControl.WireDraggingEvent, new RoutedEventHandler(WireDrag));

            this.AddHandler(PellaRen.Load.LoadColorChange_Event, new RoutedEventHandler(ThumbColorChange));
            this.AddHandler(PellaRen.Power.PowerColorChange_Event, new RoutedEventHandler(ThumbColorChange));
            this.AddHandler(PellaRen.Single.SConverter_ColorChange_Event, new RoutedEventHandler(ThumbColorChange));
            this.AddHandler(PellaRen.Dual.DualControl_ColorChange_Event, new RoutedEventHandler(ThumbColorChange));
            this.AddHandler(PellaRen.Resistor.Resistor_ColorChange_Event, new RoutedEventHandler(ThumbColorChange));
            this.AddHandler(PellaRen.LDO.LDO_ColorChange_Event, new RoutedEventHandler(ThumbColorChange));
            this.AddHandler(PellaRen.Text_box.TextColorChange_Event, new RoutedEventHandler(ThumbColorChange));
            this.AddHandler(PellaRen.Capacitor.Capacitor_ColorChange_Event, new RoutedEventHandler(ThumbColorChange));

            this.AddHandler(Text_box.TextFontSettingChange_Event, new RoutedEventHandler(TextFontSettingChange));
            this.AddHandler(Text_box.TextChange_Event, new RoutedEventHandler(TextChange));
            

            // Opens the first tab, which needs designTabs to exist, so this stays after
            // InitializeComponent.
            InitialNewTab(designTabs);

            designTabs.Focus();
        }

        /// <summary>
        /// Creates one tab with its own design container and selects it. Example: with tabIndex at
        /// 0, the new tab gets ID "Tab1" and header "Untitled Tab1".
        /// </summary>
        private void InitialNewTab(TabControl parentTabControl)
        {
            this.Cursor = Cursors.Arrow;
            PellaRen.CloseableTabItem itmTab = new PellaRen.CloseableTabItem();
            itmTab.Zoom = 1;
            tabIndex++;
            itmTab.ID = "Tab" + tabIndex;
            itmTab.Header = "Untitled " + itmTab.ID;

            PellaRen.DesignTabContainer mydesigncanvas = new PellaRen.DesignTabContainer();
            // The final true (handledEventsToo) makes the canvas mouse handlers fire even when a
            // child control has already marked the event handled.
            itmTab.AddHandler(UIElement.MouseLeftButtonDownEvent, new RoutedEventHandler(designCanvas_LeftMouseDown), true);
            itmTab.AddHandler(UIElement.MouseLeftButtonUpEvent, new RoutedEventHandler(designCanvas_LeftMouseUp), true);
            itmTab.Content = mydesigncanvas;
            parentTabControl.Items.Add(itmTab);
            parentTabControl.SelectedItem = itmTab;
            // Runs Execute(null) on the new tab's undoredoservice right after the tab is selected,
            // then refreshes the undo and redo buttons for it.
            itmTab.undoredoservice.Execute(null);
            updateCanUndoRedostatus();

            DesignCanvas j = FindFocusDesignCanvas(designTabs);
        }
    

        /// <summary>
        /// Closing a tab first ends any wiring in progress: it removes the shared guide lines, the
        /// sketch line and the wire preview from the focused canvas and clears the wiring state.
        /// </summary>
        private void CloseTab(Object source, RoutedEventArgs args)
        {
            DesignCanvas designCanvas = FindFocusDesignCanvas(designTabs);
            Mode = "Select"; this.Cursor = Cursors.Arrow;

            if (designCanvas.Children.Contains(verticalLine))
            {
                designCanvas.Children.Remove(verticalLine);
            }
            if (designCanvas.Children.Contains(horizontalLine))
            {
                designCanvas.Children.Remove(horizontalLine);
            }
            if (designCanvas.Children.Contains(sketchline))
            {
                designCanvas.Children.Remove(sketchline);
            }
            if (designCanvas.Children.Contains(sketch))
            {
                designCanvas.Children.Remove(sketch);
            }
            redundancy = false;
            currentWireID = "Null";
            FirstPartID = "Null";

            // The closing tab is taken from the event's OriginalSource, which can differ from the
            // selected tab. It is removed from whichever TabControl is its parent.
            TabItem tabItem = args.OriginalSource as TabItem;
            if (tabItem != null)
            {
                TabControl tabControl = tabItem.Parent as TabControl;
                if (tabControl != null) tabControl.Items.Remove(tabItem);
            }

            // With no tab left, FindFocusDesignCanvas returns null, so every command that needs a
            // canvas is disabled. NewFileClick turns them back on.
            if (FindFocusDesignCanvas(designTabs) == null)
            {
                SaveButton.IsEnabled = false;
                PrintButton.IsEnabled = false;
                CutPanel.IsEnabled = false;
                ZoomPanel.IsEnabled = false;
                ComponentsPanel.IsEnabled = false;
                CommentPanel.IsEnabled = false;
                CalcPanel.IsEnabled = false;
                CanvasColorButton.IsEnabled = false;
                SaveFileHeader.IsEnabled = false;
                SaveFileAsHeader.IsEnabled = false;
                PrintHeader.IsEnabled = false;
                EditMenuHeader.IsEnabled = false;
                ViewMenuHeader.IsEnabled = false;
                ToolsMenuHeader.IsEnabled = false;
                UndoPanel.IsEnabled = false;
            }
        }

        /// <summary>
        /// Runs on every tab switch: refreshes the undo and redo buttons for the new tab, copies
        /// that tab's canvas background into the color button, and clears leftover wire handles on
        /// all tabs.
        /// </summary>
        private void designTabs_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            updateCanUndoRedostatus();
            MouseDrag_startingPoint = new Point();

            DesignCanvas j = FindFocusDesignCanvas(designTabs);
            if (j != null) CanvasColorButton.Background = j.Background;
            TabControl tabControl = e.OriginalSource as TabControl;
            // Walks every tab, not only the selected one. It removes children whose Name contains
            // "_Start", "_Mid" or "_End", so these handles never survive a tab switch.
            for (int i = 0; i < tabControl.Items.Count; i++)
            {
                List<Thumb> thumblist = new List<Thumb>();
                CloseableTabItem parentTabItem = tabControl.Items[i] as CloseableTabItem;
                DesignTabContainer designTabContainer = new DesignTabContainer();

                designTabContainer = parentTabItem.Content as DesignTabContainer;
                DesignCanvas designCanvas = designTabContainer.Template.FindName("dCanvas", designTabContainer) as DesignCanvas;
                if (designCanvas != null)
                {
                    foreach (FrameworkElement element in designCanvas.Children)
                    {
                        if (element.Name.Contains("_Start") || element.Name.Contains("_Mid") || element.Name.Contains("_End"))
                        {
                            Thumb thumb = element as Thumb;
                            thumblist.Add(thumb);
                        }
                    }
                }
                // Removal happens after the foreach loop, because changing Children while
                // enumerating it would throw.
                if(thumblist.Count > 0)
                {
                    for(int k=0;k<thumblist.Count;k++) designCanvas.Children.Remove(thumblist[k]);
                }
            }
            // A pending paste is kept across the switch, so it can go into the newly shown tab.
            // Every other mode drops back to Select.
            if(Mode != "Paste")
            {
                Mode = "Select";
                this.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Same tab setup as InitialNewTab, except the header is just the ID (for example "Tab2").
        /// It also re-enables every panel and menu that CloseTab disabled when the last tab closed.
        /// </summary>
        private void NewFileClick(object sender , RoutedEventArgs e)
        {
            CloseableTabItem itmTab = new CloseableTabItem();
            // Uses tabIndex + 1 and then increments it, which gives the same ID as incrementing
            // first.
            itmTab.ID = "Tab" + System.Convert.ToString(tabIndex + 1);
            tabIndex++;
            itmTab.Header = itmTab.ID;
            itmTab.Zoom = 1;
            DesignTabContainer mydesigncanvas = new DesignTabContainer();
            itmTab.Content = mydesigncanvas;
            designTabs.Items.Add(itmTab);
            designTabs.SelectedItem = itmTab;
            itmTab.undoredoservice.Execute(null);
            itmTab.AddHandler(UIElement.MouseLeftButtonDownEvent, new RoutedEventHandler(designCanvas_LeftMouseDown), true);
            itmTab.AddHandler(UIElement.MouseLeftButtonUpEvent, new RoutedEventHandler(designCanvas_LeftMouseUp), true);

            DesignCanvas j = FindFocusDesignCanvas(designTabs);

            SaveButton.IsEnabled = true;
            PrintButton.IsEnabled = true;
            CutPanel.IsEnabled = true;
            ZoomPanel.IsEnabled = true;
            ComponentsPanel.IsEnabled = true;
            CommentPanel.IsEnabled = true;
            CalcPanel.IsEnabled = true;
            CanvasColorButton.IsEnabled = true;
            SaveFileHeader.IsEnabled = true;
            SaveFileAsHeader.IsEnabled = true;
            PrintHeader.IsEnabled = true;
            EditMenuHeader.IsEnabled = true;
            ViewMenuHeader.IsEnabled = true;
            ToolsMenuHeader.IsEnabled = true;
            UndoPanel.IsEnabled = true;
        }

        /// <summary>
        /// Returns null when no CloseableTabItem is selected. Otherwise it finds "dCanvas" by name
        /// inside the container's applied template, which gives null if the template has not been
        /// applied yet.
        /// </summary>
        DesignCanvas FindFocusDesignCanvas(TabControl parentTabControl)
        {
            CloseableTabItem tabitem = parentTabControl.SelectedItem as CloseableTabItem;
            DesignTabContainer designTabContainer = new DesignTabContainer();
            if (tabitem != null)
            {
                designTabContainer = tabitem.Content as DesignTabContainer;
                DesignCanvas designCanvas = designTabContainer.Template.FindName("dCanvas", designTabContainer) as DesignCanvas;
                return designCanvas;
            }
            else return null;
        
        } // returns the design canvas on the currently focused tab item

        /// <summary>
        /// Colors each button LightBlue when its action is available and White when it is not.
        /// </summary>
        public void updateCanUndoRedostatus()
        {
            CloseableTabItem tabitem = designTabs.SelectedItem as CloseableTabItem;
            if (tabitem != null)
            {
                if (!tabitem.undoredoservice.CanUndo) UndoButton.Background = Brushes.White;
                else 
                {
                    UndoButton.Background = Brushes.LightBlue;
                    // The first time CanUndo is seen true, actioncount is 0 and no autosave
                    // happens. Every later refresh that sees CanUndo true calls AutoSavefile. This
                    // includes the repeated refreshes during a grouped undo or redo.
                    if(!(actioncount < 1))
                        {
                            AutoSavefile();
                                     
                        }
                    actioncount++;
                    }
                if (!tabitem.undoredoservice.CanRedo) RedoButton.Background = Brushes.White;
                else RedoButton.Background = Brushes.LightBlue;
            }

            else
            {
            }

        }

        private void UndoButton_Click(object sender, RoutedEventArgs e)
        {
            Reset();
            DesignCanvas designCanvas = FindFocusDesignCanvas(designTabs);
            if (designCanvas != null)
            {
                CloseableTabItem closeableTabItem = designTabs.SelectedItem as CloseableTabItem;

                // Commands with Grouping 0 are undone one at a time. A group has a positive
                // Grouping on each command, counting down from the top of the stack.
                if (closeableTabItem.undoredoservice.UndoCommands.Count > 0)
                {
                    int groupCount = closeableTabItem.undoredoservice.UndoCommands.Peek().Grouping;

                    if (groupCount > 0)
                    {
                        // Example: if the top three commands have Grouping 3, 2 and 1, the loop
                        // undoes all three, since groupCount goes 3, 2, 1, 0 and the loop stops at
                        // 0. A command whose number breaks the sequence ends the loop early.
                        while (closeableTabItem.undoredoservice.UndoCommands.Peek().Grouping == groupCount && groupCount > 0)
                        {
                            closeableTabItem.undoredoservice.Undo();
                            updateCanUndoRedostatus();
                            groupCount--;
                            // Checked before the next Peek, because Peek on an empty stack throws.
                            if (closeableTabItem.undoredoservice.UndoCommands.Count == 0) break;
                        }

                    }
                    else
                    {
                        closeableTabItem.undoredoservice.Undo();
                        updateCanUndoRedostatus();
                    }
                }
            }
            // Runs after undo or redo, even when nothing was replayed.
            updateNodes();
        }

        private void RedoButton_Click(object sender, RoutedEventArgs e)
        {
            Reset();
            DesignCanvas designCanvas = FindFocusDesignCanvas(designTabs);
            if (designCanvas != null)
            {
                CloseableTabItem closeableTabItem = designTabs.SelectedItem as CloseableTabItem;

                if (closeableTabItem.undoredoservice.RedoCommands.Count > 0)
                {
                    // Redo replays a group in the opposite order to undo: it starts only when the
                    // top command has Grouping 1, then expects 2, 3 and so on.
                    int groupCount = 1;
                    if (closeableTabItem.undoredoservice.RedoCommands.Peek().Grouping == 1)
                    {
                        // Example: with redo commands numbered 1, 2, 3 and then 0 on top of the
                        // stack, three redos run. The loop stops when the next command's Grouping
                        // is not 4.
                        while (closeableTabItem.undoredoservice.RedoCommands.Peek().Grouping == groupCount)
                        {
                            closeableTabItem.undoredoservice.Redo();
                            updateCanUndoRedostatus();
                            groupCount++;
                            if (closeableTabItem.undoredoservice.RedoCommands.Count == 0) break;

                        }
                    }
                    else
                    {
                        closeableTabItem.undoredoservice.Redo();
                        updateCanUndoRedostatus();
                    }
                }
            }
            updateNodes();
        } 

        /// <summary>
        /// Enters wiring mode and draws two dashed guide lines that span the focused canvas and
        /// cross at the current mouse position.
        /// </summary>
        public void WiringClick(object sender, RoutedEventArgs e)
        {
            Reset();

            Mode = "Wiring";

            this.Cursor = Cursors.Cross;

            DesignCanvas designCanvas = FindFocusDesignCanvas(designTabs);

            // The mouse position is taken relative to the focused canvas, so the crossing point
            // matches canvas coordinates.
            verticalLine.X1 = Mouse.GetPosition(designCanvas).X;
            verticalLine.X2 = verticalLine.X1;
            verticalLine.Y1 = 0;
            verticalLine.Y2 = designCanvas.ActualHeight;
            verticalLine.Stroke = Brushes.SlateGray;
            // A dash array of 4, 4 gives dashes and gaps of four stroke widths each.
            DoubleCollection customDashArray = new DoubleCollection();
            customDashArray.Add(4);
            customDashArray.Add(4);
            verticalLine.StrokeDashArray = customDashArray;
            verticalLine.StrokeDashCap = PenLineCap.Round;

            DesignCanvas tempcanvas;

            // A WPF element can have only one parent. If the guide lines are still on another
            // tab's canvas, both are taken off it before being added here, or Add would throw.
            // This assumes both lines share the same parent.
            if (verticalLine.Parent != designCanvas && verticalLine.Parent != null)
            {
                tempcanvas = verticalLine.Parent as DesignCanvas;

                    tempcanvas.Children.Remove(verticalLine);
                    tempcanvas.Children.Remove(horizontalLine);
                
            }

            // The Contains check stops a second Add when the line is already on this canvas.
            if (!designCanvas.Children.Contains(verticalLine))
            {
                designCanvas.Children.Add(verticalLine);
            }

            horizontalLine.X1 = 0;
            // The line spans the canvas's ActualWidth as it is now. It is not resized if the
            // canvas grows later.
            horizontalLine.X2 = designCanvas.ActualWidth;
            horizontalLine.Y1 = Mouse.GetPosition(designCanvas).Y;
            horizontalLine.Y2 = horizontalLine.Y1;
            horizontalLine.Stroke = Brushes.SlateGray;
   
            DoubleCollection customDashArray2 = new DoubleCollection();
            customDashArray2.Add(4);
            customDashArray2.Add(4);
            horizontalLine.StrokeDashArray = customDashArray2;
            horizontalLine.StrokeDashCap = PenLineCap.Round;

            if (!designCanvas.Children.Contains(horizontalLine))
            {
                designCanvas.Children.Add(horizontalLine);
            }
        }

    }
}
