public class rEffort
{
}
