public class rClientSW
{
}
