/*
 * Runs a settings panel for automatic play that is shared by many game kinds. The panel reads the
 * current game's stored auto-stop settings into five toggles and three numeric inputs, lets the
 * player change them with check boxes and arrow buttons, and on confirm writes them back into that
 * game and starts its auto mode. GameKind is the key for every switch. Setting it also tells that
 * game to stop auto play, and it must be set before Start, which lays out the panel and fills the
 * inputs for that kind. Awake must run before any of this, because it caches the inputs and check
 * sprites and binds every button.
 */
using UnityEngine;
using System;

/// <summary>
/// Each toggle flag is paired with a check sprite. The Is* property setters keep the two in step,
/// so after Awake the flags should be changed through the properties and not through the fields.
/// </summary>
public class OUISlotAuto : MonoBehaviour {		
	/// <summary>
	/// Cast to TUI_SlotAuto when it is looked up, but stored as the base type. Every child lookup
	/// and every click binding in this class goes through it.
	/// </summary>
	TUI_Base 		mUI;
	
    /// <summary>
    /// The three inputs hold their numbers as text. Every handler parses the text with ToInt and
    /// writes it back with ToString, so the text is what SetAutoData finally sends to the game.
    /// </summary>
    private UIInput mSlotCycleInPut;		
    private UIInput mSlotCoinInPut;		
    private UIInput mSlotBonusInPut;	
	/// <summary>
	/// Background sprites of the check boxes. Their spriteName switches between "check" and
	/// "uncheck", and mBonus and mBonus2 always show the same state.
	/// </summary>
	private UISprite mQuickStop;
	private UISprite mCycleLimited;
	private UISprite mCoinLimited;
	private UISprite mBonus;
	private UISprite mBonus2;
	private UISprite mLottory;
	/// <summary>
	/// These flags start false and are forced false again in Awake. SetData later loads them from
	/// the active game's stored settings.
	/// </summary>
	private bool mIsQuickStop = false;
	private bool mIsSlotCycle = false;
	private bool mIsSlotCoin = false;
	private bool mIsSlotBonus = false;
	private bool mIsSlotLottory = false;
	/// <summary>
	/// Game kind id used as the switch key in SetAutoData, SetSlotAutoStop, GetSlotCoinNum, SetUI
	/// and SetData. An id that a switch does not list falls through that switch with no effect.
	/// </summary>
	private int mGameKind = 0;
	/// <summary>
	/// Only stored through SlotCycleNum. The cycle count sent on confirm is read from
	/// mSlotCycleInPut instead.
	/// </summary>
	private int mSlotCycleNum = 0;
	/// <summary>
	/// Cache of the last rounded balance computed by GetSlotCoinNum. It is returned unchanged when
	/// kind 117 has no slot yet.
	/// </summary>
	private int mSlotCoinNum = 0;
	/// <summary>
	/// Rounding unit for the coin floor. The balance is rounded up to a multiple of this value, so
	/// a balance of 1234 with a unit of 100 gives 1300.
	/// </summary>
	private double mSlotCoinCeiling = 100;
	//預設輸入值
	private int mMaxCycle = 999;
	private int mMinCycle = 10;
	private int mCycleChange = 10;
	/// <summary>
	/// The bonus input moves by 1 between 5 and 99. SetData narrows this range to 1..11 for kind
	/// 15.
	/// </summary>
	private int mBonusChange = 1;
	private int mMinBonus = 5;
	private int mMaxBonus = 99;
	/// <summary>
	/// Upper cap for the coin input, which rises in steps of mCoinChange. The lower bound is not a
	/// field: it is the rounded balance returned by SlotCoinNum.
	/// </summary>
	private int mMaxCoin = 200000000;
	private int mCoinChange = 100;
	//文字
	public int string_Num = 45761;
	
	#region 屬性
	/// <summary>
	/// Each toggle property writes through a Set* method that also updates the check sprite.
	/// </summary>
	public bool IsQuickStop
    {
        get { return mIsQuickStop; }
        set { SetQuickStop(value); }
    }	
	
	/// <summary>
	/// Turning this toggle off also resets the cycle input to "10".
	/// </summary>
	public bool IsSlotCycle
    {
        get { return mIsSlotCycle; }
        set { SetSlotTurn(value); }
    }		
	
	/// <summary>
	/// Turning this toggle off also resets the coin input to the current rounded balance.
	/// </summary>
	public bool IsSlotCoin
    {
        get { return mIsSlotCoin; }
        set { SetSlotCoin(value); }
    }		
	
	/// <summary>
	/// Both bonus buttons are bound to this toggle, so they always change together.
	/// </summary>
	public bool IsSlotBonus
    {
        get { return mIsSlotBonus; }
        set { SetSlotBonus(value); }
    }		
	public bool IsSlotLottory
    {
        get { return mIsSlotLottory; }
        set { SetSlotLottory(value); }
    }		
	
	/// <summary>
	/// The setter only stores the value. Nothing in this class reads it back apart from this
	/// getter.
	/// </summary>
	public int SlotCycleNum
    {
        get { return mSlotCycleNum; }
        set { SetSlotTurnNum(value); }
    }	
	
	/// <summary>
	/// This is not a plain field read. Each get re-queries the active game's balance through
	/// GetSlotCoinNum and overwrites mSlotCoinNum, while set only stores a value that the next get
	/// replaces.
	/// </summary>
	public int SlotCoinNum
    {
        get { return GetSlotCoinNum(); }
        set { SetSlotCoinNum(value); }
    }	
	
	/// <summary>
	/// Assigning a kind immediately asks that game to stop auto play through SetSlotAutoStop.
	/// Assign it before the panel's Start so that SetUI and SetData see the right kind.
	/// </summary>
	public int GameKind
    {
        get { return mGameKind; }
        set { SetGameKind(value); }
    }
	
	/// <summary>
	/// Changing the rounding unit changes the floor on the next read of SlotCoinNum. It has no
	/// effect on text that is already in the coin input.
	/// </summary>
	public double SlotCoinCeiling
    {
        get { return mSlotCoinCeiling; }
        set { SetSlotCoinCeiling(value); }
    }	
	
	/// <summary>
	/// The range and step accessors are plain. The arrow handlers read these values on every press,
	/// so a change applies from the next press.
	/// </summary>
	public int MaxCycle
    {
        get { return mMaxCycle; }
        set { mMaxCycle = value; }
    }
	
	public int MinCycle
    {
        get { return mMinCycle; }
        set { mMinCycle = value; }
    }
	
	public int CycleChange
    {
        get { return mCycleChange; }
        set { mCycleChange = value; }
    }
	public int MaxCoin
    {
        get { return mMaxCoin; }
        set { mMaxCoin = value; }
    }
	
	
	public int CoinChange
    {
        get { return mCoinChange; }
        set { mCoinChange = value; }
    }
	
	public int MaxBonus
    {
        get { return mMaxBonus; }
        set { mMaxBonus = value; }
    }
	public int MinBonus
    {
        get { return mMinBonus; }
        set { mMinBonus = value; }
    }
	
