/// <summary>
/// One row of the hero machine's mode table: from a mode (eHeroMode) and a prize, the weights of the next
/// four modes.
/// </summary>
public struct rHeroMode
{
    public byte NowMode;
    public byte Prize;
    public int NewModeProb1;
    public int NewModeProb2;
    public int NewModeProb3;
    public int NewModeProb4;
}
