/// <summary>
/// Layouts of the top bar's icons (OUITopBar.SetTopBarIconPosition): 0 in the lobby (a slot left),
/// 1 in a game (the exit icon shown).
/// </summary>
public enum eTopIconKinds
{
    SLOT_OFF = 0,
    SLOT_ON = 1
}
