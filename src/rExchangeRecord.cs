/// <summary>
/// The delivery details that the player fills in for a prize (kept in a file and posted to the web server).
/// </summary>
public struct rExchangeRecord
{
    public string Nickname;
    public string Name;
    public string IDCard;
    public string Phone;
    public string Address;
    public int CheckTime;
}
