using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Linq;
using Xceed.Wpf.Toolkit;
using System.IO;
using System.Linq.Expressions;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using System.Windows.Xps;
using System.Printing;
using System.Windows.Forms;
using PellaRen.Properties;

namespace PellaRen
{
    //MainWindow
    public partial class MainWindow : Window
    {
        //Creates a tab with the specified index and colorbackground
        private SystemTab Load_Tab(string variables)
        {
            string buffer = variables;
            // The tab line holds "index, brush, text". Only the first two fields are cut at ", ",
            // so the tab text keeps any commas it contains.
            int index = Convert.ToInt32(buffer.Substring(0, buffer.IndexOf(", ")));
            buffer = buffer.Remove(0, buffer.IndexOf(", ") + 2);
            // The brush field must be a string BrushConverter accepts, such as a colour name or
            // hex value. Anything that does not convert to a SolidColorBrush leaves the tab
            // background null.
            Brush brush = (new BrushConverter().ConvertFromString(buffer.Substring(0, buffer.IndexOf(", "))) as SolidColorBrush);
            buffer = buffer.Remove(0, buffer.IndexOf(", ") + 2);
            string text = buffer;

            SystemTab tab = new SystemTab(this, text, index);
            tab.systemCanvasScrollViewer.Background = brush;
            SystemTabs.Items.Add(tab);
            tab.Focus();
            return tab;
        }

        //Creates a new part
        private BasePart Load_Part(SystemTab currentTab, string variables)
        {
            //Calculates the left, right values for the parts
            string buffer = variables;
            // The part line holds "subType, id, left, top, name". The name is whatever remains, so
            // it may contain ", ", but each earlier field must not.
            string subTypeString = buffer.Substring(0, buffer.IndexOf(", "));

            //Loads subType
            SubType subType = SubType.Capacitor;
            if (subTypeString == SubType.Converter.ToString())
                subType = SubType.Converter;
            else if (subTypeString == SubType.Load.ToString())
                subType = SubType.Load;
            else if (subTypeString == SubType.Power.ToString())
                subType = SubType.Power;
            else if (subTypeString == SubType.LDO.ToString())
                subType = SubType.LDO;
            else if (subTypeString == SubType.Net.ToString())
                subType = SubType.Net;
            else if (subTypeString == SubType.Resistor.ToString())
                subType = SubType.Resistor;
            buffer = buffer.Remove(0, buffer.IndexOf(", ") + 2);

            //Loads ID
            int id = Convert.ToInt32(buffer.Substring(0, buffer.IndexOf(", ")));
            buffer = buffer.Remove(0, buffer.IndexOf(", ") + 2);

            //Loads left, top
            double left = Double.Parse(buffer.Substring(0, buffer.IndexOf(", ")));
            buffer = buffer.Remove(0, buffer.IndexOf(", ") + 2);
            double top = Double.Parse(buffer.Substring(0, buffer.IndexOf(", ")));
            buffer = buffer.Remove(0, buffer.IndexOf(", ") + 2);

            //Checks ID
            if (currentTab.FindAllPartByID(id) != null)
            {
                currentTab.PartIDIndex++;
                id = currentTab.PartIDIndex;
            }

            //Creates the part
            BasePart part = new BasePart(subType, id);
            part.name = buffer;
            part.TextBox.Text = buffer;
            part.left = left;
            part.top = top;
            // The constructor's default terminals are discarded because the Terminal lines that
            // follow rebuild them in saved order.
            part.InputTerminals.Children.Clear();
            part.OutputTerminals.Children.Clear();
            part.AuxTerminals.Children.Clear();

            //Places it in the correct left, top and adds it to the canvas
            currentTab.systemCanvas.Children.Add(part);
            currentTab.allParts.Add(part);
            Canvas.SetLeft(part, left);
            Canvas.SetTop(part, top);

            return part;
        }

        //Creates a new terminal
        private Terminal Load_Terminal(BasePart currentPart, string variables)
        {
            //Gets the values needed from terminals
            string buffer = variables;
            // The terminal line holds "io, wireID". Text other than Input or Output loads as Aux.
            string terminalIOString = buffer.Substring(0, buffer.IndexOf(", "));

            //Loads terminalIO
            Terminal.TerminalIO terminalIO = Terminal.TerminalIO.Aux;
            if (terminalIOString == Terminal.TerminalIO.Input.ToString())
                terminalIO = Terminal.TerminalIO.Input;
            else if (terminalIOString == Terminal.TerminalIO.Output.ToString())
                terminalIO = Terminal.TerminalIO.Output;
            buffer = buffer.Remove(0, buffer.IndexOf(", ") + 2);

            //Loads the wire ID
            int wireID = Convert.ToInt32(buffer);

            //Creates the terminal
            if (wireID > 1)
            {
                currentPart.TextBlockPowerLoss.Margin = new Thickness(currentPart.TextBlockPowerLoss.Margin.Left, currentPart.TextBlockPowerLoss.Margin.Top, currentPart.TextBlockPowerLoss.Margin.Right, currentPart.TextBlockPowerLoss.Margin.Bottom - 16);
                currentPart.TextBlockEfficiency.Margin = new Thickness(currentPart.TextBlockEfficiency.Margin.Left, currentPart.TextBlockEfficiency.Margin.Top, currentPart.TextBlockEfficiency.Margin.Right, currentPart.TextBlockEfficiency.Margin.Bottom - 16);
            }
            Terminal terminal = new Terminal(currentPart, terminalIO, wireID);

            //Puts the terminal in the correct terminal panel position
            if (terminalIO == Terminal.TerminalIO.Input)
                currentPart.InputTerminals.Children.Add(terminal);
            else if (terminalIO == Terminal.TerminalIO.Output)
                currentPart.OutputTerminals.Children.Add(terminal);
            else if (terminalIO == Terminal.TerminalIO.Aux)
                currentPart.AuxTerminals.Children.Add(terminal);
            // AdjustTerminals runs after every add so the part's layout matches its current
            // terminal count.
            currentPart.AdjustTerminals();

            return terminal;
        }

