/*
 * Routes server replies for several slot machines, a push-dots table game, transfers, the safe-box
 * login, login prizes, the shop, and player data to the client screens that handle them. Each Rcv_
 * method takes the message buffer and reads the header values it needs, often a leading status
 * byte. It then looks up the open screen through GameInfo.UIMgr and passes the same buffer on, so
 * the handler keeps reading from where this code stopped. If the screen or its inner game object
 * is missing, the message is dropped without any notice. Failures either show a popup or yellow
 * bubble text looked up by id, or are only logged.
 */
using System.Collections;
using UnityEngine;
using LanmeLor.Memory;

/// <summary>
/// 用於處理所有需要從Server Protocol進Client端的內容處理
/// </summary>
public partial class TProtocolMgr
{
#region 戰士菠菜機動作
    /// <summary>
    /// Reads the stop result byte first. Status 0 passes the buffer, now past that byte, to
    /// Slot.Rcv_Stopdown to parse the rest. Status 1 shows a popup with text 60012. Any other value
    /// is ignored.
    /// </summary>
    public void Rcv_032_006(ByteArrayBuffer vMsg)
    {
        byte vRet = vMsg.ReadByte();
        // A C# cast rather than 'as' is used, so a non-null screen of another type under
        // eUI.SouthSlot would throw here. The two null checks drop the message when the screen is
        // closed or its slot is not yet built.
        TUI_SouthSlot vUI = (TUI_SouthSlot)GameInfo.UIMgr.GetUI(eUI.SouthSlot);
        if (vUI == null) return;
        if (vUI.Slot == null) return;
        if (vRet == 0)
        {
            vUI.Slot.Rcv_Stopdown(vMsg);
        }
        else if (vRet == 1)
        {
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg ,new rUI_Msg(string.Empty, Const_Common.GetDataString(60012)));
        }

    }
    /// <summary>
    /// This message has no status byte, so the whole buffer is handed to the slot's coin-change
    /// handler.
    /// </summary>
    public void Rcv_032_007(ByteArrayBuffer vMsg)
    {
        TUI_SouthSlot vUI = (TUI_SouthSlot)GameInfo.UIMgr.GetUI(eUI.SouthSlot);
        if (vUI == null) return;
        if (vUI.Slot == null) return;

        vUI.Slot.Rcv_ChangeCoin(vMsg);
    }
    /// <summary>
    /// A nonzero result only reaches the debug log, so the player sees nothing when the keep
    /// request fails.
    /// </summary>
    public void Rcv_032_009(ByteArrayBuffer vMsg)
    {
        int vRet = (int)vMsg.ReadByte();
        TUI_SouthSlot vUI = (TUI_SouthSlot)GameInfo.UIMgr.GetUI(eUI.SouthSlot);
        if (vUI == null) return;
        if (vUI.Slot == null) return;
        if (vRet == 0)
        {
            vUI.Slot.Rcv_Keep(vMsg);
        }
        else
        {
            GameInfo.DebugMsg("Rcv 032 009 Err: " + vRet);
        }
    }
    /// <summary>
    /// The result is checked before the screen lookup, so a failed entry returns before anything
    /// else is touched. On 0, DoInto reads the entry data that follows the status byte.
    /// </summary>
    public void Rcv_032_010(ByteArrayBuffer vMsg)
    {
        int vRet = (int)vMsg.ReadByte();
        if (vRet != 0) return;
        TUI_SouthSlot vUI = (TUI_SouthSlot)GameInfo.UIMgr.GetUI(eUI.SouthSlot);
        if (vUI == null) return;
        if (vUI.Slot == null) return;

        vUI.Slot.DoInto(vMsg);
        Debug.Log("Enter Slot OK");
    }
    public void Rcv_032_017(ByteArrayBuffer vMsg)
    {
        TUI_SouthSlot vUI = (TUI_SouthSlot)GameInfo.UIMgr.GetUI(eUI.SouthSlot);
        if (vUI == null) return;
        if (vUI.Slot == null) return;

        vUI.Slot.Rcv_UpdataSlotData(vMsg);
    }
