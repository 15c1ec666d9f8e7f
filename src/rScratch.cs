/// <summary>
/// Scratch card entry with a byte ID; price, draw count and texts are all strings, so any
/// arithmetic on price or count needs parsing first.
/// </summary>
public struct rScratch
{
    public byte ID;                 /// <summary>編號</summary>
    public string CardName;         /// <summary>卡片名稱</summary>
    public string Comment;          /// <summary>說明</summary>
    public string Price;            /// <summary>價格</summary>
    public string LotteryCount;     /// <summary>可抽次數</summary>
    public string LotteryCommnet;   /// <summary>抽出說明</summary>

}
