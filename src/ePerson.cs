/// <summary>
/// The rows of the player-info panels (Const_Common person lists).
/// </summary>
public enum ePerson
{
    PLAYERID, LV, DIAMOND, MONEY, MONTH, MONTH_B, POINT, STOREPOINT, BETPOINT, WEEKMAXMONEY, WEEKINCOME,
    ONLINETIME, KEEPER1, KEEPER2, KEEPER3, KEEPER4, KEEPER5, KEEPER_MASTER
}
