/*
 * Animates a pool of coin sprites that pop out, bounce and then fly to a target point. CreateCoins
 * loads the atlas, builds Coin0, clones it into the per-coin arrays and leaves the pool stopped.
 * Play starts the show phase, in which TickBefore bounces the coins one at a time. BackCoin starts
 * a hold of Continued seconds, after which TickAfter sends the coins to mTargetPos one after
 * another and calls Stop once the last shown coin hides. mAllVisible selects the phase, mCoinFlag
 * holds each coin's step, and the coins share mMoveTime as a running timer.
 */
using UnityEngine;
using System;
using System.Collections;

public class OUIGoldCoins : MonoBehaviour {
    /// <summary>
    /// Phase values for mAllVisible: showing the coins, holding them after BackCoin, and sending
    /// them back.
    /// </summary>
    const byte VISIBLE_BEFORE = 0;
    const byte VISIBLE_NOW = 1;
    const byte VISIBLE_AFTER = 2;

    /// <summary>
    /// Per-coin step stored in mCoinFlag. A coin only moves forward through these values; it
    /// returns to TURN0 only on Stop, Play, CreateCoins or ReSetAmount.
    /// </summary>
    enum eOverSatus {TURN0, MOVE_LEFT2RIGHT, MOVE_BOOM, MOVE_RIGHT2LEFT, TURN1, MOVE_DOWN, OVER }

    private TUI_Base mUI;
    private UISprite[] mCoinTex;
    private UISpriteAnimation[] mCoinAni;

    private Vector3 mBeginPos = new Vector3(0, 0, 0);
    private Vector3 mTargetPos = new Vector3(300, 300, 0);

    /// <summary>
    /// Per-coin bounce: x is the horizontal distance covered over the whole bounce and y is the
    /// peak height. Coin 0 always has x 0.
    /// </summary>
    private Vector3[] mJumpPos;

    /// <summary>
    /// Ranges that the random x and y of mJumpPos are drawn from. Changing them through SetXRange
    /// or SetYRange also redraws the values.
    /// </summary>
    private Vector2 mRangeX = new Vector2(-230, 230);
    private Vector2 mRangeY = new Vector2(160, 200);

    private float mIntervalTime = 0.09f;
    /// <summary>
    /// When 1, per-coin timings come from TotalShowTime and TotalBackTime divided by the coin count
    /// instead of from the fixed fields.
    /// </summary>
    private byte mShowKind = 0;

    /// <summary>
    /// Delay between successive coins leaving in the back phase. BackCoin copies it into
    /// mMoveBackTime, halved when more than 40 coins are in play.
    /// </summary>
    private float mMoveBackFIX = 0.04f;
    private float mBackTime = 0.5f;
    private float mContinued = 2.0f;

    private float mTotalShowTime = 1.5f;
    private float mTotalBackTime = 1.5f;

    private float[] mOverTime;
    private int[] mCoinFlag;
    /// <summary>
    /// Number of coin objects and array slots actually built. mCoinTotal can be lower than this
    /// after ReSetAmount shrinks the pool.
    /// </summary>
    private int mRealTotal = 0;
    private int mCoinTotal = 0;
    /// <summary>
    /// Number of coins taking part in the current show. Play and AddCoin set it, and it is trimmed
    /// to the last shown coin when the hold ends.
    /// </summary>
    private int mCoinNowNo = 0;
    private float mMoveBackTime = 0.0f;
    /// <summary>
    /// Shared timer: the bounce angle in degrees during the show phase, elapsed seconds during the
    /// hold, and the remaining stagger delay while coins are sent back.
    /// </summary>
    private float mMoveTime = 0;
    private byte mAllVisible = 0;
    private bool mIsStop = false;
    private bool isAllReady = false;
//-----------------------------------------------------------------------------
    public TUI_Base UI {
        get { return mUI; }
        set { SetUI(value); }
    }

