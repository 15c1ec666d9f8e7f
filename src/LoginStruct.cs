using UnityEngine;
//Main
/// <summary>
/// 提供內外網區隔
/// </summary>
public struct rHTTPInfo
{
    public string Name;
    public string IP;
    public string Version;
    public rHTTPInfo(string vName, string vIP, string vVersion)
    {
        Name = vName;
        IP = vIP;
        Version = vVersion;
    }
}

/// <summary>
/// Android的提入提供伺服器Server路徑
/// </summary>
public struct rIOSHTTPInfo
{
    public string Version;          // Android版本號
    public string ServerSite;      // Android包要下載的Server路徑網址

    public rIOSHTTPInfo(string iVersion, string iServerSite)
    {
        Version = iVersion;
        ServerSite = iServerSite;
    }
}

/// <summary>
/// 檔案的CheckCode
/// </summary>
public struct rCRC
{
    public string FileName;
    /// <summary>
    /// A uint fits a 32-bit CRC without going negative.
    /// </summary>
    public uint CRC; //CRC為unsinged int
    //建構子 
    public rCRC(string vFileName, uint vCRC)
    {
        FileName = vFileName;
        CRC = vCRC;
    }
}

/// <summary>
/// Web貼圖檔機制的暫存Tex
/// </summary>
public struct rTex
{
    public string Name;
    public Texture Tex;
    //建構子 
    public rTex(string vName, Texture vTex)
    {
        Name = vName;
        Tex = vTex;
    }
}

/// <summary>
/// 登入參數儲存結構
/// 標準Login僅使用 Account 和 Password
/// 另外兩項為備用
/// </summary>
public struct rLoginInfo
{
    /// <summary>
    /// The password is held here as a plain string.
    /// </summary>
    public string Account;      //會員的Login帳號
    public string Password;     //會員的登入密碼(建議以Non plain test處理)
    public string ServerIP;

    public rLoginInfo(string vAcc, string vPwd, string vSIP)
    {
        Account = vAcc;
        Password = vPwd;
        ServerIP = vSIP;
    }
}