#endregion
#region 推筒仔(推池子)
    /// <summary>
    /// Reads the table entry reply in a fixed order: result byte, ushort game, four ints, ushort
    /// min bet, ushort max bet, and int total money. On success that is 1+2+16+2+2+4 = 27 bytes.
    /// Changing the read order would shift every later field.
    /// </summary>
    public void Rcv_033_001(ByteArrayBuffer vMsg)
    {
        byte vResult = vMsg.ReadByte();
        // Any nonzero result shows the entry error for game 17 and returns before the table data
        // is read, so no screen change happens.
        if (vResult > 0)
        {
            ShowInToTableGameErrMsg(vResult, 17);
            return;
        }

        ushort iGame = vMsg.ReadUShort();
        int[] iDots = new int[4];
        for (int i = 0; i < iDots.Length; i++)
        {
            iDots[i] = vMsg.ReadInt();
        }
        ushort iMinBet = vMsg.ReadUShort();
        ushort iMaxBet = vMsg.ReadUShort();
        int iTotalMoney = vMsg.ReadInt();
        rUI_PushDotsData vData = new rUI_PushDotsData(iGame, iDots, iMinBet, iMaxBet, iTotalMoney);
        // The bet range is stored before the screens are reset and the table opens, so code run by
        // those calls that reads the chip setup sees the new min and max. For example, 10 and 500
        // set the board chips to that range.
        Const_BetChip.SetBoardGameChip(iMinBet, iMaxBet);
        // The reset runs before OpenUI. Reversing the two calls would let the reset act on the
        // screen that was just opened.
        GameInfo.UIMgr.ResetALL(0, eUI.None);
        GameInfo.UIMgr.OpenUI<rUI_PushDotsData>(eUI.PushDots, vData);
        // Game 17 is recorded as the last game only on the success path, after the table screen is
        // open.
        GameInfo.GameMgr.LastGame = 17;
    }
    /// <summary>
    /// This and the following 033 handlers are plain forwarders. Each needs both the TUI_PushDots
    /// screen and its PushDots object, and passes the untouched buffer to one handler on that
    /// object.
    /// </summary>
    public void Rcv_033_002(ByteArrayBuffer vMsg)
    {
        TUI_PushDots vUI = (TUI_PushDots)GameInfo.UIMgr.GetUI(eUI.PushDots);
        if (vUI == null) return;
        if (vUI.PushDots == null) return;
        vUI.PushDots.Rcv_BetResult(vMsg);
    }
    public void Rcv_033_003(ByteArrayBuffer vMsg)
    {
        TUI_PushDots vUI = (TUI_PushDots)GameInfo.UIMgr.GetUI(eUI.PushDots);
        if (vUI == null) return;
        if (vUI.PushDots == null) return;
        vUI.PushDots.Rcv_Status(vMsg);
    }
    public void Rcv_033_004(ByteArrayBuffer vMsg)
    {
        TUI_PushDots vUI = (TUI_PushDots)GameInfo.UIMgr.GetUI(eUI.PushDots);
        if (vUI == null) return;
        if (vUI.PushDots == null) return;
        vUI.PushDots.Rcv_BankerInfo(vMsg);
    }
    public void Rcv_033_005(ByteArrayBuffer vMsg)
    {
        TUI_PushDots vUI = (TUI_PushDots)GameInfo.UIMgr.GetUI(eUI.PushDots);
        if (vUI == null) return;
        if (vUI.PushDots == null) return;
        vUI.PushDots.Rcv_OpenDoor(vMsg);
    }

    public void Rcv_033_010(ByteArrayBuffer vMsg)
    {
        TUI_PushDots vUI = (TUI_PushDots)GameInfo.UIMgr.GetUI(eUI.PushDots);
        if (vUI == null) return;
        if (vUI.PushDots == null) return;
        vUI.PushDots.Rcv_Quit(vMsg);
    }
    public void Rcv_033_015(ByteArrayBuffer vMsg)
    {
        TUI_PushDots vUI = (TUI_PushDots)GameInfo.UIMgr.GetUI(eUI.PushDots);
        if (vUI == null) return;
        if (vUI.PushDots == null) return;
        vUI.PushDots.Rcv_ChipClear(vMsg);
    }
    public void Rcv_033_016(ByteArrayBuffer vMsg)
    {
        TUI_PushDots vUI = (TUI_PushDots)GameInfo.UIMgr.GetUI(eUI.PushDots);
        if (vUI == null) return;
        if (vUI.PushDots == null) return;
        vUI.PushDots.Rcv_ChipContinue(vMsg);
    }
    public void Rcv_033_017(ByteArrayBuffer vMsg)
    {
        TUI_PushDots vUI = (TUI_PushDots)GameInfo.UIMgr.GetUI(eUI.PushDots);
        if (vUI == null) return;
        if (vUI.PushDots == null) return;
        vUI.PushDots.Rcv_ChangeCoin(vMsg);
    }
    public void Rcv_033_018(ByteArrayBuffer vMsg)
    {
        // The table info is not read here. The buffer goes to the Rcv_TableGameInfo coroutine with
        // game 17, which runs on the coroutine manager instead of inside this call.
        GameInfo.CoroutineMgr.StartCoroutine(Rcv_TableGameInfo(17, vMsg));
    }
