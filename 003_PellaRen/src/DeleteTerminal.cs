/*
 * Removes one terminal from a part as an undoable command and keeps the part's numbering, layout,
 * calculations, properties panel and wires consistent. The constructor resolves the owning part
 * and records every wire touching any terminal of the same kind on that part. Execute and Redo
 * remove the terminal and close the gap in numbering, and Undo reopens the gap and puts it back.
 * Each path then resets calculation state, refreshes the properties panel, re-lays out the
 * terminals and moves the recorded wires.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace PellaRen
{
    class DeleteTerminal : IDiagramCommand
    {
        SystemTab tab;
        BasePart part;
        Terminal terminalToDelete;
        /// <summary>
        /// Filled once by the constructor and reused by Execute, Undo and Redo, so a wire attached
        /// after construction is not moved by this command.
        /// </summary>
        List<Wire> partWires = new List<Wire>();
        /// <summary>
        /// This value is written back to the properties panel's flag after every refresh.
        /// </summary>
        bool doubleClickedOpen;

        public DeleteTerminal(SystemTab systemTab, Terminal terminal, bool doubleClickedPropertiesExpander)
        {
            tab = systemTab;            
            // The lookup must yield a BasePart. Otherwise part is null and the scan below throws
            // once a wire end is compared with part.ID.
            part = tab.FindPartByID(terminal.basePartID) as BasePart;
            terminalToDelete = terminal;
            doubleClickedOpen = doubleClickedPropertiesExpander;

            // The foreach casts every canvas child to BaseUIElement, so all children must
            // implement it. Wires match by part ID and terminal kind, not by terminal number.
            // Deleting Input 2 therefore also collects wires on Inputs 1 and 3, whose positions
            // may shift after renumbering.
            foreach (BaseUIElement element in tab.systemCanvas.Children)
                if (element.SubType == SubType.Wire)
                {
                    Wire wire = (element as Wire);
                    // Either end of a wire can be unattached, so each end is checked for null
                    // first.
                    if (wire.StartTerminal != null)
                        if (wire.StartTerminal.basePartID == this.part.ID && wire.StartTerminal.terminalType == terminalToDelete.terminalType) // only wires connected to this part and its dragged terminal
                            partWires.Add(wire as Wire);
                    if (wire.EndTerminal != null)
                        if (wire.EndTerminal.basePartID == this.part.ID && wire.EndTerminal.terminalType == terminalToDelete.terminalType) // only wires connected to this part and its dragged terminal
                            partWires.Add(wire as Wire);
                }
        }

        #region IDiagramCommand Members

        public void Execute()
        {
            MainWindow.debugWrite("Execute: DeleteTerminal " + terminalToDelete.terminalType + terminalToDelete.terminalNumber + " from " + part.Type.ToString() + " " + part.ID + " \r\n");

            // ui manipulation
            #region
            // remove dragged terminal
            if (terminalToDelete.terminalType == Terminal.TerminalIO.Input)
            {
                // Terminals are numbered from 1 within each kind. Removing one moves every higher
                // number down by one: with inputs 1, 2, 3, deleting 2 leaves 1 and 2 (the old 3).
                // The removed terminal keeps its own number, and Undo uses that number to find its
                // slot.
                part.InputTerminals.Children.Remove((UIElement)terminalToDelete);
                foreach (Terminal otherTerminal in part.InputTerminals.Children)
                    if (otherTerminal.terminalNumber > terminalToDelete.terminalNumber)
                        otherTerminal.terminalNumber--;
            }
            else if (terminalToDelete.terminalType == Terminal.TerminalIO.Output)
            {
                part.OutputTerminals.Children.Remove((UIElement)terminalToDelete);
                // Each removed output raises the bottom margin of the power-loss and efficiency
                // labels by 16. Undo subtracts the same 16, so the two must stay in step.
                part.TextBlockPowerLoss.Margin = new Thickness(part.TextBlockPowerLoss.Margin.Left, part.TextBlockPowerLoss.Margin.Top, part.TextBlockPowerLoss.Margin.Right, part.TextBlockPowerLoss.Margin.Bottom + 16);
                part.TextBlockEfficiency.Margin = new Thickness(part.TextBlockEfficiency.Margin.Left, part.TextBlockEfficiency.Margin.Top, part.TextBlockEfficiency.Margin.Right, part.TextBlockEfficiency.Margin.Bottom + 16);
                foreach (Terminal otherTerminal in part.OutputTerminals.Children)
                    if (otherTerminal.terminalNumber > terminalToDelete.terminalNumber)
                        otherTerminal.terminalNumber--;
            }
            else if (terminalToDelete.terminalType == Terminal.TerminalIO.Aux)
            {
                part.AuxTerminals.Children.Remove((UIElement)terminalToDelete);
                foreach (Terminal otherTerminal in part.AuxTerminals.Children)
                    if (otherTerminal.terminalNumber > terminalToDelete.terminalNumber)
                        otherTerminal.terminalNumber--;
            }

            // Calculation state is reset because the part's set of terminals has changed.
            tab.ResetCalculationVariables();

            // Content must be a PropertyStackPanel, or properties is null and the next line
            // throws. The refresh runs with the flag cleared. Afterwards the flag is set to the
            // value captured at construction, not to the value it held before.
            PropertyStackPanel properties = tab.PropertiesExpander.Content as PropertyStackPanel;
            properties.doubleClickedOpen = false;
            tab.UpdatePropertiesExpander(part, new EventArgs());
            properties.doubleClickedOpen = doubleClickedOpen;
            #endregion


            // update terminal positions
            #region
            part.AdjustTerminals();
            // Wires are updated after AdjustTerminals so that they follow the re-laid-out terminal
            // positions.
            foreach (Wire wire in partWires)
                tab.UpdateWireTerminalLocation(wire);       // update wire coordinates
            #endregion
        }

        /// <summary>
        /// Reverses Execute within each kind. Numbers at or above the deleted one move up first,
        /// then the terminal goes back at index number − 1. Example: remaining 1, 2 and a deleted
        /// terminal numbered 2 gives the old 2 becoming 3 and an insert at index 1. This needs the
        /// child order to still match the numbering.
        /// </summary>
        public void Undo()
        {
            MainWindow.debugWrite("Execute: DeleteTerminal " + terminalToDelete.terminalType + terminalToDelete.terminalNumber + " from " + part.Type.ToString() + " " + part.ID + " \r\n");

            // ui manipulation
            #region
            // re-add dragged terminal
            if (terminalToDelete.terminalType == Terminal.TerminalIO.Input)
            {
                foreach (Terminal otherTerminal in part.InputTerminals.Children)
                    if (otherTerminal.terminalNumber >= terminalToDelete.terminalNumber)
                        otherTerminal.terminalNumber++;
                // Insert throws if terminalNumber − 1 exceeds the child count, so Undo must run on
                // the state Execute left.
                part.InputTerminals.Children.Insert(terminalToDelete.terminalNumber-1, (UIElement)terminalToDelete);
            }
            else if (terminalToDelete.terminalType == Terminal.TerminalIO.Output)
            {
                foreach (Terminal otherTerminal in part.OutputTerminals.Children)
                    if (otherTerminal.terminalNumber >= terminalToDelete.terminalNumber)
                        otherTerminal.terminalNumber++;
                part.OutputTerminals.Children.Insert(terminalToDelete.terminalNumber - 1, (UIElement)terminalToDelete);
                part.TextBlockPowerLoss.Margin = new Thickness(part.TextBlockPowerLoss.Margin.Left, part.TextBlockPowerLoss.Margin.Top, part.TextBlockPowerLoss.Margin.Right, part.TextBlockPowerLoss.Margin.Bottom - 16);
                part.TextBlockEfficiency.Margin = new Thickness(part.TextBlockEfficiency.Margin.Left, part.TextBlockEfficiency.Margin.Top, part.TextBlockEfficiency.Margin.Right, part.TextBlockEfficiency.Margin.Bottom - 16);
            }
            else if (terminalToDelete.terminalType == Terminal.TerminalIO.Aux)
            {
                foreach (Terminal otherTerminal in part.AuxTerminals.Children)
                    if (otherTerminal.terminalNumber >= terminalToDelete.terminalNumber)
                        otherTerminal.terminalNumber++;
                part.AuxTerminals.Children.Insert(terminalToDelete.terminalNumber-1, (UIElement)terminalToDelete);
            }

            tab.ResetCalculationVariables();

            PropertyStackPanel properties = tab.PropertiesExpander.Content as PropertyStackPanel;
            properties.doubleClickedOpen = false;
            tab.UpdatePropertiesExpander(part, new EventArgs());
            properties.doubleClickedOpen = doubleClickedOpen;
            #endregion


            // update terminal positions
            #region
            part.AdjustTerminals();
            foreach (Wire wire in partWires)
                tab.UpdateWireTerminalLocation(wire);       // update wire coordinates
            #endregion
        }

        /// <summary>
        /// Same steps as Execute without the debug line. The terminal's stored number still matches
        /// its slot, because Undo reinserted it there.
        /// </summary>
        public void Redo()
        {
            // ui manipulation
            #region
            // remove dragged terminal
            if (terminalToDelete.terminalType == Terminal.TerminalIO.Input)
            {
                part.InputTerminals.Children.Remove((UIElement)terminalToDelete);
                foreach (Terminal otherTerminal in part.InputTerminals.Children)
                    if (otherTerminal.terminalNumber > terminalToDelete.terminalNumber)
                        otherTerminal.terminalNumber--;
            }
            else if (terminalToDelete.terminalType == Terminal.TerminalIO.Output)
            {
                part.OutputTerminals.Children.Remove((UIElement)terminalToDelete);
                part.TextBlockPowerLoss.Margin = new Thickness(part.TextBlockPowerLoss.Margin.Left, part.TextBlockPowerLoss.Margin.Top, part.TextBlockPowerLoss.Margin.Right, part.TextBlockPowerLoss.Margin.Bottom + 16);
                part.TextBlockEfficiency.Margin = new Thickness(part.TextBlockEfficiency.Margin.Left, part.TextBlockEfficiency.Margin.Top, part.TextBlockEfficiency.Margin.Right, part.TextBlockEfficiency.Margin.Bottom + 16);
                foreach (Terminal otherTerminal in part.OutputTerminals.Children)
                    if (otherTerminal.terminalNumber > terminalToDelete.terminalNumber)
                        otherTerminal.terminalNumber--;
            }
            else if (terminalToDelete.terminalType == Terminal.TerminalIO.Aux)
            {
                part.AuxTerminals.Children.Remove((UIElement)terminalToDelete);
                foreach (Terminal otherTerminal in part.AuxTerminals.Children)
                    if (otherTerminal.terminalNumber > terminalToDelete.terminalNumber)
                        otherTerminal.terminalNumber--;
            }

            tab.ResetCalculationVariables();

            PropertyStackPanel properties = tab.PropertiesExpander.Content as PropertyStackPanel;
            properties.doubleClickedOpen = false;
            tab.UpdatePropertiesExpander(part, new EventArgs());
            properties.doubleClickedOpen = doubleClickedOpen;
            #endregion


            // update terminal positions
            #region
            part.AdjustTerminals();
            foreach (Wire wire in partWires)
                tab.UpdateWireTerminalLocation(wire);       // update wire coordinates
            #endregion
        }

        public string Title
        {
            // GetType gives the part's runtime type, so the title names the concrete part class.
            get { return "Delete " + part.GetType(); }
            set { }
        }

        public int Grouping
        {
            // Fixed at 0, and the setter ignores writes, as Title's setter does.
            get { return 0; }
            set { }
        }

        #endregion
    }
}
