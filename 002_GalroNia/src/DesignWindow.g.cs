#pragma warning disable 1591

using System.Xml.Linq;

namespace GalroNia {
    
    
    /// <summary>
    /// DesignWindow
    /// </summary>
    public partial class DesignWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector {
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Security", "CA2123:OverrideLinkDemandsShouldBeIdenticalToBase")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        void ConnectComponent(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            ((GalroNia.DesignWindow)(target)).Closing += new System.ComponentModel.CancelEventHandler(this.DesignWindow_Closing);
            ((GalroNia.DesignWindow)(target)).MouseMove += new System.Windows.Input.MouseEventHandler(this.Window_MouseMove);
            ((GalroNia.DesignWindow)(target)).Loaded += new System.Windows.RoutedEventHandler(this.Window_Loaded);
            return;
            case 2:
            this.tabControl = ((System.Windows.Controls.TabControl)(target));
            this.tabControl.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.tabControl_SelectionChanged);
            return;
            case 4:
            this.PowerStageTab = ((System.Windows.Controls.TabItem)(target));
            return;
            case 5:
            this.specDataGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 6:
            this.butZoomIn = ((System.Windows.Controls.Button)(target));
            this.butZoomIn.Click += new System.Windows.RoutedEventHandler(this.butZoomIn_Click);
            return;
            case 7:
            this.butZoomOut = ((System.Windows.Controls.Button)(target));
            this.butZoomOut.Click += new System.Windows.RoutedEventHandler(this.butZoomOut_Click);
            return;
            case 8:
            this.butZoomFit = ((System.Windows.Controls.Button)(target));
            this.butZoomFit.Click += new System.Windows.RoutedEventHandler(this.butZoomFit_Click);
            return;
            case 9:
            this.butPrint = ((System.Windows.Controls.Button)(target));
            this.butPrint.Click += new System.Windows.RoutedEventHandler(this.butPrint_Click);
            return;
            case 10:
            this.butSaveLayoutAs = ((System.Windows.Controls.Button)(target));
            this.butSaveLayoutAs.Click += new System.Windows.RoutedEventHandler(this.butSaveLayoutAs_Click);
            return;
            case 11:
            this.butOpenSolutionLibrary = ((System.Windows.Controls.Button)(target));
            this.butOpenSolutionLibrary.Click += new System.Windows.RoutedEventHandler(this.butOpenSolutionLibrary_Click);
            return;
            case 12:
            this.butDesignSteps = ((System.Windows.Controls.Button)(target));
            this.butDesignSteps.Click += new System.Windows.RoutedEventHandler(this.butDesignSteps_Click);
            return;
            case 13:
            this.butOpenDesignCurves = ((System.Windows.Controls.Button)(target));
            this.butOpenDesignCurves.Click += new System.Windows.RoutedEventHandler(this.butOpenDesignCurves_Click);
            return;
            case 14:
            this.butInsertTextBox = ((System.Windows.Controls.Button)(target));
            this.butInsertTextBox.Click += new System.Windows.RoutedEventHandler(this.MenuItemInsertLabel_Click);
            return;
            case 15:
            this.butTypicalWaveforms = ((System.Windows.Controls.Button)(target));
            this.butTypicalWaveforms.Click += new System.Windows.RoutedEventHandler(this.butTypicalWaveforms_Click);
            return;
            case 16:
            this.butLayout = ((System.Windows.Controls.Button)(target));
            this.butLayout.Click += new System.Windows.RoutedEventHandler(this.butLayout_Click);
            return;
            case 17:
            this.butExportSpice = ((System.Windows.Controls.Button)(target));
            this.butExportSpice.Click += new System.Windows.RoutedEventHandler(this.butExportSpice_Click);
            return;
            case 18:
            this.butOpenToolbox = ((System.Windows.Controls.Button)(target));
            this.butOpenToolbox.Click += new System.Windows.RoutedEventHandler(this.butOpenToolBox_Click);
            return;
            case 19:
            this.butOpenOBDERENWeb = ((System.Windows.Controls.Button)(target));
            this.butOpenOBDERENWeb.Click += new System.Windows.RoutedEventHandler(this.OBDERENWebButton_Click);
            return;
            case 20:
            this.butFindDemoBoards = ((System.Windows.Controls.Button)(target));
            this.butFindDemoBoards.Click += new System.Windows.RoutedEventHandler(this.butFindDemoBoards_Click);
            return;
            case 21:
            this.butDerateComponents = ((System.Windows.Controls.Button)(target));
            this.butDerateComponents.Click += new System.Windows.RoutedEventHandler(this.butDerateComponents_Click);
            return;
            case 22:
            this.designScrollViewer = ((System.Windows.Controls.ScrollViewer)(target));
            this.designScrollViewer.ScrollChanged += new System.Windows.Controls.ScrollChangedEventHandler(this.OnScrollViewerScrollChanged);
            this.designScrollViewer.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.OnMouseLeftButtonUp);
            this.designScrollViewer.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.OnMouseLeftButtonUp);
            this.designScrollViewer.PreviewMouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.OnPreviewMouseWheel);
            this.designScrollViewer.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.OnMouseLeftButtonDown);
            this.designScrollViewer.MouseMove += new System.Windows.Input.MouseEventHandler(this.OnMouseMove);
            return;
            case 23:
            this.grid = ((System.Windows.Controls.Grid)(target));
            return;
            case 24:
            this.scaleTransform = ((System.Windows.Media.ScaleTransform)(target));
            return;
            case 25:
            this.designCanvas = ((GalroNia.DesignCanvas)(target));
            return;
            case 26:
            this.LossEstimateTab = ((System.Windows.Controls.TabItem)(target));
            return;
            case 27:
            this.LossEstimateTabControlScrollViewer = ((System.Windows.Controls.ScrollViewer)(target));
            return;
            case 28:
            this.LossEstimateTabControl = ((System.Windows.Controls.TabControl)(target));
            return;
            case 29:
            this.LoopCompTab = ((System.Windows.Controls.TabItem)(target));
            return;
            case 30:
            this.LoopCompTabControlScrollViewer = ((System.Windows.Controls.ScrollViewer)(target));
            return;
            case 31:
            this.LoopCompTabControl = ((System.Windows.Controls.TabControl)(target));
            return;
            case 32:
            this.SummaryTab = ((System.Windows.Controls.TabItem)(target));
            return;
            case 33:
            this.SummaryTabControl = ((System.Windows.Controls.TabControl)(target));
            return;
            case 34:
            this.SummaryTabGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 35:
            this.specDataGrid2 = ((System.Windows.Controls.Grid)(target));
            return;
            case 36:
            this.ZoomingButtonsGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 37:
            this.butZoomInSummaryTab = ((System.Windows.Controls.Button)(target));
            this.butZoomInSummaryTab.Click += new System.Windows.RoutedEventHandler(this.butZoomInSummaryTab_Click);
            return;
            case 38:
            this.butZoomOutSummaryTab = ((System.Windows.Controls.Button)(target));
            this.butZoomOutSummaryTab.Click += new System.Windows.RoutedEventHandler(this.butZoomOutSummaryTab_Click);
            return;
            case 39:
            this.butZoomFitSummaryTab = ((System.Windows.Controls.Button)(target));
            this.butZoomFitSummaryTab.Click += new System.Windows.RoutedEventHandler(this.butZoomFitSummaryTab_Click);
            return;
            case 40:
            this.butPrintSummaryTab = ((System.Windows.Controls.Button)(target));
            this.butPrintSummaryTab.Click += new System.Windows.RoutedEventHandler(this.butPrintSummaryTab_Click);
            return;
            case 41:
            this.butSaveSummaryTabAsImage = ((System.Windows.Controls.Button)(target));
            this.butSaveSummaryTabAsImage.Click += new System.Windows.RoutedEventHandler(this.butSaveSummaryTabAsImage_Click);
            return;
            case 42:
            this.butPrintSummaryReport = ((System.Windows.Controls.Button)(target));
            this.butPrintSummaryReport.Click += new System.Windows.RoutedEventHandler(this.butPrintSummaryReport_Click);
            return;
            case 43:
            this.PowerDesignSummaryScrollViewer = ((System.Windows.Controls.ScrollViewer)(target));
            this.PowerDesignSummaryScrollViewer.ScrollChanged += new System.Windows.Controls.ScrollChangedEventHandler(this.OnScrollViewerScrollChangedSummaryPage);
            this.PowerDesignSummaryScrollViewer.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.OnMouseLeftButtonUpSummaryPage);
            this.PowerDesignSummaryScrollViewer.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.OnMouseLeftButtonUpSummaryPage);
            this.PowerDesignSummaryScrollViewer.PreviewMouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.OnPreviewMouseWheelSummaryPage);
            this.PowerDesignSummaryScrollViewer.PreviewMouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.OnMouseLeftButtonDownSummaryPage);
            this.PowerDesignSummaryScrollViewer.MouseMove += new System.Windows.Input.MouseEventHandler(this.OnMouseMoveSummaryPage);
            return;
            case 44:
            this.canvasViewBox = ((System.Windows.Controls.Viewbox)(target));
            return;
            case 45:
            this.grid2 = ((System.Windows.Controls.Grid)(target));
            return;
            case 46:
            this.scaleTransform2 = ((System.Windows.Media.ScaleTransform)(target));
            return;
            case 47:
            this.summaryPageCanvas = ((GalroNia.DesignCanvas)(target));
            return;
            case 48:
            this.SummaryTabGrid2 = ((System.Windows.Controls.Grid)(target));
            return;
            case 49:
            this.projectInfoGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 50:
            this.lblSummaryTabProjectTitle = ((System.Windows.Controls.Label)(target));
            return;
            case 51:
            this.lblSummaryTabProjectName = ((System.Windows.Controls.Label)(target));
            return;
            case 52:
            this.PerformanceSpecsSteadyStateDataGrid = ((System.Windows.Controls.DataGrid)(target));
            return;
            case 53:
            this.SummaryPageDutyColumn = ((System.Windows.Controls.DataGridTextColumn)(target));
            return;
            case 54:
            this.PerformanceSpecsLossLoopDataGrid = ((System.Windows.Controls.DataGrid)(target));
            return;
            case 55:
            this.SummaryPageIoStepLowColumn = ((System.Windows.Controls.DataGridTextColumn)(target));
            return;
            case 56:
            this.SummaryPageIoStepHighColumn = ((System.Windows.Controls.DataGridTextColumn)(target));
            return;
            case 57:
            this.SummaryPageIoStepSlewColumn = ((System.Windows.Controls.DataGridTextColumn)(target));
            return;
            case 58:
            this.SummaryPageDeltaVoStepColumn = ((System.Windows.Controls.DataGridTextColumn)(target));
            return;
            case 59:
            this.SummaryPageDeltaVoStepPercentColumn = ((System.Windows.Controls.DataGridTextColumn)(target));
            return;
            case 60:
            this.NotesWarningsDataGrid = ((System.Windows.Controls.DataGrid)(target));
            return;
            case 61:
            this.BOMTitleGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 62:
            this.ExportBOMData = ((System.Windows.Controls.Button)(target));
            this.ExportBOMData.Click += new System.Windows.RoutedEventHandler(this.ExportBOMData_Click);
            return;
            case 63:
            this.BOMDataGrid = ((System.Windows.Controls.DataGrid)(target));
            this.BOMDataGrid.CellEditEnding += new System.EventHandler<System.Windows.Controls.DataGridCellEditEndingEventArgs>(this.BOMDataGrid_CellEditEnding);
            return;
            case 68:
            this.PowerStageAreaDataGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 69:
            this.TBtotalPowerComponentsCount = ((System.Windows.Controls.TextBox)(target));
            return;
            case 70:
            this.TBmaxHeight = ((System.Windows.Controls.TextBox)(target));
            return;
            case 71:
            this.TBfootprintClearanceFactor = ((System.Windows.Controls.TextBox)(target));
            this.TBfootprintClearanceFactor.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this.TBfootprintClearanceFactor_TextChanged);
            return;
            case 72:
            this.TBtotalPowerComponentsFootprintNoIC = ((System.Windows.Controls.TextBox)(target));
            return;
            case 73:
            this.TBtotalPowerComponentsFootprintInchNoIC = ((System.Windows.Controls.TextBox)(target));
            return;
            case 74:
            this.TBtotalPowerComponentsFootprint = ((System.Windows.Controls.TextBox)(target));
            return;
            case 75:
            this.TBtotalPowerComponentsFootprintInch = ((System.Windows.Controls.TextBox)(target));
            return;
            case 76:
            this.butClearancePic = ((System.Windows.Controls.Button)(target));
            return;
            case 77:
            this.mainMenu = ((System.Windows.Controls.Menu)(target));
            return;
            case 78:
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuItem_Click);
            return;
            case 79:
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.menuNewProject_Click);
            return;
            case 80:
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.menuOpenProject_Click);
            return;
            case 81:
            this.menuSaveProjectAs = ((System.Windows.Controls.MenuItem)(target));
            this.menuSaveProjectAs.Click += new System.Windows.RoutedEventHandler(this.menuSaveProjectAs_Click);
            return;
            case 82:
            this.menuSaveProject = ((System.Windows.Controls.MenuItem)(target));
            this.menuSaveProject.Click += new System.Windows.RoutedEventHandler(this.menuSaveProject_Click);
            return;
            case 83:
            this.menuPrintProject = ((System.Windows.Controls.MenuItem)(target));
            this.menuPrintProject.Click += new System.Windows.RoutedEventHandler(this.menuPrintProject_Click);
            return;
            case 84:
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.menuExit_Click);
            return;
            case 85:
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuItemHelpFile_Click);
            return;
            case 86:
            ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.MenuAbout_Click);
            return;
            }
            this._contentLoaded = true;
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Security", "CA2123:OverrideLinkDemandsShouldBeIdenticalToBase")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        void ConnectStyle(int connectionId, object target) {
            switch (connectionId)
            {
            case 3:
            System.Windows.EventSetter eventSetter = new System.Windows.EventSetter();
            eventSetter.Event = System.Windows.UIElement.PreviewMouseMoveEvent;
            eventSetter.Handler = new System.Windows.Input.MouseEventHandler(this.TabItem_PreviewMouseMove);
            ((System.Windows.Style)(target)).Setters.Add(eventSetter);
            eventSetter = new System.Windows.EventSetter();
            eventSetter.Event = System.Windows.UIElement.DropEvent;
            eventSetter.Handler = new System.Windows.DragEventHandler(this.TabItem_Drop);
            ((System.Windows.Style)(target)).Setters.Add(eventSetter);
            break;
            case 64:
            ((System.Windows.Controls.ComboBox)(target)).DropDownClosed += new System.EventHandler(this.ComponentSizeComboBox_DropDownClosed);
            break;
            case 65:
            ((System.Windows.Controls.ComboBox)(target)).DropDownClosed += new System.EventHandler(this.ComponentSizeComboBox_DropDownClosed);
            break;
            case 66:
            ((System.Windows.Controls.ComboBox)(target)).DropDownClosed += new System.EventHandler(this.ComponentSizeComboBox_DropDownClosed);
            break;
            case 67:
            ((System.Windows.Controls.ComboBox)(target)).DropDownClosed += new System.EventHandler(this.ComponentSizeComboBox_DropDownClosed);
            break;
            }
        }

        /// <summary>
        /// True when the element holds no value
        /// </summary>
        private static bool IsElementEmpty(XElement element)
        {
            return string.IsNullOrEmpty(element.Value);
        }

        /// <summary>
        /// True when the element holds the value "0"
        /// </summary>
        private static bool IsElementZero(XElement element)
        {
            return element.Value == "0";
        }

        /// <summary>
        /// Saves the position, look and bound value of a text box control
        /// </summary>
        private static XElement TextboxCtrlToXElement(TextboxCtrl item)
        {
            return new XElement("TextboxControl",
                new XElement("Left", System.Windows.Controls.Canvas.GetLeft(item)),
                new XElement("Top", System.Windows.Controls.Canvas.GetTop(item)),
                new XElement("Width", item.Width),
                new XElement("Height", item.Height),
                new XElement("Background", item.Background),
                new XElement("FontFamily", item.FontFamily),
                new XElement("FontSize", item.FontSize),
                new XElement("Foreground", item.Foreground),
                new XElement("Text", item.Text),
                new XElement("OutputRailNum", item.OutputRailNum),
                new XElement("ValueType", item.ValueType),
                new XElement("DisplayType", item.DisplayType),
                new XElement("GroupType", item.GroupType));
        }

        /// <summary>
        /// Saves the position, look and bound value of a label control
        /// </summary>
        private static XElement LabelCtrlToXElement(LabelCtrl item)
        {
            return new XElement("LabelControl",
                new XElement("Left", System.Windows.Controls.Canvas.GetLeft(item)),
                new XElement("Top", System.Windows.Controls.Canvas.GetTop(item)),
                new XElement("Width", item.Width),
                new XElement("Height", item.Height),
                new XElement("Background", item.Background),
                new XElement("FontFamily", item.FontFamily),
                new XElement("FontSize", item.FontSize),
                new XElement("Foreground", item.Foreground),
                new XElement("Text", item.Content),
                new XElement("OutputRailNum", item.OutputRailNum),
                new XElement("ValueType", item.ValueType),
                new XElement("DisplayType", item.DisplayType),
                new XElement("GroupType", item.GroupType));
        }

        /// <summary>
        /// Saves the position, look and text setup of a button control
        /// </summary>
        private static XElement ButtonCtrlToXElement(ButtonCtrl item)
        {
            return new XElement("ButtonControl",
                new XElement("Left", System.Windows.Controls.Canvas.GetLeft(item)),
                new XElement("Top", System.Windows.Controls.Canvas.GetTop(item)),
                new XElement("Width", item.Width),
                new XElement("Height", item.Height),
                new XElement("Background", item.Background),
                new XElement("FontFamily", item.FontFamily),
                new XElement("FontSize", item.FontSize),
                new XElement("Foreground", item.Foreground),
                new XElement("Text", item.Text),
                new XElement("TextOptSetup", item.TextOptSetup),
                new XElement("TextOption1Setup", item.TextDefaultSetup),
                new XElement("DisplayType", item.DisplayType));
        }

        /// <summary>
        /// Saves the position, look, bound value and selection of a combo box control
        /// </summary>
        private static XElement ComboBoxCtrlToXElement(ComboBoxCtrl item)
        {
            return new XElement("ComboBoxControl",
                new XElement("Left", System.Windows.Controls.Canvas.GetLeft(item)),
                new XElement("Top", System.Windows.Controls.Canvas.GetTop(item)),
                new XElement("Width", item.Width),
                new XElement("Height", item.Height),
                new XElement("Background", item.Background),
                new XElement("FontFamily", item.FontFamily),
                new XElement("FontSize", item.FontSize),
                new XElement("Foreground", item.Foreground),
                new XElement("Text", item.Text),
                new XElement("OutputRailNum", item.OutputRailNum),
                new XElement("ValueType", item.ValueType),
                new XElement("DisplayType", item.DisplayType),
                new XElement("GroupType", item.GroupType),
                new XElement("Item", item.SelectedItem),
                new XElement("Index", item.SelectedIndex));
        }

        /// <summary>
        /// Saves the position, text and font of a notation label
        /// </summary>
        private static XElement NotationLabelCtrlToXElement(NotationLabelCtrl item)
        {
            return new XElement("NotationLabelControl",
                new XElement("Left", System.Windows.Controls.Canvas.GetLeft(item)),
                new XElement("Top", System.Windows.Controls.Canvas.GetTop(item)),
                new XElement("Width", item.Width),
                new XElement("Height", item.Height),
                new XElement("Text", item.Text),
                new XElement("Background", item.Background),
                new XElement("FontFamily", item.FontFamily),
                new XElement("FontSize", item.FontSize),
                new XElement("Foreground", item.Foreground),
                new XElement("FontStyle", item.FontStyle),
                new XElement("FontWeight", item.FontWeight));
        }

        /// <summary>
        /// Saves the converter specification
        /// </summary>
        private static XElement ConverterSpecToXElement(ConverterSpec item)
        {
            return new XElement("ConverterSpec",
                new XElement("LastSavedFilesCultureInfo", item.LastSavedFilesCultureInfo),
                new XElement("PartName", item.PartName),
                new XElement("Topology", item.Topology),
                new XElement("Type", item.Type),
                new XElement("OutputNum", item.OutputNum),
                new XElement("IcThetaJA", item.IcThetaJA),
                new XElement("IcTa", item.IcTa),
                new XElement("SolutionAreamm2", item.SolutionAreamm2),
                new XElement("SolutionComponentCount", item.SolutionComponentCount),
                new XElement("SolutionMaxHeightmm", item.SolutionMaxHeightmm));
        }

        /// <summary>
        /// Saves the program's user and version info
        /// </summary>
        private static XElement ProgramUserInfoToXElement(ProgramUserInfo item)
        {
            return new XElement("ProgramUserInfo",
                new XElement("LastRecordedSyncDate", item.LastRecordedSyncDate),
                new XElement("ReleaseType", item.ReleaseType),
                new XElement("InstallationDate", item.InstallationDate),
                new XElement("GalroNiaVer", item.GalroNiaVer),
                new XElement("GalroNiaSubDesc", item.GalroNiaSubDesc),
                new XElement("GalroNiaUpdateVer", item.GalroNiaUpdateVer),
                new XElement("GalroNiaUpdateVerDate", item.GalroNiaUpdateVerDate));
        }
    }
}

#pragma warning restore 1591
