/*
 * Runs an eight-slot prize wheel as a frame-driven state machine held in mWheelStart. Dragging
 * over the board calls StartRoule, which sends message 7,1 with the item id. SetPrizeIcon takes
 * the won gift, fills the slots from Data_TrunSlot, finds mPrizeIndex and can start the spin.
 * Update turns the board through a slowdown, and CheckWheelLoc decides when the angle sits in the
 * target window. SendStop then either reverses for a back-up effect or ends the spin, and
 * ShowGetPrizePic shows the prize for 2 s before SettingInit returns to None.
 */
using System.Collections.Generic;
using LanmeLor.Memory;
using UnityEngine;

public class OUIRoule : MonoBehaviour
{
	/// <summary>
	/// Update ignores None, End and SendAgain, counts up in ShowGet and turns the board in the
	/// other four states; its &gt;= End test relies on this order.
	/// </summary>
	public enum eTurnStatus
	{
		None,
		TurnRun,
		ReadyDown,
		GoStop,
		GoBack,
		End,
		ShowGet,
		SendAgain
	}

	/// <summary>
	/// Board-angle window per slot in degrees: slot i spans 45i+5 to 45i+40, leaving a 5° margin on
	/// each side of every 45° boundary; CheckWheelLoc treats these as open intervals.
	/// </summary>
	public float[][] PrizeRange = new float[8][]
	{
		new float[2] { 5f, 40f },
		new float[2] { 50f, 85f },
		new float[2] { 95f, 130f },
		new float[2] { 140f, 175f },
		new float[2] { 185f, 220f },
		new float[2] { 230f, 265f },
		new float[2] { 275f, 310f },
		new float[2] { 320f, 355f }
	};

	private TUI_Roule mUI;

	private GameObject mBaseBoard;

	private UISprite mArrow;

	private Animation mPrizeEffect;

	private UILabel mEffectName;

	private UISprite mGetPrizePic;

	private UISprite[] mPrizeIcon;

	private UILabel[] mIconName;

	private Animation mFingerSider;

	/// <summary>
	/// Slot count; it must match the PrizeRange length and the Prize01 to Prize08 children looked
	/// up in Awake.
	/// </summary>
	private int mMaxNumber = 8;

	private ushort mUseItemID;

	private ushort mGiftItemID;

	private int mGiftQuantity;

	/// <summary>
	/// Target slot index; SetDown begins the slowdown only when it is 0 to 7.
	/// </summary>
	private int mPrizeIndex = -1;

	private List<string> mPrizeName;

	/// <summary>
	/// Shared timer: counts down in TurnRun and ReadyDown, and counts up from 0 in ShowGet.
	/// </summary>
	public float mKeepTime = 2f;

	public double mSpeedTime = 2.0;

	private bool mIsGetServerInfo;

	private bool mIsGetPrize;

	private bool mIsNewStart;

	private eTurnStatus mWheelStart;

	/// <summary>
	/// Random 10 to 24 degrees cut from the top of the target window for style 1.
	/// </summary>
	private float mPrizeRange;

	private GameObject mFireEffect;

	/// <summary>
	/// Stop style 0 to 4, picked in SetDown. 0 stops anywhere in the slot, 1 and 3 stop in a
	/// trimmed part of it, 2 overshoots into the previous slot and backs up, and 4 stops, backs
	/// into the next slot, then returns.
	/// </summary>
	private int mPercent;

	public float mRandomTime;

	private float mMoveTotal;

	public TUI_Roule BaseUI => mUI;

	public bool IsGetServerInfo
	{
		get
		{
			return mIsGetServerInfo;
		}
		set
		{
			mIsGetServerInfo = value;
		}
	}

	public bool IsGetPrize
	{
		get
		{
			return mIsGetPrize;
		}
		set
		{
			mIsGetPrize = value;
		}
	}

	public ushort UseItemID => mUseItemID;

	public ushort GiftItemID => mGiftItemID;

	public int GiftQuantity => mGiftQuantity;

	public List<string> PrizeName => mPrizeName;

	public GameObject BaseBoard => mBaseBoard;

	public int Percent => mPercent;

