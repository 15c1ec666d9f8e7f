/// <summary>
/// Main number of the table-list query (the lobby's, 14; as OUIGameInfo.Send_TableInfo).
/// </summary>
public enum eKindNetMessage : byte
{
    Query = 14,
}
