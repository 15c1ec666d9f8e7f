/// <summary>
/// Sky Son prizes as the server sends them; NONE and ZERO are both no win; ZERO, BIGBONUS and REGUBONUS are
/// numbered as in eFlowerPrize.
/// </summary>
public enum eSkySonPrize
{
    NONE = 0,
    CHERRY, CENTERCHERRY, CONFIRMCHERRY, BELL, CENTERBELL, CONFIRMYI, ZERO, BIGBONUS, REGUBONUS
}
