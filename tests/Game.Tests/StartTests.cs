using Xunit;

/// <summary>The start (OMgr → EldaRaMgr.Init → TUI_HTTP → the data tables → TUI_Login) and the login.</summary>
public class StartTests
{
    [Fact]
    public void StartReachesLoginScreenWithTablesFromTheWebFolder()
    {
        using (GameRun vRun = new GameRun())
        {
            // The server list comes from the served ServerIP table; the label texts from its String table.
            Assert.Equal("Local", vRun.Label(GameRun.Login + "/Container_Select/Container/Button_SelectServer/Name"));
            Assert.Equal("Select server", vRun.Label(GameRun.Login + "/Container_Select/Container/Button_SelectServer/Select"));
            Assert.Equal(1, GameInfo.DataMgr.Data_ServerIP.Count);
        }
    }

    [Fact]
    public void APackWhoseBytesDifferFromItsListedMD5IsDownloadedAgainNotTaken()
    {
        using (GameRun vRun = new GameRun("slot-hero.json"))
        {
            vRun.LoginToLobby();
            vRun.Wait(1);
            // The web server gives the game's other pack in place of its panels: that zip's MD5 is not the listed one.
            string vPack = "/Server01/Android/Resources/TW/Games/HeroSlot/UIs/Panels/Panels.zip";
            lock (vRun.WebServes) vRun.WebServes[vPack] = System.IO.File.ReadAllBytes(System.IO.Path.Combine(System.AppContext.BaseDirectory,
                "web/Server01/Android/Resources/TW/Games/HeroSlot/UIs/Items/Items.zip"));
            vRun.Click(SlotTests1.Tile(110));
            vRun.Wait(0.5f);
            vRun.Click("UI_Root/Item_Root/BoxCamera/UI_Download/Panel_MessageBox/Button_Confirm");
            Assert.False(vRun.RunUntil(() => GameInfo.GameMgr.CheckGame(110), 8), "a pack that fails its MD5 was taken");
            // The download's retry takes the listed bytes once the server gives them.
            lock (vRun.WebServes) vRun.WebServes.Remove(vPack);
            GameRun.Assert(vRun.RunUntil(() => GameInfo.GameMgr.CheckGame(110), 20), "the game's pack did not download");
        }
    }
}

public class LoginTests
{
    [Fact]
    public void AccountLoginOpensLobbyWithTheMoneyTheServerGave()
    {
        using (GameRun vRun = new GameRun("login.json"))
        {
            vRun.LoginToLobby();
            Assert.Equal("123456", vRun.Label(GameRun.TopBar + "/Money/Label"));
            Assert.Equal("Tester", GameInfo.RoleMgr.NickName);
        }
    }

    [Fact]
    public void AfterTheAccountLoginASlotTileAsksForGuestPlay()
    {
        using (GameRun vRun = new GameRun("login.json"))
        {
            vRun.LoginToLobby();
            vRun.Wait(1);
            // The tile looks up the saved tables that the login sent (kind 18, none), then asks for guest play (VIP 0).
            bool vHadPack = GameInfo.GameMgr.CheckGame(112);
            vRun.Click(SlotTests1.Tile(112));
            GameRun.Assert(vRun.RunUntil(() => GameInfo.GameMgr.CheckGame(112), 20), "the game's pack did not download");
            if (!vHadPack) vRun.Click(SlotTests1.Tile(112));
            GameRun.Assert(vRun.RunUntil(() => vRun.Sent(14, 6), 5), "the guest play request did not leave");
            Assert.Equal("70", vRun.Body(14, 6));
        }
    }

    [Fact]
    public void RefusedLoginShowsTheGamesMessageAndStaysOnLogin()
    {
        using (GameRun vRun = new GameRun("login-refused.json"))
        {
            vRun.AccountLogin();
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(GameRun.MsgText) != null, 10), "no message box");
            // The refusal's code 3 names the String table's row 60018.
            Assert.Equal("[FFFFFF]" + GameInfo.DataMgr.Data_String.GetTextByID(60018), vRun.Label(GameRun.MsgText));
            Assert.NotNull(vRun.Find(GameRun.Login));
            Assert.Null(GameInfo.UIMgr.GetUI(eUI.Lobby));
        }
    }

    [Fact]
    public void CancelledFacebookLoginBringsTheLoginChoicesBack()
    {
        using (GameRun vRun = new GameRun("login.json"))
        {
            // The button moves the login containers aside; the SDK's cancelled answer, a frame later, brings the choices back.
            vRun.Click(GameRun.Login + "/Container_Select/Container/Button_Facebook");
            GameRun.Assert(vRun.RunUntil(() => vRun.Find(GameRun.Login + "/Container_Select").transform.localPosition == UnityEngine.Vector3.zero, 10), "no login choice on screen after the cancel");
            vRun.LoginToLobby();
        }
    }

    [Fact]
    public void RefusedLoginWithAnotherCodeShowsTheCodeInTheMessage()
    {
        using (GameRun vRun = new GameRun("login-refused-code.json"))
        {
            vRun.AccountLogin();
            // Codes without a message of their own format the String table's row 60023 with the code.
            GameRun.Assert(vRun.RunUntil(() => vRun.Label(GameRun.MsgText) != null, 10), "no message box");
            Assert.Equal("[FFFFFF]Login refused (code 7).", vRun.Label(GameRun.MsgText));
        }
    }
}
