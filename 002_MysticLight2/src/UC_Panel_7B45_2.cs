namespace MysticLight2
{
    /// <summary>
    /// Z370 GAMING PRO CARBON (AC), laid out as its sibling Z370 GAMING CARBON (zones 0-4).
    /// It has no view of its own: the base constructor loads the view of UC_Panel_7B45_1,
    /// and SetStyleEffect is the sibling's.
    /// </summary>
    public class UC_Panel_7B45_2 : UC_Panel_7B45_1
    {
    }
}
