/// <summary>
/// Kinds of the random name table's rows: family names and given names.
/// </summary>
public enum eRandomNameKind
{
    LastName = 1,
    FirstName = 2,
}
