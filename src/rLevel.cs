/// <summary>
/// One row of the level table: the level's name (the key is the level).
/// </summary>
public struct rLevel
{
    public string Name;
}
