public class rGame
{
}
