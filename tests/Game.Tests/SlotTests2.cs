using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>The slot games Myth, SanGo, South, Joker, Hula, SkySon, MowCow, from the lobby.</summary>
public class SlotTests2
{
    const string Root = "UI_Root/Item_Root/MainCamera/";
    const string Box = "UI_Root/Item_Root/BoxCamera/";
    const string Welcome = Box + "UI_WelcomeMsg/Panel_MessageBox/Button_Confirm";
    const string GameList = Root + "UI_Game/Panel_Game/Panel_List";
    const string Auto = Box + "UI_SlotAuto/Panel_SlotAuto/";

    /// <summary>The lobby's tile of the game (Game01/Game02 of an OUIGameInfoDG row).</summary>
    static string Tile(int vGameType)
    {
        OUIGameInfoDG vRow = GameObject.Find(GameList).GetComponentsInChildren<OUIGameInfoDG>().First(i => i.GameType.Contains(vGameType));
        string vPath = "Game0" + (System.Array.IndexOf(vRow.GameType, vGameType) + 1);
        for (Transform t = vRow.transform; t != null; t = t.parent) vPath = t.name + "/" + vPath;
        return vPath;
    }

    /// <summary>From the lobby: the tile downloads the game's pack, the tile again enters a machine.</summary>
    static void Enter(GameRun vRun, int vGameType, eUI vUI)
    {
        vRun.LoginToLobby();
        vRun.Wait(1);
        Assert.False(GameInfo.GameMgr.CheckGame(vGameType));
        vRun.Click(Tile(vGameType));
        GameRun.Assert(vRun.RunUntil(() => GameInfo.GameMgr.CheckGame(vGameType), 20), "the game's pack did not download");
        vRun.Click(Tile(vGameType));
        GameRun.Assert(vRun.RunUntil(() => vRun.Sent(14, 6), 5), "the guest play request did not leave");
        Assert.Equal(vGameType.ToString("X2"), Body(vRun, 14, 6));
        GameRun.Assert(vRun.RunUntil(() => GameInfo.UIMgr.GetUI(vUI) != null && vRun.Find(Root + "UI_Game") == null, 20), "the game did not open");
    }

    /// <summary>The last body of the request (main, sub) in the server's log, as hex.</summary>
    static string Body(GameRun vRun, int vMain, int vSub)
    {
        string vLine = vRun.ServerLog.Last(l => l.Contains("<- (" + vMain + "," + vSub + ")"));
        return vLine.Substring(vLine.IndexOf("bytes: ") + 7);
    }

    /// <summary>The top bar's exit, the quit tip's confirm: the quit leaves, the lobby comes back.</summary>
    static void Quit(GameRun vRun, int vMain, int vSub = 4, string vExit = GameRun.TopBar + "/GameExit")
    {
        vRun.Wait(1);
        vRun.Click(vExit);
        GameRun.Assert(vRun.RunUntil(() => vRun.Find(Box + "UI_QuitTip/Panel_MessageBox/Button_Confirm") != null, 5), "no quit tip");
        vRun.Click(Box + "UI_QuitTip/Panel_MessageBox/Button_Confirm");
        GameRun.Assert(vRun.RunUntil(() => vRun.Sent(vMain, vSub), 5), "the quit did not leave");
        GameRun.Assert(vRun.RunUntil(() => GameInfo.UIMgr.GetUI(eUI.Lobby) != null && vRun.Find(GameList) != null, 20), "the lobby did not come back");
    }

