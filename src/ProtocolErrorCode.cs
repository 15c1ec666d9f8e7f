/// <summary>
/// Error codes of the table list replies (TUI_Select).
/// </summary>
public static class ProtocolErrorCode
{
    public enum PortErrCode
    {
        CODE_ERR_NO = 1,
        CODE_ROLENOTREADY = 2,
        CODE_VIP = 3,
        CODE_STANBACK = 5,
        CODE_ROOMPLY = 99,
    }
}
