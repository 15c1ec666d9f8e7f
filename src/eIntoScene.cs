/// <summary>
/// Sub number of a slot's entry request; it pairs with the entry reply Rcv_038_010 (DoInto).
/// </summary>
public enum eIntoScene : byte
{
    Into_Scene = 10,
}
