/*
 * Drives a fish-themed slot machine on top of OBaseSlot. Awake and the InitSlot coroutine load the
 * font, scene parts, materials, atlases, effects and audio, and Update does nothing until
 * mIsInitFinish is set. After that, each frame Update calls a fixed list of handlers, and each one
 * acts only while Stage holds its own SlotStage value, so play moves forward as one handler sets
 * Stage for the next. A spin goes: start request, a server reply that fills mLottery, twenty
 * OOceanSlotFish moving down, payline checks in DoBalance and CheckLink, link effects, then DoEnd.
 * DoEnd either asks for the next bonus board, runs the rush or chance-box sequence, or returns to
 * Ocean_IDLE. Waits for a timer or an animation go through SetDelayByTime and SetDelayByAnim,
 * which park Stage and resume at mNextStage or through a callback.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using LanmeLor.Memory;
using SlotStage = Const_Ocean.SlotStage;

/// <summary>
/// 海底撈月拉霸物件類別。
/// </summary>
public class OOceanSlot : OBaseSlot
{
    // 動態與拉霸公用

    float mRealTick; // 手機的實際時間
    /// <summary>
    /// Seconds of RealTick summed by AutoOpenBox. DoTimeReciprocalEffect reads it and sets it back
    /// to zero each time the countdown steps.
    /// </summary>
    float mCalcSecond;
    /// <summary>
    /// Realtime stamp of the previous Update. Update subtracts it from Time.realtimeSinceStartup to
    /// get RealTick, so RealTick does not depend on Time.timeScale.
    /// </summary>
    float mBeforeTick; // 之前刻度

    bool mIsOffLine; // 是否為離線
    bool mIsInitFinish; // 初始化是否完成
    /// <summary>
    /// Set only by SetSlotAutoStop, copied from the QuickStop flag of the auto-stop settings.
    /// </summary>
    bool mAutoStop; // true: 自動取消自動轉

    #region value
    // 拉霸使用

    byte mBeforeBet; // 紀錄下注金額
    /// <summary>
    /// Ranges from 0 to 10, where 0 means no bet is placed. A spin costs mBetMultiple * 9 chips,
    /// and each line payout is scaled by this value in CheckLink.
    /// </summary>
    byte mBetMultiple; // 目前下注的倍率
    int mCoinRate; // 比率
    /// <summary>
    /// Set by DoBalance. It is true once every payline number up to 18 has been checked, so
    /// ShowLinkEffect moves on to Ocean_END instead of back to Ocean_GOAL.
    /// </summary>
    bool IsLast;
    /// <summary>
    /// Holds one flag per fish kind (index 0 to 9). CheckLink sets a kind's flag after paying it,
    /// so later line numbers with the same kind return 0. ClearLinkFishKind resets all of them
    /// before each new board.
    /// </summary>
    bool[] mLinkFishKind;

    int mPlayerHaveChip; // 玩家攜帶的金錢
    /// <summary>
    /// Chip count after the last server update. Each receive checks that mPreChip + mPrizeMoney
    /// equals the new chip count and only logs when they differ.
    /// </summary>
    int mPreChip;
    int mPrizeMoney; // 獎項贏得的金錢
    short mTotalBonus; // 總獎項
    byte mBonusCnt; // 得獎獎項
    byte mSeaParadice; // 樂園觸發機率
    bool mIsSeaParadice; // 是不是樂園
    /// <summary>
    /// Server result code. CheckContinue treats 1, 2 and 3 as "another bonus board follows".
    /// Rcv_Stopdown starts the rush on 3 and the chance box on 4, and any other value ends the
    /// round in DoEnd.
    /// </summary>
    byte mIsNext; // 是否進入下一關
    /// <summary>
    /// Read from DoInto. A value of 1 means a bonus run is already in progress: DoStartup skips the
    /// start request and asks for the next board, and ShowResetDelay restarts all fish once, then
    /// sets it back to 0.
    /// </summary>
    byte mGameMode; // true:進組隊模式
    int mGetPrize; // 這次獲得獎項
    /// <summary>
    /// Running total of mPrizeMoney across a round. It is shown by mNum_GetMoneyArt when the round
    /// ends with 6 or more bonuses, or when the chance box appears.
    /// </summary>
    int mGSPrize; // 如果有任一獎項，會全部加起來
    /// <summary>
    /// Largest number of removed fish in any one column, kept as the maximum by ResetLineFish.
    /// ShowResetDelay uses it as the step count for AllFishMove and then sets it back to zero.
    /// </summary>
    int mMoveCnt; // 向下移動的格數
    bool mIsLink;
    /// <summary>
    /// Spin counter. Rcv_Startup increments it, DoInit zeroes it after a round with 6 or more
    /// bonuses, and HandleBackground picks a background by thresholds of 100 and 200.
    /// </summary>
    int mCycle; // 遊戲次數
    bool mIsShowBonusArt;
    bool mIsChance;

    bool mIsOpenBox; // 是否已經打開箱子
    /// <summary>
    /// Progress marker for ShowRushAnim: 1 after the mermaid appears, 2 once the pipes loop, 3 when
    /// the rush timer ends, 4 after fish restart, 5 when the final pipe animation starts. Only step
    /// 1 is read back.
    /// </summary>
    int mStep; // 海神與人魚的步驟
    bool mIsRush; // true:進入衝刺模式
    bool mIsRushFail; // true:衝刺模式失敗

    /// <summary>
    /// Current state read by every per-frame handler. Writes go through SetStage via the Stage
    /// property.
    /// </summary>
    private SlotStage mStage = SlotStage.Ocean_IDLE; // 記錄拉霸機內部階段
    /// <summary>
    /// State that ShowPipeAnim branches on once a pipe animation from AllPipePlayAnim finishes.
    /// </summary>
    private SlotStage mRecoverStage = SlotStage.Ocean_IDLE; // 記錄下次要運作
    private SlotStage mTempStage = SlotStage.Ocean_IDLE; // 暫存狀態
    /// <summary>
    /// State the delay handlers switch to once a time or animation delay ends.
    /// </summary>
    private SlotStage mNextStage = SlotStage.Ocean_IDLE;
    /// <summary>
    /// Callback run when a delay ends. With SetDelayByTime it replaces the switch to mNextStage, so
    /// the callback must set Stage itself.
    /// </summary>
    private Action mDelayAction; // 暫存Function，等某些特效先顯示

    string mDelayAnimName; // 延遲Anim的名稱
    byte mJpResult; // 開啟箱子後的結果
    long mJpMoney; // 箱子開出的金額

    /// <summary>
    /// Next payline number (1 to 18) that DoBalance will test. It advances across calls so that
    /// each Ocean_GOAL pass resumes where the previous link stopped, and goes back to 1 after the
    /// last line.
    /// </summary>
    private byte mNowLine = 1; // 記錄現在的線號

    /// <summary>
    /// In all of these timers, -1 means idle. Handlers count a positive value down by
    /// Time.deltaTime and act once it reaches zero or below.
    /// </summary>
    float mLinkDelayTime = -1; // 當六個鏈接在加獎項時的惰性
    float mResetDelayTime = -1; // 在重置前的惰性
    float mAutoStartDelay = -1; // 在自動下注後的惰性
    float mRushEffTime = -1; // Rush特效惰性
    float mBonusEffTime = -1; // 出現Bonus特效惰性
    float mChanceEffTime = -1; // 出現Chance特效惰性
    float mResetDelayTime2 = -1; // 在動畫專用的
    float mDelayTime = -1; // 執行某些特效要花時間才顯示
    /// <summary>
    /// Whole seconds left before the chance box opens itself in auto mode, counted down from 10. It
    /// is -1 when no countdown is running.
    /// </summary>
    float mAutoOpenDelay = -1; // 過10秒自己打開箱子

    bool IsShowLottery = false; // 是否顯示開獎號碼

    /// <summary>
    /// Box chosen in the chance round, from 0 to 4. Rcv_OCJPPrize ignores replies while it is -1
    /// and puts it back to -1 after handling one.
    /// </summary>
    int mOpenIdx = -1; // 打開的箱子索引

    /// <summary>
    /// One list per reel column (five in all). Each list holds fish kinds in row order, and entries
    /// for new bonus boards are appended after the current four rows until ResetLineFish removes
    /// the cleared ones.
    /// </summary>
    List<List<byte>> mLottery;
    /// <summary>
    /// 初始化中獎碼的容器
    /// </summary>
    List<rOCBonus> mBonus; // Bonus20碼的容器

    // 控制20條魚的大批物件
    OOceanSlotFish[] mFish;

    GameObject mEffectRushObj; // 表示Rush展示
    GameObject mEffectBonusObj; // 表示Bonus展示
    GameObject mEffectChanceObj; // 表示Chance展示
    GameObject mEffectSeaObj; // 表示樂園展示
    public GameObject mEffectMermaidObj; // 表示人魚

    GameObject mGetMoneyArtObj; // 顯示GetMoney文字
    GameObject mBonusCntArtObj; // 顯示獎項遊戲BonusCnt
    GameObject mBonusMoneyArtObj; // 顯示獎項遊戲BonusMoney
    GameObject mPanelWaterObj; // 水面
    GameObject mPanelFishObj; // 魚
    GameObject mRushWaterObj; // Rush模式水的物件
    GameObject mWaterBoneObj; // 骨架
    GameObject mWaterMeshObj; // 實體格子
    GameObject[] mFishObj; // 魚的物件
    GameObject mChoose; // 表示Chance選擇魚
    GameObject mGameOver; // 表示拉霸遊戲結束
    GameObject mBonusX2; // 表示Bonus得獎為倍
    GameObject mBonusX3; // 表示Bonus得獎為倍
    GameObject mBonusX5; // 表示Bonus得獎為倍
    GameObject mAutoArt; // 自動轉的字眼

    UIPanel mOcPrize_Panel; // 獎池
    UIPanel mBox_Panel;
    OUINum mNum_OceanPrize;
    OUINum mNum_GetMoneyArt; // 獲得金錢動畫
    OUINum2 mNum_BonusCntArt; // 獎項遊戲Num
    OUINum2 mNum_BonusMoneyArt; // 獎項遊戲Num

    public UIFont mWord_Number; // 自定義的數字字體
    UILabel[] mPanel_BetNum; // 每次下注的Label       
    MeshRenderer mSlotBGMesh;
    MeshRenderer mSlotMesh;
    MeshRenderer[] mSlotWaterMesh;
    MeshRenderer[] mSlotBubbleMesh;
    SkinnedMeshRenderer[] mSlotPipeMesh;
    SkinnedMeshRenderer mRushWaterMesh; // Rush模式自己格子的肉
    Material[] mSlotMat;
    Material mSlotBGMat;
    Material mSlotPipeMat;
    Material mSlotWaterMat;
    Material mSlotBubbleMat;
    Material mRushWaterMat;
    Animation[] mSlotPipeAnim; // 拉霸機水管動畫
    Animation mRushWaterAnim; // Rush水動畫
    // Bonus獎項遊戲的魚
    Animation mEffBonusAnim; // 特效的動畫
    public Animation mMermaidAnim; // 人魚的動畫
    Animation mDelayAnim;
    UISpriteAnimation[] mBoxAnim; // 禮物盒動畫
    UISprite[] mBoxSprite; // 禮物盒box
    Texture[] mBackgroundTex; // 紀錄每一個背景
    /// <summary>
    /// Indexed [kind, variant], matching the rows and columns of mFish_AtlasName. Row 0 is never
    /// filled because its names are empty.
    /// </summary>
    public UIAtlas[,] mFish_Atlas; // 紀錄魚的圖檔
    public UIAtlas mTwirl_Atlas; // 紀錄光圖檔
    UIAtlas mEmptyBox; // 紀錄儲存空箱子的圖檔(database_00h ~ database_29h)
    UIAtlas mGoldBox; // 金色當寶箱圖檔(database_30h ~ database_40h)
    TAudio[] mAud_Background;
    TAudio[] mAud_Button;
    TAudio[] mAud_Prize;
    GameObject mTime_Obj; // 時間
    UISprite[] mTime_Num; // 數字二位

    /// <summary>
    /// Win history filled by DoRecord and capped at 1000 entries, with the oldest dropped first.
    /// </summary>
    List<rSlotPrizeRecord> mPrizeList = new List<rSlotPrizeRecord>(); // 得獎紀錄
    /// <summary>
    /// Bone start position saved in LoadSlotComponent. ShowRushWater restores it before each water
    /// animation.
    /// </summary>
    Vector3 mWaterBonePos = Vector3.zero; // 骨架原始位置

    // 材質名稱
    string[][] mSlotMatName = new string[][]
    {
        new string[] { "bg_03h_bb", "bg_01h_b", "bg_02h_b", "bg_02h_a", "bg_03h_a", "bg_03h_b", "bg_bonus_01", "bg_04h" },
        new string[] { "slot_ocean_01h_mat", "slot_ocean_mat", "light_ocean_05h_mat", "light_ocean_04h_mat", "light_ocean_03h_mat", "light_ocean_02h_mat", "light_ocean_01h_mat" },
        new string[] { "slot_pipe_mat", "slot_water_mat", "slot_bubble_mat", "light_bar_mat", "swirl_mat", "water_02h_mat" },
        new string[] { "slot_ocean", "slot_Ocean_01h", "slot_Ocean_obj_01h", "slot_Ocean_obj_02h" },
        new string[] { "Object01", "Object02", "Object07", "Object08", "Object09", "Plane01" }
    };

    // 魚的圖檔名稱
    public string[][] mFish_AtlasName = new string[][]
    {
        new string[] { string.Empty, string.Empty },
        new string[] { "Panel_fish10_Idle", "Panel_fish10_Link" },
        new string[] { "Panel_fish09_Idle", "Panel_fish09_Link" },
        new string[] { "Panel_fish08_Idle", "Panel_fish08_Link" },
        new string[] { "Panel_fish06_Idle", "Panel_fish06_Link" },
        new string[] { "Panel_fish05_Idle", "Panel_fish05_Link" },
        new string[] { "Panel_fish07_Idle", "Panel_fish07_Link" },
        new string[] { "Panel_fish02_Idle", "Panel_fish02_Link" },
        new string[] { "Panel_fish01_Idle", "Panel_fish01_Link" },
        new string[] { "Panel_fish04_Idle", "Panel_fish04_Link" }
    };

    // 人魚動畫名稱
    public string[] mFishgirl_AnimName = new string[] { "fishgirl_1", "fishgirl_2", "fishgirl_3", "fishgirl_4", "fishgirl_5", "fishgirl_6", "fishgirl_7", "fishgirl_8" };

    // 音效檔名稱
    string[][] mAudiosName = new string[][]
    {
        new string[] { "SeaM001", "SeaM002", "SeaM003" },
        new string[] { "Sea_Btn_Exit", "SeaM004", "SeaM005", "SeaM006" },
        new string[] { "SeaM007", "SeaM008", "SeaM009", "SeaM010", "SeaM011", "SeaM012", "SeaM013", "SeaM014", "SeaM015", "SeaM016", "SeaM017", "SeaM018", "SeaM021", "SeaM022", "SeaM023" }
    };

    // 音效物件名稱
    string[][] mAudios_ModelName = new string[][]
    {
        new string[] { "Aud_Background01", "Aud_Background02", "Aud_Background03" },
        new string[] { "Aud_Btn_Exit", "Aud_Btn_Start", "Aud_Btn_Max", "Aud_Btn_Single" },
        new string[] { "Aud_Start", "Aud_Link", "Aud_NoPrize", "Aud_Chance", "Aud_Bonus2", "Aud_Bonus3", "Aud_Bonus5", "Aud_SeaParadice", "Aud_PipeFail", "Aud_Water", "Aud_RushFail", "Aud_RushSuccess", "Aud_RushFinish", "Aud_GetJP", "Aud_GetJPFail" }
    };

    // 每條中獎線對應的魚索引
    byte[][] mLine_No = new byte[][]
    {
        new byte[] { 2, 6, 10, 14, 18 },
        new byte[] { 1, 5, 9, 13, 17 },
        new byte[] { 0, 4, 8, 12, 16 },
        new byte[] { 2, 5, 8, 13, 18 },
        new byte[] { 0, 5, 10, 13, 16 },
        new byte[] { 2, 6, 9, 12, 16 },
        new byte[] { 0, 4, 9, 14, 18 },
        new byte[] { 1, 6, 10, 14, 17 },
        new byte[] { 1, 4, 8, 12, 17 }
    };

    // 每條中獎線在各輪的列
    byte[][] mLine = new byte[][]
    {
        new byte[] { 2, 2, 2, 2, 2 },
        new byte[] { 1, 1, 1, 1, 1 },
        new byte[] { 0, 0, 0, 0, 0 },
        new byte[] { 2, 1, 0, 1, 2 },
        new byte[] { 0, 1, 2, 1, 0 },
        new byte[] { 2, 2, 1, 0, 0 },
        new byte[] { 0, 0, 1, 2, 2 },
        new byte[] { 1, 2, 2, 2, 1 },
        new byte[] { 1, 0, 0, 0, 1 }
    };

    // 各魚種連線倍率
    float[][] mRateList = new float[][]
    {
        new float[] { 0f, 0f, 0f, 0f, 0f, 0f },
        new float[] { 0f, 0f, 0f, 0f, 0f, 500f },
        new float[] { 0f, 0f, 0f, 15f, 50f, 200f },
        new float[] { 0f, 0f, 0f, 10f, 30f, 70f },
        new float[] { 0f, 0f, 0f, 7f, 20f, 50f },
        new float[] { 0f, 0f, 0f, 5f, 15f, 40f },
        new float[] { 0f, 0f, 0f, 4f, 10f, 25f },
        new float[] { 0f, 0f, 0f, 3f, 5f, 15f },
        new float[] { 0f, 0f, 0f, 2f, 3f, 10f },
        new float[] { 0f, 0f, 0f, 1f, 3f, 5f }
    };
    #endregion value

    #region initialization function
    // ---------------------------------------------------------------
    /// <summary>
    /// 親物件，當啟動時Awake被呼叫。
    /// </summary>
    protected override void Awake()
    {
        // Runs the base setup first so that mUI and the rest of the inherited state exist before
        // this class uses them.
        base.Awake();

        // Fixed placement and a uniform 0.648 scale for the whole slot object under its parent.
        transform.localPosition = new Vector3(63.0f, 15.0f, 0.0f);
        transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
        transform.localScale = new Vector3(0.648f, 0.648f, 0.648f);

        // 初始化中獎列表
        mLottery = new List<List<byte>>(); // 列表內部還包含列表
        // Five lists, one for each reel column that CheckLink and ResetLineFish index as
        // mLottery[column][row].
        for (int i = 0; i < 5; i++)
            mLottery.Add(new List<byte>());

        // 初始化Bonus20碼的中獎列表
        mBonus = new List<rOCBonus>();

        // 設定物件
        mUI = GameInfo.UIMgr.GetUI(eUI.OceanSlot);

        // Init starts loading the auto-mode art. InitAudio must create the TAudio slots before
        // InitSlot's LoadAllAudio fills them with clips.
        Init();

        // 初始化音效
        InitAudio();

        // The rest of the loading is asynchronous. Until it finishes, mIsInitFinish stays false
        // and Update returns early.
        StartCoroutine(InitSlot());
    }

    /// <summary>
    /// Slot的資料初始化。
    /// </summary>
    /// <returns></returns>
    IEnumerator InitSlot()
    {
        // 讀取圖片文字
        yield return StartCoroutine(LoadWord_Number());

        // 抓取拉霸所需要的物件
        LoadSlotComponent();

        // 初始化每條中獎線
        mLinkFishKind = new bool[10];
        // Clears the ten flags just created, before any board is evaluated.
        ClearLinkFishKind();

        // 讀取材質圖
        string PathList = "file://" + Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/OceanSlot/Mats/Mat_Slot.unity3d";
        // Passing the path through Uri gives a properly escaped file URL, for example with spaces
        // encoded, which WWW can load.
        Uri PathFix = new Uri(PathList);
        PathList = PathFix.AbsoluteUri;
        WWW awww = new WWW(PathList);
        if (awww == null)
        {
            Debug.Log("Not Load ");
        }
        // Waits until the asset bundle download completes before reading materials from it.
        yield return awww;

        if (awww != null)
        {
            // 讀取背景
            LoadBackground(awww);

            // 拉霸Slot材質讀取
            LoadSlotMat(awww);

            // 拉霸上面水管
            LoadSlotPipe(awww);

            // 拉霸水
            LoadSlotWater(awww);

            // 泡泡
            LoadSlotBubble(awww);

            // 發光條
            LoadLightBar(awww);

            // Rush模式的水
            LoadSlotWater02(awww);
        }

        // Unload(false) frees the bundle but keeps the materials and textures already loaded from
        // it, which the meshes still use.
        awww.assetBundle.Unload(false);
        awww.Dispose();
        awww = null;

        // 設定投幣與取幣
        for (byte i = 1; i <= 3; i++)
        {
            // Button indexes 1 to 3 reach Button_Click as the boxed byte: 1 starts a spin, 2 bets
            // the maximum, 3 steps the bet.
            mUI.OnUIClick("Panel_OceanSlot/SlotContainer/Button_0" + i, Button_Click, i);
        }

        // 設定開啟Box按鈕
        for (byte i = 1; i <= 5; i++)
        {
            // Box indexes 1 to 5 reach Box_Click, which turns them into 0-based mOpenIdx values.
            mUI.OnUIClick("Panel_OceanSlot/SlotContainer/GoldBox/Box0" + i, Box_Click, i);
        }

        // 讀取全部魚的圖檔
        yield return StartCoroutine(LoadFishAtlas());

        // 讀取其他圖檔
        yield return StartCoroutine(LoadOtherAtlas());

        // 讀取特效
        yield return StartCoroutine(LoadEffectRush("Effect_Rush"));
        yield return StartCoroutine(LoadEffectBonus("Effect_Bonus"));
        yield return StartCoroutine(LoadEffectSea("Effect_Sea"));
        yield return StartCoroutine(LoadEffectChance("Effect_Chance"));
        yield return StartCoroutine(LoadEffectMermaid("Effect_Mermaid"));

        // 讀取音效
        yield return StartCoroutine(LoadAllAudio("Aud_Background"));
        yield return StartCoroutine(LoadAllAudio("Aud_Button"));
        yield return StartCoroutine(LoadAllAudio("Aud_Prize"));

        // 讀取上次紀錄
        LoadPrizeRecord();

        // 初始化自動停止交給個人
        SlotAutoStopInfo = new TOceanSlotAutoStop();
        
        // =======讀取電動桌遊的燈箱並調整顏色==========
        for (int i = 0; i < 20; i++)
        {
            // Gives all twenty fish a starting kind of 1 and action 0, then dims them, so the
            // board shows something before the first spin.
            mFish[i].SetFish(1, 0);
        }
        AllFishDark();

        // 先設定Setting賭注
        UI.Bet.Value = 0;
        // Case 4 sets the multiplier to 0, which clears the bet labels and shows the full chip
        // count.
        DoBet((byte)4);

        // 初始化完成
        mIsInitFinish = true;
    }

    // 初始化聲音
    void InitAudio()
    {
        // Each array is sized from its name list so the indexes line up with mAudiosName and
        // mAudios_ModelName. Code elsewhere plays fixed slots such as mAud_Prize[2] and relies on
        // this.
        mAud_Background = new TAudio[mAudiosName[0].Length];
        mAud_Button = new TAudio[mAudiosName[1].Length];
        mAud_Prize = new TAudio[mAudiosName[2].Length];

        for (int i = 0; i < mAud_Background.Length; i++)
        {
            string vAudios_ModelName = "Panel_OceanSlot/InfoContainer/Audios/" + mAudios_ModelName[0][i];
            mAud_Background[i] = GameInfo.AudioMgr.Add(mUI.FindChild(vAudios_ModelName), eAudio.Music);
        }

        for (int i = 0; i < mAud_Button.Length; i++)
        {
            string vAudios_ModelName = "Panel_OceanSlot/InfoContainer/Audios/" + mAudios_ModelName[1][i];
            mAud_Button[i] = GameInfo.AudioMgr.Add(mUI.FindChild(vAudios_ModelName), eAudio.Sound);
        }

        for (int i = 0; i < mAud_Prize.Length; i++)
        {
            string vAudios_ModelName = "Panel_OceanSlot/InfoContainer/Audios/" + mAudios_ModelName[2][i];
            mAud_Prize[i] = GameInfo.AudioMgr.Add(mUI.FindChild(vAudios_ModelName), eAudio.Sound);
        }
    }

    /// <summary>
    /// 讀取音樂。
    /// </summary>
    /// <returns></returns>
    IEnumerator LoadAllAudio(string vName)
    {
        // Loads every clip in one audio bundle, then puts each clip into the TAudio slot whose
        // name in mAudiosName matches it.
        TResObject vObject = new TResObject();

        string vPath = Const_Common.GetGameBundle(GetUI().GameType, eBundleKind.Audio);

        yield return StartCoroutine(GameInfo.DataMgr.LoadAllAudio(vPath, vName, vObject));

        if (vName == "Aud_Background")
        {
            if (vObject.Objs != null)
            {
                for (int i = 0; i < vObject.Objs.Length; i++)
                {
                    for (int j = 0; j < mAudiosName[0].Length; j++)
                    {
                        if (vObject.Objs[i].name == mAudiosName[0][j])
                        {
                            mAud_Background[j].clip = vObject.Objs[i] as AudioClip;
                            mAud_Background[j].playOnAwake = false;
                            mAud_Background[j].loop = true;
                        }
                    }
                }
            }

            // Background slot 0 starts as soon as the background clips are assigned. SetBgAudios
            // later switches between slots 0, 1 and 2.
            mAud_Background[0].Play();
        }

        if (vName == "Aud_Button" && vObject.Objs != null)
        {
            for (int i = 0; i < vObject.Objs.Length; i++)
            {
                for (int j = 0; j < mAudiosName[1].Length; j++)
                {
                    if (vObject.Objs != null && vObject.Objs[i].name == mAudiosName[1][j])
                    {
                        mAud_Button[j].clip = vObject.Objs[i] as AudioClip;
                        mAud_Button[j].playOnAwake = false;
                        mAud_Button[j].loop = false;
                    }
                }
            }
        }

        if (vName == "Aud_Prize" && vObject.Objs != null)
        {
            for (int i = 0; i < vObject.Objs.Length; i++)
            {
                for (int j = 0; j < mAudiosName[2].Length; j++)
                {
                    if (vObject.Objs[i].name == mAudiosName[2][j])
                    {
                        mAud_Prize[j].clip = vObject.Objs[i] as AudioClip;
                        mAud_Prize[j].playOnAwake = false;
                        mAud_Prize[j].loop = false;
                    }
                }
            }
        }
        vObject.Dispose();
        vObject = null;
    }

    /// <summary>
    /// 讀取Auto特效。
    /// </summary>
    /// <returns></returns>
    IEnumerator LoadAutoArt(string vparent, string veffectName)
    {
        yield return StartCoroutine(Load_AutoEffect(vparent, veffectName));
        mAutoArt = mUI.FindChild(vparent + "/" + veffectName);
        mAutoArt.SetActive(false);
    }

    /// <summary>
    /// 讀取有關魚的圖檔。
    /// </summary>
    /// <returns></returns>
    IEnumerator LoadFishAtlas()
    {
        TResObject vObject = new TResObject();
        GameObject vObj = null;

        // Ten kinds by two variants. Atlases are found through the sprites of a temporary panel,
        // and that panel is destroyed afterwards.
        mFish_Atlas = new UIAtlas[10, 2];
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath +
            "Games/OceanSlot/UIs/Panels/";
        yield return StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_Fish", vObject, true));

        vObj = vObject.Obj as GameObject;

        UISprite[] vSprite = vObj.transform.GetComponentsInChildren<UISprite>();
        for (int i = 0; i < vSprite.Length; i++)
        {
            UIAtlas vAtlas = vSprite[i].atlas;

            int vFstIdx = 0;
            int vSecIdx = 0;
            // Atlases whose names are not in mFish_AtlasName come back with index 0 and are
            // skipped. For example, the name in row 2, column 0 is stored at mFish_Atlas[2,0].
            GetFihsIndex(vAtlas.name, out vFstIdx, out vSecIdx);

            if (vFstIdx != 0)
            {
                mFish_Atlas[vFstIdx, vSecIdx] = vAtlas;
            }
        }

        Destroy(vObj);
        vObject.Dispose();
        vObject = null;
    }

    /// <summary>
    /// 讀取完整檔案名稱檔，取得拉霸魚部分。
    /// </summary>
    /// <param name="vName">魚的codeName</param>
    /// <param name="vFstIdx">魚的Index</param>
    /// <param name="vSecIdx">魚的LinkIndex</param>
    void GetAtlasIndex(string vName, out int vFstIdx, out int vSecIdx)
    {
        // Same search as GetFihsIndex, except each name in the table first gets
        // GameInfo.RoleMgr.LanguageString appended. It returns (0,0) when nothing matches.
        vFstIdx = 0;
        vSecIdx = 0;

        // 依照編碼排序抓取
        for (int i = 1; i < 10; i++)
        {
            for (int j = 0; j < 2; j++)
            {
                if (vName == mFish_AtlasName[i][j] + GameInfo.RoleMgr.LanguageString)
                {
                    vFstIdx = i;
                    vSecIdx = j;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// 讀取完整檔案名稱檔，取得拉霸魚部分。
    /// </summary>
    /// <param name="vName">魚的codeName</param>
    /// <param name="vFstIdx">魚的Index</param>
    /// <param name="vSecIdx">魚的LinkIndex</param>
    public void GetFihsIndex(string vName, out int vFstIdx, out int vSecIdx)
    {
        // Linear search of rows 1 to 9 and both columns of mFish_AtlasName. It returns the first
        // exact match, or (0,0), which callers treat as "not a fish atlas".
        vFstIdx = 0;
        vSecIdx = 0;

        // 依照編碼排序抓取
        for (int i = 1; i < 10; i++)
        {
            for (int j = 0; j < 2; j++)
            {
                if (vName == mFish_AtlasName[i][j])
                {
                    vFstIdx = i;
                    vSecIdx = j;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// 讀取有關其他的圖片。
    /// </summary>
    /// <returns></returns>
    IEnumerator LoadOtherAtlas()
    {
        TResObject vObject = new TResObject();
        GameObject vObj = null;

        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath +
            "Games/OceanSlot/UIs/Panels/";
        yield return StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_Other", vObject, true));

        vObj = vObject.Obj as GameObject;
        UISprite[] vSprite = vObj.transform.GetComponentsInChildren<UISprite>();
        for (int i = 0; i < vSprite.Length; i++)
        {
            UIAtlas vAtlas = vSprite[i].atlas;

            // Only these three atlas names are kept. Sprites using any other atlas are ignored.
            switch (vAtlas.name)
            {
                case "Panel_EmptyBox":
                    mEmptyBox = vAtlas;
                    break;
                case "Panel_GoldBox":
                    mGoldBox = vAtlas;
                    break;
                case "Panel_Twirl":
                    mTwirl_Atlas = vAtlas;
                    break;
            }
        }

        Destroy(vObj);
        vObject.Dispose();
        vObject = null;
    }
    /// <summary>
    /// 讀取禮物箱的圖檔。
    /// </summary>
    /// <returns></returns>
    IEnumerator LoadBoxAtlas()
    {
        // Loads the empty-box and gold-box atlases one after the other, reusing the same
        // TResObject, and takes the UIAtlas component from each loaded object.
        TResObject vObject = new TResObject();
        GameObject vObj = null;
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath +
                    "Games/OceanSlot/UIs/Panels/";
        mEmptyBox = new UIAtlas();
        mGoldBox = new UIAtlas();


        // Load空箱子貼圖
        string vName = "Panel_EmptyBox";
        yield return StartCoroutine(GameInfo.DataMgr.LoadAtlasAndFree(vPath, vName, vObject));

        vObj = vObject.Obj as GameObject;
        mEmptyBox = vObj.GetComponent<UIAtlas>();

        // Load金箱子貼圖
        vName = "Panel_GoldBox";
        yield return StartCoroutine(GameInfo.DataMgr.LoadAtlasAndFree(vPath, vName, vObject));

        vObj = vObject.Obj as GameObject;
        mGoldBox = vObj.GetComponent<UIAtlas>();

        vObject.Dispose();
        vObject = null;
    }

    /// <summary>
    /// 讀取衝刺Rush遊戲的前置特效。
    /// </summary>
    /// <param name="vName"></param>
    /// <returns></returns>
    IEnumerator LoadEffectRush(string vName)
    {
        TResObject vObj = new TResObject();
        
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath +
                    "Games/OceanSlot/UIs/Effects/";
        yield return StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, vName, vObj, true));
        // 取得特效物件與位置方向
        mEffectRushObj = vObj.Obj as GameObject;
        if (mEffectRushObj != null)
        {
            // Setting transform.parent keeps the world position, so the prefab's local position,
            // rotation and scale are saved first and set again under the UI shell.
            Vector3 vPosition = mEffectRushObj.transform.localPosition;
            Vector3 vEulerAngles = mEffectRushObj.transform.localEulerAngles;
            Vector3 vLocalScale = mEffectRushObj.transform.localScale;

            // 調整所需要的上層幾座標FishPanel
            mEffectRushObj.transform.parent = mUI.Shell.Transform;
            mEffectRushObj.transform.localPosition = vPosition;
            mEffectRushObj.transform.localEulerAngles = vEulerAngles;
            mEffectRushObj.transform.localScale = vLocalScale;

            // 調整階層
            Transform vTransform = mEffectRushObj.transform.FindChild("02");
            // Child "02" gets a particle renderer sortingOrder of 1, and the effect stays hidden
            // until a stage turns it on.
            ParticleSystem vParticle = vTransform.GetComponent<ParticleSystem>();
            vParticle.GetComponent<Renderer>().sortingOrder = 1;
            mEffectRushObj.SetActive(false);
        }
        vObj.Dispose();
        vObj = null;
    }

    /// <summary>
    /// 讀取獎項遊戲的特效。
    /// </summary>
    /// <param name="vName"></param>
    /// <returns></returns>
    IEnumerator LoadEffectBonus(string vName)
    {
        TResObject vObj = new TResObject();
        
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath +
            "Games/OceanSlot/UIs/Effects/";
        yield return StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, vName, vObj, true));
        // 取得特效物件與位置方向
        mEffectBonusObj = vObj.Obj as GameObject;
        if (mEffectBonusObj != null)
        {
            Vector3 vPosition = mEffectBonusObj.transform.localPosition;
            Vector3 vEulerAngles = mEffectBonusObj.transform.localEulerAngles;
            Vector3 vLocalScale = mEffectBonusObj.transform.localScale;

            // 調整所需要的上層幾座標FishPanel
            mEffectBonusObj.transform.parent = mUI.Shell.Transform;
            mEffectBonusObj.transform.localPosition = vPosition;
            mEffectBonusObj.transform.localEulerAngles = vEulerAngles;
            mEffectBonusObj.transform.localScale = vLocalScale;

            // 調整階層
            Transform vTransform = mEffectBonusObj.transform.FindChild("03");
            ParticleSystem vParticle = vTransform.GetComponent<ParticleSystem>();
            // The three multiplier markers live under the bonus effect. ShowBonusAnim hides all of
            // them when the effect ends.
            mBonusX2 = mEffectBonusObj.transform.FindChild("01/02/2").gameObject;
            mBonusX3 = mEffectBonusObj.transform.FindChild("01/02/3").gameObject;
            mBonusX5 = mEffectBonusObj.transform.FindChild("01/02/5").gameObject;

            mEffBonusAnim = new Animation();
            mEffBonusAnim = mEffectBonusObj.GetComponent<Animation>();
            vParticle.GetComponent<Renderer>().sortingOrder = 1;

            mEffectBonusObj.SetActive(false);
        }
        vObj.Dispose();
        vObj = null;
    }

    /// <summary>
    /// 讀取選擇Chance遊戲特效。
    /// </summary>
    /// <param name="vName"></param>
    /// <returns></returns>
    IEnumerator LoadEffectChance(string vName)
    {
        TResObject vObj = new TResObject();
        
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath +
            "Games/OceanSlot/UIs/Effects/";
        yield return StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, vName, vObj, true));
        // 取得特效物件與位置方向
        mEffectChanceObj = vObj.Obj as GameObject;
        if (mEffectChanceObj != null)
        {
            Vector3 vPosition = mEffectChanceObj.transform.localPosition;
            Vector3 vEulerAngles = mEffectChanceObj.transform.localEulerAngles;
            Vector3 vLocalScale = mEffectChanceObj.transform.localScale;

            // 調整所需要的上層幾座標FishPanel
            mEffectChanceObj.transform.parent = mUI.Shell.Transform;
            // Same reparenting as the other effects, but the chance effect is raised 50 units
            // above its prefab position.
            mEffectChanceObj.transform.localPosition = new Vector3(vPosition.x, vPosition.y + 50, vPosition.z);
            mEffectChanceObj.transform.localEulerAngles = vEulerAngles;
            mEffectChanceObj.transform.localScale = vLocalScale;

            // 調整階層
            Transform vTransform = mEffectChanceObj.transform.FindChild("02");
            ParticleSystem vParticle = vTransform.GetComponent<ParticleSystem>();
            vParticle.GetComponent<Renderer>().sortingOrder = 1;
            mEffectChanceObj.SetActive(false);
        }
        vObj.Dispose();
        vObj = null;
    }

    /// <summary>
    /// 讀取樂園遊戲特效。
    /// </summary>
    /// <param name="vName"></param>
    /// <returns></returns>
    IEnumerator LoadEffectSea(string vName)
    {
        TResObject vObj = new TResObject();
        
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath +
            "Games/OceanSlot/UIs/Effects/";
        yield return StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, vName, vObj, true));
        // 取得特效物件與位置方向
        mEffectSeaObj = vObj.Obj as GameObject;
        if (mEffectSeaObj != null)
        {
            Vector3 vPosition = mEffectSeaObj.transform.localPosition;
            Vector3 vEulerAngles = mEffectSeaObj.transform.localEulerAngles;
            Vector3 vLocalScale = mEffectSeaObj.transform.localScale;

            // 調整所需要的上層幾座標FishPanel
            mEffectSeaObj.transform.parent = mUI.Shell.Transform;
            mEffectSeaObj.transform.localPosition = vPosition;
            mEffectSeaObj.transform.localEulerAngles = vEulerAngles;
            mEffectSeaObj.transform.localScale = vLocalScale;

            // 調整階層
            Transform vTransform = mEffectSeaObj.transform.FindChild("02");
            ParticleSystem vParticle = vTransform.GetComponent<ParticleSystem>();
            vParticle.GetComponent<Renderer>().sortingOrder = 1;
            mEffectSeaObj.SetActive(false);
        }
        vObj.Dispose();
        vObj = null;
    }

    /// <summary>
    /// 讀取樂園入場特效。
    /// </summary>
    /// <param name="vName"></param>
    /// <returns></returns>
    IEnumerator LoadEffectMermaid(string vName)
    {
        TResObject vObj = new TResObject();
        // 取得特效物件與位置方向
        
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath +
            "Games/OceanSlot/UIs/Effects/";
        yield return StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, vName, vObj, true));
        mEffectMermaidObj = vObj.Obj as GameObject;
        if (mEffectMermaidObj != null)
        {
            Vector3 vPosition = mEffectMermaidObj.transform.localPosition;
            Vector3 vEulerAngles = mEffectMermaidObj.transform.localEulerAngles;
            Vector3 vLocalScale = mEffectMermaidObj.transform.localScale;

            // 調整所需要的上層幾座標FishPanel
            mEffectMermaidObj.transform.parent = mUI.Shell.Transform;
            mEffectMermaidObj.transform.localPosition = vPosition;
            mEffectMermaidObj.transform.localEulerAngles = vEulerAngles;
            mEffectMermaidObj.transform.localScale = vLocalScale;
        }
        vObj.Dispose();
        vObj = null;

        // 抓取人魚所有component
        mMermaidAnim = new Animation();
        // Animations of the "Mermaid_k" child drive every mermaid sequence. Clips 1 and 2 loop
        // back and forth, and ShowRushAnim picks one of these two at random.
        mMermaidAnim = mEffectMermaidObj.transform.FindChild("Mermaid_k").GetComponent<Animation>();
        mMermaidAnim[mFishgirl_AnimName[1]].wrapMode = WrapMode.PingPong;
        mMermaidAnim[mFishgirl_AnimName[2]].wrapMode = WrapMode.PingPong;
        mEffectMermaidObj.SetActive(false);

        for (int i = 0; i <= 5; i++)
        {
            string vTemp = "Mermaid_k/" + mSlotMatName[4][i];
            SkinnedMeshRenderer vSlotMesh1 = mEffectMermaidObj.transform.FindChild(vTemp).GetComponent<SkinnedMeshRenderer>();
        }
    }

    IEnumerator LoadWord_Number()
    {
        TResObject vObject = new TResObject();
        GameObject vObj = null;

        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath +
                    "Games/OceanSlot/UIs/Panels/";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_Number", vObject, true), null);
        // The number font must exist before LoadSlotComponent, which assigns it to the eighteen
        // bet labels.
        mWord_Number = (vObject.Obj as GameObject).GetComponent<UIFont>();
        mWord_Number.transform.parent = mUI.Shell.Transform;
        vObject.Dispose();
        vObject = null;
    }

    /// <summary>
    /// 抓取拉霸所需要的物件。
    /// </summary>
    void LoadSlotComponent()
    {
        // 抓取拉霸背景
        mSlotBGMesh = mUI.FindChild("Item_OceanSlot/Ocean_01h_bg").GetComponent<MeshRenderer>();

        // 抓取拉霸Mesh
        mSlotMesh = mUI.FindChild(@"Item_OceanSlot/Ocean_01h").GetComponent<MeshRenderer>();

        // 抓取拉霸會變換的格線部分
        string vPath = string.Empty;
        // Five pipes, each with a root Animation and a "Box001" skinned mesh, so AllPipePlayAnim
        // can address them by index 0 to 4.
        mSlotPipeMesh = new SkinnedMeshRenderer[5];
        mSlotPipeAnim = new Animation[5];
        for (int i = 0; i < 5; i++)
        {
            vPath = "Item_OceanSlot/Ocean_Pipe/Ocean_Pipe_0" + (i + 1);
            mSlotPipeAnim[i] = mUI.FindChild(vPath).GetComponent<Animation>();
            vPath += "/Box001";
            mSlotPipeMesh[i] = mUI.FindChild(vPath).GetComponent<SkinnedMeshRenderer>();
        }

        // 抓取5條拉霸Water
        mSlotWaterMesh = new MeshRenderer[5];
        for (int i = 0; i < 5; i++)
        {
            vPath = "Item_OceanSlot/Ocean_Water/Ocean_Water_0" + (i + 1);
            mSlotWaterMesh[i] = mUI.FindChild(vPath).GetComponent<MeshRenderer>();
        }
        // The water panel starts hidden by moving it 1200 units up. WaterShow and WaterHide toggle
        // its position.
        mPanelWaterObj = mUI.FindChild(@"Item_OceanSlot/Ocean_Water");
        if (mPanelWaterObj != null)
        {
            WaterHide();
        }

        // 抓取泡泡
        mSlotBubbleMesh = new MeshRenderer[4];
        for (int i = 0; i < 4; i++)
        {
            vPath = "Item_OceanSlot/Ocean_bubble/Ocean_bubble_0" + (i + 1);
            mSlotBubbleMesh[i] = mUI.FindChild(vPath).GetComponent<MeshRenderer>();
        }

        // 先找到OOceanSlotFish物件並加入OOceanSlotFish的Component抓取
        mFishObj = new GameObject[20];
        mFish = new OOceanSlotFish[20];
        for (int i = 0; i < 20; i++)
        {
            // Child names use two digits: for i = 8 the path ends "Ocean_Fish09", and for i = 9 it
            // ends "Ocean_Fish10".
            if (i < 9)
                vPath = "Item_OceanSlot/Panel_Fish/Ocean_Fish0" + (i + 1);
            else
                vPath = "Item_OceanSlot/Panel_Fish/Ocean_Fish" + (i + 1);
            mFishObj[i] = mUI.FindChild(vPath);
            mFish[i] = mFishObj[i].AddComponent<OOceanSlotFish>();
            mFish[i].mUI = this;
            // A fish's array index is column * 4 + row, the layout used by mLine_No and
            // ResetLineFish. Index here is 1-based.
            mFish[i].Index = i + 1;
        }

        // 抓取Panel_Fish物件
        mPanelFishObj = mUI.FindChild(@"Item_OceanSlot/Panel_Fish");

        // 找到Rush水動畫
        mRushWaterAnim = new Animation();
        vPath = "Item_OceanSlot/Ocean_Water_01h";
        mRushWaterAnim = mUI.FindChild(vPath).GetComponent<Animation>();
        // Both water clips play once, so ShowRushAnim and the delay handlers can detect their end
        // with IsPlaying.
        mRushWaterAnim["OC_Water"].wrapMode = WrapMode.Once;
        mRushWaterAnim["OC_Water2"].wrapMode = WrapMode.Once;
        mRushWaterObj = mUI.FindChild(vPath);
        mWaterBoneObj = mUI.FindChild("Item_OceanSlot/Ocean_Water_01h/Dummy149");
        // Saves the water bone's rest position so every later rush starts from the same pose.
        mWaterBonePos = mWaterBoneObj.transform.localPosition;
        mRushWaterMesh = new SkinnedMeshRenderer();
        vPath += "/Panel_Water03";
        mWaterMeshObj = mUI.FindChild(vPath);
        vPath += "/water_03";
        mRushWaterMesh = mUI.FindChild(vPath).GetComponent<SkinnedMeshRenderer>();
        HideRushWater();

        // 抓取Panel_BetNum物件
        mPanel_BetNum = new UILabel[18];
        // Labels come in left/right pairs for each of nine lines: line i fills slot 2*(i-1) with
        // "L" and the next slot with "R", for eighteen slots.
        int k = 0;
        for (int i = 1; i < 10; i++)
        {
            vPath = "Item_OceanSlot/Ocean_BetNum/BetNum_0" + i.ToString() + "L";
            mPanel_BetNum[k] = mUI.FindChild(vPath).GetComponent<UILabel>();
            if (mPanel_BetNum[k] != null)
            {
                mPanel_BetNum[k].bitmapFont = mWord_Number;
                mPanel_BetNum[k].fontSize = 6;
                mPanel_BetNum[k].maxLineCount = 1;
                mPanel_BetNum[k].text = "0";
            }
            k++;

            vPath = "Item_OceanSlot/Ocean_BetNum/BetNum_0" + i.ToString() + "R";
            mPanel_BetNum[k] = mUI.FindChild(vPath).GetComponent<UILabel>();
            if (mPanel_BetNum[k] != null)
            {
                mPanel_BetNum[k].bitmapFont = mWord_Number;
                mPanel_BetNum[k].fontSize = 6;
                mPanel_BetNum[k].maxLineCount = 1;
                mPanel_BetNum[k].text = "0";
            }
            k++;
        }

        mOcPrize_Panel = mUI.FindChild("Panel_OceanSlot/SlotContainer/OceanPrize").GetComponent<UIPanel>();
        UIPanel vUIPanel = mUI.FindChild("Item_OceanSlot/Ocean_Money").GetComponent<UIPanel>();
        // The prize panel takes the depth of the money panel so the prize number draws on the same
        // layer.
        mOcPrize_Panel.depth = vUIPanel.depth;
        mNum_OceanPrize = mUI.FindChild("Panel_OceanSlot/SlotContainer/OceanPrize").AddComponent<OUINum>();
        mNum_OceanPrize.Init(string.Empty, eNumKind.LITE, 18);

        // 抓取增減金錢動畫相關
        mGetMoneyArtObj = mUI.FindChild("Panel_OceanSlot/SlotContainer/GetMoneyArt");
        mNum_GetMoneyArt = mGetMoneyArtObj.transform.FindChild("Number").gameObject.AddComponent<OUINum>();
        UIPanel vUIPanel2 = mGetMoneyArtObj.GetComponent<UIPanel>();
        // The get-money art is drawn at depth 30 and starts at scale zero. TweenScale later grows
        // it to 0.65.
        vUIPanel2.depth = 30;
        mNum_GetMoneyArt.Init("Get gold", eNumKind.HIDE);
        mGetMoneyArtObj.transform.localPosition = new Vector3(-70, -70, 0);
        mGetMoneyArtObj.transform.localScale = Vector3.zero;

        // 抓取獎項遊戲產生Art相關
        mBonusCntArtObj = mUI.FindChild("Panel_OceanSlot/SlotContainer/Bonus");
        mNum_BonusCntArt = mBonusCntArtObj.transform.FindChild("Number").gameObject.AddComponent<OUINum2>();
        mNum_BonusCntArt.Init("bonus_NO_", eNumKind.HIDE, 0, 0, eNumAligh.Center);
        mBonusCntArtObj.transform.localScale = Vector3.zero;
        mBonusMoneyArtObj = mUI.FindChild("Panel_OceanSlot/SlotContainer/BonusMoneyArt");
        mNum_BonusMoneyArt = mBonusMoneyArtObj.transform.FindChild("Number").gameObject.AddComponent<OUINum2>();
        mNum_BonusMoneyArt.Init("Get gold", eNumKind.HIDE, 0 ,0 ,eNumAligh.Left);
        mBonusMoneyArtObj.transform.localScale = Vector3.zero;

        // 抓取Panel(box)至下
        mBox_Panel = mUI.FindChild("Panel_OceanSlot/SlotContainer/GoldBox").GetComponent<UIPanel>();
        // The box panel is parked 1200 units above the screen. ShowSeaSearch brings it to the
        // origin and ShowPipeAnim sends it back.
        mBox_Panel.transform.localPosition = new Vector3(0, 1200, 0);

        // 抓取Panel_Box物件
        mBoxAnim = new UISpriteAnimation[5];
        mBoxSprite = new UISprite[5];
        for (int i = 0; i < 5; i++)
        {
            vPath = "Panel_OceanSlot/SlotContainer/GoldBox/Box0" + (i + 1) + "/Background";
            mBoxAnim[i] = mUI.FindChild(vPath).GetComponent<UISpriteAnimation>();
            // Box sprite animations stay paused until Rcv_OCJPPrize restarts the chosen one.
            mBoxAnim[i].Pause();
            mBoxSprite[i] = mUI.FindChild(vPath).GetComponent<UISprite>();
        }

        // 選擇獎項在選擇
        vPath = "Panel_OceanSlot/SlotContainer/PrizePic/Choose";
        mChoose = mUI.FindChild(vPath);
        mChoose.transform.localScale = Vector3.zero;

        // 選擇獎項在遊戲結束
        vPath = "Panel_OceanSlot/SlotContainer/PrizePic/GameOver";
        mGameOver = mUI.FindChild(vPath);
        mGameOver.transform.localScale = Vector3.zero;

        // 自動開獎時間
        mTime_Num = new UISprite[2];

        // Countdown display for automatic box opening, hidden until SetAutoOpenBox shows it.
        mTime_Obj = mUI.FindChild("Panel_OceanSlot/SlotContainer/Time").gameObject;
        mTime_Obj.transform.localPosition = new Vector3(70, -80f, 0);

        mTime_Num[0] = mUI.FindChild("Panel_OceanSlot/SlotContainer/Time/Num_0").GetComponent<UISprite>();
        mTime_Num[1] = mUI.FindChild("Panel_OceanSlot/SlotContainer/Time/Num_1").GetComponent<UISprite>();

        mTime_Obj.SetActive(false);
    }

    /// <summary>
    /// 讀取Slot材質。
    /// </summary>
    void LoadSlotMat(WWW awww)
    {
        // Loads the seven slot materials in the order of mSlotMatName[1]. Slots 2 to 6 are the
        // light materials that the light functions index directly.
        mSlotMat = new Material[7];
        Shader vShader = Shader.Find("Custom/Flicking");
        for (int i = 0; i < 7; i++)
        {
            mSlotMat[i] = awww.assetBundle.LoadAsset(mSlotMatName[1][i]) as Material;
        }

        mSlotMesh.materials = mSlotMat;
        // Sets shader speed 7 on the five light materials (indexes 2 to 6).
        for (int i = 2; i <= 6; i++)
        {
            mSlotMesh.materials[i].SetFloat("_Speed2", 7);
        }

        // 拉霸機燈光顏色調整，並初始化
        InitSlotLight();
    }

    /// <summary>
    ///  Load背景。
    /// </summary>
    /// <param name="awww"></param>
    void LoadBackground(WWW awww)
    {
        mSlotBGMat = awww.assetBundle.LoadAsset(mSlotMatName[0][0]) as Material;
        mSlotBGMesh.material = mSlotBGMat;

        // The first name in mSlotMatName[0] is the background material, so the seven textures
        // start at name index 1 (i + 1).
        mBackgroundTex = new Texture[7];
        for (int i = 0; i < 7; i++)
        {
            mBackgroundTex[i] = awww.assetBundle.LoadAsset(mSlotMatName[0][i + 1]) as Texture;
        }
    }
    /// <summary>
    /// 讀取水管。
    /// </summary>
    /// <param name="awww"></param>
    void LoadSlotPipe(WWW awww)
    {
        mSlotPipeMat = awww.assetBundle.LoadAsset(mSlotMatName[2][0]) as Material;
        for (int i = 0; i < 5; i++)
        {
            mSlotPipeMesh[i].material = mSlotPipeMat;
        }
    }

    /// <summary>
    /// 讀取拉霸水。
    /// </summary>
    /// <param name="awww"></param>
    void LoadSlotWater(WWW awww)
    {
        mSlotWaterMat = awww.assetBundle.LoadAsset(mSlotMatName[2][1]) as Material;
        for (int i = 0; i < 5; i++)
        {
            mSlotWaterMesh[i].material = mSlotWaterMat;
        }
    }

    /// <summary>
    /// 讀取泡泡。
    /// </summary>
    /// <param name="awww"></param>
    void LoadSlotBubble(WWW awww)
    {
        mSlotBubbleMat = awww.assetBundle.LoadAsset(mSlotMatName[2][2]) as Material;
        for (int i = 0; i < 4; i++)
        {
            mSlotBubbleMesh[i].material = mSlotBubbleMat;
        }
    }

    /// <summary>
    /// 讀取亮燈條。
    /// </summary>
    /// <param name="awww"></param>
    void LoadLightBar(WWW awww)
    {
        // One shared light-bar material is handed to all twenty fish.
        Material vLightBarMat = awww.assetBundle.LoadAsset(mSlotMatName[2][3]) as Material;
        for (int i = 0; i < 20; i++)
        {
            mFish[i].LightBarMat = vLightBarMat;
        }
    }
    
    /// <summary>
    /// 讀取第二次水。
    /// </summary>
    /// <param name="awww"></param>
    void LoadSlotWater02(WWW awww)
    {
        mRushWaterMat = awww.assetBundle.LoadAsset(mSlotMatName[2][5]) as Material;
        mRushWaterMesh.material = mRushWaterMat;
    }

    /// <summary>
    /// 讀取過去的押注金額。
    /// </summary>
    void LoadPrizeRecord()
    {
    }

    /// <summary>
    /// 儲存過去的押注金額。
    /// </summary>
    void SavePrizeRecord()
    {
    }
    #endregion initialization function

    #region object function
    // ---------------------------------------------------------------
    /// <summary>
    /// 當田物件啟動時，Start被呼叫。
    /// </summary>
    protected override void Start()
    {
       
    }

    /// <summary>
    /// 當田物件啟動後，每禎被呼叫。
    /// </summary>
    protected override void Update()
    {
        // Nothing runs until InitSlot has finished, and a stopped slot skips everything, including
        // the RealTick update.
        if (!mIsInitFinish)
            return;

        if (Stage == SlotStage.Ocean_Stop)
        {
            return;
        }
        // RealTick is real seconds since the previous frame, independent of timeScale. AutoOpenBox
        // uses it.
        RealTick = Time.realtimeSinceStartup - mBeforeTick;
        mBeforeTick = Time.realtimeSinceStartup;

        // Order matters: delays resolve first, then effect handlers, spin movement, end-of-round
        // handling and the box countdown. A stage set by one call can be acted on by a later call
        // in the same frame.
        base.Update();

        // 延遲資料
        HandelDelay();

        // 顯示特效
        ShowAnyEffect();

        // 開始跑資料
        DoStartRun();

        // 判斷時開始執行固定的速度
        DoRunning();

        // 接收之後處理顯示結果與是否轉換FishKind
        DoEnd();

        // 時間倒數移除與轉向
        AutoOpenBox();
    }
    /// <summary>
    /// 開始
    /// </summary>
    void DoStartRun()
    {
        
    }

    /// <summary>
    /// 跑步時刻
    /// </summary>
    void DoRunning()
    {
        // Waits in Ocean_RUNNING until every fish reports arrival. One fish still moving keeps the
        // whole board running.
        if (Stage != SlotStage.Ocean_RUNNING)
            return;

        for (int i = 0; i < 20; i++)
        {
            // The first fish still moving ends the check for this frame.
            if (!mFish[i].IsArrive())
                return;
        }

        // 當時間到時，魚會到底下的情況呼叫一次
        WaterHide();
        // Hides the water once all fish are in place. Ocean_GOAL lets CheckCanBalance pass, so
        // DoBalance can score paylines.
        Stage = SlotStage.Ocean_GOAL;
    }

    /// <summary>
    /// 最後囉，要讓玩家他們了解結果
    /// </summary>
    void DoEnd()
    {
        // Runs after every payline has been shown and IsLast was set. Depending on the flags, it
        // continues the bonus, starts rush or chance, or ends the round.
        if (Stage != SlotStage.Ocean_END)
            return;

        bool IsOtherEff = false;
        StopSlotLight();

        // While more bonus boards remain, the bonus effect starts and then requests the next
        // board. Nothing below runs, so the round's flags are kept.
        if (CheckContinue())
        {
            HandleBonusEff();
            return;
        }

        // When the round is really over, fish are dimmed. A pending rush failure then plays its
        // sequence first and comes back to Ocean_END through a mermaid animation.
        AllFishDark();

        // Rush失敗
        if (mIsRushFail)
        {
            HandleRush(false);
            return;
        }

        // Lights go back to their half-brightness colours, and the mAud_Prize[2] clip plays.
        InitSlotLight();
        mAud_Prize[2].Play();

        // Chance出來時扳機亮燈
        if (mIsChance)
        {
            // The chance path plays the pipe animation with Ocean_ChanceEff as the recovery stage,
            // so ShowPipeAnim then calls HandleChance.
            AllPipePlayAnim(SlotStage.Ocean_ChanceEff, @"OC_GoodPipe");
            return;
        }

        // 處理獲得金幣相關
        if (mIsNext == 0 && mBonusCnt >= 6)
        {
            // 啟動全部金額追加的物件並顯示其數值
            mNum_GetMoneyArt.Value = mGSPrize;
            // A round with 6 or more bonuses and no further board shows the total prize, then
            // waits one second before Ocean_IDLE.
            TweenScale.Begin(mGetMoneyArtObj, 0.5f, new Vector3(0.65f, 0.65f, 0.65f));
            SetDelayByTime(SlotStage.Ocean_IDLE, 1.0f, null);
            IsOtherEff = true;
        }

        // 處理RUSH模式相關
        if (mIsRush && mEffectMermaidObj.activeSelf)
        {
            // If a rush was running with the mermaid visible, her exit animation plays and leads
            // to Ocean_IDLE.
            HandleRushOver();
            IsOtherEff = true;
        }

        // 執行拉霸初始化
        DoInit();
        
        // 執行在結束的時後，金幣要會回去(與紙片一樣)
        HandleClearing();

        // 自動化需轉兩次
        if (IsAuto)
        {
            // Auto mode waits one second through DoAutoRun before the next spin starts.
            mAutoStartDelay = 1;
        }

        // When no effect above has taken over the stage, the round ends at once.
        if (!IsOtherEff)
            Stage = SlotStage.Ocean_IDLE;
    }

    /// <summary>
    /// 當最後結束拉霸前，可執行的清理容器動畫。
    /// </summary>
    void HandleClearing()
    {
        // Coin jumps to the server chip count and Get falls to 0, each over one second.
        int vTempChip = UI.Coin.Value;
        UI.Coin.NumJumper(vTempChip, mPlayerHaveChip, 1.0f);
        
        // 如果得獎
        int vTempGet = UI.Get.Value;
        UI.Get.NumJumper(vTempGet, 0, 1.0f);
    }

    /// <summary>
    /// 初始化資料。
    /// </summary>
    void DoInit()
    {
        // The cycle counter is cleared only after rounds with 6 or more bonuses, and this must
        // happen before mBonusCnt is set back to 0 below.
        if (mBonusCnt >= 6)
        {
            mCycle = 0;
            Cycle = 0;
        }
        // 初始化值
        mIsChance = false;
        mIsOpenBox = false;

        mIsLink = false;
        mIsRush = false;
        mIsRushFail = false;
        mIsSeaParadice = false;
        mIsNext = 0;
        mStep = 0;

        mBonusCnt = 0;
        mTotalBonus = 0;

        mGetPrize = 0;
        mGSPrize = 0;

        mJpResult = 0;
        mJpMoney = 0;
        mOpenIdx = -1;

        // 是否顯示BonusArt
        HandleShowBonusArt();
    }

    /// <summary>
    /// 顯示效果，顯示階段不同，會開啟不同的特效
    /// </summary>
    void ShowAnyEffect()
    {
        // Each Show call checks Stage and returns early, so at most the one matching the current
        // stage does any work.
        ShowTwirlEffect();
        ShowLinkEffect();
        ShowResetDelay();
        ShowSeaParadice();
        ShowPipeAnim();
        ShowRushAnim();
        ShowBonusAnim();
        ShowChanceAnim();
        ShowSeaSearch();
    }

    /// <summary>
    /// 設定有關拉霸獎池。
    /// </summary>
    public void SetPrize(byte iKind, ulong iValue)
    {
        // Ignored when ExchengRate is 0 or less, or when RegID is 1. Only kind 6 is handled: the
        // displayed pool counts from its current value to iValue over one second.
        if (ExchengRate <= 0)
            return;
        
        if (RegID == 1)
            return;
        
        switch (iKind)
        {
            case 6:
                mNum_OceanPrize.NumJumper(mNum_OceanPrize.Value, (int)iValue, 1.0f);
                break;
        }
    }

    /// <summary>
    /// 顯示及重置，以增加效能變快。
    /// </summary>
    void ShowResetDelay()
    {
        // In Ocean_RcvBonus this waits mResetDelayTime, then lays out the next board and moves the
        // fish down into it.
        if (Stage != SlotStage.Ocean_RcvBonus)
            return;

        if (mResetDelayTime != -1)
        {
            if (mResetDelayTime > 0)
            {
                mResetDelayTime -= Time.deltaTime;
            }
            else
            {
                HandleBackground();
                mResetDelayTime = -1;

                // 判斷組隊模式或是一般模式
                if (mGameMode == 1)
                {
                    // The first bonus board after entering with mGameMode 1 rebuilds all twenty
                    // fish from mLottery and moves them four steps. Later boards only refill
                    // removed fish.
                    mGameMode = 0;
                    ReStartFish();
                    mMoveCnt = 4;
                }
                else
                {
                    ResetFish();
                }

                // AllFishMove sets Stage to Ocean_RUNNING, and the counter updates to the new
                // bonus count.
                AllFishMove(mMoveCnt);
                mNum_BonusCntArt.Value = mBonusCnt;
                mMoveCnt = 0;
            }
        }
    }

    /// <summary>
    /// 顯示特效時。
    /// </summary>
    void ShowTwirlEffect()
    {
        // Lights all fish, waits until none is still animating, then stops the shaking and, after
        // 0.1 s, shows the result through HandleLink.
        if (Stage != SlotStage.Ocean_TWIRL)
            return;

        AllFishLight();
        if (!CheckAllFishExChange())
            return;

        // 檢查晃動與亮的時間，故畫面會等待後，在顯示鏈結或破碎
        AllFishHideTwirl();
        // Ocean_None with a callback means HandleLink, not the delay handler, chooses the next
        // stage.
        SetDelayByTime(SlotStage.Ocean_None, 0.1f, HandleLink);
    }

    /// <summary>
    /// 處理閃光，每個閃光必須要隔1秒才發光
    /// </summary>
    void HandleLink()
    {
        // Holds the link display for one second in ShowLinkEffect, even when there is no link.
        mLinkDelayTime = 1;

        if (mIsLink)
        {
            AllFishLink();
            ShowSlotLight();
            mAud_Prize[1].Play();
        }

        // Both counters count from the current Get value up to mGetPrize, the running payout total
        // from CheckLink.
        int vGetChip = UI.Get.Value;
        UI.Get.NumJumper(vGetChip, mGetPrize, 1.0f);
        
        // 目前Bonus獎項遊戲版面，左下的部分
        mNum_BonusMoneyArt.NumJumper(vGetChip, mGetPrize, 1.0f);
        Stage = SlotStage.Ocean_LINK;
    }

    /// <summary>
    /// 每個鏈接要顯示的時間。
    /// </summary>
    void ShowLinkEffect()
    {
        // After the one-second hold, either ends the round (IsLast) or returns to Ocean_GOAL so
        // DoBalance tests the next payline number.
        if (Stage != SlotStage.Ocean_LINK)
            return;

        if (mLinkDelayTime != -1)
        {
            if (mLinkDelayTime > 0)
            {
                mLinkDelayTime -= Time.deltaTime;
            }
            else
            {
                mLinkDelayTime = -1;

                // 全部判斷完畢
                if (IsLast)
                {
                    Stage = SlotStage.Ocean_END;
                }
                else
                {
                    Stage = SlotStage.Ocean_GOAL;
                }
            }
        }
    }

    /// <summary>
    /// 顯示拉霸管子動畫，是要從進入狀態到一般狀態 or 衝刺模式狀態。
    /// </summary>
    void ShowPipeAnim()
    {
        // Called once a pipe animation from AllPipePlayAnim has finished. mRecoverStage picks what
        // follows.
        if (Stage != SlotStage.Ocean_Pipe)
            return;

        if (mRecoverStage == SlotStage.Ocean_Rush)
        {
            ShowRushWater();
            Stage = mRecoverStage;
            return;
        }

        if (mRecoverStage == SlotStage.Ocean_ChanceEff)
        {
            HandleChance();
            return;
        }

        // On a failed rush, the mermaid plays her fail clip, after which HideFishGirlAnim hides
        // her and Stage becomes Ocean_END.
        if (mRecoverStage == SlotStage.Ocena_RushFail)
        {
            SetDelayByAnim(SlotStage.Ocean_END, mMermaidAnim, mFishgirl_AnimName[4], HideFishGirlAnim);
            return;
        }

        // After the chance box: hides the box, choose and game-over art, raises the water and then
        // runs HideSeaSearchEff.
        if (mRecoverStage == SlotStage.Ocean_RcvPrize)
        {
            mChoose.transform.localScale = Vector3.zero;
            mGameOver.transform.localScale = Vector3.zero;
            mGetMoneyArtObj.transform.localScale = Vector3.zero;
            mNum_GetMoneyArt.Value = 0;

            ShowRushWater();
            mBox_Panel.transform.localPosition = new Vector3(0, 1200, 0);

            SetDelayByAnim(SlotStage.Ocean_None, mRushWaterAnim, @"OC_Water", HideSeaSearchEff);

            return;
        }

        if (mRecoverStage == SlotStage.Ocean_Paradice)
        {
            mAud_Prize[0].Play();
        }

        // Any other recovery stage hides the rush water, shows normal water and drops the fish
        // four steps, which starts Ocean_RUNNING.
        HideRushWater();
        WaterShow();
        AllFishMove(4);
    }

    /// <summary>
    /// 顯示衝刺動畫。
    /// </summary>
    void ShowRushAnim()
    {
        // Rush sequence in phases. First a 2 s effect, then the mermaid for 5 s, then a pipe
        // animation, a 2 s wait, fish restart with water, and finally a pipe animation back to a
        // normal spin.
        if (Stage != SlotStage.Ocean_Rush)
            return;

        // Rush前置
        if (mRushEffTime != -1)
        {
            // Phase 1: the rush effect counts down and returns early each frame until it ends.
            if (mRushEffTime > 0)
            {
                mRushEffTime -= Time.deltaTime;
            }
            else
            {
                mRushEffTime = -1;
                mEffectRushObj.SetActive(false);
                mEffectMermaidObj.SetActive(true);
                // 調整人魚座標
                float vMerZ = mEffectMermaidObj.transform.localPosition.z;
                mEffectMermaidObj.transform.localPosition = new Vector3(310, -66, vMerZ);
                mMermaidAnim.Play(mFishgirl_AnimName[0]);
                mMermaidAnim.CrossFadeQueued(mFishgirl_AnimName[7], 2, QueueMode.CompleteOthers);
                mStep = 1;
                mResetDelayTime2 = 5;
            }
            return;
        }

        // Once fewer than 2 of the 5 mermaid seconds remain, all five pipes switch to a looping
        // animation, once only, guarded by mStep.
        if (mResetDelayTime2 < 2 && mStep == 1)
        {
            // 切換自身(單一管)動畫
            for (int i = 0; i < 5; i++)
            {
                mSlotPipeAnim[i][@"OC_GoodPipe"].wrapMode = WrapMode.PingPong;
                mSlotPipeAnim[i].Play(@"OC_GoodPipe");
                mStep = 2;
            }
        }

        // Rush後，又移回去變正常的。
        if (mResetDelayTime2 != -1)
        {
            // When the mermaid timer ends, a failed rush plays the fail clip and pipe take.
            // Otherwise the success pipe animation plays and comes back to Ocean_Rush through
            // ShowPipeAnim.
            if (mResetDelayTime2 > 0)
            {
                mResetDelayTime2 -= Time.deltaTime;
            }
            else
            {
                mResetDelayTime2 = -1;

                // mIsRushFail is cleared here so DoEnd does not start the fail sequence again when
                // it reaches Ocean_END.
                if (mIsRushFail)
                {
                    mIsRushFail = false;
                    float vMerZ = mEffectMermaidObj.transform.localPosition.z;
                    mEffectMermaidObj.transform.localPosition = new Vector3(209, -66, vMerZ);
                    mMermaidAnim.Play(mFishgirl_AnimName[4]);
                    AllPipePlayAnim(SlotStage.Ocena_RushFail, @"Take 002");
                    mAud_Prize[10].Play();
                }
                else
                {
                    // Passing Stage (Ocean_Rush) as the recovery stage makes ShowPipeAnim raise
                    // the rush water and return here.
                    AllPipePlayAnim(Stage, @"OC_GoodPipe");
                }

                mStep = 3;
            }
        }

        // 設定將無料魚全部移除並隔0.3秒後再回來
        else if (mResetDelayTime != -1)
        {
            // This phase starts only after mResetDelayTime2 is back to -1, so it uses the 2 s set
            // by HandleRush as a second wait.
            if (mResetDelayTime > 0)
            {
                mResetDelayTime -= Time.deltaTime;
            }
            else
            {
                mResetDelayTime = -1;
                ReStartFish();

                mRushWaterAnim.Play(@"OC_Water2");
                mStep = 4;
            }
        }
        else if (!mRushWaterAnim.IsPlaying(@"OC_Water2"))
        {
            // 調整人魚座標
            float vMerZ = mEffectMermaidObj.transform.localPosition.z;
            mEffectMermaidObj.transform.localPosition = new Vector3(209, -66, vMerZ);

            // Integer Random.Range excludes the upper bound, so this picks clip 1 or 2, the two
            // set to loop back and forth.
            int vRandom = UnityEngine.Random.Range(1, 3);
            mMermaidAnim.Play(mFishgirl_AnimName[vRandom]);
            mResetDelayTime = 0.3f;

            // Ocean_RcvBonus is not a special case in ShowPipeAnim, so after this animation the
            // default branch drops the fish into the new board.
            AllPipePlayAnim(SlotStage.Ocean_RcvBonus, @"OC_GoodPipe");
            mStep = 5;
        }
    }

    /// <summary>
    /// 顯示Bonus獎項遊戲動畫。
    /// </summary>
    void ShowBonusAnim()
    {
        // After the bonus effect time runs out, hides the multiplier markers. Offline it makes a
        // random next board locally; online it requests the next board from the server.
        if (Stage != SlotStage.OCean_BonusEff)
            return;

        // HandleBonusEff sets a time only for counts 5, 15 and 25. Otherwise the value is still -1
        // from the last run, so this continues on the next frame.
        if (mBonusEffTime > 0)
        {
            mBonusEffTime -= Time.deltaTime;
        }
        else
        {
            mBonusEffTime = -1;
            mBonusX2.SetActive(false);
            mBonusX3.SetActive(false);
            mBonusX5.SetActive(false);
            mEffectBonusObj.SetActive(false);

            // 策略更動，封包不自動續轉
            // ==============================
            if (IsOffLine)
            {
                // 自行創造Bonus碼
                for (int i = 0; i < 5; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        // Integer Random.Range(1, 10) gives kinds 1 to 9. Twenty are appended,
                        // four per column, behind the current entries.
                        int vRandomNo = UnityEngine.Random.Range(1, 10);
                        mLottery[i].Add((byte)vRandomNo);
                    }
                }
                ResetFish();
                ClearLinkFishKind();
                mResetDelayTime = 0.5f;
                Stage = SlotStage.Ocean_RcvBonus;
            }
            else
            {
                // Stage must be Ocean_END first, because Send_Stopdown returns without sending in
                // any other stage.
                Stage = SlotStage.Ocean_END;
                Send_Stopdown();
            }
            // ==============================
        }
    }

    /// <summary>
    /// 顯示為Chance時。
    /// </summary>
    void ShowChanceAnim()
    {
        // Holds the chance effect for mChanceEffTime (3.5 s from HandleChance), then hides it.
        if (Stage != SlotStage.Ocean_ChanceEff)
            return;

        if (mChanceEffTime > 0)
        {
            mChanceEffTime -= Time.deltaTime;
        }
        else
        {
            HideChance();
        }
    }

    /// <summary>
    /// 顯示或隱藏所有魚。
    /// </summary>
    void ShowSeaSearch()
    {
        // After the 0.5 s set by HideChance, brings the five boxes on screen, closed, and waits
        // for the player's choice.
        if (Stage != SlotStage.Ocean_ChanceEnd)
            return;

        if (mChanceEffTime > 0)
        {
            mChanceEffTime -= Time.deltaTime;
        }
        else
        {
            mChanceEffTime = -1;

            // 將箱子顯示，至該位置
            mBox_Panel.transform.localPosition = new Vector3(0, 0, 0);
            for (int i = 0; i < 5; i++)
            {
                string vPath = "Panel_OceanSlot/SlotContainer/Box0" + (i + 1);
                mBoxAnim[i].Pause();
                // Every box is reset to the closed empty-box sprite, so the outcome is shown only
                // after the server answers.
                mBoxSprite[i].atlas = mEmptyBox;
                mBoxSprite[i].spriteName = "database_00h";

                vPath = "Panel_OceanSlot/SlotContainer/GoldBox/Box0" + (i + 1);
                UIButton vPicked = mUI.FindChild(vPath).GetComponent<UIButton>();
                // The button's normal sprite is reset too, so a box chosen in an earlier round
                // does not keep its opened look.
                vPicked.normalSprite = "database_00h";
            }

            HideRushWater();
            mChoose.transform.localScale = Vector3.one;

            // 如果是自動轉，開始自動開箱倒數
            if (IsAuto)
                SetAutoOpenBox();

            // Box_Click and AutoOpenBox only act in this stage.
            Stage = SlotStage.Ocean_WaitChoose;
        }
    }

    /// <summary>
    /// 顯示樂園時。
    /// </summary>
    void ShowSeaParadice()
    {
        // Paradise sequence: 0.4 s wait, then the sea effect for 3 s, then the mermaid's paradise
        // clip, after which FinishParadice continues the spin.
        if (Stage != SlotStage.Ocean_Paradice)
            return;

        if (mResetDelayTime != -1)
        {
            if (mResetDelayTime > 0)
            {
                mResetDelayTime -= Time.deltaTime;
            }
            else
            {
                // The early return keeps the second timer from starting its countdown in the same
                // frame.
                mEffectSeaObj.SetActive(true);
                mResetDelayTime = -1;
                mResetDelayTime2 = 3.0f;
                return;
            }
        }

        if (mResetDelayTime2 != -1)
        {
            if (mResetDelayTime2 > 0)
            {
                mResetDelayTime2 -= Time.deltaTime;
            }
            else
            {
                mResetDelayTime2 = -1;
                mEffectMermaidObj.SetActive(true);
                // 調整人魚座標
                float vMerZ = mEffectMermaidObj.transform.localPosition.z;
                mEffectMermaidObj.transform.localPosition = new Vector3(70, 10, vMerZ);
                mMermaidAnim.Play(mFishgirl_AnimName[6]);
                // Ocean_None is replaced right away: FinishParadice sets a new delay, and
                // HandleDelayByAnim then moves Stage to that delay's mNextStage (Ocean_Pipe).
                SetDelayByAnim(SlotStage.Ocean_None, mMermaidAnim, mFishgirl_AnimName[6], FinishParadice);
            }
        }
    }

    /// <summary>
    /// Clears paradise visuals, rebuilds all fish from mLottery, resets the background and plays
    /// the pipe animation that leads into the spin movement.
    /// </summary>
    void FinishParadice()
    {
        mEffectMermaidObj.SetActive(false);
        mEffectSeaObj.SetActive(false);
        ReStartFish();
        HandleBackground();
        // The current Stage becomes mRecoverStage. Since neither Ocean_WaitStart nor
        // Ocean_DelayByAnim is a special case, ShowPipeAnim drops the fish.
        AllPipePlayAnim(Stage, @"OC_GoodPipe");
    }

    // 樂園處理
    void HandleSeaParadice()
    {
        // 機率是二十分之一
        int vParadice = 0;
        // Paradise can happen only when the server sends 1. Then Random.Range(1, 21) gives 1 to
        // 20, and only 1 triggers, a 1 in 20 chance.
        if (mSeaParadice == 1)
            vParadice = UnityEngine.Random.Range(1, 21);

        // Cleared so ShowSeaParadice does not act on a leftover timer. The paradise branch sets
        // its own value.
        mResetDelayTime = -1;
        // 這裏要求將扳機刷新並連結到最後到樂園
        if (vParadice == 1)
        {
            // All fish shrink to zero, whether or not they were removed, for the paradise effect.
            AllFishScale(false);
            mIsSeaParadice = true; // 樂園階段的判斷
            mResetDelayTime = 0.4f;
            mAud_Prize[7].Play();
            mSlotBGMesh.material.mainTexture = mBackgroundTex[3];
            SetBgAudios(1);
            Stage = SlotStage.Ocean_Paradice;
        }
        else
        {
            // Without paradise the spin goes straight to fish restart and the pipe animation.
            FinishParadice();
        }
    }

    /// <summary>
    /// 處理Chance時。
    /// </summary>
    void HandleChance()
    {
        // The flag is cleared here so a later DoEnd does not take the chance path again.
        mIsChance = false;
        HideBonusArt();
        ShowRushWater();

        mEffectChanceObj.SetActive(true);

        // 更新Chance時獎池
        mNum_GetMoneyArt.Value = mGSPrize;
        TweenScale.Begin(mGetMoneyArtObj, 0.5f, new Vector3(0.65f, 0.65f, 0.65f));

        mChanceEffTime = 3.5f;
        mAud_Prize[3].Play();

        // 如果衝刺才有的
        if (mIsRush)
        {
            // During a rush the mermaid first plays her exit, after the effect time, and
            // HandleChanceRushOver then resumes at Ocean_ChanceEff.
            SetDelayByTime(SlotStage.Ocean_None, mChanceEffTime, HandleChanceRushOver);
        }
        else
        {
            Stage = SlotStage.Ocean_ChanceEff;
        }
    }

    /// <summary>
    /// 隱藏Chance。
    /// </summary>
    void HideChance()
    {
        // Switches to the jackpot background only when the server result was 4 and the chance flag
        // is already cleared, which HandleChance ensures.
        ShowJPBackground();
        mRushWaterAnim.Play(@"OC_Water2");
        mEffectChanceObj.SetActive(false);
        mGetMoneyArtObj.transform.localScale = new Vector3(0, 0, 0);

        // 更新下次轉換時間
        mChanceEffTime = 0.5f;
        Stage = SlotStage.Ocean_ChanceEnd;
    }
    #endregion object function

    #region action function
    // ---------------------------------------------------------------
    /// <summary>
    /// 重置所有魚。
    /// </summary>
    void ResetFish()
    {
        // Runs ResetLineFish on each of the five columns, so mMoveCnt ends as the largest gap in
        // any column.
        for (int i = 0; i < 5; i++)
        {
            ResetLineFish(i);
        }
    }

    /// <summary>
    /// 重置每線拉霸機的魚。
    /// </summary>
    /// <param name="vLineNo"></param>
    void ResetLineFish(int vLineNo)
    {
        // Compacts one column: surviving fish keep their info and move to the lowest indexes,
        // removed fish get new info placed above, and all four take kinds from the column's
        // mLottery list.
        List<rFishInfo> vInfos = new List<rFishInfo>();
        int vLotteryIndex = 0;
        
        // 蒐集沒有被刪除一圈的資料
        int vBeginIndex = vLineNo * 4;
        for (int i = vBeginIndex; i < vBeginIndex + 4; i++)
        {
            // Entries for removed fish are deleted from mLottery. The index is stepped back so the
            // next entry, which slides into the freed slot, is checked at the same position.
            if (!mFish[i].IsRemove)
            {
                vInfos.Add(mFish[i].Info);
            }
            else
            {
                mFish[i].IsRemove = false;
                mLottery[vLineNo].RemoveAt(vLotteryIndex);
                vLotteryIndex--;
            }
            vLotteryIndex++;
        }

        // A column with no removed fish is left unchanged.
        if (vInfos.Count == 4)
        {
            vInfos.Clear();
            return;
        }
        
        // 將移除剩餘魚數淨空並記錄最大空缺格
        // 承接上，再由從新把魚從前往後放回末端
        int vRemoveCnt = 4 - vInfos.Count;
        // For example, removing fish 5 and 6 from column 1 keeps fish 4 and 7 as the new 4 and 5,
        // places new fish at 6 and 7, and sets vRemoveCnt to 2.
        if (vRemoveCnt > mMoveCnt)
            mMoveCnt = vRemoveCnt;

        int vFishKindIndex = 0;
        int vCnt = 0;
        for (int i = vBeginIndex; i < vBeginIndex + 4; i++)
        {
            rFishInfo vInfo = new rFishInfo();
            if (vInfos.Count > 0)
            {
                vInfo = vInfos[0];
                vInfos.RemoveAt(0);
            }
            else
            {
                float vX = mFish[i].mLocPosition.x;
                float vY = mFish[i].mLocPosition.y;
                float vZ = mFish[i].mLocPosition.z;
                // New fish start at Y = 300, 450, 600 and so on, stacked by arrival order so they
                // travel in behind the survivors.
                vY = 300 + 150 * vCnt;
                vInfo.LocPosition = new Vector3(vX, vY, vZ);
                vCnt++;
            }

            // Requires the column list to hold at least four entries after removal. Appended bonus
            // entries fill the slots of removed fish in order.
            vInfo.FishKind = mLottery[vLineNo][vFishKindIndex];
            vInfo.Action = (ushort)0;
            mFish[i].Info = vInfo;
            vFishKindIndex++;
        }
        vInfos.Clear();
    }

    /// <summary>
    /// 重新啟動。
    /// </summary>
    void ReStartFish()
    {
        // Restarts fish in column-major order with the kinds from mLottery. It stops at twenty
        // fish even if the lists hold more entries.
        int vCnt = 0;
        for (int i = 0; i < 5; i++)
        {
            for (int j = 0; j < mLottery[i].Count; j++)
            {
                if (vCnt >= 20)
                    return;

                mFish[vCnt].ReStart(mLottery[i][j]);
                vCnt++;
            }
        }
    }
    void OnClick()
    {

    }

    /// <summary>
    /// 物件銷毀時釋放資源。
    /// </summary>
    void OnDestroy()
    {
        // Releases each fish component first, then drops references so loaded assets and lists can
        // be collected.
        for (int i = 0; i < 20; i++)
        {
            mFish[i].Free();
            mFish[i] = null;
        }

        for (int i = 0; i < 10; i++)
        {
            for (int j = 0; j < 2; j++)
            {
                mFish_Atlas[i, j] = null;
            }
        }

        mTwirl_Atlas = null;
        mPanelWaterObj = null;
        mPanelFishObj = null;
        mSlotBGMesh = null;
        mSlotMesh = null;

        for (int i = 0; i < mSlotPipeMesh.Length; i++)
            mSlotPipeMesh[i] = null;

        for (int i = 0; i < mSlotWaterMesh.Length; i++)
            mSlotWaterMesh[i] = null;

        for (int i = 0; i < mSlotBubbleMesh.Length; i++)
            mSlotBubbleMesh[i] = null;

        for (int i = 0; i < mSlotMat.Length; i++)
            mSlotMat[i] = null;

        for (int i = 0; i < mFishObj.Length; i++)
            mFishObj[i] = null;

        mSlotBGMat = null;
        mSlotPipeMat = null;
        mSlotWaterMat = null;
        mSlotBubbleMat = null;

        for (int i = 0; i < mBackgroundTex.Length; i++)
            mBackgroundTex[i] = null;

        for (int i = 0; i < 18; i++)
            mPanel_BetNum[i] = null;

        mWord_Number = null;
        mNum_OceanPrize = null;

        for (int i = 0; i < mSlotPipeAnim.Length; i++)
            mSlotPipeAnim[i] = null;

        mRushWaterAnim = null;
        mRushWaterMesh = null;
        mRushWaterMat = null;
        mWaterBoneObj = null;
        mWaterMeshObj = null;
        mRushWaterObj = null;
        mNum_GetMoneyArt = null;
        mGetMoneyArtObj = null;
        mNum_BonusCntArt = null;
        mBonusCntArtObj = null;
        mNum_BonusMoneyArt = null;
        mBonusMoneyArtObj = null;

        for (int i = 0; i < mBoxAnim.Length; i++)
            mBoxAnim[i] = null;

        for (int i = 0; i < mBoxSprite.Length; i++)
            mBoxSprite[i] = null;

        mBox_Panel = null;
        mEmptyBox = null;
        mGoldBox = null;
        mMermaidAnim = null;
        mEffectMermaidObj = null;
        mDelayAnim = null;
        mChoose = null;
        mGameOver = null;
        mBonusX2 = null;
        mBonusX3 = null;
        mBonusX5 = null;
        mEffectRushObj = null;
        mEffectBonusObj = null;
        mEffectChanceObj = null;
        mEffectSeaObj = null;

        Free_Audios();

        for (int i = 0; i < mTime_Num.Length; i++)
            mTime_Num[i] = null;

        mTime_Obj = null;

        mBonus.Clear();
        mBonus.TrimExcess();
        mBonus = null;

        for (int i = 0; i < mLottery.Count; i++)
        {
            mLottery[i].Clear();
            mLottery[i].TrimExcess();
            mLottery[i] = null;
        }
        mLottery.Clear();
        mLottery.TrimExcess();
        mLottery = null;

        mPrizeList.Clear();
        mPrizeList.TrimExcess();
        mPrizeList = null;

        mAutoArt = null;
    }

    /// <summary>
    /// 釋放音效。
    /// </summary>
    void Free_Audios()
    {
        // Frees every TAudio created by InitAudio, in all three groups.
        for (int i = 0; i < mAud_Background.Length; i++)
            mAud_Background[i].Free();

        for (int i = 0; i < mAud_Button.Length; i++)
            mAud_Button[i].Free();

        for (int i = 0; i < mAud_Prize.Length; i++)
            mAud_Prize[i].Free();
    }

    /// <summary>
    /// 按下拉霸按鈕(1:開始 2:最大押注 3:單一押注)。
    /// </summary>
    void Button_Click(object vObject)
    {
        // The boxed byte comes from the OnUIClick registration in InitSlot. Button presses are
        // ignored while auto mode is on.
        byte vIndex = (byte)vObject;

        if (IsAuto)
            return;

        switch (vIndex)
        {
            case 1:
                mAud_Button[1].Play();
                DoStartup();
                break;
            case 2:
                if (!CheckCanBet())
                    return;

                mAud_Button[2].Play();
                DoBet((byte)2);
                break;
            case 3:
                if (!CheckCanBet())
                    return;

                mAud_Button[3].Play();
                DoBet((byte)1);
                break;
        }
    }

    /// <summary>
    /// 按下箱子。
    /// </summary>
    void Box_Click(object vObject)
    {
        // Only one box can be opened per chance round, and only while the boxes are waiting for a
        // choice.
        if (Stage != SlotStage.Ocean_WaitChoose)
            return;

        if (mIsOpenBox)
            return;

        byte vIndex = (byte)vObject;
        // Converts 1 to 5 into 0 to 4. A byte 0 would wrap to 255 and be rejected by the range
        // check.
        vIndex--;
        if (vIndex > 4)
            return;

        mIsOpenBox = true;
        mOpenIdx = vIndex;
        Send_OpenBox();
        Stage = SlotStage.Ocean_WaitPrize;
        mTime_Obj.SetActive(false);
    }

    public void DebugShowChance()
    {
    }
    public void DebugEndJp()
    {
    }

    public void DebugShowRush(bool vIsSuccess)
    {
    }

    public void DebugHideBox()
    {
    }
    public void DebugSeaParadice()
    {
    }
    public void DebugHandleBonusEff(int vIndex)
    {
    }

    /// <summary>
    /// 設定當時間倒數讓魚不選擇Chance時自動選自己。
    /// </summary>
    void SetAutoOpenBox()
    {
        // Starts a 10-second countdown showing "1" and "0" as two sprites. AutoOpenBox counts down
        // from here.
        mAutoOpenDelay = 10;
        mCalcSecond = 0;
        mTime_Obj.SetActive(true);
        mTime_Num[0].gameObject.SetActive(true);
        mTime_Num[0].spriteName = "bonus_NO_1";
        mTime_Num[1].spriteName = "bonus_NO_0";
        mTime_Num[0].transform.localPosition = new Vector3(-50, 0, 0);
        mTime_Num[1].transform.localPosition = new Vector3(30, 0, 0);
    }

    /// <summary>
    /// 自動開啟寶箱(倒數10秒)
    /// </summary>
    void AutoOpenBox()
    {
        // Adds real frame time until more than one second has built up, then starts one countdown
        // step. The -1 check stops new steps once the timer has run out.
        if (Stage != SlotStage.Ocean_WaitChoose)
            return;

        if (!IsAuto)
            return;

        if (mIsOpenBox)
            return;

        if (mAutoOpenDelay != -1)
        {
            // Because mCalcSecond is reset inside the coroutine, at most one step starts per
            // second, apart from the brief window before it runs.
            if (mCalcSecond <= 1)
            {
                mCalcSecond += RealTick;
            }
            else
            {
                if (mAutoOpenDelay != -1)
                    StartCoroutine(DoTimeReciprocalEffect());
            }
        }
    }

    /// <summary>
    /// 讀取倒數。
    /// </summary>
    /// <returns></returns>
    IEnumerator DoTimeReciprocalEffect()
    {
        // Subtracts the whole seconds built up, usually 1. For example, 10 becomes 9 after about
        // one second.
        mAutoOpenDelay -= (int)mCalcSecond;

        // Two digits are shown while 10 or more remain. Below that the tens sprite is hidden and
        // the ones sprite is centred.
        if (mAutoOpenDelay >= 10)
        {
            mTime_Num[0].spriteName = "bonus_NO_" + Mathf.FloorToInt(mAutoOpenDelay/10);
            mTime_Num[1].spriteName = "bonus_NO_" + Mathf.FloorToInt(mAutoOpenDelay%10);
        }
        else
        {
            if (mTime_Num[0].gameObject.activeSelf)
            {
                mTime_Num[0].gameObject.SetActive(false);
                mTime_Num[1].transform.localPosition = Vector3.zero;
            }

            mTime_Num[1].spriteName = "bonus_NO_" + Mathf.FloorToInt(mAutoOpenDelay%10);
        }

        mCalcSecond = 0;

        // Reaching zero sets -1 before the yields below, so AutoOpenBox cannot start a second
        // opening coroutine during the pulse.
        if (mAutoOpenDelay <= 0)
            mAutoOpenDelay = -1;

        // For the last three seconds, and at the end (-1), the timer pulses up to scale 3 and back
        // to 0.7 over 0.4 s.
        if (mAutoOpenDelay <= 3)
        {
            TweenScale.Begin(mTime_Obj, 0.2f, new Vector3(3.0f, 3.0f, 3.0f));
            yield return new WaitForSeconds(0.2f);
            TweenScale.Begin(mTime_Obj, 0.2f, new Vector3(0.7f, 0.7f, 0.7f));
            yield return new WaitForSeconds(0.2f);
        }

        if (mAutoOpenDelay == -1)
        {
            // 初始化
            mAutoOpenDelay = -1;
            mCalcSecond = 0;
            mTime_Obj.SetActive(false);

            // Sends the open request and picks a random box from 0 to 4, so Rcv_OCJPPrize has an
            // index when the reply arrives.
            Send_OpenBox();
            mOpenIdx = UnityEngine.Random.Range(0, 5);
            mIsOpenBox = true;
            Stage = SlotStage.Ocean_WaitPrize;
        }
    }

    /// <summary>
    /// 設定是否開啟自動跳動。
    /// </summary>
    protected override void SetIsAuto(bool vIsAuto)
    {
        // Updates the auto button sprites and art to match the new mode, then hides or starts the
        // box countdown if the boxes are waiting.
        base.SetIsAuto(vIsAuto);
        UIButton vAuto = mUI.FindChild(@"Panel_OceanSlot/InfoContainer/Button_Auto").GetComponent<UIButton>();

        if (!vIsAuto)
        {
            vAuto.normalSprite = "auto_b01";
            vAuto.hoverSprite = "autoHover_b01";
            mAutoArt.SetActive(false);
            if (Stage == SlotStage.Ocean_WaitChoose)
                mTime_Obj.SetActive(false);
        }
        else
        {
            vAuto.normalSprite = "auto_b02";
            vAuto.hoverSprite = vAuto.normalSprite;
            mAutoArt.SetActive(true);
            // The 1.5 s delay is used by DoAutoRun before its next automatic start.
            mAutoStartDelay = 1.5f;
            Button_Click((byte)1);

            if (Stage == SlotStage.Ocean_WaitChoose && !mIsOpenBox)
                SetAutoOpenBox();
        }
    }

    /// <summary>
    /// 設定顯示的房間號數(現規劃與TableID資料一致)。
    /// </summary>
    protected override void SetRegID(ushort vRegID)
    {
        base.SetRegID(vRegID);

        if (UI.RegID != null)
            UI.RegID.Value = vRegID;
    }

    /// <summary>
    /// 設定機號碼。
    /// </summary>
    protected override void SetTableID(ushort vTableID)
    {
        base.SetTableID(vTableID);

        if (UI.TableID != null)
            UI.TableID.Value = vTableID;
    }
    
    /// <summary>
    /// 設定遊戲次數。
    /// </summary>
    protected override void SetCycle(int vCycle)
    {
        base.SetCycle(vCycle);

        if (UI.Cycle != null)
            UI.Cycle.Value = vCycle;
    }
    
    /// <summary>
    /// 設定完成拉霸遊戲的次數。
    /// </summary>
    protected override void SetTotalCycle(int vTotalCycle)
    {
        base.SetTotalCycle(vTotalCycle);

        if (UI.TotalCycle != null)
            UI.TotalCycle.Value = vTotalCycle;
    }

    #endregion action function

    #region all fish function
    // ---------------------------------------------------------------
    /// <summary>
    /// 查核是否轉換FishKind。
    /// </summary>
    /// <returns></returns>
    bool CheckAllFishExChange()
    {
        // True only when none of the twenty fish is still playing its swap animation.
        for (int i = 0; i < 20; i++)
        {
            if (mFish[i].IsPlaying)
                return false;
        }

        return true;
    }

    /// <summary>
    /// 魚向下移動vCount格。
    /// </summary>
    void AllFishMove(int vCount)
    {
        // Shows the fish panel, moves every fish down vCount steps, and puts the machine in
        // Ocean_RUNNING for DoRunning to watch.
        PanelFishShow();
        for (int i = 0; i < 20; i++)
        {
            mFish[i].MoveDown(vCount);
        }

        Stage = SlotStage.Ocean_RUNNING;
    }

    /// <summary>
    /// Moves all fish by speed and distance, without changing Stage. ShowRushWater uses it to push
    /// fish during the water rise.
    /// </summary>
    void AllFishMove(float vSpeed, float vMovY)
    {
        for (int i = 0; i < 20; i++)
        {
            mFish[i].MoveDown(vSpeed, vMovY);
        }
    }

    /// <summary>
    /// 關聯魚。
    /// </summary>
    void AllFishLink()
    {
        for (int i = 0; i < 20; i++)
        {
            mFish[i].DoLink();
        }
    }

    /// <summary>
    /// 魚idle。
    /// </summary>
    void AllFishIdle()
    {
        for (int i = 0; i < 20; i++)
        {
            mFish[i].DoIdle();
        }
    }

    /// <summary>
    /// 所有魚回到正常狀態。
    /// </summary>
    void AllFishBack()
    {
        for (int i = 0; i < 20; i++)
        {
            mFish[i].DoBack();
        }
    }

    /// <summary>
    /// 顯示魚燈光。
    /// </summary>
    void AllFishLight()
    {
        for (int i = 0; i < 20; i++)
        {
            mFish[i].ShowLight();
        }
    }

    /// <summary>
    /// 隱藏魚左右晃動。
    /// </summary>
    void AllFishHideTwirl()
    {
        for (int i = 0; i < 20; i++)
        {
            mFish[i].HideTwirl();
        }
    }

    /// <summary>
    /// 全部魚為黑暗模式。
    /// </summary>
    void AllFishDark()
    {
        for (int i = 0; i < 20; i++)
        {
            mFish[i].ShowDark();
        }
    }

    /// <summary>
    /// 全部魚縮小
    /// </summary>
    void AllFishScale(bool vIsCheck = true)
    {
        // By default only removed fish shrink, which hides the cleared cells before ResetFish.
        // With false, every fish shrinks.
        for (int i = 0; i < 20; i++)
        {
            // 循環內加入判斷，才會有東西
            if (vIsCheck)
            {
                if (mFish[i].IsRemove)
                    mFish[i].Scale(0.0f);
            }
            else
                mFish[i].Scale(0.0f);
        }
    }

    void AllFishShowBack()
    {
        for (int i = 0; i < 20; i++)
        {
            mFish[i].ShowBack();
        }
    }

    /// <summary>
    /// 顯示拉霸水管閃亮動畫。
    /// </summary>
    void AllPipePlayAnim(SlotStage vRecoverStage, string vAnimName)
    {
        // Plays one clip once on all five pipes, then waits on pipe 0's clip. When it ends, Stage
        // becomes Ocean_Pipe and ShowPipeAnim reads vRecoverStage.
        for (int i = 0; i < 5; i++)
        {
            mSlotPipeAnim[i][vAnimName].wrapMode = WrapMode.Once;
            mSlotPipeAnim[i].Play(vAnimName);
        }
        // Must be set before the delay so ShowPipeAnim sees the right recovery stage.
        mRecoverStage = vRecoverStage;
        SetDelayByAnim(SlotStage.Ocean_Pipe, mSlotPipeAnim[0], vAnimName, null);
    }
    #endregion all fish function

    #region control function
    // ---------------------------------------------------------------
    /// <summary>
    /// 建立初始值。
    /// </summary>
    protected override void Init()
    {
        // The auto art sits under the panel whose name is the UI name with "UI" replaced by
        // "Panel".
        StartCoroutine(LoadAutoArt(mUI.UIName.Replace("UI", "Panel") + "/InfoContainer/Button_Auto", "Effect_Auto"));
    }
    #endregion control function

    #region receive function
    /// <summary>
    /// 初始化最後紀錄得到資訊。
    /// </summary>
    public override void DoInto(object vValue = null)
    {
        // Reads the re-entry state in fixed order: bonus count, game mode, multiplier, cycle,
        // prize pool, bonus boards when in mode 1, then last win, total cycles and current cycle.
        ByteArrayBuffer vBufferData = (ByteArrayBuffer)vValue;

        ushort vBonus = vBufferData.ReadUShort();
        mGameMode = vBufferData.ReadByte();

        mBetMultiple = vBufferData.ReadByte();
        mCycle = vBufferData.ReadUShort();

        // With no active bet, 1 is kept as the previous multiplier so a later repeat bet has a
        // value.
        if (mBetMultiple == 0)
        {
            mBeforeBet = 1;
        }
        
        // 更新獎池
        SetPrize(6, GameInfo.JPMgr.OceanPrize);
        UI.Coin.Value = mPlayerHaveChip;
        LuckHp = GameInfo.RoleMgr.LuckHP;

        mTotalBonus = vBufferData.ReadShort();
        // Mode 1 stores mTotalBonus boards of 20 bytes each in mBonus. In every other mode no
        // boards are read, so the int fields below start right after the count.
        switch (mGameMode)
        {
            case 1:
                // 顯示目前已經開始的獎項遊戲
                for (int i = 0; i < mTotalBonus; i++)
                {
                    rOCBonus vTempOCBonus = new rOCBonus(20);
                    for (int j = 0; j < 20; j++)
                    {
                        byte vInput = vBufferData.ReadByte();
                        vTempOCBonus.Lottery[j] = vInput;
                    }
                    mBonus.Add(vTempOCBonus);
                }

                mBonusCnt = (byte)vBonus;
                Stage = SlotStage.Ocean_IDLE;
                SetBetNum();
                SetSlotLight();

                break;
            default:
                Stage = SlotStage.Ocean_IDLE;
                break;
        }

        // 顯示上次金幣
        int vGetMoney = vBufferData.ReadInt();
        // A positive last win is shown in Get and seeds both running prize totals.
        if (vGetMoney > 0)
        {
            mGetPrize = vGetMoney;
            mGSPrize = vGetMoney;
            UI.Get.Value = mGetPrize;
        }

        // 設定進來時遊戲總次數
        TotalCycle = vBufferData.ReadInt();

        // 設定進來時遊戲目前次數
        Cycle = vBufferData.ReadInt();
    }

    /// <summary>
    /// 取得初始值的部分整理為字串
    /// </summary>
    /// <returns></returns>
    public string GetDoInto()
    {
        // Text summary of the values read by DoInto, for logging or display.
        string vString = string.Empty;
        vString = string.Format("BonusCnt : {0} GameMode : {1} BetMultiple : {2} Cycle : {3}",
                                mBonusCnt.ToString(), mGameMode.ToString(), mBetMultiple.ToString(), mCycle.ToString());
        return vString;
    }

    /// <summary>
    /// 檢查是否有押注記錄。
    /// </summary>
    /// <returns></returns>
    bool CheckBetRecord()
    {
        // False only when no multiplier has ever been set, current or previous.
        if (mBetMultiple == 0 && mBeforeBet == 0)
            return false;

        return true;
    }
    /// <summary>
    /// 執行自動轉抑制。
    /// </summary>
    public override void DoAutoRun()
    {
        if (!CheckCanAutoRun())
            return;

        // Counts the start delay down with frame time while it is 0 or more. Once it drops below
        // 0, it sets -1 and starts a spin. A value already at -1 starts a spin on the first IDLE
        // frame.
        if (mAutoStartDelay >= 0)
        {
            mAutoStartDelay -= Time.deltaTime;
        }
        else
        {
            mAutoStartDelay = -1;
            DoStartup();
        }
    }
    /// <summary>
    /// 執行重的資料清除。
    /// </summary>
    public override void DoReset()
    {
        
    }

    /// <summary>
    ///  執行開獎得到資訊。
    /// </summary>
    public override void DoOpenLottery(object vValue = null)
    {
    }
    /// <summary>
    /// 執行記錄得到資訊。
    /// </summary>
    public override void DoRecord(object vValue = null)
    {
        // Records a win only for a box jackpot (mJpResult 1) or a round with at least 6 bonuses.
        if (mJpResult == 0  && mBonusCnt < 6)
            return;

        int vMoney = (int)vValue;
        string vTime = System.String.Empty;
        string vRegTable = System.String.Empty;
        string vKey = System.String.Empty;
        string vValue1 = System.String.Empty;

        // 月 日 時 分
        vTime = GameInfo.GameMgr.ServerTime.Month.ToString("00") + "/" +
                GameInfo.GameMgr.ServerTime.Day.ToString("00") + " " +
                GameInfo.GameMgr.ServerTime.Hour.ToString("00") + ":" +
                GameInfo.GameMgr.ServerTime.Minute.ToString("00");
        vValue1 = vMoney.ToString();

        // vRegTable
        vRegTable = (RegID).ToString("00") + "-" + (TableID).ToString("000");

        // vKey
        if (mJpResult == 1)
            vKey = Const_Common.GetDataString(50107);
        else
            vKey = "Bonus＊" + mBonusCnt.ToString();

        // At 1000 entries, every record shifts one place toward the front and the new one goes
        // into the last slot, so the oldest is dropped.
        if (mPrizeList.Count >= 1000)
        {
            for (int i = 0; i < mPrizeList.Count; i++)
            {
                if (i != mPrizeList.Count - 1)
                    mPrizeList[i] = mPrizeList[i + 1];
                else
                    mPrizeList[i] = new rSlotPrizeRecord(vTime, vRegTable, vKey, vValue1);
            }
        }
        else
        {
            mPrizeList.Add(new rSlotPrizeRecord(vTime, vRegTable, vKey, vValue1));
        }

        SavePrizeRecord();
    }
    /// <summary>
    /// 執行押注。
    /// </summary>
    public override void DoBet(object vValue = null)
    {
        // Modes: 1 steps the multiplier up, 2 sets it to 10, 3 repeats the current or previous
        // one, 4 clears it. Modes 1 and 2 need enough chips for multiplier * 9, otherwise they
        // open the exchange through DoRate.
        byte vByte = (byte)vValue;
        byte vBetTemp = 0;

        switch (vByte)
        {
            case 1:
                // Stepping wraps around: 10 plus 1 gives 11, which becomes 1.
                vBetTemp = (byte)(mBetMultiple + 1);
                if (vBetTemp > 10)
                {
                    vBetTemp = 1;
                }
                if (mPlayerHaveChip < vBetTemp * 9)
                {
                    DoRate();
                    return;
                }
                break;
            case 2:
                vBetTemp = 10;
                if (mPlayerHaveChip < vBetTemp * 9)
                {
                    DoRate();
                    return;
                }
                break;
            case 3:
                // Repeat mode does nothing when there is no bet history, and it falls back to
                // mBeforeBet when the current multiplier is 0.
                if (!CheckBetRecord()) 
                    return;
                
                vBetTemp = mBetMultiple;
                if (mBetMultiple == 0)
                    vBetTemp = mBeforeBet;
                break;
            case 4:
                vBetTemp = 0;
                break;
        }

        // For example, with 100 chips, mode 1 from multiplier 2 gives 3, and 27 chips are within
        // 100, so the Coin display shows 73.
        mBetMultiple = vBetTemp;

        if(mBetMultiple != 0)
            mBeforeBet = mBetMultiple;

        // 執行押注後，計數的部分相關
        SetBetNum();
        int vTempChip = mPlayerHaveChip;
        // Only the display is reduced. mPlayerHaveChip changes when the server replies, and the
        // shown value is clamped at 0.
        vTempChip -= mBetMultiple * 9;
        if (vTempChip < 0)
            vTempChip = 0;

        UI.Coin.Value = vTempChip;
    }
    /// <summary>
    /// 執行起動。
    /// </summary>
    public override void DoStartup()
    {
        // Must be in Ocean_IDLE with a bet history and enough chips. A chip shortfall opens the
        // exchange instead.
        if (!CheckCanStartup())
            return;
        
        // Round state is cleared before the auto-stop check, so a stopped auto run also leaves the
        // machine in a clean state.
        DoInit();
        
        // 初始化遊戲獎項
        mGetMoneyArtObj.transform.localScale = new Vector3(0, 0, 0);
        ClearLinkFishKind();

        // 確認自動停止機制
        if (CheckStopAutoRun())
        {
            GameInfo.UIMgr.OpenUI<rUI_SlotAutoStop>(eUI.SlotAuto, new rUI_SlotAutoStop(113));
            return;
        }

        // 先進行下注
        DoBet((byte)3);

        // 判斷是否是在獎項遊戲
        if (mGameMode == 1)
        {
            // In a bonus run entered through DoInto, the spin continues by requesting the next
            // board instead of sending a new start.
            Stage = SlotStage.Ocean_END;
            Send_Stopdown();
            return;
        }

        Stage = SlotStage.Ocean_START;
        Send_Startup();
    }

    /// <summary>
    /// 執行停止。
    /// </summary>
    /// <param name="vValue"></param>
    public override void DoStopdown(object vValue = null)
    {
    }

    /// <summary>
    /// 結算BallonTick。
    /// </summary>
    public override void DoBalance()
    {
        // Only in Ocean_GOAL. Finds the next payline number, from mNowLine up to 18, that links 3
        // or more fish and hands it to the twirl effect, or marks the board done.
        if (!CheckCanBalance())
            return;

        mIsLink = false;

        // Line numbers run from 1 to 18: odd numbers read a payline from the left, even numbers
        // read the same payline from the right.
        for (int i = mNowLine; i <= 18; i++)
        {
            mNowLine++;
            AllFishBack();
            // 取得local的中獎線狀態，每個獎項是否有link和其他
            int vLinkCnt = CheckLink(i);
            if (vLinkCnt >= 3)
            {
                // A five-fish link covers both directions, so the right-to-left number of the same
                // payline is skipped.
                if (vLinkCnt == 5) mNowLine++;
                mIsLink = true;

                // 以編號18的線來表示是否要進行下一次拉霸
                IsLast = false;
                Stage = SlotStage.Ocean_TWIRL;
                return;
            }
        }

        // 以編號18的線來表示是否要進行下一次拉霸
        mNowLine = 1;
        AllFishBack();
        // No more links: the twirl effect still runs once, and IsLast sends ShowLinkEffect on to
        // Ocean_END.
        IsLast = true;
        Stage = SlotStage.Ocean_TWIRL;
    }

    /// <summary>
    /// 檢查網計數的。
    /// </summary>
    /// <param name="vLineNo"></param>
    /// <returns></returns>
    int CheckLink(int vLineNo)
    {
        // Scores one line number. Kinds already paid return 0. Below 3 the count is returned
        // unpaid. Otherwise every later line with the same kind and 3 or more fish is paid too.
        int vFirstFishKind = 0;
        int vOffset = 0;            
        int vStartLineNo = (vLineNo - 1) / 2;

        if (vLineNo % 2 == 0)
            vOffset = 4;

        // 計算轉盤基準位置
        int vLinkNum = GetLinkCount(vStartLineNo, vOffset, out vFirstFishKind);

        // 此魚種已連結過則跳過
        if (mLinkFishKind[vFirstFishKind])
            return 0;

        // 計算中線數
        if (vLinkNum < 3)
            return vLinkNum;

        // 依Bonus次數加乘倍率
        mGetPrize = mGetPrize + (int)(mBetMultiple * mRateList[vFirstFishKind][vLinkNum] * GetBonusRate());
        // The payout just added is mBetMultiple * mRateList[kind][count] * GetBonusRate(). For
        // example, kind 2 with 4 fish at multiplier 3 and no bonus gives 3 * 50 * 1 = 150.
        DoLink(vStartLineNo, vLinkNum, vFirstFishKind, vOffset);
        mLinkFishKind[vFirstFishKind] = true;
        int vNextLineNo = vLineNo + 1;
        // After a five-fish link the scan starts two numbers later, so the reverse reading of the
        // same payline is not paid a second time.
        if (vLinkNum == 5)
            vNextLineNo++;

        for (int i = vNextLineNo; i <= 18; i++)
        {
            int vSecFishKind = 0;
            int vSecLink = 0;
            int vLinkLineNo = (i - 1) / 2;

            vOffset = 0;
            if (i % 2 == 0)
                vOffset = 4;

            vSecLink = GetLinkCount(vLinkLineNo, vOffset, out vSecFishKind);
            // Only lines whose kind matches the first one are paid here. Other kinds are left for
            // later DoBalance calls.
            if (vFirstFishKind != vSecFishKind)
                continue;

            if (vSecLink >= 3)
            {
                // 依Bonus次數加乘倍率
                mGetPrize = mGetPrize + (int)(mBetMultiple * mRateList[vSecFishKind][vSecLink] * GetBonusRate());
                DoLink(vLinkLineNo, vSecLink, vSecFishKind, vOffset);
            }

            // The loop's own increment plus this one skip the reverse reading of a five-fish
            // payline.
            if (vSecLink == 5)
            {
                i++;
            }
        }

        return vLinkNum;
    }

    /// <summary>
    /// 執行鏈結。
    /// </summary>
    void DoLink(int vLineNo, int vCount, int vKind, int vOffset)
    {
        // Marks the vCount fish of a link, walking columns in the same direction as GetLinkCount,
        // and swaps each to the linked kind.
        for (int i = 0; i < vCount; i++)
        {
            // With offset 0 the columns are 0, 1, 2 and so on. With offset 4, Abs(4 - i) gives 4,
            // 3, 2 and so on.
            int vLinkNo = Mathf.Abs(vOffset - i);
            int vIndex = mLine_No[vLineNo][vLinkNo];
            mFish[vIndex].DoExchange(vKind);
        }
    }

    /// <summary>
    /// 執行計次。
    /// </summary>
    /// <param name="vLineNo"></param>
    /// <param name="vOffset"></param>
    /// <returns></returns>
    int GetLinkCount(int vLineNo, int vOffset, out int vFishKind)
    {
        // Counts matching fish along a payline from the start column, with kind 1 standing in for
        // any kind. For example, kinds 1, 3, 1, 3, 5 from the left give kind 3 and count 4.
        int vCount = 1;
        int vTemp = mLine[vLineNo][vOffset];
        vFishKind = mLottery[vOffset][vTemp];

        for (int i = 1; i < 5; i++)
        {
            int vLinkNo = Mathf.Abs(vOffset - i);
            vTemp = mLine[vLineNo][vLinkNo];
            int vNextKind = mLottery[vLinkNo][vTemp];

            // A leading kind 1 takes on the first different kind it meets. After that, any kind-1
            // fish still counts as a match.
            if (vFishKind == 1 && vNextKind != vFishKind)
            {
                vFishKind = vNextKind;
                vCount++;
            }
            else if (vNextKind == 1)
            {
                vCount++;
            }
            else if (vFishKind == vNextKind)
            {
                vCount++;
            }
            else
            {
                return vCount;
            }
        }

        return vCount;
    }

    /// <summary>
    /// 離線讀取結果。
    /// </summary>
    public bool CheckContinue()
    {
        // Offline, any removed fish means another bonus board follows. Online, the server result
        // decides: 1, 2 and 3 continue, and everything else ends the round.
        if (IsOffLine)
        {
            for (int i = 0; i < 20; i++)
            {
                if (mFish[i].IsRemove)
                    return true;
            }

            return false;
        }

        switch (mIsNext)
        {
            case 0:
                return false;
            case 1:
                return true;
            case 2:
                return true;
            case 3:
                return true;
        }

        return false;
    }
    #endregion receive function

    #region check function
    /// <summary>
    /// 檢查能不能自動旋轉。
    /// </summary>
    public override bool CheckCanAutoRun()
    {
        // Auto spins start only while auto mode is on and the machine is in Ocean_IDLE.
        if (!IsAuto)
            return false;

        if (Stage != SlotStage.Ocean_IDLE)
            return false;

        return true;
    }

    /// <summary>
    /// 檢查停止動態拉霸。
    /// </summary>
    /// <returns></returns>
    public bool CheckStopAutoRun()
    {
        // Stops auto play when any enabled limit is hit: bonus count reached, Coin display above
        // the coin limit, cycle count reached, or a jackpot won while the jackpot stop is set.
        if (!IsAuto)
            return false;

        if (mSlotAutoStop == null)
            return false;

        if (mSlotAutoStop.Bonuslimit && mSlotAutoStop.BonusTime <= BonusTime)
            return true;

        if (mSlotAutoStop.Coinlimit && mSlotAutoStop.CoinTime < UI.Coin.Value)
            return true;

        if (mSlotAutoStop.Cyclelimit && mSlotAutoStop.CycleTime <= CycleTime)
            return true;

        if (mSlotAutoStop.Lottory && mSlotAutoStop.LottoryGet)
            return true;

        return false;
    }

    /// <summary>
    /// 檢查能不能押注。
    /// </summary>
    public override bool CheckCanBet()
    {
        // Bets can change only in Ocean_IDLE and outside a bonus run entered with mGameMode set.
        if (Stage != SlotStage.Ocean_IDLE)
            return false;

        if (mGameMode != 0)
            return false;

        return true;
    }

    /// <summary>
    /// 檢查能不能起動。
    /// </summary>
    public override bool CheckCanStartup()
    {
        // Checks in order: idle stage, bet history, then chips. Only a chip shortfall opens the
        // exchange.
        if (Stage != SlotStage.Ocean_IDLE)
            return false;

        if (!CheckBetRecord())
            return false;

        if (!CheckHaveChip())
        {
            DoRate();
            return false;
        }

        return true;
    }

    // 檢查桌遊是否有付額
    bool CheckHaveChip()
    {
        // Uses the previous multiplier when none is set. For example, mBeforeBet 5 needs 45 chips,
        // so 40 chips fails.
        int vBetMultiple = mBetMultiple;
        if (vBetMultiple == 0)
            vBetMultiple = mBeforeBet;

        if (mPlayerHaveChip < vBetMultiple * 9)
            return false;

        return true;
    }

    /// <summary>
    /// 檢查能不能停止。
    /// </summary>
    public override bool CheckCanStopdown()
    {
        return true;
    }

    /// <summary>
    /// 檢查能不能結算。
    /// </summary>
    public override bool CheckCanBalance()
    {
        if (Stage != SlotStage.Ocean_GOAL)
            return false;

        return true;
    }

    /// <summary>
    /// 檢查能不能轉換貨幣。
    /// </summary>
    /// <returns></returns>
    public override bool CheckCanChangeCoin()
    {
        return true;
    }

    /// <summary>
    /// 檢查是否為Bonus。
    /// </summary>
    /// <returns></returns>
    public override bool CheckIsBonus(object vValue1 = null, object vValue2 = null)
    {
        return true;
    }

    /// <summary>
    /// 檢查是否為Bonus結束。
    /// </summary>
    /// <returns></returns>
    public override bool CheckIsBonusOver(object vValue = null)
    {

        return true;
    }

    /// <summary>
    /// 實際得到Bonus。
    /// </summary>
    protected override bool GetIsBonus()
    {

        return true;
    }
    #endregion check function

    #region send function
    protected override void Send_Quit()
    {
        // Quitting is refused during auto mode or outside Ocean_IDLE. Offline, the reply handler
        // is called directly with an empty buffer instead of sending 21/4.
        if (!CheckCanQuit())
            return;

        ByteArrayBuffer vBufferData = new ByteArrayBuffer();
        if (mIsOffLine)
        {
            Rcv_Quit(vBufferData);
        }
        else
        {
            GameInfo.NetMgr.SendMessage(21, 4, vBufferData);
        }
    }

    protected override void Send_Keep()
    {
        if (!CheckCanQuit())
            return;

        // Sends 21/9 with an empty buffer. Ocean_Keep matches no per-frame handler, so the machine
        // stays parked until Stage is set again.
        ByteArrayBuffer vBufferData = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage(21, 9, vBufferData);
        Stage = SlotStage.Ocean_Keep;
    }

    protected override void Send_Info()
    {
        GameInfo.UIMgr.OpenUI<rUI_SlotDataInfo>(eUI.SlotDataInfo, new rUI_SlotDataInfo(113, Button_SlotDataInfo_Close, string.Empty));
    }

    protected override void Send_ChangeCoin(int vLimitMoney)
    {
        if (!GameInfo.RoleMgr.IsLogin)
            return;

        ByteArrayBuffer vBufferData = new ByteArrayBuffer();
        vBufferData.WriteInt(vLimitMoney);
        GameInfo.NetMgr.SendMessage(21, 7, vBufferData);
    }

    /// <summary>
    /// 發送拉霸開始。
    /// </summary>
    protected override void Send_Startup()
    {
        // Sends 21/5 with the multiplier only from Ocean_START, and only when both RegID and
        // TableID are set. It then waits in Ocean_WaitStart for Rcv_Startup.
        if (Stage != SlotStage.Ocean_START)
            return;

        if (RegID == 0 || TableID == 0)
        {
            Debug.Log("Not Enter Slot");
            return;
        }

        ByteArrayBuffer vBufferData = new ByteArrayBuffer();
        vBufferData.WriteByte(mBetMultiple);
        GameInfo.NetMgr.SendMessage(21, 5, vBufferData);
        Stage = SlotStage.Ocean_WaitStart;
    }

    /// <summary>
    /// 發送拉霸結束。
    /// </summary>
    /// <param name="vValue"></param>
    protected override void Send_Stopdown(object vValue = null)
    {
        // Sends 21/6 with the multiplier only from Ocean_END, and only when both RegID and TableID
        // are set. It then waits in Ocean_WaitBonus for Rcv_Stopdown.
        if (Stage != SlotStage.Ocean_END)
            return;

        if (RegID == 0 || TableID == 0)
        {
            Debug.Log("Not Enter Slot");
            return;
        }

        ByteArrayBuffer vBufferData = new ByteArrayBuffer();
        vBufferData.WriteByte(mBetMultiple);
        GameInfo.NetMgr.SendMessage(21, 6, vBufferData);
        Stage = SlotStage.Ocean_WaitBonus;
    }

    /// <summary>
    /// 停止Bonus轉動。
    /// </summary>
    public override void Send_SupplyStopdown()
    {

    }

    /// <summary>
    /// 發送開箱子。
    /// </summary>
    void Send_OpenBox()
    {
        // Sends 21/13 with an empty buffer. The chosen box is not sent, and the reply is handled
        // in Rcv_OCJPPrize.
        ByteArrayBuffer vBufferData = new ByteArrayBuffer();
        GameInfo.NetMgr.SendMessage(21, 13, vBufferData);
    }
    #endregion send function

    #region rcv function
    /// <summary>
    /// 收到起動。
    /// </summary>
    public override void Rcv_Startup(ByteArrayBuffer vMsg)
    {
        // Accepted only in Ocean_WaitStart. Reads the result code, chips, paradise flag, bonus
        // count, prize and board count, then one board of 20 kinds and the remaining bonus boards.
        if (Stage != SlotStage.Ocean_WaitStart)
            return;

        mIsNext = vMsg.ReadByte();
        mPlayerHaveChip = vMsg.ReadInt();
        mSeaParadice = vMsg.ReadByte();
        mBonusCnt = vMsg.ReadByte();
        mPrizeMoney = vMsg.ReadInt();
        mTotalBonus = vMsg.ReadShort();
        // The local counter and the displayed total and current cycle counters each go up by one
        // per accepted start.
        mCycle++;
        TotalCycle++;
        Cycle++;

        DoAutoStopInfo();
        // 確認你在遊戲中的金額
        if (mPreChip + mPrizeMoney != mPlayerHaveChip)
            Debug.Log("RcvStart PlayerChip:" + mPlayerHaveChip + " PrizeMoney:" + mPrizeMoney);

        // Becomes the new baseline that the next reply checks its chips against.
        mPreChip = mPlayerHaveChip;
        mGSPrize = mGSPrize + mPrizeMoney;

        // Boards from an earlier round are dropped, because this reply carries the full list for
        // the new round.
        mBonus.Clear();

        for (int i = 0; i < 5; i++)
        {
            mLottery[i].Clear();
        }

        // 發送初始的20隻Fish
        for (int i = 0; i < 4; i++)
        {
            // The bytes arrive row by row: byte i*5+j goes to column j, so each column list ends
            // up with rows 0 to 3 in order.
            for (int j = 0; j < 5; j++)
            {
                byte vByte = vMsg.ReadByte();
                mLottery[j].Add(vByte);
            }
        }

        // 發送後面的Bonus資料
        for (int i = 0; i < mTotalBonus - 1; i++)
        {
            // The count includes the board just read, so mTotalBonus - 1 boards of 20 bytes
            // follow. For example, 4 means three queued boards.
            rOCBonus vTempOCBonus = new rOCBonus(20);
            for (int j = 0; j < 20; j++)
            {
                byte vInput = vMsg.ReadByte();
                vTempOCBonus.Lottery[j] = vInput;
            }
            mBonus.Add(vTempOCBonus);
        }

        // Clears the Get display, then HandleSeaParadice chooses between the paradise sequence and
        // the normal spin.
        if (!IsPlayedGame)
            IsPlayedGame = true;

        UI.Get.Value = 0;
        // 在起步動作先把樂園機率解決
        HandleSeaParadice();
    }

    /// <summary>
    /// 收到拉霸停止。
    /// </summary>
    /// <param name="vMsg"></param>
    public override void Rcv_Stopdown(ByteArrayBuffer vMsg)
    {
        // Accepted only in Ocean_WaitBonus. Takes the next queued board from mBonus and appends
        // its non-zero kinds to the columns, then picks rush, chance or a plain refill from the
        // result code.
        if (Stage != SlotStage.Ocean_WaitBonus)
            return;

        mIsNext = vMsg.ReadByte();
        mPlayerHaveChip = vMsg.ReadInt();
        mBonusCnt = vMsg.ReadByte();
        mPrizeMoney = vMsg.ReadInt();
        mGSPrize = mGSPrize + mPrizeMoney;
        HandleShowBonusArt();

        DoAutoStopInfo((byte)1);
        // 確認你在遊戲中的金額
        if (mPreChip + mPrizeMoney != mPlayerHaveChip)
            Debug.Log("RcvStop PlayerChip:" + mPlayerHaveChip + " PrizeMoney:" + mPrizeMoney);

        mPreChip = mPlayerHaveChip;

        // Code 3 starts a rush, which rebuilds the whole board, so the old column entries are
        // cleared first.
        if (mIsNext == 3)
        {
            for (int i = 0; i < 5; i++)
            {
                mLottery[i].Clear();
            }
        }

        for (int i = 0; i < 4; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                int vNo = i * 5 + j;
                // Board bytes are row by row, so index i*5+j belongs to row i of column j.
                byte vByte = mBonus[0].Lottery[vNo];

                // Zero marks a cell with no new fish. Those cells keep their current fish, and
                // only the cleared ones are refilled.
                if (vByte == 0)
                    continue;

                mLottery[j].Add(vByte);
            }
        }

        // Requires at least one queued board. The used board is removed so the next reply takes
        // the following one.
        mBonus.RemoveAt(0);
        ClearLinkFishKind();

        // 當不是組隊模式時。
        switch (mIsNext)
        {
            // Codes 0 and 4 may trigger a failed-rush sequence at random. Code 4 also starts the
            // chance box when the round ends.
            case 0:
                RandomRushFail();
                break;
            case 3:
                HandleRush(true);
                return;
            case 4:
                RandomRushFail();
                mIsChance = true;
                break;
        }

        // Shrinks the removed fish now, then ShowResetDelay refills and drops the board after 0.5
        // s.
        mResetDelayTime = 0.5f;
        AllFishScale();
        Stage = SlotStage.Ocean_RcvBonus;
    }

    /// <summary>
    /// 收到金錢轉換。
    /// </summary>
    public override void Rcv_ChangeCoin(ByteArrayBuffer vMsg)
    {
        // Result 0 means success: chips are updated and play resumes, either by requesting the
        // next bonus board or by starting an auto spin. Any other result turns auto mode off.
        byte vSuccess = vMsg.ReadByte();

        if (vSuccess == 0)
        {
            mPlayerHaveChip = vMsg.ReadInt();
            UI.Coin.Value = mPlayerHaveChip;
            mPreChip = mPlayerHaveChip;
            // GAPP-130 add new 代幣後給予自動轉的選項
            IsOpenAuto = true;
            // During a bonus run entered from DoInto, the new chips go straight into the next
            // board request.
            if (mGameMode == 1)
            {
                Stage = SlotStage.Ocean_END;
                Send_Stopdown(null);
                return;
            }
            if (IsAuto)
            {
                DoStartup();
            }

        }
        else
        {
            if (vSuccess == 1)
            {
                // 顯示簡訊和商城
                string vMessage = ShopIntroduction + Const_Common.GetDataString(60061);
                GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg(string.Empty, vMessage, Const_Common.GetDataString(65111), Button_OpenShop));
            }
            else if (vSuccess == 99)
            {
                // GAPP-662
                GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60292), null));
            }
            // Results 1 and 99 open their own message boxes first. Every non-zero result stops
            // auto mode.
            IsAuto = false;
        }
    }

    /// <summary>
    /// 收到拉霸JP獎。
    /// </summary>
    public void Rcv_OCJPPrize(ByteArrayBuffer vMsg)
    {
        // Accepted only in Ocean_WaitPrize with a chosen box. Reads the win flag, a display byte
        // and the amount, then opens the chosen box.
        if (Stage != SlotStage.Ocean_WaitPrize)
            return;

        if (mOpenIdx == -1)
            return;

        mJpResult = vMsg.ReadByte();
        byte vShow = vMsg.ReadByte();
        mJpMoney = vMsg.ReadLong();

        mChoose.transform.localScale = Vector3.zero;
        // A jackpot win shows the gold atlas and marks the win for the auto-stop check. A loss
        // shows the empty atlas.
        if (mJpResult == 1)
        {
            mBoxSprite[mOpenIdx].atlas = mGoldBox;
            if (mSlotAutoStop != null)
                mSlotAutoStop.LottoryGet = true;
        }
        else
        {
            mBoxSprite[mOpenIdx].atlas = mEmptyBox;
        }

        mBoxSprite[mOpenIdx].spriteName = "database_00h";
        mBoxAnim[mOpenIdx].namePrefix = "database_";
        // Resets the box's sprite animation to its first frame so the chosen box plays its opening
        // sequence.
        mBoxAnim[mOpenIdx].ResetToBeginning();

        string vTemp = "Panel_OceanSlot/SlotContainer/GoldBox/Box0" + (mOpenIdx + 1);
        UIButton vPicked = mUI.FindChild(vTemp).GetComponent<UIButton>();
        vPicked.normalSprite = "database_30h";
        // Cleared so a repeated reply for the same choice is ignored.
        mOpenIdx = -1;

        // The result is shown one second later. ShowJpResult then chains to HandleFinishJP.
        SetDelayByTime(SlotStage.Ocean_None, 1.0f, ShowJpResult);
    }
    void Button_ManualChangeCoin(object vObject)
    {
        DoChangeCoin();
        GameInfo.UIMgr.CloseUI(eUI.OneBtnMsg);
    }

    /// <summary>
    /// 收到無意義。
    /// </summary>
    public override void Rcv_UseItem()
    {

    }
    #endregion rcv function

    #region other function
    /// <summary>
    /// 清除連結魚的種類
    /// </summary>
    private void ClearLinkFishKind()
    {
        // Clears every kind flag so that kind can be paid again on the next board.
        for (int i = 0; i < mLinkFishKind.Length; i++)
        {
            mLinkFishKind[i] = false;
        }
    }
    #endregion other

    #region get set function
    public TUI_OceanSlot UI
    {
        get { return GetUI(); }
    }

    TUI_OceanSlot GetUI()
    {
        // mUI is stored as the base UI type. This cast gives the ocean-specific counters such as
        // Coin, Get and Bet.
        return (TUI_OceanSlot)mUI;
    }

    /// <summary>
    /// 設定拉霸的資料。
    /// </summary>
    public TOCSlotInfo[] SlotInfo
    {
        get { return GetSlotInfo(); }
        set { SetSlotInfo(value); }
    }
    

    void SetSlotInfo(TOCSlotInfo[] vSlotInfo)
    {
        mSlotInfo = vSlotInfo;
    }

    TOCSlotInfo[] GetSlotInfo()
    {
        // mSlotInfo is held as a base type and cast to TOCSlotInfo[] on each read.
        return (TOCSlotInfo[])mSlotInfo;
    }

    public int CoinRate
    {
        get { return mCoinRate; }
        set { mCoinRate = value; }
    }

    void SetStage(SlotStage value)
    {
        // Every Stage write goes through here, so all state changes pass one point.
        mStage = value;
    }

    /// <summary>
    /// 取得Sget目前狀態。
    /// </summary>
    public SlotStage Stage
    {
        get { return mStage; }
        set { SetStage(value); }
    }

    /// <summary>
    /// 取得或設定拉霸的暫存的狀態。
    /// </summary>
    public SlotStage TempStage
    {
        get { return mTempStage; }
        set { mTempStage = value; }
    }
    
    /// <summary>
    /// 取得或設定玩家上次帶來的籌碼。
    /// </summary>
    public int PlayerHaveChip
    {
        get { return mPlayerHaveChip; }
        set { mPlayerHaveChip = value; }
    }

    /// <summary>
    /// 只拉霸機在操作方法，模式不是Hide.
    /// </summary>
    public bool IsOffLine
    {
        get { return mIsOffLine; }
        set { mIsOffLine = value;}
    }

    /// <summary>
    /// 取得是否初始化完成。
    /// </summary>
    public bool IsInitFinish
    {
        get { return mIsInitFinish; }
    }

    /// <summary>
    /// 取得+設定OOceanSlot停止訊息。
    /// </summary>
    public TOceanSlotAutoStop SlotAutoStopInfo
    {
        get { return GetSlotAutoStop(); }
        set { SetSlotAutoStop(value); }

    }

    TOceanSlotAutoStop GetSlotAutoStop()
    {
        return (TOceanSlotAutoStop)mSlotAutoStop;
    }

    void SetSlotAutoStop(TOceanSlotAutoStop vSlotAutoStop)
    {
        // New auto-stop settings reset the bonus, cycle and coin counters that CheckStopAutoRun
        // compares against.
        mSlotAutoStop = vSlotAutoStop;
        BonusTime = 0;
        CycleTime = 0;
        CoinTime = 0;

        if (vSlotAutoStop.QuickStop)
            mAutoStop = true;
        else
            mAutoStop = false;
    }

    /// <summary>
    /// 當停止或開獎後揣傳(jp和Bonus開獎)
    /// </summary>
    /// <param name="vKind"></param>
    public void DoAutoStopInfo(byte vKind = 0)
    {
        // Without settings nothing is tracked. Kind 1 (from Rcv_Stopdown) copies the bonus count.
        // Kind 0 (from Rcv_Startup) adds one cycle.
        if (mSlotAutoStop == null)
            return;

        if (vKind == 1)
        {
            if (mSlotAutoStop.Bonuslimit)
                BonusTime = mBonusCnt;
                
            return;
        }

        if (mSlotAutoStop.Cyclelimit)
            CycleTime++;
    }

    /// <summary>
    /// 取得或設定實際時間。
    /// </summary>
    public float RealTick
    {
        get { return mRealTick; }
        set { mRealTick = value; }
    }

    /// <summary>
    /// 取得或設定秒數計算。
    /// </summary>
    public float CalcSecond
    {
        get { return mCalcSecond; }
        set { mCalcSecond = value; }
    }

    void WaterShow()
    {
        // Brings the water panel in front at z -5.
        mPanelWaterObj.transform.localPosition = new Vector3(0, 0, -5);
    }

    void WaterHide()
    {
        // Moves the water panel 1200 units up instead of deactivating it.
        mPanelWaterObj.transform.localPosition = new Vector3(0, 1200, 0);
    }

    void PanelFishShow()
    {
        mPanelFishObj.transform.localPosition = Vector3.zero;
    }

    void PanelFishHide()
    {
        mPanelFishObj.transform.localPosition = new Vector3(0, 1200, 0);
    }

    /// <summary>
    /// 轉換Bonus倍數。
    /// </summary>
    /// <returns></returns>
    int GetBonusRate()
    {
        // Bonus count bands: 6 to 15 double line payouts, 16 to 25 triple them, 26 to 50 multiply
        // by 5, and every other count pays 1×.
        if (mBonusCnt >= 6 && mBonusCnt <= 15)
            return 2;
        else if (mBonusCnt >= 16 && mBonusCnt <= 25)
            return 3;
        else if (mBonusCnt >= 26 && mBonusCnt <= 50)
            return 5;

        return 1;
    }

    void SetBgAudios(int vIndex)
    {
        // Does nothing if the requested track is already playing. Otherwise every background track
        // is stopped before the requested one starts.
        if (mAud_Background[vIndex].isPlaying)
            return;
        
        for (int i = 0; i < mAud_Background.Length; i++)
        {
            mAud_Background[i].Stop();
        }
        mAud_Background[vIndex].Play();
    }
    void ShowJPBackground()
    {
        // Only result code 4 with the chance flag cleared switches to background texture 6 and
        // track 2.
        if (mIsNext == 4 && !mIsChance)
        {
            mSlotBGMesh.material.mainTexture = mBackgroundTex[6];
            SetBgAudios(2);
        }
    }

    /// <summary>
    /// 處理背景相關
    /// </summary>
    void HandleBackground()
    {
        // Bonus bands take priority (more than 5, more than 15, more than 25). With no bonus,
        // paradise keeps its background. Otherwise the background follows mCycle: up to 100, up to
        // 200, above 200.
        if (mBonusCnt > 5 && mBonusCnt <= 15)
        {
            mSlotBGMesh.material.mainTexture = mBackgroundTex[3];
            SetBgAudios(1);
        }
        else if (mBonusCnt > 15 && mBonusCnt <= 25)
        {
            mSlotBGMesh.material.mainTexture = mBackgroundTex[4];
            SetBgAudios(1);
        }
        else if (mBonusCnt > 25)
        {
            mSlotBGMesh.material.mainTexture = mBackgroundTex[5];
            SetBgAudios(1);
        }
        else if (mIsSeaParadice)
        {
            return;
        }
        else if (mCycle <= 100)
        {
            mSlotBGMesh.material.mainTexture = mBackgroundTex[0];
            SetBgAudios(0);
        }
        else if (mCycle > 100 && mCycle <= 200)
        {
            mSlotBGMesh.material.mainTexture = mBackgroundTex[1];
            SetBgAudios(0);
        }
        else if (mCycle > 200)
        {
            mSlotBGMesh.material.mainTexture = mBackgroundTex[2];
            SetBgAudios(0);
        }
    }

    void SetBetNum()
    {
        // All eighteen line labels show the multiplier, and the Bet counter shows multiplier * 9.
        for (int i = 0; i < 18; i++)
        {
            mPanel_BetNum[i].text = mBetMultiple.ToString();
        }
        UI.Bet.Value = mBetMultiple * 9;
    }

    /// <summary>
    /// 顯示衝刺Rush水面上升動畫。
    /// </summary>
    public void ShowRushWater()
    {
        // Puts the rush water in view, restores the bone's saved pose, plays the rise clip and
        // pushes every fish 700 units at speed 0.5.
        mRushWaterObj.transform.localPosition = new Vector3(0, -393.7f, 0);
        mWaterBoneObj.SetActive(true);
        mWaterMeshObj.SetActive(true);
        mWaterBoneObj.transform.localPosition = mWaterBonePos;
        mRushWaterAnim.SyncLayer(1);
        mRushWaterAnim.Play(@"OC_Water");
        AllFishMove(0.5f, 700);
        mAud_Prize[9].Play();
    }

    void HideRushWater()
    {
        // Moves the rush water 2500 units up instead of deactivating it.
        mRushWaterObj.transform.localPosition = new Vector3(0, 2500, 0);
    }

    void HandleBonusEff()
    {
        // Bonus counts of 5, 15 and 25 play the 2×, 3× or 5× effect for 2 s, matching where
        // GetBonusRate's next band begins. Any other count goes straight on through ShowBonusAnim.
        Stage = SlotStage.OCean_BonusEff;

        switch (mBonusCnt)
        {
            case 5:
                mBonusEffTime = 2.0f;
                mEffectBonusObj.SetActive(true);
                mEffBonusAnim.Play(@"UI_Sea_B_2");
                mAud_Prize[4].Play();
                DoShake(1f, 5f);
                break;
            case 15:
                mBonusEffTime = 2.0f;
                mEffectBonusObj.SetActive(true);
                mEffBonusAnim.Play(@"UI_Sea_B_3");
                mAud_Prize[5].Play();
                break;
            case 25:
                mBonusEffTime = 2.0f;
                mEffectBonusObj.SetActive(true);
                mEffBonusAnim.Play(@"UI_Sea_B_5");
                mAud_Prize[6].Play();
                break;
        }
    }

    void HandleShowBonusArt()
    {
        // Above 5 bonuses the counter and money art grow in once, guarded by mIsShowBonusArt. At 5
        // or fewer they are hidden.
        if (mBonusCnt > 5)
        {
            if (mIsShowBonusArt)
                return;
            
            TweenScale.Begin(mBonusCntArtObj, 0.5f, new Vector3(0.65f, 0.65f, 0.65f));
            TweenScale.Begin(mBonusMoneyArtObj, 0.5f, new Vector3(0.7f, 0.7f, 0.7f));
            mIsShowBonusArt = true;
        }
        else
        {
            HideBonusArt();
        }
        
    }

    void HideBonusArt()
    {
        // Scale zero hides the art without deactivating it, so TweenScale can bring it back.
        mBonusCntArtObj.transform.localScale = new Vector3(0, 0, 0);
        mBonusMoneyArtObj.transform.localScale = new Vector3(0, 0, 0);
        mIsShowBonusArt = false;
    }

    /// <summary>
    /// 實際處理衝刺與失去衝刺相關。
    /// </summary>
    void HandleRush(bool vIsRush)
    {
        // A success and a failure share the same sequence in ShowRushAnim. vIsRush decides which
        // sound plays and whether mIsRush stays set for the chance and end logic.
        if (vIsRush)
            mAud_Prize[11].Play();
        else
            mAud_Prize[10].Play();

        mIsRush = vIsRush;
        mRushEffTime = 2.0f;
        mResetDelayTime = 2.0f;
        mStep = 0;
        mEffectRushObj.SetActive(true);
        Stage = SlotStage.Ocean_Rush;
    }

    /// <summary>
    /// 在一般模式下，隨機產生失去衝刺。
    /// </summary>
    void RandomRushFail()
    {
        // Never during a rush. Random.Range(1, 101) gives 1 to 100, so the chance is 20% with 6 or
        // more bonuses and 1% otherwise.
        if (mIsRush)
            return;

        // 新增GCB-139開啟機率
        int vRandom = UnityEngine.Random.Range(1, 101);
        if (mBonusCnt >= 6)
        {
            if (vRandom <= 20)
            {
                mIsRushFail = true;
            }
        }
        else if (vRandom <= 1)
        {
            mIsRushFail = true;
        }
    }

    /// <summary>
    /// 取得SlotStage秒數。
    /// </summary>
    void SetDelayByAnim(SlotStage vNextStage, Animation vAnim, string vName, Action vFunc)
    {
        // Parks Stage in Ocean_DelayByAnim until the named clip on vAnim stops playing.
        mNextStage = vNextStage;
        mDelayAnim = vAnim;
        mDelayAnimName = vName;
        mDelayAction = vFunc;
        Stage = SlotStage.Ocean_DelayByAnim;
    }

    void SetDelayByTime(SlotStage vNextStage, float vDelayTime, Action vFunc)
    {
        // Parks Stage in Ocean_DelayByTime for vDelayTime seconds of frame time.
        mNextStage = vNextStage;
        mDelayTime = vDelayTime;
        mDelayAction = vFunc;
        Stage = SlotStage.Ocean_DelayByTime;
    }

    /// <summary>
    /// 當時間到後符合會顯示。
    /// </summary>
    void HandleDelayByTime()
    {
        // When the time runs out, a callback replaces the stage switch. Callbacks set with
        // Ocean_None must set the stage or start another delay themselves.
        if (Stage != SlotStage.Ocean_DelayByTime)
            return;

        if (mDelayTime == -1)
            return;

        if (mDelayTime > 0)
        {
            mDelayTime -= Time.deltaTime;
            return;
        }

        mDelayTime = -1;
        // The timer is set to -1 before the callback, so a callback that starts a new delay is not
        // cancelled.
        if (mDelayAction != null)
        {
            mDelayAction();
        }
        else
        {
            Stage = mNextStage;
        }
    }

    /// <summary>
    /// 當動畫結束後，結束安排的工作。
    /// </summary>
    void HandleDelayByAnim()
    {
        // Waits until the clip stops. The callback runs first, then Stage becomes mNextStage in
        // both cases.
        if (Stage != SlotStage.Ocean_DelayByAnim)
            return;
        
        if (mDelayAnim.IsPlaying(mDelayAnimName))
            return;
        
        if (mDelayAction != null)
        {
            mDelayAction();
        }

        // mNextStage is read after the callback, so a callback that starts another delay has its
        // new mNextStage applied here at once.
        Stage = mNextStage;
    }

    /// <summary>
    /// 處理時間工作。
    /// </summary>
    void HandelDelay()
    {
        // The time delay is checked before the animation delay, so a time delay that hands over to
        // an animation delay is seen in the same frame.
        HandleDelayByTime();
        HandleDelayByAnim();
    }

    void HideFishGirlAnim()
    {
        // Hides the mermaid and applies mNextStage. The delay handler then sets the same stage
        // again.
        mEffectMermaidObj.SetActive(false);
        Stage = mNextStage;
    }

    /// <summary>
    /// 當開箱子時判斷是否得獎(拿到大獎添加金錢)。
    /// </summary>
    void ShowJpResult()
    {
        // A jackpot win shows the amount, counts Get up by it and adds it to the chips and the
        // history. A loss shows the game-over art. Either way, HandleFinishJP runs after 4 s.
        if (mJpResult == 1)
        {
            mAud_Prize[13].Play();
            TweenScale.Begin(mGetMoneyArtObj, 0.5f, new Vector3(0.65f, 0.65f, 0.65f));

            // 特效數字
            DoEffect("Effect_Coin", 3.0f);

            // 調整特效金額
            mNum_GetMoneyArt.Value = (int)mJpMoney;
            int vTempGet = UI.Get.Value;
            UI.Get.NumJumper(vTempGet, vTempGet + (int)mJpMoney, 1.0f);

            // The long amount is cast to int. The new total also becomes the baseline for the next
            // server check.
            mPlayerHaveChip = mPlayerHaveChip + (int)mJpMoney;
            mPreChip = mPlayerHaveChip;

            // 設定寫入金錢
            if (mJpMoney > 0)
                DoRecord((int)mJpMoney);
        }
        else
        {
            mAud_Prize[14].Play();
            mGameOver.transform.localScale = new Vector3(1, 1, 1);
        }

        // Ocean_None is only a placeholder, because HandleFinishJP sets the next stage through
        // AllPipePlayAnim.
        SetDelayByTime(SlotStage.Ocean_None, 4.0f, HandleFinishJP);
    }

    /// <summary>
    /// 播放指定特效。
    /// </summary>
    public void DoEffect(string vName, float vTime)
    {
        // Loads and shows a named one-shot effect, which destroys itself after vTime seconds.
        StartCoroutine(Load_Effect(vName, vTime));
    }

    IEnumerator Load_Effect(string vName, float vTime)
    {
        // Loads the effect bundle, reparents it under the UI shell with its prefab local transform
        // restored, draws it at sortingOrder 1 and schedules its destruction.
        TResObject vObj = new TResObject();
        
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath +
            "Games/OceanSlot/UIs/Effects/";
        yield return StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, vName, vObj, true));
        // 取得特效物件與位置方向
        GameObject vObject = vObj.Obj as GameObject;
        if (vObject != null)
        {
                Vector3 vPosition = vObject.transform.localPosition;
                Vector3 vEulerAngles = vObject.transform.localEulerAngles;
                Vector3 vLocalScale = vObject.transform.localScale;

            // 調整所需要的上層幾座標FishPanel
            vObject.transform.parent = mUI.Shell.Transform;
                vObject.transform.localPosition = vPosition;
                vObject.transform.localEulerAngles = vEulerAngles;
                vObject.transform.localScale = vLocalScale;

            // 調整階層
            vObject.GetComponent<Renderer>().sortingOrder = 1;
            // The loaded object is not kept anywhere else, so the timed Destroy is what removes
            // it.
            Destroy(vObject, vTime);
        }
        vObj.Dispose();
        vObj = null;
    }

    /// <summary>
    /// 當JP結束後使用的功能。
    /// </summary>
    void HandleFinishJP()
    {
        // 最後會開始顯示其他獎項
        AllPipePlayAnim(SlotStage.Ocean_RcvPrize, @"OC_GoodPipe");
    }

    /// <summary>
    /// 當海神搜尋失敗後的功能。
    /// </summary>
    void HideSeaSearchEff()
    {
        // Returns the board to its normal look after the chance box, then plays the lowering water
        // clip on the way to Ocean_END.
        HandleBackground();
        AllFishShowBack();
        mRushWaterAnim.Play(@"OC_Water2");
        SetDelayByAnim(SlotStage.Ocean_END, mRushWaterAnim, @"OC_Water2", null);
    }

    /// <summary>
    /// 當轉盤停轉時燈的處理。
    /// </summary>
    void StopSlotLight()
    {
        // Sets _Value2 to 0 on the five light materials (indexes 2 to 6) when a result is being
        // handled.
        for (int i = 2; i <= 6; i++)
        {
            mSlotMesh.materials[i].SetFloat("_Value2", 0);
        }
    }

    /// <summary>
    /// 初始化轉盤燈色。
    /// </summary>
    void InitSlotLight()
    {
        // 6
        mSlotMesh.materials[6].SetFloat("_R", Color.green.r / 2);
        // Starts the five light materials at half-strength colours: green, yellow, red, a teal of
        // 0/0.5/0.5, then blue, for indexes 6 down to 2.
        mSlotMesh.materials[6].SetFloat("_G", Color.green.g / 2);
        mSlotMesh.materials[6].SetFloat("_B", Color.green.b / 2);

        // 5
        mSlotMesh.materials[5].SetFloat("_R", Color.yellow.r / 2);
        mSlotMesh.materials[5].SetFloat("_G", Color.yellow.g / 2);
        mSlotMesh.materials[5].SetFloat("_B", Color.yellow.b / 2);
        
        // 4
        mSlotMesh.materials[4].SetFloat("_R", Color.red.r / 2);
        mSlotMesh.materials[4].SetFloat("_G", Color.red.g / 2);
        mSlotMesh.materials[4].SetFloat("_B", Color.red.b / 2);
        
        // 3
        mSlotMesh.materials[3].SetFloat("_R", 0f);
        mSlotMesh.materials[3].SetFloat("_G", 0.5f);
        mSlotMesh.materials[3].SetFloat("_B", 0.5f);
        
        // 2
        mSlotMesh.materials[2].SetFloat("_R", Color.blue.r / 2);
        mSlotMesh.materials[2].SetFloat("_G", Color.blue.g / 2);
        mSlotMesh.materials[2].SetFloat("_B", Color.blue.b / 2);
    }

    /// <summary>
    /// 當RushOver時。
    /// </summary>
    void HandleRushOver()
    {
        // Queues the mermaid's exit clip right away. Once it ends, HideFishGirlAnim hides her and
        // the round goes to Ocean_IDLE.
        mMermaidAnim.CrossFadeQueued(mFishgirl_AnimName[5], 0.5f, QueueMode.PlayNow);
        SetDelayByAnim(SlotStage.Ocean_IDLE, mMermaidAnim, mFishgirl_AnimName[5], HideFishGirlAnim);
        mAud_Prize[12].Play();
    }

    /// <summary>
    /// 當ChanceOver時。
    /// </summary>
    void HandleChanceRushOver()
    {
        // Stops the chance timer, plays the mermaid's exit, and returns to Ocean_ChanceEff so the
        // chance effect ends through ShowChanceAnim.
        mChanceEffTime = -1;
        mMermaidAnim.CrossFadeQueued(mFishgirl_AnimName[5], 0.5f, QueueMode.PlayNow);
        SetDelayByAnim(SlotStage.Ocean_ChanceEff, mMermaidAnim, mFishgirl_AnimName[5], HideFishGirlAnim);
        mAud_Prize[12].Play();
    }

    /// <summary>
    /// 當ShowSlot顯示前是何狀態。
    /// </summary>
    void ShowSlotLight()
    {
        // With 6 or more bonuses, _Value2 is set to 1 on all five light materials. Otherwise the
        // lights follow the bonus count through SetSlotLight.
        if (mBonusCnt >= 6)
        {
            for (int i = 2; i <= 6; i++)
            {
                mSlotMesh.materials[i].SetFloat("_Value2", 1);
            }
        }
        else
        {
            SetSlotLight();
        }
    }

    /// <summary>
    /// 當bonus連上影響燈光變化。
    /// </summary>
    void SetSlotLight()
    {
        // Each bonus brightens one more light to double strength: 1 lights index 6 green, 2 index
        // 5 yellow, 3 index 4 red, 4 index 3, and 5 index 2 blue.
        if (mBonusCnt >= 1)
        {
            mSlotMesh.materials[6].SetFloat("_R", Color.green.r * 2);
            mSlotMesh.materials[6].SetFloat("_G", Color.green.g * 2);
            mSlotMesh.materials[6].SetFloat("_B", Color.green.b * 2);
        }

        if (mBonusCnt >= 2)
        {
            mSlotMesh.materials[5].SetFloat("_R", Color.yellow.r * 2);
            mSlotMesh.materials[5].SetFloat("_G", Color.yellow.g * 2);
            mSlotMesh.materials[5].SetFloat("_B", Color.yellow.b * 2);
        }

        if (mBonusCnt >= 3)
        {
            mSlotMesh.materials[4].SetFloat("_R", Color.red.r * 2);
            mSlotMesh.materials[4].SetFloat("_G", Color.red.g * 2);
            mSlotMesh.materials[4].SetFloat("_B", Color.red.b * 2);
        }

        if (mBonusCnt >= 4)
        {
            mSlotMesh.materials[3].SetFloat("_R", 0f);
            mSlotMesh.materials[3].SetFloat("_G", 2f);
            mSlotMesh.materials[3].SetFloat("_B", 2f);
        }

        if (mBonusCnt >= 5)
        {
            mSlotMesh.materials[2].SetFloat("_R", Color.blue.r * 2);
            mSlotMesh.materials[2].SetFloat("_G", Color.blue.g * 2);
            mSlotMesh.materials[2].SetFloat("_B", Color.blue.b * 2);
        }
    }
        
    /// <summary>
    /// 檢查能不能離開。
    /// </summary>
    public bool CheckCanQuit()
    {
        // 在自動時無法離開
        // GAPP-166
        if (IsAuto)
        {
            // Auto mode blocks quitting with a message, and so does any stage other than
            // Ocean_IDLE.
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60059), "[FFFF00]", 1.0f);
            return false;
        }

        if (Stage != SlotStage.Ocean_IDLE)
        {
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(50108), "[FFFF00]", 1.0f);
            return false;
        }
        return true;
    }
    #endregion action
}
