public class rLuckyCardComment
{
}
