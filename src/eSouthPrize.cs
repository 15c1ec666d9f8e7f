public enum eSouthPrize
{
    NONE,
    CHERRY, REPLAY, REGUBONUS
}
