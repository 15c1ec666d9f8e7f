/// <summary>
/// The web server's answer to a product request (product.aspx): its result and the products
/// exchanged.
/// </summary>
public struct rExchangePacket
{
    public rResult Result;
    public rProductData[] Products;
}
