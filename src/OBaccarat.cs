/*
 * Drives the client side of a baccarat table. It binds the table's UI widgets, sounds and card
 * textures, reads server messages into seat, bet, card and trend state, and turns that state into
 * animations. Network handlers (the Rcv_ methods and the DoRcv methods reached through
 * Rcv_ActionOfPlayer) write into the shared arrays mPlayerData, mPlayerInfo, mCard and
 * mTrend_Data, and set per-deck and per-seat stage bytes; Update then moves those small state
 * machines forward each frame using RealTick countdowns. Seats are addressed two ways: the server
 * seat index selects an entry in mPlayerData, and that entry's GameSeatIdx selects the on-screen
 * slot in mPlayerInfo, with the local player drawn in slot 4. Locally clicked bets collect in
 * mTempBetData and are sent in batches, while confirmed amounts change only in the reply handlers.
 * Update does nothing until CheckIsIntoFinish passes; Init sets IsInitFinish and DoInto sets
 * IsIntoFinish.
 */
using System;
using UnityEngine;
using System.Collections;
using LanmeLor.Memory;

public class OBaccarat : OBaseTableGame {
    #region Param

    /// <summary>
    /// Current table stage, as last read in Rcv_GameStage; SetStageWord_Effect, DoStageAction,
    /// DoChipBet, DoBetTimeReciprocal and Rcv_OpenCard all branch on it.
    /// </summary>
    private Const_Baccarat.BCTStage mBCTStage;
    /// <summary>
    /// The local player's per-area amounts from the last round in which they bet, read by
    /// CheckCanContinueBet. DoSetBeforeBetData copies into it only when the current bet is above
    /// zero, so a round without a bet leaves the older amounts in place.
    /// </summary>
    private rBetData mBeforeBetData;
    /// <summary>
    /// Clicks accepted by DoChipBet but not yet sent. Send_Bet writes these five area amounts to
    /// the server and then zeroes them, and DoChipBet counts them against money and area limits
    /// together with the confirmed bet.
    /// </summary>
    private rBetData mTempBetData;
    /// <summary>
    /// Numbered face textures in 53 slots, indexed by the card byte the server sends. Slot 0 is
    /// what DoHideCard puts back on every card and what Init puts on the 3D card's second mesh.
    /// </summary>
    private UITexture[] mPokeCard_Tex;
    /// <summary>
    /// Uses the same 53-slot indexing as mPokeCard_Tex. DoPlayer_LookCard and DoBanker_LookCard put
    /// these textures on the 3D card while it is being lifted, and SetOpenCard swaps in the
    /// numbered set.
    /// </summary>
    private UITexture[] mPokeNoNumCard_Tex;
    /// <summary>
    /// Display slots 1 to 7, indexed by GameSeatIdx rather than by server seat. Slot 0 stays null,
    /// and slot 4 is where the local player is drawn.
    /// </summary>
    private rPlayerObj_BCT[] mPlayerInfo;
    /// <summary>
    /// Two hands: index 0 is wired to the BankerCard widgets and index 1 to the PlayerCard widgets,
    /// and every deck index in this class follows that split.
    /// </summary>
    private rCardObj_BCT[] mCard;
    private rTrend_BCT mTrend_Data;
    private rBetArea_BCT[] mBetArea;
    /// <summary>
    /// Seat records indexed by server seat 1 to 7. Each holds GameSeatIdx, the display slot used to
    /// reach mPlayerInfo.
    /// </summary>
    private rJoinTablePlayer_BCT[] mPlayerData;
    private GameObject[] mWinEffect;
    private GameObject[] mWinOrLoseEffect;
    /// <summary>
    /// One-element arrays, so each can be assigned whole to Renderer.materials. The single material
    /// in each is shared by both decks, and its mainTexture is rewritten before each use.
    /// </summary>
    private Material[] m3DCardMat_NoValue;
    private Material[] m3DCardMat_Value;
    private GameObject mRuleObj;
    private UILabel mRuleLabel1;
    private UILabel mRuleLabel2;
    private GameObject mTime_Obj;
    private UISprite[] mTime_Num;
    private GameObject mGameInfo;
    private bool mIsOpenGameInfo;
    private UISprite mStageKind;
    private TAudio mAud_Deal;
    private TAudio mAud_Stage;
    private TAudio mAud_Player;
    private TAudio mAud_Banker;
    private TAudio mAud_Player_Hit;
    private TAudio mAud_Banker_Hit;
    private TAudio mAud_Player_Win;
    private TAudio mAud_Banker_Win;
    private TAudio mAud_Tie;
    private TAudio mAud_Bell;
    private TAudio mAud_FinalTime;
    private TAudio[] mAud_Point_Player;
    private TAudio[] mAud_Point_Banker;
    private TAudio mAud_BetMusic;
    private TAudio mAud_Compare;
    private TAudio mAud_Clearing;
    private TAudio mAud_WaitNewGame;
    /// <summary>
    /// Fixed table sizes: 7 seats, 10 chip sprites per area, 5 bet areas, 3 cards per hand, 36
    /// trend cells and 2 hands. Arrays sized with a +1 are indexed from 1.
    /// </summary>
    private readonly byte mMaxPlayerNum = 7;
    private readonly byte mMaxBetChipNum = 10;
    private readonly byte mMaxBetAreaNum = 5;
    private readonly byte mMaxCardNum = 3;
    private readonly byte mMaxTrendNum = 36;
    private readonly float mCardMoveTime = 0.2f;
    private readonly byte mMaxDeckNum = 2;
    /// <summary>
    /// The level cap and the per-level multipliers used by SetPlayerLevel: the main areas get
    /// mMaxAreaZoneA per level and the side areas get mMaxAreaZoneB per level.
    /// </summary>
    private readonly ushort mMaxPlayerLevel = 50;
    private readonly ushort mMaxAreaZoneA = 2000;
    private readonly ushort mMaxAreaZoneB = 400;
    private ushort mPlayerLevel;
    /// <summary>
    /// Per-area bet ceilings checked in DoChipBet: Draw for area 1, Banker for 2, Player for 3,
    /// BankerPair for 4 and PlayerPair for 5.
    /// </summary>
    private int mArea_Draw;
    private int mArea_BankerPair;
    private int mArea_PlayerPair;
    private int mArea_Banker;
    private int mArea_Player;
    /// <summary>
    /// Per-deck countdowns and stage bytes for the card state machines in DoCardMove_Deal,
    /// DoCardRecover and DoLookCardOverDisplay. A value of -11 marks an idle timer, and stage 0
    /// marks an idle deck.
    /// </summary>
    private float[] mCardMoveAct = { -11f, -11f };
    private byte[] mCardStage = new byte[2];
    /// <summary>
    /// Countdowns and stage bytes for the chip sweep in DoChipMove, one per display slot 1 to 7.
    /// DoShowWinORLose starts a slot by setting its stage to 1.
    /// </summary>
    private float[] mChipMoveAct = { -11f, -11f, -11f, -11f, -11f, -11f, -11f, -11f };
    private byte[] mChipStage = new byte[8];
    #endregion

    #region Property

    /// <summary>
    /// Setting this also rewrites all five area limits and the rule labels through SetPlayerLevel.
    /// </summary>
    public ushort PlayerLevel {
        get { return mPlayerLevel; }
        set { SetPlayerLevel(value); }
    }
    public int Area_Draw {
        get { return mArea_Draw; }
        set { mArea_Draw = value; }
    }
    public int Area_BankerPair {
        get { return mArea_BankerPair; }
        set { mArea_BankerPair = value; }
    }
    public int Area_PlayerPair {
        get { return mArea_PlayerPair; }
        set { mArea_PlayerPair = value; }
    }
    public int Area_Banker {
        get { return mArea_Banker; }
        set { mArea_Banker = value; }
    }
    public int Area_Player {
        get { return mArea_Player; }
        set { mArea_Player = value; }
    }
    public TUI_Baccarat UI {
        get { return GetUI(); }
    }
    /// <summary>
    /// The local player's confirmed bet, reached by mapping MineSeatIdx to its display slot.
    /// mPlayerData[MineSeatIdx] must already hold a GameSeatIdx before this is read.
    /// </summary>
    public rBetData BetData {
        get { return mPlayerInfo[mPlayerData[MineSeatIdx].GameSeatIdx].BetData; }
    }
    public rBetData BeforeBetData {
        get { return mBeforeBetData; }
    }
    public Const_Baccarat.BCTStage BCTStage {
        get { return mBCTStage; }
    }
    #endregion

    #region Unity

    /// <summary>
    /// 初始馬
    /// 在所有物件被建立後執行
    /// 只會執行一次
    /// </summary>
    protected override void Awake() {
        base.Awake();
        // Places the table root at z -10, with no rotation and unit scale.
        transform.localPosition = new Vector3(0f, 0f, -10f);
        transform.localEulerAngles = new Vector3(0f, 0f, 0f);
        transform.localScale = new Vector3(1f, 1f, 1f);
        // mTableUI must be set before any FindChild call here and in Init.
        mTableUI = GameInfo.UIMgr.GetUI(eUI.Baccarat);
        Aud_SingleBet = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_Baccarat/InfoContainer/Audios/Aud_SingleBet"), eAudio.Sound);
        Aud_Command = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_Baccarat/InfoContainer/Audios/Aud_Command"), eAudio.Sound);
        mAud_Deal = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_Baccarat/InfoContainer/Audios/Aud_Deal"), eAudio.Sound);
        mAud_Stage = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_Baccarat/InfoContainer/Audios/Aud_Stage"), eAudio.Sound);
        mAud_Player = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_Baccarat/InfoContainer/Audios/Aud_Player"), eAudio.Sound);
        mAud_Banker = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_Baccarat/InfoContainer/Audios/Aud_Banker"), eAudio.Sound);
        mAud_Player_Hit = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_Baccarat/InfoContainer/Audios/Aud_Player_Hit"), eAudio.Sound);
        mAud_Banker_Hit = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_Baccarat/InfoContainer/Audios/Aud_Banker_Hit"), eAudio.Sound);
        mAud_Player_Win = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_Baccarat/InfoContainer/Audios/Aud_Player_Win"), eAudio.Sound);
        mAud_Banker_Win = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_Baccarat/InfoContainer/Audios/Aud_Banker_Win"), eAudio.Sound);
        mAud_Tie = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_Baccarat/InfoContainer/Audios/Aud_Tie"), eAudio.Sound);
        mAud_Bell = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_Baccarat/InfoContainer/Audios/Aud_Bell"), eAudio.Sound);
        mAud_FinalTime = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_Baccarat/InfoContainer/Audios/Aud_FinalTime"), eAudio.Sound);
        // Ten clips per side, one for each hand point from 0 to 9, indexed directly by the value
        // CalcCardPoint computes.
        mAud_Point_Player = new TAudio[10];
        mAud_Point_Banker = new TAudio[10];
        for (int i = 0; i < 10; i++) {
            mAud_Point_Player[i] = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_Baccarat/InfoContainer/Audios/Aud_Player_" + i), eAudio.Sound);
            mAud_Point_Banker[i] = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_Baccarat/InfoContainer/Audios/Aud_Banker_" + i), eAudio.Sound);
        }
        // These four are registered as music rather than sound; LoadAllAudio later fills their
        // clips by name.
        mAud_BetMusic = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_Baccarat/InfoContainer/Audios/Aud_BetMusic"), eAudio.Music);
        mAud_Compare = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_Baccarat/InfoContainer/Audios/Aud_Compare"), eAudio.Music);
        mAud_Clearing = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_Baccarat/InfoContainer/Audios/Aud_Clearing"), eAudio.Music);
        mAud_WaitNewGame = GameInfo.AudioMgr.Add(mTableUI.FindChild("Panel_Baccarat/InfoContainer/Audios/Aud_WaitNewGame"), eAudio.Music);
        // Init is a coroutine, so the widget lookups and the texture and audio loads finish over
        // later frames; IsInitFinish is set only at its end.
        StartCoroutine(Init());
    }
    protected override void Start() {

    }
    protected override void Update() {
        // Per-frame work waits until CheckIsIntoFinish passes and stops once IsReadyQuit is set.
        // After the base update, the look, chip sweep, card recover and look-over machines each
        // advance one step.
        if (CheckIsIntoFinish() == false)
            return;
        if (IsReadyQuit == true)
            return;
        base.Update();
        DoPlayLookCard();
        DoChipMoveDisplay();
        DoCardRecoverDisplay();
        DoLookCardOverDisplay();
    }
    /// <summary>
    /// 物件刪除時執行
    /// </summary>
    void OnDestroy() {
        // Releases the TAudio objects registered in Awake. This list must match Awake's, including
        // the two ten-clip point arrays.
        Aud_SingleBet.Free();
        Aud_Command.Free();
        mAud_Deal.Free();
        mAud_Stage.Free();
        mAud_Player.Free();
        mAud_Banker.Free();
        mAud_Player_Hit.Free();
        mAud_Banker_Hit.Free();
        mAud_Player_Win.Free();
        mAud_Banker_Win.Free();
        mAud_Tie.Free();
        mAud_Bell.Free();
        mAud_FinalTime.Free();
        for (int i = 0; i < 10; i++) {
            mAud_Point_Player[i].Free();
            mAud_Point_Banker[i].Free();
        }
        mAud_BetMusic.Free();
        mAud_Compare.Free();
        mAud_Clearing.Free();
        mAud_WaitNewGame.Free();
    }
    #endregion

    #region Init

