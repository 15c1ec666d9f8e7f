/// <summary>
/// 協定主編號 (the main numbers the client sends with NetMgr.SendMessage), as OUIGameInfo.GetNetPro
/// maps the lobby codes to them: Item (14) carries the lobby's table/map requests (Rcv_014_*),
/// FreeGame (27) the Myth slot's (Rcv_027_*), TableSystem (40) the horse race tables'
/// (Rcv_040_*). AnonymousSlot (lobby code 201) has no number there and no replies registered.
/// </summary>
public enum eProtocolMain
{
    Item = 14,
    HotJazz = 18,
    Gem = 19,
    SuperWild = 20,
    Hurricane = 22,
    MMFunBomb = 25,
    FreeGame = 27,
    Kaloa = 30,
    Panda = 31,
    UnderSea = 33,
    Bee = 34,
    NinjaPig = 40,
    TableSystem = 40,
    AnonymousSlot = 201,
}

/// <summary>Sub numbers under eProtocolMain.Item: Rcv_014_004 answers Jump_Req, Rcv_014_006 Jump_TouchReq.</summary>
public enum eProtocolSub_Item
{
    Jump_Req = 4,
    Jump_TouchReq = 6,
}

/// <summary>Sub numbers under eProtocolMain.FreeGame: Rcv_027_009 answers GURReq, Rcv_027_010 GURTouchReq.</summary>
public enum eProtocolSub_FreeGame
{
    GURReq = 9,
    GURTouchReq = 10,
}

/// <summary>Sub numbers common to the games' mains (as OUIGameInfo sends them): a guest enters with 1, a player with 18.</summary>
public enum eProtocolSub_Common
{
    GuestEnter = 1,
    InGameReq = 18,
}

/// <summary>The Hurricane game's player entry (OUIGameInfo sends it as sub 21 for that game).</summary>
public enum eProtocolSub_Hurricane
{
    Hurricane_Pick_Betting_Req = 21,
}

/// <summary>The scratch game's entry (OUIGameInfo sends (25, 1)).</summary>
public enum eProtocolSub_MMFun
{
    Enter_Req = 1,
}

public enum eProtocolSub_AnonymousSlot
{
    InGameInitReq = 1,
}
