namespace GalroNia
{
    /// <summary>
    /// A number paired with its difference from a target, as ranked by the curve-fit key selectors.
    /// </summary>
    public class NumberDifferencePair<TNumber, TDifference>
    {
        public TNumber number { get; set; }
        public TDifference difference { get; set; }
    }
}
