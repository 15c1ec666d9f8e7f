/*
 * Holds value types used by the UI and network code, plus the code that gets a Firebase Cloud
 * Messaging token and reports it to the game's web server. rUI_Verification bundles a message, fee
 * texts and three click callbacks. The WideChar structs wrap a char array that converts implicitly
 * to and from string and compares by its text. FCM_Struct and GCMMgr share one piece of state,
 * GameInfo.RoleMgr.RegistrationId, which the token callbacks write and Request_Token reads.
 * Request_Token first fetches a token through GetToken when that value is empty, then sends it
 * with a salted MD5 hash over HTTP.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Newtonsoft.Json.Linq;
using Firebase.Messaging;

//=====================================================
//UI結構
//=====================================================
public struct rUI_Verification
{
    public string Text;
    /// <summary>
    /// The callbacks are stored as given. A default-constructed struct leaves all three null, and
    /// nothing here checks them.
    /// </summary>
    public OnUIClickEvent BTN_Transfer;
    public OnUIClickEvent BTN_Cancel;
    public OnUIClickEvent BTN_Close;
    public string Txt_Fee;
    public string Txt_FeeNum;
    
    /// <summary>
    /// Arguments map one-to-one onto fields: the text, then the transfer, cancel and close
    /// callbacks, then the two fee strings.
    /// </summary>
    public rUI_Verification (string vText, OnUIClickEvent vBTN_Transfer, OnUIClickEvent vBTN_Cancel, OnUIClickEvent vBTN_Close, string vTxt_Fee, string vTxt_FeeNum)
    {
        Text = vText;
        BTN_Transfer = vBTN_Transfer;
        BTN_Cancel = vBTN_Cancel;
        BTN_Close = vBTN_Close;
        Txt_Fee = vTxt_Fee;
        Txt_FeeNum = vTxt_FeeNum;
    }
}

/// <summary>
/// The values 16, 32, 64, 100 and 200 match the suffixes of WideChar16 through WideChar200. The
/// structs below size Text from the source string rather than from these constants.
/// </summary>
public class GWideCharConst
{
    public const int Len_16 = 16;
    public const int Len_32 = 32;
    public const int Len_64 = 64;
    public const int Len_100 = 100;
    public const int Len_200 = 200;
}

[Serializable]
public struct WideChar16
{
    /// <summary>
    /// Its length is whatever the source string had: converting "abc" gives a three-element array,
    /// not a 16-element one.
    /// </summary>
    public char[] Text;

    /// <summary>
    /// Calls s.ToCharArray(), so converting a null string throws NullReferenceException.
    /// </summary>
    public static implicit operator WideChar16(string s)
    {
        WideChar16 w = new WideChar16();
        w.Text = s.ToCharArray();
        return w;
    }
    
    /// <summary>
    /// Removes every '\0', not only trailing ones, so { 'a', '\0', 'b', '\0' } becomes "ab".
    /// </summary>
    public static implicit operator string(WideChar16 w)
    {
        return new string(w.Text).Replace("\0", string.Empty);
    }
    
    /// <summary>
    /// Compares the raw text, '\0' padding included, with ordinal string.Equals. For example, {
    /// 'a', 'b', '\0' } and { 'a', 'b' } are unequal here, even though both convert to "ab".
    /// </summary>
    public static bool operator == (WideChar16 w1, WideChar16 w2)
    {
        string s1;
        string s2;
     
        s1 = new string(w1.Text);
        s2 = new string(w2.Text);
     
        return string.Equals(s1,s2);
    }
    
    public static bool operator != (WideChar16 w1, WideChar16 w2)
    {
        string s1;
        string s2;
     
        s1 = new string(w1.Text);
        s2 = new string(w2.Text);
     
        return !string.Equals(s1,s2);
    }
    
    /// <summary>
    /// Any object that is not a boxed WideChar16, including a plain string, gives false. Otherwise
    /// the unboxed copy is compared with ==.
    /// </summary>
    public override bool Equals(object obj)
    {
        if(!(obj is WideChar16))
        {
            return false;
        }
     
        WideChar16 w = (WideChar16)obj;
     
        return this == w;
    }
 
    public override int GetHashCode()
    {
        return base.GetHashCode();
    }
    
    /// <summary>
    /// Unlike the implicit string conversion, this keeps any '\0' characters in the result.
    /// </summary>
    public override string ToString()
    {
        return new string(this.Text);
    }
    
}

/// <summary>
/// Same members and behavior as WideChar16, differing only in type name. A change to one of these
/// five structs needs the same change in the other four to keep them alike.
/// </summary>
[Serializable]
public struct WideChar32
{
    public char[] Text;

    public static implicit operator WideChar32(string s)
    {
        WideChar32 w = new WideChar32();
        w.Text = s.ToCharArray();
        return w;
    }
    
    public static implicit operator string(WideChar32 w)
    {
        return new string(w.Text).Replace("\0", string.Empty);
    }
    
    public static bool operator == (WideChar32 w1, WideChar32 w2)
    {
        string s1;
        string s2;
     
        s1 = new string(w1.Text);
        s2 = new string(w2.Text);
     
        return string.Equals(s1,s2);
    }
    
    public static bool operator != (WideChar32 w1, WideChar32 w2)
    {
        string s1;
        string s2;
     
        s1 = new string(w1.Text);
        s2 = new string(w2.Text);
     
        return !string.Equals(s1,s2);
    }
    
    public override bool Equals(object obj)
    {
        if(!(obj is WideChar32))
        {
            return false;
        }
     
        WideChar32 w = (WideChar32)obj;
     
        return this == w;
    }
 
    public override int GetHashCode()
    {
        return base.GetHashCode();
    }
    
    public override string ToString()
    {
        return new string(this.Text);
    }
}

[Serializable]
public struct WideChar64
{
    public char[] Text;

    public static implicit operator WideChar64(string s)
    {
        WideChar64 w = new WideChar64();
        w.Text = s.ToCharArray();
        return w;
    }
    
    public static implicit operator string(WideChar64 w)
    {
        return new string(w.Text).Replace("\0", string.Empty);
    }
    
    public static bool operator == (WideChar64 w1, WideChar64 w2)
    {
        string s1;
        string s2;
     
        s1 = new string(w1.Text);
        s2 = new string(w2.Text);
     
        return string.Equals(s1,s2);
    }
    
    public static bool operator != (WideChar64 w1, WideChar64 w2)
    {
        string s1;
        string s2;
     
        s1 = new string(w1.Text);
        s2 = new string(w2.Text);
     
        return !string.Equals(s1,s2);
    }
    
    public override bool Equals(object obj)
    {
        if(!(obj is WideChar64))
        {
            return false;
        }
     
        WideChar64 w = (WideChar64)obj;
     
        return this == w;
    }
 
    public override int GetHashCode()
    {
        return base.GetHashCode();
    }
    
    public override string ToString()
    {
        return new string(this.Text);
    }
}

[Serializable]
public struct WideChar100
{
    public char[] Text;

    public static implicit operator WideChar100(string s)
    {
        WideChar100 w = new WideChar100();
        w.Text = s.ToCharArray();
        return w;
    }

    public static implicit operator string(WideChar100 w)
    {
        return new string(w.Text).Replace("\0", string.Empty);
    }

    public static bool operator ==(WideChar100 w1, WideChar100 w2)
    {
        string s1;
        string s2;

        s1 = new string(w1.Text);
        s2 = new string(w2.Text);

        return string.Equals(s1, s2);
    }

    public static bool operator !=(WideChar100 w1, WideChar100 w2)
    {
        string s1;
        string s2;

        s1 = new string(w1.Text);
        s2 = new string(w2.Text);

        return !string.Equals(s1, s2);
    }

    public override bool Equals(object obj)
    {
        if (!(obj is WideChar100))
        {
            return false;
        }

        WideChar100 w = (WideChar100)obj;

        return this == w;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override string ToString()
    {
        return new string(this.Text);
    }
}

[Serializable]
public struct WideChar200
{
    public char[] Text;

    public static implicit operator WideChar200(string s)
    {
        WideChar200 w = new WideChar200();
        w.Text = s.ToCharArray();
        return w;
    }

    public static implicit operator string(WideChar200 w)
    {
        return new string(w.Text).Replace("\0", string.Empty);
    }

    public static bool operator ==(WideChar200 w1, WideChar200 w2)
    {
        string s1;
        string s2;

        s1 = new string(w1.Text);
        s2 = new string(w2.Text);

        return string.Equals(s1, s2);
    }

    public static bool operator !=(WideChar200 w1, WideChar200 w2)
    {
        string s1;
        string s2;

        s1 = new string(w1.Text);
        s2 = new string(w2.Text);

        return !string.Equals(s1, s2);
    }

    public override bool Equals(object obj)
    {
        if (!(obj is WideChar200))
        {
            return false;
        }

        WideChar200 w = (WideChar200)obj;

        return this == w;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override string ToString()
    {
        return new string(this.Text);
    }
}

//=====================================================
//Android IOS Firebase
//=====================================================

public class FCM_Struct
{
    /// <summary>
    /// Holds no state of its own. Its methods work through GameInfo.RoleMgr.RegistrationId,
    /// Firebase's static APIs and GameInfo logging.
    /// </summary>
    public FCM_Struct()
    {

    }

    //取得token
    public System.Collections.IEnumerator GetToken()
    {
        //這個函式會取到最新的token
        var tTask = Firebase.InstanceId.FirebaseInstanceId.DefaultInstance.GetTokenAsync();
        // Polls the task once per frame end instead of blocking, so this must run as a coroutine.
        // If the task faults, reading Result throws and RegistrationId keeps its old value.
        while (!tTask.IsCompleted)
            yield return new WaitForEndOfFrame();
        GameInfo.RoleMgr.RegistrationId = tTask.Result;
    }
    
    //初始化fcm，這一段是因為有些權限設定不同，所以跟官網配置不一樣
    public void InitializeFirebase()
    {
        // Turns off the token Firebase would otherwise generate at initialization. A token then
        // arrives either through GetToken or through the TokenReceived handler added next.
        FirebaseMessaging.TokenRegistrationOnInitEnabled = false;
        // The handler is added on every call, so calling InitializeFirebase twice stores and logs
        // each new token twice.
        FirebaseMessaging.TokenReceived += OnTokenReceived;

        GameInfo.DebugMsg("FCM註冊完畢");
    }

    void OnMessageReceived(object sender, MessageReceivedEventArgs e)
    {

    }

    /// <summary>
    /// Overwrites RegistrationId each time, so Request_Token sends whichever token arrived last.
    /// </summary>
    void OnTokenReceived(object sender, TokenReceivedEventArgs token)
    {
        GameInfo.RoleMgr.RegistrationId = token.Token;
        GameInfo.DebugMsg("Received Registration Token: " + token.Token);
    }
}


public class GCMMgr : MonoBehaviour
{
    /// <summary>
    /// One FCM_Struct, created with the class and shared by every caller. Request_Token uses it to
    /// fetch a token when none is stored.
    /// </summary>
    static FCM_Struct mFCM = new FCM_Struct();
    public static FCM_Struct FCM {
        get { return mFCM; }
    }

    public static void Start()
    {
    }

    public static void OnDestroy()
    {
    }
    private static void ReceivedNotification(Dictionary<string, object> vdict)
    {
        Debug.Log("notificationReceivedEvent");
    }

    private static void RegistrationSucceeded(string vRegistrationID)        // Android
    {
        Debug.Log("registrationSucceededEvent: " + vRegistrationID);
        // The only handler in this class that changes state: it replaces RegistrationId with the
        // ID it is given.
        GameInfo.RoleMgr.RegistrationId = vRegistrationID;
    }

    private static void RegistrationFailed(string vError)          // Android
    {
        Debug.Log("unregistrationFailedEvent: " + vError);
    }

    private static void UnRegistrationSucceeded()                   //Android
    {
        Debug.Log("UnregistrationSucceededEvent");
    }

    private static void UnRegistrationFailed(string vError)          //Android
    {
        Debug.Log("registrationFailedEvent: " + vError);
    }

    public static void Register()
    {
        GameInfo.DebugMsg("Login In");
    }

    public static void Unregister()
    {
       
    }


    //取得 firebase token後需要向後端註冊。
    //透過這個函式呼叫restapi.
    public static System.Collections.IEnumerator Request_Token(int vPlayerID)
    {
        //token 如果為空字串則先取得一次。
        if (GameInfo.RoleMgr.RegistrationId == string.Empty)
        {
            // Only an exactly empty RegistrationId starts a fetch. Yielding the started coroutine
            // makes this one resume after GetToken has finished.
            yield return GameInfo.CoroutineMgr.StartCoroutine(mFCM.GetToken());
        }
            

        //如果取到一次後，還是沒取到合法的令牌則撤退。
        if(GameInfo.RoleMgr.RegistrationId == string.Empty)
        {
            GameInfo.DebugMsg("取得token失敗");
            yield break;
        }

        TResObject vObject = new TResObject();
        string zIP = GameInfo.GameMgr.GetWebServerIP();
        string vToken = GameInfo.RoleMgr.RegistrationId;
        // The hash input is the login mode, the player ID, the token and a fixed salt, joined with
        // no separator, then passed through ToMD5 and lowercased. For player 123, the input reads:
        // login mode, then "123", then the token, then the salt.
        string vHash = (string.Format("{0}{1}{2}{3}", VersionInfo.LOGINMODE, vPlayerID, vToken, "PUSH_HASH_SALT_PLACEHOLDER")).ToMD5().ToLower();
        
        // The three values that feed the hash are sent beside it in the query string. The request
        // uses plain http to the address GetWebServerIP returns.
        string vPath = string.Format("http://{0}/DC_Slot/PushNew.aspx?Kind={1}&PlayerID={2}&Token={3}&Hash={4}",
            zIP, VersionInfo.LOGINMODE, vPlayerID, vToken, vHash);
    
        // Tools.Poster fills vObject with the outcome. Yielding its coroutine means IsErr and Text
        // are read only after the request finishes.
        yield return GameInfo.CoroutineMgr.StartCoroutine(Tools.Poster(vPath, vObject));

        if (!vObject.IsErr)
        {
            GameInfo.DebugMsg("Send Token: " + vToken);
        }
        else
        {
            GameInfo.DebugMsg("Send Error: " + vObject.Text);
        }
        // Disposed only after Text has been logged. Setting the local to null afterward just drops
        // this reference.
        vObject.Dispose();
        vObject = null;
    }

    private static void IOSRegistrationSucceeded(string deviceToken)
    {
    }
    private static void IOSRegistrationFailed(string error)
    {
    }

}
