public class rFriendPacket
{
}
