/// <summary>
/// Joker reel pictures, numbered as their sprites (Joker_p_01 is JOKER ... Joker_p_07 is CHERRY), then
/// BONUS; UNLIMIT (99) means no fixed picture, as in eFlowerPic.
/// </summary>
public enum eJokerPic
{
    NONE,
    JOKER, RED7, BAR, REPLAY, BELL, GRAPE, CHERRY, BONUS,
    UNLIMIT = 99
}
