public class rMoneyPonit
{
}
