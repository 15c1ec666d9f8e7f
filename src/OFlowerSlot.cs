using System;
using System.Collections;
using LanmeLor.Memory;
using UnityEngine;

/// <summary>
/// The flower machine (game 115, protocol group 24): three reels (OUIFlowerBar), the cabinet lights
/// (OUIFlowerMachine) and the LED strip (OUIFlowerLed). A press moves one round forward: bet, start,
/// then one stop per press; the server draws the prize on start (24,5) and pays on stop (24,6).
/// </summary>
public class OFlowerSlot : OBaseSlot
{
    const int cGameType = 115;

    public int mDebugPrizeKind = 1;
    public int mDebugMode = 1;
    public int mDebugLind = 1;

    private bool mIsInitFinish;
    private eFlowerStatus mStatus = eFlowerStatus.IDLE;
    private eFlowerGameKind mNowMode = eFlowerGameKind.FGMKind_General;
    private eFlowerGameKind mGameMode = eFlowerGameKind.FGMKind_General;
    private eFlowerPrize mPrize = eFlowerPrize.ZERO;
    private eFlowerPic mPic = eFlowerPic.NONE;
    private int mRate;
    private byte mLine;
    private int mOrder;
    private int mReguIndex = 1;
    private byte mStopCount;
    private GameObject mMat_Bar;
    private OUIFlowerBar mBarI;
    private OUIFlowerBar mBarII;
    private OUIFlowerBar mBarIII;
    private OUIFlowerMachine mMachine;
    private OUIFlowerLed mLed;

    public TUI_FlowerSlot UI { get { return (TUI_FlowerSlot)mUI; } }
    public bool IsInitFinish { get { return mIsInitFinish; } }
    public eFlowerStatus Status { get { return mStatus; } set { mStatus = value; } }
    /// <summary>The mode of the round being played; GameMode is the mode the server set for the next one.</summary>
    public eFlowerGameKind NowMode { get { return mNowMode; } }
    public eFlowerGameKind GameMode { get { return mGameMode; } }
    public eFlowerPrize Prize { get { return mPrize; } }
    public eFlowerPic Pic { get { return mPic; } }
    public int Rate { get { return mRate; } }
    public byte Line { get { return mLine; } }
    public int Order { get { return mOrder; } }
    public int ReguIndex { get { return mReguIndex; } }
    public byte StopCount { get { return mStopCount; } }
    public OUIFlowerBar FBarI { get { return mBarI; } }
    public OUIFlowerBar FBarII { get { return mBarII; } }
    public OUIFlowerBar FBarIII { get { return mBarIII; } }
    public TFlowerSlotAutoStop SlotAutoStopInfo
    {
        get { return (TFlowerSlotAutoStop)mSlotAutoStop; }
        set { mSlotAutoStop = value; BonusTime = 0; CycleTime = 0; CoinTime = 0; }
    }

    protected override void Awake()
    {
        base.Awake();
        mUI = GameInfo.UIMgr.GetUI(eUI.FlowerSlot);
        Init();
    }

    protected override void Init()
    {
        mSlotAutoStop = new TFlowerSlotAutoStop();
        mMachine = gameObject.AddComponent<OUIFlowerMachine>();
        mMachine.Slot = this;
        mLed = gameObject.AddComponent<OUIFlowerLed>();
        mLed.Slot = this;
        BaseBet = 3;
        StartCoroutine(SetSlotBar());
    }

    /// <summary>
    /// The bar material has to be loaded before the reels take it; the machine counts as ready after.
    /// </summary>
    private IEnumerator SetSlotBar()
    {
        TResObject vObject = new TResObject();
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(Const_Common.GetGameBundle(cGameType, eBundleKind.Mats), "Mat_FlowerBar", vObject, true));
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

    private OUIFlowerBar AddBar(int vBarID)
    {
        OUIFlowerBar vBar = transform.Find("Bar" + vBarID).gameObject.AddComponent<OUIFlowerBar>();
        vBar.Slot = this;
        vBar.BarID = vBarID;
        vBar.Speed = Speed;
        vBar.TotalMat_Bar = mMat_Bar;
        return vBar;
    }

