/// <summary>
/// Record of one product redemption: list version, product ID and amount, pickup or mail flag,
/// serial code and password, and the redemption time as a double.
/// </summary>
public struct rProductData
{
    public int RowID;
    public int Ver;             /// <summary>商品列表版本</summary>
    public int ObjID;           /// <summary>商品ID</summary>
    public int ObjNum;          /// <summary>兌換數量</summary>
    public int IsPost;          /// <summary>0自取 1寄送</summary>
    public string BarCode;      /// <summary>序號</summary>
    public string Password;     /// <summary>密碼</summary>
    public double RecTime;      /// <summary>兌換時間紀錄</summary>
}
