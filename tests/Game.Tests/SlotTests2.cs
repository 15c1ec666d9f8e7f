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
    static void Enter(GameRun vRun, int vGameType, eUI vUI, int vMain = 14, int vSub = 6)
    {
        vRun.LoginToLobby();
        vRun.Wait(1);
        Assert.False(GameInfo.GameMgr.CheckGame(vGameType));
        vRun.Click(Tile(vGameType));
        GameRun.Assert(vRun.RunUntil(() => GameInfo.GameMgr.CheckGame(vGameType), 20), "the game's pack did not download");
        vRun.Click(Tile(vGameType));
        GameRun.Assert(vRun.RunUntil(() => vRun.Sent(vMain, vSub), 5), "the entry request did not leave");
        if (vMain == 14) Assert.Equal(vGameType.ToString("X2"), vRun.Body(14, 6));
        GameRun.Assert(vRun.RunUntil(() => GameInfo.UIMgr.GetUI(vUI) != null && vRun.Find(Root + "UI_Game") == null, 20), "the game did not open");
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
        using (GameRun vRun = new GameRun(vReply))
        {
            CabinetRound(vRun, vGame, vUI, vMain, vName, vStart, vCredit, vWin, vPrize);
            Quit(vRun, vMain);
        }
    }

    /// <summary>The cabinet round of <see cref="Cabinet"/>, up to the won coins.</summary>
    static void CabinetRound(GameRun vRun, int vGame, eUI vUI, int vMain, string vName, string vStart, string vCredit, string vWin, string vPrize)
    {
        string vSlot = Root + "UI_" + vName + "/";
        vStart = vSlot + "Panel_" + vName + "/" + vStart;
        vCredit = vSlot + "Panel_" + vName + "/" + vCredit;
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
        Assert.Equal(vPrize, vRun.Body(vMain, 6));
        GameRun.Assert(vRun.RunUntil(() => vRun.Label(vCredit) == "5070", 10), "the won coins do not show");
        Assert.Equal("100", vRun.Label(vSlot + "Panel_" + vName + "/" + vWin));
    }

    [Fact]
    public void JokerSpinsWithTheServersCoinsAndQuitsToLobby()
    {
        // The start draws BELL: the reels stop on a line of bells and the client reports BELL (4).
        Cabinet("slot-joker.json", 120, eUI.JokerSlot, 38, "JokerSlot", "UI/N03", "UI/N_CREDIT", "UI/N_PAYOUT", "04");
    }

    [Fact]
    public void JokerTableWithAMinimumMoneyOpensWithItInTheWelcome()
    {
        using (GameRun vRun = new GameRun("slot-joker-smallmoney.json"))
        {
            // The entry's store carries SmallMoney 1000: the String table's row 40014 adds it to the introduction.
            Enter(vRun, 120, eUI.JokerSlot);
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Welcome) != null, 10), "no welcome message");
            Assert.Contains("Minimum money to play: 1000.", vRun.Label(Box + "UI_WelcomeMsg/Panel_MessageBox/Text"));
        }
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
            Assert.Equal("02", vRun.Body(35, 5));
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
            Assert.Equal("01", vRun.Body(28, 5));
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
            Assert.Equal("0701", vRun.Body(27, 6));
            vRun.Click(Welcome);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Slot + "UI/Plear/Player/Coin") == "5000", 5), "the changed chips do not show");
            vRun.Click(Slot + "InfoContainer/BUTTON_3");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(27, 7), 5), "the spin request did not leave");
            Assert.Equal("070101", vRun.Body(27, 7));
            // The start's reply sends the stop at once; its reply's chips show when the reels are done.
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(27, 8), 5), "the stop request did not leave");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Slot + "UI/Plear/Player/Coin") == "4990", 10), "the stop's chips do not show");
            vRun.Wait(8);
            Quit(vRun, 27, 2, Slot + "InfoContainer/Button_Quit");
        }
    }

    /// <summary>
    /// With fewer coins than a bet, the bet or start press sends no spin: the game's DoRate asks the trial
    /// player (VIP 0) to verify the phone, for each of the seven games.
    /// </summary>
    [Fact]
    public void ASpinWithoutEnoughCoinsShowsTheGamesMessage()
    {
        var vGames = new (string File, int Game, eUI UI, int Main, int Sub, string Coin, string Press, string Coins)[]
        {
            ("slot-myth-poor.json", 117, eUI.MythSlot, 27, 7, "UI_MythSlot/Panel_MythSlot/UI/Plear/Player/Coin", "UI_MythSlot/Panel_MythSlot/InfoContainer/BUTTON_3", "5"),
            ("slot-sango-poor.json", 119, eUI.SanGoSlot, 28, 5, "UI_SanGoSlot/Panel_SanGoSlot/InfoContainer/SlotInfo/Coin/Num", "UI_SanGoSlot/Panel_SanGoSlot/Texture/BUTTON_3", "100"),
            ("slot-hula-poor.json", 121, eUI.HulaSlot, 35, 5, "UI_HulaSlot/Panel_HulaSlot/InfoContainer/SlotInfo/Coin/Num", "UI_HulaSlot/Panel_HulaSlot/InfoContainer/Button/03/B03", "50"),
            ("slot-south-poor.json", 118, eUI.SouthSlot, 32, 5, "UI_SouthSlot/Panel_SouthSlot/UI/N_CREDIT", "UI_SouthSlot/Item_SouthSlot/Bar1", "20"),
            ("slot-joker-poor.json", 120, eUI.JokerSlot, 38, 5, "UI_JokerSlot/Panel_JokerSlot/UI/N_CREDIT", "UI_JokerSlot/Item_JokerSlot/Bar1", "20"),
            ("slot-skyson-poor.json", 122, eUI.SkySonSlot, 36, 5, "UI_SkySonSlot/Panel_SkySonSlot/UI/N/Credit", "UI_SkySonSlot/Item_SkySonSlot/Bar1", "20"),
            ("slot-mowcow-poor.json", 123, eUI.MowCowSlot, 42, 5, "UI_MowCowSlot/Panel_MowCowSlot/UI/N04/CREDIT", "UI_MowCowSlot/Item_MowCowSlot/Bar1", "20"),
        };
        foreach (var g in vGames)
        {
            using (GameRun vRun = new GameRun(g.File))
            {
                Enter(vRun, g.Game, g.UI, g.Game == 117 ? 27 : 14, g.Game == 117 ? 10 : 6);
                GameRun.Assert(vRun.RunUntil(() => vRun.Find(Welcome) != null, 10), g.File + ": no welcome message");
                vRun.Click(Welcome);
                GameRun.Assert(vRun.RunUntil(() => vRun.Label(Root + g.Coin) == g.Coins, 5), g.File + ": the changed coins do not show");
                Thread.Sleep(1100);
                vRun.Click(Root + g.Press);
                GameRun.Assert(vRun.RunUntil(() => vRun.Label(Box + "UI_HaveBtnMsg/Panel_MessageBox/Text") != null, 5), g.File + ": no message");
                Assert.Equal("[FFFFFF]" + Const_Common.GetDataString(60220), vRun.Label(Box + "UI_HaveBtnMsg/Panel_MessageBox/Text"));
                vRun.Wait(1);
                Assert.False(vRun.Sent(g.Main, g.Sub), g.File + ": a spin left");
            }
        }
    }

    /// <summary>
    /// Hula: a stop whose reply names the bonus game next (5 games) opens the bonus screen behind the door in
    /// place of the reels; a start there spins the bonus wheels and the ring stops on a tile of the reply's prize
    /// kind (2), whose rate (3) times the bet (90) adds to the bonus total.
    /// </summary>
    [Fact]
    public void HulaStopThatWinsTheBonusOpensTheBonusWheelWhichPaysItsPrize()
    {
        const string Slot = Root + "UI_HulaSlot/Panel_HulaSlot/";
        const string Bonus = Slot + "UI/BonusGame/";
        using (GameRun vRun = new GameRun("slot-hula-bonus.json"))
        {
            Enter(vRun, 121, eUI.HulaSlot);
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Welcome) != null, 10), "no welcome message");
            vRun.Click(Welcome);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Slot + "InfoContainer/SlotInfo/Coin/Num") == "5000", 5), "the changed coins do not show");
            vRun.Click(Slot + "InfoContainer/Button/03/B03");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(35, 6), 5), "the stop request did not leave");
            OHulaSlot vHula = ((TUI_HulaSlot)GameInfo.UIMgr.GetUI(eUI.HulaSlot)).Slot;
            GameRun.Assert(vRun.RunUntil(() => vHula.NowGameKind == Const_Hula.SlotMode.Kind_Bonus && vHula.GameStage == Const_Hula.SlotStage.ESLOT_IDLE, 20), "the bonus game did not start");
            Assert.Equal(Vector3.one, vRun.Find(Bonus).transform.localScale);
            Assert.Equal(Vector3.zero, vRun.Find(Slot + "UI/NormalGame").transform.localScale);
            Assert.Equal(new[] { "0", "90", "5" }, new[] { "01", "02", "03" }.Select(n => vRun.Label(Bonus + "InfoNum/" + n)));
            vRun.Click(Slot + "InfoContainer/Button/03/B03");
            GameRun.Assert(vRun.RunUntil(() => vRun.ServerLog.Count(l => l.Contains("<- (35,6)")) == 2, 5), "the bonus spin did not leave");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Bonus + "InfoNum/01") == "270", 20), "the bonus prize does not show");
            int vLit = Enumerable.Range(0, 26).Single(i => vRun.Find(Bonus + "Prize/" + (i + 1) + "/1").GetComponent<UISprite>().color == Color.red);
            Assert.Equal(2, OHulaBonus.IndexPrize[vLit]);
            GameRun.Assert(vRun.RunUntil(() => vHula.GameStage == Const_Hula.SlotStage.ESLOT_IDLE, 10), "the bonus spin did not end");
            Quit(vRun, 35);
        }
    }

    /// <summary>
    /// South: a stop whose reply names the JaCin bonus (8 games, RB 1) lights the bonus lamps and counters, and the
    /// next round bets a single credit: its start asks for 1.
    /// </summary>
    [Fact]
    public void SouthStopThatNamesTheBonusPlaysTheBonusWithOneCredit()
    {
        const string Slot = Root + "UI_SouthSlot/Panel_SouthSlot/";
        using (GameRun vRun = new GameRun("slot-south-bonus.json"))
        {
            CabinetRound(vRun, 118, eUI.SouthSlot, 32, "SouthSlot", "UI/N03", "UI/N_CREDIT", "UI/N_WIN", "03");
            Assert.Equal("03", vRun.Body(32, 5));
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Slot + "UI/N_COUNT1/COUNT_A") == "8", 10), "the bonus games do not show");
            Assert.Equal("1", vRun.Label(Slot + "InfoContainer/SlotInfo/SB/Num"));
            Assert.Equal(3, Enumerable.Range(1, 3).Count(i => vRun.Find(Slot + "UI/N05/0" + i) != null));
            // The machine bets the bonus round by itself: one credit.
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Slot + "UI/N_COUNT") == "1", 10), "the bonus bet does not show");
            Thread.Sleep(1100);
            vRun.Click(Slot + "UI/N03");
            GameRun.Assert(vRun.RunUntil(() => vRun.ServerLog.Count(l => l.Contains("<- (32,5)")) == 2, 5), "the bonus start did not leave");
            Assert.Equal("01", vRun.Body(32, 5));
        }
    }

    /// <summary>
    /// SanGo: a stop whose reply names a next mode and shows three bonus 9s starts the first mini game: its
    /// title shows, the archery stage slides in and five arrows wait for the player.
    /// </summary>
    [Fact]
    public void SanGoStopWithThreeBonusSymbolsOpensTheArcheryMiniGame()
    {
        const string Slot = Root + "UI_SanGoSlot/Panel_SanGoSlot/";
        using (GameRun vRun = new GameRun("slot-sango-bonus.json"))
        {
            Enter(vRun, 119, eUI.SanGoSlot);
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Welcome) != null, 10), "no welcome message");
            vRun.Click(Welcome);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Slot + "InfoContainer/SlotInfo/Coin/Num") == "5000", 5), "the changed coins do not show");
            vRun.Click(Slot + "Texture/BUTTON_3");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(28, 6), 5), "the stop request did not leave");
            OSanGoSlot vSanGo = ((TUI_SanGoSlot)GameInfo.UIMgr.GetUI(eUI.SanGoSlot)).Slot;
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Slot + "InfoContainer/E02/N00") != null, 20), "the mini game's title does not show");
            Assert.Equal("M_16", vRun.Find(Slot + "InfoContainer/E02/N00").GetComponent<UISprite>().spriteName);
            Assert.Equal(eSanGoGameKind.FGMKind_Bonus1Mode, vSanGo.SanGoGameKind);
            GameRun.Assert(vRun.RunUntil(() => vSanGo.SanGoStatus == eSanGoStatus.IDLE && vRun.Find(Slot + "InfoContainer/Bonus1/arrow") != null, 20), "the archery stage is not ready");
            Assert.Equal(5, Enumerable.Range(1, 5).Count(i => vRun.Find(Slot + "InfoContainer/Bonus1/arrow/arrowlist/arrowlist" + i) != null));
            Assert.Equal(Vector3.zero, vSanGo.Bonus1.transform.localPosition);
        }
    }

    /// <summary>
    /// Joker, SkySon, MowCow: a stop whose reply names a bonus mode (BB 1) starts the machine's bonus show: Joker's
    /// Super GoGo sign, SkySon's top 777 lights (and a one-credit start next), MowCow's four dancing girls and bar lights.
    /// </summary>
    [Fact]
    public void CabinetStopThatNamesABonusStartsTheMachinesBonusShow()
    {
        var vGames = new (string File, int Game, eUI UI, int Main, string Name, string Start, string Credit, string Win, string Prize, string Show)[]
        {
            ("slot-joker-bonus.json", 120, eUI.JokerSlot, 38, "JokerSlot", "UI/N03", "UI/N_CREDIT", "UI/N_PAYOUT", "04", "UI/N07"),
            ("slot-skyson-bonus.json", 122, eUI.SkySonSlot, 36, "SkySonSlot", "UI/TG09", "UI/N/Credit", "UI/N/Win", "04", "UI/TG01/02"),
            ("slot-mowcow-bonus.json", 123, eUI.MowCowSlot, 42, "MowCowSlot", "UI/N03", "UI/N04/CREDIT", "UI/N04/HIT", "04", "UI/N02/L04"),
        };
        foreach (var g in vGames)
        {
            string vPanel = Root + "UI_" + g.Name + "/Panel_" + g.Name + "/";
            using (GameRun vRun = new GameRun(g.File))
            {
                CabinetRound(vRun, g.Game, g.UI, g.Main, g.Name, g.Start, g.Credit, g.Win, g.Prize);
                GameRun.Assert(vRun.RunUntil(() => vRun.Find(vPanel + g.Show) != null, 10), g.File + ": no bonus show");
                Assert.Equal("1", vRun.Label(vPanel + "InfoContainer/SlotInfo/BB/Num"));
                if (g.Game == 123) Assert.Equal(Vector3.zero, vRun.Find(vPanel + "UI/BA/C/C1").transform.localPosition);
                if (g.Game == 122)
                {
                    Assert.Equal("03", vRun.Body(36, 5));
                    Thread.Sleep(1100);
                    vRun.Click(vPanel + g.Start);
                    GameRun.Assert(vRun.RunUntil(() => vRun.ServerLog.Count(l => l.Contains("<- (36,5)")) == 2, 5), "the bonus start did not leave");
                    Assert.Equal("01", vRun.Body(36, 5));
                }
            }
        }
    }

    /// <summary>
    /// The auto button opens the auto-spin picker; with a limit of 2 spins the machine spins twice by itself,
    /// then the picker comes back, for Myth, SanGo and the four cabinet machines.
    /// </summary>
    [Fact]
    public void AutoSpinRunsTheChosenNumberOfSpins()
    {
        var vGames = new (string File, int Game, eUI UI, int Main, int Sub, string Coin, string Button)[]
        {
            ("slot-myth.json", 117, eUI.MythSlot, 27, 7, "UI_MythSlot/Panel_MythSlot/UI/Plear/Player/Coin", "UI_MythSlot/Panel_MythSlot/InfoContainer/Button_Auto"),
            ("slot-sango.json", 119, eUI.SanGoSlot, 28, 5, "UI_SanGoSlot/Panel_SanGoSlot/InfoContainer/SlotInfo/Coin/Num", "UI_SanGoSlot/Panel_SanGoSlot/Texture/BUTTON_4"),
            ("slot-south.json", 118, eUI.SouthSlot, 32, 5, "UI_SouthSlot/Panel_SouthSlot/UI/N_CREDIT", "UI_SouthSlot/Panel_SouthSlot/InfoContainer/SlotInfo/Button_Auto"),
            ("slot-joker.json", 120, eUI.JokerSlot, 38, 5, "UI_JokerSlot/Panel_JokerSlot/UI/N_CREDIT", "UI_JokerSlot/Panel_JokerSlot/InfoContainer/SlotInfo/Button_Auto"),
            ("slot-skyson.json", 122, eUI.SkySonSlot, 36, 5, "UI_SkySonSlot/Panel_SkySonSlot/UI/N/Credit", "UI_SkySonSlot/Panel_SkySonSlot/InfoContainer/SlotInfo/Button_Auto"),
            ("slot-mowcow.json", 123, eUI.MowCowSlot, 42, 5, "UI_MowCowSlot/Panel_MowCowSlot/UI/N04/CREDIT", "UI_MowCowSlot/Panel_MowCowSlot/InfoContainer/SlotInfo/Button_Auto"),
        };
        foreach (var g in vGames)
        {
            using (GameRun vRun = new GameRun(g.File))
            {
                Enter(vRun, g.Game, g.UI, g.Game == 117 ? 27 : 14, g.Game == 117 ? 10 : 6);
                GameRun.Assert(vRun.RunUntil(() => vRun.Find(Welcome) != null, 10), g.File + ": no welcome message");
                vRun.Click(Welcome);
                GameRun.Assert(vRun.RunUntil(() => vRun.Label(Root + g.Coin) == "5000", 5), g.File + ": the changed coins do not show");
                vRun.Click(Root + g.Button);
                GameRun.Assert(vRun.RunUntil(() => vRun.Find(Auto + "Button_Confirm") != null, 5), g.File + ": no auto-spin picker");
                vRun.Click(Auto + "Button_Turnnum");
                vRun.Type(Auto + "Button_Turnnum/Item_Input/Input", "2");
                vRun.Click(Auto + "Button_Confirm");
                GameRun.Assert(vRun.RunUntil(() => vRun.Find(Auto + "Button_Confirm") == null, 5), g.File + ": the picker did not close");
                System.Func<int> vStarts = () => vRun.ServerLog.Count(l => l.Contains("<- (" + g.Main + "," + g.Sub + ")"));
                GameRun.Assert(vRun.RunUntil(() => vStarts() == 2 && vRun.Find(Auto + "Button_Confirm") != null, 60), g.File + ": auto-spin did not run 2 spins, but " + vStarts());
                GameRun.Assert(!vRun.RunUntil(() => vStarts() > 2, 4), g.File + ": auto-spin ran on");
            }
        }
    }

    /// <summary>
    /// Myth: a stop that brings the boss down, followed by the server's catch message, plays the boss's end and
    /// opens the ranking: our seat first with its score, extra coins and the last-hit mark.
    /// </summary>
    [Fact]
    public void MythBossCaughtShowsTheRanking()
    {
        const string Slot = Root + "UI_MythSlot/Panel_MythSlot/";
        const string Rank = Slot + "UI/Rank/01/";
        using (GameRun vRun = new GameRun("slot-myth-boss.json"))
        {
            Enter(vRun, 117, eUI.MythSlot, 27, 10);
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Welcome) != null, 10), "no welcome message");
            vRun.Click(Welcome);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Slot + "UI/Plear/Player/Coin") == "5000", 5), "the changed chips do not show");
            vRun.Click(Slot + "InfoContainer/BUTTON_3");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(27, 8), 5), "the stop request did not leave");
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Rank + "03") != null, 20), "the ranking does not show");
            Assert.Equal(new[] { "1", "Tester", "1000", "$500" }, new[] { "03", "06", "07", "08" }.Select(n => vRun.Label(Rank + n)));
            Assert.True(vRun.Find(Rank + "09").GetComponent<UISprite>().enabled);
            Assert.Equal("", vRun.Label(Slot + "UI/Rank/02/03"));
        }
    }

    /// <summary>
    /// Hula: entering a machine in its last bonus game shows the bonus screen; its spin pays rate 3 times 90,
    /// and as the reply names the normal game next, the bonus total shows and the door leads back to the reels.
    /// </summary>
    [Fact]
    public void HulaLastBonusGameShowsTheBonusTotalAndReturnsToTheReels()
    {
        const string Slot = Root + "UI_HulaSlot/Panel_HulaSlot/";
        const string Bonus = Slot + "UI/BonusGame/";
        const string Total = Slot + "InfoContainer/SlotInfo/BonusMoney/Number";
        using (GameRun vRun = new GameRun("slot-hula-bonusend.json"))
        {
            Enter(vRun, 121, eUI.HulaSlot);
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Welcome) != null, 10), "no welcome message");
            Assert.Equal(Vector3.one, vRun.Find(Bonus).transform.localScale);
            Assert.Equal("1", vRun.Label(Bonus + "InfoNum/03"));
            vRun.Click(Welcome);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Slot + "InfoContainer/SlotInfo/Coin/Num") == "5000", 5), "the changed coins do not show");
            vRun.Click(Slot + "InfoContainer/Button/03/B03");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(35, 6), 5), "the stop request did not leave");
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Total) != null && vRun.Label(Total) == "270", 20), "the bonus total does not show");
            OHulaSlot vHula = ((TUI_HulaSlot)GameInfo.UIMgr.GetUI(eUI.HulaSlot)).Slot;
            GameRun.Assert(vRun.RunUntil(() => vHula.NowGameKind == Const_Hula.SlotMode.Kind_Normal && vHula.GameStage == Const_Hula.SlotStage.ESLOT_IDLE, 20), "the normal game did not come back");
            Assert.Equal(Vector3.zero, vRun.Find(Bonus).transform.localScale);
            Assert.Equal(Vector3.one, vRun.Find(Slot + "UI/NormalGame").transform.localScale);
            Assert.Null(vRun.Find(Total));
            Assert.Equal("5270", vRun.Label(Slot + "InfoContainer/SlotInfo/Coin/Num"));
        }
    }

    /// <summary>
    /// South, Joker, SkySon, MowCow: entering a machine in a bonus mode, a round whose stop names the normal mode
    /// ends the bonus: the bonus's winnings (the round's 100) show under the info for a while, then go.
    /// </summary>
    [Fact]
    public void CabinetStopThatEndsTheBonusShowsTheBonusWinnings()
    {
        var vGames = new (string File, int Game, eUI UI, int Main, string Name, string Start, string Credit, string Win, string Prize)[]
        {
            ("slot-south-bonusend.json", 118, eUI.SouthSlot, 32, "SouthSlot", "UI/N03", "UI/N_CREDIT", "UI/N_WIN", "03"),
            ("slot-joker-bonusend.json", 120, eUI.JokerSlot, 38, "JokerSlot", "UI/N03", "UI/N_CREDIT", "UI/N_PAYOUT", "04"),
            ("slot-skyson-bonusend.json", 122, eUI.SkySonSlot, 36, "SkySonSlot", "UI/TG09", "UI/N/Credit", "UI/N/Win", "00"),
            ("slot-mowcow-bonusend.json", 123, eUI.MowCowSlot, 42, "MowCowSlot", "UI/N03", "UI/N04/CREDIT", "UI/N04/HIT", "05"),
        };
        foreach (var g in vGames)
        {
            string vTotal = Root + "UI_" + g.Name + "/Panel_" + g.Name + "/InfoContainer/SlotInfo/BonusMoney/Number";
            using (GameRun vRun = new GameRun(g.File))
            {
                CabinetRound(vRun, g.Game, g.UI, g.Main, g.Name, g.Start, g.Credit, g.Win, g.Prize);
                GameRun.Assert(vRun.RunUntil(() => vRun.Find(vTotal) != null && vRun.Label(vTotal) == "100", 10), g.File + ": the bonus winnings do not show");
                GameRun.Assert(vRun.RunUntil(() => vRun.Find(vTotal) == null, 10), g.File + ": the bonus winnings stay");
            }
        }
    }

    /// <summary>
    /// SanGo: entering a machine in the archery mini game with one arrow left, the start shoots it: the reply's
    /// target (3) shows its prize picture, its 30 times the bet unit (20) counts up, and with no arrow left the
    /// game shows the mini game's winnings and goes back to the reels.
    /// </summary>
    [Fact]
    public void SanGoArcheryShootsTheLastArrowAndReturnsToTheReels()
    {
        const string Slot = Root + "UI_SanGoSlot/Panel_SanGoSlot/";
        const string Total = Slot + "InfoContainer/SlotInfo/BonusMoney/Number";
        using (GameRun vRun = new GameRun("slot-sango-archery.json"))
        {
            Enter(vRun, 119, eUI.SanGoSlot);
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Welcome) != null, 10), "no welcome message");
            vRun.Click(Welcome);
            OSanGoSlot vSanGo = ((TUI_SanGoSlot)GameInfo.UIMgr.GetUI(eUI.SanGoSlot)).Slot;
            GameRun.Assert(vRun.RunUntil(() => vSanGo.SanGoStatus == eSanGoStatus.IDLE && vRun.Find(Slot + "InfoContainer/Bonus1/arrow") != null, 30), "the archery stage is not ready");
            Assert.Equal(1, Enumerable.Range(1, 5).Count(i => vRun.Find(Slot + "InfoContainer/Bonus1/arrow/arrowlist/arrowlist" + i) != null));
            vRun.Click(Slot + "Texture/BUTTON_3");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(28, 6), 5), "the shot did not leave");
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Slot + "InfoContainer/Bonus1/Background") != null, 10), "the prize picture does not show");
            Assert.Equal("bonus1_prize_03", vRun.Find(Slot + "InfoContainer/Bonus1/Background").GetComponent<UISprite>().spriteName);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Slot + "InfoContainer/Bonus1/arrow/GetPoint/Num") == "600", 5), "the shot's prize does not count up");
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Total) != null && vRun.Label(Total) == "600", 20), "the mini game's winnings do not show");
            GameRun.Assert(vRun.RunUntil(() => vSanGo.SanGoGameKind == eSanGoGameKind.FGMKind_General && vRun.Find(Total) == null, 20), "the reels did not come back");
            Assert.False(vSanGo.Bonus1.gameObject.activeSelf);
        }
    }

    /// <summary>
    /// Myth: a start whose reply draws the free-game symbol (10) on four reels turns to 5 free games: their sign
    /// and count show once the reels are done, and the next start plays one without taking the bet (count 4).
    /// </summary>
    [Fact]
    public void MythFreeGameSymbolsOnFourReelsGiveFiveFreeGames()
    {
        const string Slot = Root + "UI_MythSlot/Panel_MythSlot/";
        const string Chips = Slot + "UI/Plear/Player/Coin";
        using (GameRun vRun = new GameRun("slot-myth-free.json"))
        {
            Enter(vRun, 117, eUI.MythSlot, 27, 10);
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Welcome) != null, 10), "no welcome message");
            vRun.Click(Welcome);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Chips) == "5000", 5), "the changed chips do not show");
            vRun.Click(Slot + "InfoContainer/BUTTON_3");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(27, 8), 5), "the stop request did not leave");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Slot + "UI/FreeGame/Num") == "5" && vRun.Find(Slot + "UI/FreeGame/Title").GetComponent<UISprite>().enabled, 20), "the free games do not show");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Chips) == "4990", 10), "the stop's chips do not show");
            vRun.Wait(3);
            vRun.Click(Slot + "InfoContainer/BUTTON_3");
            GameRun.Assert(vRun.RunUntil(() => vRun.ServerLog.Count(l => l.Contains("<- (27,7)")) == 2, 5), "the free game did not start");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Slot + "UI/FreeGame/Num") == "4", 5), "the free games do not count down");
            Assert.Equal("4990", vRun.Label(Chips));
        }
    }
}
