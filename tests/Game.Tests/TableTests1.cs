using System;
using System.IO;
using System.Linq;
using System.Reflection;
using LanmeLor.Memory;
using UnityEngine;
using Xunit;

/// <summary>
/// The table games: from the lobby's game list through the table list to a seat, a bet with the
/// chips, a round as the server deals it, the result and money, and back to the lobby.
/// </summary>
public class TableTests1
{
    const string Box = "UI_Root/Item_Root/BoxCamera/";
    const string Games = "UI_Root/Item_Root/MainCamera/UI_Game/Panel_Game/Panel_List/Container/";
    const string Tables = Box + "UI_TableSelect/Panel_TableSelect/Panel_Main/Panel_List/Container/0000/";
    const string Confirm = Box + "UI_HaveBtnMsg/Panel_MessageBox/Button_Confirm";
    const string Welcome = Box + "UI_WelcomeMsg/Panel_MessageBox/Button_Confirm";
    const string Exit = GameRun.TopBar + "/GameExit";
    const string BJ = "UI_Root/Item_Root/MainCamera/UI_BlackJack/Panel_BlackJack/";
    const string BJSeat = BJ + "InfoContainer/PlayerInfo3/";
    const string BJChips = "UI_Root/Item_Root/MainCamera/UI_BlackJack/Panel_PokerBet/Container_ChipButton/ButtonContent/Container/";

    /// <summary>The lobby's game tile, its table list, the table's confirm dialog: up to the welcome message.</summary>
    internal static void SitAtTable(GameRun vRun, string vTile, int vKind, bool vLogin = true)
    {
        if (vLogin) vRun.LoginToLobby();
        GameRun.Assert(vRun.RunUntil(() => vRun.Find(Games + vTile) != null, 10), "no game tile");
        vRun.Click(Games + vTile);    // the first click downloads the game's packs
        GameRun.Assert(vRun.RunUntil(() => GameInfo.GameMgr.CheckGame(vKind), 10), "the game's packs did not download");
        vRun.Click(Games + vTile);
        GameRun.Assert(vRun.RunUntil(() => vRun.Find(Tables + "Table01") != null, 10), "the table list did not open");
        vRun.Click(Tables + "Table01");
        GameRun.Assert(vRun.RunUntil(() => vRun.Find(Confirm) != null, 10), "no confirm dialog");
        vRun.Click(Confirm);
        GameRun.Assert(vRun.RunUntil(() => vRun.Find(Welcome) != null, 10), "the table did not open");
        vRun.Click(Welcome);
    }

    static void LeaveToLobby(GameRun vRun, int vMain, string vExit = Exit)
    {
        vRun.Click(vExit);
        GameRun.Assert(vRun.RunUntil(() => vRun.Find(Confirm) != null, 10), "no quit dialog");
        vRun.Click(Confirm);
        GameRun.Assert(vRun.RunUntil(() => GameInfo.UIMgr.GetUI(eUI.Lobby) != null, 10), "the lobby did not open again");
        if (vMain != 22) Assert.True(vRun.Sent(vMain, 8));
    }

