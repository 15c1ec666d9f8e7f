/// <summary>
/// One entry of the server list: a display name, the site address and the operator back-end
/// address.
/// </summary>
public struct rServerIPList
{
    public string Name;             /// <summary>名稱 ( 台外 港台 對外每家營運商都有自己的名稱)</summary>
    public string ServerIP;         /// <summary>SiteIP</summary>
    public string WebIP;            /// <summary>營運商後端網址</summary>
}
