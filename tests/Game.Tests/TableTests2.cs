using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Table games from the lobby: RedDog, PushDots, Mahjong.</summary>
public class TableTests2
{
    const string TableList = "UI_Root/Item_Root/BoxCamera/UI_TableSelect/Panel_TableSelect/Panel_Main/Panel_List/Container/0000";
    const string Confirm = "UI_Root/Item_Root/BoxCamera/UI_HaveBtnMsg/Panel_MessageBox/Button_Confirm";
    const string Tiles = "UI_Root/Item_Root/MainCamera/UI_Game/Panel_Game/Panel_List/Container";

    /// <summary>The lobby's path of the tile of the game kind.</summary>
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

    [Fact]
    public void Explore()
    {
        using (GameRun vRun = new GameRun("table-reddog.json"))
        {
            vRun.LoginToLobby();
            vRun.RunUntil(() => vRun.Find(Tiles) != null, 10);
            vRun.Wait(1);
            File.WriteAllText("/tmp/t16b/dbg.txt", Tile(vRun, 15) + " " + Tile(vRun, 17) + " " + Tile(vRun, 18));
            vRun.Click(Tile(vRun, 15));
            vRun.RunUntil(() => GameInfo.GameMgr.CheckGame(15), 10);
            vRun.Click(Tile(vRun, 15));
            vRun.RunUntil(() => vRun.Sent(31, 18), 5);
            vRun.Wait(1);
            vRun.Click(TableList + "/Table02");
            vRun.Wait(1);
            vRun.Click(Confirm);
            vRun.RunUntil(() => vRun.Sent(31, 10), 10);
            vRun.Wait(2);
            File.WriteAllText("/tmp/t16b/s1.txt", vRun.Screen() + "\n----\n" + string.Join("\n", vRun.ServerLog));
        }
    }
}
