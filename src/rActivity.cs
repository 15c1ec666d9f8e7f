public class rActivity
{
}
