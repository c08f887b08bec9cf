/*
 * Rebuilds a saved design from a line-based text format. LoadData reads the whole stream, splits
 * it into lines and scans them once from top to bottom. A line with an opening tag such as <Tab,
 * <Power or <Wire starts an object. For most kinds, the following lines are read as 'Key: value;'
 * pairs until the matching closing tag. Each object is created, numbered from its tag and added to
 * the canvas of the most recently read tab. The window's counters, such as powerIndex, wireIndex
 * and _zindex, are raised as objects are read, so objects created afterwards get numbers past the
 * loaded ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO.IsolatedStorage;
using System.IO;
using Microsoft.Expression.Controls;
using Microsoft.Expression.Media;
using System.Windows.Documents.Serialization;
using System.Windows.Xps.Serialization;
using System.Windows.Xps.Packaging;
using System.Printing;
using System.Windows.Markup;

namespace PellaRen
{
    public partial class MainWindow : Window
    {
        #region Private functions

        /// <summary>
        /// Returns nothing. Its results are the tabs and canvas children it creates and the window
        /// counters it raises. Every tag and key is found with Contains, so text matches anywhere
        /// in a line, and matching is case-sensitive. A bad number, a bad boolean, a missing
        /// semicolon or a missing closing tag surfaces as an exception from Convert, Substring or
        /// array indexing. Nothing in this method catches those exceptions, so objects added before
        /// the failing line stay in place.
        /// </summary>
        private void LoadData(StreamReader reader)
        {
            // ReadToEnd takes everything from the reader's current position to the end in one
            // string, so whatever the reader has already consumed is not parsed.
            string temp = reader.ReadToEnd();


            // Windows line endings are folded to a bare newline before splitting. Otherwise each
            // line would keep a trailing '\r'. The text-box Content rule further down checks
            // whether the final character of a line is ';', and a leftover '\r' would defeat that
            // check.
            temp = temp.Replace("\r\n", "\n");
            // A text that ends with a newline yields one empty last element. It matches no tag and
            // is passed over by the loop.
            string[] StringArray = temp.Split('\n');

            // The second split only counts lines. The count equals StringArray.Length and is the
            // bound of the outer loop.
            int Linenumber = temp.Split('\n').Length;


            // Starts as a fresh canvas that is not placed in any tab. It is replaced by the canvas
            // of each tab as that tab is read. Objects that appear before the first tab line are
            // added only to this detached canvas, which the code never attaches to the window.
            DesignCanvas designCanvas = new DesignCanvas();

            // Visits every line once, in order. After a block's body has been read, its lines are
            // not skipped: the loop visits them again and tests each against every opening tag. A
            // value inside a block must therefore not contain text such as '<Power' or '<Tab', or
            // it would start a second object.
            for (int i = 0; i < Linenumber; i++)
            {

                #region Read Tab

                //Read Tab
                if (StringArray[i].Contains("<Tab"))
                {

                    // Each tab line creates a new closable tab. Nothing here removes existing
                    // tabs, so a load adds to the tabs already open.
                    CloseableTabItem newclosableTab = new CloseableTabItem();
                    // The tab's ID comes from the window-wide tabIndex, not from the file. With
                    // tabIndex at 2, the next tab read becomes 'Tab3', whatever its title says.
                    tabIndex++;
                    // The header shown on the tab depends on whether 'Zoom' is on the line. With
                    // 'Zoom', the header is the trimmed text between the first '*' and the first
                    // ';'. Without it, the header is the text between the first '>' and the first
                    // ';'. For example, '...*Main board;' gives 'Main board'. A line lacking
                    // either delimiter makes the Substring length negative, and the call throws.
                    newclosableTab.ID = "Tab" + tabIndex;

                    //Read Zoom
                    if (StringArray[i].Contains("Zoom"))
                    {
                        // The zoom text starts five characters after the start of 'Zoom', which
                        // skips the word and one separator, and runs to the first '*'. 'Zoom:1.5*'
                        // yields '1.5'. A tab line carrying Zoom must also carry a '*' after it.
                        newclosableTab.Zoom = Convert.ToDouble(StringArray[i].Substring(
                            StringArray[i].IndexOf("Zoom") + 5, StringArray[i].IndexOf("*") - StringArray[i].IndexOf("Zoom") - 5).Trim());
                        newclosableTab.Zoom = 1;
                    }
                    else
                        newclosableTab.Zoom = 1;

                    //Read tab title
                    if (StringArray[i].Contains("Zoom"))
                        newclosableTab.Header = StringArray[i].Substring(
                            StringArray[i].IndexOf("*") + 1, StringArray[i].IndexOf(";") - StringArray[i].IndexOf("*") - 1).Trim();
                    else
                        newclosableTab.Header = StringArray[i].Substring(
                            StringArray[i].IndexOf(">") + 1, StringArray[i].IndexOf(";") - StringArray[i].IndexOf(">") - 1).Trim();

                    // Each tab's content is a new DesignTabContainer. The canvas that objects go
                    // onto is not taken from this container directly; it is looked up from the tab
                    // control further down.
                    DesignTabContainer designTabContainer = new DesignTabContainer();

                    // Passing true as the last argument registers the canvas mouse handlers for
                    // events already marked handled. Button presses on children of the tab still
                    // reach them.
                    newclosableTab.AddHandler(UIElement.MouseLeftButtonDownEvent, new RoutedEventHandler(designCanvas_LeftMouseDown), true);
                    newclosableTab.AddHandler(UIElement.MouseLeftButtonUpEvent, new RoutedEventHandler(designCanvas_LeftMouseUp), true);

                    newclosableTab.Content = designTabContainer;

                    // The tab joins designTabs and becomes the selected item before the canvas
                    // lookup below. That lookup receives the whole tab control, not this tab.
                    designTabs.Items.Add(newclosableTab);
                    designTabs.SelectedItem = newclosableTab;
                    // UpdateLayout forces measure and arrange immediately, so the new tab's
                    // content is laid out before the lookup and the colour assignment that follow.
                    newclosableTab.UpdateLayout();
                    //=============================================                    
                    newclosableTab.undoredoservice.Execute(null);
                    // Runs right after the tab's undo/redo service executes and before any object
                    // is added to the tab. The window's undo/redo status therefore reflects the
                    // freshly selected tab.
                    updateCanUndoRedostatus();

                    // From here on, every object read goes onto this canvas until the next tab
                    // line replaces it. A file must list each tab before the objects that belong
                    // to it.
                    designCanvas = FindFocusDesignCanvas(designTabs);


                    //Read Canvas Color
                    if (StringArray[i].Contains("Color"))
                    {
                        // The colour text runs from the first colon up to 'Zoom'. A tab line
                        // carrying Color must also carry Zoom after it; otherwise IndexOf returns
                        // -1, the length goes negative and Substring throws.
                        string temp1 = StringArray[i].Substring(
                           StringArray[i].IndexOf(":") + 1, StringArray[i].IndexOf("Zoom") - StringArray[i].IndexOf(":") - 1).Trim();
                        BrushConverter converter = new BrushConverter();
                        // BrushConverter accepts colour names and '#'-prefixed hex forms, and
                        // throws FormatException on an unrecognised string. The 'as' cast yields
                        // null if the result is not a SolidColorBrush.
                        SolidColorBrush brush1 = converter.ConvertFromString(temp1) as SolidColorBrush;

                        designCanvas.Background = brush1;
                        // The colour button mirrors the tab colour just loaded. With several
                        // coloured tabs, the last one read decides the button's colour.
                        CanvasColorButton.Background = brush1; 

                    }

                }
                #endregion

                #region Read NetConnection

                //Read NetConnection
                if (StringArray[i].Contains("<NetConnection"))
                {

                    // A NetConnection line without 'Name:' creates nothing. Every other object
                    // kind below follows the same rule for its header line.
                    if (StringArray[i].Contains("Name:"))
                    {
                        NetConnection newnetNode = new NetConnection();

                        // temp held the whole text and is reused here; the lines already live in
                        // StringArray. The slice starts after the first '<' and is as long as the
                        // offset of 'Name:' minus 5. When '<' is the first character, the ID
                        // therefore ends four characters before 'Name:'. Trace: with '<' at 0 and
                        // 'Name:' at 22, 17 characters are taken starting at index 1.
                        temp = StringArray[i].Substring(
                                       StringArray[i].IndexOf("<") + 1, StringArray[i].IndexOf("Name:") - 5).Trim();

                        newnetNode.ID = temp;
                        // The net goes onto the canvas as soon as it is read. Wires later in the
                        // same tab find it through findNetConnectionByID on this canvas.
                        designCanvas.Children.Add(newnetNode);                      

                        //Add netID index
                        string tmp2 = temp.Replace("NetConnection", "").Trim();
                        // tmp2 is the text left after removing 'NetConnection'. Convert.ToInt16
                        // throws FormatException if that text is not a whole number, and
                        // OverflowException above 32767. The counter never ends below a loaded
                        // number: with netIndex 2, 'NetConnection5' raises it to 5, and a
                        // following 'NetConnection3' bumps it to 6.
                        if (netIndex < Convert.ToInt16(tmp2))
                        {
                            netIndex = Convert.ToInt16(tmp2);
                        }
                        else
                        {
                            netIndex = netIndex + 1;
                        }


                        // Fresh lists are needed before anything is appended. The PartIDList step
                        // below and every later wire block call Add and Contains on them.
                        newnetNode.PartIDList = new List<string>();
                        newnetNode.WireSeries = new List<WireControl>();
                        newnetNode.WireSeriesID = new List<string>();

                        //Read partidlist
                        if (StringArray[i + 1].Contains("PartIDList:"))
                        {
                            // Only the line directly after the header is checked, and only for
                            // 'PartIDList:'. The header therefore must not be the last line, or
                            // StringArray[i + 1] is out of range. The value is the trimmed text
                            // between the first colon and the first semicolon.
                            string parts = StringArray[i + 1].Substring(
                                StringArray[i + 1].IndexOf(":") + 1, StringArray[i + 1].IndexOf(";") - StringArray[i + 1].IndexOf(":") - 1).Trim();
                            // Names written as 'Converter' become 'SingleControl', the prefix the
                            // converter reader gives every converter it creates. The list then
                            // refers to IDs that exist on the canvas after loading.
                            parts = parts.Replace("Converter", "SingleControl");
                            // 'Dual' becomes 'DualControl', matching the prefix the dual reader
                            // assigns. The guard keeps an existing 'DualControl' from turning into
                            // 'DualControlControl'. Because it tests the whole list at once, a
                            // single 'DualControl' entry leaves every other entry unchanged.
                            if (parts.Contains("Dual") && !parts.Contains("DualControl"))
                            {
                                parts = parts.Replace("Dual", "DualControl");
                            }

                            // 'NA' marks an empty list. Otherwise, entries are separated by '&',
                            // so 'Power1&Load2' adds two IDs. An empty value splits into one empty
                            // string and adds that.
                            if (parts != "NA")
                            {
                                string[] partArray = parts.Split('&');
                                for (int j = 0; j < partArray.Length; j++)
                                {
                                    newnetNode.PartIDList.Add(partArray[j]);
                                }
                            }

                        }


                    }


                }
                #endregion

                #region Read Power

                // A power block spans several lines. The header carries the number and the display
                // name, and body lines up to '</Power' carry the other properties.
                if (StringArray[i].Contains("<Power"))
                {

                    if (StringArray[i].Contains("Name:"))
                    {

                        Power newPower = new Power();
                        // Each created part takes the current _zindex, and the counter then
                        // increments. Parts stack in file order, with later ones drawn above
                        // earlier ones, and the counter keeps growing across loads.
                        Panel.SetZIndex(newPower, _zindex++);

                        // Same slice as for nets, then every occurrence of 'Power' is removed,
                        // leaving only the number. The prefix is put back when the ID is set
                        // below.
                        temp = StringArray[i].Substring(
                                     StringArray[i].IndexOf("<") + 1, StringArray[i].IndexOf("Name:") - 5).Replace("Power", "").Trim();

                        //Add Power Index
                        if (powerIndex < Convert.ToInt16(temp))
                        {
                            // powerIndex rises to the loaded number when that is higher, and
                            // otherwise moves up by one. Either way it ends at or above every
                            // number loaded so far. With powerIndex 7, 'Power3' moves it to 8.
                            powerIndex = Convert.ToInt16(temp);

                        }
                        else
                        {
                            powerIndex = powerIndex + 1;
                        }


          
                        // The ID is rebuilt from the trimmed number, so spacing between the word
                        // and the digits in the file disappears from the stored ID.
                        newPower.ID = "Power" + temp;

                     



                        // ChildrenID starts empty and is filled from the body's ChildrenID line,
                        // if there is one.
                        newPower.ChildrenID = new List<string>();
                        // MaxLength is (Width − 32) / 14, rounded to a whole number by
                        // Convert.ToInt16, which rounds halves to even. It uses the width the
                        // control has when constructed, because the body's Width line is read
                        // later. A width of 200 gives 168 / 14 = 12 characters.
                        newPower.PText.MaxLength = Convert.ToInt16((newPower.Width-32) / 14);
                        newPower.PText.MaxLines = 1;
                        // The display name is the trimmed text between 'Name:' and the first ';'
                        // on the header line. That ';' must come after 'Name:', or the length is
                        // negative. TextBox.MaxLength only limits typing, so a longer loaded name
                        // is still shown in full.
                        newPower.PText.Text = StringArray[i].Substring(
                                     StringArray[i].IndexOf("Name:") + 5, StringArray[i].IndexOf(";") - (StringArray[i].IndexOf("Name:") + 5)).Trim().ToString();

                        CloseableTabItem newclosableTab = designTabs.SelectedItem as CloseableTabItem;
                        if (designCanvas != null)
                        {
                            AddPart newcommand = new AddPart(designCanvas, newPower);
                            // Adding an element that already has a parent throws in WPF. The
                            // Contains test keeps this part from being added to the same canvas
                            // twice.
                            if (newPower != null && !designCanvas.Children.Contains(newPower))
                            {
                                designCanvas.Children.Add(newPower);
                            }

                        }

                        //read the power content
                        int n = 1;
                        // Body lines are read until one containing '</Power'. A block without that
                        // closing tag runs off the end of the array and throws
                        // IndexOutOfRangeException. n starts at 1, the first line after the
                        // header.
                        while (!StringArray[i + n].Contains("</Power"))
                        {
                            //read netID
                            if (StringArray[i + n].Contains("NetID:"))
                            {
                                // The power body's tests form one else-if chain, so each line sets
                                // at most one property and the first matching key wins. Every
                                // value is the trimmed text between the line's first colon and
                                // first semicolon. 'NA' leaves NetID at its default.
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                if (TempString != "NA")
                                    newPower.NetID = TempString;
                            }

                            //read childrenID
                            else if (StringArray[i + n].Contains("ChildrenID:"))
                            {

                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                // Single quotes are stripped before splitting. A value of
                                // 'Load1'&'Wire2' yields Load1 and Wire2, and a quoted 'NA' still
                                // counts as empty.
                                TempString = TempString.Replace("'", "");


                                if (TempString != "NA")
                                {

                                    // Entries are separated by '&' and added in file order.
                                    // Nothing here checks for duplicates, so a repeated ID is
                                    // added twice.
                                    string[] childrenArray = TempString.Split('&');
                                    for (int j = 0; j < childrenArray.Length; j++)
                                    {
                                        newPower.ChildrenID.Add(childrenArray[j]);
                                    }

                                }
                            }

                            //read the vertical position
                            else if (StringArray[i + n].Contains("Top:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                Canvas.SetTop(newPower, Convert.ToDouble(TempString));
                            }

                            //read the horizontal position
                            else if (StringArray[i + n].Contains("Left:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                // Canvas.SetLeft places the part by its left edge, parsed the same
                                // way as Top.
                                Canvas.SetLeft(newPower, Convert.ToDouble(TempString));

                            }

                            //read the height
                            else if (StringArray[i + n].Contains("Height:"))
                            {

                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                newPower.Height = Convert.ToDouble(TempString);
                                // Both resize bookkeeping fields are set to the loaded height, so
                                // they agree with Height once loading ends.
                                newPower.HeightBeforeResize = newPower.Height;
                                newPower.HeightAfterResize = newPower.Height;

                            }

                            //read the width
                            else if (StringArray[i + n].Contains("Width:"))
                            {

                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                newPower.Width = Convert.ToDouble(TempString);
                                // The width fields are handled the same way as the height fields,
                                // all three equal to the loaded width.
                                newPower.WidthBeforeResize = newPower.Width;
                                newPower.WidthAfterResize = newPower.Width;

                            }

                            //read the output coordinate
                            else if (StringArray[i + n].Contains("OutputCoord:"))
                            {
                                // The coordinate is written as 'x&y'. The text before the first
                                // '&' is X and the rest is Y, so '140&60.5' becomes the point
                                // (140, 60.5). A value without '&' makes IndexOf return -1, and
                                // Substring then throws.
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                double tempx = Convert.ToDouble(TempString.Substring(0, TempString.IndexOf("&")));
                                double tempy = Convert.ToDouble(TempString.Substring(TempString.IndexOf("&") + 1, TempString.Length - TempString.IndexOf("&") - 1));
                                Point coord = new Point(tempx, tempy);
                                newPower.OutputTerminalCoord = coord;
                            }
                            //read Vout max
                            else if (StringArray[i + n].Contains("Vo_max:"))
                            {
                                // Vo_max is stored only when it is not 'NA'; otherwise the control
                                // keeps its existing value.
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString != "NA")
                                    newPower.Vout_max = Convert.ToDouble(TempString);
                            }
                            //read Vout typical
                            else if (StringArray[i + n].Contains("Vo_typ:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString != "NA")
                                {
                                    // A typical voltage also becomes the live Vout and is written
                                    // into the output label together with Iout. No body line sets
                                    // Iout, so the label shows whatever Iout the control already
                                    // holds.
                                    newPower.Vout_typ = Convert.ToDouble(TempString);
                                    newPower.Label_out.Content = newPower.Vout_typ.ToString() + "V, " + newPower.Iout.ToString() + "A";
                                    newPower.Vout = newPower.Vout_typ;
                                }
                            }
                            //read Vout min
                            else if (StringArray[i + n].Contains("Vo_min:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString != "NA")
                                    newPower.Vout_min = Convert.ToDouble(TempString);
                            }
                            //read IoOut max
                            else if (StringArray[i + n].Contains("Io_max:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // Io_max follows the same 'NA' rule and fills Iout_max.
                                if (TempString != "NA")
                                    newPower.Iout_max = Convert.ToDouble(TempString);
                            }

                            //read EnableStatus
                            else if (StringArray[i + n].Contains("EnableStat:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // Convert.ToBoolean accepts 'True' or 'False' in any letter case,
                                // with surrounding spaces. It throws FormatException on anything
                                // else, including 'NA'.
                                newPower.EnableStatus = Convert.ToBoolean(TempString);
                            }

                            //read comment
                            else if (StringArray[i + n].Contains("Comment:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // The format is one value per line, so line breaks inside a
                                // comment are stored as the marker '-!@#$-'. Each marker becomes
                                // "\r\n" again here. Because the value ends at the first ';', a
                                // comment containing ';' is cut at that point.
                                if (TempString.Contains("-!@#$-"))
                                    TempString = TempString.Replace("-!@#$-", "\r\n");
                                newPower.PartComment = TempString;

                            }

                            //read color
                            else if (StringArray[i + n].Contains("Color:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();


                                BrushConverter converter = new BrushConverter();
                                // The colour string goes through BrushConverter, so names and '#'
                                // hex forms are accepted. An unknown name throws FormatException.
                                SolidColorBrush brush1 = converter.ConvertFromString(TempString) as SolidColorBrush;

                                newPower.OuterRect.Fill = brush1;
                                // One colour fills both the outer rectangle and the terminal
                                // rectangle.
                                newPower.TerminalRect.Fill = brush1;


                            }

                            //Update Enablebttn status
                            else if (!(newPower.EnableStatus))
                            {
                                newPower.EnableButton.Background = Brushes.Red;
                            }
                            else
                            {
                                newPower.EnableButton.Background = Brushes.GreenYellow;
                            }

                            // UpdateLayout runs once per body line, so the part is re-laid out
                            // after each property is applied, not only at the end of the block.
                            newPower.UpdateLayout();


                            // Moves to the next body line. The outer loop's i does not change
                            // here, so these same lines are visited again by the outer loop.
                            n = n + 1;

                        }



                    }


                }

                #endregion

                #region Read Load
                // Load blocks use independent if tests, unlike the power block's else-if chain. A
                // line containing more than one key name feeds every key it contains.
                if (StringArray[i].Contains("<Load"))
                {

                    if (StringArray[i].Contains("Name:"))
                    {
                        Load newLoad = new Load();
                        Panel.SetZIndex(newLoad, _zindex++);
                        // Every occurrence of 'Load' is removed from the ID slice, leaving only
                        // the number for Convert.ToInt16.
                        temp = StringArray[i].Substring(
                                     StringArray[i].IndexOf("<") + 1, StringArray[i].IndexOf("Name:") - 5).Replace("Load", "").Trim();

                        if (loadIndex < Convert.ToInt16(temp))
                        {
                            // Same counter rule as for power supplies, and equal numbers take the
                            // increment branch. With loadIndex 4, 'Load4' leaves it at 5.
                            loadIndex = Convert.ToInt16(temp);

                        }
                        else
                        {
                            loadIndex = loadIndex + 1;
                        }


                        // The ID is rebuilt as 'Load' plus the trimmed number.
                        newLoad.ID = "Load" + temp;


                        newLoad.ChildrenID = new List<string>();
                        // Width here is still the constructed width. With Width 130, (130 − 32) /
                        // 14 = 7 characters.
                        newLoad.LText.MaxLength = Convert.ToInt16((newLoad.Width-32) / 14);
                        newLoad.LText.MaxLines = 1;
                        // The display name is the trimmed text between 'Name:' and the first ';'
                        // of the header, as for power supplies.
                        newLoad.LText.Text = StringArray[i].Substring(
                                     StringArray[i].IndexOf("Name:") + 5, StringArray[i].IndexOf(";") - (StringArray[i].IndexOf("Name:") + 5)).Trim().ToString();

                        CloseableTabItem newclosableTab = designTabs.SelectedItem as CloseableTabItem;                        
                        if (designCanvas != null)
                        {
                            AddPart newcommand = new AddPart(designCanvas, newLoad);
                            // The Contains guard keeps the load from being added to the canvas a
                            // second time.
                            if (newLoad != null && !designCanvas.Children.Contains(newLoad))
                            {
                                designCanvas.Children.Add(newLoad);
                            }
                        }

                        //read the load content
                        int n = 1;
                        // The load's body ends at the first line containing '</Load'. That line
                        // must exist, or indexing runs past the array.
                        while (!StringArray[i + n].Contains("</Load"))
                        {
                            //read netID
                            if (StringArray[i + n].Contains("NetID:"))
                            {
                                // 'NA' leaves NetID unset; any other text is stored as the load's
                                // net ID as written.
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                if (TempString != "NA")
                                    newLoad.NetID = TempString;
                            }

                            //read childrenID
                            if (StringArray[i + n].Contains("ChildrenID:"))
                            {

                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                // Quotes are removed before 'NA' is tested, so a quoted 'NA' also
                                // means no children.
                                TempString = TempString.Replace("'", "");

                                if (TempString != "NA")
                                {

                                    string[] childrenArray = TempString.Split('&');
                                    for (int j = 0; j < childrenArray.Length; j++)
                                    {
                                        newLoad.ChildrenID.Add(childrenArray[j]);
                                    }
                                }
                            }

                            //read the vertical position
                            if (StringArray[i + n].Contains("Top:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                // Positions come from 'Top:' and 'Left:', parsed with the current
                                // culture.
                                Canvas.SetTop(newLoad, Convert.ToDouble(TempString));
                            }

                            //read the horizontal position
                            if (StringArray[i + n].Contains("Left:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                // The left edge is set through the Canvas attached property, as
                                // for the top edge.
                                Canvas.SetLeft(newLoad, Convert.ToDouble(TempString));

                            }

                            //read the height
                            if (StringArray[i + n].Contains("Height:"))
                            {

                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                newLoad.Height = Convert.ToDouble(TempString);
                                // The resize bookkeeping fields start equal to the loaded height.
                                newLoad.HeightBeforeResize = newLoad.Height;
                                newLoad.HeightAfterResize = newLoad.Height;

                            }

                            //read the width
                            if (StringArray[i + n].Contains("Width:"))
                            {

                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                newLoad.Width = Convert.ToDouble(TempString);
                                newLoad.WidthBeforeResize = newLoad.Width;
                                // The resize bookkeeping fields start equal to the loaded width.
                                newLoad.WidthAfterResize = newLoad.Width;

                            }
                            //read the input coordinate
                            if (StringArray[i + n].Contains("InputCoord:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // 'x&y' is split at the first '&'. '0&25' gives the input point
                                // (0, 25).
                                double tempx = Convert.ToDouble(TempString.Substring(0, TempString.IndexOf("&")));
                                double tempy = Convert.ToDouble(TempString.Substring(TempString.IndexOf("&") + 1, TempString.Length - TempString.IndexOf("&") - 1));
                                Point coord = new Point(tempx, tempy);
                                newLoad.InputTerminalCoord = coord;
                            }

                            //read Vin
                            if (StringArray[i + n].Contains("Vin:"))
                            {
                                // The key includes its colon, so 'Vin:' does not match a line such
                                // as 'Vinput:', and 'NA' leaves Vin unchanged.
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString != "NA")
                                    newLoad.Vin = Convert.ToDouble(TempString);
                            }

                            //Read IomNom
                            if (StringArray[i + n].Contains("Inom:"))
                            {
                                // Inom is the nominal current value, stored when not 'NA'.
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                if (TempString != "NA")
                                    newLoad.Inom = Convert.ToDouble(TempString);
                            }

                            //read IoPeak
                            if (StringArray[i + n].Contains("Ipeak:"))
                            {
                                // Ipeak follows the same rule and is kept separate from Inom.
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                if (TempString != "NA")
                                    newLoad.Ipeak = Convert.ToDouble(TempString);
                            }

                            //read nomsel
                            if (StringArray[i + n].Contains("NomSel:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                if (TempString != "NA")
                                {
                                    // NomSel decides which of the two current modes is active.
                                    // 'true' or 'True' selects nominal: the Nominal button turns
                                    // GreenYellow, Peak turns red, and PkSel is cleared. The
                                    // comparison is exact, so 'TRUE' falls through both branches
                                    // and leaves the selection unchanged.
                                    if (TempString == "true" || TempString == "True")
                                    {
                                        newLoad.NomSel = true;
                                        newLoad.PkSel = false;
                                        newLoad.Nominal.Background = Brushes.GreenYellow;
                                        newLoad.Peak.Background = Brushes.Red;
                                    }
                                    else if (TempString == "false" || TempString == "False")
                                    {
                                        // 'false' or 'False' selects peak instead: PkSel is set,
                                        // the Peak button turns GreenYellow and the Nominal button
                                        // turns red.
                                        newLoad.NomSel = false;
                                        newLoad.PkSel = true;
                                        newLoad.Peak.Background = Brushes.GreenYellow;
                                        newLoad.Nominal.Background = Brushes.Red;
                                    }
                                }
                            }

                            //read EnableStatus
                            if (StringArray[i + n].Contains("EnableStat:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // EnableStat drives the enable button colour set at the end of
                                // each loop pass. A value other than True or False throws.
                                newLoad.EnableStatus = Convert.ToBoolean(TempString);
                            }

                            //read comment
                            if (StringArray[i + n].Contains("Comment:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // The '-!@#$-' marker is turned back into line breaks before the
                                // comment is stored in LoadComment.
                                if (TempString.Contains("-!@#$-"))
                                    TempString = TempString.Replace("-!@#$-", "\r\n");
                                newLoad.LoadComment = TempString;
                            }


                            //read color
                            if (StringArray[i + n].Contains("Color:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();


                                BrushConverter converter = new BrushConverter();
                                // The parsed brush fills the outer and terminal rectangles of the
                                // load.
                                SolidColorBrush brush1 = converter.ConvertFromString(TempString) as SolidColorBrush;

                                newLoad.OuterRect.Fill = brush1;
                                newLoad.TerminalRect.Fill = brush1;


                            }

                            //Update Enablebttn status
                            if (!(newLoad.EnableStatus))
                            {
                                // The enable button is recoloured after every body line from
                                // EnableStatus as read so far: red when false, GreenYellow when
                                // true. Once the EnableStat line has been seen, the colour stays
                                // in step with it for the rest of the block.
                                newLoad.EnableButton.Background = Brushes.Red;
                            }
                            else
                            {
                                newLoad.EnableButton.Background = Brushes.GreenYellow;
                            }

                            // The load is laid out after each body line, as the other part kinds
                            // are.
                            newLoad.UpdateLayout();

                            n = n + 1;

                        }



                    }


                }
                #endregion


                #region Read Wire

                // A wire block reads two end points and a net. The wire is then linked into that
                // net's lists, added to the canvas and drawn.
                if (StringArray[i].Contains("<Wire"))
                {
                    if (StringArray[i].Contains("Name:"))
                    {

                        // A wire gets its z-index only after its number has been parsed, unlike
                        // the other parts.
                        WireControl newControl = new WireControl();

                        // This slice keeps the word 'Wire'. The number is parsed from it
                        // separately below, and the ID is rebuilt.
                        temp = StringArray[i].Substring(
                                     StringArray[i].IndexOf("<") + 1, StringArray[i].IndexOf("Name:") - 5).Trim();
                        newControl.ID = temp;


                        int tempIndex;
                        // The word 'Wire' is removed and the rest is trimmed before parsing, so
                        // 'Wire07' parses as 7. Convert.ToInt16 throws on non-digits or values
                        // above 32767.
                        tempIndex = Convert.ToInt16(temp.Replace("Wire", "").Trim());
                        // wireIndex first rises to the loaded number if that is higher, and is
                        // then moved up by one in every case. This differs from the other kinds:
                        // with wireIndex 3, 'Wire8' gives 9, and a later 'Wire2' gives 10.
                        if (tempIndex > wireIndex)
                        {
                            wireIndex = tempIndex;
                        }

                        Panel.SetZIndex(newControl, _zindex++);

                        wireIndex++;
                        // The ID is rebuilt from the parsed number, so 'Wire07' in the file is
                        // stored as 'Wire7'. The net's WireSeriesID below receives this rebuilt
                        // form.
                        newControl.ID = "Wire" + tempIndex;

                        // ChildrenID must exist before the body's ChildrenID line appends to it.
                        newControl.ChildrenID = new List<string>();

                        //read the wirecontent
                        int n = 1;
                        // The wire body runs until a line containing '</Wire'.
                        while (!StringArray[i + n].Contains("</Wire"))
                        {
                            //read NetID
                            if (StringArray[i + n].Contains("NetID:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                // NetId is used after the loop to find the wire's net. A wire
                                // without a NetID line, or with 'NA', keeps whatever NetId the
                                // control already has when that lookup runs.
                                if (TempString != "NA")
                                    newControl.NetId = TempString;
                            }

                            //read childrenID
                            if (StringArray[i + n].Contains("ChildrenID:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                TempString = TempString.Replace("'", "");
                                // Children of a wire get the same renaming as net part lists:
                                // 'Converter' becomes 'SingleControl' and 'Dual' becomes
                                // 'DualControl'. The IDs then match those that the converter and
                                // dual readers assign.
                                TempString = TempString.Replace("Converter", "SingleControl");
                                if (TempString.Contains("Dual") && !TempString.Contains("DualControl"))
                                {
                                    TempString = TempString.Replace("Dual", "DualControl");
                                }

                                if (TempString != "NA")
                                {

                                    string[] childrenArray = TempString.Split('&');
                                    for (int j = 0; j < childrenArray.Length; j++)
                                    {
                                        newControl.ChildrenID.Add(childrenArray[j]);
                                    }
                                }

                            }

                            //read FPoint
                            if (StringArray[i + n].Contains("FPoint:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // FPoint is 'x&y'. Y starts one character after the first '&', so
                                // '35&210' gives the point (35, 210).
                                double Fx = Convert.ToDouble(TempString.Substring(0, TempString.IndexOf("&")));
                                int to = Convert.ToInt16(TempString.IndexOf("&")) + 1;
                                double Fy = Convert.ToDouble(TempString.Substring(to, TempString.Length - to));
                                newControl.FPoint = new Point(Fx, Fy);
                            }

                            //read SPoint
                            if (StringArray[i + n].Contains("SPoint:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // SPoint is parsed the same way as FPoint and stored as the wire's
                                // second point.
                                double Fx = Convert.ToDouble(TempString.Substring(0, TempString.IndexOf("&")));
                                int to = Convert.ToInt16(TempString.IndexOf("&")) + 1;
                                double Fy = Convert.ToDouble(TempString.Substring(to, TempString.Length - to));
                                Point coord = new Point(Fx, Fy);
                                newControl.SPoint = coord;
                            }

                            if (StringArray[i + n].Contains("Cursortype:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                   StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // Only 'SizeNS' and 'SizeWE' are recognised. Any other value
                                // leaves the wire's cursortype as it was.
                                if (TempString == "SizeNS")
                                    newControl.cursortype = Cursors.SizeNS;
                                else if (TempString == "SizeWE")
                                    newControl.cursortype = Cursors.SizeWE;

                            }

                            // Moves to the next wire body line.
                            n = n + 1;

                        }

                        // The lookup searches the current tab's canvas, so the net's NetConnection
                        // line must appear earlier in the same tab than any wire that names it.
                        NetConnection n1 = designCanvas.findNetConnectionByID(newControl.NetId);

                        if (!n1.ID.Contains(newControl.NetId))
                            n1.ID = newControl.NetId;

                        // Each of the net's two lists is checked before Add, so an entry already
                        // present for this net is not added again.
                        if (!n1.WireSeriesID.Contains(newControl.ID))
                            n1.WireSeriesID.Add(newControl.ID);
                        if (!n1.WireSeries.Contains(newControl))
                            n1.WireSeries.Add(newControl);

                        CloseableTabItem newclosableTab = designTabs.SelectedItem as CloseableTabItem;
                        if (designCanvas != null)
                        {
                            AddPart newcommand = new AddPart(designCanvas, newControl);
                            // The wire is added to the canvas only if it is not already one of the
                            // canvas children, for the same reason as with the parts.
                            if (newControl != null && !designCanvas.Children.Contains(newControl))
                            {
                                designCanvas.Children.Add(newControl);

                            }

                        }
                        // DrawWire is called only after the end points, the net links and the
                        // cursor type are set and the wire is on the canvas.
                        newControl.DrawWire();


                    }




                }

                #endregion

                #region ReadConverter
                // Both '<SingleControl' and '<Converter' headers produce a Single control. The
                // closing test below accepts either closing tag, whichever header opened the
                // block.
                if (StringArray[i].Contains("<SingleControl") || StringArray[i].Contains("<Converter"))
                {

                    if (StringArray[i].Contains("Name:"))
                    {
                        Single newConverter = new Single();
                        Panel.SetZIndex(newConverter, _zindex++);
                        // temp is cleared and then filled by one of the two slices below,
                        // depending on which header word is present.
                        temp = "";

                        // The header word is removed from the slice to leave the number.
                        // '<Converter5 ...' and '<SingleControl5 ...' both yield 5, and the ID
                        // becomes 'SingleControl5' either way.
                        if (StringArray[i].Contains("<Converter"))
                            temp = StringArray[i].Substring(
                                     StringArray[i].IndexOf("<") + 1, StringArray[i].IndexOf("Name:") - 5).Replace("Converter", "").Trim();
                        else
                            temp = StringArray[i].Substring(
                               StringArray[i].IndexOf("<") + 1, StringArray[i].IndexOf("Name:") - 5).Replace("SingleControl", "").Trim();
                        //Add designobjecy ID
                        if (compIndex < Convert.ToInt16(temp))
                        {
                            // compIndex follows the same rule as the other counters: raised to a
                            // higher loaded number, otherwise moved up by one. It therefore stays
                            // at or above every converter number read.
                            compIndex = Convert.ToInt16(temp);

                        }
                        else
                        {
                            compIndex = compIndex + 1;
                        }


                        // The ID always uses the 'SingleControl' prefix. Net and wire lists
                        // rewrite 'Converter' to this prefix so their references match.
                        newConverter.ID = "SingleControl" + temp;



                        newConverter.ChildrenID = new List<string>();
                        // The name box's length limit comes from the constructed width, computed
                        // before any Width line is read.
                        newConverter.LText.MaxLength = Convert.ToInt16((newConverter.Width-32) / 14);
                        newConverter.LText.MaxLines = 1;
                        newConverter.LText.Text = StringArray[i].Substring(
                                     StringArray[i].IndexOf("Name:") + 5, StringArray[i].IndexOf(";") - (StringArray[i].IndexOf("Name:") + 5)).Trim().ToString();

                        CloseableTabItem newclosableTab = designTabs.SelectedItem as CloseableTabItem;
                        if (designCanvas != null)
                        {
                            AddPart newcommand = new AddPart(designCanvas, newConverter);
                            if (newConverter != null && !designCanvas.Children.Contains(newConverter))
                            {
                                designCanvas.Children.Add(newConverter);
                            }

                        }

                        //read the Converter content
                        int n = 1;
                        // Either closing tag ends the converter body. A block closed by neither
                        // runs past the end of the array.
                        while (!StringArray[i + n].Contains("</SingleControl") && !StringArray[i + n].Contains("</Converter"))
                        {
                            //read netIDinput
                            if (StringArray[i + n].Contains("InputNetID:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                // InputNetID and OutputNetID are stored separately, and 'NA'
                                // leaves either unset.
                                if (TempString != "NA")
                                    newConverter.InputNetID = TempString;
                            }

                            //netIDoutput
                            if (StringArray[i + n].Contains("OutputNetID:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                // The output net ID uses its own key, and 'NA' again means no net.
                                if (TempString != "NA")
                                    newConverter.OutputNetID = TempString;
                            }

                            //read childrenID
                            if (StringArray[i + n].Contains("ChildrenID:"))
                            {

                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                // Quotes are stripped from the children list before 'NA' is tested
                                // and before the list is split on '&'.
                                TempString = TempString.Replace("'", "");

                                if (TempString != "NA")
                                {

                                    string[] childrenArray = TempString.Split('&');
                                    for (int j = 0; j < childrenArray.Length; j++)
                                    {
                                        newConverter.ChildrenID.Add(childrenArray[j]);
                                    }

                                }
                            }

                            //read the vertical position
                            if (StringArray[i + n].Contains("Top:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                // The converter is placed by Top and Left through the Canvas
                                // attached properties.
                                Canvas.SetTop(newConverter, Convert.ToDouble(TempString));
                            }

                            //read the horizontal position
                            if (StringArray[i + n].Contains("Left:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                Canvas.SetLeft(newConverter, Convert.ToDouble(TempString));

                            }

                            //read the height
                            if (StringArray[i + n].Contains("Height:"))
                            {

                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                newConverter.Height = Convert.ToDouble(TempString);
                                // After the Height line, both resize bookkeeping fields equal the
                                // loaded height.
                                newConverter.HeightBeforeResize = newConverter.Height;
                                newConverter.HeightAfterResize = newConverter.Height;


                            }

                            //read the width
                            if (StringArray[i + n].Contains("Width:"))
                            {

                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                newConverter.Width = Convert.ToDouble(TempString);
                                newConverter.WidthBeforeResize = newConverter.Width;
                                newConverter.WidthAfterResize = newConverter.Width;


                            }

                            //read bode x solution
                            if (StringArray[i + n].Contains("Solution_x:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // The Solution_x, Solution_y and SolutionArea values are stored as
                                // read, and 'NA' keeps the control's existing value.
                                if (TempString != "NA")
                                    newConverter.SolutionX = Convert.ToDouble(TempString);
                            }

                            //read bode y solution
                            if (StringArray[i + n].Contains("Solution_y:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString != "NA")
                                    newConverter.SolutionY = Convert.ToDouble(TempString);
                            }

                            //read bode area
                            if (StringArray[i + n].Contains("SolutionArea:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString != "NA")
                                    newConverter.SolutionArea = Convert.ToDouble(TempString);
                            }

                            //read the input coordinate
                            if (StringArray[i + n].Contains("InputCoord:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // The input terminal point is 'x&y', split at the first '&'.
                                double tempx = Convert.ToDouble(TempString.Substring(0, TempString.IndexOf("&")));
                                double tempy = Convert.ToDouble(TempString.Substring(TempString.IndexOf("&") + 1, TempString.Length - TempString.IndexOf("&") - 1));
                                Point coord = new Point(tempx, tempy);

                                newConverter.InputTerminalCoord = coord;
                            }

                            //read the output coordinate
                            if (StringArray[i + n].Contains("OutputCoord:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                double tempx = Convert.ToDouble(TempString.Substring(0, TempString.IndexOf("&")));
                                double tempy = Convert.ToDouble(TempString.Substring(TempString.IndexOf("&") + 1, TempString.Length - TempString.IndexOf("&") - 1));
                                Point coord = new Point(tempx, tempy);

                                // The output terminal point is parsed the same way and stored
                                // separately from the input point.
                                newConverter.OutputTerminalCoord = coord;
                            }

                            //read Effnom
                            if (StringArray[i + n].Contains("Effnom:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();


                                if (TempString != "NA")
                                    newConverter.EffNom = Convert.ToDouble(TempString);

                            }

                            //read Effnom
                            if (StringArray[i + n].Contains("Effnom:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();


                                if (TempString != "NA")
                                    newConverter.EffNom = Convert.ToDouble(TempString);

                            }

                            //read Effnom1
                            if (StringArray[i + n].Contains("Effnom1:"))
                            {
                                // 'Effnom1:' through 'Effnom4:' are separate keys. 'Effnom:' does
                                // not match them, because its colon must follow 'Effnom' directly,
                                // so an 'Effnom1:' line sets only EffNom1.
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();


                                if (TempString != "NA")
                                    newConverter.EffNom1 = Convert.ToDouble(TempString);
                            }

                            //read Effnom2
                            if (StringArray[i + n].Contains("Effnom2:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();


                                if (TempString != "NA")
                                    newConverter.EffNom2 = Convert.ToDouble(TempString);

                            }

                            //read Effnom3
                            if (StringArray[i + n].Contains("Effnom3:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();


                                if (TempString != "NA")
                                    newConverter.EffNom3 = Convert.ToDouble(TempString);
                            }

                            //read Effnom4
                            if (StringArray[i + n].Contains("Effnom4:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();


                                if (TempString != "NA")
                                    newConverter.EffNom4 = Convert.ToDouble(TempString);

                            }


                            //read Effpk
                            if (StringArray[i + n].Contains("Effpeak:"))
                            {
                                // The key in the file is 'Effpeak:', and its value goes to Effpk.
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();


                                if (TempString != "NA")
                                    newConverter.Effpk = Convert.ToDouble(TempString);
                            }

                            //read UseNormEff
                            if (StringArray[i + n].Contains("UseNomEff:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                // UseNomEff picks which efficiency the label shows: exactly 'True'
                                // or 'true' shows EffNom, and any other value shows Effpk. The
                                // label uses values already read, so the Effnom and Effpeak lines
                                // must come before UseNomEff. With Effnom 92 read first, the label
                                // reads 'Eff=92%'.
                                if (TempString == "True" || TempString == "true")
                                {
                                    newConverter.UseNomEff = true;
                                    newConverter.Label_Eff.Content = "Eff=" + newConverter.EffNom.ToString() + "%";
                                }
                                else
                                {
                                    newConverter.UseNomEff = false;
                                    newConverter.Label_Eff.Content = "Eff=" + newConverter.Effpk.ToString() + "%";
                                }
                            }

                            //read Vinput
                            if (StringArray[i + n].Contains("Vinput:"))
                            {
                                // The file key is 'Vinput:', and its value fills Vin. 'NA' leaves
                                // Vin unchanged.
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString != "NA")
                                    newConverter.Vin = Convert.ToDouble(TempString);
                            }

                            //read Vinmin
                            if (StringArray[i + n].Contains("Vin_min:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // The input range keys 'Vin_min:' and 'Vin_max:' fill Vinmin and
                                // Vinmax, each skipped on 'NA'.
                                if (TempString != "NA")
                                    newConverter.Vinmin = Convert.ToDouble(TempString);
                            }

                            //read Vinmax
                            if (StringArray[i + n].Contains("Vin_max:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString != "NA")
                                    newConverter.Vinmax = Convert.ToDouble(TempString);
                            }

                            //read VinDCmin
                            if (StringArray[i + n].Contains("VinDC_min:"))
                            {
                                // The DC input bounds use their own keys, so 'VinDC_min:' never
                                // matches the plain 'Vin_min:' test.
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString != "NA")
                                    newConverter.VinDCmin = Convert.ToDouble(TempString);
                            }

                            //read VinDCmax
                            if (StringArray[i + n].Contains("VinDC_max:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString != "NA")
                                    newConverter.VinDCmax = Convert.ToDouble(TempString);
                            }

                            //read VinACpeak
                            if (StringArray[i + n].Contains("VinACpeak:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // The AC input peak and valley keys fill VinACpk and VinACvalley.
                                if (TempString != "NA")
                                    newConverter.VinACpk = Convert.ToDouble(TempString);
                            }

                            //read VinACvalley
                            if (StringArray[i + n].Contains("VinACvalley:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString != "NA")
                                    newConverter.VinACvalley = Convert.ToDouble(TempString);
                            }

                            //read Vout
                            if (StringArray[i + n].Contains("Vout:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // The key 'Vout:' fills Vo, and 'NA' keeps the current value.
                                if (TempString != "NA")
                                    newConverter.Vo = Convert.ToDouble(TempString);
                            }

                            //read Vomin
                            if (StringArray[i + n].Contains("Vo_min:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // The output range keys fill Vomin and Vomax.
                                if (TempString != "NA")
                                    newConverter.Vomin = Convert.ToDouble(TempString);
                            }

                            //read Vomax
                            if (StringArray[i + n].Contains("Vo_max:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString != "NA")
                                    newConverter.Vomax = Convert.ToDouble(TempString);
                            }


                            //read Iomax
                            if (StringArray[i + n].Contains("Io_max:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // 'Io_max:' fills Iomax.
                                if (TempString != "NA")
                                    newConverter.Iomax = Convert.ToDouble(TempString);
                            }


                            //read VoDCmin
                            if (StringArray[i + n].Contains("VoDC_min:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // The DC output bounds fill VoDCmin and VoDCmax.
                                if (TempString != "NA")
                                    newConverter.VoDCmin = Convert.ToDouble(TempString);
                            }

                            //read VoDCmax
                            if (StringArray[i + n].Contains("VoDC_max:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString != "NA")
                                    newConverter.VoDCmax = Convert.ToDouble(TempString);
                            }

                            //read VoACpeak
                            if (StringArray[i + n].Contains("VoACpeak:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // The AC output peak and valley keys fill VoACpk and VoACvalley.
                                if (TempString != "NA")
                                    newConverter.VoACpk = Convert.ToDouble(TempString);
                            }

                            //read VoACvalley
                            if (StringArray[i + n].Contains("VoACvalley:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString != "NA")
                                    newConverter.VoACvalley = Convert.ToDouble(TempString);
                            }

                            // Both labels are rebuilt after every body line from the values read
                            // so far, so they carry the final values once the last body line is
                            // processed. Math.Round(x, 3) turns 12.34567 into 12.346.
                            newConverter.Label_in.Content = Math.Round(newConverter.Vin, 3) + "V, " + Math.Round(newConverter.Io, 3) + "A";
                            newConverter.Label_out.Content = (Object)(newConverter.Vo) + "V, " + Math.Round(newConverter.Iin, 3) + "A";

                            //read IC number
                            if (StringArray[i + n].Contains("ICPartNumber:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // Text values such as the IC part number are stored as written,
                                // except for 'NA'.
                                if (TempString != "NA")
                                    newConverter.ICPartNumber = TempString;
                            }

                            //read topology
                            if (StringArray[i + n].Contains("Topology:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // Topology is kept as plain text.
                                if (TempString != "NA")
                                    newConverter.Topology = TempString;
                            }
                            //read CType
                            if (StringArray[i + n].Contains("CType:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // CType is kept as plain text.
                                if (TempString != "NA")
                                    newConverter.CType = TempString;
                            }

                            //read LTspice path
                            if (StringArray[i + n].Contains("LTSpicePath:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // Path values start after the first colon, which belongs to the
                                // key. A drive letter's colon inside the path is kept, but a ';'
                                // inside the path ends the value there.
                                if (TempString != "NA")
                                    newConverter.LTSpicePath = TempString;
                            }

                            //read LTpcad path
                            if (StringArray[i + n].Contains("LTPCADPath:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString != "NA")
                                    newConverter.LTPCADPath = TempString;
                            }

                            //read EnableStatus
                            if (StringArray[i + n].Contains("EnableStat:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // EnableStatus accepts only True or False, in any letter case.
                                newConverter.EnableStatus = Convert.ToBoolean(TempString);
                            }


                            //read IsolationStatus
                            if (StringArray[i + n].Contains("Iso_Stat:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // An isolated converter shows the isolation image. Otherwise the
                                // image is Hidden, which still reserves its layout space, unlike
                                // Collapsed.
                                newConverter.IsolateStatus = Convert.ToBoolean(TempString);
                                if (newConverter.IsolateStatus)
                                {
                                    newConverter.IsolateImage.Visibility = Visibility.Visible;
                                }
                                else
                                {
                                    // A false isolation flag hides the image.
                                    newConverter.IsolateImage.Visibility = Visibility.Hidden;
                                }
                            }

                            //read comment
                            if (StringArray[i + n].Contains("Comment:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // Line-break markers in the converter comment are restored before
                                // it is stored.
                                if (TempString.Contains("-!@#$-"))
                                    TempString = TempString.Replace("-!@#$-", "\r\n");
                                newConverter.ConverterComment = TempString;

                            }


                            //read color
                            if (StringArray[i + n].Contains("Color:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();


                                BrushConverter converter = new BrushConverter();
                                SolidColorBrush brush1 = converter.ConvertFromString(TempString) as SolidColorBrush;

                                // One colour fills the outer rectangle and both terminal
                                // rectangles.
                                newConverter.OuterRect.Fill = brush1;
                                newConverter.InputTerminalRect.Fill = brush1;
                                newConverter.OutputTerminalRect.Fill = brush1;

                            }

                            //Update Enablebttn status
                            if (!(newConverter.EnableStatus))
                            {
                                // The enable button follows EnableStatus as read so far: red when
                                // false, GreenYellow when true.
                                newConverter.EnableButton.Background = Brushes.Red;
                            }
                            else
                            {
                                newConverter.EnableButton.Background = Brushes.GreenYellow;
                            }

                            // The converter is laid out again after each body line, and then n
                            // moves on.
                            newConverter.UpdateLayout();
                            n = n + 1;

                        }



                    }


                }
                #endregion


                #region Read Resistor
                // Resistor bodies mix two styles of test. InputNetID, OutputNetID and ChildrenID
                // are independent ifs, while the keys from Top through Plossmax hang off an
                // else-if chain behind ChildrenID. A line that matched ChildrenID is not tested
                // against those later keys.
                if (StringArray[i].Contains("<Resistor"))
                {

                    if (StringArray[i].Contains("Name:"))
                    {
                        // Resistors are created, numbered and stacked like the other parts.
                        Resistor newres = new Resistor();

                        Panel.SetZIndex(newres, _zindex++);



                        // Every occurrence of 'Resistor' is removed from the ID slice, leaving
                        // only the number.
                        temp = StringArray[i].Substring(
                                     StringArray[i].IndexOf("<") + 1, StringArray[i].IndexOf("Name:") - 5).Replace("Resistor", "").Trim();
                        //Add designobjecy ID
                        if (resistorIndex < Convert.ToInt16(temp))
                        {
                            // resistorIndex follows the same raise-or-increment rule, so it stays
                            // at or above every loaded resistor number.
                            resistorIndex = Convert.ToInt16(temp);

                        }
                        else
                        {
                            resistorIndex = resistorIndex + 1;
                        }


                        // The ID is rebuilt as 'Resistor' plus the number.
                        newres.ID = "Resistor" + temp;


                        newres.ChildrenID = new List<string>();
                        // The name box's length limit comes from the constructed width.
                        newres.LText.MaxLength = Convert.ToInt16((newres.Width-32) / 14);
                        newres.LText.MaxLines = 1;
                        newres.LText.Text = StringArray[i].Substring(
                                     StringArray[i].IndexOf("Name:") + 5, StringArray[i].IndexOf(";") - (StringArray[i].IndexOf("Name:") + 5)).Trim().ToString();

                        CloseableTabItem newclosableTab = designTabs.SelectedItem as CloseableTabItem;
                        if (designCanvas != null)
                        {
                            AddPart newcommand = new AddPart(designCanvas, newres);
                            if (newres != null && !designCanvas.Children.Contains(newres))
                            {
                                designCanvas.Children.Add(newres);

                            }

                        }

                        //read the Resistor content
                        int n = 1;
                        // The resistor body ends at the first line containing '</Resistor'.
                        // 'Resistorimage:' lines do not end it, because they lack the '</' prefix.
                        while (!StringArray[i + n].Contains("</Resistor"))
                        {
                            //read netIDinput
                            if (StringArray[i + n].Contains("InputNetID:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                // 'NA' leaves the input net unset.
                                if (TempString != "NA")
                                    newres.InputNetID = TempString;
                            }

                            //netIDoutput
                            if (StringArray[i + n].Contains("OutputNetID:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                if (TempString != "NA")
                                    newres.OutputNetID = TempString;
                            }

                            //read childrenID
                            if (StringArray[i + n].Contains("ChildrenID:"))
                            {

                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                // Quotes are stripped before the children list is split on '&'.
                                TempString = TempString.Replace("'", "");

                                if (TempString != "NA")
                                {

                                    string[] childrenArray = TempString.Split('&');
                                    for (int j = 0; j < childrenArray.Length; j++)
                                    {
                                        newres.ChildrenID.Add(childrenArray[j]);
                                    }

                                }
                            }

                            //read the vertical position
                            else if (StringArray[i + n].Contains("Top:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                // The position keys sit in the else-if chain, so each body line
                                // sets at most one of them.
                                Canvas.SetTop(newres, Convert.ToDouble(TempString));
                            }

                            //read the horizontal position
                            else if (StringArray[i + n].Contains("Left:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                Canvas.SetLeft(newres, Convert.ToDouble(TempString));

                            }

                            //read the height
                            else if (StringArray[i + n].Contains("Height:"))
                            {

                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                newres.Height = Convert.ToDouble(TempString);
                                // The resize bookkeeping fields start equal to the loaded height.
                                newres.HeightBeforeResize = newres.Height;
                                newres.HeightAfterResize = newres.Height;


                            }

                            //read the width
                            else if (StringArray[i + n].Contains("Width:"))
                            {

                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                newres.Width = Convert.ToDouble(TempString);
                                newres.WidthBeforeResize = newres.Width;
                                newres.WidthAfterResize = newres.Width;

                            }

                            //read bode x solution
                            else if (StringArray[i + n].Contains("Solution_x:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // The Solution_x, Solution_y and SolutionArea values are stored
                                // when not 'NA'.
                                if (TempString != "NA")
                                    newres.SolutionX = Convert.ToDouble(TempString);
                            }

                            //read bode y solution
                            else if (StringArray[i + n].Contains("Solution_y:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString != "NA")
                                    newres.SolutionY = Convert.ToDouble(TempString);
                            }

                            //read bode area
                            else if (StringArray[i + n].Contains("SolutionArea:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString != "NA")
                                    newres.SolutionArea = Convert.ToDouble(TempString);
                            }

                            //read the input coordinate
                            else if (StringArray[i + n].Contains("InputCoord:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // Terminal points are 'x&y', as for the other parts.
                                double tempx = Convert.ToDouble(TempString.Substring(0, TempString.IndexOf("&")));
                                double tempy = Convert.ToDouble(TempString.Substring(TempString.IndexOf("&") + 1, TempString.Length - TempString.IndexOf("&") - 1));
                                Point coord = new Point(tempx, tempy);

                                newres.InputTerminalCoord = coord;
                            }

                            //read the output coordinate
                            else if (StringArray[i + n].Contains("OutputCoord:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                double tempx = Convert.ToDouble(TempString.Substring(0, TempString.IndexOf("&")));
                                double tempy = Convert.ToDouble(TempString.Substring(TempString.IndexOf("&") + 1, TempString.Length - TempString.IndexOf("&") - 1));
                                Point coord = new Point(tempx, tempy);

                                newres.OutputTerminalCoord = coord;
                            }

                            //read Vinmin
                            else if (StringArray[i + n].Contains("Vin_min:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // The voltage range keys fill Vinmin, Vinmax, Vomin and Vomax,
                                // each skipped on 'NA'.
                                if (TempString != "NA")
                                    newres.Vinmin = Convert.ToDouble(TempString);
                            }

                            //read Vinmax
                            else if (StringArray[i + n].Contains("Vin_max:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString != "NA")
                                    newres.Vinmax = Convert.ToDouble(TempString);
                            }

                            //read Vomin
                            else if (StringArray[i + n].Contains("Vo_min:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString != "NA")
                                    newres.Vomin = Convert.ToDouble(TempString);
                            }

                            //read Vomax
                            else if (StringArray[i + n].Contains("Vo_max:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString != "NA")
                                    newres.Vomax = Convert.ToDouble(TempString);
                            }

                            //read Resistance
                            else if (StringArray[i + n].Contains("Resistance:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // Resistance is parsed as a double, and 'NA' keeps the control's
                                // existing value.
                                if (TempString != "NA")
                                    newres.Resistance = Convert.ToDouble(TempString);
                            }

                            //read Plossmax
                            else if (StringArray[i + n].Contains("Plossmax:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // 'Plossmax:' fills PLossMax.
                                if (TempString != "NA")
                                    newres.PLossMax = Convert.ToDouble(TempString);
                            }

                            // Both labels use OutputCurrent rounded to three places, and no body
                            // line sets that value. They are rebuilt after each line from whatever
                            // the control holds.
                            newres.Label_in.Content = Math.Round(newres.Vin, 3) + "V, " + Math.Round(newres.OutputCurrent, 3) + "A";
                            newres.Label_out.Content = Math.Round(newres.Vo, 3) + "V, " + Math.Round(newres.OutputCurrent, 3) + "A";

                            //read resistor
                            if (StringArray[i + n].Contains("Resistorimage:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // 'Hidden' hides the image. Any other value, including 'Collapsed'
                                // or a misspelling, makes it Visible.
                                if (TempString == "Hidden")
                                    newres.ResistorImage.Visibility = Visibility.Hidden;
                                else
                                    newres.ResistorImage.Visibility = Visibility.Visible;
                            }

                            //read dcr
                            if (StringArray[i + n].Contains("DCRimage:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString == "Hidden")
                                    newres.DCRImage.Visibility = Visibility.Hidden;
                                else
                                    newres.DCRImage.Visibility = Visibility.Visible;
                            }

                            //read rds
                            if (StringArray[i + n].Contains("Rdsimage:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // The Rds and Ron images follow the same rule: only the exact text
                                // 'Hidden' hides them.
                                if (TempString == "Hidden")
                                    newres.RdsImage.Visibility = Visibility.Hidden;
                                else
                                    newres.RdsImage.Visibility = Visibility.Visible;
                            }

                            //read ron
                            if (StringArray[i + n].Contains("Ronimage:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString == "Hidden")
                                    newres.RonImage.Visibility = Visibility.Hidden;
                                else
                                    newres.RonImage.Visibility = Visibility.Visible;
                            }

                            //read EnableStatus
                            if (StringArray[i + n].Contains("EnableStat:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // EnableStatus must be True or False, or Convert.ToBoolean throws.
                                newres.EnableStatus = Convert.ToBoolean(TempString);
                            }

                            //read comment
                            if (StringArray[i + n].Contains("Comment:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // The '-!@#$-' markers become line breaks before the comment is
                                // stored in ResistorComment.
                                if (TempString.Contains("-!@#$-"))
                                    TempString = TempString.Replace("-!@#$-", "\r\n");
                                newres.ResistorComment = TempString;

                            }

                            //read color
                            if (StringArray[i + n].Contains("Color:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();


                                BrushConverter converter = new BrushConverter();
                                SolidColorBrush brush1 = converter.ConvertFromString(TempString) as SolidColorBrush;

                                // The colour fills the outer and both terminal rectangles.
                                newres.OuterRect.Fill = brush1;
                                newres.InputTerminalRect.Fill = brush1;
                                newres.OutputTerminalRect.Fill = brush1;

                            }

                            // The enable button turns red while EnableStatus is false and
                            // GreenYellow once it is true.
                            if (!(newres.EnableStatus))
                            {
                                newres.EnableButton.Background = Brushes.Red;
                            }
                            else
                            {
                                newres.EnableButton.Background = Brushes.GreenYellow;
                            }

                            // The resistor is laid out after each body line.
                            newres.UpdateLayout();

                            n = n + 1;

                        }



                    }


                }
                #endregion

                #region ReadLDO
                //Read LDO
                if (StringArray[i].Contains("<LDO"))
                {

                    // An LDO header without 'Name:' is skipped like the others.
                    if (StringArray[i].Contains("Name:"))
                    {
                        LDO newLDO = new LDO();

                        Panel.SetZIndex(newLDO, _zindex++);




                        // Every occurrence of 'LDO' is removed from the ID slice, leaving only the
                        // number.
                        temp = StringArray[i].Substring(
                                     StringArray[i].IndexOf("<") + 1, StringArray[i].IndexOf("Name:") - 5).Replace("LDO", "").Trim();

                        //Add designobjecy ID
                        if (ldoIndex < Convert.ToInt16(temp))
                        {
                            // ldoIndex stays at or above every loaded LDO number. With ldoIndex 1,
                            // 'LDO1' moves it to 2.
                            ldoIndex = Convert.ToInt16(temp);

                        }
                        else
                        {
                            ldoIndex = ldoIndex + 1;
                        }


                        // The ID is rebuilt as 'LDO' plus the number.
                        newLDO.ID = "LDO" + temp;



                        newLDO.ChildrenID = new List<string>();

                        // The length limit uses the constructed width, before any Width line is
                        // read.
                        newLDO.LText.MaxLength = Convert.ToInt16((newLDO.Width-32) / 14);
                        newLDO.LText.MaxLines = 1;
                        newLDO.LText.Text = StringArray[i].Substring(
                                     StringArray[i].IndexOf("Name:") + 5, StringArray[i].IndexOf(";") - (StringArray[i].IndexOf("Name:") + 5)).Trim().ToString();

                        CloseableTabItem newclosableTab = designTabs.SelectedItem as CloseableTabItem;                       
                        if (designCanvas != null)
                        {
                            AddPart newcommand = new AddPart(designCanvas, newLDO);
                            if (newLDO != null && !designCanvas.Children.Contains(newLDO))
                            {
                                designCanvas.Children.Add(newLDO);
                            }

                        }

                        //read the LDO content
                        int n = 1;
                        // The LDO body ends at the first line containing '</LDO'.
                        while (!StringArray[i + n].Contains("</LDO"))
                        {
                            //read netIDinput
                            if (StringArray[i + n].Contains("InputNetID:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                // The input and output net IDs are stored separately, and 'NA'
                                // leaves each unset.
                                if (TempString != "NA")
                                    newLDO.InputNetID = TempString;
                            }

                            //netIDoutput
                            if (StringArray[i + n].Contains("OutputNetID:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                // The output net ID is read from its own key.
                                if (TempString != "NA")
                                    newLDO.OutputNetID = TempString;
                            }

                            //read childrenID
                            if (StringArray[i + n].Contains("ChildrenID:"))
                            {

                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                // The children list has its quotes removed before splitting.
                                TempString = TempString.Replace("'", "");

                                if (TempString != "NA")
                                {

                                    string[] childrenArray = TempString.Split('&');
                                    for (int j = 0; j < childrenArray.Length; j++)
                                    {
                                        newLDO.ChildrenID.Add(childrenArray[j]);
                                    }

                                }
                            }

                            //read the vertical position
                            if (StringArray[i + n].Contains("Top:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                // The LDO's position comes from the Top and Left lines.
                                Canvas.SetTop(newLDO, Convert.ToDouble(TempString));
                            }

                            //read the horizontal position
                            if (StringArray[i + n].Contains("Left:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                Canvas.SetLeft(newLDO, Convert.ToDouble(TempString));

                            }

                            //read the height
                            if (StringArray[i + n].Contains("Height:"))
                            {

                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                newLDO.Height = Convert.ToDouble(TempString);
                                // The resize bookkeeping fields match the loaded height.
                                newLDO.HeightBeforeResize = newLDO.Height;
                                newLDO.HeightAfterResize = newLDO.Height;
                                

                            }

                            //read the width
                            if (StringArray[i + n].Contains("Width:"))
                            {

                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                newLDO.Width = Convert.ToDouble(TempString);
                                // The resize bookkeeping fields match the loaded width.
                                newLDO.WidthBeforeResize = newLDO.Width;
                                newLDO.WidthAfterResize = newLDO.Width;


                            }

                            //read bode x solution
                            if (StringArray[i + n].Contains("Solution_x:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // The three Solution values are stored when not 'NA'.
                                if (TempString != "NA")
                                    newLDO.SolutionX = Convert.ToDouble(TempString);
                            }

                            //read bode y solution
                            if (StringArray[i + n].Contains("Solution_y:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString != "NA")
                                    newLDO.SolutionY = Convert.ToDouble(TempString);
                            }

                            //read bode area
                            if (StringArray[i + n].Contains("SolutionArea:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString != "NA")
                                    newLDO.SolutionArea = Convert.ToDouble(TempString);
                            }

                            //read the input coordinate
                            if (StringArray[i + n].Contains("InputCoord:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // The input point is split at the first '&' into X and Y.
                                double tempx = Convert.ToDouble(TempString.Substring(0, TempString.IndexOf("&")));
                                double tempy = Convert.ToDouble(TempString.Substring(TempString.IndexOf("&") + 1, TempString.Length - TempString.IndexOf("&") - 1));
                                Point coord = new Point(tempx, tempy);

                                newLDO.InputTerminalCoord = coord;
                            }

                            //read the output coordinate
                            if (StringArray[i + n].Contains("OutputCoord:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // The output point is parsed the same way.
                                double tempx = Convert.ToDouble(TempString.Substring(0, TempString.IndexOf("&")));
                                double tempy = Convert.ToDouble(TempString.Substring(TempString.IndexOf("&") + 1, TempString.Length - TempString.IndexOf("&") - 1));
                                Point coord = new Point(tempx, tempy);

                                newLDO.OutputTerminalCoord = coord;
                            }

                            //read Vinput
                            if (StringArray[i + n].Contains("Vinput:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // 'Vinput:' fills Vin.
                                if (TempString != "NA")
                                    newLDO.Vin = Convert.ToDouble(TempString);
                            }

                            //read Vinmin
                            if (StringArray[i + n].Contains("Vin_min:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // The input range comes from 'Vin_min:' and 'Vin_max:'.
                                if (TempString != "NA")
                                    newLDO.Vinmin = Convert.ToDouble(TempString);
                            }

                            //read Vinmax
                            if (StringArray[i + n].Contains("Vin_max:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString != "NA")
                                    newLDO.Vinmax = Convert.ToDouble(TempString);
                            }

                            //read Vout
                            if (StringArray[i + n].Contains("Vout:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // 'Vout:' fills Vo, and the output range keys follow.
                                if (TempString != "NA")
                                    newLDO.Vo = Convert.ToDouble(TempString);
                            }

                            //read Vomin
                            if (StringArray[i + n].Contains("Vo_min:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString != "NA")
                                    newLDO.Vomin = Convert.ToDouble(TempString);
                            }

                            //read Vomax
                            if (StringArray[i + n].Contains("Vo_max:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString != "NA")
                                    newLDO.Vomax = Convert.ToDouble(TempString);
                            }

                            //read Vdropout
                            if (StringArray[i + n].Contains("Vdropout:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // 'Vdropout:' fills Vdropout when not 'NA'.
                                if (TempString != "NA")
                                    newLDO.Vdropout = Convert.ToDouble(TempString);
                            }

                            //read Iomin
                            if (StringArray[i + n].Contains("Io_min:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // The current bounds come from 'Io_min:' and 'Io_max:' and fill
                                // Ioutmin and Ioutmax.
                                if (TempString != "NA")
                                    newLDO.Ioutmin = Convert.ToDouble(TempString);
                            }

                            //read Iomax
                            if (StringArray[i + n].Contains("Io_max:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString != "NA")
                                    newLDO.Ioutmax = Convert.ToDouble(TempString);
                            }

                            //read IC number
                            if (StringArray[i + n].Contains("ICPartNumber:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // The IC part number and both paths are stored as text, bounded by
                                // the first colon and the first semicolon.
                                if (TempString != "NA")
                                    newLDO.ICPartNumber = TempString;
                            }

                            //read LTSpice path
                            if (StringArray[i + n].Contains("LTSpicePath:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // A ';' inside a path would end the path value early.
                                if (TempString != "NA")
                                    newLDO.LTSpicePath = TempString;
                            }

                            //read LTPCAD path
                            if (StringArray[i + n].Contains("LTPCADPath:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString != "NA")
                                    newLDO.LTPCADPath = TempString;
                            }

                            // The labels are rebuilt after every body line, with values rounded to
                            // three places. Both labels show Iout, which no body line sets.
                            newLDO.Label_in.Content = Math.Round(newLDO.Vin, 3) + "V, " + Math.Round(newLDO.Iout, 3) + "A";
                            newLDO.Label_out.Content = Math.Round(newLDO.Vo, 3) + "V, " + Math.Round(newLDO.Iout, 3) + "A";

                            //read EnableStatus
                            if (StringArray[i + n].Contains("EnableStat:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // EnableStatus must be True or False.
                                newLDO.EnableStatus = Convert.ToBoolean(TempString);
                            }

                            //read comment
                            if (StringArray[i + n].Contains("Comment:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // Line-break markers are restored before the comment is stored in
                                // LDOComment.
                                if (TempString.Contains("-!@#$-"))
                                    TempString = TempString.Replace("-!@#$-", "\r\n");
                                newLDO.LDOComment = TempString;
                            }

                            //read color
                            if (StringArray[i + n].Contains("Color:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();


                                BrushConverter converter = new BrushConverter();
                                SolidColorBrush brush1 = converter.ConvertFromString(TempString) as SolidColorBrush;

                                // The colour fills the outer and both terminal rectangles.
                                newLDO.OuterRect.Fill = brush1;
                                newLDO.InputTerminalRect.Fill = brush1;
                                newLDO.OutputTerminalRect.Fill = brush1;

                            }

                            // The enable button is red while EnableStatus is false and GreenYellow
                            // when it is true.
                            if (!(newLDO.EnableStatus))
                            {
                                newLDO.EnableButton.Background = Brushes.Red;
                            }
                            else
                            {
                                newLDO.EnableButton.Background = Brushes.GreenYellow;
                            }

                            // The LDO is laid out after each body line.
                            newLDO.UpdateLayout();


                            n = n + 1;

                        }



                    }


                }
                #endregion

                #region ReadDualControl
                //Read DualControl
                if (StringArray[i].Contains("<Dual"))
                {

                    // '<Dual' also matches '<DualControl', so both spellings land here. The
                    // '</Dual' test likewise closes either.
                    if (StringArray[i].Contains("Name:"))
                    {
                        Dual newDual = new Dual();
                        Panel.SetZIndex(newDual, _zindex++);

                        temp = "";
                        // The longer word is checked first. Removing 'Dual' from 'DualControl3'
                        // would leave 'Control3', and Convert.ToInt16 would then throw.
                        if (StringArray[i].Contains("<DualControl"))
                            temp = StringArray[i].Substring(
                                    StringArray[i].IndexOf("<") + 1, StringArray[i].IndexOf("Name:") - 5).Replace("DualControl", "").Trim();
                        else
                            temp = StringArray[i].Substring(
                                    StringArray[i].IndexOf("<") + 1, StringArray[i].IndexOf("Name:") - 5).Replace("Dual", "").Trim();


                        //Add designobjecy ID
                        if (DualControlIndex < Convert.ToInt16(temp))
                        {
                            // DualControlIndex stays at or above every loaded dual number.
                            DualControlIndex = Convert.ToInt16(temp);

                        }
                        else
                        {
                            DualControlIndex = DualControlIndex + 1;
                        }
                              

                        // Both spellings produce an ID with the 'DualControl' prefix, matching the
                        // renaming applied to net and wire lists.
                        newDual.ID = "DualControl" + temp;


                        newDual.ChildrenID = new List<string>();
                        // The length limit uses the constructed width.
                        newDual.LText.MaxLength = Convert.ToInt16((newDual.Width-32) / 14);
                        newDual.LText.MaxLines = 1;
                        newDual.LText.Text = StringArray[i].Substring(
                                     StringArray[i].IndexOf("Name:") + 5, StringArray[i].IndexOf(";") - (StringArray[i].IndexOf("Name:") + 5)).Trim().ToString();

               

                        CloseableTabItem newclosableTab = designTabs.SelectedItem as CloseableTabItem;
                        if (designCanvas != null)
                        {
                            AddPart newcommand = new AddPart(designCanvas, newDual);

                            if (newDual != null && !designCanvas.Children.Contains(newDual))
                            {
                                designCanvas.Children.Add(newDual);
                            }


                        }

                        //read the DualControl content
                        int n = 1;
                        // The dual body runs until a line containing '</Dual'.
                        while (!StringArray[i + n].Contains("</Dual"))
                        {
                            // 'TextOutput#1:' writes the first output's label text directly into
                            // LText1, unless it is 'NA'.
                            if (StringArray[i + n].Contains("TextOutput#1:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                if (TempString != "NA")
                                    newDual.LText1.Text = TempString;
                            }

                            // 'TextOutput#2:' fills LText2 the same way.
                            if (StringArray[i + n].Contains("TextOutput#2:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                if (TempString != "NA")
                                    newDual.LText2.Text = TempString;
                            }
                            //read netIDinput
                            if (StringArray[i + n].Contains("InputNetID:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                // The single input net ID is stored when not 'NA'.
                                if (TempString != "NA")
                                    newDual.InputNetID = TempString;
                            }

                            //netIDoutput1
                            if (StringArray[i + n].Contains("OutputNetID1:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                // Each output has its own net ID key, and 'NA' leaves that output
                                // unset.
                                if (TempString != "NA")
                                    newDual.OutputNetID1 = TempString;
                            }
                            //netIDoutput2
                            if (StringArray[i + n].Contains("OutputNetID2:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                if (TempString != "NA")
                                    newDual.OutputNetID2 = TempString;
                            }

                            //read childrenID
                            if (StringArray[i + n].Contains("ChildrenID:"))
                            {

                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                TempString = TempString.Replace("'", "");

                                if (TempString != "NA")
                                {

                                    string[] childrenArray = TempString.Split('&');
                                    for (int j = 0; j < childrenArray.Length; j++)
                                    {
                                        // Children are split on '&' after quotes are removed.
                                        newDual.ChildrenID.Add(childrenArray[j]);
                                    }

                                }
                            }

                            //read the vertical position
                            if (StringArray[i + n].Contains("Top:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                // The position comes from Top and Left, parsed with the current
                                // culture.
                                Canvas.SetTop(newDual, Convert.ToDouble(TempString));
                            }

                            //read the horizontal position
                            if (StringArray[i + n].Contains("Left:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                Canvas.SetLeft(newDual, Convert.ToDouble(TempString));

                            }

                            //read the height
                            if (StringArray[i + n].Contains("Height:"))
                            {

                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                newDual.Height = Convert.ToDouble(TempString);
                                // The resize bookkeeping fields equal the loaded height, and the
                                // Width branch does the same for width.
                                newDual.HeightBeforeResize = newDual.Height;
                                newDual.HeightAfterResize = newDual.Height;


                            }

                            //read the width
                            if (StringArray[i + n].Contains("Width:"))
                            {

                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                newDual.Width = Convert.ToDouble(TempString);
                                newDual.WidthBeforeResize = newDual.Width;
                                newDual.WidthAfterResize = newDual.Width;


                            }

                            //read bode x solution
                            if (StringArray[i + n].Contains("Solution_x:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // The Solution values are stored when not 'NA'.
                                if (TempString != "NA")
                                    newDual.SolutionX = Convert.ToDouble(TempString);
                            }

                            //read bode y solution
                            if (StringArray[i + n].Contains("Solution_y:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString != "NA")
                                    newDual.SolutionY = Convert.ToDouble(TempString);
                            }

                            //read bode area
                            if (StringArray[i + n].Contains("SolutionArea:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString != "NA")
                                    newDual.SolutionArea = Convert.ToDouble(TempString);
                            }

                            //read the input coordinate
                            if (StringArray[i + n].Contains("InputCoord:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                double tempx = Convert.ToDouble(TempString.Substring(0, TempString.IndexOf("&")));
                                double tempy = Convert.ToDouble(TempString.Substring(TempString.IndexOf("&") + 1, TempString.Length - TempString.IndexOf("&") - 1));
                                Point coord = new Point(tempx, tempy);

                                // The input terminal point comes from 'InputCoord:', split at the
                                // first '&'.
                                newDual.InputTerminalCoord = coord;
                            }

                            //read the output1 coordinate
                            if (StringArray[i + n].Contains("OutputCoord1:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // 'OutputCoord1:' gives the first output terminal. The plain
                                // 'OutputCoord:' key is not tested in this block.
                                double tempx = Convert.ToDouble(TempString.Substring(0, TempString.IndexOf("&")));
                                double tempy = Convert.ToDouble(TempString.Substring(TempString.IndexOf("&") + 1, TempString.Length - TempString.IndexOf("&") - 1));
                                Point coord = new Point(tempx, tempy);

                                newDual.OutputTerminalCoord1 = coord;
                            }

                            //read the output2 coordinate
                            if (StringArray[i + n].Contains("OutputCoord2:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // 'OutputCoord2:' gives the second output terminal.
                                double tempx = Convert.ToDouble(TempString.Substring(0, TempString.IndexOf("&")));
                                double tempy = Convert.ToDouble(TempString.Substring(TempString.IndexOf("&") + 1, TempString.Length - TempString.IndexOf("&") - 1));
                                Point coord = new Point(tempx, tempy);

                                newDual.OutputTerminalCoord2 = coord;
                            }

                            //read Vinput
                            if (StringArray[i + n].Contains("Vinput:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // 'Vinput:' fills Vin, and the input range keys follow.
                                if (TempString != "NA")
                                    newDual.Vin = Convert.ToDouble(TempString);
                            }

                            //read Vinmin
                            if (StringArray[i + n].Contains("Vin_min:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString != "NA")
                                    newDual.Vinmin = Convert.ToDouble(TempString);
                            }

                            //read Vinmax
                            if (StringArray[i + n].Contains("Vin_max:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString != "NA")
                                    newDual.Vinmax = Convert.ToDouble(TempString);
                            }

                            //read VinDCmin
                            if (StringArray[i + n].Contains("VinDC_min:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // The DC input bounds fill VinDCmin and VinDCmax.
                                if (TempString != "NA")
                                    newDual.VinDCmin = Convert.ToDouble(TempString);
                            }

                            //read VinDCmax
                            if (StringArray[i + n].Contains("VinDC_max:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString != "NA")
                                    newDual.VinDCmax = Convert.ToDouble(TempString);
                            }

                            //read VinACpeak
                            if (StringArray[i + n].Contains("VinACpeak:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // The AC input peak and valley keys fill VinACpk and VinACvalley.
                                if (TempString != "NA")
                                    newDual.VinACpk = Convert.ToDouble(TempString);
                            }

                            //read VinACvalley
                            if (StringArray[i + n].Contains("VinACvalley:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString != "NA")
                                    newDual.VinACvalley = Convert.ToDouble(TempString);
                            }

                            //read Vout1
                            if (StringArray[i + n].Contains("Vout1:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // 'Vout1:' fills Vo1. The digit in the key keeps it apart from the
                                // 'Vout:' key used by the single-output parts.
                                if (TempString != "NA")
                                    newDual.Vo1 = Convert.ToDouble(TempString);
                            }

                            //read Vout2
                            if (StringArray[i + n].Contains("Vout2:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // 'Vout2:' fills Vo2.
                                if (TempString != "NA")
                                    newDual.Vo2 = Convert.ToDouble(TempString);
                            }
                            //read Vo1min
                            if (StringArray[i + n].Contains("Vo1_min:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // The per-output voltage bounds are read from 'Vo1_min:',
                                // 'Vo2_min:', 'Vo1_max:' and 'Vo2_max:'.
                                if (TempString != "NA")
                                    newDual.Vo1min = Convert.ToDouble(TempString);
                            }

                            //read Vo2min
                            if (StringArray[i + n].Contains("Vo2_min:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString != "NA")
                                    newDual.Vo2min = Convert.ToDouble(TempString);
                            }

                            //read Vo1max
                            if (StringArray[i + n].Contains("Vo1_max:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // 'Vo1_max:' fills Vo1max.
                                if (TempString != "NA")
                                    newDual.Vo1max = Convert.ToDouble(TempString);
                            }

                            //read Vo2max
                            if (StringArray[i + n].Contains("Vo2_max:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString != "NA")
                                    newDual.Vo2max = Convert.ToDouble(TempString);
                            }


                            //read Io1max
                            if (StringArray[i + n].Contains("Io1_max:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // The per-output current limits come from 'Io1_max:' and
                                // 'Io2_max:'.
                                if (TempString != "NA")
                                    newDual.Io1max = Convert.ToDouble(TempString);
                            }

                            //read Io2max
                            if (StringArray[i + n].Contains("Io2_max:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString != "NA")
                                    newDual.Io2max = Convert.ToDouble(TempString);
                            }

                            // All three labels are rebuilt after every body line from values
                            // rounded to three places, so the final body line leaves them current.
                            newDual.Label_in.Content = Math.Round(newDual.Vin, 3) + "V, " + Math.Round(newDual.Iin, 3) + "A";
                            newDual.Label_out1.Content = Math.Round(newDual.Vo1, 3) + "V, " + Math.Round(newDual.Io1, 3) + "A";
                            newDual.Label_out2.Content = Math.Round(newDual.Vo2, 3) + "V, " + Math.Round(newDual.Io2, 3) + "A";

                            // The four efficiency keys form one else-if chain. Each sets its own
                            // value when not 'NA', and a line that matches one key is not tested
                            // against the other three.
                            if (StringArray[i + n].Contains("Effnom1:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();


                                if (TempString != "NA")
                                {
                                    newDual.EffNom1 = Convert.ToDouble(TempString);
                                }

                            }
                            else if (StringArray[i + n].Contains("Effnom2:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();


                                if (TempString != "NA")
                                    newDual.EffNom2 = Convert.ToDouble(TempString);

                            }

                            else if (StringArray[i + n].Contains("Effpeak1:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();


                                if (TempString != "NA")
                                    newDual.EffPk1 = Convert.ToDouble(TempString);
                            }
                            else if (StringArray[i + n].Contains("Effpeak2:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();


                                if (TempString != "NA")
                                    newDual.EffPk2 = Convert.ToDouble(TempString);
                            }


                            //read nomEff1
                            if (StringArray[i + n].Contains("UseNomEff1:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                // A "False" use-nominal flag clears its default of true; the
                                // use-peak flags start false and are only set to true. The efficiency
                                // values must come earlier in the block for the label to show them.
                                if (TempString == "True" || TempString == "true")
                                {
                                    newDual.UseNomEff1 = true;
                                    newDual.Label_Eff1.Content = "Eff1=" + newDual.EffNom1.ToString() + "%";
                                }
                                else
                                    newDual.UseNomEff1 = false;
                            }
                            //read nomeff2
                            else if (StringArray[i + n].Contains("UseNomEff2:"))
                            {
                                // 'UseNomEff2:' applies the same rule to the second output's
                                // label, using EffNom2.
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                if (TempString == "True" || TempString == "true")
                                {
                                    newDual.UseNomEff2 = true;
                                    newDual.Label_Eff2.Content = "Eff2=" + newDual.EffNom2.ToString() + "%";
                                }
                                else
                                    newDual.UseNomEff2 = false;
                            }
                            //read usepkeff1
                            else if (StringArray[i + n].Contains("UsePkEff1:"))
                            {
                                // A UsePkEff flag changes the label only when it is true. These
                                // tests run in the block's line order, so whichever of UseNomEff1
                                // and UsePkEff1 comes later and is true decides Eff1's label.
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                if (TempString == "True" || TempString == "true")
                                {
                                    newDual.UsePkEff1 = true;
                                    newDual.Label_Eff1.Content = "Eff1=" + newDual.EffPk1.ToString() + "%";
                                }
                            }
                            //read usepkeff2
                            else if (StringArray[i + n].Contains("UsePkEff2:"))
                            {
                                // 'UsePkEff2:' does the same for the second output, showing
                                // EffPk2.
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString == "True" || TempString == "true")
                                {
                                    newDual.UsePkEff2 = true;
                                    newDual.Label_Eff2.Content = "Eff2=" + newDual.EffPk2.ToString() + "%";
                                }

                            }


                            //read IC number
                            if (StringArray[i + n].Contains("ICPartNumber:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // The IC part number, topology, CType and both paths are stored as
                                // text unless 'NA'.
                                if (TempString != "NA")
                                    newDual.ICPartNumber = TempString;
                            }

                            //read topology
                            if (StringArray[i + n].Contains("Topology:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // Topology is taken from the 'Topology:' key.
                                if (TempString != "NA")
                                    newDual.Topology = TempString;
                            }

                            //read CType
                            if (StringArray[i + n].Contains("CType:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString != "NA")
                                    newDual.CType = TempString;
                            }

                            //read LTspice path
                            if (StringArray[i + n].Contains("LTSpicePath:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // A ';' inside a path ends the value early.
                                if (TempString != "NA")
                                    newDual.LTSpicePath = TempString;
                            }

                            //read LTpcad path
                            if (StringArray[i + n].Contains("LTPCADPath:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString != "NA")
                                    newDual.LTPCADPath = TempString;
                            }

                            //read IsolationStatus
                            if (StringArray[i + n].Contains("Iso_Stat:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // The isolation flag shows the isolation image when true and hides
                                // it, keeping its space, when false.
                                newDual.IsolateStatus = Convert.ToBoolean(TempString);
                                if (newDual.IsolateStatus)
                                {
                                    newDual.IsolateImage.Visibility = Visibility.Visible;
                                }
                                else
                                {
                                    newDual.IsolateImage.Visibility = Visibility.Hidden;
                                }
                            }

                            //read EnableStatus1
                            if (StringArray[i + n].Contains("EnableStat1:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // Each output has its own enable flag, read with
                                // Convert.ToBoolean.
                                newDual.EnableStatus1 = Convert.ToBoolean(TempString);
                            }

                            //read EnableStatus2
                            if (StringArray[i + n].Contains("EnableStat2:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // 'EnableStat2:' sets the second output's flag.
                                newDual.EnableStatus2 = Convert.ToBoolean(TempString);
                            }


                            //read comment
                            if (StringArray[i + n].Contains("Comment:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // Line-break markers are restored before the comment is stored in
                                // DualControlComment.
                                if (TempString.Contains("-!@#$-"))
                                    TempString = TempString.Replace("-!@#$-", "\r\n");
                                newDual.DualControlComment = TempString;
                            }


                            //read color
                            if (StringArray[i + n].Contains("Color:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();


                                BrushConverter converter = new BrushConverter();
                                SolidColorBrush brush1 = converter.ConvertFromString(TempString) as SolidColorBrush;

                                // One colour fills the outer rectangle, the input terminal and
                                // both output terminals.
                                newDual.OuterRect.Fill = brush1;
                                newDual.InputTerminalRect.Fill = brush1;
                                newDual.OutputTerminalRect1.Fill = brush1;
                                newDual.OutputTerminalRect2.Fill = brush1;

                            }

                            //Update Enablebttn status
                            if (!(newDual.EnableStatus1))
                            {
                                // Enable button 1 follows EnableStatus1 after every body line: red
                                // when false, GreenYellow when true.
                                newDual.EnableButton1.Background = Brushes.Red;
                            }
                            else
                            {
                                newDual.EnableButton1.Background = Brushes.GreenYellow;
                            }

                            //Update Enablebttn status
                            if (!(newDual.EnableStatus2))
                            {
                                // Enable button 2 follows EnableStatus2 the same way.
                                newDual.EnableButton2.Background = Brushes.Red;
                            }
                            else
                            {
                                newDual.EnableButton2.Background = Brushes.GreenYellow;
                            }



                            // The dual part is laid out after each body line.
                            newDual.UpdateLayout();


                            n = n + 1;

                        }



                    }


                }
                #endregion

                #region ReadCapacitor
                //Read Capacitor
                if (StringArray[i].Contains("<Capacitor"))
                {

                    // Capacitor bodies share the resistor's layout of tests. The net IDs and
                    // ChildrenID are independent ifs, and the position, size, Solution and
                    // coordinate keys hang off an else-if chain behind ChildrenID.
                    if (StringArray[i].Contains("Name:"))
                    {
                        Capacitor newcapacitor = new Capacitor();
                        Panel.SetZIndex(newcapacitor, _zindex++);


                        // Every occurrence of 'Capacitor' is removed from the ID slice, leaving
                        // only the number.
                        temp = StringArray[i].Substring(
                                     StringArray[i].IndexOf("<") + 1, StringArray[i].IndexOf("Name:") - 5).Replace("Capacitor", "").Trim();

                        //Add designobjecy ID
                        if (capacitorIndex < Convert.ToInt16(temp))
                        {
                            // capacitorIndex follows the raise-or-increment rule, so it stays at
                            // or above every loaded capacitor number.
                            capacitorIndex = Convert.ToInt16(temp);

                        }
                        else
                        {
                            capacitorIndex = capacitorIndex + 1;
                        }


                        // The ID is rebuilt as 'Capacitor' plus the number.
                        newcapacitor.ID = "Capacitor" + temp;


                        newcapacitor.ChildrenID = new List<string>();
                        // The length limit uses the constructed width.
                        newcapacitor.LText.MaxLength = Convert.ToInt16((newcapacitor.Width-32) / 14);
                        newcapacitor.LText.MaxLines = 1;
                        newcapacitor.LText.Text = StringArray[i].Substring(
                                     StringArray[i].IndexOf("Name:") + 5, StringArray[i].IndexOf(";") - (StringArray[i].IndexOf("Name:") + 5)).Trim().ToString();

                        CloseableTabItem newclosableTab = designTabs.SelectedItem as CloseableTabItem;
                        if (designCanvas != null)
                        {
                            AddPart newcommand = new AddPart(designCanvas, newcapacitor);
                            if (newcapacitor != null && !designCanvas.Children.Contains(newcapacitor))
                            {
                                designCanvas.Children.Add(newcapacitor);
                            }

                        }

                        //read the capacitor content
                        int n = 1;
                        // The capacitor body ends at the first line containing '</Capacitor'.
                        while (!StringArray[i + n].Contains("</Capacitor"))
                        {
                            //read netIDinput
                            if (StringArray[i + n].Contains("InputNetID:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                // The input and output net IDs are skipped on 'NA'.
                                if (TempString != "NA")
                                    newcapacitor.InputNetID = TempString;
                            }

                            //netIDoutput
                            if (StringArray[i + n].Contains("OutputNetID:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                if (TempString != "NA")
                                    newcapacitor.OutputNetID = TempString;
                            }

                            //read childrenID
                            if (StringArray[i + n].Contains("ChildrenID:"))
                            {

                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                // Quotes are stripped from the children list before splitting.
                                TempString = TempString.Replace("'", "");

                                if (TempString != "NA")
                                {

                                    string[] childrenArray = TempString.Split('&');
                                    for (int j = 0; j < childrenArray.Length; j++)
                                    {
                                        newcapacitor.ChildrenID.Add(childrenArray[j]);
                                    }

                                }
                            }

                            //read the vertical position
                            else if (StringArray[i + n].Contains("Top:"))
                            {
                                // The position keys are reached only when the line did not match
                                // ChildrenID.
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                Canvas.SetTop(newcapacitor, Convert.ToDouble(TempString));
                            }

                            //read the horizontal position
                            else if (StringArray[i + n].Contains("Left:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                Canvas.SetLeft(newcapacitor, Convert.ToDouble(TempString));

                            }

                            //read the height
                            else if (StringArray[i + n].Contains("Height:"))
                            {

                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                newcapacitor.Height = Convert.ToDouble(TempString);
                                // The resize bookkeeping fields equal the loaded height.
                                newcapacitor.HeightBeforeResize = newcapacitor.Height;
                                newcapacitor.HeightAfterResize = newcapacitor.Height;


                            }

                            //read the width
                            else if (StringArray[i + n].Contains("Width:"))
                            {

                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                newcapacitor.Width = Convert.ToDouble(TempString);
                                newcapacitor.WidthBeforeResize = newcapacitor.Width;
                                newcapacitor.WidthAfterResize = newcapacitor.Width;


                            }

                            //read bode x solution
                            else if (StringArray[i + n].Contains("Solution_x:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // The Solution values are stored when not 'NA'.
                                if (TempString != "NA")
                                    newcapacitor.SolutionX = Convert.ToDouble(TempString);
                            }

                            //read bode y solution
                            else if (StringArray[i + n].Contains("Solution_y:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString != "NA")
                                    newcapacitor.SolutionY = Convert.ToDouble(TempString);
                            }

                            //read bode area
                            else if (StringArray[i + n].Contains("SolutionArea:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                if (TempString != "NA")
                                    newcapacitor.SolutionArea = Convert.ToDouble(TempString);
                            }

                            //read the input coordinate
                            else if (StringArray[i + n].Contains("InputCoord:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // Terminal points are 'x&y', split at the first '&'.
                                double tempx = Convert.ToDouble(TempString.Substring(0, TempString.IndexOf("&")));
                                double tempy = Convert.ToDouble(TempString.Substring(TempString.IndexOf("&") + 1, TempString.Length - TempString.IndexOf("&") - 1));
                                Point coord = new Point(tempx, tempy);

                                newcapacitor.InputTerminalCoord = coord;
                            }

                            //read the output coordinate
                            else if (StringArray[i + n].Contains("OutputCoord:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                double tempx = Convert.ToDouble(TempString.Substring(0, TempString.IndexOf("&")));
                                double tempy = Convert.ToDouble(TempString.Substring(TempString.IndexOf("&") + 1, TempString.Length - TempString.IndexOf("&") - 1));
                                Point coord = new Point(tempx, tempy);

                                newcapacitor.OutputTerminalCoord = coord;
                            }

                            // Both labels use OutputCurrent, which no body line sets. They are
                            // rebuilt after every line from the current Vin, Vo and OutputCurrent.
                            newcapacitor.Label_in.Content = Math.Round(newcapacitor.Vin, 3) + "V, " + Math.Round(newcapacitor.OutputCurrent, 3) + "A";
                            newcapacitor.Label_out.Content = Math.Round(newcapacitor.Vo, 3) + "V, " + Math.Round(newcapacitor.OutputCurrent, 3) + "A";

                            //read EnableStatus
                            if (StringArray[i + n].Contains("EnableStat:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // The enable flag is read here, but the loop sets no button colour
                                // for capacitors.
                                newcapacitor.EnableStatus = Convert.ToBoolean(TempString);
                            }

                            //read comment
                            if (StringArray[i + n].Contains("Comment:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // Line-break markers are restored before the comment is stored in
                                // CapacitorComment.
                                if (TempString.Contains("-!@#$-"))
                                    TempString = TempString.Replace("-!@#$-", "\r\n");
                                newcapacitor.CapacitorComment = TempString;
                            }


                            //read color
                            if (StringArray[i + n].Contains("Color:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();


                                BrushConverter converter = new BrushConverter();
                                SolidColorBrush brush1 = converter.ConvertFromString(TempString) as SolidColorBrush;

                                // The colour fills the outer and both terminal rectangles.
                                newcapacitor.OuterRect.Fill = brush1;
                                newcapacitor.InputTerminalRect.Fill = brush1;
                                newcapacitor.OutputTerminalRect.Fill = brush1;

                            }

                            // The capacitor is laid out after each body line.
                            newcapacitor.UpdateLayout();

                            n = n + 1;

                        }



                    }


                }
                #endregion


                #region Read Text
                //Readcomment Text

                if (StringArray[i].Contains("<Text"))
                {
                    // Text boxes carry no nets and no children. Their body holds position, size,
                    // content and font settings in one else-if chain.
                    if (StringArray[i].Contains("Name:"))
                    {
                        Text_box newTextbox = new Text_box();
                        Panel.SetZIndex(newTextbox, _zindex++);

                        // Every occurrence of 'Text' is removed from the ID slice, leaving only
                        // the number.
                        temp = StringArray[i].Substring(
                                     StringArray[i].IndexOf("<") + 1, StringArray[i].IndexOf("Name:") - 5).Replace("Text", "").Trim();

                        //Add textbox ID
                        if (textIndex < Convert.ToInt16(temp))
                        {
                            // textIndex stays at or above every loaded text number.
                            textIndex = Convert.ToInt16(temp);

                        }
                        else
                        {
                            textIndex = textIndex + 1;
                        }


                        // The ID is rebuilt as 'Text' plus the number.
                        newTextbox.ID = "Text" + temp;




                        CloseableTabItem newclosableTab = designTabs.SelectedItem as CloseableTabItem;
                        if (designCanvas != null)
                        {
                            AddPart newcommand = new AddPart(designCanvas, newTextbox);
                            if (newTextbox != null && !designCanvas.Children.Contains(newTextbox))
                            {
                                designCanvas.Children.Add(newTextbox);
                            }

                        }


                        //read the textbox content
                        int n = 1;
                        // The text body runs to the first line containing '</Text'.
                        while (!StringArray[i + n].Contains("</Text"))
                        {
                            //read the vertical position
                            if (StringArray[i + n].Contains("Top:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                // The position comes from Top and Left through the Canvas attached
                                // properties.
                                Canvas.SetTop(newTextbox, Convert.ToDouble(TempString));
                            }

                            //read the horizontal position
                            else if (StringArray[i + n].Contains("Left:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                Canvas.SetLeft(newTextbox, Convert.ToDouble(TempString));

                            }

                            //read the height
                            else if (StringArray[i + n].Contains("Height:"))
                            {

                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                newTextbox.Height = Convert.ToDouble(TempString);
                                // The resize bookkeeping fields equal the loaded height, and the
                                // Width branch does the same for width.
                                newTextbox.HeightBeforeResize = newTextbox.Height;
                                newTextbox.HeightAfterResize = newTextbox.Height;


                            }

                            //read the width
                            else if (StringArray[i + n].Contains("Width:"))
                            {

                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                newTextbox.Width = Convert.ToDouble(TempString);
                                newTextbox.WidthBeforeResize = newTextbox.Width;
                                newTextbox.WidthAfterResize = newTextbox.Width;


                            }

                            //read content
                            else if (StringArray[i + n].Contains("Content:"))
                            {

                                string TempString;

                                // Content may hold semicolons. IndexOf starting at the last index
                                // returns that index only when the line ends with ';', and then
                                // the value runs to that final ';'. 'Content: a;b;' yields 'a;b',
                                // while 'Content: a;b' without the final ';' yields 'a'.
                                if (StringArray[i + n].IndexOf(";", StringArray[i + n].Count() - 1) == StringArray[i + n].Count() - 1)
                                    TempString = StringArray[i + n].Substring(
                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";", StringArray[i + n].Count() - 1) - StringArray[i + n].IndexOf(":") - 1).Trim();
                                else
                                    TempString = StringArray[i + n].Substring(
                                  StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                // Line breaks in the text were stored as the '-!@#$-' marker and
                                // become "\r\n" again here.
                                if (TempString.Contains("-!@#$-"))
                                    TempString = TempString.Replace("-!@#$-", "\r\n");

                                // The text is set on the inner MyText element, not on the Text_box
                                // itself.
                                newTextbox.MyText.Text = TempString;

                            }


                            //read font family
                            else if (StringArray[i + n].Contains("Family:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                // FontFamilyConverter turns a family name such as 'Arial' into a
                                // FontFamily.
                                FontFamilyConverter converter = new FontFamilyConverter();

                                FontFamily fontFamily = converter.ConvertFromString(TempString) as FontFamily;
                                newTextbox.MyText.FontFamily = fontFamily;
                            }

                            //read font weight
                            else if (StringArray[i + n].Contains("Weight:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // Only 'Normal' and 'Bold' are applied. Other weights, such as
                                // 'SemiBold', leave the font weight as it was.
                                switch (TempString)
                                {
                                    case "Normal":
                                        newTextbox.MyText.FontWeight = FontWeights.Normal;
                                        break;
                                    case "Bold":
                                        newTextbox.MyText.FontWeight = FontWeights.Bold;
                                        break;
                                }
                            }

                            //read font style
                            else if (StringArray[i + n].Contains("Style:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // Only 'Normal' and 'Italic' are applied. Any other style leaves
                                // the current one.
                                switch (TempString)
                                {
                                    case "Normal":
                                        newTextbox.MyText.FontStyle = FontStyles.Normal;
                                        break;
                                    case "Italic":
                                        newTextbox.MyText.FontStyle = FontStyles.Italic;
                                        break;
                                }
                            }

                            //read font size
                            else if (StringArray[i + n].Contains("Size:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // FontSize is in device-independent units and parsed with the
                                // current culture.
                                newTextbox.MyText.FontSize = Convert.ToDouble(TempString);
                            }

                            //read color
                            else if (StringArray[i + n].Contains("Color:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();


                                BrushConverter converter = new BrushConverter();
                                SolidColorBrush brush1 = converter.ConvertFromString(TempString) as SolidColorBrush;

                                // For text boxes, the colour sets the text's Foreground, not a
                                // fill.
                                newTextbox.MyText.Foreground = brush1;


                            }

                            // The text box is laid out after each body line.
                            newTextbox.UpdateLayout();


                            n++;

                        }


                    }


                }

                #endregion

                #region Read LineComment
                //Line Comment
                if (StringArray[i].Contains("<LineComment"))
                {
                    if (StringArray[i].Contains("Name:"))
                    {
                        // LineArrow is used here as a plain line, with its arrows and bend
                        // switched off in the loop below.
                        LineArrow newLineComment = new LineArrow();
                        Panel.SetZIndex(newLineComment, _zindex++);

                        // Every occurrence of 'LineComment' is removed from the ID slice, leaving
                        // only the number.
                        temp = StringArray[i].Substring(
                                     StringArray[i].IndexOf("<") + 1, StringArray[i].IndexOf("Name:") - 5).Replace("LineComment", "").Trim();

                        //Add lineobject ID
                        if (lineIndex < Convert.ToInt16(temp))
                        {
                            // lineIndex stays at or above every loaded line number.
                            lineIndex = Convert.ToInt16(temp);

                        }
                        else
                        {
                            lineIndex = lineIndex + 1;
                        }


                        // Line comments are identified by Name rather than an ID property.
                        // FrameworkElement.Name must be a valid identifier, which holds as long as
                        // the number is made only of digits.
                        newLineComment.Name = "LineComment" + temp;
                      


                        //Add eventhandle for newline
                        newLineComment.MouseDown += new MouseButtonEventHandler(LineComment_MouseDown);

                        // Each loaded line gets its own context menu. It is built here along with
                        // the MouseDown handler attached just above.
                        ContextMenu newMenu = new ContextMenu();
                        newLineComment.ContextMenu = newMenu;

                        MenuItem newMenuitem1 = new MenuItem();
                        newMenuitem1.Header = "ChangeColor";
                        // 'ChangeColor' calls the window's line colour handler.
                        newMenuitem1.Click += new RoutedEventHandler(LineChangeColor_Click);

                        MenuItem newMenuitem2 = new MenuItem();
                        newMenuitem2.Header = "ChangeStyle";
                        // 'ChangeStyle' calls the window's line style handler.
                        newMenuitem2.Click += new RoutedEventHandler(LineChangeStyle_Click);


                        // The items are added in menu order: ChangeColor first, then ChangeStyle.
                        newMenu.Items.Add(newMenuitem1);
                        newMenu.Items.Add(newMenuitem2);

                    






                        CloseableTabItem newclosableTab = designTabs.SelectedItem as CloseableTabItem;
                        if (designCanvas != null)
                        {
                            AddPart newcommand = new AddPart(designCanvas, newLineComment);
                            // The Contains guard keeps the line from being added to the canvas
                            // twice.
                            if (newLineComment != null && !designCanvas.Children.Contains(newLineComment))
                            {
                                designCanvas.Children.Add(newLineComment);
                            }

                        }


                        //read the LineComment content
                        int n = 1;
                        // The body runs to the first line containing '</LineComment'.
                        while (!StringArray[i + n].Contains("</LineComment"))
                        {
                            //read the vertical position
                            if (StringArray[i + n].Contains("Top:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                // The position keys use the shared colon-to-semicolon rule.
                                Canvas.SetTop(newLineComment, Convert.ToDouble(TempString));
                            }

                            //read the horizontal position
                            else if (StringArray[i + n].Contains("Left:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                Canvas.SetLeft(newLineComment, Convert.ToDouble(TempString));

                            }

                            //read the height
                            else if (StringArray[i + n].Contains("Height:"))
                            {

                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                // Unlike parts, lines keep no resize bookkeeping; only Height and
                                // Width are set.
                                newLineComment.Height = Convert.ToDouble(TempString);

                            }

                            //read the width
                            else if (StringArray[i + n].Contains("Width:"))
                            {

                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                newLineComment.Width = Convert.ToDouble(TempString);

                            }

                            //read startcorner
                            else if (StringArray[i + n].Contains("StartCorner:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // StartCorner accepts the four corner names exactly as written.
                                // Any other value leaves the corner unchanged.
                                switch (TempString)
                                {
                                    case "TopLeft":
                                        newLineComment.StartCorner = CornerType.TopLeft;
                                        break;
                                    case "TopRight":
                                        newLineComment.StartCorner = CornerType.TopRight;
                                        break;
                                    case "BottomLeft":
                                        newLineComment.StartCorner = CornerType.BottomLeft;
                                        break;
                                    case "BottomRight":
                                        newLineComment.StartCorner = CornerType.BottomRight;
                                        break;
                                }
                            }

                            //read strokedasharray
                            else if (StringArray[i + n].Contains("Pattern:"))
                            {

                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                // DoubleCollectionConverter reads numbers separated by spaces or
                                // commas. '4 2' gives a dash of 4 and a gap of 2, in multiples of
                                // the stroke thickness.
                                DoubleCollectionConverter dcConverter = new DoubleCollectionConverter();
                                DoubleCollection dc = dcConverter.ConvertFromString(TempString) as DoubleCollection;
                                newLineComment.StrokeDashArray = dc;
                            }

                            //read strokethickness
                            else if (StringArray[i + n].Contains("Thickness:"))
                            {

                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                // StrokeThickness is parsed with the current culture.
                                newLineComment.StrokeThickness = Convert.ToDouble(TempString);


                            }


                            //read color
                            else if (StringArray[i + n].Contains("Color:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();


                                BrushConverter converter = new BrushConverter();
                                SolidColorBrush brush1 = converter.ConvertFromString(TempString) as SolidColorBrush;

                                // For lines, the colour sets the Stroke.
                                newLineComment.Stroke = brush1;


                            }

                            // ArrowSize and BendAmount are forced to zero after every body line,
                            // and no LineComment key reads them. The result is a straight segment
                            // with no arrow heads.
                            newLineComment.ArrowSize = 0;
                            newLineComment.BendAmount = 0;
                            //no start arrow
                            newLineComment.StartArrow = ArrowType.NoArrow;

                            //no end arrow
                            newLineComment.EndArrow = ArrowType.NoArrow;


                            // The line is laid out after each body line.
                            newLineComment.UpdateLayout();


                            n++;

                        }


                    }


                }

               

                // Arrow comments use the same LineArrow control. They keep an open arrow at the
                // end and read their arrow size from the file.
                if (StringArray[i].Contains("<ArrowComment"))
                {
                    if (StringArray[i].Contains("Name:"))
                    {
                        LineArrow newArrow = new LineArrow();
                        Panel.SetZIndex(newArrow, _zindex++);

                        // Every occurrence of 'ArrowComment' is removed from the ID slice, leaving
                        // only the number.
                        temp = StringArray[i].Substring(
                                     StringArray[i].IndexOf("<") + 1, StringArray[i].IndexOf("Name:") - 5).Replace("ArrowComment", "").Trim();

                        //Add lineobject ID
                        if (arrowIndex < Convert.ToInt16(temp))
                        {
                            // arrowIndex stays at or above every loaded arrow number.
                            arrowIndex = Convert.ToInt16(temp);

                        }
                        else
                        {
                            arrowIndex = arrowIndex + 1;
                        }


                        // Arrows are identified by Name, as line comments are.
                        newArrow.Name = "ArrowComment" + temp;

                        //Add eventhandle for newline
                        newArrow.MouseDown += new MouseButtonEventHandler(LineComment_MouseDown);

                        // The arrow shares the line handlers for mouse presses and for its
                        // ChangeColor and ChangeStyle menu items.
                        ContextMenu newMenu = new ContextMenu();
                        newArrow.ContextMenu = newMenu;

                        MenuItem newMenuitem1 = new MenuItem();
                        newMenuitem1.Header = "ChangeColor";
                        newMenuitem1.Click += new RoutedEventHandler(LineChangeColor_Click);

                        MenuItem newMenuitem2 = new MenuItem();
                        newMenuitem2.Header = "ChangeStyle";
                        newMenuitem2.Click += new RoutedEventHandler(LineChangeStyle_Click);


                        newMenu.Items.Add(newMenuitem1);
                        newMenu.Items.Add(newMenuitem2);

  




                        CloseableTabItem newclosableTab = designTabs.SelectedItem as CloseableTabItem;
                        if (designCanvas != null)
                        {
                            AddPart newcommand = new AddPart(designCanvas, newArrow);
                            if (newArrow != null && !designCanvas.Children.Contains(newArrow))
                            {
                                designCanvas.Children.Add(newArrow);
                            }

                        }


                        //read the ArrowComment content
                        int n = 1;
                        // The arrow body ends at the first line containing '</ArrowComment'.
                        while (!StringArray[i + n].Contains("</ArrowComment"))
                        {
                            //read the vertical position
                            if (StringArray[i + n].Contains("Top:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                Canvas.SetTop(newArrow, Convert.ToDouble(TempString));
                            }

                            //read the horizontal position
                            else if (StringArray[i + n].Contains("Left:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                Canvas.SetLeft(newArrow, Convert.ToDouble(TempString));

                            }

                            //read the height
                            else if (StringArray[i + n].Contains("Height:"))
                            {

                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                // Only Height and Width are set; arrows keep no resize
                                // bookkeeping.
                                newArrow.Height = Convert.ToDouble(TempString);

                            }

                            //read the width
                            else if (StringArray[i + n].Contains("Width:"))
                            {

                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                newArrow.Width = Convert.ToDouble(TempString);

                            }

                            //read arrowsize
                            else if (StringArray[i + n].Contains("ArrowSize:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                               StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                // ArrowSize is read from the file here, unlike line comments,
                                // which force it to zero.
                                newArrow.ArrowSize = Convert.ToDouble(TempString);
                            }

                            //read startcorner
                            else if (StringArray[i + n].Contains("StartCorner:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();
                                // Unknown corner names leave StartCorner unchanged.
                                switch (TempString)
                                {
                                    case "TopLeft":
                                        newArrow.StartCorner = CornerType.TopLeft;
                                        break;
                                    case "TopRight":
                                        newArrow.StartCorner = CornerType.TopRight;
                                        break;
                                    case "BottomLeft":
                                        newArrow.StartCorner = CornerType.BottomLeft;
                                        break;
                                    case "BottomRight":
                                        newArrow.StartCorner = CornerType.BottomRight;
                                        break;
                                }
                            }

                            //read strokedasharray
                            else if (StringArray[i + n].Contains("Pattern:"))
                            {

                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                // The dash pattern is parsed with DoubleCollectionConverter, as
                                // for lines.
                                DoubleCollectionConverter dcConverter = new DoubleCollectionConverter();
                                DoubleCollection dc = dcConverter.ConvertFromString(TempString) as DoubleCollection;
                                newArrow.StrokeDashArray = dc;
                            }

                            //read strokethickness
                            else if (StringArray[i + n].Contains("Thickness:"))
                            {

                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                // StrokeThickness is parsed with the current culture.
                                newArrow.StrokeThickness = Convert.ToDouble(TempString);


                            }


                            //read color
                            else if (StringArray[i + n].Contains("Color:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();


                                BrushConverter converter = new BrushConverter();
                                SolidColorBrush brush1 = converter.ConvertFromString(TempString) as SolidColorBrush;

                                // The colour sets the arrow's Stroke.
                                newArrow.Stroke = brush1;


                            }

                          
                            // No body key sets the bend, the end cap or the end arrow, so every
                            // loaded arrow gets zero bend, a square cap and an open end arrow.
                            // They are set again after each body line.
                            newArrow.BendAmount = 0;
                            //square line end
                            newArrow.StrokeEndLineCap = PenLineCap.Square;

                            //open end arrow
                            newArrow.EndArrow = ArrowType.OpenArrow;


                            // The arrow is laid out after each body line.
                            newArrow.UpdateLayout();


                            n++;

                        }


                    }


                }


                //RectangleComment
                if (StringArray[i].Contains("<RectangleComment"))
                {
                    // Rectangle comments are plain WPF Rectangles. Their body sets stroke, dash
                    // pattern and thickness; no fill is read.
                    if (StringArray[i].Contains("Name:"))
                    {
                        // Rectangle is the WPF shape from System.Windows.Shapes.
                        Rectangle newRect = new Rectangle();
                        Panel.SetZIndex(newRect, _zindex++);

                        // Every occurrence of 'RectangleComment' is removed from the ID slice,
                        // leaving only the number.
                        temp = StringArray[i].Substring(
                                     StringArray[i].IndexOf("<") + 1, StringArray[i].IndexOf("Name:") - 5).Replace("RectangleComment", "").Trim();

                        //Add rectangle ID
                        if (rectIndex < Convert.ToInt16(temp))
                        {
                            // rectIndex stays at or above every loaded rectangle number.
                            rectIndex = Convert.ToInt16(temp);

                        }
                        else
                        {
                            rectIndex = rectIndex + 1;
                        }


                        // Rectangles are identified by Name, which must stay a valid identifier.
                        newRect.Name = "RectangleComment" + temp;

                        //Add eventhandle for new rectangle
                        newRect.MouseDown += new MouseButtonEventHandler(RectangleComment_MouseDown);

                        // The context menu is wired to the rectangle's own colour and style
                        // handlers, not the line handlers.
                        ContextMenu newMenu = new ContextMenu();
                        newRect.ContextMenu = newMenu;

                        MenuItem newMenuitem1 = new MenuItem();
                        newMenuitem1.Header = "ChangeColor";
                        // 'ChangeColor' calls RectangleChangeColor_Click.
                        newMenuitem1.Click += new RoutedEventHandler(RectangleChangeColor_Click);

                        MenuItem newMenuitem2 = new MenuItem();
                        newMenuitem2.Header = "ChangeStyle";
                        newMenuitem2.Click += new RoutedEventHandler(RectangleChangeStyle_Click);


                        newMenu.Items.Add(newMenuitem1);
                        newMenu.Items.Add(newMenuitem2);

                       




                        CloseableTabItem newclosableTab = designTabs.SelectedItem as CloseableTabItem;
                        if (designCanvas != null)
                        {
                            AddPart newcommand = new AddPart(designCanvas, newRect);
                            // The Contains guard keeps the rectangle from being added twice.
                            if (newRect != null && !designCanvas.Children.Contains(newRect))
                            {
                                designCanvas.Children.Add(newRect);
                            }

                        }


                        //read the RectangleComment content
                        int n = 1;
                        // The body ends at the first line containing '</RectangleComment'.
                        while (!StringArray[i + n].Contains("</RectangleComment"))
                        {
                            //read the vertical position
                            if (StringArray[i + n].Contains("Top:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                Canvas.SetTop(newRect, Convert.ToDouble(TempString));
                            }

                            //read the horizontal position
                            else if (StringArray[i + n].Contains("Left:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                Canvas.SetLeft(newRect, Convert.ToDouble(TempString));

                            }

                            //read the height
                            else if (StringArray[i + n].Contains("Height:"))
                            {

                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                // Height and Width set the rectangle's size directly; there is no
                                // resize bookkeeping.
                                newRect.Height = Convert.ToDouble(TempString);

                            }

                            //read the width
                            else if (StringArray[i + n].Contains("Width:"))
                            {

                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                newRect.Width = Convert.ToDouble(TempString);

                            }

                            //read strokedasharray
                            else if (StringArray[i + n].Contains("Pattern:"))
                            {

                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                // '4 2' style patterns become the StrokeDashArray.
                                DoubleCollectionConverter dcConverter = new DoubleCollectionConverter();
                                DoubleCollection dc = dcConverter.ConvertFromString(TempString) as DoubleCollection;
                                newRect.StrokeDashArray = dc;
                            }

                            //read strokethickness
                            else if (StringArray[i + n].Contains("Thickness:"))
                            {

                                string TempString = StringArray[i + n].Substring(
                                StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();

                                // StrokeThickness is parsed with the current culture.
                                newRect.StrokeThickness = Convert.ToDouble(TempString);


                            }


                            //read color
                            else if (StringArray[i + n].Contains("Color:"))
                            {
                                string TempString = StringArray[i + n].Substring(
                                                                    StringArray[i + n].IndexOf(":") + 1, StringArray[i + n].IndexOf(";") - StringArray[i + n].IndexOf(":") - 1).Trim();


                                BrushConverter converter = new BrushConverter();
                                SolidColorBrush brush1 = converter.ConvertFromString(TempString) as SolidColorBrush;
                                // For rectangles, the colour sets the outline Stroke.
                                newRect.Stroke = brush1;


                            }


                            // The rectangle is laid out after each body line.
                            newRect.UpdateLayout();


                            // Moves to the next rectangle body line. The outer loop later revisits
                            // these lines, and none of them opens a new object.
                            n++;

                        }


                    }


                }

                #endregion

            }



        }

        #endregion
    }
}
