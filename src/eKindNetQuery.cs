/// <summary>
/// Sub number of the table-list query: game type and region, answered by Rcv_014_004 (Rcv_TableInfo).
/// </summary>
public enum eKindNetQuery : byte
{
    TableInfo = 4,
}
