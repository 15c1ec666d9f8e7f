/*
 * Handles the south gate slot's quit and spin replies through the SouthSlot UI's slot object. Quit
 * happens only on status 0. Spin starts on status 0, and error codes 9, 8 and 3 get messages or
 * recovery steps. Unlike the other slots, errors get no ErrorString text lookup.
 */
using UnityEngine;
using LanmeLor.Memory;

/*=================SouthGateSlot 對應協議 2012/01/14=================*/



public partial class TProtocolMgr
{
    //==================SouthGateSlot 退出 032004 ===========================
    public void Rcv_032_004(ByteArrayBuffer vMsg)
    {
        byte vState = vMsg.ReadByte();
        TUI_SouthSlot vSlotUI = (TUI_SouthSlot)GameInfo.UIMgr.GetUI(eUI.SouthSlot);
        if (vSlotUI == null) return;
        if (vSlotUI.Slot == null) return;

        // Any nonzero quit status is ignored without a log.
        if (vState == 0)
        {
            vSlotUI.Slot.Rcv_Quit(vMsg);     
        }
    }

    //==================SouthGateSlot 拉霸 032005 ========================
    public void Rcv_032_005(ByteArrayBuffer vMsg)
    {
        byte vState = vMsg.ReadByte();
        TUI_SouthSlot vUI = (TUI_SouthSlot)GameInfo.UIMgr.GetUI(eUI.SouthSlot);
        if (vUI == null) return;
        if (vUI.Slot == null) return;

        // Status 8 stops auto play and returns the slot to BET, status 9 only shows 60011, and
        // status 3 sends a supply stop-down request.
        if (vState != 0)
        {
            GameInfo.DebugMsg("Rcv 032 005 Err: " + vState);
            if (vState == 9)
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60011)));
            else if (vState == 8)
            {
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60009))); 
                vUI.Slot.DoSetStopAuto();
                vUI.Slot.Status = eSouthStatus.BET;
            }
            else if (vState == 3)		
            {
                vUI.Slot.Send_SupplyStopdown(); 
            }
        }
        else     //status=0成功 進入遊戲
        {            
            // On status 0 the spin data after the status byte goes to Rcv_Startup.
            vUI.Slot.Rcv_Startup(vMsg);			
        }        
    }     
}
