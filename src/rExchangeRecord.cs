public class rExchangeRecord
{
}
