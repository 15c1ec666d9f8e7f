// PushDots使用的參數
public static class Const_PushDots
{
    // PushDots錯誤訊息代號, indexed by the server's code (0 success); the table games' codes
    // (Const_Baccarat.ErrMsg).
    public static string[] ErrMsg = Const_Baccarat.ErrMsg;

    /// <summary>
    /// Tile sprites by point: 0 to 9 the tiles, 12 the tile's back.
    /// </summary>
    public static string[] mCardName =
    {
        "Mahjong_00", "Mahjong_01", "Mahjong_02", "Mahjong_03", "Mahjong_04", "Mahjong_05", "Mahjong_06",
        "Mahjong_07", "Mahjong_08", "Mahjong_09", "Mahjong_10", "Mahjong_11", "Mahjong_Back"
    };

    /// <summary>
    /// A round's stages in the order they come.
    /// </summary>
    public enum Stage
    {
        BetTime,
        PushCards,
        OpenCard1,
        OpenCard2,
        Billing
    }
}
