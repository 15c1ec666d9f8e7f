/// <summary>
/// Game number that the Myth slot hands to the auto-play screen (OUISlotAuto's case 117).
/// </summary>
public enum eMEDIASOURCE_KIND
{
    Slot_Auto = 117,    // Const_Game.GAME_MYTH
}
