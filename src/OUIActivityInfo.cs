/*
 * A row in the activity panel's list holding one activity's name, time window, game kind, picture
 * name and detail text. Names and details pass through Const_Common.GetDataGameString before they
 * are stored. A click, or Init, moves the info panel, selects the row through
 * UI.ActivityList.SelectIndex, decides whether the enter button shows and what it says, and copies
 * the detail text into the shared text label. The title texture and loading indicator are shared
 * scene objects found by absolute path under "Panel_Activity/Panel_Info". UpdatePic loads a
 * picture into that texture through a coroutine and a callback.
 */
using UnityEngine;

// System
using System;

public class OUIActivityInfo : OUIBaseInfo
{
    private OUILoading   mLoading          = null;
    private UITexture    mTexture          = null;
    private UILabel      mButtonName       = null;
    private GameObject   mMark             = null;
    private GameObject   mBackground1      = null;
    private GameObject   mBackground2      = null;

    private string       mName             = String.Empty;
    /// <summary>
    /// Start and end times are compared with ServerTime.ToOADate(), so they hold OLE Automation
    /// dates counted in days.
    /// </summary>
    private double       mStartTime        = 0;
    private double       mEndTime          = 0;
    private byte         mGameKind         = 0;
    private string       mPicName          = String.Empty;
    private string       mDetail           = String.Empty;

    private bool         mIsSelect         = false;

    //----------------------------------------
    protected override void Awake()
    {
        base.Awake();

        // UI
        mUI = GameInfo.UIMgr.GetUI(eUI.Activity);

        mTexture    = GameObject.Find("Panel_Activity/Panel_Info/Title_Activity").GetComponent<UITexture>();
        mLoading    = GameObject.Find("Panel_Activity/Panel_Info/Loading").gameObject.AddComponent<OUILoading>();
        mButtonName = transform.Find("Text").GetComponent<UILabel>();
        mBackground1 = transform.Find("Background1").gameObject;
        // Background1 is the selected look and starts hidden. Background2 is the unselected look;
        // SetIsSelect toggles the two oppositely.
        mBackground1.SetActive(false);
        mBackground2 = transform.Find("Background2").gameObject;
        mMark       = transform.Find("Mark").gameObject;

        // A Mark that is inactive in the template is dropped to null, so SetIsSelect never shows
        // it. An active one is hidden until the row is selected.
        if (mMark.activeSelf == false)
            mMark = null;
        else
            mMark.SetActive(false);

        // The label starts in the unclicked tab colours, matching the unselected state.
        if (mButtonName != null)
        {
            mButtonName.color        = Const_Common.GetTabColor(eTabButton.UnClick,
                                                                eTabFontKind.FontColor);
            mButtonName.effectColor  = Const_Common.GetTabColor(eTabButton.UnClick,
                                                                eTabFontKind.EffectColor);
        }

        // Button
        mUI.OnUIClick(gameObject, OnSelect_Click, null);
    }

    //----------------------------------------
    public TUI_Activity UI
    {
        get { return GetUI(); }
    }

    //----------------------------------------
    public string Name
    {
        get { return mName; }
        set { SetName(value); }
    }

    public double StartTime
    {
        get { return mStartTime; }
        set { SetStartKind(value); }
    }

    public double EndTime
    {
        get { return mEndTime; }
        set { SetEndTime(value); }
    }

    public byte GameKind
    {
        get { return mGameKind; }
        set { SetGameKind(value); }
    }

    public string PicName
    {
        get { return mPicName; }
        set { SetPicName(value); }
    }

    public string Detail
    {
        get { return mDetail; }
        set { SetDetail(value); }
    }

    public bool IsSelect
    {
        get { return mIsSelect; }
        set { SetIsSelect(value); }
    }

    //----------------------------------------
    private TUI_Activity GetUI()
    {
        return (TUI_Activity)mUI;
    }

    //----------------------------------------
    private void SetName(string vName)
    {
        mName = Const_Common.GetDataGameString(vName);
        mButtonName.text = mName;
    }

    //----------------------------------------
    private void SetStartKind(double vStartTime)
    {
        mStartTime = vStartTime;
    }

    //----------------------------------------
    private void SetEndTime(double vEndTime)
    {
        mEndTime = vEndTime;
    }

    //----------------------------------------
    private void SetGameKind(byte vGameKind)
    {
        mGameKind = vGameKind;
    }

    //----------------------------------------
    private void SetPicName(string vPicName)
    {
        mPicName = vPicName;
    }

    // 更新
    public void UpdatePic(string vPicName)
    {
        // Nothing loads when the shared texture was not found.
        if (mTexture != null)
            LoadIcon(vPicName, SetIcon);
    }

    //----------------------------------------
    private void SetDetail(string vDetail)
    {
        mDetail = Const_Common.GetDataGameString(vDetail);
    }

    //----------------------------------------
    private void SetIcon(Texture vTex)
    {
        // Used as the LoadIcon callback: it shows the loaded texture and turns the loading
        // indicator off.
        if (mTexture != null)
            mTexture.mainTexture = vTex;

        mLoading.IsLoading = false;
    }

