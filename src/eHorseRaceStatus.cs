/// <summary>
/// The race table's state as the server sends it (TUI_HorseRace takes 3 for START).
/// </summary>
public enum eHorseRaceStatus
{
    NONE = 0,
    READY = 1,
    BET = 2,
    START = 3,
    END = 4
}
