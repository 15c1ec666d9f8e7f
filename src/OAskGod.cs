/*
 * Runs a table mini-game round by round on a single Unity component. Awake loads the audio and
 * Init finds the widgets and wires the buttons. A button click or auto play sends a network
 * message carrying the table ID. Rcv_Start stores the prize kind and money and sets mStatusKind to
 * 1. From there Update walks a timed step machine through the start animation, the prize animation
 * and the result, then resends a request at step 4 until Rcv_DoChangePrize moves it to step 5.
 * Step 6 applies the received coins and then either shows the buttons or continues auto play.
 * mStatusKind, mChangeStatusTimer, mRcv_Prize, mLastResult and mAutoMode are shared by all of
 * these paths.
 */
using System.Collections;
using LanmeLor.Memory;
using UnityEngine;

public class OAskGod : OBaseTableGame {
    public OAskGod() {
    }

    /// <summary>
    /// Set by DoStartAuto and cleared by cancel, by reply errors and by the auto-stop checks. While
    /// it is true, step 6 calls Button_Continue instead of waiting for a click.
    /// </summary>
    private bool mAutoMode;

    /// <summary>
    /// Set by Rcv_DoChangePrize when the round finished with the Lottory option, or on a Bonus with
    /// the Bonuslimit option. The next Button_Start or Button_Continue in auto mode then stops auto
    /// play.
    /// </summary>
    private bool mReadyEdnAuto;

    /// <summary>
    /// Round-finished flag from the last prize reply; it starts true so the first round is charged.
    /// While it is false, Rcv_Start deducts no buy money and the coin checks in CheckAutoStop and
    /// DoStartAuto are skipped.
    /// </summary>
    private bool mLastResult = true;

    /// <summary>
    /// Consecutive count. It is read from the prize reply or from the manager's GetCount, and it is
    /// passed to the award list and prize list.
    /// </summary>
    private byte mContinueCount;

    /// <summary>
    /// Step of the sequence run by CheckKind: 0 is idle and 1 to 6 are the timed steps.
    /// </summary>
    private byte mStatusKind;

    /// <summary>
    /// Prize money read in Rcv_Start. Rcv_DoChangePrize shows it in the bonus panel and adds it to
    /// mTotalMoney.
    /// </summary>
    private int mRcv_PrizeMoney;

    /// <summary>
    /// Coins from the prize reply, held back until step 6. This keeps the coin label from changing
    /// before the animations finish.
    /// </summary>
    private int mRcv_PlayerCoin;

    /// <summary>
    /// Auto rounds left. It starts at CycleTime and drops by one on each charged start;
    /// CheckAutoStop ends auto play at zero or below when Cyclelimit is on.
    /// </summary>
    private int mAutoCount;

    /// <summary>
    /// Winnings summed over the round. It is seeded in Init, shown and reset at step 5 only when
    /// the round finished.
    /// </summary>
    private int mTotalMoney;

    /// <summary>
    /// Seconds until the next step. Each step assigns a fresh value, so any overshoot below zero is
    /// dropped.
    /// </summary>
    private float mChangeStatusTimer;

    private ePrizeKind mRcv_Prize;

    private UILabel mPlayerCoin;

    private rAnimationBase mAskGodAni;

    private rWinCount mWinCount;

    private OUINum mBonusMoney;

    private OUINum mTotalBonusMoney;

    private TAskGodtAutoStop mAskGodAutoStop;

    /// <summary>
    /// Result overlays looked up by the child names W00 upward. PlayResultAni indexes slots 1 to 6,
    /// so the array needs at least seven entries.
    /// </summary>
    private GameObject[] mTotalResult;

    private GameObject mStartAni;

    private GameObject mPanel_Button;

    private GameObject mBtn_CancelAuto;

    private GameObject mBtn_Continue;

    private GameObject mPanel_Bonus;

    private GameObject mPanel_AwardList;

    private GameObject mPanel_PlayContent;

    private GameObject mPanel_BonusTotalMoney;

    private UISprite mSp_PlayComment;

    private UISprite mSp_PrizeComment;

    private UILabel mLbl_JP;

    private TAudio mAud_Background1;

    private TAudio mAud_Start;

    private TAudio mAud_Switch;

    private TAudio mAud_Bua1;

    private TAudio mAud_Bua2;

    private TAudio mAud_Win;

    private TAudio mAud_Lose;

    private TAudio mAud_GetMoney;

    public TUI_AskGod UI {
        get { return this.GetUI(); }
    }

    public TAskGodtAutoStop AskGodAutoStop {
        get { return this.mAskGodAutoStop; }
        set { this.mAskGodAutoStop = value; }
    }

    public ePrizeKind Rcv_Prize {
        get { return this.mRcv_Prize; }
        set { this.mRcv_Prize = value; }
    }

    public int PlayerCoin {
        // The label text is the only store of the coin amount. Reads parse it back, so every coin
        // change in Rcv_Start goes through the label.
        get { return this.mPlayerCoin.text.ToInt(); }

        set {
            this.SetPlayerCoin(value);
        }
    }

    public int ContinueCount {
        get { return this.mContinueCount; }
    }

    public ulong JP {
        set {
            this.SetJP(value);
        }
    }

    public byte StatusKind {
        get { return this.mStatusKind; }
    }

