/*
 * Shows one shop card in the sub-map (區域玩法) screen and decides whether the player may enter that
 * shop. The list component copies store data into the public properties. Each setter stores the
 * value and, if the matching child widget exists, redraws it, so the card shows whatever was set
 * most recently. Awake must run first: it finds the child widgets and binds the Enter button.
 * Button_Enter checks role level, then VIP level, then the open flag, and only when all three pass
 * does it open the Select UI with this card's stored values.
 */
using UnityEngine;

/// <summary>
/// 區域玩法_信息
/// </summary>
public class OUISubMapInfo : OUIBaseInfo
{
	#region member
    /// <summary>
    /// Child widgets are found by path in Awake and stay null until then. Every setter that draws
    /// checks its widget for null, so a value set before Awake is stored but not shown until it is
    /// set again.
    /// </summary>
    private UISprite mBackground = null;                    // 背景圖
    private UISprite mMark = null;                          // 營業圖示
    private UILabel mTitle = null;                          // 名稱
    private UILabel mRate = null;                           // 說明1
    private UILabel mText = null;                           // 說明2
    private UILabel mTime = null;                           // 營業時間
    
    // 一般參數
    private bool mIsOpen = false;                           // 是否在營業時間
    /// <summary>
    /// Controls whether mMark is visible; true shows the mark and false hides it.
    /// </summary>
    private bool mIsActivity = false;                       // 是否有活動
    /// <summary>
    /// Picks the special or general background sprite and enables the title tint. It is also passed
    /// on to the Select UI when the player enters.
    /// </summary>
    private bool mIsView = false;                           // 保險重置
    private byte mRegID = 0;                                // 商家ID
    /// <summary>
    /// CoinRate and SmallMoney are never displayed on the card; they are only forwarded to the
    /// Select UI by Button_Enter.
    /// </summary>
    private int mCoinRate = 0;                              // 水倍數(100%)
    private int mSmallMoney = 0;                            // 小額洗碼大小
    private ushort mLevel = 0;                              // 開啟等級
    private ushort mVip = 0;                                // VIP等級
    private ushort mGameKind = 0;                           // 玩法代碼
    /// <summary>
    /// Only the two hour fields appear in the time label. The minute fields are stored and read
    /// back but are not part of the text.
    /// </summary>
    private ushort mOpenH = 0;                              // 開店時間_時
    private ushort mOpenM = 0;                              // 開店時間_分
    private ushort mCloseH = 0;                             // 關店時間_時
    private ushort mCloseM = 0;                             // 關店時間_分
    
    // 文字
    private string mTitleValue = string.Empty;              // 標題值
    private string mRateValue = string.Empty;               // 說明1
    private string mTextValue = string.Empty;               // 說明2
    #endregion

    #region public
    /// <summary>
    /// UI介面
    /// </summary>
    public TUI_SubMap UI
    {
        // Casts the base UI that Awake fetched for eUI.SubMap, so it is null if read before Awake.
        get { return GetUI(); }
    }

    /// <summary>
    /// 是否在營業時間
    /// </summary>
    public bool IsOpen
    {
        get { return this.mIsOpen; }
        // Only stores the flag, with no redraw. It starts false, so Button_Enter refuses entry
        // until something sets it to true.
        set { SetIsOpen(value); }
    }

    /// <summary>
    /// 是否有活動
    /// </summary>
    public bool IsActivity
    {
        get { return mIsActivity; }
        set { SetIsActivity(value); }
    }

    /// <summary>
    /// 保險重置
    /// </summary>
    public bool IsView
    {
        get { return mIsView; }
        set { SetIsView(value); }
    }

    /// <summary>
    /// 商家ID
    /// </summary>
    public byte RegID
    {
        get { return mRegID; }
        set { SetRegID(value); }
    }

    /// <summary>
    /// 水倍數(100%)
    /// </summary>
    public int CoinRate
    {
        get { return mCoinRate; }
        set { SetCoinRate(value); }
    }

    /// <summary>
    /// 小額洗碼大小
    /// </summary>
    public int SmallMoney
    {
        get { return mSmallMoney; }
        set { SetSmallMoney(value); }
    }

    /// <summary>
    /// 開啟等級
    /// </summary>
    public ushort Level
    {
        get { return mLevel; }
        set { SetLevel(value); }
    }