	/// <summary>
	/// Everything is resolved through TUI_Roule, so that UI must be registered with UIMgr before
	/// this component wakes.
	/// </summary>
	private void Awake()
	{
		mUI = (TUI_Roule)GameInfo.UIMgr.GetUI(eUI.Roule);
		mPrizeIcon = new UISprite[mMaxNumber];
		mIconName = new UILabel[mMaxNumber];
		mBaseBoard = mUI.FindChild("Panel_Roule/BaseBoard");
		// Dragging over the board, not clicking it, starts a spin.
		UIEventListener.Get(mBaseBoard).onDragOver = OnStartGO;
		mArrow = mUI.FindChild("Panel_Roule/Arrow").GetComponent<UISprite>();
		mPrizeEffect = mUI.FindChild("Panel_Roule/PrizeJump").GetComponent<Animation>();
		mPrizeEffect.wrapMode = WrapMode.Once;
		((Component)mPrizeEffect).gameObject.SetActive(false);
		mGetPrizePic = mUI.FindChild("Panel_Roule/PrizeJump/01/Prize01").GetComponent<UISprite>();
		mEffectName = mUI.FindChild("Panel_Roule/PrizeJump/01/Prize01/PrizeName").GetComponent<UILabel>();
		mEffectName.text = string.Empty;
		mFireEffect = mUI.FindChild("Panel_Roule/FireEffect");
		mFireEffect.SetActive(false);
		for (int i = 0; i < mMaxNumber; i++)
		{
			mPrizeIcon[i] = mUI.FindChild("Panel_Roule/BaseBoard/Prize/Prize" + (i + 1).ToString("00")).GetComponent<UISprite>();
			((Behaviour)mPrizeIcon[i]).enabled = false;
			mIconName[i] = mUI.FindChild("Panel_Roule/BaseBoard/Prize/Prize" + (i + 1).ToString("00") + "/PrizeName").GetComponent<UILabel>();
			mIconName[i].text = string.Empty;
		}
		mFingerSider = mUI.FindChild("Panel_Roule/Finger").GetComponent<Animation>();
		mFingerSider.wrapMode = WrapMode.Loop;
	}

	private void Start()
	{
	}

	/// <summary>
	/// Rotation runs only in TurnRun, ReadyDown, GoStop and GoBack.
	/// </summary>
	private void Update()
	{
		if (mWheelStart == eTurnStatus.None)
		{
			return;
		}
		if (mWheelStart == eTurnStatus.ShowGet)
		{
			mKeepTime += Time.deltaTime;
			if (!(mKeepTime < 2f))
			{
				SettingInit();
			}
			return;
		}
		if (mWheelStart >= eTurnStatus.End)
		{
			return;
		}
		// Step is 450°/s × ln(mSpeedTime) × deltaTime. That gives about 312°/s at 2.0, about
		// 8.9°/s at the 1.02 floor and about 4.5°/s at the 1.01 GoBack floor, so the floors keep
		// the board creeping until it reaches a window.
		float num = 360f * (Time.deltaTime / 0.8f);
		Quaternion localRotation = mBaseBoard.transform.localRotation;
		if (mWheelStart == eTurnStatus.GoBack)
		{
			if (mSpeedTime < 1.01)
			{
				mSpeedTime = 1.01;
			}
		}
		else if (mSpeedTime < 1.02)
		{
			mSpeedTime = 1.02;
		}
		float num2 = (float)System.Math.Log(mSpeedTime);
		num *= num2;
		// Normal spinning lowers the z angle; only GoBack raises it.
		if (mWheelStart == eTurnStatus.GoBack)
		{
			localRotation.eulerAngles = new Vector3(0f, 0f, localRotation.eulerAngles.z + num);
		}
		else
		{
			localRotation.eulerAngles = new Vector3(0f, 0f, localRotation.eulerAngles.z - num);
		}
		mBaseBoard.transform.localRotation = localRotation;
		if (mWheelStart == eTurnStatus.TurnRun)
		{
			mKeepTime -= Time.deltaTime;
			// The slowdown waits both for the random 0.2 to 0.4 s lead and for SetPrizeIcon to
			// have set mIsGetServerInfo.
			if (mIsGetServerInfo && !(mKeepTime >= 0f))
			{
				SetDown();
			}
		}
		else if (mWheelStart == eTurnStatus.ReadyDown)
		{
			mKeepTime -= Time.deltaTime;
			if (mKeepTime < 0f)
			{
				// Hands over to GoStop when z is 185° (192° for styles 0 and 1) above the target
				// window, leaving about half a turn to slow down. For style 4 and slot 2 (95 to
				// 130), that means z between 280 and 315.
				float num3 = localRotation.eulerAngles.z - 185f;
				if (mPercent == 0 || mPercent == 1)
				{
					num3 = localRotation.eulerAngles.z - 192f;
				}
				// Wraps the offset into 0 to 360 to match the range of eulerAngles.z.
				if (num3 > 360f)
				{
					num3 -= 360f;
				}
				if (num3 < 0f)
				{
					num3 = 360f + num3;
				}
				if (CheckWheelLoc(num3))
				{
					mWheelStart = eTurnStatus.GoStop;
				}
			}
		}
		else if (mWheelStart == eTurnStatus.GoStop || mWheelStart == eTurnStatus.GoBack)
		{
			mRandomTime += Time.deltaTime;
			// Speed decays by 1 per second only in these two states, down to its floor; the fire
			// effect turns off below 1.5.
			mSpeedTime -= Time.deltaTime;
			if (mSpeedTime < 1.5 && mFireEffect.activeSelf)
			{
				mFireEffect.SetActive(false);
			}
			// Uses the raw angle here, so the final stop lands inside the window itself.
			if (CheckWheelLoc(localRotation.eulerAngles.z))
			{
				SendStop();
			}
		}
	}

