/// <summary>
/// Main numbers of messages by kind: the shop's go under main 10 (Rcv_010_*).
/// </summary>
public enum NetMessageProto
{
    Shop_MessType = 10,
}
