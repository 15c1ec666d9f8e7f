/*
 * Routes server messages for several game screens (Red Dog, Bingo, Mahjong, sport betting, a slot,
 * horse racing and little games) to the objects that handle them. Most handlers fetch the game's
 * screen through GameInfo.UIMgr.GetUI, return quietly when the screen or its game object is
 * missing, and pass the ByteArrayBuffer on. Some first read a leading status byte, so the receiver
 * starts reading at the byte after it. Table-list replies run as coroutines through CoroutineMgr:
 * if the select screen is closed they open it and check it once per frame until it reports ready,
 * then hand it the rest of the buffer. Error codes become message boxes or yellow bubble text,
 * picked from lookup arrays indexed by the raw code.
 */
using System.Collections;
using System.Collections.Generic;
using LanmeLor.Memory;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

public partial class TProtocolMgr
{
	/// <summary>
	/// Red Dog handlers in group 031 drop the message unread unless both the RedDog screen and its
	/// RedDog object exist.
	/// </summary>
	public void Rcv_031_003(ByteArrayBuffer vMsg)
	{
		TUI_RedDog tui_RedDog = (TUI_RedDog)GameInfo.UIMgr.GetUI(eUI.RedDog);
		if (tui_RedDog == null || tui_RedDog.RedDog == null)
		{
			return;
		}
		tui_RedDog.RedDog.Rcv_RedDogNowGameType(vMsg);
	}

	public void Rcv_031_004(ByteArrayBuffer vMsg)
	{
		TUI_RedDog tui_RedDog = (TUI_RedDog)GameInfo.UIMgr.GetUI(eUI.RedDog);
		if (tui_RedDog == null || tui_RedDog.RedDog == null)
		{
			return;
		}
		tui_RedDog.RedDog.Rcv_BetResult(vMsg);
	}

	public void Rcv_031_005(ByteArrayBuffer vMsg)
	{
		TUI_RedDog tui_RedDog = (TUI_RedDog)GameInfo.UIMgr.GetUI(eUI.RedDog);
		if (tui_RedDog == null || tui_RedDog.RedDog == null)
		{
			return;
		}
		// The 5 matches this handler's message number. Rcv_RedDog also receives messages 6, 10, 17
		// and 20, each passed with its own number.
		tui_RedDog.RedDog.Rcv_RedDog(5, vMsg);
	}

	public void Rcv_031_006(ByteArrayBuffer vMsg)
	{
		TUI_RedDog tui_RedDog = (TUI_RedDog)GameInfo.UIMgr.GetUI(eUI.RedDog);
		if (tui_RedDog == null || tui_RedDog.RedDog == null)
		{
			return;
		}
		// The status byte comes before the payload. Only 0 forwards the buffer, now positioned
		// past that byte. Any other code is dropped without feedback.
		byte b = vMsg.ReadByte();
		if (b == 0)
		{
			tui_RedDog.RedDog.Rcv_RedDog(6, vMsg);
		}
	}

	public void Rcv_031_008(ByteArrayBuffer vMsg)
	{
		TUI_RedDog tui_RedDog = (TUI_RedDog)GameInfo.UIMgr.GetUI(eUI.RedDog);
		if (tui_RedDog == null)
		{
			return;
		}
		if (tui_RedDog.RedDog == null)
		{
			return;
		}
		tui_RedDog.RedDog.Rcv_Quit(vMsg);
	}

	public void Rcv_031_010(ByteArrayBuffer vMsg)
	{
		TUI_RedDog tui_RedDog = (TUI_RedDog)GameInfo.UIMgr.GetUI(eUI.RedDog);
		if (tui_RedDog == null || tui_RedDog.RedDog == null)
		{
			return;
		}
		tui_RedDog.RedDog.Rcv_RedDog(10, vMsg);
	}

	public void Rcv_031_012(ByteArrayBuffer vMsg)
	{
		TUI_RedDog tui_RedDog = (TUI_RedDog)GameInfo.UIMgr.GetUI(eUI.RedDog);
		if (tui_RedDog == null || tui_RedDog.RedDog == null)
		{
			return;
		}
		tui_RedDog.RedDog.Rcv_GameKindType(vMsg);
	}

