/*
 * Defines market type, item kind and item status numbers, and a list of market entries. Each
 * rMarketSet carries a selection flag, a name, a kind and a market number. In MARKETSET, Kind is
 * KIND_NONE (0) or KIND_SHOP (1), and MarketNum uses the MARKET_ numbers; for example, "購買金幣" uses
 * 5, which is MARKET_GMONEY.
 */
using UnityEngine;

/// <summary>
/// rMarketSet is a struct, so setting IsSelect on a copy read out of MARKETSET leaves the array
/// entry unchanged.
/// </summary>
public struct rMarketSet
{
    public bool IsSelect;
    public string Name;
    public int Kind;
    public int MarketNum;
    public rMarketSet(bool vIsSelect, string vName, int vKind, int vMarketNum)
    {
        IsSelect = vIsSelect;
        Name = vName;
        Kind = vKind;
        MarketNum = vMarketNum;
    }
}

public static class Const_Market
{
    //市集開啟註記
    public const int OPEN_MYCARD = 4000;
    //市集類型
    public const int MARKET_NONE = 0;
    public const int MARKET_LOGIN = 1;
    public const int MARKET_RAFFLE = 2;
    public const int MARKET_ITEM = 3;
    public const int MARKET_MONTH = 4;
    public const int MARKET_GMONEY = 5;
    public const int MARKET_DIAMOND = 6;
    public const int MARKET_APPLE = 7;
    public const int MARKET_CREDITCARD = 8;
    //市集儲值
    public const int MARKET_GMONEY_IND = 101;
    /// <summary>
    /// The top-up numbers start at 101, clear of the market types 0–8.
    /// </summary>
    public const int MARKET_MYCARD_IND = 102;
    public const int MARKET_CODAPAY = 103;
    public const int MARKET_TELKOMSEL = 104;
    public const int MARKET_XL = 105;
    public const int MARKET_INDOSAT = 106;

    //物品類型
    public const int KIND_NONE = 0;
    public const int KIND_SHOP = 1;
    public const int KIND_VIEW = 2;
    public const int KIND_MYCRADSHOP = 3;

    //物品狀態
    public const int STATUS_NONE = 0;
    public const int STATUS_ONSALE = 1;
    public const int STATUS_ONTIME = 2;

    //市集名單
    public static rMarketSet[] MARKETSET = new rMarketSet[]
    {
        new rMarketSet(false, "無", 0, 0),
        new rMarketSet(false, "登入送", 0, 1),
        new rMarketSet(false, "包月", 1, 4),
        new rMarketSet(false, "購買金幣", 1, 5),
        new rMarketSet(false, "購買鑽石", 1, 6),
        new rMarketSet(false, "購買道具", 1, 2),
    };
}
