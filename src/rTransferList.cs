/// <summary>
/// Selectable row in a transfer list holding one player name.
/// </summary>
public struct rTransferList
{
    public bool IsSelect;
    public string PlayerName;
}
