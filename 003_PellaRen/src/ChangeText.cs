/*
 * Applies edited text to a symbol as an undoable command. The shown text block and the edit box
 * are both set to the chosen string, the box is hidden, and the string is stored as the symbol's
 * comments. Execute and Redo apply the new text, and Undo applies the old text.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace PellaRen
{
    class ChangeText : IDiagramCommand
    {
        SystemTab tab;
        Symbol part;
        string oldString, newString;
        
        /// <summary>
        /// Build this while the edit box still holds the edited text and the text block still shows
        /// the previous text, because both strings are captured here and never read again.
        /// </summary>
        public ChangeText(SystemTab systemTab, Symbol changeSymbolText)
        {
            tab = systemTab;
            part = changeSymbolText;
            oldString = part.TextBlock.Text;
            newString = part.TextBox.Text;
        }

        #region IDiagramCommand Members

        public void Execute()
        {
            MainWindow.debugWrite("Execute: ChangeText " + part.Type.ToString() + " " + part.ID + "\r\n");
            part.TextBlock.Text = newString;
            // The box is synced to the block so that a later edit starts from the text now shown.
            part.TextBox.Text = part.TextBlock.Text;
            part.TextBlock.Visibility = Visibility.Visible;
            part.TextBox.Visibility = Visibility.Hidden;
            part.comments = newString;
        }

        public void Undo()
        {
            MainWindow.debugWrite("Undo: ChangeText " + part.Type.ToString() + " " + part.ID + "\r\n");
            part.TextBlock.Text = oldString;
            part.TextBox.Text = part.TextBlock.Text;
            part.TextBlock.Visibility = Visibility.Visible;
            part.TextBox.Visibility = Visibility.Hidden;
            part.comments = oldString;
        }

        public void Redo()
        {
            MainWindow.debugWrite("Redo: ChangeText " + part.Type.ToString() + " " + part.ID + "\r\n");
            part.TextBlock.Text = newString;
            part.TextBox.Text = part.TextBlock.Text;
            part.TextBlock.Visibility = Visibility.Visible;
            part.TextBox.Visibility = Visibility.Hidden;
            part.comments = newString;
        }

        public string Title
        {
            get { return "ChangeText " + part.GetType(); }
            set { }
        }

        public int Grouping
        {
            get { return 0; }
            set { }
        }

        #endregion
    }
}
