/*
 * Implements the load-entry grid attached to one terminal of a part on a system tab: two text
 * boxes for nominal and peak current, and radio buttons choosing which of the two is active. Edits
 * and radio choices are applied by wrapping them in ChangeProperty commands run through the tab's
 * undo/redo stack, after which the tab's undo/redo buttons are refreshed. A right-click offers
 * deletion of the terminal, also as an undoable command, and hovering highlights the terminal's
 * own button and label.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace PellaRen
{
    public partial class LoadInputGrid : Grid
    {
        public SystemTab tab;   //set by terminal when created

        public Terminal terminal = null;

        /// <summary>
        /// Leaves tab and terminal null; the handlers below dereference both, so a grid built this
        /// way needs them assigned before user input arrives.
        /// </summary>
        public LoadInputGrid()
        {
            this.InitializeComponent();
            
        }

        public LoadInputGrid(SystemTab t, Terminal term)
        {       
            this.InitializeComponent();
            tab = t;
            terminal = term;            
        }

        #region Methods Events

        private void RadioButtonLoadClick_Event(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            SelectLoadRadioButton(rb);
        }       

        private void ControlGotFocus_Event(object sender, EventArgs e)
        {
            Type senderType = sender.GetType();

            // The check compares the exact runtime type name, so a control derived from TextBox
            // would not get its text selected.
            if (senderType.Name == "TextBox")
            {
                TextBox t = sender as TextBox;
                t.SelectAll();
            }
        }

        private void ControlLostFocus_Event(object sender, EventArgs e)
        {
            bool flag = false;
            double result;

            Type senderType = sender.GetType();
            if (senderType.Name == "TextBox")
            {
                TextBox t = sender as TextBox;               

                string name = t.Name;                
                string text = t.Text.Trim();

                flag = double.TryParse(t.Text, out result);

                if (name == "TextBoxINom")
                {
                    // A command runs only for non-empty text that parses as a double and differs,
                    // as a string, from the terminal's current value; the box is then reset to
                    // that value either way. Example: with inom 2, typing "abc" runs nothing and
                    // the box shows "2" again, while typing "2.0" differs from "2" as text, so a
                    // command runs even though the number is equal.
                    if (t.Text.Length != 0 && t.Text != terminal.inom.ToString() && flag)
                    {
                        ChangeProperty command = new ChangeProperty(tab, null, terminal, sender);
                        tab.undoRedoStack.Execute(command);
                        tab.UpdateUndoRedoButtons();
                    }
                    this.TextBoxINom.Text = terminal.inom.ToString();	
                    
                }
                else if (name == "TextBoxIPeak")
                {
                    if (t.Text.Length != 0 && t.Text != terminal.ipeak.ToString() && flag)
                    {
                        ChangeProperty command = new ChangeProperty(tab, null, terminal, sender);
                        tab.undoRedoStack.Execute(command);
                        tab.UpdateUndoRedoButtons();
                    }
                    this.TextBoxIPeak.Text = terminal.ipeak.ToString();
                }
            }
        }

        /// <summary>
        /// Sets the radio buttons and highlighting itself, so it can also be called directly to
        /// show a choice, and adds an undoable ChangeProperty only when the terminal's loadType
        /// disagrees with the chosen button: true when switching to INom, false when switching to
        /// IPeak. Choosing the mode that is already active leaves the undo stack unchanged.
        /// </summary>
        public void SelectLoadRadioButton(RadioButton rb)
        {
            if (rb.Name == "RadioButtonINom")
            {                
                //Selection
                this.RadioButtonINom.IsChecked = true;
                this.RadioButtonIPeak.IsChecked = false;
                
                //INom
                this.TextBoxINom.Background = Brushes.PaleTurquoise;
                this.TextBlockINom.FontWeight = FontWeights.Bold;
                this.TextBlockINomUnit.FontWeight = FontWeights.Bold;
                
                //IPeak
                this.TextBoxIPeak.Background = Brushes.White;
                this.TextBlockIPeak.FontWeight = FontWeights.Normal;
                this.TextBlockIPeakUnit.FontWeight = FontWeights.Normal;

                if (terminal.loadType == true)
                {
                    ChangeProperty command = new ChangeProperty(tab, null, terminal, rb);
                    tab.undoRedoStack.Execute(command);
                    tab.UpdateUndoRedoButtons();
                }
            }
            else if (rb.Name == "RadioButtonIPeak")
            {               
                //Selection
                this.RadioButtonIPeak.IsChecked = true;
                this.RadioButtonINom.IsChecked = false;

                //IPeak
                this.TextBoxIPeak.Background = Brushes.PaleTurquoise;
                this.TextBlockIPeak.FontWeight = FontWeights.Bold;
                this.TextBlockIPeakUnit.FontWeight = FontWeights.Bold;
                
                //INom
                this.TextBoxINom.Background = Brushes.White;
                this.TextBlockINom.FontWeight = FontWeights.Normal;
                this.TextBlockINomUnit.FontWeight = FontWeights.Normal;

                if (terminal.loadType == false)
                {
                    ChangeProperty command = new ChangeProperty(tab, null, terminal, rb);
                    tab.undoRedoStack.Execute(command);
                    tab.UpdateUndoRedoButtons();
                }
            }      
        }

        public void StackPanel_MouseRightDown(object sender, EventArgs e)
        {
            // Deletion is offered only when the owning part has more than one input terminal and
            // no wire on the tab's canvas starts or ends at this terminal; otherwise the method
            // returns without opening the menu.
            BasePart bp = tab.FindPartByID(terminal.basePartID) as BasePart;

            //Dont allow the delete if there is only one load terminal
            if (bp.InputTerminals.Children.Count == 1) return;

            foreach (BaseUIElement p in tab.systemCanvas.Children)
            {
                if (p.Type == GeneralType.Wire)
                {
                    Wire toCheck = p as Wire;
                    if (toCheck.StartTerminal == terminal || toCheck.EndTerminal == terminal)
                    {
                        return;
                    }
                }
            }

            //Open the Context Menu          
            this.contextMenuStackPanel.IsOpen = true;
        }

        public void DeleteTerminal(object sender, EventArgs e)
        {
            //Determine Expander's state
            PropertyStackPanel ps = tab.PropertiesExpander.Content as PropertyStackPanel;

            // The properties expander's doubleClickedOpen state is handed to the command along
            // with the terminal.
            DeleteTerminal command = new DeleteTerminal(tab, terminal, ps.doubleClickedOpen);
            tab.undoRedoStack.Execute(command);
            tab.UpdateUndoRedoButtons();

        }

        #endregion

        #region Mouse Events

        /// <summary>
        /// Highlights the terminal's button and label while the pointer is over this grid;
        /// MouseLeave_Event restores the white fill and normal weight.
        /// </summary>
        public void MouseEnter_Event(object sender, EventArgs e)
        {
            terminal.Terminal_ButtonPath.Fill = Brushes.Aqua;                   
            terminal.Terminal_Label.FontWeight = System.Windows.FontWeights.Bold;            
        }

        public void MouseLeave_Event(object sender, EventArgs e)
        {
            terminal.Terminal_ButtonPath.Fill = Brushes.White;                   
            terminal.Terminal_Label.FontWeight = System.Windows.FontWeights.Normal;
        }

        #endregion        
    }
}
