namespace PellaRen
{
    /// <summary>
    /// A diagram element that can be resized: it keeps its size before and after a resize so the
    /// change can be undone and redone.
    /// </summary>
    public interface IResizable
    {
        double HeightBeforeResize { get; set; }
        double WidthBeforeResize { get; set; }
        double HeightAfterResize { get; set; }
        double WidthAfterResize { get; set; }
    }
}
