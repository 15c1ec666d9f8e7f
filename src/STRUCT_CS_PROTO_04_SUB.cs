/// <summary>
/// Sub numbers under ePackageType.STRUCT_CS_PROTO_04; the guess request pairs with its reply
/// Rcv_026_011 (Rcv_GuessBox).
/// </summary>
public enum STRUCT_CS_PROTO_04_SUB : byte
{
    STRUCT_CS_PROTO_04_SUB_CHALLENGE = 11,
}
