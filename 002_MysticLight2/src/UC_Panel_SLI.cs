namespace MysticLight2
{
    /// <summary>
    /// The SLI bridge (item type S01): one lit zone, painted in the chosen colour and animated as
    /// the single-zone card back. It has no view of its own: the base constructor loads the view
    /// of UC_Panel_1080Ti_Gaming_Back, and SetStyleEffect is that panel's.
    /// </summary>
    public class UC_Panel_SLI : UC_Panel_1080Ti_Gaming_Back
    {
    }
}
