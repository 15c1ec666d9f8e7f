/*
 * Drives one spinning reel of a three-reel slot. While started, the reel turns about its local X
 * axis every frame; once stopped, a single Update snaps it to an entry of
 * Const_Flower.FLOWERBARLIST for its BarID. The snap runs GetAssignAngle when DoStopDown handed in
 * a target picture, then GetNearAngle, then GetMatchPrizeAngle. Once three reels have stopped,
 * GetMatchPrizeAngle reads the sibling reels through OFlowerSlot and re-picks this reel's stop so
 * the result equals the slot's Prize. Material arrays built in SetMat back the dark, lit and
 * flicker effects, and BarID must be set before TotalMat_Bar.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class OUIFlowerBar : MonoBehaviour
{
	private TUI_FlowerSlot mUI;

	/// <summary>
	/// Rotation rate in degrees per second about local X; DoRotate scales it by Time.deltaTime.
	/// </summary>
	private float mSpeed = 500f;

	private OFlowerSlot mSlot;

	/// <summary>
	/// UNLIMIT, the default, or NONE means no assigned picture, so DoFixBar skips GetAssignAngle.
	/// </summary>
	private eFlowerPic mPic = eFlowerPic.UNLIMIT;		// 設定目標

	/// <summary>
	/// Reel number 1..3, used as the first index of every Const_Flower table; 0 makes DoFixBar and
	/// the lookups log an error and fall back.
	/// </summary>
	private int mBarID;

	/// <summary>
	/// Row index into Const_Flower.FLOWERLINE set by DoStopDown; this reel's entry there, modulo 3,
	/// picks which visible row must show the target.
	/// </summary>
	private int mLine;

	private bool mIsStart;

	/// <summary>
	/// Starts true so a reel that was never started is not snapped; DoStartUp and DoStopDown clear
	/// it and DoFixBar sets it again.
	/// </summary>
	private bool mIsFix = true;

	private bool mIsAuto;

	private bool mIsFixOK;

	/// <summary>
	/// Materials taken from the template object's renderer and renamed from
	/// Const_Flower.FLOWERBARMAT; GetMat searches them by name.
	/// </summary>
	private Material[] mMat_Bar;

	/// <summary>
	/// Per-position materials with the "h" suffix, plus the template's first material in the last
	/// slot; this is the reel's resting look.
	/// </summary>
	private Material[] mOrgin_Bar;

	/// <summary>
	/// Same layout as mOrgin_Bar, filled with the "b" suffix variants.
	/// </summary>
	private Material[] mDark_Bar;

	private int mPrizeIndex;	// 0:不開獎 1: 小獎 2: 大獎

	private int[][] BarPic;
	
	private GameObject mTotalMat_Bar;

	public OFlowerSlot Slot
	{
		get { return mSlot; }
		set { SetSlot(value); }
	}

	public int BarID
	{
		get { return mBarID; }
		set { SetBarID(value); }
	}

	public float Speed
	{
		get { return mSpeed; }
		set { SetSpeed(value); }
	}

	public bool IsStart
	{
		get { return mIsStart; }
		set { mIsStart = value; }
	}

	public bool IsFix {
		get { return mIsFix; }
		set { mIsFix = value; }
	}

	public bool IsAuto {
		get { return mIsAuto; }
		set { mIsAuto = value; }
	}

	public int  PrizeIndex
	{
		get { return mPrizeIndex; }
		set { mPrizeIndex = value; }
	}

	public GameObject TotalMat_Bar
	{
		get { return mTotalMat_Bar; }
		set { SetMatBar(value); }
	}

	void Awake()
	{
		// Adds at runtime a 2x5x5 box collider centred on the reel's origin.
		BoxCollider tBox = gameObject.AddComponent< BoxCollider >();
		tBox.isTrigger = true;								// true 不會有物理行為
		tBox.center = new Vector3(0f, 0f, 0f);
		tBox.size = new Vector3(2f, 5f, 5f);
		mUI = (TUI_FlowerSlot)GameInfo.UIMgr.GetUI( eUI.FlowerSlot );
	}

	private IEnumerator Start()
	{
		yield break;
	}

	private void SetMatBar( GameObject vMat_Bar)
	{
		SetMat(vMat_Bar);
	}

	void Update () 
	{
		// The two steps never both act in one frame: DoRotate needs mIsStart true, DoFixBar needs
		// it false.
		DoRotate();
		DoFixBar();
	}

	void OnClick()
	{
		// Clicks are ignored while the owning slot is in auto mode; otherwise this reel's BarID
		// goes to OFlowerSlot.DoButton.
		if (mSlot.IsAuto)
		{
			return;
		}
		mSlot.DoButton(mBarID);
	}

	private void DoRotate()
	{
		if (!CheckCanRotate())
		{
			return;
		}

		// Rotate takes Euler degrees, so at the default 500 a 60 fps frame turns the reel about
		// 8.3 degrees.
		gameObject.transform.Rotate(new Vector3(1f,0f,0f) * Time.deltaTime * mSpeed);
	}

	private void DoFixBar()
	{
		if (!CheckCanFixBar())
		{
			return;
		}

		// Set before the BarID check so an error exit still leaves the reel fixed and the snap is
		// not retried every frame.
		mIsFix = true;

		if (mBarID == 0)
		{
			GameInfo.DebugMsg(gameObject.name + " FixAngle err!");
			return;
		}

		Vector3 tAngle = gameObject.transform.localEulerAngles;

		// Only a stop with an assigned picture goes through GetAssignAngle; its result is then
		// snapped and prize-checked like any other stop.
		if( mPic != eFlowerPic.NONE && mPic != eFlowerPic.UNLIMIT) 
		{
			tAngle = GetAssignAngle(tAngle);
		}

		// Snapping to a table angle matters because GetBarPic matches only angles whose truncated
		// distance to a table entry is 0.
		tAngle = GetNearAngle(tAngle);

		tAngle = GetMatchPrizeAngle(tAngle);

		gameObject.transform.localEulerAngles = tAngle;

		mIsFixOK = true;
	}

	public  IEnumerator DoBarEffect()
	{
		// Alternates dark and original materials 16 times, waiting SEC_FLICKER after each swap, so
		// 32 waits in all, ending on the original set.
		for (int i = 0; i < 16; i ++)
		{
			GetComponent<Renderer>().materials = mDark_Bar;
			yield return new WaitForSeconds(Const_Flower.SEC_FLICKER);
			GetComponent<Renderer>().materials = mOrgin_Bar;
			yield return new WaitForSeconds(Const_Flower.SEC_FLICKER);
		}
	}

	public void DoBarDark()
	{
		GetComponent<Renderer>().materials = mDark_Bar;
	}
	
	public void DoBarLight()
	{
		GetComponent<Renderer>().materials = mOrgin_Bar;
	}

	public void DoFlicking( eFlowerPic vPic ,int vIndex = 0)
	{
		// vIndex 0 selects the per-picture Flicking; any other value lights only that 1-based reel
		// position.
		if ( vIndex == 0 )
		{
			GameInfo.CoroutineMgr.StartCoroutine( Flicking( vPic ), null );
		}
		else
		{
			GameInfo.CoroutineMgr.StartCoroutine( Flicking( vPic ,vIndex), null );		
		}
	}

	public void DoStartUp()
	{
		// Clears target and row and starts spinning; clearing mIsFix lets the next stop be
		// snapped.
		mPic = eFlowerPic.UNLIMIT;
		mLine = 0;
		mIsStart = true;
		mIsFix = false;
	}

	public void DoStopDown( eFlowerPic vPic, int vLine )
	{
		// Halts DoRotate and arms DoFixBar, which snaps on the next Update using vPic and vLine.
		mPic = vPic;
		mLine = vLine;
		mIsStart = false;
		mIsFix = false;
	}

	private void SetSlot(OFlowerSlot vSlot)
	{
		mSlot = vSlot;
	}

	private void SetBarID(int vBarID)
	{
		mBarID = vBarID;
	}

	private void SetSpeed(float vSpeed)
	{
		mSpeed = vSpeed;
	}

	private void SetMat(GameObject vMat_Bar)
	{
		// mBarID must be set first, since the loop reads FLOWERBARLIST for this reel; a null
		// template leaves every array null and Flicking exits early.
		if (vMat_Bar == null)
		{
			return;
		}

		int MatCount = vMat_Bar.GetComponent<Renderer>().materials.Length;

		// 取出 array 全部 Material
		mMat_Bar = new Material[MatCount];
		// Template materials are renamed in order from FLOWERBARMAT, so the template cannot have
		// more materials than that list has names without an index error.
		for (int i = 0; i < MatCount; i++)
		{
			mMat_Bar[i] = vMat_Bar.GetComponent<Renderer>().materials[i];
			mMat_Bar[i].name = Const_Flower.FLOWERBARMAT[i];
		}
		
		// 為每個 bar 選取材質
		mOrgin_Bar = new Material[GetComponent<Renderer>().materials.Length];
		mDark_Bar = new Material[GetComponent<Renderer>().materials.Length];
		
		Material tMat = null;
		Material tDark = null;
		// Renderer slot i, from 1, takes table position i's materials and stores them at i-1, so
		// position 1 fills slot 0; a missing "h" or "b" variant leaves both arrays null there.
		for (int i = 1; i < GetComponent<Renderer>().materials.Length; i++)
		{
			tMat = GetMat( Const_Flower.FLOWERBARLIST[mBarID, i].Mat + "h");
			if (tMat == null)
			{
				continue;
			}
			
			tDark = GetMat( Const_Flower.FLOWERBARLIST[mBarID, i].Mat + "b");
			if (tDark == null)
			{
				continue;
			}
			
			mOrgin_Bar[i-1] = tMat;
			mDark_Bar[i-1] = tDark;
		}
		// Slot MAX_BARPIC holds the template's first material in both sets, so the renderer needs
		// MAX_BARPIC+1 materials.
		mOrgin_Bar[Const_Flower.MAX_BARPIC] = mMat_Bar[0];
		mDark_Bar[Const_Flower.MAX_BARPIC] = mMat_Bar[0];

		GetComponent<Renderer>().materials = mOrgin_Bar;
	}

	public void SetAuto( bool vIsAuto )
	{
		mIsAuto = vIsAuto;
	}

	private bool CheckCanStartUp()
	{
		return false;
	}

	private bool CheckCanStopDown()
	{
		return false;
	}

	private bool CheckCanRotate()
	{
		if (mIsStart)
		{
			return true;
		}
		return false;
	}

	private bool CheckCanFixBar()
	{
		// True only between DoStopDown and the snap that sets mIsFix.
		if (!mIsStart && !mIsFix)
		{
			return true;
		}
		return false;
	}
	
	private Material GetMat(string vMat)
	{
		// Linear search by the names set in SetMat; returns null when none matches.
		for (int i = 0; i < mMat_Bar.Length; i ++)
		{
			if (mMat_Bar[i].name != vMat)
			{
				continue;
			}
			
			return mMat_Bar[i];
		}
		
		return null;
	}
	
	/// <summary>
	/// Leaves vAngle unchanged until three reels have stopped or when the reels already give
	/// mSlot.Prize; otherwise it searches this reel's stops for one that does.
	/// </summary>
	private Vector3 GetMatchPrizeAngle(Vector3 vAngle)
	{
		// 3個bar都停住後才會進入判斷
		if (mSlot.StopCount < 3)
		{
			return vAngle;
		}

		rFlowerBarPic tBarPic = new rFlowerBarPic();
		rFlowerBarPic tABarPic = new rFlowerBarPic();
		rFlowerBarPic tBBarPic = new rFlowerBarPic();

		eFlowerPrize tPrize = eFlowerPrize.ZERO;
		eFlowerPrize tAPrize = eFlowerPrize.ZERO;
		
		// This reel's pictures come from the candidate angle and fill its own argument slot; the
		// other two reels are read from their current rotation, so they must already be snapped.
		switch (mBarID)
		{
			case 1:
				tBarPic = GetBarPic(vAngle);
				tABarPic = mSlot.FBarII.GetBarPic();
				tBBarPic = mSlot.FBarIII.GetBarPic();
				break;
			case 2:
				tBarPic = mSlot.FBarI.GetBarPic();
				tABarPic = GetBarPic(vAngle);
				tBBarPic = mSlot.FBarIII.GetBarPic();
				break;
			case 3:
				tBarPic = mSlot.FBarI.GetBarPic();
				tABarPic = mSlot.FBarII.GetBarPic();
				tBBarPic = GetBarPic(vAngle);
				break;
		}

		tPrize = mSlot.GetPrize(tBarPic, tABarPic, tBBarPic);
		// Accepted without correction: an exact match, a ZERO result when Bar is wanted, or REPLAY
		// against REPLAY in either JC mode.
		if (mSlot.Prize == tPrize)
		{
			return vAngle;
		}
		if(mSlot.Prize == eFlowerPrize.Bar)
		{
			if(tPrize == eFlowerPrize.ZERO || (int)tPrize == 0)
			{
				return vAngle;
			}
		}

		if (Slot.NowMode == eFlowerGameKind.FGMKind_JaCinBonus || Slot.NowMode == eFlowerGameKind.FGMKind_BigBonusJC)
		{
			if( mSlot.Prize == eFlowerPrize.REPLAY && tPrize == eFlowerPrize.REPLAY )
			{
				return vAngle;
			}
		}

		GameInfo.DebugMsg("開始校正獎項");

		// Remembers the last stop that yields ZERO, used only when no stop yields the wanted
		// prize.
		bool tSetTrue = false;
		Vector3 tTmpAngle = Vector3.zero;
		// tBarPic, tABarPic and tBBarPic hold reels I, II and III in GetPrize's order; each branch
		// below replaces this reel's entry with the pictures at each stop position in turn.
		for (int i = 1; i < Const_Flower.MAX_BARPIC + 1; i++)
		{
			switch (mBarID)
			{
			case 1:
				tBarPic = GetBarPic(Const_Flower.FLOWERBARLIST[mBarID, i].Angle);
				tAPrize = mSlot.GetPrize(tBarPic, tABarPic, tBBarPic);
				break;
			case 2:
				tABarPic = GetBarPic(Const_Flower.FLOWERBARLIST[mBarID, i].Angle);
				tAPrize = mSlot.GetPrize(tBarPic, tABarPic, tBBarPic);
				break;
			case 3:
				tBBarPic = GetBarPic(Const_Flower.FLOWERBARLIST[mBarID, i].Angle);
				tAPrize = mSlot.GetPrize(tBarPic, tABarPic, tBBarPic);
				break;
			}

			if (tAPrize == eFlowerPrize.ZERO)
			{
				tSetTrue = true;
				tTmpAngle = Const_Flower.FLOWERBARLIST[mBarID, i].Angle;
			}

			if (mSlot.Prize != tAPrize)
			{
				continue;
			}

			// The first stop in table order that gives mSlot.Prize wins, so earlier positions take
			// priority.
			return Const_Flower.FLOWERBARLIST[mBarID, i].Angle;
		}

		GameInfo.DebugMsg("校正獎項失敗 正確獎項 -> " + mSlot.Prize);

		// Fallback order is a losing stop if one was found, else the snapped angle even though its
		// prize differs.
		if (tSetTrue)
		{
			return tTmpAngle;
		}

		return vAngle;
	}

	/// <summary>
	/// Picks the nearest table stop by truncated Euler distance; only a strictly larger distance is
	/// skipped, so ties go to the later index, e.g. distance 3 at both positions 4 and 5 gives 5.
	/// </summary>
	private Vector3 GetNearAngle(Vector3 vAngle)
	{
		int tIndex = 0;
		float tDistans = 1000f;
		float tNowDistans = 0f;

		if (mBarID == 0)
		{
			GameInfo.DebugMsg(gameObject.name + " GetNearAngle err!");
			return Const_Flower.FLOWERBARLIST[mBarID, 1].Angle;
		}

		for (int i = 1; i < Const_Flower.MAX_BARPIC + 1; i++)
		{
			tNowDistans = (int)Vector3.Distance(Const_Flower.FLOWERBARLIST[mBarID, i].Angle, vAngle);
			if (tDistans < tNowDistans)
			{
				continue;
			}

			tDistans = tNowDistans;
			tIndex = i;
		}

		// tIndex stays 0 only if every stop is more than 1000 away.
		if (tIndex == 0)
		{
			GameInfo.DebugMsg(gameObject.name + " GetNearAngle err!");
			return Const_Flower.FLOWERBARLIST[mBarID, 1].Angle;
		}

		// 如果是BAR I要是沒有獎的話 要避開FLOWER1 && FLOWER2 的格子
		if (mBarID == 1)
		{
			if(mSlot.Prize == eFlowerPrize.ZERO || (int)mSlot.Prize == 0 || mSlot.Prize == eFlowerPrize.Bar)
			{
				rFlowerBarPic tBarPic = GetBarPic(Const_Flower.FLOWERBARLIST[mBarID, tIndex].Angle);
				if(tBarPic.Pic1 == eFlowerPic.FLOWER)
				{
					GameInfo.DebugMsg("當BarID = 1 且 Prize != FLOWER");
					return Const_Flower.FLOWERBARLIST[mBarID, 10].Angle;
				}
				else if(tBarPic.Pic2 == eFlowerPic.FLOWER)
				{
					GameInfo.DebugMsg("當BarID = 1 且 Prize != FLOWER");
					return Const_Flower.FLOWERBARLIST[mBarID, 10].Angle;
				}
				else if(tBarPic.Pic3 == eFlowerPic.FLOWER)
				{
					GameInfo.DebugMsg("當BarID = 1 且 Prize != FLOWER");
					return Const_Flower.FLOWERBARLIST[mBarID, 10].Angle;
				}
			}
		}

		return Const_Flower.FLOWERBARLIST[mBarID, tIndex].Angle;
	}

	/// <summary>
	/// Moves the stop so mPic lands on the row given by mLine; bonus prizes and JC modes use fixed
	/// or listed positions instead.
	/// </summary>
	private Vector3 GetAssignAngle(Vector3 vAngle)
	{
		// 如果是BarⅡ或BarⅢ且要停在FLOWER
		if (mBarID == 2 || mBarID == 3)
		{
			if (mPic == eFlowerPic.FLOWER)
			{
				return vAngle;
			}
		}

		int tIndex = 0;
		int tLine = 0;
		float tDistans = 1000f;
		float tDis = 0f;  
		float tTmpDis = 0f;

		if (mBarID == 0)
		{
			GameInfo.DebugMsg(gameObject.name + " GetAssignAngle err!");
			return vAngle;
		}

		// 這邊是中JC後讓BAR停在特定位置
		if( mSlot.Prize == eFlowerPrize.BIGBONUS )
		{
			if(mBarID == 1)
			{
				tIndex = 3;
			}
			else if(mBarID == 2)
			{
				tDis = (int)Vector3.Distance(Const_Flower.FLOWERBARLIST[mBarID, 3].Angle, vAngle);
				tTmpDis = (int)Vector3.Distance(Const_Flower.FLOWERBARLIST[mBarID, 12].Angle, vAngle);

				if(tDis < tTmpDis)
				{
					tIndex = 3;
				}
				else
				{
					tIndex = 12;
				}
			}
			else if(mBarID == 3)
			{
				tIndex = 3;
			}
			
			return Const_Flower.FLOWERBARLIST[mBarID, tIndex].Angle;
		}
		else if( mSlot.Prize == eFlowerPrize.REGUBONUS )
		{
			// REGUBONUS reads the position from a table indexed by the slot's ReguIndex and this
			// BarID.
			tIndex = Const_Flower.FLOWERREGUBONUS[Slot.ReguIndex,mBarID];
			return Const_Flower.FLOWERBARLIST[mBarID, tIndex].Angle;
		}
		else if (Slot.NowMode == eFlowerGameKind.FGMKind_JaCinBonus || Slot.NowMode == eFlowerGameKind.FGMKind_BigBonusJC)
		{
			vAngle = GetJCainAngle(vAngle);
			return vAngle;
		}
		else
		{
			//小獎
			for (int i = 1; i < Const_Flower.MAX_BARPIC + 1; i++)
			{
				if (mPic != Const_Flower.FLOWERBARLIST[mBarID, i].Kind)
				{
					continue;
				}
				
				tDis = (int)Vector3.Distance(Const_Flower.FLOWERBARLIST[mBarID, i].Angle, vAngle);
				if (tDistans < tDis)
				{
					continue;
				}
				
				if (mBarID == 1 && !BarIGetAngle(i))
				{
					GameInfo.DebugMsg("BarI 要停的位置有Flower Jump Out");
					continue;
				}
				
				tDistans = tDis;
				tIndex = i;
			}

			if (tIndex == 0)
			{
				GameInfo.DebugMsg(gameObject.name + " GetAssignAngle err!");
				return vAngle;
			}

			// GetBarPic shows position i+1 as Pic1, i as Pic2, i-1 as Pic3. Remainder 1 stops one
			// earlier so the target is Pic1, e.g. target 5 stops at 4; remainder 0 stops one later
			// so it is Pic3; remainder 2 keeps it as Pic2. Both ends wrap between 1 and
			// MAX_BARPIC.
			tLine = (int)Const_Flower.FLOWERLINE[mLine, mBarID] % 3;

			switch (tLine)
			{
			case 1:
				if (tIndex == 1)
				{
					tIndex = Const_Flower.MAX_BARPIC;
				}
				else
				{
					tIndex -= 1;
				}
				break;
			case 2:
				break;
			case 0:
				if (tIndex == Const_Flower.MAX_BARPIC)
				{
					tIndex = 1;
				}
				else
				{
					tIndex += 1;
				}
				break;
			}
		}
		return Const_Flower.FLOWERBARLIST[mBarID, tIndex].Angle;
	}
	
	private bool BarIGetAngle(int vIndex)
	{
		// Returns false when reel I, shifted by the same row rule as GetAssignAngle, would show
		// FLOWER in any row; JC modes and FLOWER1 or FLOWER2 prizes pass without the check.
		if (Slot.NowMode == eFlowerGameKind.FGMKind_JaCinBonus || Slot.NowMode == eFlowerGameKind.FGMKind_BigBonusJC)
		{
			return true;
		}
		
		if (Slot.Prize == eFlowerPrize.FLOWER1 || Slot.Prize == eFlowerPrize.FLOWER2)
		{
			return true;
		}
		
		int line = 0;
		
		line = (int)Const_Flower.FLOWERLINE[mLine, mBarID] % 3;
		
		switch (line)
		{
		case 1:
			if (vIndex == 1)
			{
				vIndex = Const_Flower.MAX_BARPIC;
			}
			else
			{
				vIndex -= 1;
			}
			break;
		case 2:
			break;
		case 0:
			if (vIndex == Const_Flower.MAX_BARPIC)
			{
				vIndex = 1;
			}
			else
			{
				vIndex += 1;
			}
			break;
		}
		
		rFlowerBarPic barpic = GetBarPic(Const_Flower.FLOWERBARLIST[mBarID, vIndex].Angle);
		if (barpic.Pic1 == eFlowerPic.FLOWER)
		{
			return false;
		}
		else if (barpic.Pic2 == eFlowerPic.FLOWER)
		{
			return false;
		}
		else if (barpic.Pic3 == eFlowerPic.FLOWER)
		{
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Nearest stop among this reel's listed JC positions, FLOWERJCAINBARI, II or III, with ties
	/// going to the later entry.
	/// </summary>
	private Vector3 GetJCainAngle(Vector3 vAngle)
	{
		int tIndex = 0;
		float tDistans = 1000f;  
		float tNowDistans = 0f; 

		if (mBarID == 1)
		{
			for (int i = 0; i < Const_Flower.FLOWERJCAINBARI.Length; i++)
			{
				tNowDistans = (int)Vector3.Distance(Const_Flower.FLOWERBARLIST[mBarID, Const_Flower.FLOWERJCAINBARI[i]].Angle, vAngle);
				
				if (tDistans < tNowDistans)
				{
					continue;
				}
				
				tDistans = tNowDistans;
				tIndex = Const_Flower.FLOWERJCAINBARI[i];
			}
		}

		if (mBarID == 2)
		{
			for (int i = 0; i < Const_Flower.FLOWERJCAINBARII.Length; i++)
			{
				tNowDistans = (int)Vector3.Distance(Const_Flower.FLOWERBARLIST[mBarID, Const_Flower.FLOWERJCAINBARII[i]].Angle, vAngle);
				
				if (tDistans < tNowDistans)
				{
					continue;
				}
				
				tDistans = tNowDistans;
				tIndex = Const_Flower.FLOWERJCAINBARII[i];
			}
		}

		if (mBarID == 3)
		{
			for (int i = 0; i < Const_Flower.FLOWERJCAINBARIII.Length; i++)
			{
				tNowDistans = (int)Vector3.Distance(Const_Flower.FLOWERBARLIST[mBarID, Const_Flower.FLOWERJCAINBARIII[i]].Angle, vAngle);
				
				if (tDistans < tNowDistans)
				{
					continue;
				}
				
				tDistans = tNowDistans;
				tIndex = Const_Flower.FLOWERJCAINBARIII[i];
			}
		}

		return Const_Flower.FLOWERBARLIST[mBarID, tIndex].Angle;
	}

	/// <summary>
	/// Finds the table position less than 1 unit from vAngle, since the int cast truncates, and
	/// returns its three visible pictures; no match returns a default rFlowerBarPic.
	/// </summary>
	public rFlowerBarPic GetBarPic(Vector3 vAngle)
	{
		rFlowerBarPic vBarPic = new rFlowerBarPic();
		
		int tDis = 0;

		if (mBarID == 0)
		{
			GameInfo.DebugMsg("BarID err!");
			return vBarPic;
		}

		for (int i = 1; i < Const_Flower.MAX_BARPIC + 1; i++)
		{
			tDis = (int)Vector3.Distance(vAngle, Const_Flower.FLOWERBARLIST[mBarID, i].Angle);

			if (tDis != 0)
			{
				continue;
			}

			// Position 1's previous neighbour is MAX_BARPIC, and MAX_BARPIC's next neighbour is 1.
			if (i == 1)
			{
				vBarPic.Pic1 = Const_Flower.FLOWERBARLIST[mBarID, i + 1].Kind;
				vBarPic.Pic2 = Const_Flower.FLOWERBARLIST[mBarID, i].Kind;
				vBarPic.Pic3 = Const_Flower.FLOWERBARLIST[mBarID, Const_Flower.MAX_BARPIC].Kind;
				return vBarPic;
			}
			else if (i == Const_Flower.MAX_BARPIC)
			{
				vBarPic.Pic1 = Const_Flower.FLOWERBARLIST[mBarID, 1].Kind;
				vBarPic.Pic2 = Const_Flower.FLOWERBARLIST[mBarID, i].Kind;
				vBarPic.Pic3 = Const_Flower.FLOWERBARLIST[mBarID, i - 1].Kind;
				return vBarPic;
			}
			else
			{
				vBarPic.Pic1 = Const_Flower.FLOWERBARLIST[mBarID, i + 1].Kind;
				vBarPic.Pic2 = Const_Flower.FLOWERBARLIST[mBarID, i].Kind;
				vBarPic.Pic3 = Const_Flower.FLOWERBARLIST[mBarID, i - 1].Kind;
				return vBarPic;
			}
		}

		GameInfo.DebugMsg("GetBarPic Distance != 0");
		return vBarPic;
	}

	/// <summary>
	/// Same lookup on the reel's current localEulerAngles, so it matches only after this reel has
	/// been snapped.
	/// </summary>
	public rFlowerBarPic GetBarPic()
	{
		rFlowerBarPic vBarPic = new rFlowerBarPic();

		int tDis = 0;

		if (mBarID == 0)
		{
			GameInfo.DebugMsg("BarID err!");
			return vBarPic;
		}

		for (int i = 1; i < Const_Flower.MAX_BARPIC + 1; i++)
		{
			tDis = (int)Vector3.Distance(transform.localEulerAngles, Const_Flower.FLOWERBARLIST[mBarID, i].Angle);

			if (tDis != 0)
			{
				continue;
			}

			if (i == 1)
			{
				vBarPic.Pic1 = Const_Flower.FLOWERBARLIST[mBarID, i + 1].Kind;
				vBarPic.Pic2 = Const_Flower.FLOWERBARLIST[mBarID, i].Kind;
				vBarPic.Pic3 = Const_Flower.FLOWERBARLIST[mBarID, Const_Flower.MAX_BARPIC].Kind;
				return vBarPic;
			}
			else if (i == Const_Flower.MAX_BARPIC)
			{
				vBarPic.Pic1 = Const_Flower.FLOWERBARLIST[mBarID, 1].Kind;
				vBarPic.Pic2 = Const_Flower.FLOWERBARLIST[mBarID, i].Kind;
				vBarPic.Pic3 = Const_Flower.FLOWERBARLIST[mBarID, i - 1].Kind;
				return vBarPic;
			}
			else
			{
				vBarPic.Pic1 = Const_Flower.FLOWERBARLIST[mBarID, i + 1].Kind;
				vBarPic.Pic2 = Const_Flower.FLOWERBARLIST[mBarID, i].Kind;
				vBarPic.Pic3 = Const_Flower.FLOWERBARLIST[mBarID, i - 1].Kind;
				return vBarPic;
			}
		}

		GameInfo.DebugMsg("GetBarPic Distance != 0");
		return vBarPic;
	}

	/// <summary>
	/// Lights positions on a darkened reel: every position for BIGBONUS, DFLOWER, MFLOWER and
	/// TFLOWER positions for REGUBONUS, else only 1-based vIndex. It then alternates with the
	/// all-dark set 16 times and restores the original materials.
	/// </summary>
	public IEnumerator Flicking(eFlowerPic vPic ,int vIndex)
	{
		if (mMat_Bar == null)
		{
			yield break;
		}

		// vBarAy1 receives the lit materials while vBarAy2 stays all dark; the last slot keeps the
		// template's first material in both.
		Material[] vBarAy1 = new Material[GetComponent<Renderer>().materials.Length];
		Material[] vBarAy2 = new Material[GetComponent<Renderer>().materials.Length];
		Material tTmpMat = null;
		
		GetComponent<Renderer>().materials = mDark_Bar;
		for (int i = 0; i < GetComponent<Renderer>().materials.Length; i++)
		{
			vBarAy1[i] = mDark_Bar[i];
			vBarAy2[i] = mDark_Bar[i];
		}

		// 大魔王獎項閃爍
		if(Slot.Prize == eFlowerPrize.BIGBONUS)
		{
			for (int j = 0; j < Const_Flower.MAX_BARPIC; j ++)
			{
				tTmpMat = GetMat(Const_Flower.FLOWERBARLIST[mBarID, j + 1].Mat + "h");
				vBarAy1[j] = tTmpMat;
			}
		}
		//　魔王獎項
		else if (Slot.Prize == eFlowerPrize.REGUBONUS)
		{
			for (int j = 0; j < Const_Flower.MAX_BARPIC; j ++)
			{
				if (Const_Flower.FLOWERBARLIST[mBarID, j + 1].Kind != eFlowerPic.DFLOWER &&
				    Const_Flower.FLOWERBARLIST[mBarID, j + 1].Kind != eFlowerPic.MFLOWER &&
				    Const_Flower.FLOWERBARLIST[mBarID, j + 1].Kind != eFlowerPic.TFLOWER)
				{
					continue;
				}

				tTmpMat = GetMat(Const_Flower.FLOWERBARLIST[mBarID, j + 1].Mat + "h");
				vBarAy1[j] = tTmpMat;
			}
		}
		else
		{
			tTmpMat = GetMat(Const_Flower.FLOWERBARLIST[mBarID, vIndex].Mat + "h");
			// vIndex is 1-based, so position vIndex sits in material slot vIndex-1.
			vBarAy1[vIndex-1] = tTmpMat;
		}

		for (int i = 0; i < 16; i ++)
		{
			GetComponent<Renderer>().materials = vBarAy1;
			yield return new WaitForSeconds(Const_Flower.SEC_FLICKER);
			GetComponent<Renderer>().materials = vBarAy2;
			yield return new WaitForSeconds(Const_Flower.SEC_FLICKER);
		}
		
		GetComponent<Renderer>().materials = mOrgin_Bar;
	}

	/// <summary>
	/// Lights every position whose Kind equals vPic; a missing "h" material leaves that slot dark.
	/// </summary>
	public IEnumerator Flicking(eFlowerPic vPic)
	{
		if (mMat_Bar == null)
		{
			yield break;
		}

		Material[] vBarAy1 = new Material[GetComponent<Renderer>().materials.Length];
		Material[] vBarAy2 = new Material[GetComponent<Renderer>().materials.Length];
		Material tTmpMat = null;

		GetComponent<Renderer>().materials = mDark_Bar;
		for (int i = 0; i < GetComponent<Renderer>().materials.Length; i++)
		{
			vBarAy1[i] = mDark_Bar[i];
			vBarAy2[i] = mDark_Bar[i];
		}

		// FLOWER on reels II and III lights nothing: both arrays are dark, so the reel stays dark
		// for the flicker time before restoring.
		if (vPic == eFlowerPic.FLOWER && mBarID != 1)
		{
			for (int i = 0; i < 16; i++)
			{
				GetComponent<Renderer>().materials = vBarAy1;
				yield return new WaitForSeconds(Const_Flower.SEC_FLICKER);
				GetComponent<Renderer>().materials = vBarAy2;
				yield return new WaitForSeconds(Const_Flower.SEC_FLICKER);
			}

			GetComponent<Renderer>().materials = mOrgin_Bar;
			yield break;
		}

		for (int i = 0; i < Const_Flower.MAX_BARPIC; i++)
		{
			if (Const_Flower.FLOWERBARLIST[mBarID, i + 1].Kind != vPic)
			{
				continue;
			}

			tTmpMat = GetMat(Const_Flower.FLOWERBARLIST[mBarID, i + 1].Mat + "h");
			if (tTmpMat == null)
			{
				continue;
			}

			vBarAy1[i] = tTmpMat;
		}
		
		for (int i = 0; i < 16; i ++)
		{
			GetComponent<Renderer>().materials = vBarAy1;
			yield return new WaitForSeconds(Const_Flower.SEC_FLICKER);
			GetComponent<Renderer>().materials = vBarAy2;
			yield return new WaitForSeconds(Const_Flower.SEC_FLICKER);
		}

		GetComponent<Renderer>().materials = mOrgin_Bar;
	}
}
