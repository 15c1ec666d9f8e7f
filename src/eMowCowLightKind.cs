/// <summary>
/// Mow Cow light kinds, numbered from None 0 up to drum 6.
/// </summary>
public enum eMowCowLightKind
{
    FGMLight_None,
    FGMLight_Top, FGMLight_Middle, FGMLight_Middle2, FGMLight_Common, FGMLight_Bet, FGMLight_drum
}
