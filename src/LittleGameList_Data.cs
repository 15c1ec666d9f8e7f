using UnityEngine;
using System;

/// <summary>
/// 關於變數常數的類別
/// </summary>
public class rLittleGameList
{
    /// <summary>
    /// 遊戲編號 / Game Index
    /// </summary>
    public byte GameIndex;
    /// <summary>
    /// cover / Cover
    /// </summary>
    public Texture Tex;
    /// <summary>
    /// 是否可以進入 / Can Enter
    /// </summary>
    public bool Start;
    /// <summary>
    /// 是否已預約 / Reservated
    /// </summary>
    public bool Wait;
    /// <summary>
    /// 買入金額 / Buy Money
    /// </summary>
    public int BuyMoney;   
    /// <summary>
    /// 等待時間 / Time wait
    /// </summary>
    public string StartTime;
}

/// <summary>
/// DateTime defaults to DateTime.MinValue until it is set, so callers cannot tell "unset" from a
/// real time.
/// </summary>
public class rLittleGameTableInfo
{
    public DateTime StartTime;
    public DateTime EndTime;
    public byte GameCount;

    public rLittleGameTableInfo()
    {
        StartTime = new DateTime();
        EndTime = new DateTime();
        GameCount = 0;
    }
}
