/// <summary>
/// One row of the level table (the key is the level): its name, the experience it takes and its icon.
/// </summary>
public struct rLevel
{
    public string Name;
    public int EXP;
    public string LvIconName;
}
