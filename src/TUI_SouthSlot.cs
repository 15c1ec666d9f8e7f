/*
 * Builds and drives the screen for one slot-machine game. BuildUI is a coroutine that loads three
 * bundle objects in turn: the main panel from the game bundle, the item bar from the lobby bundle,
 * and the machine model from the game's Items bundle. It attaches each one, fills it from the
 * rUI_SlotData launch value, and passes that value to the OSouthSlot component on the model. It
 * then waits for the slot to report that init has finished, sends the enter-scene message and
 * opens a welcome message. Button handlers forward to OSouthSlot, and quitting is allowed only
 * when CheckCanQuit agrees.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LanmeLor;
using LanmeLor.Memory;
public class TUI_SouthSlot : TUI_Base
{
  #region 變數

  /// <summary> 模型 /// </summary>
  private GameObject mModel_Slot;
  /// <summary>
  /// UI主體
  /// </summary>
  private GameObject mPanel_Slot;
  /// <summary>
  /// 額度UI
  /// </summary>
  private GameObject mPanel_ItemBar;
  /// <summary>
  /// 額度的特別待遇
  /// </summary>
  private UISprite mBonusMoneyTitle;
  /// <summary> mSlot Control /// </summary>
  private OSouthSlot mSlot;
  private OUISymbol mSymbol;
  /// <summary>
  /// 額度
  /// </summary>
  private OUIItemBar mItemBar;
  /// <summary> 機台編號 /// </summary>
  private OUINum mRegID;
  /// <summary> 桌號 /// </summary>
  private OUINum mTableID;
  /// <summary> 投入 /// </summary>
  private OUINum mCoin;
  /// <summary> 總局 /// </summary>
  private OUINum mTotalCycle;
  /// <summary> 剩餘局數 /// </summary>
  private OUINum mCycle;
  /// <summary> 小數 /// </summary>
  private OUINum mSB;
  /// <summary> 大數 /// </summary>
  private OUINum mBB;
  /// <summary> 額外獎勵 /// </summary>
  private OUINum mBonusMoney;
  /// <summary> 有效投注 /// </summary>
  private OUINum mCredit;
  /// <summary> 押注額 /// </summary>
  private OUINum mCount;
  /// <summary> 押注額 /// </summary>
  private OUINum mCount2;
  /// <summary> 押注額 /// </summary>
  private OUINum mCount3;
  /// <summary> 獎勵 /// </summary>
  private OUINum mHit;
  /// <summary> 授權資訊 /// </summary>
  private UILabel mAuthObj;
  /// <summary>
  /// 顯示資訊的地方
  /// </summary>
  private GameObject[] mInfoList;

  /// <summary>
  /// 設定
  /// </summary>
  private OUISettingInfo mSettingInfo;

  /// <summary>
  /// Base ID for the label text lookups in SetWords, which reads this ID and the next three. With
  /// the default 50251 it reads 50251, 50252, 50253 and 50254.
  /// </summary>
  public int South_Num = 50251;

  /// <summary> 遊戲類型 /// </summary>
  public byte GameType { get; private set; }

  #endregion
  #region 建構
  /// <summary>
  /// Only sets every reference to null. The panels, models and components are created later by
  /// BuildUI, so the accessors return null until that coroutine has run far enough.
  /// </summary>
  public TUI_SouthSlot(
      TUIMgr vUIMgr,
      eUI vUI,
      string vUIName,
      eCamera vCameraKind,
      int vDepth,
      int vRank) : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
  {
    mModel_Slot = null;
    mPanel_Slot = null;
    mPanel_ItemBar = null;

    mRegID = null;
    mTableID = null;
    mCoin = null;
    mTotalCycle = null;
    mCycle = null;
    mSB = null;
    mBB = null;
    mBonusMoney = null;
    mCredit = null;
    mCount = null;
    mCount2 = null;
    mCount3 = null;
    mHit = null;
    mAuthObj = null;
    mBonusMoneyTitle = null;
    mInfoList = null;

    mSymbol = null;
    mItemBar = null;
    mSettingInfo = null;
  }

  #endregion 建構
  #region 取得
  /// <summary>
  /// 額度的特別待遇
  /// </summary>
  public UISprite BonusMoneyTitle
  {
    get { return mBonusMoneyTitle; }
  }
  /// <summary> mSlot /// </summary>
  public OSouthSlot Slot { get { return mSlot; } }
  public OUISymbol SymBol { get { return mSymbol; } }
  /// <summary>
  /// 額度UI
  /// </summary>
  public OUIItemBar ItemBar { get { return mItemBar; } }
  /// <summary> 機台編號 /// </summary>
  public OUINum RegID { get { return mRegID; } }
  /// <summary> 桌號 /// </summary>
  public OUINum TableID { get { return mTableID; } }
  /// <summary> 投入 /// </summary>
  public OUINum Coin { get { return mCoin; } }
  /// <summary> 總局 /// </summary>
  public OUINum TotalCycle { get { return mTotalCycle; } }
  /// <summary> 剩餘局數 /// </summary>
  public OUINum Cycle { get { return mCycle; } }
  /// <summary> 小數 /// </summary>
  public OUINum SB { get { return mSB; } }
  /// <summary> 大數 /// </summary>
  public OUINum BB { get { return mBB; } }
  /// <summary> 額外獎勵 /// </summary>
  public OUINum BonusMoney { get { return mBonusMoney; } }
  /// <summary> 有效投注 /// </summary>
  public OUINum Credit { get { return mCredit; } }
  /// <summary> 押注額 /// </summary>
  public OUINum Count { get { return mCount; } }
  /// <summary> 押注額 /// </summary>
  public OUINum Count2 { get { return mCount2; } }
  public OUINum Count3 { get { return mCount3; } }
  /// <summary> 獎勵 /// </summary>
  public OUINum Hit { get { return mHit; } }

  public GameObject[] InfoList
  {
    get { return mInfoList; }
  }
  #endregion 取得
  #region method
  /// <summary>
  /// 關閉UI
  /// </summary>
  public override void CloseUI()
  {
    // Clears the cached references before the base close runs. mSlot is not cleared here, so the
    // button handlers that check mSlot for null can still reach it.
    mModel_Slot = null;
    mPanel_Slot = null;
    mPanel_ItemBar = null;

    mRegID = null;
    mTableID = null;
    mCoin = null;
    mTotalCycle = null;
    mCycle = null;
    mSB = null;
    mBB = null;
    mBonusMoney = null;
    mCredit = null;
    mCount = null;
    mCount2 = null;
    mCount3 = null;
    mHit = null;
    mAuthObj = null;
    mBonusMoneyTitle = null;
    mInfoList = null;

    mSymbol = null;
    mItemBar = null;
    mSettingInfo = null;

    base.CloseUI();
  }

  /// <summary>
  /// 容器初始化
  /// </summary>
  public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
  {
    /// 設定並初始化Wrapper
    mShell = vShell;

    // Goes through object because an unconstrained generic T cannot be cast straight to
    // rUI_SlotData. Each later read of the launch data repeats this cast.
    object zValue = (object)vValue;

    // A single TResObject is shared by all three bundle loads. Obj is read into a field right
    // after each yield, before the next load reuses the object, and it is disposed only at the
    // end.
    TResObject vObject = new TResObject();

    string vPath = string.Empty;

    // The loading overlay stays up through all three loads and the wait for slot init. HideLoading
    // is called only after that wait.
    mUIMgr.ShowLoading(mShell, true);

    /// 遊戲類型
    GameType = ((rUI_SlotData)zValue).GameType;

    //=========================================================
    #region 初始化panel
    /// 所有遊戲所共會參的介面
    vPath = Const_Common.GetGameBundle(
        ((rUI_SlotData)zValue).GameType,
        eBundleKind.None);

    // The yield holds BuildUI until the bundle-loading coroutine has finished, so vObject.Obj is
    // ready on the next line.
    yield return GameInfo.CoroutineMgr.StartCoroutine(
        GameInfo.DataMgr.LoadBundle(vPath, "Panel_SouthSlot", vObject, true));

    // A failed load, or an object that is not a GameObject, gives null here, and the whole panel
    // setup below is then skipped.
    mPanel_Slot = (vObject.Obj as GameObject);

    /// 設定UI
    if (mPanel_Slot != null)
    {
      // The panel is attached before the FindChild lookups below, all of whose paths begin at
      // Panel_SouthSlot.
      AddToBone(mPanel_Slot, string.Empty, eBone.Orginal);

      // Each numeric display gets a fresh OUINum added at runtime. Each one is configured later by
      // its Init call.
      mRegID = FindChild("Panel_SouthSlot/InfoContainer/SlotInfo/ID/RegID").AddComponent<OUINum>();
      mTableID = FindChild("Panel_SouthSlot/InfoContainer/SlotInfo/ID/TableID").AddComponent<OUINum>();
      mCoin = FindChild("Panel_SouthSlot/InfoContainer/SlotInfo/Coin/Num").AddComponent<OUINum>();
      mTotalCycle = FindChild("Panel_SouthSlot/InfoContainer/SlotInfo/TotalCycle/Num").AddComponent<OUINum>();
      mCycle = FindChild("Panel_SouthSlot/InfoContainer/SlotInfo/Cycle/Num").AddComponent<OUINum>();
      mSB = FindChild("Panel_SouthSlot/InfoContainer/SlotInfo/SB/Num").AddComponent<OUINum>();
      mBB = FindChild("Panel_SouthSlot/InfoContainer/SlotInfo/BB/Num").AddComponent<OUINum>();

      mCredit = FindChild("Panel_SouthSlot/UI/N_CREDIT").AddComponent<OUINum>();
      mCount = FindChild("Panel_SouthSlot/UI/N_COUNT").AddComponent<OUINum>();
      mCount2 = FindChild("Panel_SouthSlot/UI/N_COUNT1/COUNT_A").AddComponent<OUINum>();
      mCount3 = FindChild("Panel_SouthSlot/UI/N_COUNT1/COUNT_B").AddComponent<OUINum>();
      mHit = FindChild("Panel_SouthSlot/UI/N_WIN").AddComponent<OUINum>();

      mSettingInfo = FindChild("Panel_SouthSlot/InfoContainer/SlotInfo/Button_Info").AddComponent<OUISettingInfo>();

      mBonusMoneyTitle = FindChild("Panel_SouthSlot/InfoContainer/SlotInfo/BonusMoney/Title").GetComponent<UISprite>();
      // The sprite name is "Get gold" followed by the current language suffix. The title and the
      // bonus number both start hidden.
      mBonusMoneyTitle.spriteName = "Get gold" + GameInfo.RoleMgr.LanguageString;
      mBonusMoneyTitle.gameObject.SetActive(false);
      mBonusMoney = FindChild("Panel_SouthSlot/InfoContainer/SlotInfo/BonusMoney/Number").AddComponent<OUINum>();
      mBonusMoney.gameObject.SetActive(false);

      mAuthObj = FindChild("Panel_SouthSlot/InfoContainer/SlotInfo/Auth/Value").GetComponent<UILabel>();

      #region 準備資訊UI
      // Order matters: index 0 ("InfoBGs") is the fixed reference row for SetInfoListPosition. The
      // array is created only once the first child is found, and any missing child leaves a null
      // slot at its index.
      string[] zUIInfo = {
                "InfoBGs",
                "Auth",
                "Coin",
                "BB",
                "SB",
          };
      for (int i = 0; i < zUIInfo.Length; i++)
      {
        if (FindChild("Panel_SouthSlot/InfoContainer/SlotInfo/" + zUIInfo[i]) != null)
        {
          if (mInfoList == null)
          {
            mInfoList = new GameObject[zUIInfo.Length];
          }
          mInfoList[i] = FindChild("Panel_SouthSlot/InfoContainer/SlotInfo/" + zUIInfo[i]).gameObject;
        }
      }

      #endregion
      // The count displays Count2 and Count3 pass 0 as the byte argument where the others pass 2.
      // BonusMoney uses the HIDE kind with a "Get gold" prefix.
      mRegID.Init(string.Empty, eNumKind.ALL, (byte)2, 0.0f);
      mTableID.Init(string.Empty, eNumKind.ALL, (byte)2, 0.0f);
      mCoin.Init(string.Empty, eNumKind.LITE, (byte)2, 0.0f);
      mTotalCycle.Init(string.Empty, eNumKind.LITE, (byte)2, 0.0f);
      mCycle.Init(string.Empty, eNumKind.LITE, (byte)2, 0.0f);
      mSB.Init(string.Empty, eNumKind.LITE, (byte)2, 0.0f);
      mBB.Init(string.Empty, eNumKind.LITE, (byte)2, 0.0f);
      mCredit.Init(string.Empty, eNumKind.ALL, (byte)2, 0.0f);
      mCount.Init(string.Empty, eNumKind.ALL, (byte)2, 0.0f);
      mCount2.Init(string.Empty, eNumKind.ALL, (byte)0, 0.0f);
      mCount3.Init(string.Empty, eNumKind.ALL, (byte)0, 0.0f);
      mHit.Init(string.Empty, eNumKind.ALL, (byte)2, 0.0f);

      mBonusMoney.Init("Get gold", eNumKind.HIDE, (byte)0, 0.0f);
      mSettingInfo.Init(Button_Setting, this);

      // The quit button goes through Const_Common.SetGameExit, while the auto button is bound by
      // its path to Button_Auto.
      Const_Common.SetGameExit(Button_Quit);
      OnUIClick(
          "Panel_SouthSlot/InfoContainer/SlotInfo/Button_Auto",
          Button_Auto);
    }
    #endregion panel

    //=========================================================

    #region 初始化倍數顯示
    /// 額度顯示
    vPath = Const_Common.GetLobbyBundle(eBundleKind.None);

    yield return GameInfo.CoroutineMgr.StartCoroutine(
        GameInfo.DataMgr.LoadBundle(vPath, "Panel_ItemBar", vObject, true));

    // The item bar comes from the lobby bundle rather than the game bundle. It is configured with
    // the same exchange rate, game type and activity flag as the slot.
    mPanel_ItemBar = (vObject.Obj as GameObject);

    if (mPanel_ItemBar != null)
    {
      AddToBone(mPanel_ItemBar, string.Empty, eBone.Orginal);
      mItemBar = mPanel_ItemBar.AddComponent<OUIItemBar>();
      mItemBar.UI = this;
      mItemBar.NewItemObj = true;
      mItemBar.IsActivity = ((rUI_SlotData)zValue).IsActivity;
      mItemBar.GameRate = ((rUI_SlotData)zValue).ExchengRate;
      mItemBar.GameKind = ((rUI_SlotData)zValue).GameType;
      mItemBar.AchKind = 11;
    }

    #endregion 初始化倍數顯示

    //=========================================================

    #region 初始化model
    /// 現在運轉的遊戲
    vPath = Const_Common.GetGameBundle(
        ((rUI_SlotData)zValue).GameType,
        eBundleKind.Items);

    yield return GameInfo.CoroutineMgr.StartCoroutine(
        GameInfo.DataMgr.LoadBundle(
        vPath,
        "Item_SouthSlot",
        vObject,
        true));

    mModel_Slot = (vObject.Obj as GameObject);
    if (mModel_Slot != null)
    {
      // The model goes on the Common bone, while both panels go on the Orginal bone.
      AddToBone(mModel_Slot, string.Empty, eBone.Common);
      mSlot = mModel_Slot.AddComponent<OSouthSlot>();
      // OSouthSlot receives the machine settings (IDs, bet rate, limit, exchange rate,
      // introduction) before the loop below waits on its IsInitFinish.
      mSlot.IsActivity = ((rUI_SlotData)zValue).IsActivity;
      mSlot.RegID = ((rUI_SlotData)zValue).RegID;
      mSlot.TableID = ((rUI_SlotData)zValue).TableID;
      mSlot.BetRate = ((rUI_SlotData)zValue).CoinRate;
      mSlot.LimitMoney = ((rUI_SlotData)zValue).SmallMoney;
      mSlot.ExchengRate = ((rUI_SlotData)zValue).ExchengRate;
      mSlot.ShopIntroduction = ((rUI_SlotData)zValue).Introduction;
      SetWords();
      // A VIP level of 0 shows a yellow trial-machine label. Any other level shows the exchange
      // rate as a ratio, for example a rate of 50 gives "50:1".
      if (GameInfo.RoleMgr.VIPLevel == 0)
      {
        mAuthObj.text = "[FFFF00]試玩機台[-]";
      }
      else
      {
        mAuthObj.text = mSlot.ExchengRate.ToString() + ":1";
      }
    }
    #endregion

    //=========================================================
    SetInfoListPosition(mInfoList);
    // Rows are laid out and depth is set before the slot init wait, so the screen is arranged
    // while loading is still shown.
    SetDepth(mShell);

    //=========================================================
    while (Slot != null && !Slot.IsInitFinish)
    {
      // Polls once per end of frame. If the model failed to load, Slot is null and the loop is
      // skipped.
      yield return new WaitForEndOfFrame();
    }

    /// 台幣10 埃及幣不顯示 JPBar
    if (mSlot != null && mSlot.ExchengRate == 50)
    {
      // This check comes after the init wait, so the slot has finished its own setup before its JP
      // prize object is hidden.
      mSlot.JPPrizeObj.SetActive(false);
    }
    //=========================================================

    mUIMgr.HideLoading(mShell);

    // The role's current game kind is set only after loading is hidden. History records are loaded
    // next, then the enter-scene message is sent.
    GameInfo.RoleMgr.GameKind = ((rUI_SlotData)zValue).GameType;

    GameInfo.SlotMgr.LoadHistoryRecord();

    Send_IntoScene();
    // The welcome message's button calls Button_WelcomeMsg, which triggers the slot's coin change
    // and closes this message.
    GameInfo.UIMgr.OpenUI<rUI_WelcomeMsg>(eUI.WelcomeMsg, new rUI_WelcomeMsg(Const_Common.GetDataString(40010), ((rUI_SlotData)zValue).Introduction + Const_Common.GetDataString(50007), Button_WelcomeMsg));
    vObject.Dispose();
    vObject = null;
  }

  /// <summary>
  /// Fills four static caption labels from the data-string table at South_Num offsets.
  /// </summary>
  private void SetWords()
  {
    FindChild("Panel_SouthSlot/InfoContainer/SlotInfo/ID/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(South_Num);
    FindChild("Panel_SouthSlot/InfoContainer/SlotInfo/Coin/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(South_Num + 1);      /// 股數
    FindChild("Panel_SouthSlot/InfoContainer/SlotInfo/TotalCycle/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(South_Num + 2); /// 總局數
    FindChild("Panel_SouthSlot/InfoContainer/SlotInfo/Cycle/Label").GetComponent<UILabel>().text = Const_Common.GetDataString(South_Num + 3);      /// 剩餘局
  }

  public void Send_IntoScene()
  {
    // Nothing is sent while not logged in. The buffer is empty, so the message kind and game
    // message kind are the whole request.
    if (!GameInfo.RoleMgr.IsLogin) { return; }

    ByteArrayBuffer zBuff = new ByteArrayBuffer();
    GameInfo.NetMgr.SendMessage(
      (byte)eMsgKind.GAME,
      (byte)eGameMessageKind.IntoScene,
      zBuff);
  }

  #region Button
  private void Button_Info(object vObject)
  {
    if (mSlot != null) { mSlot.Open_Info(); }
  }

  public void Button_Setting(object vObject)
  {
    if (mSlot != null) { mSlot.DoOpenUI_Setting(mSettingInfo); }
  }

  private void Button_Auto(object vObject)
  {
    // Does nothing unless the slot allows auto play. If auto is running this press stops it;
    // otherwise it opens the auto-stop dialog with the value 118.
    if (!mSlot.IsOpenAuto) return;
    if (mSlot != null && mSlot.IsAuto)
    {
      mSlot.IsAuto = false;
    }
    else
    {
      rUI_SlotAutoStop vValue;
      vValue = new rUI_SlotAutoStop();
      GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(118));
    }


  }

  private void Button_Quit(object vObject)
  {
    // CheckCanQuit is evaluated only when mSlot exists, and it may post a bubble message as a side
    // effect.
    if (mSlot != null && CheckCanQuit())
    {
      mSlot.DoQuit();
    }
  }

  private void Button_WelcomeMsg(object vObject)
  {
    if (mSlot != null) { mSlot.DoChangeCoin(); }
    GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
  }

  #endregion Button

  /// <summary>
  /// 檢查關閉UI
  /// </summary>
  private bool CheckCanQuit()
  {
    // Auto mode blocks quitting first, whatever the status. Then only the INIT and BET statuses
    // allow a quit, and every other status posts a different yellow message and refuses.
    if (mSlot.IsAuto)
    {
      /// 自動遊戲中不能關閉遊戲通知。
      GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60059), "[FFFF00]", 1.0f);
      return false;
    }
    else if (mSlot.Status == eSouthStatus.INIT || mSlot.Status == eSouthStatus.BET)
    {
      return true;
    }
    else
    {
      /// 遊戲中無法關閉遊戲。
      GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60063), "[FFFF00]", 1.0f);
      return false;
    }
  }

  /// <summary>
  /// Stacks the active info rows below a fixed anchor. Row 0 never moves; each later active row is
  /// placed at anchor.y + 140 - i*40, where i counts the rows already placed, and inactive rows are
  /// skipped without taking a slot. For example, with the anchor at y 0, Auth active, Coin hidden,
  /// and BB and SB active, the rows land at 140, 100 and 60. X and z are kept.
  /// </summary>
  private void SetInfoListPosition(GameObject[] m_InfoList)
  {
    Vector3 pos = m_InfoList[0].transform.localPosition;
    int i = 0;

    for (int k = 0; k < m_InfoList.Length; k++)
    {
      // Reads the old position before the k == 0 skip, so row 0's own position is left unchanged.
      Vector3 oldPos = m_InfoList[k].transform.localPosition;
      if (k == 0)
      {
        continue;
      }
      if (m_InfoList[k].activeSelf)
      {
        m_InfoList[k].transform.localPosition = new Vector3(oldPos.x, (pos.y + 140) - (i * 40), oldPos.z);
        i++;
      }
    }
  }
  #endregion method
}
