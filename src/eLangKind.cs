/// <summary>
/// GameInfo.LangKind values, as the language flags set them: 1 Chinese (Const_Common.Langeage_Name ""), 2
/// Indonesian ("IN"), 3 English ("EN"). Constants, as LangKind is a byte compared with them.
/// </summary>
public static class eLangKind
{
    public const byte Ch = 1, ZHTW = 1, CN = 1, TW = 1, TC = 1;
    public const byte Eng = 3, ENU = 3, EN = 3;
}
