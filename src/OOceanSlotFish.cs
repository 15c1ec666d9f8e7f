/*
 * Drives one fish cell of a slot grid. It records a home position on wake, drops in from above it
 * through tweens, and plays a looping sprite animation chosen by fish kind and action (0 idle, 1
 * linked). Callers load a cell with ReStart or Info, then change its look with DoLink, DoExchange,
 * DoBack or DoIdle. A swap shrinks the fish and plays a one-shot twirl. Once the twirl passes
 * frame 13, Update switches the animation to mExchangeFishKind and grows the fish back, and
 * IsPlaying stays true until the twirl ends.
 */
using UnityEngine;
using System;

public class OOceanSlotFish : MonoBehaviour {

	// ---------------------------------------------------------------------------------------------


	const string
		mTwirl_AnimName				= "Twirl_a";

	const int
		mTwirl_Frames				= 26;


	// ------------------------------------------------------


	int
		mIndex;

	/// <summary>
	/// mIsTwirlHalf makes Update do the mid-twirl swap only once per twirl. mIsRemove is set by
	/// DoExchange and cleared by ReStart and SetFishInfo.
	/// </summary>
	bool
		mIsHeader,
		mIsLink,
		mIsPlaying,
		mIsRemove,
		mIsTwirlHalf;

	float
		mSpeed				= 0.2f;

	/// <summary>
	/// mExchangeFishKind is the kind actually drawn. SetFish makes it equal to mFishKind, and only
	/// DoExchange and DoBack make them differ. A value of -1 means nothing is drawn yet, which
	/// SetFishAnim skips.
	/// </summary>
	int
		mFishKind			= -1,
		mAction				= -1,
		mExchangeFishKind	= -1;


	// -------------------------


	public OOceanSlot
		mUI;

	/// <summary>
	/// Home position, read from the transform in Awake. MoveDown(int) tweens back to it and
	/// IsArrive compares against its y.
	/// </summary>
	public Vector3
		mLocPosition		= Vector3.zero;


	/// <summary>
	/// Sprite name prefixes indexed [fish kind][action]: column 0 is the idle loop and column 1 the
	/// linked loop.
	/// </summary>
	string[][]
		mFish_AnimName		= new string[][] {
			new string[] {								string.Empty,			string.Empty			},
			new string[] { "fish10_a",					"fish10_link_a"			},
			new string[] { "fish09_a",					"fish09_link_a"			},
			new string[] { "fish08_a",					"fish08_link_a"			},
			new string[] { "fish06_a",					"fish06_link_a"			},
			new string[] { "fish05_a",					"fish05_link_a"			},
			new string[] { "fish07_a",					"fish07_link_a"			},
			new string[] { "fish02_a",					"fish02_link_a"			},
			new string[] { "fish01_a",					"fish01_link_a"			},
			new string[] { "fish04_a",					"fish04_link_a"			},
		};

	/// <summary>
	/// Frames per second for the same [kind][action] slots as mFish_AnimName, fed to the sprite
	/// animation.
	/// </summary>
	byte[][]
		mFish_Frames		= new byte[][] {
			new byte[] { 0,			0				},
			new byte[] { 6,			5				},
			new byte[] { 30,		30				},
			new byte[] { 30,		15				},
			new byte[] { 30,		15				},
			new byte[] { 30,		15				},
			new byte[] { 30,		15				},
			new byte[] { 30,		15				},
			new byte[] { 30,		30				},
			new byte[] { 30,		30				},
		};



	GameObject
		mPanel_Light,
		mPanel_Fish,
		mPanel_Twirl;

    UISprite
		mFishSprite;

	UISpriteAnimation
		mAnim;

    UISprite
		mTwirlSprite;

	UISpriteAnimation
		mTwirlAnim;

    MeshRenderer
		mLightBarMesh;

    Material
		mLightBarMat;




	// ---------------------------------------------------------------------------------------------


	int Action {

		get {
			return mAction;
		}

		set {
			SetAction( value );
		}
	}


	public Material LightBarMat {

		get {
			return mLightBarMat;
		}

		set {
			SetLightBarMat( value );
		}
	}


	public int Index {

		get {
			return mIndex;
		}

		set {
			SetIndex( value );
		}
	}


	public bool IsLink {

		get {
			return mIsLink;
		}

		set {
			SetIsLink( value );
		}
	}


	public rFishInfo Info {

		get {
			return GetFishInfo();
		}

		set {
			SetFishInfo( value );
		}
	}


	public bool IsRemove {

		get {
			return mIsRemove;
		}

		set {
			mIsRemove = value;
		}
	}


	public bool IsPlaying {

		get {
			return mIsPlaying;
		}
	}

	public bool IsHeader {

		get {
			return mIsHeader;
		}
	}




	// ---------------------------------------------------------------------------------------------


