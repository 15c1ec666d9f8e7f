/*
 * Sets up the PushDots game screen in three loads: the game panel with its quit button, the shared
 * lobby bet panel with its chip list and bet component, and the model item. The model is seeded
 * with table and bet limits from the rUI_PushDotsData passed to BuildUI. The loading overlay stays
 * up until the model reports IsInitFinish. Then a welcome box opens, and its confirm callback
 * triggers a coin change on the model.
 */
using UnityEngine;
using System.Collections;

public class TUI_PushDots:TUI_Base
{
	//PushDots
	private GameObject mModel=null;
	private GameObject mPanel_PushDots=null;

	//PokerBet
	private GameObject mPanel_PokerBet=null;
	private OPushDots mPushDots=null;
	private OUIPokerBet mOUIPokerBet=null;
	private OUIBetChipList mBetList=null;

	public TUI_PushDots(TUIMgr vUIMgr,eUI vUI,string vUIName,eCamera vCameraKind,int vDepth,int vRank)
		:base(vUIMgr,vUI,vUIName,vCameraKind,vDepth,vRank)
	{
		//PushDots
		mModel=null;
		mPushDots=null;
		mPanel_PushDots=null;

		//PokerBet
		mPanel_PokerBet=null;
		mOUIPokerBet=null;
		mBetList=null;
	}

	/***************************get value***************************/
	public OPushDots PushDots
	{
		get
		{
			return mPushDots;
		}
	}

	public OUIBetChipList BetList
	{
		get
		{
			return mBetList;
		}
	}

	public OUIPokerBet OUIPokerBet
	{
		get
		{
			return mOUIPokerBet;
		}
	}

	public GameObject PokerBet
	{
		get
		{
			return mPanel_PokerBet;
		}
	}

	/***************************base delegate***************************/
	public override void CloseUI()
	{
		//PushDots
		mModel=null;
		mPushDots=null;
		mPanel_PushDots=null;

		//PokerBet
		mPanel_PokerBet=null;
		mOUIPokerBet=null;
		mBetList=null;

		base.CloseUI();
	}

