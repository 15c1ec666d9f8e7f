using System;
using System.Collections;
using LanmeLor.Memory;
using UnityEngine;

/// <summary>
/// The mow cow machine (game 123, protocol group 42): three reels (OUIMowCowBar) and the cabinet
/// lights and dancers (OUIMowCowMachine). NONE is the rest state, BET a placed bet and WAIT_START a
/// round under way; the server draws the prize on start (42,5) and pays on stop (42,6).
/// </summary>
public class OMowCowSlot : OBaseSlot
{
    const int cGameType = 123;

    public int mDebugPrizeKind = 1;
    public int mDebugMode = 1;

    private bool mIsInitFinish;
    private bool mIsBalance;
    private eMowCowStatus mStatus = eMowCowStatus.NONE;
    private eMowCowGameKind mNowMode = eMowCowGameKind.FGMKind_General;
    private eMowCowGameKind mGameMode = eMowCowGameKind.FGMKind_General;
    private rMowCowRand mOpenData;
    private byte mStopCount;
    private GameObject mMat_Bar;
    private OUIMowCowBar mBarI;
    private OUIMowCowBar mBarII;
    private OUIMowCowBar mBarIII;
    private OUIMowCowMachine mMachine;

    public TUI_MowCowSLot UI { get { return (TUI_MowCowSLot)mUI; } }
    public bool IsInitFinish { get { return mIsInitFinish; } }
    public eMowCowStatus Status { get { return mStatus; } set { mStatus = value; } }
    /// <summary>The mode of the round being played; GameMode is the mode the server set for the next one.</summary>
    public eMowCowGameKind NowMode { get { return mNowMode; } }
    public eMowCowGameKind GameMode { get { return mGameMode; } }
    public eMowCowPrize Prize { get { return mOpenData.Prize; } }
    public eMowCowPic Pic { get { return mOpenData.Pic; } }
    public byte Rate { get { return mOpenData.Rate; } }
    public byte Line { get { return mOpenData.Line; } }
    public int Order { get { return mOpenData.Order; } }
    public byte StopCount { get { return mStopCount; } }
    public OUIMowCowBar FBarI { get { return mBarI; } }
    public OUIMowCowBar FBarII { get { return mBarII; } }
    public OUIMowCowBar FBarIII { get { return mBarIII; } }
    public OUIMowCowMachine Machine { get { return mMachine; } }
    public TMowCowSlotAutoStop SlotAutoStopInfo
    {
        get { return (TMowCowSlotAutoStop)mSlotAutoStop; }
        set { mSlotAutoStop = value; BonusTime = 0; CycleTime = 0; CoinTime = 0; }
    }

    protected override void Awake()
    {
        base.Awake();
        mUI = GameInfo.UIMgr.GetUI(eUI.MowCowSlot);
        Init();
    }

    protected override void Init()
    {
        mSlotAutoStop = new TMowCowSlotAutoStop();
        mMachine = gameObject.AddComponent<OUIMowCowMachine>();
        mMachine.Slot = this;
        BaseBet = (ushort)Const_MowCow.MAX_BET;
        StartCoroutine(SetSlotBar());
    }

    /// <summary>
    /// The bar material has to be loaded before the reels take it; the machine counts as ready after.
    /// </summary>
    private IEnumerator SetSlotBar()
    {
        TResObject vObject = new TResObject();
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(Const_Common.GetGameBundle(cGameType, eBundleKind.Mats), "Mat_MowCowBar", vObject, true));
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

    private OUIMowCowBar AddBar(int vBarID)
    {
        OUIMowCowBar vBar = transform.Find("Bar" + vBarID).gameObject.AddComponent<OUIMowCowBar>();
        vBar.Slot = this;
        vBar.BarID = vBarID;
        vBar.Speed = Speed;
        vBar.TotalMat_Bar = mMat_Bar;
        return vBar;
    }

