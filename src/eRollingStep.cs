/// <summary>
/// Bonus3 attack state: 0 stopped, 1 attack begins; above START the wheels roll.
/// </summary>
public enum eRollingStep : byte
{
    NONE = 0,
    START = 1,
}
