/*
 * Rebuilds schematic elements from a saved report that has already been split into a list of
 * lines. LoadParts walks the lines with one shared index and acts on each section tag: tab,
 * summary report, display switches, base part with its terminals, wire, or symbol. The indented
 * property lines of a section are consumed by inner loops that advance the same index, so the
 * outer loop resumes at the next tag. A tab section changes the target tab for every section after
 * it, and each part ID that is read raises that tab's PartIDIndex. The thread culture is switched
 * to one with a "." decimal mark for the whole pass and is set back before the list of loaded
 * elements is returned.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PellaRen
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Returns the base parts, wires and symbols created, in the order their headers appear.
        /// Tabs, summary settings and display switches change tab state but are not added to the
        /// list. A property line is a tab-indented "Name    : value" entry whose prefix is exactly
        /// 11 characters, so each value is read with Substring(11, Length - 11). A blank line ends
        /// a section, and each inner loop looks one or two lines ahead of i.
        /// </summary>
        public List<BaseUIElement> LoadParts(SystemTab tab, List<String> DataArray)
        {
            // Load method for reopening previously saved parts
            // the saved schematic is passed in as a list of lines,
            // each line is either a section header or a single saved property

            CultureInfo oldCi = (CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
            // The culture is cloned twice. One copy is kept unchanged for restoring at the end,
            // and only the other is edited, so the object the thread already holds is never
            // modified.
            CultureInfo ci = (CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
            // Fixes "." as the decimal mark so that double.Parse and Convert.ToInt32 read saved
            // numbers such as "12.5" the same way under any regional setting. Under a culture that
            // uses a comma as its decimal mark, such a value could be misread.
            ci.NumberFormat.NumberDecimalSeparator = ".";
            // From here until the reset near the end, every culture-aware parse on this thread
            // uses the edited culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;

            //----------Create List to store parts as they are loaded in----------------
            List<BaseUIElement> partstoLoad = new List<BaseUIElement>();

            // The tab that sections are loaded into. It starts as the passed-in tab and is
            // replaced at each "<Tabs> " header, so every element after that header goes to the
            // new tab.
            SystemTab mySystemTab = tab;
            // Holds the part being filled. The wire section also reuses it as scratch space for
            // the part a wire connects to, so its value after a wire section is that connected
            // part.
            BasePart myBasePart = null;
            Terminal myTerminal = null;
            // Holds the wire being filled; the per-line scratch variables for its connections are
            // declared inside the wire loop.
            Wire myWire = null;
            
            //loop through every line of the save report
            for (int i = 0; i < DataArray.Count(); i++)
            {    
                //create a new tab
                if (DataArray[i].Contains("<Tabs> "))
                {
                    // Remove cuts the 7-character tag "<Tabs> " out of the line and passes the
                    // rest to Load_Tab. The same 7-character strip is used for every header tag
                    // below.
                    mySystemTab = Load_Tab(DataArray[i].Remove(DataArray[i].IndexOf("<Tabs> "), 7));
                }

                //Set the summary Report
                else if (DataArray[i].Contains("<Summ> "))
                {
                    // The summary line carries four values separated by ", ": left, top, size and
                    // color. For "<Summ> 40, 25.5, 14, #FF000000" the steps below read 40, then
                    // 25.5, then 14, and leave "#FF000000" for the brush converter.
                    String myStringArray = DataArray[i].Remove(DataArray[i].IndexOf("<Summ> "), 7);
                    // Each value is the text up to the next comma, parsed with the "." decimal
                    // culture set above.
                    Canvas.SetLeft(mySystemTab.summaryReport, Double.Parse(myStringArray.Substring(0, myStringArray.IndexOf(","))));
                    // Removing up to IndexOf(",") + 2 drops the value just read together with its
                    // comma and the following space, so the next value starts at index 0.
                    myStringArray = myStringArray.Remove(0, myStringArray.IndexOf(",") + 2);
                    Canvas.SetTop(mySystemTab.summaryReport, Double.Parse(myStringArray.Substring(0, myStringArray.IndexOf(","))));
                    myStringArray = myStringArray.Remove(0, myStringArray.IndexOf(",") + 2);
                    // The summary's thickness also serves as its font size, so one saved number
                    // sizes the text on the next line.
                    mySystemTab.summaryReport.thickness = Double.Parse(myStringArray.Substring(0, myStringArray.IndexOf(",")));
                    mySystemTab.summaryReport.TextBlock.FontSize = mySystemTab.summaryReport.thickness;
                    myStringArray = myStringArray.Remove(0, myStringArray.IndexOf(",") + 2);
                    // The last value is everything after the final separator. It is converted by
                    // BrushConverter and cast to SolidColorBrush, then applied as the text color.
                    mySystemTab.summaryReport.color = (SolidColorBrush)new BrushConverter().ConvertFromString(myStringArray);
                    mySystemTab.summaryReport.TextBlock.Foreground = mySystemTab.summaryReport.color;
                }

                //Load Data Storage Properties
                //Disables Saved Properties
                else if (DataArray[i].Contains("<DS01>"))
                {
                    // Each "<DSnn>" tag can only uncheck its checkbox in the tab's property panel.
                    // A missing tag leaves the box as it was, so the save needs to list only the
                    // options that were switched off.
                    PropertyStackPanel panel = mySystemTab.PropertiesExpander.Content as PropertyStackPanel;
                    panel.CheckBoxSymbolVisibility.IsChecked = false;
                }
                else if (DataArray[i].Contains("<DS02>"))
                {
                    PropertyStackPanel panel = mySystemTab.PropertiesExpander.Content as PropertyStackPanel;
                    panel.CheckBoxSummaryReportVisibility.IsChecked = false;
                }
                else if (DataArray[i].Contains("<DS03>"))
                {
                    PropertyStackPanel panel = mySystemTab.PropertiesExpander.Content as PropertyStackPanel;
                    panel.CheckBoxConverterEfficiency.IsChecked = false;
                }
                else if (DataArray[i].Contains("<DS04>"))
                {
                    PropertyStackPanel panel = mySystemTab.PropertiesExpander.Content as PropertyStackPanel;
                    panel.CheckBoxConverterPloss.IsChecked = false;
                }
                else if (DataArray[i].Contains("<DS05>"))
                {
                    PropertyStackPanel panel = mySystemTab.PropertiesExpander.Content as PropertyStackPanel;
                    panel.CheckBoxConverterInput.IsChecked = false;
                }
                else if (DataArray[i].Contains("<DS06>"))
                {
                    PropertyStackPanel panel = mySystemTab.PropertiesExpander.Content as PropertyStackPanel;
                    panel.CheckBoxConverterOutput.IsChecked = false;
                }
                else if (DataArray[i].Contains("<DS07>"))
                {
                    PropertyStackPanel panel = mySystemTab.PropertiesExpander.Content as PropertyStackPanel;
                    panel.CheckBoxWarning.IsChecked = false;
                }
                

                //create and load a Baseboard part
                else if (DataArray[i].Contains("<BPrt> ") && mySystemTab != null)
                {
                    // Load_Part gets the header text with "<BPrt> " removed. The part then gets a
                    // default fill by SubType, which a later Color line in its section can
                    // replace.
                    myBasePart = Load_Part(mySystemTab, DataArray[i].Remove(DataArray[i].IndexOf("<BPrt> "), 7));

                    //SubType.Net, SubType.Resistor, SubType.Capacitor, are default to Transparent and will overwritten by the visual type
                    if (myBasePart.SubType == SubType.Load) { myBasePart.Rectangle.Fill = Brushes.LightPink; myBasePart.color = Brushes.LightPink; }
                    else if (myBasePart.SubType == SubType.Converter) { myBasePart.Rectangle.Fill = Brushes.PeachPuff; myBasePart.color = Brushes.PeachPuff; }
                    else if (myBasePart.SubType == SubType.LDO) { myBasePart.Rectangle.Fill = Brushes.DarkKhaki; myBasePart.color = Brushes.DarkKhaki; }
                    else if (myBasePart.SubType == SubType.Net) { myBasePart.Rectangle.Fill = Brushes.Transparent; myBasePart.color = Brushes.Transparent; }
                    else if (myBasePart.SubType == SubType.Power) { myBasePart.Rectangle.Fill = Brushes.LightBlue; myBasePart.color = Brushes.LightBlue; }
                    else if (myBasePart.SubType == SubType.Resistor) { myBasePart.Rectangle.Fill = Brushes.Transparent; myBasePart.color = Brushes.Transparent; }
                    else if (myBasePart.SubType == SubType.Capacitor) { myBasePart.Rectangle.Fill = Brushes.Transparent; myBasePart.color = Brushes.Transparent; }

                    // The part is added to the result before its property and terminal lines are
                    // read, so every change made below still reaches the object held in the list.
                    partstoLoad.Add(myBasePart);

                    // Every non-Net part is first set to width 120, and a resistor's symbol label
                    // is set to the same width. A Width line read later in the section overrides
                    // this, so only sections without one keep 120.
                    if (myBasePart != null)
                    {
                        //Migrate from 115 system width to 120 global width Update legacy files

                        if (myBasePart.SubType != SubType.Net) { myBasePart.Width = 120; myBasePart.widthThumb = 120;
                            if (myBasePart.SubType == SubType.Resistor) myBasePart.SymbolLabel.Width = 120;
                        }

                        // AdjustTerminals runs here after the forced width and again after every
                        // property line below, so terminal positions follow each size change.
                        myBasePart.AdjustTerminals();
                    }
                    // PartIDIndex is raised to the largest ID read so far. With parts 3, 9 and 5
                    // it ends at 9, so the tab's counter is never below any loaded ID.
                    if (mySystemTab.PartIDIndex < myBasePart.ID) { mySystemTab.PartIDIndex = myBasePart.ID; }

                    //loop through the next indexes until a break is found
                    if (DataArray[i + 1] != "")
                    {
                        // NaN stands for "no part-level dropout given". A Dropout line replaces
                        // it, and the value is then copied into each terminal created below this
                        // part.
                        double partDropout = double.NaN;
                        // Remembers the saved color so the VisType branch can put it back after
                        // SwitchVisual. If no Color line comes before VisType, the part is filled
                        // Transparent at that point.
                        Brush tempbrush = Brushes.Transparent;
                        // Continues while the next line does not start with "<", that is, while it
                        // is a property line rather than a header or a "<Term> " line. Because i
                        // is advanced inside, the outer loop then continues after the last line
                        // consumed.
                        while (true == (!DataArray[i + 1].Substring(0, 1).Contains("<")) && myBasePart != null)
                        {
                            //load basic part data methods
                            if (DataArray[i + 1].Contains("\tColor   : "))
                            {
                                // The color text, for example "#FFADD8E6", is converted by
                                // BrushConverter. It becomes both the fill and the value kept in
                                // tempbrush.
                                myBasePart.color = (SolidColorBrush)new BrushConverter().ConvertFromString(DataArray[i + 1].Substring(11, DataArray[i + 1].Length - 11));
                                myBasePart.Rectangle.Fill = myBasePart.color;
                                tempbrush = myBasePart.color;
                            }
                            else if (DataArray[i + 1].Contains("\tWidth   : "))
                            {
                                // Width and Height set both the element size and the thumb size.
                                // Convert.ToInt32 accepts only whole numbers here, so a value such
                                // as "120.5" raises a FormatException.
                                int tempint = Convert.ToInt32(DataArray[i + 1].Substring(11, DataArray[i + 1].Length - 11));
                                myBasePart.Width = tempint;
                                myBasePart.widthThumb = tempint;
                            }
                            else if (DataArray[i + 1].Contains("\tHeight  : "))
                            {
                                int tempint = Convert.ToInt32(DataArray[i + 1].Substring(11, DataArray[i + 1].Length - 11));
                                myBasePart.Height = tempint;
                                myBasePart.heightThumb = tempint;
                            }
                            else if (DataArray[i + 1].Contains("\tPartNumb: "))
                            {
                                myBasePart.partNumber = DataArray[i + 1].Substring(11, DataArray[i + 1].Length - 11);
                            }
                            else if (DataArray[i + 1].Contains("\tSizeX   : "))
                            {
                                // The size and area values are only stored on the part; nothing in
                                // this section draws with them.
                                double tempdouble = double.Parse(DataArray[i + 1].Substring(11, DataArray[i + 1].Length - 11));
                                myBasePart.solutionSizex = tempdouble;
                            }
                            else if (DataArray[i + 1].Contains("\tSizeY   : "))
                            {
                                double tempdouble = double.Parse(DataArray[i + 1].Substring(11, DataArray[i + 1].Length - 11));
                                myBasePart.solutionSizey = tempdouble;
                            }
                            else if (DataArray[i + 1].Contains("\tSizeArea: "))
                            {
                                double tempdouble = double.Parse(DataArray[i + 1].Substring(11, DataArray[i + 1].Length - 11));
                                myBasePart.solutionArea = tempdouble;
                            }
                            else if (DataArray[i + 1].Contains("\tTopology: "))
                            {
                                int tempint = Convert.ToInt32(DataArray[i + 1].Substring(11, DataArray[i + 1].Length - 11));
                                myBasePart.topology = tempint;
                            }
                            else if (DataArray[i + 1].Contains("\tConvType: "))
                            {
                                int tempint = Convert.ToInt32(DataArray[i + 1].Substring(11, DataArray[i + 1].Length - 11));
                                myBasePart.converterType = tempint;
                            }
                            else if (DataArray[i + 1].Contains("\tDropout : "))
                            {
                                // The part-level dropout is held back because the terminals it
                                // applies to are created only after the part's own lines have been
                                // read.
                                partDropout = double.Parse(DataArray[i + 1].Substring(11, DataArray[i + 1].Length - 11));
                            }
                            else if (DataArray[i + 1].Contains("\tCadPath : "))
                            {
                                myBasePart.powerCADPath = DataArray[i + 1].Substring(11, DataArray[i + 1].Length - 11);
                            }
                            else if (DataArray[i + 1].Contains("\tSpcePath: "))
                            {
                                myBasePart.spicePath = DataArray[i + 1].Substring(11, DataArray[i + 1].Length - 11);
                            }
                            else if (DataArray[i + 1].Contains("\tResstnce: "))
                            {
                                double tempdouble = double.Parse(DataArray[i + 1].Substring(11, DataArray[i + 1].Length - 11));
                                myBasePart.resistance = tempdouble;
                            }
                            else if (DataArray[i + 1].Contains("\tPLossMax: "))
                            {
                                double tempdouble = double.Parse(DataArray[i + 1].Substring(11, DataArray[i + 1].Length - 11));
                                myBasePart.pLossMax = tempdouble;
                            }
                            else if (DataArray[i + 1].Contains("\tResType : "))
                            {
                                int tempint = Convert.ToInt32(DataArray[i + 1].Substring(11, DataArray[i + 1].Length - 11));
                                myBasePart.ResistorType = tempint;
                            }
                            else if (DataArray[i + 1].Contains("\tVisType : "))
                            {
                                int tempint = Convert.ToInt32(DataArray[i + 1].Substring(11, DataArray[i + 1].Length - 11));

                                // SwitchVisual can change the part's look, so the saved color from
                                // tempbrush is applied again right after it.
                                myBasePart.SwitchVisual(tempint);
                                myBasePart.color = tempbrush;
                                myBasePart.Rectangle.Fill = myBasePart.color;

                                //resistors, and filled nets and loads in visual type 2, get a black outline
                                if (myBasePart.SubType == SubType.Resistor || ((myBasePart.SubType == SubType.Net || myBasePart.SubType == SubType.Load) && tempint == 2 && myBasePart.color.ToString() != "#00FFFFFF"))
                                {
                                    // The color test compares the brush's text form with
                                    // "#00FFFFFF", which is how fully transparent white such as
                                    // Brushes.Transparent prints. A filled Net or Load in visual
                                    // type 2 gets a black outline, while an unfilled one does not.
                                    myBasePart.Rectangle.Stroke = Brushes.Black;
                                }
                                else if (myBasePart.SubType != SubType.Converter && myBasePart.SubType != SubType.LDO)
                                {
                                    // Converters and LDOs fall outside both branches and keep
                                    // whatever stroke SwitchVisual gave them. Every other part
                                    // without a black outline gets a transparent one.
                                    myBasePart.Rectangle.Stroke = Brushes.Transparent;
                                }
                            
                            }
                            else if (DataArray[i + 1].Contains("\tComments: "))
                            {
                                // Multi-line comments are saved on one line with "*^!#" in place
                                // of each line break. Replacing the marker with
                                // Environment.NewLine restores them, so "in*^!#out" becomes two
                                // lines.
                                myBasePart.comments = DataArray[i + 1].Substring(11, DataArray[i + 1].Length - 11).Replace("*^!#", Environment.NewLine);
                            }
                            else if (DataArray[i + 1].Contains("\tFontSize: "))
                            {
                                // The saved size is stored and applied at once to the part's text
                                // box.
                                myBasePart.fontSize = double.Parse(DataArray[i + 1].Substring(11, DataArray[i + 1].Length - 11));
                                myBasePart.TextBox.FontSize = myBasePart.fontSize;
                            }
                            else if (DataArray[i + 1].Contains("\tFontColr: "))
                            {
                                myBasePart.fontColor = (SolidColorBrush)new BrushConverter().ConvertFromString(DataArray[i + 1].Substring(11, DataArray[i + 1].Length - 11));
                                myBasePart.TextBox.Foreground = myBasePart.fontColor;
                            }
                            else if (DataArray[i + 1].Contains("\tComAsLbl: "))
                            {
                                // The flag is always stored, but comments are shown as a label
                                // only for a Load or Net in visual type 2 and a Converter or LDO
                                // in visual type 1. This relies on the Comments and VisType lines
                                // coming earlier in the section, because the label text is set
                                // only here.
                                myBasePart.commentAsLabel = Boolean.Parse(DataArray[i + 1].Substring(11, DataArray[i + 1].Length - 11).ToString());

                                //load the comments as labels
                                if ((myBasePart.SubType == SubType.Load || myBasePart.SubType == SubType.Net) && myBasePart.VisualType == 2 ||
                                    ((myBasePart.SubType == SubType.Converter || myBasePart.SubType == SubType.LDO) && myBasePart.VisualType == 1))

                                    myBasePart.TextBox.Text = myBasePart.comments;
                            }

                     // ----------------------------------Update banner label positions---------------------------------------
                            myBasePart.AdjustTerminals();
                            // Both adjustments run after every property line rather than once at
                            // the end. Whatever line comes last therefore leaves terminals and
                            // symbol label matching the final size and visual.
                            myBasePart.AdjustSymbolLabel();
                    // ------------------------------------------------------------------------------------------------------

                            //iterate to the next index 
                            i++;

                            //next index is empty, there are not more part indexes to load
                            if (DataArray[i + 1] == "") { break; }
                        }

                        //Load terminals, a part level dropout is applied to each terminal

                        while (DataArray[i + 1].Contains("<Term> "))
                        {
                            // Each "<Term> " line sits at i + 1 and is attached to the current
                            // part by Load_Terminal. Its own property lines are then read at i +
                            // 2, one line further ahead than the part's lines.
                            myTerminal = Load_Terminal(myBasePart, DataArray[i + 1].Remove(DataArray[i + 1].IndexOf("<Term> "), 7));
                            // The part-level dropout is copied in first, so a Dropout line inside
                            // the terminal's own section, read afterwards, takes precedence.
                            if (double.IsNaN(partDropout) == false) { myTerminal.vDropout = partDropout; }

                            //loop through the next indexes until a break is found
                            if (DataArray[i + 2] != "")
                            {
                                // Uses the same stop rule as the part loop and ends at any line
                                // starting with "<", such as the next "<Term> " header.
                                while (true == (!DataArray[i + 2].Substring(0, 1).Contains("<")))
                                {
                                    //Load basic Terminal data methods
                                    if (DataArray[i + 2].Contains("\tVin     : "))
                                    {
                                        // Each terminal value is parsed with the "." decimal
                                        // culture. A line whose name matches no branch is skipped
                                        // but still advances the index.
                                        double tempdouble = double.Parse(DataArray[i + 2].Substring(11, DataArray[i + 2].Length - 11));
                                        myTerminal.vin = tempdouble;
                                    }
                                    else if (DataArray[i + 2].Contains("\tIin     : "))
                                    {
                                        double tempdouble = double.Parse(DataArray[i + 2].Substring(11, DataArray[i + 2].Length - 11));
                                        myTerminal.iin = tempdouble;
                                    }
                                    else if (DataArray[i + 2].Contains("\tVinMin  : "))
                                    {
                                        double tempdouble = double.Parse(DataArray[i + 2].Substring(11, DataArray[i + 2].Length - 11));
                                        myTerminal.vinMin = tempdouble;
                                    }
                                    else if (DataArray[i + 2].Contains("\tVinMax  : "))
                                    {
                                        double tempdouble = double.Parse(DataArray[i + 2].Substring(11, DataArray[i + 2].Length - 11));
                                        myTerminal.vinMax = tempdouble;
                                    }
                                    else if (DataArray[i + 2].Contains("\tInom    : "))
                                    {
                                        double tempdouble = double.Parse(DataArray[i + 2].Substring(11, DataArray[i + 2].Length - 11));
                                        myTerminal.inom = tempdouble;
                                    }
                                    else if (DataArray[i + 2].Contains("\tIpeak   : "))
                                    {
                                        double tempdouble = double.Parse(DataArray[i + 2].Substring(11, DataArray[i + 2].Length - 11));
                                        // The peak current is also taken as the terminal's working
                                        // current.
                                        myTerminal.ipeak = tempdouble;
                                        myTerminal.current = tempdouble;
                                    }
                                    else if (DataArray[i + 2].Contains("\tLoadType: "))
                                    {
                                        // When the load type is false, the working current is
                                        // replaced by inom. Only an Inom line read before this one
                                        // takes effect here; otherwise the current keeps the
                                        // earlier peak or default value.
                                        Boolean temp = Boolean.Parse(DataArray[i + 2].Substring(11, DataArray[i + 2].Length - 11));
                                        myTerminal.loadType = temp;

                                        if (Boolean.Parse(temp.ToString()) == false) { myTerminal.current = myTerminal.inom; }
                                    }
                                    else if (DataArray[i + 2].Contains("\tVout    : "))
                                    {
                                        double tempdouble = double.Parse(DataArray[i + 2].Substring(11, DataArray[i + 2].Length - 11));
                                        // The output voltage is also taken as the terminal's
                                        // working voltage, which power parts may override after
                                        // the section ends.
                                        myTerminal.vout = tempdouble;
                                        myTerminal.voltage = tempdouble;
                                    }
                                    else if (DataArray[i + 2].Contains("\tIout    : "))
                                    {
                                        double tempdouble = double.Parse(DataArray[i + 2].Substring(11, DataArray[i + 2].Length - 11));
                                        myTerminal.iout = tempdouble;
                                    }
                                    else if (DataArray[i + 2].Contains("\tVoutMin : "))
                                    {
                                        double tempdouble = double.Parse(DataArray[i + 2].Substring(11, DataArray[i + 2].Length - 11));
                                        myTerminal.voutMin = tempdouble;
                                    }
                                    else if (DataArray[i + 2].Contains("\tVoutMax : "))
                                    {
                                        double tempdouble = double.Parse(DataArray[i + 2].Substring(11, DataArray[i + 2].Length - 11));
                                        myTerminal.voutMax = tempdouble;
                                    }
                                    else if (DataArray[i + 2].Contains("\tDropout : "))
                                    {
                                        double tempdouble = double.Parse(DataArray[i + 2].Substring(11, DataArray[i + 2].Length - 11));
                                        // A dropout given on the terminal replaces any part-level
                                        // dropout copied in when the terminal was created.
                                        myTerminal.vDropout = tempdouble;
                                    }
                                    else if (DataArray[i + 2].Contains("\tIoutMin : "))
                                    {
                                        double tempdouble = double.Parse(DataArray[i + 2].Substring(11, DataArray[i + 2].Length - 11));
                                        myTerminal.ioutMin = tempdouble;
                                    }
                                    else if (DataArray[i + 2].Contains("\tIoutMax : "))
                                    {
                                        double tempdouble = double.Parse(DataArray[i + 2].Substring(11, DataArray[i + 2].Length - 11));
                                        myTerminal.ioutMax = tempdouble;
                                    }
                                    else if (DataArray[i + 2].Contains("\tNomEff  : "))
                                    {
                                        double tempdouble = double.Parse(DataArray[i + 2].Substring(11, DataArray[i + 2].Length - 11));
                                        myTerminal.effNom = tempdouble;
                                    }
                                    else if (DataArray[i + 2].Contains("\tPeakEff : "))
                                    {
                                        double tempdouble = double.Parse(DataArray[i + 2].Substring(11, DataArray[i + 2].Length - 11));
                                        myTerminal.effPeak = tempdouble;
                                    }
                                    else if (DataArray[i + 2].Contains("\tEffType : "))
                                    {
                                        Boolean temp = Boolean.Parse(DataArray[i + 2].Substring(11, DataArray[i + 2].Length - 11));
                                        // Like LoadType, this is parsed with Boolean.Parse, so
                                        // only "True" or "False" in any letter case is accepted.
                                        myTerminal.effType = temp;
                                    }

                                    // The label is refreshed after every terminal property line,
                                    // so it always reflects the values read so far.
                                    myTerminal.UpdateTerminalLabel();

                                    //iterate to the next index 
                                    i++;

                                    //next index is empty, there are not more terminal indexes to load
                                    if (DataArray[i + 2] == "") { break; }
                                }
                            }
                            //update terminal voltage and update terminal label
                            if (myBasePart.SubType == SubType.Power)
                            {
                                // For power parts, ResistorType picks the working voltage: 1
                                // selects voutMin, 2 selects voutMax, and any other value keeps
                                // the Vout value. With VoutMin 3.2, Vout 3.3, VoutMax 3.4 and
                                // ResistorType 2, the voltage ends at 3.4.
                                if (myBasePart.ResistorType == 1)
                                    myTerminal.voltage = myTerminal.voutMin;
                                else if (myBasePart.ResistorType == 2)
                                    myTerminal.voltage = myTerminal.voutMax;

                                // The label is refreshed again because the voltage may have just
                                // changed after the last property update.
                                myTerminal.UpdateTerminalLabel();
                            }

                            //iterate to the next index 
                            i++;

                            //no more terminal indexes to load, code breaks
                            if (DataArray[i + 1] == "") { break; }
                        }
                        // Runs once after all terminals of the part have been read, as the final
                        // step of the base part section.
                        myBasePart.ResetBasePartCalculationVariables();
                    }
                }

                //create and load a wire part
                else if (DataArray[i].Contains("<Wire> ") && mySystemTab != null)
                {
                    // Load_Wire builds the wire from its header text; its connections and shape
                    // come from the property lines that follow.
                    myWire = Load_Wire(mySystemTab, DataArray[i].Remove(DataArray[i].IndexOf("<Wire> "), 7));

                    partstoLoad.Add(myWire);

                    // Wire IDs share the tab's counter with base parts and symbols and raise it in
                    // the same way.
                    if (mySystemTab.PartIDIndex < myWire.ID) { mySystemTab.PartIDIndex = myWire.ID; }

                    //loop through the next indexes until a break is found
                    if (DataArray[i + 1] != "")
                    {
                        // Reads wire property lines until the next line starts with "<".
                        while (true == (!DataArray[i + 1].Substring(0, 1).Contains("<")) && myWire != null)
                        {
                            // Scratch values for resolving one connection line; they are declared
                            // again on each pass.
                            BaseUIElement tempPart;
                            int tempPartID;
                            Terminal tempTerminal;
                            String tempParts;
                            Wire tempWire; 

                            //Start of Methods that load Start and End terminal connection data
                            if (DataArray[i + 1].Contains("\tSTermPID: ") && i + 3 < DataArray.Count())
                            {
                                //STermPID is the ID of the part that holds the start terminal,
                                //the part is found with mySystemTab.FindPartByID and cast to a BasePart
                                //STermTyp tells whether the terminal is an Input, Output or Aux terminal
                                //STermNum is the terminal number within that group
                                //the matching terminal of the part becomes the wire's Start Terminal

                                tempPartID = Convert.ToInt32(DataArray[i + 1].Substring(11, DataArray[i + 1].Length - 11));
                                // The start part is looked up by its saved ID while loading is
                                // still in progress, so it must already be findable through
                                // FindPartByID at this point.
                                tempPart = mySystemTab.FindPartByID(tempPartID);

                                // Only base parts carry terminals here. When a match section is
                                // read, i moves twice in this branch and once at the loop's end,
                                // skipping the PID, Typ and Num lines. If the part is not a
                                // BasePart, only the PID and Typ lines are skipped here; the Num
                                // line is passed over next round because no branch matches it.
                                if (tempPart.Type == GeneralType.BasePart)
                                {
                                    myBasePart = tempPart as BasePart;
                                    
                                    // The type and number have to be on the two lines right after
                                    // the part ID. The i + 3 bound tested above keeps both reads
                                    // inside the list.
                                    if (DataArray[i + 2].Contains("\tSTermTyp: ") && DataArray[i + 3].Contains("\tSTermNum: "))
                                    {
                                        // The terminal number within the Input, Output or Aux
                                        // group.
                                        int terminalNumber = Convert.ToInt32(DataArray[i + 3].Substring(11, DataArray[i + 3].Length - 11));

                                        // The saved type text is compared with the enum names
                                        // Input, Output and Aux, and only the matching terminal
                                        // group of the part is searched.
                                        if (DataArray[i + 2].Substring(11, DataArray[i + 2].Length - 11) == Terminal.TerminalIO.Input.ToString())
                                        {
                                            //go through the input terminals of that basepart and see if the terminal number matches
                                            //the number from the save report, then set it as the Start Terminal of the wire
                                            foreach (Terminal child in myBasePart.InputTerminals.Children)
                                            {
                                                tempTerminal = child as Terminal;
                                                // Every child is checked without stopping early, so
                                                // if two terminals share a number, the last one
                                                // becomes the start terminal.
                                                if (tempTerminal.terminalNumber == terminalNumber) { myWire.StartTerminal = tempTerminal; }
                                            }
                                        }
                                        else if (DataArray[i + 2].Substring(11, DataArray[i + 2].Length - 11) == Terminal.TerminalIO.Output.ToString())
                                        {
                                            //same as above for the output terminals of the part
                                            foreach (Terminal child in myBasePart.OutputTerminals.Children)
                                            {
                                                tempTerminal = child as Terminal;
                                                if (tempTerminal.terminalNumber == terminalNumber) { myWire.StartTerminal = tempTerminal; }
                                            }
                                        }
                                        else if (DataArray[i + 2].Substring(11, DataArray[i + 2].Length - 11) == Terminal.TerminalIO.Aux.ToString())
                                        {
                                            foreach (Terminal child in myBasePart.AuxTerminals.Children)
                                            {
                                                tempTerminal = child as Terminal;
                                                if (tempTerminal.terminalNumber == terminalNumber) { myWire.StartTerminal = tempTerminal; }
                                            }
                                        }

                                        //iterate to the next index (so we can use another if statement)
                                        i++;
                                    }
                                }

                                //iterate to the next index (so we can use another if statement)
                                i++;
                            }
                            //this code is the same as the above code however the next set of statement is for the 
                            //wire.EndTerminal then it sets the wire.EndTerminal to the terminal that was found inside the parts children
                            else if (DataArray[i + 1].Contains("\tETermPID: ") && i + 3 < DataArray.Count())
                            {
                                // The end connection is resolved in the same way as the start,
                                // with the same line skipping, but it sets EndTerminal.
                                tempPartID = Convert.ToInt32(DataArray[i + 1].Substring(11, DataArray[i + 1].Length - 11));
                                tempPart = mySystemTab.FindPartByID(tempPartID);

                                if (tempPart.Type == GeneralType.BasePart)
                                {
                                    myBasePart = tempPart as BasePart;

                                    if (DataArray[i + 2].Contains("\tETermTyp: ") && DataArray[i + 3].Contains("\tETermNum: "))
                                    {
                                        int terminalNumber = Convert.ToInt32(DataArray[i + 3].Substring(11, DataArray[i + 3].Length - 11));

                                        if (DataArray[i + 2].Substring(11, DataArray[i + 2].Length - 11) == Terminal.TerminalIO.Input.ToString())
                                        {
                                            foreach (Terminal child in myBasePart.InputTerminals.Children)
                                            {
                                                tempTerminal = child as Terminal;
                                                // As with the start terminal, the last matching
                                                // terminal number in the group wins.
                                                if (tempTerminal.terminalNumber == terminalNumber) { myWire.EndTerminal = tempTerminal; }
                                            }
                                        }
                                        else if (DataArray[i + 2].Substring(11, DataArray[i + 2].Length - 11) == Terminal.TerminalIO.Output.ToString())
                                        {
                                            foreach (Terminal child in myBasePart.OutputTerminals.Children)
                                            {
                                                tempTerminal = child as Terminal;
                                                if (tempTerminal.terminalNumber == terminalNumber) { myWire.EndTerminal = tempTerminal; }
                                            }
                                        }
                                        else if (DataArray[i + 2].Substring(11, DataArray[i + 2].Length - 11) == Terminal.TerminalIO.Aux.ToString())
                                        {
                                            foreach (Terminal child in myBasePart.AuxTerminals.Children)
                                            {
                                                tempTerminal = child as Terminal;
                                                if (tempTerminal.terminalNumber == terminalNumber) { myWire.EndTerminal = tempTerminal; }
                                            }
                                        }

                                        //iterate to the next index 
                                        i++;
                                    }
                                }

                                //iterate to the next index 
                                i++;
                            }
                            else if (DataArray[i + 1].Contains("\tSWires  : "))
                            {
                                // The value lists the IDs of wires joined at this wire's start,
                                // separated by ", ".
                                tempParts = DataArray[i + 1].Substring(11, DataArray[i + 1].Length - 11);
                               
                                while (tempParts.Length > 0)
                                {
                                    tempWire = new Wire();
                                    if (tempParts.Contains(", "))
                                    {
                                        tempWire = new Wire();
                                        // Each ID becomes a placeholder Wire whose ID is the saved
                                        // number negated. "4, 12" adds placeholders with IDs -4
                                        // and -12.
                                        tempWire.ID = Convert.ToInt32(tempParts.Substring(0, tempParts.IndexOf(", "))) * -1;
                                        myWire.StartWires.Add(tempWire);

                                        // Removes the ID just read together with its ", "
                                        // separator, so the next ID starts at index 0.
                                        tempParts = tempParts.Remove(0, tempParts.IndexOf(", ") + 2);
                                    }
                                    else
                                    {
                                        tempWire = new Wire();
                                        // The last ID has no separator after it, so the rest of
                                        // the text is parsed whole and the loop ends.
                                        tempWire.ID = Convert.ToInt32(tempParts) * -1;
                                        myWire.StartWires.Add(tempWire);

                                        break;
                                    }
                                }
                            }
                            else if (DataArray[i + 1].Contains("\tEWires  : "))
                            {
                                // Builds the list of wires joined at this wire's end in the same
                                // way as the start list.
                                tempParts = DataArray[i + 1].Substring(11, DataArray[i + 1].Length - 11);
                                
                                while (tempParts.Length > 0)
                                {
                                    tempWire = new Wire();
                                    if (tempParts.Contains(", "))
                                    {
                                        tempWire = new Wire();
                                        tempWire.ID = Convert.ToInt32(tempParts.Substring(0, tempParts.IndexOf(", "))) * -1;
                                        myWire.EndWires.Add(tempWire);

                                        tempParts = tempParts.Remove(0, tempParts.IndexOf(", ") + 2);
                                    }
                                    else
                                    {
                                        tempWire = new Wire();
                                        tempWire.ID = Convert.ToInt32(tempParts) * -1;
                                        myWire.EndWires.Add(tempWire);

                                        break;
                                    }
                                }
                            }
                            //end of methods that load Start and End terminal connection data

                            //get the points of the wire connectors and save them into 
                            //The Wire Part Polyline points of the saved wire connection 
                            //which is the "legs" and the actual positions of the points on the canvas
                            else if (DataArray[i + 1].Contains("\tPoints  : "))
                            {
                                // Opening brackets are stripped, and each point then ends at a
                                // ")". "(10,20)(30,40)" becomes "10,20)30,40)" and is read as
                                // (10,20) and then (30,40); the empty remainder ends the loop.
                                tempParts = DataArray[i + 1].Substring(11, DataArray[i + 1].Length - 11).Replace("(", "");
                                PointCollection tempPoints = new PointCollection();

                                while (tempParts.Length > 0)
                                {
                                    if (tempParts.Contains(")"))
                                    {
                                        tempPoints.Add(Point.Parse(tempParts.Substring(0, tempParts.IndexOf(")"))));
                                        tempParts = tempParts.Remove(0, tempParts.IndexOf(")") + 1);
                                    }
                                    else
                                    {
                                        // A final point without a closing ")" is parsed from the
                                        // remaining text.
                                        tempPoints.Add(Point.Parse(tempParts));
                                        break;
                                    }
                                }
                                // The parsed collection becomes the polyline's points, and each
                                // point is also appended to the wire's own points list.
                                myWire.Polyline.Points = tempPoints;
                                foreach (Point subPoint in tempPoints)
                                {
                                    myWire.points.Add(subPoint);
                                }
                            }

                            //iterate to the next index 
                            i++;

                            //next index is empty, there are not more wire indexes to load
                            if (DataArray[i + 1] == "") { break; }
                        }

                        //add the wire to the system tab
                        mySystemTab.systemCanvas.Children.Add(myWire);
                        // The wire is placed on the canvas and in the tab's part list only after
                        // its property lines have been read.
                        mySystemTab.allParts.Add(myWire);
                        // A Z-index of -1 puts the wire below elements left at the default 0, so
                        // wires draw behind parts.
                        Panel.SetZIndex(myWire, -1);
                    }
                }

                //create and load a symbol part, resets the symbol properties once all the indexes are loaded
                else if (DataArray[i].Contains("<Symb> ") && mySystemTab != null)
                {
                    // Load_Symbol builds the symbol from its header text; its look is then set by
                    // the property lines that follow.
                    Symbol mysymbol = Load_Symbol(mySystemTab, DataArray[i].Remove(DataArray[i].IndexOf("<Symb> "), 7));
                    partstoLoad.Add(mysymbol);

                    // Symbol IDs raise the tab's PartIDIndex just as parts and wires do.
                    if (mySystemTab.PartIDIndex < mysymbol.ID) { mySystemTab.PartIDIndex = mysymbol.ID; }

                    //loop through the next indexes until a break is found
                    if (DataArray[i + 1] != "")
                    {
                        // Reads symbol property lines until the next line starts with "<".
                        while (true == (!DataArray[i + 1].Substring(0, 1).Contains("<")) && mysymbol != null)
                        {
                            //load basic Symbol data methods
                            if (DataArray[i + 1].Contains("\tColor   : "))
                            {
                                // The color goes to the stroke of a line or rectangle, or to both
                                // text controls of a label. Other subtypes only store the value.
                                mysymbol.color = (SolidColorBrush)new BrushConverter().ConvertFromString(DataArray[i + 1].Substring(11, DataArray[i + 1].Length - 11));

                                if (mysymbol._SubType == SubType.Line)
                                    mysymbol.Line.Stroke = mysymbol.color;
                                else if (mysymbol._SubType == SubType.Rectangle)
                                    mysymbol.Rectangle.Stroke = mysymbol.color;
                                else if (mysymbol._SubType == SubType.Label)
                                {
                                    mysymbol.TextBlock.Foreground = mysymbol.color;
                                    mysymbol.TextBox.Foreground = mysymbol.color;
                                }
                            }
                            else if (DataArray[i + 1].Contains("\tThicknss: "))
                            {
                                // Thickness is read as a whole number. For labels it is used as
                                // the font size of both text controls instead of a stroke width.
                                mysymbol.thickness = Convert.ToInt32(DataArray[i + 1].Substring(11, DataArray[i + 1].Length - 11));

                                if (mysymbol._SubType == SubType.Line)
                                    mysymbol.Line.StrokeThickness = mysymbol.thickness;
                                else if (mysymbol._SubType == SubType.Rectangle)
                                    mysymbol.Rectangle.StrokeThickness = mysymbol.thickness;
                                else if (mysymbol._SubType == SubType.Label)
                                {
                                    mysymbol.TextBlock.FontSize = mysymbol.thickness;
                                    mysymbol.TextBox.FontSize = mysymbol.thickness;
                                }
                            }
                            else if (DataArray[i + 1].Contains("\tDash    : "))
                            {
                                // The dash pattern, for example "2 2", is parsed by
                                // DoubleCollection.Parse. It is applied to both the Line and the
                                // Rectangle whatever the subtype.
                                mysymbol.dash = DoubleCollection.Parse(DataArray[i + 1].Substring(11, DataArray[i + 1].Length - 11));
                                mysymbol.Line.StrokeDashArray = mysymbol.dash;
                                mysymbol.Rectangle.StrokeDashArray = mysymbol.dash;
                            }
                            else if (DataArray[i + 1].Contains("\tStartcap: "))
                            {
                                // AdjustCaps takes both caps and the thickness as they stand when
                                // the line is read. A cap read before the Thicknss line therefore
                                // uses the earlier thickness, and the later cap line repeats the
                                // call with current values.
                                mysymbol.startCap = Int32.Parse(DataArray[i + 1].Substring(11, DataArray[i + 1].Length - 11));
                                mysymbol.AdjustCaps(mysymbol.startCap, mysymbol.endCap, mysymbol.thickness);
                            }
                            else if (DataArray[i + 1].Contains("\tEndcap  : "))
                            {
                                mysymbol.endCap = Int32.Parse(DataArray[i + 1].Substring(11, DataArray[i + 1].Length - 11));
                                mysymbol.AdjustCaps(mysymbol.startCap, mysymbol.endCap, mysymbol.thickness);
                            }
                            else if (DataArray[i + 1].Contains("\tComments: "))
                            {
                                // The "*^!#" markers are turned back into line breaks, and the
                                // text is shown in both the text block and the text box.
                                mysymbol.comments = DataArray[i + 1].Substring(11, DataArray[i + 1].Length - 11).Replace("*^!#", Environment.NewLine);
                                mysymbol.TextBlock.Text = mysymbol.comments;
                                mysymbol.TextBox.Text = mysymbol.comments;
                            }

                            //iterate to the next index 
                            i++;

                            //next index is empty, there are not more symbol indexes to load
                            if (DataArray[i + 1] == "") { break; }
                        }
                    }
                }
            }

            // The original culture is set back only after every line has been processed, just
            // before the result is returned.
            System.Threading.Thread.CurrentThread.CurrentCulture = oldCi;
            // The list holds every base part, wire and symbol created, even those whose sections
            // had no property lines.
            return partstoLoad;
        }

    }
}
