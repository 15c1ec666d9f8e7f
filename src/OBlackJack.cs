/*
 * Drives the client side of a blackjack table: Awake and Init bind widgets, sounds and card
 * textures, then server messages (DoInto, Rcv_*, DoRcv*) write hands, bets and money into
 * mCardData and mPlayerData, which are indexed by server seat with 0 as the banker. Widgets in
 * mPlayerCard, mPlayerInfo and the label arrays are indexed by screen position instead, found
 * through GameSeatIdx, with position 3 used for the local player. Visual progress is per-position
 * byte stages in mCardStage and per-seat stages in mChipStage, which Update advances every frame
 * through the DoCardMove_*, DoChipMove and countdown handlers, calling CalcCardPoint to score a
 * hand once its cards have landed. Stage changes arrive through Rcv_GameStage, which starts the
 * banner coroutine and then runs DoStageAction. Bets, insurance and commands go out as group 18
 * messages, and bet sends are throttled by SendBetDelayTime.
 */
using System;
using System.Collections;
using LanmeLor;
using LanmeLor.Memory;
using UnityEngine;

public partial class OBlackJack : OBaseTableGame
{
    /// <summary>
    /// 撲克牌貼圖
    /// </summary>
    private UITexture[] mPokeCard_Tex;
    /// <summary>
    /// 卡牌資料
    /// </summary>
    private rCardData[] mCardData;
    /// <summary>
    /// 玩家資料
    /// </summary>
    private rJoinTablePlayer_BJ[] mPlayerData;
    /// <summary>
    /// 玩家資訊
    /// </summary>
    private GameObject[] mPlayerInfo;
    /// <summary>
    /// 玩家牌局
    /// </summary>
    private rCardObj_BJ[] mPlayerCard;
    /// <summary>
    /// 玩家金額
    /// </summary>
    private UILabel[] mPlayerMoney_Label;
    /// <summary>
    /// 玩家下注
    /// </summary>
    private UILabel[] mPlayerBet_Label;
    /// <summary>
    /// 時間倒數
    /// </summary>
    private UISprite mTime_Sprite;
    /// <summary>
    /// 時間條
    /// </summary>
    private UITexture mTime_Tex;
    /// <summary>
    /// 詢問是否保險視窗
    /// </summary>
    private GameObject mInsuranceMsgBox;
    /// <summary>
    /// 是否按下
    /// </summary>
    private bool mIsCommanding = false;
    /// <summary>
    /// 當前操作玩家
    /// </summary>
    public byte mNowActionSeatIdx = 0;
    /// <summary>
    /// Sound handles registered with the audio manager in Awake; clips are attached later by
    /// LoadAudio and LoadAllAudio, and OnDestroy frees these handles.
    /// </summary>
    private TAudio mAud_Deal;
    private TAudio mAud_Hit;
    private TAudio mAud_GiveUp_or_Insure;
    private TAudio mAud_Draw;
    private TAudio mAud_BlackJack;
    private TAudio mAud_Three_7;
    private TAudio mAud_Level_5;
    private TAudio mAud_Compare;
    private TAudio mAud_Bust;
    private TAudio mAud_Stage;
    private TAudio mAud_TimeUp;
    private TAudio mAud_Win;
    private TAudio mAud_Lose;
    private TAudio mAud_TimeReciprocal;
    private TAudio mAud_Clap;

    /// <summary>
    /// StageTime value at which the current countdown began, used as the denominator of the timer
    /// bar fill; -11 marks no countdown. The same below -10 convention is used by the per-position
    /// timers mCardMoveAct, mChipMoveAct and mClapAct declared below, whose six entries match
    /// screen positions 0 (banker) to 5.
    /// </summary>
    private float mCalcBarTime = -11;
    /// <summary>
    /// 發牌背板移動速度
    /// </summary>
    private float[] mCardMoveAct = new float[] { -11, -11, -11, -11, -11, -11 };
    /// <summary>
    /// 撲克牌移動狀態
    /// 0-結束 [發牌] 1-第一張 2-閉合 3-第二張 4-結束 [要牌] 5-delay 6-結束 [莊家建橫圖]	
    /// 						 7-delay 8-delay 9-currency 10-結束 [回收撲克牌] 							
    /// [修正分牌] 11-delay 12-至中心點 13-第一張牌 14-第二張牌 15-delay 16-結束
    /// </summary>
    private byte[] mCardStage = new byte[] { 0, 0, 0, 0, 0, 0 };
    /// <summary>
    /// 籌碼速度
    /// </summary>
    private float[] mChipMoveAct = new float[] { -11, -11, -11, -11, -11, -11 };
    /// <summary>
    /// 籌碼狀態 
    /// 0-結束 -> 1-delay  -> 2-currency -> 3-結束
    /// </summary>
    private byte[] mChipStage = new byte[] { 0, 0, 0, 0, 0, 0 };
    /// <summary>
    /// 撲克牌閃動時間
    /// </summary>
    private float[] mClapAct = new float[] { -11, -11, -11, -11, -11, -11 };

    /// <summary>
    /// Suffix appended to localized widget paths and stage sprite names when they are looked up.
    /// </summary>
    private string mLanguage = string.Empty;

    /// <summary>
    /// Fixes the table transform, fetches the blackjack UI, registers every audio child under one
    /// shared path, and then starts the Init coroutine that builds the rest of the table.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        // Fixed placement and uniform 0.648 scale of the table object inside its parent.
        transform.localPosition = new Vector3(63f, -21f, 0f);
        transform.localEulerAngles = new Vector3(0f, 0f, 0f);
        transform.localScale = new Vector3(0.648f, 0.648f, 0.648f);

        // mTableUI must be set before anything reads the UI property, because UI casts this object
        // to TUI_BlackJack.
        mTableUI = GameInfo.UIMgr.GetUI(eUI.BlackJack);

        // Every sound source is a child of this node; the handles get no clips here, since
        // LoadAudio and LoadAllAudio attach them later.
        string vAudioPath = "Panel_BlackJack/InfoContainer/Audios/";
        Aud_Music = GameInfo.AudioMgr.Add(mTableUI.FindChild(vAudioPath + "Aud_Music"), eAudio.Music);
        Aud_SingleBet = GameInfo.AudioMgr.Add(mTableUI.FindChild(vAudioPath + "Aud_SingleBet"), eAudio.Sound);
        Aud_Command = GameInfo.AudioMgr.Add(mTableUI.FindChild(vAudioPath + "Aud_Command"), eAudio.Sound);
        mAud_TimeUp = GameInfo.AudioMgr.Add(mTableUI.FindChild(vAudioPath + "Aud_TimeUp"), eAudio.Sound);
        mAud_Win = GameInfo.AudioMgr.Add(mTableUI.FindChild(vAudioPath + "Aud_Win"), eAudio.Sound);
        mAud_Lose = GameInfo.AudioMgr.Add(mTableUI.FindChild(vAudioPath + "Aud_Lose"), eAudio.Sound);
        mAud_TimeReciprocal = GameInfo.AudioMgr.Add(mTableUI.FindChild(vAudioPath + "Aud_TimeReciprocal"), eAudio.Sound);
        mAud_Clap = GameInfo.AudioMgr.Add(mTableUI.FindChild(vAudioPath + "Aud_Clap"), eAudio.Sound);
        mAud_Deal = GameInfo.AudioMgr.Add(mTableUI.FindChild(vAudioPath + "Aud_Deal"), eAudio.Sound);
        mAud_Hit = GameInfo.AudioMgr.Add(mTableUI.FindChild(vAudioPath + "Aud_Hit"), eAudio.Sound);
        mAud_GiveUp_or_Insure = GameInfo.AudioMgr.Add(mTableUI.FindChild(vAudioPath + "Aud_GiveUp_Or_Insure"), eAudio.Sound);
        mAud_Draw = GameInfo.AudioMgr.Add(mTableUI.FindChild(vAudioPath + "Aud_Draw"), eAudio.Sound);
        mAud_BlackJack = GameInfo.AudioMgr.Add(mTableUI.FindChild(vAudioPath + "Aud_BlackJack"), eAudio.Sound);
        mAud_Three_7 = GameInfo.AudioMgr.Add(mTableUI.FindChild(vAudioPath + "Aud_Three_7"), eAudio.Sound);
        mAud_Level_5 = GameInfo.AudioMgr.Add(mTableUI.FindChild(vAudioPath + "Aud_Level_5"), eAudio.Sound);
        mAud_Compare = GameInfo.AudioMgr.Add(mTableUI.FindChild(vAudioPath + "Aud_Compare"), eAudio.Sound);
        mAud_Bust = GameInfo.AudioMgr.Add(mTableUI.FindChild(vAudioPath + "Aud_Bust"), eAudio.Sound);
        mAud_Stage = GameInfo.AudioMgr.Add(mTableUI.FindChild(vAudioPath + "Aud_Stage"), eAudio.Sound);
        // Goes through UI, so it depends on mTableUI having been assigned above.
        UI.OUIPokerBet.Aud_ChangeChip = GameInfo.AudioMgr.Add(mTableUI.FindChild(vAudioPath + "Aud_ChangeChip"), eAudio.Sound);

