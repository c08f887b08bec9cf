using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PellaRen;
using Xunit;

public class PellaRenTests
{
    /// <summary>
    /// Records every call in the shared log, so tests can check both which calls were made and in
    /// what order.
    /// </summary>
    private class Step : IDiagramCommand
    {
        private readonly List<string> log;
        public Step(List<string> log, string title) { this.log = log; Title = title; }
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
        Assert.Single(undoRedo.UndoCommands);
        Assert.Empty(undoRedo.RedoCommands);

        undoRedo.Undo();
        Assert.Empty(undoRedo.UndoCommands);
        Assert.Single(undoRedo.RedoCommands);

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

        Assert.Empty(undoRedo.RedoCommands);
        // The redo stack is empty here, so Redo must do nothing and the last log entry stays "do
        // c".
        undoRedo.Redo();
        Assert.Equal("do c", log.Last());
        // Newest first: c sits above a, and b was dropped when c was executed.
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
        Assert.Empty(undoRedo.UndoCommands);
        Assert.Empty(undoRedo.RedoCommands);
    }

    [Fact]
    public void StartingStateIsAStepThatChangesNothing()
    {
        var undoRedo = new UndoRedo();

        // A null command still adds one undo entry, with Grouping 0, that Undo moves to the redo
        // stack.
        undoRedo.Execute(null);

        Assert.Equal(0, undoRedo.UndoCommands.Peek().Grouping);
        undoRedo.Undo();
        Assert.Equal(0, undoRedo.RedoCommands.Peek().Grouping);
    }

    [Fact]
    public void StartUpResolverPassesOnAnAssemblyNamedWithoutCulture()
    {
        // Looked up by name through reflection, so renaming the handler breaks this test only when
        // it runs.
        var resolve = typeof(AssemblyLoadingStartup).GetMethod("OnResolveAssembly", BindingFlags.NonPublic | BindingFlags.Static);

        // Null tells the runtime this handler did not resolve the assembly.
        Assert.Null(resolve.Invoke(null, new object[] { null, new ResolveEventArgs("NotEmbedded") }));
    }
}
