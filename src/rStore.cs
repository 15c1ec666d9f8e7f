/// <summary>
/// Store listing: an activity flag, a game kind, IsDemo and RegID bytes, a shop name, a rate and an
/// introduction held in fixed-size WideChar32 and WideChar200 fields, money thresholds, level and
/// VIP values, and counts of total and opened tables.
/// </summary>
public struct rStore
{
    public bool IsActivity;
    public ushort GameKind;                     /// <summary>主要對應的遊戲</summary>
    public byte IsDemo;
    public byte RegID;
    public WideChar32 ShopName;                 /// <summary>店名</summary>
    public int CoinRate;                        /// <summary>規費基準水</summary>
    public ushort ExchengRate;                  /// <summary>兌換率 ex 1比 5 = 5</summary>
    public ushort Level;
    public ushort Vip;
    public int SmallMoney;                      /// <summary>最少匯款金額</summary>
    public WideChar32 Rate;
    public WideChar200 Introduction;            /// <summary>店家簡介</summary>
    public ushort TotleCount;                   /// <summary>總共台數</summary>
    public ushort UseCount;                     /// <summary>開啟台數</summary>
}
