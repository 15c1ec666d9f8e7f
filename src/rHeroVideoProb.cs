/// <summary>
/// One row of the hero machine's story table: the weight of a story for a mode, scene and cycle.
/// </summary>
public struct rHeroVideoProb
{
    public byte Mode;
    public byte Scene;
    public byte Cycle;
    public byte Story;
    public int Prob;
}
