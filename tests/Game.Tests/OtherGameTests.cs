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
    const string Bubble = Box + "UI_CommonBox/Panel_BubbleUp/Panel_List/Item_Content/";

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

    static bool Shows(GameRun vRun, string vPath) { return vRun.Find(vPath) != null; }

    static bool BubbleSays(GameRun vRun, string vText)
    {
        return Enumerable.Range(0, 7).Any(i => (vRun.Label(Bubble + "Content0" + i) ?? "").Contains(vText));
    }

    /// <summary>The body in hex of the request's first sending, as the server logged it.</summary>
    static string Body(GameRun vRun, int vMain, int vSub)
    {
        string vLine = vRun.ServerLog.FirstOrDefault(l => l.Contains("<- (" + vMain + "," + vSub + ")"));
        return vLine == null ? null : vLine.Substring(vLine.IndexOf("bytes: ") + 7).Trim();
    }

    [Fact]
    public void ScratchListsTheCardsOnSaleAndRefusesASoldOutOne()
    {
        const string Select = Box + "UI_ScratchSelect/Panel_ScratchSelect/Panel_Main/";
        using (GameRun vRun = new GameRun("other-scratch.json"))
        {
            EnterFromLobby(vRun, 14);
            GameRun.Assert(vRun.RunUntil(() => Shows(vRun, Select + "Panel_List/0/01"), 10), "the card list did not open");
            Assert.Equal("", Body(vRun, 25, 1));
            // The one card on sale has none left: its slot says so, and picking it shows the game's message.
            Assert.Equal("Scratch1", vRun.Find(Select + "Panel_List/0/01/Background").GetComponent<UISprite>().spriteName);
            Assert.Equal(GameInfo.DataMgr.Data_String.GetTextByID(50855), vRun.Label(Select + "Panel_List/0/01/Label"));
            vRun.Click(Select + "Panel_List/0/01");
            GameRun.Assert(vRun.RunUntil(() => BubbleSays(vRun, GameInfo.DataMgr.Data_String.GetTextByID(50864)), 5), "no sold-out message");
            Assert.False(vRun.Sent(25, 2));
            vRun.Click(Select + "Button_Back");
            Assert.True(vRun.RunUntil(() => GameInfo.UIMgr.GetUI(eUI.ScratchSelect) == null && GameInfo.UIMgr.GetUI(eUI.Lobby) != null, 5));
        }
    }

    [Fact]
    public void BingoListsTheTablesAndAsksForTheChosenOne()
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
            vRun.Click(Select + "Button_Back");
            Assert.True(vRun.RunUntil(() => GameInfo.UIMgr.GetUI(eUI.BingoSelect) == null && GameInfo.UIMgr.GetUI(eUI.Lobby) != null, 5));
        }
    }

    [Fact]
    public void HorseRaceListsTheTablesAndEntersTheChosenOne()
    {
        const string Select = Box + "UI_HorseRaceSelect/Panel_HorseRaceSelect/Panel_Main/";
        const string Slot = Select + "ItemList/Slot01/";
        using (GameRun vRun = new GameRun("other-horserace.json"))
        {
            EnterFromLobby(vRun, 20);
            GameRun.Assert(vRun.RunUntil(() => Shows(vRun, Slot + "LV/LV0"), 10), "the table list did not open");
            Assert.Equal("02", Body(vRun, 40, 18));
            System.Func<string, string> vSprite = p => vRun.Find(Slot + p).GetComponent<UISprite>().spriteName;
            // Min bet 10 and level 1 as the number sprites show them, lowest digit first; 2 people.
            Assert.Equal(new[] { "N0", "N1", "N1", "N2" }, new[] { "Min/Min0", "Min/Min1", "LV/LV0", "PeopleCount/Count0" }.Select(vSprite));
            vRun.Click(Select + "ItemList/Slot01");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(40, 1), 5), "the table request did not leave");
            Assert.Equal("01", Body(vRun, 40, 1));
            vRun.Click(Select + "Button_Back");
            Assert.True(vRun.RunUntil(() => GameInfo.UIMgr.GetUI(eUI.HorseRaceSelect) == null && GameInfo.UIMgr.GetUI(eUI.Lobby) != null, 5));
        }
    }

    [Fact]
    public void SportGameOpensWithTheServersRoundsAndLeaves()
    {
        const string Panel = Box + "UI_SportGame/Panel_SportGame/";
        using (GameRun vRun = new GameRun("other-sportgame.json"))
        {
            EnterFromLobby(vRun, 19);
            GameRun.Assert(vRun.RunUntil(() => GameInfo.UIMgr.GetUI(eUI.SportGame) is TUI_SportGame s && s.InitFinish, 10), "the sport game did not open");
            vRun.Wait(1);
            Assert.Equal("02", Body(vRun, 39, 1));
            TUI_SportGame vUI = (TUI_SportGame)GameInfo.UIMgr.GetUI(eUI.SportGame);
            Assert.Equal(123456, vUI.SportGame.PlayerCoin);
            // No rounds in the reply: the table says there is no game.
            Assert.True(Shows(vRun, Panel + "GameContainer/GameTable/Table3/NoGame"));
            vRun.Click(Panel + "InfoContainer/Button_Exit");
            Assert.True(vRun.RunUntil(() => GameInfo.UIMgr.GetUI(eUI.SportGame) == null && GameInfo.UIMgr.GetUI(eUI.Lobby) != null, 5));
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

    [Fact]
    public void AskGodOpensFromTheListAndStartsARound()
    {
        using (GameRun vRun = new GameRun("other-askgod.json"))
        {
            EnterLittleGame(vRun, "0000", 202);
            Assert.Equal("01", Body(vRun, 41, 1));
            bool vOpen = vRun.RunUntil(() => Shows(vRun, "UI_Root/Item_Root/MainCamera/UI_AskGod/Panel_AskGod"), 10);
            Assert.True(vOpen);
            // Start: the round's request leaves with the table of the list's item.
            vRun.Click("UI_Root/Item_Root/MainCamera/UI_AskGod/Panel_AskGod/UI_02/02/01");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(41, 3), 5), "the start request did not leave");
            Assert.Equal("01", Body(vRun, 41, 3));
        }
    }

    [Fact]
    public void BasketballOpensFromTheListAndStartsARound()
    {
        using (GameRun vRun = new GameRun("other-basketball.json"))
        {
            EnterLittleGame(vRun, "0000", 203);
            Assert.Equal("02", Body(vRun, 41, 1));
            bool vOpen = vRun.RunUntil(() => Shows(vRun, "UI_Root/Item_Root/MainCamera/UI_Basketball/Panel_Basketball"), 10);
            Assert.True(vOpen);
            // Start: the round's request leaves with the table of the list's item.
            vRun.Click("UI_Root/Item_Root/MainCamera/UI_Basketball/Panel_Basketball/UI_01/Button03");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(41, 3), 5), "the start request did not leave");
            Assert.Equal("02", Body(vRun, 41, 3));
        }
    }
}
