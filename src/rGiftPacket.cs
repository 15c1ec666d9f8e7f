/// <summary>
/// The web server's answer to a gift request: its result and the gifts waiting in the box.
/// </summary>
public struct rGiftPacket
{
    public rResult Result;
    public rRcvGift[] Gift;
}
