/*
 * Drives one entry of the little-game list: a background texture, a second texture that fills as a
 * download progresses, start and wait markers, a time label and a download bar, plus a click
 * handler on the entry's object. The list assigns GameIndex first, which derives mGameID through
 * the mapping 1→202 and 2→203 and places the download bar; Tex, BuyMoney, Start, Wait and
 * StartTime follow. A click first asks GameInfo.GameMgr.CheckGame about the mapped id and starts a
 * download when it returns false. Otherwise, if Start is off, the click shows a bubble message; if
 * Start is on, it fills GameInfo.LittleGameMgr and sends the table index to the server.
 * SetDownLoad reports progress and, at exactly 1, has the owning list mark every matching entry
 * finished.
 */
using UnityEngine;
using System;

public class OUILittleGameInfo : OUIBaseInfo
{
    //========================================
    // Const String.
    //========================================
    //========================================
    // Const number.
    //========================================
    //========================================
    // Private number.
    //========================================
    //========================================
    // Private correlate.
    //========================================
    //========================================
    // Public number.
    //========================================
	byte mGameIndex;
	/// <summary>
	/// Derived only in SetGameIndex; any index other than 1 or 2 gives 0.
	/// </summary>
	int mGameID;
	/// <summary>
	/// A value of zero or below makes Button_Enter return before any download or send.
	/// </summary>
	int mBuyMoney;
    //========================================
    // Public correlate.
    //========================================
    //========================================
    // Private arrays.
    //========================================
    //========================================
    // Private ArrayLists.
    //========================================
    //========================================
    // Private object.
    //========================================
    UITexture mTex;
    /// <summary>
    /// Holds the same image as mTex; its fillAmount shows download progress, and at 1 with mTex
    /// disabled the full image is visible.
    /// </summary>
    UITexture mTexTrue;
    UISprite mStart;
    UISprite mWait;
    UILabel mStartTime;
    /// <summary>
    /// Starts hidden in Awake, appears on the first SetDownLoad call and hides again when progress
    /// reaches 1.
    /// </summary>
    UISlider mDownloadBar;
    UILabel mLbl_DownLoadvalue;
    //========================================
    // Public object.
    //========================================
    //========================================
    // Event object.
    //========================================
    //========================================
    // Builder,call once only.
    //========================================
    public OUILittleGameInfo()
        : base()
    {
    }
    //========================================
    // Public properties.
    //========================================
	/// <summary>
	/// 取得該 UI 管理器.
	/// </summary>
	public TUI_LittleGameList UI 
	{
		// Casts mUI_Base, which is assigned in Awake.
		get
		{
			return GetUI(); 
		}
	}
	/// <summary>
	/// 取得 TableIndex 編號.
	/// </summary>
	public byte GameIndex
	{
		get
		{
			return mGameIndex;
		}
		set
		{
			SetGameIndex(value);
		}
	}
	public int BuyMoney
	{
		get
		{
			return mBuyMoney;
		}
		set
		{
			mBuyMoney = value;
		}
	}
	public int GameID
	{
		get
		{
            return mGameID;
		}
	}
	/// <summary>
	/// 取得顯示遊戲名稱的圖.
	/// </summary>
	public Texture Tex
	{
		get
		{
			return mTex.mainTexture;
		}
		set
		{
			SetTex(value);
		}
	}
    public Texture TexTrue
    {
        get
        {
            return mTexTrue.mainTexture;
        }
    }
	/// <summary>
	/// 取得是否可進入.
	/// </summary>
	public bool Start
	{
		get
		{
			return mStart.enabled;
		}
		set
		{
			SetStart(value);
		}
	}
	/// <summary>
	/// 取得是否等待中.
	/// </summary>
	public bool Wait
	{
		get
		{
			return mWait.enabled;
		}
		set
		{
			SetWait(value);
		}
	}
	/// <summary>
	/// 取得開始時間.
	/// </summary>
	public string StartTime
	{
		get
		{
			return mStartTime.text;
		}
		set
		{
			SetStartTime(value);
		}
	}
    //========================================
    // Public methods.
    //========================================

    //========================================
    // Private methods.
    //========================================
    void Awake()
    {
        base.Awake();
        mUI_Base = (TUI_LittleGameList)GameInfo.UIMgr.GetUI(eUI.LittleGameList);
        mTex = transform.FindChild("Backgound").GetComponent<UITexture>();
        mStart = transform.FindChild("Start").GetComponent<UISprite>();
        mWait = transform.FindChild("Wait").GetComponent<UISprite>();
        mStartTime = transform.FindChild("Time").GetComponent<UILabel>();
        mTexTrue = transform.FindChild("BackgoundTrue").GetComponent<UITexture>();
        mDownloadBar = transform.FindChild("DownloadBar").GetComponent<UISlider>();
        mLbl_DownLoadvalue = transform.FindChild("DownloadBar/Label").GetComponent<UILabel>();
        mDownloadBar.gameObject.SetActive(false);
        // Registers Button_Enter for a click anywhere on this entry's object.
        mUI_Base.OnUIClick(gameObject, Button_Enter);
    }

