/// <summary>
/// Item numbers that the role's item list treats apart: the phone check ticket is never kept in
/// it.
/// </summary>
public enum eItem
{
    PhoneTicket = 41009,
}
