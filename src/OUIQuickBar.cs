/*
 * Drives a sliding bar of quick-access buttons. Awake caches the buttons and three notification
 * dots under Container/Container, and SetUI binds each button's click to a handler here. Update
 * polls GameInfo.RoleMgr.GameKind, and any change runs SetGameKind. SetGameKind points the Setting
 * button at the active game's own handler, copies that game's ExchengRate into GameRate, and opens
 * the bar for kind 1 or closes it otherwise. The open state lives in mIsOpen and changes only
 * through Button_Arrow, which slides the inner container between x 450 and x 558.
 */
using System;
using System.Collections;
using LanmeLor.Memory;
using UnityEngine;

public class OUIQuickBar : MonoBehaviour
{
    /// <summary>
    /// Owning UI that resolves the Panel_QuickBar paths; set it through the UI property so the
    /// click handlers get registered.
    /// </summary>
    private TUI_Base mUI;

    /// <summary>
    /// Every UIButton under Container/Container in hierarchy order, captured once in Awake;
    /// Update_Dot indexes into this array, so its index follows that order.
    /// </summary>
    private UIButton[] mButtonAry;

    /// <summary>
    /// Last game kind applied; it starts at 0, so Update does nothing until RoleMgr reports a
    /// different kind.
    /// </summary>
    private int mGameKind;

    /// <summary>
    /// Passed to the item window by Button_Item; reset to false on every game kind change.
    /// </summary>
    private bool mIsActivity;

    /// <summary>
    /// True while the bar is slid out to x 450; written only by Button_Arrow.
    /// </summary>
    private bool mIsOpen;

    /// <summary>
    /// Compared with DateTime.Now.Ticks in CheckNeedHide, so it holds a tick count in 100 ns units.
    /// </summary>
    private long mTimer;

    private GameObject mCommunity_Dot;

    private bool mIsCommunity;

    private GameObject mViewPoint_Dot;

    /// <summary>
    /// Exchange rate of the current slot game, forwarded to the item window; 0 for game kind 1.
    /// </summary>
    private ushort mGameRate;

    private GameObject mGuideLottery;

    /// <summary>
    /// The setter goes through SetUI, which also registers every button's click handler.
    /// </summary>
    public TUI_Base UI
    {
        get
        {
            return this.mUI;
        }
        set
        {
            this.SetUI(value);
        }
    }

    /// <summary>
    /// The setter runs the whole SetGameKind switch, not just a field write.
    /// </summary>
    public int GameKind
    {
        get
        {
            return this.mGameKind;
        }
        set
        {
            this.SetGameKind(value);
        }
    }

    public bool IsActivity
    {
        get
        {
            return this.mIsActivity;
        }
        set
        {
            this.mIsActivity = value;
        }
    }

    public bool IsCommunity
    {
        get
        {
            return this.mIsCommunity;
        }
        set
        {
            this.SetCommunity(value);
        }
    }

    public ushort GameRate
    {
        get
        {
            return this.mGameRate;
        }
        set
        {
            this.mGameRate = value;
        }
    }

    /// <summary>
    /// Reads the Setting button's dot directly, so it works only after Awake has found that object.
    /// </summary>
    public bool GuideLottery
    {
        get
        {
            return this.mGuideLottery.activeSelf;
        }
        set
        {
            this.SetGuidePoint(value);
        }
    }

    /// <summary>
    /// These Find paths are relative to this object, while SetUI addresses the same buttons through
    /// mUI with a Panel_QuickBar prefix.
    /// </summary>
    private void Awake()
    {
        ((Component)((Component)this).transform.Find("Container")).GetComponent<UIWidget>().SetAnchor(((Component)this).transform.parent.parent);
        mButtonAry = ((Component)((Component)this).transform.Find("Container/Container")).GetComponentsInChildren<UIButton>();
        mCommunity_Dot = ((Component)((Component)this).transform.Find("Container/Container/Button_Community/Dot")).gameObject;
        // All three dots start hidden and are shown later by SetCommunity, SetGuidePoint and
        // SetViewPoint.
        mCommunity_Dot.SetActive(false);
        mGuideLottery = ((Component)((Component)this).transform.FindChild("Container/Container/Button_Setting/Dot")).gameObject;
        mGuideLottery.SetActive(false);
        mViewPoint_Dot = ((Component)((Component)this).transform.Find("Container/Container/Button_ViewProduct/Dot")).gameObject;
        mViewPoint_Dot.SetActive(false);
    }

