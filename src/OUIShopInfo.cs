/*
 * Drives one shop entry. It shows the product's title, price and memo, loads its icon from a local
 * material bundle, and pulses a first-purchase bonus label while the bonus period is open. The
 * owning code sets properties whose setters do the work, and several read values set earlier:
 * SetKind reads RequireID, SetItemID reads Kind, ItemCount, RequireStr, HintStr and GoodsID, and
 * SetRequireCount reads Kind. A click starts either a web card-payment flow or a Google in-app
 * purchase. The draw-confirm handlers instead send a purchase message and record the draw on the
 * shop screen.
 */
using LanmeLor.Memory;
using Newtonsoft.Json;
using UnityEngine;
using System.Collections;

public class OUIShopInfo : OUIBaseInfo
{
    OUILoading mLoading;
    UITexture mIcon;
    UISprite mTitleIcon;
    UISprite mMoneyIcon;
    UILabel mTitle;
    UILabel mBValue;
    UILabel mLabel_Bonus;
    UILabel mLabel_Memo;

    int mKind = 0;
    int mGoodsID = 0;
    int mItemID = 0;
    int mItemCount = 0;
    int mRequireID = 0;
    int mRequireCount = 0;
    byte mStatus = 0;
    int mEffectNum = 0;
    int mIAPObj = 0;

    string mRequireStr = string.Empty;
    string mHintStr = string.Empty;

    /// <summary>
    /// Filled by SetRequireCount for the Coin, Diamond, CreditCard and InAppBilling kinds; its time
    /// window and mark drive the bonus label.
    /// </summary>
    rFirstStored mFirstStoredData;

    UISprite mBuyBtnSprite;

    public TUI_Shop UI
    {
        get { return GetUI(); }
    }
    public int Kind { get { return mKind; } set { SetKind(value); } }
    public int GoodsID { get { return mGoodsID; } set { SetGoodsID(value); } }
    public int ItemID { get { return mItemID; } set { SetItemID(value); } }
    public int ItemCount { get { return mItemCount; } set { SetItemCount(value); } }
    public int RequireID { get { return mRequireID; } set { SetRequireID(value); } }
    public int RequireCount { get { return mRequireCount; } set { SetRequireCount(value); } }
    public byte Status { get { return mStatus; } set { SetStatus(value); } }
    public int EffectNum { get { return mEffectNum; } set { SetEffectNum(value); } }
    public int IAPObj { get { return mIAPObj; } set { mIAPObj = value; } }
    public string RequireStr { get { return mRequireStr; } set { mRequireStr = value; } }
    public string HintStr { get { return mHintStr; } set { mHintStr = value; } }
    public string Label_Bonus_Txt
    {
        get
        {
            return mLabel_Bonus.text;
        }
        set
        {
            mLabel_Bonus.text = value;
            mLabel_Bonus.MakePixelPerfect();
        }
    }

    protected override void Awake()
    {
        base.Awake();
        fUI = GameInfo.UIMgr.GetUI(eUI.Shop);
        mIcon = transform.Find("Icon/Texture").GetComponent<UITexture>();
        mLoading = transform.Find("Icon/Loading").gameObject.AddComponent<OUILoading>();
        mTitleIcon  = transform.Find("Title/Icon").gameObject.GetComponent<UISprite>();
        mTitle = transform.Find("Title/Title_txt").GetComponent<UILabel>();
        mMoneyIcon = transform.Find("Money/Icon").gameObject.GetComponent<UISprite>();
        mBValue = transform.Find("Money/Money_txt").GetComponent<UILabel>();
        mLabel_Bonus = transform.Find("Icon/Label_Bonus").GetComponent<UILabel>();
        // Fades the bonus label toward transparent over 0.75 seconds and back again, so it pulses
        // continuously.
        TweenAlpha vTween = TweenAlpha.Begin(mLabel_Bonus.gameObject, 0.75f, 0);
        vTween.style = UITweener.Style.PingPong;
        vTween.animationCurve = AnimationCurve.EaseInOut(0, 0f, 1.5f, 1);
        mLabel_Memo = transform.Find("Icon/Label_Memo").GetComponent<UILabel>();
        // The whole entry is the purchase button.
        fUI.OnUIClick(gameObject, Button_Purchase);
    }

    public void Update()
    {
        // Checked every frame, so the label appears or clears as soon as server time crosses the
        // bonus window.
        UpdateBonus();
    }

    //刷新首倍
    public void UpdateBonus()
    {
        // Server time is converted to OLE Automation day numbers so it can be compared directly
        // with the window's StartTime and EndTime.
        double vNowTime = GameInfo.GameMgr.ServerTime.ToOADate();

        // Both bounds are inclusive: a time equal to StartTime or EndTime still shows the bonus.
        if (vNowTime < mFirstStoredData.StartTime)
        {
            Label_Bonus_Txt = string.Empty;
            return;
        }
        if (vNowTime > mFirstStoredData.EndTime)
        {
            Label_Bonus_Txt = string.Empty;
            return;
        }
        CheckBonus(mFirstStoredData.MarkID);
    }

