/*
 * Holds the shared client-side base for slot machine tables, plus plain records for table data,
 * per-slot totals, auto-stop settings and a seated player. Concrete slots implement the abstract
 * check, action, send and receive members. The base drives them by calling DoBalance and then
 * DoAutoRun on every frame. Most properties route writes through virtual setters, so a subclass
 * override runs on each assignment. Leaving follows a fixed path: DoQuit picks a dialog, its
 * buttons call Send_Quit or Send_Keep, and the server reply lands in Rcv_Quit or Rcv_Keep, which
 * shows a settlement screen or returns to the lobby.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LanmeLor;
using LanmeLor.Memory;
using UnityEngine;

/// <summary>
/// Plain record of a table's registration, owner and save timing, with no behaviour of its own.
/// </summary>
public class TBaseInfo
{
	public ushort RegID;
	public ushort TableID;
    public double DeadLine;
    public int PlayerID;
    public WideChar16 NickName;
    public Byte Status;
    public double SaveTime;

    public WideChar64 FBID;
    public Byte HeadID;
}

public class TBaseSlotInfo
{
    public int Cycle;
    public int MoneyIn;
    public int MoneyOut;
}

/// <summary>
/// Each limit flag is paired with a count for cycles, coins or bonuses, and all start disabled at
/// zero.
/// </summary>
public class TBaseSlotAutoStop
{
	public bool Cyclelimit = false;
	public int CycleTime = 0;
	public bool Coinlimit = false;
	public int CoinTime = 0;
	public bool Bonuslimit = false;
	public int BonusTime = 0;
	public bool Lottory = false;
	public bool LottoryGet = false;
}

/// <summary>
/// State fields are private and exposed through properties, while game rules come from the abstract
/// members a subclass must supply.
/// </summary>
public abstract class OBaseSlot : MonoBehaviour
{
    protected TUI_Base mUI;
    
	private OShake mShake;
	
	/// <summary>
	/// While true, Rcv_Quit and Rcv_Keep expect an extra double at the end of the server message.
	/// Rcv_Quit clears it.
	/// </summary>
	private bool mIsActivity = false;
	/// <summary>
	/// Holds the value mIsAuto had just before the latest assignment through IsAuto.
	/// </summary>
	private bool mIsPreAuto = false;
	private bool mIsAuto = false;
	private bool mIsAutoItem = false;
	/// <summary>
	/// Set when DoQuit opens a dialog and cleared only by Button_Back.
	/// </summary>
	private bool mIsReadyQuit = false;	
	/// <summary>
	/// Set by Rcv_Quit and never cleared here, so any later DoQuit call returns at once.
	/// </summary>
	private bool mIsQuit = false;
	private bool mIsPlayedGame = false;
	
	private long mStartTick = 0;
	
	private ushort mRegID;
	private ushort mTableID;
	
	/// <summary>
	/// When false, DoQuit offers only quitting or going back, skipping the phone, VIP and keep
	/// branches.
	/// </summary>
	protected bool mIsCanKeep = true;
	
	private float mSpeed = 500;
	
	private ushort mBaseBet = 1;
	private int mBetRate = 0;
	/// <summary>
	/// Passed to Send_ChangeCoin, and used as a format argument in DoRate's shop message when
	/// positive.
	/// </summary>
	private int mLimitMoney = 0;
	private ushort mLuckHp = 0;
	
	private int mMoney = 0;
	private int mCoin = 0;
	
	private int mCycle = 0;
	private int mTotalCycle = 0;
	private int mBonusCount = 0;
	private int mBonusMoney = 0;
	private int mCoinIn = 0;
	private int mCoinOut = 0;
	
	private string mShopIntroduction = String.Empty;
	
	private int mCycleTime = 0;
	private int mCoinTime = 0;
	private int mBonusTime = 0;
	
    private ushort mExchengRate = 1;
    
    /// <summary>
    /// The base never assigns this, so it stays null unless a subclass fills it.
    /// </summary>
    protected TBaseSlotInfo[] mSlotInfo;
	protected TBaseSlotAutoStop mSlotAutoStop;
	
	private bool mIsOpenAuto = false;
	private List<string> mDebugRecordList;

    public bool IsActivity
    {
        get { return mIsActivity; }
        set { SetIsActivity(value); }
    }

    public bool IsPreAuto
    {
        get { return mIsPreAuto; }
    }

    public bool IsAuto
    {
        get { return mIsAuto; }
        set { SetIsAuto(value); }
    }

    public bool IsAutoItem
    {
        get { return mIsAutoItem; }
        set { mIsAutoItem = value; }
    }

    public bool IsReadyQuit
    {
        get { return mIsReadyQuit; }
        set { mIsReadyQuit = value; }
    }

    public bool IsPlayedGame
    {
        get { return mIsPlayedGame; }
        set { mIsPlayedGame = value; }
    }

    /// <summary>
    /// Calls the abstract GetIsBonus on every read, with no caching.
    /// </summary>
    public bool IsBonus
    {
		get { return GetIsBonus(); }
    }

	public bool IsOpenAuto
	{
		get { return mIsOpenAuto; }
		set { mIsOpenAuto = value; }
	}

    public float Speed
    {
        get { return mSpeed; }
        set { SetSpeed(value); }
	}

    public long StartTick
    {
        get { return mStartTick; }
        set { mStartTick = value; }
    }

    public ushort RegID
    {
        get { return mRegID; }
        set { SetRegID(value); }
	}

    public ushort TableID
    {
        get { return mTableID; }
        set { SetTableID(value); }
	}

    public ushort BaseBet
    {
        get { return mBaseBet; }
        set { mBaseBet = value; }
    }

    public int BetRate
    {
        get { return mBetRate; }
        set { mBetRate = value; }
    }

    public int LimitMoney
    {
        get { return mLimitMoney; }
        set { mLimitMoney = value; }
    }

    public ushort LuckHp
    {
        get { return mLuckHp; }
        set { SetLuckHp(value); }
    }

    public int Money
    {
        get { return mMoney; }
        set { SetMoney(value); }
    }

    public int Coin
    {
        get { return mCoin; }
        set { SetCoin(value); }
    }

    public int Cycle
    {
        get { return mCycle; }
        set { SetCycle(value); }
    }

    public int TotalCycle
    {
        get { return mTotalCycle; }
        set { SetTotalCycle(value); }
    }

    public int BonusCount
    {
        get { return mBonusCount; }
        set { SetBonusCount(value); }
    }

    public int BonusMoney
    {
        get { return mBonusMoney; }
        set { SetBonusMoney(value); }
    }

    public int CoinIn
    {
        get { return mCoinIn; }
        set { SetCoinIn(value); }
    }

    public int CoinOut
    {
        get { return mCoinOut; }
        set { SetCoinOut(value); }
	}

    public string ShopIntroduction
	{
		get { return mShopIntroduction; }
		set { SetShopIntroduction(value); }
	}

    public int CycleTime
    {
        get { return mCycleTime; }
        set { SetCycleTime(value); }
    }

    public int CoinTime
    {
        get { return mCoinTime; }
        set { SetCoinTime(value); }
    }

    public int BonusTime
    {
        get { return mBonusTime; }
        set { SetBonusTime(value); }
    }

    public ushort ExchengRate
    {
        get { return mExchengRate; }
        set { SetExchengRate(value); }
	}
	
	
	public List<string> DebugRecordList
	{
		get { return mDebugRecordList; }
	}
	
	/// <summary>
	/// Check* members say whether an action is allowed, Do* perform game actions, Send_* issue
	/// requests and Rcv_* parse server replies. DoQuit, DoChangeCoin and the button handlers below
	/// reach the Send_* members.
	/// </summary>
	public abstract bool CheckCanAutoRun();
    public abstract bool CheckCanBet();
    public abstract bool CheckCanStartup();
    public abstract bool CheckCanStopdown();
    public abstract bool CheckCanBalance();
    public abstract bool CheckCanChangeCoin();
	public abstract bool CheckIsBonus( object vValue1 = null, object vValue2 = null );
	public abstract bool CheckIsBonusOver( object vValue = null );
	
    protected abstract bool GetIsBonus();

    protected abstract void Init();

    public abstract void DoInto( object vValue = null );
    public abstract void DoReset();
    public abstract void DoOpenLottery( object vValue = null );
    public abstract void DoRecord( object vValue = null );
    public abstract void DoBet( object vValue = null );
    public abstract void DoStartup();
    public abstract void DoStopdown( object vValue = null );
    public abstract void DoBalance();
    public abstract void DoAutoRun();
    
    protected abstract void Send_Quit();
    protected abstract void Send_Keep();
    protected abstract void Send_Info();
    protected abstract void Send_ChangeCoin( int vLimitMoney );
    protected abstract void Send_Startup();
    protected abstract void Send_Stopdown( object vValue = null );
    public abstract void Send_SupplyStopdown();
    public abstract void Rcv_Startup( ByteArrayBuffer vMsg );
    public abstract void Rcv_Stopdown( ByteArrayBuffer vMsg );
    public abstract void Rcv_ChangeCoin( ByteArrayBuffer vMsg );
    public abstract void Rcv_UseItem();
    
	/// <summary>
	/// A subclass that overrides Awake must call this, or DoShake and mSlotAutoStop will find null
	/// references.
	/// </summary>
	protected virtual void Awake()
	{
		mShake = gameObject.AddComponent<OShake>();
		
		mSlotAutoStop = new TBaseSlotAutoStop();
	}

	protected virtual void Start()
	{
	}
	
	/// <summary>
	/// Balancing runs before auto play on each frame. Whether either does anything depends entirely
	/// on the subclass.
	/// </summary>
	protected virtual void Update()
	{
		DoBalance();
		DoAutoRun();
	}
	
	private void SetIsActivity( bool vIsActivity )
	{
		this.mIsActivity = vIsActivity;
	}
	
	/// <summary>
	/// The old flag is stored first. Going false to true leaves IsPreAuto false, and setting true
	/// twice leaves it true.
	/// </summary>
	protected virtual void SetIsAuto( bool vIsAuto )
	{
		this.mIsPreAuto = this.mIsAuto;
		this.mIsAuto = vIsAuto;
	}

	/// <summary>
	/// An override of these virtual setters that skips the base call leaves the property getter
	/// returning the old value.
	/// </summary>
	protected virtual void SetSpeed( float vSpeed )
	{
		this.mSpeed = vSpeed;
	}

	protected virtual void SetRegID( ushort vRegID )
	{
		this.mRegID = vRegID;
	}

	protected virtual void SetTableID(ushort vTableID)
	{
		this.mTableID = vTableID;
	}

	protected virtual void SetLuckHp( ushort vLuckHp )
	{
		this.mLuckHp = vLuckHp;
	}

	protected virtual void SetMoney( int vMoney )
	{
		this.mMoney = vMoney;
	}
	
	protected virtual void SetCoin( int vCoin )
	{
		this.mCoin = vCoin;
	}

    protected virtual void SetCycle( int vCycle )
    {
        this.mCycle = vCycle;
    }

    protected virtual void SetTotalCycle( int vTotalCycle )
    {
        this.mTotalCycle = vTotalCycle;
    }

    protected virtual void SetBonusCount( int vBonusCount )
    {
        this.mBonusCount = vBonusCount;
    }

    protected virtual void SetBonusMoney( int vBonusMoney )
    {
        this.mBonusMoney = vBonusMoney;
    }

    protected virtual void SetCoinIn( int vCoinIn )
    {
        this.mCoinIn = vCoinIn;
    }

    protected virtual void SetCoinOut( int vCoinOut )
    {
        this.mCoinOut = vCoinOut;
	}
	
	protected virtual void SetShopIntroduction( string vShopIntroduction )
	{
		this.mShopIntroduction = vShopIntroduction;
	}

	/// <summary>
	/// These four setters are not virtual, so assignments to CycleTime, CoinTime, BonusTime and
	/// ExchengRate cannot be intercepted by a subclass.
	/// </summary>
	protected void SetCycleTime( int vCycleTime )
	{
		this.mCycleTime = vCycleTime;
	}

	protected void SetCoinTime( int vCoinTime )
	{
		this.mCoinTime = vCoinTime;
	}

	protected void SetBonusTime( int vBonusTime )
	{
		this.mBonusTime = vBonusTime;
	}

	protected void SetExchengRate( ushort vExchengRate )
	{
		this.mExchengRate = vExchengRate;
	}
	
	
    protected void SetBonusData( string vString )
    {
    }

    protected void RestBonusData()
    {
    }
	
	public void DoRate()
	{
		string vMsg = String.Empty;
		// Auto play is stopped before any dialog, whichever branch follows.
		this.IsAuto = false;
		
		// VIP level 0 only gets the phone-auth prompt, and nothing else happens.
		if( GameInfo.RoleMgr.VIPLevel == 0 )
		{
			Const_Common.CheckAskPhoneAuth();
			return;
		}
		else if( GameInfo.RoleMgr.GMoney > 0 )
		{
			// The dialog's button changes coins at once through Button_ManualChangeCoin, which
			// calls DoChangeCoin and closes the dialog.
			vMsg = mShopIntroduction;
			GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>( eUI.OneBtnMsg, new rUI_OneBtnMsg( Const_Common.GetDataString(60269), vMsg, Const_Common.GetDataString(60269), new OnUIClickEvent( this.Button_ManualChangeCoin ), true ) );
		}
		else
		{
			// Otherwise the player is pointed at the shop. A positive mLimitMoney is passed as
			// format argument {0}, and at zero or below the text is joined without formatting.
			if( mLimitMoney > 0 )
			{
				vMsg = String.Format( this.mShopIntroduction + Const_Common.GetDataString(60268), mLimitMoney );
			}
			else
			{
				vMsg = this.mShopIntroduction + Const_Common.GetDataString(60268);
			}
			GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>( eUI.OneBtnMsg, new rUI_OneBtnMsg( String.Empty, vMsg, Const_Common.GetDataString(65111), new OnUIClickEvent( this.Button_OpenShop ), true ) );
		}
	}
	
	/// <summary>
	/// This is a coroutine, so it must be run through StartCoroutine. It waits for the Effect_Auto
	/// bundle from the language folder under the persistent data path.
	/// </summary>
	public IEnumerator Load_AutoEffect( string vlocalPath, string veffectName )
	{
        TResObject vObj = new TResObject();
		
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/UIs/Effects/";
        
		yield return StartCoroutine( GameInfo.DataMgr.LoadBundle( vPath, "Effect_Auto", vObj, true ) );
		
		GameObject vObject = vObj.Obj as GameObject;
		
		if( vObject != null )
		{
			// Local position, rotation and scale are saved before reparenting, because assigning
			// transform.parent keeps the world transform and recomputes local values. Restoring
			// them places the effect relative to its new parent as stored in the bundle.
			Vector3 vPos = vObject.transform.localPosition;
			Vector3 vRot = vObject.transform.localEulerAngles;
			Vector3 vScale = vObject.transform.localScale;
			
			// vlocalPath is a child path under the UI shell.
			vObject.transform.parent = mUI.Shell.FindChild( vlocalPath ).gameObject.transform;
			vObject.transform.localPosition = vPos;
			vObject.transform.localEulerAngles = vRot;
			vObject.transform.localScale = vScale;
			vObject.name = veffectName;
			// Only the first renderer found among the children gets sorting order 1.
			vObject.GetComponentInChildren<Renderer>().sortingOrder = 1;
		}
		
		// The resource holder is disposed whether or not the load produced a GameObject.
		vObj.Dispose();
		vObj = null;
    }

	public void DoQuit()
	{
		if( this.mIsQuit == true )
		{
			return;
		}

        IsReadyQuit = true;
        
		// Keyed by VIP level. Only the SaveTableTime branches read it, but the lookup happens on
		// every call.
		rShowMeMoney vShowMeMoney = GameInfo.DataMgr.Data_ShowMeMoney.GetDataByKey( (int)GameInfo.RoleMgr.VIPLevel );

		if( this.mIsCanKeep == false )
		{
            GameInfo.UIMgr.OpenUI<rUI_QuitTip>( eUI.QuitTip, new rUI_QuitTip( Const_Common.GetDataString(40020), Const_Common.GetDataString(40021), new OnUIClickEvent( Button_Quit ), new OnUIClickEvent( Button_Back ), new OnUIClickEvent( Button_Back ) ) );
		}
		else if( GameInfo.RoleMgr.ShowGameKind == 3 )
		{
			// For show kind 3, an empty phone number brings up a dialog offering phone auth or
			// leaving anyway. Otherwise the quit request is sent with no dialog.
			if(GameInfo.RoleMgr.PhoneAuth.PhoneNumber == String.Empty)
			{
				GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>( eUI.HaveBtnMsg, new rUI_HaveBtnMsg( "離開機台", "手機認證尚未完成", 0, new OnUIClickEvent( Button_Phone ), new OnUIClickEvent( Button_BackHaveBtn ),"手機認證", Const_Common.GetDataString(40027), true ) );
			}
			else
			{
				Send_Quit();
			}
		}
		else if( vShowMeMoney.SaveTableTime == 0 && GameInfo.RoleMgr.VIPLevel == 1 )
		{
			// VIP level 1 with no save time is offered the shop or leaving.
			GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>( eUI.HaveBtnMsg, new rUI_HaveBtnMsg( Const_Common.GetDataString(40022), Const_Common.GetDataString(40023), 0, new OnUIClickEvent( Button_OpenShop ), new OnUIClickEvent( Button_BackHaveBtn ), Const_Common.GetDataString(40026),Const_Common.GetDataString(40027), true ) );
		}
		else if( vShowMeMoney.SaveTableTime == 0 && GameInfo.RoleMgr.VIPLevel == 0 )
		{
			// VIP level 0 with no save time gets a quit-or-back dialog with its own message.
			GameInfo.UIMgr.OpenUI<rUI_QuitTip>( eUI.QuitTip, new rUI_QuitTip( Const_Common.GetDataString(40020), Const_Common.GetDataString(40024), new OnUIClickEvent( Button_Quit ), new OnUIClickEvent( Button_Back ), new OnUIClickEvent( Button_Back ) ) );
		}
		else
		{
            // Only this branch offers keeping the table: the first button keeps, the second quits
            // and the third goes back.
            GameInfo.UIMgr.OpenUI<rUI_QuitTip>( eUI.QuitTip, new rUI_QuitTip( Const_Common.GetDataString(40020), Const_Common.GetDataString(40025), new OnUIClickEvent( Button_Keep ), new OnUIClickEvent( Button_Quit ), new OnUIClickEvent( Button_Back ) ) );
		}
	}
	
	public void DoChangeCoin()
	{
		// When the subclass refuses, a message is shown and no request is sent.
		if( this.CheckCanChangeCoin() == false )
		{
            GameInfo.UIMgr.OpenUI<rUI_Msg>( eUI.Msg, new rUI_Msg( String.Empty, Const_Common.GetDataString(60076), null ) );
			return;
		}

		Send_ChangeCoin( mLimitMoney );
    }

	virtual public void DoShake( float vTime, float vValue )
	{
		mShake.DoShake( vTime, vValue );
	}

	/// <summary>
	/// The GuideLottery flag is used only once: the first call passes true to the settings UI and
	/// clears it, so later opens pass false.
	/// </summary>
	public void DoOpenUI_Setting( OUISettingInfo settingInfo )
	{
		if( settingInfo.GuideLottery )
		{
			settingInfo.GuideLottery = false;
			
            GameInfo.UIMgr.OpenUI<rUI_SlotSetting>( eUI.SlotSetting, new rUI_SlotSetting( this.mShopIntroduction, new OnUIClickEvent( this.Button_OpenInfo ), new OnUIClickEvent( this.Button_OpenIntroduce ), new OnUIClickEvent( this.Button_CloseSetting ), true ) );
		}
		else
		{
            GameInfo.UIMgr.OpenUI<rUI_SlotSetting>( eUI.SlotSetting, new rUI_SlotSetting( this.mShopIntroduction, new OnUIClickEvent( this.Button_OpenInfo ), new OnUIClickEvent( this.Button_OpenIntroduce ), new OnUIClickEvent( this.Button_CloseSetting ), false ) );
		}
	}
	
	public void DoOpenUI_Setting()
	{
	}

	public void DoSetAuto()
	{
		// Going through the property updates IsPreAuto as well.
		this.IsAuto = !this.IsAuto;
	}
	
	public void DoSetStopAuto()
	{
		this.IsAuto = false;
    }

	private void Button_ManualChangeCoin( object vObject )
	{
		DoChangeCoin();
		GameInfo.UIMgr.CloseUI( eUI.OneBtnMsg );
    }

	private void Button_Quit( object vObject )
	{
		Send_Quit();
		GameInfo.UIMgr.CloseUI( eUI.QuitTip );
    }
    
	private void Button_Keep( object vObject )
	{
		Send_Keep();
		GameInfo.UIMgr.CloseUI( eUI.QuitTip );
    }
    
	private void Button_Back( object vObject )
	{
		this.IsReadyQuit = false;
		
		GameInfo.UIMgr.CloseUI( eUI.QuitTip );
    }
    
    /// <summary>
    /// This handler sends the quit request instead of returning to the game, and IsReadyQuit stays
    /// true.
    /// </summary>
    private void Button_BackHaveBtn( object vObject )
	{
		this.Send_Quit();
		
		GameInfo.UIMgr.CloseUI( eUI.HaveBtnMsg );
    }
    
    private void Button_OpenInfo( object vObject )
	{
		Send_Info();
		
		GameInfo.UIMgr.CloseUI( eUI.SlotSetting );
    }

	/// <summary>
	/// Language kind 1 uses the slot's hint name as is, and any other kind appends EN. The URL is
	/// logged and then opened outside the game.
	/// </summary>
	protected void Button_OpenIntroduce( object vObject )
	{
		String vUrl = String.Empty;
		
		if( GameInfo.LangKind == 1 )
		{
			vUrl = String.Format( "http://{0}/DC_Slot/Hint/{1}", GameInfo.RoleMgr.WebIP, Const_Common.GetSlotHint( GameInfo.RoleMgr.GameKind ) );	
		}
		else
		{
			vUrl = String.Format( "http://{0}/DC_Slot/Hint/{1}", GameInfo.RoleMgr.WebIP, Const_Common.GetSlotHint( GameInfo.RoleMgr.GameKind ) + "EN" );	
		}
		
		Debug.Log( vUrl );
		
		Tools.openWeb( vUrl );
    }

	private void Button_CloseSetting( object vObject )
	{
		GameInfo.UIMgr.CloseUI( eUI.SlotSetting );
    }

	protected void Button_SlotDataInfo_Close( object vObject )
	{
		GameInfo.UIMgr.CloseUI( eUI.SlotDataInfo );
    }

    protected void Button_SlotClearing( object vObject )
    {
		// vObject must be a boxed eUI, or the cast throws InvalidCastException. Rcv_Quit and
		// Rcv_Keep pass mUI.UI here.
		eUI vEUI = (eUI)vObject;
		
		// The order is: close the game UI, open the lobby, close the settlement and auto panels,
		// then reset the top bar icon to 0.
		GameInfo.UIMgr.CloseUI( vEUI );
		GameInfo.UIMgr.OpenUI( eUI.Lobby );
		GameInfo.UIMgr.CloseUI( eUI.SlotClearing );
		GameInfo.UIMgr.CloseUI( eUI.SlotAuto );

		Const_Common.SetTopBarIcon( 0 );
    }

	protected void Button_OpenShop( object vObject )
	{
        GameInfo.GameMgr.OpenShop( null );
		
		GameInfo.UIMgr.CloseUI( eUI.OneBtnMsg );
		GameInfo.UIMgr.CloseUI( eUI.HaveBtnMsg );
    }

    /// <summary>
    /// Server field order is RegID, money difference, total cycles and bonus count as ints, then a
    /// leave-time double only for activity tables.
    /// </summary>
    public void Rcv_Quit( ByteArrayBuffer vMsg )
	{
        var vRegID = vMsg.ReadInt();
        var vDifMoney = vMsg.ReadInt();
        var vTotalCycle = vMsg.ReadInt();
        var vBonusCount = vMsg.ReadInt();
        // Stays -1 when the table is not an activity table.
        var vLeaveTime = -1d;
        // Marked before any UI work, so a DoQuit call from here on is ignored.
        mIsQuit = true;
		
        GameInfo.GoldCoinMgr.Stop();
		
        // The trailing double comes only from an activity table, so it is read before the flag is
        // cleared.
        if( IsActivity == true )
        {
            vLeaveTime = vMsg.ReadDouble();
        }
		mIsActivity = false;

        // The settlement screen, mode 1, appears only if a game was played and the VIP level is
        // above 0. Otherwise the player goes straight to the lobby.
        if( IsPlayedGame && GameInfo.RoleMgr.VIPLevel > 0)
        {
            GameInfo.UIMgr.OpenUI<rUI_SlotClearing>(eUI.SlotClearing, new rUI_SlotClearing(mUI.UI, 1, vBonusCount, vRegID, vDifMoney, vTotalCycle, vLeaveTime, 0, 0, new OnUIClickEvent(Button_SlotClearing)));
        }
        else
        {
            Button_SlotClearing(mUI.UI);
        }
	}

    /// <summary>
    /// Reads four ints, a leave-time double and a keep-bet index byte, then an extra double for
    /// activity tables. Unlike Rcv_Quit it neither sets mIsQuit nor clears mIsActivity.
    /// </summary>
    public void Rcv_Keep( ByteArrayBuffer vMsg )
	{
        var vRegID = vMsg.ReadInt();
        var vDifMoney = vMsg.ReadInt();
        var vTotalCycle = vMsg.ReadInt();
        var vBonusCount = vMsg.ReadInt();
        var vLeaveTime = vMsg.ReadDouble();
        var vKeepBetIndex = vMsg.ReadByte();

        var vReTurnTime = -1d;
        GameInfo.GoldCoinMgr.Stop();
		
        if( this.IsActivity )
        {
            vReTurnTime = vMsg.ReadDouble();
        }
		
		
        // Mode 2 shows the keep settlement. The index byte picks the SaveTable entry whose
        // SaveTime is displayed, and a null SaveTable sends the player straight to the lobby.
        if( GameInfo.RoleMgr.SaveTable != null )
        {
            GameInfo.UIMgr.OpenUI<rUI_SlotClearing>(eUI.SlotClearing, new rUI_SlotClearing(mUI.UI, 2, vBonusCount, vRegID, vDifMoney, vTotalCycle, vReTurnTime, vLeaveTime, GameInfo.RoleMgr.SaveTable[vKeepBetIndex].SaveTime, new OnUIClickEvent(Button_SlotClearing)));
        }
        else
        {
            Button_SlotClearing(mUI.UI);
        }
	}
	
	public void Open_Info()
	{
		// A true result from the phone-auth check stops the user info UI from opening.
		if( Const_Common.CheckAskPhoneAuth() )
		{
			return;
		}
		
		GameInfo.UIMgr.OpenUI( eUI.UserInfo );
    }

    public void BaseSavePrizeRecord( string vGamePath, byte[] vData )
	{
	}
	
	public rSlotPrizeRecord[] BaseLoadPrizeRecord( string vGamePath )
	{
		return null;
    }
	
	/// <summary>
	/// Closes the one-button message and opens phone auth with argument 1.
	/// </summary>
	private void Button_Phone( object vObject )
	{	
		GameInfo.UIMgr.CloseUI( eUI.OneBtnMsg );
		GameInfo.UIMgr.OpenUI<int>( eUI.PhoneAuth, 1 );
	}
}


/// <summary>
/// Data for a player seated at a table, including seat index and money.
/// </summary>
public class rJoinTablePlayer
{
    public WideChar16 NickName;
    public int PlayerID;
    public WideChar64 FBID;
    public byte HeadID;
    
    public byte SeatIdx;
    public int Money;
    
    /// <summary>
    /// Resets every field, turning the name and FBID into empty wide strings through explicit
    /// conversion.
    /// </summary>
    public void Clear()
    {
        this.NickName = (WideChar16)String.Empty;
        this.PlayerID = 0;
        this.FBID = (WideChar64)String.Empty;
        this.HeadID = 0;
        this.SeatIdx = 0;
        this.Money = 0;
    }
}
