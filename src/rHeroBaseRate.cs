public class rHeroBaseRate
{
}
