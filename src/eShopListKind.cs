/// <summary>
/// Shop list kinds Coin 0 and Product 1, not eShop's numbers 5 and 2.
/// </summary>
public enum eShopListKind
{
    Coin,
    Product
}
