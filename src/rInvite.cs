/// <summary>
/// The web server's answer to an invite request (Invited.aspx): its result and the players
/// invited.
/// </summary>
public struct rInvite
{
    public rResult Result;
    public int[] Players;
}
