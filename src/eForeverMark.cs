/// <summary>
/// Bits of the role's ForeverMark (marks set once for good): the first double-VIP store offer.
/// </summary>
public enum eForeverMark
{
    doubleVIPfirst = 2,
}

/// <summary>
/// Bits of the role's ForeverMark: the phone check done.
/// </summary>
public enum eForeverMarkIndex
{
    PhoneCheck = 1,
}
