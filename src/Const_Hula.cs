using UnityEngine;

/// <summary>
/// 關於 HulaSlot 的常數
/// </summary>
public static class Const_Hula
{
    #region 　常數 / Constants

    #region 處理狀態

    /// <summary>
    /// 一次下注分為三段進行
    /// </summary>
    public enum SectionState : int
    {
        /// <summary>
        /// 沒在處理(或剛做完)
        /// </summary>
        ESS_None = 0,
        /// <summary>
        /// 開始下注(table_slot_in)送出
        /// </summary>
        ESS_StartSend = 1,
        /// <summary>
        /// 開始下注(table_slot_start)收到
        /// </summary>
        ESS_StartRecv = 2,
        /// <summary>
        /// 下注結束(table_slot_in)送出
        /// </summary>
        ESS_StopSend = 3,
        /// <summary>
        /// 下注結束得到的資料(table_slot_stop)收到
        /// </summary>
        ESS_StopRecv = 4,
    }

    #endregion

    #region 幾種Stage and 幾種Mode summary

    /// <summary>
    /// 幾種Mode
    /// </summary>
    public enum SlotMode : int
    {
        /// <summary>
        /// 一般模式
        /// </summary>
        Kind_Normal = 0,
        /// <summary>
        /// Bonus模式
        /// </summary>
        Kind_Bonus = 1,
    }

    /// <summary>
    /// 幾種Stage summary
    /// </summary>
    public enum SlotStage : int
    {
        /// <summary>
        /// 設定連線畫面接收
        /// 只能設定接收畫面需要的東西，不能接收資料
        /// </summary>
        ESLOT_IDLE = 0,
        /// <summary>
        /// 開始轉動要有的動作
        /// </summary>
        ESLOT_START = 1,
        /// <summary>
        /// 玩家手動停止或時間到停止
        /// </summary>
        ESLOT_RUNNING = 2,
        /// <summary>
        /// 滑輪依序停止後會有的動作
        /// </summary>
        ESLOT_GOAL = 3,
        /// <summary>
        /// 統計贏得的彩金，以及會有的累計動畫
        /// </summary>
        ESLOT_TOTAL = 4,
        /// <summary>
        /// 螞蟻數量表演
        /// </summary>
        ESLOT_CHANGE = 5,
        /// <summary>
        /// 結束會有的動作，自動轉換到IDLE
        /// </summary>
        ESLOT_END = 6,
    }


    #endregion

    /// <summary>圖片材質數量</summary>
    public const int MAX_Bonus_WHEEL = 4;
    /// <summary>滑輪數量上限</summary>
    public const int MAX_WHEEL = 15;
    /// <summary>材質數量上限</summary>
    public const int MAX_Mat_WHEEL = 11;
    /// <summary>獲獎類型數量上限</summary>
    public const int MAX_Prize = 10;
    /// <summary>獲獎線數量上限</summary>
    public const int MAX_Line = 9;
    /// <summary>Bonus 法螞蟻 最小下注金額(與伺服器 1BBdoller 設定相同)</summary>
    public const int MIN_BET_MONEY = 9;

    /// <summary>獎項材質檔名</summary>
    public static string[] WheelMatName = new string[] { "01", "02", "03", "04", "05", "06", "07", "08", "09", "10" };
    /// <summary>獎項圖片檔名</summary>
    public static string[] PrizePICName = new string[] { "50552", "50553", "50554", "50555", "50556", "50557", "50558", "50559", "50560", "50561", "50562" };
    /// <summary>獎項圖片檔名</summary>
    public static string[] PrizePICName2 = new string[] { "50563", "50564" };

    /// <summary>伺服器停止時異常發生原因公告</summary>
    public static string Stop_ErrorSP = "HulaSlot data exception";
    
    #region　獎項類型

    /// <summary>無獎項</summary>
    public const byte P_None = 0;
    /// <summary>螞蟻</summary>
    public const byte P_JackPot = 10;
    /// <summary>葉子</summary>
    public const byte P_Vine = 9;
    /// <summary>黑影</summary>
    public const byte P_EatMan = 8;
    /// <summary>食蟲草</summary>
    public const byte P_Flytrap = 7;
    /// <summary>犀牛</summary>
    public const byte P_Rhino = 6;
    /// <summary>猴子</summary>
    public const byte P_Monkey = 5;
    /// <summary>獅子</summary>
    public const byte P_Lion = 4;
    /// <summary>女孩</summary>
    public const byte P_Girl = 3;
    /// <summary>獵人</summary>
    public const byte P_Hunter = 2;
    /// <summary>百搭 (Wild)</summary>
    public const byte P_WILD = 1;

