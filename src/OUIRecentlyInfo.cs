/*
 * Shows one entry of the player's exchanged prizes in the shop UI: an icon and a name looked up by
 * serial, plus a button whose label and click action depend on the item's kind. The owning list
 * sets PrizeKey, Password, IsPost and RowID first, then ObjID and SerialID, whose setters read
 * those fields to choose the button state and start the icon load. A click either opens the shop's
 * fill-out form with this row's data or shows a one-button message built from the prize key and
 * password.
 */
using UnityEngine;

public class OUIRecentlyInfo : OUIBaseInfo
{
    OUILoading mLoading;
    UITexture mIcon;
    UILabel mTitle;
    UILabel mButtonTitle;
    GameObject mButton_GetPrize;
    GameObject mIsFillOutTure;

	int mRowID = 0; //流水號
	int mObjID = 0; //兌換獎項編號
	int mSerialID = 0; //兌換獎項物品編號
    int mIsPost = 0; //是否回填

    bool mIsSelect = false;

    string mPrizeKey = string.Empty; //獎碼
    string mPassword = string.Empty; //密碼

    UIPanel mPanel;

    UILabel mTotalNum; //已兌換數量

    public TUI_Shop UI
    {
        get
        {
            return GetUI();
        }
    }
    public int RowID { get { return mRowID; } set { mRowID = value; } }
    public int ObjID { get { return mObjID; } set { SetObjID(value); } }
    public int SerialID { get { return mSerialID; } set { SetSerialID(value); } }
    public int IsPost { get { return mIsPost; } set { mIsPost = value; } }

    public string PrizeKey { get { return mPrizeKey; } set { mPrizeKey = value; } }
    public string Password { get { return mPassword; } set { mPassword = value; } }

    public bool IsSelect { get { return mIsSelect; } set { mIsSelect = value; } }

    protected override void Awake()
    {
        base.Awake();
        // Binds to the shop screen, so click handlers register through it and the UI property can
        // cast it to TUI_Shop.
        fUI = GameInfo.UIMgr.GetUI(eUI.Shop);
        mIcon = transform.Find("Icon/Texture").GetComponent<UITexture>();
        // The loading indicator is attached here at runtime; LoadIcon raises it and SetIcon clears
        // it when the texture arrives.
        mLoading = transform.Find("Icon/Loading").gameObject.AddComponent<OUILoading>();
        mTitle = transform.Find("Name").GetComponent<UILabel>();
        mButtonTitle = transform.Find("Button_GetPrize/Title").GetComponent<UILabel>();
        transform.Find("Mask").gameObject.SetActive(false);     //不需啟用，因為主介面已有Mask
        transform.Find("ItemStage").gameObject.SetActive(false);
        transform.Find("BaterOver").gameObject.SetActive(false);
        transform.Find("Background").gameObject.SetActive(true);
        transform.Find("Button_Barter").gameObject.SetActive(false);
        transform.Find("RemainNum").gameObject.SetActive(false);

        mButton_GetPrize = transform.Find("Button_GetPrize").gameObject;
        // This marker is shown only for rows whose IsPost is 1, and SetObjID toggles it.
        mIsFillOutTure = transform.Find("FillOutTure").gameObject;

        transform.Find("LightFrame").gameObject.SetActive(false);

        mTotalNum = transform.Find("TotalNum/Num").GetComponent<UILabel>();
        mTotalNum.gameObject.SetActive(false);
    }

    void OnEnable()
    {
        // Reloads the icon each time the row is shown, because LoadIcon starts the coroutine only
        // while the object is active; a SerialID of 0 skips the load.
        rExchange vRExchange = GameInfo.DataMgr.Data_Exchange.GetDataBySerialID(mSerialID);
        if (mIcon != null && mSerialID > 0)
            LoadIcon(vRExchange.image, SetIcon);
    }

