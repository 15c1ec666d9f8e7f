/// <summary>
/// How the lobby shows the games (TRoleMgr.ShowGameKind); 3 is the experience mode.
/// </summary>
public enum eShowGameKindType
{
    Exper = 3
}
