/*
 * Wires capacitor terminals together, launches an external converter program, and places text and
 * line comments on the design canvas of the selected tab. Wiring takes two clicks, and the step is
 * held in the window's Cursor: Cross means waiting for the first click, Pen means waiting for the
 * second. FirstPartID, FirstPartNetID, startPoint and wireIndex carry the first click over to the
 * second. The second click creates, extends, merges or junctions a net and then resets that state.
 * Text and line placement work the same way: a toolbar handler sets Mode and a custom cursor, and
 * later canvas clicks call CreateText or CreateLine. New parts, junctions and text moves run as
 * commands on the selected tab's undo/redo service, and updateCanUndoRedostatus runs after each
 * one.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Forms = System.Windows.Forms;
using Microsoft.Expression.Controls;
using Microsoft.Expression.Media;
using Microsoft.Win32;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Shapes;
using System.Windows.Documents;
using Math = System.Math;
using Point = System.Windows.Point;

/// Interaction logic for MainWindow.xaml

namespace PellaRen
{
    public partial class MainWindow
    {
        #region Design

        /// <summary>
        /// Runs on each click of a capacitor terminal and acts according to the current cursor.
        /// With a Cross cursor it records the start of a wire. With a Pen cursor it finishes the
        /// wire. If the click hits the same part, or a part already on the same net, the wiring is
        /// cancelled.
        /// </summary>
        public void CapacitorOutputTerminalClick(object source, RoutedEventArgs args)
        {
            // Falls back to a fresh Capacitor when the routed event's original source is not a
            // capacitor. When args is null, the method was called directly and the capacitor is
            // taken from source.
            Capacitor myTerminal = new Capacitor();
            if (args != null)
            {
                if (args.OriginalSource.ToString().Contains("Capacitor")) myTerminal = args.OriginalSource as Capacitor;

            }
            else
            {
                myTerminal = source as Capacitor;
            }
            // All sketch removal, net lookup and command execution below act on the canvas of the
            // focused design tab.
            DesignCanvas activeCanvas = FindFocusDesignCanvas(designTabs);

            // Calculate the end point since there are two various configurations: the copied one and the legacy (xaml)
            myTerminal.InputTerminalCoord = new Point(Math.Round(Canvas.GetLeft(myTerminal) + 1 + 100, 3),
                Math.Round(Canvas.GetTop(myTerminal) + myTerminal.Height / 2, 3));
            String ModelXml;

            // Cross means no wire is in progress yet. This click sets the wiring start point and
            // switches to the Pen cursor, so the next terminal click goes to the Pen branch.
            if (Cursor == Cursors.Cross)
            {
                Mode = "Wiring";
                // Output terminal X is the part's left edge plus its width minus 101. For example,
                // left 200 and width 120 give 219. Both coordinates are rounded to 3 decimals so
                // that points from different clicks compare equal.
                double left = Canvas.GetLeft(myTerminal) + myTerminal.Width -1 - 100;
                double top = Canvas.GetTop(myTerminal) + myTerminal.Height / 2;
                left = Math.Round(left, 3);
                top = Math.Round(top, 3);
                myTerminal.OutputTerminalCoord = new Point(left, top);
                // These fields carry the first click over to the second. FirstPartNetID may be
                // null when this terminal is not on any net yet.
                FirstPartID = myTerminal.ID;
                startPoint = new Point(left, top);
                // Routing is called after startPoint is set, so it starts from the new terminal
                // position.
                Routing();
                FirstPartNetID = myTerminal.OutputNetID;      
                Cursor = Cursors.Pen;
            }
            else if (Cursor == Cursors.Pen)
            {
                // Redundancy marks a second click that would connect nothing new: the same part
                // clicked again, or both ends already on one net. It is recomputed on every Pen
                // click.
                redundancy = false;
                if (myTerminal.ID == FirstPartID) redundancy = true;
                // The string "Null" is the reset value this method stores in FirstPartNetID, so it
                // is treated the same as a real null.
                if (FirstPartNetID != null && FirstPartNetID != "Null" && FirstPartNetID == myTerminal.OutputNetID) redundancy = true;

                #region Do stuff if the first click is connected to a wire
                // When the wire started on an existing wire rather than on a terminal, the new
                // segment is joined to that wire as a junction instead of forming a net
                // connection.
                if (FirstPartID.Contains("Wire"))
                {
                    WireControl firstpart = activeCanvas.findWireControlByID(FirstPartID);
                    if (activeCanvas.Children.Contains(sketchline))
                    {
                        activeCanvas.Children.Remove(sketchline);
                        ModelXml = pathfigure.ToString();
                        List<Point> pointList = new List<Point>();
                        Point p = new Point();
                        // The first point is snapped onto the existing wire. With a SizeWE cursor
                        // the X comes from the wire's FPoint and the Y from the sketched path's
                        // start. With SizeNS the roles are swapped. Any other cursor leaves p at
                        // (0,0).
                        if (firstpart.cursortype == System.Windows.Input.Cursors.SizeWE)
                        {
                            p = new Point(Math.Round(firstpart.FPoint.X, 3), Math.Round(pathfigure.StartPoint.Y, 3));
                        }
                        else if (firstpart.cursortype == System.Windows.Input.Cursors.SizeNS)
                        {
                            p = new Point(Math.Round(pathfigure.StartPoint.X, 3), Math.Round(firstpart.FPoint.Y, 3));
                        }
                        // Gets the wire's corner points by passing the sketched segment count, the
                        // path figure's string form and this terminal's output coordinate to
                        // DataPathToPoint. Each branch below calls it the same way.
                        pointList = DataPathToPoint(pathsegmentCollection.Count, ModelXml, myTerminal.OutputTerminalCoord);
                        RoundingPointsFromPointlist(pointList);
                        // Overwrites the first point with the snapped junction point, so the new
                        // wire meets the existing wire exactly.
                        pointList[0] = p;
                        NetConnection net1 = activeCanvas.findNetConnectionByID(firstpart.NetId);

                        if (activeCanvas != null)
                        {
                            // Going through the undo service keeps the junction reversible, as
                            // the createConnection, addConnection and mergeConnections calls below
                            // do for theirs.
                            AddJunction command = new AddJunction(activeCanvas, net1, pointList, wireIndex, FirstPartID, myTerminal.ID, p);
                            CloseableTabItem closeableTabItem = (designTabs.SelectedItem as CloseableTabItem);
                            closeableTabItem.undoredoservice.Execute(command);
                            updateCanUndoRedostatus();
                        }
                        // This branch advances wireIndex by the full point count, not by the count
                        // minus one as the other branches do. Four points move it by 4 here and by
                        // 3 elsewhere.
                        wireIndex = wireIndex + pointList.Count - 1 + 1;
                        if (activeCanvas.Children.Contains(sketch))
                            activeCanvas.Children.Remove(sketch);
                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        // Resetting FirstPartID to "Null" stops the net branches below from adding
                        // a second connection for the same click.
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";
                        Cursor = Cursors.Cross;
                    }
                }
                #endregion

                // Runs only when both ends differ and a wire is still pending. The four cases
                // below depend on which of the two ends already belongs to a net.
                if (!redundancy && FirstPartID != "Null") //didn't click on the same object
                {
                    double left = Canvas.GetLeft(myTerminal) + myTerminal.Width - 1 - 100;
                    double top = Canvas.GetTop(myTerminal) + myTerminal.Height / 2;
                    left = Math.Round(left, 3);
                    top = Math.Round(top, 3);
                    #region Nothing are connected together
                    // Neither end is on a net, so a new NetConnection is made. netIndex is
                    // incremented first, so IDs run NetConnection1, NetConnection2, and so on.
                    if ((FirstPartNetID == null || FirstPartNetID == "Null") && myTerminal.OutputNetID == null)
                    {
                        myTerminal.OutputTerminalCoord = new Point(left, top);
                        if (activeCanvas.Children.Contains(sketchline)) activeCanvas.Children.Remove(sketchline);
                        ModelXml = pathfigure.ToString();
                        List<Point> pointList = new List<Point>();
                        pointList = DataPathToPoint(pathsegmentCollection.Count, ModelXml, myTerminal.OutputTerminalCoord);
                        RoundingPointsFromPointlist(pointList);
                        NetConnection newNet = new NetConnection();
                        netIndex++;
                        newNet.ID = "NetConnection" + netIndex;
                        newNet.canvas = activeCanvas;
                        createConnection(activeCanvas, newNet, pointList, wireIndex, FirstPartID, myTerminal.ID);
                        // Advances the wire counter by the number of segments, which is the point
                        // count minus one. Five corner points consume four wire IDs.
                        wireIndex = wireIndex + pointList.Count - 1;
                        if (activeCanvas.Children.Contains(sketch))
                            activeCanvas.Children.Remove(sketch);
                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        Cursor = Cursors.Cross;
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";
                    }
                    #endregion

                    #region one is connected to a NetConnection
                    else if (FirstPartNetID != null && FirstPartNetID != "Null" && myTerminal.OutputNetID == null)
                    {
                        myTerminal.OutputTerminalCoord = new Point(left, top);
                        if (activeCanvas.Children.Contains(sketchline))
                        {
                            activeCanvas.Children.Remove(sketchline);
                        }
                        ModelXml = pathfigure.ToString();
                        List<Point> pointList = new List<Point>();
                        pointList = DataPathToPoint(pathsegmentCollection.Count, ModelXml, myTerminal.OutputTerminalCoord);
                        RoundingPointsFromPointlist(pointList);
                        NetConnection newNet = new NetConnection();
                        // Finds the net among canvas children whose Name contains "Net" and whose
                        // ID matches. If none matches, newNet stays an empty, unattached
                        // NetConnection.
                        foreach (System.Windows.FrameworkElement child in activeCanvas.Children)
                        {
                            if (child.Name.Contains("Net"))
                            {
                                NetConnection myNet = child as NetConnection;
                                if (myNet.ID == FirstPartNetID)
                                {
                                    newNet = myNet;
                                    break;
                                }
                            }
                        }
                        addConnection(activeCanvas, newNet, pointList, wireIndex, FirstPartID, myTerminal.ID);
                        wireIndex = wireIndex + pointList.Count - 1;
                        if (activeCanvas.Children.Contains(sketch))
                            activeCanvas.Children.Remove(sketch);
                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        Cursor = Cursors.Cross;
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";
                    }
                    #endregion

                    #region two is connected to a NetConnection
                    else if (myTerminal.OutputNetID != null && myTerminal.OutputNetID != "Null" && (FirstPartNetID == null || FirstPartNetID == "Null"))
                    {
                        myTerminal.OutputTerminalCoord = new Point(left, top);
                        if (activeCanvas.Children.Contains(sketchline))
                        {
                            activeCanvas.Children.Remove(sketchline);
                        }
                        ModelXml = pathfigure.ToString();
                        List<Point> pointList = new List<Point>();
                        pointList = DataPathToPoint(pathsegmentCollection.Count, ModelXml, myTerminal.OutputTerminalCoord);
                        RoundingPointsFromPointlist(pointList);
                        NetConnection newNet = new NetConnection();
                        foreach (System.Windows.FrameworkElement child in activeCanvas.Children)
                        {
                            if (child.Name.Contains("Net"))
                            {
                                NetConnection myNet = child as NetConnection;
                                if (myNet.ID == myTerminal.OutputNetID)
                                {
                                    newNet = myNet;
                                    break;
                                }
                            }
                        }
                        addConnection(activeCanvas, newNet, pointList, wireIndex, FirstPartID, myTerminal.ID);
                        wireIndex = wireIndex + pointList.Count - 1;
                        if (activeCanvas.Children.Contains(sketch))
                            activeCanvas.Children.Remove(sketch);
                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        Cursor = Cursors.Cross;
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";
                    }
                    #endregion

                    #region both are connected to different NetConnections
                    else if (FirstPartNetID != null && FirstPartNetID != "Null" && myTerminal.OutputNetID != null &&
                             myTerminal.OutputNetID != "Null" && FirstPartNetID != myTerminal.OutputNetID)
                    {
                        myTerminal.OutputTerminalCoord = new Point(left, top);
                        if (activeCanvas.Children.Contains(sketchline))
                        {
                            activeCanvas.Children.Remove(sketchline);
                        }
                        ModelXml = pathfigure.ToString();
                        List<Point> pointList = new List<Point>();
                        pointList = DataPathToPoint(pathsegmentCollection.Count, ModelXml, myTerminal.OutputTerminalCoord);
                        RoundingPointsFromPointlist(pointList);

                        NetConnection newNet = new NetConnection();
                        foreach (System.Windows.FrameworkElement child in activeCanvas.Children)
                        {
                            if (child.Name.Contains("Net"))
                            {
                                NetConnection myNet = child as NetConnection;
                                if (myNet.ID == FirstPartNetID)
                                {
                                    newNet = myNet;
                                    break;
                                }
                            }
                        }

                        NetConnection secondNet = new NetConnection();
                        foreach (System.Windows.FrameworkElement child in activeCanvas.Children)
                        {
                            if (child.Name.Contains("Net"))
                            {
                                NetConnection myNet = child as NetConnection;
                                if (myNet.ID == myTerminal.OutputNetID)
                                {
                                    secondNet = myNet;
                                    break;
                                }
                            }
                        }
                        mergeConnections(activeCanvas, newNet, secondNet, pointList, wireIndex, FirstPartID,
                            myTerminal.ID);
                        wireIndex = wireIndex + pointList.Count - 1;
                        if (activeCanvas.Children.Contains(sketch))
                            activeCanvas.Children.Remove(sketch);
                        FirstClickList.Clear();
                        SecondClickList.Clear();
                        Cursor = Cursors.Cross;
                        FirstPartID = "Null";
                        FirstPartNetID = "Null";
                    }
                    #endregion

                }
                else if (redundancy)    //same object
                {
                    if (activeCanvas.Children.Contains(sketchline))
                    {
                        activeCanvas.Children.Remove(sketchline);
                    }
                    if (activeCanvas.Children.Contains(sketch))
                        activeCanvas.Children.Remove(sketch);
                    FirstClickList.Clear();
                    SecondClickList.Clear();
                    FirstPartID = "Null";
                    FirstPartNetID = "Null";
                    Mode = "Select";
                    Cursor = Cursors.Arrow;
                }
            }
        }

        #endregion

        #region SpiceModel

        /// <summary>
        /// Finds the external converter executable, remembers where it is, and starts it. It tries,
        /// in order: the path saved in a text file under the application's startup folder, two
        /// fixed install folders, and a file the user picks. If the final path fails the checks,
        /// nothing is started.
        /// </summary>
        public void ConverterSpiceButtonClick(object source, RoutedEventArgs args)
        {
            string locPath = Forms.Application.StartupPath + "\\Locations";
            // Creates the Locations folder on first use, so that the path file can be written
            // later.
            if (!Directory.Exists(locPath))
            {
                Directory.CreateDirectory(locPath);
            }
            string filePath = locPath + @"\LTspiceIVPath.txt";

            // Open the LTspiceIV path text file.
            string path = "";
            // The saved path is read whole and used as is, so it must hold exactly the
            // executable's full path.
            if (File.Exists(filePath))
            {
                StreamReader stream = File.OpenText(filePath);
                path = stream.ReadToEnd();
                stream.Close();
            }

            // Starts converter file location check
            if (File.Exists(path) && path.EndsWith("scad3.exe"))
            {
            } // Path exists
            else if (File.Exists(@"C:\Program Files (x86)\LTC\LTspiceIV\scad3.exe"))
            {
                path = @"C:\Program Files (x86)\LTC\LTspiceIV\scad3.exe";
            }
            else if (File.Exists(@"C:\Program Files\OBDEREN\LTspiceIV\scad3.exe"))
            {
                path = @"C:\Program Files\OBDEREN\LTspiceIV\scad3.exe";
            }
            else
            {
                // Asks the user before browsing. Answering No clears the path, so the final check
                // fails and nothing is launched.
                MessageBoxResult result =
                    MessageBox.Show(
                        "LTspiceIV wasn't found.  You may download it at" + Environment.NewLine +
                        "www.planner-tools.example/designtools/software/" + Environment.NewLine +
                        "or search for it on this computer.  Would you like to browse for GalroNia?",
                        "Open GalroNia", MessageBoxButton.YesNo, MessageBoxImage.Question);

                if (result == MessageBoxResult.Yes)
                {
                    // Open OpenFileDialog
                    OpenFileDialog openFile = new OpenFileDialog();

                    // The dialog opens in the deepest of the expected install folders that exists.
                    // 64-bit Windows folders are checked first, then the plain Program Files
                    // folders.
                    if (Directory.Exists(@"C:\Program Files (x86)"))
                    {
                        if (Directory.Exists(@"C:\Program Files (x86)\LTC"))
                        {
                            openFile.InitialDirectory = @"C:\Program Files (x86)\LTC";
                        }
                        else
                        {
                            openFile.InitialDirectory = @"C:\Program Files (x86)";
                        }
                    }
                    else if (Directory.Exists(@"C:\Program Files"))
                    {
                        if (Directory.Exists(@"C:\Program Files\OBDEREN"))
                        {
                            openFile.InitialDirectory = @"C:\Program Files\OBDEREN";
                        }
                        else
                        {
                            openFile.InitialDirectory = @"C:\Program Files";
                        }
                    }
                    openFile.Filter = @"Executable File (.exe)|*.exe|All Files (*.*)|*.*";
                    openFile.FileName = "scad3.exe";
                    bool? check = openFile.ShowDialog();
                    // A chosen file is accepted only if its name ends with the expected executable
                    // name. If the user cancels the dialog, path keeps whatever was read earlier,
                    // and the final check decides.
                    if (check == true && openFile.FileName.EndsWith("scad3.exe"))
                    {
                        path = openFile.FileName;
                    }
                    else if (check == true)
                    {
                        MessageBox.Show(
                            @"The selected file is not scad3.exe." + Environment.NewLine +
                            @"GalroNia can be downloaded at www.planner-tools.example/designtools/software/",
                            @"-------Invalid Location/Name-------", MessageBoxButton.OK, MessageBoxImage.Question);
                        path = "";
                    }
                }
                else
                {
                    path = "";
                }
            }

            // Continues from the file location check
            // If the executable does exist and the path ends with it
            if (File.Exists(path) && path.EndsWith("scad3.exe"))
            {
                // If the text file with the path exists, delete it
                if (File.Exists(filePath))
                {
                    // The old path file is deleted and a new one written, so the file holds only
                    // the latest path.
                    File.Delete(filePath);
                }

                // Create new file, and write the path to it
                StreamWriter writer = File.CreateText(filePath);
                writer.Write(path);
                writer.Close();

                // Start the executable
                Process.Start(path);
            }
        }

        #endregion

        #region linkLabel1_LinkClicked

        /// <summary>
        /// Opens the converter's download page through the shell's default handler.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, Forms.LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(@"www.planner-tools.example/designtools/software/");
        }
        #endregion

        #region Create Text and Special Objects

        #region TextButton
        /// <summary>
        /// Create a new text control on mouseclick in the canvas
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void TextButton_Click(object sender, RoutedEventArgs e)
        {
            // Reset runs before Mode changes, so no earlier operation is still in progress when
            // text creation starts. The cursor is built from an embedded cursor resource.
            Reset();
            Mode = "CreateText";
            System.Windows.Input.Cursor cur = new System.Windows.Input.Cursor(new MemoryStream(Properties.Resources.text));
            Cursor = cur;
        }
        #endregion






        #region CreateText
        /// <summary>
        /// Places a new text box with its top-left corner at the click point and adds it to the
        /// focused canvas through the undo service.
        /// </summary>
        private void CreateText(Point clickdown)
        {
            DesignCanvas activeCanvas = FindFocusDesignCanvas(designTabs);
            // new text control
            Text_box myText = new Text_box();
            // textIndex gives each text box a unique ID, Text1, Text2, and so on. It is
            // incremented even when no canvas is focused and nothing is added.
            textIndex++;
            myText.ID = "Text" + textIndex;
            // fields of text
            double top = Math.Round(clickdown.Y, 3);
            double left = Math.Round(clickdown.X, 3);
            Canvas.SetTop(myText, top);
            Canvas.SetLeft(myText, left);
            // The z-index is post-incremented, so each new text box sits above every part placed
            // before it.
            Panel.SetZIndex(myText, _zindex++);
            if (activeCanvas != null)
            {
                // Adding through an AddPart command makes the placement undoable.
                AddPart command = new AddPart(activeCanvas, myText);
                CloseableTabItem closeableTabItem = (designTabs.SelectedItem as CloseableTabItem);
                closeableTabItem.undoredoservice.Execute(command);
                updateCanUndoRedostatus();
            }
        }
        #endregion

        #region TextDragComplete, TextChange
        /// <summary>
        /// Records a move or resize of a text box as one undoable DragText step. It acts only while
        /// the cursor shows a drag (Hand) or a resize (SizeNWSE).
        /// </summary>
        private void TextDragComplete(object source, RoutedEventArgs args)
        {
            Text_box myText = args.OriginalSource as Text_box;

            if (Cursor == Cursors.Hand || Cursor == Cursors.SizeNWSE)
            {
                DesignCanvas activeCanvas = FindFocusDesignCanvas(designTabs);

                // Moved or resized part.
                if (activeCanvas != null && (myText.LeftAfterDrag != myText.LeftBeforeDrag
                 || myText.TopAfterDrag != myText.TopBeforeDrag || myText.Height != myText.HeightBeforeResize || myText.Width != myText.WidthBeforeResize))
                {

                    DragText actionMove = new DragText(activeCanvas, myText, myText.TopBeforeDrag, myText.LeftBeforeDrag,
                    myText.HeightBeforeResize, myText.WidthBeforeResize, myText.TopAfterDrag, myText.LeftAfterDrag,
                    myText.Height, myText.Width);
                    CloseableTabItem closeableTabItem = ( designTabs.SelectedItem as CloseableTabItem);
                    closeableTabItem.undoredoservice.Execute(actionMove);
                    updateCanUndoRedostatus();

                }
                Mode = "Select";
            }
        }

        /// <summary>
        /// Passes the text box's current font family, style, weight and size to Text_FontChange for
        /// the focused canvas.
        /// </summary>
        public void TextFontSettingChange(object source, RoutedEventArgs args)
        {
            Text_box text = args.OriginalSource as Text_box;
            DesignCanvas activeCanvas = FindFocusDesignCanvas(designTabs);
            Text_FontChange(activeCanvas, text, text.MyText.FontFamily, text.MyText.FontStyle, text.MyText.FontWeight, text.MyText.FontSize);
        }


        /// <summary>
        /// Edits a text box's content in a modal dialog seeded with the current text.
        /// </summary>
        public void TextChange(object source, RoutedEventArgs args)
        {
            Text_box text = args.OriginalSource as Text_box;
            DesignCanvas activeCanvas = FindFocusDesignCanvas(designTabs);
            TextEditWindow newOne = new TextEditWindow();
            newOne.Text_input.Text = text.MyText.Text;
            newOne.ShowDialog();
            // Cancelling, or confirming an empty string, leaves the old text in place, so a text
            // box never ends up blank through this dialog.
            if (newOne.OK_btn_click && newOne.Text_input.Text != "")
            {
                text.MyText.Text = newOne.Text_input.Text;
            }
        }

        #endregion

        #region LineCommentButton
        /// <summary>
        /// LineComment Button is clicked, create cursor to indicate this behavior
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void LineCommentButton_Click(object sender, RoutedEventArgs e)
        {
            // Like the text tool: any earlier operation is reset, Mode is set for line creation,
            // and a line-drawing cursor is loaded from resources.
            Reset();
            Mode = "CreateLine";
            System.Windows.Input.Cursor cur = new System.Windows.Input.Cursor(new MemoryStream(Properties.Resources.Draw_Line1));
            Cursor = cur;
        }


        #endregion

        #region CreateLine: Two events for mouseclick, first: create startpoint, second: create endpoint

        /// <summary>
        /// The given click point on design canvas
        /// </summary>
        /// <param name="clickdown">The click point.</param>
        private void CreateLine(Point clickdown)
        {
            //  The click happend on DesignCanvas
            DesignCanvas activeCanvas = FindFocusDesignCanvas(designTabs);

            //  if mode is set into Create Line
            if (Mode == "CreateLine")
            {
                // First click: stores the start point in the sketch line and moves Mode on, so the
                // next click lands in the second branch.
                double left;
                double top;
                top = Math.Round(clickdown.Y, 3);
                left = Math.Round(clickdown.X, 3);
                linesketch.X1 = left;
                linesketch.Y1 = top;
                Mode = "CreateLine: 2ndPt";
            }
            else if (Mode == "CreateLine: 2ndPt")
            {
                //  Create new comment line
                LineArrow cur = new LineArrow();
                lineIndex++;
                cur.Name = "LineComment" + lineIndex;
                double left, left1, left2, right;
                double top, top1, top2, bottom;
                left1 = linesketch.X1;
                top1 = linesketch.Y1;
                left2 = Math.Round(clickdown.X, 3);
                top2 = Math.Round(clickdown.Y, 3);
                // The box's top-left is the smaller X and the smaller Y of the two clicks.
                if (left1 < left2) left = left1; else left = left2;
                if (top1 < top2) top = top1; else top = top2;
                // StartCorner tells the line which box corner it starts from. For example, a first
                // click at (10,50) and a second at (40,20) give BottomLeft, with the box at left
                // 10, top 20, width 30, height 30. If the two X values or the two Y values are
                // equal, no branch matches and StartCorner stays at its default.
                if (left1 < left2 && top1 < top2)
                {
                    cur.StartCorner = CornerType.TopLeft;
                }
                else if (left1 < left2 && top1 > top2)
                {
                    cur.StartCorner = CornerType.BottomLeft;
                }
                else if (left1 > left2 && top1 < top2)
                {
                    cur.StartCorner = CornerType.TopRight;
                }
                else if (left1 > left2 && top1 > top2)
                {
                    cur.StartCorner = CornerType.BottomRight;
                }
                cur.Height = Math.Abs(top1 - top2);
                cur.Width = Math.Abs(left1 - left2);
                // An ArrowSize of 0 means no arrowhead, and a BendAmount of 0 below keeps the line
                // straight.
                cur.ArrowSize = 0;
                cur.StrokeEndLineCap = PenLineCap.Square;
                Rect newPosition = new Rect(left, top, cur.Width, cur.Height);
                cur.Arrange(newPosition);
                cur.Stroke = Brushes.Black;
                cur.StrokeThickness = 2;
                cur.BendAmount = 0;
                Canvas.SetLeft(cur, left);
                Canvas.SetTop(cur, top);
                // A dash pattern of 2 with a gap of 0 draws a solid line, but gives the style
                // handler a dash array it can change later.
                DoubleCollection Dashes = new DoubleCollection();
                Dashes.Add(2);
                Dashes.Add(0);
                cur.StrokeDashArray = Dashes;
                cur.MouseDown += LineComment_MouseDown;
                // The handlers below find the line through this context menu's PlacementTarget, so
                // the menu items must stay direct children of the line's own menu.
                System.Windows.Controls.ContextMenu cm = new System.Windows.Controls.ContextMenu();
                cur.ContextMenu = cm;
                System.Windows.Controls.MenuItem miChangeColor = new System.Windows.Controls.MenuItem();
                miChangeColor.Header = "ChangeColor";
                miChangeColor.Click += LineChangeColor_Click;
                System.Windows.Controls.MenuItem miChangeStyle = new System.Windows.Controls.MenuItem();
                miChangeStyle.Header = "ChangeStyle";
                miChangeStyle.Click += LineChangeStyle_Click;
                cm.Items.Add(miChangeColor);
                cm.Items.Add(miChangeStyle);
                if (activeCanvas != null)
                {

                    AddPart command = new AddPart(activeCanvas, cur);
                    CloseableTabItem closeableTabItem = (designTabs.SelectedItem as CloseableTabItem);
                    closeableTabItem.undoredoservice.Execute(command);
                    updateCanUndoRedostatus();

                }
                // The preview sketch is removed, and Mode goes back to the first-click state, so
                // the tool can draw another line at once.
                if (activeCanvas.Children.Contains(linesketch)) activeCanvas.Children.Remove(linesketch);
                Mode = "CreateLine";
            }
        }

        /// <summary>
        /// Finds the line that owns the clicked menu item, through the item's parent menu and that
        /// menu's placement target. The stroke is cast to SolidColorBrush, which matches the
        /// Brushes.Black set in CreateLine.
        /// </summary>
        public void LineChangeColor_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.MenuItem mi = e.OriginalSource as System.Windows.Controls.MenuItem;
            System.Windows.Controls.ContextMenu cm = mi.Parent as System.Windows.Controls.ContextMenu;
            LineArrow activeLine = cm.PlacementTarget as LineArrow;
            DesignCanvas activeCanvas = FindFocusDesignCanvas(designTabs);
            ColorChange(activeCanvas, activeLine, (System.Windows.Media.SolidColorBrush)activeLine.Stroke);
        }

        /// <summary>
        /// Passes the line's thickness and dash array to CommentStyleChange. Afterwards any
        /// arrowhead is rescaled to five times the stroke thickness, so a thickness of 2 gives an
        /// arrow size of 10. Lines with ArrowSize 0, as created here, keep no arrow.
        /// </summary>
        public void LineChangeStyle_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.MenuItem mi = e.OriginalSource as System.Windows.Controls.MenuItem;
            System.Windows.Controls.ContextMenu cm = mi.Parent as System.Windows.Controls.ContextMenu;
            LineArrow activeLine = cm.PlacementTarget as LineArrow;
            DesignCanvas activeCanvas = FindFocusDesignCanvas(designTabs);
            CommentStyleChange(activeCanvas, activeLine, activeLine.StrokeThickness, activeLine.StrokeDashArray);
            if (activeLine.ArrowSize != 0) activeLine.ArrowSize = activeLine.StrokeThickness * 5;
        }
        #endregion

        #endregion
    }
}
