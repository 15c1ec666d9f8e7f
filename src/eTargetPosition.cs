/// <summary>
/// Indexes of an area in Const_SanGo.TargetPosition: X from, X to, Y from, Y to.
/// </summary>
public enum eTargetPosition
{
    X = 0,
    XX = 1,
    Y = 2,
    YY = 3,
}