    public byte ShowKind {
        get { return mShowKind; }
        set { mShowKind = value; }
    }
    public float IntervalTime {
        get { return mIntervalTime; }
        set { mIntervalTime = value; }
    }
    public float MoveBackFIX {
        get { return mMoveBackFIX; }
        set { mMoveBackFIX = value; }
    }
    public float BackTime {
        get { return mBackTime; }
        set { mBackTime = value; }
    }
    public float Continued {
        get { return mContinued; }
        set { mContinued = value; }
    }
    public bool IsStop {
        get { return mIsStop; }
    }
    public bool AllReady {
        get { return isAllReady; }
    }
    public float TotalShowTime {
        get { return mTotalShowTime; }
        set { mTotalShowTime = value; }
    }
    public float TotalBackTime {
        get { return mTotalBackTime; }
        set { mTotalBackTime = value; }
    }
//-----------------------------------------------------------------------------
    void Awake() {

    }
//-----------------------------------------------------------------------------
    void Start() {

    }
//-----------------------------------------------------------------------------
    void Update() {
        // Nothing runs before CreateCoins finishes or while the pool is stopped, which is the
        // state CreateCoins leaves it in.
        if (isAllReady == false) return;
        if (mIsStop) return;

        // Marks every active coin sprite as changed each frame so NGUI redraws the positions and
        // colors set directly on it.
        for (int i = 0; i < mCoinTotal; ++i) {
            mCoinTex[i].MarkAsChanged();
        }

        if (mAllVisible == VISIBLE_BEFORE) {
            TickBefore();
        }
        else {
            TickAfter();
        }
    }
//-----------------------------------------------------------------------------
    void OnDestroy() {
    }

//-----------------------------------------------------------------------------

    private void SetUI(TUI_Base vUI) {
        mUI = vUI;
        // Assigning the UI also registers this component as the manager's GoldCoins.
        GameInfo.GoldCoinMgr.GoldCoins = this;
    }
    //-----------------------------------------------------------------------------
    private void TickBefore() {
        float zInterval = mIntervalTime;
        if (ShowKind == 1) {
            // Splits the total show time over both halves of every bounce. For example, 1.5 s over
            // 10 coins gives 0.075 s per half, or 0.15 s per coin.
            zInterval = mTotalShowTime / mCoinNowNo / 2f;
        }

        // Each branch breaks, so in each frame only the first coin still in TURN0, MOVE_LEFT2RIGHT
        // or MOVE_BOOM advances. Finished coins sit in MOVE_RIGHT2LEFT and are skipped, so the
        // coins bounce one after another.
        for (int i = 0; i < mCoinNowNo; ++i) {
            if (mCoinFlag[i] == (int)eOverSatus.TURN0) { // show ani
                // Fades the coin in over the full bounce time and starts its animation; the coin's
                // movement begins on the next frame.
                TweenColor.Begin(mCoinTex[i].gameObject, zInterval * 2f, new Color(1, 1, 1, 1));
                mCoinTex[i].enabled = true;
                mCoinAni[i].Play();
                mCoinFlag[i] = (int)eOverSatus.MOVE_LEFT2RIGHT;
                break;
            }
            else if (mCoinFlag[i] == (int)eOverSatus.MOVE_LEFT2RIGHT) {
                // The angle climbs from 0 to 90 degrees over zInterval seconds, so the height
                // follows y times its sine and peaks at the end of this half.
                mMoveTime += 90.0f / zInterval * Time.deltaTime;
                if (mMoveTime >= 90.0f) {
                    mMoveTime = 90.0f;
                    mCoinFlag[i] = (int)eOverSatus.MOVE_BOOM;
                }
                double rad = mMoveTime * Math.PI / 180;
                float newYAsis = mJumpPos[i].y * (float)Math.Sin(rad);
                // Each half-bounce covers half of mJumpPos.x horizontally. For example, x 200 with
                // zInterval 0.09 moves about 100 units in each half.
                float newXAsis = mCoinTex[i].transform.localPosition.x + mJumpPos[i].x / 2f / zInterval * Time.deltaTime;
                mCoinTex[i].transform.localPosition = new Vector3(newXAsis, newYAsis, 0);
                break;
            }
            else if (mCoinFlag[i] == (int)eOverSatus.MOVE_BOOM) {
                // The angle falls back to 0, which brings the coin down to y 0 near its jump x.
                // The coin then waits in MOVE_RIGHT2LEFT.
                mMoveTime -= 90.0f / zInterval * Time.deltaTime;
                if (mMoveTime <= 0.0f) {
                    mMoveTime = 0.0f;
                    mCoinFlag[i] = (int)eOverSatus.MOVE_RIGHT2LEFT;
                }
                double rad = mMoveTime * Math.PI / 180;
                float newYAsis = mJumpPos[i].y * (float)Math.Sin(rad);
                float newXAsis = mCoinTex[i].transform.localPosition.x + mJumpPos[i].x / 2f / zInterval * Time.deltaTime;
                mCoinTex[i].transform.localPosition = new Vector3(newXAsis, newYAsis, 0);
                break;
            }
        }
    }