	public override IEnumerator BuildUI<T>(TShell vShell,T vValue)
	{
		//base str===================
		mShell=vShell;

		// T has no constraint, so it is boxed to object here to allow the later casts to
		// rUI_PushDotsData; an argument of any other type makes those casts throw.
		object zValue=(object)vValue;

		// One TResObject serves all three loads: each LoadBundle fills Obj, which is read right
		// after that yield before the next load replaces it, and it is disposed once at the end.
		TResObject vObject=new TResObject();
		string vPath=string.Empty;

		//show loading==============
		mUIMgr.ShowLoading(mShell,true);

		//Panel_PushDots=================
		vPath=Application.persistentDataPath+"/Resources/"+GameInfo.LangPath+"Games/PushDots/UIs/Panels/";
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath,"Panel_PushDots",vObject,true));

		// Set after the first load and before the model exists, so the shared game kind already
		// says PushDots for anything that reads RoleMgr.GameKind later, such as the rank screen's
		// symbols.
		GameInfo.RoleMgr.GameKind=(byte)eGameKind.PushDots;

		mPanel_PushDots=vObject.Obj as GameObject;
		if(mPanel_PushDots!=null)
		{
			AddToBone(mPanel_PushDots,string.Empty,eBone.Orginal);

			GameObject vClose=mPanel_PushDots.transform.FindChild("InfoContainer/Button_Quit").gameObject;
			UIWidget vWidget=vClose.GetComponent<UIWidget>();
			vWidget.SetAnchor(GameInfo.GameMgr.MainCamera.gameObject);

			OnUIClick("Panel_PushDots/InfoContainer/Button_Quit",Button_Quit,null);
		}

		//Panel_PokerBet==================
		vPath=Const_Common.GetLobbyBundle(eBundleKind.None);
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath,"Panel_PokerBet",vObject,true));
		mPanel_PokerBet=vObject.Obj as GameObject;
		if(mPanel_PokerBet!=null)
		{
			AddToBone(mPanel_PokerBet,string.Empty,eBone.Orginal);
			mPanel_PokerBet.transform.localPosition=new Vector3(0,5,0);
			// The chip list goes on the ButtonContent child and takes the panel's Item child and
			// the game kind; both paths must exist in the prefab, since a missing one makes the
			// .gameObject access throw.
			mBetList=mPanel_PokerBet.transform.FindChild("Container_ChipButton/ButtonContent").gameObject.AddComponent<OUIBetChipList>();
			mBetList.UI=this;
			mBetList.Item=mPanel_PokerBet.transform.FindChild("Item").gameObject;
			mBetList.GameKind=(byte)eGameKind.PushDots;
			
			mOUIPokerBet=mPanel_PokerBet.AddComponent<OUIPokerBet>();
			mOUIPokerBet.UI=this;
		}

		//Item_PushDots=================
		vPath=Application.persistentDataPath+"/Resources/"+GameInfo.LangPath+"Games/PushDots/UIs/Items/";
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath,"Item_PushDots",vObject,true));

		mModel = vObject.Obj as GameObject;
		if(mModel!=null)
		{
			AddToBone(mModel,string.Empty,eBone.Common);
			mPushDots=mModel.AddComponent<OPushDots>();
			mPushDots.GameKind=(byte)eGameKind.PushDots;

			// TableID is narrowed to a byte; MaxBet, MinChip and MaxChip go into a fresh
			// rUI_BoardGameData built with 0 as its second argument, and SetBetInfo and
			// SetBetRange run only after BoardGameInfo is assigned.
			mPushDots.TableID=(byte)((rUI_PushDotsData)zValue).TableID;
			mPushDots.mSelectMoney=((rUI_PushDotsData)zValue).Money;

			rUI_BoardGameData vBoardGameData=new rUI_BoardGameData(mPushDots.TableID,0);
			vBoardGameData.LimitMaxBet=((rUI_PushDotsData)zValue).MaxBet;
			vBoardGameData.MinBetCoin=((rUI_PushDotsData)zValue).MinChip;
			vBoardGameData.MaxBetCoin=((rUI_PushDotsData)zValue).MaxChip;
			mPushDots.BoardGameInfo=vBoardGameData;

			mPushDots.SetBetInfo();
			mPushDots.SetBetRange();

			// Table 0 hides the TableID label; any other id is shown as its number, e.g. table 7
			// displays "7".
			if(mPushDots.TableID==0)
			{
				FindChild("Panel_PushDots/InfoContainer/TableID").SetActive(false);
			}
			else
			{
				UILabel vTablelID=FindChild("Panel_PushDots/InfoContainer/TableID").GetComponent<UILabel>();
				if(vTablelID!=null)vTablelID.text=mPushDots.TableID.ToString();
			}	
		}

		SetDepth(mShell);

		// Polls once per frame until the model reports init done, with the loading overlay still
		// up. If Item_PushDots failed to load, mPushDots is null and the wait is skipped.
		while(mPushDots!=null&&!mPushDots.IsInitFinish)
		{
			yield return new WaitForEndOfFrame();
		}

		mUIMgr.HideLoading(mShell);

		//dispose===============
		vObject.Dispose();
		vObject=null;

		//open welcome box====================
		string vStr=Const_Common.GetDataString(50959);
		// Title and body come from the string table; players at VIP level 0 get a second entry
		// appended to the body.
		if(GameInfo.RoleMgr.VIPLevel==0)vStr+=Const_Common.GetDataString(40013);
		GameInfo.UIMgr.OpenUI<rUI_WelcomeMsg>(eUI.WelcomeMsg,new rUI_WelcomeMsg(Const_Common.GetDataString(40010),vStr,Button_WelcomeMsg));
	}


	/***************************button delegate***************************/
	private void Button_WelcomeMsg(object vObject)
	{
		// Going through the property skips the coin change if the model never loaded; the welcome
		// box closes either way.
		if(PushDots!=null)PushDots.DoChangeCoin(null);
		GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
	}

	private void Button_Quit(object vObject)
	{
		if(mPushDots!=null)
		{
			mPushDots.HandleQuit();
		}
	}
}
