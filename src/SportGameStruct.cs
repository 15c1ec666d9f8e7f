using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 送至GS的資訊
/// </summary>
public class rBetKind
{
    /// <summary>
    /// 沒開出來的盤面／取消比賽 (不用下注)
    /// </summary>
    public bool IsNoBet;       
    public byte PlayKind;      // 玩法(獨贏/讓分/大小)
    public int BetTotal;      // 下注總額
    public double Let;
    public rTeamData[] TeamData;

    /// <summary>
    /// Both team slots are created here, so callers can write TeamData[0] and TeamData[1] without
    /// null checks.
    /// </summary>
    public rBetKind()
    {
        TeamData = new rTeamData[2];
        for (int aIndex = 0; aIndex < TeamData.Length; aIndex++)
        {
            TeamData[aIndex] = new rTeamData();
        }

        BetTotal = 0;
        PlayKind = 0;
        Let = 0;

        IsNoBet = false;
    }
}

/// <summary>
/// 送至GS的資訊
/// </summary>
public class rBetKindAry
{
    /// <summary>
    /// The array always has three slots, but each entry starts as null and must be assigned before
    /// its fields are read.
    /// </summary>
    public rBetKind[] BetKind;

    public rBetKindAry()
    {
        // Only the array is allocated here; no rBetKind objects are created.
        BetKind = new rBetKind[3];
    }
}

/// <summary>
/// 送至GS的資訊
/// </summary>
public class rSendRoundDataToGS
{
    public int ActID;              // 賭盤編號
    public byte StatusKind;         // 賽事狀態(正常/取消比賽)
    public byte BallKind;           // 球種
    public DateTime StartTime;      // 開始時間
    public byte HTeam;              // 主隊名稱
    public byte VTeam;              // 客隊名稱
    public int BetUnit;            // 單位金額
    public rBetKindAry BetKind;        // 玩法
    /// <summary>
    /// StartTime starts as default(DateTime), which is DateTime.MinValue, so a value never set from
    /// server data can be told apart.
    /// </summary>
    public rSendRoundDataToGS()
    {
        ActID = 0;
        StatusKind = 0;
        BallKind = 0;
        BetUnit = 0;
        StartTime = default(DateTime);
        HTeam = 0;
        VTeam = 0;
        // The nested BetKind holder is created up front, but its three entries are still null (see
        // rBetKindAry).
        BetKind = new rBetKindAry();
    }
}

/// <summary>
/// 投注內容資訊
/// </summary>
public class rSportGameBuyInfo
{
    public bool Select;          // 是否被選擇
    public byte SelectIndex;      // 選擇Kind的Index
    public byte BallKind;         // 球種
    public byte Kind;             // 玩法種類
    public int ActID;            // 表演ID
    public int BetMoney;         // 投注金額

    public string HTeam;          // 主隊
    public string VTeam;          // 客隊
    public string StartTime;      // 開始時間
    public string Rate0;          // 陣營1
    public string Rate1;          // 陣營2
    public double Odds0;          // 賠率1
    public double Odds1;          // 賠率2

    /// <summary>
    /// The default values match Reset(), so a reused object and a new one hold the same state.
    /// </summary>
    public rSportGameBuyInfo()
    {
        Select = false;
        HTeam = string.Empty;
        VTeam = string.Empty;
        StartTime = string.Empty;
        Rate0 = string.Empty;
        Rate1 = string.Empty;
        Odds0 = 0;
        Odds1 = 0;
        Kind = 0;
        ActID = 0;
        BallKind = 0;
        SelectIndex = 0;
    }

    /// <summary>
    /// This clears the selection so the object can be reused. BetMoney is not touched here.
    /// </summary>
    public void Reset()
    {
        Select = false;
        HTeam = string.Empty;
        VTeam = string.Empty;
        StartTime = string.Empty;
        Rate0 = string.Empty;
        Rate1 = string.Empty;
        Odds0 = 0;
        Odds1 = 0;
        Kind = 0;
        ActID = 0;
        BallKind = 0;
        SelectIndex = 0;
    }

}
/// <summary>
/// 全盤與讓分盤
/// </summary>
public class rSportGameBuyItem
{
    public UILabel DateTime;        // 賽期標題
    public UILabel TeamA;           // 主隊
    public UILabel TeamB;           // 客隊
    public UILabel Odds0;           // 賠率
    public UILabel Odds1;           // 賠率
    public UILabel TypePlayA;       // 玩法的區分
    public UILabel TypePlayB;       // 玩法的區分
    public GameObject Shine;

    /// <summary>
    /// These label references start empty and must be bound to scene objects before use.
    /// </summary>
    public rSportGameBuyItem()
    {
        DateTime = null;
        TeamA = null;
        TeamB = null;
        Odds0 = null;
        Odds1 = null;
        Shine = null;
        TypePlayA = null;
        TypePlayB = null;
    }
}
public class rWebNBAPacket
{
    public rResult Result;
    public rWebNBAData[] NBA;
}
public class rWebNBAData
{
    public string Desc;
    public string TeamA_Name;
    public int TeamA_Score;
    public string TeamB_Name;
    public int TeamB_Score;

