/*
 * Implements an undoable paste for elements that are expected to be on a SystemTab canvas already.
 * Execute finalises the elements and leaves the selection, while Undo and Redo take them off and
 * put them back. The constructor copies the selected parts and symbols into the command's own
 * collections, so later changes to the selection do not alter what is undone. Redo does not repeat
 * Execute's setup, so the elements keep the hit-test flag and positions Execute gave them.
 */
namespace PellaRen
{
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows;
    using System.Windows.Media.Animation;
    using System.Windows.Threading;
    using System.Collections.ObjectModel;
    
    class Paste : IDiagramCommand
    {
        private SystemTab tab;
        private ObservableCollection<BasePart> parts = new ObservableCollection<BasePart>();
        private ObservableCollection<Symbol> symbols = new ObservableCollection<Symbol>();
        
        public Paste(SystemTab systemTab, ObservableCollection<BasePart> selectedParts, ObservableCollection<Symbol> selectedSymbols)
        {
            tab = systemTab;
            
            foreach (BasePart p in selectedParts)
                parts.Add(p);

            foreach (Symbol s in selectedSymbols)
                symbols.Add(s);
        }

        public void Execute()
        {
            MainWindow.debugWrite("Execute: Paste\r\n");

            // Each pasted part becomes hit-testable, and its left and top fields are read from its
            // Canvas attached position.
            foreach (BasePart p in parts)
            {
                p.IsHitTestVisible = true;
                p.left = System.Windows.Controls.Canvas.GetLeft(p);
                p.top = System.Windows.Controls.Canvas.GetTop(p);
            }

            foreach (Symbol s in symbols)
            {
                s.IsHitTestVisible = true;
                s.left = System.Windows.Controls.Canvas.GetLeft(s);
                s.top = System.Windows.Controls.Canvas.GetTop(s);
            }

            // Switches to Select mode and clears the selection, so the pasted items end up
            // unselected.
            MainWindow.mode = Mode.Select;
            tab.ClearSelectedParts();
        }

        public void Undo()
        {
            MainWindow.debugWrite("Undo: Paste\r\n");

            foreach (BasePart p in parts)
            {
                tab.systemCanvas.Children.Remove(p);
            }

            foreach (Symbol s in symbols)
            {
                tab.systemCanvas.Children.Remove(s);
            }
        }

        /// <summary>
        /// Adds without checking the canvas, so it expects the elements to be off it, as Undo
        /// leaves them.
        /// </summary>
        public void Redo()
        {
            MainWindow.debugWrite("Redo: Paste\r\n");

            foreach (BasePart p in parts)
            {
                tab.systemCanvas.Children.Add(p);
            }

            foreach (Symbol s in symbols)
            {
                tab.systemCanvas.Children.Add(s);
            }
        }

        public string Title
        {
            get { return "Paste"; }
            set { }
        }
        public int Grouping
        {
            get { return 0; }
            set { }
        }
    }
}