#endregion

#region 哈啦拉Q 動作
    /// <summary>
    /// There is no status byte and no inner-object check. The sub-command number, here 4, is passed
    /// with the buffer so one Rcv_HulaSlot method serves messages 035_004 through 035_010.
    /// </summary>
    public void Rcv_035_004(ByteArrayBuffer vMsg)
    {
        TUI_HulaSlot vUI = (TUI_HulaSlot)GameInfo.UIMgr.GetUI(eUI.HulaSlot);
        if (vUI == null) return;
        vUI.Rcv_HulaSlot(4, vMsg);
    }
    public void Rcv_035_005(ByteArrayBuffer vMsg)
    {
        TUI_HulaSlot vUI = (TUI_HulaSlot)GameInfo.UIMgr.GetUI(eUI.HulaSlot);
        if (vUI == null) return;
        vUI.Rcv_HulaSlot(5, vMsg);
    }
    public void Rcv_035_006(ByteArrayBuffer vMsg)
    {
        TUI_HulaSlot vUI = (TUI_HulaSlot)GameInfo.UIMgr.GetUI(eUI.HulaSlot);
        if (vUI == null) return;
        vUI.Rcv_HulaSlot(6, vMsg);
    }
    public void Rcv_035_007(ByteArrayBuffer vMsg)
    {
        TUI_HulaSlot vUI = (TUI_HulaSlot)GameInfo.UIMgr.GetUI(eUI.HulaSlot);
        if (vUI == null) return;
        vUI.Rcv_HulaSlot(7, vMsg);
    }
    public void Rcv_035_008(ByteArrayBuffer vMsg)
    {
        TUI_HulaSlot vUI = (TUI_HulaSlot)GameInfo.UIMgr.GetUI(eUI.HulaSlot);
        if (vUI == null) return;
        vUI.Rcv_HulaSlot(8, vMsg);
    }
    public void Rcv_035_009(ByteArrayBuffer vMsg)
    {
        TUI_HulaSlot vUI = (TUI_HulaSlot)GameInfo.UIMgr.GetUI(eUI.HulaSlot);
        if (vUI == null) return;
        vUI.Rcv_HulaSlot(9, vMsg);
    }
    public void Rcv_035_010(ByteArrayBuffer vMsg)
    {
        TUI_HulaSlot vUI = (TUI_HulaSlot)GameInfo.UIMgr.GetUI(eUI.HulaSlot);
        if (vUI == null) return;
        vUI.Rcv_HulaSlot(10, vMsg);
    }
    #endregion

