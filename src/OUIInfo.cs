/*
 * Drives the info panel's gift, phone, roulette and game-select buttons. Awake finds the child
 * objects by path and anchors them. Setting UI registers click handlers, but only for the phone
 * and game-select buttons that Awake found, so Awake must run before UI is assigned. Start
 * launches a web request whose reply writes the gift count into the role manager; within this
 * class the red dot and gift animation change only through GifrCount. Game-select clicks write
 * ShowGameKind and restyle the three buttons through SetSelectObj, and roulette clicks pass four
 * gates before a network message is sent.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using LanmeLor;
using LanmeLor.Memory;

using Newtonsoft.Json;
using Facebook.Unity;

/****************************************************************
 * 以下是此類別會用到的enum or public class
 ***************************************************************/
#region enum ...
#endregion
#region public class...
#endregion

/****************************************************************
 * MonoBehaviour說明
 ***************************************************************/
/// <summary>
/// OUIInfo
/// </summary>
public class OUIInfo : MonoBehaviour {
    /****************************************************************
     * Var ...
     ***************************************************************/
    #region Var ...

    private TUI_Base mUI = null;
    /// <summary>
    /// The setter does more than store: SetUI also registers every click handler, so assigning the
    /// same UI twice registers them again.
    /// </summary>
    public TUI_Base UI {
        get { return mUI; }
        set { this.SetUI( value ); }
    }

    private UISprite mDot = null;
    private int mGiftCount = 0;
    /// <summary>
    /// The getter returns the last value passed to the setter; the setter also shows or hides the
    /// dot and switches the gift animator.
    /// </summary>
    public int GifrCount {
        get { return mGiftCount; }
        set { this.SetGiftCount(value);}
    }
    private Animator mAniGift = null;

    // Phone
    private GameObject mPhone = null;

    // GameSelect
    private GameObject mGameSelect = null;
    /// <summary>
    /// Index 0 is the experience button, 1 the slot button and 2 the table button, which is the
    /// order SetSelectObj relies on when it builds sprite names from index + 1.
    /// </summary>
    private UIButton[] mGameSelectObj = null;

    #endregion

    /****************************************************************
     * Mono ...
     ***************************************************************/
    #region Mono ...

    /****************************************************************
     * Awake
     ***************************************************************/
    void Awake()
    {
        // Find returns null when the child is missing, so a prefab without Container or
        // Button_Gift throws here; both are anchored to the grandparent transform.
        this.transform.Find("Container").GetComponent<UIWidget>().SetAnchor(this.transform.parent.parent);

        this.mDot = this.transform.Find("Container/Button_Gift/Dot").GetComponent<UISprite>();
        this.mAniGift = this.transform.Find("Container/Button_Gift").GetComponent<Animator>();
        this.transform.Find("Container/Button_Gift").GetComponent<UIWidget>().SetAnchor(this.transform.parent.parent);

        // The phone button is optional; without it mPhone stays null, and both Updatephone and
        // SetUI skip it.
        if(this.transform.Find("Container/Button_Phone") != null)
        {
            this.mPhone = this.transform.Find("Container/Button_Phone").gameObject;
            this.mPhone.SetActive(false);
        }

        if(this.transform.Find("Container/GameSelect") != null)
        {
            mGameSelect = transform.Find("Container/GameSelect").gameObject;
            // Kind 3 is the MoveObject case that places the game-select group at its fixed
            // position.
            this.MoveObject(3);

            if(mGameSelect == null)
            {
                return;
            }
            // The group starts hidden, and only SetSelectObj shows it again.
            mGameSelect.SetActive(false);
            mGameSelectObj = new UIButton[3];
            mGameSelectObj[0] = mGameSelect.transform.FindChild("Button_Experience").GetComponent<UIButton>();
            mGameSelectObj[1] = mGameSelect.transform.FindChild("Button_Slot").GetComponent<UIButton>();
            mGameSelectObj[2] = mGameSelect.transform.FindChild("Button_Table").GetComponent<UIButton>();
        }
    }

    /****************************************************************
     * Start
     ***************************************************************/
    void Start() {
        // The coroutine is run by the shared coroutine manager, not by this component.
        GameInfo.CoroutineMgr.StartCoroutine(this.Request_Gift(), null);

        // An account with a MasterID above zero never sees the gift button.
        if(GameInfo.RoleMgr.OD.MasterID > 0)
        {
            this.transform.Find("Container/Button_Gift").gameObject.SetActive(false);
        }
    }

    /****************************************************************
     * Update
     ***************************************************************/
    void Update() {
    }

