/// <summary>What the sport game's score table shows (OSportGame.SetScoreStage).</summary>
public enum IsShowGameScore
{
    IsLoading,
    NoGames,
    HaveGames
}
