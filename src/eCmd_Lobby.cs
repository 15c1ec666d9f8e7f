/// <summary>
/// Sub numbers of the lobby's requests (eMessageGoTo.Lobby): the MyCard card number and
/// password to redeem. No reply to it is registered in the client.
/// </summary>
public enum eCmd_Lobby
{
    WinMyCardRespond = 30,
}