    //-----------------------------------------------------------------------------
    private void TickAfter() {
        float zBackTime = mBackTime;
        float zMoveTime = mMoveBackTime;
        if (ShowKind == 1) {
            // Splits TotalBackTime per coin into 90 percent flight and 10 percent stagger. For
            // example, 1.5 s over 10 coins gives 0.135 s of flight and 0.015 s of stagger.
            zBackTime = mTotalBackTime / mCoinNowNo * 0.9f;
            zMoveTime = mTotalBackTime / mCoinNowNo * 0.1f;
        }

        if (mAllVisible == VISIBLE_NOW) {
            mMoveTime += Time.deltaTime;
            // The hold lasts for the seconds given to BackCoin; with 0 it ends on the first frame.
            if (mMoveTime >= mContinued) {
                mAllVisible = VISIBLE_AFTER;
                mMoveTime = 0;
                // Drops coins counted by AddCoin that were never enabled, so the back phase and
                // its end test cover only coins that were shown.
                for (int i = mCoinNowNo - 1; i >= 0; --i) {
                    if (mCoinTex[i].enabled == true) {
                        mCoinNowNo = i + 1;
                        break;
                    }
                }
                for (int i = 0; i < mCoinNowNo; ++i) {
                    mCoinFlag[i] = (int)eOverSatus.MOVE_RIGHT2LEFT;
                    // Snaps each coin to its landing spot at y 0 with full alpha, so every flight
                    // starts from that spot.
                    mCoinTex[i].transform.localPosition = new Vector3(mJumpPos[i].x, 0, 0);
                    mCoinTex[i].color = new Color(1, 1, 1, 1);
                }
            }
        }
        else if (mAllVisible == VISIBLE_AFTER) {
            // A coin in MOVE_RIGHT2LEFT starts its flight tween and moves to TURN1. A coin in
            // TURN1 holds back the later coins until the stagger delay runs out, then subtracts
            // that delay from its own remaining flight time. MOVE_DOWN only counts down and uses
            // continue, so several coins can be in flight at once.
            for (int i = 0; i < mCoinNowNo; ++i) {
                if (mCoinFlag[i] == (int)eOverSatus.MOVE_RIGHT2LEFT) {// hide ani
                    mMoveTime = zMoveTime;
                    mOverTime[i] = zBackTime;
                    mCoinFlag[i] = (int)eOverSatus.TURN1;
                    // TweenPosition takes mTargetPos as it is at this moment, so SetTargetPos only
                    // affects coins that start later.
                    TweenPosition.Begin(mCoinTex[i].gameObject, zBackTime, mTargetPos);
                    break;
                }
                else if (mCoinFlag[i] == (int)eOverSatus.TURN1) { // turn
                    mMoveTime -= Time.deltaTime;
                    if (mMoveTime <= 0) {
                        mOverTime[i] -= zMoveTime;
                        mMoveTime = 0;
                        mCoinFlag[i] = (int)eOverSatus.MOVE_DOWN;
                    }
                    break;
                }
                else if (mCoinFlag[i] == (int)eOverSatus.MOVE_DOWN) {
                    mOverTime[i] -= Time.deltaTime;
                    if (mOverTime[i] <= 0) {
                        mCoinTex[i].enabled = false;
                        mOverTime[i] = 0;
                        mCoinFlag[i] = (int)eOverSatus.OVER;
                    }
                    continue;
                }
            }
            // The last coin starts last, so when it hides the whole return is over.
            if (mCoinTex[mCoinNowNo - 1].enabled == false) {
                Stop();
            }
        }
    }

