/// <summary>
/// Joker states in declaration order: WAIT 0, BET 1, ANIM_END 2.
/// </summary>
public enum eJokerStatus
{
    WAIT,
    BET,
    ANIM_END
}
