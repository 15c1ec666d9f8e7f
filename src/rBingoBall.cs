public class rBingoBall
{
}
