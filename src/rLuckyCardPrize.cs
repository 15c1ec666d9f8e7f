public class rLuckyCardPrize
{
}
