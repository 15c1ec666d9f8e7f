public class rFishInfo
{
}
