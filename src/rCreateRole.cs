/// <summary>
/// 建立角色: the new role's name, its player kind and the account's password, as the login
/// screen sends them (1, 4).
/// </summary>
public struct rCreateRole
{
    public WideChar16 Name;
    public byte PlayerKind;
    public WideChar64 Passwd;
}