    /// <summary>
    /// Unity calls this on start-up. mTotalResult and the audio entries must exist before Init
    /// fills them in and before the clip loads assign to them.
    /// </summary>
    private void Awake() {
        // mTotalResult and the UI lookup must exist before Init runs, since Init fills the array
        // and finds every widget through mTableUI.
        base.Awake();
        this.mTableUI = (TUI_AskGod)GameInfo.UIMgr.GetUI(eUI.AskGod);
        this.mTotalResult = new GameObject[Const_AskGod.ReslutCount];
        // AudioInit has to run before Init starts LoadAllAudio. Each finished load writes its clip
        // into a TAudio made here.
        this.AudioInit();
        base.StartCoroutine(this.Init());
    }

    private void Update() {
        // Advances the step machine once per frame. Nothing happens while the step is 0.
        this.CheckKind();
    }

    private void AudioInit() {
        this.mAud_Background1 = GameInfo.AudioMgr.Add(this.mTableUI.FindChild("Panel_AskGod/AudioContainer/Aud_Background1"), eAudio.Music);
        this.mAud_Start = GameInfo.AudioMgr.Add(this.mTableUI.FindChild("Panel_AskGod/AudioContainer/Aud_Start"), eAudio.Sound);
        this.mAud_Switch = GameInfo.AudioMgr.Add(this.mTableUI.FindChild("Panel_AskGod/AudioContainer/Aud_Switch"), eAudio.Sound);
        this.mAud_Bua1 = GameInfo.AudioMgr.Add(this.mTableUI.FindChild("Panel_AskGod/AudioContainer/Aud_Bua1"), eAudio.Sound);
        this.mAud_Bua2 = GameInfo.AudioMgr.Add(this.mTableUI.FindChild("Panel_AskGod/AudioContainer/Aud_Bua2"), eAudio.Sound);
        this.mAud_Win = GameInfo.AudioMgr.Add(this.mTableUI.FindChild("Panel_AskGod/AudioContainer/Aud_Win"), eAudio.Sound);
        this.mAud_Lose = GameInfo.AudioMgr.Add(this.mTableUI.FindChild("Panel_AskGod/AudioContainer/Aud_Lose"), eAudio.Sound);
        this.mAud_GetMoney = GameInfo.AudioMgr.Add(this.mTableUI.FindChild("Panel_AskGod/AudioContainer/Aud_GetMoney"), eAudio.Sound);
    }

    /// <summary>
    /// Timeline: step 1 shows the start animation for 1.8 s. Step 2 plays the prize animation for 2
    /// s. Step 3 shows the result for 0.5 s on RePlay, otherwise 1.5 s. Step 4 waits for the prize
    /// reply, which sets a 2.3 s or 3 s timer for step 5.
    /// </summary>
    private void CheckKind() {
        if (this.mStatusKind == 0) {
            return;
        }

        // The timer only counts down while a step is active. Each case below runs exactly once,
        // when its timer reaches zero.
        this.mChangeStatusTimer -= Time.deltaTime;
        if (this.mChangeStatusTimer > 0f) {
            return;
        }

        switch (this.mStatusKind) {
        case 1:
            this.mPanel_Button.SetActive(false);
            this.mStartAni.SetActive(true);
            this.mStatusKind = 2;
            this.mChangeStatusTimer = 1.8f;
            break;

        case 2:
            this.mStartAni.SetActive(false);
            this.PlayPrizeAni();
            this.mStatusKind = 3;
            this.mChangeStatusTimer = 2f;
            break;

        case 3: {
            // The prize kind's numeric value is reused as the eResultKind value, so the result
            // overlay follows the prize kind received.
            var num = (byte)this.mRcv_Prize;
            this.PlayResultAni((eResultKind)num);
            this.mStatusKind = 4;
            if (this.mRcv_Prize == ePrizeKind.RePlay) {
                this.mChangeStatusTimer = 0.5f;
            }
            else {
                this.mChangeStatusTimer = 1.5f;
            }
        }
            break;

        // The step stays at 4 and the timer is set to 10 s, so the prize request is sent again
        // every 10 s until Rcv_DoChangePrize moves the step to 5, or to 0 on an error.
        case 4: {
            this.mChangeStatusTimer = 10f;
            var bbo = new ByteArrayBuffer();
            bbo.WriteByte(this.UI.TableID);
            GameInfo.NetMgr.SendMessage(41, 4, bbo);
        }
            break;

        case 5:
            if (this.mPanel_Bonus.activeSelf) {
                this.mPanel_Bonus.SetActive(false);
            }

            // The total panel appears only when something was won and the round finished. Clearing
            // mTotalMoney here makes the next round start from zero.
            if (this.mTotalMoney > 0 && this.mLastResult) {
                this.mPanel_BonusTotalMoney.SetActive(true);
                this.mTotalBonusMoney.NumJumper(0, this.mTotalMoney, 2f);
                this.mTotalMoney = 0;
                this.mChangeStatusTimer = 2.5f;
                this.mStatusKind = 6;
            }
            else {
                // The timer is left at or below zero, so step 6 runs on the very next frame.
                this.mStatusKind = 6;
            }
            break;

        case 6:
            // The coins from the prize reply reach the label only now, after every animation.
            this.PlayerCoin = this.mRcv_PlayerCoin;
            this.mStatusKind = 0;
            if (!this.mAutoMode) {
                // In manual mode a None or End result resets the board for a new start. Win and
                // RePlay instead show the Continue button to carry on the round.
                if (this.mRcv_Prize != ePrizeKind.Win && this.mRcv_Prize != ePrizeKind.RePlay) {
                    this.mPanel_Button.SetActive(true);
                    this.DoNewGame();
                }
                else {
                    this.mPanel_Button.SetActive(true);
                    this.mBtn_Continue.SetActive(true);
                }
            }
            else {
                // Auto mode goes through Button_Continue, which also decides whether auto play has
                // to stop.
                this.Button_Continue(null);
            }
            break;
        }
    }

