/// <summary>
/// A friend as the friend list shows it; IsSend and IsGet are whether a gift may still be sent to or taken
/// from them.
/// </summary>
public class rFriend
{
    public int PlayerID;
    public string Name;
    public int Lv;
    public string FBID;
    public ushort IconID;
    public bool IsSend;
    public bool IsGet;
}
