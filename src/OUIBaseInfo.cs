/*
 * Base behaviour for one row object of an OUIBaseList: it keeps the row's list, index, ID and a
 * few state flags, and gives subclasses drag blocking and texture loading. Each public property
 * writes through a private or virtual setter, so a subclass that overrides SetIndex sees every
 * index change, the one Reset makes included. DoShowInfo and DoHideInfo switch all
 * UIDragScrollView components under the list, so the list stops scrolling while a row shows its
 * info. The LoadTexture coroutines share the list's texture cache: a hit answers at once, while a
 * miss loads through GameInfo.DataMgr, caches the texture and then answers.
 */
using System.Collections;
using UnityEngine;

public class OUIBaseInfo : MonoBehaviour
{
    protected TUI_Base mUI_Base;

    // The same UI under the names the items use for it.
    protected TUI_Base mUI { get { return mUI_Base; } set { mUI_Base = value; } }
    protected TUI_Base ui { get { return mUI_Base; } set { mUI_Base = value; } }
    protected TUI_Base OUI { get { return mUI_Base; } set { mUI_Base = value; } }
    protected TUI_Base fUI { get { return mUI_Base; } set { mUI_Base = value; } }
    protected TUI_Base UI_BASE { get { return mUI_Base; } set { mUI_Base = value; } }
    protected TUI_Base UI { get { return mUI_Base; } set { mUI_Base = value; } }

    protected OUIBaseList mList;

    /// <summary>
    /// Added in Awake, so each row forwards drags to the scroll view around it.
    /// </summary>
    private UIDragScrollView mDrag;

    private long mTimer;

    private bool mIsInfo;

    private bool mIsPress;

    /// <summary>
    /// -1 until a list assigns a row, and Reset puts it back to -1; mID also starts at -1.
    /// </summary>
    private int mIndex = -1;

    private int mID = -1;

    public OUIBaseList List
    {
        get
        {
            return (this.mList);
        }

        set
        {
            this.SetList(value);
        }
    }

    public UIDragScrollView Drag
    {
        get
        {
            return (this.mDrag);
        }
    }

    public long Timer
    {
        get
        {
            return (this.mTimer);
        }

        set
        {
            this.SetTimer(value);
        }
    }

    public bool IsInfo
    {
        get
        {
            return (this.mIsInfo);
        }

        set
        {
            this.SetIsInfo(value);
        }
    }

    public bool IsPress
    {
        get
        {
            return (this.mIsPress);
        }

        set
        {
            this.SetIsPress(value);
        }
    }

    public int Index
    {
        get
        {
            return (this.mIndex);
        }

        set
        {
            this.SetIndex(value);
        }
    }

    public int ID
    {
        get
        {
            return (this.mID);
        }

        set
        {
            this.SetID(value);
        }
    }

    /// <summary>
    /// A subclass that overrides Awake must call base.Awake, or Drag stays null and dragging on
    /// this row cannot move the list.
    /// </summary>
    protected virtual void Awake()
    {
        this.mDrag = gameObject.AddComponent<UIDragScrollView>();
    }

    protected virtual void Start()
    {
    }

    protected virtual void Update()
    {
    }

    /// <summary>
    /// Writes through the Index property, so an overriding SetIndex also runs for the reset.
    /// </summary>
    public virtual void Reset()
    {
        this.Index = -1;
    }

    protected virtual bool CheckShowInfo()
    {
        return (false);
    }

    private void SetList(OUIBaseList vList)
    {
        this.mList = vList;
    }

    private void SetTimer(long vTimer)
    {
        this.mTimer = vTimer;
    }

    private void SetIsInfo(bool vIsInfo)
    {
        this.mIsInfo = vIsInfo;
    }

    private void SetIsPress(bool vIsPress)
    {
        this.mIsPress = vIsPress;
    }

    /// <summary>
    /// The only virtual setter; Index and Reset both reach it.
    /// </summary>
    protected virtual void SetIndex(int vIndex)
    {
        this.mIndex = vIndex;
    }

    private void SetID(int vID)
    {
        this.mID = vID;
    }

