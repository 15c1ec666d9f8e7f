/// <summary>
/// South prizes as the server sends them; the codes are the indexes of Const_South.DebugString
/// (0 no win, 1 replay, 3 cherry, 5 regular bonus; the debug window steps them 0 to 6).
/// </summary>
public enum eSouthPrize
{
    NONE = 0,
    REPLAY = 1, CHERRY = 3, REGUBONUS = 5
}