	public void Rcv_031_017(ByteArrayBuffer vMsg)
	{
		TUI_RedDog tui_RedDog = (TUI_RedDog)GameInfo.UIMgr.GetUI(eUI.RedDog);
		if (tui_RedDog == null || tui_RedDog.RedDog == null)
		{
			return;
		}
		tui_RedDog.RedDog.Rcv_RedDog(17, vMsg);
	}

	public void Rcv_031_018(ByteArrayBuffer vMsg)
	{
		// Started as a coroutine with game type 15 so that Rcv_TableGameInfo can span frames.
		GameInfo.CoroutineMgr.StartCoroutine(Rcv_TableGameInfo(15, vMsg), null);
	}

	public void Rcv_031_019(ByteArrayBuffer vMsg)
	{
		// Uses the shared table-entry handler with game type 15, the same way Rcv_040_001 uses 20.
		Rcv_IntoTableInfo(vMsg, 15);
	}

	public void Rcv_031_020(ByteArrayBuffer vMsg)
	{
		TUI_RedDog tui_RedDog = (TUI_RedDog)GameInfo.UIMgr.GetUI(eUI.RedDog);
		if (tui_RedDog == null || tui_RedDog.RedDog == null)
		{
			return;
		}
		byte b = vMsg.ReadByte();
		if (b == 0)
		{
			tui_RedDog.RedDog.Rcv_RedDog(20, vMsg);
		}
	}

