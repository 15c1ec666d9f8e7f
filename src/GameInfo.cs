/*
 * Global static access point of the client, holding server and language identifiers, one static
 * reference per manager, the client switches, the store URL and a logging helper. Every manager
 * reference starts as null and must be assigned before it is used.
 */
using UnityEngine;

public static class GameInfo
{
	public static byte DBID = 0;
	public static byte GSID = 0;

	public static eLang Lang = eLang.NONE;
	public static string LangPath = string.Empty;

	/**Manager*/
	public static OUIFPS FPSMgr = null;

	/// <summary>
	/// May stay null; DebugMsg checks it before each use.
	/// </summary>
	public static TDebugMgr DebugMgr = null;
	public static EldaRaMgr GameMgr = null;
	public static TNetMgr NetMgr = null;
	public static TProtocolMgr ProtocolMgr = null;
	public static TCoroutineMgr CoroutineMgr = null;
	public static THTTPMgr HTTPMgr = null;
	public static TDataMgr DataMgr = null;
	public static TUIMgr UIMgr = null;
	public static TAudioMgr AudioMgr = null;
	public static TRoleMgr RoleMgr = null;
	public static TFBMgr FBMgr = null;
	public static TCommunityMgr CommunityMgr = null;
	public static TAchievementMgr AchievementMgr = null;
	public static TJPMgr JPMgr = null;
	public static TChatMgr ChatMgr = null;
	public static TMarqueeMgr MarqueeMgr = null;
	public static TBubbleMsgMgr BubbleMsgMgr = null;
	public static TGoldCoinMgr GoldCoinMgr = null;
	public static THeadPicMgr HeadPicMgr = null;
	public static TSlotMgr SlotMgr = null;
	public static TIABMgr IABMgr = null;
	public static TTalkingDataMgr TalkingDataMgr = null;
	public static TLittleGameMgr LittleGameMgr = null;
    public static rClientSW ClientSW;
	/// <summary>商店的更新網址 (empty: no store to send the player to)</summary>
	public static string MarketUrl = string.Empty;

	/// <summary>
	/// Always writes to the Unity console, and adds the message to DebugMgr only once DebugMgr is
	/// set, so messages logged earlier exist in the console alone.
	/// </summary>
	public static void DebugMsg(string vMsg)
	{
		Debug.Log(vMsg);

		if (DebugMgr != null)
			DebugMgr.AddMsg(vMsg);
	}

    /// <summary>
    /// Separate from Lang; nothing here keeps the two in step.
    /// </summary>
    public static byte LangKind = 0;
}
