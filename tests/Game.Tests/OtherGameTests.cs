using System.Linq;
using Xunit;

/// <summary>
/// The little games reached from the lobby's tile: Scratch, Bingo, HorseRace, SportGame, the little-game list
/// and its AskGod and Basketball. Replies: Data/other-*.json.
/// </summary>
public class OtherGameTests
{
    const string Tile = "UI_Root/Item_Root/MainCamera/UI_Game/Panel_Game/Panel_List/Container/0000/Game01";
    const string Box = "UI_Root/Item_Root/BoxCamera/";

    /// <summary>The lobby's only tile, clicked as a player does: the first click downloads the game's packs, the next enters.</summary>
    static void EnterFromLobby(GameRun vRun, int vGame)
    {
        vRun.LoginToLobby();
        GameRun.Assert(vRun.RunUntil(() => vRun.Find(Tile) != null, 10), "no game tile");
        vRun.Click(Tile);
        GameRun.Assert(vRun.RunUntil(() => GameInfo.GameMgr.CheckGame(vGame), 20), "the game did not download");
        vRun.Wait(1.5f);
        vRun.Click(Tile);
    }

    const string Welcome = Box + "UI_WelcomeMsg/Panel_MessageBox/Button_Confirm";
    const string Confirm = Box + "UI_HaveBtnMsg/Panel_MessageBox/Button_Confirm";
    const string QuitTip = Box + "UI_QuitTip/Panel_MessageBox/Button_Confirm";

    static bool Shows(GameRun vRun, string vPath) { return vRun.Find(vPath) != null; }

    /// <summary>The body in hex of the request's first sending, as the server logged it.</summary>
    static string Body(GameRun vRun, int vMain, int vSub)
    {
        string vLine = vRun.ServerLog.FirstOrDefault(l => l.Contains("<- (" + vMain + "," + vSub + ")"));
        return vLine == null ? null : vLine.Substring(vLine.IndexOf("bytes: ") + 7).Trim();
    }