        //Creates a new wire
        private Wire Load_Wire(SystemTab currentTab, string variables)
        {
            //Gets the wire ID number in the variables string
            string buffer = variables;
            // The wire line holds "id, loss", and the loss must be an integer.
            int id = Convert.ToInt32(buffer.Substring(0, buffer.IndexOf(", ")));
            buffer = buffer.Remove(0, buffer.IndexOf(", ") + 2);

            //Gets the loss number in the variables string
            int loss = Convert.ToInt32(buffer);

            //Create and return a wire as a placeholder
            Wire wire = new Wire(id, null, null, null, null, null, null, loss);
            return wire;
        }

        //Creates a new symbol
        private Symbol Load_Symbol(SystemTab currentTab, string variables)
        {
            //Calculates the left, right values for the parts
            string buffer = variables;
            // The symbol line holds "subType, id, left, top, startCap, endCap". Any subtype other
            // than Label or Line loads as a Rectangle.
            string subTypeString = buffer.Substring(0, buffer.IndexOf(", "));

            //Loads subType
            SubType subType = SubType.Rectangle;
            if (subTypeString == SubType.Label.ToString())
                subType = SubType.Label;
            else if (subTypeString == SubType.Line.ToString())
                subType = SubType.Line;
            buffer = buffer.Remove(0, buffer.IndexOf(", ") + 2);

            //Loads ID
            int ID = Convert.ToInt32(buffer.Substring(0, buffer.IndexOf(", ")));
            buffer = buffer.Remove(0, buffer.IndexOf(", ") + 2);

            //Loads left, top
            double left = Double.Parse(buffer.Substring(0, buffer.IndexOf(", ")));
            buffer = buffer.Remove(0, buffer.IndexOf(", ") + 2);
            double top = Double.Parse(buffer.Substring(0, buffer.IndexOf(", ")));
            buffer = buffer.Remove(0, buffer.IndexOf(", ") + 2);

            //Loads start and end cap
            Point startCap = Point.Parse(buffer.Substring(0, buffer.IndexOf(", ")));
            buffer = buffer.Remove(0, buffer.IndexOf(", ") + 2);
            Point endCap = Point.Parse(buffer);

            //Create the new symbol, add it to the canvas, and position it
            Symbol symbol = new Symbol(ID, subType, startCap, endCap);
            currentTab.systemCanvas.Children.Add(symbol);
            Canvas.SetLeft(symbol, left);
            Canvas.SetTop(symbol, top);
            symbol.left = left;
            symbol.top = top;
            // The caps are adjusted only after the symbol is positioned and added to the canvas.
            symbol.AdjustCaps(symbol.startCap, symbol.endCap, symbol.thickness); //Make sure the lines are within the rectangle

            return symbol;
        }

