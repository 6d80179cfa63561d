namespace MysticLight2
{
    /// <summary>
    /// Front of the TRIO cards, drawn and animated as the Lightning front.
    /// It has no view of its own: the base constructor loads the view of UC_Panel_1080Ti_Lightning_Front,
    /// and SetStyleEffect is the sibling's.
    /// </summary>
    public class UC_Panel_1080Ti_TRIO_Front : UC_Panel_1080Ti_Lightning_Front
    {
    }
}
