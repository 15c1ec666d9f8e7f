using UnityEngine;

// SicBo使用的參數
public static class Const_SicBo
{
    // SicBo錯誤訊息代號, indexed by the server's code (0 success); the table games' codes
    // (Const_Baccarat.ErrMsg).
    public static string[] ErrMsg = Const_Baccarat.ErrMsg;

    #region Key定義
    public static string ButtonContainer = "Panel_SicBo/SBContainer/ButtonContainer";     // 按鈕容器 (+ language)
    public static string PATH_STAGE_READYGAME = "Panel_SicBo/InfoContainer/Stage/ReadyGame";
    public static string PATH_STAGE_BEGINWAGER = "Panel_SicBo/InfoContainer/Stage/BeginWager";
    public static string PATH_STAGE_SHAKE = "Panel_SicBo/InfoContainer/Stage/Shake";
    public static string PATH_STAGE_OPENDICE = "Panel_SicBo/InfoContainer/Stage/OpenDice";
    public static string PATH_STAGE_ALPHA = "Panel_SicBo/InfoContainer/Stage/Alpha";
    #endregion

    #region 輔助定義參數
    // 座位 i 的玩家資訊面板編號 (名字, 頭像)
    public static int[] PlayerInfo_Index = { 0, 1, 2, 3, 4, 5, 6, 7 };

    // 中獎框: 0 亮, 1 暗
    public static string[] Prize_Light_Box = { "Prize_Light", "Prize_Normal" };

    // 開骰的 2D 骰子
    public static Vector3 Dice_2D_DefaultLocation = Vector3.zero;
    public static Vector3 Dice_2D_ScaleSmall = new Vector3(0.3f, 0.3f, 1f);
    public static Vector3 Dice_2D_ScaleDeOne = Vector3.one;

    // 贏得金額文字的位置
    public static Vector3 PrizeMoney_Label_Location = new Vector3(0, 40, 0);

    // 骰盅動畫曲線
    public static Keyframe[] KeyFrame = { new Keyframe(0f, 0f), new Keyframe(0.5f, 1f), new Keyframe(1f, 0f) };
    #endregion

    /// <summary>
    /// A round's stages, numbered as the server's stage codes.
    /// </summary>
    public enum SBStage
    {
        SBActKind_None = 0,         // 等待遊戲開始(無進行中)
        SBActKind_ReadyGame = 1,    // 倒數準備
        SBActKind_BeginWager = 2,   // 開始下注
        SBActKind_ShakeDice = 3,    // 搖骰
        SBActKind_OpenDice = 4,     // 開骰
        SBActKind_EndGame = 5,      // 一局遊戲結束
    }
}
