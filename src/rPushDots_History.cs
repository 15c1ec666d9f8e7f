/// <summary>
/// One history row: left and right mahjong bytes plus three result bytes.
/// </summary>
public struct rPushDots_History
{
    public byte Mahjong_L;
    public byte Mahjong_R;

    public byte Result1;
    public byte Result2;
    public byte Result3;
}