    //-----------------------------------------------------------------------------
    public void Stop() {
        if (mIsStop == true){return;} ; 
        mIsStop = true;
        mAllVisible = VISIBLE_BEFORE;
        mMoveTime = 0;
        mCoinNowNo = 1;
        // Every built coin is reset to hidden, half transparent, at the origin, paused and in
        // TURN0.
        for (int i = 0; i < mCoinTotal; ++i) {
            mCoinTex[i].color = new Color(1, 1, 1, 0.5f);
            mCoinTex[i].transform.localPosition = Vector3.zero;
            mCoinTex[i].enabled = false;
            mCoinAni[i].Pause();
            mOverTime[i] = 0;
            mCoinFlag[i] = (int)eOverSatus.TURN0;
        }
    }

    //-----------------------------------------------------------------------------
    public void Play(int vNum = 1) {
        // Only starts from the stopped state, which CreateCoins leaves behind. Calling Play before
        // CreateCoins or during a show does nothing.
        if (mIsStop == false) { return; }
        mIsStop = false;
        mAllVisible = VISIBLE_BEFORE;
        mMoveTime = 0;
        mCoinNowNo = vNum;
        for (int i = 0; i < mCoinTotal; ++i) {
            mCoinTex[i].color = new Color(1, 1, 1, 0.5f);
            mCoinTex[i].transform.localPosition = Vector3.zero;
            mOverTime[i] = 0;
            mCoinFlag[i] = (int)eOverSatus.TURN0;
        }
        // Only the first vNum coins are enabled here; coins added later by AddCoin are enabled
        // when TickBefore reaches them.
        for (int i = 0; i < mCoinNowNo; ++i) {
            mCoinTex[i].enabled = true;
            mCoinAni[i].Play();
        }
    }

    //-----------------------------------------------------------------------------
    public void AddCoin(int vNum = 1) {
        if (mIsStop == true) { return; }
        // Clamps the count to the active total. For example, with 30 coins and 28 in play, adding
        // 5 gives 30.
        if (mCoinNowNo + vNum >= mCoinTotal) {
            mCoinNowNo = mCoinTotal;
            return;
        }

        mCoinNowNo += vNum;
    }

    //-----------------------------------------------------------------------------
    public void BackCoin(float vSec = 0.0f) {
        if (mIsStop == true) { return; }
        mMoveTime = 0;
        // Switches to the hold phase. Coins that have not bounced yet stay where they are, because
        // TickBefore no longer runs.
        mContinued = vSec;
        mAllVisible = VISIBLE_NOW;
        // Up to 40 coins use the full stagger and more than 40 use half, so large batches leave
        // faster. This value is used only when ShowKind is not 1.
        if (mCoinNowNo <= 40) {
            mMoveBackTime = mMoveBackFIX;
        }
        else {
            mMoveBackTime = (mMoveBackFIX / 2);
        }
    }

