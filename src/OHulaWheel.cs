/*
 * Animates one spinning reel of a slot machine whose mesh carries eleven picture materials.
 * InitSet fills mWheelVal with picture values and gives the mesh the matching materials. After
 * that, Update runs TickWheel each frame, which steps through a stage machine held in mWheelStage
 * and started from outside through WheelStage. Stage 2 spins until the shared slot reports a stop,
 * 5 coasts for a delay set by the wheel index, 6 paints the prize, and 7 eases to rest. Progress
 * is kept in mWheelPos, measured in faces, where one face is 360/11 degrees.
 */
using UnityEngine;

public class OHulaWheel : MonoBehaviour {

	protected TUI_Base		mUI;
	private	GameObject		mSlotWheel;
	private	Transform		mWheelTransform;
	private MeshRenderer	mWheelMesh;
	private	Material[]		mResultMat;
	private byte[]			mWheelVal;	
	private Quaternion		mQuate;


	private const int		MAX_MatPic = 11;
	private const int		MAX_Prize = 10;
	private const float		MAX_MatNum = ( float )MAX_MatPic;
	
	private	float			mAct;
	private	int				mIndex = -1	;//휠식별
	private	int				mMemPos;
	private int				mShowPos = -1;
	private byte			mWheelStage;
	/// <summary>
	/// Position in faces; wrapped back by 11 once it passes 11.
	/// </summary>
	private float			mWheelPos;
	private float			mOldWheelPos;
	private byte			mOldResult;

	////////////////////////////////////////////////////////////////////
	// 함수들

	public TUI_HulaSlot BaseUI{ get{ return (TUI_HulaSlot)mUI; } }

	public byte WheelStage{ get{ return mWheelStage; } set{ mWheelStage = value; } }


	protected void Awake()
	{
		mUI = GameInfo.UIMgr.GetUI( eUI.HulaSlot );
	}

	protected void Start ()
	{
		
	}
	
	public void InitSet( int vIdx )
	{
		mIndex = vIdx;
		mSlotWheel = gameObject;
		mWheelTransform = mSlotWheel.transform;
		mWheelMesh		= mSlotWheel.GetComponent< MeshRenderer >();

		mWheelVal	= new byte[ MAX_MatPic ];
		mResultMat	= new Material[ MAX_MatPic ];

		// This wheel's starting prize picture; RandomSlotNdx places it two faces ahead of the
		// current position.
		mOldResult = BaseUI.Slot.mSlotNormal.mInitPrzPic[vIdx];

		//랜덤 슬롯 인덱스 구함
		RandomSlotNdx( mOldResult );

		//휠용 매터리얼 세팅
		for( int i = 0; i < MAX_MatPic; i++ )
		{
			mResultMat[ i ] = GetFruitMat( mWheelVal[ i ] );
		}
		mWheelMesh.materials = mResultMat;
		mQuate = Quaternion.identity;			
	}
	

	// Update is called once per frame
	protected void Update () 
	{
		// Nothing moves until the shared slot has finished initialising.
		if( BaseUI == null || BaseUI.Slot == null || BaseUI.Slot.IsInitFinish == false )
		{
			return; 
		}
		TickWheel( Time.deltaTime );
	}
	//랜덤함수
	void RandomSlotNdx( byte Rv = 0)
	{		
		for( int i = 0; i< MAX_MatPic; i++ )
		{
			mWheelVal[ i ]	= 0;
		}
		
		int rndIndex, realIndex;

		//남아있는 특별이닷
		if( 0 != Rv )
		{
			realIndex		= ( (int)mWheelPos + 2) % MAX_MatPic;
			mWheelVal[ realIndex ]	= Rv;
		}

		// Each value 1..11 except Rv goes to the first empty face, probing forward from a random
		// start in 0..9; e.g. start 9 with faces 9 and 10 taken lands on face 0.
		for( int i = 0; i< MAX_MatPic; i++ )
		{
			if( 0 != Rv && i + 1 == Rv )
			{
				continue;
			}
			rndIndex = Random.Range( 0, MAX_Prize );
			for( int j = 0; j < MAX_MatPic; j++ )
			{
				realIndex = ( rndIndex + j ) % MAX_MatPic;
				if( 0 == mWheelVal[ realIndex ] )
				{
					mWheelVal[  realIndex ] = (byte)( i + 1);
					break;
				}
			}
		}
	}
	
