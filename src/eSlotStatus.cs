/// <summary>
/// A slot machine's state in the table list (TBaseInfo.Status): free, played, or kept for its
/// player; 3 is the list's "all" filter (OUITableList.Sorting).
/// </summary>
public enum eSlotStatus : byte
{
    NONE = 0,
    USED = 1,
    SAVED = 2,
}
