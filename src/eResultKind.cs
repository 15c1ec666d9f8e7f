/// <summary>
/// The result shown after a round; the value indexes the result widgets W00 to W06.
/// </summary>
public enum eResultKind
{
    Again = 0,
    Win = 1,
    RePlay = 2,
    End = 3,
    Bonus = 4,
    Continue = 5,
    GameOver = 6
}