	/// <summary>
	/// Reads a status byte. On 0 it makes sure the BingoSelect screen is open and initialised, then
	/// passes it the remaining buffer and the given game type. Codes 5, 8 and 9 each open a message
	/// box with their own text key. Any other non-zero code ends the coroutine with nothing shown.
	/// </summary>
	private IEnumerator Rcv_BingoGameInfo(int vGameType, ByteArrayBuffer vMsg)
	{
		byte vErr = vMsg.ReadByte();
		if (vErr == 0)
		{
			TUI_BingoSelect vUI = (TUI_BingoSelect)GameInfo.UIMgr.GetUI(eUI.BingoSelect);
			if (vUI == null)
			{
				GameInfo.UIMgr.OpenUI<rUI_TableSelect>(eUI.BingoSelect, new rUI_TableSelect(vGameType, string.Empty, 0));
				// The screen isn't ready as soon as OpenUI returns. The loop fetches it again
				// every frame until it exists and InitFinish is true, with no frame limit, and
				// only then lets Rcv_TableInfo read the buffer.
				for (;;)
				{
					vUI = (TUI_BingoSelect)GameInfo.UIMgr.GetUI(eUI.BingoSelect);
					if (vUI != null && vUI.InitFinish)
					{
						break;
					}
					yield return new WaitForEndOfFrame();
				}
			}
			vUI.Rcv_TableInfo(vMsg, vGameType);
			yield break;
		}
		// Codes 8 and 9 are handled inside this branch and other codes fall out silently. Only
		// code 5 reaches the message box after the branch.
		if (vErr != 5)
		{
			if (vErr == 8)
			{
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString("60130"), null));
			}
			else if (vErr == 9)
			{
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString("60127"), null));
			}
			yield break;
		}
		GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString("60128"), null));
		yield break;
	}

	/// <summary>
	/// Mahjong table-entry reply. On status 0 the order is: int coin, byte table size, byte player
	/// count, then for each player a state byte, an int coin, a name-length byte and a name of that
	/// length, and finally two ushorts. The reads must keep this order, because any change shifts
	/// every later field.
	/// </summary>
	public void Rcv_034_001(ByteArrayBuffer vMsg)
	{
		byte b = vMsg.ReadByte();
		if (b == 0)
		{
			TUI_MahjongSelect tui_MahjongSelect = (TUI_MahjongSelect)GameInfo.UIMgr.GetUI(eUI.MahjongSelect);
			// Game type and play type are copied from the MahjongSelect screen that is already
			// open. They are not read from the message.
			string gameType = tui_MahjongSelect.GameType;
			byte playType = tui_MahjongSelect.PlayType;
			int vCoin = vMsg.ReadInt();
			byte vTableSize = vMsg.ReadByte();
			byte b2 = vMsg.ReadByte();
			byte[] vPlayerState = new byte[(int)b2];
			int[] vPlayerCoin = new int[(int)b2];
			byte[] array = new byte[(int)b2];
			string[] array2 = new string[(int)b2];
			// For a player count of 2 the loop reads state, coin, length and name twice. array
			// keeps each name's byte length only to size the matching ReadString.
			for (int i = 0; i < (int)b2; i++)
			{
				vPlayerState[i] = vMsg.ReadByte();
				vPlayerCoin[i] = vMsg.ReadInt();
				array[i] = vMsg.ReadByte();
				array2[i] = vMsg.ReadString((int)array[i]);
			}
			// The rule limit comes before the rule on the wire, but the rUI_MahjongData
			// constructor takes the rule first.
			ushort vRuleLimit = vMsg.ReadUShort();
			ushort vRule = vMsg.ReadUShort();
			rUI_MahjongData param = new rUI_MahjongData(vCoin, vTableSize, b2, vPlayerState, array2, vRule, vRuleLimit, gameType, vPlayerCoin, playType);
			// All screens are reset before the Mahjong screen opens, and LastGame is then set to
			// 18 for this game.
			GameInfo.UIMgr.ResetALL(0, eUI.None);
			GameInfo.UIMgr.OpenUI<rUI_MahjongData>(eUI.Mahjong, param);
			GameInfo.GameMgr.LastGame = 18;
			return;
		}
		// A non-zero status is used directly as the index into MahjongIntoError, which yields a
		// text key shown as a yellow bubble for 1 second.
		GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Mahjong.MahjongIntoError[(int)b]), "[FFFF00]", 1f);
	}

	/// <summary>
	/// Mahjong in-game messages need both the TUI_Mahjong screen and its MahJong object; without
	/// either the buffer is left unread.
	/// </summary>
	public void Rcv_034_002(ByteArrayBuffer vMsg)
	{
		TUI_Mahjong tui_Mahjong = (TUI_Mahjong)GameInfo.UIMgr.GetUI(eUI.Mahjong);
		if (tui_Mahjong == null)
		{
			return;
		}
		if (tui_Mahjong.MahJong == null)
		{
			return;
		}
		tui_Mahjong.MahJong.Rcv_UpdatePlayerData(vMsg);
	}

	public void Rcv_034_003(ByteArrayBuffer vMsg)
	{
		TUI_Mahjong tui_Mahjong = (TUI_Mahjong)GameInfo.UIMgr.GetUI(eUI.Mahjong);
		if (tui_Mahjong == null)
		{
			return;
		}
		if (tui_Mahjong.MahJong == null)
		{
			return;
		}
		tui_Mahjong.MahJong.Rcv_Stage(vMsg);
	}

	public void Rcv_034_005(ByteArrayBuffer vMsg)
	{
		TUI_Mahjong tui_Mahjong = (TUI_Mahjong)GameInfo.UIMgr.GetUI(eUI.Mahjong);
		if (tui_Mahjong == null)
		{
			return;
		}
		if (tui_Mahjong.MahJong == null)
		{
			return;
		}
		tui_Mahjong.MahJong.Rcv_SetAuto(vMsg);
	}

	/// <summary>
	/// Status 0 hands the rest of the buffer to Rcv_Again. Status 9 starts the ActivityEnd
	/// coroutine and reads nothing more. Every other code is ignored. The status byte is read
	/// before the screen check, so it is consumed even when the screen is closed.
	/// </summary>
	public void Rcv_034_006(ByteArrayBuffer vMsg)
	{
		byte b = vMsg.ReadByte();
		if (b != 0)
		{
			if (b != 9)
			{
				return;
			}
			TUI_Mahjong tui_Mahjong = (TUI_Mahjong)GameInfo.UIMgr.GetUI(eUI.Mahjong);
			if (tui_Mahjong == null)
			{
				return;
			}
			if (tui_Mahjong.MahJong == null)
			{
				return;
			}
			GameInfo.CoroutineMgr.StartCoroutine(tui_Mahjong.MahJong.ActivityEnd(), null);
			return;
		}
		else
		{
			TUI_Mahjong tui_Mahjong2 = (TUI_Mahjong)GameInfo.UIMgr.GetUI(eUI.Mahjong);
			if (tui_Mahjong2 == null)
			{
				return;
			}
			if (tui_Mahjong2.MahJong == null)
			{
				return;
			}
			tui_Mahjong2.MahJong.Rcv_Again(vMsg);
			return;
		}
	}

	public void Rcv_034_010(ByteArrayBuffer vMsg)
	{
		TUI_Mahjong tui_Mahjong = (TUI_Mahjong)GameInfo.UIMgr.GetUI(eUI.Mahjong);
		if (tui_Mahjong == null)
		{
			return;
		}
		if (tui_Mahjong.MahJong == null)
		{
			return;
		}
		tui_Mahjong.MahJong.Rcv_Quit(vMsg);
	}

	public void Rcv_034_011(ByteArrayBuffer vMsg)
	{
		TUI_Mahjong tui_Mahjong = (TUI_Mahjong)GameInfo.UIMgr.GetUI(eUI.Mahjong);
		if (tui_Mahjong == null)
		{
			return;
		}
		if (tui_Mahjong.MahJong == null)
		{
			return;
		}
		tui_Mahjong.MahJong.Rcv_ShowFace(vMsg);
	}

	public void Rcv_034_017(ByteArrayBuffer vMsg)
	{
		TUI_Mahjong tui_Mahjong = (TUI_Mahjong)GameInfo.UIMgr.GetUI(eUI.Mahjong);
		if (tui_Mahjong == null)
		{
			return;
		}
		if (tui_Mahjong.MahJong == null)
		{
			return;
		}
		tui_Mahjong.MahJong.DoSetCoinData(vMsg);
	}

	public void Rcv_034_018(ByteArrayBuffer vMsg)
	{
		GameInfo.CoroutineMgr.StartCoroutine(Rcv_MahjongGameInfo(vMsg), null);
	}

	/// <summary>
	/// Same open-and-wait pattern as the Bingo reply, with the screen opened for game type 18. Code
	/// 4 triggers the phone-authorisation check. Any other non-zero code indexes MahjongSelectError
	/// for a bubble message.
	/// </summary>
	private IEnumerator Rcv_MahjongGameInfo(ByteArrayBuffer vMsg)
	{
		byte vErr = vMsg.ReadByte();
		if (vErr == 0)
		{
			TUI_MahjongSelect vUI = (TUI_MahjongSelect)GameInfo.UIMgr.GetUI(eUI.MahjongSelect);
			if (vUI == null)
			{
				GameInfo.UIMgr.OpenUI<rUI_TableSelect>(eUI.MahjongSelect, new rUI_TableSelect(18, string.Empty, 0));
				for (;;)
				{
					vUI = (TUI_MahjongSelect)GameInfo.UIMgr.GetUI(eUI.MahjongSelect);
					if (vUI != null && vUI.InitFinish)
					{
						break;
					}
					yield return new WaitForEndOfFrame();
				}
			}
			vUI.Rcv_TableInfo(vMsg);
			yield break;
		}
		if (vErr == 4)
		{
			Const_Common.CheckAskPhoneAuth();
			yield break;
		}
		GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Mahjong.MahjongSelectError[(int)vErr]), "[FFFF00]", 1f);
		yield break;
	}

	public void Rcv_039_001(ByteArrayBuffer vMsg)
	{
		GameInfo.CoroutineMgr.StartCoroutine(Rcv_SportGameInfo(vMsg), null);
	}

	/// <summary>
	/// This message has no status byte, so the whole buffer goes to Rcv_Data. The flag is false
	/// when the screen was just opened here, the only path that sets LastGame to 19, and true when
	/// it was already open.
	/// </summary>
	private IEnumerator Rcv_SportGameInfo(ByteArrayBuffer vMsg)
	{
		TUI_SportGame vUI = (TUI_SportGame)GameInfo.UIMgr.GetUI(eUI.SportGame);
		if (vUI == null)
		{
			GameInfo.UIMgr.OpenUI<rUI_TableSelect>(eUI.SportGame, new rUI_TableSelect(19, string.Empty, 0));
			GameInfo.GameMgr.LastGame = 19;
			for (;;)
			{
				vUI = (TUI_SportGame)GameInfo.UIMgr.GetUI(eUI.SportGame);
				if (vUI != null && vUI.InitFinish)
				{
					break;
				}
				yield return new WaitForEndOfFrame();
			}
			vUI.Rcv_Data(vMsg, false);
		}
		else
		{
			vUI.Rcv_Data(vMsg, true);
		}
		yield break;
	}

	/// <summary>
	/// Bet reply. The status is read before the screen lookup, so it is consumed either way. On 0
	/// the new coin total is read even if the sport game is gone, but it is applied only when the
	/// game is present.
	/// </summary>
	public void Rcv_039_005(ByteArrayBuffer vMsg)
	{
		byte b = vMsg.ReadByte();
		TUI_SportGame tui_SportGame = (TUI_SportGame)GameInfo.UIMgr.GetUI(eUI.SportGame);
		if (b == 0)
		{
			int playerCoin = vMsg.ReadInt();
			if (tui_SportGame != null && tui_SportGame.SportGame != null)
			{
				GameInfo.BubbleMsgMgr.AddMsg("下注成功", "[FFFF00]", 1f);
				tui_SportGame.SportGame.PlayerCoin = playerCoin;
				// After a successful bet the buy panel is hidden, fresh team rates are requested,
				// and the rate timer restarts from Const_SportGame.UpdateRateTime.
				tui_SportGame.Panel_Buy.SetActive(false);
				tui_SportGame.SportGame.Send_UpdateTeamRate();
				tui_SportGame.SportGame.UpdateRateTimer = Const_SportGame.UpdateRateTime;
				return;
			}
		}
		else
		{
			// BuyError entries are shown as they are, without the GetDataString lookup used
			// elsewhere. Clearing SportGameBuy.Bet lets the buy panel take a new bet.
			GameInfo.BubbleMsgMgr.AddMsg(Const_SportGame.BuyError[(int)b], "[FFFF00]", 1f);
			if (tui_SportGame != null && tui_SportGame.SportGame != null)
			{
				tui_SportGame.SportGameBuy.Bet = false;
			}
		}
	}

	/// <summary>
	/// Slot messages in group 036 read the status byte before checking that the SkySonSlot screen
	/// and its Slot exist.
	/// </summary>
	public void Rcv_036_004(ByteArrayBuffer vMsg)
	{
		byte b = vMsg.ReadByte();
		TUI_SkySonSlot tui_SkySonSlot = (TUI_SkySonSlot)GameInfo.UIMgr.GetUI(eUI.SkySonSlot);
		if (tui_SkySonSlot == null)
		{
			return;
		}
		if (tui_SkySonSlot.Slot == null)
		{
			return;
		}
		if (b == 0)
		{
			tui_SkySonSlot.Slot.Rcv_Quit(vMsg);
		}
	}

	public void Rcv_036_005(ByteArrayBuffer vMsg)
	{
		byte b = vMsg.ReadByte();
		TUI_SkySonSlot tui_SkySonSlot = (TUI_SkySonSlot)GameInfo.UIMgr.GetUI(eUI.SkySonSlot);
		if (tui_SkySonSlot == null)
		{
			return;
		}
		if (tui_SkySonSlot.Slot == null)
		{
			return;
		}
		if (b == 0)
		{
			tui_SkySonSlot.Slot.Rcv_Startup(vMsg);
			return;
		}
		// Every non-zero code is logged first. Code 9 shows a fixed machine-closed box. Code 8
		// shows a maintenance box, stops auto play and returns Status to BET. Code 3 sends
		// Send_SupplyStopdown. Other codes are only logged.
		GameInfo.DebugMsg("Rcv 036 005 Err: " + b);
		if (b == 9)
		{
			GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, "機台已關閉", null));
			return;
		}
		if (b == 8)
		{
			GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, "系統即將維護", null));
			tui_SkySonSlot.Slot.DoSetStopAuto();
			tui_SkySonSlot.Slot.Status = eSkySonStatus.BET;
			return;
		}
		if (b == 3)
		{
			tui_SkySonSlot.Slot.Send_SupplyStopdown();
		}
	}

	public void Rcv_036_006(ByteArrayBuffer vMsg)
	{
		byte b = vMsg.ReadByte();
		TUI_SkySonSlot tui_SkySonSlot = (TUI_SkySonSlot)GameInfo.UIMgr.GetUI(eUI.SkySonSlot);
		if (tui_SkySonSlot == null)
		{
			return;
		}
		if (tui_SkySonSlot.Slot == null)
		{
			return;
		}
		if (b == 0)
		{
			tui_SkySonSlot.Slot.Rcv_Stopdown(vMsg);
		}
	}

	public void Rcv_036_007(ByteArrayBuffer vMsg)
	{
		TUI_SkySonSlot tui_SkySonSlot = (TUI_SkySonSlot)GameInfo.UIMgr.GetUI(eUI.SkySonSlot);
		if (tui_SkySonSlot == null)
		{
			return;
		}
		if (tui_SkySonSlot.Slot == null)
		{
			return;
		}
		tui_SkySonSlot.Slot.Rcv_ChangeCoin(vMsg);
	}

	public void Rcv_036_009(ByteArrayBuffer vMsg)
	{
		byte b = vMsg.ReadByte();
		TUI_SkySonSlot tui_SkySonSlot = (TUI_SkySonSlot)GameInfo.UIMgr.GetUI(eUI.SkySonSlot);
		if (tui_SkySonSlot == null)
		{
			return;
		}
		if (tui_SkySonSlot.Slot == null)
		{
			return;
		}
		if (b == 0)
		{
			tui_SkySonSlot.Slot.Rcv_Keep(vMsg);
			return;
		}
		GameInfo.DebugMsg("Rcv 036 009 Err: " + b);
	}

	/// <summary>
	/// Entry into the slot has no status byte: DoInto gets the whole buffer, and success is logged
	/// afterwards.
	/// </summary>
	public void Rcv_036_010(ByteArrayBuffer vMsg)
	{
		TUI_SkySonSlot tui_SkySonSlot = (TUI_SkySonSlot)GameInfo.UIMgr.GetUI(eUI.SkySonSlot);
		if (tui_SkySonSlot == null)
		{
			return;
		}
		if (tui_SkySonSlot.Slot == null)
		{
			return;
		}
		tui_SkySonSlot.Slot.DoInto(vMsg);
		Debug.Log("Enter Slot OK");
	}

	public void Rcv_036_017(ByteArrayBuffer vMsg)
	{
		TUI_SkySonSlot tui_SkySonSlot = (TUI_SkySonSlot)GameInfo.UIMgr.GetUI(eUI.SkySonSlot);
		if (tui_SkySonSlot == null)
		{
			return;
		}
		if (tui_SkySonSlot.Slot == null)
		{
			return;
		}
		tui_SkySonSlot.Slot.Rcv_UpdataSlotData(vMsg);
	}

	/// <summary>
	/// Horse-race table entry goes through the shared handler with game type 20.
	/// </summary>
	public void Rcv_040_001(ByteArrayBuffer vMsg)
	{
		Rcv_IntoTableInfo(vMsg, 20);
	}

	public void Rcv_040_003(ByteArrayBuffer vMsg)
	{
		TUI_HorseRace tui_HorseRace = (TUI_HorseRace)GameInfo.UIMgr.GetUI(eUI.HorseRace);
		if (tui_HorseRace == null)
		{
			return;
		}
		if (tui_HorseRace.HorseRace == null)
		{
			return;
		}
		tui_HorseRace.HorseRace.Rcv_Status(vMsg);
	}

	public void Rcv_040_004(ByteArrayBuffer vMsg)
	{
		TUI_HorseRace tui_HorseRace = (TUI_HorseRace)GameInfo.UIMgr.GetUI(eUI.HorseRace);
		if (tui_HorseRace == null)
		{
			return;
		}
		if (tui_HorseRace.HorseRace == null)
		{
			return;
		}
		tui_HorseRace.HorseRace.Rcv_BetResult(vMsg);
	}

	public void Rcv_040_008(ByteArrayBuffer vMsg)
	{
		TUI_HorseRace tui_HorseRace = (TUI_HorseRace)GameInfo.UIMgr.GetUI(eUI.HorseRace);
		if (tui_HorseRace == null)
		{
			return;
		}
		if (tui_HorseRace.HorseRace == null)
		{
			return;
		}
		tui_HorseRace.HorseRace.Rcv_Quit(vMsg);
	}

	public void Rcv_040_012(ByteArrayBuffer vMsg)
	{
		TUI_HorseRace tui_HorseRace = (TUI_HorseRace)GameInfo.UIMgr.GetUI(eUI.HorseRace);
		if (tui_HorseRace == null)
		{
			return;
		}
		if (tui_HorseRace.HorseRace == null)
		{
			return;
		}
		tui_HorseRace.HorseRace.Rcv_UpdateData(vMsg);
	}

	public void Rcv_040_013(ByteArrayBuffer vMsg)
	{
		TUI_HorseRace tui_HorseRace = (TUI_HorseRace)GameInfo.UIMgr.GetUI(eUI.HorseRace);
		if (tui_HorseRace == null)
		{
			return;
		}
		if (tui_HorseRace.HorseRace == null)
		{
			return;
		}
		tui_HorseRace.HorseRace.Rcv_ClearBet(vMsg);
	}

	public void Rcv_040_014(ByteArrayBuffer vMsg)
	{
		TUI_HorseRace tui_HorseRace = (TUI_HorseRace)GameInfo.UIMgr.GetUI(eUI.HorseRace);
		if (tui_HorseRace == null)
		{
			return;
		}
		if (tui_HorseRace.HorseRace == null)
		{
			return;
		}
		tui_HorseRace.HorseRace.Rcv_ContinueBet(vMsg);
	}

	public void Rcv_040_015(ByteArrayBuffer vMsg)
	{
		TUI_HorseRace tui_HorseRace = (TUI_HorseRace)GameInfo.UIMgr.GetUI(eUI.HorseRace);
		if (tui_HorseRace == null)
		{
			return;
		}
		if (tui_HorseRace.HorseRace == null)
		{
			return;
		}
		// Jackpot data is handled by the race's GameTable rather than by the HorseRace object
		// itself.
		tui_HorseRace.HorseRace.GameTable.GetJpPrize(vMsg);
	}

	public void Rcv_040_017(ByteArrayBuffer vMsg)
	{
		TUI_HorseRace tui_HorseRace = (TUI_HorseRace)GameInfo.UIMgr.GetUI(eUI.HorseRace);
		if (tui_HorseRace == null)
		{
			return;
		}
		if (tui_HorseRace.HorseRace == null)
		{
			return;
		}
		tui_HorseRace.HorseRace.DoSetCoinData(vMsg);
	}

	public void Rcv_040_018(ByteArrayBuffer vMsg)
	{
		GameInfo.CoroutineMgr.StartCoroutine(Rcv_HorseRaceGameInfo(vMsg), null);
	}

	/// <summary>
	/// On status 0 the HorseRaceSelect screen is opened without parameters if needed, waited on
	/// until InitFinish, and then given the rest of the buffer. A non-zero code no larger than
	/// TableGameErrMsg2.Length picks its text key from that array by the raw code. Larger codes
	/// show nothing.
	/// </summary>
	private IEnumerator Rcv_HorseRaceGameInfo(ByteArrayBuffer vMsg)
	{
		byte b = vMsg.ReadByte();
		if (b == 0)
		{
			TUI_HorseRaceSelect tui_HorseRaceSelect = (TUI_HorseRaceSelect)GameInfo.UIMgr.GetUI(eUI.HorseRaceSelect);
			if (tui_HorseRaceSelect == null)
			{
				GameInfo.UIMgr.OpenUI(eUI.HorseRaceSelect);
				for (;;)
				{
					tui_HorseRaceSelect = (TUI_HorseRaceSelect)GameInfo.UIMgr.GetUI(eUI.HorseRaceSelect);
					if (tui_HorseRaceSelect != null && tui_HorseRaceSelect.InitFinish)
					{
						break;
					}
					yield return new WaitForEndOfFrame();
				}
			}
			tui_HorseRaceSelect.Rcv_TableInfo(vMsg);
		}
		else if (b <= Const_Common.TableGameErrMsg2.Length)
		{
			GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(Const_Common.TableGameErrMsg2[(int)b]), null));
		}
		yield break;
	}

	public void Rcv_040_019(ByteArrayBuffer vMsg)
	{
		TUI_HorseRace tui_HorseRace = (TUI_HorseRace)GameInfo.UIMgr.GetUI(eUI.HorseRace);
		if (tui_HorseRace == null)
		{
			return;
		}
		if (tui_HorseRace.HorseRace == null)
		{
			return;
		}
		tui_HorseRace.HorseRace.GameTable.SetLotteryRecord(vMsg);
	}

	public void Rcv_040_020(ByteArrayBuffer vMsg)
	{
		TUI_HorseRace tui_HorseRace = (TUI_HorseRace)GameInfo.UIMgr.GetUI(eUI.HorseRace);
		if (tui_HorseRace == null)
		{
			return;
		}
		if (tui_HorseRace.HorseRace == null)
		{
			return;
		}
		// Here the screen is checked before the status byte is read, so a closed screen leaves the
		// buffer untouched. On 0 the data goes to the TUI_HorseRace screen itself rather than to
		// its HorseRace.
		byte b = vMsg.ReadByte();
		if (b == 0)
		{
			tui_HorseRace.Rcv_HorseRaceData(vMsg);
		}
	}

	/// <summary>
	/// Group 041 messages go to GameInfo.LittleGameMgr without any screen lookup, and are dropped
	/// while that manager is null.
	/// </summary>
	public void Rcv_041_001(ByteArrayBuffer vMsg)
	{
		if (GameInfo.LittleGameMgr == null)
		{
			return;
		}
		GameInfo.LittleGameMgr.Rcv_DoInto(vMsg);
	}

	public void Rcv_041_002(ByteArrayBuffer vMsg)
	{
		if (GameInfo.LittleGameMgr == null)
		{
			return;
		}
		GameInfo.LittleGameMgr.Rcv_Quit(vMsg);
	}

	public void Rcv_041_003(ByteArrayBuffer vMsg)
	{
		if (GameInfo.LittleGameMgr == null)
		{
			return;
		}
		GameInfo.LittleGameMgr.Rcv_Start(vMsg);
	}

	public void Rcv_041_004(ByteArrayBuffer vMsg)
	{
		if (GameInfo.LittleGameMgr == null)
		{
			return;
		}
		GameInfo.LittleGameMgr.Rcv_DoChangePrize(vMsg);
	}

	public void Rcv_041_005(ByteArrayBuffer vMsg)
	{
		GameInfo.CoroutineMgr.StartCoroutine(LittleGameTable(vMsg), null);
	}

	/// <summary>
	/// A non-zero code shows a message box only when it is no larger than TableGameErrMsg2.Length.
	/// Its text key is taken from TableGameErrMsg1 by the raw code.
	/// </summary>
	private IEnumerator LittleGameTable(ByteArrayBuffer vMsg)
	{
		byte vErr = vMsg.ReadByte();
		if (vErr > 0)
		{
			if (vErr <= Const_Common.TableGameErrMsg2.Length)
			{
				GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(Const_Common.TableGameErrMsg1[(int)vErr]), null));
			}
		}
		else
		{
			TUI_LittleGameList vUI = (TUI_LittleGameList)GameInfo.UIMgr.GetUI(eUI.LittleGameList);
			if (vUI == null)
			{
				// On status 0 the buffer itself is the open parameter, so the list screen reads
				// the table data. The wait ends on LoadTexEnd rather than InitFinish. If the list
				// is already open, this message changes nothing.
				GameInfo.UIMgr.OpenUI<ByteArrayBuffer>(eUI.LittleGameList, vMsg);
				for (;;)
				{
					vUI = (TUI_LittleGameList)GameInfo.UIMgr.GetUI(eUI.LittleGameList);
					if (vUI != null && vUI.LoadTexEnd)
					{
						break;
					}
					yield return new WaitForEndOfFrame();
				}
			}
		}
		yield break;
	}

	public void Rcv_041_006(ByteArrayBuffer vMsg)
	{
		if (GameInfo.LittleGameMgr == null)
		{
			return;
		}
		GameInfo.LittleGameMgr.Rcv_DoChangeCoin(vMsg);
	}
}