    private TUI_AskGod GetUI() {
        return (TUI_AskGod)this.mTableUI;
    }

    private void SetPlayerCoin(int vMoney) {
        this.mPlayerCoin.text = vMoney.ToString();
    }

    /// <summary>
    /// Runs once as a coroutine started in Awake. It does all its work before its only yield, then
    /// sets IsInitFinish. The audio loads it starts keep running in the background.
    /// </summary>
    protected override IEnumerator Init() {
        this.mAskGodAni = new rAnimationBase();
        this.mWinCount = new rWinCount();
        this.mAskGodAutoStop = new TAskGodtAutoStop();
        base.StartCoroutine(this.LoadAllAudio());
        for (var i = 0; i < this.mTotalResult.Length; i++) {
            this.mTotalResult[i] = this.mTableUI.FindChild("Panel_AskGod/UI_04/W0" + i.ToString());
            this.mTotalResult[i].SetActive(false);
        }

        this.mBtn_CancelAuto = this.mTableUI.FindChild("Panel_AskGod/UI_02/03/01");
        this.mBtn_CancelAuto.SetActive(false);
        this.mBtn_Continue = this.mTableUI.FindChild("Panel_AskGod/UI_02/03/02");
        this.mBtn_Continue.SetActive(false);
        this.mStartAni = this.mTableUI.FindChild("Panel_AskGod/UI_01/A01");
        this.mStartAni.SetActive(false);
        this.mAskGodAni.Base = this.mTableUI.FindChild("Panel_AskGod/UI_01/A02");
        this.mAskGodAni.BaseAni = this.mTableUI.FindChild("Panel_AskGod/UI_01/A02").GetComponent<Animation>();
        this.mAskGodAni.Base.SetActive(false);
        // Looks up the same child path as result slot 5 (W05), so hiding the result slots also
        // hides this counter.
        this.mWinCount.Base = this.mTableUI.FindChild("Panel_AskGod/UI_04/W05");
        this.mWinCount.Number0 = this.mTableUI.FindChild("Panel_AskGod/UI_04/W05/W06").GetComponent<UISprite>();
        this.mWinCount.Number1 = this.mTableUI.FindChild("Panel_AskGod/UI_04/W05/W05").GetComponent<UISprite>();
        this.mWinCount.Base.SetActive(false);
        this.mPanel_Bonus = this.mTableUI.FindChild("Panel_AskGod/BonusMoney");
        this.mBonusMoney = this.mTableUI.FindChild("Panel_AskGod/BonusMoney/Number").AddComponent<OUINum>();
        // The numbers start hidden and count up through NumJumper when prize money arrives.
        this.mBonusMoney.Init(string.Empty, eNumKind.HIDE, 2, 0);
        this.mPanel_Bonus.SetActive(false);
        this.mPanel_Button = this.mTableUI.FindChild("Panel_AskGod/UI_02/02");
        this.mPanel_AwardList = this.mTableUI.FindChild("Panel_AskGod/AwardComment/AwardList");
        this.mPanel_PlayContent = this.mTableUI.FindChild("Panel_AskGod/PlayContent/Text");
        this.mPanel_PlayContent.SetActive(false);
        this.mPlayerCoin = this.mTableUI.FindChild("Panel_AskGod/PlayerMoney/MoneyValue").GetComponent<UILabel>();
        this.mSp_PlayComment = this.mTableUI.FindChild("Panel_AskGod/UI_02/04/Background").GetComponent<UISprite>();
        this.mSp_PrizeComment = this.mTableUI.FindChild("Panel_AskGod/UI_02/01/Background").GetComponent<UISprite>();
        this.mPanel_BonusTotalMoney = this.mTableUI.FindChild("Panel_AskGod/UI_04/W07");
        this.mTotalBonusMoney = this.mTableUI.FindChild("Panel_AskGod/UI_04/W07/Number").AddComponent<OUINum>();
        this.mTotalBonusMoney.Init(string.Empty, eNumKind.HIDE, 2, 0);
        this.mPanel_BonusTotalMoney.SetActive(false);
        // Starts on the prize-list tab. Button_PlayComment and Button_PrizeComment switch between
        // this sprite and UI_D_B2, and the play sprite between UI_D_B13 and UI_D_B14.
        this.mSp_PrizeComment.spriteName = "UI_D_B1";
        this.mSp_PrizeComment.MakePixelPerfect();
        this.mLbl_JP = this.mTableUI.FindChild("Panel_AskGod/UI_01/A03/Money").GetComponent<UILabel>();
        // Set only after mLbl_JP is found, because SetJP ignores calls while the label is null.
        this.JP = GameInfo.JPMgr.LittleGamePrize;
        this.SetShader();
        this.mTableUI.OnUIClick("Panel_AskGod/UI_02/02/01", Button_Start, null);
        this.mTableUI.OnUIClick("Panel_AskGod/UI_02/02/02", Button_Auto, null);
        this.mTableUI.OnUIClick("Panel_AskGod/UI_02/03/01", Button_CancelAuto, null);
        this.mTableUI.OnUIClick(this.mSp_PlayComment.gameObject, Button_PlayComment, null);
        this.mTableUI.OnUIClick(this.mSp_PrizeComment.gameObject, Button_PrizeComment, null);
        this.mTableUI.OnUIClick(this.mBtn_Continue, Button_Continue, null);
        // Seeds the round total with the manager's prize money, so the total shown at step 5
        // includes that amount.
        this.mTotalMoney = GameInfo.LittleGameMgr.GetPrizeMoney;
        this.IsInitFinish = true;
        yield break;
    }

