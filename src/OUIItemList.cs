/*
 * Splits the role's inventory into vertical rows of twelve slots for the item window and tracks
 * the selected row and slot. Reset rebuilds everything: it zeroes the window's chosen item and
 * limit index, filters the role's items by GameType, packs the matches into twelve-element
 * TManItem pages and hands each page to Add. Add stores the page and either spawns an OUIItemInfo
 * cell or widens the wrap range. GameType, IsActivity and GameRate only store their values, so
 * they take effect on the next Reset.
 */
using UnityEngine;

public class OUIItemList : OUIBaseList
{
	// Select
	private int mSelectIndex = -1;
	private int mSelectUnitIndex = -1;

	// Base
	private int mGameType;
	private bool mIsActivity;

	private ushort mGameRate;


	// Get Set
	public int SelectIndex
	{
		get { return mSelectIndex; }
		set { SetSelectIndex(value); }
	}

	public int SelectUnitIndex
	{
		get { return mSelectUnitIndex; }
		set { SetSelectUnitIndex(value); }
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

	public ushort GameRate
	{
		get { return mGameRate; }
		set { mGameRate = value; }
	}


	// Unity
	protected override void Awake()
	{
		base.Awake();

		mUI = GameInfo.UIMgr.GetUI(eUI.Item);

		// Base
		Bounds = new Vector4(0, -20, 540, 400);
		Direction = eDirection.Vertical;
		UnitCount = 12;
		ItemCount = 1;
		ItemHeight = 390f;
		ItemWidth = 520f;
	}


	// Event
	protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
	{
		// Each stored entry is a whole page. Assigning it through InfoAry makes the cell redraw
		// and work out its highlight again.
		base.OnUpdateItem(go, wrapIndex, realIndex);

		// Base
		TManItem[] info = GetInfo<TManItem[]>(realIndex);

		// Unit
		OUIItemInfo info_Unit = go.GetComponent<OUIItemInfo>();
		if (info_Unit != null)
		{
			info_Unit.Index = realIndex;
			info_Unit.InfoAry = info;
		}
	}


	// Set
	public override void Reset()
	{
		((TUI_Item)mUI).ItemID = 0;
		((TUI_Item)mUI).LimitItemIndex = 0;

		// 清除
		Clear();

		// Select
		SelectIndex = -1;
		SelectUnitIndex = -1;

		// Data
		TManItem[] item_Ary = GameInfo.RoleMgr.Base.Item;
		TManItem[] item_Info = null;

		// Index
		int item_Index = -1;

		// 增加
		if (item_Ary != null)
		{
			for (int i = 0; i < item_Ary.Length; i++)
			{
				// 跳過空資料
				if (item_Ary[i].ID == 0)
				{
					continue;
				}

				// Item
				rItemData item_Unit = GameInfo.DataMgr.Data_ItemData.GetDataByKey(item_Ary[i].ID);

				// Allot
				switch (GameType)
				{
					case 0:
						if (item_Unit.Allot == 0)
						{
							// item_Index is the slot within the current page. A page is created at
							// 0 and handed to Add at UnitCount - 1, and then the counter goes back
							// to -1.
							item_Index++;
							// 檢查 - 建立新 Item
							if (item_Index == 0)
							{
								item_Info = new TManItem[UnitCount];
							}

							// 增加
							item_Info[item_Index] = item_Ary[i];

							// 檢查 - 是否超過
							if (item_Index == UnitCount - 1)
							{
								Add(item_Info, false);
								item_Index = -1;
							}
						}
						break;

					case 1:
						if (item_Unit.Allot != 0)
						{
							item_Index++;
							// 檢查 - 建立新 Item
							if (item_Index == 0)
							{
								item_Info = new TManItem[UnitCount];
							}

							// 增加
							item_Info[item_Index] = item_Ary[i];

							// 檢查 - 是否超過
							if (item_Index == UnitCount - 1)
							{
								Add(item_Info, false);
								item_Index = -1;
							}
						}
						break;

					default:
						if (item_Unit.Allot == GameType || item_Unit.Allot == 999 || item_Unit.Allot == 998)
						{
							// Activity
							if (IsActivity && item_Unit.Allot != 999 && item_Unit.Allot != 998)
							{
								break;
							}

							// 檢查 - 比倍遊戲
							if (item_Unit.Value_6 != 0 && item_Unit.Value_6 != mGameRate)
							{
								break;
							}

							item_Index++;
							// 檢查 - 建立新 Item
							if (item_Index == 0)
							{
								item_Info = new TManItem[UnitCount];
							}

							// 增加
							item_Info[item_Index] = item_Ary[i];

							// 檢查 - 是否超過
							if (item_Index == UnitCount - 1)
							{
								Add(item_Info, false);
								item_Index = -1;
							}
						}
						break;
				}
			}

			// 最後一個
			if (item_Index >= 0 && item_Index < UnitCount - 1)
			{
				Add(item_Info, false);
			}

			// 最少給一個空
			if (Info.Count == 0)
			{
				Add(new TManItem[UnitCount], false);
			}
		}

		// 重置
		base.Reset();
	}

	private void SetSelectIndex(int vSelectIndex)
	{
		// Clear - Old Data
		for (int i = 0; i < Container.Count; i++)
		{
			OUIItemInfo info_Unit = Container[i].GetComponent<OUIItemInfo>();
			if (info_Unit.Index != mSelectIndex)
			{
				continue;
			}
			else
			{
				for (int j = 0; j < info_Unit.SelectAry.Length; j++)
				{
					info_Unit.SelectAry[j].SetActive(false);
				}

				break;
			}
		}

		// Select
		mSelectIndex = vSelectIndex;
	}

	private void SetSelectUnitIndex(int vSelectUnitIndex)
	{
		mSelectUnitIndex = vSelectUnitIndex;
	}

	private void SetGameType(int vGameType)
	{
		mGameType = vGameType;
	}


	// Add
	public void Add(TManItem[] vInfo, bool vIsSort = true)
	{
		if (mInfo == null)
		{
			mInfo = new System.Collections.Generic.List<object>();
		}

		mInfo.Add(vInfo);

		// The page is always stored. A cell is spawned and bound only when CheckNeedAddItem asks
		// for one; otherwise a non-repeating wrap range is stretched to cover every stored page.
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
			OUIItemInfo info = go.AddComponent<OUIItemInfo>();
			info.List = this;
			info.InfoAry = vInfo;
			Add(info, vIsSort);
		}
	}
}
