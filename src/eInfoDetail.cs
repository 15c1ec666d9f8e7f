/// <summary>
/// The page TUI_VIPDetail opens with; the value indexes its button-name and text tables (rows 0 and 1
/// hold the Transfer tab, row 2 the point and prize pages).
/// </summary>
public enum eInfoDetail
{
    VIPDetail = 0,
    Transfer = 1,
    FreeGift = 2
}
