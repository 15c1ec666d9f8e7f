/// <summary>
/// The protocol's main number of the horse race messages (the client handles them as Rcv_040_*).
/// </summary>
public enum eMahjongFish
{
    Game_Fish = 40
}