    /// <summary>
    /// The phone button shows only when phone auth is not done and MasterID is not above zero; in
    /// every other case it is hidden.
    /// </summary>
    void Updatephone() {
        if(mPhone == null)
        {
            return;
        }

        if(GameInfo.RoleMgr.OD.MasterID > 0)
        {
            mPhone.SetActive(false);
            return;
        }

        if(!Const_Common.CheckIsPhoneAuth())
        {
            mPhone.SetActive(true);
        }
        else
        {
            mPhone.SetActive(false);
        }
    }
    #endregion

    /****************************************************************
     * Function ...
     ***************************************************************/
    #region Function ...

    /****************************************************************
     * 設置UI
     ***************************************************************/
    private void SetUI(TUI_Base vUI)
    {
        this.mUI = vUI;

        if(this.mUI != null)
        {
            this.mUI.OnUIClick( "Panel_Info/Container/Button_Gift", this.Button_Gift );
            this.mUI.OnUIClick( "Panel_Info/Container/Button_Roulette", this.Button_Roulette );
            if(this.mPhone != null)
            {
                this.mUI.OnUIClick( "Panel_Info/Container/Button_Phone", this.Button_Phone );
            }
            if(this.mGameSelect != null)
            {
                // Button_GameSelect unboxes its argument as byte, so these kinds must be passed as
                // boxed bytes; a boxed int would throw InvalidCastException there.
                this.mUI.OnUIClick( "Panel_Info/Container/GameSelect/Button_Experience", this.Button_GameSelect, (byte)3);
                this.mUI.OnUIClick( "Panel_Info/Container/GameSelect/Button_Slot", this.Button_GameSelect, (byte)1 );
                this.mUI.OnUIClick( "Panel_Info/Container/GameSelect/Button_Table", this.Button_GameSelect, (byte)2 );
            }
        }
    }

    /****************************************************************
     * SetGiftCount
     ***************************************************************/
    private void SetGiftCount(int vGiftCount)
    {
        this.mGiftCount = vGiftCount;
        // The animator is switched off first so it runs only for a positive count; for example 3
        // shows the dot and runs the animation, while 0 or a negative count hides the dot and
        // leaves the animator off.
        this.mAniGift.enabled = false;

        if(this.mGiftCount > 0)
        {
            this.mDot.gameObject.SetActive(true);
            this.mAniGift.enabled = true;
        }
        else
        {
            this.mDot.gameObject.SetActive(false);
        }
    }

    private void Button_Gift(object vObject)
    {
        // The gift box opens only when CheckPhoneAuth passes and CheckAskPhoneAuth returns false.
        if(!Const_Common.CheckPhoneAuth())
        {
            return;
        }

        if(Const_Common.CheckAskPhoneAuth())
        {
            return;
        }

        GameInfo.UIMgr.OpenUI(eUI.GiftBox);
    }

    private void Button_Phone(object vObject)
    {
        Const_Common.AskPhoneAuth();
    }

    private void Button_GameSelect(object vObject)
    {
        byte vValue = (byte)vObject;
        TUI_Game vGame = (TUI_Game)GameInfo.UIMgr.GetUI(eUI.Game);

        // Nothing changes unless the Game UI is already open.
        if(vGame == null)
        {
            return;
        }

        // Clicking the kind that is already shown does nothing.
        if(vValue == GameInfo.RoleMgr.ShowGameKind)
        {
            return;
        }

        switch(vValue)
        {
        // Experience is kind 3 but button index 0, while slot (1) and table (2) pass their kind
        // straight through as the index.
        case 3:
            GameInfo.RoleMgr.ShowGameKind = 3;
            this.SetSelectObj(0);
            break;
        case 1:
            // Slot and table need phone auth; if it fails, ShowGameKind and the button sprites
            // stay as they were.
            if(!Const_Common.CheckPhoneAuth())
            {
                break;
            }

            GameInfo.RoleMgr.ShowGameKind = 1;
            this.SetSelectObj(vValue);
            break;
        case 2:
            if(!Const_Common.CheckPhoneAuth())
            {
                break;
            }

            GameInfo.RoleMgr.ShowGameKind = 2;
            this.SetSelectObj(vValue);
            break;
        default:
            GameInfo.BubbleMsgMgr.AddMsg("Error Game Select","[FFFF00]",1.0f);
            break;
        }
    }

