/// <summary>
/// Sub number of the South slot's entry request; it pairs with the entry reply Rcv_032_010 (DoInto).
/// </summary>
public enum eGameMessageKind : byte
{
    IntoScene = 10,
}
