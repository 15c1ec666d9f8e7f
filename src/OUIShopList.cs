/*
 * Two horizontal, recycling shop lists and the product card used by the second one. Each list
 * holds rMarket rows, and a change of Kind rebuilds it. A rebuild keeps only the Data_Markrt rows
 * of that kind that ChcekMarketOnOff accepts. The SetSkus variants also swap in store price text.
 * Add stores each row and makes a card only while the base list needs more card objects;
 * OnUpdateItem later rebinds existing cards to other rows. OUIShopListInfo cards load their icon,
 * show a first-deposit bonus inside a server-time window and start a purchase when clicked.
 * OUIShopListList also keeps the VIP level panel and progress text up to date.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Prime31;
using UnityEngine;

/// <summary>
/// Shop list whose cards carry an OUIShopInfo component; the active category is held in mKind.
/// </summary>
public class OUIShopList : OUIBaseList
{
    #region Var

    // Value
    private int mKind;

    public TUI_Shop UI
    {
        get { return GetUI(); }
    }

    /// <summary>
    /// Assigning Kind does more than store it: it rebuilds the whole list through SetKind.
    /// </summary>
    public int Kind
    {
        get { return mKind; }
        set { SetKind(value); }
    }

    #endregion

    #region Unity

    /// <summary>
    /// Configures the base list once base.Awake has run: the shop UI comes from eUI.Shop, and three
    /// cards, each 236 wide and 396 high, scroll horizontally inside the given bounds, offset by
    /// FixX and FixY.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        this.mUI = GameInfo.UIMgr.GetUI(eUI.Shop);
        Bounds = new Vector4(-100, 0, 750, 450);
        Direction = OUIBaseList.eDirection.Horizontal;
        ItemCount = 3;
        ItemHeight = 396;
        ItemWidth = 236;
        FixX = -350;
        FixY = 130;
    }

    #endregion

    /// <summary>
    /// Rebinds a recycled card object to row realIndex. Every field is rewritten, so nothing from
    /// the row the card showed before remains.
    /// </summary>
    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);
        var market = GetInfo<rMarket>(realIndex);
        OUIShopInfo shopInfo = go.GetComponent<OUIShopInfo>();
        shopInfo.Index = realIndex;
        shopInfo.RequireID = market.RequireObj;
        shopInfo.Kind = mKind;
        shopInfo.GoodsID = market.ID;
        shopInfo.Status = market.StatusKind;
        shopInfo.RequireCount = market.RequireNum;
        shopInfo.ItemCount = market.ObjNum;
        shopInfo.IAPObj = market.IAPObj;
        shopInfo.RequireStr = market.RequireStr;
        shopInfo.HintStr = market.Explanation;
        shopInfo.ItemID = market.ObjID;
        // EffectNum grows with position: realIndex 0 gives 3 and realIndex 2 gives 9.
        shopInfo.EffectNum = (realIndex + 1) * 3;
    }

    #region Func

    private TUI_Shop GetUI()
    {
        return (TUI_Shop)mUI;
    }

    /// <summary>
    /// Full rebuild: Clear empties the list, and each matching row that is on sale is appended
    /// without sorting. Reset runs once after the loop.
    /// </summary>
    private void SetKind(int vKind)
    {
        mKind = vKind;
        Clear();
        for (int i = 0; i < GameInfo.DataMgr.Data_Markrt.Count; i++)
        {
            var market = GameInfo.DataMgr.Data_Markrt.GetDataByIndex(i);
            if (market.Kind != mKind)
            {
                continue;
            }
            //判斷商品上/下架狀態
            if (GameInfo.DataMgr.Data_Markrt.ChcekMarketOnOff(market))
            {
                Add(market, false);
            }
        }
        Reset();
    }

    /// <summary>
    /// Uses the same filter as SetKind for the current mKind, so set Kind first. Before a row is
    /// added, its RequireStr is replaced by the price of the matching sku; a row with no matching
    /// sku keeps its existing RequireStr.
    /// </summary>
    public void SetSkus(List<GoogleSkuInfo> skus)
    {
        Clear();
        for (int i = 0; i < GameInfo.DataMgr.Data_Markrt.Count; i++)
        {
            var market = GameInfo.DataMgr.Data_Markrt.GetDataByIndex(i);
            if (market.Kind != mKind)
            {
                continue;
            }
            //判斷商品上/下架狀態
            if (GameInfo.DataMgr.Data_Markrt.ChcekMarketOnOff(market))
            {
                foreach (var sku in skus)
                {
                    // IAPObj is 1-based: IAPObj 1 compares mProducts[0] with each sku's productId.
                    // Only the first match is used.
                    if (GameInfo.IABMgr.mProducts[market.IAPObj - 1] == sku.productId)
                    {
                        market.RequireStr = sku.price;
                        break;
                    }
                }
                Add(market, false);
            }
        }
        Reset();
    }

    /// <summary>
    /// Matches by numeric amount instead of product name. A row whose RequireNum equals a sku's
    /// price gets RequireStr set to the text looked up by id 45687 followed by that price.
    /// </summary>
    public void SetMyCardSkus(List<rMyCardBillingDetail> skus)
    {
        Clear();
        for (int i = 0; i < GameInfo.DataMgr.Data_Markrt.Count; i++)
        {
            var market = GameInfo.DataMgr.Data_Markrt.GetDataByIndex(i);
            if (market.Kind != mKind)
            {
                continue;
            }
            //判斷商品上/下架狀態
            if (GameInfo.DataMgr.Data_Markrt.ChcekMarketOnOff(market))
            {
                foreach (var sku in skus)
                {
                    if (market.RequireNum == sku.price)
                    {
                        market.RequireStr = Const_Common.GetDataString(45687) + sku.price;
                        break;
                    }
                }
                Add(market, false);
            }
        }
        Reset();
    }

    /// <summary>
    /// Every call records the row in mInfo. When CheckNeedAddItem refuses a new card and the wrap
    /// content does not repeat, the wrap range is widened to cover all rows; for example, five rows
    /// give minIndex 0 and maxIndex 4.
    /// </summary>
    public void Add(rMarket vInfo, bool vIsSort = true)
    {
        if (mInfo == null)
        {
            mInfo = new List<object>();
        }
        mInfo.Add(vInfo);
        if (!CheckNeedAddItem())
        {
            if (!mWrapContent.isRepeat)
            {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = mInfo.Count - 1;
            }
            return;
        }

        // The new card is filled as in OnUpdateItem, minus Index and EffectNum, and then handed to
        // the base Add with the sort flag.
        GameObject item = Instantiate(Item);
        OUIShopInfo shopInfo = item.AddComponent<OUIShopInfo>();
        shopInfo.List = this;
        shopInfo.RequireID = vInfo.RequireObj;
        shopInfo.Kind = mKind;
        shopInfo.GoodsID = vInfo.ID;
        shopInfo.Status = vInfo.StatusKind;
        shopInfo.RequireCount = vInfo.RequireNum;
        shopInfo.ItemCount = vInfo.ObjNum;
        shopInfo.IAPObj = vInfo.IAPObj;
        shopInfo.RequireStr = vInfo.RequireStr;
        shopInfo.HintStr = vInfo.Explanation;
        shopInfo.ItemID = vInfo.ObjID;
        Add(shopInfo, vIsSort);
    }

    #endregion
}

/// <summary>
/// Product card for OUIShopListList: it finds its child widgets in Awake, redraws its title, price
/// and icon as properties are set, blinks a first-deposit bonus label and starts a purchase when
/// tapped.
/// </summary>
public class OUIShopListInfo : OUIBaseInfo
{
    // Value
    private int mKind;
    private int mGoodsID;
    private byte mStatus;
    private int mRequireID;
    private int mRequireCount;
    private int mItemCount;
    private int mIAPObj;
    private string mRequireStr = string.Empty;
    private string mHintStr = string.Empty;
    private int mItemID;

    // UI
    private UITexture mIcon;
    private OUILoading mLoading;
    private UISprite mTitleIcon;
    private UILabel mTitle;
    private UISprite mMoneyIcon;
    private UILabel mBValue;
    private UILabel mLabel_Bonus;
    private UILabel mLabel_Memo;
    private TUI_ShopList mUI;

    // Data            
    private rFirstStored mFirstStoredData;

    #region Var

    /// <summary>
    /// Several setters read other fields. Assign RequireID before Kind and Kind before
    /// RequireCount, and assign GoodsID, ItemCount and RequireStr before ItemID, the order both
    /// lists use.
    /// </summary>
    public int Kind
    {
        get { return mKind; }
        set { SetKind(value); }
    }

    public int GoodsID
    {
        get { return mGoodsID; }
        set { SetGoodsID(value); }
    }

    public byte Status
    {
        get { return mStatus; }
        set { SetStatus(value); }
    }

    public int RequireID
    {
        get { return mRequireID; }
        set { SetRequireID(value); }
    }

    public int RequireCount
    {
        get { return mRequireCount; }
        set { SetRequireCount(value); }
    }

    public int ItemCount
    {
        get { return mItemCount; }
        set { SetItemCount(value); }
    }

    public int IAPObj
    {
        get { return mIAPObj; }
        set { mIAPObj = value; }
    }

    public string RequireStr
    {
        get { return mRequireStr; }
        set { mRequireStr = value; }
    }

    public string HintStr
    {
        get { return mHintStr; }
        set { mHintStr = value; }
    }

    public int ItemID
    {
        get { return mItemID; }
        set { SetItemID(value); }
    }

    public TUI_ShopList UI
    {
        get { return GetUI(); }
    }

    /// <summary>
    /// After each assignment the label is resized to its new text.
    /// </summary>
    public string Label_Bonus_Txt
    {
        get { return mLabel_Bonus.text; }
        set
        {
            mLabel_Bonus.text = value;
            mLabel_Bonus.MakePixelPerfect();
        }
    }

    #endregion

    #region Unity

    /// <summary>
    /// Child widgets are found by fixed paths, so the card prefab must contain Icon/Texture,
    /// Icon/Loading, Title/Icon, Title/Title_txt, Money/Icon, Money/Money_txt, Icon/Label_Bonus and
    /// Icon/Label_Memo.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        // UI
        mUI = (TUI_ShopList) GameInfo.UIMgr.GetUI(eUI.ShopList);
        mIcon = transform.Find("Icon/Texture").GetComponent<UITexture>();
        mLoading = transform.Find("Icon/Loading").gameObject.AddComponent<OUILoading>();
        mTitleIcon = transform.Find("Title/Icon").gameObject.GetComponent<UISprite>();
        mTitle = transform.Find("Title/Title_txt").GetComponent<UILabel>();
        mMoneyIcon = transform.Find("Money/Icon").gameObject.GetComponent<UISprite>();
        mBValue = transform.Find("Money/Money_txt").GetComponent<UILabel>();

        mLabel_Bonus = transform.Find("Icon/Label_Bonus").GetComponent<UILabel>();
        // The bonus label fades to alpha 0 over 0.75 s and back again, repeating, along an
        // ease-in-out curve.
        TweenAlpha plTween1 = TweenAlpha.Begin(mLabel_Bonus.gameObject, 0.75f, 0f);
        plTween1.style = UITweener.Style.PingPong;
        plTween1.animationCurve = AnimationCurve.EaseInOut(0, 0, 1.5f, 1);

        mLabel_Memo = transform.Find("Icon/Label_Memo").GetComponent<UILabel>();
        mLabel_Memo.text = string.Empty;
        // The whole card acts as the purchase button.
        mUI.OnUIClick(this.gameObject, Button_Purchase, null);
    }

    private TUI_ShopList GetUI()
    {
        return mUI;
    }

    /// <summary>
    /// The bonus is re-evaluated every frame, so its text appears and disappears as server time
    /// crosses the event window.
    /// </summary>
    public void Update()
    {
        UpdateBonus();
    }

    public void UpdateBonus()
    {
        // Times are compared as OLE Automation dates, which are days stored as doubles. Before
        // StartTime or after EndTime the label is blank. mFirstStoredData comes from the
        // RequireCount setter.
        if (GameInfo.GameMgr.ServerTime.ToOADate() < mFirstStoredData.StartTime)
        {
            Label_Bonus_Txt = string.Empty;
            return;
        }
        if (GameInfo.GameMgr.ServerTime.ToOADate() > mFirstStoredData.EndTime)
        {
            Label_Bonus_Txt = string.Empty;
            return;
        }
        CheckBonus(mFirstStoredData.MarkID);
    }

    /// <summary>
    /// Clears the label first. It then shows the row's Detail text when Get_ArrayMark returns 0 for
    /// iIndex in the player's FirstStoredMark, or when iIndex is -1, and returns whether text was
    /// shown. Without a mark array no bonus is shown.
    /// </summary>
    private bool CheckBonus(int iIndex)
    {
        Label_Bonus_Txt = string.Empty;
        if (GameInfo.RoleMgr.Base.FirstStoredMark == null)
        {
            return false;
        }
        if (Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.FirstStoredMark, iIndex) == 0 || iIndex == -1)
        {
            Label_Bonus_Txt = Const_Common.GetDataGameString(mFirstStoredData.Detail);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Loads the icon again each time the card becomes active, because LoadIcon starts no load on
    /// an inactive object. Hero cards take the icon from the item table and the other listed kinds
    /// take it from the market row.
    /// </summary>
    private void OnEnable()
    {

        var tRow = GameInfo.DataMgr.Data_ItemData.GetDataByKey(mItemID);
        var tData = GameInfo.DataMgr.Data_Markrt.GetDataByKey(mGoodsID);
        switch (mKind)
        {
            case (int) eShop.Package:
            case (int) eShop.FirstDeposit2:
            case (int) eShop.Diamond:
            case (int) eShop.Coin:
            case (int) eShop.ICreditCard:
                LoadIcon(tData.Icon, tData.Mat, SetIcon);
                break;
            case (int) eShop.Hero:
                LoadIcon(tRow.Icon, tRow.Mat, SetIcon);
                break;
        }
    }

    #endregion    

    #region Function

    private void SetGoodsID(int vGoodsID)
    {
        mGoodsID = vGoodsID;
    }

    /// <summary>
    /// Applies per-kind layout. Diamond sets the diamond title icon and hides the money icon.
    /// Package shows the title group and money icon, picks the money sprite from RequireID, and
    /// puts the icon at the origin at 110 by 149. Other kinds change nothing here.
    /// </summary>
    private void SetKind(int vKind)
    {
        mKind = vKind;

        switch (mKind)
        {
            case (int)eShop.FirstDeposit2:
                break;
            case (int)eShop.Diamond:
                mTitleIcon.spriteName = "Cachapon_btn_diamond";
                mTitleIcon.MakePixelPerfect();
                mMoneyIcon.gameObject.SetActive(false);
                break;
            case (int)eShop.Package:
                mTitle.transform.parent.gameObject.SetActive(true);
                mMoneyIcon.gameObject.SetActive(true);
                // Reads RequireID, so that property must already be set when Kind is assigned.
                if (RequireID == 41002)
                {
                    mMoneyIcon.spriteName = "coin";
                }
                else if (RequireID == 41006)
                {
                    mMoneyIcon.spriteName = "Cachapon_btn_diamond";
                }
                else
                {
                    mMoneyIcon.gameObject.SetActive(true);
                }
                mIcon.transform.localPosition = new Vector3(0, 0, 0);
                mIcon.width = 110;
                mIcon.height = 149;
                break;
        }
    }

    private void SetStatus(byte vStatus)
    {
        mStatus = vStatus;
    }

    private void SetRequireID(int vRequiredID)
    {
        mRequireID = vRequiredID;
    }

    /// <summary>
    /// Picks the first-deposit bonus row from the kind and the price: FirstDeposit2 looks up with
    /// 2, Diamond and ICreditCard with 3, and Coin with 1. Any other kind keeps the previous row.
    /// </summary>
    private void SetRequireCount(int vRequireCount)
    {
        mRequireCount = vRequireCount;

        switch (mKind)
        {
            case (int)eShop.FirstDeposit2:
                mFirstStoredData = GameInfo.DataMgr.Data_FirstStored.GetData(2, mRequireCount);
                break;
            case (int)eShop.Diamond:
            case (int)eShop.ICreditCard:
                mFirstStoredData = GameInfo.DataMgr.Data_FirstStored.GetData(3, mRequireCount);
                break;
            case (int)eShop.Coin:
                mFirstStoredData = GameInfo.DataMgr.Data_FirstStored.GetData(1, mRequireCount);
                break;
        }
    }

    private void SetItemCount(int vItemCount)
    {
        mItemCount = vItemCount;
    }

    /// <summary>
    /// Last in the fill order. It renders the title from mItemCount and the price label from
    /// mRequireStr, and loads the market row's icon, so those fields and mGoodsID must already hold
    /// the new values. Diamond and Hero cards are not rendered here.
    /// </summary>
    private void SetItemID(int vItemID)
    {
        mItemID = vItemID;

        var tRow = GameInfo.DataMgr.Data_ItemData.GetDataByKey(mItemID);
        var tData = GameInfo.DataMgr.Data_Markrt.GetDataByKey(mGoodsID);

        switch (mKind)
        {
            case (int) eShop.Package:
            case (int) eShop.FirstDeposit2:
            case (int) eShop.Coin:
            case (int) eShop.ICreditCard:
                mTitle.text = string.Format("{0}", mItemCount);
                mBValue.text = string.Format("{0}", mRequireStr);
                LoadIcon(tData.Icon, tData.Mat, SetIcon);
                break;
        }
    }

    /// <summary>
    /// ICreditCard cards go to the web purchase coroutine. For other kinds, when PayLimitSW is on,
    /// the Apple and Google totals plus this product's price must not exceed StoredLevel. For
    /// example, 300 + 200 + 150 = 650 against a StoredLevel of 600 opens the message box instead of
    /// buying. Otherwise the product at mProducts[IAPObj - 1] is bought through GoogleIAB.
    /// </summary>
    private void Button_Purchase(object vObject)
    {

        if (Kind == (int) eShop.ICreditCard)
        {
            StartCoroutine(ICreditCard_Purchase());
            return;
        }

        var apple = GameInfo.RoleMgr.OD.PlayerProperty.ApplePay;
        var google = GameInfo.RoleMgr.OD.PlayerProperty.GooglePay;

        var total = apple + google;

        if ((total + GameInfo.IABMgr.mPrices[IAPObj - 1]) > GameInfo.RoleMgr.Base.StoredLevel && GameInfo.ClientSW.PayLimitSW)
        {
            GameInfo.UIMgr.OpenUI(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(45688), null));
            return;
        }
        GoogleIAB.purchaseProduct(GameInfo.IABMgr.mProducts[IAPObj - 1]);
    }

    /// <summary>
    /// Shows loading and asks the billing service for entries priced at RequireCount. On an error
    /// it hides loading and stops. Otherwise it opens a browser purchase page for the first entry
    /// whose Price equals RequireCount and whose FactoryId equals the fixed code, passing service
    /// id, price, account and player id. If no entry matches, nothing opens. Loading is hidden on
    /// every path.
    /// </summary>
    private IEnumerator ICreditCard_Purchase()
    {

        GameInfo.UIMgr.ShowLoading(UI.Shell, true);
        var resObj = new TResObject();
        var aAccount = GameInfo.RoleMgr.Base.Account;
        var aPlayerID = GameInfo.RoleMgr.PlayerID;
        yield return StartCoroutine(Tools.Poster(string.Format("http://billing.example/inappbilling/GetServiceList?price={0}&product=CHG", RequireCount), resObj));
        if (resObj.IsErr)
        {
            GameInfo.UIMgr.HideLoading(UI.Shell);
            yield break;
        }
        var aMyCardFactoryInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<rMyCardFactoryInfo>(resObj.Text);
        for (int i = 0; i < aMyCardFactoryInfo.Table.Length; i++)
        {
            if (aMyCardFactoryInfo.Table[i].Price == RequireCount && aMyCardFactoryInfo.Table[i].FactoryId == "HC0004")
            {
                Tools.openWeb(string.Format("http://billing.example/inappbilling/PurchaseItem?serviceid={0}&price={1}&userid={2}&item=&product=CHG&facextra=JiaoZi|{3}|{4}", aMyCardFactoryInfo.Table[i].StoreProductServiceId, aMyCardFactoryInfo.Table[i].Price, aAccount, aAccount, aPlayerID));
                break;
            }
        }
        GameInfo.UIMgr.HideLoading(UI.Shell);
        yield break;
    }

    /// <summary>
    /// Clears the current texture first, so a card with no icon name or material shows no icon. The
    /// loading indicator is switched on before the active check, so on an inactive card it stays on
    /// until OnEnable loads the icon.
    /// </summary>
    private void LoadIcon(string vName, string vMat, EVT_SetTex1 vCallback)
    {
        mIcon.mainTexture = null;
        if (vMat == null || vMat == string.Empty)
        {
            return;
        }
        if (vName == null || vName == string.Empty)
        {
            return;
        }
        mLoading.IsLoading = true;
        // Textures are read from the persistent data folder under Resources, then the language
        // path, then Lobby/Mats.
        string path = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
        if (gameObject.activeSelf)
        {
            GameInfo.CoroutineMgr.StartCoroutine(LoadTexture(path, vMat, vName, vCallback), null);
        }
    }

    /// <summary>
    /// Called back by the texture load. It turns the loading indicator off even when mIcon no
    /// longer exists.
    /// </summary>
    private void SetIcon(Texture vTex)
    {
        if (mIcon != null)
        {
            mIcon.mainTexture = vTex;
        }

        mLoading.IsLoading = false;
    }

    #endregion
}

/// <summary>
/// List of OUIShopListInfo cards that also drives the VIP panel: current and next level icons, plus
/// progress in points and stored value toward the next level.
/// </summary>
public class OUIShopListList : OUIBaseList
{
    #region Var

    // Value
    private int mKind;

    // UI
    private UISprite mNowVipLevel;
    private UISprite mNextVipLevel;
    private UILabel mBetValue;
    private UILabel mMoneyValue;
    private GameObject mGotoStored;
    private GameObject mStoredData;
    private GameObject mItem2;

    /// <summary>
    /// Seconds left until the next VipInit refresh; Update counts it down and restarts it at 10.
    /// </summary>
    private float mUpdateSec = 10.0f;

    public TUI_ShopList UI
    {
        get { return GetUI(); }
    }

    public GameObject Item2
    {
        get { return this.mItem2; }
        set { this.mItem2 = value; }
    }

    public int Kind
    {
        get { return mKind; }
        set { SetKind(value); }
    }

    #endregion

    #region Unity

    /// <summary>
    /// Same layout setup as the shop list, but with 177-wide cards inside narrower bounds, taken
    /// from the eUI.ShopList UI.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        this.mUI = GameInfo.UIMgr.GetUI(eUI.ShopList);
        Bounds = new Vector4(0, 0, 680, 450);
        Direction = OUIBaseList.eDirection.Horizontal;
        ItemCount = 3;
        ItemHeight = 396;
        ItemWidth = 177;
        FixX = -250;
        FixY = 130;
    }

    /// <summary>
    /// Widgets are looked up in Start, after Awake has fetched mUI. Both panels start hidden, and
    /// VipInit then shows exactly one of them.
    /// </summary>
    protected override void Start()
    {
        mNowVipLevel = mUI.FindChild("Panel_ShopList/VipContainer/Level/NowLevel").GetComponent<UISprite>();
        mNextVipLevel = mUI.FindChild("Panel_ShopList/VipContainer/Level/NextLevel").GetComponent<UISprite>();

        mGotoStored = mUI.FindChild("Panel_ShopList/VipContainer/GotoStored").gameObject;
        mStoredData = mUI.FindChild("Panel_ShopList/VipContainer/StoredData").gameObject;

        mBetValue = mUI.FindChild("Panel_ShopList/VipContainer/StoredData/Value1").GetComponent<UILabel>();
        mMoneyValue = mUI.FindChild("Panel_ShopList/VipContainer/StoredData/Value").GetComponent<UILabel>();

        mGotoStored.SetActive(false);
        mStoredData.SetActive(false);

        VipInit();
    }

    /// <summary>
    /// Level 5 is treated as the top and hides the next-level icon. Otherwise the next icon is
    /// VIPLEVELICON[level + 1], so level 3 shows icons 3 and 4. Level 0 or 1 shows the go-to-store
    /// prompt and higher levels show the stored-data panel. The panels are toggled only when the
    /// wanted one is not already active.
    /// </summary>
    private void VipInit()
    {
        //Vip等級及圖示
        mNowVipLevel.spriteName = Const_Common.VIPLEVELICON[GameInfo.RoleMgr.VIPLevel];

        if (GameInfo.RoleMgr.VIPLevel != 5)
        {
            mNextVipLevel.gameObject.SetActive(true);
            mNextVipLevel.spriteName = Const_Common.VIPLEVELICON[GameInfo.RoleMgr.VIPLevel + 1];
        }
        else
        {
            mNextVipLevel.gameObject.SetActive(false);
        }

        //未升等級需點選至首購商城
        if (GameInfo.RoleMgr.VIPLevel <= 1)
        {
            if (!mGotoStored.activeSelf)
            {
                mGotoStored.SetActive(true);
                mStoredData.SetActive(false);
            }
        }
        else
        {
            if (!mStoredData.activeSelf)
            {
                mGotoStored.SetActive(false);
                mStoredData.SetActive(true);
            }
        }
    }


    /// <summary>
    /// VipInit runs roughly every 10 s, not every frame. Progress is refreshed each frame once
    /// VIPStoredValue exists.
    /// </summary>
    protected override void Update()
    {
        base.Update();

        if (mUpdateSec > 0)
        {
            mUpdateSec -= Time.deltaTime;
        }
        else
        {
            mUpdateSec = 10.0f;
            VipInit();
        }


        if (GameInfo.RoleMgr.OD.VIPStoredValue == null)
        {
            return;
        }

        CheckVipData();
        SetUpVipData();
    }

    #endregion

    /// <summary>
    /// Rebinds a recycled card in setter order. RequireStr becomes NT$ plus RequireNum (150 shows
    /// NT$150) before ItemID renders it, which overrides any sku price text set by SetSkus.
    /// </summary>
    protected override void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        base.OnUpdateItem(go, wrapIndex, realIndex);
        //設定商品I項目
        var data = GetInfo<rMarket>(realIndex);
        OUIShopListInfo _ui = go.GetComponent<OUIShopListInfo>();
        _ui.Index = realIndex;
        _ui.RequireID = data.RequireObj;
        _ui.Kind = mKind;
        _ui.GoodsID = data.ID;
        _ui.Status = data.StatusKind;
        _ui.RequireCount = data.RequireNum;
        _ui.ItemCount = data.ObjNum;
        _ui.IAPObj = data.IAPObj;
        _ui.RequireStr = string.Format("NT${0}", data.RequireNum.ToString());
        _ui.HintStr = data.Explanation;
        _ui.ItemID = data.ObjID;
    }

    #region Func

    private TUI_ShopList GetUI()
    {
        return (TUI_ShopList)mUI;
    }

    /// <summary>
    /// Rebuilds from the matching on-sale rows, the same way OUIShopList.SetKind does.
    /// </summary>
    private void SetKind(int vKind)
    {
        mKind = vKind;
        Clear();
        for (int i = 0; i < GameInfo.DataMgr.Data_Markrt.Count; i++)
        {
            var tRow = GameInfo.DataMgr.Data_Markrt.GetDataByIndex(i);
            if (tRow.Kind != mKind)
            {
                continue;
            }
            //判斷商品上/下架狀態
            if (GameInfo.DataMgr.Data_Markrt.ChcekMarketOnOff(tRow))
            {
                Add(tRow, false);
            }
        }
        Reset();
    }

    /// <summary>
    /// Same sku price matching as OUIShopList.SetSkus, with IAPObj used as a 1-based index into
    /// mProducts.
    /// </summary>
    public void SetSkus(List<GoogleSkuInfo> skus)
    {
        Clear();
        for (int i = 0; i < GameInfo.DataMgr.Data_Markrt.Count; i++)
        {
            var tRow = GameInfo.DataMgr.Data_Markrt.GetDataByIndex(i);
            if (tRow.Kind != mKind)
            {
                continue;
            }
            //判斷商品上/下架狀態
            if (GameInfo.DataMgr.Data_Markrt.ChcekMarketOnOff(tRow))
            {
                for (int j = 0; j < skus.Count; j++)
                {
                    if (GameInfo.IABMgr.mProducts[tRow.IAPObj - 1] == skus[j].productId)
                    {
                        tRow.RequireStr = skus[j].price;
                        break;
                    }
                }
                Add(tRow, false);
            }
        }
        Reset();
    }

    /// <summary>
    /// Same amount matching as OUIShopList.SetMyCardSkus: RequireNum is compared with each sku
    /// price.
    /// </summary>
    public void SetMyCardSkus(List<rMyCardBillingDetail> skus)
    {
        Clear();
        for (int i = 0; i < GameInfo.DataMgr.Data_Markrt.Count; i++)
        {
            var tRow = GameInfo.DataMgr.Data_Markrt.GetDataByIndex(i);
            if (tRow.Kind != mKind)
            {
                continue;
            }
            //判斷商品上/下架狀態
            if (GameInfo.DataMgr.Data_Markrt.ChcekMarketOnOff(tRow))
            {
                for (int j = 0; j < skus.Count; j++)
                {
                    if (tRow.RequireNum == skus[j].price)
                    {
                        tRow.RequireStr = Const_Common.GetDataString(45687) + skus[j].price;
                        break;
                    }
                }
                Add(tRow, false);
            }
        }
        Reset();
    }

    /// <summary>
    /// Same storage and card-creation rule as OUIShopList.Add, but each card gets an
    /// OUIShopListInfo.
    /// </summary>
    public void Add(rMarket vInfo, bool vIsSort = true)
    {
        if (mInfo == null)
        {
            mInfo = new List<object>();
        }
        mInfo.Add(vInfo);
        if (!CheckNeedAddItem())
        {
            if (!mWrapContent.isRepeat)
            {
                mWrapContent.minIndex = 0;
                mWrapContent.maxIndex = mInfo.Count - 1;
            }
            return;
        }

        GameObject _item           = Instantiate(Item);
        OUIShopListInfo _goodsinfo = _item.AddComponent<OUIShopListInfo>();
        _goodsinfo.List            = this;
        _goodsinfo.RequireID       = vInfo.RequireObj;
        _goodsinfo.Kind            = mKind;
        _goodsinfo.GoodsID         = vInfo.ID;
        _goodsinfo.Status          = vInfo.StatusKind;
        _goodsinfo.RequireCount    = vInfo.RequireNum;
        _goodsinfo.ItemCount       = vInfo.ObjNum;
        _goodsinfo.IAPObj          = vInfo.IAPObj;
        _goodsinfo.RequireStr      = vInfo.RequireStr;
        _goodsinfo.HintStr         = vInfo.Explanation;
        _goodsinfo.ItemID          = vInfo.ObjID;
        Add(_goodsinfo, vIsSort);
    }

    /// <summary>
    /// Adds up the two stored counters and the two points counters, then scans Data_ShowMeMoney.
    /// vipLevel becomes the highest ID whose StoredPoint or GamePoints is reached. vipLevelStored
    /// and vipLevelPoints become the highest ID reached by each measure alone, and never drop below
    /// 2.
    /// </summary>
    private void CheckVipData()
    {
        //VIP判斷條件
        int vipLevel = 0;
        int vipLevelStored = 2;
        int vipLevelPoints = 2;
        int vipperStored = GameInfo.RoleMgr.OD.VIPStoredValue.Stored[0] + GameInfo.RoleMgr.OD.VIPStoredValue.Stored[1];
        int vipperPoints = GameInfo.RoleMgr.OD.VIPStoredValue.Points[0] + GameInfo.RoleMgr.OD.VIPStoredValue.Points[1];

        for (int i = 0; i < GameInfo.DataMgr.Data_ShowMeMoney.GetCount(); i++)
        {
            var tRow = GameInfo.DataMgr.Data_ShowMeMoney.GetDataByIndex(i);
            if (vipperStored >= tRow.StoredPoint)
            {
                if (tRow.ID > vipLevel)
                {
                    vipLevel = tRow.ID;
                }
                if (tRow.ID > vipLevelStored)
                {
                    vipLevelStored = tRow.ID;
                }
            }
            if (vipperPoints >= tRow.GamePoints)
            {
                if (tRow.ID > vipLevel)
                {
                    vipLevel = tRow.ID;
                }
                if (tRow.ID > vipLevelPoints)
                {
                    vipLevelPoints = tRow.ID;
                }
            }
        }
        // If either per-measure level equals the last row's ID, it is lowered by one; for example,
        // a last ID of 5 gives 4.
        int count = GameInfo.DataMgr.Data_ShowMeMoney.GetDataByIndex(GameInfo.DataMgr.Data_ShowMeMoney.GetCount() - 1).ID;
        if (vipLevelStored == count)
        {
            vipLevelStored -= 1;
        }
        count = GameInfo.DataMgr.Data_ShowMeMoney.GetDataByIndex(GameInfo.DataMgr.Data_ShowMeMoney.GetCount() - 1).ID;
        if (vipLevelPoints == count)
        {
            vipLevelPoints -= 1;
        }
    }

    /// <summary>
    /// Returns early until Start has found the labels, and at level 5 or above.
    /// </summary>
    private void SetUpVipData()
    {
        if (mBetValue == null)
        {
            return;
        }
        if (mMoneyValue == null)
        {
            return;
        }
        if (GameInfo.RoleMgr.VIPLevel >= 5)
        {
            return;
        }
        // The target is the row at index VIPLevel + 1, so the table order must follow level order.
        var vLv = GameInfo.DataMgr.Data_ShowMeMoney.GetDataByIndex(GameInfo.RoleMgr.VIPLevel + 1); // 到下一個等級要滿足的條件
        var vLvPoints = vLv.GamePoints;
        var vLvStored = vLv.StoredPoint;

        var _studCoin = GameInfo.RoleMgr.OD.VIPStoredValue.Stored[0] + GameInfo.RoleMgr.OD.VIPStoredValue.Stored[1];
        var _Points = GameInfo.RoleMgr.OD.VIPStoredValue.Points[0] + GameInfo.RoleMgr.OD.VIPStoredValue.Points[1];

        // Progress is capped at the target: 1200 points against a target of 1000 shows "1000 /
        // 1000".
        if (_Points > vLvPoints)
        {
            _Points = vLvPoints;
        }

        if (_studCoin > vLvStored)
        {
            _studCoin = vLvStored;
        }
        mBetValue.text = string.Format("{0} / {1}", _Points, vLvPoints);
        mMoneyValue.text = string.Format("{0} / {1}", _studCoin, vLvStored);
    }

    #endregion
}
