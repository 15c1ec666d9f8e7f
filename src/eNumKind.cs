/// <summary>
/// How an OUINum shows its number: ALL every slot, HIDE nothing while it is 0, LITE the plain number.
/// </summary>
public enum eNumKind
{
    ALL,
    HIDE,
    LITE
}
