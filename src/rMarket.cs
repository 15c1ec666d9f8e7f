public class rMarket
{
}