    /// <summary>
    /// 是否首倍 回傳True為有首倍、False則為無
    /// </summary>
    /// <param name="iIndex"></param>
    /// <returns></returns>
    bool CheckBonus(int iIndex)
    {
        // Cleared first, so every false path leaves the label empty.
        Label_Bonus_Txt = string.Empty;
        if (GameInfo.RoleMgr.Base.FirstStoredMark == null)
        {
            return false;
        }
        // A zero mark at the index, or an index of -1, shows the bonus text.
        if (Tools.Get_ArrayMark(GameInfo.RoleMgr.Base.FirstStoredMark, iIndex) == 0 || iIndex == -1)
        {
            Label_Bonus_Txt = Const_Common.GetDataGameString(mFirstStoredData.Detail);
            return true;
        }
        return false;
    }



    void OnEnable()
    {
        rItemData vItemData = GameInfo.DataMgr.Data_ItemData.GetDataByKey(mItemID);
        rMarket vMarket = GameInfo.DataMgr.Data_Markrt.GetDataByKey(mGoodsID);
        // Store kinds load their icon from the market table, Resolution loads from the item table,
        // and any other kind loads nothing.
        switch (mKind)
        {
            case (int)eStoreType.CachaponPacket:    //扣繳券一般
            case (int)eStoreType.Coin:              //金幣
            case (int)eStoreType.Diamond:           //鑽石
            case (int)eStoreType.InAppBilling:      //InAppBilling
            case (int)eStoreType.CreditCard:        //點點卡
                LoadIcon(vMarket.Icon, vMarket.Mat, SetIcon);
                break;
            case (int)eStoreType.Resolution:        //螢幕解析度
                LoadIcon(vItemData.Icon, vItemData.Mat, SetIcon);
                break;
        }
    }

    private TUI_Shop GetUI()
    {
        return fUI as TUI_Shop;
    }

    void SetKind(int vKind)
    {
        mKind = vKind;
        switch (mKind)
        {
            case (int)eStoreType.Coin:              //金幣
                break;
            case (int)eStoreType.Diamond:           //鑽石
                mTitleIcon.spriteName = "Cachapon_btn_diamond";
                mTitleIcon.MakePixelPerfect();
                mMoneyIcon.gameObject.SetActive(false);

                break;
            case (int)eStoreType.CachaponPacket:    //扣繳券一般
                mTitle.transform.parent.gameObject.SetActive(false);
                mMoneyIcon.gameObject.SetActive(true);
                // RequireID must be set before Kind: 41002 picks the coin sprite, 41006 picks the
                // diamond sprite, and any other value hides the money icon.
                if (RequireID == 41002)
                {
                    mMoneyIcon.spriteName = "coin";
                }
                else if(RequireID == 41006)
                {
                    mMoneyIcon.spriteName = "Cachapon_btn_diamond";
                }
                else
                {
                    mMoneyIcon.gameObject.SetActive(false);
                }
                // Gacha-pack entries center the icon at a fixed 110 × 149 size.
                mIcon.transform.localPosition = new Vector3(0f, 0f, 0f);
                mIcon.width = 110;
                mIcon.height = 149;
                break;
        }
    }
    void SetGoodsID(int vGoodsID)
    {
        mGoodsID = vGoodsID;
    }
    void SetItemID(int vItemID)
    {
        mItemID = vItemID;
        rItemData vData = GameInfo.DataMgr.Data_ItemData.GetDataByKey(mItemID);
        rMarket vMarket = GameInfo.DataMgr.Data_Markrt.GetDataByKey(mGoodsID);
        // Only these kinds fill the labels. For example, ItemCount 500 shows "500" as the title,
        // so Kind and the count and text fields must be set before ItemID.
        switch (mKind)
        {
            case (int)eStoreType.Coin:              //金幣
            case (int)eStoreType.InAppBilling:      //InAppBilling
            case (int)eStoreType.CreditCard:        //點點卡
                mTitle.text = string.Format("{0}", mItemCount);
                mBValue.text = string.Format("{0}", mRequireStr);
                mLabel_Memo.text = string.Format("{0}", HintStr);
                mLabel_Memo.MakePixelPerfect();
                LoadIcon(vMarket.Icon, vMarket.Mat, SetIcon);
                break;
        }
    }
    void SetItemCount(int vItemCount)
    {
        mItemCount = vItemCount;
    }
    void SetRequireID(int vRequireID)
    {
        mRequireID = vRequireID;
    }
    void SetRequireCount(int vRequireCount)
    {
        mRequireCount = vRequireCount;
        // Kind must be set before RequireCount; any other kind leaves the bonus data as it was.
        switch (mKind)
        {
            case (int)eStoreType.Coin:              //金幣
                mFirstStoredData = GameInfo.DataMgr.Data_FirstStored.GetData(2, mRequireCount);
                break;
            case (int)eStoreType.Diamond:           //鑽石
            case (int)eStoreType.CreditCard:        //點點卡
                mFirstStoredData = GameInfo.DataMgr.Data_FirstStored.GetData(3, mRequireCount);
                break;
            case (int)eStoreType.InAppBilling:      //InAppBilling
                mFirstStoredData = GameInfo.DataMgr.Data_FirstStored.GetData(1, mRequireCount);
                break;
        }
    }
    void SetStatus(byte vStatus)
    {
        mStatus = vStatus;
    }
    void SetEffectNum(int vEffectNum)
    {
        mEffectNum = vEffectNum;

        // The value is later used as the particle emission rate in Load_Effect.
        if (mEffectNum == 0)
            return;

        switch (mKind)
        {
            case (int)eStoreType.Coin:              //金幣
                break;
            case (int)eStoreType.Diamond: //鑽石
                break;
        }
    }

