/// <summary>
/// Mow Cow reel pictures, numbered as their sprites (MowCow_p_01 is MowCow ... MowCow_p_07 is CHERRY);
/// UNLIMIT (99) means no fixed picture, as in eFlowerPic.
/// </summary>
public enum eMowCowPic
{
    NONE,
    MowCow, RED7, WHITE7, REPLAY, BELL, MELON, CHERRY,
    UNLIMIT = 99
}
