using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The lobby's own screens: user info and photo, the shop list, items and the gift box.</summary>
public class LobbyUserShopItemTests
{
    const string Box = "UI_Root/Item_Root/BoxCamera/";
    const string User = Box + "UI_UserInfo/Panel_UserInfo/";
    const string Person = User + "Panel_Person/Container_Person/";
    const string ShopList = Box + "UI_ShopList/Panel_ShopList/";
    const string Item = Box + "UI_Item/Panel_Item/";
    const string Gift = Box + "UI_GiftBox/Panel_GiftBox/";
    const string StorePoint = Box + "UI_StorePoint/Panel_StorePoint/";
    const string Product = ShopList + "ProductContainer/Panel_Product/Container/0000/";

    static void Opens(GameRun vRun, string vClick, string vPanel)
    {
        vRun.Click(vClick);
        GameRun.Assert(vRun.RunUntil(() => vRun.Find(vPanel) != null && vRun.Find(Box + "UI_Loading") == null, 10), vPanel + " did not open");
    }

    static void Closes(GameRun vRun, string vClick, eUI vUI)
    {
        vRun.Click(vClick);
        GameRun.Assert(vRun.RunUntil(() => GameInfo.UIMgr.GetUI(vUI) == null, 5), vUI + " did not close");
        Assert.NotNull(GameInfo.UIMgr.GetUI(eUI.Lobby));
    }

    [Fact]
    public void AvatarOpensUserInfoWithTheRoleAndThePhotoScreen()
    {
        using (GameRun vRun = new GameRun("lobbyA-user.json"))
        {
            vRun.LoginToLobby();
            Opens(vRun, GameRun.TopBar + "/Symbol/Background", User + "Panel_Person");
            Assert.Equal("Tester", vRun.Label(Person + "Name/Value"));
            Assert.Equal("金幣：123456", vRun.Label(Person + "Name/Gold"));
            // The rows are the player's own: ID, level, gold.
            Assert.Equal(new[] { "1", "[6ADCEC]1", "[FFFF00]123456" },
                Enumerable.Range(0, 3).Select(i => vRun.Label(User + "Panel_Person/Container_List/Panel_List/Container/000" + i + "/Text")));
            Assert.Equal("1", vRun.Label(Person + "DataInfo/Label_PlayerID"));
            // No month card: the String table's "this month only" row.
            Assert.Equal(GameInfo.DataMgr.Data_String.GetTextByID(45035), vRun.Label(Person + "DataInfo/Label_MD"));
            Opens(vRun, Person + "Button_SetPhoto", Box + "UI_Photo/Panel_Photo");
            Closes(vRun, Box + "UI_Photo/Panel_Photo/Button_Back", eUI.Photo);
            Closes(vRun, User + "Button_Back", eUI.UserInfo);
        }
    }

