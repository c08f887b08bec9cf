/*
 * Contract for undoable diagram edits: Execute applies a change, Undo reverts it, Redo reapplies
 * it.
 */
using System.Windows;
using System.Windows.Controls;

namespace PellaRen
{
    public interface IDiagramCommand
    {
        void Execute();
        void Undo();
        void Redo();
        string Title { get; set; }
        int Grouping { get; set; }
    }
}
