/// <summary>
/// Text entry keyed by a ushort ID, holding two strings.
/// </summary>
public struct rString
{
    public ushort ID;
    public string Text;
    public string Text2;
}
