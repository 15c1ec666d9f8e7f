/// <summary>
/// Bonus3 city wall stage: whole, first damage (half the hits), second damage (no hits left).
/// </summary>
public enum eCityHpStage : byte
{
    NONE = 0,
    DAMAGE1 = 1,
    DAMAGE2 = 2,
}
