public class rFlashLight
{
}
