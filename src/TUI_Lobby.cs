/*
 * Opens the lobby. BuildUI resets the game kind to the lobby, loads the info panel with its
 * OUIInfo component, and hides loading. It then starts a series of requests and pop-ups, none of
 * which it waits for: the map, the phone-auth check, news, a store-point offer, OD data and, on
 * mobile, a push token. The Name and Money properties pass through to the private getters and
 * setters below.
 */
using UnityEngine;

public class TUI_Lobby : TUI_Base
{

    private GameObject mPanel_Info;
    private GameObject mPanel_Keep;
    private OUIInfo mInfo;

    public TUI_Lobby(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank) : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        mPanel_Info = null;
        mInfo = null;
        mPanel_Keep = null;
    }

    public string Name
    {
        get { return GetName(); }
        set { SetName(value); }
    }

    public int Money
    {
        get { return GetMoney(); }
        set { SetMoney(value); }
    }

    public OUIInfo Info
    {
        get { return mInfo; }
    }

    public override void CloseUI()
    {
        mPanel_Info = null;
        mInfo = null;
        mPanel_Keep = null;
        base.CloseUI();
    }

    public override System.Collections.IEnumerator BuildUI(TShell vShell)
    {
        mShell = vShell;
        // When the Login UI is still registered, ShowLoading gets false, otherwise true.
        TUI_Login vUI = (TUI_Login)mUIMgr.GetUI(eUI.Login);
        if (vUI != null)
        {
            mUIMgr.ShowLoading(mShell, false);
        }
        else
        {
            mUIMgr.ShowLoading(mShell, true);
        }

        TResObject vObject = new TResObject();

        // Slot screens set GameKind to their own GameType, so entering the lobby puts it back to 1
        // before anything loads.
        GameInfo.RoleMgr.GameKind = (byte)1;

        string vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_Info", vObject));
        mPanel_Info = vObject.Obj as GameObject;
        if (mPanel_Info != null)
        {
            AddToBone(mPanel_Info, string.Empty, eBone.Orginal);
            mInfo = mPanel_Info.AddComponent<OUIInfo>();
            mInfo.UI = this;
        }

        SetDepth(mShell);
        mUIMgr.HideLoading(mShell);

        vObject.Dispose();
        vObject = null;

        // Everything from here runs after loading is hidden. The phone-auth and token coroutines
        // are started but not waited for.
        Send_Map();
        if (GameInfo.ClientSW.IOSCheck == false)
        {
            // Skipped when IOSCheck is set, and in that case the first-login flag stays as it is.
            CheckFirstLogin();
        }
        GameInfo.CoroutineMgr.StartCoroutine(GameInfo.RoleMgr.GetPhoneAuth());

        OpenNews();
        OpenStorePoint();

        // Requests OD data entry 35 from the server.
        GameInfo.ProtocolMgr.Send_Get_OD_Data(35);

        // The push token is requested only on Android and iPhone players, using the role's
        // PlayerID.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            GameInfo.CoroutineMgr.StartCoroutine(GCMMgr.Request_Token(GameInfo.RoleMgr.PlayerID));
        }
    }

    #region 外部設定相關

    private void SetName(string vName)
    {
        //OO Unitiy已移除
    }

    private void SetMoney(int vMoney)
    {
        //OO Unitiy已移除
    }

    private void SetDiamond(int vDiamond)
    {
        //OO Unitiy已移除
    }

    #endregion

    #region 外部取得相關

    private string GetName()
    {
        //OO Unitiy已移除
        string zValue = string.Empty;
        return zValue;
    }

    private int GetMoney()
    {
        //OO Unitiy已移除
        int zValue = 0;
        return zValue;
    }

    private int GetDiamond()
    {
        //OO Unitiy已移除
        int zValue = 0;
        return zValue;
    }

    #endregion

    private void Send_Map()
    {
        LanmeLor.Memory.ByteArrayBuffer zByteArrayBuffer = new LanmeLor.Memory.ByteArrayBuffer();
        // Map request with an empty payload, so only the module and command bytes are sent.
        GameInfo.NetMgr.SendMessage((byte)eGameMoudle.GameMain, (byte)eGameMain.GetMap, zByteArrayBuffer);
    }

    private void CheckFirstLogin()
    {
        // Only clears the first-login flag. The null check covers a missing RoleMgr.
        if(GameInfo.RoleMgr != null && GameInfo.RoleMgr.IsFirstLogin == true) 
        {
            GameInfo.RoleMgr.IsFirstLogin = false;
        }
    }

    private void OpenNews()
    {   
        GameInfo.UIMgr.OpenUI(eUI.News);  //開啟公告
    }

     //-- 2015/12/18 依照指定時間顯示優惠儲值
    private void OpenStorePoint()
    {
        // Both checks must pass before the store-point offer is opened, with argument 1.
        if (GameInfo.GameMgr.CheckStorePoint() == false) { return; }
        if (GameInfo.GameMgr.CheckClientStorePoint() == false) { return; }
        GameInfo.GameMgr.OpenStorePoint(1);
    }

    //-- 手機驗證
    private void OpenAuthPhone()
    {
        if (GameInfo.RoleMgr != null)
        {
            // The phone prompt appears only when asking is flagged, the role's LV is exactly 6,
            // and the phone is not yet authenticated.
            if (GameInfo.RoleMgr.IsAskPhoneAuth == true && GameInfo.RoleMgr.LV == 6 && !Const_Common.CheckIsPhoneAuth())
            {
                Const_Common.AskPhoneAuth();
            }
            // The flag is cleared whether or not the prompt was shown, so it is asked at most once
            // per time the flag is set.
            GameInfo.RoleMgr.IsAskPhoneAuth = false;
        }
    }
}