        //Event that prints the current systemCanvas in the SystemTabs object
        public void Click_Print(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.PrintDialog printDialog = new System.Windows.Controls.PrintDialog();
            // Landscape is only the starting choice. The user may switch to portrait in the
            // dialog, and that choice is read back below.
            printDialog.PrintTicket.PageOrientation = System.Printing.PageOrientation.Landscape;

            // Printing assumes a tab is selected. SelectedItem must be a SystemTab.
            SystemTab systemTab = SystemTabs.SelectedItem as SystemTab;
            ScrollViewer print = systemTab.systemCanvasScrollViewer;

            if (printDialog.ShowDialog() == true)
            {
                //Calculates the size of the page
                if (printDialog.PrintTicket.PageOrientation == System.Printing.PageOrientation.Portrait)
                {
                    // The viewer is fixed to page proportions, 850 by 1100 or 1100 by 850, so the
                    // fitting loop measures against one page. Width and Height are set back to NaN
                    // after printing.
                    print.Width = 850;
                    print.Height = 1100;
                }
                else
                {
                    print.Width = 1100;
                    print.Height = 850;
                }

                //Calculates the bounds of the page
                double minLeft = -1;
                double minTop = -1;
                double maxRight = -1;
                double maxBottom = -1;
                // Every canvas child must be a BaseUIElement, or this cast throws.
                foreach (BaseUIElement element in systemTab.systemCanvas.Children)
                {
                    //Check Top and Left
                    if (minLeft == -1 || Canvas.GetLeft(element as UIElement) < minLeft)
                        minLeft = Canvas.GetLeft(element as UIElement);
                    if (minTop == -1 || Canvas.GetTop(element as UIElement) < minTop)
                        minTop = Canvas.GetTop(element as UIElement);

                    //Check Bottom and Right
                    if (element.Type == GeneralType.BasePart)
                    {
                        BasePart part = element as BasePart;
                        if (maxRight == -1 || Canvas.GetLeft(part) + part.Width > maxRight)
                            maxRight = Canvas.GetLeft(part) + part.Width;
                        if (maxBottom == -1 || Canvas.GetTop(part) + part.Height > maxBottom)
                        {
                            maxBottom = Canvas.GetTop(part) + part.Height;

                            // A converter's drawn height grows by 15 for each output terminal,
                            // which its Height does not include.
                            if (part.SubType == SubType.Converter)
                                maxBottom += part.OutputTerminals.Children.Count * 15;
                        }
                    }
                    if (element.Type == GeneralType.Symbol)
                    {
                        Symbol symbol = element as Symbol;
                        if (symbol.SubType == SubType.Line)
                        {
                            // For a line, the right bound is taken from whichever end lies further
                            // right. The same rule is applied to the bottom bound below.
                            if (maxRight == -1 || Canvas.GetLeft(symbol) + symbol.Line.X1 > maxRight || Canvas.GetLeft(symbol) + symbol.Line.X2 > maxRight)
                            {
                                maxRight = Canvas.GetLeft(symbol) + symbol.Line.X1;
                                if (symbol.Line.X2 > symbol.Line.X1)
                                    maxRight = Canvas.GetLeft(symbol) + symbol.Line.X2;
                            }
                            if (maxBottom == -1 || Canvas.GetTop(symbol) + symbol.Line.Y1 > maxBottom || Canvas.GetTop(symbol) + symbol.Line.Y2 > maxBottom)
                            {
                                maxBottom = Canvas.GetTop(symbol) + symbol.Line.Y1;
                                if (symbol.Line.Y2 > symbol.Line.Y1)
                                    maxBottom = Canvas.GetTop(symbol) + symbol.Line.Y2;
                            }
                        }
                        else if (symbol.SubType == SubType.Rectangle)
                        {
                            if (maxRight == -1 || Canvas.GetLeft(symbol) + symbol.Rectangle.Width > maxRight)
                                maxRight = Canvas.GetLeft(symbol) + symbol.Rectangle.Width;
                            if (maxBottom == -1 || Canvas.GetTop(symbol) + symbol.Rectangle.Height > maxBottom)
                                maxBottom = Canvas.GetTop(symbol) + symbol.Rectangle.Height;
                        }
                        else if (symbol.SubType == SubType.Label || symbol.SubType == SubType.SummaryReport)
                        {
                            // Labels and summary reports are bounded by their laid-out ActualWidth
                            // and ActualHeight, so they must have been measured already.
                            if (maxRight == -1 || Canvas.GetLeft(symbol) + symbol.Label.ActualWidth > maxRight)
                                maxRight = Canvas.GetLeft(symbol) + symbol.Label.ActualWidth;
                            if (maxBottom == -1 || Canvas.GetTop(symbol) + symbol.Label.ActualHeight > maxBottom)
                                maxBottom = Canvas.GetTop(symbol) + symbol.Label.ActualHeight;
                        }
                    }
                    if (element.Type == GeneralType.Wire)
                    {
                        Wire wire = element as Wire;
                        // Wire points are used as canvas coordinates directly and can extend any
                        // of the four bounds.
                        foreach (Point point in wire.Polyline.Points)
                        {
                            if (minLeft == -1 || point.X < minLeft)
                                minLeft = point.X;
                            if (maxRight == -1 || point.X > maxRight)
                                maxRight = point.X;
                            if (minTop == -1 || point.Y < minTop)
                                minTop = point.Y;
                            if (maxBottom == -1 || point.Y > maxBottom)
                                maxBottom = point.Y;
                        }
                    }
                }
                // A margin of 20 is added on every side only where it stays within the 0 to 2600
                // range. A left bound of 15, for example, is left at 15.
                if (minLeft >= 20)
                    minLeft -= 20;
                if (minTop >= 20)
                    minTop -= 20;
                if (maxRight <= 2580)
                    maxRight += 20;
                if (maxBottom <= 2580)
                    maxBottom += 20;

                //Puts a border around the page so the user can see where the page is
                maxRight += 80;
                maxBottom += 80;

                //Zoom to fit
                double scale = Math.Pow(1.03, 20);
                System.Windows.Media.ScaleTransform scaleTransform = new System.Windows.Media.ScaleTransform();
                scaleTransform.ScaleX = scale;
                scaleTransform.ScaleY = scale;
                systemTab.systemCanvas.LayoutTransform = scaleTransform;
                // The offsets are in scaled units, so the canvas bounds are multiplied by the
                // scale.
                systemTab.systemCanvasScrollViewer.ScrollToHorizontalOffset(minLeft * scale);
                systemTab.systemCanvasScrollViewer.ScrollToVerticalOffset(minTop * scale);

                // The content fits when the viewer size divided by the scale, measured from the
                // left or top bound, reaches the right or bottom bound.
                while ((minLeft + systemTab.systemCanvasScrollViewer.Width / scale < maxRight || minTop + systemTab.systemCanvasScrollViewer.Height / scale < maxBottom) && scale / 1.1 > 0.05)
                {
                    scale /= 1.03;
                    scaleTransform.ScaleX = scale;
                    scaleTransform.ScaleY = scale;
                    systemTab.systemCanvas.LayoutTransform = scaleTransform;
                    systemTab.systemCanvasScrollViewer.ScrollToHorizontalOffset(minLeft * scale);
                    systemTab.systemCanvasScrollViewer.ScrollToVerticalOffset(minTop * scale);
                }

                //Center and zoom
                double horizontalCenter = scale / 2 * (minLeft + maxRight) - systemTab.systemCanvasScrollViewer.Width / 2;
                double verticalCenter = scale / 2 * (minTop + maxBottom) - systemTab.systemCanvasScrollViewer.Height / 2;
                // Centring is applied only when it scrolls left of the content's left edge. A
                // negative value clamps to 0. Otherwise the offset set by the fit loop stays.
                if (horizontalCenter >= 0 && horizontalCenter < minLeft * scale)
                    systemTab.systemCanvasScrollViewer.ScrollToHorizontalOffset(horizontalCenter);
                else if (horizontalCenter < 0)
                    systemTab.systemCanvasScrollViewer.ScrollToHorizontalOffset(0);
                if (verticalCenter >= 0 && verticalCenter < minTop * scale)
                    systemTab.systemCanvasScrollViewer.ScrollToVerticalOffset(verticalCenter);
                else if (verticalCenter < 0)
                    systemTab.systemCanvasScrollViewer.ScrollToVerticalOffset(0);

                //Add NPI-style text on a white background
                systemTab.addSymbol.TextBlock.FontSize = 14 / scale;
                systemTab.addSymbol.Rectangle.Visibility = Visibility.Hidden;
                systemTab.addSymbol.Line.Visibility = Visibility.Hidden;
                systemTab.addSymbol.Label.Visibility = Visibility.Visible;
                systemTab.addSymbol.TextBlock.Text = "Created by PrineVo Design Tool, Example Devices Corporation";
                systemTab.systemCanvas.Children.Add(systemTab.addSymbol);
                // The canvas is measured and arranged here so that addSymbol.ActualWidth and
                // ActualHeight are valid before they are used for placement.
                systemTab.systemCanvas.Measure(new Size(Double.PositiveInfinity, double.PositiveInfinity));
                systemTab.systemCanvas.Arrange(new Rect(new Point(0, 0), new Size(systemTab.systemCanvas.DesiredSize.Width, systemTab.systemCanvas.DesiredSize.Height)));
                // The scroll offsets set above are in scaled units and take effect only at the next
                // layout pass, so the view's canvas origin is worked out from them here.
                Canvas.SetLeft(systemTab.addSymbol, Math.Max(0, Math.Min(horizontalCenter, minLeft * scale)) / scale + (systemTab.systemCanvasScrollViewer.Width / scale - systemTab.addSymbol.ActualWidth) / 2);
                // The footer is placed so that its bottom edge sits 850/scale below the top of the
                // view.
                Canvas.SetTop(systemTab.addSymbol, Math.Max(0, Math.Min(verticalCenter, minTop * scale)) / scale + 850 / scale - systemTab.addSymbol.ActualHeight);
                // The original background is kept so it can be restored once printing finishes.
                System.Windows.Media.Brush normalBackground = print.Background;
                print.Background = System.Windows.Media.Brushes.White;

                //Turn off scrollbars
                systemTab.systemCanvasScrollViewer.UpdateLayout();
                systemTab.systemCanvasScrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
                systemTab.systemCanvasScrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;

                //Determine the page size
                PrintCapabilities printCap = printDialog.PrintQueue.GetPrintCapabilities(printDialog.PrintTicket);
                // One uniform factor fits both directions, so the drawing is not stretched. For
                // example, an imageable area of 1056 by 816 against a viewer of 1100 by 850 gives
                // min(0.96, 0.96) = 0.96.
                double pageScale = Math.Min(printCap.PageImageableArea.ExtentWidth / print.ActualWidth, printCap.PageImageableArea.ExtentHeight / print.ActualHeight);
                print.LayoutTransform = new System.Windows.Media.ScaleTransform(pageScale, pageScale);
                Size pageSize = new Size(printCap.PageImageableArea.ExtentWidth, printCap.PageImageableArea.ExtentHeight);

                //Print the page
                print.Measure(pageSize);
                print.Arrange(new Rect(new Point(printCap.PageImageableArea.OriginWidth, printCap.PageImageableArea.OriginHeight), pageSize));
                // The canvas is printed rather than the viewer, but it uses the viewer's layout,
                // scroll position and transform.
                printDialog.PrintVisual(systemTab.systemCanvas, "PrineVo Print");

                //Change the background back; move the canvas back; take out the NPI-style text; zoom back
                print.LayoutTransform = new System.Windows.Media.ScaleTransform(1, 1);
                // NaN returns the viewer to automatic sizing.
                print.Width = Double.NaN;
                print.Height = Double.NaN;
                print.Background = normalBackground;
                systemTab.systemCanvasScrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
                systemTab.systemCanvasScrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Visible;
                systemTab.systemCanvas.UpdateLayout();
                scaleTransform = new System.Windows.Media.ScaleTransform();
                // The tab's own zoom replaces the fitting scale used for printing.
                scaleTransform.ScaleX = systemTab.zoom;
                scaleTransform.ScaleY = systemTab.zoom;
                systemTab.systemCanvas.LayoutTransform = scaleTransform;
                // The current offsets are multiplied by the tab zoom to bring them back into
                // zoomed units.
                systemTab.systemCanvasScrollViewer.ScrollToHorizontalOffset(systemTab.systemCanvasScrollViewer.HorizontalOffset * systemTab.zoom);
                systemTab.systemCanvasScrollViewer.ScrollToVerticalOffset(systemTab.systemCanvasScrollViewer.VerticalOffset * systemTab.zoom);

                //Restores the Add\Text button back to the default
                systemTab.addSymbol.TextBlock.Text = "Add Text";
                systemTab.systemCanvas.Children.Remove(systemTab.addSymbol);
            }
        }

