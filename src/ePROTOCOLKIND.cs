/// <summary>
/// Main numbers of the system messages: Login (1; the client's disconnect request is (1, 255))
/// and MsgEvent (239; the keeper messages Rcv_239_*).
/// </summary>
public enum ePROTOCOLKIND
{
    Login = 1,
    MsgEvent = 239,
}

/// <summary>Sub numbers under ePROTOCOLKIND.Login.</summary>
public enum ePROTOCOL_Login
{
    Logout = 255,
}

/// <summary>Sub numbers under ePROTOCOLKIND.MsgEvent: the answer to the keeper request Rcv_239_012.</summary>
public enum ePROTOCOL_MsgEvent
{
    Keeper_Answer = 12,
}
