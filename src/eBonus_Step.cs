/// <summary>
/// Bonus2 state: the first roll after InitBonus, then rolls that pay out.
/// </summary>
public enum eBonus_Step : byte
{
    START = 1,
    GETPRIZE = 2,
}
