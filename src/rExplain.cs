public class rExplain
{
}