	/// <summary>
	/// Stores the used item and won gift, rebuilds slot names from every Data_TrunSlot row for that
	/// item, and marks the gift's slot as mPrizeIndex.
	/// </summary>
	public void SetPrizeIcon(ushort vObjID, ushort vGiftID, int vQuantity, bool vNew)
	{
		mUseItemID = vObjID;
		mGiftItemID = vGiftID;
		mGiftQuantity = vQuantity;
		if (mPrizeName != null)
		{
			mPrizeName.Clear();
			mPrizeName = null;
		}
		mPrizeName = new List<string>();
		// Gift ids 41002 and 41004 show a quantity with text 45023 instead of an icon.
		if (vGiftID == 41002 || mGiftItemID == 41004)
		{
			mEffectName.text = vQuantity.ToString() + "\n" + Const_Common.GetDataString(45023);
		}
		else
		{
			mEffectName.text = string.Empty;
			mGetPrizePic.spriteName = vGiftID.ToString();
		}
		int count = GameInfo.DataMgr.Data_TrunSlot.Count;
		int num = 0;
		for (int i = 0; i < count; i++)
		{
			rTrunSlot dataByIndex = GameInfo.DataMgr.Data_TrunSlot.GetDataByIndex(i);
			if (mUseItemID != dataByIndex.OBJID)
			{
				continue;
			}
			// These gifts are keyed as S + quantity + language suffix, so slots with different
			// amounts stay distinct; other gifts are keyed by id.
			if (dataByIndex.GIFTID == 41002 || dataByIndex.GIFTID == 41004)
			{
				mPrizeName.Add("S" + dataByIndex.Quantity.ToString() + GameInfo.RoleMgr.LanguageString);
				if (num < mMaxNumber)
				{
					mIconName[num].text = dataByIndex.Quantity.ToString() + "\n" + Const_Common.GetDataString(45023);
				}
			}
			else
			{
				mPrizeName.Add(dataByIndex.GIFTID.ToString());
				if (num < mMaxNumber)
				{
					mPrizeIcon[num].spriteName = dataByIndex.GIFTID.ToString();
				}
			}
			// Rows past the eighth are still named but never shown or matched, because num stops
			// at 8.
			if (num >= mMaxNumber)
			{
				continue;
			}
			((Behaviour)mPrizeIcon[num]).enabled = true;
			// If two slots hold the same key, the later one becomes the target.
			if (mGiftItemID == 41002 || mGiftItemID == 41004)
			{
				string text = "S" + mGiftQuantity.ToString() + GameInfo.RoleMgr.LanguageString;
				if (mPrizeName[num] == text)
				{
					mPrizeIndex = num;
				}
			}
			else if (mPrizeName[num] == mGiftItemID.ToString())
			{
				mPrizeIndex = num;
			}
			num++;
		}
		// Marks the result as pending; a vNew of false starts the spin at once, while true leaves
		// it for StartRoule.
		mIsGetServerInfo = true;
		mIsGetPrize = false;
		mIsNewStart = vNew;
		if (!vNew)
		{
			SetStartGO();
		}
	}

