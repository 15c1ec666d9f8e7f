/// <summary>
/// Prize entry: IDs, an object with its int count, group and show byte.
/// </summary>
public struct rPrize
{
    public ushort ID;
    public ushort CachaponID;
    public ushort ObjID;
    public int ObjNum;
    public byte Group;
    public byte Show;
}