    protected override IEnumerator Init() {
        // Allocates every container before any widget lookup, because the loops below write into
        // them. Per-area and per-seat arrays are one larger than needed, so their indices start at
        // 1.
        mBeforeBetData = new rBetData();
        mTempBetData = new rBetData();
        mPokeCard_Tex = new UITexture[53];
        mPokeNoNumCard_Tex = new UITexture[53];
        mPlayerInfo = new rPlayerObj_BCT[mMaxPlayerNum + 1];
        mCard = new rCardObj_BCT[mMaxDeckNum];
        mTrend_Data = new rTrend_BCT();
        mBetArea = new rBetArea_BCT[mMaxBetAreaNum + 1];
        mPlayerData = new rJoinTablePlayer_BCT[mMaxPlayerNum + 1];
        mWinEffect = new GameObject[3];
        mWinOrLoseEffect = new GameObject[2];
        mTime_Num = new UISprite[2];
        m3DCardMat_NoValue = new Material[1];
        m3DCardMat_Value = new Material[1];
        for (int i = 0; i < 53; i++) {
            mPokeCard_Tex[i] = new UITexture();
            mPokeNoNumCard_Tex[i] = new UITexture();
        }
        for (int i = 0; i < mMaxDeckNum; i++)
            mCard[i] = new rCardObj_BCT();
        // Only ChipData[1..5] of the two bet records are created here; index 0 stays unset, and
        // every area loop in this class starts at 1.
        for (int i = 1; i < mMaxBetAreaNum + 1; i++) {
            mBetArea[i] = new rBetArea_BCT();
            mBeforeBetData.ChipData[i] = new rChipData();
            mTempBetData.ChipData[i] = new rChipData();
        }
        string vPath;
        // Binds display slots 1 to 7 to PlayerInfo1 through PlayerInfo7 and hides them until a
        // player is placed there.
        for (int i = 1; i < mMaxPlayerNum + 1; i++) {
            mPlayerInfo[i] = new rPlayerObj_BCT();
            mPlayerData[i] = new rJoinTablePlayer_BCT();
            mPlayerInfo[i].PlayerInfo_Obj = mTableUI.FindChild("Panel_Baccarat/InfoContainer/PlayerInfo" + i + "/Player").gameObject;
            mPlayerInfo[i].PlayerInfo_Obj.SetActive(false);
            // Slot 4 is the local player's slot. Its prefab has the banker and player icons
            // directly under Player, and it has no Icon, Name or EmptySeat, so those fields stay
            // null for slot 4. This is why DoInto and Rcv_OtherPlayer skip them for the local
            // player.
            if (i != 4) {
                mPlayerInfo[i].Icon = mPlayerInfo[i].PlayerInfo_Obj.transform.FindChild("Icon").gameObject;
                mPlayerInfo[i].Icon.gameObject.AddComponent<OUISymbol>();
                mPlayerInfo[i].Name_Label = mPlayerInfo[i].PlayerInfo_Obj.transform.FindChild("Name").GetComponent<UILabel>();
                mPlayerInfo[i].EmptySeat = mTableUI.FindChild("Panel_Baccarat/InfoContainer/PlayerInfo" + i + "/EmptySeat").gameObject;
                mPlayerInfo[i].BetTopIcon[0] = mPlayerInfo[i].PlayerInfo_Obj.transform.FindChild("Icon/BankerIcon").gameObject;
                mPlayerInfo[i].BetTopIcon[1] = mPlayerInfo[i].PlayerInfo_Obj.transform.FindChild("Icon/PlayerIcon").gameObject;
            }
            else {
                mPlayerInfo[i].BetTopIcon[0] = mPlayerInfo[i].PlayerInfo_Obj.transform.FindChild("BankerIcon").gameObject;
                mPlayerInfo[i].BetTopIcon[1] = mPlayerInfo[i].PlayerInfo_Obj.transform.FindChild("PlayerIcon").gameObject;
            }
            mPlayerInfo[i].Money_Label = mPlayerInfo[i].PlayerInfo_Obj.transform.FindChild("Money/Value").GetComponent<UILabel>();
            mPlayerInfo[i].BetMoney_Label = mPlayerInfo[i].PlayerInfo_Obj.transform.FindChild("BetValue").GetComponent<UILabel>();
            mPlayerInfo[i].BetMoney_Label.gameObject.SetActive(false);
            mPlayerInfo[i].MoneyChange_Label = mPlayerInfo[i].PlayerInfo_Obj.transform.FindChild("MoneyChange").GetComponent<UILabel>();
            mPlayerInfo[i].MoneyChange_Label.text = string.Empty;
            // Each slot gets one chip group per area (BetAreaChip_All, which DoChipMove moves as a
            // whole) and ten chip sprites inside it, shrunk to 0.6 and hidden.
            for (int j = 1; j < mMaxBetAreaNum + 1; j++) {
                mPlayerInfo[i].BetAreaChip_All[j] = mTableUI.FindChild("Panel_Baccarat/InfoContainer/" + Const_Baccarat.POKER_BCT_BETAREANAME[j] + "Chip/Chip" + i);
                for (int k = 0; k < mMaxBetChipNum; k++) {
                    vPath = "Panel_Baccarat/InfoContainer/" + Const_Baccarat.POKER_BCT_BETAREANAME[j] + "Chip/Chip" + i + "/Chip_" + (k + 1);
                    mPlayerInfo[i].BetAreaChip[j][k] = mTableUI.FindChild(vPath).GetComponent<UISprite>();
                    mPlayerInfo[i].BetAreaChip[j][k].transform.localScale = new Vector3(0.6f, 0.6f, 1f);
                    mPlayerInfo[i].BetAreaChip[j][k].gameObject.SetActive(false);
                }
            }
        }
        // Card textures must finish loading before the deck setup below reads mPokeCard_Tex[0].
        yield return StartCoroutine(LoadCardTexture());
        Material[] vMat = new Material[1];
        for (int i = 0; i < mMaxDeckNum; i++) {
            // Deck 0 is bound to the banker widgets and deck 1 to the player widgets. The two
            // branches differ only in their paths and in which shared material they clone.
            if (i == 0) {
                for (int j = 0; j < mMaxCardNum; j++) {
                    mCard[i].Card_Tex[j] = mTableUI.FindChild("Panel_Baccarat/InfoContainer/BankerCard/Card" + (j + 1)).GetComponent<UITexture>();
                    mCard[i].Card_Tex[j].gameObject.SetActive(false);
                }
                mCard[i].Card_Point = mTableUI.FindChild("Panel_Baccarat/InfoContainer/BankerCard/Point").GetComponent<UILabel>();
                mCard[i].Card_Point.text = string.Empty;
                mCard[i].Card_LookCard = mTableUI.FindChild("Item_Baccarat/Bankerpoker");
                mCard[i].Card_LookCard.SetActive(false);
                mCard[i].Card_LookBG = mTableUI.FindChild("Panel_Baccarat/InfoContainer/BankerCard/LookBackground");
                mCard[i].Card_LookBG.SetActive(false);
                mCard[i].Card_Mesh = mCard[i].Card_LookCard.transform.FindChild("poker").GetComponent<SkinnedMeshRenderer>();
                mCard[i].Card_LookCardName = mTableUI.FindChild("Panel_Baccarat/InfoContainer/Table/BankerName").GetComponent<UILabel>();
                mCard[i].Card_LookCardName.text = string.Empty;
                mCard[i].Card_Arrow = mTableUI.FindChild("Panel_Baccarat/InfoContainer/BankerCard/Arrow");
                mCard[i].Card_Arrow.SetActive(false);
                // The no-value material is cloned from the banker card's mesh, and the value
                // material in the other branch is cloned from the player card's mesh. From then
                // on, both decks draw from these same two materials.
                m3DCardMat_NoValue[0] = new Material(mCard[i].Card_Mesh.materials[0]);
                SkinnedMeshRenderer vObj_Mesh = mCard[i].Card_LookCard.transform.FindChild("Object001").GetComponent<SkinnedMeshRenderer>();
                vMat[0] = new Material(vObj_Mesh.materials[0]);
                vMat[0].mainTexture = mPokeCard_Tex[0].mainTexture;
                vObj_Mesh.materials = vMat;
            }
            else {
                for (int j = 0; j < mMaxCardNum; j++) {
                    mCard[i].Card_Tex[j] = mTableUI.FindChild("Panel_Baccarat/InfoContainer/PlayerCard/Card" + (j + 1)).GetComponent<UITexture>();
                    mCard[i].Card_Tex[j].gameObject.SetActive(false);
                }
                mCard[i].Card_Point = mTableUI.FindChild("Panel_Baccarat/InfoContainer/PlayerCard/Point").GetComponent<UILabel>();
                mCard[i].Card_Point.text = string.Empty;
                mCard[i].Card_LookCard = mTableUI.FindChild("Item_Baccarat/Playerpoker");
                mCard[i].Card_LookCard.SetActive(false);
                mCard[i].Card_LookBG = mTableUI.FindChild("Panel_Baccarat/InfoContainer/PlayerCard/LookBackground");
                mCard[i].Card_LookBG.SetActive(false);
                mCard[i].Card_Mesh = mCard[i].Card_LookCard.transform.FindChild("poker").GetComponent<SkinnedMeshRenderer>();
                mCard[i].Card_LookCardName = mTableUI.FindChild("Panel_Baccarat/InfoContainer/Table/PlayerName").GetComponent<UILabel>();
                mCard[i].Card_LookCardName.text = string.Empty;
                mCard[i].Card_Arrow = mTableUI.FindChild("Panel_Baccarat/InfoContainer/PlayerCard/Arrow");
                mCard[i].Card_Arrow.SetActive(false);
                m3DCardMat_Value[0] = new Material(mCard[i].Card_Mesh.materials[0]);
                SkinnedMeshRenderer vObj_Mesh = mCard[i].Card_LookCard.transform.FindChild("Object001").GetComponent<SkinnedMeshRenderer>();
                vMat[0] = new Material(vObj_Mesh.materials[0]);
                vMat[0].mainTexture = mPokeCard_Tex[0].mainTexture;
                vObj_Mesh.materials = vMat;
            }
            // The flip is driven by writing Card_AniStage.time while its speed is 0. ClampForever
            // holds the last frame once time reaches the clip length.
            mCard[i].Card_Ani = mCard[i].Card_LookCard.GetComponent<Animation>();
            mCard[i].Card_AniStage = mCard[i].Card_Ani["open"];
            mCard[i].Card_AniStage.wrapMode = WrapMode.ClampForever;
        }
        // Lays the 36 trend cells out as 12 columns of 3, 18 units apart. Cell i goes to column
        // i/3 and row i%3, so cell 4 sits at (-80.5, -0.5).
        for (int i = 0; i < mMaxTrendNum; i++) {
            mTrend_Data.Main_Kind[i] = mTableUI.FindChild("Panel_Baccarat/InfoContainer/Table/GameInfo/Grid/GridInfo" + (i + 1)).GetComponent<UISprite>();
            mTrend_Data.Main_Kind[i].gameObject.SetActive(false);
            mTrend_Data.Main_Kind[i].transform.localPosition = new Vector3(-98.5f + i / 3 * 18f, 17.5f - i % 3 * 18f, 0f);
            mTrend_Data.BankerPair[i] = mTableUI.FindChild("Panel_Baccarat/InfoContainer/Table/GameInfo/Grid/GridInfo" + (i + 1) + "/BankerPair");
            mTrend_Data.PlayerPair[i] = mTableUI.FindChild("Panel_Baccarat/InfoContainer/Table/GameInfo/Grid/GridInfo" + (i + 1) + "/PlayerPair");
        }
        mTrend_Data.PlayerWin_Label = mTableUI.FindChild("Panel_Baccarat/InfoContainer/Table/GameInfo/Player/Value").GetComponent<UILabel>();
        mTrend_Data.PlayerWin_Label.text = "0";
        mTrend_Data.BankerWin_Label = mTableUI.FindChild("Panel_Baccarat/InfoContainer/Table/GameInfo/Banker/Value").GetComponent<UILabel>();
        mTrend_Data.BankerWin_Label.text = "0";
        mTrend_Data.Tie_Label = mTableUI.FindChild("Panel_Baccarat/InfoContainer/Table/GameInfo/Tie/Value").GetComponent<UILabel>();
        mTrend_Data.Tie_Label.text = "0";
        for (int i = 1; i < mMaxBetAreaNum + 1; i++) {
            vPath = "Panel_Baccarat/InfoContainer/Table/Background/" + Const_Baccarat.POKER_BCT_BETAREANAME[i];
            mBetArea[i].Area_Frame = mTableUI.FindChild(vPath + "/Frame").gameObject;
            mBetArea[i].Area_Frame.SetActive(false);
            mBetArea[i].Area_TotalMoney_Label = mTableUI.FindChild(vPath + "/TotalMoney").GetComponent<UILabel>();
            mBetArea[i].Area_TotalMoney_Label.text = string.Empty;
            mBetArea[i].Area_BetMoney_Label = mTableUI.FindChild(vPath + "/BetMoney").GetComponent<UILabel>();
            mBetArea[i].Area_BetMoney_Label.text = string.Empty;
        }
        mTime_Obj = mTableUI.FindChild("Panel_Baccarat/InfoContainer/Table/Time").gameObject;
        mTime_Obj.transform.localPosition = new Vector3(0f, 140f, 0f);
        mTime_Num[0] = mTableUI.FindChild("Panel_Baccarat/InfoContainer/Table/Time/Num_0").GetComponent<UISprite>();
        mTime_Num[1] = mTableUI.FindChild("Panel_Baccarat/InfoContainer/Table/Time/Num_1").GetComponent<UISprite>();
        mTime_Obj.SetActive(false);
        mGameInfo = mTableUI.FindChild("Panel_Baccarat/InfoContainer/Table/GameInfo");
        mTableUI.FindChild("Panel_Baccarat/InfoContainer/Table/GameInfo/Button").SetActive(false);
        mStageKind = mTableUI.FindChild("Panel_Baccarat/InfoContainer/Table/StageKind").GetComponent<UISprite>();
        mStageKind.gameObject.SetActive(false);

        // The waiting-screen sprite and its three dots, which stay up until DoStageAction hides
        // them on the first early stage after joining.
        StageKind_Sprite = mTableUI.FindChild("Panel_Baccarat/InfoContainer/Table/WaitNewGame").GetComponent<UISprite>();
        StageKind_Sprite.spriteName = "WaitStart" + GameInfo.RoleMgr.LanguageString;
        for (int i = 0; i < 3; i++) {
            StagePoint[i] = mTableUI.FindChild("Panel_Baccarat/InfoContainer/Table/WaitNewGame/StagePoint" + (i + 1));
            StagePoint[i].SetActive(false);
        }

        // The banker, player and tie win effects, in that order, chosen by language suffix.
        // SetBetAreaFrame shows them and DoNewGame hides them.
        mWinEffect[0] = mTableUI.FindChild("Item_Baccarat/Baker" + GameInfo.RoleMgr.LanguageString);
        mWinEffect[0].SetActive(false);
        mWinEffect[1] = mTableUI.FindChild("Item_Baccarat/Player" + GameInfo.RoleMgr.LanguageString);
        mWinEffect[1].SetActive(false);
        mWinEffect[2] = mTableUI.FindChild("Item_Baccarat/Tie" + GameInfo.RoleMgr.LanguageString);
        mWinEffect[2].SetActive(false);
        mWinOrLoseEffect[0] = mTableUI.FindChild("Panel_Baccarat/InfoContainer/Table/WinArt");
        mWinOrLoseEffect[0].transform.FindChild("WIN/UIB_ef_01").gameObject.GetComponent<Renderer>().sortingOrder = 1;
        mWinOrLoseEffect[0].SetActive(false);
        mWinOrLoseEffect[1] = mTableUI.FindChild("Panel_Baccarat/InfoContainer/Table/LoseArt");
        mWinOrLoseEffect[1].transform.FindChild("Lost/UIB_ef_04").gameObject.GetComponent<Renderer>().sortingOrder = 1;
        mWinOrLoseEffect[1].SetActive(false);
        // Starts the win and lose animations at half speed from time 0 while their objects are
        // inactive.
        for (int i = 0; i < 2; i++) {
            string vPlayName = "UIB_Win";
            if (i == 1)
                vPlayName = "UIB_Lost";
            Animation vAni = mWinOrLoseEffect[i].GetComponent<Animation>();
            AnimationState vState = vAni[vPlayName];
            vState.speed = 0.5f;
            vState.time = 0f;
            vAni.Play(vPlayName);
        }
        // Each bet area button passes its area index 1 to 5 as a byte, the same index that
        // DoChipBet and the limit fields use. The two look backgrounds pass deck index 0 or 1 to
        // Button_Press and Button_UnPress.
        mTableUI.OnUIClick(Const_Baccarat.BetContaine + GameInfo.RoleMgr.LanguageString + "/Button_01", Button_ContinueBet);
        mTableUI.OnUIClick(Const_Baccarat.BetContaine + GameInfo.RoleMgr.LanguageString + "/Button_02", Button_ClearBet);
        for (int i = 1; i < mMaxBetAreaNum + 1; i++)
            mTableUI.OnUIClick("Panel_Baccarat/InfoContainer/Table/Background/" + Const_Baccarat.POKER_BCT_BETAREANAME[i], Button_Chip_Click, (byte)i);
        mTableUI.OnUIClick("Panel_Baccarat/InfoContainer/Table/GameInfo/Button", Button_GameInfoSwitch);
        mTableUI.OnUIPress(mCard[0].Card_LookBG, Button_Press, Button_UnPress, null, 0);
        mTableUI.OnUIPress(mCard[1].Card_LookBG, Button_Press, Button_UnPress, null, 1);

        mRuleObj = mTableUI.FindChild("Panel_Baccarat/InfoContainer/Table/Rule");
        mRuleObj.GetComponent<UIWidget>().SetAnchor(GameInfo.GameMgr.MainCamera.gameObject);
        mRuleLabel1 = mTableUI.FindChild("Panel_Baccarat/InfoContainer/Table/Rule/Label1").GetComponent<UILabel>();
        mRuleLabel2 = mTableUI.FindChild("Panel_Baccarat/InfoContainer/Table/Rule/Label2").GetComponent<UILabel>();
        // The level setter fills the limits first, then SetAreaBet replaces all five with values
        // based on MaxBetMoney. The MaxBetMoney limits are therefore the ones in force after Init.
        PlayerLevel = GameInfo.RoleMgr.Base.LV;
        SetAreaBet();

        SetBetUIActive(false);
        // The audio loads run one after another; the background group starts the waiting-music
        // loop as soon as its clip arrives.
        yield return StartCoroutine(LoadAudio("Aud_Banker_Win", "Bacr_Banker_Win"));
        yield return StartCoroutine(LoadAudio("Aud_Player_Win", "Bacr_Player_Win"));
        yield return StartCoroutine(LoadAudio("Aud_Tie", "Bacr_Tie"));
        yield return StartCoroutine(LoadAllAudio("Aud_Background"));
        yield return StartCoroutine(LoadAllAudio("Aud_Game"));
        yield return StartCoroutine(LoadAllAudio("Aud_Point"));
        IsInitFinish = true;
    }

