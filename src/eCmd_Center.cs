/// <summary>
/// Sub number of the Myth slot's entry request under eMessageGoTo.Center; its reply is
/// eCmd_MythSlot.ActiveInfo, at the same sub.
/// </summary>
public enum eCmd_Center : byte
{
    IntoScene = eCmd_MythSlot.ActiveInfo,
}
