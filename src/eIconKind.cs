/// <summary>
/// A game's icon kind (rGameCountryData.IconKind); NEW is the icon of a game the table does not name.
/// </summary>
public enum eIconKind
{
    NEW = 1
}