        //The event that puts PartCreationGUI\Main into part power create mode
        public void Click_NewPower(object sender, RoutedEventArgs e)
        {
            // Every create handler follows the same order: clear the selection, reset the
            // calculation results, set the mode, capture the mouse, and then let the tab refresh
            // for the new mode.
            debugWrite("Main Button: Create Power\r\n");

            SystemTab systemTab = SystemTabs.SelectedItem as SystemTab;
            systemTab.ClearSelectedParts();
            systemTab.ResetCalculationVariables();
            // The mode must be set before UpdateMode so that the tab reads the new value.
            mode = Mode.CreatePower;
            AddPartMode();
            systemTab.UpdateMode();
        }

        //The event that lets the user clicks on the canvas and creates a new single IC
        public void Click_NewSingle(object sender, RoutedEventArgs e)
        {
            debugWrite("Main Button: Create Single\r\n");

            SystemTab systemTab = SystemTabs.SelectedItem as SystemTab;
            systemTab.ClearSelectedParts();
            systemTab.ResetCalculationVariables();
            mode = Mode.CreateSingle;
            AddPartMode();
            systemTab.UpdateMode();
        }

        //The event that lets the user clicks on the canvas and creates a new LDO
        public void Click_NewLDO(object sender, RoutedEventArgs e)
        {
            debugWrite("Main Button: Create LDO\r\n");

            SystemTab systemTab = SystemTabs.SelectedItem as SystemTab;
            systemTab.ClearSelectedParts();
            systemTab.ResetCalculationVariables();
            mode = Mode.CreateLDO;
            AddPartMode();
            systemTab.UpdateMode();
        }

