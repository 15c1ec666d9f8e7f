/// <summary>
/// One line of a prize's explanation.
/// </summary>
public struct rExplain
{
    public string Explain;
}
