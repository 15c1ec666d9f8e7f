using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The lobby's own screens (issue 13): user info and photo, the shop list, items and the gift box.</summary>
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
            // The role's VIP level 2 and the stored values of kind 35 (none).
            Assert.Equal(Const_Common.VIPLEVELICON[2], vRun.Find(ShopList + "VipContainer/Level/NowLevel").GetComponent<UISprite>().spriteName);
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(ShopList + "VipContainer/StoredData/Value") == "0 / 0", 5), "the stored values did not show");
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
    public void GiftBoxListsTheWebGiftsAndGetTakesOne()
    {
        using (GameRun vRun = new GameRun("lobbyA-user.json"))
        {
            vRun.WebPages("lobbyA-web.json");
            vRun.LoginToLobby();
            Opens(vRun, "UI_Root/Item_Root/MainCamera/UI_Lobby/Panel_Info/Container/Button_Gift", Gift + "Panel_List");
            const string Row = Gift + "Panel_List/Container/0000/";
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(Row + "Count") == "5", 10), "the gift did not list");
            Assert.Contains(vRun.WebAsked, a => a.Contains("/DC_Slot/Gift.aspx?PlayerID=1&Action=Detail&Hash="));
            Assert.Equal("Ticket", vRun.Label(Row + "Name"));
            Assert.True(vRun.Find(Gift + "Button_All") != null);

            vRun.Click(Row + "Button_Get");
            GameRun.Assert(vRun.RunUntil(() => GameInfo.RoleMgr.GiftCount == 0, 10), "the gift was not taken");
            Assert.Contains(vRun.WebAsked, a => a.Contains("Action=Get&RowID=7&Hash="));
            Assert.Null(vRun.Find(Gift + "Button_All"));
            Closes(vRun, Gift + "Button_Back", eUI.GiftBox);
        }
    }
}
