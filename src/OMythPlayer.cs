/*
 * Runs one seat of the multiplayer boss-slot table: its avatar, nickname, score counters and the
 * light-ball hit effect shown for other players' seats. InitSet must run first; it wires child
 * widgets one way for the local seat (coin, total, score and bet counters) and another for other
 * seats (name label, total, a light-ball particle system). AttackBoss stores the hit data and, for
 * other seats, starts a state machine that Update advances each frame through TickEffect once the
 * slot has initialised. When the ball lands, SetBomb reports the hit to the slot, and JumpNumGO
 * then JumpNumStop animate and commit the new total, which triggers a ranking sort.
 */
using System;
using UnityEngine;

public class OMythPlayer : MonoBehaviour
{
    /// <summary>
    /// Effect stage. EP_None makes TickEffect return at once; AttackBoss starts the sequence,
    /// TickEffect advances it and ReSetAll returns it to EP_None.
    /// </summary>
    private Const_Myth.PrizeState mState;
    /// <summary>
    /// Shared timer reused per stage: during the flight it holds the arc angle in degrees (0 up to
    /// 90 and back), and during EP_HideBall it counts down 0.4 s before the numbers settle.
    /// </summary>
    private float mKegTime;
    /// <summary>
    /// Flight phase: 0 idle, 1 raising the arc angle to 90, 2 lowering it back to 0, 3 arrived at
    /// the target.
    /// </summary>
    private byte mBallFlag = 0;

    /// <summary>
    /// Peak vertical offset of the arc, 60 to 80 units, made negative when the ball should dip
    /// instead of rise.
    /// </summary>
    private float mJumpY;

    protected TUI_Base mUI;
    private OUISymbol mPlayerIcon;
    private ParticleSystem mLightBall;

    private int mHaveCoin = 0; //目前持有籌碼  
    private int mATKValue = 0; //強打子彈倍率
    private int mOriBossHP = 0;//原始血量計分黨,為了跳分
    private byte mSeat = 0;//玩家座位
    /// <summary>
    /// Row of Const_Myth.Other_FlyToBoss that picks the flight target; 0 for the local seat,
    /// vPlayerID - 1 for other seats.
    /// </summary>
    private byte mIndex = 0;//玩家座位
    private bool bIsSelf = false;
    private int mPlayerID; //玩家ID

    private UILabel mlbNickName;
    /// <summary>
    /// Total sent with the latest AttackBoss; when positive, JumpNumStop uses it as the final total
    /// instead of adding mATKValue, then clears it.
    /// </summary>
    private int mTempTotal = 0;
    private int mTotalValue = 0;   //總分
    private int mScoreValue = 0;   //得分
    private int mBetNOValue = 0;   //子彈倍率

    private OUINum2 mMoneyCoin;
    private OUINum mPointTotal;
    private OUINum mGetScore;
    private OUINum mBetNum;
    private UISprite mLeaderIcon;
    private UILabel mRankNum;

    private Vector3 mFlyLoc = Vector3.zero; //打擊目的地
    /// <summary>
    /// Straight-line point that moves from the origin toward mFlyLoc; the arc offset is added on
    /// top of it each frame.
    /// </summary>
    private Vector3 mMidLoc = Vector3.zero;
    private string mNickName = string.Empty;

    //////////////////////////////////////////////    
    //取得或設定
    //////////////////////////////////////////////
    #region 取得或設定
    //冒泡泡Icon
    public OUISymbol PlayerIcon
    {
        get
        {
            return mPlayerIcon;
        }
    }

    public ParticleSystem LightBall
    {
        get
        {
            return mLightBall;
        }
    }


    //取得玩家座位
    public byte Seat
    {
        get 
        {
            return mSeat;
        }
    }

    //取得是否是自己
    public bool IsSelf
    {
        get
        {
            return bIsSelf;
        }
    }

    //取得自己的ID
    public int PlayerID
    {
        get
        {
            return mPlayerID;
        }
    }

