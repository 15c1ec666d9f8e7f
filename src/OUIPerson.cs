/*
 * Drives the person panel of the user-info UI. Awake gets the UserInfo UI from the UI manager and
 * finds its labels, sprite and buttons by hierarchy path. It also adds an OUISymbol to the model
 * object and an OUIPersonList to the list panel, and wires the click handlers. Other code then
 * pushes player data in through the public properties: most setters keep a backing field and write
 * formatted text into a label, while Name and LastLoginTime live only in their labels. Start runs
 * after Awake, loads the head picture for whatever PlayerID was set by then, and fills in the
 * phone number once phone authorization is confirmed.
 */
using UnityEngine;
using Newtonsoft.Json;

public class OUIPerson : MonoBehaviour
{
    TUI_UserInfo mUI;

    GameObject mContainer_Person;

    UILabel mName;

    UILabel mLevel;

    UILabel mGold;

    UILabel mLastLoginTime;



    /// <summary>
    /// Kept here and also handed to mPersonList by SetPersonAry, so both always hold the same array
    /// reference.
    /// </summary>
    rPerson[] mPersonAry;

    OUISymbol mSymbol;

    OUIPersonList mPersonList;

    OUILoading mLoading;



    /// <summary>
    /// 玩家頭像ID
    /// </summary>
    ushort mHeadID;

    /// <summary>
    /// 玩家PlayerID
    /// </summary>
    int mPlayerID;

    /// <summary>
    /// 是否使用者可以改名
    /// </summary>
    bool mIsCanChange;

    /// <summary>
    /// 玩家等級
    /// </summary>
    ushort mLevelNum;

    /// <summary>
    /// 玩家金幣
    /// </summary>
    int mGoldNum;

    /// <summary>
    /// 價值觀看幣數
    /// </summary>
    double mViewProductNum;

    /// <summary>
    /// vip等級
    /// </summary>
    byte mVipLevel;

    UISprite mVipSprite;

    GameObject mButton_Phone;

    UILabel mPlayerPhoneNum;

    UILabel mPlayerIDLabel;

    /// <summary>
    /// Slots: 0 is Label_ViewProduct, written by SetViewProductNum; 1 and 2 are Label_MD and
    /// Label_BMD, filled once in Awake; 3 is the label under Button_Phone.
    /// </summary>
    UILabel[] mDataInfo;

    public OUISymbol Symbol
    {
        get { return mSymbol; }
    }

    public OUIPersonList PersonList
    {
        get { return mPersonList; }
    }

    /// <summary>
    /// (分享)
    /// </summary>
    public rPerson[] PersonAry
    {
        get { return mPersonAry; }
        // Goes through SetPersonAry so the list component receives the same array.
        set { SetPersonAry(value); }
    }

    /// <summary>
    /// 玩家名稱(分享)
    /// </summary>
    public string Name
    {
        // There is no backing field, so this returns whatever text the label currently shows.
        get { return mName.text; }
        set { SetName(value); }
    }

    /// <summary>
    /// 玩家等級(分享)
    /// </summary>
    public ushort Level
    {
        get { return mLevelNum; }
        set { SetLevel(value); }
    }

    /// <summary>
    /// 玩家金幣(分享)
    /// </summary>
    public int GoldNum
    {
        get { return mGoldNum; }
        set { SetGold(value); }
    }

    /// <summary>
    /// 最後上線時間(分享)
    /// </summary>
    public string LastLoginTime
    {
        // Returns the label text, which includes the prefix added by SetLoginTime: setting "X"
        // reads back as "最後上線時間：X", not "X".
        get { return mLastLoginTime.text; }
        set { SetLoginTime(value); }
    }

    /// <summary>
    /// 玩家頭像ID
    /// </summary>
    public ushort HeadID
    {
        get { return mHeadID; }
        set { SetHeadID(value); }
    }

    /// <summary>
    /// 玩家PlayerID
    /// </summary>
    public int PlayerID
    {
        get { return mPlayerID; }
        set { SetPlayerID(value); }
    }

    /// <summary>
    /// 是否使用者可以改名
    /// </summary>
    public bool IsCanChange
    {
        get { return mIsCanChange; }
        set { SetIsCanChange(value); }
    }

    /// <summary>
    /// 價值觀看幣數
    /// </summary>
    public double ViewProductNum
    {
        get { return mViewProductNum; }
        set { SetViewProductNum(value); }
    }

