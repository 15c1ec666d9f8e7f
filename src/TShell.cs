/*
 * Wraps one GameObject and gives UI code null-tolerant access to its name and visibility, lookup
 * of children by path, and helpers that parent other objects under it. AddToBone and DelToBone
 * attach and detach objects, adjusting their local transform according to an eBone mode. The OnUI*
 * methods put a gesture component on a target, reusing one that is already there, and fill it with
 * the owning TUI_Base, the handler and the settings. Free destroys the wrapped object and drops
 * the reference; after that the null-checked members return defaults or do nothing.
 */
using UnityEngine;

/// <summary>
/// 遊戲物件包含UI基本方法
/// </summary>
public class TShell
{
	#region Var

	private GameObject mObject;

	#endregion

	#region Property

	/// <summary>
	/// 實體物件
	/// </summary>
	public GameObject Object
	{
		get { return mObject; }
	}

	/// <summary>
	/// 名稱
	/// </summary>
	public string Name
	{
		get
		{
			if (mObject != null)
				return mObject.name;
			return string.Empty;
		}
		set
		{
			if (mObject != null)
				mObject.name = value;
		}
	}

	/// <summary>
	/// 座標
	/// </summary>
	public Transform Transform
	{
		// Unlike Name and Hidden this does not check for a missing object, so FindChild cannot be
		// used after Free.
		get { return mObject.transform; }
	}

	/// <summary>
	/// 可見
	/// </summary>
	public bool Hidden
	{
		get
		{
			if (mObject != null)
				return !mObject.activeSelf;
			// With no object, Hidden reads false and writes are ignored.
			return false;
		}
		set
		{
			if (mObject != null)
				mObject.SetActive(!value);
		}
	}

	#endregion

	#region Life

	public TShell(GameObject vObject)
	{
		mObject = vObject;
		Init();
	}

	public TShell(GameObject vObject, Vector3 vPosition, Vector3 vRotation)
	{
		mObject = vObject;
		// Position and rotation are local, so they are relative to whatever parent the object
		// already has.
		mObject.transform.localPosition = vPosition;
		mObject.transform.localRotation = Quaternion.Euler(vRotation);
		Init();
	}

	/// <summary>
	/// 銷毀
	/// </summary>
	public void Free()
	{
		if (mObject != null)
		{
			// Dropping the reference makes a second Free do nothing and lets Name and Hidden fall
			// back to their defaults.
			GameObject.Destroy(mObject);
			mObject = null;
		}
	}

	#endregion

	#region Method

	/// <summary>
	/// 初始化
	/// </summary>
	private void Init()
	{
	}

	/// <summary>
	/// 尋找子物件
	/// </summary>
	/// <param name="vPath">子物件路徑</param>
	public GameObject FindChild(string vPath)
	{
		Transform vTrans = Transform.Find(vPath);
		if (vTrans == null)
			return null;
		return vTrans.gameObject;
	}

	/// <summary>
	/// 將物件綁在骨上
	/// </summary>
	/// <param name="vObject">物件</param>
	/// <param name="vPath">子物件路徑</param>
	/// <param name="vBone">骨類型</param>
	public bool AddToBone(GameObject vObject, string vPath = "", eBone vBone = eBone.Common)
	{
		if (mObject == null)
			return false;
		if (vObject == null)
			return false;

		//備份
		Vector3 vPosition = vObject.transform.localPosition;
		// Local values are saved first because assigning transform.parent keeps the world pose and
		// recalculates the local ones; the Orginal case writes these saved values back.
		Vector3 vRotation = vObject.transform.localEulerAngles;
		Vector3 vScale = vObject.transform.localScale;

		//與本層綁製(同一層)
		if (vPath == string.Empty)
		{
			// An empty path parents the object directly to the wrapped object.
			vObject.transform.parent = mObject.transform;
		}
		//與指定位子綁定(Path內)
		else
		{
			GameObject vBone_P = FindChild(vPath);
			// When the path finds no child, the object stays where it was and false is returned.
			if (vBone_P == null)
				return false;
			vObject.transform.parent = vBone_P.transform;
		}

		//設定格式
		switch (vBone)
		{
			// Common keeps the local position and rotation that reparenting produced and only
			// forces scale to 1.
			case eBone.Common:
				vObject.transform.localScale = Vector3.one;
				break;
			case eBone.RestALL:
				vObject.transform.localPosition = Vector3.zero;
				vObject.transform.localEulerAngles = Vector3.zero;
				vObject.transform.localScale = Vector3.one;
				break;
			case eBone.Orginal:
				vObject.transform.localPosition = vPosition;
				vObject.transform.localEulerAngles = vRotation;
				vObject.transform.localScale = vScale;
				break;
			// Any other eBone value behaves like RestALL.
			default:
				vObject.transform.localPosition = Vector3.zero;
				vObject.transform.localEulerAngles = Vector3.zero;
				vObject.transform.localScale = Vector3.one;
				break;
		}

		return true;
	}

