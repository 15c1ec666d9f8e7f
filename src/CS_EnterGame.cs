/// <summary>
/// Entry of game kind 201, the small games' list (main 41, sub 5 as OUIGameInfo sends it; Rcv_041_005).
/// </summary>
public enum CS_EnterGame : byte
{
    EnterRoom = 5,
}
