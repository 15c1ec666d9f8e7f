using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Table games from the lobby: RedDog, PushDots, Mahjong.</summary>
public class TableTests2
{
    const string Tiles = "UI_Root/Item_Root/MainCamera/UI_Game/Panel_Game/Panel_List/Container";
    const string TableList = "UI_Root/Item_Root/BoxCamera/UI_TableSelect/Panel_TableSelect/Panel_Main/Panel_List/Container/0000";
    const string Confirm = "UI_Root/Item_Root/BoxCamera/UI_HaveBtnMsg/Panel_MessageBox/Button_Confirm";
    const string Welcome = "UI_Root/Item_Root/BoxCamera/UI_WelcomeMsg/Panel_MessageBox/Button_Confirm";
    const string RedDog = "UI_Root/Item_Root/MainCamera/UI_RedDog/Panel_RedDog/";
    const string MjSelect = "UI_Root/Item_Root/BoxCamera/UI_MahjongSelect/Panel_MahjongSelect/Panel_Main/Panel_List/0/Slot01";
    const string MjInfo = "UI_Root/Item_Root/MainCamera/UI_Mahjong/Panel_Mahjong/InfoContainer/";
    const string MjCards = "UI_Root/Item_Root/MainCamera/UI_Mahjong/Panel_Mahjong/CardContainer/PlayerInfo/";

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

    static void ClickWhenShown(GameRun vRun, string vPath)
    {
        GameRun.Assert(vRun.RunUntil(() => vRun.Find(vPath) != null, 10), vPath + " did not show");
        vRun.Click(vPath);
    }

    /// <summary>Whether the object is in place (the games hide art by moving it to y 10000).</summary>
    static bool Shown(GameRun vRun, string vPath)
    {
        GameObject vObject = vRun.Find(vPath);
        return vObject != null && vObject.transform.localPosition.y < 5000;
    }

    /// <summary>Taps RedDog's bet area until the n-th bet has left (taps before the bets open do nothing).</summary>
    static void Bet(GameRun vRun, int vCount)
    {
        GameRun.Assert(vRun.RunUntil(() =>
        {
            vRun.Click(RedDog + "Container/BetContainer");
            return vRun.RunUntil(() => vRun.ServerLog.Count(l => l.Contains("<- (31,4)")) == vCount, 0.2f);
        }, 10), "bet " + vCount + " did not leave");
    }

