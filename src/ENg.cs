/// <summary>
/// The sport game's data request (sub under ENe.RoomProID): it goes out with the sub of its reply,
/// Rcv_039_001, whose list TUI_SportGame.Rcv_Data hands to OSportGame.Rcv_UpdateTeamRate.
/// </summary>
public enum ENg
{
    RoundData = 1
}