    /// <summary>
    /// Text fields start as empty strings, not null, so they can be shown or joined before the
    /// packet is filled in.
    /// </summary>
    public rWebNBAData()
    {
        Desc = string.Empty;
        TeamA_Name = string.Empty;
        TeamA_Score = 0;
        TeamB_Name = string.Empty;
        TeamB_Score = 0;
    }
}
/// <summary>
/// 三種玩法分別呈現
/// </summary>
public class rSprotGameItem
{
    public GameObject Item;
    public bool SetFinish;       // 是否設定完成
    public byte PlayKind;         // 玩法

    public UILabel Type;        // 玩法標題

    public UISprite Select0;     // 選擇的質感0
    public UISprite Select1;     // 選擇的質感1
    /// <summary>
    /// 全盤項目比分
    /// </summary>
    public UILabel TypeScore0;  // 選擇陣營
    /// <summary>
    /// 讓分盤項目比分
    /// </summary>
    public UILabel TypeScore1;  // 選擇陣營
    /// <summary>
    /// 全盤項目賠率
    /// </summary>
    public UILabel Odds0;       // 全盤賠率
    /// <summary>
    /// 讓分盤項目賠率
    /// </summary>
    public UILabel Odds1;       // 讓分盤賠率

    /// <summary>
    /// All UI references start as null. SetFinish stays false until the item has been filled in.
    /// </summary>
    public rSprotGameItem()
    {
        Item = null;
        Type = null;
        Select0 = null;
        Select1 = null;
        TypeScore0 = null;
        TypeScore1 = null;
        Odds0 = null;
        Odds1 = null;
        SetFinish = false;
        PlayKind = 0;
    }

}
/// <summary>
/// 比分情報
/// </summary>
public class rSportGameTeamScore
{
    public int ID;        // 項目的ID
    public byte IsATeam;    // 是否為左邊陣營
    public string TeamName;   // 陣營名稱
    public string GameTime;   // 比賽時間
    public int Score;        // 比賽比分

    /// <summary>
    /// Text fields start as empty strings, not null.
    /// </summary>
    public rSportGameTeamScore()
    {
        TeamName = string.Empty;
        Score = 0;
        GameTime = string.Empty;
        ID = 0;
        IsATeam = 0;
    }
    /// <summary>
    /// 取得新的team數值
    /// </summary>
    /// <param name="vTeamName"></param>
    /// <param name="vScore"></param>
    public rSportGameTeamScore(string vTeamName, int vScore, string vGameTime = "", int vID = 0, byte vIsATeam = 0)
    {
        TeamName = vTeamName;
        Score = vScore;
        GameTime = vGameTime;
        ID = vID;
        IsATeam = vIsATeam;
    }

}
#region Server通訊用
/// <summary>
/// 分店盤口資訊
/// </summary>
public class rSportData
{
    public int ActID;        // Sport DataBase ID
    public string GameName;
    /// <summary>
    /// 0：尚未開賽
    /// 1：比賽中
    /// 2：比賽結果
    /// 3：未定義 
    /// </summary>
    public int Value2;          // 比賽資料
    /// <summary>
    /// 0：NBA，美國職籃
    ///1：CBA，中國職籃
    ///2：CPBL，中華職棒
    ///3：NPB1，日本一軍職棒
    ///4：NPB2，日本二軍職棒
    ///5：MLB，美國職棒大聯盟
    ///6：MiLB，美國職棒小聯盟
    ///63：J Legaue，日本職業足球聯賽
    ///64：Porto，葡萄牙甲級足球聯賽
    ///65：Europa，歐聯盃
    ///66：Champions，歐洲冠軍盃
    ///67：La Liga，西班牙甲級足球聯賽
    ///68：Bundesliga，德國甲級足球聯賽
    ///69：Premier League，英格蘭超級足球聯賽
    /// 121：國際足球
    /// 122：印度板球
    /// </summary>
    public int TeamKind;        // 參賽隊伍
    public double Let;
    public double Rate;         // 玩法
    public int BetMoney;        // 投注金額
    /// <summary>
    /// 0：盤面尚未開出
    /// 1：盤面已開出並且開放
    /// 2：取消此場比賽
    /// 3：停止此場比賽
    /// </summary>
    public int Status;          // 比賽狀態
}
/// <summary>
/// 分店盤口Result
/// </summary>
public class rSportResult
{
    public rResult Result;
    public rSportData[] Sport;
}
#endregion
/// <summary>
/// 資料儲存
/// </summary>
public class rSportSaveData
{
    public bool LoadEnd;
    public DateTime GetDataTime;
    /// <summary>
    /// This stays null until init() is called. Clear() checks for that case.
    /// </summary>
    public List<rSportData>[] SaveData;

    public rSportSaveData()
    {

    }

    /// <summary>
    /// This allocates four empty lists. Calling it again throws away any data already stored.
    /// </summary>
    public void init()
    {
        SaveData = new List<rSportData>[4];
        for (int aIndex = 0; aIndex < SaveData.Length; aIndex++)
        {
            SaveData[aIndex] = new List<rSportData>();
        }
    }

    /// <summary>
    /// Safe to call before init(): it returns without changing LoadEnd.
    /// </summary>
    public void Clear()
    {
        if (SaveData == null)
        {
            return;
        }

        if (SaveData.Length > 0)
        {
            for (int aIndex = 0; aIndex < SaveData.Length; aIndex++)
            {
                // The lists are emptied but kept, so the next load adds to the same instances.
                SaveData[aIndex].Clear();
            }
        }
        // LoadEnd goes back to false, so readers wait for the next full load.
        LoadEnd = false;
    }
}
