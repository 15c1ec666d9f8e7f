/// <summary>
/// Sky Son states numbered from 0: None, then IDLE 1, then BET 2.
/// </summary>
public enum eSkySonStatus
{
    None,
    IDLE,
    BET
}
