/// <summary>
/// South prizes as the server sends them, numbered as eFlowerPrize's prizes in the same places.
/// </summary>
public enum eSouthPrize
{
    NONE = 0,
    CHERRY = 3, REPLAY = 5, REGUBONUS = 9
}
