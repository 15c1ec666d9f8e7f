public class rHeroBaseProb
{
}
