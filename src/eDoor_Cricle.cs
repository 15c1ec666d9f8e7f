/// <summary>
/// The two wheels of the San Go Bonus3 door: the outer and the inner one.
/// </summary>
public enum eDoor_Cricle : byte
{
    OUT = 0,
    IN = 1,
}