    /// <summary>
    /// Every button is first reset to its _P sprite, then the chosen index gets _N; for example,
    /// vKind 1 gives UI_Button1_P, UI_Button2_N and UI_Button3_P.
    /// </summary>
    public void SetSelectObj(byte vKind)
    {
        // 遊戲切換
        if(mGameSelect != null)
        {
            mGameSelect.SetActive(true);
        }

        // Callers must use this only when the game-select group exists, because mGameSelectObj is
        // built only in that case.
        for(int i=0; i < mGameSelectObj.Length; i++)
        {
            mGameSelectObj[i].normalSprite = string.Format("UI_Button{0}_P",i+1);
        }

        switch(vKind)
        {
        case 0:
        case 1:
        case 2:
            mGameSelectObj[vKind].normalSprite = string.Format("UI_Button{0}_N",vKind+1);
            break;
        // A kind outside 0 to 2 leaves all three buttons on _P and only logs a debug message.
        default:
            GameInfo.DebugMgr.AddMsg("SelectObj Error");
            break;
        }
    }

    /// <summary>
    /// The request's hash is ToMD5 of the player ID, "Detail" and a constant string joined without
    /// separators, and it is sent with the player ID and Action=Detail.
    /// </summary>
    public IEnumerator Request_Gift()
    {
        TResObject vObject = new TResObject();
        string vHash = string.Format( "{0}{1}{2}",GameInfo.RoleMgr.PlayerID,"Detail","<HASH_SALT_PLACEHOLDER>");
        string vPath = string.Format("http://{0}/DC_Slot/Gift.aspx?PlayerID={1}&Action={2}&Hash={3}",
        GameInfo.GameMgr.GetWebServerIP(),GameInfo.RoleMgr.PlayerID,"Detail",vHash.ToMD5());
        // Waiting for Poster to finish ensures vObject holds the reply before it is read.
        yield return GameInfo.CoroutineMgr.StartCoroutine(Tools.Poster(vPath,vObject),null);

        if(!vObject.IsErr)
        {
            rGiftPacket vGiftPk = Tools.DeserializeObject<rGiftPacket>(vObject.Text);
            // An error reply or a nonzero Result leaves GiftCount unchanged.
            if(vGiftPk.Result.Result == 0)
            {
                GameInfo.RoleMgr.GiftCount = vGiftPk.Gift.Length;
            }
        }

        // vObject is disposed on both the success path and the error path.
        vObject.Dispose();
        vObject = null;
    }

    /// 左下角Phone文範移動
    private void MoveObject(byte vKind)
    {
        // Only kind 1 (phone) and kind 3 (game select) move anything, and each does so only if its
        // object was found.
        switch(vKind)
        {
        case 1:
            if(this.mPhone != null)
            {
                this.mPhone.transform.localPosition = new Vector3(84f,208f,0f);
            }
            break;
        case 2:
            break;
        case 3:
            if(this.mGameSelect != null)
            {
                this.mGameSelect.transform.localPosition = new Vector3(-380f,120f,0f);
            }
            break;
        case 4:
            break;
        default:
            break;
        }
    }
    /// <summary>
    /// 轉盤按鈕
    /// </summary>
    private void Button_Roulette(object vObjec)
    {
        // The gates run in this order: no MasterID, activity 27 running, VIP level at least 2, and
        // server time reached LoginTrunSlotTime; the message is sent only if all four pass.
        if(GameInfo.RoleMgr.OD.MasterID > 0)
        {
            return;
        }

        if (!TActivityMgr.IsInActivity_ByActID(27))
        {
            return;
        }

        // Below the required VIP level, a dialog names that level through VIPNAME[2] and offers
        // cancel and VIP-guide buttons instead of a spin.
        Byte vNeedVIPLevel = 2;
        if(GameInfo.RoleMgr.VIPLevel < vNeedVIPLevel)
        {
            string vMsgText = Const_Common.GetDataString(60004)
                +"「"+Const_Common.GetDataString(Const_Common.VIPNAME[vNeedVIPLevel])+"」?";
            GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>(eUI.HaveBtnMsg,
                new rUI_HaveBtnMsg(Const_Common.GetDataString(60003),vMsgText,0,
                Const_Common.Button_Cancel_HaveBtnMsg,
                Const_Common.Button_GuideVIP,
                Const_Common.GetDataString(40001),
                Const_Common.GetDataString(60007)));
            return;
        }

        // Before LoginTrunSlotTime the player gets a yellow bubble message and nothing is sent.
        if(GameInfo.GameMgr.ServerTime < GameInfo.RoleMgr.OD.LoginTrunSlotTime)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Common.P007_Err03_06),"[FFFF00]",1.0f);
            return;
        }
        // The request is message 7,3 with an empty payload.
        ByteArrayBuffer vBufData = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage(7,3,vBufData);
    }

    private void Updata_Roulette()
    {
    }
    #endregion
}
