/*
 * Runs the current player's friend features against the game's servers. The constructor registers
 * the instance in GameInfo.CommunityMgr and Free clears that global, so the most recently built
 * instance is the one reachable there. Send_GetPlayerInfo goes out over NetMgr. Each Request_
 * method is a coroutine that builds a Friend.aspx GET URL with an action name and an MD5 hash,
 * then waits on Tools.Poster. It then deserializes the reply as rFriendPacket, hands it to the
 * callback and logs the matching FRIENDMESSAGE text. The Request_ methods only do work when their
 * enumerator is stepped, for example by Unity's coroutine runner.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TCommunityMgr
{
	// 初始化
	public TCommunityMgr(
		MonoBehaviour vMono
	)
    {
		// Registering here means a second construction overwrites the first instance's
		// registration.
		GameInfo.CommunityMgr = this;

        // Keeps the MonoBehaviour passed in until Free drops it.
        mMono = vMono;
    }

	// 釋放
	public void Free()
	{
		// Clears the global reference whatever it points to, so later lookups through
		// GameInfo.CommunityMgr see null.
		GameInfo.CommunityMgr = null;

        mMono = null;
    }

	// 配置訊息
	private MonoBehaviour mMono;
	//***************************************************************************************************************
	// User Section
	//***************************************************************************************************************
	public void Send_GetPlayerInfo(int vPlayerID)
	{
		LanmeLor.Memory.ByteArrayBuffer tByteArrayBuffer = new LanmeLor.Memory.ByteArrayBuffer();
		// Packs the id as a single int and sends it with the fixed codes 254 and 2; no reply is
		// handled in this method.
		tByteArrayBuffer.WriteInt(vPlayerID);

		GameInfo.NetMgr.SendMessage(254, 2, tByteArrayBuffer);
	}
	//---------------------------------------------------------------------------------------------------
	public IEnumerator Request_Friends(
			EVT_Friend vCallback
        )
    {
		// Receives the HTTP outcome from Tools.Poster and is reset and released at the end, on
		// success and on error alike.
		TResObject vObject				= new TResObject();
		// The address is read on every call, so a changed server address takes effect on the next
		// request.
		string     vIP					= GameInfo.GameMgr.GetWebServerIP();
		// Id and nickname are read when the coroutine body first runs, not when the enumerator is
		// created.
		int        vPlayerID			= GameInfo.RoleMgr.PlayerID;
		string     vName				= GameInfo.RoleMgr.NickName;
		// The hash input is the id, the action name and a constant key joined with no separator;
		// for player 1234 it begins "1234Detail", and its MD5 goes into the Hash parameter.
		string     vHash				= string.Format("{0}{1}{2}", vPlayerID, "Detail", "SERVER_KEY_PLACEHOLDER");
		// The player's own id fills both PlayerID and ToPlayerID because this asks about the
		// player's own list; the nickname is inserted as is, without escaping.
		string     vPath				= string.Format("http://{0}/DC_Slot/Friend.aspx?PlayerID={1}&ToPlayerID={2}&ToPlayerName={3}&Action={4}&Hash={5}",
			vIP, vPlayerID, vPlayerID, vName, "Detail", Extension.ToMD5(vHash)
		);

		// Steps the inner Poster coroutine by hand and re-yields each value, so this coroutine
		// waits exactly as long as Poster; a null enumerator skips the wait entirely.
		IEnumerator vEnumerator = Tools.Poster(vPath, vObject);
		while (vEnumerator != null && vEnumerator.MoveNext())
            yield return vEnumerator.Current;

		// On error no packet is built, the callback is not called and nothing is logged.
		if (!vObject.IsErr)
		{
			rFriendPacket vPacket = Tools.DeserializeObject<rFriendPacket>(vObject.Text);
			if (vCallback != null)
				vCallback(vPacket);

            // The server's result code is used as an index into FRIENDMESSAGE to pick the text
            // that is logged.
            GameInfo.DebugMsg(Const_Common.GetDataString(Const_Common.FRIENDMESSAGE[vPacket.Result.Result]));
		}

		// Clear runs through Dispose here, so the holder drops the reply text and any loaded data.
		vObject.Dispose();
		vObject = null;
    }
	//---------------------------------------------------------------------------------------------------
	public IEnumerator Request_Confirms(
			EVT_Friend vCallback
        )
    {
		TResObject vObject				= new TResObject();
		string     vIP					= GameInfo.GameMgr.GetWebServerIP();
		int        vPlayerID			= GameInfo.RoleMgr.PlayerID;
		string     vName				= GameInfo.RoleMgr.NickName;
		// Same flow as Request_Friends, with the DetailQueue action in both the hash and the URL.
		string     vHash				= string.Format("{0}{1}{2}", vPlayerID, "DetailQueue", "SERVER_KEY_PLACEHOLDER");
		string     vPath				= string.Format("http://{0}/DC_Slot/Friend.aspx?PlayerID={1}&ToPlayerID={2}&ToPlayerName={3}&Action={4}&Hash={5}",
			vIP, vPlayerID, vPlayerID, vName, "DetailQueue", Extension.ToMD5(vHash)
		);

		IEnumerator vEnumerator = Tools.Poster(vPath, vObject);
		while (vEnumerator != null && vEnumerator.MoveNext())
            yield return vEnumerator.Current;

		if (!vObject.IsErr)
		{
			rFriendPacket vPacket = Tools.DeserializeObject<rFriendPacket>(vObject.Text);
			if (vCallback != null)
				vCallback(vPacket);

            GameInfo.DebugMsg(Const_Common.GetDataString(Const_Common.FRIENDMESSAGE[vPacket.Result.Result]));
		}

		vObject.Dispose();
		vObject = null;
    }
	//---------------------------------------------------------------------------------------------------
	public IEnumerator Request_Invites(
			EVT_Friend vCallback
        )
    {
		TResObject vObject				= new TResObject();
		string     vIP					= GameInfo.GameMgr.GetWebServerIP();
		int        vPlayerID			= GameInfo.RoleMgr.PlayerID;
		string     vName				= GameInfo.RoleMgr.NickName;
		// Same flow as Request_Friends, with the Recruit action.
		string     vHash				= string.Format("{0}{1}{2}", vPlayerID, "Recruit", "SERVER_KEY_PLACEHOLDER");
		string     vPath				= string.Format("http://{0}/DC_Slot/Friend.aspx?PlayerID={1}&ToPlayerID={2}&ToPlayerName={3}&Action={4}&Hash={5}",
			vIP, vPlayerID, vPlayerID, vName, "Recruit", Extension.ToMD5(vHash)
		);

		IEnumerator vEnumerator = Tools.Poster(vPath, vObject);
		while (vEnumerator != null && vEnumerator.MoveNext())
            yield return vEnumerator.Current;

		if (!vObject.IsErr)
		{
			rFriendPacket vPacket = Tools.DeserializeObject<rFriendPacket>(vObject.Text);
			if (vCallback != null)
				vCallback(vPacket);

            GameInfo.DebugMsg(Const_Common.GetDataString(Const_Common.FRIENDMESSAGE[vPacket.Result.Result]));
		}

		vObject.Dispose();
		vObject = null;
    }
	//---------------------------------------------------------------------------------------------------
	public IEnumerator Request_Add(
			int        vPlayerID,
            string     vName,
			EVT_Friend vCallback
        )
    {
		TResObject vObject				= new TResObject();
		string     vIP					= GameInfo.GameMgr.GetWebServerIP();
		int        zPlayerID			= GameInfo.RoleMgr.PlayerID;
		// From here on the caller names another player: PlayerID is the caller, ToPlayerID and the
		// name are the target, and this hash uses the caller's own id with the Request action.
		string     vHash				= string.Format("{0}{1}{2}", zPlayerID, "Request", "SERVER_KEY_PLACEHOLDER");
		// EscapeDataString keeps names containing spaces or & from splitting the query string; for
		// example "A B" becomes "A%20B".
		string     vPath				= string.Format("http://{0}/DC_Slot/Friend.aspx?PlayerID={1}&ToPlayerID={2}&ToPlayerName={3}&Action={4}&Hash={5}",
			vIP, zPlayerID, vPlayerID, Uri.EscapeDataString(vName), "Request", Extension.ToMD5(vHash)
		);

		IEnumerator vEnumerator = Tools.Poster(vPath, vObject);
		while (vEnumerator != null && vEnumerator.MoveNext())
            yield return vEnumerator.Current;

		if (!vObject.IsErr)
		{
			rFriendPacket vPacket = Tools.DeserializeObject<rFriendPacket>(vObject.Text);
			// The callback receives the packet before the message is logged.
			if (vCallback != null)
				vCallback(vPacket);

            GameInfo.DebugMsg(Const_Common.GetDataString(Const_Common.FRIENDMESSAGE[vPacket.Result.Result]));
		}

		vObject.Dispose();
		vObject = null;
    }
	//---------------------------------------------------------------------------------------------------
	public IEnumerator Request_Del(
			int        vPlayerID,
            string     vName,
			EVT_Friend vCallback
        )
    {
		TResObject vObject				= new TResObject();
		string     vIP					= GameInfo.GameMgr.GetWebServerIP();
		int        zPlayerID			= GameInfo.RoleMgr.PlayerID;
		// The Delete action is hashed with the caller's id, as in Request_Add.
		string     vHash				= string.Format("{0}{1}{2}", zPlayerID, "Delete", "SERVER_KEY_PLACEHOLDER");
		string     vPath				= string.Format("http://{0}/DC_Slot/Friend.aspx?PlayerID={1}&ToPlayerID={2}&ToPlayerName={3}&Action={4}&Hash={5}",
			vIP, zPlayerID, vPlayerID, Uri.EscapeDataString(vName), "Delete", Extension.ToMD5(vHash)
		);

		IEnumerator vEnumerator = Tools.Poster(vPath, vObject);
		while (vEnumerator != null && vEnumerator.MoveNext())
            yield return vEnumerator.Current;

		if (!vObject.IsErr)
		{
			rFriendPacket vPacket = Tools.DeserializeObject<rFriendPacket>(vObject.Text);
			if (vCallback != null)
				vCallback(vPacket);
	
            GameInfo.DebugMsg(Const_Common.GetDataString(Const_Common.FRIENDMESSAGE[vPacket.Result.Result]));
		}

		vObject.Dispose();
		vObject = null;
    }
	//---------------------------------------------------------------------------------------------------
	public IEnumerator Request_Confirm(
			int        vPlayerID,
            string     vName,
			EVT_Friend vCallback
        )
    {
		TResObject vObject				= new TResObject();
		string     vIP					= GameInfo.GameMgr.GetWebServerIP();
		int        zPlayerID			= GameInfo.RoleMgr.PlayerID;
		// Unlike Request_Add and Request_Del, the hash input starts with the target's id
		// vPlayerID, while the URL's PlayerID remains the caller's zPlayerID.
		string     vHash				= string.Format("{0}{1}{2}", vPlayerID, "Agree", "SERVER_KEY_PLACEHOLDER");
		string     vPath				= string.Format("http://{0}/DC_Slot/Friend.aspx?PlayerID={1}&ToPlayerID={2}&ToPlayerName={3}&Action={4}&Hash={5}",
			vIP, zPlayerID, vPlayerID, Uri.EscapeDataString(vName), "Agree", Extension.ToMD5(vHash)
		);

		IEnumerator vEnumerator = Tools.Poster(vPath, vObject);
		while (vEnumerator != null && vEnumerator.MoveNext())
            yield return vEnumerator.Current;

		if (!vObject.IsErr)
		{
			rFriendPacket vPacket = Tools.DeserializeObject<rFriendPacket>(vObject.Text);
			if (vCallback != null)
				vCallback(vPacket);
	
            GameInfo.DebugMsg(Const_Common.GetDataString(Const_Common.FRIENDMESSAGE[vPacket.Result.Result]));
		}

		vObject.Dispose();
		vObject = null;
    }
	//---------------------------------------------------------------------------------------------------
	public IEnumerator Request_Refuse(
			int        vPlayerID,
            string     vName,
			EVT_Friend vCallback
        )
    {
		TResObject vObject				= new TResObject();
		string     vIP					= GameInfo.GameMgr.GetWebServerIP();
		int        zPlayerID			= GameInfo.RoleMgr.PlayerID;
		// The Reject action is hashed with the target's id, as in Request_Confirm.
		string     vHash				= string.Format("{0}{1}{2}", vPlayerID, "Reject", "SERVER_KEY_PLACEHOLDER");
		string     vPath				= string.Format("http://{0}/DC_Slot/Friend.aspx?PlayerID={1}&ToPlayerID={2}&ToPlayerName={3}&Action={4}&Hash={5}",
			vIP, zPlayerID, vPlayerID, Uri.EscapeDataString(vName), "Reject", Extension.ToMD5(vHash)
		);

		IEnumerator vEnumerator = Tools.Poster(vPath, vObject);
		while (vEnumerator != null && vEnumerator.MoveNext())
            yield return vEnumerator.Current;

		if (!vObject.IsErr)
		{
			rFriendPacket vPacket = Tools.DeserializeObject<rFriendPacket>(vObject.Text);
			if (vCallback != null)
				vCallback(vPacket);
	
            GameInfo.DebugMsg(Const_Common.GetDataString(Const_Common.FRIENDMESSAGE[vPacket.Result.Result]));
		}

		vObject.Dispose();
		vObject = null;
    }
	//---------------------------------------------------------------------------------------------------
	public IEnumerator Request_Send(
			int        vPlayerID,
            string     vName,
			EVT_Friend vCallback
        )
    {
		TResObject vObject				= new TResObject();
		string     vIP					= GameInfo.GameMgr.GetWebServerIP();
		int        zPlayerID			= GameInfo.RoleMgr.PlayerID;
		// The Send action is hashed with the target's id, as in Request_Confirm.
		string     vHash				= string.Format("{0}{1}{2}", vPlayerID, "Send", "SERVER_KEY_PLACEHOLDER");
		string     vPath				= string.Format("http://{0}/DC_Slot/Friend.aspx?PlayerID={1}&ToPlayerID={2}&ToPlayerName={3}&Action={4}&Hash={5}",
			vIP, zPlayerID, vPlayerID, Uri.EscapeDataString(vName), "Send", Extension.ToMD5(vHash)
		);

		IEnumerator vEnumerator = Tools.Poster(vPath, vObject);
		while (vEnumerator != null && vEnumerator.MoveNext())
            yield return vEnumerator.Current;

		if (!vObject.IsErr)
		{
			rFriendPacket vPacket = Tools.DeserializeObject<rFriendPacket>(vObject.Text);
			if (vCallback != null)
				vCallback(vPacket);
	
            GameInfo.DebugMsg(Const_Common.GetDataString(Const_Common.FRIENDMESSAGE[vPacket.Result.Result]));
		}

		vObject.Dispose();
		vObject = null;
    }
	//---------------------------------------------------------------------------------------------------
	public IEnumerator Request_Get(
			int        vPlayerID,
            string     vName,
			EVT_Friend vCallback
        )
    {
		TResObject vObject				= new TResObject();
		string     vIP					= GameInfo.GameMgr.GetWebServerIP();
		int        zPlayerID			= GameInfo.RoleMgr.PlayerID;
		// The Get action is hashed with the target's id, as in Request_Confirm.
		string     vHash				= string.Format("{0}{1}{2}", vPlayerID, "Get", "SERVER_KEY_PLACEHOLDER");
		string     vPath				= string.Format("http://{0}/DC_Slot/Friend.aspx?PlayerID={1}&ToPlayerID={2}&ToPlayerName={3}&Action={4}&Hash={5}",
			vIP, zPlayerID, vPlayerID, Uri.EscapeDataString(vName), "Get", Extension.ToMD5(vHash)
		);

		IEnumerator vEnumerator = Tools.Poster(vPath, vObject);
		while (vEnumerator != null && vEnumerator.MoveNext())
            yield return vEnumerator.Current;

		if (!vObject.IsErr)
		{
			rFriendPacket vPacket = Tools.DeserializeObject<rFriendPacket>(vObject.Text);
			if (vCallback != null)
				vCallback(vPacket);
	
            GameInfo.DebugMsg(Const_Common.GetDataString(Const_Common.FRIENDMESSAGE[vPacket.Result.Result]));
		}

		// Dropping the local reference after Dispose leaves the coroutine holding nothing once it
		// finishes.
		vObject.Dispose();
		vObject = null;
    }
}
