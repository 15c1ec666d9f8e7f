/*
 * Builds the VIP comparison panel. After a mask is created and the lobby bundle loads, it parents
 * Panel_VipInfo, collects the service column and the four member-tier label columns, and binds the
 * back and buy buttons. It fills the labels from the ShowMeMoney table, then slides the Cone
 * marker to the column for the player's VIP level. Init must run before InitData because it
 * allocates and fills the label arrays that the Set methods write. Money values go through
 * GetNewString, which shortens large amounts according to language.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 外部資訊:VIPInfo
/// </summary>
public class TUI_VIPInfo : TUI_Base
{
	#region Var

	//Objcet
	private GameObject mPanel_VipInfo;
	private UILabel[] ServiceItems;
	private UILabel[] NormalMember;
	private UILabel[] SilverMember;
	private UILabel[] GoldMember;
	private UILabel[] DiamondMember;
	private GameObject mCone;

	//Data
	private float[] mPos = new float[] { -144, -28, 87, 202.5f, 319 };

	#endregion

	#region Life

	public TUI_VIPInfo(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
		: base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
	{
		mPanel_VipInfo = null;
	}

	public override void CloseUI()
	{
		mPanel_VipInfo = null;

		for (int i = 0; i < ServiceItems.Length; i++)
			ServiceItems[i] = null;
		for (int i = 0; i < NormalMember.Length; i++)
			NormalMember[i] = null;
		for (int i = 0; i < SilverMember.Length; i++)
			SilverMember[i] = null;
		for (int i = 0; i < GoldMember.Length; i++)
			GoldMember[i] = null;
		for (int i = 0; i < DiamondMember.Length; i++)
			DiamondMember[i] = null;

		mCone = null;

		base.CloseUI();
	}

	public override IEnumerator BuildUI(TShell vShell)
	{
		mShell = vShell;

		//載入前置
		mUIMgr.ShowLoading(mShell);
		TResObject vObject = new TResObject();
		yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());
		string vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_VipInfo", vObject));
		mPanel_VipInfo = vObject.Obj as GameObject;

		//連結
		if (mPanel_VipInfo != null)
		{
			AddToBone(mPanel_VipInfo);
			// Init finds the labels and the Cone that InitData and the marker step below write to.
			Init();

			//關閉
			OnUIClick("Panel_VipInfo/Button_Back", Button_Back);
			OnUIClick("Panel_VipInfo/Button_Buy", Button_Buy);
		}

		//設定
		InitData();

		//外部初始化
		SetDepth(mShell);
		mUIMgr.HideLoading(mShell);

		//釋放資源
		vObject.Dispose();
		vObject = null;

		//設定雷達位置
		float vX = mPos[GetVipPos()];
		// The marker's x comes from mPos, with one entry per tier column, at the index GetVipPos
		// returns; y and z are kept.
		float vY = mCone.transform.localPosition.y;
		float vZ = mCone.transform.localPosition.z;
		mCone.transform.localPosition = new Vector3(vX, vY, vZ);
	}

	#endregion

	#region Set

	private void Init()
	{
		ServiceItems = new UILabel[8];
		NormalMember = new UILabel[7];
		SilverMember = new UILabel[7];
		GoldMember = new UILabel[7];
		DiamondMember = new UILabel[7];

		for (int i = 0; i < ServiceItems.Length; i++)
			ServiceItems[i] = FindChild("Panel_VipInfo/Content/ServiceItems/Item_0" + (i + 1)).GetComponent<UILabel>();

		for (int i = 0; i < 7; i++)
		{
			// Member columns start at Item_02: i = 0 reads "Item_02" and i = 6 reads "Item_08", so
			// array slot i holds row i + 2.
			string vIndex = (i + 2).ToString();
			NormalMember[i] = FindChild("Panel_VipInfo/Content/NormalMember/Item_0" + vIndex).GetComponent<UILabel>();
			SilverMember[i] = FindChild("Panel_VipInfo/Content/SilverMember/Item_0" + vIndex).GetComponent<UILabel>();
			GoldMember[i] = FindChild("Panel_VipInfo/Content/GoldMember/Item_0" + vIndex).GetComponent<UILabel>();
			DiamondMember[i] = FindChild("Panel_VipInfo/Content/DiamondMember/Item_0" + vIndex).GetComponent<UILabel>();
		}

		mCone = FindChild("Panel_VipInfo/Cone");

		// The background sprite name is "member" followed by the player's language string.
		FindChild("Panel_VipInfo/Background/Background3").GetComponent<UISprite>().spriteName = "member" + GameInfo.RoleMgr.LanguageString;
		FindChild("Panel_VipInfo/Button_Buy/Value").GetComponent<UILabel>().text = Const_Common.GetDataString(45844);
	}

	private void InitData()
	{
		SetServiceItems();
		SetNomalMember();
		SetSilverMember();
		SetGoldMember();
		SetDiamondMember();
	}

	/// <summary>
	/// 取得收訖該去的位置
	/// </summary>
	private int GetVipPos()
	{
		// Level 1 or below maps to 0 and level 5 or above maps to 4, the ends of mPos; level 3
		// gives 3 - 1 = 2, so the marker goes to x 87.
		if (GameInfo.RoleMgr.VIPLevel <= 1)
			return 0;
		if (GameInfo.RoleMgr.VIPLevel >= 5)
			return 4;
		return GameInfo.RoleMgr.VIPLevel - 1;
	}

	/// <summary>
	/// 設定服務項目
	/// </summary>
	private void SetServiceItems()
	{
		// Label i gets string 45834 + i, so the eight labels read ids 45834 to 45841.
		for (int i = 0; i < ServiceItems.Length; i++)
			ServiceItems[i].text = Const_Common.GetDataString(45834 + i);
	}

	/// <summary>
	/// 設定一般會員
	/// </summary>
	private void SetNomalMember()
	{
		// The tiers read keys 2 to 5 of Data_ShowMeMoney; this column fills only slots 2 to 6, so
		// slots 0 and 1 keep their prefab text.
		rShowMeMoney vData = GameInfo.DataMgr.Data_ShowMeMoney.GetDataByKey(2);
		NormalMember[2].text = GetNewString(vData.TransferMoney);
		NormalMember[3].text = vData.Tax + "%";
		NormalMember[4].text = vData.SaveTableTime.ToString();
		NormalMember[5].text = GetNewString(vData.MonthMoney);
		NormalMember[6].text = GetNewString(vData.MonthMoney_B);
	}

	/// <summary>
	/// 設定白銀會員
	/// </summary>
	private void SetSilverMember()
	{
		rShowMeMoney vData = GameInfo.DataMgr.Data_ShowMeMoney.GetDataByKey(3);
		SilverMember[0].text = GetNewString(vData.StoredPoint);
		SilverMember[1].text = GetNewString(vData.GamePoints);
		SilverMember[2].text = GetNewString(vData.TransferMoney);
		SilverMember[3].text = vData.Tax + "%";
		SilverMember[4].text = vData.SaveTableTime.ToString();
		SilverMember[5].text = GetNewString(vData.MonthMoney);
		SilverMember[6].text = GetNewString(vData.MonthMoney_B);
	}

	/// <summary>
	/// 設定黃金會員
	/// </summary>
	private void SetGoldMember()
	{
		rShowMeMoney vData = GameInfo.DataMgr.Data_ShowMeMoney.GetDataByKey(4);
		GoldMember[0].text = GetNewString(vData.StoredPoint);
		GoldMember[1].text = GetNewString(vData.GamePoints);
		GoldMember[2].text = GetNewString(vData.TransferMoney);
		GoldMember[3].text = vData.Tax + "%";
		GoldMember[4].text = vData.SaveTableTime.ToString();
		GoldMember[5].text = GetNewString(vData.MonthMoney);
		GoldMember[6].text = GetNewString(vData.MonthMoney_B);
	}

	/// <summary>
	/// 設定鑽石會員
	/// </summary>
	private void SetDiamondMember()
	{
		rShowMeMoney vData = GameInfo.DataMgr.Data_ShowMeMoney.GetDataByKey(5);
		DiamondMember[0].text = GetNewString(vData.StoredPoint);
		DiamondMember[1].text = GetNewString(vData.GamePoints);
		// Slot 2 is not written for this tier and keeps its prefab text.
		DiamondMember[3].text = vData.Tax + "%";
		DiamondMember[4].text = vData.SaveTableTime.ToString();
		DiamondMember[5].text = GetNewString(vData.MonthMoney);
		DiamondMember[6].text = GetNewString(vData.MonthMoney_B);
	}

	/// <summary>
	/// 取得轉換後的數字字串
	/// </summary>
	private string GetNewString(int vMoney)
	{
		// Amounts under 10000 are shown as they are. Otherwise integer division truncates before
		// Mathf.Floor runs: 25999 becomes "2萬" when LangKind is 1 and "25K" otherwise.
		if (vMoney < 10000)
			return vMoney.ToString();

		string vSet = string.Empty;
		if (GameInfo.LangKind == 1)
			vSet = Mathf.Floor(vMoney / 10000).ToString() + "萬";
		else
			vSet = Mathf.Floor(vMoney / 1000).ToString() + "K";

		return vSet;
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

	/// <summary>
	/// 點擊購買
	/// </summary>
	private void Button_Buy(object vObject)
	{
		// The panel closes itself before the shop opens.
		mUIMgr.CloseUI(mUI);
		GameInfo.GameMgr.OpenShop(null);
	}

	#endregion
}
