/// <summary>
/// Two shine states in declaration order: Dark is 0, Shine is 1.
/// </summary>
public enum eShineKind
{
    Dark,
    Shine
}
