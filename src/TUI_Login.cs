/*
 * Runs the login screen: BuildUI loads the Panel_Login prefab, caches its containers, binds the
 * button handlers, fills labels from the data-string table, restores the saved account and server,
 * then plays the logo sound. The Select, Diamond, Create and Role containers act as pages. Each
 * handler parks all four at _ORIGNAL and moves the one to show to _OFFSET. The server picker
 * (mContainer_IP) is shown and hidden with SetActive instead. Each login path (account, Facebook,
 * GameFirst) copies its credentials, server IP and WebIP into GameInfo.RoleMgr, writes Account.txt
 * and calls NetMgr.StartConnect. Rcv_CreatRole and Button_Start then lead to Send_CreateRole.
 * BuildUI must finish first, because the other methods dereference the cached containers without
 * checks.
 */
using Facebook.Unity;
using LanmeLor.Memory;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A login screen built on TUI_Base. Its layout fields hold null from construction until BuildUI
/// resolves them from the loaded prefab.
/// </summary>
public class TUI_Login : TUI_Base
{
    //----------Need Layout-Start----------//
    private GameObject mPanel_Login;
    /// <summary>
    /// Select, Diamond, Create and Role share one paging rule: a handler moves all four to _ORIGNAL
    /// and then moves only the wanted one to _OFFSET, so at most one sits at the panel origin.
    /// </summary>
    private GameObject mContainer_Select;
    private GameObject mContainer_Diamond;
    private GameObject mContainer_Create;
    private GameObject mContainer_Role;
    /// <summary>
    /// The server picker. Reset places it at (0,-40,0) and hides it, and Button_SelectServer
    /// toggles its active state.
    /// </summary>
    private GameObject mContainer_IP;
    /// <summary>
    /// Set by Load_Effect once the language-specific logo bundle has loaded. Reset starts a load
    /// only while this is still null.
    /// </summary>
    private GameObject mEffect_Logo;
    /// <summary>
    /// These four objects exist only when the prefab has a "Person" child. Otherwise they stay
    /// null, and PersonAni checks each one before using it.
    /// </summary>
    private GameObject mObj_Light;
    private GameObject mObj_Person;
    private GameObject mObj_Name;
    private GameObject mObj_Signname;
    /// <summary>
    /// Backs the IP property. Its text is the address of the selected server.
    /// </summary>
    private UIInput mIP;
    /// <summary>
    /// Backs the ServerName property, and sits on the Select page's server button.
    /// </summary>
    private UILabel mServerName;
    /// <summary>
    /// WebIP has no widget of its own. ResetConnectData and ResetServer set it together with IP and
    /// ServerName, and the login handlers copy it into RoleMgr.WebIP.
    /// </summary>
    private string mWebIP;
    /// <summary>
    /// The Recent values record what ResetConnectData was asked for. For an address missing from
    /// the list, RecentIP keeps that address while RecentServerName and RecentWebIP are empty.
    /// </summary>
    private string mRecentIP;
    private string mRecentServerName;
    private string mRecentWebIP;
    /// <summary>
    /// Label on the picker's Button_Recent. It shows the name of the server that ResetConnectData
    /// or ResetServer chose.
    /// </summary>
    private UILabel mRecent_Label;
    /// <summary>
    /// Filled by SetVersion from VersionInfo.
    /// </summary>
    private UILabel mVersion_Label;
    //----------Need Layout-End----------//

    //----------Need ReLoad-Start----------//
    private TAudio mAudClip_Logo;
    /// <summary>
    /// OUILogin component that BuildUI adds under Container_IP/Container1. Its mServerList is the
    /// list that every server lookup in this class reads.
    /// </summary>
    private OUILogin UILogin;
    //----------Need ReLoad-End----------//
    private static Vector3 _OFFSET = new Vector3(0, 0, 0);
    /// <summary>
    /// Parking position for pages not shown, 1150 units along x from the shown position.
    /// </summary>
    private static Vector3 _ORIGNAL = new Vector3(1150, 0, 0);
    private string mFacebookTempCode = string.Empty;
    private float mFacebookConnectT = 5.0f;
    /// <summary>
    /// Base index into the data-string table. SetWords adds small offsets to it, so with 45811 the
    /// account label reads entry 45811 + 7 = 45818.
    /// </summary>
    public int String_Num = 45811;
    //-------------------------------------------------------------------------//
    //-----Constructor-----//
    public TUI_Login(TUIMgr vUIMgr,
                     eUI vUI,
                     string vUIName,
                     eCamera vCameraKind,
                     int vDepth,
                     int vRank) : base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
    {
        //----Initialize-Start----//
        mPanel_Login = null;
        // Only the layout references are reset here. The constructor's parameters go unchanged to
        // TUI_Base.
        mContainer_Select = null;
        mContainer_Diamond = null;
        mContainer_Create = null;
        mContainer_Role = null;
        mContainer_IP = null;
        mEffect_Logo = null;
        mObj_Light = null;
        mObj_Person = null;
        mObj_Name = null;
        mObj_Signname = null;
        mIP = null;
        mServerName = null;
        mVersion_Label = null;
        //----Initialize-End----//
    }
    //----End----//

