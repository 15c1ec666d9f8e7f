using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The slot games Fruit, Ocean and TS Girls reached from the lobby (the helpers are SlotTests1's).</summary>
public class SlotTests3
{
    const string Root = "UI_Root/Item_Root/MainCamera/";
    const string Box = "UI_Root/Item_Root/BoxCamera/";
    const string Welcome = Box + "UI_WelcomeMsg/Panel_MessageBox/Button_Confirm";
    const string Auto = Box + "UI_SlotAuto/Panel_SlotAuto/";
    const string HaveBtnMsg = Box + "UI_HaveBtnMsg/Panel_MessageBox/Text";

    static int Count(GameRun vRun, int vMain, int vSub)
    {
        return vRun.ServerLog.Count(l => l.Contains("<- (" + vMain + "," + vSub + ")"));
    }

    /// <summary>The names of the materials that the renderer at the path shows.</summary>
    static string[] Mats(GameRun vRun, string vPath)
    {
        return vRun.Find(vPath).GetComponent<MeshRenderer>().materials.Select(m => m.name).ToArray();
    }

    /// <summary>From the auto panel: the cycle limit checked, its count (at least 10) one step up to 20, confirmed.</summary>
    static void StartAuto(GameRun vRun)
    {
        GameRun.Assert(vRun.RunUntil(() => vRun.Find(Auto + "Button_Confirm") != null, 10), "no auto panel");
        vRun.Click(Auto + "Button_Turnnum");
        vRun.Click(Auto + "Button_Turnnum/Item_Input/Input/Button_UP");
        Assert.Equal("20", vRun.Find(Auto + "Button_Turnnum/Item_Input/Input").GetComponent<UIInput>().value);
        vRun.Click(Auto + "Button_Confirm");
    }

    [Fact]
    public void FruitSpinsAutoSpinsAndQuits()
    {
        const string Slot = Root + "UI_FruitSlot/Panel_FruitSlot/";
        const string Info = Slot + "InfoContainer/SlotInfo/";
        using (GameRun vRun = new GameRun("slot-fruit.json"))
        {
            SlotTests1.Enter(vRun, 112, eUI.FruitSlot);
            Assert.Equal("70", vRun.Body(14, 6));
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Welcome) != null, 10), "no welcome message");
            Assert.Equal("1000", vRun.Label(Info + "BellPrize/Num"));
            Assert.Equal("40", vRun.Label(Info + "TotalCycle1/Num"));
            vRun.Click(Welcome);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Info + "Coin/Num") == "36", 5), "the changed coins do not show");
            // One step up of the bet: 2x of 8, shown on the bet and the lines, taken from the coins shown.
            vRun.Click(Slot + "SlotContainer/Button_04");
            Assert.Equal("16", vRun.Label(Info + "Bet/Num"));
            Assert.Equal("2", vRun.Label(Slot + "SlotContainer/font_b1"));
            Assert.Equal("20", vRun.Label(Info + "Coin/Num"));
            vRun.Click(Slot + "SlotContainer/Button_01");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(16, 6), 5), "the stop did not leave");
            Assert.Equal("02", vRun.Body(16, 5));
            // The top row of fives is a line: its win shows, the wheel shows the lit five, then the coins count up.
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Info + "Get/Num") == "16", 15), "the win does not show");
            Assert.Contains("slot_wheel_05_fl", Mats(vRun, Root + "UI_FruitSlot/Item_FruitSlot/whell_01h_1"));
            Assert.Contains("slot_wheel_down_03_fl", Mats(vRun, Root + "UI_FruitSlot/Item_FruitSlot/whell_01h_4"));
            Assert.NotNull(vRun.Find(Root + "UI_FruitSlot/Effect_Line_Blue/1"));
            Assert.Null(vRun.Find(Root + "UI_FruitSlot/Effect_Line_Blue/2"));
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Info + "Coin/Num") == "36", 10), "the result's coins do not show");
            // Auto-spin for the chosen count (20): twenty more spins leave, then the auto panel comes back.
            vRun.Click(Slot + "InfoContainer/Button_Auto");
            StartAuto(vRun);
            GameRun.Assert(vRun.RunUntil(() => Count(vRun, 16, 5) == 21 && vRun.Find(Auto + "Button_Confirm") != null, 120), "the auto-spins did not run: " + Count(vRun, 16, 5));
            vRun.Wait(3);
            Assert.Equal(21, Count(vRun, 16, 5));
            vRun.Click(Auto + "Button_Back");
            // The last auto-spin's stop lost: 10 coins are left, fewer than the bet of 16.
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Info + "Coin/Num") == "10", 10), "the lost spin's coins do not show");
            // The info screen through the settings.
            vRun.Click(Info + "Button_Info");
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Box + "UI_SlotSetting/Panel_SlotSetting/Button_Info") != null, 10), "no settings");
            vRun.Click(Box + "UI_SlotSetting/Panel_SlotSetting/Button_Info");
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Box + "UI_SlotDataInfo/Panel_SlotDataInfo") != null, 10), "no info screen");
            vRun.Click(Box + "UI_SlotDataInfo/Panel_SlotDataInfo/Button_Close");
            // The most bet (10x8) is more than the 10 coins held: a trial player is asked to verify the phone.
            vRun.Click(Slot + "SlotContainer/Button_03");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(HaveBtnMsg) != null, 5), "no message");
            Assert.Equal("[FFFFFF]Verify your phone to use this feature?", vRun.Label(HaveBtnMsg));
            Assert.Equal("16", vRun.Label(Info + "Bet/Num"));
            vRun.Click(Box + "UI_HaveBtnMsg/Panel_MessageBox/Button_Cancel");
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(HaveBtnMsg) == null, 5), "the message stays");
            // A spin at the last bet (16) is more than the 10 coins: the same message, and no spin leaves.
            vRun.Click(Slot + "SlotContainer/Button_01");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(HaveBtnMsg) != null, 5), "no message at the spin");
            vRun.Wait(1);
            Assert.Equal(21, Count(vRun, 16, 5));
            vRun.Click(Box + "UI_HaveBtnMsg/Panel_MessageBox/Button_Cancel");
            SlotTests1.Quit(vRun, GameRun.TopBar + "/GameExit", 16);
        }
    }

    /// <summary>Fruit: Start after a small win (which it may skip) sends one spin, not two.</summary>
    [Fact]
    public void FruitStartAfterASmallWinSendsOneSpin()
    {
        const string Slot = Root + "UI_FruitSlot/Panel_FruitSlot/";
        const string Info = Slot + "InfoContainer/SlotInfo/";
        using (GameRun vRun = new GameRun("slot-fruit.json"))
        {
            SlotTests1.Enter(vRun, 112, eUI.FruitSlot);
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Welcome) != null, 10), "no welcome message");
            vRun.Click(Welcome);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Info + "Coin/Num") == "36", 5), "the changed coins do not show");
            vRun.Click(Slot + "SlotContainer/Button_01");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Info + "Get/Num") == "16", 15), "the win does not show");
            vRun.Click(Slot + "SlotContainer/Button_01");
            GameRun.Assert(vRun.RunUntil(() => Count(vRun, 16, 5) >= 2, 5), "the second spin did not leave");
            vRun.Wait(1);
            Assert.Equal(2, Count(vRun, 16, 5));
        }
    }

    [Fact]
    public void TsGirlsSpinsAutoSpinsAndQuits()
    {
        const string Slot = Root + "UI_TSGirlsSlot/Panel_TsSlot/";
        const string Info = Slot + "InfoContainer/SlotInfo/";
        const string Reels = Root + "UI_TSGirlsSlot/Item_TsSlot/UI_TS01/";
        using (GameRun vRun = new GameRun("slot-tsgirls.json"))
        {
            SlotTests1.Enter(vRun, 114, eUI.TsGirlsSlot);
            Assert.Equal("72", vRun.Body(14, 6));
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Welcome) != null, 10), "no welcome message");
            vRun.Click(Welcome);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Info + "Coin/Num") == "60", 5), "the changed coins do not show");
            // One step up of the bet: 2x on each of the 9 lines, taken from the coins shown.
            vRun.Click(Slot + "UI_TS00/01/Button03");
            Assert.Equal("18", vRun.Label(Info + "Bet/Num"));
            Assert.Equal("2", vRun.Label(Slot + "UI_TS00/01/Bet/RI01/L01"));
            Assert.Equal("42", vRun.Label(Info + "Coin/Num"));
            vRun.Click(Slot + "UI_TS00/01/Button01");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(23, 6), 5), "the stop did not leave");
            Assert.Equal("02", vRun.Body(23, 5));
            // Three 3s from the left of the top row: line 1 lights, the other cells dim, the client's win (2 x 5) counts up.
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Reels + "P/Line/Line_k/Line1_k") != null, 30), "the line does not show");
            Assert.Null(vRun.Find(Reels + "P/Line/Line_k/Line2_k"));
            GameRun.Assert(vRun.RunUntil(() => Mats(vRun, Reels + "Item_TS/whell/whell_01h_4").Contains("UI_Ts_01b_mat"), 5), "the cell off the line is not dimmed");
            Assert.DoesNotContain("UI_Ts_03b_mat", Mats(vRun, Reels + "Item_TS/whell/whell_01h_1"));
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Info + "Get/Num") == "10", 10), "the win does not show");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Info + "Coin/Num") == "52", 10), "the result's coins do not show");
            // Auto-spin for the chosen count (20): twenty more spins leave, then the auto panel comes back.
            vRun.Click(Slot + "UI_TS00/Button_Auto");
            StartAuto(vRun);
            GameRun.Assert(vRun.RunUntil(() => Count(vRun, 23, 5) == 21 && vRun.Find(Auto + "Button_Confirm") != null, 120), "the auto-spins did not run: " + Count(vRun, 23, 5));
            vRun.Wait(3);
            Assert.Equal(21, Count(vRun, 23, 5));
            vRun.Click(Auto + "Button_Back");
            // One more spin, whose reply leaves 10 coins, fewer than the bet of 18.
            vRun.Click(Slot + "UI_TS00/01/Button01");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Info + "Coin/Num") == "10", 20), "the last spin's coins do not show");
            // The head picture opens the player's info: a trial player is asked to verify the phone first.
            vRun.Click(Info + "Model/Background");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(HaveBtnMsg) != null, 5), "no message");
            vRun.Click(Box + "UI_HaveBtnMsg/Panel_MessageBox/Button_Cancel");
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(HaveBtnMsg) == null, 5), "the message stays");
            // The most bet (10x9) is more than the 10 coins held: a trial player is asked to verify the phone.
            vRun.Click(Slot + "UI_TS00/01/Button04");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(HaveBtnMsg) != null, 5), "no message");
            Assert.Equal("[FFFFFF]Verify your phone to use this feature?", vRun.Label(HaveBtnMsg));
            Assert.Equal("18", vRun.Label(Info + "Bet/Num"));
            vRun.Click(Box + "UI_HaveBtnMsg/Panel_MessageBox/Button_Cancel");
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(HaveBtnMsg) == null, 5), "the message stays");
            // A spin at the bet of 18 is more than the 10 coins: the same message, and no spin leaves.
            vRun.Click(Slot + "UI_TS00/01/Button01");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(HaveBtnMsg) != null, 5), "no message at the spin");
            vRun.Wait(1);
            Assert.Equal(22, Count(vRun, 23, 5));
            vRun.Click(Box + "UI_HaveBtnMsg/Panel_MessageBox/Button_Cancel");
            SlotTests1.Quit(vRun, Slot + "InfoContainer/Button_Quit", 23);
        }
    }

    [Fact]
    public void TsGirlsLineOfFiveWildsPaysIt()
    {
        const string Slot = Root + "UI_TSGirlsSlot/Panel_TsSlot/";
        const string Info = Slot + "InfoContainer/SlotInfo/";
        using (GameRun vRun = new GameRun("slot-tsgirls-wild.json"))
        {
            SlotTests1.Enter(vRun, 114, eUI.TsGirlsSlot);
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Welcome) != null, 10), "no welcome message");
            vRun.Click(Welcome);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Info + "Coin/Num") == "60", 5), "the changed coins do not show");
            vRun.Click(Slot + "UI_TS00/01/Button01");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(23, 6), 5), "the stop did not leave");
            // Five wilds (symbol 10) fill the top row: line 1 pays its 500 at the bet of 1x, and the result's coins show.
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Info + "Get/Num") == "500", 30), "the win does not show");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Info + "Coin/Num") == "551", 10), "the result's coins do not show");
        }
    }

    [Fact]
    public void OceanSpinsAutoSpinsAndQuits()
    {
        const string Slot = Root + "UI_OceanSlot/Panel_OceanSlot/";
        const string Info = Slot + "InfoContainer/SlotInfo/";
        const string Fish = Root + "UI_OceanSlot/Item_OceanSlot/Panel_Fish/Ocean_Fish";
        using (GameRun vRun = new GameRun("slot-ocean.json"))
        {
            SlotTests1.Enter(vRun, 113, eUI.OceanSlot);
            Assert.Equal("71", vRun.Body(14, 6));
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Welcome) != null, 10), "no welcome message");
            Assert.Equal("40", vRun.Label(Info + "TotalCycle1/Num"));
            vRun.Click(Welcome);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Info + "Coin/Num") == "40", 5), "the changed coins do not show");
            // One step up of the bet: 2x on each of the 9 lines, taken from the coins shown.
            vRun.Click(Slot + "SlotContainer/Button_03");
            Assert.Equal("18", vRun.Label(Info + "Bet/Num"));
            Assert.Equal("22", vRun.Label(Info + "Coin/Num"));
            vRun.Click(Slot + "SlotContainer/Button_01");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(21, 5), 5), "the spin did not leave");
            Assert.Equal("02", vRun.Body(21, 5));
            // The board of the reply, reel by reel (fish 4 a reel): kind 2 shows fish09, kind 8 fish01; the
            // bottom line's two kind-5 fish and the wild (kind 1) between them link, the wild twirled into a kind 5,
            // and the client's win (2 x 5) counts up.
            GameRun.Assert(vRun.RunUntil(() => vRun.Sprite(Fish + "03/Fish") == "fish05_link_a00", 15), "the line does not link");
            Assert.Equal("fish05_link_a00", vRun.Sprite(Fish + "07/Fish"));
            Assert.Equal("fish05_link_a00", vRun.Sprite(Fish + "11/Fish"));
            Assert.Equal("fish09_a00", vRun.Sprite(Fish + "01/Fish"));
            Assert.Equal("fish01_a00", vRun.Sprite(Fish + "02/Fish"));
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Info + "Get/Num") == "10", 10), "the win does not show");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Info + "Coin/Num") == "32", 10), "the result's coins do not show");
            Assert.Equal("41", vRun.Label(Info + "TotalCycle1/Num"));
            // Auto-spin for the chosen count (20): twenty more spins leave, then the auto panel comes back.
            vRun.Click(Slot + "InfoContainer/Button_Auto");
            StartAuto(vRun);
            GameRun.Assert(vRun.RunUntil(() => Count(vRun, 21, 5) == 21 && vRun.Find(Auto + "Button_Confirm") != null, 120), "the auto-spins did not run: " + Count(vRun, 21, 5));
            vRun.Wait(3);
            Assert.Equal(21, Count(vRun, 21, 5));
            vRun.Click(Auto + "Button_Back");
            // One more spin, whose reply leaves 10 coins, fewer than the bet of 18.
            vRun.Click(Slot + "SlotContainer/Button_01");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Info + "Coin/Num") == "10", 20), "the last spin's coins do not show");
            // The info screen through the settings.
            vRun.Click(Info + "Button_Info");
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Box + "UI_SlotSetting/Panel_SlotSetting/Button_Info") != null, 10), "no settings");
            vRun.Click(Box + "UI_SlotSetting/Panel_SlotSetting/Button_Info");
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Box + "UI_SlotDataInfo/Panel_SlotDataInfo") != null, 10), "no info screen");
            vRun.Click(Box + "UI_SlotDataInfo/Panel_SlotDataInfo/Button_Close");
            // The most bet (10x9) is more than the 10 coins held: a trial player is asked to verify the phone.
            vRun.Click(Slot + "SlotContainer/Button_02");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(HaveBtnMsg) != null, 5), "no message");
            Assert.Equal("[FFFFFF]Verify your phone to use this feature?", vRun.Label(HaveBtnMsg));
            Assert.Equal("18", vRun.Label(Info + "Bet/Num"));
            vRun.Click(Box + "UI_HaveBtnMsg/Panel_MessageBox/Button_Cancel");
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(HaveBtnMsg) == null, 5), "the message stays");
            // A spin at the bet of 18 is more than the 10 coins: the same message, and no spin leaves.
            vRun.Click(Slot + "SlotContainer/Button_01");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(HaveBtnMsg) != null, 5), "no message at the spin");
            vRun.Wait(1);
            Assert.Equal(22, Count(vRun, 21, 5));
            vRun.Click(Box + "UI_HaveBtnMsg/Panel_MessageBox/Button_Cancel");
            SlotTests1.Quit(vRun, GameRun.TopBar + "/GameExit", 21);
        }
    }

    [Fact]
    public void OceanSpinRefusedByTheServerLeavesTheSlotReadyToSpinAgain()
    {
        const string Slot = Root + "UI_OceanSlot/Panel_OceanSlot/";
        const string Info = Slot + "InfoContainer/SlotInfo/";
        using (GameRun vRun = new GameRun("slot-ocean-refused.json"))
        {
            SlotTests1.Enter(vRun, 113, eUI.OceanSlot);
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Welcome) != null, 10), "no welcome message");
            vRun.Click(Welcome);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Info + "Coin/Num") == "40", 5), "the changed coins do not show");
            // The first spin's reply refuses it (code 5): the slot goes back to idle and the next spin leaves.
            vRun.Click(Slot + "SlotContainer/Button_01");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(21, 5), 5), "the spin did not leave");
            vRun.Wait(1);
            vRun.Click(Slot + "SlotContainer/Button_01");
            GameRun.Assert(vRun.RunUntil(() => Count(vRun, 21, 5) == 2, 5), "the slot stays in its spin");
        }
    }

    /// <summary>
    /// Fruit: a stop whose reply turns the game into Rush (3 bonus spins, nine diamonds) shows the bonus banner
    /// with its count, then the count above the reels; a Rush spin (2 left, won 8) counts down and adds to the
    /// bonus money; the stop that returns to a normal game (won 16) shows the Rush's whole win and pays it out.
    /// Then a stop into RT: its reveal, banner and count; the RT spin that ends it shows its end banner and win.
    /// </summary>
    [Fact]
    public void FruitRushAndRt()
    {
        const string Slot = Root + "UI_FruitSlot/Panel_FruitSlot/";
        const string Bar = Slot + "SlotContainer/";
        using (GameRun vRun = new GameRun("slot-fruit-bonus.json"))
        {
            SlotTests1.Enter(vRun, 112, eUI.FruitSlot);
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Welcome) != null, 10), "no welcome message");
            vRun.Click(Welcome);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Slot + "InfoContainer/SlotInfo/Coin/Num") == "36", 5), "the changed coins do not show");
            OFruitSlot vSlot = ((TUI_FruitSlot)GameInfo.UIMgr.GetUI(eUI.FruitSlot)).Slot;
            vRun.Click(Bar + "Button_01");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Bar + "Bonus/Number") == "3" && vRun.Find(Bar + "Bonus").transform.localScale.x > 0, 15), "no Rush banner");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Bar + "NowBonusCount/Number") == "3" && vRun.Find(Bar + "Bonus").transform.localScale.x == 0, 10), "the Rush's count does not show");
            GameRun.Assert(vRun.RunUntil(() => vSlot.CheckCanStartup(), 10), "the Rush spin cannot start");
            vRun.Click(Bar + "Button_01");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Bar + "NowBonusCount/Number") == "2" && vRun.Label(Bar + "BonusMoney/Number") == "8", 15), "the Rush spin does not count");
            GameRun.Assert(vRun.RunUntil(() => vSlot.CheckCanStartup(), 10), "the last Rush spin cannot start");
            vRun.Click(Bar + "Button_01");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Bar + "GetMoneyArt/Number") == "24", 15), "the Rush's win does not show");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Slot + "InfoContainer/SlotInfo/Coin/Num") == "52", 15), "the Rush's win is not paid");
            // A stop whose reply turns the game into RT (2 rounds, nine 9s): after the reveal, the RT banner and count.
            GameRun.Assert(vRun.RunUntil(() => vSlot.CheckCanStartup(), 10), "no spin after the Rush");
            vRun.Click(Bar + "Button_01");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Bar + "RTBonus/Number") == "2" && vRun.Find(Bar + "RTBonus").transform.localScale.x > 0, 30), "no RT banner");
            GameRun.Assert(vRun.RunUntil(() => vSlot.CheckCanStartup(), 10), "the RT spin cannot start");
            Assert.Equal("2", vRun.Label(Bar + "NowRTCount/Number"));
            // The RT spin whose reply returns to a normal game (won 16): the RT's end banner, its win, the coins.
            vRun.Click(Bar + "Button_01");
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Bar + "RTBonusEnd").transform.localScale.x > 0, 15), "no RT end banner");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Bar + "GetMoneyArt/Number") == "16", 15), "the RT's win does not show");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Slot + "InfoContainer/SlotInfo/Coin/Num") == "60", 15), "the RT's win is not paid");
            Assert.Equal(5, Count(vRun, 16, 5));
        }
    }

    /// <summary>
    /// Ocean: a spin whose reply has a next board (bonus 1) links its line, then asks for the next board; that
    /// stop's reply names Chance: the Chance art shows the boards' prize (10), then the five boxes come up; the
    /// box picked asks for the jackpot, whose reply (500) shows on the opened box and the win, then the coins.
    /// </summary>
    [Fact]
    public void OceanBoardsChanceAndBox()
    {
        const string Slot = Root + "UI_OceanSlot/Panel_OceanSlot/";
        const string Info = Slot + "InfoContainer/SlotInfo/";
        const string Boxes = Slot + "SlotContainer/GoldBox/";
        using (GameRun vRun = new GameRun("slot-ocean-bonus.json"))
        {
            SlotTests1.Enter(vRun, 113, eUI.OceanSlot);
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Welcome) != null, 10), "no welcome message");
            vRun.Click(Welcome);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Info + "Coin/Num") == "40", 5), "the changed coins do not show");
            vRun.Click(Slot + "SlotContainer/Button_01");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(21, 6), 20), "the next board was not asked for");
            Assert.Equal("5", vRun.Label(Info + "Get/Num"));
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Boxes).transform.localPosition.y == 0, 20), "the boxes do not come up");
            Assert.Equal("10", vRun.Label(Slot + "SlotContainer/GetMoneyArt/Number"));
            Assert.Equal(Vector3.one, vRun.Find(Slot + "SlotContainer/PrizePic/Choose").transform.localScale);
            vRun.Click(Boxes + "Box03");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(21, 13), 5), "the box's request did not leave");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Slot + "SlotContainer/GetMoneyArt/Number") == "500", 10), "the jackpot does not show");
            Assert.Equal("database_30h", vRun.Find(Boxes + "Box03").GetComponent<UIButton>().normalSprite);
            Assert.Equal("database_00h", vRun.Find(Boxes + "Box02").GetComponent<UIButton>().normalSprite);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Info + "Get/Num") == "505", 5), "the jackpot is not added to the win");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Info + "Coin/Num") == "541", 20), "the coins do not show the jackpot");
            Assert.Equal(1, Count(vRun, 21, 5));
        }
    }

    /// <summary>
    /// TS Girls: a stop whose reply names the card game (mode 2) over three 9s closes the door into it; a picked
    /// card asks the server: that card shows the reply's prize (10, picture 05) and is a hit; the last pick (mode 1, 20)
    /// ends it with the bonus total (30). Then a stop naming the attack game (mode 3) opens it; an attack's reply
    /// (15) adds damage, the last one (mode 1) ends it, and the reels come back with the reply's coins.
    /// </summary>
    [Fact]
    public void TsGirlsCardAndAttackGames()
    {
        const string Slot = Root + "UI_TSGirlsSlot/Panel_TsSlot/";
        const string Art = Slot + "UI_TS00/";
        const string Item = Root + "UI_TSGirlsSlot/Item_TsSlot/";
        using (GameRun vRun = new GameRun("slot-tsgirls-bonus.json"))
        {
            SlotTests1.Enter(vRun, 114, eUI.TsGirlsSlot);
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Welcome) != null, 10), "no welcome message");
            vRun.Click(Welcome);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Slot + "InfoContainer/SlotInfo/Coin/Num") == "60", 5), "the changed coins do not show");
            OTSGrilsSlot vSlot = ((TUI_TSGirlsSlot)GameInfo.UIMgr.GetUI(eUI.TsGirlsSlot)).Slot;
            vRun.Click(Slot + "UI_TS00/01/Button01");
            GameRun.Assert(vRun.RunUntil(() => vSlot.Stage == Const_TSGs.SlotStage.BS1_Start, 30), "the card game does not open");
            Assert.NotNull(vRun.Find(Item + "UI_TS02/CARD/2"));
            Assert.Null(vRun.Find(Item + "UI_TS01"));
            vRun.Click(Item + "UI_TS02/CARD/2");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Art + "BonusMoneyArt/Number") == "10", 15), "the card's prize is not added");
            Assert.Equal("05", vRun.Sprite(Item + "UI_TS02/CARD/2/I/01"));
            Assert.Equal("1", vRun.Label(Art + "BonusMoneyArt/HITS/Number"));
            GameRun.Assert(vRun.RunUntil(() => vSlot.Stage == Const_TSGs.SlotStage.BS1_Start, 15), "no second pick");
            vRun.Click(Item + "UI_TS02/CARD/4");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Art + "GetMoneyArt/Number") == "30", 15), "the card game's total does not show");
            GameRun.Assert(vRun.RunUntil(() => vSlot.Stage == Const_TSGs.SlotStage.IDLE && vRun.Find(Item + "UI_TS01") != null, 20), "the reels do not come back");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Slot + "InfoContainer/SlotInfo/Coin/Num") == "81", 10), "the card game's coins do not show");
            vRun.Click(Slot + "UI_TS00/01/Button01");
            GameRun.Assert(vRun.RunUntil(() => vSlot.Stage == Const_TSGs.SlotStage.BS2_Start, 30), "the attack game does not open");
            Assert.NotNull(vRun.Find(Item + "UI_TS03"));
            vRun.Click(Item + "UI_TS03/Buttn/Image Button");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Art + "Damage/Number") == "15", 15), "the attack's damage does not show");
            GameRun.Assert(vRun.RunUntil(() => vSlot.Stage == Const_TSGs.SlotStage.BS2_Start, 15), "no second attack");
            vRun.Click(Item + "UI_TS03/Buttn/Image Button");
            GameRun.Assert(vRun.RunUntil(() => vSlot.Stage == Const_TSGs.SlotStage.IDLE && vRun.Find(Item + "UI_TS01") != null, 30), "the reels do not come back after the attacks");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Slot + "InfoContainer/SlotInfo/Coin/Num") == "87", 10), "the attack game's coins do not show");
            Assert.Equal(6, Count(vRun, 23, 6));
        }
    }

}
