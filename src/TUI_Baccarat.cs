/*
 * Builds the baccarat table screen from three bundles loaded in turn: the Panel_Baccarat panel,
 * the shared Panel_PokerBet chip panel from the lobby bundle, and the Item_Baccarat model that
 * gets the OBaccarat game component. The generic BuildUI takes an rUI_BoardGameData value, and its
 * seat index, table ID and bet limit are copied into OBaccarat. After the depths are set, it waits
 * frame by frame until OBaccarat finishes initializing. It then hides loading, sends the
 * into-scene network message and opens the welcome message. The chip list and poker bet components
 * get this UI as their UI, and the quit and welcome buttons forward to OBaccarat.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using LanmeLor.Memory;

public class TUI_Baccarat : TUI_Base
{
    private GameObject mModel_BCT;
    private GameObject mPanel_BCT;
    private GameObject mPanel_PokerBet;
    private GameObject mBetContainer;

    private OBaccarat mBCT;
    private OUIPokerBet mOUIPokerBet;
    private OUIBetChipList mBetList;
    /// <summary>
    /// Base string ID: the value itself is the welcome text, and String_Num + 1, + 2 and + 3 hold
    /// the banker, player and tie words set in SetWords.
    /// </summary>
    public int String_Num = 50651;


    public TUI_Baccarat(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        this.mModel_BCT = null;
        this.mPanel_BCT = null;
        this.mBCT = null;
        this.mPanel_PokerBet = null;
        this.mBetContainer = null;
        this.mOUIPokerBet = null;
        this.mBetList = null;
    }

    public OBaccarat BCT
    {
        get { return mBCT; }
    }

    public OUIBetChipList BetList
    {
        get { return mBetList; }
    }

    public OUIPokerBet OUIPokerBet
    {
        get { return mOUIPokerBet; }
    }

    public GameObject PokerBet
    {
        get { return mPanel_PokerBet; }
    }

    public GameObject BetContainer
    {
        get { return mBetContainer; }
    }

    public override void CloseUI()
    {
        mModel_BCT = null;
        mPanel_BCT = null;
        mBCT = null;
        mPanel_PokerBet = null;
        mBetContainer = null;
        mOUIPokerBet = null;
        mBetList = null;

        base.CloseUI();
    }

    /// <summary>
    /// vValue must be an rUI_BoardGameData. It is stored as object and cast back each time a field
    /// is read, so a value of any other type fails the cast.
    /// </summary>
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        object zValue = vValue;

        // One TResObject is reused for all three loads, so each result is read from Obj right
        // after its load and before the next load starts.
        TResObject zObject = new TResObject();
        string zPath = string.Empty;
        GameInfo.RoleMgr.GameKind = eGameKind.Baccarat;
        mUIMgr.ShowLoading(mShell, true);

        zPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Baccarat/UIs/Panels/";
        yield return mUIMgr.Mono.StartCoroutine(GameInfo.DataMgr.LoadBundle(zPath, "Panel_Baccarat", zObject, true));
        mPanel_BCT = zObject.Obj as GameObject;

        if (mPanel_BCT != null)
        {
            AddToBone(mPanel_BCT, string.Empty, eBone.Orginal);

            // The container's node name ends with the role's language string, so each language
            // finds its own variant, which is then reset to unit scale.
            mBetContainer = FindChild("Panel_Baccarat/BCTContainer/BetContainer" + GameInfo.RoleMgr.LanguageString);
            mBetContainer.transform.localScale = Vector3.one;

            SetWords();
            Const_Common.SetGameExit(Button_Quit);
        }

        zPath = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return mUIMgr.Mono.StartCoroutine(GameInfo.DataMgr.LoadBundle(zPath, "Panel_PokerBet", zObject, true));
        mPanel_PokerBet = zObject.Obj as GameObject;

        if (mPanel_PokerBet != null)
        {
            AddToBone(mPanel_PokerBet, string.Empty, eBone.Orginal);

            // Offsets the chip panel from where AddToBone placed it.
            mPanel_PokerBet.transform.localPosition = new Vector3(15, 5, 0);    //調整籌碼位置

            // Chip buttons are managed under Container_ChipButton/ButtonContent, with the panel's
            // Item node given as the list's Item.
            mBetList = mPanel_PokerBet.transform.FindChild("Container_ChipButton/ButtonContent").gameObject.AddComponent<OUIBetChipList>();
            mBetList.UI = this;
            mBetList.Item = mPanel_PokerBet.transform.FindChild("Item").gameObject;
            mBetList.GameKind = eGameKind.Baccarat;

            mOUIPokerBet = mPanel_PokerBet.AddComponent<OUIPokerBet>();
            mOUIPokerBet.UI = this;
        }

        zPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Baccarat/UIs/Items/";
        yield return mUIMgr.Mono.StartCoroutine(GameInfo.DataMgr.LoadBundle(zPath, "Item_Baccarat", zObject, true));
        mModel_BCT = zObject.Obj as GameObject;

        //初始化設定
        if (mModel_BCT != null)
        {
            // The model goes under the Common bone, while both panels use Orginal.
            AddToBone(mModel_BCT, string.Empty, eBone.Common);

            mBCT = mModel_BCT.AddComponent<OBaccarat>();
            mBCT.MineSeatIdx = ((rUI_BoardGameData)zValue).SeatIdx;
            mBCT.TableID = ((rUI_BoardGameData)zValue).TableID;
            mBCT.GameKind = eGameKind.Baccarat;
            mBCT.SetBetInfo();
            mBCT.MaxBetMoney = ((rUI_BoardGameData)zValue).LimitMaxBet;

            // Table IDs of 10 or less hide the table number label; a larger ID such as 12 is shown
            // as the text "12".
            if (mBCT.TableID <= 10)
            {
                FindChild("Panel_Baccarat/InfoContainer/Table/TableID").SetActive(false);
            }
            else
            {
                UILabel zText = FindChild("Panel_Baccarat/InfoContainer/Table/TableID").GetComponent<UILabel>();

                if (zText != null)
                {
                    zText.text = mBCT.TableID.ToString();
                }
            }
        }

        SetDepth(mShell);

        while (!mBCT.IsInitFinish)
        {
            yield return new WaitForEndOfFrame();
        }

        mUIMgr.HideLoading(mShell);

        // Runs after loading is hidden and gives the chip panel's Back sub-panel a fixed depth of
        // 5, replacing the depth SetDepth gave it.
        mPanel_PokerBet.transform.FindChild("Container_ChipButton/Back").GetComponent<UIPanel>().depth = 5;
        Send_IntoScene();

        zObject.Dispose();
        zObject = null;

        string zStr = Const_Common.GetDataString(String_Num);
        // Roles at VIP level 0 get data string 40013 appended to the welcome text.
        if (GameInfo.RoleMgr.VIPLevel == 0)
        {
            zStr += Const_Common.GetDataString(40013);
        }
        GameInfo.UIMgr.OpenUI<rUI_WelcomeMsg>(eUI.WelcomeMsg, new rUI_WelcomeMsg(Const_Common.GetDataString(40010), zStr, Button_WelcomeMsg));
    }

    /// <summary>
    /// 設定文字
    /// </summary>
    private void SetWords()
    {
        UILabel zText = null;

        zText = FindChild("Panel_Baccarat/InfoContainer/Table/GameInfo/Banker/Word").GetComponent<UILabel>();
        zText.text = Const_Common.GetDataString(String_Num + 1);

        zText = FindChild("Panel_Baccarat/InfoContainer/Table/GameInfo/Player/Word").GetComponent<UILabel>();
        zText.text = Const_Common.GetDataString(String_Num + 2);

        zText = FindChild("Panel_Baccarat/InfoContainer/Table/GameInfo/Tie/Word").GetComponent<UILabel>();
        zText.text = Const_Common.GetDataString(String_Num + 3);
    }

    /// <summary>
    /// 進入遊戲事件訊息
    /// </summary>
    public void Send_IntoScene()
    {
        // Nothing is sent unless the role is logged in.
        if (!GameInfo.RoleMgr.IsLogin)
        {
            return;
        }

        // The payload is the seat index followed by the table ID, each written as a single byte,
        // and it is sent with the codes 19 and 10.
        LanmeLor.Memory.ByteArrayBuffer zBufferW = new LanmeLor.Memory.ByteArrayBuffer();
        zBufferW.WriteByte(BCT.MineSeatIdx);
        zBufferW.WriteByte(BCT.TableID);
        GameInfo.NetMgr.SendMessage((byte)19, (byte)10, zBufferW);
    }

    /// <summary>
    /// 開始遊戲
    /// </summary>
    private void Button_WelcomeMsg(object vObject)
    {
        // Asks OBaccarat to change coin with a null argument, then closes the welcome message even
        // when OBaccarat is missing.
        if (mBCT != null)
        {
            mBCT.DoChangeCoin(null);
        }
        GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
    }

    /// <summary>
    /// 離開遊戲
    /// </summary>
    private void Button_Quit(object vObject)
    {
        if (mBCT != null)
        {
            mBCT.DoQuit();
        }
    }
}
