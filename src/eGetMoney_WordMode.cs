/// <summary>
/// Kinds of OSanGoSlot.BonusGetMoneyWord: 0 shows the bonus total, 1 hides it.
/// </summary>
public enum eGetMoney_WordMode : byte
{
    BONUS_MODE_STATAUS = 0,
    NORMAL_MODE_STATAUS = 1,
}
