/*
 * Builds the Basketball mini-game screen. BuildUI loads Panel_Basketball from the language path
 * under persistent data, sets the role's and LittleGameMgr's game kind to Basketball, copies
 * LittleGameMgr's table ID, and adds OBasketball and the prize and award list components to nodes
 * of the panel. After the depths are set, it waits each frame until OBasketball's init is
 * finished. It then hides loading, shows the play comment, fixes two panel depths, registers the
 * exit handler and opens the welcome message. The message's button sends the coin change. CloseUI
 * clears LittleGameMgr's data before the base teardown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LanmeLor.Memory;

public class TUI_Basketball : TUI_Base
{
    private GameObject mPanel_Basketball;

    private OBasketball mBasketball;
    private OUIBasketbllPrizeList mPrizeList;
    private OUIBasketballAwardList mAwardList;
    /// <summary>
    /// Filled from LittleGameMgr.TableID in BuildUI and open to replacement through the setter.
    /// </summary>
    private byte mTableID;

    /// <summary>
    /// 開始畫面字串ID
    /// </summary>
    public int BasketballString_Num = 55062;

    public TUI_Basketball(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        this.mPanel_Basketball = null;
        this.mBasketball = null;
        this.mPrizeList = null;
        this.mAwardList = null;
    }

    public OBasketball Basketball
    {
        get { return mBasketball; }
    }
    
    public OUIBasketbllPrizeList PrizeList
    {
        get { return mPrizeList; }
    }

    public OUIBasketballAwardList AwardList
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
        mPanel_Basketball = null;
        mBasketball = null;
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

        zPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Basketball/UIs/Panels/";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(zPath, "Panel_Basketball", zObject, true), null);
        // Set after the load completes, even if no panel came back.
        GameInfo.RoleMgr.GameKind = eGameKind.Basketball;
        mPanel_Basketball = zObject.Obj as GameObject;

        //初始化設定
        if (mPanel_Basketball != null)
        {
            AddToBone(mPanel_Basketball, string.Empty, eBone.Orginal);

            GameInfo.LittleGameMgr.GameKind = eGameKind.Basketball;
            mTableID = GameInfo.LittleGameMgr.TableID;
            mBasketball = FindChild("Panel_Basketball/UI_01").AddComponent<OBasketball>();
            mPrizeList = FindChild("Panel_Basketball/LotteryPrize/PrizeList").AddComponent<OUIBasketbllPrizeList>();
            mPrizeList.Item = FindChild("Panel_Basketball/LotteryItem");

            mAwardList = FindChild("Panel_Basketball/AwardComment/AwardList").AddComponent<OUIBasketballAwardList>();
            // Both lists take template nodes that sit at the panel root rather than inside the
            // list containers.
            mAwardList.Item = FindChild("Panel_Basketball/AwardCommentItem");
        }

        SetDepth(mShell);
        // Runs after the shell-wide pass, so the prize list ends at depth 10 instead of its
        // sequential depth.
        SetDepth();

        // OBasketball finishes its setup on later frames, and loading stays visible until
        // IsInitFinish is true.
        while (!mBasketball.IsInitFinish)
        {
            yield return new WaitForEndOfFrame();
        }

        mUIMgr.HideLoading(mShell);

        zObject.Dispose();
        zObject = null;

        mBasketball.Button_PlayComment(null);
        // Gives PlayContent a fixed depth of 2, replacing the sequential depth it got from
        // SetDepth(mShell).
        FindChild("Panel_Basketball/PlayContent").GetComponent<UIPanel>().depth = 2;
        // The shared game-exit action goes to Button_Exit, which calls OBasketball.DoQuit.
        Const_Common.SetGameExit(Button_Exit);
        
        //開始遊戲文字
        string zStr = Const_Common.GetDataString(55122);
        // The title is data string 40010 and the body is 55122, with Button_WelcomeMsg as the
        // callback.
        GameInfo.UIMgr.OpenUI<rUI_WelcomeMsg>(eUI.WelcomeMsg, new rUI_WelcomeMsg(Const_Common.GetDataString(40010), zStr, Button_WelcomeMsg));
    }

    /// <summary>
    /// 退出遊戲
    /// </summary>
    private void Button_Exit(object vObject)
    {
        if (mBasketball != null)
        {
            mBasketball.DoQuit();
        }
    }

    /// <summary>
    /// 開始遊戲
    /// </summary>
    private void Button_WelcomeMsg(object vObject)
    {
        // Sends the coin change only when OBasketball exists; the welcome message closes in both
        // cases.
        if (mBasketball != null)
        {
            mBasketball.Send_ChangeCoin();
        }
        GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
    }

    /// <summary>
    /// Must run after SetDepth(mShell), or the shell-wide pass would overwrite this depth of 10.
    /// </summary>
    private void SetDepth()
    {
        FindChild("Panel_Basketball/LotteryPrize/PrizeList").GetComponent<UIPanel>().depth = 10;
    }
 }