	//휠 구르르 돌고					
	void TickWheel ( float deltaTime)
	{
		if( WheelStage == 0 )
		{
		}
		else if( WheelStage == 1)//초기화
		{	
			mAct	= 0f;
			mShowPos = 0;
			mWheelStage = 2;
			//랜덤 슬롯 인덱스 구함
			RandomSlotNdx( mOldResult );
			//휠용 매터리얼 세팅
			for( int i = 0; i < MAX_MatPic; i++ )
			{
				mResultMat[ i ] = GetFruitMat( mWheelVal[ i ] );
			}
			mWheelMesh.materials = mResultMat;

		}
		else if( WheelStage == 2)// 공회전
		{	
			mAct += deltaTime;
			if( mAct <= 0.5f )
			{
				// Ramp-up: speed is 11·t² faces/s, so it reaches 2.75 at 0.5 s, then jumps to a
				// constant 11 faces/s (one turn per second).
				mWheelPos += MAX_MatNum * Mathf.Pow( mAct, 2f) * deltaTime;
			}
			else
			{
				mWheelPos += MAX_MatNum * deltaTime;
			}

			//정지 프로토콜 받으면 멈춰라
			if( mAct >= 0.5f && GetSendRev() == Const_Hula.SectionState.ESS_StopRecv &&
				(int)mWheelPos != (int)mOldWheelPos && BaseUI.Slot.bIsSpecialMode == false )
			{
				//멈출 위치는 버림 처리				
				mWheelPos = ( int )mWheelPos;
				// Stop delay grows with the wheel index, so wheels halt in turn: index 0 waits 0.3
				// s, index 14 waits about 1.83 s.
				mAct = 0.3f + mIndex*1.2f / MAX_MatNum;

				mWheelStage = 5;
			}	
		}
		else if( mWheelStage == 3)//보너스모드 넘어가기
		{
			mAct	= 0f;
			mWheelStage = 5;
		}
		else if( WheelStage == 5 )
		{

			mAct -= deltaTime;
			
			mWheelPos += MAX_MatNum * deltaTime;

			// Coasts at full speed and stops only after the delay runs out and the whole-face
			// index changes this frame.
			if( mAct <= 0f && (int)mWheelPos != (int)mOldWheelPos )
			{
				mMemPos = (int)mWheelPos;
				mWheelStage = 6;
			}
		}
		else if( WheelStage == 6 )
		{
			mAct	= 0f;
			mWheelStage = 7;


			//당첨 쉐입변경
			mShowPos = ( mMemPos + 4 )%MAX_MatPic;
			
			byte idx = GetPrizeResult();
			// Unity's materials getter returns a copy, so the edited array must be assigned back.
			mResultMat = mWheelMesh.materials;
			mResultMat[ mShowPos ] = GetFruitMat( idx );
			
			byte beDelete = mWheelVal[ (mMemPos + 2)%MAX_MatPic ];
			byte pickPic  = 0;
			// Face three ahead gets a random picture 1..11 that differs from the face two ahead.
			byte ranNdx = (byte)Random.Range( 0, MAX_MatPic );
			for( int i = 0; i < MAX_MatPic; i++ )
			{
				pickPic = (byte)((ranNdx + i)%MAX_MatPic + 1);
				if( pickPic == beDelete || pickPic == beDelete)
				{
					continue;
				}
				else
				{
					int showPos = ( mMemPos + 3 )%MAX_MatPic;
					mResultMat[ showPos ] = GetFruitMat( pickPic );
					break;
				}
			}
			
			mWheelMesh.materials = mResultMat;
		}
		else if( WheelStage == 7 )
		{
			mAct += deltaTime * 2f;
			if( mAct >= 1.0f )
			{
				mAct = 1f;
			}
			// mAct reaches 1 in 0.5 s, and the square root makes the wheel slow as it lands
			// exactly two faces on; e.g. mAct 0.25 gives +1.
			mWheelPos = mMemPos + Mathf.Pow( mAct, 0.5f ) * 2f;
			
			if( mAct >= 1.0f )
			{
				// The stop sound plays unless the slot was force-stopped; wheel 14 always plays
				// it.
				if( BaseUI.Slot.bForcedStop == 0 || mIndex == 14 )
				{
					BaseUI.Slot.mAud_WheelStop.Play();
				}
				mAct = 0f;
				WheelStage = 0;
				mMemPos = (int)mWheelPos;
				mWheelPos = mMemPos;
				// Kept so that the next reshuffle in stage 1 puts this result back on the wheel.
				mOldResult = GetPrizeResult();
			}
		}
		else if( WheelStage == 8 )
		{
			//reset rotate
			float resetTime = 0.1f;
			mAct += deltaTime;
			// Stages 8 and 9 nudge the wheel forward, then back, and finally snap it to mMemPos.
			mWheelPos += 0.2f * deltaTime;//원위치로
			
			if( mAct > resetTime ) 
			{	
				mAct = 0f;
				WheelStage = 9;
			}
		}
		else if( WheelStage == 9 )
		{
			float resetTime = 0.1f;
			mAct += deltaTime;
			mWheelPos -= 0.5f * deltaTime;//원위치로
			
			if( mAct > resetTime )
			{
				mAct = 0f;
				WheelStage = 0;
				mWheelPos = Mathf.Ceil( mWheelPos );
				mWheelPos = mMemPos;
				mOldResult = GetPrizeResult();
			}
		}
		
		

		if(  mWheelPos > MAX_MatNum )
		{
			mWheelPos -= MAX_MatNum;
		}
		
		mQuate.eulerAngles = new Vector3( -90 + mWheelPos *360f / MAX_MatNum, 180f, 180f );
		mWheelTransform.rotation = mQuate;
		
		mOldWheelPos = mWheelPos;	
	}


