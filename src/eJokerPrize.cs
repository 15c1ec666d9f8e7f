public enum eJokerPrize
{
    NONE,
    CHERRY, REGUBONUS
}
