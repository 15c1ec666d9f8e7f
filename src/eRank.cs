/// <summary>
/// A rank row's change, as rRcvRank.RankStatus sends it: 1 up, 2 down.
/// </summary>
public enum eRank
{
    NONE = 0,
    UP = 1,
    DOWN = 2
}
