/*
 * Builds a NiuNiu table screen from three loads: the game panel, the shared poker bet panel from
 * the lobby bundle, and the table model with an ONiuNiu component. vValue must be an
 * rUI_BoardGameData. Its seat and table IDs go to the component, and Send_IntoScene later sends
 * them to the server. After the component reports setup finished, loading is hidden, the scene
 * message is sent, and a welcome message opens whose confirm applies the coin setting. The game
 * kind 13 is written to RoleMgr, the bet chip list and the component.
 */
using UnityEngine;
using System.Collections;
using LanmeLor;
using LanmeLor.Memory;

public class TUI_NiuNiu : TUI_Base
{
    /// <summary>
    /// String id of the welcome text.
    /// </summary>
    public int String_Num = 50751;
    private GameObject mModel_Niu;
    private GameObject mPanel_Niu;
    private GameObject mPanel_PokerBet;
    private GameObject mCommandContainer;
    private GameObject mBetContainer;
    private ONiuNiu mNiuNiu;
    private OUIPokerBet mOUIPokerBet;
    private OUIBetChipList mBetList;
    /// <summary>
    /// Seat index from the board data, also copied to the component's MineSeatIdx.
    /// </summary>
    private byte mRealSeatIndex;

    public ONiuNiu NiuNiuBase
    {
        get { return mNiuNiu; }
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

    public GameObject CommandContainer
    {
        get { return mCommandContainer; }
    }

    public GameObject BetContainer
    {
        get { return mBetContainer; }
    }

    public byte RealSeatIndex
    {
        get { return mRealSeatIndex; }
    }

    public TUI_NiuNiu(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
        : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mModel_Niu = null;
        mPanel_Niu = null;
        mPanel_PokerBet = null;
        mCommandContainer = null;
        mBetContainer = null;
        mNiuNiu = null;
        mOUIPokerBet = null;
        mBetList = null;
    }

    public override void CloseUI()
    {
        mModel_Niu = null;
        mPanel_Niu = null;
        mPanel_PokerBet = null;
        mCommandContainer = null;
        mBetContainer = null;
        mNiuNiu = null;
        mOUIPokerBet = null;
        mBetList = null;
        base.CloseUI();
    }

    /// <summary>
    /// One TResObject is reused for all three loads, so each result is read out of it before the
    /// next load starts.
    /// </summary>
    public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
    {
        mShell = vShell;
        object zValue = vValue;
		TResObject vObject = new TResObject();
        string vPath = string.Empty;

        mUIMgr.ShowLoading(mShell, true);

        vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/NiuNiu/UIs/Panels/";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_NiuNiu", vObject, true));
        // Set right after the first load, whether or not the panel came back.
        GameInfo.RoleMgr.GameKind = 13;

        mPanel_Niu = vObject.Obj as GameObject;
        if (mPanel_Niu != null)
        {
            AddToBone(mPanel_Niu, string.Empty, eBone.Orginal);

            mCommandContainer = FindChild("Panel_NiuNiu/Container/CommandContainer");
            // The bet container path carries the language suffix, and its scale is reset to one.
            mBetContainer = FindChild(Const_NiuNiu.BetContainer + GameInfo.RoleMgr.LanguageString);
            mBetContainer.transform.localScale = Vector3.one;
            // Registers Button_Quit as the shared game-exit handler.
            Const_Common.SetGameExit(Button_Quit);
        }
		
        vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_PokerBet", vObject, true));

        mPanel_PokerBet = vObject.Obj as GameObject;
        if (mPanel_PokerBet != null)
        {
            AddToBone(mPanel_PokerBet, string.Empty, eBone.Orginal);

            // The bet panel is shifted by a fixed offset.
            mPanel_PokerBet.transform.localPosition = new Vector3(30f, 5f, 0f);

            // The chip list gets its UI back-reference, the template Item object and the game kind
            // before use.
            mBetList = mPanel_PokerBet.transform.FindChild("Container_ChipButton/ButtonContent").gameObject.AddComponent<OUIBetChipList>();
            mBetList.UI = this;
            mBetList.Item = mPanel_PokerBet.transform.FindChild("Item").gameObject;
            mBetList.GameKind = 13;

            mOUIPokerBet = mPanel_PokerBet.AddComponent<OUIPokerBet>();
            mOUIPokerBet.UI = this;
        }

        vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/NiuNiu/UIs/Items/";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Item_NiuNiu", vObject, true));

        mModel_Niu = vObject.Obj as GameObject;
        if (mModel_Niu != null)
        {
            AddToBone(mModel_Niu, string.Empty, eBone.Common);
            // The cast payload supplies the seat index, the table ID and the full board info to
            // the component.
            mRealSeatIndex = ((rUI_BoardGameData)zValue).SeatIdx;
            mNiuNiu = mModel_Niu.AddComponent<ONiuNiu>();
            mNiuNiu.MineSeatIdx = mRealSeatIndex;
            mNiuNiu.TableID = ((rUI_BoardGameData)zValue).TableID;
            mNiuNiu.GameKind = 13;
            mNiuNiu.BoardGameInfo = (rUI_BoardGameData)zValue;
            // Called after BoardGameInfo is assigned, so it has the board data available.
            mNiuNiu.SetBetInfo();

            // A table ID of 0 hides the table label. Any other ID is written into it as text.
            if (mNiuNiu.TableID == 0)
            {
                FindChild("Panel_NiuNiu/InfoContainer/Table/TableID").SetActive(false);
            }
            else
            {          
                UILabel vTESTlabel = FindChild("Panel_NiuNiu/InfoContainer/Table/TableID").GetComponent<UILabel>();
                if (vTESTlabel != null)
                {
                    vTESTlabel.text = mNiuNiu.TableID.ToString();
                }
            }
            
        }

        SetDepth(mShell);

        // Waits frame by frame for the component's setup before hiding the loading overlay.
        while (!mNiuNiu.IsInitFinish)
        {
            yield return new WaitForEndOfFrame();
        }
        mUIMgr.HideLoading(mShell);

        Send_IntoScene();
        vObject.Dispose();
        vObject = null;
        //開啟歡迎訊息
        string zString = Const_Common.GetDataString(String_Num);
        // Players at VIP level 0 get an extra string appended to the welcome text.
        if (GameInfo.RoleMgr.VIPLevel == 0)
        {
            zString += Const_Common.GetDataString(40013);
        }
        GameInfo.UIMgr.OpenUI<rUI_WelcomeMsg>(eUI.WelcomeMsg,
                new rUI_WelcomeMsg(Const_Common.GetDataString(40010), zString, Button_WelcomeMsg));
    }

    public void Send_IntoScene()
    {
        if (GameInfo.RoleMgr.IsLogin == false)
        {
            return;
        }

        ByteArrayBuffer loc_Buffer;
        loc_Buffer = new ByteArrayBuffer();
        // Payload is two bytes, table ID then seat index, written in that order.
        loc_Buffer.WriteByte(NiuNiuBase.TableID); //桌號
        loc_Buffer.WriteByte(NiuNiuBase.MineSeatIdx);
        GameInfo.NetMgr.SendMessage((byte)geGameKind_Api_Msg_def.MsgKind, (byte)eNiuNiu.Into_GameScene, loc_Buffer);
    }

    /// <summary>
    /// Confirm handler of the welcome message: it applies the coin setting with a null argument,
    /// then closes the message.
    /// </summary>
    private void Button_WelcomeMsg(object vObject)
    {
        //設定幣值
        if (NiuNiuBase != null)
        {
            NiuNiuBase.DoChangeCoin(null);
        }
        GameInfo.UIMgr.CloseUI(eUI.WelcomeMsg);
    }

    /// <summary>
    /// Exit handler registered with SetGameExit. It quits through the component when it exists.
    /// </summary>
    private void Button_Quit(object vObject)
    {
        if (mNiuNiu != null)
        {
            mNiuNiu.DoQuit();
        }
    }
}
