using System;
using System.Collections;
using LanmeLor.Memory;
using UnityEngine;

/// <summary>
/// The joker machine (game 120, protocol group 38): three reels (OUIJokerBar) and the cabinet
/// lights (OUIJokerMachine). ANIM_END is the rest state, BET a placed bet and WAIT a round under
/// way; the server draws the prize on start (38,5) and pays on stop (38,6).
/// </summary>
public class OJokerSlot : OBaseSlot
{
    const int cGameType = 120;

    /// <summary>Debug picks, as indices of Const_Joker.mPrizeString and mModeString.</summary>
    public int mDebugPrizeKind = 0;
    public int mDebugMode = 1;

    private bool mIsInitFinish;
    private bool mIsBalance;
    private eJokerStatus mStatus = eJokerStatus.ANIM_END;
    /// <summary>Modes as Const_Joker.mModeString numbers them: 1 normal, 2 RB, 3 BB.</summary>
    private byte mNowMode = 1;
    private byte mGameMode = 1;
    private eJokerPrize mPrize = eJokerPrize.NONE;
    private eJokerPic mPic = eJokerPic.NONE;
    private int mRate;
    private byte mLine;
    private int mOrder;
    private byte mStopCount;
    private GameObject mMat_Bar;
    private OUIJokerBar mBarI;
    private OUIJokerBar mBarII;
    private OUIJokerBar mBarIII;
    private OUIJokerMachine mMachine;

    public TUI_JokerSlot UI { get { return (TUI_JokerSlot)mUI; } }
    public bool IsInitFinish { get { return mIsInitFinish; } }
    public eJokerStatus Status { get { return mStatus; } set { mStatus = value; } }
    public byte NowMode { get { return mNowMode; } }
    public eJokerPrize Prize { get { return mPrize; } }
    public eJokerPic Pic { get { return mPic; } }
    public int Rate { get { return mRate; } }
    public byte Line { get { return mLine; } }
    public int Order { get { return mOrder; } }
    public byte StopCount { get { return mStopCount; } }
    public OUIJokerBar FBarI { get { return mBarI; } }
    public OUIJokerBar FBarII { get { return mBarII; } }
    public OUIJokerBar FBarIII { get { return mBarIII; } }
    public OUIJokerMachine Machine { get { return mMachine; } }
    public TJokerSlotAutoStop SlotAutoStopInfo
    {
        get { return (TJokerSlotAutoStop)mSlotAutoStop; }
        set { mSlotAutoStop = value; BonusTime = 0; CycleTime = 0; CoinTime = 0; }
    }

    protected override void Awake()
    {
        base.Awake();
        mUI = GameInfo.UIMgr.GetUI(eUI.JokerSlot);
        Init();
    }

    protected override void Init()
    {
        mSlotAutoStop = new TJokerSlotAutoStop();
        mMachine = gameObject.AddComponent<OUIJokerMachine>();
        mMachine.Slot = this;
        BaseBet = (ushort)Const_Joker.MAX_BET;
        StartCoroutine(SetSlotBar());
    }

