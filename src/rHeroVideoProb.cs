public class rHeroVideoProb
{
}
