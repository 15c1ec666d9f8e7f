/*
 * Builds the RedDog table screen in three loads: the game panel with an exit hook, the lobby bet
 * panel with its chip list and bet component, and the model item. The model is seeded with seat
 * and table from the rUI_BoardGameData passed to BuildUI. Once the model reports init finished,
 * loading is hidden and a scene-entry request carrying seat and table goes to the server. Then the
 * welcome box opens.
 */
using UnityEngine;
using System.Collections;
using LanmeLor.Memory;

public class TUI_RedDog:TUI_Base 
{
	//RedDog
	public int String_Num=50701;

	private GameObject mPanel_RedDog=null;
	private GameObject mPanel_PokerBet=null;
	private OUIBetChipList mBetList=null;
	private OUIPokerBet mOUIPokerBet=null;

	private GameObject mModel_RedDog=null;
	private ORedDog mRedDog=null;

	/// <summary>
	/// Seat index read from the build argument and copied to the model's MineSeatIdx; only BuildUI
	/// writes it.
	/// </summary>
	private byte mRealSeatIndex=0;
	
	public TUI_RedDog(TUIMgr vUIMgr,eUI vUI,string vUIName,eCamera vCameraKind,int vDepth,int vRank)
		:base(vUIMgr,vUI,vUIName,vCameraKind,vDepth,vRank)
	{
		//RedDog
		mPanel_RedDog=null;
		mPanel_PokerBet=null;
		mBetList=null;
		mOUIPokerBet=null;
		mModel_RedDog=null;
		mRedDog=null;
	}
	
	/***************************get value***************************/
	public ORedDog RedDog
	{
		get
		{
			return mRedDog;
		}
	}

	/***************************base delegate***************************/
	public override void CloseUI()
	{
		//RedDog
		mPanel_RedDog=null;
		mPanel_PokerBet=null;
		mBetList=null;
		mOUIPokerBet=null;
		mModel_RedDog=null;
		mRedDog=null;
		
		base.CloseUI();
	}	
	
	public override IEnumerator BuildUI<T>(TShell vShell,T vValue)
	{
		//base str===================
		mShell=vShell;
		
		object zValue=(object)vValue;
		
		TResObject vObject=new TResObject();
		string vPath=string.Empty;
		
		//show loading==============
		mUIMgr.ShowLoading(mShell,true);
		
		//Panel_RedDog=================
		vPath=Application.persistentDataPath+"/Resources/"+GameInfo.LangPath+"Games/RedDog/UIs/Panels/";
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath,"Panel_RedDog",vObject,true));
		
		GameInfo.RoleMgr.GameKind=(byte)eGameKind.RedDog;
		
		mPanel_RedDog=vObject.Obj as GameObject;
		if(mPanel_RedDog!=null)
		{
			AddToBone(mPanel_RedDog,string.Empty,eBone.Orginal);
			
			//Button Exit
			Const_Common.SetGameExit(Button_Exit);			
		}
		
		//Panel_PokerBet==================
		vPath=Const_Common.GetLobbyBundle(eBundleKind.None);
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath,"Panel_PokerBet",vObject,true));
		mPanel_PokerBet=vObject.Obj as GameObject;
		if(mPanel_PokerBet!=null)
		{
			AddToBone(mPanel_PokerBet,string.Empty,eBone.Orginal);
			mPanel_PokerBet.transform.localPosition=new Vector3(-35,0,0);
			mBetList=mPanel_PokerBet.transform.FindChild("Container_ChipButton/ButtonContent").gameObject.AddComponent<OUIBetChipList>();
			mBetList.UI=this;
			mBetList.Item=mPanel_PokerBet.transform.FindChild("Item").gameObject;
			mBetList.GameKind=(byte)eGameKind.RedDog;
			
			mOUIPokerBet=mPanel_PokerBet.AddComponent<OUIPokerBet>();
			mOUIPokerBet.UI=this;
		}

		//Item_RedDog=================
		vPath=Application.persistentDataPath+"/Resources/"+GameInfo.LangPath+"Games/RedDog/UIs/Items/";
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath,"Item_RedDog",vObject,true));
		
		mModel_RedDog = vObject.Obj as GameObject;
		if(mModel_RedDog!=null)
		{
			AddToBone(mModel_RedDog,string.Empty,eBone.Common);
			mModel_RedDog.transform.localPosition=Vector3.zero;

			// zValue is boxed so the unconstrained T can be cast to rUI_BoardGameData here; an
			// argument of another type throws.
			mRealSeatIndex=((rUI_BoardGameData)zValue).SeatIdx;
			mRedDog=mModel_RedDog.AddComponent<ORedDog>();
			mRedDog.MineSeatIdx=mRealSeatIndex;
			mRedDog.TableID=((rUI_BoardGameData)zValue).TableID;
			mRedDog.GameKind=(byte)eGameKind.RedDog;

			// Table ids up to 10 hide the label, so table 10 shows nothing while table 11 shows
			// "11".
			if(mRedDog.TableID<=10)
			{
				FindChild("Panel_RedDog/InfoContainer/Table/TableID").SetActive(false);
			}
			else
			{
				UILabel vTablelID=FindChild("Panel_RedDog/InfoContainer/Table/TableID").GetComponent<UILabel>();
				if(vTablelID!=null)vTablelID.text=mRedDog.TableID.ToString();
			}
		}		
		
		SetDepth(mShell);
		
		// Waits frame by frame for the model's init before hiding loading and sending the entry
		// request, so the request carries the seat and table already set on the model.
		while(!mRedDog.IsInitFinish)
		{
			yield return new WaitForEndOfFrame();
		}
		
		mUIMgr.HideLoading(mShell);
		// Sent once per build, after the overlay is hidden and before the welcome box opens.
		Send_IntoScene();

		//dispose===============
		vObject.Dispose();
		vObject=null;
		
		//open welcome box====================
		string vStr=Const_Common.GetDataString(String_Num);
		// The body entry comes from the public String_Num field, so it can be changed on the
		// instance beforehand; VIP level 0 appends another entry.
		if(GameInfo.RoleMgr.VIPLevel==0)vStr+=Const_Common.GetDataString(40013);
		GameInfo.UIMgr.OpenUI<rUI_WelcomeMsg>(eUI.WelcomeMsg,new rUI_WelcomeMsg(Const_Common.GetDataString(40010),vStr,Button_WelcomeMsg));
	}	

	/***************************button delegate***************************/
	private void Button_WelcomeMsg(object vObject)
	{
		// Going through the property skips the coin change if the model never loaded; the welcome
		// box closes either way.
		if(RedDog!=null)RedDog.DoChangeCoin(null);
		GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
	}

	private void Send_IntoScene()
	{
		if(!GameInfo.RoleMgr.IsLogin)return;
		
		// The payload is two bytes in fixed order, seat index first and then table id, sent to the
		// RedDog module as the into-scene request.
		ByteArrayBuffer vSendBuffer=new ByteArrayBuffer();
		
		//座位號碼
		vSendBuffer.WriteByte(RedDog.MineSeatIdx);
		vSendBuffer.WriteByte(RedDog.TableID);
		GameInfo.NetMgr.SendMessage((byte)eModule.eMd_GameRedDog,(byte)eReqCommand.eReq_RedDog_IntoScene,vSendBuffer);
	}

	private void Button_Exit(object vObject)
	{
		if(mRedDog!=null)
		{
			// Registered through Const_Common.SetGameExit; it acts only once the model exists.
			mRedDog.DoQuit();
		}
	}
}
