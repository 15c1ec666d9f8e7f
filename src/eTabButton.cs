/// <summary>
/// A tab button's two states: clicked (0) and not clicked (1).
/// </summary>
public enum eTabButton
{
    Click,
    UnClick
}
