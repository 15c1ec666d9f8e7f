/// <summary>
/// Push dots' door request: it goes out with the main and sub of its reply (Rcv_033_005 Rcv_OpenDoor),
/// the main being Const_Net.PRO_PUSHDOTS.
/// </summary>
public static class eNetConst
{
    public enum GroupID
    {
        BasicGlobal = Const_Net.PRO_PUSHDOTS
    }

    public enum BasicGlobalPacket : byte
    {
        ChooseDoor = 5
    }
}