#region 英雄機動作
    /// <summary>
    /// Table and seat are read only to move the cursor to the flag byte. The error text comes from
    /// HEROPROTOCOLERRMSG at row ERR_SYSTEM and column flag; for example, flag 2 uses [ERR_SYSTEM,
    /// 2]. That text is logged for every flag, including 0, but the popup appears only when the
    /// flag is nonzero.
    /// </summary>
    public void Rcv_037_003(ByteArrayBuffer vMsg)
    {
        ushort iTable = vMsg.ReadUShort();
        ushort iSeat = vMsg.ReadUShort();
        int flag = (int)vMsg.ReadByte();
        GameInfo.DebugMsg("Rcv 037 003 Err: " + Const_Common.GetDataString(Const_Hero.HEROPROTOCOLERRMSG[Const_Hero.ERR_SYSTEM, flag]));
        if (flag != 0)
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(Const_Hero.HEROPROTOCOLERRMSG[Const_Hero.ERR_SYSTEM, flag])));
    }
    /// <summary>
    /// On 0 the slot parses the quit data. Otherwise both the raw code and its text from the
    /// ERR_QUITTABLE row are logged, and no popup is shown.
    /// </summary>
    public void Rcv_037_004(ByteArrayBuffer vMsg)
    {
        int vRet = (int)vMsg.ReadByte();
        TUI_NewHeroSlot vUI = (TUI_NewHeroSlot)GameInfo.UIMgr.GetUI(eUI.HeroSlot);
        if (vUI == null) return;
        if (vUI.HeroSlot == null) return;
        if (vRet == 0)
        {
            vUI.HeroSlot.Rcv_Quit(vMsg);
        }
        else
        {
            GameInfo.DebugMsg("Rcv 037 004 Err: " + vRet);
            GameInfo.DebugMsg("Rcv 037 004 Err: " + Const_Common.GetDataString(Const_Hero.HEROPROTOCOLERRMSG[Const_Hero.ERR_QUITTABLE, vRet]));
        }
    }
    /// <summary>
    /// Handles the spin start reply. Code 9 shows text 60011. Code 8 shows text 60009, stops auto
    /// play, and puts the slot back in the Bet stage. Other nonzero codes do nothing. Only 0 lets
    /// Rcv_Startup read the spin data.
    /// </summary>
    public void Rcv_037_005(ByteArrayBuffer vMsg)
    {
        byte vRet = vMsg.ReadByte();
        TUI_NewHeroSlot vUI = (TUI_NewHeroSlot)GameInfo.UIMgr.GetUI(eUI.HeroSlot);
        if (vUI == null) return;
        if (vUI.HeroSlot == null) return;
        if (vRet != 0)
        {
            if (vRet == 9)
            {
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg ,new rUI_Msg(string.Empty, Const_Common.GetDataString(60011)));
            }
            else if (vRet == 8)
            {
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg ,new rUI_Msg(string.Empty, Const_Common.GetDataString(60009)));
                vUI.HeroSlot.DoSetStopAuto();
                vUI.HeroSlot.Stage = eHeroSlotStage.Bet;
            }
        }
        else
        {
            vUI.HeroSlot.Rcv_Startup(vMsg);
        }
    }
    public void Rcv_037_006(ByteArrayBuffer vMsg)
    {
        // Same scheme as the other stop replies: 0 parses, 1 shows text 60012, and any other value
        // is ignored.
        int vRet = (int)vMsg.ReadByte();
        TUI_NewHeroSlot vUI = (TUI_NewHeroSlot)GameInfo.UIMgr.GetUI(eUI.HeroSlot);
        if (vUI == null) return;
        if (vUI.HeroSlot == null) return;
        if (vRet == 0)
        {
            vUI.HeroSlot.Rcv_Stopdown(vMsg);
        }
        else if (vRet == 1)
        {
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg ,new rUI_Msg(string.Empty, Const_Common.GetDataString(60012)));
        }
    }
    /// <summary>
    /// The remaining 037 handlers each need the TUI_NewHeroSlot screen and its HeroSlot object
    /// before passing the buffer on.
    /// </summary>
    public void Rcv_037_007(ByteArrayBuffer vMsg)
    {
        TUI_NewHeroSlot vUI = (TUI_NewHeroSlot)GameInfo.UIMgr.GetUI(eUI.HeroSlot);
        if (vUI == null) return;
        if (vUI.HeroSlot == null) return;

        vUI.HeroSlot.Rcv_ChangeCoin(vMsg);
    }
    public void Rcv_037_008(ByteArrayBuffer vMsg)
    {
        TUI_NewHeroSlot vUI = (TUI_NewHeroSlot)GameInfo.UIMgr.GetUI(eUI.HeroSlot);
        if (vUI == null) return;
        if (vUI.HeroSlot == null) return;

        vUI.HeroSlot.Rcv_GetPrizeMoney(vMsg);
    }
    public void Rcv_037_009(ByteArrayBuffer vMsg)
    {
        // Nonzero keep results are only logged.
        int vRet = (int)vMsg.ReadByte();
        TUI_NewHeroSlot vUI = (TUI_NewHeroSlot)GameInfo.UIMgr.GetUI(eUI.HeroSlot);
        if (vUI == null) return;
        if (vUI.HeroSlot == null) return;
        if (vRet == 0)
        {
            vUI.HeroSlot.Rcv_Keep(vMsg);
        }
        else
        {
            GameInfo.DebugMsg("Rcv 037 009 Err: " + vRet);
        }
    }
    public void Rcv_037_010(ByteArrayBuffer vMsg)
    {
        // Same as the other entry replies, except that no "Enter Slot OK" line is written.
        int vRet = (int)vMsg.ReadByte();
        if (vRet != 0) return;
        TUI_NewHeroSlot vUI = (TUI_NewHeroSlot)GameInfo.UIMgr.GetUI(eUI.HeroSlot);
        if (vUI == null) return;
        if (vUI.HeroSlot == null) return;

        vUI.HeroSlot.DoInto(vMsg);
    }
    public void Rcv_037_017(ByteArrayBuffer vMsg)
    {
        TUI_NewHeroSlot vUI = (TUI_NewHeroSlot)GameInfo.UIMgr.GetUI(eUI.HeroSlot);
        if (vUI == null) return;
        if (vUI.HeroSlot == null) return;

        vUI.HeroSlot.Rcv_UpdataSlotData(vMsg);
    }
   
    #endregion

