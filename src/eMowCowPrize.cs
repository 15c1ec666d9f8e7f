public enum eMowCowPrize
{
    NONE,
    CHERRY1, CHERRY2, REPLAY, BAR, REGUBONUS
}
