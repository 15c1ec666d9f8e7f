/*
 * Runs a horse-race betting table on the client, driven by server messages and a per-frame loop.
 * Rcv_Status switches the round phase (NONE, READY, BET, START, END), and Rcv_UpdateData fills in
 * odds, the finishing order, speeds and card numbers. START arms a countdown that opens the gate
 * and sets every horse running. Each frame, Update re-sorts the displayed ranking from the horses'
 * animation progress, runs the countdown and can start a replay, and LateUpdate then makes the
 * camera follow the current leader. The horse array, the rank, replay and halfway data objects,
 * and flags such as mGameStart, mDoRePlay and mNoReplay are shared by these steps, and DoNewGame
 * clears them for each round. Init sets IsInitFinish last, so the per-frame methods skip all work
 * until every reference exists.
 */
using System.Collections;
using System.Collections.Generic;
using LanmeLor.Memory;
using UnityEngine;
using Newtonsoft.Json;

/// <summary>
/// Bet placement, bet results and the balance screen are handled by the OHorseRaceTable component
/// found in Init; this class forwards server data to it and controls the race, camera, rank panel
/// and sound.
/// </summary>
public class OHorseRace : OBaseTableGame
{
    // ------------ 外部參數區 ------------ //
    //是否開始遊戲
    private bool mGameStart = false;
    //是否使用啟動計時器
    private bool mUseStartTimer = false;
    //是否執行RePlay動作
    private bool mDoRePlay = false;
    //是否需要改變Top名次
    private bool mChangeTopRank = false;
    //此局無法重播
    private bool mNoReplay = false;
    //場上第幾名馬
    private int mNowLookHorse = 0;
    //伺服器回傳第幾名馬
    private int mRcv_Top = 0;
    //相機SetPath數值
    private int mCameraLookAt = 0;
    //遊戲次數
    private int mGameTime = 0;
    //是否慢慢改變相機速度
    private bool mChangeLookSpeed = false;
    // ------------ 外部參數區 ------------ //
    // ------------ 外部實體區 ------------ //
    //馬匹實體
    private OHorseRaceHorseStatus[] mHorseStatus;
    //遊戲相機
    private OHorseRaceCameraStatus mCameraStatus;
    //桌面管理
    private OHorseRaceTable mGameTable;
    //音效管理
    private OHorseRaceAudio mAudioDub;
    //重播資料
    private rHorseRaceRePlayData mRePlayData = null;
    //計算排名資料
    private rHorseRaceRankData mRankData = null;
    //計算半場開始資料
    private rHorseRaceHalfwayData mHalfwayData = null;
    //現在遊戲狀態
    private eHorseRaceStatus mNowStatus;
    //等待切換的遊戲狀態
    private eHorseRaceStatus mNextStatus;
    // ------------ 外部實體區 ------------ //
    // ------------ 內部實體區 ------------ //
    //場上開始數字
    private UISprite mStartNum = null;
    //門的動畫管理
    private Animation mDoorAni = null;
    //下注時遊戲背景
    private GameObject mPanel_BetContainer;
    //改變Top名次時切換名次背景
    private GameObject mPanel_ChangeTopRank;
    //下注時背景音效
    private TAudio mAud_BetBackground;
    //開始時背景音效
    private TAudio mAud_StartBackground;
    //下注音效
    private TAudio mAud_Bet;
    //準備音效
    private TAudio mAud_Ready;
    //結算音效
    private TAudio mAud_Balance;
    //下注時語音
    private TAudio mAud_BetTip;
    //最後半分鐘語音
    private TAudio mAud_LastTip;
    //結算時語音
    private TAudio mAud_BalanceTip;
    //點擊按鈕語音
    private TAudio mAud_ButtonTip;
    //彩池移動音效
    private TAudio mAud_UpdateMoney;
    // ------------ 內部實體區 ------------ //
    // ------------ 內部參數區 ------------ //
    //更新名次計時器
    private float mUpdateRankTimer = Const_HorseRace.UpdateRankTime;
    //開始計時器
    private float mStartTimer = 4.9f;
    //播放重播動畫計時器
    private float mStartRePlayTimer = Const_HorseRace.RePlaySetTime;
    //改變第一名離開DB的速度
    private float mChangeRankTimer = 0.5f;
    // ------------ 內部參數區 ------------ //
    // ------------ 外部呼叫 ------------ //
    //遊戲UI
    public TUI_HorseRace UI { get { return GetUI(); } }
    //下注背景
    public GameObject Panel_BetContainer { get { return mPanel_BetContainer; } }
    //馬匹實體
    public OHorseRaceHorseStatus[] HorseStatus { get { return mHorseStatus; } }
    //相機實體
    public OHorseRaceCameraStatus CameraStatus { get { return mCameraStatus; } }
    //桌面實體
    public OHorseRaceTable GameTable { get { return mGameTable; } }
    //音效實體
    public OHorseRaceAudio AudioDob { get { return mAudioDub; } }
    //遊戲狀態
    public eHorseRaceStatus NowStatus
    {
        get { return mNowStatus; }
        set { mNowStatus = value; }
    }
    //下局遊戲狀態
    public eHorseRaceStatus NextStatus
    {
        get { return mNextStatus; }
        set { mNextStatus = value; }
    }
    //回放資料
    public rHorseRaceRePlayData RePlayData { get { return mRePlayData; } }
    //計算排名資料
    public rHorseRaceRankData RankData { get { return mRankData; } }
    //計算半場開始資料
    public rHorseRaceHalfwayData HalfwayData
    {
        get { return mHalfwayData; }
        set { mHalfwayData = value; }
    }
    //伺服器回傳第1名馬
    public int Rcv_Top { get { return mRcv_Top; } }
    //遊戲開始
    public bool GameStart { get { return mGameStart; } }
    //半場開始
    public bool IsHalfway
    {
        // Reads through mHalfwayData, so this property is only usable after Init has created that
        // object. The setter goes through SetIsHalfway, so clearing the flag also resets every
        // horse's speed.
        get { return mHalfwayData.IsHalfway; }
        set { SetIsHalfway(value); }
    }
    //記錄此局沒有獲得回放資料
    public bool NoReplay { set { mNoReplay = value; } }
    // ------------ 外部呼叫 ------------ //
    //接口初始
    private void Awake()
    {
        // The UI must be set before AudioInit and base.Awake, because both resolve child objects
        // through mTableUI.
        mTableUI = (TUI_HorseRace)GameInfo.UIMgr.GetUI(eUI.HorseRace);
        AudioInit();
        base.Awake();
        // Init yields only at its very end, so StartCoroutine runs its whole body right here in
        // Awake; only the horse Init coroutines and audio loads it starts may finish later.
        StartCoroutine(Init());
    }
    //初始化
    protected override IEnumerator Init()
    {
        // Every loop over horses uses Const_HorseRace.Max_HorseCount, so this array, the rank
        // sprite arrays and the replay arrays must all have that length.
        mHorseStatus = new OHorseRaceHorseStatus[Const_HorseRace.Max_HorseCount];
        mRePlayData = new rHorseRaceRePlayData();
        mRankData = new rHorseRaceRankData();
        mHalfwayData = new rHorseRaceHalfwayData();
        // Audio loading is started without waiting, so clips can arrive after IsInitFinish is set;
        // the TAudio objects already exist from AudioInit, so PlayAudio can run before the clips
        // arrive.
        StartCoroutine(LoadAllAudio());
        for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
        {
            // Horse objects are found by a one-based suffix (L_01, L_02, ...). ID and starting
            // Rank are both index + 1, e.g. index 0 gets ID 1 and rank 1; later code relies on ID
            // - 1 being the array index.
            mHorseStatus[i] = mTableUI.FindChild("Item_HorseRace/LINE/L_0" + (i + 1)).AddComponent<OHorseRaceHorseStatus>();
            mHorseStatus[i].ID = i + 1;
            mHorseStatus[i].Rank = i + 1;
            StartCoroutine(mHorseStatus[i].Init());
            // RankNumber and RankBack are indexed by rank slot, not by horse: slot 0 is the
            // leader's row on the rank panel, and SetRankNum rewrites both sprites whenever the
            // order changes.
            mRankData.RankNumber[i] = mTableUI.FindChild("Panel_HorseRace/UI_06/0" + (i + 1)).GetComponent<UISprite>();
            mRankData.RankBack[i] = mTableUI.FindChild("Panel_HorseRace/UI_06/" + (i + 1)).GetComponent<UISprite>();
        }
        mDoorAni = mTableUI.FindChild("Item_HorseRace/Sance/S08").GetComponent<Animation>();
        // The gate animation stays disabled until StartRun enables and plays it; ResetDoor
        // disables it again for each new round.
        mDoorAni.enabled = false;
        mRankData.RankBase = mTableUI.FindChild("Panel_HorseRace/UI_06");
        mStartNum = mTableUI.FindChild("Panel_HorseRace/UI_05/A01/1").GetComponent<UISprite>();
        mStartNum.enabled = false;
        mCameraStatus = mTableUI.FindChild("Item_HorseRace/Camera").AddComponent<OHorseRaceCameraStatus>();
        mGameTable = mTableUI.FindChild("Panel_HorseRace/UI_01/A01/07").AddComponent<OHorseRaceTable>();
        mAudioDub = mTableUI.FindChild("Panel_HorseRace/AudioContainer/Aud_Base").AddComponent<OHorseRaceAudio>();
        mPanel_BetContainer = mTableUI.FindChild("Panel_HorseRace/BetContainer");
        // The leader-change flash panel sits under the first rank slot and stays hidden until
        // UseChangeTopRank shows it.
        mPanel_ChangeTopRank = mTableUI.FindChild("Panel_HorseRace/UI_06/01/P2");
        mRankData.RankBase.SetActive(false);
        mPanel_ChangeTopRank.SetActive(false);
        SetShader();
        // Set last, so Update and LateUpdate never touch the horse, camera or rank references
        // before they are assigned.
        IsInitFinish = true;
        yield break;
    }
    //音效初始
    private void AudioInit()
    {
        // Background tracks are registered as Music and the rest as Sound. Only the audio objects
        // are created here; LoadAudio assigns their clips later.
        mAud_BetBackground = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_HorseRace/AudioContainer/Aud_BetBackground"), eAudio.Music);
        mAud_StartBackground = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_HorseRace/AudioContainer/Aud_StartBackground"), eAudio.Music);
        mAud_Bet = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_HorseRace/AudioContainer/Aud_Bet"), eAudio.Sound);
        mAud_Ready = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_HorseRace/AudioContainer/Aud_Ready"), eAudio.Sound);
        mAud_Balance = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_HorseRace/AudioContainer/Aud_Balance"), eAudio.Sound);
        mAud_BetTip = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_HorseRace/AudioContainer/Aud_BetTip"), eAudio.Sound);
        mAud_LastTip = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_HorseRace/AudioContainer/Aud_LastTip"), eAudio.Sound);
        mAud_BalanceTip = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_HorseRace/AudioContainer/Aud_BalanceTip"), eAudio.Sound);
        mAud_ButtonTip = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_HorseRace/AudioContainer/Aud_ButtonTip"), eAudio.Sound);
        mAud_UpdateMoney = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_HorseRace/AudioContainer/Aud_UpdateMoney"), eAudio.Sound);
    }
    //載入所有背景音樂
    private IEnumerator LoadAllAudio()
    {
        // One load coroutine is started per name in AudioBackName, and all of them run
        // concurrently.
        for (int i = 0; i < Const_HorseRace.AudioBackName.Length; i++)
            StartCoroutine(LoadAudio("Aud_Background", Const_HorseRace.AudioBackName[i]));
        yield break;
    }
    //載入遊戲音效
    private IEnumerator LoadAudio(string vName, string vAudioName)
    {
        TResObject vObject = new TResObject();
        // Audio files are loaded from the persistent data folder, under the current language path.
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/HorseRace/Audios/";
        // Waits for the load to finish; the result, if any, is left in vObject.Obj.
        yield return StartCoroutine(GameInfo.DataMgr.LoadAudio(vPath, vName, vAudioName, vObject));
        // Each name matches at most one branch. A name that matches none, or a load that leaves
        // Obj null, leaves the clip unchanged. The two background tracks loop; every other sound
        // plays once.
        if (vAudioName == "BetBackground" && vObject.Obj != null)
        {
            mAud_BetBackground.clip = vObject.Obj as AudioClip;
            mAud_BetBackground.playOnAwake = false;
            mAud_BetBackground.loop = true;
        }
        if (vAudioName == "StartBackground" && vObject.Obj != null)
        {
            mAud_StartBackground.clip = vObject.Obj as AudioClip;
            mAud_StartBackground.playOnAwake = false;
            mAud_StartBackground.loop = true;
        }
        if (vAudioName == "Bet" && vObject.Obj != null)
        {
            mAud_Bet.clip = vObject.Obj as AudioClip;
            mAud_Bet.playOnAwake = false;
            mAud_Bet.loop = false;
        }
        if (vAudioName == "Balance" && vObject.Obj != null)
        {
            mAud_Balance.clip = vObject.Obj as AudioClip;
            mAud_Balance.playOnAwake = false;
            mAud_Balance.loop = false;
        }
        if (vAudioName == "Ready" && vObject.Obj != null)
        {
            mAud_Ready.clip = vObject.Obj as AudioClip;
            mAud_Ready.playOnAwake = false;
            mAud_Ready.loop = false;
        }
        if (vAudioName == "Bet_Tip" && vObject.Obj != null)
        {
            mAud_BetTip.clip = vObject.Obj as AudioClip;
            mAud_BetTip.playOnAwake = false;
            mAud_BetTip.loop = false;
        }
        if (vAudioName == "Last_Tip" && vObject.Obj != null)
        {
            mAud_LastTip.clip = vObject.Obj as AudioClip;
            mAud_LastTip.playOnAwake = false;
            mAud_LastTip.loop = false;
        }
        if (vAudioName == "Balance_Tip" && vObject.Obj != null)
        {
            mAud_BalanceTip.clip = vObject.Obj as AudioClip;
            mAud_BalanceTip.playOnAwake = false;
            mAud_BalanceTip.loop = false;
        }
        if (vAudioName == "ButtonTip" && vObject.Obj != null)
        {
            mAud_ButtonTip.clip = vObject.Obj as AudioClip;
            mAud_ButtonTip.playOnAwake = false;
            mAud_ButtonTip.loop = false;
        }
        if (vAudioName == "UpdateMoney" && vObject.Obj != null)
        {
            mAud_UpdateMoney.clip = vObject.Obj as AudioClip;
            mAud_UpdateMoney.playOnAwake = false;
            mAud_UpdateMoney.loop = false;
        }
        // The holder is disposed only after its clip has been handed to the matching audio object.
        vObject.Dispose();
        vObject = null;
    }
    //釋放遊戲音效
    private void OnDestroy()
    {
        // Releases each audio object registered in AudioInit when the game object is destroyed.
        mAud_BetBackground.Free();
        mAud_StartBackground.Free();
        mAud_Bet.Free();
        mAud_Ready.Free();
        mAud_Balance.Free();
        mAud_BetTip.Free();
        mAud_LastTip.Free();
        mAud_BalanceTip.Free();
        mAud_ButtonTip.Free();
        mAud_UpdateMoney.Free();
    }
    //播放遊戲音效
    public void PlayAudio(eHorseRaceAudio vKind)
    {
        // BetStatus, StartStatus and Balance each start one of three mutually exclusive tracks and
        // stop the other two. Every other kind plays a one-shot sound and leaves the current music
        // running; a value matched by no case does nothing.
        switch (vKind)
        {
            case eHorseRaceAudio.BetStatus:
                mAud_BetBackground.Play();
                mAud_StartBackground.Stop();
                mAud_Balance.Stop();
                break;
            case eHorseRaceAudio.StartStatus:
                mAud_BetBackground.Stop();
                mAud_StartBackground.Play();
                mAud_Balance.Stop();
                break;
            case eHorseRaceAudio.Bet:
                mAud_Bet.Play();
                break;
            case eHorseRaceAudio.Ready:
                mAud_Ready.Play();
                break;
            case eHorseRaceAudio.Balance:
                mAud_BetBackground.Stop();
                mAud_StartBackground.Stop();
                mAud_Balance.Play();
                break;
            case eHorseRaceAudio.BetTip:
                mAud_BetTip.Play();
                break;
            case eHorseRaceAudio.LastTip:
                mAud_LastTip.Play();
                break;
            case eHorseRaceAudio.BalanceTip:
                mAud_BalanceTip.Play();
                break;
            case eHorseRaceAudio.ButtonTip:
                mAud_ButtonTip.Play();
                break;
            case eHorseRaceAudio.UpdateMoney:
                mAud_UpdateMoney.Play();
                break;
        }
    }
    //遊戲更新移動設置區
    private void LateUpdate()
    {
        // Runs after all Update calls in the frame, so the camera reads mCameraLookAt as SortRank
        // left it this frame.
        if (!IsInitFinish)
            return;
        // While mChangeLookSpeed is set, ChangeLookSpeed ramps the camera speed instead of
        // snapping it to the new leader's speed. Time is still copied every frame, so the camera's
        // track position follows the leader at once.
        if (!mChangeLookSpeed)
            mCameraStatus.AniSpeed = mHorseStatus[mCameraLookAt].AniSpeed;
        mCameraStatus.AniTime = mHorseStatus[mCameraLookAt].AniTime;
        // mCameraLookAt is a zero-based horse index (leader ID - 1). It starts at 0, so the first
        // horse is followed until SortRank picks a leader.
        mCameraStatus.SetCameraPos(mHorseStatus[mCameraLookAt].AniTime, mHorseStatus[mCameraLookAt].AniSpeed, mHorseStatus[mCameraLookAt].MoveHorse);
    }
    //遊戲更新
    private void Update()
    {
        // The base update runs even before initialization has finished; only this class's own
        // per-frame work waits for IsInitFinish.
        base.Update();
        if (!IsInitFinish)
            return;
        // SortRank runs before CheckUseRePlay, so a replay that starts this frame overwrites any
        // rank change made just before it.
        SortRank();
        UpdateStartTimer();
        CheckUseRePlay();
        UseChangeTopRank();
        ChangeLookSpeed();
    }
    //改變TopRank
    private void UseChangeTopRank()
    {
        // Shows the flash panel for 0.5 s after a leader change. A further change during the flash
        // only sets the flag again and does not restart the timer.
        if (!mChangeTopRank)
            return;
        if (!mPanel_ChangeTopRank.activeSelf)
            mPanel_ChangeTopRank.SetActive(true);
        mChangeRankTimer -= Time.deltaTime;
        if (mChangeRankTimer <= 0.0f)
        {
            mChangeRankTimer = 0.5f;
            mPanel_ChangeTopRank.SetActive(false);
            mChangeTopRank = false;
        }
    }
    //檢查是否所有馬匹都停止
    private bool CheckAllRunEnd()
    {
        if (mNowStatus != eHorseRaceStatus.START)
            return false;
        for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
        {
            if (!mHorseStatus[i].RunEnd)
                return false;
        }
        return true;
    }
    //執行伺服器狀態訊息
    public void Rcv_Status(ByteArrayBuffer vMsg)
    {
        // Two bytes are read: the current and the next status, each cast directly to the enum.
        byte vNowStatus = vMsg.ReadByte();
        byte vNextStatus = vMsg.ReadByte();
        mNowStatus = (eHorseRaceStatus)vNowStatus;
        mNextStatus = (eHorseRaceStatus)vNextStatus;
        // NONE hides betting. READY resets the round and requests the race history. BET shows the
        // betting panel and starts the betting sounds. START begins the countdown. END shows the
        // balance screen.
        switch (mNowStatus)
        {
            case eHorseRaceStatus.NONE:
                ShowBetContainer(false);
                break;
            case eHorseRaceStatus.READY:
                ShowBetContainer(false);
                mGameTable.ShowBalanceTable(false);
                DoNewGame();
                SendGetLotteryRecord();
                break;
            case eHorseRaceStatus.BET:
                if (GameInfo.DebugMgr != null)
                    GameInfo.DebugMgr.ClearMsg();
                // Shows the auto-bet background when auto betting is allowed but not switched on.
                if(mGameTable.CanAuto&&!mGameTable.AutoMode)
                    mGameTable.SetAutoBetBackGround(1);
                // Counts betting phases. At END, once five or more have been counted, the counter
                // is reset and unused assets are unloaded, so unloading happens about every fifth
                // round.
                mGameTime++;
                ShowBetContainer(true);
                mGameTable.ShowTable(true);
                mGameTable.NowStatus = mNowStatus;
                PlayAudio(eHorseRaceAudio.BetStatus);
                PlayAudio(eHorseRaceAudio.BetTip);
                break;
            case eHorseRaceStatus.START:
                DoStart();
                mGameTable.CheckBetData();
                break;
            case eHorseRaceStatus.END:
                // A client waiting for a new game skips the whole balance display. DoNewGame
                // clears WaitNewGame at the next READY.
                if (UI.WaitNewGame)
                    return;
                PlayAudio(eHorseRaceAudio.Balance);
                PlayAudio(eHorseRaceAudio.BalanceTip);
                mGameTable.ShowBalanceTable(true);
                mGameTable.UpdateJpMoney();
                mGameTable.ShowTable(false);
                mGameTable.Panel_Replay.SetActive(false);
                if (mGameTime >= 5)
                {
                    mGameTime = 0;
                    Resources.UnloadUnusedAssets();
                }
                break;
        }
    }
    //執行伺服器同步資料
    public void Rcv_UpdateData(ByteArrayBuffer vMsg)
    {
        // The first byte selects the payload layout; a type matched by no case reads nothing
        // further.
        byte vType = vMsg.ReadByte();
        switch ((eHorseRaceStatus)vType)
        {
            case eHorseRaceStatus.READY:
                // READY payload: Max_HorseCount bytes of horse numbers, then Max_BetSelect ushorts
                // of odds stored in tenths, e.g. 25 becomes 2.5.
                rHorseRaceData tData = new rHorseRaceData();
                for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
                    tData.HorseNum[i] = vMsg.ReadByte();
                for (int i = 0; i < Const_HorseRace.Max_BetSelect; i++)
                    tData.Rate[i] = vMsg.ReadUShort() / 10.0f;
                mGameTable.SetBetData(tData);
                break;
            case eHorseRaceStatus.START:
                byte[] tRank = new byte[Const_HorseRace.Max_HorseCount];
                ushort[] tSpeed = new ushort[Const_HorseRace.Max_HorseCount];
                byte[] tCardNum = new byte[Const_HorseRace.Max_HorseCount];
                // START payload, read in this exact order: an int coin balance, Max_HorseCount
                // bytes of horse IDs in finishing order (first is the winner), Max_HorseCount
                // ushort speeds, then Max_HorseCount card bytes.
                int tNowCoin = 0;
                tNowCoin = vMsg.ReadInt();
                for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
                {
                    tRank[i] = vMsg.ReadByte();
                    if(GameInfo.DebugMgr != null)
                        GameInfo.DebugMgr.AddMsg("第" + (i+1) + "名" + tRank[i]);
                }     
                for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
                    tSpeed[i] = vMsg.ReadUShort();
                for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
                    tCardNum[i] = vMsg.ReadByte();
                // SetHorseRank must run first, because SetHorseSpeedID finds each horse by the
                // Rcv_Rank it sets.
                SetHorseRank(tRank);
                SetHorseSpeedID(tSpeed);
                // The IDs of the first two finishers go to the balance data.
                mGameTable.SetBalanceData(tRank[0], tRank[1]);
                mGameTable.SetHorseCardNum(tCardNum);
                mGameTable.PlayerCoin = tNowCoin;
                break;
            case eHorseRaceStatus.END:
                // The END payload is left in the buffer for the table's coroutine to read.
                StartCoroutine(mGameTable.SetBalaceWinData(vMsg));
                break;
        }
    }
    //檢查是否需要結算
    public bool CheckCanBalance()
    {
        // Balance is refused when this round has no replay data or when the client is still
        // waiting for a new game.
        if (mNoReplay)
            return false;
        if (UI.WaitNewGame)
            return false;
        return true;
    }
    //設置第幾名馬匹
    public void SetHorseRank(byte[] vRank)
    {
        // vRank holds horse IDs in finishing order. For {3, 1, ...}, horse 3 gets Rcv_Rank 1,
        // horse 1 gets Rcv_Rank 2, and mRcv_Top becomes 2 (the zero-based index of the winner). An
        // ID that matches no horse is skipped.
        mRcv_Top = vRank[0] - 1;
        for(int i=0;i<vRank.Length;i++)
        {
            for (int j = 0; j < Const_HorseRace.Max_HorseCount; j++)
            {
                if (vRank[i] == mHorseStatus[j].ID)
                {
                    mHorseStatus[j].Rcv_Rank = (byte)(i + 1);
                    break;
                }
            }
        }
    }
    //設置馬匹速度編號
    public void SetHorseSpeedID(ushort[] vSpeed)
    {
        // vSpeed is indexed by finishing position: vSpeed[0] goes to the horse with Rcv_Rank 1,
        // vSpeed[1] to Rcv_Rank 2, and so on. A position held by no horse is skipped.
        for (int i = 0; i < vSpeed.Length; i++)
        {
            for (int j = 0; j < Const_HorseRace.Max_HorseCount; j++)
            {
                if (mHorseStatus[j].Rcv_Rank == (i + 1))
                {
                    mHorseStatus[j].SpeedID = vSpeed[i];
                    break;
                }
            }
        }
    }
    //檢查是否在遊戲中
    protected override bool CheckIsInGame()
    {
        // Returns true unconditionally, so the base class always treats this table as in game.
        return true;
    }
    //檢查是否能操作中
    protected override bool CheckCanAction()
    {
        return true;
    }
    //檢查能否點擊換幣
    protected override bool CheckCanChangeCoin()
    {
        return true;
    }
    //開啟新遊戲
    protected override void DoNewGame()
    {
        // Clears the round flags first, so SortRank, CheckUseRePlay and StartRun act afresh once
        // the next countdown finishes.
        mGameStart = false;
        mDoRePlay = false;
        mRePlayData.SaveReplay = false;
        // Restores the replay countdown, which CheckUseRePlay runs down once the race has ended.
        mStartRePlayTimer = Const_HorseRace.RePlaySetTime;
        mRankData.RankBase.SetActive(false);
        for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
            mHorseStatus[i].Reset();
        mCameraStatus.Reset();
        mGameTable.DoNewGame();
        mAudioDub.Reset();
        mNoReplay = false;
        mRcv_Top = 0;
        ResetDoor();
        // DoStartRun tweens the start number to 1.6x scale and zero alpha, so both are restored
        // here for the next countdown.
        mStartNum.transform.localScale = Vector3.one;
        mStartNum.alpha = 1.0f;
        // Goes through the IsHalfway setter, so a round that was joined halfway also gets its
        // horse speeds reset.
        if (IsHalfway)
            IsHalfway = false;
        // A client that joined mid-round stops waiting here and has its mask hidden with no delay.
        if (UI.WaitNewGame)
        {
            UI.WaitNewGame = false;
            StartCoroutine(UI.HideMask(0.0f));
        }
    }
    //進行下注倒數
    protected override void DoBetTimeReciprocal()
    {
    }
    //延遲下注送出事件
    protected override void DoSendBetDelay()
    {
    }
    //牌面顯示
    protected override void DoDealDisplay()
    {
    }
    //計算籌碼更新
    protected override void DoChipUpdate()
    {
    }
    //舞台演出動作
    protected override void DoStageAction()
    {
    }
    //清除下注數值
    protected override void DoClearBetData(object vValue = null)
    {
    }
    //設置前一局下注資料
    protected override void DoSetBeforeBetData()
    {
    }
    //繼續上局下注
    protected override void DoContinueBet(object vValue = null)
    {
    }
    //增減下注值
    protected override void DoChipBet(object vValue = null)
    {
    }
    //請求遊戲資料
    public override void DoInto(object vValue = null)
    {
    }
    //請求點擊換幣
    public override void DoChangeCoin(object vValue = null)
    {
        // Changing coin is only a request; the new balance arrives later through DoSetCoinData.
        Send_ChangeCoin();
    }
    //執行伺服器回應，玩家目前金額
    public override void DoSetCoinData(object vValue = null)
    {
        // vValue must be a ByteArrayBuffer, or the cast throws. A kind byte and an int coin are
        // always read, but only kind 0 updates both the shown balance and the temporary balance.
        ByteArrayBuffer vMsg = (ByteArrayBuffer)vValue;
        byte vKind = vMsg.ReadByte();
        int vCoin = vMsg.ReadInt();
        if (vKind == 0)
        {
            mGameTable.PlayerCoin = vCoin;
            mGameTable.TmpPlayerCoin = vCoin;
        }
    }
    //送出下注
    protected override void Send_Bet(object iObject = null)
    {

    }
    //送出取消下注
    protected override void Send_ClearBet()
    {

    }
    //送出繼續上局下注
    protected override void Send_ContinueBet()
    {

    }
    //送出離開遊戲
    protected override void Send_Quit()
    {
            // The payload is the seat ID then the table ID, sent as a leave action.
            ByteArrayBuffer sMsg = new ByteArrayBuffer();
            sMsg.WriteByte(UI.SeatID);
            sMsg.WriteByte(UI.TableID);
            GameInfo.NetMgr.SendMessage((byte)eMahjongFish.Game_Fish, (byte)eRcvAct.Leave, sMsg);
    }
    //送出更換當前籌碼
    public override void Send_ChangeCoin()
    {
        // Same seat-then-table payload as leaving, sent as a change-coin action.
        ByteArrayBuffer sMsg = new ByteArrayBuffer();
        sMsg.WriteByte(UI.SeatID);
        sMsg.WriteByte(UI.TableID);
        GameInfo.NetMgr.SendMessage((byte)eMahjongFish.Game_Fish, (byte)eRcvAct.ChangeCoin, sMsg);
    }
    //執行伺服器回應，其他玩家資料
    public override void Rcv_OtherPlayer(ByteArrayBuffer vMsg) { }
    //執行伺服器回應下注結果
    public override void Rcv_BetResult(ByteArrayBuffer vMsg)
    {
        // Error 0 passes the rest of the buffer to the table. Error 7 leaves the table's bet data
        // as it is, and any other code resets it.
        byte vError = vMsg.ReadByte();
        if (vError == 0)
            mGameTable.Rcv_BetResult(vMsg);
        else if (vError != 7)
            mGameTable.DoResetBetData();
    }
    //執行伺服器回應玩家離開
    public override void Rcv_PlayerLeave(ByteArrayBuffer vMsg) { }
    //執行伺服器結算遊戲
    public override void Rcv_Clearing(ByteArrayBuffer vMsg) { }
    //釋放
    protected override void Free() { }
    //請求賽馬歷史紀錄
    public void SendGetLotteryRecord()
    {
        // The history request carries only the table ID.
        ByteArrayBuffer sMsg = new ByteArrayBuffer();
        sMsg.WriteByte(UI.TableID);
        GameInfo.NetMgr.SendMessage((byte)eMahjongFish.Game_Fish, (byte)eRcvAct.GetLotteryRecord, sMsg);
    }
    // ------------ 內部呼叫 ------------ //
    //設置Shader屬性
    private void SetShader()
    {

    }
    //取得GameUI
    private TUI_HorseRace GetUI()
    {
        // mTableUI is assigned in Awake, so this cast is valid from then on.
        return (TUI_HorseRace)mTableUI;
    }
    //開始賽馬
    private void StartRun()
    {
        // The guard stops a second call in the same round from restarting the horses. Each horse
        // is reset to rank index + 1 with animation time 0 before the race begins.
        if (mGameStart)
            return;
        mDoorAni.enabled = true;
        mDoorAni.Play();
        for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
        {
            mHorseStatus[i].StartRun();
            mHorseStatus[i].Rank = i + 1;
            mHorseStatus[i].AniTime = 0.0f;
        }
        mAudioDub.AudioStatus = eHorseRaceAudioStatus.StartRun;
        mGameStart = true;
    }
    //取得隨機的馬匹速度編號
    private int GetRamdomSpeedID()
    {
        return Random.Range(1, GameInfo.DataMgr.Data_HorseRacingSpeed.Count);
    }
    //檢查是否執行重播動作
    private void CheckUseRePlay()
    {
        // A replay is considered only after the race has started, while no replay is running,
        // outside a halfway join, and only while every horse's animation time is exactly 0. Then
        // RePlaySetTime counts down; at expiry, the replay runs unless this round is marked
        // NoReplay.
        if (!mGameStart)
            return;
        if (mDoRePlay)
            return;
        if (mHalfwayData.IsHalfway)
            return;
        for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
        {
            if (mHorseStatus[i].AniTime != 0.0f)
                return;
        }
        mStartRePlayTimer -= Time.deltaTime;
        if (mStartRePlayTimer <= 0.0f && !mNoReplay)
        {
            mDoRePlay = true;
            DoRePlay();
        }
    }
    //檢查是否全部馬匹都停止
    private bool CheckAllFinish()
    {
        // True only when every horse reports RunEnd; SortRank stops re-sorting from then on.
        for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
        {
            if (!mHorseStatus[i].RunEnd)
                return false;
        }
        return true;
    }
    //檢查是否需要排序第幾名
    private bool CheckNeedSortRank(int vRankIndex)
    {
        // Finds the horse currently holding rank vRankIndex + 1. Returns false, freezing that
        // rank, once its time reaches CheckRunEndTime or while its time is exactly 0. Returns true
        // if no horse holds that rank.
        for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
        {
            if (mHorseStatus[i].Rank == (vRankIndex + 1))
            {
                if ((mHorseStatus[i].AniTime >= Const_HorseRace.CheckRunEndTime) || (mHorseStatus[i].AniTime == 0.0f))
                    return false;
            }
        }
        return true;
    }
    //重新排序第幾名
    private void SortRank()
    {
        if (!mGameStart)
            return;
        if (mHalfwayData.IsHalfway)
            return;
        if (CheckAllFinish())
            return;
        // Re-sorting is throttled to once per UpdateRankTime seconds.
        if (mUpdateRankTimer > 0.0f)
        {
            mUpdateRankTimer -= Time.deltaTime;
            return;
        }
        mUpdateRankTimer = Const_HorseRace.UpdateRankTime;
        int tTmpRank = 0;
        // Index a is both the rank slot checked by CheckNeedSortRank and the horse whose rank may
        // move. Each horse swaps with the first horse it has passed, so it climbs at most one swap
        // per pass. Example: horse A at rank 3 with time 0.5 and horse B at rank 2 with time 0.4
        // swap, giving A rank 2 and B rank 3. Swapping keeps the ranks a permutation.
        for (int a = 0; a < mHorseStatus.Length; a++)
        {
            if (!CheckNeedSortRank(a))
                continue;
            for (int i = 0; i < mHorseStatus.Length; i++)
            {
                if (a == i)
                    continue;
                if ((mHorseStatus[a].AniTime > mHorseStatus[i].AniTime) && mHorseStatus[a].Rank > mHorseStatus[i].Rank)
                {
                    tTmpRank = mHorseStatus[a].Rank;
                    mHorseStatus[a].Rank = mHorseStatus[i].Rank;
                    mHorseStatus[i].Rank = tTmpRank;
                    break;
                }
            }
        }
        // Rebuilds Rank so that Rank[i] is the ID of the horse at rank i + 1, and refreshes that
        // slot's sprites.
        for (int i = 0; i < mRankData.Rank.Length; i++)
        {
            for (int j = 0; j < mHorseStatus.Length; j++)
            {
                if (mHorseStatus[j].Rank == (i + 1))
                {
                    mRankData.Rank[i] = mHorseStatus[j].ID;
                    SetRankNum(mRankData.Rank[i], i);
                    break;
                }
            }
        }
        // mNowLookHorse is the leader's zero-based index. A change starts both the camera speed
        // ramp and the top-rank flash.
        if (mNowLookHorse != (mRankData.Rank[0] - 1))
        {
            mNowLookHorse = mRankData.Rank[0] - 1;
            mChangeLookSpeed = true;
            mChangeTopRank = true;
        }
        mCameraLookAt = mRankData.Rank[0] - 1;
        // Once the leader's time reaches SaveRePlayDataTime, IDs, speeds and times are snapshotted
        // in current rank order. This happens once per round, because SaveReplay is cleared in
        // DoNewGame. Rank[i] - 1 is the array index, since IDs are index + 1.
        if (HorseStatus[mCameraLookAt].AniTime >= Const_HorseRace.SaveRePlayDataTime && !mRePlayData.SaveReplay)
        {
            mRePlayData.SaveReplay = true;
            for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
            {
                int tID = mRankData.Rank[i] - 1;
                mRePlayData.ID[i] = tID + 1;
                mRePlayData.HorseSpeed[i] = HorseStatus[tID].AniSpeed;
                mRePlayData.HorseTime[i] = HorseStatus[tID].AniTime;
                mRePlayData.Rank[i] = mRankData.Rank[i];
            }
        }
    }
    //取得伺服器第幾名馬匹的ID
    private int GetHorseRankID(int vRank)
    {
        // Maps a server finishing position to a horse ID. Returns 0 when no horse holds that
        // position, e.g. before the START data has arrived.
        for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
        {
            if (mHorseStatus[i].Rcv_Rank == vRank)
                return mHorseStatus[i].ID;
        }
        return 0;
    }
    //設置第幾名ID及背景顏色
    private void SetRankNum(int vIndex, int vRank)
    {
        // vIndex is a horse ID (1-based) and vRank a zero-based slot. Once CheckIsFinish holds,
        // the slot shows the server's result for that position instead of the live order. Example:
        // horse 4 still running in slot 0 gets "UIH_N2_4" and "UIH_H4".
        int tID = 0;
        if (CheckIsFinish(vIndex))
            tID = GetHorseRankID(vRank + 1);
        else
            tID = vIndex;
        string tNumSpriteName = string.Empty;
        if (vRank == 0)
            tNumSpriteName = "UIH_N2_" + tID;
        else if (vRank == 1)
            tNumSpriteName = "UIH_N3_" + tID;
        else
            tNumSpriteName = "UIH_N4_" + tID;
        mRankData.RankNumber[vRank].spriteName = tNumSpriteName;
        mRankData.RankBack[vRank].spriteName = "UIH_H" + tID;
    }
    //檢查是否抵達終點
    private bool CheckIsFinish(int vHorseID)
    {
        // True when the camera has been stopped, when the horse has ended its run, or while its
        // time is exactly 0; vHorseID - 1 must be a valid index.
        if (mCameraStatus.StopFlag)
            return true;
        if (mHorseStatus[vHorseID-1].RunEnd)
            return true;
        if (mHorseStatus[vHorseID - 1].AniTime == 0.0f)
            return true;
        return false;
    }
    //更新開始計時器，計算數字是否需要顯示Go
    private void UpdateStartTimer()
    {
        // mStartTimer starts at 4.9. While it is above 2, the number shown is its integer part
        // minus 1: 4.5 gives UIH_N1_3, 3.5 gives UIH_N1_2, 2.5 gives UIH_N1_1.
        if (!mUseStartTimer)
            return;
        mStartTimer -= Time.deltaTime;
        if (mStartTimer > 2.0f)
        {
            // The sprite is rewritten and resized only when the digit changes, not every frame.
            if (mStartNum.spriteName != "UIH_N1_" + ((int)mStartTimer - 1))
            {
                mStartNum.spriteName = "UIH_N1_" + ((int)mStartTimer - 1);
                mStartNum.MakePixelPerfect();
            }
                
        }
        else if (mStartTimer > 0.0f)
        {
            // The sprite check makes DoStartRun fire once, since DoStartRun itself sets the GO
            // sprite.
            if (mStartNum.spriteName != "UIH_N1_GO")
                DoStartRun();
        }
        else
        {
            // At zero, the countdown ends: the number is hidden and the rank panel appears.
            mUseStartTimer = false;
            mStartNum.enabled = false;
            mRankData.RankBase.SetActive(true);
        }
    }
    //開始馬匹移動
    private void DoStartRun()
    {
        // Switches to the race music, shows GO and starts the horses. It then scales and fades the
        // number over 2 s, which is why DoNewGame restores its scale and alpha.
        PlayAudio(eHorseRaceAudio.StartStatus);
        mStartNum.spriteName = "UIH_N1_GO";
        mStartNum.MakePixelPerfect();
        StartRun();
        TweenScale.Begin(mStartNum.gameObject, 2.0f, new Vector3(1.6f, 1.6f, 1.6f));
        TweenAlpha.Begin(mStartNum.gameObject, 2.0f, 0.0f);
        // The bonus display is updated only when every horse's BonusNumber is nonzero.
        if (CheckNeedUpdateBonusNum())
            mGameTable.StartUpdateBonusNum = true;
    }
    //檢查是否需要更新彩池
    private bool CheckNeedUpdateBonusNum()
    {
        for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
        {
            if (mGameTable.BonusNumber[i] == 0)
                return false;
        }
        return true;
    }
    //慢慢改變相機速度
    private void ChangeLookSpeed()
    {
        if (!mChangeLookSpeed)
            return;
        // Raises the camera speed by one unit per second until it reaches the leader's speed. If
        // the leader is slower than the camera, the check passes after the first frame and the
        // ramp ends there.
        mCameraStatus.AniSpeed += Time.deltaTime;
        if (mCameraStatus.AniSpeed >= mHorseStatus[mCameraLookAt].AniSpeed)
            mChangeLookSpeed = false;
    }
    //開始重播
    public void DoRePlay()
    {
        // All horses are stopped before the snapshot from SortRank is restored, so the replay
        // starts from the saved times.
        for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
            mHorseStatus[i].Stop();
        for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
        {
            for (int j = 0; j < Const_HorseRace.Max_HorseCount; j++)
            {
                if (mRePlayData.ID[i] == mHorseStatus[j].ID)
                {
                    // Each saved horse is restored at a quarter of its saved speed, so the replay
                    // plays slower than the race.
                    mHorseStatus[j].AniSpeed = mRePlayData.HorseSpeed[i]/4.0f;
                    mHorseStatus[j].AniTime = mRePlayData.HorseTime[i];
                    break;
                }
            }
            for (int j = 0; j < Const_HorseRace.Max_HorseCount; j++)
            {
                // The horse at array index Rank[i] - 1 is the one with that ID, because IDs are
                // index + 1; it gets the rank it held in the snapshot.
                if (j == (mRePlayData.Rank[i]-1))
                {
                    mHorseStatus[j].Rank = (i + 1);
                    break;
                }
            }
        }
        for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
        {
            mHorseStatus[i].GoPlay();
            mRankData.Rank[i] = mRePlayData.Rank[i];
            SetRankNum(mRePlayData.Rank[i], i);
        }
        mCameraStatus.DoRePlay();
        mGameTable.Panel_Replay.SetActive(true);
        mAudioDub.AudioStatus = eHorseRaceAudioStatus.Replay;
    }
    //終止馬匹移動
    public void DoStop()
    {
        // Setting StopFlag makes CheckIsFinish true for every horse, so the rank panel then shows
        // the server's result.
        mCameraStatus.DoStop();
        mCameraStatus.StopFlag = true;
        for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
            mHorseStatus[i].Stop();
    }
    //顯示下注背景
    public void ShowBetContainer(bool vShow)
    {
        // Both panels slide over 0.2 s: in to their betting positions, or out to x = 2000 with
        // their y unchanged.
        if(vShow)
        {    
            TweenPosition.Begin(UI.Panel_PokerBet, 0.2f, new Vector3(-20f, 0f, 0f));
            TweenPosition.Begin(mPanel_BetContainer, 0.2f, new Vector3(200f, -270f, 0f));
        }
        else
        {            
            TweenPosition.Begin(UI.Panel_PokerBet, 0.2f, new Vector3(2000f, 0f, 0f));
            TweenPosition.Begin(mPanel_BetContainer, 0.2f, new Vector3(2000f, -270f, 0f));
        }
    }
    //關閉馬匹出發門
    private void ResetDoor()
    {
        // Each gate child is turned back to zero rotation and the S08_A clip is rewound. The
        // animation is then disabled, so the gate stays closed until StartRun plays it again.
        GameObject tChange = null;
        for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
        {
            tChange = mTableUI.FindChild("Item_HorseRace/Sance/S08/S08_B00/S08_B0" + (i + 1));
            tChange.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
            tChange = null;
        }
        mDoorAni["S08_A"].time = 0.0f;
        mDoorAni.enabled = false;
    }
    // ------------ 內部呼叫 ------------ //
    // ------------ 外部呼叫 ------------ //
    //收到請求取消下注
    public void Rcv_ClearBet(ByteArrayBuffer vMsg)
    {
        // Only error 0 cancels the table's bets; any other code changes nothing.
        byte tError = vMsg.ReadByte();
        if (tError == 0)
            mGameTable.DoCancelBet();
    }
    //收到請求延續下注
    public void Rcv_ContinueBet(ByteArrayBuffer vMsg)
    {
        // Error 0 hands the rest of the buffer to the table; any other code is only logged when a
        // debug manager exists.
        byte tError = vMsg.ReadByte();
        if (tError == 0)
            mGameTable.DoContinueBet(vMsg);
        else
        {
            if(GameInfo.DebugMgr != null)
                GameInfo.DebugMgr.AddMsg("收到延續下注err = " + tError);
        }
    }
    //執行遊戲開始動作
    public void DoStart()
    {
        ShowBetContainer(false);
        mGameTable.ShowTable(false);
        // The initial number sprite is replaced on the first countdown frame by the digit that
        // UpdateStartTimer derives from mStartTimer.
        mStartNum.spriteName = "UIH_N1_5";
        mStartNum.enabled = true;
        mStartNum.gameObject.SetActive(true);
        mUseStartTimer = true;
        mStartTimer = 4.9f;
        mAudioDub.SetAudioRandom();
        PlayAudio(eHorseRaceAudio.Ready);
        // If the round's result has not been received, the player's coin display is reset.
        if(!mGameTable.Rcv_Result)
            mGameTable.ResetPlayerCoin();
    }
    //執行半場開始動作
    public void DoHalfwayStart(float vOverTime)
    {
        // Used when joining a race already in progress: the countdown is skipped and the horses
        // start at once.
        ShowBetContainer(false);
        mGameTable.ShowTable(false);
        mAudioDub.SetAudioRandom();
        // Setting IsHalfway makes SortRank and CheckUseRePlay skip their work, so the live re-sort
        // and the replay do not run for this round.
        mHalfwayData.IsHalfway = true;
        mHalfwayData.TrueTime = vOverTime;
        DoStartRun();
        mAudioDub.SetAudioRandom();
        mRankData.RankBase.SetActive(true);
        // Balance IDs come from the server finishing positions stored in Rcv_Rank; each is 0 if
        // that data has not arrived.
        mGameTable.SetBalanceData((byte)GetHorseRankID(1), (byte)GetHorseRankID(2));
    }
    //設置結算編號
    public void SetBalanceData()
    {
        // Same derivation as in DoHalfwayStart: the first and second finishers' IDs from Rcv_Rank,
        // or 0 when unknown.
        mGameTable.SetBalanceData((byte)GetHorseRankID(1), (byte)GetHorseRankID(2));
    }
    private void SetIsHalfway(bool vBool)
    {
        // Setting true only raises the flag. Clearing it also resets every horse's speed.
        mHalfwayData.IsHalfway = vBool;
        if (!vBool)
        {
            for (int i = 0; i < Const_HorseRace.Max_HorseCount; i++)
                mHorseStatus[i].ResetSpeed();
        }
    }
    // ------------ 外部呼叫 ------------ //
}
