public class rLotteryRecode
{
}
