public class rAchievementData_Save
{
}
