/*
 * Builds the in-game Mahjong screen. BuildUI loads the Mahjong panel bundle from the language
 * folder under persistent data and binds the player-0 widgets in the language-specific PlayerInfo
 * branch. It attaches an OMahjong component, which DoInto feeds with the rUI_MahjongData passed
 * in. The loading overlay stays up until OMahjong reports IsInitFinish; then DoChangeCoin runs and
 * chat is hidden. The read-only properties expose the game type, coin values, panels and the
 * OMahjong component to other code.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TUI_Mahjong : TUI_Base
{
    private byte mGameType;
    private int mMaxCoin;
    private int mMinCoin;

    private GameObject mPanel_Mahjong;
    private GameObject mPanel_SelectButton;
    private GameObject mPanel_EatSelect;
    private GameObject mPanel_PairCard;
    private UILabel mLbl_Rate0;
    private UILabel mLbl_Rate1;
    private UISprite mSp_GameType;
    private OMahjong mMahjong;

    public TUI_Mahjong(TUIMgr vUIMgr
        , eUI vUI
        , string vUIName
        , eCamera vCameraKind
        , int vDepth
        , int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_Mahjong = null;
        mMahjong = null;
        mPanel_SelectButton = null;
        mPanel_EatSelect = null;
        mPanel_PairCard = null;
        mLbl_Rate0 = null;
        mLbl_Rate1 = null;
        mSp_GameType = null;
    }

    public OMahjong MahJong
    {
        get
        {
            return mMahjong;
        }

    }

    public byte GameType
    {
        get
        {
            return mGameType;
        }
    }

    public GameObject Panel_SelectButton
    {
        get
        {
            return mPanel_SelectButton;
        }
    }

    public GameObject Panel_EatSelect
    {
        get
        {
            return mPanel_EatSelect;
        }
    }

    public GameObject Panel_PairCard
    {
        get
        {
            return mPanel_PairCard;
        }
    }

    public int MaxCoin
    {
        get
        {
            return mMaxCoin;
        }
    }

    public int MinCoin
    {
        get
        {
            return mMinCoin;
        }
    }

    public override void CloseUI()
    {
        mPanel_Mahjong = null;
        mMahjong = null;
        mPanel_SelectButton = null;
        mPanel_EatSelect = null;
        mPanel_PairCard = null;
        mLbl_Rate0 = null;
        mLbl_Rate1 = null;
        mSp_GameType = null;
        base.CloseUI();
    }

    /// <summary>
    /// vValue must be an rUI_MahjongData. It is held as object and cast back after the panel loads,
    /// so any other type throws at the cast.
    /// </summary>
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        object zValue = vValue;
        TResObject vObject = new TResObject();
        string vPath = string.Empty;

        mUIMgr.ShowLoading(mShell, true);

        vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Mahjong/UIs/Panels/";

        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_Mahjong", vObject));

        GameInfo.RoleMgr.GameKind = 18;

        mPanel_Mahjong = vObject.Obj as GameObject;
        if (mPanel_Mahjong != null)
        {
            //.................... Set child .... 
            AddToBone(mPanel_Mahjong, string.Empty, eBone.Orginal);

            // LanguageString chooses which PlayerInfo branch is bound, so each language needs its
            // own Player0 nodes at these paths.
            mPanel_SelectButton = FindChild("Panel_Mahjong/InfoContainer/PlayerInfo" + GameInfo.RoleMgr.LanguageString + "/Player0/SelectButton");
            mPanel_EatSelect = FindChild("Panel_Mahjong/CardContainer/PlayerInfo" + GameInfo.RoleMgr.LanguageString + "/Player0/EatSelect");
            mPanel_PairCard = FindChild("Panel_Mahjong/CardContainer/PlayerInfo" + GameInfo.RoleMgr.LanguageString + "/Player0/PairCard");

            mLbl_Rate0 = FindChild("Panel_Mahjong/InfoContainer/PlayerInfo" + GameInfo.RoleMgr.LanguageString + "/Player0/Info/Rate0").GetComponent<UILabel>();
            mLbl_Rate1 = FindChild("Panel_Mahjong/InfoContainer/PlayerInfo" + GameInfo.RoleMgr.LanguageString + "/Player0/Info/Rate1").GetComponent<UILabel>();
            mSp_GameType = FindChild("Panel_Mahjong/InfoContainer/PlayerInfo" + GameInfo.RoleMgr.LanguageString + "/Player0/Info/GameType").GetComponent<UISprite>();

            var vData = (rUI_MahjongData)zValue;

            GameInfo.RoleMgr.GameKind = 18;

            mGameType = vData.GameType;

            mMahjong = mPanel_Mahjong.AddComponent<OMahjong>();
            // OMahjong receives the table data here; its IsInitFinish flag is what the wait loop
            // below polls.
            mMahjong.DoInto(vData);

            FindChild("Panel_Mahjong/InfoContainer/TableInfo/TableID").GetComponent<UILabel>().text = "????";
            mLbl_Rate1.text = vData.MinBetCoin.ToString();
            mLbl_Rate0.text = vData.MaxBetCoin.ToString();
            mMaxCoin = vData.MinBetCoin;
            mMinCoin = vData.MaxBetCoin;
            mSp_GameType.spriteName = vData.GameTypeName;


            MoveButton();
        }

        //---- Set depth ....
        SetDepth(mShell);

        // Polled once per frame. If the panel failed to load, mMahjong is null and the wait is
        // skipped.
        while (mMahjong != null && !mMahjong.IsInitFinish)
        {
            yield return new WaitForEndOfFrame();
        }

        mUIMgr.HideLoading(mShell);
        //---- 清除重要變數 ....
        vObject.Dispose();
        vObject = null;

        if (mMahjong != null)
        {
            mMahjong.DoChangeCoin();
        }
        if (GameInfo.ChatMgr != null)
        {
            GameInfo.ChatMgr.Chat.HideChat();
        }
    }

    /// <summary>
    /// Moves the panel rather than deactivating it: true puts it at (0, -65), false at x 2000, away
    /// from the shown spot.
    /// </summary>
    public void SetSelectButton(bool vBool)
    {
        if (vBool)
        {
            mPanel_SelectButton.transform.localPosition = new Vector3(0, -65, 0);
        }
        else
        {
            mPanel_SelectButton.transform.localPosition = new Vector3(2000, 0, 0);
        }
    }

    /// <summary>
    /// Refreshes coins through OMahjong when it exists, then closes the WelcomeMsg UI.
    /// </summary>
    private void Button_WelcomeMsg(object vObject)
    {
        if (mMahjong != null)
        {
            mMahjong.DoChangeCoin();
        }
        GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
    }

    /// <summary>
    /// Places CallMan and Exit side by side, 65 units either side of the centre at y -240.
    /// </summary>
    private void MoveButton()
    {
        FindChild("Panel_Mahjong/InfoContainer/StageKind/Button_CallMan").transform.localPosition =
            new Vector3(-65, -240, 0);
        FindChild("Panel_Mahjong/InfoContainer/StageKind/Button_Exit").transform.localPosition =
            new Vector3(65,-240, 0);
    }
}