    //-----------------------------------------------------------------------------
    public IEnumerator CreateCoins(int vNum, Vector3 vTarPos = new Vector3(), Vector3 vBegPos = new Vector3()) {
        // Runs only once; later calls end at once, and ReSetAmount changes the count afterwards.
        if (isAllReady == true) { yield break; }

        mBeginPos = vBegPos;
        mTargetPos = vTarPos;
        transform.localPosition = mBeginPos;

        TResObject vObject = new TResObject();
        string vName = "Mat_GoldCoin";
        // Loads the coin atlas from the language-specific lobby folder under persistentDataPath.
        // The coroutine waits for the load to finish before building any sprite.
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
        yield return StartCoroutine(GameInfo.DataMgr.LoadAtlasAndFree(vPath, vName, vObject));
        GameObject zObj = vObject.Obj as GameObject;

        // Builds the template Coin0 by hand: a hidden, half-transparent 64 by 64 sprite with a
        // paused sprite animation.
        GameObject vObj = new GameObject();
        vObj.name = "Coin0";
        vObj.transform.parent = gameObject.transform;
        vObj.transform.localScale = new Vector3(1, 1, 1);
        UISprite vInfo = vObj.AddComponent<UISprite>();
        vInfo.GetComponent<UIWidget>().width = 64;
        vInfo.GetComponent<UIWidget>().height = 64;
        vInfo.atlas = zObj.GetComponent<UIAtlas>();
        vInfo.spriteName = "G1";
        vInfo.color = new Color(1, 1, 1, 0.5f);
        vInfo.enabled = false;
        UISpriteAnimation zInfo = vObj.AddComponent<UISpriteAnimation>();
        zInfo.Pause();

        mCoinTotal = vNum;
        mRealTotal = mCoinTotal;
        mCoinTex = new UISprite[mCoinTotal];
        mCoinAni = new UISpriteAnimation[mCoinTotal];
        mOverTime = new float[mCoinTotal];
        mCoinFlag = new int[mCoinTotal];
        mJumpPos = new Vector3[mCoinTotal];

        // Coin0 is found again by name, as the clones are in ReSetAmount, so the "Coin" plus index
        // naming must be kept.
        GameObject zCoin = gameObject.transform.FindChild("Coin0").gameObject;
        mCoinTex[0] = zCoin.GetComponent<UISprite>();
        mCoinAni[0] = zCoin.GetComponent<UISpriteAnimation>();
        mJumpPos[0] = Vector3.zero;
        for (int i = 1; i < mCoinTotal; ++i) {
            GameObject vNew = GameObject.Instantiate(zCoin) as GameObject;
            vNew.name = "Coin" + i.ToString();
            vNew.transform.parent = gameObject.transform;
            vNew.transform.localEulerAngles = new Vector3(0, 0, 0);
            vNew.transform.localScale = new Vector3(1, 1, 1);
            mCoinTex[i] = vNew.gameObject.GetComponent<UISprite>();
            mCoinTex[i].enabled = false;
            mCoinAni[i] = vNew.gameObject.GetComponent<UISpriteAnimation>();
            mCoinAni[i].Pause();
        }

        for (int i = 0; i < mCoinTotal; ++i) {
            // Coin 0 jumps straight up. Every other coin gets a random horizontal distance within
            // mRangeX, and every coin gets a random height within mRangeY.
            float vRangX = UnityEngine.Random.Range(mRangeX.x, mRangeX.y);
            if (i == 0) {
                mJumpPos[i] = Vector3.zero;
            }
            else {
                mJumpPos[i] = new Vector3(vRangX, 0, 0);
            }
            float vRangY = UnityEngine.Random.Range(mRangeY.x, mRangeY.y);
            mJumpPos[i].y = vRangY;

            mCoinTex[i].transform.localPosition = Vector3.zero;
            // Integer Random.Range excludes the upper bound, so each coin's rate is 13 to 16
            // frames per second and the coins animate out of step.
            int vFrame = UnityEngine.Random.Range(-2, 2);
            mCoinAni[i].framesPerSecond = 15 + vFrame;
            mOverTime[i] = 0;
            mCoinFlag[i] = (int)eOverSatus.TURN0;
        }
        mIsStop = true;
        isAllReady = true;
        // Registers this component with the manager again here, so the manager has it even if UI
        // was never assigned.
        if (GameInfo.GoldCoinMgr != null) {
            GameInfo.GoldCoinMgr.GoldCoins = this;
        }

        yield break;
    }