    #endregion
    #region 動畫重要時間

    #region 下注之間
    /// <summary>
    /// 代幣跳起留下來的時間
    /// </summary>
    public const float CoinJumpTime = 0.800f;
    /// <summary>
    /// 代幣跳起回落的時間
    /// </summary>
    public const float CoinBackTime = 0.800f;
    /// <summary>
    /// [下注之間裡的等待]代幣動畫跑完，等多久接下來
    /// </summary>
    public const float DelagCoinTime = 1.500f;
    #endregion
    
    #region 轉完之後
    /// <summary>
    /// 清楚前需要等待的時間
    /// </summary>
    public const float Time_WaitOnece = 0.100f;
    /// <summary>
    /// 轉盤那裡煙霧動畫時間
    /// </summary>
    public const float Time_ShowSmoke = 0.250f;
    /// <summary>
    /// 煙霧動畫接完訊息彩金表演之間的等待時間
    /// </summary>
    public const float Time_WaitSmoke = 0.150f;
    /// <summary>
    /// 彩金表演時間(包含訊息面板出場時間)
    /// </summary>
    public const float Time_ShowPrize = 1.000f;
    /// <summary>
    /// 彩金累計表演時間
    /// </summary>
    public const float Time_ShowWord = 3.000f;
    /// <summary>
    /// 女孩變成獵人
    /// </summary>
    public const float Time_ShowAllOne = 2.500f;
    #endregion
    #region Bonus之間
    /// <summary>
    /// [透過 HulaBonus 進入一般模式]
    /// 上一個[一般模式] 最後Goal可獲得的獵槍，到此模式收到的[獵人]
    /// </summary>
    public const float Time_inBonusClose = 0.400f;
    /// <summary>
    /// [透過 HulaBonus 進入一般模式]
    /// 轉入一般模式後，讓獵槍出現的時間
    /// </summary>
    public const float Time_inBonusOpen = 2.100f;

    /// <summary>
    /// [透過 HulaBonus 進入一般模式]
    /// 獵槍出現後，按下【下一步】直間就倍清除的時間
    /// </summary>
    public const float Time_inBonusOver = 0.500f;

    /// <summary>
    /// [透過 HulaBonus 離開一般模式]
    /// 離開[一般模式] 獵人開始消失的時間
    /// </summary>
    public const float Time_outBonusClose = 0.380f;
    /// <summary>
    /// [透過 HulaBonus 離開一般模式]
    /// 獵人消失後，進入Bonus轉盤中前的待機時間
    /// </summary>
    public const float Time_outBonusOpen = 0.100f;
    /// <summary>
    /// [透過 HulaBonus 離開一般模式]
    /// 進入Bonus轉盤中前，按下【下一步】直間就倍清除的時間
    /// </summary>
    public const float Time_outBonusOver = 0.200f;


    /// <summary>
    /// [透過 HulaBonus 離開一般模式]
    /// 離開[一般模式]
    /// 獵槍升起時間(包含出現水花)
    /// </summary>
    public const float Time_HunterUP = 0.800f;
    /// <summary>
    /// [透過 HulaBonus 離開一般模式]
    /// 離開[一般模式]
    /// 獵槍升起後，發射子彈時間
    /// </summary>
    public const float Time_HunterShot = 0.600f;
    /// <summary>
    /// [透過 HulaBonus 離開一般模式]
    /// 離開[一般模式]
    /// 獵槍發射子彈後，離開時間
    /// </summary>
    public const float Time_HunterWait = 0.200f;
    /// <summary>
    /// [透過 HulaBonus 離開一般模式]
    /// 離開[一般模式]
    /// 獵槍離開後，讓[女孩卡片]顯示(可視為替代人)
    /// </summary>
    public const float Time_HunterSide = 1.200f;

    #endregion

    #endregion
    
    #endregion
}