    private OUIFlowerBar GetBar(int vBarID)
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
        return GameInfo.NetMgr.Status == 1 && mStatus == eFlowerStatus.IDLE && Coin >= BetRate * BaseBet;
    }

    public override bool CheckCanStartup()
    {
        return !IsReadyQuit && mStatus == eFlowerStatus.BET && !mBarI.IsStart && !mBarII.IsStart && !mBarIII.IsStart;
    }

    public override bool CheckCanStopdown()
    {
        return !IsReadyQuit && (mBarI.IsStart || mBarII.IsStart || mBarIII.IsStart);
    }

    public override bool CheckCanBalance()
    {
        return mStatus == eFlowerStatus.STOPDOWN3 && mBarI.IsFix && mBarII.IsFix && mBarIII.IsFix;
    }

    public override bool CheckCanChangeCoin()
    {
        return mStatus == eFlowerStatus.IDLE || mStatus == eFlowerStatus.BET;
    }

    public override bool CheckIsBonus(object vValue1 = null, object vValue2 = null)
    {
        eFlowerGameKind vMode = vValue1 == null ? mNowMode : (eFlowerGameKind)vValue1;
        return vMode == eFlowerGameKind.FGMKind_BigBonus || vMode == eFlowerGameKind.FGMKind_JaCinBonus || vMode == eFlowerGameKind.FGMKind_BigBonusJC;
    }

    /// <summary>
    /// Over when the round just played was a bonus round and the next one is not.
    /// </summary>
    public override bool CheckIsBonusOver(object vValue = null)
    {
        return CheckIsBonus(mNowMode) && !CheckIsBonus(mGameMode);
    }

    protected override bool GetIsBonus()
    {
        return CheckIsBonus(mNowMode);
    }

    private bool CheckLine(eFlowerPic[] vPic, eFlowerPic vKind)
    {
        for (int i = 1; i < 6; i++)
        {
            if (vPic[Const_Flower.FLOWERLINE[i, 1]] == vKind && vPic[Const_Flower.FLOWERLINE[i, 2]] == vKind && vPic[Const_Flower.FLOWERLINE[i, 3]] == vKind)
                return true;
        }
        return false;
    }

    #endregion

    #region Prize

    /// <summary>
    /// Prize shown by three reels, each given as its three visible symbols. Positions 1 to 9 go
    /// reel by reel as FLOWERLINE numbers them; the bonuses lie on the middle line (2, 5, 8):
    /// M M M is the big bonus and M M D the regular one. A flower on reel I pays alone: FLOWER1 in
    /// the middle row, FLOWER2 in the top or bottom row. ZERO means nothing is shown.
    /// </summary>
    public eFlowerPrize GetPrize(rFlowerBarPic vBar1, rFlowerBarPic vBar2, rFlowerBarPic vBar3)
    {
        eFlowerPic[] vPic = { eFlowerPic.NONE, vBar1.Pic1, vBar1.Pic2, vBar1.Pic3, vBar2.Pic1, vBar2.Pic2, vBar2.Pic3, vBar3.Pic1, vBar3.Pic2, vBar3.Pic3 };
        if (vPic[2] == eFlowerPic.MFLOWER && vPic[5] == eFlowerPic.MFLOWER && vPic[8] == eFlowerPic.MFLOWER)
            return eFlowerPrize.BIGBONUS;
        if (vPic[2] == eFlowerPic.MFLOWER && vPic[5] == eFlowerPic.MFLOWER && vPic[8] == eFlowerPic.DFLOWER)
            return eFlowerPrize.REGUBONUS;
        if (CheckLine(vPic, eFlowerPic.REPLAY))
            return eFlowerPrize.REPLAY;
        if (CheckLine(vPic, eFlowerPic.MELON))
            return eFlowerPrize.MELON;
        if (CheckLine(vPic, eFlowerPic.BELL))
            return eFlowerPrize.BELL;
        if (vPic[2] == eFlowerPic.FLOWER)
            return eFlowerPrize.FLOWER1;
        if (vPic[1] == eFlowerPic.FLOWER || vPic[3] == eFlowerPic.FLOWER)
            return eFlowerPrize.FLOWER2;
        return eFlowerPrize.ZERO;
    }

    public eFlowerPic GetPic(eFlowerPrize vPrize)
    {
        switch (vPrize)
        {
            case eFlowerPrize.MELON: return eFlowerPic.MELON;
            case eFlowerPrize.FLOWER1:
            case eFlowerPrize.FLOWER2: return eFlowerPic.FLOWER;
            case eFlowerPrize.BELL: return eFlowerPic.BELL;
            case eFlowerPrize.REPLAY:
            case eFlowerPrize.JACREPLAY: return eFlowerPic.REPLAY;
            case eFlowerPrize.BIGBONUS: return eFlowerPic.MFLOWER;
            case eFlowerPrize.REGUBONUS: return eFlowerPic.DFLOWER;
        }
        return eFlowerPic.NONE;
    }

    /// <summary>
    /// Line 0 for no prize; FLOWER1 sits on line 2 and FLOWER2 on a line through reel I's top or
    /// bottom row (1, 3, 4 or 5); other prizes take any of the five lines.
    /// </summary>
    private byte GetStopLine(eFlowerPic vPic, eFlowerPrize vPrize)
    {
        if (vPic == eFlowerPic.NONE)
            return 0;
        if (vPrize == eFlowerPrize.FLOWER1)
            return 2;
        if (vPrize == eFlowerPrize.FLOWER2)
            return (byte)new int[] { 1, 3, 4, 5 }[UnityEngine.Random.Range(0, 4)];
        return (byte)UnityEngine.Random.Range(1, 6);
    }

    /// <summary>
    /// Shows the jackpot of kind 12 (this machine's), except on demo tables (RegID 1).
    /// </summary>
    public void SetPrize(byte vKind, ulong vMoney)
    {
        if (ExchengRate <= 0 || RegID == 1 || vKind != 12 || UI.JPMoney == null)
            return;
        UI.JPMoney.NumJumper(UI.JPMoney.Value, (int)vMoney, 1f);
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
        mUI.FindChild("Panel_FlowerSlot/InfoContainer/Button_Auto/Background").GetComponent<UISprite>().spriteName = vIsAuto ? "auto_b02" : "auto_b01";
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
    /// Entering or leaving a bonus toggles the cabinet's bonus light and the LED loop.
    /// </summary>
    private void SetGameMode(eFlowerGameKind vMode)
    {
        bool vWasBonus = CheckIsBonus(mGameMode);
        mGameMode = vMode;
        if (vWasBonus == CheckIsBonus(vMode))
            return;
        mMachine.IsBonus = !vWasBonus;
        mLed.LEDStatus = new rFlowerLEDStatus(8, Const_Flower.mLEDPlayTime[8], true);
    }

    #endregion

    #region Operate

    /// <summary>
    /// Entry data after the status byte: total cycles, cycles, BB and RB counts (as rFlowerInOut
    /// holds them), then the mode of the next round.
    /// </summary>
    public override void DoInto(object vValue = null)
    {
        ByteArrayBuffer vMsg = (ByteArrayBuffer)vValue;
        TotalCycle = vMsg.ReadInt();
        Cycle = vMsg.ReadInt();
        ushort vBB = vMsg.ReadUShort();
        ushort vRB = vMsg.ReadUShort();
        SetBonusCounts(vBB, vRB);
        SetGameMode((eFlowerGameKind)vMsg.ReadByte());
        mNowMode = mGameMode;
        LuckHp = GameInfo.RoleMgr.LuckHP;
        Coin = 0;
        SetPrize(12, GameInfo.JPMgr.FlowerPrize);
        DoReset();
    }

    public override void DoReset()
    {
        mStopCount = 0;
        mPrize = eFlowerPrize.ZERO;
        mPic = eFlowerPic.NONE;
        mRate = 0;
        mLine = 0;
        mMachine.IsFlash = false;
        mMachine.IsFlowerFlash = false;
        mMachine.Reset();
        StartTick = DateTime.Now.Ticks;
        mStatus = eFlowerStatus.IDLE;
    }

    public override void DoOpenLottery(object vValue = null)
    {
        rPrizeData vData = (rPrizeData)vValue;
        mPrize = (eFlowerPrize)vData.PrizeKind;
        mRate = vData.PrizeRate;
        mPic = GetPic(mPrize);
        mLine = GetStopLine(mPic, mPrize);
        mReguIndex = UnityEngine.Random.Range(1, 3);
        mOrder = 0;
    }

    public override void DoRecord(object vValue = null)
    {
    }

    public override void DoBet(object vValue = null)
    {
        if (!CheckCanBet())
        {
            if (mStatus == eFlowerStatus.IDLE && Coin < BetRate * BaseBet)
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
        mStatus = eFlowerStatus.BET;
        mMachine.PlayBetAnimation();
        mMachine.SetBet();
        GameInfo.CoroutineMgr.StartCoroutine(mMachine.SetBetNum(BaseBet));
    }

    public override void DoStartup()
    {
        if (CheckCanStartup())
            Send_Startup();
    }

    /// <summary>
    /// BarID 0 stops the leftmost reel still turning, so presses on the machine stop them in order.
    /// </summary>
    public override void DoStopdown(object vValue = null)
    {
        rFlowerStopdown vStop = (rFlowerStopdown)vValue;
        if (!CheckCanStopdown())
            return;
        if (vStop.BarID == 0)
            vStop.BarID = mBarI.IsStart ? 1 : (mBarII.IsStart ? 2 : 3);
        OUIFlowerBar vBar = GetBar(vStop.BarID);
        if (vBar == null || !vBar.IsStart)
            return;
        mStopCount++;
        mStatus = mStopCount == 1 ? eFlowerStatus.STOPDOWN1 : (mStopCount == 2 ? eFlowerStatus.STOPDOWN2 : eFlowerStatus.STOPDOWN3);
        vBar.DoStopDown(vStop.Pic, vStop.Line);
        mMachine.SetBetLightOff(vStop.BarID);
    }

    /// <summary>
    /// Once the three reels have snapped, the prize they show goes to the server (24,6).
    /// </summary>
    public override void DoBalance()
    {
        if (!CheckCanBalance())
            return;
        mStatus = eFlowerStatus.BALANCE;
        eFlowerPrize vPrize = GetPrize(mBarI.GetBarPic(), mBarII.GetBarPic(), mBarIII.GetBarPic());
        bool vIsMatch = vPrize == mPrize || (mPrize == eFlowerPrize.Bar && vPrize == eFlowerPrize.ZERO) || (mPrize == eFlowerPrize.JACREPLAY && vPrize == eFlowerPrize.REPLAY);
        // A shown prize other than the drawn one stops auto play and is what the server is told.
        if (!vIsMatch)
            IsAuto = false;
        Send_Stopdown(vIsMatch ? mPrize : vPrize);
    }

    public override void DoAutoRun()
    {
        if (CheckCanAutoRun())
            DoButton();
    }

    /// <summary>
    /// Bet in IDLE, start in BET, stop a reel while they turn. A press is taken only one second
    /// (10,000,000 ticks) after the last one taken, so a start is not sent twice.
    /// </summary>
    public void DoButton(int vBarID = 0)
    {
        long vTicks = DateTime.Now.Ticks;
        if (StartTick + 10000000 > vTicks)
            return;
        switch (mStatus)
        {
            case eFlowerStatus.IDLE:
                DoBet();
                break;
            case eFlowerStatus.BET:
                DoStartup();
                break;
            case eFlowerStatus.STARTUP:
            case eFlowerStatus.STOPDOWN1:
            case eFlowerStatus.STOPDOWN2:
                DoStopdown(new rFlowerStopdown(vBarID, mPic, mLine));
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

    private IEnumerator Balancing(int vHaveCoin, int vGetCoin, eFlowerGameKind vMode)
    {
        if (mPrize != eFlowerPrize.ZERO && mPrize != eFlowerPrize.NONE && mPrize != eFlowerPrize.Bar)
        {
            mBarI.DoFlicking(mPic);
            mBarII.DoFlicking(mPic);
            mBarIII.DoFlicking(mPic);
            mMachine.IsFlowerFlash = mPic == eFlowerPic.FLOWER;
            mMachine.IsFlash = true;
            GameInfo.CoroutineMgr.StartCoroutine(mMachine.PlayPrizeFlashLight(mLine));
            if (mPrize == eFlowerPrize.BIGBONUS || mPrize == eFlowerPrize.REGUBONUS)
            {
                mMachine.DoFlicking();
                DoShake(1f, 5f);
                DoAutoStopInfo(1);
            }
            yield return new WaitForSeconds(Const_Flower.SEC_FLICKER * 32);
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
        if (TotalCycle % Const_Flower.MAX_CLEAR == 0)
            Resources.UnloadUnusedAssets();
        DoReset();
    }

    #endregion

    #region Send

    protected override void Send_Quit()
    {
        if (GameInfo.RoleMgr.IsLogin)
            GameInfo.NetMgr.SendMessage(24, 4, new ByteArrayBuffer());
    }

    protected override void Send_Keep()
    {
        if (GameInfo.RoleMgr.IsLogin)
            GameInfo.NetMgr.SendMessage(24, 9, new ByteArrayBuffer());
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
        GameInfo.NetMgr.SendMessage(24, 7, vMsg);
    }

    protected override void Send_Startup()
    {
        if (GameInfo.RoleMgr.IsLogin)
            GameInfo.NetMgr.SendMessage(24, 5, new ByteArrayBuffer());
    }

    /// <summary>
    /// Sends the prize of the round (the drawn one when none is given).
    /// </summary>
    protected override void Send_Stopdown(object vValue = null)
    {
        if (!GameInfo.RoleMgr.IsLogin)
            return;
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte((byte)(vValue == null ? mPrize : (eFlowerPrize)vValue));
        GameInfo.NetMgr.SendMessage(24, 6, vMsg);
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
        DoOpenLottery(new rPrizeData(vPrize, vRate));
        mStopCount = 0;
        mBarI.DoStartUp();
        mBarII.DoStartUp();
        mBarIII.DoStartUp();
        mStatus = eFlowerStatus.STARTUP;
        DoAutoStopInfo();
    }

    /// <summary>
    /// After the status byte: coins held (int), coins won (int), the next round's mode (byte), BB and
    /// RB counts (ushort each). A reply to a resent stop only updates the counters.
    /// </summary>
    public override void Rcv_Stopdown(ByteArrayBuffer vMsg)
    {
        int vHaveCoin = vMsg.ReadInt();
        int vGetCoin = vMsg.ReadInt();
        eFlowerGameKind vMode = (eFlowerGameKind)vMsg.ReadByte();
        ushort vBB = vMsg.ReadUShort();
        ushort vRB = vMsg.ReadUShort();
        SetBonusCounts(vBB, vRB);
        IsPlayedGame = true;
        if (mStatus != eFlowerStatus.BALANCE)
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
    /// Prize kind (byte) and money (ulong); kind 5 is a lottery win, which the auto-stop counts.
    /// </summary>
    public void Rcv_GetPrizeMoney(ByteArrayBuffer vMsg)
    {
        if (vMsg.ReadByte() == 5)
            mSlotAutoStop.LottoryGet = true;
        vMsg.ReadULong();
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
    /// Plays a round without the server: the debug prize kind is drawn and the reels start.
    /// </summary>
    public void FakerStatUp()
    {
        if (mStatus != eFlowerStatus.IDLE && mStatus != eFlowerStatus.BET)
            return;
        mNowMode = (eFlowerGameKind)mDebugMode;
        DoOpenLottery(new rPrizeData((byte)mDebugPrizeKind, 0));
        mStopCount = 0;
        mBarI.DoStartUp();
        mBarII.DoStartUp();
        mBarIII.DoStartUp();
        mStatus = eFlowerStatus.STARTUP;
    }

    /// <summary>
    /// Stops the reels of a FakerStatUp round on the drawn prize, then returns to IDLE.
    /// </summary>
    public void FakerStopDown()
    {
        for (int i = 1; i <= Const_Flower.MAX_BAR; i++)
            DoStopdown(new rFlowerStopdown(i, mPic, mLine));
        mStatus = eFlowerStatus.IDLE;
    }

    #endregion
}
