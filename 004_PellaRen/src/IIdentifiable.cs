namespace PellaRen
{
    /// <summary>
    /// A diagram element found on its canvas by its ID (DesignCanvas.findByID).
    /// </summary>
    public interface IIdentifiable
    {
        string ID { get; set; }
    }
}
