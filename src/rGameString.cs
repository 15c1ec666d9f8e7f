public class rGameString
{
}
