public class rKeepLogInTime
{
}
