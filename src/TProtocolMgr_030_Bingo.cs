/*
 * Handles the bingo replies. 001 enters the game: on success it builds rUI_Bingo from the buffer,
 * resets all UIs and opens the Bingo UI, and on failure it closes the button dialog and shows a
 * message for the code. Most other handlers find the Bingo UI and pass the buffer or status to its
 * Bingo object, returning when it is not open. Handlers differ on whether a status byte is read,
 * and 017 updates coins even after an error.
 */
using UnityEngine;
using LanmeLor.Memory;
/*=================Bingo游戏对应协议 2012/12/17=================*/
public partial class TProtocolMgr
{
    //=====================俠盜亨利 所有資料  1B  =================
    public void Rcv_030_001(ByteArrayBuffer vMsg)
    {
        int vState = vMsg.ReadByte();
        if (vState != 0)
        {
            // The button dialog is closed before any error message opens, so it is closed for
            // every nonzero status, even codes with no message.
            GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
            switch (vState)
                {
                    case 3: 
                        GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString("60093")));
                        break;
                    case 4:
                        GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString("60125")));
                        break;
                    case 5:
                        GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString("60128")));
                        break;
                    case 6:
                            // Status 6 opens a dialog with a cancel button and a VIP guide button
                            // instead of a plain message.
                            GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>(eUI.HaveBtnMsg, new rUI_HaveBtnMsg(Const_Common.GetDataString("60118"), Const_Common.GetDataString("60131"),
                                                                0, Const_Common.Button_Cancel_HaveBtnMsg, Const_Common.Button_GuideVIP,
                                                                Const_Common.GetDataString(40001), Const_Common.GetDataString(60007)));
                        break;
                    case 7:
                        GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString("60117")));
                        break;
                     case 8:
                        GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString("60130")));
                        break;
                    case 9:
                        GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString("60127")));
                        break;
                    default:
                        break;
                }
            return;
        }

        // The rUI_Bingo constructor reads the buffer from just past the status byte.
        rUI_Bingo vBingoRUI = new rUI_Bingo(vMsg);

        GameInfo.UIMgr.ResetALL(0);
        // All UIs are reset before the Bingo UI opens, and the button dialog is closed after it
        // opens.
        GameInfo.UIMgr.OpenUI<rUI_Bingo>(eUI.Bingo, vBingoRUI);
		GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
        // 16 is also the number that 018 passes to Rcv_BingoGameInfo.
        GameInfo.GameMgr.LastGame = 16;
        return;
    }

    //=========================購買=========================
    public void Rcv_030_002(ByteArrayBuffer vMsg)
    {
        int vState = vMsg.ReadByte();
        TUI_Bingo vUI = (TUI_Bingo)GameInfo.UIMgr.GetUI(eUI.Bingo);
        if (vUI == null) return;
        if (vUI.Bingo == null) return;

        if (vState != 0)
        {
            // The buy button is reset on any failure; only statuses 3 and 8 also show a message.
            vUI.Bingo.InitBuyBtn();
            switch (vState)
            {
                case 3: 
                    GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString("60093")));
                    break;

                case 8:
                    GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString("60130")));
                    break;

                default:
                    break;
            }
        }
        else  
        {
            vUI.Bingo.Rcv_BuyCard(vMsg);
        }
    }

    //011	停拉  
    public void Rcv_030_003(ByteArrayBuffer vMsg)
    {
        TUI_Bingo vUI = (TUI_Bingo)GameInfo.UIMgr.GetUI(eUI.Bingo);
        if (vUI == null) return;
        if (vUI.Bingo == null) return;

        // No status byte is read, so Rcv_StartUp gets the whole buffer.
        vUI.Bingo.Rcv_StartUp(vMsg);
    }

    //015 start_down. no_spin  
    public void Rcv_030_004(ByteArrayBuffer vMsg)
    {
        TUI_Bingo vUI = (TUI_Bingo)GameInfo.UIMgr.GetUI(eUI.Bingo);
        if (vUI == null) return;
        if (vUI.Bingo == null) return;

        vUI.Bingo.Rcv_Bingo(vMsg);
    }

    //=================== 進入Bingo Game ================
    public void Rcv_030_005(ByteArrayBuffer vMsg)
    {
        TUI_Bingo vUI = (TUI_Bingo)GameInfo.UIMgr.GetUI(eUI.Bingo);
        if (vUI == null) return;

        if (vUI.Bingo == null)
            return;

       // No status byte is read here either; the table info starts at the first byte.
       vUI.Bingo.Rcv_TableInfo(vMsg);            //只能在此進入Bingo遊戲，其餘時間一律離開 Bingo
        return;
    }


    //账户游戏信息入口
    public void Rcv_030_006(ByteArrayBuffer vMsg)
    {
        TUI_Bingo vUI = (TUI_Bingo)GameInfo.UIMgr.GetUI(eUI.Bingo);
        if (vUI == null) 
            return;

        if (vUI.Bingo == null)
            return;

        vUI.Bingo.Rcv_Status(vMsg);
    }

    /// 訊息通知區
    //=====================閘口開關状态 =================
    public void Rcv_030_007(ByteArrayBuffer vMsg)
    {
        int vState = vMsg.ReadByte();
        TUI_Bingo vUI = (TUI_Bingo)GameInfo.UIMgr.GetUI(eUI.Bingo);
        if (vUI == null) {
            return;
        }

        if (vUI.Bingo == null) {
            return;
        }

        // The status is read before the UI checks, and a nonzero value drops the ball info after
        // them.
        if (vState != 0) {
            return;
        }

        vUI.Bingo.Rcv_BallInfo(vMsg);
    }
