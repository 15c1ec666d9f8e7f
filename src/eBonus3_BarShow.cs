/// <summary>
/// San Go bonus 3 attack kinds: 1 to BANNANA have their own effect; BOMB (5) is the lottery kind.
/// </summary>
public enum eBonus3_BarShow
{
    OTHER = 0,
    BANNANA = 4,
    BOMB = 5
}
