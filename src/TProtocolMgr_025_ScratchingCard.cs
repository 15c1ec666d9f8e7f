/*
 * Handles scratch card replies. 001 opens the payment selection UI with the raw buffer. 002 either
 * starts a new card from the selection screen or refreshes the card already shown, depending on
 * which of the two UIs is open; the selection UI is checked first. 003 refreshes the money label
 * on the scratch card UI.
 */
using UnityEngine;
using LanmeLor.Memory;

/*=================ScratchingCard 對應協議 2010/07/12=================*/

public partial class TProtocolMgr
{
    //=============== Response ====================
    //支付方式選擇
    public void Rcv_025_001(ByteArrayBuffer vMsg)
    {
        GameInfo.UIMgr.OpenUI<ByteArrayBuffer>(eUI.ScratchSelect, vMsg);
    }
    //線上刮刮樂
    public void Rcv_025_002(ByteArrayBuffer vMsg)
    {
        byte vState = vMsg.ReadByte();
        if (vState == 0)
        {

            // When the selection screen is open, the buffer is attached to its sale info. All UIs
            // are then reset, the last game is set to 14, and the scratch UI is opened with that
            // info.
            TUI_ScratchSelect vSelectUI = (TUI_ScratchSelect)GameInfo.UIMgr.GetUI(eUI.ScratchSelect);
            if (vSelectUI != null)
            {
                rLuckyCardSaleInfoType vInfo = vSelectUI.Info;
                vInfo.Msg = vMsg;
                GameInfo.UIMgr.ResetALL(0);
                GameInfo.GameMgr.LastGame = 14;
                GameInfo.UIMgr.OpenUI<rLuckyCardSaleInfoType>(eUI.Scratch, vInfo);
                GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
               
            }
            else
            {
                // With no selection screen, an open scratch card reads the new card data, resets
                // its texture and shows the role's current money.
                TUI_Scratch vCardUI = (TUI_Scratch)GameInfo.UIMgr.GetUI(eUI.Scratch);
                if (vCardUI != null)
                {
                    vCardUI.OUIScratch.GetScratchInfo(vMsg);
                    vCardUI.OUIScratch.ResetTex2d();

                    vCardUI.FindChild("Panel_Scratch/InfoContainer/Money/MoneyValue").GetComponent<UILabel>().text = GameInfo.RoleMgr.GMoney.ToString();
                }
            }

        }
        else
        {
            // Error statuses go to the selection screen if it is open, otherwise to the scratch
            // UI's own error display.
            TUI_ScratchSelect vSelectUI = (TUI_ScratchSelect)GameInfo.UIMgr.GetUI(eUI.ScratchSelect);
            if (vSelectUI != null)
                vSelectUI.ErrorMsg(vState);
            else
            {
                TUI_Scratch vScratchUI = (TUI_Scratch)GameInfo.UIMgr.GetUI(eUI.Scratch);
                vScratchUI.OUIScratch.ErrorMsg(vState);
            }
        }
    }

	//刷新金幣
    public void Rcv_025_003(ByteArrayBuffer vMsg)
    {  //回應成功則Response Coin
        byte vState = vMsg.ReadByte();
        if (vState == 0)
        {
			TUI_Scratch vStratchUI = (TUI_Scratch)GameInfo.UIMgr.GetUI(eUI.Scratch);            
			// Uses the same label path as the card refresh in 002, so both show the role manager's
			// GMoney.
			vStratchUI.FindChild("Panel_Scratch/InfoContainer/Money/MoneyValue").GetComponent<UILabel>().text = GameInfo.RoleMgr.GMoney.ToString();           
		}
		else
			GameInfo.DebugMsg("Rcv 025 003 Err: " + vState); 	
	}
}
