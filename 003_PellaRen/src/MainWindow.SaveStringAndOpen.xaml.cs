/*
 * Turns a list of diagram elements into the project's text format, and loads such a file back into
 * the window. SaveString writes base parts (each followed by its input, output and aux terminals),
 * then symbols, then wires. Each is a tagged header line followed by tab-indented "Name: value"
 * lines, and most optional values are written only when they differ from those of a newly
 * constructed object. Click_Open lets the user pick an .ltp3 file and hands it to Open, which asks
 * before discarding unsaved work, reads the whole file and passes the text to OpenFromString. The
 * saveIsCurrent and filePath fields link the two paths: Open sets them after loading, depending on
 * whether the file is a template.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.IO;
using System.Xml.Linq;
using Microsoft.Win32;
using System.Windows.Threading;

namespace PellaRen
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Builds one string for the given elements, grouped by kind whatever their input order:
        /// all &lt;BPrt&gt; records (with their &lt;Term&gt; records), then all &lt;Symb&gt;, then
        /// all &lt;Wire&gt;. Wire records refer to base parts and other wires only by the IDs
        /// written in those records' headers.
        /// </summary>
        public string SaveString(List<BaseUIElement> partsToSave)
        {
            // This clone keeps the caller's culture so it can be put back on the thread just
            // before returning.
            System.Globalization.CultureInfo storeCulture = (System.Globalization.CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
            System.Globalization.CultureInfo customCulture = (System.Globalization.CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
            // Doubles are joined into the text with the thread's current culture, so the thread
            // culture is switched rather than formatting each value. With a comma decimal culture,
            // a left of 120.5 would come out as "120,5" and clash with the ", " field separators;
            // with "." it stays "120.5".
            customCulture.NumberFormat.NumberDecimalSeparator = ".";
            System.Threading.Thread.CurrentThread.CurrentCulture = customCulture;
            List<BasePart> partList = new List<BasePart>();
            List<Terminal> terminalList = new List<Terminal>();
            List<Symbol> symbolList = new List<Symbol>();
            List<Wire> wireList = new List<Wire>();

            // Text is built by repeated concatenation; an empty or unmatched input list gives "".
            string toReturn = "";

            // sort into lists
            foreach (BaseUIElement part in partsToSave)
            {
                // Elements are dispatched by their Type tag; an element of any other Type is left
                // out of the output.
                if (part.Type == GeneralType.BasePart)
                {
                    BasePart basepart = part as BasePart;

                    // Only base parts with a positive ID are saved; a part with ID 0 or below is
                    // dropped, along with all of its terminals.
                    if (basepart.ID > 0)
                    {
                        partList.Add(basepart);
                    }
                    
                }
                else if (part.Type == GeneralType.Symbol)
                {
                    Symbol symbol = part as Symbol;
                    symbolList.Add(symbol);
                }
                else if (part.Type == GeneralType.Wire)
                {
                    Wire wire = part as Wire;
                    wireList.Add(wire);
                }
            }

            // convert to strings
            foreach (BasePart part in partList)
            {
                BasePart basePart = part;
                // A throwaway part of the same SubType serves as the reference for defaults. Each
                // optional field below is written only if it differs, so a missing line means the
                // value equals what BasePart(SubType, -1) sets.
                BasePart tempPart = new BasePart(basePart.SubType, -1);
                
                // Header order is SubType, ID, left, top, name, e.g. "<BPrt> {SubType}, 3, 120.5,
                // 40, {name}" for ID 3 at (120.5, 40).
                toReturn += "<BPrt> " + basePart.SubType + ", " + basePart.ID + ", " + basePart.left + ", " + basePart.top + ", " + basePart.name + "\r\n"; 
                // Color, Width and Height are always written, unlike the fields compared against
                // tempPart below.
                toReturn += "\tColor   : " + basePart.color.ToString() + "\r\n";
                toReturn += "\tWidth   : " + basePart.widthThumb.ToString() + "\r\n";
                toReturn += "\tHeight  : " + basePart.heightThumb.ToString() + "\r\n";
                if (basePart.partNumber != tempPart.partNumber)
                {
                    toReturn += "\tPartNumb: " + basePart.partNumber + "\r\n";
                }
                if (basePart.solutionSizex != tempPart.solutionSizex)
                {
                    toReturn += "\tSizeX   : " + basePart.solutionSizex + "\r\n";
                }
                if (basePart.solutionSizey != tempPart.solutionSizey)
                {
                    toReturn += "\tSizeY   : " + basePart.solutionSizey + "\r\n";
                }
                if (basePart.solutionArea != tempPart.solutionArea)
                {
                    toReturn += "\tSizeArea: " + basePart.solutionArea + "\r\n";
                }
                if (basePart.topology != tempPart.topology)
                {
                    toReturn += "\tTopology: " + basePart.topology + "\r\n";
                }
                if (basePart.converterType != tempPart.converterType)
                {
                    toReturn += "\tConvType: " + basePart.converterType + "\r\n";
                }
                if (basePart.powerCADPath != tempPart.powerCADPath)
                {
                    toReturn += "\tCadPath : " + basePart.powerCADPath + "\r\n";
                }
                if (basePart.spicePath != tempPart.spicePath)
                {
                    toReturn += "\tSpcePath: " + basePart.spicePath + "\r\n";
                }
                if (basePart.resistance != tempPart.resistance)
                {
                    toReturn += "\tResstnce: " + basePart.resistance + "\r\n";
                }
                if (basePart.pLossMax != tempPart.pLossMax)
                {
                    toReturn += "\tPLossMax: " + basePart.pLossMax + "\r\n";
                }
                if (basePart.ResistorType != tempPart.ResistorType)
                {
                    toReturn += "\tResType : " + basePart.ResistorType + "\r\n";
                }
                if (basePart.VisualType != tempPart.VisualType)
                {
                    toReturn += "\tVisType : " + basePart.VisualType + "\r\n";
                }
                if (basePart.comments != tempPart.comments)
                {
                    // Line breaks in the comment are replaced by "*^!#" so the whole comment stays
                    // on one line of the record; "a\r\nb" becomes "a*^!#b". Only the "\r\n" pair
                    // is replaced.
                    toReturn += "\tComments: " + basePart.comments.Replace("\r\n", "*^!#") + "\r\n";
                }
                if (basePart.fontSize != tempPart.fontSize)
                {
                    toReturn += "\tFontSize: " + basePart.fontSize + "\r\n";
                }
                if (basePart.fontColor != tempPart.fontColor)
                {
                    toReturn += "\tFontColr: " + basePart.fontColor + "\r\n";
                }
                if (basePart.commentAsLabel != tempPart.commentAsLabel)
                {
                    toReturn += "\tComAsLbl: " + basePart.commentAsLabel + "\r\n";
                }

                // Terminal records carry no ID of their own. They are written right after their
                // part's header and fields, identified by terminalType and terminalNumber, input
                // terminals first.
                foreach (UIElement input in basePart.InputTerminals.Children)
                {
                    Terminal inTerm = (Terminal)input;
                    // The reference terminal is built with the same part, type and number, so any
                    // defaults that depend on those are matched.
                    Terminal inTermTmp = new Terminal(basePart, inTerm.terminalType, inTerm.terminalNumber);

                    toReturn += "<Term> " + inTerm.terminalType + ", " + inTerm.terminalNumber + "\r\n";
                    // NaN compares unequal to everything, including itself, so without the IsNaN
                    // test an unset NaN value would be written on every save; with it, NaN values
                    // are never written.
                    if (!Double.IsNaN(inTerm.vin) && inTerm.vin != inTermTmp.vin)
                    {
                        toReturn += "\tVin     : " + inTerm.vin + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.iin) && inTerm.iin != inTermTmp.iin)
                    {
                        toReturn += "\tIin     : " + inTerm.iin + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.vinMin) && inTerm.vinMin != inTermTmp.vinMin)
                    {
                        toReturn += "\tVinMin  : " + inTerm.vinMin + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.vinMax) && inTerm.vinMax != inTermTmp.vinMax)
                    {
                        toReturn += "\tVinMax  : " + inTerm.vinMax + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.inom) && inTerm.inom != inTermTmp.inom)
                    {
                        toReturn += "\tInom    : " + inTerm.inom + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.ipeak) && inTerm.ipeak != inTermTmp.ipeak)
                    {
                        toReturn += "\tIpeak   : " + inTerm.ipeak + "\r\n";
                    }
                    // loadType has no NaN test; it is written whenever it differs from the
                    // reference terminal's value.
                    if (inTerm.loadType != inTermTmp.loadType)
                    {
                        toReturn += "\tLoadType: " + inTerm.loadType + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.vout) && inTerm.vout != inTermTmp.vout)
                    {
                        toReturn += "\tVout    : " + inTerm.vout + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.iout) && inTerm.iout != inTermTmp.iout)
                    {
                        toReturn += "\tIout    : " + inTerm.iout + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.voutMin) && inTerm.voutMin != inTermTmp.voutMin)
                    {
                        toReturn += "\tVoutMin : " + inTerm.voutMin + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.voutMax) && inTerm.voutMax != inTermTmp.voutMax)
                    {
                        toReturn += "\tVoutMax : " + inTerm.voutMax + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.vDropout) && inTerm.vDropout != inTermTmp.vDropout)
                    {
                        toReturn += "\tDropout : " + inTerm.vDropout + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.ioutMin) && inTerm.ioutMin != inTermTmp.ioutMin)
                    {
                        toReturn += "\tIoutMin : " + inTerm.ioutMin + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.ioutMax) && inTerm.ioutMax != inTermTmp.ioutMax)
                    {
                        toReturn += "\tIoutMax : " + inTerm.ioutMax + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.effNom) && inTerm.effNom != inTermTmp.effNom)
                    {
                        toReturn += "\tNomEff  : " + inTerm.effNom + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.effPeak) && inTerm.effPeak != inTermTmp.effPeak)
                    {
                        toReturn += "\tPeakEff : " + inTerm.effPeak + "\r\n";
                    }
                    // effType is likewise written whenever it differs, with no NaN test.
                    if (inTerm.effType != inTermTmp.effType)
                    {
                        toReturn += "\tEffType : " + inTerm.effType + "\r\n";
                    }
                }
                // Output terminals use exactly the same record layout as inputs; in the text they
                // are told apart only by the terminalType value in the <Term> line.
                foreach (UIElement input in basePart.OutputTerminals.Children)
                {
                    Terminal inTerm = (Terminal)input;
                    Terminal inTermTmp = new Terminal(basePart, inTerm.terminalType, inTerm.terminalNumber);

                    toReturn += "<Term> " + inTerm.terminalType + ", " + inTerm.terminalNumber + "\r\n";
                    if (!Double.IsNaN(inTerm.vin) && inTerm.vin != inTermTmp.vin)
                    {
                        toReturn += "\tVin     : " + inTerm.vin + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.iin) && inTerm.iin != inTermTmp.iin)
                    {
                        toReturn += "\tIin     : " + inTerm.iin + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.vinMin) && inTerm.vinMin != inTermTmp.vinMin)
                    {
                        toReturn += "\tVinMin  : " + inTerm.vinMin + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.vinMax) && inTerm.vinMax != inTermTmp.vinMax)
                    {
                        toReturn += "\tVinMax  : " + inTerm.vinMax + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.inom) && inTerm.inom != inTermTmp.inom)
                    {
                        toReturn += "\tInom    : " + inTerm.inom + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.ipeak) && inTerm.ipeak != inTermTmp.ipeak)
                    {
                        toReturn += "\tIpeak   : " + inTerm.ipeak + "\r\n";
                    }
                    if (inTerm.loadType != inTermTmp.loadType)
                    {
                        toReturn += "\tLoadType: " + inTerm.loadType + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.vout) && inTerm.vout != inTermTmp.vout)
                    {
                        toReturn += "\tVout    : " + inTerm.vout + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.iout) && inTerm.iout != inTermTmp.iout)
                    {
                        toReturn += "\tIout    : " + inTerm.iout + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.voutMin) && inTerm.voutMin != inTermTmp.voutMin)
                    {
                        toReturn += "\tVoutMin : " + inTerm.voutMin + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.voutMax) && inTerm.voutMax != inTermTmp.voutMax)
                    {
                        toReturn += "\tVoutMax : " + inTerm.voutMax + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.vDropout) && inTerm.vDropout != inTermTmp.vDropout)
                    {
                        toReturn += "\tDropout : " + inTerm.vDropout + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.ioutMin) && inTerm.ioutMin != inTermTmp.ioutMin)
                    {
                        toReturn += "\tIoutMin : " + inTerm.ioutMin + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.ioutMax) && inTerm.ioutMax != inTermTmp.ioutMax)
                    {
                        toReturn += "\tIoutMax : " + inTerm.ioutMax + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.effNom) && inTerm.effNom != inTermTmp.effNom)
                    {
                        toReturn += "\tNomEff  : " + inTerm.effNom + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.effPeak) && inTerm.effPeak != inTermTmp.effPeak)
                    {
                        toReturn += "\tPeakEff : " + inTerm.effPeak + "\r\n";
                    }
                    if (inTerm.effType != inTermTmp.effType)
                    {
                        toReturn += "\tEffType : " + inTerm.effType + "\r\n";
                    }
                }
                // Aux terminals follow the outputs, again in the same layout.
                foreach (UIElement input in basePart.AuxTerminals.Children)
                {
                    Terminal inTerm = (Terminal)input;
                    Terminal inTermTmp = new Terminal(basePart, inTerm.terminalType, inTerm.terminalNumber);

                    toReturn += "<Term> " + inTerm.terminalType + ", " + inTerm.terminalNumber + "\r\n";
                    if (!Double.IsNaN(inTerm.vin) && inTerm.vin != inTermTmp.vin)
                    {
                        toReturn += "\tVin     : " + inTerm.vin + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.iin) && inTerm.iin != inTermTmp.iin)
                    {
                        toReturn += "\tIin     : " + inTerm.iin + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.vinMin) && inTerm.vinMin != inTermTmp.vinMin)
                    {
                        toReturn += "\tVinMin  : " + inTerm.vinMin + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.vinMax) && inTerm.vinMax != inTermTmp.vinMax)
                    {
                        toReturn += "\tVinMax  : " + inTerm.vinMax + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.inom) && inTerm.inom != inTermTmp.inom)
                    {
                        toReturn += "\tInom    : " + inTerm.inom + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.ipeak) && inTerm.ipeak != inTermTmp.ipeak)
                    {
                        toReturn += "\tIpeak   : " + inTerm.ipeak + "\r\n";
                    }
                    if (inTerm.loadType != inTermTmp.loadType)
                    {
                        toReturn += "\tLoadType: " + inTerm.loadType + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.vout) && inTerm.vout != inTermTmp.vout)
                    {
                        toReturn += "\tVout    : " + inTerm.vout + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.iout) && inTerm.iout != inTermTmp.iout)
                    {
                        toReturn += "\tIout    : " + inTerm.iout + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.voutMin) && inTerm.voutMin != inTermTmp.voutMin)
                    {
                        toReturn += "\tVoutMin : " + inTerm.voutMin + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.voutMax) && inTerm.voutMax != inTermTmp.voutMax)
                    {
                        toReturn += "\tVoutMax : " + inTerm.voutMax + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.vDropout) && inTerm.vDropout != inTermTmp.vDropout)
                    {
                        toReturn += "\tDropout : " + inTerm.vDropout + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.ioutMin) && inTerm.ioutMin != inTermTmp.ioutMin)
                    {
                        toReturn += "\tIoutMin : " + inTerm.ioutMin + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.ioutMax) && inTerm.ioutMax != inTermTmp.ioutMax)
                    {
                        toReturn += "\tIoutMax : " + inTerm.ioutMax + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.effNom) && inTerm.effNom != inTermTmp.effNom)
                    {
                        toReturn += "\tNomEff  : " + inTerm.effNom + "\r\n";
                    }
                    if (!Double.IsNaN(inTerm.effPeak) && inTerm.effPeak != inTermTmp.effPeak)
                    {
                        toReturn += "\tPeakEff : " + inTerm.effPeak + "\r\n";
                    }
                    if (inTerm.effType != inTermTmp.effType)
                    {
                        toReturn += "\tEffType : " + inTerm.effType + "\r\n";
                    }
                }
            }
            foreach (Symbol symbol in symbolList)
            {
                Symbol tempSym = symbol;
                // A freshly constructed Symbol serves as the reference for the optional fields, as
                // tempPart does for parts.
                Symbol s = new Symbol();
                double tempLeft = Canvas.GetLeft(tempSym);
                tempLeft = Canvas.GetTop(tempSym);

                // After SubType, ID, left and top come p1 and p2, each as an "X,Y" pair with no
                // space. For example, p1 (10, 20.5) and p2 (30, 40) give "…, 10,20.5, 30,40"; the
                // "." decimal separator keeps the inner comma unambiguous.
                toReturn += "<Symb> " + tempSym.SubType + ", " + tempSym.ID + ", " + tempSym.left + ", " + tempSym.top + ", " + tempSym.p1.X + "," + tempSym.p1.Y + ", " + tempSym.p2.X + "," + tempSym.p2.Y + "\r\n";
                if (tempSym.color != s.color)
                {
                    toReturn += "\tColor   : " + tempSym.color + "\r\n";
                }
                if (tempSym.thickness != s.thickness)
                {
                    toReturn += "\tThicknss: " + tempSym.thickness + "\r\n";
                }
                // The dash pattern is written, in its collection text form, only when that text is
                // non-empty and the collection is not equal to a new empty DoubleCollection.
                if (!tempSym.dash.Equals(new DoubleCollection()) && tempSym.dash.ToString() != "")
                {
                    toReturn += "\tDash    : " + tempSym.dash.ToString() + "\r\n";
                }
                // Start and end caps are written only when they differ from the reference symbol's
                // caps.
                if (tempSym.startCap != s.startCap)
                {
                    toReturn += "\tStartcap: " + tempSym.startCap.ToString() + "\r\n";
                }
                if (tempSym.endCap != s.endCap)
                {
                    toReturn += "\tEndcap  : " + tempSym.endCap.ToString() + "\r\n";
                }
                if (tempSym.comments != s.comments)
                {
                    // Symbol comments use the same "*^!#" line-break escape as part comments.
                    toReturn += "\tComments: " + tempSym.comments.Replace("\r\n", "*^!#") + "\r\n";
                }
            }
            foreach (Wire wire in wireList)
            {
                Wire tempWire = wire;
                Wire w = new Wire();
                // The header holds only the wire's ID and its Net value; everything else goes on
                // the indented lines below.
                toReturn += "<Wire> " + tempWire.ID + ", " + tempWire.Net + "\r\n";

                // A connected terminal is written as three lines: owning part ID, terminal type
                // and terminal number. This matches how a terminal is placed in the file, under
                // the <BPrt> with that ID and by its <Term> type and number. The lines are skipped
                // when the terminal equals a new Wire's.
                if (tempWire.StartTerminal != w.StartTerminal)
                {
                    toReturn += "\tSTermPID: " + tempWire.StartTerminal.basePartID + "\r\n";
                    toReturn += "\tSTermTyp: " + tempWire.StartTerminal.terminalType + "\r\n";
                    toReturn += "\tSTermNum: " + tempWire.StartTerminal.terminalNumber + "\r\n";
                }
                if (tempWire.EndTerminal != w.EndTerminal)
                {
                    toReturn += "\tETermPID: " + tempWire.EndTerminal.basePartID + "\r\n";
                    toReturn += "\tETermTyp: " + tempWire.EndTerminal.terminalType + "\r\n";
                    toReturn += "\tETermNum: " + tempWire.EndTerminal.terminalNumber + "\r\n";
                }
                // Connected start wires are listed by ID on one line; IDs 4, 7 and 9 give
                // "\tSWires  : 4, 7, 9". An empty list writes no line at all.
                if (tempWire.StartWires.Count > 0)
                {
                    toReturn += "\tSWires  : ";
                    for (int i = 0; i < tempWire.StartWires.Count; i++)
                    {
                        toReturn += tempWire.StartWires[i].ID;
                        if (i < tempWire.StartWires.Count - 1) // if there is more coming, add the comma, if not, don't
                        {
                            toReturn += ", ";
                        }
                    }
                    toReturn += "\r\n";
                }
                // End wires follow the same layout as start wires, under the "EWires" label.
                if (tempWire.EndWires.Count > 0)
                {
                    toReturn += "\tEWires  : ";
                    for (int i = 0; i < tempWire.EndWires.Count; i++)
                    {
                        toReturn += tempWire.EndWires[i].ID;
                        if (i < tempWire.EndWires.Count - 1) // if there is more coming, add the comma, if not, don't
                        {
                            toReturn += ", ";
                        }
                    }
                    toReturn += "\r\n";
                }

                // Unlike the other optional lines, the Points line is always written, even for a
                // wire with no points, giving just the label and a line break.
                toReturn += "\tPoints  : ";
                Point lastPoint = new Point();
                for (int i = 0; i < tempWire.points.Count; i++)
                {
                    // A point equal to the one before it is skipped, so (1,2),(1,2),(3,4) is
                    // written "(1,2)(3,4)", with no separator between pairs.
                    if (tempWire.points[i] != lastPoint)
                    {
                        toReturn += "(" + tempWire.points[i].X + "," + tempWire.points[i].Y + ")";
                    }
                    lastPoint = tempWire.points[i];
                }
                toReturn += "\r\n";
                
            }

            // The caller's culture is restored only here, after all text has been built, so later
            // formatting on this thread uses the user's settings again.
            System.Threading.Thread.CurrentThread.CurrentCulture = storeCulture;
            return toReturn;
        }

        /// <summary>
        /// Menu handler: lets the user choose an .ltp3 file and opens it as a normal project, not a
        /// template.
        /// </summary>
        public void Click_Open(Object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "ltp3 Files (*.ltp3)|*.ltp3";
            // The dialog starts in filePath only when that names an existing directory; otherwise
            // the dialog picks its own starting folder.
            if (Directory.Exists(filePath))
            {
                openFileDialog.InitialDirectory = filePath;
            }
            if (openFileDialog.ShowDialog() == true)
            {
                // The chosen file is checked to exist before Open is called. Open uses
                // FileMode.Open, which throws for a missing file.
                if (File.Exists(openFileDialog.FileName))
                {
                    // filePath is set before Open is called, so the chosen path is kept in the
                    // window after loading.
                    filePath = openFileDialog.FileName;
                    Open(filePath, false);
                }
            }
        }

        /// <summary>
        /// Loads a project file. With template true, the content is loaded but the project is left
        /// unsaved and not tied to the file's path; with false, the title shows the file name and
        /// the project counts as saved.
        /// </summary>
        public void Open(string openFilePath, bool template)
        {
            string nameWithoutPath;
            if (!template)
            {
                // This cuts the folder off the path and then the ".ltp3" extension, in any case, off
                // the name. For example, "C:\p\demo.ltp3" gives "demo".
                nameWithoutPath = openFilePath.Remove(0, openFilePath.LastIndexOf("\\") + 1);
                int extensionIndex = nameWithoutPath.LastIndexOf(".ltp3", StringComparison.OrdinalIgnoreCase);
                if (extensionIndex >= 0) nameWithoutPath = nameWithoutPath.Remove(extensionIndex, 5);
                // Because ".ltp3" is re-added in lower case, a file named "demo.LTP3" is shown as
                // "[demo.ltp3]". A name without that extension is shown with ".ltp3" appended.
                Title = windowTitle + " - [" + nameWithoutPath + ".ltp3]";
            }

            // When there are unsaved changes, the user must confirm; answering No returns before
            // anything is read, leaving the current diagram in place.
            if (!saveIsCurrent)
            {
                if (MessageBox.Show("Close your current project?", "Warning", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No)
                {
                    return;
                }
            }

            Stream mystream = File.Open(openFilePath, FileMode.Open);
            StreamReader sr = new StreamReader(mystream);
            sr.BaseStream.Position = 0; // start at beginning of stream
            // The whole file is read into one string before parsing. Closing the reader also
            // closes the underlying file stream.
            string openStr = sr.ReadToEnd();
            sr.Close();
            // All parsing and rebuilding of the diagram happens in OpenFromString; this method
            // only supplies the text.
            OpenFromString(openStr);
            // For a template, the project is marked unsaved and filePath is emptied, so the loaded
            // diagram is not linked to the template file. A normal file is marked saved, since the
            // diagram now matches its contents.
            if (template)
            {
                saveIsCurrent = false;
                filePath = "";
            }
            else
                saveIsCurrent = true;
        }
    }
}
