/*
 * Builds the tab list of rankings whose activity is running now and keeps one of them selected.
 * Start walks every rank definition, keeps those whose activity window contains the server time,
 * and adds them; the first tab created is selected automatically. Selecting a tab stores IsSelect
 * in both the row and its record in mInfo, shows the tab's description, and sets the data list's
 * RankNum, which starts loading that board. Selection changes are ignored while the data list is
 * still loading.
 */
using UnityEngine;

public class OUIRankItemList : OUIBaseList
{
	private OUIRankItemInfo mSelected;
	
	/// <summary>
	/// -1 means no record has been selected yet.
	/// </summary>
	private int mSelectIndex = -1;	
	
	public TUI_Rank UI
	{
		get { return GetUI();}
	}
	public int SelectIndex
	{
		get { return mSelectIndex;}
		set { SetSelectIndex(value);}
	}
	public OUIRankItemInfo Selected
	{
		get { return mSelected;}
		set { SetSelected(value);}
	}
	
	
	protected override void Awake()
	{
		base.Awake();
		OUI = GameInfo.UIMgr.GetUI(eUI.Rank);	
		Bounds = new Vector4(0,35,230,575);
		Direction = eDirection.Vertical;
		ItemCount = 7;
		ItemHeight = 90;
		ItemWidth = 196;	
		FixY = 275;
	}
	protected override void Start()
	{
		base.Start();
		Clear();
		for (int i = 0; i < GameInfo.DataMgr.Data_Rank.GetCount(); i++) 
		{
			rRank tData = GameInfo.DataMgr.Data_Rank.GetDataByIndex(i);
			
			if(!CheckNeedAdd(tData))
				continue;
				
			Add(new rRankItem(false, Const_Common.GetDataGameString(tData.Name), 
													Const_Common.GetDataGameString(tData.Info), 
													tData.AcivityNum, 
													tData.RankNum), false);
		}
		Reset();
	}

	protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
	{
		base.OnUpdateItem(go, wrapIndex, realIndex);
		rRankItem tData = GetInfo<rRankItem>(realIndex);
		OUIRankItemInfo tInfo = go.GetComponent<OUIRankItemInfo>();
		if(tInfo != null)
		{
			tInfo.Index = realIndex;
			tInfo.IsSelect = tData.IsSelect;
			tInfo.Name = tData.Name;
			tInfo.Text = tData.Info;
			tInfo.ActivityNum = tData.AcivityNum;
			tInfo.RankNum = tData.RankNum;
		}
	}
	private bool CheckNeedAdd(rRank vData)
	{
		rActivity tData = GameInfo.DataMgr.Data_Activity.GetDataByKey(vData.AcivityNum);

		double tStartTime = GetStartTime(tData);
		double tEndTime = GetEndTime(tData);
		
		// Both bounds are inclusive, so a server time exactly equal to the start or the end still
		// shows the tab.
		if(GameInfo.GameMgr.ServerTime.ToOADate() < tStartTime)//還沒開始
			return false;
		
		if(GameInfo.GameMgr.ServerTime.ToOADate() > tEndTime)//已經結束
			return false;
		
		return true;				
	}
	private TUI_Rank GetUI()
	{
		return (TUI_Rank)OUI;
	}
	
	private double GetStartTime(rActivity vData)
	{
		System.DateTime tNow = GameInfo.GameMgr.ServerTime;
		System.DateTime tTime = GameInfo.GameMgr.ServerTime;
		// Cycle 1 returns the stored start as it is, cycles 2 and 3 build a date from the server's
		// current day, and any other cycle gives 0.0.
		switch(vData.RankCycle)
		{
			case 1://只有一次
				return vData.StartTime;
			case 2:
				// Sunday becomes 7, so weeks run from Monday (1) to Sunday (7). On a Wednesday (3)
				// with WeekStart 1, AddDays(-2) gives this week's Monday at StartHour:StartMin.
				int tDayOfWeek = (int)tNow.DayOfWeek;
				if(tDayOfWeek == 0)
					tDayOfWeek = 7;
				
				tNow = tNow.AddDays(vData.WeekStart-tDayOfWeek);
				tTime = new System.DateTime(tNow.Year, tNow.Month, tNow.Day, vData.StartHour, vData.StartMin, 0);
				return tTime.ToOADate();
			case 3:
				tTime = new System.DateTime(tNow.Year, tNow.Month, tNow.Day, vData.StartHour, vData.StartMin, 0);
				return tTime.ToOADate();
			
		}
		return 0.0d;		
	}