    [Fact]
    public void BlackJackTableBetHitAndLeave()
    {
        using (GameRun vRun = new GameRun("table-blackjack.json"))
        {
            SitAtTable(vRun, "0000/Game01", 10);
            Assert.True(vRun.Sent(18, 18) && vRun.Sent(18, 19) && vRun.Sent(18, 10));
            Assert.Equal("03", vRun.Body(18, 19));   // the table's ID
            OBlackJack vBJ = ((TUI_BlackJack)GameInfo.UIMgr.GetUI(eUI.BlackJack)).BJ;
            Assert.Equal("123456", vRun.Label(BJSeat + "Money/Value"));
            GameRun.Assert(vRun.RunUntil(() => vBJ.CanStartBet, 10), "betting did not open");

            // The 1k chip is over the table's limit of 800: the game's own message, nothing sent.
            vRun.Click(BJChips + "0002");
            vRun.Click(BJChips + "0002");
            Assert.True(vRun.BubbleSays(GameInfo.DataMgr.Data_String.GetTextByID(60109) + "800"));
            Assert.False(vRun.Sent(18, 4));

            vRun.Click(BJChips + "0000");
            vRun.Click(BJChips + "0000");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(BJSeat + "Deck1/Point") == "7/17", 10), "the dealt A,6 did not show 7/17");
            // Their faces from the game's card pack (Mats/Mat_Card).
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(BJSeat + "Deck1/Card2") != null, 10), "the dealt cards did not show");
            Assert.Equal(new[] { "S_01", "S_06" }, new[] { "Card1", "Card2" }.Select(c => vRun.Find(BJSeat + "Deck1/" + c).GetComponent<UITexture>().mainTexture?.name));
            Assert.Equal("030164000000", vRun.Body(18, 4));  // table 3, seat 1, 100
            Assert.Equal("123356", vRun.Label(BJSeat + "Money/Value"));
            Assert.Equal("100", vRun.Label(BJSeat + "BetValue"));

            vRun.Wait(1);
            vRun.Click(BJ + "BJContainer/CommandContainer/Button_04");   // hit
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(BJSeat + "Deck1/Point") == "12", 10), "the hit 5 did not make a hard 12");
            Assert.Equal("01030101", vRun.Body(18, 7));  // seat, table, deck 1, hit

            LeaveToLobby(vRun, 18);
            Assert.Null(GameInfo.UIMgr.GetUI(eUI.BlackJack));
        }
    }

    const string BJCommand = BJ + "BJContainer/CommandContainer/Button_0";   // 1 split, 2 double, 3 stand, 4 hit

    /// <summary>Sits at the BlackJack table, bets 100 and runs until the player's turn with the dealt points shown.</summary>
    static OBlackJack BJDealt(GameRun vRun, string vPoint)
    {
        SitAtTable(vRun, "0000/Game01", 10);
        OBlackJack vBJ = ((TUI_BlackJack)GameInfo.UIMgr.GetUI(eUI.BlackJack)).BJ;
        GameRun.Assert(vRun.RunUntil(() => vBJ.CanStartBet, 10), "betting did not open");
        vRun.Click(BJChips + "0000");   // the 100 chip, selected already: one bet
        if (vPoint != null)
            GameRun.Assert(vRun.RunUntil(() => vBJ.CanAction && vBJ.BJStage == Const_BlackJack.BJStage.BJActKind_Player_Hit
                && vRun.Label(BJSeat + "Deck1/Point") == vPoint, 10), "the player's turn did not come with " + vPoint);
        return vBJ;
    }

    static bool Enabled(GameRun vRun, string vPath)
    {
        return vRun.Find(vPath).GetComponent<UIButton>().isEnabled;
    }

    [Fact]
    public void BlackJackInsuranceThenStand()
    {
        using (GameRun vRun = new GameRun("table-blackjack-insure.json"))
        {
            BJDealt(vRun, null);
            // The banker shows an ace: the insurance offer; buying it sends seat, table, yes.
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(BJ + "BJContainer/InsuranceMsgBox") != null, 10), "no insurance offer");
            vRun.Click(BJ + "BJContainer/InsuranceMsgBox/Button_Yes");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(18, 5), 10), "the insurance request did not leave");
            Assert.Equal("010301", vRun.Body(18, 5));
            // The half stake is taken and shown lost when the players open.
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(BJSeat + "Deck1/MoneyChange") == "[E93EFF]-50", 10), "the insurance's -50 did not show");
            Assert.Equal("123306", vRun.Label(BJSeat + "Money/Value"));
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(BJSeat + "Deck1/Point") == "18", 10), "the 10 and 8 did not show 18");

            vRun.Click(BJCommand + "3");   // stand on 18
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(18, 7), 10), "the stand did not leave");
            Assert.Equal("01030100", vRun.Body(18, 7));   // seat, table, deck 1, stand
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(BJSeat + "Deck1/MoneyChange") == "[00DDDD]+200", 10), "the win did not show");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(BJ + "InfoContainer/Bank/Point") == "17", 10), "the banker's A,6 did not show 17");
            Assert.Equal("123506", vRun.Label(BJSeat + "Money/Value"));
            Assert.NotNull(vRun.Find(BJSeat + "Deck1/WinArt"));
        }
    }

    [Fact]
    public void BlackJackInsuranceWithoutTheMoneyShowsTheGamesMessage()
    {
        using (GameRun vRun = new GameRun("table-blackjack-insure-poor.json"))   // 140 on the table: 40 left for a 50 insurance
        {
            BJDealt(vRun, null);
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(BJ + "BJContainer/InsuranceMsgBox") != null, 10), "no insurance offer");
            vRun.Click(BJ + "BJContainer/InsuranceMsgBox/Button_Yes");
            Assert.True(vRun.BubbleSays(GameInfo.DataMgr.Data_String.GetTextByID(60093)));
            Assert.False(vRun.Sent(18, 5));
            Assert.Equal("40", vRun.Label(BJSeat + "Money/Value"));
        }
    }

    [Fact]
    public void BlackJackDouble()
    {
        using (GameRun vRun = new GameRun("table-blackjack-double.json"))
        {
            BJDealt(vRun, "11");
            Assert.True(Enabled(vRun, BJCommand + "2"));
            Assert.False(Enabled(vRun, BJCommand + "1"));   // 5 and 6: no split
            vRun.Click(BJCommand + "2");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(18, 7), 10), "the double did not leave");
            Assert.Equal("01030102", vRun.Body(18, 7));   // seat, table, deck 1, double
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(BJSeat + "Deck1/Point") == "21", 10), "the doubled card did not make 21");
            Assert.Equal("200", vRun.Label(BJSeat + "BetValue"));
            Assert.Equal("123256", vRun.Label(BJSeat + "Money/Value"));   // the second 100 taken
            // The turn ends; the banker's 10,9 makes 19: the doubled stake of 200 pays 400.
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(BJSeat + "Deck1/MoneyChange") == "[00DDDD]+400", 10), "the win did not show");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(BJ + "InfoContainer/Bank/Point") == "19", 10), "the banker's 10,9 did not show 19");
            Assert.Equal("123656", vRun.Label(BJSeat + "Money/Value"));
            Assert.NotNull(vRun.Find(BJSeat + "Deck1/WinArt"));
        }
    }

    [Fact]
    public void BlackJackSplit()
    {
        using (GameRun vRun = new GameRun("table-blackjack-split.json"))
        {
            OBlackJack vBJ = BJDealt(vRun, "16");
            Assert.True(Enabled(vRun, BJCommand + "1"));   // two 8s
            vRun.Click(BJCommand + "1");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(18, 7), 10), "the split did not leave");
            Assert.Equal("01030103", vRun.Body(18, 7));   // seat, table, deck 1, split
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(BJSeat + "Deck1/Point") == "11" && vRun.Label(BJSeat + "Deck2/Point") == "18", 10),
                "the split decks 8,3 and 8,Q did not show 11 and 18");
            Assert.Equal("100", vRun.Label(BJSeat + "Deck1/BetValue_Split"));
            Assert.Equal("100", vRun.Label(BJSeat + "Deck2/BetValue_Split"));
            Assert.Equal("123256", vRun.Label(BJSeat + "Money/Value"));

            // Deck 1 takes a 9 (20) and stands; deck 2 stands on 18: each sends its deck.
            Func<bool> vMyTurn = () => vBJ.CanAction && !(bool)Field(vBJ, "mIsCommanding");   // the commands armed again
            GameRun.Assert(vRun.RunUntil(vMyTurn, 10), "deck 1's turn did not come");
            vRun.Click(BJCommand + "4");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(BJSeat + "Deck1/Point") == "20", 10), "the hit 9 did not make 20");
            Assert.Equal("01030101", vRun.Body(18, 7));
            GameRun.Assert(vRun.RunUntil(vMyTurn, 10), "deck 1's turn did not come back");
            vRun.Click(BJCommand + "3");
            GameRun.Assert(vRun.RunUntil(() => vRun.Body(18, 7) == "01030100", 10), "deck 1's stand did not leave");
            GameRun.Assert(vRun.RunUntil(vMyTurn, 10), "deck 2's turn did not come");
            vRun.Click(BJCommand + "3");
            GameRun.Assert(vRun.RunUntil(() => vRun.Body(18, 7) == "01030200", 10), "deck 2's stand did not leave");
            // The banker's 19: deck 1 wins 200, deck 2 loses.
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(BJSeat + "Deck1/MoneyChange") == "[00DDDD]+200", 10), "deck 1's win did not show");
            Assert.Equal("123456", vRun.Label(BJSeat + "Money/Value"));
            Assert.NotNull(vRun.Find(BJSeat + "Deck2/LoseArt"));
        }
    }

    const string Bct = "UI_Root/Item_Root/MainCamera/UI_Baccarat/Panel_Baccarat/InfoContainer/";

    [Fact]
    public void BaccaratTableBetCardsResultAndLeave()
    {
        using (GameRun vRun = new GameRun("table-baccarat.json"))
        {
            SitAtTable(vRun, "0000/Game02", 11);
            Assert.True(vRun.Sent(19, 18) && vRun.Sent(19, 19) && vRun.Sent(19, 10));
            OBaccarat vBCT = ((TUI_Baccarat)GameInfo.UIMgr.GetUI(eUI.Baccarat)).BCT;
            Assert.Equal("123456", vRun.Label(Bct + "PlayerInfo4/Player/Money/Value"));
            Assert.Equal("2000", vRun.Label(Bct + "Table/Rule/Label1"));   // the table's limit from the list
            GameRun.Assert(vRun.RunUntil(() => vBCT.CanStartBet, 10), "betting did not open");

            // The 1k chip on the tie is over its limit (a fifth of the table's 2000): the game's own message, nothing sent.
            string vChips = "UI_Root/Item_Root/MainCamera/UI_Baccarat/Panel_PokerBet/Container_ChipButton/ButtonContent/Container/";
            vRun.Click(vChips + "0002");
            vRun.Click(Bct + "Table/Background/TieArea");
            Assert.True(vRun.BubbleSays(GameInfo.DataMgr.Data_String.GetTextByID(50655)));
            Assert.False(vRun.Sent(19, 4));

            Assert.Null(vRun.Find(Bct + "PlayerCard/Card1"));   // no cards before the deal
            vRun.Click(vChips + "0000");
            vRun.Click(Bct + "Table/Background/PlayerArea");
            // The deal brings both hands' two cards; each hand opens at its turn and shows its points as the client
            // counts them (the player's 9,K: 9; the banker's 3,A: 4), before the result's money.
            string vUnit = GameInfo.DataMgr.Data_String.GetTextByID(50656) ?? "";
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Bct + "PlayerCard/Card2") != null && vRun.Find(Bct + "BankerCard/Card2") != null, 10), "the deal did not show");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Bct + "PlayerCard/Point") == "9" + vUnit, 10), "the player's points did not show");
            // The player's spade 9 and heart K, their faces from the game's card pack (Mats/Mat_Card).
            Assert.Equal(new[] { "S_09", "H_13" }, new[] { "Card1", "Card2" }.Select(c => vRun.Find(Bct + "PlayerCard/" + c).GetComponent<UITexture>().mainTexture?.name));
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Bct + "BankerCard/Point") == "4" + vUnit, 10), "the banker's points did not show");
            Assert.Equal("9" + vUnit, vRun.Label(Bct + "PlayerCard/Point"));
            Assert.Equal("123356", vRun.Label(Bct + "PlayerInfo4/Player/Money/Value"));   // the result is yet to come
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Bct + "PlayerInfo4/Player/MoneyChange") == "[00DDDD]+200", 10), "the result did not show");
            // table 5, seat 2, then the five areas' amounts: 100 on the player (area 3)
            Assert.Equal("05020000000000000000640000000000000000000000", vRun.Body(19, 4));
            Assert.Equal("100", vRun.Label(Bct + "Table/Background/PlayerArea/BetMoney"));
            Assert.Equal("123556", vRun.Label(Bct + "PlayerInfo4/Player/Money/Value"));

            LeaveToLobby(vRun, 19);
            Assert.Null(GameInfo.UIMgr.GetUI(eUI.Baccarat));
        }
    }

    const string SB = "UI_Root/Item_Root/MainCamera/UI_SicBo/Panel_SicBo/";

    [Fact]
    public void SicBoTableBetDiceResultAndLeave()
    {
        using (GameRun vRun = new GameRun("table-sicbo.json"))
        {
            SitAtTable(vRun, "0001/Game01", 12);
            Assert.True(vRun.Sent(20, 18) && vRun.Sent(20, 19) && vRun.Sent(20, 10));
            Assert.Equal("123456", vRun.Label(SB + "InfoContainer/PlayerInfo4/NowMoney/Value"));
            vRun.Wait(2);   // the wager stage's title

            vRun.Click(SB + "SBContainer/BetContainer/BetKind_1");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(SB + "SBContainer/BetContainer/BetKind_1/BetNum/BetNumLabel") == "100", 10), "the bet did not show");
            // table 7, seat 3, one kind: kind 1, 100
            Assert.Equal("0703010164000000", vRun.Body(20, 4));
            Assert.Equal("123356", vRun.Label(SB + "InfoContainer/PlayerInfo4/NowMoney/Value"));
            Assert.Equal("100", vRun.Label(SB + "InfoContainer/PlayerInfo4/BetMoney/Value"));

            // The dice 1, 1, 2 open: the faces, the total 4 and "small" as the client picks them; then the prize and money.
            string vDice = SB + "InfoContainer/Stage/OpenDice/";
            GameRun.Assert(vRun.RunUntil(() => vRun.Sprite(vDice + "Dice_2D/Dice3") == "2d_dice_2", 15), "the dice did not show");
            Assert.Equal("2d_dice_1", vRun.Sprite(vDice + "Dice_2D/Dice1"));
            Assert.Equal("point_4", vRun.Sprite(vDice + "Point/Point_1"));
            Assert.Equal("game_5", vRun.Sprite(vDice + "Point/word"));
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(SB + "InfoContainer/PlayerInfo4/PrizeMoney") == "[00DDDD]+6100", 20), "the prize did not show");
            Assert.Equal("129456", vRun.Label(SB + "InfoContainer/PlayerInfo4/NowMoney/Value"));

            LeaveToLobby(vRun, 20, SB + "InfoContainer/Button_Quit");
            Assert.Null(GameInfo.UIMgr.GetUI(eUI.SicBo));
        }
    }

    [Fact]
    public void SicBoBetOverTheAreaLimitShowsTheGamesMessage()
    {
        using (GameRun vRun = new GameRun("table-sicbo-limit.json"))
        {
            // SicBo keeps the chips of the table played before (here BlackJack's 100..5000).
            SitAtTable(vRun, "0000/Game01", 10);
            LeaveToLobby(vRun, 18);
            SitAtTable(vRun, "0001/Game01", 12, false);
            vRun.Wait(2);   // the wager stage's title
            // At level 1 a total's area takes 200 at most: the 1k chip is refused with the game's own message.
            vRun.Click("UI_Root/Item_Root/MainCamera/UI_SicBo/Panel_PokerBet/Container_ChipButton/ButtonContent/Container/0002");
            vRun.Click(SB + "SBContainer/BetContainer/BetKind_1");
            Assert.True(vRun.BubbleSays(GameInfo.DataMgr.Data_String.GetTextByID(50606)));
            Assert.False(vRun.Sent(20, 4));
        }
    }

    [Fact]
    public void SicBoPlayerWhoLeavesTakesTheirBetsOffTheirSeat()
    {
        const string Seat = SB + "InfoContainer/PlayerInfo2/";
        using (GameRun vRun = new GameRun("table-sicbo-leave.json"))
        {
            // Bob, at the table, bets 100 in the wager stage; he leaves, and Carol, sitting in his seat, bets 200.
            SitAtTable(vRun, "0001/Game01", 12);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Seat + "BetMoney/Value") == "100", 10), "Bob's bet did not show");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Seat + "Name") == "Carol" && vRun.Label(Seat + "BetMoney/Value") != "0", 10), "Carol's bet did not show");
            Assert.Equal(new[] { "200", "4800" }, new[] { "BetMoney/Value", "NowMoney/Value" }.Select(n => vRun.Label(Seat + n)));
        }
    }

    const string NN = "UI_Root/Item_Root/MainCamera/UI_NiuNiu/";

    [Fact]
    public void NiuNiuTableBetDoubleResultAndLeave()
    {
        using (GameRun vRun = new GameRun("table-niuniu.json"))
        {
            SitAtTable(vRun, "0001/Game02", 13);
            Assert.True(vRun.Sent(22, 21) && vRun.Sent(22, 22) && vRun.Sent(22, 5));
            Assert.Equal("123456", vRun.Label(NN + "Panel_NiuNiu/InfoContainer/PlayerInfo/PlayerInfo3/Money/Value"));
            Assert.Equal("9", vRun.Label(NN + "Panel_NiuNiu/InfoContainer/Table/TableID"));
            ONiuNiu vNN = ((TUI_NiuNiu)GameInfo.UIMgr.GetUI(eUI.NiuNiu)).NiuNiuBase;
            GameRun.Assert(vRun.RunUntil(() => vNN.CanStartBet, 10), "betting did not open");

            string vChips = NN + "Panel_PokerBet/Container_ChipButton/ButtonContent/Container/";
            vRun.Click(vChips + "0002");
            vRun.Click(vChips + "0002");      // 1k is over the table's limit of 800
            Assert.True(vRun.BubbleSays(GameInfo.DataMgr.Data_String.GetTextByID(60109) + "800"));
            Assert.False(vRun.Sent(22, 3));
            vRun.Click(vChips + "0000");
            vRun.Click(vChips + "0000");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(22, 3), 10), "the bet did not leave");

            // Dealt, the game offers the double: yes sends table, seat, one time more.
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(NN + "Panel_NiuNiu/Container/DoubleMsgBox") != null, 10), "no double offer");
            vRun.Click(NN + "Panel_NiuNiu/Container/DoubleMsgBox/Button_Yes");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(22, 4), 10), "the double did not leave");
            Assert.Equal("090201", vRun.Body(22, 4));
            string vSeat = NN + "Panel_NiuNiu/InfoContainer/PlayerInfo/PlayerInfo3/";
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(vSeat + "BetValue") == "200", 10), "the doubled bet did not show");
            Assert.Equal("123256", vRun.Label(vSeat + "Money/Value"));
            // The hands as the server ranks them (banker niu 3, the player niu 7), then the win of 400.
            GameRun.Assert(vRun.RunUntil(() => vRun.Sprite(vSeat + "Points/Num") == "7", 10), "the hand's points did not show");
            // The dealt spade 5 and heart 5, their faces from the game's card pack (Mats/Mat_Card).
            Assert.Equal(new[] { "S_05", "H_05" }, new[] { "Card1", "Card2" }.Select(c => vRun.Find(vSeat + "Deck1/" + c).GetComponent<UITexture>().mainTexture?.name));
            Assert.Equal("3", vRun.Sprite(NN + "Panel_NiuNiu/InfoContainer/Bank/Points/Num"));
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(vSeat + "Deck1/MoneyChange") == "[00DDDD]+400", 10), "the win did not show");

            LeaveToLobby(vRun, 22);
            Assert.True(vRun.Sent(22, 2));
            Assert.Null(GameInfo.UIMgr.GetUI(eUI.NiuNiu));
        }
    }

    static object Call(object vTarget, string vMethod, params object[] vArgs)
    {
        return vTarget.GetType().GetMethod(vMethod, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(vTarget, vArgs);
    }

    static object Field(object vTarget, string vName)
    {
        return vTarget.GetType().GetField(vName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(vTarget);
    }

    static ByteArrayBuffer Bytes(params byte[] vBytes)
    {
        return new ByteArrayBuffer(vBytes, false);
    }

    /// <summary>BlackJack's hand points: the two cards dealt, a hit, then the game's own CalcCardPoint.</summary>
    static void BJHand(OBlackJack vBJ, byte vFirst, byte vSecond, byte vHit = 0)
    {
        vBJ.Rcv_MineCardData(Bytes(vFirst, vSecond));
        if (vHit != 0) vBJ.Rcv_ActionOfPlayer(Bytes(6, 1, 1, vHit));
        Call(vBJ, "CalcCardPoint", (byte)1, (byte)0);
    }

    [Fact]
    public void CardPointsTheClientComputes()
    {
        using (GameRun vRun = new GameRun("table-blackjack.json"))
        {
            SitAtTable(vRun, "0000/Game01", 10);
            OBlackJack vBJ = ((TUI_BlackJack)GameInfo.UIMgr.GetUI(eUI.BlackJack)).BJ;
            rCardData vMine = ((rCardData[])Field(vBJ, "mCardData"))[1];
            string vPoint = BJSeat + "Deck1/Point";
            // cards: 1..13 spade A..K, 14..26 heart A..K
            BJHand(vBJ, 1, 6);                  // A,6: the ace as 1 or 11
            Assert.Equal("7/17", vRun.Label(vPoint));
            Assert.Equal(17, vMine.Point[0]);
            BJHand(vBJ, 1, 6, 13);              // A,6,K: the ace only as 1
            Assert.Equal("17", vRun.Label(vPoint));
            BJHand(vBJ, 1, 14);                 // A,A: one ace as 11
            Assert.Equal("2/12", vRun.Label(vPoint));
            BJHand(vBJ, 1, 13);                 // A,K: blackjack
            Assert.Equal("21", vRun.Label(vPoint));
            Assert.Equal((byte)Const_BlackJack.BJCardType.BJCardType_BlackJack, vMine.CardType[0]);
            BJHand(vBJ, 12, 13, 5);             // Q,K,5: bust
            Assert.Equal("25", vRun.Label(vPoint));
            Assert.Equal((byte)Const_BlackJack.BJCardType.BJCardType_Burst, vMine.CardType[0]);
        }
        using (GameRun vRun = new GameRun("table-baccarat.json"))
        {
            SitAtTable(vRun, "0000/Game02", 11);
            OBaccarat vBCT = ((TUI_Baccarat)GameInfo.UIMgr.GetUI(eUI.Baccarat)).BCT;
            rCardObj_BCT vPlayer = ((rCardObj_BCT[])Field(vBCT, "mCard"))[1];
            string vUnit = GameInfo.DataMgr.Data_String.GetTextByID(50656) ?? "";
            foreach (var c in new[] { new byte[] { 7, 8, 0, 5 }, new byte[] { 9, 13, 1, 0 }, new byte[] { 10, 11, 12, 0 }, new byte[] { 4, 5, 0, 9 } })
            {
                vPlayer.Card_Value[0] = c[0]; vPlayer.Card_Value[1] = c[1]; vPlayer.Card_Value[2] = c[2];
                Call(vBCT, "CalcCardPoint", (byte)1);
                Assert.Equal(c[3] + vUnit, vPlayer.Card_Point.text);   // the points modulo 10; tens and faces count 0
            }
        }
    }
}
