/*
 * Drives a ranking screen. BuildUI loads Panel_Rank from the lobby bundle and looks up its labels,
 * one symbol model plus a name label and a value label per eRankTop slot, and the two list
 * components, then writes fixed captions. Other code fills the screen through the public
 * properties. The setters skip missing labels, but the getters read the labels directly, so reads
 * need a finished BuildUI and fail after CloseUI clears everything. The SpecialRank flag changes
 * both the list header caption and whether the player's rank number goes through a format string.
 */
using UnityEngine;
using System.Collections;

public class TUI_Rank:TUI_Base
{
	private GameObject mPanel_Rank=null;
	private GameObject mPanel_Select=null;
	private GameObject mPanel_Main=null;
	private GameObject mPanel_List1=null;
	private GameObject mPanel_List2=null;
	private UILabel mNum=null;
	private UILabel mName=null;
	private UILabel mValue=null;
	private UILabel mText=null;
	private OUISymbol[] mSymbolAry=null;
	private OUIRankItemList mRankItemList=null;
	private OUIRankDataList mRankDataList=null;
	private bool mSpecialRank=false;//判斷是否為特別的積分榜
	private UILabel mListName=null;
	private UILabel[] mTopName=null;
	private UILabel[] mTopValue=null;

	public const int String_Num=45551;

	public TUI_Rank(TUIMgr vUIMgr,eUI vUI,string vUIName,eCamera vCameraKind,int vDepth,int vRank)
		:base(vUIMgr,vUI,vUIName,vCameraKind,vDepth,vRank)
	{
		mPanel_Rank=null;
		mPanel_Select=null;
		mPanel_Main=null;
		mPanel_List1=null;
		mPanel_List2=null;
		mNum=null;
		mName=null;
		mValue=null;
		mText=null;
		mSymbolAry=null;
		mRankItemList=null;
		mRankDataList=null;
		mListName=null;
		mTopName=null;
		mTopValue=null;
	}

	/***************************get value***************************/
	public OUISymbol[] SymbolAry
	{
		get
		{
			return mSymbolAry;
		}
	}

	public OUIRankItemList RankItemList
	{
		get
		{
			return mRankItemList;
		}
	}

	public OUIRankDataList RankDataList
	{
		get
		{
			return mRankDataList;
		}
	}

	public string Num
	{
		get
		{
			return mNum.text;
		}
		set
		{
			SetNum(value);
		}
	}

	public string Name
	{
		get
		{
			return mName.text;
		}
		set
		{
			SetName(value);
		}
	}
	
	public string Value
	{
		get
		{
			return mValue.text;
		}
		set
		{
			SetValue(value);
		}
	}

	public string Text
	{
		get
		{
			return mText.text;
		}
		set
		{
			SetText(value);
		}
	}
	
	public string ListName
	{
		get
		{
			return mListName.text;
		}
		set
		{
			SetListName(value);
		}
	}

	public bool SpecialRank
	{
		get
		{
			return mSpecialRank;
		}
		set
		{
			SetSpeicalRank(value);
		}
	}

	public UILabel[] TopName
	{
		get
		{
			return mTopName;
		}
	}

	public UILabel[] TopValue
	{
		get
		{
			return mTopValue;
		}
	}

	/***************************base delegate***************************/
	public override void CloseUI()
	{
		mPanel_Rank=null;
		mPanel_Select=null;
		mPanel_Main=null;
		mPanel_List1=null;
		mPanel_List2=null;
		mNum=null;
		mName=null;
		mValue=null;
		mText=null;
		mSymbolAry=null;		
		mRankItemList=null;
		mRankDataList=null;
		mListName=null;
		mTopName=null;
		mTopValue=null;

		base.CloseUI();
	}
	
