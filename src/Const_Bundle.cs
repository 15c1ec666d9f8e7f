/// <summary>
/// Names of the UI bundles (and of the root objects they hold).
/// </summary>
public static class Const_Bundle
{
    public const string Panel_ItemBar = "Panel_ItemBar";
    public const string Panel_Roule = "Panel_Roule";
    public const string Panel_SanGoSlot = "Panel_SanGoSlot";
    public const string Item_SanGoSlot = "Item_SanGoSlot";
}