	public int BonusChange
    {
        get { return mBonusChange; }
        set { mBonusChange = value; }
    }
	#endregion
	/// <summary>
	/// Caches the panel's children by their hierarchy paths and binds every button. The paths must
	/// match the panel's prefab, and all the later steps depend on the fields set here.
	/// </summary>
	void Awake()
	{
		// GetUI returns the shared panel object for eUI.SlotAuto. The cast makes that entry
		// resolve to a TUI_SlotAuto.
		mUI = (TUI_SlotAuto)GameInfo.UIMgr.GetUI(eUI.SlotAuto) ;
		
		// The three inputs sit under their option buttons, so hiding an option row in SetUI also
		// hides its input.
		mSlotCycleInPut = mUI.FindChild("Panel_SlotAuto/Button_Turnnum/Item_Input/Input").GetComponent<UIInput>();
		mSlotCoinInPut = mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite/Item_Input/Input").GetComponent<UIInput>();
		mSlotBonusInPut = mUI.FindChild("Panel_SlotAuto/Button_Bonus2/Item_Input/Input").GetComponent<UIInput>();
		// Each check sprite is the Background child of its option button. SetUI hides some of
		// these backgrounds for kinds 14 and 15.
		mQuickStop = mUI.FindChild("Panel_SlotAuto/Button_QuickStop/Background").GetComponent<UISprite>();
		mCycleLimited = mUI.FindChild("Panel_SlotAuto/Button_Turnnum/Background").GetComponent<UISprite>();
		mCoinLimited = mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite/Background").GetComponent<UISprite>();
		mBonus = mUI.FindChild("Panel_SlotAuto/Button_Bonus/Background").GetComponent<UISprite>();
		mBonus2 = mUI.FindChild("Panel_SlotAuto/Button_Bonus2/Background").GetComponent<UISprite>();
		mLottory = mUI.FindChild("Panel_SlotAuto/Button_Lottory/Background").GetComponent<UISprite>();
		
		// The flags are reset directly, without the setters. The sprites therefore keep their
		// prefab state until SetData assigns through the properties in Start.
		mIsQuickStop = false;
		mIsSlotCycle = false;
		mIsSlotCoin = false;
		mIsSlotBonus = false;
		mIsSlotLottory = false;
		
		// Toggle clicks pass null because their handlers never read the argument.
		mUI.OnUIClick("Panel_SlotAuto/Button_QuickStop",new OnUIClickEvent(Button_QuickStop),null);
		mUI.OnUIClick("Panel_SlotAuto/Button_Turnnum",new OnUIClickEvent(Button_Turn),null);
		mUI.OnUIClick("Panel_SlotAuto/Button_MoneyLimite",new OnUIClickEvent(Button_Money),null);
		mUI.OnUIClick("Panel_SlotAuto/Button_Bonus",new OnUIClickEvent(Button_Bonus),null);
		// Button_Bonus2 is bound to the same handler as Button_Bonus, which is why both sprites
		// change together.
		mUI.OnUIClick("Panel_SlotAuto/Button_Bonus2",new OnUIClickEvent(Button_Bonus),null);
		mUI.OnUIClick("Panel_SlotAuto/Button_Lottory",new OnUIClickEvent(Button_Lottory),null);
		
		// Arrow clicks pass 0. The money handlers unbox this value to int and multiply the step by
		// it plus one, so a click moves the value by exactly one step. A null here would make the
		// unboxing throw.
		mUI.OnUIClick("Panel_SlotAuto/Button_MoneyLimite/Item_Input/Input/Button_UP",new OnUIClickEvent(Button_MoneyUP),0);
		mUI.OnUIClick("Panel_SlotAuto/Button_MoneyLimite/Item_Input/Input/Button_Down",new OnUIClickEvent(Button_MoneyDown),0);
		
		
		// The cycle and bonus handlers keep their own multiplier at 0, so the 0 passed here does
		// not change their step.
		mUI.OnUIClick("Panel_SlotAuto/Button_Turnnum/Item_Input/Input/Button_UP",new OnUIClickEvent(Button_CycleUP),0);
		mUI.OnUIClick("Panel_SlotAuto/Button_Turnnum/Item_Input/Input/Button_Down",new OnUIClickEvent(Button_CycleDown),0);
		
		mUI.OnUIClick("Panel_SlotAuto/Button_Bonus2/Item_Input/Input/Button_UP",new OnUIClickEvent(Button_BonusUp),0);
		mUI.OnUIClick("Panel_SlotAuto/Button_Bonus2/Item_Input/Input/Button_Down",new OnUIClickEvent(Button_BonusDown),0);
		// Confirm is the only path in this class that sends the settings to a game and closes the
		// panel.
		mUI.OnUIClick("Panel_SlotAuto/Button_Confirm",new OnUIClickEvent(Button_SetAutoData),null);
		
		// The same six arrow objects are bound a second time, for press events through
		// OnUIEvenPress, all with the same value.
		var ItemObj = mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite/Item_Input/Input/Button_UP").gameObject;
		mUI.OnUIEvenPress( ItemObj, new OnUIEvenPressEvent(Button_MoneyUP), 3000000 );
		ItemObj = mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite/Item_Input/Input/Button_Down").gameObject;
		mUI.OnUIEvenPress( ItemObj, new OnUIEvenPressEvent(Button_MoneyDown), 3000000 );
		
		ItemObj = mUI.FindChild("Panel_SlotAuto/Button_Turnnum/Item_Input/Input/Button_UP").gameObject;
		mUI.OnUIEvenPress( ItemObj, new OnUIEvenPressEvent(Button_CycleUP), 3000000 );
		ItemObj = mUI.FindChild("Panel_SlotAuto/Button_Turnnum/Item_Input/Input/Button_Down").gameObject;
		mUI.OnUIEvenPress( ItemObj, new OnUIEvenPressEvent(Button_CycleDown), 3000000 );
		
		ItemObj = mUI.FindChild("Panel_SlotAuto/Button_Bonus2/Item_Input/Input/Button_UP").gameObject;
		mUI.OnUIEvenPress( ItemObj, new OnUIEvenPressEvent(Button_BonusUp), 3000000 );
		ItemObj = mUI.FindChild("Panel_SlotAuto/Button_Bonus2/Item_Input/Input/Button_Down").gameObject;
		mUI.OnUIEvenPress( ItemObj, new OnUIEvenPressEvent(Button_BonusDown), 3000000 );
	}
	// Use this for initialization
	void Start () {
		// SetWords writes the default labels first so that SetUI can overwrite some of them for
		// each kind. SetData runs last, after the layout is set.
		SetWords();
		SetUI(GameKind);
		SetData(GameKind);
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Fills the title, each option's rule label and the two bottom buttons from the string table.
	/// The Bonus2 and MoneyLimite rule labels both use string_Num+2, and SetUI may replace several
	/// of these labels afterwards.
	/// </summary>
	private void SetWords()
	{
		UILabel mText = null;
		mText = mUI.FindChild("Panel_SlotAuto/Title").GetComponent<UILabel>();
		// MakePixelPerfect is called after each text change so the label is resized to its new
		// text.
		mText.text = Const_Common.GetDataString(string_Num);
		mText.MakePixelPerfect();
		
		mText = mUI.FindChild("Panel_SlotAuto/Button_QuickStop/Rules").GetComponent<UILabel>();
		mText.text = Const_Common.GetDataString(string_Num+1);
		mText.MakePixelPerfect();
		
		mText = mUI.FindChild("Panel_SlotAuto/Button_Bonus2/Rules").GetComponent<UILabel>();
		mText.text = Const_Common.GetDataString(string_Num+2);
		mText.MakePixelPerfect();
		
		mText = mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite/Rules").GetComponent<UILabel>();
		mText.text = Const_Common.GetDataString(string_Num+2);
		mText.MakePixelPerfect();
		
		mText = mUI.FindChild("Panel_SlotAuto/Button_Turnnum/Rules").GetComponent<UILabel>();
		mText.text = Const_Common.GetDataString(string_Num+3);
		mText.MakePixelPerfect();
		
		mText = mUI.FindChild("Panel_SlotAuto/Button_Lottory/Rules").GetComponent<UILabel>();
		mText.text = Const_Common.GetDataString(string_Num+4);
		mText.MakePixelPerfect();
		
		mText = mUI.FindChild("Panel_SlotAuto/Button_Bonus/Rules").GetComponent<UILabel>();
		mText.text = Const_Common.GetDataString(string_Num+5);
		mText.MakePixelPerfect();

		// Back and Confirm use fixed string ids that do not depend on string_Num.
		mText = mUI.FindChild("Panel_SlotAuto/Button_Back/Text").GetComponent<UILabel>();
		mText.text = Const_Common.GetDataString(40000);
		mText.MakePixelPerfect();
		
		mText = mUI.FindChild("Panel_SlotAuto/Button_Confirm/Text").GetComponent<UILabel>();
		mText.text = Const_Common.GetDataString(40001);
		mText.MakePixelPerfect();
	}
	
	/// <summary>
	/// Each toggle handler negates the current field and assigns the result through the property,
	/// so the sprite and any input reset follow.
	/// </summary>
	private void Button_QuickStop(object vObject)
	{
		IsQuickStop = !mIsQuickStop;
	}	
	private void Button_Turn(object vObject)
	{
		IsSlotCycle = !mIsSlotCycle;
	}	
	private void Button_Money(object vObject)
	{
		IsSlotCoin = !mIsSlotCoin;
	}	
	private void Button_Bonus(object vObject)
	{
		IsSlotBonus = !mIsSlotBonus;
	}	
	
	private void Button_Lottory(object vObject)
	{
		IsSlotLottory = !mIsSlotLottory;
	}
	
	
	/// <summary>
	/// Adds CoinChange*(a+1) to the parsed input and caps the result at MaxCoin. For example, an
	/// input of 500 with a = 0 and CoinChange 100 gives 600, and an input of 199999950 gives
	/// 200000000.
	/// </summary>
	private void Button_MoneyUP(object vObject)
	{
		int a = (int)vObject;
		// The current text is parsed each time, so a value the player typed into the input becomes
		// the base of the step.
		int tValue = mSlotCoinInPut.value.ToInt();
		
		tValue = tValue + (CoinChange * (a+1));
		
		// The >= comparison clamps any result at or above the cap, including one that already
		// started above it.
		if(tValue >= MaxCoin)
		{
			tValue =  MaxCoin;
		}
		
		mSlotCoinInPut.value = tValue.ToString();
	}
	
	/// <summary>
	/// Subtracts the same step as Button_MoneyUP but never goes below SlotCoinNum. SlotCoinNum
	/// re-reads and rounds the balance on each call.
	/// </summary>
	private void Button_MoneyDown(object vObject)
	{
		int a = (int)vObject;
		int tValue = mSlotCoinInPut.value.ToInt();
		
		tValue = tValue - (CoinChange * (a+1));
		
		// Worked example: a balance of 1234 with a unit of 100 gives a floor of 1300. Then 1500 -
		// 100 gives 1400, and 1350 - 100 clamps to 1300.
		if(tValue <= SlotCoinNum)
		{
			tValue =  SlotCoinNum;
		}
		
		mSlotCoinInPut.value = tValue.ToString();
	}
	/// <summary>
	/// The multiplier a stays 0, so each call adds exactly one mCycleChange whatever argument is
	/// passed. For example, 990 + 10 = 1000 clamps to 999.
	/// </summary>
	private void Button_CycleUP(object vObject)
	{
		int a = 0;
		int tValue = mSlotCycleInPut.value.ToInt();
		
		tValue = tValue + (mCycleChange * (a+1));
		
		if(tValue >= mMaxCycle)
		{
			tValue =  mMaxCycle;
		}
		
		mSlotCycleInPut.value = tValue.ToString();
	}
	/// <summary>
	/// Lowers the cycle count by one step with a floor of mMinCycle. For example, 15 - 10 = 5
	/// clamps to 10.
	/// </summary>
	private void Button_CycleDown(object vObject)
	{
		int a = 0;
		
		int tValue = mSlotCycleInPut.value.ToInt();
		
		tValue = tValue - (mCycleChange * (a+1));
		
		if(tValue <= mMinCycle)
		{
			tValue =  mMinCycle;
		}
		
		mSlotCycleInPut.value = tValue.ToString();
	}
	/// <summary>
	/// Raises the bonus count by mBonusChange, capped at mMaxBonus. With kind 15's limits, 11 + 1
	/// stays at 11.
	/// </summary>
	private void Button_BonusUp(object vObject)
	{
		int a = 0;
		int tValue = mSlotBonusInPut.value.ToInt();
		
		tValue = tValue + (mBonusChange * (a+1));
		
		if(tValue >= mMaxBonus)
		{
			tValue =  mMaxBonus;
		}
		
		mSlotBonusInPut.value = tValue.ToString();
	}
	/// <summary>
	/// Lowers the bonus count by mBonusChange, with a floor of mMinBonus. With the default limits,
	/// 5 - 1 clamps back to 5.
	/// </summary>
	private void Button_BonusDown(object vObject)
	{
		int a = 0;
		int tValue = mSlotBonusInPut.value.ToInt();

		tValue = tValue - (mBonusChange * (a+1));
		
		if(tValue <= mMinBonus)
		{
			tValue =  mMinBonus;
		}
		
		mSlotBonusInPut.value = tValue.ToString();
	}
	
	/// <summary>
	/// Quick stop has no input, so only the flag and its sprite change.
	/// </summary>
	private void SetQuickStop(bool vIsQuickStop)
	{
		mIsQuickStop = vIsQuickStop;
		
		if(mIsQuickStop == true)
		{
			mQuickStop.spriteName = "check";
		}
		else
		{
			mQuickStop.spriteName = "uncheck";
		}
		
	}
	/// <summary>
	/// When turned off, the cycle text returns to "10" whatever mMinCycle is. SetData therefore
	/// writes the stored count after calling this setter.
	/// </summary>
	private void SetSlotTurn(bool vIsSlotCycle)
	{
		mIsSlotCycle = vIsSlotCycle;
		
		if(mIsSlotCycle == true)
		{
			mCycleLimited.spriteName = "check";
		}
		else
		{
			mCycleLimited.spriteName = "uncheck";
			// The literal matches the default mMinCycle of 10, but it does not follow changes to
			// MinCycle.
			mSlotCycleInPut.value = "10";
		}
	}
	/// <summary>
	/// When turned off, the coin text becomes the rounded balance. This reads SlotCoinNum and so
	/// touches the active game's UI.
	/// </summary>
	private void SetSlotCoin(bool vSlotCoin)
	{
		mIsSlotCoin = vSlotCoin;
		
		if(mIsSlotCoin == true)
		{
			mCoinLimited.spriteName = "check";
		}
		else
		{
			mCoinLimited.spriteName = "uncheck";
			// Needs mSlotCoinInPut from Awake and a game UI that GetSlotCoinNum can reach for the
			// current kind.
			mSlotCoinInPut.value = SlotCoinNum.ToString();
		}
	}
	/// <summary>
	/// Both bonus sprites are set together, to match the two buttons that share this toggle.
	/// </summary>
	private void SetSlotBonus(bool vSlotBonus)
	{
		mIsSlotBonus = vSlotBonus;
		
		if(mIsSlotBonus == true)
		{
			mBonus.spriteName = "check";
			mBonus2.spriteName = "check";
		}
		else
		{
			mBonus.spriteName = "uncheck";
			mBonus2.spriteName = "uncheck";
		}
	}
	private void SetSlotLottory(bool vSlotLottory)
	{
		mIsSlotLottory = vSlotLottory;
		
		if(mIsSlotLottory == true)
		{
			mLottory.spriteName = "check";
		}
		else
		{
			mLottory.spriteName = "uncheck";
		}
	}
	
	private void SetSlotTurnNum(int vSlotCycleNum)
	{
		// Plain store with no input update.
		mSlotCycleNum = vSlotCycleNum;
	}
	private void SetSlotCoinNum(int vSlotCoinNum)
	{
		mSlotCoinNum = vSlotCoinNum;
	}
	
	/// <summary>
	/// Stores the kind before calling SetSlotAutoStop, because that method switches on GameKind. In
	/// the reverse order it would stop the game of the previous kind.
	/// </summary>
	private void SetGameKind(int vGameKind)
	{
		mGameKind = vGameKind;
		
		SetSlotAutoStop();
	}
	private void SetSlotCoinCeiling(double vCoinCeiling)
	{
		mSlotCoinCeiling = vCoinCeiling;
	}
	/// <summary>
	/// Closes the panel after SetAutoData, even when SetAutoData returned early because a game UI
	/// was missing.
	/// </summary>
	private void Button_SetAutoData(object vObject)
	{
		SetAutoData();
		
		
		GameInfo.UIMgr.CloseUI(eUI.SlotAuto);
	}
	
	/// <summary>
	/// For slot-style kinds, builds a new auto-stop object from the flags and the parsed inputs,
	/// hands it to that game's slot and calls its start method. BonusTime is fixed at 1 except for
	/// kinds 113 and 116, which read the bonus input. QuickStop is copied only for kinds 111, 112,
	/// 114, 117, 119 and 121. Kinds 14 and 15 update objects that the game already owns. Kinds not
	/// listed do nothing.
	/// </summary>
	public void SetAutoData()
	{
		switch (GameKind)
		{
			case 110://英雄
				// Kind 110 uses HeroSlot.SlotAutoStop instead of Slot.SlotAutoStopInfo and takes
				// no QuickStop.
				TUI_NewHeroSlot tHeroUI = (TUI_NewHeroSlot)GameInfo.UIMgr.GetUI(eUI.HeroSlot);
				TNewHeroSlotAutoStop tHeroAutoStop = new TNewHeroSlotAutoStop();
				tHeroAutoStop.Cyclelimit = mIsSlotCycle;
				tHeroAutoStop.CycleTime = mSlotCycleInPut.value.ToInt();
				tHeroAutoStop.Coinlimit = mIsSlotCoin;
				tHeroAutoStop.CoinTime = mSlotCoinInPut.value.ToInt();
				tHeroAutoStop.Bonuslimit = mIsSlotBonus;
				tHeroAutoStop.BonusTime = 1;
				tHeroAutoStop.Lottory = mIsSlotLottory;
				tHeroAutoStop.LottoryGet = false;
				// The new object is assigned before DoSetAuto, so the game starts with these
				// settings.
				tHeroUI.HeroSlot.SlotAutoStop = tHeroAutoStop;
				tHeroUI.HeroSlot.DoSetAuto();
				break;
			case 112://水果
				// Kind 112 follows the common pattern and also passes the quick stop flag.
				TUI_FruitSlot tFruitUI = (TUI_FruitSlot)GameInfo.UIMgr.GetUI(eUI.FruitSlot);
				TFruitSlotAutoStop tFruitAutoStop = new TFruitSlotAutoStop();
				tFruitAutoStop.Cyclelimit = mIsSlotCycle;
				tFruitAutoStop.CycleTime = mSlotCycleInPut.value.ToInt();
				tFruitAutoStop.Coinlimit = mIsSlotCoin;
				tFruitAutoStop.CoinTime = mSlotCoinInPut.value.ToInt();
				tFruitAutoStop.Bonuslimit = mIsSlotBonus;
				tFruitAutoStop.BonusTime = 1;
				tFruitAutoStop.Lottory = mIsSlotLottory;
				tFruitAutoStop.LottoryGet = false;
				tFruitAutoStop.QuickStop = mIsQuickStop;
				tFruitUI.Slot.SlotAutoStopInfo = tFruitAutoStop;
				tFruitUI.Slot.DoSetAuto();
				break;
			case 111://吉寶
				TUI_RaltalioSlot tRaltalioUI = (TUI_RaltalioSlot)GameInfo.UIMgr.GetUI(eUI.RaltalioSlot);
				TRaltalioSlotAutoStop tRaltalioAutoStop = new TRaltalioSlotAutoStop();
				tRaltalioAutoStop.Cyclelimit = mIsSlotCycle;
				tRaltalioAutoStop.CycleTime = mSlotCycleInPut.value.ToInt();
				tRaltalioAutoStop.Coinlimit = mIsSlotCoin;
				tRaltalioAutoStop.CoinTime = mSlotCoinInPut.value.ToInt();
				tRaltalioAutoStop.Bonuslimit = mIsSlotBonus;
				tRaltalioAutoStop.BonusTime = 1;
				tRaltalioAutoStop.Lottory = mIsSlotLottory;
				tRaltalioAutoStop.LottoryGet = false;
				tRaltalioAutoStop.QuickStop = mIsQuickStop;
				tRaltalioUI.Slot.SlotAutoStopInfo = tRaltalioAutoStop;
				tRaltalioUI.Slot.DoSetAuto();
				break;
			
			case 113://海島
				TUI_OceanSlot tOceanUI = (TUI_OceanSlot)GameInfo.UIMgr.GetUI(eUI.OceanSlot);
				TOceanSlotAutoStop tOceanAutoStop = new TOceanSlotAutoStop();
				tOceanAutoStop.Cyclelimit = mIsSlotCycle;
				tOceanAutoStop.CycleTime = mSlotCycleInPut.value.ToInt();
				tOceanAutoStop.Coinlimit = mIsSlotCoin;
				tOceanAutoStop.CoinTime = mSlotCoinInPut.value.ToInt();
				tOceanAutoStop.Bonuslimit = mIsSlotBonus;
				// Kind 113 sends the bonus input as BonusTime, matching the Bonus2 row that SetUI
				// keeps visible for it.
				tOceanAutoStop.BonusTime = mSlotBonusInPut.value.ToInt();
				tOceanAutoStop.Lottory = mIsSlotLottory;
				tOceanAutoStop.LottoryGet = false;
				tOceanUI.Slot.SlotAutoStopInfo = tOceanAutoStop;
				tOceanUI.Slot.DoSetAuto();
				break;
				
			case 114:
                TUI_TSGirlsSlot tTsGirlsUI = (TUI_TSGirlsSlot)GameInfo.UIMgr.GetUI(eUI.TsGirlsSlot);
                TTsGsSlotAutoStop tTsGirlsAutoStop = new TTsGsSlotAutoStop();
                tTsGirlsAutoStop.Cyclelimit = mIsSlotCycle;
                tTsGirlsAutoStop.CycleTime = mSlotCycleInPut.value.ToInt();
                tTsGirlsAutoStop.Coinlimit = mIsSlotCoin;
                tTsGirlsAutoStop.CoinTime = mSlotCoinInPut.value.ToInt();
                tTsGirlsAutoStop.Bonuslimit = mIsSlotBonus;
                tTsGirlsAutoStop.BonusTime = 1;
                tTsGirlsAutoStop.Lottory = mIsSlotLottory;
                tTsGirlsAutoStop.LottoryGet = false;
				tTsGirlsAutoStop.QuickStop = mIsQuickStop;
                tTsGirlsUI.Slot.SlotAutoStopInfo = tTsGirlsAutoStop;
                tTsGirlsUI.Slot.DoSetAuto();
                break;
			case 115://花月
               TUI_FlowerSlot tFlowerUI = (TUI_FlowerSlot)GameInfo.UIMgr.GetUI(eUI.FlowerSlot);
               TFlowerSlotAutoStop tFlowerAutoStop = new TFlowerSlotAutoStop();
               tFlowerAutoStop.Cyclelimit = mIsSlotCycle;
               tFlowerAutoStop.CycleTime = mSlotCycleInPut.value.ToInt();
               tFlowerAutoStop.Coinlimit = mIsSlotCoin;
               tFlowerAutoStop.CoinTime = mSlotCoinInPut.value.ToInt();
               tFlowerAutoStop.Bonuslimit = mIsSlotBonus;
               tFlowerAutoStop.BonusTime = 1;
               tFlowerAutoStop.Lottory = mIsSlotLottory;
               tFlowerAutoStop.LottoryGet = false;
               tFlowerUI.Slot.SlotAutoStopInfo = tFlowerAutoStop;
               tFlowerUI.Slot.DoSetAuto();
               break;
			case 116://夢想
                TUI_TreasureSlot tTreasureUI = (TUI_TreasureSlot)GameInfo.UIMgr.GetUI(eUI.TreasureSlot);
                TTreasureSlotAutoStop tTreasureAutoStop = new TTreasureSlotAutoStop();
                tTreasureAutoStop.Cyclelimit = mIsSlotCycle;
                tTreasureAutoStop.CycleTime = mSlotCycleInPut.value.ToInt();
                tTreasureAutoStop.Coinlimit = mIsSlotCoin;
                tTreasureAutoStop.CoinTime = mSlotCoinInPut.value.ToInt();
                tTreasureAutoStop.Bonuslimit = mIsSlotBonus;
                // Kind 116 also reads the bonus input, through the same Bonus2 row that SetUI
                // relabels for it.
                tTreasureAutoStop.BonusTime = mSlotBonusInPut.value.ToInt();
                tTreasureAutoStop.Lottory = mIsSlotLottory;
                tTreasureAutoStop.LottoryGet = false;
                tTreasureUI.Slot.SlotAutoStopInfo = tTreasureAutoStop;
                tTreasureUI.Slot.DoSetAuto();
                break;
			case 117://金華蝴蝶
				// Kind 117 returns without changing anything if its UI or slot is missing. It sets
				// only the cycle, coin and quick stop fields.
				TUI_MythSlot tMythUI = (TUI_MythSlot)GameInfo.UIMgr.GetUI(eUI.MythSlot);
		
				if(tMythUI == null || tMythUI.Slot == null)
				{
					return;
				}
              TMythSlotAutoStop tMythAutoStop = new TMythSlotAutoStop();
              tMythAutoStop.Cyclelimit = mIsSlotCycle;
              tMythAutoStop.CycleTime = mSlotCycleInPut.value.ToInt();
              tMythAutoStop.Coinlimit = mIsSlotCoin;
              tMythAutoStop.CoinTime = mSlotCoinInPut.value.ToInt();
			  tMythAutoStop.QuickStop = mIsQuickStop;
              tMythUI.Slot.SlotAutoStopInfo = tMythAutoStop;
              tMythUI.Slot.DoSetAuto();
              break;
		   //南方
		   
		   case 118:
                TUI_SouthSlot tSouthUI = (TUI_SouthSlot)GameInfo.UIMgr.GetUI(eUI.SouthSlot);
                TSouthSlotAutoStop tSouthAutoStop = new TSouthSlotAutoStop();
                tSouthAutoStop.Cyclelimit = mIsSlotCycle;
                tSouthAutoStop.CycleTime = mSlotCycleInPut.value.ToInt();
                tSouthAutoStop.Coinlimit = mIsSlotCoin;
                tSouthAutoStop.CoinTime = mSlotCoinInPut.value.ToInt();
                tSouthAutoStop.Bonuslimit = mIsSlotBonus;
                tSouthAutoStop.BonusTime = 1;
                tSouthAutoStop.Lottory = mIsSlotLottory;
                tSouthAutoStop.LottoryGet = false;
                tSouthUI.Slot.SlotAutoStopInfo = tSouthAutoStop;
                tSouthUI.Slot.DoSetAuto();
                break;
			case 119:
			   TUI_SanGoSlot tSanGoUI = (TUI_SanGoSlot)GameInfo.UIMgr.GetUI(eUI.SanGoSlot);
			   TSanGoSlotAutoStop tSanGoAutoStop = new TSanGoSlotAutoStop();
			   tSanGoAutoStop.Cyclelimit = mIsSlotCycle;
			   tSanGoAutoStop.CycleTime = mSlotCycleInPut.value.ToInt();
			   tSanGoAutoStop.Coinlimit = mIsSlotCoin;
			   tSanGoAutoStop.CoinTime = mSlotCoinInPut.value.ToInt();
			   tSanGoAutoStop.Bonuslimit = mIsSlotBonus;
			   tSanGoAutoStop.BonusTime = 1;
			   tSanGoAutoStop.Lottory = mIsSlotLottory;
			   tSanGoAutoStop.LottoryGet = false;
			   tSanGoAutoStop.QuickStop = mIsQuickStop;
			   tSanGoUI.Slot.SlotAutoStopInfo = tSanGoAutoStop;
			   tSanGoUI.Slot.DoSetAuto();
			   break;
			case 120:
			   TUI_JokerSlot tJokerUI = (TUI_JokerSlot)GameInfo.UIMgr.GetUI(eUI.JokerSlot);
			   TJokerSlotAutoStop tJokerAutoStop = new TJokerSlotAutoStop();
			   tJokerAutoStop.Cyclelimit = mIsSlotCycle;
			   tJokerAutoStop.CycleTime = mSlotCycleInPut.value.ToInt();
			   tJokerAutoStop.Coinlimit = mIsSlotCoin;
			   tJokerAutoStop.CoinTime = mSlotCoinInPut.value.ToInt();
			   tJokerAutoStop.Bonuslimit = mIsSlotBonus;
			   tJokerAutoStop.BonusTime = 1;
			   tJokerAutoStop.Lottory = mIsSlotLottory;
			   tJokerAutoStop.LottoryGet = false;
			   tJokerUI.Slot.SlotAutoStopInfo = tJokerAutoStop;
			   tJokerUI.Slot.DoSetAuto();
			   break;
			case 121:
			   TUI_HulaSlot tHulaUI = (TUI_HulaSlot)GameInfo.UIMgr.GetUI(eUI.HulaSlot);
			   THulaSlotAutoStop tHulaAutoStop = new THulaSlotAutoStop();
			   tHulaAutoStop.Cyclelimit = mIsSlotCycle;
			   tHulaAutoStop.CycleTime = mSlotCycleInPut.value.ToInt();
			   tHulaAutoStop.Coinlimit = mIsSlotCoin;
			   tHulaAutoStop.CoinTime = mSlotCoinInPut.value.ToInt();
			   tHulaAutoStop.Bonuslimit = mIsSlotBonus;
			   tHulaAutoStop.BonusTime = 1;
			   tHulaAutoStop.Lottory = mIsSlotLottory;
			   tHulaAutoStop.LottoryGet = false;
			   tHulaAutoStop.QuickStop = mIsQuickStop;
			   tHulaUI.Slot.SlotAutoStopInfo = tHulaAutoStop;
			   tHulaUI.Slot.DoSetAuto();
			   break;
			case 122:
			   TUI_SkySonSlot tSkySonUI = (TUI_SkySonSlot)GameInfo.UIMgr.GetUI(eUI.SkySonSlot);
			   TSkySonSlotAutoStop tSkySonAutoStop = new TSkySonSlotAutoStop();
			   tSkySonAutoStop.Cyclelimit = mIsSlotCycle;
			   tSkySonAutoStop.CycleTime = mSlotCycleInPut.value.ToInt();
			   tSkySonAutoStop.Coinlimit = mIsSlotCoin;
			   tSkySonAutoStop.CoinTime = mSlotCoinInPut.value.ToInt();
			   tSkySonAutoStop.Bonuslimit = mIsSlotBonus;
			   tSkySonAutoStop.BonusTime = 1;
			   tSkySonAutoStop.Lottory = mIsSlotLottory;
			   tSkySonAutoStop.LottoryGet = false;
			   tSkySonUI.Slot.SlotAutoStopInfo = tSkySonAutoStop;
			   tSkySonUI.Slot.DoSetAuto();
			   break;
			// Kinds 202 and 203 set no coin limit and start through DoStartAuto.
			case 202://問神
			   TUI_AskGod tAskGodUI = (TUI_AskGod)GameInfo.UIMgr.GetUI(eUI.AskGod);
			   TAskGodtAutoStop tAskGodStop = new TAskGodtAutoStop();
			   tAskGodStop.Cyclelimit = mIsSlotCycle;
			   tAskGodStop.CycleTime = mSlotCycleInPut.value.ToInt();
			   tAskGodStop.Bonuslimit = mIsSlotBonus;
			   tAskGodStop.BonusTime = 1;
			   tAskGodStop.Lottory = mIsSlotLottory;
			   tAskGodStop.LottoryGet = false;
			   tAskGodUI.AskGod.AskGodAutoStop = tAskGodStop;
			   tAskGodUI.AskGod.DoStartAuto();
			   break;
			case 203://籃球
			  TUI_Basketball tBasketballUI = (TUI_Basketball)GameInfo.UIMgr.GetUI(eUI.Basketball);
			  TBasketballAutoStop tBasketballStop = new TBasketballAutoStop();
			  tBasketballStop.Cyclelimit = mIsSlotCycle;
			  tBasketballStop.CycleTime = mSlotCycleInPut.value.ToInt();
			  tBasketballStop.Bonuslimit = mIsSlotBonus;
			  tBasketballStop.BonusTime = 1;
			  tBasketballStop.Lottory = mIsSlotLottory;
			  tBasketballStop.LottoryGet = false;
			  tBasketballUI.Basketball.BasketballAutoStop = tBasketballStop;
			  tBasketballUI.Basketball.DoStartAuto();
			  break;
			
			// Writes into the game's existing RedDogAutoStop and does not create a new object.
			// Kind 15 returns early if the UI or its RedDog is missing.
			case 15://紅狗
                TUI_RedDog tRedDogUI = (TUI_RedDog)GameInfo.UIMgr.GetUI(eUI.RedDog);
				
				if(tRedDogUI == null || tRedDogUI.RedDog == null)
				{
					return;
				}
				
				// The quick stop toggle maps to bAutoOpen. The cycle limit is forced on whatever
				// the cycle toggle shows, because SetUI hides that toggle's check box for this
				// kind.
				tRedDogUI.RedDog.RedDogAutoStop.bAutoOpen = mIsQuickStop;
                tRedDogUI.RedDog.RedDogAutoStop.Cyclelimit = true;
                tRedDogUI.RedDog.RedDogAutoStop.CycleTime = mSlotCycleInPut.value.ToInt();
                tRedDogUI.RedDog.RedDogAutoStop.Coinlimit = mIsSlotCoin;
                tRedDogUI.RedDog.RedDogAutoStop.CoinTime = mSlotCoinInPut.value.ToInt();
				// The bonus input becomes mAutoDouble, and the bonus toggle becomes bAutoDouble.
				tRedDogUI.RedDog.RedDogAutoStop.mAutoDouble = mSlotBonusInPut.value.ToInt();
				tRedDogUI.RedDog.RedDogAutoStop.bAutoDouble = mIsSlotBonus; //Double
				
				// Auto is switched on before DoAutoStart. If it is already on, it is left
				// unchanged.
				if(tRedDogUI.RedDog.Auto == false)
				{
					tRedDogUI.RedDog.Auto = true;
				}
			    tRedDogUI.RedDog.DoAutoStart();
				break;
			// Kind 14 returns early if the UI or its OUIScratch is missing. Otherwise it passes
			// the cycle input as the auto count and the cycle toggle as the mode.
			case 14://刮刮樂
			   TUI_Scratch tScratchUI = (TUI_Scratch)GameInfo.UIMgr.GetUI(eUI.Scratch);
			   
			   if(tScratchUI == null || tScratchUI.OUIScratch  == null)
				{
					return;
				}
			   
			   tScratchUI.OUIScratch.AutoModeCount = mSlotCycleInPut.value.ToInt();;
			   tScratchUI.OUIScratch.AutoMode = mIsSlotCycle;
				
			   // AutoMode is called on the UI after both values are written, so it sees the new
			   // count and mode.
			   tScratchUI.AutoMode(null);
			   	
			   break;
		   case 123:
					TUI_MowCowSLot tMowCowUI = (TUI_MowCowSLot)GameInfo.UIMgr.GetUI(eUI.MowCowSlot);
					TMowCowSlotAutoStop tMowCowAutoStop = new TMowCowSlotAutoStop();
					tMowCowAutoStop.Cyclelimit = mIsSlotCycle;
					tMowCowAutoStop.CycleTime = mSlotCycleInPut.value.ToInt();
					tMowCowAutoStop.Coinlimit = mIsSlotCoin;
					tMowCowAutoStop.CoinTime = mSlotCoinInPut.value.ToInt();
					tMowCowAutoStop.Bonuslimit = mIsSlotBonus;
					tMowCowAutoStop.BonusTime = 1;
					tMowCowAutoStop.Lottory = mIsSlotLottory;
					tMowCowAutoStop.LottoryGet = false;
					tMowCowUI.Slot.SlotAutoStopInfo = tMowCowAutoStop;
					tMowCowUI.Slot.DoSetAuto();
		   	break;
		}
	}
	
	/// <summary>
	/// Calls DoSetStopAuto on the slot of the current kind. Kinds 14, 15, 202 and 203 have no case
	/// here, so nothing is stopped for them.
	/// </summary>
	public void SetSlotAutoStop()
	{
		switch (GameKind)
		{
			case 110://英雄
				TUI_NewHeroSlot tHeroUI = (TUI_NewHeroSlot)GameInfo.UIMgr.GetUI(eUI.HeroSlot);
				tHeroUI.HeroSlot.DoSetStopAuto();
				break;
			case 112://水果
				TUI_FruitSlot tFruitUI = (TUI_FruitSlot)GameInfo.UIMgr.GetUI(eUI.FruitSlot);
				tFruitUI.Slot.DoSetStopAuto();
				break;
			case 111://吉寶
				TUI_RaltalioSlot tRaltalioUI = (TUI_RaltalioSlot)GameInfo.UIMgr.GetUI(eUI.RaltalioSlot);
				tRaltalioUI.Slot.DoSetStopAuto();
				break;
			case 113://海島
				TUI_OceanSlot tOceanUI = (TUI_OceanSlot)GameInfo.UIMgr.GetUI(eUI.OceanSlot);
				tOceanUI.Slot.DoSetStopAuto();
				break;
			case 114 ://天使戀人
                TUI_TSGirlsSlot tTsGirlsUI = (TUI_TSGirlsSlot)GameInfo.UIMgr.GetUI(eUI.TsGirlsSlot);
                tTsGirlsUI.Slot.DoSetStopAuto();
			    break;
			case 115 ://花月
                TUI_FlowerSlot tFlowerUI = (TUI_FlowerSlot)GameInfo.UIMgr.GetUI(eUI.FlowerSlot);
                tFlowerUI.Slot.DoSetStopAuto();
				break;
			case 116 ://夢想
                TUI_TreasureSlot tTreasureUI = (TUI_TreasureSlot)GameInfo.UIMgr.GetUI(eUI.TreasureSlot);
                tTreasureUI.Slot.DoSetStopAuto();
			    break;
			case 117 ://金華蝴蝶
			    TUI_MythSlot tMythUI = (TUI_MythSlot)GameInfo.UIMgr.GetUI(eUI.MythSlot);
		
				// Only kinds 117, 120, 121 and 122 check for a missing UI or slot before the stop
				// call.
				if(tMythUI == null || tMythUI.Slot == null)
				{
					return;
				}
                tMythUI.Slot.DoSetStopAuto();
				break;
			case 118:
				TUI_SouthSlot tSouthUI = (TUI_SouthSlot)GameInfo.UIMgr.GetUI(eUI.SouthSlot);
                tSouthUI.Slot.DoSetStopAuto();
				break;
			case 119:
			    TUI_SanGoSlot tSanGoUI = (TUI_SanGoSlot)GameInfo.UIMgr.GetUI(eUI.SanGoSlot);
                tSanGoUI.Slot.DoSetStopAuto();
				break;
			case 120:
			    TUI_JokerSlot tJokerUI = (TUI_JokerSlot)GameInfo.UIMgr.GetUI(eUI.JokerSlot);
		
				if(tJokerUI == null || tJokerUI.Slot == null)
				{
					return;
				}
                tJokerUI.Slot.DoSetStopAuto();
				break;
			case 121:
			    TUI_HulaSlot tHulaUI = (TUI_HulaSlot)GameInfo.UIMgr.GetUI(eUI.HulaSlot);
		
				if(tHulaUI == null || tHulaUI.Slot == null)
				{
					return;
				}
                tHulaUI.Slot.DoSetStopAuto();
				break;
			case 122:
			    TUI_SkySonSlot tSkySonUI = (TUI_SkySonSlot)GameInfo.UIMgr.GetUI(eUI.SkySonSlot);
		
				if(tSkySonUI == null || tSkySonUI.Slot == null)
				{
					return;
				}
                tSkySonUI.Slot.DoSetStopAuto();
				break;
			case 123:
			   TUI_MowCowSLot tMowCowUI = (TUI_MowCowSLot)GameInfo.UIMgr.GetUI(eUI.MowCowSlot);
               tMowCowUI.Slot.DoSetStopAuto();
			   break;
		}
	}
	
	/// <summary>
	/// Reads the player's amount from the active game's UI: a Coin value for most kinds,
	/// PlayerHaveChip for kinds 117 and 121, and PlayerMoney plus 100 for kind 15. It then rounds
	/// that amount up to a multiple of mSlotCoinCeiling, caches it and returns it. Kinds not listed
	/// leave tCoin at 0 and yield 0.
	/// </summary>
	private int GetSlotCoinNum()
	{
		int tCoin = 0;
		switch(GameKind)
		{
			case 110 :
				TUI_NewHeroSlot tHeroUI = (TUI_NewHeroSlot)GameInfo.UIMgr.GetUI(eUI.HeroSlot);
				tCoin = tHeroUI.Coin.Value;
				break;
			case 112 :
				TUI_FruitSlot tFruitUI = (TUI_FruitSlot)GameInfo.UIMgr.GetUI(eUI.FruitSlot);
				tCoin = tFruitUI.Coin.Value;
				break;
			case 111 :
				TUI_RaltalioSlot tRaltalioUI = (TUI_RaltalioSlot)GameInfo.UIMgr.GetUI(eUI.RaltalioSlot);
				tCoin = tRaltalioUI.Coin.Value;
				break;
			case 113 :
				TUI_OceanSlot tOceanUI = (TUI_OceanSlot)GameInfo.UIMgr.GetUI(eUI.OceanSlot);
				tCoin = tOceanUI.Coin.Value;
				break;
			case 114 :
				TUI_TSGirlsSlot tTsGirlsUI = (TUI_TSGirlsSlot)GameInfo.UIMgr.GetUI(eUI.TsGirlsSlot);
				tCoin = tTsGirlsUI.Coin.Value;
				break;
		   case 115 :
				TUI_FlowerSlot tFlowerUI = (TUI_FlowerSlot)GameInfo.UIMgr.GetUI(eUI.FlowerSlot);
				tCoin = tFlowerUI.Coin.Value;
				break;
		   case 116 :
				TUI_TreasureSlot tTreasureUI = (TUI_TreasureSlot)GameInfo.UIMgr.GetUI(eUI.TreasureSlot);
				tCoin = tTreasureUI.Coin.Value;
				break;
		   case 117 :
				TUI_MythSlot tMythUI = (TUI_MythSlot)GameInfo.UIMgr.GetUI(eUI.MythSlot);
		
				if(tMythUI == null || tMythUI.Slot == null)
				{
					// If kind 117's UI is not ready, the previously cached value is returned
					// without rounding.
					return mSlotCoinNum;
				}
				
				tCoin = (int)tMythUI.Slot.PlayerHaveChip;
				break;
		   case 15 :
			    TUI_RedDog tRedDogUI = (TUI_RedDog)GameInfo.UIMgr.GetUI(eUI.RedDog);
				// Example: a PlayerMoney of 250 becomes 350, which rounds up to 400 with a unit of
				// 100.
				tCoin = (int)tRedDogUI.RedDog.PlayerMoney + 100;
				break;
			case 118 :
			    TUI_SouthSlot tSouthUI = (TUI_SouthSlot)GameInfo.UIMgr.GetUI(eUI.SouthSlot);
				tCoin = (int)tSouthUI.Coin.Value;
				break;
			case 119 :
			    TUI_SanGoSlot tSanGoUI = (TUI_SanGoSlot)GameInfo.UIMgr.GetUI(eUI.SanGoSlot);
				tCoin = (int)tSanGoUI.Coin.Value;
				break;
			case 120 :
			    TUI_JokerSlot tJokerUI = (TUI_JokerSlot)GameInfo.UIMgr.GetUI(eUI.JokerSlot);
				tCoin = (int)tJokerUI.Coin.Value;
				break;
			case 121 :
			    TUI_HulaSlot tHulaUI = (TUI_HulaSlot)GameInfo.UIMgr.GetUI(eUI.HulaSlot);
				tCoin = (int)tHulaUI.Slot.PlayerHaveChip;
				break;
			case 122 :
			    TUI_SkySonSlot tSkySonUI = (TUI_SkySonSlot)GameInfo.UIMgr.GetUI(eUI.SkySonSlot);
				tCoin = (int)tSkySonUI.Coin.Value;
				break;
			case 123:
			    TUI_MowCowSLot tMowCowUI = (TUI_MowCowSLot)GameInfo.UIMgr.GetUI(eUI.MowCowSlot);
				tCoin = (int)tMowCowUI.Coin.Value;
				break;
		}
		
		double tCoinNum = 0;
		// Dividing the int by a double gives a fractional result that can be rounded up. For
		// example, 1201 / 100 = 12.01, and Math.Ceiling gives 13.
		tCoinNum = Math.Ceiling(tCoin / mSlotCoinCeiling);
		
		// Both factors are cast to int before they are multiplied, so a fractional unit loses its
		// fraction here. With 13 and 100 the result is 1300.
		mSlotCoinNum = (int)tCoinNum * (int)mSlotCoinCeiling;
		return mSlotCoinNum;
	}
	
	//UI設定
	private void SetUI(int vGameType)
	{
		// Adapts the shared panel to GameKind. It hides options the game does not use, moves the
		// remaining ones into place and relabels rule texts. Kinds without a case keep the prefab
		// layout and the labels from SetWords.
		GameObject mObj = null;
		UILabel mText = null;
		switch(GameKind)
		{
			case 110 :
				// For kind 110, quick stop and Bonus2 are hidden and the other four rows are
				// restacked in a single column at x 140.
				mObj = mUI.FindChild("Panel_SlotAuto/Button_QuickStop").gameObject;
				mObj.SetActive(false);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Bonus2").gameObject;
				mObj.SetActive(false);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite").gameObject;
				mObj.transform.localPosition = new Vector3(140, 130);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Turnnum").gameObject;
				mObj.transform.localPosition = new Vector3(140, 20);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Lottory").gameObject;
				mObj.transform.localPosition = new Vector3(140, -80);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Bonus").gameObject;
				mObj.transform.localPosition = new Vector3(140, -125);
				
				mText = mUI.FindChild("Panel_SlotAuto/Button_Bonus/Rules").GetComponent<UILabel>();
				mText.text = Const_Common.GetDataString(string_Num+5);
				mText.MakePixelPerfect();
				break;
			
			case 112 :
				// Kinds 112 and 111 keep the full layout apart from Bonus2 and only relabel the
				// Bonus rule.
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Bonus2").gameObject;
				mObj.SetActive(false);
				
				mText = mUI.FindChild("Panel_SlotAuto/Button_Bonus/Rules").GetComponent<UILabel>();
				mText.text = Const_Common.GetDataString(string_Num+6);
				mText.MakePixelPerfect();
				break;
			case 111 :
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Bonus2").gameObject;
				mObj.SetActive(false);
				
				mText = mUI.FindChild("Panel_SlotAuto/Button_Bonus/Rules").GetComponent<UILabel>();
				mText.text = Const_Common.GetDataString(string_Num+7);
				mText.MakePixelPerfect();
				break;
			case 113://海島
				// Kind 113 keeps the Bonus2 row with its input and hides Button_Bonus. Lottory and
				// Bonus2 move to the top of the column.
				mObj = mUI.FindChild("Panel_SlotAuto/Button_QuickStop").gameObject;
				mObj.SetActive(false);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Bonus").gameObject;
				mObj.SetActive(false);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite").gameObject;
				mObj.transform.localPosition = new Vector3(140, 15);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Turnnum").gameObject;
				mObj.transform.localPosition = new Vector3(140, -80);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Lottory").gameObject;
				mObj.transform.localPosition = new Vector3(140, 150);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Bonus2").gameObject;
				mObj.transform.localPosition = new Vector3(140, 100);
				
				mText = mUI.FindChild("Panel_SlotAuto/Button_Bonus2/Rules").GetComponent<UILabel>();
				mText.text = Const_Common.GetDataString(string_Num+8);
				mText.MakePixelPerfect();
				break;
			//天使戀人
			case 114:
                mObj = mUI.FindChild("Panel_SlotAuto/Button_Bonus2").gameObject;
                mObj.SetActive(false);

                mText = mUI.FindChild("Panel_SlotAuto/Button_Bonus/Rules").GetComponent<UILabel>();
                mText.text = Const_Common.GetDataString(string_Num + 9);
                mText.MakePixelPerfect();
			    break;
			case 115://花月夜
                mObj = mUI.FindChild("Panel_SlotAuto/Button_QuickStop").gameObject;
                mObj.SetActive(false);
				
                mObj = mUI.FindChild("Panel_SlotAuto/Button_Bonus2").gameObject;
                mObj.SetActive(false);
				
                mObj = mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite").gameObject;
                mObj.transform.localPosition = new Vector3(140, 130);
				
                mObj = mUI.FindChild("Panel_SlotAuto/Button_Turnnum").gameObject;
                mObj.transform.localPosition = new Vector3(140, 20);
				
                mObj = mUI.FindChild("Panel_SlotAuto/Button_Lottory").gameObject;
                mObj.SetActive(false);
				
                mObj = mUI.FindChild("Panel_SlotAuto/Button_Bonus").gameObject;
                mObj.transform.localPosition = new Vector3(140, -100);
				
                mText = mUI.FindChild("Panel_SlotAuto/Button_Bonus/Rules").GetComponent<UILabel>();
                mText.text = Const_Common.GetDataString(string_Num+5);
                mText.MakePixelPerfect();
				break;
			case 116:
                var tBack = mUI.FindChild("Panel_SlotAuto/Background").GetComponent<UITexture>();
				
				mObj = mUI.FindChild("Panel_SlotAuto/Title").gameObject;
				
                mObj = mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite").gameObject;

				mObj = mUI.FindChild("Panel_SlotAuto/Button_Back").gameObject;
				
                mObj = mUI.FindChild("Panel_SlotAuto/Button_Confirm").gameObject;
				
                // Kind 116 hides quick stop and Button_Bonus and relabels the Bonus2 rule. Its
                // bonus input feeds BonusTime in SetAutoData.
                mObj = mUI.FindChild("Panel_SlotAuto/Button_QuickStop").gameObject;
                mObj.SetActive(false);
				
				mText = mUI.FindChild("Panel_SlotAuto/Button_Bonus2/Rules").GetComponent<UILabel>();
                mText.text = Const_Common.GetDataString(string_Num+10);
                mText.MakePixelPerfect();
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Bonus").gameObject;
                mObj.SetActive(false);
		   	 break;
		    case 117:
				// Kind 117 hides every bonus and lottory row, clears the Bonus rule text, shrinks
				// the background to a height of 450 and moves Back and Confirm up.
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Bonus2").gameObject;
                mObj.SetActive(false);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Lottory").gameObject;
                mObj.SetActive(false);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Bonus").gameObject;
                mObj.SetActive(false);
				
				mText = mUI.FindChild("Panel_SlotAuto/Button_Bonus/Rules").GetComponent<UILabel>();
				mText.text = string.Empty;
					
				mObj = mUI.FindChild("Panel_SlotAuto/Background").gameObject;
                mObj.transform.localPosition = new Vector3(0, 25, 0);
                mObj.GetComponent<UIWidget>().height = 450;
				
				
                mObj = mUI.FindChild("Panel_SlotAuto/Button_Back").gameObject;
                mObj.transform.localPosition = new Vector3(100f, -130, 0);
				
                mObj = mUI.FindChild("Panel_SlotAuto/Button_Confirm").gameObject;
                mObj.transform.localPosition = new Vector3(-100f, -130, 0);
			
			break;
			case 14:
				// The cycle step drops to 1 for kind 14 before any arrow press. Every row except
				// the cycle input is hidden, and the background shrinks to a height of 300.
				mCycleChange = 1;
                mObj = mUI.FindChild("Panel_SlotAuto/Title").gameObject;
                mObj.GetComponent<UILabel>().text = Const_Common.GetDataString(string_Num + 11);
                mObj.GetComponent<UILabel>().MakePixelPerfect();
                mObj.transform.localPosition = new Vector3(0, 130, 0);

                var tBackUI14 = mUI.FindChild("Panel_SlotAuto/Background").GetComponent<UITexture>();
				tBackUI14.height = 300;
				
                // The cycle check box is hidden, but SetAutoData still sends mIsSlotCycle as the
                // auto mode for kind 14.
                mUI.FindChild("Panel_SlotAuto/Button_Turnnum/Background").gameObject.SetActive(false);
				
                mObj = mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite").gameObject;
                mObj.SetActive(false);
				
                mObj = mUI.FindChild("Panel_SlotAuto/Button_Back").gameObject;
                mObj.transform.localPosition = new Vector3(100f, -80, 0);
				
                mObj = mUI.FindChild("Panel_SlotAuto/Button_Confirm").gameObject;
                mObj.transform.localPosition = new Vector3(-100f, -80, 0);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Lottory").gameObject;
                mObj.SetActive(false);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_QuickStop").gameObject;
                mObj.SetActive(false);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Bonus2").gameObject;
                mObj.SetActive(false);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Turnnum").gameObject;
                mObj.transform.localPosition = new Vector3(140, 50, 0);
                mUI.FindChild("Panel_SlotAuto/Button_Turnnum/Rules").GetComponent<UILabel>().text = Const_Common.GetDataString(string_Num + 12);
                mUI.FindChild("Panel_SlotAuto/Button_Turnnum/Rules").GetComponent<UILabel>().MakePixelPerfect();

				mObj = mUI.FindChild("Panel_SlotAuto/Button_Bonus").gameObject;
                mObj.SetActive(false);
				
			    break;
			case 15:
				// Kind 15 arranges its rows as cycle, Bonus2 and coin. tMore is reused to keep
				// each label's and background's x while pinning its local y to 10.
				var tMore = Vector3.zero;
				
				mObj = mUI.FindChild("Panel_SlotAuto/Title").gameObject;
                mObj.GetComponent<UILabel>().text = Const_Common.GetDataString(string_Num + 13);
                mObj.GetComponent<UILabel>().MakePixelPerfect();
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_QuickStop").gameObject;
                mObj.transform.localPosition = new Vector3(140, -135, 0);
                mUI.FindChild("Panel_SlotAuto/Button_QuickStop/Rules").GetComponent<UILabel>().text = Const_Common.GetDataString(string_Num + 14);
                mUI.FindChild("Panel_SlotAuto/Button_QuickStop/Rules").GetComponent<UILabel>().MakePixelPerfect();
				
				//自動局數
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Turnnum").gameObject;
                mObj.transform.localPosition = new Vector3(140f, 160, 0);
                // The two-character limit on the cycle and bonus inputs matches the 99 and 11 caps
                // that SetData sets for kind 15.
                mUI.FindChild("Panel_SlotAuto/Button_Turnnum/Item_Input/Input").GetComponent<UIInput>().characterLimit = 2;
                mUI.FindChild("Panel_SlotAuto/Button_Turnnum/Rules").GetComponent<UILabel>().text = Const_Common.GetDataString(string_Num + 15);
                mUI.FindChild("Panel_SlotAuto/Button_Turnnum/Rules").GetComponent<UILabel>().MakePixelPerfect();
                tMore = mUI.FindChild("Panel_SlotAuto/Button_Turnnum/Rules").transform.localPosition;
                mUI.FindChild("Panel_SlotAuto/Button_Turnnum/Rules").transform.localPosition = new Vector3(tMore.x, 10);
                mUI.FindChild("Panel_SlotAuto/Button_Turnnum/Background").SetActive(false);
				
				//Double上限
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Bonus2").gameObject;
                mObj.transform.localPosition = new Vector3(140, 60, 0);
                mUI.FindChild("Panel_SlotAuto/Button_Bonus2/Rules").GetComponent<UILabel>().text = Const_Common.GetDataString(string_Num + 16);
                mUI.FindChild("Panel_SlotAuto/Button_Bonus2/Rules").GetComponent<UILabel>().MakePixelPerfect();
                mUI.FindChild("Panel_SlotAuto/Button_Bonus2/Item_Input/Input").GetComponent<UIInput>().characterLimit = 2;
				
                tMore = mUI.FindChild("Panel_SlotAuto/Button_Bonus2/Rules").transform.localPosition;
                mUI.FindChild("Panel_SlotAuto/Button_Bonus2/Rules").transform.localPosition = new Vector3(tMore.x, 10);
				
				tMore = mUI.FindChild("Panel_SlotAuto/Button_Bonus2/Background").transform.localPosition;
                mUI.FindChild("Panel_SlotAuto/Button_Bonus2/Background").transform.localPosition = new Vector3(tMore.x, 10);
				
				// For GameInfo.LangKind 2, the Bonus2 rule label is reduced to font size 22 and
				// wraps within a width of 290 by growing in height.
				if (GameInfo.LangKind == 2) 
				{
					mUI.FindChild("Panel_SlotAuto/Button_Bonus2/Rules").GetComponent<UILabel>().fontSize = 22;
					mUI.FindChild("Panel_SlotAuto/Button_Bonus2/Rules").GetComponent<UILabel>().overflowMethod = UILabel.Overflow.ResizeHeight;
					mUI.FindChild("Panel_SlotAuto/Button_Bonus2/Rules").GetComponent<UILabel>().width = 290;
				}
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite").gameObject;
                mObj.transform.localPosition = new Vector3(140, -40, 0);
				
				tMore = mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite/Rules").transform.localPosition;
                mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite/Rules").transform.localPosition = new Vector3(tMore.x, 10);
				
				tMore = mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite/Background").transform.localPosition;
                mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite/Background").transform.localPosition = new Vector3(tMore.x, 10);
					
					
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Back").gameObject;
                mObj.transform.localPosition = new Vector3(100f, -195, 0);
				
                mObj = mUI.FindChild("Panel_SlotAuto/Button_Confirm").gameObject;
                mObj.transform.localPosition = new Vector3(-100f, -195, 0);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Lottory").gameObject;
                mObj.SetActive(false);

			 	mObj = mUI.FindChild("Panel_SlotAuto/Button_Bonus").gameObject;
                mObj.SetActive(false);
			break;
			
			case 118 :
				mObj = mUI.FindChild("Panel_SlotAuto/Button_QuickStop").gameObject;
				mObj.SetActive(false);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Bonus2").gameObject;
				mObj.SetActive(false);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite").gameObject;
				mObj.transform.localPosition = new Vector3(140, 130);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Turnnum").gameObject;
				mObj.transform.localPosition = new Vector3(140, 20);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Lottory").gameObject;
				mObj.SetActive(false);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Bonus").gameObject;
				mObj.transform.localPosition = new Vector3(140, -100);
				
				mText = mUI.FindChild("Panel_SlotAuto/Button_Bonus/Rules").GetComponent<UILabel>();
				mText.text = Const_Common.GetDataString(string_Num+5);
				mText.MakePixelPerfect();
				break;
			
			case 119 :
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Bonus2").gameObject;
				mObj.SetActive(false);
				
				mText = mUI.FindChild("Panel_SlotAuto/Button_Bonus/Rules").GetComponent<UILabel>();
				mText.text = Const_Common.GetDataString(string_Num+5);
				mText.MakePixelPerfect();
				break;
			case 120 :
				mObj = mUI.FindChild("Panel_SlotAuto/Button_QuickStop").gameObject;
				mObj.SetActive(false);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Bonus2").gameObject;
				mObj.SetActive(false);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite").gameObject;
				mObj.transform.localPosition = new Vector3(140, 130);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Turnnum").gameObject;
				mObj.transform.localPosition = new Vector3(140, 20);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Lottory").gameObject;
				mObj.SetActive(false);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Bonus").gameObject;
				mObj.transform.localPosition = new Vector3(140, -100);
				
				mText = mUI.FindChild("Panel_SlotAuto/Button_Bonus/Rules").GetComponent<UILabel>();
				mText.text = Const_Common.GetDataString(string_Num+5);
				mText.MakePixelPerfect();
				break;
			case 121 :
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Bonus").gameObject;
				mObj.SetActive(false);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Bonus2").gameObject;
				mObj.SetActive(false);
				break;
			case 122 :
				mObj = mUI.FindChild("Panel_SlotAuto/Button_QuickStop").gameObject;
				mObj.SetActive(false);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Bonus2").gameObject;
				mObj.SetActive(false);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite").gameObject;
				mObj.transform.localPosition = new Vector3(140, 130);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Turnnum").gameObject;
				mObj.transform.localPosition = new Vector3(140, 20);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Lottory").gameObject;
				mObj.SetActive(false);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Bonus").gameObject;
				mObj.transform.localPosition = new Vector3(140, -100);
				
				mText = mUI.FindChild("Panel_SlotAuto/Button_Bonus/Rules").GetComponent<UILabel>();
				// Kind 122 sets this label to a literal instead of a string-table entry and does
				// not call MakePixelPerfect.
				mText.text = "進入Bonus時停止";
				break;
			case 202://問神
				// Kinds 202 and 203 hide the coin, Bonus2 and quick stop rows and relabel the rest
				// with fixed string ids instead of string_Num offsets.
				mObj = mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite").gameObject;
				mObj.SetActive(false);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Bonus2").gameObject;
				mObj.SetActive(false);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_QuickStop").gameObject;
				mObj.SetActive(false);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Turnnum").gameObject;
				mObj.transform.localPosition = new Vector3(140, 60);
				mUI.FindChild("Panel_SlotAuto/Button_Turnnum/Rules").GetComponent<UILabel>().text = Const_Common.GetDataString(55059);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Lottory").gameObject;
				mObj.transform.localPosition = new Vector3(140, 140);
				mUI.FindChild("Panel_SlotAuto/Button_Lottory/Rules").GetComponent<UILabel>().text = Const_Common.GetDataString(55058);
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Bonus").gameObject;
				mObj.transform.localPosition = new Vector3(140, -70);
				mUI.FindChild("Panel_SlotAuto/Button_Bonus/Rules").GetComponent<UILabel>().text = Const_Common.GetDataString(55060);
			    break;
			case 203://籃球
				mObj = mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite").gameObject;
				mObj.SetActive(false);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Bonus2").gameObject;
				mObj.SetActive(false);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_QuickStop").gameObject;
				mObj.SetActive(false);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Turnnum").gameObject;
				mObj.transform.localPosition = new Vector3(140, 60);
				mUI.FindChild("Panel_SlotAuto/Button_Turnnum/Rules").GetComponent<UILabel>().text = Const_Common.GetDataString(55120);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Lottory").gameObject;
				mObj.transform.localPosition = new Vector3(140, 140);
				mUI.FindChild("Panel_SlotAuto/Button_Lottory/Rules").GetComponent<UILabel>().text = Const_Common.GetDataString(55119);
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Bonus").gameObject;
				mObj.transform.localPosition = new Vector3(140, -70);
				mUI.FindChild("Panel_SlotAuto/Button_Bonus/Rules").GetComponent<UILabel>().text = Const_Common.GetDataString(55121);
			    break;
			case 123 ://牛精靈
				mObj = mUI.FindChild("Panel_SlotAuto/Button_QuickStop").gameObject;
				mObj.SetActive(false);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Bonus2").gameObject;
				mObj.SetActive(false);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_MoneyLimite").gameObject;
				mObj.transform.localPosition = new Vector3(140, 130);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Turnnum").gameObject;
				mObj.transform.localPosition = new Vector3(140, 20);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Lottory").gameObject;
				mObj.SetActive(false);
				
				mObj = mUI.FindChild("Panel_SlotAuto/Button_Bonus").gameObject;
				mObj.transform.localPosition = new Vector3(140, -100);
				
				mText = mUI.FindChild("Panel_SlotAuto/Button_Bonus/Rules").GetComponent<UILabel>();
				mText.text = Const_Common.GetDataString(string_Num+5);
				mText.MakePixelPerfect();
			    break;   
		}
	}
	
	/// <summary>
	/// Loads the active game's stored auto-stop settings into the toggles first and then into the
	/// inputs. The toggle setters reset the inputs when turned off, so the inputs must be written
	/// afterwards or they would be overwritten.
	/// </summary>
	private void SetData(int vGameType)
	{
		switch(GameKind)
		{
			case 110 ://英雄
				TUI_NewHeroSlot tHeroUI = (TUI_NewHeroSlot)GameInfo.UIMgr.GetUI(eUI.HeroSlot);
				IsSlotCycle = tHeroUI.HeroSlot.SlotAutoStop.Cyclelimit;
				IsSlotCoin = tHeroUI.HeroSlot.SlotAutoStop.Coinlimit;
				IsSlotBonus = tHeroUI.HeroSlot.SlotAutoStop.Bonuslimit;
				IsSlotLottory = tHeroUI.HeroSlot.SlotAutoStop.Lottory;
	
				// The cycle input shows the stored count only when it is above mMinCycle. For
				// example, a stored 0 shows 10 and a stored 30 shows 30.
				if(tHeroUI.HeroSlot.SlotAutoStop.CycleTime > mMinCycle)
				{
					mSlotCycleInPut.value = tHeroUI.HeroSlot.SlotAutoStop.CycleTime.ToString();
				}
				else
				{
					mSlotCycleInPut.value = mMinCycle.ToString();
				}
				
				// The coin input shows the stored value only when it is above the rounded balance.
				// SlotCoinNum is read in both the test and the else branch, and each read
				// re-queries the game.
				if(tHeroUI.HeroSlot.SlotAutoStop.CoinTime > SlotCoinNum)
				{
					mSlotCoinInPut.value = tHeroUI.HeroSlot.SlotAutoStop.CoinTime.ToString();
				}
				else
				{
					mSlotCoinInPut.value = SlotCoinNum.ToString();
				}
				break;
			case 112://水果
				TUI_FruitSlot tFruitUI = (TUI_FruitSlot)GameInfo.UIMgr.GetUI(eUI.FruitSlot);
				// Kinds 112, 111, 114, 119 and 121 also restore quick stop, matching the kinds
				// whose confirm copies it.
				IsQuickStop = tFruitUI.Slot.SlotAutoStopInfo.QuickStop;
				IsSlotCycle = tFruitUI.Slot.SlotAutoStopInfo.Cyclelimit;
				IsSlotCoin = tFruitUI.Slot.SlotAutoStopInfo.Coinlimit;
				IsSlotBonus = tFruitUI.Slot.SlotAutoStopInfo.Bonuslimit;
				IsSlotLottory = tFruitUI.Slot.SlotAutoStopInfo.Lottory;

				if(tFruitUI.Slot.SlotAutoStopInfo.CycleTime > mMinCycle)
				{
					mSlotCycleInPut.value = tFruitUI.Slot.SlotAutoStopInfo.CycleTime.ToString();
				}
				else
				{
					mSlotCycleInPut.value = mMinCycle.ToString();
				}
				
				if(tFruitUI.Slot.SlotAutoStopInfo.CoinTime > SlotCoinNum)
				{
					mSlotCoinInPut.value = tFruitUI.Slot.SlotAutoStopInfo.CoinTime.ToString();
				}
				else
				{
					mSlotCoinInPut.value = SlotCoinNum.ToString();
				}
				break;
			case 111://吉寶
				TUI_RaltalioSlot tRaltalioUI = (TUI_RaltalioSlot)GameInfo.UIMgr.GetUI(eUI.RaltalioSlot);
				IsQuickStop = tRaltalioUI.Slot.SlotAutoStopInfo.QuickStop;
				IsSlotCycle = tRaltalioUI.Slot.SlotAutoStopInfo.Cyclelimit;
				IsSlotCoin = tRaltalioUI.Slot.SlotAutoStopInfo.Coinlimit;
				IsSlotBonus = tRaltalioUI.Slot.SlotAutoStopInfo.Bonuslimit;
				IsSlotLottory = tRaltalioUI.Slot.SlotAutoStopInfo.Lottory;

				if(tRaltalioUI.Slot.SlotAutoStopInfo.CycleTime > mMinCycle)
				{
					mSlotCycleInPut.value = tRaltalioUI.Slot.SlotAutoStopInfo.CycleTime.ToString();
				}
				else
				{
					mSlotCycleInPut.value = mMinCycle.ToString();
				}
				
				if(tRaltalioUI.Slot.SlotAutoStopInfo.CoinTime > SlotCoinNum)
				{
					mSlotCoinInPut.value = tRaltalioUI.Slot.SlotAutoStopInfo.CoinTime.ToString();
				}
				else
				{
					mSlotCoinInPut.value = SlotCoinNum.ToString();
				}
				break;
			case 113 ://海島
				TUI_OceanSlot tOceanUI = (TUI_OceanSlot)GameInfo.UIMgr.GetUI(eUI.OceanSlot);
				IsSlotCycle = tOceanUI.Slot.SlotAutoStopInfo.Cyclelimit;
				IsSlotCoin = tOceanUI.Slot.SlotAutoStopInfo.Coinlimit;
				IsSlotBonus = tOceanUI.Slot.SlotAutoStopInfo.Bonuslimit;
				IsSlotLottory = tOceanUI.Slot.SlotAutoStopInfo.Lottory;

				if(tOceanUI.Slot.SlotAutoStopInfo.CycleTime > mMinCycle)
				{
					mSlotCycleInPut.value = tOceanUI.Slot.SlotAutoStopInfo.CycleTime.ToString();
				}
				else
				{
					mSlotCycleInPut.value = mMinCycle.ToString();
				}
				
				if(tOceanUI.Slot.SlotAutoStopInfo.CoinTime > SlotCoinNum)
				{
					mSlotCoinInPut.value = tOceanUI.Slot.SlotAutoStopInfo.CoinTime.ToString();
				}
				else
				{
					mSlotCoinInPut.value = SlotCoinNum.ToString();
				}
				break;
			case 114 ://天使戀人
				TUI_TSGirlsSlot tTsGirlsUI = (TUI_TSGirlsSlot)GameInfo.UIMgr.GetUI(eUI.TsGirlsSlot);
				IsQuickStop = tTsGirlsUI.Slot.SlotAutoStopInfo.QuickStop;
				IsSlotCycle = tTsGirlsUI.Slot.SlotAutoStopInfo.Cyclelimit;
				IsSlotCoin = tTsGirlsUI.Slot.SlotAutoStopInfo.Coinlimit;
				IsSlotBonus = tTsGirlsUI.Slot.SlotAutoStopInfo.Bonuslimit;
				IsSlotLottory = tTsGirlsUI.Slot.SlotAutoStopInfo.Lottory;

				if(tTsGirlsUI.Slot.SlotAutoStopInfo.CycleTime > mMinCycle)
				{
					mSlotCycleInPut.value = tTsGirlsUI.Slot.SlotAutoStopInfo.CycleTime.ToString();
				}
				else
				{
					mSlotCycleInPut.value = mMinCycle.ToString();
				}
				
				if(tTsGirlsUI.Slot.SlotAutoStopInfo.CoinTime > SlotCoinNum)
				{
					mSlotCoinInPut.value = tTsGirlsUI.Slot.SlotAutoStopInfo.CoinTime.ToString();
				}
				else
				{
					mSlotCoinInPut.value = SlotCoinNum.ToString();
				}
				break;
			case 115 ://花月
			   TUI_FlowerSlot tFlowerUI = (TUI_FlowerSlot)GameInfo.UIMgr.GetUI(eUI.FlowerSlot);
				IsSlotCycle = tFlowerUI.Slot.SlotAutoStopInfo.Cyclelimit;
				IsSlotCoin = tFlowerUI.Slot.SlotAutoStopInfo.Coinlimit;
				IsSlotBonus = tFlowerUI.Slot.SlotAutoStopInfo.Bonuslimit;
				IsSlotLottory = tFlowerUI.Slot.SlotAutoStopInfo.Lottory;
	
				if(tFlowerUI.Slot.SlotAutoStopInfo.CycleTime > mMinCycle)
				{
					mSlotCycleInPut.value = tFlowerUI.Slot.SlotAutoStopInfo.CycleTime.ToString();
				}
				else
				{
					mSlotCycleInPut.value = mMinCycle.ToString();
				}
				
				if(tFlowerUI.Slot.SlotAutoStopInfo.CoinTime > SlotCoinNum)
				{
					mSlotCoinInPut.value = tFlowerUI.Slot.SlotAutoStopInfo.CoinTime.ToString();
				}
				else
				{
					mSlotCoinInPut.value = SlotCoinNum.ToString();
				}
				break;
			case 116 ://夢想
				TUI_TreasureSlot tTreasureUI = (TUI_TreasureSlot)GameInfo.UIMgr.GetUI(eUI.TreasureSlot);
				IsSlotCycle = tTreasureUI.Slot.SlotAutoStopInfo.Cyclelimit;
				IsSlotCoin = tTreasureUI.Slot.SlotAutoStopInfo.Coinlimit;
				IsSlotBonus = tTreasureUI.Slot.SlotAutoStopInfo.Bonuslimit;
				IsSlotLottory = tTreasureUI.Slot.SlotAutoStopInfo.Lottory;
	
				if(tTreasureUI.Slot.SlotAutoStopInfo.CycleTime > mMinCycle)
				{
					mSlotCycleInPut.value = tTreasureUI.Slot.SlotAutoStopInfo.CycleTime.ToString();
				}
				else
				{
					mSlotCycleInPut.value = mMinCycle.ToString();
				}
				
				if(tTreasureUI.Slot.SlotAutoStopInfo.CoinTime > SlotCoinNum)
				{
					mSlotCoinInPut.value = tTreasureUI.Slot.SlotAutoStopInfo.CoinTime.ToString();
				}
				else
				{
					mSlotCoinInPut.value = SlotCoinNum.ToString();
				}
				break;
			case 117 ://金華蝴蝶
				TUI_MythSlot tMythUI = (TUI_MythSlot)GameInfo.UIMgr.GetUI(eUI.MythSlot);
		
				if(tMythUI == null || tMythUI.Slot == null)
				{
					return;
				}
				// Kind 117 restores only quick stop, cycle and coin, and returns early if the slot
				// is missing.
				IsQuickStop = tMythUI.Slot.SlotAutoStopInfo.QuickStop;
				IsSlotCycle = tMythUI.Slot.SlotAutoStopInfo.Cyclelimit;
				IsSlotCoin = tMythUI.Slot.SlotAutoStopInfo.Coinlimit;
	
				if(tMythUI.Slot.SlotAutoStopInfo.CycleTime > mMinCycle)
				{
					mSlotCycleInPut.value = tMythUI.Slot.SlotAutoStopInfo.CycleTime.ToString();
				}
				else
				{
					mSlotCycleInPut.value = mMinCycle.ToString();
				}
				
				if(tMythUI.Slot.SlotAutoStopInfo.CoinTime > SlotCoinNum)
				{
					mSlotCoinInPut.value = tMythUI.Slot.SlotAutoStopInfo.CoinTime.ToString();
				}
				else
				{
					mSlotCoinInPut.value = SlotCoinNum.ToString();
				}
				break;
			case 14 ://刮刮樂
				// Kind 14 always starts with a count of 10 and reads nothing from the game.
				mSlotCycleInPut.value = 10.ToString();
				break;
			case 15 ://紅狗
				TUI_RedDog tRedDogUI = (TUI_RedDog)GameInfo.UIMgr.GetUI(eUI.RedDog);
		
				if(tRedDogUI == null || tRedDogUI.RedDog == null)
				{
					return;
				}
				// Kind 15 shows bAutoOpen on the quick stop toggle.
				IsQuickStop = tRedDogUI.RedDog.RedDogAutoStop.bAutoOpen;
				IsSlotCycle = tRedDogUI.RedDog.RedDogAutoStop.Cyclelimit;
				IsSlotCoin = tRedDogUI.RedDog.RedDogAutoStop.Coinlimit;
	
				
	
				if(tRedDogUI.RedDog.RedDogAutoStop.CycleTime > mMinCycle)
				{
					mSlotCycleInPut.value = tRedDogUI.RedDog.RedDogAutoStop.CycleTime.ToString();
				}
				else
				{
					mSlotCycleInPut.value = mMinCycle.ToString();
				}
				
				if(tRedDogUI.RedDog.RedDogAutoStop.CoinTime > SlotCoinNum)
				{
					mSlotCoinInPut.value = tRedDogUI.RedDog.RedDogAutoStop.CoinTime.ToString();
				}
				else
				{
					mSlotCoinInPut.value = SlotCoinNum.ToString();
				}
				// After restoring, kind 15 narrows the bonus range to 1..11 and lowers the cycle
				// maximum to 99. It then replaces both inputs with 7 and 50, so the cycle value
				// restored just above is not kept.
				mMinBonus = 1;
				mMaxBonus = 11;
				mMaxCycle = 99;
				mSlotBonusInPut.value = 7.ToString();
				mSlotCycleInPut.value = 50.ToString();
				break;
			case 118 : //南方之狂野世界
				TUI_SouthSlot tSouthUI = (TUI_SouthSlot)GameInfo.UIMgr.GetUI(eUI.SouthSlot);
				IsSlotCycle = tSouthUI.Slot.SlotAutoStopInfo.Cyclelimit;
				IsSlotCoin = tSouthUI.Slot.SlotAutoStopInfo.Coinlimit;
				IsSlotBonus = tSouthUI.Slot.SlotAutoStopInfo.Bonuslimit;
				IsSlotLottory = tSouthUI.Slot.SlotAutoStopInfo.Lottory;

				if(tSouthUI.Slot.SlotAutoStopInfo.CycleTime > mMinCycle)
				{
					mSlotCycleInPut.value = tSouthUI.Slot.SlotAutoStopInfo.CycleTime.ToString();
				}
				else
				{
					mSlotCycleInPut.value = mMinCycle.ToString();
				}
				
				if(tSouthUI.Slot.SlotAutoStopInfo.CoinTime > SlotCoinNum)
				{
					mSlotCoinInPut.value = tSouthUI.Slot.SlotAutoStopInfo.CoinTime.ToString();
				}
				else
				{
					mSlotCoinInPut.value = SlotCoinNum.ToString();
				}
				break;
			case 119:
			 	TUI_SanGoSlot tSanGoUI = (TUI_SanGoSlot)GameInfo.UIMgr.GetUI(eUI.SanGoSlot);
				IsQuickStop = tSanGoUI.Slot.SlotAutoStopInfo.QuickStop;
				IsSlotCycle = tSanGoUI.Slot.SlotAutoStopInfo.Cyclelimit;
				IsSlotCoin = tSanGoUI.Slot.SlotAutoStopInfo.Coinlimit;
				IsSlotBonus = tSanGoUI.Slot.SlotAutoStopInfo.Bonuslimit;
				IsSlotLottory = tSanGoUI.Slot.SlotAutoStopInfo.Lottory;

				if(tSanGoUI.Slot.SlotAutoStopInfo.CycleTime > mMinCycle)
				{
					mSlotCycleInPut.value = tSanGoUI.Slot.SlotAutoStopInfo.CycleTime.ToString();
				}
				else
				{
					mSlotCycleInPut.value = mMinCycle.ToString();
				}
				
				if(tSanGoUI.Slot.SlotAutoStopInfo.CoinTime > SlotCoinNum)
				{
					mSlotCoinInPut.value = tSanGoUI.Slot.SlotAutoStopInfo.CoinTime.ToString();
				}
				else
				{
					mSlotCoinInPut.value = SlotCoinNum.ToString();
				}
			break;
			case 120 ://跳跳
			 	TUI_JokerSlot tJokerUI = (TUI_JokerSlot)GameInfo.UIMgr.GetUI(eUI.JokerSlot);
				IsSlotCycle = tJokerUI.Slot.SlotAutoStopInfo.Cyclelimit;
				IsSlotCoin = tJokerUI.Slot.SlotAutoStopInfo.Coinlimit;
				IsSlotBonus = tJokerUI.Slot.SlotAutoStopInfo.Bonuslimit;
				IsSlotLottory = tJokerUI.Slot.SlotAutoStopInfo.Lottory;

				if(tJokerUI.Slot.SlotAutoStopInfo.CycleTime > mMinCycle)
				{
					mSlotCycleInPut.value = tJokerUI.Slot.SlotAutoStopInfo.CycleTime.ToString();
				}
				else
				{
					mSlotCycleInPut.value = mMinCycle.ToString();
				}
				
				if(tJokerUI.Slot.SlotAutoStopInfo.CoinTime > SlotCoinNum)
				{
					mSlotCoinInPut.value = tJokerUI.Slot.SlotAutoStopInfo.CoinTime.ToString();
				}
				else
				{
					mSlotCoinInPut.value = SlotCoinNum.ToString();
				}
			break;
			case 121 ://還珠格格
			 	TUI_HulaSlot tHulaUI = (TUI_HulaSlot)GameInfo.UIMgr.GetUI(eUI.HulaSlot);
				IsQuickStop = tHulaUI.Slot.SlotAutoStopInfo.QuickStop;
				IsSlotCycle = tHulaUI.Slot.SlotAutoStopInfo.Cyclelimit;
				IsSlotCoin = tHulaUI.Slot.SlotAutoStopInfo.Coinlimit;
				IsSlotBonus = tHulaUI.Slot.SlotAutoStopInfo.Bonuslimit;
				IsSlotLottory = tHulaUI.Slot.SlotAutoStopInfo.Lottory;

				if(tHulaUI.Slot.SlotAutoStopInfo.CycleTime > mMinCycle)
				{
					mSlotCycleInPut.value = tHulaUI.Slot.SlotAutoStopInfo.CycleTime.ToString();
				}
				else
				{
					mSlotCycleInPut.value = mMinCycle.ToString();
				}
				
				if(tHulaUI.Slot.SlotAutoStopInfo.CoinTime > SlotCoinNum)
				{
					mSlotCoinInPut.value = tHulaUI.Slot.SlotAutoStopInfo.CoinTime.ToString();
				}
				else
				{
					mSlotCoinInPut.value = SlotCoinNum.ToString();
				}
			break;
			case 122 ://SkySon
			 	TUI_SkySonSlot tSkySonUI = (TUI_SkySonSlot)GameInfo.UIMgr.GetUI(eUI.SkySonSlot);
				IsSlotCycle = tSkySonUI.Slot.SlotAutoStopInfo.Cyclelimit;
				IsSlotCoin = tSkySonUI.Slot.SlotAutoStopInfo.Coinlimit;
				IsSlotBonus = tSkySonUI.Slot.SlotAutoStopInfo.Bonuslimit;
				IsSlotLottory = tSkySonUI.Slot.SlotAutoStopInfo.Lottory;

				if(tSkySonUI.Slot.SlotAutoStopInfo.CycleTime > mMinCycle)
				{
					mSlotCycleInPut.value = tSkySonUI.Slot.SlotAutoStopInfo.CycleTime.ToString();
				}
				else
				{
					mSlotCycleInPut.value = mMinCycle.ToString();
				}
				if(tSkySonUI.Slot.SlotAutoStopInfo.CoinTime > SlotCoinNum)
				{
					mSlotCoinInPut.value = tSkySonUI.Slot.SlotAutoStopInfo.CoinTime.ToString();
				}
				else
				{
					mSlotCoinInPut.value = SlotCoinNum.ToString();
				}
			break;
			case 202 ://問神
				TUI_AskGod tAskGodUI = (TUI_AskGod)GameInfo.UIMgr.GetUI(eUI.AskGod);
				// The coin toggle and input are filled here although SetUI hides the coin row for
				// kind 202 and SetAutoData does not send it.
				IsSlotCycle = tAskGodUI.AskGod.AskGodAutoStop.Cyclelimit;
				IsSlotCoin = tAskGodUI.AskGod.AskGodAutoStop.Coinlimit;
				IsSlotBonus = tAskGodUI.AskGod.AskGodAutoStop.Bonuslimit;
				IsSlotLottory = tAskGodUI.AskGod.AskGodAutoStop.Lottory;

				if(tAskGodUI.AskGod.AskGodAutoStop.CycleTime > mMinCycle)
				{
					mSlotCycleInPut.value = tAskGodUI.AskGod.AskGodAutoStop.CycleTime.ToString();
				}
				else
				{
					mSlotCycleInPut.value = mMinCycle.ToString();
				}
				
				if(tAskGodUI.AskGod.AskGodAutoStop.CoinTime > SlotCoinNum)
				{
					mSlotCoinInPut.value = tAskGodUI.AskGod.AskGodAutoStop.CoinTime.ToString();
				}
				else
				{
					mSlotCoinInPut.value = SlotCoinNum.ToString();
				}
			break;
			case 203 ://籃球
				TUI_Basketball tBasketballUI = (TUI_Basketball)GameInfo.UIMgr.GetUI(eUI.Basketball);
				IsSlotCycle = tBasketballUI.Basketball.BasketballAutoStop.Cyclelimit;
				IsSlotCoin = tBasketballUI.Basketball.BasketballAutoStop.Coinlimit;
				IsSlotBonus = tBasketballUI.Basketball.BasketballAutoStop.Bonuslimit;
				IsSlotLottory = tBasketballUI.Basketball.BasketballAutoStop.Lottory;

				if(tBasketballUI.Basketball.BasketballAutoStop.CycleTime > mMinCycle)
				{
					mSlotCycleInPut.value = tBasketballUI.Basketball.BasketballAutoStop.CycleTime.ToString();
				}
				else
				{
					mSlotCycleInPut.value = mMinCycle.ToString();
				}
				
				if(tBasketballUI.Basketball.BasketballAutoStop.CoinTime > SlotCoinNum)
				{
					mSlotCoinInPut.value = tBasketballUI.Basketball.BasketballAutoStop.CoinTime.ToString();
				}
				else
				{
					mSlotCoinInPut.value = SlotCoinNum.ToString();
				}
			break;
			case 123 ://牛精靈
			 	TUI_MowCowSLot tMowCowUI = (TUI_MowCowSLot)GameInfo.UIMgr.GetUI(eUI.MowCowSlot);
				IsSlotCycle = tMowCowUI.Slot.SlotAutoStopInfo.Cyclelimit;
				IsSlotCoin = tMowCowUI.Slot.SlotAutoStopInfo.Coinlimit;
				IsSlotBonus = tMowCowUI.Slot.SlotAutoStopInfo.Bonuslimit;
				IsSlotLottory = tMowCowUI.Slot.SlotAutoStopInfo.Lottory;

				if(tMowCowUI.Slot.SlotAutoStopInfo.CycleTime > mMinCycle)
				{
					mSlotCycleInPut.value = tMowCowUI.Slot.SlotAutoStopInfo.CycleTime.ToString();
				}
				else
				{
					mSlotCycleInPut.value = mMinCycle.ToString();
				}
				
				if(tMowCowUI.Slot.SlotAutoStopInfo.CoinTime > SlotCoinNum)
				{
					mSlotCoinInPut.value = tMowCowUI.Slot.SlotAutoStopInfo.CoinTime.ToString();
				}
				else
				{
					mSlotCoinInPut.value = SlotCoinNum.ToString();
				}
			break;
		}
		
		// Every kind except 15 ends with the bonus input at mMinBonus, so it always opens at 5
		// with the default limits.
		if(mGameKind != 15)
		{
			mSlotBonusInPut.value = mMinBonus.ToString();
		}
	}
}
