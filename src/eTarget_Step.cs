/// <summary>
/// Bonus3 target state: 0 cannot move, 1 starts moving, 2 stopped.
/// </summary>
public enum eTarget_Step : byte
{
    NONE = 0,
    START = 1,
    STOP = 2,
}
