/// <summary>
/// Main numbers of the Treasure slot's messages; its replies are registered at main 26 (Rcv_026_*).
/// </summary>
public enum ePackageType : byte
{
    STRUCT_CS_PROTO_04 = 26,    // Const_Net.PRO_TREASURE
}