        //The event that lets the user clicks on the canvas and creates a new resistor
        public void Click_NewResistor(object sender, RoutedEventArgs e)
        {
            debugWrite("Main Button: Create Resistor\r\n");

            SystemTab systemTab = SystemTabs.SelectedItem as SystemTab;
            systemTab.ClearSelectedParts();
            systemTab.ResetCalculationVariables();
            mode = Mode.CreateResistor;
            AddPartMode();
            systemTab.UpdateMode();
        }

        //The event that lets the user clicks on the canvas and creates a new capacitor
        public void Click_NewCapacitor(object sender, RoutedEventArgs e)
        {          
            debugWrite("Main Button: Create Capacitor\r\n");

            SystemTab systemTab = SystemTabs.SelectedItem as SystemTab;
            systemTab.ClearSelectedParts();
            systemTab.ResetCalculationVariables();
            mode = Mode.CreateCapacitor;
            AddPartMode();
            systemTab.UpdateMode();
        }

        //The event that lets the user clicks on the canvas and creates a new load
        public void Click_NewLoad(object sender, RoutedEventArgs e)
        {
            debugWrite("Main Button: Create Load\r\n");

            SystemTab systemTab = SystemTabs.SelectedItem as SystemTab;
            systemTab.ClearSelectedParts();
            systemTab.ResetCalculationVariables();
            mode = Mode.CreateLoad;
            AddPartMode();
            systemTab.UpdateMode();
        }

        //The event that lets the user clicks on the canvas and creates a new net name
        public void Click_NewNet(object sender, RoutedEventArgs e)
        {
            debugWrite("Main Button: Net Name\r\n");

            SystemTab systemTab = SystemTabs.SelectedItem as SystemTab;
            systemTab.ClearSelectedParts();
            systemTab.ResetCalculationVariables();
            mode = Mode.CreateNet;
            AddPartMode();
            systemTab.UpdateMode();
        }

        //The event that lets the user undo the last command
        public void Click_UndoButton(object sender, RoutedEventArgs e)
        {
            debugWrite("Main Button: Undo\r\n");

            SystemTab systemTab = SystemTabs.SelectedItem as SystemTab;
            systemTab.ClearSelectedParts();
            // The selection is cleared before undoing so that no selection refers to parts the
            // undo removes.
            systemTab.undoRedoStack.Undo();
            systemTab.UpdateUndoRedoButtons();
            systemTab.ResetCalculationVariables();
        }

        //The event that lets the user redo the last undone command
        public void Click_RedoButton(object sender, RoutedEventArgs e)
        {
            debugWrite("Main Button: Redo\r\n");

            SystemTab systemTab = SystemTabs.SelectedItem as SystemTab;
            systemTab.ClearSelectedParts();
            systemTab.undoRedoStack.Redo();
            systemTab.UpdateUndoRedoButtons();
        }

        //Zoom in button
        public void Click_ZoomIn(object sender, RoutedEventArgs e)
        {
            debugWrite("Main Button: Zoom In\r\n");

            SystemTab systemTab = SystemTabs.SelectedItem as SystemTab;
            systemTab.ZoomInButton_Click(sender, e);
        }
        //Zoom out button
        public void Click_ZoomOut(object sender, RoutedEventArgs e)
        {
            debugWrite("Main Button: Zoom Out\r\n");

            SystemTab systemTab = SystemTabs.SelectedItem as SystemTab;
            systemTab.ZoomOutButton_Click(sender, e);
        }
        //Zoom Fit
        public void Click_ZoomFit(object sender, RoutedEventArgs e)
        {
            debugWrite("Main Button: Zoom Fit\r\n");

            SystemTab systemTab = SystemTabs.SelectedItem as SystemTab;
            systemTab.ZoomFitButton_Click(sender, e);
        }

