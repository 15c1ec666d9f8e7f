/// <summary>The sport game's sheets, by OSportGame.GetBallKindIndex (ball kinds 11-19 are basketball).</summary>
public enum IsSheet
{
    Basketball = 0
}