    /// <summary>
    /// When true, only the enter button is shown, because CheckEnterButoon has already set the clip
    /// region. When false, the button is hidden and the comment panel is clipped taller: a height
    /// of 310 centred at -45, instead of 240 centred at -10.
    /// </summary>
    private void SetUI(bool vBool)
    {
        if (vBool)
        {
            UI.BTN_Enter.SetActive(true);
        }
        else
        {
            UI.Panel_Comment.baseClipRegion = new Vector4(0, -45f, 470f, 310f);
            UI.BTN_Enter.SetActive(false);
        }
    }

    //----------------------------------------
    private void LoadIcon(string vName, EVT_SetTex1 vCallback)
    {
        // The old picture is cleared first. An empty or null name therefore leaves the texture
        // blank and does not touch the loading indicator.
        mTexture.mainTexture = null;

        if ((vName == null) || (vName == string.Empty))
            return;

        mLoading.IsLoading = true;
        // Pictures are read from persistentDataPath + "/Resources/" + LangPath + "Lobby/Mats/",
        // together with the "Mat_Activity" name and the picture name.
        string dPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Mats/";

        // The loading indicator is already on at this point, and no load starts while this row's
        // object is inactive.
        if (gameObject.activeSelf)
            GameInfo.CoroutineMgr.StartCoroutine(LoadTexture(dPath,
                                                             "Mat_Activity",
                                                             vName,
                                                             vCallback), null);
    }

    //----------------------------------------
    private void OnSelect_Click(object sender)
    {
        UI.Panel_Info.transform.localPosition = new Vector3(110, -20, 0);

        // The list's SetSelectIndex unselects the old row, resets the comment scroll view and
        // loads this row's picture.
        UI.ActivityList.SelectIndex = Index;

        // The enter button is only considered for the club game kind; every other game kind hides
        // it.
        if (GameInfo.RoleMgr.GameKind == (int)TypeID_GameKind.ClubKind)
            SetUI(CheckEnterButoon());
        else
            SetUI(false);

        if (UI.Text != null)
            UI.Text.text = mDetail;
    }

    //----------------------------------------
    private bool CheckEnterButoon()
    {
        //檢查時間區段
        DateTime dNow = GameInfo.GameMgr.ServerTime;
        double dNowTick = dNow.ToOADate();

        // The enter label is set before the checks, so it changes even when the button ends up
        // hidden.
        SetButtonName(mGameKind);

        //特殊模式
        if (mGameKind == (byte)TypeID_EventGameKind.None)
            return false;

        //檢查時間區段
        if ((dNowTick >= mStartTime) &&
            (dNowTick < mEndTime))
        {
            // The window includes its start and excludes its end. With a start of 45000.0 and an
            // end of 45007.0, a time of 45006.9 shows the button and 45007.0 does not.
            UI.Panel_Comment.baseClipRegion = new Vector4(0, -10f, 470f, 240f);
            return true;
        }

        return false;
    }

    //----------------------------------------
    private void SetIsSelect(bool vBool)
    {
        // The two backgrounds toggle oppositely, and the mark follows the selection.
        mIsSelect = vBool;
        if (mBackground1 != null)
            mBackground1.SetActive(vBool);

        if (mBackground2 != null)
            mBackground2.SetActive(!vBool);

        if (mMark != null)
            mMark.SetActive(vBool);

        if (mButtonName == null)
            return;

        if (vBool)
        {
            mButtonName.color            = Const_Common.GetTabColor(eTabButton.Click,
                                                                    eTabFontKind.FontColor);
            mButtonName.effectColor      = Const_Common.GetTabColor(eTabButton.Click,
                                                                    eTabFontKind.EffectColor);
        }
        else
        {
            mButtonName.color            = Const_Common.GetTabColor(eTabButton.UnClick,
                                                                    eTabFontKind.FontColor);
            mButtonName.effectColor      = Const_Common.GetTabColor(eTabButton.UnClick,
                                                                    eTabFontKind.EffectColor);
        }
    }

    //----------------------------------------
    private void SetButtonName(int vKind)
    {
        // The enter label's string id is an offset from UI.Activity_Num. The listed game kinds use
        // +1, the player card kinds +2 and the club card kind +3; any other kind leaves the label
        // text as it was.
        switch (vKind)
        {
            //俱樂部遊戲
            //各模式分開      
            case 110:
            case 111:
            case 112:
            case 113:
            case 114:
            case 115:
            case 116:
            case 117:
            case 118:
            case 119:
            case 120:
            case 121:
            //不分模式
            case 10:
            case 11:
            case 12:
            case 13:
            case 14:
            case 15:
            case 18:
            case 20:
            case 201:                
                UI.Tex_Enter.text = Const_Common.GetDataString(UI.Activity_Num + 1);
                break;

            //玩家抽卡
            case (int)TypeID_EventGameKind.UniqueCard:
            case (int)TypeID_EventGameKind.LetterCard:
                UI.Tex_Enter.text = Const_Common.GetDataString(UI.Activity_Num + 2);
                break;

            //俱樂部抽卡
            case (int)TypeID_EventGameKind.ClubCard:
                UI.Tex_Enter.text = Const_Common.GetDataString(UI.Activity_Num + 3);
                break;
        }
    }

    //----------------------------------------
    public void Init()
    {
        // Runs the same path as a click, with no sender.
        OnSelect_Click(null);
    }
}
