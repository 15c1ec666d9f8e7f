/*
 * Handles the flower slot server replies. Each handler finds the open flower slot UI through the
 * UI manager and hands the buffer to that UI's slot object. A handler that reads a status byte
 * does so first, so the slot method gets the buffer just past it. Handler 007 reads no status
 * byte, so its slot method gets the buffer unread. Every handler returns without effect when the
 * UI is not open or its slot is null.
 */
using UnityEngine;
using LanmeLor.Memory;

/*=================Slot022 FlowerSlot對應協議 2010/07/27=================*/

public partial class TProtocolMgr
{
    //======================探索王Slot 回應(Response)協議=========================

    //011	停拉  
    public void Rcv_024_006(ByteArrayBuffer vMsg)
    {
        // The status byte is read before the UI checks, so it is used up even when the handler
        // then returns early.
        byte vState = vMsg.ReadByte();
        TUI_FlowerSlot vUI = (TUI_FlowerSlot)GameInfo.UIMgr.GetUI(eUI.FlowerSlot);
        if (vUI == null) return;
        if (vUI.Slot == null) return;

        // Status 0 passes the stop result to the slot, status 1 shows message string 60012, and
        // any other value is dropped without a log.
        if (vState == 0)
        {
            vUI.Slot.Rcv_Stopdown(vMsg);            
        }
        else if (vState == 1)		
        {
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60012) ));  
        }      
    }

    //012	切換下注金額  
    public void Rcv_024_007(ByteArrayBuffer vMsg)
    {
        TUI_FlowerSlot vUI = (TUI_FlowerSlot)GameInfo.UIMgr.GetUI(eUI.FlowerSlot);
        if (vUI == null) return;
        if (vUI.Slot == null) return;

        // No status byte is read here, so Rcv_ChangeCoin reads the buffer from its start.
        vUI.Slot.Rcv_ChangeCoin(vMsg);        
    }

    //009  結算獎 
    private void Rcv_024_008(ByteArrayBuffer vMsg)
    {
        TUI_FlowerSlot vUI = (TUI_FlowerSlot)GameInfo.UIMgr.GetUI(eUI.FlowerSlot);
        if (vUI == null) return;
        if (vUI.Slot == null) return;

        vUI.Slot.Rcv_GetPrizeMoney(vMsg);        
    }

    //015 start_down. no_spin  
    public void Rcv_024_009(ByteArrayBuffer vMsg)
    {
        int vState = vMsg.ReadByte();
        TUI_FlowerSlot vUI = (TUI_FlowerSlot)GameInfo.UIMgr.GetUI(eUI.FlowerSlot);
        if (vUI == null) return;
        if (vUI.Slot == null) return;

        // Only status 0 is passed on to Rcv_Keep; other values are only logged with the raw
        // number.
        if (vState == 0)
        {
            vUI.Slot.Rcv_Keep(vMsg);          
        }
        else
            GameInfo.DebugMsg("Rcv 024 009 Err: " + vState);
    }
   
    //=================== 進入Slot Game ================
    public void Rcv_024_010(ByteArrayBuffer vMsg)
    {
        int vState = vMsg.ReadByte();
        // A failed entry returns before the UI lookup, so DoInto is never called and nothing
        // changes on screen.
        if (vState != 0)
            return;
        TUI_FlowerSlot vUI = (TUI_FlowerSlot)GameInfo.UIMgr.GetUI(eUI.FlowerSlot);
        if (vUI == null) return;

        if (vUI.Slot == null)
            return;

        vUI.Slot.DoInto(vMsg);          //只能在此進入Slot遊戲，其餘時間一律離開 Slot
        Debug.Log("Enter Slot OK");
        return;
    }

     //018	自動再來
    public void Rcv_024_017(ByteArrayBuffer vMsg)
    {
        TUI_FlowerSlot vUI = (TUI_FlowerSlot)GameInfo.UIMgr.GetUI(eUI.FlowerSlot);
        if (vUI == null) return;
        if (vUI.Slot == null) return;

        vUI.Slot.Rcv_UpdataSlotData(vMsg);        
    }
}
