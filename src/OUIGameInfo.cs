/*
 * Drives one game tile in the lobby: Awake finds the child widgets, attaches three loading
 * indicators and starts loading the shared activity effect. Setting GameType reads the current
 * IconName and EffectName, so those must be set first. It starts the texture and effect loads,
 * binds a click handler chosen by game type, and refreshes fill, effect visibility and
 * activity-icon layout. Each frame, Update refreshes the coin countdown for type 3, toggles the
 * activity effect, counts DelayTime down and re-enables icons. The game-opening click handlers
 * mostly check level, then download state, then hall, then DelayTime, then send a network message.
 */
using LanmeLor;
using LanmeLor.Memory;
using System;
using System.Collections;
using UnityEngine;

public class OUIGameInfo : OUIBaseInfo
{
    private string mIconName = string.Empty;
    private string mEffectName = string.Empty;
    /// <summary>
    /// Name of the effect whose load was last started; SetEffect compares it with mEffectName to
    /// discard results that arrive after the name has changed.
    /// </summary>
    private string mNowEffectNmae = string.Empty;
    /// <summary>
    /// Loading indicator for the icon texture; SetIcon clears it when the texture arrives.
    /// </summary>
    private OUILoading mLoading1;
    /// <summary>
    /// Loading indicator for the activity effect; SetActEffect clears it.
    /// </summary>
    private OUILoading mLoading2;
    /// <summary>
    /// Loading indicator for the game effect, also read by LoadEffect as a guard so that only one
    /// effect load is in flight at a time.
    /// </summary>
    private OUILoading mLoading3;
    private UITexture mIcon_Background;
    private UITexture mIcon_Foreground;
    private GameObject mIcon_Lock;
    private UILabel mText;
    /// <summary>
    /// Only stored and read back by ResKind; nothing else in this class reads it.
    /// </summary>
    private eResData mResKind;
    /// <summary>
    /// Game type code; 0 marks an empty placeholder tile, which most update methods skip.
    /// </summary>
    private int mGameType;
    private GameObject mEffectObj;
    private int mPage;
    /// <summary>
    /// True once the effect for the current mEffectName is attached; SetEffectName clears it on a
    /// name change so LoadEffect will discard and reload.
    /// </summary>
    private bool mIsSetEffect;
    private GameObject mEff_Activity;
    /// <summary>
    /// Most recent object produced by either loading coroutine, kept so OnDestroy and the
    /// coroutines' catch blocks can destroy it.
    /// </summary>
    private GameObject mCreate_EffectObj;
    private byte mLevel;
    private OUINum mLevelLimite;
    /// <summary>
    /// Default local positions of the four activity icons, which Update_ActivityIcon restores
    /// before any per-type override.
    /// </summary>
    private Vector3 mIcon_Act01Pos = new Vector3(0f, 0f, 0f);
    private Vector3 mIcon_Act02Pos = new Vector3(32f, 30f, 0f);
    private Vector3 mIcon_Act03Pos = new Vector3(61.5f, 57f, 0f);
    private Vector3 mIcon_Act04Pos = new Vector3(94f, 82.7f, 0f);
    private GameObject mIcon_Activity01;
    private GameObject mIcon_Activity02;
    private GameObject mIcon_Activity03;
    private GameObject mIcon_Activity04;
    private UISlider mDownloadBar;
    private UILabel mDownloadText;
    /// <summary>
    /// Cooldown in seconds, counted down in Update; several click handlers set it to 1 and ignore
    /// clicks while it is above zero.
    /// </summary>
    private float mDelayTime;

    public eResData ResKind
    {
        get
        {
            return this.mResKind;
        }
        set
        {
            this.SetResKind(value);
        }
    }

    public int GameType
    {
        get
        {
            return this.mGameType;
        }
        set
        {
            this.SetGameType(value);
        }
    }

    public string IconName
    {
        get
        {
            return this.mIconName;
        }
        set
        {
            this.SetIconName(value);
        }
    }

    public string EffectName
    {
        get
        {
            return this.mEffectName;
        }
        set
        {
            this.SetEffectName(value);
        }
    }

    /// <summary>
    /// Plain store with no clamping; Update keeps subtracting until the value is zero or below.
    /// </summary>
    public float DelayTime
    {
        get
        {
            return this.mDelayTime;
        }
        set
        {
            this.mDelayTime = value;
        }
    }

    /// <summary>
    /// Hall number this tile's game lives on; CheckNeedChangeHall compares it with GetServerPage,
    /// and GetServerIP accepts only 1 or 2.
    /// </summary>
    public int Page
    {
        get
        {
            return this.mPage;
        }
        set
        {
            this.mPage = value;
        }
    }

    /// <summary>
    /// The setter also updates the lock overlay against the player's level.
    /// </summary>
    public byte Level
    {
        get
        {
            return this.mLevel;
        }
        set
        {
            this.SetLevel(value);
        }
    }

    protected override void Awake()
    {
        base.Awake();
        // mUI_Base is the Game UI, used later by SetGameType to register this tile's click
        // handler.
        this.mUI_Base = GameInfo.UIMgr.GetUI(eUI.Game);
        this.mIcon_Background = base.transform.Find("Icon_Background").GetComponent<UITexture>();
        this.mIcon_Foreground = base.transform.Find("Icon_Foreground").GetComponent<UITexture>();
        this.mText = base.transform.Find("Text").GetComponent<UILabel>();
        this.mDownloadBar = base.transform.Find("DownloadBar").GetComponent<UISlider>();
        this.mDownloadText = base.transform.Find("DownloadBar/Label").GetComponent<UILabel>();
        // The download bar stays hidden until Update_Icon(float, float) reports progress for a
        // game that is not yet available.
        this.mDownloadBar.gameObject.SetActive(false);
        this.mLoading1 = base.transform.Find("Loading1").gameObject.AddComponent<OUILoading>();
        this.mLoading2 = base.transform.Find("Loading2").gameObject.AddComponent<OUILoading>();
        this.mLoading3 = base.transform.Find("Loading3").gameObject.AddComponent<OUILoading>();
        // Starts cleared so that the first LoadEffect call is not stopped by its in-progress
        // guard.
        this.mLoading3.IsLoading = false;
        // Runs for every tile, whatever its game type; the activity effect arrives later through
        // SetActEffect.
        this.LoadActEffect();
        this.mIcon_Lock = base.transform.Find("Lock").gameObject;
        // The lock is centred on the tile and hidden; SetLevel decides whether to show it.
        this.mIcon_Lock.transform.localPosition = Vector3.zero;
        this.mLevelLimite = base.transform.Find("Lock/LimiteNum").gameObject.AddComponent<OUINum>();
        // The level number starts at 0, and SetLevel writes the required level into it.
        this.mLevelLimite.Init(string.Empty, eNumKind.HIDE, 0, 0);
        this.mIcon_Lock.SetActive(false);
    }

