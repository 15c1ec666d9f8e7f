/// <summary>
/// Game numbers as the achievements name them (the numbers of Const_Common.GAMESET).
/// </summary>
public static class Constant
{
    public enum GAMETYPE
    {
        MAIN_LOBBY = 1,
        BJ = 10,
        BACCARAT = 11,
        SICBO = 12,
        FISHYROAD = 110,
        FORTUNEWHEEL = 111,
        WU_DE_TI_DE = 112,
    }
}
