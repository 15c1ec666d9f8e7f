using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base script of a scrolling list. The data entries are kept in Info; only ItemCount item objects
/// (OUIBaseInfo, copies of Item) are made, under the WrapContent object, and they are reused: item
/// k shows entry First + k, laid out from (FixX, FixY) ItemHeight apart downwards (Vertical) or
/// ItemWidth apart to the right (Horizontal). OnUpdateItem binds an item to its entry. Loaded
/// textures are shared through TexPool.
/// </summary>
public class OUIBaseList : MonoBehaviour
{
    public enum eDirection
    {
        Horizontal,
        Vertical
    }

    protected TUI_Base mUI;
    protected List<object> mInfo;
    protected List<OUIBaseInfo> mContainer = new List<OUIBaseInfo>();
    protected UIWrapContent mWrapContent;

    private UIPanel mPanel;
    private UIScrollView mScrollView;
    private GameObject mItem;
    private List<rTex> mTexPool = new List<rTex>();
    private Vector4 mBounds;
    private eDirection mDirection = eDirection.Vertical;
    private int mFirst;

    public int ItemCount;
    public float ItemHeight;
    public float ItemWidth;
    public float FixX;
    public float FixY;
    /// <summary>Entries per page, for lists whose entries are pages of several units.</summary>
    public int UnitCount;
    /// <summary>Lets the items be dragged even when every entry fits.</summary>
    public bool IsForceDrag;

    // The screen's UI under the names the lists use for it.
    protected TUI_Base ui { get { return mUI; } set { mUI = value; } }
    protected TUI_Base OUI { get { return mUI; } set { mUI = value; } }
    protected TUI_Base fUI { get { return mUI; } set { mUI = value; } }
    protected TUI_Base UI { get { return mUI; } set { mUI = value; } }
    protected TUI_Base mUI_Base { get { return mUI; } set { mUI = value; } }
    protected TUI_Base UI_BASE { get { return mUI; } set { mUI = value; } }

    public GameObject Item { get { return mItem; } set { mItem = value; } }
    public List<object> Info { get { return mInfo; } }
    public List<OUIBaseInfo> Container { get { return mContainer; } }
    public UIWrapContent WrapContent { get { return mWrapContent; } }
    public UIPanel Panel { get { return mPanel; } }
    public UIScrollView ScrollView { get { return mScrollView; } }
    public List<rTex> TexPool { get { return mTexPool; } }
    /// <summary>The entry shown by the first item.</summary>
    public int First { get { return mFirst; } }

    /// <summary>Clip region of the panel: centre x, centre y, width, height.</summary>
    public Vector4 Bounds
    {
        get { return mBounds; }
        set { mBounds = value; mPanel.baseClipRegion = value; }
    }

    public eDirection Direction
    {
        get { return mDirection; }
        set
        {
            mDirection = value;
            mScrollView.movement = (value == eDirection.Horizontal) ? UIScrollView.Movement.Horizontal : UIScrollView.Movement.Vertical;
        }
    }

    protected virtual void Awake()
    {
        mInfo = new List<object>();
        mPanel = GetOrAdd<UIPanel>(gameObject);
        mScrollView = GetOrAdd<UIScrollView>(gameObject);

        Transform vContainer = transform.Find("Container");
        if (vContainer == null)
        {
            vContainer = new GameObject("Container").transform;
            vContainer.parent = transform;
            vContainer.localPosition = Vector3.zero;
            vContainer.localScale = Vector3.one;
        }
        mWrapContent = GetOrAdd<UIWrapContent>(vContainer.gameObject);
    }

    protected virtual void Start()
    {
    }

    protected virtual void Update()
    {
    }

    protected virtual void OnDragFinished()
    {
    }

    protected virtual void OnStoppedMoving()
    {
    }

    protected virtual void OnMomentumMove()
    {
    }

