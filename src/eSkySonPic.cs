/// <summary>
/// Sky Son reel pictures, numbered as their sprites (SkySon_p_01 is RED7 ... SkySon_p_08 is REPLAY);
/// UNLIMIT (99) means no fixed picture, as in eFlowerPic.
/// </summary>
public enum eSkySonPic
{
    NONE,
    RED7, DRAGON, TIGER, BELL, SKYSON, CHERRY, WATERMELON, REPLAY,
    UNLIMIT = 99
}
