/// <summary>
/// OUITableList's filter: a table's Status (open, exit, stop, in the order of the texts 45005-45007)
/// or ALL (3, every table; the button cycles OPEN, EXIT, STOP, ALL).
/// </summary>
public enum eKindToggle : byte
{
    STATUS_OPEN = 0,
    STATUS_EXIT = 1,
    STATUS_STOP = 2,
    ALL = 3,
}
