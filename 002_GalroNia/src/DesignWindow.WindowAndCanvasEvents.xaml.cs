/*
 * Handles the design window's events: it writes edited IC parameter values to every output rail,
 * pans and zooms the design canvas with the mouse, and decides on close whether to prompt a save,
 * start a fresh process or end the current one. Dragging works through shared state: the left
 * button down stores lastDragPoint and captures the mouse, moves scroll by the change from that
 * point, and the button up clears it. Zooming works the same way: the wheel handler records
 * lastMousePositionOnTarget, and the scroll-changed handler uses it once to keep that grid point
 * under the cursor after the extent changes. Numeric text input is parsed through
 * CheckIfNumAndReturnManyConsiderCulture, which also serves the parameter updates.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using GalroNia.Properties;
using System.Globalization;
using GalroNia;


namespace GalroNia
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Input;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Data;
    using Microsoft.Win32;
    using System.Data.SqlServerCe;
    using System.IO;
    using System.Windows.Media.Effects;
    using System.Windows.Shapes;
    using System.Windows.Documents;
    using System.Text.RegularExpressions;
    using System.Linq;
    using System.Diagnostics;
    using System.Windows.Threading;
    using System.Globalization;

    /// <summary>
    /// Interaction logic for DesignWindow.xaml
    /// </summary>
    public partial class DesignWindow : Window
    {
        /// <summary>
        /// Exposes the backing collection with no setter, so callers can change its items but never
        /// replace the instance itself.
        /// </summary>
        public ObservableCollection<DesignWindow.PerformanceSpecsData> PerformanceSpecsCollection
        {
            get { return _PerformanceSpecsCollection; }
        }

        /// <summary>
        /// Read-only access to the warning collection; as with the specs collection, only the
        /// contents can change.
        /// </summary>
        public ObservableCollection<DesignWindow.WarningMessageData> WarningMessageCollection
        {
            get { return _WarningMessageCollection; }
        }

        // Method called when TextboxCtrl* changed. Saves value back out to object in current outputRailDataList.
        private void UpdateIcParameterValues(object sender)
        {
            // The sender is cast with as, so the method expects to be wired only to TextboxCtrl
            // change events.
            TextboxCtrl changedTextboxView = sender as TextboxCtrl;

            // The ValueType name picks the parameter in the switch below; a name that matches no
            // case changes nothing.
            string parameterName = changedTextboxView.ValueType.ToString();

            string myCult = CultureInfo.CurrentCulture.Name;
            double updatedValue=0;

            // Text that fails to parse leaves updatedValue at 0, and that zero is still written to
            // every rail by the matching case below.
            if (CheckIfNumAndReturnManyConsiderCulture(changedTextboxView.Text,myCult).Item1)
                updatedValue = CheckIfNumAndReturnManyConsiderCulture(changedTextboxView.Text, myCult).Item2;

            // the value is applied to every supply rail
            int i;

            switch (parameterName)
            {
                // Each case writes the same value into icPara on every rail in outputRailDataList,
                // then refreshes the schematic tabs so the displays and errors reflect the new
                // value.
                case "RdriverPullUpForDesign":
                    for (i = 0; i < outputRailDataList.Count(); i++)
                        outputRailDataList[i].icPara.RdriverPullUp = updatedValue;

                    UpdateSchematicTabsDataDisplayErrors();
                    break;

                case "RdriverPullDownForDesign":
                    for (i = 0; i < outputRailDataList.Count(); i++)
                        outputRailDataList[i].icPara.RdriverPullDown = updatedValue;

                    UpdateSchematicTabsDataDisplayErrors();
                    break;

                // The entry is divided by 1e9 before it is stored, so typing 20 stores 2e-8 on
                // each rail.
                case "DeadTimeOnForDesign":
                    for (i = 0; i < outputRailDataList.Count(); i++)
                        outputRailDataList[i].icPara.DeadTimeOn = (updatedValue / 1000000000);

                    UpdateSchematicTabsDataDisplayErrors();
                    break;

                case "DeadTimeOffForDesign":
                    for (i = 0; i < outputRailDataList.Count(); i++)
                        outputRailDataList[i].icPara.DeadTimeOff = (updatedValue / 1000000000);

                    UpdateSchematicTabsDataDisplayErrors();
                    break;

                case "VdrForDesign":
                    for (i = 0; i < outputRailDataList.Count(); i++)
                        outputRailDataList[i].icPara.Vdr = updatedValue;

                    UpdateSchematicTabsDataDisplayErrors();
                    break;

                // The entry is divided by 1000, so typing 5 stores 0.005.
                case "GmForDesign":
                    for (i = 0; i < outputRailDataList.Count(); i++)
                        outputRailDataList[i].icPara.Gm = (updatedValue / 1000.0);

                    UpdateSchematicTabsDataDisplayErrors();
                    break;

                case "VrefForDesign":
                    for (i = 0; i < outputRailDataList.Count(); i++)
                        outputRailDataList[i].icPara.Vref = updatedValue;

                    UpdateSchematicTabsDataDisplayErrors();
                    break;

                // The entry is multiplied by 1000, so typing 2 stores 2000; OpAmpHFPole below is
                // scaled the same way.
                case "RothForDesign":
                    for (i = 0; i < outputRailDataList.Count(); i++)
                        outputRailDataList[i].icPara.Roth = (updatedValue * 1000.0);

                    UpdateSchematicTabsDataDisplayErrors();
                    break;

                case "OpAmpHFPoleForDesign":
                    for (i = 0; i < outputRailDataList.Count(); i++)
                        outputRailDataList[i].icPara.OpAmpHFPole = (updatedValue * 1000.0);

                    UpdateSchematicTabsDataDisplayErrors();
                    break;

                case "VithForDesign":
                    for (i = 0; i < outputRailDataList.Count(); i++)
                        outputRailDataList[i].icPara.Vith = updatedValue;

                    UpdateSchematicTabsDataDisplayErrors();
                    break;

            } // end switch
        } // end update IC parameter values with text box changes by user


        /// <summary>
        /// With no name it reports whether any open window is of type T; with a name it also needs
        /// a window whose Name equals it exactly, case included.
        /// </summary>
        public static bool IsWindowOpen<T>(string name = "") where T : Window
        {
            return string.IsNullOrEmpty(name) ? Application.Current.Windows.OfType<T>().Any() : Application.Current.Windows.OfType<T>().Any(w => w.Name.Equals(name));
        }

        /// <summary>
        /// Which path runs depends on the exit flags, then on the pairing of the close-page setting
        /// with whether partSearchWindow is open. Only checked with the window open, or unchecked
        /// with it closed, can lead to the save prompt. Any other pairing falls through and the
        /// window closes with no prompt.
        /// </summary>
        private void DesignWindow_Closing(object sender, CancelEventArgs e)
        {
            base.Cursor = Cursors.Arrow;
            Process currentProcess = Process.GetCurrentProcess();
            bool isClosePageChecked = Properties.Settings.Default.PartSearchClosePageIsChecked;

            //variable to bypass normal asking of closing GalroNia (not updated close button)
            if (userWantsToExitDirectly)
            {
                // The flag is cleared before Kill ends the whole process at once, so no further
                // closing logic in this handler runs.
                userWantsToExitDirectly = false;
                currentProcess.Kill();
            }
            else
            {
                if (isClosePageChecked &&
                    IsWindowOpen<Window>("partSearchWindow"))
                {
                    // A new-project request here starts a fresh process and kills this one without
                    // asking to save.
                    if (userWantsToStartNewProject)
                    {
                        userWantsToStartNewProject = false;
                        openANewGalroNiaProcess();
                        currentProcess.Kill();
                    }
                    else
                    {
                        if (NeedToSave)
                        {
                            string strMessage = "Design Tool File Not Saved Recently. Save Before Closing?";
                            // Yes saves, No closes without saving, Cancel sets e.Cancel so the
                            // window stays open.
                            MessageBoxResult result = MessageBox.Show(strMessage, "Save Before Close",
                                                                      MessageBoxButton.YesNoCancel, MessageBoxImage.Warning);

                            // Check for the message box result
                            if (result == MessageBoxResult.Yes)
                            {
                                if (this.NeedToSaveAs)
                                {
                                    // SaveProjectAs returns true when the user backs out of the
                                    // save, and that also keeps the window open.
                                    bool isSaveAbortedByUser = SaveProjectAs();
                                    if (isSaveAbortedByUser)
                                        e.Cancel = true;
                                }
                                else
                                {
                                    SaveProject();
                                }
                            } // end if save
                            else if (result == MessageBoxResult.Cancel)
                                e.Cancel = true; // don't exit the app

                            // if cancel has been selected above then skip accessing design curves
                            if (e.Cancel == false)
                            {
                                //here user wants to start a new project, but needs to cancel out of past curves to get to new part search page
                                if (userWantsToStartNewProject)
                                {
                                    userWantsToStartNewProject = false;
                                    openANewGalroNiaProcess();
                                    currentProcess.Kill();
                                }
                                else
                                {
                                    userWantsToStartNewProject = false;
                                    // The design curves window is closed only on this path, where
                                    // the part search window is still open.
                                    designCurves.Close();
                                }
                            }
                        }  // end if NeedToSave
                    }
                }
                else if (!isClosePageChecked && !IsWindowOpen<Window>("partSearchWindow"))
                {
                    // This path runs when the part search page is already gone, so it never
                    // touches designCurves.
                    if (NeedToSave)
                    {
                        string strMessage = "Design Tool File Not Saved Recently. Save Before Closing?";
                        MessageBoxResult result = MessageBox.Show(strMessage, "Save Before Close",
                                                                  MessageBoxButton.YesNoCancel, MessageBoxImage.Warning);

                        // Check for the message box result
                        if (result == MessageBoxResult.Yes)
                        {
                            if (this.NeedToSaveAs)
                            {
                                bool isSaveAbortedByUser = SaveProjectAs();
                                if (isSaveAbortedByUser) 
                                    e.Cancel = true;
                            }
                            else
                            {
                                SaveProject();
                            }
                        } // end if save project
                        else if (result == MessageBoxResult.Cancel)
                            e.Cancel = true; // don't exit the app

                        // if cancel has been selected above then skip accessing design curves
                        if (e.Cancel == false)
                        {
                            if (userWantsToStartNewProject)
                            {
                                userWantsToStartNewProject = false;
                                openANewGalroNiaProcess();
                                currentProcess.Kill();
                            }
                            else
                            {
                                userWantsToStartNewProject = false;
                                // not closing any windows - partsearch page is closed already and we don't need design curves
                            }
                        } // end cancel close partsearch window page
                    }  // end NeedToSave
                } // end else if part search page not shown
            } // end if userWantsToExitDirectly
        } // end closing this window event


        /// <summary>
        /// Starts GalroNia.exe as a separate process, passing the full path of the executable in
        /// this application's base directory as its argument. Output is redirected and the shell is
        /// not used, and nothing here reads the output or waits for the process.
        /// </summary>
        private void openANewGalroNiaProcess()
        {
            //now go ahead and open up your main window of execution
            Process designProc = new Process();
            designProc.StartInfo.FileName = "GalroNia.exe";
            string currentWorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            string arguments = (currentWorkingDirectory + @"GalroNia.exe");
            designProc.StartInfo.Arguments = arguments;
            designProc.StartInfo.UseShellExecute = false;
            designProc.StartInfo.RedirectStandardOutput = true;
            designProc.Start();
        }

        /// <summary>
        /// Reads four two-digit hex pairs after the first character as alpha, red, green and blue,
        /// so the string must be at least nine characters. An empty string gives SlateGray instead.
        /// </summary>
        private System.Windows.Media.Color getColorFromHexString(String s)
        {
            if (s != "")
            {      
                byte a = Convert.ToByte(s.Substring(1, 2), 16);
                byte b = Convert.ToByte(s.Substring(3, 2), 16);
                byte c = Convert.ToByte(s.Substring(5, 2), 16);
                byte d = Convert.ToByte(s.Substring(7, 2), 16);

                return System.Windows.Media.Color.FromArgb(a,b,c,d);
            }
            else
            {
                return Colors.SlateGray;
            }
        }

        // methods
        public bool CheckVinParametersEnteredIncorrect()
        {
            // Only the first rail is checked, so the list must hold at least one rail.
            bool desiredVinConditionsAreIncorrect = false;
            double minVin = outputRailDataList[0].MinVin;
            double typVin = outputRailDataList[0].NomVin;
            double maxVin = outputRailDataList[0].MaxVin;

            // The six tests together are true exactly when min <= typ <= max fails. Min 5, typ 12,
            // max 10 is flagged because typ > max, while equal values such as 5, 5, 5 pass.
            if ((minVin > typVin) || (minVin > maxVin) || (typVin < minVin) 
                || (typVin > maxVin) || (maxVin < minVin) || (maxVin < typVin))
                desiredVinConditionsAreIncorrect = true;

            return desiredVinConditionsAreIncorrect;
        }

        /// <summary>
        /// Visible becomes Hidden; Hidden or Collapsed both become Visible, so a round trip never
        /// gives back Collapsed.
        /// </summary>
        private Visibility ToggleVisibility(Visibility visibility)
        {
            return (visibility == Visibility.Visible) ? Visibility.Hidden : Visibility.Visible;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Fits the canvas to the scroll viewer once the window has loaded and the viewport
            // sizes are known; height is passed before width.
            designCanvas.ZoomFit(designScrollViewer.ViewportHeight, designScrollViewer.ViewportWidth);
        }


        /// <summary>
        /// Returns a deferred query filtered on an exact PartName match; nothing runs until the
        /// result is enumerated.
        /// </summary>
        private IQueryable<PartList> GetPartList(PrideDor partDataBaseEntities, 
            string PartName)
        {
            return partDataBaseEntities.PartLists.Where(Part => Part.PartName == PartName);
        }


        private IQueryable<IcParameter> GetIcParameters(PrideDor partDataBaseEntities, 
            string PartName)
        {
            // Same filter as GetIcPara below; both return the IcParameters rows for an exact part
            // name.
            return partDataBaseEntities.IcParameters.Where(Part => Part.PartName == PartName);
        }

        private System.Collections.Generic.List<string> GetIlimRangeSelectionsAsList(string partName)
        {
            string[] IlimSelectionsArray;

            string[] separator = { ";" };
            // Splits the stored selections on semicolons and drops empty pieces, so "a;;b;" counts
            // as two entries.
            IlimSelectionsArray = IlimSelectionsString.Split(separator, StringSplitOptions.RemoveEmptyEntries);

            List<string> ListOfIlimRangeSelections = new List<string>(); // create variable

            string[] header = { "LOW_RANGE", "HIGH_RANGE" };
            for (int i = 0; i < IlimSelectionsArray.Length; i++)
            {
                // Labels are given in order, one per entry, so two entries yield LOW_RANGE then
                // HIGH_RANGE, and ";;a;" yields only LOW_RANGE.
                ListOfIlimRangeSelections.Add(header[i]);
            }

            return ListOfIlimRangeSelections;
        }

        private IQueryable<Warning> GetWarning(PrideDor partDataBaseEntities, 
            string PartName)
        {
            // Deferred query for the Warnings rows of one part, matched exactly on PartName.
            return partDataBaseEntities.Warnings.Where(Part => Part.PartName == PartName);
        }


        public IQueryable<IcParameter> GetIcPara(PrideDor partDataBaseEntities, string partName)
        {
            return partDataBaseEntities.IcParameters.Where(Part => Part.PartName == partName);
        }

        #region "Events"

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            // Mouse.DirectlyOver is compared by visual type name, so panning skips text elements
            // that handle the mouse themselves.
            String directlyOverTypeName = Mouse.DirectlyOver.GetType().Name;
            if ((directlyOverTypeName != "TextBoxView") && (directlyOverTypeName != "TextBlock"))
            {
                // lastDragPoint is set only while a left-button drag is in progress, so plain
                // hovering never scrolls.
                if (lastDragPoint.HasValue)
                {
                    Point posNow = e.GetPosition(designScrollViewer);

                    double dX = posNow.X - lastDragPoint.Value.X;
                    double dY = posNow.Y - lastDragPoint.Value.Y;

                    // The stored point moves forward each time, so every move scrolls only by its
                    // own change and not by the total since the press.
                    lastDragPoint = posNow;

                    // The offset is reduced by the mouse change, so the content follows the
                    // cursor: moving 10 pixels right lowers HorizontalOffset by 10.
                    designScrollViewer.ScrollToHorizontalOffset(designScrollViewer.HorizontalOffset - dX);
                    designScrollViewer.ScrollToVerticalOffset(designScrollViewer.VerticalOffset - dY);
                } // end if you have previous mouse position stored
            } // end if DirectlyOver isn't within the TextBox or TextBlock control, which has mousewheel functionality already
        } // end OnMouseMove

        /// <summary>
        /// The window hands its mouse moves to the design canvas's drag pan. A move the scroll
        /// viewer has already handled changes nothing here, as the stored point has moved with it.
        /// </summary>
        private void Window_MouseMove(object sender, MouseEventArgs e)
        {
            OnMouseMove(sender, e);
        }

        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Besides text elements, presses on borders, rectangles and scroll chrome do not start
            // a drag, so those controls keep their own clicks.
            String directlyOverTypeName = Mouse.DirectlyOver.GetType().Name;
            if ((directlyOverTypeName != "TextBoxView") && (directlyOverTypeName != "TextBlock") && (directlyOverTypeName != "Border") 
                && (directlyOverTypeName != "Rectangle") && (directlyOverTypeName != "ScrollChrome"))
            {
                Point wantedPoint = e.GetPosition(designScrollViewer);
                // Presses beyond the viewport width or height land on the scrollbars, so no drag
                // starts there and the scrollbars keep working.
                if (wantedPoint.X <= designScrollViewer.ViewportWidth && wantedPoint.Y < designScrollViewer.ViewportHeight) //make sure we still can use the scrollbars
                {
                    designScrollViewer.Cursor = Cursors.Hand;
                    lastDragPoint = wantedPoint;
                    // Capturing the mouse keeps move and button-up events arriving at the scroll
                    // viewer even when the pointer leaves it during the drag.
                    Mouse.Capture(designScrollViewer);
                }
            }

            //highlight the library buttons under the mouse
            foreach (UIElement el in designCanvas.Children)
            {
                // The exact type is compared, so subclasses of ButtonCtrl are not highlighted.
                if (el.GetType() == typeof(ButtonCtrl))
                {
                    if ((((ButtonCtrl)el).DisplayType == EnumTypes.enumButtonDispType.OpenInductorLibrary)
                        || (((ButtonCtrl)el).DisplayType == EnumTypes.enumButtonDispType.OpenBulkOutputCapacitorLibrary)
                        || (((ButtonCtrl)el).DisplayType == EnumTypes.enumButtonDispType.OpenCeramicOutputCapacitorLibrary)
                        || (((ButtonCtrl)el).DisplayType == EnumTypes.enumButtonDispType.OpenCtrlMosfetLibrary)
                        || (((ButtonCtrl)el).DisplayType == EnumTypes.enumButtonDispType.OpenCtrlMosfetLibraryStage2)
                        || (((ButtonCtrl)el).DisplayType == EnumTypes.enumButtonDispType.OpenSyncMosfetLibrary)
                        || (((ButtonCtrl)el).DisplayType == EnumTypes.enumButtonDispType.OpenSyncMosfetLibraryStage2)
                        || (((ButtonCtrl)el).DisplayType == EnumTypes.enumButtonDispType.OpenDiodeLibrary)
                        || (((ButtonCtrl)el).DisplayType == EnumTypes.enumButtonDispType.OpenSenseResistorLibrary))
                    {
                        // The click is tested against each library button's own bounds in its
                        // local coordinates, so at most the buttons under the pointer turn blue
                        // and every other one goes transparent.
                        Rect bounds = System.Windows.Media.VisualTreeHelper.GetDescendantBounds(el);
                        //this is local to this control - so ONLY when mouse is over the control you'll get these values
                        double x = bounds.Right;
                        double y = bounds.Bottom;
                        Point pt = e.GetPosition(el);
                        double ptX = pt.X;
                        double ptY = pt.Y;
                        if (ptX >= 0 && ptX <= x && ptY >= 0 && ptY <= y)
                        {
                            ((ButtonCtrl)el).Foreground = Brushes.Blue;
                            ((ButtonCtrl)el).Background = Brushes.AliceBlue;
                        }
                        else
                        {
                            ((ButtonCtrl)el).Foreground = Brushes.Transparent;
                            ((ButtonCtrl)el).Background = Brushes.Transparent;
                        }
                    }
                }
            }
        } // end OnMouseLeftButtonDown

        private void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            designScrollViewer.Cursor = Cursors.Arrow;
            // Releasing capture and clearing lastDragPoint end the drag, after which OnMouseMove
            // no longer scrolls.
            designScrollViewer.ReleaseMouseCapture();
            lastDragPoint = null;
        }

        private void OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // The pointer's grid position is recorded before zooming, so the scroll-changed
            // handler can keep that same grid point under the cursor.
            lastMousePositionOnTarget = Mouse.GetPosition(grid);

            //should happen first so we can be ready to reset return the grid to original position before it moves away
            if (e.Delta > 0)
            {
                designCanvas.ZoomIn();
            }
            // A delta of zero matches neither test, so the zoom does not change.
            if (e.Delta < 0)
            {
                designCanvas.ZoomOut();
            }
            // Marking the wheel event handled stops the scroll viewer's own wheel scrolling, so
            // the wheel only zooms.
            e.Handled = true;
        }

        private void OnScrollViewerScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (Mouse.DirectlyOver != null)
            {
                String directlyOverTypeName = Mouse.DirectlyOver.GetType().Name;
                if ((directlyOverTypeName != "TextBoxView") && (directlyOverTypeName != "TextBlock"))
                {
                    // Only a change in extent, as a zoom causes, is adjusted; plain scrolling
                    // leaves both extent changes at zero and is ignored.
                    if (e.ExtentHeightChange != 0 || e.ExtentWidthChange != 0)
                    {
                        Point? targetBefore = null;
                        Point? targetNow = null;

                        // With no recorded mouse point, the view is kept centred on
                        // lastCenterPositionOnTarget, if one is set; with neither anchor, nothing
                        // moves.
                        if (!lastMousePositionOnTarget.HasValue)
                        {
                            if (lastCenterPositionOnTarget.HasValue)
                            {
                                var centerOfViewport = new Point(designScrollViewer.ViewportWidth / 2, designScrollViewer.ViewportHeight / 2);
                                Point centerOfTargetNow =
                                      designScrollViewer.TranslatePoint(centerOfViewport, grid);

                                targetBefore = lastCenterPositionOnTarget;
                                targetNow = centerOfTargetNow;
                            }
                        }
                        else
                        {
                            targetBefore = lastMousePositionOnTarget;
                            targetNow = Mouse.GetPosition(grid);

                            // The mouse anchor is cleared after one use, so later extent changes
                            // fall back to the centre anchor.
                            lastMousePositionOnTarget = null;
                        }

                        if (targetBefore.HasValue)
                        {
                            double dXInTargetPixels = targetNow.Value.X - targetBefore.Value.X;
                            double dYInTargetPixels = targetNow.Value.Y - targetBefore.Value.Y;

                            // The ratio of extent to grid size turns grid units into scroll
                            // pixels. With extent 2000 and grid width 1000 the factor is 2, so a
                            // drift of 15 grid units from offset 400 gives 400 - 30 = 370.
                            double multiplicatorX = e.ExtentWidth / grid.Width;
                            double multiplicatorY = e.ExtentHeight / grid.Height;

                            double newOffsetX = designScrollViewer.HorizontalOffset -
                                                dXInTargetPixels * multiplicatorX;
                            double newOffsetY = designScrollViewer.VerticalOffset -
                                                dYInTargetPixels * multiplicatorY;

                            // Check for NaN cases
                            if (double.IsNaN(newOffsetX) || double.IsNaN(newOffsetY))
                            {
                                return;
                            }

                            designScrollViewer.ScrollToHorizontalOffset(newOffsetX);
                            designScrollViewer.ScrollToVerticalOffset(newOffsetY);
                        } // end if
                    }
                } // check for DirectlyOver - we don't want to mkae drag changes to the design canvas when DirectlyOver 
                //              is a textbox, which has its own mousewheel interactions
            }
        } // end onscroll_changed

        public Tuple<bool, double> CheckIfNumAndReturnManyConsiderCulture(object Expression, string cultureInfo)
        {
            double result;
            // NumberStyles.Any in the given culture accepts group separators and currency symbols,
            // so in en-US "1,5" parses as 15, while in de-DE it parses as 1.5.
            bool success = double.TryParse(Convert.ToString(Expression), NumberStyles.Any, CultureInfo.GetCultureInfo(cultureInfo), out result);

            if (!success)
            {
                // Empty text counts as a successful zero.
                if (Convert.ToString(Expression) == "")
                {
                    result = 0;
                    success = true;
                }
                else if (Convert.ToString(Expression).IndexOf("OPEN", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    result = 10000000;
                    success = true;
                }
                else if (cultureInfo != "en-US")
                {
                    // Get current Find Text data to do the replacements on the current typed values
                    string stringToBeReplaced = "'";
                    string replacementString = ",";
                    string replacementStringFinal = ".";
                    // Commas and apostrophes both become dots and the text is tried again in the
                    // invariant culture. In fr-FR, "1'5" fails the first parse, becomes "1.5" and
                    // gives 1.5.
                    var updatedText = Convert.ToString(Expression).Replace(replacementString, replacementStringFinal)
                                                                         .Replace(stringToBeReplaced, replacementStringFinal);
                    double sanityCheckIfWrongCultureSelected;
                    bool parsedInvariant = double.TryParse(updatedText, NumberStyles.Float | NumberStyles.AllowThousands,
                                                           CultureInfo.InvariantCulture, out sanityCheckIfWrongCultureSelected);

                    // A zero from this fallback is not accepted, so the result stays failed; a
                    // failed TryParse leaves result at 0, so the method returns (false, 0).
                    if (parsedInvariant && sanityCheckIfWrongCultureSelected != 0)
                    {
                        result = sanityCheckIfWrongCultureSelected;
                        success = true;
                    }
                } // end if culture is different
            }  // end if number

            return new Tuple<bool, double>(success, result);
        }
        #endregion

        private void butOpenDesignCurves_Click(object sender, RoutedEventArgs e)
        {
            // Vin order is checked first, so the curves window opens only for min <= typ <= max.
            if (CheckVinParametersEnteredIncorrect())
                MessageBox.Show("Vin parameters are entered in an incorrect order. Please correct Vin entries", 
                    "Vin Parameters Error", MessageBoxButton.OK, MessageBoxImage.Error);
            else
            {
                // Each click builds a new DesignCurves and stores it in designCurves, the window
                // the closing handler later closes.
                designCurves = new DesignCurves(this);
                designCurves.Show();
            }

        }
    } // end partial class

}