    /// <summary>
    /// vipLevel
    /// </summary>
    public byte VipLevel
    {
        get { return mVipLevel; }
        set { setVipLevel(value); }
    }

    void Awake()
    {
        // The cast requires the manager to hand back a TUI_UserInfo for eUI.UserInfo. Every lookup
        // below goes through mUI, so that UI must exist before this component wakes.
        mUI = (TUI_UserInfo)GameInfo.UIMgr.GetUI(eUI.UserInfo);

        // 個人資料 元件取得
        mContainer_Person = mUI.FindChild("Panel_UserInfo/Panel_Person/Container_Person");

        mName = mContainer_Person.transform.FindChild("Name/Value").GetComponent<UILabel>();

        mLevel = mContainer_Person.transform.FindChild("Name/Level").GetComponent<UILabel>();

        mGold = mContainer_Person.transform.FindChild("Name/Gold").GetComponent<UILabel>();

        mLastLoginTime = mContainer_Person.transform.FindChild("Name/Time").GetComponent<UILabel>();

        mPlayerIDLabel = mContainer_Person.transform.FindChild("DataInfo/Label_PlayerID").GetComponent<UILabel>();

        // The component is added at runtime. Its UI and GameType are set immediately, so they are
        // in place before Start calls LoadHeadPic.
        mSymbol = mContainer_Person.transform.FindChild("Model").gameObject.AddComponent<OUISymbol>();
        mSymbol.UI = mUI;
        mSymbol.GameType = GameInfo.RoleMgr.GameKind;

        // The list panel gets Item_Person as its item object.
        mPersonList = mUI.FindChild("Panel_UserInfo/Panel_Person/Container_List/Panel_List").AddComponent<OUIPersonList>();
        mPersonList.Item = mUI.FindChild("Panel_UserInfo/Item_Person");

        mButton_Phone = mContainer_Person.transform.FindChild("DataInfo/Button_Phone").gameObject;

        // The phone button starts visible; CheckPhoneAuth hides it once authorization is
        // confirmed.
        mButton_Phone.SetActive(true);

        mPlayerPhoneNum = mContainer_Person.transform.FindChild("DataInfo/PhoneLabel").GetComponent<UILabel>();

        // The number stays blank until CheckPhoneAuth writes the authorized phone number.
        mPlayerPhoneNum.text = string.Empty;

        mUI.OnUIClick("Panel_UserInfo/Panel_Person/Container_Person/Button_SetPhoto", new OnUIClickEvent(Button_SetPhoto), null);

        mUI.OnUIClick("Panel_UserInfo/Panel_Person/Container_Person/VipInfo/Button_LevelUp", new OnUIClickEvent(Button_LevelUp), null);

        // Both the VIP level-up button and the get-coin button route to Button_LevelUp, so both
        // lead to the same phone check and shop.
        mUI.OnUIClick("Panel_UserInfo/Panel_Person/Container_Person/Button_GetCoin", new OnUIClickEvent(Button_LevelUp), null);

        mUI.OnUIClick("Panel_UserInfo/Panel_Person/Container_Person/DataInfo/Button_Phone", new OnUIClickEvent(Button_Phone), null);

        mDataInfo = new UILabel[4];
        mDataInfo[0] = mContainer_Person.transform.FindChild("DataInfo/Label_ViewProduct").GetComponent<UILabel>();

        mDataInfo[1] = mContainer_Person.transform.FindChild("DataInfo/Label_MD").GetComponent<UILabel>();
        // The month strings are read once here and are not refreshed by this class afterwards.
        mDataInfo[1].text = GameInfo.RoleMgr.GetMONTHDayStr();

        mDataInfo[2] = mContainer_Person.transform.FindChild("DataInfo/Label_BMD").GetComponent<UILabel>();
        mDataInfo[2].text = GameInfo.RoleMgr.GetMONTH_BDayStr();

        mDataInfo[3] = mContainer_Person.transform.FindChild("DataInfo/Button_Phone/Label").GetComponent<UILabel>();
        mVipSprite = mContainer_Person.transform.FindChild("VipInfo/Frame").GetComponent<UISprite>();
    }