    //取得自己的名稱
    public string NickName
    {
        get
        {
            return mNickName;
        }
    }

    //設定/取得認嚐積分
    public int TotalValue
    {
        get
        {
            return mTotalValue;
        }
        // Setters go through the Set* helpers so the field and its on-screen number change
        // together.
        set
        {
            SetPointTotal(value);
        }
    }

    //設定/取得得分
    public int ScoreValue
    {
        get
        {
            return mScoreValue;
        }

        set
        {
            SetScore(value);
        }
    }

    //設定/取得子彈倍率
    public int BetNOValue
    {
        get
        {
            return mBetNOValue;
        }

        set
        {
            SetBetNum(value);
        }
    }

    //設定/取得目前擁有金額
    public int HaveCoin
    {
        get
        {
            return mHaveCoin;
        }

        set
        {
            SetHaveCoin(value);
        }
    }

    public TUI_MythSlot BaseUI
    {
        get
        {
            // mUI is requested as eUI.MythSlot in Awake; this view casts it so callers can reach
            // its Slot.
            return (TUI_MythSlot)mUI;
        }
    }
    #endregion


    //////////////////////////////////////////////
    //設定或取得
    //////////////////////////////////////////////
    void Awake()
    {
        // Runs before InitSet, which reads BaseUI to wire the icon and, for other seats, to find
        // the light-ball effect.
        mUI = GameInfo.UIMgr.GetUI(eUI.MythSlot);
        
    }

