namespace MysticLight2
{
    /// <summary>
    /// Back of the TRIO cards, drawn and animated as the Lightning back.
    /// It has no view of its own: the base constructor loads the view of UC_Panel_1080Ti_Lightning_Back,
    /// and SetStyleEffect is the sibling's.
    /// </summary>
    public class UC_Panel_1080Ti_TRIO_Back : UC_Panel_1080Ti_Lightning_Back
    {
    }
}