        //Initializes the delete mode with a scissors cursor and removes the selected parts
        public void Click_Delete(object sender, RoutedEventArgs e)
        {
            debugWrite("Main Button: Delete\r\n");

            SystemTab systemTab = SystemTabs.SelectedItem as SystemTab;
            systemTab.ClearSelectedParts();
            systemTab.ResetCalculationVariables();
            DeleteMode();
        }

        //Copies the currently selected parts
        public void Click_Copy(object sender, RoutedEventArgs e)
        {
            debugWrite("Main Button: Copy\r\n");

            SystemTab systemTab = SystemTabs.SelectedItem as SystemTab;
            // Copying happens only when something is selected. Selected parts come before symbols
            // in the copied text.
            if (systemTab.selectedParts.Count > 0 || systemTab.selectedSymbols.Count > 0)
            {
                List<BaseUIElement> itemsToCopy = systemTab.selectedParts.Cast<BaseUIElement>().ToList();
                itemsToCopy.AddRange(systemTab.selectedSymbols.Cast<BaseUIElement>().ToList());
                // The clipboard text uses the same line format that LoadParts reads on paste.
                string copyString = SaveString(itemsToCopy);
                System.Windows.Forms.Clipboard.SetData(System.Windows.DataFormats.Text, copyString);
                debugWrite(System.Windows.Forms.Clipboard.GetText());
            }
        }

        //Paste of the currently selected parts
        public void Click_Paste(object sender, RoutedEventArgs e)
        {
            debugWrite("Main Button: Paste\r\n");

            SystemTab systemTab = SystemTabs.SelectedItem as SystemTab;
            if (System.Windows.Forms.Clipboard.ContainsText())
            {
                // Windows line endings are normalised before splitting so that no field keeps a
                // trailing carriage return.
                List<string> pasteList = System.Windows.Forms.Clipboard.GetText().Replace("\r\n", "\n").Split('\n').ToList();
                PasteMode(LoadParts(systemTab, pasteList));
            }
        }

        //Initializes the screenshot mode with a camera cursor
        public void Click_Screenshot(object sender, RoutedEventArgs e)
        {
            debugWrite("Main Button: Screenshot\r\n");

            SystemTab systemTab = SystemTabs.SelectedItem as SystemTab;
            systemTab.ClearSelectedParts();
            ScreenshotMode();
        }

        //Wire placement mode activing on left click
        public void Click_Wire(object sender, RoutedEventArgs e)
        {
            debugWrite("Main Button: Wire\r\n");

            SystemTab systemTab = SystemTabs.SelectedItem as SystemTab;
            systemTab.ClearSelectedParts();
            systemTab.ResetCalculationVariables();
            WireMode();
        }

        //Makes the program go into rectangle create mode
        public void Click_NewSymbolRectangle(object sender, RoutedEventArgs e)
        {
            debugWrite("Main Button: Rectangle\r\n");

            SystemTab systemTab = SystemTabs.SelectedItem as SystemTab;
            systemTab.ClearSelectedParts();
            RectangleMode();
        }

        //Makes the program go into line create mode
        public void Click_NewSymbolLine(object sender, RoutedEventArgs e)
        {
            debugWrite("Main Button: Line\r\n");
            SystemTab systemTab = SystemTabs.SelectedItem as SystemTab;
            systemTab.ClearSelectedParts();
            LineMode();
        }

        //Makes the program go into text create mode
        public void Click_NewSymbolText(object sender, RoutedEventArgs e)
        {
            debugWrite("Main Button: Text\r\n");
            SystemTab systemTab = SystemTabs.SelectedItem as SystemTab;
            systemTab.ClearSelectedParts();
            TextMode();
        }

        //Opens up the windows calculator
        public void Click_Calculator(object sender, RoutedEventArgs e)
        {
            debugWrite("Main Button: Calculator\r\n");
            SystemTab systemTab = SystemTabs.SelectedItem as SystemTab;
            System.Diagnostics.Process.Start("calc");
        }

        //The event for the Calculation button that runs the calculation on the current tab
        public void Click_Calculation(object sender, RoutedEventArgs e)
        {
            debugWrite("Main Button: Calculation\r\n");
            // The wait cursor stays until SelectMode sets the arrow cursor back.
            Cursor = System.Windows.Input.Cursors.Wait;
            SystemTab systemTab = SystemTabs.SelectedItem as SystemTab;
            systemTab.Calculation();
            systemTab.Focus();
            SelectMode();
        }

        //The event that opens the product search website
        private void Click_NorriVex(object sender, RoutedEventArgs e)
        {
            debugWrite("Main Button: NorriVex\r\n");

            // This opens the address with the system's default handler for web links.
            System.Diagnostics.Process.Start("http://www.products.example/parametric/Switching_Regulator");
        }

        //The event for changed colors in the ColorPicker
        private void Click_BackgroundColorChanged(object sender, RoutedEventArgs e)
        {
            debugWrite("Main Button: BackgroundColor\r\n");
            SystemTab systemTab = SystemTabs.SelectedItem as SystemTab;
            systemTab.systemCanvasScrollViewer.Background = new SolidColorBrush(BackgroundColorPicker.SelectedColor);
            BackgroundColorPicker.Background = systemTab.systemCanvasScrollViewer.Background;
        }

