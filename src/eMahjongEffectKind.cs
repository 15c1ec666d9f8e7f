/// <summary>
/// The table's effect animations; the value indexes its Const_Mahjong.EffectCount (24) effects: Listen is
/// 3 (the ready marker shows after it), Hu 4 and SelfTouch 6 stay on until the subtotal.
/// </summary>
public enum eMahjongEffectKind
{
    Eat = 0, Bump, Bar, Listen, Hu, ChangeFlower, SelfTouch, MoveSeat, NoWinNoLose, Lose,
    SkyHu, GroundHu, PeopleHu, BigFour, SmallFour, BigThree, SmallThree, CharOneColor, OneColor, OtherOneColor,
    BumpBump, NightGod, Miji,
    None
}
