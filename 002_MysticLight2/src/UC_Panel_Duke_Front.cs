namespace MysticLight2
{
    /// <summary>
    /// Front of the single-face cards (10DE-V2/V3 and PELRAVEL-V2 IDs); bSingleSide fills it white.
    /// It has no view of its own: the base constructor loads the view of UC_Panel_1080Ti_Gaming_Back,
    /// and SetStyleEffect is the sibling's.
    /// </summary>
    public class UC_Panel_Duke_Front : UC_Panel_1080Ti_Gaming_Back
    {
    }
}
