/// <summary>
/// Picks a top bar value: Money 0, SMoney 1, Level 2.
/// </summary>
public enum eTopBarDataKind
{
    Money,
    SMoney,
    Level
}
