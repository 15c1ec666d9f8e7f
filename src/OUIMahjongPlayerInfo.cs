/*
 * Shows one seat's player panel on the mahjong UI: name, money and total money labels, a head
 * icon, and toggled markers for the current-player frame, the dealer mark, exit, and the paper
 * bag. Awake finds each child by path and hides all four markers. The name and money setters look
 * their label up again if it is still null, so they also work before Awake. Money and TotalMoney
 * read their values back by parsing the label text, so the labels hold the only copy. Reset clears
 * the labels and icon for reuse.
 */
using UnityEngine;

public class OUIMahjongPlayerInfo : MonoBehaviour
{
    #region 成員變數宣告

    //座位ID
    private byte mSeatID = 0;
    private int mID = 0;
    private int mPlayerID = 0;
    private UILabel mName;
    private UILabel mMoney;
    private UILabel mTotalMoney;
    private TUI_Mahjong mUI;
    private string mTempName = string.Empty;
    private OUISymbol mSymbol;
    GameObject mNowFrame;
    GameObject mMark;
    GameObject mPlayerExit;
    GameObject mPaperBag;



    #endregion

    #region  屬性
    public byte SeatID
    {
        get
        {
            return mSeatID;
        }
        set
        {
            mSeatID = value;
        }
    }
    public int ID
    {
        get
        {
            return mID;
        }
        set
        {
            mID = value;
        }
    }
    public string Name
    {
        get
        {
            // Name, Money and TotalMoney read the labels directly, so they need Awake or the
            // matching setter to have run first.
            return mName.text;
        }
        set
        {
            SetName(value);
        }
    }
    public string TempName
    {
        get
        {
            return mTempName;
        }
        set
        {
            mTempName = value;
        }
    }
    public int Money
    {
        get
        {
            // Parsed back from the label with ToInt: SetMoney(1500) writes "1500", which reads
            // back as 1500.
            return mMoney.text.ToInt();
        }
        set
        {
            SetMoney(value);
        }
    }
    public int TotalMoney
    {
        get
        {
            return mTotalMoney.text.ToInt();
        }
        set
        {
            SetTotalMoney(value);
        }
    }
    public int PlayerID
    {
        get
        {
            return mPlayerID;
        }
        set
        {
            SetPlayerID(value);
        }
    }
    public OUISymbol Symbol
    {
        get
        {
            return mSymbol;
        }
    }
    #endregion
    #region Awake
    private void Awake()
    {
        mUI = (TUI_Mahjong)GameInfo.UIMgr.GetUI(eUI.Mahjong);
        // The prefab must contain each of these children, because every lookup is used at once.
        mName = transform.FindChild("Name").GetComponent<UILabel>();
        mMoney = transform.FindChild("Money").GetComponent<UILabel>();
        mTotalMoney = transform.FindChild("TotalMoney").GetComponent<UILabel>();
        mSymbol = transform.FindChild("Icon").GetComponent<OUISymbol>();
        mNowFrame = transform.FindChild("Icon/NowFrame").gameObject;
        mNowFrame.SetActive(false);
        mMark = transform.FindChild("Icon/Mark").gameObject;
        mPlayerExit = transform.FindChild("Icon/Exit").gameObject;
        mMark.SetActive(false);
        mPlayerExit.SetActive(false);
        mPaperBag = transform.FindChild("Icon/PaperBag").gameObject;
        mPaperBag.SetActive(false);
    }
    #endregion
    #region 設定名稱
    private void SetName(string vName)
    {
        // This lookup lets the name be set before Awake has run; the money setters do the same.
        if (mName == null)
        {
            mName = transform.FindChild("Name").GetComponent<UILabel>();
        }
        mName.text = vName;
    }

    #endregion
    #region 設定金額
    private void SetMoney(int vMoney)
    {
        if (mMoney == null)
        {
            mMoney = transform.FindChild("Money").GetComponent<UILabel>();
        }
        mMoney.text = vMoney.ToString();
    }
    #endregion
    private void SetTotalMoney(int vTotalMoney)
    {
        if (mTotalMoney == null)
        {
            mTotalMoney = transform.FindChild("TotalMoney").GetComponent<UILabel>();
        }
        mTotalMoney.text = vTotalMoney.ToString();
    }
    private void SetPlayerID(int vPlayerID)
    {
        mPlayerID = vPlayerID;
        // Unlike the label setters, this relies on mSymbol from Awake and has no fallback lookup.
        mSymbol.LoadHeadPic(mPlayerID, true);
    }
    #region 設定本人框框
    public void SetNowFrame(bool vShow)
    {
        mNowFrame.SetActive(vShow);
    }
    #endregion
    #region 設定莊家標誌
    /// <summary>
    /// The mark is hidden at Awake and by Reset, and shown only through this call.
    /// </summary>
    public void SetMark(bool vShow)
    {
        mMark.SetActive(vShow);
    }
    #endregion
    #region 設定玩家退出
    /// <summary>
    /// The exit marker is only ever shown here; Reset is what hides it again.
    /// </summary>
    public void PlayerExit()
    {
        mPlayerExit.SetActive(true);
    }
    #endregion
    #region 設定是否要顯示錢包袋
    public void SetPaperBags(bool vShow)
    {
        mPaperBag.SetActive(vShow);
    }
    #endregion
    /// <summary>
    /// Labels are written directly here, so Awake must already have run. After the symbol is reset,
    /// SetPlayerID(0) loads the head picture for id 0. The current-player frame, the paper bag, ID
    /// and TempName keep their values.
    /// </summary>
    public void Reset()
    {
        mMoney.text = "0";
        mTotalMoney.text = "0";
        mName.text = string.Empty;
        mSymbol.Reset();
        SetPlayerID(0);
        SetMark(false);
        mPlayerExit.SetActive(false);
        mSeatID = 0;
    }
}