	/// <summary>
	/// Enters TurnRun at speed 2.0 with a random 0.2 to 0.4 s lead, hides the finger hint and shows
	/// the fire effect.
	/// </summary>
	public void SetStartGO()
	{
		mWheelStart = eTurnStatus.TurnRun;
		mSpeedTime = 2.0;
		mKeepTime = Random.Range(0.2f, 0.4f);
		((Component)mFingerSider).gameObject.SetActive(false);
		mFireEffect.SetActive(true);
	}

	/// <summary>
	/// Without a valid mPrizeIndex nothing changes, so the board keeps spinning in TurnRun and
	/// Update calls this again every frame.
	/// </summary>
	public void SetDown()
	{
		if (mPrizeIndex >= 0 && mPrizeIndex < mMaxNumber)
		{
			mWheelStart = eTurnStatus.ReadyDown;
			mKeepTime = Random.Range(0.3f, 0.6f);
			mRandomTime = 0f;
			// Integer Random.Range excludes its maximum, so the trim is 10 to 24, and 0 to 99 mod
			// 5 gives each style exactly 20 of the 100 values.
			mPrizeRange = Random.Range(10, 25);
			int num = Random.Range(0, 100);
			mPercent = num % 5;
		}
	}

	/// <summary>
	/// Style 2 reverses once and then acts as style 0. Style 4 reverses after its first stop and
	/// turns forward again as style 0 at the next slot. Any other style ends the spin and sends
	/// message 7,2 with an empty body.
	/// </summary>
	public void SendStop()
	{
		if (mPercent == 2)
		{
			mPercent = 0;
			mWheelStart = eTurnStatus.GoBack;
		}
		else if (mPercent == 4)
		{
			if (mWheelStart == eTurnStatus.GoStop)
			{
				mWheelStart = eTurnStatus.GoBack;
			}
			else if (mWheelStart == eTurnStatus.GoBack)
			{
				mPercent = 0;
				mWheelStart = eTurnStatus.GoStop;
			}
		}
		else
		{
			mWheelStart = eTurnStatus.End;
			ByteArrayBuffer byteArrayBuffer = new ByteArrayBuffer();
			GameInfo.NetMgr.SendMessage(7, 2, byteArrayBuffer);
		}
		if (mFireEffect.activeSelf)
		{
			mFireEffect.SetActive(false);
		}
	}

	/// <summary>
	/// Resets mKeepTime to 0 so Update shows the prize for 2 s before SettingInit; a vResult of 1
	/// adds bubble text 45751 for 1.5 s.
	/// </summary>
	public void ShowGetPrizePic(byte vResult = 0)
	{
		mWheelStart = eTurnStatus.ShowGet;
		mKeepTime = 0f;
		((Component)mPrizeEffect).gameObject.SetActive(true);
		if (vResult == 1)
		{
			string dataString = Const_Common.GetDataString(45751);
			GameInfo.BubbleMsgMgr.AddMsg(dataString, "[FFFF00]", 1.5f);
		}
	}