#region 瑪利歐菠菜機動作
    public void Rcv_038_004(ByteArrayBuffer vMsg)
    {
        // Only a 0 result lets the slot read the quit data. Any other code is dropped with no log
        // or popup.
        byte vRet = vMsg.ReadByte();
        TUI_JokerSlot vUI = (TUI_JokerSlot)GameInfo.UIMgr.GetUI(eUI.JokerSlot);
        if (vUI == null) return;
        if (vUI.Slot == null) return;
        if (vRet == 0)
        {
            vUI.Slot.Rcv_Quit(vMsg);
        }
    }
    public void Rcv_038_005(ByteArrayBuffer vMsg)
    {
        // Every nonzero start code is logged before it is handled. Codes 9 and 8 behave as in the
        // hero slot, with 8 setting Status to BET. Code 3 instead calls Send_SupplyStopdown on the
        // slot. Other codes go no further than the log.
        byte vRet = vMsg.ReadByte();
        TUI_JokerSlot vUI = (TUI_JokerSlot)GameInfo.UIMgr.GetUI(eUI.JokerSlot);
        if (vUI == null) return;
        if (vUI.Slot == null) return;
        if (vRet != 0)
        {
            GameInfo.DebugMsg("Rcv 038 005 Err: " + vRet);
            if (vRet == 9)
            {
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg ,new rUI_Msg(string.Empty, Const_Common.GetDataString(60011)));
            }
            else if (vRet == 8)
            {
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg ,new rUI_Msg(string.Empty, Const_Common.GetDataString(60009)));
                vUI.Slot.DoSetStopAuto();
                vUI.Slot.Status = eJokerStatus.BET;
            }
            else if(vRet == 3)
            {
                vUI.Slot.Send_SupplyStopdown();
            }
        }
        else
        {
            vUI.Slot.Rcv_Startup(vMsg);
        }
    }
    public void Rcv_038_006(ByteArrayBuffer vMsg)
    {
        // Stop reply: 0 parses, 1 shows text 60012, and any other value is ignored.
        byte vRet = vMsg.ReadByte();
        TUI_JokerSlot vUI = (TUI_JokerSlot)GameInfo.UIMgr.GetUI(eUI.JokerSlot);
        if (vUI == null) return;
        if (vUI.Slot == null) return;
        if (vRet == 0)
        {
            vUI.Slot.Rcv_Stopdown(vMsg);
        }
        else if (vRet == 1)
        {
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg ,new rUI_Msg(string.Empty, Const_Common.GetDataString(60012)));
        }
    }
    public void Rcv_038_007(ByteArrayBuffer vMsg)
    {
        // Coin change has no status byte, so the buffer goes to the slot as received.
        TUI_JokerSlot vUI = (TUI_JokerSlot)GameInfo.UIMgr.GetUI(eUI.JokerSlot);
        if (vUI == null) return;
        if (vUI.Slot == null) return;
        vUI.Slot.Rcv_ChangeCoin(vMsg);
    }
    public void Rcv_038_009(ByteArrayBuffer vMsg)
    {
        // Nonzero keep results only reach the debug log.
        int vRet = (int)vMsg.ReadByte();
        TUI_JokerSlot vUI = (TUI_JokerSlot)GameInfo.UIMgr.GetUI(eUI.JokerSlot);
        if (vUI == null) return;
        if (vUI.Slot == null) return;
        if (vRet == 0)
        {
            vUI.Slot.Rcv_Keep(vMsg);
        }
        else
        {
            GameInfo.DebugMsg("Rcv 038 009 Err: " + vRet);
        }
    }
    public void Rcv_038_010(ByteArrayBuffer vMsg)
    {
        // The entry status is checked before the TUI_JokerSlot lookup. On 0, DoInto reads the rest
        // of the buffer.
        int vRet = (int)vMsg.ReadByte();
        if (vRet != 0) return;
        TUI_JokerSlot vUI = (TUI_JokerSlot)GameInfo.UIMgr.GetUI(eUI.JokerSlot);
        if (vUI == null) return;
        if (vUI.Slot == null) return;

        vUI.Slot.DoInto(vMsg);
        Debug.Log("Enter Slot OK");
    }
    public void Rcv_038_017(ByteArrayBuffer vMsg)
    {
        // Slot data updates need both the screen and its Slot before the buffer is passed on.
        TUI_JokerSlot vUI = (TUI_JokerSlot)GameInfo.UIMgr.GetUI(eUI.JokerSlot);
        if (vUI == null) return;
        if (vUI.Slot == null) return;

        vUI.Slot.Rcv_UpdataSlotData(vMsg);
    }
