using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Table games from the lobby (issue 16): RedDog, PushDots, Mahjong.</summary>
public class TableTests2
{
    const string Tiles = "UI_Root/Item_Root/MainCamera/UI_Game/Panel_Game/Panel_List/Container";
    const string TableList = "UI_Root/Item_Root/BoxCamera/UI_TableSelect/Panel_TableSelect/Panel_Main/Panel_List/Container/0000";
    const string Confirm = "UI_Root/Item_Root/BoxCamera/UI_HaveBtnMsg/Panel_MessageBox/Button_Confirm";
    const string Welcome = "UI_Root/Item_Root/BoxCamera/UI_WelcomeMsg/Panel_MessageBox/Button_Confirm";
    const string Bubble = "UI_Root/Item_Root/BoxCamera/UI_CommonBox/Panel_BubbleUp/Panel_List/Item_Content";
    const string RedDog = "UI_Root/Item_Root/MainCamera/UI_RedDog/Panel_RedDog/";

    /// <summary>The lobby tile of the game kind (tiles hold two games each).</summary>
    static string Tile(GameRun vRun, int vKind)
    {
        for (int p = 0; p < 8; p++)
        {
            GameObject vPage = vRun.Find(Tiles + "/" + p.ToString("D4"));
            OUIGameInfoDG vInfo = vPage == null ? null : vPage.GetComponent<OUIGameInfoDG>();
            for (int g = 0; vInfo != null && g < 2; g++)
                if (vInfo.GameType[g] == vKind) return Tiles + "/" + p.ToString("D4") + "/Game" + (g + 1).ToString("D2");
        }
        return null;
    }

    /// <summary>Lobby → the game's tile (downloads the game's packs on the first tap, asks for its tables on the next).</summary>
    static void OpenGame(GameRun vRun, int vKind)
    {
        vRun.LoginToLobby();
        GameRun.Assert(vRun.RunUntil(() => Tile(vRun, vKind) != null, 10), "no lobby tile for " + vKind);
        vRun.Click(Tile(vRun, vKind));
        GameRun.Assert(vRun.RunUntil(() => GameInfo.GameMgr.CheckGame(vKind), 20), "the game's packs did not download");
        vRun.Click(Tile(vRun, vKind));
    }

    /// <summary>The body (hex) of the last request (main, sub) that the server logged.</summary>
    static string Body(GameRun vRun, int vMain, int vSub)
    {
        string vLine = vRun.ServerLog.Last(l => l.Contains("<- (" + vMain + "," + vSub + ")"));
        return vLine.Substring(vLine.IndexOf("bytes: ") + 7).Trim();
    }

    static void ClickWhenShown(GameRun vRun, string vPath)
    {
        GameRun.Assert(vRun.RunUntil(() => vRun.Find(vPath) != null, 10), vPath + " did not show");
        vRun.Click(vPath);
    }

    static bool Bubbled(GameRun vRun, string vText)
    {
        for (int i = 0; i < 10; i++) if ((vRun.Label(Bubble + "/Content" + i.ToString("D2")) ?? "").Contains(vText)) return true;
        return false;
    }

    [Fact]
    public void RedDogTableBetDoubleThirdCardWinAndLeave()
    {
        using (GameRun vRun = new GameRun("table-reddog.json"))
        {
            OpenGame(vRun, 15);
            Assert.True(vRun.RunUntil(() => vRun.Sent(31, 18) && vRun.Label(TableList + "/Table02/ID") == "007", 10));
            Assert.Equal("02", Body(vRun, 31, 18));               // the VIP asks for the table list
            vRun.Click(TableList + "/Table02");
            ClickWhenShown(vRun, Confirm);
            Assert.True(vRun.RunUntil(() => vRun.Sent(31, 10), 20));
            Assert.Equal("07", Body(vRun, 31, 19));               // sits at table 7
            Assert.Equal("0207", Body(vRun, 31, 10));             // the server's seat 2, table 7
            ClickWhenShown(vRun, Welcome);                        // exchanges chips
            Assert.True(vRun.RunUntil(() => vRun.Label(RedDog + "InfoContainer/PlayerInfo/Money/MoneyValue") == "5000", 10));

            vRun.Wait(1);                                         // the round's bets open
            vRun.Click(RedDog + "Container/BetContainer");        // one chip of 100
            Assert.True(vRun.RunUntil(() => vRun.Find(RedDog + "Container/DoubleMsgBox") != null, 10));
            Assert.Equal("02076400" + "0000", Body(vRun, 31, 4));
            Assert.Equal("4900", vRun.Label(RedDog + "InfoContainer/PlayerInfo/Money/MoneyValue"));
            vRun.Click(RedDog + "Container/DoubleMsgBox/Button_Yes");
            // The third card 7 lies between 3 and 10: the client shows the win; the clearing adds 400.
            Assert.True(vRun.RunUntil(() => vRun.Find(RedDog + "InfoContainer/Bank/WinArt") != null, 20));
            Assert.Null(vRun.Find(RedDog + "InfoContainer/Bank/LoseArt"));
            Assert.True(vRun.RunUntil(() => vRun.Label(RedDog + "InfoContainer/PlayerInfo/Money/MoneyValue") == "5200", 10));

            vRun.Click(GameRun.TopBar + "/GameExit");
            ClickWhenShown(vRun, Confirm);
            Assert.True(vRun.RunUntil(() => GameInfo.UIMgr.GetUI(eUI.RedDog) == null && GameInfo.UIMgr.GetUI(eUI.Lobby) != null, 10));
            Assert.True(vRun.Sent(31, 8));
        }
    }

