/*
 * Builds the AskGod mini-game screen. BuildUI loads Panel_AskGod from the language path under
 * persistent data, marks both the role and LittleGameMgr as playing AskGod, copies LittleGameMgr's
 * table ID, and adds the OAskGod game component and the prize and award list components to nodes
 * of the panel. It then sets depths and waits until OAskGod reports that its init is finished.
 * After that it hides loading, shows the play comment, registers the exit handler and opens the
 * welcome message, whose button sends the coin change. CloseUI clears LittleGameMgr's data before
 * the base teardown.
 */
using UnityEngine;
using System.Collections;
using LanmeLor.Memory;

public class TUI_AskGod : TUI_Base
{
    private GameObject mPanel_AskGod;

    private OAskGod mAskGod;
    private OUIAskGodPrizeList mPrizeList;
    private OUIAskGodAwardList mAwardList;
    /// <summary>
    /// Copied from LittleGameMgr.TableID during BuildUI; the setter lets other code replace it
    /// afterwards.
    /// </summary>
    private byte mTableID;

    /// <summary>
    /// 開始畫面字串ID
    /// </summary>
    public int AskGodString_Num = 55001;

    public TUI_AskGod(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        this.mPanel_AskGod = null;
        this.mAskGod = null;
        this.mPrizeList = null;
        this.mAwardList = null;
    }
    public OAskGod AskGod
    {
        get { return mAskGod; }
    }
    
    public OUIAskGodPrizeList PrizeList
    {
        get { return mPrizeList; }
    }

    public OUIAskGodAwardList AwardList
    {
        get { return mAwardList; }
    }

    public byte TableID
    {
        get { return mTableID; }
        set { mTableID = value; }
    }

    public override void CloseUI()
    {
        mPanel_AskGod = null;
        mAskGod = null;
        mPrizeList = null;
        mAwardList = null;

        GameInfo.LittleGameMgr.DoClearData();
        base.CloseUI();
    }

    public override IEnumerator BuildUI(TShell vShell)
    {
        mShell = vShell;

        TResObject zObject = new TResObject();

        string zPath = string.Empty;
        mUIMgr.ShowLoading(mShell, true);
        zPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/AskGod/UIs/Panels/";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zPath, "Panel_AskGod", zObject, true), null);
        // Set once the bundle load has finished, whether or not the panel loaded.
        GameInfo.RoleMgr.GameKind = eGameKind.AskGod;
        mPanel_AskGod = zObject.Obj as GameObject;

        //初始化設定
        if (mPanel_AskGod != null)
        {
            AddToBone(mPanel_AskGod, string.Empty, eBone.Orginal);

            GameInfo.LittleGameMgr.GameKind = eGameKind.AskGod;
            mTableID = GameInfo.LittleGameMgr.TableID;
            mAskGod = FindChild("Panel_AskGod/UI_01").AddComponent<OAskGod>();
            mPrizeList = FindChild("Panel_AskGod/LotteryPrize/PrizeList").AddComponent<OUIAskGodPrizeList>();
            // The list components get template nodes that sit at the panel root, outside their own
            // containers.
            mPrizeList.Item = FindChild("Panel_AskGod/LotteryItem");

            mAwardList = FindChild("Panel_AskGod/AwardComment/AwardList").AddComponent<OUIAskGodAwardList>();
            mAwardList.Item = FindChild("Panel_AskGod/AwardCommentItem");
        }

        SetDepth(mShell);
        // Must run after SetDepth(mShell), so the fixed depth of 10 replaces the depth the prize
        // list was just given.
        SetDepth();

        // OAskGod completes its setup over later frames, so the coroutine checks again at the end
        // of each frame and loading stays up until then.
        while (!mAskGod.IsInitFinish)
        {
            yield return new WaitForEndOfFrame();
        }

        mUIMgr.HideLoading(mShell);

        zObject.Dispose();
        zObject = null;

        mAskGod.Button_PlayComment(null);
        // Routes the shared game-exit action to Button_Exit, which forwards to OAskGod.DoQuit.
        Const_Common.SetGameExit(Button_Exit);

        //開始遊戲文字
        string zStr = Const_Common.GetDataString(55061);
        // Title and body come from data strings 40010 and 55061, and Button_WelcomeMsg is the
        // message's callback.
        GameInfo.UIMgr.OpenUI<rUI_WelcomeMsg>(eUI.WelcomeMsg, new rUI_WelcomeMsg(Const_Common.GetDataString(40010), zStr,Button_WelcomeMsg));
    }

    /// <summary>
    /// 退出遊戲
    /// </summary>
    private void Button_Exit(object vObject)
    {
        if (mAskGod != null)
        {
            mAskGod.DoQuit();
        }
    }

    /// <summary>
    /// 開始遊戲
    /// </summary>
    private void Button_WelcomeMsg(object vObject)
    {
        // The coin change is sent only when the game component exists, but the message is closed
        // either way.
        if (mAskGod != null)
        {
            mAskGod.Send_ChangeCoin();
        }
        GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
    }

    private void SetDepth()
    {
        FindChild("Panel_AskGod/LotteryPrize/PrizeList").GetComponent<UIPanel>().depth = 10;
    }
 }
