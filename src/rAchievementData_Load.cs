public class rAchievementData_Load
{
}