//===============================================================
	public void Rcv_030_008(ByteArrayBuffer vMsg)
	{   
		byte vState = vMsg.ReadByte();
		TUI_Bingo vUI = (TUI_Bingo)GameInfo.UIMgr.GetUI(eUI.Bingo);
		if (vUI == null) {
			return;
		}

		if (vUI.Bingo == null) {
			return;
		}
		// Only the status byte is passed on; it is the switch value itself, and the rest of the
		// buffer is not used.
		vUI.Bingo.Rcv_BonusSwitch(vState);
	}

	//=================== 離開 Bingo Game ================
	public void Rcv_030_010(ByteArrayBuffer vMsg)
	{
		int vState = vMsg.ReadByte();
		// Quit runs only on status 0, and that is checked before the UI lookup.
		if (vState != 0)
			return;
		TUI_Bingo vUI = (TUI_Bingo)GameInfo.UIMgr.GetUI(eUI.Bingo);
		if (vUI == null) return;

		if (vUI.Bingo == null)
			return;

		vUI.Bingo.Rcv_Quit(vMsg);
		return;
	}

	public void Rcv_030_011(ByteArrayBuffer vMsg)
	{
        TUI_Bingo vUI = (TUI_Bingo)GameInfo.UIMgr.GetUI(eUI.Bingo);
        if (vUI == null)
            return;

        if (vUI.Bingo == null)
            return;

        vUI.Bingo.Rcv_UpdateCoin(vMsg);
	}

    public void Rcv_030_017(ByteArrayBuffer vMsg)
    {
        int vState = vMsg.ReadByte();
        TUI_Bingo vUI = (TUI_Bingo)GameInfo.UIMgr.GetUI(eUI.Bingo);
        if (vUI == null) return;
        if (vUI.Bingo == null)
            return;
        // Statuses 2, 3 and 13 show messages. Coins are still updated below for every status,
        // errors included, with the buffer past the status byte.
        switch (vState)
        {
            case 2:
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString("60122")));
                break;
            case 3:
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString("60093")));
                break;
            case 13:
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString("60097")));
                break;

            default:
                break;
        }

        vUI.Bingo.Rcv_UpdateCoin(vMsg);

    }



    public void Rcv_030_018(ByteArrayBuffer vMsg)
    {
        // Bingo game info is processed as a coroutine, with 16 as its first argument.
        GameInfo.CoroutineMgr.StartCoroutine(Rcv_BingoGameInfo(16, vMsg));
    }
}
