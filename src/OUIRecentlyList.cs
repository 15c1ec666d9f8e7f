/*
 * Fetches the player's exchange history from the web server and feeds it into a horizontal wrap
 * list of OUIRecentlyInfo rows on the shop screen. Setting Ver starts the request unless one is
 * already running, and a successful response clears the list, refills it and resets it. Rows are
 * either created in Add or recycled in OnUpdateItem. Both paths copy the product fields, then
 * resolve the item ID and serial through SetExchange.
 */
using System.Collections;
using UnityEngine;

public class OUIRecentlyList : OUIBaseList
{
    /// <summary>
    /// True for the whole request coroutine, so SetVer ignores new versions until the current
    /// response is handled.
    /// </summary>
    bool mIsLoading = false;
    OUIRecentlyInfo mSelected = null;

    int mVer = 0;
    int mSelectIndex = -1;

    public TUI_Shop UI
    {
        get
        {
            return GetUI();
        }
    }
    public bool IsLoading
    {
        get
        {
            return mIsLoading;
        }
    }

    public int Ver
    {
        get
        {
            return mVer;
        }
        set
        {
            SetVer(value);
        }
    }

    protected override void Awake()
    {
        base.Awake();
        fUI = GameInfo.UIMgr.GetUI(eUI.Shop);
        // The 750-wide bounds fit exactly three 250-wide items (3 × 250 = 750).
        Bounds = new Vector4(0, 0, 750, 380);
        Direction = eDirection.Horizontal;
        ItemCount = 3;
        ItemHeight = 360f;
        ItemWidth = 250f;
        FixX = -250;
        FixY = 130;
    }
    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);

        // realIndex selects the data entry, while go is a row object that may still hold an
        // earlier entry's values.
        rProductData vData = GetInfo<rProductData>(realIndex);
        OUIRecentlyInfo vInfo = go.GetComponent<OUIRecentlyInfo>();

        if (vInfo != null)
        {
            vInfo.Index = realIndex;
            vInfo.PrizeKey = vData.BarCode;
            vInfo.Password =vData.Password;
            vInfo.IsPost = vData.IsPost;
            vInfo.RowID = vData.RowID;
            // ObjID is reset to 0 because SetExchange tests for 0 to detect no match in the shop
            // list; a value left from the row's earlier data would skip the table fallback. The
            // assignment also reruns SetObjID with the new IsPost.
            vInfo.ObjID = 0;
            SetExchange(vInfo, vData.ObjID);
        }
    }
    private TUI_Shop GetUI()
    {
        return fUI as TUI_Shop;
    }
    void SetVer(int vVer)
    {
        // While a request is running, the new version is dropped, not queued.
        if (mIsLoading)
            return;
        mVer = vVer;
        GameInfo.CoroutineMgr.StartCoroutine(RequestExchange(mVer));
    }

    public void Add(rProductData vInfo, bool vIsSort = true)
    {
        if (mInfo == null)
            mInfo = new System.Collections.Generic.List<object>();
        mInfo.Add(vInfo);
        // When no new row object is needed, only the wrap range grows so the new entry can scroll
        // into view; for example, 5 entries give indices 0 to 4.
        if (!CheckNeedAddItem())
        {
            if (!mWrapContent.isRepeat)
            {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = mInfo.Count - 1;
            }
            return;
        }
        GameObject vGo = Instantiate(Item);
        OUIRecentlyInfo vItem = vGo.AddComponent<OUIRecentlyInfo>();
        vItem.List = this;
        vItem.PrizeKey = vInfo.BarCode;
        vItem.Password = vInfo.Password;
        vItem.IsPost = vInfo.IsPost;
        vItem.RowID = vInfo.RowID;
        // A freshly added component starts with ObjID 0, so the fallback in SetExchange works
        // without a reset.
        SetExchange(vItem, vInfo.ObjID);
        Add(vItem, vIsSort);
    }

    // Takes the product's serial from the shop's exchange list, or else from the exchange table.
    void SetExchange(OUIRecentlyInfo vItem, int vObjID)
    {
        for (var i = 0; i < UI.ExchangeList.Count; i++)
        {
            rSendClientData vPrizeData = UI.ExchangeList[i];
            // The first matching gift ID wins.
            if (vPrizeData.Gift_ID == vObjID)
            {
                vItem.ObjID = vPrizeData.Gift_ID;
                vItem.SerialID = vPrizeData.Serial;
                break;
            }
        }
        // With no match in the shop list, the exchange table is searched by item ID instead.
        if (vItem.ObjID == 0)
        {
            rExchange vExchange = GameInfo.DataMgr.Data_Exchange.GetDataByItemID(vObjID);
            vItem.ObjID = vExchange.ItemID;
            vItem.SerialID = vExchange.Serial;
        }
    }

    IEnumerator RequestExchange(int vVer)
    {
        mIsLoading = true;
        TResObject vObject = new TResObject();
        // The player ID, the version and a fixed suffix are joined, and their MD5 is sent next to
        // the plain values.
        string vHash = string.Format("{0}{1}{2}", GameInfo.RoleMgr.Base.PlayerID, vVer, "YOUR_HASH_SALT");
        string vPath = string.Format("http://{0}/DC_Slot/product.aspx?PlayerID={1}&Ver={2}&Hash={3}",
        GameInfo.GameMgr.GetWebServerIP(), GameInfo.RoleMgr.Base.PlayerID, vVer, vHash.ToMD5());
        yield return GameInfo.CoroutineMgr.StartCoroutine(Tools.Poster(vPath, vObject));
        // On a request error, the list keeps its current contents.
        if (!vObject.IsErr)
        {
            // The list is cleared before parsing, so a non-zero result code leaves it empty but
            // still reset.
            Clear();
            rExchangePacket vPacket = Tools.DeserializeObject<rExchangePacket>(vObject.Text);
            if (vPacket.Result.Result == 0)
            {
                for (var i = 0; i < vPacket.Products.Length; i++)
                    Add(vPacket.Products[i], false);
            }

            Reset();
        }
        vObject.Dispose();
        vObject = null;
        // Cleared at the end so the next Ver assignment can start a request.
        mIsLoading = false;
    }
}
