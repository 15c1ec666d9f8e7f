/// <summary>
/// The player data keys (Const_Game.MU_*) that the client asks the server for (254, 1) by
/// table: the role's achievement data (its effort marks, MU_EffortMark).
/// </summary>
public static class Table
{
    public static class Man
    {
        public const int OD = Const_Game.MU_EffortMark;
    }
}