	/// <summary>
	/// 解除與本物件的綁定
	/// </summary>
	public bool DelToBone(GameObject vObject)
	{
		if (mObject == null)
			return false;
		if (vObject == null)
			return false;

		// The object is detached and hidden but not destroyed; it is not checked to be a child of
		// this shell.
		vObject.transform.parent = null;
		vObject.transform.localPosition = Vector3.zero;
		vObject.transform.localScale = new Vector3(1, 1, 1);
		vObject.SetActive(false);

		return true;
	}

	/// <summary>
	/// UI物件綁定點擊事件(包含連動)
	/// </summary>
	public GameObject OnUIClick(TUI_Base vUI, GameObject vTarget, OnUIClickEvent vEvent, object vObject)
	{
		if (vTarget == null) return null;

		// Reusing an existing component means that binding the same target again replaces its UI,
		// data and handler instead of stacking a second component.
		OUIClick vButton = vTarget.GetComponent<OUIClick>();
		if (vButton == null)
			vButton = vTarget.AddComponent<OUIClick>();
		vButton.UI = vUI;
		vButton.Object = vObject;
		vButton.EVT_Click = vEvent;

		return vTarget;
	}

	/// <summary>
	/// UI物件綁定點擊事件(包含連動)
	/// </summary>
	public GameObject OnUIDoubleClick(TUI_Base vUI, GameObject vTarget, OnUIClickEvent vEvent, object vObject)
	{
		if (vTarget == null) return null;

		OUIDoubleClick vButton = vTarget.GetComponent<OUIDoubleClick>();
		if (vButton == null)
			vButton = vTarget.AddComponent<OUIDoubleClick>();
		vButton.UI = vUI;
		vButton.Object = vObject;
		vButton.EVT_Click = vEvent;

		return vTarget;
	}

	/// <summary>
	/// UI物件綁定滑動事件
	/// </summary>
	public GameObject OnUISlide(TUI_Base vUI, GameObject vTarget, OnUISlideEvent vEvent, Vector3 vCenter, Vector3 vSize)
	{
		if (vTarget == null) return null;

		OUISlide vButton = vTarget.GetComponent<OUISlide>();
		if (vButton == null)
			vButton = vTarget.AddComponent<OUISlide>();
		vButton.UI = vUI;
		vButton.Center = vCenter;
		vButton.Size = vSize;
		vButton.EVT_Slide = vEvent;

		return vTarget;
	}

	/// <summary>
	/// UI物件綁定長按事件
	/// </summary>
	public GameObject OnUIPress(TUI_Base vUI, GameObject vTarget, OnUIPressShowEvent vEvent1, OnUIPressHideEvent vEvent2, OnUIPressCheckEvent vEvent3, int vValue, long vInterval)
	{
		if (vTarget == null) return null;

		// Value and Interval are stored on the component as given, together with the three
		// handlers.
		OUIPress vButton = vTarget.GetComponent<OUIPress>();
		if (vButton == null)
			vButton = vTarget.AddComponent<OUIPress>();
		vButton.UI = vUI;
		vButton.Value = vValue;
		vButton.Interval = vInterval;
		vButton.EVT_PressShow = vEvent1;
		vButton.EVT_PressHide = vEvent2;
		vButton.EVT_PressCheck = vEvent3;

		return vTarget;
	}

	/// <summary>
	/// UI物件綁定配分長按事件
	/// </summary>
	public GameObject OnUIEvenPress(TUI_Base vUI, GameObject vTarget, OnUIEvenPressEvent vEvent, long vInterval)
	{
		if (vTarget == null) return null;

		OUIEvenPress vButton = vTarget.GetComponent<OUIEvenPress>();
		if (vButton == null)
			vButton = vTarget.AddComponent<OUIEvenPress>();
		vButton.UI = vUI;
		vButton.Interval = vInterval;
		vButton.EVT_EvenPress = vEvent;

		return vTarget;
	}

	#endregion
}