    private void Start()
    {
    }

    /// <summary>
    /// Builds each button's sprite name from a fixed prefix plus GameInfo.RoleMgr.LanguageString,
    /// so a suffix X gives btnShopX for the shop. Each name is applied both as the button's normal
    /// sprite and as the name of its Background sprite object.
    /// </summary>
    private void SetPic()
    {
        string empty = string.Empty;
        UIButton uIButton = null;
        UISprite uISprite = null;
        empty = "btnShop2" + GameInfo.RoleMgr.LanguageString;
        uIButton = ((Component)((Component)this).transform.Find("Container/Container/Button_ViewProduct")).GetComponent<UIButton>();
        uIButton.normalSprite = empty;
        uISprite = ((Component)((Component)this).transform.Find("Container/Container/Button_ViewProduct/Background")).GetComponent<UISprite>();
        ((UnityEngine.Object)uISprite).name = empty;
        empty = "btnShop" + GameInfo.RoleMgr.LanguageString;
        uIButton = ((Component)((Component)this).transform.Find("Container/Container/Button_Shop")).GetComponent<UIButton>();
        uIButton.normalSprite = empty;
        uISprite = ((Component)((Component)this).transform.Find("Container/Container/Button_Shop/Background")).GetComponent<UISprite>();
        ((UnityEngine.Object)uISprite).name = empty;
        empty = "btnJingpin" + GameInfo.RoleMgr.LanguageString;
        uIButton = ((Component)((Component)this).transform.Find("Container/Container/Button_Real")).GetComponent<UIButton>();
        uIButton.normalSprite = empty;
        uISprite = ((Component)((Component)this).transform.Find("Container/Container/Button_Real/Background")).GetComponent<UISprite>();
        ((UnityEngine.Object)uISprite).name = empty;
        empty = "btnTrophy" + GameInfo.RoleMgr.LanguageString;
        uIButton = ((Component)((Component)this).transform.Find("Container/Container/Button_Rank")).GetComponent<UIButton>();
        uIButton.normalSprite = empty;
        uISprite = ((Component)((Component)this).transform.Find("Container/Container/Button_Rank/Background")).GetComponent<UISprite>();
        ((UnityEngine.Object)uISprite).name = empty;
        empty = "btnItem" + GameInfo.RoleMgr.LanguageString;
        uIButton = ((Component)((Component)this).transform.Find("Container/Container/Button_Item")).GetComponent<UIButton>();
        uIButton.normalSprite = empty;
        uISprite = ((Component)((Component)this).transform.Find("Container/Container/Button_Item/Background")).GetComponent<UISprite>();
        ((UnityEngine.Object)uISprite).name = empty;
        empty = "btnSetting" + GameInfo.RoleMgr.LanguageString;
        uIButton = ((Component)((Component)this).transform.Find("Container/Container/Button_Setting")).GetComponent<UIButton>();
        uIButton.normalSprite = empty;
        uISprite = ((Component)((Component)this).transform.Find("Container/Container/Button_Setting/Background")).GetComponent<UISprite>();
        ((UnityEngine.Object)uISprite).name = empty;
        // uISprite still refers to the Setting background at this point, so only that sprite is
        // resized: 94x94 for LangKind 1, 114x94 for LangKind 2, and unchanged for any other value.
        if (GameInfo.LangKind == 1)
        {
            uISprite.SetDimensions(94, 94);
        }
        else if (GameInfo.LangKind == 2)
        {
            uISprite.SetDimensions(114, 94);
        }
    }

    /// <summary>
    /// Polls every frame instead of reacting to an event; SetGameKind stores the new kind, so the
    /// check settles after one call.
    /// </summary>
    private void Update()
    {
        if (GameKind != GameInfo.RoleMgr.GameKind)
        {
            SetGameKind(GameInfo.RoleMgr.GameKind);
        }
    }

    /// <summary>
    /// vIndex must be within mButtonAry, and that button must have a child named Dot, or the lookup
    /// throws.
    /// </summary>
    public void Update_Dot(int vIndex, bool vFlag)
    {
        ((Component)((Component)mButtonAry[vIndex]).transform.Find("Dot")).gameObject.SetActive(vFlag);
    }

