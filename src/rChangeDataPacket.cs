/// <summary>
/// The web server's answer to an exchange record request (change.aspx, Action Get): its result
/// and the record's filled-out data.
/// </summary>
public struct rChangeDataPacket
{
    public rResult Result;
    public rExchangeRecord ChangeData;
}
