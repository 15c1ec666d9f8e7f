/*
 * Creates the top-level NGUI root and cameras for a given orientation, then opens the common box,
 * loading and net UIs and runs the bundle check and language setup. BuildUI expects an eDirection.
 * Vertical gives a 640x960 constrained root; any other value gives 960x640 and also records screen
 * size and a movement scale in UIMgr. Both branches publish MainCamera and BoxCamera through
 * GameMgr and place corner markers under the main camera as the box camera's viewport corners.
 */
using UnityEngine;
using System.Collections;

public class TUI_Root:TUI_Base
{
	private GameObject mItem_Root=null;

	public TUI_Root(TUIMgr vUIMgr,eUI vUI,string vUIName,eCamera vCameraKind,int vDepth,int vRank)
		:base(vUIMgr,vUI,vUIName,vCameraKind,vDepth,vRank)
	{
		mItem_Root=null;
	}

	/***************************base delegate***************************/
	public override void CloseUI()
	{
		mItem_Root=null;

		base.CloseUI();
	}

	public override IEnumerator BuildUI<T>(TShell vShell,T vValue)
	{
		//base str===================
		mShell=vShell;
		
		// Boxed so it can be unboxed to eDirection below; an argument of another type throws
		// there.
		object zValue=(object)vValue;
		TResObject vObject=new TResObject();

		//Item_Root=================
		string vPath=Const_Common.GetStreamAssetsData(rStreamingKind.Items);
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath,"Item_Root",vObject,true));
		mItem_Root=vObject.Obj as GameObject;
		if(mItem_Root!=null)
		{
			AddToBone(mItem_Root,string.Empty,eBone.Orginal);
		}

		UIRoot vUIRoot=mItem_Root.GetComponent<UIRoot>();

		if((eDirection)zValue==eDirection.Vertical)
		{
			vUIRoot.scalingStyle=UIRoot.Scaling.Constrained;
			vUIRoot.manualHeight=960;
			vUIRoot.manualWidth=640;
			vUIRoot.fitHeight=true;
			vUIRoot.fitWidth=true;

			//camera===================
			GameInfo.GameMgr.MainCamera=FindChild("Item_Root/MainCamera").GetComponent<Camera>();
			GameInfo.GameMgr.MainCamera.depth=0;			

			GameInfo.GameMgr.BoxCamera=FindChild("Item_Root/BoxCamera").GetComponent<Camera>();
			GameInfo.GameMgr.BoxCamera.depth=10;
			GameInfo.GameMgr.BoxCamera.transform.localPosition=new Vector3(-5000,0,0);

			//left top
			GameObject vTopLeft=new GameObject("TopLeft");
			vTopLeft.transform.parent=GameInfo.GameMgr.MainCamera.transform;
			// Vertical markers sit at x=±1000 and y=±480 (640*0.75) under MainCamera, and the box
			// camera's UIViewport takes them as its top-left and bottom-right corners.
			vTopLeft.transform.localPosition=new Vector3(-1000,640*0.75f,0);
			vTopLeft.transform.localRotation=Quaternion.Euler(Vector3.zero);
			vTopLeft.transform.localScale=new Vector3(1,1,1);		

			//right bottom
			GameObject vBottomRight=new GameObject("BottomRight");
			vBottomRight.transform.parent=GameInfo.GameMgr.MainCamera.transform;
			vBottomRight.transform.localPosition=new Vector3(1000,-640*0.75f,0);
			vBottomRight.transform.localRotation=Quaternion.Euler(Vector3.zero);
			vBottomRight.transform.localScale=new Vector3(1,1,1);

			UIViewport vUIViewport=GameInfo.GameMgr.BoxCamera.GetComponent<UIViewport>();
			vUIViewport.bottomRight=vBottomRight.transform;
			vUIViewport.topLeft=vTopLeft.transform;
		}
		else
		{
			vUIRoot.scalingStyle=UIRoot.Scaling.Constrained;
			vUIRoot.manualHeight=640;
			vUIRoot.manualWidth=960;
			vUIRoot.fitHeight=true;
			vUIRoot.fitWidth=true;
			
			// Screen pixels are scaled by the root's pixelSizeAdjustment and rounded up; for
			// instance, a 1920x1080 screen at 0.5 gives 960x540, stored as GameScreenSize.
			float vSizeW=Mathf.Ceil(Screen.width*vUIRoot.pixelSizeAdjustment);
			float vSizeH=Mathf.Ceil(Screen.height*vUIRoot.pixelSizeAdjustment);
			
			GameInfo.UIMgr.GameScreenSize=new Vector2(vSizeW,vSizeH);
			
			vSizeW=GameInfo.UIMgr.GameScreenSize.x/vUIRoot.manualWidth;
			vSizeH=GameInfo.UIMgr.GameScreenSize.y/vUIRoot.manualHeight;
			
			// Ratios against the 960x640 design size are clamped to at least 1, so the 960x540
			// example gives 1 and 0.84, which becomes (1,1); only a size above the design size
			// pushes GameMovePos past 1.
			if(vSizeH<1)vSizeH=1;
			if(vSizeW<1)vSizeW=1;
			
			GameInfo.UIMgr.GameMovePos=new Vector2(vSizeW,vSizeH);

			//camera===================
			GameInfo.GameMgr.MainCamera=FindChild("Item_Root/MainCamera").GetComponent<Camera>();
			GameInfo.GameMgr.MainCamera.depth=0;			

			GameInfo.GameMgr.BoxCamera=FindChild("Item_Root/BoxCamera").GetComponent<Camera>();
			GameInfo.GameMgr.BoxCamera.depth=10;
			GameInfo.GameMgr.BoxCamera.transform.localPosition=new Vector3(-5000,0,0);
			
			//left top
			GameObject vTopLeft=new GameObject("TopLeft");
			vTopLeft.transform.parent=GameInfo.GameMgr.MainCamera.transform;
			// Landscape markers sit at y=±360 (480*0.75), and only this branch shrinks the
			// viewport with fullSize 0.99.
			vTopLeft.transform.localPosition=new Vector3(-1000,480*0.75f,0);
			vTopLeft.transform.localRotation=Quaternion.Euler(Vector3.zero);
			vTopLeft.transform.localScale=new Vector3(1,1,1);		
			
			//right bottom
			GameObject vBottomRight=new GameObject("BottomRight");
			vBottomRight.transform.parent=GameInfo.GameMgr.MainCamera.transform;
			vBottomRight.transform.localPosition=new Vector3(1000,-480*0.75f,0);
			vBottomRight.transform.localRotation=Quaternion.Euler(Vector3.zero);
			vBottomRight.transform.localScale=new Vector3(1,1,1);
			
			UIViewport vUIViewport=GameInfo.GameMgr.BoxCamera.GetComponent<UIViewport>();
			vUIViewport.bottomRight=vBottomRight.transform;
			vUIViewport.topLeft=vTopLeft.transform;
			vUIViewport.fullSize=1-0.01f;
		}

		SetDepth(mShell);

		//dispose==================
		vObject.Dispose();
		vObject=null;

		//add common box==============
		mUIMgr.OpenUI(eUI.CommonBox);
		// Loading and net UIs receive 0 as their build value; like the common box above, they open
		// only after cameras and depth are set.
		mUIMgr.OpenUI<int>(eUI.Loading,0);
		mUIMgr.OpenUI<int>(eUI.Net,0);

		//本地Bunndle檢查==========
		GameInfo.GameMgr.CheckBunndle();

		//確保每次進遊戲前語言選擇都是用戶選的語言
		GameInfo.GameMgr.SetLanguage();
	}
}