    /// <summary>
    /// 設定場景圖片
    /// </summary>
    IEnumerator SetPic() {
        // Loads the language-specific table background texture, assigns it to the Background
        // widget, and then disposes the loader object.
        TResObject vObject = new TResObject();
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Baccarat/Mats/";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(vPath, "Mat_BaccaratTable", "Ba_BG3" + GameInfo.RoleMgr.LanguageString, vObject));
        mTableUI.FindChild("Panel_Baccarat/InfoContainer/Table/Background").GetComponent<UITexture>().mainTexture = vObject.Obj as Texture;
        vObject.Dispose();
        vObject = null;
    }
    /// <summary>
    /// 讀取音效設定
    /// </summary>
    IEnumerator LoadAudio(string vName, string vAudioName) {
        // Loads one clip by name into a TResObject. Only the three result clips below are
        // recognised, and a missing object leaves the existing clip unchanged.
        TResObject vObject = new TResObject();
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Baccarat/Audios/";
        yield return StartCoroutine(GameInfo.DataMgr.LoadAudio(vPath, vName, vAudioName, vObject));
        if (vName == "Aud_Banker_Win" && vObject.Obj != null) {
            mAud_Banker_Win.clip = vObject.Obj as AudioClip;
            mAud_Banker_Win.playOnAwake = false;
            mAud_Banker_Win.loop = false;
        }
        if (vName == "Aud_Player_Win" && vObject.Obj != null) {
            mAud_Player_Win.clip = vObject.Obj as AudioClip;
            mAud_Player_Win.playOnAwake = false;
            mAud_Player_Win.loop = false;
        }
        if (vName == "Aud_Tie" && vObject.Obj != null) {
            mAud_Tie.clip = vObject.Obj as AudioClip;
            mAud_Tie.playOnAwake = false;
            mAud_Tie.loop = false;
        }
        vObject.Dispose();
        vObject = null;
    }
    /// <summary>
    /// 讀取音效設定
    /// </summary>
    IEnumerator LoadAllAudio(string vName) {
        // Loads a whole audio group and gives each clip to its TAudio by matching the object's
        // name; names that match nothing are ignored.
        TResObject vObject = new TResObject();
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Baccarat/Audios/";
        yield return StartCoroutine(GameInfo.DataMgr.LoadAllAudio(vPath, vName, vObject));
        if (vName == "Aud_Background" && vObject.Objs != null) {
            for (int i = 0; i < vObject.Objs.Length; i++) {
                if (vObject.Objs[i].name == "Bacr_BetMusic") {
                    mAud_BetMusic.clip = vObject.Objs[i] as AudioClip;
                    mAud_BetMusic.playOnAwake = false;
                    mAud_BetMusic.loop = false;
                }
                if (vObject.Objs[i].name == "Bacr_Compare") {
                    mAud_Compare.clip = vObject.Objs[i] as AudioClip;
                    mAud_Compare.playOnAwake = false;
                    mAud_Compare.loop = false;
                }
                if (vObject.Objs[i].name == "Bacr_Clearing") {
                    mAud_Clearing.clip = vObject.Objs[i] as AudioClip;
                    mAud_Clearing.playOnAwake = false;
                    mAud_Clearing.loop = false;
                }
                if (vObject.Objs[i].name == "Bacr_WaitNewGame") {
                    mAud_WaitNewGame.clip = vObject.Objs[i] as AudioClip;
                    mAud_WaitNewGame.playOnAwake = false;
                    // The waiting music loops and starts at once; SetBetButton stops it when
                    // betting opens.
                    mAud_WaitNewGame.loop = true;
                    mAud_WaitNewGame.Play();
                }
            }
        }
        if (vName == "Aud_Game" && vObject.Objs != null) {
            for (int i = 0; i < vObject.Objs.Length; i++) {
                if (vObject.Objs[i].name == "Bacr_SingleBet") {
                    Aud_SingleBet.clip = vObject.Objs[i] as AudioClip;
                    Aud_SingleBet.playOnAwake = false;
                    Aud_SingleBet.loop = false;
                }
                if (vObject.Objs[i].name == "Bacr_Command") {
                    Aud_Command.clip = vObject.Objs[i] as AudioClip;
                    Aud_Command.playOnAwake = false;
                    Aud_Command.loop = false;
                }
                if (vObject.Objs[i].name == "Bacr_DealCard") {
                    mAud_Deal.clip = vObject.Objs[i] as AudioClip;
                    mAud_Deal.playOnAwake = false;
                    mAud_Deal.loop = false;
                }
                if (vObject.Objs[i].name == "Bacr_Stage") {
                    mAud_Stage.clip = vObject.Objs[i] as AudioClip;
                    mAud_Stage.playOnAwake = false;
                    mAud_Stage.loop = false;
                }
                if (vObject.Objs[i].name == "Bacr_Player") {
                    mAud_Player.clip = vObject.Objs[i] as AudioClip;
                    mAud_Player.playOnAwake = false;
                    mAud_Player.loop = false;
                }
                if (vObject.Objs[i].name == "Bacr_Banker") {
                    mAud_Banker.clip = vObject.Objs[i] as AudioClip;
                    mAud_Banker.playOnAwake = false;
                    mAud_Banker.loop = false;
                }
                if (vObject.Objs[i].name == "Bacr_Player_Hit") {
                    mAud_Player_Hit.clip = vObject.Objs[i] as AudioClip;
                    mAud_Player_Hit.playOnAwake = false;
                    mAud_Player_Hit.loop = false;
                }
                if (vObject.Objs[i].name == "Bacr_Banker_Hit") {
                    mAud_Banker_Hit.clip = vObject.Objs[i] as AudioClip;
                    mAud_Banker_Hit.playOnAwake = false;
                    mAud_Banker_Hit.loop = false;
                }
                if (vObject.Objs[i].name == "Bacr_handbell") {
                    mAud_Bell.clip = vObject.Objs[i] as AudioClip;
                    mAud_Bell.playOnAwake = false;
                    mAud_Bell.loop = false;
                }
                if (vObject.Objs[i].name == "Bacr_FinalTime") {
                    mAud_FinalTime.clip = vObject.Objs[i] as AudioClip;
                    mAud_FinalTime.playOnAwake = false;
                    mAud_FinalTime.loop = false;
                }
            }
        }
        if (vName == "Aud_Point") {
            // Each clip named Bacr_Player_j or Bacr_Banker_j goes to slot j of the matching point
            // array, and break ends the search once a clip has found its slot.
            for (int i = 0; i < vObject.Objs.Length; i++) {
                for (int j = 0; j < 10; j++) {
                    if (vObject.Objs[i].name == "Bacr_Player_" + j) {
                        mAud_Point_Player[j].clip = vObject.Objs[i] as AudioClip;
                        mAud_Point_Player[j].playOnAwake = false;
                        mAud_Point_Player[j].loop = false;
                        break;
                    }
                    else if (vObject.Objs[i].name == "Bacr_Banker_" + j) {
                        mAud_Point_Banker[j].clip = vObject.Objs[i] as AudioClip;
                        mAud_Point_Banker[j].playOnAwake = false;
                        break;
                    }
                }
            }
        }
        vObject.Dispose();
        vObject = null;
    }
    /// <summary>
    /// 讀取紙牌圖片
    /// </summary>
    IEnumerator LoadCardTexture() {
        // Loads the numbered set and then the unnumbered set, placing each texture so that slot i
        // holds the one named POKER_BCT_Texture[i]. The inner search reads Objs up to the name
        // table's length, so each loaded set needs at least that many objects.
        TResObject vObject = new TResObject();
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Baccarat/Mats/";
        yield return StartCoroutine(GameInfo.DataMgr.LoadAllTexture(vPath, "Mat_Card", vObject));
        for (int i = 0; i < Const_Baccarat.POKER_BCT_Texture.Length; i++) {
            for (int j = 0; j < Const_Baccarat.POKER_BCT_Texture.Length; j++) {
                if (vObject.Objs[j].name == Const_Baccarat.POKER_BCT_Texture[i]) {
                    mPokeCard_Tex[i].mainTexture = vObject.Objs[j] as Texture;
                    break;
                }
            }
        }
        vObject.Dispose();
        vObject = null;
        vObject = new TResObject();
        vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Baccarat/Mats/";
        yield return StartCoroutine(GameInfo.DataMgr.LoadAllTexture(vPath, "Mat_NoNumCard", vObject));
        for (int i = 0; i < Const_Baccarat.POKER_BCT_Texture.Length; i++) {
            for (int j = 0; j < Const_Baccarat.POKER_BCT_Texture.Length; j++) {
                if (vObject.Objs[j].name == Const_Baccarat.POKER_BCT_Texture[i]) {
                    mPokeNoNumCard_Tex[i].mainTexture = vObject.Objs[j] as Texture;
                    break;
                }
            }
        }
        vObject.Dispose();
        vObject = null;
    }
    /// <summary>
    /// 讀取卡牌材質
    /// </summary>
    IEnumerator Load3DCardMat(string vName) {
        // Replaces one of the two shared 3D card materials with a loaded one, chosen by name.
        TResObject vObject = new TResObject();
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Baccarat/Mats/";
        yield return StartCoroutine(GameInfo.DataMgr.LoadMat(vPath, "Mat_3DCard", vName, vObject));
        if (vName == "Mat_NoValue") {
            m3DCardMat_NoValue[0] = vObject.Obj as Material;
        }
        if (vName == "Mat_Value") {
            m3DCardMat_Value[0] = vObject.Obj as Material;
        }
        vObject.Dispose();
        vObject = null;
    }
    #endregion

    #region Function

