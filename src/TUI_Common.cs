/*
 * Builds the lobby's shared overlay by loading four panels (chat, top bar, marquee and VP point)
 * one after another from the lobby bundle. Each panel gets its matching component attached and
 * pointed back at this UI. BuildUI is a coroutine: each LoadBundle is awaited before its result is
 * read, and SetDepth runs only after all four loads have been tried. The components are exposed
 * through read-only properties, and Money reads and writes through the top bar component. CloseUI
 * drops the cached references before the base class closes the UI.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class TUI_Common : TUI_Base
{
    private GameObject mPanel_Chat = null;
    private GameObject mPanel_Marquee = null;
    private GameObject mPanel_QuickBar = null;
    private GameObject mPanel_VPPoint = null;

    private GameObject mPanel_TopBar = null;

    private OUITopBar mTopBar = null;
    private OUIChat mChat = null;
    private OUIMarquee mMarquee = null;
    private OUIVPPoint mVPPoint = null;

    public TUI_Common(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) :
        base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_Chat = null;
        mPanel_Marquee = null;
        mPanel_QuickBar = null;
        mPanel_VPPoint = null;

        mChat = null;
        mMarquee = null;
        mVPPoint = null;
    }

    public GameObject Panel_TopBar
    {
        get{return mPanel_TopBar;}
    }

    public OUITopBar TopBar
    {
        get{return mTopBar;}
    }

    public OUIChat Chat
    {
        get{return mChat;}
    }
    
    public OUIMarquee Marquee
    {
        get{return mMarquee;}
    }
    
    public OUIVPPoint VPPoint
    {
        get{return mVPPoint;}
    }

    /// <summary>
    /// Forwards to the top bar component, so a value set before BuildUI has attached it is dropped
    /// and reads return 0 until it exists.
    /// </summary>
    public int Money
    {
        get { return GetMoney(); }
        set { SetMoney(value); }
    }

    public string Name
    {
        get { return GetName(); }
        set { SetName(value); }
    }

    public override void CloseUI()
    {
        mPanel_Chat = null;
        mPanel_Marquee = null;
        mPanel_QuickBar = null;
        mPanel_VPPoint = null;

        mChat = null;
        mMarquee = null;
        mVPPoint = null;

        base.CloseUI();
    }

    public override IEnumerator BuildUI(TShell vShell)
    {
        mShell = vShell;

        // One holder is reused for every load. Each panel's Obj is read straight after its own
        // load, before the next load fills the holder again, and the holder is disposed only after
        // the last load.
        TResObject vObject = new TResObject();
        string vPath = Const_Common.GetLobbyBundle(eBundleKind.None);

        // Waits for the load to finish. If the loaded object is not a GameObject, the field
        // becomes null and that panel's setup is skipped while the remaining loads still run.
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_Chat", vObject, true),null);
        mPanel_Chat = vObject.Obj as GameObject;
        if (mPanel_Chat != null)
        {
            // The panel is parented before its component is added, so the component starts out
            // already inside this UI's hierarchy.
            AddToBone(mPanel_Chat, string.Empty, eBone.Orginal);
            mChat = mPanel_Chat.AddComponent<OUIChat>();
            mChat.UI = this;
        }

        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_TopBar", vObject, true),null);
        mPanel_TopBar = vObject.Obj as GameObject;
        if (mPanel_TopBar != null)
        {
            AddToBone(mPanel_TopBar, string.Empty, eBone.Orginal);
            mTopBar = mPanel_TopBar.AddComponent<OUITopBar>();
            mTopBar.UI = this;
            // Level and money are copied from the role manager once at build time. Later money
            // changes reach the bar through the Money property.
            mTopBar.GameKind = (int)eGame.LOBBY;
            mTopBar.LV = GameInfo.RoleMgr.LV;
            mTopBar.Money = GameInfo.RoleMgr.GMoney;
        }

        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_Marquee", vObject, true),null);
        mPanel_Marquee = vObject.Obj as GameObject;
        if (mPanel_Marquee != null)
        {
            AddToBone(mPanel_Marquee, string.Empty, eBone.Orginal);
            mMarquee = mPanel_Marquee.AddComponent<OUIMarquee>();
            mMarquee.UI = this;
            mMarquee.GameKind = (int)eGame.LOBBY;

            // This also switches the marquee manager's own OUIMarquee to the lobby kind,
            // separately from the component attached just above.
            GameInfo.MarqueeMgr.OUIMarquee.GameKind = (int)eGame.LOBBY;
        }

        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_VPPoint", vObject, true),null);
        mPanel_VPPoint = vObject.Obj as GameObject;
        if (mPanel_VPPoint != null)
        {
            AddToBone(mPanel_VPPoint, string.Empty, eBone.Orginal);
            mVPPoint = mPanel_VPPoint.AddComponent<OUIVPPoint>();
            mVPPoint.UI = this;
            mVPPoint.GameKind = (int)eGame.LOBBY;
        }

        // Runs once, after every panel that loaded has been added, so all of them are in place
        // when depth is applied.
        SetDepth(mShell);

        vObject.Dispose();
        vObject = null;
    }

    /// <summary>
    /// Returns 0 when the top bar was never built or was not found in the bundle, so callers get a
    /// number rather than a null error.
    /// </summary>
    private int GetMoney()
    {
        if (mTopBar != null)
        {
            return mTopBar.Money;
        }

        return 0;
    }

    private void SetMoney(int vMoney)
    {
        if (mTopBar != null)
        {
            mTopBar.Money = vMoney;
        }
    }

    private void SetName(string vName)
    {

    }

    private string GetName()
    {
        return string.Empty;
    }

}
