/*
 * Builds the slot machine screen as a coroutine. It loads the info panel, the lobby item bar and
 * the machine model from bundles in that order, wires the number displays and buttons, then
 * renders the machine camera into a texture on the panel. It waits for the OSanGoSlot component to
 * report IsInitFinish before it hides the loading view, loads history, notifies the server and
 * opens the welcome message. Button handlers pass their work to OSanGoSlot. CloseUI drops the
 * references and destroys the camera object, the render texture and the UITexture.
 */
using System.Collections.Generic;
using UnityEngine;
using SNet;
using LanmeLor.Memory;

public class TUI_SanGoSlot : TUI_Base
{
    private GameObject                  mModel_Slot;
    private GameObject                  mPanel_Slot;
    private GameObject                  mPanel_ItemBar;
    private GameObject                  mRenderTexture;

    private UISprite                    mBonusMoneyTitle;
    private OUINum                      mBonusMoney;

    private UITexture                   mTexture;

    /// <summary>
    /// Machine component added to the loaded model. Most button handlers and CheckCanQuit read its
    /// state.
    /// </summary>
    private OSanGoSlot                  mSlot;
    private OUISymbol                   mSymbol;                 //中獎格子
    private OUIItemBar                  mItemBar;                //物品Bar
    private OUINum                      mRegID;                  //機台編號
    private OUINum                      mTableID;                //機台編號
    private OUINum                      mCoin;                   //餘額
    private OUINum                      mBetPoint;               //押注金額
    private OUINum                      mGetPoint;               //得分
    private OUINum                      mSanGoJp;                //大三撒獎池
    private UILabel                     mAuthObj;                //權限=> x:1
    /// <summary>
    /// BuildUI rebinds mTotalCycle to the TotalCycle1 display, so TotalCycle returns that display
    /// and not the one on the hidden TotalCycle row.
    /// </summary>
    public OUINum TotalCycle { get { return mTotalCycle; } }
    public OUINum Cycle { get { return mCycle; } }
    public UISprite BonusNumTitle { get { return mBonusNumTitle; } }
    public GameObject BonusNum { get { return mBonusNum; } }
    public GameObject LiuBoObj { get { return mLiuBoObj; } }
    private OUINum mTotalCycle;          //累積次數
    private OUINum mCycle;               //累積次數
    private UISprite mBonusNumTitle;
    private GameObject mBonusNum;
    private GameObject mLiuBoObj;


    public UISprite BonusMoneyTitle
    {
        get { return mBonusMoneyTitle; }
    }

    public byte GameType { get; private set; }

    public OSanGoSlot Slot
    {
        get { return mSlot; }
    }

    public GameObject Panel_Slot
    {
        get { return mPanel_Slot; }
    }

    public GameObject SanGoCamera
    {
        get { return mSanGoCamera; }
    }

    /// <summary>押注金額 (mPoint)得分(mGetPoint)及Symbol(mSymbol)資訊列</summary>
    public OUISymbol SymBol
    {
        get { return mSymbol; }
    }

    /// <summary>物品Bar資訊列</summary>
    public OUIItemBar ItemBar
    {
        get { return mItemBar; }
    }

    /// <summary>機台編號資訊列</summary>
    public OUINum RegID
    {
        get { return mRegID; }
    }

    /// <summary>飯島編號資訊列</summary>
    public OUINum TableID
    {
        get { return mTableID; }
    }

    /// <summary>餘額資訊列</summary>
    public OUINum Coin
    {
        get { return mCoin; }
    }

    /// <summary>押注金額資訊列</summary>
    public OUINum BetPoint
    {
        get { return mBetPoint; }
    }

    /// <summary>得分資訊列</summary>
    public OUINum GetPoint
    {
        get { return mGetPoint; }
    }

    /// <summary>額外獎勵 資訊列</summary>
    public OUINum BonusMoney
    {
        get { return mBonusMoney; }
    }

    public OUINum SanGoJp
    {
        get { return mSanGoJp; }
    }

    // 大三撒 ↓
    private GameObject mSanGoCamera;


    /// <summary>複製機台用Render模型物件集合</summary>
    public GameObject[] InfoList
    {
        get { return mInfoList; }
    }

    /// <summary>
    /// Filled in BuildUI with one slot per name in infoNameList. Slot 0 is the background group.
    /// The array stays null if none of the names is found, and a slot stays null if its child is
    /// missing.
    /// </summary>
    private GameObject[] mInfoList;
    private OUISettingInfo mSettingInfo;


