public class rMessage
{
}
