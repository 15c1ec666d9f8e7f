/*
 * Routes main protocol 27 replies for the myth slot. Most handlers find the MythSlot UI and call
 * Rcv_MythSlot with their own sub-number, so one UI method tells the replies apart by that number;
 * they return quietly when the UI is not open. 001 and 010 both go through EnterSlot_2. 005 starts
 * the Rcv_TableInfo coroutine with 117 and false. 009 stores three exchange-rate records and then
 * sends the first record's RegId back to the server.
 */
using UnityEngine;
using LanmeLor.Memory;

//S027_Poseidon 原名105 嘉年華 神秘部署
public partial class TProtocolMgr
{
    public void Rcv_027_001(ByteArrayBuffer vMsg)
    {
        // Shares EnterSlot_2 with 010, so both sub-numbers take the same entry path.
        EnterSlot_2(vMsg);
    }	
    public void Rcv_027_002(ByteArrayBuffer vMsg)
    {
        TUI_MythSlot mythslot = (TUI_MythSlot)GameInfo.UIMgr.GetUI(eUI.MythSlot);
        if (mythslot == null)
        {
            return;
        }

        // The number passed is this handler's own sub-number (2 here), and that is how
        // Rcv_MythSlot knows which reply layout the buffer holds.
        mythslot.Rcv_MythSlot(2, vMsg);
    }
    public void Rcv_027_003(ByteArrayBuffer vMsg)
    {
        TUI_MythSlot mythslot = (TUI_MythSlot)GameInfo.UIMgr.GetUI(eUI.MythSlot);
        if (mythslot == null)
        {
            return;
        }

        mythslot.Rcv_MythSlot(3, vMsg);
    }
   
    public void Rcv_027_004(ByteArrayBuffer vMsg)
    {
        TUI_MythSlot mythslot = (TUI_MythSlot)GameInfo.UIMgr.GetUI(eUI.MythSlot);
        if (mythslot == null)
        {
            return;
        }

        mythslot.Rcv_MythSlot(4, vMsg);
    }
    public void Rcv_027_005(ByteArrayBuffer vMsg)
    {
        // Table info is handled as a coroutine through the coroutine manager, so its work can
        // continue over later frames after this handler returns.
        GameInfo.CoroutineMgr.StartCoroutine(Rcv_TableInfo(vMsg, 117, false));
    }
	
    public void Rcv_027_006(ByteArrayBuffer vMsg)
    {
        TUI_MythSlot mythslot = (TUI_MythSlot)GameInfo.UIMgr.GetUI(eUI.MythSlot);
        if (mythslot == null)
        {
            return;
        }

        mythslot.Rcv_MythSlot(6, vMsg);
    }
    public void Rcv_027_007(ByteArrayBuffer vMsg)
    {
        TUI_MythSlot mythslot = (TUI_MythSlot)GameInfo.UIMgr.GetUI(eUI.MythSlot);
        if (mythslot == null)
        {
            return;
        }

        mythslot.Rcv_MythSlot(7, vMsg);
    }
    public void Rcv_027_008(ByteArrayBuffer vMsg)
    {
        TUI_MythSlot mythslot = (TUI_MythSlot)GameInfo.UIMgr.GetUI(eUI.MythSlot);
        if (mythslot == null)
        {
            return;
        }

        mythslot.Rcv_MythSlot(8, vMsg);
    }
    /*        
     RChargeMoney:
        0  領取成功
        1  點陣卡不足，尚不能領取
    */
    public void Rcv_027_009(ByteArrayBuffer vMsg)
    {
        int vState = vMsg.ReadByte();
        // Status 1 shows message 60001 and closes the Select UI, status 0 loads the rates, and any
        // other value does nothing.
        if (vState == 1)
        {
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60001)));
            GameInfo.UIMgr.CloseUI(eUI.Select);
        }
        else if (vState == 0)
        {
            byte RegId = 0;
            ushort ExchengRate = 0;
            ushort Level = 0;
            // Each pass reads a 5-byte record (a byte RegId, then ushort ExchengRate, then ushort
            // Level) and stores it at index i. Three passes read 15 bytes and fill mSlotExRate
            // entries 0 to 2.
            for (int i = 0; i < 3; i++)
            {
                RegId = vMsg.ReadByte();
                ExchengRate = vMsg.ReadUShort();
                Level = vMsg.ReadUShort();
                if (i >= 6)
                    continue;
                GameInfo.GameMgr.TemporaryData.mSlotExRate[i].RegId = RegId;
                GameInfo.GameMgr.TemporaryData.mSlotExRate[i].ExchengRate = ExchengRate;
                GameInfo.GameMgr.TemporaryData.mSlotExRate[i].Level = Level;

            }

            // The RegId of entry 0, filled just above, is sent back as a single byte with
            // SendMessage(27, 5, ...).
            byte RegId_To_Send = (byte)GameInfo.GameMgr.TemporaryData.mSlotExRate[0].RegId;
            ByteArrayBuffer tMsg = new ByteArrayBuffer();
            tMsg.WriteByte(RegId_To_Send);

            GameInfo.NetMgr.SendMessage(27, 5, tMsg);  
        }
    }

    public void Rcv_027_010(ByteArrayBuffer vMsg)
    {
        // Takes the same entry path as 001.
        EnterSlot_2(vMsg);
    }

    public void Rcv_027_011(ByteArrayBuffer vMsg)
    {
        TUI_MythSlot mythslot = (TUI_MythSlot)GameInfo.UIMgr.GetUI(eUI.MythSlot);
        if (mythslot == null)
        {
            return;
        }

        mythslot.Rcv_MythSlot(11, vMsg);
    }

    public void Rcv_027_012(ByteArrayBuffer vMsg)
    {      
        TUI_MythSlot mythslot = (TUI_MythSlot)GameInfo.UIMgr.GetUI(eUI.MythSlot);
        if (mythslot == null)
        {
            return;
        }

        mythslot.Rcv_MythSlot(12, vMsg);
    }

    public void Rcv_027_013(ByteArrayBuffer vMsg)
    {
        TUI_MythSlot mythslot = (TUI_MythSlot)GameInfo.UIMgr.GetUI(eUI.MythSlot);
        if (mythslot == null)
        {
            return;
        }

        mythslot.Rcv_MythSlot(13, vMsg);
    }
    public void Rcv_027_014(ByteArrayBuffer vMsg)
    {
        TUI_MythSlot mythslot = (TUI_MythSlot)GameInfo.UIMgr.GetUI(eUI.MythSlot);
        if (mythslot == null)
        {
            return;
        }

        mythslot.Rcv_MythSlot(14, vMsg);
    }
    public void Rcv_027_015(ByteArrayBuffer vMsg)
    {
        TUI_MythSlot mythslot = (TUI_MythSlot)GameInfo.UIMgr.GetUI(eUI.MythSlot);
        if (mythslot == null)
        {
            return;
        }

        mythslot.Rcv_MythSlot(15, vMsg);
    }
    public void Rcv_027_016(ByteArrayBuffer vMsg)
    {
        TUI_MythSlot mythslot = (TUI_MythSlot)GameInfo.UIMgr.GetUI(eUI.MythSlot);
        if (mythslot == null)
        {
            return;
        }

        mythslot.Rcv_MythSlot(16, vMsg);
    }    
}