    /// <summary>
    /// 清除玩家押注資訊
    /// </summary>
    private void ClearBetData(byte vSeatIdx) {
        // Removes this seat's amounts from the shared area totals before zeroing them, so the
        // totals keep other seats' bets. For example, an area at 500 with 200 from this seat drops
        // to 300.
        for (int i = 1; i < mMaxBetAreaNum + 1; i++) {
            SetArea_TotalMoney_Label((byte)i, -mPlayerInfo[vSeatIdx].BetData.ChipData[i].TotalMoney);
            mPlayerInfo[vSeatIdx].BetData.ChipData[i].TotalMoney = 0;
        }
        mPlayerInfo[vSeatIdx].BetData.TotalMoney = 0;
    }
    /// <summary>
    /// 清除玩家基本資訊
    /// </summary>
    private void ClearPlayerData(byte vSeatIdx) {
        // Hides the slot and shows its empty seat through GameSeatIdx, but leaves SeatIdx and
        // GameSeatIdx set. ClearPlayerSeatIdx resets them at the next DoNewGame, so the slot stays
        // reachable for the rest of the round.
        mPlayerInfo[mPlayerData[vSeatIdx].GameSeatIdx].PlayerInfo_Obj.SetActive(false);
        mPlayerInfo[mPlayerData[vSeatIdx].GameSeatIdx].EmptySeat.SetActive(true);
        mPlayerData[vSeatIdx].NickName = string.Empty;
        mPlayerData[vSeatIdx].PlayerID = 0;
        mPlayerData[vSeatIdx].FBID = string.Empty;
        mPlayerData[vSeatIdx].HeadID = 0;
        mPlayerData[vSeatIdx].Money = 0;
    }
    /// <summary>
    /// 清除玩家基本資訊
    /// </summary>
    private void ClearPlayerSeatIdx(byte vSeatIdx) {
        // Resets the mapping only for a record whose player has left (PlayerID 0) but which still
        // holds a seat.
        if (mPlayerData[vSeatIdx].PlayerID == 0 && mPlayerData[vSeatIdx].SeatIdx > 0) {
            mPlayerData[vSeatIdx].SeatIdx = 0;
            mPlayerData[vSeatIdx].GameSeatIdx = 0;
        }
    }
    /// <summary>
    /// 清除走勢圖資訊
    /// </summary>
    private void ClearTrendData() {
        // Empties every trend cell and zeroes the three counters and their labels. Rcv_Clearing
        // calls this when the server's trend position comes back to 1.
        for (int i = 0; i < mMaxTrendNum; i++) {
            mTrend_Data.Trend_Kind[i] = Const_Baccarat.BCTTrend.TRKind_None;
            mTrend_Data.Main_Kind[i].gameObject.SetActive(false);
        }
        mTrend_Data.BankerWin = 0;
        mTrend_Data.PlayerWin = 0;
        mTrend_Data.Tie = 0;
        mTrend_Data.BankerWin_Label.text = "0";
        mTrend_Data.PlayerWin_Label.text = "0";
        mTrend_Data.Tie_Label.text = "0";
    }
    /// <summary>
    /// 計算手牌點數
    /// </summary>
    private void CalcCardPoint(byte vDeckIdx) {
        // Sums POKER_BCT_POINT over all three card slots and keeps the last digit. An undealt
        // third slot still holds 0 from DoHideCard, so it adds POKER_BCT_POINT[0]. For points 7
        // and 8 the sum is 15, which gives 5, and that side's point-5 clip plays.
        byte vPoint = 0;
        for (int i = 0; i < mMaxCardNum; i++) {
            vPoint += Const_Baccarat.POKER_BCT_POINT[mCard[vDeckIdx].Card_Value[i]];
        }
        vPoint = (byte)(vPoint % 10);
        mCard[vDeckIdx].Card_Point.text = vPoint.ToString() + Const_Common.GetDataString(50656);
        // Deck 1 is the player's hand and uses the player point clips; deck 0 uses the banker's.
        if (vDeckIdx == 1)
            mAud_Point_Player[vPoint].Play();
        else
            mAud_Point_Banker[vPoint].Play();
    }
    /// <summary>
    /// 判斷是否在遊戲中
    /// </summary>
    protected override bool CheckIsInGame() {
        // The local player counts as in the game once their confirmed bet is above zero;
        // DoStageAction checks this at EndGame.
        if (mPlayerInfo[mPlayerData[MineSeatIdx].GameSeatIdx].BetData.TotalMoney > 0)
            return true;
        return false;
    }
    /// <summary>
    /// 判斷是否有其他動作條件
    /// </summary>
    protected override bool CheckCanAction() {
        return false;
    }
    /// <summary>
    /// 判斷是否可以續押
    /// </summary>
    private bool CheckCanContinueBet() {
        // Continue-bet needs a previous bet and enough money to repeat all of it. A previous bet
        // of 3000 with 2500 on hand disables the button.
        if (BeforeBetData.TotalMoney > 0 && PlayerMoney >= BeforeBetData.TotalMoney)
            return true;
        return false;
    }
    /// <summary>
    /// 判斷是否可以清除
    /// </summary>
    private bool CheckCanClearBet() {
        if (BetData.TotalMoney > 0)
            return true;
        return false;
    }
    /// <summary>
    /// 判斷能否換桌
    /// </summary>
    /// <returns>是否可以</returns>
    protected override bool CheckCanChangeCoin() {
        return true;
    }
    /// <summary>
    /// 設定押注區間
    /// </summary>
    public void SetAreaBet() {
        // The side areas get a fifth of MaxBetMoney and the banker and player areas get all of it,
        // truncated to int. With MaxBetMoney 500000 the labels read 500K and 100K. Below 100000
        // the plain number is shown; the K form divides as a float, so 125500 reads 125.5K.
        Area_Draw = (int)(MaxBetMoney * 0.2f);
        Area_BankerPair = (int)(MaxBetMoney * 0.2f);
        Area_PlayerPair = (int)(MaxBetMoney * 0.2f);
        Area_Banker = MaxBetMoney;
        Area_Player = MaxBetMoney;
        if (Area_Player < 100000)
            mRuleLabel1.text = Area_Player.ToString();
        else
            mRuleLabel1.text = (Area_Player / 1000f).ToString() + "K";
        if (Area_PlayerPair < 100000)
            mRuleLabel2.text = Area_PlayerPair.ToString();
        else
            mRuleLabel2.text = (Area_PlayerPair / 1000f).ToString() + "K";
    }
    /// <summary>
    /// 根據玩家等級匹配押注區間
    /// </summary>
    private void SetPlayerLevel(ushort vPlayerLevel) {
        // Clamps the level to 50, then sets the side areas to 400 per level and the main areas to
        // 2000 per level. Level 10 gives 4000 and 20000, and any level of 50 or more gives 20000
        // and 100000, shown as 100K.
        mPlayerLevel = vPlayerLevel;
        if (mPlayerLevel >= mMaxPlayerLevel) mPlayerLevel = mMaxPlayerLevel;
        Area_Draw = mMaxAreaZoneB * mPlayerLevel;
        Area_BankerPair = mMaxAreaZoneB * mPlayerLevel;
        Area_PlayerPair = mMaxAreaZoneB * mPlayerLevel;
        Area_Banker = mMaxAreaZoneA * mPlayerLevel;
        Area_Player = mMaxAreaZoneA * mPlayerLevel;
        if (Area_Player < 100000)
            mRuleLabel1.text = Area_Player.ToString();
        else
            mRuleLabel1.text = (Area_Player / 1000f).ToString() + "K";
        if (Area_PlayerPair < 100000)
            mRuleLabel2.text = Area_PlayerPair.ToString();
        else
            mRuleLabel2.text = (Area_PlayerPair / 1000f).ToString() + "K";
    }
    /// <summary>
    /// 設定遊戲限制設定
    /// </summary>
    private void SetGameLimite() {

    }
    /// <summary>
    /// 設定走勢圖
    /// </summary>
    private void SetTrend_Data() {
        // Recounts the three totals from scratch over all 36 cells, so this can run after any
        // change to Trend_Kind.
        mTrend_Data.Tie = 0;
        mTrend_Data.PlayerWin = 0;
        mTrend_Data.BankerWin = 0;
        for (int i = 0; i < mMaxTrendNum; i++) {
            if ((byte)mTrend_Data.Trend_Kind[i] == (byte)Const_Baccarat.BCTTrend.TRKind_None) {
                mTrend_Data.Main_Kind[i].gameObject.SetActive(false);
            }
            else {
                if (mTrend_Data.Main_Kind[i].gameObject.activeSelf == false)
                    mTrend_Data.Main_Kind[i].gameObject.SetActive(true);
                // Pair dots follow the kind. DrawGameBD, BankerDouble and PlayerBDouble show the
                // banker-pair dot; DrawGamePD, BankerPDouble and PlayerDouble show the player-pair
                // dot; the BPD kinds show both; and the three plain kinds show neither.
                switch (mTrend_Data.Trend_Kind[i]) {
                    case Const_Baccarat.BCTTrend.TRKind_DrawGame:
                    case Const_Baccarat.BCTTrend.TRKind_BankerWin:
                    case Const_Baccarat.BCTTrend.TRKind_PlayerWin:
                        mTrend_Data.BankerPair[i].SetActive(false);
                        mTrend_Data.PlayerPair[i].SetActive(false);
                        break;
                    case Const_Baccarat.BCTTrend.TRKind_DrawGameBD:
                    case Const_Baccarat.BCTTrend.TRKind_BankerDouble:
                    case Const_Baccarat.BCTTrend.TRKind_PlayerBDouble:
                        mTrend_Data.BankerPair[i].SetActive(true);
                        mTrend_Data.PlayerPair[i].SetActive(false);
                        break;
                    case Const_Baccarat.BCTTrend.TRKind_DrawGamePD:
                    case Const_Baccarat.BCTTrend.TRKind_BankerPDouble:
                    case Const_Baccarat.BCTTrend.TRKind_PlayerDouble:
                        mTrend_Data.BankerPair[i].SetActive(false);
                        mTrend_Data.PlayerPair[i].SetActive(true);
                        break;
                    case Const_Baccarat.BCTTrend.TRKind_DrawGameBPD:
                    case Const_Baccarat.BCTTrend.TRKind_BankerBPDouble:
                    case Const_Baccarat.BCTTrend.TRKind_PlayerBPDouble:
                        mTrend_Data.BankerPair[i].SetActive(true);
                        mTrend_Data.PlayerPair[i].SetActive(true);
                        break;
                }
                // The winner is read from the kind's byte value. Values up to 0x04 count as a tie;
                // 0x06 and 0x0a to 0x0c count as a player win; 0x05 and 0x07 to 0x09 count as a
                // banker win. Each case also sets the cell's sprite.
                if ((byte)mTrend_Data.Trend_Kind[i] <= 0x04) {
                    mTrend_Data.Tie++;
                    mTrend_Data.Main_Kind[i].spriteName = "Point_G";
                }
                if ((byte)mTrend_Data.Trend_Kind[i] <= 0x0c && (byte)mTrend_Data.Trend_Kind[i] >= 0x0a || (byte)mTrend_Data.Trend_Kind[i] == 0x06) {
                    mTrend_Data.PlayerWin++;
                    mTrend_Data.Main_Kind[i].spriteName = "Point_B";
                }
                if ((byte)mTrend_Data.Trend_Kind[i] <= 0x09 && (byte)mTrend_Data.Trend_Kind[i] >= 0x07 || (byte)mTrend_Data.Trend_Kind[i] == 0x05) {
                    mTrend_Data.BankerWin++;
                    mTrend_Data.Main_Kind[i].spriteName = "Point_R";
                }
            }

        }
        mTrend_Data.BankerWin_Label.text = mTrend_Data.BankerWin.ToString();
        mTrend_Data.PlayerWin_Label.text = mTrend_Data.PlayerWin.ToString();
        mTrend_Data.Tie_Label.text = mTrend_Data.Tie.ToString();
        // Toggles the game-info flag after each recount.
        Button_GameInfoSwitch(null);
    }
    /// <summary>
    /// 設定玩家押注面板數值
    /// </summary>
    private void SetBetLabel(byte vSeatIdx, int vMoney) {
        if (vMoney > 0) {
            // Shows the raw amount below one million and whole thousands with K from there, using
            // integer division: 999999 shows as is, and 1234567 shows 1234K. Zero or less clears
            // and hides the label.
            if (vMoney / 1000 < 1000)
                mPlayerInfo[vSeatIdx].BetMoney_Label.text = vMoney.ToString();
            else
                mPlayerInfo[vSeatIdx].BetMoney_Label.text = (vMoney / 1000) + "K";
            if (mPlayerInfo[vSeatIdx].BetMoney_Label.gameObject.activeSelf == false)
                mPlayerInfo[vSeatIdx].BetMoney_Label.gameObject.SetActive(true);
        }
        else {
            mPlayerInfo[vSeatIdx].BetMoney_Label.text = string.Empty;
            mPlayerInfo[vSeatIdx].BetMoney_Label.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 設定押注區累計總額面板數值
    /// </summary>
    private void SetArea_TotalMoney_Label(byte vAreaIdx, int vMoney) {
        // vMoney is a change, not a total. It is added to the running area total, and that total
        // is what gets shown. The K form starts at 100000 and truncates, so 123456 reads 123K; a
        // total of zero or less blanks the label.
        mBetArea[vAreaIdx].Area_TotalMoney += vMoney;
        if (mBetArea[vAreaIdx].Area_TotalMoney > 0) {
            if (mBetArea[vAreaIdx].Area_TotalMoney / 1000 < 100)
                mBetArea[vAreaIdx].Area_TotalMoney_Label.text = mBetArea[vAreaIdx].Area_TotalMoney.ToString();
            else
                mBetArea[vAreaIdx].Area_TotalMoney_Label.text = (mBetArea[vAreaIdx].Area_TotalMoney / 1000) + "K";
        }
        else
            mBetArea[vAreaIdx].Area_TotalMoney_Label.text = string.Empty;
    }
    /// <summary>
    /// 設定押注區押注金額面板數值
    /// </summary>
    private void SetArea_BetMoney_Label(byte vAreaIdx, int vMoney) {
        // Unlike the total label, this takes the absolute amount of the local player's bet in the
        // area. It uses the same 100000 threshold and integer K form.
        if (vMoney > 0) {
            if (vMoney / 1000 < 100)
                mBetArea[vAreaIdx].Area_BetMoney_Label.text = vMoney.ToString();
            else
                mBetArea[vAreaIdx].Area_BetMoney_Label.text = (vMoney / 1000) + "K";
        }
        else
            mBetArea[vAreaIdx].Area_BetMoney_Label.text = string.Empty;
    }
    /// <summary>
    /// 設定遊戲階段字樣
    /// </summary>
    private IEnumerator SetStageWord_Effect(Const_Baccarat.BCTStage vBeforeStage) {
        // Leaving a look stage while the card is still closed finishes that look at once. A banker
        // look is not finished this way when the new stage is Banker_Hit.
        if (vBeforeStage == Const_Baccarat.BCTStage.BCTActKind_Player_MeCard || vBeforeStage == Const_Baccarat.BCTStage.BCTActKind_Player_Hit) {
            if (mCard[1].Card_IsOpen == false)
                DoLookCardOver(1);
        }
        if ((vBeforeStage == Const_Baccarat.BCTStage.BCTActKind_Banker_MeCard && mBCTStage != Const_Baccarat.BCTStage.BCTActKind_Banker_Hit) || vBeforeStage == Const_Baccarat.BCTStage.BCTActKind_Banker_Hit) {
            if (mCard[0].Card_IsOpen == false)
                DoLookCardOver(0);
        }
        // Each card stage sets the turn sprite and plays both the stage sound and that side's
        // call. Stages outside the switch hide the sprite and end the coroutine.
        switch (mBCTStage) {
            case Const_Baccarat.BCTStage.BCTActKind_BeginWager:
                mStageKind.spriteName = "bet" + GameInfo.RoleMgr.LanguageString;
                mAud_Stage.Play();
                mStageKind.width = 168;
                break;
            case Const_Baccarat.BCTStage.BCTActKind_Shuffle:
                mStageKind.spriteName = "shuffle" + GameInfo.RoleMgr.LanguageString;
                mAud_Stage.Play();
                mStageKind.width = 232;
                break;
            case Const_Baccarat.BCTStage.BCTActKind_Player_MeCard:
            case Const_Baccarat.BCTStage.BCTActKind_Player_Hit:
                mStageKind.spriteName = "player_turn" + GameInfo.RoleMgr.LanguageString;
                mAud_Stage.Play();
                mStageKind.width = 232;
                if (mBCTStage == Const_Baccarat.BCTStage.BCTActKind_Player_Hit)
                    mAud_Player_Hit.Play();
                else
                    mAud_Player.Play();
                break;
            case Const_Baccarat.BCTStage.BCTActKind_Banker_MeCard:
            case Const_Baccarat.BCTStage.BCTActKind_Banker_Hit:
                mStageKind.spriteName = "lord_turn" + GameInfo.RoleMgr.LanguageString;
                mAud_Stage.Play();
                mStageKind.width = 232;
                if (mBCTStage == Const_Baccarat.BCTStage.BCTActKind_Banker_Hit)
                    mAud_Banker_Hit.Play();
                else
                    mAud_Banker.Play();
                break;
            default:
                mStageKind.gameObject.SetActive(false);
                yield break;
        }
        if (mStageKind.gameObject.activeSelf == false)
            mStageKind.gameObject.SetActive(true);
        // Card-turn banners slide in from x -600 at y 253, and the other banners at y 193, over
        // mCardMoveTime.
        if (mBCTStage == Const_Baccarat.BCTStage.BCTActKind_Banker_MeCard || mBCTStage == Const_Baccarat.BCTStage.BCTActKind_Player_MeCard || mBCTStage == Const_Baccarat.BCTStage.BCTActKind_Player_Hit || mBCTStage == Const_Baccarat.BCTStage.BCTActKind_Banker_Hit) {
            mStageKind.transform.localPosition = new Vector3(-600f, 253f, 0f);
            TweenPosition.Begin(mStageKind.gameObject, mCardMoveTime, new Vector3(0f, 253f, 0f));
        }
        else {
            mStageKind.transform.localPosition = new Vector3(-600f, 193f, 0f);
            TweenPosition.Begin(mStageKind.gameObject, mCardMoveTime, new Vector3(0f, 193f, 0f));
        }
        // Once the banner has arrived, a first-look stage lifts that side's last dealt card. Hit
        // stages start their look from DoCardMove_Deal instead.
        yield return new WaitForSeconds(mCardMoveTime);
        if (mBCTStage == Const_Baccarat.BCTStage.BCTActKind_Player_MeCard) {
            DoPlayer_LookCard();
        }
        if (mBCTStage == Const_Baccarat.BCTStage.BCTActKind_Banker_MeCard) {
            DoBanker_LookCard();
        }
    }
    /// <summary>
    /// 设定扑克牌
    /// </summary>
    private void SetPokeCard(byte vDeckIdx, byte vCardIdx, byte vCard) {
        // vCard indexes the 53-slot face table, so it must be between 0 and 52.
        mCard[vDeckIdx].Card_Tex[vCardIdx].mainTexture = mPokeCard_Tex[vCard].mainTexture;
    }
    /// <summary>
    /// 設定相對位置
    /// </summary>
    private void SetGameSeatIdx(byte vSeatIdx) {
        // The local player is drawn in slot 4. Other seats are rotated by vSeatPos[MineSeatIdx],
        // an offset that would put the local seat itself on 4, and a remainder of 0 becomes slot
        // 7. With MineSeatIdx 1 the offset is 3, so seat 2 lands in slot 5, and seat 4 gives 7 % 7
        // = 0, which becomes slot 7.
        if (vSeatIdx == MineSeatIdx) {
            mPlayerData[vSeatIdx].GameSeatIdx = 4;
            return;
        }
        int[] vSeatPos = { 0, 3, 2, 1, 0, -1, 5, 4 };
        if ((vSeatIdx + vSeatPos[MineSeatIdx]) % 7 != 0)
            mPlayerData[vSeatIdx].GameSeatIdx = (byte)((vSeatIdx + vSeatPos[MineSeatIdx]) % 7);
        else mPlayerData[vSeatIdx].GameSeatIdx = 7;
    }
    /// <summary>
    /// 設定自己續押資訊
    /// </summary>
    /// <param name="vSeatIdx">顯示玩家索引</param>
    /// <param name="vMsg">表達式</param>
    private void SetContinueBet(byte vSeatIdx, ByteArrayBuffer vMsg) {
        // Assigns each area's amount and adds it to TotalMoney. The total is right only if it was
        // zeroed first, as DoContinueBet does through DoClearBetData.
        for (int i = 1; i < mMaxBetAreaNum + 1; i++) {
            mPlayerInfo[vSeatIdx].BetData.ChipData[i].TotalMoney = vMsg.ReadInt();
            mPlayerInfo[vSeatIdx].BetData.TotalMoney += mPlayerInfo[vSeatIdx].BetData.ChipData[i].TotalMoney;
        }
    }
    /// <summary>
    /// 設定其他玩家押注資訊
    /// </summary>
    /// <param name="vSeatIdx">遊戲換人然後秀出位置</param>
    /// <param name="vMsg">接收的表達式</param>
    private void SetOtherPlayerBet(byte vSeatIdx, ByteArrayBuffer vMsg) {
        // Each value read is added to the seat's stored area amount, and TotalMoney is rebuilt
        // from the five area amounts.
        mPlayerInfo[vSeatIdx].BetData.TotalMoney = 0;
        for (int i = 1; i < mMaxBetAreaNum + 1; i++) {
            int vMoney = vMsg.ReadInt();
            mPlayerInfo[vSeatIdx].BetData.ChipData[i].TotalMoney += vMoney;
            mPlayerInfo[vSeatIdx].BetData.TotalMoney += mPlayerInfo[vSeatIdx].BetData.ChipData[i].TotalMoney;
        }
    }
    /// <summary>
    /// 設定押注UI設減
    /// </summary>
    private void SetBetUIActive(bool vActive) {
        // Slides the bet panel, bet buttons and game info on screen, or parks the panels at x 1000
        // and the info at y 500, over 0.25 seconds. CanStartBet follows the same flag.
        if (vActive) {
            TweenPosition.Begin(UI.PokerBet, 0.25f, new Vector3(15f, 0f, 0f));
            TweenPosition.Begin(UI.BetContainer, 0.25f, new Vector3(0f, 10f, 0f));
            TweenPosition.Begin(mGameInfo, 0.25f, new Vector3(-55f, 235f, 0f));
        }
        else {
            TweenPosition.Begin(UI.PokerBet, 0.25f, new Vector3(1000f, 0f, 0f));
            TweenPosition.Begin(UI.BetContainer, 0.25f, new Vector3(1000f, 10f, 0f));
            TweenPosition.Begin(mGameInfo, 0.25f, new Vector3(-55f, 500f, 0f));
        }
        CanStartBet = vActive;
    }
    /// <summary>
    /// 設定續押鈕
    /// </summary>
    private void SetContinueButton() {
        // Looks the button up by its language-specific path on each call.
        UIButton vObject = mTableUI.FindChild(Const_Baccarat.BetContaine + GameInfo.RoleMgr.LanguageString + "/Button_01").GetComponent<UIButton>();
        if (CheckCanContinueBet() == false) {
            vObject.isEnabled = false;
        }
        else {
            vObject.isEnabled = true;
        }
    }
    /// <summary>
    /// 設定清除鈕
    /// </summary>
    private void SetClearButton() {
        UIButton vObject = mTableUI.FindChild(Const_Baccarat.BetContaine + GameInfo.RoleMgr.LanguageString + "/Button_02").GetComponent<UIButton>();
        if (CheckCanClearBet() == false) {
            vObject.isEnabled = false;
        }
        else {
            vObject.isEnabled = true;
        }
    }
    /// <summary>
    /// 設定押注鈕
    /// </summary>
    private void SetBetButton() {
        // Opens betting. It shows the panels, refreshes both buttons, and starts the countdown at
        // 15 with the digits preset to 1 and 5; DoTimeReciprocalEffect takes over from there.
        SetBetUIActive(true);
        SetContinueButton();
        SetClearButton();
        StageTime = 15f;
        mTime_Obj.SetActive(true);
        mTime_Num[0].gameObject.SetActive(true);
        mTime_Num[0].spriteName = "1";
        mTime_Num[1].spriteName = "5";
        mTime_Num[1].transform.localPosition = new Vector3(20f, 0f, 0f);
        mAud_BetMusic.Play();
        mAud_WaitNewGame.Stop();
        mAud_Clearing.Stop();

    }
    /// <summary>
    /// 設定開牌
    /// </summary>
    /// <param name="vDeckIdx">副牌依序</param>
    private void SetOpenCard(byte vDeckIdx) {
        // Speed 1 lets the flip play out to the clip end, where DoPlayLookCard calls
        // DoLookCardOver. Setting -11 stops the auto-open timer. The last dealt card's face is
        // applied to the shared value material before that material goes on the mesh.
        mCard[vDeckIdx].Card_AniStage.speed = 1f;
        mCard[vDeckIdx].Card_IsOpen = true;
        mCard[vDeckIdx].Card_LookCardTime = -11f;
        m3DCardMat_Value[0].mainTexture = mPokeCard_Tex[mCard[vDeckIdx].Card_Value[mCard[vDeckIdx].Card_Num - 1]].mainTexture;
        mCard[vDeckIdx].Card_Mesh.materials = m3DCardMat_Value;
        mCard[vDeckIdx].Card_Arrow.SetActive(false);
    }
    /// <summary>
    /// 設定金額改變效果
    /// </summary>
    private IEnumerator SetMoneyChangeEffect(byte vSeatIdx, string vMoneyMsg) {
        // The label pops to 3x over 0.3 seconds and back over the next 0.3 while it drifts up 30
        // units over 1.5 seconds; then the text is cleared.
        mPlayerInfo[vSeatIdx].MoneyChange_Label.text = vMoneyMsg;
        Vector3 vPos = mPlayerInfo[vSeatIdx].MoneyChange_Label.transform.localPosition;
        mPlayerInfo[vSeatIdx].MoneyChange_Label.transform.localPosition = new Vector3(vPos.x, vPos.y, 0f);
        TweenPosition.Begin(mPlayerInfo[vSeatIdx].MoneyChange_Label.gameObject, 1.5f, new Vector3(vPos.x, vPos.y + 30f, 0f));
        TweenScale.Begin(mPlayerInfo[vSeatIdx].MoneyChange_Label.gameObject, 0.3f, new Vector3(3f, 3f, 3f));
        yield return new WaitForSeconds(0.3f);
        TweenScale.Begin(mPlayerInfo[vSeatIdx].MoneyChange_Label.gameObject, 0.3f, new Vector3(1f, 1f, 1f));
        yield return new WaitForSeconds(1.2f);
        mPlayerInfo[vSeatIdx].MoneyChange_Label.text = string.Empty;
    }
    /// <summary>
    /// 作出押注區框框效果
    /// </summary>
    private void SetBetAreaFrame(byte vTrendKind) {
        // Pair results light area 4 (banker pair), area 5 (player pair), or both.
        switch ((Const_Baccarat.BCTTrend)vTrendKind) {
            case Const_Baccarat.BCTTrend.TRKind_DrawGameBD:
            case Const_Baccarat.BCTTrend.TRKind_BankerDouble:
            case Const_Baccarat.BCTTrend.TRKind_PlayerBDouble:
                mBetArea[4].Area_Frame.SetActive(true); break;
            case Const_Baccarat.BCTTrend.TRKind_DrawGamePD:
            case Const_Baccarat.BCTTrend.TRKind_BankerPDouble:
            case Const_Baccarat.BCTTrend.TRKind_PlayerDouble:
                mBetArea[5].Area_Frame.SetActive(true); break;
            case Const_Baccarat.BCTTrend.TRKind_DrawGameBPD:
            case Const_Baccarat.BCTTrend.TRKind_BankerBPDouble:
            case Const_Baccarat.BCTTrend.TRKind_PlayerBPDouble:
                mBetArea[4].Area_Frame.SetActive(true);
                mBetArea[5].Area_Frame.SetActive(true);
                break;
        }
        // The main result uses the same byte ranges as SetTrend_Data. A tie lights area 1, a
        // player win area 3 and a banker win area 2, each with its own sound and win effect.
        if (vTrendKind <= 0x04) {
            mBetArea[1].Area_Frame.SetActive(true);
            mAud_Tie.Play();
            mWinEffect[2].SetActive(true);
        }
        if (vTrendKind <= 0x0c && vTrendKind >= 0x0a || vTrendKind == 0x06) {
            mBetArea[3].Area_Frame.SetActive(true);
            mAud_Player_Win.Play();
            mWinEffect[1].SetActive(true);
        }
        if (vTrendKind <= 0x09 && vTrendKind >= 0x07 || vTrendKind == 0x05) {
            mBetArea[2].Area_Frame.SetActive(true);
            mAud_Banker_Win.Play();
            mWinEffect[0].SetActive(true);
        }
        // Each lit frame is snapped to full alpha and then given a one-second tween toward 0.2 in
        // PingPong style.
        for (int i = 1; i < mMaxBetAreaNum + 1; i++) {
            if (mBetArea[i].Area_Frame.activeSelf) {
                TweenAlpha vTween = TweenAlpha.Begin(mBetArea[i].Area_Frame, 0f, 1f);
                TweenAlpha.Begin(mBetArea[i].Area_Frame, 1f, 0.2f);
                vTween.style = UITweener.Style.PingPong;
            }
        }
    }
    #endregion

    #region Get

    /// <summary>
    /// 取得UI
    /// </summary>
    private TUI_Baccarat GetUI() {
        return (TUI_Baccarat)mTableUI;
    }
    /// <summary>
    /// 修正押注金額(自己)
    /// </summary>
    void DoCorrectionBetData_Mine(ByteArrayBuffer vMsg) {
        // The message carries one added amount per area, which is applied to the confirmed bet.
        // Only areas that grew get SetChipObj_ChipClick from the seat's start position and label
        // updates; an area with nothing added is skipped. With 300 confirmed on banker and 100
        // added, banker becomes 400 and its area total rises by 100.
        byte vSeatIdx = mPlayerData[MineSeatIdx].GameSeatIdx;
        for (int i = 1; i < mMaxBetAreaNum + 1; i++) {
            int vCalcMoney = mPlayerInfo[vSeatIdx].BetData.ChipData[i].TotalMoney;
            int vMoney = vMsg.ReadInt();
            mPlayerInfo[vSeatIdx].BetData.ChipData[i].TotalMoney += vMoney;
            mPlayerInfo[vSeatIdx].BetData.TotalMoney += vMoney;
            if (vCalcMoney < mPlayerInfo[vSeatIdx].BetData.ChipData[i].TotalMoney) {
                mPlayerInfo[vSeatIdx].BetAreaChip_All[i].transform.localPosition = Const_Baccarat.POKER_BJ_CHIPMOVE_STARTPOS[i][vSeatIdx];
                StartCoroutine(SetChipObj_ChipClick(mPlayerInfo[vSeatIdx].BetAreaChip[i], mPlayerInfo[vSeatIdx].BetData.ChipData[i].TotalMoney, new Vector3(0f, 150f, 0f), Vector3.zero, true, false, false, 0f));
            }
            else
                continue;
            // The shown money is PlayerMoney minus the whole confirmed bet; PlayerMoney itself is
            // not reduced here.
            mPlayerInfo[vSeatIdx].Money_Label.text = (PlayerMoney - mPlayerInfo[vSeatIdx].BetData.TotalMoney).ToString();
            SetBetLabel(vSeatIdx, mPlayerInfo[vSeatIdx].BetData.TotalMoney);
            SetArea_TotalMoney_Label((byte)i, vMoney);
            SetArea_BetMoney_Label((byte)i, mPlayerInfo[vSeatIdx].BetData.ChipData[i].TotalMoney);
        }
        // The buttons are refreshed even when no area grew.
        SetClearButton();
        SetContinueButton();
    }
    /// <summary>
    /// 修正押注金額(其他玩家)
    /// </summary>
    void DoCorrectionBetData_OtherPlayer(byte vPlayerIdx, ByteArrayBuffer vMsg) {
        byte vSeatIdx = mPlayerData[vPlayerIdx].GameSeatIdx;
        // Keeps the previous amounts, indexed 1 to 5, so that only areas that grew are animated
        // and only the increase is added to the area total.
        int[] vBetMoney = new int[6];
        //儲存前一次押注金額
        for (int i = 1; i < mMaxBetAreaNum + 1; i++) {
            vBetMoney[i] = mPlayerInfo[vSeatIdx].BetData.ChipData[i].TotalMoney;
        }
        SetOtherPlayerBet(vSeatIdx, vMsg);
        for (int i = 1; i < mMaxBetAreaNum + 1; i++) {
            if (vBetMoney[i] < mPlayerInfo[vSeatIdx].BetData.ChipData[i].TotalMoney) {
                mPlayerInfo[vSeatIdx].BetAreaChip_All[i].transform.localPosition = Const_Baccarat.POKER_BJ_CHIPMOVE_STARTPOS[i][vSeatIdx];
                StartCoroutine(SetChipObj_ChipClick(mPlayerInfo[vSeatIdx].BetAreaChip[i], mPlayerInfo[vSeatIdx].BetData.ChipData[i].TotalMoney, new Vector3(0f, 150f, 0f), Vector3.zero, true, false, false, 0f));
                SetArea_TotalMoney_Label((byte)i, mPlayerInfo[vSeatIdx].BetData.ChipData[i].TotalMoney - vBetMoney[i]);
            }
        }
        mPlayerInfo[vSeatIdx].Money_Label.text = (mPlayerData[vPlayerIdx].Money - mPlayerInfo[vSeatIdx].BetData.TotalMoney).ToString();
        SetBetLabel(vSeatIdx, mPlayerInfo[vSeatIdx].BetData.TotalMoney);
    }
    /// <summary>
    /// 隱藏排位資訊
    /// </summary>
    void DoHideTableInfo(byte vPlayerIdx) {
        // Slot 0 means the record has no display slot, so there is nothing to hide.
        byte vSeatIdx = mPlayerData[vPlayerIdx].GameSeatIdx;
        if (vSeatIdx == 0) return;
        DoHideChip(vSeatIdx);
        SetBetLabel(vSeatIdx, 0);
        mPlayerInfo[vSeatIdx].WinMoney = 0;
        mPlayerInfo[vSeatIdx].BetTopIcon[0].SetActive(false);
        mPlayerInfo[vSeatIdx].BetTopIcon[1].SetActive(false);
        // The money-change label sits at y -80 on other slots and at y -30 on the local slot 4.
        if (vSeatIdx != 4)
            mPlayerInfo[vSeatIdx].MoneyChange_Label.transform.localPosition = new Vector3(0f, -80f, 0f);
        else
            mPlayerInfo[vSeatIdx].MoneyChange_Label.transform.localPosition = new Vector3(0f, -30f, 0f);
    }
    /// <summary>
    /// 隱藏四區籌碼
    /// </summary>
    void DoHideChip(byte vSeatIdx) {
        // Hides every chip sprite and puts each area's chip group back at this slot's start
        // position, ready for the next bet animation.
        for (int k = 1; k < mMaxBetAreaNum + 1; k++) {
            for (int j = 0; j < mMaxBetChipNum; j++) {
                mPlayerInfo[vSeatIdx].BetAreaChip[k][j].gameObject.SetActive(false);
            }
            mPlayerInfo[vSeatIdx].BetAreaChip_All[k].transform.localPosition = Const_Baccarat.POKER_BJ_CHIPMOVE_STARTPOS[k][vSeatIdx];
        }
    }
    /// <summary>
    /// 隱藏牌面
    /// </summary>
    void DoHideCard() {
        // Resets both hands. Cards go back to their deal start position and are hidden, faces go
        // back to slot 0, values go to 0, and every look flag and timer is cleared.
        for (int k = 0; k < mMaxDeckNum; k++) {
            for (int i = 0; i < mMaxCardNum; i++) {
                mCard[k].Card_Tex[i].transform.localPosition = Const_Baccarat.POKER_BCT_DEALSTARTPOS[k];
                mCard[k].Card_Tex[i].gameObject.SetActive(false);
                SetPokeCard((byte)k, (byte)i, 0);
                mCard[k].Card_Value[i] = 0;
            }
            mCard[k].Card_Point.text = string.Empty;
            mCard[k].Card_LookSeatIdx = 0;
            mCard[k].Card_Press = false;
            mCard[k].Card_IsOpen = false;
            mCard[k].Card_OldMousePos = Vector3.zero;
            mCard[k].Card_LookCardTime = -11f;
            mCard[k].Card_IsLookCardOver = false;
            mCard[k].Card_LookCardName.text = string.Empty;
        }
    }
    /// <summary>
    /// 執行翻牌動作
    /// </summary>
    private void DoPlayLookCard() {
        // Only a deck whose 3D look card is shown is handled. While the card is closed and the
        // local looker holds the press, each frame with the pointer higher than last time advances
        // the flip by 0.01. Each frame with it lower rewinds the flip by 0.01, clamped at 0.
        // Reaching 0.32 opens the card and tells the server.
        for (int i = 0; i < mMaxDeckNum; i++) {
            if (mCard[i].Card_LookCard.activeSelf == false) continue;
            if (mCard[i].Card_IsOpen == false) {
                if (mCard[i].Card_LookSeatIdx == MineSeatIdx && mCard[i].Card_Press) {
                    if (Input.mousePosition.y > mCard[i].Card_OldMousePos.y) {
                        if (mCard[i].Card_AniStage.time + 0.01f < 0.32f)
                            mCard[i].Card_AniStage.time += 0.01f;
                        else {
                            SetOpenCard((byte)i);
                            Send_OpenCard();
                        }
                        mCard[i].Card_OldMousePos = Input.mousePosition;
                        //翻牌指示泡泡不見
                        if (mCard[i].Card_AniStage.time >= 0.2f && mCard[i].Card_Arrow.activeSelf) {
                            mCard[i].Card_Arrow.SetActive(false);
                        }
                    }
                    if (Input.mousePosition.y < mCard[i].Card_OldMousePos.y) {
                        if (mCard[i].Card_AniStage.time - 0.01f >= 0f)
                            mCard[i].Card_AniStage.time -= 0.01f;
                        else
                            mCard[i].Card_AniStage.time = 0f;
                        mCard[i].Card_OldMousePos = Input.mousePosition;
                    }
                    mCard[i].Card_Ani.Play("open");
                }
                // Whether or not anyone is pressing, the 5.5-second look timer counts down by
                // RealTick and opens the card when it runs out, so an untouched look opens by
                // itself.
                if (mCard[i].Card_LookCardTime > -10f) {
                    if (mCard[i].Card_LookCardTime >= 0f) {
                        mCard[i].Card_LookCardTime -= RealTick;
                    }
                    else {
                        SetOpenCard((byte)i);
                        mCard[i].Card_Ani.Play("open");
                    }
                }
            }
            // Once the open animation reaches its length the look is finished; Card_IsLookCardOver
            // makes this happen once per look.
            if (mCard[i].Card_AniStage.time >= mCard[i].Card_AniStage.length && mCard[i].Card_IsLookCardOver == false) {
                DoLookCardOver((byte)i);
            }
        }
    }
    /// <summary>
    /// 執行翻牌結束動畫
    /// </summary>
    private void DoLookCardOver(byte vDeckIdx) {
        // Snaps the flip to its end and freezes it, marks the card open, and sets stage 10 so
        // DoLookCardOverDisplay starts moving the card back.
        mCard[vDeckIdx].Card_IsLookCardOver = true;
        mCard[vDeckIdx].Card_IsOpen = true;
        mCard[vDeckIdx].Card_LookCardTime = -11f;
        mCard[vDeckIdx].Card_AniStage.speed = 0f;
        mCard[vDeckIdx].Card_AniStage.time = mCard[vDeckIdx].Card_AniStage.length;
        mCard[vDeckIdx].Card_Ani.Play("open");
        mCardStage[vDeckIdx] = 10;
    }
    /// <summary>
    /// 排牌動畫
    /// </summary>
    void DoCardRecoverDisplay() {
        for (int i = 0; i < mMaxDeckNum; i++)
            DoCardRecover((byte)i);
    }
    /// <summary>
    /// 排牌動畫
    /// </summary>
    void DoCardRecover(byte vDeckIdx) {
        // DoShowWinORLose sets stage 7 for both decks. The deck waits 4 seconds (stage 8), then
        // both hands shrink to 0.6 and slide to their recover positions (stage 9), and after
        // mCardMoveTime DoHideCard resets both hands. The overshoot past zero is written back into
        // RealTick, so later countdowns in the same frame advance only by that amount.
        if (mCardStage[vDeckIdx] == 7) {
            mCardStage[vDeckIdx] = 8;
            mCardMoveAct[vDeckIdx] = 4f;
        }
        if (mCardStage[vDeckIdx] == 8) {
            if (mCardMoveAct[vDeckIdx] >= 0f) {
                mCardMoveAct[vDeckIdx] -= RealTick;
            }
            else {
                RealTick = Mathf.Abs(mCardMoveAct[vDeckIdx]);
                mCardStage[vDeckIdx] = 9;
                mCardMoveAct[vDeckIdx] = mCardMoveTime;
                for (int i = 0; i < mMaxDeckNum; i++) {
                    for (int j = 0; j < mMaxCardNum; j++) {
                        TweenScale.Begin(mCard[i].Card_Tex[j].gameObject, mCardMoveTime, new Vector3(0.6f, 0.6f, 0.6f));
                        TweenPosition.Begin(mCard[i].Card_Tex[j].gameObject, mCardMoveTime, Const_Baccarat.POKER_BCT_CARDRECOVERPOS[i]);
                    }
                }
            }
        }
        if (mCardStage[vDeckIdx] == 9) {
            if (mCardMoveAct[vDeckIdx] >= 0f) {
                mCardMoveAct[vDeckIdx] -= RealTick;
            }
            else {
                mCardStage[vDeckIdx] = 0;
                mCardMoveAct[vDeckIdx] = -11f;
                DoHideCard();
            }
        }
    }
    /// <summary>
    /// 執行翻牌结束曲線修正
    /// </summary>
    void DoLookCardOverDisplay() {
        // DoLookCardOver sets stage 10. After 0.4 seconds (stage 11) the look card tweens back
        // toward the last dealt card's slot at 380x350 scale. After another 0.6 seconds (stage 12)
        // the 2D card is shown with its face, the hand's point is computed, and the look card and
        // its background are hidden.
        for (int i = 0; i < mMaxDeckNum; i++) {
            if (mCardStage[i] == 10) {
                mCardStage[i] = 11;
                mCardMoveAct[i] = 0.4f;
            }
            if (mCardStage[i] == 11) {
                if (mCardMoveAct[i] >= 0f) {
                    mCardMoveAct[i] -= RealTick;
                }
                else {
                    RealTick = Mathf.Abs(mCardMoveAct[i]);
                    mCardStage[i] = 12;
                    mCardMoveAct[i] = 0.6f;
                    // The slot x is the base plus 37 per card. The player's third card returns to
                    // -290 + 111 = -179 and the second to -272 + 74 = -198; the banker's third and
                    // second go to 251 and 232.
                    float vDis = -290f;
                    if (i == 0)
                        vDis = 140f;
                    if (mCard[i].Card_Num == 2) {
                        if (i == 0)
                            vDis = 158f;
                        else
                            vDis = -272f;
                    }
                    TweenPosition.Begin(mCard[i].Card_LookCard, mCardMoveTime, new Vector3(vDis + (mCard[i].Card_Num * 37f), 90f, 0f));
                    TweenScale.Begin(mCard[i].Card_LookCard, mCardMoveTime, new Vector3(380f, 350f, 350f));
                }
            }
            if (mCardStage[i] == 12) {
                if (mCardMoveAct[i] >= 0f) {
                    mCardMoveAct[i] -= RealTick;
                }
                else {
                    mCardStage[i] = 0;
                    mCardMoveAct[i] = -11f;
                    float vDis = -290f;
                    if (i == 0)
                        vDis = 140f;
                    if (mCard[i].Card_Num == 2) {
                        if (i == 0)
                            vDis = 158f;
                        else
                            vDis = -272f;
                    }
                    // The hidden look card is parked using 20 per card instead of 37.
                    mCard[i].Card_LookCard.transform.localPosition = new Vector3(vDis + (mCard[i].Card_Num * 20f), 90f, 0f);
                    // Only the last dealt card's face is set here; the earlier faces were set when
                    // the cards arrived or by the third-card fan-out.
                    SetPokeCard((byte)i, (byte)(mCard[i].Card_Num - 1), mCard[i].Card_Value[mCard[i].Card_Num - 1]);
                    mCard[i].Card_Tex[mCard[i].Card_Num - 1].gameObject.SetActive(true);
                    CalcCardPoint((byte)i);
                    mStageKind.gameObject.SetActive(false);
                    mCard[i].Card_LookCard.SetActive(false);
                    mCard[i].Card_LookBG.SetActive(false);
                    mCard[i].Card_LookCardName.text = string.Empty;
                }
            }
        }
    }
    /// <summary>
    /// 執行籌碼移位
    /// </summary>
    void DoChipMoveDisplay() {
        // Runs the sweep only for server seats that hold a player.
        for (int i = 1; i < mMaxPlayerNum + 1; i++)
            if (mPlayerData[i].PlayerID > 0)
                DoChipMove((byte)i);
    }
    /// <summary>
    /// 執行籌碼移位
    /// </summary>
    void DoChipMove(byte vPlayerIdx) {
        // mChipStage and mChipMoveAct are indexed by display slot, the same index DoShowWinORLose
        // used.
        byte vSeatIdx = mPlayerData[vPlayerIdx].GameSeatIdx;
        if (vSeatIdx == 0)
            return;
        // One second after the result, every area group of this slot moves. Groups on a lit area
        // of a winning slot go to the slot's own move position, and all others go to MOVEPOS[0].
        // After another mCardMoveTime, a winner gets a +amount popup and the chips are hidden.
        if (mChipStage[vSeatIdx] == 1) {
            mChipStage[vSeatIdx] = 2;
            mChipMoveAct[vSeatIdx] = 1f;
        }
        if (mChipStage[vSeatIdx] == 2) {
            if (mChipMoveAct[vSeatIdx] >= 0f) {
                mChipMoveAct[vSeatIdx] -= RealTick;
            }
            else {
                RealTick = Mathf.Abs(mChipMoveAct[vSeatIdx]);
                mChipStage[vSeatIdx] = 3;
                mChipMoveAct[vSeatIdx] = mCardMoveTime;
                for (int i = 1; i < mMaxBetAreaNum + 1; i++) {
                    mPlayerInfo[vSeatIdx].BetAreaChip_All[i].transform.localPosition = Const_Baccarat.POKER_BJ_CHIPMOVE_STARTPOS[i][vSeatIdx];
                    if (mBetArea[i].Area_Frame.activeSelf) {
                        if (mPlayerInfo[vSeatIdx].WinMoney > 0)
                            TweenPosition.Begin(mPlayerInfo[vSeatIdx].BetAreaChip_All[i], mCardMoveTime, Const_Baccarat.POKER_BJ_CHIPMOVE_MOVEPOS[vSeatIdx]);
                        else
                            TweenPosition.Begin(mPlayerInfo[vSeatIdx].BetAreaChip_All[i], mCardMoveTime, Const_Baccarat.POKER_BJ_CHIPMOVE_MOVEPOS[0]);
                    }
                    else {
                        TweenPosition.Begin(mPlayerInfo[vSeatIdx].BetAreaChip_All[i], mCardMoveTime, Const_Baccarat.POKER_BJ_CHIPMOVE_MOVEPOS[0]);
                    }
                }
            }
        }
        if (mChipStage[vSeatIdx] == 3) {
            if (mChipMoveAct[vSeatIdx] >= 0f) {
                mChipMoveAct[vSeatIdx] -= RealTick;
            }
            else {
                mChipStage[vSeatIdx] = 0;
                mChipMoveAct[vSeatIdx] = -11f;
                if (mPlayerInfo[vSeatIdx].WinMoney > 0)
                    StartCoroutine(SetMoneyChangeEffect(vSeatIdx, Const_Common.ColorCode[0] + "+" + mPlayerInfo[vSeatIdx].WinMoney.ToString()));
                DoHideChip(vSeatIdx);
            }
        }
    }
    /// <summary>
    /// 執行押注倒數計時動作
    /// </summary>
    protected override void DoBetTimeReciprocal() {
        // Counts only during BeginWager while the countdown is live. CalcSecond collects frame
        // time, and once it passes one second the effect coroutine runs. That coroutine zeroes
        // CalcSecond before its first yield, so one step happens per second.
        if (mBCTStage != Const_Baccarat.BCTStage.BCTActKind_BeginWager) return;
        if (StageTime > -10f) {
            if (CalcSecond <= 1f)
                CalcSecond += RealTick;
            else {
                if (StageTime > -10f)
                    StartCoroutine(DoTimeReciprocalEffect());
            }
        }
    }
    /// <summary>
    /// 執行時間倒數效果
    /// </summary>
    IEnumerator DoTimeReciprocalEffect() {
        // Subtracts the whole seconds collected, which is 1 unless a long frame pushed CalcSecond
        // past 2. From 10 up both digits show, so 14 shows 1 and 4; below 10 the tens digit is
        // hidden and the units digit moves to the centre.
        StageTime -= (int)CalcSecond;
        if (StageTime >= 0x0a) {
            mTime_Num[0].spriteName = ((int)(StageTime / 10f)).ToString();
            mTime_Num[1].spriteName = ((int)(StageTime % 10f)).ToString();
        }
        else {
            if (mTime_Num[0].gameObject.activeSelf) {
                mTime_Num[0].gameObject.SetActive(false);
                mTime_Num[1].transform.localPosition = Vector3.zero;
            }
            mTime_Num[1].spriteName = ((int)(StageTime % 10f)).ToString();
        }
        CalcSecond = 0f;
        // At zero the countdown switches to the idle value -11. That value also passes the
        // 3-second test, so the last pulse and sound play before the timer is hidden, the bet UI
        // closes and the bell rings.
        if (StageTime <= 0f)
            StageTime = -11f;
        // From 3 seconds down the timer pulses to 3x and back, then the final-time sound plays.
        if (StageTime <= 3f) {
            TweenScale.Begin(mTime_Obj, mCardMoveTime, new Vector3(3f, 3f, 3f));
            yield return new WaitForSeconds(mCardMoveTime);
            TweenScale.Begin(mTime_Obj, mCardMoveTime, Vector3.one);
            yield return new WaitForSeconds(mCardMoveTime);
            mAud_FinalTime.Play();
        }
        if (StageTime < -10f) {
            mTime_Obj.SetActive(false);
            SetBetUIActive(false);
            mAud_Bell.Play();
        }
    }

    /// <summary>
    /// 執行遊戲開始
    /// </summary>
    protected override void DoNewGame() {
        //儲存上一次的押注資訊
        DoSetBeforeBetData();

        // Hiding and clearing use each record's GameSeatIdx before ClearPlayerSeatIdx can reset it
        // for players who have left.
        for (int i = 1; i < mMaxPlayerNum + 1; i++) {
            DoHideTableInfo((byte)i);
            DoClearBetData((byte)i);
            ClearPlayerSeatIdx((byte)i);
        }
        for (int i = 1; i < mMaxBetAreaNum + 1; i++) {
            // The total is zeroed first, so the zero change that follows blanks the label.
            mBetArea[i].Area_TotalMoney = 0;
            SetArea_BetMoney_Label((byte)i, 0);
            SetArea_TotalMoney_Label((byte)i, 0);
            mBetArea[i].Area_Frame.SetActive(false);
        }
        for (int i = 0; i < 3; i++)
            mWinEffect[i].SetActive(false);
        for (int i = 0; i < 2; i++)
            mWinOrLoseEffect[i].SetActive(false);
        DoHideCard();
        SetBetUIActive(false);
        // PlayerMoney is refreshed from the local seat record for the new round.
        PlayerMoney = mPlayerData[MineSeatIdx].Money;
        mPlayerInfo[mPlayerData[MineSeatIdx].GameSeatIdx].Money_Label.text = PlayerMoney.ToString();
    }
    /// <summary>
    /// 執行押注傳送間隔
    /// </summary>
    protected override void DoSendBetDelay() {
        // After a send, clicks collect in mTempBetData for 0.3 seconds. When the window closes,
        // the pending amounts go out in one message if CheckIsCanStartBet still passes, and the
        // -11 value lets the next click send at once. Clicks at 0.0, 0.1 and 0.2 seconds give one
        // message at once and one carrying the last two.
        if (SendBetDelayTime > -10f) {
            if (SendBetDelayTime >= 0f)
                SendBetDelayTime -= RealTick;
            else {
                SendBetDelayTime = -11f;
                if (CheckIsCanStartBet() && mTempBetData.TotalMoney > 0)
                    Send_Bet();
            }
        }
    }
    /// <summary>
    /// 執行發牌動畫
    /// </summary>
    protected override void DoDealDisplay() {
        for (int i = 0; i < mMaxDeckNum; i++)
            DoCardMove_Deal((byte)i);
    }
    /// <summary>
    /// 執行發牌動畫
    /// </summary>
    private void DoCardMove_Deal(byte vDeckIdx) {
        // Stage 1 is set when the first four cards arrive. When mCardMoveAct runs out, it deals
        // the first card from the deal point at 0.6 scale to x -19 at full size. Stage 2 does the
        // same for the second card, to x 18. Stage 3 waits one move time, and stage 4 refreshes
        // the two widgets each frame until another stage is set.
        if (mCardStage[vDeckIdx] == 1) {
            if (mCardMoveAct[vDeckIdx] >= 0f) {
                mCardMoveAct[vDeckIdx] -= RealTick;
            }
            else {
                RealTick = Mathf.Abs(mCardMoveAct[vDeckIdx]);
                mCardStage[vDeckIdx] = 2;
                mCardMoveAct[vDeckIdx] = mCardMoveTime;
                mCard[vDeckIdx].Card_Tex[0].transform.localPosition = Const_Baccarat.POKER_BCT_DEALSTARTPOS[vDeckIdx];
                mCard[vDeckIdx].Card_Tex[0].transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                mCard[vDeckIdx].Card_Tex[0].gameObject.SetActive(true);
                TweenPosition.Begin(mCard[vDeckIdx].Card_Tex[0].gameObject, mCardMoveTime, new Vector3(-19f, 0f, 0f));
                TweenScale.Begin(mCard[vDeckIdx].Card_Tex[0].gameObject, mCardMoveTime, Vector3.one);
                mAud_Deal.Play();
            }
        }
        if (mCardStage[vDeckIdx] == 2) {
            if (mCardMoveAct[vDeckIdx] >= 0f) {
                mCardMoveAct[vDeckIdx] -= RealTick;
            }
            else {
                RealTick = Mathf.Abs(mCardMoveAct[vDeckIdx]);
                mCardStage[vDeckIdx] = 3;
                mCardMoveAct[vDeckIdx] = mCardMoveTime;
                mCard[vDeckIdx].Card_Tex[1].transform.localPosition = Const_Baccarat.POKER_BCT_DEALSTARTPOS[vDeckIdx];
                mCard[vDeckIdx].Card_Tex[1].transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                mCard[vDeckIdx].Card_Tex[1].gameObject.SetActive(true);
                TweenPosition.Begin(mCard[vDeckIdx].Card_Tex[1].gameObject, mCardMoveTime, new Vector3(18f, 0f, 0f));
                TweenScale.Begin(mCard[vDeckIdx].Card_Tex[1].gameObject, mCardMoveTime, Vector3.one);
                mAud_Deal.Play();
            }
        }
        if (mCardStage[vDeckIdx] == 3) {
            if (mCardMoveAct[vDeckIdx] >= 0f) {
                mCardMoveAct[vDeckIdx] -= RealTick;
            }
            else {
                mCardStage[vDeckIdx] = 4;
                mCardMoveAct[vDeckIdx] = -11f;
            }
        }
        if (mCardStage[vDeckIdx] == 4) {
            mCard[vDeckIdx].Card_Tex[0].MarkAsChanged();
            mCard[vDeckIdx].Card_Tex[1].MarkAsChanged();
        }
        // Stage 5 is set when a third card arrives. It fans the three cards out to x -37, 0 and 37
        // and sets the first two faces, leaving the third face for the look. Stage 6 waits one and
        // a half move times (0.3 seconds), then starts that side's look.
        if (mCardStage[vDeckIdx] == 5) {
            mCardStage[vDeckIdx] = 6;
            mCardMoveAct[vDeckIdx] = mCardMoveTime + mCardMoveTime / 2f;
            mCard[vDeckIdx].Card_Tex[2].transform.localPosition = Const_Baccarat.POKER_BCT_DEALSTARTPOS[vDeckIdx];
            mCard[vDeckIdx].Card_Tex[2].transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
            for (int i = 0; i < mMaxCardNum; i++) {
                if (mCard[vDeckIdx].Card_Tex[i].gameObject.activeSelf == false)
                    mCard[vDeckIdx].Card_Tex[i].gameObject.SetActive(true);
                TweenPosition.Begin(mCard[vDeckIdx].Card_Tex[i].gameObject, mCardMoveTime, new Vector3(-37 + i * 37, 0f, 0f));
                TweenScale.Begin(mCard[vDeckIdx].Card_Tex[i].gameObject, mCardMoveTime, Vector3.one);
                if (i < mMaxCardNum - 1)
                    SetPokeCard(vDeckIdx, (byte)i, mCard[vDeckIdx].Card_Value[i]);
            }
            mAud_Deal.Play();
        }
        if (mCardStage[vDeckIdx] == 6) {
            if (mCardMoveAct[vDeckIdx] > -10f) {
                if (mCardMoveAct[vDeckIdx] >= 0f) {
                    mCardMoveAct[vDeckIdx] -= RealTick;
                }
                else {
                    mCardMoveAct[vDeckIdx] = -11f;
                    if (vDeckIdx == 1)
                        DoPlayer_LookCard();
                    else
                        DoBanker_LookCard();
                }
            }
            for (int i = 0; i < mMaxCardNum; i++)
                mCard[vDeckIdx].Card_Tex[i].MarkAsChanged();
        }
    }
    /// <summary>
    /// 因四個押注區重疊圖片層次顯示混亂,執行本function強制圖層更新
    /// </summary>
    protected override void DoChipUpdate() {
        for (int i = 1; i < mMaxPlayerNum + 1; i++) {
            for (int j = 1; j < mMaxBetAreaNum + 1; j++) {
                for (int k = 0; k < mMaxBetChipNum; k++) {
                    mPlayerInfo[i].BetAreaChip[j][k].MarkAsChanged();
                }
            }
        }
    }
    /// <summary>
    /// 遊戲每一個動作執行時收到的方式
    /// </summary>
    protected override void DoStageAction() {
        // Any stage change stops the countdown and hides the timer; BeginWager restarts it through
        // SetBetButton.
        StageTime = -11f;
        mTime_Obj.SetActive(false);
        // The first stage with a byte value below 4 after joining removes the waiting screen.
        if ((byte)mBCTStage < 4 && IsJustInto) {
            IsJustInto = false;
            mTableUI.FindChild("Panel_Baccarat/InfoContainer/Table/WaitBackground").SetActive(false);
            for (int i = 0; i < 3; i++) {
                StagePoint[i].SetActive(false);
            }
            StageKind_Sprite.gameObject.SetActive(false);
            CalcSecond = 0;
        }
        switch (mBCTStage) {
            case Const_Baccarat.BCTStage.BCTActKind_ReadyGame:
                DoNewGame();
                SetGameLimite();
                break;
            case Const_Baccarat.BCTStage.BCTActKind_Shuffle:
                SetBetUIActive(false);
                break;
            case Const_Baccarat.BCTStage.BCTActKind_BeginWager:
                SetBetButton();
                break;
            case Const_Baccarat.BCTStage.BCTActKind_DealAll:
                SetBetUIActive(false);
                mAud_BetMusic.Stop();
                mAud_Bell.Stop();
                mAud_Compare.Play();
                break;
            case Const_Baccarat.BCTStage.BCTActKind_EndGame:
                // The achievement checks run only when the local player has a confirmed bet.
                if (CheckIsInGame()) {
                    GameInfo.AchievementMgr.CheckReachAchievement((byte)eAchievementType.Achi_Game_Play);
                    GameInfo.AchievementMgr.CheckReachAchievement((byte)eAchievementType.Achi_Game_Bet);
                }
                break;
        }
    }
    /// <summary>
    /// 收到清除押注
    /// </summary>
    protected override void DoClearBetData(object vValue = null) {
        // vValue must be a boxed byte holding a player index; null or any other boxed type throws
        // when unboxed. A record with no display slot is left untouched.
        byte vPlayerIndex = (byte)vValue;
        byte vSeatIdx = mPlayerData[vPlayerIndex].GameSeatIdx;
        if (vSeatIdx == 0)
            return;
        ClearBetData(vSeatIdx);
        // For the local player, pending clicks and the area bet labels are cleared too. The
        // continue button is refreshed only while the bet container is shown.
        if (vPlayerIndex == MineSeatIdx) {
            for (int i = 1; i < mMaxBetAreaNum + 1; i++) {
                SetArea_BetMoney_Label((byte)i, 0);
                mTempBetData.ChipData[i].TotalMoney = 0;
                mTempBetData.TotalMoney = 0;
            }
            if (UI.BetContainer.activeSelf)
                SetContinueButton();
            SetClearButton();
        }
        mPlayerInfo[vSeatIdx].Money_Label.text = mPlayerData[vPlayerIndex].Money.ToString();
        SetBetLabel(vSeatIdx, 0);
        for (int i = 1; i < mMaxBetAreaNum + 1; i++) {
            for (int j = 0; j < mMaxBetChipNum; j++) {
                mPlayerInfo[vSeatIdx].BetAreaChip[i][j].gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 設定續注資訊
    /// </summary>
    protected override void DoSetBeforeBetData() {
        // Copies the confirmed bet only when it is above zero. DoNewGame calls this before
        // clearing, and that order is what keeps the last round's amounts.
        if (BetData.TotalMoney > 0) {
            for (int i = 1; i < mMaxBetAreaNum + 1; i++) {
                BeforeBetData.ChipData[i].TotalMoney = BetData.ChipData[i].TotalMoney;
            }
            BeforeBetData.TotalMoney = BetData.TotalMoney;
        }
    }
    /// <summary>
    /// 執行續壓注
    /// </summary>
    protected override void DoContinueBet(object vValue = null) {
        // The message holds the player index and five area amounts. The old bet is cleared before
        // SetContinueBet reads the amounts, because that method adds into TotalMoney. A zero total
        // stops here with the seat already cleared.
        ByteArrayBuffer vMsg = (ByteArrayBuffer)vValue;
        byte vPlayerIdx = vMsg.ReadByte();
        byte vSeatIdx = mPlayerData[vPlayerIdx].GameSeatIdx;
        DoClearBetData(vPlayerIdx);
        SetContinueBet(vSeatIdx, vMsg);
        if (mPlayerInfo[vSeatIdx].BetData.TotalMoney == 0)
            return;
        for (int i = 1; i < mMaxBetAreaNum + 1; i++) {
            if (mPlayerInfo[vSeatIdx].BetData.ChipData[i].TotalMoney > 0) {
                mPlayerInfo[vSeatIdx].BetAreaChip_All[i].transform.localPosition = Const_Baccarat.POKER_BJ_CHIPMOVE_STARTPOS[i][vSeatIdx];
                StartCoroutine(SetChipObj_BetData(mPlayerInfo[vSeatIdx].BetAreaChip[i], mPlayerInfo[vSeatIdx].BetData.ChipData[i].TotalMoney, new Vector3(0f, 150f, 0f), Vector3.zero, true, false, false, 0f));
                SetArea_TotalMoney_Label((byte)i, mPlayerInfo[vSeatIdx].BetData.ChipData[i].TotalMoney);
                if (vPlayerIdx == MineSeatIdx) {
                    SetArea_BetMoney_Label((byte)i, mPlayerInfo[vSeatIdx].BetData.ChipData[i].TotalMoney);
                }
            }
        }
        // The local player's continue button is disabled once it has been used.
        if (vPlayerIdx == MineSeatIdx) {
            UIButton vObject = mTableUI.FindChild(Const_Baccarat.BetContaine + GameInfo.RoleMgr.LanguageString + "/Button_01").GetComponent<UIButton>();
            vObject.isEnabled = false;
            SetClearButton();
        }
        mPlayerInfo[vSeatIdx].Money_Label.text = (mPlayerData[vPlayerIdx].Money - mPlayerInfo[vSeatIdx].BetData.TotalMoney).ToString();
        SetBetLabel(vSeatIdx, mPlayerInfo[vSeatIdx].BetData.TotalMoney);
    }
    /// <summary>
    /// 押注區點到時EVENT
    /// </summary>
    protected override void DoChipBet(object vValue = null) {
        // vValue is the area index 1 to 5 as a byte. The checks run in this order: the stage is
        // BeginWager and CheckIsCanStartBet passes; banker and player are not both bet; there is
        // enough money; the area limit holds. Any failure drops the click.
        if (mBCTStage != Const_Baccarat.BCTStage.BCTActKind_BeginWager || CheckIsCanStartBet() == false) return;
        if (vValue == null)
            return;
        byte vAction = (byte)vValue;
        byte vSeatIdx = mPlayerData[MineSeatIdx].GameSeatIdx;
        if (vAction == 2) {
            if (mTempBetData.ChipData[3].TotalMoney > 0 || mPlayerInfo[vSeatIdx].BetData.ChipData[3].TotalMoney > 0) {
                GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60089), "[FFFF00]", 1f);
                return;
            }
        }
        if (vAction == 3) {
            if (mTempBetData.ChipData[2].TotalMoney > 0 || mPlayerInfo[vSeatIdx].BetData.ChipData[2].TotalMoney > 0) {
                GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60088), "[FFFF00]", 1f);
                return;
            }
        }
        // The click must fit on top of the confirmed and pending bets. With 1000 on hand, 600
        // confirmed, 300 pending and a 200 chip, it is refused. With nothing confirmed yet,
        // NoMoneyAsk is called instead of showing the bubble.
        if (PlayerMoney - (mPlayerInfo[vSeatIdx].BetData.TotalMoney + mTempBetData.TotalMoney + BetChipKind) < 0) {
            if (mPlayerInfo[vSeatIdx].BetData.TotalMoney == 0)
                NoMoneyAsk();
            else
                GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60093), "[FFFF00]", 1f);
            return;
        }
        // Each area checks its own limit against confirmed plus pending plus the chip. A banker
        // area at 19900 with a 20000 limit refuses a 200 chip.
        if (vAction == 1 && (mPlayerInfo[vSeatIdx].BetData.ChipData[1].TotalMoney + mTempBetData.ChipData[1].TotalMoney + BetChipKind > Area_Draw)) {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(50655), "[FFFF00]", 1f);
            return;
        }
        if (vAction == 2 && (mPlayerInfo[vSeatIdx].BetData.ChipData[2].TotalMoney + mTempBetData.ChipData[2].TotalMoney + BetChipKind > Area_Banker)) {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(50655), "[FFFF00]", 1f);
            return;
        }
        if (vAction == 3 && (mPlayerInfo[vSeatIdx].BetData.ChipData[3].TotalMoney + mTempBetData.ChipData[3].TotalMoney + BetChipKind > Area_Player)) {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(50655), "[FFFF00]", 1f);
            return;
        }
        if (vAction == 4 && (mPlayerInfo[vSeatIdx].BetData.ChipData[4].TotalMoney + mTempBetData.ChipData[4].TotalMoney + BetChipKind > Area_BankerPair)) {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(50655), "[FFFF00]", 1f);
            return;
        }
        if (vAction == 5 && (mPlayerInfo[vSeatIdx].BetData.ChipData[5].TotalMoney + mTempBetData.ChipData[5].TotalMoney + BetChipKind > Area_PlayerPair)) {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(50655), "[FFFF00]", 1f);
            return;
        }
        mTempBetData.ChipData[vAction].TotalMoney += BetChipKind;
        mTempBetData.TotalMoney += BetChipKind;
        // Sends at once when no delay window is open; otherwise DoSendBetDelay sends the pending
        // total when the window ends.
        if (SendBetDelayTime < -10f) Send_Bet();
    }
    /// <summary>
    /// 執行設定金額
    /// </summary>
    public override void DoSetCoinData(object vValue = null) {
        ByteArrayBuffer vMsg = (ByteArrayBuffer)vValue;
        // The message is a player index followed by the new money. Only the stored record and the
        // slot's label change, not PlayerMoney.
        byte vPlayerIndex = vMsg.ReadByte();
        byte vSeatIdx = mPlayerData[vPlayerIndex].GameSeatIdx;
        int vMoney = vMsg.ReadInt();
        mPlayerData[vPlayerIndex].Money = vMoney;
        mPlayerInfo[vSeatIdx].Money_Label.text = vMoney.ToString();
    }
    /// <summary>
    /// 翻開玩家牌
    /// </summary>
    void DoPlayer_LookCard() {
        // Lifts the player's last dealt card into the 3D look view. It starts from its table slot
        // at 380x350 scale and tweens to the centre at 1000 scale; the 2D copy is hidden, the flip
        // is reset and frozen, and the unnumbered face is applied. The 5.5-second auto-open timer
        // starts, the looker's name is shown, and the arrow appears only for the local looker.
        float vDis = -290f;
        if (mCard[1].Card_Num == 2)
            vDis = -272f;
        mCard[1].Card_OldMousePos = Vector3.zero;
        mCard[1].Card_LookCard.SetActive(true);
        mCard[1].Card_LookBG.SetActive(true);
        mCard[1].Card_IsOpen = false;
        mCard[1].Card_IsLookCardOver = false;
        mCard[1].Card_LookCard.transform.localPosition = new Vector3(vDis + (mCard[1].Card_Num * 37f), 90f, 0f);
        mCard[1].Card_LookCard.transform.localScale = new Vector3(380f, 350f, 350f);
        TweenPosition.Begin(mCard[1].Card_LookCard, mCardMoveTime, new Vector3(0f, -20f, 0f));
        TweenScale.Begin(mCard[1].Card_LookCard, mCardMoveTime, new Vector3(1000f, 1000f, 1000f));
        mCard[1].Card_Tex[mCard[1].Card_Num - 1].gameObject.SetActive(false);
        mCard[1].Card_AniStage.time = 0f;
        mCard[1].Card_AniStage.speed = 0f;
        mCard[1].Card_Ani.Play("open");
        m3DCardMat_NoValue[0].mainTexture = mPokeNoNumCard_Tex[mCard[1].Card_Value[mCard[1].Card_Num - 1]].mainTexture;
        mCard[1].Card_Mesh.materials = m3DCardMat_NoValue;
        mCard[1].Card_LookCardTime = 5.5f;
        if (mCard[1].Card_LookSeatIdx > 0) {
            mCard[1].Card_LookCardName.text = mPlayerData[mCard[1].Card_LookSeatIdx].NickName;
        }
        if (mCard[1].Card_LookSeatIdx == MineSeatIdx)
            mCard[1].Card_Arrow.SetActive(true);
    }
    /// <summary>
    /// 翻開莊家牌
    /// </summary>
    void DoBanker_LookCard() {
        // Works like DoPlayer_LookCard, for the banker's deck 0, with base x 140, or 158 when the
        // look is on the second card.
        float vDis = 140f;
        if (mCard[0].Card_Num == 2)
            vDis = 158f;
        mCard[0].Card_OldMousePos = Vector3.zero;
        mCard[0].Card_LookCard.SetActive(true);
        mCard[0].Card_LookBG.SetActive(true);
        mCard[0].Card_IsOpen = false;
        mCard[0].Card_IsLookCardOver = false;
        mCard[0].Card_LookCard.transform.localPosition = new Vector3(vDis + (mCard[0].Card_Num * 37f), 90f, 0f);
        mCard[0].Card_LookCard.transform.localScale = new Vector3(380f, 350f, 350f);
        TweenPosition.Begin(mCard[0].Card_LookCard, mCardMoveTime, new Vector3(0f, -20f, 0f));
        TweenScale.Begin(mCard[0].Card_LookCard, mCardMoveTime, new Vector3(1000f, 1000f, 1000f));
        mCard[0].Card_Tex[mCard[0].Card_Num - 1].gameObject.SetActive(false);
        mCard[0].Card_AniStage.time = 0f;
        mCard[0].Card_AniStage.speed = 0f;
        mCard[0].Card_Ani.Play("open");
        m3DCardMat_NoValue[0].mainTexture = mPokeNoNumCard_Tex[mCard[0].Card_Value[mCard[0].Card_Num - 1]].mainTexture;
        mCard[0].Card_Mesh.materials = m3DCardMat_NoValue;
        mCard[0].Card_LookCardTime = 5.5f;
        if (mCard[0].Card_LookSeatIdx > 0) {
            mCard[0].Card_LookCardName.text = mPlayerData[mCard[0].Card_LookSeatIdx].NickName;
        }
        if (mCard[0].Card_LookSeatIdx == MineSeatIdx) {
            mCard[0].Card_Arrow.SetActive(true);
        }
    }
    /// <summary>
    /// 執行Into
    /// </summary>
    public override void DoInto(object vValue = null) {
        // Join message: a count of players, each with a name read at length 16, an id, a string
        // read at length 64, a head id, a server seat and money, followed by a count of trend
        // bytes. MineSeatIdx must be known first, because SetGameSeatIdx uses it to place each
        // player.
        ByteArrayBuffer vMsg = (ByteArrayBuffer)vValue;
        byte vCount = vMsg.ReadByte();
        for (int i = 0; i < vCount; i++) {
            string vNickName = vMsg.ReadString(16);
            int vPlayerID = vMsg.ReadInt();
            string vFBID = vMsg.ReadString(64);
            byte vHeadID = vMsg.ReadByte();
            byte vPlayerIdx = vMsg.ReadByte();
            int vMoney = vMsg.ReadInt();
            mPlayerData[vPlayerIdx].NickName = vNickName;
            mPlayerData[vPlayerIdx].PlayerID = vPlayerID;
            mPlayerData[vPlayerIdx].FBID = vFBID;
            mPlayerData[vPlayerIdx].HeadID = vHeadID;
            mPlayerData[vPlayerIdx].SeatIdx = vPlayerIdx;
            mPlayerData[vPlayerIdx].Money = vMoney;
            SetGameSeatIdx(vPlayerIdx);
            mPlayerInfo[mPlayerData[vPlayerIdx].GameSeatIdx].Money_Label.text = vMoney.ToString();
            // The local slot 4 has no name label, empty seat or icon, so those are set only for
            // other players.
            if (vPlayerIdx != MineSeatIdx) {
                mPlayerInfo[mPlayerData[vPlayerIdx].GameSeatIdx].Name_Label.text = vNickName;
                mPlayerInfo[mPlayerData[vPlayerIdx].GameSeatIdx].EmptySeat.SetActive(false);
            }
            mPlayerInfo[mPlayerData[vPlayerIdx].GameSeatIdx].PlayerInfo_Obj.SetActive(true);
            if (vPlayerIdx != MineSeatIdx) {
                OUISymbol vUISymbol = mPlayerInfo[mPlayerData[vPlayerIdx].GameSeatIdx].Icon.GetComponent<OUISymbol>();
                vUISymbol.Reset();
                vUISymbol.UI = mTableUI;
                vUISymbol.LoadHeadPic(vPlayerID, false);
                vUISymbol.OnUIClick(Button_PlayerIcon, vPlayerID);
            }
        }
        // Reads the local record, so the join list must include the local player.
        PlayerMoney = mPlayerData[MineSeatIdx].Money;
        mPlayerInfo[mPlayerData[MineSeatIdx].GameSeatIdx].Money_Label.text = PlayerMoney.ToString();
        vCount = vMsg.ReadByte();
        // Fills Trend_Kind from index 0, then rebuilds the grid from it.
        for (int i = 0; i < vCount; i++) {
            mTrend_Data.Trend_Kind[i] = (Const_Baccarat.BCTTrend)vMsg.ReadByte();
        }
        SetTrend_Data();
        IsIntoFinish = true;
    }
    /// <summary>
    /// 執行換線
    /// </summary>
    public override void DoChangeCoin(object vValue = null) {
        // When changing is refused a message box opens; otherwise the request goes to the server.
        if (CheckCanChangeCoin() == false) {
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60076), null));
            return;
        }
        Send_ChangeCoin();
    }

    #endregion

    #region Rcv
    /// <summary>
    /// 收到下注
    /// </summary>
    void DoRcvBet(ByteArrayBuffer vMsg) {
        // The broadcast holds seven entries, each a player index followed by five ints. Entries
        // for the local player or for index 0 are read and dropped so the buffer stays aligned;
        // the local bet is applied from Rcv_BetResult.
        for (int i = 0; i < mMaxPlayerNum; i++) {
            byte vPlayerIdx = vMsg.ReadByte();
            if (vPlayerIdx == MineSeatIdx || vPlayerIdx == 0) {
                int[] vBetMoney = new int[5];
                for (int j = 0; j < mMaxBetAreaNum; j++) {
                    vBetMoney[j] = vMsg.ReadInt();
                }
            }
            else
                DoCorrectionBetData_OtherPlayer(vPlayerIdx, vMsg);
        }
    }
    /// <summary>
    /// 收到下注動作廣播金額修正
    /// </summary>
    void DoRcvDealMoneyCorrection(ByteArrayBuffer vMsg) {
        // The count here is an int, unlike the byte counts in other messages. Each entry is a
        // player index, the new money and a second int, and only the money is shown.
        int vCount = vMsg.ReadInt();
        for (int i = 0; i < vCount; i++) {
            byte vPlayerIdx = vMsg.ReadByte();
            mPlayerData[vPlayerIdx].Money = vMsg.ReadInt();
            int vWinMoney = vMsg.ReadInt();
            mPlayerInfo[mPlayerData[vPlayerIdx].GameSeatIdx].Money_Label.text = mPlayerData[vPlayerIdx].Money.ToString();
        }
    }
    /// <summary>
    /// 收到遊戲結果
    /// </summary>
    void DoShowWinORLose(byte vTrendKind) {
        // The trend grid is rebuilt every time, but right after joining no result effects play.
        // Otherwise the areas light up, the bet icons clear, display slots with a bet start their
        // chip sweep, and both hands start the recover sequence.
        SetTrend_Data();
        if (IsJustInto)
            return;
        SetBetAreaFrame(vTrendKind);
        for (int i = 1; i < mMaxPlayerNum + 1; i++) {
            mPlayerInfo[i].BetTopIcon[0].SetActive(false);
            mPlayerInfo[i].BetTopIcon[1].SetActive(false);
            if (mPlayerInfo[i].BetData.TotalMoney == 0)
                continue;
            mChipStage[i] = 1;
        }
        mCardStage[0] = 7;
        mCardStage[1] = 7;
        mAud_Compare.Stop();
        mAud_Clearing.Play();
    }
    /// <summary>
    /// 收到兩張牌
    /// </summary>
    void DoRcvPlayerOpen(ByteArrayBuffer vMsg) {
        // Reads the banker cards and then the player cards, two bytes each. Only the first face is
        // set now; the second appears after its look. A timer of 0 with stage 1 starts dealing
        // over the next frames.
        for (int i = 0; i < mMaxDeckNum; i++) {
            mCard[i].Card_Value[0] = vMsg.ReadByte();
            mCard[i].Card_Value[1] = vMsg.ReadByte();
            SetPokeCard((byte)i, 0, mCard[i].Card_Value[0]);
            mCard[i].Card_Num = 2;
            mCardMoveAct[i] = 0f;
            mCardStage[i] = 1;
        }
    }
    /// <summary>
    /// 收到玩家要牌
    /// </summary>
    void DoRcvPlayerHit(ByteArrayBuffer vMsg) {
        // The third card for the player hand; stage 5 fans the hand out on the next frame.
        mCard[1].Card_Value[2] = vMsg.ReadByte();
        mCard[1].Card_Num = 3;
        mCardStage[1] = 5;
    }
    /// <summary>
    /// 收到莊家要牌
    /// </summary>
    void DoRcvBankerHit(ByteArrayBuffer vMsg) {
        mCard[0].Card_Value[2] = vMsg.ReadByte();
        mCard[0].Card_Num = 3;
        mCardStage[0] = 5;
    }
    /// <summary>
    /// 收到清除壓注
    /// </summary>
    void DoRcvClearBet(ByteArrayBuffer vMsg) {
        byte vPlayerIdx = vMsg.ReadByte();
        DoClearBetData(vPlayerIdx);
    }
    /// <summary>
    /// 收到押注牌檯
    /// </summary>
    void DoRcvBetTopData(ByteArrayBuffer vMsg) {
        // Reads the banker-side and player-side look seats, each followed by an int, and stores
        // them as the lookers for deck 0 and deck 1. Icons are cleared on every occupied slot
        // before the two current ones are shown; index 0 means no looker.
        byte vBK_idx = vMsg.ReadByte();
        int vBK_Level = vMsg.ReadInt();
        byte vEven_idx = vMsg.ReadByte();
        int vEven_Level = vMsg.ReadInt();
        mCard[0].Card_LookSeatIdx = vBK_idx;
        mCard[1].Card_LookSeatIdx = vEven_idx;
        for (int i = 1; i < mMaxPlayerNum + 1; i++) {
            if (mPlayerData[i].PlayerID > 0) {
                mPlayerInfo[mPlayerData[i].GameSeatIdx].BetTopIcon[0].SetActive(false);
                mPlayerInfo[mPlayerData[i].GameSeatIdx].BetTopIcon[1].SetActive(false);
            }
        }
        if (vBK_idx > 0)
            mPlayerInfo[mPlayerData[vBK_idx].GameSeatIdx].BetTopIcon[0].SetActive(true);
        if (vEven_idx > 0)
            mPlayerInfo[mPlayerData[vEven_idx].GameSeatIdx].BetTopIcon[1].SetActive(true);
    }
    /// <summary>
    /// 遊戲資訊按鈕按下時
    /// </summary>
    private void Button_GameInfoSwitch(object vObject) {
        UnityEngine.GameObject aButton = mTableUI.FindChild("Panel_Baccarat/InfoContainer/Table/GameInfo/Button");
        // The flag is forced false and then flipped, so right after joining it ends true;
        // otherwise each call toggles it.
        if (IsJustInto) {
            mIsOpenGameInfo = false;
        }
        mIsOpenGameInfo = !mIsOpenGameInfo;
    }
    void Button_Press(int vValue) {
        // The press state changes only when the local player is this deck's looker, so a press by
        // anyone else does nothing.
        if (mCard[vValue].Card_LookSeatIdx != MineSeatIdx)
            return;
        mCard[vValue].Card_Press = true;
    }
    void Button_UnPress(int vValue) {
        if (mCard[vValue].Card_LookSeatIdx != MineSeatIdx)
            return;
        mCard[vValue].Card_Press = false;
    }
    #endregion

    #region Send

    /// <summary>
    /// 執行押注
    /// </summary>
    protected override void Send_Bet(object iObject = null) {
        // Message: table, local seat and the five pending amounts. The 0.3-second window opens
        // here and the pending amounts are zeroed, so clicks after this count toward the next
        // message.
        ByteArrayBuffer vMbg = new ByteArrayBuffer();
        SendBetDelayTime = 0.3f;
        vMbg.WriteByte(TableID);
        vMbg.WriteByte(MineSeatIdx);
        for (int i = 1; i < mMaxBetAreaNum + 1; i++) {
            vMbg.WriteInt(mTempBetData.ChipData[i].TotalMoney);
        }
        GameInfo.NetMgr.SendMessage((byte)LanmeLor.Network.PackageKind.Game, (byte)LanmeLor.Network.ActionCode.GM_BCT_Bet, vMbg);
        for (int i = 1; i < mMaxBetAreaNum + 1; i++) {
            mTempBetData.ChipData[i].TotalMoney = 0;
        }
        mTempBetData.TotalMoney = 0;
    }
    /// <summary>
    /// 執行清除押注
    /// </summary>
    protected override void Send_ClearBet() {
        // The clear and continue requests carry the table and then the seat, with no amounts.
        ByteArrayBuffer vMbg = new ByteArrayBuffer();
        vMbg.WriteByte(TableID);
        vMbg.WriteByte(MineSeatIdx);
        GameInfo.NetMgr.SendMessage((byte)LanmeLor.Network.PackageKind.Game, (byte)LanmeLor.Network.ActionCode.GM_BCT_ClrBET, vMbg);
    }
    /// <summary>
    /// 執行續壓注
    /// </summary>
    protected override void Send_ContinueBet() {
        ByteArrayBuffer vMbg = new ByteArrayBuffer();
        vMbg.WriteByte(TableID);
        vMbg.WriteByte(MineSeatIdx);
        GameInfo.NetMgr.SendMessage((byte)LanmeLor.Network.PackageKind.Game, (byte)LanmeLor.Network.ActionCode.GM_BCT_ContBet, vMbg);
    }
    /// <summary>
    /// 執行開牌
    /// </summary>
    void Send_OpenCard() {
        // The open-card, quit and change-coin requests put the seat first and the table second,
        // the reverse of the bet, clear and continue requests.
        ByteArrayBuffer vMbg = new ByteArrayBuffer();
        vMbg.WriteByte(MineSeatIdx);
        vMbg.WriteByte(TableID);
        GameInfo.NetMgr.SendMessage((byte)LanmeLor.Network.PackageKind.Game, (byte)LanmeLor.Network.ActionCode.GM_BCT_ProceedD, vMbg);
    }
    /// <summary>
    /// 執行離開遊戲
    /// </summary>
    protected override void Send_Quit() {
        ByteArrayBuffer vMbg = new ByteArrayBuffer();
        vMbg.WriteByte(MineSeatIdx);
        vMbg.WriteByte(TableID);
        GameInfo.NetMgr.SendMessage((byte)LanmeLor.Network.PackageKind.Game, (byte)LanmeLor.Network.ActionCode.GM_BCT_Quit, vMbg);
    }
    /// <summary>
    /// 執行換線請求
    /// </summary>
    public override void Send_ChangeCoin() {
        ByteArrayBuffer vMbg = new ByteArrayBuffer();
        vMbg.WriteByte(MineSeatIdx);
        vMbg.WriteByte(TableID);
        GameInfo.NetMgr.SendMessage((byte)LanmeLor.Network.PackageKind.Game, (byte)LanmeLor.Network.ActionCode.GM_BCT_Capit, vMbg);
    }

    #endregion

    #region Rcv_Main

    /// <summary>
    /// 收到其他玩家
    /// </summary>
    public override void Rcv_OtherPlayer(ByteArrayBuffer vMsg) {
        // Uses the same record layout as each entry of the join message. It fills the seat record,
        // maps it to a display slot and shows it, setting the name, empty seat and icon only for
        // other players.
        string vNickName = vMsg.ReadString(16);
        int vPlayerID = vMsg.ReadInt();
        string vFBID = vMsg.ReadString(64);
        byte vHeadID = vMsg.ReadByte();
        byte vPlayerIdx = vMsg.ReadByte();
        int vMoney = vMsg.ReadInt();
        mPlayerData[vPlayerIdx].NickName = vNickName;
        mPlayerData[vPlayerIdx].PlayerID = vPlayerID;
        mPlayerData[vPlayerIdx].FBID = vFBID;
        mPlayerData[vPlayerIdx].HeadID = vHeadID;
        mPlayerData[vPlayerIdx].SeatIdx = vPlayerIdx;
        mPlayerData[vPlayerIdx].Money = vMoney;
        SetGameSeatIdx(vPlayerIdx);
        if (vPlayerIdx != MineSeatIdx)
            mPlayerInfo[mPlayerData[vPlayerIdx].GameSeatIdx].Name_Label.text = vNickName;
        mPlayerInfo[mPlayerData[vPlayerIdx].GameSeatIdx].PlayerInfo_Obj.SetActive(true);
        if (vPlayerIdx != MineSeatIdx)
            mPlayerInfo[mPlayerData[vPlayerIdx].GameSeatIdx].EmptySeat.SetActive(false);
        mPlayerInfo[mPlayerData[vPlayerIdx].GameSeatIdx].Money_Label.text = vMoney.ToString();
        mPlayerInfo[mPlayerData[vPlayerIdx].GameSeatIdx].BetMoney_Label.text = string.Empty;
        if (vPlayerIdx != MineSeatIdx) {
            OUISymbol vUISymbol = mPlayerInfo[mPlayerData[vPlayerIdx].GameSeatIdx].Icon.GetComponent<OUISymbol>();
            vUISymbol.Reset();
            vUISymbol.UI = mTableUI;
            vUISymbol.LoadHeadPic(vPlayerID, false);
            vUISymbol.OnUIClick(Button_PlayerIcon, vPlayerID);
        }
    }
    /// <summary>
    /// 收到換階段
    /// </summary>
    public void Rcv_GameStage(ByteArrayBuffer vMsg) {
        if (CheckIsIntoFinish() == false)
            return;
        // The old stage is kept for SetStageWord_Effect, which runs up to its first yield inside
        // StartCoroutine, so any unfinished look is closed before DoStageAction runs. Leaving
        // BeginWager toggles the game-info flag.
        Const_Baccarat.BCTStage vBeforeStage = mBCTStage;
        mBCTStage = (Const_Baccarat.BCTStage)vMsg.ReadByte();
        StartCoroutine(SetStageWord_Effect(vBeforeStage));
        if (vBeforeStage == Const_Baccarat.BCTStage.BCTActKind_BeginWager)
            Button_GameInfoSwitch(null);
        DoStageAction();
        Debug.Log("收到19_3通知遊戲階段");
    }
    /// <summary>
    /// 收到押注結果
    /// </summary>
    public override void Rcv_BetResult(ByteArrayBuffer vMsg) {
        // An error code of zero means the rest of the message is the five added amounts. Errors 1,
        // 2, 4 and 5 go only to the debug output; other codes show a bubble.
        byte vErr = vMsg.ReadByte();
        if (vErr > 0) {
            if (vErr == 1 || vErr == 2 || vErr == 4 || vErr == 5) {
                GameInfo.DebugMsg(Const_Common.GetDataString(Const_Baccarat.ErrMsg[vErr]));
            }
            else
                GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Baccarat.ErrMsg[vErr]), "[FFFF00]", 1f);
        }
        else
            DoCorrectionBetData_Mine(vMsg);
    }
    /// <summary>
    /// 收到玩家離開
    /// </summary>
    public override void Rcv_PlayerLeave(ByteArrayBuffer vMsg) {
        // Clears the seat record and shows the empty seat; the display mapping is reset at the
        // next new game.
        byte vPlayerIdx = vMsg.ReadByte();
        ClearPlayerData(vPlayerIdx);
    }
    /// <summary>
    /// 收到玩家動作
    /// </summary>
    public void Rcv_ActionOfPlayer(ByteArrayBuffer vMsg) {
        // The first byte picks the handler, and each handler reads the rest of the message;
        // unknown kinds are ignored.
        byte vActionKind = vMsg.ReadByte();
        switch (vActionKind) {
            case 3: DoRcvBet(vMsg); break;
            case 4: DoRcvDealMoneyCorrection(vMsg); break;
            case 5: DoRcvPlayerOpen(vMsg); break;
            case 8: DoRcvPlayerHit(vMsg); break;
            case 9: DoRcvBankerHit(vMsg); break;
            case 10: Rcv_Clearing(vMsg); break;
            case 11: DoRcvClearBet(vMsg); break;
            case 12: DoRcvBetTopData(vMsg); break;
            case 13: DoContinueBet(vMsg); break;
            case 14: DoSetCoinData(vMsg); break;
            default: break;
        }
    }
    /// <summary>
    /// 收到玩家開牌
    /// </summary>
    public void Rcv_OpenCard(ByteArrayBuffer vMsg) {
        byte vPlayIdx = vMsg.ReadByte();
        // Another player opened the card they were looking at. If the local player is not that
        // deck's looker and the card is still closed, it opens here and the flip plays.
        if (mBCTStage == Const_Baccarat.BCTStage.BCTActKind_Player_MeCard || mBCTStage == Const_Baccarat.BCTStage.BCTActKind_Player_Hit) {
            if (mCard[1].Card_LookSeatIdx != MineSeatIdx && mCard[1].Card_IsOpen == false) {
                SetOpenCard(1);
                mCard[1].Card_Ani.Play("open");
            }
        }
        if (mBCTStage == Const_Baccarat.BCTStage.BCTActKind_Banker_MeCard || mBCTStage == Const_Baccarat.BCTStage.BCTActKind_Banker_Hit) {
            if (mCard[0].Card_LookSeatIdx != MineSeatIdx && mCard[0].Card_IsOpen == false) {
                SetOpenCard(0);
                mCard[0].Card_Ani.Play("open");
            }
        }
    }
    /// <summary>
    /// 收到清算
    /// </summary>
    public override void Rcv_Clearing(ByteArrayBuffer vMsg) {
        // Message: trend position counted from 1, result kind, a count, then for each player an
        // index, the new money and the win amount. Position 1 starts a fresh grid, and position n
        // writes Trend_Kind[n - 1], so the position must be at least 1.
        byte vTrendIdx = vMsg.ReadByte();
        byte vGameResult = vMsg.ReadByte();
        byte vCount = vMsg.ReadByte();
        for (int i = 0; i < vCount; i++) {
            byte vPlayerIdx = vMsg.ReadByte();
            mPlayerData[vPlayerIdx].Money = vMsg.ReadInt();
            mPlayerInfo[mPlayerData[vPlayerIdx].GameSeatIdx].WinMoney = vMsg.ReadInt();
            mPlayerInfo[mPlayerData[vPlayerIdx].GameSeatIdx].Money_Label.text = mPlayerData[vPlayerIdx].Money.ToString();
            // Records that the local player has taken part in a settled round.
            if (vPlayerIdx == MineSeatIdx && IsPlayedGame == false) {
                IsPlayedGame = true;
            }
        }
        if (vTrendIdx == 1) {
            ClearTrendData();
        }
        mTrend_Data.Trend_Kind[vTrendIdx - 1] = (Const_Baccarat.BCTTrend)vGameResult;
        DoShowWinORLose(vGameResult);
    }
    /// <summary>
    /// 收到自己清除下注金額
    /// </summary>
    public void Rcv_ClearBet_Mine(ByteArrayBuffer vMsg) {
        // Clears only when the error code is 0.
        byte vErrCode = vMsg.ReadByte();
        if (vErrCode == 0) {
            DoClearBetData(MineSeatIdx);
        }
    }
    /// <summary>
    /// 收到自己續押金額
    /// </summary>
    public void Rcv_ContinueBet_Mine(ByteArrayBuffer vMsg) {
        byte vErrCode = vMsg.ReadByte();
        if (vErrCode == 0) {
            DoContinueBet(vMsg);
        }
    }
    /// <summary>
    /// 收到自己換線
    /// </summary>
    public void Rcv_ChangeCoin(ByteArrayBuffer vMsg) {
        // Reads an error code and the new money. On success, PlayerMoney, the seat record and the
        // local label all take that amount.
        byte vErrCode = vMsg.ReadByte();
        int vMoney = vMsg.ReadInt();
        Debug.Log(vMoney);
        if (vErrCode > 0) {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_BlackJack.ErrMsg[vErrCode]), "[FFFF00]", 1f);
        }
        else {
            byte vSeatIdx = mPlayerData[MineSeatIdx].GameSeatIdx;
            PlayerMoney = vMoney;
            mPlayerData[MineSeatIdx].Money = vMoney;
            mPlayerInfo[vSeatIdx].Money_Label.text = mPlayerData[MineSeatIdx].Money.ToString();
        }
    }

    #endregion

    /// <summary>
    /// 將物件刪除並將變數設為空
    /// </summary>
    protected override void Free() {
        // Drops the references held by the bet records, seat slots, hands, trend grid and bet
        // areas. Chip group roots and area frames are destroyed; everything else is only
        // unreferenced.
        for (int i = 1; i < mMaxBetAreaNum + 1; i++) {
            mBeforeBetData.ChipData[i] = null;
            mTempBetData.ChipData[i] = null;
        }
        mBeforeBetData = null;
        mTempBetData = null;
        // Starts at 1 because slot 0 is never created.
        for (int i = 1; i < mPlayerInfo.Length; i++) {
            mPlayerInfo[i].PlayerInfo_Obj = null;
            mPlayerInfo[i].Icon = null;
            mPlayerInfo[i].Money_Label = null;
            mPlayerInfo[i].Name_Label = null;
            mPlayerInfo[i].BetMoney_Label = null;
            mPlayerInfo[i].MoneyChange_Label = null;
            mPlayerInfo[i].EmptySeat = null;
            for (int j = 1; j < mMaxBetAreaNum + 1; j++) {
                UnityEngine.Object.Destroy(mPlayerInfo[i].BetAreaChip_All[j]);
                mPlayerInfo[i].BetAreaChip_All[j] = null;
                for (int k = 0; k < mMaxBetChipNum; k++) {
                    mPlayerInfo[i].BetAreaChip[j][k] = null;
                }
                mPlayerInfo[i].BetAreaChip[j] = null;
            }
            mPlayerInfo[i].BetAreaChip_All = null;
            mPlayerInfo[i].BetTopIcon = null;
            mPlayerInfo[i] = null;
        }
        mPlayerInfo = null;
        for (int i = 0; i < mMaxDeckNum; i++) {
            for (int j = 0; j < mMaxCardNum; j++) {
                mCard[i].Card_Tex[j] = null;
            }
            mCard[i].Card_Point = null;
            mCard[i].Card_Arrow = null;
            mCard[i] = null;
        }
        mCard = null;
        for (int i = 0; i < mMaxTrendNum; i++) {
            mTrend_Data.Main_Kind[i] = null;
            mTrend_Data.BankerPair[i] = null;
            mTrend_Data.PlayerPair[i] = null;
        }
        mTrend_Data.Trend_Kind = null;
        mTrend_Data.Main_Kind = null;
        mTrend_Data.BankerPair = null;
        mTrend_Data.PlayerPair = null;
        mTrend_Data.BankerWin_Label = null;
        mTrend_Data.PlayerWin_Label = null;
        mTrend_Data.Tie_Label = null;
        mTrend_Data = null;
        for (int i = 1; i < mMaxBetAreaNum + 1; i++) {
            UnityEngine.Object.Destroy(mBetArea[i].Area_Frame);
            mBetArea[i].Area_Frame = null;
            mBetArea[i].Area_TotalMoney_Label = null;
            mBetArea[i].Area_BetMoney_Label = null;
            mBetArea[i] = null;
        }
        mBetArea = null;
        for (int i = 0; i < mMaxPlayerNum; i++) {
            mPlayerData[i] = null;
        }
        mPlayerData = null;
        mGameInfo = null;
        mTime_Num = null;
        m3DCardMat_NoValue = null;
        m3DCardMat_Value = null;
        mWinEffect = null;
        mWinOrLoseEffect = null;
    }
}