    private IEnumerator LoadAllAudio() {
        // Starts one coroutine per name without waiting, so the clips load side by side and each
        // is assigned whenever its load ends.
        for (var i = 0; i < Const_AskGod.AudioName.Length; i++) {
            base.StartCoroutine(this.LoadAudio("Aud_Background", Const_AskGod.AudioName[i]));
        }

        yield break;
    }

    /// <summary>
    /// Loads one clip from the language-specific AskGod audio folder under persistentDataPath and
    /// matches it by name to its TAudio. A failed load leaves that clip unassigned. Background1 is
    /// set to loop and starts playing at once; every other clip waits for PlayAudio.
    /// </summary>
    private IEnumerator LoadAudio(string vName, string vAudioName) {
        var tResObject = new TResObject();
        var vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/AskGod/Audios/";
        yield return base.StartCoroutine(GameInfo.DataMgr.LoadAudio(vPath, vName, vAudioName, tResObject));
        if (vAudioName == "Background1" && tResObject.Obj != null) {
            this.mAud_Background1.clip = tResObject.Obj as AudioClip;
            this.mAud_Background1.playOnAwake = false;
            this.mAud_Background1.loop = true;
            this.mAud_Background1.Play();
        }

        if (vAudioName == "Start" && tResObject.Obj != null) {
            this.mAud_Start.clip = tResObject.Obj as AudioClip;
            this.mAud_Start.playOnAwake = false;
            this.mAud_Start.loop = false;
        }

        if (vAudioName == "Switch" && tResObject.Obj != null) {
            this.mAud_Switch.clip = tResObject.Obj as AudioClip;
            this.mAud_Switch.playOnAwake = false;
            this.mAud_Switch.loop = false;
        }

        if (vAudioName == "Bua1" && tResObject.Obj != null) {
            this.mAud_Bua1.clip = tResObject.Obj as AudioClip;
            this.mAud_Bua1.playOnAwake = false;
            this.mAud_Bua1.loop = false;
        }

        if (vAudioName == "Bua2" && tResObject.Obj != null) {
            this.mAud_Bua2.clip = tResObject.Obj as AudioClip;
            this.mAud_Bua2.playOnAwake = false;
            this.mAud_Bua2.loop = false;
        }

        if (vAudioName == "Win" && tResObject.Obj != null) {
            this.mAud_Win.clip = tResObject.Obj as AudioClip;
            this.mAud_Win.playOnAwake = false;
            this.mAud_Win.loop = false;
        }

        if (vAudioName == "Lose" && tResObject.Obj != null) {
            this.mAud_Lose.clip = tResObject.Obj as AudioClip;
            this.mAud_Lose.playOnAwake = false;
            this.mAud_Lose.loop = false;
        }

        if (vAudioName == "GetMoney" && tResObject.Obj != null) {
            this.mAud_GetMoney.clip = tResObject.Obj as AudioClip;
            this.mAud_GetMoney.playOnAwake = false;
            this.mAud_GetMoney.loop = false;
        }

        // The clip has already been handed to a TAudio, so the loader object is released.
        tResObject.Dispose();
        tResObject = null;
    }

    /// <summary>
    /// Unity calls this when the component is destroyed. It frees the eight entries registered in
    /// AudioInit.
    /// </summary>
    private void OnDestroy() {
        this.mAud_Background1.Free();
        this.mAud_Start.Free();
        this.mAud_Switch.Free();
        this.mAud_Bua1.Free();
        this.mAud_Bua2.Free();
        this.mAud_Win.Free();
        this.mAud_Lose.Free();
        this.mAud_GetMoney.Free();
    }

    /// <summary>
    /// Plays one of the seven short sounds. The background music is never played here; LoadAudio
    /// starts it as soon as it loads.
    /// </summary>
    private void PlayAudio(eAskGodAudioKind vKind) {
        switch (vKind) {
        case eAskGodAudioKind.Start:
            this.mAud_Start.Play();
            break;

        case eAskGodAudioKind.Win:
            this.mAud_Win.Play();
            break;

        case eAskGodAudioKind.Bua1:
            this.mAud_Bua1.Play();
            break;

        case eAskGodAudioKind.Bua2:
            this.mAud_Bua2.Play();
            break;

        case eAskGodAudioKind.GetMoney:
            this.mAud_GetMoney.Play();
            break;

        case eAskGodAudioKind.Lose:
            this.mAud_Lose.Play();
            break;

        case eAskGodAudioKind.Switch:
            this.mAud_Switch.Play();
            break;
        }
    }