	void Awake() {
		
		mLocPosition			= transform.localPosition;		

		mPanel_Light			= transform.Find( "Ocean_light" ).gameObject;
		mPanel_Fish				= transform.Find( "Fish" ).gameObject;
		mPanel_Twirl			= transform.Find( "Twirl" ).gameObject;


		mLightBarMesh			= transform.FindChild( "Ocean_light" ).GetComponent<MeshRenderer>();


		if( mPanel_Fish != null ) {
			mFishSprite			= mPanel_Fish.GetComponent<UISprite>();
			mAnim				= mPanel_Fish.GetComponent<UISpriteAnimation>();
		}

		if( mPanel_Twirl != null ) {
			mTwirlSprite		= mPanel_Twirl.GetComponent<UISprite>();
			mTwirlAnim			= mPanel_Twirl.GetComponent<UISpriteAnimation>();
		}


		// The light panel starts hidden, and only an action other than 0 brings it back.
		HideLink();
	}


	void Start() {
	}


	void Update() {

		// When the one-shot twirl stops, IsPlaying drops to false, which tells callers the swap
		// has finished.
		if( ! mTwirlAnim.isPlaying ) {

			if( mIsPlaying ) {
				mIsPlaying = false;
			}
		}
		else {

			if( mIsTwirlHalf ) {
				return;
			}

			// The twirl has 26 frames at 26 fps, so frame 13 is its midpoint, about half a second
			// in. The fish was shrunk to 0 over 0.3 s when the twirl began, so the new kind is put
			// in while it is invisible, and then it grows back to full size over 0.5 s.
			if( mTwirlAnim.Index < 13 ) {
				return;
			}


			Scale( 1.0f, 0.5f );
			SetFishAnim();
			
			mIsTwirlHalf = true;
		}
	}


	public void Free() {

        mPanel_Light       = null;
        mPanel_Fish        = null;
        mLightBarMesh      = null;
        mLightBarMat       = null;
		mPanel_Twirl	   = null;
	}
        



    void SetLightBarMat( Material vMat ) {
        
        mLightBarMat		= vMat;

        if( mLightBarMesh != null ) {
            mLightBarMesh.material = mLightBarMat;
        }
    }

	


    void ShowLink() {		

		// The light is shown and hidden by position rather than by deactivating it: at 0 it sits
		// on the fish, and at y 2500 it is moved away from the cell.
		mPanel_Light.transform.localPosition = new Vector3( 0.0f, 0.0f, 0.0f );
	}


	void HideLink() {
		
		mPanel_Light.transform.localPosition = new Vector3( 0.0f, 2500.0f, 0.0f );
	}


	void ShowTwirl() {
		
		mPanel_Twirl.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
	}


	public void HideTwirl() {

		// Hidden by zero scale. Nothing in this class hides it again after a twirl, so the method
		// is public.
		mPanel_Twirl.transform.localScale = new Vector3( 0.0f, 0.0f, 0.0f );
	}




	// ---------------------------------------------------------------------------------------------


	public void ReStart( int vFishKind ) {

		float x						= mLocPosition.x;
		float y						= mLocPosition.y;
		float z						= mLocPosition.z;
		
		// Starts 600 units above home so that MoveDown(int) can tween it down into place.
		transform.localPosition		= new Vector3( x, y + 600.0f, z );


		mPanel_Fish.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );


		SetFish( vFishKind, 0 );
		mIsPlaying					= false;
		mIsRemove					= false;

