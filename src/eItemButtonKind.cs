/// <summary>
/// Three item button kinds, numbered 0 to 2 in declaration order.
/// </summary>
public enum eItemButtonKind
{
    Game,
    Limite,
    Other
}
