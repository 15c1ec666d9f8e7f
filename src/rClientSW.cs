/// <summary>
/// The client's feature switches as the server sends them (read field by field, in this order).
/// </summary>
public struct rClientSW
{
    public bool IOSCheck;
    public bool MyCardSW;
    public bool PayLimitSW;
}
