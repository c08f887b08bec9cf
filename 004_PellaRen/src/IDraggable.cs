namespace PellaRen
{
    /// <summary>
    /// A diagram element that can be moved: it keeps its position before and after a drag so the
    /// move can be undone and redone.
    /// </summary>
    public interface IDraggable
    {
        double TopBeforeDrag { get; set; }
        double LeftBeforeDrag { get; set; }
        double TopAfterDrag { get; set; }
        double LeftAfterDrag { get; set; }
    }
}