    public TUI_SanGoSlot(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind,
                    int vDepth, int vRank) :
            base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mModel_Slot = null;
        mPanel_Slot = null;
        mPanel_ItemBar = null;

        mRegID = null;
        mTableID = null;
        mCoin = null;
        mTotalCycle = null;
        mCycle = null;
        mBonusMoney = null;
        mAuthObj = null;
        mBonusMoneyTitle = null;
        mTexture = null;

        mSanGoCamera = null;
        mSymbol = null;
        mItemBar = null;
        mBonusNumTitle = null;
        mBonusNum = null;
        mLiuBoObj = null;
        mSanGoJp = null;
        mInfoList = null;
        mSettingInfo = null;
    }

    public override void CloseUI()
    {
        mModel_Slot = null;
        mPanel_Slot = null;
        mPanel_ItemBar = null;

        mRegID = null;
        mTableID = null;
        mCoin = null;
        mTotalCycle = null;
        mCycle = null;
        mBonusMoney = null;
        mAuthObj = null;
        mBonusMoneyTitle = null;

        mSymbol = null;
        mItemBar = null;

        if (mSanGoCamera != null)
        {
            GameObject.Destroy(mSanGoCamera);
            mSanGoCamera = null;
        }

        // Every camera that draws into the render texture is detached before the texture is
        // released, so no camera keeps a target that is about to be destroyed.
        if (mTexture != null)
        {
            RenderTexture vRenderTexture = mTexture.mainTexture as RenderTexture;
            if (vRenderTexture != null)
            {
                foreach (Camera camera in Camera.allCameras)
                {
                    if (camera.targetTexture == vRenderTexture)
                    {
                        camera.targetTexture = null;
                    }
                }
                mTexture.mainTexture = null;
                // Release frees the texture's GPU memory, and Destroy then removes the
                // RenderTexture object itself.
                vRenderTexture.Release();
                GameObject.Destroy(vRenderTexture);
            }
            GameObject.Destroy(mTexture);
            mTexture = null;
        }

        mBonusNumTitle = null;
        mBonusNum = null;
        mLiuBoObj = null;
        mSanGoJp = null;
        mInfoList = null;
        mSettingInfo = null;

        base.CloseUI();
    }

    public override System.Collections.IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;

        // The generic value is cast through object, so the caller must pass an rUI_SlotData.
        rUI_SlotData zValue = (rUI_SlotData)(object)vValue;
        // One TResObject is reused for all three bundle loads, and each load overwrites Obj. For
        // that reason each result is read right after its own load.
        TResObject vObject = new TResObject();
        string vPath = string.Empty;

        mUIMgr.ShowLoading(mShell, true);

        // 遊戲類型
        GameType = zValue.GameType;

        // 生成 Control 本體
        vPath = Const_Common.GetGameBundle(zValue.GameType, eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath,
                                                                 Const_Bundle.Panel_SanGoSlot,
                                                                 vObject, true));
        mPanel_Slot = vObject.Obj as GameObject;
        if (mPanel_Slot != null)
        {
            AddToBone(mPanel_Slot, string.Empty, eBone.Orginal);

            mRegID = FindChild("Panel_SanGoSlot/InfoContainer/SlotInfo/ID/RegID").AddComponent<OUINum>();
            mTableID = FindChild("Panel_SanGoSlot/InfoContainer/SlotInfo/ID/TableID").AddComponent<OUINum>();
            mCoin = FindChild("Panel_SanGoSlot/InfoContainer/SlotInfo/Coin/Num").AddComponent<OUINum>();
            mTotalCycle = FindChild("Panel_SanGoSlot/InfoContainer/SlotInfo/TotalCycle/Num").AddComponent<OUINum>();
            mCycle = FindChild("Panel_SanGoSlot/InfoContainer/SlotInfo/Cycle/Num").AddComponent<OUINum>();
            mBetPoint = FindChild("Panel_SanGoSlot/InfoContainer/SlotInfo/BetPoint/Num").AddComponent<OUINum>();
            mGetPoint = FindChild("Panel_SanGoSlot/InfoContainer/SlotInfo/GetPoint/Num").AddComponent<OUINum>();
            mSanGoJp = FindChild("Panel_SanGoSlot/InfoContainer/SlotInfo/SanGoLottory/Num").AddComponent<OUINum>();

            mBonusMoneyTitle = FindChild("Panel_SanGoSlot/InfoContainer/SlotInfo/BonusMoney/Title").GetComponent<UISprite>();
            mBonusMoneyTitle.gameObject.SetActive(false);
            mBonusMoney = FindChild("Panel_SanGoSlot/InfoContainer/SlotInfo/BonusMoney/Number").AddComponent<OUINum>();
            mBonusMoney.gameObject.SetActive(false);
            mSettingInfo = FindChild("Panel_SanGoSlot/InfoContainer/SlotInfo/Button_Info").AddComponent<OUISettingInfo>();

            // 權限資訊
            mAuthObj = FindChild("Panel_SanGoSlot/InfoContainer/SlotInfo/Auth/Value").GetComponent<UILabel>();

            // Order matters: SetInfoListPosition treats index 0 as the background and stacks the
            // other rows in this order.
            string[] infoNameList = { "InfoBGs", "Auth", "Coin", "GetPoint", "BetPoint" };
            for (int i = 0; i < infoNameList.Length; i++)
            {
                if (FindChild("Panel_SanGoSlot/InfoContainer/SlotInfo/" + infoNameList[i]) != null)
                {
                    // The array is created the first time a child is found, so it keeps all five
                    // slots even if earlier names were missing.
                    if (mInfoList == null)
                    {
                        mInfoList = new GameObject[infoNameList.Length];
                    }
                    mInfoList[i] = FindChild("Panel_SanGoSlot/InfoContainer/SlotInfo/" + infoNameList[i]).gameObject;
                }
            }

            // Hides both cycle rows, then rebinds mTotalCycle to the TotalCycle1 number. The
            // component added to the old row is left on a hidden object.
            mCycle.transform.parent.gameObject.SetActive(false);
            mTotalCycle.transform.parent.gameObject.SetActive(false);

            mTotalCycle = FindChild("Panel_SanGoSlot/InfoContainer/SlotInfo/TotalCycle1/Num").AddComponent<OUINum>();

            mBonusNumTitle = FindChild("Panel_SanGoSlot/InfoContainer/E02/N00").GetComponent<UISprite>();
            mBonusNum = FindChild("Panel_SanGoSlot/InfoContainer/E02").gameObject;
            mBonusNum.SetActive(false);

            mLiuBoObj = FindChild("Panel_SanGoSlot/InfoContainer/E01/A01").gameObject;

            mRegID.Init(string.Empty, eNumKind.ALL, 2, 0);
            mTableID.Init(string.Empty, eNumKind.ALL, 2, 0);
            mCoin.Init(string.Empty, eNumKind.LITE, 2, 0);
            mTotalCycle.Init(string.Empty, eNumKind.LITE, 2, 0);
            mCycle.Init(string.Empty, eNumKind.LITE, 2, 0);
            mBetPoint.Init(string.Empty, eNumKind.LITE, 2, 0);
            mGetPoint.Init(string.Empty, eNumKind.LITE, 2, 0);
            // BonusMoney and its title were hidden above, so this display only appears once other
            // code activates it.
            mBonusMoney.Init("Get gold", eNumKind.HIDE, 0, 0);
            mSanGoJp.Init("M_2", eNumKind.LITE, 0, 0);

            mSettingInfo.Init(Button_Setting, this);
            // The exit button is registered through Const_Common.SetGameExit and not through
            // OnUIClick on a panel child.
            Const_Common.SetGameExit(Button_Quit);
            OnUIClick("Panel_SanGoSlot/Texture/BUTTON_4", Button_Auto);
        }

        // 生成 Control 道具Bar
        vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath,
                                                                 Const_Bundle.Panel_ItemBar,
                                                                 vObject, true));

        mPanel_ItemBar = vObject.Obj as GameObject;

        if (mPanel_ItemBar != null)
        {
            AddToBone(mPanel_ItemBar, string.Empty, eBone.Orginal);

            mItemBar = mPanel_ItemBar.AddComponent<OUIItemBar>();
            mItemBar.UI = this;
            mItemBar.IsActivity = zValue.IsActivity;
            mItemBar.GameKind = zValue.GameType;
            // The item bar starts hidden. It is told its owning UI, activity flag and game kind
            // here so it can act for this screen later.
            mItemBar.AchKind = (byte)eMiniGame.SanGoSlot;
            mItemBar.gameObject.SetActive(false);
        }

        // 機台要加到 CMN(0.1f) 之下, 以免模型重疊時看到 Camera.
        vPath = Const_Common.GetGameBundle(zValue.GameType, eBundleKind.Items);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath,
                                                                 Const_Bundle.Item_SanGoSlot,
                                                                 vObject, true));
        mModel_Slot = vObject.Obj as GameObject;
        if (mModel_Slot != null)
        {
            AddToBone(mModel_Slot, string.Empty, eBone.Common);

            mSlot = mModel_Slot.AddComponent<OSanGoSlot>();
            mSlot.IsActivity = zValue.IsActivity;
            mSlot.RegID = zValue.RegID;
            mSlot.TableID = zValue.TableID;
            mSlot.BetRate = zValue.CoinRate;
            mSlot.LimitMoney = zValue.SmallMoney;
            mSlot.ExchengRate = zValue.ExchengRate;
            mSlot.ShopIntroduction = zValue.Introduction;


            // A VIP level of 0 shows the trial-machine label in place of the exchange ratio. Any
            // other level shows the ratio from the request; for example, an ExchengRate of 10
            // displays "10:1".
            if (GameInfo.RoleMgr.VIPLevel == 0)
            {
                mAuthObj.text = "[FFFF00]試玩機台[-]";
            }
            else
            {
                mAuthObj.text = mSlot.ExchengRate.ToString() + ":1";
            }
        }

        // Relies on mInfoList having been filled above with every slot present, because
        // SetInfoListPosition reads each element.
        SetInfoListPosition(mInfoList);
        SetDepth(mShell);

        // The camera is taken from under the machine model. SetSangoCamera then matches cameras by
        // the name "Camera" across all cameras, not by this reference.
        mSanGoCamera = FindChild(Const_Bundle.Item_SanGoSlot + "/Camera").gameObject;
        yield return GameInfo.CoroutineMgr.StartCoroutine(SetSangoCamera());

        // Polls once per frame. If the slot never sets IsInitFinish, the loading view stays and
        // none of the steps below run.
        while (Slot.IsInitFinish == false)
        {
            yield return new WaitForEndOfFrame();
        }
        mUIMgr.HideLoading(mShell);

        // 設定角色的遊戲類型
        GameInfo.RoleMgr.GameKind = zValue.GameType;
        // 設定進入場景時，所需的 HistoryRecord
        GameInfo.SlotMgr.LoadHistoryRecord();

        // 通知 Server，表示玩家已進入場景
        // 試玩機台=>不發訊
        if (zValue.RegID != 99)
        {
            Send_IntoScene();
        }

        // 顯示歡迎光臨
        GameInfo.UIMgr.OpenUI<rUI_WelcomeMsg>(eUI.WelcomeMsg,
                                               new rUI_WelcomeMsg(Const_Common.GetDataString(40010),
                                                                  mSlot.ShopIntroduction + Const_Common.GetDataString(50007),
                                                                  Button_WelcomeMsg)
                                             );
        // The shared TResObject is released only after all three loads and the welcome message are
        // done.
        vObject.Dispose();
        vObject = null;
    }

    /// <summary>
    /// Gives a 960 by 640 render texture with a 24-bit depth buffer to every camera named "Camera"
    /// and renders each one once. It then shows that texture on the panel's Texture widget, sized
    /// to the same 960 by 640 and shifted 32.5 units on x.
    /// </summary>
    private System.Collections.IEnumerator SetSangoCamera()
    {
        int width = 960;
        int height = 640;

        RenderTexture renderTexture = new RenderTexture(width, height, 24);
        foreach (Camera camera in Camera.allCameras)
        {
            if (camera.name == "Camera")
            {
                camera.targetTexture = renderTexture;
                camera.Render();
            }
        }

        // 掛上相機畫面
        mTexture = FindChild(Const_Bundle.Panel_SanGoSlot + "/Texture").GetComponent<UITexture>();
        mTexture.mainTexture = renderTexture;
        mTexture.transform.localScale = Vector3.one;
        mTexture.transform.localPosition = new Vector3(32.5f, 0f, 0f);
        mTexture.GetComponent<UIWidget>().width = width;
        mTexture.GetComponent<UIWidget>().height = height;

        renderTexture.Release();

        yield break;
    }

    #region - 向 Server 發送的訊息 -

    /// <summary>
    /// 通知 Server，表示玩家已進入場景
    /// </summary>
    public void Send_IntoScene()
    {
        // When the role is not logged in, nothing is sent.
        if (GameInfo.RoleMgr.IsLogin == false)
        {
            return;
        }

        // The message body is empty, so the event kind and event id alone identify the request.
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage((byte)EEventKind.MiniGame, (byte)EMiniGameEvent.C2S_IntoScene, vMsg);
    }

    #endregion - 向 Server 發送的訊息 -


    private void Button_Info(object vObject)
    {
        if (mSlot != null)
        {
            mSlot.Open_Info();
        }
    }

    public void Button_Setting(object vObject)
    {
        if (mSlot != null)
        {
            mSlot.DoOpenUI_Setting(mSettingInfo);
        }
    }

    /// <summary>
    /// While auto play is running, a click turns it off and also clears AutoStop when auto-stop
    /// info exists. Otherwise the click opens the SlotAuto UI. The click does nothing when
    /// IsOpenAuto is false.
    /// </summary>
    private void Button_Auto(object vObject)
    {
        if (mSlot.IsOpenAuto == false)
            return;

        if (mSlot != null && mSlot.IsAuto == true)
        {
            mSlot.IsAuto = false;
            if (Slot.SlotAutoStopInfo != null && mSlot.AutoStop == true)
            {
                mSlot.AutoStop = false;
            }
            return;
        }

        rUI_SlotAutoStop vValue;
        vValue = new rUI_SlotAutoStop(119);
        GameInfo.UIMgr.OpenUI(eUI.SlotAuto, vValue);
    }

    /// <summary>
    /// 自動關閉這頁的 Shell (離開遊戲)
    /// </summary>
    public void GoQuit()
    {
        // Closes this screen and opens the lobby without calling CheckCanQuit or the slot's quit
        // logic.
        GameInfo.UIMgr.CloseUI(eUI.SanGoSlot);
        GameInfo.UIMgr.OpenUI(eUI.Lobby);
    }

    private void Button_Quit(object vObject)
    {
        // When RegID is 99, the screen goes straight back to the lobby. For any other machine,
        // quitting goes through mSlot.DoQuit, and only when CheckCanQuit allows it.
        if (mSlot.RegID == 99)
        {
            GameInfo.UIMgr.CloseUI(eUI.SanGoSlot);
            GameInfo.UIMgr.OpenUI(eUI.Lobby);
        }
        else if (mSlot != null && CheckCanQuit() == true)
        {
            mSlot.DoQuit();
        }
    }

    private void Button_WelcomeMsg(object vObject)
    {
        // When RegID is 99, the welcome message only closes. For other machines, DoChangeCoin runs
        // first, then the message closes.
        if (mSlot.RegID == 99)
        {
            GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
        }
        else
        {
            if (mSlot != null)
            {
                mSlot.DoChangeCoin();
            }
            GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
        }
    }

    /// <summary>
    /// Returns false with a bubble message while auto play is on. It returns true only when the
    /// slot status is NONE or IDLE; any other status gives a second bubble message and false.
    /// </summary>
    public bool CheckCanQuit()
    {
        if (mSlot.IsAuto == true)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60059), "[FFFF00]", 1f);
            return false;
        }

        if ((int)mSlot.SanGoStatus == (int)eSanGoStatus.NONE || mSlot.SanGoStatus == eSanGoStatus.IDLE)
        {
            return true;
        }

        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60063), "[FFFF00]", 1f);
        return false;
    }

    /// <summary>
    /// Uses element 0 as the anchor and skips it. Each active row after it gets y = anchor + 140 -
    /// 40 × n, where n counts the active rows placed so far, so hidden rows leave no gap. With an
    /// anchor y of 0 and Auth hidden, Coin goes to 140, GetPoint to 100 and BetPoint to 60.
    /// </summary>
    private void SetInfoListPosition(GameObject[] m_InfoList)
    {
        Vector3 vPosition = m_InfoList[0].transform.localPosition;
        int vShowInfoNumber = 0;

        for (int i = 0; i < m_InfoList.Length; i++)
        {
            Vector3 vPositionNow = m_InfoList[i].transform.localPosition;
            if (i == 0) // 背景
                continue;
            if (m_InfoList[i].activeSelf == true)
            {
                m_InfoList[i].transform.localPosition = new Vector3(vPositionNow.x, vPosition.y + 140 - vShowInfoNumber * 40, vPositionNow.z);
                vShowInfoNumber++;
            }
        }
    }
}
