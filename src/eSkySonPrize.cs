/// <summary>
/// Sky Son prizes; NONE and ZERO are both no win.
/// </summary>
public enum eSkySonPrize
{
    NONE,
    CHERRY, CENTERCHERRY, CONFIRMCHERRY, BELL, CENTERBELL, CONFIRMYI, ZERO, BIGBONUS, REGUBONUS
}
