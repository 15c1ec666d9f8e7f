/// <summary>A sport bet's sides: the index of rBetKind.TeamData (home first).</summary>
public enum BetIndex
{
    PlayerA = 0,
    PlayerB = 1
}