    //-----------------------------------------------------------------------------
    public void ReSetAmount(int vNum) {
        if (vNum == mRealTotal) {
            mCoinTotal = mRealTotal;
            return;
        }
        Stop();

        // Shrinking only lowers the active count and keeps the extra objects and arrays, so a
        // later grow back up to mRealTotal only restores the count.
        if (vNum < mRealTotal) {
            mCoinTotal = vNum;
            return;
        }

        // Growing past mRealTotal rebuilds the arrays at the new size and rebinds every coin from
        // the scene children.
        mCoinTex = null;
        mCoinAni = null;
        mJumpPos = null;
        mOverTime = null;
        mCoinFlag = null;

        mCoinTex = new UISprite[vNum];
        mCoinAni = new UISpriteAnimation[vNum];
        mOverTime = new float[vNum];
        mCoinFlag = new int[vNum];
        mJumpPos = new Vector3[vNum];

        GameObject zCoin = gameObject.transform.FindChild("Coin0").gameObject;

        // Only the missing indices get new clones of Coin0; the existing children are reused.
        for (int i = mCoinTotal; i < vNum; ++i) {
            GameObject vNew = GameObject.Instantiate(zCoin) as GameObject;
            vNew.name = "Coin" + i.ToString();
            vNew.transform.parent = gameObject.transform;
            vNew.transform.localEulerAngles = new Vector3(0, 0, 0);
            vNew.transform.localScale = new Vector3(1, 1, 1);
        }

        // Every coin gets new random jump values and a new frame rate, so the earlier bounce
        // shapes are not kept.
        for (int i = 0; i < vNum; ++i) {
            GameObject vNew = gameObject.transform.FindChild("Coin" + i.ToString()).gameObject;
            mCoinTex[i] = vNew.gameObject.GetComponent<UISprite>();
            mCoinTex[i].enabled = false;
            mCoinAni[i] = vNew.gameObject.GetComponent<UISpriteAnimation>();
            int vFrame = UnityEngine.Random.Range(-2, 2);
            mCoinAni[i].framesPerSecond = 15 + vFrame;
            mCoinAni[i].Pause();
            mCoinTex[i].transform.localPosition = Vector3.zero;
            float vRangX = UnityEngine.Random.Range(mRangeX.x, mRangeX.y);
            if (i == 0) {
                mJumpPos[i] = Vector3.zero;
            }
            else {
                mJumpPos[i] = new Vector3(vRangX, 0, 0);
            }
            float vRangY = UnityEngine.Random.Range(mRangeY.x, mRangeY.y);
            mJumpPos[i].y = vRangY;

            mOverTime[i] = 0;
            mCoinFlag[i] = (int)eOverSatus.TURN0;
        }
        mCoinTotal = vNum;
        mRealTotal = mCoinTotal;
    }

    //-----------------------------------------------------------------------------
    public void SetXRange(float vMin, float vMax) {
        mRangeX = new Vector2(vMin, vMax);
        // Starts at 1 so coin 0 keeps its straight-up bounce.
        for (int i = 1; i < mCoinTotal; ++i) {
            float vRangX = UnityEngine.Random.Range(mRangeX.x, mRangeX.y);
            mJumpPos[i].x = vRangX;
        }
    }

    //-----------------------------------------------------------------------------
    public void SetYRange(float vMin, float vMax) {
        mRangeY = new Vector2(vMin, vMax);
        for (int i = 0; i < mCoinTotal; ++i) {
            float vRangY = UnityEngine.Random.Range(mRangeY.x, mRangeY.y);
            mJumpPos[i].y = vRangY;
        }
    }

    //-----------------------------------------------------------------------------
    public void SetBeginPos(Vector3 vPos) {
        mBeginPos = vPos;
        base.transform.localPosition = mBeginPos;
        for (int i = 0; i < mCoinTotal; ++i) {
            mCoinTex[i].transform.localPosition = Vector3.zero;
        }
    }

    //-----------------------------------------------------------------------------
    public void SetTargetPos(Vector3 vPos) {
        mTargetPos = vPos;
    }
    //-----------------------------------------------------------------------------
}