        //The event that puts the program into select mode and shows the settings of the current tab
        public void Click_Settings(object sender, RoutedEventArgs e)
        {
            debugWrite("Main Button: Settings\r\n");
            SelectMode();
            SystemTab systemTab = SystemTabs.SelectedItem as SystemTab;
            systemTab.PropertyExpanderSettings();
        }

        //The event that toggles the debug system
        public void Click_Debug(object sender, RoutedEventArgs e)
        {
            if (debugMode)
            {
                debugMode = false;
                debugSV.Visibility = Visibility.Hidden;
                // While the debug panel is hidden, the tabs span both grid columns. While it is
                // shown, they give one column up to it.
                Grid.SetColumnSpan(SystemTabs, 2);
            }
            else if (!debugMode)
            {
                debugMode = true;
                debugSV.Visibility = Visibility.Visible;
                Grid.SetColumnSpan(SystemTabs, 1);
                // The panel joins the grid the first time it is shown.
                UpdateDebugMode(sender, e);
            }
        }

        //The event that calls the closing function when the user clicks the quit button
        public void Click_Quit(object sender, RoutedEventArgs e)
        {
            Close();
        }

        //Calls SelectMode() when the user clicks the right mouse button
        protected override void OnMouseRightButtonUp(MouseButtonEventArgs e)
        {
            debugWrite("Main Click: Right Button Up\r\n");
            // Any right-click ends the current tool and returns to select mode.
            base.OnMouseRightButtonUp(e);
            SelectMode();
        }

        //The active mode that allows the user to select parts or move them around
        public void SelectMode()
        {
            SystemTab systemTab = SystemTabs.SelectedItem as SystemTab;
            if (systemTab != null)
            {
                systemTab.SetLabelHideTextBox();
                systemTab.systemCanvas.ReleaseMouseCapture();
                // -1 means no wire is being split.
                systemTab.splitWireIndex = -1;
                systemTab.Focus();

                //Removes the Wire that was being drawn
                if (systemTab.systemCanvas.Children.Contains(systemTab.wireToDraw))
                    systemTab.systemCanvas.Children.Remove(systemTab.wireToDraw);
                // A fresh empty wire replaces the one being drawn, so the next wire starts without
                // leftover points.
                systemTab.wireToDraw = new Wire();
                if (systemTab.systemCanvas.Children.Contains(systemTab.currentWire))
                    systemTab.systemCanvas.Children.Remove(systemTab.currentWire);

                //Removes the Add Part graphic
                if (systemTab.systemCanvas.Children.Contains(systemTab.addPart))
                    systemTab.systemCanvas.Children.Remove(systemTab.addPart);

                //Removes the Add Symbol graphics
                if (systemTab.systemCanvas.Children.Contains(systemTab.addSymbol))
                    systemTab.systemCanvas.Children.Remove(systemTab.addSymbol);

                //Unhighlights the wires and removes their highlight logic
                foreach (BaseUIElement element in systemTab.systemCanvas.Children)
                {
                    if (element.Type == GeneralType.Wire)
                    {
                        Wire wire = element as Wire;
                        // Every wire's stroke is set back to blue, which clears any highlight.
                        if (wire.Polyline.Stroke != System.Windows.Media.Brushes.Blue)
                            wire.Polyline.Stroke = System.Windows.Media.Brushes.Blue;
                    }
                }
            }

            Cursor = System.Windows.Input.Cursors.Arrow;

            // Only leaving paste mode clears the selection, which drops the pasted items that are
            // still selected.
            if (mode != Mode.Select)
            {
                if (mode == Mode.Paste)
                    systemTab.ClearSelectedParts();

                mode = Mode.Select;
            }
        }

        //The add part mode that allows the user to put the parts in
        public void AddPartMode()
        {
            SystemTab systemTab = SystemTabs.SelectedItem as SystemTab;
            if (systemTab != null)
            {
                systemTab.systemCanvas.CaptureMouse();
                Cursor = System.Windows.Input.Cursors.Hand;
            }
        }

        //The delete mode that puts a scissor cursor and allows the user to delete parts or wires
        public void DeleteMode()
        {
            mode = Mode.Delete;
            SystemTab systemTab = SystemTabs.SelectedItem as SystemTab;
            if (systemTab != null)
            {
                // The selection is cleared on every tab, not just the current one. Every tab item
                // must be a SystemTab.
                foreach (TabItem item in SystemTabs.Items)
                {
                    SystemTab tab = item as SystemTab;
                    tab.ClearSelectedParts();
                }
                // The cursor is built from the resource's bytes through a MemoryStream.
                System.Windows.Input.Cursor cursor = new System.Windows.Input.Cursor(new MemoryStream(PellaRen.Properties.Resources.Scissor));
                Cursor = cursor;
            }
        }

        public void ScreenshotMode()
        {
            mode = Mode.Screenshot;
            SystemTab systemTab = SystemTabs.SelectedItem as SystemTab;
            if (systemTab != null)
            {
                foreach (TabItem item in SystemTabs.Items)
                {
                    SystemTab tab = item as SystemTab;
                    tab.ClearSelectedParts();
                }
                System.Windows.Input.Cursor cursor = new System.Windows.Input.Cursor(new MemoryStream(PellaRen.Properties.Resources.Camera));
                Cursor = cursor;
                // In screenshot mode, addSymbol shows only its rectangle, which is used as the
                // capture frame.
                systemTab.addSymbol.Rectangle.Visibility = Visibility.Visible;
                systemTab.addSymbol.Line.Visibility = Visibility.Hidden;
                systemTab.addSymbol.Label.Visibility = Visibility.Hidden;
            }
        }

