/* --------------------------------------------------------------------- *
 *   TProtocolMgr.cs
 *   應用程式網絡通訊數據處理
 * --------------------------------------------------------------------- */

using System.Collections;

using UnityEngine;

using LanmeLor;
using LanmeLor.Memory;


using Newtonsoft.Json;

using Firebase.Messaging;
using Firebase.InstanceId;

using Facebook.Unity;

using System.IO.Compression;

public partial class TProtocolMgr
{
    /// <summary>
    /// 101 = 添加籌碼中
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_019_014(ByteArrayBuffer vMsg)
    {
        // Looks up the open Baccarat screen; if that screen or its BCT member is missing, the
        // packet is dropped without any bytes being read from it.
        TUI_Baccarat UI = (TUI_Baccarat)GameInfo.UIMgr.GetUI(eUI.Baccarat);
        if (UI == null)
            return;
        if (UI.BCT == null)
            return;
        // The whole unread buffer is handed over, so Rcv_ContinueBet_Mine parses the payload from
        // its first byte.
        UI.BCT.Rcv_ContinueBet_Mine(vMsg);
    }
    /// <summary>
    /// 103 = 其他玩家押註
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_019_017(ByteArrayBuffer vMsg)
    {
        TUI_Baccarat UI = (TUI_Baccarat)GameInfo.UIMgr.GetUI(eUI.Baccarat);
        if (UI == null)
            return;
        if (UI.BCT == null)
            return;
        // Same guard-then-forward pattern as the continue-bet handler: nothing is read here, and
        // the whole packet goes to Rcv_ChangeCoin.
        UI.BCT.Rcv_ChangeCoin(vMsg);
    }
    /// <summary>
    /// 20 = 骰寶
    /// 1 = 進入遊戲
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_020_001(ByteArrayBuffer vMsg)
    {
        // Entering a SicBo table shares Rcv_IntoTableInfo with the other table games; only the
        // game kind constant differs.
        Rcv_IntoTableInfo(vMsg, Const_Common.GAMEKIND_SicBo);
    }
    /// <summary>
    /// 20 = 骰寶
    /// 2 = 其他玩家進入
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_020_002(ByteArrayBuffer vMsg)
    {
        // Every SicBo handler below finds the SicBo screen through UIMgr and forwards to its SB
        // member. A packet that arrives while the screen or SB is absent is ignored.
        TUI_SicBo UI = (TUI_SicBo)GameInfo.UIMgr.GetUI(eUI.SicBo);
        if (UI == null)
            return;
        if (UI.SB == null)
            return;
        UI.SB.Rcv_OtherPlayer(vMsg);
    }
    /// <summary>
    /// 20 = 骰寶
    /// 3 = 接收遊戲狀態
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_020_003(ByteArrayBuffer vMsg)
    {
        TUI_SicBo UI = (TUI_SicBo)GameInfo.UIMgr.GetUI(eUI.SicBo);
        if (UI == null)
            return;
        if (UI.SB == null)
            return;
        // The buffer is passed untouched, so Rcv_GameStage reads the stage data from the start of
        // the payload.
        UI.SB.Rcv_GameStage(vMsg);
    }
    /// <summary>
    /// 20 = 骰寶
    /// 4 = 接收押注結果
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_020_004(ByteArrayBuffer vMsg)
    {
        TUI_SicBo UI = (TUI_SicBo)GameInfo.UIMgr.GetUI(eUI.SicBo);
        if (UI == null)
            return;
        if (UI.SB == null)
            return;
        // The bet-result payload is forwarded unread; any parsing happens inside SB.
        UI.SB.Rcv_BetResult(vMsg);
    }
    /// <summary>
    /// 20 = 骰寶
    /// 8 = 離開遊戲
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_020_008(ByteArrayBuffer vMsg)
    {
        TUI_SicBo UI = (TUI_SicBo)GameInfo.UIMgr.GetUI(eUI.SicBo);
        if (UI == null)
            return;
        if (UI.SB == null)
            return;
        // Quit is forwarded only when the screen is still open; closing the UI beforehand makes
        // this packet a no-op.
        UI.SB.Rcv_Quit(vMsg);
    }
    /// <summary>
    /// 20 = 骰寶
    /// 9 = 有玩家離開
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_020_009(ByteArrayBuffer vMsg)
    {
        TUI_SicBo UI = (TUI_SicBo)GameInfo.UIMgr.GetUI(eUI.SicBo);
        if (UI == null)
            return;
        if (UI.SB == null)
            return;
        // Other players leaving go through the same null guards, so a late packet after the screen
        // closes has no effect.
        UI.SB.Rcv_PlayerLeave(vMsg);
    }
    /// <summary>
    /// 20 = 骰寶
    /// 10 = 押注
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_020_010(ByteArrayBuffer vMsg)
    {
        // The first byte is a result code and is consumed here. DoInto therefore starts reading at
        // the byte after it.
        int vRet = vMsg.ReadByte();
        // A result of 0 means success; only then is the SicBo screen looked up and the rest of the
        // packet parsed.
        if (vRet == 0)
        {
            TUI_SicBo UI = (TUI_SicBo)GameInfo.UIMgr.GetUI(eUI.SicBo);
            if (UI == null)
                return;
            if (UI.SB == null)
                return;
            // DoInto is reached only on success and only while both the SicBo screen and SB exist.
            UI.SB.DoInto(vMsg);
        }
        else if (vRet == 6 || vRet == 7)
            GameInfo.DebugMsg(Const_Common.GetDataString(Const_SicBo.ErrMsg[vRet]));
        else
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_SicBo.ErrMsg[vRet]), "[FFFF00]", 1f);
    }
    /// <summary>
    /// 20 = 骰寶
    /// 12 = 重登入
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_020_012(ByteArrayBuffer vMsg)
    {
        TUI_SicBo UI = (TUI_SicBo)GameInfo.UIMgr.GetUI(eUI.SicBo);
        if (UI == null)
            return;
        if (UI.SB == null)
            return;
        // The re-login packet carries full table info, so it is routed to Rcv_TableInfo rather
        // than to DoInto.
        UI.SB.Rcv_TableInfo(vMsg);
    }
    /// <summary>
    /// 20 = 骰寶
    /// 13 = 清除押注
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_020_013(ByteArrayBuffer vMsg)
    {
        TUI_SicBo UI = (TUI_SicBo)GameInfo.UIMgr.GetUI(eUI.SicBo);
        if (UI == null)
            return;
        if (UI.SB == null)
            return;
        // Clearing bets is forwarded unread to SB.Rcv_ClearBetData.
        UI.SB.Rcv_ClearBetData(vMsg);
    }
    /// <summary>
    /// 20 = 骰寶
    /// 14 = 續押
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_020_014(ByteArrayBuffer vMsg)
    {
        TUI_SicBo UI = (TUI_SicBo)GameInfo.UIMgr.GetUI(eUI.SicBo);
        if (UI == null)
            return;
        if (UI.SB == null)
            return;
        // Continue-bet data for SicBo is forwarded whole, the same way the Baccarat continue-bet
        // handler does it.
        UI.SB.Rcv_ContinueBetData(vMsg);
    }
    /// <summary>
    /// 20 = 骰寶
    /// 15 = 遊戲歷史
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_020_015(ByteArrayBuffer vMsg)
    {
        TUI_SicBo UI = (TUI_SicBo)GameInfo.UIMgr.GetUI(eUI.SicBo);
        if (UI == null) return;
        if (UI.SB == null) return;
        // History data is forwarded whole; the single-line guards behave the same as the
        // multi-line ones above.
        UI.SB.Rcv_HistoryData(vMsg);
    }
    /// <summary>
    /// 20 = 骰寶
    /// 17 = 其他玩家押註
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_020_017(ByteArrayBuffer vMsg)
    {
        TUI_SicBo UI = (TUI_SicBo)GameInfo.UIMgr.GetUI(eUI.SicBo);
        if (UI == null)
            return;
        if (UI.SB == null)
            return;
        // Another player's bet arrives here and is handled by SB.Rcv_ChangeCoin, the same method
        // name the Baccarat handler uses.
        UI.SB.Rcv_ChangeCoin(vMsg);
    }
    /// <summary>
    /// 21 = 電子遊戲
    /// 4 = 離開電子遊戲
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_021_004(ByteArrayBuffer vMsg)
    {
        // The error byte is read before the UI check, so the position in the buffer moves even
        // when the packet is then dropped.
        byte vErr = vMsg.ReadByte();

        TUI_OceanSlot UI = (TUI_OceanSlot)GameInfo.UIMgr.GetUI(eUI.OceanSlot);
        if (UI == null)
            return;
        if (UI.Slot == null)
            return;

        // On a nonzero error the packet is ignored silently; Rcv_Quit only sees the bytes that
        // follow the error byte.
        if(0 == vErr)
            UI.Slot.Rcv_Quit(vMsg);
    }
    /// <summary>
    /// 21 = 電子遊戲
    /// 5 = 電子遊戲 startup
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_021_005(ByteArrayBuffer vMsg)
    {
        // Unlike the other slot handlers, the startup packet is decompressed before anything is
        // read. This means the error byte itself is inside the compressed data.
        vMsg.Decompress();

        // After decompression the first byte is the error code, and Rcv_Startup reads what follows
        // it.
        byte vErr = vMsg.ReadByte();

        TUI_OceanSlot UI = (TUI_OceanSlot)GameInfo.UIMgr.GetUI(eUI.OceanSlot);
        if (UI == null)
            return;
        if (UI.Slot == null)
            return;

        if (0 == vErr)
            UI.Slot.Rcv_Startup(vMsg);
        else
        {
            // Code 8 stops auto spin and forces the slot back to idle. Any other nonzero code
            // just goes idle so the slot does not stay in its spinning state.
            if (8 == vErr)
            {
                // The dialog has an empty title and shows data string 60009, the same text the
                // other two slot startup handlers use for code 8.
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60009)));
                // Auto spin is stopped before the stage is reset, so the auto loop cannot start a
                // new spin from the idle state.
                UI.Slot.DoSetStopAuto();
                UI.Slot.Stage = Const_Ocean.SlotStage.Ocean_IDLE;
            }
            else
                UI.Slot.Stage = Const_Ocean.SlotStage.Ocean_IDLE;
        }
    }
    /// <summary>
    /// 21 = 電子遊戲
    /// 6 = 電子遊戲 stopdown
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_021_006(ByteArrayBuffer vMsg)
    {
        // The error byte is consumed first, whether or not the slot screen exists.
        byte vErr = vMsg.ReadByte();

        TUI_OceanSlot UI = (TUI_OceanSlot)GameInfo.UIMgr.GetUI(eUI.OceanSlot);
        // When the slot screen is gone, the stopdown result is still parsed here and logged as an
        // error instead of being applied.
        if (UI == null)
        {
            // Fields are read in the same order the stopdown payload uses: award byte, score int,
            // line byte, type int. They are not used beyond advancing the read position.
            byte vAward = vMsg.ReadByte();
            int vScore = vMsg.ReadInt();
            byte vLine = vMsg.ReadByte();
            int vType = vMsg.ReadInt();

            for (int h = 0; h < 4; ++h)
            {
                string str = "UI Null Line " + h + " : ";
                for (int i = 0; i < 5; ++i)
                {
                    byte vObjKind = vMsg.ReadByte();
                    if (vObjKind != 0)
                        str = str + "," + vObjKind;
                }
                Debug.LogError(str);
            }
        }
        // After the logging branch the same null check returns, so the logged packet never reaches
        // Rcv_Stopdown.
        if (UI == null)
            return;
        if (UI.Slot == null)
            return;

        // Rcv_Stopdown gets the buffer positioned just past the error byte, and only when that
        // byte is 0.
        if (0 == vErr)
            UI.Slot.Rcv_Stopdown(vMsg);
    }
    /// <summary>
    /// 21 = 電子遊戲
    /// 7 = 接收金幣變更
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_021_007(ByteArrayBuffer vMsg)
    {
        TUI_OceanSlot UI = (TUI_OceanSlot)GameInfo.UIMgr.GetUI(eUI.OceanSlot);
        if (UI == null)
            return;
        if (UI.Slot == null)
            return;
        // Coin changes carry no error byte here; the whole payload is forwarded to the slot.
        UI.Slot.Rcv_ChangeCoin(vMsg);
    }
    /// <summary>
    /// 21 = 電子遊戲
    /// 9 = 電子遊戲 Keep
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_021_009(ByteArrayBuffer vMsg)
    {
        // Keep follows the same order as quit: read the error byte, check the UI, and forward only
        // on 0.
        byte vErr = vMsg.ReadByte();

        TUI_OceanSlot UI = (TUI_OceanSlot)GameInfo.UIMgr.GetUI(eUI.OceanSlot);
        if (UI == null)
            return;
        if (UI.Slot == null)
            return;

        if (0 == vErr)
            UI.Slot.Rcv_Keep(vMsg);
    }
    /// <summary>
    /// 21 = 電子遊戲
    /// 10 = 進入遊戲
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_021_010(ByteArrayBuffer vMsg)
    {
        // A nonzero result returns before any UI lookup, so a failed entry changes nothing on the
        // client.
        int vRet = vMsg.ReadByte();
        if (vRet != 0)
            return;

        TUI_OceanSlot UI = (TUI_OceanSlot)GameInfo.UIMgr.GetUI(eUI.OceanSlot);
        if (UI == null)
            return;
        if (UI.Slot == null)
            return;
        // DoInto reads the entry data that follows the result byte; the log line is written only
        // after it returns.
        UI.Slot.DoInto(vMsg);
        Debug.Log("Enter Slot OK");
    }
    /// <summary>
    /// 21 = 電子遊戲
    /// 13 = 歐洲JP
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_021_013(ByteArrayBuffer vMsg)
    {
        TUI_OceanSlot UI = (TUI_OceanSlot)GameInfo.UIMgr.GetUI(eUI.OceanSlot);
        if (UI == null)
            return;
        if (UI.Slot == null)
            return;
        // The jackpot prize packet is forwarded whole with no error byte, the same as the coin
        // change packet.
        UI.Slot.Rcv_OCJPPrize(vMsg);
    }
    /// <summary>
    /// 22 = 大小比
    /// 1 = 進入遊戲
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_022_001(ByteArrayBuffer vMsg)
    {
        // The 22-series game uses the NiuNiu game kind both when entering a table and when opening
        // its screen.
        Rcv_IntoTableInfo(vMsg, Const_Common.GAMEKIND_NiuNiu);
    }
    /// <summary>
    /// 22 = 大小比
    /// 2 = 其他玩家進入
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_022_002(ByteArrayBuffer vMsg)
    {
        // Every 22-series handler checks the screen and its NiuNiuBase in one condition. It then
        // passes its own sub-command number, so a single Rcv_NiuNiu method parses every packet
        // type.
        TUI_NiuNiu UI = (TUI_NiuNiu)GameInfo.UIMgr.GetUI(eUI.NiuNiu);
        if (UI == null || UI.NiuNiuBase == null)
            return;
        // The number passed must match the sub-command in the method name; Rcv_NiuNiu relies on it
        // to choose how to parse vMsg.
        UI.NiuNiuBase.Rcv_NiuNiu(2, vMsg);
    }
    /// <summary>
    /// 22 = 大小比
    /// 3 = 接收遊戲狀態
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_022_003(ByteArrayBuffer vMsg)
    {
        TUI_NiuNiu UI = (TUI_NiuNiu)GameInfo.UIMgr.GetUI(eUI.NiuNiu);
        if (UI == null || UI.NiuNiuBase == null)
            return;
        // Sub-command 3 carries the game state.
        UI.NiuNiuBase.Rcv_NiuNiu(3, vMsg);
    }
    /// <summary>
    /// 22 = 大小比
    /// 4 = 結算
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_022_004(ByteArrayBuffer vMsg)
    {
        TUI_NiuNiu UI = (TUI_NiuNiu)GameInfo.UIMgr.GetUI(eUI.NiuNiu);
        if (UI == null || UI.NiuNiuBase == null)
            return;
        // Sub-command 4 carries the settlement.
        UI.NiuNiuBase.Rcv_NiuNiu(4, vMsg);
    }
    /// <summary>
    /// 22 = 大小比
    /// 5 = 接收自己押注結果
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_022_005(ByteArrayBuffer vMsg)
    {
        TUI_NiuNiu UI = (TUI_NiuNiu)GameInfo.UIMgr.GetUI(eUI.NiuNiu);
        if (UI == null || UI.NiuNiuBase == null)
            return;
        // Sub-command 5 is the player's own bet result.
        UI.NiuNiuBase.Rcv_NiuNiu(5, vMsg);
    }
    /// <summary>
    /// 22 = 大小比
    /// 6 = 接收其他玩家押住結果
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_022_006(ByteArrayBuffer vMsg)
    {
        TUI_NiuNiu UI = (TUI_NiuNiu)GameInfo.UIMgr.GetUI(eUI.NiuNiu);
        if (UI == null || UI.NiuNiuBase == null)
            return;
        // Sub-command 6 is another player's bet result.
        UI.NiuNiuBase.Rcv_NiuNiu(6, vMsg);
    }
    /// <summary>
    /// 22 = 大小比
    /// 7 = 離開遊戲
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_022_007(ByteArrayBuffer vMsg)
    {
        TUI_NiuNiu UI = (TUI_NiuNiu)GameInfo.UIMgr.GetUI(eUI.NiuNiu);
        if (UI == null || UI.NiuNiuBase == null)
            return;
        // Sub-command 7 is leaving the game. It is ignored if the screen has already closed.
        UI.NiuNiuBase.Rcv_NiuNiu(7, vMsg);
    }
    /// <summary>
    /// 22 = 大小比
    /// 8 = 押注
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_022_008(ByteArrayBuffer vMsg)
    {
        TUI_NiuNiu UI = (TUI_NiuNiu)GameInfo.UIMgr.GetUI(eUI.NiuNiu);
        if (UI == null || UI.NiuNiuBase == null)
            return;
        // Sub-command 8 is a bet.
        UI.NiuNiuBase.Rcv_NiuNiu(8, vMsg);
    }
    /// <summary>
    /// 22 = 大小比
    /// 9 = 有玩家離開
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_022_009(ByteArrayBuffer vMsg)
    {
        TUI_NiuNiu UI = (TUI_NiuNiu)GameInfo.UIMgr.GetUI(eUI.NiuNiu);
        if (UI == null || UI.NiuNiuBase == null)
            return;
        // Sub-command 9 is another player leaving.
        UI.NiuNiuBase.Rcv_NiuNiu(9, vMsg);
    }
    /// <summary>
    /// 22 = 大小比
    /// 10 = 重登入
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_022_010(ByteArrayBuffer vMsg)
    {
        TUI_NiuNiu UI = (TUI_NiuNiu)GameInfo.UIMgr.GetUI(eUI.NiuNiu);
        if (UI == null || UI.NiuNiuBase == null)
            return;
        // Sub-command 10 is the re-login table data.
        UI.NiuNiuBase.Rcv_NiuNiu(10, vMsg);
    }

    /// <summary>
    /// 22 = 大小比
    /// 11 = 連續下注
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_022_011(ByteArrayBuffer vMsg)
    {
        TUI_NiuNiu UI = (TUI_NiuNiu)GameInfo.UIMgr.GetUI(eUI.NiuNiu);
        if (UI == null || UI.NiuNiuBase == null)
            return;
        // Sub-command 11 is continuous betting.
        UI.NiuNiuBase.Rcv_NiuNiu(11, vMsg);
    }
    /// <summary>
    /// 22 = 大小比
    /// 12 = 其他玩家花漾
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_022_012(ByteArrayBuffer vMsg)
    {
        TUI_NiuNiu UI = (TUI_NiuNiu)GameInfo.UIMgr.GetUI(eUI.NiuNiu);
        if (UI == null || UI.NiuNiuBase == null)
            return;
        // Sub-command 12 is forwarded unchanged.
        UI.NiuNiuBase.Rcv_NiuNiu(12, vMsg);
    }
    /// <summary>
    /// 22 = 大小比
    /// 13 = 推射注資料
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_022_013(ByteArrayBuffer vMsg)
    {
        TUI_NiuNiu UI = (TUI_NiuNiu)GameInfo.UIMgr.GetUI(eUI.NiuNiu);
        if (UI == null || UI.NiuNiuBase == null)
            return;
        // Sub-command 13 is forwarded unchanged.
        UI.NiuNiuBase.Rcv_NiuNiu(13, vMsg);
    }
    /// <summary>
    /// 22 = 大小比
    /// 14 = 遊戲歷史
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_022_014(ByteArrayBuffer vMsg)
    {
        TUI_NiuNiu UI = (TUI_NiuNiu)GameInfo.UIMgr.GetUI(eUI.NiuNiu);
        if (UI == null || UI.NiuNiuBase == null)
            return;
        // Sub-command 14 is game history.
        UI.NiuNiuBase.Rcv_NiuNiu(14, vMsg);
    }
    /// <summary>
    /// 22 = 大小比
    /// 15 = 已開啟閘門資料
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_022_015(ByteArrayBuffer vMsg)
    {
        TUI_NiuNiu UI = (TUI_NiuNiu)GameInfo.UIMgr.GetUI(eUI.NiuNiu);
        if (UI == null || UI.NiuNiuBase == null)
            return;
        // Sub-command 15 is forwarded unchanged.
        UI.NiuNiuBase.Rcv_NiuNiu(15, vMsg);
    }
    /// <summary>
    /// 22 = 大小比
    /// 16 = Sicbo 推射注資料
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_022_016(ByteArrayBuffer vMsg)
    {
        TUI_NiuNiu UI = (TUI_NiuNiu)GameInfo.UIMgr.GetUI(eUI.NiuNiu);
        if (UI == null || UI.NiuNiuBase == null)
            return;
        // Sub-command 16 is forwarded unchanged.
        UI.NiuNiuBase.Rcv_NiuNiu(16, vMsg);
    }
    /// <summary>
    /// 22 = 大小比
    /// 17 = recive top 5 history
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_022_017(ByteArrayBuffer vMsg)
    {
        TUI_NiuNiu UI = (TUI_NiuNiu)GameInfo.UIMgr.GetUI(eUI.NiuNiu);
        if (UI == null || UI.NiuNiuBase == null)
            return;
        // Sub-command 17 carries the top 5 history.
        UI.NiuNiuBase.Rcv_NiuNiu(17, vMsg);
    }
    /// <summary>
    /// 22 = 大小比
    /// 18 = receive winning streaks
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_022_018(ByteArrayBuffer vMsg)
    {
        TUI_NiuNiu UI = (TUI_NiuNiu)GameInfo.UIMgr.GetUI(eUI.NiuNiu);
        if (UI == null || UI.NiuNiuBase == null)
            return;
        // Sub-command 18 carries winning streaks.
        UI.NiuNiuBase.Rcv_NiuNiu(18, vMsg);
    }
    /// <summary>
    /// 22 = 大小比
    /// 19 = receive coin change request
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_022_019(ByteArrayBuffer vMsg)
    {
        TUI_NiuNiu UI = (TUI_NiuNiu)GameInfo.UIMgr.GetUI(eUI.NiuNiu);
        if (UI == null || UI.NiuNiuBase == null)
            return;
        // Sub-command 19 is a coin change request.
        UI.NiuNiuBase.Rcv_NiuNiu(19, vMsg);
    }
    /// <summary>
    /// 22 = 大小比
    /// 20 = receive current one round result
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_022_020(ByteArrayBuffer vMsg)
    {
        TUI_NiuNiu UI = (TUI_NiuNiu)GameInfo.UIMgr.GetUI(eUI.NiuNiu);
        if (UI == null || UI.NiuNiuBase == null)
            return;
        // Sub-command 20 is the result of the current round.
        UI.NiuNiuBase.Rcv_NiuNiu(20, vMsg);
    }
    /// <summary>
    /// 18 = 21 點
    /// 18 = 取得桌遊狀態
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_018_018(ByteArrayBuffer vMsg)
    {
        // The table list is handled in a coroutine on GameInfo.CoroutineMgr, because it may have
        // to wait several frames for the table select screen to finish initializing.
        GameInfo.CoroutineMgr.StartCoroutine(Rcv_TableGameInfo(Const_Common.GAMEKIND_BackJack, vMsg));
    }
    /// <summary>
    /// 18 = 21 點
    /// 19 = 用戶進入遊戲
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_018_019(ByteArrayBuffer vMsg)
    {
        // Entering a table for this game kind shares the generic entry path.
        Rcv_IntoTableInfo(vMsg, Const_Common.GAMEKIND_BackJack);
    }
    /// <summary>
    /// 19 = 百家樂
    /// 18 = 取得桌遊狀態
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_019_018(ByteArrayBuffer vMsg)
    {
        // Baccarat uses the same coroutine as the other table games, with its own game kind.
        GameInfo.CoroutineMgr.StartCoroutine(Rcv_TableGameInfo(Const_Common.GAMEKIND_Baccarat, vMsg));
    }
    /// <summary>
    /// 19 = 百家樂
    /// 19 = 用戶進入遊戲
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_019_019(ByteArrayBuffer vMsg)
    {
        // Baccarat entry reuses Rcv_IntoTableInfo.
        Rcv_IntoTableInfo(vMsg, Const_Common.GAMEKIND_Baccarat);
    }
    /// <summary>
    /// 20 = 骰寶
    /// 18 = 取得桌遊狀態
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_020_018(ByteArrayBuffer vMsg)
    {
        // SicBo has two entry points: both 020_001 and 020_019 go to Rcv_IntoTableInfo, and this
        // handler receives the table list.
        GameInfo.CoroutineMgr.StartCoroutine(Rcv_TableGameInfo(Const_Common.GAMEKIND_SicBo, vMsg));
    }
    /// <summary>
    /// 20 = 骰寶
    /// 19 = 用戶進入遊戲
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_020_019(ByteArrayBuffer vMsg)
    {
        Rcv_IntoTableInfo(vMsg, Const_Common.GAMEKIND_SicBo);
    }
    
    /// <summary>
    /// 22 = 大小比
    /// 21 = 取得桌遊狀態
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_022_021(ByteArrayBuffer vMsg)
    {
        // The 22-series game receives its table list on sub-command 21, not 18.
        GameInfo.CoroutineMgr.StartCoroutine(Rcv_TableGameInfo(Const_Common.GAMEKIND_NiuNiu, vMsg));
    }
    /// <summary>
    /// 22 = 大小比
    /// 22 = 用戶進入遊戲
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_022_022(ByteArrayBuffer vMsg)
    {
        // Sub-command 22 is the second entry packet for this game, alongside 022_001.
        Rcv_IntoTableInfo(vMsg, Const_Common.GAMEKIND_NiuNiu);
    }
    /// <summary>
    /// 取得桌遊戲
    /// </summary>
    /// <param name="vGameType"></param>
    /// <param name="vMsg"></param>
    /// <returns></returns>
    IEnumerator Rcv_TableGameInfo(int vGameType, ByteArrayBuffer vMsg)
    {
        // The error byte is read when the coroutine first runs, which is right away when
        // StartCoroutine is called.
        byte vErr = vMsg.ReadByte();
        if (vErr == 0)
        {
            // If the select screen is already open, it gets the data at once with no frame wait.
            TUI_TableSelect vUI = (TUI_TableSelect)GameInfo.UIMgr.GetUI(eUI.TableSelect);
            if (vUI == null)
            {
                // The screen is opened with the game kind so it can set itself up for that game.
                GameInfo.UIMgr.OpenUI<rUI_TableSelect>(eUI.TableSelect, new rUI_TableSelect(vGameType));
                // The loop polls once per frame until GetUI returns the screen and InitFinish is
                // true. Rcv_TableInfo must not run on a screen that has not finished initializing.
                while (true)
                {
                    vUI = (TUI_TableSelect)GameInfo.UIMgr.GetUI(eUI.TableSelect);
                    if (vUI != null && vUI.InitFinish)
                        break;
                    yield return new WaitForEndOfFrame();
                }
            }
            // vMsg is positioned after the error byte; Rcv_TableInfo reads the table entries for
            // vGameType from there.
            vUI.Rcv_TableInfo(vMsg, vGameType);
        }
        else
        {
            // The range check means an error code with no entry in TableGameErrMsg2 shows no
            // message at all.
            if (vErr < Const_Common.TableGameErrMsg2.Length)
            {
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(Const_Common.TableGameErrMsg2[vErr])));
            }
        }
    }
    /// <summary>
    /// Entry flow: read the error byte; on success read table and seat IDs, work out bet limits,
    /// clear the UI, open the game screen and record the game kind. On failure, control passes to
    /// ShowInToTableGameErrMsg.
    /// </summary>
    public void Rcv_IntoTableInfo(ByteArrayBuffer vMsg, int vGameType)
    {
        byte vErr = vMsg.ReadByte();
        if (vErr == 0)
        {
            // Table and seat IDs must be read in this order, straight after the error byte.
            byte vTableID = vMsg.ReadByte();    //桌號
            byte vSeatID = vMsg.ReadByte();     //座號
            rUI_BoardGameData vData = new rUI_BoardGameData(vTableID, vSeatID);
            // The first switch only fills in bet limits. SicBo matches none of its cases, so for
            // SicBo vData keeps the values from its constructor and SetBoardGameChip is not
            // called.
            switch (vGameType)
            {
                case Const_Common.GAMEKIND_BackJack: 
                case Const_Common.GAMEKIND_Baccarat: 
                case Const_Common.GAMEKIND_NiuNiu:
                    TUI_TableSelect vUIB = (TUI_TableSelect)GameInfo.UIMgr.GetUI(eUI.TableSelect);
                    // A table ID of 0 skips the lookup, as does a closed select screen. In that
                    // case the limits stay as the constructor set them, but SetBoardGameChip still
                    // runs with them.
                    if (vUIB != null && vTableID != 0)
                    {
                        for (int i = 0; i < vUIB.Info.Count; ++i)
                        {
                            // The first entry whose TableID matches supplies MinBetCoin,
                            // MaxBetCoin and LimitMaxBet; the break stops at that first match.
                            if (vTableID == vUIB.Info[i].TableID)
                            {
                                vData.MinBetCoin = vUIB.Info[i].MinBetCoin;
                                vData.MaxBetCoin = vUIB.Info[i].MaxBetCoin;
                                vData.LimitMaxBet = vUIB.Info[i].LimitMaxBet;
                                break;
                            }
                        }
                    }
                    // The chip set is built from the min and max bets of this table, so it must be
                    // set before the game screen opens below.
                    Const_BetChip.SetBoardGameChip(vData.MinBetCoin, vData.MaxBetCoin);
                    break;
                case Const_Common.GAMEKIND_HorseRace:
                    //20 = 賽馬
                    TUI_HorseRaceSelect vUIBall = (TUI_HorseRaceSelect)GameInfo.UIMgr.GetUI(eUI.HorseRaceSelect);
                    // Horse race limits come from the horse race select screen and its
                    // MinBet/MaxBet fields, not from TableSelect.
                    if (vUIBall != null && vTableID != 0)
                    {
                        for (int i = 0; i < vUIBall.Info.Count; ++i)
                        {
                            if (vTableID == vUIBall.Info[i].TableID)
                            {
                                vData.MinBetCoin = vUIBall.Info[i].MinBet;
                                vData.MaxBetCoin = vUIBall.Info[i].MaxBet;
                                vData.LimitMaxBet = vUIBall.Info[i].LimitMaxBet;
                                break;
                            }
                        }
                    }
                    // Same chip setup as the card games, using the horse race limits.
                    Const_BetChip.SetBoardGameChip(vData.MinBetCoin, vData.MaxBetCoin);
                    break;
            }
            // All UI is reset before the game screen opens. This is why the select screen is read
            // above first and not afterwards.
            GameInfo.UIMgr.ResetALL(0);
            // The second switch picks the screen to open. Every screen gets the same vData except
            // horse race, which gets a wrapper.
            switch (vGameType)
            {
                case Const_Common.GAMEKIND_BackJack:
                    GameInfo.UIMgr.OpenUI<rUI_BoardGameData>(eUI.BlackJack, vData);
                    break;
                case Const_Common.GAMEKIND_Baccarat:
                    GameInfo.UIMgr.OpenUI<rUI_BoardGameData>(eUI.Baccarat, vData);
                    break;
                case Const_Common.GAMEKIND_SicBo:
                    GameInfo.UIMgr.OpenUI<rUI_BoardGameData>(eUI.SicBo, vData);
                    break;
                case Const_Common.GAMEKIND_NiuNiu:
                    GameInfo.UIMgr.OpenUI<rUI_BoardGameData>(eUI.NiuNiu, vData);
                    break;
                // For the Fish kind no screen is opened here, but LastGame and the top bar icon
                // are still updated below.
                case Const_Common.GAMEKIND_Fish:
                    break;
                case Const_Common.GAMEKIND_RedDog:
                    //15 = 射龍門
                    GameInfo.UIMgr.OpenUI<rUI_BoardGameData>(eUI.RedDog, vData);
                    break;
                case Const_Common.GAMEKIND_HorseRace:
                    // Horse race also receives vMsg itself, positioned after the seat ID, so its
                    // screen can read the rest of the entry payload.
                    rHorseRaceIntoData vInfo = new rHorseRaceIntoData();
                    vInfo.GameData = vData;
                    vInfo.Msg = vMsg;
                    GameInfo.UIMgr.OpenUI<rHorseRaceIntoData>(eUI.HorseRace, vInfo);
                    break;
            }
            // LastGame is set on every successful entry, including kinds that match no case in the
            // second switch.
            GameInfo.GameMgr.LastGame = vGameType;
            Const_Common.SetTopBarIcon(1);
        }
        else
            ShowInToTableGameErrMsg(vErr, vGameType);
    }
    /// <summary>
    /// 進入桌遊戲錯誤訊息
    /// </summary>
    /// <param name="vErr"></param>
    void ShowInToTableGameErrMsg(byte vErr, int vGameType)
    {
        // Codes 2 and 4 show a modal message and also close the table select screen, so the player
        // leaves the list.
        if (vErr == 2 || vErr == 4)
        {
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(Const_Common.TableGameErrMsg1[vErr])));
            GameInfo.UIMgr.CloseUI(eUI.TableSelect);
        }
        else if (vErr == 6)
        {
            // Code 6 depends on VIP level: at level 0 only a bubble appears, and any higher level
            // opens a dialog with buttons.
            if (GameInfo.RoleMgr.VIPLevel == 0)
                GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Common.TableGameErrMsg1[vErr]), "[FFFF00]", 1f);
            else
            {
                // The dialog always names the VIP level at index 4 of VIPNAME, whatever the
                // player's current level is.
                ushort vNextVipLevel = 4;
                string vContent = Const_Common.GetDataString(60004) + "「" + Const_Common.GetDataString(Const_Common.VIPNAME[vNextVipLevel]) + "」?";
                // The dialog is given title string 60003, the content built above, the cancel and
                // guide-VIP button constants, and the label strings 40001 and 60007.
                GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>(eUI.HaveBtnMsg, new rUI_HaveBtnMsg(Const_Common.GetDataString(60003), vContent, 0, Const_Common.Button_Cancel_HaveBtnMsg, Const_Common.Button_GuideVIP, Const_Common.GetDataString(40001), Const_Common.GetDataString(60007)));
            }
        }
        else 
        {
            // Other codes are shown only when they fall inside TableGameErrMsg1; out-of-range
            // codes produce no message.
            if (vErr < Const_Common.TableGameErrMsg1.Length)
                GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Common.TableGameErrMsg1[vErr]), "[FFFF00]", 1f);
        }
    }
    /// <summary>
    /// 23 = 泰好玩女郎
    /// 4 = 離開泰好玩女郎
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_023_004(ByteArrayBuffer vMsg)
    {
        // The TSGirls slot handlers follow the same pattern as the Ocean slot ones: read the error
        // byte first, then check the UI, then forward on 0.
        byte vErr = vMsg.ReadByte();

        TUI_TSGirlsSlot UI = (TUI_TSGirlsSlot)GameInfo.UIMgr.GetUI(eUI.TsGirlsSlot);
        if (UI == null)
            return;
        if (UI.Slot == null)
            return;

        if (0 == vErr)
            UI.Slot.Rcv_Quit(vMsg);
    }
    /// <summary>
    /// 23 = 泰好玩女郎
    /// 5 = 泰好玩女郎 startup
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_023_005(ByteArrayBuffer vMsg)
    {
        // Unlike the Ocean startup, this payload is read without decompression.
        byte vErr = vMsg.ReadByte();

        TUI_TSGirlsSlot UI = (TUI_TSGirlsSlot)GameInfo.UIMgr.GetUI(eUI.TsGirlsSlot);
        if (UI == null)
            return;
        if (UI.Slot == null)
            return;

        if (0 == vErr)
            UI.Slot.Rcv_Startup(vMsg);
        else
        {
            // Code 8 shows message 60009, stops auto spin and goes to IDLE, in that order,
            // matching the Ocean handler.
            if (8 == vErr)
            {
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60009)));
                UI.Slot.DoSetStopAuto();
                // The stage enum comes from Const_TSGs, not from Const_Ocean.
                UI.Slot.Stage = Const_TSGs.SlotStage.IDLE;
            }
            else if (3 == vErr)
                UI.Slot.Send_SupplyStopdown();
            else
                UI.Slot.Stage = Const_TSGs.SlotStage.IDLE;
        }
    }
    /// <summary>
    /// 23 = 泰好玩女郎
    /// 6 = 泰好玩女郎 stopdown
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_023_006(ByteArrayBuffer vMsg)
    {
        // Stopdown is dropped if the screen is gone; nothing is logged, unlike the Ocean stopdown
        // handler.
        byte vErr = vMsg.ReadByte();

        TUI_TSGirlsSlot UI = (TUI_TSGirlsSlot)GameInfo.UIMgr.GetUI(eUI.TsGirlsSlot);
        if (UI == null)
            return;
        if (UI.Slot == null)
            return;

        // Rcv_Stopdown gets the payload positioned just past the error byte, and only when that
        // byte is 0.
        if (0 == vErr)
            UI.Slot.Rcv_Stopdown(vMsg);
    }
    /// <summary>
    /// 23 = 泰好玩女郎
    /// 7 = 接收金幣變更
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_023_007(ByteArrayBuffer vMsg)
    {
        TUI_TSGirlsSlot UI = (TUI_TSGirlsSlot)GameInfo.UIMgr.GetUI(eUI.TsGirlsSlot);
        if (UI == null)
            return;
        if (UI.Slot == null)
            return;
        // Coin changes have no error byte and are forwarded whole.
        UI.Slot.Rcv_ChangeCoin(vMsg);
    }
    /// <summary>
    /// 23 = 泰好玩女郎
    /// 9 = 泰好玩女郎 Keep
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_023_009(ByteArrayBuffer vMsg)
    {
        // Keep is forwarded only on error 0.
        byte vErr = vMsg.ReadByte();

        TUI_TSGirlsSlot UI = (TUI_TSGirlsSlot)GameInfo.UIMgr.GetUI(eUI.TsGirlsSlot);
        if (UI == null)
            return;
        if (UI.Slot == null)
            return;

        if (0 == vErr)
            UI.Slot.Rcv_Keep(vMsg);
    }
    /// <summary>
    /// 23 = 泰好玩女郎
    /// 10 = 進入遊戲
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_023_010(ByteArrayBuffer vMsg)
    {
        // Entry failures return before the UI lookup, and no debug log is written on success here.
        int vRet = vMsg.ReadByte();
        if (vRet != 0)
            return;

        TUI_TSGirlsSlot UI = (TUI_TSGirlsSlot)GameInfo.UIMgr.GetUI(eUI.TsGirlsSlot);
        if (UI == null)
            return;
        if (UI.Slot == null)
            return;
        // DoInto parses the rest of the payload after the result byte.
        UI.Slot.DoInto(vMsg);
    }
    /// <summary>
    /// 24 = 百花亂
    /// 4 = 離開百花亂
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_024_004(ByteArrayBuffer vMsg)
    {
        // The Flower slot quit uses the same ordering as the other slots.
        byte vErr = vMsg.ReadByte();

        TUI_FlowerSlot UI = (TUI_FlowerSlot)GameInfo.UIMgr.GetUI(eUI.FlowerSlot);
        if (UI == null)
            return;
        if (UI.Slot == null)
            return;

        if (0 == vErr)
            UI.Slot.Rcv_Quit(vMsg);
    }
    /// <summary>
    /// 24 = 百花亂
    /// 5 = 百花亂 startup
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_024_005(ByteArrayBuffer vMsg)
    {
        // The startup error byte is read without decompression, the same as the TSGirls slot.
        byte vErr = vMsg.ReadByte();

        TUI_FlowerSlot UI = (TUI_FlowerSlot)GameInfo.UIMgr.GetUI(eUI.FlowerSlot);
        if (UI == null)
            return;
        if (UI.Slot == null)
            return;

        if (0 == vErr)
            UI.Slot.Rcv_Startup(vMsg);
        else
        {
            // Every nonzero code is written to the debug log before any code-specific handling.
            GameInfo.DebugMsg("Rcv 024 005 Err: " + vErr);
            // Code 9 only shows message 60011; the slot state is left as it is.
            if (9 == vErr)
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60011)));
            else if (8 == vErr)
            {
                // Code 8 stops auto spin and sets Status back to BET, where the other two slots
                // set a stage to IDLE.
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60009)));
                UI.Slot.DoSetStopAuto();
                UI.Slot.Status = eFlowerStatus.BET;
            }
            else if (3 == vErr)
                UI.Slot.Send_SupplyStopdown();
        }
    }
}
