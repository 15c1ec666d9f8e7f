public class rAchievement_OtherSave
{
}
