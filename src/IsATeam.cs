/// <summary>rSportGameTeamScore.IsATeam (是否為左邊陣營): the home team (A, left) is 1.</summary>
public enum IsATeam
{
    B = 0,
    A = 1
}