    //----wstring IP----//
    public string IP
    {
        // Reads the IP input widget, and gives string.Empty while that widget is missing. So
        // before BuildUI, Button_Diamond and Button_Facebook return early.
        get { return GetIP(); }
        // Writes to the widget. The value is dropped while mIP is null.
        set { SetIP(value); }
    }
    //----wstring ServerName----//
    public string ServerName
    {
        // Same pattern as IP, backed by the mServerName label.
        get { return GetServerName(); }
        set { SetServerName(value); }
    }
    //----wstring WebIP----//
    public string WebIP
    {
        get { return mWebIP; }
        set { mWebIP = value; }
    }
    //----wstring RecentIP----//
    public string RecentIP
    {
        get { return mRecentIP; }
        set { mRecentIP = value; }
    }
    //----wstring RecentServerName----//
    public string RecentServerName
    {
        get { return mRecentServerName; }
        set { mRecentServerName = value; }
    }
    //----wstring RecentWebIP----//
    public string RecentWebIP
    {
        get { return mRecentWebIP; }
        set { mRecentWebIP = value; }
    }
    //----Container_IP----//
    public GameObject Container_IP
    {
        // Read-only, so other code can reach the picker without replacing it.
        get { return mContainer_IP; }
    }
    //----------End Data----------//

    //-------------------------------------------------------------------------//

    //-----CloseUI-----//
    public override void CloseUI()
    {
        // Drops the cached scene references before TUI_Base closes the UI. Afterwards any method
        // that touches a container needs BuildUI to run again first.
        mPanel_Login = null;
        mContainer_Select = null;
        mContainer_Diamond = null;
        mContainer_Create = null;
        mContainer_Role = null;
        mContainer_IP = null;
        mEffect_Logo = null;
        mObj_Light = null;
        mObj_Person = null;
        mObj_Name = null;
        mObj_Signname = null;
        mIP = null;
        mServerName = null;
        mVersion_Label = null;
        base.CloseUI();
    }
    //----End----//
    //-----Create UI-----//
    public override IEnumerator BuildUI(TShell vShell)
    {
        // A coroutine: each yield below waits for an asset load before the next step reads its
        // result.
        mShell = vShell;

        // One TResObject is reused for the prefab load and the audio load, and is disposed at the
        // end of BuildUI.
        TResObject vObject = new TResObject();
        string vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
        //-----Load Prefab-----//
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_Login", vObject), null);
        mPanel_Login = vObject.Obj as GameObject;
        // When the prefab fails to load, all layout work is skipped. The common steps below
        // (depth, hiding the loading screen, shell position, Firebase, closing the HTTP UI) still
        // run.
        if (mPanel_Login != null)
        {
            AddToBone(mPanel_Login, string.Empty, eBone.Orginal);

            //----Container-Start----//
            mContainer_Select = mPanel_Login.transform.Find("Container_Select").gameObject;
            mContainer_Diamond = mPanel_Login.transform.Find("Container_Diamond").gameObject;
            mContainer_Create = mPanel_Login.transform.Find("Container_Create").gameObject;
            mContainer_Role = mPanel_Login.transform.Find("Container_Role").gameObject;
            mContainer_IP = mPanel_Login.transform.Find("Container_IP").gameObject;
            // The IP input lives in Container0/Item_IP, which Button_SelectServer hides whenever
            // it opens the picker. The value stays readable through IP.
            mIP = mContainer_IP.transform.Find("Container0/Item_IP/Input").GetComponent<UIInput>();
            mServerName = mContainer_Select.transform.Find("Container/Button_SelectServer/Name").GetComponent<UILabel>();
            // The Person group is optional. Its parts start hidden so that an intro such as
            // PersonAni can reveal them.
            if (mPanel_Login.transform.Find("Person") != null)
            {
                mObj_Light = mPanel_Login.transform.Find("Person/Light").gameObject;
                mObj_Light.SetActive(false);
                mObj_Person = mPanel_Login.transform.Find("Person/Person").gameObject;
                mObj_Person.SetActive(false);
                mObj_Name = mPanel_Login.transform.Find("Person/Name").gameObject;
                mObj_Name.SetActive(false);
                mObj_Signname = mPanel_Login.transform.Find("Person/Signname").gameObject;
                mObj_Signname.SetActive(false);
            }
            mRecent_Label = mContainer_IP.transform.Find("Button_Recent/Label").GetComponent<UILabel>();
            mVersion_Label = mPanel_Login.transform.Find("Version/Label").GetComponent<UILabel>();
            //----Container-End----//

            //----Add Component-Start----//
            UILogin = FindChild("Panel_Login/Container_IP/Container1").AddComponent<OUILogin>();
            //----Add Component-End----//

            //----Find UIEventListener-Start----//
            OnUIClick("Panel_Login/Container_Select/Container/Button_Diamond"    , Button_Diamond    );
            OnUIClick("Panel_Login/Container_Select/Container/Button_Facebook"   , Button_Facebook   );
            OnUIClick("Panel_Login/Container_Select/Container/Button_SelectServer"    , Button_SelectServer    );
            OnUIClick("Panel_Login/Container_Diamond/Container/Button_Login"     , Button_Login      );
            OnUIClick("Panel_Login/Container_Diamond/Container/Button_Back"      , Button_BackToSelect);
            OnUIClick("Panel_Login/Container_Create/Container/Button_Login"      , Button_LoginNCreate);
            OnUIClick("Panel_Login/Container_Create/Container/Button_Back"       , Button_BackToDiamond);
            OnUIClick("Panel_Login/Container_Role/Container/Button_Rand"         , Button_Rand);
            OnUIClick("Panel_Login/Container_Role/Container/Button_Start"        , Button_Start);
            OnUIClick("Panel_Login/Reset/Button_Reset"        , Button_Reset);
            //----Find UIEventListener-End----//

            //----Special-Start----//
            SetWords();
            Load_Account();
            Reset();
            SetVersion();
            // Reuses vObject for the logo sound. The clip plays only when the load reports no
            // error.
            vPath = Const_Common.GetLobbyBundle(eBundleKind.Audio);
            yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadAudio(vPath, "Aud_Logo2","Logo2", vObject), null);
            if (!vObject.IsErr)
            {
                // The audio source is attached to the panel and set to play once, right now,
                // rather than on awake.
                mAudClip_Logo = GameInfo.AudioMgr.Add(mPanel_Login, eAudio.Sound);
                mAudClip_Logo.clip = vObject.Obj as AudioClip;
                mAudClip_Logo.loop = false;
                mAudClip_Logo.playOnAwake = false;
                mAudClip_Logo.Play();
            }
            //----Special-End----//
        }

