/*
 * Builds a small overlay UI with a bubble message panel and a gold coin display. The bubble panel
 * is loaded from the streaming-assets UI panel bundle. The gold coin component sits on a
 * GameObject created in code. The bubble panel is optional and is skipped when its load yields no
 * GameObject, but the gold coin holder is always created and parented. CloseUI clears all four
 * references before the base close.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class TUI_CommonBox : TUI_Base
{
    private GameObject mPanel_BubbleMsg = null;

    private OUIBubble mBubbleMsg = null;

    private GameObject mGoldCoinObj = null;
    private OUIGoldCoins mGoldCoinMsg = null;

    public TUI_CommonBox(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) :
        base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_BubbleMsg = null;
        mBubbleMsg = null;

        mGoldCoinObj = null;
        mGoldCoinMsg = null;
    }

    public OUIBubble BubbleMsg
    {
        get { return mBubbleMsg; }
    }

    public OUIGoldCoins GoldCoinMsg
    {
        get { return mGoldCoinMsg; }
    }

    public override void CloseUI()
    {
        mPanel_BubbleMsg = null;
        mBubbleMsg = null;

        mGoldCoinObj = null;
        mGoldCoinMsg = null;

        base.CloseUI();
    }

    public override IEnumerator BuildUI(TShell vShell)
    {
        mShell = vShell;

        TResObject vObject = new TResObject();
        string vPath = Const_Common.GetStreamAssetsData(rStreamingKind.UIPanel);

        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_BubbleUp", vObject, true),null);
        mPanel_BubbleMsg = vObject.Obj as GameObject;
        if (mPanel_BubbleMsg != null)
        {
            AddToBone(mPanel_BubbleMsg, string.Empty, eBone.Orginal);
            mBubbleMsg = mPanel_BubbleMsg.AddComponent<OUIBubble>();
            mBubbleMsg.UI = this;
            mBubbleMsg.GameKind = (int)eGame.LOBBY;
        }

        // This is not loaded from a bundle, so it exists even when the bubble panel failed to
        // load. It is named GoldCoin instead of Unity's default name.
        mGoldCoinObj = new GameObject();
        mGoldCoinObj.name = "GoldCoin";
        AddToBone(mGoldCoinObj, string.Empty, eBone.Orginal);
        mGoldCoinMsg = mGoldCoinObj.AddComponent<OUIGoldCoins>();
        mGoldCoinMsg.UI = this;

        SetDepth(mShell);

        vObject.Dispose();
        vObject = null;
    }

}
