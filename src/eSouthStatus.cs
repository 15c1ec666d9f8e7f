/// <summary>
/// Steps of the South slot's state, numbered 0 to 2 in the order declared.
/// </summary>
public enum eSouthStatus
{
    INIT,
    READY,
    BET
}
