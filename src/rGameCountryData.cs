/// <summary>
/// One row of the game country table: a game's unlock level (DownLoad), its icon kind and its room kind.
/// </summary>
public struct rGameCountryData
{
    public byte GameKind;
    public byte DownLoad;
    public byte IconKind;
    public byte RegKind;
}
