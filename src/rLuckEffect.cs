public class rLuckEffect
{
}
