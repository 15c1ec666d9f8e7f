public class rBingoBonusRate
{
}