    private OUIMowCowBar GetBar(int vBarID)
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
        return GameInfo.NetMgr.Status == 1 && mStatus == eMowCowStatus.NONE && Coin >= BetRate * BaseBet;
    }

    public override bool CheckCanStartup()
    {
        return !IsReadyQuit && mStatus == eMowCowStatus.BET && !mBarI.IsStart && !mBarII.IsStart && !mBarIII.IsStart;
    }

    public override bool CheckCanStopdown()
    {
        return !IsReadyQuit && (mBarI.IsStart || mBarII.IsStart || mBarIII.IsStart);
    }

    public override bool CheckCanBalance()
    {
        return mStatus == eMowCowStatus.WAIT_START && !mIsBalance && mStopCount == 3 && mBarI.IsFix && mBarII.IsFix && mBarIII.IsFix;
    }

    public override bool CheckCanChangeCoin()
    {
        return mStatus == eMowCowStatus.NONE || mStatus == eMowCowStatus.BET;
    }

    public override bool CheckIsBonus(object vValue1 = null, object vValue2 = null)
    {
        eMowCowGameKind vMode = vValue1 == null ? mNowMode : (eMowCowGameKind)vValue1;
        return vMode == eMowCowGameKind.FGMKind_BigBonus || vMode == eMowCowGameKind.FGMKind_JaCinBonus || vMode == eMowCowGameKind.FGMKind_BigBonusJC;
    }

    public override bool CheckIsBonusOver(object vValue = null)
    {
        return CheckIsBonus(mNowMode) && !CheckIsBonus(mGameMode);
    }

    protected override bool GetIsBonus()
    {
        return CheckIsBonus(mNowMode);
    }

    private bool CheckLine(eMowCowPic[] vPic, eMowCowPic vKind)
    {
        for (int i = 1; i < 6; i++)
        {
            if (vPic[Const_MowCow.MOWCOWLINE[i, 1]] == vKind && vPic[Const_MowCow.MOWCOWLINE[i, 2]] == vKind && vPic[Const_MowCow.MOWCOWLINE[i, 3]] == vKind)
                return true;
        }
        return false;
    }

    #endregion

    #region Prize

    /// <summary>
    /// Prize shown by three reels, each given as its three visible symbols; positions 1 to 9 go reel
    /// by reel as MOWCOWLINE numbers them. A line of red or of white 7s is the big bonus, a line of
    /// cows the regular one; a cherry on reel I pays alone: CHERRY1 in the middle row, CHERRY2 in
    /// the top or bottom row.
    /// </summary>
    public eMowCowPrize GetPrize(rMowCowBarPic vBar1, rMowCowBarPic vBar2, rMowCowBarPic vBar3)
    {
        eMowCowPic[] vPic = { eMowCowPic.NONE, vBar1.Pic1, vBar1.Pic2, vBar1.Pic3, vBar2.Pic1, vBar2.Pic2, vBar2.Pic3, vBar3.Pic1, vBar3.Pic2, vBar3.Pic3 };
        if (CheckLine(vPic, eMowCowPic.RED7) || CheckLine(vPic, eMowCowPic.WHITE7))
            return eMowCowPrize.BIGBONUS;
        if (CheckLine(vPic, eMowCowPic.MowCow))
            return eMowCowPrize.REGUBONUS;
        if (CheckLine(vPic, eMowCowPic.REPLAY))
            return eMowCowPrize.REPLAY;
        if (CheckLine(vPic, eMowCowPic.MELON))
            return eMowCowPrize.MELON;
        if (CheckLine(vPic, eMowCowPic.BELL))
            return eMowCowPrize.BELL;
        if (vPic[2] == eMowCowPic.CHERRY)
            return eMowCowPrize.CHERRY1;
        if (vPic[1] == eMowCowPic.CHERRY || vPic[3] == eMowCowPic.CHERRY)
            return eMowCowPrize.CHERRY2;
        return eMowCowPrize.NONE;
    }

    public eMowCowPic GetPic(eMowCowPrize vPrize)
    {
        switch (vPrize)
        {
            case eMowCowPrize.MELON: return eMowCowPic.MELON;
            case eMowCowPrize.CHERRY1:
            case eMowCowPrize.CHERRY2: return eMowCowPic.CHERRY;
            case eMowCowPrize.BELL: return eMowCowPic.BELL;
            case eMowCowPrize.REPLAY: return eMowCowPic.REPLAY;
            case eMowCowPrize.BIGBONUS: return UnityEngine.Random.Range(0, 2) == 0 ? eMowCowPic.RED7 : eMowCowPic.WHITE7;
            case eMowCowPrize.REGUBONUS: return eMowCowPic.MowCow;
        }
        return eMowCowPic.NONE;
    }

    /// <summary>
    /// Line 0 for no prize; CHERRY1 sits on line 2 and CHERRY2 on a line through reel I's top or
    /// bottom row (1, 3, 4 or 5); other prizes take any of the five lines.
    /// </summary>
    private byte GetStopLine(eMowCowPic vPic, eMowCowPrize vPrize)
    {
        if (vPic == eMowCowPic.NONE)
            return 0;
        if (vPrize == eMowCowPrize.CHERRY1)
            return 2;
        if (vPrize == eMowCowPrize.CHERRY2)
            return (byte)new int[] { 1, 3, 4, 5 }[UnityEngine.Random.Range(0, 4)];
        return (byte)UnityEngine.Random.Range(1, 6);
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
        mUI.FindChild("Panel_MowCowSlot/InfoContainer/SlotInfo/Button_Auto/Background").GetComponent<UISprite>().spriteName = vIsAuto ? "auto_b02" : "auto_b01";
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
    /// A new mode switches the dancers and the bar lights: BB, BB into JaCin and JaCin (RB) each
    /// have their show; any other mode puts the stage back.
    /// </summary>
    private void SetGameMode(eMowCowGameKind vMode)
    {
        if (mGameMode == vMode)
            return;
        mGameMode = vMode;
        switch (vMode)
        {
            case eMowCowGameKind.FGMKind_BigBonus:
                mMachine.BBMode();
                break;
            case eMowCowGameKind.FGMKind_BigBonusJC:
                mMachine.BBJAcMode();
                break;
            case eMowCowGameKind.FGMKind_JaCinBonus:
                mMachine.RBMode();
                break;
            default:
                mMachine.NormalMode();
                mMachine.BarOpenEffect(0);
                return;
        }
        mMachine.BarOpenEffect(1);
    }

    #endregion

    #region Operate

    /// <summary>
    /// Entry data after the status byte: total cycles, cycles, BB and RB counts (as rMowCowInOut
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
        SetGameMode((eMowCowGameKind)vMsg.ReadByte());
        mNowMode = mGameMode;
        LuckHp = GameInfo.RoleMgr.LuckHP;
        Coin = 0;
        DoReset();
    }

    public override void DoReset()
    {
        mStopCount = 0;
        mIsBalance = false;
        mOpenData = default(rMowCowRand);
        mMachine.SetReplayOff();
        mMachine.Reset();
        StartTick = DateTime.Now.Ticks;
        mStatus = eMowCowStatus.NONE;
    }

    public override void DoOpenLottery(object vValue = null)
    {
        rMowCowPrizeData vData = (rMowCowPrizeData)vValue;
        mOpenData.Prize = (eMowCowPrize)vData.PrizeKind;
        mOpenData.Rate = vData.PrizeRate;
        mOpenData.Pic = GetPic(mOpenData.Prize);
        mOpenData.Line = GetStopLine(mOpenData.Pic, mOpenData.Prize);
        mOpenData.Order = 0;
    }

    public override void DoRecord(object vValue = null)
    {
    }

    public override void DoBet(object vValue = null)
    {
        if (!CheckCanBet())
        {
            if (mStatus == eMowCowStatus.NONE && Coin < BetRate * BaseBet)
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
        mStatus = eMowCowStatus.BET;
        mMachine.PlayBetAnimation();
        GameInfo.CoroutineMgr.StartCoroutine(mMachine.SetBetNum((byte)BaseBet));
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
        rMowCowStopdown vStop = (rMowCowStopdown)vValue;
        if (!CheckCanStopdown())
            return;
        if (vStop.BarID == 0)
            vStop.BarID = mBarI.IsStart ? 1 : (mBarII.IsStart ? 2 : 3);
        OUIMowCowBar vBar = GetBar(vStop.BarID);
        if (vBar == null || !vBar.IsStart)
            return;
        mStopCount++;
        vBar.DoStopDown(vStop.Pic, vStop.Line);
    }

    /// <summary>
    /// Once the three reels have snapped, the prize they show goes to the server (42,6).
    /// </summary>
    public override void DoBalance()
    {
        if (!CheckCanBalance())
            return;
        mIsBalance = true;
        eMowCowPrize vPrize = GetPrize(mBarI.GetBarPic(), mBarII.GetBarPic(), mBarIII.GetBarPic());
        bool vIsMatch = vPrize == Prize || (Prize == eMowCowPrize.BAR && vPrize == eMowCowPrize.NONE);
        // A shown prize other than the drawn one stops auto play and is what the server is told.
        if (!vIsMatch)
            IsAuto = false;
        Send_Stopdown(vIsMatch ? Prize : vPrize);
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
            case eMowCowStatus.NONE:
                DoBet();
                break;
            case eMowCowStatus.BET:
                DoStartup();
                break;
            case eMowCowStatus.WAIT_START:
                DoStopdown(new rMowCowStopdown(vBarID, Pic, Line));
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

    private IEnumerator Balancing(int vHaveCoin, int vGetCoin, eMowCowGameKind vMode)
    {
        if (Pic != eMowCowPic.NONE)
        {
            mBarI.DoFlicking(Pic);
            mBarII.DoFlicking(Pic);
            mBarIII.DoFlicking(Pic);
            if (Prize == eMowCowPrize.REPLAY)
                mMachine.SetReplay();
            if (Prize == eMowCowPrize.BIGBONUS || Prize == eMowCowPrize.REGUBONUS)
            {
                GameInfo.CoroutineMgr.StartCoroutine(Prize == eMowCowPrize.BIGBONUS ? mMachine.PortentBigBonus() : mMachine.PortentReguBonus());
                DoShake(1f, 5f);
                DoAutoStopInfo(1);
            }
            yield return new WaitForSeconds(Const_MowCow.SEC_FLICKER * 32);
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
        if (TotalCycle % Const_MowCow.MAX_CLEAR == 0)
            Resources.UnloadUnusedAssets();
        DoReset();
    }

    #endregion

    #region Send

    protected override void Send_Quit()
    {
        if (GameInfo.RoleMgr.IsLogin)
            GameInfo.NetMgr.SendMessage(42, 4, new ByteArrayBuffer());
    }

    protected override void Send_Keep()
    {
        if (GameInfo.RoleMgr.IsLogin)
            GameInfo.NetMgr.SendMessage(42, 9, new ByteArrayBuffer());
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
        GameInfo.NetMgr.SendMessage(42, 7, vMsg);
    }

    protected override void Send_Startup()
    {
        if (GameInfo.RoleMgr.IsLogin)
            GameInfo.NetMgr.SendMessage(42, 5, new ByteArrayBuffer());
    }

    /// <summary>
    /// Sends the prize of the round (the drawn one when none is given).
    /// </summary>
    protected override void Send_Stopdown(object vValue = null)
    {
        if (!GameInfo.RoleMgr.IsLogin)
            return;
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte((byte)(vValue == null ? Prize : (eMowCowPrize)vValue));
        GameInfo.NetMgr.SendMessage(42, 6, vMsg);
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
    /// After the status byte: the coins left (int), then the drawn prize kind and rate (a byte each).
    /// </summary>
    public override void Rcv_Startup(ByteArrayBuffer vMsg)
    {
        int vCoin = vMsg.ReadInt();
        byte vPrize = vMsg.ReadByte();
        byte vRate = vMsg.ReadByte();
        if (!CheckCanStartup())
            return;
        if (!IsBonus)
            Cycle++;
        TotalCycle++;
        Coin = vCoin;
        DoOpenLottery(new rMowCowPrizeData(vPrize, vRate));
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
        mStatus = eMowCowStatus.WAIT_START;
    }

    /// <summary>
    /// After the status byte: coins held (int), coins won (int), the next round's mode (byte), BB and
    /// RB counts (ushort each). A reply to a resent stop only updates the counters.
    /// </summary>
    public override void Rcv_Stopdown(ByteArrayBuffer vMsg)
    {
        int vHaveCoin = vMsg.ReadInt();
        int vGetCoin = vMsg.ReadInt();
        eMowCowGameKind vMode = (eMowCowGameKind)vMsg.ReadByte();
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
        if (mStatus != eMowCowStatus.NONE && mStatus != eMowCowStatus.BET)
            return;
        mNowMode = (eMowCowGameKind)mDebugMode;
        DoOpenLottery(new rMowCowPrizeData((byte)mDebugPrizeKind, 0));
        mStopCount = 0;
        StartReels();
    }

    /// <summary>
    /// Stops the reels of a FakerStatUp round on the drawn prize and returns to rest.
    /// </summary>
    public void FakerStopDown()
    {
        for (int i = 1; i <= Const_MowCow.MAX_BAR; i++)
            DoStopdown(new rMowCowStopdown(i, Pic, Line));
        mStatus = eMowCowStatus.NONE;
    }

    #endregion
}