    // Use this for initialization
    void Start()
    {
        // mPlayerID holds whatever the PlayerID setter stored before Start; if nothing was set, it
        // is still 0.
        if (mSymbol != null)
        {
            mSymbol.LoadHeadPic(mPlayerID, false);
        }

        // Runs once on start; the method is public, so callers can run it again after
        // authorization completes.
        CheckPhoneAuth();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 檢查玩家暱稱是否合法。目前一律通過
    /// </summary>
    /// <param name="vName"></param>
    /// <returns></returns>
    bool CheckName(string vName)
    {
        return true;
    }

    #region 分享機制

    void SetPersonAry(rPerson[] vPersonAry)
    {
        mPersonAry = vPersonAry;
        mPersonList.PersonAry = vPersonAry;
    }

    void SetName(string vName)
    {
        if (mName != null)
        {
            mName.text = vName;
        }
    }

    void SetLevel(ushort vLevel)
    {
        mLevelNum = vLevel;

        if (mLevel != null)
        {
            // For example, level 5 shows "等級：5".
            mLevel.text = string.Format("等級：{0}", vLevel);
        }
    }

    void SetGold(int vGold)
    {
        mGoldNum = vGold;

        if (mGold != null)
        {
            // Uses default int formatting with no digit grouping: 1200 shows "金幣：1200".
            mGold.text = string.Format("金幣：{0}", vGold);
        }
    }

    void SetLoginTime(string vTime)
    {
        if (mLastLoginTime != null)
        {
            mLastLoginTime.text = string.Format("最後上線時間：{0}", vTime);
        }
    }

    void SetHeadID(ushort vHeadID)
    {

    }

    void SetPlayerID(int vPlayerID)
    {
        mPlayerID = vPlayerID;
        // Uses the label without a null check, so it requires Awake to have run first.
        mPlayerIDLabel.text = vPlayerID.ToString();
    }

    void SetViewProductNum(double vNum)
    {
        mViewProductNum = vNum;
        // Uses default double formatting: 12.5 shows "12.5".
        mDataInfo[0].text = vNum.ToString();
    }

    void setVipLevel(byte vVipLevel)
    {
        mVipLevel = vVipLevel;

        if (mVipSprite != null)
        {
            // The VIP level is used directly as an index into VIPLEVELICON, so it must lie within
            // that array's range or the indexer throws.
            mVipSprite.spriteName = Const_Common.VIPLEVELICON[mVipLevel];
        }
    }

    void SetMonthTime()
    {

    }

    void SetBMonthTime()
    {

    }

    void SetIsCanChange(bool vBool)
    {

    }

    #endregion

    #region OnUIClick event

    /// <summary>
    /// 玩家改名pass
    /// </summary>
    /// <param name="vObject"></param>
    void Button_ChangeName(object vObject)
    {

    }

    /// <summary>
    /// 玩家直接改名
    /// </summary>
    /// <param name="vObject"></param>
    void Button_FixName(object vObject)
    {

    }

    /// <summary>
    /// 改名命令送出
    /// </summary>
    /// <param name="vName"></param>
    void Send_FixName(string vName)
    {

    }

    /// <summary>
    /// 相簿事件
    /// </summary>
    /// <param name="vObject"></param>
    void Button_SetPhoto(object vObject)
    {
        GameInfo.UIMgr.OpenUI(eUI.Photo);
    }

    void Button_LevelUp(object vObject)
    {
        // Nothing happens unless the phone-auth check passes; the shop opens only after that.
        if (!Const_Common.CheckPhoneAuth())
        {
            return;
        }

        GameInfo.GameMgr.OpenShop(null);
    }

    void Button_Phone(object vObject)
    {
        // Opens the phone-auth UI on its Authorize panel, passing the enum value as an int
        // parameter.
        GameInfo.UIMgr.OpenUI(eUI.PhoneAuth, (int)ePhoneAuthPanel.Authorize);
    }

    #endregion
    
    public void CheckPhoneAuth()
    {
        // Returns early while no auth record exists or it isn't confirmed. The button then stays
        // visible and the number stays blank.
        if (GameInfo.RoleMgr.PhoneAuth == null)
        {
            return;
        }

        if (!GameInfo.RoleMgr.PhoneAuth.PhoneAuth)
        {
            return;
        }

        // The activeSelf guard skips a redundant SetActive call, so calling this repeatedly has no
        // extra effect.
        if (mButton_Phone.activeSelf)
        {
            mButton_Phone.SetActive(false);
        }

        mPlayerPhoneNum.text = GameInfo.RoleMgr.PhoneAuth.PhoneNumber;
    }
}
