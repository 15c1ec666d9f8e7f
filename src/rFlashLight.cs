/// <summary>
/// How a flash light runs: looping or not, and its flash time in seconds.
/// </summary>
public struct rFlashLight
{
    public bool IsLoop;
    public float FlashTime;
}