        // Init runs as a coroutine and sets IsInitFinish only after all widgets, textures and
        // sounds are loaded.
        StartCoroutine(Init());
    }

    /// <summary>
    /// Left empty; setup happens in Awake and Init.
    /// </summary>
    protected override void Start()
    {
    }

    /// <summary>
    /// Per-frame driver: returns until the join snapshot is in and stops while quitting, then runs
    /// the base update, the countdowns and the animation state machines in a fixed order.
    /// </summary>
    protected override void Update()
    {
        // Until CheckIsIntoFinish reports true, none of the widget arrays are touched each frame,
        // so Update doesn't run against seats before DoInto has filled them.
        if (!CheckIsIntoFinish() || IsReadyQuit)
        {
            return;
        }

        base.Update();

        // Countdowns run before the animation handlers so that timer expiry in a frame is seen
        // before cards and chips are moved.
        DoInsureReciprocal();
        DoHitCardTimeReciprocal();
        DoHitDisplay();
        DoShowClapDisplay();
        DoChipMoveDisplay();
        DoCardRecoverDisplay();
    }

    /// <summary>
    /// Frees the table's own audio handles when the object is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        Aud_Music.Free();
        Aud_SingleBet.Free();
        Aud_Command.Free();
        mAud_TimeUp.Free();
        mAud_Win.Free();
        mAud_Lose.Free();
        mAud_TimeReciprocal.Free();
        mAud_Clap.Free();
        mAud_Deal.Free();
        mAud_Hit.Free();
        mAud_GiveUp_or_Insure.Free();
        mAud_Draw.Free();
        mAud_BlackJack.Free();
        mAud_Three_7.Free();
        mAud_Level_5.Free();
        mAud_Compare.Free();
        mAud_Bust.Free();
        mAud_Stage.Free();
    }

    /// <summary>
    /// Builds every widget reference the state machines use, loads card textures and sounds, and
    /// sets IsInitFinish at the end; the yields make it span several frames.
    /// </summary>
    protected override System.Collections.IEnumerator Init()
    {
        // Current bet, bets waiting to be sent, and the previous round's bet that repeat betting
        // copies from.
        mBetData = new rBCData();
        mTempBetData = new rBCData();
        mBeforeBetData = new rBCData();

        #region UI
        #region 物件創建
        // One texture slot per card code; 53 slots so codes can index it directly, and code 0 is
        // treated elsewhere as no card.
        mPokeCard_Tex = new UITexture[53];
        // Six entries: index 0 is the banker and 1 to 5 are seats or screen positions, depending
        // on the array.
        mCardData = new rCardData[mMaxPlayerNum + 1];
        mPlayerData = new rJoinTablePlayer_BJ[mMaxPlayerNum + 1];
        mPlayerInfo = new GameObject[mMaxPlayerNum + 1];
        mPlayerMoney_Label = new UILabel[mMaxPlayerNum + 1];
        mPlayerBet_Label = new UILabel[mMaxPlayerNum + 1];
        mPlayerCard = new rCardObj_BJ[mMaxPlayerNum + 1];
        for (int i = 0; i < 53; ++i)
        {
            mPokeCard_Tex[i] = new UITexture();
        }

        // Each entry gets an empty card widget holder before the lookup loop fills its arrays.
        for (int i = 0; i < mMaxPlayerNum + 1; ++i)
        {
            mPlayerCard[i] = new rCardObj_BJ();
        }

        for (int i = 0; i < mMaxPlayerNum + 1; ++i)
        {
            mPlayerData[i] = new rJoinTablePlayer_BJ();
            mCardData[i] = new rCardData();

            // Positions 1 to 5 get two decks of five card widgets each, while position 0 is the
            // banker's single row filled in the else branch.
            if (i > 0)
            {
                // Widget names are numbered by screen position, so mPlayerInfo[i] is the panel at
                // position i; index 0 stays null.
                mPlayerInfo[i] = mTableUI.FindChild("Panel_BlackJack/InfoContainer/PlayerInfo" + i).gameObject;

                // Position 3 is the local player's spot, set by SetGameSeatIdx, so it gets no
                // OUISymbol head icon; DoInto and Rcv_OtherPlayer only configure icons for other
                // seats.
                if (i != 3)
                    mPlayerInfo[i].transform.FindChild("Icon").gameObject.AddComponent<OUISymbol>();

                mPlayerInfo[i].SetActive(false);
                // Deck d uses child "Deck1" or "Deck2"; both decks are wired up even though the
                // second is used only after a split.
                for (int d = 0; d < mMaxDeckNum; ++d)
                {
                    for (int c = 0; c < mMaxCardNum; ++c)
                    {
                        // Card c of deck d is the child "Deck{d+1}/Card{c+1}".
                        mPlayerCard[i].Card_Tex[d][c] = mPlayerInfo[i].transform.FindChild("Deck" + (d + 1) + "/Card" + (c + 1)).GetComponent<UITexture>();
                        // Card depths step by 2 from 4 to 12 (card 1 is 4, card 5 is 12), so later
                        // cards draw over earlier ones; DoHideTableInfo restores the same values.
                        mPlayerCard[i].Card_Tex[d][c].depth = (c + 1) * 2 + 2;
                        mPlayerCard[i].Card_Tex[d][c].gameObject.SetActive(false);
                    }
                    mPlayerCard[i].Card_Point[d] = mPlayerInfo[i].transform.FindChild("Deck" + (d + 1) + "/Point").GetComponent<UILabel>();
                    mPlayerCard[i].Card_Point[d].text = string.Empty;
                    mPlayerCard[i].Card_Point[d].gameObject.SetActive(false);

                    mPlayerCard[i].Card_Type[d] = mPlayerInfo[i].transform.FindChild("Deck" + (d + 1) + "/CardTypeArt").gameObject;
                    // Raising the particle renderer's sorting order keeps the hand-type effect
                    // drawing over the table.
                    mPlayerCard[i].Card_Type[d].transform.FindChild("Black/UIB_ef_02").gameObject.GetComponent<Renderer>().sortingOrder = 1;
                    mPlayerCard[i].Card_Type[d].SetActive(false);
                    
                    mPlayerCard[i].Card_Win[d] = mPlayerInfo[i].transform.FindChild("Deck" + (d + 1) + "/WinArt").gameObject;
                    mPlayerCard[i].Card_Win[d].transform.FindChild("WIN/UIB_ef_01").gameObject.GetComponent<Renderer>().sortingOrder = 1;
                    mPlayerCard[i].Card_Win[d].SetActive(false);
                    // The UIB_Win state is set to half speed from time 0 and played once while the
                    // object is still inactive; DoShowWinORLose plays it again at settlement.
                    Animation tAni = mPlayerCard[i].Card_Win[d].GetComponent<Animation>();
                    AnimationState tAniSta = tAni["UIB_Win"];
                    tAniSta.speed = 0.5f;
                    tAniSta.time = 0;
                    tAni.Play("UIB_Win");
                    
                    mPlayerCard[i].Card_Lose[d] = mPlayerInfo[i].transform.FindChild("Deck" + (d + 1) + "/LoseArt").gameObject;
                    mPlayerCard[i].Card_Lose[d].transform.FindChild("Lost/UIB_ef_04").gameObject.GetComponent<Renderer>().sortingOrder = 1;
                    mPlayerCard[i].Card_Lose[d].SetActive(false);
                    tAni = mPlayerCard[i].Card_Lose[d].GetComponent<Animation>();
                    tAniSta = tAni["UIB_Lost"];
                    tAniSta.speed = 0.5f;
                    tAniSta.time = 0;
                    tAni.Play("UIB_Lost");

                    mPlayerCard[i].Card_Draw[d] = mPlayerInfo[i].transform.FindChild("Deck" + (d + 1) + "/DrawWord").gameObject;
                    mPlayerCard[i].Card_Draw[d].SetActive(false);

                    mPlayerCard[i].Card_Bet_Split[d] = mPlayerInfo[i].transform.FindChild("Deck" + (d + 1) + "/BetValue_Split").GetComponent<UILabel>();
                    mPlayerCard[i].Card_Bet_Split[d].gameObject.SetActive(false);

                    mPlayerCard[i].Card_MoveChip[d] = mPlayerInfo[i].transform.FindChild("Deck" + (d + 1) + "/MoveChip").gameObject;
                    // Ten chip sprites per deck stack; SetChipObj_* coroutines decide how many are
                    // shown for an amount.
                    for (int c = 0; c < mMaxBetChipNum; ++c)
                    {
                        mPlayerCard[i].Card_MoveChip_Sprite[d][c] = mPlayerCard[i].Card_MoveChip[d].transform.FindChild("Chip_" + (c + 1)).GetComponent<UISprite>();
                        // Chip depths run from 3 to 12 so each chip covers the one below.
                        mPlayerCard[i].Card_MoveChip_Sprite[d][c].depth = 3 + c;
                        mPlayerCard[i].Card_MoveChip_Sprite[d][c].gameObject.SetActive(false);
                    }

                    mPlayerCard[i].Card_BustWord[d] = mPlayerInfo[i].transform.FindChild("Deck" + (d + 1) + "/BustArt").gameObject;
                    mPlayerCard[i].Card_BustWord[d].transform.FindChild("bown/UIB_ef_03").gameObject.GetComponent<Renderer>().sortingOrder = 1;
                    mPlayerCard[i].Card_BustWord[d].SetActive(false);

                    mPlayerCard[i].Card_MoneyChange[d] = mPlayerInfo[i].transform.FindChild("Deck" + (d + 1) + "/MoneyChange").GetComponent<UILabel>();
                    // Depth 17 puts the floating money text above the highest card depth of 12.
                    mPlayerCard[i].Card_MoneyChange[d].depth = 17;

                    mPlayerCard[i].Catd_Clap[d] = mPlayerInfo[i].transform.FindChild("Deck" + (d + 1) + "/ClapEffect").gameObject;
                    mPlayerCard[i].Catd_Clap[d].SetActive(false);
                    // Loads the 21-point flash effect once per deck per position, waiting for each
                    // load, so ten bundle loads run one after another during Init.
                    yield return StartCoroutine(Load_BJEffect("Effect_BJ", i, d));
                }

                // Streak badge, looked up with the language suffix.
                mPlayerCard[i].Card_WinCount = mPlayerInfo[i].transform.FindChild("ContinuousWin" + mLanguage).gameObject;
                mPlayerCard[i].Card_WinCount.SetActive(false);
                
                mPlayerMoney_Label[i] = mPlayerInfo[i].transform.FindChild("Money/Value").GetComponent<UILabel>();
                mPlayerBet_Label[i] = mPlayerInfo[i].transform.FindChild("BetValue").GetComponent<UILabel>();
                mPlayerBet_Label[i].text = string.Empty;
                mPlayerBet_Label[i].gameObject.SetActive(false);
            }
            else
            {
                // The banker has only deck 0 but up to mBankMaxCardNum (11) cards, and has no win,
                // lose, draw, chip or money widgets.
                for (int c = 0; c < mBankMaxCardNum; ++c)
                {
                    mPlayerCard[i].Card_Tex[0][c] = mTableUI.FindChild("Panel_BlackJack/InfoContainer/Bank/Card" + (c + 1)).GetComponent<UITexture>();
                    mPlayerCard[i].Card_Tex[0][c].gameObject.SetActive(false);
                }
                mPlayerCard[i].Card_Point[0] = mTableUI.FindChild("Panel_BlackJack/InfoContainer/Bank/Point").GetComponent<UILabel>();
                mPlayerCard[i].Card_Point[0].text = string.Empty;
                mPlayerCard[i].Card_Point[0].gameObject.SetActive(false);

                mPlayerCard[i].Card_Type[0] = mTableUI.FindChild("Panel_BlackJack/InfoContainer/Bank/CardTypeArt").gameObject;
                mPlayerCard[i].Card_Type[0].SetActive(false);

                mPlayerCard[i].Card_BustWord[0] = mTableUI.FindChild("Panel_BlackJack/InfoContainer/Bank/BustArt").gameObject;
                mPlayerCard[i].Card_BustWord[0].transform.FindChild("bown/UIB_ef_03").gameObject.GetComponent<Renderer>().sortingOrder = 1;
                mPlayerCard[i].Card_BustWord[0].SetActive(false);
            }
        }

        // Digit sprite for the countdown; its name is set as "BJ_numc_0" followed by the remaining
        // seconds.
        mTime_Sprite = mTableUI.FindChild("Panel_BlackJack/InfoContainer/Table/Time").GetComponent<UISprite>();
        mTime_Sprite.spriteName = string.Empty;

        mTime_Tex = mTableUI.FindChild("Panel_BlackJack/InfoContainer/Table/Wait_Color").GetComponent<UITexture>();
        // A fill of 0 hides the timer bar until a countdown starts.
        mTime_Tex.fillAmount = 0;

        // Insurance prompt; the stage handlers show it and the Yes/No buttons hide it.
        mInsuranceMsgBox = mTableUI.FindChild(Const_BlackJack.InsuranceMsgBox + mLanguage).gameObject;

        StageKind_Sprite = mTableUI.FindChild("Panel_BlackJack/InfoContainer/Table/StageKind").GetComponent<UISprite>();
        StageKind_Sprite.spriteName = "WaitStart" + mLanguage;
        StageKindBg_Sprite = mTableUI.FindChild("Panel_BlackJack/InfoContainer/Table/StageKind/StageBackground").GetComponent<UISprite>();
        // Anchors the floating stage title to the main camera so it follows the screen rather than
        // the scaled table.
        mTableUI.FindChild("Panel_BlackJack/InfoContainer/Table/StageTitle").GetComponent<UIWidget>().SetAnchor(GameInfo.GameMgr.MainCamera.gameObject);
        StageTitle_Sprite = mTableUI.FindChild("Panel_BlackJack/InfoContainer/Table/StageTitle/StageKind").GetComponent<UISprite>();
        StageTitle_Sprite.spriteName = "WaitStart" + mLanguage;
        StageTitle_Sprite.gameObject.SetActive(false);
        StageTitleBg_Sprite = mTableUI.FindChild("Panel_BlackJack/InfoContainer/Table/StageTitle/StageKind/StageBackground").GetComponent<UISprite>();
        // Three stage indicator dots, hidden until DoStageAction clears them on first entry.
        for (int i = 0; i < 3; ++i)
        {
            StagePoint[i] = mTableUI.FindChild("Panel_BlackJack/InfoContainer/Table/StageKind/StagePoint" + (i + 1)).gameObject;
            StagePoint[i].SetActive(false);
        }

        // Yes asks the server for insurance; No only closes the prompt.
        mTableUI.OnUIClick(Const_BlackJack.InsuranceMsgBox + mLanguage + "/Button_Yes", Button_DoBuyInsure);

        mTableUI.OnUIClick(Const_BlackJack.InsuranceMsgBox + mLanguage + "/Button_No", Button_DoNoInsure);

        // 重複投注
        mTableUI.OnUIClick(Const_BlackJack.BetContainer + mLanguage + "/Button_01", Button_ContinueBet);

        // 清除投注
        mTableUI.OnUIClick(Const_BlackJack.BetContainer + mLanguage + "/Button_02", Button_ClearBet);

        // 指令按鈕
        for (int i = 0; i < 4; ++i)
        {
            // Command buttons pass 1 to 4 to Button_Command_Click: 1 split, 2 double, 3 stand, 4
            // hit.
            mTableUI.OnUIClick(Const_BlackJack.CommandContainer + mLanguage + "/Button_0" + (i + 1), Button_Command_Click,(byte)(i+1));
        }
        mTableUI.OnUIClick("Panel_BlackJack/InfoContainer/Background/BetClick", Button_Chip_Click);

        // Starts with the bet panels slid off-screen and CanStartBet false.
        SetBetUIActive(false);
        #endregion
        #endregion

        // Card textures load after mPokeCard_Tex has been filled with UITexture holders above,
        // since LoadCardTexture writes into them.
        yield return StartCoroutine(LoadCardTexture());

        // Each audio load waits for the previous one; the background load also starts the music.
        yield return StartCoroutine(LoadAudio("Aud_Background", "BackgroundMusic"));
        yield return StartCoroutine(LoadAudio("Aud_Draw", "Draw"));
        yield return StartCoroutine(LoadAudio("Aud_Lose", "Lose"));
        yield return StartCoroutine(LoadAudio("Aud_Win", "Win"));
        yield return StartCoroutine(LoadAllAudio("Aud_CardType"));
        yield return StartCoroutine(LoadAllAudio("Aud_Game"));

        // Set last so anything waiting on initialization sees widgets, textures and sounds all in
        // place.
        IsInitFinish = true;
    }

    /// <summary>
    /// 讀取音效
    /// </summary>
    /// <param name="vName"></param>
    /// <param name="vAudioName"></param>
    /// <returns></returns>
    private IEnumerator LoadAudio(string vName, string vAudioName)
    {
        // Loads one named clip into a temporary resource holder and attaches it to the matching
        // handle by vName; an unknown vName loads and discards the clip.
        TResObject vObject = new TResObject();

        // Audio lives under the persistent data folder, in a language-specific subfolder.
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath +
                       "Games/BlackJack/Audios/";

        yield return StartCoroutine(GameInfo.DataMgr.LoadAudio(vPath, vName, vAudioName, vObject));

        // Background music is the only clip started here; it loops and plays right away.
        if (vName == "Aud_Background")
        {
            if (vObject.Obj != null)
            {
                Aud_Music.clip = vObject.Obj as AudioClip;
                Aud_Music.playOnAwake = false;
                Aud_Music.loop = true;
                Aud_Music.Play();
            }
            else
            {
                // On a failed load the music handle is left without a clip, so it stays silent.
                Aud_Music.clip = null;
            }
        }

        // For the effect clips a failed load leaves the handle as it was.
        if (vName == "Aud_Draw")
        {
            if (vObject.Obj != null)
            {
                mAud_Draw.clip = vObject.Obj as AudioClip;
                mAud_Draw.playOnAwake = false;
                mAud_Draw.loop = false;
            }
        }

        if (vName == "Aud_Lose")
        {
            if (vObject.Obj != null)
            {
                mAud_Lose.clip = vObject.Obj as AudioClip;
                mAud_Lose.playOnAwake = false;
                mAud_Lose.loop = false;
            }
        }

        if (vName == "Aud_Win")
        {
            if (vObject.Obj != null)
            {
                mAud_Win.clip = vObject.Obj as AudioClip;
                mAud_Win.playOnAwake = false;
                mAud_Win.loop = false;
            }
        }

        // The holder is disposed after the clip reference has been handed to the audio handle.
        vObject.Dispose();
        vObject = null;

    }

    /// <summary>
    /// Loads every clip in a named bundle and assigns each one to a handle by clip name; names that
    /// match nothing are ignored, and nothing happens when Objs is null.
    /// </summary>
    private IEnumerator LoadAllAudio(string vName)
    {
        TResObject vObject = new TResObject();

        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath +
                       "Games/BlackJack/Audios/";
        yield return StartCoroutine(GameInfo.DataMgr.LoadAllAudio(vPath, vName, vObject));

        // Hand-type announcement sounds: blackjack, three sevens and five cards.
        if (vName == "Aud_CardType")
        {
            if (vObject.Objs != null)
            {
                // Every object is compared with every name, so one bundle entry can fill several
                // handles.
                for (int i = 0; i < vObject.Objs.Length; ++i)
                {
                    if (vObject.Objs[i].name == "BlackJack")
                    {
                        mAud_BlackJack.clip = vObject.Objs[i] as AudioClip;
                        mAud_BlackJack.playOnAwake = false;
                        mAud_BlackJack.loop = false;
                    }
                    if (vObject.Objs[i].name == "Three7")
                    {
                        mAud_Three_7.clip = vObject.Objs[i] as AudioClip;
                        mAud_Three_7.playOnAwake = false;
                        mAud_Three_7.loop = false;
                    }
                    if (vObject.Objs[i].name == "Level5")
                    {
                        mAud_Level_5.clip = vObject.Objs[i] as AudioClip;
                        mAud_Level_5.playOnAwake = false;
                        mAud_Level_5.loop = false;
                    }
                }
            }
        }

        if (vName == "Aud_Game")
        {
            if (vObject.Objs != null)
            {
                for (int i = 0; i < vObject.Objs.Length; ++i)
                {
                    if (vObject.Objs[i].name == "SingleBet_Chip")
                    {
                        Aud_SingleBet.clip = vObject.Objs[i] as AudioClip;
                        Aud_SingleBet.playOnAwake = false;
                        Aud_SingleBet.loop = false;
                    }

                    if (vObject.Objs[i].name == "TimeUp")
                    {
                        mAud_TimeUp.clip = vObject.Objs[i] as AudioClip;
                        mAud_TimeUp.playOnAwake = false;
                        mAud_TimeUp.loop = false;
                    }
                    if (vObject.Objs[i].name == "DealCard")
                    {
                        mAud_Deal.clip = vObject.Objs[i] as AudioClip;
                        mAud_Deal.playOnAwake = false;
                        mAud_Deal.loop = false;
                    }
                    if (vObject.Objs[i].name == "HitCard")
                    {
                        mAud_Hit.clip = vObject.Objs[i] as AudioClip;
                        mAud_Hit.playOnAwake = false;
                        mAud_Hit.loop = false;
                    }
                    // The "Command_Button" clip is assigned here and again to Aud_Command below,
                    // so both handles play the same sound.
                    if (vObject.Objs[i].name == "Command_Button")
                    {
                        mAud_GiveUp_or_Insure.clip = vObject.Objs[i] as AudioClip;
                        mAud_GiveUp_or_Insure.playOnAwake = false;
                        mAud_GiveUp_or_Insure.loop = false;
                    }
                    if (vObject.Objs[i].name == "Compare")
                    {
                        mAud_Compare.clip = vObject.Objs[i] as AudioClip;
                        mAud_Compare.playOnAwake = false;
                        mAud_Compare.loop = false;
                    }
                    if (vObject.Objs[i].name == "BustCard")
                    {
                        mAud_Bust.clip = vObject.Objs[i] as AudioClip;
                        mAud_Bust.playOnAwake = false;
                        mAud_Bust.loop = false;
                    }
                    if (vObject.Objs[i].name == "TimeReciprocal")
                    {
                        mAud_TimeReciprocal.clip = vObject.Objs[i] as AudioClip;
                        mAud_TimeReciprocal.playOnAwake = false;
                        mAud_TimeReciprocal.loop = false;
                    }
                    if (vObject.Objs[i].name == "Clap")
                    {
                        mAud_Clap.clip = vObject.Objs[i] as AudioClip;
                        mAud_Clap.playOnAwake = false;
                        mAud_Clap.loop = false;
                    }
                    if (vObject.Objs[i].name == "Stage")
                    {
                        mAud_Stage.clip = vObject.Objs[i] as AudioClip;
                        mAud_Stage.playOnAwake = false;
                        mAud_Stage.loop = false;
                    }
                    if (vObject.Objs[i].name == "Command_Button")
                    {
                        Aud_Command.clip = vObject.Objs[i] as AudioClip;
                        Aud_Command.playOnAwake = false;
                        Aud_Command.loop = false;
                    }
                    // The chip-change sound lives on the bet panel object, not on this table.
                    if (vObject.Objs[i].name == "ChangeChip")
                    {
                        UI.OUIPokerBet.Aud_ChangeChip.clip = vObject.Objs[i] as AudioClip;
                        UI.OUIPokerBet.Aud_ChangeChip.playOnAwake = false;
                        UI.OUIPokerBet.Aud_ChangeChip.loop = false;
                    }
                }
            }
        }

        vObject.Dispose();
        vObject = null;
    }

    /// <summary>
    /// Loads all card textures and stores each one at the slot whose expected name is at the same
    /// index in POKER_BJ_Texture.
    /// </summary>
    private IEnumerator LoadCardTexture()
    {
        TResObject vObject = new TResObject();
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath +
                       "Games/BlackJack/Mats/";
        yield return
                    StartCoroutine(GameInfo.DataMgr.LoadAllTexture(vPath, "Mat_Card",
                                                                   vObject));
        // Matching is by name, so the order of the loaded objects doesn't matter; the inner loop
        // stops at the first name match.
        for (int i = 0; i < Const_BlackJack.POKER_BJ_Texture.Length; ++i)
        {
            for (int j = 0; j < Const_BlackJack.POKER_BJ_Texture.Length; ++j)
            {
                if (vObject.Objs[j].name == Const_BlackJack.POKER_BJ_Texture[i])
                {
                    mPokeCard_Tex[i].mainTexture = vObject.Objs[j] as Texture;
                    break;
                }
            }
        }
        vObject.Dispose();
        vObject = null;
    }

    /// <summary>
    /// 特效讀取
    /// </summary>
    /// <param name="vName"></param>
    /// <param name="vTime"></param>
    private IEnumerator Load_Effect(string vName, float vTime)
    {
        // Loads a one-shot lobby effect, parents it under the table shell and destroys it after
        // vTime seconds; Rcv_Clearing uses it for fireworks and coins on a win.
        TResObject vObj = new TResObject();
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath +
                       "Lobby/UIs/Effects/";

        yield return StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, vName, vObj, true));

        // If the bundle is missing or isn't a GameObject, nothing is shown and the holder is still
        // disposed.
        GameObject vObject = vObj.Obj as GameObject;
        if (vObject != null)
        {
            // The prefab's local transform is saved first because changing the parent rewrites
            // local values to keep world placement; restoring them applies the authored offsets
            // under the new parent.
            Vector3 vPos = vObject.transform.localPosition;
            Vector3 vRot = vObject.transform.localEulerAngles;
            Vector3 vSca = vObject.transform.localScale;

            vObject.transform.parent = mTableUI.Shell.Transform;
            vObject.transform.localPosition = vPos;
            vObject.transform.localEulerAngles = vRot;
            vObject.transform.localScale = vSca;
            // Sorting order 1 lifts the effect above the table widgets.
            vObject.GetComponent<Renderer>().sortingOrder = 1;

            // Unity removes the object vTime seconds later, so no further cleanup is needed here.
            Destroy(vObject, vTime);
        }
        vObj.Dispose();
        vObj = null;
    }

    /// <summary>
    /// 清除下注資料
    /// </summary>
    private void ClearBetData()
    {
        // Only zeroes the amount; DoClearBetData resets the labels, chips and buttons.
        BetData.TotalMoney = 0;
    }

    /// <summary>
    /// 清除玩家資料
    /// </summary>
    /// <param name="vSeatIdx"></param>
    private void ClearPlayerData(byte vSeatIdx)
    {
        // The panel is hidden first, because GameSeatIdx, which locates it, is zeroed at the end;
        // card data in mCardData is left untouched.
        mPlayerInfo[mPlayerData[vSeatIdx].GameSeatIdx].SetActive(false);
        mPlayerData[vSeatIdx].NickName = string.Empty;
        mPlayerData[vSeatIdx].PlayerID = 0;
        mPlayerData[vSeatIdx].FBID = string.Empty;
        mPlayerData[vSeatIdx].HeadID = 0;
        mPlayerData[vSeatIdx].SeatIdx = 0;
        mPlayerData[vSeatIdx].Money = 0;
        mPlayerData[vSeatIdx].GameSeatIdx = 0;
    }

    /// <summary>
    /// 計算撲克點數
    /// </summary>
    /// <param name="vSeatIdx"></param>
    /// <param name="vDeckIdx"></param>
    private void CalcCardPoint(byte vSeatIdx, byte vDeckIdx = 0)
    {
        // Scores one deck: builds a point table from card codes, computes the hard total (aces
        // count 1) and a soft total (one ace counted as 11 if that stays at or below 21), then
        // classifies the hand and updates the point label.
        byte[] Points;

        // Only the first nCardNum entries are summed; later slots may hold stale or zero codes.
        byte nCardNum = mCardData[vSeatIdx].CardNum[vDeckIdx];//卡牌數量
        byte nCardPoint = 0;//卡牌點數
        byte nCardPoint_11 = 0;//A算11點時的點數
        byte nCardBeforePoint = 0; // 檢查點數有無更改

        #region 紀錄撲克牌點數
        // The banker's row has 11 slots and a player's deck has 5; every slot is mapped through
        // POKER_BJ_POINT even if empty.
        if (vSeatIdx == 0)
        {
            Points = new byte[mBankMaxCardNum];
            for (int i = 0; i < mBankMaxCardNum; ++i)
            {
                Points[i] = Const_BlackJack.POKER_BJ_POINT[mCardData[vSeatIdx].Cards[vDeckIdx][i]];
            }
        }
        else
        {
            Points = new byte[mMaxCardNum];
            for (int i = 0; i < mMaxCardNum; ++i)
            {
                Points[i] = Const_BlackJack.POKER_BJ_POINT[mCardData[vSeatIdx].Cards[vDeckIdx][i]];
            }
        }
        #endregion
        #region 計算卡牌點數
        // Hard total, with each ace counting its table value of 1.
        for (int i = 0; i < nCardNum; ++i)
        {
            //卡牌點數
            nCardPoint += Points[i];
        }

        // Soft total: starting from the hard total, each ace adds 10 only while the result stays
        // at or below 21. A,6 gives 7 and 17; A,A,9 gives 11, then 21 from the first ace, and the
        // second ace can't add (31).
        nCardPoint_11 = nCardPoint;
        for (int i = 0; i < nCardNum; ++i)
        {
            if (Points[i] == 1 && (nCardPoint_11 + 10) <= 21)
            {
                nCardPoint_11 += 10;
            }
        }
        // Previous stored point, read before it is overwritten, so the 21-flash below fires only
        // on the first time a deck reaches 21.
        nCardBeforePoint = mCardData[vSeatIdx].Point[vDeckIdx];
        // The hard total is stored first; the TwoValue branch below replaces it with the soft
        // total.
        mCardData[vSeatIdx].Point[vDeckIdx] = nCardPoint;

        // Runs for the local seat while Point holds the hard total, so bust is judged on the hard
        // value.
        if (vSeatIdx == MineSeatIdx)
        {
            DoPointOverAction();
        }

        

        // Player labels are found through the seat's screen index, the banker's directly at index
        // 0.
        if (vSeatIdx != 0)
        {
            if (nCardPoint > 0)
            {
                mPlayerCard[mPlayerData[vSeatIdx].GameSeatIdx].Card_Point[vDeckIdx].text =
                    nCardPoint.ToString();
                if (!mPlayerCard[mPlayerData[vSeatIdx].GameSeatIdx].Card_Point[vDeckIdx].gameObject.activeSelf)
                {
                    mPlayerCard[mPlayerData[vSeatIdx].GameSeatIdx].Card_Point[vDeckIdx].gameObject.SetActive(true);
                }
            }
            // Bust is decided on the hard total only, since the soft total never exceeds 21.
            if (nCardPoint > 21)
            {
                mCardData[vSeatIdx].CardType[vDeckIdx] = (byte)Const_BlackJack.BJCardType.BJCardType_Burst;
                return;
            }
        }
        else
        {
            if (nCardPoint > 0)
            {
                mPlayerCard[vSeatIdx].Card_Point[vDeckIdx].text = nCardPoint.ToString();
                if (!mPlayerCard[vSeatIdx].Card_Point[vDeckIdx].gameObject.activeSelf)
                {
                    mPlayerCard[vSeatIdx].Card_Point[vDeckIdx].gameObject.SetActive(true);
                }
            }
            if (nCardPoint > 21)
            {
                mCardData[vSeatIdx].CardType[vDeckIdx] = (byte)Const_BlackJack.BJCardType.BJCardType_Burst;
                return;
            }
        }

        //五小龍
        if (vSeatIdx > 0 && nCardNum == mMaxCardNum && nCardPoint <= 21)
        {
            // Five cards at 21 or less count as the five-card hand for players; the banker can
            // hold more cards and never gets this type.
            mCardData[vSeatIdx].CardType[vDeckIdx] = (byte)Const_BlackJack.BJCardType.BJCardType_FiveLevel;
            return;
        }

        //三個7
        if (nCardPoint == 21 && vSeatIdx > 0 && nCardNum == 3 && Points[0] == Points[1]
            && Points[1] == Points[2] && Points[2] == 7)
        {
            // Three cards each worth 7 give 21 and are typed before the generic 21 checks.
            mCardData[vSeatIdx].CardType[vDeckIdx] = (byte)Const_BlackJack.BJCardType.BJCardType_777;
            return;
        }

        // A two-card soft 21 (an ace and a ten-value card) is a blackjack, for the banker as well;
        // Point and the label become 21.
        if (nCardNum == 2 && nCardPoint_11 == 21)
        {

            mCardData[vSeatIdx].Point[vDeckIdx] = nCardPoint_11;
            mCardData[vSeatIdx].CardType[vDeckIdx] = (byte)Const_BlackJack.BJCardType.BJCardType_BlackJack;
            if (vSeatIdx != 0)
            {
                mPlayerCard[mPlayerData[vSeatIdx].GameSeatIdx].Card_Point[vDeckIdx].text =
                    nCardPoint_11.ToString();
            }
            else
            {
                mPlayerCard[vSeatIdx].Card_Point[vDeckIdx].text = nCardPoint_11.ToString();
            }

            return;
        }

        // Reaching 21 with three or more cards (hard or soft) flashes the label: scaled to 1.2,
        // the effect shown and the clap played, with mClapAct giving 2 seconds before
        // DoShowClapDisplay hides the effect.
        if (vSeatIdx > 0 && nCardNum > 2)
        {
            if (nCardPoint == 21 || nCardPoint_11 == 21)
            {
                // 更新數字
                if (nCardBeforePoint != 21)
                {
                    // The enlarged scale stays until DoHideTableInfo resets it to one.
                    mPlayerCard[mPlayerData[vSeatIdx].GameSeatIdx].Card_Point[vDeckIdx].transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                    mClapAct[mPlayerData[vSeatIdx].GameSeatIdx] = 2;
                    // 開啟閃動動畫
                    mPlayerCard[mPlayerData[vSeatIdx].GameSeatIdx].Card_BJEffect[vDeckIdx].SetActive(true);
                    mAud_Clap.Play();
                }
            }
        }
        

        // The hand has an ace counted as 11, so it is typed TwoValue and its stored point becomes
        // the soft total.
        if (nCardPoint != nCardPoint_11)
        {
            if (vSeatIdx != 0)
            {
                // For players the label shows "hard/soft" (A,5 gives "6/16"), replaced by the soft
                // total alone when that is 21, after a double, or on a split deck whose first card
                // is an ace.
                if (nCardPoint_11 != 21)
                {
                    mPlayerCard[mPlayerData[vSeatIdx].GameSeatIdx].Card_Point[vDeckIdx].text =
                    nCardPoint + "/" + nCardPoint_11;
                }

                if (mCardData[vSeatIdx].CommandKind == Const_BlackJack.BJCommandKind.BJCommandKind_Double)
                {
                    mPlayerCard[mPlayerData[vSeatIdx].GameSeatIdx].Card_Point[vDeckIdx].text =
                    nCardPoint_11.ToString();
                }

                if (nCardPoint_11 == 21)
                {
                    mPlayerCard[mPlayerData[vSeatIdx].GameSeatIdx].Card_Point[vDeckIdx].text =
                    nCardPoint_11.ToString();
                }

                if (mCardData[vSeatIdx].CommandKind == Const_BlackJack.BJCommandKind.BJCommandKind_Split && Points[0] == 1)
                {
                    mPlayerCard[mPlayerData[vSeatIdx].GameSeatIdx].Card_Point[vDeckIdx].text =
                    nCardPoint_11.ToString();
                }
            }
            else
            {
                // The banker shows "hard/soft" only while the soft total is under 17; A,6 displays
                // just "17".
                if (nCardPoint_11 < 17)
                {
                    mPlayerCard[vSeatIdx].Card_Point[vDeckIdx].text = nCardPoint + "/" + nCardPoint_11;
                }
                else
                {
                    mPlayerCard[vSeatIdx].Card_Point[vDeckIdx].text = nCardPoint_11.ToString();
                }
            }

            // Later comparisons such as CheckIsTwentyOne and the settlement read this soft value.
            mCardData[vSeatIdx].Point[vDeckIdx] = nCardPoint_11;
            mCardData[vSeatIdx].CardType[vDeckIdx] = (byte)Const_BlackJack.BJCardType.BJCardType_TwoValue;
            return;
        }
        else
        {
            // No ace counted as 11, so the hard total stored above stands.
            mCardData[vSeatIdx].CardType[vDeckIdx] = (byte)Const_BlackJack.BJCardType.BJCardType_None;
            return;
        }
        #endregion
    }

    #region 確認function
    /// <summary>
    /// 確認玩家是否進入遊戲
    /// </summary>
    /// <returns></returns>
    protected override bool CheckIsInGame()
    {
        // The local player is in the round when their first card slot holds a nonzero code.
        if (mCardData[MineSeatIdx].Cards[0][0] > 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 是否該玩家操作點數階段
    /// </summary>
    /// <returns></returns>
    protected override bool CheckCanAction()
    {
        // True only while the server's acting seat is the local seat.
        if (mNowActionSeatIdx == MineSeatIdx)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 確認玩家當前面額是否到21點
    /// </summary>
    /// <returns></returns>
    private bool CheckIsTwentyOne()
    {
        // NowActionDeck counts from 1, so subtracting 1 gives the array index of the deck being
        // played.
        byte nCardDeck = (byte)(mCardData[MineSeatIdx].NowActionDeck - 1);
        // Exactly 21 on a deck typed neither BlackJack nor TwoValue: a hard 21 or a 21 typed 777
        // or five-card; a soft 21 with three or more cards is TwoValue and doesn't match.
        if (mCardData[MineSeatIdx].Point[nCardDeck] == 21 &&
            mCardData[MineSeatIdx].CardType[nCardDeck] != (byte)Const_BlackJack.BJCardType.BJCardType_BlackJack &&
            mCardData[MineSeatIdx].CardType[nCardDeck] != (byte)Const_BlackJack.BJCardType.BJCardType_TwoValue)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 確認是否可以重複投注
    /// </summary>
    /// <returns></returns>
    private bool CheckCanContinueBet()
    {
        // Repeat betting needs a remembered bet and enough money to cover it again.
        if (BeforeBetData.TotalMoney > 0 && PlayerMoney >= BeforeBetData.TotalMoney)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 確認是否可以清除投注
    /// </summary>
    /// <returns></returns>
    private bool CheckCanClearBet()
    {
        if (BetData.TotalMoney > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 確認是否可以分牌
    /// </summary>
    /// <returns></returns>
    private bool CheckCanDoSplit()
    {
        // Card codes equal modulo 13 are treated as the same rank, for example codes 1 and 14; the
        // player must not have acted yet and must hold at least the current bet again.
        if (mCardData[MineSeatIdx].Cards[0][0] % 13 ==
            mCardData[MineSeatIdx].Cards[0][1] % 13
            && mCardData[MineSeatIdx].CommandKind == Const_BlackJack.BJCommandKind.BJCommandKind_None
            && PlayerMoney >= BetData.TotalMoney)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 確認是否可以加倍
    /// </summary>
    /// <returns></returns>
    private bool CheckCanDoDouble()
    {
        // Doubling is offered only before any command and when money covers the current bet again.
        if (mCardData[MineSeatIdx].CommandKind == Const_BlackJack.BJCommandKind.BJCommandKind_None
            && PlayerMoney >= BetData.TotalMoney)
        {
            return true;
        }
        return false;
    } 

    /// <summary>
    /// 確認是否可以改變籌碼停止時間
    /// </summary>
    /// <returns></returns>
    protected override bool CheckCanChangeCoin()
    {
        // Always allows changing coins, so DoChangeCoin always sends the request.
        return true;
    }

    #endregion

    #region Set function

    /// <summary>
    /// 設置玩家下注金額
    /// </summary>
    /// <param name="vSeatIdx">玩家座位號</param>
    /// <param name="vMoney">玩家下注金額</param>
    private void SetBetLabel(byte vSeatIdx, int vMoney)
    {
        // vSeatIdx is a screen index here; index 0 has no bet label.
        if (vSeatIdx == 0)
        {
            return;
        }

        if (vMoney > 0)
        {
            // Amounts below 1,000,000 are shown in full; larger ones as thousands with "K", so
            // 2,500,000 shows "2500K".
            if (vMoney / 1000 < 1000)
            {
                mPlayerBet_Label[vSeatIdx].text = vMoney.ToString();
            }
            else
            {
                mPlayerBet_Label[vSeatIdx].text = (vMoney / 1000) + "K";
            }

            if (!mPlayerBet_Label[vSeatIdx].gameObject.activeSelf)
            {
                mPlayerBet_Label[vSeatIdx].gameObject.SetActive(true);
            }
        }
        else
        {
            // Zero or negative amounts clear and hide the label.
            mPlayerBet_Label[vSeatIdx].text = string.Empty;
            mPlayerBet_Label[vSeatIdx].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Animates the stage banner for the stage just stored in mBJStage, using vBeforeStage for
    /// transitions; everything before the first yield runs inside Rcv_GameStage, before
    /// DoStageAction.
    /// </summary>
    private IEnumerator SetStageWord_Effect(Const_BlackJack.BJStage vBeforeStage)
    {
        // Any running countdown is cancelled: StageTime -11 stops the countdown handlers until a
        // stage sets a new time.
        mTime_Sprite.spriteName = string.Empty;
        mTime_Tex.fillAmount = 0;
        StageTime = -11;
        mCalcBarTime = StageTime;
        mInsuranceMsgBox.SetActive(false);
        #region 各階段處理

        #region 效果Function

        #region Title移動Function
        // wordTitleTime is computed per stage below but not read afterwards.
        float wordTitleTime = 0f;
        bool tOpenSetBetStatus = false;
        // Old banner name, compared later so the slide-in and its sound run only when the text
        // changes.
        string tOldWord = StageKind_Sprite.spriteName;

        #endregion
        // The corner title is hidden while a new banner is chosen and shown again once the banner
        // is moved away.
        StageTitle_Sprite.gameObject.SetActive(false);
        switch (mBJStage)
        {
            // Each case chooses the banner sprite, its background width and offset, and whether a
            // banner is shown at all.
            case Const_BlackJack.BJStage.BJActKind_ReadyGame:
                StageKind_Sprite.spriteName = StageTitle_Sprite.spriteName =
                                              Const_BlackJack.SHOWWORD_START + mLanguage;
                tOpenSetBetStatus = true;
                mAud_Stage.Play();
                StageKindBg_Sprite.width = StageTitleBg_Sprite.width = 281;
                StageKindBg_Sprite.transform.localPosition = new Vector3(25, 0, 0);
                wordTitleTime = -(Screen.width/2) + StageKindBg_Sprite.width/2;
                break;

            case Const_BlackJack.BJStage.BJActKind_BeginWager:
                StageKind_Sprite.spriteName = StageTitle_Sprite.spriteName =
                                              Const_BlackJack.SHOWWORD_WAGER + mLanguage;
                tOpenSetBetStatus = true;
                mAud_Stage.Play();
                StageKindBg_Sprite.width = StageTitleBg_Sprite.width = 220;
                StageKindBg_Sprite.transform.localPosition = new Vector3(20, 0, 0);
                wordTitleTime = -(Screen.width/2) + StageKindBg_Sprite.width/2;
                break;

            case Const_BlackJack.BJStage.BJActKind_Player_Open:
            case Const_BlackJack.BJStage.BJActKind_Player_Hit:
            case Const_BlackJack.BJStage.BJActKind_Player_GiveUp:
                StageKind_Sprite.spriteName = StageTitle_Sprite.spriteName =
                                              Const_BlackJack.SHOWWORD_HITCARD + mLanguage;
                tOpenSetBetStatus = true;
                StageKindBg_Sprite.width = StageTitleBg_Sprite.width = 220;
                StageKindBg_Sprite.transform.localPosition = new Vector3(20, 0, 0);
                wordTitleTime = -(Screen.width/2) + StageKindBg_Sprite.width/2;
                break;

            case Const_BlackJack.BJStage.BJActKind_Banker_Open:
            case Const_BlackJack.BJStage.BJActKind_Banker_Hit:
                StageKind_Sprite.spriteName = StageTitle_Sprite.spriteName =
                                              Const_BlackJack.SHOWWORD_COMPARE + mLanguage;
                tOpenSetBetStatus = true;
                StageKindBg_Sprite.width = StageTitleBg_Sprite.width = 181;
                StageKindBg_Sprite.transform.localPosition = new Vector3(15, 0, 0);
                wordTitleTime = -(Screen.width/2) + StageKindBg_Sprite.width/2;
                break;

            // At game end the banner is hidden only if it still shows the compare text; other
            // stages not listed hide it.
            case Const_BlackJack.BJStage.BJActKind_EndGame:
                if (StageKind_Sprite.spriteName == Const_BlackJack.SHOWWORD_COMPARE + mLanguage)
                    StageKind_Sprite.gameObject.SetActive(false);
                break;
            default:
                StageKind_Sprite.gameObject.SetActive(false);
                break;
        }
        if (tOpenSetBetStatus)
        {
            // Going straight from insurance to banker open means the banker's hidden card is
            // revealed now: its texture is set, the hand scored, special types shown, and the
            // banners hidden.
            if (mBJStage == Const_BlackJack.BJStage.BJActKind_Banker_Open && vBeforeStage == Const_BlackJack.BJStage.BJActKind_Insure)
            {
                SetPokeCard(0, 0, 1, mCardData[0].Cards[0][1]);
                CalcCardPoint(0, 0);
                if (mCardData[0].CardType[0] > (byte)Const_BlackJack.BJCardType.BJCardType_TwoValue)
                {
                    StartCoroutine(SetCardTypeORBust(0, 0));
                }
                StageKind_Sprite.gameObject.SetActive(false);
                // Hides the title's parent object, not only the title sprite.
                StageTitle_Sprite.parent.gameObject.SetActive(false);
            }
            else
            {
                // The banner object may have been hidden by an earlier stage, so it is reactivated
                // before use.
                if (!StageKind_Sprite.gameObject.activeSelf)
                {
                    StageKind_Sprite.gameObject.SetActive(true);
                }
                // Unchanged text skips the sound and the slide, so repeated stages of the same
                // group don't replay them.
                if (tOldWord != StageKind_Sprite.spriteName)
                {
                    if (StageKind_Sprite.spriteName == (Const_BlackJack.SHOWWORD_COMPARE + mLanguage))
                    {
                        mAud_Compare.Play();
                    }
                    if (StageKind_Sprite.spriteName == (Const_BlackJack.SHOWWORD_HITCARD + mLanguage))
                    {
                        mAud_Stage.Play();
                    }

                    // Both sprites take the atlas image size so differently sized words aren't
                    // stretched.
                    StageTitle_Sprite.width = StageKind_Sprite.width = StageKind_Sprite.GetAtlasSprite().width;
                    StageTitle_Sprite.height = StageKind_Sprite.height = StageKind_Sprite.GetAtlasSprite().height;
                    StageKind_Sprite.transform.localScale = StageTitle_Sprite.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
                    StageKind_Sprite.transform.localPosition = new Vector3(-800, 115, 0f);
                    // Slides the banner from x -800 to 0 over 0.2 seconds.
                    TweenPosition.Begin(StageKind_Sprite.gameObject, 0.2f, new Vector3(0f, 115, 0f));
                    // Every stage except ReadyGame holds the banner for half a second before it is
                    // moved away.
                    if (mBJStage != Const_BlackJack.BJStage.BJActKind_ReadyGame)
                    {
                        yield return new WaitForSeconds(0.5f);
                    }
                }
            }
        }
        #endregion
        //移到角落
        StageKind_Sprite.transform.localPosition = new Vector3(-2000, 279, 0f);
        // Moves the banner off-screen and hides it, leaving only the smaller title visible.
        StageKind_Sprite.gameObject.SetActive(false);
        StageTitle_Sprite.gameObject.SetActive(true);
        // Runs both when betting begins and on the stage right after betting.
        if (mBJStage == Const_BlackJack.BJStage.BJActKind_BeginWager || vBeforeStage == Const_BlackJack.BJStage.BJActKind_BeginWager)
        {
            SetBetButton();
        }
        // The banker's second card is revealed half a second after the banner leaves.
        yield return new WaitForSeconds(0.5f);
        #region 發牌
        // The check uses the banner sprite's name, which stays set while the banner is hidden, so
        // it holds for any stage that chose the compare text.
        if (StageKind_Sprite.spriteName == Const_BlackJack.SHOWWORD_COMPARE + mLanguage)
        {
            SetPokeCard(0, 0, 1, mCardData[0].Cards[0][1]);
            CalcCardPoint(0, 0);
            if (mCardData[0].CardType[0] > (byte)Const_BlackJack.BJCardType.BJCardType_TwoValue)
            {
                StartCoroutine(SetCardTypeORBust(0, 0));
            }
        }

        #endregion
        #endregion
        yield break;
    }

    /// <summary>
    /// 設定玩家金錢跳動數字
    /// </summary>
    private IEnumerator SetMoneyChangeEffect(byte vSeatIdx, byte vDeckIdx, string vMoneyMsg)
    {
        // Deck 0 starts after 0.4 seconds and deck 1 after 0.9, so split results appear one after
        // the other.
        float vWaitTime = vDeckIdx * 0.5f + 0.4f;
        yield return new WaitForSeconds(vWaitTime);

        mPlayerCard[vSeatIdx].Card_MoneyChange[vDeckIdx].text = vMoneyMsg;
        Vector3 vPos = mPlayerCard[vSeatIdx].Card_MoneyChange[vDeckIdx].transform.localPosition;
        mPlayerCard[vSeatIdx].Card_MoneyChange[vDeckIdx].transform.localPosition = new Vector3(vPos.x, vPos.y, 0);
        // The text rises 30 units over 1.5 seconds while it pops: scaled to 3 over 0.3 seconds,
        // then back to 1 over 0.3 seconds.
        TweenPosition.Begin(mPlayerCard[vSeatIdx].Card_MoneyChange[vDeckIdx].gameObject, 1.5f,
                            new Vector3(vPos.x, vPos.y + 30, 0));
        TweenScale.Begin(mPlayerCard[vSeatIdx].Card_MoneyChange[vDeckIdx].gameObject, 0.3f, new Vector3(3, 3, 3));

        yield return new WaitForSeconds(0.3f);
        TweenScale.Begin(mPlayerCard[vSeatIdx].Card_MoneyChange[vDeckIdx].gameObject, 0.3f, new Vector3(1, 1, 1));

        yield return new WaitForSeconds(1.2f);
        // Cleared 1.5 seconds after it appeared (0.3 plus 1.2 seconds).
        mPlayerCard[vSeatIdx].Card_MoneyChange[vDeckIdx].text = string.Empty;
        yield break;
    }

    /// <summary>
    /// 設置撲克牌
    /// </summary>
    /// <param name="vPlayerIdx">座號</param>
    /// <param name="vDeck">牌堆序</param>
    /// <param name="vCardIdx">牌序</param>
    /// <param name="vCard">撲克牌Texture替換</param>
    private void SetPokeCard(byte vPlayerIdx, byte vDeck, byte vCardIdx, byte vCard)
    {
        // Maps the server seat to its screen index; the banker always uses index 0.
        byte Index = mPlayerData[vPlayerIdx].GameSeatIdx;
        if (vPlayerIdx == 0)
        {
            Index = 0;
        }
        mPlayerCard[Index].Card_Tex[vDeck][vCardIdx].mainTexture = mPokeCard_Tex[vCard].mainTexture;
        // Card size follows the seat's command: split hands use the smaller 51x64 size, the banker
        // and local player 68x85, other players 63x75.
        if (mCardData[vPlayerIdx].CommandKind != Const_BlackJack.BJCommandKind.BJCommandKind_Split)
        {
            Vector2 newPos = new Vector2(63, 75);
            if (Index == 0 || vPlayerIdx == MineSeatIdx)
            {
                newPos = new Vector2(68, 85);
            }
            mPlayerCard[Index].Card_Tex[vDeck][vCardIdx].width = (int) newPos.x;
            mPlayerCard[Index].Card_Tex[vDeck][vCardIdx].height = (int) newPos.y;
        }
        else
        {
            mPlayerCard[Index].Card_Tex[vDeck][vCardIdx].width = 51;
            mPlayerCard[Index].Card_Tex[vDeck][vCardIdx].height = 64;
        }
    }

    private IEnumerator SetCardTypeORBust(byte vSeatIdx, byte vDeckIdx)
    {
        // Waits 0.4 seconds so the type art appears after the card has landed.
        yield return new WaitForSeconds(0.4f);
        DoSetCardType(mCardData[vSeatIdx].CardType[vDeckIdx], vSeatIdx, vDeckIdx);
        // Bust art is added only when the stored point is above 21.
        if (mCardData[vSeatIdx].Point[vDeckIdx] > 21)
        {
            StartCoroutine(DoChangeBustScale(vSeatIdx, vDeckIdx));
        }
    }

    /// <summary>
    /// 設置遊戲持方方位
    /// </summary>
    /// <param name="vSeatIdx"></param>
    private void SetGameSeatIdx(byte vSeatIdx)
    {
        // The local seat is always drawn at position 3; other seats are rotated around it.
        if (vSeatIdx == MineSeatIdx)
        {
            mPlayerData[vSeatIdx].GameSeatIdx = 3;
        }
        else
        {
            // Offset per local seat, chosen so that (local seat + offset) % 5 is 3: seat 1 +2,
            // seat 2 +1, seat 3 0, seat 4 -1, seat 5 +3; entry 0 isn't used for seats 1 to 5.
            int[] nGetSeatIdx =
            {
                /*0*/0,
                /*1*/2,
                /*2*/1,
                /*3*/0,
                /*4*/-1,
                /*5*/3
            };
            // Keeps seat order around the table: with local seat 4, seat 5 goes to 4, seat 1 gives
            // 0 and becomes 5, seat 2 goes to 1, and seat 3 goes to 2.
            if ((vSeatIdx + nGetSeatIdx[MineSeatIdx]) % mMaxPlayerNum != 0)
            {
                mPlayerData[vSeatIdx].GameSeatIdx = (byte)((vSeatIdx + nGetSeatIdx[MineSeatIdx]) % mMaxPlayerNum);
            }
            else
            {
                // A remainder of 0 is mapped to position 5, since position 0 is the banker.
                mPlayerData[vSeatIdx].GameSeatIdx = mMaxPlayerNum;
            }
        }
    }

    /// <summary>
    /// 設定重複下注
    /// </summary>
    private void SetContinueBet()
    {
        // Only the amount is copied; DoContinueBet redraws chips and labels.
        BetData.TotalMoney = BeforeBetData.TotalMoney;
    }

    /// <summary>
    /// 設置投注數據UI
    /// </summary>
    /// <param name="vActive"></param>
    /// <returns></returns>
    private void SetBetUIActive(bool vActive)
    {
        #region Tween匯入
        // Slides the chip panel and bet buttons off to x 1000 or back in over mCardMoveTime (0.2
        // seconds).
        if (!vActive)
        {
            TweenPosition.Begin(UI.PokerBet, mCardMoveTime, new Vector3(1000, 0, 0));
            TweenPosition.Begin(UI.BetContainer, mCardMoveTime, new Vector3(1000, 10, 0));
        }
        else
        {
            TweenPosition.Begin(UI.PokerBet, mCardMoveTime, new Vector3(30, 0, 0));
            TweenPosition.Begin(UI.BetContainer, mCardMoveTime, new Vector3(0, 10, 0));
        }
        #endregion

        mTableUI.FindChild("Panel_BlackJack/InfoContainer/Table/BetAreaEffect").SetActive(vActive);
        // Also gates DoChipBet through CanStartBet and CheckIsCanStartBet.
        CanStartBet = vActive;
    }

    /// <summary>
    /// 設置重複下注按鈕
    /// </summary>
    private void SetContinueButton()
    {
        UIButton ButtonObj = mTableUI.FindChild(Const_BlackJack.BetContainer + mLanguage + "/Button_01").GetComponent<UIButton>();
        // Repeat is enabled only when CheckCanContinueBet passes.
        if (!CheckCanContinueBet())
        {
            ButtonObj.isEnabled = false;
        }
        else
        {
            ButtonObj.isEnabled = true;
        }
    }

    /// <summary>
    /// 設置重複清除按鈕
    /// </summary>
    private void SetClearButton()
    {
        UIButton ButtonObj = mTableUI.FindChild(Const_BlackJack.BetContainer + mLanguage + "/Button_02").GetComponent<UIButton>();
        // Clear is enabled only while a bet is placed.
        if (!CheckCanClearBet())
        {
            ButtonObj.isEnabled = false;
        }
        else
        {
            ButtonObj.isEnabled = true;
        }
    }

    /// <summary>
    /// 設置指令按鈕
    /// </summary>
    /// <param name="vActive"></param>
    private void SetCommandUIActive(bool vActive)
    {
        // Showing the panel rechecks split and double and releases the click guard; hiding only
        // slides it away.
        if (vActive)
        {
            UIButton SplitButtonObj =
                mTableUI.FindChild(Const_BlackJack.CommandContainer + mLanguage + "/Button_01").GetComponent<UIButton>();
            UIButton DoubleButtonObj =
                mTableUI.FindChild(Const_BlackJack.CommandContainer + mLanguage + "/Button_02").GetComponent<UIButton>();
            if (CheckCanDoSplit())
            {
                SplitButtonObj.isEnabled = true;
            }
            else
            {
                SplitButtonObj.isEnabled = false;
            }
            if (CheckCanDoDouble())
            {
                DoubleButtonObj.isEnabled = true;
            }
            else
            {
                DoubleButtonObj.isEnabled = false;
            }


            // Clearing the guard lets Button_Command_Click accept one new command.
            mIsCommanding = false;
            TweenPosition.Begin(UI.CommandContainer, mCardMoveTime, new Vector3(0, 10, 0));
        }
        else
        {
            TweenPosition.Begin(UI.CommandContainer, mCardMoveTime, new Vector3(1000, 10, 0));
        }
        
    }

    /// <summary>
    /// 設置下注按鈕
    /// </summary>
    private void SetBetButton()
    {
        // Opens betting with an 8-second countdown and refreshed repeat and clear buttons.
        SetBetUIActive(true);
        SetContinueButton();
        SetClearButton();

        StageTime = 8;
        // The digit sprite name is built from the whole seconds, for example "BJ_numc_08".
        mTime_Sprite.spriteName = "BJ_numc_0" + ((int)StageTime);
        mCalcBarTime = StageTime;
    }

    /// <summary>
    /// 設置指令按鈕
    /// </summary>
    private void SetCommandButton()
    {
        // The 5-second countdown is set for every client so the timer bar runs, but the digit and
        // buttons are shown only to the acting player.
        StageTime = 5;
        mCalcBarTime = StageTime;
        if (!CheckCanAction())
        {
            return;
        }
        mTime_Sprite.spriteName = "BJ_numc_0" + ((int)StageTime);

        // On an exact 21 the local player stands right away without seeing the buttons.
        if (CheckIsTwentyOne())
        {
            Send_GiveUpHitCard();
            return;
        }
        SetCommandUIActive(true);
    }

    /// <summary>
    /// 設置分牌擺放
    /// </summary>
    /// <param name="vSeatIdx"></param>
    private void SetChipSeparate(byte vSeatIdx)
    {
        // Splits the two chip stacks: deck 0 slides 30 left, deck 1 is placed 30 right and 150 up
        // and then drops 150 into place.
        for (int i = 0; i < mMaxDeckNum; ++i)
        {
            Vector3 nPos = mPlayerCard[vSeatIdx].Card_MoveChip[i].transform.localPosition;
            if (i == 0)
            {
                TweenPosition.Begin(mPlayerCard[vSeatIdx].Card_MoveChip[i], mCardMoveTime, nPos + new Vector3(-30, 0, 0));
            }
            else
            {
                mPlayerCard[vSeatIdx].Card_MoveChip[i].transform.localPosition = nPos + new Vector3(30, 150, 0);
                nPos = mPlayerCard[vSeatIdx].Card_MoveChip[i].transform.localPosition;
                TweenPosition.Begin(mPlayerCard[vSeatIdx].Card_MoveChip[i], mCardMoveTime, nPos - new Vector3(0, 150, 0));
            }
        }
    }

    /// <summary>
    /// Loads the 21-point flash effect, parks it next to the deck's clap widget and stores it
    /// hidden in Card_BJEffect for CalcCardPoint to show.
    /// </summary>
    private IEnumerator Load_BJEffect(string vName, int i, int j)
    {
        TResObject vObj = new TResObject();
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath +
                       "Games/BlackJack/UIs/Effects/";

        yield return StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, vName, vObj, true));

        GameObject vObject = vObj.Obj as GameObject;
        if (vObject != null)
        {
            // The effect sits 100 units left of its authored position.
            Vector3 vPos = vObject.transform.localPosition + new Vector3(-100, 0, 0);
            Vector3 vRot = vObject.transform.localEulerAngles;
            Vector3 vSca = vObject.transform.localScale;

            vObject.transform.parent = mPlayerCard[i].Catd_Clap[j].transform.parent;
            vObject.transform.localPosition = vPos;
            vObject.transform.localEulerAngles = vRot;
            vObject.transform.localScale = vSca;
            // Stored hidden; if the bundle fails to load, nothing is stored for that deck.
            vObject.SetActive(false);
            mPlayerCard[i].Card_BJEffect[j] = vObject;
        }
        vObj.Dispose();
        vObj = null;
    }

    #endregion

    #region Get function
    /// <summary>
    /// Casts the generic table UI to the blackjack type; used by the UI property.
    /// </summary>
    private TUI_BlackJack GetUI()
    {
        return (TUI_BlackJack)mTableUI;
    }

    #endregion


    #region DoChange
    /// <summary>
    /// 修正下注數值
    /// </summary>
    /// <param name="vBetMoney"></param>
    private void DoCorrectionBetData(int vBetMoney)
    {
        // Applies a bet amount confirmed by the server and redraws chips, money and labels when
        // the total grew.
        int nBetTotalMoney_Before = BetData.TotalMoney;
        DoSetBetData(vBetMoney);
        // A non-positive confirmed amount leaves the total where it was, so nothing is redrawn.
        if (nBetTotalMoney_Before >= BetData.TotalMoney)
        {
            return;
        }

        byte Index = mPlayerData[MineSeatIdx].GameSeatIdx;
        // mChipStage is indexed by server seat, while the chip widgets use the screen index; chips
        // are rebuilt only while no settlement animation is running.
        if (mChipStage[MineSeatIdx] == 0 && nBetTotalMoney_Before < BetData.TotalMoney)
        {
            #region 修正下注值

            for (int i = 0; i < mMaxDeckNum; ++i)
            {
                // 強制歸0
                mPlayerCard[Index].Card_MoveChip[i].transform.localPosition = Const_BlackJack.POKER_BJ_CHIPMOVE_STARTPOS[Index];

                // Both deck stacks are rebuilt for the new total, dropping in from 150 units
                // above.
                StartCoroutine(SetChipObj_ChipClick(mPlayerCard[Index].Card_MoveChip_Sprite[i], BetData.TotalMoney,
                                                    new Vector3(0, 150, 0), Vector3.zero, true, false));
            }
            #endregion
        }

        #region 設置玩家金錢UI
        // PlayerMoney isn't reduced by the bet, so the label shows the remainder: 1000 with bets
        // of 200 shows 800.
        mPlayerMoney_Label[Index].text = (PlayerMoney - BetData.TotalMoney).ToString();
        #endregion

        SetBetLabel(Index, BetData.TotalMoney);
        SetClearButton();
        SetContinueButton();
    }

    /// <summary>
    /// 開始發牌
    /// </summary>
    private void DoSetDeal()
    {
        // Staggers dealing: seats with a player and a dealt card, in seat order 1 to 5, start at
        // 0, 0.3, 0.6 seconds and so on, and the banker starts last.
        byte tempSet = 0;
        for (int i = 0; i < mMaxPlayerNum; ++i)
        {
            if (mPlayerData[i + 1].PlayerID > 0 && mCardData[i + 1].Cards[0][0] > 0)
            {
                // Delays and stages are stored by screen index; stage 1 hands the seat to
                // DoCardMove_Deal.
                mCardMoveAct[mPlayerData[i + 1].GameSeatIdx] = tempSet * 0.3f;
                mCardStage[mPlayerData[i + 1].GameSeatIdx] = 1;
                tempSet++;
            }
        }
        if (mCardData[0].Cards[0][0] > 0)
        {
            mCardMoveAct[0] = tempSet * 0.3f;
            mCardStage[0] = 1;
        }
        // A local player who received no cards has their pending bet display cleared.
        if (!CheckIsInGame())
        {
            DoClearBetData();
        }
    }

    /// <summary>
    /// BUST狀態
    /// </summary>
    /// <param name="vSeatIdx"></param>
    /// <param name="vDeckIdx"></param>
    /// <returns></returns>
    private IEnumerator DoChangeBustScale(byte vSeatIdx, byte vDeckIdx)
    {
        // Returns if the bust art is already shown, so the sound plays once per deck.
        if (mPlayerCard[mPlayerData[vSeatIdx].GameSeatIdx].Card_BustWord[vDeckIdx].activeSelf)
        {
            yield break;
        }
        mAud_Bust.Play();

        mPlayerCard[mPlayerData[vSeatIdx].GameSeatIdx].Card_BustWord[vDeckIdx].SetActive(true);
    }

    /// <summary>
    /// 設置撲克牌名稱
    /// </summary>
    /// <param name="vCardType"></param>
    /// <param name="vDeckIdx"></param>
    /// <param name="vSeatIdx"></param>
    private void DoSetCardType(byte vCardType, byte vSeatIdx, byte vDeckIdx)
    {
        // Looks up the hand-type sprite through the seat's screen index.
        UISprite vCardName =
            mPlayerCard[mPlayerData[vSeatIdx].GameSeatIdx].Card_Type[vDeckIdx].transform.FindChild("Black/CardType").GetComponent<UISprite>
                ();
        vCardName.spriteName = Const_BlackJack.POKER_BJ_CARDTYPENAME[vCardType];

        // An empty sprite name from POKER_BJ_CARDTYPENAME means the type has no art, so nothing is
        // shown.
        if (vCardName.spriteName != string.Empty)
        {
            mPlayerCard[mPlayerData[vSeatIdx].GameSeatIdx].Card_Type[vDeckIdx].SetActive(true);

            // Split decks show the name at half size to fit the narrower layout.
            if (mCardData[vSeatIdx].CommandKind != Const_BlackJack.BJCommandKind.BJCommandKind_Split)
            {
                vCardName.transform.localScale = Vector3.one;
            }
            else
            {
                vCardName.transform.localScale = 0.5f * Vector3.one;
            }

            // Only blackjack, three sevens and five cards have announcement sounds.
            switch (vCardType)
            {
                case (byte)Const_BlackJack.BJCardType.BJCardType_BlackJack:
                    {
                        mAud_BlackJack.Play();
                    }
                    break;
                case (byte)Const_BlackJack.BJCardType.BJCardType_777:
                    {
                        mAud_Three_7.Play();
                    }
                    break;
                case (byte)Const_BlackJack.BJCardType.BJCardType_FiveLevel:
                    {
                        mAud_Level_5.Play();
                    }
                    break;
            }
        }

    }
    
    /// <summary>
    /// Reads a seat byte and an int with that seat's new money, and updates its data and label.
    /// </summary>
    public override void DoSetCoinData(object vValue = null)
    {
        ByteArrayBuffer vMsg = vValue as ByteArrayBuffer;

        byte MSeatIdx = vMsg.ReadByte();

        byte tSeatIdx = mPlayerData[MSeatIdx].GameSeatIdx;

        int nMoney = vMsg.ReadInt();
        mPlayerData[MSeatIdx].Money = nMoney;
        mPlayerMoney_Label[tSeatIdx].text = nMoney.ToString();
    }

    /// <summary>
    /// 隱藏桌面資訊
    /// </summary>
    private void DoHideTableInfo(byte vPlayerIdx)
    {
        // Resets one seat's cards, labels, effects and round data to their empty state; players
        // use two decks of five, the banker one row of 11.
        if (vPlayerIdx > 0)
        {
            byte Index = mPlayerData[vPlayerIdx].GameSeatIdx;
            // A seat without a screen position returns before any reset, including the round
            // fields at the end.
            if (Index == 0)
            {
                return;
            }
            for (int i = 0; i < mMaxDeckNum; ++i)
            {
                for (int j = 0; j < mMaxCardNum; ++j)
                {
                    mCardData[vPlayerIdx].Cards[i][j] = 0;
                    // Cards go back to the deal start position of their screen position, hidden,
                    // with their depth order restored.
                    mPlayerCard[Index].Card_Tex[i][j].transform.localPosition = Const_BlackJack.POKER_BJ_DEALSTARTPOS[Index];
                    mPlayerCard[Index].Card_Tex[i][j].transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
                    mPlayerCard[Index].Card_Tex[i][j].gameObject.SetActive(false);
                    mPlayerCard[Index].Card_Tex[i][j].depth = (j + 1) * 2 + 2;
                }
                // Hides the bet chips and returns both stacks to their start position.
                for (int j = 0; j < mMaxBetChipNum; ++j)
                {
                    mPlayerCard[Index].Card_MoveChip_Sprite[i][j].gameObject.SetActive(false);
                }
                mPlayerCard[Index].Card_MoveChip[i].transform.localPosition = Const_BlackJack.POKER_BJ_CHIPMOVE_STARTPOS[Index];

                mPlayerCard[Index].Card_Point[i].text = string.Empty;
                mPlayerCard[Index].Card_Point[i].transform.localPosition = new Vector3(-2f, 70f, 0f);
                mPlayerCard[Index].Card_Point[i].transform.localScale = Vector3.one;
                mPlayerCard[Index].Card_Point[i].gameObject.SetActive(false);

                mPlayerCard[Index].Card_Type[i].transform.localPosition = new Vector3(0f, 70f, 0f);
                mPlayerCard[Index].Card_Type[i].SetActive(false);

                mPlayerCard[Index].Card_Win[i].transform.localPosition = new Vector3(0f, 100f, 0f);
                mPlayerCard[Index].Card_Win[i].SetActive(false);
                mPlayerCard[Index].Card_Lose[i].transform.localPosition = new Vector3(0f, 100f, 0f);
                mPlayerCard[Index].Card_Lose[i].SetActive(false);
                mPlayerCard[Index].Card_Draw[i].transform.localPosition = new Vector3(0f, 100f, 0f);
                mPlayerCard[Index].Card_Draw[i].SetActive(false);

                mPlayerCard[Index].Card_Bet_Split[i].gameObject.SetActive(false);

                mPlayerCard[Index].Card_BustWord[i].transform.localPosition = new Vector3(0, 0, 0);
                mPlayerCard[Index].Card_BustWord[i].SetActive(false);

                mPlayerCard[Index].Card_MoneyChange[i].transform.localPosition = new Vector3(0, 15, 0);

                mPlayerCard[Index].Catd_Clap[i].transform.localPosition = new Vector3(0, 0, 0);
                mPlayerCard[Index].Catd_Clap[i].SetActive(false);

                mPlayerCard[Index].Card_BJEffect[i].SetActive(false);

                // Clears the round's per-deck scores, types, counts, bets and winnings.
                mCardData[vPlayerIdx].Point[i] = 0;
                mCardData[vPlayerIdx].CardType[i] = (byte)Const_BlackJack.BJCardType.BJCardType_None;
                mCardData[vPlayerIdx].CardNum[i] = 0;
                mCardData[vPlayerIdx].BetMoney[i] = 0;
                mCardData[vPlayerIdx].WinMoney[i] = 0;
            }
            mPlayerBet_Label[Index].text = string.Empty;
            mPlayerBet_Label[Index].gameObject.SetActive(false);
            mPlayerCard[Index].Card_WinCount.SetActive(false);
        }
        else
        {
            // The banker has no chips or result art, only cards, point label, type art and bust
            // art.
            for (int i = 0; i < mBankMaxCardNum; ++i)
            {
                mCardData[vPlayerIdx].Cards[0][i] = 0;
                mPlayerCard[vPlayerIdx].Card_Tex[0][i].transform.localPosition = Const_BlackJack.POKER_BJ_DEALSTARTPOS[vPlayerIdx];
                mPlayerCard[vPlayerIdx].Card_Tex[0][i].gameObject.SetActive(false);
            }

            mPlayerCard[vPlayerIdx].Card_Point[0].text = string.Empty;
            mPlayerCard[vPlayerIdx].Card_Point[0].gameObject.SetActive(false);

            mPlayerCard[vPlayerIdx].Card_Type[0].SetActive(false);

            mPlayerCard[vPlayerIdx].Card_BustWord[0].transform.localPosition = new Vector3(0, 0, 0);
            mPlayerCard[vPlayerIdx].Card_BustWord[0].SetActive(false);

            mCardData[vPlayerIdx].CardNum[0] = 0;
            mCardData[vPlayerIdx].CardType[0] = (byte)Const_BlackJack.BJCardType.BJCardType_None;
            mCardData[vPlayerIdx].Point[0] = 0;
        }
        // NowActionDeck counts from 1, so the reset value points to the first deck.
        mCardData[vPlayerIdx].NowActionDeck = 1;
        mCardData[vPlayerIdx].CommandKind = Const_BlackJack.BJCommandKind.BJCommandKind_None;
        mCardData[vPlayerIdx].IsInsure = 0;
        mCardData[vPlayerIdx].BeforeMoney = 0;
        mCardData[vPlayerIdx].WinCount = 0;
        mCardData[vPlayerIdx].InsureMoney = 0;
    }

    /// <summary>
    /// One tick of a countdown, started by the countdown handlers once more than a second has built
    /// up in CalcSecond.
    /// </summary>
    private IEnumerator DoTimeReciprocalEffect()
    {
        // Subtracts the whole seconds built up, normally 1; a 2.3-second frame subtracts 2.
        // CalcSecond is reset before the first yield, so the caller doesn't start it again on the
        // next frame.
        StageTime -= (int)CalcSecond;
        CalcSecond = 0;
        // During player turns only the acting player sees the digit and hears the tick.
        if (mBJStage == Const_BlackJack.BJStage.BJActKind_Player_Hit)
        {
            if (CheckCanAction())
            {
                mTime_Sprite.spriteName = "BJ_numc_0" + ((int)StageTime);
                mAud_TimeReciprocal.Play();
            }
        }
        else
        {
            mTime_Sprite.spriteName = "BJ_numc_0" + ((int)StageTime);
            mAud_TimeReciprocal.Play();
        }

        // Reaching 0 or below switches to -11, which ends the countdown for every handler.
        if (StageTime <= 0)
        {
            StageTime = -11;
        }

        // In the last three seconds, and at expiry, the digit pulses to scale 3 and back over 0.4
        // seconds.
        if (StageTime <= 3)
        {
            TweenScale.Begin(mTime_Sprite.gameObject, 0.2f, new Vector3(3f, 3f, 3f));

            yield return new WaitForSeconds(0.2f);

            TweenScale.Begin(mTime_Sprite.gameObject, 0.2f, Vector3.one);

            yield return new WaitForSeconds(0.2f);
        }

        // On expiry the digit and bar are cleared, bet and command panels are hidden, and the
        // time-up sound plays.
        if (StageTime < -10)
        {
            mTime_Sprite.spriteName = string.Empty;
            mTime_Tex.fillAmount = 0;
            SetBetUIActive(false);
            SetCommandUIActive(false);
            mAud_TimeUp.Play();
        }
    }

    /// <summary>
    /// Resets the table for a new round: all six entries are cleared, the last bet is kept for
    /// repeat, and the local money is resynced.
    /// </summary>
    protected override void DoNewGame()
    {
        for (int i = 0; i < mMaxPlayerNum + 1; ++i)
        {
            DoHideTableInfo((byte)i);
        }

        // Saves the finished round's bet before DoClearBetData zeroes it.
        DoSetBeforeBetData();
        DoClearBetData();
        mNowActionSeatIdx = 0;

        // Drops any chip amount not yet sent.
        mTempBetData.TotalMoney = 0;

        SetBetUIActive(false);
        SetCommandUIActive(false);

        // PlayerMoney is taken again from the server-side value kept in mPlayerData.
        PlayerMoney = mPlayerData[MineSeatIdx].Money;
        mPlayerMoney_Label[mPlayerData[MineSeatIdx].GameSeatIdx].text = PlayerMoney.ToString();
    }

    /// <summary>
    /// Betting countdown, run only during BeginWager.
    /// </summary>
    protected override void DoBetTimeReciprocal()
    {
        if (mBJStage != Const_BlackJack.BJStage.BJActKind_BeginWager)
        {
            return;
        }

        // StageTime above -10 means a countdown is active.
        if (StageTime > -10)
        {
            // Time builds up in CalcSecond until one second has passed, then a tick coroutine
            // lowers StageTime.
            if (CalcSecond <= 1)
            {
                CalcSecond += RealTick;
                // The bar runs from 0.75 down to 0.25: with an 8-second start, 0.25 + 8/2/8 = 0.75
                // at the start, and 0.25 + (1-1)/2/8 = 0.25 at the last second.
                mTime_Tex.fillAmount = 0.25f + (StageTime - CalcSecond) / 2 / mCalcBarTime;
            }
            else if (StageTime > -10)
            {
                StartCoroutine(DoTimeReciprocalEffect());
            }
        }
    }

    /// <summary>
    /// Bet send throttle: Send_Bet starts 0.3 seconds here; when it runs out, chips clicked in the
    /// meantime are sent as one bet.
    /// </summary>
    protected override void DoSendBetDelay()
    {
        if (SendBetDelayTime > -10)
        {
            if (SendBetDelayTime >= 0)
            {
                SendBetDelayTime -= RealTick;
            }
            else
            {
                // Returns to idle so the next chip click sends right away.
                SendBetDelayTime = -11f;
                // Pending chips are sent only if betting is still open; otherwise they stay in
                // mTempBetData until DoNewGame clears them.
                if (CheckIsCanStartBet()&&mTempBetData.TotalMoney > 0)
                {
                    Send_Bet(mTempBetData.TotalMoney);
                }
            }
        }
    }

    /// <summary>
    /// Insurance countdown, run only during the Insure stage; it uses the same bar formula as
    /// betting.
    /// </summary>
    private void DoInsureReciprocal()
    {
        if (mBJStage != Const_BlackJack.BJStage.BJActKind_Insure)
        {
            return;
        }
        if (StageTime > -10)
        {
            if (CalcSecond <= 1)
            {
                CalcSecond += RealTick;
                mTime_Tex.fillAmount = 0.25f + (StageTime - CalcSecond) / 2 / mCalcBarTime;
            }
            else
            {
                if (StageTime > -10)
                {
                    StartCoroutine(DoTimeReciprocalEffect());
                }
                // The tick coroutine sets -11 before its first yield, so an expiry in this frame
                // is seen here and treated as declining insurance.
                if (StageTime < -10)
                {
                    Button_DoNoInsure(null);
                }
            }
        }
    }

    /// <summary>
    /// 發牌資訊
    /// </summary>
    protected override void DoDealDisplay()
    {
        // Runs the deal animation for every occupied seat and then for the banker through the
        // default argument 0.
        for (int i = 0; i < mMaxPlayerNum; ++i)
        {
            if (mPlayerData[i + 1].PlayerID > 0)
            {
                DoCardMove_Deal((byte)(i + 1));
            }
        }
        DoCardMove_Deal();
    }

    /// <summary>
    /// Marks every chip sprite as changed so NGUI rebuilds their geometry.
    /// </summary>
    protected override void DoChipUpdate()
    {
        for (int i = 1; i < mMaxPlayerNum + 1; ++i)
        {
            for (int j = 0; j < mMaxDeckNum; ++j)
            {
                for (int c = 0; c < mMaxBetChipNum; ++c)
                {
                    mPlayerCard[i].Card_MoveChip_Sprite[j][c].MarkAsChanged();
                }
            }
        }
    }

    /// <summary>
    /// 玩家要牌資訊
    /// </summary>
    private void DoHitDisplay()
    {
        // Only the acting seat's hit animation is advanced; split seats run both the split layout
        // and the split hit machines.
        if (mNowActionSeatIdx > 0)
        {
            //	非分牌
            if (mCardData[mNowActionSeatIdx].CommandKind != Const_BlackJack.BJCommandKind.BJCommandKind_Split)
            {
                DoCardMove_NotSplitHit(mNowActionSeatIdx);
            }
            //	分牌
            else
            {
                DoCardMove_Split(mNowActionSeatIdx);
                DoCardMove_SplitHit(mNowActionSeatIdx);
            }
        }
        // The banker's hit animation runs every frame, whoever is acting.
        DoCardMove_NotSplitHit(0);
    }

    /// <summary>
    /// 要牌倒數
    /// </summary>
    private void DoHitCardTimeReciprocal()
    {
        // Turn countdown during Player_Hit; on expiry it cleans up the seats before the acting
        // one.
        if (mBJStage != Const_BlackJack.BJStage.BJActKind_Player_Hit)
        {
            return;
        }

        if (StageTime > -10)
        {
            if (CalcSecond <= 1)
            {
                CalcSecond += RealTick;
                mTime_Tex.fillAmount = 0.25f + (StageTime - CalcSecond) / 2 / mCalcBarTime;
            }
            else
            {
                if (StageTime > -10)
                {
                    StartCoroutine(DoTimeReciprocalEffect());
                }

                if (StageTime < -10)
                {
                    // Loops seats 1 to mNowActionSeatIdx and returns at the first seat without a
                    // screen position.
                    for (int i = 0; i < mNowActionSeatIdx; ++i)
                    {
                        byte nSeatIdx = mPlayerData[i + 1].GameSeatIdx;
                        if (nSeatIdx == 0)
                            return;

                        mPlayerInfo[nSeatIdx].transform.FindChild("ActionEffect").gameObject.SetActive(false);

                        //	恢復動畫值
                        if (mCardData[i + 1].CardType[mCardData[i + 1].NowActionDeck - 1] ==
                            (byte)Const_BlackJack.BJCardType.BJCardType_TwoValue)
                        {
                            // A two-value label ("6/16") is replaced by the single stored soft
                            // total.
                            mPlayerCard[nSeatIdx].Card_Point[mCardData[i + 1].NowActionDeck - 1].text =
                                mCardData[i + 1].Point[mCardData[i + 1].NowActionDeck - 1].ToString ();
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 發牌動畫設置
    /// </summary>
    /// <param name="vPlayerIdx"></param>
    private void DoCardMove_Deal(byte vPlayerIdx = 0)
    {
        // Deal animation for one seat, stepped by mCardStage of its screen index: 1 waits the
        // stagger delay and sends card 1, 2 sends card 2, 3 scores the hand, 4 keeps the cards
        // refreshed.
        byte seatIdx = mPlayerData[vPlayerIdx].GameSeatIdx;
        if (vPlayerIdx == 0)
        {
            seatIdx = 0;
        }
        float cardMoveValue = 15.0f;

        #region 發牌
        // Stage 1: after the stagger delay, card 1 flies from the deal start to x -15.
        if (mCardStage[seatIdx] == 1)
        {
            if (mCardMoveAct[seatIdx] >= 0)
            {
                mCardMoveAct[seatIdx] -= RealTick;
            }
            else
            {
                RealTick = Mathf.Abs(mCardMoveAct[seatIdx]);

                mCardStage[seatIdx] = 2;
                mCardMoveAct[seatIdx] = mCardMoveTime;

                mPlayerCard[seatIdx].Card_Tex[0][0].transform.localPosition = Const_BlackJack.POKER_BJ_DEALSTARTPOS[seatIdx];
                mPlayerCard[seatIdx].Card_Tex[0][0].gameObject.SetActive(true);

                // Both deal tweens take mCardMoveTime (0.2 seconds), matching the wait before the
                // next stage.
                TweenPosition.Begin(mPlayerCard[seatIdx].Card_Tex[0][0].gameObject, mCardMoveTime,
                                    new Vector3(-cardMoveValue, 0f, 0f));

                mAud_Deal.Play();
            }
        }
        
        // Stage 2: 0.2 seconds later, card 2 flies to x +15.
        if (mCardStage[seatIdx] == 2)
        {
            if (mCardMoveAct[seatIdx] >= 0)
            {
                mCardMoveAct[seatIdx] -= RealTick;
            }
            else
            {
                RealTick = Mathf.Abs(mCardMoveAct[seatIdx]);

                mCardStage[seatIdx] = 3;
                mCardMoveAct[seatIdx] = mCardMoveTime;

                mPlayerCard[seatIdx].Card_Tex[0][1].transform.localPosition = Const_BlackJack.POKER_BJ_DEALSTARTPOS[seatIdx];
                mPlayerCard[seatIdx].Card_Tex[0][1].gameObject.SetActive(true);

                TweenPosition.Begin(mPlayerCard[seatIdx].Card_Tex[0][1].gameObject, mCardMoveTime, new Vector3(cardMoveValue, 0f, 0f));

                mAud_Deal.Play();
            }
        }

        // Stage 3: once card 2 has landed, the hand is scored and any special type shown.
        if (mCardStage[seatIdx] == 3)
        {
            if (mCardMoveAct[seatIdx] >= 0)
            {
                mCardMoveAct[seatIdx] -= RealTick;
            }
            else
            {
                mCardStage[seatIdx] = 4;
                mCardMoveAct[seatIdx] = -11;
                // Scoring uses the server seat while the stage arrays use the screen index.
                CalcCardPoint(vPlayerIdx);
                if (mCardData[vPlayerIdx].CardType[0] > (byte)Const_BlackJack.BJCardType.BJCardType_TwoValue)
                {
                    StartCoroutine(SetCardTypeORBust(vPlayerIdx, 0));
                }

                // A dealt blackjack shows its gain at once, from the money before and after the
                // server's card data.
                if (mCardData[vPlayerIdx].CardType[0] == (byte)Const_BlackJack.BJCardType.BJCardType_BlackJack)
                {
                    if (vPlayerIdx == MineSeatIdx)
                    {
                        // For the local seat the bet is added back: before 1000, after 1050, bet
                        // 100 shows "+150".
                        StartCoroutine(SetMoneyChangeEffect(mPlayerData[vPlayerIdx].GameSeatIdx, 0,
                            Const_Common.ColorCode[0] + "+" + (mPlayerData[vPlayerIdx].Money - mCardData[vPlayerIdx].BeforeMoney + mCardData[vPlayerIdx].BetMoney[0])));
                    }
                    else
                    {
                        // For other seats the gain is the money difference alone: 1000 before and
                        // 1150 after shows "+150".
                        StartCoroutine(SetMoneyChangeEffect(mPlayerData[vPlayerIdx].GameSeatIdx, 0,
                            Const_Common.ColorCode[0] + "+" + (mPlayerData[vPlayerIdx].Money - mCardData[vPlayerIdx].BeforeMoney)));
                    }
                }
            }
        }

        // Stage 4 is the resting state; the two card widgets are marked changed every frame.
        if (mCardStage[seatIdx] == (byte)4)
        {
            mPlayerCard[seatIdx].Card_Tex[0][0].MarkAsChanged();
            mPlayerCard[seatIdx].Card_Tex[0][1].MarkAsChanged();
        }
        #endregion
    }

    /// <summary>
    /// 非分牌要牌動畫設置
    /// </summary>
    /// <param name="vPlayerIdx"></param>
    private void DoCardMove_NotSplitHit(byte vPlayerIdx)
    {
        // Hit layout for a hand without a split: stage 5 shows new cards and spreads them, stage 6
        // waits for the tween, then scores and keeps refreshing.
        byte seatIdx = mPlayerData[vPlayerIdx].GameSeatIdx;
        if (vPlayerIdx == 0)
        {
            seatIdx = 0;
        }
        float cardMoveValue = 15.0f;
        float eachCardMoveValue = 30.0f;
        // Stages 5 and 6 are set by the hit, double and banker hit handlers; other stages are left
        // to the other machines.
        switch (mCardStage[seatIdx])
        {
            // Deck and card counts come from the acting seat, and are replaced by the banker's own
            // counts for position 0.
            case 5:
                byte CardDeck_5 = mCardData[mNowActionSeatIdx].NowActionDeck;
                byte CardNum_5 = mCardData[mNowActionSeatIdx].CardNum[CardDeck_5 - 1];
                if (seatIdx == 0)
                {
                    CardDeck_5 = mCardData[seatIdx].NowActionDeck;
                    CardNum_5 = mCardData[seatIdx].CardNum[CardDeck_5 - 1];
                }

                mCardStage[seatIdx] = 6;
                mCardMoveAct[seatIdx] = mCardMoveTime;
                // NowActionDeck counts from 1, so without a split this loop covers deck 0 only.
                for (int i = 0; i < CardDeck_5; ++i)
                {
                    for (int j = 0; j < CardNum_5; ++j)
                    {
                        // Any card not yet visible is shown with the hit sound.
                        if (!mPlayerCard[seatIdx].Card_Tex[i][j].gameObject.activeSelf)
                        {
                            mPlayerCard[seatIdx].Card_Tex[i][j].gameObject.SetActive(true);
                            mAud_Hit.Play();
                        }
                        if (seatIdx != 0)
                        {
                            // Cards are spread 30 apart around 0. Even counts use -15 + (j - (n/2
                            // - 1)) * 30, so four cards go to -45, -15, 15, 45; odd counts use (j
                            // - n/2) * 30, so three cards go to -30, 0, 30.
                            if (CardNum_5%2 == 0)
                            {
                                TweenPosition.Begin(mPlayerCard[seatIdx].Card_Tex[i][j].gameObject, mCardMoveTime,
                                                    new Vector3(-cardMoveValue + (j - (byte) (CardNum_5/2 - 1))*eachCardMoveValue,
                                                                0f, 0f));
                            }
                            else
                            {
                                TweenPosition.Begin(mPlayerCard[seatIdx].Card_Tex[i][j].gameObject, mCardMoveTime,
                                                    new Vector3((j - (byte) (CardNum_5/2))*eachCardMoveValue,
                                                                0f, 0f));

                            }
                        }
                        else
                        {
                            if (CardNum_5%2 == 0)
                            {
                                TweenPosition.Begin(mPlayerCard[seatIdx].Card_Tex[i][j].gameObject, mCardMoveTime,
                                                    new Vector3(-cardMoveValue + (j - (byte) (CardNum_5/2 - 1))*eachCardMoveValue,
                                                                0f, 0f));
                            }
                            else
                            {
                                TweenPosition.Begin(mPlayerCard[seatIdx].Card_Tex[i][j].gameObject, mCardMoveTime,
                                                    new Vector3((j - (byte) (CardNum_5/2))*eachCardMoveValue,
                                                                0f, 0f));

                            }
                        }
                    }
                }
                break;
            // Stage 6: after the 0.2-second tween the hand is scored once and mCardMoveAct is set
            // to -11; the stage itself stays at 6.
            case 6:
                byte CardDeck_6 = mCardData[mNowActionSeatIdx].NowActionDeck;
                byte CardNum_6 = mCardData[mNowActionSeatIdx].CardNum[CardDeck_6 - 1];

                if (mCardMoveAct[seatIdx] > -10)
                {   // 結束
                    if (mCardMoveAct[seatIdx] >= 0)
                    {
                        mCardMoveAct[seatIdx] -= RealTick;
                    }
                    else
                    {
                        mCardMoveAct[seatIdx] = -11f;
                        // Scores deck 0 only, though the loop below checks types for every deck up
                        // to NowActionDeck.
                        CalcCardPoint(vPlayerIdx);

                        for (int i = 0; i < CardDeck_6; ++i)
                        {
                            if (mCardData[vPlayerIdx].CardType[i] > (byte)Const_BlackJack.BJCardType.BJCardType_TwoValue)
                            {
                                StartCoroutine(SetCardTypeORBust(vPlayerIdx, (byte)i));
                            }
                        }
                    }
                }

                // The banker's refresh range uses its own deck and card counts.
                if (seatIdx == 0)
                {
                    CardDeck_6 = mCardData[seatIdx].NowActionDeck;
                    CardNum_6 = mCardData[seatIdx].CardNum[CardDeck_6 - 1];
                }

                for (int i = 0; i < CardDeck_6; ++i)
                {
                    for (int j = 0; j < CardNum_6; ++j)
                    {
                        mPlayerCard[seatIdx].Card_Tex[i][j].MarkAsChanged();
                    }
                }
                break;
        }
    }

    /// <summary>
    /// 撲克牌回收動畫
    /// </summary>
    /// <param name="vPlayerIdx"></param>
    private void DoCardMove_CardRecover(byte vPlayerIdx)
    {
        // Card return animation after settlement, keyed by screen index: 7 starts it, 8 waits 2
        // seconds, 9 waits 2 more and sends the cards away, and 10 resets the seat.
        byte seatIdx = 0;
        if (vPlayerIdx != 0)
        {
            seatIdx = mPlayerData[vPlayerIdx].GameSeatIdx;
        }

        // The banker and seats without a screen position return here, so only player positions run
        // this animation.
        if (seatIdx == 0)
        {
            return;
        }

        if (mCardStage[seatIdx] == 7)
        {
            mCardStage[seatIdx] = 8;
            // Stage 8 holds the result art for 2 seconds.
            mCardMoveAct[seatIdx] = 2; // Delay
        }

        if (mCardStage[seatIdx] == 8)
        {
            if (mCardMoveAct[seatIdx] >= 0)
            {
                mCardMoveAct[seatIdx] -= RealTick;
            }
            else
            {
                RealTick = Mathf.Abs(mCardMoveAct[seatIdx]);

                mCardStage[seatIdx] = 9;
                mCardMoveAct[seatIdx] = 2;
                // After that delay the win, lose and draw art is swapped for the win streak badge.
                DoShowContinuousWin(vPlayerIdx);
            }
        }

        if (mCardStage[seatIdx] == 9)
        {
            if (mCardMoveAct[seatIdx] >= 0)
            {
                mCardMoveAct[seatIdx] -= RealTick;
            }
            else
            {
                // Only visible cards are tweened, across the decks up to NowActionDeck.
                byte nCardDeck = mCardData[vPlayerIdx].NowActionDeck;
                byte nCardNum = mMaxCardNum;
                if (vPlayerIdx == 0)
                {
                    nCardNum = mBankMaxCardNum;
                }
                for (int i = 0; i < nCardDeck; ++i)
                {
                    for (int j = 0; j < nCardNum; ++j)
                    {
                        if (mPlayerCard[seatIdx].Card_Tex[i][j].gameObject.activeSelf)
                        {
                            // Each card flies to the position's collection point over
                            // mCardMoveTime.
                            TweenPosition.Begin(mPlayerCard[seatIdx].Card_Tex[i][j].gameObject, mCardMoveTime, Const_BlackJack.POKER_BJ_CARDRECOVERPOS[seatIdx]);
                        }
                    }
                }
                
                RealTick = Mathf.Abs(mCardMoveAct[seatIdx]);

                mCardStage[seatIdx] = 10;
                mCardMoveAct[seatIdx] = mCardMoveTime;
            }
        }

        if (mCardStage[seatIdx] == 10)
        {
            if (mCardMoveAct[seatIdx] >= 0)
            {
                mCardMoveAct[seatIdx] -= RealTick;
            }
            else
            {
                // Stage 0 marks the position idle until the next deal sets stage 1.
                mCardStage[seatIdx] = 0;
                mCardMoveAct[seatIdx] = -11;
                // Once the cards have left, the seat is wiped with DoHideTableInfo.
                DoHideTableInfo(vPlayerIdx);
            }
        }
    }

    /// <summary>
    /// 分牌牌移動
    /// </summary>
    /// <param name="vPlayerIdx"></param>
    private void DoCardMove_Split(byte vPlayerIdx)
    {
        // Split animation, started by DoRcvSplit at stage 11: the pair moves apart, deck 0 gets
        // its second card, then deck 1 gets its second card, and stage 14 keeps the four cards
        // refreshed.
        byte seatIdx = mPlayerData[vPlayerIdx].GameSeatIdx;
        if (vPlayerIdx == 0)
        {
            seatIdx = 0;
        }
        float cardMoveValue = 100.0f;

        // Stage 11: the two original cards move to x -60 and +40, and each deck's labels and art
        // move to x -50 or +50.
        if (mCardStage[seatIdx] == 11)
        {
            for (int i = 0; i < mMaxDeckNum; ++i)
            {
                TweenPosition.Begin(mPlayerCard[seatIdx].Card_Tex[0][i].gameObject, mCardMoveTime, new Vector3(-60 + i * cardMoveValue, 0, 0));
                TweenPosition.Begin(mPlayerCard[seatIdx].Card_Point[i].gameObject, mCardMoveTime, new Vector3(-52 + i * cardMoveValue, 70, 0));
                // Art that appears later is placed directly rather than tweened.
                mPlayerCard[seatIdx].Card_Type[i].transform.localPosition = new Vector3(-50 + i * cardMoveValue, 70, 0);
                mPlayerCard[seatIdx].Card_Win[i].transform.localPosition = new Vector3(-50 + i * cardMoveValue, 100, 0);
                mPlayerCard[seatIdx].Card_Lose[i].transform.localPosition = new Vector3(-50 + i * cardMoveValue, 100, 0);
                mPlayerCard[seatIdx].Card_Draw[i].transform.localPosition = new Vector3(-50 + i * cardMoveValue, 100, 0);
                mPlayerCard[seatIdx].Card_BustWord[i].transform.localPosition = new Vector3(-50 + i * cardMoveValue, 0, 0);
                mPlayerCard[seatIdx].Card_MoneyChange[i].transform.localPosition = new Vector3(-50 + i * cardMoveValue, 15, 0);
                mPlayerCard[seatIdx].Catd_Clap[i].transform.localPosition = new Vector3(-50 + i * cardMoveValue, 0, 0);
            }

            // Stage 12 follows once the 0.2-second tween time has passed.
            mCardStage[seatIdx] = 12;
            mCardMoveAct[seatIdx] = mCardMoveTime;
        }

        if (mCardStage[seatIdx] == 12)
        {
            if (mCardMoveAct[seatIdx] >= 0)
            {
                mCardMoveAct[seatIdx] -= RealTick;
            }
            else
            {
                RealTick = Mathf.Abs(mCardMoveAct[seatIdx]);

                mCardStage[seatIdx] = 13;
                mCardMoveAct[seatIdx] = mCardMoveTime;
                // Deck 1's first card widget appears where deck 0's second card just went (x 40),
                // and deck 0's second slot is dealt again from the deal start to x -40.
                mPlayerCard[seatIdx].Card_Tex[1][0].transform.localPosition = new Vector3(40, 0, 0);
                mPlayerCard[seatIdx].Card_Tex[1][0].gameObject.SetActive(true);
                mPlayerCard[seatIdx].Card_Tex[0][1].transform.localPosition =
                    Const_BlackJack.POKER_BJ_DEALSTARTPOS[seatIdx];
                TweenPosition.Begin(mPlayerCard[seatIdx].Card_Tex[0][1].gameObject, mCardMoveTime,
                                    new Vector3(-40, 0, 0));

                // Textures are refreshed from the full card data DoRcvSplit received, which also
                // applies the smaller split card size.
                for (int i = 0; i < mMaxDeckNum; ++i)
                {
                    for (int j = 0; j < mMaxCardNum; ++j)
                    {
                        SetPokeCard(mNowActionSeatIdx, (byte) i, (byte) j, mCardData[mNowActionSeatIdx].Cards[i][j]);
                    }
                }
                mAud_Hit.Play();
                //計算點數和牌型
                CalcCardPoint(vPlayerIdx);

                // Deck 0 is scored once its new second card is in place.
                if (mCardData[vPlayerIdx].CardType[0] > (byte)Const_BlackJack.BJCardType.BJCardType_TwoValue)
                {
                    StartCoroutine(SetCardTypeORBust(vPlayerIdx, 0));
                }
            }
        }

        if (mCardStage[seatIdx] == 13)
        {
            if (mCardMoveAct[seatIdx] >= 0)
            {
                mCardMoveAct[seatIdx] -= RealTick;
            }
            else
            {
                mCardStage[seatIdx] = 14;
                mCardMoveAct[seatIdx] = -11;
                // Stage 13: deck 1's second card is dealt to x 60 and deck 1 is scored.
                mPlayerCard[seatIdx].Card_Tex[1][1].transform.localPosition =
                    Const_BlackJack.POKER_BJ_DEALSTARTPOS[seatIdx];
                mPlayerCard[seatIdx].Card_Tex[1][1].gameObject.SetActive(true);
                TweenPosition.Begin(mPlayerCard[seatIdx].Card_Tex[1][1].gameObject, mCardMoveTime,
                                    new Vector3(60, 0, 0));

                mAud_Hit.Play();
                //計算點數和牌型
                CalcCardPoint(vPlayerIdx, 1);
                if (mCardData[vPlayerIdx].CardType[1] > (byte)Const_BlackJack.BJCardType.BJCardType_TwoValue)
                {
                    StartCoroutine(SetCardTypeORBust(vPlayerIdx, 1));
                }
            }
        }

        // Stage 14 is the resting state; the first two cards of both decks are marked changed
        // every frame.
        if (mCardStage[seatIdx] == 14)
        {
            for (int i = 0; i < mMaxDeckNum; ++i)
            {
                for (int j = 0; j < 2; ++j)
                {
                    mPlayerCard[seatIdx].Card_Tex[i][j].MarkAsChanged();
                }
            }
        }
    }

    /// <summary>
    /// 分牌要牌動畫設置
    /// </summary>
    /// <param name="vPlayerIdx"></param>
    private void DoCardMove_SplitHit(byte vPlayerIdx)
    {
        // Hit animation for split hands: stage 15 shows and places new cards, and stage 16 scores
        // each deck after the tween.
        byte seatIdx = mPlayerData[vPlayerIdx].GameSeatIdx;
        if (vPlayerIdx == 0)
        {
            seatIdx = 0;
        }
        // Stage 15 is set by DoRcvPlayerHit for split seats.
        switch (mCardStage[seatIdx])
        {
            case 15:
                byte CardDeck_5 = mCardData[mNowActionSeatIdx].NowActionDeck;
                byte CardNum_5 = mCardData[mNowActionSeatIdx].CardNum[CardDeck_5 - 1];
                mCardStage[seatIdx] = 16;
                mCardMoveAct[seatIdx] = mCardMoveTime;
                for (int i = 0; i < CardDeck_5; ++i)
                {
                    for (int j = 0; j < CardNum_5; ++j)
                    {
                        // Empty card codes (0) are skipped.
                        if (mCardData[mNowActionSeatIdx].Cards[i][j] > 0)
                        {
                            if (!mPlayerCard[seatIdx].Card_Tex[i][j].gameObject.activeSelf)
                            {
                                mPlayerCard[seatIdx].Card_Tex[i][j].gameObject.SetActive(true);
                                mAud_Hit.Play();
                            }
                            // The fifth card is tilted by -15 degrees.
                            if (j == mMaxCardNum-1)
                            {
                                mPlayerCard[seatIdx].Card_Tex[i][j].transform.Rotate(new Vector3(0, 0, -15));
                            }
                            // Card positions come from the split layout table, shifted 50 left for
                            // deck 0 and 50 right for deck 1.
                            if (i == 0)
                            {
                                TweenPosition.Begin(mPlayerCard[seatIdx].Card_Tex[i][j].gameObject, mCardMoveTime, Const_BlackJack.POKER_BJ_CARDMOVEPOS_SPLIT[j] + new Vector3(-50, 0, 0));
                            }
                            else
                            {

                                TweenPosition.Begin(mPlayerCard[seatIdx].Card_Tex[i][j].gameObject, mCardMoveTime, Const_BlackJack.POKER_BJ_CARDMOVEPOS_SPLIT[j] + new Vector3(50, 0, 0));
                            }
                        }
                    }
                }
                break;
            // Stage 16: after 0.2 seconds every deck up to NowActionDeck is scored once, and the
            // stage then stays at 16.
            case 16:
                byte CardDeck_6 = mCardData[mNowActionSeatIdx].NowActionDeck;
                byte CardNum_6 = mCardData[mNowActionSeatIdx].CardNum[CardDeck_6 - 1];
                if (mCardMoveAct[seatIdx] > -10)
                {   // 結束
                    if (mCardMoveAct[seatIdx] >= 0)
                    {
                        mCardMoveAct[seatIdx] -= RealTick;
                    }
                    else
                    {
                        mCardMoveAct[seatIdx] = -11f;

                        for (int i = 0; i < CardDeck_6; ++i)
                        {
                            CalcCardPoint(vPlayerIdx, (byte)i);

                            if (mCardData[vPlayerIdx].CardType[i] > (byte)Const_BlackJack.BJCardType.BJCardType_TwoValue)
                            {
                                StartCoroutine(SetCardTypeORBust(vPlayerIdx, (byte)i));
                            }
                        }
                    }

                }

                for (int i = 0; i < CardDeck_6; ++i)
                {
                    for (int j = 0; j < CardNum_6; ++j)
                    {
                        mPlayerCard[seatIdx].Card_Tex[i][j].MarkAsChanged();
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Counts down the 2-second flash that CalcCardPoint starts on a 21 and then hides the clap and
    /// flash effects for the decks in play.
    /// </summary>
    private void DoShowClapDisplay()
    {
        for (int i = 0; i < mMaxPlayerNum; ++i)
        {
            if (mPlayerData[i + 1].PlayerID > 0)
            {
                byte seatIdx = mPlayerData[i + 1].GameSeatIdx;
                // Returns, not skips, at the first occupied seat without a screen position.
                if (seatIdx == 0)
                {
                    return;
                }
                // Values of -10 or below mean no flash is running for that position.
                if (mClapAct[seatIdx] > -10)
                {   // 結束
                    if (mClapAct[seatIdx] >= 0)
                    {
                        mClapAct[seatIdx] -= RealTick;
                    }
                    else
                    {
                        // Effects are hidden for decks 0 to NowActionDeck - 1.
                        byte nDeck = mCardData[i + 1].NowActionDeck;
                        mClapAct[seatIdx] = -11f;

                        for (int j = 0; j < nDeck; ++j)
                        {
                            mPlayerCard[seatIdx].Catd_Clap[j].SetActive(false);
                            mPlayerCard[seatIdx].Card_BJEffect[j].SetActive(false);
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// 籌碼移動動畫設置
    /// </summary>
    private void DoChipMoveDisplay()
    {
        // Advances the chip settlement animation for each occupied seat, indexed by server seat.
        for (int i = 0; i < mMaxPlayerNum; ++i)
        {
            if (mPlayerData[i + 1].PlayerID > 0)
            {
                DoChipMove((byte)(i + 1));
            }
        }
    }

    /// <summary>
    /// 撲克牌回收動畫設置
    /// </summary>
    private void DoCardRecoverDisplay()
    {
        // Advances the card return animation for occupied seats, then for the banker.
        for (int i = 0; i < mMaxPlayerNum; ++i)
        {
            if (mPlayerData[i + 1].PlayerID > 0)
            {
                DoCardMove_CardRecover((byte)(i + 1));
            }
        }
        // The banker call returns at once inside DoCardMove_CardRecover, since its screen index is
        // 0.
        DoCardMove_CardRecover(0);
    }

    /// <summary>
    /// 籌碼移動動畫
    /// </summary>
    /// <param name="vPlayerIdx"></param>
    private void DoChipMove(byte vPlayerIdx)
    {
        // Settlement chip animation for one server seat: stage 1 (set by Rcv_Clearing) waits 1
        // second, stage 2 sends the chips, and stage 3 hides them 0.2 seconds later.
        if (mChipStage[vPlayerIdx] == 1)
        {
            mChipStage[vPlayerIdx] = 2;
            mChipMoveAct[vPlayerIdx] = 1;
        }

        if (mChipStage[vPlayerIdx] == 2)
        {
            if (mChipMoveAct[vPlayerIdx] >= 0)
            {
                mChipMoveAct[vPlayerIdx] -= RealTick;
            }
            else
            {
                RealTick = Mathf.Abs(mChipMoveAct[vPlayerIdx]);

                mChipStage[vPlayerIdx] = 3;
                mChipMoveAct[vPlayerIdx] = mCardMoveTime;

                // Starts the tweens toward the player or the banker.
                DoChipMove_Clearing(vPlayerIdx);
            }
        }

        // Stage 3: after the tween the chips are hidden and both stacks return to their start
        // position.
        if (mChipStage[vPlayerIdx] == 3)
        {
            if (mChipMoveAct[vPlayerIdx] >= 0)
            {
                mChipMoveAct[vPlayerIdx] -= RealTick;
            }
            else
            {
                byte Index = mPlayerData[vPlayerIdx].GameSeatIdx;
                mChipStage[vPlayerIdx] = 0;
                mChipMoveAct[vPlayerIdx] = -11;
                for (int i = 0; i < mMaxDeckNum; ++i)
                {
                    for (int j = 0; j < mMaxBetChipNum; ++j)
                    {
                        mPlayerCard[Index].Card_MoveChip_Sprite[i][j].gameObject.SetActive(false);
                    }
                    mPlayerCard[Index].Card_MoveChip[i].transform.localPosition =
                            Const_BlackJack.POKER_BJ_CHIPMOVE_STARTPOS[Index];
                }
            }
        }
    }

    /// <summary>
    /// Sends each chip stack toward the player when there are winnings, otherwise toward the
    /// banker.
    /// </summary>
    private void DoChipMove_Clearing(byte vPlayerIdx)
    {
        byte Index = mPlayerData[vPlayerIdx].GameSeatIdx;
        // Seats without a screen position have no chips to move.
        if (Index == 0)
        {
            return;
        }
        // Split hands settle each deck on its own, skipping decks with no points.
        if (mCardData[vPlayerIdx].CommandKind == Const_BlackJack.BJCommandKind.BJCommandKind_Split)
        {
            for (int i = 0; i < mMaxDeckNum; ++i)
            {
                if (mCardData[vPlayerIdx].Point[i] > 0)
                {
                    // Any positive WinMoney, a returned bet on a draw included, moves that deck's
                    // chips to the player.
                    if (mCardData[vPlayerIdx].WinMoney[i] > 0)
                    {
                        TweenPosition.Begin(mPlayerCard[Index].Card_MoveChip[i], mCardMoveTime,
                                          Const_BlackJack.POKER_BJ_CHIPMOVE_PLAYERPOS[Index]);
                    }
                    else
                    {
                        TweenPosition.Begin(mPlayerCard[Index].Card_MoveChip[i], mCardMoveTime,
                                            Const_BlackJack.POKER_BJ_CHIPMOVE_BANKPOS[Index]);
                    }
                }
            }
        }
        else
        {
            // Without a split both stacks move together, toward the player if either deck won
            // anything.
            if (mCardData[vPlayerIdx].WinMoney[0] > 0 || mCardData[vPlayerIdx].WinMoney[1] > 0)
            {
                TweenPosition.Begin(mPlayerCard[Index].Card_MoveChip[0], mCardMoveTime,
                                    Const_BlackJack.POKER_BJ_CHIPMOVE_PLAYERPOS[Index]);
                TweenPosition.Begin(mPlayerCard[Index].Card_MoveChip[1], mCardMoveTime,
                                    Const_BlackJack.POKER_BJ_CHIPMOVE_PLAYERPOS[Index]);
            }
            else
            {
                TweenPosition.Begin(mPlayerCard[Index].Card_MoveChip[0], mCardMoveTime,
                                    Const_BlackJack.POKER_BJ_CHIPMOVE_BANKPOS[Index]);
                TweenPosition.Begin(mPlayerCard[Index].Card_MoveChip[1], mCardMoveTime,
                                    Const_BlackJack.POKER_BJ_CHIPMOVE_BANKPOS[Index]);
            }
        }

    }


    #endregion
    #region DoStageAction
    /// <summary>
    /// Runs the actions for the stage just stored by Rcv_GameStage.
    /// </summary>
    protected override void DoStageAction()
    {
        // The first stage with a value below 3 after joining removes the waiting screen and stage
        // dots, and resets the second counter.
        if ((byte)mBJStage < 3 && IsJustInto)
        {
            IsJustInto = false;
            mTableUI.FindChild("Panel_BlackJack/InfoContainer/Table/WaitBackground").SetActive(false);

            for (int i = 0; i < 3; ++i)
            {
                StagePoint[i].SetActive(false);
            }
            CalcSecond = 0;
        }
        switch (mBJStage)
        {
            case Const_BlackJack.BJStage.BJActKind_ReadyGame:
                {
                    DoNewGame();
                }
                break;
            case Const_BlackJack.BJStage.BJActKind_DealAll:
                {
                    SetBetUIActive(false);
                }
                break;
            // Insurance is offered only to a player in the round whose own hand isn't a blackjack,
            // with a 5-second countdown.
            case Const_BlackJack.BJStage.BJActKind_Insure:
                {
                    if (CheckIsInGame() && mCardData[MineSeatIdx].CardType[0] != (byte)Const_BlackJack.BJCardType.BJCardType_BlackJack)
                    {
                        mInsuranceMsgBox.SetActive(true);

                        StageTime = 5;
                        mTime_Sprite.spriteName = "BJ_numc_0" + ((int)StageTime);
                        mCalcBarTime = StageTime;
                    }
                }
                break;
            // Player turns begin: the prompt closes and insurance amounts are settled on screen.
            case Const_BlackJack.BJStage.BJActKind_Player_Open:
                {
                    mInsuranceMsgBox.SetActive(false);
                    DoInsurance();
                }
                break;
            case Const_BlackJack.BJStage.BJActKind_Player_Hit:
                {
                    // Sets up the turn timer and buttons, then highlights only the acting seat's
                    // position.
                    SetCommandButton();
                    for (int i = 0; i < mMaxPlayerNum; ++i)
                    {
                        mPlayerInfo[i + 1].transform.FindChild("ActionEffect").gameObject.SetActive(false);
                    }
                    mPlayerInfo[mPlayerData[mNowActionSeatIdx].GameSeatIdx].transform.FindChild("ActionEffect").gameObject.SetActive(true);
                }
                
                break;
            // After a stand the local acting player's buttons slide away and every highlight is
            // cleared.
            case Const_BlackJack.BJStage.BJActKind_Player_GiveUp:
                {
                    if (CheckCanAction())
                    {
                        SetCommandUIActive(false);
                    }
                    for (int i = 0; i < mMaxPlayerNum; ++i)
                    {
                        mPlayerInfo[i + 1].transform.FindChild("ActionEffect").gameObject.SetActive(false);
                    }
                }
                
                break;
            // Bet labels of hands without a split show the main bet plus any insurance.
            case Const_BlackJack.BJStage.BJActKind_Banker_Open:
                {
                    for (int i = 0; i < mMaxPlayerNum; ++i)
                    {
                        if(mCardData[mPlayerData[i + 1].SeatIdx].CommandKind == Const_BlackJack.BJCommandKind.BJCommandKind_Split)
                        {
                            continue;
                        }
                        SetBetLabel(mPlayerData[i + 1].GameSeatIdx, mCardData[i + 1].BetMoney[0] + mCardData[i + 1].InsureMoney);
                    }
                }
                
                break;
            // After a round the local player took part in, the achievement manager is asked to
            // check two achievements.
            case Const_BlackJack.BJStage.BJActKind_EndGame:
                if (CheckIsInGame())
                {
                    GameInfo.AchievementMgr.CheckReachAchievement(5);//BlackJack
                    GameInfo.AchievementMgr.CheckReachAchievement(1);//Baccarat
                }
                break;
        }
    }

    /// <summary>
    /// Hides the command buttons when the local player's current hand busts: deck 0 without a
    /// split, deck 2 while on deck 2 of a split.
    /// </summary>
    private void DoPointOverAction()
    {
        if (mCardData[MineSeatIdx].CommandKind != Const_BlackJack.BJCommandKind.BJCommandKind_Split)
        {
            if (mCardData[MineSeatIdx].Point[0] > 21)
            {
                SetCommandUIActive(false);
            }
        }
        else
        {
            if (mCardData[MineSeatIdx].NowActionDeck == 2 && mCardData[MineSeatIdx].Point[1] > 21)
            {
                SetCommandUIActive(false);
            }
        }
    }

    /// <summary>
    /// Shows win, lose or draw per deck for every seat after Rcv_Clearing and starts the card
    /// return stage; the local player hears one summary sound.
    /// </summary>
    private void DoShowWinORLose()
    {
        // Per-deck result for the local sound: 0 lose or no hand, 1 win, 2 draw.
        byte[] tWinSound = new byte[] {0, 0};
        // The banker and every seat holding cards enter stage 7, the start of the return
        // animation.
        mCardStage[0] = 7;
        for (int i = 0; i < mMaxPlayerNum; ++i)
        {
            // Screen positions of seats with cards in either deck get stage 7.
            if (mCardData[i + 1].Cards[0][0] > 0 || mCardData[i + 1].Cards[1][0] > 0)
            {
                mCardStage[mPlayerData[i + 1].GameSeatIdx] = 7;
            }
            if (mPlayerData[i + 1].PlayerID > 0)
            {
                // When the banker has a blackjack, insured seats get no result art.
                if (mCardData[0].CardType[0] == (byte)Const_BlackJack.BJCardType.BJCardType_BlackJack &&
                    mCardData[i + 1].IsInsure != 0)
                {
                    continue;
                }
                for (int j = 0; j < mMaxDeckNum; ++j)
                {
                    tWinSound[j] = 0;
                    // Decks with no points, such as deck 1 without a split, show nothing.
                    if (mCardData[i + 1].Point[j] > 0)
                    {
                        // Result art is drawn at 0.7 for other seats, 1 for the local player, and
                        // 0.4 on split hands.
                        float tScale = 0.7f;
                        // Comparison with the deck's bet decides the result: with a bet of 100,
                        // WinMoney 200 is a win, 0 a loss and 100 a draw.
                        if (mCardData[i + 1].WinMoney[j] > mCardData[i + 1].BetMoney[j])
                        {
                            mPlayerCard[mPlayerData[i + 1].GameSeatIdx].Card_Win[j].SetActive(true);
                            if ((i + 1) == MineSeatIdx)
                            {
                                tWinSound[j] = 1;
                            }
                            
                            if (mCardData[i + 1].CommandKind != Const_BlackJack.BJCommandKind.BJCommandKind_Split)
                            {
                                if ((i + 1) == MineSeatIdx)
                                {
                                    tScale = 1f;
                                }

                                mPlayerCard[mPlayerData[i + 1].GameSeatIdx].Card_Win[j].transform.FindChild("WIN").localScale = new Vector3(tScale, tScale, tScale);
                                ParticleSystem UI_ef_01 =
                                    mPlayerCard[mPlayerData[i + 1].GameSeatIdx].Card_Win[j].transform.FindChild("WIN/UIB_ef_01").GetComponent<ParticleSystem>();
                                UI_ef_01.startSize = tScale;
                            }
                            else
                            {
                                mPlayerCard[mPlayerData[i + 1].GameSeatIdx].Card_Win[j].transform.FindChild("WIN").localScale = new Vector3(0.4f, 0.4f, 0.4f);

                                ParticleSystem UI_ef_01 =
                                    mPlayerCard[mPlayerData[i + 1].GameSeatIdx].Card_Win[j].transform.FindChild("WIN/UIB_ef_01").GetComponent<ParticleSystem>();
                                UI_ef_01.startSize = 0.4f;
                            }
                            
                            Animation tAni = mPlayerCard[mPlayerData[i + 1].GameSeatIdx].Card_Win[j].GetComponent<Animation>();
                            tAni.Play();
                            // A blackjack's gain was already shown at the deal, so it isn't
                            // repeated.
                            if (mCardData[i + 1].CardType[j] != (byte)Const_BlackJack.BJCardType.BJCardType_BlackJack)
                                StartCoroutine(SetMoneyChangeEffect(mPlayerData[i + 1].GameSeatIdx, (byte) j,
                                    Const_Common.ColorCode[0] + "+" + mCardData[i + 1].WinMoney[j]));
                        }

                        if (mCardData[i + 1].WinMoney[j] < mCardData[i + 1].BetMoney[j])
                        {
                            mPlayerCard[mPlayerData[i + 1].GameSeatIdx].Card_Lose[j].SetActive(true);
                            
                            if (mCardData[i + 1].CommandKind != Const_BlackJack.BJCommandKind.BJCommandKind_Split)
                            {
                                if ((i + 1) == MineSeatIdx)
                                {
                                    tScale = 1f;
                                }

                                mPlayerCard[mPlayerData[i + 1].GameSeatIdx].Card_Lose[j].transform.FindChild("Lost").localScale = new Vector3(tScale, tScale, tScale);
                                ParticleSystem UI_ef_04 =
                                    mPlayerCard[mPlayerData[i + 1].GameSeatIdx].Card_Lose[j].transform.FindChild("Lost/UIB_ef_04").GetComponent<ParticleSystem>();
                                UI_ef_04.startSize = tScale;
                            }
                            else
                            {
                                mPlayerCard[mPlayerData[i + 1].GameSeatIdx].Card_Lose[j].transform.FindChild("Lost").localScale = new Vector3(0.4f, 0.4f, 0.4f);

                                ParticleSystem UI_ef_04 =
                                    mPlayerCard[mPlayerData[i + 1].GameSeatIdx].Card_Lose[j].transform.FindChild("Lost/UIB_ef_04").GetComponent<ParticleSystem>();
                                UI_ef_04.startSize = 0.4f;
                            }

                            Animation tAni = mPlayerCard[mPlayerData[i + 1].GameSeatIdx].Card_Lose[j].GetComponent<Animation>();
                            tAni.Play();
                        }

                        // A draw shows the returned amount as a gain, for example "+100".
                        if (mCardData[i + 1].WinMoney[j] == mCardData[i + 1].BetMoney[j])
                        {
                            mPlayerCard[mPlayerData[i + 1].GameSeatIdx].Card_Draw[j].SetActive(true);
                            if ((i + 1) == MineSeatIdx)
                            {
                                tWinSound[j] = 2;
                            }
                            if (mCardData[i + 1].CommandKind != Const_BlackJack.BJCommandKind.BJCommandKind_Split)
                            {
                                mPlayerCard[mPlayerData[i + 1].GameSeatIdx].Card_Draw[j].transform.localScale = new Vector3(1f, 1f, 1f);                          
                            }
                            else
                            {
                                mPlayerCard[mPlayerData[i + 1].GameSeatIdx].Card_Draw[j].transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);  
                            }
                            StartCoroutine(SetMoneyChangeEffect(mPlayerData[i + 1].GameSeatIdx, (byte) j,
                                Const_Common.ColorCode[0] + "+" + mCardData[i + 1].WinMoney[j]));
                        }
                    }
                }
                // Any winning deck plays the win sound; (0,0) plays lose; any other mix, such as a
                // draw on deck 0 and no deck 1 (2,0), plays the draw sound.
                if ((i + 1) == MineSeatIdx)
                {
                    if (tWinSound[0] == 1 && tWinSound[1] == 1)
                    {
                        mAud_Win.Play();
                    }
                    else if (tWinSound[0] == 1 || tWinSound[1] == 1)
                    {
                        mAud_Win.Play();
                    }
                    else if (tWinSound[0] == 0 && tWinSound[1] == 0)
                    {
                        mAud_Lose.Play();
                    }
                    else
                    {
                        mAud_Draw.Play();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Replaces the result art with the streak badge: two digit sprites from 10 up (12 shows "1"
    /// and "2"), one digit for 2 to 9, and nothing for 0 or 1.
    /// </summary>
    private void DoShowContinuousWin(byte vPlayerIdx)
    {
        byte seatIdx = mPlayerData[vPlayerIdx].GameSeatIdx;
        if (seatIdx == 0)
        {
            return;
        }

        for (int i = 0; i < mMaxDeckNum; ++i)
        {
            mPlayerCard[seatIdx].Card_Win[i].SetActive(false);
            mPlayerCard[seatIdx].Card_Lose[i].SetActive(false);
            mPlayerCard[seatIdx].Card_Draw[i].SetActive(false);
        }

        if (mCardData[vPlayerIdx].WinCount >= 10)
        {
            mPlayerCard[seatIdx].Card_WinCount.transform.FindChild("WIN").gameObject.SetActive(false);
            mPlayerCard[seatIdx].Card_WinCount.transform.FindChild("WIN10").gameObject.SetActive(true);

            mPlayerCard[seatIdx].Card_WinCount.transform.FindChild("WIN10/WIN/W").GetComponent<UISprite>().spriteName =
                (mCardData[vPlayerIdx].WinCount / 10).ToString();
            mPlayerCard[seatIdx].Card_WinCount.transform.FindChild("WIN10/WIN/I").GetComponent<UISprite>().spriteName =
                (mCardData[vPlayerIdx].WinCount % 10).ToString();

            mPlayerCard[seatIdx].Card_WinCount.SetActive(true);
        }
        else if (mCardData[vPlayerIdx].WinCount > 1)
        {
            mPlayerCard[seatIdx].Card_WinCount.transform.FindChild("WIN10").gameObject.SetActive(false);
            mPlayerCard[seatIdx].Card_WinCount.transform.FindChild("WIN").gameObject.SetActive(true);
            mPlayerCard[seatIdx].Card_WinCount.transform.FindChild("WIN/W").GetComponent<UISprite>().spriteName =
                mCardData[vPlayerIdx].WinCount.ToString();

            mPlayerCard[seatIdx].Card_WinCount.SetActive(true);
        }
    }

    /// <summary>
    /// 行動
    /// </summary>
    /// <param name="vKind"></param>
    private void DoCommand(byte vKind)
    {
        // Stores a command confirmed by the server for the local seat, only if none was recorded
        // yet; the stored kind is the received value plus one, so 0 becomes kind 1.
        if (mCardData[MineSeatIdx].CommandKind == Const_BlackJack.BJCommandKind.BJCommandKind_None)
        {
            mCardData[MineSeatIdx].CommandKind = (Const_BlackJack.BJCommandKind)(vKind + 1);
        }

        // Kind 1 plays no sound; 0, 2 and 3 play the command click.
        switch (vKind)
        {
            case 0:
                {
                    Aud_Command.Play();
                }
                break;
            case 1:
                break;
            case 2:
                {
                    Aud_Command.Play();
                }
                break;
            case 3:
                {
                    Aud_Command.Play();
                }
                break;
        }
    }

    /// <summary>
    /// 設置玩家下注資料
    /// </summary>
    /// <param name="vBetMoney"></param>
    private void DoSetBetData(int vBetMoney)
    {
        // Adds to the current total; DoCorrectionBetData checks whether it grew.
        BetData.TotalMoney += vBetMoney;
    }
    #endregion

    #region Button function
    /// <summary>
    /// Chip click: checks money and the table limit including unsent chips, then adds the chip
    /// value to mTempBetData and sends at once unless a send delay is running.
    /// </summary>
    protected override void DoChipBet(object vValue = null)
    {
        if (mBJStage != Const_BlackJack.BJStage.BJActKind_BeginWager || !CheckIsCanStartBet())
        {
            return;
        }
        // Covers placed, pending and new chips: money 500, placed 300, pending 100 and a chip of
        // 200 totals 600 and is refused.
        if (PlayerMoney - (BetData.TotalMoney + mTempBetData.TotalMoney + BetChipKind) < 0)
        {
            // With no bet placed yet the out-of-money prompt opens; otherwise only a bubble
            // message appears.
            if (BetData.TotalMoney == 0)
            {
                NoMoneyAsk();
            }
            else
            {
                GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60093), "[FFFF00]");
            }
            return;
        }
        // The total including the new chip can't exceed MaxBetMoney.
        if (BetData.TotalMoney + mTempBetData.TotalMoney + BetChipKind > MaxBetMoney)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60109) + MaxBetMoney, "[FFFF00]");
            return;
        }

        mTempBetData.TotalMoney += BetChipKind;

        // Below -10 means no send delay is running, so the amount goes out now and Send_Bet starts
        // the 0.3-second delay.
        if (SendBetDelayTime < -10)
        {
            Send_Bet(mTempBetData.TotalMoney);
        }
    }

    /// <summary>
    /// Local part of repeat betting, run after the server confirms: clears the current bet, copies
    /// the previous one and redraws its chips and labels.
    /// </summary>
    protected override void DoContinueBet(object vValue = null)
    {
        DoClearBetData();
        SetContinueBet();
        // Without a remembered amount nothing is redrawn.
        if (BetData.TotalMoney == 0)
            return;
        UIButton tButton = mTableUI.FindChild(Const_BlackJack.BetContainer + mLanguage + "/Button_01").GetComponent<UIButton>();
        // Disabled so the same repeat can't be clicked twice in a round.
        tButton.isEnabled = false;
        byte tIdx = mPlayerData[MineSeatIdx].GameSeatIdx;
        for (int i = 0; i < mMaxDeckNum; ++i)
        {
            // 強制歸0
            mPlayerCard[tIdx].Card_MoveChip[i].transform.localPosition = Const_BlackJack.POKER_BJ_CHIPMOVE_STARTPOS[tIdx];
            StartCoroutine(SetChipObj_BetData(mPlayerCard[tIdx].Card_MoveChip_Sprite[i], BetData.TotalMoney,
                                        new Vector3(0, 150, 0), Vector3.zero, true, false));
        }

        // The label subtracts the bet from PlayerMoney without changing PlayerMoney itself.
        mPlayerMoney_Label[tIdx].text = (PlayerMoney - BetData.TotalMoney).ToString();
        SetBetLabel(tIdx, BetData.TotalMoney);
        SetClearButton();
    }

    /// <summary>
    /// Clears the local bet: zero total, money label back to the server value, bet label and chips
    /// hidden, and buttons refreshed.
    /// </summary>
    protected override void DoClearBetData(object vValue = null)
    {
        ClearBetData();
        // The repeat button is refreshed only while the bet panel is active.
        if (UI.BetContainer.activeSelf)
        {
            SetContinueButton();
        }
       byte tIdx = mPlayerData[MineSeatIdx].GameSeatIdx;
        
        PlayerMoney = mPlayerData[MineSeatIdx].Money;
        mPlayerMoney_Label[tIdx].text = PlayerMoney.ToString();
        mPlayerBet_Label[tIdx].text = string.Empty;
        mPlayerBet_Label[tIdx].gameObject.SetActive(false);
        for (int j = 0; j < mMaxBetChipNum; ++j)
        {
            for (int i = 0; i < mMaxDeckNum; ++i)
            {
                mPlayerCard[tIdx].Card_MoveChip_Sprite[i][j].gameObject.SetActive(false);
            }
        }
        SetClearButton();
    }

    /// <summary>
    /// Only a nonzero bet is remembered, so a round without betting keeps the older amount for
    /// repeat.
    /// </summary>
    protected override void DoSetBeforeBetData()
    {
        if (BetData.TotalMoney > 0)
        {
            BeforeBetData.TotalMoney = BetData.TotalMoney;
        }
    }

    /// <summary>
    /// Sends the coin change request; CheckCanChangeCoin returns true, so the message box branch
    /// isn't reached.
    /// </summary>
    public override void DoChangeCoin(object vValue = null)
    {
        if (!CheckCanChangeCoin())
        {
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg,
                                           new rUI_Msg(string.Empty,
                                                       Const_Common.GetDataString(60076),
                                                       null));
            return;
        }
        Send_ChangeCoin();
    }

    /// <summary>
    /// Settles insurance on screen: each entry with insurance gets its bet label set back to the
    /// main bet, shows the insurance as a loss, and has the amount cleared.
    /// </summary>
    public void DoInsurance()
    {
        // Covers all six entries, banker included, indexed by server seat.
        for (int i = 0; i < mCardData.Length; ++i)
        {
            if (mCardData[i].InsureMoney > 0)
            {
                SetBetLabel(mPlayerData[i].GameSeatIdx, mCardData[i].BetMoney[0]);
                StartCoroutine(SetMoneyChangeEffect(mPlayerData[i].GameSeatIdx, 0,
                                                    Const_Common.ColorCode[1] + (-(mCardData[i].InsureMoney))));
                mCardData[i].InsureMoney = 0;
            }
        }
    }

    #endregion

    #region Send function
    /// <summary>
    /// Applies the join snapshot: a count byte, then per player a 16-byte name, an int id, a
    /// 64-byte string, a head byte, a seat byte and an int of money.
    /// </summary>
    public override void DoInto(object vValue = null)
    {
        ByteArrayBuffer vMsg = vValue as ByteArrayBuffer;

        byte rCount = vMsg.ReadByte();
        for (int i = 0; i < rCount; ++i)
        {
            string rNickName = vMsg.ReadString(16);
            int rPlayerID = vMsg.ReadInt();
            string rFBID = vMsg.ReadString(64);
            byte rHeadID = vMsg.ReadByte();
            byte rSeatIdx = vMsg.ReadByte();
            int rMoney = vMsg.ReadInt();

            mPlayerData[rSeatIdx].NickName = rNickName;
            mPlayerData[rSeatIdx].PlayerID = rPlayerID;
            mPlayerData[rSeatIdx].FBID = rFBID;
            mPlayerData[rSeatIdx].HeadID = rHeadID;
            mPlayerData[rSeatIdx].SeatIdx = rSeatIdx;
            mPlayerData[rSeatIdx].Money = rMoney;
            // The screen position depends on MineSeatIdx, so the local seat must be known before
            // this runs.
            SetGameSeatIdx(rSeatIdx);
            mPlayerMoney_Label[mPlayerData[rSeatIdx].GameSeatIdx].text = rMoney.ToString();
            // The local player's name widget isn't filled here.
            if (rSeatIdx != MineSeatIdx)
            {
                mPlayerInfo[mPlayerData[rSeatIdx].GameSeatIdx].transform.FindChild("Name").GetComponent<UILabel>().text =
                    rNickName;
            }
            mPlayerInfo[mPlayerData[rSeatIdx].GameSeatIdx].SetActive(true);
            // Other players' head icons load their picture and open that player's info on click.
            if (rSeatIdx != MineSeatIdx)
            {
                OUISymbol tool;
                tool = mPlayerInfo[mPlayerData[rSeatIdx].GameSeatIdx].transform.FindChild("Icon").gameObject.GetComponent
                    <OUISymbol>();
                tool.Reset();
                tool.UI = mTableUI;
                tool.LoadHeadPic(rPlayerID, false);
                tool.OnUIClick(Button_PlayerIcon, rPlayerID);
            }

            // Each seat starts with an empty hand.
            DoHideTableInfo(rSeatIdx);
        }
        PlayerMoney = mPlayerData[MineSeatIdx].Money;
        mPlayerMoney_Label[mPlayerData[MineSeatIdx].GameSeatIdx].text = PlayerMoney.ToString();

        // Lets Update and Rcv_GameStage run for this table.
        IsIntoFinish = true;
    }

    /// <summary>
    /// mGameMsg_Bet
    /// </summary>
    /// <param name="vMsg"></param>
    private void DoRcvBet(ByteArrayBuffer vMsg)
    {
        // Bet updates from the server: a count, then seat byte and int amount per entry; other
        // seats' chips, labels and money are adjusted from the difference with the previous bet.
        byte Num = vMsg.ReadByte();
        for (int i = 0; i < Num; ++i)
        {
            byte rSeatIdx = vMsg.ReadByte();
            int rBetMoney = vMsg.ReadInt();

            // The local seat's display is driven by Rcv_BetResult; here only its stored bet is
            // updated.
            if (rSeatIdx != MineSeatIdx)
            {

                byte SeatIdx = mPlayerData[rSeatIdx].GameSeatIdx;

                // 下注值小於原始值
                if (rBetMoney < mCardData[rSeatIdx].BetMoney[0])
                {
                    #region 重設籌碼位置
                    // A lower bet first refunds the old amount and clears the chips and label.
                    for (int j = 0; j < mMaxDeckNum; ++j)
                    {
                        for (int c = 0; c < mMaxBetChipNum; ++c)
                        {
                            mPlayerCard[SeatIdx].Card_MoveChip_Sprite[j][c].gameObject.SetActive(false);
                        }
                    }
                    #endregion

                    // With old 300 and new 100, 300 is refunded here, then the increase branch
                    // below takes 100, for a net refund of 200.
                    mPlayerData[rSeatIdx].Money += mCardData[rSeatIdx].BetMoney[0];
                    mCardData[rSeatIdx].BetMoney[0] = 0;
                    SetBetLabel(SeatIdx, mCardData[rSeatIdx].BetMoney[0]);
                }

                // 下注值大於原始值
                if (rBetMoney > mCardData[rSeatIdx].BetMoney[0])
                {
         
                    #region 修正下注值
                    // A higher bet redraws both chip stacks from their start position.
                    for (int j = 0; j < mMaxDeckNum; ++j)
                    {
                        mPlayerCard[SeatIdx].Card_MoveChip[j].transform.localPosition = Const_BlackJack.POKER_BJ_CHIPMOVE_STARTPOS[SeatIdx];

                        StartCoroutine(SetChipObj_ChipClick(mPlayerCard[SeatIdx].Card_MoveChip_Sprite[j], rBetMoney,
                                                    new Vector3(0, 150, 0), Vector3.zero, false, false));
                    }
                    #endregion
                    SetBetLabel(SeatIdx, rBetMoney);

                    // Only the difference is taken: old 100 and new 300 takes 200.
                    mPlayerData[rSeatIdx].Money -= rBetMoney - mCardData[rSeatIdx].BetMoney[0];
                }

                mPlayerMoney_Label[SeatIdx].text = mPlayerData[rSeatIdx].Money.ToString();


            }

            // Stored for every seat, the local one included.
            mCardData[rSeatIdx].BetMoney[0] = rBetMoney;
        }
    }

    /// <summary>
    /// mGameMsg_Insure
    /// </summary>
    /// <param name="vMsg"></param>
    private void DoRcvInsure(ByteArrayBuffer vMsg)
    {
        // Reads a seat byte and an int amount, takes the amount from that seat's money, and
        // records it when positive so DoInsurance can settle it later.
        byte rPlayerIdx = vMsg.ReadByte();
        int rInsureMoney = vMsg.ReadInt();

        mPlayerData[rPlayerIdx].Money -= rInsureMoney;
        mPlayerMoney_Label[mPlayerData[rPlayerIdx].GameSeatIdx].text = mPlayerData[rPlayerIdx].Money.ToString();
        // PlayerMoney is resynced whichever seat insured.
        PlayerMoney = mPlayerData[MineSeatIdx].Money;
        if (rInsureMoney > 0)
        {
            mCardData[rPlayerIdx].InsureMoney = rInsureMoney;
        }
    }


    /// <summary>
    /// mGameMsg_FlipCard
    /// </summary>
    /// <param name="vMsg"></param>
    private void DoRcvPlayerOpen(ByteArrayBuffer vMsg)
    {
        // Reveals the acting player's second card, marks them as acting, and scores deck 0.
        byte rPlayerIdx = vMsg.ReadByte();
        byte rNowActionDeck = vMsg.ReadByte();

        // The deck number counts from 1; the card goes in slot 1 of that deck.
        mCardData[rPlayerIdx].Cards[rNowActionDeck - 1][1] = vMsg.ReadByte();
        mCardData[rPlayerIdx].CardNum[rNowActionDeck - 1] = 2;
        mCardData[rPlayerIdx].NowActionDeck = rNowActionDeck;

        // The acting seat drives DoHitDisplay and CheckCanAction.
        mNowActionSeatIdx = rPlayerIdx;

        // The texture is always applied to deck 0's second slot.
        SetPokeCard(rPlayerIdx, 0, 1, mCardData[rPlayerIdx].Cards[rNowActionDeck - 1][1]);

        // The action highlight moves back to the center above the seat.
        mPlayerInfo[mPlayerData[rPlayerIdx].GameSeatIdx].transform.FindChild("ActionEffect").transform.localPosition = new Vector3(0, 60);
        CalcCardPoint(rPlayerIdx, 0);

    }

    /// <summary>
    /// mGameMsg_HitCard
    /// </summary>
    /// <param name="vMsg"></param>
    private void DoRcvPlayerHit(ByteArrayBuffer vMsg)
    {
        // A hit: seat byte, deck number counting from 1, and card code; the card is appended to
        // that deck and the animation stage set.
        byte rPlayerIdx = vMsg.ReadByte();
        //从1开始
        byte rNowActionDeck = vMsg.ReadByte();
        byte rCards = vMsg.ReadByte();
        // The current count is the index of the next empty slot: with 2 cards the new card goes in
        // slot 2 and the count becomes 3.
        byte rCardNum = mCardData[rPlayerIdx].CardNum[rNowActionDeck - 1];

        mCardData[rPlayerIdx].NowActionDeck = rNowActionDeck;
        // From here rNowActionDeck is a 0-based index.
        --rNowActionDeck;
        mCardData[rPlayerIdx].Cards[rNowActionDeck][rCardNum] = rCards;
        mCardData[rPlayerIdx].CardNum[rNowActionDeck]++;
        //不是分牌，行動階段為5
        if (mCardData[rPlayerIdx].CommandKind != Const_BlackJack.BJCommandKind.BJCommandKind_Split)
        {
            // Stage 5 starts the hit animation for hands without a split; stage 15 the split
            // version.
            mCardStage[mPlayerData[rPlayerIdx].GameSeatIdx] = 5;
        }
        else // 是分牌，行動階段為15
        {
            mCardStage[mPlayerData[rPlayerIdx].GameSeatIdx] = 15;
        }
        
        //尚未有行動環節
        if (mCardData[rPlayerIdx].CommandKind == Const_BlackJack.BJCommandKind.BJCommandKind_None)
        {
            
            // The first hit records the Hit command, which turns off split and double in
            // CheckCanDoSplit and CheckCanDoDouble.
            mCardData[rPlayerIdx].CommandKind = Const_BlackJack.BJCommandKind.BJCommandKind_Hit;
        }
        // The texture is set at once; the card becomes visible when the animation stage runs.
        SetPokeCard(rPlayerIdx, rNowActionDeck, rCardNum, rCards);
    }

    /// <summary>
    /// mGameMsg_GiveUpCard
    /// </summary>
    /// <param name="vMsg"></param>
    private void DoRcvPlayerGiveUp(ByteArrayBuffer vMsg)
    {
        // A stand: runs one step of the hit animation for the seat, puts any two-value label back
        // to one number, then moves to the deck number the server sent.
        byte rPlayerIdx = vMsg.ReadByte();
        byte rNowActionDeck = vMsg.ReadByte();

        // At stages 5 or 15 this lays out pending cards; at the resting stages it only refreshes.
        if (mCardData[rPlayerIdx].CommandKind != Const_BlackJack.BJCommandKind.BJCommandKind_Split)
        {
            DoCardMove_NotSplitHit(rPlayerIdx);
        }
        else
        {
            DoCardMove_SplitHit(rPlayerIdx);
            GameObject tObj = mPlayerInfo[mPlayerData[rPlayerIdx].GameSeatIdx].transform.FindChild("ActionEffect").gameObject;
            // On a split the highlight moves over the second deck.
            tObj.transform.localPosition = new Vector3(40, 60, 0);
        }
        #region 恢復動畫值
        // The label cleanup uses the deck that was active before the update below.
        if (mCardData[rPlayerIdx].CardType[mCardData[rPlayerIdx].NowActionDeck - 1] == (byte)Const_BlackJack.BJCardType.BJCardType_TwoValue)
        {
            mPlayerCard[mPlayerData[rPlayerIdx].GameSeatIdx].Card_Point[mCardData[rPlayerIdx].NowActionDeck - 1].text =
                mCardData[rPlayerIdx].Point[mCardData[rPlayerIdx].NowActionDeck - 1].ToString();
        }
        #endregion
        // NowActionDeck is updated after the cleanup so the cleanup still sees the old deck.
        mCardData[rPlayerIdx].NowActionDeck = rNowActionDeck;
    }

    /// <summary>
    /// 保留
    /// mGameMsg_BankerOpen
    /// </summary>
    /// <param name="vMsg"></param>
    private void DoRcvBankerOpen(ByteArrayBuffer vMsg)
    {
        // Only stores the banker's second card; SetStageWord_Effect shows and scores it.
        mCardData[0].Cards[0][1] = vMsg.ReadByte();
        mCardData[0].CardNum[0] = 2;
    }

    /// <summary>
    /// mGameMsg_BankerHitCard
    /// </summary>
    /// <param name="vMsg"></param>
    private void DoRcvBankerHit(ByteArrayBuffer vMsg)
    {
        // Appends the banker's card at the next empty slot and starts the banker's hit animation
        // at stage 5.
        byte rCards = vMsg.ReadByte();
        byte rCardNum = mCardData[0].CardNum[0];
        mCardData[0].Cards[0][rCardNum] = rCards;
        mCardData[0].CardNum[0]++;
        mCardStage[0] = 5;

        SetPokeCard(0, 0, rCardNum, rCards);
    }

    /// <summary>
    /// mGameMsg_Split
    /// </summary>
    /// <param name="vMsg"></param>

    private void DoRcvSplit(ByteArrayBuffer vMsg)
    {
        // A split: seat byte, deck number, 2 decks x 5 card bytes, the new money, the second
        // deck's bet, then one gain int per deck; it sets up the data and starts the split
        // animation at stage 11.
        byte rPlayerIdx = vMsg.ReadByte();
        byte rNowActionDeck = vMsg.ReadByte();

        int getMoney = 0;

        // Each deck starts with two cards and no type; CalcCardPoint sets the types during the
        // animation.
        for (int j = 0; j < mMaxDeckNum; ++j)
        {
            for (int c = 0; c < mMaxCardNum; ++c)
            {
                mCardData[rPlayerIdx].Cards[j][c] = vMsg.ReadByte();
            }
            mCardData[rPlayerIdx].CardNum[j] = 2;
            mCardData[rPlayerIdx].CardType[j] = (byte)Const_BlackJack.BJCardType.BJCardType_None;
        }
        // Money from the server already has the second bet taken off.
        mPlayerData[rPlayerIdx].Money = vMsg.ReadInt();
        mCardData[rPlayerIdx].BetMoney[1] = vMsg.ReadInt();
        mPlayerMoney_Label[mPlayerData[rPlayerIdx].GameSeatIdx].text = mPlayerData[rPlayerIdx].Money.ToString();
        // Chips split into two stacks for the two decks.
        SetChipSeparate(mPlayerData[rPlayerIdx].GameSeatIdx);
        for (int j = 0; j < mMaxDeckNum; ++j)
        {
            mPlayerCard[mPlayerData[rPlayerIdx].GameSeatIdx].Card_Bet_Split[j].gameObject.SetActive(true);
            // Per-deck labels switch to "K" at 100,000 and up, so 150,000 shows "150K".
            if (mCardData[rPlayerIdx].BetMoney[j] / 1000 < 100)
            {
                mPlayerCard[mPlayerData[rPlayerIdx].GameSeatIdx].Card_Bet_Split[j].text = mCardData[rPlayerIdx].BetMoney[j].ToString();
            }
            else
            {
                mPlayerCard[mPlayerData[rPlayerIdx].GameSeatIdx].Card_Bet_Split[j].text = (mCardData[rPlayerIdx].BetMoney[j] / 1000) + "K";
            }
            // A positive gain per deck is shown as floating text.
            getMoney = vMsg.ReadInt();
            if (getMoney > 0)
            {
                StartCoroutine(SetMoneyChangeEffect(mPlayerData[rPlayerIdx].GameSeatIdx, (byte)j,
                        Const_Common.ColorCode[0] + "+" + getMoney));
            }
        }

        // The combined bet label is hidden; the per-deck labels replace it.
        mPlayerBet_Label[mPlayerData[rPlayerIdx].GameSeatIdx].gameObject.SetActive(false);
        #region 更新狀態
        mCardData[rPlayerIdx].NowActionDeck = rNowActionDeck;
        mCardData[rPlayerIdx].CommandKind = Const_BlackJack.BJCommandKind.BJCommandKind_Split;
        mNowActionSeatIdx = rPlayerIdx;

        // Stage 11 starts DoCardMove_Split on the next frame.
        mCardStage[mPlayerData[rPlayerIdx].GameSeatIdx] = 11;
        GameObject tObj2 = mPlayerInfo[mPlayerData[mNowActionSeatIdx].GameSeatIdx].transform.FindChild("ActionEffect").gameObject;
        // Places the highlight over the active deck: x -40 for deck 1 and 40 for deck 2.
        tObj2.transform.localPosition = new Vector3(-40 + (rNowActionDeck - 1) * 80, 60);
        #endregion

        // Decks starting with a card whose code modulo 13 is 1 get their label set to the point
        // stored at this moment.
        for (int i = 0; i < mMaxDeckNum; ++i)
        {
            // 更新數字
            if (mCardData[rPlayerIdx].Cards[i][0] % 13 == 1)
            {
                mPlayerCard[mPlayerData[rPlayerIdx].GameSeatIdx].Card_Point[i].text = mCardData[rPlayerIdx].Point[i].ToString();
            }
        }
    }

    /// <summary>
    /// mGameMsg_Double
    /// </summary>
    /// <param name="vMsg"></param>
    private void DoRcvDoubleBet(ByteArrayBuffer vMsg)
    {
        // A double: seat byte, deck number, the new bet, then the third card code; the hand is
        // fixed at three cards and the hit animation started.
        byte rPlayerIdx = vMsg.ReadByte();
        byte rNowActionDeck = vMsg.ReadByte();

        // The label subtracts the deck's bet before it is overwritten with the doubled amount.
        mPlayerMoney_Label[mPlayerData[rPlayerIdx].GameSeatIdx].text =
            (mPlayerData[rPlayerIdx].Money - mCardData[rPlayerIdx].BetMoney[rNowActionDeck - 1]).ToString();
        mCardData[rPlayerIdx].BetMoney[rNowActionDeck - 1] = vMsg.ReadInt();
        mCardData[rPlayerIdx].Cards[rNowActionDeck - 1][2] = vMsg.ReadByte();
        mCardData[rPlayerIdx].CardNum[rNowActionDeck - 1] = 3;
        mCardData[rPlayerIdx].NowActionDeck = rNowActionDeck;
        mCardData[rPlayerIdx].CommandKind = Const_BlackJack.BJCommandKind.BJCommandKind_Double;

        mNowActionSeatIdx = rPlayerIdx;
        // Stage 5 reuses the hit animation for the third card.
        mCardStage[mPlayerData[rPlayerIdx].GameSeatIdx] = 5;

        SetPokeCard(rPlayerIdx, (byte)(rNowActionDeck - 1), 2, mCardData[rPlayerIdx].Cards[rNowActionDeck - 1][2]);

        SetBetLabel(mPlayerData[rPlayerIdx].GameSeatIdx, mCardData[rPlayerIdx].BetMoney[rNowActionDeck - 1]);

        // The chips split into two stacks to show the added bet.
        SetChipSeparate(mPlayerData[rPlayerIdx].GameSeatIdx);
    }
    #endregion
    #region Button Method
    /// <summary>
    /// Sends the chosen command and blocks further clicks until SetCommandUIActive(true) runs
    /// again.
    /// </summary>
    private void Button_Command_Click(object vObject)
    {
        if (mIsCommanding)
        {
            return;
        }

        byte nCommand = (byte)vObject;
        // Set before sending, so a second click before the server replies is ignored.
        mIsCommanding = true;

        switch (nCommand)
        {
            case 1:
                Send_Split();
                break;
            case 2:
                Send_Double();
                break;
            case 3:
                Send_GiveUpHitCard();
                break;
            case 4:
                Send_HitCard();
                break;
        }
    }

    /// <summary>
    /// Insurance needs money equal to half the main bet, using integer division (bet 101 needs 50);
    /// either way the countdown and prompt close.
    /// </summary>
    private void Button_DoBuyInsure(object vObject)
    {
        if (PlayerMoney < mCardData[MineSeatIdx].BetMoney[0] / 2)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60093), "[FFFFFF]");
        }
        else
        {
            Send_Insure(1);
        }

        // Ends the insurance countdown so DoInsureReciprocal stops.
        StageTime = -11;
        mTime_Sprite.spriteName = string.Empty;
        mTime_Tex.fillAmount = 0;
        mInsuranceMsgBox.SetActive(false);
        mAud_GiveUp_or_Insure.Play();
    }

    /// <summary>
    /// Declining only closes the prompt and countdown; the server is not told.
    /// </summary>
    private void Button_DoNoInsure(object vObject)
    {
        StageTime = -11;
        mTime_Sprite.spriteName = string.Empty;
        mTime_Tex.fillAmount = 0;
        mInsuranceMsgBox.SetActive(false);
        mAud_GiveUp_or_Insure.Play();
    }
    #endregion
    #region Send function
    /// <summary>
    /// 要求投注
    /// </summary>
    protected override void Send_Bet(object iObject = null)
    {
        // Sends the pending amount, starts the 0.3-second send delay and clears the pending total.
        ByteArrayBuffer nMsg = new ByteArrayBuffer();
        int iBetMoney = (int)iObject;
        SendBetDelayTime = 0.3f;
        // The table id comes before the seat here, unlike the other requests.
        nMsg.WriteByte(TableID);
        nMsg.WriteByte(MineSeatIdx);
        nMsg.WriteInt(iBetMoney);
        // Bet request is message 4 of group 18.
        GameInfo.NetMgr.SendMessage((byte)18, (byte)4, nMsg);
        // Cleared right after sending; later chip clicks build up again until the delay ends.
        mTempBetData.TotalMoney = 0;

    }

    /// <summary>
    /// 要求清除
    /// </summary>
    protected override void Send_ClearBet()
    {
        // Clear bet request, message 15: seat then table.
        ByteArrayBuffer nMsg = new ByteArrayBuffer();
        nMsg.WriteByte(MineSeatIdx);
        nMsg.WriteByte(TableID);
        GameInfo.NetMgr.SendMessage((byte)18, (byte)15, nMsg);
    }

    /// <summary>
    /// 要求重複下注
    /// </summary>
    protected override void Send_ContinueBet()
    {
        // Repeat bet request, message 16; the server answer runs DoContinueBet.
        ByteArrayBuffer nMsg = new ByteArrayBuffer();
        nMsg.WriteByte(MineSeatIdx);
        nMsg.WriteByte(TableID);
        GameInfo.NetMgr.SendMessage((byte)18, (byte)16, nMsg);
    }

    /// <summary>
    /// Insurance request, message 5, with the kind byte; Button_DoBuyInsure sends 1.
    /// </summary>
    private void Send_Insure(byte vKind)
    {
        ByteArrayBuffer nMsg = new ByteArrayBuffer();
        nMsg.WriteByte(MineSeatIdx);
        nMsg.WriteByte(TableID);
        nMsg.WriteByte(vKind);
        GameInfo.NetMgr.SendMessage((byte)18, (byte)5, nMsg);
    }

    /// <summary>
    /// 要求分牌
    /// </summary>
    private void Send_Split()
    {
        // Command message 7 carries seat, table, a deck byte and an action byte: split sends 1 and
        // 3, double 1 and 2, hit the current deck and 1, stand the current deck and 0.
        ByteArrayBuffer nMsg = new ByteArrayBuffer();
        nMsg.WriteByte(MineSeatIdx);
        nMsg.WriteByte(TableID);
        nMsg.WriteByte(1);
        nMsg.WriteByte(3);
        GameInfo.NetMgr.SendMessage((byte)18,
                                    (byte)7,
                                    nMsg);
    }

    /// <summary>
    /// 要求加倍
    /// </summary>
    private void Send_Double()
    {
        ByteArrayBuffer nMsg = new ByteArrayBuffer();
        nMsg.WriteByte(MineSeatIdx);
        nMsg.WriteByte(TableID);
        nMsg.WriteByte(1);
        nMsg.WriteByte(2);
        GameInfo.NetMgr.SendMessage((byte)18,
                                    (byte)7,
                                    nMsg);
    }

    /// <summary>
    /// 要求要牌
    /// </summary>
    private void Send_HitCard()
    {
        ByteArrayBuffer nMsg = new ByteArrayBuffer();
        nMsg.WriteByte(MineSeatIdx);
        nMsg.WriteByte(TableID);
        // Hit and stand use the 1-based number of the deck being played.
        nMsg.WriteByte(mCardData[MineSeatIdx].NowActionDeck);
        nMsg.WriteByte(1);
        GameInfo.NetMgr.SendMessage((byte)18,
                                    (byte)7,
                                    nMsg);
    }

    /// <summary>
    /// 要求停牌
    /// </summary>
    private void Send_GiveUpHitCard()
    {
        ByteArrayBuffer nMsg = new ByteArrayBuffer();
        nMsg.WriteByte(MineSeatIdx);
        nMsg.WriteByte(TableID);
        nMsg.WriteByte(mCardData[MineSeatIdx].NowActionDeck);
        nMsg.WriteByte(0);
        GameInfo.NetMgr.SendMessage((byte)18,
                                    (byte)7,
                                    nMsg);
    }

    /// <summary>
    /// Leave request, message 8.
    /// </summary>
    protected override void Send_Quit()
    {
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte(MineSeatIdx);
        vMsg.WriteByte(TableID);
        //真正离开
        GameInfo.NetMgr.SendMessage((byte)18, (byte)8, vMsg);
    }

    /// <summary>
    /// Coin change request, message 17; Rcv_ChangeCoin handles the answer.
    /// </summary>
    public override void Send_ChangeCoin()
    {
        ByteArrayBuffer vMsg = new ByteArrayBuffer();
        vMsg.WriteByte(MineSeatIdx);
        vMsg.WriteByte(TableID);
        GameInfo.NetMgr.SendMessage((byte)18, (byte)17, vMsg);
    }
    #endregion

    #region Process Receive Message
    /// <summary>
    /// A player joining after the snapshot: the same record layout as each DoInto entry, seated,
    /// shown and reset.
    /// </summary>
    public override void Rcv_OtherPlayer(ByteArrayBuffer vMsg)
    {
        string rNickName = vMsg.ReadString(16);
        int rPlayerID = vMsg.ReadInt();
        string rFBID = vMsg.ReadString(64);
        byte rHeadID = vMsg.ReadByte();
        byte rSeatIdx = vMsg.ReadByte();//座位序
        int rMoney = vMsg.ReadInt();

        mPlayerData[rSeatIdx].NickName = rNickName;
        mPlayerData[rSeatIdx].PlayerID = rPlayerID;
        mPlayerData[rSeatIdx].FBID = rFBID;
        mPlayerData[rSeatIdx].HeadID = rHeadID;
        mPlayerData[rSeatIdx].SeatIdx = rSeatIdx;
        mPlayerData[rSeatIdx].Money = rMoney;
        SetGameSeatIdx(rSeatIdx);
        // Unlike DoInto, the name is set for every seat, the local one included.
        mPlayerInfo[mPlayerData[rSeatIdx].GameSeatIdx].transform.FindChild("Name").GetComponent<UILabel>().text = rNickName;
        mPlayerInfo[mPlayerData[rSeatIdx].GameSeatIdx].SetActive(true);
        mPlayerMoney_Label[mPlayerData[rSeatIdx].GameSeatIdx].text = rMoney.ToString();

        if (rSeatIdx != MineSeatIdx)
        {
            OUISymbol tool;
            tool = mPlayerInfo[mPlayerData[rSeatIdx].GameSeatIdx].transform.FindChild("Icon").gameObject.GetComponent<OUISymbol>();
            tool.Reset();
            tool.UI = mTableUI;
            tool.LoadHeadPic(rPlayerID, false);
            tool.OnUIClick(Button_PlayerIcon, rPlayerID);
        }

        // The newcomer starts with an empty hand.
        DoHideTableInfo(rSeatIdx);
    }

    /// <summary>
    /// mGameMsg_RunSection
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_GameStage(ByteArrayBuffer vMsg)
    {
        // Stage messages before the join snapshot are ignored.
        if (!CheckIsIntoFinish())
        {
            return;
        }

        // The previous stage is kept for the banner coroutine, which checks transitions such as
        // insurance to banker open.
        Const_BlackJack.BJStage beforeStage = mBJStage;
        mBJStage = (Const_BlackJack.BJStage)vMsg.ReadByte();

        // 階段字段淡出
        StartCoroutine(SetStageWord_Effect(beforeStage));
        // 階段訊息
        DoStageAction();

    }

    /// <summary>
    /// mGameMsg_Bet
    /// </summary>
    /// <param name="vMsg"></param>
    public override void Rcv_BetResult(ByteArrayBuffer vMsg)
    {
        // Local bet answer: an error byte, then on success the confirmed amount.
        byte rErrKind = vMsg.ReadByte();
        if (rErrKind > 0)
        {
            // Error 3 appends the table's maximum bet to its message.
            if (rErrKind == 3)
            {
                GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(
                    Const_BlackJack.ErrMsg[rErrKind]) + MaxBetMoney, "[FFFF00]");
            }
            else
            {
                GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_BlackJack.ErrMsg[rErrKind]), "[FFFF00]");
            }
            return;
        }

        // Success applies the confirmed amount through DoCorrectionBetData.
        int rBetMoney = vMsg.ReadInt();
        DoCorrectionBetData(rBetMoney);
    }

    /// <summary>
    /// mGameMsg_Insure
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_Insurance(ByteArrayBuffer vMsg)
    {
        // Reads the kind byte; no state changes follow.
        byte bKind = vMsg.ReadByte();
    }

    /// <summary>
    /// mGameMsg_Command
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_Command(ByteArrayBuffer vMsg)
    {
        // An error byte of 0 is followed by the command kind, which DoCommand records.
        byte rErrKind = vMsg.ReadByte();
        if (rErrKind == 0)
        {
            byte CKind = vMsg.ReadByte();
            DoCommand(CKind);
        }
    }

    /// <summary>
    /// mGameMsg_CardData
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_CardData(ByteArrayBuffer vMsg)
    {
        // Deal data: the banker's first card, then per seat its bet, money and two cards; ends by
        // starting the staggered deal.
        mCardData[0].Cards[0][0] = vMsg.ReadByte();
        SetPokeCard(0, 0, 0, mCardData[0].Cards[0][0]);
        // The banker's second texture uses whatever Cards[0][1] holds at this point.
        SetPokeCard(0, 0, 1, mCardData[0].Cards[0][1]);

        // Per seat: seat byte, bet int, money int, two card bytes.
        byte Num = vMsg.ReadByte();
        int rMoney = 0;
        for (int i = 0; i < Num; ++i)
        {
            #region 取得封包資料
            byte rSeatIdx = vMsg.ReadByte();
            int rBetMoney = vMsg.ReadInt();
            rMoney = vMsg.ReadInt();

            for (int j = 0; j < 2; ++j)
            {
                mCardData[rSeatIdx].Cards[0][j] = vMsg.ReadByte();
            }
            // A second card code of 0 means the seat received one card.
            if (mCardData[rSeatIdx].Cards[0][1] == 0)
            {
                mCardData[rSeatIdx].CardNum[0] = 1;
            }
            else
            {
                mCardData[rSeatIdx].CardNum[0] = 2;
            }

            #endregion
            #region 設置下注

            // Chips are redrawn only if the bet differs from the stored one.
            if (mCardData[rSeatIdx].BetMoney[0] != rBetMoney)
            {
                mCardData[rSeatIdx].BetMoney[0] = rBetMoney;

                for (int j = 0; j < mMaxDeckNum; ++j)
                {
                    mPlayerCard[mPlayerData[rSeatIdx].GameSeatIdx].Card_MoveChip[j].transform.localPosition = Const_BlackJack.POKER_BJ_CHIPMOVE_STARTPOS[mPlayerData[rSeatIdx].GameSeatIdx];

                    StartCoroutine(SetChipObj_BetData(mPlayerCard[mPlayerData[rSeatIdx].GameSeatIdx].Card_MoveChip_Sprite[j], mCardData[rSeatIdx].BetMoney[0],
                                                new Vector3(0, 150, 0), Vector3.zero, false, false));
                }
            }

            #endregion

            #region 設置玩家金額
            // Money before this update is kept so a dealt blackjack can show its gain.
            mCardData[rSeatIdx].BeforeMoney = mPlayerData[rSeatIdx].Money;
            mPlayerData[rSeatIdx].Money = rMoney;
            mPlayerMoney_Label[mPlayerData[rSeatIdx].GameSeatIdx].text = mPlayerData[rSeatIdx].Money.ToString();

            SetBetLabel(mPlayerData[rSeatIdx].GameSeatIdx, mCardData[rSeatIdx].BetMoney[0]);

            #endregion

            #region 設置撲克牌貼圖
            SetPokeCard(rSeatIdx, 0, 0, mCardData[rSeatIdx].Cards[0][0]);
            SetPokeCard(rSeatIdx, 0, 1, mCardData[rSeatIdx].Cards[0][1]);

            #endregion
        }
        PlayerMoney = mPlayerData[MineSeatIdx].Money;

        // Starts the deal animations and clears the local bet display if the local player got no
        // cards.
        DoSetDeal();
    }

    /// <summary>
    /// mGameMsg_Leave
    /// </summary>
    /// <param name="vMsg"></param>
    public override void Rcv_PlayerLeave(ByteArrayBuffer vMsg)
    {
        // Clears the leaving seat's data and hides its panel; its cards are left as they are.
        byte rPlayerIdx = vMsg.ReadByte();
        ClearPlayerData(rPlayerIdx);
    }

    /// <summary>
    /// mGameMsg_Action
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_ActionOfPlayer(ByteArrayBuffer vMsg)
    {
        // Dispatches one player or banker action by its code; codes not listed are ignored.
        byte tBJActKind = vMsg.ReadByte();
        switch (tBJActKind)
        {
            case 2:
                DoRcvBet(vMsg);
                break;
            case 4:
                DoRcvInsure(vMsg);
                break;
            case 5:
                DoRcvPlayerOpen(vMsg);
                break;
            case 6:
                DoRcvPlayerHit(vMsg);
                break;
            case 7:
                DoRcvPlayerGiveUp(vMsg);
                break;
            case 8:
                DoRcvBankerOpen(vMsg);
                break;
            case 9:
                DoRcvBankerHit(vMsg);
                break;
            case 11:
                DoRcvSplit(vMsg);
                break;
            case 12:
                DoRcvDoubleBet(vMsg);
                break;
            case 13:
                DoSetCoinData(vMsg);
                break;
        }
    }

    /// <summary>
    /// mGameMsg_Clearing
    /// </summary>
    /// <param name="vMsg"></param>
    public override void Rcv_Clearing(ByteArrayBuffer vMsg)
    {
        // Settlement: per player an insurance flag, new money, winnings per deck and win streak;
        // chips start their settlement animation and the results are shown.
        byte Num = vMsg.ReadByte();
        for (int i = 0; i < Num; ++i)
        {
            byte rPlayerIdx = vMsg.ReadByte();
            mCardData[rPlayerIdx].IsInsure = vMsg.ReadByte();
            mPlayerData[rPlayerIdx].Money = vMsg.ReadInt();
            for (int j = 0; j < mMaxDeckNum; ++j)
            {
                mCardData[rPlayerIdx].WinMoney[j] = vMsg.ReadInt();
            }
            mCardData[rPlayerIdx].WinCount = vMsg.ReadByte();

            // mChipStage uses the server seat; DoChipMove takes it from stage 1.
            mChipStage[rPlayerIdx] = 1;

            // Seats without a screen position keep their data but have no label to update.
            if (mPlayerData[rPlayerIdx].GameSeatIdx != 0)
                mPlayerMoney_Label[mPlayerData[rPlayerIdx].GameSeatIdx].text = mPlayerData[rPlayerIdx].Money.ToString();
        }

        DoShowWinORLose();

        // Winning more than the bet on either local deck plays fireworks and coins for 2 seconds.
        if (mCardData[MineSeatIdx].WinMoney[0] > mCardData[MineSeatIdx].BetMoney[0] ||
            mCardData[MineSeatIdx].WinMoney[1] > mCardData[MineSeatIdx].BetMoney[1])
        {
            StartCoroutine(Load_Effect("Effect_Fireworks", 2));
            StartCoroutine(Load_Effect("Effect_Coin", 2));
        }
    }

    /// <summary>
    /// mGameMsg_MineCardData
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_MineCardData(ByteArrayBuffer vMsg)
    {
        // The local player's own two cards; the seat is marked as having played a game.
        mCardData[MineSeatIdx].Cards[0][0] = vMsg.ReadByte();
        mCardData[MineSeatIdx].Cards[0][1] = vMsg.ReadByte();
        mCardData[MineSeatIdx].CardNum[0] = 2;

        SetPokeCard(MineSeatIdx, 0, 0, mCardData[MineSeatIdx].Cards[0][0]);
        SetPokeCard(MineSeatIdx, 0, 1, mCardData[MineSeatIdx].Cards[0][1]);

        if (!IsPlayedGame)
        {
            IsPlayedGame = true;
        }
    }

    /// <summary>
    /// mGameMsg_ResetBet
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_ClearBet(ByteArrayBuffer vMsg)
    {
        // Clear bet answer: an error byte, with the local clear applied only on success.
        byte rErrKind = vMsg.ReadByte();
        if (rErrKind > 0)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_BlackJack.ErrMsg[rErrKind]), "[FFFF00]");
            return;
        }

        DoClearBetData();
    }

    /// <summary>
    /// mGameMsg_ReBet
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_ContinueBet(ByteArrayBuffer vMsg)
    {
        // Repeat bet answer: on success the previous bet is applied locally by DoContinueBet.
        byte rErrKind = vMsg.ReadByte();
        if (rErrKind > 0)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_BlackJack.ErrMsg[rErrKind]), "[FFFF00]");
            return;
        }

        DoContinueBet();
    }

    /// <summary>
    /// mGameMsg_ChangeCoin
    /// </summary>
    /// <param name="vMsg"></param>
    public void Rcv_ChangeCoin(ByteArrayBuffer vMsg)
    {
        // Both fields are always read; the money is applied only when the error byte is 0.
        byte rErrKind = vMsg.ReadByte();
        int rMoney = vMsg.ReadInt();
        Debug.Log(rMoney);
        if (rErrKind > 0)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_BlackJack.ErrMsg[rErrKind]), "[FFFF00]");
        }
        else
        {
            byte rIdx = mPlayerData[MineSeatIdx].GameSeatIdx;
            PlayerMoney = rMoney;
            mPlayerData[MineSeatIdx].Money = rMoney;
            mPlayerMoney_Label[rIdx].text = mPlayerData[MineSeatIdx].Money.ToString();
        }
    }

    /// <summary>
    /// Releases the table: marks the join as unfinished and drops or destroys the widget
    /// references.
    /// </summary>
    protected override void Free()
    {
        // Stops Update from using the arrays being cleared below.
        IsIntoFinish = false;

        for (int i = 0; i < mMaxPlayerNum + 1; ++i)
        {
            mCardData[i] = null;
            mPlayerData[i] = null;
            mPlayerMoney_Label[i] = null;
            mPlayerBet_Label[i] = null;
        }

        mCardData = null;
        mPlayerData = null;
        mPlayerMoney_Label = null;
        mPlayerBet_Label = null;

        for (int i = 0; i < mPokeCard_Tex.Length; i++)
        {
            mPokeCard_Tex[i] = null;
        }
        mPokeCard_Tex = null;

        // Player panels are destroyed; index 0 was never assigned.
        for (int i = 0; i < mPlayerInfo.Length; ++i)
        {
            Destroy(mPlayerInfo[i]);
            mPlayerInfo[i] = null;
        }
        mPlayerInfo = null;

        // For each position the card rows, labels and art are released; row 0 is cleared over the
        // banker's 11 slots and row 1 over 5.
        for (int i = 0; i < mPlayerCard.Length; ++i)
        {
            for (int j = 0; j < mMaxDeckNum; ++j)
            {
                if (j == 1)
                {
                    for (int c = 0; c < mMaxCardNum; ++c)
                    {
                        mPlayerCard[i].Card_Tex[j][c] = null;
                    }
                }
                if (j == 0)
                {
                    for (int c = 0; c < mBankMaxCardNum; ++c)
                    {
                        mPlayerCard[i].Card_Tex[j][c] = null;
                    }
                }

                mPlayerCard[i].Card_Tex[j] = null;
                mPlayerCard[i].Card_Point[j] = null;
                mPlayerCard[i].Card_Type[j] = null;

                Destroy(mPlayerCard[i].Card_Win[j]);
                mPlayerCard[i].Card_Win[j] = null;

                Destroy(mPlayerCard[i].Card_Lose[j]);
                mPlayerCard[i].Card_Lose[j] = null;

                Destroy(mPlayerCard[i].Card_Draw[j]);
                mPlayerCard[i].Card_Draw[j] = null;

                mPlayerCard[i].Card_Bet_Split[j] = null;

                Destroy(mPlayerCard[i].Card_MoveChip[j]);
                mPlayerCard[i].Card_MoveChip[j] = null;

                for (int c = 0; c < mMaxBetChipNum; ++c)
                {
                    mPlayerCard[i].Card_MoveChip_Sprite[j][c] = null;
                }

                mPlayerCard[i].Card_MoveChip_Sprite[j] = null;

                Destroy(mPlayerCard[i].Card_BustWord[j]);
                mPlayerCard[i].Card_BustWord[j] = null;

                mPlayerCard[i].Card_MoneyChange[j] = null;

                mPlayerCard[i].Catd_Clap = null;

                mPlayerCard[i].Card_WinCount = null;

            }
        }

        mPlayerCard = null;

        StagePoint = null;
    }
    #endregion
}