	public override IEnumerator BuildUI(TShell vShell)
	{
		//base str===================
		mShell=vShell;
		
		//show loading==============
		mUIMgr.ShowLoading(mShell,true);
		TResObject vObject=new TResObject();

		//Mask==================
		yield return GameInfo.CoroutineMgr.StartCoroutine(CreateMask());

		//local str===================
		string vPath=Const_Common.GetLobbyBundle(eBundleKind.None);
		
		//Panel_Rank==================
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath,"Panel_Rank",vObject,true));
		mPanel_Rank=vObject.Obj as GameObject;
		
		//UI==============
		if(mPanel_Rank!=null)
		{
			AddToBone(mPanel_Rank,string.Empty,eBone.Orginal);

			//UI==================
			mPanel_Select=FindChild("Panel_Rank/Panel_Select");
			mPanel_Main=FindChild("Panel_Rank/Panel_Main");
			mPanel_List1=FindChild("Panel_Rank/Panel_Select/Panel_List");
			mPanel_List2=FindChild("Panel_Rank/Panel_Main/Container_Info/Panel_List");
			mNum=FindChild("Panel_Rank/Panel_Main/Container_Info/Container_Self/Rank").GetComponent<UILabel>();
			mName=FindChild("Panel_Rank/Panel_Main/Container_Info/Container_Self/Name").GetComponent<UILabel>();
			mValue=FindChild("Panel_Rank/Panel_Main/Container_Info/Container_Self/Value").GetComponent<UILabel>();
			mText=FindChild("Panel_Rank/Panel_Main/Text").GetComponent<UILabel>();
			mListName=FindChild("Panel_Rank/Panel_Main/Container_Info/Container_Value/Rank/Value").GetComponent<UILabel>();
			// All three arrays are sized by eRankTop.Max and filled in one loop, so index i in
			// each refers to the same podium slot; child names are 1-based, so i=0 reads the Rank1
			// node.
			mSymbolAry=new OUISymbol[(int)eRankTop.Max];
			mTopName=new UILabel[(int)eRankTop.Max];
			mTopValue=new UILabel[(int)eRankTop.Max];
			for(int i=0;i<mSymbolAry.Length;i++)
			{
				mSymbolAry[i]=FindChild("Panel_Rank/Panel_Main/Container_Top/Rank"+(i+1).ToString()+"/Model").AddComponent<OUISymbol>();
				mSymbolAry[i].UI=this;
				// Each symbol copies RoleMgr.GameKind as it stands now, which the PushDots and
				// RedDog screens overwrite when they load, so it takes whichever kind was last
				// assigned.
				mSymbolAry[i].GameType=GameInfo.RoleMgr.GameKind;
				mTopName[i]=FindChild("Panel_Rank/Panel_Main/Container_Top/Rank"+(i+1).ToString()+"/name").GetComponent<UILabel>();
				mTopValue[i]=FindChild("Panel_Rank/Panel_Main/Container_Top/Rank"+(i+1).ToString()+"/value/label").GetComponent<UILabel>();
			}
			// The select list sits on Panel_Select's list and the info list on the main panel's
			// list, each taking a template child of Panel_Rank as its Item.
			mRankItemList=mPanel_List1.AddComponent<OUIRankItemList>();
			mRankItemList.Item=FindChild("Panel_Rank/Item_Select");
			mRankDataList=mPanel_List2.AddComponent<OUIRankDataList>();
			mRankDataList.Item=FindChild("Panel_Rank/Item_Info");
			
			//Button================
			OnUIClick("Panel_Rank/Button_Back",Button_Back,null);

			//Words==================
			SetWords();
		}
		
		SetEventMask(mPanel_Rank);
		SetDepth(mShell);
		
		//hide loading===============
		mUIMgr.HideLoading(mShell);
		mShell.Transform.localPosition=new Vector3(0,0,200);
		
		//dispose===============
		vObject.Dispose();
		vObject=null;
	}

	/***************************Set***************************/
	private void SetWords()
	{
		// Called only inside the null check in BuildUI, because it dereferences mPanel_Main and
		// the found labels without checks.
		UILabel vLabel=null;
		//Container_Value
		vLabel=mPanel_Main.transform.FindChild("Container_Info/Container_Value/Rank/Value").GetComponent<UILabel>();
		// This label is the same node stored in mListName, so assigning SpecialRank later replaces
		// this caption; 45552 is also the caption it gets for a non-special board.
		vLabel.text=Const_Common.GetDataString(45552);
		vLabel=mPanel_Main.transform.FindChild("Container_Info/Container_Value/Name/Value").GetComponent<UILabel>();
		vLabel.text=Const_Common.GetDataString(45553);
		vLabel=mPanel_Main.transform.FindChild("Container_Info/Container_Value/Value/Value").GetComponent<UILabel>();
		vLabel.text=Const_Common.GetDataString(45554);
		vLabel=mPanel_Main.transform.FindChild("Container_Info/Container_Value/Info/Value").GetComponent<UILabel>();
		vLabel.text=Const_Common.GetDataString(45555);

		//Item_Info
		vLabel=FindChild("Panel_Rank/Item_Info/Button/Word").GetComponent<UILabel>();
		vLabel.text=Const_Common.GetDataString(45557);
	}

	private void SetNum(string vNum)
	{
		// The flag is read at call time, so SpecialRank must be assigned before Num. On a normal
		// board a value such as "3" is inserted into the format string from the table; on a
		// special board "3" is shown as is.
		if(mNum!=null)
		{
			if(mSpecialRank)
			{
				mNum.text=vNum;
			}
			else
			{
				mNum.text=string.Format(Const_Common.GetDataString(45558),vNum);
			}
		}
	}

	private void SetName(string vName)
	{
		if(mName!=null)
		{
			mName.text=vName;
		}
	}

	private void SetValue(string vValue)
	{
		if(mValue!=null)
		{
			mValue.text=vValue;
		}
	}

	private void SetText(string vText)
	{
		if(mText!=null)
		{
			mText.text=vText;
		}
	}
	
	private void SetListName(string vListName)
	{
		if(mListName!=null)
		{
			mListName.text=vListName;
		}
	}

	/***************************button event***************************/
	private void Button_Back(object vObject)
	{
		mUIMgr.CloseUI(mUI);
	}
	
	/// <summary>
	/// Stores the flag, then assigns ListName, which goes through SetListName and so does nothing
	/// if BuildUI never found the label; a rank number already shown is not reformatted.
	/// </summary>
	private void SetSpeicalRank(bool vBool)
	{
		mSpecialRank=vBool;
		if(mSpecialRank)
		{
			ListName=Const_Common.GetDataString(45556);
		}
		else
		{
			ListName=Const_Common.GetDataString(45552);
		}
	}
}
