public class rHeroVideoData
{
}
