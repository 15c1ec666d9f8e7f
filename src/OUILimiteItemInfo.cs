/*
 * Drives one page of twelve time-limited item slots in the item window. It mirrors the regular
 * item cell, but each slot shows its entry's expiry time instead of a count. Awake caches the slot
 * parts and binds click and press handlers keyed by slot number. The owning OUILimiteItemList
 * assigns InfoAry when it binds a cell, and SetInfoAry redraws every slot. Selecting a slot also
 * records which entry of the role's LimitedTimeItem array it came from, so the window holds both
 * the item ID and a 1-based position.
 */
using UnityEngine;

public class OUILimiteItemInfo : OUIBaseInfo
{
	// Object
	private GameObject[] mItemAry;
	private GameObject[] mSelectAry;

	// Info
	private rLimitedTimeItemAy[] mInfoAry;

	// Texture
	private UISprite[] mBackgroundAry;
	private UITexture[] mIconAry;

	// Value
	private UILabel[] mValueAry;
	private OUILoading[] mLoadingAry;


	// Get Set
	public TUI_Item UI
	{
		get { return GetUI(); }
	}

	public rLimitedTimeItemAy[] InfoAry
	{
		get { return mInfoAry; }
		set { SetInfoAry(value); }
	}

	public UISprite[] BackgroundAry
	{
		get { return mBackgroundAry; }
	}

	public GameObject[] SelectAry
	{
		get { return mSelectAry; }
	}


