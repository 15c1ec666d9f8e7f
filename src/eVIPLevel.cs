/// <summary>
/// VIP 等級 (RoleMgr.VIPLevel; Const_Common.VIPNAME names them, V5 the highest).
/// </summary>
public enum eVIPLevel
{
    V0, V1, V2, V3, V4, V5
}