    [Fact]
    public void PushDotsTableChipsOverLimitBetAndLeave()
    {
        const string Game = "UI_Root/Item_Root/MainCamera/UI_PushDots/Panel_PushDots/";
        const string Chips = "UI_Root/Item_Root/MainCamera/UI_PushDots/Panel_PokerBet/Container_ChipButton/ButtonContent/Container/";
        const string South = Game + "players/Player-1/";
        using (GameRun vRun = new GameRun("table-pushdots.json"))
        {
            OpenGame(vRun, 17);
            Assert.True(vRun.RunUntil(() => vRun.Label(TableList + "/Table01/ID") == "100-2K", 10));   // min chip - max bet
            vRun.Click(TableList + "/Table01");
            ClickWhenShown(vRun, Confirm);
            ClickWhenShown(vRun, Welcome);                        // exchanges chips
            Assert.True(vRun.RunUntil(() => vRun.Label(Game + "UI_M/UI_Money/NowMoney/Value") == "3000", 10));
            Assert.Equal("05", Body(vRun, 33, 1));
            Assert.Equal("800/100", vRun.Label(Game + "UI_M/03/BetInfo"));
            Assert.Equal(new[] { "06_100", "06_500", "06_1k" }, new[] { "0000", "0001", "0002" }.Select(c => vRun.Find(Chips + c + "/Background").GetComponent<UISprite>().spriteName));

            vRun.Click(Chips + "0002");                           // 1000 is over the table's 800
            vRun.Click(Game + "players/BetArea/D_South");
            Assert.True(vRun.RunUntil(() => Bubbled(vRun, GameInfo.DataMgr.Data_String.GetTextByID(60087)), 5));
            Assert.False(vRun.Sent(33, 2));
            vRun.Click(Chips + "0000");
            vRun.Click(Game + "players/BetArea/D_South");
            Assert.True(vRun.RunUntil(() => vRun.Sent(33, 2), 5));
            Assert.Equal("0164000000", Body(vRun, 33, 2));       // south, 100
            Assert.True(vRun.RunUntil(() => vRun.Label(Game + "UI_M/UI_Money/NowMoney/Value") == "2900", 5));

            vRun.Click(Game + "InfoContainer/Button_Quit");
            ClickWhenShown(vRun, Confirm);
            Assert.True(vRun.RunUntil(() => GameInfo.UIMgr.GetUI(eUI.PushDots) == null && GameInfo.UIMgr.GetUI(eUI.Lobby) != null, 10));
            Assert.True(vRun.Sent(33, 10));
        }
    }

    [Fact]
    public void MahjongTableSitCoinsAndLeave()
    {
        const string Select = "UI_Root/Item_Root/BoxCamera/UI_MahjongSelect/Panel_MahjongSelect/Panel_Main/Panel_List/0/Slot01";
        const string Info = "UI_Root/Item_Root/MainCamera/UI_Mahjong/Panel_Mahjong/InfoContainer/";
        using (GameRun vRun = new GameRun("table-mahjong.json"))
        {
            OpenGame(vRun, 18);
            Assert.True(vRun.RunUntil(() => vRun.Label(Select + "/Rate1") == "1000", 10));
            Assert.Equal("100", vRun.Label(Select + "/Rate0"));
            Assert.Equal("2", vRun.Label(Select + "/PeopleCount"));
            vRun.Click(Select);
            Assert.True(vRun.RunUntil(() => vRun.Sent(34, 4), 20));  // sits, then brings coins to table 3
            Assert.Equal("01", Body(vRun, 34, 1));
            Assert.Equal("0300", Body(vRun, 34, 4));
            Assert.Equal("100", vRun.Label(Info + "PlayerInfo/Player0/Info/Rate1"));
            Assert.Equal("1000", vRun.Label(Info + "PlayerInfo/Player0/Info/Rate0"));
            Assert.True(vRun.RunUntil(() => vRun.Label(Info + "PlayerInfo/Player0/Info/Money") == "20000", 10));

            vRun.Click(Info + "StageKind/Button_Exit");
            Assert.True(vRun.RunUntil(() => GameInfo.UIMgr.GetUI(eUI.Mahjong) == null && GameInfo.UIMgr.GetUI(eUI.Lobby) != null, 10));
            Assert.True(vRun.Sent(34, 10));
        }
    }
}