    /// <summary>
    /// VIP等級
    /// </summary>
    public ushort Vip
    {
        get { return mVip; }
        set { SetVip(value); }
    }

    /// <summary>
    /// 玩法代碼
    /// </summary>
    public ushort GameKind
    {
        get { return mGameKind; }
        set { SetGameKind(value); }
    }

    /// <summary>
    /// 開店時間_時
    /// </summary>
    public ushort OpenH
    {
        get { return mOpenH; }
        set { SetOpenH(value); }
    }

    /// <summary>
    /// 開店時間_分
    /// </summary>
    public ushort OpenM
    {
        get { return mOpenM; }
        set { SetOpenM(value); }
    }

    /// <summary>
    /// 關店時間_時
    /// </summary>
    public ushort CloseH
    {
        get { return mCloseH; }
        set { SetCloseH(value); }
    }

    /// <summary>
    /// 關店時間_分
    /// </summary>
    public ushort CloseM
    {
        get { return mCloseM; }
        set { SetCloseM(value); }
    }

    /// <summary>
    /// 標題
    /// </summary>
    public string Title
    {
        get { return mTitleValue; }
        set { SetTitleValue(value); }
    }

    /// <summary>
    /// 說明1
    /// </summary>
    public string Rate
    {
        get { return this.mRateValue; }
        set { SetRateValue(value); }
    }

    /// <summary>
    /// 說明2
    /// </summary>
    public string Text
    {
        get { return this.mTextValue; }
        set { SetTextValue(value); }
    }
    #endregion
	
	#region protected
    /// <summary>
    /// Resolves the SubMap UI and caches the six child widgets by fixed child paths, which the
    /// prefab must contain. It then registers Button_Enter as the click handler of the Button_Enter
    /// child.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        // UI
        mUI_Base = GameInfo.UIMgr.GetUI(eUI.SubMap);

        // 背景圖
        mBackground = transform.Find("Background").GetComponent<UISprite>();
        // 營業圖示
        mMark = transform.Find("Mark").GetComponent<UISprite>();

        // 名稱
        mTitle = transform.Find("Title").GetComponent<UILabel>();
        // 說明1
        mRate = transform.Find("Rate").GetComponent<UILabel>();
        // 說明2
        mText = transform.Find("Text").GetComponent<UILabel>();

        // 營業時間
        mTime = transform.Find("Time/Value").GetComponent<UILabel>();

