/// <summary>
/// One row of the item table. Allot is the game the item serves (999 VIP play time, 998 trial money, 0 the
/// lobby); Value_1 is its bit in the player's object marks; Name, Range and Info are string-table keys.
/// </summary>
public struct rItemData
{
    public ushort ID;
    public int Kind;
    public int Allot;
    public string Name;
    public string Range;
    public string Info;
    public string Icon;
    public string Mat;
    public int Value_1;
    public int Value_6;
    public int Value_7;
}
