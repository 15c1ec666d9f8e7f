/*
 * Base Unity component for table betting games. Each frame Update measures real elapsed time, then
 * runs the waiting-dots animation, the subclass hooks for bet countdown, delayed bet sending, deal
 * display and chip updates, and finally the disconnect watch, in that order. Subclasses supply
 * initialisation, bet handling and network send/receive, while this class holds the shared table
 * settings and the quit flow back to the lobby. Chip values come from
 * Const_BetChip.GetChipList(GameKind); that list picks a default chip and maps chip values to the
 * 1-based codes in bet messages. Several coroutines turn a money amount into a stack of chip
 * sprites, largest value first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LanmeLor.Memory;

public abstract class OBaseTableGame : MonoBehaviour
{
    #region 變數
    // 所屬介面
    protected TUI_Base mTableUI;
    // The games set their screen under these names; the base reads it as mTableUI.
    protected TUI_Base UIBase { get { return mTableUI; } set { mTableUI = value; } }
    protected TUI_Base fUI { get { return mTableUI; } set { mTableUI = value; } }
    protected TUI_Base mUI { get { return mTableUI; } set { mTableUI = value; } }

    // 來自外部設定值
    public int GameKind { get { return mGameKind; } set { mGameKind = value; } } // 遊戲種類
    /// <summary>
    /// Assignments to MineSeatIdx go through the virtual SetMineSeatIdx, so an override can react
    /// to every seat change.
    /// </summary>
    public byte MineSeatIdx { get { return mMineSeatIdx; } set { SetMineSeatIdx(value); } }

    // 初始化

    public bool IsIntoFinish { get { return mIsIntoFinish; } set { mIsIntoFinish = value; } }
    public bool IsInitFinish { get { return mIsInitFinish; } set { mIsInitFinish = value; } }
    private int mGameKind;
    private byte mMineSeatIdx = 0;
    private bool mIsIntoFinish = false;
    private bool mIsInitFinish = false;
    
    // 桌子設定
    public byte TableID { get { return mTableID; } set { SetTableID(value); } }
    /// <summary>
    /// These three setters also route through virtual Set methods. Assignments made inside
    /// SetBetInfo therefore reach any override too.
    /// </summary>
    public int PlayerMoney { get { return mPlayerMoney; } set { SetPlayerMoney(value); } }
    public int BetChipKind { get { return mBetChipKind; } set { SetBetChipKind(value); } }
    public int MaxBetMoney { get { return mMaxBetMoney; } set { SetMaxBetMoney(value); } }
    public bool CanStartBet { get { return mCanStartBet; } set { mCanStartBet = value; } }

    /// <summary>
    /// Update rewrites RealTick every frame as real seconds since the previous frame, unaffected by
    /// Time.timeScale. DoWaitStartGame adds it to CalcSecond to time the waiting dots.
    /// </summary>
    public float RealTick { get { return mRealTick; } set { mRealTick = value; } }
    public float CalcSecond { get { return mCalcSecond; } set { mCalcSecond = value; } }
    public float StageTime { get { return mStageTime; } set { mStageTime = value; } }

    private byte mTableID;  
    private int mPlayerMoney;
    /// <summary>
    /// Stays 100 until SetBetInfo picks the first positive value from the chip list.
    /// SetChipObj_ChipClick_Sideslip divides the money by it to count chips.
    /// </summary>
    private int mBetChipKind = 100;
    private int mMaxBetMoney;
    private bool mCanStartBet = false;

    private float mRealTick;
    private float mBeforeTick;
    private float mCalcSecond;
    private float mStageTime = -11f;

    // 資料
    private bool mDisConnectIsSendQuit = false;
    /// <summary>
    /// Button_Confirm sets this to true just before Send_Quit.
    /// </summary>
    private bool mIsReadyQuit = false;
    private bool mIsPlayedGame = false;
    public bool IsReadyQuit { get { return mIsReadyQuit; } set { mIsReadyQuit = value; } }
    public bool IsPlayedGame { get { return mIsPlayedGame; } set { mIsPlayedGame = value; } }
    public bool IsJustInto { get { return mIsJustInto; } set { mIsJustInto = value; } }
    /// <summary>
    /// DoWaitStartGame animates only while this is true.
    /// </summary>
    private bool mIsJustInto = true;

    // 舞台
    public UISprite StageKind_Sprite { get { return mStageKind_Sprite; } set { mStageKind_Sprite = value; } }
    public UISprite StageKindBg_Sprite { get { return mStageKindBg_Sprite; } set { mStageKindBg_Sprite = value; } }
    public UISprite StageTitle_Sprite { get { return mStageTitle_Sprite; } set { mStageTitle_Sprite = value; } }
    public UISprite StageTitleBg_Sprite { get { return mStageTitleBg_Sprite; } set { mStageTitleBg_Sprite = value; } }
    public GameObject[] StagePoint { get { return mStagePoint; } set { mStagePoint = value; } }

    private UISprite mStageKind_Sprite;
    private UISprite mStageKindBg_Sprite;
    private UISprite mStageTitle_Sprite;
    private UISprite mStageTitleBg_Sprite;
    private GameObject[] mStagePoint;
    /// <summary>
    /// Index of the next waiting dot to light, from 0 to 3. Reaching 3 makes the next step hide all
    /// dots and restart at 0.
    /// </summary>
    private byte mNowStagePoint = 0;

    // 延遲投注
    public float SendBetDelayTime { get { return mSendBetDelayTime; } set { mSendBetDelayTime = value; } }
    private float mSendBetDelayTime = -11f;

    // 玩家資訊
    public rUI_BoardGameData BoardGameInfo { get { return mBoardGameInfo; } set { mBoardGameInfo = value; } }
    /// <summary>
    /// SetBetInfo reads LimitMaxBet from this data.
    /// </summary>
    private rUI_BoardGameData mBoardGameInfo = new rUI_BoardGameData(0, 0);

    // 音樂
    public TAudio Aud_SingleBet { get { return mAud_SingleBet; } set { mAud_SingleBet = value; } }
    public TAudio Aud_Music { get { return mAud_Music; } set { mAud_Music = value; } }
    public TAudio Aud_Command { get { return mAud_Command; } set { mAud_Command = value; } }
    private TAudio mAud_SingleBet;
    private TAudio mAud_Music;
    private TAudio mAud_Command;
    #endregion

    #region Unity內建函數
    protected virtual void Awake()
    {
        // Three slots for the waiting dots. An override of Awake must call the base, or
        // DoWaitStartGame reads a null array. The dots stay idle until a subclass fills slot 0.
        mStagePoint = new GameObject[3];
    }

    protected virtual void Start()
    {
    }

    protected virtual void Update()
    {
        // 記錄每幀時間
        RealTick = Time.realtimeSinceStartup - mBeforeTick;
        mBeforeTick = Time.realtimeSinceStartup;

        // 開局等待特效
        DoWaitStartGame();

        // 投注時間
        DoBetTimeReciprocal();

        // 延遲投注
        DoSendBetDelay();

        // 發牌邏輯
        DoDealDisplay();

        // 斷線偵測
        DoDisConnectReciprocal();

        // 碼子增減
        DoChipUpdate();
    }
    #endregion

    #region 繪圖函數區
    protected abstract IEnumerator Init();
    protected abstract bool CheckIsInGame();
    protected abstract bool CheckCanAction();
    protected abstract bool CheckCanChangeCoin();
    protected abstract void DoNewGame();
    /// <summary>
    /// Update calls these hooks every frame, so overrides must return quickly and check their own
    /// state.
    /// </summary>
    protected abstract void DoBetTimeReciprocal();
    protected abstract void DoSendBetDelay();
    protected abstract void DoDealDisplay();
    protected abstract void DoChipUpdate();
    protected abstract void DoStageAction();
    protected abstract void DoClearBetData(object vValue = null);
    protected abstract void DoSetBeforeBetData();
    protected abstract void DoContinueBet(object vValue = null);
    protected abstract void DoChipBet(object vValue = null);
    public abstract void DoInto(object vValue = null);
    public abstract void DoChangeCoin(object vValue = null);
    public abstract void DoSetCoinData(object vValue = null);

    /// <summary>
    /// Button_ClearBet and Button_ContinueBet trigger the clear and continue sends; Button_Confirm
    /// triggers Send_Quit.
    /// </summary>
    protected abstract void Send_Bet(object iObject = null);
    protected abstract void Send_ClearBet();
    protected abstract void Send_ContinueBet();

    protected abstract void Send_Quit();
    public abstract void Send_ChangeCoin();

    public abstract void Rcv_OtherPlayer(ByteArrayBuffer vMsg);
    public abstract void Rcv_BetResult(ByteArrayBuffer vMsg);
    public abstract void Rcv_PlayerLeave(ByteArrayBuffer vMsg);
    public abstract void Rcv_Clearing(ByteArrayBuffer vMsg);

    /// <summary>
    /// Button_BoardGameClearing calls this before it closes the table screen and opens the lobby.
    /// </summary>
    protected abstract void Free();
    #endregion

    #region 外部調用函數
    // 設 取用數據
    public bool CheckIsIntoFinish()
    {
        return mIsIntoFinish;
    }

    // 設 取用數據
    public bool CheckIsCanStartBet()
    {
        return mCanStartBet;
    }
    #endregion

    #region 內部獨自用函數區
    // 設 座位號
    protected virtual void SetMineSeatIdx(byte vMineSeatIdx)
    {
        mMineSeatIdx = vMineSeatIdx;
    }

    // 設 桌號
    protected virtual void SetTableID(byte vTableID)
    {
        mTableID = vTableID;
    }

   
    // 設 玩家金額
    protected virtual void SetPlayerMoney(int vPlayerMoney)
    {
        mPlayerMoney = vPlayerMoney;
    }

    // 設 碼子金額
    protected virtual void SetBetChipKind(int vChipKind)
    {
        mBetChipKind = vChipKind;
    }
    

    // 設 最大下注額
    protected virtual void SetMaxBetMoney(int vMaxBetMoney)
    {
        mMaxBetMoney = vMaxBetMoney;
    }

    /// <summary>
    /// Takes the first positive chip value. With a list {0, 100, 500} BetChipKind becomes 100. If
    /// no value is positive, BetChipKind keeps its previous value.
    /// </summary>
    public virtual void SetBetInfo()
    {
        // 最大下注額
        MaxBetMoney = BoardGameInfo.LimitMaxBet;
        // 碼子值
        int[] vList = Const_BetChip.GetChipList(GameKind);
        for (int i = 0; i < vList.Length; i++)
        {
            if (vList[i] > 0)
            {
                BetChipKind = vList[i];
                break;
            }
        }
    }

    // 碼子值
    protected virtual byte GetBetChipKind_SendBet()
    {
        // Converts the current chip value to its 1-based position for a bet message. With {100,
        // 500, 1000} and BetChipKind 500 it returns 2. A value not in the list returns 0. With
        // duplicate values the first match wins.
        int[] vList = Const_BetChip.GetChipList(GameKind);
        for (int i = 0; i < vList.Length; i++)
        {
            if (BetChipKind == vList[i])
                return (byte)(i + 1);
        }

        return 0;
    }

    // 碼子值
    protected virtual int GetBetChipKind_RcvBet(byte vCoinKind)
    {
        // Inverse of GetBetChipKind_SendBet. Code 3 with {100, 500, 1000} returns 1000. Code 0 or
        // a code past the list end returns 0.
        int[] vList = Const_BetChip.GetChipList(GameKind);
        if (vCoinKind > 0 && vCoinKind <= vList.Length)
        {
            return vList[vCoinKind - 1];
        }

        return 0;
    }
    
    // 碼子 滑動 + 點擊
    protected virtual void SetChipObj_ChipClick_Sideslip(UISprite[] vSpriteList, int vMoney, Vector3 vBeginPos, Vector3 vEndPos
                                            , Vector3 vFocusPos = new Vector3(), bool bIsFocus = false, bool vIsPlayAud = true)
    {
        // Only the first element is checked for null, so the array must hold at least one entry.
        if (vSpriteList[0] == null)
        {
            return;
        }

        byte vNowChipIdx = 0;
        // The sound plays before the zero check, so it also plays when vMoney is 0 and the chips
        // are just hidden.
        if (vIsPlayAud && Aud_SingleBet != null)
            Aud_SingleBet.Play();

        int vSpriteListCount = vSpriteList.Length;
        string vChipName = string.Empty;

        // 當沒有金幣 隱藏全部
        if (vMoney == 0)
        {
            for (int i = 0; i < vSpriteListCount; i++)
            {
                vSpriteList[i].gameObject.SetActive(false);
            }//for
            return;
        }

        // Finds the first inactive sprite as the start slot. If every sprite is active the start
        // stays 0, and the draw loop below skips the active sprites, so nothing new appears.
        for (int i = 0; i < vSpriteListCount; i++)
        {
            if (!vSpriteList[i].gameObject.activeSelf)
            {
                vNowChipIdx = (byte)i;
                break;
            }//if
        }//for

        // 取碼子值
        byte vChipnum = (byte)(vMoney / mBetChipKind);
        // Counts chips of the current chip value only. With vMoney 350 and chip 100 this gives 3
        // chips named "07_100". A 5000 chip would be named "07_5k". If vMoney is below one chip
        // the name stays empty and the draw loop does not run.
        if (vChipnum > 0)
        {
            if (mBetChipKind == 100)
                vChipName = "07_" + mBetChipKind.ToString();
            else if (mBetChipKind / 1000 > 0)
                vChipName = "07_" + (mBetChipKind / 1000).ToString() + "k";
            else
                vChipName = "07_" + mBetChipKind.ToString() + "k";
        }

        // Each chip placed here runs its own Chip_Sideslip coroutine, which hides the chip at the
        // end. That frees its slot for later clicks. Chips beyond the array end are dropped.
        for (int i = vNowChipIdx; i < (vChipnum + vNowChipIdx); i++)
        {
            if (i >= vSpriteListCount)    // 碼子數過多沒地方放 不畫
                break;

            if (!vSpriteList[i].gameObject.activeSelf)
            {
                vSpriteList[i].spriteName = vChipName;      // 碼子圖
                StartCoroutine(Chip_Sideslip(vSpriteList[i], vBeginPos, vEndPos, vFocusPos, bIsFocus));
            }
        }//for
    }//SetChipObj

    // 投注顯示 滑動 + 集中
    protected virtual void SetChipObj_BetData_Sideslip(UISprite vSprite, int vMoney, Vector3 vBeginPos, Vector3 vEndPos
                                            , Vector3 vFocusPos = new Vector3(), bool bIsFocus = false, bool vIsPlayAud = true)
    {
        // Shows one sprite with the largest chip value that fits into vMoney. With {100, 1000,
        // 5000} and vMoney 2500 the loop stops at 1000, giving "07_1k". If vMoney is below every
        // chip the name stays empty.
        if (vSprite == null)
        {
            return;
        }

        if (vIsPlayAud && Aud_SingleBet != null)
            Aud_SingleBet.Play();

        int[] vChipKindList = Const_BetChip.GetChipList(GameKind);
        int vChipListCount = vChipKindList.Length;

        string vChipName = string.Empty;

        // 當沒有金幣 隱藏全部
        if (vMoney == 0)
        {
            vSprite.gameObject.SetActive(false);
            return;
        }

        for (int i = vChipListCount - 1; i >= 0; i--)
        {
            if (vChipKindList[i] <= 0)
                continue;

            // 碼子摜數
            byte vChipnum = (byte)(vMoney / vChipKindList[i]);
            if (vChipnum > 0)
            {
                if (vChipKindList[i] == 100)
                    vChipName = "07_" + mBetChipKind.ToString();
                else if (vChipKindList[i] / 1000 > 0)
                    vChipName = "07_" + (vChipKindList[i] / 1000).ToString() + "k";
                else
                    vChipName = "07_" + vChipKindList[i].ToString() + "k";

                break;
            }//if
        }//for

        // A sprite that is still active from an earlier animation is left alone, so calls that
        // overlap do not restart its slide.
        if (!vSprite.gameObject.activeSelf)
        {
            vSprite.spriteName = vChipName;      // 碼子圖
            StartCoroutine(Chip_Sideslip(vSprite, vBeginPos, vEndPos, vFocusPos, bIsFocus));
        }
    }

    // 碼子滑動 + 頭像展現
    private IEnumerator Chip_Sideslip(UISprite vSprite, Vector3 vBeginPos, Vector3 vEndPos, Vector3 vFocusPos,bool bIsFocus = false)
    {

        // The chip is placed at the start, slides to vEndPos in 0.2 s, and is hidden when done.
        // With bIsFocus it first waits 0.5 s and slides 0.2 s to vFocusPos, 0.9 s in total.
        vSprite.gameObject.transform.localPosition = vBeginPos;
        vSprite.gameObject.SetActive(true);

        TweenPosition.Begin(vSprite.gameObject, 0.2f, new Vector3(vEndPos.x, vEndPos.y, vEndPos.z));
        yield return new WaitForSeconds(0.2f);

        if (bIsFocus)
        {
            yield return new WaitForSeconds(0.5f);
            TweenPosition vTween = TweenPosition.Begin(vSprite.gameObject, 0.2f, new Vector3(vFocusPos.x, vFocusPos.y, vFocusPos.z));
            yield return new WaitForSeconds(0.2f);
        }

        vSprite.gameObject.SetActive(false);
    }


    // 碼子 滑動 + 點擊
    public virtual IEnumerator SetChipObj_ChipClick(UISprite[] vSpriteList, int vMoney, Vector3 vBeginPos, Vector3 vEndPos, bool vIsPlayAud = true
                                            , bool bIsNeat = false, bool bDispersion = false, float vRange = 0)
    {
        // Must run through StartCoroutine. It splits vMoney greedily, largest chip first. With
        // {100, 500, 1000} and 1700 it uses one 1000, one 500 and two 100, in slots 0 to 3. Each
        // newly shown chip waits 0.2 s before the next.
        if (vSpriteList[0] == null)
        {
            yield break;
        }

        byte vNowChipIdx = 0;
        if (vIsPlayAud && Aud_SingleBet != null)
            Aud_SingleBet.Play();

        int[] vChipKindList = Const_BetChip.GetChipList(GameKind);
        int vChipListCount = vChipKindList.Length;

        int vSpriteListCount = vSpriteList.Length;
        string vBetChipName = string.Empty;

        string vRealChipName = string.Empty;

        // 當沒有金幣 隱藏全部
        if (vMoney == 0)
        {
            for (int i = 0; i < vSpriteListCount; i++)
            {
                vSpriteList[i].gameObject.SetActive(false);
            }//for
            yield break;
        }

        for (int i = vChipListCount - 1; i >= 0; i--)
        {
            if (vChipKindList[i] <= 0)
                continue;

            // 碼子摜數
            byte vChipNum = (byte)(vMoney / vChipKindList[i]);
            if (vChipNum > 0)
            {
                // vMoney keeps the rest for the smaller chip values.
                vMoney -= vChipKindList[i] * vChipNum;
            }

            // When the amount is used up, sprites from this group's top slot to the array end are
            // hidden. This clears leftovers from an earlier larger stack, and the top chip is then
            // inactive, so the loop below slides it in again.
            if (vMoney <= 0)
            {
                for(int j = vNowChipIdx + vChipNum - 1; j < vSpriteListCount; j++)
                {
                    vSpriteList[j].gameObject.SetActive(false);

                }

                if (mBetChipKind == 100)
                    vBetChipName = "07_" + mBetChipKind.ToString();
                else if (mBetChipKind / 1000 > 0)
                    vBetChipName = "07_" + (mBetChipKind / 1000).ToString() + "k";
                else
                    vBetChipName = "07_" + mBetChipKind.ToString() + "k";
            }

            // Inactive sprites start at vBeginPos, slide in and pause 0.2 s. Sprites already
            // active are snapped to their slot at once. In the default layout y rises 6 per slot
            // and x alternates: slot 3 sits at x+2, y+18 and slot 2 at x-2, y+12. bIsNeat drops
            // the x shift. bDispersion only moves chips still at vBeginPos, by a random offset
            // within vRange, with x scaled by 5.
            for (int j = vNowChipIdx; j < (vChipNum + vNowChipIdx); j++)
            {
                if (j >= vSpriteListCount)    // 碼子數過多沒地方放 不畫
                    break;

                if (vChipKindList[i] == 100)
                    vRealChipName = "07_" + vChipKindList[i].ToString();
                else if (vChipKindList[i] / 1000 > 0)
                    vRealChipName = "07_" + (vChipKindList[i] / 1000).ToString() + "k";
                else
                    vRealChipName = "07_" + vChipKindList[i].ToString() + "k";

                if (!vSpriteList[j].gameObject.activeSelf)
                {
                    if(j == vNowChipIdx + vChipNum - 1)
                        vSpriteList[j].spriteName = vBetChipName;      // 碼子圖

                    vSpriteList[j].gameObject.transform.localPosition = vBeginPos;
                    vSpriteList[j].gameObject.SetActive(true);

                    if (!bDispersion)
                    {
                        if (bIsNeat)
                        {
                            TweenPosition.Begin(vSpriteList[j].gameObject, 0.2f, new Vector3(vEndPos.x, vEndPos.y + (j * 6), vEndPos.z));
                        }
                        else
                        {
                            TweenPosition.Begin(vSpriteList[j].gameObject, 0.2f, new Vector3(vEndPos.x + (-2 + (j % 2) * 4), vEndPos.y + (j * 6), vEndPos.z));
                        }
                    }
                    else if (vSpriteList[j].transform.localPosition == vBeginPos)
                    {
                        // 散落設定
                        TweenPosition.Begin(vSpriteList[j].gameObject, 0.2f, new Vector3(vEndPos.x + Random.Range(-vRange, vRange) * 5, vEndPos.y + Random.Range(-vRange, vRange), vEndPos.z));
                    }

                    yield return new WaitForSeconds(0.2f);
                }
                else
                {
                    if (!bDispersion)
                    {
                        if (bIsNeat)
                        {
                            vSpriteList[j].transform.localPosition = new Vector3(vEndPos.x, vEndPos.y + (j * 6), vEndPos.z);
                        }
                        else
                        {
                            vSpriteList[j].transform.localPosition = new Vector3(vEndPos.x + (-2 + (j % 2) * 4), vEndPos.y + (j * 6), vEndPos.z);
                        }                 
                    }
                    else if (vSpriteList[j].transform.localPosition == vBeginPos)
                    {
                        vSpriteList[j].transform.localPosition = new Vector3(vEndPos.x + Random.Range(-vRange, vRange) * 5, vEndPos.y + Random.Range(-vRange, vRange), vEndPos.z);
                    }
                }
                vSpriteList[j].spriteName = vRealChipName;      // 碼子圖
            }//for

            // Moves the start slot past this chip value. The loop ends once the array is full or
            // the amount is used up.
            vNowChipIdx += (byte)vChipNum;

            if (vNowChipIdx >= vSpriteListCount || vMoney <= 0)    // 已經將碼子數填滿了 退出
                break;

        }//for

        yield break;
    }//SetChipObj

    // 投注顯示
    public virtual IEnumerator SetChipObj_BetData(UISprite[] vSpriteList,int vMoney, Vector3 vBeginPos, Vector3 vEndPos, bool vIsPlayAud = true
        , bool bIsNeat = false, bool bDispersion = false, float vRange = 0)
    {
        // Hides every sprite first and then rebuilds the whole stack, largest chip first, like
        // SetChipObj_ChipClick. It is meant for redrawing a full bet rather than adding to one.
        if (vSpriteList[0] == null)
        {
            yield break;
        }

        byte vNowChipIdx = 0;

        int[] vChipKindList = Const_BetChip.GetChipList(GameKind);
        int vChipListCount = vChipKindList.Length;

        int vSpriteListCount = vSpriteList.Length;

        // 先隱藏全部
        for (int i = 0; i < vSpriteListCount; i++)
        {
            vSpriteList[i].gameObject.SetActive(false);
        }//for

        if (vMoney == 0)
        {
            yield break;
        }

        for (int i = vChipListCount - 1; i >= 0; i--)
        {
            if (vChipKindList[i] <= 0)
                continue;

            // 碼子摜數
            byte vChipNum = (byte)(vMoney / vChipKindList[i]);
            if (vChipNum > 0)
            {
                vMoney -= vChipKindList[i] * vChipNum;
            }

            for (int j = vNowChipIdx; j < (vChipNum + vNowChipIdx); j++)
            {
                if (j >= vSpriteListCount)    // 碼子數過多沒地方放 不畫
                    break;

                vSpriteList[j].gameObject.transform.localPosition = vBeginPos;

                // The wait comes before the sprite is named and shown, so chips appear one every
                // 0.2 s, starting 0.2 s after the call. The sound plays once per chip.
                yield return new WaitForSeconds(0.2f);

                if (vChipKindList[i] == 100)
                    vSpriteList[j].spriteName = "07_" + vChipKindList[i].ToString();
                else if (vChipKindList[i] / 1000 > 0)
                    vSpriteList[j].spriteName = "07_" + (vChipKindList[i] / 1000).ToString() + "k";
                else
                    vSpriteList[j].spriteName = "07_" + vChipKindList[i].ToString();

                vSpriteList[j].gameObject.SetActive(true);

                if (!bDispersion)
                {
                    if (bIsNeat)
                    {
                        TweenPosition.Begin(vSpriteList[j].gameObject, 0.2f, new Vector3(vEndPos.x, vEndPos.y + (j * 6), vEndPos.z));
                    }
                    else
                    {
                        TweenPosition.Begin(vSpriteList[j].gameObject, 0.2f, new Vector3(vEndPos.x + (-2 + (j % 2) * 4), vEndPos.y + (j * 6), vEndPos.z));
                    }
                }
                else
                {
                    // The random spread here uses vRange on both axes, without the x factor of 5
                    // used in SetChipObj_ChipClick.
                    TweenPosition.Begin(vSpriteList[j].gameObject, 0.2f, new Vector3(vEndPos.x + Random.Range(-vRange, vRange), vEndPos.y + Random.Range(-vRange, vRange), vEndPos.z));
                }

                if (vIsPlayAud && Aud_SingleBet != null)
                    Aud_SingleBet.Play();
            }//for

            vNowChipIdx += (byte)vChipNum;

            // Only a full array ends the loop early. Once the amount is used up, later passes get
            // a count of 0 and draw nothing.
            if (vNowChipIdx >= vSpriteListCount)    // 已經將碼子數填滿了 退出
                break;

        }//for

        yield break;
    }//SetChipObj
    #endregion

    #region 基礎函數
    // 開局等待特效
    private void DoWaitStartGame()
    {
        // 轉場才要顯示
        if (!IsJustInto)
            return;

        // Slot 0 must be set, and StageKind_Sprite must then be set too, or the name check throws.
        // Dots animate only while the sprite shows "WaitStart" or that name plus the language
        // string.
        if (mStagePoint[0] == null)
            return;

        if (StageKind_Sprite.spriteName == "WaitStart" || StageKind_Sprite.spriteName == ("WaitStart" + GameInfo.RoleMgr.LanguageString))
        {
            // Each time more than 0.5 s of real time has built up, the counter resets and one step
            // runs. Dots 0, 1 and 2 light one per step, and the fourth step hides all three and
            // starts over.
            if (CalcSecond <= 0.5f)
            {
                CalcSecond += RealTick;
                return;
            }
            else
            {
                CalcSecond = 0;
                if (mNowStagePoint == 3)
                {
                    mNowStagePoint = 0;
                    for (int i = 0; i < 3; i++)
                    {
                        mStagePoint[i].SetActive(false);
                    }
                }
                else
                {
                    mStagePoint[mNowStagePoint].SetActive(true);
                    mNowStagePoint++;
                }
            }
        }
    }

    // 斷線偵測
    public virtual void DoDisConnectReciprocal()
    {
        // The flag is raised once LastPingTick reaches 20000. When the value falls below that
        // again, the flag is cleared and DoQuit runs, so each stall that recovers brings up the
        // quit flow once.
        if (!mDisConnectIsSendQuit && GameInfo.NetMgr.LastPingTick >= 20000L)
        {
            mDisConnectIsSendQuit = true;
        }
        if (GameInfo.NetMgr.LastPingTick < 20000L && mDisConnectIsSendQuit)
        {
            mDisConnectIsSendQuit = false;
            DoQuit();
        }

        // 重新連線倒數計時
        if (GameInfo.NetMgr.CheckConnectTick > 0)
        {
            GameInfo.NetMgr.CheckConnectTick -= Time.deltaTime;

            // 重新連線失敗
            if (GameInfo.NetMgr.CheckConnectTick <= 0)
            {
                GameInfo.NetMgr.Status = 5;
                GameInfo.NetMgr.Socket.Close();
                GameInfo.UIMgr.HideNet();
                GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg(
                            string.Empty,
                            "網路不穩!!\n請確認網路流暢後再重新連線",
                            "重新連線",
                            new OnUIClickEvent(GameInfo.GameMgr.ReLogin)));
            }
        }
    }

    // 下注
    public void DoChipClickBet()
    {
        DoChipBet(null);
    }

    // 離開遊戲
    public void DoQuit()
    {
        // At VIP level 0 the player quits at once without a prompt. Other levels get a confirm
        // dialog wired to Button_Confirm and Button_Cancel.
        if (GameInfo.RoleMgr.VIPLevel == 0)
            Button_Confirm(null);
        else
            GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>(eUI.HaveBtnMsg,
            new rUI_HaveBtnMsg(
                string.Empty,
                Const_Common.GetDataString(40064),
                0,
                new OnUIClickEvent(Button_Confirm),
                new OnUIClickEvent(Button_Cancel),
                Const_Common.GetDataString(40001),
                Const_Common.GetDataString(40000)));
    }

    // 玩家頭像
    protected virtual void Button_PlayerIcon(object vObject)
    {
        // vObject must be a boxed int, or the cast throws.
        int vId = (int)vObject;
        GameInfo.CommunityMgr.Send_GetPlayerInfo(vId);
    }

    // 清除下注
    protected virtual void Button_ClearBet(object vObject)
    {
        // The command sound plays right after sending, without waiting for any reply.
        Send_ClearBet();

        if (Aud_Command != null)
            Aud_Command.Play();
    }

    // 延續上局下注
    protected virtual void Button_ContinueBet(object vObject)
    {
        Send_ContinueBet();

        if (Aud_Command != null)
            Aud_Command.Play();
    }

    // 碼子按鈕
    protected virtual void Button_Chip_Click(object iObject = null)
    {
        // The button's argument passes through to DoChipBet; DoChipClickBet passes null instead.
        DoChipBet(iObject);
    }

    // 開啟商城頁面
    protected void Button_OpenShop(object vObject)
    {
        // Closes the OneBtnMsg dialog that NoMoneyAsk opens, after the shop opens.
        GameInfo.GameMgr.OpenShop(null);
        GameInfo.UIMgr.CloseUI(eUI.OneBtnMsg);
    }

    // 遊戲結束 回到大廳
    protected void Button_BoardGameClearing(object vObject)
    {
        // vObject must be a boxed eUI naming this table's screen. Free runs first so the subclass
        // can release its state before the screens close. The lobby then opens, the leftover
        // overlays close and the top bar icon is reset to 0.
        eUI vSender = (eUI)vObject;

        Free();

        GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);

        // 關閉自己的遊戲桌
        GameInfo.UIMgr.CloseUI(vSender);
        GameInfo.UIMgr.OpenUI(eUI.Lobby);
        GameInfo.UIMgr.CloseUI(eUI.BoardGameClearing);
        GameInfo.UIMgr.CloseUI(eUI.SlotAuto);
        GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
        Const_Common.SetTopBarIcon(0);
    }

    // 離開遊戲回應
    public void Rcv_Quit(ByteArrayBuffer vMsg)
    {
        // Whatever the result byte holds, the game returns to the lobby, with the table screen's
        // UI id as the sender.
        byte vResult = vMsg.ReadByte();
        Button_BoardGameClearing(mTableUI.UI);
    }

    private void Button_Confirm(object vObject)
    {
        // The flag is set before sending, so the rest of the game can tell a quit is pending.
        mIsReadyQuit = true;
        Send_Quit();
    }

    private void Button_Cancel(object vObject)
    {
        // Cancel only closes the dialog: no quit is sent and mIsReadyQuit is unchanged.
        GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
    }
    // 金額不足詢問
    protected void NoMoneyAsk()
    {
        // At VIP level 0 this goes to the phone-auth check. Other levels get a message whose
        // button opens the shop via Button_OpenShop.
        if (GameInfo.RoleMgr.VIPLevel == 0)
        {
            Const_Common.CheckAskPhoneAuth();
        }
        else
        {
            GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg(
            string.Empty,
            Const_Common.GetDataString(60093),
            Const_Common.GetDataString(65111),
            new OnUIClickEvent(Button_OpenShop),
            true));
        }
    }
    #endregion
}
