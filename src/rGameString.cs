/// <summary>
/// One row of the game string table; Text2 is the text of the second language (LangKind 2, rASetting.eLanguage.CN).
/// </summary>
public struct rGameString
{
    public string Text;
    public string Text2;
}
