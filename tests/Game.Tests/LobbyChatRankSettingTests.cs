using System;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>Lobby screens: chat and community, rank, settings and language, activity and the rest.</summary>
public class LobbyChatRankSettingTests
{
    const string Top = "UI_Root/Item_Root/MainCamera/UI_Common/Panel_TopBar/Container/Container";
    const string Rank = "UI_Root/Item_Root/BoxCamera/UI_Rank/Panel_Rank";
    const string Chat = "UI_Root/Item_Root/MainCamera/UI_Common/Panel_Chat/Container";
    const string Ask = "UI_Root/Item_Root/BoxCamera/UI_HaveBtnMsg/Panel_MessageBox";
    const string Phone = "UI_Root/Item_Root/BoxCamera/UI_PhoneAuth/Panel_PhoneAuth/Phone";
    const string Setting = "UI_Root/Item_Root/BoxCamera/UI_Setting/Panel_Setting";

    [Fact]
    public void RankOpensFromTopBarAndShowsTheBoardTheWebServerGave()
    {
        using (GameRun vRun = new GameRun("lobbyB-lobby.json"))
        {
            vRun.LoginToLobby();
            vRun.Click(Top + "/Rank");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Rank + "/Panel_Main/Container_Info/Container_Self/Name") == "Tester", 10), "the board did not show");
            // The first board of the served Rank table (activity 5 running at server time) asks for board 3, with its hash.
            Assert.Contains(vRun.WebAsked, u => u.StartsWith("/DC_Slot/TopEN.aspx?Kind=3&Hash=" + "3RANK_HASH_KEY".ToMD5()));
            Assert.Equal("No. 2", vRun.Label(Rank + "/Panel_Main/Container_Info/Container_Self/Rank"));
            Assert.Equal("3000", vRun.Label(Rank + "/Panel_Main/Container_Info/Container_Self/Value"));
            Assert.Equal("Alice", vRun.Label(Rank + "/Panel_Main/Container_Top/Rank1/name"));
            Assert.Equal("5000", vRun.Label(Rank + "/Panel_Main/Container_Top/Rank1/value/label"));
            Assert.Equal("", vRun.Label(Rank + "/Panel_Main/Container_Top/Rank3/name"));
            // A trial player (VIP 0) tapping Alice on the podium asks for her info at once, with no player box.
            vRun.Click(Rank + "/Panel_Main/Container_Top/Rank1/Model/Background");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(254, 2), 5), "the player's info was not asked for");
            Assert.Contains(vRun.ServerLog, l => l.Contains("<- (254,2)") && l.EndsWith("bytes: 07000000"));
            Assert.Null(GameInfo.UIMgr.GetUI(eUI.Watch));
            vRun.Click(Rank + "/Button_Back");
            GameRun.Assert(vRun.RunUntil(() => GameInfo.UIMgr.GetUI(eUI.Rank) == null, 5), "the rank screen did not close");
        }
    }

    [Fact]
    public void RankPodiumPlayerOpensThePlayerBoxWhoseWatchAsksForTheInfoAndAddAsksFriendAspx()
    {
        const string Podium = Rank + "/Panel_Main/Container_Top/Rank1/Model/Background";
        const string Watch = "UI_Root/Item_Root/BoxCamera/UI_Watch/Panel_Watch";
        // The player is VIP 2: Alice (7) on the podium opens the player box.
        using (GameRun vRun = new GameRun("lobbyB-community.json"))
        {
            vRun.LoginToLobby();
            vRun.Click(Top + "/Rank");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Rank + "/Panel_Main/Container_Top/Rank1/name") == "Alice", 10), "the board did not show");
            vRun.Click(Podium);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Watch + "/Text") == "What do you want to do with Alice?", 5), "the player box did not open");
            Assert.Equal("Watch", vRun.Label(Watch + "/Button_Watch/Label"));
            vRun.Click(Watch + "/Button_Watch");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label("UI_Root/Item_Root/BoxCamera/UI_UserInfo/Panel_UserInfo/Panel_Person/Container_Person/Name/Value") == "Alice", 10), "the player's info did not show");
            Assert.Contains(vRun.ServerLog, l => l.Contains("<- (254,2)") && l.EndsWith("bytes: 07000000"));
            Assert.Null(GameInfo.UIMgr.GetUI(eUI.Watch));
            // The header and the rows are Alice's record (Lv 31, gold 880000, weekly max and income, 1530 minutes online), not the player's own.
            const string Person = "UI_Root/Item_Root/BoxCamera/UI_UserInfo/Panel_UserInfo/Panel_Person/";
            Assert.Equal("等級：31", vRun.Label(Person + "Container_Person/Name/Level"));
            Assert.Equal("金幣：880000", vRun.Label(Person + "Container_Person/Name/Gold"));
            Assert.Equal(new[] { "[6ADCEC]31", "[FFFF00]880000", "120000", "45000", "1d 1h 30min" },
                Enumerable.Range(0, 5).Select(i => vRun.Label(Person + "Container_List/Panel_List/Container/000" + i + "/Text")));
            vRun.Click("UI_Root/Item_Root/BoxCamera/UI_UserInfo/Panel_UserInfo/Button_Back");
            GameRun.Assert(vRun.RunUntil(() => GameInfo.UIMgr.GetUI(eUI.UserInfo) == null, 5), "the info did not close");
            vRun.Click(Podium);
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Watch + "/Button_Add") != null, 5), "the player box did not open again");
            vRun.Click(Watch + "/Button_Add");
            GameRun.Assert(vRun.RunUntil(() => vRun.WebAsked.Any(u => u == "/DC_Slot/Friend.aspx?PlayerID=1&ToPlayerID=7&ToPlayerName=Alice&Action=Request&Hash=" + "1RequestSERVER_KEY_PLACEHOLDER".ToMD5()), 10), "Friend.aspx was not asked");
            GameRun.Assert(vRun.RunUntil(() => GameInfo.UIMgr.GetUI(eUI.Watch) == null, 5), "the player box did not close");
        }
    }

    [Fact]
    public void MusicAndSoundSwitchesAreSavedAndReadBackOnTheNextStart()
    {
        const string Music = Setting + "/Panel_GameSetting/Container/Music/Button_Music";
        const string Sound = Setting + "/Panel_GameSetting/Container/Sound/Button_Sound";
        string vKept = Path.Combine(Path.GetTempPath(), "lobbyB-" + Guid.NewGuid().ToString("N"));
        try
        {
            using (GameRun vRun = new GameRun("lobbyB-lobby.json", vKept))
            {
                vRun.LoginToLobby();
                Assert.True(GameInfo.GameMgr.IsMusic && GameInfo.GameMgr.IsSound);
                vRun.Click(Top + "/Setting");
                GameRun.Assert(vRun.RunUntil(() => vRun.Sprite(Music + "/Background") == "switch_open", 10), "the settings did not open");
                Assert.Equal("tester", vRun.Label(Setting + "/Panel_GameSetting/Container/Account/Value"));
                vRun.Click(Music);
                vRun.Click(Sound);
                vRun.Click(Sound);
                Assert.Equal("switch_close", vRun.Sprite(Music + "/Background"));
                Assert.Equal("switch_open", vRun.Sprite(Sound + "/Background"));
                vRun.Click(Setting + "/Button_Back");
                GameRun.Assert(vRun.RunUntil(() => GameInfo.UIMgr.GetUI(eUI.Setting) == null, 5), "the settings did not close");
            }
            using (GameRun vRun = new GameRun("lobbyB-lobby.json", vKept))
            {
                Assert.False(GameInfo.GameMgr.IsMusic);
                Assert.True(GameInfo.GameMgr.IsSound);
                vRun.LoginToLobby();
                vRun.Click(Top + "/Setting");
                GameRun.Assert(vRun.RunUntil(() => vRun.Sprite(Music + "/Background") != null, 10), "the settings did not open");
                Assert.Equal("switch_close", vRun.Sprite(Music + "/Background"));
                Assert.Equal("switch_open", vRun.Sprite(Sound + "/Background"));
            }
        }
        finally { Directory.Delete(vKept, true); }
    }

    [Fact]
    public void ChatWindowSendsTheLineCutToFiftyAndShowsTheServersLine()
    {
        const string Win = "UI_Root/Item_Root/BoxCamera/UI_ChatWindows/Panel_ChatWindows/Container";
        using (GameRun vRun = new GameRun("lobbyB-chat.json"))
        {
            vRun.LoginToLobby();
            vRun.Click(Chat + "/Chat/ChatOpen");
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Win + "/ButtonMgr/Button_Send") != null, 10), "the chat window did not open");
            vRun.Type(Win + "/ButtonMgr/ChatInput", new string('x', 60));
            vRun.Click(Win + "/ButtonMgr/Button_Send");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(6, 1), 10), "the chat line did not leave");
            // The body: the text (ushort count, UTF-16), cut to its first 50 characters, then the window's channel 1.
            Assert.Contains(vRun.ServerLog, l => l.Contains("<- (6,1)") && l.EndsWith("bytes: 3200" + string.Concat(Enumerable.Repeat("7800", 50)) + "01"));
            // The server's line (player 7 on channel 1) shows in the window's first channel.
            const string Line = Win + "/Panel_Common1/ChatWindow/Table/0/Chat";
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Line + "/content") == "hello lobby", 5), "the server's line did not show");
            Assert.Equal("[Alice]：", vRun.Label(Line + "/name"));
            Assert.Equal("", vRun.Label(Win + "/ButtonMgr/ChatInput"));
        }
    }

    [Fact]
    public void UnverifiedPlayerOpeningChatGetsThePhoneQuestionWhichOpensPhoneAuthThatSendsTheCode()
    {
        const string Code = "UI_Root/Item_Root/BoxCamera/UI_PhoneAuth/Panel_PhoneAuth/AuthCode";
        using (GameRun vRun = new GameRun("lobbyB-lobby.json"))
        {
            vRun.LoginToLobby();
            vRun.Click(Chat + "/Chat/ChatOpen");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Ask + "/Text") != null, 10), "no question");
            Assert.Equal("[FFFFFF]" + Const_Common.GetDataString(60220), vRun.Label(Ask + "/Text"));
            Assert.Null(GameInfo.UIMgr.GetUI(eUI.ChatWindows));
            vRun.Click(Ask + "/Button_Confirm");
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Phone + "/Button_GetAuth") != null && GameInfo.UIMgr.GetUI(eUI.HaveBtnMsg) == null, 10), "the phone screen did not open");
            // Asking for a code with no phone number gives the screen's own notice (the country chosen is the first
            // of the screen's shipped list).
            vRun.Click(Phone + "/Button_GetAuth");
            GameRun.Assert(vRun.RunUntil(() => vRun.Screen().Contains("[label] [FFFF00]" + Const_Common.GetDataString(45131)), 5), "no notice");
            Assert.Null(GameInfo.UIMgr.GetUI(eUI.HaveBtnMsg));
            // A Taiwan number: asked first, then PhoneCheckNew.aspx (Action=Get, the number with its country code) answers
            // Result 0 and the code panel slides in, its back button held for the wait.
            vRun.Type(Phone + "/Input_Phone", "0912345678");
            vRun.Click(Phone + "/Button_GetAuth");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Ask + "/Text") == "[FFFFFF]Send the code to (+886) 0912345678?", 5), "no question");
            vRun.Click(Ask + "/Button_Confirm");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Code + "/Button_Back/Label")?.StartsWith(Const_Common.GetDataString(45129) + "(") == true, 10), "the code panel did not open");
            Assert.Contains(vRun.WebAsked, u => u == "/DC_Slot/PhoneCheckNew.aspx?PlayerID=1&PhoneNum=8860912345678&Action=Get&AuthCode=&Hash=" + "18860912345678GetYOUR_HASH_SALT".ToMD5());
            Assert.False(vRun.Find(Code + "/Button_Back").GetComponent<UIButton>().isEnabled);
            vRun.Type(Code + "/Input_AuthCode", "123456");
            vRun.Click(Code + "/Button_SendAuth");
            GameRun.Assert(vRun.RunUntil(() => vRun.WebAsked.Any(u => u.StartsWith("/DC_Slot/PhoneCheckNew.aspx?PlayerID=1&PhoneNum=0912345678&Action=Check&AuthCode=123456&")), 10), "the code was not sent");
        }
    }

    [Fact]
    public void NewsOfTheDayShowsWhenTheLobbyBuildsAndItsButtonOpensPhoneAuth()
    {
        const string News = "UI_Root/Item_Root/BoxCamera/UI_News/Panel_News";
        // The served News table has one row (phone verification, kind 3) for 2025-03-01 only: this reply's server time.
        using (GameRun vRun = new GameRun("lobbyB-news.json"))
        {
            vRun.LoginToLobby();
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(News + "/Button_Back") != null, 10), "the news did not open");
            Assert.Equal("News_03", vRun.Find(News + "/Background").GetComponent<UITexture>().mainTexture.name);
            Assert.NotNull(vRun.Find(News + "/Button_Enter"));
            Assert.Null(vRun.Find(News + "/OpenTipTop"));
            vRun.Click(News + "/Button_Enter");
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Phone + "/Button_GetAuth") != null && GameInfo.UIMgr.GetUI(eUI.News) == null, 10), "the phone screen did not replace the news");
        }
        using (GameRun vRun = new GameRun("lobbyB-lobby.json"))
        {
            vRun.LoginToLobby();
            vRun.Wait(2);
            Assert.Null(GameInfo.UIMgr.GetUI(eUI.News));
        }
    }

    [Fact]
    public void WheelButtonOfTheLobbyAsksForADrawAndTheWheelShowsTheItemsPrizes()
    {
        const string Wheel = "UI_Root/Item_Root/BoxCamera/UI_Roule/Panel_Roule";
        // Wheel activity 27 runs on 2025-04-01 (this reply's server time); the player is VIP 2; TrunSlot lists item 40001's prizes.
        using (GameRun vRun = new GameRun("lobbyB-april.json"))
        {
            vRun.LoginToLobby();
            vRun.Click("UI_Root/Item_Root/MainCamera/UI_Lobby/Panel_Info/Container/Button_Roulette");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(7, 3), 10), "the draw request did not leave");
            GameRun.Assert(vRun.RunUntil(() => ((TUI_Roule)GameInfo.UIMgr.GetUI(eUI.Roule))?.InitFinish == true, 10), "the wheel did not open");
            Assert.Equal("Lucky wheel", vRun.Label(Wheel + "/Title"));
            Assert.Equal("500\nCoins", vRun.Label(Wheel + "/BaseBoard/Prize/Prize01/PrizeName"));
            Assert.Equal("30001", vRun.Sprite(Wheel + "/BaseBoard/Prize/Prize02"));
            // Before the spin the wheel holds the player: back does not close it.
            vRun.Click(Wheel + "/Button_Back");
            Assert.NotNull(GameInfo.UIMgr.GetUI(eUI.Roule));
        }
    }

    [Fact]
    public void WheelThatStopsAtThePrizesEdgeStopsOnThePrize()
    {
        using (GameRun vRun = new GameRun("lobbyB-april.json"))
        {
            vRun.LoginToLobby();
            vRun.Click("UI_Root/Item_Root/MainCamera/UI_Lobby/Panel_Info/Container/Button_Roulette");
            GameRun.Assert(vRun.RunUntil(() => ((TUI_Roule)GameInfo.UIMgr.GetUI(eUI.Roule))?.InitFinish == true, 10), "the wheel did not open");
            OUIRoule vWheel = ((TUI_Roule)GameInfo.UIMgr.GetUI(eUI.Roule)).BaseRoule;
            // The player's drag starts the spin; once the prize has come, its stop style is drawn again until it is style 3, the
            // one that ends at the prize's edge.
            UIEventListener.Get(vWheel.BaseBoard).onDragOver(vWheel.BaseBoard);
            GameRun.Assert(vRun.RunUntil(() => vWheel.IsGetServerInfo, 10), "the prize did not come");
            while (vWheel.Percent != 3) vWheel.SetDown();
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(7, 2), 30), "the wheel did not stop");
            // The prize 30001 is the second slot, whose arc runs from 50 to 85 degrees.
            Assert.InRange(vWheel.BaseBoard.transform.localRotation.eulerAngles.z, 50f, 85f);
        }
    }

    [Fact]
    public void ActivityOpensFromTopBarAndListsTheRunningActivitiesWithTheirText()
    {
        const string Act = "UI_Root/Item_Root/BoxCamera/UI_Activity/Panel_Activity";
        // On 2025-04-01 (this reply's server time) two served activities run: 5 "Weekly winners" and 40 "Wheel days".
        using (GameRun vRun = new GameRun("lobbyB-april.json"))
        {
            vRun.LoginToLobby();
            // The lobby asks for the achievement marks (TAchievementMgr.Send_Get_OD_Data: role table 58).
            GameRun.Assert(vRun.RunUntil(() => vRun.ServerLog.Any(l => l.Contains("<- (254,1)") && l.EndsWith("bytes: 3A000000")), 10), "the achievement marks were not asked for");
            vRun.Click(Top + "/Activity");
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Act + "/Button_Back") != null, 10), "the activity screen did not open");
            const string Second = Act + "/Panel_Select/Panel_List/Container/0001";
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Second + "/Text") == "Wheel days", 5), "the list did not show");
            vRun.Click(Second);
            Assert.Equal("Spin the wheel every day in April.", vRun.Label(Act + "/Panel_Info/Panel_Comment/Text"));
            Assert.Equal("Act_40", vRun.Find(Act + "/Panel_Info/Title_Activity").GetComponent<UITexture>().mainTexture?.name);
            vRun.Click(Act + "/Button_Back");
            GameRun.Assert(vRun.RunUntil(() => GameInfo.UIMgr.GetUI(eUI.Activity) == null, 5), "the activity screen did not close");
        }
    }

    [Fact]
    public void LoginPrizeOpensOnTheServersWordShowsItsPeriodAndAsksForTodaysPrize()
    {
        const string Prize = "UI_Root/Item_Root/BoxCamera/UI_LoginPrize/Panel_LoginPrize";
        // The login's reply ends with (247,2); the player's section 1 runs 2025-04-01 to 04-30 in KeepLogInTime.
        using (GameRun vRun = new GameRun("lobbyB-prize.json"))
        {
            vRun.LoginToLobby();
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Prize + "/Title/Value") != null, 10), "the login prize did not open");
            Assert.Equal("[FFFFFF]Login prize period：[FFFF00][FFFF00]04/[FFFF00]01[FFFFFF]~[FFFF00][FFFF00]04/[FFFF00]30", vRun.Label(Prize + "/Title/Value"));
            vRun.Click(Prize + "/Container_Center/Button_Request");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(247, 1), 10), "the request did not leave");
            Assert.Contains(vRun.ServerLog, l => l.Contains("<- (247,1)") && l.EndsWith("bytes: 0000"));
            vRun.Click(Prize + "/Button_Back");
            GameRun.Assert(vRun.RunUntil(() => GameInfo.UIMgr.GetUI(eUI.LoginPrize) == null, 5), "the login prize did not close");
        }
    }

    [Fact]
    public void TappingAChatNameAsksForThatPlayersInfoAndShowsIt()
    {
        // Nothing of the lobby opens the friends screen (TUI_Community; the quick bar's community button opens the
        // chat): the community's reachable part is a chat name's tap, TCommunityMgr.Send_GetPlayerInfo.
        const string Win = "UI_Root/Item_Root/BoxCamera/UI_ChatWindows/Panel_ChatWindows/Container";
        const string Person = "UI_Root/Item_Root/BoxCamera/UI_UserInfo/Panel_UserInfo/Panel_Person/Container_Person/";
        using (GameRun vRun = new GameRun("lobbyB-community.json"))
        {
            vRun.LoginToLobby();
            vRun.Click(Chat + "/Chat/ChatOpen");
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Win + "/ButtonMgr/Button_Send") != null, 10), "the chat window did not open");
            vRun.Type(Win + "/ButtonMgr/ChatInput", "hi");
            vRun.Click(Win + "/ButtonMgr/Button_Send");
            const string Name = Win + "/Panel_Common1/ChatWindow/Table/0/Chat/name";
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Name) == "[Alice]：", 10), "the server's line did not show");
            vRun.Click(Name);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Person + "Name/Value") == "Alice", 10), "the player's info did not show");
            Assert.Contains(vRun.ServerLog, l => l.Contains("<- (254,2)") && l.EndsWith("bytes: 07000000"));
            vRun.Click("UI_Root/Item_Root/BoxCamera/UI_UserInfo/Panel_UserInfo/Button_Back");
            GameRun.Assert(vRun.RunUntil(() => GameInfo.UIMgr.GetUI(eUI.UserInfo) == null, 5), "the info did not close");
            Assert.NotNull(GameInfo.UIMgr.GetUI(eUI.ChatWindows));
        }
    }

    [Fact]
    public void FirstStartTakesEnglishWithoutThePickerAndReachesTheLobby()
    {
        // The language picker (TUI_Language) opens only from EldaRaMgr.SetLanguage, at each start, when no language is
        // set; CheckLanguageSetting always sets English, so the start goes on to the login with no picker.
        using (GameRun vRun = new GameRun("lobbyB-lobby.json"))
        {
            Assert.Equal(eLangKind.Eng, GameInfo.LangKind);
            Assert.True(GameInfo.GameMgr.IsSettingLanguage);
            Assert.Null(GameInfo.UIMgr.GetUI(eUI.Language));
            vRun.LoginToLobby();
            Assert.Null(GameInfo.UIMgr.GetUI(eUI.Language));
        }
    }

    [Fact]
    public void CatFoodUsedInAGameGrowsTheLuckEffectAndTheTopBarAndTheGameShowItsModel()
    {
        const string Item = "UI_Root/Item_Root/BoxCamera/UI_Item/Panel_Item/";
        const string Row = Item + "Panel_Main/Panel_List/Container/0000/Item01";
        const string Symbol = "UI_Root/Item_Root/MainCamera/UI_RaltalioSlot/Panel_RaltalioSlot/InfoContainer/SlotInfo/Model/";
        // In the lobby only kind-9 items send (TUI_Item.Button_Use); in Raltalio (111) its own cat food 104 is usable.
        // The player's head is lucky cat 1 of the served LuckEffect table, which grows into 2. The use is answered:
        // used, the head (role kind 28) is now 2, and the notice to all (8,10) that effect 1 grew.
        using (GameRun vRun = new GameRun("lobbyC-luck.json"))
        {
            SlotTests1.Enter(vRun, 111, eUI.RaltalioSlot);
            vRun.Click(Top + "/Item");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Row + "/Value") == "001" && !((TUI_Item)GameInfo.UIMgr.GetUI(eUI.Item)).IsLoading, 10), "the items did not open");
            vRun.Click(Row);
            vRun.Click(Item + "Panel_Info/Button_Use");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(8, 1), 5), "(8,1) did not leave");
            // The body: the item ID (int) and no time-limited index.
            Assert.Contains(vRun.ServerLog, l => l.Contains("<- (8,1)") && l.EndsWith("bytes: 6800000000"));
            string vUsed = GameInfo.DataMgr.Data_String.GetTextByID(60046);
            GameRun.Assert(vRun.RunUntil(() => vRun.BubbleSays(vUsed), 5), "no used message");
            // The head now is effect 1's next step: the top bar's symbol loads row 2's model (Lobby/Pets/Pet_002).
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Top + "/Symbol/Pos/Pet_002") != null, 10), "the golden cat's model did not show");
            Assert.Equal(2, GameInfo.RoleMgr.HeadID);
            Assert.Single(vRun.Find(Top + "/Symbol/Pos").transform.Cast<UnityEngine.Transform>());
            // The game's own symbol, with the player's head since it opened, loads it too.
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Symbol + "Pos/Pet_002") != null, 10), "the game's symbol did not show the model");
            Assert.NotNull(vRun.Find(Symbol + "Texture").GetComponent<UITexture>().mainTexture);
        }
    }

}