	Material GetFruitMat( byte vValue)
	{
		//fruit2 섞지 말것
		if( vValue > MAX_Prize || vValue == 0 )
		{
			// Value 0 or any value above 10 uses material 8; other values map to material value-1.
			return BaseUI.Slot.BaseMat_O[ 8 ];
		}
		else
		{
			return BaseUI.Slot.BaseMat_O[ (int)vValue-1 ];
		}
	}

	Const_Hula.SectionState GetSendRev()
	{
		return BaseUI.Slot.SendandRcv;
	}

	byte GetPrizeResult()
	{
		if( BaseUI.Slot.bIsSpecialMode == true )
		{
			// In special mode, indices 1–3, 6–8 and 11–13 always give prize 1.
			if( mIndex >= 1 && mIndex <= 3 )
			{
				return 1;
			}
			if( mIndex >= 6 && mIndex <= 8 )
			{
				return 1;
			}
			if( mIndex >= 11 && mIndex <= 13 )
			{
				return 1;
			}
			return BaseUI.Slot.PrizeResult.Lottery[ mIndex ];
		}
		return BaseUI.Slot.PrizeResult.Lottery[ mIndex ];
	}

	public void SetSPResult()
	{
		// Needs mShowPos to be set first by stage 1; before that it is -1.
		mOldResult = GetPrizeResult();
		mResultMat = mWheelMesh.materials;
		mResultMat[ mShowPos ] = GetFruitMat( mOldResult );
		mWheelMesh.materials = mResultMat;
	}
}