    //遊戲開始時
    void Start()
    {
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="vSeat">0,1,2,3,4,5</param>
    /// <param name="vIsSelf">是否是自己玩家</param>
    /// <param name="vPlayerID">玩家ID，自己玩家少傳入1次ID</param>
    public void InitSet(byte vSeat, bool vIsSelf, int vPlayerID)
    {
        //座位編號(0,1,2,3,4,5)
        mSeat = vSeat;
        // The icon component is added at runtime, so each call of InitSet adds another OUISymbol;
        // it is meant to run once per seat.
        mPlayerIcon = this.transform.FindChild("Icon").gameObject.AddComponent<OUISymbol>();
        mPlayerIcon.UI = BaseUI;
        mPlayerIcon.GameType = 117;
        mPlayerIcon.Reset();


        bIsSelf = vIsSelf;
        mNickName = string.Empty;
        if (bIsSelf)
        {
            //玩家ID(用來載入玩家的大頭貼)
            mPlayerID = vPlayerID;
            // Local seat: the head picture loads right away from the given ID, and clicking the
            // icon opens the slot's info panel through Button_Info.
            mPlayerIcon.LoadHeadPic(mPlayerID, false);
            mPlayerIcon.OnUIClick(Button_Info,null);

            //玩家目前擁有
            //玩家目前得分
            //子彈倍率
            mMoneyCoin = this.transform.FindChild("Coin").gameObject.AddComponent<OUINum2>();
            mMoneyCoin.Init("N2_", eNumKind.HIDE, 0, 0, eNumAligh.Center);

            mTotalValue = 0;
            mPointTotal = this.transform.FindChild("Total").gameObject.AddComponent<OUINum>();
            mPointTotal.Init("N2_", eNumKind.HIDE, 0, mTotalValue);

            mScoreValue = 0;
            mGetScore = this.transform.FindChild("Score").gameObject.AddComponent<OUINum>();
            mGetScore.Init("N2_", eNumKind.HIDE, 0, mScoreValue);

            mBetNOValue = 0;
            mBetNum = this.transform.FindChild("Bet").gameObject.AddComponent<OUINum>();
            mBetNum.Init("N2_", eNumKind.HIDE, 0, mBetNOValue);

            mLeaderIcon = this.transform.FindChild("Ranking").GetComponent<UISprite>();
            mLeaderIcon.enabled = false;
            mRankNum = this.transform.FindChild("Ranking/Num").GetComponent<UILabel>();
            mRankNum.text = string.Empty;

            mIndex = 0;
        }
        else
        {
            //隱藏玩家的icon
            mPlayerIcon.OnUIClick(Button_Info2,0);
            // Other seats start empty: the click argument 0 makes Button_Info2 ignore clicks, and
            // icon and total stay hidden until SetNewPlayer fills the seat.
            mPlayerIcon.gameObject.SetActive(false);
            mlbNickName = this.transform.FindChild("Name").GetComponent<UILabel>();
            mlbNickName.text = string.Empty;

            mTotalValue = 0;
            mPointTotal = this.transform.FindChild("N").gameObject.AddComponent<OUINum>();
            mPointTotal.Init("N_", eNumKind.HIDE, 0, mTotalValue);
            mPointTotal.gameObject.SetActive(false);

            // For example vPlayerID 3 finds the particle system under ATKBossOther/03/P01 and sets
            // mIndex to 2.
            string strName = "Panel_MythSlot/EffectContainer/ATKBossOther/" + vPlayerID.ToString("00") + "/P01";
            mLightBall = mUI.FindChild(strName).GetComponent<ParticleSystem>();

            //玩家ID 1 => Index 0
            mIndex = (byte)(vPlayerID - 1);

            mLeaderIcon = this.transform.FindChild("Ranking").GetComponent<UISprite>();
            mLeaderIcon.enabled = false;
            mRankNum = this.transform.FindChild("Ranking/Num").GetComponent<UILabel>();
            mRankNum.text = string.Empty;

        }
    }


    //每一幀被執行
    void Update()
    {
        // Skips effects until the slot exists and has finished initialising, since the flight
        // calls into BaseUI.Slot.
        if ((BaseUI == null) || (BaseUI.Slot == null) ||
            (BaseUI.Slot.IsInitFinish == false))
        {
            return;
        }

        TickEffect(Time.deltaTime);
    }

    //////////////////////////////////////////////
    //特效
    //////////////////////////////////////////////
    #region 特效相關
    private void TickEffect(float deltaTime)
    {
        // Idle seats do nothing; the decrement below runs for every other stage, including the
        // flight, where it slightly changes the angle step.
        if (mState == Const_Myth.PrizeState.EP_None)
        {
            return;
        }

        mKegTime -= deltaTime;

        switch (mState)
        {
            case Const_Myth.PrizeState.EP_FireLight:
                // Takes one frame: resets the ball to the seat origin, shows it, and moves on to
                // EP_ShowBall.
                mKegTime = 0f;

                mLightBall.transform.localPosition = Vector3.zero;
                mLightBall.gameObject.SetActive(true);

                mState = Const_Myth.PrizeState.EP_ShowBall;
                break;
            case Const_Myth.PrizeState.EP_ShowBall:
                // Chooses the landing point once per attack: the table row for this seat plus up
                // to 30 units of random jitter in x and y, z unchanged; the straight-line point
                // restarts at the origin.
                mKegTime = 0f;
                mState = Const_Myth.PrizeState.EP_FlyBall;
                mBallFlag = 1;

                //設置目的地(加亂數)
                float locx = (float)Const_Myth.Other_FlyToBoss[mIndex].x + UnityEngine.Random.Range(-30f, 30f);
                float locy = (float)Const_Myth.Other_FlyToBoss[mIndex].y + UnityEngine.Random.Range(-30f, 30f);
                float locz = (float)Const_Myth.Other_FlyToBoss[mIndex].z;
                mFlyLoc = new Vector3(locx, locy, locz);
                mMidLoc = Vector3.zero;

                //飛上或飛下辦法
                mJumpY = (float)(UnityEngine.Random.Range(60f, 80f));
                // Arc direction follows the parity of the truncated x: 100.4 truncates to 100,
                // even, so the ball dips; 101.7 gives 101 and it rises. Negative odd values leave
                // a remainder of -1, so they also rise.
                if ((int)locx % 2 == 0)
                {
                    mJumpY = -mJumpY;
                }


                break;
            case Const_Myth.PrizeState.EP_FlyBall:
                Vector3 locCurr = Vector3.zero;
                locCurr = mLightBall.transform.localPosition;
                // Phase 1: the angle grows 450 degrees per second (449 net after the decrement at
                // the top), reaching 90 in about 0.2 s, so the offset mJumpY * sin(angle) climbs
                // to its peak.
                if (mBallFlag == 1)
                {
                    mKegTime += 450 * deltaTime;
                    if (mKegTime >= 90)
                    {
                        mKegTime = 90;
                        mBallFlag = 2;
                    }

                    double rad = (double)mKegTime * (Math.PI / 180);
                    float ySin = mJumpY * (float)Math.Sin(rad);

                    // The straight-line point advances by mFlyLoc / 0.4 per second, so after both
                    // 0.2 s phases it is near mFlyLoc; with mFlyLoc.x = 200 it moves 500 units per
                    // second.
                    float TargetY = mMidLoc.y + ((mFlyLoc.y / 2.0f / 0.2f) * deltaTime);
                    float TargetX = mMidLoc.x + ((mFlyLoc.x / 2.0f / 0.2f) * deltaTime);
                    mMidLoc = new Vector3(TargetX, TargetY, 0);
                    locCurr = mMidLoc + new Vector3(0, ySin, 0);

                }
                else if (mBallFlag == 2)
                {
                    // Phase 2 runs the angle back toward 0, bringing the offset back to the
                    // straight line; once the angle reaches 0 or less, the flag moves to 3.
                    mKegTime -= 450 * deltaTime;
                    if (mKegTime <= 0)
                    {
                        mBallFlag = 3;
                    }

                    double rad = (double)mKegTime * (Math.PI / 180);
                    float ySin = mJumpY * (float)Math.Sin(rad);

                    float TargetY = mMidLoc.y + ((mFlyLoc.y / 2.0f / 0.2f) * deltaTime);
                    float TargetX = mMidLoc.x + ((mFlyLoc.x / 2.0f / 0.2f) * deltaTime);
                    mMidLoc = new Vector3(TargetX, TargetY, 0);
                    locCurr = mMidLoc + new Vector3(0, ySin, 0);
                }

                mLightBall.transform.localPosition = locCurr;


                if (mBallFlag == 3)
                {
                    // Snaps to the exact target, since the timed steps only approximate it, then
                    // starts the total animation and reports the hit.
                    mLightBall.transform.localPosition = mFlyLoc;
                    JumpNumGO(0);
                    SetBomb();

                    // Hands a 0.4 s countdown to EP_HideBall, which waits for the jump animation
                    // to finish before committing.
                    mKegTime = 0.4f;
                    mBallFlag = 0;
                    mState = Const_Myth.PrizeState.EP_HideBall;
                }

                break;
            case Const_Myth.PrizeState.EP_HideBall:
                // When the countdown ends, stops the number animation, writes the final total and
                // returns the seat to idle.
                if (mKegTime <= 0)
                {
                    //跳分到最後定座(解決最後一次兩個數字掉下來,有重疊問題)
                    JumpNumStop(0);
                    ReSetAll();
                }
                break;
            case Const_Myth.PrizeState.EP_JumpNum:
                break;
        }
    }
    #endregion

    /// <summary>
    /// 設定新玩家進來,或回復原來玩家
    /// </summary>
    /// <param name="vName">玩家暢的名稱</param>
    /// <param name="vPlayerID">玩家ID</param>
    /// <param name="vScore">玩家目前認嚐積分</param>
    public void SetNewPlayer(string vName, int vPlayerID, int vScore)
    {
        // The local seat keeps its counters and only takes the name and the slot's current bet
        // rate; other seats show name, total and avatar and pass the ID to Button_Info2 for info
        // requests.
        if (bIsSelf)
        {
            mNickName = vName;            
            mPlayerIcon.OnUIClick(Button_Info,null);

            BetNOValue = BaseUI.Slot.BetRate;
        }
        else
        {
            mNickName = vName;
            mlbNickName.text = vName;

            mTotalValue = vScore;
            mPointTotal.Init("N_", eNumKind.HIDE, 0, mTotalValue);
            mPointTotal.gameObject.SetActive(true);

            // ID 0 代表尚未進來,ID = 1 => 為創建者(同自己遊戲情況)
            mPlayerID = vPlayerID;

            mPlayerIcon.gameObject.SetActive(true);
            mPlayerIcon.LoadHeadPic(mPlayerID, false);
            mPlayerIcon.OnUIClick(Button_Info2,mPlayerID);
        }
    }

    /// <summary>
    /// 玩家離開,轉成回復預設值
    /// </summary>
    public void ClearPlayer()
    {
        // Restores an other-player seat to the empty state set by InitSet; it uses mlbNickName,
        // which only the non-self branch of InitSet assigns.
        mPlayerID = 0;
        mNickName = string.Empty;
        mlbNickName.text = string.Empty;

        mTotalValue = 0;
        mPointTotal.Init("N_", eNumKind.HIDE, 0, mTotalValue);
        mPointTotal.gameObject.SetActive(false);

        mPlayerIcon.Reset();
        mPlayerIcon.gameObject.SetActive(false);
    }

    //攻擊魚(為了保存子彈資料)
    public void AttackBoss(int vHP, int vATK, int vTot)
    {
        //為了保存子彈資料
        mOriBossHP = vHP;
        // Values are stored for both seat kinds because SetBomb, JumpNumGO and JumpNumStop read
        // them later; only other seats start the light-ball flight.
        mATKValue = vATK;
        mTempTotal = vTot;
        if (bIsSelf)
        {
            //強打攻擊
            return;
        }
        mState = Const_Myth.PrizeState.EP_FireLight;
    }

    //飛到定點炸凱優
    public void SetBomb()
    {
        // Passes 1 or 0 as the first BossBomb argument to tell the slot whether the local seat
        // made the hit, along with the HP and attack value saved by AttackBoss.
        int oriHp = mOriBossHP;
        if (bIsSelf)
        {
            BaseUI.Slot.BossBomb(1, oriHp, mATKValue);
        }
        else
        {
            BaseUI.Slot.BossBomb(0, oriHp, mATKValue);
        }

        if (!bIsSelf)
        {
            // Only other seats own a light ball; after landing it is parked at the origin and
            // hidden.
            mLightBall.transform.localPosition = Vector3.zero;
            if (mLightBall.gameObject.activeSelf)
            {
                mLightBall.gameObject.SetActive(false);
            }
        }
    }

    //扣分,得分,籌碼掉落
    public void JumpNumGO(byte vKind = 0)
    {
        // Other seats animate over 0.28 s; the local seat over 0.77 s, or 0.8 s for kind 2.
        float TotalTime = 0.28f;
        if (bIsSelf)
        {
            TotalTime = 0.77f;
            if (vKind == 2)
            {
                TotalTime = 0.8f;
            }
        }
        if (vKind == 0)
        {
            // Kind 0 counts the total up by the stored attack value, e.g. 1200 with mATKValue 50
            // runs to 1250; the field itself changes only in JumpNumStop.
            mPointTotal.NumJumper(mTotalValue, mTotalValue + mATKValue, TotalTime);
        }
        else if (vKind == 1)
        {
            // Kinds 1 and 2 drive the score and coin counters, which InitSet creates only for the
            // local seat.
            int Start = mGetScore.Value;
            int End = mGetScore.Value + BaseUI.Slot.PrizeRate;
            mGetScore.NumJumper(Start, End, TotalTime);
        }
        else if (vKind == 2)
        {
            // Kind 2 drains the score from the prize rate to zero while the coin counter runs to
            // the slot's chip count, with the money sound.
            mGetScore.NumJumper(BaseUI.Slot.PrizeRate, 0, TotalTime);
            mMoneyCoin.NumJumper(mHaveCoin, BaseUI.Slot.PlayerHaveChip, TotalTime);
            BaseUI.Slot.mAud_GetMoney.PlayOneShot();
        }
    }

    //停止跳數字
    public void JumpNumStop(byte vKind = 0)
    {
        if (vKind == 0)
        {
            // Follows the JumpNumGO call of the same kind: it stops the animation and sets the
            // real value through the property, so display and field agree.
            mPointTotal.StopNumJumper();
            TotalValue = mTotalValue + mATKValue;
            // A positive total from AttackBoss overrides the computed sum and is used only once;
            // then the slot re-sorts the rankings.
            if (mTempTotal > 0)
            {
                TotalValue = mTempTotal;
                mTempTotal = 0;
            }
            BaseUI.Slot.SortRanking(0);
        }
        else if (vKind == 1)
        {
            mGetScore.StopNumJumper();
            // Adds the prize rate to the score, matching the end value of the kind 1 animation.
            ScoreValue = ScoreValue + BaseUI.Slot.PrizeRate;
        }
        else if (vKind == 2)
        {
            mGetScore.StopNumJumper();
            ScoreValue = 0;
            mMoneyCoin.StopNumJumper();
            HaveCoin = BaseUI.Slot.PlayerHaveChip;
            BaseUI.Slot.mAud_GetMoney.Stop();
        }
    }

    /// <summary>
    /// 回復預設值
    /// </summary>
    public void ReSetAll()
    {
        // Returning to EP_None makes TickEffect stop until the next AttackBoss.
        mState = Const_Myth.PrizeState.EP_None;
        mKegTime = 0;
        mBallFlag = 0;
    }

    public void RankingSet(int vRank)
    {
        // Only ranks 1 and 2 get an icon, each with its own sprite and size; any other value,
        // including 0, hides the icon and clears the number.
        if (vRank == 1)
        {
            mLeaderIcon.enabled = true;
            mLeaderIcon.spriteName = "L_7";
            mLeaderIcon.width = 46; 
            mLeaderIcon.height = 38;
            mRankNum.text = "1";
        }
        else if (vRank == 2)
        {
            mLeaderIcon.enabled = true;
            mLeaderIcon.spriteName = "L_8";
            mLeaderIcon.width = 40;
            mLeaderIcon.height = 34;
            mRankNum.text = "2";
        }
        else
        {
            mLeaderIcon.enabled = false;
            mRankNum.text = string.Empty;
        }
    }
    
    //Button
    void Button_Info(object vObject)
    {
        if ((bIsSelf) && (BaseUI != null))
        {
            BaseUI.Slot.Open_Info();
        }
    }
    protected void Button_Info2(object vObject)
    {
        // The argument is the player ID passed to OnUIClick; 0 marks an empty seat, so no info
        // request is sent.
        int ID = (int)vObject;
        if (ID != 0)
        {
            GameInfo.CommunityMgr.Send_GetPlayerInfo(ID);
        }
    }

    private void SetPointTotal(int vValue)
    {
        mTotalValue = vValue;
        // The null check lets a value be stored when the counter was never created, as for the
        // score, bet and coin counters on other seats.
        if (mPointTotal != null)
        {
            mPointTotal.Value = vValue;
        }
    }

    private void SetScore(int vValue)
    {
        mScoreValue = vValue;
        if (mGetScore != null)
        {
            mGetScore.Value = vValue;
        }
    }

    private void SetBetNum(int vValue)
    {
        mBetNOValue = vValue;
        if (mBetNum != null)
        {
            mBetNum.Value = vValue;
        }
    }


    private void SetHaveCoin(int vValue)
    {
        mHaveCoin = vValue;
        if (mMoneyCoin != null)
        {
            mMoneyCoin.Value = mHaveCoin;
        }
    }
}
