/// <summary>
/// South reel pictures, numbered as their sprites (South_p_01 is SOUTH ... South_p_07 is CHERRY);
/// UNLIMIT (99) means no fixed picture, as in eFlowerPic.
/// </summary>
public enum eSouthPic
{
    NONE,
    SOUTH, BLUE7, RED7, REPLAY, BELL, MELON, CHERRY,
    UNLIMIT = 99
}
