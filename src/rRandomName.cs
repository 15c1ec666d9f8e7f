/// <summary>
/// Name part entry: a ushort ID, a Kind byte and the name text.
/// </summary>
public struct rRandomName
{
    public ushort ID;
    public byte Kind;           /// <summary>姓或是名</summary>
    public string Name;
}