    public void Button_PlayComment(object vObject) {
        // Acts only while the prize tab is current, so a repeat click on the play tab does
        // nothing.
        if (this.mSp_PlayComment.spriteName == "UI_D_B13") {
            this.mSp_PlayComment.spriteName = "UI_D_B14";
            this.mSp_PrizeComment.spriteName = "UI_D_B2";
            this.mSp_PrizeComment.MakePixelPerfect();
            this.mSp_PlayComment.MakePixelPerfect();
            this.UI.AwardList.Panel_AwardContainer.SetActive(false);
            this.mPanel_PlayContent.SetActive(true);
        }
    }

    /// <summary>
    /// Switches back to the award list. Rcv_DoChangePrize and SetContinueGame also call it, so the
    /// list comes into view whenever money is won.
    /// </summary>
    public void Button_PrizeComment(object vObject) {
        if (this.mSp_PrizeComment.spriteName == "UI_D_B2") {
            this.mSp_PrizeComment.spriteName = "UI_D_B1";
            this.mSp_PlayComment.spriteName = "UI_D_B13";
            this.mSp_PrizeComment.MakePixelPerfect();
            this.mSp_PlayComment.MakePixelPerfect();
            this.UI.AwardList.Panel_AwardContainer.SetActive(true);
            this.mPanel_PlayContent.SetActive(false);
        }
    }

    /// <summary>
    /// Only clears the flag and restores the buttons. A sequence already running still finishes,
    /// and step 6 then behaves as in manual mode.
    /// </summary>
    private void Button_CancelAuto(object vObject) {
        this.mAutoMode = false;
        this.mBtn_CancelAuto.SetActive(false);
        this.mPanel_Button.SetActive(true);
    }

    private void Button_Continue(object vObject) {
        // The stop check applies only after a finished round. Example: in auto mode with
        // mLastResult false and mAutoCount at 0, the check is skipped and the round's continuation
        // is still requested.
        if (this.mAutoMode && this.mLastResult) {
            if (!this.CheckAutoStop() || this.mReadyEdnAuto) {
                this.mBtn_CancelAuto.SetActive(false);
                this.mPanel_Button.SetActive(true);
                this.mAutoMode = false;
                this.DoNewGame();
                // Stopping reopens the auto setup UI so the player can choose new settings.
                GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(202));
                return;
            }
        }

        this.mBtn_Continue.SetActive(false);
        this.mPanel_Button.SetActive(false);
        this.DoNewGame();
        // While a step is running, no new request is sent; the board has still been reset above.
        if (this.mStatusKind != 0) {
            return;
        }

