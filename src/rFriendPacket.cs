/// <summary>
/// The web server's answer to a friend request: its result and the friends it lists.
/// </summary>
public struct rFriendPacket
{
    public rResult Result;
    public rFriend[] Friends;
}
