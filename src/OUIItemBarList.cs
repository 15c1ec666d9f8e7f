/*
 * Builds a horizontal, one-cell-wide bar of item IDs for the current game type. Assigning GameType
 * rebuilds the bar: each entry of the item table must pass CheckIsShowItem and then
 * CheckNeedReload before its ID goes through Add, and Reset and the arrow check follow. ItemBar,
 * IsActivity and GameRate are read during that rebuild, so they must be set before GameType.
 * DoRemove later prunes entries without a full rebuild.
 */
using UnityEngine;

public class OUIItemBarList : OUIBaseList
{
	// Base
	private int mGameType;
	private bool mIsActivity;
	private OUIItemBar mItemBar;

	private ushort mGameRate;


	// Get Set
	public TUI_Base UI
	{
		get { return mUI; }
		set { SetUI(value); }
	}

	public int GameType
	{
		get { return mGameType; }
		set { SetGameType(value); }
	}

	public bool IsActivity
	{
		get { return mIsActivity; }
		set { mIsActivity = value; }
	}

	public OUIItemBar ItemBar
	{
		get { return mItemBar; }
		set { mItemBar = value; }
	}

	public ushort GameRate
	{
		get { return mGameRate; }
		set { mGameRate = value; }
	}

	// Unity
	protected override void Awake()
	{
		base.Awake();

		// Base
		Bounds = new Vector4(0, 0, 95, 150);
		Direction = eDirection.Horizontal;
		ItemCount = 1;
		ItemHeight = 95f;
		ItemWidth = 95f;
	}

	// Event
	protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
	{
		// Cells are recycled. The entry stored at realIndex is an item ID, and it is pushed into
		// the cell's OUIItemBarInfo along with that position.
		base.OnUpdateItem(go, wrapIndex, realIndex);

		// Base
		int info = GetInfo<int>(realIndex);

		// Unit
		OUIItemBarInfo info_Unit = go.GetComponent<OUIItemBarInfo>();
		if (info_Unit != null)
		{
			info_Unit.Index = realIndex;
			info_Unit.ItemID = info;
			info_Unit.UI = UI;
		}
	}

	// Func
	private bool CheckIsShowItem(rItemData vItem)
	{
		// Only items whose Allot equals GameType are filtered here. They are hidden while
		// IsActivity is set, or when Value_6 differs from GameRate. Items of any other Allot pass
		// and are left to CheckNeedReload.
		if (vItem.Allot == GameType)
		{
			// 虚擬貨幣
			if (IsActivity)
			{
				return false;
			}

			// 比倍遊戲
			if (vItem.Value_6 != GameRate)
			{
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// Returns true when the item belongs in the bar. Allot 999 and 998, and GameType items while
	/// NewItemObj is off, need a slot mark above zero at Value_1. With NewItemObj on, GameType
	/// items defer to CheckReloadNewItemObj. Any other Allot gives false.
	/// </summary>
	private bool CheckNeedReload(rItemData vItem)
	{
		// 骰子/陀螺
		if (vItem.Allot == 999)
		{
			if (Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.Slot_ObjMark, vItem.Value_1) > 0)
			{
				return true;
			}
		}
		// 遊戲紀念幣
		else if (vItem.Allot == 998)
		{
			if (Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.Slot_ObjMark, vItem.Value_1) > 0)
			{
				return true;
			}
		}
		// 虚擬貨幣
		else if (vItem.Allot == GameType && !mItemBar.NewItemObj)
		{
			if (Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.Slot_ObjMark, vItem.Value_1) > 0)
			{
				return true;
			}
		}
		// 新掉寶
		else if (mItemBar.NewItemObj && vItem.Allot == GameType && mItemBar.CheckReloadNewItemObj(vItem))
		{
			return true;
		}

		return false;
	}

	private bool CheckCanRemoveItem(rItemData vItem)
	{
		// 新道具
		if (mItemBar.NewItemObj)
		{
			if (mItemBar.CheckNewItemObj(vItem))
			{
				return true;
			}
		}
		// 舊道具
		else if (Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.Slot_ObjMark, vItem.Value_1) == 0)
		{
			return true;
		}

		return false;
	}

	private void SetUI(TUI_Base vTUI_Base)
	{
		mUI = vTUI_Base;
	}

	private void SetGameType(int vGameType)
	{
		mGameType = vGameType;

		// 清除
		Clear();

		// 增加
		for (int i = 0; i < GameInfo.DataMgr.Data_ItemData.Count; i++)
		{
			rItemData item_Unit = GameInfo.DataMgr.Data_ItemData.GetDataByIndex(i);

			if (!CheckIsShowItem(item_Unit))
			{
				continue;
			}

			if (!CheckNeedReload(item_Unit))
			{
				continue;
			}

			Add(item_Unit.ID);
		}

		// 重置
		Reset();

		// 檢查是否需要箭頭
		CheckNeedArrow();

		if (this.transform.Find("Container").gameObject != null)
		{
			this.transform.Find("Container").gameObject.AddComponent<UICenterOnChild>();
		}
	}

	private void CheckNeedArrow()
	{
		// Arrows are shown only when at least two IDs are listed.
		if (mInfo.Count > 1)
		{
			mItemBar.SetArrow(true);
		}
		else
		{
			mItemBar.SetArrow(false);
		}
	}


	// Public
	public void Add(int vItemID, bool vIsSort = true)
	{
		if (mInfo == null)
		{
			mInfo = new System.Collections.Generic.List<object>();
		}

		// The ID is always stored. A cell is spawned only when CheckNeedAddItem asks for one;
		// otherwise a non-repeating wrap range is stretched over every entry, so three IDs give
		// maxIndex 2.
		mInfo.Add(vItemID);

		if (!CheckNeedAddItem())
		{
			if (mWrapContent.isRepeat == false)
			{
				mWrapContent.minIndex = 0;
				mWrapContent.maxIndex = mInfo.Count - 1;
			}
		}
		else
		{
			GameObject go = GameObject.Instantiate<GameObject>(Item);
			OUIItemBarInfo info = go.AddComponent<OUIItemBarInfo>();
			info.List = this;
			info.ItemID = vItemID;
			info.UI = UI;
			Add(info, vIsSort);
		}
	}

	public void DoRemove()
	{
		bool result = false;

		// Walks backwards so that Del(i) never shifts an entry not yet visited. Zero IDs are
		// skipped. Reset and the arrow check run only if something was removed.
		for (int i = Info.Count - 1; i >= 0; i--)
		{
			int item_ID = (int)Info[i];

			if (item_ID == 0)
			{
				continue;
			}

			rItemData item_Unit = GameInfo.DataMgr.Data_ItemData.GetDataByKey(item_ID);
			if (!CheckCanRemoveItem(item_Unit))
			{
				continue;
			}

			Del(i);

			result = true;
		}

		if (result)
		{
			Reset();
			CheckNeedArrow();
		}
	}
}
