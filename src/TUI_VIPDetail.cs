/*
 * Builds the VIP detail panel. It shows the loading indicator, creates a mask and loads
 * Panel_VIPDetail from the lobby bundle. It then parents the panel under the shell and wires its
 * labels, list and back button before setting depth and hiding the indicator. The generic BuildUI
 * takes an eInfoDetail that picks the button-name row, the info number and the preselected entry
 * for the OUIVIPDetailItemList; the plain BuildUI sets up the list without them. DetailText and
 * CheckBoxColliderOpen act on the InfoText label and its collider found during the build.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 外部資訊:VIPDetail
/// </summary>
public class TUI_VIPDetail : TUI_Base
{
	#region Var

	//Objcet
	private GameObject mPanel_VIPDetail;
	private GameObject mPanel_Select;
	private BoxCollider mBoxCollider;
	private OUIVIPDetailItemList mDetailItemList;
	private UILabel mDetailText;

	//Data
	private string[][] mButtonName = new string[][]
	{
		new string[] { "升級VIP", "機台保留", "包月補幣", "轉帳" },
		new string[] { "升級VIP", "機台保留", "包月補幣", "轉帳" },
		new string[] { "如何拿積分", "怎麼換景品", "如何兌獎" }
	};
	/// <summary>
	/// Indexed by the same eInfoDetail value as mButtonName, so both arrays need one entry for each
	/// value used.
	/// </summary>
	private int[] mInfoDataNum = new int[] { 45849, 45849, 45853 };

	#endregion

	#region Property

	public string DetailText
	{
		get { return mDetailText.text; }
		// Reads need the label to exist; writes go through SetDetailText, which ignores them until
		// the panel is built.
		set { SetDetailText(value); }
	}

	#endregion

	#region Life

	public TUI_VIPDetail(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
		: base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
	{
		mPanel_VIPDetail = null;
		mPanel_Select = null;
		mDetailItemList = null;
		mBoxCollider = null;
	}

	public override void CloseUI()
	{
		mPanel_VIPDetail = null;
		mPanel_Select = null;
		mDetailItemList = null;
		mBoxCollider = null;

		base.CloseUI();
	}

	public override IEnumerator BuildUI<T>(TShell vShell, T vSelect)
	{
		mShell = vShell;

		//載入前置
		object zSelect = vSelect;
		// Boxing through object is needed because an unconstrained T cannot be cast straight to an
		// enum; a T that is not eInfoDetail throws here.
		eInfoDetail vData = (eInfoDetail)zSelect;
		mUIMgr.ShowLoading(mShell);
		TResObject vObject = new TResObject();
		yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());
		string vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_VIPDetail", vObject));
		mPanel_VIPDetail = vObject.Obj as GameObject;

		//連結
		if (mPanel_VIPDetail != null)
		{
			AddToBone(mPanel_VIPDetail);

			mPanel_Select = FindChild("Panel_VIPDetail/Panel_Select");
			mDetailText = FindChild("Panel_VIPDetail/Panel_Info/Info/InfoText").GetComponent<UILabel>();
			// Only this overload finds the collider, so after the plain BuildUI,
			// CheckBoxColliderOpen returns early.
			mBoxCollider = FindChild("Panel_VIPDetail/Panel_Info/Info/InfoText").GetComponent<BoxCollider>();
			mDetailItemList = FindChild("Panel_VIPDetail/Panel_Select/Panel_List").AddComponent<OUIVIPDetailItemList>();
			mDetailItemList.Item = FindChild("Panel_VIPDetail/Item_Select");
			// (int)vData indexes both data arrays, so a value outside 0 to 2 throws.
			mDetailItemList.ButtonName = mButtonName[(int)vData];
			mDetailItemList.InfoDataNum = mInfoDataNum[(int)vData];
			mDetailItemList.Select = GetSwitchIndex(vData);

			//關閉
			OnUIClick("Panel_VIPDetail/Button_Back", Button_Back);
		}

		//外部初始化
		SetEventMask(mPanel_VIPDetail);
		SetDepth(mShell);
		mUIMgr.HideLoading(mShell);
		mShell.Transform.localPosition = new Vector3(0, 0, 200);

		//釋放資源
		vObject.Dispose();
		vObject = null;
	}

	/// <summary>
	/// Loads the same panel as the generic overload but leaves ButtonName, InfoDataNum, Select and
	/// the collider unset.
	/// </summary>
	public override IEnumerator BuildUI(TShell vShell)
	{
		mShell = vShell;

		//載入前置
		mUIMgr.ShowLoading(mShell);
		TResObject vObject = new TResObject();
		yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());
		string vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_VIPDetail", vObject));
		mPanel_VIPDetail = vObject.Obj as GameObject;

		//連結
		if (mPanel_VIPDetail != null)
		{
			AddToBone(mPanel_VIPDetail);

			mPanel_Select = FindChild("Panel_VIPDetail/Panel_Select");
			mDetailText = FindChild("Panel_VIPDetail/Panel_Info/Info/InfoText").GetComponent<UILabel>();
			mDetailItemList = FindChild("Panel_VIPDetail/Panel_Select/Panel_List").AddComponent<OUIVIPDetailItemList>();
			mDetailItemList.Item = FindChild("Panel_VIPDetail/Item_Select");

			//關閉
			OnUIClick("Panel_VIPDetail/Button_Back", Button_Back);
		}

		//外部初始化
		SetEventMask(mPanel_VIPDetail);
		SetDepth(mShell);
		mUIMgr.HideLoading(mShell);
		mShell.Transform.localPosition = new Vector3(0, 0, 200);

		//釋放資源
		vObject.Dispose();
		vObject = null;
	}

	#endregion

	#region Control

	/// <summary>
	/// 點擊返回
	/// </summary>
	private void Button_Back(object vObject)
	{
		mUIMgr.CloseUI(mUI);
	}

	#endregion

	#region Method

	/// <summary>
	/// 設定Detail文字
	/// </summary>
	private void SetDetailText(string aText)
	{
		if (mDetailText == null)
			return;

		mDetailText.text = aText;
	}

	/// <summary>
	/// 讀取指定頁面
	/// </summary>
	private int GetSwitchIndex(eInfoDetail vInfo)
	{
		// Every value except Transfer selects entry 0; Transfer selects 3, the index of "轉帳" in
		// the first two button rows.
		int vSet = 0;
		switch (vInfo)
		{
			default: break;
			case eInfoDetail.Transfer: vSet = 3; break;
		}

		return vSet;
	}

	/// <summary>
	/// 檢查BoxCollider範圍
	/// </summary>
	public void CheckBoxColliderOpen()
	{
		if (mBoxCollider == null)
			return;
		if (mDetailText == null)
			return;

		// A label shorter than 410 disables the collider: height 300 turns it off, and height 500
		// turns it on.
		if (mDetailText.height < 410)
			mBoxCollider.enabled = false;
		else
			mBoxCollider.enabled = true;
	}

	#endregion
}
