/*
 * Shows a scrolling list of prize records for one game type, capped at 50 rows. Awake lays out the
 * list and caches the money column title, and Start then calls LoadAndSetData. That method reads
 * records either from a per-player save file (types 14 and 16) or from the slot manager's
 * in-memory prize list, and passes each one to Add. Add stores the record in the shared mInfo list
 * and creates a row object only when the base list needs another one. OnUpdateItem refills
 * recycled rows from mInfo by their real index. Setting GameType also swaps the money column
 * title.
 */
using UnityEngine;

public class OUIPrizeRecordList : OUIBaseList
{
	private int mGameType;
	private UILabel mMoneyTitle;

	private string mNum = string.Empty;
	public int GameType
	{
		get { return mGameType;}
		set { SetGameType(value);}
	}
	public string Num
	{
		get { return mNum;}
		set { mNum = value;}
	}
	protected override void Awake()
	{
		base.Awake();
		OUI = GameInfo.UIMgr.GetUI(eUI.SlotDataInfo);
		Bounds = new Vector4(0,-50,780,420);
		Direction = eDirection.Vertical;
		ItemCount = 10;
		ItemHeight = 40;
		ItemWidth = 758;	
		FixY = 120;
		mMoneyTitle = OUI.FindChild("Panel_SlotDataInfo/PrizeRecord/Title/MoneyTitle").GetComponent<UILabel>();		
	}
	protected override void Start()
	{
		LoadAndSetData();
	}
	protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
	{
		base.OnUpdateItem(go, wrapIndex, realIndex);
		rSlotPrizeRecord tData = GetInfo<rSlotPrizeRecord>(realIndex);
		OUIPrizeRecordInfo tInfo = go.GetComponent<OUIPrizeRecordInfo>();	
		if(tInfo != null)
		{
			tInfo.Index = realIndex;
			tInfo.Date = tData.Date;
			tInfo.Machine = tData.Machine;
			tInfo.PrizeItem = tData.PrizeItem;
			tInfo.Money = tData.Money;
		}

	}

	private void SetGameType(int vGameType)
	{
		mGameType = vGameType;
		SetMoneyTitle();
	}

	private void SetMoneyTitle()
	{
		// Type 16 gets one title string and every other type gets the other; mMoneyTitle must
		// already have been found by Awake.
		switch(mGameType)
		{
			case 16 :
			mMoneyTitle.text = Const_Common.GetDataString(40058);//中獎金額
			break;
			default:
			mMoneyTitle.text = Const_Common.GetDataString(40055);//下注金額
			break;
		}
	}

	
	private string GetLoadPath()
	{
		// Any other type gets an empty path; LoadAndSetData only calls this for types 14 and 16,
		// which read from the Scratch and Bingo save folders.
		switch(mGameType)
		{
			case 14:
				return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Scratch/Save/";
			case 16:
				return Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Bingo/Save/"; 
			default:
				return string.Empty;
		}
	}

	public void Add(rSlotPrizeRecord vInfo, bool vIsSort = true)
	{
		if(mInfo == null)
			mInfo = new System.Collections.Generic.List<object>();
		
		mInfo.Add(vInfo); 
		// When no new row object is needed, the record lives only in mInfo. Widening maxIndex to
		// Count - 1 lets a non-repeating wrap scroll onto it, so the 12th record gives the range
		// 0..11.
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
		OUIPrizeRecordInfo tInfo = tItem.AddComponent<OUIPrizeRecordInfo>();
		tInfo.List = this;
		tInfo.Date = vInfo.Date;
		tInfo.Machine = vInfo.Machine;
		tInfo.PrizeItem = vInfo.PrizeItem;
		tInfo.Money = vInfo.Money;
		Add(tInfo, vIsSort);
	}

	public void LoadAndSetData()
	{
		ushort tCount = 0;
		if(mGameType == 14 || mGameType == 16)
		{
			string LoadPath = GetLoadPath(); //讀檔路徑
			// The file name is the language prefix, then the player ID, then Num in the
			// placeholder; with Num "3" it ends in "PrizeRecords3.txt".
			string SaveName = string.Format( Const_Common.Langeage_Name[GameInfo.LangKind] + GameInfo.RoleMgr.Base.PlayerID + "PrizeRecords{0}.txt",mNum); //檔案名稱
			byte[] tByte = Tools.Load( LoadPath, SaveName, 0, false); //讀檔	
			// A missing file leaves the current list untouched and skips Reset.
			if(tByte == null)
				return;
				
			string tStr = System.Text.Encoding.UTF8.GetString(tByte);		
			rSlotPrizeRecord[] tInfo = Tools.DeserializeObject<rSlotPrizeRecord[]>(tStr);
			Clear();
			// Walks the array from its last element back. With 80 stored records, indices 79 down
			// to 30 are added and the first 30 are never shown.
			for(int i = tInfo.Length - 1; i >= 0; i--)
			{
				if(tCount >= 50)
					break;
				
				Add(tInfo[i], false);
				tCount++;
			}
		}
		else
		{
			// Live records are shown only while the slot manager's current game matches this
			// list's type; otherwise the method returns without calling Reset.
			if(mGameType != GameInfo.SlotMgr.NowGameType)
				return;
			
			for(int i = GameInfo.SlotMgr.mPrizeList.Count - 1; i >= 0; i--)
			{
				if(tCount >= 50)
					break;
				
				rSlotPrizeRecord tInfo = GameInfo.SlotMgr.mPrizeList[i];
				Add(tInfo, false);
				tCount++;
			}		
		}
		
		// Reset runs once after the whole batch of adds, not once per record.
		Reset();
	}
}
