/// <summary>
/// NiuNiu's entry request under main 22; the reply (sub 5) is eNiuNiuMessage.Rcv_Join, which runs DoInto.
/// </summary>
public enum eNiuNiu : byte
{
    Into_GameScene = 5,
}
