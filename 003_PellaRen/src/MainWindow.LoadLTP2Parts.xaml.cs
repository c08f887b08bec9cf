/*
 * Builds the tabs, parts, terminals and drawing symbols of a design from the lines of a saved text
 * file. LoadLTP2Parts walks the lines with an index j. A line holding a recognised tag such as
 * <Power, <LDO or <Text starts a block whose values sit at fixed line offsets from that tag line.
 * The matching branch creates the element through Load_Tab, Load_Part, Load_Symbol or
 * Load_Terminal, fills in its fields, then moves j past the block. A <Tab line switches the tab
 * that later elements land on, and the thread culture is swapped during the walk and restored
 * before the element list is returned.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Net.Mail;
using System.Data.SqlServerCe;
using System.Threading;
using System.Drawing.Printing;
using Xceed.Wpf.Toolkit;
using System.Linq;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

namespace PellaRen
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Returns the parts and symbols in the order their blocks appear in DataArray; &lt;Tab
        /// lines create tabs but add nothing to the list. tab is the tab used for any element that
        /// comes before the first &lt;Tab line. Each DataArray entry is one line of the file, and
        /// every branch reads its values by position relative to the block's first line, so the
        /// file layout must match those offsets exactly.
        /// </summary>
        public List<BaseUIElement> LoadLTP2Parts(SystemTab tab, String[] DataArray)
        {
            // originalCulture keeps an untouched copy so the thread can be put back after parsing;
            // ourCulture is a second copy that gets changed.
            System.Globalization.CultureInfo originalCulture, ourCulture;
            originalCulture = (System.Globalization.CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
            ourCulture = (System.Globalization.CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();        //Created in an attempt to make Local Language Independent File Reads
            // Forcing "." as the decimal separator makes double.Parse read values such as "3.3" as
            // three point three, even when the user's regional settings use a comma.
            ourCulture.NumberFormat.NumberDecimalSeparator = ".";
            System.Threading.Thread.CurrentThread.CurrentCulture = ourCulture;
            // Collects every created part and symbol; the caller receives this list.
            List<BaseUIElement> theElements = new List<BaseUIElement>();                            //temp List to return
            // Current target tab. It starts as the tab passed in and is replaced each time a <Tab
            // line is read, so every later element goes onto the most recent tab.
            SystemTab theTab = tab;
            BasePart thePart = null;
            Terminal theTerminal = null;
            Symbol theSymbol = null;
            Wire theWire = null;
            // Incremented once per created part or symbol, never for tabs, so elements are
            // numbered 1, 2, 3 and so on in file order across all kinds. The number is passed into
            // each descriptor string.
            int elementCounter = 0;
            // Reused scratch index: the position where a terminal value starts within its line.
            int parameterCounter = 0;
            // j is advanced only at the bottom of the loop by valueIndex, and by a few in-branch
            // steps in the LDO and arrow branches. It is not advanced in the for header.
            for (int j = 0; j < DataArray.Count(); )
            {
                // Default step of one line. A line that matches no branch, or a <Tab line, moves j
                // on by one, so unknown lines are skipped one at a time until the next tag line.
                int valueIndex = 1;
                // Tested first, so any line containing "<Tab" is treated as a tab header even if
                // it also contains another tag.
                if (DataArray[j].Contains("<Tab"))                                                                                      //Create new tab (physical)
                {
                    // The tab name is the text between "<Tab" and the first ">" on the line. For
                    // example, "<TabMain>" gives "Main".
                    string tabName = DataArray[j].Substring(DataArray[j].IndexOf("<Tab") + 4, DataArray[j].IndexOf(">") - DataArray[j].IndexOf("<Tab") - 4);
                    // Takes exactly 9 characters after "Color: ", which fits a colour written as
                    // "#AARRGGBB".
                    string tabColour = DataArray[j].Substring(DataArray[j].IndexOf("Color: ") + 7, 9);
                    // Width is the text between the first "*" and the first ";" on the line.
                    string tabWidth = DataArray[j].Substring(DataArray[j].IndexOf("*") + 1, DataArray[j].IndexOf(";") - DataArray[j].IndexOf("*") - 1);
                    // Load_Tab receives one comma-separated descriptor "name, colour, width". Its
                    // result becomes the tab for all following elements.
                    theTab = Load_Tab(tabName + ", " + tabColour + ", " + tabWidth);
                }
                else if (DataArray[j].Contains("<Power") && DataArray[j].Contains("Name:") && DataArray[j + 3].Contains("Top") && DataArray[j + 4].Contains("Left") && theTab != null)                                                                               //Create new power source
                {
                    // Reached only when the tag line holds "<Power" and "Name:", lines j+3 and j+4
                    // hold Top and Left, and a tab is set. These checks confirm the block's shape
                    // before fixed offsets are read. Because && stops early, lines j+3 and j+4 are
                    // indexed only for lines that contain "<Power".
                    string partType = DataArray[j].Substring(DataArray[j].IndexOf("<Power") + 6, DataArray[j].IndexOf(" Name:") - DataArray[j].IndexOf("<Power") - 6);
                    // Every key in this file is read the same way: the value starts 13 characters
                    // after the start of its key and ends at the first ";" on the line. The 13 is
                    // fixed whatever the key's length.
                    string partName = DataArray[j].Substring(DataArray[j].IndexOf("Name:") + 13, DataArray[j].IndexOf(";") - DataArray[j].IndexOf("Name:") - 13);
                    // The file's Top becomes partTop and its Left becomes partLeft. Load_Part takes
                    // left before top, so partLeft is passed first. Example: Top 347 / 10 = 34.7,
                    // rounds to 35, then times 10 gives 350.
                    int partTop = Convert.ToInt32(Math.Round((double.Parse(DataArray[j + 3].Substring(DataArray[j + 3].IndexOf("Top:") + 13, DataArray[j + 3].IndexOf(";") - DataArray[j + 3].IndexOf("Top:") - 13)) / 10)) * 10);      //Rounds part to nearest 10 in order to fit grid (-px, -py) consistent with MoveFunction
                    // Ceiling always moves up to the next multiple of 10. For example, Left 341
                    // gives 34.1, then 35, then 350. Unlike most other part kinds, power parts get
                    // no +100 shift.
                    int partLeft = Convert.ToInt32(Math.Ceiling((double.Parse(DataArray[j + 4].Substring(DataArray[j + 4].IndexOf("Left:") + 13, DataArray[j + 4].IndexOf(";") - DataArray[j + 4].IndexOf("Left:") - 13)) / 10)) * 10); //Rounds part to nearest 10 in order to fit grid (-px, -py) consistent with MoveFunction)
                    // Incremented before the call, so the first element read gets number 1.
                    elementCounter++;
                    // Load_Part takes one comma-separated descriptor: kind, number, left, top,
                    // name. For example, "Power, 1, 350, 340, VIN". The part is created on theTab.
                    thePart = Load_Part(theTab, "Power, " + elementCounter + ", " + partLeft.ToString() + ", " + partTop.ToString() + ", " + partName);
                    // Added before its sizes and terminals are set. The list holds the same
                    // object, so the later assignments still show up in the returned element.
                    theElements.Add(thePart);
                    // Height is rounded up to a multiple of 10. For example, 73 gives 7.3, then 8,
                    // then 80.
                    thePart.Height = Convert.ToInt32(Math.Ceiling((double.Parse(DataArray[j + 5].Substring(DataArray[j + 5].IndexOf("Height:") + 13, DataArray[j + 5].IndexOf(";") - DataArray[j + 5].IndexOf("Height:") - 13)) / 10)) * 10);
                    // The thumb sizes are set to the same values as the part's loaded size.
                    thePart.heightThumb = thePart.Height;
                    // Width is divided by 20 and then multiplied by 10, so the stored width is
                    // about half the file value, rounded up to a multiple of 10. For example, 95
                    // gives 4.75, then 5, then 50.
                    thePart.Width = Convert.ToInt32(Math.Ceiling((double.Parse(DataArray[j + 6].Substring(DataArray[j + 6].IndexOf("Width:") + 13, DataArray[j + 6].IndexOf(";") - DataArray[j + 6].IndexOf("Width:") - 13)) / 20)) * 10);
                    thePart.widthThumb = thePart.Width;
                    // The file stores line breaks in a comment as the marker "-!@#$-", and Replace
                    // turns each marker back into "\r\n". For example, "one-!@#$-two" becomes two
                    // lines.
                    thePart.comments = DataArray[j + 13].Substring(DataArray[j + 13].IndexOf("Comment:") + 13, DataArray[j + 13].IndexOf(";") - DataArray[j + 13].IndexOf("Comment:") - 13).Replace("-!@#$-", "\r\n");
                    // A comment of exactly "NA" means there is no comment, so it is stored as an
                    // empty string.
                    if (thePart.comments == "NA")
                    {
                        thePart.comments = "";
                    }
                    // Takes 9 characters starting 13 past "Color:". BrushConverter turns a
                    // "#AARRGGBB" string into a SolidColorBrush, and it throws if those 9
                    // characters are not a valid colour.
                    thePart.color = (SolidColorBrush)new BrushConverter().ConvertFromString(DataArray[j + 14].Substring(DataArray[j + 14].IndexOf("Color:") + 13, 9));
                    // The brush is shared by the part's colour field and the rectangle fill.
                    thePart.Rectangle.Fill = thePart.color;
                    // A power source gets one output terminal. The block's voltage and current
                    // limits below are stored on it, not on the part.
                    theTerminal = Load_Terminal(thePart, "Output, 1");
                    // Terminal values are read differently: the value runs from 13 past the key to
                    // the end of the line, dropping only the last character. For example, in a
                    // line ending "3.3;" the ";" is dropped.
                    parameterCounter = DataArray[j + 7].IndexOf("Vo_max:") + 13;
                    // Length is line length minus one minus the start, so Substring stops just
                    // before the final character.
                    theTerminal.voutMax = double.Parse(DataArray[j + 7].Substring(parameterCounter, (DataArray[j + 7].Length - 1 - parameterCounter)));
                    parameterCounter = DataArray[j + 8].IndexOf("Vo_typ:") + 13;
                    theTerminal.vout = double.Parse(DataArray[j + 8].Substring(parameterCounter, (DataArray[j + 8].Length - 1 - parameterCounter)));
                    // voltage starts out equal to the typical output voltage read from Vo_typ.
                    theTerminal.voltage = theTerminal.vout;
                    parameterCounter = DataArray[j + 9].IndexOf("Vo_min:") + 13;
                    theTerminal.voutMin = double.Parse(DataArray[j + 9].Substring(parameterCounter, (DataArray[j + 9].Length - 1 - parameterCounter)));
                    parameterCounter = DataArray[j + 10].IndexOf("Io_max:") + 13;
                    theTerminal.ioutMax = double.Parse(DataArray[j + 10].Substring(parameterCounter, (DataArray[j + 10].Length - 1 - parameterCounter)));
                    // Called only after every field of this terminal has been assigned.
                    theTerminal.UpdateTerminalLabel();
                    // A power block spans 16 lines, from j to j+15, so the next tag line is
                    // expected at j+16.
                    valueIndex = 16;
                }
                else if (DataArray[j].Contains("<SingleControl") && DataArray[j].Contains("Name:") && DataArray[j + 4].Contains("Top") && DataArray[j + 5].Contains("Left") && theTab != null)          //Logic for all <Converter> .TXTs
                {
                    // A single-output converter block. Top and Left sit at j+4 and j+5, one line
                    // later than in a power block. The part is created with kind "Converter", the
                    // same as the dual-output branch.
                    string partType = DataArray[j].Substring(DataArray[j].IndexOf("<SingleControl") + 14, DataArray[j].IndexOf(" Name:") - DataArray[j].IndexOf("<SingleControl") - 14);
                    string partName = DataArray[j].Substring(DataArray[j].IndexOf("Name:") + 13, DataArray[j].IndexOf(";") - DataArray[j].IndexOf("Name:") - 13);
                    // Top is rounded down to a multiple of 10 and then moved 5 down. For example,
                    // 347 gives 34.7, then 34, then 340, plus 5 gives 345.
                    int partTop = Convert.ToInt32(Math.Floor((double.Parse(DataArray[j + 4].Substring(DataArray[j + 4].IndexOf("Top:") + 13, DataArray[j + 4].IndexOf(";") - DataArray[j + 4].IndexOf("Top:") - 13)) / 10)) * 10) + 5;      //Rounds part to nearest 10 in order to fit grid (-px, -py) consistent with MoveFunction
                    // Left is rounded up and then shifted right by 100. For example, 341 gives
                    // 350, and adding 100 gives 450.
                    int partLeft = Convert.ToInt32(Math.Ceiling((double.Parse(DataArray[j + 5].Substring(DataArray[j + 5].IndexOf("Left:") + 13, DataArray[j + 5].IndexOf(";") - DataArray[j + 5].IndexOf("Left:") - 13)) / 10)) * 10) + 100; //Rounds part to nearest 10 in order to fit grid (-px, -py) consistent with MoveFunction)
                    elementCounter++;
                    thePart = Load_Part(theTab, "Converter, " + elementCounter + ", " + partLeft.ToString() + ", " + partTop.ToString() + ", " + partName);
                    theElements.Add(thePart);
                    // 30 is subtracted before rounding up, and here the multiply by 10 comes after
                    // Convert.ToInt32. For example, Height 125 gives 95, then 9.5, then 10, then
                    // 100.
                    thePart.Height = Convert.ToInt32(Math.Ceiling((double.Parse(DataArray[j + 6].Substring(DataArray[j + 6].IndexOf("Height:") + 13, DataArray[j + 6].IndexOf(";") - DataArray[j + 6].IndexOf("Height:") - 13)) - 30) / 10)) * 10;
                    thePart.heightThumb = thePart.Height;
                    // Width is divided by 30 and then multiplied by 10, which is a third of the
                    // file value rounded up to a multiple of 10. For example, 300 gives 100 and
                    // 310 gives 110.
                    thePart.Width = Convert.ToInt32(Math.Ceiling((double.Parse(DataArray[j + 7].Substring(DataArray[j + 7].IndexOf("Width:") + 13, DataArray[j + 7].IndexOf(";") - DataArray[j + 7].IndexOf("Width:") - 13)) / 30)) * 10);
                    thePart.widthThumb = thePart.Width;
                    // For this key the value starts 18 characters past "ICPartNumber:", not 13.
                    thePart.partNumber = DataArray[j + 8].Substring(DataArray[j + 8].IndexOf("ICPartNumber:") + 18, DataArray[j + 8].IndexOf(";") - DataArray[j + 8].IndexOf("ICPartNumber:") - 18);
                    // The solution size lines sit far into the block, at j+31 and j+32, after the
                    // input, output and efficiency lines.
                    thePart.solutionSizex = double.Parse(DataArray[j + 31].Substring(DataArray[j + 31].IndexOf("Solution_x:") + 13, DataArray[j + 31].IndexOf(";") - DataArray[j + 31].IndexOf("Solution_x:") - 13));
                    thePart.solutionSizey = double.Parse(DataArray[j + 32].Substring(DataArray[j + 32].IndexOf("Solution_y:") + 13, DataArray[j + 32].IndexOf(";") - DataArray[j + 32].IndexOf("Solution_y:") - 13));
                    // Solution area is the product of the two solution sizes. For example, 10 × 15
                    // gives 150.
                    thePart.solutionArea = thePart.solutionSizex * thePart.solutionSizey;
                    // Maps the topology text to a code: Buck is 1, Boost is 2, Buck-Boost is 3.
                    // The match is exact and case-sensitive, and any other text leaves topology
                    // unchanged.
                    string tempString = DataArray[j + 34].Substring(DataArray[j + 34].IndexOf("Topology:") + 13, DataArray[j + 34].IndexOf(";") - DataArray[j + 34].IndexOf("Topology:") - 13);
                    if (tempString == "Buck")
                    {
                        thePart.topology = 1;
                    }
                    else if (tempString == "Boost")
                    {
                        thePart.topology = 2;
                    }
                    else if (tempString == "Buck-Boost")
                    {
                        thePart.topology = 3;
                    }
                    // Maps the converter kind to a code in the same way: Monolithic is 1, µModule
                    // is 2, Controller is 3. Any other text leaves converterType unchanged.
                    tempString = DataArray[j + 35].Substring(DataArray[j + 35].IndexOf("CType:") + 13, DataArray[j + 35].IndexOf(";") - DataArray[j + 35].IndexOf("CType:") - 13);
                    if(tempString == "Monolithic")
                    {
                        thePart.converterType = 1;
                    }
                    else if(tempString == "µModule")
                    {
                        thePart.converterType = 2;
                    }
                    else if(tempString == "Controller")
                    {
                        thePart.converterType = 3;
                    }
                    // The SPICE and CAD file paths are kept as plain strings. A path can end at
                    // the first ";" on its line.
                    thePart.spicePath = DataArray[j + 36].Substring(DataArray[j + 36].IndexOf("LTSpicePath:") + 13, DataArray[j + 36].IndexOf(";") - DataArray[j + 36].IndexOf("LTSpicePath:") - 13);
                    // This key alone starts its value 12 characters after the key, not 13.
                    thePart.powerCADPath = DataArray[j + 37].Substring(DataArray[j + 37].IndexOf("LTPCADPath:") + 12, DataArray[j + 37].IndexOf(";") - DataArray[j + 37].IndexOf("LTPCADPath:") - 12);
                    // This block's comment is at j+42 and its colour is at j+43.
                    thePart.comments = DataArray[j + 42].Substring(DataArray[j + 42].IndexOf("Comment:") + 13, DataArray[j + 42].IndexOf(";") - DataArray[j + 42].IndexOf("Comment:") - 13).Replace("-!@#$-", "\r\n");
                    if (thePart.comments == "NA")
                    {
                        thePart.comments = "";
                    }
                    thePart.color = (SolidColorBrush)new BrushConverter().ConvertFromString(DataArray[j + 43].Substring(DataArray[j + 43].IndexOf("Color:") + 13, 9));
                    thePart.Rectangle.Fill = thePart.color;
                    //Load Terminals
                    theTerminal = Load_Terminal(thePart, "Input, 1");
                    // The input limits Vin_min and Vin_max are on lines j+17 and j+18. They are
                    // read with the rest-of-line rule, not the first-";" rule.
                    parameterCounter = DataArray[j + 17].IndexOf("Vin_min:") + 13;
                    theTerminal.vinMin = double.Parse(DataArray[j + 17].Substring(parameterCounter, (DataArray[j + 17].Length - 1 - parameterCounter)));
                    parameterCounter = DataArray[j + 18].IndexOf("Vin_max:") + 13;
                    theTerminal.vinMax = double.Parse(DataArray[j + 18].Substring(parameterCounter, (DataArray[j + 18].Length - 1 - parameterCounter)));
                    theTerminal.UpdateTerminalLabel();
                    // The output terminal is created after the input terminal. Both are added
                    // through Load_Terminal with the index 1 for their kind.
                    theTerminal = Load_Terminal(thePart, "Output, 1");
                    // The efficiency values are not on neighbouring lines: Effnom is at j+9, and
                    // Effpeak and UseNomEff are at j+14 and j+15.
                    parameterCounter = DataArray[j + 9].IndexOf("Effnom:") + 13;
                    theTerminal.effNom = double.Parse(DataArray[j + 9].Substring(parameterCounter, (DataArray[j + 9].Length - 1 - parameterCounter)));
                    parameterCounter = DataArray[j + 14].IndexOf("Effpeak:") + 13;
                    theTerminal.effPeak = double.Parse(DataArray[j + 14].Substring(parameterCounter, (DataArray[j + 14].Length - 1 - parameterCounter)));
                    parameterCounter = DataArray[j + 15].IndexOf("UseNomEff:") + 13;
                    // effType is the inverse of UseNomEff. A file value of "False" makes effType
                    // true, and "True" makes it false. bool.Parse accepts only true or false text,
                    // in any letter case.
                    theTerminal.effType = !(bool.Parse(DataArray[j + 15].Substring(parameterCounter, (DataArray[j + 15].Length - 1 - parameterCounter))));
                    // The output voltage and its limits come from lines j+23 to j+26, and voltage
                    // is set to vout.
                    parameterCounter = DataArray[j + 23].IndexOf("Vout:") + 13;
                    theTerminal.vout = double.Parse(DataArray[j + 23].Substring(parameterCounter, (DataArray[j + 23].Length - 1 - parameterCounter)));
                    theTerminal.voltage = theTerminal.vout;
                    parameterCounter = DataArray[j + 24].IndexOf("Vo_min:") + 13;
                    theTerminal.voutMin = double.Parse(DataArray[j + 24].Substring(parameterCounter, (DataArray[j + 24].Length - 1 - parameterCounter)));
                    parameterCounter = DataArray[j + 25].IndexOf("Vo_max:") + 13;
                    theTerminal.voutMax = double.Parse(DataArray[j + 25].Substring(parameterCounter, (DataArray[j + 25].Length - 1 - parameterCounter)));
                    parameterCounter = DataArray[j + 26].IndexOf("Io_max:") + 13;
                    theTerminal.ioutMax = double.Parse(DataArray[j + 26].Substring(parameterCounter, (DataArray[j + 26].Length - 1 - parameterCounter)));
                    // This is the second UpdateTerminalLabel call in this block; each call comes
                    // after its own terminal's fields are set.
                    theTerminal.UpdateTerminalLabel();
                    // A single-output converter block spans 45 lines.
                    valueIndex = 45;
                }
                else if (DataArray[j].Contains("<DualControl") && DataArray[j].Contains("Name:") && DataArray[j + 7].Contains("Top") && DataArray[j + 8].Contains("Left") && theTab != null)          //Logic for all <Converter> .TXTs
                {
                    // A dual-output converter block. Its header has more lines, so Top and Left
                    // sit at j+7 and j+8.
                    string partType = DataArray[j].Substring(DataArray[j].IndexOf("<DualControl") + 12, DataArray[j].IndexOf(" Name:") - DataArray[j].IndexOf("<DualControl") - 12);
                    string partName = DataArray[j].Substring(DataArray[j].IndexOf("Name:") + 13, DataArray[j].IndexOf(";") - DataArray[j].IndexOf("Name:") - 13);
                    // Top is rounded down with no +5 added. For example, 347 gives 340, while the
                    // single-output branch would place it at 345.
                    int partTop = Convert.ToInt32(Math.Floor((double.Parse(DataArray[j + 7].Substring(DataArray[j + 7].IndexOf("Top:") + 13, DataArray[j + 7].IndexOf(";") - DataArray[j + 7].IndexOf("Top:") - 13)) / 10)) * 10);       //Rounds part to nearest 10 in order to fit grid (-px, -py) consistent with MoveFunction
                    // Left is rounded up and then shifted right by 100, the same as in the
                    // single-output branch.
                    int partLeft = Convert.ToInt32(Math.Ceiling((double.Parse(DataArray[j + 8].Substring(DataArray[j + 8].IndexOf("Left:") + 13, DataArray[j + 8].IndexOf(";") - DataArray[j + 8].IndexOf("Left:") - 13)) / 10)) * 10) + 100; //Rounds part to nearest 10 in order to fit grid (-px, -py) consistent with MoveFunction)
                    elementCounter++;
                    thePart = Load_Part(theTab, "Converter, " + elementCounter + ", " + partLeft.ToString() + ", " + partTop.ToString() + ", " + partName);
                    theElements.Add(thePart);
                    // 10 is subtracted here instead of 30. For example, Height 125 gives 115, then
                    // 11.5, then 12, then 120.
                    thePart.Height = Convert.ToInt32(Math.Ceiling((double.Parse(DataArray[j + 9].Substring(DataArray[j + 9].IndexOf("Height:") + 13, DataArray[j + 9].IndexOf(";") - DataArray[j + 9].IndexOf("Height:") - 13)) - 10) / 10)) * 10;
                    thePart.heightThumb = thePart.Height;
                    // This width rule is the same as the single-output branch: divide by 30 and
                    // round up to a multiple of 10.
                    thePart.Width = Convert.ToInt32(Math.Ceiling((double.Parse(DataArray[j + 10].Substring(DataArray[j + 10].IndexOf("Width:") + 13, DataArray[j + 10].IndexOf(";") - DataArray[j + 10].IndexOf("Width:") - 13)) / 30)) * 10);
                    thePart.widthThumb = thePart.Width;
                    // The part number is on line j+11 and uses the same 18-character offset as the
                    // single-output branch.
                    thePart.partNumber = DataArray[j + 11].Substring(DataArray[j + 11].IndexOf("ICPartNumber:") + 18, DataArray[j + 11].IndexOf(";") - DataArray[j + 11].IndexOf("ICPartNumber:") - 18);
                    // The solution sizes are at j+31 and j+32, the same lines as in the
                    // single-output block, even though the two headers differ in length.
                    thePart.solutionSizex = double.Parse(DataArray[j + 31].Substring(DataArray[j + 31].IndexOf("Solution_x:") + 13, DataArray[j + 31].IndexOf(";") - DataArray[j + 31].IndexOf("Solution_x:") - 13));
                    thePart.solutionSizey = double.Parse(DataArray[j + 32].Substring(DataArray[j + 32].IndexOf("Solution_y:") + 13, DataArray[j + 32].IndexOf(";") - DataArray[j + 32].IndexOf("Solution_y:") - 13));
                    thePart.solutionArea = thePart.solutionSizex * thePart.solutionSizey;
                    // This topology and converter-type mapping is the same as the single-output
                    // branch, read from lines j+34 and j+35.
                    string tempString = DataArray[j + 34].Substring(DataArray[j + 34].IndexOf("Topology:") + 13, DataArray[j + 34].IndexOf(";") - DataArray[j + 34].IndexOf("Topology:") - 13);
                    if (tempString == "Buck")
                    {
                        thePart.topology = 1;
                    }
                    else if (tempString == "Boost")
                    {
                        thePart.topology = 2;
                    }
                    else if (tempString == "Buck-Boost")
                    {
                        thePart.topology = 3;
                    }
                    tempString = DataArray[j + 35].Substring(DataArray[j + 35].IndexOf("CType:") + 13, DataArray[j + 35].IndexOf(";") - DataArray[j + 35].IndexOf("CType:") - 13);
                    if (tempString == "Monolithic")
                    {
                        thePart.converterType = 1;
                    }
                    else if (tempString == "µModule")
                    {
                        thePart.converterType = 2;
                    }
                    else if (tempString == "Controller")
                    {
                        thePart.converterType = 3;
                    }
                    thePart.spicePath = DataArray[j + 36].Substring(DataArray[j + 36].IndexOf("LTSpicePath:") + 13, DataArray[j + 36].IndexOf(";") - DataArray[j + 36].IndexOf("LTSpicePath:") - 13);
                    thePart.powerCADPath = DataArray[j + 37].Substring(DataArray[j + 37].IndexOf("LTPCADPath:") + 12, DataArray[j + 37].IndexOf(";") - DataArray[j + 37].IndexOf("LTPCADPath:") - 12);
                    // The comment and colour are at j+44 and j+45, two lines later than in a
                    // single-output block.
                    thePart.comments = DataArray[j + 44].Substring(DataArray[j + 44].IndexOf("Comment:") + 13, DataArray[j + 44].IndexOf(";") - DataArray[j + 44].IndexOf("Comment:") - 13).Replace("-!@#$-", "\r\n");
                    if (thePart.comments == "NA")
                    {
                        thePart.comments = "";
                    }
                    thePart.color = (SolidColorBrush)new BrushConverter().ConvertFromString(DataArray[j + 45].Substring(DataArray[j + 45].IndexOf("Color:") + 13, 9));
                    thePart.Rectangle.Fill = thePart.color;
                    //Load Terminals
                    theTerminal = Load_Terminal(thePart, "Input, 1");
                    // The input limits are on lines j+21 and j+22 in this layout.
                    parameterCounter = DataArray[j + 21].IndexOf("Vin_min:") + 13;
                    theTerminal.vinMin = double.Parse(DataArray[j + 21].Substring(parameterCounter, (DataArray[j + 21].Length - 1 - parameterCounter)));
                    parameterCounter = DataArray[j + 22].IndexOf("Vin_max:") + 13;
                    theTerminal.vinMax = double.Parse(DataArray[j + 22].Substring(parameterCounter, (DataArray[j + 22].Length - 1 - parameterCounter)));
                    theTerminal.UpdateTerminalLabel();
                    // Output 1 is created first, then output 2 further down. The terminals are
                    // numbered 1 and 2 within the part.
                    theTerminal = Load_Terminal(thePart, "Output, 1");
                    // The settings for output 1 and output 2 alternate line by line: Effnom1 and
                    // Effnom2 are at j+12 and j+13, Effpeak at j+14 and j+15, UseNomEff at j+16
                    // and j+17, Vout at j+23 and j+24, Vo_min at j+25 and j+26, Vo_max at j+27 and
                    // j+28, Io_max at j+29 and j+30.
                    parameterCounter = DataArray[j + 12].IndexOf("Effnom1:") + 13;
                    theTerminal.effNom = double.Parse(DataArray[j + 12].Substring(parameterCounter, (DataArray[j + 12].Length - 1 - parameterCounter)));
                    parameterCounter = DataArray[j + 14].IndexOf("Effpeak1:") + 13;
                    theTerminal.effPeak = double.Parse(DataArray[j + 14].Substring(parameterCounter, (DataArray[j + 14].Length - 1 - parameterCounter)));
                    parameterCounter = DataArray[j + 16].IndexOf("UseNomEff1:") + 13;
                    // As in the single-output branch, effType is the inverse of UseNomEff1.
                    theTerminal.effType = !(bool.Parse(DataArray[j + 16].Substring(parameterCounter, (DataArray[j + 16].Length - 1 - parameterCounter))));
                    parameterCounter = DataArray[j + 23].IndexOf("Vout1:") + 13;
                    theTerminal.vout = double.Parse(DataArray[j + 23].Substring(parameterCounter, (DataArray[j + 23].Length - 1 - parameterCounter)));
                    theTerminal.voltage = theTerminal.vout;
                    parameterCounter = DataArray[j + 25].IndexOf("Vo1_min:") + 13;
                    theTerminal.voutMin = double.Parse(DataArray[j + 25].Substring(parameterCounter, (DataArray[j + 25].Length - 1 - parameterCounter)));
                    parameterCounter = DataArray[j + 27].IndexOf("Vo1_max:") + 13;
                    theTerminal.voutMax = double.Parse(DataArray[j + 27].Substring(parameterCounter, (DataArray[j + 27].Length - 1 - parameterCounter)));
                    parameterCounter = DataArray[j + 29].IndexOf("Io1_max:") + 13;
                    theTerminal.ioutMax = double.Parse(DataArray[j + 29].Substring(parameterCounter, (DataArray[j + 29].Length - 1 - parameterCounter)));
                    theTerminal.UpdateTerminalLabel();
                    // The second output terminal reads the even partner of each line used for
                    // output 1.
                    theTerminal = Load_Terminal(thePart, "Output, 2");
                    parameterCounter = DataArray[j + 13].IndexOf("Effnom2:") + 13;
                    theTerminal.effNom = double.Parse(DataArray[j + 13].Substring(parameterCounter, (DataArray[j + 13].Length - 1 - parameterCounter)));
                    parameterCounter = DataArray[j + 15].IndexOf("Effpeak2:") + 13;
                    theTerminal.effPeak = double.Parse(DataArray[j + 15].Substring(parameterCounter, (DataArray[j + 15].Length - 1 - parameterCounter)));
                    parameterCounter = DataArray[j + 17].IndexOf("UseNomEff2:") + 13;
                    theTerminal.effType = !(bool.Parse(DataArray[j + 17].Substring(parameterCounter, (DataArray[j + 17].Length - 1 - parameterCounter))));
                    parameterCounter = DataArray[j + 24].IndexOf("Vout2:") + 13;
                    theTerminal.vout = double.Parse(DataArray[j + 24].Substring(parameterCounter, (DataArray[j + 24].Length - 1 - parameterCounter)));
                    theTerminal.voltage = theTerminal.vout;
                    parameterCounter = DataArray[j + 26].IndexOf("Vo2_min:") + 13;
                    theTerminal.voutMin = double.Parse(DataArray[j + 26].Substring(parameterCounter, (DataArray[j + 26].Length - 1 - parameterCounter)));
                    parameterCounter = DataArray[j + 28].IndexOf("Vo2_max:") + 13;
                    theTerminal.voutMax = double.Parse(DataArray[j + 28].Substring(parameterCounter, (DataArray[j + 28].Length - 1 - parameterCounter)));
                    parameterCounter = DataArray[j + 30].IndexOf("Io2_max:") + 13;
                    theTerminal.ioutMax = double.Parse(DataArray[j + 30].Substring(parameterCounter, (DataArray[j + 30].Length - 1 - parameterCounter)));
                    theTerminal.UpdateTerminalLabel();
                    // Called once, after all three terminals are loaded. Of all the branches, only
                    // the dual-output one calls it.
                    thePart.ResetBasePartCalculationVariables();
                    // A dual-output converter block spans 47 lines.
                    valueIndex = 47;
                }
                else if (DataArray[j].Contains("<LDO") && DataArray[j].Contains("Name:") && DataArray[j + 4].Contains("Top") && DataArray[j + 5].Contains("Left") && theTab != null)                                                                                 //Create new LDO
                {
                    // An LDO block has the same header layout as a single-output converter: Top at
                    // j+4 and Left at j+5.
                    string partType = DataArray[j].Substring(DataArray[j].IndexOf("<LDO") + 4, DataArray[j].IndexOf(" Name:") - DataArray[j].IndexOf("<LDO") - 4);
                    string partName = DataArray[j].Substring(DataArray[j].IndexOf("Name:") + 13, DataArray[j].IndexOf(";") - DataArray[j].IndexOf("Name:") - 13);
                    // Top and Left use the same rules as a single-output converter. Top is rounded
                    // down plus 5, and Left is rounded up plus 100.
                    int partTop = Convert.ToInt32(Math.Floor((double.Parse(DataArray[j + 4].Substring(DataArray[j + 4].IndexOf("Top:") + 13, DataArray[j + 4].IndexOf(";") - DataArray[j + 4].IndexOf("Top:") - 13)) / 10)) * 10) + 5;       //Rounds part to nearest 10 in order to fit grid (-px, -py) consistent with MoveFunction
                    int partLeft = Convert.ToInt32(Math.Ceiling((double.Parse(DataArray[j + 5].Substring(DataArray[j + 5].IndexOf("Left:") + 13, DataArray[j + 5].IndexOf(";") - DataArray[j + 5].IndexOf("Left:") - 13)) / 10)) * 10) + 100; //Rounds part to nearest 10 in order to fit grid (-px, -py) consistent with MoveFunction)
                    elementCounter++;
                    thePart = Load_Part(theTab, "LDO, " + elementCounter + ", " + partLeft.ToString() + ", " + partTop.ToString() + ", " + partName);
                    theElements.Add(thePart);
                    // The size rules are the same as a converter: height minus 30 rounded up to a
                    // multiple of 10, and width divided by 30 rounded up to a multiple of 10.
                    thePart.Height = Convert.ToInt32(Math.Ceiling((double.Parse(DataArray[j + 6].Substring(DataArray[j + 6].IndexOf("Height:") + 13, DataArray[j + 6].IndexOf(";") - DataArray[j + 6].IndexOf("Height:") - 13)) - 30) / 10)) * 10;
                    thePart.heightThumb = thePart.Height;
                    thePart.Width = Convert.ToInt32(Math.Ceiling((double.Parse(DataArray[j + 7].Substring(DataArray[j + 7].IndexOf("Width:") + 13, DataArray[j + 7].IndexOf(";") - DataArray[j + 7].IndexOf("Width:") - 13)) / 30)) * 10);
                    thePart.widthThumb = thePart.Width;
                    // Here the part number starts 14 characters past "ICPartNumber:", not 18 as in
                    // the converter branches.
                    thePart.partNumber = DataArray[j + 8].Substring(DataArray[j + 8].IndexOf("ICPartNumber:") + 14, DataArray[j + 8].IndexOf(";") - DataArray[j + 8].IndexOf("ICPartNumber:") - 14);
                    //Load Terminal
                    theTerminal = Load_Terminal(thePart, "Input, 1");
                    // Vin_min and Vin_max are on lines j+10 and j+11.
                    parameterCounter = DataArray[j + 10].IndexOf("Vin_min:") + 13;
                    theTerminal.vinMin = double.Parse(DataArray[j + 10].Substring(parameterCounter, (DataArray[j + 10].Length - 1 - parameterCounter)));
                    parameterCounter = DataArray[j + 11].IndexOf("Vin_max:") + 13;
                    theTerminal.vinMax = double.Parse(DataArray[j + 11].Substring(parameterCounter, (DataArray[j + 11].Length - 1 - parameterCounter)));
                    theTerminal.UpdateTerminalLabel();
                    // Vout, Vo_min and Vo_max are on lines j+16 to j+18. The optional current and
                    // dropout lines follow them.
                    theTerminal = Load_Terminal(thePart, "Output, 1");
                    parameterCounter = DataArray[j + 16].IndexOf("Vout:") + 13;
                    theTerminal.vout = double.Parse(DataArray[j + 16].Substring(parameterCounter, (DataArray[j + 16].Length - 1 - parameterCounter)));
                    theTerminal.voltage = theTerminal.vout;
                    parameterCounter = DataArray[j + 17].IndexOf("Vo_min:") + 13;
                    theTerminal.voutMin = double.Parse(DataArray[j + 17].Substring(parameterCounter, (DataArray[j + 17].Length - 1 - parameterCounter)));
                    parameterCounter = DataArray[j + 18].IndexOf("Vo_max:") + 13;
                    theTerminal.voutMax = double.Parse(DataArray[j + 18].Substring(parameterCounter, (DataArray[j + 18].Length - 1 - parameterCounter)));
                    theTerminal.UpdateTerminalLabel();
                    // Set before the optional-line checks. Each optional line that is present
                    // moves j on by one, so the block's 32-line length still ends in the right
                    // place.
                    valueIndex = 32;
                    // Io_min is optional. If line j+19 holds it, the value is stored and j moves
                    // on by one, so every later offset in this block lands one line further down.
                    if (DataArray[j + 19].Contains("Io_min"))
                    {
                        parameterCounter = DataArray[j + 19].IndexOf("Io_min:") + 13;
                        theTerminal.ioutMin = double.Parse(DataArray[j + 19].Substring(parameterCounter, (DataArray[j + 19].Length - 1 - parameterCounter)));
                        // This moves the loop index itself, so the shift also counts toward where
                        // the next block starts.
                        j++;
                    }
                    // After an Io_min line, j+19 now points at the line after it. So Io_max is
                    // found at the original j+20 when Io_min is present, and at j+19 when it is
                    // not.
                    parameterCounter = DataArray[j + 19].IndexOf("Io_max:") + 13;
                    theTerminal.ioutMax = double.Parse(DataArray[j + 19].Substring(parameterCounter, (DataArray[j + 19].Length - 1 - parameterCounter)));
                    // Vdropout is optional in the same way. When present it takes the line where
                    // Solution_x would otherwise be, and j moves on one more line.
                    if (DataArray[j + 21].Contains("Vdropout"))
                    {
                        parameterCounter = DataArray[j + 21].IndexOf("Vdropout:") + 13;
                        theTerminal.vDropout = double.Parse(DataArray[j + 21].Substring(parameterCounter, (DataArray[j + 21].Length - 1 - parameterCounter)));
                        j++;
                    }
                    // Solution_x is read at j+21 after any shifts. With both optional lines
                    // present, j has moved by 2, and this reads the original j+23.
                    thePart.solutionSizex = double.Parse(DataArray[j + 21].Substring(DataArray[j + 21].IndexOf("Solution_x:") + 13, DataArray[j + 21].IndexOf(";") - DataArray[j + 21].IndexOf("Solution_x:") - 13));
                    thePart.solutionSizey = double.Parse(DataArray[j + 22].Substring(DataArray[j + 22].IndexOf("Solution_y:") + 13, DataArray[j + 22].IndexOf(";") - DataArray[j + 22].IndexOf("Solution_y:") - 13));
                    thePart.solutionArea = thePart.solutionSizex * thePart.solutionSizey;
                    // The path, comment and colour lines at j+24, j+25, j+29 and j+30 all follow
                    // the shifted j.
                    thePart.spicePath = DataArray[j + 24].Substring(DataArray[j + 24].IndexOf("LTSpicePath:") + 13, DataArray[j + 24].IndexOf(";") - DataArray[j + 24].IndexOf("LTSpicePath:") - 13);
                    thePart.powerCADPath = DataArray[j + 25].Substring(DataArray[j + 25].IndexOf("LTPCADPath:") + 12, DataArray[j + 25].IndexOf(";") - DataArray[j + 25].IndexOf("LTPCADPath:") - 12);
                    thePart.comments = DataArray[j + 29].Substring(DataArray[j + 29].IndexOf("Comment:") + 13, DataArray[j + 29].IndexOf(";") - DataArray[j + 29].IndexOf("Comment:") - 13).Replace("-!@#$-", "\r\n");
                    if (thePart.comments == "NA")
                    {
                        thePart.comments = "";
                    }
                    // With both optional lines present, j moved by 2 here and then by 32 at the
                    // loop end, so the block used 34 lines. With neither, it used 32.
                    thePart.color = (SolidColorBrush)new BrushConverter().ConvertFromString(DataArray[j + 30].Substring(DataArray[j + 30].IndexOf("Color:") + 13, 9));
                    thePart.Rectangle.Fill = thePart.color;
                }
                else if (DataArray[j].Contains("<Capacitor") && DataArray[j].Contains("Name:") && DataArray[j + 4].Contains("Top") && DataArray[j + 5].Contains("Left") && theTab != null)                                                                       //Create new capacitor
                {
                    // A capacitor block also has Top and Left at j+4 and j+5.
                    string partType = DataArray[j].Substring(DataArray[j].IndexOf("<Capacitor") + 10, DataArray[j].IndexOf(" Name:") - DataArray[j].IndexOf("<Capacitor") - 10);
                    string partName = DataArray[j].Substring(DataArray[j].IndexOf("Name:") + 13, DataArray[j].IndexOf(";") - DataArray[j].IndexOf("Name:") - 13);
                    // Top is rounded up with no +5. Left is rounded up and shifted right by 100.
                    // For example, Top 341 gives 350, and Left 341 gives 450.
                    int partTop = Convert.ToInt32(Math.Ceiling((double.Parse(DataArray[j + 4].Substring(DataArray[j + 4].IndexOf("Top:") + 13, DataArray[j + 4].IndexOf(";") - DataArray[j + 4].IndexOf("Top:") - 13)) / 10)) * 10);    //Rounds part to nearest 10 in order to fit grid (-px, -py) consistent with MoveFunction
                    int partLeft = Convert.ToInt32(Math.Ceiling((double.Parse(DataArray[j + 5].Substring(DataArray[j + 5].IndexOf("Left:") + 13, DataArray[j + 5].IndexOf(";") - DataArray[j + 5].IndexOf("Left:") - 13)) / 10)) * 10) + 100; //Rounds part to nearest 10 in order to fit grid (-px, -py) consistent with MoveFunction)
                    elementCounter++;
                    thePart = Load_Part(theTab, "Capacitor, " + elementCounter + ", " + partLeft.ToString() + ", " + partTop.ToString() + ", " + partName);
                    theElements.Add(thePart);
                    // Height is rounded up to a multiple of 10. Width is divided by 30 and then
                    // multiplied by 10.
                    thePart.Height = Convert.ToInt32(Math.Ceiling((double.Parse(DataArray[j + 6].Substring(DataArray[j + 6].IndexOf("Height:") + 13, DataArray[j + 6].IndexOf(";") - DataArray[j + 6].IndexOf("Height:") - 13)) / 10)) * 10);
                    thePart.heightThumb = thePart.Height;
                    thePart.Width = Convert.ToInt32(Math.Ceiling((double.Parse(DataArray[j + 7].Substring(DataArray[j + 7].IndexOf("Width:") + 13, DataArray[j + 7].IndexOf(";") - DataArray[j + 7].IndexOf("Width:") - 13)) / 30)) * 10);
                    thePart.widthThumb = thePart.Width;
                    // A capacitor's solution sizes come right after its size lines, at j+8 and
                    // j+9.
                    thePart.solutionSizex = double.Parse(DataArray[j + 8].Substring(DataArray[j + 8].IndexOf("Solution_x:") + 13, DataArray[j + 8].IndexOf(";") - DataArray[j + 8].IndexOf("Solution_x:") - 13));
                    thePart.solutionSizey = double.Parse(DataArray[j + 9].Substring(DataArray[j + 9].IndexOf("Solution_y:") + 13, DataArray[j + 9].IndexOf(";") - DataArray[j + 9].IndexOf("Solution_y:") - 13));
                    thePart.solutionArea = thePart.solutionSizex * thePart.solutionSizey;
                    // The comment is at j+14 and the colour is at j+15.
                    thePart.comments = DataArray[j + 14].Substring(DataArray[j + 14].IndexOf("Comment:") + 13, DataArray[j + 14].IndexOf(";") - DataArray[j + 14].IndexOf("Comment:") - 13).Replace("-!@#$-", "\r\n");
                    if (thePart.comments == "NA")
                    {
                        thePart.comments = "";
                    }
                    thePart.color = (SolidColorBrush)new BrushConverter().ConvertFromString(DataArray[j + 15].Substring(DataArray[j + 15].IndexOf("Color:") + 13, 9));
                    thePart.Rectangle.Fill = thePart.color;
                    // The capacitor gets a single Aux terminal, and this block reads no values for
                    // it.
                    theTerminal = Load_Terminal(thePart, "Aux, 1");
                    // A capacitor block spans 17 lines.
                    valueIndex = 17;
                }
                else if (DataArray[j].Contains("<Resistor") && DataArray[j].Contains("Name:") && DataArray[j + 4].Contains("Top") && DataArray[j + 5].Contains("Left") && theTab != null)                                                                       //Create new resistor
                {
                    // A resistor block has Top and Left at j+4 and j+5 and is placed by the same
                    // rules as a capacitor.
                    string partType = DataArray[j].Substring(DataArray[j].IndexOf("<Resistor") + 9, DataArray[j].IndexOf(" Name:") - DataArray[j].IndexOf("<Resistor") - 9);
                    string partName = DataArray[j].Substring(DataArray[j].IndexOf("Name:") + 13, DataArray[j].IndexOf(";") - DataArray[j].IndexOf("Name:") - 13);
                    int partTop = Convert.ToInt32(Math.Ceiling((double.Parse(DataArray[j + 4].Substring(DataArray[j + 4].IndexOf("Top:") + 13, DataArray[j + 4].IndexOf(";") - DataArray[j + 4].IndexOf("Top:") - 13)) / 10)) * 10);       //Rounds part to nearest 10 in order to fit grid (-px, -py) consistent with MoveFunction
                    int partLeft = Convert.ToInt32(Math.Ceiling((double.Parse(DataArray[j + 5].Substring(DataArray[j + 5].IndexOf("Left:") + 13, DataArray[j + 5].IndexOf(";") - DataArray[j + 5].IndexOf("Left:") - 13)) / 10)) * 10) + 100; //Rounds part to nearest 10 in order to fit grid (-px, -py) consistent with MoveFunction)
                    elementCounter++;
                    thePart = Load_Part(theTab, "Resistor, " + elementCounter + ", " + partLeft.ToString() + ", " + partTop.ToString() + ", " + partName);
                    theElements.Add(thePart);
                    thePart.Height = Convert.ToInt32(Math.Ceiling((double.Parse(DataArray[j + 6].Substring(DataArray[j + 6].IndexOf("Height:") + 13, DataArray[j + 6].IndexOf(";") - DataArray[j + 6].IndexOf("Height:") - 13)) / 10)) * 10);
                    thePart.heightThumb = thePart.Height;
                    thePart.Width = Convert.ToInt32(Math.Ceiling((double.Parse(DataArray[j + 7].Substring(DataArray[j + 7].IndexOf("Width:") + 13, DataArray[j + 7].IndexOf(";") - DataArray[j + 7].IndexOf("Width:") - 13)) / 30)) * 10);
                    thePart.widthThumb = thePart.Width;
                    // ResistorType starts at 0 and is set from whichever of lines j+9, j+10 or
                    // j+11 first contains "Visible". j+9 gives 2, j+10 gives 1, j+11 gives 3.
                    thePart.ResistorType = 0;
                    // The checks run in order, so if several of the three lines contain "Visible",
                    // the earliest one decides. For example, j+9 and j+11 both visible gives 2.
                    if (DataArray[j + 9].Contains("Visible"))
                    {
                        thePart.ResistorType = 2;
                    }
                    else if (DataArray[j + 10].Contains("Visible"))
                    {
                        thePart.ResistorType = 1;
                    }
                    else if (DataArray[j + 11].Contains("Visible"))
                    {
                        thePart.ResistorType = 3;
                    }
                    // Resistance is read from j+16 using the standard 13-character offset.
                    thePart.resistance = double.Parse(DataArray[j + 16].Substring(DataArray[j + 16].IndexOf("Resistance:") + 13, DataArray[j + 16].IndexOf(";") - DataArray[j + 16].IndexOf("Resistance:") - 13));
                    // The Plossmax value starts 11 characters after its key, two fewer than the
                    // usual 13.
                    thePart.pLossMax = double.Parse(DataArray[j + 17].Substring(DataArray[j + 17].IndexOf("Plossmax:") + 11, DataArray[j + 17].IndexOf(";") - DataArray[j + 17].IndexOf("Plossmax:") - 11));
                    // The comment is at j+24 and the colour is at j+25.
                    thePart.comments = DataArray[j + 24].Substring(DataArray[j + 24].IndexOf("Comment:") + 13, DataArray[j + 24].IndexOf(";") - DataArray[j + 24].IndexOf("Comment:") - 13).Replace("-!@#$-", "\r\n");
                    if (thePart.comments == "NA")
                    {
                        thePart.comments = "";
                    }
                    thePart.color = (SolidColorBrush)new BrushConverter().ConvertFromString(DataArray[j + 25].Substring(DataArray[j + 25].IndexOf("Color:") + 13, 9));
                    thePart.Rectangle.Fill = thePart.color;
                    //Load Terminals
                    theTerminal = Load_Terminal(thePart, "Input, 1");
                    // The input voltage limits are at j+12 and j+13.
                    parameterCounter = DataArray[j + 12].IndexOf("Vin_min:") + 13;
                    theTerminal.vinMin = double.Parse(DataArray[j + 12].Substring(parameterCounter, (DataArray[j + 12].Length - 1 - parameterCounter)));
                    parameterCounter = DataArray[j + 13].IndexOf("Vin_max:") + 13;
                    theTerminal.vinMax = double.Parse(DataArray[j + 13].Substring(parameterCounter, (DataArray[j + 13].Length - 1 - parameterCounter)));
                    theTerminal.UpdateTerminalLabel();
                    theTerminal = Load_Terminal(thePart, "Output, 1");
                    // The resistor's output terminal gets only Vo_min and Vo_max from j+14 and
                    // j+15. Unlike the source, converter and LDO branches, no vout or voltage is
                    // assigned here.
                    parameterCounter = DataArray[j + 14].IndexOf("Vo_min:") + 13;
                    theTerminal.voutMin = double.Parse(DataArray[j + 14].Substring(parameterCounter, (DataArray[j + 14].Length - 1 - parameterCounter)));
                    parameterCounter = DataArray[j + 15].IndexOf("Vo_max:") + 13;
                    theTerminal.voutMax = double.Parse(DataArray[j + 15].Substring(parameterCounter, (DataArray[j + 15].Length - 1 - parameterCounter)));
                    theTerminal.UpdateTerminalLabel();
                    // A resistor block spans 27 lines.
                    valueIndex = 27;
                }
                else if (DataArray[j].Contains("<Load") && DataArray[j].Contains("Name:") && DataArray[j + 3].Contains("Top") && DataArray[j + 4].Contains("Left") && theTab != null)                                                                                 //Create new load
                {
                    // A load block has the short header, like a power source: Top and Left at j+3
                    // and j+4.
                    string partType = DataArray[j].Substring(DataArray[j].IndexOf("<Load") + 5, DataArray[j].IndexOf(" Name:") - DataArray[j].IndexOf("<Load") - 5);
                    string partName = DataArray[j].Substring(DataArray[j].IndexOf("Name:") + 13, DataArray[j].IndexOf(";") - DataArray[j].IndexOf("Name:") - 13);
                    // A load is placed by rounding both values up, and Left is shifted right by
                    // 100.
                    int partTop = Convert.ToInt32(Math.Ceiling((double.Parse(DataArray[j + 3].Substring(DataArray[j + 3].IndexOf("Top:") + 13, DataArray[j + 3].IndexOf(";") - DataArray[j + 3].IndexOf("Top:") - 13)) / 10)) * 10);    //Rounds part to nearest 10 in order to fit grid (-px, -py) consistent with MoveFunction
                    int partLeft = Convert.ToInt32(Math.Ceiling((double.Parse(DataArray[j + 4].Substring(DataArray[j + 4].IndexOf("Left:") + 13, DataArray[j + 4].IndexOf(";") - DataArray[j + 4].IndexOf("Left:") - 13)) / 10)) * 10) + 100; //Rounds part to nearest 10 in order to fit grid (-px, -py) consistent with MoveFunction)
                    elementCounter++;
                    thePart = Load_Part(theTab, "Load, " + elementCounter + ", " + partLeft.ToString() + ", " + partTop.ToString() + ", " + partName);
                    theElements.Add(thePart);
                    thePart.Height = Convert.ToInt32(Math.Ceiling((double.Parse(DataArray[j + 5].Substring(DataArray[j + 5].IndexOf("Height:") + 13, DataArray[j + 5].IndexOf(";") - DataArray[j + 5].IndexOf("Height:") - 13)) / 10)) * 10);
                    thePart.heightThumb = thePart.Height;
                    // As with a power source, width is divided by 20 and then multiplied by 10.
                    // For example, 95 gives 50.
                    thePart.Width = Convert.ToInt32(Math.Ceiling((double.Parse(DataArray[j + 6].Substring(DataArray[j + 6].IndexOf("Width:") + 13, DataArray[j + 6].IndexOf(";") - DataArray[j + 6].IndexOf("Width:") - 13)) / 20)) * 10);
                    thePart.widthThumb = thePart.Width;
                    // The comment is at j+13 and the colour is at j+14.
                    thePart.comments = DataArray[j + 13].Substring(DataArray[j + 13].IndexOf("Comment:") + 13, DataArray[j + 13].IndexOf(";") - DataArray[j + 13].IndexOf("Comment:") - 13).Replace("-!@#$-", "\r\n");
                    if (thePart.comments == "NA")
                    {
                        thePart.comments = "";
                    }
                    thePart.color = (SolidColorBrush)new BrushConverter().ConvertFromString(DataArray[j + 14].Substring(DataArray[j + 14].IndexOf("Color:") + 13, 9));
                    thePart.Rectangle.Fill = thePart.color;
                    // A load has only an input terminal. It holds the current the load draws.
                    theTerminal = Load_Terminal(thePart, "Input, 1");
                    // Inom and Ipeak are at j+8 and j+9.
                    parameterCounter = DataArray[j + 8].IndexOf("Inom:") + 13;
                    theTerminal.inom = double.Parse(DataArray[j + 8].Substring(parameterCounter, (DataArray[j + 8].Length - 1 - parameterCounter)));
                    parameterCounter = DataArray[j + 9].IndexOf("Ipeak:") + 13;
                    theTerminal.ipeak = double.Parse(DataArray[j + 9].Substring(parameterCounter, (DataArray[j + 9].Length - 1 - parameterCounter)));
                    parameterCounter = DataArray[j + 10].IndexOf("NomSel:") + 13;
                    // loadType is the inverse of NomSel, so a NomSel of "False" selects peak
                    // current.
                    theTerminal.loadType = !(bool.Parse(DataArray[j + 10].Substring(parameterCounter, (DataArray[j + 10].Length - 1 - parameterCounter))));
                    // current defaults to the nominal current and is replaced by the peak current
                    // when loadType is true. For example, Inom 0.5 and Ipeak 2 with NomSel False
                    // give a current of 2.
                    theTerminal.current = theTerminal.inom;
                    if (theTerminal.loadType == true)
                    {
                        theTerminal.current = theTerminal.ipeak;
                    }
                    theTerminal.UpdateTerminalLabel();
                    // A load block spans 16 lines.
                    valueIndex = 16;
                }
                else if (DataArray[j].Contains("<Text") && DataArray[j].Contains("Name:") && DataArray[j + 1].Contains("Top") && DataArray[j + 2].Contains("Left") && theTab != null)                                                                              //Create new text label
                {
                    // A text label block is short: Top and Left immediately follow the tag line at
                    // j+1 and j+2. The label is built with Load_Symbol, not Load_Part.
                    string partType = DataArray[j].Substring(DataArray[j].IndexOf("<Text") + 5, DataArray[j].IndexOf(" Name:") - DataArray[j].IndexOf("<Text") - 5);
                    string partName = DataArray[j].Substring(DataArray[j].IndexOf("Name:") + 13, DataArray[j].IndexOf(";") - DataArray[j].IndexOf("Name:") - 13);
                    // Labels, rectangles and lines are rounded up to multiples of 10 with no +100
                    // or +5 shift.
                    int partTop = Convert.ToInt32(Math.Ceiling((double.Parse(DataArray[j + 1].Substring(DataArray[j + 1].IndexOf("Top:") + 13, DataArray[j + 1].IndexOf(";") - DataArray[j + 1].IndexOf("Top:") - 13)) / 10)) * 10);    //Rounds part to nearest 10 in order to fit grid (-px, -py) consistent with MoveFunction
                    int partLeft = Convert.ToInt32(Math.Ceiling((double.Parse(DataArray[j + 2].Substring(DataArray[j + 2].IndexOf("Left:") + 13, DataArray[j + 2].IndexOf(";") - DataArray[j + 2].IndexOf("Left:") - 13)) / 10)) * 10); //Rounds part to nearest 10 in order to fit grid (-px, -py) consistent with MoveFunction)
                    // The box size is rounded up to a multiple of 10. For example, Height 47 gives
                    // 50.
                    int sizeh = Convert.ToInt32(Math.Ceiling((double.Parse(DataArray[j + 3].Substring(DataArray[j + 3].IndexOf("Height:") + 13, DataArray[j + 3].IndexOf(";") - DataArray[j + 3].IndexOf("Height:") - 13)) / 10)) * 10);
                    int sizew = Convert.ToInt32(Math.Ceiling((double.Parse(DataArray[j + 4].Substring(DataArray[j + 4].IndexOf("Width:") + 13, DataArray[j + 4].IndexOf(";") - DataArray[j + 4].IndexOf("Width:") - 13)) / 10)) * 10);
                    // The Point holds width first, then height. With the culture's decimal
                    // separator set to ".", Point.ToString writes it comma-separated, for example
                    // "100,50".
                    Point ploc = new Point(sizew, sizeh);
                    elementCounter++;
                    // The symbol descriptor is kind, number, left, top, size, then two trailing
                    // zeros.
                    theSymbol = Load_Symbol(theTab, "Label, " + elementCounter + ", " + partLeft.ToString() + ", " + partTop.ToString() + ", " + ploc.ToString() + ", 0, 0");
                    theElements.Add(theSymbol);
                    // The content runs from 15 characters past "Content:", two more than the usual 13;
                    // a multi-line content, stored with "-!@#$-" breaks, runs from 13.
                    int contentStart = DataArray[j + 5].Contains("-!@#$-") ? 13 : 15;
                    // The content ends at the first ";" on the line.
                    theSymbol.comments = DataArray[j + 5].Substring(DataArray[j + 5].IndexOf("Content:") + contentStart, DataArray[j + 5].IndexOf(";") - DataArray[j + 5].IndexOf("Content:") - contentStart).Replace("-!@#$-", "\r\n");
                    // The same text goes into the TextBlock and the TextBox so both show the
                    // loaded content.
                    theSymbol.TextBlock.Text = theSymbol.comments;
                    theSymbol.TextBox.Text = theSymbol.comments;
                    // Size starts 12 characters past its key. The value is kept in thickness and
                    // used as the font size.
                    theSymbol.thickness = double.Parse(DataArray[j + 9].Substring(DataArray[j + 9].IndexOf("Size:") + 12, DataArray[j + 9].IndexOf(";") - DataArray[j + 9].IndexOf("Size:") - 12));
                    theSymbol.TextBlock.FontSize = theSymbol.thickness;
                    theSymbol.TextBox.FontSize = theSymbol.thickness;
                    // The colour on line j+10 becomes the text foreground of both controls.
                    theSymbol.color = (SolidColorBrush)new BrushConverter().ConvertFromString(DataArray[j + 10].Substring(DataArray[j + 10].IndexOf("Color:") + 13, 9));
                    theSymbol.TextBlock.Foreground = theSymbol.color;
                    theSymbol.TextBox.Foreground = theSymbol.color;
                    // A text block spans 12 lines.
                    valueIndex = 12;
                }
                else if (DataArray[j].Contains("<Rectangle") && DataArray[j].Contains("Name:") && DataArray[j + 1].Contains("Top") && DataArray[j + 2].Contains("Left") && theTab != null)//Create new rectangle
                {
                    // A rectangle block uses the same short header layout as a text label.
                    string partType = DataArray[j].Substring(DataArray[j].IndexOf("<Rectangle") + 10, DataArray[j].IndexOf(" Name:") - DataArray[j].IndexOf("<Rectangle") - 10);
                    string partName = DataArray[j].Substring(DataArray[j].IndexOf("Name:") + 13, DataArray[j].IndexOf(";") - DataArray[j].IndexOf("Name:") - 13);
                    int partTop = Convert.ToInt32(Math.Ceiling((double.Parse(DataArray[j + 1].Substring(DataArray[j + 1].IndexOf("Top:") + 13, DataArray[j + 1].IndexOf(";") - DataArray[j + 1].IndexOf("Top:") - 13)) / 10)) * 10);    //Rounds part to nearest 10 in order to fit grid (-px, -py) consistent with MoveFunction
                    int partLeft = Convert.ToInt32(Math.Ceiling((double.Parse(DataArray[j + 2].Substring(DataArray[j + 2].IndexOf("Left:") + 13, DataArray[j + 2].IndexOf(";") - DataArray[j + 2].IndexOf("Left:") - 13)) / 10)) * 10); //Rounds part to nearest 10 in order to fit grid (-px, -py) consistent with MoveFunction)
                    // The rectangle's size is rounded up to multiples of 10. As for labels, it is
                    // passed as a width,height pair.
                    int sizeh = Convert.ToInt32(Math.Ceiling((double.Parse(DataArray[j + 3].Substring(DataArray[j + 3].IndexOf("Height:") + 13, DataArray[j + 3].IndexOf(";") - DataArray[j + 3].IndexOf("Height:") - 13)) / 10)) * 10);
                    int sizew = Convert.ToInt32(Math.Ceiling((double.Parse(DataArray[j + 4].Substring(DataArray[j + 4].IndexOf("Width:") + 13, DataArray[j + 4].IndexOf(";") - DataArray[j + 4].IndexOf("Width:") - 13)) / 10)) * 10);
                    Point ploc = new Point(sizew, sizeh);
                    elementCounter++;
                    // The descriptor has the same shape as for a label, with kind Rectangle.
                    theSymbol = Load_Symbol(theTab, "Rectangle, " + elementCounter + ", " + partLeft.ToString() + ", " + partTop.ToString() + ", " + ploc.ToString() + ", 0, 0");
                    theElements.Add(theSymbol);
                    // int.Parse accepts only whole numbers, so a thickness such as "1.5" makes it
                    // throw FormatException.
                    theSymbol.thickness = int.Parse(DataArray[j + 6].Substring(DataArray[j + 6].IndexOf("Thickness:") + 13, DataArray[j + 6].IndexOf(";") - DataArray[j + 6].IndexOf("Thickness:") - 13));
                    theSymbol.Rectangle.StrokeThickness = theSymbol.thickness;
                    // The colour is used as the outline stroke, not as a fill.
                    theSymbol.color = (SolidColorBrush)new BrushConverter().ConvertFromString(DataArray[j + 7].Substring(DataArray[j + 7].IndexOf("Color:") + 13, 9));
                    theSymbol.Rectangle.Stroke = theSymbol.color;
                    // A rectangle block spans 9 lines.
                    valueIndex = 9;
                }
                else if ((DataArray[j].Contains("<LineComment") || DataArray[j].Contains("<ArrowComment")) && (DataArray[j].Contains("Name:") && DataArray[j + 1].Contains("Top") && DataArray[j + 2].Contains("Left")) && theTab != null)//Create new line or arrow
                {
                    // Lines and arrows share one branch. Both are created with kind Line.
                    string partType = "";
                    if (DataArray[j].Contains("<LineComment"))
                    {
                        // "<LineComment" is 12 characters long, so starting 12 past "<Line" lands
                        // just after the full tag.
                        partType = DataArray[j].Substring(DataArray[j].IndexOf("<Line") + 12, DataArray[j].IndexOf(" Name:") - DataArray[j].IndexOf("<LineComment") - 12);
                    }
                    else if (DataArray[j].Contains("<ArrowComment"))
                    {
                        partType = DataArray[j].Substring(DataArray[j].IndexOf("<ArrowComment") + 13, DataArray[j].IndexOf(" Name:") - DataArray[j].IndexOf("<ArrowComment") - 13);
                    }
                    string partName = DataArray[j].Substring(DataArray[j].IndexOf("Name:") + 13, DataArray[j].IndexOf(";") - DataArray[j].IndexOf("Name:") - 13);
                    int partTop = Convert.ToInt32(Math.Ceiling((double.Parse(DataArray[j + 1].Substring(DataArray[j + 1].IndexOf("Top:") + 13, DataArray[j + 1].IndexOf(";") - DataArray[j + 1].IndexOf("Top:") - 13)) / 10)) * 10);    //Rounds part to nearest 10 in order to fit grid (-px, -py) consistent with MoveFunction
                    int partLeft = Convert.ToInt32(Math.Ceiling((double.Parse(DataArray[j + 2].Substring(DataArray[j + 2].IndexOf("Left:") + 13, DataArray[j + 2].IndexOf(";") - DataArray[j + 2].IndexOf("Left:") - 13)) / 10)) * 10); //Rounds part to nearest 10 in order to fit grid (-px, -py) consistent with MoveFunction)
                    // Unlike every other branch, line sizes are rounded down. For example, 47
                    // gives 40.
                    int sizeh = Convert.ToInt32(Math.Floor((double.Parse(DataArray[j + 3].Substring(DataArray[j + 3].IndexOf("Height:") + 13, DataArray[j + 3].IndexOf(";") - DataArray[j + 3].IndexOf("Height:") - 13)) / 10)) * 10);
                    int sizew = Convert.ToInt32(Math.Floor((double.Parse(DataArray[j + 4].Substring(DataArray[j + 4].IndexOf("Width:") + 13, DataArray[j + 4].IndexOf(";") - DataArray[j + 4].IndexOf("Width:") - 13)) / 10)) * 10);
                    // An arrow block has one more line between Width and the corner line. Moving j
                    // on here makes the offsets below land on the same fields for both kinds.
                    if (DataArray[j].Contains("<ArrowComment"))
                    {
                        j = j + 1;
                    }
                    Point ploc = new Point();
                    Point rloc = new Point();
                    // The corner keyword decides which end of the w×h box each of the two points
                    // takes. TopLeft gives ploc (0,0) and rloc (w,h). BottomRight reverses them.
                    // BottomLeft gives ploc (w,0) and rloc (0,h). TopRight gives rloc (w,0) and
                    // ploc (0,h).
                    if (DataArray[j + 5].Contains("TopLeft"))
                    {
                        ploc = new Point(0, 0);
                        rloc = new Point(sizew, sizeh);
                    }
                    else if (DataArray[j + 5].Contains("BottomRight"))
                    {
                        // If no keyword matches, both points stay at (0,0).
                        rloc = new Point(0, 0);
                        ploc = new Point(sizew, sizeh);
                    }
                    else if (DataArray[j + 5].Contains("BottomLeft"))
                    {
                        ploc = new Point(sizew, 0);
                        rloc = new Point(0, sizeh);
                    }
                    else if (DataArray[j + 5].Contains("TopRight"))
                    {
                        rloc = new Point(sizew, 0);
                        ploc = new Point(0, sizeh);
                    }
                    elementCounter++;
                    // Both end points are appended to the descriptor after left and top. For
                    // example, "Line, 5, 120, 40, 0,0, 60,30".
                    theSymbol = Load_Symbol(theTab, "Line, " + elementCounter + ", " + partLeft.ToString() + ", " + partTop.ToString() + ", " + ploc.ToString() + ", " + rloc.ToString());
                    theElements.Add(theSymbol);
                    // Thickness and colour are read at j+7 and j+8, after the arrow shift. A
                    // thickness that is not a whole number makes int.Parse throw.
                    theSymbol.thickness = int.Parse(DataArray[j + 7].Substring(DataArray[j + 7].IndexOf("Thickness:") + 13, DataArray[j + 7].IndexOf(";") - DataArray[j + 7].IndexOf("Thickness:") - 13));
                    theSymbol.Line.StrokeThickness = theSymbol.thickness;
                    theSymbol.color = (SolidColorBrush)new BrushConverter().ConvertFromString(DataArray[j + 8].Substring(DataArray[j + 8].IndexOf("Color:") + 13, 9));
                    theSymbol.Line.Stroke = theSymbol.color;
                    // A line block spans 10 lines. An arrow block spans 11 because of the earlier
                    // one-line move.
                    valueIndex = 10;
                }
                j = j + valueIndex;
            }
            // Restores the culture that was active before the call, so later number formatting in
            // the program uses the user's settings again.
            System.Threading.Thread.CurrentThread.CurrentCulture = originalCulture;
            // Returns the created parts and symbols. If DataArray is empty or has no recognised
            // blocks, the list is empty.
            return (theElements);
        }
    }
}