    [Fact]
    public void StoreOpensTheShopListWithTheVipLevel()
    {
        using (GameRun vRun = new GameRun("lobbyA-user.json"))
        {
            vRun.LoginToLobby();
            Opens(vRun, GameRun.TopBar + "/Store/KindA/Background", ShopList + "VipContainer");
            // The role's VIP level 2 and the stored values of kind 35 (none) against VIP 3's row of ShowMeMoney (3000).
            Assert.Equal(Const_Common.VIPLEVELICON[2], vRun.Find(ShopList + "VipContainer/Level/NowLevel").GetComponent<UISprite>().spriteName);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(ShopList + "VipContainer/StoredData/Value") == "0 / 3000", 5), "the stored values did not show");
            Closes(vRun, ShopList + "Button_Exit", eUI.ShopList);
        }
    }

    [Fact]
    public void ItemScreenListsTheRoleItemsAndGiftBoxOpens()
    {
        using (GameRun vRun = new GameRun("lobbyA-user.json"))
        {
            vRun.LoginToLobby();
            Opens(vRun, GameRun.TopBar + "/Item", Item + "Panel_Main/Panel_List");
            // The base record holds 3 of item 101 (ItemData: allot 1, listed in the lobby's game tab).
            Assert.Equal("003", vRun.Label(Item + "Panel_Main/Panel_List/Container/0000/Item01/Value"));
            Assert.Equal("", vRun.Label(Item + "Panel_Main/Panel_List/Container/0000/Item02/Value"));
            Closes(vRun, Item + "Panel_Main/Button_Back", eUI.Item);

            Opens(vRun, "UI_Root/Item_Root/MainCamera/UI_Lobby/Panel_Info/Container/Button_Gift", Gift + "Panel_List");
            Closes(vRun, Gift + "Button_Back", eUI.GiftBox);
        }
    }

    [Fact]
    public void PurchasesReachTheBillingStandInAndFailUnpaid()
    {
        int vFailed = 0;
        System.Action<string, int> vOnFailed = (e, r) => vFailed++;
        Prime31.GoogleIABManager.purchaseFailedEvent += vOnFailed;
        try
        {
            using (GameRun vRun = new GameRun("lobbyA-store.json"))
            {
                vRun.LoginToLobby();
                // The big stored offer (kind 44, until 14:00) opens the top-up screen by itself, with its countdown.
                GameRun.Assert(vRun.RunUntil(() => vRun.Find(StorePoint + "Label") != null, 10), "the top-up screen did not open");
                vRun.Wait(0.1f);
                Assert.StartsWith("01:", vRun.Label(StorePoint + "Label"));
                Assert.Equal(GameInfo.GameMgr.GetStorePointStr(), vRun.Label(StorePoint + "Label"));
                Closes(vRun, StorePoint + "Button_Google", eUI.StorePoint);
                Assert.Equal(1, vFailed);
                Assert.Equal(GameInfo.GameMgr.ServerTime.ToOADate(), GameInfo.GameMgr.StorePointTime, 3);

                // The offer's top bar: the store opens the shop list of kind 5 with the Market row.
                Opens(vRun, GameRun.TopBar + "/Store/KindB/Background1", Product + "Title/Title_txt");
                Assert.Equal("50", vRun.Label(Product + "Title/Title_txt"));
                Assert.Equal("NT$50", vRun.Label(Product + "Money/Money_txt"));
                vRun.Click(Product.TrimEnd('/'));
                Assert.Equal(2, vFailed);
                Assert.NotNull(GameInfo.UIMgr.GetUI(eUI.ShopList));

                Opens(vRun, ShopList + "VipContainer/Button_LevelUp", Box + "UI_VIPDetail/Panel_VIPDetail/Panel_Select");
                Closes(vRun, Box + "UI_VIPDetail/Panel_VIPDetail/Button_Back", eUI.VIPDetail);
                Closes(vRun, ShopList + "Button_Exit", eUI.ShopList);
            }
        }
        finally { Prime31.GoogleIABManager.purchaseFailedEvent -= vOnFailed; }
    }

    [Fact]
    public void UseSendsTheItemOrShowsWhyNot()
    {
        using (GameRun vRun = new GameRun("lobbyA-user.json"))
        {
            vRun.LoginToLobby();
            Opens(vRun, GameRun.TopBar + "/Item", Item + "Panel_Main/Panel_List");
            const string Row = Item + "Panel_Main/Panel_List/Container/0000/";
            // The other tab (allot 0): items 102 and 103.
            vRun.Click(Item + "Panel_Main/Button_Other");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Row + "Item02/Value") == "001", 5), "the other tab did not list");
            vRun.Click(Row + "Item01");
            vRun.Click(Item + "Panel_Info/Button_Use");
            // In the lobby only kind-9 items of allot 0 show Use (CheckNeedShowButton); item 102's mark is clear,
            // so it goes as the roulette request (7,1) with the item ID (ushort), not as (8,1).
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(7, 1), 5), "(7,1) did not leave");
            Assert.Contains(vRun.ServerLog, l => l.Contains("<- (7,1)") && l.Contains("6600"));

            // Item 103's mark is already set: the game's own message, and nothing sent.
            vRun.Click(Row + "Item02");
            vRun.Click(Item + "Panel_Info/Button_Use");
            string vText = GameInfo.DataMgr.Data_String.GetTextByID(45504);
            GameRun.Assert(vRun.RunUntil(() => vRun.Screen().Contains(vText), 5), "the can't-use message did not show");
            Assert.Single(vRun.ServerLog, l => l.Contains("<- (7,1)"));
            Assert.False(vRun.Sent(8, 1));
        }
    }

    [Fact]
    public void ProductTabScrolledOnShowsEachPackagesOwnCurrencyIcon()
    {
        using (GameRun vRun = new GameRun("lobbyA-user.json"))
        {
            vRun.LoginToLobby();
            // Four packages (kind 2) of the Market table, the second paid in diamonds (41006), the others in coins (41002).
            int[] vRequire = { 41002, 41006, 41002, 41002 };
            for (int i = 0; i < vRequire.Length; i++)
                GameInfo.DataMgr.Data_Markrt.DataList[(i + 2).ToString()] = new rMarket { ID = i + 2, Kind = 2, StatusKind = 1, ObjID = 101, ObjNum = 1, RequireObj = vRequire[i], RequireNum = 10 };
            Opens(vRun, GameRun.TopBar + "/Store/KindA/Background", ShopList + "VipContainer");
            vRun.Click(ShopList + "SelectContainer/Button_Product");
            // The list's three rows scrolled on by one: the first shows the second package, the second the third.
            vRun.Find(ShopList + "ProductContainer/Panel_Product").GetComponent<OUIShopListList>().MoveToItem(1, 10f, true);
            Assert.Equal("Cachapon_btn_diamond", vRun.Sprite(Product + "Money/Icon"));
            Assert.Equal("coin", vRun.Sprite(ShopList + "ProductContainer/Panel_Product/Container/0001/Money/Icon"));
        }
    }

    /// <summary>MowCow's (123) own items: 105 and 107 in use (CowKing marks 0 and 2 set, so on the item bar), 106
    /// owned and not in use (mark 1 clear).</summary>
    static void AddCowKingItems()
    {
        foreach (rItemData vItem in new[] {
            new rItemData { ID = 105, Kind = 4, Allot = 123, Name = "1101", Range = "1200", Info = "1304", Value_1 = 0, Value_6 = 1 },
            new rItemData { ID = 106, Kind = 4, Allot = 123, Name = "1104", Range = "1200", Info = "1304", Value_1 = 1 },
            new rItemData { ID = 107, Kind = 4, Allot = 123, Name = "1102", Range = "1200", Info = "1304", Value_1 = 2, Value_6 = 1 } })
            GameInfo.DataMgr.Data_ItemData.DataList[vItem.ID.ToString()] = vItem;
    }

    [Fact]
    public void MowCowsOwnItemWhoseMarkIsClearIsUsed()
    {
        const string Welcome = Box + "UI_WelcomeMsg/Panel_MessageBox/Button_Confirm";
        using (GameRun vRun = new GameRun("lobbyA-mowcow-item.json"))
        {
            AddCowKingItems();
            SlotTests1.Enter(vRun, 123, eUI.MowCowSlot);
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Welcome) != null, 10), "no welcome message");
            vRun.Click(Welcome);
            Opens(vRun, GameRun.TopBar + "/Item", Item + "Panel_Main/Panel_List/Container/0000/Item01/Value");
            vRun.Click(Item + "Panel_Main/Panel_List/Container/0000/Item01");
            vRun.Click(Item + "Panel_Info/Button_Use");
            // Item 106 goes as (8,1): its ID (int) and no time-limited index.
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(8, 1), 5), "(8,1) did not leave");
            Assert.Equal("6A00000000", vRun.Body(8, 1));
        }
    }

    [Fact]
    public void MowCowsItemBarRowScrolledOnShowsItsNewItemsNameWhenPressed()
    {
        const string Bar = "UI_Root/Item_Root/MainCamera/UI_MowCowSlot/Panel_ItemBar/Container/";
        using (GameRun vRun = new GameRun("lobbyA-mowcow-item.json"))
        {
            AddCowKingItems();
            SlotTests1.Enter(vRun, 123, eUI.MowCowSlot);
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Bar + "Panel_Item/Container/0000") != null, 10), "the item bar did not show");
            // The bar's one row shows items 105 and 107 in turn: scrolled on, it shows 107, "Chip".
            vRun.Find(Bar + "Panel_Item").GetComponent<OUIItemBarList>().MoveToItem(1, 10f, true);
            GameObject vRow = vRun.Find(Bar + "Panel_Item/Container/0000");
            Assert.Equal(107, vRow.GetComponent<OUIItemBarInfo>().ItemID);
            UICamera.Notify(vRow, "OnPress", true);
            vRun.Wait(0.1f);
            Assert.Equal("Chip", vRun.Label(Bar + "Name/Value"));
            UICamera.Notify(vRow, "OnPress", false);
        }
    }

    [Fact]
    public void GiftBoxListsTheWebGiftsAndGetTakesOne()
    {
        using (GameRun vRun = new GameRun("lobbyA-user.json"))
        {
            vRun.LoginToLobby();
            Opens(vRun, "UI_Root/Item_Root/MainCamera/UI_Lobby/Panel_Info/Container/Button_Gift", Gift + "Panel_List");
            const string Row = Gift + "Panel_List/Container/0000/";
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Row + "Count") == "5", 10), "the gift did not list");
            Assert.Contains(vRun.WebAsked, a => a.Contains("/DC_Slot/Gift.aspx?PlayerID=1&Action=Detail&Hash="));
            // The row shows item 101's name: the GameString row that its Name column names.
            Assert.Equal("Ticket", vRun.Label(Row + "Name"));
            Assert.True(vRun.Find(Gift + "Button_All") != null);

            vRun.Click(Row + "Button_Get");
            GameRun.Assert(vRun.RunUntil(() => GameInfo.RoleMgr.GiftCount == 0, 10), "the gift was not taken");
            Assert.Contains(vRun.WebAsked, a => a.Contains("Action=Get&RowID=7&Hash="));
            Assert.Null(vRun.Find(Gift + "Button_All"));
            Closes(vRun, Gift + "Button_Back", eUI.GiftBox);
        }
    }

    [Fact]
    public void ViewProductOpensTheExchangeListAndTradesAPrize()
    {
        const string Shop = Box + "UI_Shop/Panel_Shop/";
        const string Prize = Shop + "Container_FreePrize/Panel_FreePrize/";
        const string Card = Prize + "Panel_Item_FreePrize/Container/";
        const string Explain = Shop + "Container_ItemExplain/Panel_FreePrize_ItemExplain/";
        using (GameRun vRun = new GameRun("lobbyA-shop.json"))
        {
            vRun.LoginToLobby();
            // The top bar's product button opens the shop on its exchange page (rUI_Shop(2, 0)), which asks for the list.
            Opens(vRun, GameRun.TopBar + "/Viewproduct", Prize + "Info/Value");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Card + "0001/Name") == "Silver chip", 10), "the exchange list did not show");
            Assert.True(vRun.Sent(10, 11));
            Assert.Contains(vRun.ServerLog, l => l.Contains("<- (254,1)") && l.EndsWith("bytes: 44000000"));
            // Prize 1001: Exchange row "Gold chip" for 100, limit 10 of which the server says 3 are taken.
            Assert.Equal("Gold chip", vRun.Label(Card + "0000/Name"));
            Assert.Equal("X100", vRun.Label(Card + "0000/Button_Barter/PointValue"));
            Assert.Equal("7", vRun.Label(Card + "0000/RemainNum"));
            Assert.Equal("Trade your points for prizes.", vRun.Label(Prize + "Info/Value"));

            // Prize 1002 needs level 30 (the player is 1): the game's message, nothing sent.
            vRun.Click(Card + "0001");
            Assert.Equal("Silver chip", vRun.Label(Explain + "Icon/Name"));
            vRun.Click(Explain + "Button_BarterTure");
            string vLow = GameInfo.DataMgr.Data_String.GetTextByID(60002);
            GameRun.Assert(vRun.RunUntil(() => vRun.Screen().Contains("[FFFF00]" + vLow), 5), "the level message did not show");
            Assert.False(vRun.Sent(10, 15));

            // Back to the list, two of prize 1001: version 1, serial 1001, count 2, gift 5.
            vRun.Click(Shop + "Button_Back");
            vRun.Click(Card + "0000");
            vRun.Click(Explain + "ExchangeNumber/Item_Input/Input/Button_UP");
            vRun.Click(Explain + "Button_BarterTure");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(10, 15), 5), "(10,15) did not leave");
            Assert.Single(vRun.ServerLog, l => l.Contains("<- (10,15)"));
            Assert.Contains(vRun.ServerLog, l => l.Contains("<- (10,15)") && l.EndsWith("bytes: 01E9030000020500"));
            string vDone = GameInfo.DataMgr.Data_String.GetTextByID(60057);
            GameRun.Assert(vRun.RunUntil(() => vRun.Screen().Contains(vDone), 5), "the exchange's message did not show");
            // Its button goes back to the list, asked for again; back closes the shop.
            vRun.Click(Box + "UI_OneBtnMsg/Panel_MessageBox/Button_Confirm");
            GameRun.Assert(vRun.RunUntil(() => vRun.ServerLog.Count(l => l.Contains("<- (10,11)")) == 2 && GameInfo.UIMgr.GetUI(eUI.OneBtnMsg) == null, 5), "the list was not asked for again");
            Closes(vRun, Shop + "Button_Back", eUI.Shop);
        }
    }

    [Fact]
    public void TransferTabsCommonListPicksASavedPlayer()
    {
        const string Transfer = User + "Panel_Transfer/Container_Transfer/";
        const string List = Box + "UI_TransferList/Panel_TransferList/";
        const string Row = List + "Panel_Main/Panel_List/Container/";
        using (GameRun vRun = new GameRun("lobbyA-transfer.json"))
        {
            // The device's saved recipients of player 1 (a transfer adds its recipient).
            string vSave = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Save/";
            Tools.Save(vSave, "1TransRecord.txt", System.Text.Encoding.UTF8.GetBytes("[{\"PlayerName\":\"Alice\"},{\"PlayerName\":\"Bob\"}]"));
            vRun.LoginToLobby();
            Opens(vRun, GameRun.TopBar + "/Symbol/Background", User + "Panel_Person");
            vRun.Click(User + "Button_Transfer");
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Transfer + "Button_CommonList") != null, 5), "the transfer tab did not show");
            // VIP 2's row of ShowMeMoney: the transfer limit.
            Assert.Equal("50000", vRun.Label(Transfer + "Label_LastNum/LastNum/Label"));
            Opens(vRun, Transfer + "Button_CommonList", Row + "0001/Player/Name/label");
            Assert.Equal("Alice", vRun.Label(Row + "0000/Player/Name/label"));
            Assert.Equal("Bob", vRun.Label(Row + "0001/Player/Name/label"));
            // Nothing picked: the screen's own notice, and it stays.
            vRun.Click(List + "Panel_Main/Button_Submit");
            GameRun.Assert(vRun.RunUntil(() => vRun.Screen().Contains("[FFFF00]尚未選取轉帳對象"), 5), "no notice");
            Assert.NotNull(GameInfo.UIMgr.GetUI(eUI.TransferList));
            // Deleting Bob saves the list without him.
            vRun.Click(Row + "0001/Player/Button_Delete");
            Assert.Equal("[{\"IsSelect\":false,\"PlayerName\":\"Alice\"}]", System.IO.File.ReadAllText(vSave + "1TransRecord.txt"));
            // Alice picked: her name goes into the transfer tab and the list closes.
            vRun.Click(Row + "0000");
            vRun.Click(List + "Panel_Main/Button_Submit");
            GameRun.Assert(vRun.RunUntil(() => GameInfo.UIMgr.GetUI(eUI.TransferList) == null, 5), "the list did not close");
            Assert.Equal("Alice", vRun.Label(Transfer + "Name/Input/Label"));
            Assert.Equal("Alice", vRun.Find(Transfer + "Name/Input").GetComponent<UIInput>().value);
        }
    }

    [Fact]
    public void TransferBoxSendsTheNameAndAmountAndShowsTheAnswer()
    {
        const string Transfer = User + "Panel_Transfer/Container_Transfer/";
        const string Verify = Box + "UI_Verification/Panel_Verification/";
        using (GameRun vRun = new GameRun("lobbyA-transfer.json"))
        {
            vRun.LoginToLobby();
            Opens(vRun, GameRun.TopBar + "/Symbol/Background", User + "Panel_Person");
            vRun.Click(User + "Button_Transfer");
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Transfer + "Button_GetAuth") != null, 5), "the transfer tab did not show");
            vRun.Type(Transfer + "Name/Input", "Alice");
            vRun.Type(Transfer + "Money/Input", "1000");
            // The box shows the amount and its fee (VIP 2's tax of ShowMeMoney).
            Opens(vRun, Transfer + "Button_GetAuth", Verify + "Button_Transfer");
            Assert.Equal("1000", vRun.Label(Verify + "Money/Text_Money_Num"));
            Assert.Equal("20", vRun.Label(Verify + "Money/Label_FeeNum"));
            // Its transfer sends (239,1): the name (a byte count, then UTF-16) and the amount; the answer 0 shows its message.
            vRun.Click(Verify + "Button_Transfer");
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(239, 1), 5), "the transfer did not leave");
            Assert.Equal("0541006C00690063006500E8030000", vRun.Body(239, 1));
            string vDone = "[FFFFFF]" + GameInfo.DataMgr.Data_String.GetTextByID(60188);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(GameRun.MsgText) == vDone, 5), "the answer's message did not show");
            // The recipient joins the device's saved list of player 1.
            Assert.Contains("\"PlayerName\":\"Alice\"", System.IO.File.ReadAllText(Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Save/1TransRecord.txt"));
        }
    }

    [Fact]
    public void TransferTabsCommonListKeepsThePickedPlayerWhenARowAboveIsDeleted()
    {
        const string Transfer = User + "Panel_Transfer/Container_Transfer/";
        const string List = Box + "UI_TransferList/Panel_TransferList/";
        const string Row = List + "Panel_Main/Panel_List/Container/";
        using (GameRun vRun = new GameRun("lobbyA-transfer.json"))
        {
            string vSave = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Save/";
            Tools.Save(vSave, "1TransRecord.txt", System.Text.Encoding.UTF8.GetBytes("[{\"PlayerName\":\"Alice\"},{\"PlayerName\":\"Bob\"},{\"PlayerName\":\"Carol\"}]"));
            vRun.LoginToLobby();
            Opens(vRun, GameRun.TopBar + "/Symbol/Background", User + "Panel_Person");
            vRun.Click(User + "Button_Transfer");
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Transfer + "Button_CommonList") != null, 5), "the transfer tab did not show");
            Opens(vRun, Transfer + "Button_CommonList", Row + "0002/Player/Name/label");
            // Bob picked, then Alice deleted: Bob moves up a row and stays the one picked.
            vRun.Click(Row + "0001");
            vRun.Click(Row + "0000/Player/Button_Delete");
            Assert.Equal("Bob", vRun.Label(Row + "0000/Player/Name/label"));
            vRun.Click(List + "Panel_Main/Button_Submit");
            GameRun.Assert(vRun.RunUntil(() => GameInfo.UIMgr.GetUI(eUI.TransferList) == null, 5), "the list did not close");
            Assert.Equal("Bob", vRun.Label(Transfer + "Name/Input/Label"));
        }
    }

    [Fact]
    public void TransferTabOfAnUnverifiedPlayerTellsWhyAndItsButtonOpensPhoneAuth()
    {
        const string Error = User + "Panel_Transfer/Container_Error/";
        using (GameRun vRun = new GameRun("lobbyA-nophone.json"))
        {
            vRun.LoginToLobby();
            Opens(vRun, GameRun.TopBar + "/Symbol/Background", User + "Panel_Person");
            vRun.Click(User + "Button_Transfer");
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Error + "Button") != null, 5), "the error's button did not show");
            Assert.Equal(GameInfo.DataMgr.Data_String.GetTextByID(45077), vRun.Label(Error + "Label"));
            Assert.Null(vRun.Find(User + "Panel_Transfer/Container_Transfer"));
            Opens(vRun, Error + "Button", Box + "UI_PhoneAuth/Panel_PhoneAuth/Phone/Button_GetAuth");
        }
    }

    [Fact]
    public void ReachedAchievementFromTheServerSetsItsMarkAndShowsItsNameAndTheUserInfoPageShowsIt()
    {
        const string Achieve = Box + "UI_AchiveMsg/Panel_AchiveMessage/Container/";
        const string Page = User + "Panel_Achievement/Container_Block/";
        // The lobby asks for the achievement marks (254,1 table 58); the reply ends with (248,1) achievement 3 reached
        // and (248,2) its prize taken: each sets its mark, the first also shows the achievement.
        using (GameRun vRun = new GameRun("lobbyA-achieve.json"))
        {
            vRun.LoginToLobby();
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Achieve + "Value") != null, 10), "the achievement's message did not show");
            // Achievement row 3: "First steps", the second of its kind (a gold icon), mark 3.
            Assert.Equal("First steps", vRun.Label(Achieve + "Value"));
            Assert.Equal("icon_g", vRun.Find(Achieve + "Icon").GetComponent<UISprite>().spriteName);
            Assert.Equal(8, Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.EffortMarK, 3));
            Assert.Equal(8, Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.RewardMarK, 3));
            // The user info's achievement page opens on kind 1's page 1 ("First steps", art Ach_00): achievement 3 is
            // its second tile, which shows the art; the other tiles, not reached, show none.
            vRun.Click(GameRun.TopBar + "/Symbol/Background");
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Page + "Panel_Block/Container/Block02/Icon")?.GetComponent<UITexture>().mainTexture?.name == "Ach_00", 10), "the page did not show the achievement");
            Assert.Null(vRun.Find(Page + "Panel_Block/Container/Block01/Icon"));
            Assert.Equal("First steps", vRun.Label(Page + "Title/Value"));
            Assert.Equal("001", vRun.Label(Page + "Num/Value"));
        }
    }

    [Fact]
    public void ClaimedAchievementShowsItsPrizeWindowAndItsTakenIconAndThePageStillTurns()
    {
        const string Page = User + "Panel_Achievement/Container_Block/";
        const string Tile = Page + "Panel_Block/Container/Block02";
        const string Prize = Box + "UI_GetAchPrize/Panel_GetAchPrize/";
        // Achievement 3, kind 1's page 1's second tile, is reached and its prize not taken: the tile shows New. A click
        // claims it, (248,2) with its ID; the server's (248,2) answer hands the claim to the page.
        using (GameRun vRun = new GameRun("lobbyA-achieve-claim.json"))
        {
            vRun.LoginToLobby();
            vRun.Click(GameRun.TopBar + "/Symbol/Background");
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Page + "Panel_Block/Container/Block01/New") == null && vRun.Find(Tile + "/New") != null, 10), "the reached tile did not show");
            // The first tile, not reached, only shows its progress (level 1 of 10) and claims nothing.
            vRun.Click(Page + "Panel_Block/Container/Block01");
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Prize + "AchMethod/Value") == "[99DD00]Reach level 10 [FFFFFF](1/10)", 10), "the progress box did not show");
            Closes(vRun, Prize + "Button_Confirm", eUI.GetAchPrize);
            Assert.False(vRun.Sent(248, 2));
            vRun.Click(Tile);
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(Prize + "goal") != null, 10), "the prize window did not show");
            Assert.Equal("0300", vRun.Body(248, 2));
            Assert.Equal("[99DD00]Reach level 5", vRun.Label(Prize + "AchMethod/Value"));
            Assert.Equal("[FFFF00]Ticket", vRun.Label(Prize + "Prize/Prize01/Name"));
            Assert.NotNull(vRun.Find(Tile + "/Icon"));
            Assert.Null(vRun.Find(Tile + "/New"));
            Closes(vRun, Prize + "Button_Confirm", eUI.GetAchPrize);
            // The claim has ended: Button_R slides the page out again.
            Transform vContainer = vRun.Find(Page + "Panel_Block/Container").transform;
            vRun.Click(Page + "Button_R");
            GameRun.Assert(vRun.RunUntil(() => vContainer.localPosition.x != 0.0f, 5), "the page did not turn");
        }
    }

    [Fact]
    public void FreePrizeCardWithoutARemainingCountSetsUpItsLabelAndTakesItsCount()
    {
        using (GameRun vRun = new GameRun("lobbyA-shop.json"))
        {
            vRun.LoginToLobby();
            Opens(vRun, GameRun.TopBar + "/Viewproduct", Box + "UI_Shop/Panel_Shop/Container_FreePrize/Panel_FreePrize/Info/Value");
            // A card whose prefab holds every child that the card reads but RemainNum.
            GameObject vCard = new GameObject("Card");
            foreach (string n in new[] { "Icon", "Name", "Button_Barter", "ItemStage", "BaterOver", "BaterTimeUp", "Mask", "Background", "Button_GetPrize", "LightFrame", "TotalNum", "RemainLabel" })
                Object.Instantiate(Resources.Load<GameObject>(n), vCard.transform).name = n;
            OUIFreePrizeInfo vInfo = vCard.AddComponent<OUIFreePrizeInfo>();
            Assert.Equal("Left:", vCard.transform.Find("RemainLabel").GetComponent<UILabel>().text);
            vInfo.IsLimit = true;
            vInfo.RemainNum = 3;
            Assert.True(vCard.transform.Find("RemainLabel").gameObject.activeSelf);
        }
    }
}
