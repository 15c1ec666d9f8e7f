/*
 * Shared base for the TUI_ screens. It stores the manager, camera choice, shell, UI ID and a depth
 * range, and wraps the shell's lookup, bone and input-registration calls. OpenUI runs the virtual
 * BuildUI, in its plain or typed-value form, by stepping its enumerator and yielding each value
 * on, so a subclass builds inside the caller's coroutine. mShell is null after construction and
 * after CloseUI, and while it is null every shell helper returns null or false instead of calling
 * the shell. SetDepth and Update_Depth give UIPanels consecutive depths, starting one above the
 * depth that was passed in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TUI_Base
{
	protected TUIMgr mUIMgr;
	protected eCamera mCameraKind;
	protected Camera mCamera;
	protected TShell mShell;
	protected eUI mUI;
	/// <summary>
	/// mMinDepth is the first depth this UI owns; mMaxDepth is the next free depth once SetDepth
	/// has numbered the panels.
	/// </summary>
	protected int mMinDepth;
	protected int mMaxDepth;
	protected int mRank;
	protected string mUIName = string.Empty;

	public TUI_Base(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
	{
		this.mUIMgr = vUIMgr;
		this.mCameraKind = vCameraKind;
		this.mShell = null;
		this.mUI = vUI;
		this.mUIName = vUIName;
		// Both bounds start one above vDepth and stay equal until SetDepth assigns panels.
		this.mMinDepth = vDepth + 1;
		this.mMaxDepth = vDepth + 1;
		this.mRank = vRank;

		// eCamera values other than None, Main and Box leave mCamera at its default of null.
		switch (vCameraKind)
		{
			case eCamera.None: mCamera = null; break;
			case eCamera.Main: mCamera = GameInfo.GameMgr.MainCamera; break;
			case eCamera.Box: mCamera = GameInfo.GameMgr.BoxCamera; break;
		}
	}

	public TShell Shell
	{
		get { return mShell; }
	}
	public eCamera CameraKind
	{
		get { return mCameraKind; }
	}
	public Camera Camera
	{
		get { return mCamera; }
	}
	public eUI UI
	{
		get { return mUI; }
	}
	public string UIName
	{
		get { return mUIName; }
	}
	public int MinDepth
	{
		get { return mMinDepth; }
	}
	public int MaxDepth
	{
		get { return mMaxDepth; }
	}
	public int Rank
	{
		get { return mRank; }
	}

	/// <summary>
	/// 開啟 UI
	/// </summary>
	public IEnumerator OpenUI(TShell vShell)
	{
		IEnumerator zEnumerator = BuildUI(vShell);
		// Each value BuildUI yields, such as a started coroutine or WaitForEndOfFrame, is yielded
		// again, so whatever runs OpenUI also waits on it.
		while (zEnumerator != null && zEnumerator.MoveNext())
		{
			yield return zEnumerator.Current;
		}
	}

	/// <summary>
	/// 開啟 UI
	/// </summary>
	public IEnumerator OpenUI<T>(TShell vShell, T vValue)
	{
		IEnumerator zEnumerator = BuildUI(vShell, vValue);
		while (zEnumerator != null && zEnumerator.MoveNext())
		{
			yield return zEnumerator.Current;
		}
	}

	/// <summary>
	/// 關閉 UI
	/// </summary>
	public virtual void CloseUI()
	{
		// The shell is freed first and the references are cleared after, so the helpers return
		// null or false from then on; mRank and mCameraKind are kept.
		if (mShell != null)
		{
			mShell.Free();
		}

		mUIMgr = null;
		mCamera = null;
		mShell = null;
		mUI = eUI.None;
		mUIName = string.Empty;
		mMinDepth = 0;
		mMaxDepth = 0;

		// Called after the references are dropped, so assets no longer referenced can be unloaded.
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// 建立 UI
	/// </summary>
	public virtual IEnumerator BuildUI(TShell vShell)
	{
		yield break;
	}

	/// <summary>
	/// 建立 UI
	/// </summary>
	public virtual IEnumerator BuildUI<T>(TShell vShell, T vValue)
	{
		yield break;
	}

	/// <summary>
	/// 更新 UI
	/// </summary>
	public virtual void Update()
	{
	}

	/// <summary>
	/// 更新深度
	/// </summary>
	public int Update_Depth(int vDepth)
	{
		// Resets the range and renumbers every panel, then returns the next free depth. For
		// example, vDepth 10 with three active panels gives them 11, 12 and 13 and returns 14.
		mMinDepth = vDepth + 1;
		mMaxDepth = vDepth + 1;

		SetDepth(mShell);

		return mMaxDepth;
	}

	/// <summary>
	/// 設定深度
	/// </summary>
	protected void SetDepth(TShell vShell)
	{
		// GetComponentsInChildren without includeInactive skips inactive panels. Each panel found
		// gets the current mMaxDepth, which then rises by one, so a second call without a reset
		// continues from where the first call stopped.
		UIPanel[] zPanels = vShell.Object.GetComponentsInChildren<UIPanel>();

		for (int i = 0; i < zPanels.Length; i++)
		{
			zPanels[i].depth = mMaxDepth;
			mMaxDepth++;
		}
	}

	/// <summary>
	/// 設定事件遮罩範圍
	/// </summary>
	protected void SetEventMask(GameObject vPanel)
	{
		// An existing collider is reused and only resized; the size is fixed and does not follow
		// the panel's widgets.
		BoxCollider zBoxCollider = vPanel.GetComponent<BoxCollider>();

		if (zBoxCollider == null)
		{
			zBoxCollider = vPanel.AddComponent<BoxCollider>();
		}

		zBoxCollider.size = new Vector3(1326, 750, 0);
	}

	/// <summary>
	/// 尋找節點
	/// </summary>
	public GameObject FindChild(string vPath)
	{
		if (mShell == null)
		{
			return null;
		}
		return mShell.FindChild(vPath);
	}

	/// <summary>
	/// 加入骨架下
	/// </summary>
	public bool AddToBone(GameObject vObject, string vPath = "", eBone vBone = eBone.Common)
	{
		if (mShell == null)
		{
			return false;
		}
		return mShell.AddToBone(vObject, vPath, vBone);
	}

	/// <summary>
	/// 脫離骨架下
	/// </summary>
	public bool DelToBone(GameObject vObject)
	{
		if (mShell == null)
		{
			return false;
		}
		return mShell.DelToBone(vObject);
	}

	/// <summary>
	/// 建立遮罩
	/// </summary>
	protected IEnumerator CreateMask()
	{
		TResObject zObject = new TResObject();
		string zPath = Const_Common.GetStreamAssetsData(rStreamingKind.UIPanel);

		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zPath, "Panel_Mask", zObject, true), null);

		GameObject zMask = zObject.Obj as GameObject;

		if (zMask != null)
		{
			AddToBone(zMask, string.Empty, eBone.Orginal);
		}

		zObject.Dispose();
		zObject = null;
	}

	/// <summary>
	/// 註冊點擊事件
	/// </summary>
	public GameObject OnUIClick(string vPath, OnUIClickEvent vEvent, object vObject = null)
	{
		// The path overloads log the missing path and return null, while the GameObject overloads
		// return null without logging.
		if (mShell == null)
		{
			return null;
		}

		GameObject zTarget = mShell.FindChild(vPath);

		if (zTarget == null)
		{
			GameInfo.DebugMsg(vPath + " not found!");
			return null;
		}

		// The shell registers the handler and is given this UI along with the target, the callback
		// and the user object.
		return mShell.OnUIClick(this, zTarget, vEvent, vObject);
	}

	/// <summary>
	/// 註冊點擊事件
	/// </summary>
	public GameObject OnUIClick(GameObject vTarget, OnUIClickEvent vEvent, object vObject = null)
	{
		if (mShell == null)
		{
			return null;
		}

		if (vTarget == null)
		{
			return null;
		}

		return mShell.OnUIClick(this, vTarget, vEvent, vObject);
	}

	/// <summary>
	/// 註冊雙擊事件
	/// </summary>
	public GameObject OnUIDoubleClick(string vPath, OnUIClickEvent vEvent, object vObject)
	{
		if (mShell == null)
		{
			return null;
		}

		GameObject zTarget = mShell.FindChild(vPath);

		if (zTarget == null)
		{
			GameInfo.DebugMsg(vPath + " not found!");
			return null;
		}

		return mShell.OnUIDoubleClick(this, zTarget, vEvent, vObject);
	}

	/// <summary>
	/// 註冊雙擊事件
	/// </summary>
	public GameObject OnUIDoubleClick(GameObject vTarget, OnUIClickEvent vEvent, object vObject)
	{
		if (mShell == null)
		{
			return null;
		}

		if (vTarget == null)
		{
			return null;
		}

		return mShell.OnUIDoubleClick(this, vTarget, vEvent, vObject);
	}

	/// <summary>
	/// 註冊滑動事件
	/// </summary>
	public GameObject OnUISlide(string vPath, OnUISlideEvent vEvent, Vector3 vCenter, Vector3 vSize)
	{
		if (mShell == null)
		{
			return null;
		}

		GameObject zTarget = mShell.FindChild(vPath);

		if (zTarget == null)
		{
			GameInfo.DebugMsg(vPath + " not found!");
			return null;
		}

		return mShell.OnUISlide(this, zTarget, vEvent, vCenter, vSize);
	}

	/// <summary>
	/// 註冊滑動事件
	/// </summary>
	public GameObject OnUISlide(GameObject vTarget, OnUISlideEvent vEvent, Vector3 vCenter, Vector3 vSize)
	{
		if (mShell == null)
		{
			return null;
		}

		if (vTarget == null)
		{
			return null;
		}

		return mShell.OnUISlide(this, vTarget, vEvent, vCenter, vSize);
	}

	/// <summary>
	/// 註冊按壓開始 / 按壓結束事件
	/// </summary>
	public GameObject OnUIPress(string vPath, OnUIPressShowEvent vEvent1, OnUIPressHideEvent vEvent2, OnUIPressCheckEvent vEvent3, int vValue, long vInterval = 0)
	{
		if (mShell == null)
		{
			return null;
		}

		GameObject zTarget = mShell.FindChild(vPath);

		if (zTarget == null)
		{
			GameInfo.DebugMsg(vPath + " not found!");
			return null;
		}

		return mShell.OnUIPress(this, zTarget, vEvent1, vEvent2, vEvent3, vValue, vInterval);
	}

	/// <summary>
	/// 註冊按壓開始 / 按壓結束事件
	/// </summary>
	public GameObject OnUIPress(GameObject vTarget, OnUIPressShowEvent vEvent1, OnUIPressHideEvent vEvent2, OnUIPressCheckEvent vEvent3 = null, int vValue = 0, long vInterval = 0)
	{
		if (mShell == null)
		{
			return null;
		}

		if (vTarget == null)
		{
			return null;
		}

		return mShell.OnUIPress(this, vTarget, vEvent1, vEvent2, vEvent3, vValue, vInterval);
	}

	/// <summary>
	/// 註冊連續按壓事件
	/// </summary>
	public GameObject OnUIEvenPress(string vPath, OnUIEvenPressEvent vEvent, long vInterval = 0)
	{
		if (mShell == null)
		{
			return null;
		}

		GameObject zTarget = mShell.FindChild(vPath);

		if (zTarget == null)
		{
			GameInfo.DebugMsg(vPath + " not found!");
			return null;
		}

		return mShell.OnUIEvenPress(this, zTarget, vEvent, vInterval);
	}

	/// <summary>
	/// 註冊連續按壓事件
	/// </summary>
	public GameObject OnUIEvenPress(GameObject vTarget, OnUIEvenPressEvent vEvent, long vInterval = 0)
	{
		if (mShell == null)
		{
			return null;
		}

		if (vTarget == null)
		{
			return null;
		}

		return mShell.OnUIEvenPress(this, vTarget, vEvent, vInterval);
	}
}
