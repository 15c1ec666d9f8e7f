/// <summary>
/// Mahjong requests (sub numbers under eGameType.Mahjong); Eat carries the action code (0 cancel ... 6
/// throw, as OMahjongPlayerAction sends it under 3); the server answers IS_AUTO under 005, Again under 006,
/// EXIT_GAME under 010 (quit) and SHOW_FACE under 011.
/// </summary>
public enum eMahjongCSType
{
    Eat = 3,
    EXIT = 4,
    IS_AUTO = 5,
    Again = 6,
    EXIT_GAME = 10,
    SHOW_FACE = 11
}
