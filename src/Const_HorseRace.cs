// HorseRace使用的參數
public static class Const_HorseRace
{
    // 馬匹數 (獎卡號碼 0-6 共 7 格, 解說有第 7 名)
    public const int Max_HorseCount = 7;
    // 下注格: 0-6 單贏 (1-7 號), 7-27 連贏 (1-2, 1-3 ... 6-7), 線上編號為格子 + 1
    public const int Max_BetSelect = 28;
    // 橫全壓: 該馬的單贏與它和後面號碼的連贏
    public static readonly int[][] HorizontalAllBetIndex =
    {
        new int[] { 0, 7, 8, 9, 10, 11, 12 }, new int[] { 1, 13, 14, 15, 16, 17 }, new int[] { 2, 18, 19, 20, 21 },
        new int[] { 3, 22, 23, 24 }, new int[] { 4, 25, 26 }, new int[] { 5, 27 }, new int[] { 6 }
    };
    // 縱全壓: 該馬的單贏與它和前面號碼的連贏
    public static readonly int[][] VerticalAllBetIndex =
    {
        new int[] { 0 }, new int[] { 1, 7 }, new int[] { 2, 8, 13 }, new int[] { 3, 9, 14, 18 },
        new int[] { 4, 10, 15, 19, 22 }, new int[] { 5, 11, 16, 20, 23, 25 }, new int[] { 6, 12, 17, 21, 24, 26, 27 }
    };
    // 自動押注次數
    public const int AutoModeCount = 10;
    // 發送下注數據間隔 (秒)
    public const float SendBetTime = 1f;
    // 結算後玩家金額更新時間 (秒)
    public const float UpdatePlayerCoinTime = 3f;

    // 速度段數 (rHorseRacingSpeed.Speed1ST ~ Speed20th) 與每段秒數
    public const int Max_SpeedCount = 20;
    /// <summary>
    /// Each of the 20 speed segments lasts this long, so the segments span 20 x 3 = 60 seconds,
    /// past CheckRunEndTime (55) and SaveRePlayDataTime (50).
    /// </summary>
    public const float ChangeTime = 3f;
    // 表單速度 / SpeedRate = 動畫速度
    public const float SpeedRate = 10000f;
    // 動畫時間到此視為跑完
    public const float CheckRunEndTime = 55f;
    // 領先馬到此時間時存下重播資料
    public const float SaveRePlayDataTime = 50f;
    // 全部停止後多久開始重播
    public const float RePlaySetTime = 2f;
    // 名次更新間隔
    public const float UpdateRankTime = 0.5f;
    // 開跑後超過此秒數進入就等下一局
    public const float CheckHalfTime = 40f;

    // 馬的動畫: 0-1 跑, 2-4 待機
    public static readonly string[] HorseAniName = { "Run1", "Run2", "Idle1", "Idle2", "Idle3" };
    // 攝影機動畫
    public const string CameraAniName = "Camera";
    // 結算馬匹材質 (Mat_Horse 內)
    public static readonly string[] BanlanceHorseMatName = { "Horse01", "Horse02", "Horse03", "Horse04", "Horse05", "Horse06", "Horse07" };
    // 背景音樂與音效 (Aud_Background 內)
    public static readonly string[] AudioBackName =
    {
        "BetBackground", "StartBackground", "Bet", "Balance", "Ready", "Bet_Tip", "Last_Tip", "Balance_Tip", "ButtonTip", "UpdateMoney"
    };

    // 解說: eHorseRaceAudioStatus 的數量
    public const int AudioCount = 12;
    // 解說音效名稱開頭, 依種類 (OHorseRaceAudio.GetAudioName)
    public static readonly string[] AudioNameTitle =
    {
        "Word_Open_", "Word_Call_", "Word_Lead_", "Word_Turn_", "Content_", "Num_Fast_", "Num_First_", "Name_First_",
        "Num_Second_", "Name_Second_", "Name_Fast_", "Word_Goal_", "Name_Sixth_", "Word_Win_", "Name_Last_"
    };
    // 解說段落: 每個狀態的種類順序 (OHorseRaceAudio.SetAudioRandom 選 0-3, 4-9, 11-16, 16-19, 20-23, 24-27, 28-31)
    public static readonly int[][] AudioPartKind =
    {
        new int[] { 0, 4 }, new int[] { 1, 4 }, new int[] { 2, 4 }, new int[] { 3, 4 },
        new int[] { 4, 5 }, new int[] { 4, 10 }, new int[] { 4, 6 }, new int[] { 4, 7 }, new int[] { 4, 8 }, new int[] { 4, 9 },
        new int[] { 4, 5 },
        new int[] { 1, 6 }, new int[] { 1, 7 }, new int[] { 1, 8 }, new int[] { 1, 9 }, new int[] { 1, 10 },
        new int[] { 3, 5 }, new int[] { 3, 6 }, new int[] { 3, 7 }, new int[] { 3, 10 },
        new int[] { 11, 6 }, new int[] { 11, 7 }, new int[] { 11, 8 }, new int[] { 11, 9 },
        new int[] { 13, 6 }, new int[] { 13, 7 }, new int[] { 13, 8 }, new int[] { 13, 9 },
        new int[] { 12, 14 }, new int[] { 2, 12 }, new int[] { 2, 14 }, new int[] { 0, 7 }
    };
    // 每個狀態的段落數
    public static readonly int[] AudioPartCount = { 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 };
}
