public class rExchange
{
}
