/// <summary>
/// Main numbers of the games' modules: RedDog's replies are registered at 31 (Rcv_031_*).
/// </summary>
public enum eModule
{
    eMd_GameRedDog = Const_Net.PRO_REDDOG
}
