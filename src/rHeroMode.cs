public class rHeroMode
{
}
