public class rLevel
{
}
