/// <summary>
/// Prize kinds of the Treasure slot's bars; NAMGYEJU_2 is the bar kind of no prize
/// (Const_Treasure._BAR_NONEPRIZE), whose colour is the black of "no prize".
/// </summary>
public enum eTreasurePrizeKind : byte
{
    NAMGYEJU_2 = 13,    // Const_Treasure._BAR_NONEPRIZE
}
