/// <summary>
/// Slot entry mapping an ID to object and gift IDs and an int quantity.
/// </summary>
public struct rTrunSlot
{
    public ushort ID;
    public ushort OBJID;
    public ushort GIFTID;
    public int Quantity;
}
