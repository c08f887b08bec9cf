/*
 * Writes every design tab of the main window as line-based text through a StreamWriter that the
 * caller supplies, then flushes and closes that writer. The output starts with the window title
 * and a version line. Then comes one block per tab, opened by <tabID> with the canvas color and
 * tab header and closed by </tabID>;. Inside each block, a first pass over the tab's DesignCanvas
 * children writes the NetConnection records, and a second pass writes every other recognized
 * object, picking the record layout from substrings of each element's Name. Each object record is
 * a run of lines shaped "   <ID Key: value;" and closed by "   </ID>;". Children whose names match
 * none of the tested substrings are left out.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Shapes;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.Expression.Controls;
using System.IO.Packaging;
using System.Windows.Xps.Packaging;

namespace PellaRen
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Takes an open writer and owns it from here on. The method ends by flushing and closing
        /// it, so the caller must not write to it afterwards. Tabs are written in the order of
        /// designTabs.Items. Within a tab, NetConnection records always come before all other
        /// records, whatever their order in the canvas children.
        /// </summary>
        private void WriteData(StreamWriter writer)
        {
            this.designTabs.Items.ToString();

            // The file header is two lines. The first is the raw window title with no tag. The
            // second is the version line, which ends with ';' like every later record line.
            writer.WriteLine(this.windowTitle);
            writer.WriteLine("<Version   " + version + ";");

            // foreach casts each tab item to CloseableTabItem, so every item in designTabs must be
            // of that type or the loop throws InvalidCastException.
            foreach (CloseableTabItem tab in this.designTabs.Items)
            {
                // The designer content of a tab is its DesignTabContainer. The canvas holding the
                // objects lives in that container's control template, not in its Content.
                DesignTabContainer actualTab = tab.Content as DesignTabContainer;
                // The canvas is found by the name dCanvas inside the container's applied template.
                // The tab's opening line that follows takes its Color from the canvas background
                // brush. Its Zoom field is the literal text 1* followed by the tab header.
                DesignCanvas canvas = actualTab.Template.FindName("dCanvas", actualTab) as DesignCanvas;

                // Tab information
                writer.WriteLine("<" + tab.ID + ">" + "   Color: " + canvas.Background.ToString() + " Zoom: 1*" + tab.Header + ";");

                // First pass: only NetConnection elements are written here, so a reader meets
                // every net connection of a tab before any component of that tab.
                foreach (var theChild in canvas.Children)
                {
                    FrameworkElement currentElement = (FrameworkElement)theChild;
                    // Every canvas child is cast to FrameworkElement, so a child of any other type
                    // throws here. Matching uses string.Contains, which is ordinal and
                    // case-sensitive, on the element's Name.
                    if (currentElement.Name.Contains("NetConnection"))
                    {
                        // Object name and ID
                        NetConnection temp = currentElement as NetConnection;
                        // For a net connection, the Name field is the element's own Name property,
                        // not a label text as with the components written later.
                        writer.WriteLine("   <" + temp.ID + " Name:        " + temp.Name + ";");

                        // Object components
                        string allParts = "";
                        // Joins the part IDs with '&' and no quotes. For PartIDList
                        // ["P1","P2","P3"], allParts goes "P1", then "P1&P2", then "P1&P2&P3".
                        for (int i = 0; i < temp.PartIDList.Count; i++)
                        {
                            string intermediateString = "";
                            // The first entry starts the string so that no leading '&' appears.
                            // Each later entry is appended after a '&' to the text built so far.
                            if (i == 0)
                                intermediateString = temp.PartIDList[0];
                            else
                                intermediateString = allParts + "&" + temp.PartIDList[i];

                            allParts = intermediateString;
                        }
                        // With an empty PartIDList the loop never runs and allParts stays empty,
                        // so the line reads "PartIDList:  ;". Unlike ChildrenID, no NA is written
                        // for an empty list.
                        writer.WriteLine("   <" + temp.ID + " PartIDList:  " + allParts + ";");

                        // End of object components. Now, write a closing tag
                        writer.WriteLine("   </" + temp.ID + ">;");
                    }
                }

                // Second pass over the same children. The else-if chain takes the first substring
                // that matches, so order decides the layout. A Name containing both "Power" and
                // "Wire", for example, is written as a Power record.
                foreach (var theChild in canvas.Children)
                {
                    FrameworkElement currentElement = (FrameworkElement)theChild;
                    // A Power record holds the label text, net ID, children, placement, output
                    // limits, output terminal point, enable state, comment and fill color, in that
                    // order.
                    if (currentElement.Name.Contains("Power"))
                    { 
                        // Object name and ID
                        Power temp = currentElement as Power;
                        // The Name field for Power comes from the PText text block, the visible
                        // label, not from the element's Name.
                        writer.WriteLine("   <" + temp.ID + " Name:        " + temp.PText.Text + ";");
                        // A null NetID is written as the text NA. Any other value is written as it
                        // is.
                        if (temp.NetID == null)
                            writer.WriteLine("   <" + temp.ID + " NetID:       NA;");
                        else
                            writer.WriteLine("   <" + temp.ID + " NetID:       " + temp.NetID + ";");

                        // Object components
                        if (temp.ChildrenID.Count > 0)
                        {
                            // Write, not WriteLine, is used here, so the quoted IDs from the loop
                            // below continue on the same line after the ChildrenID label.
                            writer.Write("   <" + temp.ID + " ChildrenID:  ");
                            // The counter runs from 1 to Count and reads index i-1, so the item
                            // whose counter equals Count can be spotted as the last one. For
                            // ChildrenID ["N1","N2"] the line becomes "ChildrenID:  'N1'&'N2';".
                            for (int i = 1; i <= temp.ChildrenID.Count; ++i)
                            {
                                // Only the last child ends with ';' and a line break. Each earlier
                                // child is followed by '&' and stays on the same line.
                                if (i == temp.ChildrenID.Count)
                                    writer.WriteLine("'" + temp.ChildrenID[i - 1] + "';");
                                else
                                    writer.Write("'" + temp.ChildrenID[i - 1] + "'&");
                            }
                        }
                        else
                        {
                            // An empty ChildrenID list is written as NA, so the line is never left
                            // holding only the label.
                            writer.WriteLine("   <" + temp.ID + " ChildrenID:  NA;");
                        }
                        // Canvas.GetTop and GetLeft read the attached canvas position. If the
                        // position was never set, WPF returns NaN, which is written as the
                        // culture's NaN text.
                        writer.WriteLine("   <" + temp.ID + " Top:         " + Canvas.GetTop(temp) + ";");
                        writer.WriteLine("   <" + temp.ID + " Left:        " + Canvas.GetLeft(temp) + ";");
                        // Height and Width are the values set on the element, not ActualHeight or
                        // ActualWidth. For an element sized automatically they are NaN.
                        writer.WriteLine("   <" + temp.ID + " Height:      " + temp.Height + ";");
                        writer.WriteLine("   <" + temp.ID + " Width:       " + temp.Width + ";");

                        // These values become text through their own ToString during
                        // concatenation. For doubles this follows the current culture, so the
                        // decimal separator can be ',' on some machines.
                        writer.WriteLine("   <" + temp.ID + " Vo_max:      " + temp.Vout_max + ";");
                        writer.WriteLine("   <" + temp.ID + " Vo_typ:      " + temp.Vout_typ + ";");
                        writer.WriteLine("   <" + temp.ID + " Vo_min:      " + temp.Vout_min + ";");
                        writer.WriteLine("   <" + temp.ID + " Io_max:      " + temp.Iout_max + ";");
                        // A terminal point is written as X&Y, for example 120&45.5, with the '&'
                        // between the two numbers.
                        writer.WriteLine("   <" + temp.ID + " OutputCoord: " + temp.OutputTerminalCoord.X + "&" + temp.OutputTerminalCoord.Y + ";");
                        // EnableStatus is written through its ToString. For a bool that is True or
                        // False.
                        writer.WriteLine("   <" + temp.ID + " EnableStat:  " + temp.EnableStatus + ";");
                        // Need to check before replacing \r\n.
                        if (temp.PartComment == null)
                        {
                            // A null comment is written as the text NA, the same marker used for a
                            // missing net ID.
                            writer.WriteLine("   <" + temp.ID + " Comment:     NA;");
                        }
                        else
                        {
                            // Only the CRLF pair is turned into the marker. A comment that holds
                            // just "\n" or "\r" is written unchanged, and the line break then
                            // lands inside the record.
                            if (temp.PartComment.Contains("\r\n"))
                            {
                                // Each "\r\n" is replaced by the marker -!@#$- so the comment fits
                                // on one record line. For example, "first\r\nsecond" is written as
                                // "first-!@#$-second".
                                string temp_result = temp.PartComment.Replace("\r\n", "-!@#$-");
                                writer.WriteLine("   <" + temp.ID + " Comment:     " + temp_result + ";");
                            }
                            else
                                writer.WriteLine("   <" + temp.ID + " Comment:     " + temp.PartComment + ";");
                        }
                        // The color comes from the ToString of the OuterRect fill brush. A
                        // SolidColorBrush yields a #AARRGGBB string.
                        writer.WriteLine("   <" + temp.ID + " Color:       " + temp.OuterRect.Fill.ToString() + ";");
                        // The closing tag repeats the object ID after a slash, which marks the end
                        // of this object's lines.
                        writer.WriteLine("   </" + temp.ID + ">;");
                    }

                    else if (currentElement.Name.Contains("LoadControl"))
                    {
                        // Object name and ID
                        Load temp = currentElement as Load;
                        // A Load record takes its Name from the LText label. After the same net,
                        // child and placement lines as Power, it writes input-side values instead
                        // of output limits.
                        writer.WriteLine("   <" + temp.ID + " Name:        " + temp.LText.Text + ";");
                        if (temp.NetID == null)
                            writer.WriteLine("   <" + temp.ID + " NetID:       NA;");
                        else
                            writer.WriteLine("   <" + temp.ID + " NetID:       " + temp.NetID + ";");

                        //Object components
                        if (temp.ChildrenID.Count > 0)
                        {
                            // The same one-line quoted list as for Power: the label is written
                            // first, then each child ID in quotes, with '&' between them and ';'
                            // after the last.
                            writer.Write("   <" + temp.ID + " ChildrenID:  ");
                            for (int i = 1; i <= temp.ChildrenID.Count; ++i)
                            {
                                if (i == temp.ChildrenID.Count)
                                    writer.WriteLine("'" + temp.ChildrenID[i - 1] + "';");

                                else
                                    writer.Write("'" + temp.ChildrenID[i - 1] + "'&");
                            }
                        }
                        else
                        {
                            writer.WriteLine("   <" + temp.ID + " ChildrenID:  NA;");
                        }
                        // Placement lines are written in the same order for every boxed component:
                        // Top, Left, Height, Width.
                        writer.WriteLine("   <" + temp.ID + " Top:         " + Canvas.GetTop(temp) + ";");
                        writer.WriteLine("   <" + temp.ID + " Left:        " + Canvas.GetLeft(temp) + ";");
                        writer.WriteLine("   <" + temp.ID + " Height:      " + temp.Height + ";");
                        writer.WriteLine("   <" + temp.ID + " Width:       " + temp.Width + ";");

                        // Load writes Vin, Inom, Ipeak and NomSel. The padding after each key
                        // differs from record to record, so only the text up to the colon lines up
                        // as the key.
                        writer.WriteLine("   <" + temp.ID + " Vin:       " + temp.Vin + ";");
                        writer.WriteLine("   <" + temp.ID + " Inom:        " + temp.Inom + ";");
                        writer.WriteLine("   <" + temp.ID + " Ipeak:       " + temp.Ipeak + ";");
                        writer.WriteLine("   <" + temp.ID + " NomSel:       " + temp.NomSel + ";");
                        // A Load has one terminal, so only InputCoord is written and no
                        // OutputCoord.
                        writer.WriteLine("   <" + temp.ID + " InputCoord:  " + temp.InputTerminalCoord.X + "&" + temp.InputTerminalCoord.Y + ";");
                        writer.WriteLine("   <" + temp.ID + " EnableStat:  " + temp.EnableStatus + ";");
                        // Need to check before replacing \r\n.
                        if (temp.LoadComment == null)
                        {
                            writer.WriteLine("   <" + temp.ID + " Comment:     NA;");
                        }
                        else
                        {
                            // The same CRLF-to-marker replacement as for Power, applied to
                            // LoadComment.
                            if (temp.LoadComment.Contains("\r\n"))
                            {
                                string temp_result = temp.LoadComment.Replace("\r\n", "-!@#$-");
                                writer.WriteLine("   <" + temp.ID + " Comment:     " + temp_result + ";");
                            }
                            else
                                writer.WriteLine("   <" + temp.ID + " Comment:     " + temp.LoadComment + ";");
                        }
                        // As with Power, the color is the OuterRect fill brush turned into text.
                        writer.WriteLine("   <" + temp.ID + " Color:       " + temp.OuterRect.Fill.ToString() + ";");
                        writer.WriteLine("   </" + temp.ID + ">;");
                    }

                    else if (currentElement.Name.Contains("Wire"))
                    {
                        // Object name and ID
                        WireControl temp = currentElement as WireControl;
                        // A wire takes its Name from the element's Name. Its net ID property is
                        // NetId, spelled differently from the NetID of Power and Load.
                        writer.WriteLine("   <" + temp.ID + " Name:        " + temp.Name + ";");
                        // A null wire NetId is written as NA.
                        if (temp.NetId == null)
                            writer.WriteLine("   <" + temp.ID + " NetID:       NA;");
                        else
                            writer.WriteLine("   <" + temp.ID + " NetID:       " + temp.NetId + ";");

                        // Object components
                        if (temp.ChildrenID.Count > 0)
                        {
                            // A wire's children go on one line with the same quoted, '&'-joined
                            // layout as the components.
                            writer.Write("   <" + temp.ID + " ChildrenID:  ");
                            for (int i = 1; i <= temp.ChildrenID.Count; ++i)
                            {
                                if (i == temp.ChildrenID.Count)
                                    writer.WriteLine("'" + temp.ChildrenID[i - 1] + "';");
                                else
                                    writer.Write("'" + temp.ChildrenID[i - 1] + "'&");
                            }
                        }
                        else
                        {
                            writer.WriteLine("   <" + temp.ID + " ChildrenID:  NA;");
                        }

                        // Wires have no Top, Left, Height or Width lines. Their geometry is the
                        // two end points FPoint and SPoint, each written as X&Y.
                        writer.WriteLine("   <" + temp.ID + " FPoint:      " + temp.FPoint.X + "&" + temp.FPoint.Y + ";");
                        writer.WriteLine("   <" + temp.ID + " SPoint:      " + temp.SPoint.X + "&" + temp.SPoint.Y + ";");

                        // The cursortype field goes out through ToString. The wire record ends
                        // here, with no color or comment line.
                        writer.WriteLine("   <" + temp.ID + " Cursortype:  " + temp.cursortype + ";");
                        writer.WriteLine("   </" + temp.ID + ">;");
                    }

                    else if (currentElement.Name.Contains("SingleControl"))
                    {
                        // Object name and ID
                        Single temp = currentElement as Single;
                        // A Single record starts with the LText label, then separate input and
                        // output net IDs in place of the one NetID of Power and Load.
                        writer.WriteLine("   <" + temp.ID + " Name:        " + temp.LText.Text + ";");
                        // Each side is checked for null on its own, so either net ID can be NA
                        // while the other holds a value.
                        if (temp.InputNetID == null)
                            writer.WriteLine("   <" + temp.ID + " InputNetID:  NA;");
                        else
                            writer.WriteLine("   <" + temp.ID + " InputNetID:  " + temp.InputNetID + ";");
                        // The OutputNetID label carries two spaces before the value, one more than
                        // InputNetID.
                        if (temp.OutputNetID == null)
                            writer.WriteLine("   <" + temp.ID + " OutputNetID:  NA;");
                        else
                            writer.WriteLine("   <" + temp.ID + " OutputNetID:  " + temp.OutputNetID + ";");

                        // Object components
                        if (temp.ChildrenID.Count > 0)
                        {
                            writer.Write("   <" + temp.ID + " ChildrenID:  ");
                            for (int i = 1; i <= temp.ChildrenID.Count; ++i)
                            {
                                if (i == temp.ChildrenID.Count)
                                    writer.WriteLine("'" + temp.ChildrenID[i - 1] + "';");
                                else
                                    writer.Write("'" + temp.ChildrenID[i - 1] + "'&");
                            }
                        }
                        else
                        {
                            writer.WriteLine("   <" + temp.ID + " ChildrenID:  NA;");
                        }
                        // Placement uses the same four lines as the other boxed components.
                        writer.WriteLine("   <" + temp.ID + " Top:         " + Canvas.GetTop(temp) + ";");
                        writer.WriteLine("   <" + temp.ID + " Left:        " + Canvas.GetLeft(temp) + ";");
                        writer.WriteLine("   <" + temp.ID + " Height:      " + temp.Height + ";");
                        writer.WriteLine("   <" + temp.ID + " Width:       " + temp.Width + ";");

                        // Efficiency data follow the part number: five nominal values (Effnom to
                        // Effnom4), one peak value, then the UseNomEff switch.
                        writer.WriteLine("   <" + temp.ID + " ICPartNumber:     " + temp.ICPartNumber + ";");
                        writer.WriteLine("   <" + temp.ID + " Effnom:      " + temp.EffNom + ";");
                        writer.WriteLine("   <" + temp.ID + " Effnom1:     " + temp.EffNom1 + ";");
                        writer.WriteLine("   <" + temp.ID + " Effnom2:     " + temp.EffNom2 + ";");
                        writer.WriteLine("   <" + temp.ID + " Effnom3:     " + temp.EffNom3 + ";");
                        writer.WriteLine("   <" + temp.ID + " Effnom4:     " + temp.EffNom4 + ";");
                        writer.WriteLine("   <" + temp.ID + " Effpeak:     " + temp.Effpk + ";");
                        // UseNomEff is written through ToString, so a bool shows as True or False.
                        writer.WriteLine("   <" + temp.ID + " UseNomEff:     " + temp.UseNomEff + ";");

                        // The input side is written as the nominal value, then DC min/max, then AC
                        // peak and valley.
                        writer.WriteLine("   <" + temp.ID + " Vinput:       " + temp.Vin + ";");
                        writer.WriteLine("   <" + temp.ID + " Vin_min:     " + temp.Vinmin + ";");
                        writer.WriteLine("   <" + temp.ID + " Vin_max:     " + temp.Vinmax + ";");
                        writer.WriteLine("   <" + temp.ID + " VinDC_min:   " + temp.VinDCmin + ";");
                        writer.WriteLine("   <" + temp.ID + " VinDC_max:   " + temp.VinDCmax + ";");
                        writer.WriteLine("   <" + temp.ID + " VinACpeak:   " + temp.VinACpk + ";");
                        writer.WriteLine("   <" + temp.ID + " VinACvalley: " + temp.VinACvalley + ";");

                        // The output side uses the same pattern as the input side, with Io_max
                        // placed between the plain and the DC output values.
                        writer.WriteLine("   <" + temp.ID + " Vout:        " + temp.Vo + ";");
                        writer.WriteLine("   <" + temp.ID + " Vo_min:      " + temp.Vomin + ";");
                        writer.WriteLine("   <" + temp.ID + " Vo_max:      " + temp.Vomax + ";");
                        writer.WriteLine("   <" + temp.ID + " Io_max:      " + temp.Iomax + ";");

                        writer.WriteLine("   <" + temp.ID + " VoDC_min:    " + temp.VoDCmin + ";");
                        writer.WriteLine("   <" + temp.ID + " VoDC_max:    " + temp.VoDCmax + ";");
                        writer.WriteLine("   <" + temp.ID + " VoACpeak:    " + temp.VoACpk + ";");
                        writer.WriteLine("   <" + temp.ID + " VoACvalley:  " + temp.VoACvalley + ";");

                        // The three solution values follow. The SolutionArea label has no space
                        // before its value, unlike the padded labels around it.
                        writer.WriteLine("   <" + temp.ID + " Solution_x:  " + temp.SolutionX + ";");
                        writer.WriteLine("   <" + temp.ID + " Solution_y:  " + temp.SolutionY + ";");
                        writer.WriteLine("   <" + temp.ID + " SolutionArea:" + temp.SolutionArea + ";");

                        // Topology and CType are written only for Single and Dual records.
                        writer.WriteLine("   <" + temp.ID + " Topology:    " + temp.Topology + ";");
                        writer.WriteLine("   <" + temp.ID + " CType:       " + temp.CType + ";");
                        // The two path strings are written as they are. Concatenation turns a null
                        // path into an empty string, so a missing path leaves nothing after the
                        // label instead of NA.
                        writer.WriteLine("   <" + temp.ID + " LTSpicePath: " + temp.LTSpicePath + ";");
                        writer.WriteLine("   <" + temp.ID + " LTPCADPath: " + temp.LTPCADPath + ";");

                        // Two terminal points, input first and then output, each written as X&Y.
                        writer.WriteLine("   <" + temp.ID + " InputCoord:  " + temp.InputTerminalCoord.X + "&" + temp.InputTerminalCoord.Y + ";");
                        writer.WriteLine("   <" + temp.ID + " OutputCoord: " + temp.OutputTerminalCoord.X + "&" + temp.OutputTerminalCoord.Y + ";");
                        writer.WriteLine("   <" + temp.ID + " EnableStat:  " + temp.EnableStatus + ";");
                        // Iso_Stat is written only for Single and Dual records. Resistor,
                        // Capacitor and LDO records have no isolation line.
                        writer.WriteLine("   <" + temp.ID + " Iso_Stat:    " + temp.IsolateStatus + ";");

                        // Need to check before replacing \r\n.
                        if (temp.ConverterComment == null)
                        {
                            writer.WriteLine("   <" + temp.ID + " Comment:     NA;");
                        }
                        else
                        {
                            // ConverterComment is escaped the same way as the other comments: CRLF
                            // becomes -!@#$-, and null becomes NA.
                            if (temp.ConverterComment.Contains("\r\n"))
                            {
                                string temp_result = temp.ConverterComment.Replace("\r\n", "-!@#$-");
                                writer.WriteLine("   <" + temp.ID + " Comment:     " + temp_result + ";");
                            }
                            else
                                writer.WriteLine("   <" + temp.ID + " Comment:     " + temp.ConverterComment + ";");
                        }

                        // The fill color line and the closing tag end the Single record, as with
                        // Power and Load.
                        writer.WriteLine("   <" + temp.ID + " Color:       " + temp.OuterRect.Fill.ToString() + ";");
                        writer.WriteLine("   </" + temp.ID + ">;");
                    }

                    else if (currentElement.Name.Contains("LDOControl"))
                    {
                        // Object name and ID
                        LDO temp = currentElement as LDO;
                        // An LDO record has the same head as Single: the label, then input and
                        // output net IDs, each written as NA when null.
                        writer.WriteLine("   <" + temp.ID + " Name:        " + temp.LText.Text + ";");
                        // The input net ID is checked for null on its own, separately from the
                        // output net ID below.
                        if (temp.InputNetID == null)
                            writer.WriteLine("   <" + temp.ID + " InputNetID:  NA;");
                        else
                            writer.WriteLine("   <" + temp.ID + " InputNetID:  " + temp.InputNetID + ";");
                        if (temp.OutputNetID == null)
                            writer.WriteLine("   <" + temp.ID + " OutputNetID:  NA;");
                        else
                            writer.WriteLine("   <" + temp.ID + " OutputNetID:  " + temp.OutputNetID + ";");

                        // Object components
                        if (temp.ChildrenID.Count > 0)
                        {
                            writer.Write("   <" + temp.ID + " ChildrenID:  ");
                            for (int i = 1; i <= temp.ChildrenID.Count; ++i)
                            {
                                if (i == temp.ChildrenID.Count)
                                    writer.WriteLine("'" + temp.ChildrenID[i - 1] + "';");
                                else
                                    writer.Write("'" + temp.ChildrenID[i - 1] + "'&");
                            }
                        }
                        else
                        {
                            writer.WriteLine("   <" + temp.ID + " ChildrenID:  NA;");
                        }
                        writer.WriteLine("   <" + temp.ID + " Top:         " + Canvas.GetTop(temp) + ";");
                        writer.WriteLine("   <" + temp.ID + " Left:        " + Canvas.GetLeft(temp) + ";");
                        writer.WriteLine("   <" + temp.ID + " Height:      " + temp.Height + ";");
                        writer.WriteLine("   <" + temp.ID + " Width:       " + temp.Width + ";");

                        // In this record the ICPartNumber label has one space before the value,
                        // while the Single and Dual records use several.
                        writer.WriteLine("   <" + temp.ID + " ICPartNumber: " + temp.ICPartNumber + ";");
                        writer.WriteLine("   <" + temp.ID + " Vinput:       " + temp.Vin + ";");
                        writer.WriteLine("   <" + temp.ID + " Vin_min:     " + temp.Vinmin + ";");
                        writer.WriteLine("   <" + temp.ID + " Vin_max:     " + temp.Vinmax + ";");
                        writer.WriteLine("   <" + temp.ID + " VinDC_min:   " + temp.VinDCmin + ";");
                        writer.WriteLine("   <" + temp.ID + " VinDC_max:   " + temp.VinDCmax + ";");
                        writer.WriteLine("   <" + temp.ID + " VinACpeak:   " + temp.VinACpk + ";");
                        writer.WriteLine("   <" + temp.ID + " VinACvalley: " + temp.VinACvalley + ";");
                        writer.WriteLine("   <" + temp.ID + " Vout:        " + temp.Vo + ";");
                        writer.WriteLine("   <" + temp.ID + " Vo_min:      " + temp.Vomin + ";");
                        writer.WriteLine("   <" + temp.ID + " Vo_max:      " + temp.Vomax + ";");
                        // LDO writes Io_min as well as Io_max. It has VoDC_min and Vdropout, but
                        // no VoDC_max, no AC output values, and no Topology or CType lines.
                        writer.WriteLine("   <" + temp.ID + " Io_min:      " + temp.Ioutmin + ";");
                        writer.WriteLine("   <" + temp.ID + " Io_max:      " + temp.Ioutmax + ";");

                        writer.WriteLine("   <" + temp.ID + " VoDC_min:    " + temp.VoDCmin + ";");
                        // Vdropout is written only for LDO records.
                        writer.WriteLine("   <" + temp.ID + " Vdropout:    " + temp.Vdropout + ";");

                        writer.WriteLine("   <" + temp.ID + " Solution_x:  " + temp.SolutionX + ";");
                        writer.WriteLine("   <" + temp.ID + " Solution_y:  " + temp.SolutionY + ";");
                        writer.WriteLine("   <" + temp.ID + " SolutionArea:" + temp.SolutionArea + ";");
                        writer.WriteLine("   <" + temp.ID + " LTSpicePath: " + temp.LTSpicePath + ";");
                        writer.WriteLine("   <" + temp.ID + " LTPCADPath: " + temp.LTPCADPath + ";");

                        writer.WriteLine("   <" + temp.ID + " InputCoord:  " + temp.InputTerminalCoord.X + "&" + temp.InputTerminalCoord.Y + ";");
                        // Like Single, an LDO writes both an input and an output terminal point,
                        // each as X&Y.
                        writer.WriteLine("   <" + temp.ID + " OutputCoord: " + temp.OutputTerminalCoord.X + "&" + temp.OutputTerminalCoord.Y + ";");
                        writer.WriteLine("   <" + temp.ID + " EnableStat:  " + temp.EnableStatus + ";");

                        // Need to check before replacing \r\n.
                        if (temp.LDOComment == null)
                        {
                            writer.WriteLine("   <" + temp.ID + " Comment:     NA;");
                        }
                        else
                        {
                            // LDOComment is turned into one line by the same marker replacement as
                            // the other comments.
                            if (temp.LDOComment.Contains("\r\n"))
                            {
                                string temp_result = temp.LDOComment.Replace("\r\n", "-!@#$-");
                                writer.WriteLine("   <" + temp.ID + " Comment:     " + temp_result + ";");
                            }
                            else
                                writer.WriteLine("   <" + temp.ID + " Comment:     " + temp.LDOComment + ";");
                        }

                        writer.WriteLine("   <" + temp.ID + " Color:       " + temp.OuterRect.Fill.ToString() + ";");
                        writer.WriteLine("   </" + temp.ID + ">;");
                    }
                    // Nonstandard controls.
                    else if (currentElement.Name.Contains("Resistor"))
                    {
                        // Object name and ID
                        Resistor temp = currentElement as Resistor;
                        // A Resistor record has the same net ID and child layout as Single and
                        // LDO. Its Name comes from the LText label.
                        writer.WriteLine("   <" + temp.ID + " Name:        " + temp.LText.Text + ";");
                        if (temp.InputNetID == null)
                            writer.WriteLine("   <" + temp.ID + " InputNetID:  NA;");
                        else
                            writer.WriteLine("   <" + temp.ID + " InputNetID:  " + temp.InputNetID + ";");
                        if (temp.OutputNetID == null)
                            writer.WriteLine("   <" + temp.ID + " OutputNetID:  NA;");
                        else
                            writer.WriteLine("   <" + temp.ID + " OutputNetID:  " + temp.OutputNetID + ";");

                        // Object components
                        if (temp.ChildrenID.Count > 0)
                        {
                            writer.Write("   <" + temp.ID + " ChildrenID:  ");
                            for (int i = 1; i <= temp.ChildrenID.Count; ++i)
                            {
                                if (i == temp.ChildrenID.Count)
                                    writer.WriteLine("'" + temp.ChildrenID[i - 1] + "';");
                                else
                                    writer.Write("'" + temp.ChildrenID[i - 1] + "'&");
                            }
                        }
                        else
                        {
                            writer.WriteLine("   <" + temp.ID + " ChildrenID:  NA;");
                        }
                        writer.WriteLine("   <" + temp.ID + " Top:         " + Canvas.GetTop(temp) + ";");
                        writer.WriteLine("   <" + temp.ID + " Left:        " + Canvas.GetLeft(temp) + ";");
                        writer.WriteLine("   <" + temp.ID + " Height:      " + temp.Height + ";");
                        writer.WriteLine("   <" + temp.ID + " Width:       " + temp.Width + ";");

                        // The visibility of each of the four images is written as the name of its
                        // Visibility value: Visible, Hidden or Collapsed.
                        writer.WriteLine("   <" + temp.ID + " Resistorimage:      " + temp.ResistorImage.Visibility.ToString() + ";");
                        writer.WriteLine("   <" + temp.ID + " DCRimage:     " + temp.DCRImage.Visibility.ToString() + ";");
                        writer.WriteLine("   <" + temp.ID + " Rdsimage:     " + temp.RdsImage.Visibility.ToString() + ";");
                        writer.WriteLine("   <" + temp.ID + " Ronimage:     " + temp.RonImage.Visibility.ToString() + ";");
                        writer.WriteLine("   <" + temp.ID + " Vin_min:     " + temp.Vinmin + ";");
                        writer.WriteLine("   <" + temp.ID + " Vin_max:     " + temp.Vinmax + ";");

                        writer.WriteLine("   <" + temp.ID + " Vo_min:      " + temp.Vomin + ";");
                        writer.WriteLine("   <" + temp.ID + " Vo_max:      " + temp.Vomax + ";");

                        // Resistance and PLossMax are written only for Resistor records. They
                        // stand between the voltage limits and the solution values.
                        writer.WriteLine("   <" + temp.ID + " Resistance:  " + temp.Resistance + ";");
                        writer.WriteLine("   <" + temp.ID + " Plossmax:  " + temp.PLossMax + ";");

                        writer.WriteLine("   <" + temp.ID + " Solution_x:  " + temp.SolutionX + ";");
                        writer.WriteLine("   <" + temp.ID + " Solution_y:  " + temp.SolutionY + ";");
                        writer.WriteLine("   <" + temp.ID + " SolutionArea:" + temp.SolutionArea + ";");

                        // Like the other two-terminal parts, the Resistor writes input and output
                        // points as X&Y.
                        writer.WriteLine("   <" + temp.ID + " InputCoord:  " + temp.InputTerminalCoord.X + "&" + temp.InputTerminalCoord.Y + ";");
                        writer.WriteLine("   <" + temp.ID + " OutputCoord: " + temp.OutputTerminalCoord.X + "&" + temp.OutputTerminalCoord.Y + ";");
                        writer.WriteLine("   <" + temp.ID + " EnableStat:  " + temp.EnableStatus + ";");

                        // Need to check before replacing \r\n.
                        if (temp.ResistorComment == null)
                        {
                            writer.WriteLine("   <" + temp.ID + " Comment:     NA;");
                        }
                        else
                        {
                            // ResistorComment gets the same CRLF-to-marker treatment as the other
                            // comments.
                            if (temp.ResistorComment.Contains("\r\n"))
                            {
                                string temp_result = temp.ResistorComment.Replace("\r\n", "-!@#$-");
                                writer.WriteLine("   <" + temp.ID + " Comment:     " + temp_result + ";");
                            }
                            else
                                writer.WriteLine("   <" + temp.ID + " Comment:     " + temp.ResistorComment + ";");
                        }

                        writer.WriteLine("   <" + temp.ID + " Color:       " + temp.OuterRect.Fill.ToString() + ";");
                        writer.WriteLine("   </" + temp.ID + ">;");
                    }

                    else if (currentElement.Name.Contains("DualControl"))
                    {
                        // Object name and ID
                        Dual temp = currentElement as Dual;
                        // A Dual record writes three label texts: the main label and one for each
                        // of the two outputs, all read from the visible text blocks.
                        writer.WriteLine("   <" + temp.ID + " Name:        " + temp.LText.Text + ";");
                        // The keys TextOutput#1 and TextOutput#2 contain '#', and each is followed
                        // by a long run of padding spaces.
                        writer.WriteLine("   <" + temp.ID + " TextOutput#1:        " + temp.LText1.Text + ";");
                        writer.WriteLine("   <" + temp.ID + " TextOutput#2:        " + temp.LText2.Text + ";");
                        if (temp.InputNetID == null)
                            writer.WriteLine("   <" + temp.ID + " InputNetID:  NA;");
                        else
                            writer.WriteLine("   <" + temp.ID + " InputNetID:  " + temp.InputNetID + ";");

                        // Each output has its own net ID. Each one is written as NA separately
                        // when it is null.
                        if (temp.OutputNetID1 == null)
                            writer.WriteLine("   <" + temp.ID + " OutputNetID1:  NA;");
                        else
                            writer.WriteLine("   <" + temp.ID + " OutputNetID1:  " + temp.OutputNetID1 + ";");

                        if (temp.OutputNetID2 == null)
                            writer.WriteLine("   <" + temp.ID + " OutputNetID2:  NA;");
                        else
                            writer.WriteLine("   <" + temp.ID + " OutputNetID2:  " + temp.OutputNetID2 + ";");

                        // Object components
                        if (temp.ChildrenID.Count > 0)
                        {
                            writer.Write("   <" + temp.ID + " ChildrenID:  ");
                            for (int i = 1; i <= temp.ChildrenID.Count; ++i)
                            {
                                if (i == temp.ChildrenID.Count)
                                    writer.WriteLine("'" + temp.ChildrenID[i - 1] + "';");
                                else
                                    writer.Write("'" + temp.ChildrenID[i - 1] + "'&");
                            }
                        }
                        else
                        {
                            writer.WriteLine("   <" + temp.ID + " ChildrenID:  NA;");
                        }
                        writer.WriteLine("   <" + temp.ID + " Top:         " + Canvas.GetTop(temp) + ";");
                        writer.WriteLine("   <" + temp.ID + " Left:        " + Canvas.GetLeft(temp) + ";");
                        writer.WriteLine("   <" + temp.ID + " Height:      " + temp.Height + ";");
                        writer.WriteLine("   <" + temp.ID + " Width:       " + temp.Width + ";");

                        writer.WriteLine("   <" + temp.ID + " ICPartNumber:     " + temp.ICPartNumber + ";");
                        // Efficiency comes per output. There are two nominal and two peak values,
                        // then four switches saying which value each output uses.
                        writer.WriteLine("   <" + temp.ID + " Effnom1:     " + temp.EffNom1 + ";");
                        writer.WriteLine("   <" + temp.ID + " Effnom2:     " + temp.EffNom2 + ";");
                        writer.WriteLine("   <" + temp.ID + " Effpeak1:     " + temp.EffPk1 + ";");
                        writer.WriteLine("   <" + temp.ID + " Effpeak2:     " + temp.EffPk2 + ";");
                        writer.WriteLine("   <" + temp.ID + " UseNomEff1:     " + temp.UseNomEff1 + ";");
                        writer.WriteLine("   <" + temp.ID + " UseNomEff2:     " + temp.UseNomEff2 + ";");
                        // The UsePkEff1 and UsePkEff2 switches appear only in Dual records. Single
                        // records carry just UseNomEff.
                        writer.WriteLine("   <" + temp.ID + " UsePkEff1:     " + temp.UsePkEff1 + ";");
                        writer.WriteLine("   <" + temp.ID + " UsePkEff2:     " + temp.UsePkEff2 + ";");

                        writer.WriteLine("   <" + temp.ID + " Vinput:       " + temp.Vin + ";");
                        writer.WriteLine("   <" + temp.ID + " Vin_min:     " + temp.Vinmin + ";");
                        writer.WriteLine("   <" + temp.ID + " Vin_max:     " + temp.Vinmax + ";");
                        // The output voltages and limits are interleaved by output: Vout1 then
                        // Vout2, then the min pair, the max pair and the current pair.
                        writer.WriteLine("   <" + temp.ID + " Vout1:        " + temp.Vo1 + ";");
                        writer.WriteLine("   <" + temp.ID + " Vout2:        " + temp.Vo2 + ";");
                        writer.WriteLine("   <" + temp.ID + " Vo1_min:      " + temp.Vo1min + ";");
                        writer.WriteLine("   <" + temp.ID + " Vo2_min:      " + temp.Vo2min + ";");
                        writer.WriteLine("   <" + temp.ID + " Vo1_max:     " + temp.Vo1max + ";");
                        writer.WriteLine("   <" + temp.ID + " Vo2_max:     " + temp.Vo2max + ";");
                        writer.WriteLine("   <" + temp.ID + " Io1_max:     " + temp.Io1max + ";");
                        writer.WriteLine("   <" + temp.ID + " Io2_max:     " + temp.Io2max + ";");

                        writer.WriteLine("   <" + temp.ID + " Solution_x:  " + temp.SolutionX + ";");
                        writer.WriteLine("   <" + temp.ID + " Solution_y:  " + temp.SolutionY + ";");
                        writer.WriteLine("   <" + temp.ID + " SolutionArea:" + temp.SolutionArea + ";");

                        writer.WriteLine("   <" + temp.ID + " Topology:    " + temp.Topology + ";");
                        writer.WriteLine("   <" + temp.ID + " CType:       " + temp.CType + ";");
                        writer.WriteLine("   <" + temp.ID + " LTSpicePath: " + temp.LTSpicePath + ";");
                        writer.WriteLine("   <" + temp.ID + " LTPCADPath: " + temp.LTPCADPath + ";");

                        writer.WriteLine("   <" + temp.ID + " InputCoord:  " + temp.InputTerminalCoord.X + "&" + temp.InputTerminalCoord.Y + ";");
                        // A Dual has one input point and two output points, all written as X&Y.
                        writer.WriteLine("   <" + temp.ID + " OutputCoord1: " + temp.OutputTerminalCoord1.X + "&" + temp.OutputTerminalCoord1.Y + ";");
                        writer.WriteLine("   <" + temp.ID + " OutputCoord2: " + temp.OutputTerminalCoord2.X + "&" + temp.OutputTerminalCoord2.Y + ";");
                        // The enable status is written under EnableStat1: and EnableStat2:, one per output.
                        writer.WriteLine("   <" + temp.ID + " EnableStat1: " + temp.EnableStatus1 + ";");
                        writer.WriteLine("   <" + temp.ID + " EnableStat2: " + temp.EnableStatus2 + ";");
                        // The isolation status is written once for the whole Dual part, not once
                        // per output.
                        writer.WriteLine("   <" + temp.ID + " Iso_Stat:    " + temp.IsolateStatus + ";");

                        // Need to check before replacing \r\n.
                        if (temp.DualControlComment == null)
                        {
                            writer.WriteLine("   <" + temp.ID + " Comment:     NA;");
                        }
                        else
                        {
                            // DualControlComment is escaped like the other comments before being
                            // written.
                            if (temp.DualControlComment.Contains("\r\n"))
                            {
                                string temp_result = temp.DualControlComment.Replace("\r\n", "-!@#$-");
                                writer.WriteLine("   <" + temp.ID + " Comment:     " + temp_result + ";");
                            }
                            else
                                writer.WriteLine("   <" + temp.ID + " Comment:     " + temp.DualControlComment + ";");
                        }

                        writer.WriteLine("   <" + temp.ID + " Color:       " + temp.OuterRect.Fill.ToString() + ";");
                        writer.WriteLine("   </" + temp.ID + ">;");
                    }

                    else if (currentElement.Name.Contains("Capacitor"))
                    {
                        // Object name and ID
                        Capacitor temp = currentElement as Capacitor;
                        // A Capacitor record has the label, the two net IDs and the children like
                        // the other two-terminal parts, but carries no electrical values.
                        writer.WriteLine("   <" + temp.ID + " Name:        " + temp.LText.Text + ";");
                        if (temp.InputNetID == null)
                            writer.WriteLine("   <" + temp.ID + " InputNetID:  NA;");
                        else
                            writer.WriteLine("   <" + temp.ID + " InputNetID:  " + temp.InputNetID + ";");
                        if (temp.OutputNetID == null)
                            writer.WriteLine("   <" + temp.ID + " OutputNetID:  NA;");
                        else
                            writer.WriteLine("   <" + temp.ID + " OutputNetID:  " + temp.OutputNetID + ";");

                        // Object components
                        if (temp.ChildrenID.Count > 0)
                        {
                            writer.Write("   <" + temp.ID + " ChildrenID:  ");
                            for (int i = 1; i <= temp.ChildrenID.Count; ++i)
                            {
                                if (i == temp.ChildrenID.Count)
                                    writer.WriteLine("'" + temp.ChildrenID[i - 1] + "';");
                                else
                                    writer.Write("'" + temp.ChildrenID[i - 1] + "'&");
                            }
                        }
                        else
                        {
                            writer.WriteLine("   <" + temp.ID + " ChildrenID:  NA;");
                        }
                        writer.WriteLine("   <" + temp.ID + " Top:         " + Canvas.GetTop(temp) + ";");
                        writer.WriteLine("   <" + temp.ID + " Left:        " + Canvas.GetLeft(temp) + ";");
                        writer.WriteLine("   <" + temp.ID + " Height:      " + temp.Height + ";");
                        writer.WriteLine("   <" + temp.ID + " Width:       " + temp.Width + ";");

                        // After placement, only the solution values, the terminal points, the
                        // enable state, the comment and the color are written.
                        writer.WriteLine("   <" + temp.ID + " Solution_x:  " + temp.SolutionX + ";");
                        writer.WriteLine("   <" + temp.ID + " Solution_y:  " + temp.SolutionY + ";");
                        writer.WriteLine("   <" + temp.ID + " SolutionArea:" + temp.SolutionArea + ";");

                        writer.WriteLine("   <" + temp.ID + " InputCoord:  " + temp.InputTerminalCoord.X + "&" + temp.InputTerminalCoord.Y + ";");
                        writer.WriteLine("   <" + temp.ID + " OutputCoord: " + temp.OutputTerminalCoord.X + "&" + temp.OutputTerminalCoord.Y + ";");
                        writer.WriteLine("   <" + temp.ID + " EnableStat:  " + temp.EnableStatus + ";");

                        // Need to check before replacing \r\n.
                        if (temp.CapacitorComment == null)
                        {
                            writer.WriteLine("   <" + temp.ID + " Comment:     NA;");
                        }
                        else
                        {
                            // CapacitorComment is turned into one line with the same -!@#$-
                            // marker.
                            if (temp.CapacitorComment.Contains("\r\n"))
                            {
                                string temp_result = temp.CapacitorComment.Replace("\r\n", "-!@#$-");
                                writer.WriteLine("   <" + temp.ID + " Comment:     " + temp_result + ";");
                            }
                            else
                                writer.WriteLine("   <" + temp.ID + " Comment:     " + temp.CapacitorComment + ";");
                        }

                        writer.WriteLine("   <" + temp.ID + " Color:       " + temp.OuterRect.Fill.ToString() + ";");
                        writer.WriteLine("   </" + temp.ID + ">;");
                    }

                    else if (currentElement.Name.Contains("TextControl"))
                    {
                        // Object name and ID
                        Text_box temp = currentElement as Text_box;
                        // A Text_box record takes Name from the element's Name. It has no net IDs,
                        // no ChildrenID line and no comment line.
                        writer.WriteLine("   <" + temp.ID + " Name:        " + temp.Name + ";");

                        // Object components
                        writer.WriteLine("   <" + temp.ID + " Top:         " + Canvas.GetTop(temp) + ";");
                        // The text box uses the same four placement lines as the components.
                        writer.WriteLine("   <" + temp.ID + " Left:        " + Canvas.GetLeft(temp) + ";");
                        writer.WriteLine("   <" + temp.ID + " Height:      " + temp.Height + ";");
                        writer.WriteLine("   <" + temp.ID + " Width:       " + temp.Width + ";");

                        // Need to check before replacing \r\n.
                        if (temp.MyText.Text.Contains("\r\n"))
                        {
                            // The text content is kept on one line by turning each CRLF into
                            // -!@#$-. The unchanged branch below writes a wider gap after
                            // "Content:" than this branch does.
                            string temp_result = temp.MyText.Text.Replace("\r\n", "-!@#$-");
                            writer.WriteLine("   <" + temp.ID + " Content:     " + temp_result + ";");
                        }
                        else
                            writer.WriteLine("   <" + temp.ID + " Content:       " + temp.MyText.Text + ";");
                        // The font family, weight, style and size are written through their
                        // ToString, for example a weight name such as Bold.
                        writer.WriteLine("   <" + temp.ID + " Family:       " + temp.MyText.FontFamily.ToString() + ";");
                        writer.WriteLine("   <" + temp.ID + " Weight:       " + temp.MyText.FontWeight.ToString() + ";");
                        writer.WriteLine("   <" + temp.ID + " Style:       " + temp.MyText.FontStyle.ToString() + ";");
                        writer.WriteLine("   <" + temp.ID + " Size:       " + temp.MyText.FontSize.ToString() + ";");
                        // The Color of a text box is its foreground brush. For the components
                        // above, Color is the OuterRect fill.
                        writer.WriteLine("   <" + temp.ID + " Color:       " + temp.MyText.Foreground.ToString() + ";");
                        writer.WriteLine("   </" + temp.ID + ">;");
                    }

                    else if (currentElement.Name.Contains("LineComment")
                        && !currentElement.Name.Contains("_Start")
                        && !currentElement.Name.Contains("_Mid")
                        && !currentElement.Name.Contains("_End"))
                    {
                        // Line annotations whose names contain _Start, _Mid or _End are skipped by
                        // the condition above, so only the main line element is written. These
                        // records use the element's Name, not an ID, as the key in every tag.
                        LineArrow temp = currentElement as LineArrow;
                        // The Name appears twice on this line, once as the tag key and once as the
                        // value.
                        writer.WriteLine("   <" + temp.Name + " Name:        " + temp.Name + ";");
                        writer.WriteLine("   <" + temp.Name + " Top:         " + Canvas.GetTop(temp) + ";");
                        writer.WriteLine("   <" + temp.Name + " Left:        " + Canvas.GetLeft(temp) + ";");
                        writer.WriteLine("   <" + temp.Name + " Height:      " + temp.Height + ";");
                        writer.WriteLine("   <" + temp.Name + " Width:       " + temp.Width + ";");

                        // StartCorner is written as the name of its enum value.
                        writer.WriteLine("   <" + temp.Name + " StartCorner: " + temp.StartCorner.ToString() + ";");
                        // The dash pattern is the text form of StrokeDashArray. Thickness and
                        // Color follow, with the stroke brush turned into text by concatenation.
                        writer.WriteLine("   <" + temp.Name + " Pattern:     " + temp.StrokeDashArray.ToString() + ";");
                        writer.WriteLine("   <" + temp.Name + " Thickness:   " + temp.StrokeThickness + ";");
                        // Stroke is not given an explicit ToString. Concatenation calls it anyway,
                        // and a null stroke leaves the value empty.
                        writer.WriteLine("   <" + temp.Name + " Color:       " + temp.Stroke + ";");
                        writer.WriteLine("   </" + temp.Name + ">;");
                    }

                    else if (currentElement.Name.Contains("ArrowComment")
                        && !currentElement.Name.Contains("_Start")
                        && !currentElement.Name.Contains("_Mid")
                        && !currentElement.Name.Contains("_End"))
                    {
                        // An arrow annotation is written like a line annotation, with the same
                        // name exclusions and the Name as the key.
                        LineArrow temp = currentElement as LineArrow;
                        writer.WriteLine("   <" + temp.Name + " Name:        " + temp.Name + ";");
                        writer.WriteLine("   <" + temp.Name + " Top:         " + Canvas.GetTop(temp) + ";");
                        writer.WriteLine("   <" + temp.Name + " Left:        " + Canvas.GetLeft(temp) + ";");
                        writer.WriteLine("   <" + temp.Name + " Height:      " + temp.Height + ";");
                        writer.WriteLine("   <" + temp.Name + " Width:       " + temp.Width + ";");

                        // ArrowSize is the only field that arrow records have and line records
                        // lack. It comes before StartCorner.
                        writer.WriteLine("   <" + temp.Name + " ArrowSize:   " + temp.ArrowSize + ";");
                        writer.WriteLine("   <" + temp.Name + " StartCorner: " + temp.StartCorner.ToString() + ";");
                        writer.WriteLine("   <" + temp.Name + " Pattern:     " + temp.StrokeDashArray.ToString() + ";");
                        writer.WriteLine("   <" + temp.Name + " Thickness:   " + temp.StrokeThickness + ";");
                        writer.WriteLine("   <" + temp.Name + " Color:       " + temp.Stroke + ";");
                        writer.WriteLine("   </" + temp.Name + ">;");
                    }

                    else if (currentElement.Name.Contains("RectangleComment")
                        && !currentElement.Name.Contains("_Start")
                        && !currentElement.Name.Contains("_Mid")
                        && !currentElement.Name.Contains("_End")
                        && !currentElement.Name.Contains("_RectDrag")
                        && !currentElement.Name.Contains("_RectRsz"))
                    {
                        // A rectangle annotation also skips names containing _RectDrag and
                        // _RectRsz, besides _Start, _Mid and _End. It is cast to the WPF shapes
                        // Rectangle.
                        Rectangle temp = currentElement as Rectangle;
                        writer.WriteLine("   <" + temp.Name + " Name:        " + temp.Name + ";");
                        writer.WriteLine("   <" + temp.Name + " Top:         " + Canvas.GetTop(temp) + ";");
                        writer.WriteLine("   <" + temp.Name + " Left:        " + Canvas.GetLeft(temp) + ";");
                        writer.WriteLine("   <" + temp.Name + " Height:      " + temp.Height + ";");
                        writer.WriteLine("   <" + temp.Name + " Width:       " + temp.Width + ";");

                        // A rectangle has no StartCorner or ArrowSize. Its stroke lines follow
                        // placement directly.
                        writer.WriteLine("   <" + temp.Name + " Pattern:     " + temp.StrokeDashArray.ToString() + ";");
                        writer.WriteLine("   <" + temp.Name + " Thickness:   " + temp.StrokeThickness + ";");
                        writer.WriteLine("   <" + temp.Name + " Color:       " + temp.Stroke + ";");
                        // The closing tag of an annotation also uses the Name, matching its
                        // opening key.
                        writer.WriteLine("   </" + temp.Name + ">;");
                    }
                }
                // The tab's closing tag is written only after both passes over its canvas
                // children, so every object record sits inside its tab block.
                writer.WriteLine("</" + tab.ID + ">;");
            }

            // Flush pushes any buffered text to the underlying stream before Close.
            writer.Flush();
            // Closing the StreamWriter also closes the stream under it, so this method ends the
            // caller's use of both.
            writer.Close();
        }
    }
}
