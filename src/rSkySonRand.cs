/// <summary>
/// One line result: a prize type, a picture kind, byte multiplier and line, and an int order.
/// </summary>
public struct rSkySonRand
{
    public eSkySonPrize Prize;      /// <summary>單線牌型</summary>
    public eSkySonPic Pic;       /// <summary>圖案種類</summary>
    public byte Rate;           /// <summary>倍數</summary>
    public byte Line;           /// <summary>輪</summary>
    public int Order;           /// <summary>順序</summary>
}