#endregion
#region 牛牛機動作
#region SpaceWeb
    public void Rcv_042_004(ByteArrayBuffer vMsg)
    {
        // The 042 handlers follow the same steps as the 038 ones, using the TUI_MowCowSLot screen
        // and the eMowCowStatus stage values. A nonzero quit result is dropped silently.
        byte vRet = vMsg.ReadByte();
        TUI_MowCowSLot vUI = (TUI_MowCowSLot)GameInfo.UIMgr.GetUI(eUI.MowCowSlot);
        if (vUI == null) return;
        if (vUI.Slot == null) return;
        if (vRet == 0)
        {
            vUI.Slot.Rcv_Quit(vMsg);
        }
    }
    public void Rcv_042_005(ByteArrayBuffer vMsg)
    {
        // Code 8 resets Status to eMowCowStatus.BET after stopping auto play. Code 3 calls
        // Send_SupplyStopdown. Every nonzero code is logged first.
        byte vRet = vMsg.ReadByte();
        TUI_MowCowSLot vUI = (TUI_MowCowSLot)GameInfo.UIMgr.GetUI(eUI.MowCowSlot);
        if (vUI == null) return;
        if (vUI.Slot == null) return;
        if (vRet != 0)
        {
            GameInfo.DebugMsg("Rcv 032 005 Err: " + vRet);
            if (vRet == 9)
            {
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg ,new rUI_Msg(string.Empty, Const_Common.GetDataString(60011)));
            }
            else if (vRet == 8)
            {
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg ,new rUI_Msg(string.Empty, Const_Common.GetDataString(60009)));
                vUI.Slot.DoSetStopAuto();
                vUI.Slot.Status = eMowCowStatus.BET;
            }
            else if(vRet == 3)
            {
                vUI.Slot.Send_SupplyStopdown();
            }
        }
        else
        {
            vUI.Slot.Rcv_Startup(vMsg);
        }
    }
    public void Rcv_042_006(ByteArrayBuffer vMsg)
    {
        // Stop reply: 0 parses and 1 shows text 60012.
        byte vRet = vMsg.ReadByte();
        TUI_MowCowSLot vUI = (TUI_MowCowSLot)GameInfo.UIMgr.GetUI(eUI.MowCowSlot);
        if (vUI == null) return;
        if (vUI.Slot == null) return;
        if (vRet == 0)
        {
            vUI.Slot.Rcv_Stopdown(vMsg);
        }
        else if (vRet == 1)
        {
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg ,new rUI_Msg(string.Empty, Const_Common.GetDataString(60012)));
        }
    }
    public void Rcv_042_007(ByteArrayBuffer vMsg)
    {
        TUI_MowCowSLot vUI = (TUI_MowCowSLot)GameInfo.UIMgr.GetUI(eUI.MowCowSlot);
        if (vUI == null) return;
        if (vUI.Slot == null) return;

        vUI.Slot.Rcv_ChangeCoin(vMsg);
    }
    public void Rcv_042_009(ByteArrayBuffer vMsg)
    {
        // A failed keep result is only logged, under the text shown here.
        int vRet = (int)vMsg.ReadByte();
        TUI_MowCowSLot vUI = (TUI_MowCowSLot)GameInfo.UIMgr.GetUI(eUI.MowCowSlot);
        if (vUI == null) return;
        if (vUI.Slot == null) return;
        if (vRet == 0)
        {
            vUI.Slot.Rcv_Keep(vMsg);
        }
        else
        {
            GameInfo.DebugMsg("Rcv 032 009 Err: " + vRet);
        }
    }
    public void Rcv_042_010(ByteArrayBuffer vMsg)
    {
        // A nonzero entry result returns before the screen lookup. A successful entry is logged
        // after DoInto.
        int vRet = (int)vMsg.ReadByte();
        if (vRet != 0) return;
        TUI_MowCowSLot vUI = (TUI_MowCowSLot)GameInfo.UIMgr.GetUI(eUI.MowCowSlot);
        if (vUI == null) return;
        if (vUI.Slot == null) return;

        vUI.Slot.DoInto(vMsg);
        Debug.Log("Enter Slot OK");
    }
    public void Rcv_042_017(ByteArrayBuffer vMsg)
    {
        // Forwards the slot data update when the screen and its Slot both exist.
        TUI_MowCowSLot vUI = (TUI_MowCowSLot)GameInfo.UIMgr.GetUI(eUI.MowCowSlot);
        if (vUI == null) return;
        if (vUI.Slot == null) return;

        vUI.Slot.Rcv_UpdataSlotData(vMsg);
    }
#endregion
#endregion

