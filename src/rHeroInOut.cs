public class rHeroInOut
{
}
