/*
 * Handles the treasure slot replies for quit, spin, stop, bet change, keep, entry, the guess box
 * and prize money. Each handler finds the TreasureSlot UI and hands the buffer to its slot object.
 * Most handlers read a status byte first and act only on 0. The spin reply (005) alone reacts to
 * several error codes. The entry and guess-box handlers return on a nonzero status before looking
 * up the UI. 007 and 013 read no status byte.
 */
using UnityEngine;
using LanmeLor.Memory;

/*=================Slot023 對應協議 2010/07/20=================*/
/// NameSilver 原名105 寶箱王 奇幻部署

public partial class TProtocolMgr
{
    //==================Slot021 退出 111 ===========================
    public void Rcv_026_004(ByteArrayBuffer vMsg)
    {
        byte vState = vMsg.ReadByte();
        TUI_TreasureSlot vSlotUI = (TUI_TreasureSlot)GameInfo.UIMgr.GetUI(eUI.TreasureSlot);
        if (vSlotUI == null) return;
        if (vSlotUI.Slot == null) return;

        // Quit happens only on status 0; any other status is ignored with no message or log.
        if (vState == 0)
        {
            vSlotUI.Slot.Rcv_Quit(vMsg);     
        }
    }

    //==================Slot022 拉霸 018 ========================
    public void Rcv_026_005(ByteArrayBuffer vMsg)
    {
        byte vState = vMsg.ReadByte();
        TUI_TreasureSlot vUI = (TUI_TreasureSlot)GameInfo.UIMgr.GetUI(eUI.TreasureSlot);
        if (vUI == null) return;
        if (vUI.Slot == null) return;

        // Status 9 shows message 60011. Status 8 shows 60009, stops auto play and puts the slot
        // back to BET so a new bet can be placed. Status 3 sends a supply stop-down request. Other
        // codes are only logged.
        if (vState != 0)
        {
            GameInfo.DebugMsg("Rcv 026 005 Err: " + vState);
            if (vState == 9)
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60011)));  
            else if (vState == 8)
            {
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60009))); 
                vUI.Slot.DoSetStopAuto();
                vUI.Slot.TreasureStatus = eTreasureStatus.BET;
            }
            else if (vState == 3)		
            {
                vUI.Slot.Send_SupplyStopdown();            
            }          

            // The status is used as an index into ErrorString, so the lookup runs only below its
            // length. For example, with 10 entries a status of 12 gets only the raw log line
            // above.
            if (vState < Const_Treasure.ErrorString.Length)
                GameInfo.DebugMsg(Const_Common.GetDataString(Const_Treasure.ErrorString[vState]));
        }
        else //進入遊戲成功
        {            
            // On status 0 the spin data after the status byte goes to Rcv_Startup.
            vUI.Slot.Rcv_Startup(vMsg);           			
        }        
    }

    //011	停拉  
    public void Rcv_026_006(ByteArrayBuffer vMsg)
    {
        byte vState = vMsg.ReadByte();
        TUI_TreasureSlot vUI = (TUI_TreasureSlot)GameInfo.UIMgr.GetUI(eUI.TreasureSlot);
        if(vUI == null) return;
        if(vUI.Slot == null) return;

        if (vState == 0)
        {
            vUI.Slot.Rcv_Stopdown(vMsg);
        }
        else
            GameInfo.DebugMsg("Rcv 026 006 Err: " + vState); 
    }

    //012	切換下注金額  
    public void Rcv_026_007(ByteArrayBuffer vMsg)
    {
        TUI_TreasureSlot vUI = (TUI_TreasureSlot)GameInfo.UIMgr.GetUI(eUI.TreasureSlot);
        if (vUI == null) return;
        if (vUI.Slot == null) return;

        vUI.Slot.Rcv_ChangeCoin(vMsg);
    }

    //015 start_down. no_spin  
    public void Rcv_026_009(ByteArrayBuffer vMsg)
    {
        int vState = vMsg.ReadByte();
        TUI_TreasureSlot vUI = (TUI_TreasureSlot)GameInfo.UIMgr.GetUI(eUI.TreasureSlot);
        if (vUI == null) return;
        if (vUI.Slot == null) return;

        // Only status 0 passes the keep data on; other values are only logged.
        if (vState == 0)
        {
            vUI.Slot.Rcv_Keep(vMsg);
           
        }
        else
            GameInfo.DebugMsg("Rcv 026 009 Err: " + vState);
    }

    //=================== 進入Slot Game ================
    public void Rcv_026_010(ByteArrayBuffer vMsg)
    {
        int vState = vMsg.ReadByte();
        if (vState != 0)
            return;
        TUI_TreasureSlot vUI = (TUI_TreasureSlot)GameInfo.UIMgr.GetUI(eUI.TreasureSlot);
        if (vUI == null) return;

        if (vUI.Slot == null)
            return;

        vUI.Slot.DoInto(vMsg);          //只能在此進入Slot遊戲，其餘時間一律離開 Slot
        Debug.Log("Enter Slot OK");
        return;
    }

    //=================== 獎池架構中的猜火箭 ===================
    public void Rcv_026_011(ByteArrayBuffer vMsg)
    {
        byte vState = vMsg.ReadByte();
        // A failed guess-box reply returns before the UI lookup, so Rcv_GuessBox only ever sees a
        // successful buffer.
        if (vState != 0)
            return;
        TUI_TreasureSlot vUI = (TUI_TreasureSlot)GameInfo.UIMgr.GetUI(eUI.TreasureSlot);
        if (vUI == null) return;
        if (vUI.Slot == null)
            return;

        vUI.Slot.Rcv_GuessBox(vMsg);      
    }

    /// <summary>
    /// Ends the guess box round. On status 0 the rest of the buffer goes to Rcv_StopGuessBox; any
    /// other status is dropped before the UI lookup.
    /// </summary>
    public void Rcv_026_012(ByteArrayBuffer vMsg)
    {
        int vState = vMsg.ReadByte();
        if (vState != 0)
            return;
        TUI_TreasureSlot vUI = (TUI_TreasureSlot)GameInfo.UIMgr.GetUI(eUI.TreasureSlot);
        if (vUI == null) return;
        if (vUI.Slot == null)
            return;

        vUI.Slot.Rcv_StopGuessBox(vMsg);        
    }

     //008  
    public void Rcv_026_013(ByteArrayBuffer vMsg)
    {
        TUI_TreasureSlot vUI = (TUI_TreasureSlot)GameInfo.UIMgr.GetUI(eUI.TreasureSlot);
        if (vUI == null) return;
        if (vUI.Slot == null) return;

        // No status byte is read here, so Rcv_GetPrizeMoney parses the whole buffer.
        vUI.Slot.Rcv_GetPrizeMoney(vMsg);  
    }	  
}
