/// <summary>
/// Where the player is, as RoleMgr.GameKind holds it: ClubKind is the lobby (game 1), the one
/// place from which an activity's enter button leads into a game (TUI_Activity.Button_Enter).
/// </summary>
public enum TypeID_GameKind
{
    ClubKind = 1,
}

/// <summary>
/// An activity's game kind when it is no game: none, or one of the card draws.
/// </summary>
public enum TypeID_EventGameKind
{
    None = 0,
    UniqueCard = 240,
    LetterCard = 241,
    ClubCard = 242,
}
