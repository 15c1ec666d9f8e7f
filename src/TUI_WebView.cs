/*
 * Loads Panel_WebView from the lobby bundle while the loading indicator shows, parents it under
 * the shell and sets depth, with no mask or button bindings.
 */
using System.Collections;
using UnityEngine;

public class TUI_WebView : TUI_Base
{
	#region Var

	//Objcet
	private GameObject mPanel;

	#endregion

	#region Life

	public TUI_WebView(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
		: base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
	{
	}

	public override void CloseUI()
	{
		base.CloseUI();
	}

	public override IEnumerator BuildUI(TShell vShell)
	{
		mShell = vShell;

		TResObject vObject = new TResObject();
		string vPath = string.Empty;

		// Unlike the VIP panels, no mask is created before the load.
		mUIMgr.ShowLoading(mShell);

		vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_WebView", vObject));
		mPanel = vObject.Obj as GameObject;

		//連結
		if (mPanel != null)
			AddToBone(mPanel);

		//外部初始化
		SetDepth(mShell);

		//釋放記憶體
		vObject.Dispose();
		vObject = null;
	}

	#endregion

	#region Method

	/// <summary>
	/// The override has an empty body and does not call the base Update.
	/// </summary>
	public override void Update()
	{
	}

	#endregion
}
