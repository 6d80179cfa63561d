namespace PellaTia
{
    /// <summary>
    /// Party Sync effects, in the order of the style radio buttons (Tag 0 to 8) and
    /// CSyncData.ItemStylesName.
    /// </summary>
    public enum EnumPowerPointStyle
    {
        StyleI_Off = 0,
        StyleI_NoAnimation = 1,
        StyleI_Breathing = 2,
        StyleI_Flashing = 3,
        StyleI_DoubleFlashing = 4,
        StyleI_Random = 5,
        StyleI_PositionSpotlight = 6,
        StyleI_Rainbow = 7,
        StyleI_AudioVolume = 8
    }
}
