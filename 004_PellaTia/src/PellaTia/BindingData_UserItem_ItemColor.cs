namespace PellaTia
{
    /// <summary>
    /// Indexes into BindingData_UserItem.ItemColor, which is stored as {A, R, G, B}.
    /// </summary>
    public enum BindingData_UserItem_ItemColor
    {
        A = 0,
        R = 1,
        G = 2,
        B = 3
    }
}
