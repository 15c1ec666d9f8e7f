/// <summary>
/// The chat messages' main number: 6 (Rcv_006_*).
/// </summary>
public enum eNetChatServer
{
    ComChat = 6,
}

/// <summary>
/// Sub numbers of the chat requests: a public line is answered by Rcv_006_001, a private one by
/// Rcv_006_002.
/// </summary>
public enum eNetChatHeartMsg
{
    SendMsg = 1,
    PrivateChat = 2,
}

/// <summary>
/// The kinds TChatMgr.CheckMessage gets: 1 from Rcv_006_001 (public), 2 from Rcv_006_002 (private).
/// </summary>
public enum eNetCommonChatResult
{
    PublicChat = 1,
    PrivateChat = 2,
}

/// <summary>
/// Rcv_006_002's result: 0 carries a delivered line, the others an error text.
/// </summary>
public enum eNetCommonChatError
{
    Success = 0,
}

/// <summary>
/// A chat line's show kind, in the numbers of eChatShowKind; team chat has its own.
/// </summary>
public enum eNetCalc_ChatKind
{
    DataSystemMsg = 2,
    DataPrivateChat = 4,
    DataFlowSystemMsg = 6,
    DataTeamChat = 7,
}