	private double GetEndTime(rActivity vData)
	{	
		System.DateTime tNow = GameInfo.GameMgr.ServerTime;
		System.DateTime tTime = GameInfo.GameMgr.ServerTime;	
		// Each case pushes the end later by RankLeftMin through AddHours. An unknown cycle returns
		// 0.0, which makes CheckNeedAdd hide the entry.
		switch(vData.RankCycle)
		{
			case 1://只有一次
				tTime = vData.EndTime.ToDateTime();
				tTime = tTime.AddHours(vData.RankLeftMin);
				return tTime.ToOADate();
			case 2:

				int tDayOfWeek = (int)tNow.DayOfWeek;
				if(tDayOfWeek == 0)
					tDayOfWeek = 7;
				
				tNow = tNow.AddDays(vData.WeekEnd-tDayOfWeek);
				tTime = new System.DateTime(tNow.Year, tNow.Month, tNow.Day, vData.EndHour, vData.EndMin, 0);
				tTime = tTime.AddHours(vData.RankLeftMin);
				return tTime.ToOADate();
			case 3:
				tTime = new System.DateTime(tNow.Year, tNow.Month, tNow.Day, vData.EndHour, vData.EndMin, 0);
				tTime = tTime.AddHours(vData.RankLeftMin);
				return tTime.ToOADate();
		}
		return 0.0d;		
	}
	
	private void SetSelectIndex(int vSelectIndex)
	{
		if(UI.RankDataList.IsLoading)
			return;

		rRankItem tInfo;
		// The old selection is cleared only when a different index is chosen.
		if(mSelected != null && mSelected.Index != vSelectIndex)
		{
			// The record is read, changed and written back, so the flag kept in mInfo holds even
			// if rRankItem is a value type. OnUpdateItem reapplies that flag when rows are
			// recycled.
			tInfo = (rRankItem)mInfo[mSelectIndex];
			tInfo.IsSelect = false;
			mInfo[mSelectIndex] = tInfo;
			
			mSelected.IsSelect = false;
			mSelected = null;
		}

		tInfo = (rRankItem)mInfo[vSelectIndex];
		tInfo.IsSelect = true;
		mInfo[vSelectIndex] = tInfo;
		
		mSelectIndex = vSelectIndex;
	}
	private void SetSelected(OUIRankItemInfo vSelected)
	{
		if(UI.RankDataList.IsLoading)
			return;
        
		rRankItem tInfo;
		if(mSelected != null)
		{
			tInfo = (rRankItem)mInfo[mSelectIndex];
			tInfo.IsSelect = false;
			mInfo[mSelectIndex] = tInfo;
			mSelected.IsSelect = false;
		}
		else if(mSelectIndex != -1)
		{
			tInfo = (rRankItem)mInfo[mSelectIndex];
			tInfo.IsSelect = false;
			mInfo[mSelectIndex] = tInfo;
		}
		
		tInfo = (rRankItem)mInfo[vSelected.Index];
		tInfo.IsSelect = true;
		mInfo[vSelected.Index] = tInfo;

		vSelected.IsSelect = true;
		mSelectIndex = vSelected.Index;
		mSelected = vSelected;
		
		UI.Text = mSelected.Text;
		// Setting RankNum here is what starts the board request.
		UI.RankDataList.RankNum = mSelected.RankNum;
	}
	
	public void Add(rRankItem vInfo, bool vIsSort = true)
	{
		if(mInfo == null)
			mInfo = new System.Collections.Generic.List<object>();
		
		mInfo.Add(vInfo);
		if(!CheckNeedAddItem())
		{
			if(!mWrapContent.isRepeat)
			{
				mWrapContent.minIndex = 0;
				mWrapContent.maxIndex = mInfo.Count - 1;				
			}
			return;		
		}
			
			
		GameObject tItem = (GameObject)Object.Instantiate(Item);
		OUIRankItemInfo tInfo = tItem.AddComponent<OUIRankItemInfo>();
		tInfo.List = this;
		tInfo.IsSelect = vInfo.IsSelect;
		tInfo.Name = vInfo.Name;
		tInfo.Text = vInfo.Info;
		tInfo.ActivityNum = vInfo.AcivityNum;
		tInfo.RankNum = vInfo.RankNum;
		Add(tInfo, vIsSort);
		
		// Info.Count == 1 means this is the first record, so only the first created tab is
		// auto-selected, and that loads the first board.
		if(Selected == null && Info.Count == 1)
			Selected = tInfo;
	}
}
