/// <summary>
/// 遊戲種類: the game numbers of Const_Common.GAMESET (what RoleMgr.GameKind holds); the board
/// games' chip sets (Const_BetChip) go by the same numbers. MowCowSlot is the main number of the
/// MowCow slot's messages (Rcv_042_*).
/// </summary>
public static class eGameKind
{
    public const int Lobby = 1;
    public const int Baccarat = 11;
    public const int SicBo = 12;
    public const int RedDog = 15;
    public const int PushDots = 17;
    public const int FunnyMJ = 18;
    public const int MowCowSlot = 42;
    public const int AskGod = 202;
    public const int Basketball = 203;

    public const int BoardGame_BJ = 10;
    public const int BoardGame_BC = 11;
    public const int BoardGame_DS = 12;
    public const int BoardGame_CF = 13;
    public const int BoardGame_FG = 15;
    public const int BoardGame_DT = 17;
    public const int BoardGame_SH = 20;
}