	/// <summary>
	/// Sets mIsGetPrize so the next StartRoule sends a fresh request; the finger hint returns only
	/// while the player still holds the used item.
	/// </summary>
	public void SettingInit()
	{
		mWheelStart = eTurnStatus.None;
		((Component)mPrizeEffect).gameObject.SetActive(false);
		mIsGetServerInfo = false;
		mIsGetPrize = true;
		int num = GameInfo.RoleMgr.Find_Obj(mUseItemID);
		if (num >= 0)
		{
			((Component)mFingerSider).gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Acts only in None. A result delivered with vNew true spins without a new request. Otherwise
	/// it needs the item, showing text 45752 if it is missing, then sends message 7,1 and parks in
	/// SendAgain.
	/// </summary>
	public void StartRoule()
	{
		if (mWheelStart != 0)
		{
			return;
		}
		if (mIsNewStart && mIsGetServerInfo)
		{
			SetStartGO();
		}
		else
		{
			int num = GameInfo.RoleMgr.Find_Obj(mUseItemID);
			if (num < 0)
			{
				string dataString = Const_Common.GetDataString(45752);
				GameInfo.BubbleMsgMgr.AddMsg(dataString, "[FFFF00]", 1f);
			}
			else if (!mIsGetServerInfo || mIsGetPrize)
			{
				ByteArrayBuffer byteArrayBuffer = new ByteArrayBuffer();
				byteArrayBuffer.WriteUShort(mUseItemID);
				GameInfo.NetMgr.SendMessage(7, 1, byteArrayBuffer);
				mWheelStart = eTurnStatus.SendAgain;
			}
		}
	}

	/// <summary>
	/// Builds every window from PrizeRange, so mPrizeIndex must be 0 to 7; ReadyDown widens the
	/// windows for styles 2 and 3 by 5°.
	/// </summary>
	public bool CheckWheelLoc(float vLocZ)
	{
		if (mWheelStart == eTurnStatus.ReadyDown)
		{
			if (mPercent == 0)
			{
				if (PrizeRange[mPrizeIndex][0] < vLocZ && PrizeRange[mPrizeIndex][1] > vLocZ)
				{
					return true;
				}
			}
			else if (mPercent == 1)
			{
				if (PrizeRange[mPrizeIndex][0] < vLocZ && PrizeRange[mPrizeIndex][1] - mPrizeRange > vLocZ)
				{
					return true;
				}
			}
			else if (mPercent == 2)
			{
				// Style 2 aims at the slot before the target, wrapping 0 to 7.
				int num = mPrizeIndex - 1;
				if (mPrizeIndex == 0)
				{
					num = 7;
				}
				if (PrizeRange[num][1] + 5f > vLocZ && PrizeRange[num][0] < vLocZ)
				{
					return true;
				}
			}
			else if (mPercent == 3)
			{
				// Style 3 keeps only the lowest 5° of the slot: slot 0 gives 0 to 10 here and 5 to
				// 10 in GoStop.
				if (PrizeRange[mPrizeIndex][0] - 5f < vLocZ && PrizeRange[mPrizeIndex][1] - 30f > vLocZ)
				{
					return true;
				}
			}
			else if (mPercent == 4 && PrizeRange[mPrizeIndex][1] > vLocZ && PrizeRange[mPrizeIndex][0] < vLocZ)
			{
				return true;
			}
		}
		else if (mWheelStart == eTurnStatus.GoStop || mWheelStart == eTurnStatus.GoBack)
		{
			if (mPercent == 0)
			{
				if (PrizeRange[mPrizeIndex][0] < vLocZ && PrizeRange[mPrizeIndex][1] > vLocZ)
				{
					return true;
				}
			}
			else if (mPercent == 1)
			{
				if (PrizeRange[mPrizeIndex][0] < vLocZ && PrizeRange[mPrizeIndex][1] - mPrizeRange > vLocZ)
				{
					return true;
				}
			}
			else if (mPercent == 2)
			{
				int num2 = mPrizeIndex - 1;
				if (mPrizeIndex == 0)
				{
					num2 = 7;
				}
				if (PrizeRange[num2][0] < vLocZ && PrizeRange[num2][1] > vLocZ)
				{
					return true;
				}
			}
			else if (mPercent == 3)
			{
				if (PrizeRange[mPrizeIndex][0] < vLocZ && PrizeRange[mPrizeIndex][1] - 30f > vLocZ)
				{
					return true;
				}
			}
			else if (mPercent == 4)
			{
				if (mWheelStart == eTurnStatus.GoStop)
				{
					if (PrizeRange[mPrizeIndex][1] > vLocZ && PrizeRange[mPrizeIndex][0] < vLocZ)
					{
						return true;
					}
				}
				else if (mWheelStart == eTurnStatus.GoBack)
				{
					// Style 4 backs up to the slot after the target, wrapping 7 to 0.
					int num3 = mPrizeIndex + 1;
					if (mPrizeIndex == 7)
					{
						num3 = 0;
					}
					if (PrizeRange[num3][0] < vLocZ && PrizeRange[num3][1] > vLocZ)
					{
						return true;
					}
				}
			}
		}
		return false;
	}

	private void OnStartGO(GameObject go)
	{
		StartRoule();
	}
}
