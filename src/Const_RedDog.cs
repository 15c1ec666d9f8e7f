using UnityEngine;

// RedDog使用的參數
public static class Const_RedDog
{
    public static string GAME_PATH = "RedDog/";     // Games/ 下的資料夾

    // 所有音效 (Audios/Aud_Music)
    public static string[] AllAudio =
    {
        "Aud_RDWait", "Aud_RDStart", "Aud_RDChip", "Aud_RDClean", "Aud_RDBack", "Aud_RDEven", "Aud_RD21", "Aud_RD41",
        "Aud_RD51", "Aud_RDWheelShow", "Aud_RDWheelStart", "Aud_RDWheelMove", "Aud_RDCoin", "Aud_RDWin", "Aud_RDTie", "Aud_RDLose"
    };

    /// <summary>
    /// Card id to texture name (as Const_BlackJack.POKER_BJ_Texture); index 0 is the face-down texture.
    /// </summary>
    public static string[] POKER_Texture = Const_BlackJack.POKER_BJ_Texture;

    // 發牌位置: 0 莊家牌堆, 1-2 兩張門牌, 3 第三張, 4 收牌
    public static Vector3[] DealCardPos = { new Vector3(0, 260, 0), new Vector3(-120, 60, 0), new Vector3(120, 60, 0), new Vector3(0, 60, 0), new Vector3(0, 400, 0) };
    // 狗的位置: 0 起點, 1-4 依移動次數
    public static Vector3[] DogPos = { new Vector3(-300, -40, 0), new Vector3(-150, -40, 0), new Vector3(0, -40, 0), new Vector3(150, -40, 0), new Vector3(300, -40, 0) };
    // 籌碼移動: 0 莊家, 1 玩家, 2-4 其他
    public static Vector3[] BetCoinPos = { new Vector3(0, 260, 0), new Vector3(0, -260, 0), new Vector3(-300, -200, 0), new Vector3(300, -200, 0), new Vector3(0, -320, 0) };
    // 和局字的移動
    public static Vector3 Tie_IPos = new Vector3(0, 0, 0);
    public static Vector3 Tie_EPos = new Vector3(0, 120, 0);

    // 拉霸數字 (10 個, 由上往下 60 一格)
    public static Vector3[] SlotRedInitPos = Column(-60, 0);
    public static Vector3[] SlotBlueInitPos = Column(60, 0);
    public static Vector3[] SlotRedNumberPos = Column(-60, 60);
    public static Vector3[] SlotBlueNumberPos = Column(60, 60);

    private static Vector3[] Column(float vX, float vTop)
    {
        Vector3[] vPos = new Vector3[10];
        for (int i = 0; i < vPos.Length; i++)
            vPos[i] = new Vector3(vX, vTop - 60 * i, 0);
        return vPos;
    }

    /// <summary>
    /// A round's stages, numbered as the server's stage codes.
    /// </summary>
    public enum RedDogStage
    {
        None = 0,           // 本局尚未開始
        ReadyGame = 1,      // 重置桌面的準備
        BeginWager = 2,     // 下注開始
        DealAll = 3,        // 下注結束
        DoubleRate = 4,     // 可否加倍
        MeCard = 5,         // 莊家已發出兩張牌
        Open = 6,           // 開牌
        EndGame = 7,        // 比大小結束
    }
}
