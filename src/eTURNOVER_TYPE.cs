/// <summary>
/// 儲值管道: the kind the MyCard screen opens with (TUI_Shop opens it with 5, the MyCard store).
/// </summary>
public enum eTURNOVER_TYPE
{
    MyCard = 5,
    CodaPay = 10,
    Telkomsel = 11,
    Indosat = 12,
    XL = 13,
}
