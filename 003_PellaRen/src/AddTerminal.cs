/*
 * Adds an input, output or aux terminal to a part as an undoable diagram command. Before anything
 * changes, the constructor collects every canvas wire whose start or end terminal belongs to the
 * part and has the same terminal kind. Execute asks the part to create the terminal and keeps that
 * object, so Undo and Redo remove and re-add the very same terminal in the matching panel. After
 * each step the tab's calculation variables are reset, the terminal label is refreshed, the
 * properties expander is rebuilt for the part, and the collected wires are rerouted.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace PellaRen
{
    class AddTerminal : IDiagramCommand
    {
        private SystemTab tab;
        private BasePart part;
        /// <summary>
        /// Set by Execute; Undo and Redo work on this object, so Execute must run before either of
        /// them.
        /// </summary>
        private Terminal terminal;
        private Terminal.TerminalIO terminalType;
        /// <summary>
        /// The properties panel's doubleClickedOpen value as passed in; it is written back to the
        /// panel after every expander refresh.
        /// </summary>
        private bool doubleClickedOpen;
        /// <summary>
        /// A snapshot taken in the constructor; wires attached to the part after construction are
        /// not in it and are not rerouted.
        /// </summary>
        private List<Wire> partWires = new List<Wire>();

        public AddTerminal(SystemTab systemTab, BasePart addPart, Terminal.TerminalIO termType, bool doubleClickedPropertiesExpander)
        {
            this.tab = systemTab;
            this.part = addPart;
            this.terminalType = termType;
            this.doubleClickedOpen = doubleClickedPropertiesExpander;

            // Check if this part has any wires attached to it.
            Wire wire;
            // Each canvas child is cast to BaseUIElement by the foreach, so every child is
            // expected to be one.
            foreach (BaseUIElement element in tab.systemCanvas.Children)
            {
                if (element.SubType == SubType.Wire)
                {
                    wire = element as Wire;
                    if (wire.StartTerminal != null)
                    {
                        // A wire matches only when both the part ID and the terminal kind agree; a
                        // wire with both ends on this part's terminals of this kind is added twice
                        // and is rerouted twice.
                        if ((wire.StartTerminal.basePartID == this.part.ID) && (wire.StartTerminal.terminalType == this.terminalType))
                        {
                            partWires.Add(wire);
                        }
                    }
                    if (wire.EndTerminal != null)
                    {
                        if ((wire.EndTerminal.basePartID == this.part.ID) && (wire.EndTerminal.terminalType == this.terminalType))
                        {
                            partWires.Add(wire);
                        }
                    }
                }
            } // End foreach.
        } // End constructor.

        public void Execute()
        {
            MainWindow.debugWrite("Execute: AddTerminal " + this.terminalType + " to " + this.part.Type + " " + this.part.ID + " \r\n");

            // The terminal type selects which Add method builds the terminal; the returned object
            // is kept for Undo and Redo.
            if ((this.terminalType == Terminal.TerminalIO.Input))
            {
                this.terminal = this.part.AddInputTerminal();
            }
            else if (this.terminalType == Terminal.TerminalIO.Output)
            {
                this.terminal = this.part.AddOutputTerminal();
            }
            else if (this.terminalType == Terminal.TerminalIO.Aux)
            {
                this.terminal = this.part.AddAuxTerminal();
            }

            // Update workspace calculations due to terminal changes.
            tab.ResetCalculationVariables();
            // The label is refreshed after the calculation reset so it reflects the new terminal
            // set.
            this.terminal.UpdateTerminalLabel();

            // Do not expand power loss input labels propertiesExpander.
            PropertyStackPanel panel = tab.PropertiesExpander.Content as PropertyStackPanel;
            // The flag is cleared only around the expander rebuild. Afterwards it takes the
            // constructor's value rather than whatever the panel held before.
            panel.doubleClickedOpen = false;
            tab.UpdatePropertiesExpander(part, new EventArgs());
            panel.doubleClickedOpen = this.doubleClickedOpen;

            // Keep attached wires from overlapping added terminal
            foreach (Wire wire in partWires)
            {
                // Repositions each snapshot wire, because adding a terminal shifts where the
                // existing terminals sit.
                tab.UpdateWireTerminalLocation(wire);
            }
        }

        public void Undo()
        {
            MainWindow.debugWrite("Undo: AddTerminal " + this.terminalType + " to " + this.part.Type + " " + this.part.ID + " \r\n");

            if (this.terminalType == Terminal.TerminalIO.Input)
            {
                // Removes the exact terminal instance created by Execute, not a new one.
                this.part.InputTerminals.Children.Remove(terminal);
            }
            else if (this.terminalType == Terminal.TerminalIO.Output)
            {
                this.part.OutputTerminals.Children.Remove(terminal);
                // Removing an output terminal raises the bottom margins of the power loss and
                // efficiency text blocks by 16, and Redo lowers them by the same amount. A bottom
                // margin of 4 goes to 20 on Undo and back to 4 on Redo.
                this.part.TextBlockPowerLoss.Margin = new Thickness(part.TextBlockPowerLoss.Margin.Left, part.TextBlockPowerLoss.Margin.Top, part.TextBlockPowerLoss.Margin.Right, part.TextBlockPowerLoss.Margin.Bottom + 16);
                this.part.TextBlockEfficiency.Margin = new Thickness(part.TextBlockEfficiency.Margin.Left, part.TextBlockEfficiency.Margin.Top, part.TextBlockEfficiency.Margin.Right, part.TextBlockEfficiency.Margin.Bottom + 16);
            }
            else if (this.terminalType == Terminal.TerminalIO.Aux)
            {
                this.part.AuxTerminals.Children.Remove(terminal);
            }

            // Adjust terminals to remove white space to the right of last terminal.
            this.part.AdjustTerminals();

            // Update workspace calculations due to terminal changes.
            tab.ResetCalculationVariables();
            // The label of the removed terminal is still refreshed against the reset calculation
            // state.
            this.terminal.UpdateTerminalLabel();

            // Do not expand power loss input labels propertiesExpander.
            PropertyStackPanel panel = tab.PropertiesExpander.Content as PropertyStackPanel;
            panel.doubleClickedOpen = false;

            // Undo selects the part and opens its properties expander so the change is visible.
            // Execute refreshes the expander but neither selects the part nor expands it.
            List<BaseUIElement> element = new List<BaseUIElement>();
            element.Add(part as BaseUIElement);
            tab.SelectParts(element);
            tab.UpdatePropertiesExpander(part, new EventArgs());
            tab.PropertiesExpander.IsExpanded = true;

            panel.doubleClickedOpen = this.doubleClickedOpen;

            // Keep attached wires from overlapping removed terminal
            foreach (Wire wire in partWires)
            {
                tab.UpdateWireTerminalLocation(wire);
            }
        }

        public void Redo()
        {
            MainWindow.debugWrite("Redo: AddTerminal " + this.terminalType + " to " + this.part.Type + " " + this.part.ID + " \r\n");

            if (this.terminalType == Terminal.TerminalIO.Input)
            {
                // Re-adds the same terminal object that Undo removed, to the panel for its kind.
                this.part.InputTerminals.Children.Add(this.terminal);
            }
            else if (this.terminalType == Terminal.TerminalIO.Output)
            {
                this.part.OutputTerminals.Children.Add(this.terminal);
                // The counterpart of Undo's +16, restoring the text block margins to their
                // pre-Undo values.
                this.part.TextBlockPowerLoss.Margin = new Thickness(part.TextBlockPowerLoss.Margin.Left, part.TextBlockPowerLoss.Margin.Top, part.TextBlockPowerLoss.Margin.Right, part.TextBlockPowerLoss.Margin.Bottom - 16);
                this.part.TextBlockEfficiency.Margin = new Thickness(part.TextBlockEfficiency.Margin.Left, part.TextBlockEfficiency.Margin.Top, part.TextBlockEfficiency.Margin.Right, part.TextBlockEfficiency.Margin.Bottom - 16);
            }
            else if (terminalType == Terminal.TerminalIO.Aux)
            {
                this.part.AuxTerminals.Children.Add(this.terminal);
            }

            // Adjust terminals to remove white space to the right of last terminal.
            this.part.AdjustTerminals();

            // Update workspace calculations due to terminal changes.
            tab.ResetCalculationVariables();
            this.terminal.UpdateTerminalLabel();

            // Do not expand power loss input labels propertiesExpander.
            PropertyStackPanel panel = tab.PropertiesExpander.Content as PropertyStackPanel;
            panel.doubleClickedOpen = false;

            List<BaseUIElement> element = new List<BaseUIElement>();
            element.Add(part as BaseUIElement);
            // Like Undo, Redo selects the part and expands the properties panel before the flag is
            // restored.
            tab.SelectParts(element);
            tab.UpdatePropertiesExpander(part, new EventArgs());
            tab.PropertiesExpander.IsExpanded = true;

            panel.doubleClickedOpen = this.doubleClickedOpen;

            // Keep attached wires from overlapping added terminal
            foreach (Wire wire in partWires)
            {
                // The same snapshot of wires is rerouted, so the positions match those after
                // Execute.
                tab.UpdateWireTerminalLocation(wire);
            }
        }

        public string Title
        {
            get
            {
                // Named after the part's runtime type, not the terminal, for example "Add
                // PellaRen.BasePart" for a plain BasePart.
                return "Add " + part.GetType().ToString();
            }
            set
            {
                // Value not real.
            }
        }

        public int Grouping
        {
            get
            {
                // The getter returns 0 whatever was assigned.
                return 0;
            }
            set
            {
                // Value not real.
            }
        }
    }
}