    void SetIcon(Texture vTex)
    {
        if (mIcon != null)
            mIcon.mainTexture = vTex;
        mLoading.IsLoading = false;
    }

    void LoadIcon(string vName, string vMat, EVT_SetTex1 vCallback)
    {
        // The old texture is cleared first, so an entry with no material or name shows no stale
        // icon, and in that case the loading flag is never raised.
        mIcon.mainTexture = null;

        if (vMat == null || vMat == string.Empty)
            return;

        if (vName == null || vName == string.Empty)
            return;

        mLoading.IsLoading = true;
        string vLocalPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
        // If the entry is inactive, OnEnable requests the icon again.
        if (gameObject.activeSelf)
            GameInfo.CoroutineMgr.StartCoroutine(LoadTexture(vLocalPath, vMat, vName, vCallback));
    }
    #region Button切換
    void Button_Purchase(object vObject)
    {
        // Card purchases go to the web flow and skip the stored-value limit check below.
        if (Kind == (int)eStoreType.CreditCard)
        {
            StartCoroutine(ICreditCard_Purchase());
            return;
        }

        //防洗錢
        int vCreditCard = GameInfo.RoleMgr.OD.PlayerProperty.ApplePay + GameInfo.RoleMgr.OD.PlayerProperty.GooglePay;
        // IAPObj is 1-based; IAPObj 1 reads mPrices[0]. If the limit switch is on and, say, 900
        // has been paid, a 150 price against a StoredLevel of 1000 gives 1050, which is over the
        // limit, so the purchase is blocked.
        if (vCreditCard + GameInfo.IABMgr.mPrices[IAPObj - 1] > GameInfo.RoleMgr.Base.StoredLevel && GameInfo.ClientSW.PayLimitSW)
        {
            //玩家不得超過儲值上限
            GameInfo.UIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(45688)));
            return;
        }
        // Buys the product ID at the same index as the price checked above.
        Prime31.GoogleIAB.purchaseProduct(GameInfo.IABMgr.mProducts[IAPObj - 1]);
    }

    //19T 點點卡
    IEnumerator ICreditCard_Purchase()
    {
        // The loading overlay is hidden on both the error exit and the normal end.
        GameInfo.UIMgr.ShowLoading(UI.Shell, true);
        TResObject vResObj = new TResObject();

        string aAccount = (string)GameInfo.RoleMgr.Base.Account;
        int aPlayerID = GameInfo.RoleMgr.PlayerID;

        // Asks the billing service for the offers at this entry's price (RequireCount).
        string vRequestUrl = string.Format("http://billing.example/inappbilling/GetServiceList?price={0}&product=CHG", RequireCount);

        yield return StartCoroutine(Tools.Poster(vRequestUrl, vResObj ));
        
        if (vResObj.IsErr)
        {
            GameInfo.UIMgr.HideLoading(UI.Shell);
            yield break;
        }

        rMyCardFactoryInfo aMyCardFactoryInfo = JsonConvert.DeserializeObject<rMyCardFactoryInfo>(vResObj.Text);
        for (int i = 0; i < aMyCardFactoryInfo.Table.Length; i++)
        {
            //索引回前端  購買商品
            if (aMyCardFactoryInfo.Table[i].Price == RequireCount && aMyCardFactoryInfo.Table[i].FactoryId == "HC0004")
            {
                string ActionUrl = string.Format("http://billing.example/inappbilling/PurchaseItem?serviceid={0}&price={1}&userid={2}&item=&product=CHG&facextra=JiaoZi|{3}|{4}",
                    aMyCardFactoryInfo.Table[i].StoreProductServiceId, aMyCardFactoryInfo.Table[i].Price,
                    aAccount, aAccount, aPlayerID);

                Tools.openWeb(ActionUrl);
                break;
            }
        }

        GameInfo.UIMgr.HideLoading(UI.Shell);
    }
    #endregion

    #region 內容

    void Button_Content(object vObject)
    {
        // Only gacha-pack entries have a prize list.
        if (mKind != (int)eStoreType.CachaponPacket)
            return;

        rItemData vItem = GameInfo.DataMgr.Data_ItemData.GetDataByKey(mItemID);
        rPrize[] vPrizes = GameInfo.DataMgr.Data_Prize.GetDataByCachaponID(vItem.ID);

        TManItem[] vItems = new TManItem[vPrizes.Length];
        for (var i = 0; i < vItems.Length; i++)
            vItems[i] = new TManItem(vPrizes[i].ObjID, vPrizes[i].ObjNum);
        
    }

    #endregion
    /// <summary>
    /// 單抽
    /// </summary>
    /// <param name="vObject"></param>
    void Button_Once(object vObject)
    {
    }

    /// <summary>
    /// 十抽
    /// </summary>
    /// <param name="vObject"></param>
    void Button_Ten(object vObject)
    {
    }
    /// <summary>
    /// 購買確認隨機
    /// </summary>
    /// <param name="vObject"></param>
    void Button_Confirm(object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.Purchase);

        ByteArrayBuffer vBf = new ByteArrayBuffer();
        // The payload is a ushort 0, the item ID, then the count as one byte; a count above 255
        // wraps, so 300 becomes 44.
        vBf.WriteUShort(0);
        vBf.WriteInt(mItemID);
        vBf.WriteByte((byte)mItemCount);

        GameInfo.NetMgr.SendMessage(253, 1, vBf);

        UI.RaffleItemID = mItemID;
        UI.DataVer = 0;
        UI.RaffleTime = (byte)ItemCount;
        // The draw is recorded on the shop screen with DataVer reset to 0; only this handler also
        // sets IsRaffle.
        UI.IsRaffle = true;
    }

    /// <summary>
    /// 購買確認單抽
    /// </summary>
    /// <param name="vObject"></param>
    void Button_Confirm_Once(object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.Purchase);

        ByteArrayBuffer vBf = new ByteArrayBuffer();
        vBf.WriteUShort(0);
        vBf.WriteInt(mItemID);
        // The single draw always sends a count of 1.
        vBf.WriteByte(1);

        GameInfo.NetMgr.SendMessage(253, 1, vBf);

        UI.RaffleItemID = mItemID;
        UI.DataVer = 0;
        UI.RaffleTime = 1;

    }

    /// <summary>
    /// 購買確認十抽
    /// </summary>
    /// <param name="vObject"></param>
    void Button_Confirm_Ten(object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.Purchase);

        ByteArrayBuffer vBf = new ByteArrayBuffer();
        vBf.WriteUShort(0);
        vBf.WriteInt(mItemID);
        // The ten-draw always sends a count of 10.
        vBf.WriteByte(10);

        GameInfo.NetMgr.SendMessage(253, 1, vBf);

        UI.RaffleItemID = mItemID;
        UI.DataVer = 0;
        UI.RaffleTime = 10;


    }

    /// <summary>
    /// 購買取消隨機
    /// </summary>
    /// <param name="vObject"></param>
    void Button_Cancel(object vObject)
    {
        GameInfo.UIMgr.CloseUI(eUI.Purchase);
    }

    IEnumerator Load_Effect(string vName, float vTime)
    {
        TResObject vObj = new TResObject();
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/UIs/Effects/";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, vName, vObj, true));
        GameObject vObject = vObj.Obj as GameObject;
        if (vObject != null)
        {
            // Local transform values are saved before reparenting, because setting the parent
            // keeps the world pose and would change them; they are then reapplied under this
            // entry.
            Vector3 vPosition = vObject.transform.localPosition;
            Vector3 vRotation = vObject.transform.localEulerAngles;
            Vector3 vScale = vObject.transform.localScale;
            vObject.transform.parent = transform;
            vObject.transform.localPosition = vPosition;
            vObject.transform.localEulerAngles = vRotation;
            vObject.transform.localScale = vScale;

            ParticleSystem vParticleSystem = vObject.transform.GetComponent<ParticleSystem>();
            if (vParticleSystem != null)
            {
                // The effect's emission rate comes from EffectNum.
                vParticleSystem.emissionRate = mEffectNum;
            }

            vObject.GetComponent<Renderer>().sortingOrder = 1;
            // The effect is destroyed after vTime seconds, and the loaded resource object is
            // disposed either way.
            Destroy(vObject, vTime);
        }
        vObj.Dispose();
        vObj = null;
    }
}