	// Unity
	protected override void Awake()
	{
		// The UI is fetched first because the handler bindings below go through it.
		mUI = GameInfo.UIMgr.GetUI(eUI.Item);

		// Item
		transform.Find("Item00").gameObject.AddComponent<UIDragScrollView>();

		if (mItemAry == null)
		{
			mItemAry = new GameObject[12];
			for (int i = 0; i < mItemAry.Length; i++)
			{
				mItemAry[i] = transform.Find("Item" + (i + 1).ToString("D2")).gameObject;
				mItemAry[i].AddComponent<UIDragScrollView>();

				UI.OnUIClick(mItemAry[i], Button_Select, i);
				UI.OnUIPress(mItemAry[i], Button_Show, Button_Hide, null, i);
			}
		}

		// Texture
		if (mIconAry == null)
		{
			mIconAry = new UITexture[12];
			for (int i = 0; i < mIconAry.Length; i++)
			{
				mIconAry[i] = transform.Find("Item" + (i + 1).ToString("D2") + "/Icon/Texture").GetComponent<UITexture>();
			}
		}

		// Value
		if (mValueAry == null)
		{
			mValueAry = new UILabel[12];
			for (int i = 0; i < mValueAry.Length; i++)
			{
				mValueAry[i] = transform.Find("Item" + (i + 1).ToString("D2") + "/Value").GetComponent<UILabel>();

				// UI
				mValueAry[i].effectStyle = UILabel.Effect.Outline8;
				mValueAry[i].color = Color.red;
			}
		}

		// Loading
		if (mLoadingAry == null)
		{
			mLoadingAry = new OUILoading[12];
			for (int i = 0; i < mLoadingAry.Length; i++)
			{
				mLoadingAry[i] = transform.Find("Item" + (i + 1).ToString("D2") + "/Icon/Loading").gameObject.AddComponent<OUILoading>();
			}
		}

		// Select
		if (mSelectAry == null)
		{
			mSelectAry = new GameObject[12];
			for (int i = 0; i < mSelectAry.Length; i++)
			{
				mSelectAry[i] = transform.Find("Item" + (i + 1).ToString("D2") + "/Select").gameObject;
				mSelectAry[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// No icon coroutine starts while the object is inactive, so enabling it asks again for the
	/// icon of every slot whose ID is above zero.
	/// </summary>
	new void OnEnable()
	{
		// Texture
		if (mIconAry != null)
		{
			for (int i = 0; i < mIconAry.Length; i++)
			{
				if (mInfoAry == null)
				{
					return;
				}

				int item_ID = mInfoAry[i].ID;

				// Item
				rItemData item_Unit = GameInfo.DataMgr.Data_ItemData.GetDataByKey(item_ID);

				// ItemID
				if (item_ID <= 0)
				{
					continue;
				}

				LoadIcon(i, item_Unit.Icon, item_Unit.Mat, SetIcon);
			}
		}
	}


	// Get Set
	private TUI_Item GetUI()
	{
		return (TUI_Item)mUI;
	}

	private void SetInfoAry(rLimitedTimeItemAy[] vInfoAry)
	{
		mInfoAry = vInfoAry;
		if (mInfoAry == null)
		{
			return;
		}

		// 更新
		for (int i = 0; i < mInfoAry.Length; i++)
		{
			// The highlight is worked out again from the list's stored selection. It stays on only
			// for the slot matching both the selected page and slot, so a reused cell never keeps
			// a highlight it no longer owns.
			if (((OUILimiteItemList)List).SelectIndex == Index)
			{
				if (((OUILimiteItemList)List).SelectUnitIndex == i)
				{
					mSelectAry[i].SetActive(true);
				}
				else
				{
					mSelectAry[i].SetActive(false);
				}
			}
			else
			{
				mSelectAry[i].SetActive(false);
			}

			if (mInfoAry[i].ID == 0)
			{
				mLoadingAry[i].gameObject.SetActive(false);

				mIconAry[i].mainTexture = null;

				mValueAry[i].text = string.Empty;
			}
			else
			{
				mLoadingAry[i].gameObject.SetActive(true);

				// The label shows the entry's expiry time as formatted by Tools.Time_StringRule.
				mValueAry[i].text = Tools.Time_StringRule(mInfoAry[i].Time.ToDateTime());

				rItemData item_Unit = GameInfo.DataMgr.Data_ItemData.GetDataByKey(mInfoAry[i].ID);

				if (mIconAry[i] != null && mIconAry[i] != null)
				{
					LoadIcon(i, item_Unit.Icon, item_Unit.Mat, SetIcon);
				}
			}
		}
	}


	// Load
	private void SetIcon(int vIndex, Texture vTex)
	{
		if (mIconAry[vIndex] != null)
		{
			mIconAry[vIndex].mainTexture = vTex;
		}

		if (mLoadingAry[vIndex] != null)
		{
			mLoadingAry[vIndex].IsLoading = false;
		}
	}

	private void LoadIcon(int vIndex, string vName, string vMat, EVT_SetTex2 vCallback)
	{
		// Clearing first stops an empty name or material from leaving the previous item's icon in
		// place.
		mIconAry[vIndex].mainTexture = null;

		// 檢查
		if (vName == null || vName == string.Empty)
		{
			return;
		}

		// 檢查
		if (vMat == null || vMat == string.Empty)
		{
			return;
		}

		mLoadingAry[vIndex].IsLoading = true;

		string path = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
		// When the object is inactive, IsLoading stays true until OnEnable calls this again.
		if (gameObject.activeSelf)
		{
			GameInfo.CoroutineMgr.StartCoroutine(LoadTexture(path, vMat, vName, vIndex, vCallback));
		}
	}


	// Event
	private void Button_Select(object vObject)
	{
		// Nothing happens while the window is loading or when the slot is empty.
		if (UI.IsLoading)
		{
			return;
		}

		// FromView
		int from_View = (int)vObject;

		// 檢查 - 空道具
		if (mInfoAry[from_View].ID == 0)
		{
			return;
		}

		// 重設先
		((OUILimiteItemList)List).SelectIndex = Index;
		((OUILimiteItemList)List).SelectUnitIndex = from_View;
		mSelectAry[from_View].SetActive(true);

		// 設置交易道具編號
		UI.ItemID = mInfoAry[from_View].ID;

		// 設置交易索引
		for (int i = 0; i < GameInfo.RoleMgr.Base.LimitedTimeItem.Length; i++)
		{
			if (GameInfo.RoleMgr.Base.LimitedTimeItem[i].ID == mInfoAry[from_View].ID)
			{
				if (GameInfo.RoleMgr.Base.LimitedTimeItem[i].Time == mInfoAry[from_View].Time)
				{
					UI.LimitItemIndex = (byte)(i + 1);
				}
			}
		}

		Debug.Log(mInfoAry[from_View].Time.ToDateTime());
	}

	private void Button_Show(int vIndex)
	{
		if (UI.IsLoading)
		{
			return;
		}

		// 檢查 - 空道具
		if (mInfoAry[vIndex].ID == 0)
		{
			return;
		}

		// 重設先
		((OUILimiteItemList)List).SelectIndex = Index;
		((OUILimiteItemList)List).SelectUnitIndex = vIndex;
		mSelectAry[vIndex].SetActive(true);

		// 設置交易道具編號
		UI.ItemID = mInfoAry[vIndex].ID;

		// 設置交易索引
		for (int i = 0; i < GameInfo.RoleMgr.Base.LimitedTimeItem.Length; i++)
		{
			if (GameInfo.RoleMgr.Base.LimitedTimeItem[i].ID == mInfoAry[vIndex].ID)
			{
				if (GameInfo.RoleMgr.Base.LimitedTimeItem[i].Time == mInfoAry[vIndex].Time)
				{
					UI.LimitItemIndex = (byte)(i + 1);
				}
			}
		}

		Debug.Log(mInfoAry[vIndex].Time.ToDateTime());

		// 特效
		TweenScale.Begin(mIconAry[vIndex].gameObject, 0.2f, new Vector3(1.2f, 1.2f, 1.2f));
	}

	private void Button_Hide(int vIndex)
	{
		TweenScale.Begin(mIconAry[vIndex].gameObject, 0.2f, new Vector3(1, 1, 1));
	}
}
