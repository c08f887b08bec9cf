using System.Collections.Generic;
using System.Linq;
using PellaRen;
using Xunit;

public class PellaRenTests
{
    private class Step : IDiagramCommand
    {
        private readonly List<string> log;
        public Step(List<string> log, string title, int grouping = 0) { this.log = log; Title = title; Grouping = grouping; }
        public void Execute() => log.Add("do " + Title);
        public void Undo() => log.Add("undo " + Title);
        public void Redo() => log.Add("redo " + Title);
        public string Title { get; set; }
        public int Grouping { get; set; }
    }

    [Fact]
    public void ExecutedChangeIsUndoneThenRedone()
    {
        var log = new List<string>();
        var undoRedo = new UndoRedo();

        undoRedo.Execute(new Step(log, "a"));
        Assert.True(undoRedo.CanUndo);
        Assert.False(undoRedo.CanRedo);

        undoRedo.Undo();
        Assert.False(undoRedo.CanUndo);
        Assert.True(undoRedo.CanRedo);

        undoRedo.Redo();
        Assert.Equal(new[] { "do a", "undo a", "redo a" }, log);
        Assert.Equal("a", undoRedo.UndoCommands.Peek().Title);
        Assert.Empty(undoRedo.RedoCommands);
    }

    [Fact]
    public void UndoTakesTheLatestChangeFirstAndANewChangeDropsWhatWasUndone()
    {
        var log = new List<string>();
        var undoRedo = new UndoRedo();
        undoRedo.Execute(new Step(log, "a"));
        undoRedo.Execute(new Step(log, "b"));

        undoRedo.Undo();
        Assert.Equal("undo b", log.Last());
        undoRedo.Execute(new Step(log, "c"));

        Assert.False(undoRedo.CanRedo);
        undoRedo.Redo();
        Assert.Equal("do c", log.Last());
        Assert.Equal(new[] { "c", "a" }, undoRedo.UndoCommands.Select(c => c.Title));
    }

    [Fact]
    public void UndoAndRedoWithNothingToTakeChangeNothing()
    {
        var log = new List<string>();
        var undoRedo = new UndoRedo();

        undoRedo.Undo();
        undoRedo.Redo();

        Assert.Empty(log);
        Assert.False(undoRedo.CanUndo);
        Assert.False(undoRedo.CanRedo);
    }

    [Fact]
    public void StartingStateIsAStepThatChangesNothing()
    {
        var undoRedo = new UndoRedo();

        undoRedo.Execute(null);

        Assert.Equal(0, undoRedo.UndoCommands.Peek().Grouping);
        undoRedo.Undo();
        Assert.Equal(0, undoRedo.RedoCommands.Peek().Grouping);
    }

    [Fact]
    public void GroupIsUndoneFromItsHighestNumberAndRedoneFromOne()
    {
        // A group is executed numbered 1, 2, 3; undo walks it down from the top of the undo
        // stack and redo walks it up from the top of the redo stack.
        var log = new List<string>();
        var undoRedo = new UndoRedo();
        undoRedo.Execute(new Step(log, "single"));
        for (int i = 1; i <= 3; i++) undoRedo.Execute(new Step(log, "g" + i, i));

        var undone = new List<int>();
        for (int group = undoRedo.UndoCommands.Peek().Grouping; group > 0 && undoRedo.UndoCommands.Peek().Grouping == group; group--)
        {
            undone.Add(group);
            undoRedo.Undo();
        }
        Assert.Equal(new[] { 3, 2, 1 }, undone);
        Assert.Equal("single", undoRedo.UndoCommands.Peek().Title);

        var redone = new List<int>();
        for (int group = 1; undoRedo.CanRedo && undoRedo.RedoCommands.Peek().Grouping == group; group++)
        {
            redone.Add(group);
            undoRedo.Redo();
        }
        Assert.Equal(new[] { 1, 2, 3 }, redone);
        Assert.Equal(new[] { "redo g1", "redo g2", "redo g3" }, log.Skip(log.Count - 3));
    }
}
