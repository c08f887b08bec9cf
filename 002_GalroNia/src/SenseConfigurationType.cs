namespace GalroNia
{
    /// <summary>
    /// The values of CurrentSensingConfigurationType as the design curves compare them: 0 standard
    /// DCR sensing, 1 sense resistor, 2 DCR sensing with the DC path (ultra-low DCR), 3 sense
    /// resistor with the current limit programmed on the RPROG pin.
    /// </summary>
    public enum SenseConfigurationType : int
    {
        STD_DCR = 0,
        Rsense = 1,
        DCR_Ultra_Low_DCR_Sensing_path = 2,
        Constant_Current_Programmable_ToFB = 3,
    }
}
