/*
 * Backs a tab item that edits one terminal's output-side properties inside a SystemTab: text boxes
 * for voltage, current and efficiency limits, two radio buttons choosing nominal or peak
 * efficiency, and a label that can delete the terminal. Each accepted edit is wrapped in a
 * ChangeProperty or DeleteTerminal command, run through the owning tab's undoRedoStack, and
 * followed by UpdateUndoRedoButtons so the undo controls match the stack. After each edit attempt
 * the box is rewritten from the terminal's field, so the terminal, not the box, holds the value.
 * Hovering the tab highlights the terminal drawn on the canvas.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace PellaRen
{
    public partial class OutputTab : TabItem
    {
        /// <summary>
        /// Owning system tab; it supplies the undo/redo stack, the canvas searched for wires, the
        /// part lookup and the property panel.
        /// </summary>
        public SystemTab tab;
        /// <summary>
        /// Terminal whose values the boxes show and edit; every handler dereferences it, so both
        /// fields must be set before any handler runs, which the parameterless constructor does not
        /// do.
        /// </summary>
        public Terminal terminal = null;
        
        public OutputTab()
        {
            this.InitializeComponent();
        }
        public OutputTab( SystemTab t, Terminal term )
        {
            this.InitializeComponent();
            this.tab       = t;
            this.terminal  = term;
        }
        
        /*     ______      ________ _   _ _______ 
         *    |  ____\ \    / /  ____| \ | |__   __|
         *    | |__   \ \  / /| |__  |  \| |  | |   
         *    |  __|   \ \/ / |  __| | . ` |  | |   
         *    | |____   \  /  | |____| |\  |  | |   
         *    |______|   \/   |______|_| \_|  |_|  
         *
         *     _    _          _   _ _____  _      ______ _____   _____ 
         *    | |  | |   /\   | \ | |  __ \| |    |  ____|  __ \ / ____|
         *    | |__| |  /  \  |  \| | |  | | |    | |__  | |__) | (___  
         *    |  __  | / /\ \ | . ` | |  | | |    |  __| |  _  / \___ \ 
         *    | |  | |/ ____ \| |\  | |__| | |____| |____| | \ \ ____) |
         *    |_|  |_/_/    \_\_| \_|_____/|______|______|_|  \_\_____/ */
        // event handlers for all the textbox controls on the property tab
        private void ControlGotFocus_Event(object sender, EventArgs e)
        {
            // Compares the exact runtime type name, so only plain TextBox instances match, not
            // subclasses of it.
            Type type = sender.GetType();
            if ( type.Name == "TextBox" )
            {
                TextBox textBox = sender as TextBox;
                // Selecting everything on focus lets typed input replace the old value instead of
                // being inserted into it.
                textBox.SelectAll();
            }
        }
        private void ControlLostFocus_Event( object sender, EventArgs e )
        {
            bool doubleParse = false;
            double temp;
            
            Type type = sender.GetType();
            if ( type.Name == "TextBox" )
            {
                TextBox textBox = sender as TextBox;
                string boxName = textBox.Name;
                // The trimmed text is written back before parsing, so " 3.3 " becomes "3.3" both
                // in the box and in the comparisons below.
                textBox.Text = textBox.Text.Trim();
                // temp is discarded; the parse only decides whether the text is numeric.
                doubleParse = Double.TryParse( textBox.Text, out temp );

                // Every branch follows one pattern: a command runs only when the text is
                // non-empty, numeric and differs from the field's current ToString form. With vout
                // 2.0 (shown as "2"), typing "3.3" runs a command, while "2", "abc" or an empty
                // box do not.
                if ( boxName == "TextBoxVout" )
                {
                    if ( textBox.Text.Length != 0 && textBox.Text != terminal.vout.ToString() && doubleParse )
                    {
                        // The sender box is handed to ChangeProperty with the terminal, and
                        // running it through undoRedoStack rather than writing the field directly
                        // puts the edit on the tab's undo history.
                        ChangeProperty expVoltage = new ChangeProperty( tab, null, terminal, sender );
                        tab.undoRedoStack.Execute( expVoltage );
                        tab.UpdateUndoRedoButtons();
                    }
                    // Always rewrites the box from the field, so a rejected entry reverts and an
                    // accepted one shows whatever the terminal now stores.
                    textBox.Text = terminal.vout.ToString();
                }
                else if ( boxName == "TextBoxVoutMin" )
                {
                    if ( textBox.Text.Length != 0 && textBox.Text != terminal.voutMin.ToString() && doubleParse )
                    {
                        ChangeProperty expVoltageMin = new ChangeProperty( tab, null, terminal, sender );
                        tab.undoRedoStack.Execute( expVoltageMin );
                        tab.UpdateUndoRedoButtons();
                    }
                    textBox.Text = terminal.voutMin.ToString();
                }
                else if ( boxName == "TextBoxVoutMax" )
                {
                    if ( textBox.Text.Length != 0 && textBox.Text != terminal.voutMax.ToString() && doubleParse )
                    {
                        ChangeProperty voltageMax = new ChangeProperty( tab, null, terminal, sender );
                        tab.undoRedoStack.Execute( voltageMax );
                        tab.UpdateUndoRedoButtons();
                    }
                    textBox.Text = terminal.voutMax.ToString();
                }
                else if ( boxName == "TextBoxLDOVDropout" )
                {
                    // Same pattern for the LDO dropout voltage; the branches differ only in the
                    // box name and the field compared and rewritten.
                    if ( textBox.Text.Length != 0 && textBox.Text != terminal.vDropout.ToString() && doubleParse )
                    {
                        ChangeProperty vDropout = new ChangeProperty( tab, null, terminal, sender );
                        tab.undoRedoStack.Execute( vDropout );
                        tab.UpdateUndoRedoButtons();
                    }
                    textBox.Text = terminal.vDropout.ToString();
                }
                else if ( boxName == "TextBoxLDOIoutMin" )
                {
                    // This box is checked against and refilled from ioutMin.
                    if ( textBox.Text.Length != 0 && textBox.Text != terminal.ioutMin.ToString() && doubleParse )
                    {
                        ChangeProperty expCurrentMin = new ChangeProperty( tab, null, terminal, sender );
                        tab.undoRedoStack.Execute( expCurrentMin );
                        tab.UpdateUndoRedoButtons();
                    }
                    textBox.Text = terminal.ioutMin.ToString();
                }
                else if ( boxName == "TextBoxIoutMax" )
                {
                    if ( textBox.Text.Length != 0 && textBox.Text != terminal.ioutMax.ToString() && doubleParse )
                    {
                        ChangeProperty ioutMax = new ChangeProperty( tab, null, terminal, sender );
                        tab.undoRedoStack.Execute( ioutMax );
                        tab.UpdateUndoRedoButtons();
                    }
                    textBox.Text = terminal.ioutMax.ToString();
                }
                else if ( boxName == "TextBoxEffNom" )
                {
                    // The nominal and peak efficiency boxes stay editable whichever of the two the
                    // radio buttons currently select.
                    if ( textBox.Text.Length != 0 && textBox.Text != terminal.effNom.ToString() && doubleParse )
                    {
                        ChangeProperty effNom = new ChangeProperty( tab, null, terminal, sender );
                        tab.undoRedoStack.Execute( effNom );
                        tab.UpdateUndoRedoButtons();
                    }
                    textBox.Text = terminal.effNom.ToString();
                }
                else if ( boxName == "TextBoxEffPeak" )
                {
                    if ( textBox.Text.Length != 0 && textBox.Text != terminal.effPeak.ToString() && doubleParse )
                    {
                        ChangeProperty effPeak = new ChangeProperty( tab, null, terminal, sender );
                        tab.undoRedoStack.Execute( effPeak );
                        tab.UpdateUndoRedoButtons();
                    }
                    textBox.Text = terminal.effPeak.ToString();
                }
            }
        }
        private void RadioButtonEffClick_Event( object sender, EventArgs e )
        {
            // Both radio buttons share this handler; the cast relies on the sender being a
            // RadioButton.
            RadioButton radioButton = sender as RadioButton;
            this.SelectEffRadioButton( radioButton );
        }

        /// <summary>
        /// Sets both buttons explicitly instead of relying on grouping, highlights the selected
        /// efficiency box in PaleTurquoise with bold labels, and restores the other to white with
        /// normal weight.
        /// </summary>
        public void SelectEffRadioButton( RadioButton rb )
        {
            if ( rb.Name == "RadioButtonEffNom" )
            {
                this.RadioButtonEffNom.IsChecked     = true;
                this.RadioButtonEffPeak.IsChecked    = false;
                this.TextBoxEffNom.Background       = Brushes.PaleTurquoise;
                this.TextBlockEffNom.FontWeight     = FontWeights.Bold;
                this.TextBlockEffNomUnit.FontWeight = FontWeights.Bold;
                this.TextBoxEffPeak.Background      = Brushes.White;
                this.TextBlockEffPeak.FontWeight    = FontWeights.Normal;
                this.TextBlockEffPeakUnit.FontWeight= FontWeights.Normal;
                
                // effType true means peak, so a command is pushed only when the terminal is still
                // on peak; choosing the option already in effect adds no undo entry.
                if ( terminal.effType )
                {
                    ChangeProperty effType = new ChangeProperty( tab, null, terminal, rb );
                    tab.undoRedoStack.Execute( effType );
                    tab.UpdateUndoRedoButtons();
                }
            }
            else if ( rb.Name == "RadioButtonEffPeak" )
            {
                this.RadioButtonEffPeak.IsChecked     = true;
                this.RadioButtonEffNom.IsChecked      = false;
                this.TextBoxEffPeak.Background        = Brushes.PaleTurquoise;
                this.TextBlockEffPeak.FontWeight      = FontWeights.Bold;
                this.TextBlockEffPeakUnit.FontWeight  = FontWeights.Bold;
                this.TextBoxEffNom.Background         = Brushes.White;
                this.TextBlockEffNom.FontWeight       = FontWeights.Normal;
                this.TextBlockEffNomUnit.FontWeight   = FontWeights.Normal;
                
                // Mirror case: the command runs only if the terminal is currently on nominal.
                if ( !terminal.effType )
                {
                    ChangeProperty effType = new ChangeProperty( tab, null, terminal, rb );
                    tab.undoRedoStack.Execute( effType );
                    tab.UpdateUndoRedoButtons();
                }
            }
        }
        /// <summary>
        /// Opens the delete menu on right-click only when deletion is allowed: the part must keep
        /// more than one output terminal, and no wire may start or end at this terminal.
        /// </summary>
        public void Label_MouseRightDown( object sender, EventArgs e )
        {
            // user is trying to delete a single terminal from a part
            BasePart bp = tab.FindPartByID( terminal.basePartID ) as BasePart;
            // A part's last output terminal cannot be deleted, so the menu stays closed.
            if ( bp.OutputTerminals.Children.Count == 1 )
            {
                return;
            }
            // check if the terminal is connected to a wire
            foreach ( BaseUIElement bui in tab.systemCanvas.Children )
            {
                // Every canvas child is scanned; a wire touching this terminal at either end
                // blocks deletion.
                if ( bui.Type == GeneralType.Wire )
                {
                    Wire w = bui as Wire;
                    if ( w.StartTerminal == this.terminal || w.EndTerminal == this.terminal )
                    {
                        return;
                    }
                }
            }
            this.contextMenuLabel.IsOpen = true;
        }   
        /// <summary>
        /// Menu handler that performs the deletion as a DeleteTerminal command on the undo stack.
        /// </summary>
        public void DeleteTerminal( object sender, EventArgs e )
        {
            // get the state of the property tab
            PropertyStackPanel psp = tab.PropertiesExpander.Content as PropertyStackPanel;
            // The property panel's doubleClickedOpen state is captured into the command together
            // with the terminal.
            DeleteTerminal deleteTerminal = new DeleteTerminal( tab, this.terminal, psp.doubleClickedOpen );
            tab.undoRedoStack.Execute( deleteTerminal );
            tab.UpdateUndoRedoButtons();
        }

        /// <summary>
        /// Hovering the tab highlights the matching terminal on the canvas; MouseLeave restores the
        /// white fill and normal label weight.
        /// </summary>
        public void MouseEnter_Event( object sender, EventArgs e )
        {
            this.terminal.Terminal_ButtonPath.Fill = Brushes.Aqua;
            this.terminal.Terminal_Label.FontWeight = FontWeights.Bold;
        }
        public void MouseLeave_Event( object sender, EventArgs e )
        {
            this.terminal.Terminal_ButtonPath.Fill = Brushes.White;  
            this.terminal.Terminal_Label.FontWeight = FontWeights.Normal;
        }
    }
}