	/// <summary>
	/// Reads the mapped id through GetGameIndex, so GameIndex must be assigned before Tex, as both
	/// OUILittleGameList.Add and OnUpdateItem do. An installed game gets the same end state as
	/// SetDownEnd.
	/// </summary>
	void SetTex(Texture vTex)
	{
		mTex.mainTexture = vTex;
        mTexTrue.mainTexture = vTex;
        if (GameInfo.GameMgr.CheckGame(GetGameIndex()))
        {
            mTex.enabled = false;
            mTexTrue.fillAmount = 1;
        }
	}

	void SetStart(bool vStart)
	{
		mStart.enabled = vStart;
	}

	void SetWait(bool vWait)
	{
		mWait.enabled = vWait;
	}

	void Button_Enter(object vObject)
    {
        // mGameIndex is a byte, so this rejects only 0, the unset index.
        if (mGameIndex <= 0)
		{
			return;
		}
        else if (mBuyMoney <= 0)
        {
            return;
        }

        // The download branch comes before the Start check, so nothing is bought or sent while
        // CheckGame is false.
        if (!CheckGame())
        {
            GameInfo.LittleGameMgr.EVT_Download_Game(GetGameIndex());
            return;
        }
		else if(!this.Start)
		{
            GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Common.TableGameErrMsg1[(int)TableGameErrMsg1.少於所需金額無法進行遊戲]), "[FFFF00]", 1f);
			return;
		}

        // LittleGameMgr gets the price, the mapped kind (202 or 203) and the raw table index
        // before the message goes out.
        GameInfo.LittleGameMgr.BuyMoney = mBuyMoney;
        GameInfo.LittleGameMgr.GameKind = GetConstGameIndex();
		GameInfo.LittleGameMgr.TableID = mGameIndex;

		// The payload is the single table-index byte.
		LanmeLor.Memory.ByteArrayBuffer vMsg = new LanmeLor.Memory.ByteArrayBuffer();
		vMsg.WriteByte(mGameIndex);
		GameInfo.NetMgr.SendMessage(41, 1, vMsg);
	}

	TUI_LittleGameList GetUI() 
	{ 
		return (TUI_LittleGameList)mUI_Base; 
	}

	/// <summary>
	/// Same mapping as GetGameIndex, returned as a byte: mGameIndex 2 gives 203, and 3 gives 0.
	/// </summary>
	byte GetConstGameIndex()
	{
		byte vGameIdx = 0;
		switch (mGameIndex)
		{
		    case 1:
			    vGameIdx = 202;
			    break;
			case 2:
			    vGameIdx = 203;
			    break;
		}
		return vGameIdx;
	}
	void SetStartTime(string vTime)
	{
		mStartTime.text = vTime;
	}
    /// <summary>
    /// vValue runs from 0 to 1 and drives the fill, the slider and the label. For example, 0.456
    /// shows "45%" because the int cast truncates.
    /// </summary>
    public void SetDownLoad(float vValue)
    {
        mTexTrue.fillAmount = vValue;
        if (!mDownloadBar.gameObject.activeSelf)
        {
            mDownloadBar.gameObject.SetActive(true);
        }
        mDownloadBar.value = vValue;
        mLbl_DownLoadvalue.text = ((int)(vValue * 100)).ToString() + "%";

        // Completion needs exactly 1f; it hides mTex, asks the list to run SetDownEnd on every
        // entry with this mGameID, and hides the bar.
        if (vValue == 1f)
        {
            mTex.enabled = false;
            UI.GameList.CheckGameDownload(mGameID);
            mDownloadBar.gameObject.SetActive(false);
        }
    }
    int GetGameIndex()
    {
        int vGameIndex = 0;
        switch (mGameIndex)
		{
		    case 1:
                vGameIndex = 202;
			    break;
            case 2:
                vGameIndex = 203;
			    break;
		}

        return vGameIndex;
    }
    bool CheckGame()
    {
        if (!GameInfo.GameMgr.CheckGame(GetGameIndex()))
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// mGameID must be derived before SetDownLoadBarPos, which switches on it.
    /// </summary>
    void SetGameIndex(byte vIndex)
    {
        mGameIndex = vIndex;
        mGameID = GetGameIndex();
        SetDownLoadBarPos();
    }
    public void SetDownEnd()
    {
        mTex.enabled = false;
        mTexTrue.fillAmount = 1;
    }
    /// <summary>
    /// Both known ids use (-195, -90, 0); any other id keeps the default (20000, 0, 0).
    /// </summary>
    void SetDownLoadBarPos()
    {
        Vector3 vPos = new Vector3(20000, 0, 0);
        switch (mGameID)
        {
            case 202:
                vPos = new Vector3(-195, -90, 0);
                break;
            case 203:
                vPos = new Vector3(-195, -90, 0);
                break;
        }
        mDownloadBar.gameObject.transform.localPosition = vPos;
    }
}
