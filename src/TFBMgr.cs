/*
 * Wraps the Facebook Unity SDK and registers itself as the shared GameInfo.FBMgr, starting SDK
 * initialization as soon as it is constructed. Login either requests read permissions from the SDK
 * or, if a session already exists, passes the stored UserID and Token to the role manager as
 * account and password and opens a Facebook-type network connection. Nothing in this class assigns
 * UserID or Token, so callers must set them before that path runs.
 */
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;

public class TFBMgr
{
    #region MemberVants

    private MonoBehaviour mMono;
    private Texture mProfileIcon;

    private string mUserID;
    private string mToken;
    #endregion

    #region SysFuncs

    public TFBMgr(MonoBehaviour vMono)
    {
        // A newer instance replaces any earlier one in GameInfo.FBMgr.
        GameInfo.FBMgr = this;
        mMono = vMono;
        Init();
    }

    public bool IsLoggedIn
    {
        get
        {
            return FB.IsLoggedIn;
        }
    }

    public string AppID
    {
        get
        {
            return FB.AppId;
        }
    }

    public string UserID
    {
        get
        {
            return mUserID;
        }
        set
        {
            mUserID = value;
        }
    }

    public string Token
    {
        get
        {
            return mToken;
        }
        set
        {
            mToken = value;
        }
    }
    public void Free()
    {
        GameInfo.FBMgr = null;
        mMono = null;
        mProfileIcon = null;
    }
    #endregion

    #region OwnFuncs

    #region EventFuncs
    public void Init()
    {
        FB.Init(Event_Init);
    }
    public void Login(FacebookDelegate<ILoginResult> callback = null)
    {
        if(FB.IsLoggedIn == false)
        {
            List<string> PermTemp = new List<string>() { "email", "user_friends"};
            // On this path no connection is started here, so the callback must handle the result.
            FB.LogInWithReadPermissions(PermTemp, callback);
        }else
        {
            GameInfo.RoleMgr.Account = GameInfo.FBMgr.UserID;
            GameInfo.RoleMgr.Password = GameInfo.FBMgr.Token;
            GameInfo.NetMgr.StartConnect(GameInfo.RoleMgr.IP, eLoginType.FACEBOOK);
        }
    }

    public void Logout()
    {
        FB.LogOut();
    }
    #endregion

    #region Event_Defined
    /// <summary>
    /// Left empty, so finishing initialization triggers nothing.
    /// </summary>
    private void Event_Init()
    {

    }
    #endregion

    #endregion
}
