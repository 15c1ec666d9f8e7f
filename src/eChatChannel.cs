/// <summary>
/// Chat channels; the common chat window shows channel n in window n - 1.
/// </summary>
public enum eChatChannel
{
    Area = 1,
}

/// <summary>
/// Emoticon sets (Const_Chat.SymbolName's order); a code without a set digit is Arab's.
/// </summary>
public enum eSymbol
{
    Arab = 0,
}

/// <summary>
/// How a system line is shown (its show kind, in eChatShowKind's numbers): the broadcast one
/// runs around (CycleSystem).
/// </summary>
public enum eSYSTEM_MSG_SHOW_WAY
{
    BROADCAST = 6,
}