    /// <summary>
    /// The bar material has to be loaded before the reels take it; the machine counts as ready after.
    /// </summary>
    private IEnumerator SetSlotBar()
    {
        TResObject vObject = new TResObject();
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(Const_Common.GetGameBundle(cGameType, eBundleKind.Mats), "Mat_JokerBar", vObject, true));
        mMat_Bar = vObject.Obj as GameObject;
        if (mMat_Bar != null)
        {
            mUI.AddToBone(mMat_Bar, string.Empty, eBone.Common);
        }
        vObject.Dispose();
        mBarI = AddBar(1);
        mBarII = AddBar(2);
        mBarIII = AddBar(3);
        mIsInitFinish = true;
    }

    private OUIJokerBar AddBar(int vBarID)
    {
        OUIJokerBar vBar = transform.Find("Bar" + vBarID).gameObject.AddComponent<OUIJokerBar>();
        vBar.Slot = this;
        vBar.BarID = vBarID;
        vBar.Speed = Speed;
        vBar.TotalMat_Bar = mMat_Bar;
        return vBar;
    }

    private OUIJokerBar GetBar(int vBarID)
    {
        switch (vBarID)
        {
            case 1: return mBarI;
            case 2: return mBarII;
            case 3: return mBarIII;
        }
        return null;
    }

    #region Check

    public override bool CheckCanAutoRun()
    {
        return GameInfo.NetMgr.Status == 1 && IsAuto && !IsReadyQuit && mIsInitFinish;
    }

    /// <summary>
    /// The coin limit stops auto play once Coin goes above CoinTime; the others on reaching their limit.
    /// </summary>
    public bool CheckStopAutoRun()
    {
        if (!IsAuto || mSlotAutoStop == null)
            return false;
        if (mSlotAutoStop.Bonuslimit && mSlotAutoStop.BonusTime <= BonusTime)
            return true;
        if (mSlotAutoStop.Coinlimit && mSlotAutoStop.CoinTime < Coin)
            return true;
        if (mSlotAutoStop.Cyclelimit && mSlotAutoStop.CycleTime <= CycleTime)
            return true;
        return mSlotAutoStop.Lottory && mSlotAutoStop.LottoryGet;
    }

    public override bool CheckCanBet()
    {
        return GameInfo.NetMgr.Status == 1 && mStatus == eJokerStatus.ANIM_END && Coin >= BetRate * BaseBet;
    }

    public override bool CheckCanStartup()
    {
        return !IsReadyQuit && mStatus == eJokerStatus.BET && !mBarI.IsStart && !mBarII.IsStart && !mBarIII.IsStart;
    }

    public override bool CheckCanStopdown()
    {
        return !IsReadyQuit && (mBarI.IsStart || mBarII.IsStart || mBarIII.IsStart);
    }

    public override bool CheckCanBalance()
    {
        return mStatus == eJokerStatus.WAIT && !mIsBalance && mStopCount == 3 && mBarI.IsFix && mBarII.IsFix && mBarIII.IsFix;
    }

    public override bool CheckCanChangeCoin()
    {
        return mStatus == eJokerStatus.ANIM_END || mStatus == eJokerStatus.BET;
    }

    public override bool CheckIsBonus(object vValue1 = null, object vValue2 = null)
    {
        return (vValue1 == null ? mNowMode : (byte)vValue1) >= 2;
    }

    public override bool CheckIsBonusOver(object vValue = null)
    {
        return CheckIsBonus(mNowMode) && !CheckIsBonus(mGameMode);
    }

    protected override bool GetIsBonus()
    {
        return CheckIsBonus(mNowMode);
    }

    private bool CheckLine(eJokerPic[] vPic, eJokerPic vKind1, eJokerPic vKind2, eJokerPic vKind3)
    {
        for (int i = 1; i < 6; i++)
        {
            if (vPic[Const_Joker.JOKERLINE[i, 1]] == vKind1 && vPic[Const_Joker.JOKERLINE[i, 2]] == vKind2 && vPic[Const_Joker.JOKERLINE[i, 3]] == vKind3)
                return true;
        }
        return false;
    }

    #endregion

    #region Prize

    /// <summary>
    /// Prize shown by three reels, each given as its three visible symbols; positions 1 to 9 go reel
    /// by reel as JOKERLINE numbers them. Three red 7s are the big bonus, 7 7 BAR the regular one, a
    /// cherry anywhere on reel I pays alone.
    /// </summary>
    public eJokerPrize GetPrize(rJokerBarPic vBar1, rJokerBarPic vBar2, rJokerBarPic vBar3)
    {
        eJokerPic[] vPic = { eJokerPic.NONE, vBar1.Pic1, vBar1.Pic2, vBar1.Pic3, vBar2.Pic1, vBar2.Pic2, vBar2.Pic3, vBar3.Pic1, vBar3.Pic2, vBar3.Pic3 };
        if (CheckLine(vPic, eJokerPic.RED7, eJokerPic.RED7, eJokerPic.RED7))
            return eJokerPrize.BIGBONUS;
        if (CheckLine(vPic, eJokerPic.RED7, eJokerPic.RED7, eJokerPic.BAR))
            return eJokerPrize.REGUBONUS;
        if (CheckLine(vPic, eJokerPic.JOKER, eJokerPic.JOKER, eJokerPic.JOKER))
            return eJokerPrize.JOKER;
        if (CheckLine(vPic, eJokerPic.REPLAY, eJokerPic.REPLAY, eJokerPic.REPLAY))
            return eJokerPrize.REPLAY;
        if (CheckLine(vPic, eJokerPic.BELL, eJokerPic.BELL, eJokerPic.BELL))
            return eJokerPrize.BELL;
        if (CheckLine(vPic, eJokerPic.GRAPE, eJokerPic.GRAPE, eJokerPic.GRAPE))
            return eJokerPrize.GRAPE;
        if (vPic[1] == eJokerPic.CHERRY || vPic[2] == eJokerPic.CHERRY || vPic[3] == eJokerPic.CHERRY)
            return eJokerPrize.CHERRY;
        return eJokerPrize.NONE;
    }

    public eJokerPic GetPic(eJokerPrize vPrize)
    {
        switch (vPrize)
        {
            case eJokerPrize.REPLAY: return eJokerPic.REPLAY;
            case eJokerPrize.GRAPE: return eJokerPic.GRAPE;
            case eJokerPrize.CHERRY: return eJokerPic.CHERRY;
            case eJokerPrize.BELL: return eJokerPic.BELL;
            case eJokerPrize.JOKER: return eJokerPic.JOKER;
            case eJokerPrize.REGUBONUS:
            case eJokerPrize.BIGBONUS: return eJokerPic.RED7;
        }
        return eJokerPic.NONE;
    }

    #endregion

    #region Setters

    protected override void SetIsAuto(bool vIsAuto)
    {
        base.SetIsAuto(vIsAuto);
        if (mBarI != null)
        {
            mBarI.SetAuto(vIsAuto);
            mBarII.SetAuto(vIsAuto);
            mBarIII.SetAuto(vIsAuto);
        }
        mUI.FindChild("Panel_JokerSlot/InfoContainer/SlotInfo/Button_Auto/Background").GetComponent<UISprite>().spriteName = vIsAuto ? "auto_b02" : "auto_b01";
    }

    protected override void SetRegID(ushort vRegID)
    {
        base.SetRegID(vRegID);
        if (UI.RegID != null)
            UI.RegID.Value = vRegID;
    }

    protected override void SetTableID(ushort vTableID)
    {
        base.SetTableID(vTableID);
        if (UI.TableID != null)
            UI.TableID.Value = vTableID;
    }

    protected override void SetCoin(int vCoin)
    {
        base.SetCoin(vCoin);
        if (UI.Coin != null)
            UI.Coin.Value = vCoin;
        if (UI.Credit != null)
            UI.Credit.Value = vCoin;
    }

    protected override void SetCycle(int vCycle)
    {
        base.SetCycle(vCycle);
        if (UI.Cycle != null)
            UI.Cycle.Value = vCycle;
        if (UI.Count != null)
            UI.Count.Value = vCycle;
    }

    protected override void SetTotalCycle(int vTotalCycle)
    {
        base.SetTotalCycle(vTotalCycle);
        if (UI.TotalCycle != null)
            UI.TotalCycle.Value = vTotalCycle;
    }

    protected override void SetBonusMoney(int vBonusMoney)
    {
        base.SetBonusMoney(vBonusMoney);
        if (UI.BonusMoney != null)
            UI.BonusMoney.Value = vBonusMoney;
    }

    private void SetBonusCounts(ushort vBB, ushort vRB)
    {
        if (UI.BB != null)
            UI.BB.Value = vBB;
        if (UI.RB != null)
            UI.RB.Value = vRB;
    }

    /// <summary>
    /// The BB mode runs the Super GoGo lights; any other mode stops them.
    /// </summary>
    private void SetGameMode(byte vMode)
    {
        mGameMode = vMode;
        bool vIsSuper = vMode == 3;
        if (mMachine.IsSuperBonus == vIsSuper)
            return;
        mMachine.IsSuperBonus = vIsSuper;
        mMachine.PlaySuperGoGo(vIsSuper);
        if (vIsSuper)
            GameInfo.CoroutineMgr.StartCoroutine(mMachine.SuperGoGoEffect());
    }

    #endregion

    #region Operate

    /// <summary>
    /// Entry data after the status byte: total cycles, cycles, BB and RB counts (as rJokerInOut holds
    /// them), then the mode of the next round.
    /// </summary>
    public override void DoInto(object vValue = null)
    {
        ByteArrayBuffer vMsg = (ByteArrayBuffer)vValue;
        TotalCycle = vMsg.ReadInt();
        Cycle = vMsg.ReadInt();
        ushort vBB = vMsg.ReadUShort();
        ushort vRB = vMsg.ReadUShort();
        SetBonusCounts(vBB, vRB);
        SetGameMode(vMsg.ReadByte());
        mNowMode = mGameMode;
        LuckHp = GameInfo.RoleMgr.LuckHP;
        Coin = 0;
        DoReset();
    }

    public override void DoReset()
    {
        mStopCount = 0;
        mIsBalance = false;
        mPrize = eJokerPrize.NONE;
        mPic = eJokerPic.NONE;
        mRate = 0;
        mLine = 0;
        mMachine.PlayPrizeAnimation(false);
        mMachine.Reset();
        StartTick = DateTime.Now.Ticks;
        mStatus = eJokerStatus.ANIM_END;
    }

    /// <summary>
    /// The drawn prize sits on a random line (the cherry on reel I's middle row); no prize on none.
    /// </summary>
    public override void DoOpenLottery(object vValue = null)
    {
        rJokerPrizeData vData = (rJokerPrizeData)vValue;
        mPrize = (eJokerPrize)vData.PrizeKind;
        mRate = vData.PrizeRate;
        mPic = GetPic(mPrize);
        mLine = (byte)(mPic == eJokerPic.NONE ? 0 : (mPrize == eJokerPrize.CHERRY ? 2 : UnityEngine.Random.Range(1, 6)));
        mOrder = 0;
    }

    public override void DoRecord(object vValue = null)
    {
    }

    public override void DoBet(object vValue = null)
    {
        if (!CheckCanBet())
        {
            if (mStatus == eJokerStatus.ANIM_END && Coin < BetRate * BaseBet)
            {
                IsAuto = false;
                DoRate();
            }
            return;
        }
        if (CheckStopAutoRun())
        {
            IsAuto = false;
            GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(cGameType));
            return;
        }
        mNowMode = mGameMode;
        mStatus = eJokerStatus.BET;
        mMachine.PlayBetAnimation();
        GameInfo.CoroutineMgr.StartCoroutine(mMachine.SetBetNum(BaseBet));
    }

    public override void DoStartup()
    {
        if (CheckCanStartup())
            Send_Startup();
    }

    /// <summary>
    /// BarID 0 stops the leftmost reel still turning; the reel itself puts out its bet light.
    /// </summary>
    public override void DoStopdown(object vValue = null)
    {
        rJokerStopdown vStop = (rJokerStopdown)vValue;
        if (!CheckCanStopdown())
            return;
        if (vStop.BarID == 0)
            vStop.BarID = mBarI.IsStart ? 1 : (mBarII.IsStart ? 2 : 3);
        OUIJokerBar vBar = GetBar(vStop.BarID);
        if (vBar == null || !vBar.IsStart)
            return;
        mStopCount++;
        vBar.DoStopDown(vStop.Pic, vStop.Line);
    }

    /// <summary>
    /// Once the three reels have snapped, the prize they show goes to the server (38,6).
    /// </summary>
    public override void DoBalance()
    {
        if (!CheckCanBalance())
            return;
        mIsBalance = true;
        eJokerPrize vPrize = GetPrize(mBarI.GetBarPic(), mBarII.GetBarPic(), mBarIII.GetBarPic());
        // A shown prize other than the drawn one stops auto play and is what the server is told.
        if (vPrize != mPrize)
            IsAuto = false;
        Send_Stopdown(vPrize);
    }

    public override void DoAutoRun()
    {
        if (CheckCanAutoRun())
            DoButton();
    }

    /// <summary>
    /// Bet at rest, start in BET, stop a reel while they turn. A press is taken only one second
    /// (10,000,000 ticks) after the last one taken, so a start is not sent twice.
    /// </summary>
    public void DoButton(int vBarID = 0)
    {
        long vTicks = DateTime.Now.Ticks;
        if (StartTick + 10000000 > vTicks)
            return;
        switch (mStatus)
        {
            case eJokerStatus.ANIM_END:
                DoBet();
                break;
            case eJokerStatus.BET:
                DoStartup();
                break;
            case eJokerStatus.WAIT:
                DoStopdown(new rJokerStopdown(vBarID, mPic, mLine));
                break;
        }
        StartTick = vTicks;
    }

    public void DoAutoStopInfo(byte vKind = 0)
    {
        if (vKind == 1 && mSlotAutoStop.Bonuslimit)
            BonusTime++;
        if (vKind != 1 && mSlotAutoStop.Cyclelimit)
            CycleTime++;
    }

    private IEnumerator Balancing(int vHaveCoin, int vGetCoin, byte vMode)
    {
        if (mPrize != eJokerPrize.NONE)
        {
            mBarI.DoFlicking(mPic);
            mBarII.DoFlicking(mPic);
            mBarIII.DoFlicking(mPic);
            mMachine.PlayPrizeAnimation(true);
            if (mPrize == eJokerPrize.BIGBONUS || mPrize == eJokerPrize.REGUBONUS)
            {
                GameInfo.CoroutineMgr.StartCoroutine(mMachine.TopPrizeEffect());
                DoShake(1f, 5f);
                DoAutoStopInfo(1);
            }
            yield return new WaitForSeconds(Const_Joker.SEC_FLICKER * 16);
        }
        Coin = vHaveCoin;
        CoinOut += vGetCoin;
        if (UI.Hit != null)
            UI.Hit.Value = vGetCoin;
        if (CheckIsBonus(mNowMode))
            BonusMoney += vGetCoin;
        SetGameMode(vMode);
        if (CheckIsBonusOver())
        {
            UI.BonusMoneyTitle.gameObject.SetActive(true);
            UI.BonusMoney.gameObject.SetActive(true);
            yield return new WaitForSeconds(3f);
            UI.BonusMoneyTitle.gameObject.SetActive(false);
            UI.BonusMoney.gameObject.SetActive(false);
            BonusMoney = 0;
            Cycle = 0;
        }
        if (TotalCycle % Const_Joker.MAX_CLEAR == 0)
            Resources.UnloadUnusedAssets();
        DoReset();
    }

    #endregion

    #region Send

    protected override void Send_Quit()
    {
        if (GameInfo.RoleMgr.IsLogin)
            GameInfo.NetMgr.SendMessage(38, 4, new ByteArrayBuffer());
    }

    protected override void Send_Keep()
    {
        if (GameInfo.RoleMgr.IsLogin)
            GameInfo.NetMgr.SendMessage(38, 9, new ByteArrayBuffer());
    }

    protected override void Send_Info()
    {
        if (GameInfo.RoleMgr.IsLogin)
            GameInfo.UIMgr.OpenUI<rUI_SlotDataInfo>(eUI.SlotDataInfo, new rUI_SlotDataInfo(cGameType, new OnUIClickEvent(Button_SlotDataInfo_Close), string.Empty));
    }

    protected override void Send_ChangeCoin(int vLimitMoney)
    {
        if (!GameInfo.RoleMgr.IsLogin)
            return;
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteInt(vLimitMoney);
        GameInfo.NetMgr.SendMessage(38, 7, vMsg);
    }

    protected override void Send_Startup()
    {
        if (GameInfo.RoleMgr.IsLogin)
            GameInfo.NetMgr.SendMessage(38, 5, new ByteArrayBuffer());
    }

    /// <summary>
    /// Sends the prize of the round (the drawn one when none is given).
    /// </summary>
    protected override void Send_Stopdown(object vValue = null)
    {
        if (!GameInfo.RoleMgr.IsLogin)
            return;
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte((byte)(vValue == null ? mPrize : (eJokerPrize)vValue));
        GameInfo.NetMgr.SendMessage(38, 6, vMsg);
    }

    /// <summary>
    /// The server still waits for the last round's stop (start refused with code 3): send it again.
    /// </summary>
    public override void Send_SupplyStopdown()
    {
        Send_Stopdown();
    }

    #endregion

    #region Receive

    /// <summary>
    /// After the status byte: the coins left (int), then the drawn prize kind (byte) and rate (int).
    /// </summary>
    public override void Rcv_Startup(ByteArrayBuffer vMsg)
    {
        int vCoin = vMsg.ReadInt();
        byte vPrize = vMsg.ReadByte();
        int vRate = vMsg.ReadInt();
        if (!CheckCanStartup())
            return;
        if (!IsBonus)
            Cycle++;
        TotalCycle++;
        Coin = vCoin;
        DoOpenLottery(new rJokerPrizeData(vPrize, vRate));
        mStopCount = 0;
        StartReels();
        DoAutoStopInfo();
    }

    private void StartReels()
    {
        mBarI.DoStartUp();
        mBarII.DoStartUp();
        mBarIII.DoStartUp();
        mMachine.SetStart();
        mStatus = eJokerStatus.WAIT;
    }

    /// <summary>
    /// After the status byte: coins held (int), coins won (int), the next round's mode (byte), BB and
    /// RB counts (ushort each). A reply to a resent stop only updates the counters.
    /// </summary>
    public override void Rcv_Stopdown(ByteArrayBuffer vMsg)
    {
        int vHaveCoin = vMsg.ReadInt();
        int vGetCoin = vMsg.ReadInt();
        byte vMode = vMsg.ReadByte();
        ushort vBB = vMsg.ReadUShort();
        ushort vRB = vMsg.ReadUShort();
        SetBonusCounts(vBB, vRB);
        IsPlayedGame = true;
        if (!mIsBalance)
        {
            Coin = vHaveCoin;
            SetGameMode(vMode);
            return;
        }
        StartCoroutine(Balancing(vHaveCoin, vGetCoin, vMode));
    }

    /// <summary>
    /// A result byte then the coins: 0 is done, 1 is too little money (shop offer), 99 is refused.
    /// </summary>
    public override void Rcv_ChangeCoin(ByteArrayBuffer vMsg)
    {
        byte vRet = vMsg.ReadByte();
        int vCoin = vMsg.ReadInt();
        if (vRet == 1)
        {
            GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg(string.Empty, ShopIntroduction + Const_Common.GetDataString(60061), Const_Common.GetDataString(65111), new OnUIClickEvent(Button_OpenShop)));
            return;
        }
        if (vRet == 99)
        {
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60292), null));
            return;
        }
        if (vRet != 0)
            return;
        Coin = vCoin;
        IsOpenAuto = true;
        if (IsPreAuto)
            IsAuto = true;
    }

    public override void Rcv_UseItem()
    {
        UI.ItemBar.DoUseItem(true);
    }

    /// <summary>
    /// Counters after another player's play on this table: total cycles (int), BB and RB (ushort).
    /// </summary>
    public void Rcv_UpdataSlotData(ByteArrayBuffer vMsg)
    {
        TotalCycle = vMsg.ReadInt();
        ushort vBB = vMsg.ReadUShort();
        ushort vRB = vMsg.ReadUShort();
        SetBonusCounts(vBB, vRB);
    }

    #endregion

    #region Debug

    /// <summary>
    /// Starts a round without the server, drawing the debug prize kind in the debug mode.
    /// </summary>
    public void FakerStatUp()
    {
        if (mStatus != eJokerStatus.ANIM_END && mStatus != eJokerStatus.BET)
            return;
        mNowMode = (byte)mDebugMode;
        DoOpenLottery(new rJokerPrizeData((byte)mDebugPrizeKind, 0));
        mStopCount = 0;
        StartReels();
    }

    /// <summary>
    /// Stops the reels of a FakerStatUp round on the drawn prize and returns to rest.
    /// </summary>
    public void FakerStopDown()
    {
        for (int i = 1; i <= Const_Joker.MAX_BAR; i++)
            DoStopdown(new rJokerStopdown(i, mPic, mLine));
        mStatus = eJokerStatus.ANIM_END;
    }

    #endregion
}
