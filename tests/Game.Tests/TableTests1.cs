using System;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>The table games (issue 16): BlackJack, Baccarat, SicBo, NiuNiu from the lobby.</summary>
public class TableTests1
{
    const string Games = "UI_Root/Item_Root/MainCamera/UI_Game/Panel_Game/Panel_List/Container/";

    const string Tables = "UI_Root/Item_Root/BoxCamera/UI_TableSelect/Panel_TableSelect/Panel_Main/Panel_List/Container/";
    const string Confirm = "UI_Root/Item_Root/BoxCamera/UI_HaveBtnMsg/Panel_MessageBox/Button_Confirm";

    const string Welcome = "UI_Root/Item_Root/BoxCamera/UI_WelcomeMsg/Panel_MessageBox/Button_Confirm";
    const string BJ = "UI_Root/Item_Root/MainCamera/UI_BlackJack/Panel_BlackJack/";
    const string BJChips = "UI_Root/Item_Root/MainCamera/UI_BlackJack/Panel_PokerBet/Container_ChipButton/ButtonContent/Container/";

    [Fact]
    public void BlackJackExplore()
    {
        StringWriter vOut = new StringWriter();
        TextWriter vOld = Console.Out;
        Console.SetOut(vOut);
        try
        {
            using (GameRun vRun = new GameRun("table-blackjack.json"))
            {
                vRun.LoginToLobby();
                vRun.Wait(1);
                vRun.Click(Games + "0000/Game01");
                vRun.RunUntil(() => GameInfo.GameMgr.CheckGame(10), 10);
                vRun.Click(Games + "0000/Game01");
                vRun.RunUntil(() => vRun.Find(Tables + "0000/Table01") != null, 10);
                vRun.Click(Tables + "0000/Table01");
                vRun.RunUntil(() => vRun.Find(Confirm) != null, 10);
                vRun.Click(Confirm);
                vRun.RunUntil(() => vRun.Find(Welcome) != null, 10);
                vRun.Click(Welcome);
                TUI_BlackJack vUI = (TUI_BlackJack)GameInfo.UIMgr.GetUI(eUI.BlackJack);
                vRun.RunUntil(() => vUI.BJ.CanStartBet, 10);
                vRun.Click(BJChips + "0000");
                vRun.Wait(2);
                File.WriteAllText("/tmp/tables16a-screen1.txt", vRun.Screen());
                vRun.Click(BJ + "BJContainer/CommandContainer/Button_04");
                vRun.Wait(3);
                File.WriteAllText("/tmp/tables16a-screen.txt", vRun.Screen() + "\n" + string.Join("\n", vRun.ServerLog) + "\n----\n" + vOut);
            }
        }
        finally { Console.SetOut(vOld); }
    }
}