#region 角色相關
    public void Rcv_248_001(ByteArrayBuffer vMsg)
    {
        // Both 248 messages go to the same RoleMgr method. The second argument, 1 or 2, tells it
        // which of the two messages it is reading.
        GameInfo.RoleMgr.Update_EffortMark(vMsg, 1);
    }
    public void Rcv_248_002(ByteArrayBuffer vMsg)
    {
        GameInfo.RoleMgr.Update_EffortMark(vMsg, 2);
    }
    public void Rcv_248_003(ByteArrayBuffer vMsg)
    {
        // The message is two bytes, a position and then an item value, passed on as they are.
        byte vPos = vMsg.ReadByte();
        byte vItem = vMsg.ReadByte();
        GameInfo.RoleMgr.Rcv_ChangeItem(vPos, vItem);
    }
#endregion
#region 轉帳功能
    #region 轉帳伺服器結果訊息
    public void Rcv_239_001(ByteArrayBuffer vMsg)
    {
        // Result 0 shows a popup with TRANSFERMESSAGE[0]. Result 255 is checked before any table
        // lookup, so it shows the achievement message with text 60013 and never indexes the table.
        // Any other value, for example 3, shows TRANSFERMESSAGE[3] as a yellow bubble.
        byte vRet = vMsg.ReadByte();
        if (vRet == 0)//!< 轉移成功
        {
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg ,new rUI_Msg(string.Empty, Const_Common.GetDataString(Const_Common.TRANSFERMESSAGE[vRet])));
        }
        else if (vRet == 255)//255時秀連可領取成功結果
        {
            GameInfo.UIMgr.OpenUI<rUI_AchiveMsg>(eUI.AchiveMsg, new rUI_AchiveMsg(0, Const_Common.GetDataString(60013)));
        }
        else
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Common.TRANSFERMESSAGE[vRet]), "[FFFF00]");
        }
    }
#endregion
#endregion
#region 保險櫃功能
    public void Rcv_239_011(ByteArrayBuffer vMsg)
    {
        // On success the phone check screen is closed and a one-button box shows Keeper_Error[0].
        // The length guard only skips that box when the table is empty. Failures go through the
        // ShowKeeperError coroutine on CoroutineMgr.Mono, so an open box can finish first.
        byte vRet = vMsg.ReadByte();
        Debug.LogWarning(vRet);
        if (vRet == 0)//保險櫃登錄成功
        {
            GameInfo.UIMgr.CloseUI(eUI.PhoneAuth);
            if (vRet < Const_Common.Keeper_Error.Length)
                GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg(string.Empty, Const_Common.GetDataString(Const_Common.Keeper_Error[vRet]), Const_Common.GetDataString(40001), null, false, 5f, null));
        }
        else//如為錯誤訊息則秀出錯誤訊息
        {
            GameInfo.CoroutineMgr.Mono.StartCoroutine(ShowKeeperError(vRet));
        }
    }
    /// <summary>
    /// Takes the one-button box that is open now, if any, and checks it at the end of each frame
    /// until IsFinish is true. It then closes the box and shows the error text Keeper_Error[iErr]
    /// in a new one. This is needed because the error reuses the same eUI.OneBtnMsg id. When no box
    /// is open, the loop is skipped and the error shows at once.
    /// </summary>
    IEnumerator ShowKeeperError(byte iErr)
    {
        TUI_MsgBox vUI = (TUI_MsgBox)GameInfo.UIMgr.GetUI(eUI.OneBtnMsg);

        while (vUI != null)
        {
            if (vUI.IsFinish)
            {
                GameInfo.UIMgr.CloseUI(eUI.OneBtnMsg);
                break;
            }
            yield return new WaitForEndOfFrame();
        }
        GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg(string.Empty, Const_Common.GetDataString(Const_Common.Keeper_Error[iErr]), Const_Common.GetDataString(40001), null, false, 0f, null));
    }
    /// <summary>
    /// Reads an int keeper id and then a string in that order, and passes both to the GameMgr
    /// dialog.
    /// </summary>
    public void Rcv_239_012(ByteArrayBuffer vMsg)
    {
        Debug.LogWarning(111);
        int iKeeperID = vMsg.ReadInt();
        string sInputKeeperID = vMsg.ReadStringByByte();
        GameInfo.GameMgr.OpenKeeperMsgBox(iKeeperID, sInputKeeperID);
    }
    public void Rcv_239_013(ByteArrayBuffer vMsg)
    {
        // The first byte is either a count or the 255 marker. With 255, one id and name pair sets
        // the master name and leaves the keeper list as it is. Any other value clears the list and
        // then reads that many pairs; for example, 2 reads two id and name pairs and adds them in
        // order. A count of 0 just empties the list, and the largest list that can be sent is 254.
        byte vLen = vMsg.ReadByte();
        if (vLen == 255)
        {
            int iKeeperID = vMsg.ReadInt();
            string sKeeperName = vMsg.ReadStringByByte();
            GameInfo.RoleMgr.SetMasterName(iKeeperID, sKeeperName);
        }
        else
        {
            GameInfo.RoleMgr.ClearKeeper();
            for (int i = 0; i < vLen; i++)
            {
                int iKeeperID = vMsg.ReadInt();
                string sKeeperName = vMsg.ReadStringByByte();
                GameInfo.RoleMgr.AddKeeperName(iKeeperID, sKeeperName);
            }
        }
    }