        //----Common-Start----//
        SetDepth(mShell);
        mUIMgr.HideLoading(mShell);
        mShell.Transform.localPosition = new Vector3(0, 0, -300);
        vObject.Dispose();
        vObject = null;
        //----Common-End----//

        //----Firebase----//
        GCMMgr.FCM.InitializeFirebase();

        //----Initial----//
        GameInfo.UIMgr.CloseUI(eUI.HTTP);

        // The Reset group starts hidden. ResetButton and Button_Reset_Confirm later move its label
        // along x.
        GameObject Go = FindChild("Panel_Login/Reset");
        if (Go != null)
        {
            Go.SetActive(false);
        }
    }
    //----End----//
    //-----Set Words-----//
    private void SetWords()
    {
        // Each label gets its text from the data-string table, then MakePixelPerfect resizes the
        // widget to fit that text.
        UILabel vLabel = null;
        vLabel = mContainer_Select.transform.FindChild("Container/Button_SelectServer/Select").GetComponent<UILabel>();
        vLabel.text = Const_Common.GetDataString(String_Num + 2);
        vLabel.MakePixelPerfect();

        // The Diamond and Create pages use the same offsets for account and password. The Create
        // page's confirm field reuses the password entry, +8.
        vLabel = mContainer_Diamond.transform.FindChild("Container/Item_Account/Input/Label").GetComponent<UILabel>();
        vLabel.text = Const_Common.GetDataString(String_Num + 7);
        vLabel.MakePixelPerfect();
        vLabel = mContainer_Diamond.transform.FindChild("Container/Item_Password/Input/Label").GetComponent<UILabel>();
        vLabel.text = Const_Common.GetDataString(String_Num + 8);
        vLabel.MakePixelPerfect();
        vLabel = mContainer_Create.transform.FindChild("Container/Item_Account/Input/Label").GetComponent<UILabel>();
        vLabel.text = Const_Common.GetDataString(String_Num + 7);
        vLabel.MakePixelPerfect();
        vLabel = mContainer_Create.transform.FindChild("Container/Item_Password/Input/Label").GetComponent<UILabel>();
        vLabel.text = Const_Common.GetDataString(String_Num + 8);
        vLabel.MakePixelPerfect();
        vLabel = mContainer_Create.transform.FindChild("Container/Item_Confirm/Input/Label").GetComponent<UILabel>();
        vLabel.text = Const_Common.GetDataString(String_Num + 8);
        vLabel.MakePixelPerfect();
        vLabel = mContainer_Role.transform.FindChild("Container/Item_Name/Input/Label").GetComponent<UILabel>();
        vLabel.text = Const_Common.GetDataString(String_Num + 10);
        vLabel.MakePixelPerfect();
        vLabel = mContainer_IP.transform.FindChild("Container0/Item_IP/Button_InPut/Label").GetComponent<UILabel>();
        // This label uses a fixed index instead of an offset from String_Num.
        vLabel.text = Const_Common.GetDataString(40001);
        vLabel.MakePixelPerfect();
        vLabel = mContainer_IP.transform.FindChild("Container0/Label_Recent").GetComponent<UILabel>();
        vLabel.text = Const_Common.GetDataString(String_Num + 11);
        vLabel.MakePixelPerfect();
        vLabel = mContainer_IP.transform.FindChild("Container0/Label_List").GetComponent<UILabel>();
        vLabel.text = Const_Common.GetDataString(String_Num + 12);
        vLabel.MakePixelPerfect();
        // The Reset labels are found from mPanel_Login, because they sit outside the four page
        // containers.
        vLabel = mPanel_Login.transform.Find("Reset/Button_Reset/Label").GetComponent<UILabel>();
        vLabel.text = Const_Common.GetDataString(String_Num + 13);
        vLabel.MakePixelPerfect();
        vLabel = mPanel_Login.transform.Find("Reset/Label_Reset").GetComponent<UILabel>();
        vLabel.text = Const_Common.GetDataString(String_Num + 14);
        vLabel.MakePixelPerfect();

        // Dont Use GameFirst
        mContainer_Select.transform.Find("Container/Button_GameFirst").gameObject.SetActive(false);
    }
    //----End----//


    //-----Every Frame-----//
    public override void Update()
    {
        // No per-frame work beyond what TUI_Base does.
        base.Update();
    }
    //----End----//
    //-----Reset-----//
    public void Reset()
    {
        // A default server is chosen only when none is set. With an empty IP, ResetConnectData
        // hands off to ResetServer, which waits for the server list.
        if (IP == string.Empty)
        {
            ResetConnectData(IP);
        }
        // Parks every page, then shows Select. The later assignment wins for mContainer_Select.
        mContainer_Select.transform.localPosition = _ORIGNAL;
        mContainer_Diamond.transform.localPosition = _ORIGNAL;
        mContainer_Create.transform.localPosition = _ORIGNAL;
        mContainer_Role.transform.localPosition = _ORIGNAL;
        mContainer_IP.transform.localPosition = new Vector3(0, -40, 0);

        mContainer_Select.transform.localPosition = _OFFSET;

        // 有特效就不在重新load了
        if (mEffect_Logo == null)
        {
            // The effect name is "Effect_Logo" followed by RoleMgr.LanguageString. Load_Effect
            // runs as its own coroutine, so Reset returns before the effect appears.
            GameInfo.CoroutineMgr.StartCoroutine(Load_Effect("Effect_Logo" + GameInfo.RoleMgr.LanguageString, 9999.0f));
        }
        // The picker is hidden whenever Reset runs, including from Button_BackToSelect and a
        // cancelled Facebook login.
        mContainer_IP.SetActive(false);
    }
    //----End----//
    public void ResetCreate()
    {
        // Parks all pages and shows only the Role page.
        mContainer_Select.transform.localPosition = _ORIGNAL;
        mContainer_Diamond.transform.localPosition = _ORIGNAL;
        mContainer_Create.transform.localPosition = _ORIGNAL;
        mContainer_Role.transform.localPosition = _ORIGNAL;
        mContainer_Role.transform.localPosition = _OFFSET;
    }
    //-----ResetConnectData-----//
    public void ResetConnectData(string vIPAddress)
    {
        // An empty address means nothing was saved. ResetServer then fills the selection from the
        // list once it exists.
        if(vIPAddress == string.Empty)
        {
            GameInfo.CoroutineMgr.StartCoroutine(ResetServer());
            return;
        }

        // Two separate scans of the same list. With duplicate ServerIP entries, both take the
        // first match.
        string vServerName = GetServerNameByIP(vIPAddress);
        string vWebIP = GetWebIPByIP(vIPAddress);
        // An address not in the list falls back to the list's last entry. For example, with three
        // entries it uses entry 2. This relies on the list holding at least one entry.
        if(vServerName == string.Empty)
        {
            rServerIPList vData = UILogin.mServerList[UILogin.mServerList.Count - 1];
            IP = vData.ServerIP;
            ServerName = vData.Name;
            WebIP = vData.WebIP;
            mRecent_Label.text = ServerName;
        }
        else
        {
            IP = vIPAddress;
            ServerName = vServerName;
            WebIP = vWebIP;
            mRecent_Label.text = vServerName;
        }
        // The Recent values keep the requested address even when the fallback was used, so
        // RecentServerName and RecentWebIP can be empty while ServerName is set.
        RecentIP = vIPAddress;
        RecentServerName = vServerName;
        RecentWebIP = vWebIP;
    }
    //----End----//

    //-----GetServerNameByIP-----//
    private string GetServerNameByIP(string vIPAddress)
    {
        // Linear scan by exact ServerIP match. Returns string.Empty when nothing matches, which
        // ResetConnectData treats as "unknown address".
        for(int i = 0; i < UILogin.mServerList.Count; i++)
        {
            rServerIPList vData = UILogin.mServerList[i];
            if(vData.ServerIP == vIPAddress)
            {
                return vData.Name;
            }
        }
        return string.Empty;
    }
    //----End----//
    //-----GetWebIPByIP-----//
    private string GetWebIPByIP(string vIPAddress)
    {
        for (int i = 0; i < UILogin.mServerList.Count; i++)
        {
            rServerIPList vData = UILogin.mServerList[i];
            if (vData.ServerIP == vIPAddress)
            {
                return vData.WebIP;
            }
        }
        return string.Empty;
    }
    //----End----//

    //-----ResetServer-----//
    private IEnumerator ResetServer()
    {
        // Checks again at each end of frame until OUILogin has created its list. After that it
        // takes the last entry.
        while(UILogin.mServerList == null)
        {
            yield return new WaitForEndOfFrame();
        }

        rServerIPList vData = UILogin.mServerList[UILogin.mServerList.Count - 1];
        IP = vData.ServerIP;
        ServerName = vData.Name;
        WebIP = vData.WebIP;
        mRecent_Label.text = vData.Name;
        // Unlike ResetConnectData, this path sets the Recent values to the same entry as the
        // current selection.
        RecentIP = vData.ServerIP;
        RecentServerName = vData.Name;
        RecentWebIP = vData.WebIP;
        yield break;
    }
    //----End----//
    //-----Check-----//
    private bool CheckAccount(string vAcc, string vPwd)
    {
        // The account page accepts any pair where neither value equals string.Empty. No other
        // format check happens here.
        if (vAcc == string.Empty)
        {
            return false;
        }

        if (vPwd == string.Empty)
        {
            return false;
        }
        return true;
    }
    //----End----//
    //-----Check-----//
    private bool CheckAccount2(string vAcc, string vPwd)
    {
        if (vAcc == vPwd)
        {
            return false;
        }

        if (vAcc.ToLower() == vPwd.ToLower())
        {
            return false;
        }
        return true;
    }
    //----End----//
    //-----Check-----//
    private bool CheckAccount(string vAcc, string vPwd, string zPwd)
    {
        // Used for account creation. It adds an ordinal, case-sensitive match between password and
        // confirmation, so "Abc" and "abc" are rejected.
        if (vAcc == string.Empty)
        {
            return false;
        }

        if (vPwd == string.Empty)
        {
            return false;
        }

        if (vPwd != zPwd)
        {
            return false;
        }
        return true;
    }
    //----End----//
    //-----Check-----//
    private bool CheckName(string vName)
    {
        // Rejects null or empty names and any name whose Tools.GetStringLength exceeds 14. A
        // length of 14 passes and 15 fails.
        if (vName == null)
        {
            return false;
        }

        if (vName == string.Empty)
        {
            return false;
        }

        int vLength = Tools.GetStringLength(vName);
        if (vLength > 14)
        {
            return false;
        }
        return true;
    }
    //----End----//
    //-----GetIP-----//
    private string GetIP()
    {
        // Falls back to string.Empty rather than null, so callers compare against string.Empty.
        if (mIP != null)
        {
            return mIP.value;
        }
        return string.Empty;
    }
    //----End----//
    //-----SetIP-----//
    private void SetIP(string vIP)
    {
        if (mIP != null)
        {
            mIP.value = vIP;
        }
    }
    //----End----//

    //-----GetName-----//
    private string GetServerName()
    {
        if (mServerName != null)
        {
            return mServerName.text;
        }
        return string.Empty;
    }
    //----End----//
    //-----SetName-----//
    private void SetServerName(string vServerName)
    {
        // Ignored while the label is missing, the same as SetIP.
        if(mServerName != null)
        {
            mServerName.text = vServerName;
        }
    }
    //----End----//
    //-----存檔-----//
    private void Save_Account(string vAcc, string vPwd, string vIP)
    {
        // 將登入資訊寫檔
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Datas/";
        // Load_Account reads this same path and file name, so both must change together. The
        // rLoginInfo is serialized with Tools.SerializeObject and written as UTF-8 bytes.
        string vName = "Account.txt";
        rLoginInfo vLoginInfo = new rLoginInfo(vAcc, vPwd, vIP);
        string vLoginInfoString = Tools.SerializeObject(vLoginInfo);
        Tools.Save(vPath, vName, System.Text.Encoding.UTF8.GetBytes(vLoginInfoString));
    }
    //----End----//
    //-----讀檔-----//
    private void Load_Account()
    {
        // With no saved file, it returns before touching the inputs or the server. Reset then
        // picks the default server.
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Datas/";
        string vName = "Account.txt";
        byte[] vLoginInfo =  Tools.Load(vPath, vName, 0, false);
        if(vLoginInfo == null)
        {
            return;
        }
        string vLoginInfoString = System.Text.Encoding.UTF8.GetString(vLoginInfo);
        // Expects the rLoginInfo layout that Save_Account writes. Facebook and GameFirst logins
        // save empty Account and Password, so only ServerIP is useful then.
        rLoginInfo vLoginInfoStruct = Tools.DeserializeObject<rLoginInfo>(vLoginInfoString);
        // The values are assigned before the validation modes are set on the same inputs.
        mContainer_Diamond.transform.Find("Container/Item_Account/Input").GetComponent<UIInput>().value    = vLoginInfoStruct.Account;
        mContainer_Diamond.transform.Find("Container/Item_Password/Input").GetComponent<UIInput>().value   = vLoginInfoStruct.Password;
        mContainer_Diamond.transform.Find("Container/Item_Account/Input").GetComponent<UIInput>().validation  = UIInput.Validation.LoginName;
        mContainer_Diamond.transform.Find("Container/Item_Password/Input").GetComponent<UIInput>().validation = UIInput.Validation.Alphanumeric;

        // Restores the saved server through the same list lookup and last-entry fallback that
        // Reset uses.
        ResetConnectData(vLoginInfoStruct.ServerIP);
    }
    //----End----//

    private void SetVersion()
    {
        if (mVersion_Label == null)
        {
            return;
        }
        // Joins the bundle version and type, followed by the code in parentheses, after the prefix
        // "Ver ".
        mVersion_Label.text = string.Format("Ver {0}{1}({2})", VersionInfo.BUNDLEVERSION, VersionInfo.BUNDLETYPE, VersionInfo.BUNLELECODE);
    }
    //------------------------------------------------------------------------//
    //-----Login-----//
    public IEnumerator Login()
    {
        // Exit transition: fades the background to alpha 0 over 1 second, hides the logo effect
        // and person parts, waits 1.5 seconds, then closes this UI through mUIMgr.
        Debug.Log("-----Login Enter-----");
        GameObject vBackground = mPanel_Login.transform.Find("Background/Texture").gameObject;
        // Looks up the logo by the same language-suffixed name that Reset passes to Load_Effect.
        GameObject vLogo = mPanel_Login.transform.Find("Effect_Logo" + GameInfo.RoleMgr.LanguageString).gameObject;

        TweenAlpha.Begin(vBackground, 1.0f, 0.0f);
        vLogo.SetActive(false);
        mObj_Light.SetActive(false);
        mObj_Person.SetActive(false);
        mObj_Name.SetActive(false);
        mObj_Signname.SetActive(false);
        yield return new WaitForSeconds(1.5f);

        mUIMgr.CloseUI(mUI);
        yield break;
    }
    //----End----//

    //------------------------------------------------------------------------//
    //-----按鈕-----//
    private void Button_Diamond(object vObject)
    {
        // The account page opens only once a server address is set.
        if(IP == string.Empty)
        {
            return;
        }
        mContainer_Select.transform.localPosition = _ORIGNAL;
        mContainer_Diamond.transform.localPosition = _ORIGNAL;
        mContainer_Create.transform.localPosition = _ORIGNAL;
        mContainer_Role.transform.localPosition = _ORIGNAL;
        mContainer_Diamond.transform.localPosition = _OFFSET;
    }
    //----End----//
    //-----按鈕-----//
    private void Button_Facebook(object vObject)
    {
        if(IP == string.Empty)
        {
            return;
        }
        // RoleMgr gets the server before FBMgr.Login starts, because FBLogin later connects to
        // RoleMgr.IP. All pages are parked until Event_Login reacts.
        GameInfo.RoleMgr.IP = IP;
        GameInfo.RoleMgr.LoginType  = eLoginType.FACEBOOK;
        GameInfo.RoleMgr.WebIP      = WebIP;
        GameInfo.FBMgr.Login(Event_Login);
        mContainer_Select.transform.localPosition = _ORIGNAL;
        mContainer_Diamond.transform.localPosition = _ORIGNAL;
        mContainer_Create.transform.localPosition = _ORIGNAL;
        mContainer_Role.transform.localPosition = _ORIGNAL;
    }
    //----End----//
    //-----按鈕-----//
    private void Button_GameFirst(object vObject)
    {
    }
    //----End----//
    //-----按鈕-----//
    private void Button_SelectServer(object vObject)
    {
        // Toggles the picker. On opening, the manual IP row is hidden, so only the list and the
        // recent entry are shown.
        if(mContainer_IP.activeSelf)
        {
            mContainer_IP.SetActive(false);
        }
        else
        {
            mContainer_IP.SetActive(true);
            mContainer_IP.transform.Find("Container0/Item_IP").gameObject.SetActive(false);
        }
    }
    //----End----//
    //-----按鈕-----//
    private void Button_Create(object vObject)
    {
        mContainer_Select.transform.localPosition = _ORIGNAL;
        mContainer_Diamond.transform.localPosition = _ORIGNAL;
        mContainer_Create.transform.localPosition = _ORIGNAL;
        mContainer_Role.transform.localPosition = _ORIGNAL;
        mContainer_Create.transform.localPosition = _OFFSET;
    }
    //----End----//
    //-----按鈕-----//
    private void Button_Login(object vObject)
    {
        // Reads the account and password from the Diamond page, and shows a data-string message if
        // CheckAccount rejects them.
        UIInput  vInput1 = mContainer_Diamond.transform.Find("Container/Item_Account/Input").GetComponent<UIInput>();
        UIInput vInput2 = mContainer_Diamond.transform.Find("Container/Item_Password/Input").GetComponent<UIInput>();
        string vAcc = vInput1.value;
        string vPwd = vInput2.value;
        if(!CheckAccount(vAcc, vPwd))
        {
            mUIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60279), null));
            return;
        }

        GameInfo.RoleMgr.IP = IP;
        GameInfo.RoleMgr.Account = vAcc;
        GameInfo.RoleMgr.Password = vPwd;
        GameInfo.RoleMgr.WebIP = WebIP;
        GameInfo.RoleMgr.LoginType = eLoginType.COMMON;
        // Saves the credentials before the connection starts, so the next BuildUI restores them
        // even if the connection fails.
        Save_Account(GameInfo.RoleMgr.Account, GameInfo.RoleMgr.Password, GameInfo.RoleMgr.IP);
        GameInfo.NetMgr.StartConnect(GameInfo.RoleMgr.IP, eLoginType.COMMON);
        mContainer_Select.transform.localPosition = _ORIGNAL;
        mContainer_Diamond.transform.localPosition = _ORIGNAL;
        mContainer_Create.transform.localPosition = _ORIGNAL;
        mContainer_Role.transform.localPosition = _ORIGNAL;
        // Parks every page and hides the Reset group while the connection is in progress.
        GameObject reset = FindChild("Panel_Login/Reset");
        if (reset != null)
        {
            reset.SetActive(false);
        }
    }
    //----End----//
    //-----按鈕-----//
    private void Button_BackToSelect(object vObject)
    {
        // Going back runs the full Reset: default server if none is set, Select page shown, picker
        // hidden.
        Reset();
    }
    //----End----//
    //-----按鈕-----//
    private void Button_LoginNCreate(object vObject)
    {
        // Reads the account, password and confirmation from the Create page. On success, RoleMgr
        // gets the account, password and WebIP, and the Role page is shown. Send_CreateRole later
        // reads these values.
        UIInput vInput1 = mContainer_Create.transform.Find("Container/Item_Account/Input").GetComponent<UIInput>();
        UIInput vInput2 = mContainer_Create.transform.Find("Container/Item_Password/Input").GetComponent<UIInput>();
        UIInput vInput3 = mContainer_Create.transform.Find("Container/Item_Confirm/Input").GetComponent<UIInput>();
        string vAcc = vInput1.value;
        string vPwd = vInput2.value;
        string vPw2d = vInput3.value;
        if (!CheckAccount(vAcc, vPwd, vPw2d))
        {
            mUIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(60279), null));
            return;
        }
        GameInfo.RoleMgr.Account = vAcc;
        GameInfo.RoleMgr.Password = vPwd;
        GameInfo.RoleMgr.WebIP = WebIP;
        mContainer_Select.transform.localPosition = _ORIGNAL;
        mContainer_Diamond.transform.localPosition = _ORIGNAL;
        mContainer_Create.transform.localPosition = _ORIGNAL;
        mContainer_Role.transform.localPosition = _ORIGNAL;
        mContainer_Role.transform.localPosition = _OFFSET;
    }
    //----End----//
    //-----按鈕-----//
    private void Button_BackToDiamond(object vObject)
    {
        // Parks every page and shows the Diamond page again.
        mContainer_Select.transform.localPosition = _ORIGNAL;
        mContainer_Diamond.transform.localPosition = _ORIGNAL;
        mContainer_Create.transform.localPosition = _ORIGNAL;
        mContainer_Role.transform.localPosition = _ORIGNAL;
        mContainer_Diamond.transform.localPosition = _OFFSET;
    }
    //----End----//
    //-----按鈕-----//
    private void Button_Rand(object vObject)
    {
        // Fills the name box with a random name. The name is checked only when Button_Start runs.
        string vName = GameInfo.DataMgr.Data_RandomName.GetRandomName();
        mContainer_Role.transform.Find("Container/Item_Name/Input").GetComponent<UIInput>().value = vName;
    }
    //----End----//
    //-----按鈕-----//
    private void Button_Start(object vObject)
    {
        // Validates the typed name with CheckName, sends the create request, then parks every
        // page.
        string vName = mContainer_Role.transform.Find("Container/Item_Name/Input").GetComponent<UIInput>().value;
        if (!CheckName(vName))
        {
            mUIMgr.OpenUI<rUI_Msg>(eUI.Msg, new rUI_Msg(string.Empty, Const_Common.GetDataString(45043), null));
            return;
        }
        Send_CreateRole();
        mContainer_Select.transform.localPosition = _ORIGNAL;
        mContainer_Diamond.transform.localPosition = _ORIGNAL;
        mContainer_Create.transform.localPosition = _ORIGNAL;
        mContainer_Role.transform.localPosition = _ORIGNAL;
    }
    //----End----//
    //-----按鈕-----//
    private void Button_Reset(object vObject)
    {
    }
    private void Button_Reset_Confirm(object vObject)
    {
        // Parks every page and moves the Reset label back to x = 0, undoing ResetButton's 20000.
        // It then closes the HaveBtnMsg UI, sets RoleMgr.ResetData and starts StartResetData.
        mContainer_Select.transform.localPosition = _ORIGNAL;
        mContainer_Diamond.transform.localPosition = _ORIGNAL;
        mContainer_Create.transform.localPosition = _ORIGNAL;
        mContainer_Role.transform.localPosition = _ORIGNAL;

        GameObject Go  = FindChild("Panel_Login/Reset/Label_Reset");
        if (Go != null)
        {
            Vector3 tv = Go.transform.localPosition;
            tv.x = 0;
            Go.transform.localPosition = tv;
        }


        GameInfo.UIMgr.CloseUI(eUI.HaveBtnMsg);
        GameInfo.RoleMgr.ResetData = true;
        GameInfo.CoroutineMgr.StartCoroutine(StartResetData());
    }
    //-----FB登入-----//
    private void Event_Login(ILoginResult vResult)
    {
        // Three outcomes: an error is only logged; a logged-in result passes the user id and token
        // on; any other result is treated as cancelled and runs Reset.
        if (vResult.Error != null)
        {
            GameInfo.DebugMsg("Error Response: " + vResult.Error);
        }
        else if (GameInfo.FBMgr.IsLoggedIn)
        {
            // The token is stored on FBMgr before FBLogin copies it into RoleMgr as the password.
            GameInfo.FBMgr.UserID = vResult.AccessToken.UserId;
            GameInfo.FBMgr.Token = vResult.AccessToken.TokenString;
            FBLogin(GameInfo.FBMgr.UserID, GameInfo.FBMgr.Token);
        }
        else
        {
            Reset();
            GameInfo.DebugMsg("Login cancelled by Player!");
        }
    }
    //----End----//
    //-----FBLogin-----//
    public void FBLogin(string iUid, string iToken)
    {
        // The Facebook user id becomes the account and the token becomes the password. The IP
        // comes from RoleMgr, which Button_Facebook set earlier.
        GameInfo.RoleMgr.Account        = iUid;
        GameInfo.RoleMgr.Password       = iToken;
        GameInfo.RoleMgr.WebIP          = WebIP;
        GameInfo.NetMgr.StartConnect(GameInfo.RoleMgr.IP, eLoginType.FACEBOOK);
        // Only the server IP is saved, so the next launch restores the server but not the Facebook
        // credentials.
        Save_Account(string.Empty, string.Empty, GameInfo.RoleMgr.IP);

        GameInfo.DebugMsg("Login was successful!");
        GameInfo.DebugMsg("Logged in. ID: " + GameInfo.RoleMgr.Account);
    }
    //----End----//
    //-----OtherLogin-----//
    public void GameFirstLogin(string iUid, string iToken)
    {
        // Same flow as FBLogin, but connects with eLoginType.GFIRST.
        GameInfo.RoleMgr.Account = iUid;
        GameInfo.RoleMgr.Password = iToken;
        GameInfo.RoleMgr.WebIP = WebIP;
        GameInfo.NetMgr.StartConnect(GameInfo.RoleMgr.IP, eLoginType.GFIRST);
        Save_Account(string.Empty, string.Empty, GameInfo.RoleMgr.IP);

        GameInfo.DebugMsg("GameFirst Login was successful!");
        GameInfo.DebugMsg("GameFirst Logged in. ID: " + GameInfo.RoleMgr.Account);
    }
    //----End----//
    //-----Rcv_CreatRole-----//
    public void Rcv_CreatRole()
    {
        // For an account login, the Create page is prefilled with the stored account and password.
        // Their colliders are disabled so those fields cannot be clicked, and that page is shown.
        // Every other login type goes straight to the Role page.
        if(GameInfo.RoleMgr.LoginType == eLoginType.COMMON)
        {
            mContainer_Create.transform.Find("Container/Item_Account/Input").GetComponent<UIInput>().value     = GameInfo.RoleMgr.Account;
            mContainer_Create.transform.Find("Container/Item_Password/Input").GetComponent<UIInput>().value    = GameInfo.RoleMgr.Password;
            mContainer_Create.transform.Find("Container/Item_Account/Input").GetComponent<BoxCollider>().enabled   = false;
            mContainer_Create.transform.Find("Container/Item_Password/Input").GetComponent<BoxCollider>().enabled  = false;
            mContainer_Select.transform.localPosition = _ORIGNAL;
            mContainer_Diamond.transform.localPosition = _ORIGNAL;
            mContainer_Create.transform.localPosition = _ORIGNAL;
            mContainer_Role.transform.localPosition = _ORIGNAL;
            mContainer_Create.transform.localPosition = _OFFSET;
        }
        else
        {
            mContainer_Select.transform.localPosition = _ORIGNAL;
            mContainer_Diamond.transform.localPosition = _ORIGNAL;
            mContainer_Create.transform.localPosition = _ORIGNAL;
            mContainer_Role.transform.localPosition = _ORIGNAL;
            mContainer_Role.transform.localPosition = _OFFSET;
        }
    }
    //----End----//
    //-----Send_CreateRole-----//
    private void Send_CreateRole()
    {
        // Saves first: account logins keep their credentials, other types keep only the IP.
        ByteArrayBuffer vBuffer = new ByteArrayBuffer();
        rCreateRole vData;
        vData = new rCreateRole();
        if (GameInfo.RoleMgr.LoginType == eLoginType.COMMON )
        {
            Save_Account(GameInfo.RoleMgr.Account, GameInfo.RoleMgr.Password, GameInfo.RoleMgr.IP);
        }
        else
        {
            Save_Account(string.Empty, string.Empty, GameInfo.RoleMgr.IP);
        }
        // Builds an rCreateRole with the typed name cast to WideChar16, PlayerKind 1 and the
        // RoleMgr password cast to WideChar64. It writes it to the buffer as JSON and sends it
        // with the byte codes 1 and 4.
        vData.Name      = (WideChar16)mContainer_Role.transform.Find("Container/Item_Name/Input").GetComponent<UIInput>().value;
        vData.PlayerKind= 1;
        vData.Passwd    = (WideChar64)GameInfo.RoleMgr.Password;
        vBuffer.WriteJson(vData);

        GameInfo.NetMgr.SendMessage((byte)1, (byte)4, vBuffer);
    }
    //----End----//
    //-----Load_Effect-----//
    private IEnumerator Load_Effect(string vName, float vTime)
    {
        // Loads the effect bundle from the persistent data path under the language folder, then
        // waits for the load before reading vObj.Obj.
        TResObject vObj = new TResObject();
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/UIs/Effects/";
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, vName, vObj, true));
        GameObject vObject = vObj.Obj as GameObject;
        if (vObject != null)
        {
            // Assigning a parent keeps world position, so the loaded local position, rotation and
            // scale are saved here and restored after reparenting under mPanel_Login.
            Vector3 vPosition   = vObject.transform.localPosition;
            Vector3 vRotation   = vObject.transform.localEulerAngles;
            Vector3 vScale      = vObject.transform.localScale;
            vObject.transform.parent        = mPanel_Login.transform;
            vObject.transform.localPosition = vPosition;
            vObject.transform.localEulerAngles = vRotation;
            vObject.transform.localScale    = vScale;
            mEffect_Logo = vObject;
            // Visits only the direct children of the effect. Each ParticleSystem's Renderer gets
            // sortingOrder 2.
            foreach (Transform trans in vObject.transform)
            {
                ParticleSystem[] pss = trans.transform.GetComponents<ParticleSystem>();
                for (int i = 0; i < pss.Length; i++)
                {
                    if (pss[i] != null)
                    {
                        pss[i].gameObject.GetComponent<Renderer>().sortingOrder = 2;
                    }
                }
            }
        }
        // Disposed whether or not an object was found.
        vObj.Dispose();
        vObj = null;
    }
    //----End----//
    private IEnumerator PersonAni()
    {
        // Staged intro. After 2 seconds the light fades in over 0.2 seconds, and the person slides
        // in from 50 units left while going from black to white over 0.5 seconds. Each zero-length
        // Begin sets the start value before the next one animates to the target.
        yield return new WaitForSeconds(2);
        if (mObj_Light != null)
        {
            mObj_Light.SetActive(true);
            TweenAlpha.Begin(mObj_Light, 0.0f, 0.0f);
            TweenAlpha.Begin(mObj_Light, 0.2f, 1.0f);
        }
        if (mObj_Person != null)
        {
            mObj_Person.SetActive(true);
            Vector3 vPosition = mObj_Person.transform.localPosition;
            TweenPosition.Begin(mObj_Person, 0.0f, vPosition - new Vector3(50,0,0));
            TweenPosition.Begin(mObj_Person, 0.5f, vPosition);
            TweenColor.Begin(mObj_Person, 0.0f, Color.black);
            TweenColor.Begin(mObj_Person, 0.5f, Color.white);
        }
        // After a further 0.3 seconds the name slides in from the left and the signature fades in,
        // both over 0.5 seconds.
        yield return new WaitForSeconds(0.3f);
        if (mObj_Name != null)
        {
            mObj_Name.SetActive(true);
            Vector3 vPosition = mObj_Name.transform.localPosition;
            TweenPosition.Begin(mObj_Name, 0.0f, vPosition - new Vector3(50, 0, 0));
            TweenPosition.Begin(mObj_Name, 0.5f, vPosition);
        }
        if (mObj_Signname != null)
        {
            mObj_Signname.SetActive(true);
            TweenAlpha.Begin(mObj_Signname, 0.0f, 0.0f);
            TweenAlpha.Begin(mObj_Signname, 0.5f, 1.0f);
        }
        yield break;
    }
    //-----Start_ResetData-----//
    private IEnumerator StartResetData()
    {
        // Waits until HTTPMgr.Start has finished processing DATA for the current language.
        yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.HTTPMgr.Start(GameInfo.Lang, eResData.DATA));
    }
    //-----End-----//
    public void ResetButton()
    {
        // Moves the Reset label to x = 20000 and parks every page except Select, which goes to
        // _OFFSET and shows again.
        GameObject Go = FindChild("Panel_Login/Reset/Label_Reset");
        if (Go != null)
        {
            Vector3 tv = Go.transform.localPosition;
            tv.x = 20000;
            Go.transform.localPosition = tv;
        }
        mContainer_Select.transform.localPosition = _OFFSET;
        mContainer_Diamond.transform.localPosition = _ORIGNAL;
        mContainer_Create.transform.localPosition = _ORIGNAL;
        mContainer_Role.transform.localPosition = _ORIGNAL;
        mContainer_Diamond.transform.localPosition = _ORIGNAL;
    }

}
