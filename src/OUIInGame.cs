/*
 * Dispatches a numeric lobby entry kind to its action. Slot games are checked for downloaded
 * resources and for phone authentication before an entry request goes out. Other kinds open the
 * shop, settings, activity, login-prize or phone-auth panels, or a web page. Kinds 110 to 122 go
 * through Send_MapInfo, and kinds 10 to 20 and 201 go through Send_InGame, which picks a protocol
 * main id for each kind. Players with VIP level 0 get trial-entry messages on both paths, and
 * every send returns without effect when the role is not logged in.
 */
using LanmeLor.Memory;

public static class OUIInGame
{
    public static void InGame(int vKind)
    {
        switch (vKind)
        {
            case 110://探險夥伴
            case 111://森林舞會
            case 112://神秘寶庫
            case 113://神秘國度
            case 114://神獸寶盒
            case 115://尋寶船長
            case 116://雷神
            case 117://蒼龍賜福
            case 118://火之女武神
            case 119://雲凌天
            case 120://伸手勇者
            case 121://貓熊
            case 122://查克拉
                // Missing game resources open the download panel, with the kind cast to the
                // resource id, and stop here; entry needs a later call once the download is done.
                if (GameInfo.GameMgr.CheckGame(vKind) == false)
                {
                    GameInfo.UIMgr.OpenUI<rUI_Download>(eUI.Download, new rUI_Download(string.Empty, Const_Common.GetDownLoadGameString(vKind), (eResData)vKind, GameInfo.GameMgr.EVT_Download_Game, GameInfo.GameMgr.EVT_Download_Cancel));
                    return;
                }

                // A true result ends the flow without sending any entry request.
                if (Const_Common.CheckAskPhoneAuth())
                    return;

                Send_MapInfo(vKind);


                break;

            case 10://熱帶風情 (2F)
            case 12://寶石之謎 (5F)
            case 13://颶風傳奇 (3F)
            case 14://魔魔偷地雷
            case 15://黑白熊貓
            case 16://卡路亞
            case 17://海底冒險王
            case 18://小蜜蜂探險隊2
            case 20://神龍傳說
            case 201://暗夜獵魔人

                if (GameInfo.GameMgr.CheckGame(vKind) == false)
                {
                    GameInfo.UIMgr.OpenUI<rUI_Download>(eUI.Download, new rUI_Download(string.Empty, Const_Common.GetDownLoadGameString(vKind), (eResData)vKind, GameInfo.GameMgr.EVT_Download_Game, GameInfo.GameMgr.EVT_Download_Cancel));
                    return;
                }

                if (Const_Common.CheckAskPhoneAuth())
                    return;

                // The cast to byte is lossless because every kind in this group is at most 201.
                Send_InGame((byte)vKind);

                break;

            // These two kinds open the shop panel directly with argument 2, while 951, 1 and 253
            // go through OpenShop.
            case 952:
            case 254://鎖定
                GameInfo.UIMgr.OpenUI<rUI_Shop>(eUI.Shop, new rUI_Shop(2));
                break;

            case 951:
            case 1:
            case 253://開啟商城
                GameInfo.GameMgr.OpenShop();
                break;

            case 2:
                Tools.openWeb(@"https://www.facebook.com/ExampleGamePage/?ref=br_rs");
                break;

            // These kinds are accepted but do nothing.
            case 901://原創遊戲(斗牛/奪寶岡)
            case 902://無線派對BINGO
            case 903://扎金花
            case 904://龍虎鬥
            case 905://202
                break;

            case 950:
                // vKind is 950 here, so the second argument is always 0.
                GameInfo.UIMgr.OpenUI<rUI_GameSetting>(eUI.Setting, new rUI_GameSetting(1, vKind - 950));
                break;

            case 956:
                GameInfo.UIMgr.OpenUI(eUI.Activity);
                break;

            case 252:
                GameInfo.UIMgr.OpenUI(eUI.LoginPrize);
                break;

            case 3://手機驗證
                // Opens phone authentication with argument 1, then closes the news panel if it is
                // open.
                GameInfo.UIMgr.OpenUI<int>(eUI.PhoneAuth, 1);
                SetNews();

                break;
        }
    }

    private static void SetNews()
    {
        TUI_News mNewsUI = (TUI_News)GameInfo.UIMgr.GetUI(eUI.News);

        // When the news panel is not available there is nothing to close.
        if (mNewsUI == null)
            return;
        mNewsUI.Button_Back(null);
    }

