/*
 * Drives one exchange-shop prize card: Awake caches the card's children and wires the barter click
 * on both the button and the whole card. Setting SerialID loads the exchange record to fill the
 * icon, name, price and badge, and setting RemainNum decides which overlays show. SetRemainNum
 * reads mIsLimit and mSerialID, so IsLimit and SerialID must be set before RemainNum;
 * OUIFreePrizeList follows that order. Limited cards show the remaining count or a sold-out mask,
 * unlimited cards show an owned/total counter, and an expired end time masks the card. A click
 * forwards DataIdx minus one to the shop UI.
 */
using UnityEngine;
using System.Collections.Generic;

public class OUIFreePrizeInfo : OUIBaseInfo
{
    private OUILoading mLoading;
    private UITexture mIcon;
    private UILabel mTitle;
    private UILabel mPointValue;
    private UISprite mItemStage;
    private GameObject mBarterOver;
    private GameObject mBarterTimeUp;
    private GameObject mMask;
    private GameObject mRemainNumObj;
    private GameObject mButton_Barter;
    private GameObject mRemainLabelObj;
    /// <summary>
    /// Numeric display for the remaining count; it exists only when the prefab has a RemainNum
    /// child.
    /// </summary>
    private OUINum mNum_RemainNum;

    private int mSerialID;
    private int mRemainNum;
    /// <summary>
    /// Passed to the shop's barter call after subtracting one.
    /// </summary>
    private int mDataIdx;
    private ushort mLimitLevel;
    private bool mIsLimit;
    private bool mIsSelect;

    private UIPanel mPanel;

    private UILabel mTotalNum;

    /// <summary>
    /// UI指標
    /// </summary>
    public TUI_Shop UI
    {
        get { return GetUI(); }
    }
    /// <summary>
    /// 序號
    /// </summary>
    public int SerialID
    {
        get { return mSerialID; }
        set { SetSerialID(value); }
    }

    /// <summary>
    /// 是否被點選
    /// </summary>
    public bool IsSelect
    {
        get { return mIsSelect; }
        set { mIsSelect = value; }
    }

    /// <summary>
    /// 可兌換剩餘數
    /// </summary>
    public int RemainNum
    {
        get { return mRemainNum; }
        set { SetRemainNum(value); }
    }

    /// <summary>
    /// 伺服器儲存陣列index
    /// </summary>
    public int DataIdx
    {
        get { return mDataIdx; }
        set { mDataIdx = value; }
    }

    public bool IsLimit
    {
        get { return mIsLimit; }
        set { mIsLimit = value; }
    }

    public ushort LimitLevel
    {
        get { return mLimitLevel; }
        set { mLimitLevel = value; }
    }

    /// <summary>
    /// initial 所有資料
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        mUI = GameInfo.UIMgr.GetUI(eUI.Shop);
        mIcon = this.transform.Find("Icon/Texture").GetComponent<UITexture>();
        mLoading = this.transform.Find("Icon/Loading").gameObject.AddComponent<OUILoading>();
        mTitle = this.transform.Find("Name").GetComponent<UILabel>();
        if (GameInfo.LangKind == 2)
        {
            mTitle.width = 135;
        }

        mPointValue = this.transform.Find("Button_Barter/PointValue").GetComponent<UILabel>();
        mItemStage = this.transform.Find("ItemStage").GetComponent<UISprite>();
        mBarterOver = this.transform.Find("BaterOver").gameObject;
        mBarterTimeUp = this.transform.Find("BaterTimeUp").gameObject;
        mMask = this.transform.Find("Mask").gameObject;

        // The remaining-count objects are optional in the prefab, so every later use checks them
        // for null.
        if (transform.Find("RemainNum") != null)
        { mRemainNumObj = this.transform.Find("RemainNum").gameObject;
        mRemainNumObj.transform.localPosition = new Vector3(45, -70);
        }

        if (mRemainNumObj != null)
        {
            mNum_RemainNum = mRemainNumObj.AddComponent<OUINum>();
            // Uses the "Diamond" digit set with eNumKind.HIDE, starting from zero.
            mNum_RemainNum.Init("Diamond", eNumKind.HIDE, 0, 0);
        }

        if (transform.Find("RemainLabel") != null)
        {
            mRemainLabelObj = this.transform.Find("RemainLabel").gameObject;
            mRemainLabelObj.transform.localPosition = new Vector3(-15.81f, -70);
        }