    /// <summary>
    /// A cabinet machine: enter, the welcome changes 5000 coins in, a reel press bets, the start button
    /// sends the spin, the start button stops the reels one by one and the prize they show goes to the
    /// server, whose coins and win show; then quit to the lobby.
    /// </summary>
    static void Cabinet(string vReply, int vGame, eUI vUI, int vMain, string vName, string vStart, string vCredit, string vWin, string vPrize)
    {
        string vSlot = Root + "UI_" + vName + "/";
        vStart = vSlot + "Panel_" + vName + "/" + vStart;
        vCredit = vSlot + "Panel_" + vName + "/" + vCredit;
        using (GameRun vRun = new GameRun(vReply))
        {
            Enter(vRun, vGame, vUI);
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Welcome) != null, 10), "no welcome message");
            Assert.True(vRun.Sent(vMain, 10));
            vRun.Click(Welcome);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(vCredit) == "5000", 5), "the changed coins do not show");
            Thread.Sleep(1100);
            vRun.Click(vSlot + "Item_" + vName + "/Bar1");
            Thread.Sleep(1100);
            vRun.Click(vStart);
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(vMain, 5), 5), "the spin request did not leave");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(vCredit) == "4970", 5), "the bet coins do not show");
            for (int i = 1; i <= 3 && !vRun.Sent(vMain, 6); i++) { Thread.Sleep(1100); vRun.Click(vStart); vRun.Wait(0.5f); }
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(vMain, 6), 5), "the stop did not leave");
            Assert.Equal(vPrize, Body(vRun, vMain, 6));
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(vCredit) == "5070", 10), "the won coins do not show");
            Assert.Equal("100", vRun.Label(vSlot + "Panel_" + vName + "/" + vWin));
            Quit(vRun, vMain);
        }
    }

    [Fact]
    public void JokerSpinsWithTheServersCoinsAndQuitsToLobby()
    {
        // The start draws BELL: the reels stop on a line of bells and the client reports BELL (4).
        Cabinet("slot-joker.json", 120, eUI.JokerSlot, 38, "JokerSlot", "UI/N03", "UI/N_CREDIT", "UI/N_PAYOUT", "04");
    }

    [Fact]
    public void SouthSpinsWithTheServersCoinsAndQuitsToLobby()
    {
        Cabinet("slot-south.json", 118, eUI.SouthSlot, 32, "SouthSlot", "UI/N03", "UI/N_CREDIT", "UI/N_WIN", "03");
    }

    [Fact]
    public void SkySonSpinsWithTheServersCoinsAndQuitsToLobby()
    {
        Cabinet("slot-skyson.json", 122, eUI.SkySonSlot, 36, "SkySonSlot", "UI/TG09", "UI/N/Credit", "UI/N/Win", "04");
    }

    [Fact]
    public void MowCowSpinsWithTheServersCoinsAndQuitsToLobby()
    {
        Cabinet("slot-mowcow.json", 123, eUI.MowCowSlot, 42, "MowCowSlot", "UI/N03", "UI/N04/CREDIT", "UI/N04/HIT", "04");
    }

    [Fact]
    public void HulaSpinsWithTheServersSymbolsAndQuitsToLobby()
    {
        const string Slot = Root + "UI_HulaSlot/Panel_HulaSlot/";
        const string Coin = Slot + "InfoContainer/SlotInfo/Coin/Num";
        using (GameRun vRun = new GameRun("slot-hula.json"))
        {
            Enter(vRun, 121, eUI.HulaSlot);
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Welcome) != null, 10), "no welcome message");
            Assert.True(vRun.Sent(35, 10));
            vRun.Click(Welcome);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Coin) == "5000", 5), "the changed coins do not show");
            vRun.Click(Slot + "InfoContainer/Button/03/B03");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(35, 5), 5), "the spin request did not leave");
            Assert.Equal("02", Body(vRun, 35, 5));
            // The start's reply sends the stop at once; its reply's 15 symbols turn the reels.
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(35, 6), 5), "the stop request did not leave");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Coin) == "5010", 10), "the stop's coins do not show");
            Assert.Equal("90", vRun.Label(Slot + "InfoContainer/SlotInfo/Bet/Num"));
            vRun.Wait(8);
            // Auto-spin with a limit of 2 spins: two more starts leave, then the picker comes back.
            vRun.Click(Slot + "InfoContainer/Button/04/B04");
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Auto + "Button_Confirm") != null, 5), "no auto-spin picker");
            vRun.Click(Auto + "Button_Turnnum");
            vRun.Type(Auto + "Button_Turnnum/Item_Input/Input", "2");
            vRun.Click(Auto + "Button_Confirm");
            System.Func<int> vStarts = () => vRun.ServerLog.Count(l => l.Contains("<- (35,5)"));
            GameRun.Assert(vRun.RunUntil(() => vStarts() == 3 && vRun.Find(Auto + "Button_Confirm") != null, 40), "auto-spin did not run 2 spins");
            vRun.Wait(3);
            Assert.Equal(3, vStarts());
            vRun.Click(Auto + "Button_Back");
            Quit(vRun, 35);
        }
    }

    [Fact]
    public void SanGoSpinsWithTheServersSymbolsAndQuitsToLobby()
    {
        const string Slot = Root + "UI_SanGoSlot/Panel_SanGoSlot/";
        const string Coin = Slot + "InfoContainer/SlotInfo/Coin/Num";
        using (GameRun vRun = new GameRun("slot-sango.json"))
        {
            Enter(vRun, 119, eUI.SanGoSlot);
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Welcome) != null, 10), "no welcome message");
            Assert.True(vRun.Sent(28, 10));
            vRun.Click(Welcome);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Coin) == "5000", 5), "the changed coins do not show");
            // The bet button halves the entry's bet 2 (400 on the lines) to 1 (200).
            Assert.Equal("400", vRun.Label(Slot + "InfoContainer/SlotInfo/BetPoint/Num"));
            vRun.Click(Slot + "Texture/BUTTON_1");
            Assert.Equal("200", vRun.Label(Slot + "InfoContainer/SlotInfo/BetPoint/Num"));
            vRun.Click(Slot + "Texture/BUTTON_3");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(28, 5), 5), "the spin request did not leave");
            Assert.Equal("01", Body(vRun, 28, 5));
            // The start's reply sends the stop at once; its reply's coins and 15 symbols turn the reels.
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(28, 6), 5), "the stop request did not leave");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Coin) == "4950", 10), "the stop's coins do not show");
            vRun.Wait(1);
            vRun.Click(Slot + "Texture/BUTTON_2");  // the stop button stops the reels
            vRun.Wait(8);
            Quit(vRun, 28);
        }
    }

    [Fact]
    public void MythSpinsWithTheServersChipsAndQuitsToLobby()
    {
        const string Slot = Root + "UI_MythSlot/Panel_MythSlot/";
        using (GameRun vRun = new GameRun("slot-myth.json"))
        {
            vRun.LoginToLobby();
            vRun.Wait(1);
            vRun.Click(Tile(117));
            GameRun.Assert(vRun.RunUntil(() => GameInfo.GameMgr.CheckGame(117), 20), "the game's pack did not download");
            vRun.Click(Tile(117));
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(27, 10), 5), "the guest entry did not leave");
            GameRun.Assert(vRun.RunUntil(() => GameInfo.UIMgr.GetUI(eUI.MythSlot) != null && vRun.Find(Root + "UI_Game") == null, 20), "the game did not open");
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Welcome) != null, 10), "no welcome message");
            Assert.Equal("0701", Body(vRun, 27, 6));
            vRun.Click(Welcome);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Slot + "UI/Plear/Player/Coin") == "5000", 5), "the changed chips do not show");
            vRun.Click(Slot + "InfoContainer/BUTTON_3");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(27, 7), 5), "the spin request did not leave");
            Assert.Equal("070101", Body(vRun, 27, 7));
            // The start's reply sends the stop at once; its reply's chips show when the reels are done.
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(27, 8), 5), "the stop request did not leave");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Slot + "UI/Plear/Player/Coin") == "4990", 10), "the stop's chips do not show");
            vRun.Wait(8);
            Quit(vRun, 27, 2, Slot + "InfoContainer/Button_Quit");
        }
    }
}
