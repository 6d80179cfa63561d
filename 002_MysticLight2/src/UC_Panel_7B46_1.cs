namespace MysticLight2
{
    /// <summary>
    /// Z370 KRAIT GAMING, laid out as its sibling Z370 SLI PLUS (zones 0-6).
    /// It has no view of its own: the base constructor loads the view of UC_Panel_7B46_2,
    /// and SetStyleEffect is the sibling's.
    /// </summary>
    public class UC_Panel_7B46_1 : UC_Panel_7B46_2
    {
    }
}