    #region Send
    private static void Send_MapInfo(int vGameType)
    {
        if (GameInfo.RoleMgr.IsLogin == false)
            return;

        // Guests are routed to the trial request and get no full entry.
        if (GameInfo.RoleMgr.VIPLevel == 0)
        {
            Send_GuestPlay((byte)vGameType);
            return;
        }

        ByteArrayBuffer mBuffer = new ByteArrayBuffer();

        // Kind 117 uses a separate protocol with an empty body.
        if (vGameType == 117)
        {
            GameInfo.NetMgr.SendMessage((byte)eProtocolMain.FreeGame, (byte)eProtocolSub_FreeGame.GURReq, mBuffer);
        }
        else
        {
            // Body layout: the game kind as one byte, then an unsigned short of 1.
            mBuffer.WriteByte((byte)vGameType);
            mBuffer.WriteUShort(1);

            GameInfo.NetMgr.SendMessage((byte)eProtocolMain.Item, (byte)eProtocolSub_Item.Jump_Req, mBuffer); //傳送玩家資訊
        }
    }

    private static void Send_GuestPlay(byte vGameType)
    {
        if (GameInfo.RoleMgr.IsLogin == false)
            return;

        ByteArrayBuffer mBuffer = new ByteArrayBuffer();

        // As in Send_MapInfo, kind 117 uses the free-game protocol, here its trial request, with
        // an empty body.
        if (vGameType == 117)
        {
            GameInfo.NetMgr.SendMessage((byte)eProtocolMain.FreeGame, (byte)eProtocolSub_FreeGame.GURTouchReq, mBuffer);
        }
        else
        {
            mBuffer.WriteByte(vGameType);
            GameInfo.NetMgr.SendMessage((byte)eProtocolMain.Item, (byte)eProtocolSub_Item.Jump_TouchReq, mBuffer); //傳送玩家資訊
        }
    }

    private static void Send_InGame(byte vPRO_Kind)
    {
        if (GameInfo.RoleMgr.IsLogin == false)
            return;

        // Every kind that InGame forwards has a case below, so mMain is set before it is used.
        byte mMain = 0;
        switch (vPRO_Kind)
        {
            case 10:
                mMain = (byte)eProtocolMain.HotJazz;
                break;

            case 11:
                mMain = (byte)eProtocolMain.Gem;
                break;

            case 12:
                mMain = (byte)eProtocolMain.SuperWild;
                break;

            case 13:
                mMain = (byte)eProtocolMain.Hurricane;
                break;

            case 15:
                mMain = (byte)eProtocolMain.Panda;
                break;
            case 14:
                mMain = (byte)eProtocolMain.MMFunBomb;
                break;
            case 16:
                mMain = (byte)eProtocolMain.Kaloa;
                break;
            case 17:
                mMain = (byte)eProtocolMain.UnderSea;
                break;
            case 18:
                mMain = (byte)eProtocolMain.Bee;
                break;
            case 20:
                mMain = (byte)eProtocolMain.NinjaPig;
                break;
            case 201:
                mMain = (byte)eProtocolMain.AnonymousSlot;
                break;
        }

        ByteArrayBuffer mBuffer = new ByteArrayBuffer();

        // Guests send GuestEnter with an empty body on the main id chosen above.
        if (GameInfo.RoleMgr.Base.VIPLevel == 0)
            GameInfo.NetMgr.SendMessage(mMain, (byte)eProtocolSub_Common.GuestEnter, mBuffer); //遊客試玩
        else
        {
            if (vPRO_Kind == 13)//颶風傳奇
            {
                // Kind 13 sends a pick-betting request carrying the byte 2 and no InGameReq.
                byte vCType = 2;
                mBuffer.WriteByte(vCType);
                GameInfo.NetMgr.SendMessage((byte)eProtocolMain.Hurricane, (byte)eProtocolSub_Hurricane.Hurricane_Pick_Betting_Req, mBuffer);
            }
            else if (vPRO_Kind == 14)//魔魔偷地雷
            {
                // Kinds 14 and 201 send their own entry requests with an empty body.
                GameInfo.NetMgr.SendMessage((byte)eProtocolMain.MMFunBomb, (byte)eProtocolSub_MMFun.Enter_Req, mBuffer);
            }
            else if (vPRO_Kind == 201)//暗夜獵魔人
            {
                GameInfo.NetMgr.SendMessage(mMain, (byte)eProtocolSub_AnonymousSlot.InGameInitReq, mBuffer);
            }
            else
            {
                // All remaining kinds share the common InGameReq carrying the byte 2.
                byte vCType = 2;
                mBuffer.WriteByte(vCType);
                GameInfo.NetMgr.SendMessage(mMain, (byte)eProtocolSub_Common.InGameReq, mBuffer);
            }
        }


    }

    #endregion
}