    void LoadIcon(string vIconName, EVT_SetTex1 vCallback)
    {
        // If the row is inactive, no load starts and the flag stays raised until a later OnEnable
        // load reaches SetIcon.
        mLoading.IsLoading = true;
        string vLocalPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";
        // The coroutine runs on the shared CoroutineMgr rather than on this row.
        if (gameObject.activeSelf)
            GameInfo.CoroutineMgr.StartCoroutine(LoadTexture(vLocalPath, "Mat_Exchange", vIconName, vCallback));
    }

    private TUI_Shop GetUI()
    {
        return fUI as TUI_Shop;
    }

    void SetObjID(int vObjID)
    {
        mObjID = vObjID;
        rItemData vItemData = GameInfo.DataMgr.Data_ItemData.GetDataByKey(mObjID);
        // The marker is reset first because the wrap list reuses rows, and IsPost must already
        // hold the new row's value when ObjID is assigned.
        mIsFillOutTure.SetActive(false);
        if (mIsPost == 1)
        {
            mButton_GetPrize.SetActive(false);
            mIsFillOutTure.SetActive(true);
        }
        if (vItemData.Kind == 6)   //為6表示虛擬物品
        {
            mButtonTitle.text = Const_Common.GetDataString(45681); //填寫資料
            // The button and the whole row get the same handler, so a click anywhere on the row
            // acts like the button.
            fUI.OnUIClick(mButton_GetPrize, Button_GetPrize_FillOut);
            fUI.OnUIClick(gameObject, Button_GetPrize_FillOut);
        }
        else
        {
            mButtonTitle.text = Const_Common.GetDataString(45682); //查看兌換碼
            fUI.OnUIClick(mButton_GetPrize, Button_GetPrize_PrizeNumber);
            fUI.OnUIClick(gameObject, Button_GetPrize_PrizeNumber);
        }
    }

    void SetSerialID(int vSerialID)
    {
        mSerialID = vSerialID;
        // Takes the panel from the owning list, so List must be set before SerialID.
        mPanel = List.gameObject.GetComponent<UIPanel>();
        rExchange vRExchange = GameInfo.DataMgr.Data_Exchange.GetDataBySerialID(mSerialID);
        LoadIcon(vRExchange.image, SetIcon);
        mTitle.text = Const_Common.GetDataGameString(vRExchange.NAME);
    }

    void SetIcon(Texture vTex)
    {
        // Each component is checked on its own, so a missing texture widget still lets the loading
        // flag clear.
        if (mIcon != null)
            mIcon.mainTexture = vTex;
        if(mLoading != null)
            mLoading.IsLoading = false;
    }

    /// <summary>
    /// 進入填寫資料
    /// </summary>
    /// <param name="vObject"></param>
    void Button_GetPrize_FillOut(object vObject)
    {
        rProductData vProductData = new rProductData();
        vProductData.RowID = this.mRowID;
        vProductData.ObjID = this.mObjID;
        // The form receives this row's serial in the ObjNum field.
        vProductData.ObjNum = this.SerialID;
        vProductData.IsPost = this.mIsPost;
        UI.Button_GoFillOut(vProductData);
    }

    /// <summary>
    /// 顯示兌換碼
    /// </summary>
    /// <param name="vObject"></param>
    void Button_GetPrize_PrizeNumber(object vObject)
    {
        string desc = Const_Common.GetDataString(45683); //您的獎碼是

        // A value of "0" marks an absent key or password, and that line is left out. For example,
        // key "AB12" with password "0" gives the heading, the key line and the closing notice.
        if(mPrizeKey != "0")
            desc += Const_Common.GetDataString(45684) + mPrizeKey + "\n"; //\n獎碼是
        if (mPassword != "0")
            desc += Const_Common.GetDataString(45685) + mPassword + "\n"; //\n密碼是
        
        desc += Const_Common.GetDataString(45686); //\n您的獎碼已寄發至您的信箱,\n煩請依照信件詳細指示辦理兌獎

        // The message has an empty title, a button text from string 40001 and no callback.
        GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>(eUI.OneBtnMsg, new rUI_OneBtnMsg(string.Empty, desc, Const_Common.GetDataString(40001), null, false));
    }
}