		ShowLight();
	}


	public void MoveDown( int vCount ) {

        // The duration is mSpeed * count, so counts 1 and 2 both take 0.4 s and a count of 3 takes
        // 0.6 s.
        if( vCount == 1 ) {

            vCount          = 2;
        }

		TweenPosition.Begin( gameObject, mSpeed * vCount, new Vector3( mLocPosition.x, mLocPosition.y, mLocPosition.z ) );
	}


	public void MoveDown( float vSpeed, float vMovY ) {

		// Only a cell resting exactly at home y starts this drop, so a cell that is already moving
		// or displaced is left alone.
		if( transform.localPosition.y != mLocPosition.y ) {
			return;
		}

		TweenPosition.Begin(gameObject, vSpeed, new Vector3(transform.localPosition.x, transform.localPosition.y - vMovY, transform.localPosition.z));
	}


	public void Scale( float vScale ) {

		Scale( vScale, 0.3f );
	}


	void Scale( float vScale, float vSpeed ) {

		TweenScale.Begin( mPanel_Fish, vSpeed, new Vector3( vScale, vScale, vScale ) );
	}


	public bool IsArrive() {

		float
			y		= transform.localPosition.y;
	
		// Uses <= so that a cell sitting at or below home also counts as arrived.
		if( y <= mLocPosition.y ) {
			return true;	
		}

		return false;
	}
	



	// --------------------------


	public void SetFish( int vFishKind, int vAction ) {

		mFishKind			= vFishKind;
		mExchangeFishKind	= mFishKind;

		// Setting Action runs SetAction, so action 0 here also hides the light panel and clears
		// the link flag.
		Action				= vAction;

		SetFishAnim();
	}




	public void SetFishAnim() {

		if( mExchangeFishKind < 0 ) {
			return;
		}

		
		// Action indexes the second dimension and so must be 0 or 1. Appending "00" names the
		// first frame of the prefix sequence.
		mFishSprite.atlas			= mUI.mFish_Atlas[ mExchangeFishKind, Action ];
		mFishSprite.spriteName		= mFish_AnimName[ mExchangeFishKind ][ Action ] + "00";

		mAnim.framesPerSecond		= mFish_Frames[ mExchangeFishKind ][ Action ];
		mAnim.namePrefix			= mFish_AnimName[ mExchangeFishKind ][ Action ];
		mAnim.loop					= true;
		mAnim.Play();
    }


	void SetAction( int vAction ) {

		mAction					= vAction;

		if( mAction == 0 ) {
			
			HideLink();
			IsLink				= false;
		}
		else {
			ShowLink();
		}
	}




	void SetIndex( int vIndex ) {

		mIndex						= vIndex;

		// Indices 4, 8, 12, 16 and 20 are headers. DoLink never darkens a header, and DoExchange
		// and DoBack leave its fish unchanged.
		switch( mIndex ) {

		case 4		:
		case 8		:
		case 12		:
		case 16		:
		case 20		:
			mIsHeader				= true;
			break;

		default		:
			mIsHeader				= false;
			break;
		}
	}




	void SetIsLink( bool vLink ) {
			
		mIsLink						= vLink;
	}




	// ---------------------------------------------------------------------------------------------


	public void DoLink() {
		
		// An unlinked non-header cell is greyed out. A linked cell is brightened and switched to
		// the linked loop, which also shows the light panel.
		if( ! IsLink ) {

			if( ! mIsHeader ) {
				ShowDark();
			}
			
			return;
		}


		ShowLight();

		
		Action = 1;
		SetFishAnim();
	}


	public void DoIdle() {

		Action						= 0;
		SetFishAnim();

		mIsPlaying					= false;
	}


	public void DoExchange( int vFishKind ) {

		if( mIsHeader ) {
			return;
		}


		// These flags are set before the kind check, so every non-header cell gets them even when
		// no swap follows.
		IsLink						= true;

		mIsRemove					= true;




		// 돌핀만 Swap.
		if( mFishKind != 1 ) {
			return;
		}


		// No twirl is played when the requested kind is already shown, for example on a repeated
		// DoExchange with the same value.
		if( mExchangeFishKind == vFishKind ) {
			return;
		}


		mExchangeFishKind			= vFishKind;

		Scale( 0.0f, 0.3f );
		PlayTwirlAnim();
	}




	public void DoBack() {
		
		// The link is cleared before the header check, so headers lose it too.
		IsLink						= false;

		if( mIsHeader ) {
			return;
		}



		// 돌핀만 Swap.
		if( mFishKind != 1 ) {
			DoIdle();

			return;
		}



		// 최초 상황 스킵
		if( mExchangeFishKind == 1 ) {
			HideLink();

			return;
		}

		mExchangeFishKind = mFishKind;

		// Action 0 hides the light now. Update redraws at the twirl midpoint with the restored
		// kind and the idle loop.
		Action = 0;
		Scale( 0.0f, 0.3f );
		PlayTwirlAnim();
	}


	void PlayTwirlAnim() {

		ShowTwirl();

		mTwirlSprite.atlas			= mUI.mTwirl_Atlas;
		mTwirlSprite.spriteName		= "Twirl_a00";

		mTwirlAnim.framesPerSecond	= mTwirl_Frames;
		mTwirlAnim.namePrefix		= mTwirl_AnimName;
		mTwirlAnim.loop				= false;

		// Reset so that Update performs the mid-twirl swap for this new twirl.
		mIsTwirlHalf				= false;
		mIsPlaying					= true;

		mTwirlAnim.Play();
	}




	// ---------------------------------------------------------------------------------------------


	rFishInfo GetFishInfo() {

		rFishInfo
			lInfo			= new rFishInfo();

		
		lInfo.FishKind		= mFishKind;
		lInfo.Action		= mAction;

		// Records the live position rather than home, so a cell in mid-drop is stored where it is.
		lInfo.LocPosition	= transform.localPosition;


		return lInfo;
	}




	void SetFishInfo( rFishInfo vInfo ) {

		transform.localPosition = vInfo.LocPosition;


		// SetFish resets mExchangeFishKind to the stored kind, so a swapped look is not carried
		// over through Info.
		SetFish( vInfo.FishKind, vInfo.Action );
		
		mIsRemove = false;


		// Restores full size in case a twirl left the fish shrunk.
		mPanel_Fish.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
	}

	

	

	// ---------------------------------------------------------------------------------------------

	
	public void ShowDark() {

        mFishSprite.color		= Color.gray;
	}


	public void ShowLight() {

        mFishSprite.color		= Color.white;
	}

	




	public void ShowBack() {
        
        // Snaps to home without a tween.
        transform.localPosition	= mLocPosition;
	}
}