        if (mRemainLabelObj != null)
        {
            mRemainLabelObj.GetComponent<UILabel>().text = Const_Common.GetDataString(45690);
        }
        transform.Find("Background").gameObject.SetActive(true);
        mButton_Barter = this.transform.Find("Button_Barter").gameObject;
        mButton_Barter.SetActive(true);
        this.transform.Find("Button_GetPrize").gameObject.SetActive(false);
        this.transform.Find("LightFrame").gameObject.SetActive(true);

        // The owned/total counter starts hidden; only SetDataNum turns it on.
        mTotalNum = this.transform.Find("TotalNum/Num").GetComponent<UILabel>();
        mTotalNum.gameObject.SetActive(false);

            GameObject go = transform.Find("Button_Barter").gameObject;
            // Both the barter button and the card itself trigger the same barter handler.
            UI.OnUIClick(
            go,
            Button_Barter
            ,null
            );


            go = transform.gameObject;
            UI.OnUIClick(
                go,
                Button_Barter
                ); 
    }

    /// <summary>
    /// 初始化執行
    /// </summary>
    private void OnEnable()
    {
        // Reloads the icon each time the card is re-enabled, but only once a serial has been
        // assigned.
        rExchange vData = GameInfo.DataMgr.Data_Exchange.GetDataBySerialID(mSerialID);

        if (mIcon != null && mSerialID > 0)
        {
            LoadIcon(vData.image, SetIcon);
        }
    }

    private void LoadIcon(string vIconName, EVT_SetTex1 vCallback)
    {
        // Clears the old texture and shows the loading spinner until SetIcon receives the loaded
        // texture.
        mIcon.mainTexture = null;
        mLoading.IsLoading = true;
        string path = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
        // If the object is inactive, no load starts and the spinner stays on until OnEnable
        // requests the icon again.
        if (gameObject.activeSelf)
        {
            GameInfo.CoroutineMgr.StartCoroutine(LoadTexture(path, "Mat_Exchange", vIconName, vCallback), null);
        }
    }

    /// <summary>
    /// 取得UI
    /// </summary>
    /// <returns></returns>
    private TUI_Shop GetUI()
    {
        return (TUI_Shop)mUI;
    }

    /// <summary>
    /// 放置serIDe
    /// </summary>
    /// <param name="vSerialID"></param>
    private void SetSerialID(int vSerialID)
    {
        mSerialID = vSerialID;
        // Caches the parent list's panel, so List must be assigned before SerialID.
        mPanel = List.gameObject.GetComponent<UIPanel>();
        rExchange vData = GameInfo.DataMgr.Data_Exchange.GetDataBySerialID(mSerialID);

        LoadIcon(vData.image, SetIcon);

        mTitle.text = Const_Common.GetDataGameString(vData.NAME);
        mPointValue.text = "X" + vData.DemandNum1.ToString();
        mItemStage.gameObject.SetActive(true);

        // The record's select value picks a badge sprite with the player's language suffix; 0
        // hides the badge, and other values leave it visible with its current sprite.
        switch (vData.select)
        {
            case 0:
                mItemStage.gameObject.SetActive(false);
                break;
            case 1:
                mItemStage.spriteName = "label5" + GameInfo.RoleMgr.LanguageString;
                break;
            case 2:
                mItemStage.spriteName = "label6" + GameInfo.RoleMgr.LanguageString;
                break;
            case 3:
                mItemStage.spriteName = "label7" + GameInfo.RoleMgr.LanguageString;
                break;
        }
    }

    /// <summary>
    /// 剩餘數
    /// </summary>
    /// <param name="vRemainNum"></param>
    private void SetRemainNum(int vRemainNum)
    {
        // Every overlay is first reset to the default state of no mask and an active button, so
        // reused cards carry nothing over from earlier data.
        mRemainNum = vRemainNum;

        mBarterOver.SetActive(false);
        if (mRemainNumObj!=null)
        { 
            mRemainNumObj.SetActive(false);
        }
        mMask.SetActive(false);
        mBarterTimeUp.SetActive(false);
        mButton_Barter.SetActive(true);
        UI.OnUIClick(this.transform.gameObject, Button_Barter);
        mTotalNum.gameObject.SetActive(false);
        if (mRemainLabelObj!=null)
        { 
            mRemainLabelObj.SetActive(false);
        }
        #region 檢查是否數量限制
        if (mIsLimit)
        {
            // Example with limit 5 and 5 already exchanged: RemainNum is 0, so the card is masked
            // as sold out and the click handler is removed.
            if (mRemainNum <= 0)
            {//數量限制，數量到了這不能夠再兌換        
                mBarterOver.SetActive(true);
                mMask.SetActive(true);
                mButton_Barter.SetActive(false);
                UI.OnUIClick(this.transform.gameObject, null);
            }
            else
            {
                if (mRemainNumObj != null)
                {
                    mRemainNumObj.SetActive(true);
                    mNum_RemainNum.Value = mRemainNum;
                }

                if (mRemainLabelObj != null)
                {
                    mRemainLabelObj.SetActive(true);
                }
                // Realigns the caption to fit the number of digits shown.
                SetLabeLPosition(mRemainNum);
            }
        
        }
        else
        {
            SetDataNum();
        }
        #endregion

        #region 檢查是否時間限制
        // Skipped for limited cards that are already sold out, so their sold-out overlay is not
        // replaced by the expiry overlay.
        if ((mIsLimit && mRemainNum > 0) ||
            (!mIsLimit))
        {
            rExchange vData = GameInfo.DataMgr.Data_Exchange.GetDataBySerialID(mSerialID);
            //取得兌換物品結束時間
            double vEndTime = vData.EndTime - GameInfo.GameMgr.ServerTime.ToOADate();

            if (vEndTime <= 0)
            {//時間限制，時間到了這不能夠再兌換
                mBarterTimeUp.SetActive(true);
                mMask.SetActive(true);
                mButton_Barter.SetActive(false);
                UI.OnUIClick(this.transform.gameObject, null);
                if (mRemainNumObj!=null)
                { 
                    mRemainNumObj.SetActive(false);
                }
            }
            else
            {

                mBarterTimeUp.SetActive(false);
                mMask.SetActive(false);
            }
        }
        #endregion
    }

    #region 所含寶物提示數量顯示
    private void SetLabeLPosition(int vChechNum)
    {
        if (mRemainLabelObj != null)
        {
            // Each extra digit moves the caption 19 units left: 0–9 at 40.7, 10–99 at 21.7, and
            // 100 or more at 2.7.
            if (vChechNum >= 100)
            {
                mRemainLabelObj.transform.localPosition = new Vector3(2.7f, -70);
            }
            else if (vChechNum < 100 && vChechNum >= 10)
            {
                mRemainLabelObj.transform.localPosition = new Vector3(21.7f, -70);
            }
            else
            {
                mRemainLabelObj.transform.localPosition = new Vector3(40.7f, -70);
            }
        }
    }
    #endregion

    /// <summary>
    /// Used only for unlimited cards: shows how many of the gift item the player owns next to
    /// RemainNum, which the list sets to the converted count for these cards.
    /// </summary>
    private void SetDataNum()
    {
        rExchange vData = GameInfo.DataMgr.Data_Exchange.GetDataBySerialID(mSerialID); //兌換領取資訊

        // No counter is shown for kind 0, for expired records, or for the two gift IDs checked
        // below, the second only when select is 1.
        if (vData.kind == 0) { return; }

        double vEndTime = vData.EndTime - GameInfo.GameMgr.ServerTime.ToOADate(); //SRV 領取時間

        if (vEndTime <= 0) { return; }

        if (vData.GiftID == 12016) { return; }

        if (vData.GiftID == 41002 && vData.select == 1) { return; }

        mTotalNum.gameObject.SetActive(true);

        string temp = "{0}/{1}";
        int vUserNumTemp = 0;
        // Takes the count from the first inventory slot holding the gift ID, or 0 if none matches.
        for (int i = 0; i < GameInfo.RoleMgr.Base.Item.Length; i++)
        {
            if (GameInfo.RoleMgr.Base.Item[i].ID == vData.GiftID)
            {
                vUserNumTemp = GameInfo.RoleMgr.Base.Item[i].Num;
                break;
            }
        }
        mTotalNum.text = string.Format(temp, vUserNumTemp, mRemainNum);
    }

    /// <summary>
    /// 設定貼圖
    /// </summary>
    /// <param name="vTex"></param>
    private void SetIcon(Texture vTex)
    {
        if (mIcon != null)
        {
            mIcon.mainTexture = vTex;
        }
        if (mLoading != null)
        {
            mLoading.IsLoading = false;
        }
    }

    /// <summary>
    /// 兌換物品
    /// </summary>
    /// <param name="vObject"></param>
    private void Button_Barter(object vObject)
    {
        // DataIdx is treated as 1-based here and turned into a zero-based index for the shop.
        this.UI.Button_GoBarter(mDataIdx - 1);
    }
}
