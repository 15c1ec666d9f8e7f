/// <summary>
/// Mow Cow states in declaration order: NONE 0, WAIT_START 1, BET 2.
/// </summary>
public enum eMowCowStatus
{
    NONE,
    WAIT_START,
    BET
}
