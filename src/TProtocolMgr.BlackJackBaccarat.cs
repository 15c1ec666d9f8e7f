/*
 * Routes incoming BlackJack and Baccarat messages to whichever table screen is open. Each handler
 * looks up its screen through GameInfo.UIMgr and casts it to TUI_BlackJack or TUI_Baccarat. If the
 * screen or its BJ or BCT member is null, the handler returns without reading the buffer, so a
 * message that arrives after the table has closed is dropped. The two handlers that call DoInto
 * read a leading result byte first, and they show a localized error for a nonzero result even when
 * no table screen exists.
 */
using UnityEngine;
using LanmeLor.Memory;
using Newtonsoft.Json;
using LitJson;

//-----------------------------------------------------------------
public partial class TProtocolMgr
{
  //-----------------------------------------------------------------
  public void Rcv_018_001(ByteArrayBuffer vMsg)
  {
    // Rcv_IntoTableInfo receives the number 10 here and 11 in the Baccarat counterpart below, and
    // the buffer is passed on unread.
    Rcv_IntoTableInfo(vMsg, 10);
  }

  //-----------------------------------------------------------------
  public void Rcv_018_002(ByteArrayBuffer vMsg)
  {
    // The cast assumes that whatever is registered under eUI.BlackJack is a TUI_BlackJack. The
    // null checks cover only a missing screen or a missing BJ, and every other BlackJack handler
    // below repeats this same lookup.
    TUI_BlackJack SlotUI = (TUI_BlackJack)GameInfo.UIMgr.GetUI(eUI.BlackJack);
    if (SlotUI == null) return;
    if (SlotUI.BJ == null) return;
    // Nothing has been read from the buffer here, so Rcv_OtherPlayer parses the whole payload
    // itself.
    SlotUI.BJ.Rcv_OtherPlayer(vMsg);
  }

  //-----------------------------------------------------------------
  public void Rcv_018_003(ByteArrayBuffer vMsg)
  {
    TUI_BlackJack SlotUI = (TUI_BlackJack)GameInfo.UIMgr.GetUI(eUI.BlackJack);
    if (SlotUI == null) return;
    if (SlotUI.BJ == null) return;
    SlotUI.BJ.Rcv_GameStage(vMsg);
  }

  //-----------------------------------------------------------------
  public void Rcv_018_004(ByteArrayBuffer vMsg)
  {
    TUI_BlackJack SlotUI = (TUI_BlackJack)GameInfo.UIMgr.GetUI(eUI.BlackJack);
    if (SlotUI == null) return;
    if (SlotUI.BJ == null) return;
    SlotUI.BJ.Rcv_BetResult(vMsg);
  }

  //-----------------------------------------------------------------
  public void Rcv_018_005(ByteArrayBuffer vMsg)
  {
    TUI_BlackJack SlotUI = (TUI_BlackJack)GameInfo.UIMgr.GetUI(eUI.BlackJack);
    if (SlotUI == null) return;
    if (SlotUI.BJ == null) return;
    SlotUI.BJ.Rcv_Insurance(vMsg);
  }

  //-----------------------------------------------------------------
  public void Rcv_018_007(ByteArrayBuffer vMsg)
  {
    TUI_BlackJack SlotUI = (TUI_BlackJack)GameInfo.UIMgr.GetUI(eUI.BlackJack);
    if (SlotUI == null) return;
    if (SlotUI.BJ == null) return;
    SlotUI.BJ.Rcv_Command(vMsg);
  }

  //-----------------------------------------------------------------
  public void Rcv_018_008(ByteArrayBuffer vMsg)
  {
    TUI_BlackJack SlotUI = (TUI_BlackJack)GameInfo.UIMgr.GetUI(eUI.BlackJack);
    if (SlotUI == null) return;
    if (SlotUI.BJ == null) return;
    SlotUI.BJ.Rcv_Quit(vMsg);
  }
  //-----------------------------------------------------------------
  public void Rcv_018_009(ByteArrayBuffer vMsg)
  {
    TUI_BlackJack SlotUI = (TUI_BlackJack)GameInfo.UIMgr.GetUI(eUI.BlackJack);
    if (SlotUI == null) return;
    if (SlotUI.BJ == null) return;
    SlotUI.BJ.Rcv_CardData(vMsg);
  }

