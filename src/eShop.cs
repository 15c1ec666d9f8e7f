/// <summary>
/// 商城的商品種類 (rMarket.Kind; TUI_Shop sets the list's Kind: 5 coin store, 8 credit card,
/// 2 the product tab).
/// </summary>
public enum eShop
{
    Package = 2,
    Diamond = 3,
    FirstDeposit2 = 4,
    Coin = 5,
    Hero = 6,
    ICreditCard = 8,
}
