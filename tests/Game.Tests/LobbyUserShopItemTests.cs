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
}
