/// <summary>
/// Parameters for opening a MyCard payment page; facId selects the operation, 1 buy, 2 transfer, 3
/// query, 4 collect, kept as a string.
/// </summary>
public struct rMyCardWeb
{
    public string url;          /// <summary>要去的地方的網址</summary>
    public string authCode;     /// <summary>金流編號</summary>
    public string facId;        /// <summary>MyCard操作編號 1是購點 2 轉點 3 查詢 4 領取</summary>
    public string facMemId;     /// <summary>一個編號</summary>
    public string hash;         /// <summary>加密編號</summary>
}
