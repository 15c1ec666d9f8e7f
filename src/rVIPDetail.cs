/// <summary>
/// Selectable VIP detail row with a name and an info text.
/// </summary>
public struct rVIPDetail
{
    public bool IsSelect;
    public string Name;
    public string Info;
}