#endregion
#region 登入獎賞
    public void Rcv_247_001(ByteArrayBuffer vMsg)
    {
        // The item byte is always read, but it is passed on only while the login prize screen is
        // open.
        byte vItem = vMsg.ReadByte();
        TUI_LoginPrize vUI = (TUI_LoginPrize)GameInfo.UIMgr.GetUI(eUI.LoginPrize);
        if (vUI != null)
        {
            vUI.Rcv_Request(vItem);
        }
    }
    public void Rcv_247_002(ByteArrayBuffer vMsg)
    {
        // If the prize screen is open it gets the result. Otherwise this message opens the screen,
        // so the message always leads to the prize screen one way or the other.
        TUI_LoginPrize vUI = (TUI_LoginPrize)GameInfo.UIMgr.GetUI(eUI.LoginPrize);
        if (vUI != null)
        {
            vUI.Rcv_Result();
        }
        else
        {
            GameInfo.UIMgr.OpenUI(eUI.LoginPrize);
        }
    }
#endregion
#region Get Server Time
    public void Rcv_250_011(ByteArrayBuffer vMsg)
    {
        // Stores the date and time read from the buffer as the game's server time, replacing the
        // old value.
        GameInfo.GameMgr.ServerTime = vMsg.ReadDateTime();
    }
#endregion
#region 商城
    public void Rcv_253_001(ByteArrayBuffer vMsg)
    {
        // Result 0 only writes a debug log. Results 1 to 4 each show their own yellow bubble text,
        // from 60014 to 60017. Any value above 4 is ignored.
        byte vRet = vMsg.ReadByte();
        if (vRet == 0)// Success
        {
            Debug.Log("253_001_0");
        }
        else if (vRet == 1)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60014), "[FFFF00]");
        }
        else if (vRet == 2)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60015), "[FFFF00]");
        }
        else if (vRet == 3)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60016), "[FFFF00]");
        }
        else if (vRet == 4)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60017), "[FFFF00]");
        }
    }
	public void Rcv_253_051(ByteArrayBuffer vMsg)
    {
        byte vRet = vMsg.ReadByte();
    }
#endregion
#region 更新玩家訊息
    public void Rcv_254_001(ByteArrayBuffer vMsg)
    {
        // The whole role update is parsed inside RoleMgr from this buffer.
        GameInfo.RoleMgr.Update_Role(vMsg);
    }
    /// <summary>
    /// 查詢玩家牌局
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_254_002(ByteArrayBuffer vMsg)
    {
        // On 0, one rAllRecordType object is read from the buffer and opens the user info screen
        // with it. Any other result shows a popup with text 60014, the same id the shop uses for
        // its result 1.
        byte vResult = vMsg.ReadByte();
        if (vResult == 0)
        {
            rAllRecordType oPlayer = vMsg.ReadObject<rAllRecordType>();
            GameInfo.UIMgr.OpenUI<rAllRecordType>(eUI.UserInfo, oPlayer);
        }
        else
        {
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60014)));
        }

    }

    public void Rcv_254_022(ByteArrayBuffer vMsg)
    {
        // Reads two ints, the level and then the total experience, in that order.
        int iLevel = vMsg.ReadInt();
        int iTotalExp = vMsg.ReadInt();
        GameInfo.RoleMgr.Update_Level(iLevel, iTotalExp);
    }
#endregion
#region 瑪利歐推筒仔
    public void Rcv_031_001(ByteArrayBuffer vMsg)
    {
        // Delegates the table entry reply to Rcv_IntoTableInfo with the value 15.
        Rcv_IntoTableInfo(vMsg, 15);
    }
    public void Rcv_031_002(ByteArrayBuffer vMsg)
    {
        // Passes another player's update to the RedDog object, but only when the TUI_RedDog screen
        // and its RedDog both exist.
        TUI_RedDog vUI = (TUI_RedDog)GameInfo.UIMgr.GetUI(eUI.RedDog);
        if (vUI == null) return;
        if (vUI.RedDog == null) return;
        vUI.RedDog.Rcv_OtherPlayer(vMsg);
    }
#endregion
}
