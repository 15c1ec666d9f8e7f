/// <summary>
/// What a shown meld is: none, a chow (Eat), a pung (Bump) or a kong (Bar).
/// </summary>
public enum eMahjongPairKind
{
    None = 0,
    Eat, Bump, Bar
}