    /// <summary>Binds item go (the wrapIndex-th item) to entry realIndex.</summary>
    protected virtual void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        go.SetActive(true);
    }

    public T GetInfo<T>(int vIndex)
    {
        return (T)mInfo[vIndex];
    }

    /// <summary>True while fewer item objects exist than the list shows at once.</summary>
    protected bool CheckNeedAddItem()
    {
        return mContainer.Count < ItemCount;
    }

    public bool CheckCanDrag()
    {
        return IsForceDrag || (mInfo != null && mInfo.Count > ItemCount);
    }

    /// <summary>
    /// Takes a new item object into the list under WrapContent; with vIsSort the items are laid
    /// out again at once.
    /// </summary>
    protected void Add(OUIBaseInfo vItem, bool vIsSort)
    {
        int vIndex = mContainer.Count;
        mContainer.Add(vItem);
        vItem.List = this;
        vItem.ID = vIndex;
        vItem.Index = vIndex;
        vItem.transform.name = vIndex.ToString("D4");
        vItem.transform.parent = mWrapContent.transform;
        vItem.transform.localScale = Vector3.one;
        vItem.transform.localPosition = GetItemPos(vIndex);
        vItem.gameObject.SetActive(true);

        if (!mWrapContent.isRepeat)
        {
            mWrapContent.minIndex = 0;
            mWrapContent.maxIndex = ((mInfo != null) ? mInfo.Count : mContainer.Count) - 1;
        }

        if (vIsSort)
            Reset();
    }

    /// <summary>
    /// Removes entry vIndex; an item object no longer needed goes with it. With vIsSort the items
    /// are laid out again at once.
    /// </summary>
    public void Del(int vIndex, bool vIsSort = false)
    {
        mInfo.RemoveAt(vIndex);
        if (mContainer.Count > mInfo.Count)
        {
            OUIBaseInfo vItem = mContainer[mContainer.Count - 1];
            mContainer.RemoveAt(mContainer.Count - 1);
            Destroy(vItem.gameObject);
        }

        if (vIsSort)
            Refresh();
    }

    /// <summary>Removes every entry and item object; the texture pool stays.</summary>
    public virtual void Clear()
    {
        for (int i = 0; i < mContainer.Count; i++)
        {
            if (mContainer[i] != null)
                Destroy(mContainer[i].gameObject);
        }

        mContainer.Clear();
        if (mInfo != null)
            mInfo.Clear();
        mFirst = 0;
    }

    /// <summary>Shows the entries from the start again: item k shows entry k.</summary>
    public virtual void Reset()
    {
        mFirst = 0;
        Refresh();
        HandleItemDrag();
    }

    /// <summary>
    /// Scrolls so that entry vIndex is shown by the first item, as far as the entries reach.
    /// </summary>
    public void MoveToItem(int vIndex, float vSpeed, bool vIsMove)
    {
        int vCount = (mInfo != null) ? mInfo.Count : 0;
        mFirst = Mathf.Clamp(vIndex, 0, Mathf.Max(0, vCount - mContainer.Count));
        Refresh();
    }

    /// <summary>Turns the items' drag on or off as CheckCanDrag allows.</summary>
    protected void HandleItemDrag()
    {
        bool vCanDrag = CheckCanDrag();
        for (int i = 0; i < mContainer.Count; i++)
        {
            if (mContainer[i] != null && mContainer[i].Drag != null)
                mContainer[i].Drag.enabled = vCanDrag;
        }
    }

    public Texture GetTex(string vName)
    {
        for (int i = 0; i < mTexPool.Count; i++)
        {
            if (mTexPool[i].Name == vName)
                return mTexPool[i].Tex;
        }
        return null;
    }

    /// <summary>A texture already pooled under that name is not added again.</summary>
    public void AddTex(rTex vTex)
    {
        if (GetTex(vTex.Name) == null)
            mTexPool.Add(vTex);
    }

    private void Refresh()
    {
        int vCount = (mInfo != null) ? mInfo.Count : 0;
        if (!mWrapContent.isRepeat)
        {
            mWrapContent.minIndex = 0;
            mWrapContent.maxIndex = vCount - 1;
        }

        for (int i = 0; i < mContainer.Count; i++)
        {
            OUIBaseInfo vItem = mContainer[i];
            int vReal = mFirst + i;
            vItem.transform.localPosition = GetItemPos(i);
            if (vReal >= vCount)
            {
                vItem.gameObject.SetActive(false);
                continue;
            }
            OnUpdateItem(vItem.gameObject, i, vReal);
        }
    }

    private Vector3 GetItemPos(int vIndex)
    {
        if (mDirection == eDirection.Horizontal)
            return new Vector3(FixX + vIndex * ItemWidth, FixY, 0f);

        return new Vector3(FixX, FixY - vIndex * ItemHeight, 0f);
    }

    private static T GetOrAdd<T>(GameObject vObject) where T : Component
    {
        T vCom = vObject.GetComponent<T>();
        return (vCom != null) ? vCom : vObject.AddComponent<T>();
    }
}
