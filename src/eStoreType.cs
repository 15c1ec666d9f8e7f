/// <summary>
/// 儲值商品種類 (rMarket.Kind as OUIShopInfo shows it; 5 coin store, 8 credit card, 2 the
/// product tab).
/// </summary>
public enum eStoreType
{
    CachaponPacket = 2,
    Diamond = 3,
    InAppBilling = 4,
    Coin = 5,
    Resolution = 6,
    CreditCard = 8,
}
