using UnityEngine;

/// <summary>
/// What one row of the private chat or one entry of the chat player list holds: the player's ID
/// and name, and the message text or symbol name of the row.
/// </summary>
public class OUIChatWindowsPrivateInfo : OUIBaseInfo
{
    public int PlayerID;
    public string Name;
    public string Text;
    public string Symbol;
}
