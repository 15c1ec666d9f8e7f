/// <summary>
/// Direction of a Bonus3 target move: the row of Const_SanGo.TargetPosition.
/// </summary>
public enum eTargetMove_Direct
{
    UPLEFT = 0,
}