    protected override void Start()
    {
    }

    protected override void Update()
    {
        // The coin tile refreshes its countdown text and fill every frame.
        if (this.mGameType == 3)
        {
            this.Update_Coin();
        }
        if (this.mEff_Activity != null)
        {
            // The activity badge follows TActivityMgr every frame, so it appears and disappears
            // without a re-bind.
            this.mEff_Activity.SetActive(TActivityMgr.IsInActivity(this.mGameType));
        }
        // Frame time is subtracted until the value drops to zero or slightly below; handlers test
        // for greater than zero, so any small negative remainder counts as ready.
        if (this.DelayTime > 0.0)
        {
            this.DelayTime -= Time.deltaTime;
        }
        // This only turns icons on and never off; Update_Effect is the place that hides them.
        if (this.CheckNeedShowIcon(this.mGameType))
        {
            if (!this.mIcon_Background.gameObject.activeSelf)
            {
                this.mIcon_Background.gameObject.SetActive(true);
            }
            if (!this.mIcon_Foreground.gameObject.activeSelf)
            {
                this.mIcon_Foreground.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Sets a full or empty fill depending on whether the game is available locally, and clears any
    /// download text and bar left from an earlier progress report.
    /// </summary>
    public void Update_Icon()
    {
        if (this.mGameType == 0)
        {
            return;
        }
        if (GameInfo.GameMgr.CheckGame(this.mGameType))
        {
            this.mIcon_Foreground.fillAmount = 1f;
        }
        else
        {
            this.mIcon_Foreground.fillAmount = 0.0f;
        }
        this.mDownloadText.text = string.Empty;
        this.mText.text = string.Empty;
        this.mDownloadBar.gameObject.SetActive(false);
    }

    /// <summary>
    /// Called after SetActEffect has found the four icons; without the activity effect those fields
    /// are unset, so the method returns early.
    /// </summary>
    public void Update_ActivityIcon()
    {
        if (this.mEff_Activity == null)
        {
            return;
        }
        // Reset to defaults first, so a tile whose type changes away from 110 does not keep the
        // mirrored layout.
        this.mIcon_Activity01.transform.localScale = new Vector3(1f, 1f, 1f);
        this.mIcon_Activity01.transform.localEulerAngles = new Vector3(0f, 0f, -16f);
        this.mIcon_Activity01.transform.localPosition = this.mIcon_Act01Pos;
        this.mIcon_Activity02.transform.localPosition = this.mIcon_Act02Pos;
        this.mIcon_Activity03.transform.localPosition = this.mIcon_Act03Pos;
        this.mIcon_Activity04.transform.localPosition = this.mIcon_Act04Pos;
        switch (this.mGameType)
        {
            case 3:
                break;
            // Type 110 mirrors the first icon and moves all four to a separate set of positions;
            // the other listed types keep the defaults.
            case 110:
                this.mIcon_Activity01.transform.localScale = new Vector3(-1f, 1f, 1f);
                this.mIcon_Activity01.transform.localEulerAngles = new Vector3(0f, 0f, 100f);
                this.mIcon_Activity01.transform.localPosition = new Vector3(82f, 31f, 0.0f);
                this.mIcon_Activity02.transform.localPosition = new Vector3(47f, 2.5f, 0.0f);
                this.mIcon_Activity03.transform.localPosition = new Vector3(16.5f, -22.5f, 0.0f);
                this.mIcon_Activity04.transform.localPosition = new Vector3(-12.5f, -47.5f, 0.0f);
                break;
            case 111:
            case 112:
            case 10:
            case 113:
            case 13:
            case 117:
            case 16:
                break;
        }
    }

    /// <summary>
    /// Reports download progress as a fraction, for example vTotal 200 and vNow 50 give 0.25, a
    /// quarter fill and the text "25%".
    /// </summary>
    public void Update_Icon(float vTotal, float vNow)
    {
        if (this.mGameType == 0)
        {
            return;
        }
        float num = vNow / vTotal;
        this.mIcon_Foreground.fillAmount = num;
        this.mDownloadText.text = (int)(num * 100f) + "%";
        this.mDownloadBar.value = num;
        // The bar stays visible only while the game is still not available locally, so it hides
        // itself when the final report arrives after completion.
        this.mDownloadBar.gameObject.SetActive(!GameInfo.GameMgr.CheckGame(this.mGameType));
    }

    /// <summary>
    /// ShowMoneyTime is compared with ServerTime as an OLE Automation date, a count of days, so
    /// both sides of each subtraction are in days.
    /// </summary>
    public void Update_Coin()
    {
        if (this.mGameType == 0)
        {
            return;
        }
        // Once the refill time has passed, the countdown text is cleared and the coin effect is
        // shown.
        if (GameInfo.RoleMgr.ShowMoneyTime < GameInfo.GameMgr.ServerTime.ToOADate())
        {
            this.mText.text = string.Empty;
            if ((UnityEngine.Object)this.mEffectObj != (UnityEngine.Object)null)
            {
                this.mEffectObj.SetActive(true);
            }
        }
        else
        {
            double oaDate1 = GameInfo.RoleMgr.ShowMoneyTime;
            DateTime dateTime = oaDate1.ToDateTime();
            // The fill runs over a four-hour (14400 s) window ending at ShowMoneyTime; with one
            // hour left, elapsed is three of four hours, so fill is 0.75.
            double oaDate2 = dateTime.AddSeconds(-14400.0).ToOADate();
            double num1 = (GameInfo.GameMgr.ServerTime.ToOADate() - oaDate2) / (GameInfo.RoleMgr.ShowMoneyTime - oaDate2);
            this.mIcon_Foreground.fillAmount = (float)num1;
            // Remaining time in days, shown as hours:minutes:seconds after the ToDateTime
            // conversion; for example, 0.0625 days is 1.5 hours.
            double num2 = GameInfo.RoleMgr.ShowMoneyTime - GameInfo.GameMgr.ServerTime.ToOADate();
            UILabel mText = this.mText;
            dateTime = num2.ToDateTime();
            string str = "[FFFF77]補幣時間:" + dateTime.ToString("HH:mm:ss");
            mText.text = str;
            if ((UnityEngine.Object)this.mEffectObj != (UnityEngine.Object)null)
                this.mEffectObj.SetActive(false);
        }
    }

    /// <summary>
    /// For the types listed in CheckNeedShowIcon, the effect and the icons are exclusive: once the
    /// game is available, the effect is shown and the icons are hidden.
    /// </summary>
    public void Update_Effect()
    {
        if (this.mGameType == 0)
        {
            return;
        }
        if ((UnityEngine.Object)this.mEffectObj != (UnityEngine.Object)null)
        {
            this.mEffectObj.SetActive(GameInfo.GameMgr.CheckGame(this.mGameType));
        }
        if ((UnityEngine.Object)this.mIcon_Background != (UnityEngine.Object)null)
        {
            this.mIcon_Background.gameObject.SetActive(this.CheckNeedShowIcon(this.mGameType));
        }
        if (!((UnityEngine.Object)this.mIcon_Foreground != (UnityEngine.Object)null))
        {
            return;
        }
        this.mIcon_Foreground.gameObject.SetActive(this.CheckNeedShowIcon(this.mGameType));
    }

    /// <summary>
    /// Repeats the icon and effect loads, because LoadIcon and LoadEffect start nothing while the
    /// tile is inactive.
    /// </summary>
    private void OnEnable()
    {
        if (!((UnityEngine.Object)this.mIcon_Background != (UnityEngine.Object)null))
        {
            return;
        }
        this.LoadIcon(this.mIconName, new EVT_SetTex1(this.SetIcon));
        this.LoadEffect(this.mEffectName, new EVT_SetModel(this.SetEffect));
    }

    /// <summary>
    /// Types in the list hide their icons once CheckGame reports the game available; every other
    /// type always shows them.
    /// </summary>
    private bool CheckNeedShowIcon(int vGameType)
    {
        switch (vGameType)
        {
            case 10:
            case 11:
            case 12:
            case 13:
            case 14:
            case 15:
            case 16:
            case 17:
            case 18:
            case 19:
            case 20:
            case 111:
            case 113:
            case 114:
            case 115:
            case 116:
            case 117:
            case 118:
            case 119:
            case 120:
            case 121:
            case 122:
            case 123:
            case 201:
                if (GameInfo.GameMgr.CheckGame(vGameType))
                    return false;
                return true;
            default:
                return true;
        }
    }

    private void SetResKind(eResData vResKind)
    {
        this.mResKind = vResKind;
    }

    /// <summary>
    /// Can be called again to re-bind a tile; each call reloads the assets, registers a new click
    /// handler and refreshes the display.
    /// </summary>
    private void SetGameType(int vGameType)
    {
        this.mGameType = vGameType;
        // The loads and handler binding are skipped for placeholder type 0 and before Awake has
        // found the widgets.
        if ((UnityEngine.Object)this.mIcon_Background != (UnityEngine.Object)null && this.mGameType != 0)
        {
            this.LoadIcon(this.mIconName, new EVT_SetTex1(this.SetIcon));
            this.LoadEffect(this.mEffectName, new EVT_SetModel(this.SetEffect));
            switch (this.mGameType)
            {
                // The value passed with each registration is the game type, which the handler
                // unboxes as an int; Button_Nothing gets 0 instead.
                case 3:
                    this.mUI_Base.OnUIClick(this.gameObject, new OnUIClickEvent(this.Button_OpenCoin), (object)this.mGameType);
                    break;
                case 110:
                case 111:
                case 112:
                case 113:
                case 114:
                case 115:
                case 116:
                case 117:
                case 118:
                case 119:
                case 120:
                case 121:
                case 122:
                case 123:
                    this.mUI_Base.OnUIClick(this.gameObject, new OnUIClickEvent(this.Btn_OpenSlotList), (object)this.mGameType);
                    break;
                case 10:
                case 11:
                case 12:
                case 13:
                case 15:
                case 17:
                case 19:
                case 20:
                    this.mUI_Base.OnUIClick(this.gameObject, new OnUIClickEvent(this.Button_OpenTableGame), (object)this.mGameType);
                    break;
                case 14:
                    this.mUI_Base.OnUIClick(this.gameObject, new OnUIClickEvent(this.Button_OpenScratch), (object)this.mGameType);
                    break;
                case 16:
                    this.mUI_Base.OnUIClick(this.gameObject, new OnUIClickEvent(this.Button_OpenBingo), (object)this.mGameType);
                    break;
                case 18:
                    this.mUI_Base.OnUIClick(this.gameObject, new OnUIClickEvent(this.Button_OpenMahjong), (object)this.mGameType);
                    break;
                case 201:
                    this.mUI_Base.OnUIClick(this.gameObject, new OnUIClickEvent(this.Button_OpenLittleGame), (object)this.mGameType);
                    break;
                // Type 999 forces the icons on explicitly, since it is not in CheckNeedShowIcon's
                // list.
                case 999:
                    this.mUI_Base.OnUIClick(this.gameObject, new OnUIClickEvent(this.Button_OpenVideo), (object)this.mGameType);
                    this.mIcon_Background.gameObject.SetActive(true);
                    this.mIcon_Foreground.gameObject.SetActive(true);
                    break;
                // Unknown types get a handler that does nothing, and their icons are hidden.
                default:
                    this.mUI_Base.OnUIClick(this.gameObject, new OnUIClickEvent(this.Button_Nothing), (object)0);
                    this.mIcon_Background.gameObject.SetActive(false);
                    this.mIcon_Foreground.gameObject.SetActive(false);
                    break;
            }
        }
        // A placeholder tile is shifted left 200 units, stops both the icon and the activity
        // loading indicators, and gets a 250 by 450 collider.
        if (this.mGameType == 0)
        {
            this.transform.localPosition = new Vector3(this.transform.localPosition.x - 200f, 0.0f, 0.0f);
            this.mLoading1.IsLoading = false;
            this.mLoading2.IsLoading = false;
            BoxCollider component = this.GetComponent<BoxCollider>();
            component.size = new Vector3(250f, 450f, 0.0f);
        }
        else
        {
            this.mText.transform.localPosition = new Vector3(0f, -150f, 0f);
        }
        // Refresh order: fill state, then effect and icon visibility, then activity icon layout.
        this.Update_Icon();
        this.Update_Effect();
        this.Update_ActivityIcon();
    }

    private void SetIconName(string vIconName)
    {
        this.mIconName = vIconName;
    }

    /// <summary>
    /// Only a real change clears mIsSetEffect; setting the same name again keeps the attached
    /// effect, and LoadEffect will not reload it.
    /// </summary>
    private void SetEffectName(string vEffectName)
    {
        string mEffectName = this.mEffectName;
        this.mEffectName = vEffectName;
        if (!(mEffectName != this.mEffectName))
        {
            return;
        }
        this.mIsSetEffect = false;
    }

    /// <summary>
    /// The same texture goes on both layers; the foreground's fillAmount then shows download
    /// progress over the background.
    /// </summary>
    private void SetIcon(Texture vTex)
    {
        if ((UnityEngine.Object)this.mIcon_Background != (UnityEngine.Object)null)
        {
            this.mIcon_Background.mainTexture = vTex;
        }
        if ((UnityEngine.Object)this.mIcon_Foreground != (UnityEngine.Object)null)
        {
            this.mIcon_Foreground.mainTexture = vTex;
        }
        this.mLoading1.IsLoading = false;
    }

    /// <summary>
    /// Callback from LoadEffect2; any previously attached effect is destroyed first, so at most one
    /// game effect is parented to the tile.
    /// </summary>
    private void SetEffect(GameObject vEffect)
    {
        if ((UnityEngine.Object)this.mEffectObj != (UnityEngine.Object)null)
        {
            UnityEngine.Object.Destroy((UnityEngine.Object)this.mEffectObj);
            this.mEffectObj = null;
        }
        // The name changed while this load was running, so the result is dropped and a load for
        // the current name is started; mLoading3 is cleared first so LoadEffect's guard lets it
        // through.
        if (this.mNowEffectNmae != this.mEffectName)
        {
            this.mLoading3.IsLoading = false;
            UnityEngine.Object.Destroy((UnityEngine.Object)vEffect);
            vEffect = null;
            this.LoadEffect(this.mEffectName, new EVT_SetModel(this.SetEffect));
        }
        else if ((UnityEngine.Object)this.transform == (UnityEngine.Object)null)
        {
            UnityEngine.Object.Destroy((UnityEngine.Object)vEffect);
            vEffect = null;
            UnityEngine.Object.Destroy((UnityEngine.Object)this.mEffectObj);
            this.mEffectObj = null;
        }
        else
        {
            this.mEffectObj = vEffect;
            // Local values are saved before reparenting and written back afterwards, so the effect
            // keeps its prefab-relative placement under the tile.
            Vector3 localPosition = this.mEffectObj.transform.localPosition;
            Vector3 localEulerAngles = this.mEffectObj.transform.localEulerAngles;
            Vector3 localScale = this.mEffectObj.transform.localScale;
            this.mEffectObj.transform.parent = this.gameObject.transform;
            this.mEffectObj.transform.localPosition = localPosition;
            this.mEffectObj.transform.localEulerAngles = localEulerAngles;
            this.mEffectObj.transform.localScale = localScale;
            if ((UnityEngine.Object)this.mEffectObj.GetComponent<Renderer>() != (UnityEngine.Object)null)
            {
                this.mEffectObj.GetComponent<Renderer>().sortingOrder = 1;
            }
            // Every renderer under the tile, not only the effect, is set to sorting order 1.
            foreach (UnityEngine.Component component in this.gameObject.GetComponentsInChildren<Transform>())
            {
                if ((UnityEngine.Object)component.GetComponent<Renderer>() != (UnityEngine.Object)null)
                {
                    component.GetComponent<Renderer>().sortingOrder = 1;
                }
            }
            // Visibility is left to Update_Effect, so an effect for a game not yet available is
            // attached but hidden.
            this.Update_Effect();
            this.mIsSetEffect = true;
            this.mLoading3.IsLoading = false;
        }
    }

    /// <summary>
    /// Callback for the activity effect; the lookups below expect the attached object to be named
    /// Effect_Activity.
    /// </summary>
    private void SetActEffect(GameObject vEffect)
    {
        if ((UnityEngine.Object)this.mEff_Activity != (UnityEngine.Object)null)
        {
            UnityEngine.Object.Destroy((UnityEngine.Object)this.mEff_Activity);
            this.mEff_Activity = null;
        }
        this.mEff_Activity = vEffect;
        Vector3 localEulerAngles = this.mEff_Activity.transform.localEulerAngles;
        Vector3 localScale = this.mEff_Activity.transform.localScale;
        this.mEff_Activity.transform.parent = this.gameObject.transform;
        // Placed at a fixed offset from the tile while keeping its own rotation and scale.
        this.mEff_Activity.transform.localPosition = new Vector3(-183f, 94f, 0f);
        this.mEff_Activity.transform.localEulerAngles = localEulerAngles;
        this.mEff_Activity.transform.localScale = localScale;
        this.mIcon_Activity01 = this.transform.Find("Effect_Activity/Icon_Activity01").gameObject;
        this.mIcon_Activity02 = this.transform.Find("Effect_Activity/Icon_Activity02").gameObject;
        this.mIcon_Activity03 = this.transform.Find("Effect_Activity/Icon_Activity03").gameObject;
        this.mIcon_Activity04 = this.transform.Find("Effect_Activity/Icon_Activity04").gameObject;
        this.Update_ActivityIcon();
        this.mLoading2.IsLoading = false;
    }

    /// <summary>
    /// The lock is hidden when the player's level meets the requirement or when ShowGameKind is 3;
    /// otherwise the required level is shown.
    /// </summary>
    private void SetLevel(byte vLevel)
    {
        this.mLevel = vLevel;
        if ((int)GameInfo.RoleMgr.LV >= (int)this.mLevel || GameInfo.RoleMgr.ShowGameKind == 3)
        {
            this.mLevelLimite.Value = 0;
            this.mIcon_Lock.gameObject.SetActive(false);
        }
        else
        {
            this.mLevelLimite.Value = (int)this.mLevel;
            // Two-digit levels sit further right; for example, level 15 goes to x 120, while level
            // 5 goes to x 100.
            if ((int)this.mLevel >= 10)
            {
                this.mLevelLimite.transform.localPosition = new Vector3(120f, -180f, 0f);
            }
            else
            {
                this.mLevelLimite.transform.localPosition = new Vector3(100f, -180f, 0f);
            }
            this.mIcon_Lock.gameObject.SetActive(true);
        }
        // When IOSCheck is set, the lock is hidden whatever the level check decided.
        if (!GameInfo.ClientSW.IOSCheck)
        {
            return;
        }
        this.mIcon_Lock.gameObject.SetActive(false);
    }

    /// <summary>
    /// A null or empty name does nothing and leaves mLoading1 unchanged.
    /// </summary>
    private void LoadIcon(string vIconName, EVT_SetTex1 vCallback)
    {
        if (vIconName == null || vIconName == string.Empty)
        {
            return;
        }
        // This is set before the active check, so an inactive tile keeps showing the indicator
        // until OnEnable reloads and SetIcon clears it.
        this.mLoading1.IsLoading = true;
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
        if (!this.gameObject.activeSelf)
        {
            return;
        }
        // The asset bundle name combines "Mat_Game" with the player's language string, and the
        // icon name selects the texture inside it.
        GameInfo.CoroutineMgr.StartCoroutine(this.LoadTexture(vPath, "Mat_Game" + GameInfo.RoleMgr.LanguageString, vIconName, vCallback), (EVT_Coroutine)null);
    }

    private void LoadEffect(string vEffectName, EVT_SetModel vCallback)
    {
        // Any current effect is destroyed before the guard below, unless it is already set and
        // kept.
        if (!this.mIsSetEffect && (UnityEngine.Object)this.mEffectObj != (UnityEngine.Object)null)
        {
            UnityEngine.Object.Destroy((UnityEngine.Object)this.mEffectObj);
            this.mEffectObj = null;
            Resources.UnloadUnusedAssets();
        }
        // No load starts if the current effect is already attached, the name is empty, or another
        // effect load is still running.
        if (this.mIsSetEffect || vEffectName == null || (vEffectName == string.Empty || this.mLoading3.IsLoading))
        {
            return;
        }
        // Records which name this load is for, so SetEffect can tell whether the result is still
        // wanted.
        this.mNowEffectNmae = this.mEffectName;
        this.mLoading3.IsLoading = true;
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/UIs/Effects/";
        // An inactive tile clears mLoading3 without starting a load, so OnEnable can request it
        // again.
        if (!this.gameObject.activeSelf)
        {
            this.mLoading3.IsLoading = false;
            return;
        }
        // The result goes to vCallback, normally SetEffect, which clears mLoading3.
        GameInfo.CoroutineMgr.StartCoroutine(this.LoadEffect2(vPath, vEffectName, vCallback), (EVT_Coroutine)null);
    }

    /// <summary>
    /// Always loads the bundle named Effect_Activity through the generic loading coroutine,
    /// replacing any badge already attached.
    /// </summary>
    private void LoadActEffect()
    {
        this.mLoading2.IsLoading = true;
        if ((UnityEngine.Object)this.mEff_Activity != (UnityEngine.Object)null)
        {
            UnityEngine.Object.Destroy((UnityEngine.Object)this.mEff_Activity);
            this.mEff_Activity = null;
            Resources.UnloadUnusedAssets();
        }
        GameInfo.CoroutineMgr.StartCoroutine(this.LoadEffect(Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/UIs/Effects/", "Effect_Activity", new EVT_SetModel(this.SetActEffect)), (EVT_Coroutine)null);
    }

    /// <summary>
    /// A coin tile click only sends the request when RoleMgr allows it.
    /// </summary>
    private void Button_OpenCoin(object vObject)
    {
        if (!GameInfo.RoleMgr.CheckCanShowMeMoney())
        {
            return;
        }
        GameInfo.RoleMgr.Send_ShowMeTheMoney();
    }

    /// <summary>
    /// The checks run in order: level, download, hall, cooldown, and only then a request; the first
    /// failing check decides what the click does.
    /// </summary>
    private void Btn_OpenSlotList(object vObject)
    {
        if (!this.CheckLevel((int)vObject))
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60272), "[FFFF00]");
        }
        else if ((int)vObject == 110 && !GameInfo.GameMgr.CheckGame((int)vObject))
        {
            GameInfo.UIMgr.OpenUI<rUI_Download>(eUI.Download, new rUI_Download(string.Empty, Const_Common.GetDataString(60273), (eResData)vObject, new OnUIClickEvent(GameInfo.GameMgr.EVT_Download_Game), new OnUIClickEvent(GameInfo.GameMgr.EVT_Download_Cancel)));
        }
        else if ((int)vObject != 110 && !GameInfo.GameMgr.CheckGame((int)vObject))
        {
            GameInfo.GameMgr.EVT_Download_Game((object)(eResData)vObject);
        }
        else if (this.CheckNeedChangeHall())
        {
            this.ChangeHall((int)vObject, new OnUIClickEvent(this.Btn_OpenSlotList));
        }
        else if ((double)this.DelayTime > 0.0)
        {
        }
        else if ((int)vObject == 117)
        {
            ByteArrayBuffer vBuff = new ByteArrayBuffer();
            if (GameInfo.RoleMgr.VIPLevel == 0)
            {
                GameInfo.NetMgr.SendMessage((byte)27, (byte)10, vBuff);
            }
            else
            {
                GameInfo.NetMgr.SendMessage((byte)27, (byte)9, vBuff);
            }
        }
        else
            this.Send_MapInfo((int)vObject);
    }

    /// <summary>
    /// Unlike the slot handler, this has no cooldown check, so repeated clicks each send a request.
    /// </summary>
    private void Button_OpenTableGame(object vObject)
    {
        if (!this.CheckLevel((int)vObject))
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60272), "[FFFF00]");
        }
        else if (!GameInfo.GameMgr.CheckGame((int)vObject))
        {
            GameInfo.GameMgr.EVT_Download_Game((object)(eResData)vObject);
        }
        else if (this.CheckNeedChangeHall())
        {
            this.ChangeHall((int)vObject, new OnUIClickEvent(this.Button_OpenTableGame));
        }
        else
        {
            ByteArrayBuffer vBuff = new ByteArrayBuffer();
            int netPro = this.GetNetPro((int)vObject);
            // A zero module is only logged; the message is still sent with module 0.
            if (netPro == 0)
            {
                GameInfo.DebugMsg(string.Format("vNetPro Error: {0}", vObject));
            }
            // VIP level 0 sends command 1 with an empty body; other players send a body of one
            // byte, 2, with command 21 for type 13, 1 for type 19 and 18 for the rest.
            if (GameInfo.RoleMgr.Base.VIPLevel == 0)
            {
                GameInfo.NetMgr.SendMessage((byte)netPro, (byte)1, vBuff);
            }
            else
            {
                byte num = 2;
                vBuff.WriteByte(num);
                if ((int)vObject == 13)
                {
                    GameInfo.NetMgr.SendMessage((byte)netPro, (byte)21, vBuff);
                }
                else if ((int)vObject == 19)
                {
                    GameInfo.NetMgr.SendMessage((byte)netPro, (byte)1, vBuff);
                }
                else
                    GameInfo.NetMgr.SendMessage((byte)netPro, (byte)18, vBuff);
            }
        }
    }

    /// <summary>
    /// Maps a game type to its network module; for example, 15 gives 31, and any type not listed
    /// gives 0.
    /// </summary>
    private int GetNetPro(int vGameKind)
    {
        switch (vGameKind)
        {
            case 10:
                return 18;
            case 11:
                return 19;
            case 12:
                return 20;
            case 13:
                return 22;
            case 15:
                return 31;
            case 17:
                return 33;
            case 16:
                return 30;
            case 14:
                return 25;
            case 18:
                return 34;
            case 19:
                return 39;
            case 20:
                return 40;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Reads the cooldown but never sets it, so only another handler's cooldown can block this
    /// request.
    /// </summary>
    private void Button_OpenScratch(object vObject)
    {
        if (!this.CheckLevel((int)vObject))
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60272), "[FFFF00]");
        }
        else if (!GameInfo.GameMgr.CheckGame((int)vObject))
        {
            GameInfo.GameMgr.EVT_Download_Game((object)(eResData)vObject);
        }
        else if (this.CheckNeedChangeHall())
        {
            this.ChangeHall((int)vObject, new OnUIClickEvent(this.Button_OpenScratch));
        }
        else if ((double)this.mDelayTime > 0.0)
        {
        }
        else
            GameInfo.NetMgr.SendMessage((byte)25, (byte)1, new ByteArrayBuffer());
    }

    private void Button_OpenBingo(object vObject)
    {
        if (!this.CheckLevel((int)vObject))
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60272), "[FFFF00]");
        }
        else
        {
            // The download check uses type 16 directly, which is the only type SetGameType binds
            // to this handler.
            int vKind = (int)vObject;
            if (!GameInfo.GameMgr.CheckGame(16))
            {
                GameInfo.GameMgr.EVT_Download_Game((object)eResData.BINGO);
            }
            else if (this.CheckNeedChangeHall())
            {
                this.ChangeHall(vKind, new OnUIClickEvent(this.Button_OpenBingo));
            }
            else
                GameInfo.NetMgr.SendMessage((byte)30, (byte)18, new ByteArrayBuffer());
        }
    }

    private void Button_OpenMahjong(object vObject)
    {
        if (!this.CheckLevel((int)vObject))
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60272), "[FFFF00]");
        }
        else
        {
            int vObject1 = (int)vObject;
            if (!GameInfo.GameMgr.CheckGame(vObject1))
            {
                // Passes the boxed int rather than an eResData value, unlike the slot and table
                // handlers.
                GameInfo.GameMgr.EVT_Download_Game(vObject1);
            }
            else if (this.CheckNeedChangeHall())
            {
                this.ChangeHall(vObject1, new OnUIClickEvent(this.Button_OpenMahjong));
            }
            else
            {
                // Sets a one-second cooldown after sending, so repeated clicks within that second
                // are dropped.
                if ((double)this.DelayTime > 0.0)
                {
                    return;
                }

                this.DelayTime = 1f;
                ByteArrayBuffer vBuff = new ByteArrayBuffer();
                GameInfo.NetMgr.SendMessage((byte)34, (byte)18, vBuff);
            }
        }
    }

    private void Button_OpenLittleGame(object vObject)
    {
        if (!this.CheckLevel((int)vObject))
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60272), "[FFFF00]");
        }
        else
        {
            int vObject1 = (int)vObject;
            if (!GameInfo.GameMgr.CheckGame(vObject1))
            {
                GameInfo.GameMgr.EVT_Download_Game(vObject1);
            }
            else if (this.CheckNeedChangeHall())
            {
                this.ChangeHall(vObject1, new OnUIClickEvent(this.Button_OpenLittleGame));
            }
            else
            {
                if ((double)this.DelayTime > 0.0)
                {
                    return;
                }

                this.DelayTime = 1f;
                ByteArrayBuffer vBuff = new ByteArrayBuffer();
                // Sent on module 41, command 5, with an empty body, behind the same one-second
                // cooldown as Mahjong.
                GameInfo.NetMgr.SendMessage((byte)41, (byte)5, vBuff);
            }
        }
    }

    private void Button_OpenVideo(object vObject)
    {
        // Only shows a message dialog; no video is opened here.
        GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60274)));
    }

    private void Button_Nothing(object vObject)
    {
    }

    /// <summary>
    /// A hall change is needed only when the tile's Page differs from the current hall and the
    /// current IP maps to a nonzero hall; for example, Page 2 while connected to SERVERIP_1 gives
    /// true if that IP's hall is nonzero.
    /// </summary>
    private bool CheckNeedChangeHall()
    {
        if (this.Page == this.GetServerPage())
        {
            return false;
        }
        if (GameInfo.DataMgr.Data_ServerIP.GetHallByIp(GameInfo.NetMgr.IP) == (byte)0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// ShowGameKind 3 and IOSCheck both skip the level limit; otherwise the player's level must
    /// reach the limit stored for this game kind.
    /// </summary>
    private bool CheckLevel(int vGameKind)
    {
        if (GameInfo.RoleMgr.ShowGameKind == 3)
        {
            return true;
        }
        if (GameInfo.ClientSW.IOSCheck)
        {
            return true;
        }
        return (int)GameInfo.RoleMgr.LV >= (int)GameInfo.DataMgr.Data_GameCountryData.GetLevelLimiteByGameKind((byte)vGameKind);
    }

    /// <summary>
    /// Does nothing when not logged in; guests with VIP level 0 take the guest-play path instead of
    /// table info.
    /// </summary>
    private void Send_MapInfo(int vGameType)
    {
        if (!GameInfo.RoleMgr.IsLogin)
        {
            return;
        }
        if (GameInfo.RoleMgr.VIPLevel == 0)
        {
            this.Send_GuestPlay((byte)vGameType);
        }
        else
        {
            // The table request needs the Game UI to be a TUI_Game; otherwise only an error bubble
            // appears.
            if (!(GameInfo.UIMgr.GetUI(eUI.Game) is TUI_Game))
            {
                GameInfo.BubbleMsgMgr.AddMsg("Error Game1", "[FFFF00]");
            }
            else
            {
                // With ShowGameKind 3, RegKind 0 is refused, and RegKind 3 or 4 asks for
                // experience tables without setting the cooldown.
                if (GameInfo.RoleMgr.ShowGameKind == 3)
                {
                    rGameCountryData dataByGameKind = GameInfo.DataMgr.Data_GameCountryData.GetDataByGameKind((byte)vGameType);
                    if (dataByGameKind.RegKind == (byte)0)
                    {
                        GameInfo.BubbleMsgMgr.AddMsg("Error Game2", "[FFFF00]");
                        return;
                    }
                    if (dataByGameKind.RegKind == (byte)3 || dataByGameKind.RegKind == (byte)4)
                    {
                        this.Send_ExperienceTableInfo((byte)vGameType, (ushort)1);
                        return;
                    }
                }
                // The cooldown is set before the request, so a second click within one second is
                // ignored by Btn_OpenSlotList.
                this.DelayTime = 1f;
                this.Send_TableInfo((byte)vGameType, (ushort)1);
            }
        }
    }

    /// <summary>
    /// Module 14, command 6, with a body of only the game type byte.
    /// </summary>
    private void Send_GuestPlay(byte vGameType)
    {
        if (!GameInfo.RoleMgr.IsLogin)
        {
            return;
        }
        ByteArrayBuffer vBuff = new ByteArrayBuffer();
        vBuff.WriteByte(vGameType);
        GameInfo.NetMgr.SendMessage((byte)14, (byte)6, vBuff);
    }

    /// <summary>
    /// Module 14, command 4, with a body of the game type byte followed by the registration ID as
    /// an unsigned short.
    /// </summary>
    public void Send_TableInfo(byte vGameType, ushort vRegID)
    {
        if (!GameInfo.RoleMgr.IsLogin)
        {
            return;
        }
        ByteArrayBuffer vBuff = new ByteArrayBuffer();
        vBuff.WriteByte(vGameType);
        vBuff.WriteUShort(vRegID);
        GameInfo.NetMgr.SendMessage((byte)14, (byte)4, vBuff);
    }

    /// <summary>
    /// Same layout as Send_TableInfo, but command 19.
    /// </summary>
    public void Send_ExperienceTableInfo(byte vGameType, ushort vRegID)
    {
        if (!GameInfo.RoleMgr.IsLogin)
        {
            return;
        }
        ByteArrayBuffer vBuff = new ByteArrayBuffer();
        vBuff.WriteByte(vGameType);
        vBuff.WriteUShort(vRegID);
        GameInfo.NetMgr.SendMessage((byte)14, (byte)19, vBuff);
    }

    /// <summary>
    /// Waits for the bundle load, then hands the object to the callback; if the callback throws,
    /// both the attached effect and the new object are destroyed and the error is only logged.
    /// </summary>
    private IEnumerator LoadEffect(string vPath, string vEffectName, EVT_SetModel vCallback)
    {
        TResObject vObj = new TResObject();
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, vEffectName, vObj), (EVT_Coroutine)null);
        this.mCreate_EffectObj = vObj.Obj as GameObject;
        try
        {
            if ((UnityEngine.Object)this.mCreate_EffectObj != (UnityEngine.Object)null && vCallback != null)
            {
                vCallback(this.mCreate_EffectObj);
            }
        }
        catch
        {
            if ((UnityEngine.Object)this.mEffectObj != (UnityEngine.Object)null)
            {
                UnityEngine.Object.Destroy((UnityEngine.Object)this.mEffectObj);
                this.mEffectObj = null;
            }
            if ((UnityEngine.Object)this.mCreate_EffectObj != (UnityEngine.Object)null)
            {
                UnityEngine.Object.Destroy((UnityEngine.Object)this.mCreate_EffectObj);
                this.mCreate_EffectObj = null;
            }
            Debug.Log((object)"Error: Delete Effect");
        }
        // The resource holder is disposed whether the callback succeeded or not.
        vObj.Dispose();
        vObj = null;
    }

    /// <summary>
    /// Uses the game effect cached by TUI_Game under the current effect name and instantiates a
    /// copy of it; only when there is none does it wait for the bundle load.
    /// </summary>
    private IEnumerator LoadEffect2(string vPath, string vEffectName, EVT_SetModel vCallback)
    {
        TResObject vObj = new TResObject();
        TUI_Game vGame2 = (TUI_Game)GameInfo.UIMgr.GetUI(eUI.Game);
        GameObject zObj = vGame2.GetGameEffect(this.mNowEffectNmae);
        if ((UnityEngine.Object)zObj == (UnityEngine.Object)null)
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, vEffectName, vObj), (EVT_Coroutine)null);
        }
        else
        {
            vObj.Obj = UnityEngine.Object.Instantiate<GameObject>(zObj);
        }
        // From here on, error handling and disposal match the generic LoadEffect coroutine.
        this.mCreate_EffectObj = vObj.Obj as GameObject;
        try
        {
            if ((UnityEngine.Object)this.mCreate_EffectObj != (UnityEngine.Object)null && vCallback != null)
            {
                vCallback(this.mCreate_EffectObj);
            }
        }
        catch
        {
            if ((UnityEngine.Object)this.mEffectObj != (UnityEngine.Object)null)
            {
                UnityEngine.Object.Destroy((UnityEngine.Object)this.mEffectObj);
                this.mEffectObj = null;
            }
            if ((UnityEngine.Object)this.mCreate_EffectObj != (UnityEngine.Object)null)
            {
                UnityEngine.Object.Destroy((UnityEngine.Object)this.mCreate_EffectObj);
                this.mCreate_EffectObj = null;
            }
            Debug.Log((object)"Error: Delete Effect");
        }
        vObj.Dispose();
        vObj = null;
    }

    /// <summary>
    /// Destroys both the attached effect and the last created object, so effects finishing after
    /// teardown do not outlive the tile.
    /// </summary>
    private void OnDestroy()
    {
        if ((UnityEngine.Object)this.mEffectObj != (UnityEngine.Object)null)
        {
            UnityEngine.Object.Destroy((UnityEngine.Object)this.mEffectObj);
            this.mEffectObj = null;
        }
        if (!((UnityEngine.Object)this.mCreate_EffectObj != (UnityEngine.Object)null))
        {
            return;
        }
        UnityEngine.Object.Destroy((UnityEngine.Object)this.mCreate_EffectObj);
        this.mCreate_EffectObj = null;
    }

    /// <summary>
    /// Does nothing except log when Page is not 1 or 2, because GetServerIP then returns an empty
    /// string.
    /// </summary>
    private void ChangeHall(int vGameKind, OnUIClickEvent vEvent)
    {
        string serverIp = this.GetServerIP(this.Page);
        if (serverIp == string.Empty)
        {
            GameInfo.DebugMsg("ChangeHall Err");
        }
        else
        {
            // The game kind, the requesting handler and the target IP are stored on GameMgr before
            // the confirmation dialog opens.
            rChangeHallData rChangeHallData = new rChangeHallData(vGameKind, vEvent, serverIp);
            GameInfo.GameMgr.ChangeHallData = rChangeHallData;
            // The message names the game and the target hall, taken from the hall numbered by
            // Page.
            string vMessage = string.Format("{0}需跳至{1}館，\n是否願意切換分流?", (object)Const_Common.GetSlotName(vGameKind), (object)GameInfo.DataMgr.Data_ServerIP.GetServerNameByHall((byte)this.Page));
            GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>(eUI.HaveBtnMsg, new rUI_HaveBtnMsg(Const_Common.GetDataString(60276), vMessage, 0, new OnUIClickEvent(this.Button_Confirm), new OnUIClickEvent(this.Button_Cancel), Const_Common.GetDataString(40028), Const_Common.GetDataString(40029), false));
        }
    }

    /// <summary>
    /// Confirming logs out, which leaves the stored ChangeHallData in place.
    /// </summary>
    private void Button_Confirm(object vObject)
    {
        GameInfo.GameMgr.Logout();
        GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
    }

    private void Button_Cancel(object vObject)
    {
        // Cancelling replaces the stored data with an empty value, so no hall change stays
        // pending.
        GameInfo.GameMgr.ChangeHallData = new rChangeHallData();
        GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
    }

    /// <summary>
    /// Only halls 1 and 2 have an address; any other value gives an empty string, which ChangeHall
    /// treats as an error.
    /// </summary>
    private string GetServerIP(int vKind)
    {
        if (vKind == 1 || vKind == 2)
        {
            return GameInfo.DataMgr.Data_ServerIP.GetIPByHall((byte)vKind);
        }
        return string.Empty;
    }

    /// <summary>
    /// Any IP other than SERVERIP_1 counts as hall 2.
    /// </summary>
    private int GetServerPage()
    {
        int num;
        if (GameInfo.NetMgr.IP == GameInfo.GameMgr.SERVERIP_1)
        {
            num = 1;
        }
        else
        {
            num = 2;
        }
        return num;
    }
}
