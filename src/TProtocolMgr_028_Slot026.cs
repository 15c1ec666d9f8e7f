/*
 * Handles the SanGo slot replies for quit, spin, stop, bet change, keep, entry and prize money.
 * Each handler finds the SanGoSlot UI and passes the buffer to its slot object, usually only when
 * the status byte is 0. The spin handler maps error codes to messages and recovery steps. Stop and
 * spin success also write debug lines.
 */
using UnityEngine;
using LanmeLor.Memory;

/*=================Slot026 對應協議 2010/12/24=================*/



public partial class TProtocolMgr
{
    //==================Slot026 退出 024 ===========================
    public void Rcv_028_004(ByteArrayBuffer vMsg)
    {
        byte vState = vMsg.ReadByte();
        TUI_SanGoSlot vSlotUI = (TUI_SanGoSlot)GameInfo.UIMgr.GetUI(eUI.SanGoSlot);
        if (vSlotUI == null) return;
        if (vSlotUI.Slot == null) return;

        // Quit runs only on status 0; other statuses are ignored silently.
        if (vState == 0)
        {
            vSlotUI.Slot.Rcv_Quit(vMsg);     
        }
    }

    //==================Slot026 拉霸 021 ========================
    public void Rcv_028_005(ByteArrayBuffer vMsg)
    {
        byte vState = vMsg.ReadByte();
        TUI_SanGoSlot vUI = (TUI_SanGoSlot)GameInfo.UIMgr.GetUI(eUI.SanGoSlot);
        if (vUI == null) return;
        if (vUI.Slot == null) return;

        // Status 9 shows message 60011, and status 8 shows 60009. Status 3 sends a supply
        // stop-down request. Every nonzero status is also logged as a raw number first.
        if (vState != 0)
        {
            GameInfo.DebugMsg("Rcv 028 005 Err: " + vState);
            if (vState == 9)
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60011)));
            else if (vState == 8)
            {
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60009))); 
                // After status 8, auto play is stopped and the slot is set to IDLE, not BET as in
                // the treasure and south gate slots.
                vUI.Slot.DoSetStopAuto();
                vUI.Slot.SanGoStatus = eSanGoStatus.IDLE;
            }
            else if (vState == 3)		
            {
                vUI.Slot.Send_SupplyStopdown(); 
            }
          
            // The status indexes ErrorString, so the text lookup only runs for values below its
            // length; larger codes keep just the raw log.
            if (vState < Const_SanGo.ErrorString.Length)
                GameInfo.DebugMsg(Const_Common.GetDataString(Const_SanGo.ErrorString[vState]));
        }
        else     //status=0成功 進入遊戲
        {
            GameInfo.DebugMsg("Rcv 028 005 OK " + vState); 
            vUI.Slot.Rcv_Startup(vMsg);			
        }        
    }

    //011	停拉  
    public void Rcv_028_006(ByteArrayBuffer vMsg)
    {
        byte vState = vMsg.ReadByte();
        TUI_SanGoSlot vUI = (TUI_SanGoSlot)GameInfo.UIMgr.GetUI(eUI.SanGoSlot);
        if (vUI == null) return;
        if (vUI.Slot == null) return;

        // This line logs every status, including errors, before the branch below picks the path.
        GameInfo.DebugMsg("Rcv 028 006 OK " + vState);
        if (vState == 0)
        {
            vUI.Slot.Rcv_Stopdown(vMsg);
        }
        else
            GameInfo.DebugMsg("Rcv 028 006 Err: " + vState); 
    }

    //012	切換下注金額  
    public void Rcv_028_007(ByteArrayBuffer vMsg)
    {
        TUI_SanGoSlot vUI = (TUI_SanGoSlot)GameInfo.UIMgr.GetUI(eUI.SanGoSlot);
        if (vUI == null) return;
        if (vUI.Slot == null) return;

        // No status byte is read, so Rcv_ChangeCoin gets the whole buffer.
        vUI.Slot.Rcv_ChangeCoin(vMsg);

    }

    //015 start_down. no_spin  
    public void Rcv_028_009(ByteArrayBuffer vMsg)
    {
        int vState = vMsg.ReadByte();
        TUI_SanGoSlot vUI = (TUI_SanGoSlot)GameInfo.UIMgr.GetUI(eUI.SanGoSlot);
        if (vUI == null) return;
        if (vUI.Slot == null) return;

        if (vState == 0)
        {
            vUI.Slot.Rcv_Keep(vMsg);
           
        }
        else
            GameInfo.DebugMsg("Rcv 028 009 Err: " + vState);
    }

    //=================== 進入Slot Game ================
    public void Rcv_028_010(ByteArrayBuffer vMsg)
    {
        int vState = vMsg.ReadByte();
        // A failed entry returns before the UI lookup, so DoInto is reached only on status 0.
        if (vState != 0)
            return;
        TUI_SanGoSlot vUI = (TUI_SanGoSlot)GameInfo.UIMgr.GetUI(eUI.SanGoSlot);
        if (vUI == null) return;

        if (vUI.Slot == null)
            return;

        vUI.Slot.DoInto(vMsg);          //只能在此進入Slot遊戲，其餘時間一律離開 Slot
        Debug.Log("Enter Slot OK");
        return;
    }	

     
    //008  
    public void Rcv_028_013(ByteArrayBuffer vMsg)
    {
        TUI_SanGoSlot vUI = (TUI_SanGoSlot)GameInfo.UIMgr.GetUI(eUI.SanGoSlot);
        if (vUI == null) return;
        if (vUI.Slot == null) return;

        // No status byte is read; the slot parses the prize data from the start.
        vUI.Slot.Rcv_GetPrizeMoney(vMsg);
    }
}
