public class rAchievement_Prize
{
}