        public void WireMode()
        {
            mode = Mode.Wire;
            SystemTab systemTab = SystemTabs.SelectedItem as SystemTab;
            if (systemTab != null)
                Cursor = System.Windows.Input.Cursors.Cross;
        }

        //The paste mode that lets the pasted parts and symbols follow the mouse until a click drops them
        public void PasteMode(List<BaseUIElement> pasted)
        {
            SystemTab systemTab = SystemTabs.SelectedItem as SystemTab;
            List<BaseUIElement> items = pasted.Where(item => item.Type == GeneralType.BasePart || item.Type == GeneralType.Symbol).ToList();
            if (systemTab == null || items.Count == 0)
                return;

            systemTab.SelectParts(items);
            // The items keep their place relative to the top left corner of the group, which
            // follows the mouse (systemCanvas_MouseMove adds left and top to the mouse position).
            double minLeft = items.Min(item => Canvas.GetLeft(item as UIElement));
            double minTop = items.Min(item => Canvas.GetTop(item as UIElement));
            foreach (BasePart part in systemTab.selectedParts)
            {
                part.left = Canvas.GetLeft(part) - minLeft;
                part.top = Canvas.GetTop(part) - minTop;
                part.IsHitTestVisible = false;
            }
            foreach (Symbol symbol in systemTab.selectedSymbols)
            {
                symbol.left = Canvas.GetLeft(symbol) - minLeft;
                symbol.top = Canvas.GetTop(symbol) - minTop;
                symbol.IsHitTestVisible = false;
            }
            mode = Mode.Paste;
            systemTab.systemCanvas.CaptureMouse();
            Cursor = System.Windows.Input.Cursors.Hand;
        }

        //The symbol modes: a press on the canvas starts the symbol and the release places it
        public void RectangleMode()
        {
            SymbolMode(Mode.SymbolRectangle);
        }

        public void LineMode()
        {
            SymbolMode(Mode.SymbolLine);
        }

        public void TextMode()
        {
            SymbolMode(Mode.SymbolText);
        }

        private void SymbolMode(Mode symbolMode)
        {
            mode = symbolMode;
            SystemTab systemTab = SystemTabs.SelectedItem as SystemTab;
            if (systemTab != null)
            {
                Cursor = System.Windows.Input.Cursors.Cross;
                // A line is drawn in canvas coordinates, so the drawing symbol sits at the origin
                // until the press moves a text or rectangle symbol to the mouse.
                systemTab.addSymbol.Width = Double.NaN;
                systemTab.addSymbol.Height = Double.NaN;
                Canvas.SetLeft(systemTab.addSymbol, 0);
                Canvas.SetTop(systemTab.addSymbol, 0);
                systemTab.addSymbol.Rectangle.Visibility = symbolMode == Mode.SymbolRectangle ? Visibility.Visible : Visibility.Hidden;
                systemTab.addSymbol.Line.Visibility = symbolMode == Mode.SymbolLine ? Visibility.Visible : Visibility.Hidden;
                systemTab.addSymbol.Label.Visibility = symbolMode == Mode.SymbolText ? Visibility.Visible : Visibility.Hidden;
            }
        }

        /// <summary>
        /// Describes the open plan for the solutions library: [0] the input rails (the power
        /// sources' output voltages), [1] the output rails (the converters' and LDOs' output
        /// voltages) and [2] the converters' and LDOs' part numbers, each list comma separated
        /// without repeats.
        /// </summary>
        public string[] GetSolutionData()
        {
            List<string> inputRails = new List<string>();
            List<string> outputRails = new List<string>();
            List<string> partNumbers = new List<string>();
            foreach (SystemTab systemTab in SystemTabs.Items)
            {
                foreach (UIElement element in systemTab.systemCanvas.Children)
                {
                    BasePart part = element as BasePart;
                    if (part == null || part.ID <= 0)
                        continue;
                    if (part.SubType == SubType.Power || part.SubType == SubType.Converter || part.SubType == SubType.LDO)
                    {
                        List<string> rails = part.SubType == SubType.Power ? inputRails : outputRails;
                        foreach (Terminal terminal in part.OutputTerminals.Children)
                            if (!Double.IsNaN(terminal.vout) && !rails.Contains(terminal.vout + "V"))
                                rails.Add(terminal.vout + "V");
                    }
                    if ((part.SubType == SubType.Converter || part.SubType == SubType.LDO) && part.partNumber != "" && !partNumbers.Contains(part.partNumber))
                        partNumbers.Add(part.partNumber);
                }
            }
            return new string[] { String.Join(", ", inputRails), String.Join(", ", outputRails), String.Join(", ", partNumbers) };
        }

        //Opens the solutions library, where the open plan can be saved and saved plans opened
        public void Click_SolutionsLibrary(object sender, RoutedEventArgs e)
        {
            debugWrite("Main Button: Solutions Library\r\n");
            SelectMode();
            SolutionsLibraryWindow solutionsLibrary = new SolutionsLibraryWindow(this);
            // The window disables and closes itself when a library database cannot be read.
            if (solutionsLibrary.IsEnabled)
            {
                solutionsLibrary.Owner = this;
                solutionsLibrary.ShowDialog();
            }
        }
    }
}