    [Fact]
    public void RedDogTableBetDoubleThirdCardWinAndLeave()
    {
        using (GameRun vRun = new GameRun("table-reddog.json"))
        {
            OpenGame(vRun, 15);
            Assert.True(vRun.RunUntil(() => vRun.Sent(31, 18) && vRun.Label(TableList + "/Table02/ID") == "007", 10));
            Assert.Equal("02", vRun.Body(31, 18));               // the VIP asks for the table list
            vRun.Click(TableList + "/Table02");
            ClickWhenShown(vRun, Confirm);
            Assert.True(vRun.RunUntil(() => vRun.Sent(31, 10), 20));
            Assert.Equal("07", vRun.Body(31, 19));               // sits at table 7
            Assert.Equal("0207", vRun.Body(31, 10));             // the server's seat 2, table 7
            ClickWhenShown(vRun, Welcome);                        // exchanges chips
            Assert.True(vRun.RunUntil(() => vRun.Label(RedDog + "InfoContainer/PlayerInfo/Money/MoneyValue") == "5000", 10));

            Bet(vRun, 1);                                         // one chip of 100, once the round's bets open
            Assert.True(vRun.RunUntil(() => vRun.Find(RedDog + "Container/DoubleMsgBox") != null, 10));
            Assert.Equal("02076400" + "0000", vRun.Body(31, 4));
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
    public void RedDogBetsUpToTheLevelsLimit()
    {
        const string Money = RedDog + "InfoContainer/PlayerInfo/Money/MoneyValue";
        using (GameRun vRun = new GameRun("table-reddog-limit.json"))
        {
            OpenGame(vRun, 15);
            Assert.True(vRun.RunUntil(() => vRun.Label(TableList + "/Table02/ID") == "007", 10));
            vRun.Click(TableList + "/Table02");
            ClickWhenShown(vRun, Confirm);
            ClickWhenShown(vRun, Welcome);
            Assert.True(vRun.RunUntil(() => vRun.Label(Money) == "5000", 10));
            // Chips of 100, one a bet answered; level 1 may stake 1000 in a round (the 10th answer ends it, later).
            for (int i = 1; i <= 10; i++)
            {
                Bet(vRun, i);
                Assert.True(vRun.RunUntil(() => vRun.Label(Money) == (5000 - 100 * i).ToString(), 5));
            }
            vRun.Click(RedDog + "Container/BetContainer");
            Assert.True(vRun.RunUntil(() => vRun.BubbleSays(GameInfo.DataMgr.Data_String.GetTextByID(60109) + "1000"), 5));
            Assert.False(vRun.RunUntil(() => vRun.ServerLog.Count(l => l.Contains("<- (31,4)")) > 10, 0.5f));   // no bet leaves
            Assert.Equal("4000", vRun.Label(Money));
            // The next round opens with the server's corrected coins, 50: a chip of 100 is more than that.
            Assert.True(vRun.RunUntil(() => vRun.Label(Money) == "50", 10));
            vRun.Click(RedDog + "Container/BetContainer");
            Assert.True(vRun.RunUntil(() => vRun.BubbleSays(GameInfo.DataMgr.Data_String.GetTextByID(60093)), 5));
            Assert.False(vRun.RunUntil(() => vRun.ServerLog.Count(l => l.Contains("<- (31,4)")) > 10, 0.5f));   // no bet leaves
        }
    }

    [Fact]
    public void PushDotsTableChipsOverLimitBetDealOpenClearingAndLeave()
    {
        const string Game = "UI_Root/Item_Root/MainCamera/UI_PushDots/Panel_PushDots/";
        const string Chips = "UI_Root/Item_Root/MainCamera/UI_PushDots/Panel_PokerBet/Container_ChipButton/ButtonContent/Container/";
        const string Players = Game + "players/";
        const string South = Players + "Player-1/";
        using (GameRun vRun = new GameRun("table-pushdots.json"))
        {
            OpenGame(vRun, 17);
            Assert.True(vRun.RunUntil(() => vRun.Label(TableList + "/Table01/ID") == "100-2K", 10));   // min chip - max bet
            vRun.Click(TableList + "/Table01");
            ClickWhenShown(vRun, Confirm);
            ClickWhenShown(vRun, Welcome);                        // exchanges chips
            Assert.True(vRun.RunUntil(() => vRun.Label(Game + "UI_M/UI_Money/NowMoney/Value") == "3000", 10));
            Assert.Equal("05", vRun.Body(33, 1));
            Assert.Equal("800/100", vRun.Label(Game + "UI_M/03/BetInfo"));
            Assert.Equal(new[] { "06_100", "06_500", "06_1k" }, new[] { "0000", "0001", "0002" }.Select(c => vRun.Find(Chips + c + "/Background").GetComponent<UISprite>().spriteName));

            vRun.Click(Chips + "0002");                           // 1000 is over the table's 800
            vRun.Click(Game + "players/BetArea/D_South");
            Assert.True(vRun.RunUntil(() => vRun.BubbleSays(GameInfo.DataMgr.Data_String.GetTextByID(60087)), 5));
            Assert.False(vRun.Sent(33, 2));
            // The bet's answer starts the round; the open (status 3) follows when the deal is done, as the server times it.
            vRun.Click(Chips + "0000");
            vRun.Click(Game + "players/BetArea/D_South");
            Assert.True(vRun.RunUntil(() => vRun.Sent(33, 2), 5));
            Assert.Equal("0164000000", vRun.Body(33, 2));       // south, 100
            Assert.True(vRun.RunUntil(() => vRun.Label(Game + "UI_M/UI_Money/NowMoney/Value") == "2900", 5));

            // Bets close, the wall turns and the deal (status 2) gives each seat its left tile, face up.
            Assert.True(vRun.RunUntil(() => vRun.Sprite(Players + "Player-4/Mahjong_L/01/Mahjong") == "Mahjong_02", 15));   // the banker's comes last
            Assert.Equal(new[] { "Mahjong_06", "Mahjong_10", "Mahjong_05" }, new[] { "1", "2", "3" }.Select(p => vRun.Sprite(Players + "Player-" + p + "/Mahjong_L/01/Mahjong")));
            Assert.Equal("Mahjong_Back", vRun.Sprite(South + "Mahjong_R/01/Mahjong"));
            // The right tiles turn; the client ranks each pair: banker 2+2 a pair, south 6+4 ten, west 10+7 "7", north 5+8 "3".
            Assert.True(vRun.RunUntil(() => vRun.Sprite(South + "Mahjong_R/01/Mahjong") == "Mahjong_04", 15));
            Assert.True(vRun.RunUntil(() => Shown(vRun, Players + "Player-4/EF/EF01"), 20));
            Assert.Equal("Mahjong_02", vRun.Sprite(Players + "Player-4/EF/EF01/A02/01"));
            Assert.True(Shown(vRun, South + "EF/EF02") && Shown(vRun, Players + "Player-2/EF/EF03") && Shown(vRun, Players + "Player-3/EF/EF06"));
            Assert.False(Shown(vRun, South + "EF/EF06") || Shown(vRun, Players + "Player-2/EF/EF06") || Shown(vRun, Players + "Player-3/EF/EF03"));
            Assert.Equal("a-7", vRun.Sprite(Players + "Player-2/EF/EF03/A01/01"));
            Assert.Equal("a-3", vRun.Sprite(Players + "Player-3/EF/EF06/A01/01"));
            Assert.Equal("Mahjong_08", vRun.Sprite(Players + "Player-3/Mahjong_R/01/Mahjong"));
            // The server's results: south wins, west loses, north ties.
            Assert.True(vRun.RunUntil(() => Shown(vRun, South + "P01/Win"), 10));
            Assert.True(Shown(vRun, Players + "Player-2/P01/Lose") && Shown(vRun, Players + "Player-3/P01/Tie") && !Shown(vRun, South + "P01/Lose"));
            // The server's clearing (status 4) follows the open: the money and the bill.
            Assert.True(vRun.RunUntil(() => vRun.Label(Game + "UI_M/UI_Money/NowMoney/Value") == "3100", 10));
            Assert.Equal(new[] { "X2", "200", "", "-100", "", "0", "100", "0", "0" }, Enumerable.Range(1, 9).Select(i => vRun.Label(Game + "UI_M/04/" + i.ToString("00"))));
            // The banker application (a pick, then confirm): the queue's place shows.
            vRun.Click(Game + "InfoContainer/ButtonContainer/Button3");
            vRun.Click(Game + "UI_M/05/Btn_Select02");
            vRun.Click(Game + "UI_M/05/Button01");
            Assert.True(vRun.RunUntil(() => vRun.Sent(33, 4), 5));
            Assert.Equal("02", vRun.Body(33, 4));
            Assert.True(vRun.RunUntil(() => vRun.Label(Game + "InfoContainer/ButtonContainer/Label_Order") == string.Format(GameInfo.DataMgr.Data_String.GetTextByID(50957), 2), 5));

            vRun.Click(Game + "InfoContainer/Button_Quit");
            ClickWhenShown(vRun, Confirm);
            Assert.True(vRun.RunUntil(() => GameInfo.UIMgr.GetUI(eUI.PushDots) == null && GameInfo.UIMgr.GetUI(eUI.Lobby) != null, 10));
            Assert.True(vRun.Sent(33, 10));
        }
    }

    [Fact]
    public void PushDotsTenAndElevenShowThePointOfTheEleven()
    {
        const string Game = "UI_Root/Item_Root/MainCamera/UI_PushDots/Panel_PushDots/";
        const string Chips = "UI_Root/Item_Root/MainCamera/UI_PushDots/Panel_PokerBet/Container_ChipButton/ButtonContent/Container/";
        const string West = Game + "players/Player-2/";
        using (GameRun vRun = new GameRun("table-pushdots-eleven.json"))
        {
            OpenGame(vRun, 17);
            Assert.True(vRun.RunUntil(() => vRun.Label(TableList + "/Table01/ID") == "100-2K", 10));
            vRun.Click(TableList + "/Table01");
            ClickWhenShown(vRun, Confirm);
            ClickWhenShown(vRun, Welcome);
            Assert.True(vRun.RunUntil(() => vRun.Label(Game + "UI_M/UI_Money/NowMoney/Value") == "3000", 10));
            vRun.Click(Chips + "0000");
            vRun.Click(Game + "players/BetArea/D_South");
            // West's 10 and 11 (sum 21): the ten's result shows the eleven's point, 1.
            Assert.True(vRun.RunUntil(() => Shown(vRun, West + "EF/EF03"), 40));
            Assert.Equal("a-1", vRun.Sprite(West + "EF/EF03/A01/01"));
        }
    }

    /// <summary>A tap as NGUI delivers it: a press, then its release.</summary>
    static void Tap(GameRun vRun, string vPath)
    {
        GameObject vObject = vRun.Find(vPath);
        UICamera.Notify(vObject, "OnPress", true);
        vRun.Wait(0.1f);
        UICamera.Notify(vObject, "OnPress", false);
        vRun.Wait(0.3f);
    }

    static UISprite HandTile(GameRun vRun, string vPath) { return vRun.Find(vPath).GetComponent<UISprite>(); }

    [Fact]
    public void MahjongTableSitCoinsRoundAndLeave()
    {
        const string Select = MjSelect, Info = MjInfo, Cards = MjCards;
        using (GameRun vRun = new GameRun("table-mahjong.json"))
        {
            OpenGame(vRun, 18);
            Assert.True(vRun.RunUntil(() => vRun.Label(Select + "/Rate1") == "1000", 10));
            Assert.Equal("100", vRun.Label(Select + "/Rate0"));
            Assert.Equal("2", vRun.Label(Select + "/PeopleCount"));
            // The coins' answer seats the table and throws the dice; the deal follows as the server times it.
            vRun.Click(Select);
            Assert.True(vRun.RunUntil(() => vRun.Sent(34, 4), 20));  // sits, then brings coins to table 3
            Assert.Equal("01", vRun.Body(34, 1));
            Assert.Equal("0300", vRun.Body(34, 4));
            Assert.Equal("100", vRun.Label(Info + "PlayerInfo/Player0/Info/Rate1"));
            Assert.Equal("1000", vRun.Label(Info + "PlayerInfo/Player0/Info/Rate0"));
            Assert.True(vRun.RunUntil(() => vRun.Label(Info + "PlayerInfo/Player0/Info/Money") == "20000", 10));

            // The seating names the others from this seat round the table; the dice give seat 1 (this one) the east.
            Assert.True(vRun.RunUntil(() => vRun.Label(Info + "PlayerInfo/Player3/Info/Name") == "Cid", 10));
            Assert.Equal(new[] { "Bob", "Ann" }, new[] { 1, 2 }.Select(p => vRun.Label(Info + "PlayerInfo/Player" + p + "/Info/Name")));
            Assert.True(vRun.RunUntil(() => vRun.Sprite(Info + "PlayerInfo/Player0/Info/DoorWind") == "East", 5));
            // The dealt 17 tiles show face up, sorted by the client; the others get 16 backs.
            string[] vSorted = { "Million1", "Million2", "Million3", "Million5", "Million5", "Cylinder2", "Cylinder3", "Cylinder4", "Cylinder7",
                "Cylinder8", "Strip1", "Strip2", "Strip3", "East", "East", "East", "Center" };
            Assert.True(vRun.RunUntil(() => Enumerable.Range(0, 17).All(i => HandTile(vRun, Cards + "Player0/HandCard/Hand" + i).spriteName == vSorted[i]), 10));
            Assert.True(vRun.RunUntil(() => vRun.Sprite(Cards + "Player2/HandCard/Hand15") == "MahjongUpBack", 5));
            // The player's face shows at the seat.
            vRun.Click(Info + "Button_Face");
            vRun.Click(Info + "FaceSelect/Face/1");
            Assert.True(vRun.RunUntil(() => vRun.Sent(34, 11), 5));
            Assert.Equal("0100", vRun.Body(34, 11));
            Assert.True(vRun.RunUntil(() => vRun.Find(Cards + "Player0/Face/Face0") != null, 5));
            Assert.Equal("56", vRun.Label(Info + "PlayerInfo/Player0/Info/LastCard"));

            // Must drop: the tile tapped up, then tapped again, is thrown (action 6, the Center 35).
            Assert.True(vRun.RunUntil(() => { Tap(vRun, Cards + "Player0/HandCard/Hand16"); return vRun.Sent(34, 3); }, 10));
            Assert.Equal("0623", vRun.Body(34, 3));
            // Bob wins on it: his hand shows; the round's score and the final table follow.
            Assert.True(vRun.RunUntil(() => vRun.Sprite(Cards + "Player1/HandCard/Hand16") == "Center", 10));
            Assert.Equal("Cylinder1", vRun.Sprite(Cards + "Player1/HandCard/Hand0"));
            Assert.True(!HandTile(vRun, Cards + "Player0/HandCard/Hand16").enabled && vRun.Sprite(Cards + "Player0/ThrowCard/Throw0") == "Center");
            Assert.True(vRun.RunUntil(() => vRun.Find(Info + "TotalSub") != null, 10));
            // The round's score (closed again when the final table opens): the items' names from the
            // MahjongScoringData table (IDs 3, 4), their counts and their sum, 1 + 2.
            Transform vSub = vRun.Find(Info + "TotalSub").transform.parent.Find("SubTable");
            Assert.Equal("3", vSub.Find("Table/Score/Score0").GetComponent<UISprite>().spriteName);
            Assert.False(vSub.Find("Table/Score/Score1").GetComponent<UISprite>().enabled);
            Assert.Equal(new[] { "1", "2" }.Select(c => c + Const_Common.GetDataString(51002)), new[] { 0, 1 }.Select(i => vSub.Find("Table/WinItem/Item/" + i + "/WinCount").GetComponent<UILabel>().text));
            Assert.Equal(new[] { "Dealer", "Dragon set" }, new[] { 0, 1 }.Select(i => vSub.Find("Table/WinItem/Item/" + i + "/Name").GetComponent<UILabel>().text));
            Assert.Equal(new[] { "-19850", "19850" }, new[] { 0, 1 }.Select(p => vRun.Label(Info + "PlayerInfo/Player" + p + "/Info/TotalMoney")));
            Assert.Equal("150", vRun.Label(Info + "PlayerInfo/Player0/Info/Money"));
            // The final table, sorted by what each won; 150 left is under twice the table's 100 (the row says so).
            Assert.Equal(new[] { "Bob 49850 +19850 ", "Ann 25000 0 ", "Cid 15000 0 ", "Tester 150 -19850 " + Const_Common.GetDataString(51001) }, Enumerable.Range(1, 4)
                .Select(r => string.Join(" ", new[] { "Name", "Money", "SubMoney", "ExitStage" }.Select(n => vRun.Label(Info + "TotalSub/0" + r + "/" + n)))));
            // Another round needs more than twice 100: the game's own message, and no request.
            vRun.Click(Info + "TotalSub/Button_Again");
            Assert.True(vRun.RunUntil(() => vRun.BubbleSays(GameInfo.DataMgr.Data_String.GetTextByID(60093)), 5));
            Assert.False(vRun.Sent(34, 6));

            vRun.Click(Info + "TotalSub/Button_Exit");
            Assert.True(vRun.RunUntil(() => GameInfo.UIMgr.GetUI(eUI.Mahjong) == null && GameInfo.UIMgr.GetUI(eUI.Lobby) != null, 10));
            Assert.True(vRun.Sent(34, 10));
        }
    }

    [Fact]
    public void MahjongEatOffersTheRunsTheHandHolds()
    {
        using (GameRun vRun = new GameRun("table-mahjong-eat.json"))
        {
            OpenGame(vRun, 18);
            Assert.True(vRun.RunUntil(() => vRun.Label(MjSelect + "/Rate1") == "1000", 10));
            // The coins' answer seats the table; the deal follows the dice, then Cid drops a Million5.
            vRun.Click(MjSelect);
            Assert.True(vRun.RunUntil(() => vRun.Sprite(MjCards + "Player0/HandCard/Hand15") == "Center", 20));
            // The hand 3 4 6 7 wan can take the 5 three ways: the client lists each run.
            vRun.Click(MjInfo + "PlayerInfo/Player0/SelectButton/Eat");
            Assert.True(vRun.RunUntil(() => vRun.Find(MjCards + "Player0/EatSelect/Eat2") != null, 5));
            Assert.Equal(new[] { "Million5 Million6 Million7", "Million4 Million5 Million6", "Million3 Million4 Million5" },
                Enumerable.Range(0, 3).Select(e => string.Join(" ", Enumerable.Range(0, 3).Select(u => vRun.Sprite(MjCards + "Player0/EatSelect/Eat" + e + "/Unit" + u)))));
            Assert.False(vRun.Sent(34, 3));
            vRun.Click(MjCards + "Player0/EatSelect/Eat1");       // 4-5-6: action 1, the tile, run 2
            Assert.True(vRun.RunUntil(() => vRun.Sent(34, 3), 5));
            Assert.Equal("010502", vRun.Body(34, 3));
            // The server's eat of run 2 lays 4-5-6 down; the 4 and the 6 leave the hand.
            Assert.True(vRun.RunUntil(() => vRun.Sprite(MjCards + "Player0/PairCard/Pair0/Card2") == "Million6", 5));
            Assert.Equal(new[] { "Million4", "Million5" }, new[] { 0, 1 }.Select(c => vRun.Sprite(MjCards + "Player0/PairCard/Pair0/Card" + c)));
            // The 14 left close up to the right, sorted (the empty slots lead).
            Assert.Equal(new[] { false, false, false, true }, Enumerable.Range(0, 4).Select(i => HandTile(vRun, MjCards + "Player0/HandCard/Hand" + i).enabled));
            Assert.Equal(new[] { "Million3", "Million7", "Cylinder1", "Center" }, new[] { 3, 4, 5, 16 }.Select(i => vRun.Sprite(MjCards + "Player0/HandCard/Hand" + i)));
        }
    }
}
