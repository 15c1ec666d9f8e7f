using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>The slot games reached from the lobby: Hero, Raltalio, Fruit, Ocean, TS Girls, Flower, Treasure.</summary>
public class SlotTests1
{
    const string Root = "UI_Root/Item_Root/MainCamera/";
    const string Box = "UI_Root/Item_Root/BoxCamera/";
    const string Download = Box + "UI_Download/Panel_MessageBox/Button_Confirm";
    const string Welcome = Box + "UI_WelcomeMsg/Panel_MessageBox/Button_Confirm";
    const string QuitTip = Box + "UI_QuitTip/Panel_MessageBox/Button_Confirm";
    const string GameList = Root + "UI_Game/Panel_Game/Panel_List";

    /// <summary>The path of the lobby's tile that opens the game (Game01/Game02 of an OUIGameInfoDG item).</summary>
    static string Tile(int vGameType)
    {
        OUIGameInfoDG vItem = GameObject.Find(GameList).GetComponentsInChildren<OUIGameInfoDG>()
            .First(i => i.InfoAry.Any(g => g.GameType == vGameType));
        string vPath = "Game0" + (System.Array.FindIndex(vItem.InfoAry, g => g.GameType == vGameType) + 1);
        for (Transform t = vItem.transform; t != null; t = t.parent) vPath = t.name + "/" + vPath;
        return vPath;
    }

    /// <summary>From the lobby: the tile (its pack downloaded first), the tile again, until the game's screen is up.</summary>
    static void Enter(GameRun vRun, int vGameType, eUI vUI)
    {
        vRun.LoginToLobby();
        vRun.Wait(1);
        vRun.Click(Tile(vGameType));
        vRun.Wait(0.5f);
        if (vRun.Find(Download) != null) vRun.Click(Download);
        GameRun.Assert(vRun.RunUntil(() => GameInfo.GameMgr.CheckGame(vGameType), 20), "the game's pack did not download");
        if (!vRun.Sent(14, 6)) vRun.Click(Tile(vGameType));
        GameRun.Assert(vRun.RunUntil(() => vRun.Sent(14, 6), 5), "the guest play request did not leave");
        GameRun.Assert(vRun.RunUntil(() => GameInfo.UIMgr.GetUI(vUI) != null && vRun.Find(Root + "UI_Game") == null, 20), "the game did not open");
    }

    /// <summary>The last body of the request (main, sub) in the server's log, as hex.</summary>
    static string Body(GameRun vRun, int vMain, int vSub)
    {
        string vLine = vRun.ServerLog.Last(l => l.Contains("<- (" + vMain + "," + vSub + ")"));
        return vLine.Substring(vLine.IndexOf("bytes: ") + 7);
    }

    /// <summary>The game's exit, the quit tip's confirm, until the lobby is back.</summary>
    static void Quit(GameRun vRun, string vExit, int vMain)
    {
        vRun.Click(vExit);
        GameRun.Assert(vRun.RunUntil(() => vRun.Find(QuitTip) != null, 5), "no quit tip");
        vRun.Click(QuitTip);
        GameRun.Assert(vRun.RunUntil(() => GameInfo.UIMgr.GetUI(eUI.Lobby) != null, 10), "the lobby did not come back");
        Assert.True(vRun.Sent(vMain, 4));
    }