        this.PlayAudio(eAskGodAudioKind.Start);
        var bbo = new ByteArrayBuffer();
        bbo.WriteByte(this.UI.TableID);
        GameInfo.NetMgr.SendMessage(41, 3, bbo);
    }

    protected override bool CheckIsInGame() {
        return true;
    }

    protected override bool CheckCanAction() {
        return true;
    }

    protected override bool CheckCanChangeCoin() {
        return true;
    }

    /// <summary>
    /// Manager status 2 or 3 counts as a continuing game. DoNewGame then leaves the award list
    /// highlights in place.
    /// </summary>
    private bool CheckIsContinueGame() {
        if (GameInfo.LittleGameMgr.Status == 2) {
            return true;
        }

        if (GameInfo.LittleGameMgr.Status == 3) {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Hides every result overlay and animation and clears the received prize. The award list is
    /// reset only after a finished round outside a continuing game, so its highlights stay while a
    /// round goes on.
    /// </summary>
    protected override void DoNewGame() {
        for (var i = 0; i < this.mTotalResult.Length; i++) {
            this.mTotalResult[i].SetActive(false);
        }

        this.mStartAni.SetActive(false);
        this.mAskGodAni.Base.SetActive(false);
        this.mRcv_Prize = ePrizeKind.None;
        this.mRcv_PrizeMoney = 0;
        if (this.mLastResult && this.UI.AwardList != null && !this.CheckIsContinueGame()) {
            this.UI.AwardList.ResetPos();
            this.UI.AwardList.ClearShine();
        }

        if (this.mPanel_Bonus.activeSelf) {
            this.mPanel_Bonus.SetActive(false);
        }
    }

    protected override void DoBetTimeReciprocal() {
    }

    protected override void DoSendBetDelay() {
    }

    protected override void DoDealDisplay() {
    }

    protected override void DoChipUpdate() {
    }

    protected override void DoStageAction() {
    }

    protected override void DoClearBetData(object vValue = null) {
    }

    protected override void DoSetBeforeBetData() {
    }

    protected override void DoContinueBet(object vValue = null) {
    }

    protected override void DoChipBet(object vValue = null) {
    }

    public override void DoInto(object vValue = null) {
    }

    /// <summary>
    /// vValue must be a boxed int or the cast throws. A call before Init has found the label is
    /// ignored.
    /// </summary>
    public override void DoChangeCoin(object vValue = null) {
        var num = (int)vValue;
        if (this.mPlayerCoin != null) {
            this.PlayerCoin = num;
        }
    }

    /// <summary>
    /// Reply layout is a status byte, then an int. Status 0 applies the int as the coin amount. Any
    /// other status picks an error text by indexing TableGameErrMsg1 with it, so the status must be
    /// within that table.
    /// </summary>
    public override void DoSetCoinData(object vValue = null) {
        var byteArrayBuffer = (ByteArrayBuffer)vValue;
        var b = byteArrayBuffer.ReadByte();
        var num = byteArrayBuffer.ReadInt();
        if (b == 0) {
            this.DoChangeCoin(num);
            return;
        }

        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Common.TableGameErrMsg1[b]), "[FFFF00]", 1f);
        this.mBtn_CancelAuto.SetActive(false);
        this.mPanel_Button.SetActive(true);
    }

    protected override void Send_Bet(object iObject = null) {
    }

    protected override void Send_ClearBet() {
    }

    protected override void Send_ContinueBet() {
    }

    protected override void Send_Quit() {
        // Quit message: sub code 2 with only the table ID.
        var bbo = new ByteArrayBuffer();
        bbo.WriteByte(this.UI.TableID);
        GameInfo.NetMgr.SendMessage(41, 2, bbo);
    }

    public override void Send_ChangeCoin() {
        // Coin change request: sub code 6 with only the table ID.
        var bbo = new ByteArrayBuffer();
        bbo.WriteByte(this.UI.TableID);
        GameInfo.NetMgr.SendMessage(41, 6, bbo);
    }

    public override void Rcv_OtherPlayer(ByteArrayBuffer vMsg) {
    }

    public override void Rcv_BetResult(ByteArrayBuffer vMsg) {
    }

    public override void Rcv_PlayerLeave(ByteArrayBuffer vMsg) {
    }

    public override void Rcv_Clearing(ByteArrayBuffer vMsg) {
    }

    protected override void Free() {
    }

    /// <summary>
    /// True means auto play may go on. Status 2 or 3 always goes on. Example: mAutoCount 0 with
    /// Cyclelimit on gives false. PlayerCoin 50 with BuyMoney 100 gives false after a finished
    /// round, but true while the round continues, since such starts are not charged.
    /// </summary>
    private bool CheckAutoStop() {
        if (GameInfo.LittleGameMgr.Status == 2 || GameInfo.LittleGameMgr.Status == 3) {
            return true;
        }

        if (this.mAutoCount <= 0 && this.mAskGodAutoStop.Cyclelimit) {
            return false;
        }

        if (this.PlayerCoin < GameInfo.LittleGameMgr.BuyMoney && this.mLastResult) {
            return false;
        }

        return true;
    }

    private void Button_Start(object vObject) {
        // Same stop rule as Button_Continue, but without the mLastResult condition, because this
        // path starts a fresh round.
        if (this.mAutoMode) {
            if (!this.CheckAutoStop() || this.mReadyEdnAuto) {
                this.DoNewGame();
                this.mBtn_CancelAuto.SetActive(false);
                this.mPanel_Button.SetActive(true);
                this.mAutoMode = false;
                GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(202));
                return;
            }
        }

        this.PlayAudio(eAskGodAudioKind.Start);
        var bbo = new ByteArrayBuffer();
        bbo.WriteByte(this.UI.TableID);
        GameInfo.NetMgr.SendMessage(41, 3, bbo);
    }

    /// <summary>
    /// Only opens the auto setup UI; auto play begins in DoStartAuto.
    /// </summary>
    private void Button_Auto(object vObject) {
        GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(202));
    }

    public void DoStartAuto() {
        // The coin check applies only after a finished round. Starting auto play in the middle of
        // a round skips it.
        if (!this.CheckCanAuto() && this.mLastResult) {
            GameInfo.BubbleMsgMgr.AddMsg("金錢不足", "[FFFF00]", 1f);
            this.mBtn_CancelAuto.SetActive(false);
            this.mPanel_Button.SetActive(true);
            return;
        }

        // Loads the round counter from the chosen settings before the first start, which Rcv_Start
        // then counts down.
        this.mAutoCount = this.mAskGodAutoStop.CycleTime;
        this.mPanel_Button.SetActive(false);
        this.mBtn_Continue.SetActive(false);
        this.mAutoMode = true;
        this.mReadyEdnAuto = false;
        this.mBtn_CancelAuto.SetActive(true);
        this.Button_Start(null);
    }

    /// <summary>
    /// Same coin rule as CheckAutoStop, without the round limit.
    /// </summary>
    private bool CheckCanAuto() {
        if (GameInfo.LittleGameMgr.Status == 2 || GameInfo.LittleGameMgr.Status == 3) {
            return true;
        }

        if (this.PlayerCoin < GameInfo.LittleGameMgr.BuyMoney) {
            return false;
        }

        return true;
    }

    private void SetShader() {
        var shader = Shader.Find("Unlit/Texture");
    }

    /// <summary>
    /// Ignored while a step is running. On success the reply is read as a status byte, the prize
    /// kind byte, then the prize money int, in that order. Example: coins 500, BuyMoney 100,
    /// mLastResult true, status 0 gives a label of 400 and a -100 bubble; in auto mode mAutoCount
    /// drops from 5 to 4.
    /// </summary>
    public void Rcv_Start(ByteArrayBuffer vMsg) {
        if (this.mStatusKind != 0) {
            return;
        }

        var b = vMsg.ReadByte();
        if (b == 0) {
            if (this.mAutoMode) {
                this.DoNewGame();
            }

            // Status 3 and unfinished rounds are not charged, matching the coin checks that skip
            // those cases.
            if (this.mLastResult && GameInfo.LittleGameMgr.Status != 3) {
                this.PlayerCoin = this.PlayerCoin - GameInfo.LittleGameMgr.BuyMoney;
                GameInfo.BubbleMsgMgr.AddMsg((-GameInfo.LittleGameMgr.BuyMoney).ToString(), "[FFFF00]", 1f);
                if (this.mAutoMode) {
                    this.mAutoCount--;
                }
            }

            // Status 2 hands the manager's stored count to this game once and clears it, so the
            // count is not taken twice.
            if (GameInfo.LittleGameMgr.Status == 2) {
                this.mContinueCount = GameInfo.LittleGameMgr.GetCount;
                GameInfo.LittleGameMgr.GetCount = 0;
            }

            if (this.mPanel_BonusTotalMoney.activeSelf) {
                this.mPanel_BonusTotalMoney.SetActive(false);
            }

            var b2 = vMsg.ReadByte();
            this.mRcv_Prize = (ePrizeKind)b2;
            var num = vMsg.ReadInt();
            this.mRcv_PrizeMoney = num;
            // Starting the step machine here hands control to CheckKind from the next frame.
            this.mStatusKind = 1;
            return;
        }

        // Any nonzero status indexes TableGameErrMsg1 for its text, ends auto play and restores
        // the buttons.
        GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Common.TableGameErrMsg1[b]), "[FFFF00]", 1f);
        this.mAutoMode = false;
        this.mBtn_CancelAuto.SetActive(false);
        this.mPanel_Button.SetActive(true);
    }

    /// <summary>
    /// Plays the same start, prize and result animations with fixed waits of 1 s, 2 s and 1 s, then
    /// shows Continue. It never touches mStatusKind, so no request is sent and no coins change.
    /// </summary>
    private IEnumerator DoStart() {
        this.mPanel_Button.SetActive(false);
        this.mStartAni.SetActive(true);
        yield return new WaitForSeconds(1f);
        this.mStartAni.SetActive(false);
        this.PlayPrizeAni();
        yield return new WaitForSeconds(2f);
        var vPrize = (byte)this.mRcv_Prize;
        this.PlayResultAni((eResultKind)vPrize);
        yield return new WaitForSeconds(1f);
        this.mBtn_Continue.SetActive(true);
        yield break;
    }

    /// <summary>
    /// Prize reply. It always clears the manager status. On success it reads the coins, the
    /// consecutive count and the round-finished flag, then moves to step 5. On failure the step goes
    /// back to 0, auto play ends and the buttons come back.
    /// </summary>
    public void Rcv_DoChangePrize(ByteArrayBuffer vMsg) {
        var b = vMsg.ReadByte();
        // Cleared before the result check, so the error path leaves the manager status at 0 as
        // well.
        GameInfo.LittleGameMgr.Status = 0;
        if (b == 0) {
            // Success layout is an int for coins, a byte for the consecutive count, and a bool for
            // whether the round finished.
            this.mRcv_PlayerCoin = vMsg.ReadInt();
            var b2 = vMsg.ReadByte();
            var flag = vMsg.ReadBool();
            this.mContinueCount = b2;
            if (flag) {
                this.UI.PrizeList.DoRecord(this.mContinueCount);
            }

            // The counter is shown only from two wins upward. A single win leaves it as it was.
            if (this.mRcv_Prize == ePrizeKind.Win && b2 > 1) {
                this.SetWinCount(b2);
            }

            if (this.mRcv_Prize == ePrizeKind.Bonus) {
                this.UI.AwardList.SetBonusShine();
            }

            this.mTotalMoney += this.mRcv_PrizeMoney;
            // A zero prize shows no bonus panel and no sound, but the step still advances to 5.
            if (this.mRcv_PrizeMoney > 0) {
                this.PlayAudio(eAskGodAudioKind.GetMoney);
                this.mPanel_Bonus.SetActive(true);
                this.mBonusMoney.NumJumper(0, this.mRcv_PrizeMoney, 2f);
                this.Button_PrizeComment(null);
                if (this.mRcv_Prize != ePrizeKind.Bonus) {
                    this.UI.AwardList.SetShine(this.mContinueCount);
                }
            }

            this.mStatusKind = 5;
            // A finished round gets 3 s instead of 2.3 s and replaces all overlays with the
            // GameOver one.
            if (!flag) {
                this.mChangeStatusTimer = 2.3f;
            }
            else {
                this.mChangeStatusTimer = 3f;
                for (var i = 0; i < this.mTotalResult.Length; i++) {
                    this.mTotalResult[i].SetActive(false);
                }

                this.PlayResultAni(eResultKind.GameOver);
            }

            if (this.mAutoMode && flag && this.mAskGodAutoStop.Lottory) {
                this.mReadyEdnAuto = true;
            }

            if (this.mAutoMode && this.mRcv_Prize == ePrizeKind.Bonus && this.mAskGodAutoStop.Bonuslimit) {
                this.mReadyEdnAuto = true;
            }

            // Stored last. It decides whether the next Rcv_Start charges BuyMoney and whether the
            // auto-stop coin checks apply.
            this.mLastResult = flag;
        }
        else {
            this.mStatusKind = 0;
            this.mChangeStatusTimer = 0f;
            this.mAutoMode = false;
            this.mBtn_CancelAuto.SetActive(false);
            this.mPanel_Button.SetActive(true);
        }
    }

    /// <summary>
    /// Maps each result to an overlay slot: Win 1, RePlay 2, End 3, Bonus 4, Continue 5, GameOver
    /// 6. Again shows nothing.
    /// </summary>
    private void PlayResultAni(eResultKind vKind) {
        switch (vKind) {
        case eResultKind.Again:
            break;

        case eResultKind.Win:
            this.mTotalResult[1].SetActive(true);
            this.PlayAudio(eAskGodAudioKind.Win);
            break;

        case eResultKind.Continue:
            this.mTotalResult[5].SetActive(true);
            break;

        case eResultKind.End:
            this.mTotalResult[3].SetActive(true);
            this.PlayAudio(eAskGodAudioKind.Lose);
            break;

        case eResultKind.GameOver:
            this.mTotalResult[6].SetActive(true);
            break;

        case eResultKind.RePlay:
            this.mTotalResult[2].SetActive(true);
            break;

        case eResultKind.Bonus:
            this.mTotalResult[4].SetActive(true);
            this.PlayAudio(eAskGodAudioKind.Win);
            break;
        }
    }

    /// <summary>
    /// Chooses a random clip name from the prize kind's list and plays it with one of two random
    /// sounds. Random.Range with ints excludes the upper bound, so the index stays within 0 to
    /// length minus one, which needs a non-empty list. None leaves the text empty and returns
    /// without showing anything.
    /// </summary>
    private void PlayPrizeAni() {
        var text = string.Empty;
        var num = 0;
        var num2 = 0;
        switch (this.mRcv_Prize) {
        case ePrizeKind.None:
            break;

        case ePrizeKind.Win:
            num = Const_AskGod.WinAniName.Length;
            num2 = Random.Range(0, num);
            text = Const_AskGod.WinAniName[num2];
            break;

        case ePrizeKind.RePlay:
            num = Const_AskGod.RePlayAniName.Length;
            num2 = Random.Range(0, num);
            text = Const_AskGod.RePlayAniName[num2];
            break;

        case ePrizeKind.End:
            num = Const_AskGod.EndAniName.Length;
            num2 = Random.Range(0, num);
            text = Const_AskGod.EndAniName[num2];
            break;

        case ePrizeKind.Bonus:
            num = Const_AskGod.BonusAniName.Length;
            num2 = Random.Range(0, num);
            text = Const_AskGod.BonusAniName[num2];
            break;
        }

        if (text == string.Empty || text == string.Empty) {
            return;
        }

        this.mAskGodAni.Base.SetActive(true);
        this.mAskGodAni.BaseAni.Play(text);
        // Gives 0 or 1, so the two sounds are equally likely.
        var num3 = Random.Range(0, 2);
        if (num3 == 0) {
            this.PlayAudio(eAskGodAudioKind.Bua1);
            return;
        }

        this.PlayAudio(eAskGodAudioKind.Bua2);
    }

    /// <summary>
    /// Two-digit counter. Example: 12 sets the tens sprite to UI_D_EN1 and the units sprite to
    /// UI_D_EN2. For 7 the tens sprite is hidden and the units sprite becomes UI_D_EN7. A count of
    /// 0 changes nothing.
    /// </summary>
    private void SetWinCount(byte vCount) {
        if (vCount <= 0) {
            return;
        }

        if (!this.mWinCount.Base.activeSelf) {
            this.mWinCount.Base.SetActive(true);
        }

        if (vCount >= 10) {
            if (!this.mWinCount.Number1.enabled) {
                this.mWinCount.Number1.enabled = true;
            }

            if (!this.mWinCount.Number0.enabled) {
                this.mWinCount.Number0.enabled = true;
            }

            this.mWinCount.Number1.spriteName = "UI_D_EN" + (vCount / 10).ToString();
            this.mWinCount.Number0.spriteName = "UI_D_EN" + (vCount % 10).ToString();
            return;
        }

        if (this.mWinCount.Number1.enabled) {
            this.mWinCount.Number1.enabled = false;
        }

        this.mWinCount.Number0.spriteName = "UI_D_EN" + vCount.ToString();
    }

    private void SetJP(ulong vJP) {
        // Called by the JP setter, which can run before Init finds the label; such values are
        // dropped.
        if (this.mLbl_JP == null) {
            return;
        }

        this.mLbl_JP.text = vJP.ToString();
    }

    public void DoFakeStart() {
        // Runs the timed animation coroutine without using the step machine.
        base.StartCoroutine(this.DoStart());
    }

    public void DoFakeNewGame() {
        this.DoNewGame();
    }

    /// <summary>
    /// Restores a game in progress. It shows Continue and the award list, and copies the manager's
    /// count into mContinueCount and the win counter, which stays unchanged for a count of 0.
    /// </summary>
    public void SetContinueGame() {
        this.mBtn_Continue.SetActive(true);
        this.Button_PrizeComment(null);
        this.mContinueCount = GameInfo.LittleGameMgr.GetCount;
        this.SetWinCount(GameInfo.LittleGameMgr.GetCount);
    }
}
