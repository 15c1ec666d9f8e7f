using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>The slot games Hero, Raltalio, Flower (also a VIP player's table list, leaving and keeping) and Treasure from the lobby (SlotTests3 uses the helpers for Fruit, Ocean, TS Girls).</summary>
public class SlotTests1
{
    const string Root = "UI_Root/Item_Root/MainCamera/";
    const string Box = "UI_Root/Item_Root/BoxCamera/";
    const string Download = Box + "UI_Download/Panel_MessageBox/Button_Confirm";
    const string Welcome = Box + "UI_WelcomeMsg/Panel_MessageBox/Button_Confirm";
    const string QuitTip = Box + "UI_QuitTip/Panel_MessageBox/Button_Confirm";
    const string GameList = Root + "UI_Game/Panel_Game/Panel_List";
    const string Auto = Box + "UI_SlotAuto/Panel_SlotAuto/";
    const string PhoneAsk = Box + "UI_HaveBtnMsg/Panel_MessageBox/Text";

    /// <summary>The path of the lobby's tile that opens the game (Game01/Game02 of an OUIGameInfoDG item).</summary>
    internal static string Tile(int vGameType)
    {
        OUIGameInfoDG vItem = GameObject.Find(GameList).GetComponentsInChildren<OUIGameInfoDG>()
            .First(i => i.InfoAry.Any(g => g.GameType == vGameType));
        string vPath = "Game0" + (System.Array.FindIndex(vItem.InfoAry, g => g.GameType == vGameType) + 1);
        for (Transform t = vItem.transform; t != null; t = t.parent) vPath = t.name + "/" + vPath;
        return vPath;
    }

    /// <summary>From the lobby: the tile (its pack downloaded first), the tile again, until the game's screen is up.</summary>
    internal static void Enter(GameRun vRun, int vGameType, eUI vUI)
    {
        vRun.LoginToLobby();
        vRun.Wait(1);
        // A pack already in place: the first press sends the request (the server's log of it may come later).
        bool vHadPack = GameInfo.GameMgr.CheckGame(vGameType);
        vRun.Click(Tile(vGameType));
        vRun.Wait(0.5f);
        if (vRun.Find(Download) != null) vRun.Click(Download);
        GameRun.Assert(vRun.RunUntil(() => GameInfo.GameMgr.CheckGame(vGameType), 20), "the game's pack did not download");
        if (!vHadPack) vRun.Click(Tile(vGameType));
        GameRun.Assert(vRun.RunUntil(() => vRun.Sent(14, 6), 5), "the guest play request did not leave");
        GameRun.Assert(vRun.RunUntil(() => GameInfo.UIMgr.GetUI(vUI) != null && vRun.Find(Root + "UI_Game") == null, 20), "the game did not open");
    }

    /// <summary>The game's exit, the quit tip's confirm, until the lobby is back.</summary>
    internal static void Quit(GameRun vRun, string vExit, int vMain)
    {
        vRun.Click(vExit);
        GameRun.Assert(vRun.RunUntil(() => vRun.Find(QuitTip) != null, 5), "no quit tip");
        vRun.Click(QuitTip);
        GameRun.Assert(vRun.RunUntil(() => GameInfo.UIMgr.GetUI(eUI.Lobby) != null, 10), "the lobby did not come back");
        // The lobby comes with the quit's reply; the server's log of the request reaches the test later.
        GameRun.Assert(vRun.RunUntil(() => vRun.Sent(vMain, 4), 5), "the quit request did not leave");
    }

    /// <summary>The auto button, a limit of the given spins typed in the picker: that many spins leave, then the picker is back.</summary>
    static void AutoSpins(GameRun vRun, string vAutoButton, int vMain, int vSpins)
    {
        System.Func<int> vStarts = () => vRun.ServerLog.Count(l => l.Contains("<- (" + vMain + ",5)"));
        int vBefore = vStarts();
        vRun.Click(vAutoButton);
        GameRun.Assert(vRun.RunUntil(() => vRun.Find(Auto + "Button_Confirm") != null, 5), "no auto-spin picker");
        vRun.Click(Auto + "Button_Turnnum");
        vRun.Type(Auto + "Button_Turnnum/Item_Input/Input", vSpins.ToString());
        vRun.Click(Auto + "Button_Confirm");
        GameRun.Assert(vRun.RunUntil(() => vRun.Find(Auto + "Button_Confirm") == null, 5), "the picker did not close");
        GameRun.Assert(vRun.RunUntil(() => vRun.Find(Auto + "Button_Confirm") != null, 60), "auto-spin did not stop");
        vRun.RunUntil(() => vStarts() >= vBefore + vSpins, 5);
        Assert.Equal(vBefore + vSpins, vStarts());
        vRun.Click(Auto + "Button_Back");
        GameRun.Assert(vRun.RunUntil(() => vRun.Find(Auto + "Button_Back") == null, 5), "the picker did not close");
    }

    /// <summary>The info button opens the game's settings, their info button the game's info screen, which closes.</summary>
    static void InfoScreen(GameRun vRun, string vInfoButton)
    {
        vRun.Click(vInfoButton);
        // Its buttons' labels are set just before their handlers.
        GameRun.Assert(vRun.RunUntil(() => vRun.Label(Box + "UI_SlotSetting/Panel_SlotSetting/Button_Info/Label") == "[FFFFFF]" + Const_Common.GetDataString(40063), 5), "no settings");
        vRun.Click(Box + "UI_SlotSetting/Panel_SlotSetting/Button_Info");
        GameRun.Assert(vRun.RunUntil(() => vRun.Find(Box + "UI_SlotDataInfo/Panel_SlotDataInfo/Button_Close") != null, 5), "no info screen");
        Assert.Null(vRun.Find(Box + "UI_SlotSetting"));
        vRun.Click(Box + "UI_SlotDataInfo/Panel_SlotDataInfo/Button_Close");
        GameRun.Assert(vRun.RunUntil(() => vRun.Find(Box + "UI_SlotDataInfo") == null, 5), "the info screen did not close");
    }

    /// <summary>Presses on a machine that takes one press a second (bet, start, a stop a reel).</summary>
    static void Presses(GameRun vRun, params string[] vPaths)
    {
        foreach (string vPath in vPaths) { Thread.Sleep(1100); vRun.Click(vPath); vRun.Wait(0.5f); }
    }

    [Fact]
    public void HeroPlaysItsBonusAutoSpinsStopsWithoutCoinsAndQuitsToLobby()
    {
        const string Slot = Root + "UI_HeroSlot/";
        const string Coin = Slot + "Panel_HeroSlot/InfoContainer/SlotInfo/Coin/Num";
        const string Bonus = Slot + "Item_HeroSlot/Movie/Panel_Bonus/";
        const string Item = Slot + "Item_HeroSlot";
        using (GameRun vRun = new GameRun("slot-hero.json"))
        {
            Enter(vRun, 110, eUI.HeroSlot);
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Welcome) != null, 10), "no welcome message");
            Assert.True(vRun.Sent(37, 10));
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Slot + "Panel_HeroSlot/InfoContainer/SlotInfo/TotalCycle/Num") == "40", 5), "the entry's cycles do not show");
            // The entry's reply: the machine is in its big bonus, whose panel shows the bonus's count and money.
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Bonus + "Count/Num") == "3", 5), "the bonus panel does not show");
            Assert.Equal("1000", vRun.Label(Bonus + "Money/Num"));
            vRun.Click(Welcome);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Coin) == "5000", 5), "the changed coins do not show");
            Assert.Equal("00000000", vRun.Body(37, 7));
            // A press bets, the next starts, one press each stops a reel (a second apart).
            Presses(vRun, Item, Item);
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(37, 5), 5), "the spin request did not leave");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Coin) == "4700", 5), "the start's coins do not show");
            Presses(vRun, Item, Item, Item);
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(37, 6), 5), "the stop request did not leave");
            // The prize that the stopped reels show, as the client reads them: the start's melon (5).
            Assert.Equal("05", vRun.Body(37, 6));
            // The stop's reply: the coins held after the prize; the bonus goes on, its money adds the win.
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Coin) == "4900", 10), "the result's coins do not show");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Bonus + "Money/Num") == "1200", 5), "the bonus's money does not add the win");
            Assert.Equal("2", vRun.Label(Bonus + "Count/Num"));
            AutoSpins(vRun, Slot + "Panel_HeroSlot/InfoContainer/Button_Auto", 37, 2);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Bonus + "Money/Num") == "1600", 5), "the auto-spins' wins do not add up");
            // The player's picture (the info button) asks a trial player to verify the phone first.
            vRun.Click(Slot + "Panel_HeroSlot/InfoContainer/SlotInfo/Model/Background");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(PhoneAsk) == "[FFFFFF]" + Const_Common.GetDataString(60220), 5), "no phone question");
            vRun.Click(Box + "UI_HaveBtnMsg/Panel_MessageBox/Button_Cancel");
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(PhoneAsk) == null, 5), "the question did not close");
            // A last round (the 4th stop's reply): the big bonus ends, its summary shows the bonus's money; 250 coins are left.
            // The machine takes the bet once the auto-spins' last round has ended.
            ONewHeroSlot vSlot = ((TUI_NewHeroSlot)GameInfo.UIMgr.GetUI(eUI.HeroSlot)).HeroSlot;
            GameRun.Assert(vRun.RunUntil(() => vSlot.Stage == eHeroSlotStage.None, 10), "the round did not end");
            Presses(vRun, Item, Item, Item, Item, Item);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Slot + "Panel_HeroSlot/InfoContainer/SlotInfo/BonusMoney/Number") == "1800", 10), "no bonus summary");
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Slot + "Panel_HeroSlot/InfoContainer/SlotInfo/BonusMoney") == null, 10), "the summary did not close");
            Assert.Equal("250", vRun.Label(Coin));
            // Less than a bet (3 x 100): the press bets nothing and a trial player is asked to verify the phone.
            Presses(vRun, Item);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(PhoneAsk) == "[FFFFFF]" + Const_Common.GetDataString(60220), 5), "no message for too few coins");
            Assert.Equal(4, vRun.ServerLog.Count(l => l.Contains("<- (37,5)")));
            vRun.Click(Box + "UI_HaveBtnMsg/Panel_MessageBox/Button_Cancel");
            Quit(vRun, Slot + "Panel_HeroSlot/InfoContainer/Button_Quit", 37);
        }
    }

    [Fact]
    public void HeroPlaysNormalRoundsToTheirEndAndQuitsToLobby()
    {
        const string Slot = Root + "UI_HeroSlot/";
        const string Coin = Slot + "Panel_HeroSlot/InfoContainer/SlotInfo/Coin/Num";
        const string Item = Slot + "Item_HeroSlot";
        using (GameRun vRun = new GameRun("slot-hero-normal.json"))
        {
            Enter(vRun, 110, eUI.HeroSlot);
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Welcome) != null, 10), "no welcome message");
            vRun.Click(Welcome);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Coin) == "5000", 5), "the changed coins do not show");
            ONewHeroSlot vSlot = ((TUI_NewHeroSlot)GameInfo.UIMgr.GetUI(eUI.HeroSlot)).HeroSlot;
            // Two rounds of the entry's normal mode (A): each ends with the clip of its story's third stop
            // (the two stories take turns), and the machine takes the next bet.
            string[] vCoins = { "4700", "4900", "4600", "4600" }, vPrizes = { "05", "00" }, vClips = new string[2];
            for (int i = 0; i < 2; i++)
            {
                Presses(vRun, Item, Item);
                GameRun.Assert(vRun.RunUntil(() => vRun.Label(Coin) == vCoins[2 * i], 5), "the start's coins do not show");
                Presses(vRun, Item, Item, Item);
                GameRun.Assert(vRun.RunUntil(() => vRun.ServerLog.Count(l => l.Contains("<- (37,6)")) == i + 1, 5), "the stop request did not leave");
                // The prize that the stopped reels show, as the client reads them: the start's prize.
                Assert.Equal(vPrizes[i], vRun.Body(37, 6));
                GameRun.Assert(vRun.RunUntil(() => vRun.Label(Coin) == vCoins[2 * i + 1], 10), "the result's coins do not show");
                GameRun.Assert(vRun.RunUntil(() => vSlot.Stage == eHeroSlotStage.None, 10), "the round did not end");
                vClips[i] = vSlot.Movie.Name;
            }
            Assert.Equal(new[] { "Stop3_14", "Stop3_15" }, vClips.OrderBy(c => c));
            Assert.Equal(2, vRun.ServerLog.Count(l => l.Contains("<- (37,5)")));
            // Each start counts a cycle (the entry's 12 and 40 of all).
            Assert.Equal("14", vRun.Label(Slot + "Panel_HeroSlot/InfoContainer/SlotInfo/Cycle/Num"));
            Assert.Equal("42", vRun.Label(Slot + "Panel_HeroSlot/InfoContainer/SlotInfo/TotalCycle/Num"));
            Quit(vRun, Slot + "Panel_HeroSlot/InfoContainer/Button_Quit", 37);
        }
    }

    [Fact]
    public void RaltalioBetsSpinsAutoSpinsShowsInfoRefusesMaxBetPlaysBonusAndQuitsToLobby()
    {
        const string Slot = Root + "UI_RaltalioSlot/Panel_RaltalioSlot/";
        const string Coin = Slot + "InfoContainer/SlotInfo/Coin/Num";
        using (GameRun vRun = new GameRun("slot-raltalio.json"))
        {
            Enter(vRun, 111, eUI.RaltalioSlot);
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Welcome) != null, 10), "no welcome message");
            // The welcome opens as the request leaves; the server's log of it reaches the test later.
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(15, 10), 5), "the into-scene request did not leave");
            vRun.Click(Welcome);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Coin) == "90", 5), "the changed coins do not show");
            // The bet step: 2 x 8, taken from the coins shown.
            vRun.Click(Slot + "SlotContainer/Button_04");
            Assert.Equal("16", vRun.Label(Slot + "InfoContainer/SlotInfo/Bet/Num"));
            Assert.Equal("74", vRun.Label(Coin));
            vRun.Click(Slot + "SlotContainer/Button_01");
            // Once the wheels stop: the coins and the win of the result, each wheel on its symbol of the reply.
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Coin) == "78", 10), "the result's coins do not show");
            Assert.Equal("4", vRun.Label(Slot + "InfoContainer/SlotInfo/Get/Num"));
            int[] vSymbols = { 3, 1, 4, 1, 5, 9, 2, 6, 11 };
            for (int i = 0; i < 9; i++)
                Assert.True(Quaternion.Angle(Quaternion.Euler((vSymbols[i] - 1) * 360f / 11, 0, 0),
                    vRun.Find(Root + "UI_RaltalioSlot/Item_RaltalioSlot/whell_01h_" + (i + 1)).transform.localRotation) < 1, "wheel " + (i + 1));
            // The server's log of the spin may come after the game shows its result.
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(15, 6), 5), "the spin did not leave");
            Assert.Equal("02", vRun.Body(15, 5));
            AutoSpins(vRun, Slot + "InfoContainer/Button_Auto", 15, 2);
            InfoScreen(vRun, Slot + "InfoContainer/SlotInfo/Button_Info");
            // The maximum bet (10 x 8) is more than the 78 coins: a trial player is asked to verify the phone.
            vRun.Click(Slot + "SlotContainer/Button_03");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(PhoneAsk) != null, 5), "no message for too few coins");
            Assert.Equal("[FFFFFF]" + Const_Common.GetDataString(60220), vRun.Label(PhoneAsk));
            Assert.Equal("16", vRun.Label(Slot + "InfoContainer/SlotInfo/Bet/Num"));
            vRun.Click(Box + "UI_HaveBtnMsg/Panel_MessageBox/Button_Cancel");
            // The 4th stop's reply leaves 10 coins and starts a bonus: the next spin is free, it leaves with 10 coins
            // below the bet and takes none; its result (78 coins, won 4) ends the bonus.
            System.Func<int> vStops = () => vRun.ServerLog.Count(l => l.Contains("<- (15,6)"));
            vRun.Click(Slot + "SlotContainer/Button_01");
            GameRun.Assert(vRun.RunUntil(() => vStops() == 4 && vRun.Label(Coin) == "10", 10), "the bonus's start does not show");
            ORaltalioSlot vSlot = ((TUI_RaltalioSlot)GameInfo.UIMgr.GetUI(eUI.RaltalioSlot)).Slot;
            GameRun.Assert(vRun.RunUntil(() => vSlot.SendandRcv == 0, 10), "the wheels did not stop");
            vRun.Click(Slot + "SlotContainer/Button_01");
            // Until the game has the spin's result (the server's log of the stop may come later), the coins shown
            // stay at 10; the result then shows its coins less its win, counting up to them as the wheels stop.
            bool vTaken = false;
            GameRun.Assert(vRun.RunUntil(() => { if (vSlot.SendandRcv >= 3) return true; vTaken |= vRun.Label(Coin) != "10"; return false; }, 10), "the free spin's result did not come");
            Assert.False(vTaken);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Coin) == "78", 10), "the free spin's result does not show");
            Assert.Equal("4", vRun.Label(Slot + "InfoContainer/SlotInfo/Get/Num"));
            GameRun.Assert(vRun.RunUntil(() => vStops() == 5, 5), "the free spin's stop did not leave");
            Quit(vRun, GameRun.TopBar + "/GameExit", 15);
        }
    }

    [Fact]
    public void FlowerEndsItsBonusAutoSpinsShowsInfoStopsWithoutCoinsAndQuitsToLobby()
    {
        const string Slot = Root + "UI_FlowerSlot/";
        const string Coin = Slot + "Panel_FlowerSlot/InfoContainer/SlotInfo/Coin/Num";
        const string Press = Slot + "Panel_FlowerSlot/UI/F05";
        string[] Reels = { Slot + "Item_FlowerSlot/Bar1", Slot + "Item_FlowerSlot/Bar2", Slot + "Item_FlowerSlot/Bar3" };
        using (GameRun vRun = new GameRun("slot-flower.json"))
        {
            Enter(vRun, 115, eUI.FlowerSlot);
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Welcome) != null, 10), "no welcome message");
            Assert.True(vRun.Sent(24, 10));
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Slot + "Panel_FlowerSlot/InfoContainer/SlotInfo/TotalCycle/Num") == "40", 5), "the entry's cycles do not show");
            vRun.Click(Welcome);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Coin) == "5000", 5), "the changed coins do not show");
            // A press bets, the next starts (each a second after the last), one press on each reel stops it.
            Presses(vRun, Press, Press);
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(24, 5), 5), "the spin did not leave");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Coin) == "4700", 5), "the start's coins do not show");
            Presses(vRun, Reels);
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(24, 6), 5), "the stop did not leave");
            // The prize that the stopped reels show, as the client reads them: the start's big bonus (8), three red flowers in the middle.
            Assert.Equal("08", vRun.Body(24, 6));
            // The entry's big bonus ends with this round: its summary shows the bonus's win, then the coins held.
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Slot + "Panel_FlowerSlot/InfoContainer/SlotInfo/BonusMoney/Number") == "200", 10), "no bonus summary");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Coin) == "4900", 10), "the result's coins do not show");
            Assert.Equal("4900", vRun.Label(Slot + "Panel_FlowerSlot/UI/F_numeral/CREDIT"));
            // The bonus's end stops the lamps' loop: its number stays hidden.
            vRun.Wait(0.2f);
            Assert.Null(vRun.Find(Slot + "Panel_FlowerSlot/UI/F_L/LEDNUM"));
            AutoSpins(vRun, Slot + "Panel_FlowerSlot/InfoContainer/Button_Auto", 24, 2);
            InfoScreen(vRun, Slot + "Panel_FlowerSlot/InfoContainer/SlotInfo/Button_Info");
            // A last round (the 4th stop's reply) leaves 250 coins, less than a bet (3 x 100): the press bets nothing
            // and a trial player is asked to verify the phone.
            Presses(vRun, Press, Press);
            Presses(vRun, Reels);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Coin) == "250", 10), "the last round's coins do not show");
            Presses(vRun, Press);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(PhoneAsk) == "[FFFFFF]" + Const_Common.GetDataString(60220), 5), "no message for too few coins");
            Assert.Equal(4, vRun.ServerLog.Count(l => l.Contains("<- (24,5)")));
            vRun.Click(Box + "UI_HaveBtnMsg/Panel_MessageBox/Button_Cancel");
            Quit(vRun, GameRun.TopBar + "/GameExit", 24);
        }
    }

    const string Select = Box + "UI_Select/Panel_Select/Panel_Main/";
    const string FlowerTable7 = Select + "Panel_List/Container/0000/Slot01";

    /// <summary>From the lobby as a VIP player: the Flower tile (its pack downloaded first), the tile again, until the
    /// table list (slot-vip-flower.json: tables 2-007 and 2-008) shows.</summary>
    static void OpenFlowerTables(GameRun vRun)
    {
        vRun.LoginToLobby();
        vRun.Wait(1);
        vRun.Click(Tile(115));
        GameRun.Assert(vRun.RunUntil(() => GameInfo.GameMgr.CheckGame(115), 20), "the game's pack did not download");
        vRun.Click(Tile(115));
        GameRun.Assert(vRun.RunUntil(() => vRun.Label(FlowerTable7 + "/ID") == "007", 10), "the table list does not show");
    }

    /// <summary>The table list, table 2-007 and its enter button, until the Flower machine has taken the welcome's coins.</summary>
    static void SitAtFlowerTable(GameRun vRun)
    {
        OpenFlowerTables(vRun);
        vRun.Click(FlowerTable7);
        vRun.Click(Select + "Info/Button_Enter");
        GameRun.Assert(vRun.RunUntil(() => vRun.Find(Welcome) != null, 20), "the game did not open");
        vRun.Click(Welcome);
        GameRun.Assert(vRun.RunUntil(() => vRun.Label(Root + "UI_FlowerSlot/Panel_FlowerSlot/InfoContainer/SlotInfo/Coin/Num") == "5000", 5), "the changed coins do not show");
    }

    [Fact]
    public void FlowerVipPicksATableFromTheListAndEntersIt()
    {
        using (GameRun vRun = new GameRun("slot-vip-flower.json"))
        {
            OpenFlowerTables(vRun);
            // A VIP player asks the list of the first room (115, reg 1), not guest play.
            Assert.Equal("730100", vRun.Body(14, 4));
            Assert.False(vRun.Sent(14, 6));
            Assert.Equal("1:1", vRun.Label(Select + "Panel_Popup/Button_Rate1/Label"));
            Assert.Equal("5:1", vRun.Label(Select + "Panel_Popup/Button_Rate2/Label"));
            Assert.Null(vRun.Find(Select + "Panel_Popup/Button_Rate3"));
            Assert.Equal("UI_choseMachine_machine-play", vRun.Sprite(Select + "Panel_List/Container/0000/Slot02/Status"));
            // A room's button asks that room's list.
            vRun.Click(Select + "Panel_Popup/Button_Rate2");
            GameRun.Assert(vRun.RunUntil(() => vRun.Body(14, 4) == "730200", 5), "the room's list was not asked");
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Select + "Panel_Popup/Button_Rate2").GetComponent<UIButton>().isEnabled, 5), "the room's list did not come");
            // A taken table names its player and can't be entered.
            vRun.Click(Select + "Panel_List/Container/0000/Slot02");
            Assert.Equal("02 - 008", vRun.Label(Select + "Info/ID/Value"));
            Assert.Equal("Other", vRun.Label(Select + "Info/Name/Value"));
            Assert.False(vRun.Find(Select + "Info/Button_Enter").GetComponent<UIButton>().isEnabled);
            // A free one shows its counts; its enter button asks that table.
            vRun.Click(FlowerTable7);
            Assert.Equal("02 - 007", vRun.Label(Select + "Info/ID/Value"));
            Assert.Equal(new[] { "[FFD700]40", "[FFD700]12", "[FFD700]1", "[FFD700]2" }, Enumerable.Range(1, 4).Select(i => vRun.Label(Select + "Info/Value" + i + "/Value")));
            Assert.True(vRun.Find(Select + "Info/Button_Enter").GetComponent<UIButton>().isEnabled);
            vRun.Click(Select + "Info/Button_Enter");
            GameRun.Assert(vRun.RunUntil(() => GameInfo.UIMgr.GetUI(eUI.FlowerSlot) != null && vRun.Find(Box + "UI_Select") == null, 20), "the game did not open");
            // Game 115, reg 2, table 7, no saved table to give up (3).
            Assert.Equal("730200070003", vRun.Body(14, 5));
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Root + "UI_FlowerSlot/Panel_FlowerSlot/InfoContainer/SlotInfo/TotalCycle/Num") == "40", 10), "the entry's cycles do not show");
        }
    }

    [Fact]
    public void FlowerVipLeavesAfterARoundThroughTheClearingBoxToLobby()
    {
        const string Press = Root + "UI_FlowerSlot/Panel_FlowerSlot/UI/F05";
        const string Reels = Root + "UI_FlowerSlot/Item_FlowerSlot/Bar";
        const string Clearing = Box + "UI_SlotClearing/Panel_SlotClearing/";
        using (GameRun vRun = new GameRun("slot-vip-flower.json"))
        {
            SitAtFlowerTable(vRun);
            Presses(vRun, Press, Press, Reels + "1", Reels + "2", Reels + "3");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Root + "UI_FlowerSlot/Panel_FlowerSlot/InfoContainer/SlotInfo/Coin/Num") == "4900", 10), "the round's coins do not show");
            OFlowerSlot vSlot = ((TUI_FlowerSlot)GameInfo.UIMgr.GetUI(eUI.FlowerSlot)).Slot;
            GameRun.Assert(vRun.RunUntil(() => vSlot.Status == eFlowerStatus.IDLE, 10), "the round did not end");
            // VIP 3 may keep the table (Yes) or leave it (No).
            vRun.Click(GameRun.TopBar + "/GameExit");
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Box + "UI_QuitTip/Panel_MessageBox/Button_Cancel") != null, 5), "no quit tip");
            vRun.Click(Box + "UI_QuitTip/Panel_MessageBox/Button_Cancel");
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Clearing + "Button_Confirm") != null, 10), "no clearing box");
            Assert.True(vRun.Sent(24, 4));
            Assert.Equal(Const_Common.GetDataString(40007), vRun.Label(Clearing + "Title"));
            // A table left, not kept: no keep time.
            Assert.Null(vRun.Find(Clearing + "Label_Keep"));
            vRun.Click(Clearing + "Button_Confirm");
            GameRun.Assert(vRun.RunUntil(() => GameInfo.UIMgr.GetUI(eUI.Lobby) != null, 10), "the lobby did not come back");
            Assert.Null(GameInfo.UIMgr.GetUI(eUI.FlowerSlot));
            Assert.Null(vRun.Find(Box + "UI_SlotClearing"));
        }
    }

    [Fact]
    public void FlowerVipKeepsItsTableAndSeesTheKeepTime()
    {
        const string Clearing = Box + "UI_SlotClearing/Panel_SlotClearing/";
        using (GameRun vRun = new GameRun("slot-vip-flower.json"))
        {
            SitAtFlowerTable(vRun);
            vRun.Click(GameRun.TopBar + "/GameExit");
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(QuitTip) != null, 5), "no quit tip");
            vRun.Click(QuitTip);
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Clearing + "Label_Keep") != null, 10), "no keep time");
            Assert.True(vRun.Sent(24, 9));
            // From the leaving (the keep's reply) to the saved table's end (its role update).
            System.DateTime vLeft = new System.DateTime(2025, 1, 1, 12, 5, 0), vEnd = new System.DateTime(2025, 1, 1, 12, 15, 0);
            Assert.Equal("1/1 " + vLeft.ToShortTimeString() + " -> 1/1 " + vEnd.ToShortTimeString(), vRun.Label(Clearing + "Label_Keep"));
            vRun.Click(Clearing + "Button_Confirm");
            GameRun.Assert(vRun.RunUntil(() => GameInfo.UIMgr.GetUI(eUI.Lobby) != null && vRun.Find(GameList) != null, 10), "the lobby did not come back");
            Assert.Null(GameInfo.UIMgr.GetUI(eUI.FlowerSlot));
            // The lobby's tile marks the kept table.
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Tile(115) + "/KeepSlot") != null, 5), "the tile does not mark the kept table");
        }
    }

    [Fact]
    public void FlowerVipLeavesAnActivityTableAndSeesItsPoints()
    {
        const string Reels = Root + "UI_FlowerSlot/Item_FlowerSlot/Bar";
        const string Clearing = Box + "UI_SlotClearing/Panel_SlotClearing/";
        using (GameRun vRun = new GameRun("slot-vip-flower.json"))
        {
            OpenFlowerTables(vRun);
            // The table list as an activity venue's card opens it.
            ((TUI_Select)GameInfo.UIMgr.GetUI(eUI.Select)).IsActivity = true;
            vRun.Click(FlowerTable7);
            vRun.Click(Select + "Info/Button_Enter");
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Welcome) != null, 20), "the game did not open");
            vRun.Click(Welcome);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Root + "UI_FlowerSlot/Panel_FlowerSlot/InfoContainer/SlotInfo/Coin/Num") == "5000", 5), "the changed coins do not show");
            Presses(vRun, Root + "UI_FlowerSlot/Panel_FlowerSlot/UI/F05", Root + "UI_FlowerSlot/Panel_FlowerSlot/UI/F05", Reels + "1", Reels + "2", Reels + "3");
            OFlowerSlot vSlot = ((TUI_FlowerSlot)GameInfo.UIMgr.GetUI(eUI.FlowerSlot)).Slot;
            GameRun.Assert(vRun.RunUntil(() => vSlot.IsPlayedGame && vSlot.Status == eFlowerStatus.IDLE, 10), "the round did not end");
            vRun.Click(GameRun.TopBar + "/GameExit");
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Box + "UI_QuitTip/Panel_MessageBox/Button_Cancel") != null, 5), "no quit tip");
            vRun.Click(Box + "UI_QuitTip/Panel_MessageBox/Button_Cancel");
            // The quit's reply ends with the activity's points, which the clearing box shows.
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Clearing + "Button_Confirm") != null, 10), "no clearing box");
            Assert.Equal("+12", vRun.Label(Clearing + "Label_ViewProduct"));
        }
    }

    [Fact]
    public void HeroPlaysItsBonusTrackOnTheBet()
    {
        const string Item = Root + "UI_HeroSlot/Item_HeroSlot";
        using (GameRun vRun = new GameRun("slot-hero.json"))
        {
            Enter(vRun, 110, eUI.HeroSlot);
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Welcome) != null, 10), "no welcome message");
            vRun.Click(Welcome);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Root + "UI_HeroSlot/Panel_HeroSlot/InfoContainer/SlotInfo/Coin/Num") == "5000", 5), "the changed coins do not show");
            // The big bonus's track, in the game's audio folder.
            string vDir = Const_Common.GetGameBundle(110, eBundleKind.Audio);
            System.IO.Directory.CreateDirectory(vDir);
            System.IO.File.WriteAllBytes(vDir + "BG_008.mp3", new byte[0]);
            Presses(vRun, Item);
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Item + "/Machine").GetComponents<AudioSource>().Any(a => a.clip != null && a.clip.name == "BG_008" && a.isPlaying), 5), "the bonus track does not play");
        }
    }

    [Fact]
    public void TreasureBetsSpinsGuessesTheBoxAutoSpinsAndQuitsToLobby()
    {
        const string Slot = Root + "UI_TreasureSlot/Panel_TreasureSlot/";
        const string Coin = Slot + "InfoContainer/SlotInfo/Coin/Num";
        const string Buttons = Slot + "UI_GOLD/UI_01/01/Button_01/";
        using (GameRun vRun = new GameRun("slot-treasure.json"))
        {
            Enter(vRun, 116, eUI.TreasureSlot);
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Welcome) != null, 10), "no welcome message");
            Assert.True(vRun.Sent(26, 10));
            vRun.Click(Welcome);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Coin) == "5000", 5), "the changed coins do not show");
            // The bets: one on each of the nine (ALL), one more on the first; the coins shown drop by them.
            vRun.Click(Buttons + "ALL");
            vRun.Click(Slot + "UI_GOLD/UI_01/01/Button_02/01");
            Assert.Equal("10", vRun.Label(Slot + "InfoContainer/SlotInfo/BetPoint/Num"));
            Assert.Equal("4990", vRun.Label(Coin));
            vRun.Click(Buttons + "STAR");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(26, 6), 5), "the spin did not leave");
            Assert.Equal("020101010101010101", vRun.Body(26, 5));
            // The stop's reply: the coins held; the three reels stop on its symbol (5); the win shown adds its lights' 50 and symbols' 20.
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Coin) == "4950", 10), "the result's coins do not show");
            OTreasureSlot vSlot = ((TUI_TreasureSlot)GameInfo.UIMgr.GetUI(eUI.TreasureSlot)).Slot;
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Slot + "InfoContainer/SlotInfo/GetPoint/Num") == "70", 20), "the win does not show");
            Assert.All(new[] { vSlot.TreasureBar, vSlot.TreasureBar1, vSlot.TreasureBar2 }, b => Assert.Equal(5, b.BarPrizeKind));
            // A win may be staked on a box: the reply's right guess shows its 100; the start button then ends the round with it paid.
            vRun.Click(Buttons + "RBOX_L");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(26, 11), 5), "the guess did not leave");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Slot + "InfoContainer/SlotInfo/GetPoint/Num") == "100", 10), "the guess's win does not show");
            GameRun.Assert(vRun.RunUntil(() => vSlot.TreasureStatus == eTreasureStatus.END, 10), "the guess did not end");
            vRun.Click(Buttons + "STAR");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Coin) == "5050", 10), "the round's end does not pay");
            AutoSpins(vRun, Slot + "InfoContainer/Button_Auto", 26, 2);
            Assert.Equal("020101010101010101", vRun.Body(26, 5));
            // No bet at all: the start shows the game's own message and nothing leaves.
            vRun.Click(Buttons + "CLEAR");
            Assert.Equal("0", vRun.Label(Slot + "InfoContainer/SlotInfo/BetPoint/Num"));
            int vStarts = vRun.ServerLog.Count(l => l.Contains("<- (26,5)"));
            vRun.Click(Buttons + "STAR");
            GameRun.Assert(vRun.RunUntil(() => vRun.BubbleSays(Const_Common.GetDataString(60161)), 5), "no message for no bet");
            Assert.Equal(vStarts, vRun.ServerLog.Count(l => l.Contains("<- (26,5)")));
            InfoScreen(vRun, Slot + "InfoContainer/SlotInfo/Button_Info");
            Quit(vRun, GameRun.TopBar + "/GameExit", 26);
        }
    }
}
