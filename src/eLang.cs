/// <summary>
/// The language of the resource folders (TW/, EN/); TW and English carry the numbers of
/// GameInfo.LangKind (1 Chinese, 3 English).
/// </summary>
public enum eLang
{
    NONE = 0,
    TW = 1,
    EN = 3,
    English = EN
}
