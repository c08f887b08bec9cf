using System.Collections.Generic;

namespace PellaRen
{
    /// <summary>
    /// A tab's undo/redo service: every diagram change is executed through it, kept for undo,
    /// and an undone change is kept for redo until a new change is executed.
    /// </summary>
    public class UndoRedo
    {
        public Stack<IDiagramCommand> UndoCommands = new Stack<IDiagramCommand>();
        public Stack<IDiagramCommand> RedoCommands = new Stack<IDiagramCommand>();

        public bool CanUndo { get { return UndoCommands.Count > 0; } }
        public bool CanRedo { get { return RedoCommands.Count > 0; } }

        /// <summary>
        /// Executes the command and keeps it for undo. A null command stands for a tab's starting
        /// state: a step that changes nothing, so that nothing null is kept on the stacks.
        /// </summary>
        public void Execute(IDiagramCommand command)
        {
            if (command == null) command = new StartingState();
            command.Execute();
            UndoCommands.Push(command);
            RedoCommands.Clear();
        }

        public void Undo()
        {
            if (UndoCommands.Count == 0) return;
            IDiagramCommand command = UndoCommands.Pop();
            command.Undo();
            RedoCommands.Push(command);
        }

        public void Redo()
        {
            if (RedoCommands.Count == 0) return;
            IDiagramCommand command = RedoCommands.Pop();
            command.Redo();
            UndoCommands.Push(command);
        }

        private class StartingState : IDiagramCommand
        {
            public void Execute() { }
            public void Undo() { }
            public void Redo() { }
            public string Title { get; set; } = "Start";
            public int Grouping { get; set; }
        }
    }
}