    /// <summary>
    /// Disables every UIDragScrollView under the list, this row's own included, so no row can
    /// scroll the list while info is shown; mList must be set first.
    /// </summary>
    protected virtual void DoShowInfo()
    {
        this.mIsInfo = true;
        UIDragScrollView[] uIDragScrollView = this.mList.GetComponentsInChildren<UIDragScrollView>();
        if (uIDragScrollView == null)
        {
            return;
        }
        for (int i = 0; i < uIDragScrollView.Length; i++)
        {
            uIDragScrollView[i].enabled = false;
        }
    }

    /// <summary>
    /// Drag comes back only when the list's CheckCanDrag agrees, so a list that must not scroll
    /// stays still after the info closes; mIsInfo is cleared either way.
    /// </summary>
    protected virtual void DoHideInfo()
    {
        this.mIsInfo = false;
        if (this.mList.CheckCanDrag())
        {
            UIDragScrollView[] uIDragScrollView = this.mList.GetComponentsInChildren<UIDragScrollView>();
            if (uIDragScrollView == null)
            {
                return;
            }
            for (int i = 0; i < uIDragScrollView.Length; i++)
            {
                uIDragScrollView[i].enabled = true;
            }
        }
    }

    /// <summary>
    /// The cache is keyed by vTexName alone, so two paths with the same texture name share one
    /// entry. On a hit the callback runs before the first yield, in the same frame; on a miss it
    /// runs after DataMgr's load finishes, and not at all if the loaded object is not a Texture.
    /// </summary>
    protected virtual IEnumerator LoadTexture(string vPath, string vMatName, string vTexName, EVT_SetTex1 vCallback)
    {
        TResObject vObject = new TResObject();
        Texture vTex = this.mList.GetTex(vTexName);
        if (vTex != null)
        {
            if (vCallback != null)
            {
                vCallback(vTex);
            }

            // The TResObject is created before the cache check, so it is disposed on the hit path
            // as well.
            vObject.Dispose();
            vObject = null;
        }
        else
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(vPath, vMatName, vTexName, vObject));

            // Obj is read here, before the TResObject is disposed below.
            vTex = vObject.Obj as Texture;
            if (vTex != null)
            {
                this.mList.AddTex(new rTex(vTexName, vTex));

                if (vCallback != null)
                {
                    vCallback(vTex);
                }
            }

            vObject.Dispose();
            vObject = null;
        }
    }

    /// <summary>
    /// Same flow, but the index goes back to the callback, so one callback can fill several slots;
    /// here the new texture goes straight into mList.TexPool rather than through AddTex.
    /// </summary>
    protected virtual IEnumerator LoadTexture(string vPath, string vMatName, string vTexName, int vIndex, EVT_SetTex2 vCallback)
    {
        TResObject vObject = new TResObject();
        Texture vTex = this.mList.GetTex(vTexName);
        if (vTex != null)
        {
            if (vCallback != null)
            {
                vCallback(vIndex, vTex);
            }

            vObject.Dispose();
            vObject = null;
        }
        else
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(vPath, vMatName, vTexName, vObject));

            vTex = vObject.Obj as Texture;
            if (vTex != null)
            {
                this.mList.TexPool.Add(new rTex(vTexName, vTex));

                if (vCallback != null)
                {
                    vCallback(vIndex, vTex);
                }
            }

            vObject.Dispose();
            vObject = null;
        }
    }

    /// <summary>
    /// Same flow for a callback that takes a texture and an int; the int passed is 0 on both paths.
    /// </summary>
    protected virtual IEnumerator LoadTexture(string vPath, string vMatName, string vTexName, EVT_SetTex3 vCallback)
    {
        TResObject vObject = new TResObject();
        Texture vTex = this.mList.GetTex(vTexName);
        if (vTex != null)
        {
            if (vCallback != null)
            {
                vCallback(vTex, 0);
            }

            vObject.Dispose();
            vObject = null;
        }
        else
        {
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadTexture(vPath, vMatName, vTexName, vObject));

            vTex = vObject.Obj as Texture;
            if (vTex != null)
            {
                this.mList.AddTex(new rTex(vTexName, vTex));

                if (vCallback != null)
                {
                    vCallback(vTex, 0);
                }
            }

            vObject.Dispose();
            vObject = null;
        }
    }
}
