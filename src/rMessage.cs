/// <summary>
/// One row of the message table.
/// </summary>
public struct rMessage
{
    public string Message;
}
