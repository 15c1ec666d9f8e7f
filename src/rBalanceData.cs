public class rBalanceData
{
}
