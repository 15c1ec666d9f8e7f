/*
 * Handles server replies that open a slot screen or the selection screen, plus the in-game
 * messages for two slot machines. EnterSlot decompresses a reply and reads the game type, reg_id,
 * table_id and a result code. On success it parses a JSON store record, builds rUI_SlotData,
 * resets the UI and opens the slot screen that matches the game type; on failure it shows message
 * boxes or bubble messages. EnterSlot_2 does the same for game type 117 from fixed-width fields.
 * Rcv_TableInfo is a coroutine that waits until the selection screen is initialized, and the 015
 * and 016 handlers forward messages to the Raltalio and Fruit screens' Slot objects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LanmeLor.Memory;
using Newtonsoft.Json;
using LitJson;

//-----------------------------------------------------------------
public partial class TProtocolMgr
{
  /// <summary>
  /// These game-type values are compared against the byte read in EnterSlot, and each one selects a
  /// slot screen in its switch. ScratchGame is 14, outside the 110 to 123 span of the others, and
  /// 117 has no constant here because EnterSlot_2 and Rcv_TableInfo use the literal.
  /// </summary>
  const int SlotMH = 110;
  const int SlotRaltalio = 111;
  const int SlotFruit = 112;
  const int SlotOcean = 113;
  const int SlotTsGirls = 114;
  const int SlotFlower = 115;
  const int ScratchGame = 14;
  const int SlotTreasure = 116;
  const int SlotSanGo = 119;
  const int SlotSouth = 118;
  const int SlotJoker = 120;
  const int SlotHula = 121;
  const int SlotSkySon = 122;
  const int SlotMowCow = 123;

  //-----------------------------------------------------------------
  void EnterSlot(ByteArrayBuffer vMsg)
  {
    // Decompressing must happen before any read, since every field below comes from the
    // decompressed bytes.
    vMsg.Decompress();
    // This byte is the game type, not an error code. The outcome of the request
    // is actcode.
    byte GameType = vMsg.ReadByte();
    // reg_id and table_id are read as 16-bit values and later narrowed back to ushort. All four
    // header fields are read before the result is checked, so case 3 below reads its level from
    // just after actcode.
    int reg_id = vMsg.ReadUShort();
    int table_id = vMsg.ReadUShort();
    int actcode = vMsg.ReadByte();


    if (actcode == 0)
    {
      rStore store = new rStore();
      // The rest of the payload is a JSON rStore. A false return only skips the debug line, and
      // the code goes on with whatever store holds, so CoinRate, ExchengRate and SmallMoney may be
      // its default values.
      if (vMsg.ReadBufToJSON<rStore>(ref store))
      { GameInfo.DebugMsg("rStore OK!"); }

      rUI_SlotData slotdata = new rUI_SlotData();
      // IsActivity is copied from the selection screen when that screen is open, and is false
      // otherwise.
      TUI_Select SelectUI = (TUI_Select)GameInfo.UIMgr.GetUI(eUI.Select);
      if (SelectUI != null)
      { slotdata.IsActivity = SelectUI.IsActivity; }
      else
      { slotdata.IsActivity = false; }
      slotdata.RegID = (ushort)reg_id;
      slotdata.TableID = (ushort)table_id;
      slotdata.CoinRate = store.CoinRate;
      slotdata.ExchengRate = store.ExchengRate;
      slotdata.SmallMoney = store.SmallMoney;
      slotdata.GameType = GameType;
      // RegID 1 appends the text of ids 40011 and 40016, and any other RegID appends 40011 and
      // 40012; both are formatted with 1 and the exchange rate. The += appends to whatever
      // Introduction already holds.
      if (slotdata.RegID == 1) // 免費的介面說明
        slotdata.Introduction += string.Format(Const_Common.GetDataString(40011) + Const_Common.GetDataString(40016), 1, store.ExchengRate);
      else
        slotdata.Introduction += string.Format(Const_Common.GetDataString(40011) + Const_Common.GetDataString(40012), 1, store.ExchengRate);
      // A zero or negative SmallMoney adds no extra line. With SmallMoney 500, the text of id
      // 40014 is formatted with 500 and appended.
      if (store.SmallMoney > 0)
        slotdata.Introduction += string.Format(Const_Common.GetDataString(40014), store.SmallMoney);
      // This reset runs before the game type is checked, so an unmatched type still resets the UI
      // and then returns through the default case without opening a slot screen.
      GameInfo.UIMgr.ResetALL(0, eUI.None);

      switch (GameType)
      {
        case SlotMH:
          GameInfo.UIMgr.OpenUI<rUI_SlotData>(eUI.HeroSlot, slotdata);
          break;
        case SlotRaltalio:
          GameInfo.UIMgr.OpenUI<rUI_SlotData>(eUI.RaltalioSlot, slotdata);
          break;
        case SlotFruit:
          GameInfo.UIMgr.OpenUI<rUI_SlotData>(eUI.FruitSlot, slotdata);
          break;
        case SlotOcean:
          GameInfo.UIMgr.OpenUI<rUI_SlotData>(eUI.OceanSlot, slotdata);
          break;
        case SlotTsGirls:
          GameInfo.UIMgr.OpenUI<rUI_SlotData>(eUI.TsGirlsSlot, slotdata);
          break;
        case SlotFlower:
          GameInfo.UIMgr.OpenUI<rUI_SlotData>(eUI.FlowerSlot, slotdata);
          break;
        case ScratchGame:
          GameInfo.UIMgr.OpenUI<rUI_SlotData>(eUI.Scratch, slotdata);
          break;
        case SlotTreasure:
          GameInfo.UIMgr.OpenUI<rUI_SlotData>(eUI.TreasureSlot, slotdata);
          break;
        case SlotSanGo:
          GameInfo.UIMgr.OpenUI<rUI_SlotData>(eUI.SanGoSlot, slotdata);
          break;
        case SlotSouth:
          GameInfo.UIMgr.OpenUI<rUI_SlotData>(eUI.SouthSlot, slotdata);
          break;
        case SlotJoker:
          GameInfo.UIMgr.OpenUI<rUI_SlotData>(eUI.JokerSlot, slotdata);
          break;
        case SlotHula:
          GameInfo.UIMgr.OpenUI<rUI_SlotData>(eUI.HulaSlot, slotdata);
          break;
        case SlotSkySon:
          GameInfo.UIMgr.OpenUI<rUI_SlotData>(eUI.SkySonSlot, slotdata);
          break;
        case SlotMowCow:
          GameInfo.UIMgr.OpenUI<rUI_SlotData>(eUI.MowCowSlot, slotdata);
          break;
        default:
          return;
      }
      // LastGame and the top-bar icon are updated only after a slot screen has been opened.
      GameInfo.GameMgr.LastGame = GameType;
      Const_Common.SetTopBarIcon(1);
    }
    else
    {
      // Only the listed codes produce feedback; any other nonzero actcode is ignored silently.
      switch (actcode)
      {
        // Code 1 also closes the selection screen after showing its message, unlike the other
        // codes.
        case 1:
          GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, (new rUI_Msg(string.Empty,
            Const_Common.GetDataString(60001))));
          GameInfo.UIMgr.CloseUI(eUI.Select);
          break;
        case 2:
          GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60002), "[FFFF00]", 1);
          break;
        case 3:
          // Only code 3 reads further: a ushort level that indexes Const_Common.VIPNAME, whose
          // localized name is quoted in the question text of a two-button dialog.
          ushort needlv = vMsg.ReadUShort();
          string msg = Const_Common.GetDataString(60004) + "「" + Const_Common.GetDataString(Const_Common.VIPNAME[needlv]) + "」?";
          GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>(eUI.HaveBtnMsg, new rUI_HaveBtnMsg(Const_Common.GetDataString(60003),
            msg, 0, Const_Common.Button_Cancel_HaveBtnMsg, Const_Common.Button_GuideVIP, Const_Common.GetDataString(40001),
            Const_Common.GetDataString(60007), false, 0));
          break;

        case 4:
          Const_Common.AskPhoneAuth();
          break;
        case 5:
          GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60008), "[FFFF00]", 1);
          break;

        case 10:
          GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60009)));
          break;
        case 11:
          GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60010)));
          break;
        case 99:
          GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60006)));
          break;
      }
    }
  }

  //-----------------------------------------------------------------
  void EnterSlot_2(ByteArrayBuffer vMsg)
  {
    // The game type is fixed at 117 and only MythSlot can open. This message carries no game-type
    // byte, and its reg_id and table_id are single bytes.
    int GameType = 117;
    byte ErrorMsg = vMsg.ReadByte(); //0成功, 非0失敗;[0]成功, [1]桌號和GameType錯誤, [2]桌滿了, [3]
    // All five fields are read before ErrorMsg is tested, so the code 10 branch reads its level
    // from just after the exchange rate.
    byte reg_id = vMsg.ReadByte();
    byte table_id = vMsg.ReadByte();
    byte Seat = vMsg.ReadByte();
    ushort ExchengRate = vMsg.ReadUShort();

    
    if (ErrorMsg == 0)
    {
      rUI_SlotData2 slotdata = new rUI_SlotData2();
      slotdata.IsActivity = false;
      slotdata.RegID = reg_id;
      slotdata.TableID = table_id;
      // CoinRate is zeroed and SmallMoney is derived as 200 times the exchange rate, so a rate of
      // 10 gives 2000.
      slotdata.CoinRate = 0;
      slotdata.ExchengRate = ExchengRate;
      slotdata.SmallMoney = 200 * ExchengRate;
      slotdata.Seat = Seat;
      // Unlike EnterSlot, both cases use string 40012: RegID 1 formats with 100, any other RegID
      // with 1, each together with the exchange rate. No SmallMoney line is added here.
      if (slotdata.RegID == 1) // 免費的介面說明
        slotdata.Introduction += string.Format(Const_Common.GetDataString(40011) + Const_Common.GetDataString(40012), 100, slotdata.ExchengRate);
      else
        slotdata.Introduction += string.Format(Const_Common.GetDataString(40011) + Const_Common.GetDataString(40012), 1, slotdata.ExchengRate);
      GameInfo.UIMgr.ResetALL(0, eUI.None);

      switch (GameType)
      {
        case 117:
          GameInfo.UIMgr.OpenUI<rUI_SlotData2>(eUI.MythSlot, slotdata);
          break;
        default:
          return;
      }
      GameInfo.GameMgr.LastGame = GameType;   //為了斷線可以直接重跳進台
    }
    else if (ErrorMsg == 2 || ErrorMsg == 4) // 找不到桌碼或桌被鎖住
    {
      // Codes 2 and 4 show a dialog with the text indexed from TableGameErrMsg1, and they also
      // close the selection screen.
      GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, (new rUI_Msg(string.Empty,
          Const_Common.GetDataString(Const_Common.TableGameErrMsg1[ErrorMsg]))));
      GameInfo.UIMgr.CloseUI(eUI.Select);
    }
    else if (ErrorMsg == 9) // 找不到代幣序號
    {
      GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60002), "[FFFF00]", 1);
    }
    else if (ErrorMsg == 10) // 你的VIP等級不夠
    {
      ushort needlv = vMsg.ReadUShort();
      string msg = Const_Common.GetDataString(60004) + "「" + Const_Common.GetDataString(Const_Common.VIPNAME[needlv]) + "」?";
      GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>(eUI.HaveBtnMsg, new rUI_HaveBtnMsg(Const_Common.GetDataString(60003),
        msg, 0, Const_Common.Button_Cancel_HaveBtnMsg, Const_Common.Button_GuideVIP, Const_Common.GetDataString(40001),
        Const_Common.GetDataString(60007), false, 0));
    }
    else if (ErrorMsg < Const_Common.TableGameErrMsg1.Length)
    {
      // A code not matched above gets a bubble with TableGameErrMsg1[ErrorMsg] when the index is
      // in range; for example, code 3 shows entry 3. Codes 2, 4, 9 and 10 are tested first, so
      // they never reach this branch.
      GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Common.TableGameErrMsg1[ErrorMsg]), "[FFFF00]", 1);
    }
    else if (ErrorMsg == 255)
    {
      // Code 255 gets the general message 60006, the same one EnterSlot uses for actcode 99. An
      // out-of-range code other than 255 shows nothing.
      GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60006)));
    }
  }

  //-----------------------------------------------------------------
  public void Rcv_014_005(ByteArrayBuffer vMsg)
  {
    // Both 014_005 and 014_006 share EnterSlot, so its parsing applies to either reply.
    EnterSlot(vMsg);
  }

  //-----------------------------------------------------------------
  public void Rcv_014_006(ByteArrayBuffer vMsg)
  {
    EnterSlot(vMsg);
  }

  /// <summary>
  /// An fGameType of 0 means the game type is the second byte of the message. Any other value is
  /// used as the type and no byte is read for it, so callers must match this argument to the
  /// message layout.
  /// </summary>
  IEnumerator Rcv_TableInfo(ByteArrayBuffer vMsg, int fGameType = 0, bool vIsExperience = false)
  {
    vMsg.Decompress();
    byte ErrorMsg = vMsg.ReadByte();
    byte GameType = 0;
    if (fGameType == 0)
      GameType = vMsg.ReadByte();
    else
      GameType = (byte)fGameType;
    TUI_Select SelectUI = (TUI_Select)GameInfo.UIMgr.GetUI(eUI.Select);
    if (SelectUI == null)
    {
      // For type 117 the selection screen gets the RegId and exchange rate from the first entry of
      // mSlotExRate, so that entry must exist. Other types use the shorter constructor with 1.
      if (GameType == 117)
      {
        ushort vCoinType = (ushort)GameInfo.GameMgr.TemporaryData.mSlotExRate[0].RegId;
        int vExRate = GameInfo.GameMgr.TemporaryData.mSlotExRate[0].ExchengRate;
        GameInfo.UIMgr.OpenUI<rUI_Select>(eUI.Select, new rUI_Select(GameType, false, vCoinType,
          string.Empty, vExRate, 0));
      }
      else
      {
        GameInfo.UIMgr.OpenUI<rUI_Select>(eUI.Select, new rUI_Select(GameType, false, 1));
      }
      // The screen may not be registered or ready in the frame it was opened, so the coroutine
      // checks once per frame until GetUI returns it with InitFinish true. Only then does it pass
      // the buffer on.
      do
      {
        SelectUI = (TUI_Select)GameInfo.UIMgr.GetUI(eUI.Select);
        if (SelectUI != null)
        {
          if (SelectUI.InitFinish)
            break;
        }
        yield return new WaitForEndOfFrame();
      } while (true);
    }
    // The buffer arrives here positioned after the error byte and, when one was read, after the
    // game-type byte.
    SelectUI.Rcv_TableInfo(vMsg, ErrorMsg, GameType, vIsExperience);
  }

  //-----------------------------------------------------------------
  public void Rcv_014_019(ByteArrayBuffer vMsg)
  {
    // The game type comes from the message because fGameType is 0, and vIsExperience is true.
    // Running this as a coroutine lets the wait span frames.
    GameInfo.CoroutineMgr.StartCoroutine(Rcv_TableInfo(vMsg, 0, true));
  }

  //-----------------------------------------------------------------
  public void Rcv_014_020(ByteArrayBuffer vMsg)
  {
    rSlotPrizeData cSlotPrizeData = new rSlotPrizeData(true);

    // ReadObject is given an rSlotPrizeData built with true. Its return value replaces the local,
    // which is then handed to SlotMgr.ToSaveRecord.
    cSlotPrizeData = vMsg.ReadObject<rSlotPrizeData>(cSlotPrizeData);

    GameInfo.SlotMgr.ToSaveRecord(cSlotPrizeData);

  }

  //-----------------------------------------------------------------
  public void Rcv_015_004(ByteArrayBuffer vMsg)
  {
    // The error byte is read before the screen lookup, so it is consumed even when the message is
    // dropped. On zero, Rcv_Quit reads from just after it.
    byte ErrorMsg = vMsg.ReadByte();
    TUI_RaltalioSlot SlotUI = (TUI_RaltalioSlot)GameInfo.UIMgr.GetUI(eUI.RaltalioSlot);
    if (SlotUI == null) return;
    if (SlotUI.Slot == null) return;
    if (ErrorMsg == 0)
    {
      SlotUI.Slot.Rcv_Quit(vMsg);
    }
    else
    {
      GameInfo.DebugMsg("Rcv 015 004 Err: " + ErrorMsg);
    }
  }

  //-----------------------------------------------------------------
  public void Rcv_015_005(ByteArrayBuffer vMsg)
  {
    byte ErrorMsg = vMsg.ReadByte();
    TUI_RaltalioSlot SlotUI = (TUI_RaltalioSlot)GameInfo.UIMgr.GetUI(eUI.RaltalioSlot);
    if (SlotUI == null) return;
    if (SlotUI.Slot == null) return;
    if (ErrorMsg == 0)
    {
      SlotUI.Slot.Rcv_Startup(vMsg);
    }
    else
    {
      GameInfo.DebugMsg("Rcv 015 005 Err: " + ErrorMsg);
      // After logging, code 9 shows message 60011. Code 8 shows 60009, calls DoSetStopAuto and
      // sets SendandRcv to 0. Code 3 calls Send_SupplyStopdown without a message, and other codes
      // are only logged.
      if (ErrorMsg == 9)
      {
        GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60011)));
      }
      else if (ErrorMsg == 8)
      {
        GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60009)));
        SlotUI.Slot.DoSetStopAuto();
        SlotUI.Slot.SendandRcv = 0;
      }
      else if (ErrorMsg == 3)
        SlotUI.Slot.Send_SupplyStopdown();

    }
  }

  //-----------------------------------------------------------------
  public void Rcv_015_006(ByteArrayBuffer vMsg)
  {
    byte ErrorMsg = vMsg.ReadByte();
    TUI_RaltalioSlot SlotUI = (TUI_RaltalioSlot)GameInfo.UIMgr.GetUI(eUI.RaltalioSlot);
    if (SlotUI == null) return;
    if (SlotUI.Slot == null) return;
    if (ErrorMsg == 0)
    {
      SlotUI.Slot.Rcv_Stopdown(vMsg);
    }
    else if (ErrorMsg == 1)
    {
      // Only error 1 shows a message, text 60012; other nonzero codes are only logged.
      GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60012)));
    }
    else
    {
      GameInfo.DebugMsg("Rcv 015 006 Err: " + ErrorMsg);
    }
  }

  //-----------------------------------------------------------------
  public void Rcv_015_007(ByteArrayBuffer vMsg)
  {
    // Like 008 and 011, this message has no leading error byte, and the whole buffer goes to the
    // Slot object.
    TUI_RaltalioSlot SlotUI = (TUI_RaltalioSlot)GameInfo.UIMgr.GetUI(eUI.RaltalioSlot);
    if (SlotUI == null) return;
    if (SlotUI.Slot == null) return;
    SlotUI.Slot.Rcv_ChangeCoin(vMsg);
  }

  //-----------------------------------------------------------------
  public void Rcv_015_008(ByteArrayBuffer vMsg)
  {
    TUI_RaltalioSlot SlotUI = (TUI_RaltalioSlot)GameInfo.UIMgr.GetUI(eUI.RaltalioSlot);
    if (SlotUI == null) return;
    if (SlotUI.Slot == null) return;
    SlotUI.Slot.Rcv_GetPrizeMoney(vMsg);
  }

  //-----------------------------------------------------------------
  public void Rcv_015_009(ByteArrayBuffer vMsg)
  {
    byte ErrorMsg = vMsg.ReadByte();
    TUI_RaltalioSlot SlotUI = (TUI_RaltalioSlot)GameInfo.UIMgr.GetUI(eUI.RaltalioSlot);
    if (SlotUI == null) return;
    if (SlotUI.Slot == null) return;
    if (ErrorMsg == 0)
    {
      SlotUI.Slot.Rcv_Keep(vMsg);
    }
    else
    {
      GameInfo.DebugMsg("Rcv 015 009 Err: " + ErrorMsg);
    }
  }

  //-----------------------------------------------------------------
  public void Rcv_015_010(ByteArrayBuffer vMsg)
  {
    int Actcode = vMsg.ReadByte();
    // A nonzero actcode ends the handler before the screen lookup, with no message or log.
    if (Actcode != 0) return; //驗證用
    TUI_RaltalioSlot SlotUI = (TUI_RaltalioSlot)GameInfo.UIMgr.GetUI(eUI.RaltalioSlot);
    if (SlotUI == null) return;
    if (SlotUI.Slot == null) return;
    SlotUI.Slot.DoInto(vMsg);
    // This line is logged only after DoInto returns, so a rejected or dropped message never logs
    // it.
    UnityEngine.Debug.Log("Enter Slot OK");
  }

  //-----------------------------------------------------------------
  public void Rcv_015_011(ByteArrayBuffer vMsg)
  {
    TUI_RaltalioSlot SlotUI = (TUI_RaltalioSlot)GameInfo.UIMgr.GetUI(eUI.RaltalioSlot);
    if (SlotUI == null) return;
    if (SlotUI.Slot == null) return;
    SlotUI.Slot.Rcv_UpdateJP(vMsg);

  }

  //-----------------------------------------------------------------
  public void Rcv_016_004(ByteArrayBuffer vMsg)
  {
    // The 016 handlers follow the 015 ones code by code, with eUI.FruitSlot and TUI_FruitSlot in
    // place of the Raltalio screen.
    byte ErrorMsg = vMsg.ReadByte();
    TUI_FruitSlot SlotUI = (TUI_FruitSlot)GameInfo.UIMgr.GetUI(eUI.FruitSlot);
    if (SlotUI == null) return;
    if (SlotUI.Slot == null) return;
    if (ErrorMsg == 0)
    {
      SlotUI.Slot.Rcv_Quit(vMsg);
    }
    else
    {
      GameInfo.DebugMsg("Rcv 016 004 Err: " + ErrorMsg);
    }
  }

  //-----------------------------------------------------------------
  public void Rcv_016_005(ByteArrayBuffer vMsg)
  {
    byte ErrorMsg = vMsg.ReadByte();
    TUI_FruitSlot SlotUI = (TUI_FruitSlot)GameInfo.UIMgr.GetUI(eUI.FruitSlot);
    if (SlotUI == null) return;
    if (SlotUI.Slot == null) return;
    if (ErrorMsg == 0)
    {
      SlotUI.Slot.Rcv_Startup(vMsg);
    }
    else
    {
      GameInfo.DebugMsg("Rcv 016 005 Err: " + ErrorMsg);
      // The Fruit handlers repeat the Raltalio error handling exactly, and any change has to be
      // mirrored in both.
      if (ErrorMsg == 9)
      {
        GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60011)));
      }
      else if (ErrorMsg == 8)
      {
        GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60009)));
        SlotUI.Slot.DoSetStopAuto();
        SlotUI.Slot.SendandRcv = 0;
      }
      else if (ErrorMsg == 3)
        SlotUI.Slot.Send_SupplyStopdown();

    }
  }

  //-----------------------------------------------------------------
  public void Rcv_016_006(ByteArrayBuffer vMsg)
  {
    byte ErrorMsg = vMsg.ReadByte();
    TUI_FruitSlot SlotUI = (TUI_FruitSlot)GameInfo.UIMgr.GetUI(eUI.FruitSlot);
    if (SlotUI == null) return;
    if (SlotUI.Slot == null) return;
    if (ErrorMsg == 0)
    {
      SlotUI.Slot.Rcv_Stopdown(vMsg);
    }
    else if (ErrorMsg == 1)
    {
      GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60012)));
    }
    else
    {
      GameInfo.DebugMsg("Rcv 016 006 Err: " + ErrorMsg);
    }
  }

  //-----------------------------------------------------------------
  public void Rcv_016_007(ByteArrayBuffer vMsg)
  {
    TUI_FruitSlot SlotUI = (TUI_FruitSlot)GameInfo.UIMgr.GetUI(eUI.FruitSlot);
    if (SlotUI == null) return;
    if (SlotUI.Slot == null) return;
    SlotUI.Slot.Rcv_ChangeCoin(vMsg);
  }

  //-----------------------------------------------------------------
  public void Rcv_016_008(ByteArrayBuffer vMsg)
  {
    TUI_FruitSlot SlotUI = (TUI_FruitSlot)GameInfo.UIMgr.GetUI(eUI.FruitSlot);
    if (SlotUI == null) return;
    if (SlotUI.Slot == null) return;
    SlotUI.Slot.Rcv_GetPrizeMoney(vMsg);
  }

  //-----------------------------------------------------------------
  public void Rcv_016_009(ByteArrayBuffer vMsg)
  {
    byte ErrorMsg = vMsg.ReadByte();
    TUI_FruitSlot SlotUI = (TUI_FruitSlot)GameInfo.UIMgr.GetUI(eUI.FruitSlot);
    if (SlotUI == null) return;
    if (SlotUI.Slot == null) return;
    if (ErrorMsg == 0)
    {
      SlotUI.Slot.Rcv_Keep(vMsg);
    }
    else
    {
      GameInfo.DebugMsg("Rcv 016 009 Err: " + ErrorMsg);
    }
  }

  //-----------------------------------------------------------------
  public void Rcv_016_010(ByteArrayBuffer vMsg)
  {
    int Actcode = vMsg.ReadByte();
    if (Actcode != 0) return; //驗證用
    TUI_FruitSlot SlotUI = (TUI_FruitSlot)GameInfo.UIMgr.GetUI(eUI.FruitSlot);
    if (SlotUI == null) return;
    if (SlotUI.Slot == null) return;
    SlotUI.Slot.DoInto(vMsg);
    UnityEngine.Debug.Log("Enter Slot OK");
  }

  //-----------------------------------------------------------------
  public void Rcv_016_011(ByteArrayBuffer vMsg)
  {
    TUI_FruitSlot SlotUI = (TUI_FruitSlot)GameInfo.UIMgr.GetUI(eUI.FruitSlot);
    if (SlotUI == null) return;
    if (SlotUI.Slot == null) return;
    // JP updates reach the Fruit screen the same way as Raltalio's 011, with no error byte.
    SlotUI.Slot.Rcv_UpdateJP(vMsg);
  }
}
