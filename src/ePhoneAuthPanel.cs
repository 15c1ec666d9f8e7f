/// <summary>
/// The panel the phone check screen opens on (TUI_PhoneAuth: 2 the keeper's check, else the
/// phone binding).
/// </summary>
public enum ePhoneAuthPanel
{
    Authorize = 1,
}
