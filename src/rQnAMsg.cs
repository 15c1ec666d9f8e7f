/// <summary>
/// Wraps a single message string in a struct.
/// </summary>
public struct rQnAMsg
{
    public string Msg;
}
