namespace GalroNia
{
    /// <summary>
    /// The current sense element; configtype carries the numbers of CurrentSensingConfigurationType
    /// (0 RC network across the inductor DCR, 1 sense resistor, 2 DCR network with the DC path).
    /// </summary>
    public class SenseElement
    {
        public enum configtype : int
        {
            SeriesDCRsense = 0,
            RsenseSeriesWithSw = 1,
            InductorDirectLDCR = 2,
        }
    }
}
