using System.IO;
using System.Linq;
using Xunit;

/// <summary>The slot games Myth, SanGo, South, Joker, Hula, SkySon, MowCow, from the lobby.</summary>
public class SlotTests2
{
    const string GameList = "UI_Root/Item_Root/MainCamera/UI_Game/Panel_Game/Panel_List/Container";

    /// <summary>The path of the lobby's icon for the game.</summary>
    static string Icon(int vGameType)
    {
        OUIGameInfoDG vRow = UnityEngine.GameObject.Find(GameList).GetComponentsInChildren<OUIGameInfoDG>().First(i => i.GameType.Contains(vGameType));
        return Path(vRow.transform) + "/Game0" + (System.Array.IndexOf(vRow.GameType, vGameType) + 1);
    }

    static string Path(UnityEngine.Transform t) { return t.parent == null ? t.name : Path(t.parent) + "/" + t.name; }

    [Fact]
    public void Explore()
    {
        var vOut = new StreamWriter("/tmp/slots15/out.txt") { AutoFlush = true };
        System.Console.SetOut(vOut);
        using (GameRun vRun = new GameRun("slot-joker.json"))
        {
            vRun.LoginToLobby();
            vRun.Wait(2);
            File.WriteAllText("/tmp/slots15/lobby.txt", vRun.Screen() + "\n----\n" + string.Join("\n", vRun.ServerLog));
            string vIcon = Icon(120);
            vRun.Click(vIcon);
            vRun.RunUntil(() => GameInfo.GameMgr.CheckGame(120), 20);
            vRun.Click(vIcon);
            vRun.RunUntil(() => GameInfo.UIMgr.GetUI(eUI.JokerSlot) != null, 20);
            vRun.Wait(3);
            File.WriteAllText("/tmp/slots15/joker.txt", vRun.Screen() + "\n----\n" + string.Join("\n", vRun.ServerLog));
        }
    }
}