    [Fact]
    public void ScratchRefusesASoldOutCardBuysOneRevealsItsPrizeRefusesTheNextWithoutCoinsAndLeaves()
    {
        const string Select = Box + "UI_ScratchSelect/Panel_ScratchSelect/Panel_Main/";
        const string Card = "UI_Root/Item_Root/MainCamera/UI_Scratch/Panel_Scratch/";
        using (GameRun vRun = new GameRun("other-scratch.json"))
        {
            EnterFromLobby(vRun, 14);
            GameRun.Assert(vRun.RunUntil(() => Shows(vRun, Select + "Panel_List/0/02"), 10), "the card list did not open");
            Assert.Equal("", Body(vRun, 25, 1));
            // Card 2 has none left: its slot says so, and picking it shows the game's message.
            Assert.Equal("Scratch2", vRun.Find(Select + "Panel_List/0/01/Background").GetComponent<UISprite>().spriteName);
            Assert.Equal(GameInfo.DataMgr.Data_String.GetTextByID(50855), vRun.Label(Select + "Panel_List/0/01/Label"));
            vRun.Click(Select + "Panel_List/0/01");
            GameRun.Assert(vRun.RunUntil(() => vRun.BubbleSays(GameInfo.DataMgr.Data_String.GetTextByID(50864)), 5), "no sold-out message");
            Assert.False(vRun.Sent(25, 2));
            // Card 1, confirmed: the purchase names the card type and number; the card shows its number.
            vRun.Click(Select + "Panel_List/0/02");
            GameRun.Assert(vRun.RunUntil(() => Shows(vRun, Box + "UI_BuyMsg/Panel_BuyMessage/Button_Confirm"), 5), "no buy box");
            vRun.Click(Box + "UI_BuyMsg/Panel_BuyMessage/Button_Confirm");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Card + "InfoContainer/GameUnit/CardNum/Number") == "000123", 15), "the card did not open");
            Assert.Equal("01000100", Body(vRun, 25, 2));
            // Scratching it all at once shows the prize and asks for the coins.
            vRun.Click(Card + "ButtonContainer/BtnMgr/Duijiang");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(25, 3), 5), "the coins were not asked for");
            Assert.True(vRun.Find(Card + "InfoContainer/ScratchCardTrue").activeSelf);
            Assert.True(vRun.RunUntil(() => ((TUI_Scratch)GameInfo.UIMgr.GetUI(eUI.Scratch)).BonusMoney.Value == 500, 5));
            // The next card is bought on the spot; its price leaves 50 coins, and scratched it wins nothing.
            TUI_Scratch vUI = (TUI_Scratch)GameInfo.UIMgr.GetUI(eUI.Scratch);
            GameRun.Assert(vRun.RunUntil(() => Shows(vRun, Card + "ButtonContainer/BtnMgr/Next") && vUI.Next, 10), "no next card button");
            vRun.Click(Card + "ButtonContainer/BtnMgr/Next");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Card + "InfoContainer/GameUnit/CardNum/Number") == "000124" && Shows(vRun, Card + "ButtonContainer/BtnMgr/Duijiang"), 10), "the next card did not open");
            Assert.Equal("50", vRun.Label(Card + "InfoContainer/Money/MoneyValue"));
            vRun.Click(Card + "ButtonContainer/BtnMgr/Duijiang");
            GameRun.Assert(vRun.RunUntil(() => Shows(vRun, Card + "ButtonContainer/BtnMgr/Next") && vUI.Next, 5), "the losing card did not show");
            Assert.True(vRun.Find(Card + "InfoContainer/ScratchCardGray").activeSelf && vRun.Find(Card + "InfoContainer/BonusMoney/Title2").activeSelf);
            // 50 coins don't pay the next card of 100: the game's message, and no purchase leaves.
            vRun.Click(Card + "ButtonContainer/BtnMgr/Next");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Box + "UI_HaveBtnMsg/Panel_MessageBox/Text")?.EndsWith(GameInfo.DataMgr.Data_String.GetTextByID(50857)) == true, 5), "no message for too few coins");
            Assert.Equal(2, vRun.ServerLog.Count(l => l.Contains("<- (25,2)")));
            vRun.Click(Box + "UI_HaveBtnMsg/Panel_MessageBox/Button_Cancel");
            // The card is scratched: leaving goes straight back to the lobby.
            vRun.Click(Card + "ButtonContainer/EixtButton");
            Assert.True(vRun.RunUntil(() => GameInfo.UIMgr.GetUI(eUI.Scratch) == null && GameInfo.UIMgr.GetUI(eUI.Lobby) != null, 5));
        }
    }

    [Fact]
    public void ScratchListsTheOnlyCardOnSaleThatIsTheTablesSecondRow()
    {
        const string Select = Box + "UI_ScratchSelect/Panel_ScratchSelect/Panel_Main/";
        using (GameRun vRun = new GameRun("other-scratch-one.json"))
        {
            EnterFromLobby(vRun, 14);
            GameRun.Assert(vRun.RunUntil(() => vRun.Sprite(Select + "Panel_List/0/01/Background") == "Scratch2", 10), "the card list did not show card 2");
            vRun.Click(Select + "Panel_List/0/01");
            GameRun.Assert(vRun.RunUntil(() => Shows(vRun, Box + "UI_BuyMsg/Panel_BuyMessage/Button_Confirm"), 5), "no buy box");
        }
    }

    [Fact]
    public void BingoIgnoresCardsOverTheCoinsBuysTwoMarksTheBallsAndLeaves()
    {
        const string Select = Box + "UI_BingoSelect/Panel_BingoSelect/Panel_Main/";
        const string Slot = Select + "Panel_List/Item/Slot01/";
        using (GameRun vRun = new GameRun("other-bingo.json"))
        {
            EnterFromLobby(vRun, 16);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Slot + "TableID") == "001", 10), "the table list did not fill");
            Assert.Equal("02", Body(vRun, 30, 18));
            Assert.Equal(new[] { "3", "4", "100" }, new[] { "People", "Card", "Money" }.Select(n => vRun.Label(Slot + n)));
            Assert.False(vRun.Find(Select + "Panel_List/Item/Slot02").activeInHierarchy && vRun.Label(Select + "Panel_List/Item/Slot02/TableID") != "");
            vRun.Click(Select + "Panel_List/Item/Slot01");
            GameRun.Assert(vRun.RunUntil(() => Shows(vRun, Box + "UI_HaveBtnMsg/Panel_MessageBox/Button_Confirm"), 5), "no confirm box");
            vRun.Click(Box + "UI_HaveBtnMsg/Panel_MessageBox/Button_Confirm");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(30, 1), 5), "the table request did not leave");
            Assert.Equal("0100", Body(vRun, 30, 1));
            // The room opens in its sale; the welcome asks for the coins, the prices follow the card's 100.
            const string Room = "UI_Root/Item_Root/MainCamera/UI_Bingo/Panel_Bingo/";
            GameRun.Assert(vRun.RunUntil(() => Shows(vRun, Room + "BingoContainer/Main") && Shows(vRun, Welcome), 15), "the room did not open");
            vRun.Click(Welcome);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Room + "BingoContainer/Money/Value") == "250", 5), "the coins did not show");
            Assert.True(vRun.Sent(30, 5) && vRun.Sent(30, 6));
            Assert.Equal("300", vRun.Label(Room + "BingoContainer/Main/UI_02/02/3/N2"));
            // Three cards cost more than the 250 coins: the code ignores the pick (it has no message for it,
            // OBingo.Buy_Click), so nothing asks for confirmation.
            vRun.Click(Room + "BingoContainer/Main/UI_02/02/3");
            Assert.False(vRun.RunUntil(() => Shows(vRun, QuitTip), 1));
            // Two cards, confirmed; the drawn balls 1, 6, 11 and 16 mark four of card 1's first row, and the client's own
            // line check marks 21 as the one ball that completes it.
            vRun.Click(Room + "BingoContainer/Main/UI_02/02/2");
            GameRun.Assert(vRun.RunUntil(() => Shows(vRun, QuitTip), 5), "no buy confirmation");
            vRun.Click(QuitTip);
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(30, 7), 5), "the balls were not asked for");
            Assert.Equal("02", Body(vRun, 30, 2));
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Room + "BingoContainer/UI_03/01/02/Name/Label") == "Tester", 10), "the server's bingo did not show");
            const string Card = Room + "BingoContainer/Main/UI_01/Table01/Bingo/";
            Assert.Equal(new[] { true, true, true, true, false }, new[] { "01", "02", "03", "04", "05" }.Select(c => vRun.Find(Card + c).transform.Find("R").gameObject.activeSelf));
            Assert.Equal("21", vRun.Label(Card + "05/N"));
            Assert.Equal(new[] { false, false, false, false, true }, new[] { "01", "02", "03", "04", "05" }.Select(c => vRun.Find(Card + c).GetComponent<OBingoGrid>().WillBingo));
            // The server's bingo: the winner's name and prize show.
            Assert.Equal("Tester", vRun.Label(Room + "BingoContainer/UI_03/01/02/Name/Label"));
            Assert.Equal(800, vRun.Find(Room + "BingoContainer/GetMoneyArt/Number").GetComponent<OUINum>().Value);
            vRun.Click(Room + "InfoContainer/Button_Quit");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(30, 10), 5), "the quit request did not leave");
            Assert.True(vRun.RunUntil(() => GameInfo.UIMgr.GetUI(eUI.Bingo) == null && GameInfo.UIMgr.GetUI(eUI.Lobby) != null, 5));
        }
    }

    const string Race = "UI_Root/Item_Root/MainCamera/UI_HorseRace/Panel_HorseRace/";
    const string Bets = Race + "UI_01/A01/01/E01/";
    const string RaceCoins = Race + "PlayerInfoContainer/Money/MoneyValue";

    /// <summary>From the lobby into the race's table 1, its rates shown, the welcome confirmed and its 150 coins shown.</summary>
    static void EnterHorseTable(GameRun vRun)
    {
        const string Select = Box + "UI_HorseRaceSelect/Panel_HorseRaceSelect/Panel_Main/";
        const string Slot = Select + "ItemList/Slot01/";
        EnterFromLobby(vRun, 20);
        GameRun.Assert(vRun.RunUntil(() => Shows(vRun, Slot + "LV/LV0"), 10), "the table list did not open");
        Assert.Equal("02", Body(vRun, 40, 18));
        System.Func<string, string> vSprite = p => vRun.Find(Slot + p).GetComponent<UISprite>().spriteName;
        // Min bet 10 and level 1 as the number sprites show them, lowest digit first; 2 people.
        Assert.Equal(new[] { "N0", "N1", "N1", "N2" }, new[] { "Min/Min0", "Min/Min1", "LV/LV0", "PeopleCount/Count0" }.Select(vSprite));
        vRun.Click(Select + "ItemList/Slot01");
        GameRun.Assert(vRun.RunUntil(() => vRun.Sent(40, 1), 5), "the table request did not leave");
        Assert.Equal("01", Body(vRun, 40, 1));
        // The table's reply opens the race; once built it says so (seat 0, table 1) and the server's data fills the bets' rates.
        GameRun.Assert(vRun.RunUntil(() => vRun.Sent(40, 20), 15), "the race screen was not built");
        Assert.Equal("0001", Body(vRun, 40, 20));
        GameRun.Assert(vRun.RunUntil(() => vRun.Label(Bets + "B28/W02") == "4.7", 5), "the rates did not show");
        Assert.Equal("2.0", vRun.Label(Bets + "B01/W02"));
        // The horses' names come from the name table by the server's horse numbers.
        Assert.Equal("Maple", vRun.Label(Race + "UI_01/A01/01/NameContainer/Horse2/Name"));
        // The welcome asks for the coins.
        GameRun.Assert(vRun.RunUntil(() => Shows(vRun, Welcome), 5), "no welcome");
        vRun.Click(Welcome);
        GameRun.Assert(vRun.RunUntil(() => vRun.Label(RaceCoins) == "150", 5), "the coins did not show");
        vRun.Click("UI_Root/Item_Root/MainCamera/UI_HorseRace/Panel_PokerBet/Container_ChipButton/ButtonContent/Container/0000");
    }

    [Fact]
    public void HorseRaceRefusesABetOverTheCoinsBetsRunsTheServersRaceAndLeaves()
    {
        using (GameRun vRun = new GameRun("other-horserace.json"))
        {
            EnterHorseTable(vRun);
            // All of horse 1's row costs more than the 150 coins: the game's message, and nothing leaves.
            vRun.Click(Race + "UI_01/A01/04/D01");
            GameRun.Assert(vRun.RunUntil(() => vRun.BubbleSays("金額不足"), 5), "no message for too few coins");
            Assert.False(vRun.Sent(40, 4));
            // A chip of 100 on horse 1 to win leaves as cell 1; the server's answer shows on the cell.
            vRun.Click(Bets + "B01");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(40, 4), 5), "the bet did not leave");
            Assert.Equal("000101016400", Body(vRun, 40, 4));
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Bets + "B01/W03") == "100", 5), "the bet did not show");
            // The server starts the race with its places and speed rows: after the count-down the horses run the
            // speed table's rows, and once they are in the board shows the server's order, horse 3 first.
            OHorseRace vHorses = ((TUI_HorseRace)GameInfo.UIMgr.GetUI(eUI.HorseRace)).HorseRace;
            GameRun.Assert(vRun.RunUntil(() => vHorses.GameStart, 10), "the race did not start");
            GameRun.Assert(vRun.RunUntil(() => vHorses.HorseStatus.All(h => h.RunEnd), 60), "the horses did not finish");
            Assert.Equal(new[] { "UIH_N2_3", "UIH_N3_1", "UIH_N4_2" }, new[] { "01", "02", "03" }.Select(n => vRun.Find(Race + "UI_06/" + n).GetComponent<UISprite>().spriteName));
            Assert.Equal("50", vRun.Label(RaceCoins));
            vRun.Click(GameRun.TopBar + "/GameExit");
            GameRun.Assert(vRun.RunUntil(() => Shows(vRun, Confirm), 5), "no quit box");
            vRun.Click(Confirm);
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(40, 8), 5), "the quit request did not leave");
            Assert.True(vRun.RunUntil(() => GameInfo.UIMgr.GetUI(eUI.HorseRace) == null && GameInfo.UIMgr.GetUI(eUI.Lobby) != null, 5));
        }
    }

    [Fact]
    public void HorseRaceShowsTheServersResultAndPaysIt()
    {
        const string Info = Race + "UI_02/InfoContainer/";
        using (GameRun vRun = new GameRun("other-horserace-pay.json"))
        {
            EnterHorseTable(vRun);
            // The welcome also asked for the table's past results: on their page, the one race that the server
            // keeps, by places and rates; the empty rows stay hidden.
            const string Past = Race + "UI_01/A01/02/G02/";
            vRun.Click(Race + "UI_01/A01/06/F02");
            System.Func<string, string> vSprite = p => vRun.Find(Past + p)?.GetComponent<UISprite>().spriteName;
            GameRun.Assert(vRun.RunUntil(() => vSprite("H01/2-01") == "UIH_N2_2", 5), "the past results did not show");
            Assert.Equal("01", Body(vRun, 40, 19));
            Assert.Equal(new[] { "UIH_N2_2", "UIH_N3_5", "UIH_N4_1", "UIH_N2_3", "UIH_N2_5", "UIH_N3_1", "UIH_N3_2", "UIH_N3_0" },
                new[] { "2-01", "2-02", "2-03", "3-02", "3-03", "4-01", "4-02", "4-03" }.Select(n => vSprite("H01/" + n)));
            Assert.False(Shows(vRun, Past + "H02"));
            vRun.Click(Race + "UI_01/A01/06/F01");
            vRun.Click(Bets + "B03");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(40, 4), 5), "the bet did not leave");
            // The server starts the race; its end comes once the horses are in, as the race's result.
            OHorseRace vHorses = ((TUI_HorseRace)GameInfo.UIMgr.GetUI(eUI.HorseRace)).HorseRace;
            GameRun.Assert(vRun.RunUntil(() => vHorses.HorseStatus.All(h => h.RunEnd), 60), "the horses did not finish");
            // The result table names the server's winner (horse 3, its name from the table) and its pairs, and
            // shows the server's rate, bet and money for the win.
            GameRun.Assert(vRun.RunUntil(() => Shows(vRun, Info + "Win0/Rate"), 20), "the result did not show");
            Assert.Equal(new[] { "3", "Maple", "3", "1 - 3", "2.2", "100" },
                new[] { "HorseData/Number", "HorseData/Name", "Win0/Score", "Win1/Score", "Win0/Rate", "Win0/BetMoney" }.Select(n => vRun.Label(Info + n)));
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Info + "Win0/GetMoney").GetComponent<OUINum>().Value == 220, 10), "no money for the win");
            // The total follows, then the coins count up to the server's 270.
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Info + "TotalMoney").GetComponent<OUINum>().Value == 220, 10), "no total");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(RaceCoins) == "270", 15), "the payout did not reach the coins");
            // The next round: the result closes, the bets clear, the new rates show, and the past results, asked
            // for again, start with the race just run.
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Bets + "B01/W02") == "3.1", 15), "the next round did not open");
            Assert.False(Shows(vRun, Info + "Win0/Rate"));
            Assert.Equal(new[] { "0", "5.8" }, new[] { "B03/W03", "B28/W02" }.Select(n => vRun.Label(Bets + n)));
            vRun.Click(Race + "UI_01/A01/06/F02");
            GameRun.Assert(vRun.RunUntil(() => vSprite("H01/2-01") == "UIH_N2_3", 5), "the past results did not follow");
            Assert.Equal(new[] { "UIH_N3_1", "UIH_N4_2", "UIH_N2_2" }, new[] { "H01/2-02", "H01/2-03", "H02/2-01" }.Select(vSprite));
        }
    }

    [Fact]
    public void HorseRaceCommentarySkipsAClipThatFailsToLoadAndPlaysTheNext()
    {
        using (GameRun vRun = new GameRun("other-horserace.json"))
        {
            EnterHorseTable(vRun);
            // Only the commentary's content clips are on the device: the opening word of the start's sequence fails to
            // load, and its content clip follows.
            string vAudios = UnityEngine.Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/HorseRace/Audios/";
            System.IO.Directory.CreateDirectory(vAudios);
            System.IO.File.WriteAllText(vAudios + "Aud_Content.unity3d", "");
            vRun.Click(Bets + "B01");
            OHorseRace vHorses = ((TUI_HorseRace)GameInfo.UIMgr.GetUI(eUI.HorseRace)).HorseRace;
            GameRun.Assert(vRun.RunUntil(() => vHorses.GameStart, 10), "the race did not start");
            UnityEngine.AudioSource vCommentary = vHorses.AudioDob.GetComponent<UnityEngine.AudioSource>();
            GameRun.Assert(vRun.RunUntil(() => vCommentary.clip != null, 5), "no commentary played");
            Assert.StartsWith("Content_", vCommentary.clip.name);
        }
    }

    const string Sport = Box + "UI_SportGame/Panel_SportGame/";

    /// <summary>From the lobby's tile into the sport game, its round listed.</summary>
    static void EnterSportGame(GameRun vRun)
    {
        EnterFromLobby(vRun, 19);
        GameRun.Assert(vRun.RunUntil(() => GameInfo.UIMgr.GetUI(eUI.SportGame) is TUI_SportGame s && s.InitFinish, 10), "the sport game did not open");
        GameRun.Assert(vRun.RunUntil(() => vRun.Label(Sport + "GameContainer/GameTable/Table0/0/Team1") == "River Owls", 5), "the round did not show");
        Assert.Equal("02", Body(vRun, 39, 1));
    }

    [Fact]
    public void SportGamePicksASideBuysItWithinTheCoinsAndLeaves()
    {
        const string Round = Sport + "GameContainer/GameTable/Table0/0/";
        const string Buy = Sport + "GameContainer/Panel_Buy/";
        using (GameRun vRun = new GameRun("other-sportgame.json"))
        {
            EnterSportGame(vRun);
            // The server's round: its teams by the team table, its coins.
            Assert.Equal("Harbor Hawks", vRun.Label(Round + "Team0"));
            Assert.Equal("可下注金幣 : 250", vRun.Label(Sport + "InfoContainer/PlayerCoin/Money"));
            // Buying with no pick: the game's own message, and no bet leaves.
            vRun.Click(Sport + "GameContainer/Button_Enter");
            GameRun.Assert(vRun.RunUntil(() => vRun.BubbleSays("尚未點選場次"), 5), "no message for a missing pick");
            // The round opens its lines; the home side of the handicap is picked and the buy box shows it.
            vRun.Click(Round.TrimEnd('/'));
            Assert.Equal(new[] { "讓分", "1.950", "主 ( -3.5 )" }, new[] { "Type", "Odds0", "TypeScore0" }.Select(n => vRun.Label(Round + "Select0/" + n)));
            vRun.Click(Round + "Select0/Select0");
            Assert.Equal("switch_open", vRun.Find(Round + "Select0/Select0").GetComponent<UISprite>().spriteName);
            vRun.Click(Sport + "GameContainer/Button_Enter");
            GameRun.Assert(vRun.RunUntil(() => Shows(vRun, Buy + "Button_Confirm"), 5), "no buy box");
            Assert.Equal(new[] { "Harbor Hawks", "River Owls", "1.950", "主 ( -3.5 )" }, new[] { "TeamA", "TeamB", "Odds0", "TypePlayA" }.Select(n => vRun.Label(Buy + "BuyInfo/" + n)));
            // Two units of 100 fit the 250 coins; a third doesn't: the game's message, and the count stays.
            vRun.Click(Buy + "BuyInfo/Item_Input/Input/Button_UP");
            vRun.Click(Buy + "BuyInfo/Item_Input/Input/Button_UP");
            GameRun.Assert(vRun.RunUntil(() => vRun.BubbleSays(GameInfo.DataMgr.Data_String.GetTextByID(50857)), 5), "no message for too few coins");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Buy + "BuyInfo/Item_Input/Input/TotalMoney") == "200 金幣", 5), "the total did not follow");
            Assert.False(vRun.Sent(39, 5));
            // A count typed in is the one that plus checks and raises: 1 typed, plus gives 2 again.
            vRun.Type(Buy + "BuyInfo/Item_Input/Input", "1");
            vRun.Click(Buy + "BuyInfo/Item_Input/Input/Button_UP");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Buy + "BuyInfo/Item_Input/Input/TotalMoney") == "200 金幣", 5), "plus did not raise the typed count");
            // Confirmed: the odds are asked for again and, unchanged, the bet leaves: round 7, home side (2), handicap (1), 200.
            vRun.Click(Buy + "Button_Confirm");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(39, 5), 5), "the bet did not leave");
            Assert.Equal("070000000201C8000000", Body(vRun, 39, 5));
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Sport + "InfoContainer/PlayerCoin/Money") == "可下注金幣 : 50", 5), "the coins did not follow");
            Assert.False(Shows(vRun, Buy + "Button_Confirm"));
            // The bought round's odds are asked for once more; their answer would open the game again after leaving.
            GameRun.Assert(vRun.RunUntil(() => vRun.ServerLog.Count(l => l.Contains("-> (39,1)")) >= 3, 5), "the odds were not asked for again");
            vRun.Wait(0.5f);
            vRun.Click(Sport + "InfoContainer/Button_Exit");
            Assert.True(vRun.RunUntil(() => GameInfo.UIMgr.GetUI(eUI.SportGame) == null && GameInfo.UIMgr.GetUI(eUI.Lobby) != null, 5));
        }
    }

    [Fact]
    public void SportGameListsTheScoresAndTheSavedPicks()
    {
        const string Score = Sport + "GameContainer/GameTable/Table3/TableObj0/0/";
        const string Saved = Sport + "GameContainer/Panel_Save/Container/0000/";
        using (GameRun vRun = new GameRun("other-sportgame.json"))
        {
            EnterSportGame(vRun);
            // The scores tab: today's round from the server, its score from the score page (asked for by kind).
            vRun.Click(Sport + "InfoContainer/SelectItem/Item3");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Score + "ScoreA") == "101", 20), "the score did not show");
            Assert.Equal(new[] { "Harbor Hawks", "River Owls", "99", "Final" }, new[] { "TeamA", "TeamB", "ScoreB", "Time" }.Select(n => vRun.Label(Score + n)));
            Assert.Contains(vRun.WebAsked, a => a.StartsWith("/DC_Slot/NBA.aspx?Kind=1&PlayerID=1&"));
            // The saved picks: today's from the picks page, as the list shows them.
            vRun.Click(Sport + "InfoContainer/SelectItem/Item5");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Saved + "ActID") == "7", 10), "the saved picks did not show");
            Assert.Equal(new[] { "Harbor Hawks - River Owls", "200", "主\n(-3.5)", "1.950", "--" }, new[] { "Game", "Money", "PlayType", "Rate", "Result" }.Select(n => vRun.Label(Saved + n)));
            Assert.Contains(vRun.WebAsked, a => a.StartsWith("/DC_Slot/Sport.aspx?PlayerID=1&DateFrom=2025-01-01&"));
        }
    }

    const string List = Box + "UI_LittleGame/Panel_LittleGameList/InfoContainer/";

    [Fact]
    public void LittleGameListShowsTheGamesAndTheirHours()
    {
        using (GameRun vRun = new GameRun("other-littlegame.json"))
        {
            EnterFromLobby(vRun, 201);
            GameRun.Assert(vRun.RunUntil(() => Shows(vRun, List + "ItemList/Container/0001"), 10), "the list did not open");
            Assert.Equal("02", Body(vRun, 41, 5));
            // Only the first table carries the hours; the server's time lies inside them, so it shows as started.
            Assert.Equal("01/01 00:00\n▼\n12/31 23:00", vRun.Label(List + "ItemList/Container/0000/Time"));
            Assert.Equal("", vRun.Label(List + "ItemList/Container/0001/Time"));
            Assert.True(vRun.Find(List + "ItemList/Container/0000/Start").GetComponent<UISprite>().enabled);
            Assert.True(vRun.Find(List + "ItemList/Container/0001/Wait").GetComponent<UISprite>().enabled);
            vRun.Click(List + "Button_Exit");
            Assert.True(vRun.RunUntil(() => GameInfo.UIMgr.GetUI(eUI.LittleGameList) == null && GameInfo.UIMgr.GetUI(eUI.Lobby) != null, 5));
        }
    }

    /// <summary>From the list's item, as a player: the first click downloads the little game, the next enters it.</summary>
    static void EnterLittleGame(GameRun vRun, string vItem, int vGame)
    {
        EnterFromLobby(vRun, 201);
        GameRun.Assert(vRun.RunUntil(() => Shows(vRun, List + "ItemList/Container/" + vItem), 10), "the list did not open");
        vRun.Click(List + "ItemList/Container/" + vItem);
        GameRun.Assert(vRun.RunUntil(() => GameInfo.GameMgr.CheckGame(vGame), 20), "the little game did not download");
        vRun.Wait(1.5f);
        vRun.Click(List + "ItemList/Container/" + vItem);
        GameRun.Assert(vRun.RunUntil(() => vRun.Sent(41, 1), 5), "the entry request did not leave");
    }

    /// <summary>A round of a little game: the welcome asks for the coins, Start takes the price (1000, the list's
    /// outer limit), the prize request follows the animations and its coins show; the top bar's exit leaves.</summary>
    static void PlayLittleRound(GameRun vRun, string vPanel, string vStart, string vTable)
    {
        GameRun.Assert(vRun.RunUntil(() => Shows(vRun, vPanel) && Shows(vRun, Welcome), 10), "the game did not open");
        vRun.Click(Welcome);
        GameRun.Assert(vRun.RunUntil(() => vRun.Label(vPanel + "/PlayerMoney/MoneyValue") == "123456", 5), "the coins did not show");
        Assert.Equal(vTable, Body(vRun, 41, 6));
        vRun.Click(vPanel + vStart);
        GameRun.Assert(vRun.RunUntil(() => vRun.Sent(41, 3), 5), "the start request did not leave");
        Assert.Equal(vTable, Body(vRun, 41, 3));
        GameRun.Assert(vRun.RunUntil(() => vRun.Label(vPanel + "/PlayerMoney/MoneyValue") == "122456", 5), "the price was not taken");
        // The prize is asked for after the animations; the server's coins show once they end.
        GameRun.Assert(vRun.RunUntil(() => vRun.Label(vPanel + "/PlayerMoney/MoneyValue") == "122956", 20), "the prize's coins did not show");
        Assert.Equal(vTable, Body(vRun, 41, 4));
        vRun.Click(GameRun.TopBar + "/GameExit");
        GameRun.Assert(vRun.RunUntil(() => Shows(vRun, Confirm), 5), "no quit box");
        vRun.Click(Confirm);
        GameRun.Assert(vRun.RunUntil(() => vRun.Sent(41, 2), 5), "the quit request did not leave");
        Assert.True(vRun.RunUntil(() => !Shows(vRun, vPanel) && GameInfo.UIMgr.GetUI(eUI.Lobby) != null, 5));
    }

    [Fact]
    public void AskGodPlaysARoundToItsPrizeAndLeaves()
    {
        using (GameRun vRun = new GameRun("other-askgod.json"))
        {
            EnterLittleGame(vRun, "0000", 202);
            Assert.Equal("01", Body(vRun, 41, 1));
            PlayLittleRound(vRun, "UI_Root/Item_Root/MainCamera/UI_AskGod/Panel_AskGod", "/UI_02/02/01", "01");
        }
    }

    /// <summary>Auto play asked for with 500 coins at the price of 1000: the game's own message, and no round starts.</summary>
    static void RefuseAutoPlay(string vReplies, int vGame, string vPanel, string vAuto)
    {
        const string Picker = Box + "UI_SlotAuto/Panel_SlotAuto/";
        using (GameRun vRun = new GameRun(vReplies))
        {
            EnterLittleGame(vRun, "0000", vGame);
            GameRun.Assert(vRun.RunUntil(() => Shows(vRun, vPanel) && Shows(vRun, Welcome), 10), "the game did not open");
            vRun.Click(Welcome);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(vPanel + "/PlayerMoney/MoneyValue") == "500", 5), "the coins did not show");
            vRun.Click(vPanel + vAuto);
            GameRun.Assert(vRun.RunUntil(() => Shows(vRun, Picker + "Button_Confirm"), 5), "no auto-play picker");
            vRun.Click(Picker + "Button_Confirm");
            GameRun.Assert(vRun.RunUntil(() => vRun.BubbleSays("金錢不足"), 5), "no message for too few coins");
            Assert.False(vRun.Sent(41, 3));
            // The buttons are back for the player.
            Assert.True(Shows(vRun, vPanel + vAuto));
        }
    }

    [Fact]
    public void AskGodRefusesAutoPlayWithFewerCoinsThanItsPrice()
    {
        RefuseAutoPlay("other-askgod-poor.json", 202, "UI_Root/Item_Root/MainCamera/UI_AskGod/Panel_AskGod", "/UI_02/02/02");
    }

    [Fact]
    public void BasketballRefusesAutoPlayWithFewerCoinsThanItsPrice()
    {
        RefuseAutoPlay("other-basketball-poor.json", 203, "UI_Root/Item_Root/MainCamera/UI_Basketball/Panel_Basketball", "/UI_01/Button04");
    }

    [Fact]
    public void BasketballPlaysARoundToItsPrizeAndLeaves()
    {
        using (GameRun vRun = new GameRun("other-basketball.json"))
        {
            EnterLittleGame(vRun, "0000", 203);
            Assert.Equal("02", Body(vRun, 41, 1));
            PlayLittleRound(vRun, "UI_Root/Item_Root/MainCamera/UI_Basketball/Panel_Basketball", "/UI_01/Button03", "02");
        }
    }

    /// <summary>The prize request refused: Start comes back, and the next Start plays a round (its price taken).</summary>
    [Fact]
    public void BasketballPlaysOnAfterItsPrizeRequestIsRefused()
    {
        const string Panel = "UI_Root/Item_Root/MainCamera/UI_Basketball/Panel_Basketball";
        using (GameRun vRun = new GameRun("other-basketball-prizeerror.json"))
        {
            EnterLittleGame(vRun, "0000", 203);
            GameRun.Assert(vRun.RunUntil(() => Shows(vRun, Panel) && Shows(vRun, Welcome), 10), "the game did not open");
            vRun.Click(Welcome);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Panel + "/PlayerMoney/MoneyValue") == "123456", 5), "the coins did not show");
            vRun.Click(Panel + "/UI_01/Button03");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(41, 4) && Shows(vRun, Panel + "/UI_01/Button03"), 20), "Start did not come back");
            vRun.Click(Panel + "/UI_01/Button03");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Panel + "/PlayerMoney/MoneyValue") == "121456", 5), "the next round did not start");
        }
    }
}