    /// <summary>
    /// Returns true only when the bar is open and the current time has reached mTimer; a closed bar
    /// or a future deadline gives false.
    /// </summary>
    private bool CheckNeedHide()
    {
        if (!mIsOpen)
        {
            return false;
        }
        if (mTimer > DateTime.Now.Ticks)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// With a null UI only the field is cleared; otherwise the eight handlers are bound to the
    /// Panel_QuickBar button paths.
    /// </summary>
    private void SetUI(TUI_Base vUI)
    {
        mUI = vUI;
        if (mUI != null)
        {
            mUI.OnUIClick("Panel_QuickBar/Container/Container/Arrow", Button_Arrow, null);
            mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Shop", Button_Shop, null);
            mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Real", Button_Real, null);
            mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Rank", Button_Rank, null);
            mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_ViewProduct", Button_ViewProduct, null);
            mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Item", Button_Item, null);
            mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Setting", Button_Setting, null);
            mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Community", Button_Community, null);
            // The view-product button is deactivated after its click binding is made, so the
            // binding still exists while the button is hidden.
            if (GameInfo.ClientSW.IOSCheck)
            {
                mUI.FindChild("Panel_QuickBar/Container/Container/Button_ViewProduct").SetActive(false);
            }
        }
    }


    /// <summary>
    /// Needs mUI to be set first. For slot kinds, the matching UI must also be registered with
    /// UIMgr, because each cast assumes GetUI returns exactly that type.
    /// </summary>
    private void SetGameKind(int vValue)
    {
        mGameKind = vValue;
        // Cleared on every kind change, so a caller must set IsActivity after the kind it belongs
        // to.
        mIsActivity = false;
        switch (mGameKind)
        {
        // Kind 1 restores this bar's own Setting handler, zeroes the rate and hides the lottery
        // guide dot.
        case 1:
            mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Setting", Button_Setting, null);
            GameRate = 0;
            if (mGuideLottery.activeSelf)
            {
                mGuideLottery.SetActive(false);
            }
            break;
        // Each slot kind below points the Setting button at that game's handler and copies its
        // ExchengRate, so Button_Item later passes that game's rate. Kinds 16 and 119 rebind only
        // and leave GameRate at its previous value; unlisted kinds change neither.
        case 110:
        {
            TUI_NewHeroSlot tUI_NewHeroSlot = (TUI_NewHeroSlot)GameInfo.UIMgr.GetUI(eUI.HeroSlot);
            mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Setting", tUI_NewHeroSlot.Button_Setting, null);
            GameRate = tUI_NewHeroSlot.HeroSlot.ExchengRate;
            break;
        }
        case 111:
        {
            TUI_RaltalioSlot tUI_RaltalioSlot = (TUI_RaltalioSlot)GameInfo.UIMgr.GetUI(eUI.RaltalioSlot);
            mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Setting", tUI_RaltalioSlot.Button_Setting, null);
            GameRate = tUI_RaltalioSlot.Slot.ExchengRate;
            break;
        }
        case 112:
        {
            TUI_FruitSlot tUI_FruitSlot = (TUI_FruitSlot)GameInfo.UIMgr.GetUI(eUI.FruitSlot);
            mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Setting", tUI_FruitSlot.Button_Setting, null);
            GameRate = tUI_FruitSlot.Slot.ExchengRate;
            break;
        }
        case 113:
        {
            TUI_OceanSlot tUI_OceanSlot = (TUI_OceanSlot)GameInfo.UIMgr.GetUI(eUI.OceanSlot);
            mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Setting", tUI_OceanSlot.Button_Setting, null);
            GameRate = tUI_OceanSlot.Slot.ExchengRate;
            break;
        }
        case 114:
        {
            TUI_TSGirlsSlot tUI_TSGirlsSlot = (TUI_TSGirlsSlot)GameInfo.UIMgr.GetUI(eUI.TsGirlsSlot);
            mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Setting", tUI_TSGirlsSlot.Button_Setting, null);
            GameRate = tUI_TSGirlsSlot.Slot.ExchengRate;
            break;
        }
        case 115:
        {
            TUI_FlowerSlot tUI_FlowerSlot = (TUI_FlowerSlot)GameInfo.UIMgr.GetUI(eUI.FlowerSlot);
            mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Setting", tUI_FlowerSlot.Button_Setting, null);
            GameRate = tUI_FlowerSlot.Slot.ExchengRate;
            break;
        }
        case 116:
        {
            TUI_TreasureSlot tUI_TreasureSlot = (TUI_TreasureSlot)GameInfo.UIMgr.GetUI(eUI.TreasureSlot);
            mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Setting", tUI_TreasureSlot.Button_Setting, null);
            GameRate = tUI_TreasureSlot.Slot.ExchengRate;
            break;
        }
        case 15:
        {
            TUI_RedDog tUI_RedDog = (TUI_RedDog)GameInfo.UIMgr.GetUI(eUI.RedDog);
            break;
        }
        case 117:
        {
            TUI_MythSlot tUI_MythSlot = (TUI_MythSlot)GameInfo.UIMgr.GetUI(eUI.MythSlot);
            mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Setting", tUI_MythSlot.Button_Setting, null);
            GameRate = tUI_MythSlot.Slot.ExchengRate;
            break;
        }
        case 16:
        {
            TUI_Bingo tUI_Bingo = (TUI_Bingo)GameInfo.UIMgr.GetUI(eUI.Bingo);
            mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Setting", tUI_Bingo.Button_Setting, null);
            break;
        }
        case 119:
        {
            TUI_SanGoSlot tUI_SanGoSlot = (TUI_SanGoSlot)GameInfo.UIMgr.GetUI(eUI.SanGoSlot);
            mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Setting", tUI_SanGoSlot.Button_Setting, null);
            break;
        }
        case 118:
        {
            TUI_SouthSlot tUI_SouthSlot = (TUI_SouthSlot)GameInfo.UIMgr.GetUI(eUI.SouthSlot);
            mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Setting", tUI_SouthSlot.Button_Setting, null);
            GameRate = tUI_SouthSlot.Slot.ExchengRate;
            break;
        }
        case 120:
        {
            TUI_JokerSlot tUI_JokerSlot = (TUI_JokerSlot)GameInfo.UIMgr.GetUI(eUI.JokerSlot);
            mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Setting", tUI_JokerSlot.Button_Setting, null);
            GameRate = tUI_JokerSlot.Slot.ExchengRate;
            break;
        }
        case 121:
        {
            TUI_HulaSlot tUI_HulaSlot = (TUI_HulaSlot)GameInfo.UIMgr.GetUI(eUI.HulaSlot);
            mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Setting", tUI_HulaSlot.Button_Setting, null);
            GameRate = tUI_HulaSlot.Slot.ExchengRate;
            break;
        }
        case 122:
        {
            TUI_SkySonSlot tUI_SkySonSlot = (TUI_SkySonSlot)GameInfo.UIMgr.GetUI(eUI.SkySonSlot);
            mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Setting", tUI_SkySonSlot.Button_Setting, null);
            GameRate = tUI_SkySonSlot.Slot.ExchengRate;
            break;
        }
        case 123:
        {
            TUI_MowCowSLot tUI_MowCowSLot = (TUI_MowCowSLot)GameInfo.UIMgr.GetUI(eUI.MowCowSlot);
            mUI.OnUIClick("Panel_QuickBar/Container/Container/Button_Setting", tUI_MowCowSLot.Button_Setting, null);
            GameRate = tUI_MowCowSLot.Slot.ExchengRate;
            break;
        }
        }
        // The bar slides out for kind 1 and in for every other kind, unlisted ones included;
        // passing a bool forces the state instead of toggling it.
        if (mGameKind == 1)
        {
            Button_Arrow(true);
        }
        else
        {
            Button_Arrow(false);
        }
        // Re-checks the view-product dot against the activity window on every kind change.
        SetViewDotVisible();
    }

    /// <summary>
    /// Public entry to re-evaluate CheckViewPoint and show or hide the view-product dot.
    /// </summary>
    public void SetViewDotVisible()
    {
        SetViewPoint(CheckViewPoint());
    }

    /// <summary>
    /// A non-null argument must be a boxed bool and sets the state; null toggles it. Opening tweens
    /// Container/Container to x 450 over 0.1 s. Closing tweens it to x 558 and first hides the
    /// lottery guide dot.
    /// </summary>
    private void Button_Arrow(object vObject)
    {
        if (vObject != null)
        {
            mIsOpen = (bool)vObject;
        }
        else
        {
            mIsOpen = !mIsOpen;
        }
        if (mIsOpen)
        {
            TweenPosition.Begin(((Component)((Component)this).transform.Find("Container/Container")).gameObject, 0.1f, new Vector3(450f, -25f, 0f));
        }
        else
        {
            if (mGuideLottery.activeSelf)
            {
                SetGuidePoint(false);
            }
            TweenPosition.Begin(((Component)((Component)this).transform.Find("Container/Container")).gameObject, 0.1f, new Vector3(558f, -25f, 0f));
        }
    }

    private void Button_Shop(object vObject)
    {
        GameInfo.GameMgr.OpenShop(null);
    }

    private void Button_Real(object vObject)
    {
        GameInfo.UIMgr.OpenUI(eUI.Activity);
    }

    private void Button_Rank(object vObject)
    {
        GameInfo.UIMgr.OpenUI(eUI.Rank);
    }

    private void Button_ViewProduct(object vObject)
    {
        GameInfo.UIMgr.OpenUI(eUI.Shop, new rUI_Shop(2, 0));
    }

    /// <summary>
    /// Opening the chat window also clears the community dot.
    /// </summary>
    private void Button_Community(object vObject)
    {
        GameInfo.ChatMgr.OpenCommonChatWin();
        SetCommunity(false);
    }

    /// <summary>
    /// Hands the item window the current kind, activity flag and rate, so it reflects the last
    /// SetGameKind and any IsActivity set after it.
    /// </summary>
    private void Button_Item(object vObject)
    {
        GameInfo.UIMgr.OpenUI(eUI.Item, new rUI_Item(GameKind, mIsActivity, mGameRate));
    }

    /// <summary>
    /// Opens settings with fixed arguments; SetGameKind replaces this binding for slot games and
    /// restores it for kind 1.
    /// </summary>
    private void Button_Setting(object vObject)
    {
        GameInfo.UIMgr.OpenUI(eUI.Setting, new rUI_GameSetting(0, 0));
    }

    private void SetCommunity(bool vBool)
    {
        mCommunity_Dot.SetActive(vBool);
    }

    /// <summary>
    /// Coroutine, so it must be started with StartCoroutine. After 2 s it slides the bar out unless
    /// the container sits exactly at x 450, then shows the lottery guide dot. During the 0.1 s
    /// tween x lies between the two positions, so the open call is made again.
    /// </summary>
    public IEnumerator SetGuideLottery()
    {
        yield return new WaitForSeconds(2f);
        if (((Component)((Component)this).transform.Find("Container/Container")).gameObject.transform.localPosition.x != 450f)
        {
            Button_Arrow(true);
        }
        if (!mGuideLottery.activeSelf)
        {
            SetGuidePoint(true);
        }
    }

    private void SetViewPoint(bool vBool)
    {
        mViewPoint_Dot.SetActive(vBool);
    }

	private void SetGuidePoint(bool vDisplay)
	{
		mGuideLottery.SetActive(vDisplay);
	}

	/// <summary>
	/// Shows the dot only when the server time lies within activity 21's start and end, both ends
	/// inclusive, and RoleMgr.Base.ViewProduct is at least 1.
	/// </summary>
	private bool CheckViewPoint()
	{
		rActivity dataByKey = GameInfo.DataMgr.Data_Activity.GetDataByKey(21);
		// Cast to Int32 before the comparison, so any fractional part of the start value is
		// dropped; in ToOADate's day count that fraction is the time of day.
		Double startTime = (Int32)TActivityMgr.GetStartTime(dataByKey);
		Double endTime = TActivityMgr.GetEndTime(dataByKey);
		if (GameInfo.GameMgr.ServerTime.ToOADate() < startTime)
		{
			return false;
		}
		if (GameInfo.GameMgr.ServerTime.ToOADate() > endTime)
		{
			return false;
		}
		if (GameInfo.RoleMgr.Base.ViewProduct < 1.0)
		{
			return false;
		}
		return true;
	}
}
