/// <summary>
/// The sport game's score tables and their buttons, by OSportGame.GetBallKindIndex: ball kinds 11-19
/// basketball, 21-29 baseball, the rest soccer; Const_SportGame.ScoreTableCount of them.
/// </summary>
public enum IsScoreButton
{
    Basketball = 0,
    Baseball = 1,
    Soccer = 2,
    Total = 3
}