    [Fact]
    public void HeroSpinsWithTheServersCoins()
    {
        const string Slot = Root + "UI_HeroSlot/";
        using (GameRun vRun = new GameRun("slot-hero.json"))
        {
            Enter(vRun, 110, eUI.HeroSlot);
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Welcome) != null, 10), "no welcome message");
            Assert.True(vRun.Sent(37, 10));
            Assert.Equal("40", vRun.Label(Slot + "Panel_HeroSlot/InfoContainer/SlotInfo/TotalCycle/Num"));
            vRun.Click(Welcome);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Slot + "Panel_HeroSlot/InfoContainer/SlotInfo/Coin/Num") == "5000", 5), "the changed coins do not show");
            Assert.Equal("00000000", Body(vRun, 37, 7));
            Thread.Sleep(1100);
            vRun.Click(Slot + "Item_HeroSlot");
            Thread.Sleep(1100);
            vRun.Click(Slot + "Item_HeroSlot");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(37, 5), 5), "the spin request did not leave");
            vRun.Wait(1);
            Assert.Equal("4700", vRun.Label(Slot + "Panel_HeroSlot/InfoContainer/SlotInfo/Coin/Num"));
            for (int i = 0; i < 3; i++) { Thread.Sleep(1100); vRun.Click(Slot + "Item_HeroSlot"); vRun.Wait(0.5f); }
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(37, 6), 5), "the stop request did not leave");
            Assert.Equal("00", Body(vRun, 37, 6));
            // The stop's reply: the coins held after the prize.
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Slot + "Panel_HeroSlot/InfoContainer/SlotInfo/Coin/Num") == "4900", 10), "the result's coins do not show");
        }
    }

    [Fact]
    public void RaltalioSpinsWithTheServersCoinsAndQuitsToLobby()
    {
        const string Slot = Root + "UI_RaltalioSlot/Panel_RaltalioSlot/";
        using (GameRun vRun = new GameRun("slot-raltalio.json"))
        {
            Enter(vRun, 111, eUI.RaltalioSlot);
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Welcome) != null, 10), "no welcome message");
            Assert.True(vRun.Sent(15, 10));
            vRun.Click(Welcome);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Slot + "InfoContainer/SlotInfo/Coin/Num") == "5000", 5), "the changed coins do not show");
            vRun.Click(Slot + "SlotContainer/Button_01");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(15, 6), 5), "the spin did not leave");
            Assert.Equal("01", Body(vRun, 15, 5));
            // The coins after the bet, then, once the wheels stop, the coins and the win of the result.
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Slot + "InfoContainer/SlotInfo/Coin/Num") == "5100", 10), "the result's coins do not show");
            Assert.Equal("200", vRun.Label(Slot + "InfoContainer/SlotInfo/Get/Num"));
            Quit(vRun, GameRun.TopBar + "/GameExit", 15);
        }
    }

    [Fact]
    public void FlowerSpinsWithTheServersCoinsAndQuitsToLobby()
    {
        const string Slot = Root + "UI_FlowerSlot/";
        using (GameRun vRun = new GameRun("slot-flower.json"))
        {
            Enter(vRun, 115, eUI.FlowerSlot);
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Welcome) != null, 10), "no welcome message");
            Assert.True(vRun.Sent(24, 10));
            Assert.Equal("40", vRun.Label(Slot + "Panel_FlowerSlot/InfoContainer/SlotInfo/TotalCycle/Num"));
            vRun.Click(Welcome);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Slot + "Panel_FlowerSlot/InfoContainer/SlotInfo/Coin/Num") == "5000", 5), "the changed coins do not show");
            // A press bets, the next starts (each a second after the last), one press on each reel stops it.
            Thread.Sleep(1100); vRun.Click(Slot + "Panel_FlowerSlot/UI/F05");
            Thread.Sleep(1100); vRun.Click(Slot + "Panel_FlowerSlot/UI/F05");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(24, 5), 5), "the spin did not leave");
            vRun.Wait(0.5f);
            Assert.Equal("4700", vRun.Label(Slot + "Panel_FlowerSlot/InfoContainer/SlotInfo/Coin/Num"));
            for (int i = 1; i <= 3; i++) { Thread.Sleep(1100); vRun.Click(Slot + "Item_FlowerSlot/Bar" + i); vRun.Wait(0.5f); }
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(24, 6), 5), "the stop did not leave");
            Assert.Equal(2, Body(vRun, 24, 6).Length);   // the round's prize, one byte
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Slot + "Panel_FlowerSlot/InfoContainer/SlotInfo/Coin/Num") == "4900", 10), "the result's coins do not show");
            Assert.Equal("4900", vRun.Label(Slot + "Panel_FlowerSlot/UI/F_numeral/CREDIT"));
            Quit(vRun, GameRun.TopBar + "/GameExit", 24);
        }
    }

    [Fact]
    public void TreasureSpinsWithTheServersCoins()
    {
        const string Slot = Root + "UI_TreasureSlot/";
        using (GameRun vRun = new GameRun("slot-treasure.json"))
        {
            Enter(vRun, 116, eUI.TreasureSlot);
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Welcome) != null, 10), "no welcome message");
            Assert.True(vRun.Sent(26, 10));
            vRun.Click(Welcome);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Slot + "Panel_TreasureSlot/InfoContainer/SlotInfo/Coin/Num") == "5000", 5), "the changed coins do not show");
            vRun.Click(Slot + "Panel_TreasureSlot/UI_GOLD/UI_01/01/Button_01/ALL");
            vRun.Click(Slot + "Panel_TreasureSlot/UI_GOLD/UI_01/01/Button_01/STAR");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(26, 6), 5), "the spin did not leave");
            // Nine bets of the ALL button, one byte each; the stop's reply brings the coins held.
            Assert.Equal(18, Body(vRun, 26, 5).Length);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Slot + "Panel_TreasureSlot/InfoContainer/SlotInfo/Coin/Num") == "4950", 10), "the result's coins do not show");
        }
    }

    /// <summary>These three open from the lobby (their packs downloaded first); their machines wait on art the placeholders lack.</summary>
    [Theory]
    [InlineData("fruit", 112, eUI.FruitSlot)]
    [InlineData("ocean", 113, eUI.OceanSlot)]
    [InlineData("tsgirls", 114, eUI.TsGirlsSlot)]
    public void GameOpensFromTheLobby(string vGame, int vType, eUI vUI)
    {
        using (GameRun vRun = new GameRun("slot-" + vGame + ".json"))
        {
            Enter(vRun, vType, vUI);
            Assert.Equal(vType.ToString("X2"), Body(vRun, 14, 6));
            Assert.NotNull(vRun.Find(Root + "UI_" + vUI.ToString().Replace("TsGirls", "TSGirls")));
        }
    }
}