  //-----------------------------------------------------------------
  public void Rcv_018_010(ByteArrayBuffer vMsg)
  {
    // The result byte is consumed before the UI lookup, so on success DoInto reads the buffer
    // starting just after it.
    int actcode = vMsg.ReadByte();
    // Zero means success. Any other value selects an entry in Const_BlackJack.ErrMsg; for example,
    // actcode 3 shows the string whose id is ErrMsg[3].
    if (actcode == 0)
    {
      TUI_BlackJack SlotUI = (TUI_BlackJack)GameInfo.UIMgr.GetUI(eUI.BlackJack);
      if (SlotUI == null) return;
      if (SlotUI.BJ == null) return;
      SlotUI.BJ.DoInto(vMsg);
    }
    else
    {
      // This error path does not need the BlackJack screen to be open. The message box gets an
      // empty title and the localized text for the code.
      GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, (new rUI_Msg(string.Empty,
        Const_Common.GetDataString(Const_BlackJack.ErrMsg[actcode]))));
    }
  }

  //-----------------------------------------------------------------
  public void Rcv_018_011(ByteArrayBuffer vMsg)
  {
    TUI_BlackJack SlotUI = (TUI_BlackJack)GameInfo.UIMgr.GetUI(eUI.BlackJack);
    if (SlotUI == null) return;
    if (SlotUI.BJ == null) return;
    SlotUI.BJ.Rcv_PlayerLeave(vMsg);
  }
  //-----------------------------------------------------------------
  public void Rcv_018_012(ByteArrayBuffer vMsg)
  {
    TUI_BlackJack SlotUI = (TUI_BlackJack)GameInfo.UIMgr.GetUI(eUI.BlackJack);
    if (SlotUI == null) return;
    if (SlotUI.BJ == null) return;
    SlotUI.BJ.Rcv_ActionOfPlayer(vMsg);
  }
  //-----------------------------------------------------------------
  public void Rcv_018_013(ByteArrayBuffer vMsg)
  {
    TUI_BlackJack SlotUI = (TUI_BlackJack)GameInfo.UIMgr.GetUI(eUI.BlackJack);
    if (SlotUI == null) return;
    if (SlotUI.BJ == null) return;
    SlotUI.BJ.Rcv_Clearing(vMsg);
  }

  //-----------------------------------------------------------------
  public void Rcv_018_014(ByteArrayBuffer vMsg)
  {
    TUI_BlackJack SlotUI = (TUI_BlackJack)GameInfo.UIMgr.GetUI(eUI.BlackJack);
    if (SlotUI == null) return;
    if (SlotUI.BJ == null) return;
    SlotUI.BJ.Rcv_MineCardData(vMsg);
  }

  //-----------------------------------------------------------------
  public void Rcv_018_015(ByteArrayBuffer vMsg)
  {
    TUI_BlackJack SlotUI = (TUI_BlackJack)GameInfo.UIMgr.GetUI(eUI.BlackJack);
    if (SlotUI == null) return;
    if (SlotUI.BJ == null) return;
    SlotUI.BJ.Rcv_ClearBet(vMsg);
  }

  //-----------------------------------------------------------------
  public void Rcv_018_016(ByteArrayBuffer vMsg)
  {
    TUI_BlackJack SlotUI = (TUI_BlackJack)GameInfo.UIMgr.GetUI(eUI.BlackJack);
    if (SlotUI == null) return;
    if (SlotUI.BJ == null) return;
    SlotUI.BJ.Rcv_ContinueBet(vMsg);
  }

  //-----------------------------------------------------------------
  public void Rcv_018_017(ByteArrayBuffer vMsg)
  {
    TUI_BlackJack SlotUI = (TUI_BlackJack)GameInfo.UIMgr.GetUI(eUI.BlackJack);
    if (SlotUI == null) return;
    if (SlotUI.BJ == null) return;
    SlotUI.BJ.Rcv_ChangeCoin(vMsg);
  }



  //-----------------------------------------------------------------
  public void Rcv_019_001(ByteArrayBuffer vMsg)
  {
    // The only difference from the BlackJack group's first handler is this argument.
    Rcv_IntoTableInfo(vMsg, 11);
  }
  //-----------------------------------------------------------------
  public void Rcv_019_002(ByteArrayBuffer vMsg)
  {
    TUI_Baccarat SlotUI = (TUI_Baccarat)GameInfo.UIMgr.GetUI(eUI.Baccarat);
    if (SlotUI == null) return;
    if (SlotUI.BCT == null) return;
    SlotUI.BCT.Rcv_OtherPlayer(vMsg);
  }

  //-----------------------------------------------------------------
  public void Rcv_019_003(ByteArrayBuffer vMsg)
  {
    TUI_Baccarat SlotUI = (TUI_Baccarat)GameInfo.UIMgr.GetUI(eUI.Baccarat);
    if (SlotUI == null) return;
    if (SlotUI.BCT == null) return;
    SlotUI.BCT.Rcv_GameStage(vMsg);
  }

  //-----------------------------------------------------------------
  public void Rcv_019_004(ByteArrayBuffer vMsg)
  {
    TUI_Baccarat SlotUI = (TUI_Baccarat)GameInfo.UIMgr.GetUI(eUI.Baccarat);
    if (SlotUI == null) return;
    if (SlotUI.BCT == null) return;
    SlotUI.BCT.Rcv_BetResult(vMsg);
  }

  //-----------------------------------------------------------------
  public void Rcv_019_008(ByteArrayBuffer vMsg)
  {
    TUI_Baccarat SlotUI = (TUI_Baccarat)GameInfo.UIMgr.GetUI(eUI.Baccarat);
    if (SlotUI == null) return;
    if (SlotUI.BCT == null) return;
    SlotUI.BCT.Rcv_Quit(vMsg);
  }
  //-----------------------------------------------------------------
  public void Rcv_019_009(ByteArrayBuffer vMsg)
  {
    TUI_Baccarat SlotUI = (TUI_Baccarat)GameInfo.UIMgr.GetUI(eUI.Baccarat);
    if (SlotUI == null) return;
    if (SlotUI.BCT == null) return;
    SlotUI.BCT.Rcv_PlayerLeave(vMsg);
  }

  //-----------------------------------------------------------------
  public void Rcv_019_010(ByteArrayBuffer vMsg)
  {
    // As in the BlackJack version, the result byte is read first. Zero lets BCT.DoInto parse the
    // rest, and any other value looks up Const_Baccarat.ErrMsg instead of the BlackJack table.
    int actcode = vMsg.ReadByte();
    if (actcode == 0)
    {
      TUI_Baccarat SlotUI = (TUI_Baccarat)GameInfo.UIMgr.GetUI(eUI.Baccarat);
      if (SlotUI == null) return;
      if (SlotUI.BCT == null) return;
      SlotUI.BCT.DoInto(vMsg);
    }
    else
    {
      GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, (new rUI_Msg(string.Empty,
        Const_Common.GetDataString(Const_Baccarat.ErrMsg[actcode]))));
    }
  }
  //-----------------------------------------------------------------
  public void Rcv_019_011(ByteArrayBuffer vMsg)
  {
    TUI_Baccarat SlotUI = (TUI_Baccarat)GameInfo.UIMgr.GetUI(eUI.Baccarat);
    if (SlotUI == null) return;
    if (SlotUI.BCT == null) return;
    // Baccarat code 011 goes to Rcv_OpenCard, whereas BlackJack 011 goes to Rcv_PlayerLeave;
    // Baccarat routes player leave through 009.
    SlotUI.BCT.Rcv_OpenCard(vMsg);
  }
  //-----------------------------------------------------------------
  public void Rcv_019_012(ByteArrayBuffer vMsg)
  {
    TUI_Baccarat SlotUI = (TUI_Baccarat)GameInfo.UIMgr.GetUI(eUI.Baccarat);
    if (SlotUI == null) return;
    if (SlotUI.BCT == null) return;
    SlotUI.BCT.Rcv_ActionOfPlayer(vMsg);
  }

  //-----------------------------------------------------------------
  public void Rcv_019_013(ByteArrayBuffer vMsg)
  {
    TUI_Baccarat SlotUI = (TUI_Baccarat)GameInfo.UIMgr.GetUI(eUI.Baccarat);
    if (SlotUI == null) return;
    if (SlotUI.BCT == null) return;
    // Code 013 reaches Rcv_ClearBet_Mine here but Rcv_Clearing in the BlackJack group, so equal
    // codes do not mean equal actions across the two games.
    SlotUI.BCT.Rcv_ClearBet_Mine(vMsg);
  }
}