        // 進入
        mUI_Base.OnUIClick(transform.Find("Button_Enter").gameObject, Button_Enter);
    }
	#endregion
	
	#region private
    /// <summary>
    /// 取得UI
    /// </summary>
    private TUI_SubMap GetUI()
    {
        // A plain reference cast. It throws if the registered UI is some other type and returns
        // null while mUI_Base is unset.
        return (TUI_SubMap)mUI_Base;
    }

    /// <summary>
    /// 設定是否在營業時間
    /// </summary>
    private void SetIsOpen(bool vIsOpen)
    {
        mIsOpen = vIsOpen;
    }

    /// <summary>
    /// 設定是否有活動
    /// </summary>
    private void SetIsActivity(bool vIsActivity)
    {
        mIsActivity = vIsActivity;

        // The mark follows the flag every time it is set: true shows it and false hides it.
        if (mMark != null)
            mMark.gameObject.SetActive(mIsActivity);
    }

    /// <summary>
    /// 設定
    /// </summary>
    private void SetIsView(bool vIsView)
    {
        mIsView = vIsView;

        // Chooses the background sprite: true gives special_frame_60X290 and false gives
        // general_frame_60X290.
        if (mBackground != null)
            if (mIsView == true)
                mBackground.spriteName = "special_frame_60X290";
            else
                mBackground.spriteName = "general_frame_60X290";
    }

    /// <summary>
    /// 設定商家ID
    /// </summary>
    private void SetRegID(byte vRegID)
    {
        mRegID = vRegID;
    }

    /// <summary>
    /// 設定水倍數(100%)
    /// </summary>
    private void SetCoinRate(int vCoinRate)
    {
        mCoinRate = vCoinRate;
    }

    /// <summary>
    /// 設定小額洗碼大小
    /// </summary>
    private void SetSmallMoney(int vSmallMoney)
    {
        mSmallMoney = vSmallMoney;
    }

    /// <summary>
    /// 設定開啟等級
    /// </summary>
    private void SetLevel(ushort vLevel)
    {
        mLevel = vLevel;
    }

    /// <summary>
    /// 設定VIP等級
    /// </summary>
    private void SetVip(ushort vVip)
    {
        mVip = vVip;
    }

    /// <summary>
    /// 設定玩法代碼
    /// </summary>
    private void SetGameKind(ushort vGameKind)
    {
        mGameKind = vGameKind;
    }

    /// <summary>
    /// 設定開店時間_時
    /// </summary>
    private void SetOpenH(ushort vOpenH)
    {
        this.mOpenH = vOpenH;

        // Rebuilds the label from both hour fields. With OpenH 9 and CloseH 22 it reads 營業時間
        // 09時~22時, so it is only complete once the second hour has also been set.
        if (mTime != null)
            mTime.text = string.Format("營業時間 {0}時~{1}時", this.mOpenH.ToString("D2"), this.mCloseH.ToString("D2"));
    }

    /// <summary>
    /// 設定開店時間_分
    /// </summary>
    private void SetOpenM(ushort vOpenM)
    {
        mOpenM = vOpenM;

        // Redraws with the hour fields only, so changing the minutes leaves the visible text as it
        // was.
        if (mTime != null)
            mTime.text = string.Format("營業時間 {0}時~{1}時", this.mOpenH.ToString("D2"), this.mCloseH.ToString("D2"));
    }

    /// <summary>
    /// 設定關店時間_時
    /// </summary>
    private void SetCloseH(ushort vCloseH)
    {
        mCloseH = vCloseH;

        // Same text as in SetOpenH; CloseH fills the second, zero-padded slot.
        if (mTime != null)
            mTime.text = string.Format("營業時間 {0}時~{1}時", this.mOpenH.ToString("D2"), this.mCloseH.ToString("D2"));
    }

    /// <summary>
    /// 設定關店時間_分
    /// </summary>
    private void SetCloseM(ushort vCloseM)
    {
        mCloseM = vCloseM;

        if (mTime != null)
            mTime.text = string.Format("營業時間 {0}時~{1}時", this.mOpenH.ToString("D2"), this.mCloseH.ToString("D2"));
    }

    /// <summary>
    /// 設定標題名稱
    /// </summary>
    private void SetTitleValue(string vTitleValue)
    {
        mTitleValue = vTitleValue;

        if (mTitle != null)
        {
            // Sets the gradient only when IsView is already true. IsView must therefore be set
            // before Title for the tint to apply, and a later false does not clear the tint.
            if (mBackground != null && this.mIsView == true)
                mTitle.gradientBottom = new Color(197.0f / 255.0f, 253.0f / 255.0f, 1.0f);

            mTitle.text = mTitleValue;
        }
    }

    /// <summary>
    /// 設定說明1
    /// </summary>
    private void SetRateValue(string vRateValue)
    {
        mRateValue = vRateValue;

        if (mRate != null)
            mRate.text = mRateValue;
    }

    /// <summary>
    /// 設定說明2
    /// </summary>
    private void SetTextValue(string vTextValue)
    {
        mTextValue = vTextValue;

        if (mText != null)
            mText.text = vTextValue;
    }

    /// <summary>
    /// 進入
    /// </summary>
    private void Button_Enter(object vObject)
    {
        // 等級不足
        if (GameInfo.RoleMgr.Base.LV < mLevel)
        {
            // The first failing check shows a yellow bubble and returns. The order is level, then
            // VIP, then business hours, so a player failing several checks sees only the first
            // message.
            GameInfo.BubbleMsgMgr.AddMsg("等級不足", "[FFFF00]", 1f);
            return;
        }

        // Vip等級不夠
        if (GameInfo.RoleMgr.Base.VIPLevel < mVip)
        {
            GameInfo.BubbleMsgMgr.AddMsg("Vip等級不夠", "[FFFF00]", 1f);
            return;
        }

        // 非店家營業時間
        if (this.mIsOpen == false)
        {
            GameInfo.BubbleMsgMgr.AddMsg("目前非店家營業時間", "[FFFF00]", 1f);
            return;
        }

        // Every check passed. Hands the stored game kind, view flag, shop ID, title, coin rate and
        // small-money size to the Select UI.
        GameInfo.UIMgr.OpenUI<rUI_Select>(eUI.Select, new rUI_Select(mGameKind, mIsView, mRegID, mTitleValue, mCoinRate, mSmallMoney));
    }
	#endregion
}
