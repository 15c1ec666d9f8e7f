/// <summary>
/// 拉霸共用常數: the sub numbers of a slot's requests; each pairs with the reply of the same sub
/// (the Fruit slot's replies are registered as Rcv_016_004 .. Rcv_016_009).
/// </summary>
public static class Const_Slot
{
    public enum SLOT_CLIENT : byte
    {
        MSG_INOUT = 4,
        MSG_START = 5,
        MSG_STOP = 6,
        MSG_Money = 7,
        MSG_KEEP = 9,
    }
}
