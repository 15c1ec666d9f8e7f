/*
 * Builds and tears down a photo screen. BuildUI shows the loading overlay, creates the mask, loads
 * Panel_Photo from the lobby bundle and attaches it with an OUIPhoto component and a back button.
 * It then sets depth and hides loading. The Photo property is null until that coroutine has loaded
 * the panel, and null again after CloseUI clears both references and hands off to the base class.
 */
using UnityEngine;
using System.Collections;

public class TUI_Photo:TUI_Base
{
	private GameObject mPanel_Photo=null;
	private OUIPhoto mPhoto=null;

	public TUI_Photo(TUIMgr vUIMgr,eUI vUI,string vUIName,eCamera vCameraKind,int vDepth,int vRank)
		:base(vUIMgr,vUI,vUIName,vCameraKind,vDepth,vRank)
	{
		mPanel_Photo=null;
		mPhoto=null;
	}

	/***************************get value***************************/
	public OUIPhoto Photo
	{
		get
		{
			return mPhoto;
		}
	}

	/***************************base delegate***************************/
	public override void CloseUI()
	{	
		mPanel_Photo=null;
		mPhoto=null;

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

		//Panel_Photo==================
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath,"Panel_Photo",vObject,true));
		// If the bundle yields nothing or a non-GameObject, the panel stays null and no component
		// or button is wired, but the event mask, depth and loading teardown below still run.
		mPanel_Photo=vObject.Obj as GameObject;

		//UI==============
		if(mPanel_Photo!=null)
		{
			AddToBone(mPanel_Photo,string.Empty,eBone.Orginal);
			mPhoto=mPanel_Photo.AddComponent<OUIPhoto>();

			OnUIClick("Panel_Photo/Button_Back",Button_Back,null);
		}

		SetEventMask(mPanel_Photo);
		SetDepth(mShell);

		//hide loading===============
		mUIMgr.HideLoading(mShell);
		mShell.Transform.localPosition=new Vector3(0,0,-250);

		//dispose===============
		vObject.Dispose();
		vObject=null;
	}

	/***************************button delegate***************************/
	private void Button_Back(object vObject)
	{
		mUIMgr.CloseUI(mUI);
	}
}
