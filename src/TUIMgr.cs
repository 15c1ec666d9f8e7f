/*
 * Tracks every open UI page by name in mUIMap and handles opening, layering, hiding and closing. A
 * page is opened from its eUI value: the matching Const_UI.INFO entry gives its class, name,
 * camera, depth and rank. The page object is created by reflection and built in a coroutine, and
 * it is added to the map before it finishes loading. Opening a page that is already open instead
 * lifts it above its camera's other pages by reassigning depths and moving its key to the end of
 * the map. Requests for a few message pages that arrive while one is open are queued and replayed
 * when that page closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TUIMgr
{
    /// <summary>
    /// MonoBehaviour handed in by the owner and exposed through Mono; the coroutines here run on
    /// GameInfo.CoroutineMgr instead.
    /// </summary>
    MonoBehaviour mMono;
    /// <summary>
    /// Open pages keyed by name. The enumeration order is the layering order used by the depth
    /// passes, with the most recently raised page last.
    /// </summary>
    Dictionary<string, TUI_Base> mUIMap;
    Dictionary<string, UIAtlas> mAtlasMap;

    /// <summary>
    /// Scratch lists reused by CloseALL and ResetALL to collect pages before the map is cleared;
    /// both end empty after each call.
    /// </summary>
    List<TUI_Base> mTmpContainer1;
    List<TUI_Base> mTmpContainer2;
    /// <summary>
    /// Queued open requests for stacked pages (see CheckNeedStack), replayed one per close in the
    /// order they were added.
    /// </summary>
    List<rUI_Stack> mStackContainer;

    OUIBlurCamera mBlurCamera;

    /// <summary>
    /// Within this class these are only set to None, here and in Free.
    /// </summary>
    eUI mLastPage;
    eUI mNowPage;

    /// <summary>
    /// Stored and returned exactly as callers set them; nothing in this class reads these values.
    /// </summary>
    Vector2 mGameScreenSize = Vector2.zero;
    Vector2 mGameMovePos = Vector2.zero;

    /// <summary>
    /// Text of the last bubble message shown, used to drop an identical message that is sent again
    /// before ClearBeforeMsg resets it.
    /// </summary>
    string mBeforeBubbleMsg;

    /// <summary>
    /// Registers itself as GameInfo.UIMgr; the map and lists are created here, so the manager must
    /// be built before any page is opened.
    /// </summary>
    public TUIMgr(MonoBehaviour vMono)
    {
        GameInfo.UIMgr = this;
        this.mMono = vMono;

        this.mUIMap = new Dictionary<string, TUI_Base>();
        this.mAtlasMap = new Dictionary<string, UIAtlas>();

        this.mTmpContainer1 = new List<TUI_Base>();
        this.mTmpContainer2 = new List<TUI_Base>();
        this.mStackContainer = new List<rUI_Stack>();

        this.mBlurCamera = null;

        this.mLastPage = eUI.None;
        this.mNowPage = eUI.None;
    }

	/// <summary>UI輪巡管理器。</summary>
    public MonoBehaviour Mono
    {
        get
        {
            return this.mMono;
        }
    }
    /// <summary>背景模糊攝影機。</summary>
    public OUIBlurCamera BlurCamera
    {
        // Routed through SetBlurCamera, which only stores the value.
        set
        {
            this.SetBlurCamera(value);
        }
        get
        {
            return this.mBlurCamera;
        }
    }
    
    /// <summary>圖集管理器。</summary>
    public Dictionary<string, UIAtlas> AtlasMap
    {
        get
        {
            return this.mAtlasMap;
        }
    }

	/// <summary>前一介面。</summary>
    public eUI Last
    {
        get
        {
            return this.mLastPage;
        }
    }
	/// <summary>目前介面。</summary>
    public eUI Now
    {
        get
        {
            return this.mNowPage;
        }
    }

	/// <summary>UI頁面總數。</summary>
    public int UICount
    {
        get
        {
            return this.mUIMap.Count;
        }
    }
	/// <summary>UI堆疊數。</summary>
    public int UIStack
    {
        get
        {
            return this.mStackContainer.Count;
        }
    }

    #region
    /// <summary>前一介面。</summary>
    public eUI LastPage
    {
        // Returns the same field as Last; NowPage likewise mirrors Now.
        get
        {
            return this.mLastPage;
        }
    }
    /// <summary>目前介面。</summary>
    public eUI NowPage
    {
        get
        {
            return this.mNowPage;
        }
    }

    public Vector2 GameScreenSize
    {
        get
        {
            return mGameScreenSize;
        }
        set
        {
            mGameScreenSize = value;
        }
    }

    public Vector2 GameMovePos
    {
        get
        {
            return mGameMovePos;
        }
        set
        {
            mGameMovePos = value;
        }
    }
    #endregion

    /// <summary>釋放空間。</summary>
    public void Free()
    {
        // CloseALL must run before mUIMap and mTmpContainer2 are set to null, because it
        // enumerates the map and fills that list. After Free, GetUI returns null instead of
        // failing, since it checks the map for null.
        if (GameInfo.UIMgr != null)
        {
            GameInfo.UIMgr = null;
        }

        if (this.mMono != null)
        {
            this.mMono = null;
        }

        this.mLastPage = eUI.None;
        this.mNowPage = eUI.None;
        this.CloseALL();
        if (this.mUIMap != null)
        {
            this.mUIMap.Clear();
            this.mUIMap = null;
        }
        if (this.mAtlasMap != null)
        {
            this.mAtlasMap.Clear();
            this.mAtlasMap = null;
        }
        if (this.mTmpContainer1 != null)
        {
            this.mTmpContainer1.Clear();
            this.mTmpContainer1 = null;
        }
        if (this.mTmpContainer2 != null)
        {
            this.mTmpContainer2.Clear();
            this.mTmpContainer2 = null;
        }
        if (this.mStackContainer != null)
        {
            this.mStackContainer.Clear();
            this.mStackContainer = null;
        }
        if (this.mBlurCamera != null)
        {
            this.mBlurCamera = null;
        }
    }

    public void Update()
    {
        // Ticks every registered page once per call, in the map's current order; null entries are
        // skipped.
        foreach (KeyValuePair<string, TUI_Base> vData in this.mUIMap)
        {
            if (vData.Value != null)
            {
                vData.Value.Update();
            }
        }
    }

    /// <summary>刷新介面深度。</summary>
    /// <param name="vUI">介面類型。</param>
    private void Update_Depth(TUI_Base vUI)
    {
        // Unhides the page, then raises it within its own camera's pages; pages on other cameras
        // keep their depths.
        this.ShowUI(vUI.UI);
        switch (vUI.CameraKind)
        {
            case eCamera.Main:
                this.Update_MainDepth(vUI.UI);
                break;
            case eCamera.Box:
                this.Update_BoxDepth(vUI.UI);
                break;
        }
    }

	/// <summary>刷新主攝影機介面深度。</summary>
	/// <param name="vUI">介面類型。</param>
    void Update_MainDepth(eUI vUI)
    {
        this.Update_MainDepth(this.GetUIName(vUI));
    }
	/// <summary>刷新主攝影機介面深度。</summary>
	/// <param name="vKey">介面字串。</param>
    void Update_MainDepth(string vKey)
    {
        // Reassigns depths to all Main-camera pages in map order: each page takes the running
        // depth and returns the next one, and the requested page gets the final value so it sits
        // above the rest. Example: with pages A, B and target T, A starts at 0, B gets the value A
        // returned, and T gets the value B returned.
        int vDepth = 0;
        TUI_Base vValue = null;
        // Root, loading, network, frame, common, common box and lobby pages are skipped, so this
        // pass leaves their depths alone.
        foreach (KeyValuePair<string, TUI_Base> vData in this.mUIMap)
        {
            //過濾主UI
            if (vData.Key == "UI_Root")
            {
                continue;
            }
            //過濾讀取UI
            if (vData.Key == "UI_Loading")
            {
                continue;
            }
            //過濾網路連接UI
            if (vData.Key == "UI_Net")
            {
                continue;
            }
            //過濾框框介面
            if (vData.Key == "UI_Frame")
            {
                continue;
            }
            //過濾返回控制介面
            if (vData.Key == "UI_Common")
            {
                continue;
            }
            //過濾返回控制介面
            if (vData.Key == "UI_CommonBox")
            {
                continue;
            }
            //過濾返回控制介面
            if (vData.Key == "UI_Lobby")
            {
                continue;
            }
            if (vData.Value == null)
            {
                continue;
            }
            if (vData.Value.CameraKind != eCamera.Main)
            {
                continue;
            }

            // The target is held back instead of being numbered in place, so it gets the highest
            // depth wherever it sits in the map.
            if (vKey == vData.Key)
            {
                vValue = vData.Value;
            }
            else
            {
                vDepth = vData.Value.Update_Depth(vDepth);
            }
        }

        if (vValue != null)
        {
            vValue.Update_Depth(vDepth);

            //改變字典索引順序
            this.mUIMap.Remove(vKey);
            // Copying into a fresh dictionary after Remove keeps the following Add from reusing
            // the freed slot, so the raised page enumerates last and later passes keep it on top.
            this.mUIMap = new Dictionary<string, TUI_Base>(this.mUIMap);
            this.mUIMap.Add(vKey, vValue);
        }
    }

	/// <summary>刷新框框攝影機介面深度。</summary>
	/// <param name="vUI">介面類型。</param>
    void Update_BoxDepth(eUI vUI)
    {
        this.Update_BoxDepth(this.GetUIName(vUI));
    }
	/// <summary>刷新框框攝影機介面深度。</summary>
	/// <param name="vKey">介面字串。</param>
    void Update_BoxDepth(string vKey)
    {
        // Same pass as Update_MainDepth but over Box-camera pages, with the same excluded names.
        int vDepth = 0;
        TUI_Base vValue = null;
        foreach (KeyValuePair<string, TUI_Base> vData in this.mUIMap)
        {
            //過濾主UI
            if (vData.Key == "UI_Root")
            {
                continue;
            }
            //過濾讀取UI
            if (vData.Key == "UI_Loading")
            {
                continue;
            }
            //過濾網路連接UI
            if (vData.Key == "UI_Net")
            {
                continue;
            }
            //過濾框框介面
            if (vData.Key == "UI_Frame")
            {
                continue;
            }
            //過濾返回控制介面
            if (vData.Key == "UI_Common")
            {
                continue;
            }
            //過濾返回控制介面
            if (vData.Key == "UI_CommonBox")
            {
                continue;
            }
            //過濾返回控制介面
            if (vData.Key == "UI_Lobby")
            {
                continue;
            }
            if (vData.Value == null)
            {
                continue;
            }
            if (vData.Value.CameraKind != eCamera.Box)
            {
                continue;
            }

            if (vKey == vData.Key)
            {
                vValue = vData.Value;
            }
            else
            {
                vDepth = vData.Value.Update_Depth(vDepth);
            }
        }

        if (vValue != null)
        {
            vValue.Update_Depth(vDepth);

            //改變字典索引順序
            this.mUIMap.Remove(vKey);
            this.mUIMap = new Dictionary<string, TUI_Base>(this.mUIMap);
            this.mUIMap.Add(vKey, vValue);
        }
    }

    /// <summary>檢查是否需要堆疊。</summary>
	/// <param name="vUI">介面類型。</param>
    /// <returns>true：需要堆疊。</returns>
    private bool CheckNeedStack(eUI vUI)
    {
        // These message pages show one request at a time: when one is already open, OpenUI queues
        // the new request in mStackContainer, and OpenStack replays it after the open one closes.
        switch (vUI)
        {
            case eUI.BubbleUp:
                return true;
            case eUI.TopMsg:
                return true;
            case eUI.AchiveMsg://成就需等待關閉
                return true;
            default:
                return false;
        }
    }

    private void SetBlurCamera(OUIBlurCamera vBlurCamera)
    {
        this.mBlurCamera = vBlurCamera;
    }

    /// <summary>取得介面資訊。</summary>
    /// <param name="vUI">介面類型。</param>
    /// <returns>介面資訊。</returns>
    rUI_Base GetInfo(eUI vUI)
    {
        // Linear search of the static table in which the first match wins. When nothing matches,
        // it returns a sentinel with eUI.None, an empty name, no type and depth -1, and callers
        // test its UI for None.
        int vCount = Const_UI.INFO.Length;
        for (int i = 0; i < vCount; i++)
        {
            if (Const_UI.INFO[i].UI != vUI)
            {
                continue;
            }
            return Const_UI.INFO[i];
        }
        return new rUI_Base(eUI.None, string.Empty, null, eCamera.None, -1, -1);
    }

    /// <summary>取得介面字串。</summary>
    /// <param name="vUI">介面類型。</param>
    /// <returns>介面字串。</returns>
    private string GetUIName(eUI vUI)
    {
        int vCount = Const_UI.INFO.Length;
        for (int i = 0; i < vCount; i++)
        {
            if (Const_UI.INFO[i].UI != vUI)
            {
                continue;
            }
            return Const_UI.INFO[i].Name;
        }
        return string.Empty;
    }

    private eUI GetUIEnum(string vUIName)
    {
        int vCount = Const_UI.INFO.Length;
        for (int i = 0; i < vCount; i++)
        {
            if (Const_UI.INFO[i].Name != vUIName)
            {
                continue;
            }
            return Const_UI.INFO[i].UI;
        }
        // Reverse lookup used by CloseUI. An unknown name gives None, and no stack entry can exist
        // for None because OpenUI rejects it before queuing.
        return eUI.None;
    }

    /// <summary>取得介面深度。</summary>
    /// <param name="vUI">介面類型。</param>
    /// <returns>介面深度。</returns>
    private int GetDepth(eUI vUI)
    {
        // A table depth of -1 means the depth is computed from the pages open now on that camera;
        // any other value is used as it is. Unknown pages, and cameras other than Main and Box,
        // get -1.
        rUI_Base vInfo = this.GetInfo(vUI);
        if (vInfo.UI == eUI.None)
        {
            return -1;
        }
        if (vInfo.Camera == eCamera.Main)
        {
            if (vInfo.Depth == -1)
            {
                return this.GetMainDepth();
            }
            else
            {
                return vInfo.Depth;
            }
        }
        if
            (vInfo.Camera == eCamera.Box)
        {
            if (vInfo.Depth == -1)
            {
                return this.GetBoxDepth();
            }
            else
            {
                return vInfo.Depth;
            }
        }
        return -1;
    }

    /// <summary>取得主攝影機的介面深度。</summary>
    /// <returns>主攝影機的介面深度。</returns>
    int GetMainDepth()
    {
        // Returns the largest MaxDepth among open Main-camera pages, or 0 when there are none;
        // pages with MaxDepth 10 and 25 give 25. Unlike the re-layering pass, it also skips
        // UI_Login.
        int vDepth = 0;
        foreach (KeyValuePair<string, TUI_Base> vData in this.mUIMap)
        {
            //過濾主UI
            if (vData.Key == "UI_Root")
            {
                continue;
            }
            //過濾讀取UI
            if (vData.Key == "UI_Loading")
            {
                continue;
            }
            //過濾網路連接UI
            if (vData.Key == "UI_Net")
            {
                continue;
            }
            //過濾框框介面
            if (vData.Key == "UI_Frame")
            {
                continue;
            }
            //過濾返回控制介面
            if (vData.Key == "UI_Common")
            {
                continue;
            }
            //過濾返回控制介面
            if (vData.Key == "UI_CommonBox")
            {
                continue;
            }
            //過濾返回控制介面
            if (vData.Key == "UI_Lobby")
            {
                continue;
            }
            if (vData.Key == "UI_Login")
            {
                continue;
            }
            if (vData.Value == null)
            {
                continue;
            }
            if (vData.Value.CameraKind != eCamera.Main)
            {
                continue;
            }
            if (vDepth >= vData.Value.MaxDepth)
            {
                continue;
            }
            vDepth = vData.Value.MaxDepth;
        }
        return vDepth;
    }

    /// <summary>取得框框攝影機的介面深度。</summary>
    /// <returns>框框攝影機的介面深度。</returns>
    int GetBoxDepth()
    {
        // Largest MaxDepth among open Box-camera pages outside the skipped names, or 0 if there
        // are none.
        int vDepth = 0;
        foreach (KeyValuePair<string, TUI_Base> vData in this.mUIMap)
        {
            //過濾主UI
            if (vData.Key == "UI_Root")
            {
                continue;
            }
            //過濾讀取UI
            if (vData.Key == "UI_Loading")
            {
                continue;
            }
            //過濾網路連接UI
            if (vData.Key == "UI_Net")
            {
                continue;
            }
            //過濾框框介面
            if (vData.Key == "UI_Frame")
            {
                continue;
            }
            //過濾返回控制介面
            if (vData.Key == "UI_Common")
            {
                continue;
            }
            //過濾返回控制介面
            if (vData.Key == "UI_CommonBox")
            {
                continue;
            }
            //過濾返回控制介面
            if (vData.Key == "UI_Lobby")
            {
                continue;
            }
            if (vData.Value == null)
            {
                continue;
            }
            if (vData.Value.CameraKind != eCamera.Box)
            {
                continue;
            }
            if (vDepth >= vData.Value.MaxDepth)
            {
                continue;
            }
            vDepth = vData.Value.MaxDepth;
        }
        return vDepth;
    }

    /// <summary>介面建立。</summary>
    /// <param name="vUI">目前UI。</param>
    /// <param name="vUIName">介面名稱。</param>
    /// <param name="vShell">介面元件。</param>
    private void Build(TUI_Base vUI, string vUIName, TShell vShell)
    {
        // Names and unhides the shell, parents it under the page's own camera if it has one or
        // else under the root page, and resets local position, rotation and scale. UI_Root itself,
        // and any page built before the root exists, is left unparented.
        vShell.Name = vUIName;
        vShell.Hidden = false;
        if (vUIName != "UI_Root")
        {
            TUI_Base vRoot = this.GetUI("UI_Root");
            if (vRoot != null)
            {
                if (vUI.Camera != null)
                {
                    vShell.Object.transform.parent = vUI.Camera.transform;
                }
                else
                {
                    vShell.Object.transform.parent = vRoot.Shell.Transform;
                }
                vShell.Object.transform.localPosition = Vector3.zero;
                vShell.Object.transform.localRotation = Quaternion.Euler(Vector3.zero);
                vShell.Object.transform.localScale = new Vector3(1f, 1f, 1f);
            }
        }

        // Registers the page before its OpenUI coroutine runs, so a second open request during
        // loading finds it and only re-layers it. Dictionary.Add throws on a name that is already
        // present, which the GetUI checks in the callers prevent.
        this.mUIMap.Add(vUIName, vUI);
    }
    /// <summary>介面建立。</summary>
    /// <param name="vUI">目前UI。</param>
    /// <param name="vUIName">介面名稱。</param>
    private IEnumerator BuildUI(TUI_Base vUI, string vUIName)
    {
        TUI_Base vValue = this.GetUI(vUIName);
        if (vValue != null)
        {
            yield break;
        }

        GameObject vObject = new GameObject(vUIName);
        TShell vShell = new TShell(vObject);
        this.Build(vUI, vUIName, vShell);
        // Steps through the page's own loading enumerator and yields each value it produces, so
        // the caller's coroutine waits on the same steps; a null enumerator just ends the build.
        IEnumerator vEnumerator = vUI.OpenUI(vShell);
        while (vEnumerator != null && vEnumerator.MoveNext())
        {
            yield return vEnumerator.Current;
        }
    }
    /// <summary>介面建立。</summary>
    /// <param name="vUI">目前UI。</param>
    /// <param name="vUIName">介面名稱。</param>
    private IEnumerator BuildUI<T>(TUI_Base vUI, string vUIName, T vValue)
    {
        TUI_Base vData = this.GetUI(vUIName);
        if (vData != null)
        {
            yield break;
        }

        GameObject vObject = new GameObject(vUIName);
        TShell vShell = new TShell(vObject);
        this.Build(vUI, vUIName, vShell);
        // Same as the non-generic build, but hands vValue to the page's generic OpenUI.
        IEnumerator vEnumerator = vUI.OpenUI<T>(vShell, vValue);
        while (vEnumerator != null && vEnumerator.MoveNext())
        {
            yield return vEnumerator.Current;
        }
    }

    private IEnumerator OpenUI(TUI_Base vUI, string vUIName)
    {
        // An already open page is only unhidden here, without re-layering; the public OpenUI
        // methods handle the re-layering case before reaching this point.
        TUI_Base vValue = this.GetUI(vUIName);
        if (vValue != null)
        {
            this.ShowUI(vUIName);
            yield break;
        }

        IEnumerator vEnumerator = this.BuildUI(vUI, vUIName);
        while (vEnumerator != null && vEnumerator.MoveNext())
        {
            yield return vEnumerator.Current;
        }
    }

    private IEnumerator OpenUI<T>(TUI_Base vUI, string vUIName, T vValue)
    {
        TUI_Base vData = this.GetUI(vUIName);
        if (vData != null)
        {
            this.ShowUI(vUIName);
            yield break;
        }

        IEnumerator vEnumerator = this.BuildUI(vUI, vUIName, vValue);
        while (vEnumerator != null && vEnumerator.MoveNext())
        {
            yield return vEnumerator.Current;
        }
    }

	/// <summary>開啟介面。</summary>
	/// <param name="vUI">介面類型。</param>
    public void OpenUI(eUI vUI)
    {
        // None is ignored. An open page is shown and raised, and for the stacked kinds the request
        // is also queued. Otherwise the page class from the table is created by reflection with
        // this manager, its enum, name, camera, starting depth and rank, and then built on
        // GameInfo.CoroutineMgr.
        if (vUI == eUI.None)
        {
            return;
        }

        TUI_Base vValue = this.GetUI(vUI);
        if (vValue != null)
        {
            this.Update_Depth(vValue);
            
            if (CheckNeedStack(vUI) == true)
            {
                this.mStackContainer.Add(new rUI_Stack(vUI, null));
            }

            return;
        }

        rUI_Base vInfo = this.GetInfo(vUI);
        if (vInfo.UI == eUI.None)
        {
            GameInfo.DebugMsg("OpenUI Err " + vUI.ToString());
            return;
        }

        // GetDepth runs before the new page is in the map, so a computed depth starts at the
        // highest MaxDepth of the pages already open on that camera.
        GameInfo.CoroutineMgr.StartCoroutine(this.OpenUI(Activator.CreateInstance(vInfo.Type, this, vInfo.UI, vInfo.Name, vInfo.Camera, this.GetDepth(vInfo.UI), vInfo.Rank) as TUI_Base, vInfo.Name));
    }
    /// <summary>開啟介面。</summary>
    /// <typeparam name="T">值型態。</typeparam>
    /// <param name="vUI">介面類型。</param>
    /// <param name="vValue">值。</param>
    public void OpenUI<T>(eUI vUI, T vValue)
    {
        // Same flow as OpenUI(eUI), with vValue passed to the page and stored with any queued
        // request, so the request is replayed with the same data.
        if (vUI == eUI.None)
        {
            return;
        }

        TUI_Base vData = this.GetUI(vUI);
        if (vData != null)
        {
            this.Update_Depth(vData);

            if (CheckNeedStack(vUI) == true)
            {
                this.mStackContainer.Add(new rUI_Stack(vUI, vValue));
            }

            return;
        }

        rUI_Base vInfo = this.GetInfo(vUI);
        if (vInfo.UI == eUI.None)
        {
            GameInfo.DebugMsg("OpenUI Err " + vUI.ToString());
            return;
        }

        GameInfo.CoroutineMgr.StartCoroutine(this.OpenUI<T>(Activator.CreateInstance(vInfo.Type, this, vInfo.UI, vInfo.Name, vInfo.Camera, this.GetDepth(vInfo.UI), vInfo.Rank) as TUI_Base, vInfo.Name, vValue));
    }

    private void OpenStack(eUI vUI)
    {
        // Only the first queued request for this page is replayed, so three queued bubbles come
        // back one per close. The page has already left the map, so OpenUI builds a new instance
        // instead of queuing again, and the entry is removed right after.
        int vCount = this.mStackContainer.Count;
        for (int i = 0; i < vCount; i++)
        {
            if (this.mStackContainer[i].UI != vUI)
            {
                continue;
            }

            this.OpenUI<object>(vUI, this.mStackContainer[i].Value);
            this.mStackContainer.RemoveAt(i);
            return;
        }
    }

	/// <summary>關閉介面。</summary>
	/// <param name="vUI">介面類型。</param>
    public void CloseUI(eUI vUI)
    {
        this.CloseUI(this.GetUIName(vUI));
    }
	/// <summary>關閉介面。</summary>
	/// <param name="vUIName">介面字串。</param>
    public void CloseUI(string vUIName)
    {
        // Closes and unregisters the page, unloads assets that are no longer referenced, then
        // replays the next queued request for the same page; closing a page that is not open does
        // nothing.
        TUI_Base vValue = this.GetUI(vUIName);
        if (vValue == null)
        {
            return;
        }

        // A null value registered under the name is removed without calling CloseUI.
        if (this.mUIMap[vUIName] != null)
        {
            this.mUIMap[vUIName].CloseUI();
        }
        this.mUIMap.Remove(vUIName);
        Resources.UnloadUnusedAssets();

        this.OpenStack(this.GetUIEnum(vUIName));
    }

	/// <summary>關閉所有介面。</summary>
    private void CloseALL()
    {
        // Pages are collected first and the map is cleared before any CloseUI runs, so the map is
        // not changed while it is enumerated. Closing goes backwards, so the last page in map
        // order, the most recently raised one, closes first. Queued requests are not replayed
        // here.
        foreach (KeyValuePair<string, TUI_Base> vData in this.mUIMap)
        {
            if (vData.Value == null)
            {
                continue;
            }
            this.mTmpContainer2.Add(vData.Value);
        }
        this.mUIMap.Clear();

        for (int i = this.mTmpContainer2.Count - 1; i >= 0; i--)
        {
            if (this.mTmpContainer2[i] == null)
            {
                continue;
            }
            this.mTmpContainer2[i].CloseUI();
            this.mTmpContainer2.RemoveAt(i);
        }
        this.mTmpContainer2.Clear();
        Resources.UnloadUnusedAssets();
    }

	/// <summary>關閉所有介面，並重啟開啟介面。</summary>
	/// <param name="vUI">預設開啟介面類型。</param>
	/// <param name="vRank">保留開啟介面等級。</param>
    public void ResetALL(int vRank = 0, eUI vUI = eUI.None)
    {
        // Keeps pages whose Rank is at most vRank, closes the rest last-first, then opens vUI
        // unless a kept page already is vUI; with vRank 0, only pages of rank 0 or lower survive.
        foreach (KeyValuePair<string, TUI_Base> vData in this.mUIMap)
        {
            if (vData.Value.Rank <= vRank)
            {
                this.mTmpContainer1.Add(vData.Value);
                continue;
            }
            if (vData.Value == null)
            {
                continue;
            }
            this.mTmpContainer2.Add(vData.Value);
        }
        this.mUIMap.Clear();

        for (int i = 0; i < this.mTmpContainer1.Count; i++)
        {
            // Kept pages go back under their own UIName in their previous relative order.
            this.mUIMap.Add(this.mTmpContainer1[i].UIName, this.mTmpContainer1[i]);
        }

        for (int i = this.mTmpContainer2.Count - 1; i >= 0; i--)
        {
            if (this.mTmpContainer2[i] == null)
            {
                continue;
            }
            this.mTmpContainer2[i].CloseUI();
            this.mTmpContainer2.RemoveAt(i);
        }
        this.mTmpContainer1.Clear();
        this.mTmpContainer2.Clear();
        Resources.UnloadUnusedAssets();

        // For None, GetUI returns null and OpenUI then returns at its own None check, so nothing
        // opens.
        if (this.GetUI(vUI) == null)
        {
            this.OpenUI(vUI);
        }
    }

	/// <summary>取出介面元件。</summary>
	/// <param name="vUI">介面類型。</param>
	/// <returns>介面。</returns>
    public TUI_Base GetUI(eUI vUI)
    {
        if (vUI == eUI.None)
        {
            return null;
        }
        return this.GetUI(this.GetUIName(vUI));
    }

	/// <summary>取出介面元件。</summary>
	/// <param name="vUIName">介面字串。</param>
	/// <returns>介面。</returns>
    public TUI_Base GetUI(string vUIName)
    {
        // Checks the map for null so that lookups after Free return null.
        if (this.mUIMap != null && this.mUIMap.ContainsKey(vUIName))
        {
            return this.mUIMap[vUIName];
        }
        return null;
    }

	/// <summary>顯示介面。</summary>
	/// <param name="vUI">介面類型。</param>
    public void ShowUI(eUI vUI)
    {
        this.ShowUI(this.GetUIName(vUI));
    }

	/// <summary>顯示介面。</summary>
	/// <param name="vUIName">介面字串。</param>
    public void ShowUI(string vUIName)
    {
        if (this.GetUI(vUIName) == null)
        {
            return;
        }
        this.mUIMap[vUIName].Shell.Hidden = false;
    }

	/// <summary>隱藏介面。</summary>
	/// <param name="vUI">介面類型。</param>
    public void HideUI(eUI vUI)
    {
        this.HideUI(this.GetUIName(vUI));
    }

	/// <summary>隱藏介面。</summary>
	/// <param name="vUIName">介面字串。</param>
    public void HideUI(string vUIName)
    {
        if (this.GetUI(vUIName) == null)
        {
            return;
        }

        this.mUIMap[vUIName].Shell.Hidden = true;
    }

	/// <summary>顯示讀取圖示。</summary>
	/// <param name="vShell">介面元件。</param>
	/// <param name="vIsShow">是否顯示。</param>
    public void ShowLoading(TShell vShell, bool vIsShow = true)
    {
        // Shows the UI_Loading page only when vIsShow is true, but moves the given shell 10000
        // units up in both cases; HideLoading puts it back at the local origin, not at its
        // previous position.
        if (vIsShow == true)
        {
            this.ShowUI("UI_Loading");
        }

        vShell.Transform.localPosition = new Vector3(0, 10000, 0);

    }

	/// <summary>隱藏讀取圖示。</summary>
	/// <param name="vShell">介面元件。</param>
    public void HideLoading(TShell vShell)
    {
        this.HideUI("UI_Loading");

        vShell.Transform.localPosition = new Vector3(0, 0, 0);

    }

	/// <summary>顯示網路連接。</summary>
	/// <param name="vMsg">顯示訊息。</param>
    public void ShowNet(string vMsg, bool vShowPanel = true, bool vShowBtn = false)
    {
        // Does nothing beyond the ShowUI call when the Net page is not open.
        this.ShowUI("UI_Net");

        TUI_MsgBox vUI = (TUI_MsgBox)this.GetUI(eUI.Net);
        if (vUI == null)
        {
            return;
        }

        UIPanel vPanel = vUI.FindChild("Panel_Net").GetComponent<UIPanel>();
        if (vPanel != null)
        {
            if (vShowPanel == true)
            {
                // With vShowPanel false the panel is set to alpha 0.001, nearly transparent but
                // not 0.
                vPanel.alpha = 1f;
            }
            else
            {
                vPanel.alpha = 0.001f;
            }
        }

		OUINet vNet = vUI.FindChild("Panel_Net/Container").GetComponent<OUINet>();
        if (vNet != null)
        {
            // The message text goes to the OUINet component under Panel_Net/Container.
            vNet.Content = vMsg;
        }
    }

	/// <summary>隱藏網路連接。</summary>
    public void HideNet()
    {
        this.HideUI("UI_Net");
    }

	/// <summary>取得介面清單。</summary>
    public string GetUIPageList()
    {
        // Builds a debug listing with one line per page, giving its camera, hidden state and depth
        // range; an empty key is labelled UI_Err. Any exception is logged and the text built so
        // far is returned.
        string vData = "\n";
        try
        {
            foreach (KeyValuePair<string, TUI_Base> var in this.mUIMap)
            {
                if (var.Key == string.Empty)
                {
                    vData += string.Format("UI_Err   Camera({0})   IsHidden({1})   Min({2})   Max({3})\n", var.Value.CameraKind, var.Value.Shell.Hidden, var.Value.MinDepth, var.Value.MaxDepth);
                    continue;
                }
                vData += string.Format("{0}   Camera({1})   IsHidden({2})   Min({3})   Max({4})\n", var.Key, var.Value.CameraKind, var.Value.Shell.Hidden, var.Value.MinDepth, var.Value.MaxDepth);
            }
        }
        catch (Exception e)
        {
            GameInfo.DebugMsg(e.Message);
        }
        return vData;
    }

	/// <summary>取得圖集清單。</summary>
    public string GetAtlasList()
    {
        // Same listing for atlases: the key, or UI_Err with the atlas name when the key is empty.
        string vData = "\n";
        try
        {
            foreach (KeyValuePair<string, UIAtlas> var in this.mAtlasMap)
            {
                if (var.Key == string.Empty)
                {
                    vData += string.Format("UI_Err   Atlas({0})\n", var.Value.name);
                    continue;
                }
                vData += string.Format("{0}   \n", var.Key);
            }
        }
        catch (Exception e)
        {
            GameInfo.DebugMsg(e.Message);
        }
        return vData;
    }

    public void BubbleUp_FilterRepeatMsg(string vMsg , float vScale)
    {
        // Drops a bubble whose text equals the last one shown; ClearBeforeMsg is handed to the
        // bubble data, so the same text can be shown again once that callback runs.
        if (vMsg != mBeforeBubbleMsg)
        {
            mBeforeBubbleMsg = vMsg;
            GameInfo.UIMgr.OpenUI<rUI_BubbleUp>(eUI.BubbleUp, new rUI_BubbleUp(vMsg, vScale, ClearBeforeMsg));
        }
    }

    void ClearBeforeMsg()
    {
        // Resets the filter so that the next bubble is shown whatever its text.
        this.mBeforeBubbleMsg = string.Empty;
    }
}
