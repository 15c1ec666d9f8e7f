/// <summary>
/// Server choice; Internal picks internal (1) or external (0), ServerHall picks the hall.
/// </summary>
public struct rServerIP
{
    public byte Internal;           /// <summary>0是對外 1是對內</summary>
    public byte ServerHall;         /// <summary>0是台外 1是港台</summary>
    public string ServerIP;         /// <summary>堡壘主機IP</summary>
    public string ServerName;       /// <summary>選伺服器頁面的名稱</summary>
    public string WebIP;            /// <summary>營運商後端網址 ( 對內是內部虛擬機 對外是實體主機 )</summary>
}
